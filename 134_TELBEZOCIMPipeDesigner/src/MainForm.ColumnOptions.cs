/*
 * Saves the main form's window and design settings to the UserSettings singleton, lets the user
 * choose which worksheet columns are shown, and opens the user guide and about dialog. The first
 * 24 header cells of row 0 are split into three groups at LabelStartColumn and PipeRangeEndColumn.
 * ApplyColumnOptions shows an options dialog built from the visible headers of each group, then
 * hides or unhides columns by matching the checked boxes against header text, and finally calls
 * SaveColumnSettings. SaveUserSettings and ApplyColumnOptions take LockedWorkbookView's lock and
 * release it in finally; SaveColumnSettings takes no lock and is called from inside both.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using TELBEZO.Util.CommonDialogs;
using SpreadsheetGear;

namespace TELBEZO.CIM.PipeDesigner
{
	internal partial class MainForm : Form
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SaveUserSettings()
		{
			// Any exception is swallowed, so a MinCoverTextBox entry that decimal.Parse rejects
			// leaves the column settings unsaved without telling the user.
			try
			{
				LockedWorkbookView.GetLock();

				// Settings are written only in the Normal state, so a maximized or minimized
				// window doesn't overwrite the stored location and size, and in those states
				// nothing else is saved either.
				if (base.WindowState == System.Windows.Forms.FormWindowState.Normal)
				{
					UserSettings.GetInstance().MainFormWindowPosition = base.Location;
					UserSettings.GetInstance().MainFormWindowSize = base.Size;
					UserSettings.GetInstance().SelectedDesignMethod = CurrentDesignMethod;
					UserSettings.GetInstance().SelectedConstantMethod = ConstantSetting;
					UserSettings.GetInstance().DropConstant = DropUpDown.Value;
					UserSettings.GetInstance().FactorConstant = FactorUpDown.Value;
					UserSettings.GetInstance().SelectedStructureMethod = SelectedStructureMethod;
					UserSettings.GetInstance().SelectedPipeMethod = PipeSetting;
					UserSettings.GetInstance().CheckRuleViolations = CheckRuleViolations;
					UserSettings.GetInstance().CoverSettings.MinCover = decimal.Parse(MinCoverTextBox.Text);

					// Column settings are skipped while the form is still initializing.
					if (!IsInitializing)
					{
						SaveColumnSettings();
					}
				}
			}
			catch
			{
			}
			finally
			{
				LockedWorkbookView.ReleaseLock();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ShowUserGuide()
		{
			UserGuideFunctions.ShowUserGuide(Common.GetProductCode(), this);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ShowAboutDialog()
		{
			string latestDownloadAvailable = string.Empty;
			string buyNowUrl = Common.GetLicenseManager().GetBuyNowUrl();
			latestDownloadAvailable = Common.GetLicenseManager().GetLatestInstallerDownloadUrl();
			AboutForm aboutForm = new AboutForm(new AboutFormData(Common.GetProductName(), Common.GetProductVersion(), Common.GetProductDescription(), Common.GetCopyright(), Common.GetCompanyName(), Common.GetProductCode(), Assembly.GetExecutingAssembly(), latestDownloadAvailable, buyNowUrl, StringResources.MenuStrings.GetString(7096), StringResources.MenuStrings.GetString(7176))
			{
				ProductFamily = ProductFamily.CIMTools
			});
			// Shown modally with this form as owner.
			aboutForm.ShowDialog(this);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ApplyColumnOptions()
		{
			try
			{
				LockedWorkbookView.GetLock();

				List<string> firstGroupColumns = new List<string>();
				List<string> secondGroupColumns = new List<string>();
				List<string> thirdGroupColumns = new List<string>();

				// Group one covers columns 0 to LabelStartColumn minus one, group two runs up to
				// PipeRangeEndColumn minus one, and group three runs up to column 23. Only the
				// header text of columns that are visible now is passed to the dialog.
				for (int i = 0; i < SpreadsheetGearFunctions.LabelStartColumn; i++)
				{
					if (!LockedWorkbookView.ActiveWorksheet.Cells[0, i].Columns.Hidden)
					{
						firstGroupColumns.Add(LockedWorkbookView.ActiveWorksheet.Cells[0, i].Text);
					}
				}

				for (int j = SpreadsheetGearFunctions.LabelStartColumn; j < SpreadsheetGearFunctions.PipeRangeEndColumn; j++)
				{
					if (!LockedWorkbookView.ActiveWorksheet.Cells[0, j].Columns.Hidden)
					{
						secondGroupColumns.Add(LockedWorkbookView.ActiveWorksheet.Cells[0, j].Text);
					}
				}

				for (int k = SpreadsheetGearFunctions.PipeRangeEndColumn; k < 24; k++)
				{
					if (!LockedWorkbookView.ActiveWorksheet.Cells[0, k].Columns.Hidden)
					{
						thirdGroupColumns.Add(LockedWorkbookView.ActiveWorksheet.Cells[0, k].Text);
					}
				}

				OptionsForm optionsForm = new OptionsForm(PipeSetting, firstGroupColumns, secondGroupColumns, thirdGroupColumns);

				if (optionsForm.ShowDialog(this) == DialogResult.OK)
				{
					SpreadsheetGearFunctions.LoadPrecisionMode();
					// The sheet is protected with a resource password, so it has to be unprotected
					// before visibility and the active cell can change.
					WorkbookView.ActiveWorksheet.Unprotect(StringResources.MenuStrings.GetString(3084));
					IRange cellToActivate = WorkbookView.ActiveCell;
					bool keepHidden = false;

					List<string> checkedFirstGroup = new List<string>();
					List<string> checkedSecondGroup = new List<string>();
					List<string> checkedThirdGroup = new List<string>();

					// Panels inside the form's first GroupBox are identified by Name. The first
					// and third groups collect CheckBox.Tag and the second collects CheckBox.Text,
					// and these values are later compared with header cell text, so they must
					// equal the header exactly.
					GroupBox groupBox = optionsForm.Controls.OfType<GroupBox>().Where((GroupBox x) => x != null).FirstOrDefault<GroupBox>();

					if (groupBox != null)
					{
						foreach (Panel panel in groupBox.Controls.OfType<Panel>())
						{
							if (panel.Name.Equals(StringResources.MenuStrings.GetString(7258)))
							{
								foreach (CheckBox checkBox in panel.Controls.OfType<CheckBox>())
								{
									if (checkBox.Checked)
									{
										checkedFirstGroup.Add(checkBox.Tag.ToString());
									}
								}
							}
							else if (panel.Name.Equals(StringResources.MenuStrings.GetString(7290)))
							{
								foreach (CheckBox checkBox in panel.Controls.OfType<CheckBox>())
								{
									if (checkBox.Checked)
									{
										checkedSecondGroup.Add(checkBox.Text);
									}
								}
							}
							else if (panel.Name.Equals(StringResources.MenuStrings.GetString(7312)))
							{
								foreach (CheckBox checkBox in panel.Controls.OfType<CheckBox>())
								{
									if (checkBox.Checked)
									{
										checkedThirdGroup.Add(checkBox.Tag.ToString());
									}
								}
							}
						}
					}

					// The warning appears only when all three lists are empty. Because it has only
					// an OK button, keepHidden becomes true and the current column visibility is
					// left unchanged.
					if (checkedFirstGroup.Count == 0 && checkedSecondGroup.Count == 0 && checkedThirdGroup.Count == 0 && System.Windows.Forms.MessageBox.Show(StringResources.MenuStrings.GetString(7336), StringResources.MenuStrings.GetString(7424), MessageBoxButtons.OK, MessageBoxIcon.Exclamation) == DialogResult.OK)
					{
						keepHidden = true;
					}

					// The sheet update runs once with the final argument true before visibility
					// changes, and again with false afterwards.
					SpreadsheetGearFunctions.ExecuteDesignSheetUpdate(LockedWorkbookView, CivilParts, CurrentPartProperties, CurrentDesignMethod, ConstantSetting, SelectedStructureMethod, PipeSetting, CheckRuleViolations, DropUpDown.Value, FactorUpDown.Value, true);

					if (!keepHidden)
					{
						bool activeCellSet = false;
						WorkbookView.ActiveWorksheet.Unprotect(StringResources.MenuStrings.GetString(3084));
						// A column whose header matches a checked entry is unhidden, and any other
						// column is hidden except ValueResetColumn, which these loops never hide.
						// Scanning runs left to right through the groups, so the first matching
						// column supplies the row-1 cell to activate; if columns 2 and 5 are
						// checked, cell [1,2] becomes active.
						for (int column = 0; column < SpreadsheetGearFunctions.LabelStartColumn; column++)
						{
							bool found = false;
							foreach (string header in checkedFirstGroup)
							{
								if (LockedWorkbookView.ActiveWorksheet.Cells[0, column].Text == header)
								{
									LockedWorkbookView.ActiveWorksheet.Cells[0, column].Columns.Hidden = false;
									if (!activeCellSet)
									{
										cellToActivate = LockedWorkbookView.ActiveWorksheet.Cells[1, column];
										activeCellSet = true;
									}
									found = true;
									break;
								}
							}
							if (!found && column != SpreadsheetGearFunctions.ValueResetColumn)
							{
								LockedWorkbookView.ActiveWorksheet.Cells[0, column].Columns.Hidden = true;
							}
						}
						for (int column = SpreadsheetGearFunctions.LabelStartColumn; column < SpreadsheetGearFunctions.PipeRangeEndColumn; column++)
						{
							bool found = false;
							foreach (string header in checkedSecondGroup)
							{
								if (LockedWorkbookView.ActiveWorksheet.Cells[0, column].Text == header)
								{
									LockedWorkbookView.ActiveWorksheet.Cells[0, column].Columns.Hidden = false;
									if (!activeCellSet)
									{
										cellToActivate = LockedWorkbookView.ActiveWorksheet.Cells[1, column];
										activeCellSet = true;
									}
									found = true;
									break;
								}
							}
							if (!found && column != SpreadsheetGearFunctions.ValueResetColumn)
							{
								LockedWorkbookView.ActiveWorksheet.Cells[0, column].Columns.Hidden = true;
							}
						}
						for (int column = SpreadsheetGearFunctions.PipeRangeEndColumn; column < 24; column++)
						{
							bool found = false;
							foreach (string header in checkedThirdGroup)
							{
								if (LockedWorkbookView.ActiveWorksheet.Cells[0, column].Text == header)
								{
									LockedWorkbookView.ActiveWorksheet.Cells[0, column].Columns.Hidden = false;
									if (!activeCellSet)
									{
										cellToActivate = LockedWorkbookView.ActiveWorksheet.Cells[1, column];
										activeCellSet = true;
									}
									found = true;
									break;
								}
							}
							if (!found && column != SpreadsheetGearFunctions.ValueResetColumn)
							{
								LockedWorkbookView.ActiveWorksheet.Cells[0, column].Columns.Hidden = true;
							}
						}
						WorkbookView.ActiveWorksheet.Protect(StringResources.MenuStrings.GetString(3084));
					}
					SpreadsheetGearFunctions.ExecuteDesignSheetUpdate(LockedWorkbookView, CivilParts, CurrentPartProperties, CurrentDesignMethod, ConstantSetting, SelectedStructureMethod, PipeSetting, CheckRuleViolations, DropUpDown.Value, FactorUpDown.Value, false);

					if (optionsForm.IsLoading)
					{
						ResetColumnOrder();
					}

					WorkbookView.ActiveWorksheet.Unprotect(StringResources.MenuStrings.GetString(3084));
					// The header row is locked again after updating, and IsModified is cleared so
					// the column layout change doesn't mark the workbook as edited.
					WorkbookView.ActiveWorksheet.Cells[0, 0].EntireRow.Locked = true;
					cellToActivate.Activate();
					WorkbookView.ActiveWorkbook.IsModified = false;

					ResizeToContent(this, true);

					SaveColumnSettings();
				}
			}
			catch (Exception ex)
			{
				Common.ShowError(ex, StringResources.MenuStrings.GetString(7438), this);
			}
			finally
			{
				// Runs on OK, Cancel and error, so the sheet always ends up protected before the
				// lock is released.
				WorkbookView.ActiveWorksheet.Protect(StringResources.MenuStrings.GetString(3084));
				LockedWorkbookView.ReleaseLock();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SaveColumnSettings()
		{
			try
			{
				List<string> headers = new List<string>();

				// The range covers row 0, columns 0 to 23, giving 24 header strings.
				foreach (IRange cell in WorkbookView.ActiveWorksheet.Cells[0, 0, 0, 23])
				{
					headers.Add(cell.Text);
				}

				bool isValidOrder = true;
				string[] expectedHeaders;

				// The expected column order follows PipeSetting, and any value other than the
				// three listed falls back to FlowLineColumnOrder.
				if (PipeSetting == PipeMethod.PipeInvert)
				{
					expectedHeaders = Common.FlowLineColumnOrder;
				}
				else if (PipeSetting == PipeMethod.PipeCrown)
				{
					expectedHeaders = Common.CrownColumnOrder;
				}
				else if (PipeSetting == PipeMethod.PipeTop)
				{
					expectedHeaders = Common.TopColumnOrder;
				}
				else
				{
					expectedHeaders = Common.FlowLineColumnOrder;
				}

				// The membership and count checks run only when there are exactly as many headers
				// as expected names and none is blank.
				if (headers.Count == expectedHeaders.Length && !headers.Contains(""))
				{
					int topCompletionCount = 0;
					int startElevationCount = 0;
					for (int i = 0; i < expectedHeaders.Length; i++)
					{
						// Any expected name missing from the sheet headers invalidates the order.
						if (!headers.Contains(expectedHeaders[i]))
						{
							isValidOrder = false;
							break;
						}
						// These counts are taken over the expected list, so each of the two
						// resource headers must appear in it exactly twice for the order to stay
						// valid.
						if (expectedHeaders[i] == StringResources.MenuStrings.GetString(1632))
						{
							topCompletionCount++;
						}
						else if (expectedHeaders[i] == StringResources.MenuStrings.GetString(1606))
						{
							startElevationCount++;
						}
					}
					if (topCompletionCount != 2 || startElevationCount != 2)
					{
						isValidOrder = false;
					}
				}

				if (isValidOrder)
				{
					// The raw header list, in sheet order, becomes the stored column order.
					UserSettings.GetInstance().ColumnOrder = headers;
				}

				List<int> shownColumns = new List<int>();

				// Visibility is stored as column indices. For example, if only columns 3 and 7 are
				// hidden, 22 indices are saved.
				for (int j = 0; j < 24; j++)
				{
					if (!LockedWorkbookView.ActiveWorksheet.Cells[0, j].Columns.Hidden)
					{
						shownColumns.Add(j);
					}
				}

				UserSettings.GetInstance().ShownColumns = shownColumns;
				// Persists everything written to the singleton, including the values set by
				// SaveUserSettings before this call.
				UserSettings.GetInstance().Save();
			}
			catch (Exception ex)
			{
				// Failures are reported to the user with this form as owner instead of being
				// rethrown.
				Common.ShowError(ex, StringResources.MenuStrings.GetString(7522), this);
			}
		}
	}
}
