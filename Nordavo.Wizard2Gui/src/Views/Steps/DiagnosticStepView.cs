/*
 * Shows a diagnostic run as rows of status labels that the presenter fills in by report key, and
 * lets the user restart the run or view a picture for a failure. SetDiagnosticStatus,
 * SetStartDiagnosticControlVisibleState and InitErrorSchemeButton each rerun themselves on the UI
 * thread through a blocking Invoke before they touch any control. The start button raises
 * StartDiagnostic. The scheme button opens a modal dialog built from the StepConfig that
 * InitErrorSchemeButton stores, and this file makes that button visible only in that same call.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Nordavo.Configurator;
using Nordavo.Configurator.Settings;
using Nordavo.Shared;

namespace Nordavo.Wizard2Gui.Views.Steps
{
    /// <summary>
    /// One row per check with its status, a button that runs the checks again and a button that
    /// shows the scheme for the first failure once the presenter gives one.
    /// </summary>
    public partial class DiagnosticStepView : StepViewBase, WizardCore.Views.IDiagnosticStepView
    {
        public event EventHandler<EventArgs> StartDiagnostic;

        /// <summary>
        /// Maps each report key to its status label. SetDiagnosticStatus looks a key up with the
        /// indexer, so an unknown key throws KeyNotFoundException.
        /// </summary>
        private readonly Dictionary<string, Label> _statusLabels;
        /// <summary>
        /// Stays null until InitErrorSchemeButton runs. The scheme click reads the Main image path
        /// and the Description from it.
        /// </summary>
        private StepConfig _errorStepConfig;

        public DiagnosticStepView()
        {
            InitializeComponent();
            // Keys are the report keys the presenter passes to SetDiagnosticStatus.
            _statusLabels = new Dictionary<string, Label>
                {
                    { "ModemState\\ModemConnection", _modemConnectionStatusLabel },
                    { "ModemState\\ModemAuthorization", _modemAuthorizationStatusLabel },
                    { "ModemState\\ModemDetection", _modemDetectionStatusLabel },
                    { "ModemLineState\\DslConnection", _dslStatusLabel },
                    { "PppoeState\\PppoeConnection", _pppoeStatusLabel },
                    { "ThreeGState\\ThreeGConnection", _threeGStatusLabel },
                    { "InternetState\\InternetConnection", _internetStatusLabel }
                };
        }

        public void SetWaitStatusToAll()
        {
            // Resets every mapped row, including rows that SetWanType or ThreeGControlsVisible has
            // hidden.
            foreach (Label label in _statusLabels.Values)
            {
                ShowStatus(label, Status.Unknown);
            }
        }

        /// <summary>
        /// Reports arrive on the configurator's worker thread, as do the two calls below.
        /// </summary>
        public void SetDiagnosticStatus(string key, Status status)
        {
            if (InvokeRequired)
            {
                // Invoke blocks the worker until the UI thread has rerun this method with the same
                // arguments. InvokeRequired is false on that second pass, so the labels change on
                // the UI thread and in the order the reports arrive.
                Invoke((MethodInvoker)(() => SetDiagnosticStatus(key, status)));
                return;
            }

            ShowStatus(_statusLabels[key], status);
        }

        public void SetStartDiagnosticControlVisibleState(bool visible)
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)(() => SetStartDiagnosticControlVisibleState(visible)));
                return;
            }

            _startButton.Visible = visible;
        }

        public void InitErrorSchemeButton(StepConfig stepConfig)
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)(() => InitErrorSchemeButton(stepConfig)));
                return;
            }

            // The config is stored before the button is shown, so the button becomes clickable
            // only after a config has been kept.
            _errorStepConfig = stepConfig;
            _schemeButton.Visible = true;
        }

        /// <summary>
        /// The line check applies to ADSL only, so an Ethernet connection hides its row.
        /// </summary>
        public void SetWanType(WanConnectionType wanType)
        {
            // Only Lan hides the label and its status together. Any other value shows them.
            _dslLabel.Visible = _dslStatusLabel.Visible = wanType != WanConnectionType.Lan;
        }

        public bool ThreeGControlsVisible
        {
            // This property can only be set. The caption and the status label change together, so
            // no row is left half shown.
            set { _threeGLabel.Visible = _threeGStatusLabel.Visible = value; }
        }

        private static void ShowStatus(Label label, Status status)
        {
            // Unknown and any status not listed here fall to the default branch. Its gray text
            // matches the text the designer sets at start, so a reset row looks like a fresh one.
            switch (status)
            {
                case Status.Successfully:
                    label.Text = "Успешно";
                    label.ForeColor = Color.Green;
                    break;
                case Status.Error:
                    label.Text = "Ошибка";
                    label.ForeColor = Color.Red;
                    break;
                case Status.AuthorizationError:
                    label.Text = "Ошибка авторизации";
                    label.ForeColor = Color.Red;
                    break;
                default:
                    label.Text = "Ожидание...";
                    label.ForeColor = Color.Gray;
                    break;
            }
        }

        private void _startButton_Click(object sender, EventArgs e)
        {
            // Copying the delegate first means that a handler removed between the null check and
            // the call cannot cause a NullReferenceException.
            var handler = StartDiagnostic;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        private void _schemeButton_Click(object sender, EventArgs e)
        {
            // The image and the dialog are both disposed once ShowDialog returns. Image.FromFile
            // throws if the file at Main is missing or is not an image.
            using (var image = Image.FromFile(_errorStepConfig.Main))
            using (var form = new Form
                {
                    Text = "Схема подключения",
                    ClientSize = new Size(600, 480),
                    FormBorderStyle = FormBorderStyle.FixedDialog,
                    MinimizeBox = false,
                    MaximizeBox = false,
                    ShowInTaskbar = false,
                    StartPosition = FormStartPosition.CenterParent
                })
            {
                // The picture is added first and the label second. Docking handles later-added
                // controls first, so the label takes the bottom 60 pixels and the picture fills
                // what remains.
                form.Controls.Add(new PictureBox { Dock = DockStyle.Fill, Image = image, SizeMode = PictureBoxSizeMode.Zoom });
                form.Controls.Add(new Label { Dock = DockStyle.Bottom, Height = 60, Text = _errorStepConfig.Description });
                form.ShowDialog(this);
            }
        }
    }
}
