/*
 * Edits the tax-reporting fields of one line of a sales or sales-return invoice and writes them
 * back to the POS database. On load, the form first recomputes the parent invoice through
 * SendInvoices, then reads the line and its header through Reports and fills the boxes.
 * TextChanged handlers reformat amounts as they change, and the handlers on the three inp_3 inputs
 * keep txtTaxPayer_tcpbs equal to their sum. Saving runs ValidatingData, which normalises and
 * checks each box, then Update_Database, which writes the line and four header totals in one
 * transaction and refreshes the calling FrmSendInvoices grid. The caller must set RowID_,
 * InvoiceType_ and formMode before the form loads, because every lookup is keyed off them.
 */
using FendebexLibrary;
using BriveTra.DBLayer.POS;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;

namespace BriveTra.Forms.POS;

/// <summary>
/// A dialog for one invoice line. Its public fields are its input and are first read in the Load
/// handler, so they must be set before the form is shown.
/// </summary>
public class FrmEditInvoiceD : Form
{
    // Inside a form, the inherited Validating event hides FendebexLibrary.Validating; this names the class again.
    private new class Validating : FendebexLibrary.Validating { }

    #region Form Designer Generated Code

    /// <summary>
    /// Only builds the controls; no data is read until the Load event runs FormLoad_Operations.
    /// </summary>
    public FrmEditInvoiceD()
    {
        //This call is required by the Windows Form Designer.
        InitializeComponent();
    }

    //Form overrides dispose to clean up the component list.
    protected override void Dispose(bool disposing)
    {
        // Managed components are released only on explicit disposal; when disposing is false, only
        // the base class runs.
        if (disposing)
        {
            if (components != null)
            {
                // components owns toolTip1, which InitializeComponent creates with this container,
                // so disposing it releases the tooltip.
                components.Dispose();
            }
        }

        // The base Form disposes the child controls that InitializeComponent added to Controls.
        base.Dispose(disposing);
    }

    //Required by the Windows Form Designer
    private IContainer components;
    private Label label1;
    /// <summary>
    /// Read-only summary of the invoice header, built by ShowRecordInfo_H from the document number,
    /// date and buyer.
    /// </summary>
    private TextBox txtInvoiceInfo;
    /// <summary>
    /// Read-only; filled from the header row's TaxPayer_taxid column.
    /// </summary>
    private TextBox txtTaxPayer_taxid;
    private Button btnSave;
    private Button btnExit;
    /// <summary>
    /// Free text with no TextChanged handler; it is saved exactly as typed.
    /// </summary>
    private TextBox txtTaxPayer_olt;

    //NOTE: The following procedure is required by the Windows Form Designer
    //It can be modified using the Windows Form Designer.  
    //Do not modify it using the code editor.
    [System.Diagnostics.DebuggerStepThrough()]
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        label1 = new Label();
        txtInvoiceInfo = new TextBox();
        txtTaxPayer_taxid = new TextBox();
        btnSave = new Button();
        btnExit = new Button();
        txtTaxPayer_olt = new TextBox();
        tabControl1 = new TabControl();
        tabPage_RowInfo = new TabPage();
        btnDiscountTot = new Button();
        txtTaxPayer_prdis = new TextBox();
        txtTaxPayer_tsstam = new TextBox();
        txtTaxPayer_vam = new TextBox();
        txtTaxPayer_adis = new TextBox();
        txtTaxPayer_dis = new TextBox();
        txtTaxPercent = new TextBox();
        txtDiscountPercent = new TextBox();
        txtQuantity = new TextBox();
        label39 = new Label();
        txtPayableTot = new TextBox();
        label38 = new Label();
        txtTaxTot = new TextBox();
        label37 = new Label();
        txtTotalPriceAfterDiscount = new TextBox();
        txtDiscountTot = new TextBox();
        label36 = new Label();
        txtTotalPrice = new TextBox();
        label35 = new Label();
        txtUnitPrice = new TextBox();
        label34 = new Label();
        txtCM_MeasureUnit_ID_N = new TextBox();
        label5 = new Label();
        tabPage_General = new TabPage();
        label52 = new Label();
        txtTaxPayer_bsrn = new TextBox();
        lblTaxPayer_tsstam = new Label();
        lblTaxPayer_vop = new Label();
        label47 = new Label();
        txtTaxPayer_vop = new TextBox();
        lblTaxPayer_cop = new Label();
        label49 = new Label();
        txtTaxPayer_cop = new TextBox();
        lblTaxPayer_olam = new Label();
        label12 = new Label();
        txtTaxPayer_olam = new TextBox();
        lblTaxPayer_olr = new Label();
        label14 = new Label();
        txtTaxPayer_olr = new TextBox();
        lblTaxPayer_odam = new Label();
        label40 = new Label();
        txtTaxPayer_odam = new TextBox();
        lblTaxPayer_odr = new Label();
        label3 = new Label();
        txtTaxPayer_odr = new TextBox();
        button1 = new Button();
        btnSelectGN_Currencies = new Button();
        lblTaxPayer_cfee = new Label();
        lblTaxPayer_exr = new Label();
        label23 = new Label();
        txtTaxPayer_cfee = new TextBox();
        label22 = new Label();
        txtTaxPayer_exr = new TextBox();
        label10 = new Label();
        label9 = new Label();
        txtTaxPayer_odt = new TextBox();
        txtGN_Currencies_ID_N = new TextBox();
        label7 = new Label();
        tabPage_inp_1 = new TabPage();
        tabPage_inp_2 = new TabPage();
        tabPage_inp_3 = new TabPage();
        lblTaxPayer_tcpbs = new Label();
        label43 = new Label();
        txtTaxPayer_tcpbs = new TextBox();
        lblTaxPayer_bros = new Label();
        label45 = new Label();
        txtTaxPayer_bros = new TextBox();
        lblTaxPayer_spro = new Label();
        label24 = new Label();
        txtTaxPayer_spro = new TextBox();
        lblTaxPayer_consfee = new Label();
        label41 = new Label();
        txtTaxPayer_consfee = new TextBox();
        tabPage_inp_4 = new TabPage();
        tabPage_inp_5 = new TabPage();
        tabPage_inp_6 = new TabPage();
        tabPage_inp_7 = new TabPage();
        lblTaxPayer_sscv = new Label();
        lblTaxPayer_nw = new Label();
        lblTaxPayer_ssrv = new Label();
        label18 = new Label();
        txtTaxPayer_sscv = new TextBox();
        label17 = new Label();
        txtTaxPayer_ssrv = new TextBox();
        label16 = new Label();
        txtTaxPayer_nw = new TextBox();
        tabPage_Payment = new TabPage();
        txtCM_Good_ID_N = new TextBox();
        label4 = new Label();
        label6 = new Label();
        btnTest = new Button();
        toolTip1 = new ToolTip(this.components);
        tabControl1.SuspendLayout();
        tabPage_RowInfo.SuspendLayout();
        tabPage_General.SuspendLayout();
        tabPage_inp_3.SuspendLayout();
        tabPage_inp_7.SuspendLayout();
        SuspendLayout();
        //
        //label1
        //
        label1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        label1.Location = new Point(667, 12);
        label1.Name = "label1";
        label1.Size = new Size(105, 23);
        label1.TabIndex = 5;
        label1.Text = "مشخصات فاکتور";
        label1.TextAlign = ContentAlignment.MiddleLeft;
        //
        //txtInvoiceInfo
        //
        txtInvoiceInfo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        txtInvoiceInfo.Location = new Point(382, 12);
        txtInvoiceInfo.Name = "txtInvoiceInfo";
        txtInvoiceInfo.ReadOnly = true;
        txtInvoiceInfo.Size = new Size(279, 23);
        txtInvoiceInfo.TabIndex = 0;
        txtInvoiceInfo.TabStop = false;
        //
        //txtTaxPayer_taxid
        //
        txtTaxPayer_taxid.Location = new Point(12, 12);
        txtTaxPayer_taxid.Name = "txtTaxPayer_taxid";
        txtTaxPayer_taxid.ReadOnly = true;
        txtTaxPayer_taxid.RightToLeft = RightToLeft.No;
        txtTaxPayer_taxid.Size = new Size(190, 23);
        txtTaxPayer_taxid.TabIndex = 1;
        txtTaxPayer_taxid.TabStop = false;
        //
        //btnSave
        //
        btnSave.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        btnSave.Location = new Point(697, 524);
        btnSave.Name = "btnSave";
        btnSave.Size = new Size(75, 25);
        btnSave.TabIndex = 14;
        btnSave.Text = "ثبت";
        toolTip1.SetToolTip(btnSave, "Ctrl+S");
        btnSave.UseVisualStyleBackColor = true;
        btnSave.Click += new EventHandler(btnSave_Click);
        //
        //btnExit
        //
        btnExit.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        btnExit.Location = new Point(616, 524);
        btnExit.Name = "btnExit";
        btnExit.Size = new Size(75, 25);
        btnExit.TabIndex = 15;
        btnExit.Text = "خروج";
        toolTip1.SetToolTip(btnExit, "Esc");
        btnExit.UseVisualStyleBackColor = true;
        btnExit.Click += new EventHandler(btnExit_Click);
        //
        //txtTaxPayer_olt
        //
        txtTaxPayer_olt.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        txtTaxPayer_olt.Location = new Point(6, 184);
        txtTaxPayer_olt.Name = "txtTaxPayer_olt";
        txtTaxPayer_olt.RightToLeft = RightToLeft.No;
        txtTaxPayer_olt.Size = new Size(499, 23);
        txtTaxPayer_olt.TabIndex = 108;
        txtTaxPayer_olt.TextAlign = HorizontalAlignment.Right;
        //
        //tabControl1
        //
        tabControl1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        tabControl1.Controls.Add(tabPage_RowInfo);
        tabControl1.Controls.Add(tabPage_General);
        tabControl1.Controls.Add(tabPage_inp_1);
        tabControl1.Controls.Add(tabPage_inp_2);
        tabControl1.Controls.Add(tabPage_inp_3);
        tabControl1.Controls.Add(tabPage_inp_4);
        tabControl1.Controls.Add(tabPage_inp_5);
        tabControl1.Controls.Add(tabPage_inp_6);
        tabControl1.Controls.Add(tabPage_inp_7);
        tabControl1.Controls.Add(tabPage_Payment);
        tabControl1.Location = new Point(12, 70);
        tabControl1.Name = "tabControl1";
        tabControl1.RightToLeftLayout = true;
        tabControl1.SelectedIndex = 0;
        tabControl1.Size = new Size(760, 448);
        tabControl1.TabIndex = 4;
        //
        //tabPage_RowInfo
        //
        tabPage_RowInfo.Controls.Add(btnDiscountTot);
        tabPage_RowInfo.Controls.Add(txtTaxPayer_prdis);
        tabPage_RowInfo.Controls.Add(txtTaxPayer_tsstam);
        tabPage_RowInfo.Controls.Add(txtTaxPayer_vam);
        tabPage_RowInfo.Controls.Add(txtTaxPayer_adis);
        tabPage_RowInfo.Controls.Add(txtTaxPayer_dis);
        tabPage_RowInfo.Controls.Add(txtTaxPercent);
        tabPage_RowInfo.Controls.Add(txtDiscountPercent);
        tabPage_RowInfo.Controls.Add(txtQuantity);
        tabPage_RowInfo.Controls.Add(label39);
        tabPage_RowInfo.Controls.Add(txtPayableTot);
        tabPage_RowInfo.Controls.Add(label38);
        tabPage_RowInfo.Controls.Add(txtTaxTot);
        tabPage_RowInfo.Controls.Add(label37);
        tabPage_RowInfo.Controls.Add(txtTotalPriceAfterDiscount);
        tabPage_RowInfo.Controls.Add(txtDiscountTot);
        tabPage_RowInfo.Controls.Add(label36);
        tabPage_RowInfo.Controls.Add(txtTotalPrice);
        tabPage_RowInfo.Controls.Add(label35);
        tabPage_RowInfo.Controls.Add(txtUnitPrice);
        tabPage_RowInfo.Controls.Add(label34);
        tabPage_RowInfo.Controls.Add(txtCM_MeasureUnit_ID_N);
        tabPage_RowInfo.Controls.Add(label5);
        tabPage_RowInfo.Location = new Point(4, 25);
        tabPage_RowInfo.Name = "tabPage_RowInfo";
        tabPage_RowInfo.Size = new Size(752, 419);
        tabPage_RowInfo.TabIndex = 9;
        tabPage_RowInfo.Text = "اطلاعات ردیف";
        tabPage_RowInfo.UseVisualStyleBackColor = true;
        //
        //btnDiscountTot
        //
        btnDiscountTot.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        btnDiscountTot.Image = Properties.Resources.check21;
        btnDiscountTot.Location = new Point(278, 96);
        btnDiscountTot.Name = "btnDiscountTot";
        btnDiscountTot.Size = new Size(31, 24);
        btnDiscountTot.TabIndex = 102;
        toolTip1.SetToolTip(btnDiscountTot, "ویرایش مبلغ تخفیف");
        btnDiscountTot.UseVisualStyleBackColor = true;
        btnDiscountTot.Click += new EventHandler(btnDiscountTot_Click);
        //
        //txtTaxPayer_prdis
        //
        txtTaxPayer_prdis.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        txtTaxPayer_prdis.BackColor = Color.FromArgb(192, 255, 192);
        txtTaxPayer_prdis.Location = new Point(11, 68);
        txtTaxPayer_prdis.Name = "txtTaxPayer_prdis";
        txtTaxPayer_prdis.ReadOnly = true;
        txtTaxPayer_prdis.Size = new Size(261, 23);
        txtTaxPayer_prdis.TabIndex = 31;
        txtTaxPayer_prdis.TabStop = false;
        //
        //txtTaxPayer_tsstam
        //
        txtTaxPayer_tsstam.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        txtTaxPayer_tsstam.BackColor = Color.FromArgb(192, 255, 192);
        txtTaxPayer_tsstam.Location = new Point(11, 184);
        txtTaxPayer_tsstam.Name = "txtTaxPayer_tsstam";
        txtTaxPayer_tsstam.ReadOnly = true;
        txtTaxPayer_tsstam.Size = new Size(261, 23);
        txtTaxPayer_tsstam.TabIndex = 30;
        txtTaxPayer_tsstam.TabStop = false;
        //
        //txtTaxPayer_vam
        //
        txtTaxPayer_vam.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        txtTaxPayer_vam.BackColor = Color.FromArgb(192, 255, 192);
        txtTaxPayer_vam.Location = new Point(11, 155);
        txtTaxPayer_vam.Name = "txtTaxPayer_vam";
        txtTaxPayer_vam.ReadOnly = true;
        txtTaxPayer_vam.Size = new Size(261, 23);
        txtTaxPayer_vam.TabIndex = 29;
        txtTaxPayer_vam.TabStop = false;
        //
        //txtTaxPayer_adis
        //
        txtTaxPayer_adis.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        txtTaxPayer_adis.BackColor = Color.FromArgb(192, 255, 192);
        txtTaxPayer_adis.Location = new Point(11, 126);
        txtTaxPayer_adis.Name = "txtTaxPayer_adis";
        txtTaxPayer_adis.ReadOnly = true;
        txtTaxPayer_adis.Size = new Size(261, 23);
        txtTaxPayer_adis.TabIndex = 28;
        txtTaxPayer_adis.TabStop = false;
        //
        //txtTaxPayer_dis
        //
        txtTaxPayer_dis.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        txtTaxPayer_dis.BackColor = Color.FromArgb(192, 255, 192);
        txtTaxPayer_dis.Location = new Point(11, 97);
        txtTaxPayer_dis.Name = "txtTaxPayer_dis";
        txtTaxPayer_dis.ReadOnly = true;
        txtTaxPayer_dis.Size = new Size(261, 23);
        txtTaxPayer_dis.TabIndex = 27;
        txtTaxPayer_dis.TabStop = false;
        //
        //txtTaxPercent
        //
        txtTaxPercent.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        txtTaxPercent.Location = new Point(499, 155);
        txtTaxPercent.Name = "txtTaxPercent";
        txtTaxPercent.ReadOnly = true;
        txtTaxPercent.Size = new Size(95, 23);
        txtTaxPercent.TabIndex = 11;
        txtTaxPercent.TabStop = false;
        //
        //txtDiscountPercent
        //
        txtDiscountPercent.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        txtDiscountPercent.Location = new Point(499, 97);
        txtDiscountPercent.Name = "txtDiscountPercent";
        txtDiscountPercent.ReadOnly = true;
        txtDiscountPercent.Size = new Size(95, 23);
        txtDiscountPercent.TabIndex = 8;
        txtDiscountPercent.TabStop = false;
        //
        //txtQuantity
        //
        txtQuantity.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        txtQuantity.Location = new Point(433, 10);
        txtQuantity.Name = "txtQuantity";
        txtQuantity.ReadOnly = true;
        txtQuantity.Size = new Size(161, 23);
        txtQuantity.TabIndex = 26;
        txtQuantity.TabStop = false;
        //
        //label39
        //
        label39.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        label39.Location = new Point(600, 184);
        label39.Name = "label39";
        label39.Size = new Size(149, 23);
        label39.TabIndex = 24;
        label39.Text = "مبلغ قابل پرداخت";
        label39.TextAlign = ContentAlignment.MiddleLeft;
        //
        //txtPayableTot
        //
        txtPayableTot.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        txtPayableTot.Location = new Point(278, 184);
        txtPayableTot.Name = "txtPayableTot";
        txtPayableTot.ReadOnly = true;
        txtPayableTot.Size = new Size(316, 23);
        txtPayableTot.TabIndex = 13;
        txtPayableTot.TabStop = false;
        //
        //label38
        //
        label38.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        label38.Location = new Point(600, 155);
        label38.Name = "label38";
        label38.Size = new Size(149, 23);
        label38.TabIndex = 22;
        label38.Text = "مالیات";
        label38.TextAlign = ContentAlignment.MiddleLeft;
        //
        //txtTaxTot
        //
        txtTaxTot.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        txtTaxTot.Location = new Point(278, 155);
        txtTaxTot.Name = "txtTaxTot";
        txtTaxTot.ReadOnly = true;
        txtTaxTot.Size = new Size(215, 23);
        txtTaxTot.TabIndex = 12;
        txtTaxTot.TabStop = false;
        //
        //label37
        //
        label37.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        label37.Location = new Point(600, 126);
        label37.Name = "label37";
        label37.Size = new Size(149, 23);
        label37.TabIndex = 20;
        label37.Text = "جمع مبلغ پس از تخفیف";
        label37.TextAlign = ContentAlignment.MiddleLeft;
        //
        //txtTotalPriceAfterDiscount
        //
        txtTotalPriceAfterDiscount.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        txtTotalPriceAfterDiscount.Location = new Point(278, 126);
        txtTotalPriceAfterDiscount.Name = "txtTotalPriceAfterDiscount";
        txtTotalPriceAfterDiscount.ReadOnly = true;
        txtTotalPriceAfterDiscount.Size = new Size(316, 23);
        txtTotalPriceAfterDiscount.TabIndex = 10;
        txtTotalPriceAfterDiscount.TabStop = false;
        //
        //txtDiscountTot
        //
        txtDiscountTot.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        txtDiscountTot.Location = new Point(315, 97);
        txtDiscountTot.Name = "txtDiscountTot";
        txtDiscountTot.ReadOnly = true;
        txtDiscountTot.Size = new Size(178, 23);
        txtDiscountTot.TabIndex = 9;
        txtDiscountTot.TabStop = false;
        //
        //label36
        //
        label36.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        label36.Location = new Point(600, 97);
        label36.Name = "label36";
        label36.Size = new Size(149, 23);
        label36.TabIndex = 18;
        label36.Text = "تخفیف";
        label36.TextAlign = ContentAlignment.MiddleLeft;
        //
        //txtTotalPrice
        //
        txtTotalPrice.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        txtTotalPrice.Location = new Point(278, 68);
        txtTotalPrice.Name = "txtTotalPrice";
        txtTotalPrice.ReadOnly = true;
        txtTotalPrice.Size = new Size(316, 23);
        txtTotalPrice.TabIndex = 7;
        txtTotalPrice.TabStop = false;
        //
        //label35
        //
        label35.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        label35.Location = new Point(600, 68);
        label35.Name = "label35";
        label35.Size = new Size(149, 23);
        label35.TabIndex = 16;
        label35.Text = "جمع مبلغ";
        label35.TextAlign = ContentAlignment.MiddleLeft;
        //
        //txtUnitPrice
        //
        txtUnitPrice.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        txtUnitPrice.Location = new Point(11, 39);
        txtUnitPrice.Name = "txtUnitPrice";
        txtUnitPrice.ReadOnly = true;
        txtUnitPrice.Size = new Size(583, 23);
        txtUnitPrice.TabIndex = 6;
        txtUnitPrice.TabStop = false;
        //
        //label34
        //
        label34.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        label34.Location = new Point(600, 39);
        label34.Name = "label34";
        label34.Size = new Size(149, 23);
        label34.TabIndex = 14;
        label34.Text = "بهای واحد";
        label34.TextAlign = ContentAlignment.MiddleLeft;
        //
        //txtCM_MeasureUnit_ID_N
        //
        txtCM_MeasureUnit_ID_N.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        txtCM_MeasureUnit_ID_N.Location = new Point(11, 10);
        txtCM_MeasureUnit_ID_N.Name = "txtCM_MeasureUnit_ID_N";
        txtCM_MeasureUnit_ID_N.ReadOnly = true;
        txtCM_MeasureUnit_ID_N.Size = new Size(416, 23);
        txtCM_MeasureUnit_ID_N.TabIndex = 5;
        txtCM_MeasureUnit_ID_N.TabStop = false;
        //
        //label5
        //
        label5.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        label5.Location = new Point(600, 10);
        label5.Name = "label5";
        label5.Size = new Size(149, 23);
        label5.TabIndex = 12;
        label5.Text = "مقدار";
        label5.TextAlign = ContentAlignment.MiddleLeft;
        //
        //tabPage_General
        //
        tabPage_General.Controls.Add(label52);
        tabPage_General.Controls.Add(txtTaxPayer_bsrn);
        tabPage_General.Controls.Add(lblTaxPayer_tsstam);
        tabPage_General.Controls.Add(lblTaxPayer_vop);
        tabPage_General.Controls.Add(label47);
        tabPage_General.Controls.Add(txtTaxPayer_vop);
        tabPage_General.Controls.Add(lblTaxPayer_cop);
        tabPage_General.Controls.Add(label49);
        tabPage_General.Controls.Add(txtTaxPayer_cop);
        tabPage_General.Controls.Add(lblTaxPayer_olam);
        tabPage_General.Controls.Add(label12);
        tabPage_General.Controls.Add(txtTaxPayer_olam);
        tabPage_General.Controls.Add(lblTaxPayer_olr);
        tabPage_General.Controls.Add(label14);
        tabPage_General.Controls.Add(txtTaxPayer_olr);
        tabPage_General.Controls.Add(lblTaxPayer_odam);
        tabPage_General.Controls.Add(label40);
        tabPage_General.Controls.Add(txtTaxPayer_odam);
        tabPage_General.Controls.Add(lblTaxPayer_odr);
        tabPage_General.Controls.Add(label3);
        tabPage_General.Controls.Add(txtTaxPayer_odr);
        tabPage_General.Controls.Add(button1);
        tabPage_General.Controls.Add(btnSelectGN_Currencies);
        tabPage_General.Controls.Add(lblTaxPayer_cfee);
        tabPage_General.Controls.Add(lblTaxPayer_exr);
        tabPage_General.Controls.Add(label23);
        tabPage_General.Controls.Add(txtTaxPayer_cfee);
        tabPage_General.Controls.Add(label22);
        tabPage_General.Controls.Add(txtTaxPayer_exr);
        tabPage_General.Controls.Add(label10);
        tabPage_General.Controls.Add(label9);
        tabPage_General.Controls.Add(txtTaxPayer_odt);
        tabPage_General.Controls.Add(txtTaxPayer_olt);
        tabPage_General.Controls.Add(txtGN_Currencies_ID_N);
        tabPage_General.Controls.Add(label7);
        tabPage_General.Location = new Point(4, 25);
        tabPage_General.Name = "tabPage_General";
        tabPage_General.Padding = new Padding(3);
        tabPage_General.Size = new Size(752, 419);
        tabPage_General.TabIndex = 0;
        tabPage_General.Text = "اطلاعات تکمیلی";
        tabPage_General.UseVisualStyleBackColor = true;
        //
        //label52
        //
        label52.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        label52.Location = new Point(511, 329);
        label52.Name = "label52";
        label52.Size = new Size(235, 23);
        label52.TabIndex = 738;
        label52.Text = "شناسه یکتای ثبت قرارداد حق العمل کاری";
        label52.TextAlign = ContentAlignment.MiddleLeft;
        //
        //txtTaxPayer_bsrn
        //
        txtTaxPayer_bsrn.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        txtTaxPayer_bsrn.Location = new Point(315, 329);
        txtTaxPayer_bsrn.Name = "txtTaxPayer_bsrn";
        txtTaxPayer_bsrn.RightToLeft = RightToLeft.No;
        txtTaxPayer_bsrn.Size = new Size(190, 23);
        txtTaxPayer_bsrn.TabIndex = 114;
        //
        //lblTaxPayer_tsstam
        //
        lblTaxPayer_tsstam.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        lblTaxPayer_tsstam.Location = new Point(7, 382);
        lblTaxPayer_tsstam.Name = "lblTaxPayer_tsstam";
        lblTaxPayer_tsstam.Size = new Size(75, 23);
        lblTaxPayer_tsstam.TabIndex = 736;
        lblTaxPayer_tsstam.TextAlign = ContentAlignment.MiddleLeft;
        lblTaxPayer_tsstam.Visible = false;
        //
        //lblTaxPayer_vop
        //
        lblTaxPayer_vop.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        lblTaxPayer_vop.Location = new Point(6, 300);
        lblTaxPayer_vop.Name = "lblTaxPayer_vop";
        lblTaxPayer_vop.Size = new Size(303, 23);
        lblTaxPayer_vop.TabIndex = 733;
        lblTaxPayer_vop.TextAlign = ContentAlignment.MiddleLeft;
        //
        //label47
        //
        label47.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        label47.Location = new Point(511, 300);
        label47.Name = "label47";
        label47.Size = new Size(235, 23);
        label47.TabIndex = 732;
        label47.Text = "سهم مالیات بر ارزش افزوده از پرداخت";
        label47.TextAlign = ContentAlignment.MiddleLeft;
        //
        //txtTaxPayer_vop
        //
        txtTaxPayer_vop.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        txtTaxPayer_vop.Location = new Point(315, 300);
        txtTaxPayer_vop.Name = "txtTaxPayer_vop";
        txtTaxPayer_vop.ReadOnly = true;
        txtTaxPayer_vop.RightToLeft = RightToLeft.No;
        txtTaxPayer_vop.Size = new Size(190, 23);
        txtTaxPayer_vop.TabIndex = 112;
        txtTaxPayer_vop.TabStop = false;
        txtTaxPayer_vop.TextChanged += new EventHandler(txtTaxPayer_vop_TextChanged);
        //
        //lblTaxPayer_cop
        //
        lblTaxPayer_cop.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        lblTaxPayer_cop.Location = new Point(6, 271);
        lblTaxPayer_cop.Name = "lblTaxPayer_cop";
        lblTaxPayer_cop.Size = new Size(303, 23);
        lblTaxPayer_cop.TabIndex = 730;
        lblTaxPayer_cop.TextAlign = ContentAlignment.MiddleLeft;
        //
        //label49
        //
        label49.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        label49.Location = new Point(511, 271);
        label49.Name = "label49";
        label49.Size = new Size(235, 23);
        label49.TabIndex = 729;
        label49.Text = "سهم نقدی از پرداخت";
        label49.TextAlign = ContentAlignment.MiddleLeft;
        //
        //txtTaxPayer_cop
        //
        txtTaxPayer_cop.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        txtTaxPayer_cop.Location = new Point(315, 271);
        txtTaxPayer_cop.Name = "txtTaxPayer_cop";
        txtTaxPayer_cop.ReadOnly = true;
        txtTaxPayer_cop.RightToLeft = RightToLeft.No;
        txtTaxPayer_cop.Size = new Size(190, 23);
        txtTaxPayer_cop.TabIndex = 111;
        txtTaxPayer_cop.TabStop = false;
        txtTaxPayer_cop.TextChanged += new EventHandler(txtTaxPayer_cop_TextChanged);
        //
        //lblTaxPayer_olam
        //
        lblTaxPayer_olam.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        lblTaxPayer_olam.Location = new Point(6, 242);
        lblTaxPayer_olam.Name = "lblTaxPayer_olam";
        lblTaxPayer_olam.Size = new Size(303, 23);
        lblTaxPayer_olam.TabIndex = 727;
        lblTaxPayer_olam.TextAlign = ContentAlignment.MiddleLeft;
        //
        //label12
        //
        label12.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        label12.Location = new Point(511, 242);
        label12.Name = "label12";
        label12.Size = new Size(235, 23);
        label12.TabIndex = 726;
        label12.Text = "مبلغ سایر وجوه قانونی";
        label12.TextAlign = ContentAlignment.MiddleLeft;
        //
        //txtTaxPayer_olam
        //
        txtTaxPayer_olam.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        txtTaxPayer_olam.Location = new Point(315, 242);
        txtTaxPayer_olam.Name = "txtTaxPayer_olam";
        txtTaxPayer_olam.RightToLeft = RightToLeft.No;
        txtTaxPayer_olam.Size = new Size(190, 23);
        txtTaxPayer_olam.TabIndex = 110;
        txtTaxPayer_olam.TextChanged += new EventHandler(txtTaxPayer_olam_TextChanged);
        //
        //lblTaxPayer_olr
        //
        lblTaxPayer_olr.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        lblTaxPayer_olr.Location = new Point(6, 213);
        lblTaxPayer_olr.Name = "lblTaxPayer_olr";
        lblTaxPayer_olr.Size = new Size(303, 23);
        lblTaxPayer_olr.TabIndex = 724;
        lblTaxPayer_olr.TextAlign = ContentAlignment.MiddleLeft;
        //
        //label14
        //
        label14.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        label14.Location = new Point(511, 213);
        label14.Name = "label14";
        label14.Size = new Size(235, 23);
        label14.TabIndex = 723;
        label14.Text = "نرخ سایر وجوه قانونی";
        label14.TextAlign = ContentAlignment.MiddleLeft;
        //
        //txtTaxPayer_olr
        //
        txtTaxPayer_olr.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        txtTaxPayer_olr.Location = new Point(315, 213);
        txtTaxPayer_olr.Name = "txtTaxPayer_olr";
        txtTaxPayer_olr.RightToLeft = RightToLeft.No;
        txtTaxPayer_olr.Size = new Size(190, 23);
        txtTaxPayer_olr.TabIndex = 109;
        txtTaxPayer_olr.TextChanged += new EventHandler(txtTaxPayer_olr_TextChanged);
        //
        //lblTaxPayer_odam
        //
        lblTaxPayer_odam.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        lblTaxPayer_odam.Location = new Point(6, 153);
        lblTaxPayer_odam.Name = "lblTaxPayer_odam";
        lblTaxPayer_odam.Size = new Size(303, 23);
        lblTaxPayer_odam.TabIndex = 721;
        lblTaxPayer_odam.TextAlign = ContentAlignment.MiddleLeft;
        //
        //label40
        //
        label40.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        label40.Location = new Point(511, 153);
        label40.Name = "label40";
        label40.Size = new Size(235, 23);
        label40.TabIndex = 720;
        label40.Text = "مبلغ سایر مالیات و عوارض";
        label40.TextAlign = ContentAlignment.MiddleLeft;
        //
        //txtTaxPayer_odam
        //
        txtTaxPayer_odam.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        txtTaxPayer_odam.Location = new Point(315, 153);
        txtTaxPayer_odam.Name = "txtTaxPayer_odam";
        txtTaxPayer_odam.RightToLeft = RightToLeft.No;
        txtTaxPayer_odam.Size = new Size(190, 23);
        txtTaxPayer_odam.TabIndex = 107;
        txtTaxPayer_odam.TextChanged += new EventHandler(txtTaxPayer_odam_TextChanged);
        //
        //lblTaxPayer_odr
        //
        lblTaxPayer_odr.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        lblTaxPayer_odr.Location = new Point(6, 124);
        lblTaxPayer_odr.Name = "lblTaxPayer_odr";
        lblTaxPayer_odr.Size = new Size(303, 23);
        lblTaxPayer_odr.TabIndex = 718;
        lblTaxPayer_odr.TextAlign = ContentAlignment.MiddleLeft;
        //
        //label3
        //
        label3.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        label3.Location = new Point(511, 124);
        label3.Name = "label3";
        label3.Size = new Size(235, 23);
        label3.TabIndex = 717;
        label3.Text = "نرخ سایر مالیات و عوارض";
        label3.TextAlign = ContentAlignment.MiddleLeft;
        //
        //txtTaxPayer_odr
        //
        txtTaxPayer_odr.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        txtTaxPayer_odr.Location = new Point(315, 124);
        txtTaxPayer_odr.Name = "txtTaxPayer_odr";
        txtTaxPayer_odr.RightToLeft = RightToLeft.No;
        txtTaxPayer_odr.Size = new Size(190, 23);
        txtTaxPayer_odr.TabIndex = 106;
        txtTaxPayer_odr.TextChanged += new EventHandler(txtTaxPayer_odr_TextChanged);
        //
        //button1
        //
        button1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        button1.Image = Properties.Resources.delete21;
        button1.Location = new Point(442, 8);
        button1.Name = "button1";
        button1.Size = new Size(31, 24);
        button1.TabIndex = 101;
        toolTip1.SetToolTip(button1, "لغو انتخاب ارز");
        button1.UseVisualStyleBackColor = true;
        button1.Click += new EventHandler(button1_Click);
        //
        //btnSelectGN_Currencies
        //
        btnSelectGN_Currencies.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        btnSelectGN_Currencies.Location = new Point(474, 8);
        btnSelectGN_Currencies.Name = "btnSelectGN_Currencies";
        btnSelectGN_Currencies.Size = new Size(31, 23);
        btnSelectGN_Currencies.TabIndex = 100;
        btnSelectGN_Currencies.Text = "...";
        toolTip1.SetToolTip(btnSelectGN_Currencies, "انتخاب ارز");
        btnSelectGN_Currencies.UseVisualStyleBackColor = true;
        btnSelectGN_Currencies.Click += new EventHandler(btnSelectGN_Currencies_Click);
        //
        //lblTaxPayer_cfee
        //
        lblTaxPayer_cfee.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        lblTaxPayer_cfee.Location = new Point(6, 37);
        lblTaxPayer_cfee.Name = "lblTaxPayer_cfee";
        lblTaxPayer_cfee.Size = new Size(303, 23);
        lblTaxPayer_cfee.TabIndex = 711;
        lblTaxPayer_cfee.TextAlign = ContentAlignment.MiddleLeft;
        //
        //lblTaxPayer_exr
        //
        lblTaxPayer_exr.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        lblTaxPayer_exr.Location = new Point(6, 66);
        lblTaxPayer_exr.Name = "lblTaxPayer_exr";
        lblTaxPayer_exr.Size = new Size(303, 23);
        lblTaxPayer_exr.TabIndex = 710;
        lblTaxPayer_exr.TextAlign = ContentAlignment.MiddleLeft;
        //
        //label23
        //
        label23.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        label23.Location = new Point(511, 37);
        label23.Name = "label23";
        label23.Size = new Size(235, 23);
        label23.TabIndex = 31;
        label23.Text = "میزان ارز";
        label23.TextAlign = ContentAlignment.MiddleLeft;
        //
        //txtTaxPayer_cfee
        //
        txtTaxPayer_cfee.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        txtTaxPayer_cfee.Location = new Point(315, 37);
        txtTaxPayer_cfee.Name = "txtTaxPayer_cfee";
        txtTaxPayer_cfee.RightToLeft = RightToLeft.No;
        txtTaxPayer_cfee.Size = new Size(190, 23);
        txtTaxPayer_cfee.TabIndex = 103;
        txtTaxPayer_cfee.TextChanged += new EventHandler(txtTaxPayer_cfee_TextChanged);
        //
        //label22
        //
        label22.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        label22.Location = new Point(511, 66);
        label22.Name = "label22";
        label22.Size = new Size(235, 23);
        label22.TabIndex = 29;
        label22.Text = "نرخ برابری ارز با ریال";
        label22.TextAlign = ContentAlignment.MiddleLeft;
        //
        //txtTaxPayer_exr
        //
        txtTaxPayer_exr.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        txtTaxPayer_exr.Location = new Point(315, 66);
        txtTaxPayer_exr.Name = "txtTaxPayer_exr";
        txtTaxPayer_exr.RightToLeft = RightToLeft.No;
        txtTaxPayer_exr.Size = new Size(190, 23);
        txtTaxPayer_exr.TabIndex = 104;
        txtTaxPayer_exr.TextChanged += new EventHandler(txtTaxPayer_exr_TextChanged);
        //
        //label10
        //
        label10.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        label10.Location = new Point(511, 184);
        label10.Name = "label10";
        label10.Size = new Size(235, 23);
        label10.TabIndex = 15;
        label10.Text = "موضوع سایر وجوه قانونی";
        label10.TextAlign = ContentAlignment.MiddleLeft;
        //
        //label9
        //
        label9.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        label9.Location = new Point(511, 95);
        label9.Name = "label9";
        label9.Size = new Size(235, 23);
        label9.TabIndex = 14;
        label9.Text = "موضوع سایر مالیات و عوارض";
        label9.TextAlign = ContentAlignment.MiddleLeft;
        //
        //txtTaxPayer_odt
        //
        txtTaxPayer_odt.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        txtTaxPayer_odt.Location = new Point(6, 95);
        txtTaxPayer_odt.Name = "txtTaxPayer_odt";
        txtTaxPayer_odt.RightToLeft = RightToLeft.No;
        txtTaxPayer_odt.Size = new Size(499, 23);
        txtTaxPayer_odt.TabIndex = 105;
        txtTaxPayer_odt.TextAlign = HorizontalAlignment.Right;
        //
        //txtGN_Currencies_ID_N
        //
        txtGN_Currencies_ID_N.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        txtGN_Currencies_ID_N.Location = new Point(91, 8);
        txtGN_Currencies_ID_N.Name = "txtGN_Currencies_ID_N";
        txtGN_Currencies_ID_N.ReadOnly = true;
        txtGN_Currencies_ID_N.Size = new Size(350, 23);
        txtGN_Currencies_ID_N.TabIndex = 102;
        txtGN_Currencies_ID_N.TabStop = false;
        //
        //label7
        //
        label7.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        label7.Location = new Point(511, 8);
        label7.Name = "label7";
        label7.Size = new Size(235, 23);
        label7.TabIndex = 9;
        label7.Text = "انتخاب ارز";
        label7.TextAlign = ContentAlignment.MiddleLeft;
        //
        //tabPage_inp_1
        //
        tabPage_inp_1.Location = new Point(4, 25);
        tabPage_inp_1.Name = "tabPage_inp_1";
        tabPage_inp_1.Padding = new Padding(3);
        tabPage_inp_1.Size = new Size(752, 419);
        tabPage_inp_1.TabIndex = 1;
        tabPage_inp_1.Text = "الگوی فروش";
        tabPage_inp_1.UseVisualStyleBackColor = true;
        //
        //tabPage_inp_2
        //
        tabPage_inp_2.Location = new Point(4, 25);
        tabPage_inp_2.Name = "tabPage_inp_2";
        tabPage_inp_2.Size = new Size(752, 419);
        tabPage_inp_2.TabIndex = 2;
        tabPage_inp_2.Text = "الگوی فروش ارزی";
        tabPage_inp_2.UseVisualStyleBackColor = true;
        //
        //tabPage_inp_3
        //
        tabPage_inp_3.Controls.Add(lblTaxPayer_tcpbs);
        tabPage_inp_3.Controls.Add(label43);
        tabPage_inp_3.Controls.Add(txtTaxPayer_tcpbs);
        tabPage_inp_3.Controls.Add(lblTaxPayer_bros);
        tabPage_inp_3.Controls.Add(label45);
        tabPage_inp_3.Controls.Add(txtTaxPayer_bros);
        tabPage_inp_3.Controls.Add(lblTaxPayer_spro);
        tabPage_inp_3.Controls.Add(label24);
        tabPage_inp_3.Controls.Add(txtTaxPayer_spro);
        tabPage_inp_3.Controls.Add(lblTaxPayer_consfee);
        tabPage_inp_3.Controls.Add(label41);
        tabPage_inp_3.Controls.Add(txtTaxPayer_consfee);
        tabPage_inp_3.Location = new Point(4, 25);
        tabPage_inp_3.Name = "tabPage_inp_3";
        tabPage_inp_3.Size = new Size(752, 419);
        tabPage_inp_3.TabIndex = 3;
        tabPage_inp_3.Text = "الگوی طلا، جواهر و پلاتین";
        tabPage_inp_3.UseVisualStyleBackColor = true;
        //
        //lblTaxPayer_tcpbs
        //
        lblTaxPayer_tcpbs.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        lblTaxPayer_tcpbs.Location = new Point(9, 95);
        lblTaxPayer_tcpbs.Name = "lblTaxPayer_tcpbs";
        lblTaxPayer_tcpbs.Size = new Size(351, 23);
        lblTaxPayer_tcpbs.TabIndex = 739;
        lblTaxPayer_tcpbs.TextAlign = ContentAlignment.MiddleLeft;
        //
        //label43
        //
        label43.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        label43.Location = new Point(558, 95);
        label43.Name = "label43";
        label43.Size = new Size(191, 23);
        label43.TabIndex = 738;
        label43.Text = "جمع کل اجرت، حق العمل و سود";
        label43.TextAlign = ContentAlignment.MiddleLeft;
        //
        //txtTaxPayer_tcpbs
        //
        txtTaxPayer_tcpbs.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        txtTaxPayer_tcpbs.Location = new Point(366, 95);
        txtTaxPayer_tcpbs.Name = "txtTaxPayer_tcpbs";
        txtTaxPayer_tcpbs.ReadOnly = true;
        txtTaxPayer_tcpbs.RightToLeft = RightToLeft.No;
        txtTaxPayer_tcpbs.Size = new Size(190, 23);
        txtTaxPayer_tcpbs.TabIndex = 203;
        txtTaxPayer_tcpbs.TabStop = false;
        txtTaxPayer_tcpbs.TextChanged += new EventHandler(txtTaxPayer_tcpbs_TextChanged);
        //
        //lblTaxPayer_bros
        //
        lblTaxPayer_bros.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        lblTaxPayer_bros.Location = new Point(9, 66);
        lblTaxPayer_bros.Name = "lblTaxPayer_bros";
        lblTaxPayer_bros.Size = new Size(351, 23);
        lblTaxPayer_bros.TabIndex = 736;
        lblTaxPayer_bros.TextAlign = ContentAlignment.MiddleLeft;
        //
        //label45
        //
        label45.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        label45.Location = new Point(562, 66);
        label45.Name = "label45";
        label45.Size = new Size(187, 23);
        label45.TabIndex = 735;
        label45.Text = "حق العمل";
        label45.TextAlign = ContentAlignment.MiddleLeft;
        //
        //txtTaxPayer_bros
        //
        txtTaxPayer_bros.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        txtTaxPayer_bros.Location = new Point(366, 66);
        txtTaxPayer_bros.Name = "txtTaxPayer_bros";
        txtTaxPayer_bros.RightToLeft = RightToLeft.No;
        txtTaxPayer_bros.Size = new Size(190, 23);
        txtTaxPayer_bros.TabIndex = 202;
        txtTaxPayer_bros.TextChanged += new EventHandler(txtTaxPayer_bros_TextChanged);
        //
        //lblTaxPayer_spro
        //
        lblTaxPayer_spro.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        lblTaxPayer_spro.Location = new Point(9, 37);
        lblTaxPayer_spro.Name = "lblTaxPayer_spro";
        lblTaxPayer_spro.Size = new Size(351, 23);
        lblTaxPayer_spro.TabIndex = 733;
        lblTaxPayer_spro.TextAlign = ContentAlignment.MiddleLeft;
        //
        //label24
        //
        label24.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        label24.Location = new Point(562, 37);
        label24.Name = "label24";
        label24.Size = new Size(187, 23);
        label24.TabIndex = 732;
        label24.Text = "سود فروشنده";
        label24.TextAlign = ContentAlignment.MiddleLeft;
        //
        //txtTaxPayer_spro
        //
        txtTaxPayer_spro.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        txtTaxPayer_spro.Location = new Point(366, 37);
        txtTaxPayer_spro.Name = "txtTaxPayer_spro";
        txtTaxPayer_spro.RightToLeft = RightToLeft.No;
        txtTaxPayer_spro.Size = new Size(190, 23);
        txtTaxPayer_spro.TabIndex = 201;
        txtTaxPayer_spro.TextChanged += new EventHandler(txtTaxPayer_spro_TextChanged);
        //
        //lblTaxPayer_consfee
        //
        lblTaxPayer_consfee.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        lblTaxPayer_consfee.Location = new Point(9, 8);
        lblTaxPayer_consfee.Name = "lblTaxPayer_consfee";
        lblTaxPayer_consfee.Size = new Size(351, 23);
        lblTaxPayer_consfee.TabIndex = 730;
        lblTaxPayer_consfee.TextAlign = ContentAlignment.MiddleLeft;
        //
        //label41
        //
        label41.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        label41.Location = new Point(562, 8);
        label41.Name = "label41";
        label41.Size = new Size(187, 23);
        label41.TabIndex = 729;
        label41.Text = "اجرت ساخت";
        label41.TextAlign = ContentAlignment.MiddleLeft;
        //
        //txtTaxPayer_consfee
        //
        txtTaxPayer_consfee.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        txtTaxPayer_consfee.Location = new Point(366, 8);
        txtTaxPayer_consfee.Name = "txtTaxPayer_consfee";
        txtTaxPayer_consfee.RightToLeft = RightToLeft.No;
        txtTaxPayer_consfee.Size = new Size(190, 23);
        txtTaxPayer_consfee.TabIndex = 200;
        txtTaxPayer_consfee.TextChanged += new EventHandler(txtTaxPayer_consfee_TextChanged);
        //
        //tabPage_inp_4
        //
        tabPage_inp_4.Location = new Point(4, 25);
        tabPage_inp_4.Name = "tabPage_inp_4";
        tabPage_inp_4.Size = new Size(752, 419);
        tabPage_inp_4.TabIndex = 4;
        tabPage_inp_4.Text = "الگوی قرارداد پیمانکاری";
        tabPage_inp_4.UseVisualStyleBackColor = true;
        //
        //tabPage_inp_5
        //
        tabPage_inp_5.Location = new Point(4, 25);
        tabPage_inp_5.Name = "tabPage_inp_5";
        tabPage_inp_5.Size = new Size(752, 419);
        tabPage_inp_5.TabIndex = 5;
        tabPage_inp_5.Text = "الگوی قبوض خدماتی";
        tabPage_inp_5.UseVisualStyleBackColor = true;
        //
        //tabPage_inp_6
        //
        tabPage_inp_6.Location = new Point(4, 25);
        tabPage_inp_6.Name = "tabPage_inp_6";
        tabPage_inp_6.Size = new Size(752, 419);
        tabPage_inp_6.TabIndex = 6;
        tabPage_inp_6.Text = "الگوی بلیط هواپیما";
        tabPage_inp_6.UseVisualStyleBackColor = true;
        //
        //tabPage_inp_7
        //
        tabPage_inp_7.Controls.Add(lblTaxPayer_sscv);
        tabPage_inp_7.Controls.Add(lblTaxPayer_nw);
        tabPage_inp_7.Controls.Add(lblTaxPayer_ssrv);
        tabPage_inp_7.Controls.Add(label18);
        tabPage_inp_7.Controls.Add(txtTaxPayer_sscv);
        tabPage_inp_7.Controls.Add(label17);
        tabPage_inp_7.Controls.Add(txtTaxPayer_ssrv);
        tabPage_inp_7.Controls.Add(label16);
        tabPage_inp_7.Controls.Add(txtTaxPayer_nw);
        tabPage_inp_7.Location = new Point(4, 25);
        tabPage_inp_7.Name = "tabPage_inp_7";
        tabPage_inp_7.Size = new Size(752, 419);
        tabPage_inp_7.TabIndex = 7;
        tabPage_inp_7.Text = "الگوی صادرات";
        tabPage_inp_7.UseVisualStyleBackColor = true;
        //
        //lblTaxPayer_sscv
        //
        lblTaxPayer_sscv.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        lblTaxPayer_sscv.Location = new Point(3, 66);
        lblTaxPayer_sscv.Name = "lblTaxPayer_sscv";
        lblTaxPayer_sscv.Size = new Size(434, 23);
        lblTaxPayer_sscv.TabIndex = 607;
        lblTaxPayer_sscv.TextAlign = ContentAlignment.MiddleLeft;
        //
        //lblTaxPayer_nw
        //
        lblTaxPayer_nw.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        lblTaxPayer_nw.Location = new Point(3, 8);
        lblTaxPayer_nw.Name = "lblTaxPayer_nw";
        lblTaxPayer_nw.Size = new Size(434, 23);
        lblTaxPayer_nw.TabIndex = 606;
        lblTaxPayer_nw.TextAlign = ContentAlignment.MiddleLeft;
        //
        //lblTaxPayer_ssrv
        //
        lblTaxPayer_ssrv.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        lblTaxPayer_ssrv.Location = new Point(3, 37);
        lblTaxPayer_ssrv.Name = "lblTaxPayer_ssrv";
        lblTaxPayer_ssrv.Size = new Size(434, 23);
        lblTaxPayer_ssrv.TabIndex = 605;
        lblTaxPayer_ssrv.TextAlign = ContentAlignment.MiddleLeft;
        //
        //label18
        //
        label18.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        label18.Location = new Point(639, 66);
        label18.Name = "label18";
        label18.Size = new Size(103, 23);
        label18.TabIndex = 32;
        label18.Text = "ارزش ارزی کالا";
        label18.TextAlign = ContentAlignment.MiddleLeft;
        //
        //txtTaxPayer_sscv
        //
        txtTaxPayer_sscv.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        txtTaxPayer_sscv.Location = new Point(443, 66);
        txtTaxPayer_sscv.Name = "txtTaxPayer_sscv";
        txtTaxPayer_sscv.RightToLeft = RightToLeft.No;
        txtTaxPayer_sscv.Size = new Size(190, 23);
        txtTaxPayer_sscv.TabIndex = 302;
        txtTaxPayer_sscv.TextChanged += new EventHandler(txtTaxPayer_sscv_TextChanged);
        //
        //label17
        //
        label17.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        label17.Location = new Point(639, 37);
        label17.Name = "label17";
        label17.Size = new Size(103, 23);
        label17.TabIndex = 30;
        label17.Text = "ارزش ریالی کالا";
        label17.TextAlign = ContentAlignment.MiddleLeft;
        //
        //txtTaxPayer_ssrv
        //
        txtTaxPayer_ssrv.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        txtTaxPayer_ssrv.Location = new Point(443, 37);
        txtTaxPayer_ssrv.Name = "txtTaxPayer_ssrv";
        txtTaxPayer_ssrv.RightToLeft = RightToLeft.No;
        txtTaxPayer_ssrv.Size = new Size(190, 23);
        txtTaxPayer_ssrv.TabIndex = 301;
        txtTaxPayer_ssrv.TextChanged += new EventHandler(txtTaxPayer_ssrv_TextChanged);
        //
        //label16
        //
        label16.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        label16.Location = new Point(639, 8);
        label16.Name = "label16";
        label16.Size = new Size(103, 23);
        label16.TabIndex = 28;
        label16.Text = "وزن خالص";
        label16.TextAlign = ContentAlignment.MiddleLeft;
        //
        //txtTaxPayer_nw
        //
        txtTaxPayer_nw.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        txtTaxPayer_nw.Location = new Point(443, 8);
        txtTaxPayer_nw.Name = "txtTaxPayer_nw";
        txtTaxPayer_nw.RightToLeft = RightToLeft.No;
        txtTaxPayer_nw.Size = new Size(190, 23);
        txtTaxPayer_nw.TabIndex = 300;
        txtTaxPayer_nw.TextChanged += new EventHandler(txtTaxPayer_nw_TextChanged);
        //
        //tabPage_Payment
        //
        tabPage_Payment.Location = new Point(4, 25);
        tabPage_Payment.Name = "tabPage_Payment";
        tabPage_Payment.Size = new Size(752, 419);
        tabPage_Payment.TabIndex = 8;
        tabPage_Payment.Text = "اطلاعات پرداخت";
        tabPage_Payment.UseVisualStyleBackColor = true;
        //
        //txtCM_Good_ID_N
        //
        txtCM_Good_ID_N.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        txtCM_Good_ID_N.Location = new Point(12, 41);
        txtCM_Good_ID_N.Name = "txtCM_Good_ID_N";
        txtCM_Good_ID_N.ReadOnly = true;
        txtCM_Good_ID_N.Size = new Size(649, 23);
        txtCM_Good_ID_N.TabIndex = 2;
        txtCM_Good_ID_N.TabStop = false;
        //
        //label4
        //
        label4.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        label4.Location = new Point(667, 41);
        label4.Name = "label4";
        label4.Size = new Size(105, 23);
        label4.TabIndex = 10;
        label4.Text = "نام کالا";
        label4.TextAlign = ContentAlignment.MiddleLeft;
        //
        //label6
        //
        label6.Location = new Point(208, 12);
        label6.Name = "label6";
        label6.Size = new Size(168, 23);
        label6.TabIndex = 6;
        label6.Text = "شماره منحصر به فرد مالیاتی";
        label6.TextAlign = ContentAlignment.MiddleLeft;
        //
        //btnTest
        //
        btnTest.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        btnTest.Location = new Point(337, 524);
        btnTest.Name = "btnTest";
        btnTest.Size = new Size(75, 25);
        btnTest.TabIndex = 16;
        btnTest.Text = "تست";
        btnTest.UseVisualStyleBackColor = true;
        btnTest.Visible = false;
        btnTest.Click += new EventHandler(btnTest_Click);
        //
        //FrmEditInvoiceD
        //
        AutoScaleDimensions = new SizeF(7.0f, 16.0f);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(784, 561);
        Controls.Add(btnTest);
        Controls.Add(tabControl1);
        Controls.Add(btnExit);
        Controls.Add(btnSave);
        Controls.Add(txtInvoiceInfo);
        Controls.Add(label1);
        Controls.Add(txtTaxPayer_taxid);
        Controls.Add(label6);
        Controls.Add(label4);
        Controls.Add(txtCM_Good_ID_N);
        Font = new Font("Tahoma", 9.75f, FontStyle.Regular, GraphicsUnit.Point);
        KeyPreview = true;
        Name = "FrmEditInvoiceD";
        RightToLeft = RightToLeft.Yes;
        Text = "ویرایش اطلاعات اقلام فاکتور";
        this.Load += new EventHandler(FrmEditGN_AppSetting_Load);
        this.KeyDown += new KeyEventHandler(FrmEditInvoice_KeyDown);
        tabControl1.ResumeLayout(false);
        tabPage_RowInfo.ResumeLayout(false);
        tabPage_RowInfo.PerformLayout();
        tabPage_General.ResumeLayout(false);
        tabPage_General.PerformLayout();
        tabPage_inp_3.ResumeLayout(false);
        tabPage_inp_3.PerformLayout();
        tabPage_inp_7.ResumeLayout(false);
        tabPage_inp_7.PerformLayout();
        ResumeLayout(false);
        PerformLayout();
    }
    /// <summary>
    /// At load the pages inp_1, inp_2, inp_4, inp_5, inp_6 and Payment are removed, so only
    /// RowInfo, General, inp_3 and inp_7 are shown.
    /// </summary>
    private TabControl tabControl1;
    private TabPage tabPage_General;
    private TabPage tabPage_inp_1;
    private TabPage tabPage_inp_2;
    private TabPage tabPage_inp_3;
    private TabPage tabPage_inp_4;
    private TabPage tabPage_inp_5;
    private TabPage tabPage_inp_6;
    private TabPage tabPage_inp_7;
    private Label label6;
    /// <summary>
    /// Display only; the currency actually saved is the id held in GN_Currencies_ID_.
    /// </summary>
    private TextBox txtGN_Currencies_ID_N;
    private Label label7;
    private Label label9;
    /// <summary>
    /// Free text, saved as typed; limited to 255 characters at load.
    /// </summary>
    private TextBox txtTaxPayer_odt;
    private Label label10;
    private Label label18;
    private TextBox txtTaxPayer_sscv;
    private Label label17;
    private TextBox txtTaxPayer_ssrv;
    private Label label16;
    private TextBox txtTaxPayer_nw;
    private Label label23;
    /// <summary>
    /// Not reformatted in place; its handler writes a formatted copy into lblTaxPayer_cfee, so the
    /// box keeps the raw text the user types.
    /// </summary>
    private TextBox txtTaxPayer_cfee;
    private Label label22;
    private TextBox txtTaxPayer_exr;
    private TabPage tabPage_Payment;
    private Label lblTaxPayer_ssrv;
    private Label lblTaxPayer_sscv;
    /// <summary>
    /// Shows a formatted copy of txtTaxPayer_nw, written by that box's TextChanged handler.
    /// </summary>
    private Label lblTaxPayer_nw;
    private Label lblTaxPayer_cfee;
    private Label lblTaxPayer_exr;
    private Button btnTest;
    private ToolTip toolTip1;
    private TabPage tabPage_RowInfo;
    private TextBox txtCM_Good_ID_N;
    private Label label4;
    private Label label39;
    private TextBox txtPayableTot;
    private Label label38;
    private TextBox txtTaxTot;
    private Label label37;
    private TextBox txtTotalPriceAfterDiscount;
    private TextBox txtDiscountTot;
    private Label label36;
    private TextBox txtTotalPrice;
    private Label label35;
    private TextBox txtUnitPrice;
    private Label label34;
    private TextBox txtCM_MeasureUnit_ID_N;
    private Label label5;
    private TextBox txtQuantity;
    private TextBox txtDiscountPercent;
    private TextBox txtTaxPercent;
    private Button button1;
    private Button btnSelectGN_Currencies;
    private Label lblTaxPayer_odr;
    private Label label3;
    private TextBox txtTaxPayer_odr;
    private Label lblTaxPayer_odam;
    private Label label40;
    private TextBox txtTaxPayer_odam;
    private Label lblTaxPayer_olam;
    private Label label12;
    private TextBox txtTaxPayer_olam;
    private Label lblTaxPayer_olr;
    private Label label14;
    private TextBox txtTaxPayer_olr;
    private Label lblTaxPayer_tcpbs;
    private Label label43;
    /// <summary>
    /// Read-only; its value comes only from Calc_TaxPayer_tcpbs, because ShowRecordInfo never loads
    /// a tcpbs column.
    /// </summary>
    private TextBox txtTaxPayer_tcpbs;
    private Label lblTaxPayer_bros;
    private Label label45;
    private TextBox txtTaxPayer_bros;
    private Label lblTaxPayer_spro;
    private Label label24;
    private TextBox txtTaxPayer_spro;
    private Label lblTaxPayer_consfee;
    private Label label41;
    private TextBox txtTaxPayer_consfee;
    private Label lblTaxPayer_tsstam;
    private Label lblTaxPayer_vop;
    private Label label47;
    /// <summary>
    /// Read-only from the designer; it is filled only by ShowRecordInfo and becomes user-editable
    /// only if that setting is changed.
    /// </summary>
    private TextBox txtTaxPayer_vop;
    private Label lblTaxPayer_cop;
    private Label label49;
    private TextBox txtTaxPayer_cop;
    private Label label52;
    /// <summary>
    /// Checked with IsNumberString rather than Is_Numeric and saved as text; limited to 12
    /// characters at load.
    /// </summary>
    private TextBox txtTaxPayer_bsrn;
    #endregion

    /// <summary>
    /// Key of the line being edited. Every lookup, save and header-total update uses it, and the
    /// header id is found from it through Get_WhDocH_ID_By_WhDocD_ID.
    /// </summary>
    public long RowID_ = -1;
    /// <summary>
    /// Used only to scope the currency picker opened by btnSelectGN_Currencies_Click.
    /// </summary>
    public long GN_Company_ID_ = -1;
    /// <summary>
    /// Current currency choice, where -1 means none. It is set from the loaded row, from the picker
    /// or by the clear button, and is saved as it stands.
    /// </summary>
    long GN_Currencies_ID_ = -1;
    /// <summary>
    /// Only the sales and sales-return values are handled; with any other value every switch falls
    /// through, dt stays empty and no data is loaded.
    /// </summary>
    public Enums.InvoiceType InvoiceType_;
    /// <summary>
    /// Only the display-mode branch in FormLoad_Operations changes the UI; the other modes leave
    /// the form editable.
    /// </summary>
    public BriveTra.General.Enums.FormMode formMode;
    /// <summary>
    /// Optional; when null, a successful save skips the grid refresh.
    /// </summary>
    public FrmSendInvoices CalledForm;
    /// <summary>
    /// These green, read-only RowInfo boxes have no TextChanged handler wired, so ShowRecordInfo
    /// formats their values before assigning them.
    /// </summary>
    private TextBox txtTaxPayer_tsstam;
    private TextBox txtTaxPayer_vam;
    private TextBox txtTaxPayer_adis;
    private TextBox txtTaxPayer_dis;
    private TextBox txtTaxPayer_prdis;
    private Button btnDiscountTot;

    /// <summary>
    /// Wired to Load in InitializeComponent; all start-up work is in FormLoad_Operations.
    /// </summary>
    private void FrmEditGN_AppSetting_Load(object sender, EventArgs e)
    {
        FormLoad_Operations();
    }

    private void btnExit_Click(object sender, EventArgs e)
    {
        // Closes without saving; edits not yet saved are discarded.
        Close();
    }

    private void btnSave_Click(object sender, EventArgs e)
    {
        // Passing true closes the form once validation and the database update both succeed.
        SaveData(true);
    }


    private void btnSelectGN_Currencies_Click(object sender, EventArgs e)
    {
        // The picker is modal and is scoped to GN_Company_ID_.
        FrmReturn_GN_Currencies objForm = new FrmReturn_GN_Currencies();

        objForm.GN_Company_ID_ = GN_Company_ID_;

        objForm.ShowDialog();
        // The choice stays in the form's fields after it is disposed.
        objForm.Dispose();

        if (objForm.IsSelected)
        {
            // The chosen id becomes the current currency and the display box is refreshed; nothing
            // is written to the database until Save.
            GN_Currencies_ID_ = objForm.ReturnRowID;
            Show_GN_Currencies_Info();
        }
    }

    private void button1_Click(object sender, EventArgs e)
    {
        // Clears the choice locally only; the next successful save stores -1 for the line's
        // currency.
        GN_Currencies_ID_ = -1;
        txtGN_Currencies_ID_N.Text = "";
    }

    /// <summary>
    /// KeyPreview is set in InitializeComponent, so the form sees these keys before the focused box
    /// does, and the shortcuts work from any field.
    /// </summary>
    private void FrmEditInvoice_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Escape)
        {
            // PerformClick raises Click only when the button can be selected, so in display mode,
            // where btnSave is disabled, Ctrl+S does nothing.
            btnExit.PerformClick();
        }

        // Both operands are bool, so the non-short-circuit & gives the same result as && here.
        if (e.Control == true & e.KeyCode == Keys.S)
        {
            btnSave.PerformClick();
        }
    }

    private void txtTaxPayer_cfee_TextChanged(object sender, EventArgs e)
    {
        // Unlike most amount boxes, this one mirrors a formatted copy into its label instead of
        // rewriting its own text.
        lblTaxPayer_cfee.Text = Validating.ShowNumbersWithThousandSeperator(txtTaxPayer_cfee.Text);
    }

    private void txtTaxPayer_exr_TextChanged(object sender, EventArgs e)
    {
        // Only text that Is_Numeric accepts is reformatted; anything else is left exactly as typed
        // until ValidatingData rejects it.
        if (Validating.Is_Numeric(txtTaxPayer_exr.Text))
        {
            // Assigning Text raises TextChanged again whenever the formatted text differs from the
            // current text.
            txtTaxPayer_exr.Text = Validating.ShowNumbersWithThousandSeperator(txtTaxPayer_exr.Text);

            // Assigning Text puts the caret at the start, so while the user is typing it is moved
            // back to the end; during a programmatic fill the box is not focused and the caret is
            // left alone.
            if (txtTaxPayer_exr.Focused)
                txtTaxPayer_exr.SelectionStart = txtTaxPayer_exr.Text.Length;
        }
    }

    private void txtTaxPayer_odr_TextChanged(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Same reformat-in-place pattern as txtTaxPayer_exr_TextChanged.
    /// </summary>
    private void txtTaxPayer_odam_TextChanged(object sender, EventArgs e)
    {
        if (Validating.Is_Numeric(txtTaxPayer_odam.Text))
        {
            txtTaxPayer_odam.Text = Validating.ShowNumbersWithThousandSeperator(txtTaxPayer_odam.Text);

            if (txtTaxPayer_odam.Focused)
                txtTaxPayer_odam.SelectionStart = txtTaxPayer_odam.Text.Length;
        }
    }

    private void txtTaxPayer_olr_TextChanged(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Same reformat-in-place pattern as txtTaxPayer_exr_TextChanged.
    /// </summary>
    private void txtTaxPayer_olam_TextChanged(object sender, EventArgs e)
    {
        if (Validating.Is_Numeric(txtTaxPayer_olam.Text))
        {
            txtTaxPayer_olam.Text = Validating.ShowNumbersWithThousandSeperator(txtTaxPayer_olam.Text);

            if (txtTaxPayer_olam.Focused)
                txtTaxPayer_olam.SelectionStart = txtTaxPayer_olam.Text.Length;
        }
    }

    /// <summary>
    /// The box is read-only, so this formatting runs only when ShowRecordInfo fills it.
    /// </summary>
    private void txtTaxPayer_cop_TextChanged(object sender, EventArgs e)
    {
        if (Validating.Is_Numeric(txtTaxPayer_cop.Text))
        {
            txtTaxPayer_cop.Text = Validating.ShowNumbersWithThousandSeperator(txtTaxPayer_cop.Text);

            if (txtTaxPayer_cop.Focused)
                txtTaxPayer_cop.SelectionStart = txtTaxPayer_cop.Text.Length;
        }
    }

    /// <summary>
    /// The box is read-only, so this formatting runs only when ShowRecordInfo fills it.
    /// </summary>
    private void txtTaxPayer_vop_TextChanged(object sender, EventArgs e)
    {
        if (Validating.Is_Numeric(txtTaxPayer_vop.Text))
        {
            txtTaxPayer_vop.Text = Validating.ShowNumbersWithThousandSeperator(txtTaxPayer_vop.Text);

            if (txtTaxPayer_vop.Focused)
                txtTaxPayer_vop.SelectionStart = txtTaxPayer_vop.Text.Length;
        }
    }

    private void txtTaxPayer_tsstam_TextChanged(object sender, EventArgs e)
    {
        if (Validating.Is_Numeric(txtTaxPayer_tsstam.Text))
        {
            txtTaxPayer_tsstam.Text = Validating.ShowNumbersWithThousandSeperator(txtTaxPayer_tsstam.Text);

            if (txtTaxPayer_tsstam.Focused)
                txtTaxPayer_tsstam.SelectionStart = txtTaxPayer_tsstam.Text.Length;
        }
    }

    /// <summary>
    /// Formats the box like the other amounts, then recomputes the inp_3 total. The recompute runs
    /// even when the text is not numeric.
    /// </summary>
    private void txtTaxPayer_consfee_TextChanged(object sender, EventArgs e)
    {
        if (Validating.Is_Numeric(txtTaxPayer_consfee.Text))
        {
            txtTaxPayer_consfee.Text = Validating.ShowNumbersWithThousandSeperator(txtTaxPayer_consfee.Text);

            if (txtTaxPayer_consfee.Focused)
                txtTaxPayer_consfee.SelectionStart = txtTaxPayer_consfee.Text.Length;
        }

        // Keeps txtTaxPayer_tcpbs in step with this box, whether the change comes from typing or
        // from ShowRecordInfo.
        Calc_TaxPayer_tcpbs();
    }

    /// <summary>
    /// Same pattern as txtTaxPayer_consfee_TextChanged: format, then recompute the total.
    /// </summary>
    private void txtTaxPayer_spro_TextChanged(object sender, EventArgs e)
    {
        if (Validating.Is_Numeric(txtTaxPayer_spro.Text))
        {
            txtTaxPayer_spro.Text = Validating.ShowNumbersWithThousandSeperator(txtTaxPayer_spro.Text);

            if (txtTaxPayer_spro.Focused)
                txtTaxPayer_spro.SelectionStart = txtTaxPayer_spro.Text.Length;
        }

        Calc_TaxPayer_tcpbs();
    }

    /// <summary>
    /// Same pattern as txtTaxPayer_consfee_TextChanged: format, then recompute the total.
    /// </summary>
    private void txtTaxPayer_bros_TextChanged(object sender, EventArgs e)
    {
        if (Validating.Is_Numeric(txtTaxPayer_bros.Text))
        {
            txtTaxPayer_bros.Text = Validating.ShowNumbersWithThousandSeperator(txtTaxPayer_bros.Text);

            if (txtTaxPayer_bros.Focused)
                txtTaxPayer_bros.SelectionStart = txtTaxPayer_bros.Text.Length;
        }

        Calc_TaxPayer_tcpbs();
    }

    /// <summary>
    /// Calc_TaxPayer_tcpbs writes a plain ToString of the sum, so this handler is what adds the
    /// separators to the total.
    /// </summary>
    private void txtTaxPayer_tcpbs_TextChanged(object sender, EventArgs e)
    {
        if (Validating.Is_Numeric(txtTaxPayer_tcpbs.Text))
        {
            txtTaxPayer_tcpbs.Text = Validating.ShowNumbersWithThousandSeperator(txtTaxPayer_tcpbs.Text);

            if (txtTaxPayer_tcpbs.Focused)
                txtTaxPayer_tcpbs.SelectionStart = txtTaxPayer_tcpbs.Text.Length;
        }
    }

    private void txtTaxPayer_nw_TextChanged(object sender, EventArgs e)
    {
        // Mirrors a formatted copy into lblTaxPayer_nw; the box keeps its raw text.
        lblTaxPayer_nw.Text = Validating.ShowNumbersWithThousandSeperator(txtTaxPayer_nw.Text);
    }

    private void txtTaxPayer_ssrv_TextChanged(object sender, EventArgs e)
    {
        // Same reformat-in-place pattern as txtTaxPayer_exr_TextChanged.
        if (Validating.Is_Numeric(txtTaxPayer_ssrv.Text))
        {
            txtTaxPayer_ssrv.Text = Validating.ShowNumbersWithThousandSeperator(txtTaxPayer_ssrv.Text);

            if (txtTaxPayer_ssrv.Focused)
                txtTaxPayer_ssrv.SelectionStart = txtTaxPayer_ssrv.Text.Length;
        }
    }

    private void txtTaxPayer_sscv_TextChanged(object sender, EventArgs e)
    {
        // Mirrors a formatted copy into lblTaxPayer_sscv; the box keeps its raw text.
        lblTaxPayer_sscv.Text = Validating.ShowNumbersWithThousandSeperator(txtTaxPayer_sscv.Text);
    }

    /// <summary>
    /// Asks for a new discount amount, writes it straight to the line, recomputes the invoice
    /// through SendInvoices and reloads the form. Unlike the other fields, it does not wait for
    /// Save.
    /// </summary>
    private void btnDiscountTot_Click(object sender, EventArgs e)
    {
        // Used only to find the header id of this line for the recompute.
        Reports objReports = new Reports();

        Forms.General.FrmInputBox objForm = new Forms.General.FrmInputBox();

        objForm.Title = "مبلغ تخفیف را وارد کنید";
        objForm.FieldName = "مبلغ تخفیف را وارد کنید";
        objForm.DefaultValue = "";
        // Numbers are typed left to right even though the form is right-to-left.
        objForm.txtValue_RightToLeft = RightToLeft.No;

        objForm.ShowDialog();
        objForm.Dispose();

        decimal DiscountTot_ = 0;

        // When the input box is cancelled, nothing is written and the form is not reloaded.
        if (objForm.IsSelected)
        {
            // The text is read through GetNumericValue with 0 as its second argument.
            DiscountTot_ = Validating.GetNumericValue(objForm.ReturnValue, 0);

            // Uses its own connection and transaction, and commits before the recompute below
            // runs.
            Update_SL_InvoiceD_OR_SL_InvoiceReturnD_DiscountTot(InvoiceType_, RowID_, DiscountTot_);

            TaxOperations.POS.SendInvoices objSendInvoice = new TaxOperations.POS.SendInvoices();

            // Both invoice types take the same path; the switch only limits the recompute to these
            // two types.
            switch (InvoiceType_)
            {
                case Enums.InvoiceType.فاکتور_فروش:
                {
                    objSendInvoice.Update_Database_SendOneInvoice_BeforeSend(InvoiceType_, objReports.Get_WhDocH_ID_By_WhDocD_ID(RowID_));
                    break;
                }
                case Enums.InvoiceType.فاکتور_برگشت_از_فروش:
                {
                    objSendInvoice.Update_Database_SendOneInvoice_BeforeSend(InvoiceType_, objReports.Get_WhDocH_ID_By_WhDocD_ID(RowID_));
                    break;
                }
            }

            // Reloads every box so the derived amounts on RowInfo show the recomputed values.
            ShowRecordInfo();
        }

    }


    private void FormLoad_Operations()
    {
        try
        {
            // MaxLength limits only what the user types; values that code assigns to Text, such as
            // those filled by ShowRecordInfo, are not cut.
            txtTaxPayer_cfee.MaxLength = 19;
            txtTaxPayer_exr.MaxLength = 23;
            txtTaxPayer_odt.MaxLength = 255;
            txtTaxPayer_odr.MaxLength = 6;
            txtTaxPayer_odam.MaxLength = 23;
            txtTaxPayer_olt.MaxLength = 255;
            txtTaxPayer_olr.MaxLength = 6;
            txtTaxPayer_olam.MaxLength = 23;
            txtTaxPayer_cop.MaxLength = 23;
            txtTaxPayer_vop.MaxLength = 23;
            txtTaxPayer_tsstam.MaxLength = 23;
            txtTaxPayer_bsrn.MaxLength = 12;
            txtTaxPayer_consfee.MaxLength = 23;
            txtTaxPayer_spro.MaxLength = 23;
            txtTaxPayer_bros.MaxLength = 23;
            txtTaxPayer_tcpbs.MaxLength = 23;
            txtTaxPayer_nw.MaxLength = 24;
            txtTaxPayer_ssrv.MaxLength = 23;
            txtTaxPayer_sscv.MaxLength = 19;


            // General opens first even though RowInfo is the first page; removing other pages
            // leaves this selection unchanged.
            tabControl1.SelectedTab = tabPage_General;
            // After these removals only RowInfo, General, inp_3 and inp_7 remain, and
            // ValidatingData only ever selects those pages.
            tabControl1.TabPages.Remove(tabPage_inp_1);
            tabControl1.TabPages.Remove(tabPage_inp_2);
            tabControl1.TabPages.Remove(tabPage_inp_4);
            tabControl1.TabPages.Remove(tabPage_inp_5);
            tabControl1.TabPages.Remove(tabPage_inp_6);
            tabControl1.TabPages.Remove(tabPage_Payment);

            // The boxes are filled before any mode locking, and their TextChanged handlers run
            // during the fill, so formatting and the inp_3 total are in place before the user sees
            // them.
            ShowRecordInfo();

            switch (formMode)
            {
                // Display mode disables every action button and makes read-only each box that the
                // designer left editable, so nothing on the form can be changed.
                case BriveTra.General.Enums.FormMode.نمایش:
                {
                    btnSave.Enabled = false;
                    btnSelectGN_Currencies.Enabled = false;
                    button1.Enabled = false;
                    btnDiscountTot.Enabled = false;

                    txtTaxPayer_cfee.ReadOnly = true;
                    txtTaxPayer_exr.ReadOnly = true;
                    txtTaxPayer_odt.ReadOnly = true;
                    txtTaxPayer_odr.ReadOnly = true;
                    txtTaxPayer_odam.ReadOnly = true;
                    txtTaxPayer_olt.ReadOnly = true;
                    txtTaxPayer_olr.ReadOnly = true;
                    txtTaxPayer_olam.ReadOnly = true;
                    txtTaxPayer_cop.ReadOnly = true;
                    txtTaxPayer_vop.ReadOnly = true;
                    txtTaxPayer_bsrn.ReadOnly = true;
                    txtTaxPayer_consfee.ReadOnly = true;
                    txtTaxPayer_spro.ReadOnly = true;
                    txtTaxPayer_bros.ReadOnly = true;
                    txtTaxPayer_nw.ReadOnly = true;
                    txtTaxPayer_ssrv.ReadOnly = true;
                    txtTaxPayer_sscv.ReadOnly = true;

                    break;
                }
                case BriveTra.General.Enums.FormMode.افزودن:
                {
                    break;
                }
                case BriveTra.General.Enums.FormMode.ویرایش:
                {

                    break;
                }
            }
        }
        catch (Exception ex)
        {
            // Any failure during load is shown as a message, and the form still opens with
            // whatever was filled.
            MessageBox.Show(ex.Message);
        }

    }

    /// <summary>
    /// Order matters: nothing is written unless validation passes, and the caller's grid is
    /// refreshed only after a successful write.
    /// </summary>
    private void SaveData(bool IsCloseAfterSave_)
    {
        // On failure, ValidatingData has already shown the message and focused the offending box.
        if (ValidatingData() == false)
            return;

        if (Update_Database())
        {
            if (CalledForm != null)
            {
                // Refreshes the calling form's grid so it shows the saved values.
                CalledForm.Fill_Grid();
            }
        }
        else
        {
            // On a failed write the form stays open with the user's input; Update_Database has
            // already shown the error.
            return;
        }

        if (IsCloseAfterSave_)
            this.Close();
    }

    /// <summary>
    /// Fills every box from the database. It first recomputes the parent invoice, then reads the
    /// line and finally its header. It is called at load and after a discount edit.
    /// </summary>
    private void ShowRecordInfo()
    {
        try
        {
            Reports objReports = new Reports();
            DataTable dt = new DataTable();
            TaxOperations.POS.SendInvoices objSendInvoice = new TaxOperations.POS.SendInvoices();

            switch (InvoiceType_)
            {
                case Enums.InvoiceType.فاکتور_فروش:
                {
                    // Recomputes the whole invoice before reading, so the derived line amounts
                    // shown below reflect the current data.
                    objSendInvoice.Update_Database_SendOneInvoice_BeforeSend(InvoiceType_, objReports.Get_WhDocH_ID_By_WhDocD_ID(RowID_));
                    break;
                }
                case Enums.InvoiceType.فاکتور_برگشت_از_فروش:
                {
                    objSendInvoice.Update_Database_SendOneInvoice_BeforeSend(InvoiceType_, objReports.Get_WhDocH_ID_By_WhDocD_ID(RowID_));
                    break;
                }
            }


            switch (InvoiceType_)
            {
                case Enums.InvoiceType.فاکتور_فروش:
                {
                    // Both invoice types read the same query; the only difference is the quantity
                    // column chosen further down.
                    dt = objReports.WhDocD_By_RowID(RowID_);
                    break;
                }
                case Enums.InvoiceType.فاکتور_برگشت_از_فروش:
                {
                    dt = objReports.WhDocD_By_RowID(RowID_);
                    break;
                }
            }

            #region "~~~~~~~~~~~~"

            // If no row is found, every box keeps its previous contents.
            if (dt.Rows.Count > 0)
            {
                long InvoiceH_ID_ = -1;

                switch (InvoiceType_)
                {
                    case Enums.InvoiceType.فاکتور_فروش:
                    {
                        // The header id comes from the line row itself, with -1 passed as the
                        // second argument.
                        InvoiceH_ID_ = (long)Validating.GetNumericValue(dt.Rows[0]["WhDocH_ID"], -1);
                        break;
                    }
                    case Enums.InvoiceType.فاکتور_برگشت_از_فروش:
                    {
                        InvoiceH_ID_ = (long)Validating.GetNumericValue(dt.Rows[0]["WhDocH_ID"], -1);
                        break;
                    }
                }

                // Fills the invoice summary and the tax id from the header row.
                ShowRecordInfo_H(InvoiceH_ID_);

                // If the currency lookup finds no row, for example for -1, Show_GN_Currencies_Info
                // leaves the currency box unchanged.
                GN_Currencies_ID_ = (long)Validating.GetNumericValue(dt.Rows[0]["GN_Currencies_ID"], -1);
                Show_GN_Currencies_Info();

                txtCM_Good_ID_N.Text = Validating.GetStringValue(dt.Rows[0]["CM_Good_ID_N"], "");


                switch (InvoiceType_)
                {
                    case Enums.InvoiceType.فاکتور_فروش:
                    {
                        // A sale reads OutputValue and a sales return reads InputValue for the
                        // same box.
                        txtQuantity.Text = Validating.GetStringValue(dt.Rows[0]["OutputValue"], "");
                        break;
                    }
                    case Enums.InvoiceType.فاکتور_برگشت_از_فروش:
                    {
                        txtQuantity.Text = Validating.GetStringValue(dt.Rows[0]["InputValue"], "");
                        break;
                    }
                }


                txtCM_MeasureUnit_ID_N.Text = Validating.GetStringValue(dt.Rows[0]["CM_MeasureUnit_ID_N"], "");

                decimal UnitPrice_ = Validating.GetNumericValue(dt.Rows[0]["UnitPrice"], 0);
                txtUnitPrice.Text = Validating.ShowNumbersWithThousandSeperator(UnitPrice_.ToString());

                decimal TotalPrice_ = Validating.GetNumericValue(dt.Rows[0]["QuantityInUnitPrice"], 0);
                txtTotalPrice.Text = Validating.ShowNumbersWithThousandSeperator(TotalPrice_.ToString());

                decimal DiscountPercent_ = Validating.GetNumericValue(dt.Rows[0]["DiscountPercent"], 0);
                // Percentages are not passed through the separator formatting; a value of 5
                // becomes "5 %".
                txtDiscountPercent.Text = DiscountPercent_.ToString() + " %";

                decimal DiscountTot_ = Validating.GetNumericValue(dt.Rows[0]["DiscountPrice"], 0);
                txtDiscountTot.Text = Validating.ShowNumbersWithThousandSeperator(DiscountTot_.ToString());

                decimal TotalPriceAfterDiscount_ = Validating.GetNumericValue(dt.Rows[0]["TotalPriceAfterDiscount"], 0);
                txtTotalPriceAfterDiscount.Text = Validating.ShowNumbersWithThousandSeperator(TotalPriceAfterDiscount_.ToString());

                decimal TaxPercent_ = Validating.GetNumericValue(dt.Rows[0]["TaxPercent"], 0);
                txtTaxPercent.Text = TaxPercent_.ToString() + " %";

                decimal TaxTot_ = Validating.GetNumericValue(dt.Rows[0]["TaxPrice"], 0);
                txtTaxTot.Text = Validating.ShowNumbersWithThousandSeperator(TaxTot_.ToString());

                decimal PayableTot_ = Validating.GetNumericValue(dt.Rows[0]["TotalPrice"], 0);
                txtPayableTot.Text = Validating.ShowNumbersWithThousandSeperator(PayableTot_.ToString());





                #region "~~~~~~~~~~~~~~~~~~~"

                // Editable fields get a plain ToString, and their TextChanged handlers then
                // reformat them or mirror them into their labels.
                decimal TaxPayer_nw = Validating.GetNumericValue(dt.Rows[0]["TaxPayer_nw"], 0);
                txtTaxPayer_nw.Text = TaxPayer_nw.ToString();

                decimal TaxPayer_cfee = Validating.GetNumericValue(dt.Rows[0]["TaxPayer_cfee"], 0);
                txtTaxPayer_cfee.Text = TaxPayer_cfee.ToString();

                decimal TaxPayer_exr = Validating.GetNumericValue(dt.Rows[0]["TaxPayer_exr"], 0);
                txtTaxPayer_exr.Text = TaxPayer_exr.ToString();

                decimal TaxPayer_ssrv = Validating.GetNumericValue(dt.Rows[0]["TaxPayer_ssrv"], 0);
                txtTaxPayer_ssrv.Text = TaxPayer_ssrv.ToString();

                decimal TaxPayer_sscv = Validating.GetNumericValue(dt.Rows[0]["TaxPayer_sscv"], 0);
                txtTaxPayer_sscv.Text = TaxPayer_sscv.ToString();

                decimal TaxPayer_odr = Validating.GetNumericValue(dt.Rows[0]["TaxPayer_odr"], 0);
                txtTaxPayer_odr.Text = TaxPayer_odr.ToString();

                decimal TaxPayer_odam = Validating.GetNumericValue(dt.Rows[0]["TaxPayer_odam"], 0);
                txtTaxPayer_odam.Text = TaxPayer_odam.ToString();

                decimal TaxPayer_olr = Validating.GetNumericValue(dt.Rows[0]["TaxPayer_olr"], 0);
                txtTaxPayer_olr.Text = TaxPayer_olr.ToString();

                decimal TaxPayer_olam = Validating.GetNumericValue(dt.Rows[0]["TaxPayer_olam"], 0);
                txtTaxPayer_olam.Text = TaxPayer_olam.ToString();

                decimal TaxPayer_consfee = Validating.GetNumericValue(dt.Rows[0]["TaxPayer_consfee"], 0);
                // Each of these three assignments triggers Calc_TaxPayer_tcpbs. Until all three
                // are set, the sum mixes new and old values; after the bros line runs, tcpbs
                // equals consfee + spro + bros for this row.
                txtTaxPayer_consfee.Text = TaxPayer_consfee.ToString();

                decimal TaxPayer_spro = Validating.GetNumericValue(dt.Rows[0]["TaxPayer_spro"], 0);
                txtTaxPayer_spro.Text = TaxPayer_spro.ToString();

                decimal TaxPayer_bros = Validating.GetNumericValue(dt.Rows[0]["TaxPayer_bros"], 0);
                txtTaxPayer_bros.Text = TaxPayer_bros.ToString();

                decimal TaxPayer_cop = Validating.GetNumericValue(dt.Rows[0]["TaxPayer_cop"], 0);
                txtTaxPayer_cop.Text = TaxPayer_cop.ToString();

                decimal TaxPayer_vop = Validating.GetNumericValue(dt.Rows[0]["TaxPayer_vop"], 0);
                txtTaxPayer_vop.Text = TaxPayer_vop.ToString();

                decimal TaxPayer_tsstam = Validating.GetNumericValue(dt.Rows[0]["TaxPayer_tsstam"], 0);
                // Formatted here because this box and the four below have no TextChanged handler
                // wired.
                txtTaxPayer_tsstam.Text = Validating.ShowNumbersWithThousandSeperator(TaxPayer_tsstam.ToString());

                decimal TaxPayer_prdis = Validating.GetNumericValue(dt.Rows[0]["TaxPayer_prdis"], 0);
                txtTaxPayer_prdis.Text = Validating.ShowNumbersWithThousandSeperator(TaxPayer_prdis.ToString());

                decimal TaxPayer_dis = Validating.GetNumericValue(dt.Rows[0]["TaxPayer_dis"], 0);
                txtTaxPayer_dis.Text = Validating.ShowNumbersWithThousandSeperator(TaxPayer_dis.ToString());

                decimal TaxPayer_adis = Validating.GetNumericValue(dt.Rows[0]["TaxPayer_adis"], 0);
                txtTaxPayer_adis.Text = Validating.ShowNumbersWithThousandSeperator(TaxPayer_adis.ToString());

                decimal TaxPayer_vam = Validating.GetNumericValue(dt.Rows[0]["TaxPayer_vam"], 0);
                txtTaxPayer_vam.Text = Validating.ShowNumbersWithThousandSeperator(TaxPayer_vam.ToString());

                // Text fields are copied as stored, with "" passed for a missing value.
                txtTaxPayer_odt.Text = Validating.GetStringValue(dt.Rows[0]["TaxPayer_odt"], "");
                txtTaxPayer_olt.Text = Validating.GetStringValue(dt.Rows[0]["TaxPayer_olt"], "");

                txtTaxPayer_bsrn.Text = Validating.GetStringValue(dt.Rows[0]["TaxPayer_bsrn"], "");

                #endregion

            }
            #endregion
        }
        catch (Exception ex)
        {
            // An error at any step stops the fill there; the boxes filled so far keep their new
            // values.
            MessageBox.Show(ex.Message);
        }

    }

    /// <summary>
    /// Fills the invoice summary line and the tax id from the header row. FactorType_N is set only
    /// for the two handled invoice types.
    /// </summary>
    private void ShowRecordInfo_H(long InvoiceH_ID_)
    {
        try
        {
            Reports objReports = new Reports();
            DataTable dt = new DataTable();

            string FactorType_N = "";
            switch (InvoiceType_)
            {
                case Enums.InvoiceType.فاکتور_فروش:
                {
                    dt = objReports.WhDocH(InvoiceH_ID_);
                    FactorType_N = "فاکتور فروش";
                    break;
                }
                case Enums.InvoiceType.فاکتور_برگشت_از_فروش:
                {
                    dt = objReports.WhDocH(InvoiceH_ID_);
                    FactorType_N = "فاکتور برگشت از فروش";
                    break;
                }
            }

            #region "~~~~~~~~~~~~"

            if (dt.Rows.Count > 0)
            {
                // DBNull.ToString() returns an empty string, so a null column gives an empty part
                // in the summary rather than an exception.
                string DocNo_ = dt.Rows[0]["DocNo"].ToString();
                string FDate_ = dt.Rows[0]["FDate"].ToString();
                string Person_ID_C = dt.Rows[0]["Person_ID_C"].ToString();
                string Person_ID_N = dt.Rows[0]["Person_ID_N"].ToString();

                // The parts are joined in a fixed order: invoice type, document number, date,
                // buyer code and buyer name, with Persian words between them.
                txtInvoiceInfo.Text = FactorType_N + " شمارۀ " + DocNo_ + " تاریخ " + FDate_ + " خریدار " + Person_ID_C + " " + Person_ID_N;

                txtTaxPayer_taxid.Text = Validating.GetStringValue(dt.Rows[0]["TaxPayer_taxid"], "");
            }
            #endregion
        }
        catch (Exception ex)
        {
            MessageBox.Show(ex.Message);
        }

    }

    /// <summary>
    /// First normalises the editable amount boxes, then checks them one by one in a fixed order.
    /// The first failure shows a message, brings the field's tab forward, focuses the box and
    /// returns false, so only one error is reported per attempt.
    /// </summary>
    private bool ValidatingData()
    {
        #region "~~~~~~~~~~~~~~"

        // The trimmed, digit-converted text is written back into each box, because Update_Database
        // reads the boxes' Text, not local copies. Each write raises that box's TextChanged.
        txtTaxPayer_cfee.Text = txtTaxPayer_cfee.Text.Trim();
        txtTaxPayer_cfee.Text = Validating.PersianNumbersToEnglishNumber(txtTaxPayer_cfee.Text);

        txtTaxPayer_exr.Text = txtTaxPayer_exr.Text.Trim();
        txtTaxPayer_exr.Text = Validating.PersianNumbersToEnglishNumber(txtTaxPayer_exr.Text);

        txtTaxPayer_odr.Text = txtTaxPayer_odr.Text.Trim();
        txtTaxPayer_odr.Text = Validating.PersianNumbersToEnglishNumber(txtTaxPayer_odr.Text);

        txtTaxPayer_odam.Text = txtTaxPayer_odam.Text.Trim();
        txtTaxPayer_odam.Text = Validating.PersianNumbersToEnglishNumber(txtTaxPayer_odam.Text);

        txtTaxPayer_olr.Text = txtTaxPayer_olr.Text.Trim();
        txtTaxPayer_olr.Text = Validating.PersianNumbersToEnglishNumber(txtTaxPayer_olr.Text);

        txtTaxPayer_olam.Text = txtTaxPayer_olam.Text.Trim();
        txtTaxPayer_olam.Text = Validating.PersianNumbersToEnglishNumber(txtTaxPayer_olam.Text);

        txtTaxPayer_cop.Text = txtTaxPayer_cop.Text.Trim();
        txtTaxPayer_cop.Text = Validating.PersianNumbersToEnglishNumber(txtTaxPayer_cop.Text);

        txtTaxPayer_vop.Text = txtTaxPayer_vop.Text.Trim();
        txtTaxPayer_vop.Text = Validating.PersianNumbersToEnglishNumber(txtTaxPayer_vop.Text);

        txtTaxPayer_tsstam.Text = txtTaxPayer_tsstam.Text.Trim();
        txtTaxPayer_tsstam.Text = Validating.PersianNumbersToEnglishNumber(txtTaxPayer_tsstam.Text);

        txtTaxPayer_bsrn.Text = txtTaxPayer_bsrn.Text.Trim();
        txtTaxPayer_bsrn.Text = Validating.PersianNumbersToEnglishNumber(txtTaxPayer_bsrn.Text);

        txtTaxPayer_consfee.Text = txtTaxPayer_consfee.Text.Trim();
        txtTaxPayer_consfee.Text = Validating.PersianNumbersToEnglishNumber(txtTaxPayer_consfee.Text);

        txtTaxPayer_spro.Text = txtTaxPayer_spro.Text.Trim();
        txtTaxPayer_spro.Text = Validating.PersianNumbersToEnglishNumber(txtTaxPayer_spro.Text);

        txtTaxPayer_bros.Text = txtTaxPayer_bros.Text.Trim();
        txtTaxPayer_bros.Text = Validating.PersianNumbersToEnglishNumber(txtTaxPayer_bros.Text);

        txtTaxPayer_tcpbs.Text = txtTaxPayer_tcpbs.Text.Trim();
        txtTaxPayer_tcpbs.Text = Validating.PersianNumbersToEnglishNumber(txtTaxPayer_tcpbs.Text);

        txtTaxPayer_nw.Text = txtTaxPayer_nw.Text.Trim();
        txtTaxPayer_nw.Text = Validating.PersianNumbersToEnglishNumber(txtTaxPayer_nw.Text);

        txtTaxPayer_ssrv.Text = txtTaxPayer_ssrv.Text.Trim();
        txtTaxPayer_ssrv.Text = Validating.PersianNumbersToEnglishNumber(txtTaxPayer_ssrv.Text);

        txtTaxPayer_sscv.Text = txtTaxPayer_sscv.Text.Trim();
        txtTaxPayer_sscv.Text = Validating.PersianNumbersToEnglishNumber(txtTaxPayer_sscv.Text);
        #endregion

        // Pattern for each optional amount: an empty box is skipped; otherwise it must be numeric,
        // and then not negative.
        if (txtTaxPayer_cfee.Text != "")
        {
            if (Validating.Is_Numeric(txtTaxPayer_cfee.Text) == false)
            {
                MessageBox.Show("میزان ارز صحیح نمی باشد", "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // The tab is selected before Focus because a box on a hidden tab page cannot take
                // focus.
                tabControl1.SelectedTab = tabPage_General;
                txtTaxPayer_cfee.Focus();
                return false;
            }
            if (Convert.ToDecimal(txtTaxPayer_cfee.Text) < 0)
            {
                MessageBox.Show("میزان ارز نمی تواند عددی منفی باشد", "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
                tabControl1.SelectedTab = tabPage_General;
                txtTaxPayer_cfee.Focus();
                return false;
            }
        }
        if (txtTaxPayer_exr.Text != "")
        {
            if (Validating.Is_Numeric(txtTaxPayer_exr.Text) == false)
            {
                MessageBox.Show("نرخ برابری ارز با ریال صحیح نمی باشد", "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
                tabControl1.SelectedTab = tabPage_General;
                txtTaxPayer_exr.Focus();
                return false;
            }
            if (Convert.ToDecimal(txtTaxPayer_exr.Text) < 0)
            {
                MessageBox.Show("نرخ برابری ارز با ریال نمی تواند عددی منفی باشد", "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
                tabControl1.SelectedTab = tabPage_General;
                txtTaxPayer_exr.Focus();
                return false;
            }
        }
        if (txtTaxPayer_odr.Text != "")
        {
            if (Validating.Is_Numeric(txtTaxPayer_odr.Text) == false)
            {
                MessageBox.Show("نرخ سایر مالیات و عوارض صحیح نمی باشد", "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
                tabControl1.SelectedTab = tabPage_General;
                txtTaxPayer_odr.Focus();
                return false;
            }
            if (Convert.ToDecimal(txtTaxPayer_odr.Text) < 0)
            {
                MessageBox.Show("نرخ سایر مالیات و عوارض نمی تواند عددی منفی باشد", "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
                tabControl1.SelectedTab = tabPage_General;
                txtTaxPayer_odr.Focus();
                return false;
            }
        }
        if (txtTaxPayer_odam.Text != "")
        {
            if (Validating.Is_Numeric(txtTaxPayer_odam.Text) == false)
            {
                MessageBox.Show("مبلغ سایر مالیات و عوارض صحیح نمی باشد", "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
                tabControl1.SelectedTab = tabPage_General;
                txtTaxPayer_odam.Focus();
                return false;
            }
            if (Convert.ToDecimal(txtTaxPayer_odam.Text) < 0)
            {
                MessageBox.Show("مبلغ سایر مالیات و عوارض نمی تواند عددی منفی باشد", "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
                tabControl1.SelectedTab = tabPage_General;
                txtTaxPayer_odam.Focus();
                return false;
            }
        }
        if (txtTaxPayer_olr.Text != "")
        {
            if (Validating.Is_Numeric(txtTaxPayer_olr.Text) == false)
            {
                MessageBox.Show("نرخ سایر وجوه قانونی صحیح نمی باشد", "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
                tabControl1.SelectedTab = tabPage_General;
                txtTaxPayer_olr.Focus();
                return false;
            }
            if (Convert.ToDecimal(txtTaxPayer_olr.Text) < 0)
            {
                MessageBox.Show("نرخ سایر وجوه قانونی نمی تواند عددی منفی باشد", "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
                tabControl1.SelectedTab = tabPage_General;
                txtTaxPayer_olr.Focus();
                return false;
            }
        }
        if (txtTaxPayer_olam.Text != "")
        {
            if (Validating.Is_Numeric(txtTaxPayer_olam.Text) == false)
            {
                MessageBox.Show("مبلغ سایر وجوه قانونی صحیح نمی باشد", "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
                tabControl1.SelectedTab = tabPage_General;
                txtTaxPayer_olam.Focus();
                return false;
            }
            if (Convert.ToDecimal(txtTaxPayer_olam.Text) < 0)
            {
                MessageBox.Show("مبلغ سایر وجوه قانونی نمی تواند عددی منفی باشد", "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
                tabControl1.SelectedTab = tabPage_General;
                txtTaxPayer_olam.Focus();
                return false;
            }
        }
        if (txtTaxPayer_cop.Text != "")
        {
            if (Validating.Is_Numeric(txtTaxPayer_cop.Text) == false)
            {
                MessageBox.Show("سهم نقدی از پرداخت صحیح نمی باشد", "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
                tabControl1.SelectedTab = tabPage_General;
                txtTaxPayer_cop.Focus();
                return false;
            }
            if (Convert.ToDecimal(txtTaxPayer_cop.Text) < 0)
            {
                MessageBox.Show("سهم نقدی از پرداخت نمی تواند عددی منفی باشد", "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
                tabControl1.SelectedTab = tabPage_General;
                txtTaxPayer_cop.Focus();
                return false;
            }
        }
        if (txtTaxPayer_vop.Text != "")
        {
            if (Validating.Is_Numeric(txtTaxPayer_vop.Text) == false)
            {
                MessageBox.Show("سهم مالیات بر ارزش افزوده از پرداخت صحیح نمی باشد", "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
                tabControl1.SelectedTab = tabPage_General;
                txtTaxPayer_vop.Focus();
                return false;
            }
            if (Convert.ToDecimal(txtTaxPayer_vop.Text) < 0)
            {
                MessageBox.Show("سهم مالیات بر ارزش افزوده از پرداخت نمی تواند عددی منفی باشد", "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
                tabControl1.SelectedTab = tabPage_General;
                txtTaxPayer_vop.Focus();
                return false;
            }
        }
        if (txtTaxPayer_tsstam.Text != "")
        {
            if (Validating.Is_Numeric(txtTaxPayer_tsstam.Text) == false)
            {
                MessageBox.Show("مبلغ کل کالا/خدمت صحیح نمی باشد", "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // This box sits on RowInfo, not General, so that page is brought forward instead.
                tabControl1.SelectedTab = tabPage_RowInfo;
                txtTaxPayer_tsstam.Focus();
                return false;
            }
            if (Convert.ToDecimal(txtTaxPayer_tsstam.Text) < 0)
            {
                MessageBox.Show("مبلغ کل کالا/خدمت نمی تواند عددی منفی باشد", "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
                tabControl1.SelectedTab = tabPage_RowInfo;
                txtTaxPayer_tsstam.Focus();
                return false;
            }
        }
        // A digit-string test replaces the numeric and sign checks, so this box is treated as text
        // made of digits rather than as an amount.
        if (txtTaxPayer_bsrn.Text != "" && Validating.IsNumberString(txtTaxPayer_bsrn.Text) == false)
        {
            MessageBox.Show("شناسه یکتای ثبت قرارداد حق العمل کاری صحیح نمی باشد", "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
            tabControl1.SelectedTab = tabPage_General;
            txtTaxPayer_bsrn.Focus();
            return false;
        }

        if (txtTaxPayer_consfee.Text != "")
        {
            if (Validating.Is_Numeric(txtTaxPayer_consfee.Text) == false)
            {
                MessageBox.Show("اجرت ساخت صحیح نمی باشد", "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // The inp_3 fields are checked on their own page.
                tabControl1.SelectedTab = tabPage_inp_3;
                txtTaxPayer_consfee.Focus();
                return false;
            }
            if (Convert.ToDecimal(txtTaxPayer_consfee.Text) < 0)
            {
                MessageBox.Show("اجرت ساخت نمی تواند عددی منفی باشد", "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
                tabControl1.SelectedTab = tabPage_inp_3;
                txtTaxPayer_consfee.Focus();
                return false;
            }
        }
        if (txtTaxPayer_spro.Text != "")
        {
            if (Validating.Is_Numeric(txtTaxPayer_spro.Text) == false)
            {
                MessageBox.Show("سود فروشنده صحیح نمی باشد", "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
                tabControl1.SelectedTab = tabPage_inp_3;
                txtTaxPayer_spro.Focus();
                return false;
            }
            if (Convert.ToDecimal(txtTaxPayer_spro.Text) < 0)
            {
                MessageBox.Show("سود فروشنده نمی تواند عددی منفی باشد", "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
                tabControl1.SelectedTab = tabPage_inp_3;
                txtTaxPayer_spro.Focus();
                return false;
            }
        }
        if (txtTaxPayer_bros.Text != "")
        {
            if (Validating.Is_Numeric(txtTaxPayer_bros.Text) == false)
            {
                MessageBox.Show("حق العمل صحیح نمی باشد", "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
                tabControl1.SelectedTab = tabPage_inp_3;
                txtTaxPayer_bros.Focus();
                return false;
            }
            if (Convert.ToDecimal(txtTaxPayer_bros.Text) < 0)
            {
                MessageBox.Show("حق العمل نمی تواند عددی منفی باشد", "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
                tabControl1.SelectedTab = tabPage_inp_3;
                txtTaxPayer_bros.Focus();
                return false;
            }
        }
        // The computed total is checked too, because it is saved from the box's text like the
        // others.
        if (txtTaxPayer_tcpbs.Text != "")
        {
            if (Validating.Is_Numeric(txtTaxPayer_tcpbs.Text) == false)
            {
                MessageBox.Show("جمع کل اجرت، حق العمل و سود صحیح نمی باشد", "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
                tabControl1.SelectedTab = tabPage_inp_3;
                txtTaxPayer_tcpbs.Focus();
                return false;
            }
            if (Convert.ToDecimal(txtTaxPayer_tcpbs.Text) < 0)
            {
                MessageBox.Show("جمع کل اجرت، حق العمل و سود نمی تواند عددی منفی باشد", "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
                tabControl1.SelectedTab = tabPage_inp_3;
                txtTaxPayer_tcpbs.Focus();
                return false;
            }
        }


        if (txtTaxPayer_nw.Text != "")
        {
            if (Validating.Is_Numeric(txtTaxPayer_nw.Text) == false)
            {
                MessageBox.Show("وزن خالص صحیح نمی باشد", "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // The inp_7 fields are checked on their own page.
                tabControl1.SelectedTab = tabPage_inp_7;
                txtTaxPayer_nw.Focus();
                return false;
            }
            if (Convert.ToDecimal(txtTaxPayer_nw.Text) < 0)
            {
                MessageBox.Show("وزن خالص نمی تواند عددی منفی باشد", "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
                tabControl1.SelectedTab = tabPage_inp_7;
                txtTaxPayer_nw.Focus();
                return false;
            }
        }
        if (txtTaxPayer_ssrv.Text != "")
        {
            if (Validating.Is_Numeric(txtTaxPayer_ssrv.Text) == false)
            {
                MessageBox.Show("ارزش ریالی کالا صحیح نمی باشد", "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
                tabControl1.SelectedTab = tabPage_inp_7;
                txtTaxPayer_ssrv.Focus();
                return false;
            }
            if (Convert.ToDecimal(txtTaxPayer_ssrv.Text) < 0)
            {
                MessageBox.Show("ارزش ریالی کالا نمی تواند عددی منفی باشد", "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
                tabControl1.SelectedTab = tabPage_inp_7;
                txtTaxPayer_ssrv.Focus();
                return false;
            }
        }
        if (txtTaxPayer_sscv.Text != "")
        {
            if (Validating.Is_Numeric(txtTaxPayer_sscv.Text) == false)
            {
                MessageBox.Show("ارزش ارزی کالا صحیح نمی باشد", "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
                tabControl1.SelectedTab = tabPage_inp_7;
                txtTaxPayer_sscv.Focus();
                return false;
            }
            if (Convert.ToDecimal(txtTaxPayer_sscv.Text) < 0)
            {
                MessageBox.Show("ارزش ارزی کالا نمی تواند عددی منفی باشد", "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
                tabControl1.SelectedTab = tabPage_inp_7;
                txtTaxPayer_sscv.Focus();
                return false;
            }
        }

        // Reached only when every non-empty box has passed its checks.
        return true;
    }

    /// <summary>
    /// Writes the line and then the four header totals through one connection and one transaction.
    /// It commits only when every step returns true, and it reports failure through LastErr_.
    /// </summary>
    private bool Update_Database()
    {
        bool bResult = false;
        // Cleared so that the message shown at the end belongs to this save.
        BriveTra.General.PublicVariable.LastErr_ = "";

        SqlConnection conn = new SqlConnection(BriveTra.General.PublicVariable.CnStringPOS);

        try
        {
            conn.Open();
            // The line update and the header totals share this transaction, so they are committed
            // together or not at all.
            SqlTransaction tran = conn.BeginTransaction();
            DBLayer.POS.Operations objData = new DBLayer.POS.Operations(tran, conn);

            // Because && short-circuits, a header total runs only if every step before it returned
            // true, and the commit runs only if all five did. Each numeric box is read with
            // GetNumericValue and 0 as its second argument.
            if (objData.Update_WhDocD(RowID_, GN_Currencies_ID_, Validating.GetNumericValue(txtTaxPayer_nw.Text, 0),
                    Validating.GetNumericValue(txtTaxPayer_cfee.Text, 0), Validating.GetNumericValue(txtTaxPayer_exr.Text, 0),
                    Validating.GetNumericValue(txtTaxPayer_ssrv.Text, 0), Validating.GetNumericValue(txtTaxPayer_sscv.Text, 0),
                    txtTaxPayer_odt.Text, Validating.GetNumericValue(txtTaxPayer_odr.Text, 0),
                    Validating.GetNumericValue(txtTaxPayer_odam.Text, 0), txtTaxPayer_olt.Text,
                    Validating.GetNumericValue(txtTaxPayer_olr.Text, 0), Validating.GetNumericValue(txtTaxPayer_olam.Text, 0),
                    Validating.GetNumericValue(txtTaxPayer_consfee.Text, 0),
                    Validating.GetNumericValue(txtTaxPayer_spro.Text, 0), Validating.GetNumericValue(txtTaxPayer_bros.Text, 0),
                    Validating.GetNumericValue(txtTaxPayer_tcpbs.Text, 0), txtTaxPayer_bsrn.Text,
                    Validating.GetNumericValue(txtTaxPayer_tsstam.Text, 0))
                && Update_TaxPayer_tvop(conn, tran)
                && Update_TaxPayer_tonw(conn, tran)
                && Update_TaxPayer_torv(conn, tran)
                && Update_TaxPayer_tocv(conn, tran))
            {
                tran.Commit();

                bResult = true;
            }
        }
        catch (Exception ex)
        {
            // An exception skips the commit, and bResult stays false.
            MessageBox.Show(ex.Message);
        }

        // Closing the connection rolls back a transaction that was not committed, so after a
        // failed step neither the line nor the totals keep partial changes.
        if (conn.State == ConnectionState.Open)
        {
            conn.Close();
        }

        if (bResult == false)
        {
            // Shows the error text that the steps stored; after an exception the exception's own
            // message has already been shown.
            MessageBox.Show(BriveTra.General.PublicVariable.LastErr_);
        }

        return bResult;
    }

    /// <summary>
    /// Sets the header's tvop to the sum of vop over all lines of this line's invoice. For example,
    /// lines holding 100 and 250 give 350.
    /// </summary>
    private bool Update_TaxPayer_tvop(SqlConnection conn, SqlTransaction tran)
    {
        bool bResult = false;
        // Each helper clears LastErr_ on entry and sets it only when it catches an exception.
        BriveTra.General.PublicVariable.LastErr_ = "";

        try
        {
            DBLayer.POS.Operations objData = new DBLayer.POS.Operations(tran, conn);
            Reports objReports = new Reports();

            long WhDocH_ID_ = -1;
            decimal TaxPayer_vop = 0;

            WhDocH_ID_ = objReports.Get_WhDocH_ID_By_WhDocD_ID(RowID_);
            TaxPayer_vop = objReports.Get_WhDocD_Sum_TaxPayer_vop(WhDocH_ID_);

            if (objData.Update_WhDocH_TaxPayer_tvop(WhDocH_ID_, TaxPayer_vop))
                bResult = true;
        }
        catch (Exception ex)
        {
            // The error is recorded rather than shown, and Update_Database displays it after
            // returning false.
            BriveTra.General.PublicVariable.LastErr_ = ex.Message;
        }

        return bResult;
    }

    /// <summary>
    /// Same pattern as Update_TaxPayer_tvop: the header's tonw becomes the sum of nw over the
    /// invoice's lines.
    /// </summary>
    private bool Update_TaxPayer_tonw(SqlConnection conn, SqlTransaction tran)
    {
        bool bResult = false;
        BriveTra.General.PublicVariable.LastErr_ = "";

        try
        {
            DBLayer.POS.Operations objData = new DBLayer.POS.Operations(tran, conn);
            Reports objReports = new Reports();

            long WhDocH_ID_ = -1;
            decimal TaxPayer_nw = 0;

            WhDocH_ID_ = objReports.Get_WhDocH_ID_By_WhDocD_ID(RowID_);
            TaxPayer_nw = objReports.Get_WhDocD_Sum_TaxPayer_nw(WhDocH_ID_);

            if (objData.Update_WhDocH_TaxPayer_tonw(WhDocH_ID_, TaxPayer_nw))
                bResult = true;
        }
        catch (Exception ex)
        {
            BriveTra.General.PublicVariable.LastErr_ = ex.Message;
        }

        return bResult;
    }

    /// <summary>
    /// Same pattern: the header's torv becomes the sum of ssrv over the invoice's lines.
    /// </summary>
    private bool Update_TaxPayer_torv(SqlConnection conn, SqlTransaction tran)
    {
        bool bResult = false;
        BriveTra.General.PublicVariable.LastErr_ = "";

        try
        {
            DBLayer.POS.Operations objData = new DBLayer.POS.Operations(tran, conn);
            Reports objReports = new Reports();

            long WhDocH_ID_ = -1;
            decimal TaxPayer_ssrv = 0;

            WhDocH_ID_ = objReports.Get_WhDocH_ID_By_WhDocD_ID(RowID_);
            TaxPayer_ssrv = objReports.Get_WhDocD_Sum_TaxPayer_ssrv(WhDocH_ID_);

            if (objData.Update_WhDocH_TaxPayer_torv(WhDocH_ID_, TaxPayer_ssrv))
                bResult = true;
        }
        catch (Exception ex)
        {
            BriveTra.General.PublicVariable.LastErr_ = ex.Message;
        }

        return bResult;
    }

    /// <summary>
    /// Same pattern: the header's tocv becomes the sum of sscv over the invoice's lines.
    /// </summary>
    private bool Update_TaxPayer_tocv(SqlConnection conn, SqlTransaction tran)
    {
        bool bResult = false;
        BriveTra.General.PublicVariable.LastErr_ = "";

        try
        {
            DBLayer.POS.Operations objData = new DBLayer.POS.Operations(tran, conn);
            Reports objReports = new Reports();

            long WhDocH_ID_ = -1;
            decimal TaxPayer_sscv = 0;

            WhDocH_ID_ = objReports.Get_WhDocH_ID_By_WhDocD_ID(RowID_);
            TaxPayer_sscv = objReports.Get_WhDocD_Sum_TaxPayer_sscv(WhDocH_ID_);

            if (objData.Update_WhDocH_TaxPayer_tocv(WhDocH_ID_, TaxPayer_sscv))
                bResult = true;
        }
        catch (Exception ex)
        {
            BriveTra.General.PublicVariable.LastErr_ = ex.Message;
        }

        return bResult;
    }

    /// <summary>
    /// Shows the currency as its ISO 4217 alphabetic code, a space and its Persian name, for
    /// example "EUR " followed by the name.
    /// </summary>
    private void Show_GN_Currencies_Info()
    {
        try
        {
            Reports objReports = new Reports();
            DataTable dt = objReports.GN_Currencies_By_RowID(GN_Currencies_ID_);

            // When no row matches, including for -1, the box keeps whatever text it already had.
            if (dt.Rows.Count > 0)
            {
                string CurrencyName_FA_ = Validating.GetStringValue(dt.Rows[0]["CurrencyName_FA"], "");
                string CurrencyText_ = Validating.GetStringValue(dt.Rows[0]["ISO_4217_AlphabeticCode"], "") + " " + CurrencyName_FA_;

                txtGN_Currencies_ID_N.Text = CurrencyText_;
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show(ex.Message);
        }
    }

    /// <summary>
    /// Recomputes the inp_3 total from the three input boxes. It is called from each of their
    /// TextChanged handlers.
    /// </summary>
    private void Calc_TaxPayer_tcpbs()
    {
        try
        {
            decimal TaxPayer_consfee = Validating.GetNumericValue(txtTaxPayer_consfee.Text, 0);
            decimal TaxPayer_spro = Validating.GetNumericValue(txtTaxPayer_spro.Text, 0);
            decimal TaxPayer_bros = Validating.GetNumericValue(txtTaxPayer_bros.Text, 0);

            // For example, 1000 + 250 + 50 gives 1300.
            decimal TaxPayer_tcpbs = TaxPayer_consfee + TaxPayer_spro + TaxPayer_bros;

            // Writes a plain ToString; txtTaxPayer_tcpbs_TextChanged then adds the separators.
            txtTaxPayer_tcpbs.Text = TaxPayer_tcpbs.ToString();
        }
        catch (Exception ex)
        {
            MessageBox.Show(ex.Message);
        }
    }

    /// <summary>
    /// Writes only the line's DiscountPrice, in its own connection and transaction. The parameters
    /// share their names with the form's fields and shadow them here; btnDiscountTot_Click passes
    /// those fields in.
    /// </summary>
    public bool Update_SL_InvoiceD_OR_SL_InvoiceReturnD_DiscountTot(Enums.InvoiceType InvoiceType_, long RowID_, decimal DiscountTot_)
    {
        bool bResult = false;
        BriveTra.General.PublicVariable.LastErr_ = "";

        SqlConnection conn = new SqlConnection(BriveTra.General.PublicVariable.CnStringPOS);

        try
        {
            conn.Open();
            SqlTransaction tran = conn.BeginTransaction();
            DBLayer.POS.Operations objData = new DBLayer.POS.Operations(tran, conn);

            // Commits only when the update reports success; otherwise closing the connection below
            // rolls the transaction back.
            if (objData.Update_WhDocD_DiscountPrice(RowID_, DiscountTot_))
            {
                tran.Commit();

                bResult = true;
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show(ex.Message);
        }

        if (conn.State == ConnectionState.Open)
        {
            conn.Close();
        }

        if (bResult == false)
        {
            // Shows the stored error text when the update did not succeed.
            MessageBox.Show(BriveTra.General.PublicVariable.LastErr_);
        }

        return bResult;
    }

    private void btnTest_Click(object sender, EventArgs e)
    {
    }
}
