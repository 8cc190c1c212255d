namespace Nordavo.Wizard2Gui.Views.Steps
{
    partial class EulaStepView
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
            this._eulaTextBox = new System.Windows.Forms.TextBox();
            this._acceptCheckBox = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this._errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // _eulaTextBox
            // 
            this._eulaTextBox.BackColor = System.Drawing.SystemColors.Window;
            this._eulaTextBox.Location = new System.Drawing.Point(16, 92);
            this._eulaTextBox.Multiline = true;
            this._eulaTextBox.Name = "_eulaTextBox";
            this._eulaTextBox.ReadOnly = true;
            this._eulaTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this._eulaTextBox.Size = new System.Drawing.Size(548, 290);
            this._eulaTextBox.TabIndex = 1;
            // 
            // _acceptCheckBox
            // 
            this._acceptCheckBox.AutoSize = true;
            this._acceptCheckBox.Font = new System.Drawing.Font("Calibri", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this._acceptCheckBox.Location = new System.Drawing.Point(16, 396);
            this._acceptCheckBox.Name = "_acceptCheckBox";
            this._acceptCheckBox.Size = new System.Drawing.Size(380, 22);
            this._acceptCheckBox.TabIndex = 0;
            this._acceptCheckBox.Text = "Я принимаю условия лицензионного соглашения";
            this._acceptCheckBox.UseVisualStyleBackColor = true;
            this._acceptCheckBox.CheckedChanged += new System.EventHandler(this._acceptCheckBox_CheckedChanged);
            // 
            // EulaStepView
            // 
            this.Controls.Add(this._acceptCheckBox);
            this.Controls.Add(this._eulaTextBox);
            this.Name = "EulaStepView";
            ((System.ComponentModel.ISupportInitialize)(this._errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TextBox _eulaTextBox;
        private System.Windows.Forms.CheckBox _acceptCheckBox;
    }
}
