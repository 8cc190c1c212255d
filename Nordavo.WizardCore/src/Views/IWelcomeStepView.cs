/*
 * Welcome view with the checked and enabled states of the update option.
 */
using Nordavo.WizardEngine.Views;

namespace Nordavo.WizardCore.Views
{
  public interface IWelcomeStepView : IStepView
  {
    bool UpdateChecked { get; set; }
    bool UpdateEnabled { get; set; }
  }
}
