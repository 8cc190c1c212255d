/*
 * Carries the close policy a step reports to the wizard presenter.
 */
using System;

namespace Nordavo.WizardEngine
{
    public class AllowCloseStateEventArgs : EventArgs
    {
        public AllowClose AllowClose { get; set; }
    }
}
