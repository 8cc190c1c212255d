/*
 * Changes the modem password on a background thread while the step is displayed, then moves on by
 * itself. OnBeforeShowStep locks navigation and closing and starts ChangePassword through the
 * delegate's BeginInvoke. ChangePasswordCallback collects the outcome, unlocks the wizard and
 * navigates forward. The result and message are left in WizardContext.
 */
using System;
using Nordavo.Shared.Exceptions;
using Nordavo.WizardEngine;
using Nordavo.WizardEngine.Presenters;
using Nordavo.WizardEngine.Views;


namespace Nordavo.WizardCore.Presenters
{
    public class PasswordChangingProccessStepPresenter : CustomStepPresenter<IStepView>
    {
        private readonly Action<string> _passwordChangingDelegate;

        public PasswordChangingProccessStepPresenter(string id, IStepView view, ICustomWizardContext wizardContext)
            : base(id, view, wizardContext)
        {
            // Combining with the null field yields a single-target delegate, so BeginInvoke and
            // EndInvoke run exactly ChangePassword.
            _passwordChangingDelegate += ChangePassword;
        }

        private void ChangePassword(string password)
        {
            try
            {
                // Both calls may throw. The three modem exceptions below set only the message, and
                // any other exception reaches EndInvoke in the callback.
                WizardContext.CurrentConfig.ModemInfo.TestEthernet(true);
                WizardContext.PasswordChangingResult =
                    WizardContext.CurrentConfig.ModemInfo.SetNewPassword(password);

                // The message follows the result flag.
                WizardContext.PasswordChangingMessage = WizardContext.PasswordChangingResult
                                                            ? "Смена пароля прошла успешно."
                                                            : "Ошибка, пароль не сменен!";
            }
            catch (ModemUnreachableException)
            {
                WizardContext.PasswordChangingMessage = "ADSL-модем недоступен. Пароль не сменен!";
            }
            catch (ModemAuthorizationException)
            {
                WizardContext.PasswordChangingMessage = "Старый пароль доступа не верен. Пароль не сменен!";
            }
            catch (UnknownModemDetectedException)
            {
                WizardContext.PasswordChangingMessage = "Обнаружен другой модем. Пароль не сменен!";
            }
        }

        public override void OnBeforeShowStep(OnBeforeShowStepEventArgs e)
        {
            base.OnBeforeShowStep(e);

            InvokeUpdateNavigateControlsState(new NavigateControlsStateEventArgs
                                                  {
                                                      BackButtonEnabled = false,
                                                      NextButtonEnabled = false
                                                  });
            InvokeUpdateAllowCloseState(new AllowCloseStateEventArgs { AllowClose = AllowClose.Deny });

            // The password is read from WizardContext, where PasswordChangingStepPresenter stores
            // it; the last argument is only the async state object.
            _passwordChangingDelegate.BeginInvoke(WizardContext.NewModemPassword, ChangePasswordCallback, true);
        }

        private void ChangePasswordCallback(IAsyncResult result)
        {
            try
            {
                // EndInvoke rethrows any exception that ChangePassword did not catch; it is logged
                // here and turned into a failed result.
                _passwordChangingDelegate.EndInvoke(result);
            }
            catch (Exception e)
            {
                _log.Fatal(e.ToString());
                WizardContext.PasswordChangingResult = false;
                WizardContext.PasswordChangingMessage = "Ошибка, пароль не сменен!";
            }
            InvokeUpdateNavigateControlsState(new NavigateControlsStateEventArgs
            {
                BackButtonEnabled = true,
                NextButtonEnabled = true
            });
            InvokeUpdateAllowCloseState(new AllowCloseStateEventArgs { AllowClose = AllowClose.Ask });
            // Runs on the callback thread; the wizard advances on its own once the change has
            // finished or failed.
            InvokeNavigateNext(new NavigateEventArgs { Direction = NavigateDirection.Forward });
        }
    }
}
