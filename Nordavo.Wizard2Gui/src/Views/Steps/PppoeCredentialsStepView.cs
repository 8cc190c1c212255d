/*
 * Exposes the login and password text boxes to a presenter as read-write strings and raises
 * LoginChanged or PasswordChanged on each edit of either box. Error marks set through the shared
 * error provider stay on a box until the presenter clears them, because typing here does not clear
 * them.
 */
using System;

namespace Nordavo.Wizard2Gui.Views.Steps
{
    public partial class PppoeCredentialsStepView : StepViewBase, WizardCore.Views.IPppoeCredentialsStepView
    {
        public event EventHandler<EventArgs> LoginChanged;
        public event EventHandler<EventArgs> PasswordChanged;

        public PppoeCredentialsStepView()
        {
            InitializeComponent();
        }

        public string Login
        {
            get { return _loginTextBox.Text; }
            // Assigning text that differs from the current text raises TextChanged, so
            // LoginChanged also fires for changes the presenter makes.
            set { _loginTextBox.Text = value; }
        }

        public string Password
        {
            get { return _passwordTextBox.Text; }
            set { _passwordTextBox.Text = value; }
        }

        public void SetLoginError(bool set)
        {
            _errorProvider.SetError(_loginTextBox, set ? "Логин введён неверно" : string.Empty);
        }

        public void SetPasswordError(bool set)
        {
            _errorProvider.SetError(_passwordTextBox, set ? "Пароль введён неверно" : string.Empty);
        }

        private void _loginTextBox_TextChanged(object sender, EventArgs e)
        {
            // The delegate is copied before the null check, so a handler removed between the check
            // and the call cannot cause a null call.
            var handler = LoginChanged;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        private void _passwordTextBox_TextChanged(object sender, EventArgs e)
        {
            var handler = PasswordChanged;
            if (handler != null) handler(this, EventArgs.Empty);
        }
    }
}
