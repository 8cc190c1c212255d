/*
 * Holds an adapter's address, subnet, gateway and primary DNS as plain strings, each written as an
 * XML attribute.
 */
using System.Xml.Serialization;

namespace Nordavo.Configurator
{
    public class AdapterSettings
    {
        [XmlAttribute]
        public string IP { get; set; }

        [XmlAttribute]
        public string Subnet { get; set; }

        [XmlAttribute]
        public string Gateway { get; set; }

        [XmlAttribute]
        public string PrimaryDns { get; set; }
    }
}
