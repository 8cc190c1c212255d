/*
 * Per-button enabled flags. Senders set only the flags they mean to change and leave the rest
 * null.
 */
using System;
namespace Nordavo.WizardEngine
{
    public class NavigateControlsStateEventArgs : EventArgs
    {
        public bool? CloseButtonEnabled { get; set; }
        public bool? NextButtonEnabled { get; set; }
        public bool? BackButtonEnabled { get; set; }
        public bool? HelpButtonEnabled { get; set; }
    }
}
