namespace TELBEZO.RET.ScheduleXL
{
    partial class frmOptions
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmOptions));
            this.chkRememberLastSizeAndPosition = new System.Windows.Forms.CheckBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.chkAutoUpdate = new System.Windows.Forms.CheckBox();
            this.chkEnableUpdatesCreate = new System.Windows.Forms.CheckBox();
            this.chkUsePrintAreaCreate = new System.Windows.Forms.CheckBox();
            this.gbUpdate = new System.Windows.Forms.GroupBox();
            this.gbType = new System.Windows.Forms.GroupBox();
            this.rdoCreateView = new System.Windows.Forms.RadioButton();
            this.rdoCreateSheet = new System.Windows.Forms.RadioButton();
            this.chkMaintainScheduleCellSizesInUpdates = new System.Windows.Forms.CheckBox();
            this.gbCreate = new System.Windows.Forms.GroupBox();
            this.lblTitle = new System.Windows.Forms.Label();
            this.chkTrackViewChanges = new System.Windows.Forms.CheckBox();
            this.chkTrackTableChanges = new System.Windows.Forms.CheckBox();
            this.gbUpdate.SuspendLayout();
            this.gbType.SuspendLayout();
            this.gbCreate.SuspendLayout();
            this.SuspendLayout();
            // 
            // chkRememberLastSizeAndPosition
            // 
            this.chkRememberLastSizeAndPosition.AutoSize = true;
            this.chkRememberLastSizeAndPosition.Checked = true;
            this.chkRememberLastSizeAndPosition.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkRememberLastSizeAndPosition.Location = new System.Drawing.Point(18, 23);
            this.chkRememberLastSizeAndPosition.Name = "chkRememberLastSizeAndPosition";
            this.chkRememberLastSizeAndPosition.Size = new System.Drawing.Size(253, 17);
            this.chkRememberLastSizeAndPosition.TabIndex = 0;
            this.chkRememberLastSizeAndPosition.Text = "Remember last window size and position";
            this.chkRememberLastSizeAndPosition.UseVisualStyleBackColor = true;
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.Location = new System.Drawing.Point(253, 407);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 4;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(334, 407);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // chkAutoUpdate
            // 
            this.chkAutoUpdate.AutoSize = true;
            this.chkAutoUpdate.Checked = true;
            this.chkAutoUpdate.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAutoUpdate.Location = new System.Drawing.Point(18, 58);
            this.chkAutoUpdate.Name = "chkAutoUpdate";
            this.chkAutoUpdate.Size = new System.Drawing.Size(226, 17);
            this.chkAutoUpdate.TabIndex = 1;
            this.chkAutoUpdate.Text = "Automatically Update by Default When Sheet Is Open";
            this.chkAutoUpdate.UseVisualStyleBackColor = true;
            // 
            // chkEnableUpdatesCreate
            // 
            this.chkEnableUpdatesCreate.AutoSize = true;
            this.chkEnableUpdatesCreate.Checked = true;
            this.chkEnableUpdatesCreate.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkEnableUpdatesCreate.Location = new System.Drawing.Point(18, 54);
            this.chkEnableUpdatesCreate.Name = "chkEnableUpdatesCreate";
            this.chkEnableUpdatesCreate.Size = new System.Drawing.Size(215, 17);
            this.chkEnableUpdatesCreate.TabIndex = 1;
            this.chkEnableUpdatesCreate.Text = "Allow Updating (Uses a Lot More Storage)";
            this.chkEnableUpdatesCreate.UseVisualStyleBackColor = true;
            // 
            // chkUsePrintAreaCreate
            // 
            this.chkUsePrintAreaCreate.AutoSize = true;
            this.chkUsePrintAreaCreate.Checked = true;
            this.chkUsePrintAreaCreate.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkUsePrintAreaCreate.Location = new System.Drawing.Point(18, 26);
            this.chkUsePrintAreaCreate.Name = "chkUsePrintAreaCreate";
            this.chkUsePrintAreaCreate.Size = new System.Drawing.Size(208, 17);
            this.chkUsePrintAreaCreate.TabIndex = 0;
            this.chkUsePrintAreaCreate.Text = "Use current print area when available";
            this.chkUsePrintAreaCreate.UseVisualStyleBackColor = true;
            // 
            // gbUpdate
            // 
            this.gbUpdate.Controls.Add(this.gbType);
            this.gbUpdate.Controls.Add(this.chkUsePrintAreaCreate);
            this.gbUpdate.Controls.Add(this.chkMaintainScheduleCellSizesInUpdates);
            this.gbUpdate.Controls.Add(this.chkAutoUpdate);
            this.gbUpdate.Location = new System.Drawing.Point(19, 184);
            this.gbUpdate.Name = "gbUpdate";
            this.gbUpdate.Size = new System.Drawing.Size(390, 206);
            this.gbUpdate.TabIndex = 1;
            this.gbUpdate.TabStop = false;
            this.gbUpdate.Text = "01 - When creating tables:";
            // 
            // gbType
            // 
            this.gbType.Controls.Add(this.rdoCreateView);
            this.gbType.Controls.Add(this.rdoCreateSheet);
            this.gbType.Location = new System.Drawing.Point(18, 138);
            this.gbType.Name = "gbType";
            this.gbType.Size = new System.Drawing.Size(360, 53);
            this.gbType.TabIndex = 2;
            this.gbType.TabStop = false;
            this.gbType.Text = "Please Select a Type";
            // 
            // rdoCreateView
            // 
            this.rdoCreateView.AutoSize = true;
            this.rdoCreateView.Location = new System.Drawing.Point(203, 20);
            this.rdoCreateView.Name = "rdoCreateView";
            this.rdoCreateView.Size = new System.Drawing.Size(88, 17);
            this.rdoCreateView.TabIndex = 0;
            this.rdoCreateView.Text = "1 View Only";
            this.rdoCreateView.UseVisualStyleBackColor = true;
            // 
            // rdoCreateSheet
            // 
            this.rdoCreateSheet.AutoSize = true;
            this.rdoCreateSheet.Checked = true;
            this.rdoCreateSheet.Location = new System.Drawing.Point(48, 20);
            this.rdoCreateSheet.Name = "rdoCreateSheet";
            this.rdoCreateSheet.Size = new System.Drawing.Size(96, 17);
            this.rdoCreateSheet.TabIndex = 0;
            this.rdoCreateSheet.TabStop = true;
            this.rdoCreateSheet.Text = "2 Sheet + View";
            this.rdoCreateSheet.UseVisualStyleBackColor = true;
            // 
            // chkMaintainScheduleCellSizesInUpdates
            // 
            this.chkMaintainScheduleCellSizesInUpdates.AutoSize = true;
            this.chkMaintainScheduleCellSizesInUpdates.Checked = true;
            this.chkMaintainScheduleCellSizesInUpdates.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMaintainScheduleCellSizesInUpdates.Location = new System.Drawing.Point(18, 91);
            this.chkMaintainScheduleCellSizesInUpdates.Name = "chkMaintainScheduleCellSizesInUpdates";
            this.chkMaintainScheduleCellSizesInUpdates.Size = new System.Drawing.Size(209, 17);
            this.chkMaintainScheduleCellSizesInUpdates.TabIndex = 1;
            this.chkMaintainScheduleCellSizesInUpdates.Text = "Maintain table cell size during updates";
            this.chkMaintainScheduleCellSizesInUpdates.UseVisualStyleBackColor = true;
            // 
            // gbCreate
            // 
            this.gbCreate.Controls.Add(this.lblTitle);
            this.gbCreate.Controls.Add(this.chkEnableUpdatesCreate);
            this.gbCreate.Controls.Add(this.chkTrackViewChanges);
            this.gbCreate.Controls.Add(this.chkTrackTableChanges);
            this.gbCreate.Controls.Add(this.chkRememberLastSizeAndPosition);
            this.gbCreate.Location = new System.Drawing.Point(19, 12);
            this.gbCreate.Name = "gbCreate";
            this.gbCreate.Size = new System.Drawing.Size(390, 151);
            this.gbCreate.TabIndex = 0;
            this.gbCreate.TabStop = false;
            this.gbCreate.Text = "02 - By default when editing tables:";
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.ForeColor = System.Drawing.Color.Red;
            this.lblTitle.Location = new System.Drawing.Point(121, 69);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(257, 13);
            this.lblTitle.TabIndex = 4;
            this.lblTitle.Text = "* Requires restart of ScheduleXL to enable update tracking";
            this.lblTitle.Visible = false;
            // 
            // chkTrackViewChanges
            // 
            this.chkTrackViewChanges.AutoSize = true;
            this.chkTrackViewChanges.Checked = true;
            this.chkTrackViewChanges.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkTrackViewChanges.Location = new System.Drawing.Point(18, 105);
            this.chkTrackViewChanges.Name = "chkTrackViewChanges";
            this.chkTrackViewChanges.Size = new System.Drawing.Size(213, 17);
            this.chkTrackViewChanges.TabIndex = 0;
            this.chkTrackViewChanges.Text = "Track view changes (may affect performance)";
            this.chkTrackViewChanges.UseVisualStyleBackColor = true;
            this.chkTrackViewChanges.CheckedChanged += new System.EventHandler(this.chkTrackViewChanges_CheckedChanged);
            // 
            // chkTrackTableChanges
            // 
            this.chkTrackTableChanges.AutoSize = true;
            this.chkTrackTableChanges.Checked = true;
            this.chkTrackTableChanges.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkTrackTableChanges.Location = new System.Drawing.Point(43, 128);
            this.chkTrackTableChanges.Name = "chkTrackTableChanges";
            this.chkTrackTableChanges.Size = new System.Drawing.Size(253, 17);
            this.chkTrackTableChanges.TabIndex = 0;
            this.chkTrackTableChanges.Text = "Warn if updating a table with existing changes";
            this.chkTrackTableChanges.UseVisualStyleBackColor = true;
            // 
            // frmOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(418, 437);
            this.Controls.Add(this.gbCreate);
            this.Controls.Add(this.gbUpdate);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmOptions";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Revit Excel Table Options";
            this.gbUpdate.ResumeLayout(false);
            this.gbUpdate.PerformLayout();
            this.gbType.ResumeLayout(false);
            this.gbType.PerformLayout();
            this.gbCreate.ResumeLayout(false);
            this.gbCreate.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.CheckBox chkRememberLastSizeAndPosition;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.CheckBox chkAutoUpdate;
        private System.Windows.Forms.CheckBox chkEnableUpdatesCreate;
        private System.Windows.Forms.CheckBox chkUsePrintAreaCreate;
        private System.Windows.Forms.GroupBox gbUpdate;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.GroupBox gbCreate;
        private System.Windows.Forms.RadioButton rdoCreateView;
        private System.Windows.Forms.RadioButton rdoCreateSheet;
        private System.Windows.Forms.GroupBox gbType;
        private System.Windows.Forms.CheckBox chkMaintainScheduleCellSizesInUpdates;
        private System.Windows.Forms.CheckBox chkTrackViewChanges;
        private System.Windows.Forms.CheckBox chkTrackTableChanges;
    }
}
