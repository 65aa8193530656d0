/*
 * Builds and sorts the style category tree, opens the options and replace dialogs, and converts
 * style data into DataTables for the grid and for redo/undo. SortData rebuilds the tree from the
 * flat _styleCategoryTypes list according to the SortCategory user setting, and ShowOptionsDialog
 * calls it again after the options are accepted. ToDataTable turns a list of objects into a table
 * and passes it to ReorderTableColumns, which positions columns by UserSettings.ColumnOrder.
 * CopyDataTableNull creates the empty redo/undo table shared as RedoUndoStyleListDataTable, and
 * CopyFirstDataTableRedoUndo then appends rows to it, so the first must run before the second.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows;
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.CIM.StyleManager.Enums;
using TELBEZO.CIM.StyleManager.Settings;
using TELBEZO.CIM.StyleManager.Views.Windows;
using TELBEZO.Util.DebugTools;

namespace TELBEZO.CIM.StyleManager.ViewModels.Windows
{
    public partial class MainViewModel : CivilMainViewModelBase
    {
        #region Private Method
        /// <summary>
        /// Rebuilds the category tree from the flat category list, as LoadStyleCategoryData does:
        /// the top-level categories, then each category's children by their parent's path.
        /// The settings choose whether to sort by Text or by Index.
        /// </summary>
        private void SortData()
        {
            // The setting is stored as a string and compared with the enum's name, so any other
            // value, including an unset one, falls through to sorting by Index.
            if (UserSettings.GetUserSettings().SortCategory == CategorySortOrder.Alphabetically.ToString())
            {
                // Only categories flagged IsParent become roots; ToList materialises the filtered
                // list before ordering.
                StyleCategoryTypes = new ObservableCollection<StyleCategoryType>(_styleCategoryTypes.Where(p => p.IsParent).ToList().OrderBy(s => s.Text));
            }
            else
            {
                StyleCategoryTypes = new ObservableCollection<StyleCategoryType>(_styleCategoryTypes.Where(p => p.IsParent).ToList().OrderBy(s => s.Index));
            }

            foreach (var dir in StyleCategoryTypes)
            {
                // Null roots are skipped here, but the next two passes read dir.SubDirs without
                // such a check.
                if (dir != null)
                {
                    if (UserSettings.GetUserSettings().SortCategory == CategorySortOrder.Alphabetically.ToString())
                    {
                        // Each level receives a new collection of the node's own children, so a
                        // repeated sort replaces the children rather than appending to them.
                        dir.SubDirs = new ObservableCollection<StyleCategoryType>(_styleCategoryTypes.Where(p => p.ParentCategoryName == dir.CategoryName).OrderBy(s => s.Text));
                    }
                    else
                    {
                        dir.SubDirs = new ObservableCollection<StyleCategoryType>(_styleCategoryTypes.Where(p => p.ParentCategoryName == dir.CategoryName).OrderBy(s => s.Index));
                    }
                }
            }

            // Top-level children were matched on the parent's CategoryName, while from this level
            // down they are matched on FullCategoryPath, so ParentCategoryName has to hold a full
            // path for deeper nodes.
            foreach (var dir in StyleCategoryTypes)
            {
                if (dir.SubDirs != null)
                {
                    foreach (var subDir in dir.SubDirs)
                    {
                        if (UserSettings.GetUserSettings().SortCategory == CategorySortOrder.Alphabetically.ToString())
                        {
                            subDir.SubDirs = new ObservableCollection<StyleCategoryType>(_styleCategoryTypes.Where(p => p.ParentCategoryName == subDir.FullCategoryPath).OrderBy(s => s.Text));
                        }
                        else
                        {
                            subDir.SubDirs = new ObservableCollection<StyleCategoryType>(_styleCategoryTypes.Where(p => p.ParentCategoryName == subDir.FullCategoryPath).OrderBy(s => s.Index));
                        }
                    }
                }
            }

            // The third pass fills a fourth level of nodes; children of those nodes keep whatever
            // SubDirs they already had, so the tree is rebuilt only this deep.
            foreach (var dir in StyleCategoryTypes)
            {
                if (dir.SubDirs != null)
                {
                    foreach (var subDir in dir.SubDirs)
                    {
                        if (subDir.SubDirs != null)
                        {
                            foreach (var subSubDir in subDir.SubDirs)
                            {
                                if (UserSettings.GetUserSettings().SortCategory == CategorySortOrder.Alphabetically.ToString())
                                {
                                    subSubDir.SubDirs = new ObservableCollection<StyleCategoryType>(_styleCategoryTypes.Where(p => p.ParentCategoryName == subSubDir.FullCategoryPath).OrderBy(s => s.Text));
                                }
                                else
                                {
                                    subSubDir.SubDirs = new ObservableCollection<StyleCategoryType>(_styleCategoryTypes.Where(p => p.ParentCategoryName == subSubDir.FullCategoryPath).OrderBy(s => s.Index));
                                }
                            }
                        }
                    }
                }
            }

            // The collections were replaced rather than changed in place, so the root property
            // change is raised explicitly for the bound tree to reload.
            RaisePropertyChanged(nameof(StyleCategoryTypes));
        }

        private void ShowOptionsDialog(object parameter = null)
        {
            try
            {
                var wnd = new OptionsWindow();
                wnd.Owner = Window;
                // ShowDialog returns a nullable bool, and only an explicit true counts as
                // acceptance; cancel or close leaves the sheet and tree as they were.
                var result = wnd.ShowDialog();
                if (result == true)
                {
                    // The worksheet is rebound first and the tree re-sorted second, and SortData
                    // reads SortCategory afresh, so a changed sort order takes effect at once.
                    MainWindow.GetInstance().BindSpreadsheetGearworksheet();
                    SortData();
                }
            }
            catch (Exception ex)
            {
                // Errors are reported through the shared exception handler, with the main window
                // handle, instead of being allowed to escape the command.
                Commands.GetInstance().ExceptionHandler.Show(ex, "Error showing options dialog.", WindowHandle);
            }
        }

        private void ShowReplaceDialog(object parameter = null)
        {
            try
            {
                var wnd = new ReplaceWindow();
                wnd.Owner = Window;
                // The dialog's result is not used, so no data is refreshed here when it closes.
                wnd.ShowDialog();
            }
            catch (Exception ex)
            {
                Commands.GetInstance().ExceptionHandler.Show(ex, "Error showing options dialog.", WindowHandle);
            }
        }

        public static DataTable ToDataTable<T>(List<T> items)
        {
            // The table is named after the type, and each public instance property becomes a
            // column added with only its name.
            var tb = new DataTable(typeof(T).Name);

            PropertyInfo[] props = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance);
            foreach (PropertyInfo prop in props)
            {
                tb.Columns.Add(prop.Name);
            }
            foreach (T item in items)
            {
                var values = new object[props.Length];
                for (var i = 0; i < props.Length; i++)
                {
                    // Values are read in the same order as props, so values[i] lines up with the
                    // column created from props[i].
                    values[i] = props[i].GetValue(item, null);
                }
                tb.Rows.Add(values);
            }

            // Columns are reordered before the table is returned, so callers always receive the
            // UserSettings.ColumnOrder layout.
            ReorderTableColumns(ref tb, UserSettings.ColumnOrder.ToArray());
            return tb;
        }

        public static void ReorderTableColumns(ref DataTable table, params string[] columns)
        {
            // The first 38 columns are scanned for a name containing "-ext"; if any is found the
            // renaming below is skipped and names from columns are used as they are. The table
            // needs at least 38 columns for this scan.
            bool isFirstExtension = true;
            for (int i = 0; i < 38; i++)
            {
                if (table.Columns[i].ColumnName.Contains("-ext"))
                {
                    isFirstExtension = false;
                    break;
                }
            }
            
            // With more than 38 columns only the first 28 names are placed; otherwise the first
            // 37. columns must hold at least that many names.
            int totalColumns = 37;
            if(table.Columns.Count > 38)
            {
                totalColumns = 28;
            }
            
            for (int i = 0; i < totalColumns; i++)
            {
                // When no "-ext" column was found, some requested names are swapped for the
                // spelling the table uses, e.g. "Railway|Boundary" is looked up as
                // "Railway|Boundry". Each name goes through at most one branch of the chain.
                string tempColumnName = columns[i];
                if(isFirstExtension)
                {
                    if(tempColumnName.Equals("Railway|Ctog Vert Alignment"))
                    {
                        tempColumnName = "Railway|Ctog Vert Alienment";
                    }
                    else if(tempColumnName.Equals("Railway|Area Fill"))
                    {
                        tempColumnName = "Railway|Area Fill";
                    }
                    else if(tempColumnName.Equals("Railway|Boundary"))
                    {
                        tempColumnName = "Railway|Boundry";
                    }
                    else if(tempColumnName.Equals("Railway|C Align"))
                    {
                        tempColumnName = "Railway|C Align";
                    }
                    else if(tempColumnName.Equals("Railway|Cut Off Lines"))
                    {
                        tempColumnName = "Railway|Cut OFf Lines";
                    }
                    else if(tempColumnName.Equals("Railway|Cut / Fill Lines"))
                    {
                        tempColumnName = "Railway|Cut / Fill Lines";
                    }
                    else if(tempColumnName.Equals("Railway|Cut / Fill Line Labels"))
                    {
                        tempColumnName = "Railway|Cut / Fill Line Labels";
                    }
                    else if(tempColumnName.Equals("Railway|Cut To Fill Linework"))
                    {
                        tempColumnName = "Railway|Cut To FIll Linework";
                    }
                    else if(tempColumnName.Equals("Railway|Cut / Fill Spot Elevations"))
                    {
                        tempColumnName = "Railway|Cut / Fill Spot Elevations";
                    }
                    else if(tempColumnName.Equals("Railway|Face"))
                    {
                        tempColumnName = "Railway|Face";
                    }
                    else if(tempColumnName.Equals("Railway|Station Line"))
                    {
                        tempColumnName = "Railway|Station Line";
                    }
                    else if(tempColumnName.Equals("Railway|Slope Arrow"))
                    {
                        tempColumnName = "Railway|Slope Arrows";
                    }
                    else if(tempColumnName.Equals("Railway|Start / End Station Label"))
                    {
                        tempColumnName = "Railway|Start/End Station Label";
                    }
                    else if(tempColumnName.Equals("Railway|Super Elevation Pivot Line"))
                    {
                        tempColumnName = "Railway|Super Elevation Pivit Line";
                    }
                    else if(tempColumnName.Equals("Railway|Transition Mark"))
                    {
                        tempColumnName = "Railway|Transition Mark";
                    }
                    else if(tempColumnName.Equals("Railway|Hazard Critical Area"))
                    {
                        tempColumnName = "Railway|Hazard Critical Area";
                    }
                    else if(tempColumnName.Equals("Railway|Connector Type Name"))
                    {
                        tempColumnName = "Railway|Connector Type Name";
                    }
                    else if(tempColumnName.Equals("Railway|Cut Direction Leader"))
                    {
                        tempColumnName = "Railway|Cut Direction Leader";
                    }
                    else if(tempColumnName.Equals("Railway|Fill Direction Leader"))
                    {
                        tempColumnName = "Railway|Fill Direction Leader";
                    }
                    else if(tempColumnName.Equals("Railway|Water Quality Basin"))
                    {
                        tempColumnName = "Railway|Water Quality Basin";
                    }
                    else if(tempColumnName.Equals("Railway|Structure Connector"))
                    {
                        tempColumnName = "Railway|Structure Connector";
                    }
                    else if(tempColumnName.Equals("Railway|Structure Pipe Minimum Cover"))
                    {
                        tempColumnName = "Railway|Structure Pipe Minimum Cover";
                    }
                    else if(tempColumnName.Equals("Railway|Typical Slope Tie Line"))
                    {
                        tempColumnName = "Railway|Typical Slope Tie Line";
                    }
                    else if(tempColumnName.Equals("Railway|Ctog Vert Alienment"))
                    {
                        // This branch maps the table's spelling back to the requested one, the
                        // reverse of the first branch.
                        tempColumnName = "Railway|Ctog Vert Alignment";
                    }
                }

                // With exactly 38 columns each name moves to i + 1, so position 0 keeps whatever
                // column is there, e.g. columns[0] ends at ordinal 1; with any other count, names
                // fill from ordinal 0. Every looked-up name must exist in the table, since
                // Columns[name] returns null for an unknown name and SetOrdinal then throws.
                if (table.Columns.Count == 38)
                {
                    table.Columns[tempColumnName].SetOrdinal(i + 1);
                }
                else
                {
                    table.Columns[tempColumnName].SetOrdinal(i );
                }
            }
        }

        /// <summary>
        /// Returns a table with DT's column names and no rows, and stores that same instance as
        /// RedoUndoStyleListDataTable.
        /// </summary>
        public DataTable CopyDataTableNull(DataTable DT)
        {
            var flippedDT = new DataTable();

            for (var col = 0; col < DT.Columns.Count; col++)
            {
                flippedDT.Columns.Add((DT.Columns[col].ColumnName));
            }

            for (var row = 0; row < 0; row++)
            {
                var dr = flippedDT.NewRow();
                for (var col = 0; col < DT.Columns.Count; col++)
                {
                    dr[col] = "";
                }
                flippedDT.Rows.Add(dr);
            }

            // The three bookkeeping columns are added through the shared property, and because it
            // is the same object, the returned table also has them.
            RedoUndoStyleListDataTable = flippedDT;
            RedoUndoStyleListDataTable.Columns.Add("RedoUndoCount");
            RedoUndoStyleListDataTable.Columns.Add("CategoryNameGrid");
            RedoUndoStyleListDataTable.Columns.Add("Timestamp");
            return flippedDT;
        }

        /// <summary>
        /// Appends a string copy of every row in DT to RedoUndoStyleListDataTable, tagged with the
        /// current redo/undo count and category. That table must already exist, as
        /// CopyDataTableNull creates it.
        /// </summary>
        public void CopyFirstDataTableRedoUndo(DataTable DT)
        {
            var flippedDT = new DataTable();

            for (var col = 0; col < DT.Columns.Count; col++)
            {
                flippedDT.Columns.Add((DT.Columns[col].ColumnName));
                // The three bookkeeping columns go right after DT's last column; with DT holding
                // columns A, B and C, the result is A, B, C, RedoUndoCount, CategoryNameGrid,
                // Timestamp.
                if(DT.Columns.Count - 1 == col)
                {
                    flippedDT.Columns.Add("RedoUndoCount");
                    flippedDT.Columns.Add("CategoryNameGrid");
                    flippedDT.Columns.Add("Timestamp");
                }
            }

            for (var row = 0; row < DT.Rows.Count; row++)
            {
                var dr = flippedDT.NewRow();
               
                for (var col = 0; col < DT.Columns.Count; col++)
                {
                        // Every value is stored as its ToString form, so the copy holds text
                        // rather than the original typed values.
                        dr[col] = DT.Rows[row][col].ToString();
                    
                    // When the last source column is reached, the next three positions (col + 1 to
                    // col + 3) take the count, the category list and an empty timestamp, matching
                    // the columns added above.
                    if (DT.Columns.Count - 1 == col)
                    {
                        dr[col + 1] = RedoUndoCount.ToString();
                        dr[col + 2] = CategoryNameList;
                        dr[col + 3] = "";
                    }
                }
                flippedDT.Rows.Add(dr);
            }

            // Merge matches columns by name; with no primary key on the tables, the rows are
            // appended, so each call adds another copy of DT's rows.
            RedoUndoStyleListDataTable.Merge(flippedDT);
        }

        #endregion
    }
}
