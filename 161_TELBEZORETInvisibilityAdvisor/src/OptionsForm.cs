/*
 * Options dialog that loads user settings into check boxes and a path text box, lets the user edit
 * them, and writes them back. The constructor copies each setting into its control. The Save click
 * copies each control back, persists the settings and closes, while Cancel closes without writing.
 * The "..." button puts a chosen help links file path into the text box, and that path is stored
 * only on Save. Handler errors go to Common.ShowError with a tag per button.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;

using TELBEZO.Analytics.Shared;
using TELBEZO.Analytics.Client;


namespace TELBEZO.RET.InvisibilityAdvisor
{
    internal class OptionsForm : Form
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Despite its name, this box holds the RememberLastWindowSizeAndPosition setting.
        /// </summary>
        private CheckBox ShowLogAfterWarningsCheckBox;
        private Button CloseButton;
        private Button saveButton;
        private CheckBox ShowWarningMessageButton;
        private CheckBox IncludeLinksInWarningAnalysisCheckBox;
        private CheckBox SearchInLinksAlsoCheckBox;
        private TextBox HelpLinksFilePathTextBox;
        private Button LocateHelpLinksFileButton;
        private Label HelpLinksFilePathLabel;
        private CheckBox AlwaysSearchInLinksWhenFindingElementsWithAMissingFromViewResultCheckBox;

        internal OptionsForm()
        {
            InitializeComponent();

            // Any failure is swallowed. Assignments before the failing one keep their loaded
            // values, and later controls keep the designer defaults, which are checked for every
            // box except SearchInLinksAlsoCheckBox.
            try
            {
                ShowLogAfterWarningsCheckBox.Checked = UserSettings.GetUserSettings().RememberLastWindowSizeAndPosition;
                ShowWarningMessageButton.Checked = UserSettings.GetUserSettings().ShowWarningForVisibilityChanges;
                IncludeLinksInWarningAnalysisCheckBox.Checked = UserSettings.GetUserSettings().IncludeUnknownResults;
                SearchInLinksAlsoCheckBox.Checked = UserSettings.GetUserSettings().IncludeNonEvaluatableVisibility;
                AlwaysSearchInLinksWhenFindingElementsWithAMissingFromViewResultCheckBox.Checked = UserSettings.GetUserSettings().AlwyasSearchWithinLinks;

                HelpLinksFilePathTextBox.Text = UserSettings.GetUserSettings().OnlineHelpLinksFilePath;
            }
            catch { }

        }

        /// <summary>
        /// Wired to the button labelled Cancel (field saveButton). That button is also the form's
        /// CancelButton, so Esc closes the form without saving.
        /// </summary>
        private void CloseButton_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception exc)
            {
                Common.ShowError(exc, ExceptionTags.INFVIS_OPTIONSFORM_BTN_CLOSE, this);
            }
        }

        /// <summary>
        /// Wired to the button labelled Save (field CloseButton). That button is also the
        /// AcceptButton, so Enter saves. Controls map to settings by the assignments below, not by
        /// their names.
        /// </summary>
        private void saveButton_Click(object sender, EventArgs e)
        {
            try
            {
                UserSettings.GetUserSettings().RememberLastWindowSizeAndPosition = ShowLogAfterWarningsCheckBox.Checked;
                UserSettings.GetUserSettings().ShowWarningForVisibilityChanges = ShowWarningMessageButton.Checked;
                UserSettings.GetUserSettings().IncludeUnknownResults = IncludeLinksInWarningAnalysisCheckBox.Checked;
                UserSettings.GetUserSettings().IncludeNonEvaluatableVisibility = SearchInLinksAlsoCheckBox.Checked;
                UserSettings.GetUserSettings().AlwyasSearchWithinLinks = AlwaysSearchInLinksWhenFindingElementsWithAMissingFromViewResultCheckBox.Checked;
                UserSettings.GetUserSettings().OnlineHelpLinksFilePath = HelpLinksFilePathTextBox.Text;

                // If Save throws, Close is skipped and the dialog stays open with the error shown.
                UserSettings.GetUserSettings().Save();
                Close();
            }
            catch (Exception exc)
            {
                Common.ShowError(exc, ExceptionTags.INFVIS_OPTIONSFORM_BTN_SAVE, this);
            }
        }

        private void LocateHelpLinksFileButton_Click(object sender, EventArgs e)
        {
            try
            {
                var openFileDialog = new OpenFileDialog();
                // Only files named exactly helplinks.xml are listed.
                openFileDialog.Filter = "Helplinks File|helplinks.xml";
                // Only an existing path preselects its folder and file. Otherwise the dialog opens
                // at its default location.
                if (System.IO.File.Exists(HelpLinksFilePathTextBox.Text))
                {
                    openFileDialog.InitialDirectory = System.IO.Path.GetDirectoryName(HelpLinksFilePathTextBox.Text);
                    openFileDialog.FileName = HelpLinksFilePathTextBox.Text;
                }

                // Cancelling the dialog leaves the text box unchanged.
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    HelpLinksFilePathTextBox.Text = openFileDialog.FileName;
                }
            }
            catch (Exception exc)
            {
                Common.ShowError(exc, ExceptionTags.INFVIS_OPTIONSFORM_BTN_LOCATE_HELPLINKS, this);
            }
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptionsForm));
            this.ShowLogAfterWarningsCheckBox = new System.Windows.Forms.CheckBox();
            this.CloseButton = new System.Windows.Forms.Button();
            this.saveButton = new System.Windows.Forms.Button();
            this.ShowWarningMessageButton = new System.Windows.Forms.CheckBox();
            this.IncludeLinksInWarningAnalysisCheckBox = new System.Windows.Forms.CheckBox();
            this.SearchInLinksAlsoCheckBox = new System.Windows.Forms.CheckBox();
            this.HelpLinksFilePathTextBox = new System.Windows.Forms.TextBox();
            this.LocateHelpLinksFileButton = new System.Windows.Forms.Button();
            this.HelpLinksFilePathLabel = new System.Windows.Forms.Label();
            this.AlwaysSearchInLinksWhenFindingElementsWithAMissingFromViewResultCheckBox = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // ShowLogAfterWarningsCheckBox
            // 
            this.ShowLogAfterWarningsCheckBox.AutoSize = true;
            this.ShowLogAfterWarningsCheckBox.Checked = true;
            this.ShowLogAfterWarningsCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ShowLogAfterWarningsCheckBox.Location = new System.Drawing.Point(13, 13);
            this.ShowLogAfterWarningsCheckBox.Name = "ShowLogAfterWarningsCheckBox";
            this.ShowLogAfterWarningsCheckBox.Size = new System.Drawing.Size(324, 17);
            this.ShowLogAfterWarningsCheckBox.TabIndex = 0;
            this.ShowLogAfterWarningsCheckBox.Text = "Remember last position and size of the Invisibility Advisor window";
            this.ShowLogAfterWarningsCheckBox.UseVisualStyleBackColor = true;
            // 
            // CloseButton
            // 
            this.CloseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CloseButton.Location = new System.Drawing.Point(351, 251);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new System.Drawing.Size(75, 23);
            this.CloseButton.TabIndex = 1;
            this.CloseButton.Text = "Save";
            this.CloseButton.UseVisualStyleBackColor = true;
            this.CloseButton.Click += new System.EventHandler(this.saveButton_Click);
            // 
            // saveButton
            // 
            this.saveButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.saveButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.saveButton.Location = new System.Drawing.Point(432, 251);
            this.saveButton.Name = "saveButton";
            this.saveButton.Size = new System.Drawing.Size(75, 23);
            this.saveButton.TabIndex = 2;
            this.saveButton.Text = "Cancel";
            this.saveButton.UseVisualStyleBackColor = true;
            this.saveButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // ShowWarningMessageButton
            // 
            this.ShowWarningMessageButton.AutoSize = true;
            this.ShowWarningMessageButton.Checked = true;
            this.ShowWarningMessageButton.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ShowWarningMessageButton.Location = new System.Drawing.Point(13, 51);
            this.ShowWarningMessageButton.Name = "ShowWarningMessageButton";
            this.ShowWarningMessageButton.Size = new System.Drawing.Size(302, 17);
            this.ShowWarningMessageButton.TabIndex = 0;
            this.ShowWarningMessageButton.Text = "Warn me about invisibility settings before closing changed views";
            this.ShowWarningMessageButton.UseVisualStyleBackColor = true;
            // 
            // IncludeLinksInWarningAnalysisCheckBox
            // 
            this.IncludeLinksInWarningAnalysisCheckBox.AutoSize = true;
            this.IncludeLinksInWarningAnalysisCheckBox.Checked = true;
            this.IncludeLinksInWarningAnalysisCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.IncludeLinksInWarningAnalysisCheckBox.Location = new System.Drawing.Point(13, 121);
            this.IncludeLinksInWarningAnalysisCheckBox.Name = "IncludeLinksInWarningAnalysisCheckBox";
            this.IncludeLinksInWarningAnalysisCheckBox.Size = new System.Drawing.Size(286, 17);
            this.IncludeLinksInWarningAnalysisCheckBox.TabIndex = 0;
            this.IncludeLinksInWarningAnalysisCheckBox.Text = "Include elements in links (as indeterminate visibility warnings)";
            this.IncludeLinksInWarningAnalysisCheckBox.UseVisualStyleBackColor = true;
            // 
            // SearchInLinksAlsoCheckBox
            // 
            this.SearchInLinksAlsoCheckBox.AutoSize = true;
            this.SearchInLinksAlsoCheckBox.Location = new System.Drawing.Point(13, 159);
            this.SearchInLinksAlsoCheckBox.Name = "SearchInLinksAlsoCheckBox";
            this.SearchInLinksAlsoCheckBox.Size = new System.Drawing.Size(341, 17);
            this.SearchInLinksAlsoCheckBox.TabIndex = 0;
            this.SearchInLinksAlsoCheckBox.Text = "Also include Non-Evaluatable Visibility results for linked model elements";
            this.SearchInLinksAlsoCheckBox.UseVisualStyleBackColor = true;
            // 
            // HelpLinksFilePathTextBox
            // 
            this.HelpLinksFilePathTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.HelpLinksFilePathTextBox.Location = new System.Drawing.Point(12, 208);
            this.HelpLinksFilePathTextBox.Name = "HelpLinksFilePathTextBox";
            this.HelpLinksFilePathTextBox.Size = new System.Drawing.Size(455, 20);
            this.HelpLinksFilePathTextBox.TabIndex = 3;
            // 
            // LocateHelpLinksFileButton
            // 
            this.LocateHelpLinksFileButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.LocateHelpLinksFileButton.Location = new System.Drawing.Point(474, 207);
            this.LocateHelpLinksFileButton.Name = "LocateHelpLinksFileButton";
            this.LocateHelpLinksFileButton.Size = new System.Drawing.Size(33, 23);
            this.LocateHelpLinksFileButton.TabIndex = 2;
            this.LocateHelpLinksFileButton.Text = "...";
            this.LocateHelpLinksFileButton.UseVisualStyleBackColor = true;
            this.LocateHelpLinksFileButton.Click += new System.EventHandler(this.LocateHelpLinksFileButton_Click);
            // 
            // HelpLinksFilePathLabel
            // 
            this.HelpLinksFilePathLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.HelpLinksFilePathLabel.AutoSize = true;
            this.HelpLinksFilePathLabel.Location = new System.Drawing.Point(13, 189);
            this.HelpLinksFilePathLabel.Name = "HelpLinksFilePathLabel";
            this.HelpLinksFilePathLabel.Size = new System.Drawing.Size(79, 13);
            this.HelpLinksFilePathLabel.TabIndex = 4;
            this.HelpLinksFilePathLabel.Text = "Help Links File:";
            // 
            // AlwaysSearchInLinksWhenFindingElementsWithAMissingFromViewResultCheckBox
            // 
            this.AlwaysSearchInLinksWhenFindingElementsWithAMissingFromViewResultCheckBox.AutoSize = true;
            this.AlwaysSearchInLinksWhenFindingElementsWithAMissingFromViewResultCheckBox.Checked = true;
            this.AlwaysSearchInLinksWhenFindingElementsWithAMissingFromViewResultCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.AlwaysSearchInLinksWhenFindingElementsWithAMissingFromViewResultCheckBox.Location = new System.Drawing.Point(13, 85);
            this.AlwaysSearchInLinksWhenFindingElementsWithAMissingFromViewResultCheckBox.Name = "AlwaysSearchInLinksWhenFindingElementsWithAMissingFromViewResultCheckBox";
            this.AlwaysSearchInLinksWhenFindingElementsWithAMissingFromViewResultCheckBox.Size = new System.Drawing.Size(440, 17);
            this.AlwaysSearchInLinksWhenFindingElementsWithAMissingFromViewResultCheckBox.TabIndex = 0;
            this.AlwaysSearchInLinksWhenFindingElementsWithAMissingFromViewResultCheckBox.Text = "Always search within links when identifying \'missing from view\' results";
            this.AlwaysSearchInLinksWhenFindingElementsWithAMissingFromViewResultCheckBox.UseVisualStyleBackColor = true;
            // 
            // OptionsForm
            // 
            this.AcceptButton = this.CloseButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.saveButton;
            this.ClientSize = new System.Drawing.Size(516, 281);
            this.Controls.Add(this.HelpLinksFilePathLabel);
            this.Controls.Add(this.HelpLinksFilePathTextBox);
            this.Controls.Add(this.LocateHelpLinksFileButton);
            this.Controls.Add(this.saveButton);
            this.Controls.Add(this.CloseButton);
            this.Controls.Add(this.SearchInLinksAlsoCheckBox);
            this.Controls.Add(this.AlwaysSearchInLinksWhenFindingElementsWithAMissingFromViewResultCheckBox);
            this.Controls.Add(this.IncludeLinksInWarningAnalysisCheckBox);
            this.Controls.Add(this.ShowWarningMessageButton);
            this.Controls.Add(this.ShowLogAfterWarningsCheckBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OptionsForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Options";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Releases designer-held components, then the form's own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
