/*
 * Asks the user for one text value. The caller sets Title, FieldName, DefaultValue and
 * txtValue_RightToLeft before showing the form, and the Load handler copies them onto the caption,
 * label and text box. OK or Enter stores the typed text in ReturnValue and sets IsSelected.
 * Cancel, Escape or closing the window leaves both fields unchanged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BriveTra.Forms.General
{
    /// <summary>
    /// دریافت یک مقدار از کاربر؛ با تأیید، IsSelected و ReturnValue مقدار می‌گیرند
    /// </summary>
    public class FrmInputBox : Form
    {
        /// <summary>
        /// These public fields are read only in the Load handler, so they must be set before the
        /// form is shown; changing them afterwards doesn't update the controls.
        /// </summary>
        public string Title = "";
        public string FieldName = "";
        public string DefaultValue = "";
        public RightToLeft txtValue_RightToLeft = RightToLeft.Yes;
        public bool IsSelected = false;
        public string ReturnValue = "";

        private System.ComponentModel.IContainer components = null;
        private Label lblFieldName;
        private TextBox txtValue;
        private Button btnOK;
        private Button btnExit;

        public FrmInputBox()
        {
            InitializeComponent();
        }

        private void FrmInputBox_Load(object sender, EventArgs e)
        {
            this.Text = Title;
            lblFieldName.Text = FieldName;
            txtValue.RightToLeft = txtValue_RightToLeft;
            txtValue.Text = DefaultValue;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Both buttons end the dialog through Close, so callers tell OK from cancel by
            // IsSelected rather than by the dialog result.
            IsSelected = true;
            ReturnValue = txtValue.Text;
            this.Close();
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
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
            this.lblFieldName = new Label();
            this.txtValue = new TextBox();
            this.btnOK = new Button();
            this.btnExit = new Button();
            this.SuspendLayout();
            //
            // lblFieldName
            //
            this.lblFieldName.Location = new Point(12, 12);
            this.lblFieldName.Name = "lblFieldName";
            this.lblFieldName.Size = new Size(340, 23);
            this.lblFieldName.TabIndex = 0;
            this.lblFieldName.TextAlign = ContentAlignment.MiddleRight;
            //
            // txtValue
            //
            this.txtValue.Location = new Point(12, 41);
            this.txtValue.Name = "txtValue";
            this.txtValue.Size = new Size(340, 23);
            this.txtValue.TabIndex = 1;
            //
            // btnOK
            //
            this.btnOK.Location = new Point(277, 74);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 25);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "تأیید";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            //
            // btnExit
            //
            this.btnExit.DialogResult = DialogResult.Cancel;
            this.btnExit.Location = new Point(196, 74);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new Size(75, 25);
            this.btnExit.TabIndex = 3;
            this.btnExit.Text = "انصراف";
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new EventHandler(this.btnExit_Click);
            //
            // FrmInputBox
            //
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnExit;
            this.AutoScaleDimensions = new SizeF(7F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(364, 111);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txtValue);
            this.Controls.Add(this.lblFieldName);
            this.Font = new Font("Tahoma", 9.75F, FontStyle.Regular, GraphicsUnit.Point);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmInputBox";
            this.RightToLeft = RightToLeft.Yes;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Load += new EventHandler(this.FrmInputBox_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
