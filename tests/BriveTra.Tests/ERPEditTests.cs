/*
 * Drives the ERP edit forms the way a user would, on fresh copies of sample invoices made by
 * StandIns.Copy_Invoice, then reads the saved rows back through ERP.Reports. Controls are found by
 * name with Dialogs.Find, and each click runs inside Dialogs.Run. Its returned list names every
 * modal dialog that opened, so an empty list means the step raised no message box, and an exact
 * list pins down a message's text or a picker's type.
 */
using System.Data;
using System.Windows.Forms;
using BriveTra.Forms.ERP;
using BriveTra.General;
using Xunit;
using ERP = BriveTra.DBLayer.ERP;

namespace BriveTra.Tests
{
    /// <summary>The ERP editing screens, driven through their own buttons on rows the tests write.</summary>
    public class ERPEditTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so StandIns.Use sets the connection strings
        /// and clears LastErr_ before every test.
        /// </summary>
        public ERPEditTests()
        {
            StandIns.Use();
        }

        /// <summary>
        /// Takes the RowID of the first line row; an invoice copied without lines makes the indexer
        /// throw.
        /// </summary>
        private static long First_Line(DataTable lines_) => Convert.ToInt64(lines_.Rows[0]["RowID"]);

        /// <summary>
        /// Opens a line in edit mode for company 1 and fails the test if showing it raised any
        /// dialog; the form stays open for the caller to drive.
        /// </summary>
        private static FrmEditInvoiceD Open_Line(ERP.Enums.InvoiceType InvoiceType_, long RowID_)
        {
            var form = new FrmEditInvoiceD { InvoiceType_ = InvoiceType_, RowID_ = RowID_, GN_Company_ID_ = 1, formMode = Enums.FormMode.ویرایش };
            Assert.Empty(Dialogs.Run(form.Show));
            return form;
        }

        [Fact]
        public void Line_Fields_And_Currency_Are_Saved_And_A_Wrong_Amount_Is_Refused()
        {
            long id = StandIns.Copy_Invoice(PublicVariable.CnStringERP, "SL_InvoiceH", "SL_InvoiceD", "SL_InvoiceH_ID", 1);
            long line = First_Line(new ERP.Reports().SL_InvoiceD(id));
            var form = Open_Line(ERP.Enums.InvoiceType.فاکتور_فروش, line);

            // A value that is not a number makes the save stop at a message box, and the form
            // stays open, so the next steps reuse it.
            Dialogs.Find<TextBox>(form, "txtTaxPayer_cfee").Text = "12x";
            Assert.Equal(new[] { "میزان ارز صحیح نمی باشد" }, Dialogs.Run(Dialogs.Find<Button>(form, "btnSave").PerformClick));

            Dialogs.Find<TextBox>(form, "txtTaxPayer_cfee").Text = "۱۲";
            Dialogs.Find<TextBox>(form, "txtTaxPayer_odam").Text = "50";
            // The callback runs while the picker is open: it searches, then presses select, and
            // Dialogs.Run closes the picker only if it is still visible. The list holds the
            // picker's type name because it has no msgbox_text field.
            Assert.Equal(new[] { "BriveTra.Forms.ERP.FrmReturn_GN_Currencies" }, Dialogs.Run(Dialogs.Find<Button>(form, "btnSelectGN_Currencies").PerformClick, f =>
            {
                Dialogs.Find<TextBox>(f, "txtSearch").Text = "EUR";
                Dialogs.Find<Button>(f, "btnSelect").PerformClick();
            }));
            Assert.Equal("EUR یورو", Dialogs.Find<TextBox>(form, "txtGN_Currencies_ID_N").Text);
            // A save that raises no dialog closes the form, which is why it is disposed at the
            // end.
            Assert.Empty(Dialogs.Run(Dialogs.Find<Button>(form, "btnSave").PerformClick));

            DataRow saved = new ERP.Reports().SL_InvoiceD_By_RowID(line).Rows[0];
            // The boxed values are compared with Equals, so the literal types must match the
            // columns: decimal for the two amounts, and long for the currency id that the picker
            // wrote.
            Assert.Equal(new object[] { 12m, 50m, 3L }, new[] { saved["TaxPayer_cfee"], saved["TaxPayer_odam"], saved["GN_Currencies_ID"] });
            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void Currency_Picker_Closed_Without_A_Choice_Returns_Nothing()
        {
            var picker = new FrmReturn_GN_Currencies { GN_Company_ID_ = 1 };
            // The picker is shown modally with no callback, so Dialogs.Run's timer closes it
            // untouched and nothing is selected.
            Dialogs.Run(() => picker.ShowDialog());
            Assert.False(picker.IsSelected);
        }

        [Fact]
        public void Discount_Entered_In_The_Input_Box_Recalculates_A_Return_Line()
        {
            long id = StandIns.Copy_Invoice(PublicVariable.CnStringERP, "SL_InvoiceReturnH", "SL_InvoiceReturnD", "SL_InvoiceReturnH_ID", 1);
            long line = First_Line(new ERP.Reports().SL_InvoiceReturnD(id));
            var form = Open_Line(ERP.Enums.InvoiceType.فاکتور_برگشت_از_فروش, line);
            Dialogs.Find<TabControl>(form, "tabControl1").SelectedTab = Dialogs.Find<TabPage>(form, "tabPage_RowInfo");

            // No save is pressed after OK, yet the row below is read from the database, so this
            // step writes the recalculated line itself.
            Assert.Equal(new[] { "BriveTra.Forms.General.FrmInputBox" }, Dialogs.Run(Dialogs.Find<Button>(form, "btnDiscountTot").PerformClick, f =>
            {
                Dialogs.Find<TextBox>(f, "txtValue").Text = "100";
                Dialogs.Find<Button>(f, "btnOK").PerformClick();
            }));

            // 1 x 1000 less 100, at 9% tax.
            DataRow saved = new ERP.Reports().SL_InvoiceReturnD_By_RowID(line).Rows[0];
            // 900 is 1000 less 100, 81 is 9% of 900, and 981 is 900 plus 81, expected in both
            // PayableTot and TaxPayer_tsstam.
            Assert.Equal(new object[] { 100m, 900m, 81m, 981m, 981m }, new[] { saved["DiscountTot"], saved["TotalPriceAfterDiscount"], saved["TaxTot"], saved["PayableTot"], saved["TaxPayer_tsstam"] });
            form.Close();
        }

        [Fact]
        public void Header_Tax_Fields_Are_Saved_And_A_Wrong_Date_Is_Refused()
        {
            long id = StandIns.Copy_Invoice(PublicVariable.CnStringERP, "SL_InvoiceH", "SL_InvoiceD", "SL_InvoiceH_ID", 1);
            var form = new FrmEditInvoice { InvoiceType_ = ERP.Enums.InvoiceType.فاکتور_فروش, RowID_ = id, formMode = Enums.FormMode.ویرایش };
            Assert.Empty(Dialogs.Run(form.Show));

            Dialogs.Find<ComboBox>(form, "cboTP_Fix_inty_ID").SelectedValue = 2;
            Dialogs.Find<ComboBox>(form, "cboTP_Fix_inp_ID").SelectedValue = 3;
            // Month 13 is refused before anything is written.
            Dialogs.Find<TextBox>(form, "txtTaxPayer_pdt").Text = "1402/13/01";
            Assert.Equal(new[] { "تاریخ پرداخت: تاریخ معتبر نیست" }, Dialogs.Run(Dialogs.Find<Button>(form, "btnSave").PerformClick));

            Dialogs.Find<TextBox>(form, "txtTaxPayer_pdt").Text = "1402/05/12";
            // The cash amount box is checked below as the TaxPayer_cap column.
            Dialogs.Find<TextBox>(form, "txtCashAmount").Text = "0";
            Assert.Empty(Dialogs.Run(Dialogs.Find<Button>(form, "btnSave").PerformClick));

            DataRow saved = new ERP.Reports().SL_InvoiceH(id).Rows[0];
            Assert.Equal(new object[] { 2, 3, "1402/05/12", 0m }, new[] { saved["TP_Fix_inty_ID"], saved["TP_Fix_inp_ID"], saved["TaxPayer_pdt"], saved["TaxPayer_cap"] });
            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void Sent_Invoice_Opens_For_Viewing_Only()
        {
            // RowID 1 is the sample invoice itself rather than a copy; in this mode the save
            // button is disabled, so nothing can be written.
            var form = new FrmEditInvoice { InvoiceType_ = ERP.Enums.InvoiceType.فاکتور_فروش, RowID_ = 1, formMode = Enums.FormMode.نمایش };
            Assert.Empty(Dialogs.Run(form.Show));
            Assert.False(Dialogs.Find<Button>(form, "btnSave").Enabled);
            form.Close();
        }

        [Fact]
        public void Settings_And_Economic_Number_Are_Saved()
        {
            // Writes to company 2, which leaves company 1's settings as they are; TaxTests expect
            // company 1's memory id at the start of each tax id.
            var form = new FrmEditGN_AppSetting { GN_Company_ID_ = 2 };
            Assert.Empty(Dialogs.Run(form.Show));
            Dialogs.Find<TextBox>(form, "txtMemoryID").Text = "D4E5F6";
            Dialogs.Find<TextBox>(form, "txtBaseUrl").Text = "http://127.0.0.1:18080/req/api/self-tsp";
            Dialogs.Find<TextBox>(form, "txtEconomicNumber").Text = "14009998887";
            Dialogs.Find<ComboBox>(form, "cboPrivateKeyReadingMode").SelectedIndex = 1;
            Assert.Empty(Dialogs.Run(Dialogs.Find<Button>(form, "btnSave").PerformClick));

            var r = new ERP.Reports();
            Assert.Equal(new object[] { "D4E5F6", 1, "http://127.0.0.1:18080/req/api/self-tsp" },
                new object[] { r.Get_GN_AppSetting_MemoryID(2), r.Get_GN_AppSetting_PrivateKeyReadingMode(2), r.Get_GN_AppSetting_BaseUrl(2) });
            // The economic number is saved on the company row, not with the app settings.
            Assert.Equal("14009998887", r.GN_Company(2).Rows[0]["EconomicNumber"]);
        }
    }
}
