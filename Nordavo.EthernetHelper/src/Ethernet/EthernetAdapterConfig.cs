/*
 * Carries one adapter setting as XML attributes. An empty or missing Ip makes ConfigurateAdapter
 * choose DHCP, and any other value chooses static addressing.
 */
using System.Xml.Serialization;

namespace Nordavo.EthernetHelper.Ethernet
{
    public class EthernetAdapterConfig
    {
        [XmlAttribute]
        public string Ip { get; set; }

        [XmlAttribute]
        public string Subnet { get; set; }

        [XmlAttribute]
        public string Gateway { get; set; }

        [XmlAttribute]
        public string PrimaryDns { get; set; }
    }
}
