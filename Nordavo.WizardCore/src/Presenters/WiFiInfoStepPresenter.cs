/*
 * Shows the Wi-Fi key of the selected modem and clears the current help address whenever the step
 * is displayed.
 */
using Nordavo.Configurator;
using Nordavo.WizardCore.Views;
using Nordavo.WizardEngine;

namespace Nordavo.WizardCore.Presenters
{
    internal class WiFiInfoStepPresenter : CustomStepPresenter<IWifiInfoStepView>
    {
        public WiFiInfoStepPresenter(string id, IWifiInfoStepView view, ICustomWizardContext wizardContext)
            : base(id, view, wizardContext)
        {
        }

        public override void OnBeforeShowStep(OnBeforeShowStepEventArgs e)
        {
            base.OnBeforeShowStep(e);
            InvokeUpdateCurrentHelpAddress(new UpdateCurrentHelpAddressEventArgs { CurrentHelpAddress = string.Empty });
            // Modems without Wi-Fi support give null here; the key is then left as the view
            // already has it.
            Wifi_Tv_Sip_Router router = WizardContext.CurrentConfig.ModemInfo as Wifi_Tv_Sip_Router;
            if (router != null)
            {
                View.SetKey(router.WifiConfigurationSettings.Key);
            }
        }
    }
}
