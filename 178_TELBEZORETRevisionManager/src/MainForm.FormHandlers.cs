/*
 * Event handlers and helpers for the main window's revision grids. FilterRevisionRows shows or
 * hides each cloudGrid row by testing the RevisionCloudData stored in that row against the texts
 * of filterComboBox and sheetFilter. FillRowFromRevision and GetRevisionFromRow move data in
 * opposite directions between that stored object and the row's cells, and only the notes, approved
 * and visible-check cells are written back. Most menu and toolbar handlers wrap one call in a
 * try/catch that passes failures to Common.ShowExceptionDialog with a string table message. Load
 * restores placement, shades read-only columns and requests the startup command, while close saves
 * placement and releases the command event, analytics session and license manager.
 */
using Autodesk.Revit;
using Autodesk.Revit.DB;
using TELBEZO.Util.CommonDialogs;
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace TELBEZO.RET.RevisionManager
{
	internal partial class MainForm : Form
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void FilterRevisionRows()
		{
			// The filter text is compared against fixed string table entries to pick a mode, and
			// if it equals none of them it is matched as a sheet number.
			string text = filterComboBox.Text;
			string nameOnSheetSelected = sheetFilter.Text;
			int num = 0;
			foreach (DataGridViewRow item in cloudGrid.Rows)
			{
				// The revisionDateColumn cell holds the RevisionCloudData object itself, put there
				// by FillRowFromRevision, so each row is expected to carry one.
				RevisionCloudData revisionCloudData = item.Cells[revisionDateColumn.Name].Value as RevisionCloudData;
				bool visible = false;
				// Excluded clouds are always hidden. Entry 6026 passes every other row, and the
				// other entries select rows by whether the cloud has any sorted sheet numbers or a
				// single visibility. Any other text is looked up among the sheet numbers ignoring
				// case, so "a101" shows only rows whose sheet numbers include "A101" in some
				// casing.
				if (!revisionCloudData.GetIsExcluded()
					&& (text == ResourceStrings.StringTable.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(6026)
						|| (text == ResourceStrings.StringTable.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(6040) && revisionCloudData.GetSortedSheetNumbers().Count == 0)
						|| (text == ResourceStrings.StringTable.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(6074) && revisionCloudData.GetSortedSheetNumbers().Count > 0)
						|| (text == ResourceStrings.StringTable.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(6100) && !revisionCloudData.HasSingleVisibility())
						|| (text == ResourceStrings.StringTable.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(6152) && revisionCloudData.HasSingleVisibility())
						|| System.Linq.Enumerable.Contains(revisionCloudData.GetSortedSheetNumbers(), text, StringComparer.InvariantCultureIgnoreCase)))
				{
					// In the second stage, the sheet filter's entry 6026 also passes every row;
					// otherwise the revision's Name must equal the sheet filter text exactly, with
					// case mattering, unlike the sheet number lookup.
					visible = nameOnSheetSelected == ResourceStrings.StringTable.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(6026)
						|| revisionCloudData.GetRevision().Name.Equals(nameOnSheetSelected);
				}
				if (visible)
				{
					num++;
				}
				// Visible is assigned on every row, so a row hidden by an earlier filter shows
				// again once it passes.
				item.Visible = visible;
			}
			// The count is written only while the revisions tab is selected; rows are still
			// refiltered when another tab is active.
			if (mainTabControl.SelectedTab == revisionsTabPage)
			{
				statusLabel.Text = string.Format(ResourceStrings.StringTable.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7230), num);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void FillRowFromRevision(DataGridViewRow dr, RevisionCloudData rcd)
		{
			// Storing the object in this cell lets GetRevisionFromRow and FilterRevisionRows
			// recover it later from the row.
			dr.Cells[revisionDateColumn.Name].Value = rcd;
			dr.Cells[revisionNumberColumn.Name].Value = rcd.GetRevision().Host.Label;
			dr.Cells[issuedByColumn.Name].Value = rcd.GetSheetNumbersText();
			dr.Cells[descriptionColumn.Name].Value = rcd.GetPrimaryLocation();
			dr.Cells[statusColumn.Name].Value = rcd.GetAdditionalViewNames();
			dr.Cells[sheetColumn.Name].Value = rcd.GetDistinctViewNames();
			dr.Cells[revisionColumn.Name].Value = rcd.GetRevision().Name;
			dr.Cells[dateColumn.Name].Value = rcd.GetRevision().GetIssueDate();
			dr.Cells[notesColumn.Name].Value = rcd.Mark;
			dr.Cells[approvedColumn.Name].Value = rcd.Comments;
			dr.Cells[visibleCheckColumn.Name].Value = rcd.IsFirstVisibilityValid();
			// A flag of true means read-only, so the notes, approved and visible-check cells stay
			// editable only when the host label equals entry 2198.
			bool flag = rcd.GetRevision().Host.Label != ResourceStrings.StringTable.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2198);
			SetCellReadOnly(dr.Cells[notesColumn.Name], flag);
			SetCellReadOnly(dr.Cells[approvedColumn.Name], flag);
			SetCellReadOnly(dr.Cells[visibleCheckColumn.Name], flag);
			// Repainting the row makes the new values and back colors show at once.
			cloudGrid.InvalidateRow(dr.Index);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private RevisionCloudData GetRevisionFromRow(DataGridViewRow dr, bool getNewData)
		{
			// With getNewData false the stored object is returned unchanged. With true, the three
			// editable cells are copied into it first, so a null visible-check value would throw
			// when unboxed to bool.
			RevisionCloudData revisionCloudData = dr.Cells[revisionDateColumn.Name].Value as RevisionCloudData;
			if (getNewData)
			{
				revisionCloudData.SetFirstVisibilityValid((bool)dr.Cells[visibleCheckColumn.Name].Value);
				revisionCloudData.Mark = (string)dr.Cells[notesColumn.Name].Value;
				revisionCloudData.Comments = (string)dr.Cells[approvedColumn.Name].Value;
			}
			return revisionCloudData;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void RemoveRevisionFromViews(RevisionCloudData rcd)
		{
			// Without an active document nothing is processed; otherwise each visibility entry of
			// the cloud processes itself against the document.
			Autodesk.Revit.DB.Document document = Common.GetActiveDocument(false);
			if (document != null)
			{
				foreach (RevisionCloudVisibilityInViewAndSheet item in rcd.GetVisibilities())
				{
					item.ProcessCloudVisibility(document);
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ShowStatusIdle()
		{
			// Only the revisions tab caption is changed here, while ShowStatusEmpty changes only
			// cloudsTab.
			revisionsTabPage.Text = ResourceStrings.StringTable.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7288);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ShowStatusEmpty()
		{
			cloudsTab.Text = ResourceStrings.StringTable.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7326);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ShowLoadErrorStatus()
		{
			// Both tab captions are set together.
			revisionsTabPage.Text = ResourceStrings.StringTable.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(6240);
			cloudsTab.Text = ResourceStrings.StringTable.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(6196);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OpenVideosPage()
		{
			// Process.Start hands the videos URL to the shell; any failure reaches the try/catch
			// in OnVideosClick or OnVideosToolClick.
			Process.Start(AboutForm.GetVideosURL(Common.GetProductFolderName()));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SetCellReadOnly(DataGridViewCell cell, bool readOnly)
		{
			cell.ReadOnly = readOnly;
			// ReadOnly and back color are set together, so a locked cell is shaded with
			// cellBackColor and an editable one returns to the grid's default color. This matches
			// ApplyReadOnlyColumnColors, applied here to a single cell.
			cell.Style.BackColor = ((!readOnly) ? cell.DataGridView.DefaultCellStyle.BackColor : cellBackColor);
		}

		internal AddInRevitCommandInfo RevitCommandInfo
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return revitCommandInfo;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnFormLoad(object sender, EventArgs e)
		{
			// Placement and column shading are applied before the startup command request is made.
			RestoreWindowPlacement();
			ApplyReadOnlyColumnColors(sheetGrid);
			ApplyReadOnlyColumnColors(cloudGrid);
			RequestCommand(AddInRevitCommand.GetRevisionsOnStartup);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ApplyReadOnlyColumnColors(DataGridView dgv)
		{
			foreach (DataGridViewColumn column in dgv.Columns)
			{
				if (column.ReadOnly)
				{
					// This sets the column default, and a cell's own Style set by SetCellReadOnly
					// overrides it for that cell.
					column.DefaultCellStyle.BackColor = cellBackColor;
				}
				else
				{
					column.DefaultCellStyle.BackColor = dgv.DefaultCellStyle.BackColor;
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnFormClosing(object sender, FormClosingEventArgs e)
		{
			try
			{
				// A failure to save placement is shown but not rethrown, so closing still goes
				// ahead.
				SaveWindowPlacement();
			}
			catch (Exception ex)
			{
				Common.ShowExceptionDialog(ex, ResourceStrings.StringTable.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7374), this);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnFormClosed(object sender, FormClosedEventArgs e)
		{
			// Each resource is set to null after release, so a repeated call skips it. Failures in
			// the analytics and license steps are swallowed so that one failed release does not
			// stop the next.
			if (CommandEvent != null)
			{
				CommandEvent.Dispose();
				CommandEvent = null;
			}
			try
			{
				if (analyticsClient != null)
				{
					analyticsClient.EndSession();
					analyticsClient = null;
				}
			}
			catch
			{
			}
			try
			{
				if (licenseManager != null)
				{
					licenseManager.Dispose();
					licenseManager = null;
				}
			}
			catch
			{
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ReloadRevisionsClick(object sender, EventArgs e)
		{
			try
			{
				// This handler and ReloadRevisionsToolClick both show the about form and report
				// failures with message 7436.
				ShowAboutForm();
			}
			catch (Exception ex)
			{
				Common.ShowExceptionDialog(ex, ResourceStrings.StringTable.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7436), this);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ReloadRevisionsToolClick(object sender, EventArgs e)
		{
			try
			{
				ShowAboutForm();
			}
			catch (Exception ex)
			{
				Common.ShowExceptionDialog(ex, ResourceStrings.StringTable.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7436), this);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CloseFormClick(object sender, EventArgs e)
		{
			try
			{
				// Close raises OnFormClosing and then OnFormClosed.
				Close();
			}
			catch (Exception ex)
			{
				Common.ShowExceptionDialog(ex, ResourceStrings.StringTable.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7524), this);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnPrimaryActionClick(object sender, EventArgs e)
		{
			try
			{
				// The menu and tool variants share the same body and message, and the secondary
				// pair does the same with ShowOptions.
				ShowUserGuide();
			}
			catch (Exception ex)
			{
				Common.ShowExceptionDialog(ex, ResourceStrings.StringTable.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7576), this);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnPrimaryActionToolClick(object sender, EventArgs e)
		{
			try
			{
				ShowUserGuide();
			}
			catch (Exception ex)
			{
				Common.ShowExceptionDialog(ex, ResourceStrings.StringTable.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7576), this);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnSecondaryActionClick(object sender, EventArgs e)
		{
			try
			{
				ShowOptions();
			}
			catch (Exception ex)
			{
				Common.ShowExceptionDialog(ex, ResourceStrings.StringTable.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7646), this);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnSecondaryActionToolClick(object sender, EventArgs e)
		{
			try
			{
				ShowOptions();
			}
			catch (Exception ex)
			{
				Common.ShowExceptionDialog(ex, ResourceStrings.StringTable.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7646), this);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnLicensingClick(object sender, EventArgs e)
		{
			try
			{
				// Failures from changing licensing are reported with message 7734.
				licenseManager.ChangeLicensing();
			}
			catch (Exception ex)
			{
				Common.ShowExceptionDialog(ex, ResourceStrings.StringTable.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7734), this);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnFilterGridClick(object sender, EventArgs e)
		{
			try
			{
				// This handler exports sheetGrid, while the tool variant exports cloudGrid.
				ExportToSpreadsheet(sheetGrid);
			}
			catch (Exception ex)
			{
				Common.ShowExceptionDialog(ex, ResourceStrings.StringTable.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7820), this);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnFilterGridToolClick(object sender, EventArgs e)
		{
			try
			{
				ExportToSpreadsheet(cloudGrid);
			}
			catch (Exception ex)
			{
				Common.ShowExceptionDialog(ex, ResourceStrings.StringTable.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7820), this);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnRowFilterChanged(object sender, EventArgs e)
		{
			try
			{
				// While isInitializing is set, filter changes are ignored and FilterRevisionRows
				// does not run.
				if (isInitializing)
				{
					return;
				}
				FilterRevisionRows();
			}
			catch (Exception ex)
			{
				Common.ShowExceptionDialog(ex, ResourceStrings.StringTable.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7876), this);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnSupportRequestClick(object sender, EventArgs e)
		{
			// Support requests run without a try/catch, and the TELBEZOSupportType value picks
			// Feature, Support or Question.
			Common.SendSupportRequest(TELBEZOSupportType.Feature, this);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnSupportContactClick(object sender, EventArgs e)
		{
			Common.SendSupportRequest(TELBEZOSupportType.Support, this);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnVideosClick(object sender, EventArgs e)
		{
			try
			{
				OpenVideosPage();
			}
			catch (Exception ex)
			{
				Common.ShowExceptionDialog(ex, ResourceStrings.StringTable.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7928), this);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnVideosToolClick(object sender, EventArgs e)
		{
			try
			{
				OpenVideosPage();
			}
			catch (Exception ex)
			{
				Common.ShowExceptionDialog(ex, ResourceStrings.StringTable.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7928), this);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnExitClick(object sender, EventArgs e)
		{
			try
			{
				Close();
			}
			catch (Exception ex)
			{
				Common.ShowExceptionDialog(ex, ResourceStrings.StringTable.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7960), this);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnHelpClick(object sender, EventArgs e)
		{
			Common.SendSupportRequest(TELBEZOSupportType.Question, this);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnHelpToolClick(object sender, EventArgs e)
		{
			Common.SendSupportRequest(TELBEZOSupportType.Question, this);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnApplyAndCloseClick(object sender, EventArgs e)
		{
			try
			{
				// OnApplyAndCloseClick and OnApplyClick differ only in the command they request,
				// and both use message 8006.
				RequestCommand(AddInRevitCommand.ApplyAndClose);
			}
			catch (Exception ex)
			{
				Common.ShowExceptionDialog(ex, ResourceStrings.StringTable.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(8006), this);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnApplyClick(object sender, EventArgs e)
		{
			try
			{
				RequestCommand(AddInRevitCommand.Apply);
			}
			catch (Exception ex)
			{
				Common.ShowExceptionDialog(ex, ResourceStrings.StringTable.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(8006), this);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnExportClick(object sender, EventArgs e)
		{
			try
			{
				// This handler imports from a spreadsheet, and its failures use message 8080.
				ImportFromSpreadsheet();
			}
			catch (Exception ex)
			{
				Common.ShowExceptionDialog(ex, ResourceStrings.StringTable.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(8080), this);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnCheckSelectedClick(object sender, EventArgs e)
		{
			try
			{
				foreach (DataGridViewRow selectedRow in sheetGrid.SelectedRows)
				{
					// Columns before index 4 are skipped, and only editable cells are set. With 7
					// columns, indices 4, 5 and 6 become true. Any exception is swallowed, so rows
					// handled before the failure stay changed.
					for (int i = 4; i < sheetGrid.ColumnCount; i++)
					{
						if (!selectedRow.Cells[i].ReadOnly)
						{
							selectedRow.Cells[i].Value = true;
						}
					}
				}
			}
			catch
			{
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnUncheckSelectedClick(object sender, EventArgs e)
		{
			try
			{
				foreach (DataGridViewRow selectedRow in sheetGrid.SelectedRows)
				{
					for (int i = 4; i < sheetGrid.ColumnCount; i++)
					{
						// This mirrors OnCheckSelectedClick and sets the same editable cells to
						// false.
						if (!selectedRow.Cells[i].ReadOnly)
						{
							selectedRow.Cells[i].Value = false;
						}
					}
				}
			}
			catch
			{
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnAutoRefreshTick(object sender, EventArgs e)
		{
			try
			{
				// Each tick marks the form busy unless initialization is still running, and errors
				// are swallowed.
				if (!isInitializing)
				{
					SetBusyState(true);
				}
			}
			catch
			{
			}
		}
	}
}
