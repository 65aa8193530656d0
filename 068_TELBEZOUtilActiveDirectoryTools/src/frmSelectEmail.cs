/*
 * Dialog that lists the email addresses it is given and lets the user pick one. The caller shows
 * it, checks DialogResult, and then reads the choice through GetSelectedEmail. DialogResult starts
 * as Cancel, so closing the window any way other than OK counts as cancelling. The OK button is
 * enabled only while a list item is selected.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace TELBEZO.Util.ActiveDirectoryTools
{
    internal class frmSelectEmail : Form
    {
        private System.ComponentModel.IContainer components;
        private ListBox lstEmails;
        private Label lblAccountName;

        private Button bttnOK;
        private Button bttnCancel;

        public frmSelectEmail(List<string> emails)
        {
            InitializeComponent();

            DialogResult = DialogResult.Cancel;

            foreach (string value in emails)
            {
                lstEmails.Items.Add(value);
            }
            // This raises SelectedIndexChanged, which enables OK. With an empty list, this line
            // throws ArgumentOutOfRangeException.
            lstEmails.SelectedIndex = 0;
        }

        /// <summary>
        /// Returns an empty string when no item is selected.
        /// </summary>
        public string GetSelectedEmail()
        {
            string strReturn = String.Empty;
            if (lstEmails.SelectedItem != null)
            {
                return (string)lstEmails.SelectedItem;
            }
            return strReturn;
        }

        /// <summary>
        /// Moves keyboard focus to the list once the form is visible, so the arrow keys change the
        /// selection at once.
        /// </summary>
        private void frmSelectEmail_Shown(object o, EventArgs ad)
        {
            try
            {
                lstEmails.Focus();
            }
            catch
            {
            }
        }

        private void bttnOK_Click(object o, EventArgs ad)
        {
            try
            {

                DialogResult = DialogResult.OK;
                Close();
            }
            catch
            {
            }
        }

        private void bttnCancel_Click(object o, EventArgs ad)
        {
            try
            {
                DialogResult = DialogResult.Cancel;
                Close();

            }
            catch
            {
            }
        }

        private void lstEmails_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {

                if (lstEmails.SelectedIndices.Count == 0)
                {
                    bttnOK.Enabled = false;
                }
                else
                {
                    bttnOK.Enabled = true;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Designer components are released only on an explicit Dispose (o is true), not from the
        /// finalizer path.
        /// </summary>
        protected override void Dispose(bool o)
        {
            if ((o) && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(o);
        }

        private void InitializeComponent()
        {
            this.lstEmails = new System.Windows.Forms.ListBox();
            this.lblAccountName = new System.Windows.Forms.Label();
            this.bttnOK = new System.Windows.Forms.Button();
            this.bttnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();

            this.lstEmails.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lstEmails.FormattingEnabled = true;
            this.lstEmails.IntegralHeight = false;
            this.lstEmails.Location = new System.Drawing.Point(12, 40);
            this.lstEmails.Name = "lstEmails";
            this.lstEmails.Size = new System.Drawing.Size(298, 122);
            this.lstEmails.TabIndex = 1;
            this.lstEmails.SelectedIndexChanged += new System.EventHandler(this.lstEmails_SelectedIndexChanged);

            this.lblAccountName.AutoSize = true;
            this.lblAccountName.Location = new System.Drawing.Point(12, 14);
            this.lblAccountName.Name = "lblAccountName";
            this.lblAccountName.Size = new System.Drawing.Size(200, 13);
            this.lblAccountName.TabIndex = 0;
            this.lblAccountName.Text = "Unlock Successful. Select Test Email:";

            this.bttnOK.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.bttnOK.Enabled = false;
            this.bttnOK.Location = new System.Drawing.Point(154, 175);
            this.bttnOK.Name = "bttnOK";
            this.bttnOK.Size = new System.Drawing.Size(75, 23);
            this.bttnOK.TabIndex = 2;
            this.bttnOK.Text = "OK";
            this.bttnOK.UseVisualStyleBackColor = true;
            this.bttnOK.Click += new System.EventHandler(this.bttnOK_Click);

            this.bttnCancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.bttnCancel.Location = new System.Drawing.Point(235, 175);
            this.bttnCancel.Name = "bttnCancel";
            this.bttnCancel.Size = new System.Drawing.Size(75, 23);
            this.bttnCancel.TabIndex = 3;
            this.bttnCancel.Text = "Cancel";
            this.bttnCancel.UseVisualStyleBackColor = true;
            this.bttnCancel.Click += new System.EventHandler(this.bttnCancel_Click);

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(322, 205);
            this.Controls.Add(this.bttnCancel);
            this.Controls.Add(this.bttnOK);
            this.Controls.Add(this.lblAccountName);
            this.Controls.Add(this.lstEmails);
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.MinimumSize = new System.Drawing.Size(338, 244);
            this.Name = "frmSelectEmail";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Send Email To?";
            this.Shown += new System.EventHandler(this.frmSelectEmail_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
