using Nordavo.Wizard2Gui.Properties;

namespace Nordavo.Wizard2Gui.Views.Steps
{
    partial class WelcomeInfoStepView
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private UI.Controls.GenericBlockControl _genericBlockControl;
        private System.Windows.Forms.PictureBox _pictureBox;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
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
            this._genericBlockControl = new UI.Controls.GenericBlockControl();
            this._pictureBox = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this._errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._pictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // _genericBlockControl
            // 
            this._genericBlockControl.Anchor = ((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this._genericBlockControl.BackColor = System.Drawing.Color.Transparent;
            this._genericBlockControl.BottomBlockHeight = 0;
            this._genericBlockControl.Location = new System.Drawing.Point(0, 86);
            this._genericBlockControl.Margin = new System.Windows.Forms.Padding(0);
            this._genericBlockControl.Name = "_genericBlockControl";
            this._genericBlockControl.Radius = 10;
            this._genericBlockControl.Size = new System.Drawing.Size(580, 250);
            this._genericBlockControl.TabIndex = 0;
            // 
            // _pictureBox
            // 
            this._pictureBox.Image = Resources.welcome;
            this._pictureBox.Location = new System.Drawing.Point(13, 100);
            this._pictureBox.Name = "_pictureBox";
            this._pictureBox.Size = new System.Drawing.Size(553, 224);
            this._pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this._pictureBox.TabIndex = 1;
            this._pictureBox.TabStop = false;
            // 
            // WelcomeInfoStepView
            // 
            this.Controls.Add(this._pictureBox);
            this.Controls.Add(this._genericBlockControl);
            this.Name = "WelcomeInfoStepView";
            ((System.ComponentModel.ISupportInitialize)(this._errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._pictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
