/*
 * Command handlers and click handlers for the pipe-network edit window, working on the spreadsheet
 * view returned by PPIMGEODCHDFOFFFKIHIPKEGMLJOCBEJKGNA, the PropertyItem list from
 * BNICGPPJIJIAPLAIGEHCALDGJLJLKPOACFMK, the PipeNetworkPart list from
 * FJPJJGDOHGGIBECDHJENHMKKAFDLIHPKIKCC and the DataTable OHGLAKJJILDCJKPPIPHCBOPJFGLPHENNKJCH. The
 * long-running Execute methods share one pattern: show progress, set IsFormEnable to false, do the
 * work, report any exception, then call FinishProgress and set IsFormEnable back to true in
 * finally. The CanExecute methods return true only when their source (workbook view, grid
 * selection or element list) is present and not empty. The sheet-editing handlers take the view's
 * lock before touching cells and release it in finally.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows;
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.CIM.PipePlanner.Classes;
using TELBEZO.CIM.PipePlanner.Enums;
using TELBEZO.CIM.PipePlanner.Extension;
using TELBEZO.Licensing.Client2;
using TELBEZO.Wpf.Shared;
using TELBEZO.Wpf.Shared.Licensing;
using fSxStKlmqHyEdGRUYu;
using SpreadsheetGear;

namespace TELBEZO.CIM.PipePlanner.ViewModels
{
	internal partial class ViewModelPipesEdit : CivilMainViewModelBase {
		/// <summary>
		/// Builds the licensing request from the add-in's host language, version build and number,
		/// executing assembly, window handle, add-in directory and tool id, and throws
		/// LicenseNotFoundException when no license is acquired.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CheckLicense()
		{
			InitializeLicensingRequest request = new InitializeLicensingRequest(((AddIn)base.AddIn).AutodeskEnvironment.Language, ((AddIn)base.AddIn).AutodeskEnvironment.VersionBuild, ((AddIn)base.AddIn).AutodeskEnvironment.VersionNumber, Assembly.GetExecutingAssembly(), base.WindowHandle, ((AddIn)base.AddIn).Environment.AddInAssemblyDirectory, ((AddIn)base.AddIn).Environment.ToolId, true, true, true);
			if (!base.InitializeLicensing(request).LicenseAcquired)
			{
				throw new LicenseNotFoundException();
			}
		}

				[MethodImpl(MethodImplOptions.NoInlining)]
				private void ExecuteLoad(object parameter)
				{
					UpdateProgressState(-1, m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7218), m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3368));
					IsFormEnable = false;
					try
					{
						// Passes false here; ExecuteReload and OnRefreshClick call the same method
						// with update set to true.
						LAKJBBIJDGMPDMKBNEEMFDHCPIBNCOOFKOFI(false);
					}
					catch (Exception ex)
					{
						 base.ExceptionHandler.Show(ex, m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(4480), base.WindowHandle);
					}
					finally
					{
						 base.FinishProgress();
						IsFormEnable = true;
					}
				}

				[MethodImpl(MethodImplOptions.NoInlining)]
				private bool CanExecuteWithWorkbook(object parameter)
				{
					// True only when the view accessor returns an object, so workbook-based
					// commands stay disabled until a view exists.
					return PPIMGEODCHDFOFFFKIHIPKEGMLJOCBEJKGNA() != null;
				}

				[MethodImpl(MethodImplOptions.NoInlining)]
				private void ExecuteReload(object parameter)
				{
					UpdateProgressState(-1, m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7280), m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3368));
					IsFormEnable = false;
					try
					{
						LAKJBBIJDGMPDMKBNEEMFDHCPIBNCOOFKOFI(update: true);
					}
					catch (Exception ex)
					{
						 base.ExceptionHandler.Show(ex, m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(4416), base.WindowHandle);
					}
					finally
					{
						 base.FinishProgress();
						IsFormEnable = true;
					}
				}

				[MethodImpl(MethodImplOptions.NoInlining)]
				private bool CanExecuteWithSelectedProperties(object parameter)
				{
					 // Cast is lazy, so Count() below enumerates the grid's SelectedItems and
					 // would throw InvalidCastException if a selected row were not a PropertyItem.
					 IEnumerable<PropertyItem> enumerable = ((PipePlannerEditWindow)base.Window).dgAllRight.SelectedItems.Cast<PropertyItem>();
					return enumerable != null && enumerable.Count() > 0;
				}

				[MethodImpl(MethodImplOptions.NoInlining)]
				private void ExecuteApplySelectedProperties(object parameter)
				{
					UpdateProgressState(-1, m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7360), m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3368));
					IsFormEnable = false;
					try
					{
						 IEnumerable<PropertyItem> enumerable = ((PipePlannerEditWindow)base.Window).dgAllRight.SelectedItems.Cast<PropertyItem>();
						// ToList copies the selection before processing starts, so the method
						// receives a fixed list even if the grid selection changes later.
						PFOHIEEGENMJONMNMCIPACBEBKBMOAILOJPB(enumerable.ToList());
					}
					catch (Exception ex)
					{
						 base.ExceptionHandler.Show(ex, m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(4526), base.WindowHandle);
					}
					finally
					{
						 base.FinishProgress();
						IsFormEnable = true;
					}
				}

				[MethodImpl(MethodImplOptions.NoInlining)]
				private bool CanExecuteWithSelectedElements(object parameter)
				{
					return SelectedPipeNetworkElements != null && SelectedPipeNetworkElements.Count > 0;
				}

				[MethodImpl(MethodImplOptions.NoInlining)]
				private void ExecuteProcessSelectedElements(object parameter)
				{
					UpdateProgressState(-1, m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7446), m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3368));
					IsFormEnable = false;
					try
					{
						 IEnumerable<PipeNetworkPart> enumerable = SelectedPipeNetworkElements.Cast<PipeNetworkPart>();
						// Uses the same call and the same allNetworks argument as
						// ExecuteProcessAllElements; the two differ only in the source list, the
						// selected elements here and every element there.
						LNEBEKLDOOCENIHMGNMPKCGGILAPIDDDFIDC(enumerable.ToList(), allNetworks: true);
					}
					catch (Exception ex)
					{
						 base.ExceptionHandler.Show(ex, m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(4416), base.WindowHandle);
					}
					finally
					{
						 base.FinishProgress();
						IsFormEnable = true;
					}
				}

				[MethodImpl(MethodImplOptions.NoInlining)]
				private void ExecuteCollapseAllGroups(object parameter)
				{
					// Collapses the group of every property item, then refreshes with the current
					// tab index so the change appears on the visible tab.
					foreach (PropertyItem pitem in PropertyItemList)
					{
						pitem.Group.IsExpanded = false;
					}
					LCBFJNKOBCNJOCIPELPGGLEEAAMFPJMAKEPC(SelectedTabIndex);
				}

				[MethodImpl(MethodImplOptions.NoInlining)]
				private void ExecuteExpandAllGroups(object parameter)
				{
					// Same as collapse but expands every group; the refresh call that follows is
					// needed for the same reason.
					foreach (PropertyItem pitem in PropertyItemList)
					{
						pitem.Group.IsExpanded = true;
					}
					LCBFJNKOBCNJOCIPELPGGLEEAAMFPJMAKEPC(SelectedTabIndex);
				}

				[MethodImpl(MethodImplOptions.NoInlining)]
				private bool CanExecuteWithElements(object parameter)
				{
					return PipeNetworkElements != null && PipeNetworkElements.Count > 0;
				}

				[MethodImpl(MethodImplOptions.NoInlining)]
				private void ExecuteProcessAllElements(object parameter)
				{
					UpdateProgressState(-1, m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7446), m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3368));
					IsFormEnable = false;
					try
					{
						 IEnumerable<PipeNetworkPart> enumerable = PipeNetworkElements;
						LNEBEKLDOOCENIHMGNMPKCGGILAPIDDDFIDC(enumerable.ToList(), allNetworks: true);
					}
					catch (Exception ex)
					{
						 base.ExceptionHandler.Show(ex, m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(4480), base.WindowHandle);
					}
					finally
					{
						 base.FinishProgress();
						IsFormEnable = true;
					}
				}

				[MethodImpl(MethodImplOptions.NoInlining)]
				private void OnInsertColumnAfterClick(object sender, RoutedEventArgs e)
				{
					InsertCustomColumns(before: false);
				}

				[MethodImpl(MethodImplOptions.NoInlining)]
				private void OnInsertColumnBeforeClick(object sender, RoutedEventArgs e)
				{
					InsertCustomColumns();
				}

				[MethodImpl(MethodImplOptions.NoInlining)]
				private void InsertCustomColumns(bool before = true)
				{
					try
					{
						PPIMGEODCHDFOFFFKIHIPKEGMLJOCBEJKGNA().GetLock();
						 IRange cells = PPIMGEODCHDFOFFFKIHIPKEGMLJOCBEJKGNA().ActiveWorksheet.Cells;
                        // Runs once per selected column, and the new columns stack at the same
                        // index num. Example: a selection that starts at column 3 and spans 2
                        // columns gives num = 3 when inserting before and num = 3 + 2 = 5 when
                        // inserting after.
                        for (int i = 0; i < PPIMGEODCHDFOFFFKIHIPKEGMLJOCBEJKGNA().RangeSelection.ColumnCount; i++)
						{
							 // A fresh property name is taken on each pass; it becomes the header
							 // cell, the PropertyItem name and the DataTable column name.
							 string propertyName = LCHEDNHBONHONEFLJKAJFOGFKFNDPHBJMDBL();
							 int num = (before ? PPIMGEODCHDFOFFFKIHIPKEGMLJOCBEJKGNA().RangeSelection.Column : (PPIMGEODCHDFOFFFKIHIPKEGMLJOCBEJKGNA().RangeSelection.Column + PPIMGEODCHDFOFFFKIHIPKEGMLJOCBEJKGNA().RangeSelection.ColumnCount));
							// Row 0 holds the headers, so the header cell of the new column is
							// cells[0, num].
							cells[0, num].EntireColumn.Insert(InsertShiftDirection.Down);
							cells[0, num].EntireColumn.Clear();
							cells[0, num].Value = propertyName;
							Common.KIHLIIMPKMHBPNCFMKLFFCMMGNLKFDBNEEFB(cells[0, num]);
							cells[0, num].ColumnWidth = 12.0;
                            // Formats data rows from 1 up to the used row count with a thin dark
                            // border and centered text, so the new column matches the existing
                            // grid.
                            for (int j = 1; j < PPIMGEODCHDFOFFFKIHIPKEGMLJOCBEJKGNA().ActiveWorksheet.UsedRange.RowCount; j++)
							{
								PPIMGEODCHDFOFFFKIHIPKEGMLJOCBEJKGNA().ActiveWorksheet.Cells[j, num].Borders.Color = SpreadsheetGear.Color.FromArgb(10, 10, 10);
								PPIMGEODCHDFOFFFKIHIPKEGMLJOCBEJKGNA().ActiveWorksheet.Cells[j, num].Borders.Weight = BorderWeight.Thin;
								PPIMGEODCHDFOFFFKIHIPKEGMLJOCBEJKGNA().ActiveWorksheet.Cells[j, num].HorizontalAlignment = HAlign.Center;
							}
							// Column 0 of the sheet holds part ids, so sheet column num maps to
							// list index num - 1 in the property list.
							BNICGPPJIJIAPLAIGEHCALDGJLJLKPOACFMK().Insert(num - 1, new PropertyItem
							{
								Id = HJBIECGGBKGHCMFGOMIMHHGOKCCDFIEJDJOL(),
								Name = propertyName,
								DisplayName = propertyName,
								IsCustomProperty = true,
								Type = NetworkType.Both,
								Group = new ExpandableGroupName
								{
									Name = AttributeGroup.Custom
								}
							});
						    // DataColumnCollection.Add throws DuplicateNameException for a name
						    // that already exists, so the column is added only when missing.
						    // AcceptChanges then commits the table state.
						    if (!OHGLAKJJILDCJKPPIPHCBOPJFGLPHENNKJCH.Columns.Contains(propertyName))
							{
								OHGLAKJJILDCJKPPIPHCBOPJFGLPHENNKJCH.Columns.Add(propertyName);
								OHGLAKJJILDCJKPPIPHCBOPJFGLPHENNKJCH.AcceptChanges();
							}
						}
					}
					catch (Exception)
					{
					}
					finally
					{
						PPIMGEODCHDFOFFFKIHIPKEGMLJOCBEJKGNA().ReleaseLock();
					}
				}

				[MethodImpl(MethodImplOptions.NoInlining)]
				private void OnInsertRowAboveClick(object sender, RoutedEventArgs e)
				{
					InsertCustomRows();
				}

				[MethodImpl(MethodImplOptions.NoInlining)]
				private void OnInsertRowBelowClick(object sender, RoutedEventArgs e)
				{
					InsertCustomRows(above: false);
				}

				[MethodImpl(MethodImplOptions.NoInlining)]
				private void InsertCustomRows(bool above = true)
				{
					try
					{
						PPIMGEODCHDFOFFFKIHIPKEGMLJOCBEJKGNA().GetLock();
						 IRange cells = PPIMGEODCHDFOFFFKIHIPKEGMLJOCBEJKGNA().ActiveWorksheet.Cells;
						// Runs once per selected row. Example: a selection that starts at row 4
						// and spans 3 rows gives num = 4 when inserting above and 4 + 3 = 7 when
						// inserting below, so each new row lands at that same index.
						for (int i = 0; i < PPIMGEODCHDFOFFFKIHIPKEGMLJOCBEJKGNA().RangeSelection.RowCount; i++)
						{
							int num = (above ? PPIMGEODCHDFOFFFKIHIPKEGMLJOCBEJKGNA().RangeSelection.Row : (PPIMGEODCHDFOFFFKIHIPKEGMLJOCBEJKGNA().RangeSelection.Row + PPIMGEODCHDFOFFFKIHIPKEGMLJOCBEJKGNA().RangeSelection.RowCount));
							 // The new id is used in three places: as the custom part's
							 // NetworkPartId, as the DataTable key, and as the value in column 0
							 // of the sheet.
							 long num2 = DEGNMMBBNBNFMBINDALHDIOBGLLDNOHHFLNI();
							FJPJJGDOHGGIBECDHJENHMKKAFDLIHPKIKCC().Add(new PipeNetworkPart
							{
								NetworkPartId = num2,
								IsCustomPart = true,
								NetworkInformation = new NetworkInfo
								{
									NetworkId = 99999L
								},
								Type = NetworkType.Both
							});
							 // Rows.Find looks rows up by primary key, so the table must have one.
							 // A row is created only if the id is not found, and its first column
							 // receives the id.
							 DataRow dataRow = OHGLAKJJILDCJKPPIPHCBOPJFGLPHENNKJCH.Rows.Find(num2);
							if (dataRow == null)
							{
								dataRow = OHGLAKJJILDCJKPPIPHCBOPJFGLPHENNKJCH.NewRow();
								dataRow[0] = num2;
								OHGLAKJJILDCJKPPIPHCBOPJFGLPHENNKJCH.Rows.Add(dataRow);
								OHGLAKJJILDCJKPPIPHCBOPJFGLPHENNKJCH.AcceptChanges();
							}
							// The new sheet row is cleared, then column 0 gets the id with a gray
							// fill and a thin border.
							cells[num, 0].EntireRow.Insert();
							cells[num, 0].EntireRow.Clear();
							cells[num, 0].Value = num2;
							cells[num, 0].Interior.Color = SpreadsheetGear.Color.FromArgb(232, 232, 232);
							cells[num, 0].Borders.Color = SpreadsheetGear.Color.FromArgb(10, 10, 10);
							cells[num, 0].Borders.Weight = BorderWeight.Thin;
                            // Cells from column 1 up to the used column count each get the
                            // PropertyItem that the extension method resolves for that cell, and
                            // that item is passed to Common with an empty string and true.
                            for (int j = 1; j < PPIMGEODCHDFOFFFKIHIPKEGMLJOCBEJKGNA().ActiveWorksheet.UsedRange.ColumnCount; j++)
							{
								 IRange rangeCell = PPIMGEODCHDFOFFFKIHIPKEGMLJOCBEJKGNA().ActiveWorksheet.Cells[num, j];
								 PropertyItem pitem = WorkbookViewExtensions.OPIBJMGFFOBMKKMHIPLECPDIFEFNBIGDEJHE(rangeCell, PPIMGEODCHDFOFFFKIHIPKEGMLJOCBEJKGNA(), BNICGPPJIJIAPLAIGEHCALDGJLJLKPOACFMK());
								Common.KIPNDFOJPICMHMLKHBEOIFBPEICPKBDKFGMF(rangeCell, pitem, string.Empty, true);
								rangeCell.HorizontalAlignment = HAlign.Center;
							}
						}
					}
					catch (Exception)
					{
					}
					finally
					{
						PPIMGEODCHDFOFFFKIHIPKEGMLJOCBEJKGNA().ReleaseLock();
					}
				}

				[MethodImpl(MethodImplOptions.NoInlining)]
				public void OnRefreshClick(object sender, RoutedEventArgs e)
				{
					// Unlike the Execute handlers, this progress display allows cancelling.
					UpdateProgressState(-1, m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3282), m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3310), allowCancel: true);
					IsFormEnable = false;
					try
					{
						LAKJBBIJDGMPDMKBNEEMFDHCPIBNCOOFKOFI(update: true);
					}
					catch (Exception ex)
					{
						 base.ExceptionHandler.Show(ex, m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7512), base.WindowHandle);
					}
					finally
					{
						 base.FinishProgress();
						IsFormEnable = true;
					}
				}

				[MethodImpl(MethodImplOptions.NoInlining)]
				public void OnRunClick(object sender, RoutedEventArgs e)
				{
					CCJFGAGACMENIDEONAGOLAABIFLONELHAIOM(null, false);
				}

				[MethodImpl(MethodImplOptions.NoInlining)]
				private void OnSelectionPrimaryClick(object sender, RoutedEventArgs e)
				{
					try
					{
						PPIMGEODCHDFOFFFKIHIPKEGMLJOCBEJKGNA().GetLock();
						 // Passes the current range selection with true while the view's lock is
						 // held; the secondary handler below differs only in passing false.
						 FCPNMLENDBDKBLICKJFFPDMGPAMNCKBOCOGE(PPIMGEODCHDFOFFFKIHIPKEGMLJOCBEJKGNA().RangeSelection, true);
					}
					finally
					{
						PPIMGEODCHDFOFFFKIHIPKEGMLJOCBEJKGNA().ReleaseLock();
					}
				}

				[MethodImpl(MethodImplOptions.NoInlining)]
				private void OnSelectionSecondaryClick(object sender, RoutedEventArgs e)
				{
					try
					{
						PPIMGEODCHDFOFFFKIHIPKEGMLJOCBEJKGNA().GetLock();
						 FCPNMLENDBDKBLICKJFFPDMGPAMNCKBOCOGE(PPIMGEODCHDFOFFFKIHIPKEGMLJOCBEJKGNA().RangeSelection, false);
					}
					finally
					{
						PPIMGEODCHDFOFFFKIHIPKEGMLJOCBEJKGNA().ReleaseLock();
					}
				}

				[MethodImpl(MethodImplOptions.NoInlining)]
				public void OnSetFlagClick(object sender, RoutedEventArgs e)
				{
					// Set and clear share one method and differ only in the boolean argument.
					HBIHMDFDHJCODGABJGMDABMMNKDPAKNADDHL(true);
				}

				[MethodImpl(MethodImplOptions.NoInlining)]
				public void OnClearFlagClick(object sender, RoutedEventArgs e)
				{
					HBIHMDFDHJCODGABJGMDABMMNKDPAKNADDHL(false);
				}
	}
}
