/*
 * Holds the Wi-Fi network name, key, encryption and WPS flag; Encryption is serialized as an
 * element, the rest as attributes.
 */
using System.Xml.Serialization;

namespace Nordavo.Configurator
{
    public class WifiConfigurationSettings
    {
        [XmlAttribute]
        public string SSID { get; set; }

        [XmlAttribute]
        public string Key { get; set; }

        [XmlElement(typeof(Encryption))]
        public Encryption Encryption { get; set; }

        [XmlAttribute]
        public bool WPSEnabled { get; set; }
    }
}
