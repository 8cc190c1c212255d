/*
 * Maps the ADSL and Ethernet radio buttons onto one boolean that the presenter reads and writes;
 * the designer starts with ADSL checked.
 */
namespace Nordavo.Wizard2Gui.Views.Steps
{
    public partial class WanConnectionTypeSelectionStepView : StepViewBase, WizardCore.Views.IWanConnectionTypeSelectionStepView
    {
        public WanConnectionTypeSelectionStepView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// False means the Ethernet button is the checked one.
        /// </summary>
        public bool AdslConnectionTypeChecked
        {
            get { return _adslRadioButton.Checked; }
            set
            {
                _adslRadioButton.Checked = value;
                // Both buttons are set explicitly, so exactly one of them ends up checked.
                _ethernetRadioButton.Checked = !value;
            }
        }
    }
}
