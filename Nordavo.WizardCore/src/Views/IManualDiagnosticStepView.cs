/*
 * View that holds a success flag for the manual diagnostic step.
 */
using Nordavo.WizardEngine.Views;

namespace Nordavo.WizardCore.Views
{
  public interface IManualDiagnosticStepView : IStepView
  {
    bool Successfully { get; set; }
  }
}
