/*
 * Offers the top-level regions and stores the chosen region config in both SelectedRegionConfig
 * and SelectedRegionParentConfig. SubRegionSelectionStepPresenter may later replace the former
 * with a sub-region. The latter keeps the top-level region, which is used to preselect this list.
 */
using Nordavo.Configurator.Settings;
using Nordavo.WizardCore.Views;
using Nordavo.WizardEngine;


namespace Nordavo.WizardCore.Presenters
{
    internal class RegionSelectionStepPresenter : CustomStepPresenter<IRegionSelectionStepView>
    {
        public RegionSelectionStepPresenter(string id, IRegionSelectionStepView view, ICustomWizardContext wizardContext)
            : base(id, view, wizardContext)
        { }

        public override void OnBeforeShowStep(OnBeforeShowStepEventArgs e)
        {
            base.OnBeforeShowStep(e);

            if (e.Direction != NavigateDirection.Backward)
            {
                View.SetAvailableRegions(WizardContext.Modems.RegionConfigsDictionary.Keys);
                // An entry is preselected only when a region was chosen before and its name is
                // still a key of the dictionary.
                if (WizardContext.CurrentConfig.SelectedRegionParentConfig != null &&
                    WizardContext.Modems.RegionConfigsDictionary
                    .ContainsKey(WizardContext.CurrentConfig.SelectedRegionParentConfig.RegionName))
                {
                    View.SelectedRegionName = WizardContext.CurrentConfig.SelectedRegionParentConfig.RegionName;
                }
            }
        }

        public override void OnValidateStep(OnValidateStepEventArgs e)
        {
            base.OnValidateStep(e);

            if (e.Direction != NavigateDirection.Forward) return;

            // A name that is not in the dictionary cancels the move and flags the field.
            if (!WizardContext.Modems.RegionConfigsDictionary.ContainsKey(View.SelectedRegionName))
            {
                View.SetRegionError(true);
                e.Cancel = true;
                return;
            }

            WizardContext.CurrentConfig.SelectedRegionConfig =
                WizardContext.Modems.RegionConfigsDictionary[View.SelectedRegionName];
            WizardContext.CurrentConfig.SelectedRegionParentConfig = this.WizardContext.CurrentConfig.SelectedRegionConfig;
        }
    }
}
