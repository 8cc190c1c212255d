namespace Nordavo.Wizard2Gui.Views.Steps
{
    partial class RouterUpdatingStepView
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
            this._updateCheckBox.AutoSize = true;
            this._updateCheckBox.Font = new System.Drawing.Font("Calibri", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this._updateCheckBox.Location = new System.Drawing.Point(16, 110);
            this._updateCheckBox.Name = "_updateCheckBox";
            this._updateCheckBox.Size = new System.Drawing.Size(360, 22);
            this._updateCheckBox.TabIndex = 0;
            this._updateCheckBox.Text = "Обновить программное обеспечение роутера";
            this._updateCheckBox.UseVisualStyleBackColor = true;
            // 
            // RouterUpdatingStepView
            // 
            this.Controls.Add(this._updateCheckBox);
            this.Name = "RouterUpdatingStepView";
            ((System.ComponentModel.ISupportInitialize)(this._errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.CheckBox _updateCheckBox;
    }
}
