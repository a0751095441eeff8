/*
 * Backs a dialog that shows one line of a sales invoice or a sales return invoice, picked by
 * InvoiceType_ and RowID_, and lets the user edit that line's extra tax fields. On load,
 * FormLoad_Operations caps input lengths and hides unused tabs. It then fills every box through
 * ShowRecordInfo, which also fills the header strip through ShowRecordInfo_H and the currency box
 * through Show_GN_Currencies_Info, and in view mode it locks the form. While values arrive,
 * TextChanged handlers reformat numeric boxes with thousand separators, and the consfee, spro and
 * bros boxes feed Calc_TaxPayer_tcpbs. Saving runs ValidatingData, then Update_Database, which
 * writes the line and four header totals in one transaction, then refreshes CalledForm. The
 * discount button writes a new discount on its own connection and reloads the line.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using static BriveTra.General.Enums;

namespace BriveTra.Forms.ERP
{
    public partial class FrmEditInvoiceD : Form
    {
        /// <summary>
        /// Only builds the controls. Callers must set the public fields below before showing the
        /// form, because the Load handler reads them to choose the tables and the row.
        /// </summary>
        public FrmEditInvoiceD()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chooses between the SL_InvoiceD/SL_InvoiceH tables and the
        /// SL_InvoiceReturnD/SL_InvoiceReturnH tables in every switch below. Any other value
        /// matches no case, which leaves table names empty and header ids at -1.
        /// </summary>
        public DBLayer.ERP.Enums.InvoiceType InvoiceType_;
        /// <summary>
        /// Only the view value changes behaviour, in FormLoad_Operations, where it disables the
        /// action buttons and makes the editable boxes read-only. The add and edit values leave the
        /// form as the designer built it.
        /// </summary>
        public BriveTra.General.Enums.FormMode formMode;
        /// <summary>
        /// Optional caller form. When it is set, its Fill_Grid runs after each successful save so
        /// that its list shows the new values.
        /// </summary>
        public FrmSendInvoices CalledForm;
        /// <summary>
        /// Id of the detail row being shown and edited; it stays -1 until the caller sets it. Every
        /// read and write uses it to find the line and, through a Reports lookup, the line's
        /// header.
        /// </summary>
        public long RowID_ = -1;
        /// <summary>
        /// Handed to the currency picker only; nothing else in this form reads it.
        /// </summary>
        public long GN_Company_ID_ = -1;
        /// <summary>
        /// Currency of the line, with -1 meaning none. It is loaded from the row, replaced by the
        /// picker, reset by button1, and written back unchanged by Update_Database.
        /// </summary>
        private long GN_Currencies_ID_ = -1;


        private void FrmEditGN_AppSetting_Load(object sender, EventArgs e)
        {
            // All setup lives in FormLoad_Operations, so that method's own try/catch covers every
            // step of it.
            FormLoad_Operations();
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            // Closes without saving, so unsaved edits in the boxes are lost. A discount entered
            // through btnDiscountTot_Click has already been written and is kept.
            this.Close();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Always passes true, so a successful save closes the form. A failed validation or a
            // failed database write leaves it open with the user's input.
            SaveData(true);
        }




        private void btnSelectGN_Currencies_Click(object sender, EventArgs e)
        {
            // Modal picker that receives the company id. Its IsSelected and ReturnRowID tell
            // whether the user confirmed a row and which one.
            FrmReturn_GN_Currencies frm = new FrmReturn_GN_Currencies();
            frm.GN_Company_ID_ = GN_Company_ID_;
            frm.ShowDialog();
            // The choice stays in the form's fields after it is disposed.
            frm.Dispose();

            // When the picker is cancelled, the current currency id and its text stay as they
            // were.
            if (frm.IsSelected == true)
            {
                // This id becomes the currency saved with the line on the next successful save.
                GN_Currencies_ID_ = frm.ReturnRowID;
                // Refreshes the read-only currency box from the new id.
                Show_GN_Currencies_Info();
            }

        }


        private void button1_Click(object sender, EventArgs e)
        {
            // Clears the choice to the same state a row without a currency loads with: id -1 and
            // empty text. Nothing is written until btnSave is used.
            GN_Currencies_ID_ = -1;
            txtGN_Currencies_ID_N.Text = "";
        }

        private void FrmEditInvoice_KeyDown(object sender, KeyEventArgs e)
        {
            // The form previews keys (KeyPreview is set in the designer), so Escape and Ctrl+S
            // work whichever control has focus. Both go through PerformClick, so a disabled
            // button, such as Save in view mode, does nothing.
            if (e.KeyCode == Keys.Escape)
            {
                this.btnExit.PerformClick();
            }

            // Checked separately from Escape, so a single key event can trigger at most one of the
            // two buttons only when its own condition holds.
            if (e.Control && e.KeyCode == Keys.S)
            {
                this.btnSave.PerformClick();
            }
        }

        private void txtTaxPayer_cfee_TextChanged(object sender, EventArgs e)
        {
            // Leaves the box text raw and shows the separated form in the label beside it, so
            // typing is never disturbed by reformatting. The same pattern is used for
            // txtTaxPayer_nw and txtTaxPayer_sscv.
            lblTaxPayer_cfee.Text = FendebexLibrary.Validating.ShowNumbersWithThousandSeperator(this.txtTaxPayer_cfee.Text);
        }


        private void txtTaxPayer_exr_TextChanged(object sender, EventArgs e)
        {
            // Text that Is_Numeric does not accept is left exactly as typed, and ValidatingData
            // reports it at save time.
            if (FendebexLibrary.Validating.Is_Numeric(this.txtTaxPayer_exr.Text) == false)
            {
                return;
            }

            // Rewrites the box in place with separators. Assigning Text here raises TextChanged
            // again, so this handler also runs on its own formatted output.
            this.txtTaxPayer_exr.Text = FendebexLibrary.Validating.ShowNumbersWithThousandSeperator(this.txtTaxPayer_exr.Text);

            // Skips moving the caret when the change came from code without focus, such as
            // ShowRecordInfo loading values when the form opens.
            if (this.txtTaxPayer_exr.Focused == false)
            {
                return;
            }

            // Replacing Text puts the caret back at the start, so it is moved to the end to let
            // the user keep typing digits in order.
            this.txtTaxPayer_exr.SelectionStart = this.txtTaxPayer_exr.Text.Length;
        }


        /// <summary>
        /// The rate text is kept as typed; only its MaxLength of 6 and the save-time checks apply
        /// to it.
        /// </summary>
        private void txtTaxPayer_odr_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtTaxPayer_odam_TextChanged(object sender, EventArgs e)
        {
            // Same in-place formatting as txtTaxPayer_exr: skip text that is not numeric, add
            // separators, and move the caret to the end only while the box has focus.
            if (FendebexLibrary.Validating.Is_Numeric(this.txtTaxPayer_odam.Text) == false)
            {
                return;
            }

            this.txtTaxPayer_odam.Text = FendebexLibrary.Validating.ShowNumbersWithThousandSeperator(this.txtTaxPayer_odam.Text);

            if (this.txtTaxPayer_odam.Focused == false)
            {
                return;
            }

            this.txtTaxPayer_odam.SelectionStart = this.txtTaxPayer_odam.Text.Length;
        }

        private void txtTaxPayer_olr_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtTaxPayer_olam_TextChanged(object sender, EventArgs e)
        {
            // Same three steps as the txtTaxPayer_odam handler, applied to the txtTaxPayer_olam
            // box.
            if (FendebexLibrary.Validating.Is_Numeric(this.txtTaxPayer_olam.Text) == false)
            {
                return;
            }

            this.txtTaxPayer_olam.Text = FendebexLibrary.Validating.ShowNumbersWithThousandSeperator(this.txtTaxPayer_olam.Text);

            if (this.txtTaxPayer_olam.Focused == false)
            {
                return;
            }

            this.txtTaxPayer_olam.SelectionStart = this.txtTaxPayer_olam.Text.Length;
        }

        private void txtTaxPayer_cop_TextChanged(object sender, EventArgs e)
        {
            // This box is read-only in the designer, so the formatting mostly applies to values
            // set by ShowRecordInfo. The caret step runs only if the box somehow has focus.
            if (FendebexLibrary.Validating.Is_Numeric(this.txtTaxPayer_cop.Text) == false)
            {
                return;
            }

            this.txtTaxPayer_cop.Text = FendebexLibrary.Validating.ShowNumbersWithThousandSeperator(this.txtTaxPayer_cop.Text);

            if (this.txtTaxPayer_cop.Focused == false)
            {
                return;
            }

            this.txtTaxPayer_cop.SelectionStart = this.txtTaxPayer_cop.Text.Length;
        }

        private void txtTaxPayer_vop_TextChanged(object sender, EventArgs e)
        {
            // Same formatting as txtTaxPayer_cop; this box is also read-only in the designer and
            // is filled only from the stored row.
            if (FendebexLibrary.Validating.Is_Numeric(this.txtTaxPayer_vop.Text) == false)
            {
                return;
            }

            this.txtTaxPayer_vop.Text = FendebexLibrary.Validating.ShowNumbersWithThousandSeperator(this.txtTaxPayer_vop.Text);

            if (this.txtTaxPayer_vop.Focused == false)
            {
                return;
            }

            this.txtTaxPayer_vop.SelectionStart = this.txtTaxPayer_vop.Text.Length;
        }

        private void txtTaxPayer_tsstam_TextChanged(object sender, EventArgs e)
        {
            // Same steps as the other amount boxes: skip non-numeric text, format in place, and
            // fix the caret only when focused.
            if (FendebexLibrary.Validating.Is_Numeric(this.txtTaxPayer_tsstam.Text) == false)
            {
                return;
            }

            this.txtTaxPayer_tsstam.Text = FendebexLibrary.Validating.ShowNumbersWithThousandSeperator(this.txtTaxPayer_tsstam.Text);

            if (this.txtTaxPayer_tsstam.Focused == false)
            {
                return;
            }

            this.txtTaxPayer_tsstam.SelectionStart = this.txtTaxPayer_tsstam.Text.Length;
        }

        private void txtTaxPayer_consfee_TextChanged(object sender, EventArgs e)
        {
            // Unlike the amount handlers above, the formatting is nested instead of returning
            // early, so Calc_TaxPayer_tcpbs still runs when the text is not numeric, for example
            // when the box is empty.
            if (FendebexLibrary.Validating.Is_Numeric(this.txtTaxPayer_consfee.Text) == true)
            {
                this.txtTaxPayer_consfee.Text = FendebexLibrary.Validating.ShowNumbersWithThousandSeperator(this.txtTaxPayer_consfee.Text);

                if (this.txtTaxPayer_consfee.Focused == true)
                {
                    this.txtTaxPayer_consfee.SelectionStart = this.txtTaxPayer_consfee.Text.Length;
                }
            }

            // Recomputes the read-only total from all three inputs on every change. This includes
            // the assignments made by ShowRecordInfo, which is how txtTaxPayer_tcpbs gets its
            // value on load, since that method never sets it directly.
            Calc_TaxPayer_tcpbs();
        }

        private void txtTaxPayer_spro_TextChanged(object sender, EventArgs e)
        {
            if (FendebexLibrary.Validating.Is_Numeric(this.txtTaxPayer_spro.Text) == true)
            {
                this.txtTaxPayer_spro.Text = FendebexLibrary.Validating.ShowNumbersWithThousandSeperator(this.txtTaxPayer_spro.Text);

                if (this.txtTaxPayer_spro.Focused == true)
                {
                    this.txtTaxPayer_spro.SelectionStart = this.txtTaxPayer_spro.Text.Length;
                }
            }

            // Keeps the total in step after a change to this input, whether the change came from
            // typing or from loading.
            Calc_TaxPayer_tcpbs();
        }

        private void txtTaxPayer_bros_TextChanged(object sender, EventArgs e)
        {
            if (FendebexLibrary.Validating.Is_Numeric(this.txtTaxPayer_bros.Text) == true)
            {
                this.txtTaxPayer_bros.Text = FendebexLibrary.Validating.ShowNumbersWithThousandSeperator(this.txtTaxPayer_bros.Text);

                if (this.txtTaxPayer_bros.Focused == true)
                {
                    this.txtTaxPayer_bros.SelectionStart = this.txtTaxPayer_bros.Text.Length;
                }
            }

            // Third input of the same total; each of the three handlers recomputes it from all
            // three boxes, not just from the one that changed.
            Calc_TaxPayer_tcpbs();
        }

        private void txtTaxPayer_tcpbs_TextChanged(object sender, EventArgs e)
        {
            // Formats the total that Calc_TaxPayer_tcpbs writes as plain decimal text. The box is
            // read-only and not a tab stop, so the focus check normally keeps the caret where it
            // is.
            if (FendebexLibrary.Validating.Is_Numeric(this.txtTaxPayer_tcpbs.Text) == false)
            {
                return;
            }

            this.txtTaxPayer_tcpbs.Text = FendebexLibrary.Validating.ShowNumbersWithThousandSeperator(this.txtTaxPayer_tcpbs.Text);

            if (this.txtTaxPayer_tcpbs.Focused == false)
            {
                return;
            }

            this.txtTaxPayer_tcpbs.SelectionStart = this.txtTaxPayer_tcpbs.Text.Length;
        }

        private void txtTaxPayer_nw_TextChanged(object sender, EventArgs e)
        {
            // Only the label gets separators. The box keeps the plain digits that Update_Database
            // later parses with GetNumericValue.
            lblTaxPayer_nw.Text = FendebexLibrary.Validating.ShowNumbersWithThousandSeperator(this.txtTaxPayer_nw.Text);
        }

        private void txtTaxPayer_ssrv_TextChanged(object sender, EventArgs e)
        {
            // Unlike txtTaxPayer_nw and txtTaxPayer_sscv, this export value is reformatted in
            // place inside its own box.
            if (FendebexLibrary.Validating.Is_Numeric(this.txtTaxPayer_ssrv.Text) == true)
            {
                this.txtTaxPayer_ssrv.Text = FendebexLibrary.Validating.ShowNumbersWithThousandSeperator(this.txtTaxPayer_ssrv.Text);

                // The caret is moved only while the user is typing, so loading a value from the
                // row leaves the selection alone.
                if (this.txtTaxPayer_ssrv.Focused == true)
                {
                    this.txtTaxPayer_ssrv.SelectionStart = this.txtTaxPayer_ssrv.Text.Length;
                }
            }
        }

        private void txtTaxPayer_sscv_TextChanged(object sender, EventArgs e)
        {
            // Mirrors the value into its label with separators and leaves the box text untouched.
            lblTaxPayer_sscv.Text = FendebexLibrary.Validating.ShowNumbersWithThousandSeperator(this.txtTaxPayer_sscv.Text);
        }

        private void btnDiscountTot_Click(object sender, EventArgs e)
        {
            // Used only to map the detail RowID_ to its header id for the pre-send step below.
            DBLayer.ERP.Reports rpts = new DBLayer.ERP.Reports();


            // Asks for the discount amount in a left-to-right input box whose default value is
            // empty.
            Forms.General.FrmInputBox frm = new Forms.General.FrmInputBox();

            frm.Title = "مبلغ تخفیف را وارد کنید";
            frm.FieldName = "مبلغ تخفیف را وارد کنید";
            frm.DefaultValue = "";
            frm.txtValue_RightToLeft = RightToLeft.No;

            frm.ShowDialog();
            frm.Dispose();

            // Stays 0 when the dialog is cancelled, but then nothing below runs and nothing is
            // written.
            decimal DiscountTot_ = 0;
            if (frm.IsSelected == true)
            {
                // Text that GetNumericValue cannot read becomes 0, so an unreadable entry stores a
                // zero discount instead of being rejected.
                DiscountTot_ = FendebexLibrary.Validating.GetNumericValue(frm.ReturnValue, 0);

                // Writes the amount on its own connection and transaction, separate from btnSave.
                // It is committed at once, before the rest of the form is saved or closed.
                Update_SL_InvoiceD_OR_SL_InvoiceReturnD_DiscountTot(this.InvoiceType_, this.RowID_, DiscountTot_);

                TaxOperations.ERP.SendInvoices SI = new TaxOperations.ERP.SendInvoices();

                // Runs the pre-send step for the whole header. The header is found from the detail
                // id through the table pair that matches InvoiceType_.
                switch (this.InvoiceType_)
                {
                    case DBLayer.ERP.Enums.InvoiceType.فاکتور_فروش:
                        SI.Update_Database_SendOneInvoice_BeforeSend(this.InvoiceType_, rpts.Get_SL_InvoiceH_ID_By_SL_InvoiceD_ID(this.RowID_));

                        break;
                    case DBLayer.ERP.Enums.InvoiceType.فاکتور_برگشت_از_فروش:
                        SI.Update_Database_SendOneInvoice_BeforeSend(this.InvoiceType_, rpts.Get_SL_InvoiceReturnH_ID_By_SL_InvoiceReturnD_ID(this.RowID_));
                        break;
                }

                // Reloads the line so the discount, the totals and the formatted boxes show the
                // stored values. It also overwrites any unsaved edits in the other boxes with what
                // is stored.
                ShowRecordInfo();

            }
        }



        #region "Other"
        /// <summary>
        /// Runs once on Load, in this order: input caps, tab layout, data, then mode locks. The
        /// boxes are therefore filled before view mode makes them read-only. Any exception is
        /// shown, and the form stays open with whatever had been filled by then.
        /// </summary>
        private void FormLoad_Operations()
        {
            try
            {
                // MaxLength limits only what the user types. Values assigned by ShowRecordInfo are
                // not cut to these lengths.
                this.txtTaxPayer_cfee.MaxLength = 19;
                this.txtTaxPayer_exr.MaxLength = 23;
                this.txtTaxPayer_odt.MaxLength = 255;
                this.txtTaxPayer_odr.MaxLength = 6;
                this.txtTaxPayer_odam.MaxLength = 23;
                this.txtTaxPayer_olt.MaxLength = 255;
                this.txtTaxPayer_olr.MaxLength = 6;
                this.txtTaxPayer_olam.MaxLength = 23;
                this.txtTaxPayer_cop.MaxLength = 23;
                this.txtTaxPayer_vop.MaxLength = 23;
                this.txtTaxPayer_tsstam.MaxLength = 23;
                this.txtTaxPayer_bsrn.MaxLength = 12;
                this.txtTaxPayer_consfee.MaxLength = 23;
                this.txtTaxPayer_spro.MaxLength = 23;
                this.txtTaxPayer_bros.MaxLength = 23;
                this.txtTaxPayer_tcpbs.MaxLength = 23;
                this.txtTaxPayer_nw.MaxLength = 24;
                this.txtTaxPayer_ssrv.MaxLength = 23;
                this.txtTaxPayer_sscv.MaxLength = 19;

                // Selects the General tab before removing the unused pattern tabs and the payment
                // tab. That leaves row info, General, inp_3 and inp_7, which are the only pages
                // ValidatingData ever switches to.
                tabControl1.SelectedTab = tabPage_General;
                tabControl1.TabPages.Remove(tabPage_inp_1);
                tabControl1.TabPages.Remove(tabPage_inp_2);
                tabControl1.TabPages.Remove(tabPage_inp_4);
                tabControl1.TabPages.Remove(tabPage_inp_5);
                tabControl1.TabPages.Remove(tabPage_inp_6);
                tabControl1.TabPages.Remove(tabPage_Payment);

                // Fills every box. The TextChanged side effects of those assignments format the
                // amounts and compute txtTaxPayer_tcpbs.
                ShowRecordInfo();

                switch (this.formMode)
                {
                    // View mode disables every action button and makes read-only each box the
                    // designer left editable. txtTaxPayer_tsstam and txtTaxPayer_tcpbs need no
                    // change here, since they are read-only already.
                    case BriveTra.General.Enums.FormMode.نمایش:

                        this.btnSave.Enabled = false;
                        this.btnSelectGN_Currencies.Enabled = false;
                        this.button1.Enabled = false;
                        this.btnDiscountTot.Enabled = false;

                        this.txtTaxPayer_cfee.ReadOnly = true;
                        this.txtTaxPayer_exr.ReadOnly = true;
                        this.txtTaxPayer_odt.ReadOnly = true;
                        this.txtTaxPayer_odr.ReadOnly = true;
                        this.txtTaxPayer_odam.ReadOnly = true;
                        this.txtTaxPayer_olt.ReadOnly = true;
                        this.txtTaxPayer_olr.ReadOnly = true;
                        this.txtTaxPayer_olam.ReadOnly = true;
                        this.txtTaxPayer_cop.ReadOnly = true;
                        this.txtTaxPayer_vop.ReadOnly = true;
                        this.txtTaxPayer_bsrn.ReadOnly = true;
                        this.txtTaxPayer_consfee.ReadOnly = true;
                        this.txtTaxPayer_spro.ReadOnly = true;
                        this.txtTaxPayer_bros.ReadOnly = true;
                        this.txtTaxPayer_nw.ReadOnly = true;
                        this.txtTaxPayer_ssrv.ReadOnly = true;
                        this.txtTaxPayer_sscv.ReadOnly = true;

                        break;
                    // Add and edit modes keep the designer's enabled and read-only state
                    // unchanged.
                    case BriveTra.General.Enums.FormMode.افزودن:

                        break;
                    case BriveTra.General.Enums.FormMode.ویرایش:

                        break;

                    default:
                        break;
                }




            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// The order matters. Nothing is written unless ValidatingData passes, the caller's grid is
        /// refreshed only after a committed write, and the form closes only after both.
        /// </summary>
        void SaveData(bool IsCloseAfterSave_)
        {
            if (ValidatingData() == false)
            {
                return;
            }

            // OK، ذخیره اطلاعات

            if (Update_Database() == true)
            {
                // Without a caller form, the save still happens; only the grid refresh is skipped.
                if (CalledForm != null)
                {
                    CalledForm.Fill_Grid();
                }
            }
            else
            {
                // A failed write keeps the form open with the user's input so it can be corrected
                // and saved again. Update_Database has already shown the error.
                return;
            }

            if (IsCloseAfterSave_ == true)
            {
                this.Close();
                return;
            }

        }


        /// <summary>
        /// Loads the detail row into the form. It first runs the pre-send step for the row's
        /// header, then reads the row from the detail table that matches InvoiceType_. An empty
        /// result leaves every box as it was. Errors are shown and swallowed, so the form still
        /// opens.
        /// </summary>
        private void ShowRecordInfo()
        {
            try
            {
                DBLayer.ERP.Reports rpts = new DBLayer.ERP.Reports();
                DataTable dt = new DataTable();

                TaxOperations.ERP.SendInvoices SI = new TaxOperations.ERP.SendInvoices();

                // Runs before the read below, so the values shown are the ones stored after this
                // step.
                switch (this.InvoiceType_)
                {
                    case DBLayer.ERP.Enums.InvoiceType.فاکتور_فروش:
                        SI.Update_Database_SendOneInvoice_BeforeSend(this.InvoiceType_, rpts.Get_SL_InvoiceH_ID_By_SL_InvoiceD_ID(this.RowID_));

                        break;
                    case DBLayer.ERP.Enums.InvoiceType.فاکتور_برگشت_از_فروش:
                        SI.Update_Database_SendOneInvoice_BeforeSend(this.InvoiceType_, rpts.Get_SL_InvoiceReturnH_ID_By_SL_InvoiceReturnD_ID(this.RowID_));
                        break;
                }

                // Sales lines and return lines each come from their own detail table, queried by
                // the same RowID_.
                switch (this.InvoiceType_)
                {
                    case DBLayer.ERP.Enums.InvoiceType.فاکتور_فروش:
                        dt = rpts.SL_InvoiceD_By_RowID(this.RowID_);
                        break;
                    case DBLayer.ERP.Enums.InvoiceType.فاکتور_برگشت_از_فروش:
                        dt = rpts.SL_InvoiceReturnD_By_RowID(this.RowID_);
                        break;
                }




                // With no matching row, for example while RowID_ is still -1, the header strip,
                // the currency and all boxes stay unchanged.
                if (dt.Rows.Count > 0)
                {

                    long InvoiceH_ID_ = -1;
                    switch (this.InvoiceType_)
                    {
                        case DBLayer.ERP.Enums.InvoiceType.فاکتور_فروش:
                            // The header id column depends on the table. The value is -1 when the
                            // column is null, and that -1 is what gets passed on.
                            InvoiceH_ID_ = (long)FendebexLibrary.Validating.GetNumericValue(dt.Rows[0]["SL_InvoiceH_ID"], -1);
                            break;
                        case DBLayer.ERP.Enums.InvoiceType.فاکتور_برگشت_از_فروش:
                            InvoiceH_ID_ = (long)FendebexLibrary.Validating.GetNumericValue(dt.Rows[0]["SL_InvoiceReturnH_ID"], -1);

                            break;
                    }

                    // Fills the header strip first, so the invoice description appears even if a
                    // later column read throws.
                    ShowRecordInfo_H(InvoiceH_ID_);

                    // Set to -1 when the row has no currency; that value is also what
                    // Update_Database saves back unless the user picks one.
                    this.GN_Currencies_ID_ = (long)FendebexLibrary.Validating.GetNumericValue(dt.Rows[0]["GN_Currencies_ID"], -1);
                    Show_GN_Currencies_Info();

                    txtCM_Good_ID_N.Text = FendebexLibrary.Validating.GetStringValue(dt.Rows[0]["CM_Good_ID_N"], "");
                    txtQuantity.Text = FendebexLibrary.Validating.GetStringValue(dt.Rows[0]["Quantity"], "");
                    txtCM_MeasureUnit_ID_N.Text = FendebexLibrary.Validating.GetStringValue(dt.Rows[0]["CM_MeasureUnit_ID_N"], "");
                    decimal UnitPrice = FendebexLibrary.Validating.GetNumericValue(dt.Rows[0]["UnitPrice"], 0);
                    // Display-only totals are formatted here directly, because their boxes have no
                    // TextChanged handlers to do it.
                    this.txtUnitPrice.Text = FendebexLibrary.Validating.ShowNumbersWithThousandSeperator(UnitPrice.ToString());
                    decimal TotalPrice = FendebexLibrary.Validating.GetNumericValue(dt.Rows[0]["TotalPrice"], 0);
                    this.txtTotalPrice.Text = FendebexLibrary.Validating.ShowNumbersWithThousandSeperator(TotalPrice.ToString());
                    decimal DiscountPercent = FendebexLibrary.Validating.GetNumericValue(dt.Rows[0]["DiscountPercent"], 0);
                    // Percentages are shown as plain decimal text followed by a space and a
                    // percent sign, with no separators.
                    this.txtDiscountPercent.Text = DiscountPercent.ToString() + " %";
                    decimal DiscountTot = FendebexLibrary.Validating.GetNumericValue(dt.Rows[0]["DiscountTot"], 0);
                    this.txtDiscountTot.Text = FendebexLibrary.Validating.ShowNumbersWithThousandSeperator(DiscountTot.ToString());
                    decimal TotalPriceAfterDiscount = FendebexLibrary.Validating.GetNumericValue(dt.Rows[0]["TotalPriceAfterDiscount"], 0);
                    this.txtTotalPriceAfterDiscount.Text = FendebexLibrary.Validating.ShowNumbersWithThousandSeperator(TotalPriceAfterDiscount.ToString());
                    decimal TaxPercent = FendebexLibrary.Validating.GetNumericValue(dt.Rows[0]["TaxPercent"], 0);
                    this.txtTaxPercent.Text = TaxPercent.ToString() + " %";
                    decimal TaxTot = FendebexLibrary.Validating.GetNumericValue(dt.Rows[0]["TaxTot"], 0);
                    this.txtTaxTot.Text = FendebexLibrary.Validating.ShowNumbersWithThousandSeperator(TaxTot.ToString());
                    decimal PayableTot = FendebexLibrary.Validating.GetNumericValue(dt.Rows[0]["PayableTot"], 0);
                    this.txtPayableTot.Text = FendebexLibrary.Validating.ShowNumbersWithThousandSeperator(PayableTot.ToString());
                    decimal TaxPayer_nw = FendebexLibrary.Validating.GetNumericValue(dt.Rows[0]["TaxPayer_nw"], 0);
                    // Editable amounts get plain decimal text. Their TextChanged handlers then add
                    // separators or update the side labels.
                    this.txtTaxPayer_nw.Text = TaxPayer_nw.ToString();

                    decimal TaxPayer_cfee = FendebexLibrary.Validating.GetNumericValue(dt.Rows[0]["TaxPayer_cfee"], 0);
                    this.txtTaxPayer_cfee.Text = TaxPayer_cfee.ToString();

                    decimal TaxPayer_exr = FendebexLibrary.Validating.GetNumericValue(dt.Rows[0]["TaxPayer_exr"], 0);
                    this.txtTaxPayer_exr.Text = TaxPayer_exr.ToString();

                    decimal TaxPayer_ssrv = FendebexLibrary.Validating.GetNumericValue(dt.Rows[0]["TaxPayer_ssrv"], 0);
                    this.txtTaxPayer_ssrv.Text = TaxPayer_ssrv.ToString();

                    decimal TaxPayer_sscv = FendebexLibrary.Validating.GetNumericValue(dt.Rows[0]["TaxPayer_sscv"], 0);
                    this.txtTaxPayer_sscv.Text = TaxPayer_sscv.ToString();

                    decimal TaxPayer_odr = FendebexLibrary.Validating.GetNumericValue(dt.Rows[0]["TaxPayer_odr"], 0);
                    this.txtTaxPayer_odr.Text = TaxPayer_odr.ToString();

                    decimal TaxPayer_odam = FendebexLibrary.Validating.GetNumericValue(dt.Rows[0]["TaxPayer_odam"], 0);
                    this.txtTaxPayer_odam.Text = TaxPayer_odam.ToString();

                    decimal TaxPayer_olr = FendebexLibrary.Validating.GetNumericValue(dt.Rows[0]["TaxPayer_olr"], 0);
                    this.txtTaxPayer_olr.Text = TaxPayer_olr.ToString();

                    decimal TaxPayer_olam = FendebexLibrary.Validating.GetNumericValue(dt.Rows[0]["TaxPayer_olam"], 0);
                    this.txtTaxPayer_olam.Text = TaxPayer_olam.ToString();

                    decimal TaxPayer_consfee = FendebexLibrary.Validating.GetNumericValue(dt.Rows[0]["TaxPayer_consfee"], 0);
                    // Each of these three assignments triggers Calc_TaxPayer_tcpbs. After the
                    // third one, the total holds consfee + spro + bros from the stored row.
                    this.txtTaxPayer_consfee.Text = TaxPayer_consfee.ToString();

                    decimal TaxPayer_spro = FendebexLibrary.Validating.GetNumericValue(dt.Rows[0]["TaxPayer_spro"], 0);
                    this.txtTaxPayer_spro.Text = TaxPayer_spro.ToString();

                    decimal TaxPayer_bros = FendebexLibrary.Validating.GetNumericValue(dt.Rows[0]["TaxPayer_bros"], 0);
                    this.txtTaxPayer_bros.Text = TaxPayer_bros.ToString();

                    decimal TaxPayer_cop = FendebexLibrary.Validating.GetNumericValue(dt.Rows[0]["TaxPayer_cop"], 0);
                    this.txtTaxPayer_cop.Text = TaxPayer_cop.ToString();

                    decimal TaxPayer_vop = FendebexLibrary.Validating.GetNumericValue(dt.Rows[0]["TaxPayer_vop"], 0);
                    this.txtTaxPayer_vop.Text = TaxPayer_vop.ToString();

                    decimal TaxPayer_tsstam = FendebexLibrary.Validating.GetNumericValue(dt.Rows[0]["TaxPayer_tsstam"], 0);
                    // These read-only row values have no separator handler wired in the designer,
                    // so they are formatted here. txtTaxPayer_tsstam is also checked by
                    // ValidatingData and saved by Update_Database.
                    this.txtTaxPayer_tsstam.Text = FendebexLibrary.Validating.ShowNumbersWithThousandSeperator(TaxPayer_tsstam.ToString());

                    decimal TaxPayer_prdis = FendebexLibrary.Validating.GetNumericValue(dt.Rows[0]["TaxPayer_prdis"], 0);
                    this.txtTaxPayer_prdis.Text = FendebexLibrary.Validating.ShowNumbersWithThousandSeperator(TaxPayer_prdis.ToString());

                    decimal TaxPayer_dis = FendebexLibrary.Validating.GetNumericValue(dt.Rows[0]["TaxPayer_dis"], 0);
                    this.txtTaxPayer_dis.Text = FendebexLibrary.Validating.ShowNumbersWithThousandSeperator(TaxPayer_dis.ToString());

                    decimal TaxPayer_adis = FendebexLibrary.Validating.GetNumericValue(dt.Rows[0]["TaxPayer_adis"], 0);
                    this.txtTaxPayer_adis.Text = FendebexLibrary.Validating.ShowNumbersWithThousandSeperator(TaxPayer_adis.ToString());

                    decimal TaxPayer_vam = FendebexLibrary.Validating.GetNumericValue(dt.Rows[0]["TaxPayer_vam"], 0);
                    this.txtTaxPayer_vam.Text = FendebexLibrary.Validating.ShowNumbersWithThousandSeperator(TaxPayer_vam.ToString());

                    // Free-text fields are copied as stored and become empty text when null.
                    this.txtTaxPayer_odt.Text = FendebexLibrary.Validating.GetStringValue(dt.Rows[0]["TaxPayer_odt"], "");
                    this.txtTaxPayer_olt.Text = FendebexLibrary.Validating.GetStringValue(dt.Rows[0]["TaxPayer_olt"], "");
                    this.txtTaxPayer_bsrn.Text = FendebexLibrary.Validating.GetStringValue(dt.Rows[0]["TaxPayer_bsrn"], "");

                }



            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }


        /// <summary>
        /// Fills the read-only header strip with a one-line description of the invoice and the
        /// header's TaxPayer_taxid. The header table comes from InvoiceType_. An id with no row, or
        /// a type with no matching case, leaves both boxes unchanged.
        /// </summary>
        private void ShowRecordInfo_H(long InvoiceH_ID_)
        {
            try
            {
                DBLayer.ERP.Reports rpts = new DBLayer.ERP.Reports();
                DataTable dt = new DataTable();
                string InvoiceType_DeclarationText = "";

                switch (this.InvoiceType_)
                {
                    case DBLayer.ERP.Enums.InvoiceType.فاکتور_فروش:
                        dt = rpts.SL_InvoiceH(InvoiceH_ID_);
                        InvoiceType_DeclarationText = "فاکتور فروش";
                        break;
                    case DBLayer.ERP.Enums.InvoiceType.فاکتور_برگشت_از_فروش:
                        dt = rpts.SL_InvoiceReturnH(InvoiceH_ID_);
                        InvoiceType_DeclarationText = "فاکتور برگشت از فروش";

                        break;
                }



                if (dt.Rows.Count > 0)
                {
                    // These columns are read with ToString, so null values become empty text
                    // inside the description.
                    string DocNo = dt.Rows[0]["DocNo"].ToString();
                    string FDate = dt.Rows[0]["FDate"].ToString();
                    string PersonType_C = dt.Rows[0]["GN_Person_GN_Fix_PersonType_ID_Customer_C"].ToString();
                    string PersonName_N = dt.Rows[0]["GN_Person_GN_Fix_PersonType_ID_Customer_N"].ToString();

                    // Joins the type label, number, date, the buyer's person-type text and the
                    // buyer's name, with fixed words between them.
                    this.txtInvoiceInfo.Text = InvoiceType_DeclarationText + " شمارۀ " + DocNo + " تاریخ " + FDate + " خریدار " + PersonType_C + " " + PersonName_N;

                    // The tax id sits in a read-only box at the top of the form, so it can be
                    // viewed but not changed here.
                    this.txtTaxPayer_taxid.Text = FendebexLibrary.Validating.GetStringValue(dt.Rows[0]["TaxPayer_taxid"], "");

                }



            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Normalizes and checks the editable boxes in a fixed order and stops at the first bad
        /// value. On that value it shows an error, selects the tab that holds the box, focuses the
        /// box and returns false. Empty boxes pass and are saved as 0 by Update_Database.
        /// txtTaxPayer_odt and txtTaxPayer_olt are not checked.
        /// </summary>
        private bool ValidatingData()
        {

            // Each box is trimmed and then passed through PersianNumbersToEnglishNumber before
            // checking. The cleaned text is written back, which also runs that box's TextChanged
            // handler.
            this.txtTaxPayer_cfee.Text = this.txtTaxPayer_cfee.Text.Trim();
            this.txtTaxPayer_cfee.Text = FendebexLibrary.Validating.PersianNumbersToEnglishNumber(this.txtTaxPayer_cfee.Text);
            this.txtTaxPayer_exr.Text = this.txtTaxPayer_exr.Text.Trim();
            this.txtTaxPayer_exr.Text = FendebexLibrary.Validating.PersianNumbersToEnglishNumber(this.txtTaxPayer_exr.Text);
            this.txtTaxPayer_odr.Text = this.txtTaxPayer_odr.Text.Trim();
            this.txtTaxPayer_odr.Text = FendebexLibrary.Validating.PersianNumbersToEnglishNumber(this.txtTaxPayer_odr.Text);
            this.txtTaxPayer_odam.Text = this.txtTaxPayer_odam.Text.Trim();
            this.txtTaxPayer_odam.Text = FendebexLibrary.Validating.PersianNumbersToEnglishNumber(this.txtTaxPayer_odam.Text);
            this.txtTaxPayer_olr.Text = this.txtTaxPayer_olr.Text.Trim();
            this.txtTaxPayer_olr.Text = FendebexLibrary.Validating.PersianNumbersToEnglishNumber(this.txtTaxPayer_olr.Text);
            this.txtTaxPayer_olam.Text = this.txtTaxPayer_olam.Text.Trim();
            this.txtTaxPayer_olam.Text = FendebexLibrary.Validating.PersianNumbersToEnglishNumber(this.txtTaxPayer_olam.Text);
            this.txtTaxPayer_cop.Text = this.txtTaxPayer_cop.Text.Trim();
            this.txtTaxPayer_cop.Text = FendebexLibrary.Validating.PersianNumbersToEnglishNumber(this.txtTaxPayer_cop.Text);
            this.txtTaxPayer_vop.Text = this.txtTaxPayer_vop.Text.Trim();
            this.txtTaxPayer_vop.Text = FendebexLibrary.Validating.PersianNumbersToEnglishNumber(this.txtTaxPayer_vop.Text);
            this.txtTaxPayer_tsstam.Text = this.txtTaxPayer_tsstam.Text.Trim();
            this.txtTaxPayer_tsstam.Text = FendebexLibrary.Validating.PersianNumbersToEnglishNumber(this.txtTaxPayer_tsstam.Text);
            this.txtTaxPayer_bsrn.Text = this.txtTaxPayer_bsrn.Text.Trim();
            this.txtTaxPayer_bsrn.Text = FendebexLibrary.Validating.PersianNumbersToEnglishNumber(this.txtTaxPayer_bsrn.Text);
            this.txtTaxPayer_consfee.Text = this.txtTaxPayer_consfee.Text.Trim();
            this.txtTaxPayer_consfee.Text = FendebexLibrary.Validating.PersianNumbersToEnglishNumber(this.txtTaxPayer_consfee.Text);
            this.txtTaxPayer_spro.Text = this.txtTaxPayer_spro.Text.Trim();
            this.txtTaxPayer_spro.Text = FendebexLibrary.Validating.PersianNumbersToEnglishNumber(this.txtTaxPayer_spro.Text);
            this.txtTaxPayer_bros.Text = this.txtTaxPayer_bros.Text.Trim();
            this.txtTaxPayer_bros.Text = FendebexLibrary.Validating.PersianNumbersToEnglishNumber(this.txtTaxPayer_bros.Text);
            this.txtTaxPayer_tcpbs.Text = this.txtTaxPayer_tcpbs.Text.Trim();
            this.txtTaxPayer_tcpbs.Text = FendebexLibrary.Validating.PersianNumbersToEnglishNumber(this.txtTaxPayer_tcpbs.Text);
            this.txtTaxPayer_nw.Text = this.txtTaxPayer_nw.Text.Trim();
            this.txtTaxPayer_nw.Text = FendebexLibrary.Validating.PersianNumbersToEnglishNumber(this.txtTaxPayer_nw.Text);
            this.txtTaxPayer_ssrv.Text = this.txtTaxPayer_ssrv.Text.Trim();
            this.txtTaxPayer_ssrv.Text = FendebexLibrary.Validating.PersianNumbersToEnglishNumber(this.txtTaxPayer_ssrv.Text);
            this.txtTaxPayer_sscv.Text = this.txtTaxPayer_sscv.Text.Trim();
            this.txtTaxPayer_sscv.Text = FendebexLibrary.Validating.PersianNumbersToEnglishNumber(this.txtTaxPayer_sscv.Text);


            #region "اطلاعت سرآیند فاکتور"


            #region "txtTaxPayer_cfee"

            // The number check comes first and the sign check second, so Convert.ToDecimal runs
            // only on text that Is_Numeric accepted. Text such as "abc" gets the first message,
            // and an accepted negative number gets the second.
            if (this.txtTaxPayer_cfee.Text != "")
            {
                if (FendebexLibrary.Validating.Is_Numeric(this.txtTaxPayer_cfee.Text) == false)
                {
                    MessageBox.Show("میزان ارز صحیح نمی باشد", "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    tabControl1.SelectedTab = tabPage_General;
                    this.txtTaxPayer_cfee.Focus();
                    return false;
                }

                if (Convert.ToDecimal(this.txtTaxPayer_cfee.Text) < 0)
                {
                    MessageBox.Show("میزان ارز نمی تواند عددی منفی باشد", "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    tabControl1.SelectedTab = tabPage_General;
                    this.txtTaxPayer_cfee.Focus();
                    return false;
                }
            }



            #endregion

            #region "txtTaxPayer_exr"

            // Same two checks for the exchange-rate box on the General tab.
            if (this.txtTaxPayer_exr.Text != "")
            {
                if (FendebexLibrary.Validating.Is_Numeric(this.txtTaxPayer_exr.Text) == false)
                {
                    MessageBox.Show("نرخ برابری ارز با ریال صحیح نمی باشد", "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    tabControl1.SelectedTab = tabPage_General;
                    this.txtTaxPayer_exr.Focus();
                    return false;
                }

                if (Convert.ToDecimal(this.txtTaxPayer_exr.Text) < 0)
                {
                    MessageBox.Show("نرخ برابری ارز با ریال نمی تواند عددی منفی باشد", "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    tabControl1.SelectedTab = tabPage_General;
                    this.txtTaxPayer_exr.Focus();
                    return false;
                }
            }



            #endregion

            #region "txtTaxPayer_odr"

            // The rate text, capped at 6 characters at input, must also be a non-negative number
            // when present.
            if (this.txtTaxPayer_odr.Text != "")
            {
                if (FendebexLibrary.Validating.Is_Numeric(this.txtTaxPayer_odr.Text) == false)
                {
                    MessageBox.Show("نرخ سایر مالیات و عوارض صحیح نمی باشد", "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    tabControl1.SelectedTab = tabPage_General;
                    this.txtTaxPayer_odr.Focus();
                    return false;
                }

                if (Convert.ToDecimal(this.txtTaxPayer_odr.Text) < 0)
                {
                    MessageBox.Show("نرخ سایر مالیات و عوارض نمی تواند عددی منفی باشد", "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    tabControl1.SelectedTab = tabPage_General;
                    this.txtTaxPayer_odr.Focus();
                    return false;
                }
            }



            #endregion

            #region "txtTaxPayer_odam"

            // The amount paired with the rate above must be a non-negative number when present.
            if (this.txtTaxPayer_odam.Text != "")
            {
                if (FendebexLibrary.Validating.Is_Numeric(this.txtTaxPayer_odam.Text) == false)
                {
                    MessageBox.Show("مبلغ سایر مالیات و عوارض صحیح نمی باشد", "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    tabControl1.SelectedTab = tabPage_General;
                    this.txtTaxPayer_odam.Focus();
                    return false;
                }

                if (Convert.ToDecimal(this.txtTaxPayer_odam.Text) < 0)
                {
                    MessageBox.Show("مبلغ سایر مالیات و عوارض نمی تواند عددی منفی باشد", "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    tabControl1.SelectedTab = tabPage_General;
                    this.txtTaxPayer_odam.Focus();
                    return false;
                }
            }



            #endregion

            #region "txtTaxPayer_olr"

            // Same checks as the txtTaxPayer_odr rate, for the second rate box.
            if (this.txtTaxPayer_olr.Text != "")
            {
                if (FendebexLibrary.Validating.Is_Numeric(this.txtTaxPayer_olr.Text) == false)
                {
                    MessageBox.Show("نرخ سایر وجوه قانونی صحیح نمی باشد", "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    tabControl1.SelectedTab = tabPage_General;
                    this.txtTaxPayer_olr.Focus();
                    return false;
                }

                if (Convert.ToDecimal(this.txtTaxPayer_olr.Text) < 0)
                {
                    MessageBox.Show("نرخ سایر وجوه قانونی نمی تواند عددی منفی باشد", "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    tabControl1.SelectedTab = tabPage_General;
                    this.txtTaxPayer_olr.Focus();
                    return false;
                }
            }



            #endregion

            #region "txtTaxPayer_olam"

            // Same checks as txtTaxPayer_odam, for the amount paired with txtTaxPayer_olr.
            if (this.txtTaxPayer_olam.Text != "")
            {
                if (FendebexLibrary.Validating.Is_Numeric(this.txtTaxPayer_olam.Text) == false)
                {
                    MessageBox.Show("مبلغ سایر وجوه قانونی صحیح نمی باشد", "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    tabControl1.SelectedTab = tabPage_General;
                    this.txtTaxPayer_olam.Focus();
                    return false;
                }

                if (Convert.ToDecimal(this.txtTaxPayer_olam.Text) < 0)
                {
                    MessageBox.Show("مبلغ سایر وجوه قانونی نمی تواند عددی منفی باشد", "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    tabControl1.SelectedTab = tabPage_General;
                    this.txtTaxPayer_olam.Focus();
                    return false;
                }
            }



            #endregion

            #region "txtTaxPayer_cop"

            // Read-only in the designer, so this normally checks the stored value after it has
            // been trimmed and converted.
            if (this.txtTaxPayer_cop.Text != "")
            {
                if (FendebexLibrary.Validating.Is_Numeric(this.txtTaxPayer_cop.Text) == false)
                {
                    MessageBox.Show("سهم نقدی از پرداخت صحیح نمی باشد", "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    tabControl1.SelectedTab = tabPage_General;
                    this.txtTaxPayer_cop.Focus();
                    return false;
                }

                if (Convert.ToDecimal(this.txtTaxPayer_cop.Text) < 0)
                {
                    MessageBox.Show("سهم نقدی از پرداخت نمی تواند عددی منفی باشد", "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    tabControl1.SelectedTab = tabPage_General;
                    this.txtTaxPayer_cop.Focus();
                    return false;
                }
            }



            #endregion

            #region "txtTaxPayer_vop"

            // Also read-only in the designer; it is checked the same way as txtTaxPayer_cop.
            if (this.txtTaxPayer_vop.Text != "")
            {
                if (FendebexLibrary.Validating.Is_Numeric(this.txtTaxPayer_vop.Text) == false)
                {
                    MessageBox.Show("سهم مالیات بر ارزش افزوده از پرداخت صحیح نمی باشد", "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    tabControl1.SelectedTab = tabPage_General;
                    this.txtTaxPayer_vop.Focus();
                    return false;
                }

                if (Convert.ToDecimal(this.txtTaxPayer_vop.Text) < 0)
                {
                    MessageBox.Show("سهم مالیات بر ارزش افزوده از پرداخت نمی تواند عددی منفی باشد", "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    tabControl1.SelectedTab = tabPage_General;
                    this.txtTaxPayer_vop.Focus();
                    return false;
                }
            }



            #endregion

            #region "txtTaxPayer_tsstam"

            if (this.txtTaxPayer_tsstam.Text != "")
            {
                if (FendebexLibrary.Validating.Is_Numeric(this.txtTaxPayer_tsstam.Text) == false)
                {
                    MessageBox.Show("مبلغ کل کالا/خدمت صحیح نمی باشد", "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // This box is on the row-info tab, so that tab is selected instead of General.
                    tabControl1.SelectedTab = tabPage_RowInfo;
                    this.txtTaxPayer_tsstam.Focus();
                    return false;
                }

                if (Convert.ToDecimal(this.txtTaxPayer_tsstam.Text) < 0)
                {
                    MessageBox.Show("مبلغ کل کالا/خدمت نمی تواند عددی منفی باشد", "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    tabControl1.SelectedTab = tabPage_RowInfo;
                    this.txtTaxPayer_tsstam.Focus();
                    return false;
                }
            }



            #endregion

            #region "txtTaxPayer_bsrn"

            if (this.txtTaxPayer_bsrn.Text != "")
            {
                // Checked with IsNumberString rather than Is_Numeric and with no sign check,
                // because it is saved as text and never parsed to a number.
                if (FendebexLibrary.Validating.IsNumberString(this.txtTaxPayer_bsrn.Text) == false)
                {
                    MessageBox.Show("شناسه یکتای ثبت قرارداد حق العمل کاری صحیح نمی باشد", "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    tabControl1.SelectedTab = tabPage_General;
                    this.txtTaxPayer_bsrn.Focus();
                    return false;
                }



            }



            #endregion


            #endregion

            #region "اطلاعت آیتم های فاکتور"



            #region "txtTaxPayer_consfee"

            // Item fields on the inp_3 tab. tcpbs is checked too, even though it is computed,
            // because it is the value that gets saved.
            if (this.txtTaxPayer_consfee.Text != "")
            {
                if (FendebexLibrary.Validating.Is_Numeric(this.txtTaxPayer_consfee.Text) == false)
                {
                    MessageBox.Show("اجرت ساخت صحیح نمی باشد", "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    tabControl1.SelectedTab = tabPage_inp_3;
                    this.txtTaxPayer_consfee.Focus();
                    return false;
                }

                if (Convert.ToDecimal(this.txtTaxPayer_consfee.Text) < 0)
                {
                    MessageBox.Show("اجرت ساخت نمی تواند عددی منفی باشد", "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    tabControl1.SelectedTab = tabPage_inp_3;
                    this.txtTaxPayer_consfee.Focus();
                    return false;
                }
            }



            #endregion

            #region "txtTaxPayer_spro"

            // Second input of the computed total; it has the same two checks and its own messages.
            if (this.txtTaxPayer_spro.Text != "")
            {
                if (FendebexLibrary.Validating.Is_Numeric(this.txtTaxPayer_spro.Text) == false)
                {
                    MessageBox.Show("سود فروشنده صحیح نمی باشد", "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    tabControl1.SelectedTab = tabPage_inp_3;
                    this.txtTaxPayer_spro.Focus();
                    return false;
                }

                if (Convert.ToDecimal(this.txtTaxPayer_spro.Text) < 0)
                {
                    MessageBox.Show("سود فروشنده نمی تواند عددی منفی باشد", "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    tabControl1.SelectedTab = tabPage_inp_3;
                    this.txtTaxPayer_spro.Focus();
                    return false;
                }
            }



            #endregion

            #region "txtTaxPayer_bros"

            // Third input of the computed total, with the same rules.
            if (this.txtTaxPayer_bros.Text != "")
            {
                if (FendebexLibrary.Validating.Is_Numeric(this.txtTaxPayer_bros.Text) == false)
                {
                    MessageBox.Show("حق العمل صحیح نمی باشد", "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    tabControl1.SelectedTab = tabPage_inp_3;
                    this.txtTaxPayer_bros.Focus();
                    return false;
                }

                if (Convert.ToDecimal(this.txtTaxPayer_bros.Text) < 0)
                {
                    MessageBox.Show("حق العمل نمی تواند عددی منفی باشد", "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    tabControl1.SelectedTab = tabPage_inp_3;
                    this.txtTaxPayer_bros.Focus();
                    return false;
                }
            }



            #endregion

            #region "txtTaxPayer_tcpbs"

            // The computed sum is checked last in this group, after its three inputs have passed.
            if (this.txtTaxPayer_tcpbs.Text != "")
            {
                if (FendebexLibrary.Validating.Is_Numeric(this.txtTaxPayer_tcpbs.Text) == false)
                {
                    MessageBox.Show("جمع کل اجرت، حق العمل و سود صحیح نمی باشد", "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    tabControl1.SelectedTab = tabPage_inp_3;
                    this.txtTaxPayer_tcpbs.Focus();
                    return false;
                }

                if (Convert.ToDecimal(this.txtTaxPayer_tcpbs.Text) < 0)
                {
                    MessageBox.Show("جمع کل اجرت، حق العمل و سود نمی تواند عددی منفی باشد", "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    tabControl1.SelectedTab = tabPage_inp_3;
                    this.txtTaxPayer_tcpbs.Focus();
                    return false;
                }
            }



            #endregion

            #region "txtTaxPayer_nw"

            // Export fields on the inp_7 tab. A failure switches to that tab before focusing the
            // box.
            if (this.txtTaxPayer_nw.Text != "")
            {
                if (FendebexLibrary.Validating.Is_Numeric(this.txtTaxPayer_nw.Text) == false)
                {
                    MessageBox.Show("وزن خالص صحیح نمی باشد", "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    tabControl1.SelectedTab = tabPage_inp_7;
                    this.txtTaxPayer_nw.Focus();
                    return false;
                }

                if (Convert.ToDecimal(this.txtTaxPayer_nw.Text) < 0)
                {
                    MessageBox.Show("وزن خالص نمی تواند عددی منفی باشد", "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    tabControl1.SelectedTab = tabPage_inp_7;
                    this.txtTaxPayer_nw.Focus();
                    return false;
                }
            }



            #endregion

            #region "txtTaxPayer_ssrv"

            // Same two checks for the second export value.
            if (this.txtTaxPayer_ssrv.Text != "")
            {
                if (FendebexLibrary.Validating.Is_Numeric(this.txtTaxPayer_ssrv.Text) == false)
                {
                    MessageBox.Show("ارزش ریالی کالا صحیح نمی باشد", "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    tabControl1.SelectedTab = tabPage_inp_7;
                    this.txtTaxPayer_ssrv.Focus();
                    return false;
                }

                if (Convert.ToDecimal(this.txtTaxPayer_ssrv.Text) < 0)
                {
                    MessageBox.Show("ارزش ریالی کالا نمی تواند عددی منفی باشد", "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    tabControl1.SelectedTab = tabPage_inp_7;
                    this.txtTaxPayer_ssrv.Focus();
                    return false;
                }
            }



            #endregion

            #region "txtTaxPayer_sscv"

            // Same two checks for the last export value; this is the final check before the method
            // returns true.
            if (this.txtTaxPayer_sscv.Text != "")
            {
                if (FendebexLibrary.Validating.Is_Numeric(this.txtTaxPayer_sscv.Text) == false)
                {
                    MessageBox.Show("ارزش ارزی کالا صحیح نمی باشد", "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    tabControl1.SelectedTab = tabPage_inp_7;
                    this.txtTaxPayer_sscv.Focus();
                    return false;
                }

                if (Convert.ToDecimal(this.txtTaxPayer_sscv.Text) < 0)
                {
                    MessageBox.Show("ارزش ارزی کالا نمی تواند عددی منفی باشد", "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    tabControl1.SelectedTab = tabPage_inp_7;
                    this.txtTaxPayer_sscv.Focus();
                    return false;
                }
            }


            #endregion




            #endregion


            // Reached only when every non-empty box has passed its checks.
            return true;
        }

        /// <summary>
        /// Writes the line and the four header totals it feeds inside one transaction, and commits
        /// only if every step returns true. The &amp;&amp; chain stops at the first false, so later
        /// header totals are not attempted and nothing is committed.
        /// </summary>
        private bool Update_Database()
        {
            bool functionReturnValue = false;
            // Cleared so that the message shown on failure comes from this save. Each helper also
            // clears it and sets it on exception.
            BriveTra.General.PublicVariable.LastErr_ = "";

            SqlConnection conn = new SqlConnection(BriveTra.General.PublicVariable.CnStringERP);
            try
            {
                conn.Open();
                // The same transaction and connection are handed to the detail update and to every
                // header helper below.
                SqlTransaction tran = conn.BeginTransaction();
                DBLayer.ERP.Operations Operations_ = new DBLayer.ERP.Operations(tran, conn);

                string tblName = "";


                // The detail table name is passed to the shared update method; a type with no
                // matching case leaves it empty.
                switch (InvoiceType_)
                {
                    case DBLayer.ERP.Enums.InvoiceType.فاکتور_فروش:
                        tblName = "SL_InvoiceD";
                        break;
                    case DBLayer.ERP.Enums.InvoiceType.فاکتور_برگشت_از_فروش:
                        tblName = "SL_InvoiceReturnD";
                        break;
                }


                // Numeric boxes are parsed with 0 as the fallback, so an empty box stores 0. odt,
                // olt and bsrn are passed as text.
                if (Operations_.Update_SL_InvoiceD_OR_SL_InvoiceReturnD(
                    RowID_, tblName,

                    this.GN_Currencies_ID_,
                    FendebexLibrary.Validating.GetNumericValue(this.txtTaxPayer_nw.Text, 0),
                    FendebexLibrary.Validating.GetNumericValue(this.txtTaxPayer_cfee.Text, 0),
                    FendebexLibrary.Validating.GetNumericValue(this.txtTaxPayer_exr.Text, 0),
                    FendebexLibrary.Validating.GetNumericValue(this.txtTaxPayer_ssrv.Text, 0),
                    FendebexLibrary.Validating.GetNumericValue(this.txtTaxPayer_sscv.Text, 0),
                    this.txtTaxPayer_odt.Text,
                    FendebexLibrary.Validating.GetNumericValue(this.txtTaxPayer_odr.Text, 0),
                    FendebexLibrary.Validating.GetNumericValue(this.txtTaxPayer_odam.Text, 0),
                    this.txtTaxPayer_olt.Text,
                    FendebexLibrary.Validating.GetNumericValue(this.txtTaxPayer_olr.Text, 0),
                    FendebexLibrary.Validating.GetNumericValue(this.txtTaxPayer_olam.Text, 0),
                    FendebexLibrary.Validating.GetNumericValue(this.txtTaxPayer_consfee.Text, 0),
                    FendebexLibrary.Validating.GetNumericValue(this.txtTaxPayer_spro.Text, 0),
                    FendebexLibrary.Validating.GetNumericValue(this.txtTaxPayer_bros.Text, 0),
                    FendebexLibrary.Validating.GetNumericValue(this.txtTaxPayer_tcpbs.Text, 0),
                    this.txtTaxPayer_bsrn.Text,
                    FendebexLibrary.Validating.GetNumericValue(this.txtTaxPayer_tsstam.Text, 0)) == true

                    // بروز رسانی فاکتور سر آیند
                    && Update_TaxPayer_tvop(conn, tran) == true
                    && Update_TaxPayer_tonw(conn, tran) == true
                    && Update_TaxPayer_torv(conn, tran) == true
                    && Update_TaxPayer_tocv(conn, tran) == true)
                {
                    // Committed only after all five steps have returned true; otherwise
                    // functionReturnValue stays false.
                    tran.Commit();



                    functionReturnValue = true;
                }
            }
            catch (Exception ex)
            {
                // An exception anywhere in the chain lands here, after which the failure message
                // below is also shown.
                MessageBox.Show(ex.Message);
            }

            // The connection is closed on both the success path and the failure path.
            if (conn.State == ConnectionState.Open)
            {
                conn.Close();
            }

            // On failure this shows LastErr_, which the failing helper set. After a caught
            // exception it may be empty, since the exception text was already shown above.
            if (functionReturnValue == false)
            {
                MessageBox.Show(BriveTra.General.PublicVariable.LastErr_);
            }

            return functionReturnValue;

        }


        /// <summary>
        /// Sets the header's TaxPayer_tvop to the sum of TaxPayer_vop over all of its detail rows,
        /// through Operations bound to the save transaction. For example, a header whose lines hold
        /// vop 100 and 250 gets tvop 350. Returns false if the update fails, and sets LastErr_ on
        /// exception.
        /// </summary>
        private bool Update_TaxPayer_tvop(SqlConnection conn, SqlTransaction tran)
        {
            bool functionReturnValue = false;
            BriveTra.General.PublicVariable.LastErr_ = "";

            try
            {
                DBLayer.ERP.Operations Operations_ = new DBLayer.ERP.Operations(tran, conn);
                DBLayer.ERP.Reports rpts = new DBLayer.ERP.Reports();

                string tblName = "";
                Int64 InvoiceH_ID_ = -1;
                decimal VOP_ = 0;
                switch (this.InvoiceType_)
                {
                    case DBLayer.ERP.Enums.InvoiceType.فاکتور_فروش:
                        tblName = "SL_InvoiceH";
                        // The header id and the sum both come from Reports: the header id is keyed
                        // by the detail RowID_, and the sum by that header id.
                        InvoiceH_ID_ = rpts.Get_SL_InvoiceH_ID_By_SL_InvoiceD_ID(RowID_);
                        VOP_ = rpts.Get_SL_InvoiceD_Sum_TaxPayer_vop(InvoiceH_ID_);
                        break;
                    case DBLayer.ERP.Enums.InvoiceType.فاکتور_برگشت_از_فروش:
                        tblName = "SL_InvoiceReturnH";
                        InvoiceH_ID_ = rpts.Get_SL_InvoiceReturnH_ID_By_SL_InvoiceReturnD_ID(RowID_);
                        VOP_ = rpts.Get_SL_InvoiceReturnD_Sum_TaxPayer_vop(InvoiceH_ID_);
                        break;
                }



                // For a type with no matching case, this is called with id -1 and an empty table
                // name.
                if (Operations_.Update_SL_InvoiceH_OR_SL_InvoiceReturnH_TaxPayer_tvop(InvoiceH_ID_, tblName, VOP_) == true)
                {
                    functionReturnValue = true;
                }
            }
            catch (Exception ex)
            {
                BriveTra.General.PublicVariable.LastErr_ = ex.Message;
            }

            return functionReturnValue;

        }


        /// <summary>
        /// Same pattern as Update_TaxPayer_tvop: the header's TaxPayer_tonw becomes the sum of its
        /// lines' TaxPayer_nw. For example, lines with 1.5 and 2 give 3.5.
        /// </summary>
        private bool Update_TaxPayer_tonw(SqlConnection conn, SqlTransaction tran)
        {
            bool functionReturnValue = false;
            BriveTra.General.PublicVariable.LastErr_ = "";

            try
            {
                DBLayer.ERP.Operations Operations_ = new DBLayer.ERP.Operations(tran, conn);

                DBLayer.ERP.Reports rpts = new DBLayer.ERP.Reports();

                string tblName = "";
                Int64 InvoiceH_ID_ = -1;
                decimal NW_ = 0;
                switch (this.InvoiceType_)
                {
                    case DBLayer.ERP.Enums.InvoiceType.فاکتور_فروش:
                        tblName = "SL_InvoiceH";
                        InvoiceH_ID_ = rpts.Get_SL_InvoiceH_ID_By_SL_InvoiceD_ID(RowID_);
                        NW_ = rpts.Get_SL_InvoiceD_Sum_TaxPayer_nw(InvoiceH_ID_);
                        break;
                    case DBLayer.ERP.Enums.InvoiceType.فاکتور_برگشت_از_فروش:
                        tblName = "SL_InvoiceReturnH";
                        InvoiceH_ID_ = rpts.Get_SL_InvoiceReturnH_ID_By_SL_InvoiceReturnD_ID(RowID_);
                        NW_ = rpts.Get_SL_InvoiceReturnD_Sum_TaxPayer_nw(InvoiceH_ID_);
                        break;
                }

                // Succeeds only if the Operations update reports true; anything else leaves the
                // result false so the save is not committed.
                if (Operations_.Update_SL_InvoiceH_OR_SL_InvoiceReturnH_TaxPayer_tonw(InvoiceH_ID_, tblName, NW_) == true)
                {
                    functionReturnValue = true;
                }
            }
            catch (Exception ex)
            {
                BriveTra.General.PublicVariable.LastErr_ = ex.Message;
            }

            return functionReturnValue;

        }


        /// <summary>
        /// Same pattern: the header's TaxPayer_torv becomes the sum of its lines' TaxPayer_ssrv.
        /// For example, lines with 1000 and 500 give 1500.
        /// </summary>
        private bool Update_TaxPayer_torv(SqlConnection conn, SqlTransaction tran)
        {
            bool functionReturnValue = false;
            BriveTra.General.PublicVariable.LastErr_ = "";

            try
            {
                DBLayer.ERP.Operations Operations_ = new DBLayer.ERP.Operations(tran, conn);
                DBLayer.ERP.Reports rpts = new DBLayer.ERP.Reports();


                string tblName = "";
                Int64 InvoiceH_ID_ = -1;
                decimal SSRV_ = 0;
                switch (this.InvoiceType_)
                {
                    case DBLayer.ERP.Enums.InvoiceType.فاکتور_فروش:
                        tblName = "SL_InvoiceH";
                        InvoiceH_ID_ = rpts.Get_SL_InvoiceH_ID_By_SL_InvoiceD_ID(RowID_);
                        SSRV_ = rpts.Get_SL_InvoiceD_Sum_TaxPayer_ssrv(InvoiceH_ID_);
                        break;
                    case DBLayer.ERP.Enums.InvoiceType.فاکتور_برگشت_از_فروش:
                        tblName = "SL_InvoiceReturnH";
                        InvoiceH_ID_ = rpts.Get_SL_InvoiceReturnH_ID_By_SL_InvoiceReturnD_ID(RowID_);
                        SSRV_ = rpts.Get_SL_InvoiceReturnD_Sum_TaxPayer_ssrv(InvoiceH_ID_);
                        break;
                }

                // The header table name decides whether the sales header or the return header is
                // updated.
                if (Operations_.Update_SL_InvoiceH_OR_SL_InvoiceReturnH_TaxPayer_torv(InvoiceH_ID_, tblName, SSRV_) == true)
                {
                    functionReturnValue = true;
                }
            }
            catch (Exception ex)
            {
                BriveTra.General.PublicVariable.LastErr_ = ex.Message;
            }

            return functionReturnValue;

        }

        /// <summary>
        /// Last step of the save chain: the header's TaxPayer_tocv becomes the sum of its lines'
        /// TaxPayer_sscv. For example, lines with 20 and 30 give 50.
        /// </summary>
        private bool Update_TaxPayer_tocv(SqlConnection conn, SqlTransaction tran)
        {
            bool functionReturnValue = false;
            BriveTra.General.PublicVariable.LastErr_ = "";

            try
            {
                DBLayer.ERP.Operations Operations_ = new DBLayer.ERP.Operations(tran, conn);
                DBLayer.ERP.Reports rpts = new DBLayer.ERP.Reports();


                string tblName = "";
                Int64 InvoiceH_ID_ = -1;
                decimal SSCV_ = 0;
                switch (this.InvoiceType_)
                {
                    case DBLayer.ERP.Enums.InvoiceType.فاکتور_فروش:
                        tblName = "SL_InvoiceH";
                        InvoiceH_ID_ = rpts.Get_SL_InvoiceH_ID_By_SL_InvoiceD_ID(RowID_);
                        SSCV_ = rpts.Get_SL_InvoiceD_Sum_TaxPayer_sscv(InvoiceH_ID_);
                        break;
                    case DBLayer.ERP.Enums.InvoiceType.فاکتور_برگشت_از_فروش:
                        tblName = "SL_InvoiceReturnH";
                        InvoiceH_ID_ = rpts.Get_SL_InvoiceReturnH_ID_By_SL_InvoiceReturnD_ID(RowID_);
                        SSCV_ = rpts.Get_SL_InvoiceReturnD_Sum_TaxPayer_sscv(InvoiceH_ID_);
                        break;
                }

                // A true result here is the last condition before Update_Database commits.
                if (Operations_.Update_SL_InvoiceH_OR_SL_InvoiceReturnH_TaxPayer_tocv(InvoiceH_ID_, tblName, SSCV_) == true)
                {
                    functionReturnValue = true;
                }
            }
            catch (Exception ex)
            {
                BriveTra.General.PublicVariable.LastErr_ = ex.Message;
            }

            return functionReturnValue;

        }

        /// <summary>
        /// Shows the currency as its ISO_4217_AlphabeticCode value, a space, and its
        /// CurrencyName_FA value. If no row is found, the box keeps its current text, and errors
        /// are shown and swallowed.
        /// </summary>
        private void Show_GN_Currencies_Info()
        {
            try
            {

                DBLayer.ERP.Reports rpts = new DBLayer.ERP.Reports();

                DataTable dt = rpts.GN_Currencies_By_RowID(this.GN_Currencies_ID_);

                if (dt.Rows.Count > 0)
                {
                    string CurrencyName_FA = FendebexLibrary.Validating.GetStringValue(dt.Rows[0]["CurrencyName_FA"], "");
                    // A null code or name becomes empty text, which can leave a leading or
                    // trailing space around the other part.
                    string GN_Currencies_ID_N = FendebexLibrary.Validating.GetStringValue(dt.Rows[0]["ISO_4217_AlphabeticCode"], "") + " " + CurrencyName_FA;
                    this.txtGN_Currencies_ID_N.Text = GN_Currencies_ID_N;
                }


            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }


        /// <summary>
        /// Sums the three inputs into txtTaxPayer_tcpbs, reading each with 0 as the fallback.
        /// Inputs read as 1000, 200 and 50 give 1250. An empty or unreadable box counts as 0, so
        /// the total still updates.
        /// </summary>
        private void Calc_TaxPayer_tcpbs()
        {
            try
            {
                // محاسبه مجموع دستمزد ، حق العمل و اجرت
                decimal consfee = FendebexLibrary.Validating.GetNumericValue(this.txtTaxPayer_consfee.Text, 0);
                decimal spro = FendebexLibrary.Validating.GetNumericValue(this.txtTaxPayer_spro.Text, 0);
                decimal bros = FendebexLibrary.Validating.GetNumericValue(this.txtTaxPayer_bros.Text, 0);

                decimal tcpbs = consfee + spro + bros;
                // Assigning Text raises the box's TextChanged handler, which adds separators when
                // the text is numeric.
                this.txtTaxPayer_tcpbs.Text = tcpbs.ToString();

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Writes one detail row's DiscountTot on its own connection and transaction, and commits
        /// only on success. The parameters shadow the InvoiceType_ and RowID_ fields, so the values
        /// passed in, not the form's fields, decide the table and the row. Errors are shown in a
        /// message box and the result is returned to the caller.
        /// </summary>
        public bool Update_SL_InvoiceD_OR_SL_InvoiceReturnD_DiscountTot(DBLayer.ERP.Enums.InvoiceType InvoiceType_, Int64 RowID_, decimal DiscountTot_)
        {
            bool functionReturnValue = false;
            BriveTra.General.PublicVariable.LastErr_ = "";

            SqlConnection conn = new SqlConnection(BriveTra.General.PublicVariable.CnStringERP);
            try
            {
                conn.Open();
                SqlTransaction tran = conn.BeginTransaction();
                DBLayer.ERP.Operations Operations_ = new DBLayer.ERP.Operations(tran, conn);

                string tblName = "";


                // A type with no matching case leaves the table name empty.
                switch (InvoiceType_)
                {
                    case DBLayer.ERP.Enums.InvoiceType.فاکتور_فروش:
                        tblName = "SL_InvoiceD";
                        break;
                    case DBLayer.ERP.Enums.InvoiceType.فاکتور_برگشت_از_فروش:
                        tblName = "SL_InvoiceReturnD";
                        break;
                }


                // Commits only when the update reports true; otherwise the transaction is not
                // committed and the failure message below is shown.
                if (Operations_.Update_SL_InvoiceD_OR_SL_InvoiceReturnD_DiscountTot(RowID_, tblName, DiscountTot_) == true)
                {
                    tran.Commit();

                    functionReturnValue = true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

            // Closes the connection on every path that reaches this point, whether or not the
            // update succeeded.
            if (conn.State == ConnectionState.Open)
            {
                conn.Close();
            }

            if (functionReturnValue == false)
            {
                MessageBox.Show(BriveTra.General.PublicVariable.LastErr_);
            }

            return functionReturnValue;
        }

        private void btnTest_Click(object sender, EventArgs e)
        {
        }




        #endregion


    }
}
