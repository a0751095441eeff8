/*
 * Lets the user set one send-status value on a batch of WhDocH rows at once. The caller fills
 * RowIDs_, DocNos_ and optionally CalledForm before the form is shown. On load, the combo box is
 * filled from Reports.TP_Fix_SendStatus and the selected document numbers are listed. Save calls
 * Update_Database, which runs one UPDATE per row inside a single transaction and commits only if
 * every row succeeds. After a commit, CalledForm's grid is refilled and the form closes.
 */
using BriveTra.DBLayer.POS;
using BriveTra.General;
using Enums = BriveTra.DBLayer.POS.Enums;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

namespace BriveTra.Forms.POS
{
    public class FrmEditInvoiceBatch_2 : Form
    {
        /// <summary>
        /// These are the keys Update_Database changes, one UPDATE per entry; if the array is null,
        /// the loop throws inside the try and the save reports failure.
        /// </summary>
        public long[] RowIDs_;
        /// <summary>
        /// Only ShowRecordInfo reads this, to display the numbers; nothing checks that it matches
        /// RowIDs_ in count or order.
        /// </summary>
        public string[] DocNos_;
        public Enums.InvoiceType InvoiceType_;
        /// <summary>
        /// When set, its grid is refilled after a committed save so it shows the new status.
        /// </summary>
        public FrmSendInvoices CalledForm = null;

        private System.ComponentModel.IContainer components = null;
        private TextBox txtInvoiceInfo;
        private Button btnSave;
        private Button btnExit;
        private Label label4;
        private ComboBox cboTP_Fix_SendStatus;
        private Label label1;
        private Label label2;
        private ProgressBar progressBar1;

        public FrmEditInvoiceBatch_2()
        {
            InitializeComponent();
        }

        private void FrmEditGN_AppSetting_Load(object sender, EventArgs e)
        {
            FormLoad_Operations();
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            SaveData(true);
        }

        private void FrmEditInvoice_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is true, so Esc and Ctrl+S reach this handler whichever control has
            // focus.
            if (e.KeyCode == Keys.Escape)
            {
                btnExit.PerformClick();
            }

            if (e.Control && e.KeyCode == Keys.S)
            {
                btnSave.PerformClick();
            }
        }

        //==============================
        #region Methods
        //==============================

        private void FormLoad_Operations()
        {
            try
            {
                Fill_cboTP_Fix_SendStatus();

                ShowRecordInfo();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void SaveData(bool IsCloseAfterSave_)
        {
            // ValidatingData always returns true, so this check never stops the save.
            if (!ValidatingData()) return;

            if (Update_Database())
            {
                if (this.CalledForm != null)
                {
                    CalledForm.Fill_Grid();
                }
            }
            else
                return;

            // Reached only after a commit; on failure the form stays open with the same selection
            // so the user can retry.
            if (IsCloseAfterSave_) this.Close();
        }

        private void ShowRecordInfo()
        {
            try
            {
                string docs_ = "";

                // With 60 numbers, indices 0 to 50 are appended, and at index 50 the text ", ... "
                // is added and the loop stops, so 51 numbers show. With 51 or fewer numbers, no
                // ellipsis is added.
                for (int i = 0; i < DocNos_.Length; i++)
                {
                    docs_ += DocNos_[i];

                    if (i < DocNos_.Length - 1)
                    {
                        if (i >= 50)
                        {
                            docs_ += ", ... ";
                            break;
                        }

                        docs_ += ", ";
                    }
                }

                txtInvoiceInfo.Text = docs_;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private bool ValidatingData()
        {
            return true;
        }

        private void Fill_cboTP_Fix_SendStatus()
        {
            try
            {
                BriveTra.DBLayer.POS.Reports r = new BriveTra.DBLayer.POS.Reports();
                DataTable dt = r.TP_Fix_SendStatus();

                // With ValueMember set to RowID, SelectedValue later gives the chosen row's RowID
                // to Update_Database.
                cboTP_Fix_SendStatus.DataSource = dt;
                cboTP_Fix_SendStatus.ValueMember = "RowID";
                cboTP_Fix_SendStatus.DisplayMember = "Caption";
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        //==============================
        #endregion
        //==============================

        //==============================
        #region Update_Database
        //==============================

        private bool Update_Database()
        {
            bool functionReturnValue = false;
            // Cleared first so that the failure message shows only text set during this run.
            PublicVariable.LastErr_ = "";
            SqlConnection conn = new SqlConnection(PublicVariable.CnStringPOS);

            try
            {
                conn.Open();
                // All updates share this transaction, so the batch is committed whole or not at
                // all.
                SqlTransaction tran = conn.BeginTransaction();
                Operations o = new Operations(tran, conn);

                // Convert.ToInt32 turns a null SelectedValue into 0, so with no item selected the
                // value 0 is written.
                int TP_Fix_SendStatus_ID_ = Convert.ToInt32(cboTP_Fix_SendStatus.SelectedValue);

                progressBar1.Minimum = 0;
                progressBar1.Maximum = RowIDs_.Length;
                progressBar1.Visible = true;

                bool Failed_ = false;

                for (int i = 0; i < RowIDs_.Length; i++)
                {
                    long RowID_ = RowIDs_[i];
                    string Script_ = "";

                    Script_ += "UPDATE WhDocH\n";
                    Script_ += "SET TP_Fix_SendStatus_ID = " + TP_Fix_SendStatus_ID_.ToString() + "\n";
                    Script_ += "WHERE (RowID = " + RowID_.ToString() + ")\n";

                    // The first failed row stops the loop, which leaves the remaining rows
                    // unprocessed and skips Commit.
                    if (!o.RunSqlCommand(Script_))
                    {
                        Failed_ = true;
                        break;
                    }

                    progressBar1.Value = i;

                }

                // An empty RowIDs_ skips the loop, commits nothing and still returns true.
                if (!Failed_)
                {
                    tran.Commit();
                    functionReturnValue = true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

            // Runs after both success and a caught exception, so the connection is closed on
            // either path.
            if (conn.State == System.Data.ConnectionState.Open) conn.Close();

            // After a caught exception, two message boxes appear: the exception text first, then
            // LastErr_.
            if (functionReturnValue == false)
                MessageBox.Show(PublicVariable.LastErr_);

            progressBar1.Visible = false;

            return functionReturnValue;
        }

        //==============================
        #endregion
        //==============================

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.txtInvoiceInfo = new TextBox();
            this.btnSave = new Button();
            this.btnExit = new Button();
            this.label4 = new Label();
            this.cboTP_Fix_SendStatus = new ComboBox();
            this.label1 = new Label();
            this.label2 = new Label();
            this.progressBar1 = new ProgressBar();
            this.SuspendLayout();
            //
            // txtInvoiceInfo
            //
            this.txtInvoiceInfo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtInvoiceInfo.Location = new Point(12, 12);
            this.txtInvoiceInfo.Name = "txtInvoiceInfo";
            this.txtInvoiceInfo.ReadOnly = true;
            this.txtInvoiceInfo.RightToLeft = RightToLeft.No;
            this.txtInvoiceInfo.Size = new Size(420, 23);
            this.txtInvoiceInfo.TabIndex = 0;
            this.txtInvoiceInfo.TabStop = false;
            this.txtInvoiceInfo.TextAlign = HorizontalAlignment.Right;
            //
            // btnSave
            //
            this.btnSave.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnSave.Location = new Point(357, 71);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(75, 25);
            this.btnSave.TabIndex = 18;
            this.btnSave.Text = "ثبت";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            //
            // btnExit
            //
            this.btnExit.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnExit.Location = new Point(276, 71);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new Size(75, 25);
            this.btnExit.TabIndex = 19;
            this.btnExit.Text = "خروج";
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new EventHandler(this.btnExit_Click);
            //
            // label4
            //
            this.label4.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.label4.Location = new Point(438, 41);
            this.label4.Name = "label4";
            this.label4.Size = new Size(253, 24);
            this.label4.TabIndex = 13;
            this.label4.Text = "وضعیت ارسال";
            this.label4.TextAlign = ContentAlignment.MiddleLeft;
            //
            // cboTP_Fix_SendStatus
            //
            this.cboTP_Fix_SendStatus.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.cboTP_Fix_SendStatus.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboTP_Fix_SendStatus.FormattingEnabled = true;
            this.cboTP_Fix_SendStatus.Location = new Point(179, 41);
            this.cboTP_Fix_SendStatus.Name = "cboTP_Fix_SendStatus";
            this.cboTP_Fix_SendStatus.Size = new Size(253, 24);
            this.cboTP_Fix_SendStatus.TabIndex = 2;
            //
            // label1
            //
            this.label1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.label1.Location = new Point(438, 12);
            this.label1.Name = "label1";
            this.label1.Size = new Size(253, 23);
            this.label1.TabIndex = 21;
            this.label1.Text = "شماره فاکتورهای انتخاب شده جهت ویرایش";
            this.label1.TextAlign = ContentAlignment.MiddleLeft;
            //
            // label2
            //
            this.label2.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.label2.ForeColor = Color.Maroon;
            this.label2.Location = new Point(178, 107);
            this.label2.Name = "label2";
            this.label2.Size = new Size(513, 23);
            this.label2.TabIndex = 22;
            this.label2.Text = "هشدار مهم: از این قسمت از برنامه فقط با هماهنگی کارشناسان ما استفاده کنید";
            this.label2.TextAlign = ContentAlignment.MiddleLeft;
            //
            // progressBar1
            //
            this.progressBar1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.progressBar1.Location = new Point(12, 107);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new Size(160, 23);
            this.progressBar1.TabIndex = 23;
            this.progressBar1.Visible = false;
            //
            // FrmEditInvoiceBatch_2
            //
            this.AutoScaleDimensions = new SizeF(7F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(703, 142);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cboTP_Fix_SendStatus);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.txtInvoiceInfo);
            this.Font = new Font("Tahoma", 9.75F, FontStyle.Regular, GraphicsUnit.Point);
            this.KeyPreview = true;
            this.Name = "FrmEditInvoiceBatch_2";
            this.RightToLeft = RightToLeft.Yes;
            this.Text = "ویرایش گروهی اطلاعات فاکتورها: ویرایش وضعیت ارسال به سامانه مودیان";
            this.Load += new EventHandler(this.FrmEditGN_AppSetting_Load);
            this.KeyDown += new KeyEventHandler(this.FrmEditInvoice_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
