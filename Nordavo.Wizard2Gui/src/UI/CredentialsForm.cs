using System.Windows.Forms;
using Nordavo.Configurator;

namespace Nordavo.Wizard2Gui.UI
{
    /// <summary>
    /// Asks for the router's login and password when the router refuses the saved ones. The HTTP
    /// helpers call it from a worker thread, so the dialog is shown on FormParent's thread, owned
    /// by FormParent. On OK the typed login and password go into the ModemSettings it was given.
    /// </summary>
    public partial class CredentialsForm : Form, ICredentialsForm
    {
        public CredentialsForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The window the dialog belongs to; set once the wizard window exists.
        /// </summary>
        public Form FormParent { get; set; }

        public ModemSettings ModemSettings { get; private set; }

        public bool ShowDialogResult { get; private set; }

        public void ShowDialog(ModemSettings modemSettings)
        {
            if (FormParent != null && FormParent.InvokeRequired)
            {
                FormParent.Invoke((MethodInvoker)(() => ShowDialog(modemSettings)));
                return;
            }

            ModemSettings = modemSettings;
            _loginTextBox.Text = modemSettings.Login;
            _passwordTextBox.Text = string.Empty;
            _loginTextBox.Select();

            ShowDialogResult = ShowDialog(FormParent) == DialogResult.OK;
            if (ShowDialogResult)
            {
                modemSettings.Login = _loginTextBox.Text;
                modemSettings.Password = _passwordTextBox.Text;
            }
        }
    }
}
