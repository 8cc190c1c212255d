/*
 * Manual modem choice view. It takes a table of manufacturers to model names, exposes the chosen
 * pair, raises an event on selection, and shows the modem image and separate error marks.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Nordavo.WizardEngine.Views;

namespace Nordavo.WizardCore.Views
{
  public interface IManualSelectionStepView : IStepView
  {
    string SelectedManufacturer { get; set; }
    string SelectedModel { get; set; }

    event EventHandler<EventArgs> ModemSelected;
    void SetAvailableModems(IDictionary<string, IList<string>> modems);
    void SetSelectedModemImage(Image image);
    void SetManufacturerError(bool set);
    void SetModelError(bool set);
  }
}
