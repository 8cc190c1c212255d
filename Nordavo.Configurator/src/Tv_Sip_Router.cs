namespace Nordavo.Configurator
{
    using System;
    using System.Text;
    using System.Xml.Serialization;
    using Nordavo.Configurator.Settings;
    using Nordavo.Utils;

    /// <summary>
    /// Tv-роутер
    /// </summary>
    [Serializable]
    public class Tv_Sip_Router : Router
    {
        /// <summary>
        /// Номер TV-порта (коммутируемого порта роутера, на котором включен IGMP-прокси) 
        /// </summary>
        [XmlAttribute]
        public int TvPortNumber { get; set; }
        
        /// <summary>
        /// Номер SIP-порта (коммутируемого порта роутера, на котором включен SIP-прокси) 
        /// </summary>
        [XmlAttribute]
        public int SipPortNumber { get; set; }

        /// <summary>
        /// Словарь с настройками для только TV
        /// </summary>
        [XmlElement(typeof(SerializableDictionary<WanConnectionType, SchemeConfig>))]
        public SerializableDictionary<WanConnectionType, SchemeConfig> TvOnlySchemesDictionary { get; set; }

        /// <summary>
        /// Словарь с настройками для только SIP
        /// </summary>
        [XmlElement(typeof(SerializableDictionary<WanConnectionType, SchemeConfig>))]
        public SerializableDictionary<WanConnectionType, SchemeConfig> SipOnlySchemesDictionary { get; set; }

        /// <summary>
        /// Словарь с настройками для TV & SIP
        /// </summary>
        [XmlElement(typeof(SerializableDictionary<WanConnectionType, SchemeConfig>))]
        public SerializableDictionary<WanConnectionType, SchemeConfig> SipTvSchemesDictionary { get; set; }

        /// <summary>
        /// Настройка телевидения
        /// </summary>
        [XmlAttribute]
        public SettingState TvSetting { get; set; }

        /// <summary>
        /// Настройка SIP
        /// </summary>
        [XmlAttribute]
        public SettingState SipSetting { get; set; }

        /// <summary>
        /// Словарь с конфигурациями роутера только для TV
        /// </summary>
        [XmlElement(typeof(SerializableDictionary<WanConnectionType, SerializableDictionary<ConfigurationType, string>>))]
        public SerializableDictionary<WanConnectionType, SerializableDictionary<ConfigurationType, string>> TvOnlyRouterConfigsDictionary { get; set; }
        
        /// <summary>
        /// Словарь с конфигурациями роутера только для SIP
        /// </summary>
        [XmlElement(typeof(SerializableDictionary<WanConnectionType, SerializableDictionary<ConfigurationType, string>>))]
        public SerializableDictionary<WanConnectionType, SerializableDictionary<ConfigurationType, string>> SipOnlyRouterConfigsDictionary { get; set; }
        
        /// <summary>
        /// Словарь с конфигурациями роутера для TV & SIP 
        /// </summary>
        [XmlElement(typeof(SerializableDictionary<WanConnectionType, SerializableDictionary<ConfigurationType, string>>))]
        public SerializableDictionary<WanConnectionType, SerializableDictionary<ConfigurationType, string>> SipTvRouterConfigsDictionary { get; set; }

        /// <summary>
        /// Схема подключения роутера в зависимости от выбранного типа WAN подключения
        /// </summary>
        public override SchemeConfig CurrentSchemeConfig
        {
            // Tv and Sip flags are independent, so four combinations map onto three dictionaries
            // plus the base scheme; only SettingState.Enable counts as on, so Error or Same
            // behaves like off.
            get
            {
                var tv = this.TvSetting == SettingState.Enable;
                var sip = this.SipSetting == SettingState.Enable;

                if (!tv && !sip)
                {
                    // With neither service enabled the router falls back to the plain base scheme,
                    // so the TV/SIP dictionaries may be left empty for routers that never enable
                    // them.
                    return base.CurrentSchemeConfig;
                }

                if (tv && sip)
                {
                    // The dictionary indexer throws KeyNotFoundException if the selected WAN type
                    // has no entry, so every WAN type offered to the user needs a key in each
                    // dictionary that can be reached.
                    return this.SipTvSchemesDictionary[this.SelectedWanConnectionType];
                }

                // Here exactly one flag is set: tv false means SIP only, otherwise TV only.
                return !tv ? SipOnlySchemesDictionary[this.SelectedWanConnectionType] : TvOnlySchemesDictionary[this.SelectedWanConnectionType];
            }
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        public Tv_Sip_Router()
        {
        }

        /// <summary>
        /// Устанавливает все параметры в одно значение
        /// </summary>
        /// <param name="state">состояние, которое необходимо установить</param>
        public override void SetAllSettings(SettingState state)
        {
            // Base settings are set first so the TV and SIP flags below are not overwritten by
            // anything the base call does.
            base.SetAllSettings(state); 
            TvSetting = state;
            SipSetting = state;
        }

        /// <summary>
        /// Текстовое представление роутера
        /// </summary>
        /// <returns>Текстовое представление роутера</returns>
        public override string ToString()
        {
            // The TV section is appended after the base report, so its text follows the general
            // router lines.
            StringBuilder builder = new StringBuilder();
            builder.Append(base.ToString());

            // Домашний кинозал Altatia.TV
            if (TvSetting != SettingState.Disable)
            {
                builder.AppendLine();
                builder.AppendLine("    Домашний кинозал Altatia.TV:");
                builder.AppendLine("        статус настройки - " + (TvSetting == SettingState.Enable ? "Настроено" : "Ошибка"));
                // -1 marks that no TV port number is known, and the port line is then left out.
                if (TvPortNumber != -1)
                {
                    builder.AppendLine("        номер порта для подключения - " + TvPortNumber);
                }
            }

            return builder.ToString();
        }
        
        /// <summary>
        /// Конфигурация роутера 
        /// </summary>
        /// <returns>конфигурация роутера в зависимости от выбранного типа WAN подключения - string</returns>
        protected override string GetSelectedRouterConfig()
        {
            // The same four-way split as CurrentSchemeConfig, so the scheme and the uploaded
            // config always come from matching dictionaries.
            var tv = this.TvSetting == SettingState.Enable;
            var sip = this.SipSetting == SettingState.Enable;

            if (!tv && !sip)
            {
                return base.GetSelectedRouterConfig();
            }

            if (tv && sip)
            {
                // Two lookups: WAN type, then configuration type; a missing key at either level
                // throws KeyNotFoundException.
                return this.SipTvRouterConfigsDictionary[this.SelectedWanConnectionType][this.SelectedConfigurationType];
            }

            return !tv ? this.SipOnlyRouterConfigsDictionary[this.SelectedWanConnectionType][this.SelectedConfigurationType] : this.TvOnlyRouterConfigsDictionary[this.SelectedWanConnectionType][this.SelectedConfigurationType];
        }
    }
}
