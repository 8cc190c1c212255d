/*
 * Shows the outcome of the password change. Before the step appears, the success flag and the
 * message held in the shared context are passed to the result view.
 */
using Nordavo.WizardCore.Views;
using Nordavo.WizardEngine.Views;

namespace Nordavo.WizardCore.Presenters
{
  internal class PasswordChangingResultStepPresenter : CustomStepPresenter<IResultStepView>
  {
    public PasswordChangingResultStepPresenter(string id, IResultStepView view, ICustomWizardContext wizardContext) : base(id, view, wizardContext)
    {
    }

    public override void OnBeforeShowStep(WizardEngine.OnBeforeShowStepEventArgs e)
    {
      base.OnBeforeShowStep(e);

      View.SetResult(WizardContext.PasswordChangingResult, WizardContext.PasswordChangingMessage);
    }
  }
}
