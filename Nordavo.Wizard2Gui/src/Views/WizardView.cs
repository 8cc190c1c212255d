/*
 * Main wizard window that implements IWizardView: the engine pushes step views and
 * navigation-button states into it, and the Next and Help clicks come back out as the NavigateNext
 * and ShowHelp events. Calls that arrive off the UI thread are re-sent through Invoke before they
 * touch controls. The window's Close command in the system menu is enabled or grayed through Win32
 * calls, following _userCanClose. Help requests need InitializeHelpSystem to have run first.
 */
using System;
using System.Windows.Forms;
using Nordavo.Wizard2Gui.Properties;
using Nordavo.WizardEngine;
using Nordavo.WizardEngine.Views;

namespace Nordavo.Wizard2Gui.Views
{
    public partial class WizardView : Form, IWizardView
    {
        /// <summary>
        /// Created by InitializeHelpSystem; until then it is null, so OpenHelp must not be called
        /// earlier.
        /// </summary>
        private HelpProvider _helpProvider;
        private Form _helpStubForm;

        public WizardView()
        {
            InitializeComponent();
        }

        #region Implementation of IWizardView

        public event EventHandler<EventArgs> NavigateBack;

        public event EventHandler<EventArgs> NavigateNext;

        public event EventHandler<EventArgs> ShowHelp;

        public string Caption { get { return Text; } set { Text = value; } }

        /// <summary>
        /// A null field in the arguments keeps the current state, so callers can change the Next
        /// button or the close permission alone.
        /// </summary>
        public void UpdateNavigateControlsState(NavigateControlsStateEventArgs navigateControlsStateEventArgs)
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)(() => UpdateNavigateControlsState(navigateControlsStateEventArgs)));
                return;
            }

            SetButtonState(_nextButton, navigateControlsStateEventArgs.NextButtonEnabled);
            // A CloseButtonEnabled of null leaves the previous permission in place.
            _userCanClose = (navigateControlsStateEventArgs.CloseButtonEnabled.HasValue)
                ? navigateControlsStateEventArgs.CloseButtonEnabled.Value : _userCanClose;

            // Re-applies the close permission to the system menu at once.
            UpdateClose();
        }

        public void UpdateStepView(IStepView stepView)
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)(() => UpdateStepView(stepView)));
                return;
            }

            // The panel holds one step view at a time, so the previous view is removed before the
            // new one is added.
            _stepViewPanel.SuspendLayout();
            _stepViewPanel.Controls.Clear();
            // The step view must derive from Control, or this cast throws InvalidCastException.
            _stepViewPanel.Controls.Add((Control)stepView);
            _stepViewPanel.ResumeLayout();
        }

        public bool AskToClose()
        {
            // Button2 makes No the default, so pressing Enter does not end the setup.
            var result = MessageBox.Show("Вы уверены, что хотите прекратить настройку?\r\nНастройка не окончена.",
                @"Мастер настройки оборудования Нордлинк", MessageBoxButtons.YesNo,
                MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);

            // True only when the user picks Yes.
            return result == DialogResult.Yes;
        }

        public void OpenHelp(string address)
        {
            Help.ShowHelp(_helpStubForm, _helpProvider.HelpNamespace, address);
        }

        public void InitializeHelpSystem(string helpFilePath)
        {
            _helpProvider = new HelpProvider { HelpNamespace = helpFilePath };
            _helpStubForm = new Form();
            // Gives the hidden stub form a created control so that Help.ShowHelp has a parent
            // window.
            _helpStubForm.CreateControl();
        }

        public string StepName
        {
            set { }
        }

        public string StepDescription
        {
            set { }
        }

        public void InvokeShowHelp()
        {
            if (ShowHelp != null)
                ShowHelp(this, EventArgs.Empty);
        }

        private static void SetButtonState(Control button, bool? enabled)
        {
            // Null keeps the button's current Enabled value.
            button.Enabled = (enabled.HasValue) ? enabled.Value : button.Enabled;
        }

        #endregion

        private void OnEvent<TEventArgs>(EventHandler<TEventArgs> eventHandler, TEventArgs e) where TEventArgs : EventArgs
        {
            if (eventHandler != null)
                eventHandler(this, e);
        }

        private void NextButtonClick(object sender, EventArgs e)
        {
            OnEvent(NavigateNext, e);
        }

        private void BackButtonClick(object sender, EventArgs e)
        {
            OnEvent(NavigateBack, e);
        }

        private void _cancelButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void WizardView_Shown(object sender, EventArgs e)
        {
            // Setting TopMost and then clearing it brings the window to the front once without
            // leaving it always on top.
            TopMost = true;
            this.Focus();
            this.BringToFront();
            TopMost = false;
        }

        public event EventHandler<EventArgs> CloseClicked;

        public void InvokeCloseClicked()
        {
            if (CloseClicked != null)
                CloseClicked(this, EventArgs.Empty);
        }

        private void _helpButton_Click(object sender, EventArgs e)
        {
            InvokeShowHelp();
        }

        #region Close controll

        private const int SC_CLOSE = 0xF060;
        private const int MF_BYCOMMAND = 0x00000000;
        private const int MF_GRAYED = 0x00000001;
        private const int MF_DISABLED = 0x00000002;
        private const int MF_ENABLED = 0x00000000;

        private bool _userCanClose = true;

        /// <summary>
        /// Re-applies the close state after each resize so the menu keeps following _userCanClose.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            UpdateClose();
        }

        private void UpdateClose()
        {
            IntPtr hMenu = NativeMethods.GetSystemMenu(Handle, false);
            // MF_BYCOMMAND is zero, so SC_CLOSE is matched as a command ID.
            int uFlags = 0;
            if (_userCanClose)
            {
                uFlags |= MF_ENABLED;
            }
            else
            {
                // When closing is not allowed, the flags are 1 | 2 = 3, which grays the item and
                // disables it.
                uFlags |= MF_DISABLED | MF_GRAYED;
            }
            NativeMethods.EnableMenuItem(hMenu, SC_CLOSE, uFlags);
        }

        #endregion
    }
}
