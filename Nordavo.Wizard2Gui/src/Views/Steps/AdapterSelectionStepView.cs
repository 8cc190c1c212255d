/*
 * Shows the network adapters in a drop-down list the user must pick from. It raises
 * AdapterSelected when a pick is made and puts an error mark on the list when the presenter asks
 * for one.
 */
using System;
using System.Collections.Generic;

namespace Nordavo.Wizard2Gui.Views.Steps
{
    public partial class AdapterSelectionStepView : StepViewBase, WizardCore.Views.IAdapterSelectionStepView
    {
        public event EventHandler<EventArgs> AdapterSelected;

        public AdapterSelectionStepView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Empty while nothing is selected, so the presenter's lookup finds no adapter rather than
        /// failing on a null key.
        /// </summary>
        public string SelectedAdapter
        {
            get
            {
                return _adapterComboBox.SelectedItem == null ? string.Empty : _adapterComboBox.SelectedItem.ToString();
            }
            set
            {
                _adapterComboBox.SelectedItem = value;
            }
        }

        public void UpdateAdaptersList(ICollection<string> adapters)
        {
            _adapterComboBox.Items.Clear();
            foreach (string adapter in adapters)
            {
                _adapterComboBox.Items.Add(adapter);
            }
        }

        public void SetAdapterError(bool set)
        {
            // An empty string removes the error mark; any other text shows the mark with that text
            // as its tip.
            _errorProvider.SetError(_adapterComboBox, set ? "Выберите" : string.Empty);
        }

        private void _adapterComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index -1 means the selection was cleared rather than picked, so no event is raised.
            if (_adapterComboBox.SelectedIndex < 0)
            {
                return;
            }

            // The handler is copied first so a subscriber leaving between the check and the call
            // cannot cause a null reference.
            var handler = AdapterSelected;
            if (handler != null) handler(this, EventArgs.Empty);
        }
    }
}
