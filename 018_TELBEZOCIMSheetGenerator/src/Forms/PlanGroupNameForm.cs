/*
 * Modal dialog asking for a plan group name; OK stays disabled until the box holds non-whitespace
 * text, and GetPlanGroupName returns that text trimmed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TELBEZO.CIM.SheetGenerator.Forms
{
	public class PlanGroupNameForm : Form
	{
		private IContainer components;

		private Button cancelButton;

		private Button okButton;

		private TextBox nameTextBox;

		private Label nameLabel;

		internal string GetPlanGroupName()
		{
			return nameTextBox.Text.Trim();
		}

		public PlanGroupNameForm()
		{
			InitializeComponent();
		}

		private void nameTextBox_TextChanged(object sender, EventArgs e)
		{
			// Runs on every edit, so clearing the box or typing only spaces disables OK again.
			okButton.Enabled = !string.IsNullOrWhiteSpace(nameTextBox.Text);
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
			ComponentResourceManager resources = new ComponentResourceManager(typeof(PlanGroupNameForm));
			cancelButton = new Button();
			okButton = new Button();
			nameTextBox = new TextBox();
			nameLabel = new Label();
			SuspendLayout();
			cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			cancelButton.DialogResult = DialogResult.Cancel;
			cancelButton.Location = new Point(301, 106);
			cancelButton.Name = "cancelButton";
			cancelButton.Size = new Size(81, 29);
			cancelButton.TabIndex = 13;
			cancelButton.Text = "Cancel";
			cancelButton.UseVisualStyleBackColor = true;
			okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			okButton.DialogResult = DialogResult.OK;
			okButton.Enabled = false;
			okButton.Location = new Point(176, 106);
			okButton.Name = "okButton";
			okButton.Size = new Size(119, 29);
			okButton.TabIndex = 12;
			okButton.Text = "OK";
			okButton.UseVisualStyleBackColor = true;
			nameTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			nameTextBox.Location = new Point(15, 49);
			nameTextBox.Name = "nameTextBox";
			nameTextBox.Size = new Size(367, 20);
			nameTextBox.TabIndex = 11;
			nameTextBox.TextChanged += nameTextBox_TextChanged;
			nameLabel.AutoSize = true;
			nameLabel.Location = new Point(12, 21);
			nameLabel.Name = "nameLabel";
			nameLabel.Size = new Size(131, 13);
			nameLabel.TabIndex = 10;
			nameLabel.Text = "Enter plan group name:";
			AutoScaleDimensions = new SizeF(6f, 13f);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(384, 161);
			Controls.Add(cancelButton);
			Controls.Add(okButton);
			Controls.Add(nameTextBox);
			Controls.Add(nameLabel);
			FormBorderStyle = FormBorderStyle.FixedSingle;
			Icon = (Icon)resources.GetObject("$this.Icon");
			MinimumSize = new Size(400, 200);
			Name = "PlanGroupNameForm";
			Text = "Plan Group Name";
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
