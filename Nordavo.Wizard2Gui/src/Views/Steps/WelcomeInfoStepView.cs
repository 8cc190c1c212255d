/*
 * Wizard step that shows only the welcome picture on a rounded block.
 */
namespace Nordavo.Wizard2Gui.Views.Steps
{
    public partial class WelcomeInfoStepView : StepViewBase
    {
        public WelcomeInfoStepView()
        {
            InitializeComponent();
        }
    }
}
