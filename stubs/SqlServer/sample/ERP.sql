-- Sample rows of the ERP database for trying BriveTra against the SQL Server stand-in.
INSERT INTO GN_Company (RowName, EconomicNumber, IsActive) VALUES (N'شرکت نمونه بازرگانی', N'14003778990', 1), (N'شرکت نمونه خدماتی', N'', 1);

INSERT INTO GN_AppSetting (GN_Company_ID, MemoryID, PrivateKey, PrivateKeyReadingMode, PrivateKeyFileName, BaseUrl, EXE_Version, EXE_Version_BriveTraPayerSys)
VALUES (1, N'A1B2C3', N'-----BEGIN PRIVATE KEY-----
MIIEvgIBADANBgkqhkiG9w0BAQEFAASCBKgwggSkAgEAAoIBAQCWgrgqwuP5sBxw
pBBAy2igVQrYSgV2bL2IoEOGZrSxQW2Csk+ypCruHUp/xXJ0xuWvVXARL7E+PlU/
c/p8mMq+Zqh/2a8cfigW9VOdSqdLSuAFvmzL7fAZ3KFxDPyTbSPy7Ag+kuHmNkkt
rKSpFV7yGnMMen77bOhBtESZRxLEUHXztorc/ZeU/NGw+QnC4rNg1W+ITd4pm+KS
B/e5QG1E2HinMAkb9aknfC1dktscTZ4sn4XSTMh8yAHiDgQ7BR9TqKwmS3n/kRTj
EUMx60c4QoVX3nhOeV8btVjtX5cjqty7rHeuVYxQOJX7EWn+Cp1sI7veDidNucWv
2HAX+4pLAgMBAAECggEAAcqUfo3LQNGDxSNuvhatrBrXAjP/VKV+q/2cUCEwzVtF
/mQ45ptll2fp1xN2hUVIvol5x/qVVXRQd2zd8lWvNAzsvHjOyLwHph5NXHXi/9Zo
TCk0CklOrkAd+8Z3yxllcCK3BmehIKhMvqprW0fR1XfTHrbmg/+L1BxdJKXf5045
LGhzdD/eF2oI43B4ss0Tnfl6/dZFmti4mKpeNHnxOskWNEivwfdFngS4EdwA8ZGl
ij029sF66VGnE7CB7ijX8ophovb4NtpZYSjgMM5tulShj6xF+wo8X+vxatJn3Rix
NRnGArTKHHF3e9Y+1ud232EECyc1bXoneG/WA7f3QQKBgQDKl0z8iEgeYhnmTjsM
UXWDpGMUgkIjcJpPGVRGzurnkidPIfxBQtq0teZNd821mB5qETD6MDrwTmD6TBbG
s2jQUQ/KMHfWHVS0Amr6jDeUF4TTY0dAEiXuM8hNKn0HLYJY4zZ91u/S8oOOLivA
N2kLWx5GfoSw5cHJigLNAmUl4wKBgQC+MI5cNryVAPUzG2dMc3g1TH8qrFv+n0yW
9HJrtxXybFow8ofJmmiMTq9yFlIC3es6tXDGuD3u5LMLFXIdJY0tFDZc7HAioRD6
o4UFJC+V/yVxhwZERsHo+jN/seBePN49rXjkrcfq2UA2olG/t28ZqqhwEQNdPMhp
kwa4PFJ2eQKBgHkWU7KAtjJKylYoHgzvx0BGid3hOSy7ic+LQR8NX8PHTG10z7Qm
BFiMfDmDSNWoNU2KNu7i0ud8wWP5BIgBBb21Ja3gqE+2ukDZTR2xnyqJoB9EsHpw
HnGwS6Erqw0WO1lrfM9cH33C67SYjhfWRpe9/2t9BUxCF0Chl6j3LIOnAoGBAKYN
tv4EPHrML0nD71jsqFPAynbzrg6N/0z9eLlbTSowOD7sQmpfClEWklBF9KzUHYFQ
0XpveoON4lUXEF8qXiyxrRVMyksx3aU4B/gJNBL+hi6s+We7b6p+aWBgacld05x+
TUM8B4Sg0lPhPQbqnXIHcrEF6a4KV+D1obRR1p3hAoGBAMULQbGq1bJibdQv4Lpb
3UrZTVxgQFb6KBPjdGIc5YbDaDHbTCxLg9XfKdl2H0yiQcGwmZ5ZDhuga/riwI2N
UbwKrStM6aXsmSEDUHcI/kgUlSS6o4C5FOns06GcPU8MqArmv1hVAloDWo8idOr8
oLrooasC8EnRtl0JwJpT9GJ9
-----END PRIVATE KEY-----',
0, N'stubs/TaxServer/taxpayer/A1B2C3.key.pem', N'http://127.0.0.1:18080/req/api/self-tsp', N'1.0.0', N'1.0.0'),
(2, N'', N'', 0, N'', N'', N'1.0.0', N'1.0.0');

INSERT INTO GN_Currencies (GN_Company_ID, ISO_4217_AlphabeticCode, ISO_4217_NumericCode, CurrencyName_FA, CurrencyName_EN, IsActive) VALUES
(1, N'IRR', N'364', N'ریال ایران', N'Iranian Rial', 1),
(1, N'USD', N'840', N'دلار آمریکا', N'US Dollar', 1),
(1, N'EUR', N'978', N'یورو', N'Euro', 1);

INSERT INTO SC_UserInfo (UserLoginName, UserLoginPassword, IsActive) VALUES (N'admin', N'1234', 1), (N'کاربر', N'1234', 1);

INSERT INTO GN_Person (RowName, EconomicNumber, TP_Fix_tob_ID, TaxPayer_bid, HomePostalCode) VALUES
(N'فروشگاه آفتاب', N'10101234567', 2, N'10101234567', N'1234567890'),
(N'علی رضایی', N'', 1, N'0012345678', N'1111111111');
INSERT INTO GN_Person_GN_Fix_PersonType (GN_Person_ID, RowCode) VALUES (1, N'C-001'), (2, N'C-002');

INSERT INTO CM_Good (RowName, CodeInTaxSystem) VALUES (N'دفتر یادداشت', N'2720000114542'), (N'خودکار آبی', N'2720000114559');
INSERT INTO CM_MeasureUnit (RowName, CodeInTaxSystem) VALUES (N'عدد', N'1627');

INSERT INTO SL_InvoiceH (GN_Company_ID, DocNo, FDate, GN_Person_GN_Fix_PersonType_ID_Customer, SumItemTot, SumDiscountItemTot, SumTaxItemTot, SumInvoiceIncreaseTot, SumInvoiceDecreaseTot, DiscountTot, TaxTot, PayableTot, CashAmount, RowDesc, TP_Fix_inty_ID, TP_Fix_inp_ID, TP_Fix_ins_ID, TP_Fix_ft_ID, TP_Fix_setm_ID, TP_Fix_pmt_ID) VALUES
(1, 1001, N'1402/05/12', 1, 5000, 500, 405, 0, 0, 0, 405, 4905, 2000, N'فروش نقدی و نسیه', 1, 1, 1, 0, 3, 3),
(1, 1002, N'1402/06/01', 2, 4000, 0, 360, 0, 0, 0, 360, 4360, 0, N'فروش به خریدار بدون کد اقتصادی', 1, 1, 1, 0, 2, 0),
(1, 1003, N'1402/07/15', 2, 1500, 0, 135, 0, 0, 0, 135, 1635, 0, N'فروش به مصرف کننده نهایی', 2, 1, 1, 0, 1, 3);

INSERT INTO SL_InvoiceD (SL_InvoiceH_ID, CM_Good_ID, CM_MeasureUnit_ID, Quantity, UnitPrice, TotalPrice, SL_Fix_PercentOrPrice_ID_Discount, DiscountPercent, DiscountTot, TotalPriceAfterDiscount, TaxPercent, TaxTot, PayableTot, RowDesc, TaxPayer_nw, TaxPayer_odam, TaxPayer_olam) VALUES
(1, 1, 1, 3, 1000, 3000, 1, 10, 300, 2700, 9, 243, 2943, N'', 0, 0, 0),
(1, 2, 1, 2, 1000, 2000, 2, 0, 200, 1800, 9, 162, 1962, N'', 0, 0, 0),
(2, 1, 1, 4, 1000, 4000, 1, 0, 0, 4000, 9, 360, 4360, N'', 0, 0, 0),
(3, 2, 1, 1, 1500, 1500, 1, 0, 0, 1500, 9, 135, 1635, N'', 0, 0, 0);

INSERT INTO SL_InvoiceReturnH (GN_Company_ID, DocNo, FDate, GN_Person_GN_Fix_PersonType_ID_Customer, SumItemTot, SumDiscountItemTot, SumTaxItemTot, SumInvoiceIncreaseTot, SumInvoiceDecreaseTot, DiscountTot, TaxTot, PayableTot, CashAmount, RowDesc, TP_Fix_inty_ID, TP_Fix_inp_ID, TP_Fix_ins_ID, TP_Fix_ft_ID, TP_Fix_setm_ID, TP_Fix_pmt_ID) VALUES
(1, 5001, N'1402/05/20', 1, 1000, 100, 81, 0, 0, 0, 81, 981, 0, N'برگشت بخشی از فاکتور 1001', 1, 1, 4, 0, 1, 3);

INSERT INTO SL_InvoiceReturnD (SL_InvoiceReturnH_ID, CM_Good_ID, CM_MeasureUnit_ID, Quantity, UnitPrice, TotalPrice, SL_Fix_PercentOrPrice_ID_Discount, DiscountPercent, DiscountTot, TotalPriceAfterDiscount, TaxPercent, TaxTot, PayableTot, RowDesc, TaxPayer_nw, TaxPayer_odam, TaxPayer_olam) VALUES
(1, 1, 1, 1, 1000, 1000, 1, 10, 100, 900, 9, 81, 981, N'', 0, 0, 0);
