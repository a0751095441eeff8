namespace BriveTra.General
{
    /// <summary>
    /// مقادیر عمومی برنامه
    /// </summary>
    public static class PublicVariable
    {
        /// <summary>
        /// رشته اتصال به پایگاه داده ERP، از فایل CnStringERP.txt
        /// </summary>
        public static string CnStringERP = "";

        /// <summary>
        /// رشته اتصال به پایگاه داده POS، از فایل CnStringPOS.txt
        /// </summary>
        public static string CnStringPOS = "";

        /// <summary>
        /// آخرین خطای رخ داده
        /// </summary>
        public static string LastErr_ = "";

        /// <summary>
        /// زمان انتظار دستورات تغییری (ثانیه)
        /// </summary>
        public static int CommandTimeout_Execute = 300;

        /// <summary>
        /// زمان انتظار گزارش‌ها (ثانیه)
        /// </summary>
        public static int CommandTimeout_Reports = 300;
    }
}
