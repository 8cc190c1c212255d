/*
 * Adapter-choice view: the presenter fills it with adapter names, reads or restores the selection,
 * and sets an error mark.
 */
using System;
using System.Collections.Generic;
using Nordavo.WizardEngine.Views;

namespace Nordavo.WizardCore.Views
{
  public interface IAdapterSelectionStepView : IStepView
  {
    event EventHandler<EventArgs> AdapterSelected;
    string SelectedAdapter { get; set; }
    void UpdateAdaptersList(ICollection<string> adapters);
    void SetAdapterError(bool set);
  }
}
