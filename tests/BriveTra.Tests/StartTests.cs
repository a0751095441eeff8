/*
 * Checks the login form and both invoice lists against the sample data. Login shows the form
 * outside Dialogs.Run and runs only the login click inside it, so the returned list names what
 * that click opened: either a message box or the chosen system's list. The list tests narrow the
 * dates to the sample range before showing the form. They then change filters, call Fill_Grid, and
 * read the doc numbers from the header grid's DataTable.
 */
using System.Data;
using System.Windows.Forms;
using BriveTra.Forms.General;
using Xunit;

namespace BriveTra.Tests
{
    public class StartTests
    {
        public StartTests()
        {
            StandIns.Use();
        }

        /// <summary>
        /// The radio button is picked by its control name, so system_ must be one such name.
        /// </summary>
        private static (FrmLogin form, List<string> opened) Login(string system_, string user_, string password_)
        {
            var form = new FrmLogin();
            form.Show();
            Dialogs.Find<RadioButton>(form, system_).Checked = true;
            Dialogs.Find<TextBox>(form, "txtUserLoginName").Text = user_;
            Dialogs.Find<TextBox>(form, "txtUserLoginPassword").Text = password_;
            var opened = Dialogs.Run(() => Dialogs.Find<Button>(form, "btnLogin").PerformClick());
            return (form, opened);
        }

        [Fact]
        public void Right_User_Opens_The_Chosen_Systems_List_And_Ends_With_It()
        {
            var erp = Login("rdoERP", "admin", "1234");
            // Dialogs.Run catches only modal forms, so the list opened as a dialog; Run closes it,
            // and the login form has been disposed by the time the click returns.
            Assert.Equal(new[] { "BriveTra.Forms.ERP.FrmSendInvoices" }, erp.opened);
            Assert.True(erp.form.IsDisposed);

            var pos = Login("rdoPOS", "admin", "1234");
            Assert.Equal(new[] { "BriveTra.Forms.POS.FrmSendInvoices" }, pos.opened);
        }

        [Fact]
        public void Wrong_Password_Or_Empty_Field_Is_Refused_And_The_Form_Stays()
        {
            var wrong = Login("rdoPOS", "admin", "12345");
            Assert.Equal(new[] { "نام کاربری یا کلمه عبور اشتباه است" }, wrong.opened);
            // A refused login leaves the form open, so the test closes it.
            Assert.True(wrong.form.Visible);
            wrong.form.Close();

            var empty = Login("rdoERP", "", "1234");
            Assert.Equal(new[] { "نام کاربری را وارد کنید" }, empty.opened);
            empty.form.Close();
        }

        /// <summary>Leaves out the invoices that other tests copy, which are dated after the sample ones.</summary>
        private static void Sample_Dates_Only(Form form_)
        {
            // Turns on the upper date bound, 1402/12/29, which falls before the 1403/01/15 date
            // that every copy gets.
            Dialogs.Find<CheckBox>(form_, "chkFDate_2").Checked = true;
            Dialogs.Find<TextBox>(form_, "txtFDate_2").Text = "1402/12/29";
        }

        private static long[] DocNos(Form form_, string grid_ = "dgvInvoiceH")
        {
            // The cast assumes the grid is bound straight to a DataTable.
            var dt = (DataTable)Dialogs.Find<DataGridView>(form_, grid_).DataSource;
            return dt.Rows.Cast<DataRow>().Select(r => Convert.ToInt64(r["DocNo"])).ToArray();
        }

        [Fact]
        public void ERP_List_Shows_The_Invoices_Of_The_Chosen_Filters_And_Their_Lines()
        {
            var form = new Forms.ERP.FrmSendInvoices();
            // The filters are set before Show so that the first load already uses them.
            Sample_Dates_Only(form);
            Assert.Empty(Dialogs.Run(form.Show));
            Assert.Equal(new long[] { 1001, 1002, 1003 }, DocNos(form));
            Assert.Equal(2, Dialogs.Find<DataGridView>(form, "dgvInvoiceD").Rows.Count);

            Dialogs.Find<CheckBox>(form, "chkFDate_1").Checked = true;
            // A lower bound of 1402/06/01 drops 1001 from the list.
            Dialogs.Find<TextBox>(form, "txtFDate_1").Text = "1402/06/01";
            Assert.Empty(Dialogs.Run(form.Fill_Grid));
            Assert.Equal(new long[] { 1002, 1003 }, DocNos(form));

            Dialogs.Find<ComboBox>(form, "cboInvoiceType").SelectedItem = DBLayer.ERP.Enums.InvoiceType.فاکتور_برگشت_از_فروش;
            // The lower bound is turned off again so that only the type changes the result.
            Dialogs.Find<CheckBox>(form, "chkFDate_1").Checked = false;
            Assert.Empty(Dialogs.Run(form.Fill_Grid));
            Assert.Equal(new long[] { 5001 }, DocNos(form));
            Assert.Equal(1, Dialogs.Find<DataGridView>(form, "dgvInvoiceD").Rows.Count);

            Dialogs.Find<TextBox>(form, "txtFDate_2").Text = "1402/13/01";
            // Month 13 in the upper bound makes Fill_Grid raise one message box.
            Assert.Equal(new[] { "تا تاریخ: تاریخ معتبر نیست" }, Dialogs.Run(form.Fill_Grid));
            form.Close();
        }

        [Fact]
        public void POS_List_Shows_The_Documents_Of_The_Chosen_Type_And_Search_Words()
        {
            var form = new Forms.POS.FrmSendInvoices();
            Sample_Dates_Only(form);
            Assert.Empty(Dialogs.Run(form.Show));
            Assert.Equal(new long[] { 2001, 2002, 2003 }, DocNos(form));

            Dialogs.Find<TextBox>(form, "txtSearch").Text = "آفتاب";
            Assert.Empty(Dialogs.Run(form.Fill_Grid));
            Assert.Equal(new long[] { 2001 }, DocNos(form));
            Assert.Equal(2, Dialogs.Find<DataGridView>(form, "dgvInvoiceD").Rows.Count);

            // The search text is cleared first, or it would also filter the return documents.
            Dialogs.Find<TextBox>(form, "txtSearch").Text = "";
            // The POS type box holds Fix_WhDocType2_ID values, not the InvoiceType used elsewhere.
            Dialogs.Find<ComboBox>(form, "cboInvoiceType").SelectedItem = DBLayer.POS.Enums.Fix_WhDocType2_ID.فاکتور_برگشت_از_فروش;
            Assert.Empty(Dialogs.Run(form.Fill_Grid));
            Assert.Equal(new long[] { 3001 }, DocNos(form));
            form.Close();
        }
    }
}
