/*
 * Builds the category tree shown in the main view, the flat table of styles behind it, and the
 * snapshot table used to step back and forward through edits. LoadStyleCategoryData reads every
 * category and attaches children for four levels, matching each child's FullPath against its
 * ancestors' names joined by '/'. It then fetches the styles through Civil3DApiCalling into
 * AllStyleListDataTable and calls FilterStyleCategoryData, which sets visibility from the label,
 * table and object check boxes. SortCategory rebuilds the same tree in the order chosen in
 * UserSettings after the options dialog is accepted, and ToDataTable with ReorderTableColumns
 * turns StyleInfo objects into a DataTable laid out by UserSettings.ColumnOrder. The redo/undo
 * methods append string copies of a table, tagged with RedoUndoCount and CategoryNameList, to
 * RedoUndoStyleListDataTable, and IsBackwordForwordEnabled derives the button states from
 * RedoUndosquence compared with RedoUndoCount.
 */
using System.Diagnostics;
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.CIM.StyleManager.Data;
using TELBEZO.CIM.StyleManager.Enums;
using TELBEZO.CIM.StyleManager.Exceptions;
using TELBEZO.CIM.StyleManager.Helpers;
using TELBEZO.CIM.StyleManager.Helpers.CIVIL;
using TELBEZO.CIM.StyleManager.Helpers.TELBEZOCategory;
using TELBEZO.CIM.StyleManager.Models;
using TELBEZO.CIM.StyleManager.Settings;
using TELBEZO.CIM.StyleManager.ViewModels.Admin;
using TELBEZO.CIM.StyleManager.Views.Windows;
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.Util.LoggingTools;
using TELBEZO.Util.DebugTools;
using TELBEZO.Wpf.Shared;
using SpreadsheetGear;
using SWC = System.Windows.Controls;
using MessageBox = System.Windows.MessageBox;
using System.Collections.ObjectModel;
using System.Data;
using System;
using System.Windows;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace TELBEZO.CIM.StyleManager.ViewModels.Windows
{
    public partial class MainViewModel : CivilMainViewModelBase
    {
        /// <summary>
        /// Copies the expanded and selected flags from the displayed top-level categories onto the
        /// entries of _totalStyleCategoryTypes with the same Index, so the full list carries the
        /// user's tree state. Only the top-level collection is walked; nested nodes are not visited
        /// here.
        /// </summary>
        private void SyncTotalStyleCategoryDataWithCurrent()
        {
            foreach (var styleCategoryType in StyleCategoryTypes)
            {
                // Every displayed category needs a counterpart with the same Index in the full
                // list, because First throws InvalidOperationException when nothing matches.
                var totalStyle = _totalStyleCategoryTypes.First(x => x.Index == styleCategoryType.Index);
                if (totalStyle != null)
                {
                    totalStyle.IsCategoryExpanded = styleCategoryType.IsCategoryExpanded;
                    totalStyle.IsCategorySelected = styleCategoryType.IsCategorySelected;
                }
            }
        }
        /// <summary>
        /// Sets IsVisible on the first three levels of the tree from StyleLabelChecked,
        /// StyleTableChecked and StyleObjectChecked. It works bottom-up, so a parent is shown when
        /// any child below it is shown. Level-3 nodes are not touched. It syncs the tree flags into
        /// the full list first, so it needs _totalStyleCategoryTypes to be loaded.
        /// </summary>
        private void FilterStyleCategoryData()
        {
            SyncTotalStyleCategoryDataWithCurrent();

            foreach (var cat in StyleCategoryTypes)
            {
                bool isVisible = false;

                foreach (var subCat in cat.SubDirs)
                {
                    bool isSubCatVisible = false;

                    // A second-level node that has children takes its visibility from them; its
                    // own group is consulted only when none of its children matched.
                    if (subCat.SubDirs.Count > 0)
                    {
                        foreach (var subsubCat in subCat.SubDirs)
                        {
                            // A node matches when its StyleSubCategoryGroup is one of the three
                            // groups whose check box is on; a node in any other group never
                            // matches.
                            if ((subsubCat.StyleSubCategoryGroup == StyleSubCategoryGroup.Style_Label && StyleLabelChecked) ||
                                (subsubCat.StyleSubCategoryGroup == StyleSubCategoryGroup.Style_Table && StyleTableChecked) ||
                                (subsubCat.StyleSubCategoryGroup == StyleSubCategoryGroup.Style_Object && StyleObjectChecked))
                            {
                                // CheckCategoryData is set to "1" whenever any node matches, and
                                // this method never clears it, so it only records that at least
                                // one match happened.
                                CheckCategoryData = "1";
                                subsubCat.IsVisible = true;
                                isSubCatVisible = true;
                            }
                            else
                            {
                                subsubCat.IsVisible = false;
                            }
                        }
                    }

                    // Example: a subcategory has one Style_Label child and one Style_Table child,
                    // and only labels are checked. The label child becomes visible and the table
                    // child hidden, and the subcategory and its top-level category become visible.
                    if (isSubCatVisible)
                    {
                        subCat.IsVisible = true;
                        isVisible = true;
                    }
                    else
                    {
                        // Reached when the subcategory has no children or none of them matched;
                        // its own group then decides. A subcategory whose own group is checked
                        // therefore stays visible even when all its children are hidden.
                        if ((subCat.StyleSubCategoryGroup == StyleSubCategoryGroup.Style_Label && StyleLabelChecked) ||
                                (subCat.StyleSubCategoryGroup == StyleSubCategoryGroup.Style_Table && StyleTableChecked) ||
                                (subCat.StyleSubCategoryGroup == StyleSubCategoryGroup.Style_Object && StyleObjectChecked))
                        {
                            CheckCategoryData = "1";
                            subCat.IsVisible = true;
                            isVisible = true;
                        }
                        else
                        {
                            subCat.IsVisible = false;
                        }
                    }
                }

                // A top-level category shows only if at least one of its subcategories is visible,
                // so a category with no SubDirs entries is always hidden.
                if (isVisible)
                {
                    cat.IsVisible = true;
                }
                else
                {
                    cat.IsVisible = false;
                }
            }
        }

        /// <summary>
        /// Clears IsCategorySelected on the top-level categories only; nested categories keep their
        /// selection.
        /// </summary>
        public void ResetAllCategorySelection()
        {
            foreach (var cat in StyleCategoryTypes)
            {
                cat.IsCategorySelected = false;
            }
        }

        /// <summary>
        /// Builds the tree by appending: StyleCategoryTypes and every SubDirs collection are added
        /// to, never replaced. It therefore expects them to start empty, and each node's SubDirs
        /// must already exist, because children are added to it before any null check. After the
        /// tree is built it loads the styles and applies the visibility filter.
        /// </summary>
        public void LoadStyleCategoryData()
        {
                // Every later step reads _totalStyleCategoryTypes, so it is loaded first.
                _totalStyleCategoryTypes = CategoryData.GetAllCategories();
                IEnumerable<StyleCategoryType> loadFirstLine;

                // The sort setting is compared as a string against the name of
                // CategorySortOrder.Alphabetically; any other stored value orders by Index.
                if (UserSettings.Default.SortCategory == CategorySortOrder.Alphabetically.ToString())
                {
                    loadFirstLine = _totalStyleCategoryTypes.Where(s => s.Level == 0).OrderBy(s => s.CategoryName);
                }
                else
                {
                    loadFirstLine = _totalStyleCategoryTypes.Where(s => s.Level == 0).OrderBy(s => s.Index);
                }
            

            // Count() runs the deferred query once just for the trace output; the loop below runs
            // it again.
            Trace.WriteLine(loadFirstLine.Count());
            // k numbers the top-level categories from 1 in the trace output only.
            int k = 0;
            foreach (var styleCategoryType in loadFirstLine)
            {
                k++;
                Trace.WriteLine($"{k.ToString()},{styleCategoryType.CategoryName}");
                StyleCategoryTypes.Add(styleCategoryType);
            }

            // Second pass attaches level-1 children. A child belongs to a top-level node when its
            // FullPath equals that node's name followed by '/'; for example, a node named "Sites"
            // takes level-1 entries whose FullPath is "Sites/".
            foreach (var dir in StyleCategoryTypes)
            {
                if (dir != null)
                {
                    Trace.WriteLine("SubDirs :" + dir.CategoryName);
                    if (UserSettings.Default.SortCategory == CategorySortOrder.Alphabetically.ToString())
                    {
                        // $"{'/'}" yields the one-character string "/"; loadFirstLine is reused to
                        // hold each level's query.
                        loadFirstLine = _totalStyleCategoryTypes.Where(s => s.Level == 1 && s.FullPath == dir.CategoryName + $"{'/'}").OrderBy(s => s.CategoryName);
                    }
                    else
                    {
                        loadFirstLine = _totalStyleCategoryTypes.Where(s => s.Level == 1 && s.FullPath == dir.CategoryName + $"{'/'}").OrderBy(s => s.Index);
                    }
                    foreach (var subCat in loadFirstLine)
                    {
                        dir.SubDirs.Add(subCat);
                    }
                    if (dir.SubDirs != null)
                    {
                        Trace.WriteLine("SubDirs :" + dir.SubDirs.Count);
                    }
                }
            }
            // Third pass attaches level-2 entries whose FullPath is the top-level name, '/', the
            // level-1 name and '/', for example "Sites/Parcels/".
            foreach (var dir in StyleCategoryTypes)
            {
                if (dir.SubDirs != null)
                {
                    foreach (var subDir in dir.SubDirs)
                    {
                        if (UserSettings.Default.SortCategory == CategorySortOrder.Alphabetically.ToString())
                        {
                            loadFirstLine = _totalStyleCategoryTypes.Where(s => s.Level == 2 && s.FullPath == dir.CategoryName + $"{'/'}" + subDir.CategoryName + $"{'/'}").OrderBy(s => s.CategoryName);
                        }
                        else
                        {
                            loadFirstLine = _totalStyleCategoryTypes.Where(s => s.Level == 2 && s.FullPath == dir.CategoryName + $"{'/'}" + subDir.CategoryName + $"{'/'}").OrderBy(s => s.Index);
                        }
                        foreach (var subDirs in loadFirstLine)
                        {
                            subDir.SubDirs.Add(subDirs);
                        }
                    }
                }
            }
            // Fourth pass attaches level-3 entries whose FullPath has three names, each followed
            // by '/'. No deeper level is attached.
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
                                if (UserSettings.Default.SortCategory == CategorySortOrder.Alphabetically.ToString())
                                {
                                    loadFirstLine = _totalStyleCategoryTypes.Where(s => s.Level == 3 && s.FullPath == dir.CategoryName + $"{'/'}" + subDir.CategoryName + $"{'/'}" + subSubDir.CategoryName + $"{'/'}").OrderBy(s => s.CategoryName);
                                }
                                else
                                {
                                    loadFirstLine = _totalStyleCategoryTypes.Where(s => s.Level == 3 && s.FullPath == dir.CategoryName + $"{'/'}" + subDir.CategoryName + $"{'/'}" + subSubDir.CategoryName + $"{'/'}").OrderBy(s => s.Index);
                                }

                                foreach (var subSubDirr in loadFirstLine)
                                {
                                    subSubDir.SubDirs.Add(subSubDirr);
                                }
                            }
                        }
                    }
                }
            }
                // Styles are fetched only after the tree is built; IndexCount is zeroed before
                // GetStyles runs, and the result is stored in StyleInfos.
                Civil3DApiCalling.IndexCount = 0;
                Civil3DApiCalling.StyleInfos = Civil3DApiCalling.GetStyles();

                #region Storing the Data in to Datatable

                // The query casts each element of StyleInfos to StyleInfo, so an element of any
                // other type throws InvalidCastException. The list is turned into a DataTable with
                // reordered columns and then copied through CopyDatatable.
                AllStyleListDataTable =
                    CopyDatatable(
                        ToDataTable(new List<StyleInfo>(from StyleInfo n in Civil3DApiCalling.StyleInfos select n)));

                #endregion

                // Filtering runs last because it needs the complete tree and the loaded full list.
                FilterStyleCategoryData();
        }

        /// <summary>
        /// Searches only the top-level categories; throws InvalidOperationException when no
        /// top-level node has the given Index.
        /// </summary>
        public StyleCategoryType GetStyleCategoryBasedOnIndex(int index)
        {
            return StyleCategoryTypes.First(x => x.Index == index);
        }

        #region FilterCategory By Sort Dropdown
        /// <summary>
        /// Unlike LoadStyleCategoryData, replaces StyleCategoryTypes and every SubDirs with new
        /// ObservableCollections built from _totalStyleCategoryTypes, so it can run repeatedly
        /// without duplicating nodes. The nodes themselves still come from
        /// _totalStyleCategoryTypes, so flags already set on them, such as IsVisible, are kept and
        /// not recomputed here.
        /// </summary>
        private void SortCategory()
        {
            if (UserSettings.Default.SortCategory == CategorySortOrder.Alphabetically.ToString())
            {
                StyleCategoryTypes = new ObservableCollection<StyleCategoryType>(_totalStyleCategoryTypes.Where(s => s.Level == 0).OrderBy(s => s.CategoryName).ToList());
            }
            else
            {
                StyleCategoryTypes = new ObservableCollection<StyleCategoryType>(_totalStyleCategoryTypes.Where(s => s.Level == 0).OrderBy(s => s.Index).ToList());
            }
            foreach (var dir in StyleCategoryTypes)
            {
                if (dir != null)
                {
                    if (UserSettings.Default.SortCategory == CategorySortOrder.Alphabetically.ToString())
                    {
                        dir.SubDirs = new ObservableCollection<StyleCategoryType>(_totalStyleCategoryTypes.Where(s => s.Level == 1 && s.FullPath == dir.CategoryName + $"{'/'}").OrderBy(s => s.CategoryName));
                    }
                    else
                    {
                        dir.SubDirs = new ObservableCollection<StyleCategoryType>(_totalStyleCategoryTypes.Where(s => s.Level == 1 && s.FullPath == dir.CategoryName + $"{'/'}").OrderBy(s => s.Index));
                    }
                }
            }
            foreach (var dir in StyleCategoryTypes)
            {
                if (dir.SubDirs != null)
                {
                    foreach (var subDir in dir.SubDirs)
                    {
                        if (UserSettings.Default.SortCategory == CategorySortOrder.Alphabetically.ToString())
                        {
                            subDir.SubDirs = new ObservableCollection<StyleCategoryType>(_totalStyleCategoryTypes.Where(s => s.Level == 2 && s.FullPath == dir.CategoryName + $"{'/'}" + subDir.CategoryName + $"{'/'}").OrderBy(s => s.CategoryName));
                        }
                        else
                        {
                            subDir.SubDirs = new ObservableCollection<StyleCategoryType>(_totalStyleCategoryTypes.Where(s => s.Level == 2 && s.FullPath == dir.CategoryName + $"{'/'}" + subDir.CategoryName + $"{'/'}").OrderBy(s => s.Index));
                        }
                    }
                }
            }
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
                                if (UserSettings.Default.SortCategory == CategorySortOrder.Alphabetically.ToString())
                                {
                                    subSubDir.SubDirs = new ObservableCollection<StyleCategoryType>(_totalStyleCategoryTypes.Where(s => s.Level == 3 && s.FullPath == dir.CategoryName + $"{'/'}" + subDir.CategoryName + $"{'/'}" + subSubDir.CategoryName + $"{'/'}").OrderBy(s => s.CategoryName));
                                }
                                else
                                {
                                    subSubDir.SubDirs = new ObservableCollection<StyleCategoryType>(_totalStyleCategoryTypes.Where(s => s.Level == 3 && s.FullPath == dir.CategoryName + $"{'/'}" + subDir.CategoryName + $"{'/'}" + subSubDir.CategoryName + $"{'/'}").OrderBy(s => s.Index));
                                }
                            }
                        }
                    }
                }
            }
            // The collection instance was swapped rather than edited, so the change notification
            // is raised once the whole tree is rebuilt, letting bindings pick up the new
            // collection.
            RaisePropertyChanged("StyleCategoryTypes");
        }
        #endregion
        /// <summary>
        /// Opens the options dialog modally, owned by the main window. ShowDialog returns a
        /// nullable bool, so the worksheet is rebound and the tree re-sorted only when it returns
        /// true; false or null leaves both as they are. Any exception goes to the add-in's
        /// exception handler with a description and the window handle instead of propagating.
        /// </summary>
        private void ShowOptions(object parameter = null)
        {
            try
            {
                var optionsWindow = new OptionsWindow { Owner = Window };
                var result = optionsWindow.ShowDialog();
                if (result == true)
                {
                    MainWindow.Instance.BindSpreadsheetGearworksheet();
                    SortCategory();
                }
            }
            catch (Exception exception)
            {
                Commands.CivilAddIn.ExceptionHandler.Show(exception, "showing the options for this application", WindowHandle);
            }
        }
        /// <summary>
        /// Opens the replace dialog modally; its result is ignored, and exceptions go to the same
        /// handler as in ShowOptions.
        /// </summary>
        private void ShowReplaceWindow(object parameter = null)
        {
            try
            {
                var replaceWindow = new ReplaceWindow { Owner = Window };
                replaceWindow.ShowDialog();
            }
            catch (Exception exception)
            {
                Commands.CivilAddIn.ExceptionHandler.Show(exception, "showing the replace for this application", WindowHandle);
            }
        }

        #region Convert Method.

        /// <summary>
        /// Convert list as datatable.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="items"></param>
        /// <returns></returns>
        public static DataTable ToDataTable<T>(List<T> items)
        {
            // Creates one column per public instance property of T, named after the property.
            // Columns added by name alone get the string type, and each row holds the property
            // values read by reflection in column order.
            var tb = new DataTable(typeof(T).Name);
            // Reflection does not promise a particular property order, and the final layout comes
            // from ReorderTableColumns below.
            PropertyInfo[] props = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance);
            foreach (var prop in props)
            {
                tb.Columns.Add(prop.Name);
            }
            foreach (var item in items)
            {
                var values = new object[props.Length];
                for (var i = 0; i < props.Length; i++)
                {
                    values[i] = props[i].GetValue(item, null);
                }

                tb.Rows.Add(values);
            }

            // ColumnOrder must hold enough names, and each name, after the mapping in
            // ReorderTableColumns, must exist in tb; otherwise Columns[name] returns null and
            // SetOrdinal throws.
            ReorderTableColumns(ref tb, UserSettings.ColumnOrder.ToArray());
            return tb;
        }

        /// <summary>
        /// Moves columns in place to follow the given names; the ref parameter is never reassigned.
        /// The table needs at least 38 columns, or the scan below throws IndexOutOfRangeException.
        /// </summary>
        public static void ReorderTableColumns(ref DataTable table, params string[] columns)
        {
            // Stays true only if none of the first 38 column names contains a space; the display
            // names in columns are then mapped to the space-free property names used by the table.
            bool ReOrderdStatus = true;
            for (int i = 0; i <38; i++)
            {
                if (table.Columns[i].ColumnName.Contains(" "))
                {
                    ReOrderdStatus = false;
                    break;
                }
            }
            // 37 names are placed, or 28 when the table has more than 38 columns, so columns needs
            // at least that many entries.
            int count = 37;
            if (table.Columns.Count > 38)
            {
                count = 28;
            }
            for (int i = 0; i < count; i++)
            {
                string columnName = columns[i];
                // Most entries drop spaces, for example "Created By" to "CreatedBy"; "Type" and
                // "StyleName" swap; several map to themselves, and any unlisted name passes
                // through unchanged.
                if (ReOrderdStatus)
                {
                    // Example: the first entry "Type" on a table named by properties looks up the
                    // "StyleName" column and moves it to ordinal 0, or to ordinal 1 when the table
                    // has exactly 38 columns.
                    if (columnName.Equals("Type"))
                    {
                        columnName = "StyleName";
                    }
                    else if (columnName.Equals("Date Modified"))
                    {
                        columnName = "DateModified";
                    }
                    else if (columnName.Equals("Name"))
                    {
                        columnName = "Name";
                    }
                    else if (columnName.Equals("Description"))
                    {
                        columnName = "Description";
                    }
                    else if (columnName.Equals("Created By"))
                    {
                        columnName = "CreatedBy";
                    }

                    else if (columnName.Equals("Text Style"))
                    {
                        columnName = "TextStyle";
                    }
                    else if (columnName.Equals("Label Visibility"))
                    {
                        columnName = "LabelVisibility";
                    }
                    else if (columnName.Equals("Layer"))
                    {
                        columnName = "Layer";
                    }
                    else if (columnName.Equals("Orientation Reference"))
                    {
                        columnName = "OrientationReference";
                    }
                    else if (columnName.Equals("Forced Insertion"))
                    {
                        columnName = "ForcedInsertion";
                    }
                    else if (columnName.Equals("Force Inside Curve"))
                    {
                        columnName = "ForceInsideCurve";
                    }
                    else if (columnName.Equals("Plan Readable"))
                    {
                        columnName = "PlanReadable";
                    }
                    else if (columnName.Equals("Readability Bias"))
                    {
                        columnName = "ReadabilityBias";
                    }
                    else if (columnName.Equals("Flip Anchors with Text"))
                    {
                        columnName = "FlipAnchorswithText";
                    }
                    else if (columnName.Equals("Wrap Text"))
                    {
                        columnName = "WrapText";
                    }
                    else if (columnName.Equals("Maintain view orientation"))
                    {
                        columnName = "Maintainvieworientation";
                    }
                    else if (columnName.Equals("Repeat title in split tables"))
                    {
                        columnName = "Repeattitleinsplittables";
                    }
                    else if (columnName.Equals("Repeat column headers in split tables"))
                    {
                        columnName = "Repeatcolumnheadersinsplittables";
                    }
                    else if (columnName.Equals("Transpose table"))
                    {
                        columnName = "Transposetable";
                    }
                    else if (columnName.Equals("Text Height : Title"))
                    {
                        columnName = "Textheighttitle";
                    }
                    else if (columnName.Equals("Text Height : Header"))
                    {
                        columnName = "Techheightheader";
                    }

                    else if (columnName.Equals("Text Height : Data"))
                    {
                        columnName = "Textheightdata";
                    }
                    else if (columnName.Equals("Text Style : Title"))
                    {
                        columnName = "Textstyletitle";
                    }
                    else if (columnName.Equals("Text Style : Header"))
                    {
                        columnName = "Textstyleheader";
                    }
                    else if (columnName.Equals("Text Style : Data"))
                    {
                        columnName = "Textstyledata";
                    }
                    else if (columnName.Equals("Sort Data"))
                    {
                        columnName = "Sortdata";
                    }
                    else if (columnName.Equals("Sort Column"))
                    {
                        columnName = "Sortcolumn";
                    }
                    else if (columnName.Equals("Sort Order"))
                    {
                        columnName = "Sortorder";
                    }
                    else if (columnName.Equals("StyleName"))
                    {
                        columnName = "Type";
                    }
                    else if (columnName.Equals("Id"))
                    {
                        columnName = "Id";
                    }
                    else if (columnName.Equals("EditName"))
                    {
                        columnName = "EditName";
                    }
                    else if (columnName.Equals("TypeDataId"))
                    {
                        columnName = "TypeDataId";
                    }
                    else if (columnName.Equals("HandleId"))
                    {
                        columnName = "HandleId";
                    }
                    else if (columnName.Equals("HighlightId"))
                    {
                        columnName = "HighlightId";
                    }
                    else if (columnName.Equals("CategoryPath"))
                    {
                        columnName = "CategoryPath";
                    }
                    else if (columnName.Equals("IndexNo"))
                    {
                        columnName = "IndexNo";
                    }
                    else if (columnName.Equals("CategoryFilter"))
                    {
                        columnName = "CategoryFilter";
                    }
                }
                // With exactly 38 columns each listed column goes to i + 1, so the column that
                // ends at ordinal 0 is not one of those placed; otherwise it goes to i. Each
                // SetOrdinal shifts the other columns, and working in list order leaves the placed
                // columns in sequence.
                if (table.Columns.Count == 38)
                {
                    table.Columns[columnName].SetOrdinal(i + 1);
                }
                else
                {
                    table.Columns[columnName].SetOrdinal(i);
                }
            }
        }

        /// <summary>
        /// Creates an empty table with DT's column names, all string-typed, and makes it the
        /// redo/undo history. The three tag columns are added to that same instance, so the
        /// returned table has them too. Any earlier history is dropped, and this must run before
        /// the copy methods below merge into RedoUndoStyleListDataTable.
        /// </summary>
        public DataTable CopyDataTableNull(DataTable DT)
        {
            DataTable newDataTable = new DataTable();
            for (int i = 0; i < DT.Columns.Count; i++)
            {
                newDataTable.Columns.Add(DT.Columns[i].ColumnName);
            }

            RedoUndoStyleListDataTable = newDataTable;
            RedoUndoStyleListDataTable.Columns.Add("RedoUndoId");
            RedoUndoStyleListDataTable.Columns.Add("RedoUndoCategoryName");
            RedoUndoStyleListDataTable.Columns.Add("RedoUndoSubCategoryName");
            return newDataTable;
        }

        /// <summary>
        /// Stores the baseline snapshot: every row of DT, copied as strings, is tagged with the
        /// current RedoUndoCount without incrementing it, with CategoryNameList and with an empty
        /// subcategory name, then merged into the history. Example: with RedoUndoCount 0 and a
        /// five-column DT, each stored row has eight values ending in "0", CategoryNameList and "".
        /// </summary>
        public void CopyFirstDataTableRedoUndo(DataTable DT)
        {
            DataTable newDataTable = new DataTable();
            for (int i = 0; i < DT.Columns.Count; i++)
            {
                newDataTable.Columns.Add(DT.Columns[i].ColumnName);
                // The three tag columns are added after the last copied column so they come last;
                // a DT with no columns yields a table without them.
                if (DT.Columns.Count - 1 == i)
                {
                    newDataTable.Columns.Add("RedoUndoId");
                    newDataTable.Columns.Add("RedoUndoCategoryName");
                    newDataTable.Columns.Add("RedoUndoSubCategoryName");
                }
            }

            for (int i = 0; i < DT.Rows.Count; i++)
            {
                DataRow dr = newDataTable.NewRow();
                for (int j = 0; j < DT.Columns.Count; j++)
                {
                    // Values are stored through ToString(), so DBNull becomes an empty string.
                    dr[j] = DT.Rows[i][j].ToString();
                    if (DT.Columns.Count - 1 == j)
                    {
                        dr[j + 1] = RedoUndoCount.ToString();
                        dr[j + 2] = CategoryNameList;
                        dr[j + 3] = "";
                    }
                }
                newDataTable.Rows.Add(dr);
            }
            // Merge matches columns by name; the copied table carries DT's names plus the tag
            // columns, so DT's layout should match the one the history was created with in
            // CopyDataTableNull.
            RedoUndoStyleListDataTable.Merge(newDataTable);
        }

        /// <summary>
        /// Same copy as CopyFirstDataTableRedoUndo, but RedoUndoCount is incremented first and the
        /// current position moves to it, so the new snapshot is the latest and nothing lies ahead.
        /// Example: with a count of 2, the rows are tagged "3", the position becomes 3, and the
        /// forward button turns off after the state refresh.
        /// </summary>
        public void CopyDataTableRedoUndo(DataTable DT)
        {
            RedoUndoCount += 1;
            RedoUndosquence = RedoUndoCount;
            DataTable newDataTable = new DataTable();
            for (int i = 0; i < DT.Columns.Count; i++)
            {
                newDataTable.Columns.Add(DT.Columns[i].ColumnName);
                if (DT.Columns.Count - 1 == i)
                {
                    newDataTable.Columns.Add("RedoUndoId");
                    newDataTable.Columns.Add("RedoUndoCategoryName");
                    newDataTable.Columns.Add("RedoUndoSubCategoryName");
                }
            }

            for (int i = 0; i < DT.Rows.Count; i++)
            {
                DataRow dr = newDataTable.NewRow();
                for (int j = 0; j < DT.Columns.Count; j++)
                {
                    dr[j] = DT.Rows[i][j].ToString();
                    if (DT.Columns.Count - 1 == j)
                    {
                        dr[j + 1] = RedoUndoCount.ToString();
                        dr[j + 2] = CategoryNameList;
                        dr[j + 3] = "";
                    }
                }
                newDataTable.Rows.Add(dr);
            }
            RedoUndoStyleListDataTable.Merge(newDataTable);
            IsBackwordForwordEnabled();
        }
        /// <summary>
        /// Derives the button states from the position and the latest snapshot number. Back and
        /// trash are on when the position is above 0, and forward is on when the position differs
        /// from RedoUndoCount. Example: a count of 3 and a position of 1 turn all three on; a
        /// position of 0 turns back and trash off.
        /// </summary>
        public void IsBackwordForwordEnabled()
        {
            if (RedoUndoStyleListDataTable.Rows.Count > 0)
            {

                // Only writes the smallest RedoUndoId to the trace output; none of the states
                // below depend on it.
                Trace.WriteLine( Convert.ToInt32(RedoUndoStyleListDataTable.Compute("min([RedoUndoId])", string.Empty)).ToString());
                if (RedoUndosquence == 0)
                {
                    IsBackwordEnabled = false;
                }
                else
                {
                    IsBackwordEnabled = true;
                }
                if (RedoUndosquence == RedoUndoCount)
                {
                    IsForwordEnabled = false;
                }
                else
                {
                    IsForwordEnabled = true;
                }
                if(RedoUndosquence > 0)
                {
                    IsTrashEnabled = true;
                }
                else
                {
                    IsTrashEnabled = false;
                }
                RaisePropertyChanged("IsTrashEnabled");
                RaisePropertyChanged("IsBackwordEnabled");
                RaisePropertyChanged("IsForwordEnabled");
            }
            else
            {
                // With an empty history both navigation buttons are turned off; IsTrashEnabled is
                // not changed in this branch and keeps its previous value.
                IsBackwordEnabled = false;
                IsForwordEnabled = false;
                RaisePropertyChanged("IsBackwordEnabled");
                RaisePropertyChanged("IsForwordEnabled");

            }
        }
        #endregion
    }

}
