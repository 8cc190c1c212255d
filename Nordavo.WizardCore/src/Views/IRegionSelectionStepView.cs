/*
 * Region choice view: it takes the region names, exposes the chosen name and shows an error mark.
 */
using System.Collections.Generic;
using Nordavo.WizardEngine.Views;

namespace Nordavo.WizardCore.Views
{
  public interface IRegionSelectionStepView : IStepView
  {
    string SelectedRegionName { get; set; }
    void SetAvailableRegions(ICollection<string> regions);
    void SetRegionError(bool set);
  }
}
