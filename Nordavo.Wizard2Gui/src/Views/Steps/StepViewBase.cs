/*
 * Builds the common frame of a step view: a 580 by 440 control with a bold name label and a
 * description label at the top, and an error provider that subclasses use to mark their fields.
 * Empty virtual hooks for validating, showing and resetting let a subclass react to wizard
 * navigation. The name and description setters can be called from any thread, because they move
 * themselves onto the UI thread.
 */
using System.Drawing;
using System.Windows.Forms;
using Nordavo.WizardEngine;
using Nordavo.WizardEngine.Views;

namespace Nordavo.Wizard2Gui.Views.Steps
{
    /// <summary>
    /// Base of every step view: shows the step's name and description above the step's own
    /// controls. The error provider exists before a subclass's InitializeComponent runs.
    /// </summary>
    public class StepViewBase : UserControl, IStepView
    {
        /// <summary>
        /// Protected and created in this constructor because each subclass's designer code calls
        /// BeginInit and EndInit on it, and the base constructor runs before that code does.
        /// </summary>
        protected ErrorProvider _errorProvider;
        private readonly Label _nameLabel;
        private readonly Label _descriptionLabel;

        public StepViewBase()
        {
            _errorProvider = new ErrorProvider { ContainerControl = this };
            _nameLabel = new Label
                             {
                                 Location = new Point(13, 8),
                                 Size = new Size(567, 26),
                                 Font = new Font("Calibri", 18F, FontStyle.Bold, GraphicsUnit.Pixel)
                             };
            _descriptionLabel = new Label
                                    {
                                        Location = new Point(13, 36),
                                        Size = new Size(554, 37),
                                        Font = new Font("Calibri", 14F, FontStyle.Regular, GraphicsUnit.Pixel)
                                    };
            // The description label ends at y 73, so a subclass lays out its own controls below
            // that line.
            Size = new Size(580, 440);
            Controls.Add(_nameLabel);
            Controls.Add(_descriptionLabel);
        }

        public virtual void OnValidateStep(OnValidateStepEventArgs e)
        {
        }

        public virtual void OnShowStep(NavigateDirection direction)
        {
        }

        public virtual void OnResetStep()
        {
        }

        public void UpdateName(string name)
        {
            // Presenters working in the background set their name from a worker thread.
            if (InvokeRequired)
            {
                // Invoke waits until the UI thread has run the re-entered call, where
                // InvokeRequired is false, so the label is set only on that thread.
                Invoke((MethodInvoker)(() => UpdateName(name)));
                return;
            }

            _nameLabel.Text = name;
        }

        public void UpdateDescription(string description)
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)(() => UpdateDescription(description)));
                return;
            }

            _descriptionLabel.Text = description;
        }
    }
}
