namespace TELBEZO.RET.PlotterAndExporter
{
    partial class frmRunNow
    {
        #region Fields

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Label lblInstructions;
        private System.Windows.Forms.Button btnCancel;
        
        public System.Windows.Forms.CheckBox chkShowLogWhenDone;
        public System.Windows.Forms.CheckBox chkEmailLog;
        public System.Windows.Forms.TextBox txtEmailTo;
        public System.Windows.Forms.CheckBox chkCreateLogFiles;
        public System.Windows.Forms.CheckBox chkHiddenOption;
        public System.Windows.Forms.CheckBox chkPrimaryOption;
        
        #endregion
        #region Methods

        /// <summary>
        /// Initializes all components of the form
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = 
                new System.ComponentModel.ComponentResourceManager( typeof( frmRunNow ) );

            btnOK = new System.Windows.Forms.Button();
            lblInstructions = new System.Windows.Forms.Label();
            chkShowLogWhenDone = new System.Windows.Forms.CheckBox();
            chkEmailLog = new System.Windows.Forms.CheckBox();
            txtEmailTo = new System.Windows.Forms.TextBox();
            btnCancel = new System.Windows.Forms.Button();
            chkCreateLogFiles = new System.Windows.Forms.CheckBox();
            chkHiddenOption = new System.Windows.Forms.CheckBox();
            chkPrimaryOption = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            btnOK.Location = new System.Drawing.Point( 159, 203 );
            btnOK.Name = StringResources.Get(55368);
            btnOK.Size = new System.Drawing.Size( 75, 23 );
            btnOK.TabIndex = 7;
            btnOK.Text = StringResources.Get(55384);
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += new System.EventHandler( btnOK_Click );
            // 
            // lblInstructions
            // 
            lblInstructions.AutoSize = true;
            lblInstructions.Location = new System.Drawing.Point( 12, 16 );
            lblInstructions.Name = StringResources.Get(63940);
            lblInstructions.Size = new System.Drawing.Size( 380, 13 );
            lblInstructions.TabIndex = 0;
            lblInstructions.Text = StringResources.Get(63966);
            // 
            // chkShowLogWhenDone
            // 
            chkShowLogWhenDone.AutoSize = true;
            chkShowLogWhenDone.Location = new System.Drawing.Point( 33, 65 );
            chkShowLogWhenDone.Name = StringResources.Get(55592);
            chkShowLogWhenDone.Size = new System.Drawing.Size( 144, 17 );
            chkShowLogWhenDone.TabIndex = 2;
            chkShowLogWhenDone.Text = StringResources.Get(55632);
            chkShowLogWhenDone.UseVisualStyleBackColor = true;
            // 
            // chkEmailLog
            // 
            chkEmailLog.AutoSize = true;
            chkEmailLog.Location = new System.Drawing.Point( 33, 111 );
            chkEmailLog.Name = StringResources.Get(55680);
            chkEmailLog.Size = new System.Drawing.Size( 207, 17 );
            chkEmailLog.TabIndex = 4;
            chkEmailLog.Text = StringResources.Get(55712);
            chkEmailLog.UseVisualStyleBackColor = true;
            // 
            // txtEmailTo
            // 
            txtEmailTo.Location = new System.Drawing.Point( 52, 134 );
            txtEmailTo.Name = StringResources.Get(55794);
            txtEmailTo.Size = new System.Drawing.Size( 405, 20 );
            txtEmailTo.TabIndex = 5;
            // 
            // btnCancel
            // 
            btnCancel.Location = new System.Drawing.Point( 240, 203 );
            btnCancel.Name = StringResources.Get(64134);
            btnCancel.Size = new System.Drawing.Size( 75, 23 );
            btnCancel.TabIndex = 8;
            btnCancel.Text = StringResources.Get(55850);
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += new System.EventHandler( btnCancel_Click );
            // 
            // chkCreateLogFiles
            // 
            chkCreateLogFiles.AutoSize = true;
            chkCreateLogFiles.Location = new System.Drawing.Point( 33, 88 );
            chkCreateLogFiles.Name = StringResources.Get(55858);
            chkCreateLogFiles.Size = new System.Drawing.Size( 102, 17 );
            chkCreateLogFiles.TabIndex = 3;
            chkCreateLogFiles.Text = StringResources.Get(55894);
            chkCreateLogFiles.UseVisualStyleBackColor = true;
            // 
            // chkHiddenOption
            // 
            chkHiddenOption.AutoSize = true;
            chkHiddenOption.Checked = true;
            chkHiddenOption.CheckState = System.Windows.Forms.CheckState.Checked;
            chkHiddenOption.Location = new System.Drawing.Point( 33, 161 );
            chkHiddenOption.Name = StringResources.Get(55932);
            chkHiddenOption.Size = new System.Drawing.Size( 322, 17 );
            chkHiddenOption.TabIndex = 6;
            chkHiddenOption.Text = StringResources.Get(55986);
            chkHiddenOption.UseVisualStyleBackColor = true;
            chkHiddenOption.Visible = false;
            // 
            // chkPrimaryOption
            // 
            chkPrimaryOption.AutoSize = true;
            chkPrimaryOption.Location = new System.Drawing.Point( 33, 42 );
            chkPrimaryOption.Name = StringResources.Get(56272);
            chkPrimaryOption.Size = new System.Drawing.Size( 317, 17 );
            chkPrimaryOption.TabIndex = 1;
            chkPrimaryOption.Text = StringResources.Get(56304);
            chkPrimaryOption.UseVisualStyleBackColor = true;
            // 
            // frmRunNow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size( 486, 233 );
            this.ControlBox = false;
            this.Controls.Add( this.chkPrimaryOption );
            this.Controls.Add( this.chkHiddenOption );
            this.Controls.Add( this.txtEmailTo );
            this.Controls.Add( this.chkEmailLog );
            this.Controls.Add( this.chkCreateLogFiles );
            this.Controls.Add( this.chkShowLogWhenDone );
            this.Controls.Add( this.lblInstructions );
            this.Controls.Add( this.btnCancel );
            this.Controls.Add( this.btnOK );
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ( (System.Drawing.Icon)( resources.GetObject( StringResources.Get(46114) ) ) );
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size( 424, 270 );
            this.Name = StringResources.Get(64148);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = StringResources.Get(64170);
            this.Resize += new System.EventHandler( frmRunNow_Resize );
            this.ResumeLayout( false );
            this.PerformLayout();
        }

        #endregion
    }
}
