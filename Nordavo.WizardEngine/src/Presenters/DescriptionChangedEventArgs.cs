/*
 * Carries a step's new description to WizardPresenter, which shows it in the wizard view.
 */
using System;

namespace Nordavo.WizardEngine.Presenters
{
    public class DescriptionChangedEventArgs : EventArgs
    {
        public String Description { get; set; }
    }
}
