/*
 * Persists sales-invoice and sales-return data to the WhDocH header table, the WhDocD line table
 * and AppSettings through one SqlConnection and SqlTransaction that the caller owns. Each method
 * builds one parameterized UPDATE, or runs supplied text, and reports a bool; any exception
 * message goes into PublicVariable.LastErr_ instead of being thrown. Two calculation methods read
 * a document through Reports, derive line amounts, write them line by line through the
 * single-column updaters, then write summed or derived header figures. The cash-share calculation
 * reads columns the tax calculation writes. Nothing here commits or rolls back.
 */
using FendebexLibrary;
using BriveTra.General;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace BriveTra.DBLayer.POS
{
    /// <summary>
    /// Its only state is the connection and transaction pair, and every command it creates is bound
    /// to that pair. Before any method runs, the connection must be open, and if the connection has
    /// a pending transaction, that transaction must be set here too. The methods never open, close,
    /// commit or roll back either object.
    /// </summary>
    class Operations
    {

        #region *  SqlTransaction  *

        /// <summary>
        /// Attached to every SqlCommand built here. ADO.NET refuses to execute a command on a
        /// connection with a pending local transaction unless the command carries that same
        /// transaction, so this must be the transaction begun on _connection.
        /// </summary>
        private SqlTransaction _transaction;
        /// <summary>
        /// Plain pass-through to _transaction. Setting it between calls moves all later commands
        /// onto the new transaction. Leaving it null, on a connection without a pending
        /// transaction, runs each statement on its own in SQL Server's autocommit mode.
        /// </summary>
        public SqlTransaction transaction
        {
            get { return _transaction; }
            set { _transaction = value; }
        }

        #endregion  


        #region *  SqlConnection  *

        /// <summary>
        /// Connection that every command runs on. It is only read here, never opened or disposed,
        /// so its lifetime belongs to the caller.
        /// </summary>
        private SqlConnection _connection;
        /// <summary>
        /// Plain pass-through to _connection, so a caller can build an instance with the default
        /// constructor and assign the connection afterwards.
        /// </summary>
        public SqlConnection connection
        {
            get { return _connection; }
            set { _connection = value; }
        }

        #endregion  


        /// <summary>
        /// Leaves both connection and transaction null. Any command executed before they are
        /// assigned fails, because a SqlCommand without a connection cannot execute. That failure
        /// comes back as false, with the message in LastErr_.
        /// </summary>
        public Operations()
        {

        }


        /// <summary>
        /// Takes the transaction first and the connection second. Both are stored as references, so
        /// the caller keeps ownership and must keep the connection open for as long as this object
        /// issues commands.
        /// </summary>
        public Operations(SqlTransaction sqlTransaction, SqlConnection sqlConnection)
        {
            _transaction = sqlTransaction;
            _connection = sqlConnection;
        }


        /// <summary>
        /// Executes arbitrary statement text, with no parameters, on the shared connection and
        /// transaction, so any values must already be part of the text. Returns true when
        /// ExecuteNonQuery completes, whatever the number of affected rows, and false when anything
        /// throws.
        /// </summary>
        public bool RunSqlCommand(string CommandText_)
        {
            // Starts false so that only a completed execution flips it. Every path that skips the
            // assignment, including the catch, reports failure; the updaters below follow the same
            // rule.
            bool Resalt_ = false;
            try
            {
                SqlCommand command = new SqlCommand();
                command.Connection = _connection;
                command.Transaction = _transaction;
                command.CommandText = CommandText_;
                command.CommandType = CommandType.Text;
                // Uses the shared timeout from PublicVariable. For SqlCommand a value of 0 means
                // no limit. An expired timeout throws and is caught below like any other error.
                command.CommandTimeout = PublicVariable.CommandTimeout_Execute;
                // The affected-row count is discarded, so a statement that changes nothing still
                // counts as success.
                command.ExecuteNonQuery();
                Resalt_ = true;
            }
            catch (Exception ex)
            {
                // Only the message is kept, not the exception object. LastErr_ is one shared slot
                // that every method in this class writes on failure, so a later failure replaces
                // this message.
                PublicVariable.LastErr_ = ex.Message;
            }
            return Resalt_;
        }


        /// <summary>
        /// Writes the tax-payer settings for one company into AppSettings in a single statement, so
        /// either all six columns change or none do. The reading mode is sent as an int and every
        /// other setting as a string.
        /// </summary>
        public bool Update_AppSettings(long Company_ID_,
                                        string UniqueIdentifierOfTaxMemory_,
                                        string TaxPayersSystemPrivateKey_,
                                        string TaxPayersSystemBaseUrl_,
                                        int TaxPayersSystemPrivateKeyReadingMode_,
                                        string TaxPayersSystemPrivateKeyFileName_,
                                        string TaxPayersSystemEconomicCode_)
        {
            bool Resalt_ = false;
            try
            {
                #region *  SqlCommand  *

                String SqlStatement = "";
                SqlStatement += "UPDATE AppSettings\n";
                SqlStatement += "SET UniqueIdentifierOfTaxMemory = @UniqueIdentifierOfTaxMemory\n";
                SqlStatement += ",TaxPayersSystemPrivateKey = @TaxPayersSystemPrivateKey\n";
                SqlStatement += ",TaxPayersSystemPrivateKeyFileName = @TaxPayersSystemPrivateKeyFileName\n";
                SqlStatement += ",TaxPayersSystemPrivateKeyReadingMode = @TaxPayersSystemPrivateKeyReadingMode\n";
                SqlStatement += ",TaxPayersSystemBaseUrl = @TaxPayersSystemBaseUrl\n";
                SqlStatement += ",TaxPayersSystemEconomicCode = @TaxPayersSystemEconomicCode\n";
                // The filter is on Company_ID alone, so every AppSettings row with that id gets
                // the same values. When no row matches, nothing changes and the method still
                // returns true.
                SqlStatement += "WHERE (Company_ID = @Company_ID)\n";

                SqlCommand command = new SqlCommand();
                command.Connection = _connection;
                command.Transaction = _transaction;
                command.CommandText = SqlStatement;
                command.CommandType = CommandType.Text;
                command.CommandTimeout = PublicVariable.CommandTimeout_Execute;
                // SqlClient binds parameters by name for text commands, so the order of the
                // AddWithValue calls need not follow the SET list. Each name must, however, match
                // its placeholder exactly.
                command.Parameters.AddWithValue("@Company_ID", Company_ID_);
                command.Parameters.AddWithValue("@UniqueIdentifierOfTaxMemory", UniqueIdentifierOfTaxMemory_);
                // AddWithValue infers the SQL type from the .NET type, so these strings go as
                // nvarchar values. A null string becomes a parameter with no value, which SQL
                // Server reports as not supplied, so the update fails and returns false.
                command.Parameters.AddWithValue("@TaxPayersSystemPrivateKey", TaxPayersSystemPrivateKey_);
                command.Parameters.AddWithValue("@TaxPayersSystemBaseUrl", TaxPayersSystemBaseUrl_);
                command.Parameters.AddWithValue("@TaxPayersSystemPrivateKeyFileName", TaxPayersSystemPrivateKeyFileName_);
                command.Parameters.AddWithValue("@TaxPayersSystemPrivateKeyReadingMode", TaxPayersSystemPrivateKeyReadingMode_);
                command.Parameters.AddWithValue("@TaxPayersSystemEconomicCode", TaxPayersSystemEconomicCode_);
                command.ExecuteNonQuery();
                Resalt_ = true;

                #endregion
            }
            catch (Exception ex)
            {
                PublicVariable.LastErr_ = ex.Message;
            }
            return Resalt_;
        }




        /// <summary>
        /// محاسبه و بروزرسانی مبالغ مالیاتی ردیف های سند فروش یا برگشت فروش
        /// و بروزرسانی جمع این مبالغ در سرفصل سند
        /// </summary>
        /// <param name="RowID_"></param>
        /// <returns></returns>
        public bool Calc_and_Update_SL_Invoice_OR_SL_InvoiceReturn_TaxPayer_tvam(long RowID_)
        {


            // Recomputes every line of one sales or sales-return document and rewrites both the
            // line and the header tax-payer amounts. Returns true only if every line update and
            // all six header updates succeed. On the first false it jumps to Op_Finish, with
            // LastErr_ already set by that updater. An exception from the Reports reads or from
            // the arithmetic ends up in the catch instead. Writes made before a failure are not
            // undone here, so the caller's transaction decides whether they stay.
            bool Resalt_ = false;
            try
            {

                // Reads go through a new Reports instance built without this object's connection
                // or transaction. Only the writes below use _connection and _transaction.
                Reports Rp_ = new Reports();
                // Only the first row of the header result is used, for the tax-payer pattern and
                // the document type.
                DataTable dt_WhDocH = Rp_.WhDocH(RowID_);
                // Each line row must carry the columns indexed below. Asking a DataRow for a
                // column name it lacks throws, which makes the whole method return false.
                DataTable dt_WhDocD = Rp_.WhDocD_For_TaxPayer(RowID_);
                // The SL_Invoice start value survives only when the header table is empty.
                // Otherwise the header's Fix_WhDocType2_ID replaces it, with 0 given to
                // GetNumericValue as the fallback.
                int WhDocType_ID_ = Fixed.WhDocType.SL_Invoice;
                // Stays 0 when there is no header row. The pattern chain below compares it against
                // the Fixed.TaxPayer_Inp values; when none matches, the net, tax and total of
                // every line stay 0 and are written as 0.
                int Fix_TP_inp_ID_ = 0;
                // Header totals are accumulated across lines and written once after the loop. They
                // start at 0, so a document with no lines gets all six header totals written as 0.
                decimal TaxPayer_tprdis_ = 0;
                decimal TaxPayer_tdis_ = 0;
                decimal TaxPayer_adis_ = 0;
                decimal TaxPayer_tvam_ = 0;
                decimal TaxPayer_todam_ = 0;
                decimal TaxPayer_tbill_ = 0;
                if (dt_WhDocH.Rows.Count > 0)
                {
                    // TP_Fix_inp_ID is the pattern column that Update_WhDocH stores. It picks
                    // which formula branch every line of this document goes through.
                    Fix_TP_inp_ID_ = (int)Validating.GetNumericValue(dt_WhDocH.Rows[0]["TP_Fix_inp_ID"], 0);
                    WhDocType_ID_ = (int)Validating.GetNumericValue(dt_WhDocH.Rows[0]["Fix_WhDocType2_ID"], 0);
                }
                // One pass per line: read the inputs, compute gross, discount, net, tax and total
                // in that order, write five line columns, then add to the header totals. The
                // per-line locals are declared inside the loop body, so no value carries over from
                // one line to the next.
                for (int k = 0; k < dt_WhDocD.Rows.Count; k++)
                {
                    long WhDocD_RowID_ = -1;
                    decimal WhDocD_Output_ = 0;
                    int Fix_DiscountType_ID = 1;
                    decimal WhDocD_Discount_Percent_ = 0;
                    decimal WhDocD_Discount_DiscountPrice_ = 0;
                    decimal WhDocD_TaxPercent_ = 0;
                    decimal WhDocD_TotalPriceAfterDiscount_ = 0;
                    decimal WhDocD_TaxPrice_ = 0;
                    decimal WhDocD_TotalPrice_ = 0;
                    decimal WhDocD_UnitPrice_ = 0;
                    decimal WhDocD_TotalPriceBeforDiscount = 0;

                    decimal TaxPayer_tcpbs_ = 0;
                    decimal TaxPayer_odam_ = 0;
                    decimal TaxPayer_olam_ = 0;
                    decimal TaxPayer_ssrv_ = 0;

                    // Key used by the five per-line updates below. The computed amounts are
                    // written back to exactly this WhDocD row.
                    WhDocD_RowID_ = Convert.ToInt64(Validating.GetNumericValue(dt_WhDocD.Rows[k]["RowID"], 0));


                    // The quantity comes from InputValue for a return and from OutputValue for a
                    // sale. Any other document type leaves the quantity at 0, which makes the
                    // gross, and every amount built from it, 0.
                    if (WhDocType_ID_ == Fixed.WhDocType.SL_InvoiceReturn)   // بابت برگشت فروش
                    {
                        WhDocD_Output_ = Validating.GetNumericValue(dt_WhDocD.Rows[k]["InputValue"], 0);
                    }
                    else if (WhDocType_ID_ == Fixed.WhDocType.SL_Invoice) // بابت فروش
                    {
                        WhDocD_Output_ = Validating.GetNumericValue(dt_WhDocD.Rows[k]["OutputValue"], 0);
                    }



                    // The percent is read for every line but used only when the discount type is
                    // 1. The type is read with 1 as its fallback, which is the percent-based rule.
                    WhDocD_Discount_Percent_ = Validating.GetNumericValue(dt_WhDocD.Rows[k]["DiscountPercent"], 0);
                    Fix_DiscountType_ID= Convert.ToInt32(Validating.GetNumericValue(dt_WhDocD.Rows[k]["Fix_DiscountType_ID"], 1));

                    WhDocD_TaxPercent_ = Validating.GetNumericValue(dt_WhDocD.Rows[k]["TaxPercent"], 0);
                    WhDocD_UnitPrice_ = Validating.GetNumericValue(dt_WhDocD.Rows[k]["UnitPrice"], 0);

                    // The gross line amount is quantity times unit price, passed through the
                    // cutoff helper; for example, 3 units at 1000 give 3000. This cut value, not
                    // the raw product, is the base for a percent discount and is what gets written
                    // as TaxPayer_prdis.
                    WhDocD_TotalPriceBeforDiscount = WhDocD_Output_ * WhDocD_UnitPrice_;
                    WhDocD_TotalPriceBeforDiscount = Common.CutOff_Decimlas_As_Decimal(WhDocD_TotalPriceBeforDiscount, false);

                    WhDocD_Discount_DiscountPrice_ = 0;
                    // Type 1 derives the discount from the percent: 3000 at 10 percent gives 300.
                    // Type 2 takes the stored DiscountPrice as is, which is the column
                    // Update_WhDocD_DiscountPrice sets. Any other type leaves the discount at 0.
                    if (Fix_DiscountType_ID==1)
                    {
                        WhDocD_Discount_DiscountPrice_ = WhDocD_TotalPriceBeforDiscount * (WhDocD_Discount_Percent_ / 100);
                    }
                    else if (Fix_DiscountType_ID==2)
                    {
                        WhDocD_Discount_DiscountPrice_= Validating.GetNumericValue(dt_WhDocD.Rows[k]["DiscountPrice"], 0);
                    }

                    // Cut once here, after either rule, so the same discount figure feeds the net
                    // amount, the TaxPayer_dis column and the header discount total.
                    WhDocD_Discount_DiscountPrice_ = Common.CutOff_Decimlas_As_Decimal(WhDocD_Discount_DiscountPrice_, false);

                    // These four come from the line's stored tax-payer columns, the ones
                    // Update_WhDocD writes. tcpbs is used only by the Surface pattern and ssrv
                    // only by Service. odam and olam are added to the total by every listed
                    // pattern except Buyback.
                    TaxPayer_tcpbs_= Validating.GetNumericValue(dt_WhDocD.Rows[k]["TaxPayer_tcpbs"], 0);
                    TaxPayer_odam_ = Validating.GetNumericValue(dt_WhDocD.Rows[k]["TaxPayer_odam"], 0);
                    TaxPayer_olam_ = Validating.GetNumericValue(dt_WhDocD.Rows[k]["TaxPayer_olam"], 0);
                    TaxPayer_ssrv_ = Validating.GetNumericValue(dt_WhDocD.Rows[k]["TaxPayer_ssrv"], 0);

                    

                    // Worked line, which every pattern except Surface, Buyback and Service
                    // follows. Gross 3000 minus discount 300 gives a net of 2700. At 10 percent
                    // tax that is 270. With odam 0 and olam 50, the total is 2700 + 270 + 0 + 50 =
                    // 3020. Each intermediate is cut before the next step uses it.
                    if (Fix_TP_inp_ID_ == Fixed.TaxPayer_Inp.None)   //    غیر قابل اعمال
                    {
                        #region *  Fixed.TaxPayer_Inp.None  *

                        WhDocD_TotalPriceAfterDiscount_ = WhDocD_TotalPriceBeforDiscount - WhDocD_Discount_DiscountPrice_;
                        WhDocD_TotalPriceAfterDiscount_ = Common.CutOff_Decimlas_As_Decimal(WhDocD_TotalPriceAfterDiscount_, false);

                        WhDocD_TaxPrice_ = WhDocD_TotalPriceAfterDiscount_ * WhDocD_TaxPercent_ / 100;
                        WhDocD_TaxPrice_ = Common.CutOff_Decimlas_As_Decimal(WhDocD_TaxPrice_, false);

                        WhDocD_TotalPrice_ = WhDocD_TotalPriceAfterDiscount_ + WhDocD_TaxPrice_ + TaxPayer_odam_ + TaxPayer_olam_;
                        WhDocD_TotalPrice_ = Common.CutOff_Decimlas_As_Decimal(WhDocD_TotalPrice_, false);
                        #endregion

                    }
                    else if (Fix_TP_inp_ID_ == Fixed.TaxPayer_Inp.Normal)     //   عادی
                    {
                        #region *  Fixed.TaxPayer_Inp.Normal  *

                        // Same steps and same result as the None pattern: for the sample line, net
                        // 2700, tax 270, total 3020.
                        WhDocD_TotalPriceAfterDiscount_ = WhDocD_TotalPriceBeforDiscount - WhDocD_Discount_DiscountPrice_;
                        WhDocD_TotalPriceAfterDiscount_ = Common.CutOff_Decimlas_As_Decimal(WhDocD_TotalPriceAfterDiscount_, false);

                        WhDocD_TaxPrice_ = WhDocD_TotalPriceAfterDiscount_ * WhDocD_TaxPercent_ / 100;
                        WhDocD_TaxPrice_ = Common.CutOff_Decimlas_As_Decimal(WhDocD_TaxPrice_, false);

                        WhDocD_TotalPrice_ = WhDocD_TotalPriceAfterDiscount_ + WhDocD_TaxPrice_ + TaxPayer_odam_ + TaxPayer_olam_;
                        WhDocD_TotalPrice_ = Common.CutOff_Decimlas_As_Decimal(WhDocD_TotalPrice_, false);
                        #endregion

                    }
                    else if (Fix_TP_inp_ID_ == Fixed.TaxPayer_Inp.Commission)  //   کمیسیون
                    {
                        #region *  Fixed.TaxPayer_Inp.Commission  *

                        // Commission follows the common path unchanged: net from gross minus
                        // discount, tax on the net, total with odam and olam.
                        WhDocD_TotalPriceAfterDiscount_ = WhDocD_TotalPriceBeforDiscount - WhDocD_Discount_DiscountPrice_;
                        WhDocD_TotalPriceAfterDiscount_ = Common.CutOff_Decimlas_As_Decimal(WhDocD_TotalPriceAfterDiscount_, false);

                        WhDocD_TaxPrice_ = WhDocD_TotalPriceAfterDiscount_ * WhDocD_TaxPercent_ / 100;
                        WhDocD_TaxPrice_ = Common.CutOff_Decimlas_As_Decimal(WhDocD_TaxPrice_, false);

                        WhDocD_TotalPrice_ = WhDocD_TotalPriceAfterDiscount_ + WhDocD_TaxPrice_ + TaxPayer_odam_ + TaxPayer_olam_;
                        WhDocD_TotalPrice_ = Common.CutOff_Decimlas_As_Decimal(WhDocD_TotalPrice_, false);
                        #endregion

                    }
                    else if (Fix_TP_inp_ID_ == Fixed.TaxPayer_Inp.Surface)  //  مبادله غیر مجاز (مشارکت در خدمت)
                    {
                        #region *  Fixed.TaxPayer_Inp.Surface  *
                        // Surface adds tcpbs into the net before subtracting the discount. Gross
                        // 3000, tcpbs 500 and discount 300 give a net of 3200.
                        WhDocD_TotalPriceAfterDiscount_ = WhDocD_TotalPriceBeforDiscount+ TaxPayer_tcpbs_ - WhDocD_Discount_DiscountPrice_; // با کسر تخفیف
                        WhDocD_TotalPriceAfterDiscount_ = Common.CutOff_Decimlas_As_Decimal(WhDocD_TotalPriceAfterDiscount_, false);

                        // The tax has two parts: a fixed 10 percent of tcpbs, plus the line's own
                        // TaxPercent of the net. Because the net already contains tcpbs, tcpbs
                        // also enters the second part. With tcpbs 500 and net 3200 at 9 percent,
                        // the tax is 50 + 288 = 338.
                        WhDocD_TaxPrice_ = (TaxPayer_tcpbs_ * 10) / 100 + (WhDocD_TotalPriceAfterDiscount_ * WhDocD_TaxPercent_ / 100);
                        WhDocD_TaxPrice_ = Common.CutOff_Decimlas_As_Decimal(WhDocD_TaxPrice_, false);

                        // The total is then 3200 + 338 plus odam and olam, cut once. The net
                        // written to TaxPayer_adis for this pattern includes tcpbs.
                        WhDocD_TotalPrice_ = WhDocD_TotalPriceAfterDiscount_ + WhDocD_TaxPrice_ + TaxPayer_odam_ + TaxPayer_olam_;
                        WhDocD_TotalPrice_ = Common.CutOff_Decimlas_As_Decimal(WhDocD_TotalPrice_, false);
                        #endregion

                    }
                    else if (Fix_TP_inp_ID_ == Fixed.TaxPayer_Inp.Prize)  //   فروش جایزه
                    {
                        #region *  Fixed.TaxPayer_Inp.Prize  *

                        // Prize uses the common formulas, so a line's net, tax and total match
                        // what the None pattern would give.
                        WhDocD_TotalPriceAfterDiscount_ = WhDocD_TotalPriceBeforDiscount - WhDocD_Discount_DiscountPrice_;
                        WhDocD_TotalPriceAfterDiscount_ = Common.CutOff_Decimlas_As_Decimal(WhDocD_TotalPriceAfterDiscount_, false);

                        WhDocD_TaxPrice_ = WhDocD_TotalPriceAfterDiscount_ * WhDocD_TaxPercent_ / 100;
                        WhDocD_TaxPrice_ = Common.CutOff_Decimlas_As_Decimal(WhDocD_TaxPrice_, false);

                        WhDocD_TotalPrice_ = WhDocD_TotalPriceAfterDiscount_ + WhDocD_TaxPrice_ + TaxPayer_odam_ + TaxPayer_olam_;
                        WhDocD_TotalPrice_ = Common.CutOff_Decimlas_As_Decimal(WhDocD_TotalPrice_, false);
                        #endregion

                    }
                    else if (Fix_TP_inp_ID_ == Fixed.TaxPayer_Inp.Discount)  //   کسر از عمل کرد (تخفیف)
                    {
                        #region *  Fixed.TaxPayer_Inp.Discount  *

                        // The Discount pattern also follows the common path. The discount here is
                        // the line discount computed above; this branch does not add a separate
                        // one.
                        WhDocD_TotalPriceAfterDiscount_ = WhDocD_TotalPriceBeforDiscount - WhDocD_Discount_DiscountPrice_;
                        WhDocD_TotalPriceAfterDiscount_ = Common.CutOff_Decimlas_As_Decimal(WhDocD_TotalPriceAfterDiscount_, false);

                        WhDocD_TaxPrice_ = WhDocD_TotalPriceAfterDiscount_ * WhDocD_TaxPercent_ / 100;
                        WhDocD_TaxPrice_ = Common.CutOff_Decimlas_As_Decimal(WhDocD_TaxPrice_, false);

                        WhDocD_TotalPrice_ = WhDocD_TotalPriceAfterDiscount_ + WhDocD_TaxPrice_ + TaxPayer_odam_ + TaxPayer_olam_;
                        WhDocD_TotalPrice_ = Common.CutOff_Decimlas_As_Decimal(WhDocD_TotalPrice_, false);
                        #endregion

                    }
                    else if (Fix_TP_inp_ID_ == Fixed.TaxPayer_Inp.Buyback) // فروش با ارزش افزوده صفر به فرودگاه
                    {
                        #region *  Fixed.TaxPayer_Inp.Buyback  *

                        // Buyback still computes the net as usual and writes it to TaxPayer_adis,
                        // but neither the tax nor the total is built from it.
                        WhDocD_TotalPriceAfterDiscount_ = WhDocD_TotalPriceBeforDiscount - WhDocD_Discount_DiscountPrice_;
                        WhDocD_TotalPriceAfterDiscount_ = Common.CutOff_Decimlas_As_Decimal(WhDocD_TotalPriceAfterDiscount_, false);

                        // The tax is TaxPercent of the unit price alone, not of quantity times
                        // price. A unit price of 1000 at 9 percent gives 90, whatever the quantity
                        // or discount.
                        WhDocD_TaxPrice_ = WhDocD_UnitPrice_ * WhDocD_TaxPercent_ / 100;
                        WhDocD_TaxPrice_ = Common.CutOff_Decimlas_As_Decimal(WhDocD_TaxPrice_, false);

                        // The total is unit price plus that tax, 1000 + 90 = 1090, without odam or
                        // olam. The line's odam and olam still enter the header's todam total
                        // below.
                        WhDocD_TotalPrice_ = WhDocD_UnitPrice_ + WhDocD_TaxPrice_;
                        WhDocD_TotalPrice_ = Common.CutOff_Decimlas_As_Decimal(WhDocD_TotalPrice_, false);
                        #endregion

                    }
                    else if (Fix_TP_inp_ID_ == Fixed.TaxPayer_Inp.Service) // خدمات
                    {
                        #region *  Fixed.TaxPayer_Inp.Service  *

                        // Service computes the net and its tax the same way as the common path,
                        // and the net is still written to TaxPayer_adis.
                        WhDocD_TotalPriceAfterDiscount_ = WhDocD_TotalPriceBeforDiscount - WhDocD_Discount_DiscountPrice_;
                        WhDocD_TotalPriceAfterDiscount_ = Common.CutOff_Decimlas_As_Decimal(WhDocD_TotalPriceAfterDiscount_, false);

                        WhDocD_TaxPrice_ = WhDocD_TotalPriceAfterDiscount_ * WhDocD_TaxPercent_ / 100;
                        WhDocD_TaxPrice_ = Common.CutOff_Decimlas_As_Decimal(WhDocD_TaxPrice_, false);

                        // The total is built on the stored ssrv instead of the net: ssrv 2000, tax
                        // 270, odam 0 and olam 50 give 2320. The discount therefore reaches the
                        // total only through the tax.
                        WhDocD_TotalPrice_ = TaxPayer_ssrv_ + WhDocD_TaxPrice_ + TaxPayer_odam_ + TaxPayer_olam_;
                        WhDocD_TotalPrice_ = Common.CutOff_Decimlas_As_Decimal(WhDocD_TotalPrice_, false);
                        #endregion

                    }
                    else if (Fix_TP_inp_ID_ == Fixed.TaxPayer_Inp.VAT_zero_aircraft_Parts) // فروش با ارزش افزوده صفر (قطعات هواپیما)
                    {
                        #region *  Fixed.TaxPayer_Inp.VAT_zero_aircraft_Parts  *

                        // The zero-VAT parts pattern applies TaxPercent like the common path. Any
                        // zero result comes only from a 0 TaxPercent on the line, not from this
                        // branch.
                        WhDocD_TotalPriceAfterDiscount_ = WhDocD_TotalPriceBeforDiscount - WhDocD_Discount_DiscountPrice_;
                        WhDocD_TotalPriceAfterDiscount_ = Common.CutOff_Decimlas_As_Decimal(WhDocD_TotalPriceAfterDiscount_, false);

                        WhDocD_TaxPrice_ = WhDocD_TotalPriceAfterDiscount_ * WhDocD_TaxPercent_ / 100;
                        WhDocD_TaxPrice_ = Common.CutOff_Decimlas_As_Decimal(WhDocD_TaxPrice_, false);

                        WhDocD_TotalPrice_ = WhDocD_TotalPriceAfterDiscount_ + WhDocD_TaxPrice_ + TaxPayer_odam_ + TaxPayer_olam_;
                        WhDocD_TotalPrice_ = Common.CutOff_Decimlas_As_Decimal(WhDocD_TotalPrice_, false);
                        #endregion

                    }
                    else if (Fix_TP_inp_ID_ == Fixed.TaxPayer_Inp.Consignment) // فروش امانی
                    {
                        #region *  Fixed.TaxPayer_Inp.Consignment  *

                        // Consignment uses the common formulas. This is the last listed pattern;
                        // no else branch follows, so an unmatched pattern leaves the net, tax and
                        // total at 0.
                        WhDocD_TotalPriceAfterDiscount_ = WhDocD_TotalPriceBeforDiscount - WhDocD_Discount_DiscountPrice_;
                        WhDocD_TotalPriceAfterDiscount_ = Common.CutOff_Decimlas_As_Decimal(WhDocD_TotalPriceAfterDiscount_, false);

                        WhDocD_TaxPrice_ = WhDocD_TotalPriceAfterDiscount_ * WhDocD_TaxPercent_ / 100;
                        WhDocD_TaxPrice_ = Common.CutOff_Decimlas_As_Decimal(WhDocD_TaxPrice_, false);

                        WhDocD_TotalPrice_ = WhDocD_TotalPriceAfterDiscount_ + WhDocD_TaxPrice_ + TaxPayer_odam_ + TaxPayer_olam_;
                        WhDocD_TotalPrice_ = Common.CutOff_Decimlas_As_Decimal(WhDocD_TotalPrice_, false);
                        #endregion

                    }


                    // Five line columns are written in this order, each as its own UPDATE: prdis
                    // from the gross, dis from the discount, adis from the net, vam from the tax
                    // and tsstam from the total. A false return skips the header writes and leaves
                    // earlier lines, and any earlier columns of this line, already written.
                    if (!Update_SL_InvoiceD_OR_SL_InvoiceReturnD_TaxPayer_TaxPayer_prdis(WhDocD_RowID_, WhDocD_TotalPriceBeforDiscount))
                    {
                        goto Op_Finish;
                    }

                    if (!Update_SL_InvoiceD_OR_SL_InvoiceReturnD_TaxPayer_TaxPayer_dis(WhDocD_RowID_, WhDocD_Discount_DiscountPrice_))
                    {
                        goto Op_Finish;
                    }

                    if (!Update_SL_InvoiceD_OR_SL_InvoiceReturnD_TaxPayer_TaxPayer_adis(WhDocD_RowID_, WhDocD_TotalPriceAfterDiscount_))
                    {
                        goto Op_Finish;
                    }

                    if (!Update_SL_InvoiceD_OR_SL_InvoiceReturnD_TaxPayer_TaxPayer_vam(WhDocD_RowID_, WhDocD_TaxPrice_))
                    {
                        goto Op_Finish;
                    }

                    if (!Update_SL_InvoiceD_OR_SL_InvoiceReturnD_TaxPayer_TaxPayer_tsstam(WhDocD_RowID_, WhDocD_TotalPrice_))
                    {
                        goto Op_Finish;
                    }


                    // The header totals add the values after their per-line cut, so each of these
                    // totals equals the plain sum of what was just written to the lines.
                    TaxPayer_tvam_ += WhDocD_TaxPrice_;
                    TaxPayer_tbill_ += WhDocD_TotalPrice_;
                    TaxPayer_tprdis_ += WhDocD_TotalPriceBeforDiscount;
                    TaxPayer_tdis_ += WhDocD_Discount_DiscountPrice_;
                    TaxPayer_adis_ += WhDocD_TotalPriceAfterDiscount_;
                    // todam collects odam plus olam from every line, whatever its pattern. That
                    // includes Buyback lines, whose total leaves them out, and lines whose pattern
                    // matched no branch.
                    TaxPayer_todam_+= TaxPayer_odam_ + TaxPayer_olam_;
                }


                // Header columns are written only after every line has succeeded, one UPDATE per
                // column in this order. The sum of line nets goes to the column named
                // TaxPayer_tadis.
                if (!Update_SL_InvoiceH_OR_SL_InvoiceReturnH_TaxPayer_tvam(RowID_, TaxPayer_tvam_))
                {
                    goto Op_Finish;
                }

                if (!Update_SL_InvoiceH_OR_SL_InvoiceReturnH_TaxPayer_tprdis(RowID_, TaxPayer_tprdis_))
                {
                    goto Op_Finish;
                }

                if (!Update_SL_InvoiceH_OR_SL_InvoiceReturnH_TaxPayer_tdis(RowID_, TaxPayer_tdis_))
                {
                    goto Op_Finish;
                }

                if (!Update_SL_InvoiceH_OR_SL_InvoiceReturnH_TaxPayer_tadis(RowID_, TaxPayer_adis_))
                {
                    goto Op_Finish;
                }

                if (!Update_SL_InvoiceH_OR_SL_InvoiceReturnH_TaxPayer_todam(RowID_, TaxPayer_todam_))
                {
                    goto Op_Finish;
                }


                if (!Update_SL_InvoiceH_OR_SL_InvoiceReturnH_TaxPayer_tbill(RowID_, TaxPayer_tbill_))
                {
                    goto Op_Finish;
                }


                // Reached only when every line write and all header writes returned true and
                // nothing threw.
                Resalt_ = true;
            }
            catch (Exception ex)
            {
                // An exception jumps here directly, so some line writes may already have been
                // made, just as with a false return. A failure in the Reports reads also lands
                // here.
                PublicVariable.LastErr_ = ex.Message;
            }
        // Target of every goto above. Leaving the try block this way bypasses the catch, so the
        // LastErr_ message set by the failed updater is the one the caller sees.
        Op_Finish: ;
            return Resalt_;


        }


        /// <summary>
        /// Sets WhDocD.TaxPayer_prdis for one line. Like every single-column updater below, it
        /// binds to the shared connection and transaction and returns true once the UPDATE runs,
        /// even if no row has that RowID. On an exception it stores the message in LastErr_ and
        /// returns false.
        /// </summary>
        public bool Update_SL_InvoiceD_OR_SL_InvoiceReturnD_TaxPayer_TaxPayer_prdis(long RowID_, decimal TaxPayer_prdis_)
        {
            bool Resalt_ = false;

            try
            {

                #region *  SqlCommand  *

                String SqlStatement = "";
                SqlStatement += "UPDATE WhDocD\n";
                SqlStatement += "SET \n";
                SqlStatement += "TaxPayer_prdis = @TaxPayer_prdis\n";
                // Filtering on RowID alone limits the change to the one line whose key the tax
                // calculation read.
                SqlStatement += "WHERE (RowID = @RowID)\n";

                SqlCommand command = new SqlCommand();
                command.Connection = _connection;
                command.Transaction = _transaction;
                command.CommandText = SqlStatement;
                command.CommandType = CommandType.Text;
                command.CommandTimeout = PublicVariable.CommandTimeout_Execute;
                command.Parameters.AddWithValue("@RowID", RowID_);
                command.Parameters.AddWithValue("@TaxPayer_prdis", TaxPayer_prdis_);
                command.ExecuteNonQuery();
                Resalt_ = true;

                #endregion

            }
            catch (Exception ex)
            {
                PublicVariable.LastErr_ = ex.Message;
            }

            return Resalt_;
        }


        /// <summary>
        /// Stores the cut discount amount of one line. The tax calculation calls it second, after
        /// prdis.
        /// </summary>
        public bool Update_SL_InvoiceD_OR_SL_InvoiceReturnD_TaxPayer_TaxPayer_dis(long RowID_, decimal TaxPayer_dis_)
        {
            bool Resalt_ = false;

            try
            {

                #region *  SqlCommand  *

                String SqlStatement = "";
                SqlStatement += "UPDATE WhDocD\n";
                SqlStatement += "SET \n";
                SqlStatement += "TaxPayer_dis = @TaxPayer_dis\n";
                SqlStatement += "WHERE (RowID = @RowID)\n";

                SqlCommand command = new SqlCommand();
                command.Connection = _connection;
                command.Transaction = _transaction;
                command.CommandText = SqlStatement;
                command.CommandType = CommandType.Text;
                command.CommandTimeout = PublicVariable.CommandTimeout_Execute;
                command.Parameters.AddWithValue("@RowID", RowID_);
                command.Parameters.AddWithValue("@TaxPayer_dis", TaxPayer_dis_);
                command.ExecuteNonQuery();
                Resalt_ = true;

                #endregion

            }
            catch (Exception ex)
            {
                PublicVariable.LastErr_ = ex.Message;
            }

            return Resalt_;
        }


        /// <summary>
        /// Stores the line's net after discount, which for the Surface pattern also contains tcpbs.
        /// The cash-share calculation reads this column back as TaxPayer_adis when it spreads cap
        /// over the lines.
        /// </summary>
        public bool Update_SL_InvoiceD_OR_SL_InvoiceReturnD_TaxPayer_TaxPayer_adis(long RowID_, decimal TaxPayer_adis_)
        {
            bool Resalt_ = false;

            try
            {

                #region *  SqlCommand  *

                String SqlStatement = "";
                SqlStatement += "UPDATE WhDocD\n";
                SqlStatement += "SET \n";
                SqlStatement += "TaxPayer_adis = @TaxPayer_adis\n";
                SqlStatement += "WHERE (RowID = @RowID)\n";

                SqlCommand command = new SqlCommand();
                command.Connection = _connection;
                command.Transaction = _transaction;
                command.CommandText = SqlStatement;
                command.CommandType = CommandType.Text;
                command.CommandTimeout = PublicVariable.CommandTimeout_Execute;
                command.Parameters.AddWithValue("@RowID", RowID_);
                command.Parameters.AddWithValue("@TaxPayer_adis", TaxPayer_adis_);
                command.ExecuteNonQuery();
                Resalt_ = true;

                #endregion

            }
            catch (Exception ex)
            {
                PublicVariable.LastErr_ = ex.Message;
            }

            return Resalt_;
        }


        /// <summary>
        /// Stores the line's tax amount. The cash-share calculation later reads it back as
        /// TaxPayer_vam and scales it into vop.
        /// </summary>
        public bool Update_SL_InvoiceD_OR_SL_InvoiceReturnD_TaxPayer_TaxPayer_vam(long RowID_, decimal TaxPayer_vam_)
        {
            bool Resalt_ = false;

            try
            {

                #region *  SqlCommand  *

                String SqlStatement = "";
                SqlStatement += "UPDATE WhDocD\n";
                SqlStatement += "SET \n";
                SqlStatement += "TaxPayer_vam = @TaxPayer_vam\n";
                SqlStatement += "WHERE (RowID = @RowID)\n";

                SqlCommand command = new SqlCommand();
                command.Connection = _connection;
                command.Transaction = _transaction;
                command.CommandText = SqlStatement;
                command.CommandType = CommandType.Text;
                command.CommandTimeout = PublicVariable.CommandTimeout_Execute;
                command.Parameters.AddWithValue("@RowID", RowID_);
                command.Parameters.AddWithValue("@TaxPayer_vam", TaxPayer_vam_);
                command.ExecuteNonQuery();
                Resalt_ = true;

                #endregion

            }
            catch (Exception ex)
            {
                PublicVariable.LastErr_ = ex.Message;
            }

            return Resalt_;
        }


        /// <summary>
        /// Stores the line's total. Update_WhDocD writes the same column from a value the caller
        /// supplies, so whichever of the two runs last determines what stays.
        /// </summary>
        public bool Update_SL_InvoiceD_OR_SL_InvoiceReturnD_TaxPayer_TaxPayer_tsstam(long RowID_, decimal TaxPayer_tsstam_)
        {
            bool Resalt_ = false;

            try
            {

                #region *  SqlCommand  *

                String SqlStatement = "";
                SqlStatement += "UPDATE WhDocD\n";
                SqlStatement += "SET \n";
                SqlStatement += "TaxPayer_tsstam = @TaxPayer_tsstam\n";
                SqlStatement += "WHERE (RowID = @RowID)\n";

                SqlCommand command = new SqlCommand();
                command.Connection = _connection;
                command.Transaction = _transaction;
                command.CommandText = SqlStatement;
                command.CommandType = CommandType.Text;
                command.CommandTimeout = PublicVariable.CommandTimeout_Execute;
                command.Parameters.AddWithValue("@RowID", RowID_);
                command.Parameters.AddWithValue("@TaxPayer_tsstam", TaxPayer_tsstam_);
                command.ExecuteNonQuery();
                Resalt_ = true;

                #endregion

            }
            catch (Exception ex)
            {
                PublicVariable.LastErr_ = ex.Message;
            }

            return Resalt_;
        }


        /// <summary>
        /// Stores a line's cop share. The cash-share calculation cuts the value before passing it
        /// in.
        /// </summary>
        public bool Update_SL_InvoiceD_OR_SL_InvoiceReturnD_TaxPayer_TaxPayer_cop(long RowID_, decimal TaxPayer_cop_)
        {
            bool Resalt_ = false;

            try
            {

                #region *  SqlCommand  *

                String SqlStatement = "";
                SqlStatement += "UPDATE WhDocD\n";
                SqlStatement += "SET \n";
                SqlStatement += "TaxPayer_cop = @TaxPayer_cop\n";
                SqlStatement += "WHERE (RowID = @RowID)\n";

                SqlCommand command = new SqlCommand();
                command.Connection = _connection;
                command.Transaction = _transaction;
                command.CommandText = SqlStatement;
                command.CommandType = CommandType.Text;
                command.CommandTimeout = PublicVariable.CommandTimeout_Execute;
                command.Parameters.AddWithValue("@RowID", RowID_);
                command.Parameters.AddWithValue("@TaxPayer_cop", TaxPayer_cop_);
                command.ExecuteNonQuery();
                Resalt_ = true;

                #endregion

            }
            catch (Exception ex)
            {
                PublicVariable.LastErr_ = ex.Message;
            }

            return Resalt_;
        }
        /// <summary>
        /// Stores a line's vop share. The cash-share calculation writes it right after that line's
        /// cop.
        /// </summary>
        public bool Update_SL_InvoiceD_OR_SL_InvoiceReturnD_TaxPayer_TaxPayer_vop(long RowID_, decimal TaxPayer_vop_)
        {
            bool Resalt_ = false;

            try
            {

                #region *  SqlCommand  *

                String SqlStatement = "";
                SqlStatement += "UPDATE WhDocD\n";
                SqlStatement += "SET \n";
                SqlStatement += "TaxPayer_vop = @TaxPayer_vop\n";
                SqlStatement += "WHERE (RowID = @RowID)\n";

                SqlCommand command = new SqlCommand();
                command.Connection = _connection;
                command.Transaction = _transaction;
                command.CommandText = SqlStatement;
                command.CommandType = CommandType.Text;
                command.CommandTimeout = PublicVariable.CommandTimeout_Execute;
                command.Parameters.AddWithValue("@RowID", RowID_);
                command.Parameters.AddWithValue("@TaxPayer_vop", TaxPayer_vop_);
                command.ExecuteNonQuery();
                Resalt_ = true;

                #endregion

            }
            catch (Exception ex)
            {
                PublicVariable.LastErr_ = ex.Message;
            }

            return Resalt_;
        }
        /// <summary>
        /// Header tax total. The cash-share calculation reads it back as TaxPayer_tvam and uses it
        /// in the cap formula.
        /// </summary>
        public bool Update_SL_InvoiceH_OR_SL_InvoiceReturnH_TaxPayer_tvam(long RowID_, decimal TaxPayer_tvam_)
        {
            bool Resalt_ = false;

            try
            {

                #region *  SqlCommand  *

                String SqlStatement = "";
                SqlStatement += "UPDATE WhDocH\n";
                SqlStatement += "SET \n";
                SqlStatement += "TaxPayer_tvam = @TaxPayer_tvam\n";
                SqlStatement += "WHERE (RowID = @RowID)\n";

                SqlCommand command = new SqlCommand();
                command.Connection = _connection;
                command.Transaction = _transaction;
                command.CommandText = SqlStatement;
                command.CommandType = CommandType.Text;
                command.CommandTimeout = PublicVariable.CommandTimeout_Execute;
                command.Parameters.AddWithValue("@RowID", RowID_);
                command.Parameters.AddWithValue("@TaxPayer_tvam", TaxPayer_tvam_);
                command.ExecuteNonQuery();
                Resalt_ = true;

                #endregion

            }
            catch (Exception ex)
            {
                PublicVariable.LastErr_ = ex.Message;
            }

            return Resalt_;
        }


        /// <summary>
        /// Header sum of the line gross amounts, taken before discount.
        /// </summary>
        public bool Update_SL_InvoiceH_OR_SL_InvoiceReturnH_TaxPayer_tprdis(long RowID_, decimal TaxPayer_tprdis_)
        {
            bool Resalt_ = false;

            try
            {

                #region *  SqlCommand  *

                String SqlStatement = "";
                SqlStatement += "UPDATE WhDocH\n";
                SqlStatement += "SET \n";
                SqlStatement += "TaxPayer_tprdis = @TaxPayer_tprdis\n";
                SqlStatement += "WHERE (RowID = @RowID)\n";

                SqlCommand command = new SqlCommand();
                command.Connection = _connection;
                command.Transaction = _transaction;
                command.CommandText = SqlStatement;
                command.CommandType = CommandType.Text;
                command.CommandTimeout = PublicVariable.CommandTimeout_Execute;
                command.Parameters.AddWithValue("@RowID", RowID_);
                command.Parameters.AddWithValue("@TaxPayer_tprdis", TaxPayer_tprdis_);
                command.ExecuteNonQuery();
                Resalt_ = true;

                #endregion

            }
            catch (Exception ex)
            {
                PublicVariable.LastErr_ = ex.Message;
            }

            return Resalt_;
        }


        /// <summary>
        /// Header sum of the line discounts, each already cut.
        /// </summary>
        public bool Update_SL_InvoiceH_OR_SL_InvoiceReturnH_TaxPayer_tdis(long RowID_, decimal TaxPayer_tdis_)
        {
            bool Resalt_ = false;

            try
            {

                #region *  SqlCommand  *

                String SqlStatement = "";
                SqlStatement += "UPDATE WhDocH\n";
                SqlStatement += "SET \n";
                SqlStatement += "TaxPayer_tdis = @TaxPayer_tdis\n";
                SqlStatement += "WHERE (RowID = @RowID)\n";

                SqlCommand command = new SqlCommand();
                command.Connection = _connection;
                command.Transaction = _transaction;
                command.CommandText = SqlStatement;
                command.CommandType = CommandType.Text;
                command.CommandTimeout = PublicVariable.CommandTimeout_Execute;
                command.Parameters.AddWithValue("@RowID", RowID_);
                command.Parameters.AddWithValue("@TaxPayer_tdis", TaxPayer_tdis_);
                command.ExecuteNonQuery();
                Resalt_ = true;

                #endregion

            }
            catch (Exception ex)
            {
                PublicVariable.LastErr_ = ex.Message;
            }

            return Resalt_;
        }


        /// <summary>
        /// Header sum of the line net amounts. The cash-share calculation uses it as the divisor
        /// when it spreads cap over the lines.
        /// </summary>
        public bool Update_SL_InvoiceH_OR_SL_InvoiceReturnH_TaxPayer_tadis(long RowID_, decimal TaxPayer_tadis_)
        {
            bool Resalt_ = false;

            try
            {

                #region *  SqlCommand  *

                String SqlStatement = "";
                SqlStatement += "UPDATE WhDocH\n";
                SqlStatement += "SET \n";
                SqlStatement += "TaxPayer_tadis = @TaxPayer_tadis\n";
                SqlStatement += "WHERE (RowID = @RowID)\n";

                SqlCommand command = new SqlCommand();
                command.Connection = _connection;
                command.Transaction = _transaction;
                command.CommandText = SqlStatement;
                command.CommandType = CommandType.Text;
                command.CommandTimeout = PublicVariable.CommandTimeout_Execute;
                command.Parameters.AddWithValue("@RowID", RowID_);
                command.Parameters.AddWithValue("@TaxPayer_tadis", TaxPayer_tadis_);
                command.ExecuteNonQuery();
                Resalt_ = true;

                #endregion

            }
            catch (Exception ex)
            {
                PublicVariable.LastErr_ = ex.Message;
            }

            return Resalt_;
        }
        /// <summary>
        /// Header sum of odam plus olam over all lines. The cash-share calculation reads it back
        /// and subtracts it when deriving cap and insp.
        /// </summary>
        public bool Update_SL_InvoiceH_OR_SL_InvoiceReturnH_TaxPayer_todam(long RowID_, decimal TaxPayer_todam_)
        {
            bool Resalt_ = false;

            try
            {

                #region *  SqlCommand  *

                String SqlStatement = "";
                SqlStatement += "UPDATE WhDocH\n";
                SqlStatement += "SET \n";
                SqlStatement += "TaxPayer_todam = @TaxPayer_todam\n";
                SqlStatement += "WHERE (RowID = @RowID)\n";

                SqlCommand command = new SqlCommand();
                command.Connection = _connection;
                command.Transaction = _transaction;
                command.CommandText = SqlStatement;
                command.CommandType = CommandType.Text;
                command.CommandTimeout = PublicVariable.CommandTimeout_Execute;
                command.Parameters.AddWithValue("@RowID", RowID_);
                command.Parameters.AddWithValue("@TaxPayer_todam", TaxPayer_todam_);
                command.ExecuteNonQuery();
                Resalt_ = true;

                #endregion

            }
            catch (Exception ex)
            {
                PublicVariable.LastErr_ = ex.Message;
            }

            return Resalt_;
        }
        /// <summary>
        /// Header sum of the line totals. The cash-share calculation divides the cash amount by
        /// this value.
        /// </summary>
        public bool Update_SL_InvoiceH_OR_SL_InvoiceReturnH_TaxPayer_tbill(long RowID_, decimal TaxPayer_tbill_)
        {
            bool Resalt_ = false;

            try
            {

                #region *  SqlCommand  *

                String SqlStatement = "";
                SqlStatement += "UPDATE WhDocH\n";
                SqlStatement += "SET \n";
                SqlStatement += "TaxPayer_tbill = @TaxPayer_tbill\n";
                SqlStatement += "WHERE (RowID = @RowID)\n";

                SqlCommand command = new SqlCommand();
                command.Connection = _connection;
                command.Transaction = _transaction;
                command.CommandText = SqlStatement;
                command.CommandType = CommandType.Text;
                command.CommandTimeout = PublicVariable.CommandTimeout_Execute;
                command.Parameters.AddWithValue("@RowID", RowID_);
                command.Parameters.AddWithValue("@TaxPayer_tbill", TaxPayer_tbill_);
                command.ExecuteNonQuery();
                Resalt_ = true;

                #endregion

            }
            catch (Exception ex)
            {
                PublicVariable.LastErr_ = ex.Message;
            }

            return Resalt_;
        }

        /// <summary>
        /// به روز کردن شماره منحصر به فرد مالیاتی صورتحساب
        /// </summary>
        /// <param name="RowID_"></param>
        /// <param name="TaxPayer_taxid_"></param>
        /// <returns></returns>
        public bool Update_SL_InvoiceH_OR_SL_InvoiceReturnH_TaxPayer_taxid(long RowID_, string TaxPayer_taxid_)
        {
            // Stores the string as given and replaces any previous value. An empty string is
            // written as empty, not as NULL.
            bool Resalt_ = false;

            try
            {

                #region *  SqlCommand  *

                String SqlStatement = "";
                SqlStatement += "UPDATE WhDocH\n";
                SqlStatement += "SET \n";
                SqlStatement += "TaxPayer_taxid = @TaxPayer_taxid\n";
                SqlStatement += "WHERE (RowID = @RowID)\n";

                SqlCommand command = new SqlCommand();
                command.Connection = _connection;
                command.Transaction = _transaction;
                command.CommandText = SqlStatement;
                command.CommandType = CommandType.Text;
                command.CommandTimeout = PublicVariable.CommandTimeout_Execute;
                command.Parameters.AddWithValue("@RowID", RowID_);
                command.Parameters.AddWithValue("@TaxPayer_taxid", TaxPayer_taxid_);
                command.ExecuteNonQuery();
                Resalt_ = true;

                #endregion

            }
            catch (Exception ex)
            {
                PublicVariable.LastErr_ = ex.Message;
            }

            return Resalt_;
        }



        /// <summary>
        /// به روز کردن شماره داخلی حافظه مالیاتی
        /// </summary>
        /// <param name="RowID_"></param>
        /// <param name="TaxPayer_Inno_"></param>
        /// <returns></returns>
        public bool Update_SL_InvoiceH_OR_SL_InvoiceReturnH_TaxPayer_Inno(long RowID_, string TaxPayer_Inno_)
        {
            // Same single-column pattern with a string value. The column is overwritten on every
            // call; an unknown RowID leaves the table unchanged and still returns true.
            bool Resalt_ = false;

            try
            {

                #region *  SqlCommand  *

                String SqlStatement = "";
                SqlStatement += "UPDATE WhDocH\n";
                SqlStatement += "SET \n";
                SqlStatement += "TaxPayer_Inno = @TaxPayer_Inno\n";
                SqlStatement += "WHERE (RowID = @RowID)\n";

                SqlCommand command = new SqlCommand();
                command.Connection = _connection;
                command.Transaction = _transaction;
                command.CommandText = SqlStatement;
                command.CommandType = CommandType.Text;
                command.CommandTimeout = PublicVariable.CommandTimeout_Execute;
                command.Parameters.AddWithValue("@RowID", RowID_);
                command.Parameters.AddWithValue("@TaxPayer_Inno", TaxPayer_Inno_);
                command.ExecuteNonQuery();
                Resalt_ = true;

                #endregion

            }
            catch (Exception ex)
            {
                PublicVariable.LastErr_ = ex.Message;
            }

            return Resalt_;
        }


        /// <summary>
        /// به روز کردن شماره داخلی سامانه مودیان فروشنده جهت دسترسی به فاکتور از طریق کد پیگیری
        /// </summary>
        /// <param name="RowID_"></param>
        /// <param name="TaxPayer_UID_"></param>
        /// <param name="TaxPayer_ReferenceId_"></param>
        /// <returns></returns>
        public bool Update_SL_InvoiceH_OR_SL_InvoiceReturnH_TaxPayer_ReferenceId(long RowID_, string TaxPayer_UID_, string TaxPayer_ReferenceId_)
        {
            // Writes both identifiers in one statement, so both are stored or neither is. Passing
            // either one as null makes the whole statement fail.
            bool Resalt_ = false;

            try
            {

                #region *  SqlCommand  *

                String SqlStatement = "";
                SqlStatement += "UPDATE WhDocH\n";
                SqlStatement += "SET \n";
                SqlStatement += "TaxPayer_UID = @TaxPayer_UID\n";
                SqlStatement += ",TaxPayer_ReferenceId = @TaxPayer_ReferenceId\n";
                SqlStatement += "WHERE (RowID = @RowID)\n";

                SqlCommand command = new SqlCommand();
                command.Connection = _connection;
                command.Transaction = _transaction;
                command.CommandText = SqlStatement;
                command.CommandType = CommandType.Text;
                command.CommandTimeout = PublicVariable.CommandTimeout_Execute;
                command.Parameters.AddWithValue("@RowID", RowID_);
                command.Parameters.AddWithValue("@TaxPayer_UID", TaxPayer_UID_);
                command.Parameters.AddWithValue("@TaxPayer_ReferenceId", TaxPayer_ReferenceId_);
                command.ExecuteNonQuery();
                Resalt_ = true;

                #endregion

            }
            catch (Exception ex)
            {
                PublicVariable.LastErr_ = ex.Message;
            }

            return Resalt_;
        }
        /// <summary>
        /// Stores a status id as an int. No range is checked here, so any value is written.
        /// </summary>
        public bool Update_SL_InvoiceH_OR_SL_InvoiceReturnH_TP_Fix_SendStatus_ID(long RowID_, int TP_Fix_SendStatus_ID_)
        {
            bool Resalt_ = false;

            try
            {

                #region *  SqlCommand  *

                String SqlStatement = "";
                SqlStatement += "UPDATE WhDocH\n";
                SqlStatement += "SET \n";
                SqlStatement += "TP_Fix_SendStatus_ID = @TP_Fix_SendStatus_ID\n";
                SqlStatement += "WHERE (RowID = @RowID)\n";

                SqlCommand command = new SqlCommand();
                command.Connection = _connection;
                command.Transaction = _transaction;
                command.CommandText = SqlStatement;
                command.CommandType = CommandType.Text;
                command.CommandTimeout = PublicVariable.CommandTimeout_Execute;
                command.Parameters.AddWithValue("@RowID", RowID_);
                command.Parameters.AddWithValue("@TP_Fix_SendStatus_ID", TP_Fix_SendStatus_ID_);
                command.ExecuteNonQuery();
                Resalt_ = true;

                #endregion

            }
            catch (Exception ex)
            {
                PublicVariable.LastErr_ = ex.Message;
            }

            return Resalt_;
        }

        /// <summary>
        /// بروزرسانی لغو شده یا نشده بودن صورتحساب
        /// </summary>
        /// <param name="RowID_"></param>
        /// <param name="TaxPayer_IsRevoked_"></param>
        /// <returns></returns>
        public bool Update_SL_InvoiceH_OR_SL_InvoiceReturnH_TaxPayer_IsRevoked(long RowID_, bool TaxPayer_IsRevoked_)
        {
            // The bool is sent to SQL Server as a bit, 1 for true and 0 for false. Update_WhDocH
            // writes the same column as part of its full header update.
            bool Resalt_ = false;

            try
            {

                #region *  SqlCommand  *

                String SqlStatement = "";
                SqlStatement += "UPDATE WhDocH\n";
                SqlStatement += "SET \n";
                SqlStatement += "TaxPayer_IsRevoked = @TaxPayer_IsRevoked\n";
                SqlStatement += "WHERE (RowID = @RowID)\n";

                SqlCommand command = new SqlCommand();
                command.Connection = _connection;
                command.Transaction = _transaction;
                command.CommandText = SqlStatement;
                command.CommandType = CommandType.Text;
                command.CommandTimeout = PublicVariable.CommandTimeout_Execute;
                command.Parameters.AddWithValue("@RowID", RowID_);
                command.Parameters.AddWithValue("@TaxPayer_IsRevoked", TaxPayer_IsRevoked_);
                command.ExecuteNonQuery();
                Resalt_ = true;

                #endregion

            }
            catch (Exception ex)
            {
                PublicVariable.LastErr_ = ex.Message;
            }

            return Resalt_;
        }
        /// <summary>
        /// Writes the header's tvop column. Update_WhDocH_TaxPayer_tvop issues an identical
        /// statement on the same column; the cash-share calculation calls this one.
        /// </summary>
        public bool Update_SL_InvoiceH_OR_SL_InvoiceReturnH_TaxPayer_tvop(long RowID_, decimal TaxPayer_tvop_)
        {
            bool Resalt_ = false;

            try
            {

                #region *  SqlCommand  *

                String SqlStatement = "";
                SqlStatement += "UPDATE WhDocH\n";
                SqlStatement += "SET \n";
                SqlStatement += "TaxPayer_tvop = @TaxPayer_tvop\n";
                SqlStatement += "WHERE (RowID = @RowID)\n";

                SqlCommand command = new SqlCommand();
                command.Connection = _connection;
                command.Transaction = _transaction;
                command.CommandText = SqlStatement;
                command.CommandType = CommandType.Text;
                command.CommandTimeout = PublicVariable.CommandTimeout_Execute;
                command.Parameters.AddWithValue("@RowID", RowID_);
                command.Parameters.AddWithValue("@TaxPayer_tvop", TaxPayer_tvop_);
                command.ExecuteNonQuery();
                Resalt_ = true;

                #endregion

            }
            catch (Exception ex)
            {
                PublicVariable.LastErr_ = ex.Message;
            }

            return Resalt_;
        }
        /// <summary>
        /// Header cap column, which is also among the columns Update_WhDocH writes. The cash-share
        /// calculation overwrites it with its derived figure.
        /// </summary>
        public bool Update_SL_InvoiceH_OR_SL_InvoiceReturnH_TaxPayer_cap(long RowID_, decimal TaxPayer_cap_)
        {
            bool Resalt_ = false;

            try
            {

                #region *  SqlCommand  *

                String SqlStatement = "";
                SqlStatement += "UPDATE WhDocH\n";
                SqlStatement += "SET \n";
                SqlStatement += "TaxPayer_cap = @TaxPayer_cap\n";
                SqlStatement += "WHERE (RowID = @RowID)\n";

                SqlCommand command = new SqlCommand();
                command.Connection = _connection;
                command.Transaction = _transaction;
                command.CommandText = SqlStatement;
                command.CommandType = CommandType.Text;
                command.CommandTimeout = PublicVariable.CommandTimeout_Execute;
                command.Parameters.AddWithValue("@RowID", RowID_);
                command.Parameters.AddWithValue("@TaxPayer_cap", TaxPayer_cap_);
                command.ExecuteNonQuery();
                Resalt_ = true;

                #endregion

            }
            catch (Exception ex)
            {
                PublicVariable.LastErr_ = ex.Message;
            }

            return Resalt_;
        }
        /// <summary>
        /// Header insp column. It is likewise shared with Update_WhDocH and rewritten by the
        /// cash-share calculation.
        /// </summary>
        public bool Update_SL_InvoiceH_OR_SL_InvoiceReturnH_TaxPayer_insp(long RowID_, decimal TaxPayer_insp_)
        {
            bool Resalt_ = false;

            try
            {

                #region *  SqlCommand  *

                String SqlStatement = "";
                SqlStatement += "UPDATE WhDocH\n";
                SqlStatement += "SET \n";
                SqlStatement += "TaxPayer_insp = @TaxPayer_insp\n";
                SqlStatement += "WHERE (RowID = @RowID)\n";

                SqlCommand command = new SqlCommand();
                command.Connection = _connection;
                command.Transaction = _transaction;
                command.CommandText = SqlStatement;
                command.CommandType = CommandType.Text;
                command.CommandTimeout = PublicVariable.CommandTimeout_Execute;
                command.Parameters.AddWithValue("@RowID", RowID_);
                command.Parameters.AddWithValue("@TaxPayer_insp", TaxPayer_insp_);
                command.ExecuteNonQuery();
                Resalt_ = true;

                #endregion

            }
            catch (Exception ex)
            {
                PublicVariable.LastErr_ = ex.Message;
            }

            return Resalt_;
        }

        /// <summary>
        /// Rewrites the header's tax-payer pattern and descriptive fields in one statement keyed by
        /// RowID, so all 29 columns change together or not at all. The TP_Fix_inp_ID stored here
        /// later selects the tax calculation branch, and CashAmount is the input the cash-share
        /// calculation splits. cap and insp are written from the caller's values here and replaced
        /// when the cash-share calculation runs.
        /// </summary>
        public bool Update_WhDocH(long RowID_,
                                    int TP_Fix_inty_ID_,            //    گروه صورتحساب
                                    int TP_Fix_inp_ID_,             //    الگوی صورتحساب
                                    int TP_Fix_ft_ID_,              //    روش ارائه خدمات
                                    int TP_Fix_setm_ID_,            //    روش تسویه
                                    int TP_Fix_pmt_ID_,             //    روش پرداخت
                                    int TP_Fix_ins_ID_,             //    تحریم
                                    string TaxPayer_sbc_,               //  شناسه منحصر به فرد  فروشنده 
                                    string TaxPayer_bbc_,               //  شماره عضویت در کارگروه صنعت، معدن و تجارت
                                    string TaxPayer_bpn_,               // شماره پروانه گمرکی
                                    string TaxPayer_scln_,              //  شماره صورتحساب مرجع
                                    string TaxPayer_scc_,               // کد شعبه فروشنده
                                    string TaxPayer_crn_,               //  شماره قرارداد یا برنامه همکاری فروش
                                    string TaxPayer_cdcn_,              // شماره معاملات فصلی
                                    string TaxPayer_cdcd_,               //  تاریخ معاملات فصلی
                                    string TaxPayer_billid_,             //  شماره شناسایی یکتای صورتحساب
                                    decimal TaxPayer_cap_,              //    مبلغ اقلام کالاهای خدماتی صورتحساب
                                    decimal TaxPayer_insp_,             //   مبلغ فیلد مجموع مالیات و عوارض کالاهای خدماتی صورتحساب
                                    decimal TaxPayer_Tax17_,             //  مبلغ مالیات بر ارزش افزوده (موضوع ماده17 قانون ارزش افزوده
                                    string TaxPayer_iinn_,              //  شماره داخلی
                                    string TaxPayer_acn_,               //  کد دسترسی
                                    string TaxPayer_trmn_,              //  مرجع سامانه مودیان
                                    string TaxPayer_trn_,               //  کد پیگیری مودیان
                                    string TaxPayer_pcn_,               //  شماره پلاک خودرو فروشنده
                                    string TaxPayer_pid_,               //    شماره گذرنامه فروشنده
                                    string TaxPayer_pdt_,               //  تاریخ صدور گذرنامه فروشنده
                                    decimal TaxPayer_pv_,               //  رقم پول همراه مسافر فروشنده
                                    bool TaxPayer_IsRevoked_,           //   فروش لغو شد
                                    string TaxPayer_irtaxid_,           //   شماره منحصر به فرد مالیاتی فروش اصلی مرجوعی
                                    decimal CashAmount_                 //   مبلغ پرداختی نقدی در بخشی از ارزش فروش
                                    )
        {
            // Every string argument must be non-null, because a null one becomes a parameter
            // without a value and the UPDATE fails; empty strings are stored as empty. Date-like
            // fields such as cdcd and pdt arrive as strings, so any conversion to the column type
            // is left to SQL Server.
            bool Resalt_ = false;
            try
            {
                #region *  SqlCommand  *

                String SqlStatement = "";
                SqlStatement += "UPDATE WhDocH\n";
                SqlStatement += "SET TP_Fix_inty_ID = @TP_Fix_inty_ID\n";    //    گروه صورتحساب
                SqlStatement += ",TP_Fix_inp_ID = @TP_Fix_inp_ID\n";         //    الگوی صورتحساب
                SqlStatement += ",TP_Fix_ft_ID = @TP_Fix_ft_ID\n";           //    روش ارائه خدمات
                SqlStatement += ",TP_Fix_setm_ID = @TP_Fix_setm_ID\n";       //    روش تسویه
                SqlStatement += ",TP_Fix_pmt_ID = @TP_Fix_pmt_ID\n";         //    روش پرداخت
                SqlStatement += ",TP_Fix_ins_ID = @TP_Fix_ins_ID\n";         //    تحریم
                SqlStatement += ",TaxPayer_sbc = @TaxPayer_sbc\n";        //  شناسه منحصر به فرد  فروشنده 
                SqlStatement += ",TaxPayer_bbc = @TaxPayer_bbc\n";        //   شماره عضویت در کارگروه صنعت، معدن و تجارت
                SqlStatement += ",TaxPayer_bpn = @TaxPayer_bpn\n";        //   شماره پروانه گمرکی
                SqlStatement += ",TaxPayer_scln = @TaxPayer_scln\n";      //    شماره صورتحساب  مرجع
                SqlStatement += ",TaxPayer_scc = @TaxPayer_scc\n";        //   کد شعبه فروشنده
                SqlStatement += ",TaxPayer_crn = @TaxPayer_crn\n";        //   شماره قرارداد یا برنامه همکاری فروش
                SqlStatement += ",TaxPayer_cdcn = @TaxPayer_cdcn\n";      //    شماره معاملات فصلی
                SqlStatement += ",TaxPayer_cdcd = @TaxPayer_cdcd\n";      //    تاریخ معاملات فصلی
                SqlStatement += ",TaxPayer_billid = @TaxPayer_billid\n";  //   شماره شناسایی یکتای صورتحساب
                SqlStatement += ",TaxPayer_cap = @TaxPayer_cap\n";        //   مبلغ اقلام کالاهای خدماتی صورتحساب
                SqlStatement += ",TaxPayer_insp = @TaxPayer_insp\n";      //    مبلغ فیلد مجموع مالیات و عوارض کالاهای خدماتی صورتحساب
                SqlStatement += ",TaxPayer_Tax17 = @TaxPayer_Tax17\n";    //    مبلغ مالیات بر ارزش افزوده (موضوع ماده17 قانون ارزش افزوده
                SqlStatement += ",TaxPayer_iinn = @TaxPayer_iinn\n";      //    شماره داخلی
                SqlStatement += ",TaxPayer_acn = @TaxPayer_acn\n";        //   کد دسترسی 
                SqlStatement += ",TaxPayer_trmn = @TaxPayer_trmn\n";      //   مرجع سامانه مودیان
                SqlStatement += ",TaxPayer_trn = @TaxPayer_trn\n";        //   کد پیگیری مودیان
                SqlStatement += ",TaxPayer_pcn = @TaxPayer_pcn\n";        //   شماره پلاک خودرو فروشنده
                SqlStatement += ",TaxPayer_pid = @TaxPayer_pid\n";        //    شماره گذرنامه فروشنده
                SqlStatement += ",TaxPayer_pdt = @TaxPayer_pdt\n";        //    تاریخ صدور گذرنامه فروشنده
                SqlStatement += ",TaxPayer_pv = @TaxPayer_pv\n";          //    رقم پول همراه مسافر فروشنده
                SqlStatement += ",TaxPayer_IsRevoked = @TaxPayer_IsRevoked\n";   //    فروش لغو شد
                SqlStatement += ",TaxPayer_irtaxid = @TaxPayer_irtaxid\n"; //    شماره منحصر به فرد مالیاتی فروش اصلی مرجوعی
                SqlStatement += ",CashAmount = @CashAmount\n";             //    مبلغ پرداختی نقدی در بخشی از ارزش فروش
                SqlStatement += "WHERE (RowID = @RowID)\n";

                SqlCommand command = new SqlCommand();
                command.Connection = _connection;
                command.Transaction = _transaction;
                command.CommandText = SqlStatement;
                command.CommandType = CommandType.Text;
                command.CommandTimeout = PublicVariable.CommandTimeout_Execute;
                // RowID is added first, but binding is by name, so the list only has to cover each
                // placeholder once.
                command.Parameters.AddWithValue("@RowID", RowID_);
                command.Parameters.AddWithValue("@TP_Fix_inty_ID", TP_Fix_inty_ID_);
                command.Parameters.AddWithValue("@TP_Fix_inp_ID", TP_Fix_inp_ID_);
                command.Parameters.AddWithValue("@TP_Fix_ft_ID", TP_Fix_ft_ID_);
                command.Parameters.AddWithValue("@TP_Fix_setm_ID", TP_Fix_setm_ID_);
                command.Parameters.AddWithValue("@TP_Fix_pmt_ID", TP_Fix_pmt_ID_);
                command.Parameters.AddWithValue("@TP_Fix_ins_ID", TP_Fix_ins_ID_);
                command.Parameters.AddWithValue("@TaxPayer_sbc", TaxPayer_sbc_);
                command.Parameters.AddWithValue("@TaxPayer_bbc", TaxPayer_bbc_);
                command.Parameters.AddWithValue("@TaxPayer_bpn", TaxPayer_bpn_);
                command.Parameters.AddWithValue("@TaxPayer_scln", TaxPayer_scln_);
                command.Parameters.AddWithValue("@TaxPayer_scc", TaxPayer_scc_);
                command.Parameters.AddWithValue("@TaxPayer_crn", TaxPayer_crn_);
                command.Parameters.AddWithValue("@TaxPayer_cdcn", TaxPayer_cdcn_);
                command.Parameters.AddWithValue("@TaxPayer_cdcd", TaxPayer_cdcd_);
                command.Parameters.AddWithValue("@TaxPayer_billid", TaxPayer_billid_);
                command.Parameters.AddWithValue("@TaxPayer_cap", TaxPayer_cap_);
                command.Parameters.AddWithValue("@TaxPayer_insp", TaxPayer_insp_);
                command.Parameters.AddWithValue("@TaxPayer_Tax17", TaxPayer_Tax17_);
                command.Parameters.AddWithValue("@TaxPayer_iinn", TaxPayer_iinn_);
                command.Parameters.AddWithValue("@TaxPayer_acn", TaxPayer_acn_);
                command.Parameters.AddWithValue("@TaxPayer_trmn", TaxPayer_trmn_);
                command.Parameters.AddWithValue("@TaxPayer_trn", TaxPayer_trn_);
                command.Parameters.AddWithValue("@TaxPayer_pcn", TaxPayer_pcn_);
                command.Parameters.AddWithValue("@TaxPayer_pid", TaxPayer_pid_);
                command.Parameters.AddWithValue("@TaxPayer_pdt", TaxPayer_pdt_);
                command.Parameters.AddWithValue("@TaxPayer_pv", TaxPayer_pv_);
                command.Parameters.AddWithValue("@TaxPayer_IsRevoked", TaxPayer_IsRevoked_);
                command.Parameters.AddWithValue("@TaxPayer_irtaxid", TaxPayer_irtaxid_);
                // A CashAmount above 0 is what makes the cash-share calculation produce non-zero
                // cap and insp, and with them non-zero cop and vop.
                command.Parameters.AddWithValue("@CashAmount", CashAmount_);
                command.ExecuteNonQuery();
                Resalt_ = true;

                #endregion
            }
            catch (Exception ex)
            {
                PublicVariable.LastErr_ = ex.Message;
            }
            return Resalt_;
        }


        /// <summary>
        /// Rewrites one line's currency and tax-payer inputs in one statement. Several of them are
        /// inputs the tax calculation reads back: odam and olam join every total except Buyback's,
        /// ssrv replaces the net in the Service total, and tcpbs enters the Surface net and tax.
        /// tsstam is written from the caller's value here and replaced the next time the tax
        /// calculation runs.
        /// </summary>
        public bool Update_WhDocD(long RowID_,             //    ردیف سند
                                long GN_Currencies_ID_,                 //  واحد پولی
                                decimal TaxPayer_nw_,               //  بار خالص کالا
                                decimal TaxPayer_cfee_,             //   کارمزد تبدیل نوع
                                decimal TaxPayer_exr_,              //   نرخ تسعیر
                                decimal TaxPayer_ssrv_,              //   تعرفه خدمات گمرکی
                                decimal TaxPayer_sscv_,             //   ارزش گمرکی خدمت
                                string TaxPayer_odt_,                  //    عنوان عوارض متفرقه
                                decimal TaxPayer_odr_,               //    درصد عوارض متفرقه
                                decimal TaxPayer_odam_,             //   مبلغ عوارض متفرقه
                                string TaxPayer_olt_,                 //    عنوان عوارض دیگر متفرقه
                                decimal TaxPayer_olr_,               //   درصد عوارض دیگر متفرقه
                                decimal TaxPayer_olam_,             //  مبلغ عوارض دیگر متفرقه
                                decimal TaxPayer_consfee_,           // کارمزد ارزش افزوده
                                decimal TaxPayer_spro_,             //    کمک فنی خارجی
                                decimal TaxPayer_bros_,             //    حق العمل خارجی
                                decimal TaxPayer_tcpbs_,           //    مجموع کلی منافع عینی
                                string TaxPayer_bsrn_,               //    شماره منحصر بفرد مالیاتی مربوط به فروش اصلی مصداق درمواردی که فروش موردی است.
                                decimal TaxPayer_tsstam_               //    مبلغ کل پس از اعمال تخفیف و افزودن کلیه مالیات و عوارض
                                )
        {
            bool Resalt_ = false;

            try
            {
                // The currency id is held as object so that the sentinel -1 can be sent as DBNull,
                // which stores NULL. Any other value, including 0, is stored as the number.
                Object tempGN_Currencies_ID_ = GN_Currencies_ID_;
                if (GN_Currencies_ID_ == -1)
                {
                    tempGN_Currencies_ID_ = DBNull.Value;
                }

                #region *  SqlCommand  *

                String SqlStatement = "";
                SqlStatement += "UPDATE WhDocD\n";
                SqlStatement += "SET GN_Currencies_ID = @GN_Currencies_ID\n";
                SqlStatement += ", TaxPayer_nw = @TaxPayer_nw\n"; 
                SqlStatement += ", TaxPayer_cfee = @TaxPayer_cfee\n";
                SqlStatement += ", TaxPayer_exr = @TaxPayer_exr\n"; 
                SqlStatement += ", TaxPayer_ssrv = @TaxPayer_ssrv\n";
                SqlStatement += ", TaxPayer_sscv = @TaxPayer_sscv\n";
                SqlStatement += ", TaxPayer_odt = @TaxPayer_odt\n";   
                SqlStatement += ", TaxPayer_odr = @TaxPayer_odr\n";
                SqlStatement += ", TaxPayer_odam = @TaxPayer_odam\n";
                SqlStatement += ", TaxPayer_olt = @TaxPayer_olt\n";
                SqlStatement += ", TaxPayer_olr = @TaxPayer_olr\n";
                SqlStatement += ", TaxPayer_olam = @TaxPayer_olam\n";
                SqlStatement += ", TaxPayer_consfee = @TaxPayer_consfee\n";
                SqlStatement += ", TaxPayer_spro = @TaxPayer_spro\n";
                SqlStatement += ", TaxPayer_bros = @TaxPayer_bros\n";
                SqlStatement += ", TaxPayer_tcpbs = @TaxPayer_tcpbs\n"; 
                SqlStatement += ", TaxPayer_bsrn = @TaxPayer_bsrn\n";
                SqlStatement += ", TaxPayer_tsstam = @TaxPayer_tsstam\n";
                SqlStatement += "WHERE (RowID = @RowID)\n";

                SqlCommand command = new SqlCommand();
                command.Connection = _connection;
                command.Transaction = _transaction;
                command.CommandText = SqlStatement;
                command.CommandType = CommandType.Text;
                command.CommandTimeout = PublicVariable.CommandTimeout_Execute;
                command.Parameters.AddWithValue("@RowID", RowID_);
                // Bound to the object that holds either the id or DBNull, so AddWithValue sends
                // NULL in the sentinel case.
                command.Parameters.AddWithValue("@GN_Currencies_ID", tempGN_Currencies_ID_);
                command.Parameters.AddWithValue("@TaxPayer_nw", TaxPayer_nw_);
                command.Parameters.AddWithValue("@TaxPayer_cfee", TaxPayer_cfee_);
                command.Parameters.AddWithValue("@TaxPayer_exr", TaxPayer_exr_);
                command.Parameters.AddWithValue("@TaxPayer_ssrv", TaxPayer_ssrv_);
                command.Parameters.AddWithValue("@TaxPayer_sscv", TaxPayer_sscv_);
                command.Parameters.AddWithValue("@TaxPayer_odt", TaxPayer_odt_);
                command.Parameters.AddWithValue("@TaxPayer_odr", TaxPayer_odr_);
                command.Parameters.AddWithValue("@TaxPayer_odam", TaxPayer_odam_);
                command.Parameters.AddWithValue("@TaxPayer_olt", TaxPayer_olt_);
                command.Parameters.AddWithValue("@TaxPayer_olr", TaxPayer_olr_);
                command.Parameters.AddWithValue("@TaxPayer_olam", TaxPayer_olam_);
                command.Parameters.AddWithValue("@TaxPayer_consfee", TaxPayer_consfee_);
                command.Parameters.AddWithValue("@TaxPayer_spro", TaxPayer_spro_);
                command.Parameters.AddWithValue("@TaxPayer_bros", TaxPayer_bros_);
                command.Parameters.AddWithValue("@TaxPayer_tcpbs", TaxPayer_tcpbs_);
                command.Parameters.AddWithValue("@TaxPayer_bsrn", TaxPayer_bsrn_);
                command.Parameters.AddWithValue("@TaxPayer_tsstam", TaxPayer_tsstam_);
                
                command.ExecuteNonQuery();
                Resalt_ = true;

                #endregion

            }
            catch (Exception ex)
            {
                PublicVariable.LastErr_ = ex.Message;
            }

            return Resalt_;
        }
        /// <summary>
        /// Same statement as Update_SL_InvoiceH_OR_SL_InvoiceReturnH_TaxPayer_tvop: it writes
        /// WhDocH.TaxPayer_tvop for one header row.
        /// </summary>
        public bool Update_WhDocH_TaxPayer_tvop(long RowID_, decimal TaxPayer_tvop_)
        {
            bool Resalt_ = false;

            try
            {

                #region *  SqlCommand  *

                String SqlStatement = "";
                SqlStatement += "UPDATE WhDocH\n";
                SqlStatement += "SET \n";
                SqlStatement += "TaxPayer_tvop = @TaxPayer_tvop\n";
                SqlStatement += "WHERE (RowID = @RowID)\n";

                SqlCommand command = new SqlCommand();
                command.Connection = _connection;
                command.Transaction = _transaction;
                command.CommandText = SqlStatement;
                command.CommandType = CommandType.Text;
                command.CommandTimeout = PublicVariable.CommandTimeout_Execute;
                command.Parameters.AddWithValue("@RowID", RowID_);
                command.Parameters.AddWithValue("@TaxPayer_tvop", TaxPayer_tvop_);
                command.ExecuteNonQuery();
                Resalt_ = true;

                #endregion

            }
            catch (Exception ex)
            {
                PublicVariable.LastErr_ = ex.Message;
            }

            return Resalt_;
        }
        /// <summary>
        ///  بروزرسانی جمع بار خالص کالا
        /// </summary>
        /// <param name="RowID_"></param>
        /// <param name="TaxPayer_tonw_"></param>
        /// <returns></returns>
        public bool Update_WhDocH_TaxPayer_tonw(long RowID_, decimal TaxPayer_tonw_)
        {
            // Stores a total computed by the caller, as given. No summing over lines happens here.
            bool Resalt_ = false;

            try
            {

                #region *  SqlCommand  *

                String SqlStatement = "";
                SqlStatement += "UPDATE WhDocH\n";
                SqlStatement += "SET \n";
                SqlStatement += "TaxPayer_tonw = @TaxPayer_tonw\n";
                SqlStatement += "WHERE (RowID = @RowID)\n";

                SqlCommand command = new SqlCommand();
                command.Connection = _connection;
                command.Transaction = _transaction;
                command.CommandText = SqlStatement;
                command.CommandType = CommandType.Text;
                command.CommandTimeout = PublicVariable.CommandTimeout_Execute;
                command.Parameters.AddWithValue("@RowID", RowID_);
                command.Parameters.AddWithValue("@TaxPayer_tonw", TaxPayer_tonw_);
                command.ExecuteNonQuery();
                Resalt_ = true;

                #endregion

            }
            catch (Exception ex)
            {
                PublicVariable.LastErr_ = ex.Message;
            }

            return Resalt_;
        }
        /// <summary>
        /// Header torv column, written as given with the single-column pattern. The value is
        /// neither checked nor cut.
        /// </summary>
        public bool Update_WhDocH_TaxPayer_torv(long RowID_, decimal TaxPayer_torv_)
        {
            bool Resalt_ = false;

            try
            {

                #region *  SqlCommand  *

                String SqlStatement = "";
                SqlStatement += "UPDATE WhDocH\n";
                SqlStatement += "SET \n";
                SqlStatement += "TaxPayer_torv = @TaxPayer_torv\n";
                SqlStatement += "WHERE (RowID = @RowID)\n";

                SqlCommand command = new SqlCommand();
                command.Connection = _connection;
                command.Transaction = _transaction;
                command.CommandText = SqlStatement;
                command.CommandType = CommandType.Text;
                command.CommandTimeout = PublicVariable.CommandTimeout_Execute;
                command.Parameters.AddWithValue("@RowID", RowID_);
                command.Parameters.AddWithValue("@TaxPayer_torv", TaxPayer_torv_);
                command.ExecuteNonQuery();
                Resalt_ = true;

                #endregion

            }
            catch (Exception ex)
            {
                PublicVariable.LastErr_ = ex.Message;
            }

            return Resalt_;
        }
        /// <summary>
        /// Header tocv column, written the same way, as given.
        /// </summary>
        public bool Update_WhDocH_TaxPayer_tocv(long RowID_, decimal TaxPayer_tocv_)
        {
            bool Resalt_ = false;

            try
            {

                #region *  SqlCommand  *

                String SqlStatement = "";
                SqlStatement += "UPDATE WhDocH\n";
                SqlStatement += "SET \n";
                SqlStatement += "TaxPayer_tocv = @TaxPayer_tocv\n";
                SqlStatement += "WHERE (RowID = @RowID)\n";

                SqlCommand command = new SqlCommand();
                command.Connection = _connection;
                command.Transaction = _transaction;
                command.CommandText = SqlStatement;
                command.CommandType = CommandType.Text;
                command.CommandTimeout = PublicVariable.CommandTimeout_Execute;
                command.Parameters.AddWithValue("@RowID", RowID_);
                command.Parameters.AddWithValue("@TaxPayer_tocv", TaxPayer_tocv_);
                command.ExecuteNonQuery();
                Resalt_ = true;

                #endregion

            }
            catch (Exception ex)
            {
                PublicVariable.LastErr_ = ex.Message;
            }

            return Resalt_;
        }
        /// <summary>
        /// به روز کردن تخفیف بر مبنای مبلغ تخفیف ردیف
        /// </summary>
        /// <param name="RowID_"></param>
        /// <param name="DiscountPrice_"></param>
        /// <returns></returns>
        public bool Update_WhDocD_DiscountPrice(long RowID_, decimal DiscountPrice_)
        {
            // Switches one line to an amount-based discount and recomputes its stored price
            // columns. The line's quantity-times-price and its tax percent come from two separate
            // Reports reads. The percent is then set to 0 and the type to 2, which is the type for
            // which the tax calculation reads DiscountPrice instead of the percent.
            bool Resalt_ = false;

            try
            {

                Reports Rp_ = new Reports();
                // If either Reports lookup throws, nothing is written and the method returns
                // false.
                decimal QuantityInUnitPrice_ = Rp_.Get_WhDocD_QuantityInUnitPrice(RowID_);
                decimal WhDocD_TaxPercent_ = Rp_.Get_WhDocD_TaxPercent(RowID_);

                int Fix_DiscountType_ID_ = 2;
                decimal DiscountPercent_ = 0;
                // Worked line: 5000 before discount minus 500 gives 4500. At 9 percent tax that is
                // 405, and the total is 4905. None of these values pass through the cutoff helper,
                // and no odam or olam is added, unlike in the tax calculation.
                decimal TotalPriceAfterDiscount_ = QuantityInUnitPrice_ - DiscountPrice_;
                // A discount above the line amount gives a negative net, and the tax and total
                // then go below zero with it.
                decimal TaxPrice = TotalPriceAfterDiscount_ * WhDocD_TaxPercent_ / 100;
                decimal TotalPrice_ = TotalPriceAfterDiscount_ + TaxPrice;


                #region *  SqlCommand  *

                // These are the line's ordinary price columns, not its TaxPayer_ columns. The tax
                // calculation reads DiscountPrice and Fix_DiscountType_ID from here and rebuilds
                // its own figures.
                String SqlStatement = "";
                SqlStatement += "UPDATE WhDocD\n";
                SqlStatement += "SET \n";
                SqlStatement += "DiscountPrice = @DiscountPrice\n";
                SqlStatement += ",Fix_DiscountType_ID = @Fix_DiscountType_ID\n";
                SqlStatement += ",DiscountPercent = @DiscountPercent\n";
                SqlStatement += ",TotalPriceAfterDiscount = @TotalPriceAfterDiscount\n";
                SqlStatement += ",TaxPrice = @TaxPrice\n";
                SqlStatement += ",TotalPrice = @TotalPrice\n";
                SqlStatement += "WHERE (RowID = @RowID)\n";

                SqlCommand command = new SqlCommand();
                command.Connection = _connection;
                command.Transaction = _transaction;
                command.CommandText = SqlStatement;
                command.CommandType = CommandType.Text;
                command.CommandTimeout = PublicVariable.CommandTimeout_Execute;
                command.Parameters.AddWithValue("@RowID", RowID_);
                command.Parameters.AddWithValue("@DiscountPrice", DiscountPrice_);
                command.Parameters.AddWithValue("@Fix_DiscountType_ID", Fix_DiscountType_ID_);
                command.Parameters.AddWithValue("@DiscountPercent", DiscountPercent_);
                command.Parameters.AddWithValue("@TotalPriceAfterDiscount", TotalPriceAfterDiscount_);
                command.Parameters.AddWithValue("@TaxPrice", TaxPrice);
                command.Parameters.AddWithValue("@TotalPrice", TotalPrice_);

                command.ExecuteNonQuery();
                Resalt_ = true;

                #endregion

            }
            catch (Exception ex)
            {
                PublicVariable.LastErr_ = ex.Message;
            }
            return Resalt_;
        }

        /// <summary>
        /// محاسبه و بروزرسانی سهم نقدی و نسیه صورتحساب
        /// </summary>
        /// <param name="RowID_"></param>
        /// <returns></returns>
        public bool Calc_and_Update_SL_Invoice_OR_SL_InvoiceReturn_TaxPayer_cop(long RowID_)
        {
            // Splits the header's cash amount into cap and insp, spreads cap over the lines as cop
            // and vop, and writes the header cap, insp and tvop. It reads the header
            // TaxPayer_tadis, tvam, todam and tbill and the line TaxPayer_adis and TaxPayer_vam,
            // all written by the tax calculation, so its figures follow the last run of that
            // method. Failures are handled the same way: the first false jumps to Op_Finish,
            // exceptions go to LastErr_, and earlier writes stay for the caller's transaction to
            // keep or undo.
            bool Resalt_ = false;
            try
            {

                // Reads through a new Reports object, as the tax calculation does. Both tables
                // come from the same RowID.
                Reports Rp_ = new Reports();
                DataTable dt_WhDocH = Rp_.WhDocH(RowID_);
                DataTable dt_WhDocD = Rp_.WhDocD_For_TaxPayer(RowID_);

                decimal TaxPayer_tadis_ = 0;
                decimal TaxPayer_tvam_ = 0;
                decimal TaxPayer_todam_ = 0;
                decimal TaxPayer_tbill_ = 0;
                decimal CashAmount_ = 0;
                decimal TaxPayer_cap_ = 0;
                decimal TaxPayer_insp_ = 0;
                decimal TaxPayer_tvop_ = 0;

                // With no header row every figure stays 0, so cap and insp are 0 and every line
                // and header value is written as 0.
                if (dt_WhDocH.Rows.Count > 0)
                {
                    CashAmount_ = Validating.GetNumericValue(dt_WhDocH.Rows[0]["CashAmount"], 0);
                    TaxPayer_tadis_ = Validating.GetNumericValue(dt_WhDocH.Rows[0]["TaxPayer_tadis"], 0);
                    TaxPayer_tvam_ = Validating.GetNumericValue(dt_WhDocH.Rows[0]["TaxPayer_tvam"], 0);
                    TaxPayer_todam_ = Validating.GetNumericValue(dt_WhDocH.Rows[0]["TaxPayer_todam"], 0);
                    TaxPayer_tbill_ = Validating.GetNumericValue(dt_WhDocH.Rows[0]["TaxPayer_tbill"], 0);
                }

                // cap is the cash amount minus the tax share of that cash, minus todam. Example:
                // cash 1100, tbill 2200, tvam 200 and todam 0 give 1100 - 1100 x 200 / 2200 - 0 =
                // 1000. If tbill is 0 while cash is above 0, the decimal division throws, which
                // ends the method with false before anything is written.
                if (CashAmount_ > 0)
                {
                    TaxPayer_cap_ = CashAmount_ - CashAmount_ * TaxPayer_tvam_ / TaxPayer_tbill_ - TaxPayer_todam_;
                    TaxPayer_cap_ = Common.CutOff_Decimlas_As_Decimal(TaxPayer_cap_, false);
                }

                // insp is what remains of tbill after todam, tvam and cap: 2200 - 0 - 200 - 1000 =
                // 1000. A cash amount of 0 or less skips both formulas and leaves cap and insp at
                // 0.
                if (CashAmount_ > 0)
                {
                    TaxPayer_insp_ = TaxPayer_tbill_ - TaxPayer_todam_ - TaxPayer_tvam_ - TaxPayer_cap_;
                    TaxPayer_insp_ = Common.CutOff_Decimlas_As_Decimal(TaxPayer_insp_, false);
                }


                // Each line's shares use the header cap and tadis fixed above, so every line is
                // scaled by the same ratio.
                for (int k = 0; k < dt_WhDocD.Rows.Count; k++)
                {
                    long WhDocD_RowID_ = -1;
                    decimal WhDocD_TaxPayer_adis_ = 0;
                    decimal WhDocD_Default_Cop_ = 0;
                    decimal WhDocD_Default_Vop_ = 0;

                    WhDocD_RowID_ = Convert.ToInt64(Validating.GetNumericValue(dt_WhDocD.Rows[k]["RowID"], 0));

                    decimal WhDocD_TaxPayer_vam_ = Validating.GetNumericValue(dt_WhDocD.Rows[k]["TaxPayer_vam"], 0);

                    // Example with tadis 2000 and cap 1000: a line with adis 1200 and vam 120 gets
                    // cop 600 and vop 60.
                    WhDocD_TaxPayer_adis_ =Validating.GetNumericValue(dt_WhDocD.Rows[k]["TaxPayer_adis"], 0);

                    // Each line's cop is its adis scaled by cap/tadis, so the lines' cop add up to
                    // cap. When tadis is 0, or when cap is 0, that is, when there is no cash
                    // amount, every line gets 0.
                    WhDocD_Default_Cop_ = TaxPayer_tadis_ == 0 ? 0 : WhDocD_TaxPayer_adis_ * TaxPayer_cap_ / TaxPayer_tadis_;
                    // vop uses the same cap/tadis ratio, applied to the line's stored VAT
                    // (TaxPayer_vam) instead of its adis.
                    WhDocD_Default_Vop_ = TaxPayer_tadis_ == 0 ? 0 : WhDocD_TaxPayer_vam_ * TaxPayer_cap_ / TaxPayer_tadis_;

                    // tvop adds each vop before it is cut, and the sum is cut once at the end. The
                    // header tvop is therefore not necessarily equal to the sum of the cut line
                    // values.
                    TaxPayer_tvop_ += WhDocD_Default_Vop_;

                    // cop is cut just before writing, and each line's cop is written before its
                    // vop. A failure in either stops the loop and leaves the remaining lines
                    // untouched.
                    WhDocD_Default_Cop_ = Common.CutOff_Decimlas_As_Decimal(WhDocD_Default_Cop_, false);
                    if (!Update_SL_InvoiceD_OR_SL_InvoiceReturnD_TaxPayer_TaxPayer_cop(WhDocD_RowID_, WhDocD_Default_Cop_))
                    {
                        goto Op_Finish;
                    }
                    WhDocD_Default_Vop_ = Common.CutOff_Decimlas_As_Decimal(WhDocD_Default_Vop_, false);
                    if (!Update_SL_InvoiceD_OR_SL_InvoiceReturnD_TaxPayer_TaxPayer_vop(WhDocD_RowID_, WhDocD_Default_Vop_))
                    {
                        goto Op_Finish;
                    }
                }


                // Header values are written only after every line has succeeded, in the order cap,
                // insp, then the cut tvop.
                if (!Update_SL_InvoiceH_OR_SL_InvoiceReturnH_TaxPayer_cap(RowID_, TaxPayer_cap_))
                {
                    goto Op_Finish;
                }

                if (!Update_SL_InvoiceH_OR_SL_InvoiceReturnH_TaxPayer_insp(RowID_, TaxPayer_insp_))
                {
                    goto Op_Finish;
                }

                TaxPayer_tvop_ = Common.CutOff_Decimlas_As_Decimal(TaxPayer_tvop_, false);
                if (!Update_SL_InvoiceH_OR_SL_InvoiceReturnH_TaxPayer_tvop(RowID_, TaxPayer_tvop_))
                {
                    goto Op_Finish;
                }

                // True only when every line write and all three header writes succeeded.
                Resalt_ = true;
            }
            catch (Exception ex)
            {
                // Catches a division by zero in the cap formula as well as any failure in the
                // Reports reads.
                PublicVariable.LastErr_ = ex.Message;
            }

        // Target of every goto above. Resalt_ is still false there, and LastErr_ holds the message
        // from the updater that failed.
        Op_Finish: ;
            return Resalt_;
        }




    }
}
