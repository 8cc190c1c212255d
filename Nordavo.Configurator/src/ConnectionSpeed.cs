/*
 * Lists the DSL line modes, with the XML names used when the enum is serialized.
 */
using System.Xml.Serialization;

namespace Nordavo.Configurator
{
    /// <summary>
    /// Тип соединения.
    /// </summary>
    public enum ConnectionSpeed
    {
        [XmlEnum(Name = "Adsl")]
        Adsl,

        [XmlEnum(Name = "Adsl2")]
        Adsl2,

        [XmlEnum(Name = "Adsl2p")]
        Adsl2p,

        [XmlEnum(Name = "Unknown")]
        Unknown
    }
}
