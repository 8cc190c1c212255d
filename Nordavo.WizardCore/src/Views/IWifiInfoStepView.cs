/*
 * Wi-Fi information view that is given the key to display.
 */
using Nordavo.WizardEngine.Views;

namespace Nordavo.WizardCore.Views
{
  public interface IWifiInfoStepView : IStepView
  {
    void SetKey(string key);
  }
}
