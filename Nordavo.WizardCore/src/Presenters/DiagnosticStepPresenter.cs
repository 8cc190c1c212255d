/*
 * Runs the modem diagnostic asynchronously and shows a status for each check as reports arrive.
 * StartDiagnostic runs on forward entry or from the view's start control. It locks navigation and
 * closing, resets the success flag and subscribes NewReport before calling BeginDiagnostic. Each
 * report passes through NewReport to SetDiagnosticStatus, which updates the view, the
 * InternetAvailable flag and the help page of the first failed check. DiagnosticCallback applies
 * the final report, unsubscribes and releases navigation and closing, so one subscribe/unsubscribe
 * pair spans each run.
 */
using System;
using Nordavo.Configurator;
using Nordavo.Configurator.Settings;
using Nordavo.Shared;
using Nordavo.WizardCore.Views;
using Nordavo.WizardEngine;


namespace Nordavo.WizardCore.Presenters
{
    public class DiagnosticStepPresenter : CustomStepPresenter<IDiagnosticStepView>
    {
        /// <summary>
        /// Must be assigned before the step is shown going forward or the start control is used;
        /// both StartDiagnostic and DiagnosticCallback call it.
        /// </summary>
        public IConfigurator Configurator { get; set; }

        private StepConfig _errorStepConfig;

        /// <summary>
        /// Checks in the order NewReport examines them; when one report carries several failures,
        /// this order decides which one picks the help page. Keys missing from a report keep their
        /// current status.
        /// </summary>
        private readonly string[] _diagnosticResultsKeys =
            {
                "ModemState\\ModemConnection",
                "ModemState\\ModemAuthorization",
                "ModemState\\ModemDetection",
                "ModemLineState\\DslConnection",
                "PppoeState\\PppoeConnection",
                "ThreeGState\\ThreeGConnection",
                "InternetState\\InternetConnection"
            };

        //состав результатов диагностики

        public DiagnosticStepPresenter(string id, IDiagnosticStepView view, ICustomWizardContext wizardContext)
            : base(id, view, wizardContext)
        {
            // A re-run from the view goes through the same reset as forward entry, but keeps the
            // help address last set instead of returning to errors.htm.
            View.StartDiagnostic += (o, args) => StartDiagnostic();
        }

        public override void OnBeforeShowStep(OnBeforeShowStepEventArgs e)
        {
            base.OnBeforeShowStep(e);

            InvokeUpdateCurrentHelpAddress(new UpdateCurrentHelpAddressEventArgs { CurrentHelpAddress = "errors.htm" });
            // Arriving by Back does not start a new run.
            if (e.Direction == NavigateDirection.Forward)
                StartDiagnostic();
        }

        private void StartDiagnostic()
        {
            InvokeUpdateNavigateControlsState(new NavigateControlsStateEventArgs
            {
                BackButtonEnabled = false,
                NextButtonEnabled = false
            });

            InvokeUpdateAllowCloseState(new AllowCloseStateEventArgs { AllowClose = AllowClose.Deny });

            _errorStepConfig = null;
            // Starts true so that the first non-successful status can both choose the help page
            // and clear the flag.
            WizardContext.CurrentConfig.ConfigurationSuccsessful = true;

            View.SetStartDiagnosticControlVisibleState(false);
            View.SetWaitStatusToAll();

            View.ThreeGControlsVisible = false;
            // The 3G row is shown only for a 3G-capable modem with 3G enabled; for any other modem
            // info the cast gives null and the row stays hidden.
            var modem_3G = WizardContext.CurrentConfig.ModemInfo as ThreeG_Wifi_Tv_Sip_Router;
            if (modem_3G != null)
            {
                if (modem_3G.ThreeGSetting == SettingState.Enable) View.ThreeGControlsVisible = true;
            }

            // Subscribed before BeginDiagnostic so that reports raised early are not lost;
            // DiagnosticCallback removes it.
            Configurator.NewReport += NewReport;
            Configurator.BeginDiagnostic(WizardContext.CurrentConfig.ModemInfo, false, DiagnosticCallback);
        }

        private void NewReport(ReportBase report)
        {
            // Example: a report with ModemConnection Successfully and both DslConnection and
            // InternetConnection failed sets the DSL help page and clears the success flag. The
            // internet failure then only updates InternetAvailable and the view.
            foreach (var diagnosticResultsKey in _diagnosticResultsKeys)
            {
                if (report.ContainsKey(diagnosticResultsKey))
                {
                    SetDiagnosticStatus(diagnosticResultsKey,
                                        report.GetValue<Status>(diagnosticResultsKey));
                }
            }
        }

        /// <summary>
        /// Records the internet flag and chooses the help page from the first non-Successfully status; later
        /// statuses do not change it.
        /// </summary>
        private void SetDiagnosticStatus(string key, Status status)
        {
            switch (key)
            {
                /* Есть или нет пакет интернета в данном выбранном регионе/модели модема*/
                case "InternetState\\InternetConnection":
                    // Set for every report that contains this key, regardless of the success flag.
                    WizardContext.CurrentConfig.InternetAvailable = status == Status.Successfully;
                    break;
            }

            // Once a check fails, the flag is false and this block is passed over until
            // StartDiagnostic resets it.
            if (WizardContext.CurrentConfig.ConfigurationSuccsessful)
            {
                if (status != Status.Successfully)
                {
                    switch (key)
                    {
                        case "ModemState\\ModemConnection":
                            InvokeUpdateCurrentHelpAddress(new UpdateCurrentHelpAddressEventArgs { CurrentHelpAddress = "error modem.htm" });
                            break;
                        case "ModemState\\ModemAuthorization":
                            InvokeUpdateCurrentHelpAddress(new UpdateCurrentHelpAddressEventArgs { CurrentHelpAddress = "modem access.htm" });
                            break;
                        case "ModemState\\ModemDetection":
                            InvokeUpdateCurrentHelpAddress(new UpdateCurrentHelpAddressEventArgs { CurrentHelpAddress = "ErrModemId.htm" });
                            break;
                        case "ModemLineState\\DslConnection":
                            InvokeUpdateCurrentHelpAddress(new UpdateCurrentHelpAddressEventArgs { CurrentHelpAddress = "error DSL.htm" });
                            break;
                        case "PppoeState\\PppoeConnection":
                            InvokeUpdateCurrentHelpAddress(new UpdateCurrentHelpAddressEventArgs { CurrentHelpAddress = "error PPPoE.htm" });
                            break;
                        case "ThreeGState\\ThreeGConnection":
                            InvokeUpdateCurrentHelpAddress(new UpdateCurrentHelpAddressEventArgs { CurrentHelpAddress = "error 3g.htm" });
                            break;
                        case "InternetState\\InternetConnection":
                            InvokeUpdateCurrentHelpAddress(new UpdateCurrentHelpAddressEventArgs { CurrentHelpAddress = "error Internet.htm" });
                            break;
                    }
                }

                //Важно!!! Назначается после того как определиться на какую страницу помощи перейти
                WizardContext.CurrentConfig.ConfigurationSuccsessful = status == Status.Successfully;
            }

            View.SetDiagnosticStatus(key, status);
        }

        /// <summary>
        /// Called on completion of BeginDiagnostic, possibly off the UI thread. The final report is
        /// applied again, then the handler is removed; a diagnostic that ended with an error counts
        /// as failed.
        /// </summary>
        private void DiagnosticCallback(IAsyncResult result)
        {
            try
            {
                var report = Configurator.EndDiagnostic(result);
                NewReport(report);
            }
            catch (Exception e)
            {
                _log.Fatal(e.ToString());
                WizardContext.CurrentConfig.ConfigurationSuccsessful = false;
            }
            // Removed outside the try so the handler is dropped even when EndDiagnostic throws;
            // otherwise the next run would receive each report twice.
            Configurator.NewReport -= NewReport;

            View.SetStartDiagnosticControlVisibleState(true);

            // Only the reset above assigns _errorStepConfig, so the error scheme button stays unset.
            if (_errorStepConfig != null)
            {
                View.InitErrorSchemeButton(_errorStepConfig);
            }

            InvokeUpdateNavigateControlsState(new NavigateControlsStateEventArgs
            {
                NextButtonEnabled = true
            });

            InvokeUpdateAllowCloseState(new AllowCloseStateEventArgs { AllowClose = AllowClose.Ask });
        }
    }
}
