/*
 * Carries the help address WizardPresenter opens when the view asks for help.
 */
using System;
namespace Nordavo.WizardEngine
{
    public class UpdateCurrentHelpAddressEventArgs : EventArgs
    {
        public string CurrentHelpAddress { get; set; }
    }
}
