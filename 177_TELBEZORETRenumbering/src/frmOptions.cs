/*
 * Shows an options dialog that copies four stored application settings into its controls when it
 * is built, lets the user edit them, and writes them back on Save. Save updates Settings.Default,
 * persists it, sets isSaved and then closes. The closing handler copies the control values into
 * the session UserSettings only when isSaved is set. The omitted-characters text box is enabled
 * only while its check box is checked, and this is applied both on load and on every change.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;


using TELBEZO.RET.Renumbering.Properties;

namespace TELBEZO.RET.Renumbering
{
    /// <summary>
    /// The options dialog of the renumbering tool.
    /// </summary>
    internal class frmOptions : Form
    {
        #region "Fields "

        private IContainer components;
        private CheckBox chRemember;
        private Button btnSave;
        private Button btnCancel;
        private CheckBox chPromptDuplicate;
        private CheckBox chkCharacterOmitted;
        private TextBox txtCharacterOmitted;
        private Label lblCharacterOmitted;
        /// <summary>
        /// Starts false and becomes true only after Settings.Default.Save() succeeds; the closing
        /// handler reads it to decide whether UserSettings is updated.
        /// </summary>
        private bool isSaved;

        #endregion

        #region "Constructors "

        /// <summary>
        /// This is a constructor of frmOptions.
        /// </summary>
        internal frmOptions()
        {
            InitializeComponent();

            // A failure while reading settings is swallowed, so any control not yet assigned keeps
            // its designer default: the first two boxes checked, omitting unchecked and the text
            // empty.
            try
            {
                chRemember.Checked = Settings.Default.RememberLastWindowSizeAndPosition;
                chPromptDuplicate.Checked = Settings.Default.PromptIfRenumberingMoreThanOnce;
                chkCharacterOmitted.Checked = Settings.Default.IsCharactersOmitted;
                txtCharacterOmitted.Text = Settings.Default.OmittedCharacters;
            }
            catch
            {
            }

        }
        #endregion


        #region "Event Handlers"

        /// <summary>
        /// This method is a Cancel Button Click event handler.
        /// </summary>
        /// <param name="sender">The sender of this event.</param>
        /// <param name="e">The event arguments.</param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Close raises FormClosing, which copies nothing here unless an earlier Save has
                // already set isSaved.
                Close();
            }
            catch (Exception ex)
            {
                Common.ManageGeneralException(ex, TELBEZO.Authentication.Shared.ProductLanguage.GetString("LID_124"), this);
            }
        }

        /// <summary>
        /// This method is a Save Button Click event handler.
        /// </summary>
        /// <param name="sender">The sender of this event.</param>
        /// <param name="e">The event arguments.</param>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Settings.Default.RememberLastWindowSizeAndPosition = chRemember.Checked;
                Settings.Default.PromptIfRenumberingMoreThanOnce = chPromptDuplicate.Checked;
                Settings.Default.IsCharactersOmitted = chkCharacterOmitted.Checked;

                // Validation runs only when omitting is on and the text is not blank. For example,
                // "a, b ,c" splits on commas into "a", " b " and "c", and trimming gives "a", "b"
                // and "c". Each token must pass StringFunctions.IsStringSingleCharacterOnly. The
                // first token that fails shows the message and returns, which leaves the dialog
                // open and isSaved false.
                if (chkCharacterOmitted.Checked && !string.IsNullOrWhiteSpace(txtCharacterOmitted.Text))
                {
                    foreach (var character in Array.ConvertAll(txtCharacterOmitted.Text.Split(','), p => p.Trim()))
                    {
                        if (!StringFunctions.IsStringSingleCharacterOnly(character))
                        {
                            MessageBox.Show(this, TELBEZO.Authentication.Shared.ProductLanguage.GetString("LID_8"),
                                TELBEZO.Authentication.Shared.ProductLanguage.GetString("LID_7"));
                            return; 
                        }
                    }
                    // The raw text is stored, not the trimmed tokens, so the spacing the user
                    // typed is kept.
                    Settings.Default.OmittedCharacters = txtCharacterOmitted.Text;
                }
                else
                {
                    // When omitting is off or the text is blank, the text is stored without
                    // validation so it reappears the next time the dialog opens.
                    Settings.Default.OmittedCharacters = txtCharacterOmitted.Text;
                }

                Settings.Default.Save();
                // This must be set before Close, because Close raises FormClosing, which reads
                // this flag. If Save() throws, this line is skipped, LID_102 is reported and the
                // dialog stays open.
                isSaved = true;
                Close();
            }
            catch (Exception ex)
            {
                Common.ManageGeneralException(ex, TELBEZO.Authentication.Shared.ProductLanguage.GetString("LID_102"), this);
            }
        }

        /// <summary>
        /// This method is a Checked Changed event handler.
        /// </summary>
        /// <param name="sender">The sender of this event.</param>
        /// <param name="e">The event arguments.</param>
        private void chkCharacterOmitted_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // This is also raised by the constructor's assignment when the stored value is
                // true, because the handler is wired during InitializeComponent.
                txtCharacterOmitted.Enabled = chkCharacterOmitted.Checked;
            }
            catch
            {

            }
        }

        /// <summary>
        /// This method is a load event handler.
        /// </summary>
        /// <param name="sender">The sender of this event.</param>
        /// <param name="e">The event arguments.</param>
        private void frmOptions_Load(object sender, EventArgs e)
        {
            try
            {
                // The constructor's assignment raises CheckedChanged only when the value changes.
                // Since the designer default is unchecked, a stored false never reaches that
                // handler, and this line is what disables the text box in that case.
                txtCharacterOmitted.Enabled = chkCharacterOmitted.Checked;
            }
            catch
            {
            }
        }

        /// <summary>
        /// This method is a FormClosing event handler.
        /// </summary>
        /// <param name="sender">The sender of this event.</param>
        /// <param name="e">The event arguments.</param>
        private void frmOptions_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // This runs on every close, including Cancel, Escape and the title-bar button, but
                // the session settings take the current control values only after a save.
                if (isSaved)
                {
                    SaveApplicationSettings();
                }
            }
            catch (Exception ex)
            {
                Common.ManageGeneralException(ex, TELBEZO.Authentication.Shared.ProductLanguage.GetString("LID_242"), this);
            }
        }

        /// <summary>
        /// This method copies the dialog values to the user settings.
        /// </summary>
        private void SaveApplicationSettings()
        {
            try
            {
                // Errors are swallowed here, so a failure to update UserSettings does not cancel
                // the close.
                UserSettings.Settings().RememberLastWindowSizeAndPosition = chRemember.Checked;
                UserSettings.Settings().PromptIfRenumberingMoreThanOnce = chPromptDuplicate.Checked;
                UserSettings.Settings().IsCharactersOmitted = chkCharacterOmitted.Checked;
                UserSettings.Settings().OmittedCharacters = txtCharacterOmitted.Text;
            }
            catch
            {
            }
        }
        #endregion

        #region "Designer"

        /// <summary>
        /// Releases the resources used by the form.
        /// </summary>
        /// <param name="disposing">True to release managed resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the controls of the form.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmOptions));
            chRemember = new CheckBox();
            btnSave = new Button();
            btnCancel = new Button();
            chPromptDuplicate = new CheckBox();
            chkCharacterOmitted = new CheckBox();
            txtCharacterOmitted = new TextBox();
            lblCharacterOmitted = new Label();
            SuspendLayout();
            // 
            // chRemember
            // 
            chRemember.AutoSize = true;
            chRemember.Checked = true;
            chRemember.CheckState = CheckState.Checked;
            chRemember.Location = new Point(13, 13);
            chRemember.Name = "chRemember";
            chRemember.Size = new Size(270, 17);
            chRemember.TabIndex = 0;
            chRemember.Text = "Remember last window size and position";
            chRemember.UseVisualStyleBackColor = true;
            // 
            // btnSave
            // 
            btnSave.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnSave.Location = new Point(219, 169);
            btnSave.Name = "btnSave";
            btnSave.Size = new Size(75, 23);
            btnSave.TabIndex = 1;
            btnSave.Text = "Save";
            btnSave.UseVisualStyleBackColor = true;
            btnSave.Click += new EventHandler(btnSave_Click);
            // 
            // btnCancel
            // 
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(300, 169);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 23);
            btnCancel.TabIndex = 2;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += new EventHandler(btnCancel_Click);
            // 
            // chPromptDuplicate
            // 
            chPromptDuplicate.AutoSize = true;
            chPromptDuplicate.Checked = true;
            chPromptDuplicate.CheckState = CheckState.Checked;
            chPromptDuplicate.Location = new Point(13, 36);
            chPromptDuplicate.Name = "chPromptDuplicate";
            chPromptDuplicate.Size = new Size(319, 17);
            chPromptDuplicate.TabIndex = 3;
            chPromptDuplicate.Text = "Prompt if renumbering more than once";
            chPromptDuplicate.UseVisualStyleBackColor = true;
            // 
            // chkCharacterOmitted
            // 
            chkCharacterOmitted.AutoSize = true;
            chkCharacterOmitted.Location = new Point(12, 59);
            chkCharacterOmitted.Name = "chkCharacterOmitted";
            chkCharacterOmitted.Size = new Size(227, 17);
            chkCharacterOmitted.TabIndex = 4;
            chkCharacterOmitted.Text = "Omit characters";
            chkCharacterOmitted.UseVisualStyleBackColor = true;
            chkCharacterOmitted.CheckedChanged += new EventHandler(chkCharacterOmitted_CheckedChanged);
            // 
            // txtCharacterOmitted
            // 
            txtCharacterOmitted.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtCharacterOmitted.Location = new Point(31, 96);
            txtCharacterOmitted.Name = "txtCharacterOmitted";
            txtCharacterOmitted.Size = new Size(345, 20);
            txtCharacterOmitted.TabIndex = 5;
            // 
            // lblCharacterOmitted
            // 
            lblCharacterOmitted.AutoSize = true;
            lblCharacterOmitted.ForeColor = Color.Gray;
            lblCharacterOmitted.Location = new Point(28, 119);
            lblCharacterOmitted.Name = "lblCharacterOmitted";
            lblCharacterOmitted.Size = new Size(317, 26);
            lblCharacterOmitted.TabIndex = 6;
            lblCharacterOmitted.Text = "Separate single characters with commas";
            // 
            // frmOptions
            // 
            AcceptButton = btnSave;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new Size(384, 199);
            Controls.Add(lblCharacterOmitted);
            Controls.Add(txtCharacterOmitted);
            Controls.Add(chkCharacterOmitted);
            Controls.Add(chPromptDuplicate);
            Controls.Add(btnCancel);
            Controls.Add(btnSave);
            Controls.Add(chRemember);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Icon = (Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            MinimumSize = new Size(390, 200);
            Name = "frmOptions";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Options";
            FormClosing += new FormClosingEventHandler(frmOptions_FormClosing);
            Load += new EventHandler(frmOptions_Load);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
