/*
 * A settings dialog that copies values from the shared UserSettings instance into its controls
 * when built, and copies them back only when OK is pressed. InitializeComponent must run first,
 * because the constructor writes into the controls it creates. OK checks that the two mark strings
 * differ, then writes each setting, saves, and closes. Cancel closes without writing anything.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TELBEZO.RET.RevisionManager
{
	class frmOptions : Form
	{
		private IContainer components;
		private CheckBox chkRememberWindow;
		private Button btnOK;
		private Button btnCancel;
		private Label lblMarkInfo;
		private Label lblChecked;
		private Label lblUnchecked;
		private TextBox txtChecked;
		private TextBox txtUnchecked;
		private CheckBox chkIncludeLinks;
		private GroupBox grpCloudVisibility;
		private RadioButton rbNever;
		private RadioButton rbAlways;
		private RadioButton rbAutomatic;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal frmOptions()
		{
			InitializeComponent();
			// If a read throws, the controls set before it keep the loaded values and the rest
			// keep their designer defaults.
			try
			{
				chkRememberWindow.Checked = UserSettings.GetInstance().RememberLastWindowSizeAndPosition;
				txtChecked.Text = UserSettings.GetInstance().CheckedString;
				txtUnchecked.Text = UserSettings.GetInstance().UncheckedString;
				chkIncludeLinks.Checked = UserSettings.GetInstance().IncludeLinks;
				// If the stored value matches none of the three options, no radio button is
				// checked, and OK then saves Never through the final else.
				rbAutomatic.Checked = UserSettings.GetInstance().StartupCloudVisibilityRetrieval == StartupCloudVisibilityRetrieval.Automatic;
				rbAlways.Checked = UserSettings.GetInstance().StartupCloudVisibilityRetrieval == StartupCloudVisibilityRetrieval.Always;
				rbNever.Checked = UserSettings.GetInstance().StartupCloudVisibilityRetrieval == StartupCloudVisibilityRetrieval.Never;
			}
			catch
			{
			}
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			try
			{
				Close();
			}
			catch (Exception ex)
			{
				Common.ShowExceptionDialog(ex, ResourceStrings.StringTable.GetString(2562), this);
			}
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			try
			{
				// The comparison is ordinal and case-sensitive, so "X" and "x" pass, while two
				// empty boxes are rejected.
				if (string.Equals(txtChecked.Text, txtUnchecked.Text))
				{
					MessageBox.Show(ResourceStrings.StringTable.GetString(2622), ResourceStrings.StringTable.GetString(2758), MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				UserSettings.GetInstance().RememberLastWindowSizeAndPosition = chkRememberWindow.Checked;
				UserSettings.GetInstance().CheckedString = txtChecked.Text;
				UserSettings.GetInstance().UncheckedString = txtUnchecked.Text;
				UserSettings.GetInstance().IncludeLinks = chkIncludeLinks.Checked;
				if (rbAutomatic.Checked)
				{
					UserSettings.GetInstance().StartupCloudVisibilityRetrieval = StartupCloudVisibilityRetrieval.Automatic;
				}
				else if (rbAlways.Checked)
				{
					UserSettings.GetInstance().StartupCloudVisibilityRetrieval = StartupCloudVisibilityRetrieval.Always;
				}
				else
				{
					UserSettings.GetInstance().StartupCloudVisibilityRetrieval = StartupCloudVisibilityRetrieval.Never;
				}
				// Save runs only after every setter. If it throws, the dialog stays open with the
				// setters already applied.
				UserSettings.GetInstance().Save();
				Close();
			}
			catch (Exception ex)
			{
				Common.ShowExceptionDialog(ex, ResourceStrings.StringTable.GetString(2772), this);
			}
		}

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
			ComponentResourceManager resources = new ComponentResourceManager(typeof(frmOptions));
			chkRememberWindow = new CheckBox();
			btnOK = new Button();
			btnCancel = new Button();
			lblMarkInfo = new Label();
			lblChecked = new Label();
			lblUnchecked = new Label();
			txtChecked = new TextBox();
			txtUnchecked = new TextBox();
			chkIncludeLinks = new CheckBox();
			grpCloudVisibility = new GroupBox();
			rbAutomatic = new RadioButton();
			rbAlways = new RadioButton();
			rbNever = new RadioButton();
			grpCloudVisibility.SuspendLayout();
			SuspendLayout();
			// 
			// chkRememberWindow
			// 
			chkRememberWindow.AutoSize = true;
			chkRememberWindow.Checked = true;
			chkRememberWindow.CheckState = CheckState.Checked;
			chkRememberWindow.Location = new Point(13, 13);
			chkRememberWindow.Name = ResourceStrings.StringTable.GetString(2812);
			chkRememberWindow.Size = new Size(270, 17);
			chkRememberWindow.TabIndex = 0;
			chkRememberWindow.Text = ResourceStrings.StringTable.GetString(2870);
			chkRememberWindow.UseVisualStyleBackColor = true;
			// 
			// btnOK
			// 
			btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			btnOK.Location = new Point(219, 245);
			btnOK.Name = ResourceStrings.StringTable.GetString(2972);
			btnOK.Size = new Size(75, 23);
			btnOK.TabIndex = 1;
			btnOK.Text = ResourceStrings.StringTable.GetString(2986);
			btnOK.UseVisualStyleBackColor = true;
			btnOK.Click += new EventHandler(btnOK_Click);
			// 
			// btnCancel
			// 
			btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.Location = new Point(300, 245);
			btnCancel.Name = ResourceStrings.StringTable.GetString(2994);
			btnCancel.Size = new Size(75, 23);
			btnCancel.TabIndex = 2;
			btnCancel.Text = ResourceStrings.StringTable.GetString(3016);
			btnCancel.UseVisualStyleBackColor = true;
			btnCancel.Click += new EventHandler(btnCancel_Click);
			// 
			// lblMarkInfo
			// 
			lblMarkInfo.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			lblMarkInfo.AutoSize = true;
			lblMarkInfo.Location = new Point(10, 183);
			lblMarkInfo.Name = ResourceStrings.StringTable.GetString(3032);
			lblMarkInfo.Size = new Size(242, 13);
			lblMarkInfo.TabIndex = 4;
			lblMarkInfo.Text = ResourceStrings.StringTable.GetString(3048);
			// 
			// lblChecked
			// 
			lblChecked.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			lblChecked.AutoSize = true;
			lblChecked.Location = new Point(10, 210);
			lblChecked.Name = ResourceStrings.StringTable.GetString(3152);
			lblChecked.Size = new Size(53, 13);
			lblChecked.TabIndex = 5;
			lblChecked.Text = ResourceStrings.StringTable.GetString(3168);
			// 
			// lblUnchecked
			// 
			lblUnchecked.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			lblUnchecked.AutoSize = true;
			lblUnchecked.Location = new Point(214, 210);
			lblUnchecked.Name = ResourceStrings.StringTable.GetString(3188);
			lblUnchecked.Size = new Size(66, 13);
			lblUnchecked.TabIndex = 5;
			lblUnchecked.Text = ResourceStrings.StringTable.GetString(3204);
			// 
			// txtChecked
			// 
			txtChecked.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			txtChecked.Location = new Point(78, 207);
			txtChecked.Name = ResourceStrings.StringTable.GetString(3228);
			txtChecked.Size = new Size(78, 20);
			txtChecked.TabIndex = 6;
			// 
			// txtUnchecked
			// 
			txtUnchecked.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			txtUnchecked.Location = new Point(292, 207);
			txtUnchecked.Name = ResourceStrings.StringTable.GetString(3252);
			txtUnchecked.Size = new Size(78, 20);
			txtUnchecked.TabIndex = 6;
			// 
			// chkIncludeLinks
			// 
			chkIncludeLinks.AutoSize = true;
			chkIncludeLinks.Checked = true;
			chkIncludeLinks.CheckState = CheckState.Checked;
			chkIncludeLinks.Location = new Point(13, 50);
			chkIncludeLinks.Name = ResourceStrings.StringTable.GetString(3280);
			chkIncludeLinks.Size = new Size(281, 17);
			chkIncludeLinks.TabIndex = 3;
			chkIncludeLinks.Text = ResourceStrings.StringTable.GetString(3314);
			chkIncludeLinks.UseVisualStyleBackColor = true;
			// 
			// grpCloudVisibility
			// 
			grpCloudVisibility.Controls.Add(rbNever);
			grpCloudVisibility.Controls.Add(rbAlways);
			grpCloudVisibility.Controls.Add(rbAutomatic);
			grpCloudVisibility.Location = new Point(13, 80);
			grpCloudVisibility.Name = ResourceStrings.StringTable.GetString(3434);
			grpCloudVisibility.Size = new Size(357, 87);
			grpCloudVisibility.TabIndex = 7;
			grpCloudVisibility.TabStop = false;
			grpCloudVisibility.Text = ResourceStrings.StringTable.GetString(3456);
			// 
			// rbAutomatic
			// 
			rbAutomatic.AutoSize = true;
			rbAutomatic.Location = new Point(24, 20);
			rbAutomatic.Name = ResourceStrings.StringTable.GetString(3582);
			rbAutomatic.Size = new Size(229, 17);
			rbAutomatic.TabIndex = 0;
			rbAutomatic.TabStop = true;
			rbAutomatic.Text = ResourceStrings.StringTable.GetString(3658);
			rbAutomatic.UseVisualStyleBackColor = true;
			// 
			// rbAlways
			// 
			rbAlways.AutoSize = true;
			rbAlways.Location = new Point(24, 40);
			rbAlways.Name = ResourceStrings.StringTable.GetString(3746);
			rbAlways.Size = new Size(301, 17);
			rbAlways.TabIndex = 0;
			rbAlways.TabStop = true;
			rbAlways.Text = ResourceStrings.StringTable.GetString(3816);
			rbAlways.UseVisualStyleBackColor = true;
			// 
			// rbNever
			// 
			rbNever.AutoSize = true;
			rbNever.Location = new Point(24, 61);
			rbNever.Name = ResourceStrings.StringTable.GetString(3944);
			rbNever.Size = new Size(129, 17);
			rbNever.TabIndex = 0;
			rbNever.TabStop = true;
			rbNever.Text = ResourceStrings.StringTable.GetString(4012);
			rbNever.UseVisualStyleBackColor = true;
			// 
			// frmOptions
			// 
			AcceptButton = btnOK;
			AutoScaleDimensions = new SizeF(6f, 13f);
			AutoScaleMode = AutoScaleMode.Font;
			CancelButton = btnCancel;
			ClientSize = new Size(384, 275);
			Controls.Add(grpCloudVisibility);
			Controls.Add(txtUnchecked);
			Controls.Add(txtChecked);
			Controls.Add(lblUnchecked);
			Controls.Add(lblChecked);
			Controls.Add(lblMarkInfo);
			Controls.Add(chkIncludeLinks);
			Controls.Add(btnCancel);
			Controls.Add(btnOK);
			Controls.Add(chkRememberWindow);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			Icon = (Icon)resources.GetObject(ResourceStrings.StringTable.GetString(4062));
			MaximizeBox = false;
			MinimizeBox = false;
			Name = ResourceStrings.StringTable.GetString(4086);
			StartPosition = FormStartPosition.CenterParent;
			Text = ResourceStrings.StringTable.GetString(4110);
			grpCloudVisibility.ResumeLayout(false);
			grpCloudVisibility.PerformLayout();
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
