/*
 * Exposes the process-wide NT configurator, created lazily on first access, as the current
 * configurator.
 */
namespace Nordavo.EthernetHelper.Ethernet
{
    public static class EthernetAdapterConfiguratorManager
    {
        public static IEthernetAdapterConfigurator Current
        {
            get
            {
                return NTEthernetAdapterConfigurator.Instance;
            }
        }
    }
}
