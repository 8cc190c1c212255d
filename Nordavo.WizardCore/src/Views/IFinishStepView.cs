/*
 * Final step view that shows whether the process succeeded, with a message.
 */
using Nordavo.WizardEngine.Views;

namespace Nordavo.WizardCore.Views
{
  public interface IFinishStepView : IStepView
  {
    void SetResult(bool successful, string message);
  }
}
