/*
 * Lets a step that is about to be shown set Skip to pass over itself in Direction.
 */
using System;

namespace Nordavo.WizardEngine
{
    public class OnBeforeShowStepEventArgs : EventArgs
    {
        public NavigateDirection Direction { get; set; }
        public Boolean Skip { get; set; }
    }
}
