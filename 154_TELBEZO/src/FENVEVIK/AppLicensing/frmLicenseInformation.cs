/*
 * Shows a read-only license report built by LicenseManagerCore and lets the user save it to a text
 * file. Creating the form pauses the parent's heartbeat if it was running. The FormClosed handler
 * restarts it only for a network floating license that is not borrowed, so the pause and the
 * restart must stay paired. The parent reference is cleared on close, so no handler may use it
 * after that.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;
using System.Drawing;
// ReSharper disable AssignNullToNotNullAttribute
// ReSharper disable ConditionIsAlwaysTrueOrFalse
// ReSharper disable InconsistentNaming
// ReSharper disable PartialMethodWithSinglePart
// ReSharper disable SuggestUseVarKeywordEvident
// ReSharper disable SuggestUseVarKeywordVisible
// ReSharper disable LoopCanBeConvertedToQuery


using TELBEZO.Licensing.Client;

namespace TELBEZO.RET.AppLicensing
{
    /// <summary>
    /// This class displays the license information to the user when they hit the licensing info
    /// button on an UnlockForm instance. This class should never be instanstiated directly!
    /// </summary>
    internal class frmLicenseInformation : Form
    {
        private LicenseManagerCore m_Parent;
        /// <summary>
        /// True when the heartbeat was running at construction; the closing handler reads it to
        /// decide whether to restart the heartbeat.
        /// </summary>
        private bool m_UnlockedByLockForm;

        //Form designer generated code
        private IContainer components;
        private TextBox CreationTimeInformation;

        private Button OKButton;

        private Button CopyToFileButton;
        /// <summary>
        /// Its filter and default file name are set again on every click of the copy button.
        /// </summary>
        private SaveFileDialog SaveFileDialog1;

        /// <summary>
        /// Default constructor
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public frmLicenseInformation(LicenseManagerCore e)
        {
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            m_Parent = e;
            // Captured before StopHeartbeat so the closing handler knows whether this form paused
            // the heartbeat.
            m_UnlockedByLockForm = m_Parent.IsHeartbeatEnabled;
            if (m_UnlockedByLockForm)
            {
                m_Parent.StopHeartbeat();
            }

            // Must run before the text box is filled, since it is what creates the control.
            InitializeComponent();
            CreationTimeInformation.Text = e.BuildLicenseReport(true);
            // Places the caret at the start with no text selected.
            CreationTimeInformation.SelectionStart = 0;
            CreationTimeInformation.SelectionLength = 0;
        }

        /// <summary>
        /// Handles the CopyToFile button on the LicenseInformation window
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CopyToFileButtonClicked(object sender, EventArgs e)
        {
            SaveFileDialog1.Filter = "Text Files|*.txt";
            SaveFileDialog1.FileName = "MyIntegra_Audit.txt";
            // Nothing is written if the user cancels the dialog.
            if (SaveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    File.WriteAllText(SaveFileDialog1.FileName, CreationTimeInformation.Text);
                }
                catch (Exception ex)
                {
                    // Write failures, such as a denied path, are shown in the shared exception
                    // dialog with the parent's application details instead of escaping the click
                    // handler.
                    ExceptionDialog.ShowException(ex, m_Parent.applicationName, m_Parent.hostAssembly, m_Parent.applicationVersion, m_Parent.applicationFolderPath, m_Parent.applicationContact, this);
                }
            }
        }

        /// <summary>
        /// closes the form
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OK_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// On close, resumes the heartbeat for a network floating license if it was running before
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LicenseInformation_FormClosed(object sender, FormClosedEventArgs e)
        {
            // A borrowed or non-floating license does not get its heartbeat restarted, even if
            // this form paused it.
            if (m_Parent.currentLicenseType == LicenseType.NetworkFloating && !m_Parent.isBorrowedLicense && m_UnlockedByLockForm)
            {
                m_Parent.StartHeartbeat();
            }
            // Drops the reference to the parent so the closed form no longer holds it.
            m_Parent = null;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool e)
        {
            if (e && components != null)
            {
                components.Dispose();
            }
            base.Dispose(e);
        }

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLicenseInformation));
            this.CreationTimeInformation = new System.Windows.Forms.TextBox();
            this.OKButton = new System.Windows.Forms.Button();
            this.CopyToFileButton = new System.Windows.Forms.Button();
            this.SaveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.SuspendLayout();
            //
            //CreationTimeInformation
            //
            this.CreationTimeInformation.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.CreationTimeInformation.BackColor = System.Drawing.Color.White;
            this.CreationTimeInformation.Location = new System.Drawing.Point(12, 12);
            this.CreationTimeInformation.Multiline = true;
            this.CreationTimeInformation.Name = "CreationTimeInformation";
            this.CreationTimeInformation.ReadOnly = true;
            this.CreationTimeInformation.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.CreationTimeInformation.Size = new System.Drawing.Size(570, 269);
            this.CreationTimeInformation.TabIndex = 0;
            //
            //OKButton
            //
            this.OKButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.OKButton.Location = new System.Drawing.Point(472, 287);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(110, 23);
            this.OKButton.TabIndex = 1;
            this.OKButton.Text = "&Close";
            this.OKButton.UseVisualStyleBackColor = true;
            this.OKButton.Click += new System.EventHandler(this.OK_Click);
            //
            //CopyToFileButton
            //
            this.CopyToFileButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.CopyToFileButton.Location = new System.Drawing.Point(322, 287);
            this.CopyToFileButton.Name = "CopyToFileButton";
            this.CopyToFileButton.Size = new System.Drawing.Size(110, 23);
            this.CopyToFileButton.TabIndex = 1;
            this.CopyToFileButton.Text = "&Copy To File";
            this.CopyToFileButton.UseVisualStyleBackColor = true;
            this.CopyToFileButton.Click += new System.EventHandler(this.CopyToFileButtonClicked);
            //
            //frmLicenseInformation
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(595, 322);
            this.Controls.Add(this.CopyToFileButton);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.CreationTimeInformation);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmLicenseInformation";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "License Audit";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.LicenseInformation_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
