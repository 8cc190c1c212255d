/*
 * Runs the modem configuration asynchronously while the view shows progress messages from the
 * Configurator. Navigation and closing stay locked until ConfigurationCallback has ended the
 * operation and saved CurrentConfig. The callback then picks the next step, unlocks the controls
 * and moves forward on its own, so the user never presses Next here. Configurator must be set
 * before the step is shown.
 */
using System;
using Nordavo.Configurator;
using Nordavo.WizardCore.Views;
using Nordavo.WizardEngine;

namespace Nordavo.WizardCore.Presenters
{
    public class ConfigurationStepPresenter : CustomStepPresenter<IConfigurationStepView>
    {
        public ConfigurationStepPresenter(string id, IConfigurationStepView view, ICustomWizardContext wizardContext)
            : base(id, view, wizardContext)
        {
        }

        public IConfigurator Configurator { get; set; }

        public override void OnBeforeShowStep(OnBeforeShowStepEventArgs e)
        {
            base.OnBeforeShowStep(e);
            InvokeUpdateNavigateControlsState(new NavigateControlsStateEventArgs
            {
                BackButtonEnabled = false,
                NextButtonEnabled = false
            });
            InvokeUpdateAllowCloseState(new AllowCloseStateEventArgs { AllowClose = AllowClose.Deny });

            // The view receives each status message for the rest of this run. The handler is
            // removed first thing in the callback, so showing the step again does not add a second
            // subscription.
            Configurator.NewStateMessage += View.UpdateStatus;
            // Sends the chosen modem and adapter; ConfigurationCallback is invoked when the
            // operation completes.
            Configurator.BeginConfigurate(WizardContext.CurrentConfig.ModemInfo, WizardContext.CurrentConfig.AdapterDescription, ConfigurationCallback);
        }

        private void ConfigurationCallback(IAsyncResult result)
        {
            // Unsubscribed before EndConfigurate so that no status message reaches the view after
            // the result is known.
            Configurator.NewStateMessage -= View.UpdateStatus;
            try
            {
                Configurator.EndConfigurate(result);
            }
            catch (Exception ex)
            {
                _log.Fatal(ex.ToString());
                // If configuration fails, all settings are reset to Disable before the config is
                // saved.
                WizardContext.CurrentConfig.ModemInfo.SetAllSettings(SettingState.Disable);
            }
            finally
            {
                // Saved in finally, so config.xml records the outcome of successful and failed
                // runs alike.
                Config.SaveConfig(WizardContext.CurrentConfig);
            }

            // Bridge setups go to the diagnostic question instead of the default next
            // step.
            if (WizardContext.CurrentConfig.ModemInfo.SelectedConfigurationType == ConfigurationType.Bridge)
            {
                NextStepId = "ManualDiagnosticStep";
            }

            // The wizard is unlocked and advanced forward without user action; closing now asks
            // for confirmation.
            InvokeUpdateNavigateControlsState(new NavigateControlsStateEventArgs
            {
                BackButtonEnabled = true,
                NextButtonEnabled = true
            });
            InvokeUpdateAllowCloseState(new AllowCloseStateEventArgs { AllowClose = AllowClose.Ask });
            InvokeNavigateNext(new NavigateEventArgs { Direction = NavigateDirection.Forward });
        }
    }
}
