/*
 * Shows a summary of how many codes are new, modified, deleted or unchanged for an entity, and
 * lets the user confirm or cancel. The constructor fills the count labels once, after
 * InitializeComponent has created them. OK records the confirmation in Common.LastUserCommand and
 * closes the form, while Cancel closes it without changing that value.
 */
using System;
using System.Windows.Forms;

namespace TELBEZO.CIM.SurveyTemplateManager.Forms
{
	public class DescriptionKeySetSummaryForm : Form
	{
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.Label entityLabel;

		private System.Windows.Forms.Panel summaryPanel;

		private System.Windows.Forms.Label unchangedCaptionLabel;

		private System.Windows.Forms.Label deletedCaptionLabel;

		private System.Windows.Forms.Label modifiedCaptionLabel;

		private System.Windows.Forms.Label newCaptionLabel;

		private System.Windows.Forms.Button okButton;

		private System.Windows.Forms.Button cancelButton;

		private System.Windows.Forms.Label unchangedCountLabel;

		private System.Windows.Forms.Label deletedCountLabel;

		private System.Windows.Forms.Label modifiedCountLabel;

		private System.Windows.Forms.Label newCountLabel;

		/// <summary>
		/// Counts are shown exactly as passed, with no range check. The last three default to zero,
		/// so a caller passing only new codes sees zeros for the rest.
		/// </summary>
		public DescriptionKeySetSummaryForm(string creatEditEntity, int newCodes, int modifiedCodes = 0, int deletedCodes = 0, int unchangedCodes = 0)
		{
			this.components = null;
			this.InitializeComponent();
			this.entityLabel.Text = creatEditEntity;
			this.newCountLabel.Text = newCodes.ToString();
			this.modifiedCountLabel.Text = modifiedCodes.ToString();
			this.deletedCountLabel.Text = deletedCodes.ToString();
			this.unchangedCountLabel.Text = unchangedCodes.ToString();
		}

		private void OkButton_Click(object sender, EventArgs e)
		{
			try
			{
				// Setting this shared value is the only thing that sets OK apart from Cancel.
				Common.LastUserCommand = TELBEZO.CIM.SurveyTemplateManager.Classes.UserCommand.ConfirmDescriptionKeySetChanges;
				this.Close();
			}
			catch (Exception exception)
			{
				Exception ex = exception;
				// Any failure goes to the shared handler, with this form passed as its last
				// argument.
				Common.HandleException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(15664), this);
			}
		}

		private void CancelButton_Click(object sender, EventArgs e)
		{
			try
			{
				this.Close();
			}
			catch (Exception exception)
			{
				Exception ex = exception;
				Common.HandleException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(15764), this);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The count labels start with no text and zero width, and AutoSize widens them once the
		/// constructor fills them.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DescriptionKeySetSummaryForm));
			this.entityLabel = new System.Windows.Forms.Label();
			this.summaryPanel = new System.Windows.Forms.Panel();
			this.unchangedCountLabel = new System.Windows.Forms.Label();
			this.deletedCountLabel = new System.Windows.Forms.Label();
			this.modifiedCountLabel = new System.Windows.Forms.Label();
			this.newCountLabel = new System.Windows.Forms.Label();
			this.unchangedCaptionLabel = new System.Windows.Forms.Label();
			this.deletedCaptionLabel = new System.Windows.Forms.Label();
			this.modifiedCaptionLabel = new System.Windows.Forms.Label();
			this.newCaptionLabel = new System.Windows.Forms.Label();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.summaryPanel.SuspendLayout();
			base.SuspendLayout();
			this.entityLabel.AutoSize = true;
			this.entityLabel.Location = new System.Drawing.Point(3, 9);
			this.entityLabel.Name = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(15848);
			this.entityLabel.Size = new System.Drawing.Size(50, 13);
			this.entityLabel.TabIndex = 0;
			this.entityLabel.Text = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(15878);
			this.summaryPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.summaryPanel.Controls.Add(this.unchangedCountLabel);
			this.summaryPanel.Controls.Add(this.deletedCountLabel);
			this.summaryPanel.Controls.Add(this.modifiedCountLabel);
			this.summaryPanel.Controls.Add(this.newCountLabel);
			this.summaryPanel.Controls.Add(this.unchangedCaptionLabel);
			this.summaryPanel.Controls.Add(this.deletedCaptionLabel);
			this.summaryPanel.Controls.Add(this.modifiedCaptionLabel);
			this.summaryPanel.Controls.Add(this.newCaptionLabel);
			this.summaryPanel.Location = new System.Drawing.Point(3, 29);
			this.summaryPanel.MinimumSize = new System.Drawing.Size(362, 104);
			this.summaryPanel.Name = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(15896);
			this.summaryPanel.Size = new System.Drawing.Size(362, 104);
			this.summaryPanel.TabIndex = 1;
			this.unchangedCountLabel.AutoSize = true;
			this.unchangedCountLabel.Location = new System.Drawing.Point(170, 80);
			this.unchangedCountLabel.Name = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(15912);
			this.unchangedCountLabel.Size = new System.Drawing.Size(0, 13);
			this.unchangedCountLabel.TabIndex = 7;
			this.deletedCountLabel.AutoSize = true;
			this.deletedCountLabel.Location = new System.Drawing.Point(170, 57);
			this.deletedCountLabel.Name = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(15950);
			this.deletedCountLabel.Size = new System.Drawing.Size(0, 13);
			this.deletedCountLabel.TabIndex = 6;
			this.modifiedCountLabel.AutoSize = true;
			this.modifiedCountLabel.Location = new System.Drawing.Point(170, 33);
			this.modifiedCountLabel.Name = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(15984);
			this.modifiedCountLabel.Size = new System.Drawing.Size(0, 13);
			this.modifiedCountLabel.TabIndex = 5;
			this.newCountLabel.AutoSize = true;
			this.newCountLabel.Location = new System.Drawing.Point(170, 9);
			this.newCountLabel.Name = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(16018);
			this.newCountLabel.Size = new System.Drawing.Size(0, 13);
			this.newCountLabel.TabIndex = 4;
			this.unchangedCaptionLabel.AutoSize = true;
			this.unchangedCaptionLabel.Location = new System.Drawing.Point(0, 80);
			this.unchangedCaptionLabel.Name = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(16044);
			this.unchangedCaptionLabel.Size = new System.Drawing.Size(126, 13);
			this.unchangedCaptionLabel.TabIndex = 3;
			this.unchangedCaptionLabel.Text = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(16060);
			this.deletedCaptionLabel.AutoSize = true;
			this.deletedCaptionLabel.Location = new System.Drawing.Point(0, 57);
			this.deletedCaptionLabel.Name = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(16108);
			this.deletedCaptionLabel.Size = new System.Drawing.Size(107, 13);
			this.deletedCaptionLabel.TabIndex = 2;
			this.deletedCaptionLabel.Text = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(16124);
			this.modifiedCaptionLabel.AutoSize = true;
			this.modifiedCaptionLabel.Location = new System.Drawing.Point(0, 33);
			this.modifiedCaptionLabel.Name = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(16168);
			this.modifiedCaptionLabel.Size = new System.Drawing.Size(113, 13);
			this.modifiedCaptionLabel.TabIndex = 1;
			this.modifiedCaptionLabel.Text = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(16184);
			this.newCaptionLabel.AutoSize = true;
			this.newCaptionLabel.Location = new System.Drawing.Point(0, 9);
			this.newCaptionLabel.Name = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(9288);
			this.newCaptionLabel.Size = new System.Drawing.Size(92, 13);
			this.newCaptionLabel.TabIndex = 0;
			this.newCaptionLabel.Text = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(16228);
			this.okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.okButton.Location = new System.Drawing.Point(209, 138);
			this.okButton.Name = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(16264);
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.TabIndex = 2;
			this.okButton.Text = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(14800);
			this.okButton.UseVisualStyleBackColor = true;
			this.okButton.Click += this.OkButton_Click;
			this.cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.cancelButton.Location = new System.Drawing.Point(290, 138);
			this.cancelButton.Name = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(9758);
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.TabIndex = 3;
			this.cancelButton.Text = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(9780);
			this.cancelButton.UseVisualStyleBackColor = true;
			this.cancelButton.Click += this.CancelButton_Click;
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(368, 165);
			base.Controls.Add(this.cancelButton);
			base.Controls.Add(this.okButton);
			base.Controls.Add(this.summaryPanel);
			base.Controls.Add(this.entityLabel);
			base.Icon = (System.Drawing.Icon)resources.GetObject(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(10312));
			this.MinimumSize = new System.Drawing.Size(384, 204);
			this.Name = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(16288);
			base.StartPosition = FormStartPosition.CenterParent;
			this.Text = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(16348);
			this.summaryPanel.ResumeLayout(false);
			this.summaryPanel.PerformLayout();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
