/*
 * Runs the modem update asynchronously with navigation and closing locked, passing configurator
 * state messages to the view. UpdateCallback records the result and message in WizardContext,
 * unlocks the wizard and advances forward by itself.
 */
using System;
using Nordavo.Configurator;
using Nordavo.WizardCore.Views;
using Nordavo.WizardEngine;


namespace Nordavo.WizardCore.Presenters
{
    public class UpdateStepPresenter : CustomStepPresenter<IUpdateStepView>
    {
        public IConfigurator Configurator { get; set; }

        public UpdateStepPresenter(string id, IUpdateStepView view, ICustomWizardContext wizardContext) 
            : base(id, view, wizardContext)
        {
        }

        public override void OnBeforeShowStep(OnBeforeShowStepEventArgs e)
        {
            base.OnBeforeShowStep(e);

            InvokeUpdateNavigateControlsState(
                new NavigateControlsStateEventArgs { BackButtonEnabled = false, NextButtonEnabled = false }
                );

            InvokeUpdateAllowCloseState(
                new AllowCloseStateEventArgs {AllowClose = AllowClose.Deny}
                );
            
            // Subscribed before BeginUpdate and removed first thing in UpdateCallback, so only
            // this run's messages reach the view.
            Configurator.NewStateMessage += View.UpdateStatus;

            // Cleared before the update starts, whatever its outcome.
            WizardContext.DoUpdate = false;
            Configurator.BeginUpdate(WizardContext.CurrentConfig.ModemInfo, true, UpdateCallback);
        }

        private void UpdateCallback(IAsyncResult result)
        {
            Configurator.NewStateMessage -= View.UpdateStatus;
            try
            {
                var report = Configurator.EndUpdate(result);
                // Missing keys count as failure with an empty message.
                WizardContext.UpdateResult = report.ContainsKey<bool>("Result") ? report.GetValue<bool>("Result") : false;
                WizardContext.UpdateMessage = report.ContainsKey<string>("Message") ? report.GetValue<string>("Message") : string.Empty;
            }
            catch (Exception e)
            {
                _log.Fatal(e.ToString());
                WizardContext.UpdateResult = false;
                // Any exception from EndUpdate is reported as a failure to reach the update
                // server, whatever its cause.
                WizardContext.UpdateMessage = "Обновить точку доступа не получилось. Нет соединения с сервером обновлений.";
            }

            InvokeUpdateNavigateControlsState(
                new NavigateControlsStateEventArgs { BackButtonEnabled = true, NextButtonEnabled = true }
                );

            InvokeUpdateAllowCloseState(
                new AllowCloseStateEventArgs { AllowClose = AllowClose.Ask }
                );
            // Runs on the callback thread; the wizard moves on without user input.
            InvokeNavigateNext(new NavigateEventArgs { Direction = NavigateDirection.Forward });
        }
    }
}
