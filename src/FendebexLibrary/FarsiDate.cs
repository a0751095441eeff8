using System.Globalization;

namespace FendebexLibrary
{
    /// <summary>
    /// تاریخ شمسی به شکل 1402/05/12
    /// </summary>
    public static class FarsiDate
    {
        private static readonly PersianCalendar Calendar_ = new PersianCalendar();

        /// <summary>
        /// بررسی تاریخ شمسی؛ برای تاریخ درست رشته خالی و در غیر این صورت شرح خطا
        /// </summary>
        public static string Test_Date(string FDate_)
        {
            string[] Parts_ = (FDate_ ?? "").Split('/');
            if (Parts_.Length != 3
                || !int.TryParse(Parts_[0], out int Year_)
                || !int.TryParse(Parts_[1], out int Month_)
                || !int.TryParse(Parts_[2], out int Day_))
            {
                return "تاریخ باید به شکل 1402/05/12 باشد";
            }
            if (Year_ < 1 || Year_ > 9378 || Month_ < 1 || Month_ > 12 || Day_ < 1 || Day_ > Calendar_.GetDaysInMonth(Year_, Month_))
            {
                return "تاریخ معتبر نیست";
            }
            return "";
        }

        /// <summary>
        /// تبدیل تاریخ شمسی به میلادی به شکل 2023/08/03
        /// </summary>
        public static string En_Date(string FDate_)
        {
            string Err_ = Test_Date(FDate_);
            if (Err_ != "") throw new FormatException(Err_ + ": " + FDate_);
            string[] Parts_ = FDate_.Split('/');
            DateTime Date_ = Calendar_.ToDateTime(int.Parse(Parts_[0]), int.Parse(Parts_[1]), int.Parse(Parts_[2]), 0, 0, 0, 0);
            return Date_.ToString("yyyy/MM/dd", CultureInfo.InvariantCulture);
        }
    }
}
