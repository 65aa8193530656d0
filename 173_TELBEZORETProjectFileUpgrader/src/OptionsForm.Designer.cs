namespace TELBEZO.RET.ProjectFileUpgrader
{
    internal partial class OptionsForm
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.CheckBox rememberLastFormPositionAndSizeCheckBox;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.CheckBox suppressRevitWarningsCheckBox;
        private System.Windows.Forms.CheckBox auditModelCheckBox;
        private System.Windows.Forms.CheckBox displayConfirmationCheckBox;
        private System.Windows.Forms.CheckBox displayLogCheckBox;
        private System.Windows.Forms.GroupBox familyFilesGroupBox;
        private System.Windows.Forms.CheckBox includeTypeCatalogCheckBox;
        private System.Windows.Forms.CheckBox deleteBackupFamilyFilesCheckBox;
        private System.Windows.Forms.CheckBox updatePreviewImagesCheckBox;
        private System.Windows.Forms.GroupBox projectFilesGroupBox;
        private System.Windows.Forms.CheckBox auditFamilyFilesCheckBox;
        private System.Windows.Forms.CheckBox deleteBackupProjectFilesCheckBox;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptionsForm));
            this.rememberLastFormPositionAndSizeCheckBox = new System.Windows.Forms.CheckBox();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.suppressRevitWarningsCheckBox = new System.Windows.Forms.CheckBox();
            this.auditModelCheckBox = new System.Windows.Forms.CheckBox();
            this.displayConfirmationCheckBox = new System.Windows.Forms.CheckBox();
            this.displayLogCheckBox = new System.Windows.Forms.CheckBox();
            this.familyFilesGroupBox = new System.Windows.Forms.GroupBox();
            this.auditFamilyFilesCheckBox = new System.Windows.Forms.CheckBox();
            this.updatePreviewImagesCheckBox = new System.Windows.Forms.CheckBox();
            this.deleteBackupFamilyFilesCheckBox = new System.Windows.Forms.CheckBox();
            this.includeTypeCatalogCheckBox = new System.Windows.Forms.CheckBox();
            this.projectFilesGroupBox = new System.Windows.Forms.GroupBox();
            this.deleteBackupProjectFilesCheckBox = new System.Windows.Forms.CheckBox();
            this.familyFilesGroupBox.SuspendLayout();
            this.projectFilesGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // rememberLastFormPositionAndSizeCheckBox
            // 
            this.rememberLastFormPositionAndSizeCheckBox.AutoSize = true;
            this.rememberLastFormPositionAndSizeCheckBox.Checked = true;
            this.rememberLastFormPositionAndSizeCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.rememberLastFormPositionAndSizeCheckBox.Location = new System.Drawing.Point(13, 13);
            this.rememberLastFormPositionAndSizeCheckBox.Name = "rememberLastFormPositionAndSizeCheckBox";
            this.rememberLastFormPositionAndSizeCheckBox.Size = new System.Drawing.Size(270, 17);
            this.rememberLastFormPositionAndSizeCheckBox.TabIndex = 0;
            this.rememberLastFormPositionAndSizeCheckBox.Text = "Remember last window size and position";
            this.rememberLastFormPositionAndSizeCheckBox.UseVisualStyleBackColor = true;
            // 
            // okButton
            // 
            this.okButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(347, 318);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 1;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(428, 318);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 2;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // suppressRevitWarningsCheckBox
            // 
            this.suppressRevitWarningsCheckBox.AutoSize = true;
            this.suppressRevitWarningsCheckBox.Checked = true;
            this.suppressRevitWarningsCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.suppressRevitWarningsCheckBox.Location = new System.Drawing.Point(12, 42);
            this.suppressRevitWarningsCheckBox.Name = "suppressRevitWarningsCheckBox";
            this.suppressRevitWarningsCheckBox.Size = new System.Drawing.Size(261, 17);
            this.suppressRevitWarningsCheckBox.TabIndex = 0;
            this.suppressRevitWarningsCheckBox.Text = "Suppress Revit warnings";
            this.suppressRevitWarningsCheckBox.UseVisualStyleBackColor = true;
            // 
            // auditModelCheckBox
            // 
            this.auditModelCheckBox.AutoSize = true;
            this.auditModelCheckBox.Checked = true;
            this.auditModelCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.auditModelCheckBox.Location = new System.Drawing.Point(12, 19);
            this.auditModelCheckBox.Name = "auditModelCheckBox";
            this.auditModelCheckBox.Size = new System.Drawing.Size(241, 17);
            this.auditModelCheckBox.TabIndex = 0;
            this.auditModelCheckBox.Text = "Audit project files";
            this.auditModelCheckBox.UseVisualStyleBackColor = true;
            // 
            // displayConfirmationCheckBox
            // 
            this.displayConfirmationCheckBox.AutoSize = true;
            this.displayConfirmationCheckBox.Checked = true;
            this.displayConfirmationCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.displayConfirmationCheckBox.Location = new System.Drawing.Point(12, 65);
            this.displayConfirmationCheckBox.Name = "displayConfirmationCheckBox";
            this.displayConfirmationCheckBox.Size = new System.Drawing.Size(158, 17);
            this.displayConfirmationCheckBox.TabIndex = 0;
            this.displayConfirmationCheckBox.Text = "Display confirmation";
            this.displayConfirmationCheckBox.UseVisualStyleBackColor = true;
            // 
            // displayLogCheckBox
            // 
            this.displayLogCheckBox.AutoSize = true;
            this.displayLogCheckBox.Checked = true;
            this.displayLogCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.displayLogCheckBox.Location = new System.Drawing.Point(13, 36);
            this.displayLogCheckBox.Name = "displayLogCheckBox";
            this.displayLogCheckBox.Size = new System.Drawing.Size(150, 17);
            this.displayLogCheckBox.TabIndex = 0;
            this.displayLogCheckBox.Text = "Display log";
            this.displayLogCheckBox.UseVisualStyleBackColor = true;
            // 
            // familyFilesGroupBox
            // 
            this.familyFilesGroupBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.familyFilesGroupBox.Controls.Add(this.auditFamilyFilesCheckBox);
            this.familyFilesGroupBox.Controls.Add(this.updatePreviewImagesCheckBox);
            this.familyFilesGroupBox.Controls.Add(this.deleteBackupFamilyFilesCheckBox);
            this.familyFilesGroupBox.Controls.Add(this.includeTypeCatalogCheckBox);
            this.familyFilesGroupBox.Location = new System.Drawing.Point(13, 179);
            this.familyFilesGroupBox.Name = "familyFilesGroupBox";
            this.familyFilesGroupBox.Size = new System.Drawing.Size(491, 123);
            this.familyFilesGroupBox.TabIndex = 3;
            this.familyFilesGroupBox.TabStop = false;
            this.familyFilesGroupBox.Text = "Family Files";
            // 
            // auditFamilyFilesCheckBox
            // 
            this.auditFamilyFilesCheckBox.AutoSize = true;
            this.auditFamilyFilesCheckBox.Checked = true;
            this.auditFamilyFilesCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.auditFamilyFilesCheckBox.Location = new System.Drawing.Point(11, 19);
            this.auditFamilyFilesCheckBox.Name = "auditFamilyFilesCheckBox";
            this.auditFamilyFilesCheckBox.Size = new System.Drawing.Size(230, 17);
            this.auditFamilyFilesCheckBox.TabIndex = 4;
            this.auditFamilyFilesCheckBox.Text = "Audit family files";
            this.auditFamilyFilesCheckBox.UseVisualStyleBackColor = true;
            // 
            // updatePreviewImagesCheckBox
            // 
            this.updatePreviewImagesCheckBox.AutoSize = true;
            this.updatePreviewImagesCheckBox.Checked = true;
            this.updatePreviewImagesCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.updatePreviewImagesCheckBox.Location = new System.Drawing.Point(11, 65);
            this.updatePreviewImagesCheckBox.Name = "updatePreviewImagesCheckBox";
            this.updatePreviewImagesCheckBox.Size = new System.Drawing.Size(132, 17);
            this.updatePreviewImagesCheckBox.TabIndex = 3;
            this.updatePreviewImagesCheckBox.Text = "Update preview images";
            this.updatePreviewImagesCheckBox.UseVisualStyleBackColor = true;
            // 
            // deleteBackupFamilyFilesCheckBox
            // 
            this.deleteBackupFamilyFilesCheckBox.AutoSize = true;
            this.deleteBackupFamilyFilesCheckBox.Checked = true;
            this.deleteBackupFamilyFilesCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.deleteBackupFamilyFilesCheckBox.Location = new System.Drawing.Point(11, 88);
            this.deleteBackupFamilyFilesCheckBox.Name = "deleteBackupFamilyFilesCheckBox";
            this.deleteBackupFamilyFilesCheckBox.Size = new System.Drawing.Size(146, 17);
            this.deleteBackupFamilyFilesCheckBox.TabIndex = 2;
            this.deleteBackupFamilyFilesCheckBox.Text = "Delete backup files";
            this.deleteBackupFamilyFilesCheckBox.UseVisualStyleBackColor = true;
            // 
            // includeTypeCatalogCheckBox
            // 
            this.includeTypeCatalogCheckBox.AutoSize = true;
            this.includeTypeCatalogCheckBox.Checked = true;
            this.includeTypeCatalogCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.includeTypeCatalogCheckBox.Location = new System.Drawing.Point(11, 42);
            this.includeTypeCatalogCheckBox.Name = "includeTypeCatalogCheckBox";
            this.includeTypeCatalogCheckBox.Size = new System.Drawing.Size(127, 17);
            this.includeTypeCatalogCheckBox.TabIndex = 1;
            this.includeTypeCatalogCheckBox.Text = "Include type catalogs";
            this.includeTypeCatalogCheckBox.UseVisualStyleBackColor = true;
            // 
            // projectFilesGroupBox
            // 
            this.projectFilesGroupBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.projectFilesGroupBox.Controls.Add(this.deleteBackupProjectFilesCheckBox);
            this.projectFilesGroupBox.Controls.Add(this.auditModelCheckBox);
            this.projectFilesGroupBox.Controls.Add(this.suppressRevitWarningsCheckBox);
            this.projectFilesGroupBox.Controls.Add(this.displayConfirmationCheckBox);
            this.projectFilesGroupBox.Location = new System.Drawing.Point(13, 59);
            this.projectFilesGroupBox.Name = "projectFilesGroupBox";
            this.projectFilesGroupBox.Size = new System.Drawing.Size(491, 114);
            this.projectFilesGroupBox.TabIndex = 4;
            this.projectFilesGroupBox.TabStop = false;
            this.projectFilesGroupBox.Text = "Project Files";
            // 
            // deleteBackupProjectFilesCheckBox
            // 
            this.deleteBackupProjectFilesCheckBox.AutoSize = true;
            this.deleteBackupProjectFilesCheckBox.Checked = true;
            this.deleteBackupProjectFilesCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.deleteBackupProjectFilesCheckBox.Location = new System.Drawing.Point(12, 88);
            this.deleteBackupProjectFilesCheckBox.Name = "deleteBackupProjectFilesCheckBox";
            this.deleteBackupProjectFilesCheckBox.Size = new System.Drawing.Size(152, 17);
            this.deleteBackupProjectFilesCheckBox.TabIndex = 1;
            this.deleteBackupProjectFilesCheckBox.Text = "Delete backup files";
            this.deleteBackupProjectFilesCheckBox.UseVisualStyleBackColor = true;
            // 
            // OptionsForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(512, 348);
            this.Controls.Add(this.projectFilesGroupBox);
            this.Controls.Add(this.familyFilesGroupBox);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.displayLogCheckBox);
            this.Controls.Add(this.rememberLastFormPositionAndSizeCheckBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.MinimumSize = new System.Drawing.Size(528, 387);
            this.Name = "OptionsForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Options";
            this.familyFilesGroupBox.ResumeLayout(false);
            this.familyFilesGroupBox.PerformLayout();
            this.projectFilesGroupBox.ResumeLayout(false);
            this.projectFilesGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
