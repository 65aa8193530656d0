/*
 * Writes the header and data blocks of a parameter worksheet with SpreadsheetGear: a category
 * block at the top left, one column per parameter from column index 2 onward, and per-row element
 * keys and parameter values. Each block is filled either from DashboardDS rows or, when
 * revitParameters or a Revit element is given, straight from Revit schedule fields and element
 * parameters. Most writes go through FormatCell, but the cell at (1,1) also holds the category's
 * "No Unit Display" marker, which the add, remove and query helpers read and rewrite. Several
 * methods hold the workbook-set lock for their whole body and release it in a finally block.
 */
using Autodesk.Revit.DB;
using TELBEZO.Revit.DashboardData;
using SpreadsheetGear;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using Color = System.Drawing.Color;

namespace TELBEZO.RET.SpreadsheetLink
{
    internal partial class SpreadsheetFunctions
    {
        #region ExternalDataSet Functions

        /// <summary>
        /// Fills the fixed top-left block: captions in (0,0) and (0,1), the category id and a
        /// decorated name in (1,0) and (1,1), and blank status cells in row 2. At most one of the
        /// Key Schedule and Schedule suffixes is added, because the key-schedule check wins, while
        /// Not Visible and No Unit Display can each be added on top. For example, a hidden key
        /// schedule named Doors becomes "Doors (Key Schedule) (Not Visible)".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void FormatCategoryHeaderBlock(IWorksheet worksheet, CategoryItem category)
        {
            if (worksheet == null)
                throw new ArgumentNullException("worksheet");

            if (category == null)
                throw new ArgumentNullException("category");

            FormatCell(worksheet, 0, 0, "Category ID", true, CellType.Header, false);
            FormatCell(worksheet, 0, 1, "Category Name", true, CellType.Header, false);
            // The invariant culture keeps the id free of group separators, so the cell text stays
            // the same on any machine locale.
            FormatCell(worksheet, 1, 0, category.CategoryID().ToString(CultureInfo.InvariantCulture), true, CellType.Reference, false);
            var name = category.Name;
            if (category.IsKeySchedule)
                name += string.Format(" ({0})", "Key Schedule");
            else if (category.IsSchedule)
                name += string.Format(" ({0})", "Schedule");
            if (category.HideInToolSelector())
                name += string.Format(" ({0})", "Not Visible");
            // This suffix is the same marker text that HideUnitSymbolInWorksheet later looks for
            // in cell (1,1).
            if (category.HideUnitSymbol)
                name += string.Format(" ({0})", "No Unit Display");
            FormatCell(worksheet, 1, 1, name, true, CellType.Reference, false);

            FormatCell(worksheet, 2, 0, "Parameter Status", false, CellType.Blank, false);
            FormatCell(worksheet, 2, 1, "Parameter Status", false, CellType.Blank, false);
        }

        /// <summary>
        /// Gives each parameter one column, starting at index 2 because indexes 0 and 1 hold the
        /// category id and name. With three items, the columns used are 2, 3 and 4, in list order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void FormatParameterHeaderBlock(IWorksheet worksheet, List<ParameterItem> parameterItems, bool revitParameters = false)
        {
            if (worksheet == null)
                throw new ArgumentNullException("worksheet");

            var i = 2;
            foreach (var parameterItem in parameterItems)
            {
                FormatParameterDefinition(worksheet, parameterItem, i, revitParameters);
                i++;
            }
        }

        /// <summary>
        /// Writes the header at index (0,i), a source description at (1,i) and a blank status cell
        /// at (2,i), then syncs the No Unit Display marker in cell (1,1) with the parameter's
        /// parent category. The Revit path (revitParameters) takes its source from a schedule
        /// field, and the DashboardDS path takes it from the parameter definition row. Both paths
        /// append a Not Modifiable tag for built-in ids that ParameterFunctions reports as not
        /// modifiable.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void FormatParameterDefinition(IWorksheet worksheet, ParameterItem parameterItem, int i, bool revitParameters = false, ScheduleField scheduleField = null)
        {
            if (worksheet == null)
                throw new ArgumentNullException("worksheet");

            // The lock is released in the finally block, so it is also released on the early
            // returns inside the Revit branch.
            worksheet.WorkbookSet.GetLock();

            try
            {
                DashboardDS dashboardDS = null;
                DashboardDS.ProjectFamilyParameterDefinitionRow parameterRow = null;

                if (revitParameters)
                    FormatCell(worksheet, 0, i, parameterItem.Name, true, CellType.Header, false);
                else
                {
                    // On the DashboardDS path the whole data set is found through the parameter
                    // row's owning table; it is needed further down to look up unit symbols by id.
                    dashboardDS = (DashboardDS)parameterItem.GetParameterRow().Table.DataSet;
                    parameterRow = parameterItem.GetParameterRow();
                    FormatCell(worksheet, 0, i, parameterRow.Name, true, CellType.Header, false);
                }

                var parameterSource = string.Empty;
                var parameterSourceCellType = CellType.Invalid;
                int? defaultDisplayUnitsSymbolID = null;

                if (revitParameters)
                {
                    if (scheduleField == null)
                        scheduleField = Common.GetSchedulableFields(SpreadsheetFunctions.GetActiveCategory(worksheet)).Where(s => s.ParameterId.IntegerValue == parameterItem.BuiltInParameterID()).FirstOrDefault();

                    // With no matching field the method returns after writing only the header
                    // cell, so rows 1 and 2 of this column stay as they were and the unit marker
                    // is not synced.
                    if (scheduleField == null)
                        return;
                    else
                    {
                        // Field types other than Instance and ElementType leave the source text
                        // empty and the cell type Invalid.
                        if (scheduleField.FieldType == ScheduleFieldType.Instance)
                        {
                            parameterSource = "Instance";
                            parameterSourceCellType = CellType.Instance;
                        }
                        else if (scheduleField.FieldType == ScheduleFieldType.ElementType)
                        {
                            parameterSource = "Type";
                            parameterSourceCellType = CellType.Type;
                        }
                    }

                    // Any exception from the enum cast or the modifiability check is swallowed, so
                    // the source text is then written without the tag. Example: an Instance field
                    // whose id N counts as not modifiable yields "Instance***Not Modifiable(N)".
                    try
                    {
                        var bipId = (BuiltInParameter)parameterItem.BuiltInParameterID();
                        if (bipId != BuiltInParameter.INVALID && ParameterFunctions.IsNotModifiable(bipId))
                            parameterSource += string.Format("***Not Modifiable({0})", parameterItem.BuiltInParameterID());
                    }
                    catch
                    {
                    }

                    FormatCell(worksheet, 1, i, parameterSource, true, parameterSourceCellType, false);
                    FormatCell(worksheet, 2, i, "Parameter Status", false, CellType.Blank, false);

                    if (parameterItem.ParameterCategoryItemParentCategory().HideUnitSymbol)
                        AddHideUnitSymbolToWorksheet(worksheet);
                    else
                        RemoveHideUnitSymbolFromWorksheet(worksheet);

                    return;
                }

                // The branches are checked in order, so a family parameter is labelled Shared even
                // if it is also an instance parameter. In each branch the default unit symbol id
                // is read only when the parent category hides unit symbols, and only from the
                // first value row, if there is one and its id is not null.
                if (parameterRow.IsFamily)
                {
                    parameterSource = "Shared";
                    parameterSourceCellType = CellType.Instance;

                    if (parameterItem.ParameterCategoryItemParentCategory().HideUnitSymbol)
                        if (parameterRow.GetProjectFamilyParameterValueRows().Any())
                        {
                            var pfpRow = parameterRow.GetProjectFamilyParameterValueRows()[0];

                            if (!pfpRow.IsDisplayUnitsSymbolIDNull())
                                defaultDisplayUnitsSymbolID = pfpRow.DisplayUnitsSymbolID;
                        }
                }
                else if (parameterRow.IsInstance)
                {
                    parameterSource = "Instance";
                    parameterSourceCellType = CellType.Instance;

                    if (parameterItem.ParameterCategoryItemParentCategory().HideUnitSymbol)
                        if (parameterRow.GetProjectFamilyInstanceParameterValueRows().Any())
                        {
                            var fipRow = parameterRow.GetProjectFamilyInstanceParameterValueRows()[0];

                            if (!fipRow.IsDisplayUnitsSymbolIDNull())
                                defaultDisplayUnitsSymbolID = fipRow.DisplayUnitsSymbolID;
                        }
                }
                else
                {
                    parameterSource = "Type";
                    parameterSourceCellType = CellType.Type;

                    if (parameterItem.ParameterCategoryItemParentCategory().HideUnitSymbol)
                        if (parameterRow.GetProjectFamilyTypeParameterValueRows().Any())
                        {
                            var ftpRow = parameterRow.GetProjectFamilyTypeParameterValueRows()[0];

                            if (!ftpRow.IsDisplayUnitsSymbolIDNull())
                                defaultDisplayUnitsSymbolID = ftpRow.DisplayUnitsSymbolID;
                        }
                }

                // Suffixes are appended in a fixed order: Virtual, then the default unit symbol,
                // then Not Modifiable. For example, a virtual type parameter whose symbol row
                // reads "mm" gives "Type (Virtual)/HasDefaultUnitSymbol(mm)".
                if (parameterRow.IsVirtual)
                    parameterSource += string.Format(" ({0})", "Virtual");

                if (defaultDisplayUnitsSymbolID.HasValue)
                {
                    // An id with no matching UnitSymbol row adds no suffix.
                    var defaultDisplayUnitSymbolRow = dashboardDS.UnitSymbol.FindByID(defaultDisplayUnitsSymbolID.Value);
                    if (defaultDisplayUnitSymbolRow != null)
                        parameterSource += string.Format("/HasDefaultUnitSymbol({0})", defaultDisplayUnitSymbolRow.Symbol);
                }

                try
                {
                    var bipId = (BuiltInParameter)parameterItem.BuiltInParameterID();
                    if (bipId != BuiltInParameter.INVALID && ParameterFunctions.IsNotModifiable(bipId))
                        parameterSource += string.Format("***Not Modifiable({0})", parameterItem.BuiltInParameterID());
                }
                catch
                {
                }

                FormatCell(worksheet, 1, i, parameterSource, true, parameterSourceCellType, false);
                FormatCell(worksheet, 2, i, "Parameter Status", false, CellType.Blank, false);

                // Each call rewrites cell (1,1), so after a run over many columns the marker
                // matches the parent category of the last item processed.
                if (parameterItem.ParameterCategoryItemParentCategory().HideUnitSymbol)
                    AddHideUnitSymbolToWorksheet(worksheet);
                else
                    RemoveHideUnitSymbolFromWorksheet(worksheet);
            }
            finally
            {
                worksheet.WorkbookSet.ReleaseLock();
            }
        }

        /// <summary>
        /// Appends " (No Unit Display)" to the displayed text of cell (1,1) and writes it back as
        /// the cell's formula. A text that already holds the marker is written back unchanged, so
        /// repeated calls add it only once; for example "Walls" becomes "Walls (No Unit Display)"
        /// and stays that way.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddHideUnitSymbolToWorksheet(IWorksheet worksheet)
        {
            if (worksheet == null)
                throw new ArgumentNullException("worksheet");

            worksheet.WorkbookSet.GetLock();

            try
            {
                var range = worksheet.Range[1, 1];
                // Text is the displayed value, so what is written back is that display text and
                // not any formula the cell held before.
                var currentFormula = range.Text;

                if (!currentFormula.Contains("No Unit Display"))
                    currentFormula += string.Format(" ({0})", "No Unit Display");

                range.Formula = currentFormula;
            }
            finally
            {
                worksheet.WorkbookSet.ReleaseLock();
            }
        }

        /// <summary>
        /// Deletes every occurrence of the marker text from cell (1,1) and writes the result back
        /// as the formula. Only the marker words are removed; the surrounding text in the cell is
        /// left as it is.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemoveHideUnitSymbolFromWorksheet(IWorksheet worksheet)
        {
            if (worksheet == null)
                throw new ArgumentNullException("worksheet");

            worksheet.WorkbookSet.GetLock();

            try
            {
                var range = worksheet.Range[1, 1];
                var currentFormula = range.Text;

                if (currentFormula.Contains("No Unit Display"))
                    currentFormula = currentFormula.Replace("No Unit Display", "");

                range.Formula = currentFormula;
            }
            finally
            {
                worksheet.WorkbookSet.ReleaseLock();
            }
        }

        /// <summary>
        /// Reports whether the displayed text of cell (1,1) holds the No Unit Display marker. It is
        /// the read side of the two helpers above, so it reflects whatever
        /// FormatCategoryHeaderBlock or FormatParameterDefinition last wrote there.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool HideUnitSymbolInWorksheet(IWorksheet worksheet)
        {
            if (worksheet == null)
                throw new ArgumentNullException("worksheet");

            bool retVal = false;

            worksheet.WorkbookSet.GetLock();

            try
            {
                if (worksheet.Range[1, 1].Text.Contains("No Unit Display"))
                    retVal = true;
            }
            finally
            {
                worksheet.WorkbookSet.ReleaseLock();
            }

            return retVal;
        }

        /// <summary>
        /// Reads the text of the given worksheet row and reduces it to its root label through
        /// ParameterFunctions.GetRootLabel. Negative rows are rejected before any cell is read.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetActiveCategory(IWorksheet worksheet, int row)
        {
            if (worksheet == null)
                throw new ArgumentNullException("worksheet");

            if (row < 0)
                throw new IndexOutOfRangeException("row");

            return ParameterFunctions.GetRootLabel(GetWorksheetCellText(worksheet, row));
        }

        /// <summary>
        /// Lays out one column per project parameter from index 2, each labelled with its schedule
        /// field name and marked as Instance. Items that are not project parameters are skipped
        /// without advancing the column, so the columns stay packed: for items [project A, other B,
        /// project C], A goes to column 2 and C to column 3.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void FormatProjectScheduleFieldHeaderBlock(IWorksheet worksheet, List<ParameterItem> parameterItems)
        {
            var i = 2;
            foreach (var parameterItem in parameterItems)
            {
                if (!parameterItem.IsProjectParameter())
                    continue;

                var projectScheduleFieldRow = parameterItem.GetProjectScheduleFieldRow();

                FormatCell(worksheet, 0, i, projectScheduleFieldRow.FieldName, true, CellType.Header, false);
                FormatCell(worksheet, 1, i, "Instance", true, CellType.Instance, false);
                FormatCell(worksheet, 2, i, "Parameter Status", false, CellType.Blank, false);

                i++;
            }
        }

        /// <summary>
        /// Writes the two key cells of a data row: the element id at column 0 and "familyId|typeId"
        /// at column 1, for example "100|200" for family 100 and type 200. Which argument must be
        /// non-null depends on revitParameters, and the key is built from the DashboardDS rows or
        /// from the Revit instance's symbol and family accordingly.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void FormatFamilyInstanceDataBlock(IWorksheet worksheet, int row, DashboardDS.ProjectFamilyInstanceRow fi, bool revitParameters = false, Autodesk.Revit.DB.FamilyInstance elemFamilyInst = null)
        {
            if (worksheet == null)
                throw new ArgumentNullException("worksheet");

            if (!revitParameters && fi == null)
                throw new ArgumentNullException("fi");

            if (revitParameters && elemFamilyInst == null)
                throw new ArgumentNullException("elemFamilyInst");

            string elementId = null;
            string elementName = null;

            if (!revitParameters)
            {
                elementId = fi.ElementID.ToString(CultureInfo.InvariantCulture);
                elementName = string.Format("{0}|{1}", fi.ProjectFamilyTypeRowParent.ProjectFamilyRowParent.ElementID.ToString(CultureInfo.InvariantCulture), fi.ProjectFamilyTypeRowParent.ElementID.ToString(CultureInfo.InvariantCulture));
            }
            else
            {
                elementId = elemFamilyInst.Id.IntegerValue.ToString(CultureInfo.InvariantCulture);
                elementName = string.Format("{0}|{1}", elemFamilyInst.Symbol.Family.Id.IntegerValue.ToString(CultureInfo.InvariantCulture), elemFamilyInst.Symbol.Id.IntegerValue.ToString(CultureInfo.InvariantCulture));
            }

            FormatCell(worksheet, row, 0, elementId, true, CellType.Reference, false);
            FormatCell(worksheet, row, 1, elementName, true, CellType.Reference, false);
        }

        /// <summary>
        /// Writes only the "familyId|typeId" key in column 1, in the same format as the instance
        /// block, so type rows and instance rows share one key shape; column 0 of the row is not
        /// written.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void FormatFamilyTypeDataBlock(IWorksheet worksheet, int row, DashboardDS.ProjectFamilyTypeRow ft)
        {
            if (worksheet == null)
                throw new ArgumentNullException("worksheet");

            if (ft == null)
                throw new ArgumentNullException("ft");

            var foreignKey = string.Format("{0}|{1}", ft.ProjectFamilyRowParent.ElementID.ToString(CultureInfo.InvariantCulture), ft.ElementID.ToString(CultureInfo.InvariantCulture));
            FormatCell(worksheet, row, 1, foreignKey, true, CellType.Reference, false);
        }

        /// <summary>
        /// Fills one value cell, passing parametersRow as the first index and dataRow as the second
        /// to FormatCell. Built-in parameters that count as not modifiable are matched by id, all
        /// others by name. If nothing matches, an empty editable Instance cell is written so the
        /// cell is always set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void FormatFamilyInstanceParameterCell(IWorksheet worksheet, UserSettings2DS.CategoryRow categoryRow, int parameterBuiltInParameterId, string parameterName, int parametersRow, int dataRow, DashboardDS.ProjectFamilyInstanceRow fi, FamilyInstance fiUsingRevitLoadedParameters = null)
        {
            if (worksheet == null)
                throw new ArgumentNullException("worksheet");

            if (fi == null && fiUsingRevitLoadedParameters == null)
                throw new ArgumentNullException("fi");

            if (parametersRow < 0)
                throw new IndexOutOfRangeException("row");

            if (dataRow < 0)
                throw new IndexOutOfRangeException("dataRow");

            bool isRevitBuiltInParameter = ParameterFunctions.IsNotModifiable((BuiltInParameter)parameterBuiltInParameterId);

            // The definition id for this worksheet index is read from the sheet itself, so it is
            // only as good as what the header code wrote there earlier.
            int? projectParameterDefinitionId = GetProjectParameterDefinitionIDFromWorksheetColumn(worksheet, parametersRow);

            bool cellValueFound = false;

            if (fiUsingRevitLoadedParameters == null)
            {
                foreach (DashboardDS.ProjectFamilyInstanceParameterValueRow pfip in fi.GetProjectFamilyInstanceParameterValueRows())
                {
                    DashboardDS.ProjectFamilyParameterDefinitionRow pfpd = pfip.ProjectFamilyParameterDefinitionRowParent;

                    if (isRevitBuiltInParameter)
                    {
                        if (pfpd.ElementID != parameterBuiltInParameterId)
                            continue;
                    }
                    else
                    {
                        if (!pfpd.Name.Equals(parameterName))
                            continue;
                    }

                    // A definition that matches by id or name is still skipped unless it is an
                    // instance definition whose family element id equals the id read from the
                    // worksheet; the loop then goes on to the next value row.
                    if (pfpd.IsInstance)
                        if (projectParameterDefinitionId != null && projectParameterDefinitionId.Value == pfpd.ProjectFamilyElementID)
                        {
                            // The flag starts from the value row's read-only state and is then
                            // overridden step by step: the virtual rule replaces it, the ElementId
                            // storage rule replaces that, and one specific id forces it to false,
                            // so the last rule that applies wins.
                            bool allowEditParameter = pfip.IsReadOnly;

                            if (pfpd.IsVirtual)
                                if (ParameterFunctions.IsModifiableWhenVirtual(pfpd))
                                    allowEditParameter = false;
                                else
                                    allowEditParameter = true;

                            if (pfpd.StorageTypeID == (int)StorageType.ElementId)
                                if (pfpd.ElementID == -1005176 || pfpd.ElementID == -1005199)
                                    allowEditParameter = false;
                                else
                                    allowEditParameter = true;

                            if (pfpd.ElementID == -1002052)
                                allowEditParameter = false;

                            string projectParameterValue = FamilyInstanceParameterValueTableFunctions.GetParameterValueAsString(pfip, categoryRow);

                            FormatCell(worksheet, parametersRow, dataRow, projectParameterValue, allowEditParameter, CellType.Instance, false);

                            cellValueFound = true;
                            break;
                        }
                }
            }
            else
            {
                // Instance parameters are added before the symbol's type parameters, and the first
                // match ends the search, so an instance parameter wins over a type parameter with
                // the same name or id.
                List<Parameter> parameters = new List<Parameter>();
                foreach (Parameter pInstance in fiUsingRevitLoadedParameters.Parameters)
                {
                    parameters.Add(pInstance);
                }
                foreach (Parameter pType in fiUsingRevitLoadedParameters.Symbol.ParametersMap)
                {
                    parameters.Add(pType);
                }

                foreach (Parameter p in parameters)
                {
                    if (isRevitBuiltInParameter)
                    {
                        if (p.Id.IntegerValue != parameterBuiltInParameterId)
                            continue;
                    }
                    else
                    {
                        if (!p.Definition.Name.Equals(parameterName))
                            continue;
                    }

                    var projectParameterValue = GetParameterValueAsString(p, categoryRow);

                    // The Revit parameter's own IsReadOnly value is passed as the flag, with no
                    // extra rules on this path.
                    FormatCell(worksheet, parametersRow, dataRow, projectParameterValue, p.IsReadOnly, CellType.Instance, false);

                    cellValueFound = true;
                    break;
                }
            }

            if (!cellValueFound)
                FormatCell(worksheet, parametersRow, dataRow, string.Empty, true, CellType.Instance, false);
        }
        #endregion
    }
}
