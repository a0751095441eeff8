/*
 * Hands out sequential serials per company and counter-name id, kept as text in the GN_Counter
 * table. Get_New_CounterValue is the only public entry: it checks for the row, inserts it with "0"
 * if absent, reads the current value under UPDLOCK, adds one and writes the result back. Every
 * command runs on the connection and transaction held in the two fields, so the connection must be
 * open first. The lock only spans read and write if a transaction is set and is committed after
 * the call. Failures are caught, the message goes to PublicVariable.LastErr_, and the helpers
 * return false or "".
 */
using System;
using System.Data;
using System.Data.SqlClient;
using BriveTra.General;

/* Table_Name==>GN_Counter       */

namespace BriveTra.DBLayer.POS
{
    public class GN_Counter
    {
        /// <summary>
        /// Assigned to every command this class builds. When set, it must belong to _connection,
        /// because SqlCommand refuses a transaction from another connection.
        /// </summary>
        private SqlTransaction _transaction;
        public SqlTransaction transaction
        {
            get
            {
                return _transaction;
            }
            set
            {
                _transaction = value;
            }
        }

        private SqlConnection _connection;
        public SqlConnection connection
        {
            get
            {
                return _connection;
            }
            set
            {
                _connection = value;
            }
        }

        /// <summary>
        /// Leaves both fields null, so they must be set through the properties before use.
        /// Otherwise every command throws, each helper catches it, and Get_New_CounterValue returns
        /// "".
        /// </summary>
        public GN_Counter()
        {

        }
        public GN_Counter(SqlTransaction sqlTransaction, SqlConnection sqlConnection)
        {
            this._transaction= sqlTransaction;
            this._connection= sqlConnection;
        }
        #region Function/Sub Region
        /// <summary>
        /// Returns true once the row is written, and false with LastErr_ set on any exception.
        /// Get_New_CounterValue passes "0" and "", so the first serial handed out is "1".
        /// </summary>
        private bool Insert(int Company_ID_, int GN_Fix_CounterName_ID_, String CounterValue_, String RowDesc_)
        {
            var result = false;
            try
            {
                #region SQLString
                var strsql = "";
                strsql += "INSERT INTO GN_Counter\n";
                strsql += "           (\n";
                strsql += "            Company_ID\n";
                strsql += "           ,GN_Fix_CounterName_ID\n";
                strsql += "           ,CounterValue\n";
                strsql += "           ,RowDesc\n";
                strsql += "           )\n";
                strsql += "     VALUES\n";
                strsql += "           (\n";
                strsql += "            @Company_ID\n";
                strsql += "           ,@GN_Fix_CounterName_ID\n";
                strsql += "           ,@CounterValue\n";
                strsql += "           ,@RowDesc\n";
                strsql += "           )\n";
                #endregion
                #region sqlcommand
                var cmd = new SqlCommand
                {
                    Connection = _connection,
                    Transaction = _transaction,
                    CommandText = strsql,
                    CommandType = CommandType.Text,
                    CommandTimeout = PublicVariable.CommandTimeout_Execute,
                };

                #endregion
                #region params
                cmd.Parameters.AddWithValue("@Company_ID", Company_ID_);
                cmd.Parameters.AddWithValue("@GN_Fix_CounterName_ID", GN_Fix_CounterName_ID_);
                cmd.Parameters.AddWithValue("@CounterValue", CounterValue_);
                cmd.Parameters.AddWithValue("@RowDesc", RowDesc_);
                #endregion
                cmd.ExecuteNonQuery();
                result = true;
            }
            catch (Exception err)
            {
                PublicVariable.LastErr_ = err.Message;
                return result;
            }
            return result;
        }
        /// <summary>
        /// True means the statement ran, not that a row changed, because the affected-row count
        /// from ExecuteNonQuery is not read.
        /// </summary>
        private bool Update_CounterValue(int Company_ID_, int GN_Fix_CounterName_ID_, String CounterValue_)
        {
            var result = false;
            try
            {
                #region SQLString
                var strsql = "";
                strsql += "UPDATE GN_Counter\n";
                strsql += "SET CounterValue = @CounterValue\n";
                strsql += "WHERE (Company_ID = @Company_ID)\n";
                strsql += "AND (GN_Fix_CounterName_ID = @GN_Fix_CounterName_ID)\n";
                #endregion
                #region sqlcommand
                var cmd = new SqlCommand
                {
                    Connection = _connection,
                    Transaction = _transaction,
                    CommandText = strsql,
                    CommandType = CommandType.Text,
                    CommandTimeout = PublicVariable.CommandTimeout_Execute,
                };
                #endregion
                #region params
                cmd.Parameters.AddWithValue("@Company_ID", Company_ID_);
                cmd.Parameters.AddWithValue("@GN_Fix_CounterName_ID", GN_Fix_CounterName_ID_);
                cmd.Parameters.AddWithValue("@CounterValue", CounterValue_);
                #endregion
                cmd.ExecuteNonQuery();
                result = true;
            }
            catch (Exception err)
            {
                PublicVariable.LastErr_ = err.Message;
                return result;
            }
            return result;
        }
        /// <summary>
        /// Returns false both when no row matches and when the query fails. Either way
        /// Get_New_CounterValue then tries Insert.
        /// </summary>
        private bool IsExist_GN_Fix_CounterName_ID(int Company_ID_, int GN_Fix_CounterName_ID_)
        {

            bool b;
            try
            {
                var cmd = new SqlCommand
                {
                    Connection = _connection,
                    Transaction = _transaction
                };
                var sqlComText = "";
                sqlComText += "SELECT COUNT(*)\n";
                sqlComText += "FROM GN_Counter A\n";
                sqlComText += "WHERE (A.Company_ID = @Company_ID)\n";
                sqlComText += "AND (A.GN_Fix_CounterName_ID = @GN_Fix_CounterName_ID)\n";

                cmd.CommandText = sqlComText;
                cmd.CommandType = CommandType.Text;
                cmd.Connection = connection;
                cmd.CommandTimeout = PublicVariable.CommandTimeout_Reports;
                cmd.Parameters.AddWithValue("@Company_ID", Company_ID_);
                cmd.Parameters.AddWithValue("@GN_Fix_CounterName_ID", GN_Fix_CounterName_ID_);
                // COUNT(*) comes back as an SQL int, so the unboxing cast to Int32 matches. Two or
                // more matching rows also give true.
                if ((Int32)cmd.ExecuteScalar() > 0)
                {
                    b = true;
                }
                else
                {
                    b = false;
                }

            }
            catch (Exception err)
            {
                PublicVariable.LastErr_ = err.Message;
                return false;
            }
            return b;
        }
        /// <summary>
        /// Returns "" if the query throws. If no row matches, ExecuteScalar yields null and so does
        /// this method.
        /// </summary>
        private string Get_CounterValue(int Company_ID_, int GN_Fix_CounterName_ID_)
        {
            string CounterValue = "";
            try
            {
                var cmd = new SqlCommand
                {
                    Connection = _connection,
                    Transaction = _transaction
                };
                var sqlComText = "";
                // UPDLOCK holds the row until the caller's transaction ends, so a second caller
                // waits here and reads the value this one stores.
                sqlComText += "SELECT A.CounterValue\n";
                sqlComText += "FROM GN_Counter A WITH (UPDLOCK)\n";
                sqlComText += "WHERE (A.Company_ID = @Company_ID)\n";
                sqlComText += "AND (A.GN_Fix_CounterName_ID = @GN_Fix_CounterName_ID)\n";

                cmd.CommandText = sqlComText;
                cmd.CommandType = CommandType.Text;
                cmd.Connection = connection;
                cmd.CommandTimeout = PublicVariable.CommandTimeout_Reports;
                cmd.Parameters.AddWithValue("@Company_ID", Company_ID_);
                cmd.Parameters.AddWithValue("@GN_Fix_CounterName_ID", GN_Fix_CounterName_ID_);
                // A NULL CounterValue comes back as DBNull.Value, and the string cast then throws.
                // This is caught, and "" is returned.
                CounterValue = (string)cmd.ExecuteScalar();
            }
            catch (Exception err)
            {
                PublicVariable.LastErr_ = err.Message;
                return CounterValue;
            }
            return CounterValue;
        }
        /// <summary>
        /// Returns the next serial as text and stores it as the new current value; "" means the row
        /// could not be created, read or stored.
        /// </summary>
        public string Get_New_CounterValue(int Company_ID_, int GN_Fix_CounterName_ID_)
        {
            var result = "";
            try
            {
                //current value must be set at least 1(system default value is 0)
                if (!IsExist_GN_Fix_CounterName_ID(Company_ID_, GN_Fix_CounterName_ID_) && !Insert(Company_ID_, GN_Fix_CounterName_ID_, "0", ""))
                {
                    // Reached only when no row existed and inserting one failed, so no serial is
                    // produced.
                    return result;
                }

                // Worked example: a stored "41" becomes 41 + 1 = 42, returned as "42". If the read
                // returned "", Convert.ToInt64 throws FormatException, and result stays "". A null
                // read converts to 0, giving "1".
                result = Convert.ToString(Convert.ToInt64(Get_CounterValue(Company_ID_, GN_Fix_CounterName_ID_)) + 1);

                // A value that was not stored is not handed out: the result is then "".
                if (!Update_CounterValue(Company_ID_, GN_Fix_CounterName_ID_, result))
                    result = "";
            }
            catch (Exception err)
            {
                // The helpers catch their own exceptions, so only the conversion on the line
                // computing result can throw. That happens before result is assigned, so "" is
                // returned.
                PublicVariable.LastErr_ = err.Message;
            }
            return result;
        }

        #endregion Function/Sub Region
    }
}
