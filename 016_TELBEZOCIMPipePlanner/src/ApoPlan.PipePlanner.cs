/*
 * Code-behind for a WPF editing window hosted in AutoCAD. It connects a parts grid, a properties
 * grid and a central SpreadsheetGear workbook view to a ViewModelPipesEdit, which does the real
 * work. The constructor merges saved user settings, then creates and initializes the view model.
 * Window_Loaded hands the workbook view and both grids to the view model, sets up the middle
 * worksheet, loads templates and restores the window's placement. The remaining handlers move
 * parts and properties in or out of the middle sheet, filter or forward workbook edit, selection,
 * paste and validation events, and save settings on close only while the window is enabled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using TELBEZO.CIM.PipePlanner.Classes;
using TELBEZO.CIM.PipePlanner.Extension;
using TELBEZO.CIM.PipePlanner.ViewModels;
using TELBEZO.CIM.PipePlanner.Windows;
using SpreadsheetGear.Windows.Controls;
using CivilDocument = Autodesk.Civil.ApplicationServices.CivilDocument;
using Document = Autodesk.AutoCAD.ApplicationServices.Document;
using IValidation = SpreadsheetGear.IValidation;
using MessageBoxIcon = System.Windows.Forms.MessageBoxIcon;
using Screen = System.Windows.Forms.Screen;
using ToolStripButton = TELBEZO.Wpf.Shared.Views.UserControls.ToolStripButton;
using ValidationType = SpreadsheetGear.ValidationType;

namespace TELBEZO.CIM.PipePlanner;

public partial class PipePlannerEditWindow : Window, IAutoCADAddinWindow
{
	/// <summary>
	/// Assigned first in the constructor, before InitializeComponent, so it already refers to this
	/// window while the XAML and the view model are being set up.
	/// </summary>
	private static PipePlannerEditWindow instance;

	internal static PipePlannerEditWindow Instance
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return instance;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			instance = value;
		}
	}

	/// <summary>
	/// Reads DataContext on every access. It is null until the constructor assigns the view model,
	/// which is why the expander handlers test it for null.
	/// </summary>
	internal ViewModelPipesEdit ViewModel
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return (ViewModelPipesEdit)base.DataContext;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public PipePlannerEditWindow(Document document, CivilDocument civilDocument)
	{
		Instance = this;
		InitializeComponent();
		// Settings saved under the product key replace the defaults. The ?? operator keeps the
		// current settings when nothing was loaded.
		UserSettings.Default.PipePlannerSettings = PipePlannerTemplate.LoadSavedUserSettings(PipePlanner.ProductInfo.Key) ?? UserSettings.Default.PipePlannerSettings;
		// A template found under the hive key overrides the product-key settings.
		// DeleteDbSummaryInfo is then called with that same key.
		PipePlannerTemplate pipePlannerTemplate = PipePlannerTemplate.LoadSavedUserSettings(PipePlanner.ProductInfo.HiveKey);
		if (pipePlannerTemplate != null)
		{
			UserSettings.Default.PipePlannerSettings = pipePlannerTemplate;
			PipePlannerTemplate.DeleteDbSummaryInfo(PipePlanner.ProductInfo.HiveKey);
		}
		// DataContext must be assigned before Initialize, because ViewModel is read back from
		// DataContext.
		DataContext = new ViewModelPipesEdit(document, civilDocument, this);
		ViewModel.Initialize();
		// Attached only after the view model exists, because the handler reads
		// ViewModel.IsFormEnable on every key press.
		PreviewKeyDown += PipePlannerEditWindow_PreviewKeyDown;
	}

	public bool Ready
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			ViewModel.Ready = value;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Window_Loaded(object sender, RoutedEventArgs e)
	{
		// Selects the first template entry. A saved CurrentTemplate can replace this selection
		// further down.
		cmbTemplate.SelectedIndex = 0;
		try
		{
			// Workbook access happens under the SpreadsheetGear lock, and finally releases it even
			// if setup throws. The sheet is renamed before the same name is used to look it up for
			// SetMiddleWorksheet, so these steps must stay in this order.
			WbAllMiddle.GetLock();
			ViewModel.SetWorkbookView(WbAllMiddle);
			ViewModel.SetPartsDataGrid(DgAllTogether);
			ViewModel.SetPropertiesDataGrid(dgAllRight);
			WbAllMiddle.ActiveWorkbook.WindowInfo.DisplayWorkbookTabs = false;
			WbAllMiddle.ActiveWorkbook.ActiveWorksheet.Name = EncryptedStrings.Get(4406);
			ViewModel.InitializeWorksheet(WbAllMiddle.ActiveWorkbook.ActiveWorksheet);
			ViewModel.SetMiddleWorksheet(WbAllMiddle.ActiveWorkbook.Worksheets[EncryptedStrings.Get(4406)]);
		}
		finally
		{
			WbAllMiddle.ReleaseLock();
		}
		// If the template folder is missing, it is created and no templates are loaded; a failure
		// to create it is ignored. Templates and the saved template are loaded only when the
		// folder already existed.
		if (!Directory.Exists(ViewModel.TemplateFolderPath))
		{
			try
			{
				Directory.CreateDirectory(ViewModel.TemplateFolderPath);
			}
			catch
			{
			}
		}
		else
		{
			ViewModel.LoadTemplates();
			if (!string.IsNullOrEmpty(UserSettings.Default.CurrentTemplate))
			{
				ViewModel.SelectedTemplate = UserSettings.Default.CurrentTemplate;
			}
		}
		RestoreWindowSizeAndPosition();
		// The expander handlers are attached only after setup. The direct calls with a null sender
		// skip the visibility toggle and only apply the column widths.
		expanderParts.Expanded += ExpanderParts_ExpandedChanged;
		expanderParts.Collapsed += ExpanderParts_ExpandedChanged;
		expanderProperties.Expanded += ExpanderProperties_ExpandedChanged;
		expanderProperties.Collapsed += ExpanderProperties_ExpandedChanged;
		ViewModel.IsLoadingTemplate = false;
		ExpanderParts_ExpandedChanged(null, null);
		ExpanderProperties_ExpandedChanged(null, null);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void BtnMoveSelectedPartsToMiddle_Click(object sender, RoutedEventArgs e)
	{
		try
		{
			// Committing first writes any cell still being edited before the middle sheet changes.
			ViewModel.GetWorkbookView().CommitCellEdit();
			List<PipeNetworkPart> selectedParts = DgAllTogether.SelectedItems.Cast<PipeNetworkPart>().ToList();
			ViewModel.AddPartsToMiddle(selectedParts, true);
		}
		catch (Exception ex)
		{
			Commands.GetAddIn().ExceptionHandler.Show(ex, EncryptedStrings.Get(4416));
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void BtnMoveAllPartsToMiddle_Click(object sender, RoutedEventArgs e)
	{
		try
		{
			ViewModel.GetWorkbookView().CommitCellEdit();
			List<PipeNetworkPart> allParts = ViewModel.PipeNetworkElements.Cast<PipeNetworkPart>().ToList();
			ViewModel.AddPartsToMiddle(allParts, true);
		}
		catch (Exception ex)
		{
			Commands.GetAddIn().ExceptionHandler.Show(ex, EncryptedStrings.Get(4480));
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void BtnMoveSelectedPropertiesToMiddle_Click(object sender, RoutedEventArgs e)
	{
		try
		{
			ViewModel.GetWorkbookView().CommitCellEdit();
			List<PropertyItem> selectedProperties = dgAllRight.SelectedItems.Cast<PropertyItem>().ToList();
			ViewModel.AddPropertiesToMiddle(selectedProperties);
		}
		catch (Exception ex)
		{
			Commands.GetAddIn().ExceptionHandler.Show(ex, EncryptedStrings.Get(4526));
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void BtnMoveAllPropertiesToMiddle_Click(object sender, RoutedEventArgs e)
	{
		// Unlike the other move handlers, this one shows progress and disables the form. The
		// finally block restores both even when adding fails.
		ViewModel.UpdateProgressState(-1, EncryptedStrings.Get(4600), EncryptedStrings.Get(3368), true);
		ViewModel.IsFormEnable = false;
		try
		{
			List<PropertyItem> allProperties = ViewModel.PropertyItemList.Cast<PropertyItem>().ToList();
			ViewModel.AddPropertiesToMiddle(allProperties);
		}
		catch (Exception ex)
		{
			Commands.GetAddIn().ExceptionHandler.Show(ex, EncryptedStrings.Get(4638));
		}
		finally
		{
			ViewModel.FinishProgress();
			ViewModel.IsFormEnable = true;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Load_Click(object sender, RoutedEventArgs e)
	{
		// If the selection equals this fixed entry, only a message is shown and nothing is loaded.
		if (string.Equals(ViewModel.SelectedTemplate, EncryptedStrings.Get(1174)))
		{
			MessageHandler.ShowMessage(EncryptedStrings.Get(4694), MessageBoxIcon.Asterisk);
			return;
		}
		// The handlers are detached while loading so that expander changes made by LoadTemplate do
		// not run the visibility toggle. Afterwards they are reattached and called with null to
		// re-apply the widths.
		expanderParts.Expanded -= ExpanderParts_ExpandedChanged;
		expanderParts.Collapsed -= ExpanderParts_ExpandedChanged;
		expanderProperties.Expanded -= ExpanderProperties_ExpandedChanged;
		expanderProperties.Collapsed -= ExpanderProperties_ExpandedChanged;
		ViewModel.IsLoadingTemplate = true;
		ViewModel.LoadTemplate(ViewModel.SelectedTemplate);
		ViewModel.IsLoadingTemplate = false;
		expanderParts.Expanded += ExpanderParts_ExpandedChanged;
		expanderParts.Collapsed += ExpanderParts_ExpandedChanged;
		expanderProperties.Expanded += ExpanderProperties_ExpandedChanged;
		expanderProperties.Collapsed += ExpanderProperties_ExpandedChanged;
		ExpanderParts_ExpandedChanged(null, null);
		ExpanderProperties_ExpandedChanged(null, null);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void BtnMoveSelectedPropertiesFromMiddle_Click(object sender, RoutedEventArgs e)
	{
		try
		{
			ViewModel.GetWorkbookView().CommitCellEdit();
			// Passes a null range, whereas the remove-all variant passes the worksheet's whole
			// used range.
			ViewModel.RemovePropertiesFromMiddle(null, false);
		}
		catch (Exception ex)
		{
			Commands.GetAddIn().ExceptionHandler.Show(ex, EncryptedStrings.Get(4526));
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void BtnMoveAllPropertiesFromMiddle_Click(object sender, RoutedEventArgs e)
	{
		try
		{
			ViewModel.GetWorkbookView().CommitCellEdit();
			// WithLock runs RemoveAllPropertiesFromMiddle while holding the workbook lock.
			WbAllMiddle.WithLock(RemoveAllPropertiesFromMiddle);
		}
		catch (Exception ex)
		{
			Commands.GetAddIn().ExceptionHandler.Show(ex, EncryptedStrings.Get(4638));
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void BtnMoveSelectedPartsFromMiddle_Click(object sender, RoutedEventArgs e)
	{
		try
		{
			ViewModel.GetWorkbookView().CommitCellEdit();
			ViewModel.RemovePartsFromMiddle(true);
		}
		catch (Exception ex)
		{
			Commands.GetAddIn().ExceptionHandler.Show(ex, EncryptedStrings.Get(4416));
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void BtnMoveAllPartsFromMiddle_Click(object sender, RoutedEventArgs e)
	{
		try
		{
			// If the sheet holds no parts, nothing is committed or removed.
			if (ViewModel.GetWorkbookView().ContainsParts())
			{
				ViewModel.GetWorkbookView().CommitCellEdit();
				ViewModel.RemovePartsFromMiddle(false);
			}
		}
		catch (Exception ex)
		{
			Commands.GetAddIn().ExceptionHandler.Show(ex, EncryptedStrings.Get(4480));
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Options_Click(object sender, RoutedEventArgs e)
	{
		try
		{
			// The options dialog is modal. It receives the view model and the current
			// remember-placement flag.
			OptionsWindow f = new OptionsWindow(ViewModel, UserSettings.Default.RememberLastWindowSizeAndPosition);
			f.ShowDialog();
		}
		catch (Exception ex)
		{
			Commands.GetAddIn().ExceptionHandler.Show(ex, EncryptedStrings.Get(4732));
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void RestoreWindowSizeAndPosition()
	{
		try
		{
			if (UserSettings.Default.RememberLastWindowSizeAndPosition)
			{
				// This check applies with a single screen only. If the saved Left lies beyond the
				// primary working-area width, or the saved right edge (Left + Width) is below 0,
				// the window falls back to 200,200. For example, Left 2500 on a 1920-wide screen
				// gives 200,200. With several screens, the saved values are used as they are.
				if (Screen.AllScreens.Length == 1 && Screen.PrimaryScreen != null && (UserSettings.Default.Left > (double)Screen.PrimaryScreen.WorkingArea.Width || UserSettings.Default.Left + UserSettings.Default.Width < 0.0))
				{
					base.Left = 200.0;
					base.Top = 200.0;
				}
				else
				{
					// Zero values count as never saved. Position and size are checked separately,
					// so a saved 0,0 keeps the XAML default position while a saved size still
					// applies.
					if (UserSettings.Default.Left != 0.0 || UserSettings.Default.Top != 0.0)
					{
						base.Left = UserSettings.Default.Left;
						base.Top = UserSettings.Default.Top;
					}
					if (UserSettings.Default.Width != 0.0 || UserSettings.Default.Height != 0.0)
					{
						base.Width = UserSettings.Default.Width;
						base.Height = UserSettings.Default.Height;
					}
				}
			}
			else
			{
				base.Left = 200.0;
				base.Top = 200.0;
			}
		}
		catch
		{
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void SaveWindowSizeAndPosition()
	{
		try
		{
			// Bounds are stored only in the Normal state, so maximized or minimized bounds never
			// overwrite them. Save runs in every case.
			if (base.WindowState == WindowState.Normal)
			{
				UserSettings.Default.Left = base.Left;
				UserSettings.Default.Top = base.Top;
				UserSettings.Default.Width = base.Width;
				UserSettings.Default.Height = base.Height;
			}
			UserSettings.Default.Save();
		}
		catch (Exception)
		{
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Window_Closing(object sender, CancelEventArgs e)
	{
		try
		{
			// While the window is disabled, closing is cancelled. Settings and placement are saved
			// only on a close that goes ahead.
			if (IsEnabled)
			{
				ViewModel.SaveSettings();
				SaveWindowSizeAndPosition();
			}
			else
			{
				e.Cancel = true;
			}
		}
		catch (Exception ex)
		{
			Commands.GetAddIn().ExceptionHandler.Show(ex, EncryptedStrings.Get(4816));
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Window_Closed(object sender, EventArgs e)
	{
		try
		{
			// The view model is disposed after the window has closed, and any error from it is
			// ignored.
			ViewModel.Dispose();
		}
		catch
		{
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void WbAllMiddle_CellBeginEdit(object sender, CellBeginEditEventArgs e)
	{
		ViewModel.OnCellBeginEdit(sender, e);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void WbAllMiddle_CellEndEdit(object sender, CellEndEditEventArgs e)
	{
		ViewModel.OnCellEndEdit(sender, e);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Close_Click(object sender, RoutedEventArgs e)
	{
		try
		{
			Close();
		}
		catch (Exception ex)
		{
			Commands.GetAddIn().ExceptionHandler.Show(ex, EncryptedStrings.Get(4878));
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void TsmMain_Click(object sender, RoutedEventArgs e)
	{
		// Only a ToolStripButton that has a context menu responds. The menu opens directly below
		// the button on a normal click.
		if (sender is ToolStripButton { ContextMenu: not null } toolStripButton)
		{
			toolStripButton.ContextMenu.IsEnabled = true;
			toolStripButton.ContextMenu.PlacementTarget = toolStripButton;
			toolStripButton.ContextMenu.Placement = PlacementMode.Bottom;
			toolStripButton.ContextMenu.IsOpen = true;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void WbAllMiddle_RangeSelectionChanging(object sender, RangeSelectionChangingEventArgs e)
	{
		// Both checks treat the used range as starting at row 0, column 0. A selection that starts
		// outside it, for example row 5 when RowCount is 5, is cancelled and the selection moves
		// to row 1, column 0. A selection that runs past it is also cancelled: starting at row 3
		// with 4 rows gives 7, which exceeds 5.
		int rowCount = WbAllMiddle.ActiveWorksheet.UsedRange.RowCount;
		int columnCount = WbAllMiddle.ActiveWorksheet.UsedRange.ColumnCount;
		if (e.RangeSelection.Row >= rowCount || e.RangeSelection.Column >= columnCount)
		{
			WbAllMiddle.ActiveWorksheet.Cells[1, 0].Select();
			e.Cancel = true;
		}
		if (e.RangeSelection.Row + e.RangeSelection.RowCount > WbAllMiddle.ActiveWorksheet.UsedRange.RowCount || e.RangeSelection.Column + e.RangeSelection.ColumnCount > WbAllMiddle.ActiveWorksheet.UsedRange.ColumnCount)
		{
			e.Cancel = true;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void WbAllMiddle_MouseRightButtonUp(object sender, MouseButtonEventArgs e)
	{
		ViewModel.OnMouseRightButtonUp(sender, e);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void DgAllTogether_Sorting(object sender, DataGridSortingEventArgs e)
	{
		// Setting Handled stops the DataGrid's own sort. Ascending flips to descending, and any
		// other state, including none, becomes ascending. The view model sorts by the header text,
		// and then the column's arrow is updated to match.
		e.Handled = true;
		ListSortDirection sortDirection = ((e.Column.SortDirection == ListSortDirection.Ascending) ? ListSortDirection.Descending : ListSortDirection.Ascending);
		ViewModel.SortParts(e.Column.Header.ToString(), sortDirection);
		e.Column.SortDirection = sortDirection;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void WbAllMiddle_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
	{
		// KeyDown and PreviewKeyDown both go to the same HandleKeyDown, and its result decides
		// whether the key is consumed.
		e.Handled = ViewModel.HandleKeyDown(e);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void WbAllMiddle_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
	{
		e.Handled = ViewModel.HandleKeyDown(e);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void ExpanderProperties_ExpandedChanged(object sender, RoutedEventArgs e)
	{
		if (ViewModel != null)
		{
			if (sender != null)
			{
				// A non-null sender means the user expanded or collapsed the panel, so visibility
				// is toggled. A null sender only re-applies the widths.
				ViewModel.PropertiesGridVisibility = ((ViewModel.PropertiesGridVisibility != Visibility.Visible) ? Visibility.Visible : Visibility.Collapsed);
			}
			UpdateGridColumnWidths();
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void ExpanderParts_ExpandedChanged(object sender, RoutedEventArgs e)
	{
		if (ViewModel != null)
		{
			// MinWidth is reset to 0 so a collapsed parts panel can shrink.
			// GridSplitter_DragCompleted sets it again.
			partsGridColumn.MinWidth = 0.0;
			if (sender != null)
			{
				ViewModel.PartsGridVisibility = ((ViewModel.PartsGridVisibility != Visibility.Visible) ? Visibility.Visible : Visibility.Collapsed);
			}
			UpdateGridColumnWidths();
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void UpdateGridColumnWidths()
	{
		// Columns 0 and 3 of grdAllTogether hold the parts and properties panels, and their widths
		// come from the view model.
		grdAllTogether.ColumnDefinitions[0].Width = ViewModel.PartsGridColumnDefinition;
		grdAllTogether.ColumnDefinitions[3].Width = ViewModel.PropertiesGridColumnDefinition;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void GridSplitter_DragCompleted(object sender, DragCompletedEventArgs e)
	{
		if (ViewModel.IsPartsGridExpanded)
		{
			// After a drag, MinWidth is 250 when the parts panel is expanded and 25 otherwise.
			// MaxWidth is the window width minus 340, so a window 1200 wide allows 860.
			partsGridColumn.MinWidth = 250.0;
		}
		else
		{
			partsGridColumn.MinWidth = 25.0;
		}
		partsGridColumn.MaxWidth = base.ActualWidth - 240.0 - 100.0;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void WbAllMiddle_Calculate(object sender, CalculateEventArgs e)
	{
		try
		{
			WbAllMiddle.GetLock();
			// This runs under the workbook lock. When the last undo text, with one fixed string
			// removed, contains the other fixed string, the change is undone if the selection is
			// read-only and otherwise passed to ApplyRangeChange.
			if (WbAllMiddle.ActiveCommandManager.UndoDisplayText.Replace(EncryptedStrings.Get(716), "").Contains(EncryptedStrings.Get(4930)))
			{
				if (ViewModel.IsReadOnlyRange(WbAllMiddle.RangeSelection))
				{
					WbAllMiddle.ActiveCommandManager.Undo();
				}
				else
				{
					ViewModel.ApplyRangeChange(WbAllMiddle.RangeSelection);
				}
			}
		}
		finally
		{
			WbAllMiddle.ReleaseLock();
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void GridSplitter_DragStarted(object sender, DragStartedEventArgs e)
	{
		if (!ViewModel.IsPartsGridExpanded)
		{
			e.Handled = false;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Window_ContentRendered(object sender, EventArgs e)
	{
		// RangeChanged is subscribed only after the content has rendered, and on both the main and
		// the pressure-network workbook views.
		ViewModel.OnContentRendered();
		WbAllMiddle.Focus();
		ViewModel.GetWorkbookView().RangeChanged += WorkbookView_RangeChanged;
		ViewModel.PressureNetworkEditUserControlViewModel.GetWorkbookView().RangeChanged += WorkbookView_RangeChanged;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void BtnPipesStartCell_Click(object sender, RoutedEventArgs e)
	{
		SelectStartCell(ViewModel.PipeSheetName, btnPipesStartCell.Tag.ToString());
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void BtnAllOrStructureStartCell_Click(object sender, RoutedEventArgs e)
	{
		SelectStartCell(ViewModel.StructureSheetName, btnAllOrStructureStartCell.Tag.ToString());
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void SelectStartCell(string sheetName, string buttonTag)
	{
		// The picker is opened on the export file and given sheet, and is maximized in
		// SourceInitialized, before it is shown. A result is taken only when ShowDialog returns
		// true. A tag equal to the fixed string sets the pipe start cell, and any other tag sets
		// the structure start cell.
		SelectExportStartingCellWindow SelectCells = new SelectExportStartingCellWindow(ViewModel.ExcelExportFilePath, sheetName)
		{
			WindowStartupLocation = WindowStartupLocation.CenterScreen
		};
		SelectCells.SourceInitialized += delegate
		{
			SelectCells.WindowState = WindowState.Maximized;
		};
		bool? flag = SelectCells.ShowDialog();
		if (flag.HasValue && flag == true)
		{
			if (buttonTag == EncryptedStrings.Get(4950))
			{
				ViewModel.PipeStartCell = SelectCells.SelectedStartCell;
			}
			else
			{
				ViewModel.StructureStartCell = SelectCells.SelectedStartCell;
			}
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void TxtFilterProperties_TextChanged(object sender, TextChangedEventArgs e)
	{
		// Upper-casing both sides makes the match case-insensitive. Items that are not
		// PropertyItem always pass, and blank text removes the filter. Contains already covers
		// StartsWith, so the match is a substring test.
		string filterText = ((TextBox)sender).Text.ToUpper();
		if (dgAllRight != null)
		{
			ICollectionView defaultView = CollectionViewSource.GetDefaultView(dgAllRight.ItemsSource);
			if (defaultView == null)
			{
				return;
			}
			if (string.IsNullOrWhiteSpace(filterText))
			{
				defaultView.Filter = null;
			}
			else
			{
				defaultView.Filter = (object o) => !(o is PropertyItem propertyItem) || propertyItem.Name.ToUpper().StartsWith(filterText) || propertyItem.Name.ToUpper().Contains(filterText);
			}
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void WbAllMiddle_PreviewTextInput(object sender, TextCompositionEventArgs e)
	{
		// Typed text that IsValidInput rejects is marked handled, so it never reaches the cell.
		e.Handled = !ViewModel.IsValidInput(e.Text);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void WbAllMiddle_Pasting(object sender, DataObjectPastingEventArgs e)
	{
		// A paste of non-string data is always cancelled, and a string paste is cancelled when it
		// fails IsValidInput.
		if (e.DataObject.GetDataPresent(typeof(string)))
		{
			string text = (string)e.DataObject.GetData(typeof(string));
			if (!ViewModel.IsValidInput(text))
			{
				e.CancelCommand();
			}
		}
		else
		{
			e.CancelCommand();
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void WorkbookView_RangeChanged(object sender, RangeChangedEventArgs e)
	{
		// Acts only on a single cell with list validation whose Validation.Value is true. Tab
		// index 0 routes to the main view model, and any other tab to the pressure-network view
		// model.
		if (e.Range.CellCount == 1L && e.Range.HasValidation)
		{
			IValidation validation = e.Range.Validation;
			if (validation.Type == ValidationType.List && validation.Value)
			{
				if (ViewModel.SelectedNetworkTabIndex == 0)
				{
					ViewModel.OnListValidationRangeChanged(sender, e);
				}
				else
				{
					ViewModel.PressureNetworkEditUserControlViewModel.OnListValidationRangeChanged(sender, e);
				}
			}
		}
	}

	/// <summary>
	/// The interface members forward to the Window's own Show, ShowDialog and WindowState.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	void IAutoCADAddinWindow.Show()
	{
		Show();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	bool? IAutoCADAddinWindow.ShowDialog()
	{
		return ShowDialog();
	}

	WindowState IAutoCADAddinWindow.WindowState
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return base.WindowState;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			base.WindowState = value;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void PipePlannerEditWindow_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
	{
		// Escape closes the window only when the form is enabled and neither view model is
		// editing, so Escape during a cell edit does not close it. While the form is disabled,
		// every key press shows the message.
		if (ViewModel.IsFormEnable)
		{
			if (e.Key == Key.Escape && !ViewModel.IsEditing && !ViewModel.PressureNetworkEditUserControlViewModel.IsEditing)
			{
				Close();
			}
		}
		else
		{
			MessageHandler.ShowMessage(EncryptedStrings.Get(5106), MessageBoxIcon.Asterisk);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void RemoveAllPropertiesFromMiddle()
	{
		// Reached through WithLock, so the used range is read while the lock is held.
		ViewModel.RemovePropertiesFromMiddle(WbAllMiddle.ActiveWorksheet.UsedRange, false);
	}
}
