/*
 * Step view that exposes each additional service as a pair of flags. "Selected" maps to the
 * checkbox's Checked state, and "Enabled" maps to its Visible state, so a disabled service is
 * hidden rather than greyed out. WifiGrayed is the only flag that greys a box, and it also shows
 * the info label. The Fon and Pctv members throw NotSupportedException on every get and set, so
 * callers must not touch them for this view. The Wi-Fi box and the info label start hidden in the
 * designer.
 */
using System.Windows.Forms;

namespace Nordavo.Wizard2Gui.Views.Steps
{
    public partial class ServicesSelectionStepView : StepViewBase, WizardCore.Views.IServicesSelectionStepView
    {
        public ServicesSelectionStepView()
        {
            InitializeComponent();
        }

        public bool TvSelected
        {
            get { return _tvCheckBox.Checked; }
            set { _tvCheckBox.Checked = value; }
        }

        /// <summary>
        /// False removes the TV box from the layout instead of disabling it.
        /// </summary>
        public bool TvEnabled
        {
            get { return _tvCheckBox.Visible; }
            set { _tvCheckBox.Visible =  value; }
        }

        public bool WifiSelected
        {
            get { return _wifiCheckBox.Checked; }
            set { _wifiCheckBox.Checked = value; }
        }

        public bool WifiEnabled
        {
            get { return _wifiCheckBox.Visible; }
            set { _wifiCheckBox.Visible = value; }
        }

        public bool SipSelected
        {
            get { return _sipCheckBox.Checked; }
            set { _sipCheckBox.Checked = value; }
        }

        public bool SipEnabled
        {
            get { return _sipCheckBox.Visible; }
            set { _sipCheckBox.Visible = value; }
        }

        #region Not Supported

        /// <summary>
        /// The view has no controls for these four members, so any access throws
        /// NotSupportedException.
        /// </summary>
        public bool FonSelected
        {
            get { throw new System.NotSupportedException(); }
            set { throw new System.NotSupportedException(); }
        }

        public bool FonEnabled
        {
            get { throw new System.NotSupportedException(); }
            set { throw new System.NotSupportedException(); }
        }

        public bool PctvSelected
        {
            get { throw new System.NotSupportedException(); }
            set { throw new System.NotSupportedException(); }
        }

        public bool PctvEnabled
        {
            get { throw new System.NotSupportedException(); }
            set { throw new System.NotSupportedException(); }
        }

        #endregion

        /// <summary>
        /// True disables the Wi-Fi box and shows the info label; false reverses both. The getter
        /// reads only the box's Enabled state. Visibility stays with WifiEnabled, so a greyed box
        /// can still be hidden.
        /// </summary>
        public bool WifiGrayed
        {
            get { return !_wifiCheckBox.Enabled; }
            set
            {
                _wifiCheckBox.Enabled = !value;
                _infoLabel.Visible = value;
            }
        }

        /// <summary>
        /// The 3G box sits first, above TV, in the designer layout.
        /// </summary>
        public bool ThreeGSelected
        {
            get { return _threeGCheckBox.Checked; }
            set { _threeGCheckBox.Checked = value; }
        }

        public bool ThreeGEnabled
        {
            get { return _threeGCheckBox.Visible; }
            set { _threeGCheckBox.Visible = value; }
        }
    }
}
