/*
 * Scheme step that shows only the last step of the current scheme configuration.
 */
using System.Collections.Generic;
using Nordavo.Configurator;
using Nordavo.Configurator.Settings;
using Nordavo.WizardCore.Views;
using Nordavo.WizardEngine;


namespace Nordavo.WizardCore.Presenters
{
    internal class ThreeGSchemeStepPresenter : SequencedSchemeStepPresenter
    {
        public ThreeGSchemeStepPresenter(string id, ISchemeStepViewBaseView view, ICustomWizardContext wizardContext)
            : base(id, view, wizardContext)
        { }

        public override void OnBeforeShowStep(OnBeforeShowStepEventArgs e)
        {
            List<StepConfig> allSchemeSteps = WizardContext.CurrentConfig.ModemInfo.CurrentSchemeConfig.SchemeSteps;
            // Example: with four scheme steps, GetRange(3, 1) keeps the fourth. With no steps the
            // index is -1 and GetRange throws ArgumentOutOfRangeException.
            SchemeSteps = allSchemeSteps.GetRange(allSchemeSteps.Count - 1, 1);
            base.OnBeforeShowStep(e);
        }
    }
}
