/*
 * Supplies the ERP data and actions for the invoice-sending list. The invoice type selected in
 * cboInvoiceType routes every header and line query to the sales or return tables. Each send,
 * inquiry or revoke builds a fresh SendInvoices configured from the company's stored settings and
 * returns its ErrDesc to the base form. The form also opens the header, line and settings editors
 * for the current company and row.
 */
using BriveTra.DBLayer.ERP;
using System;
using System.Data;
using Enums = BriveTra.DBLayer.ERP.Enums;

namespace BriveTra.Forms.ERP
{
    /// <summary>
    /// فهرست فاکتورهای فروش و برگشت از فروش ERP و ردیف‌های فاکتور انتخاب شده
    /// </summary>
    public class FrmSendInvoices : General.FrmSendInvoicesBase
    {
        public FrmSendInvoices()
        {
            this.Name = "FrmSendInvoices";
            this.Text = "ارسال فاکتورهای ERP به سامانه مودیان";
        }

        /// <summary>
        /// نوع فاکتورهای فهرست
        /// </summary>
        public Enums.InvoiceType InvoiceType_
        {
            // Casts the selected combo item directly, so the combo must be filled from
            // InvoiceType_Items and have an item selected whenever a query or action runs.
            get { return (Enums.InvoiceType)cboInvoiceType.SelectedItem; }
        }

        protected override DataTable Company_Table()
        {
            return new Reports().GN_Company();
        }

        protected override DataTable TP_Fix_SendStatus_Table()
        {
            return new Reports().TP_Fix_SendStatus();
        }

        protected override Array InvoiceType_Items()
        {
            // Offers every member of Enums.InvoiceType, which is what the cast in InvoiceType_
            // relies on.
            return Enum.GetValues(typeof(Enums.InvoiceType));
        }

        protected override DataTable InvoiceH_Table(long GN_Company_ID_, int TP_Fix_SendStatus_ID_)
        {
            Reports r = new Reports();
            // The two checkboxes decide whether each date bound applies; the bounds are passed as
            // the typed text.
            return InvoiceType_ == Enums.InvoiceType.فاکتور_فروش
                ? r.SL_InvoiceH(GN_Company_ID_, chkFDate_1.Checked, chkFDate_2.Checked, txtFDate_1.Text, txtFDate_2.Text, TP_Fix_SendStatus_ID_)
                : r.SL_InvoiceReturnH(GN_Company_ID_, chkFDate_1.Checked, chkFDate_2.Checked, txtFDate_1.Text, txtFDate_2.Text, TP_Fix_SendStatus_ID_);
        }

        protected override DataTable InvoiceD_Table(long SL_InvoiceH_ID_)
        {
            Reports r = new Reports();
            return InvoiceType_ == Enums.InvoiceType.فاکتور_فروش
                ? r.SL_InvoiceD(SL_InvoiceH_ID_)
                : r.SL_InvoiceReturnD(SL_InvoiceH_ID_);
        }

        /// <summary>
        /// ارسال فاکتور با تنظیمات سامانه مودیان شرکت
        /// </summary>
        internal static TaxOperations.ERP.SendInvoices New_SendInvoices(long GN_Company_ID_)
        {
            Reports r = new Reports();
            TaxOperations.ERP.SendInvoices si = new TaxOperations.ERP.SendInvoices();
            si.MemoryID = r.Get_GN_AppSetting_MemoryID(GN_Company_ID_);
            si.PrivateKey = r.Get_GN_AppSetting_PrivateKey(GN_Company_ID_);
            si.s_pemFilePath = r.Get_GN_AppSetting_PrivateKeyFileName(GN_Company_ID_);
            si.PrivateKeyReadingMode = r.Get_GN_AppSetting_PrivateKeyReadingMode(GN_Company_ID_);
            string BaseUrl_ = r.Get_GN_AppSetting_BaseUrl(GN_Company_ID_);
            // An empty stored URL keeps whatever baseUrl SendInvoices starts with; only a
            // non-empty value replaces it.
            if (BaseUrl_ != "") si.baseUrl = BaseUrl_;
            return si;
        }

        protected override string Send_Invoice(long RowID_)
        {
            // A new sender per action means settings saved in the settings dialog apply to the
            // next action without reopening the list.
            TaxOperations.ERP.SendInvoices si = New_SendInvoices(GN_Company_ID_);
            si.SendOneInvoice(InvoiceType_, RowID_);
            return si.ErrDesc;
        }

        protected override string Inquiry_Invoice(long RowID_)
        {
            TaxOperations.ERP.SendInvoices si = New_SendInvoices(GN_Company_ID_);
            si.InquiryOneInvoicByReferenceId(InvoiceType_, RowID_);
            return si.ErrDesc;
        }

        protected override string Revoke_Invoice(long RowID_)
        {
            TaxOperations.ERP.SendInvoices si = New_SendInvoices(GN_Company_ID_);
            si.RevokeOneInvoice(InvoiceType_, RowID_);
            return si.ErrDesc;
        }

        /// <summary>
        /// The line editor receives the company ID and CalledForm; the header editor gets only
        /// CalledForm.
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
            // Opened without CalledForm, so saving settings does not refill the invoice grid.
            FrmEditGN_AppSetting frm = new FrmEditGN_AppSetting();
            frm.GN_Company_ID_ = GN_Company_ID_;
            frm.ShowDialog();
        }
    }
}
