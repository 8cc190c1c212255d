/*
 * Shows an operation's success flag with a message; the password result step uses it.
 */
using Nordavo.WizardEngine.Views;

namespace Nordavo.WizardCore.Views
{
  public interface IResultStepView : IStepView
  {
    void SetResult(bool successful, string message);
  }
}
