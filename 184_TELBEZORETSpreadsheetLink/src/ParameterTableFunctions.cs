/*
 * Maps parameters shown in the user interface or placed on a spreadsheet to Parameter rows of the
 * UserSettings2DS dataset. Each row is keyed by name, types-only flag, category element ID and
 * instance flag. List view items are first turned into ParameterItem objects and passed to the
 * overloads that do the work. Parameter list items are found or added and their formula synced. A
 * spreadsheet placement only finds an existing row, from category and header cells read off its
 * worksheet, and updates its formula. Rows that are deleted or edited are committed by accepting
 * changes on the Parameter table before returning.
 */
using System;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using TELBEZO.Revit.SharedParametersFileTools;
using TELBEZO.RET.SpreadsheetLink.Properties;
using SpreadsheetGear;

namespace TELBEZO.RET.SpreadsheetLink
{
    internal partial class ParameterTableFunctions
    {

        /// <summary>
        /// Marks every Parameter row related to the category deleted, then accepts changes on the
        /// Parameter table so they are removed at once.
        /// </summary>
        internal static void DeleteAllParameterRowsForCategoryRow(UserSettings2DS.CategoryRow categoryRow)
        {
            if (categoryRow == null) { throw new ArgumentNullException(Resources.TXT_E_AddOrderParameterRow_0_Is_NULL); }

            UserSettings2DS userSettingsDS = (UserSettings2DS)categoryRow.Table.DataSet;

            foreach (var deleteRow in categoryRow.GetParameterRows())
            {
                deleteRow.Delete();
            }
            userSettingsDS.Parameter.AcceptChanges();
        }

        internal static void DeleteParameterRowFromParameterListItem(ListViewItem item, UserSettings2DS userSettingsDS)
        {
            if (item == null) { throw new ArgumentNullException(Resources.TXT_E_ListViewItem_0_Is_NULL); }

            if (userSettingsDS == null) { throw new ArgumentNullException(Resources.TXT_E_UserSettingsDS_Null); }

            DeleteParameterRowFromParameterListItem(ParameterItemFunctions.FromListViewItem(item), userSettingsDS);
      
        }
        /// <summary>
        /// Looks the row up with the parent category item's Id and IsTypes as given, and does
        /// nothing when no row matches.
        /// </summary>
        internal static void DeleteParameterRowFromParameterListItem(ParameterItem item, UserSettings2DS userSettingsDS)
        {
            if (item == null) { throw new ArgumentNullException(Resources.TXT_E_ParameterItem_0_Is_NULL); }

            if (userSettingsDS == null) { throw new ArgumentNullException(Resources.TXT_E_UserSettingsDS_Null); }


            var deleteRow = userSettingsDS.Parameter.FindByNameIsTypesOnlyCategoryCategoryElementIDIsInstance(item.Name, item.ParentCategoryItem.IsTypes, item.ParentCategoryItem.Id, item.IsInstanceParameter);

            if (deleteRow != null)
            {
                deleteRow.Delete();
                userSettingsDS.Parameter.AcceptChanges();
            }
        }


        /// <summary>
        /// A plain key lookup that never creates a row. It returns null when no row has this name,
        /// types-only flag, category ID and instance flag.
        /// </summary>
        internal static UserSettings2DS.ParameterRow GetParameterRowByCategoryNameAndIsTypesOnly(int categoryId, bool isTypesOnly, string name, bool isInstanceParameter, UserSettings2DS userSettingsDS)
        {
            if (string.IsNullOrWhiteSpace(name)) { throw new ArgumentNullException(name); }
            if (userSettingsDS == null) { throw new ArgumentNullException(Resources.TXT_E_UserSettingsDS_Null); }
            return userSettingsDS.Parameter.FindByNameIsTypesOnlyCategoryCategoryElementIDIsInstance(name, isTypesOnly, categoryId, isInstanceParameter);
        }

        /// <summary>
        /// Gets the parameter row for a parameter list item.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <param name="userSettingsDS">The user settings ds.</param>
        /// <returns></returns>
        internal static UserSettings2DS.ParameterRow GetParameterRowFromParameterListItem(ListViewItem item, UserSettings2DS userSettingsDS)
        {
            if (item == null) { throw new ArgumentNullException(Resources.TXT_E_ListViewItem_0_Is_NULL); }

            if (userSettingsDS == null) { throw new ArgumentNullException(Resources.TXT_E_UserSettingsDS_Null); }

            return GetParameterRowFromParameterListItem(ParameterItemFunctions.FromListViewItem(item), userSettingsDS);
        } 
      
        /// <summary>
        /// Gets the parameter row for a parameter list item.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <param name="userSettingsDS">The user settings ds.</param>
        /// <returns></returns>
        internal static UserSettings2DS.ParameterRow GetParameterRowFromParameterListItem(ParameterItem item, UserSettings2DS userSettingsDS)
        {
            if (item == null) { throw new ArgumentNullException(Resources.TXT_E_ParameterItem_0_Is_NULL); }

            if (userSettingsDS == null) { throw new ArgumentNullException(Resources.TXT_E_UserSettingsDS_Null); }


            // The category is resolved to its row first, so the lookup uses that row's element ID,
            // while the types-only flag still comes from the parent category item.
            UserSettings2DS.CategoryRow categoryRow = CategoryTableFuntions.FindCategoryRow(item, userSettingsDS);

            UserSettings2DS.ParameterRow parameterRow = userSettingsDS.Parameter.FindByNameIsTypesOnlyCategoryCategoryElementIDIsInstance(item.Name, item.ParentCategoryItem.IsTypes, categoryRow.ElementID,item.IsInstanceParameter);

            if (parameterRow == null)
            {
                // A new row takes the category row's element ID and types-only flag and starts
                // with an empty formula.
                parameterRow = userSettingsDS.Parameter.AddParameterRow(item.Name, item.IsInstanceParameter, categoryRow.ElementID,
                                categoryRow.IsTypesOnly, item.IsCalculatedParameter, String.Empty);
            }
            else
            {
                // An existing row already matches on name, category and instance columns, so only
                // the calculated flag can really change here.
                parameterRow.CategoryElementID = categoryRow.ElementID;
                parameterRow.Name = item.Name;
                parameterRow.IsInstance = item.IsInstanceParameter;
                parameterRow.IsCalculated = item.IsCalculatedParameter;
            }


            // A blank formula becomes null, and a formula on a calculated parameter is stored. A
            // formula on a non-calculated parameter is ignored, so a new row keeps its empty
            // string and an existing row keeps what it had.
            if (string.IsNullOrWhiteSpace(item.Formula))
            {
                parameterRow.SetFormulaNull();
            }
            else if (item.IsCalculatedParameter)
            {
                parameterRow.Formula = item.Formula;
            }



            // Committed at once, so the returned row is left in the Unchanged state.
            userSettingsDS.Parameter.AcceptChanges();
            return parameterRow;
        }



        /// <summary>
        /// Resolves the row for a spreadsheet cell. The category ID and types-only flag come from
        /// the sheet's settings cells, and the header text and instance flag come from the cell's
        /// column. Returns null when the sheet has no category ID, and also when no row matches,
        /// since this path never creates a row.
        /// </summary>
        internal static UserSettings2DS.ParameterRow GetParameterRowFromParameterPlacement(IRange placement, string strFormula, UserSettings2DS userSettingsDS)
        {
            if (placement == null)
            {
                throw new ArgumentNullException(Resources.TXT_E_OrderCell_Is_NULL);
            }
            if (string.IsNullOrWhiteSpace(strFormula))
            {
                throw new ArgumentNullException(strFormula);
            }

            if (userSettingsDS == null) { throw new ArgumentNullException(Resources.TXT_E_UserSettingsDS_Null); }

            UserSettings2DS.ParameterRow parameterRow = null;

            int iColumn = placement.Column;
            IWorksheet sheet = placement.Worksheet;


            int? iCategoryId = CategoryFunctions.GetCategoryIdFromSettingsCategorySpecifierCell(sheet); 
            bool bIsTypesOnlyCategorySpecifierCell = CategoryFunctions.IsTypesOnlyCategorySpecifierCell(sheet);

            string headerValue = SpreadsheetFunctions.GetHeaderValueFromCellWithOrder(sheet, iColumn);
            bool bIsInstanceParameter = SpreadsheetFunctions.IsColumnInstanceParameter(sheet, iColumn);


            if (iCategoryId.HasValue)
            {
                parameterRow = GetParameterRowForOneCategoryIdOrMultiCategoryId(iCategoryId.Value, bIsTypesOnlyCategorySpecifierCell, strFormula, headerValue, bIsInstanceParameter, userSettingsDS);
            }


            return parameterRow;
        }

        /// <summary>
        /// Shared by the placement lookup: throws on a blank header, then finds the row using the
        /// header text as the parameter name. It applies the same formula rules as the list item
        /// path, and accepts changes on the Parameter table even when no row was found.
        /// </summary>
        private static UserSettings2DS.ParameterRow GetParameterRowForOneCategoryIdOrMultiCategoryId(int categoryId, bool isTypesOnly, string strFormula,string headerValue, bool isInstanceParameter, UserSettings2DS userSettingsDS)
        {
            UserSettings2DS.ParameterRow parameterRow = null;
            if (string.IsNullOrWhiteSpace(headerValue))
            {
                throw new ArgumentNullException(headerValue);
            }
            if (userSettingsDS == null) { throw new ArgumentNullException(Resources.TXT_E_UserSettingsDS_Null); }

            parameterRow = GetParameterRowByCategoryNameAndIsTypesOnly(categoryId, isTypesOnly, headerValue, isInstanceParameter, userSettingsDS);
           if (parameterRow != null)
           {
               if (string.IsNullOrWhiteSpace(strFormula))
               {
                   parameterRow.SetFormulaNull();
               }
               else
               {
                   if (parameterRow.IsCalculated) { parameterRow.Formula = strFormula; }
               }
           }
           userSettingsDS.Parameter.AcceptChanges();

            return parameterRow;
        }


    }
}
