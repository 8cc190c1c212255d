namespace Nordavo.Wizard2Gui.Views.Steps
{
    partial class WanConnectionTypeSelectionStepView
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
            this._adslRadioButton = new Nordavo.Wizard2Gui.UI.Controls.CustomRadioButton();
            this._ethernetRadioButton = new Nordavo.Wizard2Gui.UI.Controls.CustomRadioButton();
            ((System.ComponentModel.ISupportInitialize)(this._errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // _adslRadioButton
            // 
            this._adslRadioButton.Checked = true;
            this._adslRadioButton.Font = new System.Drawing.Font("Calibri", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this._adslRadioButton.Location = new System.Drawing.Point(16, 110);
            this._adslRadioButton.Name = "_adslRadioButton";
            this._adslRadioButton.Size = new System.Drawing.Size(548, 22);
            this._adslRadioButton.TabIndex = 0;
            this._adslRadioButton.TabStop = true;
            this._adslRadioButton.Text = "ADSL (через телефонную линию)";
            this._adslRadioButton.UseVisualStyleBackColor = true;
            // 
            // _ethernetRadioButton
            // 
            this._ethernetRadioButton.Font = new System.Drawing.Font("Calibri", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this._ethernetRadioButton.Location = new System.Drawing.Point(16, 142);
            this._ethernetRadioButton.Name = "_ethernetRadioButton";
            this._ethernetRadioButton.Size = new System.Drawing.Size(548, 22);
            this._ethernetRadioButton.TabIndex = 1;
            this._ethernetRadioButton.Text = "Ethernet (через сетевой кабель)";
            this._ethernetRadioButton.UseVisualStyleBackColor = true;
            // 
            // WanConnectionTypeSelectionStepView
            // 
            this.Controls.Add(this._ethernetRadioButton);
            this.Controls.Add(this._adslRadioButton);
            this.Name = "WanConnectionTypeSelectionStepView";
            ((System.ComponentModel.ISupportInitialize)(this._errorProvider)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private Nordavo.Wizard2Gui.UI.Controls.CustomRadioButton _adslRadioButton;
        private Nordavo.Wizard2Gui.UI.Controls.CustomRadioButton _ethernetRadioButton;
    }
}
