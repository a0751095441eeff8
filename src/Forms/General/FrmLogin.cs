/*
 * Checks a user name and password against the ERP or POS data layer, chosen by the radio buttons.
 * On success it opens that system's invoice-sending form as a modal dialog. ValidatingData runs
 * first and stops the login when a field is empty. The lookup returns a user row id, and any value
 * of zero or less is treated as a failed login. The login form stays hidden while the invoice form
 * is open and closes itself once that dialog returns.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BriveTra.Forms.General
{
    /// <summary>
    /// ورود کاربر و انتخاب سامانه (ERP یا POS)؛ پس از ورود، فهرست فاکتورهای همان سامانه باز می‌شود
    /// و با بستن آن برنامه پایان می‌یابد.
    /// </summary>
    public class FrmLogin : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Label label1;
        private Label label2;
        private TextBox txtUserLoginName;
        private TextBox txtUserLoginPassword;
        private GroupBox grpSystem;
        private RadioButton rdoERP;
        private RadioButton rdoPOS;
        private Button btnLogin;
        private Button btnExit;

        public FrmLogin()
        {
            InitializeComponent();
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            if (!ValidatingData()) return;

            // ERP is checked by default, so POS is used only when the ERP button is not checked;
            // both lookups receive the same raw name and password text.
            long SC_UserInfo_ID_ = rdoERP.Checked
                ? new DBLayer.ERP.Reports().Get_SC_UserInfo_RowID(txtUserLoginName.Text, txtUserLoginPassword.Text)
                : new DBLayer.POS.Reports().Get_SC_UserInfo_RowID(txtUserLoginName.Text, txtUserLoginPassword.Text);

            // A failed login keeps the form open and moves focus to the password box so it can be
            // retyped.
            if (SC_UserInfo_ID_ <= 0)
            {
                MessageBox.Show("نام کاربری یا کلمه عبور اشتباه است");
                txtUserLoginPassword.Focus();
                return;
            }

            // Hiding rather than closing keeps this form alive while ShowDialog blocks; when the
            // invoice form is closed, Close ends the login form as well.
            this.Hide();
            if (rdoERP.Checked)
                new Forms.ERP.FrmSendInvoices().ShowDialog();
            else
                new Forms.POS.FrmSendInvoices().ShowDialog();
            this.Close();
        }

        /// <summary>
        /// KeyPreview is on, so Escape reaches this handler from any control and acts like the Exit
        /// button.
        /// </summary>
        private void FrmLogin_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                btnExit.PerformClick();
            }
        }

        //==============================
        #region Methods
        //==============================

        private bool ValidatingData()
        {
            // The user name is trimmed before the check, so a name of only spaces counts as empty;
            // the password is compared untrimmed, so a password of spaces passes.
            if (txtUserLoginName.Text.Trim() == "")
            {
                MessageBox.Show("نام کاربری را وارد کنید");
                txtUserLoginName.Focus();
                return false;
            }

            if (txtUserLoginPassword.Text == "")
            {
                MessageBox.Show("کلمه عبور را وارد کنید");
                txtUserLoginPassword.Focus();
                return false;
            }

            return true;
        }

        //==============================
        #endregion
        //==============================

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
            this.label2 = new Label();
            this.txtUserLoginName = new TextBox();
            this.txtUserLoginPassword = new TextBox();
            this.grpSystem = new GroupBox();
            this.rdoERP = new RadioButton();
            this.rdoPOS = new RadioButton();
            this.btnLogin = new Button();
            this.btnExit = new Button();
            this.grpSystem.SuspendLayout();
            this.SuspendLayout();
            //
            // label1
            //
            this.label1.Location = new Point(222, 15);
            this.label1.Name = "label1";
            this.label1.Size = new Size(100, 23);
            this.label1.TabIndex = 0;
            this.label1.Text = "نام کاربری";
            this.label1.TextAlign = ContentAlignment.MiddleLeft;
            //
            // txtUserLoginName
            //
            this.txtUserLoginName.Location = new Point(12, 15);
            this.txtUserLoginName.Name = "txtUserLoginName";
            this.txtUserLoginName.Size = new Size(204, 23);
            this.txtUserLoginName.TabIndex = 1;
            //
            // label2
            //
            this.label2.Location = new Point(222, 44);
            this.label2.Name = "label2";
            this.label2.Size = new Size(100, 23);
            this.label2.TabIndex = 2;
            this.label2.Text = "کلمه عبور";
            this.label2.TextAlign = ContentAlignment.MiddleLeft;
            //
            // txtUserLoginPassword
            //
            this.txtUserLoginPassword.Location = new Point(12, 44);
            this.txtUserLoginPassword.Name = "txtUserLoginPassword";
            this.txtUserLoginPassword.PasswordChar = '*';
            this.txtUserLoginPassword.Size = new Size(204, 23);
            this.txtUserLoginPassword.TabIndex = 3;
            //
            // grpSystem
            //
            this.grpSystem.Controls.Add(this.rdoERP);
            this.grpSystem.Controls.Add(this.rdoPOS);
            this.grpSystem.Location = new Point(12, 73);
            this.grpSystem.Name = "grpSystem";
            this.grpSystem.Size = new Size(310, 55);
            this.grpSystem.TabIndex = 4;
            this.grpSystem.TabStop = false;
            this.grpSystem.Text = "سامانه";
            //
            // rdoERP
            //
            this.rdoERP.Checked = true;
            this.rdoERP.Location = new Point(160, 22);
            this.rdoERP.Name = "rdoERP";
            this.rdoERP.Size = new Size(140, 24);
            this.rdoERP.TabIndex = 0;
            this.rdoERP.TabStop = true;
            this.rdoERP.Text = "ERP";
            //
            // rdoPOS
            //
            this.rdoPOS.Location = new Point(10, 22);
            this.rdoPOS.Name = "rdoPOS";
            this.rdoPOS.Size = new Size(140, 24);
            this.rdoPOS.TabIndex = 1;
            this.rdoPOS.Text = "فروشگاهی (POS)";
            //
            // btnLogin
            //
            this.btnLogin.Location = new Point(247, 138);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.Size = new Size(75, 25);
            this.btnLogin.TabIndex = 5;
            this.btnLogin.Text = "ورود";
            this.btnLogin.UseVisualStyleBackColor = true;
            this.btnLogin.Click += new EventHandler(this.btnLogin_Click);
            //
            // btnExit
            //
            this.btnExit.Location = new Point(166, 138);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new Size(75, 25);
            this.btnExit.TabIndex = 6;
            this.btnExit.Text = "خروج";
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new EventHandler(this.btnExit_Click);
            //
            // FrmLogin
            //
            this.AcceptButton = this.btnLogin;
            this.AutoScaleDimensions = new SizeF(7F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(334, 175);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.btnLogin);
            this.Controls.Add(this.grpSystem);
            this.Controls.Add(this.txtUserLoginPassword);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtUserLoginName);
            this.Controls.Add(this.label1);
            this.Font = new Font("Tahoma", 9.75F, FontStyle.Regular, GraphicsUnit.Point);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "FrmLogin";
            this.RightToLeft = RightToLeft.Yes;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "ورود به سامانه ارسال صورتحساب به سامانه مودیان";
            this.KeyDown += new KeyEventHandler(this.FrmLogin_KeyDown);
            this.grpSystem.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
