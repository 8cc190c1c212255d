using System.IO;
using Nordavo.Configurator;
using Nordavo.Shared;
using Nordavo.WizardCore;
using Xunit;

namespace Nordavo.Tests
{
    public class ConfigTests
    {
        [Fact]
        public void SavedSetupComesBackWithItsRouterDictionariesAndSettings()
        {
            File.Delete(Config.CONFIG_FILE_NAME);
            var router = new ThreeG_Wifi_Tv_Sip_Router { ModelName = "F@st", Manufacturer = "Sagem" };
            router.ConnectionSettings.ModemSettingsDictionary[ConnectionType.LAN] = new ModemSettings { Host = "http://127.0.0.1:8080", Login = "admin", Password = "secret" };
            var config = new Config { ModemInfo = router };

            Config.SaveConfig(config);
            Config loaded = Config.LoadConfig();

            var loadedRouter = Assert.IsType<ThreeG_Wifi_Tv_Sip_Router>(loaded.ModemInfo);
            Assert.Equal("secret", loadedRouter.ConnectionSettings.ModemSettingsDictionary[ConnectionType.LAN].Password);
        }
    }
}
