/*
 * Configuration step view that shows a status message given as text.
 */
using Nordavo.WizardEngine.Views;

namespace Nordavo.WizardCore.Views
{
  public interface IConfigurationStepView : IStepView
  {
    void UpdateStatus(string message);
  }
}
