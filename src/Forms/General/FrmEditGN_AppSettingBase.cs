/*
 * Lays out the tax-system settings dialog and handles its buttons and shortcut keys. Reading and
 * writing are left to subclasses through ShowRecordInfo and Update_Database. Load calls
 * ShowRecordInfo and shows any exception as a message. Save calls Update_Database and closes the
 * dialog only when it returns true.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BriveTra.Forms.General
{
    /// <summary>
    /// تنظیمات سامانه مودیان شرکت: شناسه حافظه، کلید خصوصی (فایل یا متن)، نشانی سامانه و کد اقتصادی؛
    /// ERP و POS هر یک خواندن و ذخیره خود را می‌دهند
    /// </summary>
    public abstract class FrmEditGN_AppSettingBase : Form
    {
        /// <summary>
        /// Stays -1 until the opener sets it; both subclass methods use it as the company key, so
        /// it must be set before ShowDialog.
        /// </summary>
        public long GN_Company_ID_ = -1;

        private System.ComponentModel.IContainer components = null;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        protected TextBox txtMemoryID;
        protected TextBox txtEconomicNumber;
        protected TextBox txtBaseUrl;
        protected ComboBox cboPrivateKeyReadingMode;
        protected TextBox txtPrivateKeyFileName;
        protected TextBox txtPrivateKey;
        private Button btnSave;
        private Button btnExit;

        protected FrmEditGN_AppSettingBase()
        {
            InitializeComponent();
        }

        protected abstract void ShowRecordInfo();

        protected abstract bool Update_Database();

        private void FrmEditGN_AppSetting_Load(object sender, EventArgs e)
        {
            try
            {
                ShowRecordInfo();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // On false the dialog stays open with the edits intact, so the user can correct them
            // and save again.
            if (Update_Database()) this.Close();
        }

        /// <summary>
        /// KeyPreview is set in InitializeComponent, so these shortcuts fire even while a text box
        /// has focus; PerformClick sends Ctrl+S down the same path as the button.
        /// </summary>
        private void FrmEditGN_AppSetting_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                btnExit.PerformClick();
            }

            if (e.Control && e.KeyCode == Keys.S)
            {
                btnSave.PerformClick();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Label i is placed at y = 12 + i * 30, beside the input at the same height. The combo's
        /// item index is what gets saved as the reading mode, so the order of its two entries is
        /// part of the stored data.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.label5 = new Label();
            this.label6 = new Label();
            this.txtMemoryID = new TextBox();
            this.txtEconomicNumber = new TextBox();
            this.txtBaseUrl = new TextBox();
            this.cboPrivateKeyReadingMode = new ComboBox();
            this.txtPrivateKeyFileName = new TextBox();
            this.txtPrivateKey = new TextBox();
            this.btnSave = new Button();
            this.btnExit = new Button();
            this.SuspendLayout();
            //
            // labels
            //
            Label[] labels = { label1, label2, label3, label4, label5, label6 };
            string[] captions = { "شناسه یکتای حافظه مالیاتی", "کد اقتصادی فروشنده", "نشانی سامانه مودیان", "روش خواندن کلید خصوصی", "مسیر فایل کلید خصوصی (PEM)", "متن کلید خصوصی" };
            for (int i = 0; i < labels.Length; i++)
            {
                labels[i].Location = new Point(478, 12 + i * 30);
                labels[i].Name = "label" + (i + 1);
                labels[i].Size = new Size(200, 23);
                labels[i].Text = captions[i];
                labels[i].TextAlign = ContentAlignment.MiddleLeft;
            }
            //
            // txtMemoryID
            //
            this.txtMemoryID.Location = new Point(12, 12);
            this.txtMemoryID.Name = "txtMemoryID";
            this.txtMemoryID.RightToLeft = RightToLeft.No;
            this.txtMemoryID.Size = new Size(460, 23);
            this.txtMemoryID.TabIndex = 1;
            //
            // txtEconomicNumber
            //
            this.txtEconomicNumber.Location = new Point(12, 42);
            this.txtEconomicNumber.Name = "txtEconomicNumber";
            this.txtEconomicNumber.RightToLeft = RightToLeft.No;
            this.txtEconomicNumber.Size = new Size(460, 23);
            this.txtEconomicNumber.TabIndex = 2;
            //
            // txtBaseUrl
            //
            this.txtBaseUrl.Location = new Point(12, 72);
            this.txtBaseUrl.Name = "txtBaseUrl";
            this.txtBaseUrl.RightToLeft = RightToLeft.No;
            this.txtBaseUrl.Size = new Size(460, 23);
            this.txtBaseUrl.TabIndex = 3;
            //
            // cboPrivateKeyReadingMode
            //
            this.cboPrivateKeyReadingMode.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboPrivateKeyReadingMode.Items.AddRange(new object[] { "خواندن از فایل PEM", "استفاده از متن کلید" });
            this.cboPrivateKeyReadingMode.Location = new Point(12, 102);
            this.cboPrivateKeyReadingMode.Name = "cboPrivateKeyReadingMode";
            this.cboPrivateKeyReadingMode.Size = new Size(460, 24);
            this.cboPrivateKeyReadingMode.TabIndex = 4;
            //
            // txtPrivateKeyFileName
            //
            this.txtPrivateKeyFileName.Location = new Point(12, 132);
            this.txtPrivateKeyFileName.Name = "txtPrivateKeyFileName";
            this.txtPrivateKeyFileName.RightToLeft = RightToLeft.No;
            this.txtPrivateKeyFileName.Size = new Size(460, 23);
            this.txtPrivateKeyFileName.TabIndex = 5;
            //
            // txtPrivateKey
            //
            this.txtPrivateKey.Font = new Font("Courier New", 8.25F);
            this.txtPrivateKey.Location = new Point(12, 162);
            this.txtPrivateKey.Multiline = true;
            this.txtPrivateKey.Name = "txtPrivateKey";
            this.txtPrivateKey.RightToLeft = RightToLeft.No;
            this.txtPrivateKey.ScrollBars = ScrollBars.Vertical;
            this.txtPrivateKey.Size = new Size(460, 200);
            this.txtPrivateKey.TabIndex = 6;
            //
            // btnSave
            //
            this.btnSave.Location = new Point(603, 372);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(75, 25);
            this.btnSave.TabIndex = 7;
            this.btnSave.Text = "ثبت";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            //
            // btnExit
            //
            this.btnExit.Location = new Point(522, 372);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new Size(75, 25);
            this.btnExit.TabIndex = 8;
            this.btnExit.Text = "خروج";
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new EventHandler(this.btnExit_Click);
            //
            // FrmEditGN_AppSetting
            //
            this.AutoScaleDimensions = new SizeF(7F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(690, 409);
            this.Controls.AddRange(labels);
            this.Controls.Add(this.txtMemoryID);
            this.Controls.Add(this.txtEconomicNumber);
            this.Controls.Add(this.txtBaseUrl);
            this.Controls.Add(this.cboPrivateKeyReadingMode);
            this.Controls.Add(this.txtPrivateKeyFileName);
            this.Controls.Add(this.txtPrivateKey);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnExit);
            this.Font = new Font("Tahoma", 9.75F, FontStyle.Regular, GraphicsUnit.Point);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "FrmEditGN_AppSetting";
            this.RightToLeft = RightToLeft.Yes;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "تنظیمات سامانه مودیان";
            this.Load += new EventHandler(this.FrmEditGN_AppSetting_Load);
            this.KeyDown += new KeyEventHandler(this.FrmEditGN_AppSetting_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
