/*
 * Reports whether the router update option is ticked.
 */
using Nordavo.WizardEngine.Views;

namespace Nordavo.WizardCore.Views
{
  public interface IRouterUpdatingStepView : IStepView
  {
    bool UpdateRouter { get; }
  }
}
