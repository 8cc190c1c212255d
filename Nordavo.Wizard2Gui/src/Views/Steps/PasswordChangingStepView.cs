using System;

namespace Nordavo.Wizard2Gui.Views.Steps
{
    public partial class PasswordChangingStepView : StepViewBase, WizardCore.Views.IPasswordChangingStepView
    {
        public PasswordChangingStepView()
        {
            InitializeComponent();
        }

        public string Password
        {
            get { return _passwordTextBox.Text; }
        }

        public bool ChangePassword
        {
            get { return _changeCheckBox.Checked; }
        }

        public void SetPasswordError(bool set)
        {
            _errorProvider.SetError(_passwordTextBox, set ? "Пароль не подходит" : string.Empty);
        }

        /// <summary>
        /// The password box is open only while the change is asked for; clearing the box also
        /// clears its error mark.
        /// </summary>
        private void _changeCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            _passwordTextBox.Enabled = _changeCheckBox.Checked;
            if (!_changeCheckBox.Checked) SetPasswordError(false);
        }

        private void _passwordTextBox_TextChanged(object sender, EventArgs e)
        {
            SetPasswordError(false);
        }
    }
}
