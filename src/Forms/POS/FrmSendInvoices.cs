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
            this.Name = "FrmSendInvoices";
            this.Text = "ارسال اسناد فروش POS به سامانه مودیان";
        }

        /// <summary>
        /// نوع اسناد فهرست
        /// </summary>
        public Enums.Fix_WhDocType2_ID Fix_WhDocType2_ID_
        {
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
            return new[] { Enums.Fix_WhDocType2_ID.فاکتور_فروش, Enums.Fix_WhDocType2_ID.فاکتور_برگشت_از_فروش };
        }

        protected override DataTable InvoiceH_Table(long Company_ID_, int TP_Fix_SendStatus_ID_)
        {
            return new Reports().WhDocH(Company_ID_, (int)Fix_WhDocType2_ID_, chkFDate_1.Checked, chkFDate_2.Checked, txtFDate_1.Text, txtFDate_2.Text, TP_Fix_SendStatus_ID_, txtSearch.Text);
        }

        protected override DataTable InvoiceD_Table(long WhDocH_ID_)
        {
            return new Reports().WhDocD(WhDocH_ID_);
        }
    }
}
