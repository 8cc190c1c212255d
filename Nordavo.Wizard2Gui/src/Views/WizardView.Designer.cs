using System.ComponentModel;
using System.Windows.Forms;
using Nordavo.Wizard2Gui.Properties;

namespace Nordavo.Wizard2Gui.Views
{
    partial class WizardView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;
        private TableLayoutPanel _tableLayoutPanel;
        private Panel _panel;
        private UI.Controls.CustomButton _nextButton;
        private UI.Controls.CustomButton _helpButton;
        private Panel _stepViewPanel;
        private PictureBox _pictureBox;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizardView));
            this._nextButton = new UI.Controls.CustomButton();
            this._tableLayoutPanel = new TableLayoutPanel();
            this._stepViewPanel = new System.Windows.Forms.Panel();
            this._panel = new Panel();
            this._helpButton = new UI.Controls.CustomButton();
            this._pictureBox = new System.Windows.Forms.PictureBox();
            this._tableLayoutPanel.SuspendLayout();
            this._panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._pictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // _nextButton
            // 
            this._nextButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._nextButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(238)))), ((int)(((byte)(253)))));
            this._nextButton.Disabled = global::Nordavo.Wizard2Gui.Properties.Resources.next_disabled;
            this._nextButton.FlatAppearance.BorderSize = 0;
            this._nextButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._nextButton.Image = global::Nordavo.Wizard2Gui.Properties.Resources.next_normal;
            this._nextButton.Location = new System.Drawing.Point(431, 0);
            this._nextButton.Margin = new System.Windows.Forms.Padding(0);
            this._nextButton.Name = "_nextButton";
            this._nextButton.Normal = global::Nordavo.Wizard2Gui.Properties.Resources.next_normal;
            this._nextButton.Normal_Hovered = global::Nordavo.Wizard2Gui.Properties.Resources.next_hovered;
            this._nextButton.Pressed = global::Nordavo.Wizard2Gui.Properties.Resources.next_pressed;
            this._nextButton.Size = new System.Drawing.Size(161, 47);
            this._nextButton.TabIndex = 0;
            this._nextButton.UseVisualStyleBackColor = false;
            this._nextButton.Click += new System.EventHandler(this.NextButtonClick);
            // 
            // _tableLayoutPanel
            // 
            this._tableLayoutPanel.BackgroundImage = global::Nordavo.Wizard2Gui.Properties.Resources.back;
            this._tableLayoutPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this._tableLayoutPanel.ColumnCount = 1;
            this._tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this._tableLayoutPanel.Controls.Add(this._stepViewPanel, 0, 1);
            this._tableLayoutPanel.Controls.Add(this._panel, 0, 2);
            this._tableLayoutPanel.Controls.Add(this._pictureBox, 0, 0);
            this._tableLayoutPanel.Dock = DockStyle.Fill;
            this._tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this._tableLayoutPanel.Margin = new Padding(0);
            this._tableLayoutPanel.Name = "_tableLayoutPanel";
            this._tableLayoutPanel.RowCount = 3;
            this._tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 79F));
            this._tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this._tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 55F));
            this._tableLayoutPanel.Size = new System.Drawing.Size(604, 593);
            this._tableLayoutPanel.TabIndex = 0;
            // 
            // _stepViewPanel
            // 
            this._stepViewPanel.BackColor = System.Drawing.Color.Transparent;
            this._stepViewPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._stepViewPanel.Location = new System.Drawing.Point(12, 91);
            this._stepViewPanel.Margin = new System.Windows.Forms.Padding(12, 12, 12, 7);
            this._stepViewPanel.Name = "_stepViewPanel";
            this._stepViewPanel.Size = new System.Drawing.Size(580, 440);
            this._stepViewPanel.TabIndex = 0;
            // 
            // _panel
            // 
            this._panel.BackColor = System.Drawing.Color.Transparent;
            this._panel.Controls.Add(this._nextButton);
            this._panel.Controls.Add(this._helpButton);
            this._panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._panel.ForeColor = System.Drawing.Color.Black;
            this._panel.Location = new System.Drawing.Point(0, 538);
            this._panel.Margin = new System.Windows.Forms.Padding(0);
            this._panel.Name = "_panel";
            this._panel.Size = new System.Drawing.Size(604, 55);
            this._panel.TabIndex = 1;
            // 
            // _helpButton
            // 
            this._helpButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(238)))), ((int)(((byte)(253)))));
            this._helpButton.Disabled = global::Nordavo.Wizard2Gui.Properties.Resources.help_no_active;
            this._helpButton.Location = new System.Drawing.Point(13, 0);
            this._helpButton.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this._helpButton.Name = "_helpButton";
            this._helpButton.Normal = global::Nordavo.Wizard2Gui.Properties.Resources.help_normal;
            this._helpButton.Normal_Hovered = global::Nordavo.Wizard2Gui.Properties.Resources.help_hovered;
            this._helpButton.Pressed = global::Nordavo.Wizard2Gui.Properties.Resources.help_hovered;
            this._helpButton.Size = new System.Drawing.Size(161, 47);
            this._helpButton.TabIndex = 0;
            this._helpButton.Text = @"Помощь";
            this._helpButton.UseVisualStyleBackColor = false;
            this._helpButton.Click += new System.EventHandler(this._helpButton_Click);
            // 
            // _pictureBox
            // 
            this._pictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this._pictureBox.Image = global::Nordavo.Wizard2Gui.Properties.Resources.top;
            this._pictureBox.Location = new System.Drawing.Point(0, 0);
            this._pictureBox.Margin = new System.Windows.Forms.Padding(0);
            this._pictureBox.Name = "_pictureBox";
            this._pictureBox.Size = new System.Drawing.Size(604, 79);
            this._pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this._pictureBox.TabIndex = 2;
            this._pictureBox.TabStop = false;
            // 
            // WizardView
            // 
            this.AcceptButton = this._nextButton;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(604, 593);
            this.Controls.Add(this._tableLayoutPanel);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Calibri", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = new System.Drawing.Point(20, 30);
            this.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.MaximizeBox = false;
            this.Name = "WizardView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = @"Мастер настройки оборудования Нордлинк";
            this.Shown += new System.EventHandler(this.WizardView_Shown);
            this._tableLayoutPanel.ResumeLayout(false);
            this._panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._pictureBox)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
