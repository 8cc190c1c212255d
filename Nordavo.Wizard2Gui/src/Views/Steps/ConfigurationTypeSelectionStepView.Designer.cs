namespace Nordavo.Wizard2Gui.Views.Steps
{
    partial class ConfigurationTypeSelectionStepView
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
            this._routerRadioButton = new Nordavo.Wizard2Gui.UI.Controls.CustomRadioButton();
            this._bridgeRadioButton = new Nordavo.Wizard2Gui.UI.Controls.CustomRadioButton();
            ((System.ComponentModel.ISupportInitialize)(this._errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // _routerRadioButton
            // 
            this._routerRadioButton.Checked = true;
            this._routerRadioButton.Font = new System.Drawing.Font("Calibri", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this._routerRadioButton.Location = new System.Drawing.Point(16, 110);
            this._routerRadioButton.Name = "_routerRadioButton";
            this._routerRadioButton.Size = new System.Drawing.Size(548, 22);
            this._routerRadioButton.TabIndex = 0;
            this._routerRadioButton.TabStop = true;
            this._routerRadioButton.Text = "Роутер (роутер сам подключается к Интернету)";
            this._routerRadioButton.UseVisualStyleBackColor = true;
            // 
            // _bridgeRadioButton
            // 
            this._bridgeRadioButton.Font = new System.Drawing.Font("Calibri", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this._bridgeRadioButton.Location = new System.Drawing.Point(16, 142);
            this._bridgeRadioButton.Name = "_bridgeRadioButton";
            this._bridgeRadioButton.Size = new System.Drawing.Size(548, 22);
            this._bridgeRadioButton.TabIndex = 1;
            this._bridgeRadioButton.Text = "Мост (подключение к Интернету устанавливает компьютер)";
            this._bridgeRadioButton.UseVisualStyleBackColor = true;
            // 
            // ConfigurationTypeSelectionStepView
            // 
            this.Controls.Add(this._bridgeRadioButton);
            this.Controls.Add(this._routerRadioButton);
            this.Name = "ConfigurationTypeSelectionStepView";
            ((System.ComponentModel.ISupportInitialize)(this._errorProvider)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private Nordavo.Wizard2Gui.UI.Controls.CustomRadioButton _routerRadioButton;
        private Nordavo.Wizard2Gui.UI.Controls.CustomRadioButton _bridgeRadioButton;
    }
}
