namespace Nordavo.Wizard2Gui.Views.Steps
{
    partial class DiagnosticStepView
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
            this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._modemConnectionLabel = new System.Windows.Forms.Label();
            this._modemConnectionStatusLabel = new System.Windows.Forms.Label();
            this._modemAuthorizationLabel = new System.Windows.Forms.Label();
            this._modemAuthorizationStatusLabel = new System.Windows.Forms.Label();
            this._modemDetectionLabel = new System.Windows.Forms.Label();
            this._modemDetectionStatusLabel = new System.Windows.Forms.Label();
            this._dslLabel = new System.Windows.Forms.Label();
            this._dslStatusLabel = new System.Windows.Forms.Label();
            this._pppoeLabel = new System.Windows.Forms.Label();
            this._pppoeStatusLabel = new System.Windows.Forms.Label();
            this._threeGLabel = new System.Windows.Forms.Label();
            this._threeGStatusLabel = new System.Windows.Forms.Label();
            this._internetLabel = new System.Windows.Forms.Label();
            this._internetStatusLabel = new System.Windows.Forms.Label();
            this._startButton = new System.Windows.Forms.Button();
            this._schemeButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this._errorProvider)).BeginInit();
            this._tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // _tableLayoutPanel
            // 
            this._tableLayoutPanel.AutoSize = true;
            this._tableLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._tableLayoutPanel.ColumnCount = 2;
            this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 330F));
            this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this._tableLayoutPanel.Controls.Add(this._modemConnectionLabel, 0, 0);
            this._tableLayoutPanel.Controls.Add(this._modemConnectionStatusLabel, 1, 0);
            this._tableLayoutPanel.Controls.Add(this._modemAuthorizationLabel, 0, 1);
            this._tableLayoutPanel.Controls.Add(this._modemAuthorizationStatusLabel, 1, 1);
            this._tableLayoutPanel.Controls.Add(this._modemDetectionLabel, 0, 2);
            this._tableLayoutPanel.Controls.Add(this._modemDetectionStatusLabel, 1, 2);
            this._tableLayoutPanel.Controls.Add(this._dslLabel, 0, 3);
            this._tableLayoutPanel.Controls.Add(this._dslStatusLabel, 1, 3);
            this._tableLayoutPanel.Controls.Add(this._pppoeLabel, 0, 4);
            this._tableLayoutPanel.Controls.Add(this._pppoeStatusLabel, 1, 4);
            this._tableLayoutPanel.Controls.Add(this._threeGLabel, 0, 5);
            this._tableLayoutPanel.Controls.Add(this._threeGStatusLabel, 1, 5);
            this._tableLayoutPanel.Controls.Add(this._internetLabel, 0, 6);
            this._tableLayoutPanel.Controls.Add(this._internetStatusLabel, 1, 6);
            this._tableLayoutPanel.Location = new System.Drawing.Point(16, 96);
            this._tableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this._tableLayoutPanel.Name = "_tableLayoutPanel";
            this._tableLayoutPanel.RowCount = 7;
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanel.Size = new System.Drawing.Size(530, 203);
            this._tableLayoutPanel.TabIndex = 2;
            // 
            // _modemConnectionLabel
            // 
            this._modemConnectionLabel.AutoSize = true;
            this._modemConnectionLabel.Location = new System.Drawing.Point(3, 5);
            this._modemConnectionLabel.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this._modemConnectionLabel.Name = "_modemConnectionLabel";
            this._modemConnectionLabel.Size = new System.Drawing.Size(324, 19);
            this._modemConnectionLabel.TabIndex = 3;
            this._modemConnectionLabel.Text = "Связь с роутером";
            // 
            // _modemConnectionStatusLabel
            // 
            this._modemConnectionStatusLabel.AutoSize = true;
            this._modemConnectionStatusLabel.Font = new System.Drawing.Font("Calibri", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this._modemConnectionStatusLabel.ForeColor = System.Drawing.Color.Gray;
            this._modemConnectionStatusLabel.Location = new System.Drawing.Point(333, 5);
            this._modemConnectionStatusLabel.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this._modemConnectionStatusLabel.Name = "_modemConnectionStatusLabel";
            this._modemConnectionStatusLabel.Size = new System.Drawing.Size(194, 19);
            this._modemConnectionStatusLabel.TabIndex = 4;
            this._modemConnectionStatusLabel.Text = "Ожидание...";
            // 
            // _modemAuthorizationLabel
            // 
            this._modemAuthorizationLabel.AutoSize = true;
            this._modemAuthorizationLabel.Location = new System.Drawing.Point(3, 34);
            this._modemAuthorizationLabel.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this._modemAuthorizationLabel.Name = "_modemAuthorizationLabel";
            this._modemAuthorizationLabel.Size = new System.Drawing.Size(324, 19);
            this._modemAuthorizationLabel.TabIndex = 5;
            this._modemAuthorizationLabel.Text = "Доступ к настройкам роутера";
            // 
            // _modemAuthorizationStatusLabel
            // 
            this._modemAuthorizationStatusLabel.AutoSize = true;
            this._modemAuthorizationStatusLabel.Font = new System.Drawing.Font("Calibri", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this._modemAuthorizationStatusLabel.ForeColor = System.Drawing.Color.Gray;
            this._modemAuthorizationStatusLabel.Location = new System.Drawing.Point(333, 34);
            this._modemAuthorizationStatusLabel.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this._modemAuthorizationStatusLabel.Name = "_modemAuthorizationStatusLabel";
            this._modemAuthorizationStatusLabel.Size = new System.Drawing.Size(194, 19);
            this._modemAuthorizationStatusLabel.TabIndex = 6;
            this._modemAuthorizationStatusLabel.Text = "Ожидание...";
            // 
            // _modemDetectionLabel
            // 
            this._modemDetectionLabel.AutoSize = true;
            this._modemDetectionLabel.Location = new System.Drawing.Point(3, 63);
            this._modemDetectionLabel.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this._modemDetectionLabel.Name = "_modemDetectionLabel";
            this._modemDetectionLabel.Size = new System.Drawing.Size(324, 19);
            this._modemDetectionLabel.TabIndex = 7;
            this._modemDetectionLabel.Text = "Определение модели роутера";
            // 
            // _modemDetectionStatusLabel
            // 
            this._modemDetectionStatusLabel.AutoSize = true;
            this._modemDetectionStatusLabel.Font = new System.Drawing.Font("Calibri", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this._modemDetectionStatusLabel.ForeColor = System.Drawing.Color.Gray;
            this._modemDetectionStatusLabel.Location = new System.Drawing.Point(333, 63);
            this._modemDetectionStatusLabel.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this._modemDetectionStatusLabel.Name = "_modemDetectionStatusLabel";
            this._modemDetectionStatusLabel.Size = new System.Drawing.Size(194, 19);
            this._modemDetectionStatusLabel.TabIndex = 8;
            this._modemDetectionStatusLabel.Text = "Ожидание...";
            // 
            // _dslLabel
            // 
            this._dslLabel.AutoSize = true;
            this._dslLabel.Location = new System.Drawing.Point(3, 92);
            this._dslLabel.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this._dslLabel.Name = "_dslLabel";
            this._dslLabel.Size = new System.Drawing.Size(324, 19);
            this._dslLabel.TabIndex = 9;
            this._dslLabel.Text = "Состояние линии ADSL";
            // 
            // _dslStatusLabel
            // 
            this._dslStatusLabel.AutoSize = true;
            this._dslStatusLabel.Font = new System.Drawing.Font("Calibri", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this._dslStatusLabel.ForeColor = System.Drawing.Color.Gray;
            this._dslStatusLabel.Location = new System.Drawing.Point(333, 92);
            this._dslStatusLabel.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this._dslStatusLabel.Name = "_dslStatusLabel";
            this._dslStatusLabel.Size = new System.Drawing.Size(194, 19);
            this._dslStatusLabel.TabIndex = 10;
            this._dslStatusLabel.Text = "Ожидание...";
            // 
            // _pppoeLabel
            // 
            this._pppoeLabel.AutoSize = true;
            this._pppoeLabel.Location = new System.Drawing.Point(3, 121);
            this._pppoeLabel.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this._pppoeLabel.Name = "_pppoeLabel";
            this._pppoeLabel.Size = new System.Drawing.Size(324, 19);
            this._pppoeLabel.TabIndex = 11;
            this._pppoeLabel.Text = "Подключение PPPoE";
            // 
            // _pppoeStatusLabel
            // 
            this._pppoeStatusLabel.AutoSize = true;
            this._pppoeStatusLabel.Font = new System.Drawing.Font("Calibri", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this._pppoeStatusLabel.ForeColor = System.Drawing.Color.Gray;
            this._pppoeStatusLabel.Location = new System.Drawing.Point(333, 121);
            this._pppoeStatusLabel.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this._pppoeStatusLabel.Name = "_pppoeStatusLabel";
            this._pppoeStatusLabel.Size = new System.Drawing.Size(194, 19);
            this._pppoeStatusLabel.TabIndex = 12;
            this._pppoeStatusLabel.Text = "Ожидание...";
            // 
            // _threeGLabel
            // 
            this._threeGLabel.AutoSize = true;
            this._threeGLabel.Location = new System.Drawing.Point(3, 150);
            this._threeGLabel.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this._threeGLabel.Name = "_threeGLabel";
            this._threeGLabel.Size = new System.Drawing.Size(324, 19);
            this._threeGLabel.TabIndex = 13;
            this._threeGLabel.Text = "Подключение 3G";
            // 
            // _threeGStatusLabel
            // 
            this._threeGStatusLabel.AutoSize = true;
            this._threeGStatusLabel.Font = new System.Drawing.Font("Calibri", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this._threeGStatusLabel.ForeColor = System.Drawing.Color.Gray;
            this._threeGStatusLabel.Location = new System.Drawing.Point(333, 150);
            this._threeGStatusLabel.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this._threeGStatusLabel.Name = "_threeGStatusLabel";
            this._threeGStatusLabel.Size = new System.Drawing.Size(194, 19);
            this._threeGStatusLabel.TabIndex = 14;
            this._threeGStatusLabel.Text = "Ожидание...";
            // 
            // _internetLabel
            // 
            this._internetLabel.AutoSize = true;
            this._internetLabel.Location = new System.Drawing.Point(3, 179);
            this._internetLabel.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this._internetLabel.Name = "_internetLabel";
            this._internetLabel.Size = new System.Drawing.Size(324, 19);
            this._internetLabel.TabIndex = 15;
            this._internetLabel.Text = "Доступ в Интернет";
            // 
            // _internetStatusLabel
            // 
            this._internetStatusLabel.AutoSize = true;
            this._internetStatusLabel.Font = new System.Drawing.Font("Calibri", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this._internetStatusLabel.ForeColor = System.Drawing.Color.Gray;
            this._internetStatusLabel.Location = new System.Drawing.Point(333, 179);
            this._internetStatusLabel.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this._internetStatusLabel.Name = "_internetStatusLabel";
            this._internetStatusLabel.Size = new System.Drawing.Size(194, 19);
            this._internetStatusLabel.TabIndex = 16;
            this._internetStatusLabel.Text = "Ожидание...";
            // 
            // _startButton
            // 
            this._startButton.Location = new System.Drawing.Point(16, 320);
            this._startButton.Name = "_startButton";
            this._startButton.Size = new System.Drawing.Size(220, 30);
            this._startButton.TabIndex = 0;
            this._startButton.Text = "Повторить диагностику";
            this._startButton.UseVisualStyleBackColor = true;
            this._startButton.Click += new System.EventHandler(this._startButton_Click);
            // 
            // _schemeButton
            // 
            this._schemeButton.Location = new System.Drawing.Point(250, 320);
            this._schemeButton.Name = "_schemeButton";
            this._schemeButton.Size = new System.Drawing.Size(220, 30);
            this._schemeButton.TabIndex = 1;
            this._schemeButton.Text = "Схема подключения";
            this._schemeButton.UseVisualStyleBackColor = true;
            this._schemeButton.Visible = false;
            this._schemeButton.Click += new System.EventHandler(this._schemeButton_Click);
            // 
            // DiagnosticStepView
            // 
            this.Controls.Add(this._schemeButton);
            this.Controls.Add(this._startButton);
            this.Controls.Add(this._tableLayoutPanel);
            this.Name = "DiagnosticStepView";
            ((System.ComponentModel.ISupportInitialize)(this._errorProvider)).EndInit();
            this._tableLayoutPanel.ResumeLayout(false);
            this._tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel _tableLayoutPanel;
        private System.Windows.Forms.Label _modemConnectionLabel;
        private System.Windows.Forms.Label _modemConnectionStatusLabel;
        private System.Windows.Forms.Label _modemAuthorizationLabel;
        private System.Windows.Forms.Label _modemAuthorizationStatusLabel;
        private System.Windows.Forms.Label _modemDetectionLabel;
        private System.Windows.Forms.Label _modemDetectionStatusLabel;
        private System.Windows.Forms.Label _dslLabel;
        private System.Windows.Forms.Label _dslStatusLabel;
        private System.Windows.Forms.Label _pppoeLabel;
        private System.Windows.Forms.Label _pppoeStatusLabel;
        private System.Windows.Forms.Label _threeGLabel;
        private System.Windows.Forms.Label _threeGStatusLabel;
        private System.Windows.Forms.Label _internetLabel;
        private System.Windows.Forms.Label _internetStatusLabel;
        private System.Windows.Forms.Button _startButton;
        private System.Windows.Forms.Button _schemeButton;
    }
}
