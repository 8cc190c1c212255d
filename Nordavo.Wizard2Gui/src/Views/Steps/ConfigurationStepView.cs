using System.Windows.Forms;

namespace Nordavo.Wizard2Gui.Views.Steps
{
    /// <summary>
    /// Status line for the configuration and the firmware update steps, each with its own
    /// instance.
    /// </summary>
    public partial class ConfigurationStepView : StepViewBase, WizardCore.Views.IConfigurationStepView, WizardCore.Views.IUpdateStepView
    {
        public ConfigurationStepView()
        {
            InitializeComponent();
        }

        public void UpdateStatus(string message)
        {
            // The configurator reports from its worker thread; the label is set on the UI thread.
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)(() => UpdateStatus(message)));
                return;
            }

            _statusLabel.Text = message;
        }
    }
}
