using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinGrid;
using Autodesk.AutoCAD.Interop;
using Autodesk.AutoCAD.ApplicationServices;
using SpreadsheetGear;
using Autodesk.AutoCAD.DatabaseServices;
using System.Diagnostics;
using System.IO;
using Color = System.Drawing.Color;
using TELBEZO.RET.AppLicensing;
using TELBEZO.Util.CommonDialogs;
using Exception = System.Exception;

namespace TELBEZO.CIM.LayerBoss
{
	partial class UpdateDrawingLayersForm : Form
	{
		/// <summary>
		///  UltraGrid MouseDown Event
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
        private void UltraGrid_MouseDown(object sender, MouseEventArgs e)
		{
			// Any failure in the shift-click selection logic is swallowed so a mouse click never
			// raises an error dialog.
			try
			{
				UltraGrid grid = sender as UltraGrid;

				UIElement element = grid.DisplayLayout.UIElement;

				// Resolves the grid element under the pointer to its cell; clicks on headers,
				// scrollbars or empty space give null and do nothing.
				UltraGridCell cell = element.ElementFromPoint(new Point(e.X, e.Y)).GetContext(typeof(UltraGridCell)) as UltraGridCell;

				// Ctrl-clicks are left to the grid's own multi-select handling, so only plain and
				// Shift clicks toggle Ignore or Swap.
				if (cell != null)
				{
					// Check if Control key is pressed or not
					if (ModifierKeys != Keys.Control)
					{
						// Check the modifier key
						// Check if ignore column is selected or not
						if (cell.Column.Key.Equals("Ignore"))
						{ 
							// Check if old selection is available
							if (grid.Selected.Rows.Contains(oldSelectionRow))
							{
								// When the clicked row is the one whose selection change was
								// cancelled in BeforeSelectChange, only a Shift-click toggles the
								// cell, so a range gesture over a selected row edits it instead of
								// changing the selection.
								if (ModifierKeys == Keys.Shift)
								{
									SetIgnoreCell(grid, cell);
								}
							}
							// Old selection is not available
							else if (!newSelection &&  grid.Selected.Rows.Count == 1)
							{
								SetIgnoreCell(grid, cell);
							}
							else
							{
								// Clears the flag set by BeforeSelectChange so the next click on
								// this row is treated as an edit.
								newSelection = false;
							}
						}
						// Otherwise its swap layer columns
						else if (cell.Column.Key.Equals("swapLayers"))
						{
							// Check if old selection is available
							if (grid.Selected.Rows.Contains(oldSelectionRow))
							{
								if (ModifierKeys == Keys.Shift)
								{
									SetSwapCell(grid, cell);
								}
							}
							// Old selection is not available
							else if (!newSelection && grid.Selected.Rows.Count == 1)
							{
								// Same rule as the Ignore column: a single-row selection that was
								// not just created is edited directly.
								SetSwapCell(grid, cell);
							}
							else
							{
								newSelection = false;
							}
						}
					}
				}

			}
			catch
			{
			}
		}


		/// <summary>
		/// Ultragrid Mouse Up Event
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
        private void UltraGrid_MouseUp(object sender, MouseEventArgs e)
		{
			// Failures while updating cell activation are swallowed so releasing the mouse never
			// shows an error.
			try
			{
				UltraGrid grid = sender as UltraGrid;
				// If single selection then do things
				if (grid.Selected.Rows.Count == 1)
				{
					// Loop in all the rows of grid
					foreach (UltraGridRow row in grid.Rows)
					{
						//Check Ignore cell is true or false
						if (row.Cells["Ignore"].Value.Equals(true))
						{
							// Do not allow editing for Swap Cell
							row.Cells["Swap"].Activation = Activation.NoEdit;
						}
						else
						{
							// Allow editing for Swap Cell
							row.Cells["Swap"].Activation = Activation.AllowEdit;
						}
					}
				}
				else
				{
					// Loop in all the rows of grid
					foreach (UltraGridRow row in grid.Rows)
					{
						// Do not allow editing for Swap Cell
						row.Cells["Swap"].Activation = Activation.NoEdit;
					}
				}

			}
			catch
			{
			}
		}


		/// <summary>
		/// Ultragrid Before Select Change 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
        private void UltraGrid_BeforeSelectChange(object sender, BeforeSelectChangeEventArgs e)
		{
			try
			{
				UltraGrid grid = sender as UltraGrid;
				// The active row is the row the pointer was on before the selection changes.
				UltraGridRow row = grid.ActiveRow;
				// Check if selection is available for active row
				if (grid.Selected.Rows.Contains(row))
				{
					// Check if shift key is pressed
					if (ModifierKeys == Keys.Shift)
					{
						// Shift-click on an already selected row would extend the selection;
						// cancelling keeps the selection and records the row so MouseDown treats
						// the click as an edit of that row.
						e.Cancel = true;
						oldSelectionRow = row;
					}
				}
				else
				{
					// Marks that this click changes the selection, so MouseDown will not toggle a
					// cell on the same click.
					newSelection = true;
				}
			}
			catch
			{
			}
		}


		/// <summary>
		/// Apply button click event
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnApply_Click(object sender, EventArgs e)
		{
			// Checked before the try so a lapsed license returns silently without touching the
			// grids or the drawing.
			if (!Common.LicenseIsStillValid(m_LicenseManager))
			{
				return;
			}
			try
			{
				if (String.IsNullOrEmpty(txtExcelFile.Text))
				{
					MessageBox.Show("Select the file with layer properties.",//Layer key definition file
									"Error",
									MessageBoxButtons.OK,
									MessageBoxIcon.Warning);
					return;
				}
				if (!File.Exists(txtExcelFile.Text))
				{
					MessageBox.Show(string.Format("File {0} does not exist.", txtExcelFile.Text),
									 "Error",
									 MessageBoxButtons.OK,
									 MessageBoxIcon.Warning);
					return;
				}

				PostMessage("Please Wait...",Color.Black);
				statusStrip1.Refresh();
				// The current drawing is read through the open document; any other entry is a
				// path, and its plot style mode is read from that file.
				string strDwgSelection = cmbDrawingList.SelectedItem.ToString();
				bool blnPStyleMode=false;
				if (strDwgSelection.Equals(Common.CurrentDrawing))
				{
					blnPStyleMode = DrawingDetails.GetPStyleMode();
				}
				else
				{
					blnPStyleMode = DrawingDetails.GetPStyleMode(cmbDrawingList.SelectedItem.ToString());
				}

				//Checking if columns exist
				DataTable table = SpreadsheetFunctions.ImportLayerSpreadsheet(txtExcelFile.Text);
				//Check for appropriate Plot Style and Excel View Mode
				if (table.TableName=="Invalid Table")
				{
					tsslabel.Text = "";
					MessageBox.Show("The selected Excel file contains invalid or duplicate column headers. Please make sure all of the required columns are present and spelled correctly.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
				

				// A CTB drawing with a plot style column: more than 11 columns means the sheet has
				// the twelfth, STB-only plot style column.
				if (blnPStyleMode&&table.Columns.Count > 11)
				{
					tsslabel.Text = "";
					DialogResult dialogResult = MessageBox.Show("Excel file contains a Plot Style column (STB-based), but the selected drawing is CTB-based. The Plot Style column will be ignored.", "Error", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
					if (dialogResult == DialogResult.OK)
					{
						// Set before AnalyzeDrawingLayers so the analysis skips the plot style
						// column; ResetVariableDefaults on failure or cancel clears it for the
						// next run.
						Common.IgnorePlotStyle = true;
						if (Commands.AnalyzeDrawingLayers(cmbDrawingList.SelectedItem.ToString(), txtExcelFile.Text, rbSyncDwgLay.Checked, this, true))
						{
							pnlUpdateDwgReport.Visible = true;
							ExpandGroupBoxes();
							//Lock: [Please wait...] - because of function [SetIgnoreType("Please Wait...")] in [GetAllLayers(dt)]
							if (tsslabel.Text.Equals("Please Wait...")) { tsslabel.Text = ""; }
						}
						else
						{
							Common.ResetVariableDefaults();
						}
					} else if (dialogResult == DialogResult.Cancel)
					{
						Common.ResetVariableDefaults();
					}
				}
				else if (!blnPStyleMode && table.Columns.Count < 12)
				{
					tsslabel.Text = "";
					DialogResult dialogResult = MessageBox.Show("Excel file is missing columns. For existing Layers these values will remain unchanged. For new Layers, default settings will be used.", "Error", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
					if (dialogResult == DialogResult.OK)
					{
						Common.IgnorePlotStyle = true;
						if (Commands.AnalyzeDrawingLayers(cmbDrawingList.SelectedItem.ToString(), txtExcelFile.Text, rbSyncDwgLay.Checked, this, true))
						{
							pnlUpdateDwgReport.Visible = true;
							ExpandGroupBoxes();
							//Lock: [Please wait...] - because of function [SetIgnoreType("Please Wait...")] in [GetAllLayers(dt)]
							if (tsslabel.Text.Equals("Please Wait...")) { tsslabel.Text = ""; }
						}
						else
						{
							Common.ResetVariableDefaults();
						}
					} else if (dialogResult == DialogResult.Cancel)
					{
						Common.ResetVariableDefaults();
					}
				}
				else if (Commands.AnalyzeDrawingLayers(cmbDrawingList.SelectedItem.ToString(), txtExcelFile.Text, rbSyncDwgLay.Checked, this, true))
				{
					pnlUpdateDwgReport.Visible = true;
					ExpandGroupBoxes();
					//Lock: [Please wait...] - because of function [SetIgnoreType("Please Wait...")] in [GetAllLayers(dt)]
					if (tsslabel.Text.Equals("Please Wait...")) { tsslabel.Text = ""; }
				}
				else
				{
					Common.ResetVariableDefaults();
				}
			}
			catch (Exception ex)
			{
				// Every failure in loading or analysing is shown to the user, which the grid event
				// handlers do not do.
				Common.ShowException(ex, "Applying Drawing Layers changes",this);
			}
		}



		/// <summary>
		/// Closing Main Form
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnClose_Click(object sender, EventArgs e)
		{
			try
			{
				// Close
				Close();
			}
			catch (Exception ex)
			{
				Common.ShowException(ex, "Closing form",this);
			}
		}


		/// <summary>
		/// Creates a Excel File with all the available layers in the  drawing. This file has a 'Ignore' and 'Swap' 'column.  
		/// </summary>
		/// <param name="sender"> Button</param>
		/// <param name="e"> event</param>
		private void btnOPenSampleFile_Click(object sender, EventArgs e)
		{
			if (!Common.LicenseIsStillValid(m_LicenseManager))
			{
				return;
			}
			try
			{

				// The drawing's linetypes, lineweights and plot styles are joined with commas so
				// the template can offer them as allowed values; a name that contains a comma
				// would be split.
				List<string> lineTypes = DrawingDetails.GetLineTypes();
				string strLineTypes = string.Join(",", lineTypes);

				List<string> lineweights = DrawingDetails.GetAllLineWeights();
				string strLineWeights = string.Join(",", lineweights);

				// The true argument is passed to GetPlotStyles, whose code is not shown here.
				List<string> plstyles = DrawingDetails.GetPlotStyles(true);
				string strPlotStyles = string.Join(",", plstyles);

				//function is in class SpreadsheetFunctions
				IWorkbook workbook = SpreadsheetFunctions.ExportDrawingLayerExcelTemplate(strLineTypes, strLineWeights,strPlotStyles);

				// Create Save as dialog
				SaveFileDialog saveExcelFile = new SaveFileDialog();
				saveExcelFile.Filter = "Excel files (*.xlsx)|*.xlsx";
				saveExcelFile.FilterIndex = 0;
				// Chose where to save the excel file
				saveExcelFile.RestoreDirectory = true;

				// Suggested name only; the user may save anywhere, and RestoreDirectory puts the
				// working directory back after the dialog closes.
				saveExcelFile.FileName = "Civil3DDrawingLayersSampleExcel.xlsx";

				// Click on OK
				if (saveExcelFile.ShowDialog() == DialogResult.OK)
				{
					// Get Path
					string spreadSheetPath = saveExcelFile.FileName;
					// Check if file exists
					if (File.Exists(spreadSheetPath))
					{
						// Check if file is in use
						if (Commands.IsFileInUse(spreadSheetPath))
						{
							MessageBox.Show(String.Format("{0} is being using by another process.", spreadSheetPath), "Layer Boss",
								MessageBoxButtons.OK, MessageBoxIcon.Error);
							return;
						}
					}

					// Export excel file to a path
					workbook.SaveAs(spreadSheetPath, FileFormat.OpenXMLWorkbook);
					if (MessageBox.Show(String.Format("Civil 3D Drawing Layers sample excel exported to the location: {0} \n\nDo you want to open the file?", spreadSheetPath), "Layer Boss",
						MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
					{
						// Opens the file with whatever program the shell associates with .xlsx.
						Process.Start(spreadSheetPath);
					}
				}

			}
			catch (Exception ex)
			{
				Common.ShowException(ex, "Open Sample Excel File",this);
			}
		}


		/// <summary>
		/// Drawing list selection changed, lets the user browse for a drawing
		/// </summary>
		/// <param name="sender">Drawing list</param>
		/// <param name="e">event</param>
		private void cmbDrawingList_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				// The list holds a "Browse..." entry; choosing it opens a file dialog instead of
				// selecting a drawing.
				if (cmbDrawingList.Text.Equals("Browse..."))
				{
					OpenFileDialog openDrawing = new OpenFileDialog
					{
						Title = "Open Drawing",
						Filter = "AutoCAD File|*.dwg|AutoCAD Template|*.dwt",
						FilterIndex = SetFilterIndex()
					};
					if (UserSettings.Default.DrawingSelectionDefault == "AutoCAD Template|*.dwt")
					{
						// Start in the template folder
						string templatePath = ((AcadPreferences)Autodesk.AutoCAD.ApplicationServices.Application.Preferences).Profiles.Application.Preferences.Files.TemplateDwgPath;
						openDrawing.InitialDirectory = templatePath;
					}
					else
					{
						// A stored folder that is invalid is ignored and the dialog opens at its
						// default folder.
						try
						{
							openDrawing.InitialDirectory = UserSettings.Default.DwgFilePath;
						}
						catch
						{
						}
					}

					if (openDrawing.ShowDialog(this) == DialogResult.OK)
					{
						// The chosen file is added to the list and selected, which raises this
						// handler again; that second call does nothing because the text is no
						// longer "Browse...".
						int index = cmbDrawingList.Items.Add(openDrawing.FileName);
						cmbDrawingList.SelectedIndex = index;
						// The last folder is saved only for drawings; templates always start in
						// the template folder.
						if (UserSettings.Default.DrawingSelectionDefault == "AutoCAD File|*.dwg")
						{
							string strFolder = openDrawing.FileName;
							// A path from the file dialog always holds a backslash, so LastIndexOf
							// is never -1 here.
							strFolder = strFolder.Substring(0, strFolder.LastIndexOf("\\"));
							UserSettings.Default.DwgFilePath = strFolder;
						}
						UserSettings.Default.DrawingSelectionDefault = FindDrawingDefault(openDrawing.FileName);
						UserSettings.Default.Save();
					}
					else
					{
						// On cancel the selection goes back to the current drawing so "Browse..."
						// does not stay selected.
						cmbDrawingList.SelectedIndex = cmbDrawingList.FindStringExact(Common.CurrentDrawing);
					}
				}
			}
			catch (Exception ex)
			{
				Common.ShowException(ex, "", this);
			}
		}


		/// <summary>
		/// Returns the file dialog filter matching the extension of the file
		/// </summary>
		/// <param name="InString">File name</param>
		/// <returns>Filter</returns>
		private string FindDrawingDefault(string InString)
		{
			string strFilter;
			// Takes the last four characters, so "C:\a\site.DWT" gives ".DWT" and falls to the
			// default .dwg filter because the comparison is case-sensitive. Names shorter than
			// four characters throw.
			string strExtension = InString.Substring(InString.Length - 4);
			if (strExtension == ".dwg")
			{
				strFilter = "AutoCAD File|*.dwg";
			}
			else if (strExtension == ".dwt")
			{
				strFilter = "AutoCAD Template|*.dwt";
			}
			else
			{
				strFilter = "AutoCAD File|*.dwg";
			}
			return strFilter;
		}


		/// <summary>
		/// Swap the drawing layers
		/// </summary>
		/// <param name="sender">Apply Swap Button </param>
		/// <param name="e">event</param>
		private void btnExecute_Click(object sender, EventArgs e)
		{

			try
			{
				// True when any spreadsheet column was flagged with an error; nothing is written
				// to the drawing while any flag is set.
				if (!excelErrors.All(err => { return !err; }))
				{
					MessageBox.Show(ErrorString(excelErrors), "Layer Boss", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}

				// Each row is a pair: the layer to remove and the layer its references move to.
				DataTable dt = new DataTable();
				// Set Key
				dt.Columns.Add("layer", typeof(string));
				dt.Columns.Add("swapWithLayer", typeof(string));

				// Loop in all the rows
				foreach (UltraGridRow row in ultraGridCannotDelete.Rows)
				{
					// Check if ignore is not checked
					if (Object.Equals(false, row.Cells["Ignore"].Value))
					{

						dt.Rows.Add(row.Cells[Common.LAYER_NAME].Value.ToString(), row.Cells["swapLayers"].Value.ToString());

					}
				}

				foreach (UltraGridRow row in ultraGridDeletedLayersDescriptionKey.Rows)
				{
					// Check if ignore is not checked
					if (Object.Equals(false, row.Cells["Ignore"].Value))
					{

						dt.Rows.Add(row.Cells[Common.LAYER_NAME].Value.ToString(), row.Cells["swapLayers"].Value.ToString());

					}
				}


				// The layer property updates run before the swaps, so swap targets created as new
				// layers exist when references move to them.
				Commands.UpdateDrawingLayers(cmbDrawingList.SelectedItem.ToString(),
					ultraGridNewKeys.DataSource as DataTable,ultraGridChangedLayers.DataSource as DataTable,ultraGridDeletedLayers.DataSource as DataTable,
					ultraGridUnchangedLayers.DataSource as DataTable);
				Commands.SwapLayers(cmbDrawingList.SelectedItem.ToString(), dt);
				Close();
			}
			catch(Exception ex)
			{
				Common.ShowException(ex, "Executing Drawing Layer Updates",this);
			}
			finally
			{
				// Runs on success and on failure, so shared state such as IgnorePlotStyle never
				// carries into the next run.
				Common.ResetVariableDefaults();

			}
		}

		/// <summary>
		/// Return Error message
		/// </summary>
		/// <param name="excelErrors"></param>
		/// <returns></returns>
		private string ErrorString(List<bool> excelErrors)
		{
			string ErrorString;
			{
				ErrorString = "Errors:";
				// The list is indexed by the same column constants as the grid, so it must hold an
				// entry for every index up to the largest constant used here.
				if (excelErrors[Common.LAYER_NAME])
				{
					ErrorString += "\n- Layer column contains invalid characters: <>/\\\":;?*|,='";
				}
				if (excelErrors[Common.LAYER_ON])
				{
					ErrorString += "\n- Layer On column contains invalid entries.";
				}
				if (excelErrors[Common.LAYER_FREEZE])
				{
					ErrorString += "\n- Layer Freeze column contains invalid entries..";
				}
				if (excelErrors[Common.LAYER_NEWVPFREEZE])
				{
					ErrorString += "\n- Layer New VP Freeze column contains invalid entries.";
				}

				if (excelErrors[Common.LAYER_LOCK])
				{
					ErrorString += "\n- Layer Lock column contains invalid entries.";
				}
				if (excelErrors[Common.LAYER_PLOT])
				{
					ErrorString += "\n- Layer Plot column contains invalid entries.";
				}
				if (excelErrors[Common.LAYER_COLOR])
				{
					ErrorString += "\n- Layer Color column contains invalid entries.";
				}
				if (excelErrors[Common.LAYER_LINETYPE])
				{
					ErrorString += "\n- Layer Linetype column contains invalid entries.";
				}
				if (excelErrors[Common.LAYER_LINEWEIGHT])
				{
					ErrorString += "\n- Layer LineWeight column contains invalid entries.";
				}
				if (excelErrors[Common.LAYER_TRANSPARENCY])
				{
					ErrorString += "\n- Layer Transparency column contains invalid entries.";
				}
				if (excelErrors[Common.LAYER_PLOTSTYLE])
				{
					ErrorString += "\n- Layer PlotStyle column contains invalid entries.";
				}
				if (excelErrors[Common.LAYER_DESCRIPTION])
				{
					ErrorString += "\n- Layer Description column contains invalid entries.";
				}
			}
			return ErrorString;
		}


		/// <summary>
		/// Event when the close button is clicked.
		/// </summary>
		/// <param name="sender">Button</param>
		/// <param name="e">Event</param>
		private void btnCancel_Click(object sender, EventArgs e)
		{
			try
			{
				// reset
				Common.ResetVariableDefaults();
				//close
				Close();
			}
			catch (Exception ex)
			{
				Common.ShowException(ex,"Closing Drawing Layers Report Form",this);
			}
		}


		/// <summary>
		/// reloads update drawing layers
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnReload_Click(object sender, EventArgs e)
		{
			try
			{
				PostMessage("Please Wait...", Color.Black);
				statusStrip1.Refresh();

				// Shared state is reset first so a reload matches a fresh Apply, keeping the
				// IgnorePlotStyle choice accepted at Apply.
				bool blnIgnorePlotStyle = Common.IgnorePlotStyle;
				Common.ResetVariableDefaults();
				Common.IgnorePlotStyle = blnIgnorePlotStyle;
				Commands.AnalyzeDrawingLayers(cmbDrawingList.SelectedItem.ToString(), txtExcelFile.Text, rbSyncDwgLay.Checked,  this, true);
				//Lock: [Please wait...] - because of function [SetIgnoreType("Please Wait...")] in [GetAllLayers(dt)]
				if (tsslabel.Text.Equals("Please Wait...")) { tsslabel.Text = ""; }
			}
			catch (Exception ex)
			{
				Common.ShowException(ex,"Reloading ",this);
			}
		}

		/// <summary>
		/// Goes back to the update drawing panel
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnBack_Click(object sender, EventArgs e)
		{
			try
			{
				// Returns to the input panel and clears the analysis state, so Apply must run
				// again before Execute.
				Common.ResetVariableDefaults();
				pnlUpdateDwgReport.Visible = false;
				pnlUpdateDrawing.Visible = true;
				PostMessage("", Color.Black);
			}
			catch
			{

			}

		}

		/// <summary>
		/// Expands GroupBoxes according to size of rows/number of entries
		/// </summary>
		internal void ExpandGroupBoxes()
		{
			try
			{ 
				// Empty grids keep their designer size and expanded state.
				if(ultraGridNewKeys.Rows.Count >= 1)
				{
					SetGroupBoxSize(ultraGridNewKeys, ultraExpandableGroupBoxNewLayers);
				}
				if (ultraGridChangedLayers.Rows.Count >= 1)
				{
					SetGroupBoxSize(ultraGridChangedLayers, ultraExpandableGroupBoxUpdatedLayers);
				}
				if (ultraGridUnchangedLayers.Rows.Count >= 1)
				{
					SetGroupBoxSize(ultraGridUnchangedLayers, ultraExpandableGroupBoxUnChangedLayers);
				}
				if (ultraGridDeletedLayers.Rows.Count >= 1)
				{
					SetGroupBoxSize(ultraGridDeletedLayers, ultraExpandableGroupBoxDeletedLayers);
				}
				if (ultraGridDuplicateLayers.Rows.Count >= 1)
				{
					SetGroupBoxSize(ultraGridDuplicateLayers, ultraExpandableGroupBoxDuplicateLayers);
				}
				if (ultraGridCannotDelete.Rows.Count >= 1)
				{
					SetGroupBoxSize(ultraGridCannotDelete, ultraExpandableCannotDelete);
				}
				if (ultraGridDeletedLayersDescriptionKey.Rows.Count >= 1)
				{
					SetGroupBoxSize(ultraGridDeletedLayersDescriptionKey, ultraExpandabledDeletedLayersDescriptionKey);
				}
			}
			catch
			{ }
		}

		/// <summary>
		/// Sets GroupBox sizes based on the number of rows
		/// </summary>
		/// <param name="ultraGrid"></param>
		/// <param name="groupBox"></param>
		private void SetGroupBoxSize(UltraGrid ultraGrid, UltraExpandableGroupBox groupBox)
		{
			try
			{ 
				groupBox.Expanded = true;
				// Row count sets the height: up to 5 rows gives 150, 6 to 10 gives 240, and more
				// than 10 gives 300, with the grid scrolling beyond that.
				if (ultraGrid.Rows.Count <= 5)
				{
					groupBox.Height = 150;
				}
				else if (ultraGrid.Rows.Count <= 10)
				{
					groupBox.Height = 240;
				}
				else
				{
					groupBox.Height = 300;
				}
			}
			catch
			{ }
		}

		private void tsbSupport_Click(object sender, EventArgs e)
		{
			Common.ContactSupport(TELBEZOSupportType.NewFeature, this);
		}

		/// <summary>
		/// TRACE button click
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e">UltraGrid ClickCellButton event argument</param>
		private void UltraGridCannotDelete_ClickCellButton(object sender, CellEventArgs e)
		{
			try
			{
				List<string> strLayers = new List<string>();
				// "Layers" is the category given to the trace form, which opens filtered on the
				// clicked layer.
				strLayers.Add("Layers");
				//Launch Template Tracker using Selected Layers and Layers.
				LayerTrace.MainForm templateTracker = new LayerTrace.MainForm();
				// The row is taken from the grid by the clicked row's index, which refers to this
				// grid's top-level rows.
				string strLayerName = ultraGridCannotDelete.Rows[e.Cell.Row.Index].Cells[Common.LAYER_NAME].Value.ToString();

				templateTracker.listLayers.FilterText = strLayerName;
				// Modal, so the reanalysis below sees any changes the user made in the trace form.
				templateTracker.ShowDialog();

				PostMessage("Refreshing.Please Wait...", Color.Black);
				statusStrip1.Refresh();
				//Call new method to reload lists hopefully quicker than re-running all layers.

				AnalyzeCannotDeleteLayers();
				//Lock: [Refreshing.Please wait...] - because of function [SetIgnoreType("Please Wait...")] in [AnalyzeCannotDeleteLayers()]
				if (tsslabel.Text.Equals("Refreshing.Please Wait...")) { tsslabel.Text = ""; }
				// Selects the row again because the refresh can change the selection.
				e.Cell.Row.Selected = true;
			}
			catch (Exception ex)
			{
				Common.ShowException(ex,"Opening Template Tracker",this);
			}
		}


		/// <summary>
		/// Analyzes cannotDeleteLayers, used for reload after trace
		/// Works similarity to AnalyzeDrawingLayers, but only seeks the layers listed in ultraGridCannotDelete
		///		- Rows will be removed from Cannot Delete if they show as free after the trace.
		///	    - successfully deleted layers will be added to the removed section
		///		  along with localized understanding that it was 'Missing'			
		/// </summary>
		private void AnalyzeCannotDeleteLayers()
		{
			try
			{
				//get backups of ultragrids to back out of trace if needed.
				DataTable dtCannotDeleteLayers = (ultraGridCannotDelete.DataSource as DataTable).Copy();
				Commands.GetCannotDeleteLayers(cmbDrawingList.SelectedItem.ToString(), ref dtCannotDeleteLayers);
				List<string> missingLayers = dtCannotDeleteLayers.AsEnumerable().Select(row => row.Field<string>(Common.LAYER_NAME)).ToList();
				//if we have missingLayers add them to remove column
				//red layers in remove column and Cannot delete (References removed from Cannot Delete)!
				int num = 0;
				string message = "";
				if (ultraGridDeletedLayers.Rows.Count>0)
				{
					if(dtCannotDeleteLayers.Rows.Count > 0)
					{
						DataTable dt = ultraGridDeletedLayers.DataSource as DataTable;
						foreach (DataRow dr in dtCannotDeleteLayers.Rows)
						{

							// ItemArray copies by position, so both tables need the same column
							// order.
							dt.Rows.Add(dr.ItemArray);

						}
						ultraGridDeletedLayers.DataSource = dt;
						ultraExpandableGroupBoxDeletedLayers.Expanded = true;
						num = dtCannotDeleteLayers.Rows.Count;
						message = string.Format("Deleted Layers: {0}", num);
						ultraExpandableGroupBoxDeletedLayers.Text = message;
					}
				}
				else if (dtCannotDeleteLayers.Rows.Count > 0)
				{
					ultraGridDeletedLayers.DataSource = dtCannotDeleteLayers;
					ultraExpandableGroupBoxDeletedLayers.Expanded = true;
					num = dtCannotDeleteLayers.Rows.Count;
					message = string.Format("Deleted Layers: {0}", num);
					ultraExpandableGroupBoxDeletedLayers.Text = message;
				}
				foreach (var layer in missingLayers)
				{
					// Removes each freed layer from the Cannot Delete grid; a name with no
					// matching row gives null, which throws and ends the loop through the silent
					// catch.
					ultraGridCannotDelete.Rows.Where(r=>r.Cells[Common.LAYER_NAME].Value.ToString().Equals(layer)).FirstOrDefault().Delete(false);
				}

				num = ultraGridCannotDelete.Rows.Count;
				message = string.Format("Cannot Delete (References): {0}", num);
				ultraExpandableCannotDelete.Text = message;

				}
			catch
			{ }
			
		}

		/// <summary>
		/// TRACE button click
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e">UltraGrid ClickCellButton event argument</param>
		private void UltraGridDescriptionKey_ClickCellButton(object sender, CellEventArgs e)
		{
			try
			{
				List<string> strLayers = new List<string>();
				strLayers.Add("Layers");
				//Launch Template Tracker using Selected Layers and Layers.
				LayerTrace.MainForm templateTracker = new LayerTrace.MainForm();
				string strLayerName = ultraGridDeletedLayersDescriptionKey.Rows[e.Cell.Row.Index].Cells[Common.LAYER_NAME].Value.ToString();

				templateTracker.listLayers.FilterText = strLayerName;
				templateTracker.ShowDialog();

				PostMessage("Refreshing.Please Wait...", Color.Black);
				statusStrip1.Refresh();
				//Call new method to reload lists hopefully quicker than re-running all layers.
				//Description Key Layers is repeated Code, use in Layer Mapping Too
				AnalyzeDescriptionKeyLayers();
				//Lock: [Refreshing.Please wait...] - because of function [SetIgnoreType("Please Wait...")] in [AnalyzeDescriptionKeyLayers()]
				if (tsslabel.Text.Equals("Refreshing.Please Wait...")) { tsslabel.Text = ""; }
				e.Cell.Row.Selected = true;
			}
			catch (Exception ex)
			{
				Common.ShowException(ex, "Opening Template Tracker",this);
			}
		}
		/// <summary>
		/// Analyzes Description Key Layers, used for reload after trace
		/// Works similarity to AnalyzeDrawingLayers, but only seeks the layers listed in ultraGridDeletedLayersDescriptionKey
		///		- Rows will be removed from Cannot Delete if they show as free after the trace.
		///		- successfully deleted layers will be added to the removed section
		///		  along with localized understanding that it was 'Missing'			
		/// </summary>
		private void AnalyzeDescriptionKeyLayers()
		{
			try
			{
				//get backups of ultragrids to back out of trace if needed.
				DataTable dtCannotDeleteLayers = (ultraGridDeletedLayersDescriptionKey.DataSource as DataTable).Copy();
				Commands.GetDescriptionKeyLayers(cmbDrawingList.SelectedItem.ToString(), ref dtCannotDeleteLayers);
				List<string> missingLayers = dtCannotDeleteLayers.AsEnumerable().Select(row => row.Field<string>(Common.LAYER_NAME)).ToList();
				//if we have missingLayers add them to remove column
				//red layers in remove column and Cannot delete (References removed from Cannot Delete)!
				int num = 0;
				string message = "";
				if (ultraGridDeletedLayersDescriptionKey.Rows.Count > 0)
				{
					if (dtCannotDeleteLayers.Rows.Count > 0)
					{
						// Freed description key layers are added to the Deleted Layers grid, not
						// the description key grid.
						DataTable dt = ultraGridDeletedLayers.DataSource as DataTable;
						foreach (DataRow dr in dtCannotDeleteLayers.Rows)
						{

							dt.Rows.Add(dr.ItemArray);

						}
						ultraGridDeletedLayers.DataSource = dt;
						ultraExpandableGroupBoxDeletedLayers.Expanded = true;
						num = dtCannotDeleteLayers.Rows.Count;
						message = string.Format("Deleted Layers: {0}", num);
						// This count goes to the description key group box title, while the else
						// branch below sets the Deleted Layers title.
						ultraExpandabledDeletedLayersDescriptionKey.Text = message;
					}
				}
				else if (dtCannotDeleteLayers.Rows.Count > 0)
				{
					ultraGridDeletedLayers.DataSource = dtCannotDeleteLayers;
					ultraExpandableGroupBoxDeletedLayers.Expanded = true;
					num = dtCannotDeleteLayers.Rows.Count;
					message = string.Format("Deleted Layers: {0}", num);
					ultraExpandableGroupBoxDeletedLayers.Text = message;
				}
				foreach (var layer in missingLayers)
				{
					// Same removal as for Cannot Delete; a missing match throws and the rest of
					// the loop is skipped silently.
					ultraGridDeletedLayersDescriptionKey.Rows.Where(r => r.Cells[Common.LAYER_NAME].Value.ToString().Equals(layer)).FirstOrDefault().Delete(false);
				}

				num = ultraGridDeletedLayersDescriptionKey.Rows.Count;
				message = string.Format("Cannot Delete (References): {0}", num);
				ultraExpandabledDeletedLayersDescriptionKey.Text = message;

			}
			catch
			{ }

		}
	}
}
