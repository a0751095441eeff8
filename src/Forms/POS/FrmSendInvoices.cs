/*
 * Runs the POS version of the send-invoices list. The constructor relabels and shows base controls
 * and wires the batch edit button. The selected document type, sales or sales return, both filters
 * the WhDocH query and sets InvoiceType_, which is passed to every send, inquiry, revoke and edit
 * form. Each send, inquiry or revoke builds a fresh SendInvoices configured from the company's
 * stored settings through New_SendInvoices and returns its ErrDesc text.
 */
using BriveTra.DBLayer.POS;
using System;
using System.Data;
using Enums = BriveTra.DBLayer.POS.Enums;

namespace BriveTra.Forms.POS
{
    /// <summary>
    /// فهرست اسناد فروش و برگشت از فروش POS و ردیف‌های سند انتخاب شده
    /// </summary>
    public class FrmSendInvoices : General.FrmSendInvoicesBase
    {
        public FrmSendInvoices()
        {
            this.label2.Text = "نوع سند";
            this.label4.Visible = true;
            this.txtSearch.Visible = true;
            this.btnEditInvoiceBatch.Visible = true;
            this.btnEditInvoiceBatch.Click += new EventHandler(this.btnEditInvoiceBatch_Click);
            this.Name = "FrmSendInvoices";
            this.Text = "ارسال اسناد فروش POS به سامانه مودیان";
        }

        /// <summary>
        /// نوع اسناد فهرست
        /// </summary>
        public Enums.Fix_WhDocType2_ID Fix_WhDocType2_ID_
        {
            // SelectedItem is unboxed directly. It must hold a Fix_WhDocType2_ID value, and with
            // nothing selected the cast of null throws.
            get { return (Enums.Fix_WhDocType2_ID)cboInvoiceType.SelectedItem; }
        }

        protected override DataTable Company_Table()
        {
            return new Reports().Company();
        }

        protected override DataTable TP_Fix_SendStatus_Table()
        {
            return new Reports().TP_Fix_SendStatus();
        }

        protected override Array InvoiceType_Items()
        {
            // These are the only document types listed. InvoiceType_ maps the first one to the
            // sales invoice type.
            return new[] { Enums.Fix_WhDocType2_ID.فاکتور_فروش, Enums.Fix_WhDocType2_ID.فاکتور_برگشت_از_فروش };
        }

        protected override DataTable InvoiceH_Table(long Company_ID_, int TP_Fix_SendStatus_ID_)
        {
            // The two check states are passed alongside the raw date texts, and the document type
            // is passed as its integer value. The search box text goes in as typed.
            return new Reports().WhDocH(Company_ID_, (int)Fix_WhDocType2_ID_, chkFDate_1.Checked, chkFDate_2.Checked, txtFDate_1.Text, txtFDate_2.Text, TP_Fix_SendStatus_ID_, txtSearch.Text);
        }

        protected override DataTable InvoiceD_Table(long WhDocH_ID_)
        {
            return new Reports().WhDocD(WhDocH_ID_);
        }

        /// <summary>
        /// نوع فاکتور متناظر با نوع سند فهرست
        /// </summary>
        public Enums.InvoiceType InvoiceType_
        {
            // Any value other than فاکتور_فروش maps to the return type.
            get { return Fix_WhDocType2_ID_ == Enums.Fix_WhDocType2_ID.فاکتور_فروش ? Enums.InvoiceType.فاکتور_فروش : Enums.InvoiceType.فاکتور_برگشت_از_فروش; }
        }

        /// <summary>
        /// ارسال سند با تنظیمات سامانه مودیان شرکت
        /// </summary>
        internal static TaxOperations.POS.SendInvoices New_SendInvoices(long Company_ID_)
        {
            Reports r = new Reports();
            TaxOperations.POS.SendInvoices si = new TaxOperations.POS.SendInvoices();
            // All settings are read again on every call, so values saved in FrmEditGN_AppSetting
            // apply to the next send without reopening this form.
            si.MemoryID = r.Get_AppSetting_MemoryID(Company_ID_);
            si.PrivateKey = r.Get_AppSetting_PrivateKey(Company_ID_);
            si.s_pemFilePath = r.Get_AppSetting_PrivateKeyFileName(Company_ID_);
            si.PrivateKeyReadingMode = r.Get_AppSetting_PrivateKeyReadingMode(Company_ID_);
            string BaseUrl_ = r.Get_AppSetting_BaseUrl(Company_ID_);
            // An empty stored URL leaves baseUrl unassigned here, so SendInvoices keeps its own
            // value.
            if (BaseUrl_ != "") si.baseUrl = BaseUrl_;
            return si;
        }

        protected override string Send_Invoice(long RowID_)
        {
            // A new, separately configured instance is built for each document. ErrDesc is
            // returned to the caller as the result text.
            TaxOperations.POS.SendInvoices si = New_SendInvoices(GN_Company_ID_);
            si.SendOneInvoice(InvoiceType_, RowID_);
            return si.ErrDesc;
        }

        protected override string Inquiry_Invoice(long RowID_)
        {
            TaxOperations.POS.SendInvoices si = New_SendInvoices(GN_Company_ID_);
            si.InquiryOneInvoicByReferenceId(InvoiceType_, RowID_);
            return si.ErrDesc;
        }

        protected override string Revoke_Invoice(long RowID_)
        {
            TaxOperations.POS.SendInvoices si = New_SendInvoices(GN_Company_ID_);
            si.RevokeOneInvoice(InvoiceType_, RowID_);
            return si.ErrDesc;
        }

        /// <summary>
        /// The row editor receives the company id, while the header editor below does not.
        /// </summary>
        protected override void Open_EditInvoiceD(long RowID_, BriveTra.General.Enums.FormMode formMode_)
        {
            FrmEditInvoiceD frm = new FrmEditInvoiceD();
            frm.InvoiceType_ = InvoiceType_;
            frm.RowID_ = RowID_;
            frm.GN_Company_ID_ = GN_Company_ID_;
            frm.formMode = formMode_;
            frm.CalledForm = this;
            frm.ShowDialog();
        }

        protected override void Open_EditInvoice(long RowID_, BriveTra.General.Enums.FormMode formMode_)
        {
            FrmEditInvoice frm = new FrmEditInvoice();
            frm.InvoiceType_ = InvoiceType_;
            frm.RowID_ = RowID_;
            frm.formMode = formMode_;
            frm.CalledForm = this;
            frm.ShowDialog();
        }

        protected override void Open_EditGN_AppSetting()
        {
            // Opens the settings for the list's current company as a modal dialog.
            FrmEditGN_AppSetting frm = new FrmEditGN_AppSetting();
            frm.GN_Company_ID_ = GN_Company_ID_;
            frm.ShowDialog();
        }

        /// <summary>
        /// تغییر وضعیت ارسال اسناد انتخاب شده با هم
        /// </summary>
        private void btnEditInvoiceBatch_Click(object sender, EventArgs e)
        {
            // Rows are sorted by grid index so that RowIDs_ and DocNos_ line up pairwise and
            // follow on-screen order rather than selection order. With nothing selected, no form
            // opens.
            var rows = dgvInvoiceH.SelectedRows.Cast<System.Windows.Forms.DataGridViewRow>().OrderBy(r => r.Index).ToList();
            if (rows.Count == 0) return;

            FrmEditInvoiceBatch_2 frm = new FrmEditInvoiceBatch_2();
            // The hidden RowID column is still present, so its cell value converts to the document
            // id.
            frm.RowIDs_ = rows.Select(r => Convert.ToInt64(r.Cells["RowID"].Value)).ToArray();
            frm.DocNos_ = rows.Select(r => Convert.ToString(r.Cells["DocNo"].Value)).ToArray();
            frm.InvoiceType_ = InvoiceType_;
            frm.CalledForm = this;
            frm.ShowDialog();
        }
    }
}
