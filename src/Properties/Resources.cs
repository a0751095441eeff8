using System.Drawing;

namespace BriveTra.Properties
{
    /// <summary>
    /// تصاویر دکمه‌ها؛ تصویر اصلی در دست نیست و جای آن یک تصویر خالی است
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap check21 => new Bitmap(21, 21);

        internal static Bitmap delete21 => new Bitmap(21, 21);
    }
}
