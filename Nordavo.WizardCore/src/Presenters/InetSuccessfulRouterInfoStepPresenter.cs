/*
 * A step with no inputs of its own. Each time it is about to be shown, it clears the current help
 * address by raising the update with an empty string.
 */
using Nordavo.WizardCore.Views;
using Nordavo.WizardEngine;
using Nordavo.WizardEngine.Views;

namespace Nordavo.WizardCore.Presenters
{
  internal class InetSuccessfulRouterInfoStepPresenter : CustomStepPresenter<IStepView>
  {
    public InetSuccessfulRouterInfoStepPresenter(string id, IStepView view, ICustomWizardContext wizardContext)
      : base(id, view, wizardContext)
    {
    }

    public override void OnBeforeShowStep(OnBeforeShowStepEventArgs e)
    {
      base.OnBeforeShowStep(e);
      InvokeUpdateCurrentHelpAddress(new UpdateCurrentHelpAddressEventArgs {CurrentHelpAddress = string.Empty});
    }
  }
}
