using System;
using System.Collections.Generic;

namespace Nordavo.Wizard2Gui.Views.Steps
{
    /// <summary>
    /// Serves both the region and the sub-region steps, each with its own instance.
    /// </summary>
    public partial class RegionSelectionStepView : StepViewBase, WizardCore.Views.IRegionSelectionStepView
    {
        public RegionSelectionStepView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Empty while nothing is selected, so the presenter's lookup simply fails.
        /// </summary>
        public string SelectedRegionName
        {
            get
            {
                return _regionListBox.SelectedItem == null ? string.Empty : _regionListBox.SelectedItem.ToString();
            }
            set
            {
                _regionListBox.SelectedItem = value;
            }
        }

        public void SetAvailableRegions(ICollection<string> regions)
        {
            _regionListBox.Items.Clear();
            foreach (string region in regions)
            {
                _regionListBox.Items.Add(region);
            }
        }

        public void SetRegionError(bool set)
        {
            _errorProvider.SetError(_regionListBox, set ? "Выберите" : string.Empty);
        }

        private void _regionListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_regionListBox.SelectedIndex >= 0)
            {
                SetRegionError(false);
            }
        }
    }
}
