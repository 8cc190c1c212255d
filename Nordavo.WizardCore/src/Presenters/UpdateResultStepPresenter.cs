/*
 * Shows the stored update result and message, and in configuration mode sends the wizard to the
 * router or bridge success page according to the chosen configuration type.
 */
using Nordavo.Configurator;
using Nordavo.WizardCore.Views;
using Nordavo.WizardEngine;

namespace Nordavo.WizardCore.Presenters
{
    public class UpdateResultStepPresenter : CustomStepPresenter<IResultStepView>
    {
        public UpdateResultStepPresenter(string id, IResultStepView view, ICustomWizardContext wizardContext)
            : base(id, view, wizardContext)
        {
        }

        public override void OnBeforeShowStep(OnBeforeShowStepEventArgs e)
        {
            base.OnBeforeShowStep(e);
            // UpdateResult and UpdateMessage are read from the wizard context and passed to the
            // view as they are.
            View.SetResult(WizardContext.UpdateResult, WizardContext.UpdateMessage);
            // Only configuration mode branches by configuration type; in other modes NextStepId
            // keeps its default.
            if (WizardContext.CurrentMode == WizardMode.Configuration)
            {
                // Any type other than Router, Bridge included, leads to the bridge success page.
                NextStepId = WizardContext.CurrentConfig.ModemInfo.SelectedConfigurationType == ConfigurationType.Router
                                 ? "InetSuccessfulRouterInfoStep"
                                 : "InetSuccessfulBridgeInfoStep";
            }
        }
    }
}
