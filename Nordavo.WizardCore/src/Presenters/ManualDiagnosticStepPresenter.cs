/*
 * Lets the user report whether the connection works. On forward navigation it stores the answer in
 * CurrentConfig and sends a negative answer to the failure page.
 */
using Nordavo.Configurator;
using Nordavo.WizardCore.Views;
using Nordavo.WizardEngine;

namespace Nordavo.WizardCore.Presenters
{
    internal class ManualDiagnosticStepPresenter : CustomStepPresenter<IManualDiagnosticStepView>
    {
        public ManualDiagnosticStepPresenter(string id, IManualDiagnosticStepView view, ICustomWizardContext wizardContext)
            : base(id, view, wizardContext)
        {
              }

        public override void OnValidateStep(OnValidateStepEventArgs e)
        {
            base.OnValidateStep(e);
            // Going back leaves the stored result and the next step unchanged.
            if (e.Direction != NavigateDirection.Forward)
            {
                return;
            }
            WizardContext.CurrentConfig.ConfigurationSuccsessful = View.Successfully;
            if (!WizardContext.CurrentConfig.ConfigurationSuccsessful)
            {
                // A positive answer keeps the default next step.
                NextStepId = "InetFailInfoStep";
            }
        }
    }
}
