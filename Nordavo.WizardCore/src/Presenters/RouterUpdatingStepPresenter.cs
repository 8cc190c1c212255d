using Nordavo.Configurator;
using Nordavo.WizardCore.Views;
using Nordavo.WizardEngine;

namespace Nordavo.WizardCore.Presenters
{
  /// <summary>
  /// Decides which step follows configuration and offers the firmware update.
  /// </summary>
  public class RouterUpdatingStepPresenter : CustomStepPresenter<IRouterUpdatingStepView>
  {
    public RouterUpdatingStepPresenter(string id, IRouterUpdatingStepView view, ICustomWizardContext wizardContext) : base(id, view, wizardContext)
    {
    }

    public override void OnBeforeShowStep(OnBeforeShowStepEventArgs e)
    {
      base.OnBeforeShowStep(e);

      // A failed configuration jumps straight to the failure info and skips the offer.
      if (!WizardContext.CurrentConfig.ConfigurationSuccsessful)
      {
        NextStepId = "InetFailInfoStep";
        e.Skip = true;
      }
      else
        {
          // The success page of the chosen type; without an update to offer it follows at once.
          NextStepId = WizardContext.CurrentConfig.ModemInfo.SelectedConfigurationType ==
                       ConfigurationType.Router
                         ? "InetSuccessfulRouterInfoStep"
                         : "InetSuccessfulBridgeInfoStep";
          if (!WizardContext.DoUpdate)
            e.Skip = true;
        }
    }

    /// <summary>
    /// The base validation is not called here. Unless the user ticks the update option, the next
    /// step stays as set before showing: the success page of the chosen configuration type.
    /// </summary>
    public override void OnValidateStep(OnValidateStepEventArgs e)
    {
      if(e.Direction != NavigateDirection.Forward)
        return;
      if(View.UpdateRouter)
        NextStepId = "UpdateStep";
    }
  }
}
