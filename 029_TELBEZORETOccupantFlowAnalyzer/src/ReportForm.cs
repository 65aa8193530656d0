/*
 * Shows a report of analysed target elements from a Revit document. The constructor fills a grid
 * with one row per target, giving its occupant load, egress capacity and travel path length. It
 * also shows the summed totals, a message, and the error and warning counts from OFA.
 * Double-clicking a row shows and selects that element in the active document. Export writes the
 * header and rows to a text file, and the issues button hands off to OFA.
 */
using Autodesk.Revit.DB;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace TELBEZO.RET.OccupantFlowAnalyzer
{
	public class ReportForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private DataGridView targetsGrid;
		private Button okButton;
		private Label totalLoadCaptionLabel;
		private Label totalCapacityCaptionLabel;
		private Label totalLoadLabel;
		private Label totalCapacityLabel;
		private Label messageLabel;
		private Button exportButton;
		private DataGridViewTextBoxColumn elementColumn;
		private DataGridViewTextBoxColumn loadColumn;
		private DataGridViewTextBoxColumn capacityColumn;
		private DataGridViewTextBoxColumn distanceColumn;
		private Label errorsCaptionLabel;
		private Button issuesButton;
		private Label warningsCaptionLabel;
		private Label errorCountLabel;
		private Label warningCountLabel;

		internal ReportForm(Document document, List<TargetElement> targets, string shortMessage)
		{
			InitializeComponent();
			targetsGrid.Rows.Clear();
			// Totals add the unrounded values and are rounded only once at the end, so they can
			// differ from the sum of the shown rows. For example, loads 1.004 and 2.004 show as 1
			// and 2 but total 3.01.
			double totalLoad = 0.0;
			double totalCapacity = 0.0;
			foreach (TargetElement target in targets)
			{
				totalLoad += target.GetOccupantLoad();
				totalCapacity += target.GetEgressCapacity();
				// The first cell stores the TargetElement object itself, which the double-click
				// handler reads back. The length is formatted with the document's own length
				// units.
				targetsGrid.Rows.Add(target, Math.Round(target.GetOccupantLoad(), 2), Math.Round(target.GetEgressCapacity(), 2), UnitFormatUtils.Format(document.GetUnits(), SpecTypeId.Length, target.GetTravelPath().GetLength(), false));
			}
			totalLoadLabel.Text = Math.Round(totalLoad, 2).ToString();
			totalCapacityLabel.Text = Math.Round(totalCapacity, 2).ToString();
			messageLabel.Text = shortMessage;
			errorCountLabel.Text = OFA.GetErrorCount().ToString();
			warningCountLabel.Text = OFA.GetWarningCount().ToString();
			// The button is hidden when both counts are zero.
			issuesButton.Visible = OFA.GetErrorCount() + OFA.GetWarningCount() > 0;
		}

		private void targetsGrid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			try
			{
				// Acts only when exactly one row is selected; FullRowSelect makes the
				// double-clicked row the selection.
				if (targetsGrid.SelectedRows.Count != 1)
				{
					return;
				}
				// Rows whose element cell does not hold a TargetElement are ignored.
				if (targetsGrid.SelectedRows[0].Cells[elementColumn.Name].Value is TargetElement targetElement)
				{
					List<ElementId> value = new List<ElementId>
					{
						targetElement.GetElementId()
					};
					// Any exception from showing or selecting is swallowed, so the form stays
					// open.
					Common.GetCommandData().Application.ActiveUIDocument.ShowElements(value);
					Common.GetCommandData().Application.ActiveUIDocument.Selection.SetElementIds(value);
				}
			}
			catch
			{
			}
		}

		private void exportButton_Click(object sender, EventArgs e)
		{
			try
			{
				SaveFileDialog saveFileDialog = new SaveFileDialog
				{
					AddExtension = true,
					Filter = EncryptedStrings.Get(31988)
				};
				if (saveFileDialog.ShowDialog() != DialogResult.OK)
				{
					return;
				}
				string[] array = new string[1]
				{
					EncryptedStrings.Get(32038)
				};
				List<string> list = new List<string>();
				string text = string.Empty;
				// Columns are walked in collection order, not in any order the user has dragged
				// them into.
				foreach (DataGridViewColumn column in targetsGrid.Columns)
				{
					text = text + column.HeaderText + array[0];
				}
				list.Add(text.Substring(0, text.Length - 1));
				foreach (DataGridViewRow row in targetsGrid.Rows)
				{
					string text2 = string.Empty;
					foreach (DataGridViewColumn column2 in targetsGrid.Columns)
					{
						// Cells are read by column index, so each value lines up with its header.
						text2 = text2 + row.Cells[column2.Index].Value.ToString() + array[0];
					}
					list.Add(text2.Substring(0, text2.Length - 1));
				}
				// Any existing file at the chosen path is overwritten, and failures are reported
				// with this form as owner.
				System.IO.File.WriteAllLines(saveFileDialog.FileName, list);
			}
			catch (Exception ex)
			{
				Common.ShowError(ex, EncryptedStrings.Get(32044), this);
			}
		}

		private void issuesButton_Click(object sender, EventArgs e)
		{
			try
			{
				OFA.ShowIssues(this);
			}
			catch (Exception ex)
			{
				Common.ShowError(ex, EncryptedStrings.Get(32082), this);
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
		/// The OK button is both the accept and the cancel button, so Enter and Esc both close the
		/// form with OK.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportForm));
			targetsGrid = new System.Windows.Forms.DataGridView();
			elementColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			loadColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			capacityColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			distanceColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			okButton = new System.Windows.Forms.Button();
			totalLoadCaptionLabel = new System.Windows.Forms.Label();
			totalCapacityCaptionLabel = new System.Windows.Forms.Label();
			totalLoadLabel = new System.Windows.Forms.Label();
			totalCapacityLabel = new System.Windows.Forms.Label();
			messageLabel = new System.Windows.Forms.Label();
			exportButton = new System.Windows.Forms.Button();
			errorsCaptionLabel = new System.Windows.Forms.Label();
			issuesButton = new System.Windows.Forms.Button();
			warningsCaptionLabel = new System.Windows.Forms.Label();
			errorCountLabel = new System.Windows.Forms.Label();
			warningCountLabel = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)targetsGrid).BeginInit();
			SuspendLayout();
			targetsGrid.AllowUserToAddRows = false;
			targetsGrid.AllowUserToDeleteRows = false;
			targetsGrid.AllowUserToOrderColumns = true;
			targetsGrid.AllowUserToResizeRows = false;
			targetsGrid.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			targetsGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			targetsGrid.Columns.AddRange(elementColumn, loadColumn, capacityColumn, distanceColumn);
			targetsGrid.Location = new System.Drawing.Point(13, 13);
			targetsGrid.Name = EncryptedStrings.Get(32108);
			targetsGrid.RowHeadersVisible = false;
			targetsGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			targetsGrid.Size = new System.Drawing.Size(359, 271);
			targetsGrid.TabIndex = 0;
			targetsGrid.CellDoubleClick += targetsGrid_CellDoubleClick;
			elementColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			elementColumn.FillWeight = 70f;
			elementColumn.HeaderText = EncryptedStrings.Get(32130);
			elementColumn.Name = EncryptedStrings.Get(32146);
			elementColumn.ReadOnly = true;
			loadColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			loadColumn.FillWeight = 35f;
			loadColumn.HeaderText = EncryptedStrings.Get(32170);
			loadColumn.Name = EncryptedStrings.Get(32190);
			loadColumn.ReadOnly = true;
			capacityColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			capacityColumn.FillWeight = 35f;
			capacityColumn.HeaderText = EncryptedStrings.Get(32218);
			capacityColumn.Name = EncryptedStrings.Get(32230);
			capacityColumn.ReadOnly = true;
			distanceColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			distanceColumn.FillWeight = 50f;
			distanceColumn.HeaderText = EncryptedStrings.Get(32250);
			distanceColumn.Name = EncryptedStrings.Get(32282);
			distanceColumn.ReadOnly = true;
			okButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			okButton.Location = new System.Drawing.Point(290, 332);
			okButton.Name = EncryptedStrings.Get(32336);
			okButton.Size = new System.Drawing.Size(82, 32);
			okButton.TabIndex = 1;
			okButton.Text = EncryptedStrings.Get(14920);
			okButton.UseVisualStyleBackColor = true;
			totalLoadCaptionLabel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			totalLoadCaptionLabel.AutoSize = true;
			totalLoadCaptionLabel.Location = new System.Drawing.Point(13, 290);
			totalLoadCaptionLabel.Name = EncryptedStrings.Get(30286);
			totalLoadCaptionLabel.Size = new System.Drawing.Size(117, 13);
			totalLoadCaptionLabel.TabIndex = 2;
			totalLoadCaptionLabel.Text = EncryptedStrings.Get(32350);
			totalCapacityCaptionLabel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			totalCapacityCaptionLabel.AutoSize = true;
			totalCapacityCaptionLabel.Location = new System.Drawing.Point(13, 312);
			totalCapacityCaptionLabel.Name = EncryptedStrings.Get(28658);
			totalCapacityCaptionLabel.Size = new System.Drawing.Size(147, 13);
			totalCapacityCaptionLabel.TabIndex = 2;
			totalCapacityCaptionLabel.Text = EncryptedStrings.Get(32400);
			totalLoadLabel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			totalLoadLabel.AutoSize = true;
			totalLoadLabel.Location = new System.Drawing.Point(196, 290);
			totalLoadLabel.Name = EncryptedStrings.Get(32462);
			totalLoadLabel.Size = new System.Drawing.Size(13, 13);
			totalLoadLabel.TabIndex = 2;
			totalLoadLabel.Text = EncryptedStrings.Get(32498);
			totalCapacityLabel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			totalCapacityLabel.AutoSize = true;
			totalCapacityLabel.Location = new System.Drawing.Point(196, 312);
			totalCapacityLabel.Name = EncryptedStrings.Get(32504);
			totalCapacityLabel.Size = new System.Drawing.Size(13, 13);
			totalCapacityLabel.TabIndex = 2;
			totalCapacityLabel.Text = EncryptedStrings.Get(32498);
			messageLabel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			messageLabel.Location = new System.Drawing.Point(13, 332);
			messageLabel.Name = EncryptedStrings.Get(32532);
			messageLabel.Size = new System.Drawing.Size(271, 32);
			messageLabel.TabIndex = 2;
			messageLabel.Text = EncryptedStrings.Get(32566);
			messageLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			exportButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			exportButton.Location = new System.Drawing.Point(290, 294);
			exportButton.Name = EncryptedStrings.Get(32576);
			exportButton.Size = new System.Drawing.Size(82, 32);
			exportButton.TabIndex = 1;
			exportButton.Text = EncryptedStrings.Get(32594);
			exportButton.UseVisualStyleBackColor = true;
			exportButton.Click += exportButton_Click;
			errorsCaptionLabel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			errorsCaptionLabel.AutoSize = true;
			errorsCaptionLabel.Location = new System.Drawing.Point(13, 378);
			errorsCaptionLabel.Name = EncryptedStrings.Get(30128);
			errorsCaptionLabel.Size = new System.Drawing.Size(37, 13);
			errorsCaptionLabel.TabIndex = 2;
			errorsCaptionLabel.Text = EncryptedStrings.Get(32612);
			issuesButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			issuesButton.Image = (System.Drawing.Image)resources.GetObject(EncryptedStrings.Get(32630));
			issuesButton.Location = new System.Drawing.Point(290, 370);
			issuesButton.Name = EncryptedStrings.Get(32658);
			issuesButton.Size = new System.Drawing.Size(82, 32);
			issuesButton.TabIndex = 1;
			issuesButton.UseVisualStyleBackColor = true;
			issuesButton.Click += issuesButton_Click;
			warningsCaptionLabel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			warningsCaptionLabel.AutoSize = true;
			warningsCaptionLabel.Location = new System.Drawing.Point(123, 378);
			warningsCaptionLabel.Name = EncryptedStrings.Get(30192);
			warningsCaptionLabel.Size = new System.Drawing.Size(55, 13);
			warningsCaptionLabel.TabIndex = 2;
			warningsCaptionLabel.Text = EncryptedStrings.Get(32674);
			errorCountLabel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			errorCountLabel.AutoSize = true;
			errorCountLabel.Location = new System.Drawing.Point(65, 378);
			errorCountLabel.Name = EncryptedStrings.Get(32696);
			errorCountLabel.Size = new System.Drawing.Size(13, 13);
			errorCountLabel.TabIndex = 2;
			errorCountLabel.Text = EncryptedStrings.Get(32498);
			warningCountLabel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			warningCountLabel.AutoSize = true;
			warningCountLabel.Location = new System.Drawing.Point(196, 378);
			warningCountLabel.Name = EncryptedStrings.Get(32734);
			warningCountLabel.Size = new System.Drawing.Size(13, 13);
			warningCountLabel.TabIndex = 2;
			warningCountLabel.Text = EncryptedStrings.Get(32498);
			base.AcceptButton = okButton;
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.CancelButton = okButton;
			base.ClientSize = new System.Drawing.Size(384, 410);
			base.Controls.Add(messageLabel);
			base.Controls.Add(totalCapacityCaptionLabel);
			base.Controls.Add(totalCapacityLabel);
			base.Controls.Add(warningCountLabel);
			base.Controls.Add(errorCountLabel);
			base.Controls.Add(totalLoadLabel);
			base.Controls.Add(warningsCaptionLabel);
			base.Controls.Add(errorsCaptionLabel);
			base.Controls.Add(totalLoadCaptionLabel);
			base.Controls.Add(issuesButton);
			base.Controls.Add(exportButton);
			base.Controls.Add(okButton);
			base.Controls.Add(targetsGrid);
			base.Icon = (System.Drawing.Icon)resources.GetObject(EncryptedStrings.Get(15002));
			base.MinimumSize = new System.Drawing.Size(400, 420);
			base.Name = EncryptedStrings.Get(32776);
			base.Text = EncryptedStrings.Get(32800);
			((System.ComponentModel.ISupportInitialize)targetsGrid).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
