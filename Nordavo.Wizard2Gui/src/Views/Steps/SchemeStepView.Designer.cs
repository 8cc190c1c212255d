namespace Nordavo.Wizard2Gui.Views.Steps
{
    partial class SchemeStepView
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this._schemePictureBox = new System.Windows.Forms.PictureBox();
            this._descriptionLabel = new System.Windows.Forms.Label();
            this._zoomLinkLabel = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this._errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._schemePictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // _schemePictureBox
            // 
            this._schemePictureBox.Location = new System.Drawing.Point(13, 90);
            this._schemePictureBox.Name = "_schemePictureBox";
            this._schemePictureBox.Size = new System.Drawing.Size(554, 270);
            this._schemePictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this._schemePictureBox.TabIndex = 0;
            this._schemePictureBox.TabStop = false;
            // 
            // _descriptionLabel
            // 
            this._descriptionLabel.Location = new System.Drawing.Point(13, 366);
            this._descriptionLabel.Name = "_descriptionLabel";
            this._descriptionLabel.Size = new System.Drawing.Size(400, 66);
            this._descriptionLabel.TabIndex = 1;
            // 
            // _zoomLinkLabel
            // 
            this._zoomLinkLabel.Location = new System.Drawing.Point(480, 366);
            this._zoomLinkLabel.Name = "_zoomLinkLabel";
            this._zoomLinkLabel.Size = new System.Drawing.Size(90, 40);
            this._zoomLinkLabel.TabIndex = 0;
            this._zoomLinkLabel.TabStop = true;
            this._zoomLinkLabel.Text = "Увеличить";
            this._zoomLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this._zoomLinkLabel_LinkClicked);
            // 
            // SchemeStepView
            // 
            this.Controls.Add(this._zoomLinkLabel);
            this.Controls.Add(this._descriptionLabel);
            this.Controls.Add(this._schemePictureBox);
            this.Name = "SchemeStepView";
            ((System.ComponentModel.ISupportInitialize)(this._errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._schemePictureBox)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.PictureBox _schemePictureBox;
        private System.Windows.Forms.Label _descriptionLabel;
        private System.Windows.Forms.LinkLabel _zoomLinkLabel;
    }
}
