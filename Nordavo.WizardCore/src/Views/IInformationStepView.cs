/*
 * Summary view of the resulting setup: login, modem, TV and SIP numbers and Wi-Fi details, with
 * flags that hide unused sections and events for print and save requests.
 */
using System;
using Nordavo.WizardEngine.Views;

namespace Nordavo.WizardCore.Views
{
  public interface IInformationStepView : IStepView
  {
    bool ConfigurationResult { set; }
    string Login { get; set; }
    string ModemName { get; set; }
    string TvNumber { get; set; }
    string SipNumber { get; set; }

    string WifiName { get; set; }
    string WifiKey { get; set; }
    string WifiEncryption { get; set; }

    bool ShowTv { set; }
    bool ShowSip { set; }
    bool ShowWifi { set; }

    event EventHandler<EventArgs> Print;
    event EventHandler<EventArgs> Save;
  }
}
