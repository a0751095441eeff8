/*
 * Supplies the ERP-side loading and saving for the company tax-system settings dialog.
 * ShowRecordInfo fills the base form's controls from the company's GN_AppSetting row and its
 * economic number from GN_Company. Update_Database writes both back inside one transaction on the
 * ERP connection. The base form decides when each runs.
 */
using BriveTra.DBLayer.ERP;
using BriveTra.General;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace BriveTra.Forms.ERP
{
    /// <summary>
    /// تنظیمات سامانه مودیان یک شرکت ERP (GN_AppSetting) و کد اقتصادی آن (GN_Company)
    /// </summary>
    public class FrmEditGN_AppSetting : General.FrmEditGN_AppSettingBase
    {
        protected override void ShowRecordInfo()
        {
            Reports r = new Reports();
            DataTable dt = r.GN_AppSetting(GN_Company_ID_);
            // Controls are filled only when a settings row exists; otherwise they keep their
            // designer defaults and the combo stays unselected.
            if (dt.Rows.Count > 0)
            {
                txtMemoryID.Text = FendebexLibrary.Validating.GetStringValue(dt.Rows[0]["MemoryID"], "");
                txtPrivateKey.Text = FendebexLibrary.Validating.GetStringValue(dt.Rows[0]["PrivateKey"], "");
                txtPrivateKeyFileName.Text = FendebexLibrary.Validating.GetStringValue(dt.Rows[0]["PrivateKeyFileName"], "");
                // A missing or non-numeric reading mode becomes 0, the first combo entry; a number
                // outside the combo's items makes SelectedIndex throw, and the base Load handler
                // shows that as a message.
                cboPrivateKeyReadingMode.SelectedIndex = Convert.ToInt32(FendebexLibrary.Validating.GetNumericValue(dt.Rows[0]["PrivateKeyReadingMode"], 0));
                txtBaseUrl.Text = FendebexLibrary.Validating.GetStringValue(dt.Rows[0]["BaseUrl"], "");
            }

            dt = r.GN_Company(GN_Company_ID_);
            if (dt.Rows.Count > 0)
            {
                txtEconomicNumber.Text = FendebexLibrary.Validating.GetStringValue(dt.Rows[0]["EconomicNumber"], "");
            }
        }

        protected override bool Update_Database()
        {
            bool functionReturnValue = false;
            PublicVariable.LastErr_ = "";
            SqlConnection conn = new SqlConnection(PublicVariable.CnStringERP);

            try
            {
                conn.Open();
                SqlTransaction tran = conn.BeginTransaction();
                Operations o = new Operations(tran, conn);

                // Both updates share one transaction and the commit runs only when both return
                // true; && skips the economic-number update if the settings update fails. The key
                // text is saved untrimmed, unlike the other fields.
                if (o.Update_GN_AppSetting(GN_Company_ID_, txtMemoryID.Text.Trim(), txtPrivateKey.Text, txtBaseUrl.Text.Trim(),
                        cboPrivateKeyReadingMode.SelectedIndex, txtPrivateKeyFileName.Text.Trim())
                    && o.Update_GN_Company_EconomicNumber(GN_Company_ID_, txtEconomicNumber.Text.Trim()))
                {
                    tran.Commit();
                    functionReturnValue = true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

            // Closing a connection whose transaction was never committed discards its changes, so
            // a failed save leaves both tables as they were.
            if (conn.State == ConnectionState.Open) conn.Close();

            // LastErr_ was cleared at the start, so only text set during this save is shown,
            // including after an exception message.
            if (functionReturnValue == false)
                MessageBox.Show(PublicVariable.LastErr_);

            return functionReturnValue;
        }
    }
}
