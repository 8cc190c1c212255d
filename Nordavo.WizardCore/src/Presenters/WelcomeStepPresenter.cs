/*
 * First step: it enables the update option only when config.xml exists and, on validation, sets
 * WizardContext.CurrentMode from the user's choice. Update mode also rewrites the loaded modem's
 * settings so that only 3G is applied and the rest is left unchanged.
 */
using System.IO;
using Nordavo.Configurator;
using Nordavo.WizardCore.Views;
using Nordavo.WizardEngine;

namespace Nordavo.WizardCore.Presenters
{
    internal class WelcomeStepPresenter : CustomStepPresenter<IWelcomeStepView>
    {
        public WelcomeStepPresenter(string id, IWelcomeStepView view, ICustomWizardContext wizardContext)
            : base(id, view, wizardContext)
        {
        }

        public override void OnBeforeShowStep(OnBeforeShowStepEventArgs e)
        {
            base.OnBeforeShowStep(e);
            InvokeUpdateCurrentHelpAddress(new UpdateCurrentHelpAddressEventArgs { CurrentHelpAddress = string.Empty });
            // Update is offered only when a saved configuration is present, since that mode works
            // on the saved modem.
            View.UpdateEnabled = File.Exists(Config.CONFIG_FILE_NAME);
        }

        public override void OnValidateStep(OnValidateStepEventArgs e)
        {
            // Set on every validation, whatever the direction, before the base validation runs.
            WizardContext.CurrentMode = View.UpdateChecked ? WizardMode.Update : WizardMode.Configuration;
            switch (WizardContext.CurrentMode)
            {
                case WizardMode.Configuration:
                    break;
                case WizardMode.Update:
                    // A direct cast, made only here: update mode needs the ThreeG_Wifi_Tv_Sip_Router.
                    ThreeG_Wifi_Tv_Sip_Router router = (ThreeG_Wifi_Tv_Sip_Router)WizardContext.CurrentConfig.ModemInfo;
                    // Update mode marks the other features Same and enables only the 3G
                    // setting.
                    router.SetToDefaultConfiguration = true;
                    router.ADSL = SettingState.Same;
                    router.TvSetting = SettingState.Same;
                    router.SipSetting = SettingState.Same;
                    router.WiFi = SettingState.Same;
                    router.ThreeGSetting = SettingState.Enable;
                    break;
                default:
                    break;
            }
            // Runs last, after mode and modem settings have been changed.
            base.OnValidateStep(e);
        }
    }
}
