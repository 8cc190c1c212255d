namespace Nordavo.Wizard2Gui.Views.Steps
{
    partial class WelcomeStepView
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
            this._updateCheckBox = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this._errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // _updateCheckBox
            // 
            this._updateCheckBox.Font = new System.Drawing.Font("Calibri", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this._updateCheckBox.Location = new System.Drawing.Point(16, 110);
            this._updateCheckBox.Name = "_updateCheckBox";
            this._updateCheckBox.Size = new System.Drawing.Size(548, 44);
            this._updateCheckBox.TabIndex = 0;
            this._updateCheckBox.Text = "Обновить сохранённую настройку: сбросить роутер и добавить резервный канал 3G";
            this._updateCheckBox.UseVisualStyleBackColor = true;
            // 
            // WelcomeStepView
            // 
            this.Controls.Add(this._updateCheckBox);
            this.Name = "WelcomeStepView";
            ((System.ComponentModel.ISupportInitialize)(this._errorProvider)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.CheckBox _updateCheckBox;
    }
}
