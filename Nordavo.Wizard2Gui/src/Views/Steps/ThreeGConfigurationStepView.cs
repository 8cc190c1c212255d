/*
 * Gives the presenter the SIM PIN text and a flag saying the card asks for no PIN, both writable,
 * and raises PinChanged on each edit of the PIN box. The presenter sets or clears the PIN box's
 * error mark through SetPinError.
 */
using System;

namespace Nordavo.Wizard2Gui.Views.Steps
{
    public partial class ThreeGConfigurationStepView : StepViewBase, WizardCore.Views.IThreeGConfigurationStepView
    {
        public event EventHandler<EventArgs> PinChanged;

        public ThreeGConfigurationStepView()
        {
            InitializeComponent();
        }

        public bool NoPin
        {
            get { return _noPinCheckBox.Checked; }
            // When the value changes, setting it runs the CheckedChanged handler, so the enabled
            // state of the PIN box follows presenter-made changes as well.
            set { _noPinCheckBox.Checked = value; }
        }

        public string Pin
        {
            get { return _pinTextBox.Text; }
            // Assigning new text raises TextChanged, so PinChanged fires for presenter-made
            // changes too.
            set { _pinTextBox.Text = value; }
        }

        public void SetPinError(bool set)
        {
            _errorProvider.SetError(_pinTextBox, set ? "PIN-код введён неверно" : string.Empty);
        }

        private void _pinTextBox_TextChanged(object sender, EventArgs e)
        {
            var handler = PinChanged;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        /// <summary>
        /// With "no PIN" ticked the PIN box is not used, so it is greyed and its error mark cleared.
        /// </summary>
        private void _noPinCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            _pinTextBox.Enabled = !_noPinCheckBox.Checked;
            if (_noPinCheckBox.Checked) SetPinError(false);
        }
    }
}
