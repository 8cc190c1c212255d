using System.Xml.Serialization;

namespace Nordavo.Configurator
{
    /// <summary>
    /// Тип соединения с модемом.
    /// <para>ConnectionType.LAN - LAN-подключение к DSL-модему. Данный тип может поддерживать как SIKHP, так и кабельный доступ. </para>
    /// <para>ConnectionType.USB - USB-подключение к DSL-модему. USB-подключения поддерживаются только на DSL-модемах и поддерживают только кабельный доступ. Такие модемы строятся в основном в ее2  и ее3.</para>
    /// </summary>
    public enum ConnectionType
    {
        /// <summary>
        /// Unknown is first, so an unset field or default(ConnectionType) reads as Unknown.
        /// </summary>
        [XmlEnum(Name = "Unknown")]
        Unknown,

        /// <summary>
        /// XML names must match the serialized text exactly.
        /// </summary>
        [XmlEnum(Name = "LAN")]
        LAN,

        [XmlEnum(Name = "USB")]
        USB
    }
}
