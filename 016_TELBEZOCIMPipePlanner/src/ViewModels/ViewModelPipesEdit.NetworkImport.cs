namespace TELBEZO.CIM.PipePlanner.ViewModels
{
	#region Namespace Reference

	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Linq;
	using System.Threading;
	using System.Windows.Forms;
	using TELBEZO.CIM.PipePlanner.Classes;
	using TELBEZO.CIM.PipePlanner.Enums;
	using TELBEZO.CIM.PipePlanner.Extension;
	using TELBEZO.C3D.Shared.ViewModels;
	using TELBEZO.Wpf.Shared;
	using Autodesk.AutoCAD.DatabaseServices;
	using Autodesk.Civil.DatabaseServices;
	using SpreadsheetGear;

	#endregion Namespace Reference

	/// <summary>
	/// This class behind the view of main pipe planner editor.
	/// It represents the logic to manage the data and progress so on...
	/// </summary>
	internal partial class ViewModelPipesEdit : CivilMainViewModelBase
	{

		/// <summary>
		/// This method is used to import the mapped dataset content to pipe network.
		/// </summary>
		/// <param name="sender">Represents sender.content</param>
		/// <param name="dtImportValues">Represents argument of dataset</param>
		private void ExecuteImportCommand(object sender, System.Data.DataTable dtImportValues)
		{
			bool bContinue = true;

			// MapData runs under the workbook lock on its own. A false result stops the import
			// before any progress is shown or any part is changed.
			WorkbookLock.WithLock(() => { bContinue = MapData(dtImportValues); });

			if (!bContinue)
			{
				return;
			}

			ProgressEventArgs progressArgs = new ProgressEventArgs(true);

            try
			{
				// Lock the current workbook until change done.
				WorkbookLock.GetLock();

				bool createdNewAttrd = false;

				// A null or empty table changes nothing and only shows the no-record message.
				if (dtImportValues != null && dtImportValues.Rows.Count > 0)
				{
					//calculating the total rows in dataset
					int totalRows = dtImportValues.Rows.Count;
					int i = 1;

					// Start transaction for update attribute values.
					using (activeDocument.LockDocument())
					using (Transaction currentTransaction = activeDocument.Database.TransactionManager.StartTransaction())
					{
						// Iterate the row of the dataset
						foreach (System.Data.DataRow dr in dtImportValues.Rows)
						{
							// Rows are matched to parts by comparing the ID text. Only the first
							// matching part is updated, and rows with no match are skipped.
							var part = this.NetworkParts.FirstOrDefault(p => p.NetworkPartId.ToString() == dr["ID"].ToString());

							if (part != null)
							{
                                try
                                {
								    // Get Active part type i.e N/W, Pipe or Section
								    DBObject dbObject = Common.GetObjectFromId(part.NetworkPartId, currentTransaction);
								    // Any object that is not exactly a Pipe is treated as a
								    // Section.
								    NetworkType networkType = dbObject.GetType() == typeof(Pipe) ? NetworkType.Pipe : NetworkType.Section;

								    // Iterate the dataset columns 
								    foreach (System.Data.DataColumn column in dtImportValues.Columns)
								    {
									    // Get the attribute of the current column.
									    PartAttribute currentAttribute = null;
									    // Pipe_In is checked before Pipe_Out. Removing the group
									    // text means the in and out columns both resolve to the
									    // same attribute name.
									    if (column.ColumnName.Contains(AttributeGroup.Pipe_In.ToDescription()))
									    {
										    currentAttribute = this.Attributes.Where(currAttr => currAttr.Name == column.ColumnName.Replace(AttributeGroup.Pipe_In.ToDescription(), string.Empty)).FirstOrDefault();
									    }
									    else if (column.ColumnName.Contains(AttributeGroup.Pipe_Out.ToDescription()))
									    {
										    currentAttribute = this.Attributes.Where(currAttr => currAttr.Name == column.ColumnName.Replace(AttributeGroup.Pipe_Out.ToDescription(), string.Empty)).FirstOrDefault();
									    }
									    else
									    {
										    currentAttribute = this.Attributes.Where(currAttr => currAttr.Name == column.ColumnName).FirstOrDefault();
									    }

									    // Update the canonical attribute value.
									    if (currentAttribute != null)
									    {
										    // A null cell value is stored as an empty string
										    // rather than skipped.
										    string valueToUpdate = dr[column.ColumnName].ToString().NullToEmpty();
                                            
										    AttributeUtility.AttachAttribute(dbObject, this.AttributeStorage, activeDocument, currentTransaction, currentAttribute, valueToUpdate);

										    // This records that at least one attribute was
										    // written. Only then are the sheets rebuilt below.
										    if (createdNewAttrd == false)
										    {
											    createdNewAttrd = true;
										    }
									    }
								    }
                                }
                                catch (Exception){ throw; }
							}

							// Progress is scaled to 95% over the rows, using integer division.
							// With 10 rows the first row reports 1*95/10 = 9 and the last reports
							// 95. Rows with no matching part still advance the count.
							ProgressReporter.RaiseProgressEvent(progressArgs, Amendment.AM_1636, Message.EnterPipesNetworkInfo, ((i++ * 95) / totalRows));
						}

						// Update the canonical attribute.
						currentTransaction.Commit();

						activeDocument.Editor.Regen();
						activeDocument.Editor.UpdateScreen();

						// For the AM_0825 sender the sheets are not refreshed here, because the
						// window is closed below. The sender text is lower-cased before it is
						// compared.
						if (sender.ToString().ToLowerSafe() != Amendment.AM_0825)
						{
							if (createdNewAttrd)
							{
    							// Order matters here. The sheet is reset and updated, the book is
    							// cleared and reloaded from all sheets, and calculated fields are
    							// recomputed last against the reloaded data.
    							Common.ResetWorkbookToWorkbookSheet();
								UpdateWorkbook(createdNewAttrd);
								this.ActiveBook.Clear();
								this.UpdateData(Common.GetAllSheetsData(this.PipeNetworks));
								UpdateCalculatedFields();
							}
							else
							{
								MessageHandler.ShowMessage(Message.NoAttribute, MessageBoxIcon.Information);
							}
						}
					}

					if (sender.ToString().ToLowerSafe() == Amendment.AM_0825)
					{
						this.IsFormEnable = true;
						PipePlannerEditWindow.GetInstance().Close();
					}
				}
				else
				{
					MessageHandler.ShowMessage(Message.NoRecord, MessageBoxIcon.Information);
				}
			}
			catch (Exception ex)
			{
				MessageHandler.ShowMessage(ex.Message, MessageBoxIcon.Error);
			}
			finally
			{
				// Release the current workbook active sheet.
				WorkbookLock.ReleaseLock();
			}
		}

		/// <summary>
		/// This method is used to refresh all pipe network parts to the current window
		/// </summary>
		/// <param name="impNetworkParts">represents the pipe network list</param>
		internal void ImportPipeNetwork(List<PipeNetworkPart> impNetworkParts, bool createNewAttributes = true)
		{
			// Display the progress to the user
			this.UpdateProgressState(-1, Amendment.AM_1636, Message.EnterPipesNetworkInfo);
			// The form stays disabled during the import. The finally block re-enables it,
			// including after the early return for an empty list.
			this.IsFormEnable = false;

			try
			{
				if (impNetworkParts == null || impNetworkParts.Count == 0)
				{
					return;
				}

				// Remove the selected pipe part from editable list.
				var partIds = WorkbookViewExtensions.GetExcludedPipeIds(WorkbookLock);
				// Excluded parts are removed from the caller's list itself, so the caller sees the
				// shortened list as well.
				impNetworkParts.RemoveAll(selectedPart => partIds.Any(excludedPart => excludedPart == selectedPart.NetworkPartId));

				// Add the pipe network parts to the active worksheet.
				this.UpdatePipeNetwork(impNetworkParts, createNewAttributes);

				// Get the property items.
				var attriButeProperties = this.CreatePropertyDataItems(impNetworkParts);
				// Attribute, system and dynamic items are added in that order, and their columns
				// are created in the same order.
				var systemProperties = this.CreateSystemDataItems(impNetworkParts);
				var dynamicfields = this.CreateDynamicDataItems(impNetworkParts);
				List<PropertyItem> newProperties = new List<PropertyItem>();
				newProperties.AddRange(attriButeProperties);
				newProperties.AddRange(systemProperties);
				newProperties.AddRange(dynamicfields);

				// The property sheet is only built when at least one property item exists.
				if (newProperties.Count() > 0)
				{
					CreatePropertiesWorkbookSheet(newProperties);
					newProperties.Clear();
				}

				// Update the main progress bar.
				this.UpdateProgressState(85, Amendment.AM_1636, Message.EnterPipesNetworkInfo);

				// Check, if any upated atrribute found.
				if (!string.IsNullOrEmpty(this.FAEIMMOBOHGPAIMDOIMKLAFLPEONNJBPLCCI) && this.AttributesPropertyList.Any(currentAttribute => currentAttribute.Source == this.FAEIMMOBOHGPAIMDOIMKLAFLPEONNJBPLCCI))
				{
					// Sorting changes the sheet, so it runs under the workbook lock and the lock
					// is released even if the sort fails.
					try
					{
						// Lock the current workbook until change done.
						WorkbookLock.GetLock();
						this.SortData(this.FAEIMMOBOHGPAIMDOIMKLAFLPEONNJBPLCCI, this.IMPOPILDMKIADOJLNFLNDPBNJNHJMPCNIBDM);
					}
					finally
					{
						// Release the current workbook active sheet.
						WorkbookLock.ReleaseLock();
					}
				}

				// Refresh the Modified and Pipes worksheet.
				this.UpdateCalculatedFields();

				// Get current source to update into worksheet.
				this.SourceToUpdate = null;
				this.CreateWorkbookSheet();
			}
			catch (Exception ex)
			{
				this.ExceptionHandler.Show(ex, Message.PipePlannerReload, this.WindowHandle);
			}
			finally
			{
				// Update the main progress bar.
				this.FinishProgress();
				this.IsFormEnable = true;
			}
		}


		/// <summary>
		/// This method is used to refresh all pipe network parts to the current window
		/// </summary>
		/// <param name="networkParts">represents the pipe network list</param>
		private void UpdatePipeNetwork(List<PipeNetworkPart> networkParts, bool createNewAttributes = true)
		{
            try
            {
				// Lock the current workbook until change done.
				WorkbookLock.GetLock();

			    // Update the main progress bar.
                this.UpdateProgressState(10, Amendment.AM_1636, Message.EnterPipesNetworkInfo);

			    // Null values are gathered once for all parts before the loop, not once per row.
			    List<AttributeValue> nullValuesPart = this.GetNullValues(networkParts, this.AttributesPropertyList);

			    // Update the main progress bar.
                this.UpdateProgressState(30, Amendment.AM_1636, Message.EnterPipesNetworkInfo);

			    foreach (PipeNetworkPart rowItem in networkParts)
			    {
				    // The excluded IDs are read again for each part.
				    if (!WorkbookViewExtensions.GetExcludedPipeIds(WorkbookLock).Any(selectPart => selectPart == rowItem.NetworkPartId))
				    {
					    // Add the current row count in a data row.
					    int rowIndex = ActiveSheet.UsedRange.RowCount;

					    // Creates the row cell data based on current network information.
					    CreateRowCellData(this.ActiveSheet, rowIndex, rowItem, nullValuesPart);

                        if (createNewAttributes)
					    {
						    // Only when createNewAttributes is true is the part coloured and added
						    // to NetworkParts. Otherwise just its sheet row is written.
						    SetValidationColorForRow(rowItem);
						    this.NetworkParts.Add(rowItem);
					    }
				    }
			    }
            }
            catch (Exception)
            {
            }
            finally
            {
				// Release the current workbook active sheet.
				WorkbookLock.ReleaseLock();
                // Progress is finished here even on failure, so it closes before the caller
                // reports its own progress.
                this.FinishProgress();
            }
		}

		/// <summary>
		/// This method is used to add the property columns and their row cell content to the given worksheet.
		/// </summary>
		/// <param name="newProperties">Represents the property items to add</param>
		/// <param name="worksheet">Represents the worksheet to fill</param>
		private void AddPropertiesToWorksheet(List<PropertyItem> newProperties, IWorksheet worksheet)
		{
			ProgressEventArgs progressArgs = new ProgressEventArgs(true);

            try
			{
				// Lock the current workbook until change done.
				WorkbookLock.GetLock();

                IRange cells = worksheet.Cells;
				int columnLength = worksheet.UsedRange.ColumnCount;

				// Get total row count of new property list.
				int totalRow = newProperties.Count;
				int i = 50;
				List<AttributeValue> nullValuesParts = this.GetNullValues(this.NetworkParts, newProperties);

				foreach (PropertyItem item in newProperties)
				{
                    // The header goes in row 0 at the column just past the used range, so each
                    // property is appended as a new column.
                    IRange dataCells = cells[0, columnLength];
					string outputValue = this.AssignPropertyItemProperties(item);
					dataCells.Value = outputValue;

					Common.SetTabHeaderStyle(dataCells);

					// Add the current row count in a data row.
					this.CreateRowCellData(worksheet, columnLength, outputValue, nullValuesParts);

					// Only properties in the calculated-fields group get formula cells in their
					// column.
					if (item.Group.ToString().Contains(AttributeGroup.Calculated_Fields.ToDescription()))
					{
						this.CreateFormulaCaluculationCells(columnLength, outputValue);
					}

					// The column index is re-read after each property, because that property's
					// cells have widened the used range.
					columnLength = worksheet.UsedRange.ColumnCount;

					// The counter starts at 50, so this phase continues from the earlier progress.
					// With 10 properties the first step reports 50*90/60 = 75 and the last reports
					// 59*90/60 = 88, so it stays below 90.
					ProgressReporter.RaiseProgressEvent(progressArgs, Amendment.AM_1636, Message.EnterPipesNetworkInfo, ((i++ * 90) / (totalRow + 50)));
				}

				// The Node sheet skips the attribute update. Pipe uses Pipe parts and properties,
				// and any other tab uses Section.
				if (this.SelectedTabIndex != WorkbookSheet.Node)
				{
                    List<PipeNetworkPart> lstPipeNetworks = this.SelectedTabIndex == WorkbookSheet.Pipe ? this.NetworkParts.Where(currPart => currPart.NetworkType == NetworkType.Pipe).ToList() : this.NetworkParts.Where(currPart => currPart.NetworkType == NetworkType.Section).ToList();
					List<PropertyItem> lstProperty = this.SelectedTabIndex == WorkbookSheet.Pipe ? newProperties.Where(currP => currP.Suffix == WorkbookSheet.Pipe).ToList() : newProperties.Where(currP => currP.Suffix == WorkbookSheet.Section).ToList();
					this.UpdateAttributeValues(lstProperty, lstPipeNetworks);
				}

				this.SumCalculatedFields.ForEach(this.ValidatePropertyLength);
			}
			catch (Exception)
			{
			}
			finally
			{
				// Release the current workbook active sheet.
				WorkbookLock.ReleaseLock();
			}
		}

		#region Private Methods

		/// <summary>
		/// This method is used to refresh the workbook content.
		/// </summary>
		/// <param name="ifUpdateProgress">Represents the status of progress bar</param>
		private void UpdateWorkbook(bool ifUpdateProgress = false)
		{
			Exception failure = null;
			try
			{
				// Lock the current workbook until change done.
				WorkbookLock.GetLock();

				// Update the workbook content if any name in the column header is found in property source property.
				if (!string.IsNullOrEmpty(this.FAEIMMOBOHGPAIMDOIMKLAFLPEONNJBPLCCI) &&
					this.AttributesPropertyList.Any(currentAttribute => currentAttribute.Source == this.FAEIMMOBOHGPAIMDOIMKLAFLPEONNJBPLCCI))
				{
					this.SortData(this.FAEIMMOBOHGPAIMDOIMKLAFLPEONNJBPLCCI, this.IMPOPILDMKIADOJLNFLNDPBNJNHJMPCNIBDM);
				}

				List<PipeNetworkPart> pipeNetworks = new List<PipeNetworkPart>();

				// Get Node/Pipe/Section worksheet content.
				if (this.SelectedTabIndex == WorkbookSheet.Node)
				{
					pipeNetworks.AddRange(this.NetworkParts);
				}
				else if (this.SelectedTabIndex == WorkbookSheet.Pipe)
				{
					pipeNetworks.AddRange(this.NetworkParts.Where(currPart => currPart.NetworkType == NetworkType.Pipe));
				}
				else
				{
					pipeNetworks.AddRange(this.NetworkParts.Where(currPart => currPart.NetworkType == NetworkType.Section));
				}

				List<AttributeValue> nullValuesPart = new List<AttributeValue>();
				// When ifUpdateProgress is false, the null-value list stays empty and the stored
				// attribute values are not refreshed.
				if (ifUpdateProgress)
				{
					nullValuesPart = this.UpdateAttributeValues(this.AttributesPropertyList, this.NetworkParts);
				}

				// Data starts at row 1 because row 0 holds the headers, and parts are written in
				// the order of the filtered list.
				int rowIndex = 1;
				foreach (PipeNetworkPart rowItem in pipeNetworks)
				{
					// Updates the row cell data based on current network information.
					this.UpdateRowCellData(this.ActiveSheet, rowIndex, rowItem, nullValuesPart, ifUpdateProgress);
					rowIndex++;
				}
			}
			catch (Exception ex)
			{
				failure = ex;
			}
			finally
			{
				// Release the current workbook active sheet.
				WorkbookLock.ReleaseLock();
				// The 101% progress value and the result message come after the lock is released.
				if (ifUpdateProgress)
				{
					// Update the main progress bar.
                    this.UpdateProgressState(101, Amendment.AM_1636, Message.EnterPipesNetworkInfo);
					if (failure == null)
					{
						MessageHandler.ShowMessage(Message.SaveSucessfull, MessageBoxIcon.Information);
					}
					else
					{
						MessageHandler.ShowMessage(failure.Message, MessageBoxIcon.Error);
					}
				}
			}
		}

		private void UpdateWorkbook(List<object> PartsList)
		{
			try
			{
				WorkbookLock.WithLock(() =>
				{
					Thread thread = new Thread(() => { this.UpdateWorkbook(false); });
					var thradApt = Common.GetThreadApartmentState(activeDocument.Database);
					thread.SetApartmentState(thradApt);
					thread.Start();
				});
			}
			catch (Exception)
			{
			}
		}
		#endregion Private Methods
	}
}
