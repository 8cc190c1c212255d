namespace Nordavo.Wizard2Gui.Views.Steps
{
    public partial class WifiInfoStepView : StepViewBase, WizardCore.Views.IWifiInfoStepView
    {
        public WifiInfoStepView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The key sits in a read-only box so that it can be copied.
        /// </summary>
        public void SetKey(string key)
        {
            _keyTextBox.Text = key;
        }
    }
}
