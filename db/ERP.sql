-- ERP database: the tables and columns that BriveTra reads and writes (T-SQL, SQL Server),
-- and the rows of the fixed tax-system lists.

CREATE TABLE GN_Company (
    RowID BIGINT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    RowName NVARCHAR(200) NULL,
    EconomicNumber NVARCHAR(50) NULL,
    IsActive BIT NOT NULL DEFAULT 1
);

CREATE TABLE GN_AppSetting (
    RowID BIGINT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    GN_Company_ID BIGINT NOT NULL,
    MemoryID NVARCHAR(50) NULL,
    PrivateKey NVARCHAR(4000) NULL,
    PrivateKeyReadingMode INT NULL,
    PrivateKeyFileName NVARCHAR(500) NULL,
    BaseUrl NVARCHAR(500) NULL,
    EXE_Version NVARCHAR(50) NULL,
    EXE_Version_BriveTraPayerSys NVARCHAR(50) NULL
);

CREATE TABLE GN_Counter (
    RowID BIGINT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    GN_Company_ID INT NOT NULL,
    GN_Fix_CounterName_ID INT NOT NULL,
    CounterValue NVARCHAR(50) NULL,
    RowDesc NVARCHAR(500) NULL
);

CREATE TABLE GN_Currencies (
    RowID BIGINT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    GN_Company_ID BIGINT NOT NULL,
    ISO_4217_AlphabeticCode NVARCHAR(3) NULL,
    ISO_4217_NumericCode NVARCHAR(3) NULL,
    CurrencyName_FA NVARCHAR(100) NULL,
    CurrencyName_EN NVARCHAR(100) NULL,
    IsActive BIT NOT NULL DEFAULT 1
);

CREATE TABLE SC_UserInfo (
    RowID BIGINT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    UserLoginName NVARCHAR(100) NOT NULL,
    UserLoginPassword NVARCHAR(100) NOT NULL,
    IsActive BIT NOT NULL DEFAULT 1
);

CREATE TABLE GN_Person (
    RowID BIGINT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    RowName NVARCHAR(200) NULL,
    EconomicNumber NVARCHAR(50) NULL,
    TP_Fix_tob_ID INT NULL,
    TaxPayer_bid NVARCHAR(50) NULL,
    HomePostalCode NVARCHAR(20) NULL
);

CREATE TABLE GN_Person_GN_Fix_PersonType (
    RowID BIGINT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    GN_Person_ID BIGINT NOT NULL,
    RowCode NVARCHAR(50) NULL
);

CREATE TABLE CM_Good (
    RowID BIGINT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    RowName NVARCHAR(200) NULL,
    CodeInTaxSystem NVARCHAR(50) NULL
);

CREATE TABLE CM_MeasureUnit (
    RowID BIGINT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    RowName NVARCHAR(100) NULL,
    CodeInTaxSystem NVARCHAR(50) NULL
);

CREATE TABLE TP_Fix_tob (RowID INT NOT NULL PRIMARY KEY, Caption NVARCHAR(200) NOT NULL);
CREATE TABLE TP_Fix_inty (RowID INT NOT NULL PRIMARY KEY, Caption NVARCHAR(200) NOT NULL);
CREATE TABLE TP_Fix_ins (RowID INT NOT NULL PRIMARY KEY, Caption NVARCHAR(200) NOT NULL);
CREATE TABLE TP_Fix_inp (RowID INT NOT NULL PRIMARY KEY, Caption NVARCHAR(200) NOT NULL);
CREATE TABLE TP_Fix_setm (RowID INT NOT NULL PRIMARY KEY, Caption NVARCHAR(200) NOT NULL);
CREATE TABLE TP_Fix_ft (RowID INT NOT NULL PRIMARY KEY, Caption NVARCHAR(200) NOT NULL);
CREATE TABLE TP_Fix_pmt (RowID INT NOT NULL PRIMARY KEY, Caption NVARCHAR(200) NOT NULL);
CREATE TABLE TP_Fix_SendStatus (RowID INT NOT NULL PRIMARY KEY, Caption NVARCHAR(200) NOT NULL);

CREATE TABLE SL_InvoiceH (
    RowID BIGINT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    GN_Company_ID BIGINT NOT NULL,
    DocNo BIGINT NULL,
    FDate NVARCHAR(10) NULL,
    GN_Person_GN_Fix_PersonType_ID_Customer BIGINT NULL,
    SumItemTot DECIMAL(18,4) NULL DEFAULT 0,
    SumDiscountItemTot DECIMAL(18,4) NULL DEFAULT 0,
    SumTaxItemTot DECIMAL(18,4) NULL DEFAULT 0,
    SumInvoiceIncreaseTot DECIMAL(18,4) NULL DEFAULT 0,
    SumInvoiceDecreaseTot DECIMAL(18,4) NULL DEFAULT 0,
    DiscountTot DECIMAL(18,4) NULL DEFAULT 0,
    TaxTot DECIMAL(18,4) NULL DEFAULT 0,
    PayableTot DECIMAL(18,4) NULL DEFAULT 0,
    CashAmount DECIMAL(18,4) NULL DEFAULT 0,
    RowDesc NVARCHAR(500) NULL,
    TP_Fix_inty_ID INT NULL DEFAULT 0,
    TP_Fix_inp_ID INT NULL DEFAULT 0,
    TP_Fix_ins_ID INT NULL DEFAULT 0,
    TP_Fix_ft_ID INT NULL DEFAULT 0,
    TP_Fix_setm_ID INT NULL DEFAULT 0,
    TP_Fix_pmt_ID INT NULL DEFAULT 0,
    TP_Fix_SendStatus_ID INT NULL,
    TaxPayer_taxid NVARCHAR(50) NULL,
    TaxPayer_irtaxid NVARCHAR(50) NULL,
    TaxPayer_Inno NVARCHAR(50) NULL,
    TaxPayer_UID NVARCHAR(100) NULL,
    TaxPayer_ReferenceId NVARCHAR(100) NULL,
    TaxPayer_IsRevoked BIT NULL,
    TaxPayer_sbc NVARCHAR(50) NULL,
    TaxPayer_bbc NVARCHAR(50) NULL,
    TaxPayer_bpn NVARCHAR(50) NULL,
    TaxPayer_scln NVARCHAR(50) NULL,
    TaxPayer_scc NVARCHAR(50) NULL,
    TaxPayer_crn NVARCHAR(50) NULL,
    TaxPayer_cdcn NVARCHAR(50) NULL,
    TaxPayer_cdcd NVARCHAR(10) NULL,
    TaxPayer_billid NVARCHAR(50) NULL,
    TaxPayer_iinn NVARCHAR(50) NULL,
    TaxPayer_acn NVARCHAR(50) NULL,
    TaxPayer_trmn NVARCHAR(50) NULL,
    TaxPayer_trn NVARCHAR(50) NULL,
    TaxPayer_pcn NVARCHAR(50) NULL,
    TaxPayer_pid NVARCHAR(50) NULL,
    TaxPayer_pdt NVARCHAR(10) NULL,
    TaxPayer_pv DECIMAL(18,4) NULL DEFAULT 0,
    TaxPayer_Tax17 DECIMAL(18,4) NULL DEFAULT 0,
    TaxPayer_cap DECIMAL(18,4) NULL DEFAULT 0,
    TaxPayer_insp DECIMAL(18,4) NULL DEFAULT 0,
    TaxPayer_tvop DECIMAL(18,4) NULL DEFAULT 0,
    TaxPayer_tonw DECIMAL(18,4) NULL DEFAULT 0,
    TaxPayer_torv DECIMAL(18,4) NULL DEFAULT 0,
    TaxPayer_tocv DECIMAL(18,4) NULL DEFAULT 0,
    TaxPayer_tprdis DECIMAL(18,4) NULL DEFAULT 0,
    TaxPayer_tdis DECIMAL(18,4) NULL DEFAULT 0,
    TaxPayer_tadis DECIMAL(18,4) NULL DEFAULT 0,
    TaxPayer_tvam DECIMAL(18,4) NULL DEFAULT 0,
    TaxPayer_todam DECIMAL(18,4) NULL DEFAULT 0,
    TaxPayer_tbill DECIMAL(18,4) NULL DEFAULT 0
);

CREATE TABLE SL_InvoiceD (
    RowID BIGINT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    SL_InvoiceH_ID BIGINT NOT NULL,
    CM_Good_ID BIGINT NULL,
    CM_MeasureUnit_ID BIGINT NULL,
    Quantity DECIMAL(18,4) NULL DEFAULT 0,
    UnitPrice DECIMAL(18,4) NULL DEFAULT 0,
    TotalPrice DECIMAL(18,4) NULL DEFAULT 0,
    SL_Fix_PercentOrPrice_ID_Discount INT NULL,
    DiscountPercent DECIMAL(18,4) NULL DEFAULT 0,
    DiscountTot DECIMAL(18,4) NULL DEFAULT 0,
    TotalPriceAfterDiscount DECIMAL(18,4) NULL DEFAULT 0,
    TaxPercent DECIMAL(18,4) NULL DEFAULT 0,
    TaxTot DECIMAL(18,4) NULL DEFAULT 0,
    PayableTot DECIMAL(18,4) NULL DEFAULT 0,
    RowDesc NVARCHAR(500) NULL,
    GN_Currencies_ID BIGINT NULL,
    TaxPayer_nw DECIMAL(18,4) NULL DEFAULT 0,
    TaxPayer_cfee DECIMAL(18,4) NULL DEFAULT 0,
    TaxPayer_exr DECIMAL(18,4) NULL DEFAULT 0,
    TaxPayer_ssrv DECIMAL(18,4) NULL DEFAULT 0,
    TaxPayer_sscv DECIMAL(18,4) NULL DEFAULT 0,
    TaxPayer_odt NVARCHAR(100) NULL,
    TaxPayer_odr DECIMAL(18,4) NULL DEFAULT 0,
    TaxPayer_odam DECIMAL(18,4) NULL DEFAULT 0,
    TaxPayer_olt NVARCHAR(100) NULL,
    TaxPayer_olr DECIMAL(18,4) NULL DEFAULT 0,
    TaxPayer_olam DECIMAL(18,4) NULL DEFAULT 0,
    TaxPayer_consfee DECIMAL(18,4) NULL DEFAULT 0,
    TaxPayer_spro DECIMAL(18,4) NULL DEFAULT 0,
    TaxPayer_bros DECIMAL(18,4) NULL DEFAULT 0,
    TaxPayer_tcpbs DECIMAL(18,4) NULL DEFAULT 0,
    TaxPayer_bsrn NVARCHAR(50) NULL,
    TaxPayer_tsstam DECIMAL(18,4) NULL DEFAULT 0,
    TaxPayer_prdis DECIMAL(18,4) NULL DEFAULT 0,
    TaxPayer_dis DECIMAL(18,4) NULL DEFAULT 0,
    TaxPayer_adis DECIMAL(18,4) NULL DEFAULT 0,
    TaxPayer_vam DECIMAL(18,4) NULL DEFAULT 0,
    TaxPayer_cop DECIMAL(18,4) NULL DEFAULT 0,
    TaxPayer_vop DECIMAL(18,4) NULL DEFAULT 0
);

CREATE TABLE SL_InvoiceReturnH (
    RowID BIGINT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    GN_Company_ID BIGINT NOT NULL,
    DocNo BIGINT NULL,
    FDate NVARCHAR(10) NULL,
    GN_Person_GN_Fix_PersonType_ID_Customer BIGINT NULL,
    SumItemTot DECIMAL(18,4) NULL DEFAULT 0,
    SumDiscountItemTot DECIMAL(18,4) NULL DEFAULT 0,
    SumTaxItemTot DECIMAL(18,4) NULL DEFAULT 0,
    SumInvoiceIncreaseTot DECIMAL(18,4) NULL DEFAULT 0,
    SumInvoiceDecreaseTot DECIMAL(18,4) NULL DEFAULT 0,
    DiscountTot DECIMAL(18,4) NULL DEFAULT 0,
    TaxTot DECIMAL(18,4) NULL DEFAULT 0,
    PayableTot DECIMAL(18,4) NULL DEFAULT 0,
    CashAmount DECIMAL(18,4) NULL DEFAULT 0,
    RowDesc NVARCHAR(500) NULL,
    TP_Fix_inty_ID INT NULL DEFAULT 0,
    TP_Fix_inp_ID INT NULL DEFAULT 0,
    TP_Fix_ins_ID INT NULL DEFAULT 0,
    TP_Fix_ft_ID INT NULL DEFAULT 0,
    TP_Fix_setm_ID INT NULL DEFAULT 0,
    TP_Fix_pmt_ID INT NULL DEFAULT 0,
    TP_Fix_SendStatus_ID INT NULL,
    TaxPayer_taxid NVARCHAR(50) NULL,
    TaxPayer_irtaxid NVARCHAR(50) NULL,
    TaxPayer_Inno NVARCHAR(50) NULL,
    TaxPayer_UID NVARCHAR(100) NULL,
    TaxPayer_ReferenceId NVARCHAR(100) NULL,
    TaxPayer_IsRevoked BIT NULL,
    TaxPayer_sbc NVARCHAR(50) NULL,
    TaxPayer_bbc NVARCHAR(50) NULL,
    TaxPayer_bpn NVARCHAR(50) NULL,
    TaxPayer_scln NVARCHAR(50) NULL,
    TaxPayer_scc NVARCHAR(50) NULL,
    TaxPayer_crn NVARCHAR(50) NULL,
    TaxPayer_cdcn NVARCHAR(50) NULL,
    TaxPayer_cdcd NVARCHAR(10) NULL,
    TaxPayer_billid NVARCHAR(50) NULL,
    TaxPayer_iinn NVARCHAR(50) NULL,
    TaxPayer_acn NVARCHAR(50) NULL,
    TaxPayer_trmn NVARCHAR(50) NULL,
    TaxPayer_trn NVARCHAR(50) NULL,
    TaxPayer_pcn NVARCHAR(50) NULL,
    TaxPayer_pid NVARCHAR(50) NULL,
    TaxPayer_pdt NVARCHAR(10) NULL,
    TaxPayer_pv DECIMAL(18,4) NULL DEFAULT 0,
    TaxPayer_Tax17 DECIMAL(18,4) NULL DEFAULT 0,
    TaxPayer_cap DECIMAL(18,4) NULL DEFAULT 0,
    TaxPayer_insp DECIMAL(18,4) NULL DEFAULT 0,
    TaxPayer_tvop DECIMAL(18,4) NULL DEFAULT 0,
    TaxPayer_tonw DECIMAL(18,4) NULL DEFAULT 0,
    TaxPayer_torv DECIMAL(18,4) NULL DEFAULT 0,
    TaxPayer_tocv DECIMAL(18,4) NULL DEFAULT 0,
    TaxPayer_tprdis DECIMAL(18,4) NULL DEFAULT 0,
    TaxPayer_tdis DECIMAL(18,4) NULL DEFAULT 0,
    TaxPayer_tadis DECIMAL(18,4) NULL DEFAULT 0,
    TaxPayer_tvam DECIMAL(18,4) NULL DEFAULT 0,
    TaxPayer_todam DECIMAL(18,4) NULL DEFAULT 0,
    TaxPayer_tbill DECIMAL(18,4) NULL DEFAULT 0
);

CREATE TABLE SL_InvoiceReturnD (
    RowID BIGINT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    SL_InvoiceReturnH_ID BIGINT NOT NULL,
    CM_Good_ID BIGINT NULL,
    CM_MeasureUnit_ID BIGINT NULL,
    Quantity DECIMAL(18,4) NULL DEFAULT 0,
    UnitPrice DECIMAL(18,4) NULL DEFAULT 0,
    TotalPrice DECIMAL(18,4) NULL DEFAULT 0,
    SL_Fix_PercentOrPrice_ID_Discount INT NULL,
    DiscountPercent DECIMAL(18,4) NULL DEFAULT 0,
    DiscountTot DECIMAL(18,4) NULL DEFAULT 0,
    TotalPriceAfterDiscount DECIMAL(18,4) NULL DEFAULT 0,
    TaxPercent DECIMAL(18,4) NULL DEFAULT 0,
    TaxTot DECIMAL(18,4) NULL DEFAULT 0,
    PayableTot DECIMAL(18,4) NULL DEFAULT 0,
    RowDesc NVARCHAR(500) NULL,
    GN_Currencies_ID BIGINT NULL,
    TaxPayer_nw DECIMAL(18,4) NULL DEFAULT 0,
    TaxPayer_cfee DECIMAL(18,4) NULL DEFAULT 0,
    TaxPayer_exr DECIMAL(18,4) NULL DEFAULT 0,
    TaxPayer_ssrv DECIMAL(18,4) NULL DEFAULT 0,
    TaxPayer_sscv DECIMAL(18,4) NULL DEFAULT 0,
    TaxPayer_odt NVARCHAR(100) NULL,
    TaxPayer_odr DECIMAL(18,4) NULL DEFAULT 0,
    TaxPayer_odam DECIMAL(18,4) NULL DEFAULT 0,
    TaxPayer_olt NVARCHAR(100) NULL,
    TaxPayer_olr DECIMAL(18,4) NULL DEFAULT 0,
    TaxPayer_olam DECIMAL(18,4) NULL DEFAULT 0,
    TaxPayer_consfee DECIMAL(18,4) NULL DEFAULT 0,
    TaxPayer_spro DECIMAL(18,4) NULL DEFAULT 0,
    TaxPayer_bros DECIMAL(18,4) NULL DEFAULT 0,
    TaxPayer_tcpbs DECIMAL(18,4) NULL DEFAULT 0,
    TaxPayer_bsrn NVARCHAR(50) NULL,
    TaxPayer_tsstam DECIMAL(18,4) NULL DEFAULT 0,
    TaxPayer_prdis DECIMAL(18,4) NULL DEFAULT 0,
    TaxPayer_dis DECIMAL(18,4) NULL DEFAULT 0,
    TaxPayer_adis DECIMAL(18,4) NULL DEFAULT 0,
    TaxPayer_vam DECIMAL(18,4) NULL DEFAULT 0,
    TaxPayer_cop DECIMAL(18,4) NULL DEFAULT 0,
    TaxPayer_vop DECIMAL(18,4) NULL DEFAULT 0
);

INSERT INTO TP_Fix_tob (RowID, Caption) VALUES (0, N'نامشخص'), (1, N'حقیقی'), (2, N'حقوقی'), (3, N'مشارکت مدنی'), (4, N'اتباع غیر ایرانی');
INSERT INTO TP_Fix_inty (RowID, Caption) VALUES (0, N'نامشخص'), (1, N'صورتحساب الکترونیکی نوع اول'), (2, N'صورتحساب الکترونیکی نوع دوم'), (3, N'صورتحساب الکترونیکی نوع سوم');
INSERT INTO TP_Fix_ins (RowID, Caption) VALUES (0, N'نامشخص'), (1, N'اصلی'), (2, N'اصلاحی'), (3, N'ابطالی'), (4, N'برگشت از فروش');
INSERT INTO TP_Fix_inp (RowID, Caption) VALUES (0, N'نامشخص'), (1, N'الگوی اول (فروش)'), (2, N'الگوی دوم (فروش ارزی)'), (3, N'الگوی سوم (صورتحساب طلا، جواهر و پلاتین)'), (4, N'الگوی چهارم (قرارداد پیمانکاری)'), (5, N'الگوی پنجم (قبوض خدماتی)'), (6, N'الگوی ششم (بلیط هواپیما)'), (7, N'الگوی هفتم (صادرات)'), (8, N'الگوی هشتم (بارنامه)'), (11, N'الگوی یازدهم (بورس اوراق بهادار مبتنی بر کالا)');
INSERT INTO TP_Fix_setm (RowID, Caption) VALUES (0, N'نامشخص'), (1, N'نقدی'), (2, N'نسیه'), (3, N'نقدی/نسیه');
INSERT INTO TP_Fix_ft (RowID, Caption) VALUES (0, N'نامشخص'), (1, N'پروازهای داخلی'), (2, N'پروازهای خارجی');
INSERT INTO TP_Fix_pmt (RowID, Caption) VALUES (0, N'نامشخص'), (1, N'چک'), (2, N'تهاتر'), (3, N'وجه نقد'), (4, N'پوز'), (5, N'درگاه پرداخت اینترنتی'), (6, N'کارت به کارت'), (7, N'انتقال به حساب'), (8, N'سایر');
INSERT INTO TP_Fix_SendStatus (RowID, Caption) VALUES (1, N'ارسال نشده'), (2, N'ارسال شده و در انتظار استعلام'), (3, N'نتیجه استعلام: ارسال موفق'), (4, N'نتیجه استعلام: ارسال ناموفق');
