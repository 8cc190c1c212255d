/*
 * Diagnostic step view: it shows a status for each named check, can reset all of them to waiting,
 * raises a start request, and shows the WAN type, an error scheme button and 3G controls.
 */
using System;
using Nordavo.Configurator;
using Nordavo.Configurator.Settings;
using Nordavo.Shared;
using Nordavo.WizardEngine.Views;

namespace Nordavo.WizardCore.Views
{
  public interface IDiagnosticStepView : IStepView
  {
    void SetWaitStatusToAll();
    void SetDiagnosticStatus(string key, Status status);
    event EventHandler<EventArgs> StartDiagnostic;
    void SetStartDiagnosticControlVisibleState(bool visible);
    void InitErrorSchemeButton(StepConfig stepConfig);
    void SetWanType(WanConnectionType wanType);
    bool ThreeGControlsVisible { set; }
  }
}
