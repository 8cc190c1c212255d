/*
 * Lets the user narrow the chosen region to one of its sub-regions; on Forward the sub-region
 * config replaces SelectedRegionConfig. A region without sub-regions skips the step and keeps the
 * top-level config.
 */
using System.Linq;
using Nordavo.Configurator.Settings;
using Nordavo.WizardCore.Views;
using Nordavo.WizardEngine;


namespace Nordavo.WizardCore.Presenters
{
    internal class SubRegionSelectionStepPresenter : CustomStepPresenter<IRegionSelectionStepView>
    {
        public SubRegionSelectionStepPresenter(string id, IRegionSelectionStepView view, ICustomWizardContext wizardContext)
            : base(id, view, wizardContext)
        { }

        public override void OnBeforeShowStep(OnBeforeShowStepEventArgs e)
        {
            base.OnBeforeShowStep(e);

            // The skip check comes first, so arriving by Back at a region without sub-regions is
            // skipped too.
            if (WizardContext.CurrentConfig.SelectedRegionConfig.SubRegionsList == null ||
                WizardContext.CurrentConfig.SelectedRegionConfig.SubRegionsList.Count < 1)
            {
                e.Skip = true;
                return;
            }
            if (e.Direction != NavigateDirection.Backward)
            {
                View.SetAvailableRegions(WizardContext.CurrentConfig.SelectedRegionConfig.SubRegionsDictionary.Keys);
                // When coming from RegionSelectionStepPresenter, SelectedRegionConfig is still the
                // top-level region, so an entry is preselected only when a sub-region key equals
                // that region's name.
                if (WizardContext.CurrentConfig.SelectedRegionConfig.SubRegionsDictionary
                    .ContainsKey(WizardContext.CurrentConfig.SelectedRegionConfig.RegionName))
                {
                    View.SelectedRegionName = WizardContext.CurrentConfig.SelectedRegionConfig.RegionName;
                }
            }
        }

        public override void OnValidateStep(OnValidateStepEventArgs e)
        {
            base.OnValidateStep(e);

            if (e.Direction != NavigateDirection.Forward) return;

            if (!WizardContext.CurrentConfig.SelectedRegionConfig.SubRegionsDictionary.ContainsKey(View.SelectedRegionName))
            {
                View.SetRegionError(true);
                e.Cancel = true;
                return;
            }

            // The sub-region replaces SelectedRegionConfig; the top-level region stays in
            // SelectedRegionParentConfig.
            WizardContext.CurrentConfig.SelectedRegionConfig =
                WizardContext.CurrentConfig.SelectedRegionConfig.SubRegionsDictionary[View.SelectedRegionName];
        }
    }
}
