/*
 * Loads and saves one company's tax-system settings in the POS database: memory identifier,
 * private key text and file name, key reading mode, base URL and economic code. ShowRecordInfo
 * fills the controls from the Reports.AppSettings query for GN_Company_ID_. Update_Database writes
 * the same controls back through Operations.Update_AppSettings, inside a transaction on a new
 * connection to PublicVariable.CnStringPOS.
 */
using BriveTra.DBLayer.POS;
using BriveTra.General;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace BriveTra.Forms.POS
{
    /// <summary>
    /// تنظیمات سامانه مودیان یک شرکت POS (AppSettings)
    /// </summary>
    public class FrmEditGN_AppSetting : General.FrmEditGN_AppSettingBase
    {
        protected override void ShowRecordInfo()
        {
            DataTable dt = new Reports().AppSettings(GN_Company_ID_);
            // When the query returns no row, the controls keep what they already held. Only the
            // first row is read.
            if (dt.Rows.Count > 0)
            {
                txtMemoryID.Text = FendebexLibrary.Validating.GetStringValue(dt.Rows[0]["UniqueIdentifierOfTaxMemory"], "");
                txtPrivateKey.Text = FendebexLibrary.Validating.GetStringValue(dt.Rows[0]["TaxPayersSystemPrivateKey"], "");
                txtPrivateKeyFileName.Text = FendebexLibrary.Validating.GetStringValue(dt.Rows[0]["TaxPayersSystemPrivateKeyFileName"], "");
                // The stored mode is used directly as the combo index, with 0 as the fallback
                // value. It must lie between 0 and the item count minus one, or the assignment
                // throws.
                cboPrivateKeyReadingMode.SelectedIndex = Convert.ToInt32(FendebexLibrary.Validating.GetNumericValue(dt.Rows[0]["TaxPayersSystemPrivateKeyReadingMode"], 0));
                txtBaseUrl.Text = FendebexLibrary.Validating.GetStringValue(dt.Rows[0]["TaxPayersSystemBaseUrl"], "");
                txtEconomicNumber.Text = FendebexLibrary.Validating.GetStringValue(dt.Rows[0]["TaxPayersSystemEconomicCode"], "");
            }
        }

        protected override bool Update_Database()
        {
            bool functionReturnValue = false;
            // Clearing the value stops a message left by an earlier operation from being shown if
            // this save fails.
            PublicVariable.LastErr_ = "";
            SqlConnection conn = new SqlConnection(PublicVariable.CnStringPOS);

            try
            {
                conn.Open();
                SqlTransaction tran = conn.BeginTransaction();
                Operations o = new Operations(tran, conn);

                // Text fields are trimmed, but the private key is passed exactly as typed, so its
                // line breaks and spacing are kept. The combo index is saved as the reading mode,
                // which mirrors ShowRecordInfo. The commit happens only when this call returns
                // true.
                if (o.Update_AppSettings(GN_Company_ID_, txtMemoryID.Text.Trim(), txtPrivateKey.Text, txtBaseUrl.Text.Trim(),
                        cboPrivateKeyReadingMode.SelectedIndex, txtPrivateKeyFileName.Text.Trim(), txtEconomicNumber.Text.Trim()))
                {
                    tran.Commit();
                    functionReturnValue = true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

            // The connection is closed whether the save succeeded, returned false or threw.
            if (conn.State == ConnectionState.Open) conn.Close();

            // A false result also shows LastErr_, even when an exception message has already been
            // displayed.
            if (functionReturnValue == false)
                MessageBox.Show(PublicVariable.LastErr_);

            return functionReturnValue;
        }
    }
}
