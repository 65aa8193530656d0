/*
 * Dialog shown when a local file name already exists, letting the user choose between overwriting
 * it and using a timestamped name. The radio buttons are public so code holding the form can read
 * which one was chosen. DialogResult starts as Cancel, so closing the window any way other than OK
 * counts as a cancel.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace TELBEZO.Revit.Configuration
{
	public class frmLocalFileConflict : Form
	{
		private IContainer components;

		private Label lblMessage;

		private Button btnCancel;

		private Button btnOK;

		public RadioButton rbtOverwriteExistingFile;

		public RadioButton rbtAppendTimestamp;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public frmLocalFileConflict(string newLocalFileName)
		{
			InitializeComponent();
			DialogResult = DialogResult.Cancel;
			// The constructor text replaces the designer placeholder, because InitializeComponent
			// runs first.
			string text = string.Format("A local file already exists at the following location:\n    {0}", newLocalFileName);
			lblMessage.Text = text;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btnOK_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.OK;
			Close();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btnCancel_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void frmLocalFileConflict_Shown(object sender, EventArgs e)
		{
			// Focusing OK lets Enter accept the preselected choice, which is overwrite, as checked
			// in InitializeComponent.
			btnOK.Focus();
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
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(frmLocalFileConflict));
			lblMessage = new Label();
			rbtOverwriteExistingFile = new RadioButton();
			rbtAppendTimestamp = new RadioButton();
			btnCancel = new Button();
			btnOK = new Button();
			SuspendLayout();
			lblMessage.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			lblMessage.Location = new Point(13, 13);
			lblMessage.Name = "lblMessage";
			lblMessage.Size = new Size(375, 68);
			lblMessage.TabIndex = 2;
			lblMessage.Text = "A file with this name already exists at the following location:\n\n    C:\\Temp\\TheLocalName.rvt";
			rbtOverwriteExistingFile.AutoSize = true;
			rbtOverwriteExistingFile.Checked = true;
			rbtOverwriteExistingFile.Location = new Point(16, 84);
			rbtOverwriteExistingFile.Name = "rbtOverwriteExistingFile";
			rbtOverwriteExistingFile.Size = new Size(124, 17);
			rbtOverwriteExistingFile.TabIndex = 3;
			rbtOverwriteExistingFile.TabStop = true;
			rbtOverwriteExistingFile.Text = "Overwrite existing file";
			rbtOverwriteExistingFile.UseVisualStyleBackColor = true;
			rbtAppendTimestamp.AutoSize = true;
			rbtAppendTimestamp.Location = new Point(16, 117);
			rbtAppendTimestamp.Name = "rbtAppendTimestamp";
			rbtAppendTimestamp.Size = new Size(204, 17);
			rbtAppendTimestamp.TabIndex = 4;
			rbtAppendTimestamp.Text = "Name the new file with a timestamp";
			rbtAppendTimestamp.UseVisualStyleBackColor = true;
			btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			btnCancel.Location = new Point(312, 158);
			btnCancel.Name = "btnCancel";
			btnCancel.Size = new Size(75, 23);
			btnCancel.TabIndex = 1;
			btnCancel.Text = "Cancel";
			btnCancel.UseVisualStyleBackColor = true;
			btnCancel.Click += btnCancel_Click;
			btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			btnOK.Location = new Point(231, 158);
			btnOK.Name = "btnOK";
			btnOK.Size = new Size(75, 23);
			btnOK.TabIndex = 0;
			btnOK.Text = "OK";
			btnOK.UseVisualStyleBackColor = true;
			btnOK.Click += btnOK_Click;
			AutoScaleDimensions = new SizeF(6f, 13f);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(400, 193);
			Controls.Add(btnCancel);
			Controls.Add(btnOK);
			Controls.Add(rbtAppendTimestamp);
			Controls.Add(rbtOverwriteExistingFile);
			Controls.Add(lblMessage);
			FormBorderStyle = FormBorderStyle.FixedSingle;
			Icon = (Icon)componentResourceManager.GetObject("$this.Icon");
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "frmLocalFileConflict";
			StartPosition = FormStartPosition.CenterParent;
			Text = "Local File Naming Conflict";
			Shown += frmLocalFileConflict_Shown;
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
