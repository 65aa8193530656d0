/*
 * Implements the spreadsheet window's worksheet, editing, printing and window-placement commands
 * as private methods of the form, each wrapping one SpreadsheetGear or Windows Forms action. Most
 * workbook actions take the workbook set lock with workbookView1.ActiveWorkbookSet.GetLock and
 * release it in a finally block, so the lock is freed even when the action throws. Errors are
 * reported through Common.ShowError with the form as owner, while the window-placement and hover
 * helpers swallow every exception. Window size and position flow through UserSettings.Default:
 * SaveWindowSizeAndPosition writes them, and RestoreWindowSizeAndPosition, called from the Load
 * handler, reads them back. The click handlers at the end only forward to RunUpdate,
 * RefreshFromModel and ShowSettings.
 */
using System;
using SpreadsheetGear;
using SpreadsheetGear.Commands;
using SpreadsheetGear.Windows.Forms;
using System.Windows.Forms;
using SpreadsheetGear.Printing;
using TELBEZO;
using Autodesk.Revit.UI;
using System.Runtime.CompilerServices;
namespace TELBEZO.RET.SpreadsheetLink
{
	internal partial class FormSpreadSheet : Form
	{
		/// <summary>
		/// Flips protection on the active sheet. A protected sheet is unprotected only after the
		/// user confirms in FormUnprotectWorksheet, using the password from
		/// Common.GetProtectionPassword. An unprotected sheet first has an active AutoFilter
		/// toggled off through the selection, then is protected. UpdateWorksheetMenuState runs
		/// after either branch, including when the user cancels the dialog.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ToggleWorksheetProtection()
		{
			// The lock is taken before the dialog opens and held until it closes, so other users
			// of the workbook set wait for the user's answer.
			workbookView1.ActiveWorkbookSet.GetLock();
			try
			{
				if (workbookView1.ActiveWorksheet.ProtectContents)
				{
					using (FormUnprotectWorksheet unprotectDialog = new FormUnprotectWorksheet(workbookView1.ActiveWorksheet.Name))
					{
						unprotectDialog.ShowDialog(this);
						if (unprotectDialog.IsConfirmed())
						{
							UnprotectWorksheet(workbookView1.ActiveWorksheet, Common.GetProtectionPassword());
						}
					}
				}
				else
				{
					if (workbookView1.ActiveWorksheet.AutoFilterMode)
					{
						workbookView1.RangeSelection.AutoFilter();
					}
					ProtectWorksheet(workbookView1.ActiveWorksheet);
				}
				UpdateWorksheetMenuState();
			}
			catch (Exception e)
			{
				Common.ShowError(e, ProtectedStrings.Decoder.Get(54202), this);
			}
			finally
			{
				workbookView1.ActiveWorkbookSet.ReleaseLock();
			}
		}
		/// <summary>
		/// The rename dialog starts from the current name, and the change goes through
		/// SpreadsheetFunctions.RenameWorksheet rather than setting Name directly. A null, empty or
		/// whitespace-only result from GetNewName leaves the sheet unchanged.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RenameActiveWorksheet()
		{
			try
			{
				using (FormRenameWorksheet renameDialog = new FormRenameWorksheet(workbookView1.ActiveWorksheet.Name))
				{
					renameDialog.ShowDialog(this);
					string text = renameDialog.GetNewName();
					if (!string.IsNullOrWhiteSpace(text))
					{
						SpreadsheetFunctions.RenameWorksheet(text, workbookView1.ActiveWorksheet);
					}
				}
			}
			catch (Exception e)
			{
				Common.ShowError(e, ProtectedStrings.Decoder.Get(54246), this);
			}
		}
		/// <summary>
		/// Skipped while minimized because a minimized window reports an off-screen location that
		/// would be stored. Any exception, including one from Save, is swallowed, so this step
		/// cannot interrupt the caller.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SaveWindowSizeAndPosition()
		{
			try
			{
				if (base.WindowState != FormWindowState.Minimized)
				{
					UserSettings.Default.SpreadsheetFormWindowPosition = base.Location;
					UserSettings.Default.SpreadsheetFormWindowSize = base.Size;
					UserSettings.Default.Save();
				}
			}
			catch
			{
			}
		}
		/// <summary>
		/// Brings the form to the front only when the AutoFocusWindowOnMouseHover setting is on,
		/// and ignores any error.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ActivateOnMouseHover()
		{
			try
			{
				if (UserSettings.Default.AutoFocusWindowOnMouseHover)
				{
					Activate();
				}
			}
			catch
			{
			}
		}
		/// <summary>
		/// Cut, copy, paste and select-all are sent as keystrokes with SendKeys.SendWait, which
		/// waits until they are processed. They therefore act on whichever control has focus
		/// instead of calling the workbook directly.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SendCutKeys()
		{
			try
			{
				SendKeys.SendWait(ProtectedStrings.Decoder.Get(54278));
			}
			catch (Exception e)
			{
				Common.ShowError(e, this);
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SendCopyKeys()
		{
			try
			{
				SendKeys.SendWait(ProtectedStrings.Decoder.Get(54286));
			}
			catch (Exception e)
			{
				Common.ShowError(e, ProtectedStrings.Decoder.Get(54294), this);
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SendPasteKeys()
		{
			try
			{
				SendKeys.SendWait(ProtectedStrings.Decoder.Get(54352));
			}
			catch (Exception e)
			{
				Common.ShowError(e, ProtectedStrings.Decoder.Get(54360), this);
			}
		}
		/// <summary>
		/// Clears values and formulas in the active sheet's used range and keeps formatting,
		/// because ClearContents is used rather than Clear. The lock is taken inside the outer try,
		/// so a failure to take it is also reported.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ClearWorksheetContents()
		{
			try
			{
				workbookView1.ActiveWorkbookSet.GetLock();
				try
				{
					workbookView1.ActiveWorksheet.UsedRange.ClearContents();
				}
				finally
				{
					workbookView1.ActiveWorkbookSet.ReleaseLock();
				}
			}
			catch (Exception e)
			{
				Common.ShowError(e, ProtectedStrings.Decoder.Get(54412), this);
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SendSelectAllKeys()
		{
			try
			{
				SendKeys.SendWait(ProtectedStrings.Decoder.Get(54468));
			}
			catch (Exception e)
			{
				Common.ShowError(e, ProtectedStrings.Decoder.Get(54476), this);
			}
		}
		/// <summary>
		/// Works through the view's active command manager and does nothing when CanUndo is false,
		/// so an empty history raises no error.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void Undo()
		{
			try
			{
				CommandManager activeCommandManager = workbookView1.ActiveCommandManager;
				if (activeCommandManager.CanUndo)
				{
					activeCommandManager.Undo();
				}
			}
			catch (Exception e)
			{
				Common.ShowError(e, ProtectedStrings.Decoder.Get(54534), this);
			}
		}
		/// <summary>
		/// Mirrors Undo and checks CanRedo before calling Redo.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void Redo()
		{
			try
			{
				CommandManager activeCommandManager = workbookView1.ActiveCommandManager;
				if (activeCommandManager.CanRedo)
				{
					activeCommandManager.Redo();
				}
			}
			catch (Exception e)
			{
				Common.ShowError(e, ProtectedStrings.Decoder.Get(54534), this);
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DuplicateWorksheet()
		{
			workbookView1.ActiveWorkbookSet.GetLock();
			try
			{
				// Prepares the sheet before copying, then clears link info on the new copy only,
				// so the copy never carries link info and the source keeps its link.
				IWorksheet sourceSheet = workbookView1.ActiveWorksheet;
				SpreadsheetFunctions.PrepareWorksheetForCopy(sourceSheet);
				sourceSheet.CopyAfter(sourceSheet);
				// CopyAfter places the copy directly after the source, so the sheet at Index + 1
				// is the copy: a source at index 2 has its copy at index 3.
				IWorksheet copiedSheet = (IWorksheet)sourceSheet.Workbook.Sheets[sourceSheet.Index + 1];
				SpreadsheetFunctions.ClearWorksheetLinkInfo(copiedSheet);
			}
			catch (Exception e)
			{
				Common.ShowError(e, ProtectedStrings.Decoder.Get(54576), this);
			}
			finally
			{
				workbookView1.ActiveWorkbookSet.ReleaseLock();
			}
		}
		/// <summary>
		/// Adds a worksheet to the active workbook under the lock, leaving its name and position to
		/// SpreadsheetGear.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AddWorksheet()
		{
			workbookView1.ActiveWorkbookSet.GetLock();
			try
			{
				workbookView1.ActiveWorkbook.Worksheets.Add();
			}
			catch (Exception e)
			{
				Common.ShowError(e, ProtectedStrings.Decoder.Get(54610), this);
			}
			finally
			{
				workbookView1.ActiveWorkbookSet.ReleaseLock();
			}
		}
		/// <summary>
		/// Deletes the active sheet under the lock and reports any exception that Delete raises.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DeleteWorksheet()
		{
			try
			{
				workbookView1.ActiveWorkbookSet.GetLock();
				try
				{
					workbookView1.ActiveWorksheet.Delete();
				}
				finally
				{
					workbookView1.ActiveWorkbookSet.ReleaseLock();
				}
			}
			catch (Exception e)
			{
				Common.ShowError(e, ProtectedStrings.Decoder.Get(54658), this);
			}
		}
		/// <summary>
		/// Widens the selection to whole rows and inserts that many rows at its position, so a
		/// selection of B3:C5 inserts three rows at row 3.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InsertRows()
		{
			try
			{
				workbookView1.ActiveWorkbookSet.GetLock();
				try
				{
					workbookView1.RangeSelection.EntireRow.Insert();
				}
				finally
				{
					workbookView1.ActiveWorkbookSet.ReleaseLock();
				}
			}
			catch (Exception e)
			{
				Common.ShowError(e, ProtectedStrings.Decoder.Get(54698), this);
			}
		}
		/// <summary>
		/// Column counterpart of InsertRows: a selection of B3:D3 inserts three columns at column
		/// B.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InsertColumns()
		{
			try
			{
				workbookView1.ActiveWorkbookSet.GetLock();
				try
				{
					workbookView1.RangeSelection.EntireColumn.Insert();
				}
				finally
				{
					workbookView1.ActiveWorkbookSet.ReleaseLock();
				}
			}
			catch (Exception e)
			{
				Common.ShowError(e, ProtectedStrings.Decoder.Get(54728), this);
			}
		}
		/// <summary>
		/// On an unprotected sheet, deletes every row the selection touches. A selection that is
		/// already whole rows is deleted as is; otherwise it is widened with EntireRow, so B3:D4
		/// removes rows 3 and 4. A protected sheet gets a Revit TaskDialog and nothing is deleted.
		/// The returns inside the try still pass through finally, so the lock is released on every
		/// path.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DeleteRows()
		{
			try
			{
				workbookView1.ActiveWorkbookSet.GetLock();
				try
				{
					if (!workbookView1.ActiveWorksheet.ProtectContents)
					{
						IRange rangeSelection = workbookView1.RangeSelection;
						if (rangeSelection.IsEntireRows)
						{
							rangeSelection.Delete();
							return;
						}
						rangeSelection.EntireRow.Delete();
						return;
					}
					else
					{
						TaskDialog.Show(ProtectedStrings.Decoder.Get(54764), ProtectedStrings.Decoder.Get(54802), TaskDialogCommonButtons.Ok);
					}
				}
				finally
				{
					workbookView1.ActiveWorkbookSet.ReleaseLock();
				}
			}
			catch (Exception e)
			{
				Common.ShowError(e, this);
			}
		}
		/// <summary>
		/// Column counterpart of DeleteRows: a selection of B3:D4 removes columns B to D, and a
		/// protected sheet gets only a TaskDialog.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DeleteColumns()
		{
			try
			{
				workbookView1.ActiveWorkbookSet.GetLock();
				try
				{
					if (!workbookView1.ActiveWorksheet.ProtectContents)
					{
						IRange rangeSelection = workbookView1.RangeSelection;
						if (rangeSelection.IsEntireColumns)
						{
							rangeSelection.Delete();
							return;
						}
						rangeSelection.EntireColumn.Delete();
						return;
					}
					else
					{
						TaskDialog.Show(ProtectedStrings.Decoder.Get(54932), ProtectedStrings.Decoder.Get(54976), TaskDialogCommonButtons.Ok);
					}
				}
				finally
				{
					workbookView1.ActiveWorkbookSet.ReleaseLock();
				}
			}
			catch (Exception e)
			{
				Common.ShowError(e, this);
			}
		}
		/// <summary>
		/// Builds a print command for the active sheet through the view's command manager and runs
		/// it with Execute. PrintWorkbook and PrintSelection differ only in the PrintWhat value
		/// they pass.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void PrintActiveSheet()
		{
			try
			{
				workbookView1.ActiveWorkbookSet.GetLock();
				try
				{
					Command command = workbookView1.ActiveCommandManager.CreateCommandPrint(workbookView1.ActiveWorksheet, PrintWhat.Sheet, true, true);
					workbookView1.ActiveCommandManager.Execute(command);
				}
				finally
				{
					workbookView1.ActiveWorkbookSet.ReleaseLock();
				}
			}
			catch (Exception e)
			{
				Common.ShowError(e, ProtectedStrings.Decoder.Get(55112), this);
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void PrintWorkbook()
		{
			try
			{
				workbookView1.ActiveWorkbookSet.GetLock();
				try
				{
					Command command = workbookView1.ActiveCommandManager.CreateCommandPrint(workbookView1.ActiveWorksheet, PrintWhat.Workbook, true, true);
					workbookView1.ActiveCommandManager.Execute(command);
				}
				finally
				{
					workbookView1.ActiveWorkbookSet.ReleaseLock();
				}
			}
			catch (Exception e)
			{
				Common.ShowError(e, ProtectedStrings.Decoder.Get(55112), this);
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void PrintSelection()
		{
			try
			{
				workbookView1.ActiveWorkbookSet.GetLock();
				try
				{
					Command command = workbookView1.ActiveCommandManager.CreateCommandPrint(workbookView1.ActiveWorksheet, PrintWhat.Selection, true, true);
					workbookView1.ActiveCommandManager.Execute(command);
				}
				finally
				{
					workbookView1.ActiveWorkbookSet.ReleaseLock();
				}
			}
			catch (Exception e)
			{
				Common.ShowError(e, ProtectedStrings.Decoder.Get(55112), this);
			}
		}
		/// <summary>
		/// Toggles AutoFilter on the current selection under the lock. When the
		/// DisplaySortingAndFilteringWarning setting is on and filtering is currently off, a Yes/No
		/// TaskDialog asks first, and No returns without any change.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ToggleAutoFilter()
		{
			try
			{
				workbookView1.ActiveWorkbookSet.GetLock();
				try
				{
					// The inner handler reports failures of the dialog or the toggle while the
					// lock is still held. The outer one catches failures from taking or releasing
					// the lock.
					try
					{
						// The && chain is evaluated left to right, so the dialog is never built
						// when the setting is off or when filtering is already on, and turning
						// filtering off never asks.
						if (UserSettings.Default.DisplaySortingAndFilteringWarning && !workbookView1.ActiveWorksheet.AutoFilterMode && new TaskDialog(ProtectedStrings.Decoder.Get(55152))
						{
							MainInstruction = ProtectedStrings.Decoder.Get(55202),
							MainContent = ProtectedStrings.Decoder.Get(55540),
							CommonButtons = TaskDialogCommonButtons.Yes | TaskDialogCommonButtons.No,
							DefaultButton = TaskDialogResult.Yes,
							TitleAutoPrefix = true
						}.Show() == TaskDialogResult.No)
						{
							return;
						}
						workbookView1.RangeSelection.AutoFilter();
						// AutoFilterMode is read back after the toggle, so the text set on
						// MLAAPCJCPOILLALKPHFIGAPCOFHIICGNKMIJ follows the actual result.
						if (workbookView1.ActiveWorksheet.AutoFilterMode)
						{
							MLAAPCJCPOILLALKPHFIGAPCOFHIICGNKMIJ.Text = ProtectedStrings.Decoder.Get(55800);
						}
						else
						{
							MLAAPCJCPOILLALKPHFIGAPCOFHIICGNKMIJ.Text = ProtectedStrings.Decoder.Get(55844);
						}
					}
					catch (Exception e)
					{
						Common.ShowError(e, ProtectedStrings.Decoder.Get(55878), this);
					}
				}
				finally
				{
					workbookView1.ActiveWorkbookSet.ReleaseLock();
				}
			}
			catch (Exception e2)
			{
				Common.ShowError(e2, ProtectedStrings.Decoder.Get(55878), this);
			}
		}
		/// <summary>
		/// Saved placement is used only when RememberLastWindowSizeAndPosition is on. Otherwise the
		/// form moves to (200, 200) and keeps its current size. In both saved-placement branches,
		/// WindowState is set to Normal afterwards.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RestoreWindowSizeAndPosition()
		{
			try
			{
				if (UserSettings.Default.RememberLastWindowSizeAndPosition)
				{
					// With exactly one screen, a saved X beyond the primary working-area width, or
					// a right edge (X + Width) below 0, counts as off-screen. The form then goes
					// to (200, 200) and the saved size is not applied. For example, X = 2500 on a
					// 1920-wide area triggers this. With several screens, this check is skipped.
					if (Screen.AllScreens.Length == 1 && Screen.PrimaryScreen != null && (UserSettings.Default.SpreadsheetFormWindowPosition.X > Screen.PrimaryScreen.WorkingArea.Width || UserSettings.Default.SpreadsheetFormWindowPosition.X + UserSettings.Default.SpreadsheetFormWindowSize.Width < 0))
					{
						base.Location = new System.Drawing.Point(200, 200);
					}
					else
					{
						// A saved location of (0, 0) or a size of 0 by 0 is treated as never
						// saved, and that part keeps the form's current value.
						if (UserSettings.Default.SpreadsheetFormWindowPosition.X != 0 || UserSettings.Default.SpreadsheetFormWindowPosition.Y != 0)
						{
							base.Location = UserSettings.Default.SpreadsheetFormWindowPosition;
						}
						if (UserSettings.Default.SpreadsheetFormWindowSize.Width != 0 || UserSettings.Default.SpreadsheetFormWindowSize.Height != 0)
						{
							base.Size = UserSettings.Default.SpreadsheetFormWindowSize;
						}
					}
					base.WindowState = FormWindowState.Normal;
				}
				else
				{
					base.Location = new System.Drawing.Point(200, 200);
				}
			}
			catch
			{
			}
		}
		/// <summary>
		/// Load runs before the form is first shown, so restoring here places the window before it
		/// becomes visible.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void FormSpreadSheet_Load(object sender, EventArgs e)
		{
			RestoreWindowSizeAndPosition();
		}
		/// <summary>
		/// After the user switches sheet tabs, calls UpdateWorksheetMenuState,
		/// UpdateAutoFilterMenuText and RefreshActiveSheetState in that order. A single ShowError
		/// covers a failure in any of the three.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void WorkbookView_ActiveTabChanged(object sender, ActiveTabChangedEventArgs e)
		{
			try
			{
				UpdateWorksheetMenuState();
				UpdateAutoFilterMenuText();
				RefreshActiveSheetState();
			}
			catch (Exception e2)
			{
				Common.ShowError(e2, ProtectedStrings.Decoder.Get(55946), this);
			}
		}
		/// <summary>
		/// Both update handlers pass false as RunUpdate's second argument and differ only in the
		/// first, which is true for the with-option handler below.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UpdateMenuItem_Click(object sender, EventArgs e)
		{
			RunUpdate(false, false);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UpdateWithOptionMenuItem_Click(object sender, EventArgs e)
		{
			RunUpdate(true, false);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RefreshMenuItem_Click(object sender, EventArgs e)
		{
			RefreshFromModel();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SettingsMenuItem_Click(object sender, EventArgs e)
		{
			ShowSettings();
		}
	}
}
