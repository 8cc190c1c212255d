namespace Nordavo.Wizard2Gui.Views.Steps
{
    partial class PasswordChangingStepView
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
            this._changeCheckBox = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this._passwordTextBox = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this._errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // _changeCheckBox
            // 
            this._changeCheckBox.AutoSize = true;
            this._changeCheckBox.Font = new System.Drawing.Font("Calibri", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this._changeCheckBox.Location = new System.Drawing.Point(16, 110);
            this._changeCheckBox.Name = "_changeCheckBox";
            this._changeCheckBox.Size = new System.Drawing.Size(360, 22);
            this._changeCheckBox.TabIndex = 0;
            this._changeCheckBox.Text = "Сменить пароль для входа в настройки роутера";
            this._changeCheckBox.UseVisualStyleBackColor = true;
            this._changeCheckBox.CheckedChanged += new System.EventHandler(this._changeCheckBox_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Calibri", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label1.Location = new System.Drawing.Point(16, 153);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(120, 19);
            this.label1.TabIndex = 2;
            this.label1.Text = "Новый пароль:";
            // 
            // _passwordTextBox
            // 
            this._passwordTextBox.Enabled = false;
            this._passwordTextBox.Location = new System.Drawing.Point(150, 150);
            this._passwordTextBox.Name = "_passwordTextBox";
            this._passwordTextBox.Size = new System.Drawing.Size(240, 25);
            this._passwordTextBox.TabIndex = 1;
            this._passwordTextBox.TextChanged += new System.EventHandler(this._passwordTextBox_TextChanged);
            // 
            // PasswordChangingStepView
            // 
            this.Controls.Add(this._passwordTextBox);
            this.Controls.Add(this.label1);
            this.Controls.Add(this._changeCheckBox);
            this.Name = "PasswordChangingStepView";
            ((System.ComponentModel.ISupportInitialize)(this._errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.CheckBox _changeCheckBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox _passwordTextBox;
    }
}
