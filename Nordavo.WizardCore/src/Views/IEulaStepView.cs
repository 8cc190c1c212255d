/*
 * Licence view: it shows the text and reports the acceptance box and its changes.
 */
using System;
using Nordavo.WizardEngine.Views;

namespace Nordavo.WizardCore.Views
{
  public interface IEulaStepView : IStepView
  {
    bool IsChecked { get; }

    event EventHandler<EventArgs> Checked;
    void ClearSelection();
    void SetEula(string Eula);

  }
}
