namespace Nordavo.Wizard2Gui.Views.Steps
{
    partial class RegionSelectionStepView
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
            this._regionListBox = new System.Windows.Forms.ListBox();
            ((System.ComponentModel.ISupportInitialize)(this._errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // _regionListBox
            // 
            this._regionListBox.FormattingEnabled = true;
            this._regionListBox.IntegralHeight = false;
            this._regionListBox.Location = new System.Drawing.Point(16, 100);
            this._regionListBox.Name = "_regionListBox";
            this._regionListBox.Size = new System.Drawing.Size(340, 320);
            this._regionListBox.TabIndex = 0;
            this._regionListBox.SelectedIndexChanged += new System.EventHandler(this._regionListBox_SelectedIndexChanged);
            // 
            // RegionSelectionStepView
            // 
            this.Controls.Add(this._regionListBox);
            this.Name = "RegionSelectionStepView";
            ((System.ComponentModel.ISupportInitialize)(this._errorProvider)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.ListBox _regionListBox;
    }
}
