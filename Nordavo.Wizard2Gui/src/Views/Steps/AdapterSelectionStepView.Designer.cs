namespace Nordavo.Wizard2Gui.Views.Steps
{
    partial class AdapterSelectionStepView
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
            this._adapterComboBox = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this._errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Calibri", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label1.Location = new System.Drawing.Point(16, 110);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(140, 19);
            this.label1.TabIndex = 1;
            this.label1.Text = "Сетевой адаптер:";
            // 
            // _adapterComboBox
            // 
            this._adapterComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._adapterComboBox.FormattingEnabled = true;
            this._adapterComboBox.Location = new System.Drawing.Point(16, 136);
            this._adapterComboBox.Name = "_adapterComboBox";
            this._adapterComboBox.Size = new System.Drawing.Size(500, 25);
            this._adapterComboBox.TabIndex = 0;
            this._adapterComboBox.SelectedIndexChanged += new System.EventHandler(this._adapterComboBox_SelectedIndexChanged);
            // 
            // AdapterSelectionStepView
            // 
            this.Controls.Add(this._adapterComboBox);
            this.Controls.Add(this.label1);
            this.Name = "AdapterSelectionStepView";
            ((System.ComponentModel.ISupportInitialize)(this._errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox _adapterComboBox;
    }
}
