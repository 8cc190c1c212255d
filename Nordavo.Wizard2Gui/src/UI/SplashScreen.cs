using System.Windows.Forms;

namespace Nordavo.Wizard2Gui.UI
{
    /// <summary>
    /// The window shown while the program starts: the program's title and a status line. It lives
    /// on the thread that shows it, with no message loop of its own: the caller lets it paint once
    /// (Application.DoEvents), and SetStatusText repaints the line at once, because the start-up
    /// work between the calls keeps that thread busy.
    /// </summary>
    public partial class SplashScreen : Form
    {
        private static SplashScreen _splashScreen;

        private SplashScreen()
        {
            InitializeComponent();
        }

        public static void ShowSplashScreen()
        {
            if (_splashScreen != null)
                return;

            _splashScreen = new SplashScreen();
            _splashScreen.Show();
        }

        public static void SetStatusText(string text)
        {
            if (_splashScreen == null)
                return;

            _splashScreen._statusLabel.Text = text;
            _splashScreen._statusLabel.Refresh();
        }

        /// <summary>
        /// Close also disposes a form opened with Show.
        /// </summary>
        public static void CloseForm()
        {
            if (_splashScreen == null)
                return;

            _splashScreen.Close();
            _splashScreen = null;
        }
    }
}
