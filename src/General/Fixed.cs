namespace BriveTra.General
{
    /// <summary>
    /// کدهای ثابت سند انبار و الگوی صورتحساب در پایگاه داده POS
    /// </summary>
    public static class Fixed
    {
        /// <summary>
        /// نوع سند (Fix_WhDocType2_ID)
        /// </summary>
        public static class WhDocType
        {
            public const int SL_Invoice = 21;
            public const int SL_InvoiceReturn = 2;
        }

        /// <summary>
        /// الگوی صورتحساب (TP_Fix_inp_ID)
        /// </summary>
        public static class TaxPayer_Inp
        {
            public const int None = 0;
            public const int Normal = 1;
            public const int Commission = 2;
            public const int Surface = 3;
            public const int Prize = 4;
            public const int Discount = 5;
            public const int Buyback = 6;
            public const int Service = 7;
            public const int VAT_zero_aircraft_Parts = 8;
            public const int Consignment = 11;
        }
    }
}
