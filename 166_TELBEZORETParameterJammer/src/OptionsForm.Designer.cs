namespace TELBEZO.RET.ParameterJammer
{
	internal partial class OptionsForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.CheckBox CheckBox_RememberLastWindowSizeAndPosition;

		private System.Windows.Forms.Button Button_OK;

		private System.Windows.Forms.Button Button_Cancel;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptionsForm));
			CheckBox_RememberLastWindowSizeAndPosition = new System.Windows.Forms.CheckBox();
			Button_OK = new System.Windows.Forms.Button();
			Button_Cancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			CheckBox_RememberLastWindowSizeAndPosition.AutoSize = true;
			CheckBox_RememberLastWindowSizeAndPosition.Checked = true;
			CheckBox_RememberLastWindowSizeAndPosition.CheckState = System.Windows.Forms.CheckState.Checked;
			CheckBox_RememberLastWindowSizeAndPosition.Location = new System.Drawing.Point(13, 13);
			CheckBox_RememberLastWindowSizeAndPosition.Name = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(14614);
			CheckBox_RememberLastWindowSizeAndPosition.Size = new System.Drawing.Size(270, 17);
			CheckBox_RememberLastWindowSizeAndPosition.TabIndex = 0;
			CheckBox_RememberLastWindowSizeAndPosition.Text = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(14672);
			CheckBox_RememberLastWindowSizeAndPosition.UseVisualStyleBackColor = true;
			Button_OK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			Button_OK.Location = new System.Drawing.Point(219, 120);
			Button_OK.Name = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(14774);
			Button_OK.Size = new System.Drawing.Size(75, 23);
			Button_OK.TabIndex = 1;
			Button_OK.Text = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(14788);
			Button_OK.UseVisualStyleBackColor = true;
			Button_OK.Click += new System.EventHandler(Button_OK_Click);
			Button_Cancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			Button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			Button_Cancel.Location = new System.Drawing.Point(300, 120);
			Button_Cancel.Name = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(14796);
			Button_Cancel.Size = new System.Drawing.Size(75, 23);
			Button_Cancel.TabIndex = 2;
			Button_Cancel.Text = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(12558);
			Button_Cancel.UseVisualStyleBackColor = true;
			Button_Cancel.Click += new System.EventHandler(Button_Cancel_Click);
			AcceptButton = Button_OK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			CancelButton = Button_Cancel;
			this.ClientSize = new System.Drawing.Size(384, 150);
			this.Controls.Add(Button_Cancel);
			this.Controls.Add(Button_OK);
			this.Controls.Add(CheckBox_RememberLastWindowSizeAndPosition);
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			Icon = (System.Drawing.Icon)resources.GetObject(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(14430));
			MaximizeBox = false;
			MinimizeBox = false;
			this.Name = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(14818);
			StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(10196);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
