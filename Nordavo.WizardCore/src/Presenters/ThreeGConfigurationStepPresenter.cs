/*
 * Handles the 3G PIN step. Before showing, it skips unless the configured modem is a
 * ThreeG_Wifi_Tv_Sip_Router with ThreeGSetting enabled, then loads its PIN and no-PIN flag into
 * the view. Forward validation accepts a PIN that matches the supplied pattern, or a ticked no-PIN
 * box, and writes both values back to that modem object.
 */
using System;
using System.Text.RegularExpressions;
using Nordavo.Configurator;
using Nordavo.WizardCore.Views;
using Nordavo.WizardEngine;

namespace Nordavo.WizardCore.Presenters
{
  internal class ThreeGConfigurationStepPresenter : CustomStepPresenter<IThreeGConfigurationStepView>
  {
    private readonly Regex _pinRegex;
    /// <summary>
    /// Set on each show that is not skipped, and validation writes through it, so validation must
    /// follow such a show.
    /// </summary>
    private ThreeG_Wifi_Tv_Sip_Router _threeG_Wifi_Tv_Sip_Router;

    public ThreeGConfigurationStepPresenter(string id, IThreeGConfigurationStepView view, ICustomWizardContext wizardContext, string pinRegexPattern) : base(id, view, wizardContext)
    {
      View.PinChanged += View_PinChanged;

      // The pattern comes from the caller; IsMatch accepts a match anywhere in the text unless the
      // pattern is anchored with ^ and $.
      _pinRegex = new Regex(pinRegexPattern, RegexOptions.Compiled);
    }

    private void View_PinChanged(object sender, EventArgs e)
    {
      // Editing the PIN clears the error mark until the next forward validation.
      View.SetPinError(false);
    }

    public override void OnBeforeShowStep(Nordavo.WizardEngine.OnBeforeShowStepEventArgs e)
    {
      base.OnBeforeShowStep(e);

      _threeG_Wifi_Tv_Sip_Router = WizardContext.CurrentConfig.ModemInfo as ThreeG_Wifi_Tv_Sip_Router;
      if (_threeG_Wifi_Tv_Sip_Router == null || _threeG_Wifi_Tv_Sip_Router.ThreeGSetting != SettingState.Enable)
      {
        e.Skip = true;
        return;
      }

      View.Pin = _threeG_Wifi_Tv_Sip_Router.Pin;
      View.NoPin = _threeG_Wifi_Tv_Sip_Router.NoPin;

      InvokeUpdateCurrentHelpAddress(new UpdateCurrentHelpAddressEventArgs {CurrentHelpAddress = "config ADSL.htm"});
    }

    public override void OnValidateStep(OnValidateStepEventArgs e)
    {
      base.OnValidateStep(e);
      if (e.Direction != NavigateDirection.Forward)
        return;

      // Example: with pattern ^\d{4}$, "1234" passes and "12a4" fails, unless NoPin is ticked,
      // which accepts any PIN text.
      var result = _pinRegex.IsMatch(View.Pin) || View.NoPin;
      View.SetPinError(!result);

      e.Cancel = !result;

      _threeG_Wifi_Tv_Sip_Router.Pin = View.Pin;
      _threeG_Wifi_Tv_Sip_Router.NoPin = View.NoPin;
    }
  }
}
