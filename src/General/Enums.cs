namespace BriveTra.General
{
    /// <summary>
    /// مقادیر ثابت عمومی
    /// </summary>
    public class Enums
    {
        /// <summary>
        /// حالت فرم
        /// </summary>
        public enum FormMode
        {
            نمایش = 0,
            افزودن = 1,
            ویرایش = 2
        }
    }
}
