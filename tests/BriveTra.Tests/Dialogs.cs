using System.Reflection;
using System.Windows.Forms;

namespace BriveTra.Tests
{
    /// <summary>
    /// Runs a step of a form the way a user would and closes every window that opens meanwhile
    /// (message boxes and other modal dialogs), telling which opened: its type, and a message box's text.
    /// Answer_, where given, gets each dialog first, to fill it in and press its buttons.
    /// </summary>
    internal static class Dialogs
    {
        public static List<string> Run(Action action_, Action<Form> Answer_ = null)
        {
            var opened = new List<string>();
            var before = Application.OpenForms.Cast<Form>().ToList();
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (before.Contains(f) || !f.Visible || !f.Modal) continue;
                    var text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    opened.Add(text != null ? (string)text.GetValue(f) : f.GetType().FullName);
                    before.Add(f);
                    Answer_?.Invoke(f);
                    if (f.Visible) f.Close();
                }
            };
            timer.Start();
            try
            {
                action_();
                Application.DoEvents();
            }
            finally
            {
                timer.Stop();
                timer.Dispose();
            }
            return opened;
        }

        public static T Find<T>(Control parent_, string name_) where T : Control
        {
            return (T)parent_.Controls.Find(name_, true).Single();
        }
    }
}
