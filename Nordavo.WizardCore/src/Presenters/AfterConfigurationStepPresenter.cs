/*
 * Final step after configuration: it locks navigation and closing, then sets the saved network
 * adapter back to dynamic configuration through the injected Configurator. The process ends in
 * every path, either at once when no adapter is recorded or in the callback once the asynchronous
 * call finishes.
 */
using System;
using Nordavo.Configurator;
using Nordavo.WizardEngine;
using Nordavo.WizardEngine.Presenters;
using Nordavo.WizardEngine.Views;

namespace Nordavo.WizardCore.Presenters
{
    public class AfterConfigurationStepPresenter : CustomStepPresenter<IStepView>
    {
        public AfterConfigurationStepPresenter(string id, IStepView view, ICustomWizardContext wizardContext)
            : base(id, view, wizardContext)
        {
            }

        public override void OnBeforeShowStep(OnBeforeShowStepEventArgs e)
        {
            base.OnBeforeShowStep(e);
            // Back, Next and closing are blocked while the asynchronous adapter call runs.
            InvokeUpdateNavigateControlsState(new NavigateControlsStateEventArgs
            {
                BackButtonEnabled = false,
                NextButtonEnabled = false
            });
            InvokeUpdateAllowCloseState(new AllowCloseStateEventArgs { AllowClose = AllowClose.Deny });

            // With no recorded adapter there is nothing to reset, so the process exits straight
            // away.
            if (!string.IsNullOrEmpty(WizardContext.CurrentConfig.AdapterDescription))
            {
                Configurator.BeginSetDynamicConfiguration(WizardContext.CurrentConfig.AdapterDescription,
                                                          SetDynamicConfigurationCallback);
            }
            else
            {
                Environment.Exit(0);
            }
        }

        public IConfigurator Configurator { get; set; }

        /// <summary>
        /// Runs when BeginSetDynamicConfiguration completes. A failure is only logged, so the exit
        /// below happens either way.
        /// </summary>
        private void SetDynamicConfigurationCallback(IAsyncResult result)
        {
            try
            {
                Configurator.EndSetDynamicConfiguration(result);
            }
            catch (Exception ex)
            {
                _log.Fatal(ex.ToString());
            }
            // Closing is allowed again just before the process ends.
            InvokeUpdateAllowCloseState(new AllowCloseStateEventArgs { AllowClose = AllowClose.AlwaysAllow });
            Environment.Exit(0);
        }
    }
}
