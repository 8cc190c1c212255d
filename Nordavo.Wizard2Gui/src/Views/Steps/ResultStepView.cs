namespace Nordavo.Wizard2Gui.Views.Steps
{
    /// <summary>
    /// Result picture and message for the update and password results and for the finish step,
    /// each with its own instance.
    /// </summary>
    public partial class ResultStepView : StepViewBase, WizardCore.Views.IResultStepView, WizardCore.Views.IFinishStepView
    {
        public ResultStepView()
        {
            InitializeComponent();
        }

        public void SetResult(bool successful, string message)
        {
            _pictureBox.Image = successful ? Properties.Resources.ok : Properties.Resources.err;
            _messageLabel.Text = message;
        }
    }
}
