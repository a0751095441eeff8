/*
 * Builds the invoice-header editor from one field table, Fields_. InitializeComponent creates a
 * labelled control for each field and records it by column name. Load binds each lookup combo to
 * its fixed table, then fills every control from the first header row. Save validates the text
 * boxes, lets the subclass write to the database, and then refills the calling list. Subclasses
 * read values back through Code_, Text_, Number_ and Checked_ with the same names, so each name
 * must match a column of the header query and of the subclass's save call.
 */
using BriveTra.General;
using FendebexLibrary;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace BriveTra.Forms.General
{
    /// <summary>
    /// ویرایش اطلاعات مودیان سربرگ یک فاکتور؛ ERP و POS هر یک سربرگ، فهرست‌های ثابت و ذخیره خود را می‌دهند
    /// </summary>
    public abstract class FrmEditInvoiceBase : Form
    {
        /// <summary>
        /// RowID_ and formMode must be set before ShowDialog, because Load reads them.
        /// </summary>
        public long RowID_ = -1;
        public BriveTra.General.Enums.FormMode formMode;
        /// <summary>
        /// Optional; when set, its grid is refilled after each successful save.
        /// </summary>
        public FrmSendInvoicesBase CalledForm;

        /// <summary>
        /// The field kind picks the control: Code makes a drop-down combo, Check a checkbox, and
        /// every other kind a text box. Only Text_Field boxes are right-to-left. ReadOnly_Number
        /// boxes are read-only, but they are still loaded and their values are still passed to the
        /// save call.
        /// </summary>
        private const char Code = 'c', Text_Field = 't', Number = 'n', Date = 'd', Check = 'b', ReadOnly_Number = 'r';

        /// <summary>
        /// فیلدهای سربرگ به ترتیب نمایش: نام ستون، عنوان و نوع
        /// </summary>
        private static readonly (string Name, string Caption, char Kind)[] Fields_ =
        {
            ("TP_Fix_inty_ID", "نوع صورتحساب", Code), ("TP_Fix_inp_ID", "الگوی صورتحساب", Code),
            ("TP_Fix_ins_ID", "موضوع صورتحساب", Code), ("TP_Fix_setm_ID", "روش تسویه", Code),
            ("TP_Fix_pmt_ID", "روش پرداخت", Code), ("TP_Fix_ft_ID", "نوع پرواز", Code),
            ("TaxPayer_irtaxid", "شماره مالیاتی صورتحساب مرجع", Text_Field), ("TaxPayer_sbc", "کد شعبه فروشنده", Text_Field),
            ("TaxPayer_bbc", "کد شعبه خریدار", Text_Field), ("TaxPayer_bpn", "شماره گذرنامه خریدار", Text_Field),
            ("TaxPayer_scln", "شماره پروانه گمرکی", Text_Field), ("TaxPayer_scc", "کد گمرک محل اظهار", Text_Field),
            ("TaxPayer_crn", "شناسه یکتای ثبت قرارداد", Text_Field), ("TaxPayer_cdcn", "شماره کوتاژ اظهارنامه گمرکی", Text_Field),
            ("TaxPayer_cdcd", "تاریخ کوتاژ اظهارنامه گمرکی", Date), ("TaxPayer_billid", "شماره اشتراک / شناسه قبض", Text_Field),
            ("CashAmount", "مبلغ پرداختی نقدی", Number), ("TaxPayer_Tax17", "مالیات موضوع ماده ۱۷", Number),
            ("TaxPayer_cap", "مبلغ نقدی (محاسبه شده)", ReadOnly_Number), ("TaxPayer_insp", "مبلغ نسیه (محاسبه شده)", ReadOnly_Number),
            ("TaxPayer_iinn", "شماره سوئیچ پرداخت", Text_Field), ("TaxPayer_acn", "شماره پذیرنده فروشگاهی", Text_Field),
            ("TaxPayer_trmn", "شماره پایانه", Text_Field), ("TaxPayer_trn", "شماره پیگیری", Text_Field),
            ("TaxPayer_pcn", "شماره کارت پرداخت کننده", Text_Field), ("TaxPayer_pid", "شناسه ملی پرداخت کننده", Text_Field),
            ("TaxPayer_pdt", "تاریخ پرداخت", Date), ("TaxPayer_pv", "مبلغ پرداختی", Number),
            ("TaxPayer_IsRevoked", "ابطال شده", Check)
        };

        /// <summary>
        /// Filled in InitializeComponent and keyed by column name; every lookup indexes it
        /// directly, so a name missing from Fields_ throws KeyNotFoundException.
        /// </summary>
        private readonly Dictionary<string, Control> Controls_ = new Dictionary<string, Control>();

        private System.ComponentModel.IContainer components = null;
        private TextBox txtInvoiceInfo;
        private Button btnSave;
        private Button btnExit;

        protected FrmEditInvoiceBase()
        {
            InitializeComponent();
        }

        protected abstract DataTable InvoiceH_Table();

        /// <summary>
        /// فهرست ثابت با نام جدول آن، مانند TP_Fix_inty
        /// </summary>
        protected abstract DataTable TP_Fix_Table(string TableName_);

        protected abstract bool Update_Database();

        private void FrmEditInvoice_Load(object sender, EventArgs e)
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
                foreach (var f in Fields_)
                {
                    if (f.Kind == Code)
                    {
                        ComboBox cbo = (ComboBox)Controls_[f.Name];
                        // Dropping the last three characters ("_ID") gives the table name, e.g.
                        // "TP_Fix_pmt_ID" becomes "TP_Fix_pmt"; each table needs RowID and Caption
                        // columns.
                        cbo.DataSource = TP_Fix_Table(f.Name.Substring(0, f.Name.Length - 3));
                        cbo.ValueMember = "RowID";
                        cbo.DisplayMember = "Caption";
                    }
                }

                // Runs after binding so that the saved IDs can be selected by SelectedValue
                // against the bound RowID values.
                ShowRecordInfo();

                // In display mode Save and every field are disabled, and Ctrl+S then does nothing,
                // because PerformClick ignores a disabled button.
                if (formMode == BriveTra.General.Enums.FormMode.نمایش)
                {
                    btnSave.Enabled = false;
                    foreach (Control c in Controls_.Values) c.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void ShowRecordInfo()
        {
            DataTable dt = InvoiceH_Table();
            // With no header row, every control and the info box stay empty.
            if (dt.Rows.Count == 0) return;

            DataRow row = dt.Rows[0];
            txtInvoiceInfo.Text = "شمارۀ " + row["DocNo"] + " تاریخ " + row["FDate"];
            foreach (var f in Fields_)
            {
                Control c = Controls_[f.Name];
                if (f.Kind == Code)
                    ((ComboBox)c).SelectedValue = Convert.ToInt32(FendebexLibrary.Validating.GetNumericValue(row[f.Name], 0));
                else if (f.Kind == Check)
                    ((CheckBox)c).Checked = FendebexLibrary.Validating.GetBooleanValue(row[f.Name], false);
                else if (f.Kind == Number || f.Kind == ReadOnly_Number)
                    c.Text = FendebexLibrary.Validating.GetNumericValue(row[f.Name], 0).ToString("0.####");
                else
                    c.Text = FendebexLibrary.Validating.GetStringValue(row[f.Name], "");
            }
        }

        private void SaveData(bool IsCloseAfterSave_)
        {
            // Validation may rewrite text boxes, trimmed and with their digits converted, before
            // anything is saved.
            if (!ValidatingData()) return;

            // On failure the form stays open with its edits, and the subclass has already shown
            // the error.
            if (Update_Database())
            {
                if (this.CalledForm != null)
                {
                    CalledForm.Fill_Grid();
                }
            }
            else
                return;

            if (IsCloseAfterSave_) this.Close();
        }

        /// <summary>
        /// ارقام فارسی به انگلیسی تبدیل می‌شوند؛ مبلغ باید عدد و تاریخ باید تاریخ شمسی درست باشد
        /// </summary>
        private bool ValidatingData()
        {
            foreach (var f in Fields_)
            {
                Control c = Controls_[f.Name];
                if (!(c is TextBox)) continue;

                // The cleaned text is written back to the control, so Text_ and Number_ later read
                // the converted value; e.g. "۱۲۵۰" becomes "1250".
                c.Text = FendebexLibrary.Validating.PersianNumbersToEnglishNumber(c.Text.Trim());
                // Blank fields are accepted; they save as empty text or, through Number_, as 0.
                if (c.Text == "") continue;

                string Err_ = "";
                // Only kind Number is checked; ReadOnly_Number boxes are skipped.
                if (f.Kind == Number && !FendebexLibrary.Validating.Is_Numeric(c.Text)) Err_ = f.Caption + " صحیح نمی باشد";
                // A date must be year/month/day within Test_Date's ranges; "1402/13/01" fails
                // because month 13 is out of range.
                if (f.Kind == Date && FarsiDate.Test_Date(c.Text) != "") Err_ = f.Caption + ": " + FarsiDate.Test_Date(c.Text);
                // The first invalid field stops the loop and takes focus, so only one error is
                // shown at a time.
                if (Err_ != "")
                {
                    MessageBox.Show(Err_, "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    c.Focus();
                    return false;
                }
            }
            return true;
        }

        protected int Code_(string Name_)
        {
            // Convert.ToInt32 turns a null SelectedValue into 0, so an unselected lookup saves as
            // 0.
            return Convert.ToInt32(((ComboBox)Controls_[Name_]).SelectedValue);
        }

        protected string Text_(string Name_)
        {
            return Controls_[Name_].Text;
        }

        protected decimal Number_(string Name_)
        {
            // Text that does not parse as an invariant-culture number becomes 0.
            return FendebexLibrary.Validating.GetNumericValue(Controls_[Name_].Text, 0);
        }

        protected bool Checked_(string Name_)
        {
            return ((CheckBox)Controls_[Name_]).Checked;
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

        /// <summary>
        /// هر فیلد یک برچسب و یک کادر دارد، در دو ستون از راست به چپ
        /// </summary>
        private void InitializeComponent()
        {
            this.txtInvoiceInfo = new TextBox();
            this.btnSave = new Button();
            this.btnExit = new Button();
            this.SuspendLayout();
            //
            // txtInvoiceInfo
            //
            this.txtInvoiceInfo.Location = new Point(12, 12);
            this.txtInvoiceInfo.Name = "txtInvoiceInfo";
            this.txtInvoiceInfo.ReadOnly = true;
            this.txtInvoiceInfo.Size = new Size(956, 23);
            this.txtInvoiceInfo.TabStop = false;
            //
            // fields
            //
            for (int i = 0; i < Fields_.Length; i++)
            {
                var f = Fields_[i];
                int x = i % 2 == 0 ? 488 : 12, y = 45 + i / 2 * 30;
                Control c = f.Kind == Code ? new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList }
                    : f.Kind == Check ? new CheckBox()
                    : (Control)new TextBox { ReadOnly = f.Kind == ReadOnly_Number, RightToLeft = f.Kind == Text_Field ? RightToLeft.Yes : RightToLeft.No };
                c.Name = (f.Kind == Code ? "cbo" : f.Kind == Check ? "chk" : "txt") + f.Name;
                c.Location = new Point(x, y);
                c.Size = new Size(230, 23);
                c.TabIndex = i + 1;
                Controls_[f.Name] = c;
                this.Controls.Add(c);
                this.Controls.Add(new Label { Location = new Point(x + 236, y), Size = new Size(240, 23), Text = f.Caption, TextAlign = ContentAlignment.MiddleLeft });
            }
            //
            // btnSave
            //
            this.btnSave.Location = new Point(893, 510);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(75, 25);
            this.btnSave.TabIndex = 40;
            this.btnSave.Text = "ثبت";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            //
            // btnExit
            //
            this.btnExit.Location = new Point(812, 510);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new Size(75, 25);
            this.btnExit.TabIndex = 41;
            this.btnExit.Text = "خروج";
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new EventHandler(this.btnExit_Click);
            //
            // FrmEditInvoice
            //
            this.AutoScaleDimensions = new SizeF(7F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(980, 547);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.txtInvoiceInfo);
            this.Font = new Font("Tahoma", 9.75F, FontStyle.Regular, GraphicsUnit.Point);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "FrmEditInvoice";
            this.RightToLeft = RightToLeft.Yes;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "ویرایش اطلاعات سربرگ فاکتور برای سامانه مودیان";
            this.Load += new EventHandler(this.FrmEditInvoice_Load);
            this.KeyDown += new KeyEventHandler(this.FrmEditInvoice_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
