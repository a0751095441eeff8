/*
 * Shows invoice headers for the chosen company and send status in the upper grid, and the lines of
 * the current header in the lower grid. Buttons send, inquire, revoke or edit. The ERP and POS
 * subclasses supply every table and carry out every operation through the abstract members; this
 * base only connects the controls to them. Load fills the combo boxes and then the grids, and F5
 * or Show reloads the headers. Each change of header selection reloads the lines. Send, inquiry
 * and revoke go through Run_For_Selected, which handles one invoice at a time, collects the errors
 * and then reloads.
 */
using BriveTra.General;
using FendebexLibrary;
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace BriveTra.Forms.General
{
    /// <summary>
    /// فهرست فاکتورها و ردیف‌های فاکتور انتخاب شده؛ ERP و POS هر یک داده‌های خود را می‌دهند
    /// </summary>
    public abstract class FrmSendInvoicesBase : Form
    {
        private System.ComponentModel.IContainer components = null;
        protected Panel pnlFilter;
        protected Label label1;
        protected ComboBox cboGN_Company;
        protected Label label2;
        protected ComboBox cboInvoiceType;
        protected Label label3;
        protected ComboBox cboTP_Fix_SendStatus;
        protected CheckBox chkFDate_1;
        protected TextBox txtFDate_1;
        protected CheckBox chkFDate_2;
        protected TextBox txtFDate_2;
        protected Label label4;
        protected TextBox txtSearch;
        protected Button btnShow;
        protected Panel pnlButtons;
        protected Button btnExit;
        protected Button btnSend;
        protected Button btnInquiry;
        protected Button btnRevoke;
        protected Button btnEditInvoice;
        protected Button btnEditInvoiceD;
        protected Button btnEditGN_AppSetting;
        protected Button btnEditInvoiceBatch;
        protected SplitContainer splitContainer1;
        protected DataGridView dgvInvoiceH;
        protected DataGridView dgvInvoiceD;

        protected FrmSendInvoicesBase()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The table must have RowID and Caption-free RowName columns; FormLoad_Operations binds
        /// them as the company combo's value and display members.
        /// </summary>
        protected abstract DataTable Company_Table();

        /// <summary>
        /// The table must have RowID and Caption columns. The selected RowID decides which headers
        /// are listed and, through FormMode_, whether the edit forms open for editing or viewing
        /// only.
        /// </summary>
        protected abstract DataTable TP_Fix_SendStatus_Table();

        /// <summary>
        /// The array is bound directly as the combo's data source; the Format handler shows each
        /// item with its underscores replaced by spaces.
        /// </summary>
        protected abstract Array InvoiceType_Items();

        /// <summary>
        /// Called with the values selected in the company and status combos. The rows need RowID
        /// and DocNo columns, which the edit buttons and Run_For_Selected read by name.
        /// </summary>
        protected abstract DataTable InvoiceH_Table(long Company_ID_, int TP_Fix_SendStatus_ID_);

        /// <summary>
        /// Receives the RowID of the current header row; the rows need a RowID column for the line
        /// edit button.
        /// </summary>
        protected abstract DataTable InvoiceD_Table(long InvoiceH_ID_);

        /// <summary>
        /// ارسال یک فاکتور به سامانه مودیان؛ شرح خطاهای بررسی فاکتور را برمی‌گرداند
        /// </summary>
        protected abstract string Send_Invoice(long RowID_);

        /// <summary>
        /// Like Send_Invoice, this returns error text for one invoice; empty or null means there is
        /// nothing to report.
        /// </summary>
        protected abstract string Inquiry_Invoice(long RowID_);

        /// <summary>
        /// Reached only after the user answers Yes in btnRevoke_Click.
        /// </summary>
        protected abstract string Revoke_Invoice(long RowID_);

        /// <summary>
        /// Receives the RowID of the current line together with the mode from FormMode_.
        /// </summary>
        protected abstract void Open_EditInvoiceD(long RowID_, BriveTra.General.Enums.FormMode formMode_);

        protected abstract void Open_EditInvoice(long RowID_, BriveTra.General.Enums.FormMode formMode_);

        protected abstract void Open_EditGN_AppSetting();

        /// <summary>
        /// فاکتوری که ارسال شده و در انتظار نتیجه است یا پذیرفته شده (وضعیت 2 و 3) فقط نمایش داده
        /// می‌شود؛ فاکتور ارسال نشده یا ناموفق (1 و 4) ویرایش می‌شود
        /// </summary>
        private BriveTra.General.Enums.FormMode FormMode_
        {
            // The mode comes from the status combo's current value, not from the selected invoice.
            // For example, status 4 gives ویرایش and status 3 gives نمایش. A null selection
            // converts to 0 and so gives نمایش.
            get
            {
                int TP_Fix_SendStatus_ID_ = Convert.ToInt32(cboTP_Fix_SendStatus.SelectedValue);
                return TP_Fix_SendStatus_ID_ == 1 || TP_Fix_SendStatus_ID_ == 4 ? BriveTra.General.Enums.FormMode.ویرایش : BriveTra.General.Enums.FormMode.نمایش;
            }
        }

        private void FrmSendInvoices_Load(object sender, EventArgs e)
        {
            FormLoad_Operations();
        }

        private void btnShow_Click(object sender, EventArgs e)
        {
            Fill_Grid();
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            Run_For_Selected(Send_Invoice);
        }

        private void btnInquiry_Click(object sender, EventArgs e)
        {
            Run_For_Selected(Inquiry_Invoice);
        }

        private void btnRevoke_Click(object sender, EventArgs e)
        {
            // Any answer other than Yes leaves every selected invoice untouched.
            if (MessageBox.Show("فاکتورهای انتخاب شده در سامانه مودیان ابطال شوند؟", "ابطال", MessageBoxButtons.YesNo) != DialogResult.Yes) return;
            Run_For_Selected(Revoke_Invoice);
        }

        private void btnEditInvoiceD_Click(object sender, EventArgs e)
        {
            // Both edit buttons do nothing when their grid has no current row.
            if (dgvInvoiceD.CurrentRow == null) return;
            Open_EditInvoiceD(Convert.ToInt64(dgvInvoiceD.CurrentRow.Cells["RowID"].Value), FormMode_);
        }

        private void btnEditInvoice_Click(object sender, EventArgs e)
        {
            if (dgvInvoiceH.CurrentRow == null) return;
            Open_EditInvoice(Convert.ToInt64(dgvInvoiceH.CurrentRow.Cells["RowID"].Value), FormMode_);
        }

        private void btnEditGN_AppSetting_Click(object sender, EventArgs e)
        {
            Open_EditGN_AppSetting();
        }

        /// <summary>
        /// Any move of the current header row reloads the lines grid, so the two grids stay in
        /// step.
        /// </summary>
        private void dgvInvoiceH_SelectionChanged(object sender, EventArgs e)
        {
            Fill_Grid_D();
        }

        private void FrmSendInvoices_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview lets F5 reach this handler from any control on the form.
            if (e.KeyCode == Keys.F5)
            {
                btnShow.PerformClick();
            }
        }

        //==============================
        #region Methods
        //==============================

        private void FormLoad_Operations()
        {
            try
            {
                // Both combos must be bound before Fill_Grid runs at the end, because it reads
                // their SelectedValue; before binding those values are null.
                cboGN_Company.DataSource = Company_Table();
                cboGN_Company.ValueMember = "RowID";
                cboGN_Company.DisplayMember = "RowName";

                cboInvoiceType.DataSource = InvoiceType_Items();

                cboTP_Fix_SendStatus.DataSource = TP_Fix_SendStatus_Table();
                cboTP_Fix_SendStatus.ValueMember = "RowID";
                cboTP_Fix_SendStatus.DisplayMember = "Caption";

                Fill_Grid();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private bool ValidatingData()
        {
            // A date is checked only when its checkbox is ticked. Test_Date returns empty text for
            // an acceptable date, and any other text is shown as the error after the field's
            // caption.
            if (chkFDate_1.Checked && FarsiDate.Test_Date(txtFDate_1.Text) != "")
            {
                MessageBox.Show("از تاریخ: " + FarsiDate.Test_Date(txtFDate_1.Text));
                txtFDate_1.Focus();
                return false;
            }

            if (chkFDate_2.Checked && FarsiDate.Test_Date(txtFDate_2.Text) != "")
            {
                MessageBox.Show("تا تاریخ: " + FarsiDate.Test_Date(txtFDate_2.Text));
                txtFDate_2.Focus();
                return false;
            }

            return true;
        }

        public long GN_Company_ID_
        {
            // With no company selected, SelectedValue is null and this returns 0.
            get { return Convert.ToInt64(cboGN_Company.SelectedValue); }
        }

        /// <summary>
        /// بارگذاری دوباره فهرست فاکتورها با فیلترهای فعلی
        /// </summary>
        public void Fill_Grid()
        {
            try
            {
                // Invalid dates stop the reload and leave both grids as they were.
                if (!ValidatingData()) return;

                dgvInvoiceH.DataSource = InvoiceH_Table(GN_Company_ID_, Convert.ToInt32(cboTP_Fix_SendStatus.SelectedValue));
                // Column setup is repeated after each rebind because the columns come from the
                // newly bound table.
                Grid.Set_Columns(dgvInvoiceH);
                // The lines are reloaded explicitly, so the lower grid follows the new current
                // header or is cleared when the list is empty.
                Fill_Grid_D();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// اجرای عملیات برای فاکتورهای انتخاب شده، یکی پس از دیگری؛ خطای هر فاکتور با شماره آن نمایش داده می‌شود
        /// </summary>
        private void Run_For_Selected(Func<long, string> Operation_)
        {
            string Errors_ = "";
            // Rows are processed in grid order, not in the order they were clicked; selecting rows
            // 5 and then 2 handles row 2 first.
            foreach (DataGridViewRow row in dgvInvoiceH.SelectedRows.Cast<DataGridViewRow>().OrderBy(r => r.Index))
            {
                // LastErr_ is cleared before each invoice so that an error left by an earlier one
                // is not reported again under this invoice.
                PublicVariable.LastErr_ = "";
                string ErrDesc_;
                try
                {
                    ErrDesc_ = Operation_(Convert.ToInt64(row.Cells["RowID"].Value));
                }
                catch (Exception ex)
                {
                    // An exception thrown for one invoice becomes that invoice's error text, and
                    // the loop continues with the next invoice.
                    ErrDesc_ = ex.Message;
                }

                // For example, LastErr_ "" and ErrDesc_ "x" give "\nx", which trims to "x". When
                // both are empty or null the result is "\n", which trims to "", and the invoice is
                // left out of the report.
                string Err_ = (PublicVariable.LastErr_ + "\n" + ErrDesc_).Trim();
                // Each failing invoice adds one line, prefixed with its DocNo cell.
                if (Err_ != "") Errors_ += row.Cells["DocNo"].Value + ": " + Err_ + "\n";
            }

            // The reload comes before the message, so the list already shows any status changes
            // the operations made while the errors are displayed.
            Fill_Grid();
            if (Errors_ != "") MessageBox.Show(Errors_);
        }

        private void Fill_Grid_D()
        {
            try
            {
                // With no current header, for example an empty list, the lines grid is unbound
                // instead of keeping the previous invoice's lines.
                if (dgvInvoiceH.CurrentRow == null)
                {
                    dgvInvoiceD.DataSource = null;
                    return;
                }

                dgvInvoiceD.DataSource = InvoiceD_Table(Convert.ToInt64(dgvInvoiceH.CurrentRow.Cells["RowID"].Value));
                Grid.Set_Columns(dgvInvoiceD);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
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
            this.pnlFilter = new Panel();
            this.label1 = new Label();
            this.cboGN_Company = new ComboBox();
            this.label2 = new Label();
            this.cboInvoiceType = new ComboBox();
            this.label3 = new Label();
            this.cboTP_Fix_SendStatus = new ComboBox();
            this.chkFDate_1 = new CheckBox();
            this.txtFDate_1 = new TextBox();
            this.chkFDate_2 = new CheckBox();
            this.txtFDate_2 = new TextBox();
            this.label4 = new Label();
            this.txtSearch = new TextBox();
            this.btnShow = new Button();
            this.pnlButtons = new Panel();
            this.btnExit = new Button();
            this.btnSend = new Button();
            this.btnInquiry = new Button();
            this.btnRevoke = new Button();
            this.btnEditInvoice = new Button();
            this.btnEditInvoiceD = new Button();
            this.btnEditGN_AppSetting = new Button();
            this.btnEditInvoiceBatch = new Button();
            this.splitContainer1 = new SplitContainer();
            this.dgvInvoiceH = new DataGridView();
            this.dgvInvoiceD = new DataGridView();
            this.pnlFilter.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            //
            // pnlFilter
            //
            this.pnlFilter.Controls.Add(this.btnShow);
            this.pnlFilter.Controls.Add(this.txtSearch);
            this.pnlFilter.Controls.Add(this.label4);
            this.pnlFilter.Controls.Add(this.txtFDate_2);
            this.pnlFilter.Controls.Add(this.chkFDate_2);
            this.pnlFilter.Controls.Add(this.txtFDate_1);
            this.pnlFilter.Controls.Add(this.chkFDate_1);
            this.pnlFilter.Controls.Add(this.cboTP_Fix_SendStatus);
            this.pnlFilter.Controls.Add(this.label3);
            this.pnlFilter.Controls.Add(this.cboInvoiceType);
            this.pnlFilter.Controls.Add(this.label2);
            this.pnlFilter.Controls.Add(this.cboGN_Company);
            this.pnlFilter.Controls.Add(this.label1);
            this.pnlFilter.Dock = DockStyle.Top;
            this.pnlFilter.Name = "pnlFilter";
            this.pnlFilter.Size = new Size(1000, 76);
            this.pnlFilter.TabIndex = 0;
            //
            // label1
            //
            this.label1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.label1.Location = new Point(910, 10);
            this.label1.Name = "label1";
            this.label1.Size = new Size(80, 24);
            this.label1.Text = "شرکت";
            this.label1.TextAlign = ContentAlignment.MiddleLeft;
            //
            // cboGN_Company
            //
            this.cboGN_Company.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboGN_Company.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.cboGN_Company.Location = new Point(660, 10);
            this.cboGN_Company.Name = "cboGN_Company";
            this.cboGN_Company.Size = new Size(244, 24);
            this.cboGN_Company.TabIndex = 1;
            //
            // label2
            //
            this.label2.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.label2.Location = new Point(570, 10);
            this.label2.Name = "label2";
            this.label2.Size = new Size(80, 24);
            this.label2.Text = "نوع فاکتور";
            this.label2.TextAlign = ContentAlignment.MiddleLeft;
            //
            // cboInvoiceType
            //
            this.cboInvoiceType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboInvoiceType.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.cboInvoiceType.Location = new Point(380, 10);
            this.cboInvoiceType.Name = "cboInvoiceType";
            this.cboInvoiceType.Size = new Size(184, 24);
            this.cboInvoiceType.TabIndex = 2;
            this.cboInvoiceType.FormattingEnabled = true;
            this.cboInvoiceType.Format += (s, e) => e.Value = e.Value.ToString().Replace('_', ' ');
            //
            // label3
            //
            this.label3.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.label3.Location = new Point(280, 10);
            this.label3.Name = "label3";
            this.label3.Size = new Size(94, 24);
            this.label3.Text = "وضعیت ارسال";
            this.label3.TextAlign = ContentAlignment.MiddleLeft;
            //
            // cboTP_Fix_SendStatus
            //
            this.cboTP_Fix_SendStatus.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboTP_Fix_SendStatus.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.cboTP_Fix_SendStatus.Location = new Point(10, 10);
            this.cboTP_Fix_SendStatus.Name = "cboTP_Fix_SendStatus";
            this.cboTP_Fix_SendStatus.Size = new Size(264, 24);
            this.cboTP_Fix_SendStatus.TabIndex = 3;
            //
            // chkFDate_1
            //
            this.chkFDate_1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.chkFDate_1.Location = new Point(910, 42);
            this.chkFDate_1.Name = "chkFDate_1";
            this.chkFDate_1.Size = new Size(80, 24);
            this.chkFDate_1.TabIndex = 4;
            this.chkFDate_1.Text = "از تاریخ";
            //
            // txtFDate_1
            //
            this.txtFDate_1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.txtFDate_1.Location = new Point(794, 42);
            this.txtFDate_1.Name = "txtFDate_1";
            this.txtFDate_1.RightToLeft = RightToLeft.No;
            this.txtFDate_1.Size = new Size(110, 23);
            this.txtFDate_1.TabIndex = 5;
            //
            // chkFDate_2
            //
            this.chkFDate_2.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.chkFDate_2.Location = new Point(700, 42);
            this.chkFDate_2.Name = "chkFDate_2";
            this.chkFDate_2.Size = new Size(80, 24);
            this.chkFDate_2.TabIndex = 6;
            this.chkFDate_2.Text = "تا تاریخ";
            //
            // txtFDate_2
            //
            this.txtFDate_2.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.txtFDate_2.Location = new Point(584, 42);
            this.txtFDate_2.Name = "txtFDate_2";
            this.txtFDate_2.RightToLeft = RightToLeft.No;
            this.txtFDate_2.Size = new Size(110, 23);
            this.txtFDate_2.TabIndex = 7;
            //
            // label4
            //
            this.label4.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.label4.Visible = false;
            this.label4.Location = new Point(490, 42);
            this.label4.Name = "label4";
            this.label4.Size = new Size(80, 24);
            this.label4.Text = "جستجو";
            this.label4.TextAlign = ContentAlignment.MiddleLeft;
            //
            // txtSearch
            //
            this.txtSearch.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.txtSearch.Visible = false;
            this.txtSearch.Location = new Point(120, 42);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new Size(364, 23);
            this.txtSearch.TabIndex = 8;
            //
            // btnShow
            //
            this.btnShow.Location = new Point(10, 41);
            this.btnShow.Name = "btnShow";
            this.btnShow.Size = new Size(100, 25);
            this.btnShow.TabIndex = 9;
            this.btnShow.Text = "نمایش (F5)";
            this.btnShow.UseVisualStyleBackColor = true;
            this.btnShow.Click += new EventHandler(this.btnShow_Click);
            //
            // pnlButtons
            //
            this.pnlButtons.Controls.Add(this.btnEditGN_AppSetting);
            this.pnlButtons.Controls.Add(this.btnEditInvoiceBatch);
            this.pnlButtons.Controls.Add(this.btnEditInvoiceD);
            this.pnlButtons.Controls.Add(this.btnEditInvoice);
            this.pnlButtons.Controls.Add(this.btnRevoke);
            this.pnlButtons.Controls.Add(this.btnInquiry);
            this.pnlButtons.Controls.Add(this.btnSend);
            this.pnlButtons.Controls.Add(this.btnExit);
            this.pnlButtons.Dock = DockStyle.Bottom;
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new Size(1000, 40);
            this.pnlButtons.TabIndex = 2;
            //
            // btnExit
            //
            this.btnExit.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            this.btnExit.Location = new Point(10, 8);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new Size(100, 25);
            this.btnExit.TabIndex = 20;
            this.btnExit.Text = "خروج";
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new EventHandler(this.btnExit_Click);
            //
            // btnSend
            //
            this.btnSend.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnSend.Location = new Point(850, 8);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new Size(140, 25);
            this.btnSend.TabIndex = 10;
            this.btnSend.Text = "ارسال به سامانه مودیان";
            this.btnSend.UseVisualStyleBackColor = true;
            this.btnSend.Click += new EventHandler(this.btnSend_Click);
            //
            // btnInquiry
            //
            this.btnInquiry.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnInquiry.Location = new Point(724, 8);
            this.btnInquiry.Name = "btnInquiry";
            this.btnInquiry.Size = new Size(120, 25);
            this.btnInquiry.TabIndex = 11;
            this.btnInquiry.Text = "استعلام نتیجه";
            this.btnInquiry.UseVisualStyleBackColor = true;
            this.btnInquiry.Click += new EventHandler(this.btnInquiry_Click);
            //
            // btnRevoke
            //
            this.btnRevoke.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnRevoke.Location = new Point(618, 8);
            this.btnRevoke.Name = "btnRevoke";
            this.btnRevoke.Size = new Size(100, 25);
            this.btnRevoke.TabIndex = 12;
            this.btnRevoke.Text = "ابطال";
            this.btnRevoke.UseVisualStyleBackColor = true;
            this.btnRevoke.Click += new EventHandler(this.btnRevoke_Click);
            //
            // btnEditInvoice
            //
            this.btnEditInvoice.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnEditInvoice.Location = new Point(502, 8);
            this.btnEditInvoice.Name = "btnEditInvoice";
            this.btnEditInvoice.Size = new Size(110, 25);
            this.btnEditInvoice.TabIndex = 13;
            this.btnEditInvoice.Text = "ویرایش سربرگ";
            this.btnEditInvoice.UseVisualStyleBackColor = true;
            this.btnEditInvoice.Click += new EventHandler(this.btnEditInvoice_Click);
            //
            // btnEditInvoiceD
            //
            this.btnEditInvoiceD.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnEditInvoiceD.Location = new Point(386, 8);
            this.btnEditInvoiceD.Name = "btnEditInvoiceD";
            this.btnEditInvoiceD.Size = new Size(110, 25);
            this.btnEditInvoiceD.TabIndex = 14;
            this.btnEditInvoiceD.Text = "ویرایش ردیف";
            this.btnEditInvoiceD.UseVisualStyleBackColor = true;
            this.btnEditInvoiceD.Click += new EventHandler(this.btnEditInvoiceD_Click);
            //
            // btnEditInvoiceBatch (shown by POS only)
            //
            this.btnEditInvoiceBatch.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnEditInvoiceBatch.Location = new Point(280, 8);
            this.btnEditInvoiceBatch.Name = "btnEditInvoiceBatch";
            this.btnEditInvoiceBatch.Size = new Size(100, 25);
            this.btnEditInvoiceBatch.TabIndex = 15;
            this.btnEditInvoiceBatch.Text = "وضعیت گروهی";
            this.btnEditInvoiceBatch.UseVisualStyleBackColor = true;
            this.btnEditInvoiceBatch.Visible = false;
            //
            // btnEditGN_AppSetting
            //
            this.btnEditGN_AppSetting.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            this.btnEditGN_AppSetting.Location = new Point(116, 8);
            this.btnEditGN_AppSetting.Name = "btnEditGN_AppSetting";
            this.btnEditGN_AppSetting.Size = new Size(150, 25);
            this.btnEditGN_AppSetting.TabIndex = 19;
            this.btnEditGN_AppSetting.Text = "تنظیمات سامانه مودیان";
            this.btnEditGN_AppSetting.UseVisualStyleBackColor = true;
            this.btnEditGN_AppSetting.Click += new EventHandler(this.btnEditGN_AppSetting_Click);
            //
            // splitContainer1
            //
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.dgvInvoiceH);
            this.splitContainer1.Panel2.Controls.Add(this.dgvInvoiceD);
            this.splitContainer1.Size = new Size(1000, 524);
            this.splitContainer1.SplitterDistance = 300;
            this.splitContainer1.TabIndex = 1;
            //
            // dgvInvoiceH
            //
            this.dgvInvoiceH.AllowUserToAddRows = false;
            this.dgvInvoiceH.AllowUserToDeleteRows = false;
            this.dgvInvoiceH.Dock = DockStyle.Fill;
            this.dgvInvoiceH.MultiSelect = true;
            this.dgvInvoiceH.Name = "dgvInvoiceH";
            this.dgvInvoiceH.ReadOnly = true;
            this.dgvInvoiceH.RowHeadersVisible = false;
            this.dgvInvoiceH.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvInvoiceH.TabIndex = 0;
            this.dgvInvoiceH.SelectionChanged += new EventHandler(this.dgvInvoiceH_SelectionChanged);
            //
            // dgvInvoiceD
            //
            this.dgvInvoiceD.AllowUserToAddRows = false;
            this.dgvInvoiceD.AllowUserToDeleteRows = false;
            this.dgvInvoiceD.Dock = DockStyle.Fill;
            this.dgvInvoiceD.MultiSelect = false;
            this.dgvInvoiceD.Name = "dgvInvoiceD";
            this.dgvInvoiceD.ReadOnly = true;
            this.dgvInvoiceD.RowHeadersVisible = false;
            this.dgvInvoiceD.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvInvoiceD.TabIndex = 0;
            this.dgvInvoiceD.CellDoubleClick += (s, e) => btnEditInvoiceD.PerformClick();
            //
            // FrmSendInvoices
            //
            this.AutoScaleDimensions = new SizeF(7F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1000, 640);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.pnlButtons);
            this.Controls.Add(this.pnlFilter);
            this.Font = new Font("Tahoma", 9.75F, FontStyle.Regular, GraphicsUnit.Point);
            this.KeyPreview = true;
            this.Name = "FrmSendInvoicesBase";
            this.RightToLeft = RightToLeft.Yes;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.WindowState = FormWindowState.Maximized;
            this.Load += new EventHandler(this.FrmSendInvoices_Load);
            this.KeyDown += new KeyEventHandler(this.FrmSendInvoices_KeyDown);
            this.pnlFilter.ResumeLayout(false);
            this.pnlFilter.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
