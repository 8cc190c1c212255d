/*
 * Step view for manual diagnosis: Successfully reads and writes the first radio button. That
 * button starts checked in the designer, so true is the default answer.
 */
using System.Windows.Forms;

namespace Nordavo.Wizard2Gui.Views.Steps
{
    public partial class ManualDiagnosticStepView : StepViewBase, WizardCore.Views.IManualDiagnosticStepView
    {
        public ManualDiagnosticStepView()
        {
            InitializeComponent();
        }

        public bool Successfully
        {
            get
            {
                return _successfullyRadioButton.Checked;
            }
            set
            {
                _successfullyRadioButton.Checked = value;
            }
        }
    }
}
