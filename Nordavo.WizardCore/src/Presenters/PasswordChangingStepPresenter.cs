/*
 * Asks whether to change the modem password and validates the new one. On Forward it routes either
 * to the password-change step or straight to FinishStep.
 */
using System.Text.RegularExpressions;
using Nordavo.WizardCore.Views;
using Nordavo.WizardEngine;


namespace Nordavo.WizardCore.Presenters
{
    public class PasswordChangingStepPresenter : CustomStepPresenter<IPasswordChangingStepView>
    {
        private readonly Regex _passwordRegex;

        public PasswordChangingStepPresenter(string id, IPasswordChangingStepView view, ICustomWizardContext wizardContext, string passwordRegexPattern) 
            : base(id, view, wizardContext)
        {
            // An invalid pattern makes this constructor throw ArgumentException.
            _passwordRegex = new Regex(passwordRegexPattern, RegexOptions.Compiled);
        }

        public override void OnValidateStep(OnValidateStepEventArgs e)
        {
            if (e.Direction != NavigateDirection.Forward) return;

            // Declining the change goes straight to FinishStep, skipping the change step; choosing
            // it, after a Back, leads to the change step again.
            if (!View.ChangePassword)
            {
                NextStepId = "FinishStep";
                return;
            }
            NextStepId = "PasswordChangingProccessStep";

            // IsMatch succeeds on a match anywhere in the text, so the pattern must be anchored to
            // check the whole password.
            e.Cancel = !_passwordRegex.IsMatch(View.Password);
            View.SetPasswordError(e.Cancel);
            WizardContext.NewModemPassword = View.Password;
        }
    }
}
