/*
 * Update step view that shows status messages given as text.
 */
using Nordavo.WizardEngine.Views;

namespace Nordavo.WizardCore.Views
{
  public interface IUpdateStepView : IStepView
  {
    void UpdateStatus(string message);
  }
}
