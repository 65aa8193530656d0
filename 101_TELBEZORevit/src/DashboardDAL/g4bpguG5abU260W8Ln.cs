/*
 * Copies data from a Revit project document into a DashboardDS dataset. It loads three kinds of
 * data: values of key schedule fields per element, project levels plus per-level virtual
 * properties on a family instance row, and line pattern segments. Each loader checks its arguments
 * and takes the target dataset from a row it was given, so new rows land in that row's dataset.
 * Where a clearExisting flag exists, clearing runs before the GetProjectDataFilters flag is
 * checked. Schedule values go through a per-value method that reuses an existing row with the same
 * key. Level virtual properties are each written through
 * ProjectFamilyInstanceTableFunctions.FillProjectFamilyInstanceParameterValueRow inside their own
 * try block.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using TELBEZO.Revit.DashboardData;
using TELBEZO.Revit.FileReader;
using TELBEZO.Util.CommonDialogs;
using TELBEZO.Util.DataSetTools;

namespace TELBEZO.Revit.DashboardDAL
{
    /// <summary>
    /// Fills the ProjectKeyScheduleFieldValue table. The outer loader walks elements and fields,
    /// and the per-value method builds or reuses one row per element, field, schedule definition
    /// and snapshot.
    /// </summary>
    internal class ProjectKeyScheduleParameterValueTableFunctions
    {
        /// <summary>
        /// Populates ProjectKeyScheduleFieldValue table with schedule data for the specified document and
        /// row in the ProjectFileSnapshot table.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void LoadProjectKeyScheduleParameterValues(ViewSchedule schedule, IList<DashboardDS.ProjectScheduleFieldRow> scheduleFieldRows, Document document, DashboardDS.ProjectFileSnapshotRow snapshotRow, GetProjectDataFilters filters, bool clearExisting)
        {
            // The document check runs before the argument null checks below. Each null argument
            // raises ArgumentNullException with a parameter name taken from Common.GetString.
            Common.GetDocumentTools().ValidateProjectDocument(document);

            if (schedule == null)
            {
                throw new ArgumentNullException(Common.GetString(4654));
            }
            if (document == null)
            {
                throw new ArgumentNullException(Common.GetString(2880));
            }
            if (snapshotRow == null)
            {
                throw new ArgumentNullException(Common.GetString(1102));
            }
            if (filters == null)
            {
                throw new ArgumentNullException(Common.GetString(1150));
            }

            // An empty field list returns before any clearing, so with clearExisting set the
            // existing rows are kept when there are no fields.
            if (scheduleFieldRows.Count == 0)
            {
                return;
            }
            // snapshotRow must sit in a table of a DashboardDS, and all rows written below go into
            // that same dataset.
            DashboardDS dashboardDS = (DashboardDS)snapshotRow.Table.DataSet;

            if (clearExisting)
            {
                // The whole ProjectKeyScheduleFieldValue table is passed, not a subset of rows for
                // this snapshot.
                Common.GetDataSetTools().DeleteAllRowsAndChildTableRows(dashboardDS.ProjectKeyScheduleFieldValue, true);
            }

            // The filter is checked after clearing, so clearExisting with this flag off leaves the
            // table cleared and nothing reloaded.
            if (filters.IncludeProjectKeyScheduleParameterValue)
            {
                // Collects the non-type elements of the schedule view. Every element is paired
                // with every field row, so 3 elements and 4 fields make 12 calls.
                foreach (Element element in new FilteredElementCollector(document, schedule.Id).WhereElementIsNotElementType().ToElements())
                {
                    foreach (DashboardDS.ProjectScheduleFieldRow fullyLoadedProjectKeyScheduleParameterRow in scheduleFieldRows)
                    {
                        // The returned row is not used here; a field whose parameter is missing on
                        // an element simply produces no row.
                        LoadProjectKeyScheduleFieldValue(element, fullyLoadedProjectKeyScheduleParameterRow, snapshotRow);
                    }
                }
            }
        }

        /// <summary>
        /// Populates ProjectKeyScheduleFieldValue table with projectKeyScheduleFieldRow data for the project document, snapshot row, and the schedule element.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DashboardDS.ProjectKeyScheduleFieldValueRow LoadProjectKeyScheduleFieldValue(Element element, DashboardDS.ProjectScheduleFieldRow scheduleFieldRow, DashboardDS.ProjectFileSnapshotRow snapshotRow)
        {
            if (element == null)
            {
                throw new ArgumentNullException(Common.GetString(4694));
            }
            if (scheduleFieldRow == null)
            {
                throw new ArgumentNullException(Common.GetString(4748));
            }
            if (snapshotRow == null)
            {
                throw new ArgumentNullException(Common.GetString(1102));
            }

            DashboardDS dashboardDS = (DashboardDS)scheduleFieldRow.Table.DataSet;
            DashboardDS.ProjectKeyScheduleFieldValueRow ret = null;
            ForgeTypeId unitTypeId = null;

            // Looks up a row by the four-part key of element id value, field ID, schedule
            // definition element ID and snapshot ID. When one exists it is returned unchanged:
            // nothing is re-read, and the field row is not updated.
            ret = dashboardDS.ProjectKeyScheduleFieldValue.FindByElementIDProjectScheduleFieldIDProjectScheduleDefinitionElementIDProjectFileSnapshotID(Common.GetElementIdValue(element.Id), scheduleFieldRow.ID, scheduleFieldRow.ProjectScheduleDefinitionElementID, snapshotRow.ID);

            double? displayUnitValue = null;
            int? displayUnitValueAsInt = null;
            DashboardDS.SymbolTypeIdRow conversionRow = null;

            if (ret == null)
            {
                // The parameter is found by the field's name. When it is absent, null is returned
                // and no row is added.
                Parameter p = Common.GetParameterTools().GetParameter(element, scheduleFieldRow.FieldName);
                if (p == null)
                {
                    return null;
                }
                // This writes metadata onto the shared field row, so each element processed for
                // this field overwrites the storage type, and the last one read wins.
                scheduleFieldRow.StorageTypeID = (int)p.StorageType;

                // The parameter's data type is matched against the SpecTypeId table. Without a
                // match, the field row's SpecTypeIdRow and ParameterTypeID keep whatever they held
                // before.
                unitTypeId = p.Definition.GetDataType();

                DashboardDS.SpecTypeIdRow specTypeIdRow = dashboardDS.SpecTypeId.FindBySpecTypeId(unitTypeId);
                if (specTypeIdRow != null)
                {
                    scheduleFieldRow.SpecTypeIdRow = specTypeIdRow;

                    if (!specTypeIdRow.IsLegacyParameterTypeEnumValueNull())
                    {
                        scheduleFieldRow.ParameterTypeID = specTypeIdRow.LegacyParameterTypeEnumValue;
                    }
                    else
                    {
                        scheduleFieldRow.SetParameterTypeIDNull();
                    }
                }

                //conversion
                if (p.StorageType == StorageType.Double || p.StorageType == StorageType.Integer)
                {
                    // Only numeric parameters get a symbol row and display-unit values. For
                    // Integer storage the int output replaces the double one, so a missing int
                    // result leaves the display value null even if a double was produced.
                    conversionRow = UnitsOfMeasureFunctions.GetSymbolTypeIdRowForParameter(p, dashboardDS, out displayUnitValue, out displayUnitValueAsInt);

                    if (p.StorageType == StorageType.Integer)
                    {
                        if (displayUnitValueAsInt.HasValue)
                        {
                            displayUnitValue = Convert.ToDouble(displayUnitValueAsInt.Value);
                        }
                        else
                        {
                            displayUnitValue = null;
                        }
                    }
                }

                // Adds the row with placeholders (empty string, int.MinValue, double.MinValue) and
                // the symbol data. The branches below overwrite these placeholders or set them to
                // DBNull.
                ret = dashboardDS.ProjectKeyScheduleFieldValue.AddProjectKeyScheduleFieldValueRow(Common.GetElementIdValue(element.Id), scheduleFieldRow.ID, scheduleFieldRow.ProjectScheduleDefinitionElementID, snapshotRow.ID, p.HasValue, string.Empty, int.MinValue, double.MinValue, double.MinValue, null, conversionRow?.Symbol, conversionRow?.IsPrefixed ?? false);
                // Without a conversion row, the prefixed flag is stored as null rather than the
                // false passed to the add call.
                if (conversionRow == null)
                {
                    ret.SetDisplayUnitsSymbolIsPrefixedNull();
                }

                // A parameter without a value still gets a row, which records HasValue false and
                // has every value column empty or null.
                if (!p.HasValue)
                {
                    ret.ValueAsString = string.Empty;
                    ret.SetValueAsElementIDNull();
                    ret.SetValueInSystemUnitsNull();
                    ret.SetValueInDisplayUnitsNull();

                    return ret; //return from here if p.HasValue == false
                }

                //get the value and convert as needed
                switch (p.StorageType)
                {
                    case StorageType.Double:
                        {
                            // ValueAsString is Revit's formatted text, while ValueInSystemUnits is
                            // the raw internal value, so a length is stored in feet whatever the
                            // project's display units.
                            ret.ValueAsString = p.AsValueString() ?? string.Empty;
                            ret.ValueInSystemUnits = p.AsDouble();
                            ret.SetValueAsElementIDNull();

                            if (displayUnitValue.HasValue)
                            {
                                ret.ValueInDisplayUnits = displayUnitValue.Value;
                            }
                            else
                            {
                                ret.SetValueInDisplayUnitsNull();
                            }
                        }
                        break;

                    case StorageType.Integer:
                        {
                            ret.ValueAsString = p.AsValueString() ?? string.Empty;
                            // The integer is stored as a double in ValueInSystemUnits, so 5
                            // becomes 5.0.
                            ret.ValueInSystemUnits = Convert.ToDouble(p.AsInteger());
                            ret.SetValueAsElementIDNull();

                            // Yes/No parameters replace Revit's formatted text with one of two
                            // strings from Common.GetString. Only the value 1 selects the first
                            // string; 0 or any other integer selects the second.
                            if (unitTypeId == SpecTypeId.Boolean.YesNo) //check is better than string compare in case of language differences, etc
                            {
                                int v2 = p.AsInteger();
                                ret.ValueAsString = v2 == 1 ? Common.GetString(4824) : Common.GetString(4810);
                            }

                            if (displayUnitValue.HasValue)
                            {
                                ret.ValueInDisplayUnits = displayUnitValue.Value;
                            }
                            else
                            {
                                ret.SetValueInDisplayUnitsNull();
                            }
                        }
                        break;

                    case StorageType.String:
                        {
                            // Text parameters have no unit or element id, so all numeric columns
                            // are nulled.
                            ret.ValueAsString = p.AsString();
                            ret.SetValueAsElementIDNull();
                            ret.SetValueInSystemUnitsNull();
                            ret.SetValueInDisplayUnitsNull();
                        }
                        break;

                    case StorageType.ElementId:
                        {
                            // Keeps the numeric value of the referenced element id.
                            ret.ValueAsElementID = Common.GetElementIdValue(p.AsElementId());

                            string valueAsString = p.AsValueString();
                            // Revit's formatted text is preferred. Otherwise the referenced
                            // element's name is used, and if that element is not found the empty
                            // placeholder from the add call stays.
                            if (!string.IsNullOrWhiteSpace(valueAsString))
                            {
                                ret.ValueAsString = valueAsString;
                            }
                            else
                            {
                                Element parameterElement = Common.GetElementTools().GetElementByID(element.Document, p.AsElementId());
                                if (parameterElement != null)
                                {
                                    ret.ValueAsString = parameterElement.Name;
                                }
                            }

                            ret.SetValueInSystemUnitsNull();
                            ret.SetValueInDisplayUnitsNull();
                        }
                        break;

                    default:
                        {
                            // Any other storage type, such as None, is stored with empty text and
                            // null values.
                            ret.ValueAsString = string.Empty;
                            ret.SetValueAsElementIDNull();
                            ret.SetValueInSystemUnitsNull();
                            ret.SetValueInDisplayUnitsNull();
                        }
                        break;
                }
            }

            return ret;
        }
    }

    /// <summary>
    /// Class defining functions for loading project.
    /// </summary>
    internal static class ProjectLevelTableFunctions
    {
        /// <summary>
        /// Load the project levels into the dataset.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void LoadProjectLevels(Document document, DashboardDS.ProjectFileSnapshotRow snapshotRow, GetProjectDataFilters filters, bool clearExisting)
        {
            // The document check runs first, then the argument checks.
            Common.GetDocumentTools().ValidateProjectDocument(document);

            if (snapshotRow == null)
            {
                throw new ArgumentNullException(Common.GetString(1102));
            }
            if (filters == null)
            {
                throw new ArgumentNullException(Common.GetString(1150));
            }

            DashboardDS dashboardDS = (DashboardDS)snapshotRow.Table.DataSet;

            if (clearExisting)
            {
                // Clears the entire ProjectLevel table, including rows from other snapshots,
                // before the filter flag is read.
                Common.GetDataSetTools().DeleteAllRowsAndChildTableRows(dashboardDS.ProjectLevel, true);
            }

            if (filters.IncludeProjectLevels)
            {
                FilteredElementCollector collector = new FilteredElementCollector(document);

                // Gathers every Level element in the document and copies them to a list before the
                // loop.
                foreach (Autodesk.Revit.DB.Level level in collector.OfClass(typeof(Autodesk.Revit.DB.Level)).ToElements().Cast<Autodesk.Revit.DB.Level>().ToList())
                {
                    // Each property is read in its own try block. A failing read keeps its default
                    // (a Common.GetString name, 0.0, false, or an empty UniqueId), and the row is
                    // still added.
                    string levelName = Common.GetString(2224);
                    try { levelName = level.Name; } catch { }

                    double elevation = 0.0;
                    try { elevation = level.Elevation; } catch { }

                    bool pinned = false;
                    try { pinned = level.Pinned; } catch { }

                    double projectElevation = 0.0;
                    try { projectElevation = level.ProjectElevation; } catch { }

                    string uniqueId = string.Empty;
                    try { uniqueId = level.UniqueId; } catch { }

                    // The row is tied to the snapshot by passing the parent row itself rather than
                    // its ID. Both elevations are in Revit internal feet.
                    dashboardDS.ProjectLevel.AddProjectLevelRow(Common.GetElementIdValue(level.Id), snapshotRow, levelName, elevation, pinned, projectElevation, uniqueId);
                }
            }
        }

        /// <summary>
        /// Load the family instance level.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void LoadFamilyInstanceLevel(Autodesk.Revit.DB.Level level, DashboardDS.ProjectFamilyInstanceRow familyInstanceRow)
        {
            // Both arguments are required, and the family instance row's table must belong to a
            // DashboardDS.
            if (level == null)
            {
                throw new ArgumentNullException(Common.GetString(4836));
            }
            if (familyInstanceRow == null)
            {
                throw new ArgumentNullException(Common.GetString(4864));
            }

            // These locals are shared across the steps below. Each step assigns every one of them
            // before calling the fill method, so a step never inherits values from an earlier one.
            bool allowNullFieldValue = true;
            bool excludeParameterIfParameterIdNotAvailable = false;
            ProjectVirtualParameter projectVirtualParameter = ProjectVirtualParameter.Invalid;
            double value = double.MinValue;
            string valueAsString = string.Empty;
            long valueAsElementID = int.MinValue;

            DashboardDS dashboardDS = (DashboardDS)familyInstanceRow.Table.DataSet;
            DashboardDS.GroupTypeIdRow groupTypeIdRow = null;
            DashboardDS.SpecTypeIdRow specTypeIdRow = null;
            StorageType storageType = StorageType.None;
            ForgeTypeId unitTypeId = null;

            // Each virtual property has its own try block, so a failure is passed to
            // HandleVirtualParameterException and the remaining properties are still written.
            try
            {
                // projectVirtualParameter is set first in each block, so an exception reports the
                // property being filled at that moment.
                projectVirtualParameter = ProjectVirtualParameter.LevelProp_Pinned;
                unitTypeId = null;
                // Pinned is stored as Integer storage with value 1.0 or 0.0, a Yes/No spec, no
                // unit and the virtual invalid group row.
                if (level.Pinned)
                {
                    value = 1.0;
                    valueAsString = Common.GetString(1322);
                }
                else
                {
                    value = 0.0;
                    valueAsString = Common.GetString(1328);
                }
                valueAsElementID = int.MinValue;
                specTypeIdRow = dashboardDS.SpecTypeId.FindBySpecTypeId(SpecTypeId.Boolean.YesNo);

                groupTypeIdRow = dashboardDS.GroupTypeId.GetVirtualInvalidGroupTypeIdRow();
                storageType = StorageType.Integer;
                excludeParameterIfParameterIdNotAvailable = false;
                allowNullFieldValue = true;

                ProjectFamilyInstanceTableFunctions.FillProjectFamilyInstanceParameterValueRow(projectVirtualParameter, familyInstanceRow, excludeParameterIfParameterIdNotAvailable, allowNullFieldValue, value, valueAsString, valueAsElementID, unitTypeId, groupTypeIdRow, specTypeIdRow, storageType);
            }
            catch (Exception ex)
            {
                HandleVirtualParameterException(level, projectVirtualParameter, ex);
            }

            Autodesk.Revit.DB.Reference planeReference = null;
            // This call is outside any try block, so an exception here leaves the method. A null
            // reference skips every plane-reference property.
            planeReference = level.GetPlaneReference();

            if (planeReference != null)
            {
                // Without a global point, the X, Y and Z steps are skipped, but the reference type
                // and UV steps still run.
                if (planeReference.GlobalPoint != null)
                {
                    try
                    {
                        projectVirtualParameter = ProjectVirtualParameter.LevelProp_Plane_Reference_Global_Point_X;
                        unitTypeId = UnitTypeId.Feet;
                        value = planeReference.GlobalPoint.X;
                        // The text is the raw internal-feet value in current-culture format
                        // followed by Common.FeetSuffix. For example, 10.5 gives "10.5" plus the
                        // suffix, or "10,5" in cultures that use a decimal comma.
                        valueAsString = value.ToString() + Common.FeetSuffix;
                        valueAsElementID = int.MinValue;
                        specTypeIdRow = dashboardDS.SpecTypeId.FindBySpecTypeId(SpecTypeId.Length);

                        groupTypeIdRow = dashboardDS.GroupTypeId.FindByGroupTypeId(GroupTypeId.Geometry);
                        storageType = StorageType.Double;
                        excludeParameterIfParameterIdNotAvailable = false;
                        allowNullFieldValue = true;

                        ProjectFamilyInstanceTableFunctions.FillProjectFamilyInstanceParameterValueRow(projectVirtualParameter, familyInstanceRow, excludeParameterIfParameterIdNotAvailable, allowNullFieldValue, value, valueAsString, valueAsElementID, unitTypeId, groupTypeIdRow, specTypeIdRow, storageType);
                    }
                    catch (Exception ex)
                    {
                        HandleVirtualParameterException(level, projectVirtualParameter, ex);
                    }

                    try
                    {
                        // Same pattern as X, for the Y coordinate.
                        projectVirtualParameter = ProjectVirtualParameter.LevelProp_Plane_Reference_Global_Point_Y;
                        unitTypeId = UnitTypeId.Feet;
                        value = planeReference.GlobalPoint.Y;
                        valueAsString = value.ToString() + Common.FeetSuffix;
                        valueAsElementID = int.MinValue;
                        specTypeIdRow = dashboardDS.SpecTypeId.FindBySpecTypeId(SpecTypeId.Length);

                        groupTypeIdRow = dashboardDS.GroupTypeId.FindByGroupTypeId(GroupTypeId.Geometry);
                        storageType = StorageType.Double;
                        excludeParameterIfParameterIdNotAvailable = false;
                        allowNullFieldValue = true;

                        ProjectFamilyInstanceTableFunctions.FillProjectFamilyInstanceParameterValueRow(projectVirtualParameter, familyInstanceRow, excludeParameterIfParameterIdNotAvailable, allowNullFieldValue, value, valueAsString, valueAsElementID, unitTypeId, groupTypeIdRow, specTypeIdRow, storageType);
                    }
                    catch (Exception ex)
                    {
                        HandleVirtualParameterException(level, projectVirtualParameter, ex);
                    }

                    try
                    {
                        // Same pattern as X, for the Z coordinate.
                        projectVirtualParameter = ProjectVirtualParameter.LevelProp_Plane_Reference_Global_Point_Z;
                        unitTypeId = UnitTypeId.Feet;
                        value = planeReference.GlobalPoint.Z;
                        valueAsString = value.ToString() + Common.FeetSuffix;
                        valueAsElementID = int.MinValue;
                        specTypeIdRow = dashboardDS.SpecTypeId.FindBySpecTypeId(SpecTypeId.Length);

                        groupTypeIdRow = dashboardDS.GroupTypeId.FindByGroupTypeId(GroupTypeId.Geometry);
                        storageType = StorageType.Double;
                        excludeParameterIfParameterIdNotAvailable = false;
                        allowNullFieldValue = true;

                        ProjectFamilyInstanceTableFunctions.FillProjectFamilyInstanceParameterValueRow(projectVirtualParameter, familyInstanceRow, excludeParameterIfParameterIdNotAvailable, allowNullFieldValue, value, valueAsString, valueAsElementID, unitTypeId, groupTypeIdRow, specTypeIdRow, storageType);
                    }
                    catch (Exception ex)
                    {
                        HandleVirtualParameterException(level, projectVirtualParameter, ex);
                    }
                }

                try
                {
                    projectVirtualParameter = ProjectVirtualParameter.LevelProp_Plane_Reference_Type;
                    unitTypeId = null;
                    // The enum's integer value is stored as a double and its name as text. This
                    // step uses the virtual invalid spec and group rows.
                    value = (int)planeReference.ElementReferenceType;
                    valueAsString = planeReference.ElementReferenceType.ToString();
                    valueAsElementID = int.MinValue;
                    specTypeIdRow = dashboardDS.SpecTypeId.GetVirtualInvalidSpecTypeIdRow();

                    groupTypeIdRow = dashboardDS.GroupTypeId.GetVirtualInvalidGroupTypeIdRow();
                    storageType = StorageType.Integer;
                    excludeParameterIfParameterIdNotAvailable = false;
                    allowNullFieldValue = true;

                    ProjectFamilyInstanceTableFunctions.FillProjectFamilyInstanceParameterValueRow(projectVirtualParameter, familyInstanceRow, excludeParameterIfParameterIdNotAvailable, allowNullFieldValue, value, valueAsString, valueAsElementID, unitTypeId, groupTypeIdRow, specTypeIdRow, storageType);
                }
                catch (Exception ex)
                {
                    HandleVirtualParameterException(level, projectVirtualParameter, ex);
                }

                // Without a UV point, only the U and V steps are skipped.
                if (planeReference.UVPoint != null)
                {
                    try
                    {
                        // U is treated as a length in feet, with the same formatting as the global
                        // point coordinates.
                        projectVirtualParameter = ProjectVirtualParameter.LevelProp_Plane_Reference_UV_Point_U;
                        unitTypeId = UnitTypeId.Feet;
                        value = planeReference.UVPoint.U;
                        valueAsString = value.ToString() + Common.FeetSuffix;
                        valueAsElementID = int.MinValue;
                        specTypeIdRow = dashboardDS.SpecTypeId.FindBySpecTypeId(SpecTypeId.Length);

                        groupTypeIdRow = dashboardDS.GroupTypeId.FindByGroupTypeId(GroupTypeId.Geometry);
                        storageType = StorageType.Double;
                        excludeParameterIfParameterIdNotAvailable = false;
                        allowNullFieldValue = true;

                        ProjectFamilyInstanceTableFunctions.FillProjectFamilyInstanceParameterValueRow(projectVirtualParameter, familyInstanceRow, excludeParameterIfParameterIdNotAvailable, allowNullFieldValue, value, valueAsString, valueAsElementID, unitTypeId, groupTypeIdRow, specTypeIdRow, storageType);
                    }
                    catch (Exception ex)
                    {
                        HandleVirtualParameterException(level, projectVirtualParameter, ex);
                    }

                    try
                    {
                        // V is treated as a length in feet, with the same formatting as the global
                        // point coordinates.
                        projectVirtualParameter = ProjectVirtualParameter.LevelProp_Plane_Reference_UV_Point_V;
                        unitTypeId = UnitTypeId.Feet;
                        value = planeReference.UVPoint.V;
                        valueAsString = value.ToString() + Common.FeetSuffix;
                        valueAsElementID = int.MinValue;
                        specTypeIdRow = dashboardDS.SpecTypeId.FindBySpecTypeId(SpecTypeId.Length);

                        groupTypeIdRow = dashboardDS.GroupTypeId.FindByGroupTypeId(GroupTypeId.Geometry);
                        storageType = StorageType.Double;
                        excludeParameterIfParameterIdNotAvailable = false;
                        allowNullFieldValue = true;

                        ProjectFamilyInstanceTableFunctions.FillProjectFamilyInstanceParameterValueRow(projectVirtualParameter, familyInstanceRow, excludeParameterIfParameterIdNotAvailable, allowNullFieldValue, value, valueAsString, valueAsElementID, unitTypeId, groupTypeIdRow, specTypeIdRow, storageType);
                    }
                    catch (Exception ex)
                    {
                        HandleVirtualParameterException(level, projectVirtualParameter, ex);
                    }
                }
            }

            try
            {
                // Only the text uses the document's length display unit; the stored value stays in
                // internal feet. For example, a project elevation of 10 ft in a millimetre project
                // stores 10 with the text "3048" plus the symbol.
                projectVirtualParameter = ProjectVirtualParameter.LevelProp_Project_Elevation;
                Autodesk.Revit.DB.Units units = level.Document.GetUnits();
                ForgeTypeId specType = SpecTypeId.Length;
                unitTypeId = units.GetFormatOptions(specType).GetUnitTypeId();
                value = level.ProjectElevation;
                double convertFromStorageUnits = UnitUtils.ConvertFromInternalUnits(value, unitTypeId);
                valueAsString = convertFromStorageUnits.ToString();
                // The unit symbol comes from the separate units-of-measure dataset, not
                // dashboardDS. When there is no unit row or no symbol rows, the text is the bare
                // number.
                DashboardDS.UnitTypeIdRow unitTypeIdRow = Common.GetUnitsOfMeasureDataSet().UnitTypeId.FindByUnitTypeId(unitTypeId);
                if (unitTypeIdRow != null)
                {
                    var symbolTypeIdRows = unitTypeIdRow.GetSymbolTypeIdRows();
                    if (symbolTypeIdRows.Count > 0)
                    {
                        // Only the first symbol row is used, joined to the number by a
                        // Common.GetString separator.
                        valueAsString += Common.GetString(2444) + symbolTypeIdRows[0].Symbol;
                    }
                }

                valueAsElementID = int.MinValue;
                specTypeIdRow = dashboardDS.SpecTypeId.FindBySpecTypeId(SpecTypeId.Length);

                groupTypeIdRow = dashboardDS.GroupTypeId.FindByGroupTypeId(GroupTypeId.Geometry);
                storageType = StorageType.Double;
                excludeParameterIfParameterIdNotAvailable = false;
                allowNullFieldValue = true;

                ProjectFamilyInstanceTableFunctions.FillProjectFamilyInstanceParameterValueRow(projectVirtualParameter, familyInstanceRow, excludeParameterIfParameterIdNotAvailable, allowNullFieldValue, value, valueAsString, valueAsElementID, unitTypeId, groupTypeIdRow, specTypeIdRow, storageType);
            }
            catch (Exception ex)
            {
                HandleVirtualParameterException(level, projectVirtualParameter, ex);
            }
        }

        /// <summary>
        /// Receives the element, the virtual parameter being filled and the exception from each
        /// failed step of LoadFamilyInstanceLevel. Returning normally lets the caller go on to its
        /// next step.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void HandleVirtualParameterException(Element element, ProjectVirtualParameter virtualParameter, Exception exception)
        {
        }
    }

    /// <summary>
    /// Class defining functions for loading project.
    /// </summary>
    internal class ProjectLinePatternSegmentTableFunctions
    {
        /// <summary>
        /// Load the nested project line pattern segment table.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void LoadProjectLinePatternSegments(Autodesk.Revit.DB.LinePattern linePattern, DashboardDS.ProjectLinePatternRow linePatternRow, DashboardDS.ProjectFileSnapshotRow snapshotRow, GetProjectDataFilters filters)
        {
            if (linePattern == null)
            {
                throw new ArgumentNullException(Common.GetString(4916));
            }
            if (linePatternRow == null)
            {
                throw new ArgumentNullException(Common.GetString(4942));
            }
            if (snapshotRow == null)
            {
                throw new ArgumentNullException(Common.GetString(1102));
            }
            if (filters == null)
            {
                throw new ArgumentNullException(Common.GetString(1150));
            }

            // This loader has no clearExisting option, so each call only appends rows.
            if (filters.IncludeProjectLinePatternSegments)
            {
                // Numbers segments in the order GetSegments returns them, from 0. For example,
                // dash, space, dot become 0, 1, 2.
                int segIndex = 0;
                foreach (LinePatternSegment segment in linePattern.GetSegments())
                {
                    LoadProjectLinePatternSegment(segment, segIndex, linePatternRow, snapshotRow);

                    segIndex++;
                }
            }
        }

        /// <summary>
        /// Populates ProjectLinePatternSegment table with data from the specified LinePatternSegment.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DashboardDS.ProjectLinePatternSegmentRow LoadProjectLinePatternSegment(LinePatternSegment segment, int segmentIndex, DashboardDS.ProjectLinePatternRow linePatternRow, DashboardDS.ProjectFileSnapshotRow snapshotRow)
        {
            if (segment == null)
            {
                throw new ArgumentNullException(Common.GetString(4986));
            }
            if (linePatternRow == null)
            {
                throw new ArgumentNullException(Common.GetString(4942));
            }
            if (snapshotRow == null)
            {
                throw new ArgumentNullException(Common.GetString(1102));
            }

            // Each row gets a new Guid key, so loading the same pattern twice adds a second set of
            // rows instead of reusing the first. The segment length is in Revit internal units,
            // and SegmentType starts empty until the switch sets it.
            DashboardDS.ProjectLinePatternSegmentRow ret = ((DashboardDS)snapshotRow.Table.DataSet).ProjectLinePatternSegment.AddProjectLinePatternSegmentRow(Guid.NewGuid(), linePatternRow.ID, snapshotRow.ID, segment.Length, string.Empty, segmentIndex);

            // Maps the segment type to a Common.GetString label; an unrecognized type keeps an
            // empty string.
            switch (segment.Type)
            {
                case LinePatternSegmentType.Dash:
                    {
                        ret.SegmentType = Common.GetString(5026);
                    }
                    break;

                case LinePatternSegmentType.Space:
                    {
                        ret.SegmentType = Common.GetString(5032);
                    }
                    break;

                case LinePatternSegmentType.Dot:
                    {
                        ret.SegmentType = Common.GetString(2444);
                    }
                    break;

                default:
                    {
                        ret.SegmentType = string.Empty;
                    }
                    break;
            }

            return ret;
        }
    }
}
