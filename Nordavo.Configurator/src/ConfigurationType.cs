using System.Xml.Serialization;

namespace Nordavo.Configurator
{
    /// <summary>
    /// Тип (способ) конфигурирования роутера.
    /// <para>ConfigurationType.Router - роутерное конфигурирование, при котором работают технологии фаервола и NAT. Данный тип оборудования предназначен для ресурсов ПК пользователя;</para>
    /// <para>ConfigurationType.Bridge - транспортное конфигурирование, при котором выключены технологии фаервола и NAT. Данный тип оборудования предназначен для ресурсов ТВ-приставок.</para>
    /// </summary>
    public enum ConfigurationType
    {
        /// <summary>Unknown.</summary>
        [XmlEnum(Name = "Unknown")]
        Unknown,
        /// <summary>Router.</summary>
        [XmlEnum(Name = "Router")]
        Router,
        /// <summary>Bridge.</summary>
        [XmlEnum(Name = "Bridge")]
        Bridge
    }
}
