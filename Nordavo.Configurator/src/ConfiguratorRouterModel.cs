using System;
using System.Diagnostics.CodeAnalysis;
using Nordavo.Shared;

namespace Nordavo.Configurator
{
    /// <summary>
    /// Ports for TV and SIP telephony are given by number within portCount; both the VLAN and the
    /// ADSL (PVC) layouts take the same three values.
    /// </summary>
    public interface ISipTvConfigurator
    {
        /// <summary>
        /// Настройка портов для VLAN
        /// </summary>
        /// <param name="portCount">Общее количество портов</param>
        /// <param name="tvPortNumber">Номер порта для ТВ</param>
        /// <param name="sipPortNumber">Номер порта для SIP телефонии</param>
        void SetVLANConfiguration(int portCount, int tvPortNumber, int sipPortNumber);

        /// <summary>
        /// Настройка портов для ADSL
        /// </summary>
        /// <param name="portCount">Общее количество портов</param>
        /// <param name="tvPortNumber">Номер порта для ТВ</param>
        /// <param name="sipPortNumber">Номер порта для SIP телефонии</param>
        void SetPVCConfiguration(int portCount, int tvPortNumber, int sipPortNumber);
    }

    /// <summary>
    /// Internal, unlike the other configurators, so only this assembly can switch the mobile-data
    /// modem.
    /// </summary>
    internal interface IThreeGRouterConfigurator
    {
        /// <summary>
        /// Включение/отключение и задания PIN-кода к 3G
        /// при настройки для применения был осуществлен сброс настроек
        /// </summary>
        /// <param name="enable">Включить/отключить 3G</param>
        /// <param name="pin">PIN-код</param>
        void SetThreeGConfiguration(bool enable, string pin);

        /// <summary>
        /// The state is read for one WAN connection type, so the same router may report differently
        /// for Lan and Adsl.
        /// </summary>
        ReportBase GetThreeGState(WanConnectionType wanConnectionType);
    }

    public interface IWiFiConfigurator
    {
        /// <summary>
        /// Включение/отключение Wi-Fi и выбор технологий защиты
        /// </summary>
        /// <param name="enable">Признак отключения/разрешения точки доступ Wi-Fi</param>
        /// <param name="ssid">SSID точки доступа Wi-Fi</param>
        /// <param name="encryption">Тип шифрования ключа сети</param>
        /// <param name="key">Ключ беспроводной сети Wi-Fi</param>
        void SetWiFiAccessPointConfiguration(bool enable, string ssid, Encryption encryption, string key);
    }

    public interface IWifiRouterConfigurator
    {
        /// <summary>
        /// Включение/отключение Wi-Fi и выбор технологий защиты
        /// </summary>
        /// <param name="enable">Признак отключения/разрешения точки доступ Wi-Fi</param>
        /// <param name="wifiConfigurationSettings">настройки Wifi</param>
        void SetWiFiAccessPointConfiguration(bool enable, WifiConfigurationSettings wifiConfigurationSettings);
        /// <summary>
        /// получение настроек Wifi
        /// </summary>
        WifiConfigurationSettings GetWiFiAccessPointConfiguration();
    }

    /// <summary>
    /// The XmlEnum names match the member names, so renaming a member changes nothing in stored XML
    /// only while the attribute text stays as is.
    /// </summary>
    [Serializable, SuppressMessage("Microsoft.Design", "CA1027:MarkEnumsWithFlags"), SuppressMessage("Microsoft.Design", "CA1007:UseGenericsWhereAppropriate")]
    public enum WanConnectionType
    {
        [System.Xml.Serialization.XmlEnumAttribute("Unknown")]
        Unknown,

        [System.Xml.Serialization.XmlEnumAttribute("Lan")]
        Lan,

        [System.Xml.Serialization.XmlEnumAttribute("Adsl")]
        Adsl
    }

    /// <summary>
    /// Same is a state of its own beside Enable and Disable, so code reading a SettingState has to
    /// handle four values, not a yes/no.
    /// </summary>
    [Serializable, SuppressMessage("Microsoft.Design", "CA1027:MarkEnumsWithFlags"), SuppressMessage("Microsoft.Design", "CA1007:UseGenericsWhereAppropriate")]
    public enum SettingState
    {
        [System.Xml.Serialization.XmlEnumAttribute("Disable")]
        Disable,

        [System.Xml.Serialization.XmlEnumAttribute("Enable")]
        Enable,

        [System.Xml.Serialization.XmlEnumAttribute("Error")]
        Error,

        [System.Xml.Serialization.XmlEnumAttribute("Same")]
        Same
    }
}
