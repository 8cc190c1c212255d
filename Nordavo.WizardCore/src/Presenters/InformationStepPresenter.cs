/*
 * Fills the summary view from CurrentConfig: outcome, modem name, login and, depending on the
 * router subtype, TV, SIP and Wi-Fi details. Type tests with "as" decide which sections appear; a
 * router of neither subtype shows only the common fields. The Wi-Fi encryption is shown as the
 * name declared by its XmlEnum attribute, not the enum member name.
 */
using System.Xml.Serialization;
using Nordavo.Configurator;
using Nordavo.WizardCore.Views;
using Nordavo.WizardEngine;

namespace Nordavo.WizardCore.Presenters
{
    internal class InformationStepPresenter : CustomStepPresenter<IInformationStepView>
    {
        public InformationStepPresenter(string id, IInformationStepView view, ICustomWizardContext wizardContext)
            : base(id, view, wizardContext)
        {
        }

        public override void OnBeforeShowStep(OnBeforeShowStepEventArgs e)
        {
            base.OnBeforeShowStep(e);
            View.ConfigurationResult = WizardContext.CurrentConfig.ConfigurationSuccsessful;
            // Builds "Manufacturer ModelName" with a single space between the two.
            View.ModemName = string.Format("{0} {1}",
                                           WizardContext.CurrentConfig.ModemInfo.Manufacturer,
                                           WizardContext.CurrentConfig.ModemInfo.ModelName);
            View.Login = WizardContext.CurrentConfig.ModemInfo.Login;

            // A null from either "as" cast means that feature set is absent and its section is
            // hidden below.
            Tv_Sip_Router tvSipRouter = WizardContext.CurrentConfig.ModemInfo as Tv_Sip_Router;
            Wifi_Tv_Sip_Router wifiTvSipRouter = WizardContext.CurrentConfig.ModemInfo as Wifi_Tv_Sip_Router;

            if (tvSipRouter != null)
            {
                View.ShowTv = tvSipRouter.TvSetting == SettingState.Enable;
                // Port numbers are passed even when the matching section is hidden.
                View.TvNumber = tvSipRouter.TvPortNumber.ToString();
                View.ShowSip = tvSipRouter.SipSetting == SettingState.Enable;
                View.SipNumber = tvSipRouter.SipPortNumber.ToString();
            }
            else
            {
                View.ShowTv = View.ShowSip = false;
            }
            View.ShowWifi = false;
            if (wifiTvSipRouter != null)
            {
                View.ShowWifi = true;
                View.ShowWifi = wifiTvSipRouter.WiFi == SettingState.Enable;
                View.WifiKey = wifiTvSipRouter.WifiConfigurationSettings.Key;
                View.WifiName = wifiTvSipRouter.WifiConfigurationSettings.SSID;
                // Reads the XmlEnum attribute on the enum field that matches the current
                // Encryption value; every Encryption member needs one, since index 0 is read
                // without a check.
                XmlEnumAttribute[] attributes = (XmlEnumAttribute[])wifiTvSipRouter.WifiConfigurationSettings.Encryption.GetType().GetField(wifiTvSipRouter.WifiConfigurationSettings.Encryption.ToString()).GetCustomAttributes(typeof(XmlEnumAttribute), true);
                // The display text is the attribute's Name, the same text the serializer writes to
                // XML.
                View.WifiEncryption = attributes[0].Name;

            }
            else
            {
                View.ShowWifi = false;
            }
        }
    }
}
