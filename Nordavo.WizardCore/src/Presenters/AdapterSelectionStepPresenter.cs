/*
 * Drives the network-adapter step and keeps the choice in the shared configuration's
 * AdapterDescription. Before the step shows, a lone known adapter is chosen automatically and the
 * step is skipped. Otherwise the list is filled and the earlier choice restored. Forward
 * validation blocks moving on until the selection names a known adapter, and each selection change
 * refreshes the error mark.
 */
using System;
using Nordavo.EthernetHelper.Ethernet;
using Nordavo.WizardCore.Views;
using Nordavo.WizardEngine;

namespace Nordavo.WizardCore.Presenters
{
  internal class AdapterSelectionStepPresenter : CustomStepPresenter<IAdapterSelectionStepView>
  {
    public AdapterSelectionStepPresenter(string id, IAdapterSelectionStepView view, ICustomWizardContext wizardContext)
      : base(id, view, wizardContext)
    {
      View.AdapterSelected += View_AdapterSelected;
    }

    private void View_AdapterSelected(object sender, EventArgs e)
    {
      // The error mark follows the selection at once: it is set for a name that is not a known
      // adapter and cleared otherwise.
      View.SetAdapterError(!EthernetAdapterConfiguratorManager.Current.Adapters.ContainsKey(View.SelectedAdapter));
    }

    public override void OnBeforeShowStep(OnBeforeShowStepEventArgs e)
    {
      base.OnBeforeShowStep(e);
      if (EthernetAdapterConfiguratorManager.Current.Adapters.Count == 1)
      {
        // With a Count of 1, a single MoveNext lands on the only key.
        var keyEnumerator = EthernetAdapterConfiguratorManager.Current.Adapters.Keys.GetEnumerator();
        keyEnumerator.MoveNext();
        WizardContext.CurrentConfig.AdapterDescription = keyEnumerator.Current;
        e.Skip = true;
        return;
      }

      // Arriving backward keeps the list and selection as the user left them; only other arrivals
      // reload them.
      if (e.Direction != NavigateDirection.Backward)
      {
        View.UpdateAdaptersList(EthernetAdapterConfiguratorManager.Current.Adapters.Keys);

        var current = WizardContext.CurrentConfig.AdapterDescription;
        // A stored description that no longer matches any adapter is not restored.
        if (!string.IsNullOrEmpty(current) &&
            EthernetAdapterConfiguratorManager.Current.Adapters.ContainsKey(current))
        {
          View.SelectedAdapter = current;
        }
      }
    }

    public override void OnValidateStep(OnValidateStepEventArgs e)
    {
      base.OnValidateStep(e);
      // Backward navigation is never blocked and does not store the selection.
      if (e.Direction != NavigateDirection.Forward)
        return;
      else
      {
        if (!EthernetAdapterConfiguratorManager.Current.Adapters.ContainsKey(View.SelectedAdapter))
        {
          e.Cancel = true;
          View.SetAdapterError(true);
        }

        else
          WizardContext.CurrentConfig.AdapterDescription = View.SelectedAdapter;
      }
    }
  }
}
