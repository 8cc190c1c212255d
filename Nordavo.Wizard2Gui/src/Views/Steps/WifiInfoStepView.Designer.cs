namespace Nordavo.Wizard2Gui.Views.Steps
{
    partial class WifiInfoStepView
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
            this.label1 = new System.Windows.Forms.Label();
            this._keyTextBox = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this._errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Calibri", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label1.Location = new System.Drawing.Point(16, 113);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(160, 19);
            this.label1.TabIndex = 1;
            this.label1.Text = "Ключ сети Wi-Fi:";
            // 
            // _keyTextBox
            // 
            this._keyTextBox.BackColor = System.Drawing.SystemColors.Window;
            this._keyTextBox.Font = new System.Drawing.Font("Courier New", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this._keyTextBox.Location = new System.Drawing.Point(180, 108);
            this._keyTextBox.Name = "_keyTextBox";
            this._keyTextBox.ReadOnly = true;
            this._keyTextBox.Size = new System.Drawing.Size(300, 28);
            this._keyTextBox.TabIndex = 0;
            // 
            // WifiInfoStepView
            // 
            this.Controls.Add(this._keyTextBox);
            this.Controls.Add(this.label1);
            this.Name = "WifiInfoStepView";
            ((System.ComponentModel.ISupportInitialize)(this._errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox _keyTextBox;
    }
}
