/*
 * Lets the user edit view-naming settings from the settings file and three per-user flags from the
 * application settings. The constructor copies the stored values into the controls and keeps the
 * original separator and add-spaces values. Save writes every value back, records whether view
 * naming changed, saves the user settings, calls ValidateSettingsFile and closes. Cancel closes
 * without writing anything.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TELBEZO.RET.ViewCreator
{
	internal class OptionsForm : Form
	{
		/// <summary>
		/// Baseline for the change check in saveButton_Click.
		/// </summary>
		private string originalSeparator;

		private bool originalAddSpaces;

		/// <summary>
		/// Stays false unless Save runs and finds a different separator or add-spaces value, so a
		/// cancelled dialog reports no change.
		/// </summary>
		private bool viewNamingChanged;

		private IContainer components;

		private CheckBox rememberWindowCheckBox;

		private Button saveButton;

		private Button cancelButton;

		private Label separatorLabel;

		private GroupBox viewNamingGroupBox;

		private CheckBox addSpacesCheckBox;

		private TextBox separatorTextBox;

		private Label separatorInfoLabel;

		private GroupBox assignGroupBox;

		private Label movedToSetAssignLabel;

		private Label movedToMacroManagerLabel;

		private CheckBox refreshSheetTabCheckBox;

		private CheckBox refreshAssignTabCheckBox;

		private Label assignInfoLabel;

		internal bool ViewNamingChanged
		{
			get
			{
				return viewNamingChanged;
			}
			private set
			{
				viewNamingChanged = value;
			}
		}

		internal OptionsForm()
		{
			// Set before the try, so if loading throws, Save compares against an empty string
			// rather than null.
			originalSeparator = string.Empty;
			InitializeComponent();
			try
			{
				ViewNamingChanged = false;
				rememberWindowCheckBox.Checked = Properties.Settings.Default.RememberLastWindowSizeAndPosition;
				refreshAssignTabCheckBox.Checked = Properties.Settings.Default.RefreshElevationSectionDetailTab;
				refreshSheetTabCheckBox.Checked = Properties.Settings.Default.RefreshSheetTab;
				ViewCreatorDS.ViewCreatorSettingsRow viewCreatorSettingsRow = SettingsFunctions.LoadCurrentSettingsFile();
				separatorTextBox.Text = viewCreatorSettingsRow.ViewNameSeparator;
				addSpacesCheckBox.Checked = viewCreatorSettingsRow.AddSpaceBeforeAndAfterSeparator;
				originalSeparator = viewCreatorSettingsRow.ViewNameSeparator;
				originalAddSpaces = viewCreatorSettingsRow.AddSpaceBeforeAndAfterSeparator;
				// A read-only settings file locks the two naming controls, so Save writes back the
				// loaded values unchanged.
				if (SettingsFunctions.IsSettingsFileReadOnly())
				{
					separatorTextBox.Enabled = false;
					addSpacesCheckBox.Enabled = false;
				}
			}
			catch
			{
			}
		}

		private void cancelButton_Click(object sender, EventArgs e)
		{
			try
			{
				Close();
			}
			catch (Exception ex)
			{
				Common.HandleCommonExceptions(ex, "Error during Cancel button click event handler", this);
			}
		}

		private void saveButton_Click(object sender, EventArgs e)
		{
			try
			{
				Properties.Settings.Default.RememberLastWindowSizeAndPosition = rememberWindowCheckBox.Checked;
				Properties.Settings.Default.RefreshElevationSectionDetailTab = refreshAssignTabCheckBox.Checked;
				Properties.Settings.Default.RefreshSheetTab = refreshSheetTabCheckBox.Checked;
				string text = separatorTextBox.Text;
				// Loads the row again instead of reusing the one read in the constructor.
				ViewCreatorDS.ViewCreatorSettingsRow viewCreatorSettingsRow = SettingsFunctions.LoadCurrentSettingsFile();
				viewCreatorSettingsRow.ViewNameSeparator = text;
				viewCreatorSettingsRow.AddSpaceBeforeAndAfterSeparator = addSpacesCheckBox.Checked;
				// The string comparison is ordinal and case-sensitive. For example, original "-"
				// with spaces off, saved as "-" with spaces on, gives true.
				ViewNamingChanged = !text.Equals(originalSeparator) || !(originalAddSpaces == addSpacesCheckBox.Checked);
				Properties.Settings.Default.Save();
				SettingsFunctions.ValidateSettingsFile();
				Close();
			}
			catch (Exception ex)
			{
				Common.HandleCommonExceptions(ex, "Error during Save button click event handler", this);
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

		/// <summary>
		/// AcceptButton maps Enter to Save, and CancelButton maps Esc to Cancel.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(OptionsForm));
			rememberWindowCheckBox = new CheckBox();
			saveButton = new Button();
			cancelButton = new Button();
			separatorLabel = new Label();
			viewNamingGroupBox = new GroupBox();
			separatorInfoLabel = new Label();
			addSpacesCheckBox = new CheckBox();
			separatorTextBox = new TextBox();
			assignGroupBox = new GroupBox();
			movedToSetAssignLabel = new Label();
			movedToMacroManagerLabel = new Label();
			refreshSheetTabCheckBox = new CheckBox();
			refreshAssignTabCheckBox = new CheckBox();
			assignInfoLabel = new Label();
			viewNamingGroupBox.SuspendLayout();
			assignGroupBox.SuspendLayout();
			SuspendLayout();
			rememberWindowCheckBox.AutoSize = true;
			rememberWindowCheckBox.Checked = true;
			rememberWindowCheckBox.CheckState = CheckState.Checked;
			rememberWindowCheckBox.Location = new Point(13, 13);
			rememberWindowCheckBox.Name = "rememberLastWindowSizeAndPosition";
			rememberWindowCheckBox.Size = new Size(270, 17);
			rememberWindowCheckBox.TabIndex = 0;
			rememberWindowCheckBox.Text = "Remember last window size && position";
			rememberWindowCheckBox.UseVisualStyleBackColor = true;
			saveButton.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			saveButton.Location = new Point(219, 282);
			saveButton.Name = "button_2";
			saveButton.Size = new Size(75, 23);
			saveButton.TabIndex = 3;
			saveButton.Text = "Save";
			saveButton.UseVisualStyleBackColor = true;
			saveButton.Click += saveButton_Click;
			cancelButton.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			cancelButton.DialogResult = DialogResult.Cancel;
			cancelButton.Location = new Point(300, 282);
			cancelButton.Name = "button_3";
			cancelButton.Size = new Size(75, 23);
			cancelButton.TabIndex = 4;
			cancelButton.Text = "Cancel";
			cancelButton.UseVisualStyleBackColor = true;
			cancelButton.Click += cancelButton_Click;
			separatorLabel.AutoSize = true;
			separatorLabel.Location = new Point(10, 25);
			separatorLabel.Name = "label_0";
			separatorLabel.Size = new Size(56, 13);
			separatorLabel.TabIndex = 0;
			separatorLabel.Text = "Separator:";
			viewNamingGroupBox.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			viewNamingGroupBox.Controls.Add(separatorInfoLabel);
			viewNamingGroupBox.Controls.Add(addSpacesCheckBox);
			viewNamingGroupBox.Controls.Add(separatorTextBox);
			viewNamingGroupBox.Controls.Add(separatorLabel);
			viewNamingGroupBox.Location = new Point(12, 36);
			viewNamingGroupBox.Name = "groupBox_1";
			viewNamingGroupBox.Size = new Size(360, 90);
			viewNamingGroupBox.TabIndex = 1;
			viewNamingGroupBox.TabStop = false;
			viewNamingGroupBox.Text = "View Naming";
			separatorInfoLabel.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			separatorInfoLabel.Location = new Point(10, 46);
			separatorInfoLabel.Name = "label_3";
			separatorInfoLabel.Size = new Size(344, 26);
			separatorInfoLabel.TabIndex = 3;
			separatorInfoLabel.Text = "Separator will be used to calculate view names during TELBEZO.RET.Resolver.  This value will also be used by the TELBEZO.RET.Publisher also be used to separate sheet number and sheet name.";
			addSpacesCheckBox.AutoSize = true;
			addSpacesCheckBox.Location = new Point(117, 24);
			addSpacesCheckBox.Name = "checkBox_1";
			addSpacesCheckBox.Size = new Size(220, 17);
			addSpacesCheckBox.TabIndex = 2;
			addSpacesCheckBox.Text = "Add spaces before and after separator";
			addSpacesCheckBox.UseVisualStyleBackColor = true;
			separatorTextBox.Location = new Point(72, 22);
			separatorTextBox.Name = "textBox_1";
			separatorTextBox.Size = new Size(39, 20);
			separatorTextBox.TabIndex = 1;
			assignGroupBox.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			assignGroupBox.Controls.Add(movedToSetAssignLabel);
			assignGroupBox.Controls.Add(movedToMacroManagerLabel);
			assignGroupBox.Controls.Add(refreshSheetTabCheckBox);
			assignGroupBox.Controls.Add(refreshAssignTabCheckBox);
			assignGroupBox.Controls.Add(assignInfoLabel);
			assignGroupBox.Location = new Point(12, 132);
			assignGroupBox.Name = "groupBox_2";
			assignGroupBox.Size = new Size(360, 140);
			assignGroupBox.TabIndex = 2;
			assignGroupBox.TabStop = false;
			assignGroupBox.Text = "Elevation, Sections, Callouts, Plans";
			movedToSetAssignLabel.AutoSize = true;
			movedToSetAssignLabel.Location = new Point(54, 108);
			movedToSetAssignLabel.Name = "label_4";
			movedToSetAssignLabel.Size = new Size(171, 13);
			movedToSetAssignLabel.TabIndex = 4;
			movedToSetAssignLabel.Text = "Moved to the TELBEZO.RET.SetAssign tab";
			movedToMacroManagerLabel.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			movedToMacroManagerLabel.Location = new Point(54, 56);
			movedToMacroManagerLabel.Name = "label_2";
			movedToMacroManagerLabel.Size = new Size(283, 29);
			movedToMacroManagerLabel.TabIndex = 2;
			movedToMacroManagerLabel.Text = "Moved to the Macro Manager tab";
			refreshSheetTabCheckBox.AutoSize = true;
			refreshSheetTabCheckBox.Location = new Point(33, 88);
			refreshSheetTabCheckBox.Name = "checkBox_3";
			refreshSheetTabCheckBox.Size = new Size(77, 17);
			refreshSheetTabCheckBox.TabIndex = 3;
			refreshSheetTabCheckBox.Text = "Refresh Sheet Tab";
			refreshSheetTabCheckBox.UseVisualStyleBackColor = true;
			refreshAssignTabCheckBox.AutoSize = true;
			refreshAssignTabCheckBox.Location = new Point(33, 36);
			refreshAssignTabCheckBox.Name = "checkBox_2";
			refreshAssignTabCheckBox.Size = new Size(119, 17);
			refreshAssignTabCheckBox.TabIndex = 1;
			refreshAssignTabCheckBox.Text = "Refresh Assign Tab";
			refreshAssignTabCheckBox.UseVisualStyleBackColor = true;
			assignInfoLabel.AutoSize = true;
			assignInfoLabel.Location = new Point(10, 18);
			assignInfoLabel.Name = "label_5";
			assignInfoLabel.Size = new Size(309, 13);
			assignInfoLabel.TabIndex = 0;
			assignInfoLabel.Text = "Set these options to configure the M.RET.Assign button and TELBEZO.RET.Assign tab behavior.";
			AcceptButton = saveButton;
			AutoScaleDimensions = new SizeF(6f, 13f);
			AutoScaleMode = AutoScaleMode.Font;
			CancelButton = cancelButton;
			ClientSize = new Size(384, 312);
			base.Controls.Add(assignGroupBox);
			base.Controls.Add(viewNamingGroupBox);
			base.Controls.Add(cancelButton);
			base.Controls.Add(saveButton);
			base.Controls.Add(rememberWindowCheckBox);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			base.Icon = (Icon)componentResourceManager.GetObject("$this.Icon");
			MaximizeBox = false;
			MinimizeBox = false;
			MinimumSize = new Size(400, 350);
			base.Name = "OptionsForm";
			StartPosition = FormStartPosition.CenterParent;
			Text = "TELBEZO.RET.ViewCreator Options";
			viewNamingGroupBox.ResumeLayout(false);
			viewNamingGroupBox.PerformLayout();
			assignGroupBox.ResumeLayout(false);
			assignGroupBox.PerformLayout();
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
