/*
 * Yes/no dialog that shows a corridor name above a fixed message; each button carries a
 * DialogResult, so a caller using ShowDialog gets Yes or No back.
 */
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace TELBEZO.CIM.CorridorMapper.Forms
{
	public class MapNativeTargetsForm : Form
	{
		private IContainer components;

		private Label descriptionLabel;

		private Label corridorNameLabel;

		private Button noButton;

		private Button yesButton;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public MapNativeTargetsForm(string corridorName)
		{
			XI7o9RRkw1I6Plj98o.aiaawKLbNOQOxRpMCf.GMEMMKFCBOBELCJCNGNAJGABGDPIHCFBOFBP();
			InitializeComponent();
			// Must follow InitializeComponent, which creates this label and sets default text that
			// this line replaces; run earlier, the label would be null.
			corridorNameLabel.Text = corridorName;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			descriptionLabel = new Label();
			corridorNameLabel = new Label();
			noButton = new Button();
			yesButton = new Button();
			SuspendLayout();
			descriptionLabel.AutoSize = true;
			descriptionLabel.Location = new Point(12, 38);
			descriptionLabel.Name = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(20794);
			descriptionLabel.Size = new Size(328, 26);
			descriptionLabel.TabIndex = 11;
			descriptionLabel.Text = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(20808);
			corridorNameLabel.AutoSize = true;
			corridorNameLabel.Font = new Font(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3596), 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			corridorNameLabel.ForeColor = SystemColors.ControlText;
			corridorNameLabel.Location = new Point(12, 9);
			corridorNameLabel.MaximumSize = new Size(376, 70);
			corridorNameLabel.Name = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(21042);
			corridorNameLabel.Size = new Size(107, 18);
			corridorNameLabel.TabIndex = 12;
			corridorNameLabel.Text = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(21076);
			noButton.DialogResult = DialogResult.No;
			noButton.Location = new Point(272, 75);
			noButton.Name = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(20394);
			noButton.Size = new Size(100, 23);
			noButton.TabIndex = 17;
			noButton.Text = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(21106);
			noButton.UseVisualStyleBackColor = true;
			yesButton.DialogResult = DialogResult.Yes;
			yesButton.Location = new Point(158, 76);
			yesButton.Name = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(21138);
			yesButton.Size = new Size(100, 23);
			yesButton.TabIndex = 16;
			yesButton.Text = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(21156);
			yesButton.UseVisualStyleBackColor = true;
			AutoScaleDimensions = new SizeF(6f, 13f);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(384, 111);
			Controls.Add(noButton);
			Controls.Add(yesButton);
			Controls.Add(corridorNameLabel);
			Controls.Add(descriptionLabel);
			Name = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(21184);
			ShowIcon = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(21228);
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
