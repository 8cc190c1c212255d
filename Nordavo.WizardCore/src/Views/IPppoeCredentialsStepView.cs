/*
 * PPPoE login and password view with a change event and an error mark for each field.
 */
using System;
using Nordavo.WizardEngine.Views;

namespace Nordavo.WizardCore.Views
{
  public interface IPppoeCredentialsStepView : IStepView
  {
    string Login { get; set; }
    string Password { get; set; }

    event EventHandler<EventArgs> LoginChanged;
    event EventHandler<EventArgs> PasswordChanged;
    void SetLoginError(bool set);
    void SetPasswordError(bool set);
  }
}
