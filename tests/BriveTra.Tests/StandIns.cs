using System.Data;
using System.Data.SqlClient;
using BriveTra.General;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BriveTra.Tests
{
    /// <summary>Points the program at the stand-ins that test.sh starts on this machine.</summary>
    internal static class StandIns
    {
        public static readonly string SqlServer = Environment.GetEnvironmentVariable("BRIVETRA_SQLSERVER") ?? "127.0.0.1,14330";

        /// <summary>Where the tax server stand-in keeps what it received (run.sh's, unless test.sh says).</summary>
        public static readonly string TaxServerData = Environment.GetEnvironmentVariable("BRIVETRA_TAXSERVER_DATA") ?? ".data/tax";

        /// <summary>
        /// Also works from the checkout's root, as run.sh does, so that the sample settings' key file
        /// (a path relative to it) is found.
        /// </summary>
        public static void Use()
        {
            var root = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!File.Exists(Path.Combine(root.FullName, "BriveTra.sln"))) root = root.Parent;
            Directory.SetCurrentDirectory(root.FullName);
            PublicVariable.CnStringERP = $"Data Source={SqlServer};Initial Catalog=ERP;User ID=sa;Password=sa;Encrypt=False";
            PublicVariable.CnStringPOS = $"Data Source={SqlServer};Initial Catalog=POS;User ID=sa;Password=sa;Encrypt=False";
            PublicVariable.LastErr_ = "";
        }

        /// <summary>
        /// Writes a copy of a sample invoice (header and lines) as a new one dated 1403/01/15, outside
        /// the sample dates, and returns its RowID.
        /// </summary>
        public static long Copy_Invoice(string CnString_, string Header_, string Lines_, string Parent_, long RowID_)
        {
            using (var cn = new SqlConnection(CnString_))
            {
                cn.Open();
                long NewID_ = Copy_Rows(cn, Header_, "RowID", RowID_, "FDate", "1403/01/15");
                Copy_Rows(cn, Lines_, Parent_, RowID_, Parent_, NewID_);
                return NewID_;
            }
        }

        /// <summary>Runs an UPDATE that names the row as @ID and takes one value as @Value.</summary>
        public static void Update_Row(string CnString_, string Sql_, long RowID_, object Value_)
        {
            using (var cn = new SqlConnection(CnString_))
            {
                cn.Open();
                var update = new SqlCommand(Sql_, cn);
                update.Parameters.AddWithValue("@ID", RowID_);
                update.Parameters.AddWithValue("@Value", Value_);
                update.ExecuteNonQuery();
            }
        }

        private static long Copy_Rows(SqlConnection cn_, string Table_, string Where_, long ID_, string Set_, object SetValue_)
        {
            var dt = new DataTable();
            var select = new SqlCommand($"SELECT * FROM {Table_} WHERE {Where_} = @ID", cn_);
            select.Parameters.AddWithValue("@ID", ID_);
            new SqlDataAdapter(select).Fill(dt);
            var columns = dt.Columns.Cast<DataColumn>().Where(c => c.ColumnName != "RowID").ToList();
            foreach (DataRow row in dt.Rows)
            {
                var insert = new SqlCommand($"INSERT INTO {Table_} ({string.Join(",", columns.Select(c => c.ColumnName))}) VALUES ({string.Join(",", columns.Select(c => "@" + c.ColumnName))})", cn_);
                foreach (var c in columns) insert.Parameters.AddWithValue("@" + c.ColumnName, c.ColumnName == Set_ ? SetValue_ : row[c]);
                insert.ExecuteNonQuery();
            }
            return Convert.ToInt64(new SqlCommand($"SELECT MAX(RowID) FROM {Table_}", cn_).ExecuteScalar());
        }
    }
}
