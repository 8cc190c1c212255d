/*
 * Reads a new password and whether to change it, and shows an error mark.
 */
using Nordavo.WizardEngine.Views;

namespace Nordavo.WizardCore.Views
{
  public interface IPasswordChangingStepView : IStepView
  {
    string Password { get; }
    bool ChangePassword { get; }

    void SetPasswordError(bool set);
  }
}
