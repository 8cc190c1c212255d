/*
 * Base presenter for one wizard step: it holds the step's id, its view and the shared wizard
 * context, and finds its neighbors through per-mode arrays of step ids indexed by
 * WizardContext.CurrentMode. NextStep and PreviousStep turn those ids into presenters by resolving
 * named StepPresenter registrations from the Unity container. Changes to name, description and
 * neighbor ids raise events that WizardPresenter subscribes to while this step is current. Steps
 * raise navigation, button, close and help events the same way. WizardPresenter drives the virtual
 * hooks: OnBeforeShowStep, then OnStepShown on arrival, and OnValidateStep before leaving.
 */
using System;
using System.ComponentModel;
using log4net;
using Unity;
using Nordavo.Shared;
using Nordavo.WizardEngine.Views;

namespace Nordavo.WizardEngine.Presenters
{
    public abstract class StepPresenter
    {
        protected static readonly ILog _log = LogManager.GetLogger(typeof(StepPresenter));

        protected string _description;
        protected string _name;
        /// <summary>
        /// Starts empty, so NextStepId throws until a list with an entry for the current mode is
        /// assigned. For example, CurrentMode Update (2) needs a length of at least 3.
        /// </summary>
        protected string[] _nextStepIdList = new string[0];
        /// <summary>
        /// Null until assigned, so PreviousStepId and PreviousStep need PreviousStepIdList set
        /// before they are read.
        /// </summary>
        protected string[] _previousStepIdList;

        protected StepPresenter(string id, IStepView view, IWizardContext wizardContext)
        {
            Id = id;
            View = view;
            WizardContext = wizardContext;
        }

        #region Properties
        
        public string Id { get; protected set; }

        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                // Equal values return early, so neither the view nor NameChanged subscribers see a
                // repeated name.
                if (_name == value)
                {
                    return;
                }

                _name = value;
                View.UpdateName(_name);
                InvokeNameChanged(new NameChangedEventArgs { Name = _name });
            }
        }
        public string Description
        {
            get
            {
                return _description;
            }
            set
            {
                // Same early return as Name: an unchanged description reaches neither the view nor
                // DescriptionChanged subscribers.
                if (_description == value)
                {
                    return;
                }

                _description = value;
                View.UpdateDescription(_description);
                InvokeDescriptionChanged(new DescriptionChangedEventArgs { Description = _description });
            }
        }

        public IStepView View { get; protected set; }

        public string[] NextStepIdList
        {
            get
            {
                return _nextStepIdList;
            }
            set
            {
                // Stores the given array itself, not a copy, so later NextStepId writes also
                // change the caller's array. NextStepChanged lets WizardPresenter recompute the
                // Next button.
                _nextStepIdList = value;
                OnEvent(NextStepChanged, EventArgs.Empty);
            }
        }

        public string NextStepId
        {
            get
            {
                // Empty entries count as no step: with {"A", "", "C"} and CurrentMode ThreeG (1),
                // this returns null.
                string result = _nextStepIdList[(int)WizardContext.CurrentMode];
                return !String.IsNullOrEmpty(result) ? result : null;
            }
            set
            {
                // Writes into the current array in place, so the array must already be long enough
                // for the current mode.
                _nextStepIdList[(int)WizardContext.CurrentMode] = value;
                OnEvent(NextStepChanged, EventArgs.Empty);
            }
        }

        public StepPresenter NextStep
        {
            get
            {
                // Each read resolves the id from the container as a named registration. A null or
                // empty id yields null, which WizardPresenter treats as having no next step and so
                // disables Next.
                return
                    !String.IsNullOrEmpty(NextStepId)
                        ? UnityContainerManager.Instance.UnityContainer.Resolve<StepPresenter>(NextStepId)
                        : null;
            }
            set
            {
                NextStepId = value.Id;
            }
        }

        public string[] PreviousStepIdList
        {
            get
            {
                return _previousStepIdList;
            }
            set
            {
                _previousStepIdList = value;
                OnEvent(PreviousStepChanged, EventArgs.Empty);
            }
        }

        public string PreviousStepId
        {
            get
            {
                // Same rule as NextStepId: an empty entry for the current mode reads as null.
                string result = _previousStepIdList[(int)WizardContext.CurrentMode];
                return !String.IsNullOrEmpty(result) ? result : null;
            }
            set
            {
                _previousStepIdList[(int)WizardContext.CurrentMode] = value;
                OnEvent(PreviousStepChanged, EventArgs.Empty);
            }
        }

        public StepPresenter PreviousStep
        {
            get
            {
                return !String.IsNullOrEmpty(PreviousStepId)
                    ? UnityContainerManager.Instance.UnityContainer.Resolve<StepPresenter>(PreviousStepId)
                    : null;
            }
            set
            {
                PreviousStepId = value.Id;
            }
        }

        public IWizardContext WizardContext { get; protected set; }

        #endregion

        #region Events

        public event EventHandler<EventArgs> PreviousStepChanged;

        public event EventHandler<EventArgs> NextStepChanged;

        public event EventHandler<NavigateEventArgs> NavigateNext;

        public event EventHandler<NameChangedEventArgs> NameChanged;
        public void InvokeNameChanged(NameChangedEventArgs e)
        {
            // Copying the delegate to a local before the null check keeps a concurrent unsubscribe
            // from making the call go through null. The other Invoke methods follow the same
            // pattern.
            EventHandler<NameChangedEventArgs> handler = NameChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        public event EventHandler<DescriptionChangedEventArgs> DescriptionChanged;
        public void InvokeDescriptionChanged(DescriptionChangedEventArgs e)
        {
            EventHandler<DescriptionChangedEventArgs> handler = DescriptionChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        public void InvokeNavigateNext(NavigateEventArgs e)
        {
            EventHandler<NavigateEventArgs> handler = NavigateNext;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        public event EventHandler<NavigateEventArgs> NavigateBack;
        public void InvokeNavigateBack(NavigateEventArgs e)
        {
            EventHandler<NavigateEventArgs> handler = NavigateBack;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        public event EventHandler<NavigateControlsStateEventArgs> UpdateNavigateControlsState;
        public event EventHandler<AllowCloseStateEventArgs> UpdateAllowCloseState;
        protected void InvokeUpdateAllowCloseState(AllowCloseStateEventArgs e)
        {
            EventHandler<AllowCloseStateEventArgs> handler = UpdateAllowCloseState;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        protected void InvokeUpdateNavigateControlsState(NavigateControlsStateEventArgs e)
        {
            EventHandler<NavigateControlsStateEventArgs> handler = UpdateNavigateControlsState;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        public event EventHandler<UpdateCurrentHelpAddressEventArgs> UpdateCurrentHelpAddress;
        protected void InvokeUpdateCurrentHelpAddress(UpdateCurrentHelpAddressEventArgs e)
        {
            EventHandler<UpdateCurrentHelpAddressEventArgs> handler = UpdateCurrentHelpAddress;
            if (handler != null)
            {
                handler(this, e);
            }
        }
        #endregion
        #region Virtual Methods
        /// <summary>
        /// Forwards to the view by default. Setting e.Cancel here or in the view keeps
        /// WizardPresenter from moving in e.Direction.
        /// </summary>
        public virtual void OnValidateStep(OnValidateStepEventArgs e)
        {
            View.OnValidateStep(e);
        }
        public virtual void OnResetStep()
        {
            View.OnResetStep();
        }
        /// <summary>
        /// The base version never sets Skip. Overrides can set it to make WizardPresenter pass over
        /// this step.
        /// </summary>
        public virtual void OnBeforeShowStep(OnBeforeShowStepEventArgs e)
        {
            View.OnShowStep(e.Direction);
        }
        /// <summary>
        /// Called only after this step's view has been placed in the wizard view, and never for a
        /// skipped step.
        /// </summary>
        public virtual void OnStepShown(NavigateDirection direction)
        {
        }
        #endregion
        /// <summary>
        /// Raise helper for events with no dedicated Invoke method, such as NextStepChanged and
        /// PreviousStepChanged.
        /// </summary>
        protected void OnEvent<TEventArgs>(EventHandler<TEventArgs> eventHandler, TEventArgs e)
            where TEventArgs : EventArgs
        {
            if (eventHandler != null)
            {
                eventHandler(this, e);
            }
        }
    }
}
