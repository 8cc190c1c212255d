/*
 * Loads the PPPoE login and password from the modem info into the view, validates both against the
 * configured patterns on Forward and writes them back. Editing a field clears its error mark.
 */
using System;
using System.Text.RegularExpressions;
using Nordavo.Configurator;
using Nordavo.Utils;
using Nordavo.WizardCore.Views;
using Nordavo.WizardEngine;


namespace Nordavo.WizardCore.Presenters
{
    /// <summary>
    /// Presenter for the PPPoE login and password step. It is shown only for the Router
    /// configuration type and is skipped otherwise.
    /// </summary>
    internal class PppoeCredentialsStepPresenter : CustomStepPresenter<IPppoeCredentialsStepView>
    {
        private readonly Regex _loginRegex;
        private readonly Regex _passwordRegex;

        public PppoeCredentialsStepPresenter(string id, IPppoeCredentialsStepView view,
            ICustomWizardContext wizardContext, string loginRegexPattern, string passwordRegexPattern)
            : base(id, view, wizardContext)
        {
            View.LoginChanged += View_LoginChanged;
            View.PasswordChanged += View_PasswordChanged;
            _loginRegex = new Regex(loginRegexPattern, RegexOptions.Compiled);
            _passwordRegex = new Regex(passwordRegexPattern, RegexOptions.Compiled);
        }

        void View_PasswordChanged(object sender, EventArgs e)
        {
            View.SetPasswordError(false);
        }

        void View_LoginChanged(object sender, EventArgs e)
        {
            View.SetLoginError(false);
        }

        public override void OnBeforeShowStep(OnBeforeShowStepEventArgs e)
        {
            base.OnBeforeShowStep(e);

            // Exact type comparison: derived modem types such as Tv_Sip_Router do not match, so
            // only a plain Router clears PreviousStepId.
            if (WizardContext.CurrentConfig.ModemInfo.GetType() == typeof(Router))
            {
                PreviousStepId = String.Empty;
            }

            InvokeUpdateCurrentHelpAddress(new UpdateCurrentHelpAddressEventArgs { CurrentHelpAddress = "" });

            // Back arrival keeps what the user typed instead of reloading the stored values.
            if (e.Direction != NavigateDirection.Backward)
            {
                View.Login = WizardContext.CurrentConfig.ModemInfo.Login;
                View.Password = WizardContext.CurrentConfig.ModemInfo.Password;
            }

            // Checked after the view is filled, so a skipped step still has its fields loaded.
            if (WizardContext.CurrentConfig.ModemInfo.SelectedConfigurationType != ConfigurationType.Router)
            {
                e.Skip = true;
            }
        }

        public override void OnValidateStep(OnValidateStepEventArgs e)
        {
            base.OnValidateStep(e);

            if (e.Direction != NavigateDirection.Forward) return;

            // Both fields are checked before the step is cancelled, so the login and password
            // errors can be shown together.
            bool isInvalid = !_loginRegex.IsMatch(View.Login);
            View.SetLoginError(isInvalid);
            e.Cancel = isInvalid;

            isInvalid = !_passwordRegex.IsMatch(View.Password);
            View.SetPasswordError(isInvalid);
            e.Cancel = e.Cancel || isInvalid;

            // These assignments run even when validation cancelled the step, so the modem info
            // holds whatever was typed.
            WizardContext.CurrentConfig.ModemInfo.Login = View.Login;
            WizardContext.CurrentConfig.ModemInfo.Password = View.Password;
        }
    }
}
