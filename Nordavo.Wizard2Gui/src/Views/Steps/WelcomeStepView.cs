namespace Nordavo.Wizard2Gui.Views.Steps
{
    public partial class WelcomeStepView : StepViewBase, WizardCore.Views.IWelcomeStepView
    {
        public WelcomeStepView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Ticked means update mode: the saved modem and region are kept and 3G is added.
        /// </summary>
        public bool UpdateChecked
        {
            get { return _updateCheckBox.Checked; }
            set { _updateCheckBox.Checked = value; }
        }

        public bool UpdateEnabled
        {
            get { return _updateCheckBox.Enabled; }
            set { _updateCheckBox.Enabled = value; }
        }
    }
}
