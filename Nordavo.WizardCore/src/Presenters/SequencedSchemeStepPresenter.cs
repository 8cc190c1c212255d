/*
 * Shows a modem's scheme pages one at a time inside a single wizard step. OnBeforeShowStep starts
 * at the first page, or at the last when arriving backward, and skips the step if there are no
 * pages. OnValidateStep moves the index and cancels navigation while another page exists, so the
 * wizard leaves the step only past either end. Leaving forward may ask for confirmation first. The
 * step title is rebuilt per page from its original Name used as a format string.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using Nordavo.Configurator.Settings;
using Nordavo.WizardCore.Views;
using Nordavo.WizardEngine;

namespace Nordavo.WizardCore.Presenters
{
    public class SequencedSchemeStepPresenter : CustomStepPresenter<ISchemeStepViewBaseView>
    {
        /// <summary>
        /// Format text with {0} standing for a line break; it is stored raw and formatted on each
        /// read.
        /// </summary>
        private string _confirmationMessage;
        /// <summary>
        /// Zero-based page index; it may step one past either end during validation.
        /// </summary>
        private int _currentStepIndex;
        /// <summary>
        /// The original Name format, kept once because ShowStep overwrites Name on every page.
        /// </summary>
        private string _initialName;

        public SequencedSchemeStepPresenter(string id, ISchemeStepViewBaseView view, ICustomWizardContext wizardContext)
            : base(id, view, wizardContext)
        {
        }

        public string ConfirmationMessage
        {
            get
            {
                // Each {0} becomes Environment.NewLine, so "Continue?{0}Yes or no" reads as two
                // lines.
                return _confirmationMessage == null
                           ? null
                           : string.Format(_confirmationMessage, System.Environment.NewLine);
            }
            set
            {
                _confirmationMessage = value;
            }
        }

        /// <summary>
        /// Derived presenters fill this before calling the base OnBeforeShowStep.
        /// </summary>
        public IList<StepConfig> SchemeSteps { get; set; }

        public override void OnBeforeShowStep(OnBeforeShowStepEventArgs e)
        {
            base.OnBeforeShowStep(e);

            // Captured only on the first show; later shows would read the already formatted title.
            if (string.IsNullOrEmpty(_initialName))
            {
                _initialName = base.Name;
            }

            // Null or empty lists make the wizard skip this step entirely.
            if (SchemeSteps == null || SchemeSteps.Count < 1)
            {
                e.Skip = true;
                return;
            }
            switch (e.Direction)
            {
                case NavigateDirection.Backward:
                    _currentStepIndex = SchemeSteps.Count - 1;
                    break;
                default:
                    _currentStepIndex = 0;
                    break;
            }
            ShowStep(_currentStepIndex);
        }

        /// <summary>
        /// Returns true when a page was shown, which the caller uses to cancel the wizard's own
        /// navigation; an out-of-range index returns false and changes nothing.
        /// </summary>
        private bool ShowStep(int currentStepIndex)
        {
            if (currentStepIndex < 0 || currentStepIndex >= SchemeSteps.Count)
            {
                return false;
            }
            // Example: with "Step {0} of {1}", index 1 of 3 pages gives "Step 2 of 3".
            Name = string.Format(_initialName, currentStepIndex + 1, SchemeSteps.Count);
            StepConfig currentStep = SchemeSteps[currentStepIndex];
            // Both images are loaded from the file paths in the page's Main and Bubble values.
            View.SetSchemes(Image.FromFile(currentStep.Main),
                            Image.FromFile(currentStep.Bubble));
            View.SetSchemeDescription(currentStep.Description);
            View.SetShowState(false);

            return true;
        }

        public override void OnValidateStep(OnValidateStepEventArgs e)
        {
            base.OnValidateStep(e);
            switch (e.Direction)
            {
                case NavigateDirection.Forward:
                    _currentStepIndex++;
                    break;
                case NavigateDirection.Backward:
                    _currentStepIndex--;
                    break;
                default:
                    return;
            }
            // Example with 3 pages: at index 1, Forward moves to 2 and shows it, so navigation is
            // cancelled; at index 2, Forward gives 3, nothing is shown and navigation proceeds
            // unless the confirmation below cancels it.
            e.Cancel = ShowStep(_currentStepIndex);
            if (!e.Cancel && e.Direction == NavigateDirection.Forward)
            {
                e.Cancel = ShowConfirmationMessage();
                // Brings the index back to the last page, so that staying after a declined
                // confirmation leaves it on a valid page.
                _currentStepIndex--;
            }
        }

        /// <summary>
        /// Returns true, meaning stay on the step, only when a message exists and the user does not
        /// confirm it; without a message the step is left straight away.
        /// </summary>
        private bool ShowConfirmationMessage()
        {
            if (string.IsNullOrEmpty(ConfirmationMessage))
            {
                return false;
            }
            return !View.ShowConfirmationMessage(ConfirmationMessage);
        }
    }
}
