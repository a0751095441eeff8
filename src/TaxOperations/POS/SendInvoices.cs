using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

using System.Windows.Forms;

using System.Data.SqlClient;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace BriveTra.TaxOperations.POS
{
    /// <summary>
    /// Builds, sends, queries and revokes one invoice at a time against the tax service. Each
    /// public operation re-initialises the shared TaxApiService singleton from this object's key
    /// settings, so the last caller's MemoryID and key are the ones in effect.
    /// </summary>
    public class SendInvoices
    {
        private TaxCollectData.Library.Abstraction.ITaxApis _api;
        private string MemoryID_ = "";
        private string PrivateKey_ = "";
        /// <summary>
        /// Only 0 and 1 lead to an Init call. Any other value skips Init, so the singleton keeps
        /// whatever configuration it last had.
        /// </summary>
        public int PrivateKeyReadingMode = 0; // 0: خواندن از فایل .pem , 1: استفاده از متن ورودی  
        private string baseUrl_ = "https://tp.tax.gov.ir/req/api/self-tsp";
        private string ErrDesc_ = "";
        private string s_pemFilePath_ = "";
        public string MemoryID{
            get
            {
                return MemoryID_;
            }
            set
            {
                MemoryID_ = value;
            }
        }
        public string PrivateKey
        {
            get
            {
                return PrivateKey_;
            }
            set
            {
                PrivateKey_ = value;
            }
        }
        public string baseUrl
        {
            get
            {
                return baseUrl_;
            }
            set
            {
                baseUrl_ = value;
            }
        }
        public string ErrDesc
        {
            get
            {
                return ErrDesc_;
            }
            set
            {
                ErrDesc_ = value;
            }
        }
        public string s_pemFilePath
        {
            get
            {
                return s_pemFilePath_;
            }
            set
            {
                s_pemFilePath_ = value;
            }
        }
        public SendInvoices()
        {
            ErrDesc_ = "";
        }
        /// <summary>
        /// Sends one sales or sales-return invoice. The order of steps is: init and token,
        /// recalculate totals in the database, read the header and lines, draw a new counter value,
        /// send, then store the tax id, the Inno and the reference. Any exception ends up in
        /// PublicVariable.LastErr_, and validation failures are added to ErrDesc. Nothing is thrown
        /// to the caller.
        /// </summary>
        public void SendOneInvoice(BriveTra.DBLayer.POS.Enums.InvoiceType InvoiceType_, Int64 InvoiceRowID_)
        {

            // فرضیات مورد پشتیبانی قرار نگرفته: بسته ارسال شده بیشتر از یکی است یا به صورت غیرهمزمان عمل شده

            try
            {
                if (this.PrivateKeyReadingMode == 0) // 0: خواندن از فایل .pem , 1: استفاده از متن ورودی  
                {
                    TaxCollectData.Library.Business.TaxApiService.Instance.Init(
                    memoryId: MemoryID_,
                    new TaxCollectData.Library.Dto.Config.Pkcs8SignatoryConfig(s_pemFilePath_),
                    new TaxCollectData.Library.Dto.Properties.NormalProperties(TaxCollectData.Library.Enums.ClientType.SELF_TSP, ""),
                        baseUrl: baseUrl_,
                        encryptionConfig: null
                        );
                }
                else
                {
                    if (this.PrivateKeyReadingMode == 1) // 0: خواندن از فایل .pem , 1: استفاده از متن ورودی  
                    {
                        TaxCollectData.Library.Business.TaxApiService.Instance.Init(
                        memoryId: MemoryID_,
                        new TaxCollectData.Library.Dto.Config.SignatoryConfig(PrivateKey_),
                        new TaxCollectData.Library.Dto.Properties.NormalProperties(TaxCollectData.Library.Enums.ClientType.SELF_TSP, ""),
                        baseUrl: baseUrl_,
                        encryptionConfig: null
                        );
                    }
                }

                // Server information and a token must be obtained before SendInvoices is called,
                // or the service has no session for the request.
                TaxCollectData.Library.Business.TaxApiService.Instance.TaxApis.GetServerInformation();
                TaxCollectData.Library.Business.TaxApiService.Instance.TaxApis.RequestToken();

                BriveTra.DBLayer.POS.Reports _Reports = new BriveTra.DBLayer.POS.Reports();

                DataTable WhDocH_Table = new DataTable();
                DataTable WhDocD_Table = new DataTable();
                DataTable Company_Table = new DataTable();

                // بهنگام سازی بانک اطلاعاتی قبل از ارسال
                if (!Update_Database_SendOneInvoice_BeforeSend(InvoiceType_, InvoiceRowID_))
                {
                    return;
                }

                // The header and the lines are read after the recalculation above, so they carry
                // the figures it wrote.
                WhDocH_Table = _Reports.WhDocH(InvoiceRowID_); // شناسه تراکنش
                WhDocD_Table = _Reports.WhDocD_For_TaxPayer(InvoiceRowID_); // شناسه تراکنش


                string TaxPayer_taxid = "";
                string TaxPayer_irtaxid = "";
                string FactDate = "";
                DateTime TaxPayer_indatim;
                int? TaxPayer_inty_ID = 0;
                int Company_ID = -1;
                int? TaxPayer_inp_ID = 0;
                int? TaxPayer_ins_ID = 1;
                string TaxPayer_tins = "";
                //INTHeader
                string TaxPayer_tinb = "";
                int? TaxPayer_tob_ID = 0;
                string TaxPayer_sbc = "";
                string TaxPayer_bid = "";
                string TaxPayer_bpc = "";
                string TaxPayer_bbc = "";
                string TaxPayer_bpn = "";
                int? TaxPayer_ft_ID = 0;
                string TaxPayer_scln = "";
                string TaxPayer_scc = "";
                string TaxPayer_crn = "";
                string TaxPayer_cdcn = "";
                string TaxPayer_cdcd = "";
                string TaxPayer_billid = "";
                Decimal TaxPayer_tprdis = 0;
                Decimal TaxPayer_tdis = 0;
                Decimal TaxPayer_tadis = 0;
                Decimal? TaxPayer_tvam = 0;
                Decimal? TaxPayer_todam = 0;
                Decimal? TaxPayer_tbill = 0;
                Decimal? TaxPayer_tonw = 0;
                Decimal? TaxPayer_torv = 0;
                Decimal? TaxPayer_tocv = 0;
                int? TaxPayer_setm_ID = 0;
                Decimal? TaxPayer_cap = 0;
                Decimal? TaxPayer_insp = 0;
                Decimal? TaxPayer_tvop = 0;
                Decimal TaxPayer_Tax17 = 0;
                //INPayment
                string TaxPayer_iinn = "";
                string TaxPayer_acn = "";
                string TaxPayer_trmn = "";
                int? TaxPayer_pmt_ID = 0;
                string TaxPayer_trn = "";
                string TaxPayer_pcn = "";
                string TaxPayer_pid = "";
                string TaxPayer_pdt = "";
                long? TaxPayer_pv = 0;
                string TaxPayer_ReferenceId = "";

                Decimal? TaxPayer_tvam_sh_fo = 0;
                Decimal? TaxPayer_todam_sh_fo = 0;
                Decimal? TaxPayer_tbill_sh_fo = 0;

                //اطلاعات فاکتور
                if (WhDocH_Table.Rows.Count > 0)
                {  // اطلاعات سربرگ فاکتور
                    // Company_ID selects the seller's company row and the counter series. The Inno
                    // that is actually sent is built later from the counter.
                    Company_ID = Convert.ToInt32(WhDocH_Table.Rows[0]["Company_ID"]); // شناسه شرکت
                    TaxPayer_taxid = Convert.ToString(WhDocH_Table.Rows[0]["TaxPayer_taxid"]); // شماره منحصر به فرد مالیاتی
                    TaxPayer_irtaxid = Convert.ToString(WhDocH_Table.Rows[0]["TaxPayer_irtaxid"]); // شماره حافظه مالیاتی صادر کننده صورتحساب

                    FactDate = Convert.ToString(WhDocH_Table.Rows[0]["FDate"]);

                    TaxPayer_inty_ID = Convert.ToInt32(WhDocH_Table.Rows[0]["TP_Fix_inty_ID"]); // نوع قبض * کلیدی
                    TaxPayer_inp_ID = Convert.ToInt32(WhDocH_Table.Rows[0]["TP_Fix_inp_ID"]); // الگوی قبض * کلیدی

                    TaxPayer_ins_ID = Convert.ToInt32(WhDocH_Table.Rows[0]["TP_Fix_ins_ID"]); // موضوع قبض * کلیدی

                    TaxPayer_tinb = Convert.ToString(WhDocH_Table.Rows[0]["EconomicCode"]); // شماره اقتصادی خریدار

                    TaxPayer_tob_ID = Convert.ToInt32(WhDocH_Table.Rows[0]["TP_Fix_tob_ID"]); // نوع شخص خریدار * کلیدی
                    TaxPayer_sbc = Convert.ToString(WhDocH_Table.Rows[0]["TaxPayer_sbc"]); // شماره ملی خریدار
                    TaxPayer_bid = Convert.ToString(WhDocH_Table.Rows[0]["TaxPayer_bid"]); // شماره شناسه ملی خریدار
                    TaxPayer_bpc = Convert.ToString(WhDocH_Table.Rows[0]["Postalcode"]); // کد پستی خریدار
                    TaxPayer_bbc= Convert.ToString(WhDocH_Table.Rows[0]["TaxPayer_bbc"]); // کد گمرک مبدا خریدار
                    TaxPayer_bpn = Convert.ToString(WhDocH_Table.Rows[0]["TaxPayer_bpn"]); // شماره گذرنامه خریدار

                    // Columns read through GetNumericValue fall back to 0 when they have no
                    // numeric value. Columns passed straight to Convert.ToInt32 or
                    // Convert.ToDecimal do not get this fallback, and a DBNull there throws into
                    // the outer catch.
                    TaxPayer_ft_ID = Convert.ToInt32(FendebexLibrary.Validating.GetNumericValue(WhDocH_Table.Rows[0]["TP_Fix_ft_ID"], 0)); // نوع قبض اصلاحی * کلیدی

                    TaxPayer_scln = Convert.ToString(WhDocH_Table.Rows[0]["TaxPayer_scln"]); // شماره سریال قبض اصلاحی بدهکار

                    TaxPayer_scc = Convert.ToString(WhDocH_Table.Rows[0]["TaxPayer_scc"]); // کد گمرک قبض اصلاحی بدهکار

                    TaxPayer_crn = Convert.ToString(WhDocH_Table.Rows[0]["TaxPayer_crn"]); // کد شماره پروانه ثبت قبض اصلاحی

                    TaxPayer_cdcn = Convert.ToString(WhDocH_Table.Rows[0]["TaxPayer_cdcn"]); // شماره کارت تجاری قبض اصلاحی

                    TaxPayer_cdcd = Convert.ToString(WhDocH_Table.Rows[0]["TaxPayer_cdcd"]); // تاریخ کارت تجاری قبض اصلاحی

                    TaxPayer_billid = Convert.ToString(WhDocH_Table.Rows[0]["TaxPayer_billid"]); // شماره صورتحساب داخلی

                    TaxPayer_tprdis = Convert.ToDecimal(WhDocH_Table.Rows[0]["TaxPayer_tprdis"]); // مجموع مبلغ فاکتور (ریال) * کلیدی

                    TaxPayer_tdis = Convert.ToDecimal(WhDocH_Table.Rows[0]["TaxPayer_tdis"]); // مجموع تخفیف در کل قبض

                    TaxPayer_tadis = Convert.ToDecimal(WhDocH_Table.Rows[0]["TaxPayer_tadis"]); // مجموع کل قبض بدون مالیات و عوارض

                    TaxPayer_tvam = Convert.ToDecimal(WhDocH_Table.Rows[0]["TotalTaxPriceItems"]); // مجموع مالیات بر ارزش افزوده * کلیدی

                    TaxPayer_todam = Convert.ToDecimal(WhDocH_Table.Rows[0]["TotalIncreasePrice"]); // مجموع عوارض *

                    TaxPayer_tbill = Convert.ToDecimal(WhDocH_Table.Rows[0]["PayablePrice"]); // مجموع کل قبض + مالیات و عوارض * کلیدی

                    TaxPayer_tonw = FendebexLibrary.Validating.GetNumericValue(WhDocH_Table.Rows[0]["TaxPayer_tonw"], 0); // مجموع وزن خالص (کیلوگرم)

                    TaxPayer_torv = FendebexLibrary.Validating.GetNumericValue(WhDocH_Table.Rows[0]["TaxPayer_torv"], 0); // مجموع آوردهدی ارزش (یورو)

                    TaxPayer_tocv = FendebexLibrary.Validating.GetNumericValue(WhDocH_Table.Rows[0]["TaxPayer_tocv"], 0); // مجموع آوردهدی ارزش برابر ریال

                    TaxPayer_setm_ID = Convert.ToInt32(FendebexLibrary.Validating.GetNumericValue(WhDocH_Table.Rows[0]["TP_Fix_setm_ID"], 0)); // روش تسویه

                    TaxPayer_cap = FendebexLibrary.Validating.GetNumericValue(WhDocH_Table.Rows[0]["TaxPayer_cap"], 0);  // شماره عوارض

                    TaxPayer_insp = FendebexLibrary.Validating.GetNumericValue(WhDocH_Table.Rows[0]["TaxPayer_insp"], 0);  // شماره مالیات

                    TaxPayer_tvop = FendebexLibrary.Validating.GetNumericValue(WhDocH_Table.Rows[0]["TaxPayer_tvop"], 0);  // شماره حق بیمه

                    TaxPayer_Tax17 = FendebexLibrary.Validating.GetNumericValue(WhDocH_Table.Rows[0]["TaxPayer_Tax17"], 0); // جمع کل قبض با احتساب موارد مؤثر در مالیات بر ارزش افزوده

                    TaxPayer_iinn = Convert.ToString(WhDocH_Table.Rows[0]["TaxPayer_iinn"]); // کد شعبه صادرکننده صورتحساب
                    TaxPayer_acn = Convert.ToString(WhDocH_Table.Rows[0]["TaxPayer_acn"]); // شماره حسابی که فروش به آن واریز شده
                    TaxPayer_trmn = Convert.ToString(WhDocH_Table.Rows[0]["TaxPayer_trmn"]); // شماره ترمینال فروش گیرندهی وجه
                    TaxPayer_pmt_ID = Convert.ToInt32(FendebexLibrary.Validating.GetNumericValue(WhDocH_Table.Rows[0]["TP_Fix_pmt_ID"], 0)); // روش محاسبه وجه پرداختی
                    TaxPayer_trn = Convert.ToString(WhDocH_Table.Rows[0]["TaxPayer_trn"]); // شماره پیگیری تراکنش شتاب
                    TaxPayer_pcn = Convert.ToString(WhDocH_Table.Rows[0]["TaxPayer_pcn"]); // شماره پیگیری خرید کارتی
                    TaxPayer_pid = Convert.ToString(WhDocH_Table.Rows[0]["TaxPayer_pid"]); // شماره شپا بانکی گیرنده وجه
                    TaxPayer_pdt = Convert.ToString(WhDocH_Table.Rows[0]["TaxPayer_pdt"]); // تاریخ بانکی گیرنده وجه
                    TaxPayer_pv = Convert.ToInt64(FendebexLibrary.Validating.GetNumericValue(WhDocH_Table.Rows[0]["TaxPayer_pv"], 0)); // ارزش وجه تعهدی

                    // This value is read but is not used later in this method.
                    TaxPayer_ReferenceId = FendebexLibrary.Validating.GetStringValue(WhDocH_Table.Rows[0]["TaxPayer_ReferenceId"],"");

                    // The header's Tvam, Todam and Tbill are taken from these three columns, not
                    // from TotalTaxPriceItems, TotalIncreasePrice and PayablePrice read above.
                    TaxPayer_tvam_sh_fo = Convert.ToDecimal(WhDocH_Table.Rows[0]["TaxPayer_tvam"]); // مجموع مالیات بر ارزش افزوده به تومان
                    TaxPayer_todam_sh_fo = FendebexLibrary.Validating.GetNumericValue(WhDocH_Table.Rows[0]["TaxPayer_todam"], 0); // مجموع عوارض به تومان
                    TaxPayer_tbill_sh_fo = FendebexLibrary.Validating.GetNumericValue(WhDocH_Table.Rows[0]["TaxPayer_tbill"], 0); // مجموع کل به تومان
                }

                //اطلاعات فاکتور
                TaxPayer_indatim = Convert.ToDateTime(FendebexLibrary.FarsiDate.En_Date(FactDate)); // زمان قبض * کلیدی

                int? TaxPayer_cdcd_N = null;
                // Test_Date returning an empty string is treated as a valid date. Only then is
                // Cdcd filled; otherwise it is sent as null.
                if (FendebexLibrary.FarsiDate.Test_Date(TaxPayer_cdcd) == "")
                {
                    long TaxPayer_cdcd_Ms = new DateTimeOffset(Convert.ToDateTime(FendebexLibrary.FarsiDate.En_Date(TaxPayer_cdcd)), TimeSpan.Zero).ToUnixTimeMilliseconds();
                    TaxPayer_cdcd_Ms /= 86400000;
                    TaxPayer_cdcd_N = (int)TaxPayer_cdcd_Ms;
                }

                int? TaxPayer_pdt_N = null;
                // Pdt follows the same rule as Cdcd: it stays null unless TaxPayer_pdt passes
                // Test_Date.
                if (FendebexLibrary.FarsiDate.Test_Date(TaxPayer_pdt) == "")
                {
                    long TaxPayer_pdt_Ms = new DateTimeOffset(Convert.ToDateTime(FendebexLibrary.FarsiDate.En_Date(TaxPayer_pdt)), TimeSpan.Zero).ToUnixTimeMilliseconds();
                    TaxPayer_pdt_Ms /= 86400000;
                    TaxPayer_pdt_N = (int)TaxPayer_pdt_Ms;
                }

                // If no company row is found, Tins stays empty and the invoice is sent without a
                // seller economic code.
                Company_Table = _Reports.Company(Company_ID);
                if (Company_Table.Rows.Count > 0)
                {
                    TaxPayer_tins = Convert.ToString(Company_Table.Rows[0]["TaxPayersSystemEconomicCode"]); // شماره اقتصادی فروشنده * کلیدی
                }

                // A buyer type of 0 means it was never set. The method returns before a counter
                // value is drawn, so no Inno is consumed for an invoice that cannot be sent.
                if (TaxPayer_tob_ID == 0)
                {
                    ErrDesc_ += "نوع شخص خریدار مشخص نشده است\n";
                    return;
                }

                //کلیدی نهایی
                if (TaxPayer_irtaxid.Trim() == "") TaxPayer_irtaxid = null;
                if (TaxPayer_tinb.Trim() == "") TaxPayer_tinb = null;
                if (TaxPayer_sbc.Trim() == "") TaxPayer_sbc = null;
                if (TaxPayer_bid.Trim() == "") TaxPayer_bid = null;
                if (TaxPayer_bpc.Trim() == "") TaxPayer_bpc = null;
                if (TaxPayer_bbc.Trim() == "") TaxPayer_bbc = null;
                if (TaxPayer_bpn.Trim() == "") TaxPayer_bpn = null;
                if (TaxPayer_ft_ID == 0) TaxPayer_ft_ID = null;
                if (TaxPayer_scln.Trim() == "") TaxPayer_scln = null;
                if (TaxPayer_scc.Trim() == "") TaxPayer_scc = null;
                if (TaxPayer_crn.Trim() == "") TaxPayer_crn = null;
                if (TaxPayer_cdcn.Trim() == "") TaxPayer_cdcn = null;
                if (TaxPayer_billid.Trim() == "") TaxPayer_billid = null;
                if (TaxPayer_tonw == 0) TaxPayer_tonw = null;
                if (TaxPayer_torv == 0) TaxPayer_torv = null;
                if (TaxPayer_tocv == 0) TaxPayer_tocv = null;
                if (TaxPayer_setm_ID == 0) TaxPayer_setm_ID = null;
                if (TaxPayer_iinn.Trim() == "") TaxPayer_iinn = null;
                if (TaxPayer_acn.Trim() == "") TaxPayer_acn = null;
                if (TaxPayer_trmn.Trim() == "") TaxPayer_trmn = null;
                if (TaxPayer_pmt_ID == 0) TaxPayer_pmt_ID = null;
                if (TaxPayer_trn.Trim() == "") TaxPayer_trn = null;
                if (TaxPayer_pcn.Trim() == "") TaxPayer_pcn = null;
                if (TaxPayer_pid.Trim() == "") TaxPayer_pid = null;
                if (TaxPayer_pv == 0) TaxPayer_pv = null;
                if (TaxPayer_cap == 0) TaxPayer_cap = null;
                if (TaxPayer_insp == 0) TaxPayer_insp = null;
                if (TaxPayer_tvop == 0) TaxPayer_tvop = null;
                //کلیدی نهایی

                ////// به عنوان شماره داخلی و با فرمت هگز، مشخص و طبق مستندات وبسرویس ارسال صورت حساب «حداقل 10 کاراکتر و حداکثر 64 کاراکتر» وارد می شود و از این پس برای تکمیل صورت حساب از آن استعلام داده می شود.
                //محل اشتباه سیستم های مالیاتی با تراکنش های دیگر
                int CounterType = (int)BriveTra.DBLayer.POS.Enums.GN_Fix_CounterName.سریال_صورتحساب_داخلی_حافظه_مالیاتی;
                // Each call draws a fresh value from counter type 1 for this company. A failed
                // send after this point still uses up that number, and a resend gets a new Inno
                // and a new tax id.
                Int64 Counter_Invoice_Inno = Convert.ToInt64(_Reports.Get_New_CounterValue(Company_ID, CounterType));

                // The Inno is the counter in upper-case hex, left-padded to at least 10
                // characters. For example, counter 255 gives "FF", which becomes "00000000FF".
                // Counters above 10 hex digits are not padded and keep their full length.
                string TaxPayer_Inno_N = Counter_Invoice_Inno.ToString("X");
                TaxPayer_Inno_N = TaxPayer_Inno_N.PadLeft(10, '0');

                // Indatim is sent as Unix milliseconds. The DateTimeOffset is built from the local
                // DateTime, so the machine's time zone offset decides the instant.
                DateTimeOffset dateEn = new DateTimeOffset(TaxPayer_indatim);
                var TaxPayer_indatim_N = dateEn.ToUnixTimeMilliseconds();

                // The tax id is derived from the memory id, the same counter value used for Inno,
                // and the invoice date. These three must stay consistent with the Inno and Indatim
                // in the header.
                var taxId = TaxCollectData.Library.Business.TaxApiService.Instance.TaxIdGenerator.GenerateTaxId(MemoryID_, Counter_Invoice_Inno, TaxPayer_indatim);

                TaxCollectData.Library.Dto.Content.InvoiceHeaderDto header = new TaxCollectData.Library.Dto.Content.InvoiceHeaderDto()
                {
                    Taxid = taxId, // کلیدی
                    Indatim = TaxPayer_indatim_N, //kelidi // زمان قبض
                    Inty = TaxPayer_inty_ID, // نوع قبض * کلیدی
                    Inno = TaxPayer_Inno_N, // شماره قبض * کلیدی
                    Irtaxid = TaxPayer_irtaxid, // شماره حافظه مالیاتی صادر کننده صورتحساب
                    Inp = TaxPayer_inp_ID, // الگوی قبض * کلیدی
                    Ins = TaxPayer_ins_ID, // موضوع قبض

                    Tins = TaxPayer_tins, // شماره اقتصادی فروشنده * کلیدی
                    Tinb = TaxPayer_tinb, // شماره اقتصادی خریدار

                    Tob = TaxPayer_tob_ID, // نوع شخص خریدار * کلیدی
                    Sbc = TaxPayer_sbc, // شماره ملی خریدار
                    Bid = TaxPayer_bid, // شماره شناسه ملی خریدار
                    Bpc = TaxPayer_bpc, // کد پستی خریدار
                    Bbc = TaxPayer_bbc, // کد گمرک مبدا خریدار
                    Bpn = TaxPayer_bpn, // شماره گذرنامه خریدار

                    Ft = TaxPayer_ft_ID, // نوع قبض اصلاحی * کلیدی

                    Scln = TaxPayer_scln, // شماره سریال قبض اصلاحی بدهکار
                    Scc = TaxPayer_scc, // کد گمرک قبض اصلاحی بدهکار
                    Crn = TaxPayer_crn, // کد شماره پروانه ثبت قبض اصلاحی
                    Cdcn = TaxPayer_cdcn, // شماره کارت تجاری قبض اصلاحی
                    Cdcd = TaxPayer_cdcd_N, // تاریخ کارت تجاری قبض اصلاحی

                    Billid = TaxPayer_billid, // شماره صورتحساب داخلی

                    Tprdis = TaxPayer_tprdis, // مجموع مبلغ قبض (ریال) * کلیدی
                    Tdis = TaxPayer_tdis, // مجموع تخفیف در کل قبض
                    Tadis = TaxPayer_tadis, // مجموع کل قبض بدون مالیات و عوارض

                    Tvam = TaxPayer_tvam_sh_fo, // مجموع مالیات بر ارزش افزوده * کلیدی
                    Todam = TaxPayer_todam_sh_fo, // مجموع عوارض
                    Tbill = TaxPayer_tbill_sh_fo, // مجموع کل قبض + مالیات و عوارض * کلیدی

                    Tonw = TaxPayer_tonw, // مجموع وزن خالص (کیلوگرم)
                    Torv = TaxPayer_torv, // مجموع آوردهدی ارزش (یورو)
                    Tocv = TaxPayer_tocv, // مجموع آوردهدی ارزش برابر ریال
                    Setm = TaxPayer_setm_ID, // روش تسویه
                    Cap = TaxPayer_cap, // شماره عوارض
                    Insp = TaxPayer_insp, // شماره مالیات
                    Tvop = TaxPayer_tvop, // شماره حق بیمه
                    Tax17 = TaxPayer_Tax17, // جمع کل قبض با احتساب موارد مؤثر در مالیات بر ارزش افزوده
                };

                // One body item is added per detail row. An empty detail table sends a header with
                // an empty body.
                List<TaxCollectData.Library.Dto.Content.InvoiceBodyDto> BodyResult = new List<TaxCollectData.Library.Dto.Content.InvoiceBodyDto>();

                    //اطلاعات سطر فاکتور
                for (int TableRow = 0; TableRow < WhDocD_Table.Rows.Count; TableRow++)
                {
                    //کلیدی جدید
                    string TaxPayer_Good_ID = "";
                    string TaxPayer_Good_ID_N = "";
                    decimal TaxPayer_outputvalue_sh_fo = 0;
                    //
                    string TaxPayer_CM_MeasureUnit_CodeInTaxSystem = "";
                    Decimal? TaxPayer_nw = 0;

                    Decimal? TaxPayer_fee = 0;
                    Decimal? TaxPayer_cfee = 0;
                    string TaxPayer_cut = "";
                    Decimal? TaxPayer_exr = 0;
                    Decimal? TaxPayer_ssrv = 0;
                    Decimal? TaxPayer_sscv = 0;
                    Decimal? TaxPayer_prdis = 0;
                    Decimal TaxPayer_dis = 0;
                    Decimal? TaxPayer_adis = 0;
                    Decimal? TaxPayer_vra = 0;
                    Decimal? TaxPayer_vam = 0;
                    string TaxPayer_odt = "";
                    Decimal? TaxPayer_odr = 0;
                    Decimal? TaxPayer_odam = 0;
                    string TaxPayer_olt = "";
                    Decimal? TaxPayer_olr = 0;
                    Decimal? TaxPayer_olam = 0;
                    Decimal? TaxPayer_consfee = 0;
                    Decimal? TaxPayer_spro = 0;
                    Decimal? TaxPayer_bros = 0;
                    Decimal? TaxPayer_tcpbs = 0;
                    Decimal? TaxPayer_cop = 0;
                    Decimal? TaxPayer_vop = 0;
                    string TaxPayer_bsrn = "";
                    Decimal? TaxPayer_tsstam = 0;

                    //کلیدی جدید
                    //به تومان
                    TaxPayer_Good_ID = Convert.ToString(WhDocD_Table.Rows[TableRow]["CM_Good_CodeInTaxSystem"]); // شناسه یا کد کالا * کلیدی
                    TaxPayer_Good_ID_N = Convert.ToString(WhDocD_Table.Rows[TableRow]["CM_Good_ID_N"]); // شماره داخلی کالا

                    // Sales invoices take the line amount from OutputValue and returns take it
                    // from InputValue. Any other invoice type leaves Am at 0.
                    switch (InvoiceType_)
                    {
                        case BriveTra.DBLayer.POS.Enums.InvoiceType.فاکتور_فروش:
                            TaxPayer_outputvalue_sh_fo = FendebexLibrary.Validating.GetNumericValue(WhDocD_Table.Rows[TableRow]["OutputValue"], 0); // مبلغ کالا, کلیدی

                            break;
                        case BriveTra.DBLayer.POS.Enums.InvoiceType.فاکتور_برگشت_از_فروش:
                            TaxPayer_outputvalue_sh_fo = FendebexLibrary.Validating.GetNumericValue(WhDocD_Table.Rows[TableRow]["InputValue"], 0); // مبلغ کالا, کلیدی

                            break;
                    }


                    TaxPayer_CM_MeasureUnit_CodeInTaxSystem = Convert.ToString(WhDocD_Table.Rows[TableRow]["CM_MeasureUnit_CodeInTaxSystem"]); // واحد اندازه گیری کالا * کلیدی

                    TaxPayer_nw = FendebexLibrary.Validating.GetNumericValue(WhDocD_Table.Rows[TableRow]["TaxPayer_nw"], 0); // مقدار کالا

                    TaxPayer_fee = FendebexLibrary.Validating.GetNumericValue(WhDocD_Table.Rows[TableRow]["UnitPrice"], 0); // مبلغ واحد, کلیدی

                    TaxPayer_cfee = FendebexLibrary.Validating.GetNumericValue(WhDocD_Table.Rows[TableRow]["TaxPayer_cfee"], 0); // مبلغ ارزی

                    TaxPayer_cut = Convert.ToString(WhDocD_Table.Rows[TableRow]["ISO_4217_AlphabeticCode"]); // واحد ارزی

                    TaxPayer_exr = FendebexLibrary.Validating.GetNumericValue(WhDocD_Table.Rows[TableRow]["TaxPayer_exr"], 0); // میزان برابری ارز با ریال

                    TaxPayer_ssrv = FendebexLibrary.Validating.GetNumericValue(WhDocD_Table.Rows[TableRow]["TaxPayer_ssrv"], 0); // ارزش ریالی فروش

                    TaxPayer_sscv = FendebexLibrary.Validating.GetNumericValue(WhDocD_Table.Rows[TableRow]["TaxPayer_sscv"], 0); // مبلغ ارزی فروش

                    TaxPayer_prdis = FendebexLibrary.Validating.GetNumericValue(WhDocD_Table.Rows[TableRow]["TaxPayer_prdis"], 0); // مبلغ قبل از تخفیف, کلیدی

                    TaxPayer_dis = FendebexLibrary.Validating.GetNumericValue(WhDocD_Table.Rows[TableRow]["TaxPayer_dis"], 0); // مبلغ تخفیف

                    TaxPayer_adis = FendebexLibrary.Validating.GetNumericValue(WhDocD_Table.Rows[TableRow]["TaxPayer_adis"], 0); // مبلغ بعد از تخفیف, کلیدی

                    TaxPayer_vra = FendebexLibrary.Validating.GetNumericValue(WhDocD_Table.Rows[TableRow]["TaxPercent"], 0); // درصد مالیات بر ارزش افزوده, کلیدی

                    TaxPayer_vam = FendebexLibrary.Validating.GetNumericValue(WhDocD_Table.Rows[TableRow]["TaxPayer_vam"], 0); // مبلغ مالیات بر ارزش افزوده, کلیدی

                    TaxPayer_odt = Convert.ToString(WhDocD_Table.Rows[TableRow]["TaxPayer_odt"]); // نوع عوارض

                    TaxPayer_odr = FendebexLibrary.Validating.GetNumericValue(WhDocD_Table.Rows[TableRow]["TaxPayer_odr"], 0); //  درصد عوارض

                    TaxPayer_odam = FendebexLibrary.Validating.GetNumericValue(WhDocD_Table.Rows[TableRow]["TaxPayer_odam"], 0); // مبلغ عوارض

                    TaxPayer_olt = Convert.ToString(WhDocD_Table.Rows[TableRow]["TaxPayer_olt"]); // نوع عوارض وضع شده

                    TaxPayer_olr = FendebexLibrary.Validating.GetNumericValue(WhDocD_Table.Rows[TableRow]["TaxPayer_olr"], 0); // درصد عوارض وضع شده

                    TaxPayer_olam = FendebexLibrary.Validating.GetNumericValue(WhDocD_Table.Rows[TableRow]["TaxPayer_olam"], 0); // مبلغ عوارض وضع شده

                    TaxPayer_consfee = FendebexLibrary.Validating.GetNumericValue(WhDocD_Table.Rows[TableRow]["TaxPayer_consfee"], 0); // مبلغ اجرت ساخت

                    TaxPayer_spro = FendebexLibrary.Validating.GetNumericValue(WhDocD_Table.Rows[TableRow]["TaxPayer_spro"], 0); // سود فروشنده

                    TaxPayer_bros = FendebexLibrary.Validating.GetNumericValue(WhDocD_Table.Rows[TableRow]["TaxPayer_bros"], 0); // سود خریدار

                    TaxPayer_tcpbs = FendebexLibrary.Validating.GetNumericValue(WhDocD_Table.Rows[TableRow]["TaxPayer_tcpbs"], 0); // مبلغ سود و زیان فروش

                    TaxPayer_cop = FendebexLibrary.Validating.GetNumericValue(WhDocD_Table.Rows[TableRow]["TaxPayer_cop"], 0); // حق بیمه

                    TaxPayer_vop = FendebexLibrary.Validating.GetNumericValue(WhDocD_Table.Rows[TableRow]["TaxPayer_vop"], 0); // سایر مالیات، عوارض و همچنین
                    TaxPayer_bsrn = Convert.ToString(WhDocD_Table.Rows[TableRow]["TaxPayer_bsrn"]); // شماره قبض انحصاری

                    // ارزش افزوده مبلغ، عوارض و سایر وجوهکلیدی
                    TaxPayer_tsstam = FendebexLibrary.Validating.GetNumericValue(WhDocD_Table.Rows[TableRow]["TaxPayer_tsstam"], 0); // مبلغ محصول منهای تخفیف و علاوه بر آن مالیات، عوارض و سایر وجوه (ارزش افزوده)

                    


                    //نهایی
                    if (TaxPayer_nw == 0) TaxPayer_nw = null;
                    if (TaxPayer_cfee == 0) TaxPayer_cfee = null;
                    if (TaxPayer_cut.Trim() == "") TaxPayer_cut = null;
                    if (TaxPayer_exr == 0) TaxPayer_exr = null;
                    if (TaxPayer_ssrv == 0) TaxPayer_ssrv = null;
                    if (TaxPayer_sscv == 0) TaxPayer_sscv = null;
                    if (TaxPayer_odt.Trim() == "") TaxPayer_odt = null;
                    if (TaxPayer_odr == 0) TaxPayer_odr = null;
                    if (TaxPayer_odam == 0) TaxPayer_odam = null;
                    if (TaxPayer_olt.Trim() == "") TaxPayer_olt = null;
                    if (TaxPayer_olr == 0) TaxPayer_olr = null;
                    if (TaxPayer_olam == 0) TaxPayer_olam = null;
                    // For invoice pattern 3, Consfee, Spro and Bros are sent even when they are
                    // zero. For every other pattern, a zero in these fields becomes null.
                    if (TaxPayer_consfee == 0 && TaxPayer_inp_ID != (int)BriveTra.DBLayer.POS.Enums.TP_Fix_inp.الگوی_سوم_صورت_حساب_طلا_جواهر_و_پلاتین) TaxPayer_consfee = null;
                    if (TaxPayer_spro == 0 && TaxPayer_inp_ID != (int)BriveTra.DBLayer.POS.Enums.TP_Fix_inp.الگوی_سوم_صورت_حساب_طلا_جواهر_و_پلاتین) TaxPayer_spro = null;
                    if (TaxPayer_bros == 0 && TaxPayer_inp_ID != (int)BriveTra.DBLayer.POS.Enums.TP_Fix_inp.الگوی_سوم_صورت_حساب_طلا_جواهر_و_پلاتین) TaxPayer_bros = null;
                    if (TaxPayer_tcpbs == 0) TaxPayer_tcpbs = null;
                    if (TaxPayer_cop == 0) TaxPayer_cop = null;
                    if (TaxPayer_vop == 0) TaxPayer_vop = null;
                    if (TaxPayer_bsrn.Trim() == "") TaxPayer_bsrn = null;
                    if (TaxPayer_tsstam == 0) TaxPayer_tsstam = null;
                    //نهایی
                    TaxCollectData.Library.Dto.Content.InvoiceBodyDto BodyResult_Item = new TaxCollectData.Library.Dto.Content.InvoiceBodyDto()
                    {
                        Sstid = TaxPayer_Good_ID, // شناسه یا کد کالا * کلیدی
                        Sstt = TaxPayer_Good_ID_N,// شناسه یا کد کالا(شماره کالای داخلی)
                        Am = TaxPayer_outputvalue_sh_fo, // مبلغ کالا, کلیدی
                        Mu = TaxPayer_CM_MeasureUnit_CodeInTaxSystem, // واحد اندازه گیری کالا * کلیدی
                        Nw = TaxPayer_nw, // مقدار کالا
                        Fee = TaxPayer_fee, // مبلغ واحد, کلیدی
                        Cfee = TaxPayer_cfee, // مبلغ ارزی
                        Cut = TaxPayer_cut, // واحد ارزی
                        Exr = TaxPayer_exr, // میزان برابری ارز با ریال
                        Ssrv = TaxPayer_ssrv, // ارزش ریالی فروش
                        Sscv = TaxPayer_sscv, // مبلغ ارزی فروش
                        Prdis = TaxPayer_prdis, // مبلغ قبل از تخفیف, کلیدی
                        Dis = TaxPayer_dis, // مبلغ تخفیف
                        Adis = TaxPayer_adis, // مبلغ بعد از تخفیف, کلیدی
                        Vra = TaxPayer_vra, // نرخ مالیات بر ارزش افزوده, کلیدی
                        Vam = TaxPayer_vam, // مبلغ مالیات بر ارزش افزوده, کلیدی
                        Odt = TaxPayer_odt, // نوع عوارض
                        Odr = TaxPayer_odr, // نرخ عوارض
                        Odam = TaxPayer_odam, // مبلغ عوارض
                        Olt = TaxPayer_olt, // نوع عوارض وضع شده
                        Olr = TaxPayer_olr, // نرخ عوارض وضع شده
                        Olam = TaxPayer_olam, // مبلغ عوارض وضع شده
                        Consfee = TaxPayer_consfee, // مبلغ اجرت ساخت
                        Spro = TaxPayer_spro, // سود فروشنده
                        Bros = TaxPayer_bros, // سود خریدار
                        Tcpbs = TaxPayer_tcpbs, // مبلغ سود و زیان فروش
                        Cop = TaxPayer_cop, // حق بیمه
                        Vop = TaxPayer_vop, // سایر مالیات، عوارض و همچنین
                        Bsrn = TaxPayer_bsrn, // شماره قبض انحصاری
                        Tsstam = TaxPayer_tsstam ,// مبلغ محصول منهای تخفیف و علاوه بر آن مالیات، عوارض و سایر وجوه (ارزش افزوده)
                    };
                    // The lines keep the row order of WhDocD_For_TaxPayer.
                    BodyResult.Add(BodyResult_Item);
                    //اطلاعات سطر فاکتور
                }

                TaxCollectData.Library.Dto.Content.PaymentDto PaymentsResult = new TaxCollectData.Library.Dto.Content.PaymentDto()
                {
                    Iinn = TaxPayer_iinn, // کد شعبه صادرکننده صورتحساب
                    Acn = TaxPayer_acn, // شماره حسابی که فروش به آن واریز شده
                    Trmn = TaxPayer_trmn, // شماره ترمینال فروش گیرندهی وجه
                    Pmt = TaxPayer_pmt_ID, // روش محاسبه وجه پرداختی
                    Trn = TaxPayer_trn, // شماره پیگیری تراکنش شتاب
                    Pcn = TaxPayer_pcn, // شماره پیگیری خرید کارتی
                    Pid = TaxPayer_pid, // شماره شپا بانکی گیرنده وجه
                    Pdt = TaxPayer_pdt_N, // تاریخ بانکی گیرنده وجه
                    Pv = TaxPayer_pv, // ارزش وجه تعهدی
                };

                //نهایی
                List<TaxCollectData.Library.Dto.Content.InvoiceDto> invoices = new List<TaxCollectData.Library.Dto.Content.InvoiceDto>
                    {
                        new TaxCollectData.Library.Dto.Content.InvoiceDto()
                        {
                            // Exactly one invoice with one payment entry is sent per call. The
                            // reply is read on that basis.
                            Header = header,
                            Body = BodyResult,
                            Payments = new List<TaxCollectData.Library.Dto.Content.PaymentDto> { PaymentsResult },
                        }
                    };
                var resultSendInvoices = TaxCollectData.Library.Business.TaxApiService.Instance.TaxApis.SendInvoices(invoices);
                var responseMessages = resultSendInvoices.Body.Result;
                // Only the first response is used. An empty result makes First throw, and that
                // exception lands in LastErr_ with nothing written to the database.
                TaxCollectData.Library.Dto.Transfer.PacketResponse ResultResponse= (TaxCollectData.Library.Dto.Transfer.PacketResponse)responseMessages.First();

                string TaxPayer_UID = ResultResponse.Uid;
                string  TaxPayer_ReferenceId_=ResultResponse.ReferenceNumber;

                // The tax id and the hex Inno are stored together with the reference number so
                // that later inquiry and revoke calls can find this submission. The boolean result
                // is not checked here.
                Update_Database_SendOneInvoice(InvoiceType_, InvoiceRowID_, taxId, TaxPayer_Inno_N, TaxPayer_UID, TaxPayer_ReferenceId_);
            }
            catch(Exception e)
            {
                BriveTra.General.PublicVariable.LastErr_ = e.Message;
            }
        }
        /// <summary>
        /// Recalculates the stored tax (tvam) and insurance (cop) totals for the invoice in one
        /// transaction. The second step runs only if the first succeeded, and the transaction is
        /// committed only if both succeed. Returns false and shows LastErr_ otherwise.
        /// </summary>
        public bool Update_Database_SendOneInvoice_BeforeSend(BriveTra.DBLayer.POS.Enums.InvoiceType InvoiceType_, Int64 InvoiceRowID_)
        {
            bool Acceptable = false;
            // LastErr_ is cleared first so the message shown on failure belongs to this call only.
            BriveTra.General.PublicVariable.LastErr_ = "";
            SqlConnection SConnection = new SqlConnection(BriveTra.General.PublicVariable.CnStringPOS);
            try
            {
                SConnection.Open();

                SqlTransaction SOTransaction = SConnection.BeginTransaction();

                BriveTra.DBLayer.POS.Operations _Operations = new BriveTra.DBLayer.POS.Operations(SOTransaction, SConnection);
                bool Done = _Operations.Calc_and_Update_SL_Invoice_OR_SL_InvoiceReturn_TaxPayer_tvam(InvoiceRowID_);
                if (Done) Done = _Operations.Calc_and_Update_SL_Invoice_OR_SL_InvoiceReturn_TaxPayer_cop(InvoiceRowID_);

                if (Done)
                {
                    SOTransaction.Commit();
                    Acceptable = true;
                }
            }
            catch (Exception SQLERR)
            {
                MessageBox.Show(SQLERR.Message);
            }
            // The connection is closed without committing when a step fails. With SqlClient, this
            // rolls back the open transaction, so either both updates persist or neither does.
            if (SConnection.State == System.Data.ConnectionState.Open)
            {
                SConnection.Close();
            }
            if (Acceptable == false)
            {
                MessageBox.Show(BriveTra.General.PublicVariable.LastErr_);
            }
            return Acceptable;
        }
        /// <summary>
        /// Writes the tax id, the Inno, the UID with its reference and send status 2 in a single
        /// transaction. Each step runs only after the previous one succeeded, and a failure
        /// anywhere leaves none of them stored.
        /// </summary>
        public bool Update_Database_SendOneInvoice(BriveTra.DBLayer.POS.Enums.InvoiceType InvoiceType_, Int64 InvoiceRowID_, string TaxPayer_taxid_, string TaxPayer_Inno_, string TaxPayer_UID_, string TaxPayer_ReferenceId_)
        {
            bool Acceptable = false;
            BriveTra.General.PublicVariable.LastErr_ = "";
            SqlConnection SConnection = new SqlConnection(BriveTra.General.PublicVariable.CnStringPOS);
            try
            {
                SConnection.Open();

                SqlTransaction SOTransaction = SConnection.BeginTransaction();

                BriveTra.DBLayer.POS.Operations _Operations = new BriveTra.DBLayer.POS.Operations(SOTransaction, SConnection);
                bool Done = _Operations.Update_SL_InvoiceH_OR_SL_InvoiceReturnH_TaxPayer_taxid(InvoiceRowID_, TaxPayer_taxid_);
                if (Done) Done = _Operations.Update_SL_InvoiceH_OR_SL_InvoiceReturnH_TaxPayer_Inno(InvoiceRowID_, TaxPayer_Inno_);
                if (Done) Done = _Operations.Update_SL_InvoiceH_OR_SL_InvoiceReturnH_TaxPayer_ReferenceId(InvoiceRowID_, TaxPayer_UID_, TaxPayer_ReferenceId_);

                // The waiting status is written only after the other three fields were updated in
                // the same transaction.
                int TP_Fix_SendStatusID = (int)BriveTra.DBLayer.POS.Enums.TP_Fix_SendStatus.ارسال_شده_و_در_انتظار_استعلام;
                if (Done) Done = _Operations.Update_SL_InvoiceH_OR_SL_InvoiceReturnH_TP_Fix_SendStatus_ID(InvoiceRowID_, TP_Fix_SendStatusID);

                if (Done)
                {
                    SOTransaction.Commit();
                    Acceptable = true;
                }
            }
            catch (Exception SQLERR)
            {
                MessageBox.Show(SQLERR.Message);
            }
            if (SConnection.State == System.Data.ConnectionState.Open)
            {
                SConnection.Close();
            }
            if (Acceptable == false)
            {
                MessageBox.Show(BriveTra.General.PublicVariable.LastErr_);
            }
            return Acceptable;
        }

        /// <summary>
        /// Asks the service for the status of the stored reference number and updates the send
        /// status from it. Unlike the send and revoke methods, this method has no catch block, so
        /// service or database errors reach the caller.
        /// </summary>
        public void InquiryOneInvoicByReferenceId(BriveTra.DBLayer.POS.Enums.InvoiceType InvoiceType_, Int64 InvoiceRowID_)
        {
            if (this.PrivateKeyReadingMode == 0) // 0: خواندن از فایل .pem , 1: استفاده از متن ورودی  
            {
                TaxCollectData.Library.Business.TaxApiService.Instance.Init(
                memoryId: MemoryID_,
                new TaxCollectData.Library.Dto.Config.Pkcs8SignatoryConfig(s_pemFilePath_),
                new TaxCollectData.Library.Dto.Properties.NormalProperties(TaxCollectData.Library.Enums.ClientType.SELF_TSP, ""),
                    baseUrl: baseUrl_,
                    encryptionConfig: null
                    );
            }
            else
            {
                if (this.PrivateKeyReadingMode == 1) // 0: خواندن از فایل .pem , 1: استفاده از متن ورودی  
                {
                    TaxCollectData.Library.Business.TaxApiService.Instance.Init(
                    memoryId: MemoryID_,
                    new TaxCollectData.Library.Dto.Config.SignatoryConfig(PrivateKey_),
                    new TaxCollectData.Library.Dto.Properties.NormalProperties(TaxCollectData.Library.Enums.ClientType.SELF_TSP, ""),
                    baseUrl: baseUrl_,
                    encryptionConfig: null
                    );
                }
            }

            // The API handle is kept in _api and reused for the token and the inquiry below.
            _api = TaxCollectData.Library.Business.TaxApiService.Instance.TaxApis;

            _api.GetServerInformation();
            _api.RequestToken();

            BriveTra.DBLayer.POS.Reports _Reports = new BriveTra.DBLayer.POS.Reports();

            DataTable WhDocH_Table = _Reports.WhDocH(InvoiceRowID_); // شناسه تراکنش
            DataTable WhDocD_Table = _Reports.WhDocD_For_TaxPayer(InvoiceRowID_); // شناسه تراکنش
            DataTable Company_Table = new DataTable();


            string TaxPayer_taxid = "";
            string TaxPayer_ReferenceId = "";
            if (WhDocH_Table.Rows.Count > 0)
            {  // اطلاعات سربرگ فاکتور
                TaxPayer_taxid = FendebexLibrary.Validating.GetStringValue(WhDocH_Table.Rows[0]["TaxPayer_taxid"],"");
                TaxPayer_ReferenceId = FendebexLibrary.Validating.GetStringValue(WhDocH_Table.Rows[0]["TaxPayer_ReferenceId"],"");
            }

            // The reference is converted from Persian digits to Latin digits before it is sent,
            // since it may have been stored or entered with Persian numerals.
            TaxPayer_ReferenceId= FendebexLibrary.Validating.PersianNumbersToEnglishNumber(TaxPayer_ReferenceId);
            List<TaxCollectData.Library.Dto.Content.InquiryResultModel> list = _api.InquiryByReferenceId(new List<string> { TaxPayer_ReferenceId });
            string Result = "";
            // When the list is null, Result stays empty and no status is written.
            if (list!=null)
            {
                Result = list[0].Status;
            }


            // Only "SUCCESS" and "FAILED" change the row. Any other status, for example one still
            // in progress, leaves the stored status as it is so a later inquiry can try again.
            if (Result == "SUCCESS")
            {
               

                Update_Database_InquiryOneInvoicByReferenceId(InvoiceType_, InvoiceRowID_, BriveTra.DBLayer.POS.Enums.TP_Fix_SendStatus.نتیجه_استعلام_ارسال_موفق);
                return;
            }
            if (Result == "FAILED")
            {
                

                Update_Database_InquiryOneInvoicByReferenceId(InvoiceType_, InvoiceRowID_, BriveTra.DBLayer.POS.Enums.TP_Fix_SendStatus.نتیجه_استعلام_ارسال_ناموفق);
            }
        }
        /// <summary>
        /// Writes only the send status, converted from the enum to its integer value, in its own
        /// transaction.
        /// </summary>
        public bool Update_Database_InquiryOneInvoicByReferenceId(BriveTra.DBLayer.POS.Enums.InvoiceType InvoiceType_, Int64 InvoiceRowID_, BriveTra.DBLayer.POS.Enums.TP_Fix_SendStatus TP_Fix_SendStatus_ID_)
        {
            bool Acceptable = false;
            BriveTra.General.PublicVariable.LastErr_ = "";
            SqlConnection SConnection = new SqlConnection(BriveTra.General.PublicVariable.CnStringPOS);
            try
            {
                SConnection.Open();

                SqlTransaction SOTransaction = SConnection.BeginTransaction();

                BriveTra.DBLayer.POS.Operations _Operations = new BriveTra.DBLayer.POS.Operations(SOTransaction, SConnection);

                int TP_Fix_SendStatusID = (int)TP_Fix_SendStatus_ID_;
                bool Done = _Operations.Update_SL_InvoiceH_OR_SL_InvoiceReturnH_TP_Fix_SendStatus_ID(InvoiceRowID_, TP_Fix_SendStatusID);

                if (Done)
                {
                    SOTransaction.Commit();
                    Acceptable = true;
                }
            }
            catch (Exception SQLERR)
            {
                MessageBox.Show(SQLERR.Message);
            }
            if (SConnection.State == System.Data.ConnectionState.Open)
            {
                SConnection.Close();
            }
            if (Acceptable == false)
            {
                MessageBox.Show(BriveTra.General.PublicVariable.LastErr_);
            }
            return Acceptable;
        }

        /// <summary>
        /// Revokes a previously sent invoice by sending a header-only invoice with Ins = 3 that
        /// points at the original tax id. On success, it marks the row as revoked and pending
        /// inquiry, and stores the new reference.
        /// </summary>
        public void RevokeOneInvoice(BriveTra.DBLayer.POS.Enums.InvoiceType InvoiceType_, Int64 InvoiceRowID_)
        {

            // فرضیات مورد پشتیبانی قرار نگرفته: بسته ارسال شده بیشتر از یکی است یا به صورت غیرهمزمان عمل شده

            try
            {
                if (this.PrivateKeyReadingMode == 0) // 0: خواندن از فایل .pem , 1: استفاده از متن ورودی  
                {
                    TaxCollectData.Library.Business.TaxApiService.Instance.Init(
                    memoryId: MemoryID_,
                    new TaxCollectData.Library.Dto.Config.Pkcs8SignatoryConfig(s_pemFilePath_),
                    new TaxCollectData.Library.Dto.Properties.NormalProperties(TaxCollectData.Library.Enums.ClientType.SELF_TSP, ""),
                        baseUrl: baseUrl_,
                        encryptionConfig: null
                        );
                }
                else
                {
                    if (this.PrivateKeyReadingMode == 1) // 0: خواندن از فایل .pem , 1: استفاده از متن ورودی  
                    {
                        TaxCollectData.Library.Business.TaxApiService.Instance.Init(
                        memoryId: MemoryID_,
                        new TaxCollectData.Library.Dto.Config.SignatoryConfig(PrivateKey_),
                        new TaxCollectData.Library.Dto.Properties.NormalProperties(TaxCollectData.Library.Enums.ClientType.SELF_TSP, ""),
                        baseUrl: baseUrl_,
                        encryptionConfig: null
                        );
                    }
                }

                TaxCollectData.Library.Business.TaxApiService.Instance.TaxApis.GetServerInformation();
                TaxCollectData.Library.Business.TaxApiService.Instance.TaxApis.RequestToken();

                BriveTra.DBLayer.POS.Reports _Reports = new BriveTra.DBLayer.POS.Reports();

                DataTable WhDocH_Table = _Reports.WhDocH(InvoiceRowID_); // شناسه تراکنش
                DataTable WhDocD_Table = _Reports.WhDocD_For_TaxPayer(InvoiceRowID_); // شناسه تراکنش
                DataTable Company_Table = new DataTable();



                string TaxPayer_taxid = "";
                string TaxPayer_irtaxid = "";
                string FactDate = "";
                int? TaxPayer_inty_ID = 0;
                int Company_ID = -1;
                int? TaxPayer_inp_ID = 0;
                string TaxPayer_tins = "";
                //INTHeader
                string TaxPayer_tinb = "";
                int? TaxPayer_tob_ID = 0;
                string TaxPayer_sbc = "";
                string TaxPayer_bid = "";
                string TaxPayer_bpc = "";
                string TaxPayer_bbc = "";
                string TaxPayer_bpn = "";
                int? TaxPayer_ft_ID = 0;
                string TaxPayer_scln = "";
                string TaxPayer_scc = "";
                string TaxPayer_crn = "";
                string TaxPayer_cdcn = "";
                string TaxPayer_cdcd = "";
                string TaxPayer_billid = "";
                Decimal TaxPayer_tprdis = 0;
                Decimal TaxPayer_tdis = 0;
                Decimal? TaxPayer_tvam = 0;
                Decimal? TaxPayer_todam = 0;
                Decimal? TaxPayer_tbill = 0;
                Decimal? TaxPayer_tonw = 0;
                Decimal? TaxPayer_torv = 0;
                Decimal? TaxPayer_tocv = 0;
                int? TaxPayer_setm_ID = 0;
                Decimal? TaxPayer_cap = 0;
                Decimal? TaxPayer_insp = 0;
                Decimal? TaxPayer_tvop = 0;
                Decimal TaxPayer_Tax17 = 0;
                //INPayment
                string TaxPayer_iinn = "";
                string TaxPayer_acn = "";
                string TaxPayer_trmn = "";
                int? TaxPayer_pmt_ID = 0;
                string TaxPayer_trn = "";
                string TaxPayer_pcn = "";
                string TaxPayer_pid = "";
                string TaxPayer_pdt = "";
                long? TaxPayer_pv = 0;
                string TaxPayer_ReferenceId = "";

                bool TaxPayer_IsRevoked = false;
                //اطلاعات فاکتور
                if (WhDocH_Table.Rows.Count > 0)
                {  // اطلاعات سربرگ فاکتور
                    Company_ID = Convert.ToInt32(WhDocH_Table.Rows[0]["Company_ID"]); // شناسه شرکت
                    TaxPayer_taxid = Convert.ToString(WhDocH_Table.Rows[0]["TaxPayer_taxid"]); // شماره منحصر به فرد مالیاتی
                    TaxPayer_irtaxid = Convert.ToString(WhDocH_Table.Rows[0]["TaxPayer_irtaxid"]); // شماره حافظه مالیاتی صادر کننده صورتحساب

                    FactDate = Convert.ToString(WhDocH_Table.Rows[0]["FDate"]);

                    TaxPayer_inty_ID = Convert.ToInt32(WhDocH_Table.Rows[0]["TP_Fix_inty_ID"]); // نوع قبض * کلیدی
                    TaxPayer_inp_ID = Convert.ToInt32(WhDocH_Table.Rows[0]["TP_Fix_inp_ID"]); // الگوی قبض * کلیدی

                    TaxPayer_tinb = Convert.ToString(WhDocH_Table.Rows[0]["EconomicCode"]); // شماره اقتصادی خریدار

                    TaxPayer_tob_ID = Convert.ToInt32(WhDocH_Table.Rows[0]["TP_Fix_tob_ID"]); // نوع شخص خریدار * کلیدی
                    TaxPayer_sbc = Convert.ToString(WhDocH_Table.Rows[0]["TaxPayer_sbc"]); // شماره ملی خریدار
                    TaxPayer_bid = Convert.ToString(WhDocH_Table.Rows[0]["TaxPayer_bid"]); // شماره شناسه ملی خریدار
                    TaxPayer_bpc = Convert.ToString(WhDocH_Table.Rows[0]["Postalcode"]); // کد پستی خریدار
                    TaxPayer_bbc = Convert.ToString(WhDocH_Table.Rows[0]["TaxPayer_bbc"]); // کد گمرک مبدا خریدار
                    TaxPayer_bpn = Convert.ToString(WhDocH_Table.Rows[0]["TaxPayer_bpn"]); // شماره گذرنامه خریدار

                    // As in SendOneInvoice, a DBNull in TP_Fix_ft_ID, TP_Fix_setm_ID, TP_Fix_pmt_ID
                    // or TaxPayer_pv is read as 0.
                    TaxPayer_ft_ID = Convert.ToInt32(FendebexLibrary.Validating.GetNumericValue(WhDocH_Table.Rows[0]["TP_Fix_ft_ID"], 0)); // نوع قبض اصلاحی * کلیدی

                    TaxPayer_scln = Convert.ToString(WhDocH_Table.Rows[0]["TaxPayer_scln"]); // شماره سریال قبض اصلاحی بدهکار

                    TaxPayer_scc = Convert.ToString(WhDocH_Table.Rows[0]["TaxPayer_scc"]); // کد گمرک قبض اصلاحی بدهکار

                    TaxPayer_crn = Convert.ToString(WhDocH_Table.Rows[0]["TaxPayer_crn"]); // کد شماره پروانه ثبت قبض اصلاحی

                    TaxPayer_cdcn = Convert.ToString(WhDocH_Table.Rows[0]["TaxPayer_cdcn"]); // شماره کارت تجاری قبض اصلاحی

                    TaxPayer_cdcd = Convert.ToString(WhDocH_Table.Rows[0]["TaxPayer_cdcd"]); // تاریخ کارت تجاری قبض اصلاحی

                    TaxPayer_billid = Convert.ToString(WhDocH_Table.Rows[0]["TaxPayer_billid"]); // شماره صورتحساب داخلی

                    // The revoke path reads QuantityInUnitPrice and TotalDiscountPriceItems, but
                    // only the header fields listed below are sent.
                    TaxPayer_tprdis = Convert.ToDecimal(WhDocH_Table.Rows[0]["QuantityInUnitPrice"]); // مجموع مبلغ فاکتور (ریال) * کلیدی

                    TaxPayer_tdis = Convert.ToDecimal(WhDocH_Table.Rows[0]["TotalDiscountPriceItems"]); // مجموع تخفیف در کل قبض

                    TaxPayer_tvam = Convert.ToDecimal(WhDocH_Table.Rows[0]["TotalTaxPriceItems"]); // مجموع مالیات بر ارزش افزوده * کلیدی

                    TaxPayer_todam = Convert.ToDecimal(WhDocH_Table.Rows[0]["TotalIncreasePrice"]); // مجموع عوارض *

                    TaxPayer_tbill = Convert.ToDecimal(WhDocH_Table.Rows[0]["PayablePrice"]); // مجموع کل قبض + مالیات و عوارض * کلیدی

                    TaxPayer_tonw = FendebexLibrary.Validating.GetNumericValue(WhDocH_Table.Rows[0]["TaxPayer_tonw"], 0); // مجموع وزن خالص (کیلوگرم)

                    TaxPayer_torv = FendebexLibrary.Validating.GetNumericValue(WhDocH_Table.Rows[0]["TaxPayer_torv"], 0); // مجموع آوردهدی ارزش (یورو)

                    TaxPayer_tocv = FendebexLibrary.Validating.GetNumericValue(WhDocH_Table.Rows[0]["TaxPayer_tocv"], 0); // مجموع آوردهدی ارزش برابر ریال

                    TaxPayer_setm_ID = Convert.ToInt32(FendebexLibrary.Validating.GetNumericValue(WhDocH_Table.Rows[0]["TP_Fix_setm_ID"], 0)); // روش تسویه

                    TaxPayer_cap = FendebexLibrary.Validating.GetNumericValue(WhDocH_Table.Rows[0]["TaxPayer_cap"], 0);  // شماره عوارض

                    TaxPayer_insp = FendebexLibrary.Validating.GetNumericValue(WhDocH_Table.Rows[0]["TaxPayer_insp"], 0);  // شماره مالیات

                    TaxPayer_tvop = FendebexLibrary.Validating.GetNumericValue(WhDocH_Table.Rows[0]["TaxPayer_tvop"], 0);  // شماره حق بیمه

                    TaxPayer_Tax17 = FendebexLibrary.Validating.GetNumericValue(WhDocH_Table.Rows[0]["TaxPayer_Tax17"], 0); // جمع کل قبض با احتساب موارد مؤثر در مالیات بر ارزش افزوده

                    TaxPayer_iinn = Convert.ToString(WhDocH_Table.Rows[0]["TaxPayer_iinn"]); // کد شعبه صادرکننده صورتحساب
                    TaxPayer_acn = Convert.ToString(WhDocH_Table.Rows[0]["TaxPayer_acn"]); // شماره حسابی که فروش به آن واریز شده
                    TaxPayer_trmn = Convert.ToString(WhDocH_Table.Rows[0]["TaxPayer_trmn"]); // شماره ترمینال فروش گیرندهی وجه
                    TaxPayer_pmt_ID = Convert.ToInt32(FendebexLibrary.Validating.GetNumericValue(WhDocH_Table.Rows[0]["TP_Fix_pmt_ID"], 0)); // روش محاسبه وجه پرداختی
                    TaxPayer_trn = Convert.ToString(WhDocH_Table.Rows[0]["TaxPayer_trn"]); // شماره پیگیری تراکنش شتاب
                    TaxPayer_pcn = Convert.ToString(WhDocH_Table.Rows[0]["TaxPayer_pcn"]); // شماره پیگیری خرید کارتی
                    TaxPayer_pid = Convert.ToString(WhDocH_Table.Rows[0]["TaxPayer_pid"]); // شماره شپا بانکی گیرنده وجه
                    TaxPayer_pdt = Convert.ToString(WhDocH_Table.Rows[0]["TaxPayer_pdt"]); // تاریخ بانکی گیرنده وجه
                    TaxPayer_pv = Convert.ToInt64(FendebexLibrary.Validating.GetNumericValue(WhDocH_Table.Rows[0]["TaxPayer_pv"], 0)); // ارزش وجه تعهدی

                    TaxPayer_ReferenceId = FendebexLibrary.Validating.GetStringValue(WhDocH_Table.Rows[0]["TaxPayer_ReferenceId"],"");

                    // A missing or non-boolean value is treated as not revoked.
                    TaxPayer_IsRevoked = FendebexLibrary.Validating.GetBooleanValue(WhDocH_Table.Rows[0]["TaxPayer_IsRevoked"], false);
                }

                //اطلاعات فاکتور

                DateTime Fa_Date = Convert.ToDateTime(FendebexLibrary.FarsiDate.En_Date(FactDate));

                Company_Table = _Reports.Company(Company_ID);
                if (Company_Table.Rows.Count > 0)
                {
                    TaxPayer_tins = Convert.ToString(Company_Table.Rows[0]["TaxPayersSystemEconomicCode"]); // شماره اقتصادی فروشنده * کلیدی
                }

                // An invoice already marked as revoked is rejected before a counter value is drawn
                // or anything is sent.
                if (TaxPayer_IsRevoked)
                {
                    ErrDesc_ += "قبلاً باطل شده است\n";
                    return;
                }

                ////// به عنوان شماره داخلی و با فرمت هگز، مشخص و طبق مستندات وبسرویس ارسال صورت حساب «حداقل 10 کاراکتر و حداکثر 64 کاراکتر» وارد می شود و از این پس برای تکمیل صورت حساب از آن استعلام داده می شود.
                //محل اشتباه سیستم های مالیاتی با تراکنش های دیگر
                int CounterType = (int)BriveTra.DBLayer.POS.Enums.GN_Fix_CounterName.سریال_صورتحساب_داخلی_حافظه_مالیاتی;
                // The revoke message gets its own new counter value and tax id. It does not reuse
                // the ones of the invoice it cancels.
                Int64 Counter_Invoice_Inno = Convert.ToInt64(_Reports.Get_New_CounterValue(Company_ID, CounterType));

                DateTimeOffset dateEn = new DateTimeOffset(Fa_Date);
                var TaxPayer_indatim_N = dateEn.ToUnixTimeMilliseconds();

                var taxId = TaxCollectData.Library.Business.TaxApiService.Instance.TaxIdGenerator.GenerateTaxId(MemoryID_, Counter_Invoice_Inno, Fa_Date);

                int? TaxPayer_ins_ID = (int)BriveTra.DBLayer.POS.Enums.TP_Fix_ins.ابطالی;
                // Irtaxid carries the stored tax id of the original invoice, which is how the
                // service knows which invoice Ins = 3 applies to. If that column is empty, the
                // request has no target.
                TaxCollectData.Library.Dto.Content.InvoiceHeaderDto header = new TaxCollectData.Library.Dto.Content.InvoiceHeaderDto()
                {
                    Taxid = taxId,
                    Irtaxid = TaxPayer_taxid,
                    Indatim = TaxPayer_indatim_N,
                    Ins = TaxPayer_ins_ID,// 3 => ابطال شده ، اصلاح شده
                    Inty = TaxPayer_inty_ID,
                    Inno = Counter_Invoice_Inno.ToString("X").PadLeft(10, '0'), // the serial that the tax id above carries
                    Inp = TaxPayer_inp_ID,
                    Tins = TaxPayer_tins, // شماره اقتصادی فروشنده
                };

                //نهایی
                List<TaxCollectData.Library.Dto.Content.InvoiceDto> invoices = new List<TaxCollectData.Library.Dto.Content.InvoiceDto>
                    {
                        new TaxCollectData.Library.Dto.Content.InvoiceDto()
                        {
                            Header = header,
                        }
                    };
                var resultSendInvoices = TaxCollectData.Library.Business.TaxApiService.Instance.TaxApis.SendInvoices(invoices);
                var responseMessages = resultSendInvoices.Body.Result;
                // As in the send path, only the first response is used, and an empty result throws
                // into the catch.
                TaxCollectData.Library.Dto.Transfer.PacketResponse ResultResponse = (TaxCollectData.Library.Dto.Transfer.PacketResponse)responseMessages.First();

                string TaxPayer_UID = ResultResponse.Uid;
                string TaxPayer_ReferenceId_ = ResultResponse.ReferenceNumber;

                // The status becomes "sent and awaiting inquiry", so InquiryOneInvoicByReferenceId
                // can later confirm the revoke using the new reference.
                Update_Database_RevokeOneInvoice(InvoiceType_, InvoiceRowID_, BriveTra.DBLayer.POS.Enums.TP_Fix_SendStatus.ارسال_شده_و_در_انتظار_استعلام, TaxPayer_UID, TaxPayer_ReferenceId_); // SQL

            }
            catch (Exception e)
            {
                BriveTra.General.PublicVariable.LastErr_ = e.Message;
            }
        }
        /// <summary>
        /// Updates the send status, the revoked flag and the new UID and reference together in one
        /// transaction, each step only after the previous one succeeded.
        /// </summary>
        public bool Update_Database_RevokeOneInvoice(BriveTra.DBLayer.POS.Enums.InvoiceType InvoiceType_, Int64 InvoiceRowID_, BriveTra.DBLayer.POS.Enums.TP_Fix_SendStatus TP_Fix_SendStatus_ID_, string TaxPayer_UID_, string TaxPayer_ReferenceId_)
        {
            bool Acceptable = false;
            BriveTra.General.PublicVariable.LastErr_ = "";
            SqlConnection SConnection = new SqlConnection(BriveTra.General.PublicVariable.CnStringPOS);
            try
            {
                SConnection.Open();

                SqlTransaction SOTransaction = SConnection.BeginTransaction();

                BriveTra.DBLayer.POS.Operations _Operations = new BriveTra.DBLayer.POS.Operations(SOTransaction, SConnection);

                int TP_Fix_SendStatusID = (int)TP_Fix_SendStatus_ID_;
                bool Done = _Operations.Update_SL_InvoiceH_OR_SL_InvoiceReturnH_TP_Fix_SendStatus_ID(InvoiceRowID_, TP_Fix_SendStatusID);
                // The flag is set as soon as the revoke is submitted, before its outcome is known.
                // This blocks a second revoke attempt through the check in RevokeOneInvoice.
                if (Done) Done = _Operations.Update_SL_InvoiceH_OR_SL_InvoiceReturnH_TaxPayer_IsRevoked(InvoiceRowID_, true);
                // The reference of the original send is overwritten here, so later inquiries
                // report on the revoke message, not on the original invoice.
                if (Done) Done = _Operations.Update_SL_InvoiceH_OR_SL_InvoiceReturnH_TaxPayer_ReferenceId(InvoiceRowID_, TaxPayer_UID_, TaxPayer_ReferenceId_);

                if (Done)
                {
                    SOTransaction.Commit();
                    Acceptable = true;
                }
            }
            catch (Exception SQLERR)
            {
                MessageBox.Show(SQLERR.Message);
            }
            if (SConnection.State == System.Data.ConnectionState.Open)
            {
                SConnection.Close();
            }
            if (Acceptable == false)
            {
                MessageBox.Show(BriveTra.General.PublicVariable.LastErr_);
            }
            return Acceptable;
        }
    }
}
