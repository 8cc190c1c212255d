/*
 * Introductory information step; it only clears the current help address each time it is shown.
 */
using Nordavo.WizardEngine;
using Nordavo.WizardEngine.Views;

namespace Nordavo.WizardCore.Presenters
{
    internal class WelcomeInfoStepPresenter : CustomStepPresenter<IStepView>
    {
        public WelcomeInfoStepPresenter(string id, IStepView view, ICustomWizardContext wizardContext)
            : base(id, view, wizardContext)
        {
        }

        public override void OnBeforeShowStep(OnBeforeShowStepEventArgs e)
        {
            base.OnBeforeShowStep(e);
            // An empty address replaces whatever help link an earlier step set.
            InvokeUpdateCurrentHelpAddress(new UpdateCurrentHelpAddressEventArgs { CurrentHelpAddress = string.Empty });
        }
    }
}
