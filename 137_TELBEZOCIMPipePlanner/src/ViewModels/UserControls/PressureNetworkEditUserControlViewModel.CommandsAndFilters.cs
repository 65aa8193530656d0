/*
 * Holds the save path of the pressure-network editor and a set of small helpers and filters around
 * it. SaveNetworkChanges reads the spreadsheet-backed DataTable, finds each row's drawing object
 * by unique id, and writes every matching attribute column into the drawing in one transaction.
 * Afterwards it either reloads the networks, tree and checkbox state, or closes the dependent edit
 * window. The workbook view lock is held for the whole save and released in the finally block. The
 * other helpers filter parts and properties by part type, checked network and search text, and
 * reset the data sheet.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.CIM.PipePlanner.Classes;
using TELBEZO.CIM.PipePlanner.Enums;
using TELBEZO.Wpf.Shared;
using TELBEZO.Wpf.Shared.Commands;
using SpreadsheetGear;

namespace TELBEZO.CIM.PipePlanner.ViewModels.UserControls
{
	internal partial class PressureNetworkEditUserControlViewModel : CivilViewModelBase
	{
		internal void SaveNetworkChanges(object parameter)
		{
			// Validation runs under the workbook lock so the sheet cannot change while
			// CanSaveChanges inspects it. A false result ends the save before anything in the
			// drawing is touched.
			bool bContinue = true;
			this.GetWorkbookView().WithLock(delegate
			{
				bContinue = this.CanSaveChanges();
			});
			if (!bContinue)
			{
				return;
			}
			ProgressEventArgs args = new ProgressEventArgs(true, false);
			try
			{
				// The lock is taken inside the try so the finally block releases it on every path,
				// including the empty-table message and any exception.
				this.GetWorkbookView().GetLock();
				// Set only when at least one attribute is written; it decides between reloading
				// the view and the "changes not saved" message.
				bool flag = false;
				DataTable dataTable = this.OHGLAKJJILDCJKPPIPHCBOPJFGLPHENNKJCH;
				if (dataTable == null || dataTable.Rows.Count <= 0)
				{
					MessageHandler.ShowMessage(Strings.PrssNetworkTableCouldNotFetch, System.Windows.Forms.MessageBoxIcon.Asterisk);
				}
				else
				{
					int rowCount = dataTable.Rows.Count;
					int rowIndex = 1;
					// The document lock and a single transaction wrap every row, so all edits are
					// committed together once the loop finishes.
					using (Common.GetAcadDocument().LockDocument())
					{
						using (Transaction transaction = Common.GetAcadDocument().Database.TransactionManager.StartTransaction())
						{
							foreach (object rowItem in dataTable.Rows)
							{
								DataRow dr = (DataRow)rowItem;
								// Rows whose Unique Id matches no loaded part are skipped, but
								// they still advance the progress counter.
								PressureNetworkPart pressureNetworkPart = this.GetNetworkParts().FirstOrDefault((PressureNetworkPart p) => p.UniqueId == dr["Unique Id"].ToString());
								if (pressureNetworkPart != null)
								{
									try
									{
										DBObject dbobject = Common.GetDBObject(pressureNetworkPart.NetworkPartId, transaction);
										NetworkType networkType = NetworkType.PressurePipe;
										// The part type comes from the runtime class name:
										// PressureAppurtenance and PressureFitting map to their
										// own types, and any other name counts as a pipe.
										string name = dbobject.GetType().Name.ToString();
										if (!(name == "PressureAppurtenance"))
										{
											if (!(name == "PressureFitting"))
											{
												networkType = NetworkType.PressurePipe;
											}
											else
											{
												networkType = NetworkType.PressureFitting;
											}
										}
										else
										{
											networkType = NetworkType.PressureAppurtenance;
										}
										foreach (object columnItem in dataTable.Columns)
										{
											DataColumn column = (DataColumn)columnItem;
											PressureNetworkPartAttribute pressureNetworkPartAttribute = null;
											// Columns whose name contains the Pipe_In group
											// description are matched to Pipe_In attributes by
											// their trimmed name. Other columns need an exact name
											// match among attributes outside the Pipe_In,
											// Fitting_Out and Appurtenance_Out groups. Both cases
											// also require the attribute's VisibleFor flags to
											// include this part's type.
											if (column.ColumnName.Contains(AttributeGroup.Pipe_In.GetAttributeGroupDescription()))
											{
												pressureNetworkPartAttribute = this.GetPartAttributes().FirstOrDefault((PressureNetworkPartAttribute p) => (p.VisibleFor & networkType) == networkType && p.AttributeGroup == AttributeGroup.Pipe_In && p.Name == column.ColumnName.TrimAttributeGroupDescription<AttributeGroup>());
											}
											else
											{
												pressureNetworkPartAttribute = this.GetPartAttributes().FirstOrDefault((PressureNetworkPartAttribute p) => (p.VisibleFor & networkType) == networkType && p.AttributeGroup != AttributeGroup.Fitting_Out && p.AttributeGroup != AttributeGroup.Pipe_In && p.AttributeGroup != AttributeGroup.Appurtenance_Out && p.Name == column.ColumnName);
											}
											if (pressureNetworkPartAttribute != null)
											{
												// The cell text is converted with GetValue before
												// being written, and columns with no matching
												// attribute are ignored.
												string value = dr[column.ColumnName].ToString().GetValue();
												PressureNetworkAttributeUtility.SetAttributeValue(dbobject, transaction, pressureNetworkPartAttribute, value, false);
												flag = true;
											}
										}
									}
									catch (Exception)
									{
										// A failure on one part propagates to the outer catch, so
										// Commit is never reached and the transaction is disposed
										// without saving any row.
										throw;
									}
								}
								// Progress is scaled to at most 95. With 4 rows, integer division
								// gives 23, 47, 71 and 95.
								ProgressReporter.RaiseProgressEvent(args, "Saving Network...", "Saving...", rowIndex++ * 95 / rowCount);
							}
							transaction.Commit();
							// Regen and UpdateScreen run after Commit so the redrawn drawing shows
							// the committed values.
							Common.GetAcadDocument().Editor.Regen();
							Common.GetAcadDocument().Editor.UpdateScreen();
							// parameter must not be null, since its ToString result is normalized
							// and compared. The dependent save button skips the reload here and is
							// handled after the document lock is released.
							if (Extensions.ToNormalizedValue(parameter.ToString()) != "DependentNetworkSaveButton")
							{
								if (flag)
								{
									Common.UpdateSelectedParts();
									// The reload order matters: parts are refreshed and reloaded
									// first, then the properties are cleared, the tree is rebuilt
									// from a cloned network list, and the checkbox state is
									// reapplied.
									this.Load(true);
									this.GetPressureNetworkProperties().Clear();
									this.FillNetworkTree(Common.GetClonedCollection(PressureNetworks));
									this.CheckBoxCheckedPressureNetWork();
								}
								else
								{
									MessageHandler.ShowMessage(Strings.PrssNetworkChangeNotSave, System.Windows.Forms.MessageBoxIcon.Asterisk);
								}
							}
						}
					}
					if (Extensions.ToNormalizedValue(parameter.ToString()) == "DependentNetworkSaveButton")
					{
						// For the dependent save, the layout form is re-enabled before the edit
						// window is closed.
						this.GetLayoutViewModel().IsFormEnable = true;
						PipePlannerEditWindow.GetInstance().Close();
					}
				}
			}
			catch (Exception ex)
			{
				// Any exception, including one from a single part, is reported as an error message
				// instead of being rethrown.
				MessageHandler.ShowMessage(ex.Message, System.Windows.Forms.MessageBoxIcon.Hand);
			}
			finally
			{
				this.GetWorkbookView().ReleaseLock();
			}
		}

		private void RefreshSheetNames(string filePath)
		{
			// filePath only decides whether a refresh happens; the sheet names are read from
			// ExcelExportFilePath. An empty or null list leaves SheetNames and the current
			// selections unchanged.
			if (!string.IsNullOrEmpty(filePath))
			{
				List<string> list = ExcelOperations.GetSheetNames(ExcelExportFilePath);
				if (list != null && list.Count<string>() > 0)
				{
					// The current selections are captured before the list is cleared so each one
					// can be restored if that sheet still exists.
					string tmpPipeSheetName = PipeSheetName;
					string tmpFittingSheetName = FittingSheetName;
					string tmpAppurtenanceSheetName = AppurtenanceSheetName;
					this.SheetNames.Clear();
					foreach (string label in list)
					{
						this.SheetNames.Add(label);
					}
					// Each selection keeps its earlier sheet when it is still present and
					// otherwise falls back to the first sheet. For example, with sheets A and B
					// and a pipe sheet of C, PipeSheetName becomes A.
					PipeSheetName = (this.SheetNames.Any((string p) => p == tmpPipeSheetName) ? tmpPipeSheetName : this.SheetNames[0]);
					FittingSheetName = (this.SheetNames.Any((string p) => p == tmpFittingSheetName) ? tmpFittingSheetName : this.SheetNames[0]);
					AppurtenanceSheetName = (this.SheetNames.Any((string p) => p == tmpAppurtenanceSheetName) ? tmpAppurtenanceSheetName : this.SheetNames[0]);
				}
			}
		}

		/// <summary>
		/// These command properties have private setters, so only this class assigns them.
		/// </summary>
		public ICommand CheckBoxCheckedPressureNetWorkCommand
		{
			get
			{
				return this.DEEDMDOBEJFKAKHHCCODPDNIBAJAGJGCJMJJ;
			}
			private set
			{
				this.DEEDMDOBEJFKAKHHCCODPDNIBAJAGJGCJMJJ = value;
			}
		}

		public AddInRelayCommand SaveTemplateCommand
		{
			get
			{
				return this.ADFHNHBFEHOKNNFDEMJPCJNAMKEKJCEFJLAC;
			}
			private set
			{
				this.ADFHNHBFEHOKNNFDEMJPCJNAMKEKJCEFJLAC = value;
			}
		}

		public AddInRelayCommand PickPressureNetworkPartsFromCADCommand
		{
			get
			{
				return this.KFBPPKLGFMGNNJFBABOKJDINFFOIHKLGCFHD;
			}
			private set
			{
				this.KFBPPKLGFMGNNJFBABOKJDINFFOIHKLGCFHD = value;
			}
		}

		public AddInRelayCommand MoveRowsUpCommand
		{
			get
			{
				return this.FEMEMNKHJGBMBPBAEKBCBJEFENDCLDNEBCKK;
			}
			private set
			{
				this.FEMEMNKHJGBMBPBAEKBCBJEFENDCLDNEBCKK = value;
			}
		}

		public AddInRelayCommand MoveRowsDownCommand
		{
			get
			{
				return this.IALANFLPJICMCJPEOGCFMECGMNINNKMLJIBF;
			}
			private set
			{
				this.IALANFLPJICMCJPEOGCFMECGMNINNKMLJIBF = value;
			}
		}

		public AddInRelayCommand ExpandAllCategoriesCommand
		{
			get
			{
				return this.KHJMDPKHPIOEKPIBHGNMHNHNALNFBJGJGNDP;
			}
			private set
			{
				this.KHJMDPKHPIOEKPIBHGNMHNHNALNFBJGJGNDP = value;
			}
		}

		public AddInRelayCommand CollapseAllCategoriesCommand
		{
			get
			{
				return this.PLBFPFFIDDPAEDEBINDHNCKABNGCKAEBLONI;
			}
			private set
			{
				this.PLBFPFFIDDPAEDEBINDHNCKABNGCKAEBLONI = value;
			}
		}

		public AddInRelayCommand OpenFileSelectionDialogCommand
		{
			get
			{
				return this.DJFCLDJKINKDADPKLNMDAKENJCGABFCECJKD;
			}
			private set
			{
				this.DJFCLDJKINKDADPKLNMDAKENJCGABFCECJKD = value;
			}
		}

		private void AddPressureNetwork(NetworkInfo networkInfo)
		{
			this.PressureNetworks.Add(networkInfo);
		}

		private void AddSheetName(string sheetName)
		{
			this.SheetNames.Add(sheetName);
		}

		private bool IsNetworkRowIncluded(PipeNetworkRow row)
		{
			// A row with NetworkId 99999 is always included. Any other row is included only if its
			// network is in PressureNetworks.
			return row.NetworkId == 99999L || this.PressureNetworks.Any((NetworkInfo n) => n.NetworkId == row.NetworkId);
		}

		private bool HasNoFittingForPart(PressureNetworkPart pressureNetworkPart)
		{
			// True for a fitting or appurtenance part when no fitting exists among the loaded
			// network parts.
			return (pressureNetworkPart.Type == NetworkType.PressureFitting || pressureNetworkPart.Type == NetworkType.PressureAppurtenance) && !this.GetNetworkParts().Any((PressureNetworkPart p) => p.Type == NetworkType.PressureFitting);
		}

		private bool HasNoAppurtenanceForPart(PressureNetworkPart pressureNetworkPart)
		{
			// True for a pipe or appurtenance part when no appurtenance exists among the loaded
			// network parts.
			return (pressureNetworkPart.Type == NetworkType.PressurePipe || pressureNetworkPart.Type == NetworkType.PressureAppurtenance) && !this.GetNetworkParts().Any((PressureNetworkPart p) => p.Type == NetworkType.PressureAppurtenance);
		}

		private bool HasNoFittingForPipePart(PressureNetworkPart pressureNetworkPart)
		{
			// True for a pipe or fitting part when no fitting exists among the loaded network
			// parts.
			return (pressureNetworkPart.Type == NetworkType.PressurePipe || pressureNetworkPart.Type == NetworkType.PressureFitting) && !this.GetNetworkParts().Any((PressureNetworkPart p) => p.Type == NetworkType.PressureFitting);
		}

		private bool MatchesSearchText(PropertyItem propertyItem)
		{
			// The comparison is a whole-string, case-insensitive equality, not a substring search,
			// so "Dia" does not match "Diameter".
			return propertyItem.DisplayName.ToLower() == this.FAEIMMOBOHGPAIMDOIMKLAFLPEONNJBPLCCI.ToLower();
		}

		private void AddPressureNetworkElement(PressureNetworkPart pressureNetworkPart)
		{
			this.PressureNetworkElements.Add(pressureNetworkPart);
		}

		private void ClearDataSheet()
		{
			// Removes the last used row repeatedly until only the first row of the used range
			// remains.
			while (this.GetWorksheet().UsedRange.RowCount > 1)
			{
				this.GetWorkbookView().ActiveWorksheet.Cells[this.GetWorksheet().UsedRange.RowCount - 1, 0].EntireRow.Delete();
			}
			// Rows are cleared and accepted so the table holds no pending deletions, and the part
			// list is emptied before the rows are reloaded from what remains of the sheet.
			this.OHGLAKJJILDCJKPPIPHCBOPJFGLPHENNKJCH.Rows.Clear();
			this.OHGLAKJJILDCJKPPIPHCBOPJFGLPHENNKJCH.AcceptChanges();
			this.GetNetworkParts().Clear();
			this.LoadRows(this.GetWorkbookView().ActiveWorksheet.UsedRange, true);
		}

		private bool IsPartInVisibleNetwork(PressureNetworkPart pressureNetworkPart)
		{
			// A part is visible only when its Category equals the NetworkCode of a checked
			// network; unchecked networks never match.
			return this.PressureNetworks.Where((NetworkInfo n) => n.IsChecked).Any((NetworkInfo n) => n.NetworkCode == pressureNetworkPart.Category);
		}

		private void AddPipeAttributeProperty(PressureNetworkPartAttribute pressureNetworkPartAttribute)
		{
			// The pipe, fitting and appurtenance variants all forward to the same
			// AddAttributeProperty.
			this.AddAttributeProperty(pressureNetworkPartAttribute);
		}

		private void AddFittingAttributeProperty(PressureNetworkPartAttribute pressureNetworkPartAttribute)
		{
			this.AddAttributeProperty(pressureNetworkPartAttribute);
		}

		private void AddAppurtenanceAttributeProperty(PressureNetworkPartAttribute pressureNetworkPartAttribute)
		{
			this.AddAttributeProperty(pressureNetworkPartAttribute);
		}

		private bool MatchesSearchTextForFilter(PropertyItem propertyItem)
		{
			// Uses the same case-insensitive whole-string comparison as MatchesSearchText.
			return propertyItem.DisplayName.ToLower() == this.FAEIMMOBOHGPAIMDOIMKLAFLPEONNJBPLCCI.ToLower();
		}

		private void OnPipeCheckBoxChecked(object sender, RoutedEventArgs e)
		{
			// Each checkbox event handler forwards its sender and arguments unchanged to the
			// matching Handle method.
			this.HandlePipeCheckBoxChecked(sender, e);
		}

		private void OnPipeCheckBoxUnchecked(object sender, RoutedEventArgs e)
		{
			this.HandlePipeCheckBoxUnchecked(sender, e);
		}

		private void OnFittingCheckBoxChecked(object sender, RoutedEventArgs e)
		{
			this.HandleFittingCheckBoxChecked(sender, e);
		}

		private void OnFittingCheckBoxUnchecked(object sender, RoutedEventArgs e)
		{
			this.HandleFittingCheckBoxUnchecked(sender, e);
		}

		private void OnAppurtenanceCheckBoxChecked(object sender, RoutedEventArgs e)
		{
			this.HandleAppurtenanceCheckBoxChecked(sender, e);
		}

		private void OnAppurtenanceCheckBoxUnchecked(object sender, RoutedEventArgs e)
		{
			this.HandleAppurtenanceCheckBoxUnchecked(sender, e);
		}

		private void OnNetworkCheckBoxChecked(object sender, RoutedEventArgs e)
		{
			this.HandleNetworkCheckBoxChecked(sender, e);
		}

		private void OnNetworkCheckBoxUnchecked(object sender, RoutedEventArgs e)
		{
			this.HandleNetworkCheckBoxUnchecked(sender, e);
		}
	}
}
