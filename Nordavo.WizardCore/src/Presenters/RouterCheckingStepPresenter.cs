/*
 * Checks the modem asynchronously through the injected Configurator while navigation and closing
 * are locked. CheckingCallback turns the result, or any exception, into a choice of next step
 * according to WizardContext.CurrentMode. It then unlocks the controls and navigates forward by
 * itself. Configurator must be set before the step is shown.
 */
using System;
using log4net;
using Nordavo.Configurator;
using Nordavo.WizardEngine;
using Nordavo.WizardEngine.Presenters;
using Nordavo.WizardEngine.Views;

namespace Nordavo.WizardCore.Presenters
{
    public class RouterCheckingStepPresenter : CustomStepPresenter<IStepView>
    {
        public RouterCheckingStepPresenter(string id, IStepView view, ICustomWizardContext wizardContext)
            : base(id, view, wizardContext)
        {
        }

        public IConfigurator Configurator { get; set; }

        public override void OnBeforeShowStep(OnBeforeShowStepEventArgs e)
        {
            base.OnBeforeShowStep(e);

            // Back, Next and closing are blocked until CheckingCallback runs.
            InvokeUpdateNavigateControlsState(new NavigateControlsStateEventArgs
                                                  {
                                                      BackButtonEnabled = false,
                                                      NextButtonEnabled = false
                                                  });
            InvokeUpdateAllowCloseState(new AllowCloseStateEventArgs {AllowClose = AllowClose.Deny});
            // Checks the chosen modem over the recorded adapter; CheckingCallback is invoked on
            // completion.
            Configurator.BeginChecking(WizardContext.CurrentConfig.ModemInfo, WizardContext.CurrentConfig.AdapterDescription,
                                       CheckingCallback);
        }

        /// <summary>
        /// Any exception from EndChecking is logged and treated exactly like a negative check
        /// result.
        /// </summary>
        private void CheckingCallback(IAsyncResult result)
        {
            bool checkingResult = false;
            try
            {
                checkingResult = Configurator.EndChecking(result);
            }
            catch (Exception ex)
            {
                _log.Fatal(ex.ToString());
                checkingResult = false;
            }

            // Success leads to region selection in configuration mode or to manual PPPoE in update
            // mode; failure goes to the failure page in both. Other modes keep the default next
            // step.
            switch (WizardContext.CurrentMode)
            {
                    case WizardMode.Configuration:
                    NextStepId = checkingResult ? "RegionSelectionStep" : "RouterCheckingFailedStep";
                    break;
                    case WizardMode.Update:
                    NextStepId = checkingResult ? "ManualPPPoEStep" : "RouterCheckingFailedStep";
                    break;
                default:
                    break;
            }

            // Unlocks the wizard and moves forward without user action; the step chosen above
            // decides the destination.
            InvokeUpdateNavigateControlsState(new NavigateControlsStateEventArgs
                                                  {
                                                      BackButtonEnabled = true,
                                                      NextButtonEnabled = true
                                                  });
            InvokeUpdateAllowCloseState(new AllowCloseStateEventArgs {AllowClose = AllowClose.Ask});
            InvokeNavigateNext(new NavigateEventArgs {Direction = NavigateDirection.Forward});
        }
    }
}
