/*
 * Code-behind for the main window, which pairs a SpreadsheetGear workbook view (WbvSheet) with a
 * multi-select style tree (TrvStyleMenu) and hands data work to the MainViewModel taken from
 * DataContext. Selecting tree categories builds a category filter string and an export sheet name
 * on the view model, then rebinds the sheet. The sheet's header row defines the column order, kept
 * in UserSettings.ColumnOrder; SetColumnIndex turns those titles into static column-index fields.
 * The right-click and selection handlers read those fields to decide, per row kind, which columns
 * get a context menu or stay selectable. Window bounds and column order are loaded on Loaded and
 * saved on Closing, and sheet access is wrapped in GetLock/ReleaseLock pairs.
 */
using TELBEZO.Authentication.Shared;
using TELBEZO.CIM.StyleManager.Customs;
using TELBEZO.CIM.StyleManager.Enums;
using TELBEZO.CIM.StyleManager.Models;
using TELBEZO.CIM.StyleManager.Settings;
using TELBEZO.CIM.StyleManager.ViewModels.Windows;
using TELBEZO.CIM.StyleManager.Views.Windows;
using TELBEZO.Util.DebugTools;
using TELBEZO.Wpf.Shared;
using TELBEZO.Util.UserControls.WPF;
using Microsoft.Win32;
using SpreadsheetGear;
using SpreadsheetGear.Windows.Controls;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using TELBEZO.CIM.StyleManager.Helpers;
using TELBEZO.Accounts.Shared;
using TELBEZO.CIM.StyleManager.ViewModels;
using System.Windows.Documents;

namespace TELBEZO.CIM.StyleManager.Views.Windows
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Row-kind markers, compared with the value in the row's Style Name column
        /// (UserSettings.ColumnStyleName) to choose which column set is treated as locked.
        /// </summary>
        private const string viewSheet = "ViewSheet";
        private const string pointSheet = "PointSheet";

        /// <summary>
        /// Holds the most recently constructed window, set first in the constructor, so Instance
        /// returns null until a window has been created.
        /// </summary>
        private static MainWindow _instance;
        /// <summary>
        /// Shared across all windows because they are static; the column move handlers write
        /// prevCellValueEdit with the header cell next to the moved selection.
        /// </summary>
        private static IRange prevCellFormatEdit;
        private static IRange prevCellValueEdit;
        internal static MainWindow Instance => _instance;
        internal static IRange PrevCellFormatEdit { get => prevCellFormatEdit; set => prevCellFormatEdit = value; }
        internal static IRange PrevCellValueEdit { get => prevCellValueEdit; set => prevCellValueEdit = value; }
        /// <summary>
        /// Yields null when DataContext is not a MainViewModel, so every member that uses it throws
        /// in that case.
        /// </summary>
        private MainViewModel MainViewModel => DataContext as MainViewModel;
        /// <summary>
        /// Runs InitializeComponent before touching MainViewModel, because DataContext is read
        /// through that property and must already be a MainViewModel; the view model then loads its
        /// data and binds the sheet once, before any saved column order is applied in
        /// Window_Loaded.
        /// </summary>
        public MainWindow()
        {
            _instance = this;
            InitializeComponent();
            MainViewModel.Window = this;
            MainViewModel.LoadData();
            BindSpreadsheetGearworksheet();
            // Lets the view model ask the window to close; the handler calls Close, which raises
            // Closing and goes through the unsaved-changes check again.
            MainViewModel.Closed += MainWindow_Closed;
        }
        /// <summary>
        /// Restores bounds and column order, then rebinds the sheet so the restored order takes
        /// effect. Any exception is swallowed here, so Window_Loaded's own handler never sees one
        /// raised inside this body.
        /// </summary>
        private void LoadWindowSettings()
        {
            try
            {
                if (UserSettings.Instance().RememberLastWindowSizeAndPosition)
                {
                    // Reset the position when the saved window lies outside the only screen.
                    if (System.Windows.Forms.Screen.AllScreens.Length == 1 && System.Windows.Forms.Screen.PrimaryScreen != null &&
                        (UserSettings.Instance().Left > System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width || UserSettings.Instance().Left + UserSettings.Instance().Width < 0))
                    {
                        Left = 0;
                        Top = 0;
                    }
                    else
                    {
                        // A saved Left and Top of (0, 0) counts as "nothing saved", so the XAML
                        // position stays; the same zero test applies to Width and Height below.
                        if (UserSettings.Instance().Left != 0 || UserSettings.Instance().Top != 0)
                        {
                            Left = UserSettings.Instance().Left;
                            Top = UserSettings.Instance().Top;
                        }

                        // Both dimensions are copied together, so a saved Width of 0 with a
                        // non-zero Height sets Width to 0 as well.
                        if (UserSettings.Instance().Width != 0 || UserSettings.Instance().Height != 0)
                        {
                            Width = UserSettings.Instance().Width;
                            Height = UserSettings.Instance().Height;
                        }
                    }
                }
                else
                {
                    // With remembering turned off, the window always opens at (200, 200) and keeps
                    // its XAML size.
                    Left = 200;
                    Top = 200;
                }

                // The order is stored as one comma-joined string by SaveWindowSettings; splitting
                // it back gives the list of header titles, e.g. "Name,Type,Id" becomes ["Name",
                // "Type", "Id"].
                if (!string.IsNullOrEmpty(UserSettings.Instance().SavedColumnOrder))
                {
                    UserSettings.ColumnOrder = UserSettings.Instance().SavedColumnOrder.Split(',').ToList();
                }

                // The column-index fields have to be recomputed from the new order before binding,
                // or the sheet and the edit rules would still use the old indexes.
                SetColumnIndex();
                BindSpreadsheetGearworksheet();
            }
            catch 
            {
                
            }
        }

        /// <summary>
        /// Persists bounds and column order through the UserSettings singleton; failures are
        /// ignored, so a failed save never blocks closing.
        /// </summary>
        private void SaveWindowSettings()
        {
            try
            {
                // Bounds are only captured in the Normal state, so closing while maximized or
                // minimized keeps the previously saved values.
                if (WindowState == WindowState.Normal)
                {
                    UserSettings.Instance().Left = Left;
                    UserSettings.Instance().Top = Top;
                    UserSettings.Instance().Width = Width;
                    UserSettings.Instance().Height = Height;
                }

                UserSettings.Instance().SavedColumnOrder = string.Empty;
                // Joined with commas to match the Split(',') in LoadWindowSettings.
                UserSettings.Instance().SavedColumnOrder = string.Join(",", UserSettings.ColumnOrder);
                UserSettings.Instance().Save();
            }
            catch 
            {

            }
        }

        /// <summary>
        /// Closes the window; the Closing handler still runs, so unsaved changes can cancel the
        /// close.
        /// </summary>
        private void MounseRightClick(object sender, RoutedEventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception exception)
            {
                Commands.Instance.ExceptionHandler.Show(exception, "Close button click.", null);
            }
        }
        /// <summary>
        /// Opens the context menu of a ToolStripButton right below that button; senders of other
        /// types, or buttons without a menu, do nothing.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            if (sender is ToolStripButton tsb)
            {
                if (tsb.ContextMenu != null)
                {
                    tsb.ContextMenu.IsEnabled = true;
                    tsb.ContextMenu.PlacementTarget = tsb;
                    tsb.ContextMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
                    tsb.ContextMenu.IsOpen = true;
                }
            }
        }

        /// <summary>
        /// Raised by the view model's Closed event; Close raises Closing, so the close check still
        /// decides the outcome.
        /// </summary>
        private void MainWindow_Closed(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Ensures that changes are not lost when the window is closed: checks for unsaved changes using CloseWindow
        /// and displays a warning or save prompt accordingly.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MainWindow_Closing(object sender, CancelEventArgs e)
        {
            try
            {
                // Set to 2 before CloseWindow runs, so unless CloseWindow sets it to 0 the close
                // is cancelled below; 0 is the only value that lets the window close.
                MainViewModel.CloseCheck = 2;
                MainViewModel.CloseWindow(sender);

                // Ensure that the data is correctly refreshed when reopening the application.
                if (MainViewModel.CloseCheck ==0)
                {
                    MainViewModel.CategoryNameList = "";
                    SaveWindowSettings();
                }
                else
                {
                    // Any non-zero CloseCheck keeps the window open and leaves the settings
                    // unsaved.
                    e.Cancel =true;
                }
            }
            catch (Exception ex)
            {
                // If CloseWindow throws, e.Cancel is never set, so the window closes without
                // saving its settings.
                Commands.Instance.ExceptionHandler.Show(ex, "Window closing.", null);
            }
        }

        /// <summary>
        /// Disposes the view model when the window unloads; exceptions from Dispose are ignored.
        /// </summary>
        private void MainWindow_Unloaded(object sender, EventArgs e)
        {
            try
            {
                MainViewModel.Dispose();
            }
            catch
            {

            }
        }

        /// <summary>
        /// Opens the start-cell picker in its export mode (true) for the view model's current
        /// export sheet name.
        /// </summary>
        private void Button_ClickSETB(object sender, RoutedEventArgs e)
        {
            ShowExportStartingCellWindow(true, MainViewModel.ExportSheetName);
        }

        /// <summary>
        /// Shows SelectExportStartingCellWindow as a modal dialog on the view model's export file
        /// path; only an accepted dialog copies the chosen cell into TxtStartCellStyles, and a
        /// cancel leaves the old value.
        /// </summary>
        private void ShowExportStartingCellWindow(bool a, string e)
        {
            var SelectCells = new SelectExportStartingCellWindow(a, MainViewModel.ExcelExportFilePath, e)
            {

                WindowStartupLocation = WindowStartupLocation.CenterScreen,
            };
            // Maximizing once the native window exists makes the dialog open full screen,
            // overriding the centered startup location.
            SelectCells.SourceInitialized += (s, args) =>
            {
                SelectCells.WindowState = WindowState.Maximized;
            };
            // ShowDialog returns a nullable bool, and .Value reads its result; false and a cancel
            // both skip the assignment.
            if (SelectCells.ShowDialog().Value)
            {
                MainViewModel.TxtStartCellStyles = SelectCells.ExportStartCell;
            }
        }

        /// <summary>
        /// Public entry point that passes the sheet view to the view model's replace operation.
        /// </summary>
        public void ReplaceData() 
        {
            MainViewModel.ReplaceDataMV(WbvSheet);
        }

        /// <summary>
        /// Public entry point for the view model's compare operation; unlike ReplaceData it passes
        /// no sheet.
        /// </summary>
        public void CompareData()
        {
            MainViewModel.CompareDataMV();
        }
        /// <summary>
        /// Settings are applied on Loaded, after the constructor has already bound the sheet once
        /// with the default column order.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                LoadWindowSettings();
            }
            catch (Exception exception)
            {
                Commands.Instance.ExceptionHandler.Show(exception, "LoadWindowSettings", null);
            }
        }

        /// <summary>
        /// Copies the expanded state into the model only for category headers; subcategory headers
        /// are left alone.
        /// </summary>
        private void TreeViewItem_Expanded(object sender, RoutedEventArgs e)
        {

            StyleCategoryType styleCategoryType = ((System.Windows.Controls.TreeViewItem)sender).Header as StyleCategoryType;

            if (styleCategoryType != null)
            {
                styleCategoryType.IsCategoryExpanded = true;
            }

        }

        /// <summary>
        /// Starts at 0 and is set to 1 by the first collapse handled; nothing in this class sets it
        /// back.
        /// </summary>
        private int _objectcheck = 0;

        /// <summary>
        /// Only the first collapse that reaches this handler while the flag is 0 marks the category
        /// as collapsed; once the flag is 1, later collapses leave the model's IsCategoryExpanded
        /// as it is.
        /// </summary>
        private void TreeViewItem_Collapsed(object sender, RoutedEventArgs e)
        {
            if (_objectcheck == 0)
            {
                StyleCategoryType styleCategoryType = ((System.Windows.Controls.TreeViewItem)sender).Header as StyleCategoryType;

                if (styleCategoryType != null)
                {
                    styleCategoryType.IsCategoryExpanded = false;
                }
                _objectcheck = 1;
            }
        }



        /// <summary>
        /// Pushes the model's selection flags back onto the tree items, e.g. after the tree has
        /// been rebuilt. It only selects items, never deselects them, so items already selected
        /// stay selected.
        /// </summary>
        public void RefreshTreeViewSelection()
        {
            IList itemCollection = TrvStyleMenu.SelectedItems;
            Trace.WriteLine("SelectedItems count: " + itemCollection.Count);
            // Walks every TreeViewItem, including nested ones (true), and matches category and
            // subcategory headers separately because each has its own flag; a failure on one item
            // is ignored so the rest are still processed.
            foreach (TreeViewItem item in TrvStyleMenu.GetTreeViewItems(TrvStyleMenu, true))
            {
                StyleCategoryType styleCategoryType = item.Header as StyleCategoryType;
                if (styleCategoryType != null)
                {
                    if (styleCategoryType.IsCategorySelected)
                    {
                        try
                        {
                            TrvStyleMenu.SetIsItemSelected(item, true);
                        }
                        catch (Exception)
                        {

                        }
                    }
                }
                else
                {
                    StyleSubCategoryType styleSubCategoryType = item.Header as StyleSubCategoryType;
                    if (styleSubCategoryType != null)
                    {
                        if (styleSubCategoryType.IsSubCategorySelected)
                        {
                            try
                            {
                                TrvStyleMenu.SetIsItemSelected(item, true);
                            }
                            catch (Exception)
                            {

                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the category filter and export sheet name from the tree's current
        /// multi-selection, then rebinds the sheet.
        /// </summary>
        private void TreeView_Selected(object sender, MouseButtonEventArgs e)
        {
            // Clears the previous selection state first, so the flags and strings describe only
            // the current selection; this reset happens even when nothing is selected now.
            MainViewModel.ResetAllCategorySelection();
            MainViewModel.CategoryNameList = "";
            MainViewModel.ExportNameSheetName = "";
            IList itemCollection = TrvStyleMenu.SelectedItems;
            if (itemCollection.Count > 0)
            {
                for (int i = 0; i < itemCollection.Count; i++)
                {
                    // Only StyleCategoryType items add to the filter; selected subcategories are
                    // skipped here.
                    StyleCategoryType styleCategoryType = itemCollection[i] as StyleCategoryType;
                    if (styleCategoryType != null)
                    {
                        try
                        {
                            styleCategoryType.IsCategorySelected = true;
                            if (MainViewModel.CategoryNameList == "")
                            {
                                // The first category opens the string and later ones are appended.
                                // For FullPath "P" with categories "A" and then "B",
                                // CategoryNameList becomes "{Category = 'PA'OR Category = 'PB'"
                                // and ExportNameSheetName becomes "A_B".
                                MainViewModel.CategoryNameList = @"{Category = '" + styleCategoryType.FullPath + styleCategoryType.CategoryName + @"'";
                                MainViewModel.ExportNameSheetName = styleCategoryType.CategoryName;
                            }
                            else
                            {
                                MainViewModel.CategoryNameList = MainViewModel.CategoryNameList + @"OR Category = '" + styleCategoryType.FullPath + styleCategoryType.CategoryName + @"'";
                                MainViewModel.ExportNameSheetName = MainViewModel.ExportNameSheetName + "_" + styleCategoryType.CategoryName;
                            }
                        }
                        catch (Exception)
                        {

                        }
                    }
                }
                // Names longer than 27 characters are cut to their first 26; a name of exactly 27
                // characters is kept whole.
                if (MainViewModel.ExportNameSheetName.Length > 27)
                {
                    MainViewModel.ExportNameSheetName = MainViewModel.ExportNameSheetName.Substring(0, 26);
                }
                // The export title is checked after truncation, and only then is the sheet rebound
                // with the new filter.
                MainViewModel.CheckAndSetExportNewSheetTitle();
                BindSpreadsheetGearworksheet();
            }
        }

        /// <summary>
        /// Climbs the visual tree from the given child and returns the nearest ancestor of type T,
        /// or null once it reaches a node with no visual parent.
        /// </summary>
        private static T GetVisualParent<T>(DependencyObject childObject) where T : DependencyObject
        {
            var parentObject = VisualTreeHelper.GetParent(childObject);

            if (parentObject == null)
            {
                return null;
            }

            var parent = parentObject as T;

            if (parent == null)
            {
                parent = GetVisualParent<T>(parentObject);
            }

            return parent;
        }

        /// <summary>
        /// Called from the constructor, LoadWindowSettings and TreeView_Selected; the view model
        /// fills WbvSheet from its current filter and column order.
        /// </summary>
        public void BindSpreadsheetGearworksheet()
        {
            MainViewModel.BindSpreadsheetGearworksheetMV(WbvSheet);
        }

        /// <summary>
        /// Passes the begin-edit event, together with the sheet view, to the view model, which
        /// decides whether the edit may go ahead.
        /// </summary>
        private void WbvSheet_CellBeginEdit(object sender, CellBeginEditEventArgs e)
        {
            MainViewModel.WbvSheetCellBeginEdit(sender, e, WbvSheet);
        }

        private void WbvSheet_DragStarted(object sender, System.Windows.Controls.Primitives.DragStartedEventArgs e)
        {
        }

        private void WbvSheet_CellEndEdit(object sender, CellEndEditEventArgs e)
        {
        }

        private void WbvSheet_RangeChanged(object sender, RangeChangedEventArgs e)
        {
        }

        /// <summary>
        /// Rebuilds the sheet's context menu for the clicked cell: header cells offer column moves,
        /// while data rows offer Copy, Cut and Paste, with the menu hidden on columns that are
        /// locked for that row's kind.
        /// </summary>
        private void WbvSheet_MouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            // The workbook set is locked while the active cell and worksheet are read, and
            // released in the finally block even if an exception occurs.
            WbvSheet.GetLock();
            try
            {
                WbvSheet.ContextMenu.Visibility = Visibility.Visible;
                IRange activecell = WbvSheet.ActiveCell;
                // The row kind comes from the Style Name cell of the active row, so both branches
                // below depend on ColumnStyleName being current.
                int RowIndex = activecell.Row;
                // The row's sheet kind is read from ColumnStyleName, as in RangeSelectionChanged.
                IRange indexvalue = WbvSheet.ActiveWorksheet.Cells[activecell.WorkbookSet.GetAddress(RowIndex, TELBEZO.CIM.StyleManager.Settings.UserSettings.ColumnStyleName)];
                int ColIndex = activecell.Column;

                // Header
                if (RowIndex == 0)
                {
                    // Header row: ColIndex 0 or 1 offers only the "Insert 1 column" item
                    // (AddColToRight), ColIndex 27 or above offers only "Add 1 column"
                    // (InsertColToLeft), and any column in between gets both.
                    WbvSheet.ContextMenu.Items.Clear();
                    // For example, a right-click on header column 0 shows one item, which calls
                    // AddColToRight.
                    if (ColIndex <= 1) // insert only
                    {
                        string insertHeaderTitle = "Insert 1 column";
                        MenuItem insertCol = new MenuItem() { Header = insertHeaderTitle };
                        insertCol.Click += AddColToRight;
                        WbvSheet.ContextMenu.Items.Add(insertCol);
                    }
                    else if (ColIndex >= 27) // add only
                    {
                        string addHeaderTitle = "Add 1 column";
                        MenuItem addCol = new MenuItem() { Header = addHeaderTitle };
                        addCol.Click += InsertColToLeft;
                        WbvSheet.ContextMenu.Items.Add(addCol);
                    }
                    else // Add and Insert
                    {
                        string addHeaderTitle = "Add 1 column";
                        MenuItem addCol = new MenuItem() { Header = addHeaderTitle };
                        addCol.Click += InsertColToLeft;
                        WbvSheet.ContextMenu.Items.Add(addCol);
                        string insertHeaderTitle = "Insert 1 column";
                        MenuItem insertCol = new MenuItem() { Header = insertHeaderTitle };
                        insertCol.Click += AddColToRight;
                        WbvSheet.ContextMenu.Items.Add(insertCol);
                    }
                }
                // Row
                else
                {
                    // When the Style Name cell is empty, the branch below only makes the menu
                    // visible and does not rebuild it, so the menu keeps the items from the
                    // previous right-click.
                    if (indexvalue.Value != null)
                    {
                        WbvSheet.ContextMenu.Items.Clear();
                        string copyHeaderTitle = "Copy";
                        MenuItem copyCol = new MenuItem() { Header = copyHeaderTitle };
                        copyCol.Click += CopyCol;
                        WbvSheet.ContextMenu.Items.Add(copyCol);
                        string cutHeaderTitle = "Cut";
                        MenuItem cutCol = new MenuItem() { Header = cutHeaderTitle };
                        cutCol.Click += CutCol;
                        WbvSheet.ContextMenu.Items.Add(cutCol);
                        string pasteHeaderTitle = "Paste";
                        MenuItem pasteCol = new MenuItem() { Header = pasteHeaderTitle };
                        pasteCol.Click += PasteCol;
                        WbvSheet.ContextMenu.Items.Add(pasteCol);
                        Trace.WriteLine(indexvalue.Value);
                        // On ViewSheet rows these columns get no menu; the same list is used in
                        // WbvSheet_RangeSelectionChanged, so the two must be changed together.
                        if (indexvalue.Value.ToString() == viewSheet)
                        {
                            if (ColIndex == TELBEZO.CIM.StyleManager.Settings.UserSettings.ColumnType || ColIndex == TELBEZO.CIM.StyleManager.Settings.UserSettings.ColumnDateModified ||
                                ColIndex == TELBEZO.CIM.StyleManager.Settings.UserSettings.ColumnMaintainViewOrientation || ColIndex == TELBEZO.CIM.StyleManager.Settings.UserSettings.ColumnRepeatTitleInSplitTables ||
                                ColIndex == TELBEZO.CIM.StyleManager.Settings.UserSettings.ColumnRepeatColumnHeadersInSplitTables || ColIndex == TELBEZO.CIM.StyleManager.Settings.UserSettings.ColumnTransposeTable ||
                                ColIndex == TELBEZO.CIM.StyleManager.Settings.UserSettings.ColumnTextHeightTitle || ColIndex == TELBEZO.CIM.StyleManager.Settings.UserSettings.ColumnTextHeightHeader ||
                                ColIndex == TELBEZO.CIM.StyleManager.Settings.UserSettings.ColumnTextHeightData || ColIndex == TELBEZO.CIM.StyleManager.Settings.UserSettings.ColumnTextStyleTitle ||
                                ColIndex == TELBEZO.CIM.StyleManager.Settings.UserSettings.ColumnTextStyleHeader || ColIndex == TELBEZO.CIM.StyleManager.Settings.UserSettings.ColumnTextStyleData ||
                                ColIndex == TELBEZO.CIM.StyleManager.Settings.UserSettings.ColumnSortData || ColIndex == TELBEZO.CIM.StyleManager.Settings.UserSettings.ColumnSortColumn ||
                                ColIndex == TELBEZO.CIM.StyleManager.Settings.UserSettings.ColumnSortOrder)
                            {

                                WbvSheet.ContextMenu.Visibility = Visibility.Collapsed;
                            }
                            else
                            {
                                WbvSheet.ContextMenu.Visibility = Visibility.Visible;
                            }
                        }
                        else if (indexvalue.Value.ToString() == pointSheet)
                        {
                            // The PointSheet list of locked columns, again matching the one in
                            // WbvSheet_RangeSelectionChanged.
                            if (ColIndex == TELBEZO.CIM.StyleManager.Settings.UserSettings.ColumnType || ColIndex == TELBEZO.CIM.StyleManager.Settings.UserSettings.ColumnDateModified ||
                                ColIndex == TELBEZO.CIM.StyleManager.Settings.UserSettings.ColumnTextStyle || ColIndex == TELBEZO.CIM.StyleManager.Settings.UserSettings.ColumnLabelVisibility ||
                                ColIndex == TELBEZO.CIM.StyleManager.Settings.UserSettings.ColumnLayer || ColIndex == TELBEZO.CIM.StyleManager.Settings.UserSettings.ColumnOrientationReference ||
                                ColIndex == TELBEZO.CIM.StyleManager.Settings.UserSettings.ColumnForcedInsertion || ColIndex == TELBEZO.CIM.StyleManager.Settings.UserSettings.ColumnForceInsideCurve ||
                                ColIndex == TELBEZO.CIM.StyleManager.Settings.UserSettings.ColumnPlanReadable || ColIndex == TELBEZO.CIM.StyleManager.Settings.UserSettings.ColumnReadabilityBias ||
                                ColIndex == TELBEZO.CIM.StyleManager.Settings.UserSettings.ColumnFlipAnchorsWithText)
                            {

                                WbvSheet.ContextMenu.Visibility = Visibility.Collapsed;
                            }
                            else
                            {
                                WbvSheet.ContextMenu.Visibility = Visibility.Visible;
                            }
                        }
                        else
                        {
                            // For any other row kind the logic is reversed: only Name, Description
                            // and Created By show the menu, and every other column hides it.
                            if (ColIndex == TELBEZO.CIM.StyleManager.Settings.UserSettings.ColumnName || ColIndex == TELBEZO.CIM.StyleManager.Settings.UserSettings.ColumnDescription ||
                                ColIndex == TELBEZO.CIM.StyleManager.Settings.UserSettings.ColumnCreatedBy)
                            {
                                WbvSheet.ContextMenu.Visibility = Visibility.Visible;
                            }
                            else
                            {
                                WbvSheet.ContextMenu.Visibility = Visibility.Collapsed;
                            }
                        }
                    }
                    else
                    {
                        // A row with no Style Name value, such as an empty row, shows the menu on
                        // every column.
                        WbvSheet.ContextMenu.Visibility = Visibility.Visible;
                    }
                }
            }
            finally
            {
                // Released in finally so the workbook set is never left locked after an exception
                // while the menu is built.
                WbvSheet.ReleaseLock();
            }
        }

        /// <summary>
        /// Handler for the "Add 1 column" item. For each selected column it inserts a column at the
        /// left neighbour's index, copies the column one past the selected item's index into it and
        /// deletes that source, so the column count is the same after each pass.
        /// </summary>
        void InsertColToLeft(object sender, EventArgs e)
        {
            try
            {
                WbvSheet.GetLock();
                IRange contextsRange = WbvSheet.RangeSelection;
                // Columns are visited left to right, from the selection's first column to its
                // last.
                for (int col = contextsRange.Column, colc = contextsRange.Column + contextsRange.ColumnCount - 1; col <= colc; col++)
                {
                    IRange selectedItem = WbvSheet.ActiveWorksheet.Cells[0, col].EntireColumn;
                    IRange before = WbvSheet.ActiveWorksheet.Cells[0, selectedItem.Column - 1].EntireColumn;

                    // For column 0 the left neighbour index is -1; the exception this raises is
                    // swallowed by the empty catch, and SetColumns still runs.
                    before.Insert(InsertShiftDirection.Down);

                    IRange targetrange = WbvSheet.ActiveWorksheet.Cells[0, selectedItem.Column + 1].EntireColumn;
                    targetrange.Copy(before);
                    targetrange.Delete(DeleteShiftDirection.Left);
                    if (col == colc)
                    {
                        // After the last pass, the header cell just left of the selection's first
                        // column becomes the shared prevCellValueEdit.
                        prevCellValueEdit = WbvSheet.ActiveWorksheet.Cells[0, contextsRange.Column - 1];
                    }
                }
            }
            catch
            {
            }
            finally
            {
                // The lock is released before SetColumns, which takes its own lock to read the new
                // header order.
                WbvSheet.ReleaseLock();

                SetColumns();
            }
        }

        /// <summary>
        /// Handler for the "Insert 1 column" item. It visits the selected columns right to left; at
        /// each one it inserts a column at that index, copies the column two past it into the
        /// inserted one and deletes that source, keeping the column count the same.
        /// </summary>
        void AddColToRight(object sender, EventArgs e)
        {
            try
            {
                WbvSheet.GetLock();
                IRange contextsRange = WbvSheet.RangeSelection;
                // Starts at the selection's last column and goes down to its first.
                for (int col = contextsRange.Column + contextsRange.ColumnCount - 1, colc = contextsRange.Column; col >= colc; col--)
                {
                    IRange selectedItem = WbvSheet.ActiveWorksheet.Cells[0, col].EntireColumn;

                    // The copy source is the column two to the right of the selected item's index,
                    // and its contents go into the inserted column at that index.
                    selectedItem.Insert(InsertShiftDirection.Down);
                    IRange targetrange = WbvSheet.ActiveWorksheet.Cells[0, selectedItem.Column + 2].EntireColumn;
                    targetrange.Copy(selectedItem);
                    targetrange.Delete(DeleteShiftDirection.Left);
                    if (col == colc)
                    {
                        // Set on the final pass, which handles the leftmost column, to the header
                        // cell one to its right.
                        prevCellValueEdit = WbvSheet.ActiveWorksheet.Cells[0, col + 1];
                    }
                }
            }
            catch
            {
            }
            finally
            {
                WbvSheet.ReleaseLock();

                SetColumns();
            }
        }

        /// <summary>
        /// Reads the header row back as the new column order. The 37 is the number of header cells
        /// scanned; blank headers are dropped, so the list can be shorter than 37. A null cell
        /// value counts as blank.
        /// </summary>
        private void SetColumns()
        {
            // The header row is read under the lock; the lock is released before SetColumnIndex
            // and the rebind run.
            WbvSheet.GetLock();
            // The list is cleared first, so the order always matches the current header row and
            // never keeps stale titles.
            UserSettings.ColumnOrder.Clear();
            for (int i = 0; i < 37; i++)
            {
                var itemTitle = (WbvSheet.ActiveWorksheet.Cells[0, i].Value)?.ToString();
                if (!string.IsNullOrEmpty(itemTitle))
                {
                    UserSettings.ColumnOrder.Add(itemTitle);
                }
            }
            WbvSheet.ReleaseLock();
            // Indexes have to be recomputed from the new list before rebinding, so the view model
            // and the edit rules use the moved positions.
            SetColumnIndex();
            MainViewModel.BindSpreadsheetGearworksheetMV(WbvSheet);
        }

        /// <summary>
        /// Maps each header title in ColumnOrder to its static index field. For ["Name", "Type"],
        /// ColumnName is 0 and ColumnType is 1. Unknown titles are ignored, and fields whose titles
        /// are missing keep their previous values.
        /// </summary>
        private void SetColumnIndex()
        {
            for (int i = 0; i < UserSettings.ColumnOrder.Count; i++)
            {
                var itemT = UserSettings.ColumnOrder[i];
                // Matching is exact and case-sensitive, so "type" or a title with extra spaces is
                // not recognised; if a title appears twice, the later index wins.
                if (itemT.Equals("Type"))
                {
                    UserSettings.ColumnType = i;
                }
                else if (itemT.Equals("Date Modified"))
                {
                    UserSettings.ColumnDateModified = i;
                }
                else if (itemT.Equals("Name"))
                {
                    UserSettings.ColumnName = i;
                }
                else if (itemT.Equals("Description"))
                {
                    UserSettings.ColumnDescription = i;
                }
                else if (itemT.Equals("Created By"))
                {
                    UserSettings.ColumnCreatedBy = i;
                }
                else if (itemT.Equals("Text Style"))
                {
                    UserSettings.ColumnTextStyle = i;
                }
                else if (itemT.Equals("Label Visibility"))
                {
                    UserSettings.ColumnLabelVisibility = i;
                }
                else if (itemT.Equals("Layer"))
                {
                    UserSettings.ColumnLayer = i;
                }
                else if (itemT.Equals("Orientation Reference"))
                {
                    UserSettings.ColumnOrientationReference = i;
                }
                else if (itemT.Equals("Forced Insertion"))
                {
                    UserSettings.ColumnForcedInsertion = i;
                }
                else if (itemT.Equals("Force Inside Curve"))
                {
                    UserSettings.ColumnForceInsideCurve = i;
                }
                else if (itemT.Equals("Plan Readable"))
                {
                    UserSettings.ColumnPlanReadable = i;
                }
                else if (itemT.Equals("Readability Bias"))
                {
                    UserSettings.ColumnReadabilityBias = i;
                }
                else if (itemT.Equals("Flip Anchors With Text"))
                {
                    UserSettings.ColumnFlipAnchorsWithText = i;
                }
                else if (itemT.Equals("Wrap Text"))
                {
                    UserSettings.ColumnWrapText = i;
                }
                else if (itemT.Equals("Maintain View Orientation"))
                {
                    UserSettings.ColumnMaintainViewOrientation = i;
                }
                else if (itemT.Equals("Repeat Title in Split Tables"))
                {
                    UserSettings.ColumnRepeatTitleInSplitTables = i;
                }
                else if (itemT.Equals("Repeat Column Headers in Split Tables"))
                {
                    UserSettings.ColumnRepeatColumnHeadersInSplitTables = i;
                }
                else if (itemT.Equals("Transpose Table"))
                {
                    UserSettings.ColumnTransposeTable = i;
                }
                else if (itemT.Equals("Text Height (Title)"))
                {
                    UserSettings.ColumnTextHeightTitle = i;
                }
                else if (itemT.Equals("Text Height (Header)"))
                {
                    UserSettings.ColumnTextHeightHeader = i;
                }
                else if (itemT.Equals("Text Height (Data)"))
                {
                    UserSettings.ColumnTextHeightData = i;
                }
                else if (itemT.Equals("Text Style (Title)"))
                {
                    UserSettings.ColumnTextStyleTitle = i;
                }
                else if (itemT.Equals("Text Style (Header)"))
                {
                    UserSettings.ColumnTextStyleHeader = i;
                }
                else if (itemT.Equals("Text Style (Data)"))
                {
                    UserSettings.ColumnTextStyleData = i;
                }
                else if (itemT.Equals("Sort Data"))
                {
                    UserSettings.ColumnSortData = i;
                }
                else if (itemT.Equals("Sort Column"))
                {
                    UserSettings.ColumnSortColumn = i;
                }
                else if (itemT.Equals("Sort Order"))
                {
                    UserSettings.ColumnSortOrder = i;
                }
                else if (itemT.Equals("Style Name"))
                {
                    // ColumnStyleName is the column that the right-click and selection handlers
                    // read to get each row's kind.
                    UserSettings.ColumnStyleName = i;
                }
                else if (itemT.Equals("Id"))
                {
                    UserSettings.ColumnId = i;
                }
                else if (itemT.Equals("Edit Name"))
                {
                    UserSettings.ColumnEditName = i;
                }
                else if (itemT.Equals("Type Data Id"))
                {
                    UserSettings.ColumnTypeDataId = i;
                }
                else if (itemT.Equals("Handle Id"))
                {
                    UserSettings.ColumnHandleId = i;
                }
                else if (itemT.Equals("Highlight Id"))
                {
                    UserSettings.ColumnHighlightId = i;
                }
                else if (itemT.Equals("Category Path"))
                {
                    UserSettings.ColumnCategoryPath = i;
                }
                else if (itemT.Equals("Index No."))
                {
                    UserSettings.ColumnIndexNo = i;
                }
                else if (itemT.Equals("Category Filter"))
                {
                    UserSettings.ColumnCategoryFilter = i;
                }
            }
        }

        /// <summary>
        /// Tells the view model how to treat each new selection: SetActiveCellBySheet for header
        /// cells and locked cells, SetPrevControlBySheet for editable ones. The row kind comes from
        /// the Style Name column, as in the right-click handler.
        /// </summary>
        private void WbvSheet_RangeSelectionChanged(object sender, RangeSelectionChangedEventArgs e)
        {
            WbvSheet.GetLock();
            try
            {
                IRange activecell = WbvSheet.ActiveCell;
                int RowIndex = activecell.Row;
                IRange indexvalue = WbvSheet.ActiveWorksheet.Cells[activecell.WorkbookSet.GetAddress(RowIndex, TELBEZO.CIM.StyleManager.Settings.UserSettings.ColumnStyleName)];
                int ColIndex = activecell.Column;

                // Header cells call SetActiveCellBySheet here, and the row-kind checks below still
                // run for the header row as well.
                if (RowIndex == 0)
                {
                    MainViewModel.SetActiveCellBySheet(WbvSheet);
                }
                // A row with an empty Style Name counts as editable in every column.
                if (indexvalue.Value != null)
                {
                    Trace.WriteLine(indexvalue.Value);
                    if (indexvalue.Value.ToString() == viewSheet)
                    {
                        // The same ViewSheet column list as in the context-menu handler; these
                        // cells are routed to SetActiveCellBySheet.
                        if (ColIndex == TELBEZO.CIM.StyleManager.Settings.UserSettings.ColumnType || ColIndex == TELBEZO.CIM.StyleManager.Settings.UserSettings.ColumnDateModified ||
                        ColIndex == TELBEZO.CIM.StyleManager.Settings.UserSettings.ColumnMaintainViewOrientation || ColIndex == TELBEZO.CIM.StyleManager.Settings.UserSettings.ColumnRepeatTitleInSplitTables ||
                        ColIndex == TELBEZO.CIM.StyleManager.Settings.UserSettings.ColumnRepeatColumnHeadersInSplitTables || ColIndex == TELBEZO.CIM.StyleManager.Settings.UserSettings.ColumnTransposeTable ||
                        ColIndex == TELBEZO.CIM.StyleManager.Settings.UserSettings.ColumnTextHeightTitle || ColIndex == TELBEZO.CIM.StyleManager.Settings.UserSettings.ColumnTextHeightHeader ||
                        ColIndex == TELBEZO.CIM.StyleManager.Settings.UserSettings.ColumnTextHeightData || ColIndex == TELBEZO.CIM.StyleManager.Settings.UserSettings.ColumnTextStyleTitle ||
                        ColIndex == TELBEZO.CIM.StyleManager.Settings.UserSettings.ColumnTextStyleHeader || ColIndex == TELBEZO.CIM.StyleManager.Settings.UserSettings.ColumnTextStyleData ||
                        ColIndex == TELBEZO.CIM.StyleManager.Settings.UserSettings.ColumnSortData || ColIndex == TELBEZO.CIM.StyleManager.Settings.UserSettings.ColumnSortColumn ||
                        ColIndex == TELBEZO.CIM.StyleManager.Settings.UserSettings.ColumnSortOrder)
                        {
                            MainViewModel.SetActiveCellBySheet(WbvSheet);// Prevent selection of non-editable cells.
                        }
                        else
                        {
                            MainViewModel.SetPrevControlBySheet(WbvSheet);
                        }
                    }
                    else if (indexvalue.Value.ToString() == pointSheet)
                    {
                        if (ColIndex == TELBEZO.CIM.StyleManager.Settings.UserSettings.ColumnType || ColIndex == TELBEZO.CIM.StyleManager.Settings.UserSettings.ColumnDateModified ||
                        ColIndex == TELBEZO.CIM.StyleManager.Settings.UserSettings.ColumnTextStyle || ColIndex == TELBEZO.CIM.StyleManager.Settings.UserSettings.ColumnLabelVisibility ||
                        ColIndex == TELBEZO.CIM.StyleManager.Settings.UserSettings.ColumnLayer || ColIndex == TELBEZO.CIM.StyleManager.Settings.UserSettings.ColumnOrientationReference ||
                        ColIndex == TELBEZO.CIM.StyleManager.Settings.UserSettings.ColumnForcedInsertion || ColIndex == TELBEZO.CIM.StyleManager.Settings.UserSettings.ColumnForceInsideCurve ||
                        ColIndex == TELBEZO.CIM.StyleManager.Settings.UserSettings.ColumnPlanReadable || ColIndex == TELBEZO.CIM.StyleManager.Settings.UserSettings.ColumnReadabilityBias ||
                        ColIndex == TELBEZO.CIM.StyleManager.Settings.UserSettings.ColumnFlipAnchorsWithText)
                        {
                            MainViewModel.SetActiveCellBySheet(WbvSheet);
                        }
                        else
                        {
                            MainViewModel.SetPrevControlBySheet(WbvSheet);
                        }
                    }
                    else
                    {
                        // For other row kinds only Name, Description and Created By are treated as
                        // editable.
                        if (ColIndex == TELBEZO.CIM.StyleManager.Settings.UserSettings.ColumnName || ColIndex == TELBEZO.CIM.StyleManager.Settings.UserSettings.ColumnDescription ||
                            ColIndex == TELBEZO.CIM.StyleManager.Settings.UserSettings.ColumnCreatedBy)
                        {
                            MainViewModel.SetPrevControlBySheet(WbvSheet);
                        }
                        else
                        {
                            MainViewModel.SetActiveCellBySheet(WbvSheet);
                        }
                    }
                }
                else
                {
                    // Empty Style Name cell: the selection is treated as an editable cell.
                    MainViewModel.SetPrevControlBySheet(WbvSheet);
                }
            }
            finally
            {
                WbvSheet.ReleaseLock();
            }
        }

        /// <summary>
        /// Blocks Ctrl+C, Ctrl+X and Ctrl+V, but only when the active cell's fill is exactly
        /// RGB(235, 235, 235); all other keys, and all other cells, pass through.
        /// </summary>
        private void ControlsPreviewKeyDown(object sender, KeyEventArgs e)
        {
            WbvSheet.GetLock();
            try
            {
                // The early return still runs the finally block, so the lock is released.
                if (WbvSheet.ActiveCell.Interior.Color != SpreadsheetGear.Color.FromArgb(235, 235, 235))
                {
                    return;
                }

                // Keyboard.Modifiers must equal Control exactly, so Ctrl+Shift+C or Ctrl+Alt+V are
                // not blocked.
                if (Keyboard.Modifiers == ModifierKeys.Control)
                {
                    if (e.Key == Key.C || e.Key == Key.X)
                    {
                        e.Handled = true;
                    }
                }

                if ((Keyboard.Modifiers == ModifierKeys.Control) && (e.Key == Key.V))
                {
                    e.Handled = true;
                }
            }
            finally
            {
                WbvSheet.ReleaseLock();
            }
        }

        /// <summary>
        /// Context-menu handlers for data rows; each acts on the view's current range selection,
        /// not only on the clicked cell.
        /// </summary>
        private void CopyCol(object sender, RoutedEventArgs e)
        {
            WbvSheet.Copy();
        }

        private void CutCol(object sender, RoutedEventArgs e)
        {
            WbvSheet.Cut();
        }

        private void PasteCol(object sender, RoutedEventArgs e)
        {
            WbvSheet.Paste();

        }
    }
}
