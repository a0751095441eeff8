/*
 * Defines the fixed code lists used by the ERP data layer as enums nested in one holder class. The
 * lists cover the person, flight, invoice pattern, invoice group and electronic invoice kinds,
 * settlement and sale methods, send status, invoice type and counter names. Every member has an
 * explicit number, so the stored values come from these numbers and not from member order.
 */
namespace BriveTra.DBLayer.ERP
{
    /// <summary>
    /// کلاس مقادیر ثابت
    /// </summary>
    public class Enums
    {
        /// <summary>
        /// نوع شخص
        /// </summary>
        public enum TP_Fix_tob
        {
            /// <summary>
            /// Value 0 is the unknown member here and in most lists below, so a field that was
            /// never set (the enum default, 0) reads as unknown rather than as a real kind.
            /// </summary>
            نامشخص = 0
            , حقیقی = 1
            , حقوقی = 2
            , مشارکت_مدنی = 3
            , اتباع_غیر_ایرانی = 4
        }
        /// <summary>
        /// نوع پرواز
        /// </summary>
        public enum TP_Fix_ft
        {
            نامشخص = 0
            , پروازهای_داخلی = 1
            , پروازهای_خارجی= 2
        }
        /// <summary>
        /// الگوی صورت‌حساب
        /// </summary>
        public enum TP_Fix_inp
        {
            /// <summary>
            /// The numbers skip 9 and 10, so pattern eleven is stored as 11 and cannot be found by
            /// counting positions.
            /// </summary>
            نامشخص = 0
            , الگوی_اول_فروش = 1
            , الگوی_دوم_فروش_ارزی = 2
            , الگوی_سوم_صورت_حساب_طلا_جواهر_و_پلاتین = 3
            , الگوی_چهارم_قرارداد_پیمانکاری = 4
            , الگوی_پنجم_قبوض_خدماتی = 5
            , الگوی_ششم_بلیط_هواپیما = 6
            , الگوی_هفتم_صادرات = 7
            , الگوی_هشتم_بارنامه = 8
            , الگوی_یازدهم_بورس_اوراق_بهادار_مبتنی_بر_کالا = 11
        }
        /// <summary>
        /// گروه صورت‌حساب
        /// </summary>
        public enum TP_Fix_ins
        {
            نامشخص = 0
            , اصلی = 1
            , اصلاحی = 2
            , ابطالی = 3
            , برگشت_از_فروش = 4
        }
        /// <summary>
        /// نوع صورت‌حساب الکترونیکی
        /// </summary>
        public enum TP_Fix_inty
        {
            نامشخص = 0
            , صورتحساب_الکترونیکی_نوع_اول = 1
            , صورتحساب_الکترونیکی_نوع_دوم = 2
            , صورتحساب_الکترونیکی_نوع_سوم = 3
        }
        /// <summary>
        /// روش تسویه
        /// </summary>
        public enum TP_Fix_pmt
        {
            نامشخص = 0
            , چک = 1
            , تهاتر = 2
            , وجه_نقد = 3
            , پوز = 4
            , درگاه_پرداخت_اینترنتی = 5
            , کارت_به_کارت = 6
            , انتقال_به_حساب = 7
            , سایر = 8
        }
        /// <summary>
        /// نحوه فروش
        /// </summary>
        public enum TP_Fix_setm
        {
            نامشخص = 0
            , نقدی = 1
            , نسیه = 2
            , نقدی_نسیه = 3
        }
        /// <summary>
        /// No member has the value 0, so default(TP_Fix_SendStatus) is a number with no name; code
        /// that reads the status should set it explicitly.
        /// </summary>
        public enum TP_Fix_SendStatus
        {
            ارسال_نشده = 1
            , ارسال_شده_و_در_انتظار_استعلام = 2
            , نتیجه_استعلام_ارسال_موفق = 3
            , نتیجه_استعلام_ارسال_ناموفق = 4
        }
        /// <summary>
        /// Unlike the lists above, this one has no unknown member: 0 is the sale invoice itself.
        /// </summary>
        public enum InvoiceType
        {
            فاکتور_فروش = 0,
            فاکتور_برگشت_از_فروش = 1
        }
        public enum GN_Fix_CounterName
        {
            /// <summary>
            /// The only member, with value 1; GN_Counter takes a counter name as a plain int, so
            /// this value would be passed cast to int.
            /// </summary>
            سریال_صورتحساب_داخلی_حافظه_مالیاتی = 1
        }
    }
}
