/*
 * Shown after a successful bridge-mode setup; the only thing it does is clear the current help
 * address when the step appears.
 */
using Nordavo.WizardEngine;
using Nordavo.WizardEngine.Views;

namespace Nordavo.WizardCore.Presenters
{
    internal class InetSuccessfulBridgeInfoStepPresenter : CustomStepPresenter<IStepView>
    {
        public InetSuccessfulBridgeInfoStepPresenter(string id, IStepView view, ICustomWizardContext wizardContext)
            : base(id, view, wizardContext)
        {
        }

        public override void OnBeforeShowStep(OnBeforeShowStepEventArgs e)
        {
            base.OnBeforeShowStep(e);
            // An empty address replaces whatever help link an earlier step set.
            InvokeUpdateCurrentHelpAddress(new UpdateCurrentHelpAddressEventArgs {CurrentHelpAddress = string.Empty});
        }
    }
}
