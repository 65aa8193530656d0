/*
 * Removes the checked export entries from the output-format tree. After the user confirms, each
 * checked node's Guid tag and format select a setting row, which is deleted from the configuration
 * data. The node is then removed, and the remaining nodes are renumbered from "1) ". Button
 * refreshes go through a handler that reports any exception. Dispose releases the form's designer
 * components.
 */
using System.Linq;

namespace TELBEZO.RET.PlotterAndExporter
{
	internal partial class MainForm : System.Windows.Forms.Form
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void RemoveExportsButton_Click(object sender, System.EventArgs e)
		{
			// The verbatim string keeps its embedded line break, so the dialog shows the question
			// on two lines.
			var message = @"Are you sure you want to remove all selected exports from the
configuration setup?  This operation cannot be undone?";
			var nodesToRemove = new System.Collections.Generic.List<Infragistics.Win.UltraWinTree.UltraTreeNode>();
			// Running counter for renumbering; the first remaining node becomes "1) ".
			var number = 1;

			// This query is deferred and reads the tree's nodes each time it is enumerated.
			var checkedNodes = outputFormatsControl.Nodes.OfType<Infragistics.Win.UltraWinTree.UltraTreeNode>()
				.Where(node => node.CheckedState == System.Windows.Forms.CheckState.Checked);
			// With nothing checked the method returns before any confirmation dialog appears.
			if (!checkedNodes.Any())
				return;

			if (System.Windows.Forms.MessageBox.Show(this, message, "Remove Exports", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
				return;

			// The checked nodes are copied into a list first because node.Remove() below changes
			// the collection that the deferred query enumerates.
			foreach (var node in checkedNodes)
				nodesToRemove.Add(node);
			// Reversing makes removal run from the last checked node back to the first.
			nodesToRemove.Reverse();

			foreach (var node in nodesToRemove)
			{
				// Each node's Tag is expected to hold the Guid of its setting row; any other type
				// makes this cast throw.
				var settingId = (System.Guid)node.Tag;
				var format = GetExportFormatFromText(node.Text);

				// A format not matched by any case deletes no row, but its node is still removed
				// below.
				switch (format)
				{
					case TELBEZO.RET.PlotterAndExporterData.ExportFormat.PDF:
					{
						var row = (System.Data.DataRow)this.plotAndExportConfigRow.GetSingleExportPDFSettingRowWithID(settingId);
						// Delete only marks the row; the following AcceptChanges removes a deleted
						// row from its table at once, so no pending deletion is left.
						row.Delete();
						row.AcceptChanges();
						break;
					}
					case TELBEZO.RET.PlotterAndExporterData.ExportFormat.Printer:
					{
						var row = (System.Data.DataRow)this.plotAndExportConfigRow.GetSingleExportPrinterSettingRowWithID(settingId);
						row.Delete();
						row.AcceptChanges();
						break;
					}
					case TELBEZO.RET.PlotterAndExporterData.ExportFormat.DGN:
					{
						var row = (System.Data.DataRow)this.plotAndExportConfigRow.GetSingleExportDGNSettingRowWithID(settingId);
						row.Delete();
						row.AcceptChanges();
						break;
					}
					case TELBEZO.RET.PlotterAndExporterData.ExportFormat.DWG:
					{
						var row = (System.Data.DataRow)this.plotAndExportConfigRow.GetSingleExportDWGSettingRowWithID(settingId);
						row.Delete();
						row.AcceptChanges();
						break;
					}
					case TELBEZO.RET.PlotterAndExporterData.ExportFormat.DXF:
					{
						var row = (System.Data.DataRow)this.plotAndExportConfigRow.GetSingleExportDXFSettingRowWithID(settingId);
						row.Delete();
						row.AcceptChanges();
						break;
					}
					case TELBEZO.RET.PlotterAndExporterData.ExportFormat.DWF:
					{
						var row = (System.Data.DataRow)this.plotAndExportConfigRow.GetSingleExportDWFDWFxSettingRowWithID(settingId);
						row.Delete();
						row.AcceptChanges();
						break;
					}
					case TELBEZO.RET.PlotterAndExporterData.ExportFormat.IFC:
					{
						var row = (System.Data.DataRow)this.plotAndExportConfigRow.GetSingleExportIFCSettingRowWithID(settingId);
						row.Delete();
						row.AcceptChanges();
						break;
					}
					case TELBEZO.RET.PlotterAndExporterData.ExportFormat.FBX:
					{
						var row = (System.Data.DataRow)this.plotAndExportConfigRow.GetSingleExportFBXSettingRowWithID(settingId);
						row.Delete();
						row.AcceptChanges();
						break;
					}
					case TELBEZO.RET.PlotterAndExporterData.ExportFormat.Navisworks:
					{
						var row = (System.Data.DataRow)this.plotAndExportConfigRow.GetSingleExportNavisworksSettingRowWithID(settingId);
						row.Delete();
						row.AcceptChanges();
						break;
					}
					case TELBEZO.RET.PlotterAndExporterData.ExportFormat.ModelCompare:
					{
						var row = (System.Data.DataRow)this.plotAndExportConfigRow.GetSingleExportModelCompareSettingRowWithID(settingId);
						row.Delete();
						row.AcceptChanges();
						break;
					}
				}
				node.Remove();
			}

			// Renumbers every remaining node. For example, "3) PDF" has ") " at index 1, so the
			// substring starting at index 3 is "PDF". With number at 1 that node becomes "1) PDF".
			foreach (var node in outputFormatsControl.Nodes.OfType<Infragistics.Win.UltraWinTree.UltraTreeNode>())
			{
				var text = node.Text;
				var separatorIndex = text.IndexOf(") ");
				text = text.Substring(separatorIndex + 2, text.Length - separatorIndex - 2);
				node.Text = number.ToString() + ") " + text;
				number++;
			}
		}


		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void UpdateButtonsHandler(object sender, System.EventArgs e)
		{
			try
			{
				UpdateButtons();
			}
			catch (System.Exception ex)
			{
				Common.HandleUnanticipatedException(ex, "Updating button", this);
			}
		}


		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void MainForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
		}


		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void Panel_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{

		}


		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			// Components are released only on an explicit dispose, not from a finalizer; the base
			// form is disposed in both cases.
			if (disposing && this.components != null)
				this.components.Dispose();
			base.Dispose(disposing);
		}
	}
}
