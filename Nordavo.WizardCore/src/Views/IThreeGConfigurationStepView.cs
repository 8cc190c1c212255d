/*
 * 3G PIN view: the PIN text, a no-PIN flag, a change event and an error mark.
 */
using System;
using Nordavo.WizardEngine.Views;

namespace Nordavo.WizardCore.Views
{
  public interface IThreeGConfigurationStepView : IStepView
  {
    bool NoPin { get; set; }
    string Pin { get; set; }

    event EventHandler<EventArgs> PinChanged;
    void SetPinError(bool set);
  }
}
