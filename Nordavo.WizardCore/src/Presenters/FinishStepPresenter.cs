/*
 * Last wizard step: showing it lets the user close the window freely, without the confirmation or
 * blocking that earlier steps set.
 */
using Nordavo.WizardCore.Views;
using Nordavo.WizardEngine;

namespace Nordavo.WizardCore.Presenters
{
    internal class FinishStepPresenter : CustomStepPresenter<IFinishStepView>
    {
        public FinishStepPresenter(string id, IFinishStepView view, ICustomWizardContext wizardContext)
            : base(id, view, wizardContext)
        {
        }

        public override void OnBeforeShowStep(OnBeforeShowStepEventArgs e)
        {
            base.OnBeforeShowStep(e);
            InvokeUpdateAllowCloseState(new AllowCloseStateEventArgs { AllowClose = AllowClose.AlwaysAllow });
        }
    }
}
