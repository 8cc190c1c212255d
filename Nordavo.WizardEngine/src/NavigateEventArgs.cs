/*
 * Payload for a step's NavigateNext or NavigateBack events. WizardPresenter's handlers ignore its
 * fields.
 */
using System;
using Nordavo.WizardEngine.Presenters;

namespace Nordavo.WizardEngine
{
    public class NavigateEventArgs : EventArgs
    {
        public StepPresenter PreviousStep { get; set; }
        public NavigateDirection Direction { get; set; }
    }
}
