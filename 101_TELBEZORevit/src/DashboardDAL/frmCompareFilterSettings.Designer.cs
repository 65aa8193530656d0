namespace TELBEZO.Revit.DashboardDAL
{
    partial class frmCompareFilterSettings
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
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.lblUpperSettingsName = new System.Windows.Forms.Label();
            this.lblLowerSettingsName = new System.Windows.Forms.Label();
            this.ctlGetProjectDataFiltersUpper = new TELBEZO.Revit.DashboardDAL.ctlGetProjectDataFilters();
            this.ctlGetProjectDataFiltersLower = new TELBEZO.Revit.DashboardDAL.ctlGetProjectDataFilters();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.AutoScroll = true;
            this.splitContainer1.Panel1.Controls.Add(this.lblUpperSettingsName);
            this.splitContainer1.Panel1.Controls.Add(this.ctlGetProjectDataFiltersUpper);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.AutoScroll = true;
            this.splitContainer1.Panel2.Controls.Add(this.lblLowerSettingsName);
            this.splitContainer1.Panel2.Controls.Add(this.ctlGetProjectDataFiltersLower);
            this.splitContainer1.Size = new System.Drawing.Size(893, 665);
            this.splitContainer1.SplitterDistance = 325;
            this.splitContainer1.TabIndex = 0;
            // 
            // lblUpperSettingsName
            // 
            this.lblUpperSettingsName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblUpperSettingsName.ForeColor = System.Drawing.Color.Red;
            this.lblUpperSettingsName.Location = new System.Drawing.Point(194, 1);
            this.lblUpperSettingsName.Name = "lblUpperSettingsName";
            this.lblUpperSettingsName.Size = new System.Drawing.Size(692, 22);
            this.lblUpperSettingsName.TabIndex = 1;
            this.lblUpperSettingsName.Text = " Upper filter name";
            this.lblUpperSettingsName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblLowerSettingsName
            // 
            this.lblLowerSettingsName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblLowerSettingsName.ForeColor = System.Drawing.Color.Red;
            this.lblLowerSettingsName.Location = new System.Drawing.Point(194, 1);
            this.lblLowerSettingsName.Name = "lblLowerSettingsName";
            this.lblLowerSettingsName.Size = new System.Drawing.Size(692, 22);
            this.lblLowerSettingsName.TabIndex = 2;
            this.lblLowerSettingsName.Text = " Lower filter name";
            this.lblLowerSettingsName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctlGetProjectDataFiltersUpper
            // 
            this.ctlGetProjectDataFiltersUpper.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ctlGetProjectDataFiltersUpper.Location = new System.Drawing.Point(1, 0);
            this.ctlGetProjectDataFiltersUpper.MinimumSize = new System.Drawing.Size(880, 300);
            this.ctlGetProjectDataFiltersUpper.Name = "ctlGetProjectDataFiltersUpper";
            this.ctlGetProjectDataFiltersUpper.Size = new System.Drawing.Size(886, 323);
            this.ctlGetProjectDataFiltersUpper.TabIndex = 0;
            // 
            // ctlGetProjectDataFiltersLower
            // 
            this.ctlGetProjectDataFiltersLower.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ctlGetProjectDataFiltersLower.Location = new System.Drawing.Point(1, 0);
            this.ctlGetProjectDataFiltersLower.MinimumSize = new System.Drawing.Size(880, 300);
            this.ctlGetProjectDataFiltersLower.Name = "ctlGetProjectDataFiltersLower";
            this.ctlGetProjectDataFiltersLower.Size = new System.Drawing.Size(886, 331);
            this.ctlGetProjectDataFiltersLower.TabIndex = 1;
            // 
            // frmCompareFilterSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(893, 665);
            this.Controls.Add(this.splitContainer1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(909, 704);
            this.Name = "frmCompareFilterSettings";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Compare Project Settings";
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        public System.Windows.Forms.Label lblUpperSettingsName;
        public ctlGetProjectDataFilters ctlGetProjectDataFiltersLower;
        public System.Windows.Forms.Label lblLowerSettingsName;
        public ctlGetProjectDataFilters ctlGetProjectDataFiltersUpper;
        public System.Windows.Forms.SplitContainer splitContainer1;
    }
}
