/*
 * Shows a modal options dialog for the sheet generator command inside AutoCAD. The constructor
 * fills the autoplace box from its argument and the two metadata boxes from the shared
 * UserSettings instance, then hides the project group and clears both metadata boxes. OK writes
 * the two metadata boxes back to UserSettings and closes with DialogResult.OK. The caller reads
 * Autoplace from the closed form, since this form does not store it.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.EditorInput;

namespace TELBEZO.CIM.SheetGenerator
{
	internal class OptionsForm : Form
	{
		#region === Variale Declarations ==================================================================================================

		private IContainer components;
		private CheckBox ehnCheckBox_Autoplace;
		private Button Ok_Button;
		private Button Cancel_Button;
		private CheckBox ckbSheetGeneratorObjectsOnly;
		private GroupBox grpSheetGeneratorProjects;
		private GroupBox grpSheetGeneratorMetadata;
		private CheckBox chkEnforceSheetGeneratorObjectsOwnership;
		private Label label2;
		private Label label1;

		#endregion
		#region === Constructors ==========================================================================================================

		internal OptionsForm(bool Autoplace)
		{
			// InitializeComponent must run first because it creates every control that the lines
			// below assign.
			InitializeComponent();

			try
			{
				//--- Default settings ---------------------------------------------------------------------
				ehnCheckBox_Autoplace.Checked = Autoplace;

				//--- Sheet metadata -----------------------------------------------------------------------
				ckbSheetGeneratorObjectsOnly.Checked = UserSettings.GetInstance().SheetGeneratorObjectsOnly;
				chkEnforceSheetGeneratorObjectsOwnership.Checked = UserSettings.GetInstance().EnforceSheetGeneratorObjectsOwnership;

				//--- Project management ----+-------------------------------------------------------+-------
				grpSheetGeneratorProjects.Visible = false;
				// If the first box was checked, clearing it raises
				// SheetObjectsOnly_CheckedChanged, which disables and clears the ownership box.
				// When both settings are true, both boxes end false.
				ckbSheetGeneratorObjectsOnly.Checked = false;
				chkEnforceSheetGeneratorObjectsOwnership.Checked = false;

				// Shrinks the dialog to its 500 by 220 minimum to close the space left by the
				// hidden group, and the bottom-anchored buttons move up with it.
				Size = MinimumSize;
			}
			catch
			{}
		}

		#endregion
		#region === Properties =============================================================================================================

		internal bool Autoplace
		{
			get { return ehnCheckBox_Autoplace.Checked; }
		}

		#endregion
		#region === Events/Delegates ======================================================================================================

		/// <summary>
		/// The designer gives this button DialogResult.Cancel and makes it the form's CancelButton,
		/// so pressing Escape also closes the form as Cancel.
		/// </summary>
		private void Cancel_Button_Click(object Sender, EventArgs EventArgs)
		{
			try
			{
				Close();
			}
			catch (Exception ex)
			{
				Common.ShowException(ex, "Error - Cancel_Button_Click", this);
			}
		}

		private void Ok_Button_Click(object Sender, EventArgs EventArgs)
		{
			try
			{
				UserSettings.GetInstance().SheetGeneratorObjectsOnly		   = ckbSheetGeneratorObjectsOnly.Checked;
				UserSettings.GetInstance().EnforceSheetGeneratorObjectsOwnership = chkEnforceSheetGeneratorObjectsOwnership.Checked;

				DialogResult = DialogResult.OK;
				Close();
			}
			catch (Exception ex)
			{
				Common.ShowException(ex, "Error - Ok_Button_Click", this);
			}
		}

		private void SheetObjectsOnly_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				chkEnforceSheetGeneratorObjectsOwnership.Enabled    = ckbSheetGeneratorObjectsOnly.Checked;
				// The ownership box stays checked only while it is enabled, so checking the first
				// box again leaves it unchecked.
				chkEnforceSheetGeneratorObjectsOwnership.Checked    = chkEnforceSheetGeneratorObjectsOwnership.Checked  && chkEnforceSheetGeneratorObjectsOwnership.Enabled;
			}
			catch(Exception)
			{}
		}

		protected override void Dispose(bool Disposing)
		{
			if (Disposing && components != null)
			{
				components.Dispose();
			}

			base.Dispose(Disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(OptionsForm));
			ehnCheckBox_Autoplace = new CheckBox();
			Ok_Button = new Button();
			Cancel_Button = new Button();
			ckbSheetGeneratorObjectsOnly = new CheckBox();
			grpSheetGeneratorProjects = new GroupBox();
			this.label1 = new Label();
			this.label2 = new Label();
			chkEnforceSheetGeneratorObjectsOwnership = new CheckBox();
			grpSheetGeneratorMetadata = new GroupBox();
			grpSheetGeneratorProjects.SuspendLayout();
			grpSheetGeneratorMetadata.SuspendLayout();
			SuspendLayout();
			ehnCheckBox_Autoplace.AutoSize = true;
			ehnCheckBox_Autoplace.Checked = true;
			ehnCheckBox_Autoplace.CheckState = CheckState.Checked;
			ehnCheckBox_Autoplace.Location = new System.Drawing.Point(13, 24);
			ehnCheckBox_Autoplace.Name = "ehnCheckBox_Autoplace";
			ehnCheckBox_Autoplace.Size = new System.Drawing.Size(245, 17);
			ehnCheckBox_Autoplace.TabIndex = 0;
			ehnCheckBox_Autoplace.Text = "0";
			ehnCheckBox_Autoplace.UseVisualStyleBackColor = true;
			Ok_Button.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			Ok_Button.Location = new System.Drawing.Point(316, 293);
			Ok_Button.Name = "Ok_Button";
			Ok_Button.Size = new System.Drawing.Size(75, 23);
			Ok_Button.TabIndex = 1;
			Ok_Button.Text = "OK";
			Ok_Button.UseVisualStyleBackColor = true;
			Ok_Button.Click += Ok_Button_Click;
			Cancel_Button.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			Cancel_Button.DialogResult = DialogResult.Cancel;
			Cancel_Button.Location = new System.Drawing.Point(397, 293);
			Cancel_Button.Name = "Cancel_Button";
			Cancel_Button.Size = new System.Drawing.Size(75, 23);
			Cancel_Button.TabIndex = 2;
			Cancel_Button.Text = "Cancel";
			Cancel_Button.UseVisualStyleBackColor = true;
			Cancel_Button.Click += Cancel_Button_Click;
			ckbSheetGeneratorObjectsOnly.AutoSize = true;
			ckbSheetGeneratorObjectsOnly.Checked = true;
			ckbSheetGeneratorObjectsOnly.CheckState = CheckState.Checked;
			ckbSheetGeneratorObjectsOnly.Location = new System.Drawing.Point(13, 23);
			ckbSheetGeneratorObjectsOnly.Name = "ckbSheetGeneratorObjectsOnly";
			ckbSheetGeneratorObjectsOnly.Size = new System.Drawing.Size(342, 17);
			ckbSheetGeneratorObjectsOnly.TabIndex = 0;
			ckbSheetGeneratorObjectsOnly.Text = "Use only metadata from SheetGenerator Toolset objects";
			ckbSheetGeneratorObjectsOnly.UseVisualStyleBackColor = true;
			ckbSheetGeneratorObjectsOnly.CheckedChanged += new EventHandler(SheetObjectsOnly_CheckedChanged);
			grpSheetGeneratorProjects.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			grpSheetGeneratorProjects.Controls.Add(label2);
			grpSheetGeneratorProjects.Controls.Add(this.label1);
			grpSheetGeneratorProjects.Controls.Add(chkEnforceSheetGeneratorObjectsOwnership);
			grpSheetGeneratorProjects.Controls.Add(ckbSheetGeneratorObjectsOnly);
			grpSheetGeneratorProjects.Location = new System.Drawing.Point(13, 71);
			grpSheetGeneratorProjects.Name = "grpSheetGeneratorProjects";
			grpSheetGeneratorProjects.Size = new System.Drawing.Size(459, 212);
			grpSheetGeneratorProjects.TabIndex = 0;
			grpSheetGeneratorProjects.TabStop = false;
			grpSheetGeneratorProjects.Text = "Project management";
			this.label2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.label2.Location = new System.Drawing.Point(84, 123);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(369, 86);
			this.label2.TabIndex = 1;
			this.label2.Text = resources.GetString("label2.Text");
			this.label1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.label1.Location = new System.Drawing.Point(32, 46);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(421, 56);
			this.label1.TabIndex = 1;
			this.label1.Text = resources.GetString("label1.Text");
			chkEnforceSheetGeneratorObjectsOwnership.AutoSize = true;
			chkEnforceSheetGeneratorObjectsOwnership.Checked = true;
			chkEnforceSheetGeneratorObjectsOwnership.CheckState = CheckState.Checked;
			chkEnforceSheetGeneratorObjectsOwnership.Location = new System.Drawing.Point(66, 103);
			chkEnforceSheetGeneratorObjectsOwnership.Name = "chkEnforceSheetGeneratorObjectsOwnership";
			chkEnforceSheetGeneratorObjectsOwnership.Size = new System.Drawing.Size(244, 17);
			chkEnforceSheetGeneratorObjectsOwnership.TabIndex = 1;
			chkEnforceSheetGeneratorObjectsOwnership.Text = "Only allow specific Location to modify Metadata";
			chkEnforceSheetGeneratorObjectsOwnership.UseVisualStyleBackColor = true;
			grpSheetGeneratorMetadata.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			grpSheetGeneratorMetadata.Controls.Add(ehnCheckBox_Autoplace);
			grpSheetGeneratorMetadata.Location = new System.Drawing.Point(13, 12);
			grpSheetGeneratorMetadata.Name = "grpSheetGeneratorMetadata";
			grpSheetGeneratorMetadata.Size = new System.Drawing.Size(459, 53);
			grpSheetGeneratorMetadata.TabIndex = 1;
			grpSheetGeneratorMetadata.TabStop = false;
			grpSheetGeneratorMetadata.Text = "Default settings";
			AcceptButton = Ok_Button;
			AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			AutoScaleMode = AutoScaleMode.Font;
			CancelButton = Cancel_Button;
			ClientSize = new System.Drawing.Size(484, 328);
			Controls.Add(grpSheetGeneratorMetadata);
			Controls.Add(grpSheetGeneratorProjects);
			Controls.Add(Cancel_Button);
			Controls.Add(Ok_Button);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
			MaximizeBox = false;
			MinimizeBox = false;
			MinimumSize = new System.Drawing.Size(500, 220);
			Name = "OptionsForm";
			StartPosition = FormStartPosition.CenterParent;
			Text = "Sheet Generator Utility";
			grpSheetGeneratorProjects.ResumeLayout(false);
			grpSheetGeneratorProjects.PerformLayout();
			grpSheetGeneratorMetadata.ResumeLayout(false);
			grpSheetGeneratorMetadata.PerformLayout();
			ResumeLayout(false);
		}

		#endregion
	}
}
