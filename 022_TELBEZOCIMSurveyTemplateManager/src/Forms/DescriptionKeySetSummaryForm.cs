/*
 * Shows counts of new, modified, deleted and unchanged codes under a caption, then lets the user
 * confirm or dismiss. Confirming stores a command in the shared Common.SelectedCommand before
 * closing. Cancelling only closes and leaves that value as it was.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using TELBEZO.Analytics.Shared;
using Infragistics.Win.UltraWinGrid;

namespace TELBEZO.CIM.SurveyTemplateManager.Forms
{
	public class DescriptionKeySetSummaryForm : Form
	{
		private IContainer components = null;
		private Label lbl_CreatEditEntity;
		private Panel panel1;
		private Label lbl_UnchangedCodesTitle;
		private Label lbl_DeletedCodesTitle;
		private Label lbl_ModifiedCodesTitle;
		private Label lbl_NewCodesTitle;
		private Button btn_okay;
		private Button btn_Cancel;
		private Label lbl_UnchangedCodes;
		private Label lbl_DeletedCodes;
		private Label lbl_ModifiedCodes;
		private Label lbl_NewCodes;

		/// <summary>
		/// Omitted counts default to 0 and display as "0".
		/// </summary>
		public DescriptionKeySetSummaryForm(string creatEditEntity, int newCodes, int modifiedCodes = 0, int deletedCodes = 0, int unchangedCodes = 0)
		{
			InitializeComponent();
			
			lbl_CreatEditEntity.Text = creatEditEntity;
			
			lbl_NewCodes.Text = newCodes.ToString();
			lbl_ModifiedCodes.Text = modifiedCodes.ToString();
			lbl_DeletedCodes.Text = deletedCodes.ToString();
			lbl_UnchangedCodes.Text = unchangedCodes.ToString();
			
		}
		
		void Btn_okayClick(object sender, EventArgs e)
		{
			try {
			// No DialogResult is set, so the confirm choice is visible only through
			// Common.SelectedCommand.
			Common.SelectedCommand = TELBEZO.CIM.SurveyTemplateManager.Classes.UserCommand.ConfirmDescriptionKeySetChanges;
			this.Close();
			} catch (Exception ex) {
				// A failure is passed to Common.ShowException with a looked-up message and this
				// form.
				Common.ShowException(ex,
				                       StringResources.StringLookup.GetString(16026), this);
			}
		}
		
		void Btn_CancelClick(object sender, EventArgs e)
		{
			try {
			this.Close();
			} catch (Exception ex) {
				Common.ShowException(ex,
				                       StringResources.StringLookup.GetString(16126), this);
			}
		}

		/// <summary>
		/// Disposes the designer container only on explicit disposal, then lets the base form clean
		/// up.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Value labels sit at x=170 beside their titles and start empty with AutoSize. The
		/// constructor sets their text, so it must run this first.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(DescriptionKeySetSummaryForm));
			this.lbl_CreatEditEntity = new Label();
			this.panel1 = new Panel();
			this.lbl_UnchangedCodes = new Label();
			this.lbl_DeletedCodes = new Label();
			this.lbl_ModifiedCodes = new Label();
			this.lbl_NewCodes = new Label();
			this.lbl_UnchangedCodesTitle = new Label();
			this.lbl_DeletedCodesTitle = new Label();
			this.lbl_ModifiedCodesTitle = new Label();
			this.lbl_NewCodesTitle = new Label();
			this.btn_okay = new Button();
			this.btn_Cancel = new Button();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// lbl_CreatEditEntity
			// 
			this.lbl_CreatEditEntity.AutoSize = true;
			this.lbl_CreatEditEntity.Location = new Point(3, 9);
			this.lbl_CreatEditEntity.Name = StringResources.StringLookup.GetString(16210);
			this.lbl_CreatEditEntity.Size = new Size(50, 13);
			this.lbl_CreatEditEntity.TabIndex = 0;
			this.lbl_CreatEditEntity.Text = StringResources.StringLookup.GetString(16240);
			// 
			// panel1
			// 
			this.panel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.panel1.Controls.Add(this.lbl_UnchangedCodes);
			this.panel1.Controls.Add(this.lbl_DeletedCodes);
			this.panel1.Controls.Add(this.lbl_ModifiedCodes);
			this.panel1.Controls.Add(this.lbl_NewCodes);
			this.panel1.Controls.Add(this.lbl_UnchangedCodesTitle);
			this.panel1.Controls.Add(this.lbl_DeletedCodesTitle);
			this.panel1.Controls.Add(this.lbl_ModifiedCodesTitle);
			this.panel1.Controls.Add(this.lbl_NewCodesTitle);
			this.panel1.Location = new Point(3, 29);
			this.panel1.MinimumSize = new Size(362, 104);
			this.panel1.Name = StringResources.StringLookup.GetString(16258);
			this.panel1.Size = new Size(362, 104);
			this.panel1.TabIndex = 1;
			// 
			// lbl_UnchangedCodes
			// 
			this.lbl_UnchangedCodes.AutoSize = true;
			this.lbl_UnchangedCodes.Location = new Point(170, 80);
			this.lbl_UnchangedCodes.Name = StringResources.StringLookup.GetString(16274);
			this.lbl_UnchangedCodes.Size = new Size(0, 13);
			this.lbl_UnchangedCodes.TabIndex = 7;
			// 
			// lbl_DeletedCodes
			// 
			this.lbl_DeletedCodes.AutoSize = true;
			this.lbl_DeletedCodes.Location = new Point(170, 57);
			this.lbl_DeletedCodes.Name = StringResources.StringLookup.GetString(16312);
			this.lbl_DeletedCodes.Size = new Size(0, 13);
			this.lbl_DeletedCodes.TabIndex = 6;
			// 
			// lbl_ModifiedCodes
			// 
			this.lbl_ModifiedCodes.AutoSize = true;
			this.lbl_ModifiedCodes.Location = new Point(170, 33);
			this.lbl_ModifiedCodes.Name = StringResources.StringLookup.GetString(16346);
			this.lbl_ModifiedCodes.Size = new Size(0, 13);
			this.lbl_ModifiedCodes.TabIndex = 5;
			// 
			// lbl_NewCodes
			// 
			this.lbl_NewCodes.AutoSize = true;
			this.lbl_NewCodes.Location = new Point(170, 9);
			this.lbl_NewCodes.Name = StringResources.StringLookup.GetString(16380);
			this.lbl_NewCodes.Size = new Size(0, 13);
			this.lbl_NewCodes.TabIndex = 4;
			// 
			// lbl_UnchangedCodesTitle
			// 
			this.lbl_UnchangedCodesTitle.AutoSize = true;
			this.lbl_UnchangedCodesTitle.Location = new Point(0, 80);
			this.lbl_UnchangedCodesTitle.Name = StringResources.StringLookup.GetString(15170);
			this.lbl_UnchangedCodesTitle.Size = new Size(126, 13);
			this.lbl_UnchangedCodesTitle.TabIndex = 3;
			this.lbl_UnchangedCodesTitle.Text = StringResources.StringLookup.GetString(16406);
			// 
			// lbl_DeletedCodesTitle
			// 
			this.lbl_DeletedCodesTitle.AutoSize = true;
			this.lbl_DeletedCodesTitle.Location = new Point(0, 57);
			this.lbl_DeletedCodesTitle.Name = StringResources.StringLookup.GetString(15154);
			this.lbl_DeletedCodesTitle.Size = new Size(107, 13);
			this.lbl_DeletedCodesTitle.TabIndex = 2;
			this.lbl_DeletedCodesTitle.Text = StringResources.StringLookup.GetString(16454);
			// 
			// lbl_ModifiedCodesTitle
			// 
			this.lbl_ModifiedCodesTitle.AutoSize = true;
			this.lbl_ModifiedCodesTitle.Location = new Point(0, 33);
			this.lbl_ModifiedCodesTitle.Name = StringResources.StringLookup.GetString(16498);
			this.lbl_ModifiedCodesTitle.Size = new Size(113, 13);
			this.lbl_ModifiedCodesTitle.TabIndex = 1;
			this.lbl_ModifiedCodesTitle.Text = StringResources.StringLookup.GetString(16514);
			// 
			// lbl_NewCodesTitle
			// 
			this.lbl_NewCodesTitle.AutoSize = true;
			this.lbl_NewCodesTitle.Location = new Point(0, 9);
			this.lbl_NewCodesTitle.Name = StringResources.StringLookup.GetString(9410);
			this.lbl_NewCodesTitle.Size = new Size(92, 13);
			this.lbl_NewCodesTitle.TabIndex = 0;
			this.lbl_NewCodesTitle.Text = StringResources.StringLookup.GetString(16558);
			// 
			// btn_okay
			// 
			this.btn_okay.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.btn_okay.Location = new Point(209, 138);
			this.btn_okay.Name = StringResources.StringLookup.GetString(16594);
			this.btn_okay.Size = new Size(75, 23);
			this.btn_okay.TabIndex = 2;
			this.btn_okay.Text = StringResources.StringLookup.GetString(14922);
			this.btn_okay.UseVisualStyleBackColor = true;
			this.btn_okay.Click += new EventHandler(this.Btn_okayClick);
			// 
			// btn_Cancel
			// 
			this.btn_Cancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.btn_Cancel.Location = new Point(290, 138);
			this.btn_Cancel.Name = StringResources.StringLookup.GetString(9880);
			this.btn_Cancel.Size = new Size(75, 23);
			this.btn_Cancel.TabIndex = 3;
			this.btn_Cancel.Text = StringResources.StringLookup.GetString(9902);
			this.btn_Cancel.UseVisualStyleBackColor = true;
			this.btn_Cancel.Click += new EventHandler(this.Btn_CancelClick);
			// 
			// DescriptionKeySetSummaryForm
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(368, 165);
			this.Controls.Add(this.btn_Cancel);
			this.Controls.Add(this.btn_okay);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.lbl_CreatEditEntity);
			this.Icon = (Icon)resources.GetObject(StringResources.StringLookup.GetString(10434));
			this.MinimumSize = new Size(384, 204);
			this.Name = StringResources.StringLookup.GetString(16618);
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = StringResources.StringLookup.GetString(16678);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
