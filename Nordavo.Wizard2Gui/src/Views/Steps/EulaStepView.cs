/*
 * Wraps a read-only license text box and an acceptance check box. Every change of the box, whether
 * from the user or from ClearSelection, is passed on as the Checked event, and IsChecked reports
 * the box's current state.
 */
using System;

namespace Nordavo.Wizard2Gui.Views.Steps
{
    public partial class EulaStepView : StepViewBase, WizardCore.Views.IEulaStepView
    {
        public event EventHandler<EventArgs> Checked;

        public EulaStepView()
        {
            InitializeComponent();
        }

        public bool IsChecked
        {
            get { return _acceptCheckBox.Checked; }
        }

        /// <summary>
        /// Clears the acceptance box, which raises Checked, so Next goes off with it.
        /// </summary>
        public void ClearSelection()
        {
            _acceptCheckBox.Checked = false;
            // Puts the caret at the start of the text with an empty selection.
            _eulaTextBox.Select(0, 0);
        }

        public void SetEula(string Eula)
        {
            _eulaTextBox.Text = Eula;
        }

        private void _acceptCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            var handler = Checked;
            if (handler != null) handler(this, EventArgs.Empty);
        }
    }
}
