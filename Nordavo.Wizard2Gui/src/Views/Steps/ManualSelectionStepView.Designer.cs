namespace Nordavo.Wizard2Gui.Views.Steps
{
    partial class ManualSelectionStepView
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
            this.label2 = new System.Windows.Forms.Label();
            this._manufacturerComboBox = new System.Windows.Forms.ComboBox();
            this._modelComboBox = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this._pictureBox = new System.Windows.Forms.PictureBox();
            this.label4 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this._errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._pictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(17, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(461, 17);
            this.label1.TabIndex = 2;
            this.label1.Text = "Из выпадающих списков выберите марку и модель вашего ADSL-модема.";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label2.Location = new System.Drawing.Point(17, 113);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(60, 17);
            this.label2.TabIndex = 3;
            this.label2.Text = "Марка:";
            // 
            // _manufacturerComboBox
            // 
            this._manufacturerComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._manufacturerComboBox.FormattingEnabled = true;
            this._manufacturerComboBox.Location = new System.Drawing.Point(101, 118);
            this._manufacturerComboBox.Name = "_manufacturerComboBox";
            this._manufacturerComboBox.Size = new System.Drawing.Size(206, 25);
            this._manufacturerComboBox.TabIndex = 0;
            this._manufacturerComboBox.SelectedIndexChanged += new System.EventHandler(this._manufacturerComboBox_SelectedIndexChanged);
            // 
            // _modelComboBox
            // 
            this._modelComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._modelComboBox.FormattingEnabled = true;
            this._modelComboBox.Location = new System.Drawing.Point(101, 160);
            this._modelComboBox.Name = "_modelComboBox";
            this._modelComboBox.Size = new System.Drawing.Size(206, 25);
            this._modelComboBox.TabIndex = 1;
            this._modelComboBox.SelectedIndexChanged += new System.EventHandler(this._modelComboBox_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label3.Location = new System.Drawing.Point(17, 154);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(69, 17);
            this.label3.TabIndex = 5;
            this.label3.Text = "Модель:";
            // 
            // _pictureBox
            // 
            this._pictureBox.Location = new System.Drawing.Point(350, 89);
            this._pictureBox.Name = "_pictureBox";
            this._pictureBox.Size = new System.Drawing.Size(190, 133);
            this._pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this._pictureBox.TabIndex = 0;
            this._pictureBox.TabStop = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.FromArgb(0, 120, 171);
            this.label4.Location = new System.Drawing.Point(17, 238);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(344, 17);
            this.label4.TabIndex = 8;
            this.label4.Text = "Примечание: Цвет вашего модема может быть другим.";
            // 
            // ManualSelectionStepView
            // 
            this.Controls.Add(this._pictureBox);
            this.Controls.Add(this.label4);
            this.Controls.Add(this._modelComboBox);
            this.Controls.Add(this.label3);
            this.Controls.Add(this._manufacturerComboBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Name = "ManualSelectionStepView";
            ((System.ComponentModel.ISupportInitialize)(this._errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._pictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox _manufacturerComboBox;
        private System.Windows.Forms.ComboBox _modelComboBox;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.PictureBox _pictureBox;
        private System.Windows.Forms.Label label4;
    }
}
