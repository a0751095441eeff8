/*
 * Lets the user pick one currency from a grid that the subclass fills through GN_Currencies_Table.
 * The grid is refilled on load and again on every change to the search text. Selecting with the
 * button, Enter or a double-click reads the RowID cell of the current row into ReturnRowID, sets
 * IsSelected and closes the form. Escape and Exit close it without touching either field.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace BriveTra.Forms.General
{
    /// <summary>
    /// انتخاب ارز از ارزهای شرکت؛ با انتخاب، IsSelected و ReturnRowID مقدار می‌گیرند و بستن بدون
    /// انتخاب IsSelected را false نگه می‌دارد. ERP و POS هر یک فهرست خود را می‌دهند.
    /// </summary>
    public abstract class FrmReturn_GN_CurrenciesBase : Form
    {
        public long GN_Company_ID_ = -1;
        /// <summary>
        /// IsSelected and ReturnRowID stay false and -1 unless a row is chosen, so callers check
        /// IsSelected before using ReturnRowID.
        /// </summary>
        public bool IsSelected = false;
        public long ReturnRowID = -1;

        private System.ComponentModel.IContainer components = null;
        private Label label1;
        private TextBox txtSearch;
        private DataGridView dgvGN_Currencies;
        private Button btnSelect;
        private Button btnExit;

        protected FrmReturn_GN_CurrenciesBase()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Receives the raw search text, which may be empty. The table must contain the RowID,
        /// ISO_4217_AlphabeticCode, ISO_4217_NumericCode, CurrencyName_FA and CurrencyName_EN
        /// columns, because Fill_Grid looks each one up by name.
        /// </summary>
        protected abstract DataTable GN_Currencies_Table(string SearchValue_);

        private void FrmReturn_GN_Currencies_Load(object sender, EventArgs e)
        {
            Fill_Grid();
        }

        private void txtSearch_TextChanged(object sender, EventArgs e)
        {
            Fill_Grid();
        }

        private void btnSelect_Click(object sender, EventArgs e)
        {
            // With no current row, for example when the search matches nothing, nothing is
            // selected and the form stays open.
            if (dgvGN_Currencies.CurrentRow == null) return;

            IsSelected = true;
            ReturnRowID = Convert.ToInt64(dgvGN_Currencies.CurrentRow.Cells["RowID"].Value);
            this.Close();
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void FrmReturn_GN_Currencies_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                btnExit.PerformClick();
            }
        }

        /// <summary>
        /// A failing query or a missing column name is shown in a message box instead of escaping
        /// from the Load or TextChanged handler.
        /// </summary>
        private void Fill_Grid()
        {
            try
            {
                dgvGN_Currencies.DataSource = GN_Currencies_Table(txtSearch.Text);
                dgvGN_Currencies.Columns["RowID"].HeaderText = "کد";
                dgvGN_Currencies.Columns["ISO_4217_AlphabeticCode"].HeaderText = "نماد";
                dgvGN_Currencies.Columns["ISO_4217_NumericCode"].HeaderText = "کد عددی";
                dgvGN_Currencies.Columns["CurrencyName_FA"].HeaderText = "نام ارز";
                dgvGN_Currencies.Columns["CurrencyName_EN"].HeaderText = "نام لاتین";
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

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
            this.label1 = new Label();
            this.txtSearch = new TextBox();
            this.dgvGN_Currencies = new DataGridView();
            this.btnSelect = new Button();
            this.btnExit = new Button();
            this.SuspendLayout();
            //
            // label1
            //
            this.label1.Location = new Point(442, 12);
            this.label1.Name = "label1";
            this.label1.Size = new Size(80, 23);
            this.label1.Text = "جستجو";
            this.label1.TextAlign = ContentAlignment.MiddleLeft;
            //
            // txtSearch
            //
            this.txtSearch.Location = new Point(12, 12);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new Size(424, 23);
            this.txtSearch.TabIndex = 0;
            this.txtSearch.TextChanged += new EventHandler(this.txtSearch_TextChanged);
            //
            // dgvGN_Currencies
            //
            this.dgvGN_Currencies.AllowUserToAddRows = false;
            this.dgvGN_Currencies.AllowUserToDeleteRows = false;
            this.dgvGN_Currencies.Location = new Point(12, 41);
            this.dgvGN_Currencies.MultiSelect = false;
            this.dgvGN_Currencies.Name = "dgvGN_Currencies";
            this.dgvGN_Currencies.ReadOnly = true;
            this.dgvGN_Currencies.RowHeadersVisible = false;
            this.dgvGN_Currencies.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvGN_Currencies.Size = new Size(510, 250);
            this.dgvGN_Currencies.TabIndex = 1;
            this.dgvGN_Currencies.CellDoubleClick += (s, e) => btnSelect.PerformClick();
            //
            // btnSelect
            //
            this.btnSelect.Location = new Point(447, 300);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new Size(75, 25);
            this.btnSelect.TabIndex = 2;
            this.btnSelect.Text = "انتخاب";
            this.btnSelect.UseVisualStyleBackColor = true;
            this.btnSelect.Click += new EventHandler(this.btnSelect_Click);
            //
            // btnExit
            //
            this.btnExit.Location = new Point(366, 300);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new Size(75, 25);
            this.btnExit.TabIndex = 3;
            this.btnExit.Text = "خروج";
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new EventHandler(this.btnExit_Click);
            //
            // FrmReturn_GN_CurrenciesBase
            //
            this.AcceptButton = this.btnSelect;
            this.AutoScaleDimensions = new SizeF(7F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(534, 337);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.btnSelect);
            this.Controls.Add(this.dgvGN_Currencies);
            this.Controls.Add(this.txtSearch);
            this.Controls.Add(this.label1);
            this.Font = new Font("Tahoma", 9.75F, FontStyle.Regular, GraphicsUnit.Point);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "FrmReturn_GN_Currencies";
            this.RightToLeft = RightToLeft.Yes;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "انتخاب ارز";
            this.Load += new EventHandler(this.FrmReturn_GN_Currencies_Load);
            this.KeyDown += new KeyEventHandler(this.FrmReturn_GN_Currencies_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
