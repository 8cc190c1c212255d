/*
 * Carries a step's new name to WizardPresenter, which shows it in the wizard view.
 */
using System;

namespace Nordavo.WizardEngine.Presenters
{
    public class NameChangedEventArgs : EventArgs
    {
        public String Name { get; set; }
    }
}
