namespace TELBEZO.CIM.CorridorMapper
{
    partial class OptionsForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.CheckBox checkBox_RememberLastSizeAndPosition;
        private System.Windows.Forms.Button btn_OK;
        private System.Windows.Forms.Button btn_Cancel;
        private System.Windows.Forms.CheckBox checkBox_DefaultXrefLayersProcessed;
        private System.Windows.Forms.GroupBox groupBox_Options;
        private System.Windows.Forms.ComboBox comboBox_DefaultTargetToOptionSlopeElevation;
        private System.Windows.Forms.ComboBox comboBox_DefaultTargetToOptionWidthOffset;
        private System.Windows.Forms.ComboBox comboBox_DefaultAssignmentMethod;
        private System.Windows.Forms.CheckBox checkBox_DefaultSameSideAsSubassembly;
        private System.Windows.Forms.Label label_DefaultTargetToOptionSlopeElevation;
        private System.Windows.Forms.Label label_DefaultTargetToOptionWidthOffset;
        private System.Windows.Forms.Label label_DefaultAssignmentMethod;
        private System.Windows.Forms.CheckBox checkBox_DefaultAlignmentsIncluded;
        private System.Windows.Forms.CheckBox checkBox_DefaultProfilesIncluded;
        private System.Windows.Forms.CheckBox checkBox_DefaultFeatureLinesIncluded;
        private System.Windows.Forms.CheckBox checkBox_DefaultPolylinesIncluded;
        private System.Windows.Forms.CheckBox checkBox_DefaultSurveyFigures;
        private System.Windows.Forms.Label label_AssignmentOptions;
        private System.Windows.Forms.CheckBox checkBox_DefaultConfirmTargetsBeforeAssigning;
        private System.Windows.Forms.CheckBox checkBox_Default3DPolylinesIncluded;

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
            this.checkBox_RememberLastSizeAndPosition = new System.Windows.Forms.CheckBox();
            this.btn_OK = new System.Windows.Forms.Button();
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.checkBox_DefaultXrefLayersProcessed = new System.Windows.Forms.CheckBox();
            this.groupBox_Options = new System.Windows.Forms.GroupBox();
            this.comboBox_DefaultTargetToOptionSlopeElevation = new System.Windows.Forms.ComboBox();
            this.comboBox_DefaultTargetToOptionWidthOffset = new System.Windows.Forms.ComboBox();
            this.comboBox_DefaultAssignmentMethod = new System.Windows.Forms.ComboBox();
            this.checkBox_DefaultSameSideAsSubassembly = new System.Windows.Forms.CheckBox();
            this.label_DefaultTargetToOptionSlopeElevation = new System.Windows.Forms.Label();
            this.label_DefaultTargetToOptionWidthOffset = new System.Windows.Forms.Label();
            this.label_DefaultAssignmentMethod = new System.Windows.Forms.Label();
            this.checkBox_DefaultAlignmentsIncluded = new System.Windows.Forms.CheckBox();
            this.checkBox_DefaultProfilesIncluded = new System.Windows.Forms.CheckBox();
            this.checkBox_DefaultFeatureLinesIncluded = new System.Windows.Forms.CheckBox();
            this.checkBox_DefaultPolylinesIncluded = new System.Windows.Forms.CheckBox();
            this.checkBox_DefaultSurveyFigures = new System.Windows.Forms.CheckBox();
            this.label_AssignmentOptions = new System.Windows.Forms.Label();
            this.checkBox_DefaultConfirmTargetsBeforeAssigning = new System.Windows.Forms.CheckBox();
            this.checkBox_Default3DPolylinesIncluded = new System.Windows.Forms.CheckBox();
            this.groupBox_Options.SuspendLayout();
            this.SuspendLayout();
            // 
            // checkBox_RememberLastSizeAndPosition
            // 
            this.checkBox_RememberLastSizeAndPosition.AutoSize = true;
            this.checkBox_RememberLastSizeAndPosition.Checked = true;
            this.checkBox_RememberLastSizeAndPosition.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_RememberLastSizeAndPosition.Location = new System.Drawing.Point(13, 13);
            this.checkBox_RememberLastSizeAndPosition.Name = "checkBox_RememberLastSizeAndPosition";
            this.checkBox_RememberLastSizeAndPosition.Size = new System.Drawing.Size(250, 17);
            this.checkBox_RememberLastSizeAndPosition.TabIndex = 0;
            this.checkBox_RememberLastSizeAndPosition.Text = "Remember last window size and position";
            this.checkBox_RememberLastSizeAndPosition.UseVisualStyleBackColor = true;
            // 
            // btn_OK
            //
            this.btn_OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_OK.Location = new System.Drawing.Point(168, 344);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Size = new System.Drawing.Size(75, 23);
            this.btn_OK.TabIndex = 1;
            this.btn_OK.Text = "&OK";
            this.btn_OK.UseVisualStyleBackColor = true;
            this.btn_OK.Click += new System.EventHandler(this.button_Ok_Click);
            // 
            // btn_Cancel
            //
            this.btn_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_Cancel.Location = new System.Drawing.Point(249, 344);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(75, 23);
            this.btn_Cancel.TabIndex = 2;
            this.btn_Cancel.Text = "&Cancel";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            this.btn_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
            // 
            // checkBox_DefaultXrefLayersProcessed
            // 
            this.checkBox_DefaultXrefLayersProcessed.AutoSize = true;
            this.checkBox_DefaultXrefLayersProcessed.Location = new System.Drawing.Point(6, 19);
            this.checkBox_DefaultXrefLayersProcessed.Name = "checkBox_DefaultXrefLayersProcessed";
            this.checkBox_DefaultXrefLayersProcessed.Size = new System.Drawing.Size(201, 17);
            this.checkBox_DefaultXrefLayersProcessed.TabIndex = 3;
            this.checkBox_DefaultXrefLayersProcessed.Text = "Process external reference layers";
            this.checkBox_DefaultXrefLayersProcessed.UseVisualStyleBackColor = true;
            // 
            // groupBox_Options
            // 
            this.groupBox_Options.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox_Options.Controls.Add(this.comboBox_DefaultTargetToOptionSlopeElevation);
            this.groupBox_Options.Controls.Add(this.comboBox_DefaultTargetToOptionWidthOffset);
            this.groupBox_Options.Controls.Add(this.comboBox_DefaultAssignmentMethod);
            this.groupBox_Options.Controls.Add(this.label_DefaultTargetToOptionSlopeElevation);
            this.groupBox_Options.Controls.Add(this.label_DefaultTargetToOptionWidthOffset);
            this.groupBox_Options.Controls.Add(this.label_AssignmentOptions);
            this.groupBox_Options.Controls.Add(this.checkBox_Default3DPolylinesIncluded);
            this.groupBox_Options.Controls.Add(this.checkBox_DefaultAlignmentsIncluded);
            this.groupBox_Options.Controls.Add(this.checkBox_DefaultFeatureLinesIncluded);
            this.groupBox_Options.Controls.Add(this.checkBox_DefaultProfilesIncluded);
            this.groupBox_Options.Controls.Add(this.checkBox_DefaultSurveyFigures);
            this.groupBox_Options.Controls.Add(this.checkBox_DefaultPolylinesIncluded);
            this.groupBox_Options.Controls.Add(this.label_DefaultAssignmentMethod);
            this.groupBox_Options.Controls.Add(this.checkBox_DefaultXrefLayersProcessed);
            this.groupBox_Options.Location = new System.Drawing.Point(12, 63);
            this.groupBox_Options.Name = "groupBox_Options";
            this.groupBox_Options.Size = new System.Drawing.Size(308, 264);
            this.groupBox_Options.TabIndex = 4;
            this.groupBox_Options.TabStop = false;
            this.groupBox_Options.Text = "Options";
            // 
            // comboBox_DefaultTargetToOptionSlopeElevation
            // 
            this.comboBox_DefaultTargetToOptionSlopeElevation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_DefaultTargetToOptionSlopeElevation.FormattingEnabled = true;
            this.comboBox_DefaultTargetToOptionSlopeElevation.Items.AddRange(new object[] {
            "Poor",
            "Good",
            "Excellent",
            "Not Applicable"});
            this.comboBox_DefaultTargetToOptionSlopeElevation.Location = new System.Drawing.Point(156, 109);
            this.comboBox_DefaultTargetToOptionSlopeElevation.Name = "comboBox_DefaultTargetToOptionSlopeElevation";
            this.comboBox_DefaultTargetToOptionSlopeElevation.Size = new System.Drawing.Size(121, 21);
            this.comboBox_DefaultTargetToOptionSlopeElevation.TabIndex = 21;
            // 
            // comboBox_DefaultTargetToOptionWidthOffset
            //  
            this.comboBox_DefaultTargetToOptionWidthOffset.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_DefaultTargetToOptionWidthOffset.FormattingEnabled = true;
            this.comboBox_DefaultTargetToOptionWidthOffset.Items.AddRange(new object[] {
            "Poor",
            "Good"});
            this.comboBox_DefaultTargetToOptionWidthOffset.Location = new System.Drawing.Point(156, 79);
            this.comboBox_DefaultTargetToOptionWidthOffset.Name = "comboBox_DefaultTargetToOptionWidthOffset";
            this.comboBox_DefaultTargetToOptionWidthOffset.Size = new System.Drawing.Size(121, 21);
            this.comboBox_DefaultTargetToOptionWidthOffset.TabIndex = 20;
            // 
            // comboBox_DefaultAssignmentMethod
            // 
            this.comboBox_DefaultAssignmentMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_DefaultAssignmentMethod.FormattingEnabled = true;
            this.comboBox_DefaultAssignmentMethod.Items.AddRange(new object[] {
            "Preserve existing assignments",
            "Restore original assignments"});
            this.comboBox_DefaultAssignmentMethod.Location = new System.Drawing.Point(156, 49);
            this.comboBox_DefaultAssignmentMethod.Name = "comboBox_DefaultAssignmentMethod";
            this.comboBox_DefaultAssignmentMethod.Size = new System.Drawing.Size(121, 21);
            this.comboBox_DefaultAssignmentMethod.TabIndex = 19;
            // 
            // checkBox_DefaultSameSideAsSubassembly
            // 
            this.checkBox_DefaultSameSideAsSubassembly.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBox_DefaultSameSideAsSubassembly.AutoSize = true;
            this.checkBox_DefaultSameSideAsSubassembly.Checked = true;
            this.checkBox_DefaultSameSideAsSubassembly.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_DefaultSameSideAsSubassembly.Location = new System.Drawing.Point(21, 347);
            this.checkBox_DefaultSameSideAsSubassembly.Name = "checkBox_DefaultSameSideAsSubassembly";
            this.checkBox_DefaultSameSideAsSubassembly.Size = new System.Drawing.Size(77, 17);
            this.checkBox_DefaultSameSideAsSubassembly.TabIndex = 18;
            this.checkBox_DefaultSameSideAsSubassembly.Text = "Unused...";
            this.checkBox_DefaultSameSideAsSubassembly.UseVisualStyleBackColor = true;
            this.checkBox_DefaultSameSideAsSubassembly.Visible = false;
            // 
            // label_DefaultTargetToOptionSlopeElevation
            // 
            this.label_DefaultTargetToOptionSlopeElevation.AutoSize = true;
            this.label_DefaultTargetToOptionSlopeElevation.Location = new System.Drawing.Point(6, 113);
            this.label_DefaultTargetToOptionSlopeElevation.Name = "label_DefaultTargetToOptionSlopeElevation";
            this.label_DefaultTargetToOptionSlopeElevation.Size = new System.Drawing.Size(145, 13);
            this.label_DefaultTargetToOptionSlopeElevation.TabIndex = 17;
            this.label_DefaultTargetToOptionSlopeElevation.Text = "Slope and Elevation Targeting:";
            // 
            // label_DefaultTargetToOptionWidthOffset
            // 
            this.label_DefaultTargetToOptionWidthOffset.AutoSize = true;
            this.label_DefaultTargetToOptionWidthOffset.Location = new System.Drawing.Point(6, 83);
            this.label_DefaultTargetToOptionWidthOffset.Name = "label_DefaultTargetToOptionWidthOffset";
            this.label_DefaultTargetToOptionWidthOffset.Size = new System.Drawing.Size(129, 13);
            this.label_DefaultTargetToOptionWidthOffset.TabIndex = 16;
            this.label_DefaultTargetToOptionWidthOffset.Text = "Width and Offset Targeting:";
            // 
            // label_AssignmentOptions
            // 
            this.label_AssignmentOptions.AutoSize = true;
            this.label_AssignmentOptions.Location = new System.Drawing.Point(6, 53);
            this.label_AssignmentOptions.Name = "label_AssignmentOptions";
            this.label_AssignmentOptions.Size = new System.Drawing.Size(103, 13);
            this.label_AssignmentOptions.TabIndex = 15;
            this.label_AssignmentOptions.Text = "Assignment Method:";
            // 
            // checkBox_DefaultAlignmentsIncluded
            // 
            this.checkBox_DefaultAlignmentsIncluded.AutoSize = true;
            this.checkBox_DefaultAlignmentsIncluded.Location = new System.Drawing.Point(111, 173);
            this.checkBox_DefaultAlignmentsIncluded.Name = "checkBox_DefaultAlignmentsIncluded";
            this.checkBox_DefaultAlignmentsIncluded.Size = new System.Drawing.Size(77, 17);
            this.checkBox_DefaultAlignmentsIncluded.TabIndex = 13;
            this.checkBox_DefaultAlignmentsIncluded.Text = "Alignments";
            this.checkBox_DefaultAlignmentsIncluded.UseVisualStyleBackColor = true;
            // 
            // checkBox_DefaultFeatureLinesIncluded
            // 
            this.checkBox_DefaultFeatureLinesIncluded.AutoSize = true;
            this.checkBox_DefaultFeatureLinesIncluded.Location = new System.Drawing.Point(6, 207);
            this.checkBox_DefaultFeatureLinesIncluded.Name = "checkBox_DefaultFeatureLinesIncluded";
            this.checkBox_DefaultFeatureLinesIncluded.Size = new System.Drawing.Size(90, 17);
            this.checkBox_DefaultFeatureLinesIncluded.TabIndex = 12;
            this.checkBox_DefaultFeatureLinesIncluded.Text = "Feature Lines";
            this.checkBox_DefaultFeatureLinesIncluded.UseVisualStyleBackColor = true;
            // 
            // checkBox_DefaultProfilesIncluded
            //
            this.checkBox_DefaultProfilesIncluded.AutoSize = true;
            this.checkBox_DefaultProfilesIncluded.Location = new System.Drawing.Point(111, 207);
            this.checkBox_DefaultProfilesIncluded.Name = "checkBox_DefaultProfilesIncluded";
            this.checkBox_DefaultProfilesIncluded.Size = new System.Drawing.Size(60, 17);
            this.checkBox_DefaultProfilesIncluded.TabIndex = 11;
            this.checkBox_DefaultProfilesIncluded.Text = "Profiles";
            this.checkBox_DefaultProfilesIncluded.UseVisualStyleBackColor = true;
            // 
            // checkBox_DefaultSurveyFigures
            // 
            this.checkBox_DefaultSurveyFigures.AutoSize = true;
            this.checkBox_DefaultSurveyFigures.Location = new System.Drawing.Point(6, 241);
            this.checkBox_DefaultSurveyFigures.Name = "checkBox_DefaultSurveyFigures";
            this.checkBox_DefaultSurveyFigures.Size = new System.Drawing.Size(96, 17);
            this.checkBox_DefaultSurveyFigures.TabIndex = 10;
            this.checkBox_DefaultSurveyFigures.Text = "Survey Figures";
            this.checkBox_DefaultSurveyFigures.UseVisualStyleBackColor = true;
            // 
            // checkBox_DefaultPolylinesIncluded
            // 
            this.checkBox_DefaultPolylinesIncluded.AutoSize = true;
            this.checkBox_DefaultPolylinesIncluded.Location = new System.Drawing.Point(6, 173);
            this.checkBox_DefaultPolylinesIncluded.Name = "checkBox_DefaultPolylinesIncluded";
            this.checkBox_DefaultPolylinesIncluded.Size = new System.Drawing.Size(67, 17);
            this.checkBox_DefaultPolylinesIncluded.TabIndex = 9;
            this.checkBox_DefaultPolylinesIncluded.Text = "Polylines";
            this.checkBox_DefaultPolylinesIncluded.UseVisualStyleBackColor = true;
            // 
            // label_DefaultAssignmentMethod
            //
            this.label_DefaultAssignmentMethod.AutoSize = true;
            this.label_DefaultAssignmentMethod.Location = new System.Drawing.Point(6, 143);
            this.label_DefaultAssignmentMethod.Name = "label_DefaultAssignmentMethod";
            this.label_DefaultAssignmentMethod.Size = new System.Drawing.Size(225, 13);
            this.label_DefaultAssignmentMethod.TabIndex = 8;
            this.label_DefaultAssignmentMethod.Text = "Included objects:";
            // 
            // checkBox_DefaultConfirmTargetsBeforeAssigning
            //
            this.checkBox_DefaultConfirmTargetsBeforeAssigning.AutoSize = true;
            this.checkBox_DefaultConfirmTargetsBeforeAssigning.Checked = true;
            this.checkBox_DefaultConfirmTargetsBeforeAssigning.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_DefaultConfirmTargetsBeforeAssigning.Location = new System.Drawing.Point(13, 38);
            this.checkBox_DefaultConfirmTargetsBeforeAssigning.Name = "checkBox_DefaultConfirmTargetsBeforeAssigning";
            this.checkBox_DefaultConfirmTargetsBeforeAssigning.Size = new System.Drawing.Size(176, 17);
            this.checkBox_DefaultConfirmTargetsBeforeAssigning.TabIndex = 5;
            this.checkBox_DefaultConfirmTargetsBeforeAssigning.Text = "Confirm targets before assigning";
            this.checkBox_DefaultConfirmTargetsBeforeAssigning.UseVisualStyleBackColor = true;
            // 
            // checkBox_Default3DPolylinesIncluded
            // 
            this.checkBox_Default3DPolylinesIncluded.AutoSize = true;
            this.checkBox_Default3DPolylinesIncluded.Location = new System.Drawing.Point(111, 241);
            this.checkBox_Default3DPolylinesIncluded.Name = "checkBox_Default3DPolylinesIncluded";
            this.checkBox_Default3DPolylinesIncluded.Size = new System.Drawing.Size(84, 17);
            this.checkBox_Default3DPolylinesIncluded.TabIndex = 14;
            this.checkBox_Default3DPolylinesIncluded.Text = "Polylines 3D";
            this.checkBox_Default3DPolylinesIncluded.UseVisualStyleBackColor = true;
            // 
            // OptionsForm
            //
            this.AcceptButton = this.btn_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btn_Cancel;
            this.ClientSize = new System.Drawing.Size(333, 374);
            this.Controls.Add(this.checkBox_DefaultConfirmTargetsBeforeAssigning);
            this.Controls.Add(this.groupBox_Options);
            this.Controls.Add(this.btn_Cancel);
            this.Controls.Add(this.checkBox_DefaultSameSideAsSubassembly);
            this.Controls.Add(this.btn_OK);
            this.Controls.Add(this.checkBox_RememberLastSizeAndPosition);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OptionsForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Options";
            this.groupBox_Options.ResumeLayout(false);
            this.groupBox_Options.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
