/*
 * Builds the category tree and the filtered style table for the main window. LoadStyleCategoryData
 * reads every category and nests up to four levels under the parent categories. It then loads the
 * style objects into AllStyleListDataTable and sets which categories are visible from the label,
 * table and object toggles. GetFilterDataTable turns that table into grid rows by chaining
 * DataView filters (category, search text, drawing-type toggles) and then sorting. The category
 * sort option is re-read from UserSettings.LoadSettings() each time it is used, so a change
 * applies on the next load or filter.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.CIM.StyleManager.Settings;
using TELBEZO.CIM.StyleManager.Data;
using TELBEZO.CIM.StyleManager.Helpers;
using TELBEZO.CIM.StyleManager.Models;
using SpreadsheetGear;
using System.Windows.Controls.Primitives;
using TELBEZO.CIM.StyleManager.Enums;
using System.Diagnostics;

namespace TELBEZO.CIM.StyleManager.ViewModels.Windows
{
    public partial class MainViewModel : CivilMainViewModelBase
    {
		#region Public Property

        /// <summary>
        /// Raises PropertyChanged on every set, even when the value is unchanged.
        /// </summary>
        public bool IsExportButtonEnabled
		{
			get
			{
                return _isExportButtonEnabled;
			}
			set
			{
                _isExportButtonEnabled = value;
                RaisePropertyChanged("IsExportButtonEnabled");
            }
		}
        
		/// <summary>
		/// Raises no change notification, so a binding does not see assignments made from code.
		/// </summary>
		public string CmbSheetStyles
		{
			get
			{
				return _cmbSheetStyles;
			}
			set
			{
				_cmbSheetStyles = value;
			}
		}

        public string TxtStartCellStyles
		{
			get
			{
				return _txtStrartCellStyles;
			}
			set 
			{ 
                // Notifies only when the value actually differs, which avoids redundant
                // PropertyChanged events.
                if(_txtStrartCellStyles != value)
				{
					_txtStrartCellStyles = value;
					RaisePropertyChanged("TxtStartCellStyles");
				}
			}
		}


        #endregion Public Property

        #region Public Method
        /// <summary>
        /// Produces the rows for the style grid. Each stage materializes with ToTable because
        /// assigning RowFilter replaces the previous filter rather than adding to it; copying the
        /// filtered rows lets the next filter narrow them further.
        /// </summary>
        DataTable GetFilterDataTable()
        {
            // Passed by ref, so the reordered table replaces the shared field and later calls see
            // the same column order.
            ReorderTableColumns(ref AllStyleListDataTable, UserSettings.ColumnOrder.ToArray());
			 DataTable dataTable = AllStyleListDataTable;
            // Only while count is 0 does this work on the result of CopyDataTableNull. Setting
            // count to 1 makes every later call use AllStyleListDataTable itself.
            if (count == 0)
            {
                dataTable = CopyDataTableNull(dataTable);
                count = 1;
            }
			DataView Dv = new DataView(dataTable);
			Trace.WriteLine(dataTable.Rows.Count);
            // A non-empty CategoryNameList is used directly as a filter expression. The search
            // filter is applied only inside this branch, to rows already limited by category.
            if (CategoryNameList != null && CategoryNameList != "")
            {
                Dv.RowFilter = CategoryNameList;
                Dv = new DataView(Dv.ToTable());
                if (TxtSearchStyles != null && TxtSearchStyles.Length >= 1)
                {
                    Dv.RowFilter = Likestring(TxtSearchStyles);
                }
                Dv = new DataView(Dv.ToTable());

            }
            else
            {
                // With no category expression, a fixed filter on the IsVisible column is applied
                // instead.
                Dv.RowFilter = "IsVisible = 8136";
                Dv = new DataView(Dv.ToTable());
            }
            // Projects the rows onto the ColumnOrder columns; false keeps duplicate rows.
            dataTable = Dv.ToTable(false, UserSettings.ColumnOrder.ToArray());
                string objStrVal = "";
                if (!StyleObjectChecked)
                {
                    objStrVal = "8182";
                }

                if (objStrVal != "")
                {
                    Dv = new DataView(dataTable)
                    {
                        RowFilter = "DrawingType <> " + objStrVal + ""
                    };
                    dataTable = Dv.ToTable();
                    // Cleared so that the table and label codes below start from an empty string.
                    objStrVal = "";
                }

                // Codes for the table and label toggles that are switched off are gathered in
                // objStrVal and applied together as one NOT IN filter on DrawingType.
                if (!StyleTableChecked)
                {
                    objStrVal = "8288";
                }
                if (!StyleLabelChecked)
                {
                    objStrVal += "8322";
                }

                if (objStrVal != "")
                {
                    string newObjStr = "(" + objStrVal.Substring(1, objStrVal.Length - 1) + ")";

                    Dv = new DataView(dataTable)
                    {
                        RowFilter = "DrawingType NOT IN " + newObjStr + ""
                    };
                    dataTable = Dv.ToTable();
                }


                // With alphabetical category order, rows are first sorted by
                // FullCategoryWithCount. A column sort below then reorders them.
                if(UserSettings.LoadSettings().SortCategory == CategorySortOrder.Alphabetically.ToString())
				{
                    dataTable = new DataView(dataTable) 
                    {
                        Sort = "FullCategoryWithCount ASC"
                    }.ToTable();
                }

                // After each column sort, Sort flips between ASC and DESC. For example, a call
                // that sorts ascending leaves DESC set, so the next call with a SortColumn sorts
                // descending.
                if (SortColumn != "")
                {
                    dataTable = new DataView(dataTable)
                    {
                        Sort = SortColumn + Sort
                    }.ToTable();

                    if (Sort.Trim() == "ASC")
                    {
                        Sort = "DESC";
                    }
                    else
                    {
                        Sort = "ASC";
                    }
                }
            return dataTable;
        }

        /// <summary>
        /// The tree is loaded before the grid.
        /// </summary>
        internal void RefreshData()
        {
            LoadCategoryTree();
            LoadStyleGrid();
        }

        /// <summary>
        /// Clears selection on the top-level categories only; nested entries keep their flags.
        /// </summary>
        public void ResetAllCategorySelection()
        {
            foreach (StyleCategoryType dir in StyleCategoryTypes)
            {
                dir.IsCategorySelected = false;
            }
        }

        /// <summary>
        /// Copies expanded and selected state from the displayed top-level categories onto the
        /// matching entries in _allCategories, matched by FullCategoryPath. First throws if no
        /// entry matches, so every displayed category must exist in _allCategories.
        /// </summary>
        private void RestoreCategoryStatus()
        {
            foreach (var category in StyleCategoryTypes)
            {
                var topCategoryItemFromAllCategories = _allCategories.Where(x => x.FullCategoryPath == category.FullCategoryPath).First();

                if(topCategoryItemFromAllCategories != null)
                {
                    topCategoryItemFromAllCategories.IsCategoryExpanded = category.IsCategoryExpanded;
                    topCategoryItemFromAllCategories.IsCategorySelected = category.IsCategorySelected;
                }
            }
        }

        /// <summary>
        /// A third-level item is visible when its group's toggle is checked. A second-level item is
        /// visible if any of its children is visible; otherwise its own group decides. A top-level
        /// item is visible when any second-level child is visible.
        /// </summary>
        private void UpdateCategoryVisibility()
        {
            RestoreCategoryStatus();
            foreach (StyleCategoryType category in StyleCategoryTypes)
            {
                bool hasVisibleChild = false;
                foreach (StyleCategoryType subCategory in category.SubDirs)
                {
                    bool hasVisibleSubChild = false;
                    if (subCategory.SubDirs.Count > 0)
                    {
                        foreach (StyleCategoryType subSubCategory in subCategory.SubDirs)
                        {
                            StyleSubCategoryGroup group = subSubCategory.StyleSubCategoryGroup;
                            if ((group == StyleSubCategoryGroup.Style_Label && StyleLabelChecked)
                                || (group == StyleSubCategoryGroup.Style_Table && StyleTableChecked)
                                || (group == StyleSubCategoryGroup.Style_Object && StyleObjectChecked))
                            {
                                // CheckCategoryData is set to "True" whenever any item turns
                                // visible, and nothing here sets it back.
                                CheckCategoryData = "True";
                                subSubCategory.IsVisible = true;
                                hasVisibleSubChild = true;
                            }
                            else
                            {
                                subSubCategory.IsVisible = false;
                            }
                        }
                    }

                    // This fallback also applies when a second-level item has children but all of
                    // them are hidden.
                    if (hasVisibleSubChild)
                    {
                        subCategory.IsVisible = true;
                        hasVisibleChild = true;
                    }
                    else
                    {
                        StyleSubCategoryGroup group = subCategory.StyleSubCategoryGroup;
                        if ((group == StyleSubCategoryGroup.Style_Label && StyleLabelChecked)
                            || (group == StyleSubCategoryGroup.Style_Table && StyleTableChecked)
                            || (group == StyleSubCategoryGroup.Style_Object && StyleObjectChecked))
                        {
                            CheckCategoryData = "True";
                            subCategory.IsVisible = true;
                            hasVisibleChild = true;
                        }
                        else
                        {
                            subCategory.IsVisible = false;
                        }
                    }
                }

                category.IsVisible = hasVisibleChild;
            }
        }

		/// <summary>
		/// Appends the parent categories to StyleCategoryTypes without clearing it first, then
		/// attaches children level by level in separate passes.
		/// </summary>
		public void LoadStyleCategoryData()
		{
			_allCategories = CategoryData.GetAllCategories();

            IEnumerable<StyleCategoryType> query;
            // Alphabetical setting orders by CategoryName; any other value orders by SortId. The
            // same rule is repeated at each level.
            if (UserSettings.LoadSettings().SortCategory == CategorySortOrder.Alphabetically.ToString())
            {
                query = _allCategories.Where(x => x.IsParent == true).OrderBy(x => x.CategoryName);
            }
            else
            {
                query = _allCategories.Where(x => x.IsParent == true).OrderBy(x => x.SortId);
            }
            Trace.WriteLine(query.Count());
			int i = 0;
			foreach (var dir in query)
			{
                i++;
                Trace.WriteLine(i+"-->>>>> "+dir.CategoryName);
                StyleCategoryTypes.Add(dir);
			}

			foreach (var dir in StyleCategoryTypes)
			{
				if (dir != null)
				{
                    Trace.WriteLine("Get child "+dir.CategoryName);
                    // Second-level children are matched on the parent's CategoryName. Deeper
                    // levels are matched on the parent's FullCategoryPath.
                    if (UserSettings.LoadSettings().SortCategory == CategorySortOrder.Alphabetically.ToString())
                    {
                        query = _allCategories.Where(x => x.ParentCategoryName == dir.CategoryName).OrderBy(x => x.CategoryName);
                    }
                    else
                    {
                        query = _allCategories.Where(x => x.ParentCategoryName == dir.CategoryName).OrderBy(x => x.SortId);
                    }
                    foreach (var dr in query)
					{
						dir.SubDirs.Add(dr);
					}
                    if(dir.SubDirs != null)
                    {
                        Trace.WriteLine("Get child " + dir.SubDirs.Count);
                    }
				}
			}

			foreach (var dir in StyleCategoryTypes)
			{
				// Add the sub directories's sub directories
				if (dir.SubDirs != null)
				{
					foreach (var subDir in dir.SubDirs)
					{
                        if (UserSettings.LoadSettings().SortCategory == CategorySortOrder.Alphabetically.ToString())
                        {
                            query = _allCategories.Where(x => x.ParentCategoryName == subDir.FullCategoryPath).OrderBy(x => x.CategoryName);
                        }
                        else
                        {
                            query = _allCategories.Where(x => x.ParentCategoryName == subDir.FullCategoryPath).OrderBy(x => x.SortId);
                        }
                        foreach (var dr in query)
						{
							subDir.SubDirs.Add(dr);
						}
					}
				}
			}

			foreach (var dir in StyleCategoryTypes)
			{
				// Add the sub directories's sub directories's sub directories
				if (dir.SubDirs != null)
				{
					foreach (var subDir in dir.SubDirs)
					{
						if (subDir.SubDirs != null)
						{
							foreach (var subSubDir in subDir.SubDirs)
							{
                                // Builds a fourth level, although UpdateCategoryVisibility only
                                // checks down to the third.
                                if (UserSettings.LoadSettings().SortCategory == CategorySortOrder.Alphabetically.ToString())
                                {
                                    query = _allCategories.Where(x => x.ParentCategoryName == subSubDir.FullCategoryPath).OrderBy(x => x.CategoryName);
                                }
                                else
                                {
                                    query = _allCategories.Where(x => x.ParentCategoryName == subSubDir.FullCategoryPath).OrderBy(x => x.SortId);
                                }
                                foreach (var dr in query)
								{
									subSubDir.SubDirs.Add(dr);
								}
							}
						}
					}
				}
			}
            // AssCategoryId is reset to 0 before the style objects are fetched. The table is built
            // from a new list copied from Civil3DApiCalling.Objects.
            Civil3DApiCalling.AssCategoryId = 0;
            Civil3DApiCalling.Objects = Civil3DApiCalling.GetStyleObjects();
            AllStyleListDataTable = CopyDatatable(ToDataTable(new List<StyleInfo>(Civil3DApiCalling.Objects)));
            // Runs last because it needs both the finished tree and the current toggle states.
            UpdateCategoryVisibility();
        }

        /// <summary>
        /// Searches top-level categories only; First throws when no entry has this Index.
        /// </summary>
        public StyleCategoryType GetStyleCategoryBasedOnIndex(int index)
        {
            return StyleCategoryTypes.First(x => x.Index == index);
        }
        #endregion Public Method
        #region Private Method
        /// <summary>
        /// Builds a filter across FullPath, Name, CategoryParent, DrawingTypeString and
        /// DrawingName. A leading '!' negates the filter, so all five columns must not contain the
        /// text. For example, "!pipe" becomes (FullPath NOT LIKE '%pipe%' AND Name NOT LIKE
        /// '%pipe%' AND …).
        /// </summary>
        private string Likestring(string filterdata)
        {
            string LikeQueryString;

            // Tests the first character of TxtSearchStyles rather than the parameter. Substring
            // throws on an empty string, which is why the caller requires a length of at least 1.
            if (TxtSearchStyles.Substring(0, 1).ToString() == "!")
            {
                // Replace removes every '!' in the text, not only the leading one.
                filterdata = EscapeLikeValue(filterdata.Replace("!", ""));
                LikeQueryString="(FullPath NOT LIKE '%" + filterdata +
                                                "%' AND Name NOT LIKE '%" + filterdata + "%' " +
                                                "AND CategoryParent NOT LIKE '%" + filterdata + "%' " +
                                                "AND DrawingTypeString NOT LIKE '%" + filterdata + "%' " +
                                                "AND DrawingName NOT LIKE '%" + filterdata + "%')";
            }
            else
            {
                // Without '!', a row matches if any of the five columns contains the text.
                string searchText = EscapeLikeValue(TxtSearchStyles);
                LikeQueryString = "(FullPath LIKE '%" + searchText +
                                "%' OR Name LIKE '%" + searchText + "%' OR CategoryParent LIKE " +
                                "'%" + searchText + "%' OR DrawingTypeString LIKE '%" + searchText +
                                "%' OR DrawingName LIKE '%" + searchText + "%')";
            }
            return LikeQueryString;
        }

        /// <summary>
        /// Escapes text for a DataColumn LIKE expression. The wildcards * and %, and brackets
        /// themselves, are wrapped in brackets, and single quotes are doubled so the text stays
        /// inside its quoted literal. For example, 50%'s becomes 50[%]''s.
        /// </summary>
        private static string EscapeLikeValue(string value)
        {
            var builder = new System.Text.StringBuilder();
            foreach (char c in value)
            {
                switch (c)
                {
                    case '[':
                    case ']':
                    case '*':
                    case '%':
                        builder.Append('[').Append(c).Append(']');
                        break;
                    case '\'':
                        builder.Append("''");
                        break;
                    default:
                        builder.Append(c);
                        break;
                }
            }
            return builder.ToString();
        }

        /// <summary>
        /// Adds SpreadsheetGear list validation, with Formula as the source of allowed values. The
        /// Warning alert style lets the user keep a value outside the list.
        /// </summary>
        private void SetMeasureValidation(IRange Range, string Formula)
        {
            Range.Validation.Add(ValidationType.List, ValidationAlertStyle.Warning, ValidationOperator.Between, Formula, null);
        }
        /// <summary>
        /// Adds a Custom validation with Stop alert style whose formula is the text "Yes, No".
        /// </summary>
        private void SetNoValueValidation(IRange Range)
        {
            Range.Validation.Add(ValidationType.Custom, ValidationAlertStyle.Stop, ValidationOperator.Greater, "Yes, No", null);
        }
        /// <summary>
        /// Adds a Decimal validation with Stop alert style, bounded between "Yes" and an empty
        /// second formula.
        /// </summary>
        private void SetYesValueValidation(IRange Range)
        {
            Range.Validation.Add(ValidationType.Decimal, ValidationAlertStyle.Stop, ValidationOperator.Between, "Yes", "");
        }
        #endregion
    }
}
