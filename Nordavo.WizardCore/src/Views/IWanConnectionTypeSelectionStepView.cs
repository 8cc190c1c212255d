/*
 * WAN type choice view that reports whether the ADSL option is checked.
 */
using Nordavo.WizardEngine.Views;

namespace Nordavo.WizardCore.Views
{
  public interface IWanConnectionTypeSelectionStepView : IStepView
  {
    bool AdslConnectionTypeChecked { get; set; }
  }
}
