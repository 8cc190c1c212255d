/*
 * The wizard window driven by WizardPresenter: it raises Back, Next, Closing and ShowHelp, shows
 * each step's view, name and description, and takes partial button-state updates. When
 * InvokeRequired is true, the presenter reruns its call through Invoke.
 */
using System;
using System.ComponentModel;

namespace Nordavo.WizardEngine.Views
{
    public interface IWizardView
    {
        Boolean InvokeRequired { get; }
        String Caption { get; set; }
        String StepName { set; }
        String StepDescription { set; }

        Object Invoke(Delegate method);

        event EventHandler<EventArgs> NavigateBack;

        event EventHandler<EventArgs> NavigateNext;

        event CancelEventHandler Closing;

        Boolean AskToClose();

        event EventHandler<EventArgs> ShowHelp;
        void OpenHelp(String address);

        void UpdateNavigateControlsState(NavigateControlsStateEventArgs navigateControlsStateEventArgs);

        void UpdateStepView(IStepView stepView);

        void InitializeHelpSystem(String helpFilePath);
    }
}
