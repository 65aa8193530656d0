using System;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using TELBEZO.Util.EmailTools;
using TELBEZO.RET.SuiteSettingsDAL;
using TELBEZO.Util.LoggingTools;

namespace TELBEZO.RET.PlotterAndExporter
{
  partial class frmRunNowMultiProjects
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
        components.Dispose();

      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRunNowMultiProjects));
      this.btnRunNow = new System.Windows.Forms.Button();
      this.Label1 = new System.Windows.Forms.Label();
      this.chkShowLog = new System.Windows.Forms.CheckBox();
      this.chkEmailLog = new System.Windows.Forms.CheckBox();
      this.txtWhereToSend = new System.Windows.Forms.TextBox();
      this.btnCancel = new System.Windows.Forms.Button();
      this.chkLog = new System.Windows.Forms.CheckBox();
      this.chkWriteResultFiles = new System.Windows.Forms.CheckBox();
      this.clbProject = new System.Windows.Forms.CheckedListBox();
      this.Label2 = new System.Windows.Forms.Label();
      this.chkPause = new System.Windows.Forms.CheckBox();
      this.SuspendLayout();
      // 
      // btnRunNow
      // 
      this.btnRunNow.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
      this.btnRunNow.Location = new System.Drawing.Point(180, 331);
      this.btnRunNow.Name = "btnRunNow";
      this.btnRunNow.Size = new System.Drawing.Size(75, 23);
      this.btnRunNow.TabIndex = 9;
      this.btnRunNow.Text = "Run now";
      this.btnRunNow.UseVisualStyleBackColor = true;
      this.btnRunNow.Click += new System.EventHandler(this.btnRunNow_Click);
      // 
      // Label1
      // 
      this.Label1.AutoSize = true;
      this.Label1.Location = new System.Drawing.Point(12, 16);
      this.Label1.Name = "Label1";
      this.Label1.Size = new System.Drawing.Size(458, 13);
      this.Label1.TabIndex = 0;
      this.Label1.Text = "Would you like to Run Plotter & Exporter now?  (log file will open when done)";
      // 
      // chkShowLog
      // 
      this.chkShowLog.AutoSize = true;
      this.chkShowLog.Location = new System.Drawing.Point(33, 64);
      this.chkShowLog.Name = "chkShowLog";
      this.chkShowLog.Size = new System.Drawing.Size(144, 17);
      this.chkShowLog.TabIndex = 2;
      this.chkShowLog.Text = "Show log file when done";
      this.chkShowLog.UseVisualStyleBackColor = true;
      // 
      // chkEmailLog
      // 
      this.chkEmailLog.AutoSize = true;
      this.chkEmailLog.Location = new System.Drawing.Point(33, 110);
      this.chkEmailLog.Name = "chkEmailLog";
      this.chkEmailLog.Size = new System.Drawing.Size(207, 17);
      this.chkEmailLog.TabIndex = 4;
      this.chkEmailLog.Text = "E-mail log file to this address when done;";
      this.chkEmailLog.UseVisualStyleBackColor = true;
      // 
      // txtWhereToSend
      // 
      this.txtWhereToSend.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.txtWhereToSend.Location = new System.Drawing.Point(52, 133);
      this.txtWhereToSend.Name = "txtWhereToSend";
      this.txtWhereToSend.Size = new System.Drawing.Size(446, 20);
      this.txtWhereToSend.TabIndex = 5;
      // 
      // btnCancel
      // 
      this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
      this.btnCancel.Location = new System.Drawing.Point(261, 331);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(75, 23);
      this.btnCancel.TabIndex = 10;
      this.btnCancel.Text = "Cancel";
      this.btnCancel.UseVisualStyleBackColor = true;
      this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
      // 
      // chkLog
      // 
      this.chkLog.AutoSize = true;
      this.chkLog.Location = new System.Drawing.Point(33, 87);
      this.chkLog.Name = "chkLog";
      this.chkLog.Size = new System.Drawing.Size(102, 17);
      this.chkLog.TabIndex = 3;
      this.chkLog.Text = "Write log files";
      this.chkLog.UseVisualStyleBackColor = true;
      // 
      // chkWriteResultFiles
      // 
      this.chkWriteResultFiles.AutoSize = true;
      this.chkWriteResultFiles.Checked = true;
      this.chkWriteResultFiles.CheckState = System.Windows.Forms.CheckState.Checked;
      this.chkWriteResultFiles.Location = new System.Drawing.Point(33, 160);
      this.chkWriteResultFiles.Name = "chkWriteResultFiles";
      this.chkWriteResultFiles.Size = new System.Drawing.Size(322, 17);
      this.chkWriteResultFiles.TabIndex = 6;
      this.chkWriteResultFiles.Text = "Write project info text file to each project folder when projects are done";
      this.chkWriteResultFiles.UseVisualStyleBackColor = true;
      this.chkWriteResultFiles.Visible = false;
      // 
      // clbProject
      // 
      this.clbProject.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.clbProject.CheckOnClick = true;
      this.clbProject.FormattingEnabled = true;
      this.clbProject.IntegralHeight = false;
      this.clbProject.Location = new System.Drawing.Point(34, 219);
      this.clbProject.Name = "clbProject";
      this.clbProject.Size = new System.Drawing.Size(464, 104);
      this.clbProject.TabIndex = 8;
      // 
      // Label2
      // 
      this.Label2.AutoSize = true;
      this.Label2.Location = new System.Drawing.Point(34, 201);
      this.Label2.Name = "Label2";
      this.Label2.Size = new System.Drawing.Size(233, 13);
      this.Label2.TabIndex = 7;
      this.Label2.Text = "Projects to run Plotter and Exporter for (CTRL-Click)";
      // 
      // chkPause
      // 
      this.chkPause.AutoSize = true;
      this.chkPause.Location = new System.Drawing.Point(33, 41);
      this.chkPause.Name = "chkPause";
      this.chkPause.Size = new System.Drawing.Size(317, 17);
      this.chkPause.TabIndex = 1;
      this.chkPause.Text = "Pause after each project to allow processing results to be viewed";
      this.chkPause.UseVisualStyleBackColor = true;
      // 
      // frmRunNowMultiProjects
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(513, 366);
      this.ControlBox = false;
      this.Controls.Add(this.chkPause);
      this.Controls.Add(this.Label2);
      this.Controls.Add(this.clbProject);
      this.Controls.Add(this.chkWriteResultFiles);
      this.Controls.Add(this.txtWhereToSend);
      this.Controls.Add(this.chkEmailLog);
      this.Controls.Add(this.chkLog);
      this.Controls.Add(this.chkShowLog);
      this.Controls.Add(this.Label1);
      this.Controls.Add(this.btnCancel);
      this.Controls.Add(this.btnRunNow);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.MinimumSize = new System.Drawing.Size(529, 405);
      this.Name = "frmRunNowMultiProjects";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Run Plotter & Exporter Now?";
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    internal System.Windows.Forms.Button btnRunNow;
    internal System.Windows.Forms.Label Label1;
    public System.Windows.Forms.CheckBox chkShowLog;
    public System.Windows.Forms.CheckBox chkEmailLog;
    public System.Windows.Forms.TextBox txtWhereToSend;
    internal System.Windows.Forms.Button btnCancel;
    public System.Windows.Forms.CheckBox chkLog;
    public System.Windows.Forms.CheckBox chkWriteResultFiles;
    private System.Windows.Forms.CheckedListBox clbProject;
    private System.Windows.Forms.Label Label2;
    public System.Windows.Forms.CheckBox chkPause;
  }
}
