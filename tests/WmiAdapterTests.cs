/*
 * Tests that the configurator from EthernetAdapterConfiguratorManager.Current applies static
 * settings to the first listed adapter, then calls Initialize again and checks the adapter as read
 * back. The first test also checks the calls recorded in ManagementStandIn.Calls, and the second
 * checks how a comma-separated address list becomes addresses and masks.
 */
using System.Linq;
using System.Management;
using Nordavo.EthernetHelper.Ethernet;
using Xunit;

namespace Nordavo.Tests
{
    public class WmiAdapterTests
    {
        [Fact]
        public void AdapterGetsTheRoutersStaticSettingsAsRecorded()
        {
            IEthernetAdapterConfigurator configurator = EthernetAdapterConfiguratorManager.Current;
            configurator.Initialize();
            Assert.NotEmpty(configurator.Adapters);
            string key = configurator.Adapters.Keys.First();
            EthernetAdapter adapter = configurator.GetAdapterByDescription(key);
            // Calls recorded from this index on come from ConfigurateAdapter below.
            int firstCall = ManagementStandIn.Calls.Count;

            // As Configurator.Checking applies the router's adapter settings; the way back to DHCP
            // is WizardEndTests.ExitPutsTheSavedAdapterBackToDhcp.
            configurator.ConfigurateAdapter(adapter, new EthernetAdapterConfig { Ip = "127.0.0.1", Subnet = "255.0.0.0", Gateway = "127.0.0.1", PrimaryDns = "127.0.0.1" });
            // Initialize again so the assertions read the adapter as listed after configuring.
            configurator.Initialize();
            EthernetAdapter configured = configurator.Adapters[key];
            ManagementCall enableStatic = ManagementStandIn.Calls[firstCall];
            Assert.Equal(0u, enableStatic.ReturnValue);
            // The first address read back must match the first IPAddress passed to EnableStatic,
            // and need only fall in 127.0.0.x rather than equal 127.0.0.1.
            Assert.Equal(((string[])enableStatic.Parameters["IPAddress"])[0], configured.IpAddress[0]);
            Assert.StartsWith("127.0.0.", configured.IpAddress[0]);
            Assert.Equal(new[] { "255.0.0.0" }, configured.Mask);
            Assert.Equal(new[] { "127.0.0.1" }, configured.Gateway);
            Assert.Equal(new[] { "127.0.0.1" }, configured.Dns);
            Assert.False(configured.DhcpEnabled);
            // Filtering by MAC address leaves out calls for other adapters, and the order must be
            // EnableStatic, SetGateways, then SetDNSServerSearchOrder.
            Assert.Equal(new[] { "EnableStatic", "SetGateways", "SetDNSServerSearchOrder" },
                         ManagementStandIn.Calls.Skip(firstCall).Where(c => c.MacAddress == adapter.MacAddress).Select(c => c.Method));
        }

        [Fact]
        public void EachStaticSetupTakesAnAddressInTheNetworkItIsGivenWithAMaskPerAddress()
        {
            IEthernetAdapterConfigurator configurator = EthernetAdapterConfiguratorManager.Current;
            configurator.Initialize();
            string key = configurator.Adapters.Keys.First();
            EthernetAdapter adapter = configurator.GetAdapterByDescription(key);

            configurator.ConfigurateAdapter(adapter, new EthernetAdapterConfig { Ip = "127.0.0.1", Subnet = "255.0.0.0", Gateway = "127.0.0.1", PrimaryDns = "127.0.0.1" });
            // A router at .254, and a second address.
            configurator.ConfigurateAdapter(adapter, new EthernetAdapterConfig { Ip = "10.0.0.254,10.0.0.7", Subnet = "255.255.255.0", Gateway = "10.0.0.254", PrimaryDns = "10.0.0.254" });
            configurator.Initialize();

            EthernetAdapter configured = configurator.Adapters[key];
            Assert.Matches(@"^10\.0\.0\.(2[34]\d|25[0-3])$", configured.IpAddress[0]);
            Assert.Equal("10.0.0.7", configured.IpAddress[1]);
            Assert.Equal(new[] { "255.255.255.0", "255.255.255.0" }, configured.Mask);
        }
    }
}
