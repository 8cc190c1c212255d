/*
 * Shown after a failed connection check; it clears the current help address when it appears, so no
 * help page from an earlier step stays linked.
 */
using Nordavo.WizardEngine;
using Nordavo.WizardEngine.Views;

namespace Nordavo.WizardCore.Presenters
{
    internal class InetFailInfoStepPresenter : CustomStepPresenter<IStepView>
    {
        public InetFailInfoStepPresenter(string id, IStepView view, ICustomWizardContext wizardContext)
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
