using System;
using System.IO;
using System.Windows.Forms;
using TELBEZO.Util.LoggingTools;

namespace TELBEZO.RET.PlotterAndExporter
{
	internal partial class OptionsForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptionsForm));
			this.cbxRememberLastWindowSize = new System.Windows.Forms.CheckBox();
			this._btnOk = new System.Windows.Forms.Button();
			this._btnCancel = new System.Windows.Forms.Button();
			this.lblError = new System.Windows.Forms.Label();
			this.lblDefaultLogFileName = new System.Windows.Forms.Label();
			this.txtDefaultOutputFileLogFileName = new System.Windows.Forms.TextBox();
			this.btnBrowseDefaultOutputFileLogFileName = new System.Windows.Forms.Button();
			this.lblFolderTemplatesLocation = new System.Windows.Forms.Label();
			this.txtPrintSettingsFolder = new System.Windows.Forms.TextBox();
			this.btnBrowseFolderTemplatesLocation = new System.Windows.Forms.Button();
			this._tcOptionTabs = new System.Windows.Forms.TabControl();
			this._tpGeneralSettings = new System.Windows.Forms.TabPage();
			this.panel_GeneralSettings_Main = new System.Windows.Forms.Panel();
			this.cbxExportToFolderLandscape = new System.Windows.Forms.CheckBox();
			this.txtMaximumLogFilesSizeInMB = new System.Windows.Forms.TextBox();
			this.lblMaxSizeOfLogFilesForAutoDeletion = new System.Windows.Forms.Label();
			this.cbxCloseAllDocsInPreReviewOnProcessExit = new System.Windows.Forms.CheckBox();
			this.cbxAutoDetectExportDisciplineFolder = new System.Windows.Forms.CheckBox();
			this.btnBrowsePDFAcrobatExe = new System.Windows.Forms.Button();
			this.txtPDFAcrobatExe = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.cmbDateFormat = new System.Windows.Forms.ComboBox();
			this.cbxExportPdfBookmarks = new System.Windows.Forms.CheckBox();
			this.lblDefaultSavePDFFileName = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.txtDefaultPDFGroupFolder = new System.Windows.Forms.TextBox();
			this.cbxUseLastSelectedPDFGroupFolder = new System.Windows.Forms.CheckBox();
			this.cbxGroupExportedPDFsByDisciplineName = new System.Windows.Forms.CheckBox();
			this._tpSmtpSettings = new System.Windows.Forms.TabPage();
			this._smtpEditor = new TELBEZO.Util.EmailTools.ctlSMTPSettingsEditor();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.openFileDialog2 = new System.Windows.Forms.OpenFileDialog();
			this._tcOptionTabs.SuspendLayout();
			this._tpGeneralSettings.SuspendLayout();
			this.panel_GeneralSettings_Main.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this._tpSmtpSettings.SuspendLayout();
			this.SuspendLayout();
			// 
			// cbxRememberLastWindowSize
			// 
			this.cbxRememberLastWindowSize.AutoSize = true;
			this.cbxRememberLastWindowSize.Checked = true;
			this.cbxRememberLastWindowSize.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbxRememberLastWindowSize.Location = new System.Drawing.Point(13, 13);
			this.cbxRememberLastWindowSize.Name = "cbxRememberLastWindowSize";
			this.cbxRememberLastWindowSize.Size = new System.Drawing.Size(270, 17);
			this.cbxRememberLastWindowSize.TabIndex = 0;
			this.cbxRememberLastWindowSize.Text = "Remember last dialog window size and position";
			this.cbxRememberLastWindowSize.UseVisualStyleBackColor = true;
			// 
			// _btnOk
			// 
			this._btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this._btnOk.Location = new System.Drawing.Point(413, 400);
			this._btnOk.Name = "_btnOk";
			this._btnOk.Size = new System.Drawing.Size(75, 23);
			this._btnOk.TabIndex = 2;
			this._btnOk.Text = "Ok";
			this._btnOk.UseVisualStyleBackColor = true;
			this._btnOk.Click += new System.EventHandler(this._btnOk_Click);
			// 
			// _btnCancel
			// 
			this._btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this._btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this._btnCancel.Location = new System.Drawing.Point(494, 400);
			this._btnCancel.Name = "_btnCancel";
			this._btnCancel.Size = new System.Drawing.Size(75, 23);
			this._btnCancel.TabIndex = 3;
			this._btnCancel.Text = "Cancel";
			this._btnCancel.UseVisualStyleBackColor = true;
			this._btnCancel.Click += new System.EventHandler(this._btnCancel_Click);
			// 
			// lblError
			// 
			this.lblError.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.lblError.AutoSize = true;
			this.lblError.ForeColor = System.Drawing.Color.Red;
			this.lblError.Location = new System.Drawing.Point(134, 4);
			this.lblError.Name = "lblError";
			this.lblError.Size = new System.Drawing.Size(297, 13);
			this.lblError.TabIndex = 0;
			this.lblError.Text = "** Error occorred while loading settings. See log file for details **";
			this.lblError.Visible = false;
			// 
			// lblDefaultLogFileName
			// 
			this.lblDefaultLogFileName.AutoSize = true;
			this.lblDefaultLogFileName.Location = new System.Drawing.Point(2, 136);
			this.lblDefaultLogFileName.Name = "lblDefaultLogFileName";
			this.lblDefaultLogFileName.Size = new System.Drawing.Size(99, 13);
			this.lblDefaultLogFileName.TabIndex = 14;
			this.lblDefaultLogFileName.Text = "Debug log file name:";
			// 
			// txtDefaultOutputFileLogFileName
			// 
			this.txtDefaultOutputFileLogFileName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtDefaultOutputFileLogFileName.Location = new System.Drawing.Point(108, 133);
			this.txtDefaultOutputFileLogFileName.Name = "txtDefaultOutputFileLogFileName";
			this.txtDefaultOutputFileLogFileName.Size = new System.Drawing.Size(355, 20);
			this.txtDefaultOutputFileLogFileName.TabIndex = 15;
			// 
			// btnBrowseDefaultOutputFileLogFileName
			// 
			this.btnBrowseDefaultOutputFileLogFileName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnBrowseDefaultOutputFileLogFileName.Location = new System.Drawing.Point(471, 131);
			this.btnBrowseDefaultOutputFileLogFileName.Name = "btnBrowseDefaultOutputFileLogFileName";
			this.btnBrowseDefaultOutputFileLogFileName.Size = new System.Drawing.Size(75, 23);
			this.btnBrowseDefaultOutputFileLogFileName.TabIndex = 16;
			this.btnBrowseDefaultOutputFileLogFileName.Text = "Browse...";
			this.btnBrowseDefaultOutputFileLogFileName.UseVisualStyleBackColor = true;
			this.btnBrowseDefaultOutputFileLogFileName.Click += new System.EventHandler(this.btnBrowseDefaultOutputFileLogFileName_Click);
			// 
			// lblFolderTemplatesLocation
			// 
			this.lblFolderTemplatesLocation.AutoSize = true;
			this.lblFolderTemplatesLocation.Location = new System.Drawing.Point(2, 107);
			this.lblFolderTemplatesLocation.Name = "lblFolderTemplatesLocation";
			this.lblFolderTemplatesLocation.Size = new System.Drawing.Size(78, 13);
			this.lblFolderTemplatesLocation.TabIndex = 11;
			this.lblFolderTemplatesLocation.Text = "Firm ID Folder:";
			// 
			// txtPrintSettingsFolder
			// 
			this.txtPrintSettingsFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtPrintSettingsFolder.Location = new System.Drawing.Point(108, 104);
			this.txtPrintSettingsFolder.Name = "txtPrintSettingsFolder";
			this.txtPrintSettingsFolder.Size = new System.Drawing.Size(355, 20);
			this.txtPrintSettingsFolder.TabIndex = 12;
			// 
			// btnBrowseFolderTemplatesLocation
			// 
			this.btnBrowseFolderTemplatesLocation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnBrowseFolderTemplatesLocation.Location = new System.Drawing.Point(471, 102);
			this.btnBrowseFolderTemplatesLocation.Name = "btnBrowseFolderTemplatesLocation";
			this.btnBrowseFolderTemplatesLocation.Size = new System.Drawing.Size(75, 23);
			this.btnBrowseFolderTemplatesLocation.TabIndex = 13;
			this.btnBrowseFolderTemplatesLocation.Text = "Browse...";
			this.btnBrowseFolderTemplatesLocation.UseVisualStyleBackColor = true;
			this.btnBrowseFolderTemplatesLocation.Click += new System.EventHandler(this.btnBrowseFolderTemplatesLocation_Click);
			// 
			// _tcOptionTabs
			// 
			this._tcOptionTabs.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this._tcOptionTabs.Controls.Add(this._tpGeneralSettings);
			this._tcOptionTabs.Controls.Add(this._tpSmtpSettings);
			this._tcOptionTabs.Location = new System.Drawing.Point(8, 49);
			this._tcOptionTabs.Name = "_tcOptionTabs";
			this._tcOptionTabs.SelectedIndex = 0;
			this._tcOptionTabs.Size = new System.Drawing.Size(564, 345);
			this._tcOptionTabs.TabIndex = 1;
			// 
			// _tpGeneralSettings
			// 
			this._tpGeneralSettings.Controls.Add(this.panel_GeneralSettings_Main);
			this._tpGeneralSettings.Controls.Add(this.lblError);
			this._tpGeneralSettings.Location = new System.Drawing.Point(4, 22);
			this._tpGeneralSettings.Name = "_tpGeneralSettings";
			this._tpGeneralSettings.Padding = new System.Windows.Forms.Padding(3);
			this._tpGeneralSettings.Size = new System.Drawing.Size(556, 319);
			this._tpGeneralSettings.TabIndex = 0;
			this._tpGeneralSettings.Text = "General Settings";
			this._tpGeneralSettings.UseVisualStyleBackColor = true;
			// 
			// panel_GeneralSettings_Main
			// 
			this.panel_GeneralSettings_Main.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.panel_GeneralSettings_Main.Controls.Add(this.cbxExportToFolderLandscape);
			this.panel_GeneralSettings_Main.Controls.Add(this.lblFolderTemplatesLocation);
			this.panel_GeneralSettings_Main.Controls.Add(this.txtMaximumLogFilesSizeInMB);
			this.panel_GeneralSettings_Main.Controls.Add(this.txtDefaultOutputFileLogFileName);
			this.panel_GeneralSettings_Main.Controls.Add(this.lblMaxSizeOfLogFilesForAutoDeletion);
			this.panel_GeneralSettings_Main.Controls.Add(this.txtPrintSettingsFolder);
			this.panel_GeneralSettings_Main.Controls.Add(this.cbxCloseAllDocsInPreReviewOnProcessExit);
			this.panel_GeneralSettings_Main.Controls.Add(this.lblDefaultLogFileName);
			this.panel_GeneralSettings_Main.Controls.Add(this.cbxAutoDetectExportDisciplineFolder);
			this.panel_GeneralSettings_Main.Controls.Add(this.btnBrowseDefaultOutputFileLogFileName);
			this.panel_GeneralSettings_Main.Controls.Add(this.btnBrowsePDFAcrobatExe);
			this.panel_GeneralSettings_Main.Controls.Add(this.btnBrowseFolderTemplatesLocation);
			this.panel_GeneralSettings_Main.Controls.Add(this.txtPDFAcrobatExe);
			this.panel_GeneralSettings_Main.Controls.Add(this.label1);
			this.panel_GeneralSettings_Main.Controls.Add(this.cbxExportPdfBookmarks);
			this.panel_GeneralSettings_Main.Controls.Add(this.lblDefaultSavePDFFileName);
			this.panel_GeneralSettings_Main.Controls.Add(this.groupBox1);
			this.panel_GeneralSettings_Main.Controls.Add(this.cmbDateFormat);
			this.panel_GeneralSettings_Main.Location = new System.Drawing.Point(2, 22);
			this.panel_GeneralSettings_Main.Name = "panel_GeneralSettings_Main";
			this.panel_GeneralSettings_Main.Size = new System.Drawing.Size(551, 292);
			this.panel_GeneralSettings_Main.TabIndex = 1;
			// 
			// cbxExportToFolderLandscape
			// 
			this.cbxExportToFolderLandscape.AutoSize = true;
			this.cbxExportToFolderLandscape.Checked = true;
			this.cbxExportToFolderLandscape.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbxExportToFolderLandscape.Location = new System.Drawing.Point(256, 3);
			this.cbxExportToFolderLandscape.Name = "cbxExportToFolderLandscape";
			this.cbxExportToFolderLandscape.Size = new System.Drawing.Size(158, 17);
			this.cbxExportToFolderLandscape.TabIndex = 1;
			this.cbxExportToFolderLandscape.Text = "Export To Landscape View";
			this.cbxExportToFolderLandscape.UseVisualStyleBackColor = true;
			// 
			// txtMaximumLogFilesSizeInMB
			// 
			this.txtMaximumLogFilesSizeInMB.Location = new System.Drawing.Point(256, 79);
			this.txtMaximumLogFilesSizeInMB.Name = "txtMaximumLogFilesSizeInMB";
			this.txtMaximumLogFilesSizeInMB.Size = new System.Drawing.Size(29, 20);
			this.txtMaximumLogFilesSizeInMB.TabIndex = 9;
			this.txtMaximumLogFilesSizeInMB.Text = "100";
			// 
			// lblMaxSizeOfLogFilesForAutoDeletion
			// 
			this.lblMaxSizeOfLogFilesForAutoDeletion.AutoSize = true;
			this.lblMaxSizeOfLogFilesForAutoDeletion.Location = new System.Drawing.Point(293, 82);
			this.lblMaxSizeOfLogFilesForAutoDeletion.Name = "lblMaxSizeOfLogFilesForAutoDeletion";
			this.lblMaxSizeOfLogFilesForAutoDeletion.Size = new System.Drawing.Size(29, 13);
			this.lblMaxSizeOfLogFilesForAutoDeletion.TabIndex = 10;
			this.lblMaxSizeOfLogFilesForAutoDeletion.Text = "MB.";
			// 
			// cbxCloseAllDocsInPreReviewOnProcessExit
			// 
			this.cbxCloseAllDocsInPreReviewOnProcessExit.AutoSize = true;
			this.cbxCloseAllDocsInPreReviewOnProcessExit.Location = new System.Drawing.Point(108, 81);
			this.cbxCloseAllDocsInPreReviewOnProcessExit.Name = "cbxCloseAllDocsInPreReviewOnProcessExit";
			this.cbxCloseAllDocsInPreReviewOnProcessExit.Size = new System.Drawing.Size(145, 17);
			this.cbxCloseAllDocsInPreReviewOnProcessExit.TabIndex = 8;
			this.cbxCloseAllDocsInPreReviewOnProcessExit.Text = "Close Sheet in Pre-Review";
			this.cbxCloseAllDocsInPreReviewOnProcessExit.UseVisualStyleBackColor = true;
			// 
			// cbxAutoDetectExportDisciplineFolder
			// 
			this.cbxAutoDetectExportDisciplineFolder.AutoSize = true;
			this.cbxAutoDetectExportDisciplineFolder.Checked = true;
			this.cbxAutoDetectExportDisciplineFolder.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbxAutoDetectExportDisciplineFolder.Location = new System.Drawing.Point(5, 2);
			this.cbxAutoDetectExportDisciplineFolder.Name = "cbxAutoDetectExportDisciplineFolder";
			this.cbxAutoDetectExportDisciplineFolder.Size = new System.Drawing.Size(210, 17);
			this.cbxAutoDetectExportDisciplineFolder.TabIndex = 0;
			this.cbxAutoDetectExportDisciplineFolder.Text = "Auto Detect Firm ID and Discipline folder";
			this.cbxAutoDetectExportDisciplineFolder.UseVisualStyleBackColor = true;
			// 
			// btnBrowsePDFAcrobatExe
			// 
			this.btnBrowsePDFAcrobatExe.Location = new System.Drawing.Point(471, 22);
			this.btnBrowsePDFAcrobatExe.Name = "btnBrowsePDFAcrobatExe";
			this.btnBrowsePDFAcrobatExe.Size = new System.Drawing.Size(75, 23);
			this.btnBrowsePDFAcrobatExe.TabIndex = 4;
			this.btnBrowsePDFAcrobatExe.Text = "Browse...";
			this.btnBrowsePDFAcrobatExe.UseVisualStyleBackColor = true;
			this.btnBrowsePDFAcrobatExe.Click += new System.EventHandler(this.btnBrowsePDFAcrobatExe_Click);
			// 
			// txtPDFAcrobatExe
			// 
			this.txtPDFAcrobatExe.Location = new System.Drawing.Point(108, 24);
			this.txtPDFAcrobatExe.Name = "txtPDFAcrobatExe";
			this.txtPDFAcrobatExe.Size = new System.Drawing.Size(355, 20);
			this.txtPDFAcrobatExe.TabIndex = 3;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(2, 55);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(100, 13);
			this.label1.TabIndex = 5;
			this.label1.Text = "Default output folder:";
			// 
			// cbxExportPdfBookmarks
			// 
			this.cbxExportPdfBookmarks.AutoSize = true;
			this.cbxExportPdfBookmarks.Location = new System.Drawing.Point(4, 81);
			this.cbxExportPdfBookmarks.Name = "cbxExportPdfBookmarks";
			this.cbxExportPdfBookmarks.Size = new System.Drawing.Size(89, 17);
			this.cbxExportPdfBookmarks.TabIndex = 7;
			this.cbxExportPdfBookmarks.Text = "Export PDF";
			this.cbxExportPdfBookmarks.UseVisualStyleBackColor = true;
			// 
			// lblDefaultSavePDFFileName
			// 
			this.lblDefaultSavePDFFileName.AutoSize = true;
			this.lblDefaultSavePDFFileName.Location = new System.Drawing.Point(2, 27);
			this.lblDefaultSavePDFFileName.Name = "lblDefaultSavePDFFileName";
			this.lblDefaultSavePDFFileName.Size = new System.Drawing.Size(92, 13);
			this.lblDefaultSavePDFFileName.TabIndex = 2;
			this.lblDefaultSavePDFFileName.Text = "PDF Exe Location:";
			// 
			// groupBox1
			// 
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox1.Controls.Add(this.txtDefaultPDFGroupFolder);
			this.groupBox1.Controls.Add(this.cbxUseLastSelectedPDFGroupFolder);
			this.groupBox1.Controls.Add(this.cbxGroupExportedPDFsByDisciplineName);
			this.groupBox1.Location = new System.Drawing.Point(3, 160);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(460, 94);
			this.groupBox1.TabIndex = 17;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "PDF Group Folder";
			// 
			// txtDefaultPDFGroupFolder
			// 
			this.txtDefaultPDFGroupFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtDefaultPDFGroupFolder.Location = new System.Drawing.Point(103, 63);
			this.txtDefaultPDFGroupFolder.Name = "txtDefaultPDFGroupFolder";
			this.txtDefaultPDFGroupFolder.Size = new System.Drawing.Size(349, 20);
			this.txtDefaultPDFGroupFolder.TabIndex = 2;
			// 
			// cbxUseLastSelectedPDFGroupFolder
			// 
			this.cbxUseLastSelectedPDFGroupFolder.AutoSize = true;
			this.cbxUseLastSelectedPDFGroupFolder.Location = new System.Drawing.Point(6, 40);
			this.cbxUseLastSelectedPDFGroupFolder.Name = "cbxUseLastSelectedPDFGroupFolder";
			this.cbxUseLastSelectedPDFGroupFolder.Size = new System.Drawing.Size(207, 17);
			this.cbxUseLastSelectedPDFGroupFolder.TabIndex = 1;
			this.cbxUseLastSelectedPDFGroupFolder.Text = "Use last selected PDF Group folder:";
			this.cbxUseLastSelectedPDFGroupFolder.UseVisualStyleBackColor = true;
			// 
			// cbxGroupExportedPDFsByDisciplineName
			// 
			this.cbxGroupExportedPDFsByDisciplineName.AutoSize = true;
			this.cbxGroupExportedPDFsByDisciplineName.Location = new System.Drawing.Point(6, 19);
			this.cbxGroupExportedPDFsByDisciplineName.Name = "cbxGroupExportedPDFsByDisciplineName";
			this.cbxGroupExportedPDFsByDisciplineName.Size = new System.Drawing.Size(144, 17);
			this.cbxGroupExportedPDFsByDisciplineName.TabIndex = 0;
			this.cbxGroupExportedPDFsByDisciplineName.Text = "Group PDFs by discipline";
			this.cbxGroupExportedPDFsByDisciplineName.UseVisualStyleBackColor = true;
			// 
			// cmbDateFormat
			// 
			this.cmbDateFormat.FormattingEnabled = true;
			this.cmbDateFormat.Location = new System.Drawing.Point(108, 52);
			this.cmbDateFormat.Name = "cmbDateFormat";
			this.cmbDateFormat.Size = new System.Drawing.Size(121, 21);
			this.cmbDateFormat.TabIndex = 6;
			// 
			// _tpSmtpSettings
			// 
			this._tpSmtpSettings.Controls.Add(this._smtpEditor);
			this._tpSmtpSettings.Location = new System.Drawing.Point(4, 22);
			this._tpSmtpSettings.Name = "_tpSmtpSettings";
			this._tpSmtpSettings.Padding = new System.Windows.Forms.Padding(3);
			this._tpSmtpSettings.Size = new System.Drawing.Size(556, 319);
			this._tpSmtpSettings.TabIndex = 1;
			this._tpSmtpSettings.Text = "SMTP Settings";
			this._tpSmtpSettings.UseVisualStyleBackColor = true;
			// 
			// _smtpEditor
			// 
			this._smtpEditor.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this._smtpEditor.Location = new System.Drawing.Point(3, 3);
			this._smtpEditor.Name = "_smtpEditor";
			this._smtpEditor.Size = new System.Drawing.Size(547, 271);
			this._smtpEditor.TabIndex = 0;
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.FileName = "openFileDialog1";
			// 
			// OptionsForm
			// 
			this.AcceptButton = this._btnOk;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this._btnCancel;
			this.ClientSize = new System.Drawing.Size(578, 430);
			this.Controls.Add(this._tcOptionTabs);
			this.Controls.Add(this._btnCancel);
			this.Controls.Add(this._btnOk);
			this.Controls.Add(this.cbxRememberLastWindowSize);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(594, 469);
			this.Name = "OptionsForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Options";
			this.Load += new System.EventHandler(this.OptionsForm_Load);
			this._tcOptionTabs.ResumeLayout(false);
			this._tpGeneralSettings.ResumeLayout(false);
			this._tpGeneralSettings.PerformLayout();
			this.panel_GeneralSettings_Main.ResumeLayout(false);
			this.panel_GeneralSettings_Main.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this._tpSmtpSettings.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

        private System.Windows.Forms.CheckBox cbxRememberLastWindowSize;
        private System.Windows.Forms.Button _btnOk;
        private System.Windows.Forms.Button _btnCancel;
        private System.Windows.Forms.Label lblError;
        private System.Windows.Forms.Label lblDefaultLogFileName;
        private System.Windows.Forms.TextBox txtDefaultOutputFileLogFileName;
        private System.Windows.Forms.Button btnBrowseDefaultOutputFileLogFileName;
        private System.Windows.Forms.Label lblFolderTemplatesLocation;
        private System.Windows.Forms.TextBox txtPrintSettingsFolder;
        private System.Windows.Forms.Button btnBrowseFolderTemplatesLocation;
        private System.Windows.Forms.TabControl _tcOptionTabs;
        private System.Windows.Forms.TabPage _tpGeneralSettings;
		private System.Windows.Forms.TabPage _tpSmtpSettings;
		private System.Windows.Forms.ComboBox cmbDateFormat;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.TextBox txtDefaultPDFGroupFolder;
		private System.Windows.Forms.CheckBox cbxUseLastSelectedPDFGroupFolder;
		private System.Windows.Forms.CheckBox cbxGroupExportedPDFsByDisciplineName;
		private System.Windows.Forms.Label lblDefaultSavePDFFileName;
		private System.Windows.Forms.OpenFileDialog openFileDialog2;
		private System.Windows.Forms.TextBox txtMaximumLogFilesSizeInMB;
		private System.Windows.Forms.CheckBox cbxCloseAllDocsInPreReviewOnProcessExit;
		private System.Windows.Forms.CheckBox cbxAutoDetectExportDisciplineFolder;
		private System.Windows.Forms.TextBox txtPDFAcrobatExe;
		private System.Windows.Forms.Button btnBrowsePDFAcrobatExe;
		private System.Windows.Forms.Panel panel_GeneralSettings_Main;
		private TELBEZO.Util.EmailTools.ctlSMTPSettingsEditor _smtpEditor;
		private System.Windows.Forms.CheckBox cbxExportPdfBookmarks;
		private System.Windows.Forms.Label lblMaxSizeOfLogFilesForAutoDeletion;
		private System.Windows.Forms.CheckBox cbxExportToFolderLandscape;
		#region //---------------------------------------------------- Local Members

		PlotterAndExporterDefaultSettings m_loadedSettings;

		/// <summary>
		/// A copy of reference to the plugin functions object that was passed through the constructor
		/// </summary>
		RevitDocumentFunctions m_revitFunctions = null;

		/// <summary>
		/// A shared dialog instance to let the user select a custom folder.
		/// </summary>
		TELBEZO.Util.CommonDialogs.FolderBrowserDialogEx m_fbDialog = null;

		#endregion
		#region //---------------------------------------------------- Public Constructors

		/// <summary>
		/// Creates an instance of the options form.
		/// </summary>
		internal OptionsForm(RevitDocumentFunctions localRevitFunctions)
		{
			// Validate parameters
			if (localRevitFunctions == null)
			{
				throw new ArgumentNullException("localRevitFunctions");
			}

			// The designer initialization method that the Visual Studio Designer calls
			// to instnatiate and initialize all the objects, and   
			// construct all the controls contained in this form
			InitializeComponent();

            // Set the folder dialog object first so this up
            m_fbDialog = new TELBEZO.Util.CommonDialogs.FolderBrowserDialogEx();

            // Load persisted application settings using the .Net designer variables
            m_fbDialog.ShowSavedUNCPaths = Common.GetPlotterAndExporterDefaultSettings().FolderBrowserShowsSavedUNCPaths;

			// Assign reference to the passed in plugin functions object to a local variable before any process may consume it
			this.m_revitFunctions = localRevitFunctions;
		}

        #endregion
        #region //---------------------------------------------------- Private Functions

        private void OptionsForm_Load(object sender, EventArgs e)
        {

            m_loadedSettings = PlotterAndExporterDefaultSettings.Clone(Common.GetPlotterAndExporterDefaultSettings());

            if (!Common.GetPlotterAndExporterDefaultSettings().AnySettingLoaded())
            {
                lblError.Visible = true;
                panel_GeneralSettings_Main.Enabled = false;
            }

            try
            {
                
                // Load the window settings
                cbxRememberLastWindowSize.Checked = Properties.Settings.Default.RememberLastWindowSizeAndPosition;

                // Load all the dependecy databindings
                cbxExportToFolderLandscape.DataBindings.Add("Checked", m_loadedSettings, "LandscapeExportView");
                txtDefaultOutputFileLogFileName.DataBindings.Add("Text", m_loadedSettings, "DefaultOutputLogFile", false, DataSourceUpdateMode.OnPropertyChanged);
                txtPrintSettingsFolder.DataBindings.Add("Text", m_loadedSettings, "FirmIDFolderLocation", false, DataSourceUpdateMode.OnPropertyChanged);
                txtPDFAcrobatExe.DataBindings.Add("Text", m_loadedSettings, "PDFExeLocation", false, DataSourceUpdateMode.OnPropertyChanged);
                cbxAutoDetectExportDisciplineFolder.DataBindings.Add("Checked", m_loadedSettings, "AutoDetectExportDisciplineFolder");
                
                // Load all the combobox items
                foreach (string dateFormat in TELBEZO.RET.PlotterAndExporterData.DateFormats.GetValidDateFormats())
                {
                    cmbDateFormat.Items.Add(dateFormat);
                }
                cmbDateFormat.Text = m_loadedSettings.DateFormat;

                cbxExportPdfBookmarks.DataBindings.Add("Checked", m_loadedSettings, "ExportPdfBookmarks");
                cbxCloseAllDocsInPreReviewOnProcessExit.DataBindings.Add("Checked", m_loadedSettings, "CloseAllDocsInPreReviewOnProcessExit");
                txtMaximumLogFilesSizeInMB.Text = m_loadedSettings.AutoDeleteLogFilesOlderThanDays.ToString();
                cbxGroupExportedPDFsByDisciplineName.DataBindings.Add("Checked", m_loadedSettings, "GroupPDFsByDiscipline");
                cbxUseLastSelectedPDFGroupFolder.DataBindings.Add("Checked", m_loadedSettings, "UseLastSelectedPDFGroupFolder");
                txtDefaultPDFGroupFolder.DataBindings.Add("Text", m_loadedSettings, "LastSelectedPDFGroupFolder");

                //Initialize the SMTP editor
                _smtpEditor.Initialize
                    (
                    Common.emailSettings,
                    Common.SMTPServerAccount,
                    Common.SMTPServerPassword
                    );

            }
            catch (Exception ex)
            {
                Common.HandleUnanticipatedException(ex, "Load Options Form", this);
            }
        }

        private void _btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                Common.HandleUnanticipatedException(ex, "Cancel Options Form", this);
            }
        }

        private void _btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                // Create a local event logging that does not display messages as they pop up.
                // The errors are displayed on demand via the error dialog
                TELBEZO.Util.LoggingTools.EventLoggingDSFunctions eventLogger = 
                    new TELBEZO.Util.LoggingTools.EventLoggingDSFunctions(Common.GetProductName(), true, false, false);

				string programmingSection = "Pluging Options form ok button click";
                string message = String.Empty;


                // Validate all the datafields

                // PDF executable path
                if (!String.IsNullOrWhiteSpace(txtPDFAcrobatExe.Text))
                {
                    if (!System.IO.File.Exists(txtPDFAcrobatExe.Text))
                    {
                        message = string.Format("{0} PDF Exe executable file does not exist", txtPDFAcrobatExe.Text);
                        eventLogger.AddEvent(SeverityLevel.Error, message, programmingSection);
                    }
                }

                // Default log file path
				if ( !String.IsNullOrWhiteSpace( txtDefaultOutputFileLogFileName.Text ) )
				{
					if ( !System.IO.File.Exists( txtDefaultOutputFileLogFileName.Text ) )
					{
						message = string.Format("{0} PDF Default Save File Location file does not exist", txtDefaultOutputFileLogFileName.Text);
						eventLogger.AddEvent(SeverityLevel.Error, message, programmingSection);
                    }
                }

                // Firm ID folder path
				if ( !String.IsNullOrWhiteSpace( txtPrintSettingsFolder.Text ) )
				{
					if ( !System.IO.Directory.Exists( txtPrintSettingsFolder.Text ) )
					{
						message = string.Format("{0} Default Group PDF Folder directory does not exist", txtPrintSettingsFolder.Text);
						eventLogger.AddEvent(SeverityLevel.Error, message, programmingSection);
                    }
                }

                // Auto delete log files value
                int testAutoDeleteLogFilesValue = 0;
                if (!int.TryParse(txtMaximumLogFilesSizeInMB.Text, out testAutoDeleteLogFilesValue))
                {
					message = "Invalid entry. This value indicates the maximum size a log file must go before its automatically deleted";
					eventLogger.AddEvent(SeverityLevel.Error, message, programmingSection);
                }

                m_loadedSettings.DateFormat = cmbDateFormat.Text;
				

                //Always validate SMTP settings so that error dialog is displayed in its entirety
                Util.LoggingTools.EventLoggingDS smtpLogger = _smtpEditor.ValidateData(true);

                //merge all loggers into a single one for errors or warnings dialog box to display
				Util.LoggingTools.EventLoggingDS combineEventLogger = new Util.LoggingTools.EventLoggingDS();
                combineEventLogger.Merge(eventLogger.EventLoggingDS);
                combineEventLogger.Merge(smtpLogger);

                if (combineEventLogger.GetEventCount(SeverityLevel.Error) > 0)
                {


					Util.LoggingTools.ErrorsOrWarningsViewerSettings errorLogSettings =
						new Util.LoggingTools.ErrorsOrWarningsViewerSettings
							(
							combineEventLogger,
							"Options within Acrobat Plotter and Exporter",
							"Format date: mm-dd-yy, mm/dd/yy, dd-mm-yy, dd/mm/yy, yy-mm-dd, yy/mm/dd\r\n\r\n",
							false,
							true,
							false,
							false,
							false,
							null
							)
						;
					Util.LoggingTools.frmErrorsOrWarnings errorLogForm = new Util.LoggingTools.frmErrorsOrWarnings( errorLogSettings );
					errorLogForm.ShowDialog(this);
					return;
                }


                // Store the window settings
                Properties.Settings.Default.RememberLastWindowSizeAndPosition = cbxRememberLastWindowSize.Checked;
                Properties.Settings.Default.Save();
                
                m_loadedSettings.AutoDeleteLogFilesOlderThanDays = testAutoDeleteLogFilesValue;

                // Update the global settings object to reflect the newly loaded form values 
                Common.PlotterAndExporterDefaultSettings = PlotterAndExporterDefaultSettings.Clone(m_loadedSettings);

                try
                {
                    Common.GetPlotterAndExporterDefaultSettings().OverwriteFileWithCurrent();
                }
                catch { }

                try
                {
                    this._smtpEditor.StoreCurrentSettings(true);
                    Common.SaveServerSettingsForGlobalApplicationData();
             
                }
                catch { }

                Common.ResetLogFile();

                // Close this modal form and go back to Revit
                this.Close();
            }
            catch (Exception ex)
            {
                Common.HandleUnanticipatedException(ex, "Options form ok button", this);
            }
        }

		private void btnBrowseDefaultOutputFileLogFileName_Click(object sender, EventArgs e)
		{
			try
			{
				openFileDialog1.Title = "Select Default Log File";
				openFileDialog1.Multiselect = false;
				openFileDialog1.Filter = "Log file (txt files)|*.txt|All files|*.*";

				if (!String.IsNullOrWhiteSpace(txtDefaultOutputFileLogFileName.Text))
				{
					openFileDialog1.InitialDirectory = Path.GetDirectoryName(txtDefaultOutputFileLogFileName.Text);
				}


				// Let the user select a file, if cancel, do nothing
				DialogResult result = openFileDialog1.ShowDialog(this);
				if (result == System.Windows.Forms.DialogResult.Cancel)
				{
					return;
				}

				txtDefaultOutputFileLogFileName.Text = openFileDialog1.FileName;

			}
			catch (Exception ex)
			{
				Common.HandleUnanticipatedException(ex, "Browse for default log file button", this);
			}
		}

        private void btnBrowseFolderTemplatesLocation_Click(object sender, EventArgs e)
        {
            try
            {
                m_fbDialog.Description = "Default Output Folder for Exported data";

                if (!String.IsNullOrWhiteSpace(txtPrintSettingsFolder.Text))
                {
                    m_fbDialog.SelectedPath = txtPrintSettingsFolder.Text;
					
                }

                // Let the user select a diretory, if cancel, do nothing
                DialogResult result = m_fbDialog.ShowDialog(this);
                if (result == System.Windows.Forms.DialogResult.Cancel)
                {
                    return;
                }

                txtPrintSettingsFolder.Text = m_fbDialog.SelectedPath;

            }
            catch (Exception ex)
            {
                Common.HandleUnanticipatedException(ex, "Browse for Default Output Folder for Exported data button", this);
            }
        }

		private void btnBrowsePDFAcrobatExe_Click(object sender , EventArgs e)
		{
			try
			{
				openFileDialog2.Title = "Select the PDF Exe executable:";
				openFileDialog2.Multiselect = false;
				openFileDialog2.Filter = Common.GetExeFileTypeFilterText();
				if ( !String.IsNullOrWhiteSpace( txtPDFAcrobatExe.Text ) )
				{
					// Get the directory path
					openFileDialog2.InitialDirectory = Path.GetDirectoryName( txtPDFAcrobatExe.Text );
				}


				// Let the user select a file, if cancel, do nothing
				DialogResult result = openFileDialog2.ShowDialog( this );
				if ( result == System.Windows.Forms.DialogResult.Cancel )
				{
					return;
				}

				// Add exe location
				txtPDFAcrobatExe.Text = openFileDialog2.FileName;
			}
			catch ( Exception ex )
			{
				Common.HandleUnanticipatedException( ex , "Browse for default pdf group folder" , this );
			}
		}


    
    
    #endregion
    }
}
