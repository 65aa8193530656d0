/*
 * Shows a password dialog for unprotecting a worksheet and compares the entry with the value from
 * Common.UnprotectSheetPassword. The result is exposed through IsPasswordCorrect for the caller to
 * read once the form has closed. OK can be pressed only while the box holds non-whitespace text,
 * and Cancel closes the form without setting the flag.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Autodesk.Revit.UI;
using static EncodedText.StringTable;


namespace TELBEZO.RET.SpreadsheetLink
{
    internal partial class FormUnprotectWorksheet : Form
    {
        private System.ComponentModel.IContainer components;
        private Label lblPassword;
        private TextBox txtPassword;
        private Button btnOk;
        private Label lblMessage;
        private Button btnCancel;

        /// <summary>
        /// Starts false and becomes true only on an exact match at OK.
        /// </summary>
        internal bool IsPasswordCorrect { get; private set; }

        internal FormUnprotectWorksheet(string sheetName)
        {
            InitializeComponent();
            IsPasswordCorrect = false;
            // Setting the text fires TextChanged, which is already wired, so OK starts enabled
            // whenever this value is non-blank.
            txtPassword.Text = Common.UnprotectSheetPassword();
            if (!string.IsNullOrWhiteSpace(sheetName))
            {
                // With a blank sheet name the designer title stays.
                this.Text = string.Format(GetString(64492), sheetName);
            }
        }

        private void txtPassword_TextChanged(object sender, EventArgs e)
        {
            try
            {
                btnOk.Enabled = !string.IsNullOrWhiteSpace(txtPassword.Text);
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, GetString(64542), this);
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                // The invariant-culture comparison is case-sensitive. A mismatch leaves the form
                // open so the user can retry.
                if (txtPassword.Text.Equals(Common.UnprotectSheetPassword(), StringComparison.InvariantCulture))
                {
                    IsPasswordCorrect = true;
                    Close();
                }
                else
                {
                    IsPasswordCorrect = false;
                    TaskDialog.Show(GetString(64598),
                        GetString(64638), TaskDialogCommonButtons.Ok);
                }
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, GetString(64716), this);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // The form's CancelButton, so Escape also ends up here.
                Close();
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, GetString(64766), this);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormUnprotectWorksheet));
            this.lblPassword = new Label();
            this.txtPassword = new TextBox();
            this.btnOk = new Button();
            this.lblMessage = new Label();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new Point(12, 15);
            this.lblPassword.Name = GetString(64794);
            this.lblPassword.Size = new Size(59, 13);
            this.lblPassword.TabIndex = 0;
            this.lblPassword.Text = GetString(64820);
            // 
            // txtPassword
            // 
            this.txtPassword.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtPassword.Location = new Point(77, 12);
            this.txtPassword.Name = GetString(64844);
            this.txtPassword.Size = new Size(245, 20);
            this.txtPassword.TabIndex = 1;
            this.txtPassword.UseSystemPasswordChar = true;
            this.txtPassword.TextChanged += new EventHandler(this.txtPassword_TextChanged);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnOk.Location = new Point(166, 87);
            this.btnOk.Name = GetString(64870);
            this.btnOk.Size = new Size(75, 23);
            this.btnOk.TabIndex = 3;
            this.btnOk.Text = GetString(64898);
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // lblMessage
            // 
            this.lblMessage.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblMessage.Location = new Point(12, 40);
            this.lblMessage.Name = GetString(49552);
            this.lblMessage.Size = new Size(310, 38);
            this.lblMessage.TabIndex = 2;
            this.lblMessage.Text = GetString(64920);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(247, 87);
            this.btnCancel.Name = GetString(22626);
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = GetString(22648);
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // FormUnprotectWorksheet
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(334, 122);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Icon = (Icon)resources.GetObject(GetString(23098));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new Size(350, 160);
            this.Name = GetString(65182);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = GetString(65230);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
