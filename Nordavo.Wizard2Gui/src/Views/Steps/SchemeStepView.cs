using System.Drawing;
using System.Windows.Forms;

namespace Nordavo.Wizard2Gui.Views.Steps
{
    /// <summary>
    /// One view for every scheme step (initial, full and 3G): the scheme picture, its text and a
    /// link that switches between the whole scheme and its enlarged part.
    /// </summary>
    public partial class SchemeStepView : StepViewBase, WizardCore.Views.ISchemeStepViewBaseView
    {
        private Image _mainScheme;
        private Image _zoomedScheme;
        private bool _zoomed;

        public SchemeStepView()
        {
            InitializeComponent();
        }

        public void SetSchemeDescription(string desc)
        {
            _descriptionLabel.Text = desc;
        }

        /// <summary>
        /// The presenter opens both pictures anew for every page, so the previous page's pair is
        /// disposed once it is off the screen.
        /// </summary>
        public void SetSchemes(Image mainScheme, Image zoomedScheme)
        {
            Image oldMain = _mainScheme;
            Image oldZoomed = _zoomedScheme;
            _mainScheme = mainScheme;
            _zoomedScheme = zoomedScheme;
            SetShowState(_zoomed);
            if (oldMain != null) oldMain.Dispose();
            if (oldZoomed != null) oldZoomed.Dispose();
        }

        public void SetShowState(bool zoomed)
        {
            _zoomed = zoomed;
            _schemePictureBox.Image = zoomed ? _zoomedScheme : _mainScheme;
            _zoomLinkLabel.Text = zoomed ? "Показать схему целиком" : "Увеличить";
        }

        /// <summary>
        /// True when the user answers Yes.
        /// </summary>
        public bool ShowConfirmationMessage(string message)
        {
            return MessageBox.Show(message, @"Мастер настройки оборудования Нордлинк", MessageBoxButtons.YesNo,
                                   MessageBoxIcon.Question) == DialogResult.Yes;
        }

        private void _zoomLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            SetShowState(!_zoomed);
        }
    }
}
