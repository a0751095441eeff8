namespace BriveTra
{
    internal static class Program
    {
        /// <summary>
        ///  The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // To customize application configuration such as set high DPI settings or default font,
            // see https://aka.ms/applicationconfiguration.
            ApplicationConfiguration.Initialize();
            Application_Startup();
            Application.EnableVisualStyles();
            Application.Run(new Forms.General.FrmLogin());
        }
        private static void Application_Startup()
        {
            try
            {
                // Fixes number and date formatting on this thread to en-US rules, whatever the
                // machine's regional settings are.
                Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
                // If the ERP file cannot be read, the POS file is not read either, because the
                // exception skips the next line.
                General.PublicVariable.CnStringERP = System.IO.File.ReadAllText(Application.StartupPath + "\\CnStringERP.txt");
                General.PublicVariable.CnStringPOS = System.IO.File.ReadAllText(Application.StartupPath + "\\CnStringPOS.txt");
            }
            catch (Exception ex)
            {
                // The error is only shown, so the login form still opens with whatever connection
                // strings were set before the failure.
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }
    }
}
