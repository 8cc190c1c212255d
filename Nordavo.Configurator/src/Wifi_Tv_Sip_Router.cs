/*
 * Adds Wi-Fi state and settings to the TV/SIP router model and applies or reads them through the
 * current configurator, which must implement IWifiRouterConfigurator. SetAllSettings and ToString
 * extend the base versions with the Wi-Fi state. After a factory reset the settings are refreshed
 * from the device. Configurate runs the base configuration first, then pushes the Wi-Fi settings
 * unless the state is Same, and marks the state Error if that step fails.
 */
namespace Nordavo.Configurator
{
    using System;
    using System.Text;
    using System.Xml.Serialization;
    using Nordavo.Utils;

    /// <summary>
    /// Wi-Fi + IPTV роутер
    /// </summary>
    [Serializable]
    public class Wifi_Tv_Sip_Router : Tv_Sip_Router
    {
        /// <summary>
        /// Pадио, WPS & Wi-Fi с точкой доступа
        /// </summary>
        [XmlElement(typeof(WifiConfigurationSettings))]
        public WifiConfigurationSettings WifiConfigurationSettings { get; set; }

        /// <summary>
        /// Wi-Fi.
        /// </summary>
        [XmlAttribute]
        public SettingState WiFi { get; set; }

        /// <summary>
        /// Текстовое представление роутера
        /// </summary>
        /// <returns>Текстовое представление роутера</returns>
        public override string ToString()
        {
            var builder = new StringBuilder();
            builder.Append(base.ToString());
         
            // Беспроводная сеть(WiFi)
            if (WiFi != SettingState.Disable)
            {
                builder.AppendLine();
                builder.AppendLine("    Беспроводная сеть (Wi-Fi):");
                // Enable reads as configured and on; any other non-Disable state shows the error
                // and unknown labels. WifiConfigurationSettings must be set whenever WiFi is not
                // Disable.
                builder.AppendLine("        статус настройки - " + (WiFi == SettingState.Enable ? "Настроена" : "Ошибка"));
                builder.AppendLine("        статус - " + (WiFi == SettingState.Enable ? "Включена" : "Неизвестно"));
                builder.AppendLine("        Имя сети (SSID) - " + WifiConfigurationSettings.SSID);
                builder.AppendLine("        Тип шифрования - " + Enum.GetName(typeof(Encryption), WifiConfigurationSettings.Encryption));
                builder.AppendLine("        Ключ - " + WifiConfigurationSettings.Key);
            }

            return builder.ToString();
        }

        /// <summary>
        /// Устанавливает все параметры в одно значение
        /// </summary>
        /// <param name="state">состояние, которое необходимо установить</param>
        public override void SetAllSettings(SettingState state)
        {
            // The base call runs first so TV, SIP and base settings take the same state before
            // WiFi.
            base.SetAllSettings(state);
            WiFi = state;
        }

        /// <summary>
        /// Позволяет получить окончательные параметры подключения роутера из его устройства (не из конфигурации)
        /// </summary>
        protected override void OnAfterSetDefaultConfiguration()
        {
            base.OnAfterSetDefaultConfiguration();
            // A configurator without Wi-Fi support warns the user, then throws.
            var wifiRouterConfigurator = this.CurrentRouterConfigurator as IWifiRouterConfigurator;
        
            if (wifiRouterConfigurator == null)
            {
                UserInformer.ShowWarning("Произошла внутренняя ошибка, настройка беспроводной сети прервана.", null, "@00000");
                throw new InvalidCastException("CurrentRouterConfigurator has incorrect type!");
            }

            // Replaces the stored settings with what the device reports.
            WifiConfigurationSettings = wifiRouterConfigurator.GetWiFiAccessPointConfiguration();
        }

        /// <summary>
        /// Конфигурация интерфейса WiFi и его параметров
        /// </summary>
        /// <param name="newStateMessage">информер о выполняемом шаге</param>
        public override void Configurate(Action<string> newStateMessage)
        {
            // Runs outside the try, so a failure in the base configuration propagates without
            // marking WiFi as Error.
            base.Configurate(newStateMessage);
            try
            {
                // Same leaves the device's Wi-Fi untouched.
                if (WiFi == SettingState.Same)
                {
                    return;
                }

                _log.Info("WiFi");
                newStateMessage("Настройка беспроводных сетей (Wi-Fi)...");

                var wifiRouterConfigurator = this.CurrentRouterConfigurator as IWifiRouterConfigurator;
                if (wifiRouterConfigurator == null)
                {
                    UserInformer.ShowWarning("Произошла внутренняя ошибка, настройка беспроводной сети прервана.", null, "@00000");
                    throw new InvalidCastException("CurrentRouterConfigurator has incorrect type!");
                }

                // Only Enable passes true; any other state reaching here passes false.
                wifiRouterConfigurator.SetWiFiAccessPointConfiguration(WiFi == SettingState.Enable, WifiConfigurationSettings);
            }
            catch (Exception)
            {
                // Marks the failure so ToString reports it, then rethrows with the original stack.
                if (WiFi != SettingState.Same)
                {
                    WiFi = SettingState.Error;
                }

                throw;
            }
        }
    }
}
