/*
 * Reads sales invoice and invoice-return headers and lines, company and app-setting rows, lookup
 * tables and single scalar values from the ERP database, and returns them as DataTables or plain
 * values. Each method builds its own SQL text, opens a new connection from
 * General.PublicVariable.CnStringERP, runs one batch under READ UNCOMMITTED with the shared report
 * timeout, and closes the connection in finally. No state is kept between calls, so the methods
 * need no particular calling order. Errors are caught inside each method and shown in a message
 * box. The caller then gets an empty table or the method's starting value, so a failure looks like
 * an empty result.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using FendebexLibrary;


namespace BriveTra.DBLayer.ERP
{
    /// <summary>
    /// The class has no fields, so one instance can serve any number of calls and no call depends
    /// on an earlier one. Every public method follows the same connect, build text, add parameters,
    /// execute, close pattern, so a change to that pattern has to be repeated in each method.
    /// </summary>
    public class Reports
    {

        /// <summary>
        /// Lists the invoice headers of one company that have the requested send status, optionally
        /// limited to a date range. Each row carries the header totals and tax-payer fields, the
        /// customer's code and name, and the captions of its lookup values. The two flags switch
        /// the date bounds on and off independently, and both bounds are inclusive. The result is
        /// ordered by date and then RowID.
        /// </summary>
        public DataTable SL_InvoiceH(long GN_Company_ID_,
            bool IsFilterFDate_1_,
            bool IsFilterFDate_2_,
            string FDate_1_,
            string FDate_2_,
            int TP_Fix_SendStatus_ID_)
        {
            // The table is created before the try so it can be returned even when opening or
            // filling fails. It then holds whatever Fill added before the failure, which is
            // nothing when the connection never opened.
            DataTable myDT = new DataTable();
            // The connection is declared outside the try so the finally block can reach it. Its
            // ConnectionString is set inside the try, so a failure there or in Open still reaches
            // the close check below.
            SqlConnection cn = new SqlConnection();
            try
            {
                SqlDataAdapter adap = new SqlDataAdapter();
                cn.ConnectionString = General.PublicVariable.CnStringERP;
                cn.Open();
                SqlCommand cmd = new SqlCommand();
                string myT = "";
                // READ UNCOMMITTED lets the SELECT read without waiting for locks held by other
                // transactions. Rows that another transaction has written but not yet committed
                // can therefore appear, and may later change or disappear. The SET is placed at
                // the start of the same batch so it is in force before the SELECT runs.
                myT += " SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED; \n";
                myT += "SELECT A.RowID\n";
                myT += ",A.DocNo\n";
                myT += ",A.FDate\n";
                myT += ",A.SumItemTot\n";
                myT += ",A.SumDiscountItemTot\n";
                myT += ",A.SumTaxItemTot\n";
                myT += ",A.SumInvoiceIncreaseTot\n";
                myT += ",A.SumInvoiceDecreaseTot\n";
                myT += ",A.DiscountTot\n";
                myT += ",A.TaxTot\n";
                myT += ",A.PayableTot\n";
                myT += ",A.TaxPayer_taxid\n";
                myT += ",A.TaxPayer_irtaxid\n";
                myT += ",A.TaxPayer_UID\n";
                myT += ",A.TaxPayer_ReferenceId\n";
                myT += ",A.RowDesc\n";
                // ISNULL replaces a NULL revoke flag with 'False', so this column never comes back
                // NULL, and callers can test it without a DBNull check.
                myT += ",ISNULL(A.TaxPayer_IsRevoked, 'False') AS TaxPayer_IsRevoked\n";
                // The customer is reached in two hops. The header points at a person-type link row
                // (PFPT), and that row points at the person (P). PFPT.RowCode fills the _C column
                // and P.RowName fills the _N column. When either hop finds nothing, both values
                // are NULL.
                myT += ",PFPT.RowCode AS GN_Person_GN_Fix_PersonType_ID_Customer_C\n";
                myT += ",P.RowName AS GN_Person_GN_Fix_PersonType_ID_Customer_N\n";
                myT += ",INTY.Caption AS TP_Fix_inty_ID_N\n";
                myT += ",INS.Caption AS TP_Fix_ins_ID_N\n";
                myT += ",INP.Caption AS TP_Fix_inp_ID_N\n";
                myT += ",FSS.Caption AS TP_Fix_SendStatus_ID_N\n";
                myT += "FROM SL_InvoiceH A\n";
                // Every join is a LEFT JOIN, so a header whose foreign key is NULL or matches no
                // row is still listed, with NULL captions. Turning any of them into an INNER JOIN
                // would silently drop such headers from the report.
                myT += "LEFT JOIN GN_Person_GN_Fix_PersonType PFPT ON A.GN_Person_GN_Fix_PersonType_ID_Customer = PFPT.RowID\n";
                myT += "LEFT JOIN GN_Person P ON PFPT.GN_Person_ID = P.RowID\n";
                myT += "LEFT JOIN TP_Fix_inty INTY ON A.TP_Fix_inty_ID = INTY.RowID\n";
                myT += "LEFT JOIN TP_Fix_inp INP ON A.TP_Fix_inp_ID = INP.RowID\n";
                myT += "LEFT JOIN TP_Fix_ins INS ON A.TP_Fix_ins_ID = INS.RowID\n";
                myT += "LEFT JOIN TP_Fix_SendStatus FSS ON A.TP_Fix_SendStatus_ID = FSS.RowID\n";
                // WHERE (1=1) is always true. It lets every later condition, fixed or optional,
                // begin with AND, so the optional date filters can be appended or skipped without
                // tracking which condition comes first.
                myT += "WHERE (1=1)\n";
                myT += "AND (A.GN_Company_ID = @GN_Company_ID)\n";
                // A header whose send status is NULL is treated as status 1. Passing 1 returns
                // headers stored with NULL as well as those stored with 1. Passing 2 returns only
                // headers stored with 2.
                myT += "AND (ISNULL(A.TP_Fix_SendStatus_ID,1) = @TP_Fix_SendStatus_ID)\n";
                // Each bound is added only when its flag is true. For example, with the first flag
                // true and the second false, only A.FDate >= @FDate_1 is applied, giving every
                // header from that date onward. The value is sent as a string, so it must be in a
                // form SQL Server can compare with the FDate column.
                if (IsFilterFDate_1_)
                {
                    myT += "AND (A.FDate >= @FDate_1)\n";
                }
                if (IsFilterFDate_2_)
                {
                    myT += "AND (A.FDate <= @FDate_2)\n";
                }
                // Sorting by RowID after FDate gives headers on the same date a fixed relative
                // order, so repeated runs list them the same way.
                myT += "ORDER BY A.FDate ASC, A.ROWID ASC\n";
                cmd.CommandText = myT;
                cmd.CommandType = CommandType.Text;
                cmd.Connection = cn;
                // All methods share CommandTimeout_Reports. Changing that setting changes how long
                // every query in this class may run before it fails with a timeout.
                cmd.CommandTimeout = General.PublicVariable.CommandTimeout_Reports;
                cmd.Parameters.AddWithValue("@GN_Company_ID", GN_Company_ID_);
                cmd.Parameters.AddWithValue("@TP_Fix_SendStatus_ID", TP_Fix_SendStatus_ID_);
                // Both date parameters are always added, whatever the flags are. The parameter
                // list therefore stays the same, and the batch text decides whether it refers to
                // them.
                cmd.Parameters.AddWithValue("@FDate_1", FDate_1_);
                cmd.Parameters.AddWithValue("@FDate_2", FDate_2_);
                adap.SelectCommand = cmd;
                // The connection is already open, so Fill uses it and leaves it open. Closing it
                // is left to the finally block.
                adap.Fill(myDT);
            }
            catch (Exception ex)
            {
                // Any failure is shown to the user as its message and then swallowed, including
                // open errors, SQL errors and timeouts. Execution falls through to return myDT, so
                // the caller cannot tell a failure from an empty result.
                MessageBox.Show(ex.Message);
            }
            finally
            {
                // The close runs only when Open succeeded. It also runs after a failure inside the
                // batch, so the connection is always released.
                if (cn.State == ConnectionState.Open)
                {
                    cn.Close();
                }
            }
            return myDT;
        }


        /// <summary>
        /// Lists invoice-return headers with the same filters, status rule and order as the invoice
        /// list. Its column set is smaller: there is no TaxPayer_irtaxid and no TP_Fix_ins caption.
        /// Code that shows both lists must therefore not assume they have identical columns.
        /// </summary>
        public DataTable SL_InvoiceReturnH(long GN_Company_ID_,
           bool IsFilterFDate_1_,
           bool IsFilterFDate_2_,
           string FDate_1_,
           string FDate_2_,
           int TP_Fix_SendStatus_ID_)
        {
            DataTable myDT = new DataTable();
            SqlConnection cn = new SqlConnection();
            try
            {
                SqlDataAdapter adap = new SqlDataAdapter();
                cn.ConnectionString = General.PublicVariable.CnStringERP;
                cn.Open();
                SqlCommand cmd = new SqlCommand();
                string myT = "";
                // This gives the same dirty-read behaviour as the invoice list. Return headers
                // still being written by an uncommitted transaction can appear in the result.
                myT += " SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED; \n";
                myT += "SELECT A.RowID\n";
                myT += ",A.DocNo\n";
                myT += ",A.FDate\n";
                myT += ",A.SumItemTot\n";
                myT += ",A.SumDiscountItemTot\n";
                myT += ",A.SumTaxItemTot\n";
                myT += ",A.SumInvoiceIncreaseTot\n";
                myT += ",A.SumInvoiceDecreaseTot\n";
                myT += ",A.DiscountTot\n";
                myT += ",A.TaxTot\n";
                myT += ",A.PayableTot\n";
                myT += ",A.TaxPayer_taxid\n";
                myT += ",A.TaxPayer_UID\n";
                myT += ",A.TaxPayer_ReferenceId\n";
                myT += ",A.RowDesc\n";
                myT += ",ISNULL(A.TaxPayer_IsRevoked, 'False') AS TaxPayer_IsRevoked\n";
                myT += ",PFPT.RowCode AS GN_Person_GN_Fix_PersonType_ID_Customer_C\n";
                myT += ",P.RowName AS GN_Person_GN_Fix_PersonType_ID_Customer_N\n";
                myT += ",INTY.Caption AS TP_Fix_inty_ID_N\n";
                myT += ",INP.Caption AS TP_Fix_inp_ID_N\n";
                myT += ",FSS.Caption AS TP_Fix_SendStatus_ID_N\n";
                // The customer and lookup joins mirror the invoice query, minus the TP_Fix_ins
                // join. Each stays a LEFT JOIN so returns with missing references are still
                // listed.
                myT += "FROM SL_InvoiceReturnH A\n";
                myT += "LEFT JOIN GN_Person_GN_Fix_PersonType PFPT ON A.GN_Person_GN_Fix_PersonType_ID_Customer = PFPT.RowID\n";
                myT += "LEFT JOIN GN_Person P ON PFPT.GN_Person_ID = P.RowID\n";
                myT += "LEFT JOIN TP_Fix_inty INTY ON A.TP_Fix_inty_ID = INTY.RowID\n";
                myT += "LEFT JOIN TP_Fix_inp INP ON A.TP_Fix_inp_ID = INP.RowID\n";
                myT += "LEFT JOIN TP_Fix_SendStatus FSS ON A.TP_Fix_SendStatus_ID = FSS.RowID\n";
                myT += "WHERE (1=1)\n";
                myT += "AND (A.GN_Company_ID = @GN_Company_ID)\n";
                // As in the invoice list, a NULL send status matches a requested status of 1.
                myT += "AND (ISNULL(A.TP_Fix_SendStatus_ID,1) = @TP_Fix_SendStatus_ID)\n";
                // The optional date bounds work exactly as in the invoice list: each is added only
                // when its flag is true, and each is inclusive.
                if (IsFilterFDate_1_)
                {
                    myT += "AND (A.FDate >= @FDate_1)\n";
                }
                if (IsFilterFDate_2_)
                {
                    myT += "AND (A.FDate <= @FDate_2)\n";
                }
                myT += "ORDER BY A.FDate ASC, A.ROWID ASC\n";
                cmd.CommandText = myT;
                cmd.CommandType = CommandType.Text;
                cmd.Connection = cn;
                cmd.CommandTimeout = General.PublicVariable.CommandTimeout_Reports;
                cmd.Parameters.AddWithValue("@GN_Company_ID", GN_Company_ID_);
                cmd.Parameters.AddWithValue("@TP_Fix_SendStatus_ID", TP_Fix_SendStatus_ID_);
                cmd.Parameters.AddWithValue("@FDate_1", FDate_1_);
                cmd.Parameters.AddWithValue("@FDate_2", FDate_2_);
                adap.SelectCommand = cmd;
                adap.Fill(myDT);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                if (cn.State == ConnectionState.Open)
                {
                    cn.Close();
                }
            }
            return myDT;
        }

        /// <summary>
        /// Fetches one invoice header by RowID, with all of its own columns (A.*) plus the
        /// customer's code, name, economic number, postal code, TP_Fix_tob ID and caption,
        /// TaxPayer_bid, and the lookup captions. No company or status filter applies, so RowID
        /// alone selects the row. A RowID with no header gives a table with columns but no rows.
        /// </summary>
        public DataTable SL_InvoiceH(long RowID_)
        {
            DataTable myDT = new DataTable();
            SqlConnection cn = new SqlConnection();
            try
            {
                SqlDataAdapter adap = new SqlDataAdapter();
                cn.ConnectionString = General.PublicVariable.CnStringERP;
                cn.Open();
                SqlCommand cmd = new SqlCommand();
                string myT = "";
                myT += " SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED; \n";
                myT += "SELECT A.*\n";
                myT += ",PFPT.RowCode AS GN_Person_GN_Fix_PersonType_ID_Customer_C\n";
                myT += ",P.RowName AS GN_Person_GN_Fix_PersonType_ID_Customer_N\n";
                // These person columns come through the same two-hop customer join. When the
                // header has no customer link, or the link points at no person, all of them are
                // NULL.
                myT += ",P.EconomicNumber\n";
                myT += ",P.TP_Fix_tob_ID\n";
                myT += ",TOB.Caption AS TP_Fix_tob_ID_N\n";
                myT += ",P.TaxPayer_bid\n";
                myT += ",P.HomePostalCode\n";
                myT += ",INTY.Caption AS TP_Fix_inty_ID_N\n";
                myT += ",INP.Caption AS TP_Fix_inp_ID_N\n";
                myT += ",INS.Caption AS TP_Fix_ins_ID_N\n";
                myT += "FROM SL_InvoiceH A\n";
                myT += "LEFT JOIN GN_Person_GN_Fix_PersonType PFPT ON A.GN_Person_GN_Fix_PersonType_ID_Customer = PFPT.RowID\n";
                myT += "LEFT JOIN GN_Person P ON PFPT.GN_Person_ID = P.RowID\n";
                // TOB is joined from the person, not from the header. Its caption is therefore
                // NULL whenever the person is missing, even if a tob row exists.
                myT += "LEFT JOIN TP_Fix_tob TOB ON P.TP_Fix_tob_ID = TOB.RowID\n";
                myT += "LEFT JOIN TP_Fix_inty INTY ON A.TP_Fix_inty_ID = INTY.RowID\n";
                myT += "LEFT JOIN TP_Fix_inp INP ON A.TP_Fix_inp_ID = INP.RowID\n";
                myT += "LEFT JOIN TP_Fix_ins INS ON A.TP_Fix_ins_ID = INS.RowID\n";
                myT += "WHERE (1=1)\n";
                myT += "AND (A.RowID = @RowID)\n";
                cmd.CommandText = myT;
                cmd.CommandType = CommandType.Text;
                cmd.Connection = cn;
                cmd.CommandTimeout = General.PublicVariable.CommandTimeout_Reports;
                cmd.Parameters.AddWithValue("@RowID", RowID_);
                adap.SelectCommand = cmd;
                adap.Fill(myDT);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                if (cn.State == ConnectionState.Open)
                {
                    cn.Close();
                }
            }
            return myDT;
        }

        /// <summary>
        /// Fetches one return header by RowID, with the same extra columns as the invoice overload.
        /// Unlike the return list, it also joins TP_Fix_ins, so TP_Fix_ins_ID_N is present here.
        /// </summary>
        public DataTable SL_InvoiceReturnH(long RowID_)
        {
            DataTable myDT = new DataTable();
            SqlConnection cn = new SqlConnection();
            try
            {
                SqlDataAdapter adap = new SqlDataAdapter();
                cn.ConnectionString = General.PublicVariable.CnStringERP;
                cn.Open();
                SqlCommand cmd = new SqlCommand();
                string myT = "";
                myT += " SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED; \n";
                myT += "SELECT A.*\n";
                myT += ",PFPT.RowCode AS GN_Person_GN_Fix_PersonType_ID_Customer_C\n";
                myT += ",P.RowName AS GN_Person_GN_Fix_PersonType_ID_Customer_N\n";
                myT += ",P.EconomicNumber\n";
                myT += ",P.TP_Fix_tob_ID\n";
                myT += ",TOB.Caption AS TP_Fix_tob_ID_N\n";
                myT += ",P.TaxPayer_bid\n";
                myT += ",P.HomePostalCode\n";
                myT += ",INTY.Caption AS TP_Fix_inty_ID_N\n";
                myT += ",INP.Caption AS TP_Fix_inp_ID_N\n";
                myT += ",INS.Caption AS TP_Fix_ins_ID_N\n";
                myT += "FROM SL_InvoiceReturnH A\n";
                myT += "LEFT JOIN GN_Person_GN_Fix_PersonType PFPT ON A.GN_Person_GN_Fix_PersonType_ID_Customer = PFPT.RowID\n";
                myT += "LEFT JOIN GN_Person P ON PFPT.GN_Person_ID = P.RowID\n";
                // The same chain as the invoice overload applies: header to link row to person to
                // TOB. A break anywhere in the chain leaves the later columns NULL.
                myT += "LEFT JOIN TP_Fix_tob TOB ON P.TP_Fix_tob_ID = TOB.RowID\n";
                myT += "LEFT JOIN TP_Fix_inty INTY ON A.TP_Fix_inty_ID = INTY.RowID\n";
                myT += "LEFT JOIN TP_Fix_inp INP ON A.TP_Fix_inp_ID = INP.RowID\n";
                myT += "LEFT JOIN TP_Fix_ins INS ON A.TP_Fix_ins_ID = INS.RowID\n";
                myT += "WHERE (1=1)\n";
                myT += "AND (A.RowID = @RowID)\n";
                cmd.CommandText = myT;
                cmd.CommandType = CommandType.Text;
                cmd.Connection = cn;
                cmd.CommandTimeout = General.PublicVariable.CommandTimeout_Reports;
                cmd.Parameters.AddWithValue("@RowID", RowID_);
                adap.SelectCommand = cmd;
                adap.Fill(myDT);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                if (cn.State == ConnectionState.Open)
                {
                    cn.Close();
                }
            }
            return myDT;
        }


        /// <summary>
        /// Lists the lines of one invoice header with their quantities, prices, discount, tax and
        /// payable amounts, plus good and measure-unit names. Lines come back in RowID order. A
        /// header ID with no lines gives a table with columns but no rows.
        /// </summary>
        public DataTable SL_InvoiceD(long SL_InvoiceH_ID_)
        {
            DataTable myDT = new DataTable();
            SqlConnection cn = new SqlConnection();
            try
            {
                SqlDataAdapter adap = new SqlDataAdapter();
                cn.ConnectionString = General.PublicVariable.CnStringERP;
                cn.Open();
                SqlCommand cmd = new SqlCommand();
                string myT = "";
                myT += " SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED; \n";
                myT += "SELECT A.RowID\n";
                myT += ",A.Quantity\n";
                myT += ",A.UnitPrice\n";
                myT += ",A.TotalPrice\n";
                myT += ",A.DiscountPercent\n";
                myT += ",A.DiscountTot\n";
                myT += ",A.TotalPriceAfterDiscount\n";
                myT += ",A.TaxPercent\n";
                myT += ",A.TaxTot\n";
                myT += ",A.PayableTot\n";
                myT += ",A.RowDesc\n";
                // Good and unit names come from LEFT JOINs, so a line whose good or unit reference
                // is NULL or dangling is still returned with NULL names.
                myT += ",G.RowName AS CM_Good_ID_N\n";
                myT += ",MU.RowName AS CM_MeasureUnit_ID_N\n";
                myT += "FROM SL_InvoiceD A\n";
                myT += "LEFT JOIN CM_Good G ON A.CM_Good_ID = G.RowID\n";
                myT += "LEFT JOIN CM_MeasureUnit MU ON A.CM_MeasureUnit_ID = MU.RowID\n";
                myT += "WHERE (1 = 1)\n";
                // Lines are selected by their header ID only. No company check is made here, so
                // the caller's header ID alone decides which invoice's lines appear.
                myT += "AND (A.SL_InvoiceH_ID = @SL_InvoiceH_ID)\n";
                myT += "ORDER BY A.RowID ASC\n";
                cmd.CommandText = myT;
                cmd.CommandType = CommandType.Text;
                cmd.Connection = cn;
                cmd.CommandTimeout = General.PublicVariable.CommandTimeout_Reports;
                cmd.Parameters.AddWithValue("@SL_InvoiceH_ID", SL_InvoiceH_ID_);
                adap.SelectCommand = cmd;
                adap.Fill(myDT);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                if (cn.State == ConnectionState.Open)
                {
                    cn.Close();
                }
            }
            return myDT;
        }

        /// <summary>
        /// Lists the lines of one return header, with the same columns and joins as the
        /// invoice-line list.
        /// </summary>
        public DataTable SL_InvoiceReturnD(long SL_InvoiceReturnH_ID_)
        {
            DataTable myDT = new DataTable();
            SqlConnection cn = new SqlConnection();
            try
            {
                SqlDataAdapter adap = new SqlDataAdapter();
                cn.ConnectionString = General.PublicVariable.CnStringERP;
                cn.Open();
                SqlCommand cmd = new SqlCommand();
                string myT = "";
                myT += " SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED; \n";
                myT += "SELECT A.RowID\n";
                myT += ",A.Quantity\n";
                myT += ",A.UnitPrice\n";
                myT += ",A.TotalPrice\n";
                myT += ",A.DiscountPercent\n";
                myT += ",A.DiscountTot\n";
                myT += ",A.TotalPriceAfterDiscount\n";
                myT += ",A.TaxPercent\n";
                myT += ",A.TaxTot\n";
                myT += ",A.PayableTot\n";
                myT += ",A.RowDesc\n";
                myT += ",G.RowName AS CM_Good_ID_N\n";
                myT += ",MU.RowName AS CM_MeasureUnit_ID_N\n";
                myT += "FROM SL_InvoiceReturnD A\n";
                myT += "LEFT JOIN CM_Good G ON A.CM_Good_ID = G.RowID\n";
                myT += "LEFT JOIN CM_MeasureUnit MU ON A.CM_MeasureUnit_ID = MU.RowID\n";
                myT += "WHERE (1 = 1)\n";
                myT += "AND (A.SL_InvoiceReturnH_ID = @SL_InvoiceReturnH_ID)\n";
                // The unqualified RowID resolves to the output column A.RowID, because it is the
                // only RowID in the select list. If another RowID were added to that list, the
                // name would become ambiguous and would need the A. prefix used in the
                // invoice-line query.
                myT += "ORDER BY RowID ASC\n";
                cmd.CommandText = myT;
                cmd.CommandType = CommandType.Text;
                cmd.Connection = cn;
                cmd.CommandTimeout = General.PublicVariable.CommandTimeout_Reports;
                cmd.Parameters.AddWithValue("@SL_InvoiceReturnH_ID", SL_InvoiceReturnH_ID_);
                adap.SelectCommand = cmd;
                adap.Fill(myDT);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                if (cn.State == ConnectionState.Open)
                {
                    cn.Close();
                }
            }
            return myDT;
        }

        /// <summary>
        /// Returns every column of each line of one invoice, plus the tax-system codes of its good
        /// and measure unit, their names, and the currency's ISO 4217 alphabetic code, such as USD.
        /// Lines are in RowID order.
        /// </summary>
        public DataTable SL_InvoiceD_For_TaxPayer(long SL_InvoiceH_ID_)
        {
            DataTable myDT = new DataTable();
            SqlConnection cn = new SqlConnection();
            try
            {
                SqlDataAdapter adap = new SqlDataAdapter();
                cn.ConnectionString = General.PublicVariable.CnStringERP;
                cn.Open();
                SqlCommand cmd = new SqlCommand();
                string myT = "";
                myT += " SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED; \n";
                // A.* carries all line columns, so columns later added to SL_InvoiceD appear here
                // without changing the text. Callers that read by column name are unaffected by
                // column order.
                myT += "SELECT A.*\n";
                myT += ",G.CodeInTaxSystem AS CM_Good_CodeInTaxSystem\n";
                myT += ",G.RowName AS CM_Good_ID_N\n";
                myT += ",MU.CodeInTaxSystem AS CM_MeasureUnit_CodeInTaxSystem\n";
                myT += ",MU.RowName AS CM_MeasureUnit_ID_N\n";
                myT += ",CUR.ISO_4217_AlphabeticCode\n";
                myT += "FROM SL_InvoiceD A\n";
                myT += "LEFT JOIN CM_Good G ON A.CM_Good_ID = G.RowID\n";
                myT += "LEFT JOIN CM_MeasureUnit MU ON A.CM_MeasureUnit_ID = MU.RowID\n";
                // A line with no currency, or a currency ID that matches no row, still appears
                // with a NULL ISO code because of the LEFT JOIN.
                myT += "LEFT JOIN GN_Currencies CUR ON A.GN_Currencies_ID = CUR.RowID\n";
                myT += "WHERE (1 = 1)\n";
                myT += "AND (A.SL_InvoiceH_ID = @SL_InvoiceH_ID)\n";
                // RowID here resolves to A.RowID taken from A.*, because none of G, MU or CUR
                // contributes a RowID to the select list.
                myT += "ORDER BY RowID ASC\n";
                cmd.CommandText = myT;
                cmd.CommandType = CommandType.Text;
                cmd.Connection = cn;
                cmd.CommandTimeout = General.PublicVariable.CommandTimeout_Reports;
                cmd.Parameters.AddWithValue("@SL_InvoiceH_ID", SL_InvoiceH_ID_);
                adap.SelectCommand = cmd;
                adap.Fill(myDT);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                if (cn.State == ConnectionState.Open)
                {
                    cn.Close();
                }
            }
            return myDT;
        }

        /// <summary>
        /// This is the return-line version of the tax-payer line query: the same extra columns and
        /// the same joins, read from SL_InvoiceReturnD and filtered by the return header ID.
        /// </summary>
        public DataTable SL_InvoiceReturnD_For_TaxPayer(long SL_InvoiceReturnH_ID_)
        {
            DataTable myDT = new DataTable();
            SqlConnection cn = new SqlConnection();
            try
            {
                SqlDataAdapter adap = new SqlDataAdapter();
                cn.ConnectionString = General.PublicVariable.CnStringERP;
                cn.Open();
                SqlCommand cmd = new SqlCommand();
                string myT = "";
                myT += " SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED; \n";
                myT += "SELECT A.*\n";
                myT += ",G.CodeInTaxSystem AS CM_Good_CodeInTaxSystem\n";
                myT += ",G.RowName AS CM_Good_ID_N\n";
                myT += ",MU.CodeInTaxSystem AS CM_MeasureUnit_CodeInTaxSystem\n";
                myT += ",MU.RowName AS CM_MeasureUnit_ID_N\n";
                myT += ",CUR.ISO_4217_AlphabeticCode\n";
                myT += "FROM SL_InvoiceReturnD A\n";
                myT += "LEFT JOIN CM_Good G ON A.CM_Good_ID = G.RowID\n";
                myT += "LEFT JOIN CM_MeasureUnit MU ON A.CM_MeasureUnit_ID = MU.RowID\n";
                myT += "LEFT JOIN GN_Currencies CUR ON A.GN_Currencies_ID = CUR.RowID\n";
                myT += "WHERE (1 = 1)\n";
                myT += "AND (A.SL_InvoiceReturnH_ID = @SL_InvoiceReturnH_ID)\n";
                myT += "ORDER BY RowID ASC\n";
                cmd.CommandText = myT;
                cmd.CommandType = CommandType.Text;
                cmd.Connection = cn;
                cmd.CommandTimeout = General.PublicVariable.CommandTimeout_Reports;
                cmd.Parameters.AddWithValue("@SL_InvoiceReturnH_ID", SL_InvoiceReturnH_ID_);
                adap.SelectCommand = cmd;
                adap.Fill(myDT);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                if (cn.State == ConnectionState.Open)
                {
                    cn.Close();
                }
            }
            return myDT;
        }

        /// <summary>
        /// Fetches one invoice line by its RowID, with the same extra good, unit and currency
        /// columns as the tax-payer line list. This lets a single edited line be reloaded without
        /// reading the whole invoice. An unknown RowID gives a table with no rows.
        /// </summary>
        public DataTable SL_InvoiceD_By_RowID(long RowID_)
        {
            DataTable myDT = new DataTable();
            SqlConnection cn = new SqlConnection();
            try
            {
                SqlDataAdapter adap = new SqlDataAdapter();
                cn.ConnectionString = General.PublicVariable.CnStringERP;
                cn.Open();
                SqlCommand cmd = new SqlCommand();
                string myT = "";
                myT += " SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED; \n";
                myT += "SELECT A.*\n";
                myT += ",G.CodeInTaxSystem AS CM_Good_CodeInTaxSystem\n";
                myT += ",G.RowName AS CM_Good_ID_N\n";
                myT += ",MU.CodeInTaxSystem AS CM_MeasureUnit_CodeInTaxSystem\n";
                myT += ",MU.RowName AS CM_MeasureUnit_ID_N\n";
                myT += ",CUR.ISO_4217_AlphabeticCode\n";
                myT += "FROM SL_InvoiceD A\n";
                myT += "LEFT JOIN CM_Good G ON A.CM_Good_ID = G.RowID\n";
                myT += "LEFT JOIN CM_MeasureUnit MU ON A.CM_MeasureUnit_ID = MU.RowID\n";
                myT += "LEFT JOIN GN_Currencies CUR ON A.GN_Currencies_ID = CUR.RowID\n";
                myT += "WHERE (1 = 1)\n";
                myT += "AND (A.RowID = @RowID)\n";
                // The ORDER BY only matters if more than one line carries this RowID. With one
                // line it leaves the result unchanged.
                myT += "ORDER BY RowID ASC\n";
                cmd.CommandText = myT;
                cmd.CommandType = CommandType.Text;
                cmd.Connection = cn;
                cmd.CommandTimeout = General.PublicVariable.CommandTimeout_Reports;
                cmd.Parameters.AddWithValue("@RowID", RowID_);
                adap.SelectCommand = cmd;
                adap.Fill(myDT);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                if (cn.State == ConnectionState.Open)
                {
                    cn.Close();
                }
            }
            return myDT;
        }

        /// <summary>
        /// Fetches one return line by its RowID, with the same columns as the invoice-line
        /// overload.
        /// </summary>
        public DataTable SL_InvoiceReturnD_By_RowID(long RowID_)
        {
            DataTable myDT = new DataTable();
            SqlConnection cn = new SqlConnection();
            try
            {
                SqlDataAdapter adap = new SqlDataAdapter();
                cn.ConnectionString = General.PublicVariable.CnStringERP;
                cn.Open();
                SqlCommand cmd = new SqlCommand();
                string myT = "";
                myT += " SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED; \n";
                myT += "SELECT A.*\n";
                myT += ",G.CodeInTaxSystem AS CM_Good_CodeInTaxSystem\n";
                myT += ",G.RowName AS CM_Good_ID_N\n";
                myT += ",MU.CodeInTaxSystem AS CM_MeasureUnit_CodeInTaxSystem\n";
                myT += ",MU.RowName AS CM_MeasureUnit_ID_N\n";
                myT += ",CUR.ISO_4217_AlphabeticCode\n";
                myT += "FROM SL_InvoiceReturnD A\n";
                myT += "LEFT JOIN CM_Good G ON A.CM_Good_ID = G.RowID\n";
                myT += "LEFT JOIN CM_MeasureUnit MU ON A.CM_MeasureUnit_ID = MU.RowID\n";
                myT += "LEFT JOIN GN_Currencies CUR ON A.GN_Currencies_ID = CUR.RowID\n";
                myT += "WHERE (1 = 1)\n";
                myT += "AND (A.RowID = @RowID)\n";
                myT += "ORDER BY RowID ASC\n";
                cmd.CommandText = myT;
                cmd.CommandType = CommandType.Text;
                cmd.Connection = cn;
                cmd.CommandTimeout = General.PublicVariable.CommandTimeout_Reports;
                cmd.Parameters.AddWithValue("@RowID", RowID_);
                adap.SelectCommand = cmd;
                adap.Fill(myDT);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                if (cn.State == ConnectionState.Open)
                {
                    cn.Close();
                }
            }
            return myDT;
        }

        /// <summary>
        /// Returns the RowID and name of each company whose IsActive equals 'True', ordered by
        /// RowID. Companies with a false or NULL flag are left out.
        /// </summary>
        public DataTable GN_Company()
        {
            DataTable myDT = new DataTable();
            SqlConnection cn = new SqlConnection();
            try
            {
                SqlDataAdapter adap = new SqlDataAdapter();
                cn.ConnectionString = General.PublicVariable.CnStringERP;
                cn.Open();
                SqlCommand cmd = new SqlCommand();
                string myT = "";
                myT += " SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED; \n";
                myT += "SELECT A.RowID\n";
                myT += ",A.RowName\n";
                myT += "FROM GN_Company A\n";
                myT += "WHERE (1=1)\n";
                myT += "AND (A.IsActive = 'True')\n";
                myT += "ORDER BY RowID ASC\n";
                cmd.CommandText = myT;
                cmd.CommandType = CommandType.Text;
                cmd.Connection = cn;
                cmd.CommandTimeout = General.PublicVariable.CommandTimeout_Reports;
                adap.SelectCommand = cmd;
                adap.Fill(myDT);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                if (cn.State == ConnectionState.Open)
                {
                    cn.Close();
                }
            }
            return myDT;
        }

        /// <summary>
        /// Fetches every column of one company by RowID. No IsActive filter applies, so an inactive
        /// company is still returned when asked for by ID.
        /// </summary>
        public DataTable GN_Company(long RowID_)
        {
            DataTable myDT = new DataTable();
            SqlConnection cn = new SqlConnection();
            try
            {
                SqlDataAdapter adap = new SqlDataAdapter();
                cn.ConnectionString = General.PublicVariable.CnStringERP;
                cn.Open();
                SqlCommand cmd = new SqlCommand();
                string myT = "";
                myT += " SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED; \n";
                myT += "SELECT A.*\n";
                myT += "FROM GN_Company A\n";
                myT += "WHERE (1=1)\n";
                myT += "AND (A.RowID = @RowID)\n";
                cmd.CommandText = myT;
                cmd.CommandType = CommandType.Text;
                cmd.Connection = cn;
                cmd.CommandTimeout = General.PublicVariable.CommandTimeout_Reports;
                cmd.Parameters.AddWithValue("@RowID", RowID_);
                adap.SelectCommand = cmd;
                adap.Fill(myDT);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                if (cn.State == ConnectionState.Open)
                {
                    cn.Close();
                }
            }
            return myDT;
        }
        /// <summary>
        /// Returns the app-setting rows of one company: the memory ID, the private-key value, the
        /// key reading mode and key file name, and the base URL. If several rows share the company
        /// ID, all of them come back. The single-value getters further down read the same columns
        /// one at a time.
        /// </summary>
        public DataTable GN_AppSetting(long GN_Company_ID_)
        {
            DataTable myDT = new DataTable();
            SqlConnection cn = new SqlConnection();
            try
            {
                SqlDataAdapter adap = new SqlDataAdapter();
                cn.ConnectionString = General.PublicVariable.CnStringERP;
                cn.Open();
                SqlCommand cmd = new SqlCommand();
                string myT = "";
                myT += " SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED; \n";
                myT += "SELECT A.RowID\n";
                myT += ",A.MemoryID\n";
                myT += ",A.PrivateKey\n";
                myT += ",A.PrivateKeyReadingMode\n";
                myT += ",A.PrivateKeyFileName\n";
                myT += ",A.BaseUrl\n";
                myT += "FROM GN_AppSetting A\n";
                myT += "WHERE (1=1)\n";
                myT += "AND (A.GN_Company_ID = @GN_Company_ID)\n";
                cmd.CommandText = myT;
                cmd.CommandType = CommandType.Text;
                cmd.Connection = cn;
                cmd.CommandTimeout = General.PublicVariable.CommandTimeout_Reports;
                cmd.Parameters.AddWithValue("@GN_Company_ID", GN_Company_ID_);
                adap.SelectCommand = cmd;
                adap.Fill(myDT);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                if (cn.State == ConnectionState.Open)
                {
                    cn.Close();
                }
            }
            return myDT;
        }

        /// <summary>
        /// Gets the next counter value for a company and counter name by running GN_Counter inside
        /// a local transaction on its own connection. The work is committed only when a non-empty
        /// string comes back. In every other case, including an exception, nothing is committed and
        /// the connection close in finally discards the transaction. An empty string is returned on
        /// failure.
        /// </summary>
        public string Get_New_CounterValue(int GN_Company_ID_,
            int GN_Fix_CounterName_ID_)
        {
            string rstValue_ = "";
            // Clearing LastErr_ before any work starts means that any text it holds afterwards was
            // written during this call.
            General.PublicVariable.LastErr_ = "";
            SqlConnection cn = new SqlConnection();
            cn.ConnectionString = General.PublicVariable.CnStringERP;
            try
            {
                cn.Open();
                SqlTransaction myTrans_;
                // The transaction is begun on cn and passed to GN_Counter together with cn.
                // SqlClient requires every command on a connection with a pending local
                // transaction to carry that transaction, so everything GN_Counter runs here must
                // use it.
                myTrans_ = cn.BeginTransaction();
                GN_Counter gn_counter = new GN_Counter(myTrans_, cn);
                rstValue_ = gn_counter.Get_New_CounterValue(
                    GN_Company_ID_,
                    GN_Fix_CounterName_ID_);
                // An empty result counts as failure. For example, "1005" is committed and
                // returned, while "" skips Commit and is returned as is.
                if (rstValue_ != "")
                {
                    myTrans_.Commit();
                }
            }
            catch (Exception ex)
            {
                // An exception thrown before Commit leaves the transaction pending. The message is
                // shown, and the method returns whatever rstValue_ held at that moment.
                MessageBox.Show(ex.Message);
            }
            finally
            {
                // Closing also rolls back the transaction when it was not committed.
                if (cn.State == ConnectionState.Open)
                {
                    cn.Close();
                }
            }
            return rstValue_;
        }

        /// <summary>
        /// Returns every row and column of the TP_Fix_inty lookup. No ORDER BY is given, so row
        /// order is whatever the server returns. Callers that need a fixed order must sort the
        /// table themselves.
        /// </summary>
        public DataTable TP_Fix_inty()
        {
            DataTable myDT = new DataTable();
            SqlConnection cn = new SqlConnection();
            try
            {
                SqlDataAdapter adap = new SqlDataAdapter();
                cn.ConnectionString = General.PublicVariable.CnStringERP;
                cn.Open();
                SqlCommand cmd = new SqlCommand();
                string myT = "";
                myT += " SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED; \n";
                // Every column is returned with A.*, so the caption and RowID columns used by the
                // header joins are available for binding.
                myT += "SELECT A.*\n";
                myT += "FROM TP_Fix_inty A\n";
                myT += "WHERE (1=1)\n";
                cmd.CommandText = myT;
                cmd.CommandType = CommandType.Text;
                cmd.Connection = cn;
                cmd.CommandTimeout = General.PublicVariable.CommandTimeout_Reports;
                adap.SelectCommand = cmd;
                adap.Fill(myDT);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                if (cn.State == ConnectionState.Open)
                {
                    cn.Close();
                }
            }
            return myDT;
        }

        /// <summary>
        /// Returns every row of the TP_Fix_ins lookup, in no fixed order. Its RowID values are the
        /// ones the header queries join on through TP_Fix_ins_ID.
        /// </summary>
        public DataTable TP_Fix_ins()
        {
            DataTable myDT = new DataTable();
            SqlConnection cn = new SqlConnection();
            try
            {
                SqlDataAdapter adap = new SqlDataAdapter();
                cn.ConnectionString = General.PublicVariable.CnStringERP;
                cn.Open();
                SqlCommand cmd = new SqlCommand();
                string myT = "";
                myT += " SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED; \n";
                myT += "SELECT A.*\n";
                myT += "FROM TP_Fix_ins A\n";
                myT += "WHERE (1=1)\n";
                cmd.CommandText = myT;
                cmd.CommandType = CommandType.Text;
                cmd.Connection = cn;
                cmd.CommandTimeout = General.PublicVariable.CommandTimeout_Reports;
                adap.SelectCommand = cmd;
                adap.Fill(myDT);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                if (cn.State == ConnectionState.Open)
                {
                    cn.Close();
                }
            }
            return myDT;
        }

        /// <summary>
        /// Returns TP_Fix_inp rows filtered by caller-supplied text. Where_ is appended verbatim
        /// after WHERE (1=1), so it must be empty or begin with AND or OR. For example, "AND
        /// (A.RowID IN (1,2))" limits the result to those two rows. A null Where_ concatenates as
        /// an empty string, so it returns every row.
        /// </summary>
        public DataTable TP_Fix_inp(string Where_)
        {
            DataTable myDT = new DataTable();
            SqlConnection cn = new SqlConnection();
            try
            {
                SqlDataAdapter adap = new SqlDataAdapter();
                cn.ConnectionString = General.PublicVariable.CnStringERP;
                cn.Open();
                SqlCommand cmd = new SqlCommand();
                string myT = "";
                myT += " SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED; \n";
                myT += "SELECT A.*\n";
                myT += "FROM TP_Fix_inp A\n";
                myT += "WHERE (1=1)\n";
                // The filter becomes part of the SQL text itself, not a parameter. Any values it
                // contains must already be written as SQL literals, and a syntax error in it
                // surfaces as the message box from the catch.
                myT += Where_ + "\n";
                cmd.CommandText = myT;
                cmd.CommandType = CommandType.Text;
                cmd.Connection = cn;
                cmd.CommandTimeout = General.PublicVariable.CommandTimeout_Reports;
                adap.SelectCommand = cmd;
                adap.Fill(myDT);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                if (cn.State == ConnectionState.Open)
                {
                    cn.Close();
                }
            }
            return myDT;
        }

        /// <summary>
        /// Returns every row of the TP_Fix_setm lookup, in no fixed order, for callers that fill
        /// pick lists from it.
        /// </summary>
        public DataTable TP_Fix_setm()
        {
            DataTable myDT = new DataTable();
            SqlConnection cn = new SqlConnection();
            try
            {
                SqlDataAdapter adap = new SqlDataAdapter();
                cn.ConnectionString = General.PublicVariable.CnStringERP;
                cn.Open();
                SqlCommand cmd = new SqlCommand();
                string myT = "";
                myT += " SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED; \n";
                myT += "SELECT A.*\n";
                myT += "FROM TP_Fix_setm A\n";
                myT += "WHERE (1=1)\n";
                cmd.CommandText = myT;
                cmd.CommandType = CommandType.Text;
                cmd.Connection = cn;
                cmd.CommandTimeout = General.PublicVariable.CommandTimeout_Reports;
                adap.SelectCommand = cmd;
                adap.Fill(myDT);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                if (cn.State == ConnectionState.Open)
                {
                    cn.Close();
                }
            }
            return myDT;
        }

        /// <summary>
        /// Returns every row of the TP_Fix_ft lookup, in no fixed order. The same open, fill and
        /// close pattern applies, so a failure yields an empty table and a message box.
        /// </summary>
        public DataTable TP_Fix_ft()
        {
            DataTable myDT = new DataTable();
            SqlConnection cn = new SqlConnection();
            try
            {
                SqlDataAdapter adap = new SqlDataAdapter();
                cn.ConnectionString = General.PublicVariable.CnStringERP;
                cn.Open();
                SqlCommand cmd = new SqlCommand();
                string myT = "";
                myT += " SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED; \n";
                myT += "SELECT A.*\n";
                myT += "FROM TP_Fix_ft A\n";
                myT += "WHERE (1=1)\n";
                cmd.CommandText = myT;
                cmd.CommandType = CommandType.Text;
                cmd.Connection = cn;
                cmd.CommandTimeout = General.PublicVariable.CommandTimeout_Reports;
                adap.SelectCommand = cmd;
                adap.Fill(myDT);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                if (cn.State == ConnectionState.Open)
                {
                    cn.Close();
                }
            }
            return myDT;
        }

        /// <summary>
        /// Returns every row of the TP_Fix_pmt lookup, in no fixed order.
        /// </summary>
        public DataTable TP_Fix_pmt()
        {
            DataTable myDT = new DataTable();
            SqlConnection cn = new SqlConnection();
            try
            {
                SqlDataAdapter adap = new SqlDataAdapter();
                cn.ConnectionString = General.PublicVariable.CnStringERP;
                cn.Open();
                SqlCommand cmd = new SqlCommand();
                string myT = "";
                myT += " SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED; \n";
                myT += "SELECT A.*\n";
                myT += "FROM TP_Fix_pmt A\n";
                myT += "WHERE (1=1)\n";
                cmd.CommandText = myT;
                cmd.CommandType = CommandType.Text;
                cmd.Connection = cn;
                cmd.CommandTimeout = General.PublicVariable.CommandTimeout_Reports;
                adap.SelectCommand = cmd;
                adap.Fill(myDT);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                if (cn.State == ConnectionState.Open)
                {
                    cn.Close();
                }
            }
            return myDT;
        }

        /// <summary>
        /// Searches the active currencies of one company. The search text is split into words. A
        /// currency matches only if each word appears somewhere in its RowID, alphabetic code,
        /// numeric code, Persian name or English name. Empty search text returns every active
        /// currency of the company, ordered by RowID.
        /// </summary>
        public DataTable GN_Currencies(
            long GN_Company_ID_,
            string SearchValue_)
        {
            DataTable myDT = new DataTable();
            SqlConnection cn = new SqlConnection();
            try
            {
                SqlDataAdapter adap = new SqlDataAdapter();
                cn.ConnectionString = General.PublicVariable.CnStringERP;
                cn.Open();
                SqlCommand cmd = new SqlCommand();
                // A null SearchValue_ makes Trim throw. The exception is caught below, so the
                // caller gets an empty table and a message box. After the helper runs, the text is
                // split on single spaces into the words used for the LIKE clauses.
                SearchValue_ = SearchValue_.Trim();
                SearchValue_ = Validating.GetRemoveExtraBlank(SearchValue_);
                string[] MySplitText_All = SearchValue_.Split(' ');
                string myT = "";
                myT += " SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED; \n";
                myT += "SELECT A.RowID\n";
                myT += ",A.ISO_4217_AlphabeticCode\n";
                myT += ",A.ISO_4217_NumericCode\n";
                myT += ",A.CurrencyName_FA\n";
                myT += ",A.CurrencyName_EN\n";
                myT += "FROM GN_Currencies A\n";
                myT += "WHERE (1=1)\n";
                myT += "AND (A.IsActive = 'True')\n";
                myT += "AND (A.GN_Company_ID = @GN_Company_ID)\n";
                // Each word adds its own AND group, so all words must match, but each may match a
                // different column. For example, "us 840" needs "us" in one column and "840" in
                // another, which a row with code USD and numeric code 840 satisfies.
                if (SearchValue_.Trim().Length > 0)
                {
                    for (int i = 0; i < MySplitText_All.Length; i++)
                    {
                        myT += "AND ( \n";
                        // RowID is cast to text so it can be searched with LIKE. This makes a word
                        // like "12" also match RowIDs 112 or 120.
                        myT += "(CAST(A.RowID AS NVARCHAR(50))  LIKE '%' + @SearchValue" + i + " + '%')\n";
                        // Each word sits between % wildcards as it stands, so a % or _ typed by
                        // the user keeps its LIKE wildcard meaning.
                        myT += "OR (A.ISO_4217_AlphabeticCode LIKE N'%' + @SearchValue" + i + " + '%')\n";
                        myT += "OR (A.ISO_4217_NumericCode LIKE N'%' + @SearchValue" + i + " + '%')\n";
                        myT += "OR (A.CurrencyName_FA LIKE N'%' + @SearchValue" + i + " + '%')\n";
                        myT += "OR (A.CurrencyName_EN LIKE N'%' + @SearchValue" + i + " + '%')\n";
                        myT += ") \n";
                    }
                }
                myT += "ORDER BY A.RowID ASC\n";
                cmd.CommandText = myT;
                cmd.CommandType = CommandType.Text;
                cmd.Connection = cn;
                cmd.CommandTimeout = General.PublicVariable.CommandTimeout_Reports;
                cmd.Parameters.AddWithValue("@GN_Company_ID", GN_Company_ID_);
                // Parameters are added for every split element whether or not the search clause
                // was built. Splitting an empty string gives one empty element, so @SearchValue0
                // is still added even though the text then never refers to it.
                for (int i = 0; i < MySplitText_All.Length; i++)
                {
                    cmd.Parameters.AddWithValue("@SearchValue" + i, MySplitText_All[i]);
                }
                adap.SelectCommand = cmd;
                adap.Fill(myDT);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                if (cn.State == ConnectionState.Open)
                {
                    cn.Close();
                }
            }
            return myDT;
        }

        /// <summary>
        /// Fetches every column of one currency by RowID. No IsActive or company filter applies, so
        /// a currency already referenced by a line can be read even after it has been deactivated.
        /// </summary>
        public DataTable GN_Currencies_By_RowID(long Row_ID_)
        {
            DataTable myDT = new DataTable();
            SqlConnection cn = new SqlConnection();
            try
            {
                SqlDataAdapter adap = new SqlDataAdapter();
                cn.ConnectionString = General.PublicVariable.CnStringERP;
                cn.Open();
                SqlCommand cmd = new SqlCommand();
                string myT = "";
                myT += " SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED; \n";
                myT += "SELECT A.*\n";
                myT += "FROM GN_Currencies A\n";
                myT += "WHERE (1 = 1)\n";
                myT += "AND (A.RowID = @RowID)\n";
                cmd.CommandText = myT;
                cmd.CommandType = CommandType.Text;
                cmd.Connection = cn;
                cmd.CommandTimeout = General.PublicVariable.CommandTimeout_Reports;
                cmd.Parameters.AddWithValue("@RowID", Row_ID_);
                adap.SelectCommand = cmd;
                adap.Fill(myDT);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                if (cn.State == ConnectionState.Open)
                {
                    cn.Close();
                }
            }
            return myDT;
        }

        /// <summary>
        /// Sums TaxPayer_vop over all lines of one invoice header. SUM ignores NULL values, so
        /// lines holding 10, NULL and 5 give 15. It returns NULL when no line exists or every value
        /// is NULL. That NULL reaches the helper as DBNull, with decimal.Zero passed as the
        /// fallback.
        /// </summary>
        public decimal Get_SL_InvoiceD_Sum_TaxPayer_vop(
            long SL_InvoiceH_ID_)
        {
            // rstValue_ stays zero when an exception occurs before the assignment, so a failed
            // query and a zero total return the same value.
            decimal rstValue_ = decimal.Zero;
            SqlConnection myConn = new SqlConnection();
            try
            {
                myConn.ConnectionString = General.PublicVariable.CnStringERP;
                myConn.Open();
                SqlCommand cmd = new SqlCommand();
                string myS = "";
                myS += " SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED; \n";
                myS += "SELECT SUM(A.TaxPayer_vop)\n";
                myS += "FROM SL_InvoiceD A\n";
                myS += "WHERE (1 = 1)\n";
                myS += "AND (A.SL_InvoiceH_ID = @SL_InvoiceH_ID)\n";
                cmd.CommandText = myS;
                cmd.CommandType = CommandType.Text;
                cmd.Connection = myConn;
                cmd.CommandTimeout = General.PublicVariable.CommandTimeout_Reports;
                cmd.Parameters.AddWithValue("@SL_InvoiceH_ID", SL_InvoiceH_ID_);
                // ExecuteScalar returns the first column of the first row. An aggregate with no
                // GROUP BY always yields exactly one row, so only the NULL case above needs the
                // fallback.
                rstValue_ = Validating.GetNumericValue(
                    cmd.ExecuteScalar(),decimal.Zero);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                if (myConn.State == ConnectionState.Open)
                {
                    myConn.Close();
                }
            }
            return rstValue_;
        }

        /// <summary>
        /// This is the return counterpart of the vop sum: it adds TaxPayer_vop over the lines of
        /// one return header, with the same NULL and failure handling.
        /// </summary>
        public decimal Get_SL_InvoiceReturnD_Sum_TaxPayer_vop(
            long SL_InvoiceReturnH_ID_)
        {
            decimal rstValue_ = decimal.Zero;
            SqlConnection myConn = new SqlConnection();
            try
            {
                myConn.ConnectionString = General.PublicVariable.CnStringERP;
                myConn.Open();
                SqlCommand cmd = new SqlCommand();
                string myS = "";
                myS += " SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED; \n";
                myS += "SELECT SUM(A.TaxPayer_vop)\n";
                myS += "FROM SL_InvoiceReturnD A\n";
                myS += "WHERE (1 = 1)\n";
                myS += "AND (A.SL_InvoiceReturnH_ID = @SL_InvoiceReturnH_ID)\n";
                cmd.CommandText = myS;
                cmd.CommandType = CommandType.Text;
                cmd.Connection = myConn;
                cmd.CommandTimeout = General.PublicVariable.CommandTimeout_Reports;
                cmd.Parameters.AddWithValue("@SL_InvoiceReturnH_ID", SL_InvoiceReturnH_ID_);
                rstValue_ = Validating.GetNumericValue(
                    cmd.ExecuteScalar(), decimal.Zero);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                if (myConn.State == ConnectionState.Open)
                {
                    myConn.Close();
                }
            }
            return rstValue_;
        }

        /// <summary>
        /// Sums TaxPayer_nw over the lines of one invoice header. NULL values are skipped, and an
        /// all-NULL or empty set yields SQL NULL, which goes to the helper with a zero fallback.
        /// </summary>
        public decimal Get_SL_InvoiceD_Sum_TaxPayer_nw(
        long SL_InvoiceH_ID_)
        {
            decimal rstValue_ = decimal.Zero;
            SqlConnection myConn = new SqlConnection();
            try
            {
                myConn.ConnectionString = General.PublicVariable.CnStringERP;
                myConn.Open();
                SqlCommand cmd = new SqlCommand();
                string myS = "";
                myS += " SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED; \n";
                myS += "SELECT SUM(A.TaxPayer_nw)\n";
                myS += "FROM SL_InvoiceD A\n";
                myS += "WHERE (1 = 1)\n";
                myS += "AND (A.SL_InvoiceH_ID = @SL_InvoiceH_ID)\n";
                cmd.CommandText = myS;
                cmd.CommandType = CommandType.Text;
                cmd.Connection = myConn;
                cmd.CommandTimeout = General.PublicVariable.CommandTimeout_Reports;
                cmd.Parameters.AddWithValue("@SL_InvoiceH_ID", SL_InvoiceH_ID_);
                rstValue_ = Validating.GetNumericValue(
                    cmd.ExecuteScalar(), decimal.Zero);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                if (myConn.State == ConnectionState.Open)
                {
                    myConn.Close();
                }
            }
            return rstValue_;
        }

        /// <summary>
        /// Sums TaxPayer_nw over the lines of one return header. The start value stays zero if the
        /// query throws.
        /// </summary>
        public decimal Get_SL_InvoiceReturnD_Sum_TaxPayer_nw(
            long SL_InvoiceReturnH_ID_)
        {
            decimal rstValue_ = decimal.Zero;
            SqlConnection myConn = new SqlConnection();
            try
            {
                myConn.ConnectionString = General.PublicVariable.CnStringERP;
                myConn.Open();
                SqlCommand cmd = new SqlCommand();
                string myS = "";
                myS += " SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED; \n";
                myS += "SELECT SUM(A.TaxPayer_nw)\n";
                myS += "FROM SL_InvoiceReturnD A\n";
                myS += "WHERE (1 = 1)\n";
                myS += "AND (A.SL_InvoiceReturnH_ID = @SL_InvoiceReturnH_ID)\n";
                cmd.CommandText = myS;
                cmd.CommandType = CommandType.Text;
                cmd.Connection = myConn;
                cmd.CommandTimeout = General.PublicVariable.CommandTimeout_Reports;
                cmd.Parameters.AddWithValue("@SL_InvoiceReturnH_ID", SL_InvoiceReturnH_ID_);
                rstValue_ = Validating.GetNumericValue(
                    cmd.ExecuteScalar(), decimal.Zero);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                if (myConn.State == ConnectionState.Open)
                {
                    myConn.Close();
                }
            }
            return rstValue_;
        }

        /// <summary>
        /// Sums TaxPayer_ssrv over the lines of one invoice header, in the same way as the vop and
        /// nw sums.
        /// </summary>
        public decimal Get_SL_InvoiceD_Sum_TaxPayer_ssrv(
            long SL_InvoiceH_ID_)
        {
            decimal rstValue_ = decimal.Zero;
            SqlConnection myConn = new SqlConnection();
            try
            {
                myConn.ConnectionString = General.PublicVariable.CnStringERP;
                myConn.Open();
                SqlCommand cmd = new SqlCommand();
                string myS = "";
                myS += " SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED; \n";
                myS += "SELECT SUM(A.TaxPayer_ssrv)\n";
                myS += "FROM SL_InvoiceD A\n";
                myS += "WHERE (1 = 1)\n";
                myS += "AND (A.SL_InvoiceH_ID = @SL_InvoiceH_ID)\n";
                cmd.CommandText = myS;
                cmd.CommandType = CommandType.Text;
                cmd.Connection = myConn;
                cmd.CommandTimeout = General.PublicVariable.CommandTimeout_Reports;
                cmd.Parameters.AddWithValue("@SL_InvoiceH_ID", SL_InvoiceH_ID_);
                rstValue_ = Validating.GetNumericValue(
                    cmd.ExecuteScalar(), decimal.Zero);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                if (myConn.State == ConnectionState.Open)
                {
                    myConn.Close();
                }
            }
            return rstValue_;
        }

        /// <summary>
        /// Sums TaxPayer_ssrv over the lines of one return header. A header with no lines yields
        /// SQL NULL, which reaches the helper with decimal.Zero as the fallback.
        /// </summary>
        public decimal Get_SL_InvoiceReturnD_Sum_TaxPayer_ssrv(
            long SL_InvoiceReturnH_ID_)
        {
            decimal rstValue_ = decimal.Zero;
            SqlConnection myConn = new SqlConnection();
            try
            {
                myConn.ConnectionString = General.PublicVariable.CnStringERP;
                myConn.Open();
                SqlCommand cmd = new SqlCommand();
                string myS = "";
                myS += " SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED; \n";
                myS += "SELECT SUM(A.TaxPayer_ssrv)\n";
                myS += "FROM SL_InvoiceReturnD A\n";
                myS += "WHERE (1 = 1)\n";
                myS += "AND (A.SL_InvoiceReturnH_ID = @SL_InvoiceReturnH_ID)\n";
                cmd.CommandText = myS;
                cmd.CommandType = CommandType.Text;
                cmd.Connection = myConn;
                cmd.CommandTimeout = General.PublicVariable.CommandTimeout_Reports;
                cmd.Parameters.AddWithValue("@SL_InvoiceReturnH_ID", SL_InvoiceReturnH_ID_);
                rstValue_ = Validating.GetNumericValue(
                    cmd.ExecuteScalar(), decimal.Zero);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                if (myConn.State == ConnectionState.Open)
                {
                    myConn.Close();
                }
            }
            return rstValue_;
        }

        /// <summary>
        /// Sums TaxPayer_sscv over the lines of one invoice header. Together with the other sum
        /// methods, each call opens its own connection, so reading several totals means several
        /// separate round trips.
        /// </summary>
        public decimal Get_SL_InvoiceD_Sum_TaxPayer_sscv(
        long SL_InvoiceH_ID_)
        {
            decimal rstValue_ = decimal.Zero;
            SqlConnection myConn = new SqlConnection();
            try
            {
                myConn.ConnectionString = General.PublicVariable.CnStringERP;
                myConn.Open();
                SqlCommand cmd = new SqlCommand();
                string myS = "";
                myS += " SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED; \n";
                myS += "SELECT SUM(A.TaxPayer_sscv)\n";
                myS += "FROM SL_InvoiceD A\n";
                myS += "WHERE (1 = 1)\n";
                myS += "AND (A.SL_InvoiceH_ID = @SL_InvoiceH_ID)\n";
                cmd.CommandText = myS;
                cmd.CommandType = CommandType.Text;
                cmd.Connection = myConn;
                cmd.CommandTimeout = General.PublicVariable.CommandTimeout_Reports;
                cmd.Parameters.AddWithValue("@SL_InvoiceH_ID", SL_InvoiceH_ID_);
                rstValue_ = Validating.GetNumericValue(
                    cmd.ExecuteScalar(), decimal.Zero);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                if (myConn.State == ConnectionState.Open)
                {
                    myConn.Close();
                }
            }
            return rstValue_;
        }

        /// <summary>
        /// Sums TaxPayer_sscv over the lines of one return header, with the same NULL and failure
        /// behaviour as the other sums.
        /// </summary>
        public decimal Get_SL_InvoiceReturnD_Sum_TaxPayer_sscv(
        long SL_InvoiceReturnH_ID_)
        {
            decimal rstValue_ = decimal.Zero;
            SqlConnection myConn = new SqlConnection();
            try
            {
                myConn.ConnectionString = General.PublicVariable.CnStringERP;
                myConn.Open();
                SqlCommand cmd = new SqlCommand();
                string myS = "";
                myS += " SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED; \n";
                myS += "SELECT SUM(A.TaxPayer_sscv)\n";
                myS += "FROM SL_InvoiceReturnD A\n";
                myS += "WHERE (1 = 1)\n";
                myS += "AND (A.SL_InvoiceReturnH_ID = @SL_InvoiceReturnH_ID)\n";
                cmd.CommandText = myS;
                cmd.CommandType = CommandType.Text;
                cmd.Connection = myConn;
                cmd.CommandTimeout = General.PublicVariable.CommandTimeout_Reports;
                cmd.Parameters.AddWithValue("@SL_InvoiceReturnH_ID", SL_InvoiceReturnH_ID_);
                rstValue_ = Validating.GetNumericValue(
                    cmd.ExecuteScalar(), decimal.Zero);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                if (myConn.State == ConnectionState.Open)
                {
                    myConn.Close();
                }
            }
            return rstValue_;
        }

        /// <summary>
        /// Looks up which invoice header a line belongs to. The start value of -1 survives only if
        /// an exception occurs before the assignment. An unknown line ID gives no row, so the
        /// result is whatever the helper returns for null with a zero fallback. The decimal is then
        /// cast to long, which truncates toward zero and is exact for whole IDs.
        /// </summary>
        public long Get_SL_InvoiceH_ID_By_SL_InvoiceD_ID(
        long SL_InvoiceD_ID_)
        {
            long rstValue_ = -1;
            SqlConnection myConn = new SqlConnection();
            try
            {
                myConn.ConnectionString = General.PublicVariable.CnStringERP;
                myConn.Open();
                SqlCommand cmd = new SqlCommand();
                string myS = "";
                myS += " SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED; \n";
                myS += "SELECT A.SL_InvoiceH_ID \n";
                myS += "FROM SL_InvoiceD A\n";
                myS += "WHERE (1 = 1)\n";
                myS += "AND (A.RowID = @SL_InvoiceD_ID)\n";
                cmd.CommandText = myS;
                cmd.CommandType = CommandType.Text;
                cmd.Connection = myConn;
                cmd.CommandTimeout = General.PublicVariable.CommandTimeout_Reports;
                cmd.Parameters.AddWithValue("@SL_InvoiceD_ID", SL_InvoiceD_ID_);
                rstValue_ = (long)Validating.GetNumericValue(
                    cmd.ExecuteScalar(), decimal.Zero);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                if (myConn.State == ConnectionState.Open)
                {
                    myConn.Close();
                }
            }
            return rstValue_;
        }

        /// <summary>
        /// This is the return-line counterpart: it finds the return header of one return line, with
        /// the same -1 start value and zero fallback.
        /// </summary>
        public long Get_SL_InvoiceReturnH_ID_By_SL_InvoiceReturnD_ID(
        long SL_InvoiceReturnD_ID_)
        {
            long rstValue_ = -1;
            SqlConnection myConn = new SqlConnection();
            try
            {
                myConn.ConnectionString = General.PublicVariable.CnStringERP;
                myConn.Open();
                SqlCommand cmd = new SqlCommand();
                string myS = "";
                myS += " SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED; \n";
                myS += "SELECT A.SL_InvoiceReturnH_ID \n";
                myS += "FROM SL_InvoiceReturnD A\n";
                myS += "WHERE (1 = 1)\n";
                myS += "AND (A.RowID = @SL_InvoiceReturnD_ID)\n";
                cmd.CommandText = myS;
                cmd.CommandType = CommandType.Text;
                cmd.Connection = myConn;
                cmd.CommandTimeout = General.PublicVariable.CommandTimeout_Reports;
                cmd.Parameters.AddWithValue("@SL_InvoiceReturnD_ID", SL_InvoiceReturnD_ID_);
                rstValue_ = (long)Validating.GetNumericValue(
                    cmd.ExecuteScalar(), decimal.Zero);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                if (myConn.State == ConnectionState.Open)
                {
                    myConn.Close();
                }
            }
            return rstValue_;
        }

        /// <summary>
        /// Returns every send-status row. Their RowID values are the values the list queries
        /// compare against TP_Fix_SendStatus_ID_, and their captions are what those queries show as
        /// TP_Fix_SendStatus_ID_N.
        /// </summary>
        public DataTable TP_Fix_SendStatus()
        {
            DataTable myDT = new DataTable();
            SqlConnection cn = new SqlConnection();
            try
            {
                SqlDataAdapter adap = new SqlDataAdapter();
                cn.ConnectionString = General.PublicVariable.CnStringERP;
                cn.Open();
                SqlCommand cmd = new SqlCommand();
                string myT = "";
                myT += " SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED; \n";
                myT += "SELECT A.*\n";
                myT += "FROM TP_Fix_SendStatus A\n";
                myT += "WHERE (1=1)\n";
                cmd.CommandText = myT;
                cmd.CommandType = CommandType.Text;
                cmd.Connection = cn;
                cmd.CommandTimeout = General.PublicVariable.CommandTimeout_Reports;
                adap.SelectCommand = cmd;
                adap.Fill(myDT);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                if (cn.State == ConnectionState.Open)
                {
                    cn.Close();
                }
            }
            return myDT;
        }

        /// <summary>
        /// Reads EXE_Version from the app-setting row whose RowID is 1, whichever company is in
        /// use. The helper is given "" as the fallback for a missing row or NULL value. The start
        /// value "" is also kept when the query throws.
        /// </summary>
        public string Get_GN_AppSetting_EXE_Version()
        {
            string rstValue_ = "";
            SqlConnection myConn = new SqlConnection();
            try
            {
                myConn.ConnectionString = General.PublicVariable.CnStringERP;
                myConn.Open();
                SqlCommand cmd = new SqlCommand();
                string myS = "";
                myS += " SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED; \n";
                myS += "SELECT A.EXE_Version\n";
                myS += "FROM GN_AppSetting A\n";
                myS += "WHERE (1 = 1)\n";
                // The row is fixed at RowID 1, not chosen by company, so this version value is
                // shared by every company in the database.
                myS += "AND (A.RowID = 1)\n";
                cmd.CommandText = myS;
                cmd.CommandType = CommandType.Text;
                cmd.Connection = myConn;
                cmd.CommandTimeout = General.PublicVariable.CommandTimeout_Reports;
                rstValue_ = Validating.GetStringValue(cmd.ExecuteScalar(),"");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                if (myConn.State == ConnectionState.Open)
                {
                    myConn.Close();
                }
            }
            return rstValue_;
        }


        /// <summary>
        /// Reads EXE_Version_BriveTraPayerSys from the same fixed app-setting row (RowID 1), with
        /// "" as the fallback and as the value after an exception.
        /// </summary>
        public string Get_GN_AppSetting_EXE_Version_BriveTraPayerSys()
        {
            string rstValue_ = "";
            SqlConnection myConn = new SqlConnection();
            try
            {
                myConn.ConnectionString = General.PublicVariable.CnStringERP;
                myConn.Open();
                SqlCommand cmd = new SqlCommand();
                string myS = "";
                myS += " SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED; \n";
                myS += "SELECT A.EXE_Version_BriveTraPayerSys\n";
                myS += "FROM GN_AppSetting A\n";
                myS += "WHERE (1 = 1)\n";
                myS += "AND (A.RowID = 1)\n";
                cmd.CommandText = myS;
                cmd.CommandType = CommandType.Text;
                cmd.Connection = myConn;
                cmd.CommandTimeout = General.PublicVariable.CommandTimeout_Reports;
                rstValue_ = Validating.GetStringValue(cmd.ExecuteScalar(), "");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                if (myConn.State == ConnectionState.Open)
                {
                    myConn.Close();
                }
            }
            return rstValue_;
        }

        /// <summary>
        /// Finds the RowID of an active user whose login name and password both match. Each input
        /// is compared in seven forms: as typed and as the six variants produced by the Validating
        /// Farsi and Arabic helpers. The name and password groups are checked independently, so a
        /// name matching in one form and a password matching in another still succeed.
        /// </summary>
        public long Get_SC_UserInfo_RowID(string UserLoginName_,
            string UserLoginPassword_)
        {
            long rstValue_ = -1;
            SqlConnection myConn = new SqlConnection();
            try
            {
                myConn.ConnectionString = General.PublicVariable.CnStringERP;
                myConn.Open();
                SqlCommand cmd = new SqlCommand();
                string myS = "";
                myS += " SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED; \n";
                myS += "SELECT A.RowID\n";
                myS += "FROM SC_UserInfo A\n";
                myS += "WHERE (1 = 1)\n";
                // Only rows with IsActive = 1 are considered, so a deactivated user gets no match
                // even when the name and password are right.
                myS += "AND (A.IsActive = 1)\n";
                // N'' + @p + '' evaluates to the parameter's value unchanged. If a helper produced
                // NULL, the concatenation would be NULL and that alternative could not match,
                // leaving the other alternatives to decide.
                myS += "and ((A.UserLoginName = N'' + @UserLoginName + '') \n";
                myS += "or (A.UserLoginName = N'' + @UserLoginName_Farsi + '')\n";
                myS += "or (A.UserLoginName = N'' + @UserLoginName_Farsi2 + '')\n";
                myS += "or (A.UserLoginName = N'' + @UserLoginName_Farsi3 + '')\n";
                myS += "or (A.UserLoginName = N'' + @UserLoginName_Arabic + '')\n";
                myS += "or (A.UserLoginName = N'' + @UserLoginName_Arabic2 + '')\n";
                myS += "or (A.UserLoginName = N'' + @UserLoginName_Arabic3 + ''))\n";
                myS += "and ((A.UserLoginPassword = N'' + @UserLoginPassword + '')\n";
                myS += "or (A.UserLoginPassword = N'' + @UserLoginPassword_Farsi + '')\n";
                myS += "or (A.UserLoginPassword = N'' + @UserLoginPassword_Farsi2 + '')\n";
                myS += "or (A.UserLoginPassword = N'' + @UserLoginPassword_Farsi3 + '')\n";
                myS += "or (A.UserLoginPassword = N'' + @UserLoginPassword_Arabic + '')\n";
                myS += "or (A.UserLoginPassword = N'' + @UserLoginPassword_Arabic2 + '')\n";
                myS += "or (A.UserLoginPassword = N'' + @UserLoginPassword_Arabic3 + ''))\n";
                myS += "\n";
                cmd.CommandText = myS;
                cmd.CommandType = CommandType.Text;
                cmd.Connection = myConn;
                cmd.CommandTimeout = General.PublicVariable.CommandTimeout_Reports;
                cmd.Parameters.AddWithValue("@UserLoginName", UserLoginName_);
                cmd.Parameters.AddWithValue("@UserLoginName_Farsi", Validating.GetFarsi(UserLoginName_));
                cmd.Parameters.AddWithValue("@UserLoginName_Farsi2", Validating.GetFarsi2(UserLoginName_));
                cmd.Parameters.AddWithValue("@UserLoginName_Farsi3", Validating.GetFarsi3(UserLoginName_));
                cmd.Parameters.AddWithValue("@UserLoginName_Arabic", Validating.GetArabic(UserLoginName_));
                cmd.Parameters.AddWithValue("@UserLoginName_Arabic2", Validating.GetArabic2(UserLoginName_));
                cmd.Parameters.AddWithValue("@UserLoginName_Arabic3", Validating.GetArabic3(UserLoginName_));
                cmd.Parameters.AddWithValue("@UserLoginPassword", UserLoginPassword_);
                cmd.Parameters.AddWithValue("@UserLoginPassword_Farsi", Validating.GetFarsi(UserLoginPassword_));
                cmd.Parameters.AddWithValue("@UserLoginPassword_Farsi2", Validating.GetFarsi2(UserLoginPassword_));
                cmd.Parameters.AddWithValue("@UserLoginPassword_Farsi3", Validating.GetFarsi3(UserLoginPassword_));
                cmd.Parameters.AddWithValue("@UserLoginPassword_Arabic", Validating.GetArabic(UserLoginPassword_));
                cmd.Parameters.AddWithValue("@UserLoginPassword_Arabic2", Validating.GetArabic2(UserLoginPassword_));
                cmd.Parameters.AddWithValue("@UserLoginPassword_Arabic3", Validating.GetArabic3(UserLoginPassword_));
                // ExecuteScalar takes the RowID of the first row returned. With no ORDER BY, which
                // user wins when several active rows match is not fixed. -1 is both the starting
                // value, kept after an exception, and the fallback handed to the helper.
                rstValue_ = (long)Validating.GetNumericValue(
                    cmd.ExecuteScalar(), -1);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                if (myConn.State == ConnectionState.Open)
                {
                    myConn.Close();
                }
            }
            return rstValue_;
        }

        /// <summary>
        /// Reads MemoryID from the app-setting row of one company. If several rows share the
        /// company ID, ExecuteScalar takes the first one returned, and no ORDER BY fixes which. ""
        /// is the fallback and the value after an exception.
        /// </summary>
        public string Get_GN_AppSetting_MemoryID(long GN_Company_ID_)
        {
            string rstValue_ = "";
            SqlConnection myConn = new SqlConnection();
            try
            {
                myConn.ConnectionString = General.PublicVariable.CnStringERP;
                myConn.Open();
                SqlCommand cmd = new SqlCommand();
                string myS = "";
                myS += " SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED; \n";
                myS += "SELECT A.MemoryID\n";
                myS += "FROM GN_AppSetting A\n";
                myS += "WHERE (1 = 1)\n";
                myS += "AND (A.GN_Company_ID = @GN_Company_ID)\n";
                cmd.CommandText = myS;
                cmd.CommandType = CommandType.Text;
                cmd.Connection = myConn;
                cmd.CommandTimeout = General.PublicVariable.CommandTimeout_Reports;
                cmd.Parameters.AddWithValue("@GN_Company_ID",GN_Company_ID_);
                rstValue_ = Validating.GetStringValue(
                    cmd.ExecuteScalar(), "");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                if (myConn.State == ConnectionState.Open)
                {
                    myConn.Close();
                }
            }
            return rstValue_;
        }

        /// <summary>
        /// Reads the PrivateKey column of one company's app-setting row as a string. "" comes back
        /// when the row or value is missing, and after an exception.
        /// </summary>
        public string Get_GN_AppSetting_PrivateKey(long GN_Company_ID_)
        {
            string rstValue_ = "";
            SqlConnection myConn = new SqlConnection();
            try
            {
                myConn.ConnectionString = General.PublicVariable.CnStringERP;
                myConn.Open();
                SqlCommand cmd = new SqlCommand();
                string myS = "";
                myS += " SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED; \n";
                myS += "SELECT A.PrivateKey\n";
                myS += "FROM GN_AppSetting A\n";
                myS += "WHERE (1 = 1)\n";
                myS += "AND (A.GN_Company_ID = @GN_Company_ID)\n";
                cmd.CommandText = myS;
                cmd.CommandType = CommandType.Text;
                cmd.Connection = myConn;
                cmd.CommandTimeout = General.PublicVariable.CommandTimeout_Reports;
                cmd.Parameters.AddWithValue("@GN_Company_ID", GN_Company_ID_);
                rstValue_ = Validating.GetStringValue(
                    cmd.ExecuteScalar(), "");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                if (myConn.State == ConnectionState.Open)
                {
                    myConn.Close();
                }
            }
            return rstValue_;
        }

        /// <summary>
        /// Reads PrivateKeyFileName for one company, with the same first-row and "" fallback
        /// behaviour as the other setting getters.
        /// </summary>
        public string Get_GN_AppSetting_PrivateKeyFileName(long GN_Company_ID_)
        {
            string rstValue_ = "";
            SqlConnection myConn = new SqlConnection();
            try
            {
                myConn.ConnectionString = General.PublicVariable.CnStringERP;
                myConn.Open();
                SqlCommand cmd = new SqlCommand();
                string myS = "";
                myS += " SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED; \n";
                myS += "SELECT A.PrivateKeyFileName\n";
                myS += "FROM GN_AppSetting A\n";
                myS += "WHERE (1 = 1)\n";
                myS += "AND (A.GN_Company_ID = @GN_Company_ID)\n";
                cmd.CommandText = myS;
                cmd.CommandType = CommandType.Text;
                cmd.Connection = myConn;
                cmd.CommandTimeout = General.PublicVariable.CommandTimeout_Reports;
                cmd.Parameters.AddWithValue("@GN_Company_ID", GN_Company_ID_);
                rstValue_ = Validating.GetStringValue(
                    cmd.ExecuteScalar(), "");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                if (myConn.State == ConnectionState.Open)
                {
                    myConn.Close();
                }
            }
            return rstValue_;
        }

        /// <summary>
        /// Reads BaseUrl for one company's app-setting row. "" stands for a missing row, a NULL
        /// value or a failed query.
        /// </summary>
        public string Get_GN_AppSetting_BaseUrl(long GN_Company_ID_)
        {
            string rstValue_ = "";
            SqlConnection myConn = new SqlConnection();
            try
            {
                myConn.ConnectionString = General.PublicVariable.CnStringERP;
                myConn.Open();
                SqlCommand cmd = new SqlCommand();
                string myS = "";
                myS += " SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED; \n";
                myS += "SELECT A.BaseUrl\n";
                myS += "FROM GN_AppSetting A\n";
                myS += "WHERE (1 = 1)\n";
                myS += "AND (A.GN_Company_ID = @GN_Company_ID)\n";
                cmd.CommandText = myS;
                cmd.CommandType = CommandType.Text;
                cmd.Connection = myConn;
                cmd.CommandTimeout = General.PublicVariable.CommandTimeout_Reports;
                cmd.Parameters.AddWithValue("@GN_Company_ID", GN_Company_ID_);
                rstValue_ = Validating.GetStringValue(
                    cmd.ExecuteScalar(), "");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                if (myConn.State == ConnectionState.Open)
                {
                    myConn.Close();
                }
            }
            return rstValue_;
        }


        /// <summary>
        /// Reads PrivateKeyReadingMode for one company as an int. Two defaults are involved. The
        /// start value 0 is kept only when an exception prevents the assignment, while -1 is the
        /// fallback handed to the helper for a missing row or NULL. The decimal result is cast to
        /// int, which truncates toward zero.
        /// </summary>
        public int Get_GN_AppSetting_PrivateKeyReadingMode(long GN_Company_ID_)
        {
            int rstValue_ = 0;
            SqlConnection myConn = new SqlConnection();
            try
            {
                myConn.ConnectionString = General.PublicVariable.CnStringERP;
                myConn.Open();
                SqlCommand cmd = new SqlCommand();
                string myS = "";
                myS += " SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED; \n";
                myS += "SELECT A.PrivateKeyReadingMode\n";
                myS += "FROM GN_AppSetting A\n";
                myS += "WHERE (1 = 1)\n";
                myS += "AND (A.GN_Company_ID = @GN_Company_ID)\n";
                cmd.CommandText = myS;
                cmd.CommandType = CommandType.Text;
                cmd.Connection = myConn;
                cmd.CommandTimeout = General.PublicVariable.CommandTimeout_Reports;
                cmd.Parameters.AddWithValue("@GN_Company_ID", GN_Company_ID_);
                rstValue_ = (int)Validating.GetNumericValue(
                    cmd.ExecuteScalar(), -1);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                if (myConn.State == ConnectionState.Open)
                {
                    myConn.Close();
                }
            }
            return rstValue_;
        }

       /// <summary>
       /// Reads TotalPrice of one invoice line by RowID. The column name is unqualified, which
       /// works because only A is in the FROM clause. zero is the fallback and the value after an
       /// exception.
       /// </summary>
       public decimal Get_SL_InvoiceD_TotalPrice(
            long RowID_)
        {
            decimal rstValue_ = decimal.Zero;
            SqlConnection myConn = new SqlConnection();
            try
            {
                myConn.ConnectionString = General.PublicVariable.CnStringERP;
                myConn.Open();
                SqlCommand cmd = new SqlCommand();
                string myS = "";
                myS += " SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED; \n";
                myS += "SELECT TotalPrice\n";
                myS += "FROM SL_InvoiceD A\n";
                myS += "WHERE (1 = 1)\n";
                myS += "AND (A.RowID = @RowID)\n";
                cmd.CommandText = myS;
                cmd.CommandType = CommandType.Text;
                cmd.Connection = myConn;
                cmd.CommandTimeout = General.PublicVariable.CommandTimeout_Reports;
                cmd.Parameters.AddWithValue("@RowID", RowID_);
                rstValue_ = Validating.GetNumericValue(
                    cmd.ExecuteScalar(), decimal.Zero);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                if (myConn.State == ConnectionState.Open)
                {
                    myConn.Close();
                }
            }
            return rstValue_;
        }





       /// <summary>
       /// Reads TaxPercent of one invoice line by RowID. A missing line and a line stored with 0
       /// both come back as zero through the fallback.
       /// </summary>
       public decimal Get_SL_InvoiceD_TaxPercent(
        long RowID_)
        {
            decimal rstValue_ = decimal.Zero;
            SqlConnection myConn = new SqlConnection();
            try
            {
                myConn.ConnectionString = General.PublicVariable.CnStringERP;
                myConn.Open();
                SqlCommand cmd = new SqlCommand();
                string myS = "";
                myS += " SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED; \n";
                myS += "SELECT TaxPercent\n";
                myS += "FROM SL_InvoiceD A\n";
                myS += "WHERE (1 = 1)\n";
                myS += "AND (A.RowID = @RowID)\n";
                cmd.CommandText = myS;
                cmd.CommandType = CommandType.Text;
                cmd.Connection = myConn;
                cmd.CommandTimeout = General.PublicVariable.CommandTimeout_Reports;
                cmd.Parameters.AddWithValue("@RowID", RowID_);
                rstValue_ = Validating.GetNumericValue(
                    cmd.ExecuteScalar(), decimal.Zero);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                if (myConn.State == ConnectionState.Open)
                {
                    myConn.Close();
                }
            }
            return rstValue_;
        }

    }
}
