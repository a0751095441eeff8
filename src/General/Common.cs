namespace BriveTra.General
{
    /// <summary>
    /// توابع عمومی محاسبات
    /// </summary>
    public static class Common
    {
        /// <summary>
        /// حذف اعشار مبلغ
        /// </summary>
        /// <param name="Value_">مبلغ</param>
        /// <param name="IsRound_">گرد کردن به جای حذف اعشار</param>
        /// <returns>مبلغ بدون اعشار؛ برای نمونه 458.7155 به 458</returns>
        public static decimal CutOff_Decimlas_As_Decimal(decimal Value_, bool IsRound_ = false)
        {
            return IsRound_ ? Math.Round(Value_) : Math.Truncate(Value_);
        }
    }
}
