/*
 * Presents the router-or-bridge choice of a wizard step as a single boolean that is backed by two
 * radio buttons kept in opposite states.
 */
namespace Nordavo.Wizard2Gui.Views.Steps
{
    public partial class ConfigurationTypeSelectionStepView : StepViewBase, WizardCore.Views.IConfigurationTypeSelectionStepView
    {
        public ConfigurationTypeSelectionStepView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// False means the bridge button is the checked one.
        /// </summary>
        public bool RouterConfigurationTypeChecked
        {
            get { return _routerRadioButton.Checked; }
            set
            {
                _routerRadioButton.Checked = value;
                // Both buttons are set, so after any assignment exactly one of them is checked and
                // the getter, which reads only the router button, returns the value just assigned.
                _bridgeRadioButton.Checked = !value;
            }
        }
    }
}
