namespace TaxCollectData.Sample.Fendebex
{
    /// <summary>
    /// اطلاعات مشترک صورتحسابی که برای ارسال آماده می‌شود
    /// </summary>
    public static class PublicVariables
    {
        public static string MemoryID = "";
        public static string PrivateKey = "";
        public static TaxInvoiceHeader TaxInvoiceHeader_ = new TaxInvoiceHeader();
        public static TaxInvoiceBody TaxInvoiceBody_ = new TaxInvoiceBody();
        public static TaxInvoicePayment TaxInvoicePayment_ = new TaxInvoicePayment();
    }

    /// <summary>
    /// سربرگ صورتحساب
    /// </summary>
    public class TaxInvoiceHeader
    {
        public int Inty;
        public int Inp;
        public int Ins;
        public string Tins = "";
        public int Tob;
        public decimal Tprdis;
        public decimal Tvam;
        public decimal Todam;
        public decimal Tbill;
        public int Setm;
    }

    /// <summary>
    /// ردیف‌های صورتحساب
    /// </summary>
    public class TaxInvoiceBody
    {
    }

    /// <summary>
    /// پرداخت صورتحساب
    /// </summary>
    public class TaxInvoicePayment
    {
    }
}
