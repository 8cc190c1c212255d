/*
 * Holds one network adapter as listed by the configurator. Description, name and MAC address are
 * fixed at construction, while the DHCP flag and the address arrays are filled in afterwards from
 * the adapter's current IP configuration.
 */
namespace Nordavo.EthernetHelper.Ethernet
{
    public class EthernetAdapter
    {
        private readonly string _description;
        private readonly string _macAddress;
        private readonly string _name;

        public EthernetAdapter(string description, string name, string macAddress, bool dhcpEnabled)
        {
            _description = description;
            _name = name;
            _macAddress = macAddress;
            DhcpEnabled = dhcpEnabled;
        }

        public string Description
        {
            get
            {
                return _description;
            }
        }
        public string Name
        {
            get
            {
                return _name;
            }
        }

        public string MacAddress
        {
            get
            {
                return _macAddress;
            }
        }

        public bool DhcpEnabled { get; set; }

        /// <summary>
        /// Each array holds what the adapter reports and is left null when WMI reports nothing for
        /// that property.
        /// </summary>
        public string[] IpAddress { get; set; }

        public string[] Mask { get; set; }

        public string[] Gateway { get; set; }

        public string[] Dns { get; set; }
    }
}
