/*
 * Edits the tax-system fields of one POS sales or sales-return document header, identified by
 * RowID_. InvoiceH_Table and TP_Fix_Table supply the header row and the lookup tables from the POS
 * Reports. Update_Database saves the values that Code_, Text_, Number_ and Checked_ read by field
 * name. After a successful save it hands InvoiceType_ and RowID_ to SendInvoices for the
 * recalculation step.
 */
using BriveTra.DBLayer.POS;
using BriveTra.General;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using Enums = BriveTra.DBLayer.POS.Enums;

namespace BriveTra.Forms.POS
{
    /// <summary>
    /// ویرایش اطلاعات مودیان سربرگ سند فروش یا برگشت از فروش POS
    /// </summary>
    public class FrmEditInvoice : General.FrmEditInvoiceBase
    {
        /// <summary>
        /// FrmSendInvoices sets this before ShowDialog. It is passed unchanged to the recalculation
        /// after a save, so it must match the document's real type.
        /// </summary>
        public Enums.InvoiceType InvoiceType_;

        protected override DataTable InvoiceH_Table()
        {
            return new Reports().WhDocH(RowID_);
        }

        protected override DataTable TP_Fix_Table(string TableName_)
        {
            Reports r = new Reports();
            // Any name not listed here, including a misspelled one, falls through to the
            // TP_Fix_pmt rows instead of failing.
            switch (TableName_)
            {
                case "TP_Fix_inty": return r.TP_Fix_inty();
                case "TP_Fix_ins": return r.TP_Fix_ins();
                case "TP_Fix_inp": return r.TP_Fix_inp("");
                case "TP_Fix_setm": return r.TP_Fix_setm();
                case "TP_Fix_ft": return r.TP_Fix_ft();
                default: return r.TP_Fix_pmt();
            }
        }

        /// <summary>
        /// ذخیره در یک تراکنش و سپس محاسبه دوباره مبالغ مالیاتی سند، همان‌گونه که پیش از ارسال انجام می‌شود
        /// </summary>
        protected override bool Update_Database()
        {
            bool functionReturnValue = false;
            PublicVariable.LastErr_ = "";
            SqlConnection conn = new SqlConnection(PublicVariable.CnStringPOS);

            try
            {
                conn.Open();
                SqlTransaction tran = conn.BeginTransaction();
                Operations o = new Operations(tran, conn);

                // The arguments are positional: the six TP_Fix codes, then the TaxPayer texts and
                // numbers, the revoked flag, irtaxid and CashAmount. Many of them share a type, so
                // swapping two would still compile but store values in the wrong fields. The
                // transaction commits only when this call returns true.
                if (o.Update_WhDocH(RowID_,
                    Code_("TP_Fix_inty_ID"), Code_("TP_Fix_inp_ID"), Code_("TP_Fix_ft_ID"),
                    Code_("TP_Fix_setm_ID"), Code_("TP_Fix_pmt_ID"), Code_("TP_Fix_ins_ID"),
                    Text_("TaxPayer_sbc"), Text_("TaxPayer_bbc"), Text_("TaxPayer_bpn"), Text_("TaxPayer_scln"),
                    Text_("TaxPayer_scc"), Text_("TaxPayer_crn"), Text_("TaxPayer_cdcn"), Text_("TaxPayer_cdcd"),
                    Text_("TaxPayer_billid"), Number_("TaxPayer_cap"), Number_("TaxPayer_insp"), Number_("TaxPayer_Tax17"),
                    Text_("TaxPayer_iinn"), Text_("TaxPayer_acn"), Text_("TaxPayer_trmn"), Text_("TaxPayer_trn"),
                    Text_("TaxPayer_pcn"), Text_("TaxPayer_pid"), Text_("TaxPayer_pdt"), Number_("TaxPayer_pv"),
                    Checked_("TaxPayer_IsRevoked"), Text_("TaxPayer_irtaxid"), Number_("CashAmount")))
                {
                    tran.Commit();
                    functionReturnValue = true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

            // The connection is closed before the recalculation below, which opens its own work
            // outside this transaction.
            if (conn.State == ConnectionState.Open) conn.Close();

            // The recalculation runs only after a successful commit. Its outcome does not change
            // the value returned, and the saved header stays committed whatever it does.
            if (functionReturnValue == false)
                MessageBox.Show(PublicVariable.LastErr_);
            else
                new TaxOperations.POS.SendInvoices().Update_Database_SendOneInvoice_BeforeSend(InvoiceType_, RowID_);

            return functionReturnValue;
        }
    }
}
