namespace BriveTra.Forms.ERP
{
    partial class FrmEditInvoiceD
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label1 = new System.Windows.Forms.Label();
            this.txtInvoiceInfo = new System.Windows.Forms.TextBox();
            this.txtTaxPayer_taxid = new System.Windows.Forms.TextBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnExit = new System.Windows.Forms.Button();
            this.txtTaxPayer_olt = new System.Windows.Forms.TextBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage_RowInfo = new System.Windows.Forms.TabPage();
            this.btnDiscountTot = new System.Windows.Forms.Button();
            this.txtTaxPayer_prdis = new System.Windows.Forms.TextBox();
            this.txtTaxPayer_tsstam = new System.Windows.Forms.TextBox();
            this.txtTaxPayer_vam = new System.Windows.Forms.TextBox();
            this.txtTaxPayer_adis = new System.Windows.Forms.TextBox();
            this.txtTaxPayer_dis = new System.Windows.Forms.TextBox();
            this.txtTaxPercent = new System.Windows.Forms.TextBox();
            this.txtDiscountPercent = new System.Windows.Forms.TextBox();
            this.txtQuantity = new System.Windows.Forms.TextBox();
            this.label39 = new System.Windows.Forms.Label();
            this.txtPayableTot = new System.Windows.Forms.TextBox();
            this.label38 = new System.Windows.Forms.Label();
            this.txtTaxTot = new System.Windows.Forms.TextBox();
            this.label37 = new System.Windows.Forms.Label();
            this.txtTotalPriceAfterDiscount = new System.Windows.Forms.TextBox();
            this.txtDiscountTot = new System.Windows.Forms.TextBox();
            this.label36 = new System.Windows.Forms.Label();
            this.txtTotalPrice = new System.Windows.Forms.TextBox();
            this.label35 = new System.Windows.Forms.Label();
            this.txtUnitPrice = new System.Windows.Forms.TextBox();
            this.label34 = new System.Windows.Forms.Label();
            this.txtCM_MeasureUnit_ID_N = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.tabPage_General = new System.Windows.Forms.TabPage();
            this.label52 = new System.Windows.Forms.Label();
            this.txtTaxPayer_bsrn = new System.Windows.Forms.TextBox();
            this.lblTaxPayer_tsstam = new System.Windows.Forms.Label();
            this.lblTaxPayer_vop = new System.Windows.Forms.Label();
            this.label47 = new System.Windows.Forms.Label();
            this.txtTaxPayer_vop = new System.Windows.Forms.TextBox();
            this.lblTaxPayer_cop = new System.Windows.Forms.Label();
            this.label49 = new System.Windows.Forms.Label();
            this.txtTaxPayer_cop = new System.Windows.Forms.TextBox();
            this.lblTaxPayer_olam = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.txtTaxPayer_olam = new System.Windows.Forms.TextBox();
            this.lblTaxPayer_olr = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.txtTaxPayer_olr = new System.Windows.Forms.TextBox();
            this.lblTaxPayer_odam = new System.Windows.Forms.Label();
            this.label40 = new System.Windows.Forms.Label();
            this.txtTaxPayer_odam = new System.Windows.Forms.TextBox();
            this.lblTaxPayer_odr = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txtTaxPayer_odr = new System.Windows.Forms.TextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.btnSelectGN_Currencies = new System.Windows.Forms.Button();
            this.lblTaxPayer_cfee = new System.Windows.Forms.Label();
            this.lblTaxPayer_exr = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.txtTaxPayer_cfee = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.txtTaxPayer_exr = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.txtTaxPayer_odt = new System.Windows.Forms.TextBox();
            this.txtGN_Currencies_ID_N = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.tabPage_inp_1 = new System.Windows.Forms.TabPage();
            this.tabPage_inp_2 = new System.Windows.Forms.TabPage();
            this.tabPage_inp_3 = new System.Windows.Forms.TabPage();
            this.lblTaxPayer_tcpbs = new System.Windows.Forms.Label();
            this.label43 = new System.Windows.Forms.Label();
            this.txtTaxPayer_tcpbs = new System.Windows.Forms.TextBox();
            this.lblTaxPayer_bros = new System.Windows.Forms.Label();
            this.label45 = new System.Windows.Forms.Label();
            this.txtTaxPayer_bros = new System.Windows.Forms.TextBox();
            this.lblTaxPayer_spro = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.txtTaxPayer_spro = new System.Windows.Forms.TextBox();
            this.lblTaxPayer_consfee = new System.Windows.Forms.Label();
            this.label41 = new System.Windows.Forms.Label();
            this.txtTaxPayer_consfee = new System.Windows.Forms.TextBox();
            this.tabPage_inp_4 = new System.Windows.Forms.TabPage();
            this.tabPage_inp_5 = new System.Windows.Forms.TabPage();
            this.tabPage_inp_6 = new System.Windows.Forms.TabPage();
            this.tabPage_inp_7 = new System.Windows.Forms.TabPage();
            this.lblTaxPayer_sscv = new System.Windows.Forms.Label();
            this.lblTaxPayer_nw = new System.Windows.Forms.Label();
            this.lblTaxPayer_ssrv = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.txtTaxPayer_sscv = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.txtTaxPayer_ssrv = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.txtTaxPayer_nw = new System.Windows.Forms.TextBox();
            this.tabPage_Payment = new System.Windows.Forms.TabPage();
            this.txtCM_Good_ID_N = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.btnTest = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.tabControl1.SuspendLayout();
            this.tabPage_RowInfo.SuspendLayout();
            this.tabPage_General.SuspendLayout();
            this.tabPage_inp_3.SuspendLayout();
            this.tabPage_inp_7.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.Location = new System.Drawing.Point(667, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(105, 23);
            this.label1.TabIndex = 5;
            this.label1.Text = "مشخصات فاکتور";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtInvoiceInfo
            // 
            this.txtInvoiceInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtInvoiceInfo.Location = new System.Drawing.Point(382, 12);
            this.txtInvoiceInfo.Name = "txtInvoiceInfo";
            this.txtInvoiceInfo.ReadOnly = true;
            this.txtInvoiceInfo.Size = new System.Drawing.Size(279, 23);
            this.txtInvoiceInfo.TabIndex = 0;
            this.txtInvoiceInfo.TabStop = false;
            // 
            // txtTaxPayer_taxid
            // 
            this.txtTaxPayer_taxid.Location = new System.Drawing.Point(12, 12);
            this.txtTaxPayer_taxid.Name = "txtTaxPayer_taxid";
            this.txtTaxPayer_taxid.ReadOnly = true;
            this.txtTaxPayer_taxid.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtTaxPayer_taxid.Size = new System.Drawing.Size(190, 23);
            this.txtTaxPayer_taxid.TabIndex = 1;
            this.txtTaxPayer_taxid.TabStop = false;
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.Location = new System.Drawing.Point(697, 524);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 25);
            this.btnSave.TabIndex = 14;
            this.btnSave.Text = "ثبت";
            this.toolTip1.SetToolTip(this.btnSave, "Ctrl+S");
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnExit
            // 
            this.btnExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExit.Location = new System.Drawing.Point(616, 524);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(75, 25);
            this.btnExit.TabIndex = 15;
            this.btnExit.Text = "خروج";
            this.toolTip1.SetToolTip(this.btnExit, "Esc");
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // txtTaxPayer_olt
            // 
            this.txtTaxPayer_olt.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTaxPayer_olt.Location = new System.Drawing.Point(6, 184);
            this.txtTaxPayer_olt.Name = "txtTaxPayer_olt";
            this.txtTaxPayer_olt.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtTaxPayer_olt.Size = new System.Drawing.Size(499, 23);
            this.txtTaxPayer_olt.TabIndex = 108;
            this.txtTaxPayer_olt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabPage_RowInfo);
            this.tabControl1.Controls.Add(this.tabPage_General);
            this.tabControl1.Controls.Add(this.tabPage_inp_1);
            this.tabControl1.Controls.Add(this.tabPage_inp_2);
            this.tabControl1.Controls.Add(this.tabPage_inp_3);
            this.tabControl1.Controls.Add(this.tabPage_inp_4);
            this.tabControl1.Controls.Add(this.tabPage_inp_5);
            this.tabControl1.Controls.Add(this.tabPage_inp_6);
            this.tabControl1.Controls.Add(this.tabPage_inp_7);
            this.tabControl1.Controls.Add(this.tabPage_Payment);
            this.tabControl1.Location = new System.Drawing.Point(12, 70);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.RightToLeftLayout = true;
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(760, 448);
            this.tabControl1.TabIndex = 4;
            // 
            // tabPage_RowInfo
            // 
            this.tabPage_RowInfo.Controls.Add(this.btnDiscountTot);
            this.tabPage_RowInfo.Controls.Add(this.txtTaxPayer_prdis);
            this.tabPage_RowInfo.Controls.Add(this.txtTaxPayer_tsstam);
            this.tabPage_RowInfo.Controls.Add(this.txtTaxPayer_vam);
            this.tabPage_RowInfo.Controls.Add(this.txtTaxPayer_adis);
            this.tabPage_RowInfo.Controls.Add(this.txtTaxPayer_dis);
            this.tabPage_RowInfo.Controls.Add(this.txtTaxPercent);
            this.tabPage_RowInfo.Controls.Add(this.txtDiscountPercent);
            this.tabPage_RowInfo.Controls.Add(this.txtQuantity);
            this.tabPage_RowInfo.Controls.Add(this.label39);
            this.tabPage_RowInfo.Controls.Add(this.txtPayableTot);
            this.tabPage_RowInfo.Controls.Add(this.label38);
            this.tabPage_RowInfo.Controls.Add(this.txtTaxTot);
            this.tabPage_RowInfo.Controls.Add(this.label37);
            this.tabPage_RowInfo.Controls.Add(this.txtTotalPriceAfterDiscount);
            this.tabPage_RowInfo.Controls.Add(this.txtDiscountTot);
            this.tabPage_RowInfo.Controls.Add(this.label36);
            this.tabPage_RowInfo.Controls.Add(this.txtTotalPrice);
            this.tabPage_RowInfo.Controls.Add(this.label35);
            this.tabPage_RowInfo.Controls.Add(this.txtUnitPrice);
            this.tabPage_RowInfo.Controls.Add(this.label34);
            this.tabPage_RowInfo.Controls.Add(this.txtCM_MeasureUnit_ID_N);
            this.tabPage_RowInfo.Controls.Add(this.label5);
            this.tabPage_RowInfo.Location = new System.Drawing.Point(4, 25);
            this.tabPage_RowInfo.Name = "tabPage_RowInfo";
            this.tabPage_RowInfo.Size = new System.Drawing.Size(752, 419);
            this.tabPage_RowInfo.TabIndex = 9;
            this.tabPage_RowInfo.Text = "اطلاعات ردیف";
            this.tabPage_RowInfo.UseVisualStyleBackColor = true;
            // 
            // btnDiscountTot
            // 
            this.btnDiscountTot.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDiscountTot.Image = global::BriveTra.Properties.Resources.check21;
            this.btnDiscountTot.Location = new System.Drawing.Point(278, 96);
            this.btnDiscountTot.Name = "btnDiscountTot";
            this.btnDiscountTot.Size = new System.Drawing.Size(31, 24);
            this.btnDiscountTot.TabIndex = 102;
            this.toolTip1.SetToolTip(this.btnDiscountTot, "ویرایش مبلغ تخفیف");
            this.btnDiscountTot.UseVisualStyleBackColor = true;
            this.btnDiscountTot.Click += new System.EventHandler(this.btnDiscountTot_Click);
            // 
            // txtTaxPayer_prdis
            // 
            this.txtTaxPayer_prdis.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTaxPayer_prdis.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.txtTaxPayer_prdis.Location = new System.Drawing.Point(11, 68);
            this.txtTaxPayer_prdis.Name = "txtTaxPayer_prdis";
            this.txtTaxPayer_prdis.ReadOnly = true;
            this.txtTaxPayer_prdis.Size = new System.Drawing.Size(261, 23);
            this.txtTaxPayer_prdis.TabIndex = 31;
            this.txtTaxPayer_prdis.TabStop = false;
            // 
            // txtTaxPayer_tsstam
            // 
            this.txtTaxPayer_tsstam.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTaxPayer_tsstam.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.txtTaxPayer_tsstam.Location = new System.Drawing.Point(11, 184);
            this.txtTaxPayer_tsstam.Name = "txtTaxPayer_tsstam";
            this.txtTaxPayer_tsstam.ReadOnly = true;
            this.txtTaxPayer_tsstam.Size = new System.Drawing.Size(261, 23);
            this.txtTaxPayer_tsstam.TabIndex = 30;
            this.txtTaxPayer_tsstam.TabStop = false;
            // 
            // txtTaxPayer_vam
            // 
            this.txtTaxPayer_vam.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTaxPayer_vam.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.txtTaxPayer_vam.Location = new System.Drawing.Point(11, 155);
            this.txtTaxPayer_vam.Name = "txtTaxPayer_vam";
            this.txtTaxPayer_vam.ReadOnly = true;
            this.txtTaxPayer_vam.Size = new System.Drawing.Size(261, 23);
            this.txtTaxPayer_vam.TabIndex = 29;
            this.txtTaxPayer_vam.TabStop = false;
            // 
            // txtTaxPayer_adis
            // 
            this.txtTaxPayer_adis.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTaxPayer_adis.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.txtTaxPayer_adis.Location = new System.Drawing.Point(11, 126);
            this.txtTaxPayer_adis.Name = "txtTaxPayer_adis";
            this.txtTaxPayer_adis.ReadOnly = true;
            this.txtTaxPayer_adis.Size = new System.Drawing.Size(261, 23);
            this.txtTaxPayer_adis.TabIndex = 28;
            this.txtTaxPayer_adis.TabStop = false;
            // 
            // txtTaxPayer_dis
            // 
            this.txtTaxPayer_dis.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTaxPayer_dis.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.txtTaxPayer_dis.Location = new System.Drawing.Point(11, 97);
            this.txtTaxPayer_dis.Name = "txtTaxPayer_dis";
            this.txtTaxPayer_dis.ReadOnly = true;
            this.txtTaxPayer_dis.Size = new System.Drawing.Size(261, 23);
            this.txtTaxPayer_dis.TabIndex = 27;
            this.txtTaxPayer_dis.TabStop = false;
            // 
            // txtTaxPercent
            // 
            this.txtTaxPercent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTaxPercent.Location = new System.Drawing.Point(499, 155);
            this.txtTaxPercent.Name = "txtTaxPercent";
            this.txtTaxPercent.ReadOnly = true;
            this.txtTaxPercent.Size = new System.Drawing.Size(95, 23);
            this.txtTaxPercent.TabIndex = 11;
            this.txtTaxPercent.TabStop = false;
            // 
            // txtDiscountPercent
            // 
            this.txtDiscountPercent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDiscountPercent.Location = new System.Drawing.Point(499, 97);
            this.txtDiscountPercent.Name = "txtDiscountPercent";
            this.txtDiscountPercent.ReadOnly = true;
            this.txtDiscountPercent.Size = new System.Drawing.Size(95, 23);
            this.txtDiscountPercent.TabIndex = 8;
            this.txtDiscountPercent.TabStop = false;
            // 
            // txtQuantity
            // 
            this.txtQuantity.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtQuantity.Location = new System.Drawing.Point(433, 10);
            this.txtQuantity.Name = "txtQuantity";
            this.txtQuantity.ReadOnly = true;
            this.txtQuantity.Size = new System.Drawing.Size(161, 23);
            this.txtQuantity.TabIndex = 26;
            this.txtQuantity.TabStop = false;
            // 
            // label39
            // 
            this.label39.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label39.Location = new System.Drawing.Point(600, 184);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(149, 23);
            this.label39.TabIndex = 24;
            this.label39.Text = "مبلغ قابل پرداخت";
            this.label39.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtPayableTot
            // 
            this.txtPayableTot.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPayableTot.Location = new System.Drawing.Point(278, 184);
            this.txtPayableTot.Name = "txtPayableTot";
            this.txtPayableTot.ReadOnly = true;
            this.txtPayableTot.Size = new System.Drawing.Size(316, 23);
            this.txtPayableTot.TabIndex = 13;
            this.txtPayableTot.TabStop = false;
            // 
            // label38
            // 
            this.label38.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label38.Location = new System.Drawing.Point(600, 155);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(149, 23);
            this.label38.TabIndex = 22;
            this.label38.Text = "مالیات";
            this.label38.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtTaxTot
            // 
            this.txtTaxTot.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTaxTot.Location = new System.Drawing.Point(278, 155);
            this.txtTaxTot.Name = "txtTaxTot";
            this.txtTaxTot.ReadOnly = true;
            this.txtTaxTot.Size = new System.Drawing.Size(215, 23);
            this.txtTaxTot.TabIndex = 12;
            this.txtTaxTot.TabStop = false;
            // 
            // label37
            // 
            this.label37.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label37.Location = new System.Drawing.Point(600, 126);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(149, 23);
            this.label37.TabIndex = 20;
            this.label37.Text = "جمع مبلغ پس از تخفیف";
            this.label37.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtTotalPriceAfterDiscount
            // 
            this.txtTotalPriceAfterDiscount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTotalPriceAfterDiscount.Location = new System.Drawing.Point(278, 126);
            this.txtTotalPriceAfterDiscount.Name = "txtTotalPriceAfterDiscount";
            this.txtTotalPriceAfterDiscount.ReadOnly = true;
            this.txtTotalPriceAfterDiscount.Size = new System.Drawing.Size(316, 23);
            this.txtTotalPriceAfterDiscount.TabIndex = 10;
            this.txtTotalPriceAfterDiscount.TabStop = false;
            // 
            // txtDiscountTot
            // 
            this.txtDiscountTot.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDiscountTot.Location = new System.Drawing.Point(315, 97);
            this.txtDiscountTot.Name = "txtDiscountTot";
            this.txtDiscountTot.ReadOnly = true;
            this.txtDiscountTot.Size = new System.Drawing.Size(178, 23);
            this.txtDiscountTot.TabIndex = 9;
            this.txtDiscountTot.TabStop = false;
            // 
            // label36
            // 
            this.label36.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label36.Location = new System.Drawing.Point(600, 97);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(149, 23);
            this.label36.TabIndex = 18;
            this.label36.Text = "تخفیف";
            this.label36.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtTotalPrice
            // 
            this.txtTotalPrice.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTotalPrice.Location = new System.Drawing.Point(278, 68);
            this.txtTotalPrice.Name = "txtTotalPrice";
            this.txtTotalPrice.ReadOnly = true;
            this.txtTotalPrice.Size = new System.Drawing.Size(316, 23);
            this.txtTotalPrice.TabIndex = 7;
            this.txtTotalPrice.TabStop = false;
            // 
            // label35
            // 
            this.label35.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label35.Location = new System.Drawing.Point(600, 68);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(149, 23);
            this.label35.TabIndex = 16;
            this.label35.Text = "جمع مبلغ";
            this.label35.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtUnitPrice
            // 
            this.txtUnitPrice.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtUnitPrice.Location = new System.Drawing.Point(11, 39);
            this.txtUnitPrice.Name = "txtUnitPrice";
            this.txtUnitPrice.ReadOnly = true;
            this.txtUnitPrice.Size = new System.Drawing.Size(583, 23);
            this.txtUnitPrice.TabIndex = 6;
            this.txtUnitPrice.TabStop = false;
            // 
            // label34
            // 
            this.label34.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label34.Location = new System.Drawing.Point(600, 39);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(149, 23);
            this.label34.TabIndex = 14;
            this.label34.Text = "بهای واحد";
            this.label34.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtCM_MeasureUnit_ID_N
            // 
            this.txtCM_MeasureUnit_ID_N.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCM_MeasureUnit_ID_N.Location = new System.Drawing.Point(11, 10);
            this.txtCM_MeasureUnit_ID_N.Name = "txtCM_MeasureUnit_ID_N";
            this.txtCM_MeasureUnit_ID_N.ReadOnly = true;
            this.txtCM_MeasureUnit_ID_N.Size = new System.Drawing.Size(416, 23);
            this.txtCM_MeasureUnit_ID_N.TabIndex = 5;
            this.txtCM_MeasureUnit_ID_N.TabStop = false;
            // 
            // label5
            // 
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label5.Location = new System.Drawing.Point(600, 10);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(149, 23);
            this.label5.TabIndex = 12;
            this.label5.Text = "مقدار";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tabPage_General
            // 
            this.tabPage_General.Controls.Add(this.label52);
            this.tabPage_General.Controls.Add(this.txtTaxPayer_bsrn);
            this.tabPage_General.Controls.Add(this.lblTaxPayer_tsstam);
            this.tabPage_General.Controls.Add(this.lblTaxPayer_vop);
            this.tabPage_General.Controls.Add(this.label47);
            this.tabPage_General.Controls.Add(this.txtTaxPayer_vop);
            this.tabPage_General.Controls.Add(this.lblTaxPayer_cop);
            this.tabPage_General.Controls.Add(this.label49);
            this.tabPage_General.Controls.Add(this.txtTaxPayer_cop);
            this.tabPage_General.Controls.Add(this.lblTaxPayer_olam);
            this.tabPage_General.Controls.Add(this.label12);
            this.tabPage_General.Controls.Add(this.txtTaxPayer_olam);
            this.tabPage_General.Controls.Add(this.lblTaxPayer_olr);
            this.tabPage_General.Controls.Add(this.label14);
            this.tabPage_General.Controls.Add(this.txtTaxPayer_olr);
            this.tabPage_General.Controls.Add(this.lblTaxPayer_odam);
            this.tabPage_General.Controls.Add(this.label40);
            this.tabPage_General.Controls.Add(this.txtTaxPayer_odam);
            this.tabPage_General.Controls.Add(this.lblTaxPayer_odr);
            this.tabPage_General.Controls.Add(this.label3);
            this.tabPage_General.Controls.Add(this.txtTaxPayer_odr);
            this.tabPage_General.Controls.Add(this.button1);
            this.tabPage_General.Controls.Add(this.btnSelectGN_Currencies);
            this.tabPage_General.Controls.Add(this.lblTaxPayer_cfee);
            this.tabPage_General.Controls.Add(this.lblTaxPayer_exr);
            this.tabPage_General.Controls.Add(this.label23);
            this.tabPage_General.Controls.Add(this.txtTaxPayer_cfee);
            this.tabPage_General.Controls.Add(this.label22);
            this.tabPage_General.Controls.Add(this.txtTaxPayer_exr);
            this.tabPage_General.Controls.Add(this.label10);
            this.tabPage_General.Controls.Add(this.label9);
            this.tabPage_General.Controls.Add(this.txtTaxPayer_odt);
            this.tabPage_General.Controls.Add(this.txtTaxPayer_olt);
            this.tabPage_General.Controls.Add(this.txtGN_Currencies_ID_N);
            this.tabPage_General.Controls.Add(this.label7);
            this.tabPage_General.Location = new System.Drawing.Point(4, 25);
            this.tabPage_General.Name = "tabPage_General";
            this.tabPage_General.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_General.Size = new System.Drawing.Size(752, 419);
            this.tabPage_General.TabIndex = 0;
            this.tabPage_General.Text = "اطلاعات تکمیلی";
            this.tabPage_General.UseVisualStyleBackColor = true;
            // 
            // label52
            // 
            this.label52.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label52.Location = new System.Drawing.Point(511, 329);
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size(235, 23);
            this.label52.TabIndex = 738;
            this.label52.Text = "شناسه یکتای ثبت قرارداد حق العمل کاری";
            this.label52.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtTaxPayer_bsrn
            // 
            this.txtTaxPayer_bsrn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTaxPayer_bsrn.Location = new System.Drawing.Point(315, 329);
            this.txtTaxPayer_bsrn.Name = "txtTaxPayer_bsrn";
            this.txtTaxPayer_bsrn.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtTaxPayer_bsrn.Size = new System.Drawing.Size(190, 23);
            this.txtTaxPayer_bsrn.TabIndex = 114;
            // 
            // lblTaxPayer_tsstam
            // 
            this.lblTaxPayer_tsstam.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTaxPayer_tsstam.Location = new System.Drawing.Point(7, 382);
            this.lblTaxPayer_tsstam.Name = "lblTaxPayer_tsstam";
            this.lblTaxPayer_tsstam.Size = new System.Drawing.Size(75, 23);
            this.lblTaxPayer_tsstam.TabIndex = 736;
            this.lblTaxPayer_tsstam.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTaxPayer_tsstam.Visible = false;
            // 
            // lblTaxPayer_vop
            // 
            this.lblTaxPayer_vop.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTaxPayer_vop.Location = new System.Drawing.Point(6, 300);
            this.lblTaxPayer_vop.Name = "lblTaxPayer_vop";
            this.lblTaxPayer_vop.Size = new System.Drawing.Size(303, 23);
            this.lblTaxPayer_vop.TabIndex = 733;
            this.lblTaxPayer_vop.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label47
            // 
            this.label47.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label47.Location = new System.Drawing.Point(511, 300);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(235, 23);
            this.label47.TabIndex = 732;
            this.label47.Text = "سهم مالیات بر ارزش افزوده از پرداخت";
            this.label47.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtTaxPayer_vop
            // 
            this.txtTaxPayer_vop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTaxPayer_vop.Location = new System.Drawing.Point(315, 300);
            this.txtTaxPayer_vop.Name = "txtTaxPayer_vop";
            this.txtTaxPayer_vop.ReadOnly = true;
            this.txtTaxPayer_vop.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtTaxPayer_vop.Size = new System.Drawing.Size(190, 23);
            this.txtTaxPayer_vop.TabIndex = 112;
            this.txtTaxPayer_vop.TabStop = false;
            this.txtTaxPayer_vop.TextChanged += new System.EventHandler(this.txtTaxPayer_vop_TextChanged);
            // 
            // lblTaxPayer_cop
            // 
            this.lblTaxPayer_cop.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTaxPayer_cop.Location = new System.Drawing.Point(6, 271);
            this.lblTaxPayer_cop.Name = "lblTaxPayer_cop";
            this.lblTaxPayer_cop.Size = new System.Drawing.Size(303, 23);
            this.lblTaxPayer_cop.TabIndex = 730;
            this.lblTaxPayer_cop.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label49
            // 
            this.label49.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label49.Location = new System.Drawing.Point(511, 271);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(235, 23);
            this.label49.TabIndex = 729;
            this.label49.Text = "سهم نقدی از پرداخت";
            this.label49.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtTaxPayer_cop
            // 
            this.txtTaxPayer_cop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTaxPayer_cop.Location = new System.Drawing.Point(315, 271);
            this.txtTaxPayer_cop.Name = "txtTaxPayer_cop";
            this.txtTaxPayer_cop.ReadOnly = true;
            this.txtTaxPayer_cop.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtTaxPayer_cop.Size = new System.Drawing.Size(190, 23);
            this.txtTaxPayer_cop.TabIndex = 111;
            this.txtTaxPayer_cop.TabStop = false;
            this.txtTaxPayer_cop.TextChanged += new System.EventHandler(this.txtTaxPayer_cop_TextChanged);
            // 
            // lblTaxPayer_olam
            // 
            this.lblTaxPayer_olam.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTaxPayer_olam.Location = new System.Drawing.Point(6, 242);
            this.lblTaxPayer_olam.Name = "lblTaxPayer_olam";
            this.lblTaxPayer_olam.Size = new System.Drawing.Size(303, 23);
            this.lblTaxPayer_olam.TabIndex = 727;
            this.lblTaxPayer_olam.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label12
            // 
            this.label12.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label12.Location = new System.Drawing.Point(511, 242);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(235, 23);
            this.label12.TabIndex = 726;
            this.label12.Text = "مبلغ سایر وجوه قانونی";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtTaxPayer_olam
            // 
            this.txtTaxPayer_olam.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTaxPayer_olam.Location = new System.Drawing.Point(315, 242);
            this.txtTaxPayer_olam.Name = "txtTaxPayer_olam";
            this.txtTaxPayer_olam.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtTaxPayer_olam.Size = new System.Drawing.Size(190, 23);
            this.txtTaxPayer_olam.TabIndex = 110;
            this.txtTaxPayer_olam.TextChanged += new System.EventHandler(this.txtTaxPayer_olam_TextChanged);
            // 
            // lblTaxPayer_olr
            // 
            this.lblTaxPayer_olr.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTaxPayer_olr.Location = new System.Drawing.Point(6, 213);
            this.lblTaxPayer_olr.Name = "lblTaxPayer_olr";
            this.lblTaxPayer_olr.Size = new System.Drawing.Size(303, 23);
            this.lblTaxPayer_olr.TabIndex = 724;
            this.lblTaxPayer_olr.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label14
            // 
            this.label14.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label14.Location = new System.Drawing.Point(511, 213);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(235, 23);
            this.label14.TabIndex = 723;
            this.label14.Text = "نرخ سایر وجوه قانونی";
            this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtTaxPayer_olr
            // 
            this.txtTaxPayer_olr.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTaxPayer_olr.Location = new System.Drawing.Point(315, 213);
            this.txtTaxPayer_olr.Name = "txtTaxPayer_olr";
            this.txtTaxPayer_olr.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtTaxPayer_olr.Size = new System.Drawing.Size(190, 23);
            this.txtTaxPayer_olr.TabIndex = 109;
            this.txtTaxPayer_olr.TextChanged += new System.EventHandler(this.txtTaxPayer_olr_TextChanged);
            // 
            // lblTaxPayer_odam
            // 
            this.lblTaxPayer_odam.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTaxPayer_odam.Location = new System.Drawing.Point(6, 153);
            this.lblTaxPayer_odam.Name = "lblTaxPayer_odam";
            this.lblTaxPayer_odam.Size = new System.Drawing.Size(303, 23);
            this.lblTaxPayer_odam.TabIndex = 721;
            this.lblTaxPayer_odam.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label40
            // 
            this.label40.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label40.Location = new System.Drawing.Point(511, 153);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(235, 23);
            this.label40.TabIndex = 720;
            this.label40.Text = "مبلغ سایر مالیات و عوارض";
            this.label40.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtTaxPayer_odam
            // 
            this.txtTaxPayer_odam.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTaxPayer_odam.Location = new System.Drawing.Point(315, 153);
            this.txtTaxPayer_odam.Name = "txtTaxPayer_odam";
            this.txtTaxPayer_odam.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtTaxPayer_odam.Size = new System.Drawing.Size(190, 23);
            this.txtTaxPayer_odam.TabIndex = 107;
            this.txtTaxPayer_odam.TextChanged += new System.EventHandler(this.txtTaxPayer_odam_TextChanged);
            // 
            // lblTaxPayer_odr
            // 
            this.lblTaxPayer_odr.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTaxPayer_odr.Location = new System.Drawing.Point(6, 124);
            this.lblTaxPayer_odr.Name = "lblTaxPayer_odr";
            this.lblTaxPayer_odr.Size = new System.Drawing.Size(303, 23);
            this.lblTaxPayer_odr.TabIndex = 718;
            this.lblTaxPayer_odr.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.Location = new System.Drawing.Point(511, 124);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(235, 23);
            this.label3.TabIndex = 717;
            this.label3.Text = "نرخ سایر مالیات و عوارض";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtTaxPayer_odr
            // 
            this.txtTaxPayer_odr.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTaxPayer_odr.Location = new System.Drawing.Point(315, 124);
            this.txtTaxPayer_odr.Name = "txtTaxPayer_odr";
            this.txtTaxPayer_odr.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtTaxPayer_odr.Size = new System.Drawing.Size(190, 23);
            this.txtTaxPayer_odr.TabIndex = 106;
            this.txtTaxPayer_odr.TextChanged += new System.EventHandler(this.txtTaxPayer_odr_TextChanged);
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.Image = global::BriveTra.Properties.Resources.delete21;
            this.button1.Location = new System.Drawing.Point(442, 8);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(31, 24);
            this.button1.TabIndex = 101;
            this.toolTip1.SetToolTip(this.button1, "لغو انتخاب ارز");
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // btnSelectGN_Currencies
            // 
            this.btnSelectGN_Currencies.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSelectGN_Currencies.Location = new System.Drawing.Point(474, 8);
            this.btnSelectGN_Currencies.Name = "btnSelectGN_Currencies";
            this.btnSelectGN_Currencies.Size = new System.Drawing.Size(31, 23);
            this.btnSelectGN_Currencies.TabIndex = 100;
            this.btnSelectGN_Currencies.Text = "...";
            this.toolTip1.SetToolTip(this.btnSelectGN_Currencies, "انتخاب ارز");
            this.btnSelectGN_Currencies.UseVisualStyleBackColor = true;
            this.btnSelectGN_Currencies.Click += new System.EventHandler(this.btnSelectGN_Currencies_Click);
            // 
            // lblTaxPayer_cfee
            // 
            this.lblTaxPayer_cfee.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTaxPayer_cfee.Location = new System.Drawing.Point(6, 37);
            this.lblTaxPayer_cfee.Name = "lblTaxPayer_cfee";
            this.lblTaxPayer_cfee.Size = new System.Drawing.Size(303, 23);
            this.lblTaxPayer_cfee.TabIndex = 711;
            this.lblTaxPayer_cfee.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTaxPayer_exr
            // 
            this.lblTaxPayer_exr.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTaxPayer_exr.Location = new System.Drawing.Point(6, 66);
            this.lblTaxPayer_exr.Name = "lblTaxPayer_exr";
            this.lblTaxPayer_exr.Size = new System.Drawing.Size(303, 23);
            this.lblTaxPayer_exr.TabIndex = 710;
            this.lblTaxPayer_exr.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label23
            // 
            this.label23.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label23.Location = new System.Drawing.Point(511, 37);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(235, 23);
            this.label23.TabIndex = 31;
            this.label23.Text = "میزان ارز";
            this.label23.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtTaxPayer_cfee
            // 
            this.txtTaxPayer_cfee.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTaxPayer_cfee.Location = new System.Drawing.Point(315, 37);
            this.txtTaxPayer_cfee.Name = "txtTaxPayer_cfee";
            this.txtTaxPayer_cfee.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtTaxPayer_cfee.Size = new System.Drawing.Size(190, 23);
            this.txtTaxPayer_cfee.TabIndex = 103;
            this.txtTaxPayer_cfee.TextChanged += new System.EventHandler(this.txtTaxPayer_cfee_TextChanged);
            // 
            // label22
            // 
            this.label22.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label22.Location = new System.Drawing.Point(511, 66);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(235, 23);
            this.label22.TabIndex = 29;
            this.label22.Text = "نرخ برابری ارز با ریال";
            this.label22.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtTaxPayer_exr
            // 
            this.txtTaxPayer_exr.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTaxPayer_exr.Location = new System.Drawing.Point(315, 66);
            this.txtTaxPayer_exr.Name = "txtTaxPayer_exr";
            this.txtTaxPayer_exr.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtTaxPayer_exr.Size = new System.Drawing.Size(190, 23);
            this.txtTaxPayer_exr.TabIndex = 104;
            this.txtTaxPayer_exr.TextChanged += new System.EventHandler(this.txtTaxPayer_exr_TextChanged);
            // 
            // label10
            // 
            this.label10.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label10.Location = new System.Drawing.Point(511, 184);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(235, 23);
            this.label10.TabIndex = 15;
            this.label10.Text = "موضوع سایر وجوه قانونی";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label9
            // 
            this.label9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label9.Location = new System.Drawing.Point(511, 95);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(235, 23);
            this.label9.TabIndex = 14;
            this.label9.Text = "موضوع سایر مالیات و عوارض";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtTaxPayer_odt
            // 
            this.txtTaxPayer_odt.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTaxPayer_odt.Location = new System.Drawing.Point(6, 95);
            this.txtTaxPayer_odt.Name = "txtTaxPayer_odt";
            this.txtTaxPayer_odt.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtTaxPayer_odt.Size = new System.Drawing.Size(499, 23);
            this.txtTaxPayer_odt.TabIndex = 105;
            this.txtTaxPayer_odt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtGN_Currencies_ID_N
            // 
            this.txtGN_Currencies_ID_N.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtGN_Currencies_ID_N.Location = new System.Drawing.Point(91, 8);
            this.txtGN_Currencies_ID_N.Name = "txtGN_Currencies_ID_N";
            this.txtGN_Currencies_ID_N.ReadOnly = true;
            this.txtGN_Currencies_ID_N.Size = new System.Drawing.Size(350, 23);
            this.txtGN_Currencies_ID_N.TabIndex = 102;
            this.txtGN_Currencies_ID_N.TabStop = false;
            // 
            // label7
            // 
            this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label7.Location = new System.Drawing.Point(511, 8);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(235, 23);
            this.label7.TabIndex = 9;
            this.label7.Text = "انتخاب ارز";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tabPage_inp_1
            // 
            this.tabPage_inp_1.Location = new System.Drawing.Point(4, 25);
            this.tabPage_inp_1.Name = "tabPage_inp_1";
            this.tabPage_inp_1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_inp_1.Size = new System.Drawing.Size(752, 419);
            this.tabPage_inp_1.TabIndex = 1;
            this.tabPage_inp_1.Text = "الگوی فروش";
            this.tabPage_inp_1.UseVisualStyleBackColor = true;
            // 
            // tabPage_inp_2
            // 
            this.tabPage_inp_2.Location = new System.Drawing.Point(4, 25);
            this.tabPage_inp_2.Name = "tabPage_inp_2";
            this.tabPage_inp_2.Size = new System.Drawing.Size(752, 419);
            this.tabPage_inp_2.TabIndex = 2;
            this.tabPage_inp_2.Text = "الگوی فروش ارزی";
            this.tabPage_inp_2.UseVisualStyleBackColor = true;
            // 
            // tabPage_inp_3
            // 
            this.tabPage_inp_3.Controls.Add(this.lblTaxPayer_tcpbs);
            this.tabPage_inp_3.Controls.Add(this.label43);
            this.tabPage_inp_3.Controls.Add(this.txtTaxPayer_tcpbs);
            this.tabPage_inp_3.Controls.Add(this.lblTaxPayer_bros);
            this.tabPage_inp_3.Controls.Add(this.label45);
            this.tabPage_inp_3.Controls.Add(this.txtTaxPayer_bros);
            this.tabPage_inp_3.Controls.Add(this.lblTaxPayer_spro);
            this.tabPage_inp_3.Controls.Add(this.label24);
            this.tabPage_inp_3.Controls.Add(this.txtTaxPayer_spro);
            this.tabPage_inp_3.Controls.Add(this.lblTaxPayer_consfee);
            this.tabPage_inp_3.Controls.Add(this.label41);
            this.tabPage_inp_3.Controls.Add(this.txtTaxPayer_consfee);
            this.tabPage_inp_3.Location = new System.Drawing.Point(4, 25);
            this.tabPage_inp_3.Name = "tabPage_inp_3";
            this.tabPage_inp_3.Size = new System.Drawing.Size(752, 419);
            this.tabPage_inp_3.TabIndex = 3;
            this.tabPage_inp_3.Text = "الگوی طلا، جواهر و پلاتین";
            this.tabPage_inp_3.UseVisualStyleBackColor = true;
            // 
            // lblTaxPayer_tcpbs
            // 
            this.lblTaxPayer_tcpbs.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTaxPayer_tcpbs.Location = new System.Drawing.Point(9, 95);
            this.lblTaxPayer_tcpbs.Name = "lblTaxPayer_tcpbs";
            this.lblTaxPayer_tcpbs.Size = new System.Drawing.Size(351, 23);
            this.lblTaxPayer_tcpbs.TabIndex = 739;
            this.lblTaxPayer_tcpbs.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label43
            // 
            this.label43.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label43.Location = new System.Drawing.Point(558, 95);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(191, 23);
            this.label43.TabIndex = 738;
            this.label43.Text = "جمع کل اجرت، حق العمل و سود";
            this.label43.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtTaxPayer_tcpbs
            // 
            this.txtTaxPayer_tcpbs.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTaxPayer_tcpbs.Location = new System.Drawing.Point(366, 95);
            this.txtTaxPayer_tcpbs.Name = "txtTaxPayer_tcpbs";
            this.txtTaxPayer_tcpbs.ReadOnly = true;
            this.txtTaxPayer_tcpbs.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtTaxPayer_tcpbs.Size = new System.Drawing.Size(190, 23);
            this.txtTaxPayer_tcpbs.TabIndex = 203;
            this.txtTaxPayer_tcpbs.TabStop = false;
            this.txtTaxPayer_tcpbs.TextChanged += new System.EventHandler(this.txtTaxPayer_tcpbs_TextChanged);
            // 
            // lblTaxPayer_bros
            // 
            this.lblTaxPayer_bros.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTaxPayer_bros.Location = new System.Drawing.Point(9, 66);
            this.lblTaxPayer_bros.Name = "lblTaxPayer_bros";
            this.lblTaxPayer_bros.Size = new System.Drawing.Size(351, 23);
            this.lblTaxPayer_bros.TabIndex = 736;
            this.lblTaxPayer_bros.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label45
            // 
            this.label45.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label45.Location = new System.Drawing.Point(562, 66);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(187, 23);
            this.label45.TabIndex = 735;
            this.label45.Text = "حق العمل";
            this.label45.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtTaxPayer_bros
            // 
            this.txtTaxPayer_bros.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTaxPayer_bros.Location = new System.Drawing.Point(366, 66);
            this.txtTaxPayer_bros.Name = "txtTaxPayer_bros";
            this.txtTaxPayer_bros.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtTaxPayer_bros.Size = new System.Drawing.Size(190, 23);
            this.txtTaxPayer_bros.TabIndex = 202;
            this.txtTaxPayer_bros.TextChanged += new System.EventHandler(this.txtTaxPayer_bros_TextChanged);
            // 
            // lblTaxPayer_spro
            // 
            this.lblTaxPayer_spro.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTaxPayer_spro.Location = new System.Drawing.Point(9, 37);
            this.lblTaxPayer_spro.Name = "lblTaxPayer_spro";
            this.lblTaxPayer_spro.Size = new System.Drawing.Size(351, 23);
            this.lblTaxPayer_spro.TabIndex = 733;
            this.lblTaxPayer_spro.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label24
            // 
            this.label24.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label24.Location = new System.Drawing.Point(562, 37);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(187, 23);
            this.label24.TabIndex = 732;
            this.label24.Text = "سود فروشنده";
            this.label24.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtTaxPayer_spro
            // 
            this.txtTaxPayer_spro.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTaxPayer_spro.Location = new System.Drawing.Point(366, 37);
            this.txtTaxPayer_spro.Name = "txtTaxPayer_spro";
            this.txtTaxPayer_spro.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtTaxPayer_spro.Size = new System.Drawing.Size(190, 23);
            this.txtTaxPayer_spro.TabIndex = 201;
            this.txtTaxPayer_spro.TextChanged += new System.EventHandler(this.txtTaxPayer_spro_TextChanged);
            // 
            // lblTaxPayer_consfee
            // 
            this.lblTaxPayer_consfee.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTaxPayer_consfee.Location = new System.Drawing.Point(9, 8);
            this.lblTaxPayer_consfee.Name = "lblTaxPayer_consfee";
            this.lblTaxPayer_consfee.Size = new System.Drawing.Size(351, 23);
            this.lblTaxPayer_consfee.TabIndex = 730;
            this.lblTaxPayer_consfee.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label41
            // 
            this.label41.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label41.Location = new System.Drawing.Point(562, 8);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(187, 23);
            this.label41.TabIndex = 729;
            this.label41.Text = "اجرت ساخت";
            this.label41.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtTaxPayer_consfee
            // 
            this.txtTaxPayer_consfee.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTaxPayer_consfee.Location = new System.Drawing.Point(366, 8);
            this.txtTaxPayer_consfee.Name = "txtTaxPayer_consfee";
            this.txtTaxPayer_consfee.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtTaxPayer_consfee.Size = new System.Drawing.Size(190, 23);
            this.txtTaxPayer_consfee.TabIndex = 200;
            this.txtTaxPayer_consfee.TextChanged += new System.EventHandler(this.txtTaxPayer_consfee_TextChanged);
            // 
            // tabPage_inp_4
            // 
            this.tabPage_inp_4.Location = new System.Drawing.Point(4, 25);
            this.tabPage_inp_4.Name = "tabPage_inp_4";
            this.tabPage_inp_4.Size = new System.Drawing.Size(752, 419);
            this.tabPage_inp_4.TabIndex = 4;
            this.tabPage_inp_4.Text = "الگوی قرارداد پیمانکاری";
            this.tabPage_inp_4.UseVisualStyleBackColor = true;
            // 
            // tabPage_inp_5
            // 
            this.tabPage_inp_5.Location = new System.Drawing.Point(4, 25);
            this.tabPage_inp_5.Name = "tabPage_inp_5";
            this.tabPage_inp_5.Size = new System.Drawing.Size(752, 419);
            this.tabPage_inp_5.TabIndex = 5;
            this.tabPage_inp_5.Text = "الگوی قبوض خدماتی";
            this.tabPage_inp_5.UseVisualStyleBackColor = true;
            // 
            // tabPage_inp_6
            // 
            this.tabPage_inp_6.Location = new System.Drawing.Point(4, 25);
            this.tabPage_inp_6.Name = "tabPage_inp_6";
            this.tabPage_inp_6.Size = new System.Drawing.Size(752, 419);
            this.tabPage_inp_6.TabIndex = 6;
            this.tabPage_inp_6.Text = "الگوی بلیط هواپیما";
            this.tabPage_inp_6.UseVisualStyleBackColor = true;
            // 
            // tabPage_inp_7
            // 
            this.tabPage_inp_7.Controls.Add(this.lblTaxPayer_sscv);
            this.tabPage_inp_7.Controls.Add(this.lblTaxPayer_nw);
            this.tabPage_inp_7.Controls.Add(this.lblTaxPayer_ssrv);
            this.tabPage_inp_7.Controls.Add(this.label18);
            this.tabPage_inp_7.Controls.Add(this.txtTaxPayer_sscv);
            this.tabPage_inp_7.Controls.Add(this.label17);
            this.tabPage_inp_7.Controls.Add(this.txtTaxPayer_ssrv);
            this.tabPage_inp_7.Controls.Add(this.label16);
            this.tabPage_inp_7.Controls.Add(this.txtTaxPayer_nw);
            this.tabPage_inp_7.Location = new System.Drawing.Point(4, 25);
            this.tabPage_inp_7.Name = "tabPage_inp_7";
            this.tabPage_inp_7.Size = new System.Drawing.Size(752, 419);
            this.tabPage_inp_7.TabIndex = 7;
            this.tabPage_inp_7.Text = "الگوی صادرات";
            this.tabPage_inp_7.UseVisualStyleBackColor = true;
            // 
            // lblTaxPayer_sscv
            // 
            this.lblTaxPayer_sscv.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTaxPayer_sscv.Location = new System.Drawing.Point(3, 66);
            this.lblTaxPayer_sscv.Name = "lblTaxPayer_sscv";
            this.lblTaxPayer_sscv.Size = new System.Drawing.Size(434, 23);
            this.lblTaxPayer_sscv.TabIndex = 607;
            this.lblTaxPayer_sscv.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTaxPayer_nw
            // 
            this.lblTaxPayer_nw.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTaxPayer_nw.Location = new System.Drawing.Point(3, 8);
            this.lblTaxPayer_nw.Name = "lblTaxPayer_nw";
            this.lblTaxPayer_nw.Size = new System.Drawing.Size(434, 23);
            this.lblTaxPayer_nw.TabIndex = 606;
            this.lblTaxPayer_nw.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTaxPayer_ssrv
            // 
            this.lblTaxPayer_ssrv.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTaxPayer_ssrv.Location = new System.Drawing.Point(3, 37);
            this.lblTaxPayer_ssrv.Name = "lblTaxPayer_ssrv";
            this.lblTaxPayer_ssrv.Size = new System.Drawing.Size(434, 23);
            this.lblTaxPayer_ssrv.TabIndex = 605;
            this.lblTaxPayer_ssrv.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label18
            // 
            this.label18.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label18.Location = new System.Drawing.Point(639, 66);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(103, 23);
            this.label18.TabIndex = 32;
            this.label18.Text = "ارزش ارزی کالا";
            this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtTaxPayer_sscv
            // 
            this.txtTaxPayer_sscv.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTaxPayer_sscv.Location = new System.Drawing.Point(443, 66);
            this.txtTaxPayer_sscv.Name = "txtTaxPayer_sscv";
            this.txtTaxPayer_sscv.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtTaxPayer_sscv.Size = new System.Drawing.Size(190, 23);
            this.txtTaxPayer_sscv.TabIndex = 302;
            this.txtTaxPayer_sscv.TextChanged += new System.EventHandler(this.txtTaxPayer_sscv_TextChanged);
            // 
            // label17
            // 
            this.label17.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label17.Location = new System.Drawing.Point(639, 37);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(103, 23);
            this.label17.TabIndex = 30;
            this.label17.Text = "ارزش ریالی کالا";
            this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtTaxPayer_ssrv
            // 
            this.txtTaxPayer_ssrv.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTaxPayer_ssrv.Location = new System.Drawing.Point(443, 37);
            this.txtTaxPayer_ssrv.Name = "txtTaxPayer_ssrv";
            this.txtTaxPayer_ssrv.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtTaxPayer_ssrv.Size = new System.Drawing.Size(190, 23);
            this.txtTaxPayer_ssrv.TabIndex = 301;
            this.txtTaxPayer_ssrv.TextChanged += new System.EventHandler(this.txtTaxPayer_ssrv_TextChanged);
            // 
            // label16
            // 
            this.label16.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label16.Location = new System.Drawing.Point(639, 8);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(103, 23);
            this.label16.TabIndex = 28;
            this.label16.Text = "وزن خالص";
            this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtTaxPayer_nw
            // 
            this.txtTaxPayer_nw.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTaxPayer_nw.Location = new System.Drawing.Point(443, 8);
            this.txtTaxPayer_nw.Name = "txtTaxPayer_nw";
            this.txtTaxPayer_nw.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtTaxPayer_nw.Size = new System.Drawing.Size(190, 23);
            this.txtTaxPayer_nw.TabIndex = 300;
            this.txtTaxPayer_nw.TextChanged += new System.EventHandler(this.txtTaxPayer_nw_TextChanged);
            // 
            // tabPage_Payment
            // 
            this.tabPage_Payment.Location = new System.Drawing.Point(4, 25);
            this.tabPage_Payment.Name = "tabPage_Payment";
            this.tabPage_Payment.Size = new System.Drawing.Size(752, 419);
            this.tabPage_Payment.TabIndex = 8;
            this.tabPage_Payment.Text = "اطلاعات پرداخت";
            this.tabPage_Payment.UseVisualStyleBackColor = true;
            // 
            // txtCM_Good_ID_N
            // 
            this.txtCM_Good_ID_N.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCM_Good_ID_N.Location = new System.Drawing.Point(12, 41);
            this.txtCM_Good_ID_N.Name = "txtCM_Good_ID_N";
            this.txtCM_Good_ID_N.ReadOnly = true;
            this.txtCM_Good_ID_N.Size = new System.Drawing.Size(649, 23);
            this.txtCM_Good_ID_N.TabIndex = 2;
            this.txtCM_Good_ID_N.TabStop = false;
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label4.Location = new System.Drawing.Point(667, 41);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(105, 23);
            this.label4.TabIndex = 10;
            this.label4.Text = "نام کالا";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(208, 12);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(168, 23);
            this.label6.TabIndex = 6;
            this.label6.Text = "شماره منحصر به فرد مالیاتی";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnTest
            // 
            this.btnTest.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnTest.Location = new System.Drawing.Point(337, 524);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new System.Drawing.Size(75, 25);
            this.btnTest.TabIndex = 16;
            this.btnTest.Text = "تست";
            this.btnTest.UseVisualStyleBackColor = true;
            this.btnTest.Visible = false;
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // FrmEditInvoiceD
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 561);
            this.Controls.Add(this.btnTest);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.txtInvoiceInfo);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtTaxPayer_taxid);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtCM_Good_ID_N);
            this.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.KeyPreview = true;
            this.Name = "FrmEditInvoiceD";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.Text = "ویرایش اطلاعات اقلام فاکتور";
            this.Load += new System.EventHandler(this.FrmEditGN_AppSetting_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmEditInvoice_KeyDown);
            this.tabControl1.ResumeLayout(false);
            this.tabPage_RowInfo.ResumeLayout(false);
            this.tabPage_RowInfo.PerformLayout();
            this.tabPage_General.ResumeLayout(false);
            this.tabPage_General.PerformLayout();
            this.tabPage_inp_3.ResumeLayout(false);
            this.tabPage_inp_3.PerformLayout();
            this.tabPage_inp_7.ResumeLayout(false);
            this.tabPage_inp_7.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtInvoiceInfo;
        private System.Windows.Forms.TextBox txtTaxPayer_taxid;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.TextBox txtTaxPayer_olt;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage_General;
        private System.Windows.Forms.TabPage tabPage_inp_1;
        private System.Windows.Forms.TabPage tabPage_inp_2;
        private System.Windows.Forms.TabPage tabPage_inp_3;
        private System.Windows.Forms.TabPage tabPage_inp_4;
        private System.Windows.Forms.TabPage tabPage_inp_5;
        private System.Windows.Forms.TabPage tabPage_inp_6;
        private System.Windows.Forms.TabPage tabPage_inp_7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtGN_Currencies_ID_N;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtTaxPayer_odt;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox txtTaxPayer_sscv;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox txtTaxPayer_ssrv;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox txtTaxPayer_nw;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TextBox txtTaxPayer_cfee;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TextBox txtTaxPayer_exr;
        private System.Windows.Forms.TabPage tabPage_Payment;
        private System.Windows.Forms.Label lblTaxPayer_ssrv;
        private System.Windows.Forms.Label lblTaxPayer_sscv;
        private System.Windows.Forms.Label lblTaxPayer_nw;
        private System.Windows.Forms.Label lblTaxPayer_cfee;
        private System.Windows.Forms.Label lblTaxPayer_exr;
        private System.Windows.Forms.Button btnTest;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.TabPage tabPage_RowInfo;
        private System.Windows.Forms.TextBox txtCM_Good_ID_N;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.TextBox txtPayableTot;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.TextBox txtTaxTot;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.TextBox txtTotalPriceAfterDiscount;
        private System.Windows.Forms.TextBox txtDiscountTot;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.TextBox txtTotalPrice;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.TextBox txtUnitPrice;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.TextBox txtCM_MeasureUnit_ID_N;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtQuantity;
        private System.Windows.Forms.TextBox txtDiscountPercent;
        private System.Windows.Forms.TextBox txtTaxPercent;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button btnSelectGN_Currencies;
        private System.Windows.Forms.Label lblTaxPayer_odr;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtTaxPayer_odr;
        private System.Windows.Forms.Label lblTaxPayer_odam;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.TextBox txtTaxPayer_odam;
        private System.Windows.Forms.Label lblTaxPayer_olam;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtTaxPayer_olam;
        private System.Windows.Forms.Label lblTaxPayer_olr;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox txtTaxPayer_olr;
        private System.Windows.Forms.Label lblTaxPayer_tcpbs;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.TextBox txtTaxPayer_tcpbs;
        private System.Windows.Forms.Label lblTaxPayer_bros;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.TextBox txtTaxPayer_bros;
        private System.Windows.Forms.Label lblTaxPayer_spro;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.TextBox txtTaxPayer_spro;
        private System.Windows.Forms.Label lblTaxPayer_consfee;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.TextBox txtTaxPayer_consfee;
        private System.Windows.Forms.Label lblTaxPayer_tsstam;
        private System.Windows.Forms.Label lblTaxPayer_vop;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.TextBox txtTaxPayer_vop;
        private System.Windows.Forms.Label lblTaxPayer_cop;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.TextBox txtTaxPayer_cop;
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.TextBox txtTaxPayer_bsrn;
        private System.Windows.Forms.TextBox txtTaxPayer_tsstam;
        private System.Windows.Forms.TextBox txtTaxPayer_vam;
        private System.Windows.Forms.TextBox txtTaxPayer_adis;
        private System.Windows.Forms.TextBox txtTaxPayer_dis;
        private System.Windows.Forms.TextBox txtTaxPayer_prdis;
        private System.Windows.Forms.Button btnDiscountTot;
    }
}
