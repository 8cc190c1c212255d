/*
 * Shows a summary of the values collected during setup as caption and value label pairs, plus a
 * success or failure icon and message. Each property reads or writes a label's Text directly, so
 * the labels are the only store of these values. The write-only Show* setters hide whole rows.
 * GetInfo turns the rows that are still visible into plain text, and the Save and Print links
 * write that text to a chosen file or send it to a MultipadPrintDocument. The public Print and
 * Save events forward to private events that only InvokePrint and InvokeSave raise; the link
 * handlers here do not raise them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using System.Windows.Forms;

using Nordavo.Utils;
using Nordavo.WizardCore.Views;

namespace Nordavo.Wizard2Gui.Views.Steps
{
    public class InformationStepView : StepViewBase, IInformationStepView
    {
        /// <summary>
        /// Backing event for Print. Handlers are added through the Print accessors and called only
        /// from InvokePrint.
        /// </summary>
        private event EventHandler<EventArgs> InformationResultPrint;

        /// <summary>
        /// Backing event for Save. Handlers are added through the Save accessors and called only
        /// from InvokeSave.
        /// </summary>
        private event EventHandler<EventArgs> InformationResultSave;

        #region constructor

        public InformationStepView()
        {
            InitializeComponent();
        }

        #endregion

        #region properties

        /// <summary>
        /// Until a value is assigned, the getter returns the designer placeholder text of the
        /// label.
        /// </summary>
        public string Login
        {
            get { return _loginLabel.Text; }
            set
            {
                _loginLabel.Text = value;
            }
        }

        public string ModemName
        {
            get { return _modemLabel.Text; }
            set
            {
                _modemLabel.Text = value;
            }
        }

        public string TvNumber
        {
            get { return _tvLabel.Text; }
            set
            {
                _tvLabel.Text = value;

            }
        }

        public string SipNumber
        {
            get { return _sipLabel.Text; }
            set { _sipLabel.Text = value; }
        }

        public string WifiName
        {
            get { return _wifiNameLabel.Text; }
            set
            {
                _wifiNameLabel.Text = value;
            }
        }

        public string WifiKey
        {
            get { return _wifiKeyLabel.Text; }
            set
            {
                _wifiKeyLabel.Text = value;

            }
        }
        /// <summary>
        /// Hides or shows both the caption and the value label, so the TV row disappears from the
        /// screen and GetInfo skips it.
        /// </summary>
        public bool ShowTv
        {
            set
            {
                _tvLabel.Visible = _tvLabelText.Visible = value;
            }
        }

        public bool ShowSip
        {
            set
            {
                _sipLabel.Visible = _sipLabelText.Visible = value;
            }
        }

        /// <summary>
        /// Toggles the name, key and encryption rows together, so GetInfo emits either all three
        /// Wi-Fi lines or none of them.
        /// </summary>
        public bool ShowWifi
        {
            set
            {
                _wifiKeyLabel.Visible =
                _wifiKeyLabelText.Visible =
                _wifiNameLabel.Visible =
                _wifiNameLabelText.Visible = _encryptionLabel.Visible = _encryptionLabelText.Visible =
                 value;
            }
        }

        /// <summary>
        /// The custom accessors put interface subscribers on the private event, so they share one
        /// invocation list with InvokePrint.
        /// </summary>
        public event EventHandler<EventArgs> Print
        {
            add { InformationResultPrint += value; }
            remove { InformationResultPrint -= value; }
        }

        public event EventHandler<EventArgs> Save
        {
            add { InformationResultSave += value; }
            remove { InformationResultSave -= value; }
        }

        /// <summary>
        /// This property is write-only. True shows the ok image and the congratulation text; false
        /// shows the err image and the warning text.
        /// </summary>
        public bool ConfigurationResult
        {
            set
            {
                if (value)
                {
                    _pictureBox.Image = Properties.Resources.ok;
                    _resultLabel.Text = "Поздравляем, все настройки проведены верно, и Ваш компьтер готов к доступу в интернет!";
                }
                else
                {
                    _pictureBox.Image = Properties.Resources.err;
                    _resultLabel.Text = "К сожалению, что-то пошло не так, и Ваш компьютер может не иметь доступа в интернет.";
                }
            }
        }

        public string WifiEncryption
        {
            get { return _encryptionLabel.Text; }
            set { _encryptionLabel.Text = value; }
        }


        #endregion

        #region members
        public void InvokePrint()
        {
            // The delegate is copied to a local before the null check, so a handler removed
            // between the check and the call cannot cause a null invocation. With no subscribers,
            // nothing happens.
            var handler = InformationResultPrint;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        public void InvokeSave()
        {
            var handler = InformationResultSave;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
        #endregion

        #region eventhandlers

        /// <summary>
        /// The dialog is set up again on every click. FilterIndex is 1-based, so 1 selects the txt
        /// entry. RestoreDirectory puts the process current directory back after the dialog closes.
        /// </summary>
        private void _saveLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Stream myStream = null;
            try
            {
                saveFileDialog.Filter = "txt files (*.txt)|*.txt|All files (*.*)|*.*";
                saveFileDialog.FilterIndex = 1;
                saveFileDialog.RestoreDirectory = true;
                saveFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);

                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // This line runs only on OK. Cancelling writes nothing and leaves myStream
                    // null.
                    myStream = saveFileDialog.OpenFile();
                    var writer = new StreamWriter(myStream);
                    writer.Write(GetInfo());
                    // The StreamWriter buffers its text. Without this Flush, closing only the
                    // underlying stream in finally would lose the written info.
                    writer.Flush();
                }
            }
            catch (IOException ex)
            {
                // Only IOException is turned into a warning here. Other exceptions from the dialog
                // or the file pass to the caller, and finally still closes the stream.
                UserInformer.ShowWarning("Произошла ошибка записи файла.", ex, "@00000");
            }
            finally
            {
                // myStream is still null if the dialog was cancelled or OpenFile threw.
                if (myStream != null)
                {
                    myStream.Close();
                }
            }
        }

        /// <summary>
        /// Lines come in a fixed order: header, router, login, then SIP, TV and Wi-Fi only when
        /// their value label is Visible. Example: with ShowSip false, ShowTv true and ShowWifi
        /// false, the result has four lines: header, router, login and TV port. Visible reads false
        /// while any parent is hidden, so this depends on being called while the view is displayed.
        /// </summary>
        private string GetInfo()
        {
            var info = new StringBuilder();

            info.AppendLine("Информация о выполненных настройках");
            info.AppendFormat("Ваш роутер: {0}{1}", _modemLabel.Text, Environment.NewLine);
            info.AppendFormat("Логин для подключения к услуге Домашний Интернет: {0}{1}", _loginLabel.Text, Environment.NewLine);
            if (_sipLabel.Visible)
            {
            info.AppendFormat("Номер порта для подключения SIP-телефона: {0}{1}", _sipLabel.Text, Environment.NewLine);

            }
            if (_tvLabel.Visible)
            {
                info.AppendFormat("Номер порта для подключения ТВ приставки: {0}{1}", _tvLabel.Text, Environment.NewLine);


            }
            if (_wifiNameLabel.Visible)
            {
                info.AppendFormat("Имя точки доступа (Wi-Fi): {0}{1}", _wifiNameLabel.Text, Environment.NewLine);
                info.AppendFormat("Ключ для подключения к точке доступа (Wi-Fi): {0}{1}", _wifiKeyLabel.Text, Environment.NewLine);
                info.AppendFormat("Тип шифрования: {0}{1}", _encryptionLabel.Text, Environment.NewLine);

            }
            return info.ToString();
        }

        private void _printLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // A fresh PrinterSettings on each click keeps printer choices from a previous print
            // from carrying over.
            printDialog.PrinterSettings = new PrinterSettings();


            // A fixed-width font is used for the printout, and the text is built when the link is
            // clicked, so it reflects the current labels. Both are released after the dialog.
            using (var font = new Font("Courier New", 12))
            using (var doc = new MultipadPrintDocument
                {
                    Text = GetInfo(),
                    Font = font
                })
            {
                printDialog.Document = doc;
                if (printDialog.ShowDialog() == DialogResult.OK)
                {
                    // Printing happens only on OK. Cancelling just disposes the document and the
                    // font when the using blocks end.
                    doc.Print();
                }
            }
        }
        #endregion

        #region Component Designer generated code
        // Required designer variable.
        private IContainer components;

        /// <summary>
        /// On explicit disposal the designer container is released before the base class disposes
        /// the control and its children.
        /// </summary>
        protected override void Dispose(Boolean disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        // NOTE: The following procedure is required by the Component Designer
        // It can be modified using the Component Designer.
        // Do not modify it using the code editor.
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._wifiKeyLabel = new System.Windows.Forms.Label();
            this._wifiNameLabel = new System.Windows.Forms.Label();
            this._sipLabel = new System.Windows.Forms.Label();
            this._tvLabel = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this._saveLinkLabel = new System.Windows.Forms.LinkLabel();
            this._printLinkLabel = new System.Windows.Forms.LinkLabel();
            this._loginLabel = new System.Windows.Forms.Label();
            this._wifiKeyLabelText = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this._wifiNameLabelText = new System.Windows.Forms.Label();
            this._sipLabelText = new System.Windows.Forms.Label();
            this._tvLabelText = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this._modemLabel = new System.Windows.Forms.Label();
            this._encryptionLabelText = new System.Windows.Forms.Label();
            this._encryptionLabel = new System.Windows.Forms.Label();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.printDialog = new System.Windows.Forms.PrintDialog();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this._pictureBox = new System.Windows.Forms.PictureBox();
            this._resultLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this._errorProvider)).BeginInit();
            this._tableLayoutPanel.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._pictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(18, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(514, 59);
            this.label1.TabIndex = 2;
            this.label1.Text = "На этом шаге отображаются значения параметров, указанные Вами в процессе настройки" +
                " оборудования Altatia, и результаты диагностики настроенного оборудования.";
            // 
            // _tableLayoutPanel
            // 
            this._tableLayoutPanel.AutoSize = true;
            this._tableLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._tableLayoutPanel.ColumnCount = 2;
            this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 350F));
            this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 180F));
            this._tableLayoutPanel.Controls.Add(this._wifiKeyLabel, 1, 5);
            this._tableLayoutPanel.Controls.Add(this._wifiNameLabel, 1, 4);
            this._tableLayoutPanel.Controls.Add(this._sipLabel, 1, 3);
            this._tableLayoutPanel.Controls.Add(this._tvLabel, 1, 2);
            this._tableLayoutPanel.Controls.Add(this.panel1, 0, 8);
            this._tableLayoutPanel.Controls.Add(this._loginLabel, 1, 1);
            this._tableLayoutPanel.Controls.Add(this._wifiKeyLabelText, 0, 5);
            this._tableLayoutPanel.Controls.Add(this.label2, 0, 0);
            this._tableLayoutPanel.Controls.Add(this._wifiNameLabelText, 0, 4);
            this._tableLayoutPanel.Controls.Add(this._sipLabelText, 0, 3);
            this._tableLayoutPanel.Controls.Add(this._tvLabelText, 0, 2);
            this._tableLayoutPanel.Controls.Add(this.label5, 0, 1);
            this._tableLayoutPanel.Controls.Add(this._modemLabel, 1, 0);
            this._tableLayoutPanel.Controls.Add(this._encryptionLabelText, 0, 6);
            this._tableLayoutPanel.Controls.Add(this._encryptionLabel, 1, 6);
            this._tableLayoutPanel.Location = new System.Drawing.Point(21, 126);
            this._tableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this._tableLayoutPanel.Name = "_tableLayoutPanel";
            this._tableLayoutPanel.RowCount = 9;
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this._tableLayoutPanel.Size = new System.Drawing.Size(530, 291);
            this._tableLayoutPanel.TabIndex = 3;
            // 
            // _wifiKeyLabel
            // 
            this._wifiKeyLabel.AutoSize = true;
            this._wifiKeyLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._wifiKeyLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this._wifiKeyLabel.Location = new System.Drawing.Point(353, 162);
            this._wifiKeyLabel.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this._wifiKeyLabel.Name = "_wifiKeyLabel";
            this._wifiKeyLabel.Size = new System.Drawing.Size(174, 17);
            this._wifiKeyLabel.TabIndex = 11;
            this._wifiKeyLabel.Text = "label8";
            this._wifiKeyLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _wifiNameLabel
            // 
            this._wifiNameLabel.AutoSize = true;
            this._wifiNameLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._wifiNameLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this._wifiNameLabel.Location = new System.Drawing.Point(353, 135);
            this._wifiNameLabel.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this._wifiNameLabel.Name = "_wifiNameLabel";
            this._wifiNameLabel.Size = new System.Drawing.Size(174, 17);
            this._wifiNameLabel.TabIndex = 10;
            this._wifiNameLabel.Text = "Обозначено на корпусе";
            this._wifiNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _sipLabel
            // 
            this._sipLabel.AutoSize = true;
            this._sipLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._sipLabel.Location = new System.Drawing.Point(353, 107);
            this._sipLabel.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this._sipLabel.Name = "_sipLabel";
            this._sipLabel.Size = new System.Drawing.Size(174, 18);
            this._sipLabel.TabIndex = 9;
            this._sipLabel.Text = "label8";
            this._sipLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _tvLabel
            // 
            this._tvLabel.AutoSize = true;
            this._tvLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tvLabel.Location = new System.Drawing.Point(353, 79);
            this._tvLabel.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this._tvLabel.Name = "_tvLabel";
            this._tvLabel.Size = new System.Drawing.Size(174, 18);
            this._tvLabel.TabIndex = 8;
            this._tvLabel.Text = "label8";
            this._tvLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel1
            // 
            this.panel1.AutoSize = true;
            this.panel1.Controls.Add(this._saveLinkLabel);
            this.panel1.Controls.Add(this._printLinkLabel);
            this.panel1.Location = new System.Drawing.Point(3, 254);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(207, 18);
            this.panel1.TabIndex = 16;
            // 
            // _saveLinkLabel
            // 
            this._saveLinkLabel.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(48)))), ((int)(((byte)(50)))));
            this._saveLinkLabel.AutoSize = true;
            this._saveLinkLabel.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(48)))), ((int)(((byte)(50)))));
            this._saveLinkLabel.Location = new System.Drawing.Point(-3, 0);
            this._saveLinkLabel.Name = "_saveLinkLabel";
            this._saveLinkLabel.Size = new System.Drawing.Size(87, 18);
            this._saveLinkLabel.TabIndex = 0;
            this._saveLinkLabel.TabStop = true;
            this._saveLinkLabel.Text = "Сохранить...";
            this._saveLinkLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._saveLinkLabel.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(48)))), ((int)(((byte)(50)))));
            this._saveLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this._saveLinkLabel_LinkClicked);
            // 
            // _printLinkLabel
            // 
            this._printLinkLabel.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(48)))), ((int)(((byte)(50)))));
            this._printLinkLabel.AutoSize = true;
            this._printLinkLabel.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(48)))), ((int)(((byte)(50)))));
            this._printLinkLabel.Location = new System.Drawing.Point(107, 0);
            this._printLinkLabel.Margin = new System.Windows.Forms.Padding(20, 0, 3, 0);
            this._printLinkLabel.Name = "_printLinkLabel";
            this._printLinkLabel.Size = new System.Drawing.Size(97, 18);
            this._printLinkLabel.TabIndex = 1;
            this._printLinkLabel.TabStop = true;
            this._printLinkLabel.Text = "Распечатать...";
            this._printLinkLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._printLinkLabel.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(48)))), ((int)(((byte)(50)))));
            this._printLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this._printLinkLabel_LinkClicked);
            // 
            // _loginLabel
            // 
            this._loginLabel.AutoSize = true;
            this._loginLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._loginLabel.Location = new System.Drawing.Point(353, 33);
            this._loginLabel.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this._loginLabel.Name = "_loginLabel";
            this._loginLabel.Size = new System.Drawing.Size(174, 36);
            this._loginLabel.TabIndex = 7;
            this._loginLabel.Text = "label8";
            this._loginLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _wifiKeyLabelText
            // 
            this._wifiKeyLabelText.AutoSize = true;
            this._wifiKeyLabelText.Dock = System.Windows.Forms.DockStyle.Fill;
            this._wifiKeyLabelText.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this._wifiKeyLabelText.Location = new System.Drawing.Point(3, 162);
            this._wifiKeyLabelText.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this._wifiKeyLabelText.Name = "_wifiKeyLabelText";
            this._wifiKeyLabelText.Size = new System.Drawing.Size(344, 17);
            this._wifiKeyLabelText.TabIndex = 5;
            this._wifiKeyLabelText.Text = "Ключ для подключения к точке доступа:";
            this._wifiKeyLabelText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label2.Location = new System.Drawing.Point(3, 5);
            this.label2.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(344, 18);
            this.label2.TabIndex = 0;
            this.label2.Text = "Ваш роутер:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _wifiNameLabelText
            // 
            this._wifiNameLabelText.AutoSize = true;
            this._wifiNameLabelText.Dock = System.Windows.Forms.DockStyle.Fill;
            this._wifiNameLabelText.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this._wifiNameLabelText.Location = new System.Drawing.Point(3, 135);
            this._wifiNameLabelText.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this._wifiNameLabelText.Name = "_wifiNameLabelText";
            this._wifiNameLabelText.Size = new System.Drawing.Size(344, 17);
            this._wifiNameLabelText.TabIndex = 1;
            this._wifiNameLabelText.Text = "Имя точки доступа (Wi-Fi):";
            this._wifiNameLabelText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _sipLabelText
            // 
            this._sipLabelText.AutoSize = true;
            this._sipLabelText.Dock = System.Windows.Forms.DockStyle.Fill;
            this._sipLabelText.Location = new System.Drawing.Point(3, 107);
            this._sipLabelText.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this._sipLabelText.Name = "_sipLabelText";
            this._sipLabelText.Size = new System.Drawing.Size(344, 18);
            this._sipLabelText.TabIndex = 4;
            this._sipLabelText.Text = "Номер порта для подключения SIP-телефона:";
            this._sipLabelText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _tvLabelText
            // 
            this._tvLabelText.AutoSize = true;
            this._tvLabelText.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tvLabelText.Location = new System.Drawing.Point(3, 79);
            this._tvLabelText.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this._tvLabelText.Name = "_tvLabelText";
            this._tvLabelText.Size = new System.Drawing.Size(344, 18);
            this._tvLabelText.TabIndex = 2;
            this._tvLabelText.Text = "Номер порта для подключения ТВ приставки:";
            this._tvLabelText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label5.Location = new System.Drawing.Point(3, 33);
            this.label5.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(344, 36);
            this.label5.TabIndex = 3;
            this.label5.Text = "Логин для подключения к услуге Домашний Интернет:";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _modemLabel
            // 
            this._modemLabel.AutoSize = true;
            this._modemLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._modemLabel.Location = new System.Drawing.Point(353, 5);
            this._modemLabel.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this._modemLabel.Name = "_modemLabel";
            this._modemLabel.Size = new System.Drawing.Size(174, 18);
            this._modemLabel.TabIndex = 6;
            this._modemLabel.Text = "label8";
            this._modemLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _encryptionLabelText
            // 
            this._encryptionLabelText.AutoSize = true;
            this._encryptionLabelText.Dock = System.Windows.Forms.DockStyle.Fill;
            this._encryptionLabelText.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this._encryptionLabelText.Location = new System.Drawing.Point(3, 189);
            this._encryptionLabelText.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this._encryptionLabelText.Name = "_encryptionLabelText";
            this._encryptionLabelText.Size = new System.Drawing.Size(344, 17);
            this._encryptionLabelText.TabIndex = 14;
            this._encryptionLabelText.Text = "Тип шифрования:";
            // 
            // _encryptionLabel
            // 
            this._encryptionLabel.AutoSize = true;
            this._encryptionLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._encryptionLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this._encryptionLabel.Location = new System.Drawing.Point(353, 189);
            this._encryptionLabel.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this._encryptionLabel.Name = "_encryptionLabel";
            this._encryptionLabel.Size = new System.Drawing.Size(174, 17);
            this._encryptionLabel.TabIndex = 15;
            this._encryptionLabel.Text = "WPA1";
            // 
            // printDialog
            // 
            this.printDialog.UseEXDialog = true;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this._pictureBox, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this._resultLabel, 1, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(21, 74);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(499, 38);
            this.tableLayoutPanel1.TabIndex = 4;
            // 
            // _pictureBox
            // 
            this._pictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this._pictureBox.Location = new System.Drawing.Point(0, 0);
            this._pictureBox.Margin = new System.Windows.Forms.Padding(0);
            this._pictureBox.Name = "_pictureBox";
            this._pictureBox.Size = new System.Drawing.Size(32, 38);
            this._pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this._pictureBox.TabIndex = 0;
            this._pictureBox.TabStop = false;
            // 
            // _resultLabel
            // 
            this._resultLabel.AutoSize = true;
            this._resultLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._resultLabel.Location = new System.Drawing.Point(35, 0);
            this._resultLabel.Name = "_resultLabel";
            this._resultLabel.Size = new System.Drawing.Size(461, 38);
            this._resultLabel.TabIndex = 1;
            this._resultLabel.Text = "Поздравляем, все настройки проведены верно, и Ваш компьтер готов к доступу в Инт" +
                "ернет!";
            this._resultLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // InformationStepView
            // 
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this._tableLayoutPanel);
            this.Name = "InformationStepView";
            ((System.ComponentModel.ISupportInitialize)(this._errorProvider)).EndInit();
            this._tableLayoutPanel.ResumeLayout(false);
            this._tableLayoutPanel.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._pictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private Label label1;
        private TableLayoutPanel _tableLayoutPanel;
        private Label label5;
        private Label _tvLabelText;
        private Label _wifiNameLabelText;
        private Label label2;
        private Label _sipLabelText;
        private Label _wifiKeyLabel;
        private Label _wifiNameLabel;
        private Label _sipLabel;
        private Label _tvLabel;
        private Label _loginLabel;
        private Label _wifiKeyLabelText;
        private Label _modemLabel;
        private SaveFileDialog saveFileDialog;
        private PrintDialog printDialog;
        private TableLayoutPanel tableLayoutPanel1;
 private PictureBox _pictureBox;
 private Label _resultLabel;
        private Label _encryptionLabelText;
        private Label _encryptionLabel;
        private System.Windows.Forms.Panel panel1;
        private LinkLabel _saveLinkLabel;
        private LinkLabel _printLinkLabel;

        #endregion
    }
}
