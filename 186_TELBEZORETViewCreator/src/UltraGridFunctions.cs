/*
 * Extension methods that drive the view creator grid: freezing a column, rewriting column captions
 * with phase abbreviations, bulk-checking boolean cells, filtering rows, and page scrolling with
 * the arrow keys. Filtering never removes rows; it sets each row's Hidden flag, and RemoveFilters
 * clears every flag again. Each filtering pass sits between BeginUpdate and EndUpdate in
 * try/finally, so painting resumes even after an early return or an exception. UpdateGridHeading
 * strips an earlier abbreviation through GetTextFromHeader before adding a new one, so repeated
 * calls do not stack abbreviations.
 */
using TELBEZO.RET.ViewCreator;
using Autodesk.Revit.DB;
using Infragistics.Win.UltraWinGrid;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TELBEZO.RET.ViewCreator
{
    internal static partial class UltraGridFunctions
    {
        internal static void FreezeColumn(this UltraGrid ugrid, int index)
        {
            if (ugrid == null)
            {
                throw new ArgumentNullException("ugrid");
            }

            // Only the first band is affected; an index outside its columns throws.
            ugrid.DisplayLayout.Bands[0].Columns[index].Header.Fixed = true;

            // These colours go on the grid-wide Override, so they apply to every fixed header and
            // cell, not only this column.
            UltraGridOverride ugOverride = ugrid.DisplayLayout.Override;
            ugOverride.FixedHeaderAppearance.BackColor = System.Drawing.Color.LightYellow;
            ugOverride.FixedCellAppearance.BackColor = System.Drawing.Color.LightYellow;
            ugOverride.FixedCellSeparatorColor = System.Drawing.Color.Red;
        }

        internal static void UpdateGridHeading(this UltraGrid ugrid, int columnStartIndex, ViewCreatorDS.PhaseAbbreviationDataTable phaseAbbrTbl)
        {
            if (ugrid == null)
            {
                throw new ArgumentNullException("ugrid");
            }

            if (phaseAbbrTbl == null)
            {
                throw new ArgumentNullException("phaseAbbrTbl");
            }

            // Columns before columnStartIndex keep their captions unchanged.
            for (int index = columnStartIndex; index < ugrid.DisplayLayout.Bands[0].Columns.Count; index++)
            {
                UltraGridColumn uc = ugrid.DisplayLayout.Bands[0].Columns[index];
                string columnHeadingWithoutAbbreviation = uc.GetTextFromHeader();
                string abbreviation = string.Empty;
                bool hasCharCountRestriction = false;
                abbreviation = PhaseFunctions.GetPhaseAbbreviation(columnHeadingWithoutAbbreviation, phaseAbbrTbl, out hasCharCountRestriction);

                string modifiedCaption = string.Empty;
                // When there is a restriction or no abbreviation, the caption is reset to its base
                // text, which also clears any abbreviation added earlier.
                if (!hasCharCountRestriction && !string.IsNullOrWhiteSpace(abbreviation))
                {
                    // For a base heading "Existing" with abbreviation "EX", this gives "Existing",
                    // two line breaks, then "(EX)", which GetTextFromHeader can strip later.
                    modifiedCaption = string.Format("{0}{1}{1}({2})", columnHeadingWithoutAbbreviation, Environment.NewLine, abbreviation);
                }
                else
                {
                    modifiedCaption = columnHeadingWithoutAbbreviation;
                }

                uc.Header.Caption = modifiedCaption;
            }
        }

        internal static void CheckAllHiddenOrSorted(this UltraGrid e, bool check, int columnIndex = -1)
        {
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            foreach (UltraGridRow row in e.Rows)
            {
                // A columnIndex of -1 is the sentinel that selects the UpdateBooleanCells overload
                // without a column index.
                if (columnIndex != -1)
                {
                    row.UpdateBooleanCells(check, columnIndex);
                }
                else
                {
                    row.UpdateBooleanCells(check);
                }
            }
        }

        internal static void CheckAllSelectedRows(this UltraGrid e, bool check, int columnIndex = -1)
        {
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            // The loop is per selected cell, so a row with several selected cells is updated once
            // for each of them.
            foreach (UltraGridCell uc in e.Selected.Cells)
            {
                if (columnIndex != -1)
                {
                    uc.Row.UpdateBooleanCells(check, columnIndex);
                }
                else
                {
                    uc.Row.UpdateBooleanCells(check);
                }
            }
        }

        internal static void CheckAllSelected(this UltraGrid e, bool check)
        {
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            foreach (UltraGridCell uc in e.Selected.Cells)
            {
                // Only cells in bool-typed columns are set; other selected cells are ignored.
                if (uc.Column.DataType == typeof(bool))
                {
                    uc.SetBooleanValue(check);
                }
            }
        }

        internal static void UpdateGridFilters(this UltraGrid ugrid, ViewType? vt, string searchText, int templateIdColumnIndex, int searchColumnIndex, Document doc, ComparisonOperator searchComparisonOperator)
        {
            if (doc == null)
            {
                throw new ArgumentNullException("doc");
            }

            try
            {
                ugrid.BeginUpdate();

                // With no view type and blank search text, all rows are shown. The return still
                // runs the finally block, so EndUpdate is called.
                if (vt == null && string.IsNullOrWhiteSpace(searchText))
                {
                    ugrid.RemoveFilters();
                    return;
                }

                foreach (UltraGridRow uuc in ugrid.Rows)
                {
                    try
                    {
                        bool nameIsValid = uuc.IsMatch(searchText, searchColumnIndex, searchComparisonOperator);
                        bool viewTypeIsValid = uuc.IsViewTypeMatch(vt, templateIdColumnIndex, doc);

                        // A row stays visible only when both the name test and the view type test
                        // pass.
                        if (nameIsValid && viewTypeIsValid)
                        {
                            uuc.Hidden = false;
                        }
                        else
                        {
                            uuc.Hidden = true;
                        }
                    }
                    catch
                    {
                        // Any exception while testing a row hides that row instead of stopping the
                        // pass.
                        uuc.Hidden = true;
                    }
                }
            }
            finally
            {
                ugrid.EndUpdate();
            }
        }

        internal static void UpdateGridFilters(this UltraGrid ugrid, int columnIndex, string searchText, ComparisonOperator searchComparisonOperator)
        {
            if (ugrid == null)
            {
                throw new ArgumentNullException("ugrid");
            }

            try
            {
                ugrid.BeginUpdate();

                if (string.IsNullOrWhiteSpace(searchText))
                {
                    ugrid.RemoveFilters();
                    return;
                }

                foreach (UltraGridRow uuc in ugrid.Rows)
                {
                    try
                    {
                        // If columnIndex is out of range, the exception is caught below and the
                        // row is hidden.
                        bool isValid = UltraGridRowExtensions.OperatorComparer(uuc.Cells[columnIndex].Text, searchText, searchComparisonOperator);

                        uuc.Hidden = !isValid;
                    }
                    catch
                    {
                        uuc.Hidden = true;
                    }
                }
            }
            finally
            {
                ugrid.EndUpdate();
            }
        }

        internal static void HandlePageScrolling(this UltraGrid ugrid, KeyEventArgs e)
        {
            if (ugrid == null)
            {
                throw new ArgumentNullException("ugrid");
            }

            switch (e.KeyCode)
            {
                case Keys.Up:
                    ugrid.PerformAction(UltraGridAction.ExitEditMode, false, false);
                    ugrid.PerformAction(UltraGridAction.PageUpCell, false, false);
                    // Setting Handled stops the grid from also running its default single-row move
                    // for the key. Edit mode is exited before the page move and re-entered after
                    // it.
                    e.Handled = true;
                    ugrid.PerformAction(UltraGridAction.EnterEditMode, false, false);
                    break;
                case Keys.Down:
                    ugrid.PerformAction(UltraGridAction.ExitEditMode, false, false);
                    ugrid.PerformAction(UltraGridAction.PageDownCell, false, false);
                    e.Handled = true;
                    ugrid.PerformAction(UltraGridAction.EnterEditMode, false, false);
                    break;
                // Other keys pass through untouched.
                default:
                    break;
            }
        }

        internal static void RemoveFilters(this UltraGrid ugrid)
        {
            if (ugrid == null)
            {
                throw new ArgumentNullException("ugrid");
            }

            try
            {
                ugrid.BeginUpdate();

                foreach (UltraGridRow uuc in ugrid.Rows)
                {
                    // Unhides every row, whatever filter hid it.
                    uuc.Hidden = false;
                }
            }
            finally
            {
                ugrid.EndUpdate();
            }
        }
    }
}
