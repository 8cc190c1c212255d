/*
 * Scheme step that walks through every step of the current modem's scheme configuration.
 * SchemeSteps is set before the base call so the sequence is in place when the base show logic
 * runs.
 */
using Nordavo.Configurator.Settings;
using Nordavo.WizardCore.Views;
using Nordavo.WizardEngine;


namespace Nordavo.WizardCore.Presenters
{
    internal class FullSchemeStepPresenter : SequencedSchemeStepPresenter
    {
        public FullSchemeStepPresenter(string id, ISchemeStepViewBaseView view, ICustomWizardContext wizardContext)
            : base(id, view, wizardContext)
        { }

        public override void OnBeforeShowStep(OnBeforeShowStepEventArgs e)
        {
            SchemeSteps = WizardContext.CurrentConfig.ModemInfo.CurrentSchemeConfig.SchemeSteps;
            base.OnBeforeShowStep(e);
        }
    }
}
