/*
 * Fixed integer codes, held as enums nested in Enums, for invoice data: person categories, invoice
 * kinds such as original, corrective, cancelling and return of sale, sale patterns, payment and
 * settlement methods, a send-and-inquiry status and sale versus return-of-sale document codes.
 */
namespace BriveTra.DBLayer.POS
{
    public class Enums
    {

        #region Tuple_Enum
        /// <summary>
        /// GN_Counter keys its rows by an int counter-name id, and casting this member to int gives
        /// 1.
        /// </summary>
        public enum GN_Fix_CounterName
        {
            سریال_صورتحساب_داخلی_حافظه_مالیاتی = 1,
        }
        #endregion


        #region Sample_Enum
        #region invoice
        #region invoiceheader
        /// <summary>
        /// Every enum here except TP_Fix_SendStatus has a member with value 0, so default(T) and an
        /// unset field read as that member.
        /// </summary>
        public enum TP_Fix_tob
        {
            نامشخص = 0,
            حقیقی = 1,
            حقوقی = 2,
            مشارکت_مدنی = 3,
            اتباع_غیر_ایرانی = 4
        }
        public enum TP_Fix_ins
        {
            نامشخص = 0,
            اصلی = 1,
            اصلاحی = 2,
            ابطالی = 3,
            برگشت_از_فروش = 4
        }
        public enum TP_Fix_inp
        {
            نامشخص = 0,
            الگوی_اول_فروش = 1,
            الگوی_دوم_فروش_ارزی = 2,
            الگوی_سوم_صورت_حساب_طلا_جواهر_و_پلاتین = 3,
            الگوی_چهارم_قرارداد_پیمانکاری = 4,
            الگوی_پنجم_قبوض_خدماتی = 5,
            الگوی_ششم_بلیط_هواپیما = 6,
            الگوی_هفتم_صادرات = 7,
            الگوی_هشتم_بارنامه = 8,
            /// <summary>
            /// Values 9 and 10 have no member, so casting either to this enum gives an unnamed
            /// value and Enum.IsDefined returns false.
            /// </summary>
            الگوی_یازدهم_بورس_اوراق_بهادار_مبتنی_بر_کالا = 11
        }
        public enum TP_Fix_inty
        {
            نامشخص = 0,
            صورتحساب_الکترونیکی_نوع_اول = 1,
            صورتحساب_الکترونیکی_نوع_دوم = 2,
            صورتحساب_الکترونیکی_نوع_سوم = 3
        }
        public enum TP_Fix_ft
        {
            نامشخص = 0,
            پروازهای_داخلی = 1,
            پروازهای_خارجی = 2
        }
        public enum TP_Fix_setm
        {
            نامشخص = 0,
            نقدی = 1,
            نسیه = 2,
            نقدی_نسیه = 3
        }
        public enum TP_Fix_pmt
        {
            نامشخص = 0,
            چک = 1,
            تهاتر = 2,
            وجه_نقد = 3,
            پوز = 4,
            درگاه_پرداخت_اینترنتی = 5,
            کارت_به_کارت = 6,
            انتقال_به_حساب = 7,
            سایر = 8
        }
        /// <summary>
        /// Numbering starts at 1, so default(TP_Fix_SendStatus) is 0 and matches no member.
        /// </summary>
        public enum TP_Fix_SendStatus
        {
            ارسال_نشده = 1,
            ارسال_شده_و_در_انتظار_استعلام = 2,
            نتیجه_استعلام_ارسال_موفق = 3,
            نتیجه_استعلام_ارسال_ناموفق = 4,
        }

        #endregion
        #endregion
        #endregion

        public enum Fix_WhDocType2_ID
        {
            فاکتور_فروش = 21,
            /// <summary>
            /// In C# a leading zero does not make an octal literal, so 02 is simply 2.
            /// </summary>
            فاکتور_برگشت_از_فروش = 02,
        }

        public enum InvoiceType
        {
            /// <summary>
            /// 00 and 01 are 0 and 1, so فاکتور_فروش is the default value of InvoiceType.
            /// </summary>
            فاکتور_فروش = 00,
            فاکتور_برگشت_از_فروش = 01,
        }
    }
}
