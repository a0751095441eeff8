/*
 * Writes tax-payer invoice data to SQL Server. Each public method builds one parameterized UPDATE,
 * or runs text supplied by the caller, on the connection and transaction held by this object. It
 * returns true only when no exception was thrown, and otherwise leaves the exception message in
 * PublicVariable.LastErr_. Header and detail table names arrive as arguments and are
 * bracket-quoted by QuoteTableName. The two Calc_and_Update methods read an invoice and its lines
 * through Reports, derive per-line amounts and header totals, and store them through the
 * single-column update methods. The cash-share calculation reads the header totals that the tax
 * calculation stores, so the tax calculation must run first.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using BriveTra;
using BriveTra.General;
using FendebexLibrary;

namespace BriveTra.DBLayer.ERP
{
    /// <summary>
    /// Holds no state besides the connection and transaction fields, and each method builds its own
    /// SqlCommand, so one instance can run many updates in sequence under a single transaction.
    /// Nothing in the class opens the connection, commits or rolls back. The caller owns both
    /// objects and decides whether to keep the partial writes left behind when a multi-step
    /// Calc_and_Update call stops early.
    /// </summary>
    public class Operations
    {
        //------------------------------------------------------
        #region "Properties And Methods For Transaction And Connection"

        private SqlTransaction _transaction = null;
        /// <summary>
        /// برای استفاده گرفتن ترانزکشن
        /// </summary>
        public SqlTransaction transaction
        {
            // While this is null, commands run outside any transaction. SqlClient refuses to run a
            // command whose Transaction is null on a connection that has a pending local
            // transaction. So once the caller has begun a transaction on the connection, this
            // property must hold it, or every method will fail and return false.
            get { return _transaction; }
            set { _transaction = value; }
        }

        /// <summary>
        /// Must refer to an open SqlConnection before any method here runs. ExecuteNonQuery on a
        /// null or closed connection throws InvalidOperationException, which each method catches,
        /// turning the call into a false result with the message in LastErr_. The parameterless
        /// constructor leaves this null, so the property has to be set first.
        /// </summary>
        private SqlConnection _connection = null;
        /// <summary>
        /// برای استفاده از اتصال
        /// </summary>
        public SqlConnection connection
        {
            get { return _connection; }
            set { _connection = value; }
        }

        #endregion
        /// <summary>
        /// کلاس عملیات
        /// </summary>
        public Operations()
        {

        }
        /// <summary>
        /// کلاس عملیات
        /// </summary>
        /// <param name="sqlTransaction">ترانزاکشن</param>
        /// <param name="sqlConnection">اتصال</param>
        public Operations(SqlTransaction sqlTransaction, SqlConnection sqlConnection)
        {
            // Storing the pair together lets every update made through this instance join a
            // transaction the caller began on that connection. SqlClient rejects a command whose
            // transaction belongs to a different connection, so the two arguments are expected to
            // match.
            _transaction = sqlTransaction;
            _connection = sqlConnection;
        }

        /// <summary>
        /// قرار دادن نام جدول در براکت برای استفاده امن در دستور
        /// </summary>
        /// <param name="TableName_"></param>
        /// <returns></returns>
        private static string QuoteTableName(string TableName_)
        {
            // A null or empty name is returned unchanged. The UPDATE built from it then has no
            // table after the keyword, the server rejects the statement, and the calling method
            // returns false with the server's message in LastErr_.
            if (string.IsNullOrEmpty(TableName_))
            {
                return TableName_;
            }

            // Each dot-separated part is quoted on its own, so a schema-qualified name keeps its
            // meaning. For example, dbo.SL_InvoiceD becomes [dbo].[SL_InvoiceD] and still points
            // at the same table. Whitespace around each part is trimmed before quoting, so "dbo .
            // SL_InvoiceD" gives the same result.
            string[] parts = TableName_.Split('.');
            for (int i = 0; i < parts.Length; i++)
            {
                string part = parts[i].Trim();
                // A part already in brackets is unwrapped first, and its doubled ]] is turned back
                // into a single ]. This makes quoting an already quoted name return the same text:
                // [a]]b] unwraps to a]b and is rewrapped as [a]]b]. A lone [ is shorter than two
                // characters, so it is not unwrapped and comes out as [[].
                if (part.Length >= 2 && part.StartsWith("[") && part.EndsWith("]"))
                {
                    part = part.Substring(1, part.Length - 2).Replace("]]", "]");
                }
                // Every ] inside the part is doubled so that it cannot close the bracket early,
                // which keeps the whole part one identifier. For example, x]y becomes [x]]y].
                parts[i] = "[" + part.Replace("]", "]]") + "]";
            }

            // Empty parts survive the join as empty brackets, so a..b gives [a].[].[b]. The server
            // then reports the name as invalid rather than this method.
            return string.Join(".", parts);
        }

        /// <summary>
        /// اجرای دستورات تغییری که خروجی ندارند
        /// </summary>
        /// <param name="CommandText_"></param>
        /// <returns></returns>
        public bool RunSqlCommand(string CommandText_)
        {
            // Runs CommandText_ exactly as given, with no parameters and no quoting, so any values
            // in it must already be written as SQL. The bool reports only that no exception
            // occurred; it says nothing about how many rows were affected.
            bool result = false;

            try
            {
                // A fresh SqlCommand is made on every call, so no text or parameters from an
                // earlier call can leak into this one. The same pattern repeats in every method
                // below.
                SqlCommand Command_ = new SqlCommand();

                //مشخص کردن کامند آبجکت
                Command_.Connection = _connection;
                // Assigning the held transaction to every command is what lets a batch of these
                // calls be committed or rolled back together by the caller.
                Command_.Transaction = _transaction;
                Command_.CommandText = CommandText_;
                // CommandType.Text sends the string to the server as a batch, so it may hold more
                // than one statement. All of them run in the single ExecuteNonQuery call.
                Command_.CommandType = CommandType.Text;
                // The timeout comes from the shared PublicVariable.CommandTimeout_Execute, so
                // every method in this class gives a command the same time before abandoning it
                // with an exception. That exception ends up in the catch like any other failure.
                Command_.CommandTimeout = PublicVariable.CommandTimeout_Execute;

                //----
                Command_.ExecuteNonQuery();
                // This line is reached only after ExecuteNonQuery returns. Its affected-row count
                // is discarded, so a statement that matches no row still yields true. The same
                // holds for every update method in this class.
                result = true;
            }
            catch (Exception ex)
            {
                //علت خطا
                PublicVariable.LastErr_ = ex.Message;
            }

            // On failure the message is written to PublicVariable.LastErr_, which no method here
            // clears on success. A caller should therefore read it only right after a false
            // result, because an older message may still be there otherwise.
            return result;
        }

        /// <summary>
        /// بروزرسانی تنظیمات فارمر
        /// </summary>
        /// <param name="GN_Company_ID_"></param>
        /// <param name="MemoryID_"></param>
        /// <param name="PrivateKey_"></param>
        /// <param name="BaseUrl_"></param>
        /// <returns></returns>
        public bool Update_GN_AppSetting(Int64 GN_Company_ID_, string MemoryID_,  string PrivateKey_, string BaseUrl_, int PrivateKeyReadingMode_, string PrivateKeyFileName_)
        {
            // Updates every GN_AppSetting row whose GN_Company_ID matches, writing all five
            // setting columns in one statement. A company that has no settings row gets no new
            // row, and the call still returns true, because the row count is ignored.
            bool result = false;

            try
            {
                //مشخص کردن دستور اجرائی
                string CommandText_ = "";

                // Lines are joined with \n only to separate the clauses. SQL Server reads the line
                // breaks as whitespace, so they do not change how the statement is parsed.
                CommandText_ = CommandText_ + "UPDATE GN_AppSetting\n";
                CommandText_ = CommandText_ + "SET MemoryID = @MemoryID\n";
                CommandText_ = CommandText_ + ",PrivateKey = @PrivateKey\n";
                CommandText_ = CommandText_ + ",PrivateKeyFileName = @PrivateKeyFileName\n";
                CommandText_ = CommandText_ + ",PrivateKeyReadingMode = @PrivateKeyReadingMode\n";
                CommandText_ = CommandText_ + ",BaseUrl = @BaseUrl\n";
                // The filter uses the company id alone, so if a company has several settings rows,
                // all of them receive the same five values.
                CommandText_ = CommandText_ + "WHERE (GN_Company_ID = @GN_Company_ID)\n";

                SqlCommand Command_ = new SqlCommand();

                //مشخص کردن کامند آبجکت
                Command_.Connection = _connection;
                Command_.Transaction = _transaction;
                Command_.CommandText = CommandText_;
                Command_.CommandType = CommandType.Text;
                Command_.CommandTimeout = PublicVariable.CommandTimeout_Execute;

                //----
                Command_.Parameters.AddWithValue("@GN_Company_ID", GN_Company_ID_);
                // SqlClient binds text-command parameters by name, so this list does not need to
                // follow the order of the SET clauses. Each name must match its @ placeholder
                // exactly, or the server reports an undeclared variable and the method returns
                // false.
                Command_.Parameters.AddWithValue("@MemoryID", MemoryID_);
                // AddWithValue infers the SQL type from each value. A null string is sent as a
                // parameter with no value, which the server rejects as not supplied. So each
                // string argument must be non-null for the update to succeed.
                Command_.Parameters.AddWithValue("@PrivateKey", PrivateKey_);
                Command_.Parameters.AddWithValue("@BaseUrl", BaseUrl_);
                Command_.Parameters.AddWithValue("@PrivateKeyFileName", PrivateKeyFileName_);
                Command_.Parameters.AddWithValue("@PrivateKeyReadingMode", PrivateKeyReadingMode_);
                //----
                Command_.ExecuteNonQuery();
                result = true;
            }
            catch (Exception ex)
            {
                //علت خطا
                PublicVariable.LastErr_ = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// بروزرسانی کد اقتصادی
        /// </summary>
        /// <param name="RowID_"></param>
        /// <param name="EconomicNumber_"></param>
        /// <returns></returns>
        public bool Update_GN_Company_EconomicNumber(Int64 RowID_, string EconomicNumber_)
        {
            // Changes a single GN_Company row, chosen by its RowID. This differs from the settings
            // update above, which matches on company id. An unknown RowID changes nothing and
            // still returns true.
            bool result = false;

            try
            {
                //مشخص کردن دستور اجرائی
                string CommandText_ = "";

                // The table name is fixed in the text here. Only the economic number and the key
                // travel as parameters.
                CommandText_ = CommandText_ + "UPDATE GN_Company\n";
                CommandText_ = CommandText_ + "SET EconomicNumber = @EconomicNumber\n";
                CommandText_ = CommandText_ + "WHERE (RowID = @RowID)\n";

                SqlCommand Command_ = new SqlCommand();

                //مشخص کردن کامند آبجکت
                Command_.Connection = _connection;
                Command_.Transaction = _transaction;
                Command_.CommandText = CommandText_;
                Command_.CommandType = CommandType.Text;
                Command_.CommandTimeout = PublicVariable.CommandTimeout_Execute;

                //----
                Command_.Parameters.AddWithValue("@RowID", RowID_);
                Command_.Parameters.AddWithValue("@EconomicNumber", EconomicNumber_);
                //----
                Command_.ExecuteNonQuery();
                result = true;
            }
            catch (Exception ex)
            {
                //علت خطا
                PublicVariable.LastErr_ = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// بروزرسانی تنظیمات مودیان فاکتور فروش  یا فاکتور ابطال
        /// </summary>
        /// <param name="RowID_"></param>
        /// <returns></returns>
        public bool Update_SL_InvoiceH_OR_SL_InvoiceReturnH(Int64 RowID_
                                              , string TableName_
                                              , int TP_Fix_inty_ID_
                                              , int TP_Fix_inp_ID_
                                              , int TP_Fix_ft_ID_
                                              , int TP_Fix_setm_ID_
                                              , int TP_Fix_pmt_ID_
                                              , int TP_Fix_ins_ID_
                                              , string TaxPayer_sbc_
                                              , string TaxPayer_bbc_
                                              , string TaxPayer_bpn_
                                              , string TaxPayer_scln_
                                              , string TaxPayer_scc_
                                              , string TaxPayer_crn_
                                              , string TaxPayer_cdcn_
                                              , string TaxPayer_cdcd_
                                              , string TaxPayer_billid_
                                              , decimal TaxPayer_cap_
                                              , decimal TaxPayer_insp_
                                              , decimal TaxPayer_Tax17_
                                              , string TaxPayer_iinn_
                                              , string TaxPayer_acn_
                                              , string TaxPayer_trmn_
                                              , string TaxPayer_trn_
                                              , string TaxPayer_pcn_
                                              , string TaxPayer_pid_
                                              , string TaxPayer_pdt_
                                              , decimal TaxPayer_pv_
                                              , bool TaxPayer_IsRevoked_
                                              , string TaxPayer_irtaxid_
                                              ,decimal CashAmount_
                                             )
        {
            // Writes the whole set of header tax fields in one statement, so the caller must
            // supply every value, including ones it does not mean to change. The target is
            // whichever header table TableName_ names, quoted by QuoteTableName, and only the row
            // whose RowID equals RowID_ is touched.
            bool result = false;

            try
            {
                //مشخص کردن دستور اجرائی
                string CommandText_ = "";

                // Only the quoted table name is spliced into the text. Every value travels as a
                // parameter, so the values never become part of the SQL itself.
                CommandText_ = CommandText_ + "UPDATE " + QuoteTableName(TableName_) + "\n";
                //--
                CommandText_ = CommandText_ + "SET TP_Fix_inty_ID = @TP_Fix_inty_ID\n";
                CommandText_ = CommandText_ + ",TP_Fix_inp_ID = @TP_Fix_inp_ID\n";
                CommandText_ = CommandText_ + ",TP_Fix_ft_ID = @TP_Fix_ft_ID\n";
                CommandText_ = CommandText_ + ",TP_Fix_setm_ID = @TP_Fix_setm_ID\n";
                CommandText_ = CommandText_ + ",TP_Fix_pmt_ID = @TP_Fix_pmt_ID\n";
                CommandText_ = CommandText_ + ",TP_Fix_ins_ID = @TP_Fix_ins_ID\n";
                CommandText_ = CommandText_ + ",TaxPayer_sbc = @TaxPayer_sbc\n";
                CommandText_ = CommandText_ + ",TaxPayer_bbc = @TaxPayer_bbc\n";
                CommandText_ = CommandText_ + ",TaxPayer_bpn = @TaxPayer_bpn\n";
                CommandText_ = CommandText_ + ",TaxPayer_scln = @TaxPayer_scln\n";
                CommandText_ = CommandText_ + ",TaxPayer_scc = @TaxPayer_scc\n";
                CommandText_ = CommandText_ + ",TaxPayer_crn = @TaxPayer_crn\n";
                CommandText_ = CommandText_ + ",TaxPayer_cdcn = @TaxPayer_cdcn\n";
                CommandText_ = CommandText_ + ",TaxPayer_cdcd = @TaxPayer_cdcd\n";
                CommandText_ = CommandText_ + ",TaxPayer_billid = @TaxPayer_billid\n";
                // TaxPayer_cap and TaxPayer_insp written here are the same columns that
                // Calc_and_Update_SL_Invoice_OR_SL_InvoiceReturn_TaxPayer_cop later recomputes
                // from CashAmount. Running that calculation afterwards replaces whatever this
                // method stored in them.
                CommandText_ = CommandText_ + ",TaxPayer_cap = @TaxPayer_cap\n";
                CommandText_ = CommandText_ + ",TaxPayer_insp = @TaxPayer_insp\n";
                CommandText_ = CommandText_ + ",TaxPayer_Tax17 = @TaxPayer_Tax17\n";
                CommandText_ = CommandText_ + ",TaxPayer_iinn = @TaxPayer_iinn\n";
                CommandText_ = CommandText_ + ",TaxPayer_acn = @TaxPayer_acn\n";
                CommandText_ = CommandText_ + ",TaxPayer_trmn = @TaxPayer_trmn\n";
                CommandText_ = CommandText_ + ",TaxPayer_trn = @TaxPayer_trn\n";
                CommandText_ = CommandText_ + ",TaxPayer_pcn = @TaxPayer_pcn\n";
                CommandText_ = CommandText_ + ",TaxPayer_pid = @TaxPayer_pid\n";
                CommandText_ = CommandText_ + ",TaxPayer_pdt = @TaxPayer_pdt\n";
                CommandText_ = CommandText_ + ",TaxPayer_pv = @TaxPayer_pv\n";
                CommandText_ = CommandText_ + ",TaxPayer_IsRevoked = @TaxPayer_IsRevoked\n";
                CommandText_ = CommandText_ + ",TaxPayer_irtaxid = @TaxPayer_irtaxid\n";
                // CashAmount stored here is the input the cash-share calculation reads back from
                // the header row. It only produces a non-zero cash share there when it is greater
                // than zero.
                CommandText_ = CommandText_ + ",CashAmount = @CashAmount\n";
                //--
                CommandText_ = CommandText_ + "WHERE (RowID = @RowID)\n";

                SqlCommand Command_ = new SqlCommand();

                //مشخص کردن کامند آبجکت
                Command_.Connection = _connection;
                Command_.Transaction = _transaction;
                Command_.CommandText = CommandText_;
                Command_.CommandType = CommandType.Text;
                Command_.CommandTimeout = PublicVariable.CommandTimeout_Execute;

                //----
                Command_.Parameters.AddWithValue("@RowID", RowID_);
                //--
                Command_.Parameters.AddWithValue("@TP_Fix_inty_ID", TP_Fix_inty_ID_);
                Command_.Parameters.AddWithValue("@TP_Fix_inp_ID", TP_Fix_inp_ID_);
                Command_.Parameters.AddWithValue("@TP_Fix_ft_ID", TP_Fix_ft_ID_);
                Command_.Parameters.AddWithValue("@TP_Fix_setm_ID", TP_Fix_setm_ID_);
                Command_.Parameters.AddWithValue("@TP_Fix_pmt_ID", TP_Fix_pmt_ID_);
                Command_.Parameters.AddWithValue("@TP_Fix_ins_ID", TP_Fix_ins_ID_);
                Command_.Parameters.AddWithValue("@TaxPayer_sbc", TaxPayer_sbc_);
                Command_.Parameters.AddWithValue("@TaxPayer_bbc", TaxPayer_bbc_);
                Command_.Parameters.AddWithValue("@TaxPayer_bpn", TaxPayer_bpn_);
                Command_.Parameters.AddWithValue("@TaxPayer_scln", TaxPayer_scln_);
                Command_.Parameters.AddWithValue("@TaxPayer_scc", TaxPayer_scc_);
                Command_.Parameters.AddWithValue("@TaxPayer_crn", TaxPayer_crn_);
                Command_.Parameters.AddWithValue("@TaxPayer_cdcn", TaxPayer_cdcn_);
                Command_.Parameters.AddWithValue("@TaxPayer_cdcd", TaxPayer_cdcd_);
                Command_.Parameters.AddWithValue("@TaxPayer_billid", TaxPayer_billid_);
                Command_.Parameters.AddWithValue("@TaxPayer_cap", TaxPayer_cap_);
                Command_.Parameters.AddWithValue("@TaxPayer_insp", TaxPayer_insp_);
                Command_.Parameters.AddWithValue("@TaxPayer_Tax17", TaxPayer_Tax17_);
                Command_.Parameters.AddWithValue("@TaxPayer_iinn", TaxPayer_iinn_);
                Command_.Parameters.AddWithValue("@TaxPayer_acn", TaxPayer_acn_);
                Command_.Parameters.AddWithValue("@TaxPayer_trmn", TaxPayer_trmn_);
                Command_.Parameters.AddWithValue("@TaxPayer_trn", TaxPayer_trn_);
                Command_.Parameters.AddWithValue("@TaxPayer_pcn", TaxPayer_pcn_);
                Command_.Parameters.AddWithValue("@TaxPayer_pid", TaxPayer_pid_);
                Command_.Parameters.AddWithValue("@TaxPayer_pdt", TaxPayer_pdt_);
                Command_.Parameters.AddWithValue("@TaxPayer_pv", TaxPayer_pv_);
                // The bool goes in through AddWithValue and is sent as a bit parameter, so the
                // stored flag is 1 or 0.
                Command_.Parameters.AddWithValue("@TaxPayer_IsRevoked", TaxPayer_IsRevoked_);
                Command_.Parameters.AddWithValue("@TaxPayer_irtaxid", TaxPayer_irtaxid_);
                Command_.Parameters.AddWithValue("@CashAmount", CashAmount_);
                //----
                Command_.ExecuteNonQuery();
                result = true;
            }
            catch (Exception ex)
            {
                //علت خطا
                PublicVariable.LastErr_ = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// بروزرسانی تنظیمات مودیان جزئیات فاکتور فروش یا فاکتور ابطال
        /// </summary>
        /// <param name="RowID_"></param>
        /// <returns></returns>
        public bool Update_SL_InvoiceD_OR_SL_InvoiceReturnD(Int64 RowID_
                                              , string TableName_
                                              , Int64 GN_Currencies_ID_
                                              , decimal TaxPayer_nw_
                                              , decimal TaxPayer_cfee_
                                              , decimal TaxPayer_exr_
                                              , decimal TaxPayer_ssrv_
                                              , decimal TaxPayer_sscv_
                                              , string TaxPayer_odt_
                                              , decimal TaxPayer_odr_
                                              , decimal TaxPayer_odam_
                                              , string TaxPayer_olt_
                                              , decimal TaxPayer_olr_
                                              , decimal TaxPayer_olam_
                                              , decimal TaxPayer_consfee_
                                              , decimal TaxPayer_spro_
                                              , decimal TaxPayer_bros_
                                              , decimal TaxPayer_tcpbs_
                                              ,string TaxPayer_bsrn_
                                              ,decimal TaxPayer_tsstam_
                                              )
        {
            // Writes one detail row's currency link and per-line tax inputs in one statement.
            // TaxPayer_tcpbs, TaxPayer_odam, TaxPayer_olam and TaxPayer_ssrv stored here are the
            // line inputs the tax calculation reads back. The tax calculation also overwrites the
            // TaxPayer_tsstam value set here with its own result.
            bool result = false;

            try
            {
                //مشخص کردن دستور اجرائی
                string CommandText_ = "";

                // The detail table is named by the caller, so the same method serves both sale and
                // return lines. QuoteTableName brackets the name before it enters the text.
                CommandText_ = CommandText_ + "UPDATE " + QuoteTableName(TableName_) + "\n";
                //--
                CommandText_ = CommandText_ + "SET GN_Currencies_ID = @GN_Currencies_ID\n";
                CommandText_ = CommandText_ + ", TaxPayer_nw = @TaxPayer_nw\n";
                CommandText_ = CommandText_ + ", TaxPayer_cfee = @TaxPayer_cfee\n";
                CommandText_ = CommandText_ + ", TaxPayer_exr = @TaxPayer_exr\n";
                CommandText_ = CommandText_ + ", TaxPayer_ssrv = @TaxPayer_ssrv\n";
                CommandText_ = CommandText_ + ", TaxPayer_sscv = @TaxPayer_sscv\n";
                CommandText_ = CommandText_ + ", TaxPayer_odt = @TaxPayer_odt\n";
                CommandText_ = CommandText_ + ", TaxPayer_odr = @TaxPayer_odr\n";
                CommandText_ = CommandText_ + ", TaxPayer_odam = @TaxPayer_odam\n";
                CommandText_ = CommandText_ + ", TaxPayer_olt = @TaxPayer_olt\n";
                CommandText_ = CommandText_ + ", TaxPayer_olr = @TaxPayer_olr\n";
                CommandText_ = CommandText_ + ", TaxPayer_olam = @TaxPayer_olam\n";
                CommandText_ = CommandText_ + ", TaxPayer_consfee = @TaxPayer_consfee\n";
                CommandText_ = CommandText_ + ", TaxPayer_spro = @TaxPayer_spro\n";
                CommandText_ = CommandText_ + ", TaxPayer_bros = @TaxPayer_bros\n";
                CommandText_ = CommandText_ + ", TaxPayer_tcpbs = @TaxPayer_tcpbs\n";
                CommandText_ = CommandText_ + ", TaxPayer_bsrn = @TaxPayer_bsrn\n";
                CommandText_ = CommandText_ + ", TaxPayer_tsstam = @TaxPayer_tsstam\n";
                //--
                CommandText_ = CommandText_ + "WHERE (RowID = @RowID)\n";

                SqlCommand Command_ = new SqlCommand();

                //مشخص کردن کامند آبجکت
                Command_.Connection = _connection;
                Command_.Transaction = _transaction;
                Command_.CommandText = CommandText_;
                Command_.CommandType = CommandType.Text;
                Command_.CommandTimeout = PublicVariable.CommandTimeout_Execute;

                //----
                Command_.Parameters.AddWithValue("@RowID", RowID_);
                //--
                object item_ID = GN_Currencies_ID_;
                // An id of -1 stands for no currency. It is replaced so that the column is stored
                // as NULL instead of as -1. Any other value, including 0, is stored as given.
                if (GN_Currencies_ID_ == -1)
                {
                    // DBNull.Value is used rather than null because AddWithValue with a null value
                    // leaves the parameter without a value, and the server would reject the
                    // command.
                    item_ID = DBNull.Value;
                }
                Command_.Parameters.AddWithValue("@GN_Currencies_ID", item_ID);
                //--
                Command_.Parameters.AddWithValue("@TaxPayer_nw", TaxPayer_nw_);
                Command_.Parameters.AddWithValue("@TaxPayer_cfee", TaxPayer_cfee_);
                Command_.Parameters.AddWithValue("@TaxPayer_exr", TaxPayer_exr_);
                Command_.Parameters.AddWithValue("@TaxPayer_ssrv", TaxPayer_ssrv_);
                Command_.Parameters.AddWithValue("@TaxPayer_sscv", TaxPayer_sscv_);
                Command_.Parameters.AddWithValue("@TaxPayer_odt", TaxPayer_odt_);
                Command_.Parameters.AddWithValue("@TaxPayer_odr", TaxPayer_odr_);
                Command_.Parameters.AddWithValue("@TaxPayer_odam", TaxPayer_odam_);
                Command_.Parameters.AddWithValue("@TaxPayer_olt", TaxPayer_olt_);
                Command_.Parameters.AddWithValue("@TaxPayer_olr", TaxPayer_olr_);
                Command_.Parameters.AddWithValue("@TaxPayer_olam", TaxPayer_olam_);
                Command_.Parameters.AddWithValue("@TaxPayer_consfee", TaxPayer_consfee_);
                Command_.Parameters.AddWithValue("@TaxPayer_spro", TaxPayer_spro_);
                Command_.Parameters.AddWithValue("@TaxPayer_bros", TaxPayer_bros_);
                Command_.Parameters.AddWithValue("@TaxPayer_tcpbs", TaxPayer_tcpbs_);
                Command_.Parameters.AddWithValue("@TaxPayer_bsrn", TaxPayer_bsrn_);
                Command_.Parameters.AddWithValue("@TaxPayer_tsstam", TaxPayer_tsstam_);
                //----
                Command_.ExecuteNonQuery();
                result = true;
            }
            catch (Exception ex)
            {
                //علت خطا
                PublicVariable.LastErr_ = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// بروزرسانی تنظیمات  مودیان فاکتور فروش یا فاکتور ابطال
        /// </summary>
        /// <param name="RowID_"></param>
        /// <param name="TableName_"></param>
        /// <param name="TaxPayer_tvop_"></param>
        /// <returns></returns>
        public bool Update_SL_InvoiceH_OR_SL_InvoiceReturnH_TaxPayer_tvop(Int64 RowID_, string TableName_, decimal TaxPayer_tvop_)
        {
            // Stores the header's TaxPayer_tvop.
            // Calc_and_Update_SL_Invoice_OR_SL_InvoiceReturn_TaxPayer_cop passes in the sum of all
            // the lines' vop shares, cut off once after summing rather than line by line.
            bool result = false;

            try
            {
                //مشخص کردن دستور اجرائی
                string CommandText_ = "";

                // The SET holds this one column only, so every other column of the header row
                // keeps its value. This is what lets the single-column methods run after the full
                // header update without undoing it.
                CommandText_ = CommandText_ + "UPDATE " + QuoteTableName(TableName_) + "\n";
                //--
                CommandText_ = CommandText_ + "SET \n";
                CommandText_ = CommandText_ + "TaxPayer_tvop = @TaxPayer_tvop\n";
                //--
                CommandText_ = CommandText_ + "WHERE (RowID = @RowID)\n";

                SqlCommand Command_ = new SqlCommand();

                //مشخص کردن کامند آبجکت
                Command_.Connection = _connection;
                Command_.Transaction = _transaction;
                Command_.CommandText = CommandText_;
                Command_.CommandType = CommandType.Text;
                Command_.CommandTimeout = PublicVariable.CommandTimeout_Execute;

                //----
                Command_.Parameters.AddWithValue("@RowID", RowID_);
                //--
                Command_.Parameters.AddWithValue("@TaxPayer_tvop", TaxPayer_tvop_);
                //----
                Command_.ExecuteNonQuery();
                result = true;
            }
            catch (Exception ex)
            {
                //علت خطا
                PublicVariable.LastErr_ = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// بروزرسانی تنظیمات  مودیان فاکتور فروش یا فاکتور ابطال
        /// </summary>
        /// <param name="RowID_"></param>
        /// <param name="TableName_"></param>
        /// <param name="TaxPayer_cap_"></param>
        /// <returns></returns>
        public bool Update_SL_InvoiceH_OR_SL_InvoiceReturnH_TaxPayer_cap(Int64 RowID_, string TableName_, decimal TaxPayer_cap_)
        {
            // Receives the cash share computed from CashAmount. The cash-share calculation writes
            // it even when it is 0, so a header whose CashAmount is 0 or less ends up with cap 0,
            // whatever was stored before.
            bool result = false;

            try
            {
                //مشخص کردن دستور اجرائی
                string CommandText_ = "";

                CommandText_ = CommandText_ + "UPDATE " + QuoteTableName(TableName_) + "\n";
                //--
                CommandText_ = CommandText_ + "SET \n";
                CommandText_ = CommandText_ + "TaxPayer_cap = @TaxPayer_cap\n";
                //--
                CommandText_ = CommandText_ + "WHERE (RowID = @RowID)\n";

                SqlCommand Command_ = new SqlCommand();

                //مشخص کردن کامند آبجکت
                Command_.Connection = _connection;
                Command_.Transaction = _transaction;
                Command_.CommandText = CommandText_;
                Command_.CommandType = CommandType.Text;
                Command_.CommandTimeout = PublicVariable.CommandTimeout_Execute;

                //----
                Command_.Parameters.AddWithValue("@RowID", RowID_);
                //--
                Command_.Parameters.AddWithValue("@TaxPayer_cap", TaxPayer_cap_);
                //----
                Command_.ExecuteNonQuery();
                result = true;
            }
            catch (Exception ex)
            {
                //علت خطا
                PublicVariable.LastErr_ = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// بروزرسانی تنظیمات  مودیان فاکتور فروش یا فاکتور ابطال
        /// </summary>
        /// <param name="RowID_"></param>
        /// <param name="TableName_"></param>
        /// <param name="TaxPayer_insp_"></param>
        /// <returns></returns>
        public bool Update_SL_InvoiceH_OR_SL_InvoiceReturnH_TaxPayer_insp(Int64 RowID_, string TableName_, decimal TaxPayer_insp_)
        {
            // Receives the settlement amount. The cash-share calculation leaves it at 0 whenever
            // the computed cash share is not positive, and that 0 is still written through here.
            bool result = false;

            try
            {
                //مشخص کردن دستور اجرائی
                string CommandText_ = "";

                CommandText_ = CommandText_ + "UPDATE " + QuoteTableName(TableName_) + "\n";
                //--
                CommandText_ = CommandText_ + "SET \n";
                CommandText_ = CommandText_ + "TaxPayer_insp = @TaxPayer_insp\n";
                //--
                CommandText_ = CommandText_ + "WHERE (RowID = @RowID)\n";

                SqlCommand Command_ = new SqlCommand();

                //مشخص کردن کامند آبجکت
                Command_.Connection = _connection;
                Command_.Transaction = _transaction;
                Command_.CommandText = CommandText_;
                Command_.CommandType = CommandType.Text;
                Command_.CommandTimeout = PublicVariable.CommandTimeout_Execute;

                //----
                Command_.Parameters.AddWithValue("@RowID", RowID_);
                //--
                Command_.Parameters.AddWithValue("@TaxPayer_insp", TaxPayer_insp_);
                //----
                Command_.ExecuteNonQuery();
                result = true;
            }
            catch (Exception ex)
            {
                //علت خطا
                PublicVariable.LastErr_ = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// بروزرسانی تنظیمات  مودیان فاکتور فروش یا فاکتور ابطال
        /// </summary>
        /// <param name="RowID_"></param>
        /// <param name="TableName_"></param>
        /// <param name="TaxPayer_tonw_"></param>
        /// <returns></returns>
        public bool Update_SL_InvoiceH_OR_SL_InvoiceReturnH_TaxPayer_tonw(Int64 RowID_, string TableName_, decimal TaxPayer_tonw_)
        {
            // Sets only TaxPayer_tonw on the row RowID_ of the named header table. Unlike the
            // other header totals, nothing in this class computes this value; it is whatever the
            // caller passes.
            bool result = false;

            try
            {
                //مشخص کردن دستور اجرائی
                string CommandText_ = "";

                CommandText_ = CommandText_ + "UPDATE " + QuoteTableName(TableName_) + "\n";
                //--
                CommandText_ = CommandText_ + "SET \n";
                CommandText_ = CommandText_ + "TaxPayer_tonw = @TaxPayer_tonw\n";
                //--
                CommandText_ = CommandText_ + "WHERE (RowID = @RowID)\n";

                SqlCommand Command_ = new SqlCommand();

                //مشخص کردن کامند آبجکت
                Command_.Connection = _connection;
                Command_.Transaction = _transaction;
                Command_.CommandText = CommandText_;
                Command_.CommandType = CommandType.Text;
                Command_.CommandTimeout = PublicVariable.CommandTimeout_Execute;

                //----
                Command_.Parameters.AddWithValue("@RowID", RowID_);
                //--
                Command_.Parameters.AddWithValue("@TaxPayer_tonw", TaxPayer_tonw_);
                //----
                Command_.ExecuteNonQuery();
                result = true;
            }
            catch (Exception ex)
            {
                //علت خطا
                PublicVariable.LastErr_ = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// بروزرسانی تنظیمات  مودیان فاکتور فروش یا فاکتور ابطال
        /// </summary>
        /// <param name="RowID_"></param>
        /// <param name="TableName_"></param>
        /// <param name="TaxPayer_torv_"></param>
        /// <returns></returns>
        public bool Update_SL_InvoiceH_OR_SL_InvoiceReturnH_TaxPayer_torv(Int64 RowID_, string TableName_, decimal TaxPayer_torv_)
        {
            // Nothing in this class derives TaxPayer_torv; the caller supplies it. The column is
            // changed alone, so running this after the full header update keeps that update's
            // other columns.
            bool result = false;

            try
            {
                //مشخص کردن دستور اجرائی
                string CommandText_ = "";

                CommandText_ = CommandText_ + "UPDATE " + QuoteTableName(TableName_) + "\n";
                //--
                CommandText_ = CommandText_ + "SET \n";
                CommandText_ = CommandText_ + "TaxPayer_torv = @TaxPayer_torv\n";
                //--
                CommandText_ = CommandText_ + "WHERE (RowID = @RowID)\n";

                SqlCommand Command_ = new SqlCommand();

                //مشخص کردن کامند آبجکت
                Command_.Connection = _connection;
                Command_.Transaction = _transaction;
                Command_.CommandText = CommandText_;
                Command_.CommandType = CommandType.Text;
                Command_.CommandTimeout = PublicVariable.CommandTimeout_Execute;

                //----
                Command_.Parameters.AddWithValue("@RowID", RowID_);
                //--
                Command_.Parameters.AddWithValue("@TaxPayer_torv", TaxPayer_torv_);
                //----
                Command_.ExecuteNonQuery();
                result = true;
            }
            catch (Exception ex)
            {
                //علت خطا
                PublicVariable.LastErr_ = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// بروزرسانی تنظیمات  مودیان فاکتور فروش یا فاکتور ابطال
        /// </summary>
        /// <param name="RowID_"></param>
        /// <param name="TableName_"></param>
        /// <param name="TaxPayer_tocv_"></param>
        /// <returns></returns>
        public bool Update_SL_InvoiceH_OR_SL_InvoiceReturnH_TaxPayer_tocv(Int64 RowID_, string TableName_, decimal TaxPayer_tocv_)
        {
            // Follows the same single-column pattern for TaxPayer_tocv: one parameterized SET on
            // the row matched by RowID_. It returns true if no exception occurred, and otherwise
            // sets LastErr_ and returns false.
            bool result = false;

            try
            {
                //مشخص کردن دستور اجرائی
                string CommandText_ = "";

                CommandText_ = CommandText_ + "UPDATE " + QuoteTableName(TableName_) + "\n";
                //--
                CommandText_ = CommandText_ + "SET \n";
                CommandText_ = CommandText_ + "TaxPayer_tocv = @TaxPayer_tocv\n";
                //--
                CommandText_ = CommandText_ + "WHERE (RowID = @RowID)\n";

                SqlCommand Command_ = new SqlCommand();

                //مشخص کردن کامند آبجکت
                Command_.Connection = _connection;
                Command_.Transaction = _transaction;
                Command_.CommandText = CommandText_;
                Command_.CommandType = CommandType.Text;
                Command_.CommandTimeout = PublicVariable.CommandTimeout_Execute;

                //----
                Command_.Parameters.AddWithValue("@RowID", RowID_);
                //--
                Command_.Parameters.AddWithValue("@TaxPayer_tocv", TaxPayer_tocv_);
                //----
                Command_.ExecuteNonQuery();
                result = true;
            }
            catch (Exception ex)
            {
                //علت خطا
                PublicVariable.LastErr_ = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// بروزرسانی تنظیمات  مودیان فاکتور فروش یا فاکتور ابطال
        /// </summary>
        /// <param name="RowID_"></param>
        /// <param name="TableName_"></param>
        /// <param name="TaxPayer_taxid_"></param>
        /// <returns></returns>
        public bool Update_SL_InvoiceH_OR_SL_InvoiceReturnH_TaxPayer_taxid(Int64 RowID_, string TableName_, string TaxPayer_taxid_)
        {
            // Writes TaxPayer_taxid as a string. Its size and format are enforced only by the
            // column in the database, so a value the column cannot hold surfaces as a SqlException
            // and the method returns false.
            bool result = false;

            try
            {
                //مشخص کردن دستور اجرائی
                string CommandText_ = "";

                CommandText_ = CommandText_ + "UPDATE " + QuoteTableName(TableName_) + "\n";
                //--
                CommandText_ = CommandText_ + "SET \n";
                CommandText_ = CommandText_ + "TaxPayer_taxid = @TaxPayer_taxid\n";
                //--
                CommandText_ = CommandText_ + "WHERE (RowID = @RowID)\n";

                SqlCommand Command_ = new SqlCommand();

                //مشخص کردن کامند آبجکت
                Command_.Connection = _connection;
                Command_.Transaction = _transaction;
                Command_.CommandText = CommandText_;
                Command_.CommandType = CommandType.Text;
                Command_.CommandTimeout = PublicVariable.CommandTimeout_Execute;

                //----
                Command_.Parameters.AddWithValue("@RowID", RowID_);
                //--
                Command_.Parameters.AddWithValue("@TaxPayer_taxid", TaxPayer_taxid_);
                //----
                Command_.ExecuteNonQuery();
                result = true;
            }
            catch (Exception ex)
            {
                //علت خطا
                PublicVariable.LastErr_ = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// بروزرسانی تنظیمات  مودیان فاکتور فروش یا فاکتور ابطال
        /// </summary>
        /// <param name="RowID_"></param>
        /// <param name="TableName_"></param>
        /// <param name="TaxPayer_irtaxid_"></param>
        /// <returns></returns>
        public bool Update_SL_InvoiceH_OR_SL_InvoiceReturnH_TaxPayer_irtaxid(Int64 RowID_, string TableName_, string TaxPayer_irtaxid_)
        {
            // Changes TaxPayer_irtaxid alone. The full header update also writes this column, so
            // whichever of the two runs last decides the stored value.
            bool result = false;

            try
            {
                //مشخص کردن دستور اجرائی
                string CommandText_ = "";

                CommandText_ = CommandText_ + "UPDATE " + QuoteTableName(TableName_) + "\n";
                //--
                CommandText_ = CommandText_ + "SET \n";
                CommandText_ = CommandText_ + "TaxPayer_irtaxid = @TaxPayer_irtaxid\n";
                //--
                CommandText_ = CommandText_ + "WHERE (RowID = @RowID)\n";

                SqlCommand Command_ = new SqlCommand();

                //مشخص کردن کامند آبجکت
                Command_.Connection = _connection;
                Command_.Transaction = _transaction;
                Command_.CommandText = CommandText_;
                Command_.CommandType = CommandType.Text;
                Command_.CommandTimeout = PublicVariable.CommandTimeout_Execute;

                //----
                Command_.Parameters.AddWithValue("@RowID", RowID_);
                //--
                Command_.Parameters.AddWithValue("@TaxPayer_irtaxid", TaxPayer_irtaxid_);
                //----
                Command_.ExecuteNonQuery();
                result = true;
            }
            catch (Exception ex)
            {
                //علت خطا
                PublicVariable.LastErr_ = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// بروزرسانی تنظیمات  مودیان فاکتور فروش یا فاکتور ابطال
        /// </summary>
        /// <param name="RowID_"></param>
        /// <param name="TableName_"></param>
        /// <param name="TaxPayer_Inno_"></param>
        /// <returns></returns>
        public bool Update_SL_InvoiceH_OR_SL_InvoiceReturnH_TaxPayer_Inno(Int64 RowID_, string TableName_, string TaxPayer_Inno_)
        {
            // TaxPayer_Inno is written only by this method within the class. The text is passed
            // through unchanged, with no trimming or length check on this side.
            bool result = false;

            try
            {
                //مشخص کردن دستور اجرائی
                string CommandText_ = "";

                CommandText_ = CommandText_ + "UPDATE " + QuoteTableName(TableName_) + "\n";
                //--
                CommandText_ = CommandText_ + "SET \n";
                CommandText_ = CommandText_ + "TaxPayer_Inno = @TaxPayer_Inno\n";
                //--
                CommandText_ = CommandText_ + "WHERE (RowID = @RowID)\n";

                SqlCommand Command_ = new SqlCommand();

                //مشخص کردن کامند آبجکت
                Command_.Connection = _connection;
                Command_.Transaction = _transaction;
                Command_.CommandText = CommandText_;
                Command_.CommandType = CommandType.Text;
                Command_.CommandTimeout = PublicVariable.CommandTimeout_Execute;

                //----
                Command_.Parameters.AddWithValue("@RowID", RowID_);
                //--
                Command_.Parameters.AddWithValue("@TaxPayer_Inno", TaxPayer_Inno_);
                //----
                Command_.ExecuteNonQuery();
                result = true;
            }
            catch (Exception ex)
            {
                //علت خطا
                PublicVariable.LastErr_ = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// بروزرسانی تنظیمات  مودیان فاکتور فروش یا فاکتور ابطال
        /// </summary>
        /// <param name="RowID_"></param>
        /// <returns></returns>
        public bool Update_SL_InvoiceH_OR_SL_InvoiceReturnH_TaxPayer_ReferenceId(Int64 RowID_, string TableName_
                                                                                  , string TaxPayer_UID_
                                                                                  , string TaxPayer_ReferenceId_
                                                                                )
        {
            // Writes TaxPayer_UID and TaxPayer_ReferenceId in a single UPDATE statement, so on one
            // row they change together, or on failure neither changes.
            bool result = false;

            try
            {
                //مشخص کردن دستور اجرائی
                string CommandText_ = "";

                CommandText_ = CommandText_ + "UPDATE " + QuoteTableName(TableName_) + "\n";
                //--
                CommandText_ = CommandText_ + "SET \n";

                CommandText_ = CommandText_ + "TaxPayer_UID = @TaxPayer_UID\n";
                CommandText_ = CommandText_ + ",TaxPayer_ReferenceId = @TaxPayer_ReferenceId\n";
                //--
                CommandText_ = CommandText_ + "WHERE (RowID = @RowID)\n";

                SqlCommand Command_ = new SqlCommand();

                //مشخص کردن کامند آبجکت
                Command_.Connection = _connection;
                Command_.Transaction = _transaction;
                Command_.CommandText = CommandText_;
                Command_.CommandType = CommandType.Text;
                Command_.CommandTimeout = PublicVariable.CommandTimeout_Execute;

                //----
                Command_.Parameters.AddWithValue("@RowID", RowID_);
                //--
                Command_.Parameters.AddWithValue("@TaxPayer_UID", TaxPayer_UID_);
                Command_.Parameters.AddWithValue("@TaxPayer_ReferenceId", TaxPayer_ReferenceId_);
                //----
                Command_.ExecuteNonQuery();
                result = true;
            }
            catch (Exception ex)
            {
                //علت خطا
                PublicVariable.LastErr_ = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// بروزرسانی تنظیمات  مودیان فاکتور فروش یا فاکتور ابطال
        /// </summary>
        /// <param name="RowID_"></param>
        /// <param name="TableName_"></param>
        /// <param name="TP_Fix_SendStatus_ID_"></param>
        /// <returns></returns>
        public bool Update_SL_InvoiceH_OR_SL_InvoiceReturnH_TP_Fix_SendStatus_ID(Int64 RowID_, string TableName_, int TP_Fix_SendStatus_ID_)
        {
            // Stores an int status id in TP_Fix_SendStatus_ID. The method does not check the id
            // against any list of allowed values before sending it.
            bool result = false;

            try
            {
                //مشخص کردن دستور اجرائی
                string CommandText_ = "";

                CommandText_ = CommandText_ + "UPDATE " + QuoteTableName(TableName_) + "\n";
                //--
                CommandText_ = CommandText_ + "SET \n";
                CommandText_ = CommandText_ + "TP_Fix_SendStatus_ID = @TP_Fix_SendStatus_ID\n";
                //--
                CommandText_ = CommandText_ + "WHERE (RowID = @RowID)\n";

                SqlCommand Command_ = new SqlCommand();

                //مشخص کردن کامند آبجکت
                Command_.Connection = _connection;
                Command_.Transaction = _transaction;
                Command_.CommandText = CommandText_;
                Command_.CommandType = CommandType.Text;
                Command_.CommandTimeout = PublicVariable.CommandTimeout_Execute;

                //----
                Command_.Parameters.AddWithValue("@RowID", RowID_);
                //--
                Command_.Parameters.AddWithValue("@TP_Fix_SendStatus_ID", TP_Fix_SendStatus_ID_);
                //----
                Command_.ExecuteNonQuery();
                result = true;
            }
            catch (Exception ex)
            {
                //علت خطا
                PublicVariable.LastErr_ = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// بروزرسانی تنظیمات  مودیان فاکتور فروش یا فاکتور ابطال
        /// </summary>
        /// <param name="RowID_"></param>
        /// <param name="TableName_"></param>
        /// <param name="TaxPayer_IsRevoked_"></param>
        /// <returns></returns>
        public bool Update_SL_InvoiceH_OR_SL_InvoiceReturnH_TaxPayer_IsRevoked(Int64 RowID_, string TableName_, bool TaxPayer_IsRevoked_)
        {
            // Updates only the revoked flag, which the full header update also sets. The bool is
            // sent as a bit parameter.
            bool result = false;

            try
            {
                //مشخص کردن دستور اجرائی
                string CommandText_ = "";

                CommandText_ = CommandText_ + "UPDATE " + QuoteTableName(TableName_) + "\n";
                //--
                CommandText_ = CommandText_ + "SET \n";
                CommandText_ = CommandText_ + "TaxPayer_IsRevoked = @TaxPayer_IsRevoked\n";
                //--
                CommandText_ = CommandText_ + "WHERE (RowID = @RowID)\n";

                SqlCommand Command_ = new SqlCommand();

                //مشخص کردن کامند آبجکت
                Command_.Connection = _connection;
                Command_.Transaction = _transaction;
                Command_.CommandText = CommandText_;
                Command_.CommandType = CommandType.Text;
                Command_.CommandTimeout = PublicVariable.CommandTimeout_Execute;

                //----
                Command_.Parameters.AddWithValue("@RowID", RowID_);
                //--
                Command_.Parameters.AddWithValue("@TaxPayer_IsRevoked", TaxPayer_IsRevoked_);
                //----
                Command_.ExecuteNonQuery();
                result = true;
            }
            catch (Exception ex)
            {
                //علت خطا
                PublicVariable.LastErr_ = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// بروزرسانی تنظیمات  مودیان فاکتور فروش یا فاکتور ابطال
        /// </summary>
        /// <param name="RowID_"></param>
        /// <param name="TableName_"></param>
        /// <param name="TaxPayer_tvam_"></param>
        /// <returns></returns>
        public bool Update_SL_InvoiceH_OR_SL_InvoiceReturnH_TaxPayer_tvam(Int64 RowID_, string TableName_, decimal TaxPayer_tvam_)
        {
            // Called by the tax calculation with the sum of every line's TaxPayer_vam, each
            // already passed through Common.CutOff_Decimlas_As_Decimal. The cash-share calculation
            // later reads this column back as its tvam input.
            bool result = false;

            try
            {
                //مشخص کردن دستور اجرائی
                string CommandText_ = "";

                CommandText_ = CommandText_ + "UPDATE " + QuoteTableName(TableName_) + "\n";
                //--
                CommandText_ = CommandText_ + "SET \n";
                CommandText_ = CommandText_ + "TaxPayer_tvam = @TaxPayer_tvam\n";
                //--
                CommandText_ = CommandText_ + "WHERE (RowID = @RowID)\n";

                SqlCommand Command_ = new SqlCommand();

                //مشخص کردن کامند آبجکت
                Command_.Connection = _connection;
                Command_.Transaction = _transaction;
                Command_.CommandText = CommandText_;
                Command_.CommandType = CommandType.Text;
                Command_.CommandTimeout = PublicVariable.CommandTimeout_Execute;

                //----
                Command_.Parameters.AddWithValue("@RowID", RowID_);
                //--
                Command_.Parameters.AddWithValue("@TaxPayer_tvam", TaxPayer_tvam_);
                //----
                Command_.ExecuteNonQuery();
                result = true;
            }
            catch (Exception ex)
            {
                //علت خطا
                PublicVariable.LastErr_ = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// بروزرسانی تنظیمات  مودیان فاکتور فروش یا فاکتور ابطال
        /// </summary>
        /// <param name="RowID_"></param>
        /// <param name="TableName_"></param>
        /// <param name="TaxPayer_tbill_"></param>
        /// <returns></returns>
        public bool Update_SL_InvoiceH_OR_SL_InvoiceReturnH_TaxPayer_tbill(Int64 RowID_, string TableName_, decimal TaxPayer_tbill_)
        {
            // Receives the sum of the lines' TaxPayer_tsstam from the tax calculation. The
            // cash-share calculation divides by this column whenever CashAmount is positive, so a
            // stored 0 makes that later calculation throw and return false.
            bool result = false;

            try
            {
                //مشخص کردن دستور اجرائی
                string CommandText_ = "";

                CommandText_ = CommandText_ + "UPDATE " + QuoteTableName(TableName_) + "\n";
                //--
                CommandText_ = CommandText_ + "SET \n";
                CommandText_ = CommandText_ + "TaxPayer_tbill = @TaxPayer_tbill\n";
                //--
                CommandText_ = CommandText_ + "WHERE (RowID = @RowID)\n";

                SqlCommand Command_ = new SqlCommand();

                //مشخص کردن کامند آبجکت
                Command_.Connection = _connection;
                Command_.Transaction = _transaction;
                Command_.CommandText = CommandText_;
                Command_.CommandType = CommandType.Text;
                Command_.CommandTimeout = PublicVariable.CommandTimeout_Execute;

                //----
                Command_.Parameters.AddWithValue("@RowID", RowID_);
                //--
                Command_.Parameters.AddWithValue("@TaxPayer_tbill", TaxPayer_tbill_);
                //----
                Command_.ExecuteNonQuery();
                result = true;
            }
            catch (Exception ex)
            {
                //علت خطا
                PublicVariable.LastErr_ = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// بروزرسانی تنظیمات  مودیان فاکتور فروش یا فاکتور ابطال
        /// </summary>
        /// <param name="RowID_"></param>
        /// <param name="TableName_"></param>
        /// <param name="TaxPayer_tprdis_"></param>
        /// <returns></returns>
        public bool Update_SL_InvoiceH_OR_SL_InvoiceReturnH_TaxPayer_tprdis(Int64 RowID_, string TableName_, decimal TaxPayer_tprdis_)
        {
            // Receives the sum of the lines' Quantity × UnitPrice amounts. Each amount is cut off
            // before it is added, so the total equals the sum of the stored line TaxPayer_prdis
            // values.
            bool result = false;

            try
            {
                //مشخص کردن دستور اجرائی
                string CommandText_ = "";

                CommandText_ = CommandText_ + "UPDATE " + QuoteTableName(TableName_) + "\n";
                //--
                CommandText_ = CommandText_ + "SET \n";
                CommandText_ = CommandText_ + "TaxPayer_tprdis = @TaxPayer_tprdis\n";
                //--
                CommandText_ = CommandText_ + "WHERE (RowID = @RowID)\n";

                SqlCommand Command_ = new SqlCommand();

                //مشخص کردن کامند آبجکت
                Command_.Connection = _connection;
                Command_.Transaction = _transaction;
                Command_.CommandText = CommandText_;
                Command_.CommandType = CommandType.Text;
                Command_.CommandTimeout = PublicVariable.CommandTimeout_Execute;

                //----
                Command_.Parameters.AddWithValue("@RowID", RowID_);
                //--
                Command_.Parameters.AddWithValue("@TaxPayer_tprdis", TaxPayer_tprdis_);
                //----
                Command_.ExecuteNonQuery();
                result = true;
            }
            catch (Exception ex)
            {
                //علت خطا
                PublicVariable.LastErr_ = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// بروزرسانی تنظیمات  مودیان فاکتور فروش یا فاکتور ابطال
        /// </summary>
        /// <param name="RowID_"></param>
        /// <param name="TableName_"></param>
        /// <param name="TaxPayer_tdis_"></param>
        /// <returns></returns>
        public bool Update_SL_InvoiceH_OR_SL_InvoiceReturnH_TaxPayer_tdis(Int64 RowID_, string TableName_, decimal TaxPayer_tdis_)
        {
            // Receives the sum of the line discounts. A line with discount type 1 contributes a
            // percentage of its price, a type 2 line contributes its DiscountTot, and a line of
            // any other type contributes 0.
            bool result = false;

            try
            {
                //مشخص کردن دستور اجرائی
                string CommandText_ = "";

                CommandText_ = CommandText_ + "UPDATE " + QuoteTableName(TableName_) + "\n";
                //--
                CommandText_ = CommandText_ + "SET \n";
                CommandText_ = CommandText_ + "TaxPayer_tdis = @TaxPayer_tdis\n";
                //--
                CommandText_ = CommandText_ + "WHERE (RowID = @RowID)\n";

                SqlCommand Command_ = new SqlCommand();

                //مشخص کردن کامند آبجکت
                Command_.Connection = _connection;
                Command_.Transaction = _transaction;
                Command_.CommandText = CommandText_;
                Command_.CommandType = CommandType.Text;
                Command_.CommandTimeout = PublicVariable.CommandTimeout_Execute;

                //----
                Command_.Parameters.AddWithValue("@RowID", RowID_);
                //--
                Command_.Parameters.AddWithValue("@TaxPayer_tdis", TaxPayer_tdis_);
                //----
                Command_.ExecuteNonQuery();
                result = true;
            }
            catch (Exception ex)
            {
                //علت خطا
                PublicVariable.LastErr_ = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// بروزرسانی تنظیمات  مودیان فاکتور فروش یا فاکتور ابطال
        /// </summary>
        /// <param name="RowID_"></param>
        /// <param name="TableName_"></param>
        /// <param name="TaxPayer_tadis_"></param>
        /// <returns></returns>
        public bool Update_SL_InvoiceH_OR_SL_InvoiceReturnH_TaxPayer_tadis(Int64 RowID_, string TableName_, decimal TaxPayer_tadis_)
        {
            bool result = false;

            try
            {
                //مشخص کردن دستور اجرائی
                string CommandText_ = "";

                CommandText_ = CommandText_ + "UPDATE " + QuoteTableName(TableName_) + "\n";
                //--
                CommandText_ = CommandText_ + "SET \n";
                CommandText_ = CommandText_ + "TaxPayer_tadis = @TaxPayer_tadis\n";
                //--
                CommandText_ = CommandText_ + "WHERE (RowID = @RowID)\n";

                SqlCommand Command_ = new SqlCommand();

                //مشخص کردن کامند آبجکت
                Command_.Connection = _connection;
                Command_.Transaction = _transaction;
                Command_.CommandText = CommandText_;
                Command_.CommandType = CommandType.Text;
                Command_.CommandTimeout = PublicVariable.CommandTimeout_Execute;

                //----
                Command_.Parameters.AddWithValue("@RowID", RowID_);
                //--
                Command_.Parameters.AddWithValue("@TaxPayer_tadis", TaxPayer_tadis_);
                //----
                Command_.ExecuteNonQuery();
                result = true;
            }
            catch (Exception ex)
            {
                //علت خطا
                PublicVariable.LastErr_ = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// بروزرسانی تنظیمات  مودیان فاکتور فروش یا فاکتور ابطال
        /// </summary>
        /// <param name="RowID_"></param>
        /// <param name="TableName_"></param>
        /// <param name="TaxPayer_todam_"></param>
        /// <returns></returns>
        public bool Update_SL_InvoiceH_OR_SL_InvoiceReturnH_TaxPayer_todam(Int64 RowID_, string TableName_, decimal TaxPayer_todam_)
        {
            // Receives, over all lines, TaxPayer_odam plus TaxPayer_olam added together. The
            // cash-share calculation subtracts this total when it derives cap and insp.
            bool result = false;

            try
            {
                //مشخص کردن دستور اجرائی
                string CommandText_ = "";

                CommandText_ = CommandText_ + "UPDATE " + QuoteTableName(TableName_) + "\n";
                //--
                CommandText_ = CommandText_ + "SET \n";
                CommandText_ = CommandText_ + "TaxPayer_todam = @TaxPayer_todam\n";
                //--
                CommandText_ = CommandText_ + "WHERE (RowID = @RowID)\n";

                SqlCommand Command_ = new SqlCommand();

                //مشخص کردن کامند آبجکت
                Command_.Connection = _connection;
                Command_.Transaction = _transaction;
                Command_.CommandText = CommandText_;
                Command_.CommandType = CommandType.Text;
                Command_.CommandTimeout = PublicVariable.CommandTimeout_Execute;

                //----
                Command_.Parameters.AddWithValue("@RowID", RowID_);
                //--
                Command_.Parameters.AddWithValue("@TaxPayer_todam", TaxPayer_todam_);
                //----
                Command_.ExecuteNonQuery();
                result = true;
            }
            catch (Exception ex)
            {
                //علت خطا
                PublicVariable.LastErr_ = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// بروزرسانی تنظیمات  مودیان فاکتور فروش یا فاکتور ابطال
        /// </summary>
        /// <param name="RowID_"></param>
        /// <param name="TableName_"></param>
        /// <param name="TaxPayer_vam_"></param>
        /// <returns></returns>
        public bool Update_SL_InvoiceD_OR_SL_InvoiceReturnD_TaxPayer_TaxPayer_vam(Int64 RowID_, string TableName_, decimal TaxPayer_vam_)
        {
            // Writes one detail row's TaxPayer_vam, as supplied by the tax calculation. The
            // cash-share calculation later reads it back to work out that line's vop share.
            bool result = false;

            try
            {
                //مشخص کردن دستور اجرائی
                string CommandText_ = "";

                CommandText_ = CommandText_ + "UPDATE " + QuoteTableName(TableName_) + "\n";
                //--
                CommandText_ = CommandText_ + "SET \n";
                CommandText_ = CommandText_ + "TaxPayer_vam = @TaxPayer_vam\n";
                //--
                CommandText_ = CommandText_ + "WHERE (RowID = @RowID)\n";

                SqlCommand Command_ = new SqlCommand();

                //مشخص کردن کامند آبجکت
                Command_.Connection = _connection;
                Command_.Transaction = _transaction;
                Command_.CommandText = CommandText_;
                Command_.CommandType = CommandType.Text;
                Command_.CommandTimeout = PublicVariable.CommandTimeout_Execute;

                //----
                Command_.Parameters.AddWithValue("@RowID", RowID_);
                //--
                Command_.Parameters.AddWithValue("@TaxPayer_vam", TaxPayer_vam_);
                //----
                Command_.ExecuteNonQuery();
                result = true;
            }
            catch (Exception ex)
            {
                //علت خطا
                PublicVariable.LastErr_ = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// بروزرسانی تنظیمات  مودیان فاکتور فروش یا فاکتور ابطال
        /// </summary>
        /// <param name="RowID_"></param>
        /// <param name="TableName_"></param>
        /// <param name="TaxPayer_tsstam_"></param>
        /// <returns></returns>
        public bool Update_SL_InvoiceD_OR_SL_InvoiceReturnD_TaxPayer_TaxPayer_tsstam(Int64 RowID_, string TableName_, decimal TaxPayer_tsstam_)
        {
            // Receives the per-line total computed by the tax calculation, whose formula depends
            // on the header's TP_Fix_inp_ID. It overwrites any tsstam stored earlier through the
            // full detail update.
            bool result = false;

            try
            {
                //مشخص کردن دستور اجرائی
                string CommandText_ = "";

                CommandText_ = CommandText_ + "UPDATE " + QuoteTableName(TableName_) + "\n";
                //--
                CommandText_ = CommandText_ + "SET \n";
                CommandText_ = CommandText_ + "TaxPayer_tsstam = @TaxPayer_tsstam\n";
                //--
                CommandText_ = CommandText_ + "WHERE (RowID = @RowID)\n";

                SqlCommand Command_ = new SqlCommand();

                //مشخص کردن کامند آبجکت
                Command_.Connection = _connection;
                Command_.Transaction = _transaction;
                Command_.CommandText = CommandText_;
                Command_.CommandType = CommandType.Text;
                Command_.CommandTimeout = PublicVariable.CommandTimeout_Execute;

                //----
                Command_.Parameters.AddWithValue("@RowID", RowID_);
                //--
                Command_.Parameters.AddWithValue("@TaxPayer_tsstam", TaxPayer_tsstam_);
                //----
                Command_.ExecuteNonQuery();
                result = true;
            }
            catch (Exception ex)
            {
                //علت خطا
                PublicVariable.LastErr_ = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// بروزرسانی تنظیمات  مودیان فاکتور فروش یا فاکتور ابطال
        /// </summary>
        /// <param name="RowID_"></param>
        /// <param name="TableName_"></param>
        /// <param name="TaxPayer_prdis_"></param>
        /// <returns></returns>
        public bool Update_SL_InvoiceD_OR_SL_InvoiceReturnD_TaxPayer_TaxPayer_prdis(Int64 RowID_, string TableName_, decimal TaxPayer_prdis_)
        {
            // The column written is TaxPayer_prdis, while the tax calculation holds the value in a
            // variable named TaxPayer_tprdis_. For a line it is Quantity × UnitPrice after the
            // cut-off step.
            bool result = false;

            try
            {
                //مشخص کردن دستور اجرائی
                string CommandText_ = "";

                CommandText_ = CommandText_ + "UPDATE " + QuoteTableName(TableName_) + "\n";
                //--
                CommandText_ = CommandText_ + "SET \n";
                CommandText_ = CommandText_ + "TaxPayer_prdis = @TaxPayer_prdis\n";
                //--
                CommandText_ = CommandText_ + "WHERE (RowID = @RowID)\n";

                SqlCommand Command_ = new SqlCommand();

                //مشخص کردن کامند آبجکت
                Command_.Connection = _connection;
                Command_.Transaction = _transaction;
                Command_.CommandText = CommandText_;
                Command_.CommandType = CommandType.Text;
                Command_.CommandTimeout = PublicVariable.CommandTimeout_Execute;

                //----
                Command_.Parameters.AddWithValue("@RowID", RowID_);
                //--
                Command_.Parameters.AddWithValue("@TaxPayer_prdis", TaxPayer_prdis_);
                //----
                Command_.ExecuteNonQuery();
                result = true;
            }
            catch (Exception ex)
            {
                //علت خطا
                PublicVariable.LastErr_ = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// بروزرسانی تنظیمات  مودیان فاکتور فروش یا فاکتور ابطال
        /// </summary>
        /// <param name="RowID_"></param>
        /// <param name="TableName_"></param>
        /// <param name="TaxPayer_dis_"></param>
        /// <returns></returns>
        public bool Update_SL_InvoiceD_OR_SL_InvoiceReturnD_TaxPayer_TaxPayer_dis(Int64 RowID_, string TableName_, decimal TaxPayer_dis_)
        {
            // Receives the line discount, either a percentage of the line price or the row's
            // DiscountTot, after the cut-off step.
            bool result = false;

            try
            {
                //مشخص کردن دستور اجرائی
                string CommandText_ = "";

                CommandText_ = CommandText_ + "UPDATE " + QuoteTableName(TableName_) + "\n";
                //--
                CommandText_ = CommandText_ + "SET \n";
                CommandText_ = CommandText_ + "TaxPayer_dis = @TaxPayer_dis\n";
                //--
                CommandText_ = CommandText_ + "WHERE (RowID = @RowID)\n";

                SqlCommand Command_ = new SqlCommand();

                //مشخص کردن کامند آبجکت
                Command_.Connection = _connection;
                Command_.Transaction = _transaction;
                Command_.CommandText = CommandText_;
                Command_.CommandType = CommandType.Text;
                Command_.CommandTimeout = PublicVariable.CommandTimeout_Execute;

                //----
                Command_.Parameters.AddWithValue("@RowID", RowID_);
                //--
                Command_.Parameters.AddWithValue("@TaxPayer_dis", TaxPayer_dis_);
                //----
                Command_.ExecuteNonQuery();
                result = true;
            }
            catch (Exception ex)
            {
                //علت خطا
                PublicVariable.LastErr_ = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// بروزرسانی تنظیمات  مودیان فاکتور فروش یا فاکتور ابطال
        /// </summary>
        /// <param name="RowID_"></param>
        /// <param name="TableName_"></param>
        /// <param name="TaxPayer_adis_"></param>
        /// <returns></returns>
        public bool Update_SL_InvoiceD_OR_SL_InvoiceReturnD_TaxPayer_TaxPayer_adis(Int64 RowID_, string TableName_, decimal TaxPayer_adis_)
        {
            // Receives the after-discount line amount. The cash-share calculation reads this
            // column back to size each line's cop.
            bool result = false;

            try
            {
                //مشخص کردن دستور اجرائی
                string CommandText_ = "";

                CommandText_ = CommandText_ + "UPDATE " + QuoteTableName(TableName_) + "\n";
                //--
                CommandText_ = CommandText_ + "SET \n";
                CommandText_ = CommandText_ + "TaxPayer_adis = @TaxPayer_adis\n";
                //--
                CommandText_ = CommandText_ + "WHERE (RowID = @RowID)\n";

                SqlCommand Command_ = new SqlCommand();

                //مشخص کردن کامند آبجکت
                Command_.Connection = _connection;
                Command_.Transaction = _transaction;
                Command_.CommandText = CommandText_;
                Command_.CommandType = CommandType.Text;
                Command_.CommandTimeout = PublicVariable.CommandTimeout_Execute;

                //----
                Command_.Parameters.AddWithValue("@RowID", RowID_);
                //--
                Command_.Parameters.AddWithValue("@TaxPayer_adis", TaxPayer_adis_);
                //----
                Command_.ExecuteNonQuery();
                result = true;
            }
            catch (Exception ex)
            {
                //علت خطا
                PublicVariable.LastErr_ = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// بروزرسانی مالیات
        /// </summary>
        /// <param name="RowID_"></param>
        /// <param name="TableName_"></param>
        /// <returns></returns>
        public bool Calc_and_Update_SL_Invoice_OR_SL_InvoiceReturn_TaxPayer_tvam(Int64 RowID_, string TableName_)
        {
            // Returns true only after every line and all six header totals have been written. The
            // first failed update returns false at once, leaving earlier writes in place unless
            // the caller rolls its transaction back.
            bool result = false;

            try
            {
                // A new Reports object is created for each call, and both the header and its lines
                // are read through it before any update runs.
                Reports report = new Reports();

                //خواندن هدر فاکتور 
                string ChildTable_ = "";
                // Both tables start out empty, so an unrecognised table name leaves Rows.Count at
                // 0 instead of leaving a null table to dereference later.
                DataTable dt = new DataTable();
                DataTable dt_child = new DataTable();
                // Only the two header table names are recognised, and case is ignored. For any
                // other name ChildTable_ stays empty and no line is processed, but the six header
                // updates still write zeros to row RowID_ of that table. A null TableName_ throws
                // at ToUpper and ends in false.
                if (TableName_.ToUpper() == "SL_InvoiceH".ToUpper())
                {
                    ChildTable_ = "SL_InvoiceD";
                    dt = report.SL_InvoiceH(RowID_);
                    // The header's RowID_ selects the lines. Each line's own RowID, read from
                    // those rows, is the key that the line updates use.
                    dt_child = report.SL_InvoiceD_For_TaxPayer(RowID_);
                }
                else if (TableName_.ToUpper() == "SL_InvoiceReturnH".ToUpper())
                {
                    ChildTable_ = "SL_InvoiceReturnD";
                    dt = report.SL_InvoiceReturnH(RowID_);
                    dt_child = report.SL_InvoiceReturnD_For_TaxPayer(RowID_);
                }
                int TP_Fix_inp_ID_ = 0;
                // Without a header row the pattern id stays 0. Which branch below a line then
                // follows depends on which TP_Fix_inp member, if any, has the value 0.
                if (dt.Rows.Count > 0)
                {
                    // The int cast drops any fraction of the numeric value read from
                    // TP_Fix_inp_ID.
                    TP_Fix_inp_ID_ = (int)Validating.GetNumericValue(dt.Rows[0]["TP_Fix_inp_ID"]);
                }

                // These six running totals become the header values. Five of them add up exactly
                // the values stored on the lines below. The sixth, todam, adds each line's odam
                // and olam as read, without a cut-off.
                decimal TaxPayer_tprdis_Tot = 0;
                decimal TaxPayer_tdis_Tot = 0;
                decimal TaxPayer_tadis_Tot = 0;
                decimal TaxPayer_todam_Tot = 0;
                decimal TaxPayer_tvam_Tot = 0;
                decimal TaxPayer_tbill_Tot = 0;

                for (int i = 0; i < dt_child.Rows.Count; i++)
                {
                    // Every per-line variable is reset at the top of each pass. So a line whose
                    // pattern matches no branch stores 0 for adis, vam and tsstam rather than the
                    // previous line's values, though its prdis and dis are still computed and
                    // stored.
                    Int64 RowID_child = -1;
                    decimal DiscountPercent_ = 0;
                    int SL_Fix_PercentOrPrice_ID_Discount_ = 1;
                    decimal TaxPercent_ = 0;
                    decimal TaxPayer_tprdis_ = 0;
                    decimal TaxPayer_tsstam_ = 0;

                    decimal TaxPayer_vam_ = 0;
                    decimal TaxPayer_tcpbs_ = 0;
                    decimal TaxPayer_dis_ = 0;
                    decimal TaxPayer_adis_ = 0;
                    decimal TaxPayer_odam_ = 0;
                    decimal TaxPayer_olam_ = 0;
                    decimal TaxPayer_ssrv_ = 0;

                    // Convert.ToInt64 rounds a fractional value to the nearest integer, with ties
                    // going to the even number. The header's pattern id uses an int cast instead,
                    // which truncates.
                    RowID_child = Convert.ToInt64(Validating.GetNumericValue(dt_child.Rows[i]["RowID"]));
                    decimal Quantity_ = Validating.GetNumericValue(dt_child.Rows[i]["Quantity"]);
                    DiscountPercent_ = Validating.GetNumericValue(dt_child.Rows[i]["DiscountPercent"]);
                    SL_Fix_PercentOrPrice_ID_Discount_ = Convert.ToInt32(Validating.GetNumericValue(dt_child.Rows[i]["SL_Fix_PercentOrPrice_ID_Discount"], 1));
                    TaxPercent_ = Validating.GetNumericValue(dt_child.Rows[i]["TaxPercent"]);
                    decimal UnitPrice_ = Validating.GetNumericValue(dt_child.Rows[i]["UnitPrice"]);

                    // Example: Quantity 2 and UnitPrice 500 give 1000 before the cut-off step.
                    // Every later amount of the line is built on this cut-off value.
                    TaxPayer_tprdis_ = Quantity_ * UnitPrice_;
                    TaxPayer_tprdis_ = Common.CutOff_Decimlas_As_Decimal(TaxPayer_tprdis_);

                    // Discount type 1 takes DiscountPercent of the line price, and type 2 takes
                    // the row's DiscountTot as an amount. Any other type leaves the discount at 0.
                    // Example: a price of 1000 with type 1 and 10 percent gives 100.
                    TaxPayer_dis_ = 0;
                    if (SL_Fix_PercentOrPrice_ID_Discount_ == 1)
                    {
                        TaxPayer_dis_ = TaxPayer_tprdis_ * (DiscountPercent_ / 100);
                    }
                    else if (SL_Fix_PercentOrPrice_ID_Discount_ == 2)
                    {
                        TaxPayer_dis_ = Validating.GetNumericValue(dt_child.Rows[i]["DiscountTot"]);
                    }
                    // The cut-off runs after either branch, so a fixed DiscountTot also passes
                    // through Common.CutOff_Decimlas_As_Decimal before it is used and stored.
                    TaxPayer_dis_ = Common.CutOff_Decimlas_As_Decimal(TaxPayer_dis_);

                    // These four inputs are read from the line as it is stored, for example by the
                    // full detail update. They are used here but not recalculated or written back.
                    TaxPayer_tcpbs_ = Validating.GetNumericValue(dt_child.Rows[i]["TaxPayer_tcpbs"]);
                    TaxPayer_odam_ = Validating.GetNumericValue(dt_child.Rows[i]["TaxPayer_odam"]);
                    TaxPayer_olam_ = Validating.GetNumericValue(dt_child.Rows[i]["TaxPayer_olam"]);
                    TaxPayer_ssrv_ = Validating.GetNumericValue(dt_child.Rows[i]["TaxPayer_ssrv"]);
                    // The branches differ only where noted below. Most compute adis = price −
                    // discount, vam = adis × TaxPercent / 100 and tsstam = adis + vam + odam +
                    // olam. Example: price 1000, discount 100, TaxPercent 10, odam 0 and olam 0
                    // give adis 900, vam 90 and tsstam 990, each before its cut-off.
                    if (TP_Fix_inp_ID_ == (int)Enums.TP_Fix_inp.نامشخص)
                    {
                        TaxPayer_adis_ = TaxPayer_tprdis_ - TaxPayer_dis_;
                        TaxPayer_adis_ = Common.CutOff_Decimlas_As_Decimal(TaxPayer_adis_);

                        // Each amount is cut off before the next is derived from it. So vam is
                        // computed from the cut-off adis, and tsstam from the cut-off adis and
                        // vam.
                        TaxPayer_vam_ = TaxPayer_adis_ * TaxPercent_ / 100;
                        TaxPayer_vam_ = Common.CutOff_Decimlas_As_Decimal(TaxPayer_vam_);

                        TaxPayer_tsstam_ = TaxPayer_adis_ + TaxPayer_vam_ + TaxPayer_odam_ + TaxPayer_olam_;
                        TaxPayer_tsstam_ = Common.CutOff_Decimlas_As_Decimal(TaxPayer_tsstam_);
                    }
                    else if (TP_Fix_inp_ID_ == (int)Enums.TP_Fix_inp.الگوی_اول_فروش)
                    {
                        TaxPayer_adis_ = TaxPayer_tprdis_ - TaxPayer_dis_;
                        TaxPayer_adis_ = Common.CutOff_Decimlas_As_Decimal(TaxPayer_adis_);

                        TaxPayer_vam_ = TaxPayer_adis_ * TaxPercent_ / 100;
                        TaxPayer_vam_ = Common.CutOff_Decimlas_As_Decimal(TaxPayer_vam_);

                        TaxPayer_tsstam_ = TaxPayer_adis_ + TaxPayer_vam_ + TaxPayer_odam_ + TaxPayer_olam_;
                        TaxPayer_tsstam_ = Common.CutOff_Decimlas_As_Decimal(TaxPayer_tsstam_);
                    }
                    else if (TP_Fix_inp_ID_ == (int)Enums.TP_Fix_inp.الگوی_دوم_فروش_ارزی)
                    {
                        TaxPayer_adis_ = TaxPayer_tprdis_ - TaxPayer_dis_;
                        TaxPayer_adis_ = Common.CutOff_Decimlas_As_Decimal(TaxPayer_adis_);

                        TaxPayer_vam_ = TaxPayer_adis_ * TaxPercent_ / 100;
                        TaxPayer_vam_ = Common.CutOff_Decimlas_As_Decimal(TaxPayer_vam_);

                        TaxPayer_tsstam_ = TaxPayer_adis_ + TaxPayer_vam_ + TaxPayer_odam_ + TaxPayer_olam_;
                        TaxPayer_tsstam_ = Common.CutOff_Decimlas_As_Decimal(TaxPayer_tsstam_);
                    }
                    else if (TP_Fix_inp_ID_ == (int)Enums.TP_Fix_inp.الگوی_سوم_صورت_حساب_طلا_جواهر_و_پلاتین)
                    {
                        // In this branch tcpbs is added to the after-discount amount, and vam adds
                        // a fixed 10 percent of tcpbs to TaxPercent of the new adis. Example:
                        // price 1000, tcpbs 200, discount 100 and TaxPercent 10 give adis 1100,
                        // vam 20 + 110 = 130, and tsstam 1230 when odam and olam are 0.
                        TaxPayer_adis_ = TaxPayer_tprdis_ + TaxPayer_tcpbs_ - TaxPayer_dis_;
                        TaxPayer_adis_ = Common.CutOff_Decimlas_As_Decimal(TaxPayer_adis_);

                        TaxPayer_vam_ = TaxPayer_tcpbs_ * 10 / 100 + TaxPayer_adis_ * TaxPercent_ / 100;
                        TaxPayer_vam_ = Common.CutOff_Decimlas_As_Decimal(TaxPayer_vam_);

                        TaxPayer_tsstam_ = TaxPayer_adis_ + TaxPayer_vam_ + TaxPayer_odam_ + TaxPayer_olam_;
                        TaxPayer_tsstam_ = Common.CutOff_Decimlas_As_Decimal(TaxPayer_tsstam_);
                    }
                    else if (TP_Fix_inp_ID_ == (int)Enums.TP_Fix_inp.الگوی_چهارم_قرارداد_پیمانکاری)
                    {
                        TaxPayer_adis_ = TaxPayer_tprdis_ - TaxPayer_dis_;
                        TaxPayer_adis_ = Common.CutOff_Decimlas_As_Decimal(TaxPayer_adis_);

                        TaxPayer_vam_ = TaxPayer_adis_ * TaxPercent_ / 100;
                        TaxPayer_vam_ = Common.CutOff_Decimlas_As_Decimal(TaxPayer_vam_);

                        TaxPayer_tsstam_ = TaxPayer_adis_ + TaxPayer_vam_ + TaxPayer_odam_ + TaxPayer_olam_;
                        TaxPayer_tsstam_ = Common.CutOff_Decimlas_As_Decimal(TaxPayer_tsstam_);
                    }
                    else if (TP_Fix_inp_ID_ == (int)Enums.TP_Fix_inp.الگوی_پنجم_قبوض_خدماتی)
                    {
                        TaxPayer_adis_ = TaxPayer_tprdis_ - TaxPayer_dis_;
                        TaxPayer_adis_ = Common.CutOff_Decimlas_As_Decimal(TaxPayer_adis_);

                        TaxPayer_vam_ = TaxPayer_adis_ * TaxPercent_ / 100;
                        TaxPayer_vam_ = Common.CutOff_Decimlas_As_Decimal(TaxPayer_vam_);

                        TaxPayer_tsstam_ = TaxPayer_adis_ + TaxPayer_vam_ + TaxPayer_odam_ + TaxPayer_olam_;
                        TaxPayer_tsstam_ = Common.CutOff_Decimlas_As_Decimal(TaxPayer_tsstam_);
                    }
                    else if (TP_Fix_inp_ID_ == (int)Enums.TP_Fix_inp.الگوی_ششم_بلیط_هواپیما)
                    {
                        TaxPayer_adis_ = TaxPayer_tprdis_ - TaxPayer_dis_;
                        TaxPayer_adis_ = Common.CutOff_Decimlas_As_Decimal(TaxPayer_adis_);

                        // In this branch vam and tsstam come from UnitPrice alone, leaving out
                        // Quantity, the discount, odam and olam. adis is still price minus
                        // discount. Example: Quantity 2, UnitPrice 500 and TaxPercent 10 give vam
                        // 50 and tsstam 550, while adis is 1000 minus the discount.
                        TaxPayer_vam_ = UnitPrice_ * TaxPercent_ / 100;
                        TaxPayer_vam_ = Common.CutOff_Decimlas_As_Decimal(TaxPayer_vam_);

                        TaxPayer_tsstam_ = UnitPrice_ + TaxPayer_vam_;
                        TaxPayer_tsstam_ = Common.CutOff_Decimlas_As_Decimal(TaxPayer_tsstam_);
                    }
                    else if (TP_Fix_inp_ID_ == (int)Enums.TP_Fix_inp.الگوی_هفتم_صادرات)
                    {
                        TaxPayer_adis_ = TaxPayer_tprdis_ - TaxPayer_dis_;
                        TaxPayer_adis_ = Common.CutOff_Decimlas_As_Decimal(TaxPayer_adis_);

                        TaxPayer_vam_ = TaxPayer_adis_ * TaxPercent_ / 100;
                        TaxPayer_vam_ = Common.CutOff_Decimlas_As_Decimal(TaxPayer_vam_);

                        // In this branch tsstam starts from the line's TaxPayer_ssrv instead of
                        // from adis, while vam is still a share of adis. Example: ssrv 800 with
                        // vam 90, odam 0 and olam 0 gives tsstam 890.
                        TaxPayer_tsstam_ = TaxPayer_ssrv_ + TaxPayer_vam_ + TaxPayer_odam_ + TaxPayer_olam_;
                        TaxPayer_tsstam_ = Common.CutOff_Decimlas_As_Decimal(TaxPayer_tsstam_);
                    }
                    else if (TP_Fix_inp_ID_ == (int)Enums.TP_Fix_inp.الگوی_هشتم_بارنامه)
                    {
                        TaxPayer_adis_ = TaxPayer_tprdis_ - TaxPayer_dis_;
                        TaxPayer_adis_ = Common.CutOff_Decimlas_As_Decimal(TaxPayer_adis_);

                        TaxPayer_vam_ = TaxPayer_adis_ * TaxPercent_ / 100;
                        TaxPayer_vam_ = Common.CutOff_Decimlas_As_Decimal(TaxPayer_vam_);

                        TaxPayer_tsstam_ = TaxPayer_adis_ + TaxPayer_vam_ + TaxPayer_odam_ + TaxPayer_olam_;
                        TaxPayer_tsstam_ = Common.CutOff_Decimlas_As_Decimal(TaxPayer_tsstam_);
                    }
                    else if (TP_Fix_inp_ID_ == (int)Enums.TP_Fix_inp.الگوی_یازدهم_بورس_اوراق_بهادار_مبتنی_بر_کالا)
                    {
                        TaxPayer_adis_ = TaxPayer_tprdis_ - TaxPayer_dis_;
                        TaxPayer_adis_ = Common.CutOff_Decimlas_As_Decimal(TaxPayer_adis_);

                        TaxPayer_vam_ = TaxPayer_adis_ * TaxPercent_ / 100;
                        TaxPayer_vam_ = Common.CutOff_Decimlas_As_Decimal(TaxPayer_vam_);

                        TaxPayer_tsstam_ = TaxPayer_adis_ + TaxPayer_vam_ + TaxPayer_odam_ + TaxPayer_olam_;
                        TaxPayer_tsstam_ = Common.CutOff_Decimlas_As_Decimal(TaxPayer_tsstam_);
                    }

                    //بروزرسانی جزئیات
                    if (!Update_SL_InvoiceD_OR_SL_InvoiceReturnD_TaxPayer_TaxPayer_prdis(RowID_child, ChildTable_, TaxPayer_tprdis_))
                    {
                        // The five line updates run in the order prdis, dis, adis, vam, tsstam,
                        // and the first false ends the method with false. Lines processed earlier,
                        // and the earlier columns of this line, stay written.
                        return result;
                    }
                    if (!Update_SL_InvoiceD_OR_SL_InvoiceReturnD_TaxPayer_TaxPayer_dis(RowID_child, ChildTable_, TaxPayer_dis_))
                    {
                        return result;
                    }
                    if (!Update_SL_InvoiceD_OR_SL_InvoiceReturnD_TaxPayer_TaxPayer_adis(RowID_child, ChildTable_, TaxPayer_adis_))
                    {
                        return result;
                    }
                    if (!Update_SL_InvoiceD_OR_SL_InvoiceReturnD_TaxPayer_TaxPayer_vam(RowID_child, ChildTable_, TaxPayer_vam_))
                    {
                        return result;
                    }
                    if (!Update_SL_InvoiceD_OR_SL_InvoiceReturnD_TaxPayer_TaxPayer_tsstam(RowID_child, ChildTable_, TaxPayer_tsstam_))
                    {
                        return result;
                    }

                    //جمع زدن‌های کل
                    TaxPayer_tvam_Tot = TaxPayer_tvam_Tot + TaxPayer_vam_;
                    // tbill adds the cut-off tsstam of each line, whichever branch produced it, so
                    // pattern-specific totals flow into the header without any further adjustment.
                    TaxPayer_tbill_Tot = TaxPayer_tbill_Tot + TaxPayer_tsstam_;

                    TaxPayer_tprdis_Tot = TaxPayer_tprdis_Tot + TaxPayer_tprdis_;
                    TaxPayer_tdis_Tot = TaxPayer_tdis_Tot + TaxPayer_dis_;
                    TaxPayer_tadis_Tot = TaxPayer_tadis_Tot + TaxPayer_adis_;
                    // odam and olam fold into a single todam total per invoice. The header keeps
                    // no separate total for each of the two.
                    TaxPayer_todam_Tot = TaxPayer_todam_Tot + TaxPayer_odam_ + TaxPayer_olam_;
                }

                //بروزرسانی هدر

                //مالیات
                if (!Update_SL_InvoiceH_OR_SL_InvoiceReturnH_TaxPayer_tvam(RowID_, TableName_, TaxPayer_tvam_Tot))
                {
                    // Header totals are written only after every line has succeeded. So a false
                    // result from the loop leaves the header totals as they were before the call.
                    return result;
                }
                //مبلغ کل
                if (!Update_SL_InvoiceH_OR_SL_InvoiceReturnH_TaxPayer_tprdis(RowID_, TableName_, TaxPayer_tprdis_Tot))
                {
                    return result;
                }
                //تخفیف کل
                if (!Update_SL_InvoiceH_OR_SL_InvoiceReturnH_TaxPayer_tdis(RowID_, TableName_, TaxPayer_tdis_Tot))
                {
                    return result;
                }
                //مبلغ پس از تخفیف
                if (!Update_SL_InvoiceH_OR_SL_InvoiceReturnH_TaxPayer_tadis(RowID_, TableName_, TaxPayer_tadis_Tot))
                {
                    return result;
                }
                //مجموع عوارض
                if (!Update_SL_InvoiceH_OR_SL_InvoiceReturnH_TaxPayer_todam(RowID_, TableName_, TaxPayer_todam_Tot))
                {
                    return result;
                }
                //مبلغ کل صورتحساب
                if (!Update_SL_InvoiceH_OR_SL_InvoiceReturnH_TaxPayer_tbill(RowID_, TableName_, TaxPayer_tbill_Tot))
                {
                    return result;
                }

                // Reached only if all the line updates and all six header updates returned true.
                result = true;
            }
            catch (Exception ex)
            {
                //علت خطا
                PublicVariable.LastErr_ = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// ویرایش تخفیف کلی در فاکتور فروش یا فاکتور ابطال
        /// </summary>
        /// <param name="RowID_"></param>
        /// <param name="TableName_"></param>
        /// <returns></returns>
        public bool Update_SL_InvoiceD_OR_SL_InvoiceReturnD_DiscountTot(Int64 RowID_, string TableName_, decimal DiscountTot_)
        {
            // Sets a fixed discount amount on one detail row and recomputes that row's
            // after-discount, tax and payable amounts from its stored TotalPrice and TaxPercent.
            // Unlike in the tax calculation, none of these values pass through
            // Common.CutOff_Decimlas_As_Decimal.
            bool result = false;

            try
            {
                //مشخص کردن دستور اجرائی
                string CommandText_ = "";

                Reports report = new Reports();
                // Writing 2 marks the discount as an amount, which is the case where the tax
                // calculation reads the line discount from DiscountTot. DiscountPercent is reset
                // to 0 to match.
                int SL_Fix_PercentOrPrice_ID_Discount_ = 2;
                decimal DiscountPercent_ = 0;

                //مقدار کل
                decimal TotalPrice_ = 0;
                // These first reads use the SL_InvoiceD lookups whatever TableName_ is. For
                // SL_InvoiceReturnD they are replaced just below; for any other name, the
                // SL_InvoiceD figures are used against that table.
                TotalPrice_ = report.Get_SL_InvoiceD_TotalPrice(RowID_);

                //میزان مالیات کالا
                decimal TaxPercent_ = 0;
                TaxPercent_ = report.Get_SL_InvoiceD_TaxPercent(RowID_);
                // A return line's figures are in SL_InvoiceReturnD, under its own RowID.
                if (TableName_.ToUpper() == "SL_InvoiceReturnD".ToUpper())
                {
                    DataTable dt_Line = report.SL_InvoiceReturnD_By_RowID(RowID_);
                    // If the report returns no row for the return line, TotalPrice and TaxPercent
                    // both fall back to 0.
                    TotalPrice_ = dt_Line.Rows.Count > 0 ? Validating.GetNumericValue(dt_Line.Rows[0]["TotalPrice"]) : 0;
                    TaxPercent_ = dt_Line.Rows.Count > 0 ? Validating.GetNumericValue(dt_Line.Rows[0]["TaxPercent"]) : 0;
                }

                //مبالغی که به آن تخفیف تعلق گرفته
                decimal TotalPriceAfterDiscount_ = 0;
                // Example: TotalPrice 1000, DiscountTot 100 and TaxPercent 10 give 900 after
                // discount, TaxTot 90 and PayableTot 990. The discount is not limited to the
                // price, so a larger DiscountTot makes all three values negative.
                TotalPriceAfterDiscount_ = TotalPrice_ - DiscountTot_;

                //میزان مالیات
                decimal TaxTot_ = 0;
                TaxTot_ = TotalPriceAfterDiscount_ * TaxPercent_ / 100;

                //کل بدهکاری
                decimal PayableTot_ = 0;
                PayableTot_ = TotalPriceAfterDiscount_ + TaxTot_;

                //---------

                CommandText_ = "";
                // The caller's table name is quoted here, so the same method serves sale lines and
                // return lines.
                CommandText_ = CommandText_ + "UPDATE " + QuoteTableName(TableName_) + "\n";
                //--
                CommandText_ = CommandText_ + "SET \n";
                CommandText_ = CommandText_ + "DiscountTot = @DiscountTot\n";
                CommandText_ = CommandText_ + ",SL_Fix_PercentOrPrice_ID_Discount = @SL_Fix_PercentOrPrice_ID_Discount\n";
                CommandText_ = CommandText_ + ",DiscountPercent = @DiscountPercent\n";
                CommandText_ = CommandText_ + ",TotalPriceAfterDiscount = @TotalPriceAfterDiscount\n";
                CommandText_ = CommandText_ + ",TaxTot = @TaxTot\n";
                CommandText_ = CommandText_ + ",PayableTot = @PayableTot\n";
                //--
                CommandText_ = CommandText_ + "WHERE (RowID = @RowID)\n";

                SqlCommand Command_ = new SqlCommand();

                //مشخص کردن کامند آبجکت
                Command_.Connection = _connection;
                Command_.Transaction = _transaction;
                Command_.CommandText = CommandText_;
                Command_.CommandType = CommandType.Text;
                Command_.CommandTimeout = PublicVariable.CommandTimeout_Execute;

                //----
                Command_.Parameters.AddWithValue("@RowID", RowID_);
                //--
                Command_.Parameters.AddWithValue("@DiscountTot", DiscountTot_);
                // All six columns go in one statement, so the discount type, percent and the three
                // derived amounts stay consistent with each other on the row.
                Command_.Parameters.AddWithValue("@SL_Fix_PercentOrPrice_ID_Discount", SL_Fix_PercentOrPrice_ID_Discount_);
                Command_.Parameters.AddWithValue("@DiscountPercent", DiscountPercent_);
                Command_.Parameters.AddWithValue("@TotalPriceAfterDiscount", TotalPriceAfterDiscount_);
                Command_.Parameters.AddWithValue("@TaxTot", TaxTot_);
                Command_.Parameters.AddWithValue("@PayableTot", PayableTot_);
                //----
                Command_.ExecuteNonQuery();
                result = true;
            }
            catch (Exception ex)
            {
                //علت خطا
                PublicVariable.LastErr_ = ex.Message;
            }

            return result;
        }

        //-----------
        /// <summary>
        /// بروزرسانی تنظیمات  مودیان فاکتور فروش یا فاکتور ابطال
        /// </summary>
        /// <param name="RowID_"></param>
        /// <param name="TableName_"></param>
        /// <param name="TaxPayer_cop_"></param>
        /// <returns></returns>
        public bool Update_SL_InvoiceD_OR_SL_InvoiceReturnD_TaxPayer_TaxPayer_cop(Int64 RowID_, string TableName_, decimal TaxPayer_cop_)
        {
            // Stores one line's cash share. The cash-share calculation passes each line's adis ×
            // cap / tadis after the cut-off step.
            bool result = false;

            try
            {
                //مشخص کردن دستور اجرائی
                string CommandText_ = "";

                CommandText_ = CommandText_ + "UPDATE " + QuoteTableName(TableName_) + "\n";
                //--
                CommandText_ = CommandText_ + "SET \n";
                CommandText_ = CommandText_ + "TaxPayer_cop = @TaxPayer_cop\n";
                //--
                CommandText_ = CommandText_ + "WHERE (RowID = @RowID)\n";

                SqlCommand Command_ = new SqlCommand();

                //مشخص کردن کامند آبجکت
                Command_.Connection = _connection;
                Command_.Transaction = _transaction;
                Command_.CommandText = CommandText_;
                Command_.CommandType = CommandType.Text;
                Command_.CommandTimeout = PublicVariable.CommandTimeout_Execute;

                //----
                Command_.Parameters.AddWithValue("@RowID", RowID_);
                //--
                Command_.Parameters.AddWithValue("@TaxPayer_cop", TaxPayer_cop_);
                //----
                Command_.ExecuteNonQuery();
                result = true;
            }
            catch (Exception ex)
            {
                //علت خطا
                PublicVariable.LastErr_ = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// بروزرسانی تنظیمات  مودیان فاکتور فروش یا فاکتور ابطال
        /// </summary>
        /// <param name="RowID_"></param>
        /// <param name="TableName_"></param>
        /// <param name="TaxPayer_vop_"></param>
        /// <returns></returns>
        public bool Update_SL_InvoiceD_OR_SL_InvoiceReturnD_TaxPayer_TaxPayer_vop(Int64 RowID_, string TableName_, decimal TaxPayer_vop_)
        {
            // Stores one line's vop share, vam × cap / tadis, after the cut-off step. The header's
            // tvop is built from the same shares, but summed before they were cut off.
            bool result = false;

            try
            {
                //مشخص کردن دستور اجرائی
                string CommandText_ = "";

                CommandText_ = CommandText_ + "UPDATE " + QuoteTableName(TableName_) + "\n";
                //--
                CommandText_ = CommandText_ + "SET \n";
                CommandText_ = CommandText_ + "TaxPayer_vop = @TaxPayer_vop\n";
                //--
                CommandText_ = CommandText_ + "WHERE (RowID = @RowID)\n";

                SqlCommand Command_ = new SqlCommand();

                //مشخص کردن کامند آبجکت
                Command_.Connection = _connection;
                Command_.Transaction = _transaction;
                Command_.CommandText = CommandText_;
                Command_.CommandType = CommandType.Text;
                Command_.CommandTimeout = PublicVariable.CommandTimeout_Execute;

                //----
                Command_.Parameters.AddWithValue("@RowID", RowID_);
                //--
                Command_.Parameters.AddWithValue("@TaxPayer_vop", TaxPayer_vop_);
                //----
                Command_.ExecuteNonQuery();
                result = true;
            }
            catch (Exception ex)
            {
                //علت خطا
                PublicVariable.LastErr_ = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// بروزرسانی سهم پول نقد
        /// </summary>
        /// <param name="RowID_"></param>
        /// <param name="TableName_"></param>
        /// <returns></returns>
        public bool Calc_and_Update_SL_Invoice_OR_SL_InvoiceReturn_TaxPayer_cop(Int64 RowID_, string TableName_)
        {
            // Reads header totals that the tax calculation stores, so it gives meaningful shares
            // only after that calculation has run for the same invoice. It then writes cop and vop
            // for each line, and cap, insp and tvop on the header, stopping at the first failed
            // update.
            bool result = false;

            try
            {
                // A new Reports object supplies the header and line rows, read once before any
                // update.
                Reports report = new Reports();

                //خواندن هدر فاکتور 
                DataTable dt = new DataTable();
                DataTable dt_child = new DataTable();
                string ChildTable_ = "";
                // As in the tax calculation, only the two header table names match, ignoring case.
                // For any other name nothing is read, cap, insp and tvop stay 0, and those zeros
                // are written to the named table.
                if (TableName_.ToUpper() == "SL_InvoiceH".ToUpper())
                {
                    ChildTable_ = "SL_InvoiceD";
                    dt = report.SL_InvoiceH(RowID_);
                    dt_child = report.SL_InvoiceD_For_TaxPayer(RowID_);
                }
                else if (TableName_.ToUpper() == "SL_InvoiceReturnH".ToUpper())
                {
                    ChildTable_ = "SL_InvoiceReturnD";
                    dt = report.SL_InvoiceReturnH(RowID_);
                    dt_child = report.SL_InvoiceReturnD_For_TaxPayer(RowID_);
                }

                // Every input starts at 0. So without a header row, or with a CashAmount of 0 or
                // less, no cash share is computed and every stored result is 0.
                decimal CashAmount_ = 0;
                decimal TaxPayer_tadis_ = 0; // مجموع مبالغ کالا پس از تخفیف
                decimal TaxPayer_tvam_ = 0; // مجموع مالیات
                decimal TaxPayer_todam_ = 0; // مجموع عوارض
                decimal TaxPayer_tbill_ = 0; // مجموع صورتحساب

                decimal TaxPayer_cap_ = 0;
                decimal TaxPayer_insp_ = 0;

                if (dt.Rows.Count > 0)
                {
                    CashAmount_ = Validating.GetNumericValue(dt.Rows[0]["CashAmount"]);
                    TaxPayer_tadis_ = Validating.GetNumericValue(dt.Rows[0]["TaxPayer_tadis"]);
                    TaxPayer_tvam_ = Validating.GetNumericValue(dt.Rows[0]["TaxPayer_tvam"]);
                    TaxPayer_todam_ = Validating.GetNumericValue(dt.Rows[0]["TaxPayer_todam"]);
                    TaxPayer_tbill_ = Validating.GetNumericValue(dt.Rows[0]["TaxPayer_tbill"]);
                }

                //-----------------------------------------------
                //1 سهم نقدی
                if (CashAmount_ > 0)
                {
                    // Example: CashAmount 500, tvam 90, tbill 990 and todam 0 give 500 − 500 × 90
                    // / 990 = 454.5454… before the cut-off. A tbill of 0 here throws
                    // DivideByZeroException, which the catch turns into false before anything has
                    // been written.
                    TaxPayer_cap_ = CashAmount_ - CashAmount_ * TaxPayer_tvam_ / TaxPayer_tbill_ - TaxPayer_todam_;
                    // cap is cut off before insp uses it. As a result cap + insp + tvam + todam
                    // equals tbill before insp's own cut-off.
                    TaxPayer_cap_ = Common.CutOff_Decimlas_As_Decimal(TaxPayer_cap_);
                }

                //-----------------------------------------------
                //2 مبلغ تسویه
                if (TaxPayer_cap_ > 0)
                {
                    // Computed only for a positive cap. With the numbers above, 990 − 0 − 90 −
                    // 454.54… leaves about 445.45 before the cut-off. A cap of 0 or less leaves
                    // insp at 0, and cap itself is stored negative when todam exceeds the cash
                    // left after tax.
                    TaxPayer_insp_ = TaxPayer_tbill_ - TaxPayer_todam_ - TaxPayer_tvam_ - TaxPayer_cap_;
                    TaxPayer_insp_ = Common.CutOff_Decimlas_As_Decimal(TaxPayer_insp_);
                }

                //-----------------------------------------------
                //محاسبه سهم پول نقد جزئیات
                decimal TaxPayer_tvop_Tot = 0;
                // Each line gets shares in proportion to its adis over tadis, so the lines' cop
                // add up to cap. With a tadis of 0 every line gets 0.
                for (int i = 0; i < dt_child.Rows.Count; i++)
                {
                    Int64 RowID_child = -1;
                    decimal TaxPayer_cop_ = 0;
                    decimal TaxPayer_vop_child_ = 0;

                    RowID_child = Convert.ToInt64(Validating.GetNumericValue(dt_child.Rows[i]["RowID"]));
                    decimal TaxPayer_vam_ = Validating.GetNumericValue(dt_child.Rows[i]["TaxPayer_vam"]);
                    // cop uses the line's adis, but vop uses the line's vam, and both are scaled
                    // by cap / tadis.
                    TaxPayer_cop_ = TaxPayer_tadis_ == 0 ? 0 : Validating.GetNumericValue(dt_child.Rows[i]["TaxPayer_adis"]) * TaxPayer_cap_ / TaxPayer_tadis_;
                    // Example: a line with adis 900 and vam 90, under a header with tadis 900 and
                    // cap 454.54…, gets cop 454.54… and vop 45.45…, each before its cut-off.
                    TaxPayer_vop_child_ = TaxPayer_tadis_ == 0 ? 0 : TaxPayer_vam_ * TaxPayer_cap_ / TaxPayer_tadis_;
                    // The total collects each line's share before that share is cut off below. So
                    // the header tvop is the cut-off sum of the uncut shares, not the sum of the
                    // stored line vop values.
                    TaxPayer_tvop_Tot = TaxPayer_tvop_Tot + TaxPayer_vop_child_;

                    TaxPayer_cop_ = Common.CutOff_Decimlas_As_Decimal(TaxPayer_cop_);
                    // A failed line update returns false at once, and the header's cap, insp and
                    // tvop are then left as they were.
                    if (!Update_SL_InvoiceD_OR_SL_InvoiceReturnD_TaxPayer_TaxPayer_cop(RowID_child, ChildTable_, TaxPayer_cop_))
                    {
                        return result;
                    }

                    TaxPayer_vop_child_ = Common.CutOff_Decimlas_As_Decimal(TaxPayer_vop_child_);
                    if (!Update_SL_InvoiceD_OR_SL_InvoiceReturnD_TaxPayer_TaxPayer_vop(RowID_child, ChildTable_, TaxPayer_vop_child_))
                    {
                        return result;
                    }

                }

                //بروزرسانی سربرگ
                if (!Update_SL_InvoiceH_OR_SL_InvoiceReturnH_TaxPayer_cap(RowID_, TableName_, TaxPayer_cap_))
                {
                    // Header values are written only after all lines have succeeded, in the order
                    // cap, insp, tvop. A failure part-way leaves the earlier header columns
                    // updated.
                    return result;
                }
                if (!Update_SL_InvoiceH_OR_SL_InvoiceReturnH_TaxPayer_insp(RowID_, TableName_, TaxPayer_insp_))
                {
                    return result;
                }
                TaxPayer_tvop_Tot = Common.CutOff_Decimlas_As_Decimal(TaxPayer_tvop_Tot);
                if (!Update_SL_InvoiceH_OR_SL_InvoiceReturnH_TaxPayer_tvop(RowID_, TableName_, TaxPayer_tvop_Tot))
                {
                    return result;
                }

                // Reached only if every line and header update returned true.
                result = true;
            }
            catch (Exception ex)
            {
                //علت خطا
                PublicVariable.LastErr_ = ex.Message;
            }

            return result;
        }
    }
}
