/*
 * Loads one sales or sales-return invoice, looks up its company's settings, and writes tax data
 * into the static Fendebex PublicVariables objects. SendOneInvoice picks a query pair by
 * InvoiceType and takes the company ID from the first header row. It then reads MemoryID and
 * PrivateKey for that company and creates fresh header, body and payment objects before filling
 * header fields. The enums in the second partial supply the integer codes written into those
 * fields.
 */
using System.Data;

namespace BriveTra.TaxOperations
{
    public partial class ___SendInvoiceToTax
    {
        /// <summary>
        /// Any exception from the queries or conversions is caught and shown in a message box
        /// instead of being passed to the caller.
        /// </summary>
        public string SendOneInvoice(Int64 InvoiceHeader_ID_, InvoiceType InvoiceType_)
        {
            string result = "";
            try
            {
                DBLayer.ERP.Reports dbL = new DBLayer.ERP.Reports();
                DataTable dt_InvoiceH = new DataTable();
                DataTable dt_InvoiceD = new DataTable();
                // The -1 remains when the header table has no rows, and it is still passed to the
                // settings query.
                Int64 GN_Company_ID = -1;
                string MemoryID = "";
                string PrivateKey = "";
                // Only the two InvoiceType members have cases. Any other value leaves both tables
                // empty, so the header block below is skipped.
                switch(InvoiceType_)
                {
                    case InvoiceType.فاکتور_فروش:
                        dt_InvoiceH = dbL.SL_InvoiceH(InvoiceHeader_ID_);
                        dt_InvoiceD = dbL.SL_InvoiceD(InvoiceHeader_ID_);
                        break;
                    case InvoiceType.فاکتور_برگشت_از_فروش:
                        dt_InvoiceH = dbL.SL_InvoiceReturnH(InvoiceHeader_ID_);
                        dt_InvoiceD = dbL.SL_InvoiceReturnD(InvoiceHeader_ID_);
                        break;
                }
                if (dt_InvoiceH.Rows.Count > 0)
                {
                    // Only the first header row is read, so its company is taken to be the whole
                    // invoice's company.
                    GN_Company_ID = Convert.ToInt64(dt_InvoiceH.Rows[0]["GN_Company_ID"]);
                }
                var dt_AppSetting = dbL.GN_AppSetting(GN_Company_ID);
                if (dt_AppSetting.Rows.Count > 0)
                {
                    // With no settings row, both values keep their initial empty strings and are
                    // still written to the shared state below.
                    MemoryID = Convert.ToString(dt_AppSetting.Rows[0]["MemoryID"]);
                    PrivateKey = Convert.ToString(dt_AppSetting.Rows[0]["PrivateKey"]);
                }
                TaxCollectData.Sample.Fendebex.PublicVariables.MemoryID = MemoryID;
                TaxCollectData.Sample.Fendebex.PublicVariables.PrivateKey = PrivateKey;
                // The new instances replace those left by an earlier call, so no field values
                // carry over. Because the state is static, overlapping calls would overwrite each
                // other's data.
                TaxCollectData.Sample.Fendebex.PublicVariables.TaxInvoiceHeader_ = new TaxCollectData.Sample.Fendebex.TaxInvoiceHeader();
                TaxCollectData.Sample.Fendebex.PublicVariables.TaxInvoiceBody_ = new TaxCollectData.Sample.Fendebex.TaxInvoiceBody();
                TaxCollectData.Sample.Fendebex.PublicVariables.TaxInvoicePayment_ = new TaxCollectData.Sample.Fendebex.TaxInvoicePayment();
                if (dt_InvoiceH.Rows.Count > 0)
                {
                    // Inty, Inp, Tob and Setm are fixed codes and do not come from invoice data.
                    // Each of them is 1 here.
                    TaxCollectData.Sample.Fendebex.PublicVariables.TaxInvoiceHeader_.Inty = (int)inty.صورتحساب_الکترونیکی_نوع_اول;
                    TaxCollectData.Sample.Fendebex.PublicVariables.TaxInvoiceHeader_.Inp = (int)inp.الگوی_اول_فروش;
                    // For example, InvoiceType 1 gives Ins 4 (return from sale), and InvoiceType 0
                    // gives Ins 1.
                    TaxCollectData.Sample.Fendebex.PublicVariables.TaxInvoiceHeader_.Ins = (int)(InvoiceType_ == InvoiceType.فاکتور_برگشت_از_فروش ? ins.برگشت_از_فروش : ins.اصلی);
                    TaxCollectData.Sample.Fendebex.PublicVariables.TaxInvoiceHeader_.Tins = Convert.ToString(dt_InvoiceH.Rows[0]["EconomicNumber"]);
                    TaxCollectData.Sample.Fendebex.PublicVariables.TaxInvoiceHeader_.Tob = (int)Tob.حقیقی;
                    // Convert.ToDecimal throws on a DBNull column value, and the catch block below
                    // handles it.
                    TaxCollectData.Sample.Fendebex.PublicVariables.TaxInvoiceHeader_.Tprdis = Convert.ToDecimal(dt_InvoiceH.Rows[0]["SumItemTot"]);
                    TaxCollectData.Sample.Fendebex.PublicVariables.TaxInvoiceHeader_.Tvam = Convert.ToDecimal(dt_InvoiceH.Rows[0]["SumTaxItemTot"]);
                    TaxCollectData.Sample.Fendebex.PublicVariables.TaxInvoiceHeader_.Todam = Convert.ToDecimal(dt_InvoiceH.Rows[0]["TaxTot"]);
                    TaxCollectData.Sample.Fendebex.PublicVariables.TaxInvoiceHeader_.Tbill = Convert.ToDecimal(dt_InvoiceH.Rows[0]["PayableTot"]);
                    TaxCollectData.Sample.Fendebex.PublicVariables.TaxInvoiceHeader_.Setm = (int)setm.نقدی;
                    
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
            return result;

        }
    }
    partial class ___SendInvoiceToTax
    {
        /// <summary>
        /// The numeric values pick the case in SendOneInvoice: 0 is a sales invoice and 1 is a
        /// sales return.
        /// </summary>
        public enum InvoiceType
        {
            فاکتور_فروش = 0,
            فاکتور_برگشت_از_فروش = 1,
        }
        /// <summary>
        /// The enums from here down hold integer codes that are cast to int when written to the
        /// header. Only some members are used.
        /// </summary>
        public enum inty
        {
            صورتحساب_الکترونیکی_نوع_اول = 1,
            صورتحساب_الکترونیکی_نوع_دوم = 2,
            صورتحساب_الکترونیکی_نوع_سوم = 3,
        }
        public enum inp
        {
            الگوی_اول_فروش = 1,
            الگوی_دوم_فروش_ارزی= 2,
            الگوی_سوم_طلا_جواهر_پلاتین = 3,
            الگوی_چهارم_قرارداد_پیمانکاری = 4,
            الگوی_پنجم_قبوض_خدماتی = 5,
            الگوی_ششم_بلیط_هواپیما = 6,
            الگوی_هفتم_صادرات = 7,
        }
        public enum ins
        { 
            اصلی = 1,
            اصلاحی = 2,
            ابطالی = 3,
            برگشت_از_فروش = 4,
        }
        public enum Tob
        {
            حقیقی = 1,
            حقوقی = 2,
            مشارکت_مدنی = 3,
            اتباع_غیر_ایرانی = 4,
        }
        public enum setm
        {
            نقدی = 1,
            نسیه = 2,
            نقدی_نسیه = 3,
        }
    }
}
