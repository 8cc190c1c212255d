namespace Nordavo.Wizard2Gui.Views.Steps
{
    partial class ManualDiagnosticStepView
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
            this._successfullyRadioButton = new Nordavo.Wizard2Gui.UI.Controls.CustomRadioButton();
            this._failedRadioButton = new Nordavo.Wizard2Gui.UI.Controls.CustomRadioButton();
            this.genericBlockControl1 = new Nordavo.Wizard2Gui.UI.Controls.GenericBlockControl();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this._errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // _successfullyRadioButton
            // 
            this._successfullyRadioButton.Checked = true;
            this._successfullyRadioButton.Font = new System.Drawing.Font("Calibri", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this._successfullyRadioButton.Location = new System.Drawing.Point(13, 253);
            this._successfullyRadioButton.Name = "_successfullyRadioButton";
            this._successfullyRadioButton.Size = new System.Drawing.Size(288, 22);
            this._successfullyRadioButton.TabIndex = 5;
            this._successfullyRadioButton.TabStop = true;
            this._successfullyRadioButton.Text = "Соединение с Интернет установлено";
            this._successfullyRadioButton.UseVisualStyleBackColor = true;
            // 
            // _failedRadioButton
            // 
            this._failedRadioButton.Font = new System.Drawing.Font("Calibri", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this._failedRadioButton.Location = new System.Drawing.Point(13, 281);
            this._failedRadioButton.Name = "_failedRadioButton";
            this._failedRadioButton.Size = new System.Drawing.Size(313, 22);
            this._failedRadioButton.TabIndex = 6;
            this._failedRadioButton.Text = "Соединение с Интернет не установлено";
            this._failedRadioButton.UseVisualStyleBackColor = true;
            // 
            // genericBlockControl1
            // 
            this.genericBlockControl1.BackColor = System.Drawing.Color.Transparent;
            this.genericBlockControl1.BottomBlockHeight = 0;
            this.genericBlockControl1.Location = new System.Drawing.Point(0, 136);
            this.genericBlockControl1.Name = "genericBlockControl1";
            this.genericBlockControl1.Radius = 10;
            this.genericBlockControl1.Size = new System.Drawing.Size(580, 177);
            this.genericBlockControl1.TabIndex = 7;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::Nordavo.Wizard2Gui.Properties.Resources.ManualDiagnostic;
            this.pictureBox1.Location = new System.Drawing.Point(12, 150);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(558, 97);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 8;
            this.pictureBox1.TabStop = false;
            // 
            // ManualDiagnosticStepView
            // 
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this._failedRadioButton);
            this.Controls.Add(this._successfullyRadioButton);
            this.Controls.Add(this.genericBlockControl1);
            this.Name = "ManualDiagnosticStepView";
            ((System.ComponentModel.ISupportInitialize)(this._errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Nordavo.Wizard2Gui.UI.Controls.CustomRadioButton _successfullyRadioButton;
        private Nordavo.Wizard2Gui.UI.Controls.CustomRadioButton _failedRadioButton;
        private Nordavo.Wizard2Gui.UI.Controls.GenericBlockControl genericBlockControl1;
        private System.Windows.Forms.PictureBox pictureBox1;
    }
}
