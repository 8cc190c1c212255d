/*
 * Chooses between ADSL and LAN as the WAN connection for the selected region. With fewer than two
 * supported types, the first one is applied and the step is skipped. Otherwise the view is preset
 * from the modem info and the choice is written back on Forward.
 */
using System.Collections.Generic;
using Nordavo.Configurator;
using Nordavo.Configurator.Settings;
using Nordavo.WizardCore.Views;
using Nordavo.WizardEngine;


namespace Nordavo.WizardCore.Presenters
{
    internal class WanConnectionTypeSelectionStepPresenter : CustomStepPresenter<IWanConnectionTypeSelectionStepView>
    {
        public WanConnectionTypeSelectionStepPresenter(string id, IWanConnectionTypeSelectionStepView view,
            ICustomWizardContext wizardContext)
            : base(id, view, wizardContext)
        { }

        public override void OnBeforeShowStep(OnBeforeShowStepEventArgs e)
        {
            base.OnBeforeShowStep(e);

            List<WanConnectionType> supportedWanConnectionTypes =
                WizardContext.CurrentConfig.SelectedRegionConfig.SupportedWanConnectionTypes;

            if (supportedWanConnectionTypes.Count < 2)
            {
                // The selection is written even though the step is skipped, so later steps see the
                // region's only type.
                WizardContext.CurrentConfig.ModemInfo.SelectedWanConnectionType = supportedWanConnectionTypes[0];
                e.Skip = true;
                return;
            }

            // Back arrival keeps the user's last radio choice.
            if (e.Direction != NavigateDirection.Backward)
            {
                View.AdslConnectionTypeChecked = WizardContext.CurrentConfig.ModemInfo.SelectedWanConnectionType ==
                                                 WanConnectionType.Adsl;
            }
        }

        public override void OnValidateStep(OnValidateStepEventArgs e)
        {
            base.OnValidateStep(e);

            if (e.Direction != NavigateDirection.Forward) return;

            // An unchecked ADSL option is stored as Lan.
            WizardContext.CurrentConfig.ModemInfo.SelectedWanConnectionType = View.AdslConnectionTypeChecked
                                                                                  ? WanConnectionType.Adsl
                                                                                  : WanConnectionType.Lan;
        }
    }
}
