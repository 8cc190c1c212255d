/*
 * Lets the presenter read, but not set, whether the single update-router checkbox is ticked.
 */
namespace Nordavo.Wizard2Gui.Views.Steps
{
    public partial class RouterUpdatingStepView : StepViewBase, WizardCore.Views.IRouterUpdatingStepView
    {
        public RouterUpdatingStepView()
        {
            InitializeComponent();
        }

        public bool UpdateRouter
        {
            get { return _updateCheckBox.Checked; }
        }
    }
}
