/*
 * Extends the Wi-Fi/TV/SIP router with an optional 3G backup service controlled by ThreeGSetting.
 * The scheme drops its last step unless 3G is enabled. Configuration runs the base steps first and
 * then sends the PIN to the router configurator, which must implement IThreeGRouterConfigurator.
 * Diagnostics run the base checks first. When a PPPoE or DSL link is up, the user is asked to
 * unplug that line, the 3G state is read, and the user is then asked to plug the line back in.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;
using Nordavo.Configurator.Settings;
using Nordavo.Shared;
using Nordavo.Utils;
using MessageBox = System.Windows.Forms.MessageBox;

namespace Nordavo.Configurator
{
    public class ThreeG_Wifi_Tv_Sip_Router : Wifi_Tv_Sip_Router
    {
        [XmlAttribute]
        public SettingState ThreeGSetting { get; set; }

        [XmlAttribute]
        public string Pin { get; set; }

        [XmlAttribute]
        public bool NoPin { get; set; }

        public override SchemeConfig CurrentSchemeConfig
        {
            get
            {
                // Cloned so that removing a step leaves the base scheme intact. The removal
                // expects at least one step; on an empty list RemoveAt(-1) throws.
                SchemeConfig result = base.CurrentSchemeConfig.Clone();
                if (ThreeGSetting != SettingState.Enable)
                    result.SchemeSteps.RemoveAt(result.SchemeSteps.Count - 1);
                return result;
            }
        }

        public override void Configurate(Action<string> newStateMessage)
        {
            // The base configuration runs outside the try, so its failures propagate without
            // changing ThreeGSetting.
            base.Configurate(newStateMessage);
            try
            {
                if (ThreeGSetting == SettingState.Enable)
                {
                    _log.Info("3G");
                    newStateMessage("Настройка услуги 3G-Backup...");
                    var configurator = CurrentRouterConfigurator as IThreeGRouterConfigurator;
                    if (configurator == null)
                    {
                        UserInformer.ShowWarning("Произошла внутренняя ошибка, настройка услуги 3G-Backup прервана");
                        throw new InvalidCastException("CurrentRouterConfigurator has incorrect type!");
                    }
                    // NoPin takes priority over Pin, and an empty string is sent in its place.
                    configurator.SetThreeGConfiguration(true, NoPin ? string.Empty : Pin);
                }
            }
            catch (Exception)
            {
                // Any failure in the 3G step, including the type check above, turns the setting
                // into Error unless it is Same; the exception is then rethrown.
                if (ThreeGSetting != SettingState.Same)
                    ThreeGSetting = SettingState.Error;
                throw;
            }
        }


        protected override void OnDiagnostic(Action<ReportBase> newStateMessage, bool askCredentials, ReportBase result)
        {
            // Must run first because it fills result with the PPPoE and DSL states read below.
            base.OnDiagnostic(newStateMessage, askCredentials, result);
            if (ThreeGSetting == SettingState.Enable)
            {
                var configurator = CurrentRouterConfigurator as IThreeGRouterConfigurator;
                if (configurator == null)
                {
                    UserInformer.ShowWarning("Произошла внутренняя ошибка, диагностика услуги 3G-Backup прервана");
                    throw new InvalidCastException("CurrentRouterConfigurator has incorrect type!");
                }

                /* Контроллеры РТ-3266 не позволяют одновременно поднимать PPPoE на WAN и EVDO,
                 * поэтому при проверке 3G состояния необходимо отключить WAN */
                Status pppoeStatus = result.ContainsKey("PppoeState\\PppoeConnection")
                                         ? result.GetValue<Status>("PppoeState\\PppoeConnection")
                                         : Status.Unknown;
                // A key that the base diagnostics did not record counts as Unknown, so no cable
                // prompt is shown for it.
                Status dslStatus = result.ContainsKey("ModemLineState\\DslConnection")
                                       ? result.GetValue<Status>("ModemLineState\\DslConnection")
                                       : Status.Unknown;

                // PPPoE is checked first, so when both links are up only this prompt appears. The
                // cable is named ADSL when SelectedWanConnectionType is Adsl, otherwise WAN
                // Ethernet.
                if (pppoeStatus == Status.Successfully)
                {
                    MessageBox.Show(string.Format("Для диагностики услуги 3G-Backup Вам необходимо на время отсоединить от роутера провод {0} подключения.{1}{1}После отключения соответствующего провода нажмите кнопку OK для продолжения диагностики.", SelectedWanConnectionType == WanConnectionType.Adsl ? "ADSL" : "WAN Ethernet", Environment.NewLine), "Проверка наличия 3G подключения", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // Blocks the calling thread for 10 seconds after the user confirms, giving the
                    // router time before the 3G state is read.
                    System.Threading.Thread.Sleep(10000);
                }
                /* Так же EVDO нельзя поднимать при запущенном ADSL */
                else if (dslStatus == Status.Successfully)
                {
                    MessageBox.Show(string.Format("Для диагностики услуги 3G-Backup Вам необходимо на время отсоединить от роутера провод {0} подключения.{1}{1}После отключения соответствующего провода нажмите кнопку OK для продолжения диагностики.", SelectedWanConnectionType == WanConnectionType.Adsl ? "ADSL" : "WAN Ethernet", Environment.NewLine), "Проверка наличия EVDO подключения", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    System.Threading.Thread.Sleep(10000);
                }
                // Получаем состояние ppp0
                ReportBase threeGState = configurator.GetThreeGState(SelectedWanConnectionType);

                // Stored under ThreeGState, replacing any earlier entry, and reported before the
                // reconnect prompt.
                result.AddOrChangeItem("ThreeGState", threeGState);
                newStateMessage(result);
                // The reconnect prompt follows either unplug prompt, PPPoE or DSL.
                if (pppoeStatus == Status.Successfully || dslStatus == Status.Successfully)
                {
                    MessageBox.Show(string.Format("Диагностика услуги 3G-Backup завершена, теперь Вам необходимо подключить к роутеру провод {0} подключения обратно.{1}{1}После подключения соответствующего провода нажмите кнопку OK для продолжения диагностики.", SelectedWanConnectionType == WanConnectionType.Adsl ? "ADSL" : "WAN Ethernet", Environment.NewLine), "Проверка наличия 3G подключения", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        protected override void SetMainDiagnosticParameters(ReportBase result, Status con, Status auth, Status det, Status dsl, Status ppp)
        {
            base.SetMainDiagnosticParameters(result, con, auth, det, dsl, ppp);
            // The ppp status passed in is also recorded as the 3G connection status.
            result.AddOrChangeItem("ThreeGState\\ThreeGConnection", ppp);
        }
    }
}
