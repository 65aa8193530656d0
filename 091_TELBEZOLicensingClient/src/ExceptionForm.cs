/*
 * Builds an error dialog for an exception and the system around it. Every constructor passes into
 * Initialize, which fills a short message box and a hidden detail text box, then collapses the
 * form through UpdateDetailLayout. The detail button toggles the panel and calls that layout
 * method again, and the copy button puts both texts on the clipboard. Each event handler swallows
 * any exception it raises.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace TELBEZO.Licensing.Client
{
	internal class ExceptionForm : Form
	{
		private System.ComponentModel.IContainer components;
		public TextBox messageTextBox;
		private ToolTip toolTip;
		public Button okButton;
		public Button copyButton;
		public Label instructionLabel;
		private Panel detailPanel;
		public Label exceptionsLabel;
		public TextBox detailTextBox;
		private Button detailButton;

		/// <summary>
		/// Only the exception is required; the module name, assembly and the three detail strings
		/// go on as null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal ExceptionForm(System.Exception exception)
		{
			this.Initialize(null, exception, null, null, null, null);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal ExceptionForm(System.Exception exception, string moduleName)
		{
			this.Initialize(moduleName, exception, null, null, null, null);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal ExceptionForm(System.Exception exception, string moduleName, Assembly assembly, string detail1, string detail2, string detail3)
		{
			this.Initialize(moduleName, exception, assembly, detail1, detail2, detail3);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void Initialize(string moduleName, System.Exception exception, Assembly assembly, string detail1, string detail2, string detail3)
		{
			// A null exception throws before InitializeComponent runs, so no controls are created.
			bool flag = exception == null;
			if (flag)
			{
				throw new ArgumentNullException("e");
			}
			this.InitializeComponent();
			this.DialogResult = DialogResult.OK;
			this.messageTextBox.Text = exception.Message;
			SystemInformation systemInformation = new SystemInformation();
			System.Exception innerException = exception.InnerException;
			bool flag2 = innerException == null;
			if (flag2)
			{
				this.detailTextBox.Text = string.Empty;
			}
			else
			{
				// The detail text is built in this order: inner message, outer stack trace, inner
				// stack trace, then three line breaks and the FormatSystemInformation text.
				// Without an inner exception it starts directly with the outer stack trace.
				this.detailTextBox.Text = "Inner Exception:" + innerException.Message + Environment.NewLine + Environment.NewLine;
			}
			TextBox textBox = this.detailTextBox;
			textBox.Text += exception.StackTrace;
			bool flag3 = innerException != null;
			if (flag3)
			{
				TextBox textBox2 = this.detailTextBox;
				textBox2.Text = string.Concat(new string[]
				{
					textBox2.Text,
					Environment.NewLine,
					Environment.NewLine,
					"Inner Exception stack trace...",
					Environment.NewLine,
					innerException.StackTrace
				});
			}
			TextBox textBox3 = this.detailTextBox;
			textBox3.Text = string.Concat(new string[]
			{
				textBox3.Text,
				Environment.NewLine,
				Environment.NewLine,
				Environment.NewLine,
				systemInformation.FormatSystemInformation(moduleName, assembly, detail1, detail2, detail3)
			});
			// A name that is null, empty or only spaces, such as "  ", gets the generic
			// instruction. Any other name is quoted into the sentence.
			bool flag4 = string.IsNullOrEmpty(moduleName) || string.IsNullOrEmpty(moduleName.Trim());
			if (flag4)
			{
				this.instructionLabel.Text = "Please visit http://www.vendor-support.example/#tech-support and create a support ticket so that we may correct this problem.";
			}
			else
			{
				this.instructionLabel.Text = string.Format("An error has occurred in \"{0}\".  Please visit http://www.vendor-support.example/#tech-support and create a support ticket so that we may correct this problem.", new object[]
				{
					moduleName
				});
			}
			// The designer leaves detailPanel hidden, so the form opens in its collapsed 205-pixel
			// layout.
			this.UpdateDetailLayout();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UpdateDetailLayout()
		{
			try
			{
				bool flag = this.detailPanel.Visible;
				if (flag)
				{
					// The panel is stretched down to 5 pixels above the OK button. That button is
					// anchored to the bottom, so its Top already reflects the new form height.
					base.Height = 428;
					this.detailButton.Text = "&Hide Detail <<";
					this.detailPanel.Height = this.okButton.Top - this.detailPanel.Top - 5;
				}
				else
				{
					// With the panel hidden, the detail button moves level with OK and the message
					// box grows down into the freed space.
					base.Height = 205;
					this.detailButton.Text = "&Show Detail >>";
					this.detailButton.Top = this.okButton.Top;
					this.messageTextBox.Height = this.okButton.Top - this.messageTextBox.Top - 5;
				}
				// Focus returns to OK after every toggle, so Enter still closes the dialog.
				this.okButton.Focus();
			}
			catch
			{
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OkButton_Click(object sender, EventArgs e)
		{
			try
			{
				this.DialogResult = DialogResult.OK;
				base.Close();
			}
			catch
			{
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CopyButton_Click(object sender, EventArgs e)
		{
			try
			{
				// Copies the message, a blank line, then the whole detail text including the
				// system information. If SetText throws, the confirmation box is skipped.
				Clipboard.SetText(this.messageTextBox.Text + Environment.NewLine + Environment.NewLine + this.detailTextBox.Text);
				MessageBox.Show("The exception information has been copied to the clipboard.", "Exception Copy", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
			catch
			{
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DetailButton_Click(object sender, EventArgs e)
		{
			try
			{
				this.detailPanel.Visible = !this.detailPanel.Visible;
				this.UpdateDetailLayout();
			}
			catch
			{
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ExceptionForm_Shown(object sender, EventArgs e)
		{
			try
			{
				Cursor.Current = Cursors.Default;
				Cursor.Show();
			}
			catch
			{
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			// components owns the tooltip and is disposed only on an explicit dispose.
			bool flag = disposing && this.components != null;
			if (flag)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// okButton is both AcceptButton and CancelButton, so Enter and Esc both close the form.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(ExceptionForm));
			this.messageTextBox = new TextBox();
			this.okButton = new Button();
			this.copyButton = new Button();
			this.toolTip = new ToolTip(this.components);
			this.instructionLabel = new Label();
			this.detailPanel = new Panel();
			this.exceptionsLabel = new Label();
			this.detailTextBox = new TextBox();
			this.detailButton = new Button();
			this.detailPanel.SuspendLayout();
			base.SuspendLayout();
			this.messageTextBox.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right));
			this.messageTextBox.BackColor = SystemColors.Window;
			this.messageTextBox.Location = new Point(12, 30);
			this.messageTextBox.Multiline = true;
			this.messageTextBox.Name = "messageTextBox";
			this.messageTextBox.ReadOnly = true;
			this.messageTextBox.ScrollBars = ScrollBars.Both;
			this.messageTextBox.Size = new Size(448, 93);
			this.messageTextBox.TabIndex = 3;
			this.okButton.Anchor = AnchorStyles.Bottom;
			this.okButton.DialogResult = DialogResult.Cancel;
			this.okButton.Location = new Point(200, 368);
			this.okButton.Name = "okButton";
			this.okButton.Size = new Size(75, 23);
			this.okButton.TabIndex = 0;
			this.okButton.Text = "&OK";
			this.okButton.UseVisualStyleBackColor = true;
			this.okButton.Click += new EventHandler(this.OkButton_Click);
			this.copyButton.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right));
			this.copyButton.FlatAppearance.BorderSize = 0;
			this.copyButton.FlatStyle = FlatStyle.Flat;
			this.copyButton.Image = (Image)componentResourceManager.GetObject("BPPKBFHFDCAFBCLFGHBKEKJPABDCOONEDMJB");
			this.copyButton.Location = new Point(428, 368);
			this.copyButton.Name = "copyButton";
			this.copyButton.Size = new Size(32, 23);
			this.copyButton.TabIndex = 2;
			this.toolTip.SetToolTip(this.copyButton, "Copy the exception detail to the clipboard.");
			this.copyButton.UseVisualStyleBackColor = true;
			this.copyButton.Click += new EventHandler(this.CopyButton_Click);
			this.instructionLabel.AutoSize = true;
			this.instructionLabel.Location = new Point(12, 9);
			this.instructionLabel.Name = "instructionLabel";
			this.instructionLabel.Size = new Size(218, 13);
			this.instructionLabel.TabIndex = 5;
			this.instructionLabel.Text = "Please contact your developer to address this error.";
			this.detailPanel.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right));
			this.detailPanel.Controls.Add(this.exceptionsLabel);
			this.detailPanel.Controls.Add(this.detailTextBox);
			this.detailPanel.Location = new Point(15, 159);
			this.detailPanel.Name = "detailPanel";
			this.detailPanel.Size = new Size(448, 204);
			this.detailPanel.TabIndex = 6;
			this.detailPanel.Visible = false;
			this.exceptionsLabel.AutoSize = true;
			this.exceptionsLabel.Location = new Point(5, 4);
			this.exceptionsLabel.Name = "exceptionsLabel";
			this.exceptionsLabel.Size = new Size(65, 13);
			this.exceptionsLabel.TabIndex = 7;
			this.exceptionsLabel.Text = "Exceptions:";
			this.detailTextBox.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right));
			this.detailTextBox.BackColor = SystemColors.Window;
			this.detailTextBox.Location = new Point(3, 23);
			this.detailTextBox.Multiline = true;
			this.detailTextBox.Name = "detailTextBox";
			this.detailTextBox.ReadOnly = true;
			this.detailTextBox.ScrollBars = ScrollBars.Both;
			this.detailTextBox.Size = new Size(441, 178);
			this.detailTextBox.TabIndex = 6;
			
			this.detailButton.Location = new Point(12, 129);
			this.detailButton.Name = "detailButton";
			this.detailButton.Size = new Size(93, 23);
			this.detailButton.TabIndex = 8;
			this.detailButton.Text = "&Show Detail >>";
			this.detailButton.UseVisualStyleBackColor = true;
			this.detailButton.Click += new EventHandler(this.DetailButton_Click);
			this.AcceptButton = this.okButton;
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.okButton;
			base.ClientSize = new Size(472, 396);
			base.Controls.Add(this.detailButton);
			base.Controls.Add(this.detailPanel);
			base.Controls.Add(this.instructionLabel);
			base.Controls.Add(this.copyButton);
			base.Controls.Add(this.okButton);
			base.Controls.Add(this.messageTextBox);
			this.FormBorderStyle = FormBorderStyle.Fixed3D;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ExceptionForm";
			this.ShowIcon = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Exception Notification";
			base.Shown += new EventHandler(this.ExceptionForm_Shown);
			this.detailPanel.ResumeLayout(false);
			this.detailPanel.PerformLayout();
			base.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
