/*
 * Service choice view with a pair of flags for each service: TV, Pctv, Wi-Fi, Fon, SIP and 3G each
 * have selected and enabled states, and Wi-Fi also has a grayed state.
 */
using Nordavo.WizardEngine.Views;

namespace Nordavo.WizardCore.Views
{
  public interface IServicesSelectionStepView : IStepView
  {
    bool TvSelected { get; set; }
    bool TvEnabled { get; set; }

    bool PctvSelected   { get; set; }
    bool PctvEnabled    { get; set; }

    bool WifiSelected { get; set; }
    bool WifiGrayed { get; set; }
    bool WifiEnabled { get; set; }

    bool FonSelected { get; set; }
    bool FonEnabled { get; set; }

    bool SipSelected { get; set; }
    bool SipEnabled { get; set; }

    bool ThreeGSelected { get; set; }
    bool ThreeGEnabled { get; set; }
  }
}
