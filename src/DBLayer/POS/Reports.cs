/*
 * Reads data from the POS SQL Server database: application settings per company, a user lookup by
 * login name and password, companies, document headers and lines with their lookup captions,
 * currencies, fixed lookup tables and per-document sums. All methods except Get_New_CounterValue
 * follow one pattern. Each opens a new connection from PublicVariable.CnStringPOS, builds a SELECT
 * text starting with SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED and binds parameters. It
 * then reads a scalar through Validating or fills a DataTable through a SqlDataAdapter. Any
 * exception is shown in a MessageBox and not rethrown, so the method returns whatever its result
 * variable holds then, normally its starting value. Get_New_CounterValue instead runs GN_Counter
 * inside a transaction and commits only on a non-empty result.
 */
#nullable disable

using System;
using System.Data.SqlClient;
using System.Data;
using System.Windows.Forms;

using FendebexLibrary;

using BriveTra.DBLayer.POS;
using BriveTra.General;

namespace BriveTra.DBLayer.POS
{
    /// <summary>
    /// Has no fields and no constructor, so an instance can be created anywhere and its methods
    /// called in any order. Each call opens and closes its own connection and reads the database
    /// afresh; the only shared state touched is PublicVariable.LastErr_, cleared by
    /// Get_New_CounterValue.
    /// </summary>
    class Reports
    {
        /// <summary>
        /// Returns EXE_Version from the AppSettings row whose RowID is 1, not from a row chosen by
        /// company. On any exception the empty string it started with is returned, the same as a
        /// missing value after GetStringValue's empty fallback.
        /// </summary>
        public string Get_AppSetting_EXE_Version()
        {
            // Starts as an empty string so that a failed read hands back "" rather than null.
            string return_ = "";

            // The connection is created empty and given its string inside the try block. A failure
            // in Open is then caught and reported like any query error.
            SqlConnection cnn = new SqlConnection();

            try
            {
                cnn.ConnectionString = PublicVariable.CnStringPOS;
                cnn.Open();

                SqlCommand sql_command = new SqlCommand();
                string strsql = "";
                // READ UNCOMMITTED lets the read go ahead without waiting on locks held by
                // writers, at the cost of possibly seeing rows from transactions that later roll
                // back. The SET is sent in the same batch, so it is in force for the SELECT that
                // follows.
                strsql += " SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED; \n";
                strsql += "SELECT A.EXE_Version\n";
                strsql += "FROM AppSettings A\n";
                // WHERE (1 = 1) is a neutral anchor, so every real condition after it can start
                // with AND. The same shape is used in every query of this class.
                strsql += "WHERE (1 = 1)\n";
                strsql += "AND (A.RowID = 1)\n";

                sql_command.CommandText = strsql;
                sql_command.CommandType = CommandType.Text;
                sql_command.Connection = cnn;
                // CommandTimeout counts seconds. Every query here uses the same reports timeout
                // from PublicVariable.
                sql_command.CommandTimeout = PublicVariable.CommandTimeout_Reports;
                // ExecuteScalar returns the first column of the first row. It returns null when no
                // row matches and DBNull when the column is NULL, and each of these goes to
                // GetStringValue together with the empty-string fallback.
                return_ = Validating.GetStringValue(sql_command.ExecuteScalar(), "");
            }
            catch (Exception ex)
            {
                // The message is shown but the exception is not rethrown, so a caller cannot tell
                // a failed read from an empty setting. Both end as "".
                MessageBox.Show(ex.Message);
            }
            finally
            {
                // If Open itself threw, State is still Closed and nothing is done here. Otherwise
                // Close returns the connection to the ADO.NET pool when pooling is on.
                if (cnn.State == ConnectionState.Open)
                {
                    cnn.Close();
                }
            }

            return return_;
        }

        /// <summary>
        /// Same query shape as Get_AppSetting_EXE_Version, but reads the column
        /// EXE_Version_BriveTraPayerSys, also from the row with RowID 1. Reading both version
        /// columns takes two separate round trips.
        /// </summary>
        public string Get_AppSetting_EXE_Version_BriveTraPayerSys()
        {
            string return_ = "";

            SqlConnection cnn = new SqlConnection();

            try
            {
                cnn.ConnectionString = PublicVariable.CnStringPOS;
                cnn.Open();

                SqlCommand sql_command = new SqlCommand();
                string strsql = "";
                strsql += " SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED; \n";
                strsql += "SELECT A.EXE_Version_BriveTraPayerSys\n";
                strsql += "FROM AppSettings A\n";
                strsql += "WHERE (1 = 1)\n";
                strsql += "AND (A.RowID = 1)\n";

                sql_command.CommandText = strsql;
                sql_command.CommandType = CommandType.Text;
                sql_command.Connection = cnn;
                sql_command.CommandTimeout = PublicVariable.CommandTimeout_Reports;
                // Converted through GetStringValue with an empty-string fallback, exactly as in
                // the method above, so NULL and a missing row 1 give the same result.
                return_ = Validating.GetStringValue(sql_command.ExecuteScalar(), "");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                if (cnn.State == ConnectionState.Open)
                {
                    cnn.Close();
                }
            }

            return return_;
        }

        /// <summary>
        /// Reads UniqueIdentifierOfTaxMemory for one company and returns it as text. Unlike the
        /// version readers, the row is chosen by Company_ID; the alias MemoryID only renames the
        /// result column.
        /// </summary>
        public string Get_AppSetting_MemoryID(long Company_ID_)
        {
            string return_ = "";

            SqlConnection cnn = new SqlConnection();

            try
            {
                cnn.ConnectionString = PublicVariable.CnStringPOS;
                cnn.Open();

                SqlCommand sql_command = new SqlCommand();
                string strsql = "";
                strsql += " SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED; \n";
                strsql += "SELECT A.UniqueIdentifierOfTaxMemory AS MemoryID\n";
                strsql += "FROM AppSettings A\n";
                strsql += "WHERE (1 = 1)\n";
                // There is no ORDER BY. If several AppSettings rows share the Company_ID, the
                // scalar comes from whichever row the server returns first; if there is none,
                // ExecuteScalar yields null.
                strsql += "AND (A.Company_ID = @Company_ID)\n";
                sql_command.CommandText = strsql;
                sql_command.CommandType = CommandType.Text;
                sql_command.Connection = cnn;
                sql_command.CommandTimeout = PublicVariable.CommandTimeout_Reports;
                // AddWithValue infers the parameter type from the C# long, so Company_ID is sent
                // as bigint.
                sql_command.Parameters.AddWithValue("@Company_ID", Company_ID_);
                return_ = Validating.GetStringValue(sql_command.ExecuteScalar(), "");
            }
            catch (Exception ex)
            {
                // A failed connection or query leaves return_ at "". Callers therefore see the
                // same value for an error, a missing company row and an empty column.
                MessageBox.Show(ex.Message);
            }
            finally
            {
                if (cnn.State == ConnectionState.Open)
                {
                    cnn.Close();
                }
            }

            return return_;
        }

        /// <summary>
        /// Reads TaxPayersSystemPrivateKey of one company as a string. It uses the same Company_ID
        /// filter, first-row choice and error handling as Get_AppSetting_MemoryID.
        /// </summary>
        public string Get_AppSetting_PrivateKey(long Company_ID_)
        {
            string return_ = "";

            SqlConnection cnn = new SqlConnection();

            try
            {
                cnn.ConnectionString = PublicVariable.CnStringPOS;
                cnn.Open();

                SqlCommand sql_command = new SqlCommand();
                string strsql = "";
                strsql += " SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED; \n";
                strsql += "SELECT A.TaxPayersSystemPrivateKey AS PrivateKey\n";
                strsql += "FROM AppSettings A\n";
                strsql += "WHERE (1 = 1)\n";
                strsql += "AND (A.Company_ID = @Company_ID)\n";
                sql_command.CommandText = strsql;
                sql_command.CommandType = CommandType.Text;
                sql_command.Connection = cnn;
                sql_command.CommandTimeout = PublicVariable.CommandTimeout_Reports;
                sql_command.Parameters.AddWithValue("@Company_ID", Company_ID_);
                // The stored value passes through GetStringValue with an empty fallback, so an
                // empty result means no row, a NULL column or a failed read.
                return_ = Validating.GetStringValue(sql_command.ExecuteScalar(), "");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                if (cnn.State == ConnectionState.Open)
                {
                    cnn.Close();
                }
            }

            return return_;
        }

        /// <summary>
        /// Reads TaxPayersSystemPrivateKeyFileName of one company. It sits beside the key and its
        /// reading mode as separate columns of the same AppSettings row, each fetched by its own
        /// method and round trip.
        /// </summary>
        public string Get_AppSetting_PrivateKeyFileName(long Company_ID_)
        {
            string return_ = "";

            SqlConnection cnn = new SqlConnection();

            try
            {
                cnn.ConnectionString = PublicVariable.CnStringPOS;
                cnn.Open();

                SqlCommand sql_command = new SqlCommand();
                string strsql = "";
                strsql += " SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED; \n";
                strsql += "SELECT A.TaxPayersSystemPrivateKeyFileName AS PrivateKeyFileName\n";
                strsql += "FROM AppSettings A\n";
                strsql += "WHERE (1 = 1)\n";
                strsql += "AND (A.Company_ID = @Company_ID)\n";
                sql_command.CommandText = strsql;
                sql_command.CommandType = CommandType.Text;
                sql_command.Connection = cnn;
                sql_command.CommandTimeout = PublicVariable.CommandTimeout_Reports;
                sql_command.Parameters.AddWithValue("@Company_ID", Company_ID_);
                // Same conversion and fallback as the other string getters. Only the selected
                // column differs.
                return_ = Validating.GetStringValue(sql_command.ExecuteScalar(), "");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                if (cnn.State == ConnectionState.Open)
                {
                    cnn.Close();
                }
            }

            return return_;
        }

        /// <summary>
        /// Reads TaxPayersSystemBaseUrl of one company as a string, with the same single-row,
        /// first-match and error behaviour as the other per-company getters.
        /// </summary>
        public string Get_AppSetting_BaseUrl(long Company_ID_)
        {
            string return_ = "";

            SqlConnection cnn = new SqlConnection();

            try
            {
                cnn.ConnectionString = PublicVariable.CnStringPOS;
                cnn.Open();

                SqlCommand sql_command = new SqlCommand();
                string strsql = "";
                strsql += " SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED; \n";
                strsql += "SELECT A.TaxPayersSystemBaseUrl AS BaseUrl\n";
                strsql += "FROM AppSettings A\n";
                strsql += "WHERE (1 = 1)\n";
                strsql += "AND (A.Company_ID = @Company_ID)\n";
                sql_command.CommandText = strsql;
                sql_command.CommandType = CommandType.Text;
                sql_command.Connection = cnn;
                sql_command.CommandTimeout = PublicVariable.CommandTimeout_Reports;
                sql_command.Parameters.AddWithValue("@Company_ID", Company_ID_);
                // An empty string back from this method means no row, a NULL column or a read that
                // failed and was reported in a MessageBox.
                return_ = Validating.GetStringValue(sql_command.ExecuteScalar(), "");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                if (cnn.State == ConnectionState.Open)
                {
                    cnn.Close();
                }
            }

            return return_;
        }

        /// <summary>
        /// Reads TaxPayersSystemPrivateKeyReadingMode of one company as an int.
        /// </summary>
        public int Get_AppSetting_PrivateKeyReadingMode(long Company_ID_)
        {
            // An exception leaves this starting 0. The fallback handed to GetNumericValue below is
            // -1, so the two cases reach the caller as different numbers.
            int return_ = 0;

            SqlConnection cnn = new SqlConnection();

            try
            {
                cnn.ConnectionString = PublicVariable.CnStringPOS;
                cnn.Open();

                SqlCommand sql_command = new SqlCommand();
                string strsql = "";
                strsql += " SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED; \n";
                strsql += "SELECT A.TaxPayersSystemPrivateKeyReadingMode AS PrivateKeyReadingMode\n";
                strsql += "FROM AppSettings A\n";
                strsql += "WHERE (1 = 1)\n";
                strsql += "AND (A.Company_ID = @Company_ID)\n";
                sql_command.CommandText = strsql;
                sql_command.CommandType = CommandType.Text;
                sql_command.Connection = cnn;
                sql_command.CommandTimeout = PublicVariable.CommandTimeout_Reports;
                sql_command.Parameters.AddWithValue("@Company_ID", Company_ID_);
                // The numeric result of GetNumericValue is cast to int before it is returned.
                return_ = (int)Validating.GetNumericValue(sql_command.ExecuteScalar(), -1);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                if (cnn.State == ConnectionState.Open)
                {
                    cnn.Close();
                }
            }

            return return_;
        }

        /// <summary>
        /// Finds the RowID of an active UserInfo row whose login name and password both match the
        /// given values. -1 is both the starting value returned on an exception and the fallback
        /// handed to GetNumericValue.
        /// </summary>
        public long Get_SC_UserInfo_RowID(string UserLoginName_, string UserLoginPassword_)
        {
            long return_ = -1;

            SqlConnection cnn = new SqlConnection();

            try
            {
                cnn.ConnectionString = PublicVariable.CnStringPOS;
                cnn.Open();

                SqlCommand sql_command = new SqlCommand();
                string strsql = "";
                strsql += " SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED; \n";
                strsql += "SELECT A.RowID\n";
                strsql += "FROM UserInfo A\n";
                strsql += "WHERE (1 = 1)\n";
                // IsActive = 1 keeps deactivated users out even when their name and password
                // match.
                strsql += "AND (A.IsActive = 1)\n";

                // Each credential is compared against seven spellings: the text as given plus the
                // results of Validating's GetFarsi, GetFarsi2, GetFarsi3, GetArabic, GetArabic2
                // and GetArabic3. The name must equal any one of its seven and, independently, the
                // password any one of its seven, so a name in one spelling and a password in
                // another still match.
                strsql += "and ((A.UserLoginName = @UserLoginName) \n";
                strsql += "or (A.UserLoginName = @UserLoginName_Farsi)\n";
                strsql += "or (A.UserLoginName = @UserLoginName_Farsi2)\n";
                strsql += "or (A.UserLoginName = @UserLoginName_Farsi3)\n";
                strsql += "or (A.UserLoginName = @UserLoginName_Arabic)\n";
                strsql += "or (A.UserLoginName = @UserLoginName_Arabic2)\n";
                strsql += "or (A.UserLoginName = @UserLoginName_Arabic3))\n";

                // The outer parentheses around each OR group are needed. Without them AND binds
                // tighter than OR, and the IsActive and name tests would only guard the first
                // password comparison.
                strsql += "and ((A.UserLoginPassword = @UserLoginPassword)\n";
                strsql += "or (A.UserLoginPassword = @UserLoginPassword_Farsi)\n";
                strsql += "or (A.UserLoginPassword = @UserLoginPassword_Farsi2)\n";
                strsql += "or (A.UserLoginPassword = @UserLoginPassword_Farsi3)\n";
                strsql += "or (A.UserLoginPassword = @UserLoginPassword_Arabic)\n";
                strsql += "or (A.UserLoginPassword = @UserLoginPassword_Arabic2)\n";
                strsql += "or (A.UserLoginPassword = @UserLoginPassword_Arabic3))\n";

                strsql += "\n";
                sql_command.CommandText = strsql;
                sql_command.CommandType = CommandType.Text;
                sql_command.Connection = cnn;
                sql_command.CommandTimeout = PublicVariable.CommandTimeout_Reports;

                // Each of the fourteen placeholders above gets exactly one binding here. Adding a
                // spelling means adding both an OR line and a binding, or the server reports an
                // undeclared variable.
                sql_command.Parameters.AddWithValue("@UserLoginName", UserLoginName_);
                sql_command.Parameters.AddWithValue("@UserLoginName_Farsi", Validating.GetFarsi(UserLoginName_));
                sql_command.Parameters.AddWithValue("@UserLoginName_Farsi2", Validating.GetFarsi2(UserLoginName_));
                sql_command.Parameters.AddWithValue("@UserLoginName_Farsi3", Validating.GetFarsi3(UserLoginName_));
                sql_command.Parameters.AddWithValue("@UserLoginName_Arabic", Validating.GetArabic(UserLoginName_));
                sql_command.Parameters.AddWithValue("@UserLoginName_Arabic2", Validating.GetArabic2(UserLoginName_));
                sql_command.Parameters.AddWithValue("@UserLoginName_Arabic3", Validating.GetArabic3(UserLoginName_));

                sql_command.Parameters.AddWithValue("@UserLoginPassword", UserLoginPassword_);
                sql_command.Parameters.AddWithValue("@UserLoginPassword_Farsi", Validating.GetFarsi(UserLoginPassword_));
                sql_command.Parameters.AddWithValue("@UserLoginPassword_Farsi2", Validating.GetFarsi2(UserLoginPassword_));
                sql_command.Parameters.AddWithValue("@UserLoginPassword_Farsi3", Validating.GetFarsi3(UserLoginPassword_));
                sql_command.Parameters.AddWithValue("@UserLoginPassword_Arabic", Validating.GetArabic(UserLoginPassword_));
                sql_command.Parameters.AddWithValue("@UserLoginPassword_Arabic2", Validating.GetArabic2(UserLoginPassword_));
                sql_command.Parameters.AddWithValue("@UserLoginPassword_Arabic3", Validating.GetArabic3(UserLoginPassword_));

                // With no ORDER BY, if more than one active user matches, the RowID of whichever
                // row the server returns first is used.
                return_ = (long)Validating.GetNumericValue(sql_command.ExecuteScalar(), -1);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                if (cnn.State == ConnectionState.Open)
                {
                    cnn.Close();
                }
            }

            return return_;
        }

        /// <summary>
        /// Lists RowID and RowName of the active companies in ascending RowID order. An empty table
        /// comes back both when no company is active and when the read fails.
        /// </summary>
        public DataTable Company()
        {
            DataTable return_ = new System.Data.DataTable();

            SqlConnection cnn = new SqlConnection();

            try
            {
                // The adapter is created before Open. Fill uses the connection already opened and
                // leaves it open, so the finally block still has to close it.
                SqlDataAdapter Adapter = new SqlDataAdapter();
                cnn.ConnectionString = PublicVariable.CnStringPOS;
                cnn.Open();

                SqlCommand sql_command = new SqlCommand();
                string strsql = "";
                strsql += " SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED; \n";
                strsql += "SELECT A.RowID\n";
                strsql += ",A.RowName\n";

                strsql += "FROM Company A\n";
                strsql += "WHERE (1=1)\n";
                // IsActive is compared with the string 'True', which SQL Server converts to 1 when
                // compared with a bit column.
                strsql += "AND (A.IsActive = 'True')\n";
                strsql += "ORDER BY RowID ASC\n";

                sql_command.CommandText = strsql;
                sql_command.CommandType = CommandType.Text;
                sql_command.Connection = cnn;
                sql_command.CommandTimeout = PublicVariable.CommandTimeout_Reports;
                Adapter.SelectCommand = sql_command;
                // Fill creates one DataTable column per selected name. Renaming a column or alias
                // in the SQL therefore changes the column names that code reading this table must
                // use.
                Adapter.Fill(return_);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                if (cnn.State == ConnectionState.Open)
                {
                    cnn.Close();
                }
            }

            return return_;
        }

        /// <summary>
        /// Returns every Company column for one RowID, plus TaxPayersSystemEconomicCode from that
        /// company's AppSettings.
        /// </summary>
        public DataTable Company(long RowID_)
        {
            DataTable return_ = new System.Data.DataTable();

            SqlConnection cnn = new SqlConnection();

            try
            {
                SqlDataAdapter Adapter = new SqlDataAdapter();
                cnn.ConnectionString = PublicVariable.CnStringPOS;
                cnn.Open();

                SqlCommand sql_command = new SqlCommand();
                string strsql = "";
                strsql += " SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED; \n";
                strsql += "SELECT A.*\n";
                strsql += ",APS.TaxPayersSystemEconomicCode\n";

                strsql += "FROM Company A\n";
                // LEFT JOIN keeps the company row when it has no AppSettings row, leaving the
                // economic code NULL. A company with two AppSettings rows would come back twice.
                strsql += "LEFT JOIN AppSettings APS ON A.RowID = APS.Company_ID\n";
                strsql += "WHERE (1=1)\n";
                strsql += "AND (A.RowID = @RowID)\n";

                sql_command.CommandText = strsql;
                sql_command.CommandType = CommandType.Text;
                sql_command.Connection = cnn;
                sql_command.CommandTimeout = PublicVariable.CommandTimeout_Reports;
                sql_command.Parameters.AddWithValue("@RowID", RowID_);
                Adapter.SelectCommand = sql_command;
                // An unknown RowID gives an empty table rather than an error, so callers must
                // check Rows.Count before reading Rows[0].
                Adapter.Fill(return_);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                if (cnn.State == ConnectionState.Open)
                {
                    cnn.Close();
                }
            }

            return return_;
        }

        /// <summary>
        /// Returns the tax-system columns of a company's AppSettings in one table: economic code,
        /// memory ID, private key, key reading mode, key file name and base URL. These are the same
        /// values the getters above read one at a time, here in one round trip.
        /// </summary>
        public DataTable AppSettings(long Company_ID_)
        {
            DataTable return_ = new System.Data.DataTable();

            SqlConnection cnn = new SqlConnection();

            try
            {
                SqlDataAdapter Adapter = new SqlDataAdapter();
                cnn.ConnectionString = PublicVariable.CnStringPOS;
                cnn.Open();

                SqlCommand sql_command = new SqlCommand();
                string strsql = "";
                strsql += " SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED; \n";
                strsql += "SELECT A.RowID\n";
                strsql += ",A.TaxPayersSystemEconomicCode\n";
                strsql += ",A.UniqueIdentifierOfTaxMemory\n";
                strsql += ",A.TaxPayersSystemPrivateKey\n";
                strsql += ",A.TaxPayersSystemPrivateKeyReadingMode\n";
                strsql += ",A.TaxPayersSystemPrivateKeyFileName\n";
                strsql += ",A.TaxPayersSystemBaseUrl\n";

                strsql += "FROM AppSettings A\n";
                strsql += "WHERE (1=1)\n";
                strsql += "AND (A.Company_ID = @Company_ID)\n";

                sql_command.CommandText = strsql;
                sql_command.CommandType = CommandType.Text;
                sql_command.Connection = cnn;
                sql_command.CommandTimeout = PublicVariable.CommandTimeout_Reports;
                sql_command.Parameters.AddWithValue("@Company_ID", Company_ID_);
                Adapter.SelectCommand = sql_command;
                // An empty table means either no settings row for the company or a failed read.
                // Reading Rows[0] needs a row-count check first.
                Adapter.Fill(return_);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                if (cnn.State == ConnectionState.Open)
                {
                    cnn.Close();
                }
            }

            return return_;
        }

        /// <summary>
        /// Loads one document header by RowID with its person's code, name, economic code, type ID
        /// and caption, TaxPayer_bid and postal code, plus the captions of its inty, inp and ins
        /// lookup IDs.
        /// </summary>
        public DataTable WhDocH(long RowID_)
        {
            DataTable return_ = new System.Data.DataTable();

            SqlConnection cnn = new SqlConnection();

            try
            {
                SqlDataAdapter Adapter = new SqlDataAdapter();
                cnn.ConnectionString = PublicVariable.CnStringPOS;
                cnn.Open();

                SqlCommand sql_command = new SqlCommand();
                string strsql = "";
                strsql += " SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED; \n";
                strsql += "SELECT A.*\n";
                // The aliases add _C and _N suffixes after the ID name, so the row carries both
                // the header's Person_ID and the person's code and name.
                strsql += ",P.RowCode AS Person_ID_C\n";
                strsql += ",P.RowName AS Person_ID_N\n";
                strsql += ",P.EconomicCode\n";
                strsql += ",P.TP_Fix_tob_ID\n";
                strsql += ",TOB.Caption AS TP_Fix_tob_ID_N\n";
                strsql += ",P.TaxPayer_bid\n";
                strsql += ",P.Postalcode\n";
                strsql += ",INTY.Caption AS TP_Fix_inty_ID_N\n";
                strsql += ",INP.Caption AS TP_Fix_inp_ID_N\n";
                strsql += ",INS.Caption AS TP_Fix_ins_ID_N\n";
                strsql += "FROM WhDocH A\n";
                // All joins are LEFT, so a header whose person or lookup IDs are missing or
                // unmatched still comes back, with NULLs in the joined columns. The TOB join goes
                // through the person's TP_Fix_tob_ID, not the header's.
                strsql += "LEFT JOIN Person P ON A.Person_ID = P.RowID\n";
                strsql += "LEFT JOIN TP_Fix_tob TOB ON P.TP_Fix_tob_ID = TOB.RowID\n";
                strsql += "LEFT JOIN TP_Fix_inty INTY ON A.TP_Fix_inty_ID = INTY.RowID\n";
                strsql += "LEFT JOIN TP_Fix_inp INP ON A.TP_Fix_inp_ID = INP.RowID\n";
                strsql += "LEFT JOIN TP_Fix_ins INS ON A.TP_Fix_ins_ID = INS.RowID\n";
                strsql += "WHERE (1=1)\n";
                strsql += "AND (A.RowID = @RowID)\n";

                sql_command.CommandText = strsql;
                sql_command.CommandType = CommandType.Text;
                sql_command.Connection = cnn;
                sql_command.CommandTimeout = PublicVariable.CommandTimeout_Reports;
                sql_command.Parameters.AddWithValue("@RowID", RowID_);
                Adapter.SelectCommand = sql_command;
                // Filtering by RowID yields one row for an existing header and an empty table
                // otherwise.
                Adapter.Fill(return_);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                if (cnn.State == ConnectionState.Open)
                {
                    cnn.Close();
                }
            }

            return return_;
        }

        /// <summary>
        /// Loads all lines of one header with each good's and measure unit's CodeInTaxSystem and
        /// name, and the line currency's ISO 4217 alphabetic code.
        /// </summary>
        public DataTable WhDocD_For_TaxPayer(long WhDocH_ID_)
        {
            DataTable return_ = new System.Data.DataTable();

            SqlConnection cnn = new SqlConnection();

            try
            {
                SqlDataAdapter Adapter = new SqlDataAdapter();
                cnn.ConnectionString = PublicVariable.CnStringPOS;
                cnn.Open();

                SqlCommand sql_command = new SqlCommand();
                string strsql = "";
                strsql += " SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED; \n";
                strsql += "SELECT A.*\n";
                strsql += ",G.CodeInTaxSystem AS CM_Good_CodeInTaxSystem\n";
                strsql += ",G.RowName AS CM_Good_ID_N\n";
                strsql += ",MU.CodeInTaxSystem AS CM_MeasureUnit_CodeInTaxSystem\n";
                strsql += ",MU.RowName AS CM_MeasureUnit_ID_N\n";
                strsql += ",CUR.ISO_4217_AlphabeticCode\n";
                strsql += "FROM WhDocD A\n";
                strsql += "LEFT JOIN Good G ON A.Good_ID = G.RowID\n";
                strsql += "LEFT JOIN MeasureUnit MU ON A.MeasureUnit_ID = MU.RowID\n";
                // A line without a currency, or with an unmatched one, keeps its row and gets NULL
                // in ISO_4217_AlphabeticCode.
                strsql += "LEFT JOIN GN_Currencies CUR ON A.GN_Currencies_ID = CUR.RowID\n";
                strsql += "WHERE (1 = 1)\n";
                strsql += "AND (A.WhDocH_ID = @WhDocH_ID)\n";
                // Lines are ordered by SortIndex here, while WhDocD below orders by A.SortInDocH.
                strsql += "ORDER BY SortIndex ASC\n";

                sql_command.CommandText = strsql;
                sql_command.CommandType = CommandType.Text;
                sql_command.Connection = cnn;
                sql_command.CommandTimeout = PublicVariable.CommandTimeout_Reports;
                sql_command.Parameters.AddWithValue("@WhDocH_ID", WhDocH_ID_);

                Adapter.SelectCommand = sql_command;
                // A header with no lines gives an empty table, the same result as a failed read
                // after its MessageBox.
                Adapter.Fill(return_);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                if (cnn.State == ConnectionState.Open)
                {
                    cnn.Close();
                }
            }

            return return_;
        }

        /// <summary>
        /// Gets the next counter value for a company and counter name through GN_Counter, inside
        /// one transaction on one connection. Returns it as text, or an empty string when
        /// GN_Counter produces none or an exception occurs.
        /// </summary>
        public string Get_New_CounterValue(int GN_Company_ID_, int GN_Fix_CounterName_ID_)
        {
            string return_ = "";

            // LastErr_ is shared through PublicVariable and cleared at the start of every call, so
            // a message left by an earlier call is not taken as this call's.
            PublicVariable.LastErr_ = "";

            SqlConnection cnn = new SqlConnection(PublicVariable.CnStringPOS);

            try
            {
                cnn.Open();
                // The transaction and the connection are handed to GN_Counter together. While a
                // local transaction is open, SqlClient refuses commands on this connection that do
                // not carry it, so GN_Counter's commands have to run under this transaction.
                SqlTransaction sqlTran = cnn.BeginTransaction();

                GN_Counter gn_counter = new GN_Counter(sqlTran, cnn);

                return_ = gn_counter.Get_New_CounterValue(GN_Company_ID_, GN_Fix_CounterName_ID_);

                // An empty value is treated as failure: the method returns at once without Commit,
                // and the finally block still runs.
                if (return_ == "")
                {
                    return return_;
                }

                // Commit is reached only after GN_Counter has produced a non-empty value.
                sqlTran.Commit();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                // Closing also rolls back the transaction when it was not committed.
                if (cnn.State == ConnectionState.Open)
                {
                    cnn.Close();
                }
            }

            return return_;
        }

        /// <summary>
        /// Lists headers of one company and one document type in one send status. Results can be
        /// limited to a date range and a word search, and each row carries totals, tax-system IDs,
        /// person code and name, and captions. Rows are ordered by FDate and then RowID, so headers
        /// sharing a date keep a fixed order.
        /// </summary>
        public DataTable WhDocH(long Company_ID_, int Fix_WhDocType2_ID_, bool IsFilterFDate_1_, bool IsFilterFDate_2_, string FDate_1_, string FDate_2_, int TP_Fix_SendStatus_ID_, string searchValue)
        {
            DataTable return_ = new System.Data.DataTable();

            SqlConnection cnn = new SqlConnection();

            try
            {
                SqlDataAdapter Adapter = new SqlDataAdapter();
                cnn.ConnectionString = PublicVariable.CnStringPOS;
                cnn.Open();

                SqlCommand sql_command = new SqlCommand();
                string strsql = "";
                strsql += " SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED; \n";
                strsql += "SELECT A.RowID\n";
                strsql += ",A.DocNo\n";
                strsql += ",A.FDate\n";
                // Stored totals are returned under other names (SumItemTot, SumDiscountItemTot,
                // TaxTot, PayableTot and so on). Code reading the table must use these aliases,
                // not the stored column names.
                strsql += ",A.QuantityInUnitPrice AS SumItemTot\n";
                strsql += ",A.TotalDiscountPriceItems AS SumDiscountItemTot\n";
                strsql += ",A.TotalTaxPriceItems AS SumTaxItemTot\n";
                strsql += ",A.TotalIncreasePrice AS SumInvoiceIncreaseTot\n";
                strsql += ",A.TotalDecreasePrice AS SumInvoiceDecreaseTot\n";
                strsql += ",A.DiscountPrice AS DiscountTot\n";
                strsql += ",A.TaxPrice AS TaxTot\n";
                strsql += ",A.PayablePrice AS PayableTot\n";
                strsql += ",A.TaxPayer_taxid\n";
                strsql += ",A.TaxPayer_irtaxid\n";
                strsql += ",A.TaxPayer_UID\n";
                strsql += ",A.TaxPayer_ReferenceId\n";
                strsql += ",A.RowDesc\n";
                // ISNULL makes a header whose revoked flag was never set read as 'False' instead
                // of NULL.
                strsql += ",ISNULL(A.TaxPayer_IsRevoked, 'False') AS TaxPayer_IsRevoked\n";
                strsql += ",P.RowCode AS GN_Person_GN_Fix_PersonType_ID_Customer_C\n";
                strsql += ",P.RowName AS GN_Person_GN_Fix_PersonType_ID_Customer_N\n";
                strsql += ",INTY.Caption AS TP_Fix_inty_ID_N\n";
                strsql += ",INS.Caption AS TP_Fix_ins_ID_N\n";
                strsql += ",INP.Caption AS TP_Fix_inp_ID_N\n";
                strsql += ",FSS.Caption AS TP_Fix_SendStatus_ID_N\n";

                strsql += "\n";
                strsql += "FROM WhDocH A\n";
                strsql += "LEFT JOIN Person P ON A.Person_ID = P.RowID\n";
                strsql += "LEFT JOIN TP_Fix_inty INTY ON A.TP_Fix_inty_ID = INTY.RowID\n";
                strsql += "LEFT JOIN TP_Fix_inp INP ON A.TP_Fix_inp_ID = INP.RowID\n";
                strsql += "LEFT JOIN TP_Fix_ins INS ON A.TP_Fix_ins_ID = INS.RowID\n";
                strsql += "LEFT JOIN TP_Fix_SendStatus FSS ON A.TP_Fix_SendStatus_ID = FSS.RowID\n";

                strsql += "\n";
                strsql += "WHERE (1=1)\n";
                strsql += "AND (A.Company_ID = @Company_ID)\n";
                strsql += "AND (A.Fix_WhDocType2_ID = @Fix_WhDocType2_ID)\n";
                // A NULL TP_Fix_SendStatus_ID counts as status 1. Passing 1 therefore returns both
                // headers set to 1 and headers whose status was never set.
                strsql += "AND (ISNULL(A.TP_Fix_SendStatus_ID,1) = @TP_Fix_SendStatus_ID)\n";

                // Each date bound is added only when its flag is true, so with both flags false no
                // date filter applies. Both bounds are inclusive: equal FDate_1 and FDate_2 select
                // the rows whose FDate equals that value.
                if (IsFilterFDate_1_)
                {
                    strsql += "AND (A.FDate >= @FDate_1)\n";
                }

                if (IsFilterFDate_2_)
                {
                    strsql += "AND (A.FDate <= @FDate_2)\n";
                }

                // A null searchValue makes Trim throw, so the method ends in the MessageBox with
                // an empty table. Otherwise the text is trimmed, passed through
                // GetRemoveExtraBlank and split on single spaces, one piece per word.
                searchValue = searchValue.Trim();
                searchValue = Validating.GetRemoveExtraBlank(searchValue);
                string[] SearchValues_ = searchValue.Split(' ');

                // Each word adds its own AND group. Its ORs cover document number, date,
                // description, person code and name, the four captions and the payable price, so a
                // row must contain every word, each in any of those columns. For "105 Ali" the
                // groups use @SearchValue_0 = "105" and @SearchValue_1 = "Ali", and a row matches
                // if 105 appears in, say, DocNo and Ali in the person's name.
                if (searchValue.Trim().Length > 0)
                {
                    for (int i = 0; i < SearchValues_.Length; i++)
                    {
                        strsql += "AND \n";
                        strsql += "( \n";
                        // DocNo and PayablePrice are cast to NVARCHAR so LIKE can find digits
                        // inside them. The words travel as parameters, yet %, _ and [ inside a
                        // word still act as LIKE wildcards.
                        strsql += $"   (CAST(A.DocNo AS NVARCHAR(255))  LIKE N'%' + @SearchValue_{i} + '%') \n";
                        strsql += $"OR (A.FDate  LIKE N'%' + @SearchValue_{i} + '%') \n";
                        strsql += $"OR (A.RowDesc LIKE N'%' + @SearchValue_{i} + '%')  \n";
                        strsql += $"OR (P.RowCode LIKE N'%' + @SearchValue_{i} + '%')  \n";
                        strsql += $"OR (P.RowName LIKE N'%' + @SearchValue_{i} + '%')  \n";
                        strsql += $"OR (INTY.Caption LIKE N'%' + @SearchValue_{i} + '%')  \n";
                        strsql += $"OR (INS.Caption LIKE N'%' + @SearchValue_{i} + '%')  \n";
                        strsql += $"OR (INP.Caption LIKE N'%' + @SearchValue_{i} + '%')  \n";
                        strsql += $"OR (FSS.Caption LIKE N'%' + @SearchValue_{i} + '%')  \n";
                        strsql += $"OR (CAST(A.PayablePrice AS NVARCHAR(255))  LIKE N'%' + @SearchValue_{i} + '%') \n";
                        strsql += ") \n";
                    }
                }

                strsql += "ORDER BY A.FDate ASC, A.ROWID ASC\n";

                sql_command.CommandText = strsql;
                sql_command.CommandType = CommandType.Text;
                sql_command.Connection = cnn;
                sql_command.CommandTimeout = PublicVariable.CommandTimeout_Reports;

                sql_command.Parameters.AddWithValue("@Company_ID", Company_ID_);
                sql_command.Parameters.AddWithValue("@Fix_WhDocType2_ID", Fix_WhDocType2_ID_);
                sql_command.Parameters.AddWithValue("@TP_Fix_SendStatus_ID", TP_Fix_SendStatus_ID_);
                // Both date parameters are bound even when their clauses were left out; the server
                // accepts a parameter the text never references.
                sql_command.Parameters.AddWithValue("@FDate_1", FDate_1_);
                sql_command.Parameters.AddWithValue("@FDate_2", FDate_2_);

                // This condition and loop mirror those that built the SQL, so placeholders and
                // bindings pair up one to one.
                if (searchValue.Trim().Length > 0)
                {
                    for (int i = 0; i < SearchValues_.Length; i++)
                    {
                        sql_command.Parameters.AddWithValue($"@SearchValue_{i}", SearchValues_[i]);
                    }
                }

                Adapter.SelectCommand = sql_command;
                // A status, type or company with no headers gives an empty table; so does a failed
                // read, after its MessageBox.
                Adapter.Fill(return_);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                if (cnn.State == ConnectionState.Open)
                {
                    cnn.Close();
                }
            }

            return return_;
        }

        /// <summary>
        /// Lists the lines of one header for display: RowID, quantity, unit price, totals, discount
        /// and tax figures, description, good name and measure-unit name, ordered by SortInDocH.
        /// </summary>
        public DataTable WhDocD(long WhDocH_ID_)
        {
            DataTable return_ = new System.Data.DataTable();

            SqlConnection cnn = new SqlConnection();

            try
            {
                SqlDataAdapter Adapter = new SqlDataAdapter();
                cnn.ConnectionString = PublicVariable.CnStringPOS;
                cnn.Open();

                SqlCommand sql_command = new SqlCommand();
                string strsql = "";
                strsql += " SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED; \n";
                strsql += "SELECT A.RowID\n";
                // Quantity comes from InputValue when the header's Fix_WhDocType1_ID is 1 and from
                // OutputValue when it is 2. Any other value, or a line whose header is not found,
                // falls through the CASE with no ELSE, and Quantity is NULL.
                strsql += ",CASE WHEN H.Fix_WhDocType1_ID = 1 THEN A.InputValue \n";
                strsql += "WHEN H.Fix_WhDocType1_ID = 2 THEN A.OutputValue \n";
                strsql += "END AS Quantity\n";
                strsql += ",A.UnitPrice\n";
                // The aliases shift meaning against the stored names. Stored QuantityInUnitPrice
                // is returned as TotalPrice, and stored TotalPrice as PayableTot.
                strsql += ",A.QuantityInUnitPrice AS TotalPrice\n";
                strsql += ",A.DiscountPercent\n";
                strsql += ",A.DiscountPrice AS DiscountTot\n";
                strsql += ",A.TotalPriceAfterDiscount\n";
                strsql += ",A.TaxPercent\n";
                strsql += ",A.TaxPrice AS TaxTot\n";
                strsql += ",A.TotalPrice AS PayableTot\n";
                strsql += ",A.RowDesc\n";
                strsql += ",G.RowName AS CM_Good_ID_N\n";
                strsql += ",MU.RowName AS CM_MeasureUnit_ID_N\n";
                strsql += "FROM WhDocD A\n";
                strsql += "LEFT JOIN WhDocH H ON A.WhDocH_ID = H.RowID\n";
                strsql += "LEFT JOIN Good G ON A.Good_ID = G.RowID\n";
                strsql += "LEFT JOIN MeasureUnit MU ON A.MeasureUnit_ID = MU.RowID\n";

                strsql += "WHERE (1 = 1)\n";
                strsql += "AND (A.WhDocH_ID = @WhDocH_ID)\n";
                strsql += "ORDER BY A.SortInDocH ASC\n";

                sql_command.CommandText = strsql;
                sql_command.CommandType = CommandType.Text;
                sql_command.Connection = cnn;
                sql_command.CommandTimeout = PublicVariable.CommandTimeout_Reports;
                sql_command.Parameters.AddWithValue("@WhDocH_ID", WhDocH_ID_);
                Adapter.SelectCommand = sql_command;
                // The LEFT JOIN on WhDocH exists only for the quantity CASE above; no header
                // column is returned.
                Adapter.Fill(return_);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                if (cnn.State == ConnectionState.Open)
                {
                    cnn.Close();
                }
            }

            return return_;
        }

        /// <summary>
        /// Returns every row and column of the TP_Fix_inty lookup table. There is no filter or
        /// ORDER BY, so row order is whatever the server produces; the header queries show this
        /// table's Caption as TP_Fix_inty_ID_N.
        /// </summary>
        public DataTable TP_Fix_inty()
        {
            DataTable return_ = new System.Data.DataTable();

            SqlConnection cnn = new SqlConnection();

            try
            {
                SqlDataAdapter Adapter = new SqlDataAdapter();
                cnn.ConnectionString = PublicVariable.CnStringPOS;
                cnn.Open();

                SqlCommand sql_command = new SqlCommand();
                string strsql = "";
                strsql += " SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED; \n";
                strsql += "SELECT A.*\n";
                strsql += "FROM TP_Fix_inty A\n";
                strsql += "WHERE (1=1)\n";
                sql_command.CommandText = strsql;
                sql_command.CommandType = CommandType.Text;
                sql_command.Connection = cnn;
                sql_command.CommandTimeout = PublicVariable.CommandTimeout_Reports;
                Adapter.SelectCommand = sql_command;
                // An empty table is returned both for an empty lookup table and for a failed read.
                Adapter.Fill(return_);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                if (cnn.State == ConnectionState.Open)
                {
                    cnn.Close();
                }
            }

            return return_;
        }

        /// <summary>
        /// Returns the whole TP_Fix_ins lookup table in server order. The header queries above show
        /// its Caption as TP_Fix_ins_ID_N.
        /// </summary>
        public DataTable TP_Fix_ins()
        {
            DataTable return_ = new System.Data.DataTable();

            SqlConnection cnn = new SqlConnection();

            try
            {
                SqlDataAdapter Adapter = new SqlDataAdapter();
                cnn.ConnectionString = PublicVariable.CnStringPOS;
                cnn.Open();

                SqlCommand sql_command = new SqlCommand();
                string strsql = "";
                strsql += " SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED; \n";
                strsql += "SELECT A.*\n";
                strsql += "FROM TP_Fix_ins A\n";
                strsql += "WHERE (1=1)\n";
                sql_command.CommandText = strsql;
                sql_command.CommandType = CommandType.Text;
                sql_command.Connection = cnn;
                sql_command.CommandTimeout = PublicVariable.CommandTimeout_Reports;
                Adapter.SelectCommand = sql_command;
                Adapter.Fill(return_);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                if (cnn.State == ConnectionState.Open)
                {
                    cnn.Close();
                }
            }

            return return_;
        }

        /// <summary>
        /// Returns the whole TP_Fix_setm lookup table in server order. No other query in this class
        /// joins it, so its captions reach callers only through this method.
        /// </summary>
        public DataTable TP_Fix_setm()
        {
            DataTable return_ = new System.Data.DataTable();

            SqlConnection cnn = new SqlConnection();

            try
            {
                SqlDataAdapter Adapter = new SqlDataAdapter();
                cnn.ConnectionString = PublicVariable.CnStringPOS;
                cnn.Open();

                SqlCommand sql_command = new SqlCommand();
                string strsql = "";
                strsql += " SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED; \n";
                strsql += "SELECT A.*\n";
                strsql += "FROM TP_Fix_setm A\n";
                strsql += "WHERE (1=1)\n";
                sql_command.CommandText = strsql;
                sql_command.CommandType = CommandType.Text;
                sql_command.Connection = cnn;
                sql_command.CommandTimeout = PublicVariable.CommandTimeout_Reports;
                Adapter.SelectCommand = sql_command;
                Adapter.Fill(return_);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                if (cnn.State == ConnectionState.Open)
                {
                    cnn.Close();
                }
            }

            return return_;
        }

        /// <summary>
        /// Returns the whole TP_Fix_ft lookup table in server order, with the same empty-table
        /// result on error as the other lookups. No other query in this class joins it.
        /// </summary>
        public DataTable TP_Fix_ft()
        {
            DataTable return_ = new System.Data.DataTable();

            SqlConnection cnn = new SqlConnection();

            try
            {
                SqlDataAdapter Adapter = new SqlDataAdapter();
                cnn.ConnectionString = PublicVariable.CnStringPOS;
                cnn.Open();

                SqlCommand sql_command = new SqlCommand();
                string strsql = "";
                strsql += " SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED; \n";
                strsql += "SELECT A.*\n";
                strsql += "FROM TP_Fix_ft A\n";
                strsql += "WHERE (1=1)\n";
                sql_command.CommandText = strsql;
                sql_command.CommandType = CommandType.Text;
                sql_command.Connection = cnn;
                sql_command.CommandTimeout = PublicVariable.CommandTimeout_Reports;
                Adapter.SelectCommand = sql_command;
                Adapter.Fill(return_);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                if (cnn.State == ConnectionState.Open)
                {
                    cnn.Close();
                }
            }

            return return_;
        }

        /// <summary>
        /// Returns the whole TP_Fix_pmt lookup table in server order. No other query in this class
        /// joins it.
        /// </summary>
        public DataTable TP_Fix_pmt()
        {
            DataTable return_ = new System.Data.DataTable();

            SqlConnection cnn = new SqlConnection();

            try
            {
                SqlDataAdapter Adapter = new SqlDataAdapter();
                cnn.ConnectionString = PublicVariable.CnStringPOS;
                cnn.Open();

                SqlCommand sql_command = new SqlCommand();
                string strsql = "";
                strsql += " SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED; \n";
                strsql += "SELECT A.*\n";
                strsql += "FROM TP_Fix_pmt A\n";
                strsql += "WHERE (1=1)\n";
                sql_command.CommandText = strsql;
                sql_command.CommandType = CommandType.Text;
                sql_command.Connection = cnn;
                sql_command.CommandTimeout = PublicVariable.CommandTimeout_Reports;
                Adapter.SelectCommand = sql_command;
                Adapter.Fill(return_);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                if (cnn.State == ConnectionState.Open)
                {
                    cnn.Close();
                }
            }

            return return_;
        }

        /// <summary>
        /// Returns TP_Fix_inp rows narrowed by Where_, which is added to the SQL text as written,
        /// after WHERE (1=1). It must be a complete condition starting with AND and written against
        /// alias A, such as AND (A.RowID = 2); an empty string returns the whole table.
        /// </summary>
        public DataTable TP_Fix_inp(string Where_)
        {
            DataTable return_ = new System.Data.DataTable();

            SqlConnection cnn = new SqlConnection();

            try
            {
                SqlDataAdapter Adapter = new SqlDataAdapter();
                cnn.ConnectionString = PublicVariable.CnStringPOS;
                cnn.Open();

                SqlCommand sql_command = new SqlCommand();
                string strsql = "";
                strsql += " SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED; \n";
                strsql += "SELECT A.*\n";
                strsql += "FROM TP_Fix_inp A\n";
                strsql += "WHERE (1=1)\n";
                // A null Where_ concatenates as an empty string in C#, giving the same result as
                // "". No parameters are bound, so any values must already be in the text.
                strsql += Where_ + "\n";
                sql_command.CommandText = strsql;
                sql_command.CommandType = CommandType.Text;
                sql_command.Connection = cnn;
                sql_command.CommandTimeout = PublicVariable.CommandTimeout_Reports;
                Adapter.SelectCommand = sql_command;
                Adapter.Fill(return_);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                if (cnn.State == ConnectionState.Open)
                {
                    cnn.Close();
                }
            }

            return return_;
        }

        /// <summary>
        /// Returns the whole TP_Fix_SendStatus table in server order. The filtered WhDocH query
        /// matches these IDs, shows their Caption and treats a header with a NULL status as ID 1.
        /// </summary>
        public DataTable TP_Fix_SendStatus()
        {
            DataTable return_ = new System.Data.DataTable();

            SqlConnection cnn = new SqlConnection();

            try
            {
                SqlDataAdapter Adapter = new SqlDataAdapter();
                cnn.ConnectionString = PublicVariable.CnStringPOS;
                cnn.Open();

                SqlCommand sql_command = new SqlCommand();
                string strsql = "";
                strsql += " SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED; \n";
                strsql += "SELECT A.*\n";
                strsql += "FROM TP_Fix_SendStatus A\n";
                strsql += "WHERE (1=1)\n";
                sql_command.CommandText = strsql;
                sql_command.CommandType = CommandType.Text;
                sql_command.Connection = cnn;
                sql_command.CommandTimeout = PublicVariable.CommandTimeout_Reports;
                Adapter.SelectCommand = sql_command;
                Adapter.Fill(return_);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                if (cnn.State == ConnectionState.Open)
                {
                    cnn.Close();
                }
            }

            return return_;
        }

        /// <summary>
        /// Lists the active currencies of one company with both ISO 4217 codes and both name
        /// columns, ordered by RowID. The list can be narrowed by a search of several words.
        /// </summary>
        public DataTable GN_Currencies(long Company_ID_, string SearchValue_)
        {
            DataTable return_ = new System.Data.DataTable();

            SqlConnection cnn = new SqlConnection();

            try
            {
                SqlDataAdapter Adapter = new SqlDataAdapter();
                cnn.ConnectionString = PublicVariable.CnStringPOS;
                cnn.Open();

                SqlCommand sql_command = new SqlCommand();

                // The search text is trimmed, passed through GetRemoveExtraBlank and split on
                // spaces before the SQL is built. A null SearchValue_ throws here and ends in the
                // MessageBox with an empty table.
                SearchValue_ = SearchValue_.Trim();
                SearchValue_ = Validating.GetRemoveExtraBlank(SearchValue_);
                string[] SearchValues_ = SearchValue_.Split(' ');

                string strsql = "";
                strsql += " SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED; \n";
                strsql += "SELECT A.RowID\n";
                strsql += ",A.ISO_4217_AlphabeticCode\n";
                strsql += ",A.ISO_4217_NumericCode\n";
                strsql += ",A.CurrencyName_FA\n";
                strsql += ",A.CurrencyName_EN\n";

                strsql += "FROM GN_Currencies A\n";
                strsql += "WHERE (1=1)\n";

                strsql += "AND (A.IsActive = 'True')\n";
                strsql += "AND (A.Company_ID = @Company_ID)\n";

                // Each word adds an AND group over RowID, both ISO codes and both names, so every
                // word must match somewhere in the row. The placeholders are @SearchValue0,
                // @SearchValue1 and so on, without the underscore used by the WhDocH search.
                if (SearchValue_.Trim().Length > 0)
                {
                    for (int i = 0; i < SearchValues_.Length; i++)
                    {
                        strsql += "AND ( \n";
                        strsql += "(CAST(A.RowID AS NVARCHAR(50))  LIKE '%' + @SearchValue" + i.ToString() + " + '%')\n";
                        strsql += "OR (A.ISO_4217_AlphabeticCode LIKE N'%' + @SearchValue" + i.ToString() + " + '%')\n";
                        strsql += "OR (A.ISO_4217_NumericCode LIKE N'%' + @SearchValue" + i.ToString() + " + '%')\n";
                        strsql += "OR (A.CurrencyName_FA LIKE N'%' + @SearchValue" + i.ToString() + " + '%')\n";
                        strsql += "OR (A.CurrencyName_EN LIKE N'%' + @SearchValue" + i.ToString() + " + '%')\n";
                        strsql += ") \n";
                    }
                }

                strsql += "ORDER BY A.RowID ASC\n";

                sql_command.CommandText = strsql;
                sql_command.CommandType = CommandType.Text;
                sql_command.Connection = cnn;
                sql_command.CommandTimeout = PublicVariable.CommandTimeout_Reports;
                sql_command.Parameters.AddWithValue("@Company_ID", Company_ID_);
                // This loop runs even when no search was given. When the text is empty, Split
                // returns one empty piece, so @SearchValue0 is bound to "" without being
                // referenced, which the server accepts.
                for (int i = 0; i < SearchValues_.Length; i++)
                {
                    sql_command.Parameters.AddWithValue("@SearchValue" + i.ToString(), SearchValues_[i]);
                }

                Adapter.SelectCommand = sql_command;
                Adapter.Fill(return_);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                if (cnn.State == ConnectionState.Open)
                {
                    cnn.Close();
                }
            }

            return return_;
        }

        /// <summary>
        /// Finds the header ID a document line belongs to. 0 is the fallback given to
        /// GetNumericValue, while an exception returns the starting -1, so the two outcomes differ.
        /// </summary>
        public long Get_WhDocH_ID_By_WhDocD_ID(long WhDocD_ID_)
        {
            long return_ = -1;

            SqlConnection cnn = new SqlConnection();

            try
            {
                cnn.ConnectionString = PublicVariable.CnStringPOS;
                cnn.Open();

                SqlCommand sql_command = new SqlCommand();
                string strsql = "";
                strsql += " SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED; \n";
                strsql += "SELECT A.WhDocH_ID \n";
                strsql += "FROM WhDocD A\n";
                strsql += "WHERE (1 = 1)\n";
                strsql += "AND (A.RowID = @WhDocD_ID)\n";
                sql_command.CommandText = strsql;
                sql_command.CommandType = CommandType.Text;
                sql_command.Connection = cnn;
                sql_command.CommandTimeout = PublicVariable.CommandTimeout_Reports;
                sql_command.Parameters.AddWithValue("@WhDocD_ID", WhDocD_ID_);
                // The scalar is cast to long after conversion. With no ORDER BY, if RowID matched
                // more than one line, the first row returned would decide.
                return_ = (long)Validating.GetNumericValue(sql_command.ExecuteScalar(), 0);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                if (cnn.State == ConnectionState.Open)
                {
                    cnn.Close();
                }
            }

            return return_;
        }

        /// <summary>
        /// Loads a single line by RowID with the same joined columns as WhDocD_For_TaxPayer, so one
        /// line can be read like a row of that listing.
        /// </summary>
        public DataTable WhDocD_By_RowID(long RowID_)
        {
            DataTable return_ = new System.Data.DataTable();

            SqlConnection cnn = new SqlConnection();

            try
            {
                SqlDataAdapter Adapter = new SqlDataAdapter();
                cnn.ConnectionString = PublicVariable.CnStringPOS;
                cnn.Open();

                SqlCommand sql_command = new SqlCommand();
                string strsql = "";
                strsql += " SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED; \n";
                strsql += "SELECT A.*\n";
                strsql += ",G.CodeInTaxSystem AS CM_Good_CodeInTaxSystem\n";
                strsql += ",G.RowName AS CM_Good_ID_N\n";
                strsql += ",MU.CodeInTaxSystem AS CM_MeasureUnit_CodeInTaxSystem\n";
                strsql += ",MU.RowName AS CM_MeasureUnit_ID_N\n";
                strsql += ",CUR.ISO_4217_AlphabeticCode\n";
                strsql += "FROM WhDocD A\n";
                strsql += "LEFT JOIN Good G ON A.Good_ID = G.RowID\n";
                strsql += "LEFT JOIN MeasureUnit MU ON A.MeasureUnit_ID = MU.RowID\n";
                strsql += "LEFT JOIN GN_Currencies CUR ON A.GN_Currencies_ID = CUR.RowID\n";
                strsql += "WHERE (1 = 1)\n";
                strsql += "AND (A.RowID = @RowID)\n";
                strsql += "ORDER BY A.SortInDocH ASC\n";

                sql_command.CommandText = strsql;
                sql_command.CommandType = CommandType.Text;
                sql_command.Connection = cnn;
                sql_command.CommandTimeout = PublicVariable.CommandTimeout_Reports;
                sql_command.Parameters.AddWithValue("@RowID", RowID_);

                Adapter.SelectCommand = sql_command;
                // A RowID with no line gives an empty table, so callers must check the row count
                // before reading.
                Adapter.Fill(return_);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                if (cnn.State == ConnectionState.Open)
                {
                    cnn.Close();
                }
            }

            return return_;
        }

        /// <summary>
        /// Adds up TaxPayer_vop over all lines of one header. SUM skips NULLs, so lines holding 10,
        /// NULL and 5 give 15; with no lines, or only NULLs, SUM returns NULL, which goes to
        /// GetNumericValue with fallback 0.
        /// </summary>
        public decimal Get_WhDocD_Sum_TaxPayer_vop(long WhDocH_ID_)
        {

            // An exception leaves this 0, the same number as the fallback, so a failed read and a
            // zero sum look alike to the caller.
            decimal return_ = 0;

            SqlConnection cnn = new SqlConnection();

            try
            {
                cnn.ConnectionString = PublicVariable.CnStringPOS;
                cnn.Open();

                SqlCommand sql_command = new SqlCommand();
                string strsql = "";
                strsql += " SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED; \n";
                // An aggregate without GROUP BY returns exactly one row, even for a header with no
                // lines, so ExecuteScalar gets a row whose value may be NULL.
                strsql += "SELECT SUM(A.TaxPayer_vop)\n";
                strsql += "FROM WhDocD A\n";
                strsql += "WHERE (1 = 1)\n";
                strsql += "AND (A.WhDocH_ID = @WhDocH_ID)\n";
                sql_command.CommandText = strsql;
                sql_command.CommandType = CommandType.Text;
                sql_command.Connection = cnn;
                sql_command.CommandTimeout = PublicVariable.CommandTimeout_Reports;
                sql_command.Parameters.AddWithValue("@WhDocH_ID", WhDocH_ID_);
                return_ = Validating.GetNumericValue(sql_command.ExecuteScalar(), 0);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                if (cnn.State == ConnectionState.Open)
                {
                    cnn.Close();
                }
            }

            return return_;
        }

        /// <summary>
        /// Same summation for TaxPayer_nw over the header's lines, with the same NULL skipping and
        /// 0 as both fallback and error result.
        /// </summary>
        public decimal Get_WhDocD_Sum_TaxPayer_nw(long WhDocH_ID_)
        {

            decimal return_ = 0;

            SqlConnection cnn = new SqlConnection();

            try
            {
                cnn.ConnectionString = PublicVariable.CnStringPOS;
                cnn.Open();

                SqlCommand sql_command = new SqlCommand();
                string strsql = "";
                strsql += " SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED; \n";
                strsql += "SELECT SUM(A.TaxPayer_nw)\n";
                strsql += "FROM WhDocD A\n";
                strsql += "WHERE (1 = 1)\n";
                strsql += "AND (A.WhDocH_ID = @WhDocH_ID)\n";
                sql_command.CommandText = strsql;
                sql_command.CommandType = CommandType.Text;
                sql_command.Connection = cnn;
                sql_command.CommandTimeout = PublicVariable.CommandTimeout_Reports;
                sql_command.Parameters.AddWithValue("@WhDocH_ID", WhDocH_ID_);
                return_ = Validating.GetNumericValue(sql_command.ExecuteScalar(), 0);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                if (cnn.State == ConnectionState.Open)
                {
                    cnn.Close();
                }
            }

            return return_;
        }

        /// <summary>
        /// Same summation for TaxPayer_ssrv over the header's lines. NULLs are ignored, and 0 is
        /// both the fallback and the error result.
        /// </summary>
        public decimal Get_WhDocD_Sum_TaxPayer_ssrv(long WhDocH_ID_)
        {

            decimal return_ = 0;

            SqlConnection cnn = new SqlConnection();

            try
            {
                cnn.ConnectionString = PublicVariable.CnStringPOS;
                cnn.Open();

                SqlCommand sql_command = new SqlCommand();
                string strsql = "";
                strsql += " SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED; \n";
                strsql += "SELECT SUM(A.TaxPayer_ssrv)\n";
                strsql += "FROM WhDocD A\n";
                strsql += "WHERE (1 = 1)\n";
                strsql += "AND (A.WhDocH_ID = @WhDocH_ID)\n";
                sql_command.CommandText = strsql;
                sql_command.CommandType = CommandType.Text;
                sql_command.Connection = cnn;
                sql_command.CommandTimeout = PublicVariable.CommandTimeout_Reports;
                sql_command.Parameters.AddWithValue("@WhDocH_ID", WhDocH_ID_);
                return_ = Validating.GetNumericValue(sql_command.ExecuteScalar(), 0);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                if (cnn.State == ConnectionState.Open)
                {
                    cnn.Close();
                }
            }

            return return_;
        }

        /// <summary>
        /// Same summation for TaxPayer_sscv over the header's lines. NULLs are ignored, and 0 is
        /// both the fallback and the error result.
        /// </summary>
        public decimal Get_WhDocD_Sum_TaxPayer_sscv(long WhDocH_ID_)
        {

            decimal return_ = 0;

            SqlConnection cnn = new SqlConnection();

            try
            {
                cnn.ConnectionString = PublicVariable.CnStringPOS;
                cnn.Open();

                SqlCommand sql_command = new SqlCommand();
                string strsql = "";
                strsql += " SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED; \n";
                strsql += "SELECT SUM(A.TaxPayer_sscv)\n";
                strsql += "FROM WhDocD A\n";
                strsql += "WHERE (1 = 1)\n";
                strsql += "AND (A.WhDocH_ID = @WhDocH_ID)\n";
                sql_command.CommandText = strsql;
                sql_command.CommandType = CommandType.Text;
                sql_command.Connection = cnn;
                sql_command.CommandTimeout = PublicVariable.CommandTimeout_Reports;
                sql_command.Parameters.AddWithValue("@WhDocH_ID", WhDocH_ID_);
                return_ = Validating.GetNumericValue(sql_command.ExecuteScalar(), 0);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                if (cnn.State == ConnectionState.Open)
                {
                    cnn.Close();
                }
            }

            return return_;
        }

        /// <summary>
        /// Returns every column of one currency by RowID. It skips the Company_ID and IsActive
        /// filters that GN_Currencies applies, so an inactive currency or one belonging to another
        /// company is still found.
        /// </summary>
        public DataTable GN_Currencies_By_RowID(long Row_ID_)
        {
            DataTable return_ = new System.Data.DataTable();

            SqlConnection cnn = new SqlConnection();

            try
            {
                SqlDataAdapter Adapter = new SqlDataAdapter();
                cnn.ConnectionString = PublicVariable.CnStringPOS;
                cnn.Open();

                SqlCommand sql_command = new SqlCommand();
                string strsql = "";
                strsql += " SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED; \n";
                strsql += "SELECT A.*\n";
                strsql += "FROM GN_Currencies A\n";
                strsql += "WHERE (1 = 1)\n";
                strsql += "AND (A.RowID = @RowID)\n";

                sql_command.CommandText = strsql;
                sql_command.CommandType = CommandType.Text;
                sql_command.Connection = cnn;
                sql_command.CommandTimeout = PublicVariable.CommandTimeout_Reports;
                sql_command.Parameters.AddWithValue("@RowID", Row_ID_);

                Adapter.SelectCommand = sql_command;
                Adapter.Fill(return_);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                if (cnn.State == ConnectionState.Open)
                {
                    cnn.Close();
                }
            }

            return return_;
        }

        /// <summary>
        /// Reads QuantityInUnitPrice of one line. 0 is both the starting value kept on an exception
        /// and the fallback handed to GetNumericValue.
        /// </summary>
        public decimal Get_WhDocD_QuantityInUnitPrice(long RowID_)
        {

            decimal return_ = 0;

            SqlConnection cnn = new SqlConnection();

            try
            {
                cnn.ConnectionString = PublicVariable.CnStringPOS;
                cnn.Open();

                SqlCommand sql_command = new SqlCommand();
                string strsql = "";
                strsql += " SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED; \n";
                // The column is not qualified with A, which is unambiguous here because WhDocD is
                // the only table in the query.
                strsql += "SELECT QuantityInUnitPrice\n";
                strsql += "FROM WhDocD A\n";
                strsql += "WHERE (1 = 1)\n";
                strsql += "AND (A.RowID = @RowID)\n";
                sql_command.CommandText = strsql;
                sql_command.CommandType = CommandType.Text;
                sql_command.Connection = cnn;
                sql_command.CommandTimeout = PublicVariable.CommandTimeout_Reports;
                sql_command.Parameters.AddWithValue("@RowID", RowID_);
                return_ = Validating.GetNumericValue(sql_command.ExecuteScalar(), 0);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                if (cnn.State == ConnectionState.Open)
                {
                    cnn.Close();
                }
            }

            return return_;
        }

        /// <summary>
        /// Reads the TaxPercent of one line as a decimal. 0 is both the starting value kept on an
        /// exception and the fallback handed to GetNumericValue, so callers receive 0 whenever no
        /// percentage could be read.
        /// </summary>
        public decimal Get_WhDocD_TaxPercent(long RowID_)
        {

            decimal return_ = 0;

            SqlConnection cnn = new SqlConnection();

            try
            {
                cnn.ConnectionString = PublicVariable.CnStringPOS;
                cnn.Open();

                SqlCommand sql_command = new SqlCommand();
                string strsql = "";
                strsql += " SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED; \n";
                strsql += "SELECT TaxPercent\n";
                strsql += "FROM WhDocD A\n";
                strsql += "WHERE (1 = 1)\n";
                strsql += "AND (A.RowID = @RowID)\n";
                sql_command.CommandText = strsql;
                sql_command.CommandType = CommandType.Text;
                sql_command.Connection = cnn;
                sql_command.CommandTimeout = PublicVariable.CommandTimeout_Reports;
                sql_command.Parameters.AddWithValue("@RowID", RowID_);
                return_ = Validating.GetNumericValue(sql_command.ExecuteScalar(), 0);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                if (cnn.State == ConnectionState.Open)
                {
                    cnn.Close();
                }
            }

            return return_;
        }

    }
}
