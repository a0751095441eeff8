namespace BriveTra
{
    /// <summary>
    /// تنظیمات آغاز برنامه؛ net48 آن را خودکار نمی‌سازد
    /// </summary>
    internal static class ApplicationConfiguration
    {
        public static void Initialize()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
        }
    }
}
