using System.Data.SqlClient;
using BriveTra.General;
using Xunit;

namespace BriveTra.Tests
{
    public class DataLayerTests
    {
        [Fact]
        public void Update_Without_Open_Connection_Fails_With_Reason_In_LastErr()
        {
            PublicVariable.LastErr_ = "";
            var o = new DBLayer.ERP.Operations(null, new SqlConnection());

            Assert.False(o.Update_GN_Company_EconomicNumber(1, "123"));
            Assert.NotEqual("", PublicVariable.LastErr_);
        }

        [Fact]
        public void Counter_Without_Connection_Hands_Out_Nothing()
        {
            PublicVariable.LastErr_ = "";
            var c = new DBLayer.POS.GN_Counter(null, new SqlConnection());

            Assert.Equal("", c.Get_New_CounterValue(1, (int)DBLayer.POS.Enums.GN_Fix_CounterName.سریال_صورتحساب_داخلی_حافظه_مالیاتی));
            Assert.NotEqual("", PublicVariable.LastErr_);
        }
    }
}
