using System.Data;

namespace BriveTra.Forms.POS
{
    /// <summary>
    /// انتخاب ارز از ارزهای شرکت در POS
    /// </summary>
    public class FrmReturn_GN_Currencies : General.FrmReturn_GN_CurrenciesBase
    {
        protected override DataTable GN_Currencies_Table(string SearchValue_)
        {
            return new DBLayer.POS.Reports().GN_Currencies(GN_Company_ID_, SearchValue_);
        }
    }
}
