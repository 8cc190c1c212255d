/*
 * View for choosing the configuration type; it reports whether the router option is checked.
 */
using Nordavo.WizardEngine.Views;

namespace Nordavo.WizardCore.Views
{
  public interface IConfigurationTypeSelectionStepView : IStepView
  {
    bool RouterConfigurationTypeChecked { get; set; }
  }
}
