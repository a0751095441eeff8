/*
 * Drives the POS edit forms on copies of sample warehouse documents made through Copy_Document.
 * Each click runs through Dialogs.Run, and rows are read back through POS.Reports to check what
 * each save wrote to WhDocH and WhDocD.
 */
using System.Data;
using System.Windows.Forms;
using BriveTra.Forms.POS;
using BriveTra.General;
using Xunit;
using POS = BriveTra.DBLayer.POS;

namespace BriveTra.Tests
{
    /// <summary>The POS editing screens, driven through their own buttons on rows the tests write.</summary>
    public class POSEditTests
    {
        private const POS.Enums.InvoiceType Sale = POS.Enums.InvoiceType.فاکتور_فروش;

        public POSEditTests()
        {
            StandIns.Use();
        }

        /// <summary>
        /// Copies header RowID_ together with its lines; only FDate changes, so the copy keeps the
        /// sample's DocNo.
        /// </summary>
        private static long Copy_Document(long RowID_) => StandIns.Copy_Invoice(PublicVariable.CnStringPOS, "WhDocH", "WhDocD", "WhDocH_ID", RowID_);

        [Fact]
        public void Line_Fields_And_Currency_Are_Saved()
        {
            long id = Copy_Document(1);
            long line = Convert.ToInt64(new POS.Reports().WhDocD(id).Rows[0]["RowID"]);
            var form = new FrmEditInvoiceD { InvoiceType_ = Sale, RowID_ = line, GN_Company_ID_ = 1, formMode = Enums.FormMode.ویرایش };
            Assert.Empty(Dialogs.Run(form.Show));

            Dialogs.Find<TextBox>(form, "txtTaxPayer_odam").Text = "50";
            // The picker is answered by searching and pressing select; the save below then stores
            // the currency id that was chosen.
            Assert.Equal(new[] { "BriveTra.Forms.POS.FrmReturn_GN_Currencies" }, Dialogs.Run(Dialogs.Find<Button>(form, "btnSelectGN_Currencies").PerformClick, f =>
            {
                Dialogs.Find<TextBox>(f, "txtSearch").Text = "دلار";
                Dialogs.Find<Button>(f, "btnSelect").PerformClick();
            }));
            Assert.Empty(Dialogs.Run(Dialogs.Find<Button>(form, "btnSave").PerformClick));

            DataRow saved = new POS.Reports().WhDocD_By_RowID(line).Rows[0];
            Assert.Equal(new object[] { 50m, 2L }, new[] { saved["TaxPayer_odam"], saved["GN_Currencies_ID"] });
            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void Batch_Sets_The_Send_Status_Of_Two_Documents()
        {
            long first = Copy_Document(1), second = Copy_Document(2);
            // RowIDs_ and DocNos_ go in the same order. The DocNos are literals because the copies
            // keep the sample numbers, and the form shows them joined with a comma and a space.
            var form = new FrmEditInvoiceBatch_2 { RowIDs_ = new[] { first, second }, DocNos_ = new[] { "2001", "2002" }, InvoiceType_ = Sale };
            Assert.Empty(Dialogs.Run(form.Show));
            Assert.Equal("2001, 2002", Dialogs.Find<TextBox>(form, "txtInvoiceInfo").Text);

            Dialogs.Find<ComboBox>(form, "cboTP_Fix_SendStatus").SelectedValue = 3;
            // One save applies the chosen status to every listed document, which is checked on
            // both rows below.
            Assert.Empty(Dialogs.Run(Dialogs.Find<Button>(form, "btnSave").PerformClick));

            var r = new POS.Reports();
            Assert.Equal(new object[] { 3, 3 }, new[] { r.WhDocH(first).Rows[0]["TP_Fix_SendStatus_ID"], r.WhDocH(second).Rows[0]["TP_Fix_SendStatus_ID"] });
        }

        [Fact]
        public void Header_Tax_Fields_Are_Saved_And_A_Wrong_Amount_Is_Refused()
        {
            long id = Copy_Document(1);
            var form = new FrmEditInvoice { InvoiceType_ = Sale, RowID_ = id, formMode = Enums.FormMode.ویرایش };
            Assert.Empty(Dialogs.Run(form.Show));

            Dialogs.Find<ComboBox>(form, "cboTP_Fix_setm_ID").SelectedValue = 2;
            Dialogs.Find<TextBox>(form, "txtTaxPayer_billid").Text = "B-77";
            // A trailing letter gets the cash amount refused; the same amount in Persian digits
            // with a thousands comma is then accepted and saved as 1000.
            Dialogs.Find<TextBox>(form, "txtCashAmount").Text = "1,000x";
            Assert.Equal(new[] { "مبلغ پرداختی نقدی صحیح نمی باشد" }, Dialogs.Run(Dialogs.Find<Button>(form, "btnSave").PerformClick));

            Dialogs.Find<TextBox>(form, "txtCashAmount").Text = "۱,۰۰۰";
            Assert.Empty(Dialogs.Run(Dialogs.Find<Button>(form, "btnSave").PerformClick));

            DataRow saved = new POS.Reports().WhDocH(id).Rows[0];
            Assert.Equal(new object[] { 2, "B-77", 1000m }, new[] { saved["TP_Fix_setm_ID"], saved["TaxPayer_billid"], saved["CashAmount"] });
        }

        [Fact]
        public void Settings_Are_Saved()
        {
            var form = new FrmEditGN_AppSetting { GN_Company_ID_ = 1 };
            Assert.Empty(Dialogs.Run(form.Show));
            // The memory id shown is read from company 1's stored settings, and the save writes it
            // back unchanged.
            Assert.Equal("A1B2C3", Dialogs.Find<TextBox>(form, "txtMemoryID").Text);
            Dialogs.Find<TextBox>(form, "txtEconomicNumber").Text = "14003778991";
            Assert.Empty(Dialogs.Run(Dialogs.Find<Button>(form, "btnSave").PerformClick));

            DataRow saved = new POS.Reports().AppSettings(1).Rows[0];
            // These values are compared with Equals on boxed values, so the mode must come back as
            // the int 0.
            Assert.Equal(new object[] { "14003778991", "A1B2C3", 0 }, new[] { saved["TaxPayersSystemEconomicCode"], saved["UniqueIdentifierOfTaxMemory"], saved["TaxPayersSystemPrivateKeyReadingMode"] });
        }
    }
}
