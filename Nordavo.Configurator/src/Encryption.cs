/*
 * Lists the Wi-Fi encryption modes; the XmlEnum names are the texts written to and read from
 * serialized settings.
 */
using System.Xml.Serialization;

namespace Nordavo.Configurator
{
    /// <summary>
    /// Тип шифрования в сети Wi-Fi.
    /// </summary>
    public enum Encryption
    {
        [XmlEnum(Name = "WPA")]
        WPA,

        [XmlEnum(Name = "WPA-PSK")]
        WPA_PSK,

        [XmlEnum(Name = "WPA2")]
        WPA2,

        [XmlEnum(Name = "WPA2-PSK")]
        WPA2_PSK,

        /// <summary>
        /// Several XmlEnum names are Russian display texts; changing them breaks reading settings
        /// that were already saved.
        /// </summary>
        [XmlEnum(Name = "Смешанная WPA2/WPA-PSK")]
        PSK_PSK2,

        [XmlEnum(Name = "Смешанная WPA2/WPA")]
        WPA_WPA2,

        [XmlEnum(Name = "WEP")]
        WEP,

        [XmlEnum(Name = "Обозначено на корпусе ADSL-модема")]
        Default,

        [XmlEnum(Name = "802.1X")]
        Radius,

        [XmlEnum(Name = "Открытая")]
        Open,

        [XmlEnum(Name = "Разделенная")]
        Shared
    }
}
