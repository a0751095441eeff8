using System.Data;
using System.Data.SqlClient;
using BriveTra.General;
using Xunit;
using ERP = BriveTra.DBLayer.ERP;
using POS = BriveTra.DBLayer.POS;

namespace BriveTra.Tests
{
    public class DataLayerTests
    {
        public DataLayerTests()
        {
            StandIns.Use();
        }

        [Fact]
        public void Update_Without_Open_Connection_Fails_With_Reason_In_LastErr()
        {
            var o = new ERP.Operations(null, new SqlConnection());

            Assert.False(o.Update_GN_Company_EconomicNumber(1, "123"));
            Assert.NotEqual("", PublicVariable.LastErr_);
        }

        [Fact]
        public void Counter_Without_Connection_Hands_Out_Nothing()
        {
            var c = new POS.GN_Counter(null, new SqlConnection());

            Assert.Equal("", c.Get_New_CounterValue(1, (int)POS.Enums.GN_Fix_CounterName.سریال_صورتحساب_داخلی_حافظه_مالیاتی));
            Assert.NotEqual("", PublicVariable.LastErr_);
        }

        [Fact]
        public void Login_Finds_The_User_Only_With_Its_Password()
        {
            Assert.Equal(1, new ERP.Reports().Get_SC_UserInfo_RowID("admin", "1234"));
            Assert.Equal(-1, new ERP.Reports().Get_SC_UserInfo_RowID("admin", "4321"));
            Assert.Equal(1, new POS.Reports().Get_SC_UserInfo_RowID("admin", "1234"));
            Assert.Equal(-1, new POS.Reports().Get_SC_UserInfo_RowID("admin", ""));
        }

        [Fact]
        public void Login_Matches_A_Name_Typed_With_Arabic_Letters()
        {
            // Stored with the Persian kaf; typed with the Arabic one.
            Assert.Equal(2, new ERP.Reports().Get_SC_UserInfo_RowID("\u0643اربر", "1234"));
        }

        [Fact]
        public void ERP_Invoice_Lists_Follow_Date_And_Status_Filters()
        {
            var r = new ERP.Reports();

            Assert.Equal(new long[] { 1001, 1002 }, DocNos(r.SL_InvoiceH(1, true, true, "1402/05/01", "1402/06/30", 1)));
            Assert.Equal(new long[] { 1002, 1003 }, DocNos(r.SL_InvoiceH(1, true, true, "1402/06/01", "1402/12/29", 1)));
            Assert.Empty(DocNos(r.SL_InvoiceH(1, true, true, "1402/01/01", "1402/12/29", (int)ERP.Enums.TP_Fix_SendStatus.نتیجه_استعلام_ارسال_موفق)));
            Assert.Equal(new long[] { 5001 }, DocNos(r.SL_InvoiceReturnH(1, false, true, "", "1402/12/29", 1)));
            Assert.Equal(new[] { "دفتر یادداشت", "خودکار آبی" }, r.SL_InvoiceD(1).Rows.Cast<DataRow>().Select(x => (string)x["CM_Good_ID_N"]));
        }

        [Fact]
        public void POS_Document_List_Follows_Type_Dates_And_Search_Words()
        {
            var r = new POS.Reports();
            int sale = (int)POS.Enums.Fix_WhDocType2_ID.فاکتور_فروش;

            Assert.Equal(new long[] { 2001, 2002, 2003 }, DocNos(r.WhDocH(1, sale, false, true, "", "1402/12/29", 1, "")));
            Assert.Equal(new long[] { 2002 }, DocNos(r.WhDocH(1, sale, true, true, "1402/06/01", "1402/06/01", 1, "")));
            Assert.Equal(new long[] { 2001 }, DocNos(r.WhDocH(1, sale, false, true, "", "1402/12/29", 1, "آفتاب")));
            Assert.Equal(new long[] { 2003 }, DocNos(r.WhDocH(1, sale, false, true, "", "1402/12/29", 1, "صندوق  1635")));
            Assert.Equal(new long[] { 3001 }, DocNos(r.WhDocH(1, (int)POS.Enums.Fix_WhDocType2_ID.فاکتور_برگشت_از_فروش, false, false, "", "", 1, "")));
            Assert.Equal(new object[] { 3m, 2m }, r.WhDocD(1).Rows.Cast<DataRow>().Select(x => x["Quantity"]));
        }

        [Fact]
        public void Counter_Hands_Out_One_Then_Two()
        {
            // A pool of one connection: a call that kept its connection would leave the next none.
            PublicVariable.CnStringERP += ";Max Pool Size=1;Connect Timeout=2";
            PublicVariable.CnStringPOS += ";Max Pool Size=1;Connect Timeout=2";
            var r = new ERP.Reports();

            Assert.Empty(Dialogs.Run(() =>
            {
                Assert.Equal("1", r.Get_New_CounterValue(90, 1));
                Assert.Equal("2", r.Get_New_CounterValue(90, 1));
                Assert.Equal("1", new POS.Reports().Get_New_CounterValue(90, 1));
                Assert.Equal("2", new POS.Reports().Get_New_CounterValue(90, 1));
            }));
        }

        [Fact]
        public void ERP_Recalculation_Gives_Line_And_Header_Figures()
        {
            using (var cn = new SqlConnection(PublicVariable.CnStringERP))
            {
                cn.Open();
                var tran = cn.BeginTransaction();
                var o = new ERP.Operations(tran, cn);

                Assert.True(o.Calc_and_Update_SL_Invoice_OR_SL_InvoiceReturn_TaxPayer_tvam(1, "SL_InvoiceH"));
                Assert.True(o.Calc_and_Update_SL_Invoice_OR_SL_InvoiceReturn_TaxPayer_cop(1, "SL_InvoiceH"));

                var r = new ERP.Reports();
                // 3 x 1000 less 10%, and 2 x 1000 less a fixed 200, both at 9% tax; 2000 paid in cash,
                // which the lines share (cop) by their amount after discount, within cap.
                AssertLines(r.SL_InvoiceD_For_TaxPayer(1), new[] { 3000m, 300m, 2700m, 243m, 2943m, 1100m, 99m }, new[] { 2000m, 200m, 1800m, 162m, 1962m, 733m, 66m });
                AssertHeader(r.SL_InvoiceH(1).Rows[0], 5000m, 500m, 4500m, 405m, 0m, 4905m, 1834m, 2666m, 165m);
                tran.Rollback();
            }
        }

        [Fact]
        public void POS_Recalculation_Gives_Line_And_Header_Figures()
        {
            using (var cn = new SqlConnection(PublicVariable.CnStringPOS))
            {
                cn.Open();
                var tran = cn.BeginTransaction();
                var o = new POS.Operations(tran, cn);

                Assert.True(o.Calc_and_Update_SL_Invoice_OR_SL_InvoiceReturn_TaxPayer_tvam(1));
                Assert.True(o.Calc_and_Update_SL_Invoice_OR_SL_InvoiceReturn_TaxPayer_cop(1));

                var r = new POS.Reports();
                AssertLines(r.WhDocD_For_TaxPayer(1), new[] { 3000m, 300m, 2700m, 243m, 2943m, 1100m, 99m }, new[] { 2000m, 200m, 1800m, 162m, 1962m, 733m, 66m });
                AssertHeader(r.WhDocH(1).Rows[0], 5000m, 500m, 4500m, 405m, 0m, 4905m, 1834m, 2666m, 165m);
                tran.Rollback();
            }
        }

        [Fact]
        public void Rolled_Back_Update_Leaves_The_Row_As_It_Was()
        {
            var r = new ERP.Reports();
            using (var cn = new SqlConnection(PublicVariable.CnStringERP))
            {
                cn.Open();
                var tran = cn.BeginTransaction();
                var o = new ERP.Operations(tran, cn);

                Assert.True(o.Update_SL_InvoiceH_OR_SL_InvoiceReturnH_TaxPayer_taxid(3, "SL_InvoiceH", "A1B2C3TEST"));
                Assert.Equal("A1B2C3TEST", r.SL_InvoiceH(3).Rows[0]["TaxPayer_taxid"]);
                tran.Rollback();
            }
            Assert.Equal(DBNull.Value, r.SL_InvoiceH(3).Rows[0]["TaxPayer_taxid"]);
        }

        private static long[] DocNos(DataTable dt)
        {
            return dt.Rows.Cast<DataRow>().Select(x => Convert.ToInt64(x["DocNo"])).ToArray();
        }

        private static void AssertLines(DataTable lines, params decimal[][] expected)
        {
            string[] columns = { "TaxPayer_prdis", "TaxPayer_dis", "TaxPayer_adis", "TaxPayer_vam", "TaxPayer_tsstam", "TaxPayer_cop", "TaxPayer_vop" };
            Assert.Equal(expected.Length, lines.Rows.Count);
            for (int i = 0; i < expected.Length; i++)
                Assert.Equal(expected[i], columns.Select(c => (decimal)lines.Rows[i][c]));
        }

        private static void AssertHeader(DataRow h, params decimal[] expected)
        {
            string[] columns = { "TaxPayer_tprdis", "TaxPayer_tdis", "TaxPayer_tadis", "TaxPayer_tvam", "TaxPayer_todam", "TaxPayer_tbill", "TaxPayer_cap", "TaxPayer_insp", "TaxPayer_tvop" };
            Assert.Equal(expected, columns.Select(c => (decimal)h[c]));
        }
    }
}
