using System.Globalization;
using System.Text.RegularExpressions;

namespace FendebexLibrary
{
    /// <summary>
    /// خواندن امن مقادیر و یکسان‌سازی متن فارسی و عربی
    /// </summary>
    public class Validating
    {
        #region Values
        /// <summary>
        /// مقدار عددی؛ تهی، DBNull یا متن غیر عددی مقدار پیش‌فرض را برمی‌گرداند
        /// </summary>
        public static decimal GetNumericValue(object Value_, decimal DefaultValue_ = 0)
        {
            if (Value_ == null || Value_ == DBNull.Value) return DefaultValue_;
            if (Value_ is string Text_)
            {
                return decimal.TryParse(Text_.Trim(), NumberStyles.Number, CultureInfo.InvariantCulture, out decimal Result_) ? Result_ : DefaultValue_;
            }
            try
            {
                return Convert.ToDecimal(Value_, CultureInfo.InvariantCulture);
            }
            catch
            {
                return DefaultValue_;
            }
        }

        /// <summary>
        /// مقدار متنی؛ تهی یا DBNull مقدار پیش‌فرض را برمی‌گرداند
        /// </summary>
        public static string GetStringValue(object Value_, string DefaultValue_)
        {
            if (Value_ == null || Value_ == DBNull.Value) return DefaultValue_;
            return Convert.ToString(Value_, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// مقدار منطقی؛ تهی، DBNull یا مقدار نامعتبر مقدار پیش‌فرض را برمی‌گرداند
        /// </summary>
        public static bool GetBooleanValue(object Value_, bool DefaultValue_)
        {
            if (Value_ == null || Value_ == DBNull.Value) return DefaultValue_;
            try
            {
                return Convert.ToBoolean(Value_, CultureInfo.InvariantCulture);
            }
            catch
            {
                return DefaultValue_;
            }
        }
        #endregion

        #region Numbers
        /// <summary>
        /// آیا متن یک عدد است (با جداکننده هزارگان)
        /// </summary>
        public static bool Is_Numeric(string Value_)
        {
            return decimal.TryParse(Value_, NumberStyles.Number, CultureInfo.InvariantCulture, out _);
        }

        /// <summary>
        /// آیا متن فقط از رقم تشکیل شده است
        /// </summary>
        public static bool IsNumberString(string Value_)
        {
            return !string.IsNullOrEmpty(Value_) && Value_.All(c => c >= '0' && c <= '9');
        }

        /// <summary>
        /// نمایش عدد با جداکننده هزارگان؛ متن غیر عددی همان‌طور برمی‌گردد
        /// </summary>
        public static string ShowNumbersWithThousandSeperator(string Value_)
        {
            if (!decimal.TryParse(Value_, NumberStyles.Number, CultureInfo.InvariantCulture, out decimal Number_)) return Value_;
            return Number_.ToString("#,##0.##########", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// تبدیل ارقام فارسی و عربی به ارقام انگلیسی
        /// </summary>
        public static string PersianNumbersToEnglishNumber(string Value_)
        {
            if (Value_ == null) return Value_;
            char[] Chars_ = Value_.ToCharArray();
            for (int i = 0; i < Chars_.Length; i++)
            {
                if (Chars_[i] >= '\u06F0' && Chars_[i] <= '\u06F9') Chars_[i] = (char)('0' + Chars_[i] - '\u06F0');
                else if (Chars_[i] >= '\u0660' && Chars_[i] <= '\u0669') Chars_[i] = (char)('0' + Chars_[i] - '\u0660');
            }
            return new string(Chars_);
        }
        #endregion

        #region Text
        /// <summary>
        /// تبدیل چند فاصله پشت سر هم به یک فاصله
        /// </summary>
        public static string GetRemoveExtraBlank(string Value_)
        {
            return Regex.Replace(Value_, " {2,}", " ");
        }

        // ی فارسی، ي عربی، ى (الف مقصوره) و ک فارسی، ك عربی.
        // هر یک از شش شکل زیر یکی از ترکیب‌های سه شکل «ی» و دو شکل «ک» است، تا نامی که با هر صفحه‌کلیدی
        // ذخیره شده پیدا شود.
        private const char FarsiYe = '\u06CC', ArabicYe = '\u064A', AlefMaksura = '\u0649', FarsiKaf = '\u06A9', ArabicKaf = '\u0643';

        private static string Replace_Ye_Kaf(string Value_, char Ye_, char Kaf_)
        {
            if (Value_ == null) return Value_;
            return Value_.Replace(FarsiYe, Ye_).Replace(ArabicYe, Ye_).Replace(AlefMaksura, Ye_)
                         .Replace(FarsiKaf, Kaf_).Replace(ArabicKaf, Kaf_);
        }

        /// <summary>
        /// ی فارسی و ک فارسی
        /// </summary>
        public static string GetFarsi(string Value_) => Replace_Ye_Kaf(Value_, FarsiYe, FarsiKaf);

        /// <summary>
        /// ی فارسی و ك عربی
        /// </summary>
        public static string GetFarsi2(string Value_) => Replace_Ye_Kaf(Value_, FarsiYe, ArabicKaf);

        /// <summary>
        /// ى (الف مقصوره) و ک فارسی
        /// </summary>
        public static string GetFarsi3(string Value_) => Replace_Ye_Kaf(Value_, AlefMaksura, FarsiKaf);

        /// <summary>
        /// ي عربی و ك عربی
        /// </summary>
        public static string GetArabic(string Value_) => Replace_Ye_Kaf(Value_, ArabicYe, ArabicKaf);

        /// <summary>
        /// ي عربی و ک فارسی
        /// </summary>
        public static string GetArabic2(string Value_) => Replace_Ye_Kaf(Value_, ArabicYe, FarsiKaf);

        /// <summary>
        /// ى (الف مقصوره) و ك عربی
        /// </summary>
        public static string GetArabic3(string Value_) => Replace_Ye_Kaf(Value_, AlefMaksura, ArabicKaf);
        #endregion
    }
}
