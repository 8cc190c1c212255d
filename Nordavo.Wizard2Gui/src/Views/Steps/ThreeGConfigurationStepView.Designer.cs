namespace Nordavo.Wizard2Gui.Views.Steps
{
    partial class ThreeGConfigurationStepView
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
            this._pinTextBox = new System.Windows.Forms.TextBox();
            this._noPinCheckBox = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this._errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Calibri", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label1.Location = new System.Drawing.Point(16, 113);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(150, 19);
            this.label1.TabIndex = 2;
            this.label1.Text = "PIN-код SIM-карты:";
            // 
            // _pinTextBox
            // 
            this._pinTextBox.Location = new System.Drawing.Point(180, 110);
            this._pinTextBox.Name = "_pinTextBox";
            this._pinTextBox.Size = new System.Drawing.Size(120, 25);
            this._pinTextBox.TabIndex = 0;
            this._pinTextBox.TextChanged += new System.EventHandler(this._pinTextBox_TextChanged);
            // 
            // _noPinCheckBox
            // 
            this._noPinCheckBox.AutoSize = true;
            this._noPinCheckBox.Font = new System.Drawing.Font("Calibri", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this._noPinCheckBox.Location = new System.Drawing.Point(16, 150);
            this._noPinCheckBox.Name = "_noPinCheckBox";
            this._noPinCheckBox.Size = new System.Drawing.Size(300, 22);
            this._noPinCheckBox.TabIndex = 1;
            this._noPinCheckBox.Text = "Запрос PIN-кода на SIM-карте отключён";
            this._noPinCheckBox.UseVisualStyleBackColor = true;
            this._noPinCheckBox.CheckedChanged += new System.EventHandler(this._noPinCheckBox_CheckedChanged);
            // 
            // ThreeGConfigurationStepView
            // 
            this.Controls.Add(this._noPinCheckBox);
            this.Controls.Add(this._pinTextBox);
            this.Controls.Add(this.label1);
            this.Name = "ThreeGConfigurationStepView";
            ((System.ComponentModel.ISupportInitialize)(this._errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox _pinTextBox;
        private System.Windows.Forms.CheckBox _noPinCheckBox;
    }
}
