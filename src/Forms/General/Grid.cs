/*
 * Renames DataGridView column headers using a fixed map from data column names to Persian
 * captions, formats decimal columns with digit grouping, and hides the RowID column. Set_Columns
 * works on whatever columns the grid holds when it is called, so it must run after the columns
 * exist, for example after a DataTable has been bound.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace BriveTra.Forms.General
{
    /// <summary>
    /// عنوان فارسی ستون‌های فهرست فاکتورها و ردیف‌های آن‌ها
    /// </summary>
    public static class Grid
    {
        /// <summary>
        /// Keys must match DataGridViewColumn.Name exactly under the default case-sensitive
        /// comparer. A column with no key keeps its current header text.
        /// </summary>
        private static readonly Dictionary<string, string> Captions_ = new Dictionary<string, string>
        {
            { "DocNo", "شماره" }, { "FDate", "تاریخ" },
            { "GN_Person_GN_Fix_PersonType_ID_Customer_C", "کد مشتری" }, { "GN_Person_GN_Fix_PersonType_ID_Customer_N", "مشتری" },
            { "SumItemTot", "جمع مبلغ کالاها" }, { "SumDiscountItemTot", "جمع تخفیف کالاها" }, { "SumTaxItemTot", "جمع مالیات کالاها" },
            { "SumInvoiceIncreaseTot", "اضافات" }, { "SumInvoiceDecreaseTot", "کسورات" },
            { "DiscountTot", "تخفیف" }, { "TaxTot", "مالیات" }, { "PayableTot", "قابل پرداخت" },
            { "TP_Fix_inty_ID_N", "نوع صورتحساب" }, { "TP_Fix_ins_ID_N", "موضوع صورتحساب" }, { "TP_Fix_inp_ID_N", "الگوی صورتحساب" },
            { "TP_Fix_SendStatus_ID_N", "وضعیت ارسال" }, { "TaxPayer_taxid", "شماره مالیاتی" }, { "TaxPayer_irtaxid", "شماره مالیاتی مرجع" },
            { "TaxPayer_UID", "شناسه ارسال" }, { "TaxPayer_ReferenceId", "شماره پیگیری" }, { "TaxPayer_IsRevoked", "ابطال شده" },
            { "RowDesc", "شرح" }, { "CM_Good_ID_N", "کالا" }, { "CM_MeasureUnit_ID_N", "واحد" },
            { "Quantity", "مقدار" }, { "UnitPrice", "فی" }, { "TotalPrice", "مبلغ" }, { "DiscountPercent", "درصد تخفیف" },
            { "TotalPriceAfterDiscount", "مبلغ پس از تخفیف" }, { "TaxPercent", "درصد مالیات" }
        };

        /// <summary>
        /// عنوان ستون‌ها، قالب اعداد و پنهان کردن کد ردیف
        /// </summary>
        public static void Set_Columns(DataGridView dgv_)
        {
            foreach (DataGridViewColumn col in dgv_.Columns)
            {
                if (Captions_.TryGetValue(col.Name, out string caption_)) col.HeaderText = caption_;
                // Only columns whose ValueType is exactly decimal are formatted, with up to four
                // decimals and no trailing zeros. For example, 1234567.5 shows as 1,234,567.5 and
                // 12.00000 shows as 12.
                if (col.ValueType == typeof(decimal)) col.DefaultCellStyle.Format = "#,##0.####";
                // Visibility is assigned on every column, so any column hidden earlier becomes
                // visible again unless it is named RowID. RowID stays in the grid, so its cells
                // can still be read, as the batch edit in FrmSendInvoices does.
                col.Visible = col.Name != "RowID";
            }
        }
    }
}
