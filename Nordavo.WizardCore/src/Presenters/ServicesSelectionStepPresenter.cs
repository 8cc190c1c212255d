/*
 * Prepares the current modem info for configuration when the step is reached, and records the
 * service choices on Forward. The modem-specific references come from the as-casts in
 * OnBeforeShowStep; each one is null when the modem is not of that type. OnValidateStep writes
 * only to the non-null references.
 */
using Nordavo.Configurator;
using Nordavo.Configurator.Settings;
using Nordavo.Utils;
using Nordavo.WizardCore.Views;
using Nordavo.WizardEngine;


namespace Nordavo.WizardCore.Presenters
{
    internal class ServicesSelectionStepPresenter : CustomStepPresenter<IServicesSelectionStepView>
    {
        private Tv_Sip_Router _modem_tv_sip;
        private Wifi_Tv_Sip_Router _modem_wifi;
        private ThreeG_Wifi_Tv_Sip_Router _modem_3G;
        private readonly PasswordGenerator _passwordGenerator = new PasswordGenerator();

        public ServicesSelectionStepPresenter(string id, IServicesSelectionStepView view, ICustomWizardContext wizardContext)
            : base(id, view, wizardContext)
        {
            _passwordGenerator.Minimum = 13;
            _passwordGenerator.Maximum = 14;
        }

        public override void OnBeforeShowStep(OnBeforeShowStepEventArgs e)
        {
            base.OnBeforeShowStep(e);

            _modem_tv_sip = WizardContext.CurrentConfig.ModemInfo as Tv_Sip_Router;
            _modem_wifi = WizardContext.CurrentConfig.ModemInfo as Wifi_Tv_Sip_Router;
            _modem_3G = WizardContext.CurrentConfig.ModemInfo as ThreeG_Wifi_Tv_Sip_Router;

            // Defaults are written on every arrival, including Back, before Skip is requested.
            WizardContext.CurrentConfig.ModemInfo.SetToDefaultConfiguration = true;
            // SelectedRegionConfig may be a sub-region set by SubRegionSelectionStepPresenter, in
            // which case the sub-region's directory is used.
            WizardContext.CurrentConfig.ModemInfo.RouterConfigDirectory = WizardContext.CurrentConfig.SelectedRegionConfig.ConfigFilesDirectoryName;
            if (_modem_wifi != null)
            {
                _modem_wifi.WiFi = SettingState.Enable;
            }
            // ADSL is enabled only for the Router configuration; every other type disables
            // it.
            WizardContext.CurrentConfig.ModemInfo.ADSL = WizardContext.CurrentConfig.ModemInfo.SelectedConfigurationType ==
                                                         ConfigurationType.Router
                                                             ? SettingState.Enable
                                                             : SettingState.Disable;
            // Skip is requested on every arrival, after the defaults above have been applied.
            e.Skip = true;
        }

        public override void OnValidateStep(OnValidateStepEventArgs e)
        {
            base.OnValidateStep(e);

            if (e.Direction != NavigateDirection.Forward) return;

            // Each flag maps true to Enable and false to Disable, and only for the services the
            // modem type supports.
            if (_modem_tv_sip != null)
            {
                _modem_tv_sip.TvSetting = View.TvSelected ? SettingState.Enable : SettingState.Disable;
                _modem_tv_sip.SipSetting = View.SipSelected ? SettingState.Enable : SettingState.Disable;
            }
            if (_modem_wifi != null)
            {
                _modem_wifi.WiFi = View.WifiSelected ? SettingState.Enable : SettingState.Disable;
            }
            if (_modem_3G != null)
            {
                _modem_3G.ThreeGSetting = View.ThreeGSelected ? SettingState.Enable : SettingState.Disable;
            }
        }
    }
}
