/*
 * Validation request: setting Cancel blocks navigation in Direction. WizardPresenter creates it
 * uncanceled.
 */
using System;
using System.ComponentModel;

namespace Nordavo.WizardEngine
{
    public class OnValidateStepEventArgs : CancelEventArgs
    {
        public OnValidateStepEventArgs(Boolean cancel) : base(cancel)
        {
        }

        public NavigateDirection Direction { get; set; }
    }
}
