/*
 * Hands out the next number of a named sequence for one company, kept as text in the GN_Counter
 * table. Get_New_CounterValue is the only public entry: it checks that the row exists, inserts it
 * with "0" if not, reads it under UPDLOCK, adds one and writes the result back. Every command runs
 * on the connection and transaction held in this object, set through the constructor or
 * properties, so the connection must be open before the call. Only a transaction that the caller
 * keeps open until the new value is used makes the read and write one locked step. Errors are
 * never thrown out: the message goes to PublicVariable.LastErr_ and the call yields false or "".
 */
using System;
using System.Data;
using System.Data.SqlClient;
using BriveTra.General;

namespace BriveTra.DBLayer.ERP
{
    /// <summary>
    /// کلاس شمارنده
    /// </summary>
    public class GN_Counter
    {
        #region Prop
        /// <summary>
        /// Attached to every command; when the connection has an open transaction, SqlCommand
        /// requires it to be this one.
        /// </summary>
        private SqlTransaction _transaction = null;
        public SqlTransaction transaction
        {
            get { return _transaction; }
            set { _transaction = value; }
        }
        private SqlConnection _connection = null;
        public SqlConnection connection
        {
            get { return _connection; }
            set { _connection = value; }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Leaves both connection and transaction null, so the properties must be set first.
        /// Otherwise each command throws, the error is caught, and Get_New_CounterValue returns "".
        /// </summary>
        public GN_Counter()
        {
        }
        public GN_Counter(SqlTransaction sqlTransaction, SqlConnection sqlConnection)
        {
            _transaction = sqlTransaction;
            _connection = sqlConnection;
        }
        #endregion
        #region Execute
        /// <summary>
        /// درج رکورد جدید در جدول شمارنده
        /// </summary>
        /// <param name="GN_Company_ID_">کد شرکت</param>
        /// <param name="GN_Fix_CounterName_ID_">کد نام شمارنده</param>
        /// <param name="CounterValue_">مقدار شمارنده</param>
        /// <param name="RowDesc_">توضیحات</param>
        /// <returns>نتیجه موفق آمیز بودن عملیات</returns>
        private bool Insert(
            int GN_Company_ID_, 
            int GN_Fix_CounterName_ID_, 
            string CounterValue_, 
            string RowDesc_)
        {
            // Becomes true as soon as ExecuteNonQuery returns without an exception; the number of
            // rows written is not checked.
            bool retVal = false;
            try
            {
                string SqlStr = "";
                SqlStr += "INSERT INTO GN_Counter\n";
                SqlStr += "           (\n";
                SqlStr += "            GN_Company_ID\n";
                SqlStr += "           ,GN_Fix_CounterName_ID\n";
                SqlStr += "           ,CounterValue\n";
                SqlStr += "           ,RowDesc\n";
                SqlStr += "           )\n";
                SqlStr += "     VALUES\n";
                SqlStr += "           (\n";
                SqlStr += "            @GN_Company_ID\n";
                SqlStr += "           ,@GN_Fix_CounterName_ID\n";
                SqlStr += "           ,@CounterValue\n";
                SqlStr += "           ,@RowDesc\n";
                SqlStr += "           )\n";

                SqlCommand C = new SqlCommand
                {
                    Connection = _connection,
                    Transaction = _transaction,
                    CommandText = SqlStr,
                    CommandType = CommandType.Text,
                    CommandTimeout = PublicVariable.CommandTimeout_Execute
                };
                C.Parameters.AddWithValue("@GN_Company_ID", GN_Company_ID_);
                C.Parameters.AddWithValue("@GN_Fix_CounterName_ID", GN_Fix_CounterName_ID_);
                C.Parameters.AddWithValue("@CounterValue", CounterValue_);
                C.Parameters.AddWithValue("@RowDesc", RowDesc_);

                C.ExecuteNonQuery();
                retVal = true;
            }
            catch (Exception err)
            {
                // Only the message is kept, and it overwrites any earlier error text.
                PublicVariable.LastErr_ = err.Message;
            }
            return retVal;
        }
        /// <summary>
        /// بروزرسانی مقدار شمارنده
        /// </summary>
        /// <param name="GN_Company_ID_">کد شرکت</param>
        /// <param name="GN_Fix_CounterName_ID_">کد نام شمارنده</param>
        /// <param name="CounterValue_">مقدار شمارنده</param>
        /// <returns>نتیجه موفق آمیز بودن عملیات</returns>
        private bool Update_CounterValue(
            int GN_Company_ID_, 
            int GN_Fix_CounterName_ID_, 
            string CounterValue_)
        {
            // The result only says the statement ran: an update that matched no row still returns
            // true.
            bool retVal = false;
            try
            {
                string SqlStr = "";
                SqlStr += "UPDATE GN_Counter\n";
                SqlStr += "SET CounterValue = @CounterValue\n";
                SqlStr += "WHERE (GN_Company_ID = @GN_Company_ID)\n";
                SqlStr += "AND (GN_Fix_CounterName_ID = @GN_Fix_CounterName_ID)\n";

                SqlCommand C = new SqlCommand
                {
                    Connection = _connection,
                    Transaction = _transaction,
                    CommandText = SqlStr,
                    CommandType = CommandType.Text,
                    CommandTimeout = PublicVariable.CommandTimeout_Execute
                };
                C.Parameters.AddWithValue("@GN_Company_ID", GN_Company_ID_);
                C.Parameters.AddWithValue("@GN_Fix_CounterName_ID", GN_Fix_CounterName_ID_);
                C.Parameters.AddWithValue("@CounterValue", CounterValue_);

                // The affected-row count is ignored, so a missing counter row is not reported
                // here.
                C.ExecuteNonQuery();
                retVal = true;
            }
            catch (Exception err)
            {
                PublicVariable.LastErr_ = err.Message;
            }
            return retVal;
        }
        #endregion

        #region Check
        /// <summary>
        /// بررسی وجود شمارنده
        /// </summary>
        /// <param name="GN_Company_ID_">کد شرکت</param>
        /// <param name="GN_Fix_CounterName_ID_">کد نام شمارنده</param>
        /// <returns>نتیجه موفق آمیز بودن عملیات</returns>
        private bool IsExist_GN_Fix_CounterName_ID(
            int GN_Company_ID_, 
            int GN_Fix_CounterName_ID_)
        {
            bool retVal = false;
            try
            {
                SqlCommand C = new SqlCommand
                {
                    Connection = _connection,
                    Transaction = _transaction
                };

                string SqlStr = "";
                SqlStr += "SELECT COUNT(*)\n";
                SqlStr += "FROM GN_Counter A\n";
                SqlStr += "WHERE (A.GN_Company_ID = @GN_Company_ID)\n";
                SqlStr += "AND (A.GN_Fix_CounterName_ID = @GN_Fix_CounterName_ID)\n";

                C.CommandText = SqlStr;
                C.CommandType = CommandType.Text;
                C.Connection = connection;
                // This check uses the report timeout rather than the execute timeout used by the
                // writes.
                C.CommandTimeout = PublicVariable.CommandTimeout_Reports;

                C.Parameters.AddWithValue("@GN_Company_ID", GN_Company_ID_);
                C.Parameters.AddWithValue("@GN_Fix_CounterName_ID", GN_Fix_CounterName_ID_);

                // COUNT(*) comes back as an int, so the cast holds. Duplicate rows for the same
                // pair still give true; on any error the result stays false, as it does for a
                // missing row.
                if ((int)C.ExecuteScalar() > 0)
                {
                    retVal = true;
                }
            }
            catch (Exception err)
            {
                PublicVariable.LastErr_ = err.Message;
            }
            return retVal;
        }
        #endregion;

        #region Get
        /// <summary>
        /// گرفتن مقدار فعلی شمارنده
        /// </summary>
        /// <param name="GN_Company_ID_">کد شرکت</param>
        /// <param name="GN_Fix_CounterName_ID_">کد نام شمارنده</param>
        /// <returns>مقدار شمارنده</returns>
        private string Get_CounterValue(int GN_Company_ID_, int GN_Fix_CounterName_ID_)
        {
            // Stays "" when the query throws, which Get_New_CounterValue then fails to parse.
            string retVal = "";
            try
            {
                SqlCommand C = new SqlCommand
                {
                    Connection = _connection,
                    Transaction = _transaction
                };

                string SqlStr = "";
                // UPDLOCK holds the row until the caller's transaction ends, so a second caller
                // waits here and reads the value this one stores.
                SqlStr += "SELECT A.CounterValue\n";
                SqlStr += "FROM GN_Counter A WITH (UPDLOCK)\n";
                SqlStr += "WHERE (A.GN_Company_ID = @GN_Company_ID)\n";
                SqlStr += "AND (A.GN_Fix_CounterName_ID = @GN_Fix_CounterName_ID)\n";

                C.CommandText = SqlStr;
                C.CommandType = CommandType.Text;
                C.Connection = connection;
                C.CommandTimeout = PublicVariable.CommandTimeout_Reports;

                C.Parameters.AddWithValue("@GN_Company_ID", GN_Company_ID_);
                C.Parameters.AddWithValue("@GN_Fix_CounterName_ID", GN_Fix_CounterName_ID_);

                // With no matching row ExecuteScalar gives null and the result is null. A NULL
                // column value is DBNull, so the cast throws and the result stays "".
                retVal = (string)C.ExecuteScalar();
            }
            catch (Exception err)
            {
                PublicVariable.LastErr_ = err.Message;
            }
            return retVal;
        }
        /// <summary>
        /// گرفتن مقدار جدید شمارنده
        /// </summary>
        /// <param name="GN_Company_ID_">کد شرکت</param>
        /// <param name="GN_Fix_CounterName_ID_">کد نام شمارنده</param>
        /// <returns>مقدار شمارنده</returns>
        public string Get_New_CounterValue(int GN_Company_ID_, int GN_Fix_CounterName_ID_)
        {
            string retVal = "";
            try
            {
                // The || short-circuits, so the "0" row is inserted only when the check returns
                // false. A check that failed with an error also leads to an insert attempt.
                if (
                    IsExist_GN_Fix_CounterName_ID(GN_Company_ID_, GN_Fix_CounterName_ID_) ||
                    Insert(GN_Company_ID_, GN_Fix_CounterName_ID_, "0", ""))
                {
                    // Example: stored "41" gives 41 + 1 = 42, returned as "42"; a freshly inserted
                    // "0" gives "1". A null read parses as 0, giving "1", while "" or non-numeric
                    // text throws before retVal is set.
                    retVal = Convert.ToString(Convert.ToInt64(Get_CounterValue(GN_Company_ID_, GN_Fix_CounterName_ID_)) + 1);

                    // A value that was not stored is not handed out: the result is then "".
                    if (!Update_CounterValue(GN_Company_ID_, GN_Fix_CounterName_ID_, retVal))
                        retVal = "";
                }
            }
            catch (Exception err)
            {
                // Any failure leaves retVal as "", so callers must treat an empty string as no
                // number issued and read PublicVariable.LastErr_ for the reason.
                PublicVariable.LastErr_ = err.Message;
            }
            return retVal;
        }
        #endregion
    }
}
