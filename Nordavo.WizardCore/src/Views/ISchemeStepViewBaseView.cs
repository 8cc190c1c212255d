using System.Drawing;
using Nordavo.WizardEngine.Views;

namespace Nordavo.WizardCore.Views
{
  // ReSharper disable InconsistentNaming

  /// <summary>
  /// базовое представление для стадии со схемой
  /// </summary>
  public interface ISchemeStepViewBaseView : IStepView
  {
    /// <summary>
    /// Sets the description text shown with the scheme.
    /// </summary>
    void SetSchemeDescription(string desc);
    /// <summary>
    /// Takes both the normal and the zoomed image. SetShowState switches which one is displayed.
    /// </summary>
    void SetSchemes(Image mainScheme, Image zoomedScheme);
    void SetShowState(bool zoomed);
    /// <summary>
    /// Returns the user's answer to the confirmation.
    /// </summary>
    bool ShowConfirmationMessage(string message);
  }
}
