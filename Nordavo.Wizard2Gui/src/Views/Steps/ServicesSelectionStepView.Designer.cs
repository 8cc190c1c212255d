namespace Nordavo.Wizard2Gui.Views.Steps
{
    partial class ServicesSelectionStepView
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
            this._tvCheckBox = new System.Windows.Forms.CheckBox();
            this._wifiCheckBox = new System.Windows.Forms.CheckBox();
            this._sipCheckBox = new System.Windows.Forms.CheckBox();
            this._infoLabel = new System.Windows.Forms.Label();
            this._threeGCheckBox = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this._errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(18, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(547, 36);
            this.label1.TabIndex = 2;
            this.label1.Text = "Помимо услуги Домашний Интернет у Вы можете активировать дополнительные услуги поддерживаемые вашим Универсальным роутером.";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(18, 73);
            this.label2.Margin = new System.Windows.Forms.Padding(3, 0, 3, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(274, 17);
            this.label2.TabIndex = 3;
            this.label2.Text = "Я хочу активировать следующие услуги:";
            // 
            // _tvCheckBox
            // 
            this._tvCheckBox.AutoSize = true;
            this._tvCheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this._tvCheckBox.Location = new System.Drawing.Point(21, 135);
            this._tvCheckBox.Margin = new System.Windows.Forms.Padding(10, 5, 3, 5);
            this._tvCheckBox.Name = "_tvCheckBox";
            this._tvCheckBox.Size = new System.Drawing.Size(231, 21);
            this._tvCheckBox.TabIndex = 0;
            this._tvCheckBox.Text = "Домашний кинозал HomeCinema.TV";
            this._tvCheckBox.UseVisualStyleBackColor = true;
            // 
            // _wifiCheckBox
            // 
            this._wifiCheckBox.AutoSize = true;
            this._wifiCheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this._wifiCheckBox.Location = new System.Drawing.Point(21, 197);
            this._wifiCheckBox.Margin = new System.Windows.Forms.Padding(10, 5, 3, 5);
            this._wifiCheckBox.Name = "_wifiCheckBox";
            this._wifiCheckBox.Size = new System.Drawing.Size(191, 21);
            this._wifiCheckBox.TabIndex = 2;
            this._wifiCheckBox.Text = "Wi-Fi (Точка доступа)";
            this._wifiCheckBox.UseVisualStyleBackColor = true;
            this._wifiCheckBox.Visible = false;
            // 
            // _sipCheckBox
            // 
            this._sipCheckBox.AutoSize = true;
            this._sipCheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this._sipCheckBox.Location = new System.Drawing.Point(21, 166);
            this._sipCheckBox.Margin = new System.Windows.Forms.Padding(10, 5, 3, 5);
            this._sipCheckBox.Name = "_sipCheckBox";
            this._sipCheckBox.Size = new System.Drawing.Size(86, 21);
            this._sipCheckBox.TabIndex = 1;
            this._sipCheckBox.Text = "Неофон";
            this._sipCheckBox.UseVisualStyleBackColor = true;
            // 
            // _infoLabel
            // 
            this._infoLabel.Location = new System.Drawing.Point(39, 223);
            this._infoLabel.Name = "_infoLabel";
            this._infoLabel.Size = new System.Drawing.Size(501, 75);
            this._infoLabel.TabIndex = 7;
            this._infoLabel.Text = "Эта услуга на вашем ADSL-модеме настроена производителем по умолчанию. Все необходимые для подключения данные Вы можете найти на корпусе ADSL-модема.";
            this._infoLabel.Visible = false;
            // 
            // _threeGCheckBox
            // 
            this._threeGCheckBox.AutoSize = true;
            this._threeGCheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this._threeGCheckBox.Location = new System.Drawing.Point(21, 104);
            this._threeGCheckBox.Margin = new System.Windows.Forms.Padding(10, 5, 3, 5);
            this._threeGCheckBox.Name = "_threeGCheckBox";
            this._threeGCheckBox.Size = new System.Drawing.Size(107, 21);
            this._threeGCheckBox.TabIndex = 8;
            this._threeGCheckBox.Text = "3G-Backup";
            this._threeGCheckBox.UseVisualStyleBackColor = true;
            // 
            // ServicesSelectionStepView
            // 
            this.Controls.Add(this._threeGCheckBox);
            this.Controls.Add(this._infoLabel);
            this.Controls.Add(this._sipCheckBox);
            this.Controls.Add(this._wifiCheckBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this._tvCheckBox);
            this.Name = "ServicesSelectionStepView";
            ((System.ComponentModel.ISupportInitialize)(this._errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox _tvCheckBox;
        private System.Windows.Forms.CheckBox _wifiCheckBox;
        private System.Windows.Forms.CheckBox _sipCheckBox;
        private System.Windows.Forms.Label _infoLabel;
        private System.Windows.Forms.CheckBox _threeGCheckBox;
    }
}
