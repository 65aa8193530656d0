namespace TELBEZO.Revit.UserControls
{
    partial class ctlProjectParameterFiltering4Vert
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.cbParameterComparisonOperator4 = new System.Windows.Forms.ComboBox();
            this.cbParameterComparisonOperator3 = new System.Windows.Forms.ComboBox();
            this.cbParameterComparisonOperator2 = new System.Windows.Forms.ComboBox();
            this.cbParameterComparisonOperator1 = new System.Windows.Forms.ComboBox();
            this.cbParameterValueFilter4 = new System.Windows.Forms.ComboBox();
            this.cbParameterValueFilter3 = new System.Windows.Forms.ComboBox();
            this.cbParameterValueFilter2 = new System.Windows.Forms.ComboBox();
            this.cbParameterValueFilter1 = new System.Windows.Forms.ComboBox();
            this.cbParameterNameFilter4 = new System.Windows.Forms.ComboBox();
            this.cbParameterNameFilter3 = new System.Windows.Forms.ComboBox();
            this.cbParameterNameFilter2 = new System.Windows.Forms.ComboBox();
            this.cbParameterNameFilter1 = new System.Windows.Forms.ComboBox();
            this.cbLogicalFilter = new System.Windows.Forms.ComboBox();
            this.lblFilterBy = new System.Windows.Forms.Label();
            this.chParameterFilter4 = new System.Windows.Forms.CheckBox();
            this.chParameterFilter3 = new System.Windows.Forms.CheckBox();
            this.chParameterFilter2 = new System.Windows.Forms.CheckBox();
            this.chParameterFilter1 = new System.Windows.Forms.CheckBox();
            this.btnManageAdditionalParameters = new System.Windows.Forms.Button();
            this.chkIncludeAdditionalParameters = new System.Windows.Forms.CheckBox();
            this.chkCaseSensitiveCompares = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // cbParameterComparisonOperator4
            // 
            this.cbParameterComparisonOperator4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbParameterComparisonOperator4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbParameterComparisonOperator4.Enabled = false;
            this.cbParameterComparisonOperator4.FormattingEnabled = true;
            this.cbParameterComparisonOperator4.Location = new System.Drawing.Point(297, 196);
            this.cbParameterComparisonOperator4.Name = "cbParameterComparisonOperator4";
            this.cbParameterComparisonOperator4.Size = new System.Drawing.Size(171, 21);
            this.cbParameterComparisonOperator4.TabIndex = 18;
            // 
            // cbParameterComparisonOperator3
            // 
            this.cbParameterComparisonOperator3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbParameterComparisonOperator3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbParameterComparisonOperator3.Enabled = false;
            this.cbParameterComparisonOperator3.FormattingEnabled = true;
            this.cbParameterComparisonOperator3.Location = new System.Drawing.Point(297, 142);
            this.cbParameterComparisonOperator3.Name = "cbParameterComparisonOperator3";
            this.cbParameterComparisonOperator3.Size = new System.Drawing.Size(171, 21);
            this.cbParameterComparisonOperator3.TabIndex = 14;
            // 
            // cbParameterComparisonOperator2
            // 
            this.cbParameterComparisonOperator2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbParameterComparisonOperator2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbParameterComparisonOperator2.Enabled = false;
            this.cbParameterComparisonOperator2.FormattingEnabled = true;
            this.cbParameterComparisonOperator2.Location = new System.Drawing.Point(297, 88);
            this.cbParameterComparisonOperator2.Name = "cbParameterComparisonOperator2";
            this.cbParameterComparisonOperator2.Size = new System.Drawing.Size(171, 21);
            this.cbParameterComparisonOperator2.TabIndex = 10;
            // 
            // cbParameterComparisonOperator1
            // 
            this.cbParameterComparisonOperator1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbParameterComparisonOperator1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbParameterComparisonOperator1.Enabled = false;
            this.cbParameterComparisonOperator1.FormattingEnabled = true;
            this.cbParameterComparisonOperator1.Location = new System.Drawing.Point(297, 34);
            this.cbParameterComparisonOperator1.Name = "cbParameterComparisonOperator1";
            this.cbParameterComparisonOperator1.Size = new System.Drawing.Size(171, 21);
            this.cbParameterComparisonOperator1.TabIndex = 6;
            // 
            // cbParameterValueFilter4
            // 
            this.cbParameterValueFilter4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.cbParameterValueFilter4.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.cbParameterValueFilter4.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cbParameterValueFilter4.Enabled = false;
            this.cbParameterValueFilter4.FormattingEnabled = true;
            this.cbParameterValueFilter4.Location = new System.Drawing.Point(24, 223);
            this.cbParameterValueFilter4.Name = "cbParameterValueFilter4";
            this.cbParameterValueFilter4.Size = new System.Drawing.Size(267, 21);
            this.cbParameterValueFilter4.Sorted = true;
            this.cbParameterValueFilter4.TabIndex = 19;
            // 
            // cbParameterValueFilter3
            // 
            this.cbParameterValueFilter3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.cbParameterValueFilter3.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.cbParameterValueFilter3.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cbParameterValueFilter3.Enabled = false;
            this.cbParameterValueFilter3.FormattingEnabled = true;
            this.cbParameterValueFilter3.Location = new System.Drawing.Point(24, 169);
            this.cbParameterValueFilter3.Name = "cbParameterValueFilter3";
            this.cbParameterValueFilter3.Size = new System.Drawing.Size(267, 21);
            this.cbParameterValueFilter3.Sorted = true;
            this.cbParameterValueFilter3.TabIndex = 15;
            // 
            // cbParameterValueFilter2
            // 
            this.cbParameterValueFilter2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.cbParameterValueFilter2.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.cbParameterValueFilter2.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cbParameterValueFilter2.Enabled = false;
            this.cbParameterValueFilter2.FormattingEnabled = true;
            this.cbParameterValueFilter2.Location = new System.Drawing.Point(24, 115);
            this.cbParameterValueFilter2.Name = "cbParameterValueFilter2";
            this.cbParameterValueFilter2.Size = new System.Drawing.Size(267, 21);
            this.cbParameterValueFilter2.Sorted = true;
            this.cbParameterValueFilter2.TabIndex = 11;
            // 
            // cbParameterValueFilter1
            // 
            this.cbParameterValueFilter1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.cbParameterValueFilter1.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.cbParameterValueFilter1.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cbParameterValueFilter1.Enabled = false;
            this.cbParameterValueFilter1.FormattingEnabled = true;
            this.cbParameterValueFilter1.Location = new System.Drawing.Point(24, 61);
            this.cbParameterValueFilter1.Name = "cbParameterValueFilter1";
            this.cbParameterValueFilter1.Size = new System.Drawing.Size(267, 21);
            this.cbParameterValueFilter1.Sorted = true;
            this.cbParameterValueFilter1.TabIndex = 7;
            // 
            // cbParameterNameFilter4
            // 
            this.cbParameterNameFilter4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.cbParameterNameFilter4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbParameterNameFilter4.Enabled = false;
            this.cbParameterNameFilter4.FormattingEnabled = true;
            this.cbParameterNameFilter4.Location = new System.Drawing.Point(24, 196);
            this.cbParameterNameFilter4.Name = "cbParameterNameFilter4";
            this.cbParameterNameFilter4.Size = new System.Drawing.Size(267, 21);
            this.cbParameterNameFilter4.Sorted = true;
            this.cbParameterNameFilter4.TabIndex = 17;
            this.cbParameterNameFilter4.SelectedIndexChanged += new System.EventHandler(this.cbParameterNameFilter4_SelectedIndexChanged);
            // 
            // cbParameterNameFilter3
            // 
            this.cbParameterNameFilter3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.cbParameterNameFilter3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbParameterNameFilter3.Enabled = false;
            this.cbParameterNameFilter3.FormattingEnabled = true;
            this.cbParameterNameFilter3.Location = new System.Drawing.Point(24, 142);
            this.cbParameterNameFilter3.Name = "cbParameterNameFilter3";
            this.cbParameterNameFilter3.Size = new System.Drawing.Size(267, 21);
            this.cbParameterNameFilter3.Sorted = true;
            this.cbParameterNameFilter3.TabIndex = 13;
            this.cbParameterNameFilter3.SelectedIndexChanged += new System.EventHandler(this.cbParameterNameFilter3_SelectedIndexChanged);
            // 
            // cbParameterNameFilter2
            // 
            this.cbParameterNameFilter2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.cbParameterNameFilter2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbParameterNameFilter2.Enabled = false;
            this.cbParameterNameFilter2.FormattingEnabled = true;
            this.cbParameterNameFilter2.Location = new System.Drawing.Point(24, 88);
            this.cbParameterNameFilter2.Name = "cbParameterNameFilter2";
            this.cbParameterNameFilter2.Size = new System.Drawing.Size(267, 21);
            this.cbParameterNameFilter2.Sorted = true;
            this.cbParameterNameFilter2.TabIndex = 9;
            this.cbParameterNameFilter2.SelectedIndexChanged += new System.EventHandler(this.cbParameterNameFilter2_SelectedIndexChanged);
            // 
            // cbParameterNameFilter1
            // 
            this.cbParameterNameFilter1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.cbParameterNameFilter1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbParameterNameFilter1.Enabled = false;
            this.cbParameterNameFilter1.FormattingEnabled = true;
            this.cbParameterNameFilter1.Location = new System.Drawing.Point(24, 34);
            this.cbParameterNameFilter1.Name = "cbParameterNameFilter1";
            this.cbParameterNameFilter1.Size = new System.Drawing.Size(267, 21);
            this.cbParameterNameFilter1.Sorted = true;
            this.cbParameterNameFilter1.TabIndex = 5;
            this.cbParameterNameFilter1.SelectedIndexChanged += new System.EventHandler(this.cbParameterNameFilter1_SelectedIndexChanged);
            // 
            // cbLogicalFilter
            // 
            this.cbLogicalFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbLogicalFilter.FormattingEnabled = true;
            this.cbLogicalFilter.Items.AddRange(new object[] {
            "All",
            "Any"});
            this.cbLogicalFilter.Location = new System.Drawing.Point(52, 3);
            this.cbLogicalFilter.Name = "cbLogicalFilter";
            this.cbLogicalFilter.Size = new System.Drawing.Size(58, 21);
            this.cbLogicalFilter.TabIndex = 1;
            // 
            // lblFilterBy
            // 
            this.lblFilterBy.AutoSize = true;
            this.lblFilterBy.Location = new System.Drawing.Point(0, 6);
            this.lblFilterBy.Name = "lblFilterBy";
            this.lblFilterBy.Size = new System.Drawing.Size(46, 13);
            this.lblFilterBy.TabIndex = 0;
            this.lblFilterBy.Text = "Filter by:";
            // 
            // chParameterFilter4
            // 
            this.chParameterFilter4.AutoSize = true;
            this.chParameterFilter4.Location = new System.Drawing.Point(3, 199);
            this.chParameterFilter4.Name = "chParameterFilter4";
            this.chParameterFilter4.Size = new System.Drawing.Size(15, 14);
            this.chParameterFilter4.TabIndex = 16;
            this.chParameterFilter4.UseVisualStyleBackColor = true;
            this.chParameterFilter4.CheckedChanged += new System.EventHandler(this.chkAttribute4_CheckedChanged);
            // 
            // chParameterFilter3
            // 
            this.chParameterFilter3.AutoSize = true;
            this.chParameterFilter3.Location = new System.Drawing.Point(3, 145);
            this.chParameterFilter3.Name = "chParameterFilter3";
            this.chParameterFilter3.Size = new System.Drawing.Size(15, 14);
            this.chParameterFilter3.TabIndex = 12;
            this.chParameterFilter3.UseVisualStyleBackColor = true;
            this.chParameterFilter3.CheckedChanged += new System.EventHandler(this.chkAttribute3_CheckedChanged);
            // 
            // chParameterFilter2
            // 
            this.chParameterFilter2.AutoSize = true;
            this.chParameterFilter2.Location = new System.Drawing.Point(3, 91);
            this.chParameterFilter2.Name = "chParameterFilter2";
            this.chParameterFilter2.Size = new System.Drawing.Size(15, 14);
            this.chParameterFilter2.TabIndex = 8;
            this.chParameterFilter2.UseVisualStyleBackColor = true;
            this.chParameterFilter2.CheckedChanged += new System.EventHandler(this.chkAttribute2_CheckedChanged);
            // 
            // chParameterFilter1
            // 
            this.chParameterFilter1.AutoSize = true;
            this.chParameterFilter1.Location = new System.Drawing.Point(3, 37);
            this.chParameterFilter1.Name = "chParameterFilter1";
            this.chParameterFilter1.Size = new System.Drawing.Size(15, 14);
            this.chParameterFilter1.TabIndex = 4;
            this.chParameterFilter1.UseVisualStyleBackColor = true;
            this.chParameterFilter1.CheckedChanged += new System.EventHandler(this.cbApplicableParameters1_SelectedIndexChanged);
            // 
            // btnManageAdditionalParameters
            // 
            this.btnManageAdditionalParameters.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnManageAdditionalParameters.Location = new System.Drawing.Point(297, 1);
            this.btnManageAdditionalParameters.Name = "btnManageAdditionalParameters";
            this.btnManageAdditionalParameters.Size = new System.Drawing.Size(171, 23);
            this.btnManageAdditionalParameters.TabIndex = 3;
            this.btnManageAdditionalParameters.Text = "Manage Additional Parameters...";
            this.btnManageAdditionalParameters.UseVisualStyleBackColor = true;
            this.btnManageAdditionalParameters.Click += new System.EventHandler(this.btnManageAdditionalParameters_Click);
            // 
            // chkIncludeAdditionalParameters
            // 
            this.chkIncludeAdditionalParameters.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkIncludeAdditionalParameters.AutoSize = true;
            this.chkIncludeAdditionalParameters.Location = new System.Drawing.Point(130, 5);
            this.chkIncludeAdditionalParameters.Name = "chkIncludeAdditionalParameters";
            this.chkIncludeAdditionalParameters.Size = new System.Drawing.Size(164, 17);
            this.chkIncludeAdditionalParameters.TabIndex = 2;
            this.chkIncludeAdditionalParameters.Text = "Include additional parameters";
            this.chkIncludeAdditionalParameters.UseVisualStyleBackColor = true;
            this.chkIncludeAdditionalParameters.CheckedChanged += new System.EventHandler(this.chkIncludeAdditionalParameters_CheckedChanged);
            // 
            // chkCaseSensitiveCompares
            // 
            this.chkCaseSensitiveCompares.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkCaseSensitiveCompares.AutoSize = true;
            this.chkCaseSensitiveCompares.Location = new System.Drawing.Point(273, 250);
            this.chkCaseSensitiveCompares.Name = "chkCaseSensitiveCompares";
            this.chkCaseSensitiveCompares.Size = new System.Drawing.Size(197, 17);
            this.chkCaseSensitiveCompares.TabIndex = 20;
            this.chkCaseSensitiveCompares.Text = "Use case-sensitive text comparisons";
            this.chkCaseSensitiveCompares.UseVisualStyleBackColor = true;
            // 
            // ctlProjectParameterFiltering4Vert
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cbParameterValueFilter4);
            this.Controls.Add(this.cbParameterComparisonOperator4);
            this.Controls.Add(this.chParameterFilter4);
            this.Controls.Add(this.cbParameterValueFilter3);
            this.Controls.Add(this.cbParameterNameFilter4);
            this.Controls.Add(this.cbParameterComparisonOperator3);
            this.Controls.Add(this.chParameterFilter3);
            this.Controls.Add(this.cbParameterNameFilter3);
            this.Controls.Add(this.cbParameterValueFilter2);
            this.Controls.Add(this.cbParameterComparisonOperator2);
            this.Controls.Add(this.chParameterFilter2);
            this.Controls.Add(this.cbParameterComparisonOperator1);
            this.Controls.Add(this.cbParameterValueFilter1);
            this.Controls.Add(this.cbParameterNameFilter1);
            this.Controls.Add(this.cbParameterNameFilter2);
            this.Controls.Add(this.chkCaseSensitiveCompares);
            this.Controls.Add(this.chParameterFilter1);
            this.Controls.Add(this.chkIncludeAdditionalParameters);
            this.Controls.Add(this.btnManageAdditionalParameters);
            this.Controls.Add(this.cbLogicalFilter);
            this.Controls.Add(this.lblFilterBy);
            this.Name = "ctlProjectParameterFiltering4Vert";
            this.Size = new System.Drawing.Size(473, 270);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public System.Windows.Forms.ComboBox cbParameterComparisonOperator4;
        public System.Windows.Forms.ComboBox cbParameterComparisonOperator3;
        public System.Windows.Forms.ComboBox cbParameterComparisonOperator2;
        public System.Windows.Forms.ComboBox cbParameterComparisonOperator1;
        public System.Windows.Forms.ComboBox cbParameterValueFilter4;
        public System.Windows.Forms.ComboBox cbParameterValueFilter3;
        public System.Windows.Forms.ComboBox cbParameterValueFilter2;
        public System.Windows.Forms.ComboBox cbParameterValueFilter1;
        public System.Windows.Forms.ComboBox cbParameterNameFilter4;
        public System.Windows.Forms.ComboBox cbParameterNameFilter3;
        public System.Windows.Forms.ComboBox cbParameterNameFilter2;
        public System.Windows.Forms.ComboBox cbParameterNameFilter1;
        public System.Windows.Forms.ComboBox cbLogicalFilter;
        public System.Windows.Forms.Label lblFilterBy;
        public System.Windows.Forms.CheckBox chParameterFilter4;
        public System.Windows.Forms.CheckBox chParameterFilter3;
        public System.Windows.Forms.CheckBox chParameterFilter2;
        public System.Windows.Forms.CheckBox chParameterFilter1;
        public System.Windows.Forms.Button btnManageAdditionalParameters;
        public System.Windows.Forms.CheckBox chkCaseSensitiveCompares;
        public System.Windows.Forms.CheckBox chkIncludeAdditionalParameters;
    }
}
