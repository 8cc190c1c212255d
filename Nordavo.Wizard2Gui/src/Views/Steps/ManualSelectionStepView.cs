/*
 * Step view with two linked drop-down lists fed by a manufacturer-to-models dictionary. Each list
 * keeps a placeholder item at index 0. Choosing a real manufacturer refills the model list.
 * Choosing a real model clears its error and raises ModemSelected, and SetSelectedModemImage then
 * lets the caller show a picture. SetAvailableModems must run first, because _modems stays null
 * until then.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Nordavo.Wizard2Gui.Views.Steps
{
    public partial class ManualSelectionStepView : StepViewBase, WizardCore.Views.IManualSelectionStepView
    {
        public event EventHandler<EventArgs> ModemSelected;
        private IDictionary<string, IList<string>> _modems;

        public ManualSelectionStepView()
        {
            InitializeComponent();
        }

        public string SelectedManufacturer
        {
            get
            {
                // Returns the placeholder text when index 0 is selected; with no selection at all,
                // SelectedItem is null and this throws.
                return _manufacturerComboBox.SelectedItem.ToString();
            }
            // Selecting a manufacturer fires its SelectedIndexChanged handler, which rebuilds the
            // model list, so set the manufacturer before the model.
            set
            {
                _manufacturerComboBox.SelectedItem = value;
            }
        }

        public string SelectedModel
        {

            get
            {
                return _modelComboBox.SelectedItem.ToString();
            }

            set
            {
                _modelComboBox.SelectedItem = value;
            }
        }

        public void SetAvailableModems(IDictionary<string, IList<string>> modems)
        {
            _modems = modems;
            UpdateModemLists();
        }

        public void SetManufacturerError(bool set)
        {
           // ErrorProvider hides the error icon when given an empty string, so false clears the
           // mark.
           _errorProvider.SetError(_manufacturerComboBox, set ? "Выберите" : string.Empty);
        }

        public void SetModelError(bool set)
        {
           _errorProvider.SetError(_modelComboBox, set ? "Выберите" : string.Empty);
        }

        /// <summary>
        /// Example: after Clear, SelectedIndex is -1, so setting it to 0 fires the manufacturer
        /// handler. That handler sees index 0, resets the models and clears the image. Setting the
        /// model index to 0 then hits the model handler's early return, so no ModemSelected is
        /// raised.
        /// </summary>
        private void UpdateModemLists()
        {                        
            _manufacturerComboBox.Items.Clear();
            _manufacturerComboBox.Items.Add("Нажмите для выбора");
            foreach (string manufacturer in _modems.Keys)
            {                
                _manufacturerComboBox.Items.Add(manufacturer);
            }

            _modelComboBox.Items.Clear();
            _modelComboBox.Items.Add("Нажмите для выбора");

            _pictureBox.Image = null;
            _manufacturerComboBox.SelectedIndex = 0;
            _modelComboBox.SelectedIndex = 0;
        }
                
        private void _manufacturerComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {            
            _modelComboBox.Items.Clear();
            _modelComboBox.Items.Add("Нажмите для выбора");

            if (_manufacturerComboBox.SelectedIndex == 0)
            {
                _pictureBox.Image = null;
                return;
            }

            // The dictionary is looked up by the displayed text, which always matches an existing
            // key because the items were added from _modems.Keys.
            foreach (string model in _modems[_manufacturerComboBox.SelectedItem.ToString()])
            {                
                _modelComboBox.Items.Add(model);
            }
            // Resetting to the placeholder fires the model handler, which clears the previous
            // modem's image.
            _modelComboBox.SelectedIndex = 0;

            SetManufacturerError(false);
        }

        private void _modelComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {                        
            // The placeholder raises no event and leaves any error mark in place.
            if (_modelComboBox.SelectedIndex == 0)
            {
                _pictureBox.Image = null;
                return;
            }
            
            SetModelError(false);

            InvokeModemSelected(EventArgs.Empty);
        }
                
        public void SetSelectedModemImage(Image image)
        {
            _pictureBox.Image = image;
        }

        public void InvokeModemSelected(EventArgs e)
        {
            // Copying to a local keeps the null check and the call on the same delegate, even if a
            // handler unsubscribes in between.
            var handler = ModemSelected;
            if (handler != null) handler(this, e);
        }
    }
}
