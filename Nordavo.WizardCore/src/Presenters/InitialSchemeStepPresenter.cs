/*
 * Scheme walkthrough driven by the selected modem's InitialScheme; it loads that modem's list of
 * scheme pages into SchemeSteps before the shared sequencing logic runs.
 */
using Nordavo.WizardCore.Views;
using Nordavo.WizardEngine;

namespace Nordavo.WizardCore.Presenters
{
    internal class InitialSchemeStepPresenter : SequencedSchemeStepPresenter
    {
        public InitialSchemeStepPresenter(string id, ISchemeStepViewBaseView view, ICustomWizardContext wizardContext)
            : base(id, view, wizardContext)
        {
        }
        public override void OnBeforeShowStep(OnBeforeShowStepEventArgs e)
        {
            // Must precede the base call, because SequencedSchemeStepPresenter reads SchemeSteps
            // there to skip the step or choose the first page.
            SchemeSteps = WizardContext.CurrentConfig.ModemInfo.InitialScheme.SchemeSteps;
            base.OnBeforeShowStep(e);
        }
    }
}
