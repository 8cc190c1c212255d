/*
 * Drives a wizard window: it listens to the view's Back, Next, Closing and help requests, keeps
 * one step presenter current, and moves between steps through their NextStep and PreviousStep
 * links. Before leaving a step, it asks that step to validate. On arrival, it pushes the step's
 * name, description and button states to the view and lets the step ask to be skipped. While a
 * step is current, the presenter subscribes to its events and unsubscribes when it moves on. As a
 * result, only the current step can change the buttons, close policy, help address, name or
 * description.
 */
using System;
using System.ComponentModel;
using Nordavo.WizardEngine.Views;

namespace Nordavo.WizardEngine.Presenters
{
    public class WizardPresenter
    {
        /// <summary>
        /// Needed because View.Invoke takes a Delegate, and a lambda must first be given a concrete
        /// delegate type.
        /// </summary>
        private delegate void MethodInvoker();

        public WizardPresenter(IWizardView view, String helpFilePath)
        {
            if (view == null)
            {
                throw new ArgumentNullException("view");
            }

            View = view;

            View.NavigateNext += ViewNavigateNext;
            View.NavigateBack += ViewNavigateBack;
            View.Closing += View_Closing;

            View.ShowHelp += View_ShowHelp;
            View.InitializeHelpSystem(helpFilePath);
        }

        public String CurrentHelpAddress { get; set; }
        /// <summary>
        /// Defaults to Deny, the enum's zero value, so closing is canceled until a step sends an
        /// AllowClose update.
        /// </summary>
        public AllowClose AllowClose { get; set; }

        public IWizardView View { get; private set; }
        public StepPresenter CurrentStep { get; private set; }

        private void View_ShowHelp(object sender, EventArgs e)
        {
            View.OpenHelp(CurrentHelpAddress);
        }

        private void View_Closing(object sender, CancelEventArgs e)
        {
            // Ask cancels when the view's AskToClose returns false. AlwaysAllow leaves the view's
            // Cancel value as it came.
            switch (AllowClose)
            {
                case AllowClose.Deny:
                    e.Cancel = true;
                    break;
                case AllowClose.Ask:
                    e.Cancel = !View.AskToClose();
                    break;
                case AllowClose.AlwaysAllow:
                    break;
            }
        }

        public void SetCurrentStep(StepPresenter step, NavigateDirection direction)
        {
            // A null target, as when there is no neighbor, or the step that is already current
            // makes this call a no-op.
            if (CurrentStep == step || step == null)
            {
                return;
            }

            // Reruns the whole call through the view's Invoke when InvokeRequired is true, then
            // returns so the work is done only once.
            if (View.InvokeRequired)
            {
                View.Invoke(
                    new MethodInvoker(
                        () =>
                        SetCurrentStep(step, direction)));
                return;
            }

            // Detaching from the old step stops its later events from changing the buttons, close
            // policy, help address or texts.
            if (CurrentStep != null)
            {
               
                CurrentStep.NextStepChanged -= CurrentStepNextStepChanged;
                CurrentStep.PreviousStepChanged -= CurrentStepPreviousStepChanged;
                CurrentStep.NavigateNext -= ViewNavigateNext;
                CurrentStep.NavigateBack -= ViewNavigateBack;
                CurrentStep.UpdateNavigateControlsState -= CurrentStepUpdateNavigateControlsState;
                CurrentStep.UpdateAllowCloseState -= CurrentStep_UpdateAllowCloseState;
                CurrentStep.UpdateCurrentHelpAddress -= CurrentStep_UpdateCurrentHelpAddress;
                CurrentStep.NameChanged -= CurrentStep_NameChanged;
                CurrentStep.DescriptionChanged -= CurrentStep_DescriptionChanged;
            }

            CurrentStep = step;
            CurrentStep.NextStepChanged += CurrentStepNextStepChanged;
            CurrentStep.PreviousStepChanged += CurrentStepPreviousStepChanged;
            // A step's own NavigateNext and NavigateBack go through the same validation as the
            // view's buttons.
            CurrentStep.NavigateNext += ViewNavigateNext;
            CurrentStep.NavigateBack += ViewNavigateBack;
            CurrentStep.UpdateNavigateControlsState += CurrentStepUpdateNavigateControlsState;
            CurrentStep.UpdateAllowCloseState += CurrentStep_UpdateAllowCloseState;
            CurrentStep.UpdateCurrentHelpAddress += CurrentStep_UpdateCurrentHelpAddress;
            CurrentStep.NameChanged += CurrentStep_NameChanged;
            CurrentStep.DescriptionChanged += CurrentStep_DescriptionChanged;

            View.StepName = CurrentStep.Name;
            View.StepDescription = CurrentStep.Description;

            // Only Back and Next are set here. The Close and Help flags stay null.
            View.UpdateNavigateControlsState(new NavigateControlsStateEventArgs
                                                 {
                                                     BackButtonEnabled = CurrentStep.PreviousStep != null,
                                                     NextButtonEnabled = CurrentStep.NextStep != null
                                                 });

            var beforeShowStepEventArgs = new OnBeforeShowStepEventArgs { Direction = direction };
            CurrentStep.OnBeforeShowStep(beforeShowStepEventArgs);

            // Skipping recurses in the same direction, so a run of skipping steps is passed over
            // one by one. Unknown moves forward, the same as Forward.
            if (beforeShowStepEventArgs.Skip)
            {
                switch (direction)
                {
                    case NavigateDirection.Forward:
                        SetCurrentStep(step.NextStep, direction);
                        break;
                    case NavigateDirection.Backward:
                        SetCurrentStep(step.PreviousStep, direction);
                        break;
                    default:
                        SetCurrentStep(step.NextStep, direction);
                        break;
                }
            }
            else
            {
                // Only a step that isn't skipped gets its view shown and OnStepShown called.
                View.UpdateStepView(CurrentStep.View);
                CurrentStep.OnStepShown(direction);
            }
        }

        private void CurrentStep_DescriptionChanged(object sender, DescriptionChangedEventArgs e)
        {
            View.StepDescription = e.Description;
        }

        private void CurrentStep_NameChanged(object sender, NameChangedEventArgs e)
        {
            View.StepName = e.Name;
        }

        private void CurrentStep_UpdateCurrentHelpAddress(object sender, UpdateCurrentHelpAddressEventArgs e)
        {
            CurrentHelpAddress = e.CurrentHelpAddress;
        }

        private void CurrentStep_UpdateAllowCloseState(object sender, AllowCloseStateEventArgs e)
        {
            // Stores the policy for View_Closing and enables Close for every value except Deny.
            AllowClose = e.AllowClose;

            View.UpdateNavigateControlsState(new NavigateControlsStateEventArgs
            {
                CloseButtonEnabled = AllowClose != AllowClose.Deny
            });
        }

        private void CurrentStepUpdateNavigateControlsState(object sender, NavigateControlsStateEventArgs e)
        {
            View.UpdateNavigateControlsState(e);
        }

        private void CurrentStepPreviousStepChanged(object sender, EventArgs e)
        {
            // Recomputes only Back, after a PreviousStepId change on the current step.
            View.UpdateNavigateControlsState(new NavigateControlsStateEventArgs { BackButtonEnabled = CurrentStep.PreviousStep != null });
        }

        private void CurrentStepNextStepChanged(object sender, EventArgs e)
        {
            View.UpdateNavigateControlsState(new NavigateControlsStateEventArgs { NextButtonEnabled = CurrentStep.NextStep != null });
        }

        private void ViewNavigateBack(object sender, EventArgs e)
        {
            // A step that cancels validation keeps the wizard on that step.
            if (!ValidateCurrentStep(NavigateDirection.Backward))
            {
                return;
            }

            SetCurrentStep(CurrentStep.PreviousStep, NavigateDirection.Backward);
        }

        private void ViewNavigateNext(object sender, EventArgs e)
        {
            if (!ValidateCurrentStep(NavigateDirection.Forward))
            {
                return;
            }

            SetCurrentStep(CurrentStep.NextStep, NavigateDirection.Forward);
        }

        private bool ValidateCurrentStep(NavigateDirection navigateDirection)
        {
            // Starts uncanceled, so navigation goes ahead unless the step's OnValidateStep sets
            // Cancel.
            var e = new OnValidateStepEventArgs(false) { Direction = navigateDirection };
            CurrentStep.OnValidateStep(e);
            return !e.Cancel;
        }
    }
}
