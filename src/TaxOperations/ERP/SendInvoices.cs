/*
 * Reports sale and sale-return invoices from the ERP database to the tax service API, checks how
 * they were processed, and revokes them. Each public operation first initializes the shared
 * TaxApiService singleton with the memory id, a signing key and the base URL, then fetches server
 * information and requests a token. The signing key comes from a PEM file or from key text,
 * depending on PrivateKeyReadingMode. SendOneInvoice and RevokeOneInvoice read the invoice header
 * and lines through Reports, take a new serial from a company counter, generate a tax id, send one
 * InvoiceDto and store the returned uid and reference number through their Update_Database_
 * helpers. InquiryOneInvoicByReferenceId later queries that reference number and records the final
 * status. Each Update_Database_ helper runs its Operations writes in one SQL transaction and
 * commits only when every step succeeds; failures surface through ErrDesc, PublicVariable.LastErr_
 * and message boxes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using TaxCollectData.Library.Abstraction;
using TaxCollectData.Library.Business;
using TaxCollectData.Library.Common.Utils;
using TaxCollectData.Library.Dto.Config;
using TaxCollectData.Library.Dto.Content;
using TaxCollectData.Library.Dto.Properties;
using TaxCollectData.Library.Dto.Transfer;
using TaxCollectData.Library.Enums;

using FendebexLibrary;

using BriveTra.DBLayer.ERP;
using BriveTra.General;
using Enums = BriveTra.DBLayer.ERP.Enums;

namespace BriveTra.TaxOperations.ERP
{
    /// <summary>
    /// Callers set the connection settings as properties before calling an operation. Every
    /// operation reads them again when it reinitializes the tax API service, so a change made
    /// between two calls takes effect on the next call without creating a new instance.
    /// </summary>
    public class SendInvoices
    {
        /// <summary>
        /// Holds the tax API facade. It is reassigned from TaxApiService.Instance.TaxApis at the
        /// start of each send, inquiry or revoke, so it always reflects the most recent Init call
        /// rather than one made when the instance was created.
        /// </summary>
        ITaxApis _api;

        /// <summary>
        /// The memory id is passed to Init and is also the first input to GenerateTaxId, so every
        /// tax id produced by this class depends on it.
        /// </summary>
        private string MemoryID_ = "";
        public string MemoryID
        {
            get { return MemoryID_; }
            set { MemoryID_ = value; }
        }

        /// <summary>
        /// The key text is used only when PrivateKeyReadingMode is 1. With mode 0 the key is read
        /// from the file at s_pemFilePath instead, and this value is ignored.
        /// </summary>
        private string PrivateKey_ = "";
        public string PrivateKey
        {
            get { return PrivateKey_; }
            set { PrivateKey_ = value; }
        }

        /// <summary>
        /// This is the default endpoint. It is passed as the last argument to every Init call, so
        /// assigning baseUrl redirects all later requests made by this instance.
        /// </summary>
        private string baseUrl_ = "https://tp.tax.gov.ir/req/api/self-tsp";
        public string baseUrl
        {
            get { return baseUrl_; }
            set { baseUrl_ = value; }
        }

        /// <summary>
        /// Collects user-facing messages, each ending in a newline. SendOneInvoice and
        /// RevokeOneInvoice append to it, and only the constructor resets it, so messages from
        /// several calls on one instance accumulate until the caller clears the property.
        /// </summary>
        private string ErrDesc_ = "";
        public string ErrDesc
        {
            get { return ErrDesc_; }
            set { ErrDesc_ = value; }
        }

        /// <summary>
        /// Path of the PKCS#8 PEM key file. It is handed to Pkcs8SignatoryConfig when
        /// PrivateKeyReadingMode is 0.
        /// </summary>
        private string s_pemFilePath_ = "";
        public string s_pemFilePath
        {
            get { return s_pemFilePath_; }
            set { s_pemFilePath_ = value; }
        }

        /// <summary>
        /// Chooses how the signing key is supplied. 0 builds a Pkcs8SignatoryConfig from the PEM
        /// path, and 1 builds a SignatoryConfig from the PrivateKey text. Any other value skips
        /// Init entirely, so the singleton keeps whatever configuration an earlier Init left
        /// behind.
        /// </summary>
        public int PrivateKeyReadingMode = 0;

        /// <summary>
        /// The backing fields already start empty, so the constructor leaves the instance with no
        /// messages and key mode 0.
        /// </summary>
        public SendInvoices()
        {
            ErrDesc_ = "";
        }

        /// <summary>
        /// Sends one invoice as a full header, body and payment packet, then records the response
        /// on the invoice row. Before reading the invoice it runs the tvam and cop recalculation
        /// helper and stops if that fails. Every exception inside ends in the catch, which only
        /// stores the message in PublicVariable.LastErr_. Nothing is returned, so callers inspect
        /// ErrDesc and LastErr_ to learn whether the send happened.
        /// </summary>
        public void SendOneInvoice(Enums.InvoiceType InvoiceType_, long InvoiceRowID_)
        {
            try
            {
                // Init runs on every call, so key or URL settings changed on this instance after
                // an earlier send are picked up here.
                if (PrivateKeyReadingMode == 0) // PEM File Address
                {
                    TaxApiService.Instance
                            .Init(MemoryID_,
                                new Pkcs8SignatoryConfig(s_pemFilePath_),
                                new NormalProperties(ClientType.SELF_TSP, ""),
                                baseUrl_
                            );
                }
                else if (PrivateKeyReadingMode == 1) // PrivateKey Text
                {
                    TaxApiService.Instance
                            .Init(MemoryID_,
                                new SignatoryConfig(PrivateKey_, null),
                                new NormalProperties(ClientType.SELF_TSP, ""),
                                baseUrl_
                            );
                }

                // The facade is taken only after Init, so it is bound to the configuration just
                // set.
                _api = TaxApiService.Instance.TaxApis;

                // Server information is fetched and a token requested before the database is
                // touched. A connection or key failure therefore throws into the catch with no
                // recalculation, no counter use and no rows changed.
                _api.GetServerInformation();
                _api.RequestToken();

                // Tvam and cop are recalculated and committed in their own transaction before
                // the invoice is read and built. A failure there ends the send quietly here, because the
                // helper has already shown its own message box.
                if (!Update_Database_SendOneInvoice_BeforeSend(InvoiceType_, InvoiceRowID_))
                    return;

                // Reports supplies all reads for this send; the switch below chooses between the
                // sale tables and the sale-return tables.
                Reports reports = new Reports();

                DataTable t = new DataTable();
                DataTable dt_InvoiceH = new DataTable();
                DataTable dt_InvoiceD = new DataTable();

                // Any InvoiceType other than the two handled cases leaves dt_InvoiceH and
                // dt_InvoiceD as empty tables. The header defaults below then stay in place and no
                // body lines are built.
                switch (InvoiceType_)
                {
                    case Enums.InvoiceType.فاکتور_فروش:
                        dt_InvoiceH = reports.SL_InvoiceH(InvoiceRowID_);
                        dt_InvoiceD = reports.SL_InvoiceD_For_TaxPayer(InvoiceRowID_);
                        break;
                    case Enums.InvoiceType.فاکتور_برگشت_از_فروش:
                        dt_InvoiceH = reports.SL_InvoiceReturnH(InvoiceRowID_);
                        dt_InvoiceD = reports.SL_InvoiceReturnD_For_TaxPayer(InvoiceRowID_);
                        break;
                    default:
                        break;
                }

                // Prepare Data
                string s_billid = "";

                // Header
                string TaxPayer_irtaxid = "";
                // These defaults apply only when no header row is found. Ins starts at 1 and Tob
                // at 0, and a Tob that is still 0 after reading stops the send further down.
                string s_indatim = "";
                int? i_inty = 0;
                int i_GN_Company_ID = -1;
                int? i_inp = 0;
                int? i_ins = 1;
                string TaxPayer_tinb = "";
                int? Tob = 0;
                string s_sbc = "";
                string s_bid = "";
                string s_bpc = "";
                string s_bbc = "";
                string s_bpn = "";
                int? i_ft = 0;
                string s_scln = "";
                string s_scc = "";
                string s_crn = "";
                string s_cdcn = "";
                string s_cdcd = ""; // int 
                decimal Tprdis = 0, Tdis = 0, Tadis = 0, Tax17 = 0;

                // Footer
                decimal? Tonw = 0;
                decimal? Torv = 0;
                decimal? Tocv = 0;
                int? Setm = 0;
                decimal? Cap = 0;
                decimal? Insp = 0;
                decimal? Tvop = 0;
                string s_iinn = "";
                string s_acn = "";
                string s_trmn = "";
                int? Pmt = 0;
                string s_trn = "";
                string s_pcn = "";
                string s_pid = "";
                string s_pdt = ""; // int
                long? i_pv = 0;
                decimal? Tvam = 0;
                decimal? Todam = 0;
                decimal? Tbill = 0;
                // Only the first header row is read. Columns read with Convert.ToInt32, ToInt64 or
                // ToDecimal throw on DBNull, which sends control to the catch before anything is
                // sent. Columns read through Validating.GetNumericValue or GetStringValue are
                // given an explicit default of 0 or an empty string.
                if (dt_InvoiceH.Rows.Count > 0)
                {
                    i_GN_Company_ID = Convert.ToInt32(dt_InvoiceH.Rows[0]["GN_Company_ID"]);
                    TaxPayer_irtaxid = Convert.ToString(dt_InvoiceH.Rows[0]["TaxPayer_irtaxid"]);
                    s_indatim = Convert.ToString(dt_InvoiceH.Rows[0]["FDate"]);
                    i_inty = Convert.ToInt32(dt_InvoiceH.Rows[0]["TP_Fix_inty_ID"]);
                    i_inp = Convert.ToInt32(dt_InvoiceH.Rows[0]["TP_Fix_inp_ID"]);
                    i_ins = Convert.ToInt32(dt_InvoiceH.Rows[0]["TP_Fix_ins_ID"]);
                    TaxPayer_tinb = Convert.ToString(dt_InvoiceH.Rows[0]["EconomicNumber"]);
                    Tob = Convert.ToInt32(dt_InvoiceH.Rows[0]["TP_Fix_tob_ID"]);
                    s_sbc = Convert.ToString(dt_InvoiceH.Rows[0]["TaxPayer_sbc"]);
                    s_bid = Convert.ToString(dt_InvoiceH.Rows[0]["TaxPayer_bid"]);
                    s_bpc = Convert.ToString(dt_InvoiceH.Rows[0]["HomePostalCode"]);
                    s_bbc = Convert.ToString(dt_InvoiceH.Rows[0]["TaxPayer_bbc"]);
                    s_bpn = Convert.ToString(dt_InvoiceH.Rows[0]["TaxPayer_bpn"]);
                    i_ft = Convert.ToInt32(dt_InvoiceH.Rows[0]["TP_Fix_ft_ID"]);
                    s_scln = Convert.ToString(dt_InvoiceH.Rows[0]["TaxPayer_scln"]); // شماره فروشگاه
                    s_scc = Convert.ToString(dt_InvoiceH.Rows[0]["TaxPayer_scc"]);
                    s_crn = Convert.ToString(dt_InvoiceH.Rows[0]["TaxPayer_crn"]);
                    s_cdcn = Convert.ToString(dt_InvoiceH.Rows[0]["TaxPayer_cdcn"]);
                    s_cdcd = Convert.ToString(dt_InvoiceH.Rows[0]["TaxPayer_cdcd"]);
                    s_billid = Convert.ToString(dt_InvoiceH.Rows[0]["TaxPayer_billid"]);
                    Tprdis = Convert.ToDecimal(dt_InvoiceH.Rows[0]["TaxPayer_tprdis"]);
                    Tdis = Convert.ToDecimal(dt_InvoiceH.Rows[0]["TaxPayer_tdis"]);
                    Tadis = Convert.ToDecimal(dt_InvoiceH.Rows[0]["TaxPayer_tadis"]);
                    decimal sumTaxItemTot = Convert.ToDecimal(dt_InvoiceH.Rows[0]["SumTaxItemTot"]);
                    decimal SumInvoiceIncreaseTot = Convert.ToDecimal(dt_InvoiceH.Rows[0]["SumInvoiceIncreaseTot"]);
                    decimal PayableTot = Convert.ToDecimal(dt_InvoiceH.Rows[0]["PayableTot"]);
                    Tonw = Validating.GetNumericValue(dt_InvoiceH.Rows[0]["TaxPayer_tonw"], 0);
                    Torv = Validating.GetNumericValue(dt_InvoiceH.Rows[0]["TaxPayer_torv"], 0);
                    Tocv = Validating.GetNumericValue(dt_InvoiceH.Rows[0]["TaxPayer_tocv"], 0);
                    Setm = Convert.ToInt32(dt_InvoiceH.Rows[0]["TP_Fix_setm_ID"]);
                    Cap = Validating.GetNumericValue(dt_InvoiceH.Rows[0]["TaxPayer_cap"], 0);
                    Insp = Validating.GetNumericValue(dt_InvoiceH.Rows[0]["TaxPayer_insp"], 0);
                    Tvop = Validating.GetNumericValue(dt_InvoiceH.Rows[0]["TaxPayer_tvop"], 0);
                    Tax17 = FendebexLibrary.Validating.GetNumericValue(dt_InvoiceH.Rows[0]["TaxPayer_Tax17"], 0);
                    s_iinn = Convert.ToString(dt_InvoiceH.Rows[0]["TaxPayer_iinn"]);
                    s_acn = Convert.ToString(dt_InvoiceH.Rows[0]["TaxPayer_acn"]);
                    s_trmn = Convert.ToString(dt_InvoiceH.Rows[0]["TaxPayer_trmn"]);
                    Pmt = Convert.ToInt32(dt_InvoiceH.Rows[0]["TP_Fix_pmt_ID"]);
                    s_trn = Convert.ToString(dt_InvoiceH.Rows[0]["TaxPayer_trn"]);
                    s_pcn = Convert.ToString(dt_InvoiceH.Rows[0]["TaxPayer_pcn"]);
                    s_pid = Convert.ToString(dt_InvoiceH.Rows[0]["TaxPayer_pid"]);
                    s_pdt = Convert.ToString(dt_InvoiceH.Rows[0]["TaxPayer_pdt"]);
                    i_pv = Convert.ToInt64(dt_InvoiceH.Rows[0]["TaxPayer_pv"]);

                    string TaxPayer_ReferenceId = Validating.GetStringValue(dt_InvoiceH.Rows[0]["TaxPayer_ReferenceId"], "");

                    Tvam = Convert.ToDecimal(dt_InvoiceH.Rows[0]["TaxPayer_tvam"]);
                    Todam = Validating.GetNumericValue(dt_InvoiceH.Rows[0]["TaxPayer_todam"], 0);
                    Tbill = Validating.GetNumericValue(dt_InvoiceH.Rows[0]["TaxPayer_tbill"], 0);
                }

                // The FDate text is converted through FarsiDate.En_Date and Convert.ToDateTime.
                // The same DateTime feeds both the Indatim timestamp and GenerateTaxId, so the tax
                // id and the header time always describe the same moment.
                DateTime s_indatim_en_date = Convert.ToDateTime(FarsiDate.En_Date(s_indatim));

                int? i_cdcd;
                // s_cdcd is converted only when FarsiDate.Test_Date returns an empty string for
                // it. Any other result leaves Cdcd null, so a date that fails the check is not
                // sent.
                if (FarsiDate.Test_Date(s_cdcd) == "")
                {
                    // The date is taken at midnight UTC, so its milliseconds divided by those of a
                    // day give its day count since 1970-01-01, which fits in an int.
                    long d_cdcd = new DateTimeOffset(Convert.ToDateTime(FarsiDate.En_Date(s_cdcd)), TimeSpan.Zero).ToUnixTimeMilliseconds();
                    // For example, 259200000 ms divides to 3, the third day after the epoch. The
                    // integer division also drops any time-of-day part.
                    d_cdcd = d_cdcd / 86400000;
                    i_cdcd = (int)d_cdcd;
                }
                else
                    i_cdcd = null;

                // The payment date goes through the same day-count conversion as Cdcd and is
                // likewise null when Test_Date rejects it.
                int? i_pdt;
                if (FarsiDate.Test_Date(s_pdt) == "")
                {
                    long d_pdt = new DateTimeOffset(Convert.ToDateTime(FarsiDate.En_Date(s_pdt)), TimeSpan.Zero).ToUnixTimeMilliseconds();
                    d_pdt = d_pdt / 86400000;
                    i_pdt = (int)d_pdt;
                }
                else
                    i_pdt = null;

                string s_tins = "";
                // The seller's economic number comes from the company row that the invoice points
                // to. With no matching row, Tins stays an empty string rather than null, unlike
                // the buyer fields nulled below.
                t = reports.GN_Company(i_GN_Company_ID);
                if (t.Rows.Count > 0)
                {
                    s_tins = Convert.ToString(t.Rows[0]["EconomicNumber"]);
                }

                // A buyer type of 0 stops the send with a message in ErrDesc. This happens before
                // a counter value is taken, so a rejected invoice consumes no serial. The tvam and
                // cop updates already committed by the helper stay in place.
                if (Tob == 0)
                {
                    ErrDesc_ += "نوع شخص خریدار مشخص نشده است\n";
                    return;
                }

                // Blank strings and zero numbers become null here, so the DTO carries no value
                // instead of empty text or 0. The totals Tprdis, Tdis, Tadis, Tvam, Todam, Tbill
                // and Tax17 are not converted and are sent even when they are 0.
                if (TaxPayer_irtaxid.Trim() == "") TaxPayer_irtaxid = null;
                if (TaxPayer_tinb.Trim() == "") TaxPayer_tinb = null;
                if (s_sbc.Trim() == "") s_sbc = null;
                if (s_bid.Trim() == "") s_bid = null;
                if (s_bpc.Trim() == "") s_bpc = null;
                if (s_bbc.Trim() == "") s_bbc = null;
                if (s_bpn.Trim() == "") s_bpn = null;
                // Ft is nulled at 0 like the optional amounts, as are Setm and Pmt below. Inty,
                // Inp, Ins and Tob are always sent as read.
                if (i_ft == 0) i_ft = null;
                if (s_scln.Trim() == "") s_scln = null;
                if (s_scc.Trim() == "") s_scc = null;
                if (s_crn.Trim() == "") s_crn = null;
                if (s_cdcn.Trim() == "") s_cdcn = null;
                if (s_billid.Trim() == "") s_billid = null;
                if (Tonw == 0) Tonw = null;
                if (Torv == 0) Torv = null;
                if (Tocv == 0) Tocv = null;
                if (Setm == 0) Setm = null;
                if (s_iinn.Trim() == "") s_iinn = null;
                if (s_acn.Trim() == "") s_acn = null;
                if (s_trmn.Trim() == "") s_trmn = null;
                if (Pmt == 0) Pmt = null;
                if (s_trn.Trim() == "") s_trn = null;
                if (s_pcn.Trim() == "") s_pcn = null;
                if (s_pid.Trim() == "") s_pid = null;
                if (i_pv == 0) i_pv = null;
                if (Cap == 0) Cap = null;
                if (Insp == 0) Insp = null;
                if (Tvop == 0) Tvop = null;

                // Each call takes a new value from the company's serial counter. The serial
                // therefore advances on every send that gets this far, including sends that later
                // fail at the API.
                long l_invoiceNoInfo = Convert.ToInt64(reports.Get_New_CounterValue(i_GN_Company_ID, (int)Enums.GN_Fix_CounterName.سریال_صورتحساب_داخلی_حافظه_مالیاتی));
                // The serial is written in uppercase hex and left-padded with zeros to ten
                // characters: counter 255 gives FF and then 00000000FF. PadLeft never shortens a
                // value, so a serial needing more than ten hex digits keeps its full length.
                string s_invoiceNo = l_invoiceNoInfo.ToString("X");
                s_invoiceNo = s_invoiceNo.PadLeft(10, '0');

                // When a DateTime's Kind is not Utc, this constructor applies the machine's local
                // offset. Indatim is therefore the invoice time read as local time, whereas Cdcd
                // and Pdt use a zero offset.
                DateTimeOffset dateTimeOffset = new DateTimeOffset(s_indatim_en_date);

                long l_indatim = dateTimeOffset.ToUnixTimeMilliseconds();

                // مرحله اول : تولید شماره منحصر به فرد مالیاتی
                DateTime invoiceTime = s_indatim_en_date;
                // The tax id is built from the memory id, the same serial that becomes Inno, and
                // the invoice time. All three must match what is stored with the invoice
                // afterwards.
                string s_taxid = TaxApiService.Instance.TaxIdGenerator.GenerateTaxId(MemoryID_, l_invoiceNoInfo, invoiceTime);

                // مرحله دوم:  if? حل ارسال صورتحساب
                InvoiceHeaderDto invoiceHeaderDto = new InvoiceHeaderDto
                {
                    Taxid = s_taxid,
                    Irtaxid = TaxPayer_irtaxid, // شماره مالیاتی صورتحساب مرجع در موارد اصلاح و ابطال
                    Indatim = l_indatim,
                    Inty = i_inty, // نوع صورتحساب
                    Inno = s_invoiceNo, // این شماره* منحصر به فرد نیست
                    Ins = i_ins, // IRTaxidشماره موضوع صورتحساب
                    Inp = i_inp, // الگوی صورتحساب
                    Tins = s_tins, // شماره اقتصادی صادر کننده
                    Tinb = TaxPayer_tinb, // خریدار حقیقی فاقد شماره اقتصادی
                    Tob = Tob, // نوع شخص خریدار
                    Sbc = s_sbc, // کد شعبه فروشنده
                    Bid = s_bid, // شماره مالیاتی/ شناسه ملی خریدار
                    Bpc = s_bpc, // کد پستی خریدار
                    Bbc = s_bbc, // کداقتصادی خریدار
                    Bpn = s_bpn, // شماره پروانه گمرکی
                    Ft = i_ft, // TP_Fix_ft_ID نوع خودروی تحویل گیرنده  
                    Scln = s_scln, // شماره پلاک گمرک محل صدور مجوز* ها
                    Scc = s_scc, // کد شعبه گمرک محل صدور مجوز
                    Crn = s_crn, // شماره مجوز گمرگ* ها
                    Cdcn = s_cdcn, // شماره تخلیه و بارگیری
                    Cdcd = i_cdcd, // تاریخ مجوز* ها
                    Billid = s_billid, // number شماره رسید هایاسنادپرداخت یارانه
                    Tprdis = Tprdis, //  مجموع مبلغ قبل ازکسر تخفیف  
                    Tdis = Tdis, //  مجموع مبلغ تخفیف  
                    Tadis = Tadis, //  مجموع مبلغ بعد از کسر تخفیف  
                    Tvam = Tvam, // مجموع مالیات بر ارزش افزوده
                    Todam = Todam, // جمع مالیات سایر
                    Tbill = Tbill, // جمع صورتحساب* ها
                    Tonw = Tonw, // allowed number (1-12) جمع کل عوارض بر خودرو
                    Torv = Torv, // جمع عوارض بر ارزش افزوده 
                    Tocv = Tocv, // allowed number (1-24) جمع مالیات سالانه بر ارزش افزوده
                    Setm = Setm, // TP_Fix_setm_ID روش تسویه(فروش با سلف)
                    Cap = Cap, // الحساب پرداختی
                    Insp = Insp, // الحساب دریافتی
                    Tvop = Tvop, // نوع مالیات سایر
                    Tax17 = Tax17, // دی نهایی بعد از کسر  ماده 169مجموع مبلغ مالیات کسر شده ب
                };

                // مرحله سوم: آماده سازی بدنه صورتحساب
                var invoiceBodyDtos = new List<InvoiceBodyDto>();
                // One body line is built per detail row, in the order Reports returns them. An
                // invoice with no detail rows is sent with an empty body list.
                for (int j = 0; j < dt_InvoiceD.Rows.Count; j++)
                {
                    // Item columns are read with Convert.ToString, or with
                    // Validating.GetNumericValue defaulting to 0. Sstid, Sstt, Mu, Am, Fee, Prdis,
                    // Dis, Adis, Vra and Vam are sent as read, including empty text or 0.
                    string s_sstid = Convert.ToString(dt_InvoiceD.Rows[j]["CM_Good_CodeInTaxSystem"]);
                    string s_sstt = Convert.ToString(dt_InvoiceD.Rows[j]["CM_Good_ID_N"]);
                    decimal f_am = Validating.GetNumericValue(dt_InvoiceD.Rows[j]["Quantity"], 0);
                    string s_mu = Convert.ToString(dt_InvoiceD.Rows[j]["CM_MeasureUnit_CodeInTaxSystem"]);
                    decimal? f_nw = Validating.GetNumericValue(dt_InvoiceD.Rows[j]["TaxPayer_nw"], 0);
                    decimal? f_fee = Validating.GetNumericValue(dt_InvoiceD.Rows[j]["UnitPrice"], 0);
                    decimal? f_cfee = Validating.GetNumericValue(dt_InvoiceD.Rows[j]["TaxPayer_cfee"], 0);
                    string s_cut = Convert.ToString(dt_InvoiceD.Rows[j]["ISO_4217_AlphabeticCode"]);
                    decimal? f_exr = Validating.GetNumericValue(dt_InvoiceD.Rows[j]["TaxPayer_exr"], 0);
                    decimal? f_ssrv = Validating.GetNumericValue(dt_InvoiceD.Rows[j]["TaxPayer_ssrv"], 0);
                    decimal? f_sscv = Validating.GetNumericValue(dt_InvoiceD.Rows[j]["TaxPayer_sscv"], 0);
                    decimal? Prdis = Validating.GetNumericValue(dt_InvoiceD.Rows[j]["TaxPayer_prdis"], 0);
                    decimal? Dis = Validating.GetNumericValue(dt_InvoiceD.Rows[j]["TaxPayer_dis"], 0);
                    decimal? Adis = Validating.GetNumericValue(dt_InvoiceD.Rows[j]["TaxPayer_adis"], 0);
                    decimal? Vra = Validating.GetNumericValue(dt_InvoiceD.Rows[j]["TaxPercent"], 0);
                    string Odt = Convert.ToString(dt_InvoiceD.Rows[j]["TaxPayer_odt"]);
                    decimal? Odr = Validating.GetNumericValue(dt_InvoiceD.Rows[j]["TaxPayer_odr"], 0);
                    decimal? Odam = Validating.GetNumericValue(dt_InvoiceD.Rows[j]["TaxPayer_odam"], 0);
                    string Olt = Convert.ToString(dt_InvoiceD.Rows[j]["TaxPayer_olt"]);
                    decimal? Olr = Validating.GetNumericValue(dt_InvoiceD.Rows[j]["TaxPayer_olr"], 0);
                    decimal? Olam = Validating.GetNumericValue(dt_InvoiceD.Rows[j]["TaxPayer_olam"], 0);
                    decimal? Consfee = Validating.GetNumericValue(dt_InvoiceD.Rows[j]["TaxPayer_consfee"], 0);
                    decimal? Spro = Validating.GetNumericValue(dt_InvoiceD.Rows[j]["TaxPayer_spro"], 0);
                    decimal? Bros = Validating.GetNumericValue(dt_InvoiceD.Rows[j]["TaxPayer_bros"], 0);
                    decimal? Tcpbs = Validating.GetNumericValue(dt_InvoiceD.Rows[j]["TaxPayer_tcpbs"], 0);
                    decimal? Cop = Validating.GetNumericValue(dt_InvoiceD.Rows[j]["TaxPayer_cop"], 0);
                    decimal? Vop = Validating.GetNumericValue(dt_InvoiceD.Rows[j]["TaxPayer_vop"], 0);
                    string Bsrn = Convert.ToString(dt_InvoiceD.Rows[j]["TaxPayer_bsrn"]);
                    decimal? f_vam = Validating.GetNumericValue(dt_InvoiceD.Rows[j]["TaxPayer_vam"], 0);
                    decimal? Tsstam = Validating.GetNumericValue(dt_InvoiceD.Rows[j]["TaxPayer_tsstam"], 0);

                    // As in the header, optional zero and blank values become null before the line
                    // DTO is built.
                    if (f_nw == 0) f_nw = null;
                    if (f_cfee == 0) f_cfee = null;
                    if (s_cut.Trim() == "") s_cut = null;
                    if (f_exr == 0) f_exr = null;
                    if (f_ssrv == 0) f_ssrv = null;
                    if (f_sscv == 0) f_sscv = null;
                    if (Odt.Trim() == "") Odt = null;
                    if (Odr == 0) Odr = null;
                    if (Odam == 0) Odam = null;
                    if (Olt.Trim() == "") Olt = null;
                    if (Olr == 0) Olr = null;
                    if (Olam == 0) Olam = null;
                    // Consfee, Spro and Bros are nulled at 0 only when the invoice pattern is not
                    // the TP_Fix_inp member named in the check. For that pattern a 0 is kept and
                    // sent as 0.
                    if (Consfee == 0 && i_inp != (int)Enums.TP_Fix_inp.الگوی_سوم_صورت_حساب_طلا_جواهر_و_پلاتین) Consfee = null;
                    if (Spro == 0 && i_inp != (int)Enums.TP_Fix_inp.الگوی_سوم_صورت_حساب_طلا_جواهر_و_پلاتین) Spro = null;
                    if (Bros == 0 && i_inp != (int)Enums.TP_Fix_inp.الگوی_سوم_صورت_حساب_طلا_جواهر_و_پلاتین) Bros = null;
                    if (Tcpbs == 0) Tcpbs = null;
                    if (Cop == 0) Cop = null;
                    if (Vop == 0) Vop = null;
                    if (Bsrn.Trim() == "") Bsrn = null;
                    if (Tsstam == 0) Tsstam = null;

                    invoiceBodyDtos.Add(new InvoiceBodyDto
                    {
                        Sstid = s_sstid, // شماره کالایا خدمات
                        Sstt = s_sstt, // شرح کالایا خدمات*
                        Am = f_am, // تعداد/ حجم/ وزن*
                        Mu = s_mu, // واحد اندازه گیری*
                        Nw = f_nw, // وزن خالص مصرفی
                        Fee = f_fee, // مبلغ واحد
                        Cfee = f_cfee, // نرخ برابر ارز
                        Cut = s_cut, // واحد پولی ارز
                        Exr = f_exr, // TSF_PriceDiff ||  نرخ تسعیر ارز
                        Ssrv = f_ssrv,
                        Sscv = f_sscv,
                        Prdis = Prdis, // مبلغ قبل از تخفیف*
                        Dis = Dis, // مبلغ تخفیف
                        Adis = Adis, // مبلغ بعد از تخفیف*
                        Vra = Vra, // نرخ مالیات برازش افزوده
                        Vam = f_vam, // مالیات برارزش افزوده*
                        Odt = Odt, // موضوع سایر مالیات و عوارض
                        Odr = Odr, // نرخ سایر مالیات و عوارض
                        Odam = Odam, // تمبر مالیات و عوارض
                        Olt = Olt, // موضوع سایر عوارض
                        Olr = Olr, // نرخ سایر عوارض
                        Olam = Olam, // تمبر عوارض
                        Consfee = Consfee, // حق الامتیاز، حق الثبت اختراع و مانند آنها
                        Spro = Spro, // سهم پیمانکار طبق متن قرارداد فی مابین
                        Bros = Bros, // سهم کارفرما طبق متن قرارداد فی مابین
                        Tcpbs = Tcpbs, // کالای مشمول طرح جامع پایانه* 
                        Cop = Cop, // عوارض ارزش افزوده کالا
                        Vop = Vop, // عوارض ارزش افزوده
                        Bsrn = Bsrn, // شماره پلاک خودرو
                        Tsstam = Tsstam, // اجات تشویقی
                    });
                }

                //مرحله چهارم: تسویه و پرداخت
                PaymentDto invoicePaymentDto = new PaymentDto()
                {
                    Iinn = s_iinn, // اینترنتی(درگاه بانک)
                    Acn = s_acn, // شباحسابحسابدریافتکننده
                    Trmn = s_trmn, // شبايانهپايانهپذيرنده
                    Pmt = Pmt, // تراکنشبانکیTP_Fix_pmt_ID نوع 
                    Trn = s_trn, // شماره پیگیری بانکی
                    Pcn = s_pcn, // id (1-50) شماره کارت خریدار
                    Pid = s_pid, // شماره پذیرنده فروشگاهی
                    Pdt = i_pdt, // پرداخت تاریخ
                    Pv = i_pv, // مبلغ پرداختشده
                };

                // Exactly one invoice with one payment entry goes into the packet. The payment
                // entry is added even when every one of its fields is null.
                List<InvoiceDto> _invoice = new List<InvoiceDto>()
                {
                    new InvoiceDto()
                    {
                        Header =  invoiceHeaderDto,
                        Body = invoiceBodyDtos,
                        Payments = new List<PaymentDto>() { invoicePaymentDto },
                    }
                };

                // Only the first result of the response body is read, matching the single invoice
                // sent. An empty result list makes First throw, which ends in the catch with
                // nothing written to the database.
                var packetResponse = _api.SendInvoices(_invoice).Body.Result.First();
                string s_uid = packetResponse.Uid;
                string s_referenceId = packetResponse.ReferenceNumber;

                // Storing the tax id, the hex serial, the uid and the reference number ties the
                // row to this send, and InquiryOneInvoicByReferenceId later reads the reference id
                // stored here. The returned bool is discarded, so a failed write shows up only
                // through the helper's message boxes.
                Update_Database_SendOneInvoice(InvoiceType_, InvoiceRowID_, s_taxid, s_invoiceNo, s_uid, s_referenceId);
            }
            catch (Exception ex)
            {
                // Only the exception message is kept. No message box is shown here and ErrDesc is
                // not touched, so the caller must read PublicVariable.LastErr_ to see the failure.
                PublicVariable.LastErr_ = ex.Message;
            }
        }

        /// <summary>
        /// Recalculates tvam and then cop for the invoice header in one transaction, before the
        /// send reads them. Returns true only after both updates succeed and the commit runs. On
        /// any false step or exception it returns false, closes the connection without committing
        /// and shows a message box.
        /// </summary>
        public bool Update_Database_SendOneInvoice_BeforeSend(
                    Enums.InvoiceType InvoiceType_,
                    long InvoiceRowID_)
        {
            // LastErr_ is cleared first, so the failure message box shows nothing left over from
            // an earlier call.
            bool result = false;
            PublicVariable.LastErr_ = "";
            var cnn = new System.Data.SqlClient.SqlConnection(PublicVariable.CnStringERP);
            try
            {
                cnn.Open();
                // Every Operations call below shares this transaction and connection, so either
                // both recalculations are committed or neither is.
                System.Data.SqlClient.SqlTransaction transaction = cnn.BeginTransaction();

                //------------------------------ update
                Operations operations = new Operations(transaction, cnn);
                // The table name chosen here is passed to every Operations call. An InvoiceType
                // other than the two handled cases leaves it as an empty string.
                string s_SL_InvoiceH_OR_SL_InvoiceReturnH = "";
                switch (InvoiceType_)
                {
                    case Enums.InvoiceType.فاکتور_فروش:
                        s_SL_InvoiceH_OR_SL_InvoiceReturnH = "SL_InvoiceH";
                        break;
                    case Enums.InvoiceType.فاکتور_برگشت_از_فروش:
                        s_SL_InvoiceH_OR_SL_InvoiceReturnH = "SL_InvoiceReturnH";
                        break;
                    default:
                        break;
                }

                // tvam is recalculated before cop. A false result jumps to OutFun and skips the
                // commit.
                if (!operations.Calc_and_Update_SL_Invoice_OR_SL_InvoiceReturn_TaxPayer_tvam(
                                    InvoiceRowID_, s_SL_InvoiceH_OR_SL_InvoiceReturnH))
                    goto OutFun;

                if (!operations.Calc_and_Update_SL_Invoice_OR_SL_InvoiceReturn_TaxPayer_cop(
                                    InvoiceRowID_, s_SL_InvoiceH_OR_SL_InvoiceReturnH))
                    goto OutFun;

                // The commit is reached only when both recalculations returned true.
                transaction.Commit();
                result = true;
            }
            catch (Exception ex)
            {
                // An exception shows its message and then falls through to OutFun. Because result
                // is still false, a second box with LastErr_ follows.
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }

        // Closing a SqlConnection while its transaction is uncommitted rolls the transaction back,
        // so jumping here leaves the invoice rows as they were.
        OutFun:
            if (cnn.State == System.Data.ConnectionState.Open)
                cnn.Close();

            // On failure the user sees LastErr_, which is empty unless a step set it during this
            // call.
            if (!result)
                System.Windows.Forms.MessageBox.Show(PublicVariable.LastErr_);

            return result;
        }

        /// <summary>
        /// Stores the send outcome on the invoice header in one transaction: the tax id, the hex
        /// serial, the uid with the reference id, and the send status. Returns true only when all
        /// four updates succeed and commit. Otherwise the rows are left unchanged and message boxes
        /// report the failure.
        /// </summary>
        public bool Update_Database_SendOneInvoice(
            Enums.InvoiceType InvoiceType_,
            long InvoiceRowID_,
            string TaxPayer_taxid_,
            string TaxPayer_Inno_,
            string TaxPayer_UID_,
            string TaxPayer_ReferenceId_)
        {
            // result stays false until the commit, and the OutFun block uses it both for the
            // return value and to decide whether to show LastErr_.
            bool result = false;
            PublicVariable.LastErr_ = "";
            var cnn = new System.Data.SqlClient.SqlConnection(PublicVariable.CnStringERP);
            try
            {
                cnn.Open();
                System.Data.SqlClient.SqlTransaction transaction = cnn.BeginTransaction();

                //------------------------------ update
                Operations operations = new Operations(transaction, cnn);
                string s_SL_InvoiceH_OR_SL_InvoiceReturnH = "";
                switch (InvoiceType_)
                {
                    case Enums.InvoiceType.فاکتور_فروش:
                        s_SL_InvoiceH_OR_SL_InvoiceReturnH = "SL_InvoiceH";
                        break;
                    case Enums.InvoiceType.فاکتور_برگشت_از_فروش:
                        s_SL_InvoiceH_OR_SL_InvoiceReturnH = "SL_InvoiceReturnH";
                        break;
                    default:
                        break;
                }

                // The four updates run in this order, and the first one that returns false stops
                // the rest. Nothing is committed on that path, so a partial write is never kept.
                if (!operations.Update_SL_InvoiceH_OR_SL_InvoiceReturnH_TaxPayer_taxid(
                                    InvoiceRowID_, s_SL_InvoiceH_OR_SL_InvoiceReturnH,
                                    TaxPayer_taxid_))
                    goto OutFun;

                if (!operations.Update_SL_InvoiceH_OR_SL_InvoiceReturnH_TaxPayer_Inno(
                                    InvoiceRowID_, s_SL_InvoiceH_OR_SL_InvoiceReturnH,
                                    TaxPayer_Inno_))
                    goto OutFun;

                // The uid and the reference id are written together in a single call.
                if (!operations.Update_SL_InvoiceH_OR_SL_InvoiceReturnH_TaxPayer_ReferenceId(
                                    InvoiceRowID_, s_SL_InvoiceH_OR_SL_InvoiceReturnH,
                                    TaxPayer_UID_, TaxPayer_ReferenceId_))
                    goto OutFun;

                // The status written here is the TP_Fix_SendStatus member that
                // InquiryOneInvoicByReferenceId later overwrites with a success or failure member.
                int TP_Fix_SendStatus_ID_ = (int)Enums.TP_Fix_SendStatus.ارسال_شده_و_در_انتظار_استعلام;
                if (!operations.Update_SL_InvoiceH_OR_SL_InvoiceReturnH_TP_Fix_SendStatus_ID(
                                    InvoiceRowID_,
                                    s_SL_InvoiceH_OR_SL_InvoiceReturnH,
                                    TP_Fix_SendStatus_ID_))
                    goto OutFun;

                // The commit happens only after all four updates returned true.
                transaction.Commit();
                result = true;
            }
            catch (Exception ex)
            {
                // As in the other helpers, an exception produces two boxes: its own message here,
                // then LastErr_ after OutFun.
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }

        OutFun:
            if (cnn.State == System.Data.ConnectionState.Open)
                cnn.Close();

            if (!result)
                System.Windows.Forms.MessageBox.Show(PublicVariable.LastErr_);

            return result;
        }

        /// <summary>
        /// Queries the tax API by the reference id stored on the invoice header and records the
        /// outcome. SUCCESS and FAILED each map to a TP_Fix_SendStatus member, which is written
        /// through Update_Database_InquiryOneInvoicByReferenceId. Any other status, or a null
        /// result, leaves the row unchanged. No try/catch surrounds this method, so exceptions
        /// reach the caller.
        /// </summary>
        public void InquiryOneInvoicByReferenceId(Enums.InvoiceType InvoiceType_, long InvoiceRowID_)
        {
            // The service is reinitialized exactly as in SendOneInvoice, so the same key mode and
            // URL rules apply.
            if (PrivateKeyReadingMode == 0) // PEM File Address
            {
                TaxApiService.Instance
                        .Init(MemoryID_,
                            new Pkcs8SignatoryConfig(s_pemFilePath_),
                            new NormalProperties(ClientType.SELF_TSP, ""),
                            baseUrl_
                        );
            }
            else if (PrivateKeyReadingMode == 1) // PrivateKey Text
            {
                TaxApiService.Instance
                        .Init(MemoryID_,
                            new SignatoryConfig(PrivateKey_, null),
                            new NormalProperties(ClientType.SELF_TSP, ""),
                            baseUrl_
                        );
            }

            _api = TaxApiService.Instance.TaxApis;

            // The order is the same as in a send: server information and a token come before any
            // query.
            _api.GetServerInformation();
            _api.RequestToken();

            Reports reports = new Reports();

            DataTable dt_InvoiceH = new DataTable();
            DataTable dt_InvoiceD = new DataTable();

            switch (InvoiceType_)
            {
                case Enums.InvoiceType.فاکتور_فروش:
                    dt_InvoiceH = reports.SL_InvoiceH(InvoiceRowID_);
                    dt_InvoiceD = reports.SL_InvoiceD_For_TaxPayer(InvoiceRowID_);
                    break;
                case Enums.InvoiceType.فاکتور_برگشت_از_فروش:
                    dt_InvoiceH = reports.SL_InvoiceReturnH(InvoiceRowID_);
                    dt_InvoiceD = reports.SL_InvoiceReturnD_For_TaxPayer(InvoiceRowID_);
                    break;
                default:
                    break;
            }

            string s_referenceId = "", s_uid = "";
            if (dt_InvoiceH.Rows.Count > 0)
            {
                string s_taxid = Validating.GetStringValue(dt_InvoiceH.Rows[0]["TaxPayer_taxid"], "");
                s_referenceId = Validating.GetStringValue(dt_InvoiceH.Rows[0]["TaxPayer_ReferenceId"], "");
            }

            s_referenceId = Validating.PersianNumbersToEnglishNumber(s_referenceId);

            // One reference id is queried, so only the first entry of the returned list is
            // examined. A non-null but empty list makes t[0] throw to the caller.
            List<InquiryResultModel> t = _api.InquiryByReferenceId(new List<string>() { s_referenceId });

            string s_status = "";
            if (t != null)
            {
                s_status = t[0].Status;
            }

            // The status strings are compared exactly and case-sensitively. Any other value, for
            // example one still in progress, leaves the stored status as it was, so the inquiry
            // can be repeated later.
            if (s_status == "SUCCESS")
            {
                Update_Database_InquiryOneInvoicByReferenceId(
                    InvoiceType_, InvoiceRowID_,
                    Enums.TP_Fix_SendStatus.نتیجه_استعلام_ارسال_موفق);
            }
            else if (s_status == "FAILED")
            {
                Update_Database_InquiryOneInvoicByReferenceId(
                    InvoiceType_, InvoiceRowID_,
                    Enums.TP_Fix_SendStatus.نتیجه_استعلام_ارسال_ناموفق);
            }
        }

        /// <summary>
        /// Writes one send status to the invoice header inside a transaction, using the same open,
        /// update, and commit or roll back pattern as the other Update_Database_ helpers. Returns
        /// true only after the commit.
        /// </summary>
        public bool Update_Database_InquiryOneInvoicByReferenceId(
                    Enums.InvoiceType InvoiceType_,
                    long InvoiceRowID_,
                    Enums.TP_Fix_SendStatus TP_Fix_SendStatus_ID_)
        {
            bool result = false;
            PublicVariable.LastErr_ = "";
            var cnn = new System.Data.SqlClient.SqlConnection(PublicVariable.CnStringERP);
            try
            {
                cnn.Open();
                System.Data.SqlClient.SqlTransaction transaction = cnn.BeginTransaction();

                //------------------------------ update
                Operations operations = new Operations(transaction, cnn);
                string s_SL_InvoiceH_OR_SL_InvoiceReturnH = "";
                switch (InvoiceType_)
                {
                    case Enums.InvoiceType.فاکتور_فروش:
                        s_SL_InvoiceH_OR_SL_InvoiceReturnH = "SL_InvoiceH";
                        break;
                    case Enums.InvoiceType.فاکتور_برگشت_از_فروش:
                        s_SL_InvoiceH_OR_SL_InvoiceReturnH = "SL_InvoiceReturnH";
                        break;
                    default:
                        break;
                }

                // This update is the only step, so the commit depends on it alone.
                if (!operations.Update_SL_InvoiceH_OR_SL_InvoiceReturnH_TP_Fix_SendStatus_ID(
                                    InvoiceRowID_,
                                    s_SL_InvoiceH_OR_SL_InvoiceReturnH,
                                    (int)TP_Fix_SendStatus_ID_))
                    goto OutFun;

                transaction.Commit();
                result = true;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }

        OutFun:
            if (cnn.State == System.Data.ConnectionState.Open)
                cnn.Close();

            // Any failure, whether a false return or an exception, ends with the LastErr_ box.
            if (!result)
                System.Windows.Forms.MessageBox.Show(PublicVariable.LastErr_);

            return result;
        }




        /// <summary>
        /// Sends a revocation for an invoice already reported. The revocation is a header-only
        /// invoice whose Irtaxid is the original's stored tax id and whose Ins is set to the
        /// TP_Fix_ins member assigned below. An invoice already flagged as revoked is refused with
        /// a message in ErrDesc before any serial is taken. On a response, the status, the revoked
        /// flag, the uid and the reference id are stored; failures end in the catch, which stores
        /// the message in PublicVariable.LastErr_.
        /// </summary>
        public void RevokeOneInvoice(Enums.InvoiceType InvoiceType_, long InvoiceRowID_)
        {
            try
            {
                // Init and the token request repeat on every revoke, just as in a send.
                if (PrivateKeyReadingMode == 0) // PEM File Address
                {
                    TaxApiService.Instance
                            .Init(MemoryID_,
                                new Pkcs8SignatoryConfig(s_pemFilePath_),
                                new NormalProperties(ClientType.SELF_TSP, ""),
                                baseUrl_
                            );
                }
                else if (PrivateKeyReadingMode == 1) // PrivateKey Text
                {
                    TaxApiService.Instance
                            .Init(MemoryID_,
                                new SignatoryConfig(PrivateKey_, null),
                                new NormalProperties(ClientType.SELF_TSP, ""),
                                baseUrl_
                            );
                }

                _api = TaxApiService.Instance.TaxApis;

                _api.GetServerInformation();
                _api.RequestToken();

                Reports reports = new Reports();

                DataTable dt_InvoiceH = new DataTable();
                DataTable dt_InvoiceD = new DataTable();
                DataTable t = new DataTable();

                switch (InvoiceType_)
                {
                    case Enums.InvoiceType.فاکتور_فروش:
                        dt_InvoiceH = reports.SL_InvoiceH(InvoiceRowID_);
                        dt_InvoiceD = reports.SL_InvoiceD_For_TaxPayer(InvoiceRowID_);
                        break;
                    case Enums.InvoiceType.فاکتور_برگشت_از_فروش:
                        dt_InvoiceH = reports.SL_InvoiceReturnH(InvoiceRowID_);
                        dt_InvoiceD = reports.SL_InvoiceReturnD_For_TaxPayer(InvoiceRowID_);
                        break;
                    default:
                        break;
                }

                // Prepare Data
                // Header
                string TaxPayer_taxid = "";
                string TaxPayer_irtaxid = "";
                string s_indatim = "";
                int? i_inty = 0;
                int i_GN_Company_ID = -1;
                int? i_inp = 0;
                int? i_ins = 1;

                string s_cdcd = ""; // int 
                string s_pdt = ""; // int

                // IsRevoked stays false when no header row is found. The header reads below follow
                // the same DBNull rules as in SendOneInvoice: columns read by Convert throw on
                // null, even though most of them are not sent in the revocation.
                bool IsRevoked = false;
                if (dt_InvoiceH.Rows.Count > 0)
                {
                    i_GN_Company_ID = Convert.ToInt32(dt_InvoiceH.Rows[0]["GN_Company_ID"]);
                    TaxPayer_taxid = Convert.ToString(dt_InvoiceH.Rows[0]["TaxPayer_taxid"]);
                    TaxPayer_irtaxid = Convert.ToString(dt_InvoiceH.Rows[0]["TaxPayer_irtaxid"]);
                    s_indatim = Convert.ToString(dt_InvoiceH.Rows[0]["FDate"]);
                    i_inty = Convert.ToInt32(dt_InvoiceH.Rows[0]["TP_Fix_inty_ID"]);
                    i_inp = Convert.ToInt32(dt_InvoiceH.Rows[0]["TP_Fix_inp_ID"]);
                    string TaxPayer_tinb = Convert.ToString(dt_InvoiceH.Rows[0]["EconomicNumber"]);
                    int Tob = Convert.ToInt32(dt_InvoiceH.Rows[0]["TP_Fix_tob_ID"]);
                    string s_sbc = Convert.ToString(dt_InvoiceH.Rows[0]["TaxPayer_sbc"]);
                    string s_bid = Convert.ToString(dt_InvoiceH.Rows[0]["TaxPayer_bid"]);
                    string s_bpc = Convert.ToString(dt_InvoiceH.Rows[0]["HomePostalCode"]);
                    string s_bbc = Convert.ToString(dt_InvoiceH.Rows[0]["TaxPayer_bbc"]);
                    string s_bpn = Convert.ToString(dt_InvoiceH.Rows[0]["TaxPayer_bpn"]);
                    int i_ft = Convert.ToInt32(dt_InvoiceH.Rows[0]["TP_Fix_ft_ID"]);
                    string s_scln = Convert.ToString(dt_InvoiceH.Rows[0]["TaxPayer_scln"]); // شماره فروشگاه
                    string s_scc = Convert.ToString(dt_InvoiceH.Rows[0]["TaxPayer_scc"]);
                    string s_crn = Convert.ToString(dt_InvoiceH.Rows[0]["TaxPayer_crn"]);
                    string s_cdcn = Convert.ToString(dt_InvoiceH.Rows[0]["TaxPayer_cdcn"]);
                    s_cdcd = Convert.ToString(dt_InvoiceH.Rows[0]["TaxPayer_cdcd"]);
                    string s_billid = Convert.ToString(dt_InvoiceH.Rows[0]["TaxPayer_billid"]);
                    decimal sumItemTot = Convert.ToDecimal(dt_InvoiceH.Rows[0]["SumItemTot"]);
                    decimal sumDiscountItemTot = Convert.ToDecimal(dt_InvoiceH.Rows[0]["SumDiscountItemTot"]);
                    decimal sumTaxItemTot = Convert.ToDecimal(dt_InvoiceH.Rows[0]["SumTaxItemTot"]);
                    decimal SumInvoiceIncreaseTot = Convert.ToDecimal(dt_InvoiceH.Rows[0]["SumInvoiceIncreaseTot"]);
                    decimal PayableTot = Convert.ToDecimal(dt_InvoiceH.Rows[0]["PayableTot"]);
                    decimal? Tonw = Validating.GetNumericValue(dt_InvoiceH.Rows[0]["TaxPayer_tonw"], 0);
                    decimal? Torv = Validating.GetNumericValue(dt_InvoiceH.Rows[0]["TaxPayer_torv"], 0);
                    decimal? Tocv = Validating.GetNumericValue(dt_InvoiceH.Rows[0]["TaxPayer_tocv"], 0);
                    int? Setm = Convert.ToInt32(dt_InvoiceH.Rows[0]["TP_Fix_setm_ID"]);
                    decimal? Cap = Validating.GetNumericValue(dt_InvoiceH.Rows[0]["TaxPayer_cap"], 0);
                    decimal? Insp = Validating.GetNumericValue(dt_InvoiceH.Rows[0]["TaxPayer_insp"], 0);
                    decimal? Tvop = Validating.GetNumericValue(dt_InvoiceH.Rows[0]["TaxPayer_tvop"], 0);
                    decimal? Tax17 = Validating.GetNumericValue(dt_InvoiceH.Rows[0]["TaxPayer_Tax17"], 0);
                    string s_iinn = Convert.ToString(dt_InvoiceH.Rows[0]["TaxPayer_iinn"]);
                    string s_acn = Convert.ToString(dt_InvoiceH.Rows[0]["TaxPayer_acn"]);
                    string s_trmn = Convert.ToString(dt_InvoiceH.Rows[0]["TaxPayer_trmn"]);
                    int? Pmt = Convert.ToInt32(dt_InvoiceH.Rows[0]["TP_Fix_pmt_ID"]);
                    string s_trn = Convert.ToString(dt_InvoiceH.Rows[0]["TaxPayer_trn"]);
                    string s_pcn = Convert.ToString(dt_InvoiceH.Rows[0]["TaxPayer_pcn"]);
                    string s_pid = Convert.ToString(dt_InvoiceH.Rows[0]["TaxPayer_pid"]);
                    s_pdt = Convert.ToString(dt_InvoiceH.Rows[0]["TaxPayer_pdt"]);
                    long? i_pv = Convert.ToInt64(dt_InvoiceH.Rows[0]["TaxPayer_pv"]);

                    string TaxPayer_ReferenceId = Validating.GetStringValue(dt_InvoiceH.Rows[0]["TaxPayer_ReferenceId"], "");

                    // Within this class, Update_Database_RevokeOneInvoice sets this flag after a
                    // revocation packet gets a response.
                    IsRevoked = Validating.GetBooleanValue(dt_InvoiceH.Rows[0]["TaxPayer_IsRevoked"], false);
                }

                DateTime s_indatim_en_date = Convert.ToDateTime(FarsiDate.En_Date(s_indatim));

                int? i_cdcd;
                if (FarsiDate.Test_Date(s_cdcd) == "")
                {
                    long d_cdcd = new DateTimeOffset(Convert.ToDateTime(FarsiDate.En_Date(s_cdcd))).ToUnixTimeMilliseconds();
                    d_cdcd = d_cdcd / 86400;
                    i_cdcd = (int)d_cdcd;
                }
                else
                    i_cdcd = null;

                string s_pdt_;
                if (FarsiDate.Test_Date(s_pdt) == "")
                {
                    long d_pdt = new DateTimeOffset(Convert.ToDateTime(FarsiDate.En_Date(s_pdt))).ToUnixTimeMilliseconds();
                    d_pdt = d_pdt / 86400;
                    s_pdt_ = d_pdt.ToString();
                }
                else
                    s_pdt_ = null;

                // Tins is part of the revocation header, so the company row is read here just as
                // in a send.
                string s_tins = "";
                t = reports.GN_Company(i_GN_Company_ID);
                if (t.Rows.Count > 0)
                {
                    s_tins = Convert.ToString(t.Rows[0]["EconomicNumber"]);
                }

                // The already-revoked check comes before Get_New_CounterValue, so a refused
                // revocation consumes no serial.
                if (IsRevoked)
                {
                    ErrDesc_ += "قبلاً باطل شده است\n";
                    return;
                }

                // A revocation takes a fresh serial from the same counter as ordinary sends, and
                // the new tax id is generated from it below. The original's tax id goes only into
                // Irtaxid. For example, counter 4096 gives 1000 in hex and then 0000001000.
                long l_invoiceNoInfo = Convert.ToInt64(reports.Get_New_CounterValue(i_GN_Company_ID, (int)Enums.GN_Fix_CounterName.سریال_صورتحساب_داخلی_حافظه_مالیاتی));
                string s_invoiceNo = l_invoiceNoInfo.ToString("X");
                s_invoiceNo = s_invoiceNo.PadLeft(10, '0');

                // As in a send, Indatim applies the local offset to the invoice date, so the
                // revocation carries the original invoice's date rather than the time of revoking.
                DateTimeOffset dateTimeOffset = new DateTimeOffset(s_indatim_en_date);
                long l_indatim = dateTimeOffset.ToUnixTimeMilliseconds();
                // مرحله اول : تولید شماره منحصر به فرد مالیاتی
                DateTime invoiceTime = s_indatim_en_date;
                string s_taxid = TaxApiService.Instance.TaxIdGenerator.GenerateTaxId(MemoryID_, l_invoiceNoInfo, invoiceTime);

                // Ins replaces its initial value of 1 with the revocation member, whatever subject
                // the original send had.
                i_ins = (int)Enums.TP_Fix_ins.ابطالی;

                // مرحله دوم:  if? حل ارسال صورتحساب
                InvoiceHeaderDto invoiceHeaderDto = new InvoiceHeaderDto
                {
                    Taxid = s_taxid,
                    Irtaxid = TaxPayer_taxid, // شماره مالیاتی صورتحساب مرجع در موارد اصلاح و ابطال
                    Indatim = l_indatim,
                    Inty = i_inty, // نوع صورتحساب
                    Inno = s_invoiceNo, // the serial that the tax id above carries
                    Ins = i_ins, // IRTaxidشماره موضوع صورتحساب
                    Inp = i_inp, // الگوی صورتحساب
                    Tins = s_tins, // شماره اقتصادی صادر کننده
                };

                // The revocation carries only the header; Body and Payments are left unset.
                List<InvoiceDto> _invoice = new List<InvoiceDto>()
                {
                    new InvoiceDto()
                    {
                        Header =  invoiceHeaderDto,
                    }
                };

                // Only the first result is read, and an empty result throws into the catch,
                // leaving the row unmarked.
                var packetResponse = _api.SendInvoices(_invoice).Body.Result.First();

                string s_uid = packetResponse.Uid;
                string s_referenceId = packetResponse.ReferenceNumber;

                // The status passed is the same member a normal send stores, so
                // InquiryOneInvoicByReferenceId can later resolve the revocation by its new
                // reference id. The new tax id and serial are not passed, so they are not stored.
                Update_Database_RevokeOneInvoice(InvoiceType_, InvoiceRowID_,
                    Enums.TP_Fix_SendStatus.ارسال_شده_و_در_انتظار_استعلام,
                    s_uid, s_referenceId);
            }
            catch (Exception ex)
            {
                // As in SendOneInvoice, only the message is kept and no box is shown.
                PublicVariable.LastErr_ = ex.Message;
            }
        }

        /// <summary>
        /// Marks a revocation in one transaction: it writes the given status, sets
        /// TaxPayer_IsRevoked to true, and replaces the stored uid and reference id with those of
        /// the revocation. Returns true only when all three steps succeed and commit.
        /// </summary>
        public bool Update_Database_RevokeOneInvoice(
            Enums.InvoiceType InvoiceType_,
            long InvoiceRowID_,
            Enums.TP_Fix_SendStatus TP_Fix_SendStatus_ID_,
            string TaxPayer_UID_,
            string TaxPayer_ReferenceId_)
        {
            bool result = false;
            PublicVariable.LastErr_ = "";
            var cnn = new System.Data.SqlClient.SqlConnection(PublicVariable.CnStringERP);
            try
            {
                cnn.Open();
                System.Data.SqlClient.SqlTransaction transaction = cnn.BeginTransaction();

                //------------------------------ update
                Operations operations = new Operations(transaction, cnn);
                string s_SL_InvoiceH_OR_SL_InvoiceReturnH = "";
                switch (InvoiceType_)
                {
                    case Enums.InvoiceType.فاکتور_فروش:
                        s_SL_InvoiceH_OR_SL_InvoiceReturnH = "SL_InvoiceH";
                        break;
                    case Enums.InvoiceType.فاکتور_برگشت_از_فروش:
                        s_SL_InvoiceH_OR_SL_InvoiceReturnH = "SL_InvoiceReturnH";
                        break;
                    default:
                        break;
                }

                // The status is written first; if it fails, neither the flag nor the reference id
                // is changed.
                if (!operations.Update_SL_InvoiceH_OR_SL_InvoiceReturnH_TP_Fix_SendStatus_ID(
                                    InvoiceRowID_,
                                    s_SL_InvoiceH_OR_SL_InvoiceReturnH,
                                    (int)TP_Fix_SendStatus_ID_))
                    goto OutFun;

                // Setting this flag is what makes a later RevokeOneInvoice call refuse the same
                // invoice.
                if (!operations.Update_SL_InvoiceH_OR_SL_InvoiceReturnH_TaxPayer_IsRevoked(
                                    InvoiceRowID_, s_SL_InvoiceH_OR_SL_InvoiceReturnH,
                                    true))
                    goto OutFun;

                // Overwriting the reference id means a later inquiry reports on the revocation,
                // not on the original send.
                if (!operations.Update_SL_InvoiceH_OR_SL_InvoiceReturnH_TaxPayer_ReferenceId(
                                    InvoiceRowID_, s_SL_InvoiceH_OR_SL_InvoiceReturnH,
                                    TaxPayer_UID_, TaxPayer_ReferenceId_))
                    goto OutFun;

                // Reached only when all three updates returned true; until then the flag, status
                // and reference id remain uncommitted.
                transaction.Commit();
                result = true;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }

        OutFun:
            if (cnn.State == System.Data.ConnectionState.Open)
                cnn.Close();

            // As in the other helpers, a false return or an exception ends with the LastErr_ box
            // after the connection is closed.
            if (!result)
                System.Windows.Forms.MessageBox.Show(PublicVariable.LastErr_);

            return result;
        }
    }
}
