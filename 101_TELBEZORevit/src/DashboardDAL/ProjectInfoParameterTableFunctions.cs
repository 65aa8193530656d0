using Autodesk.Revit.DB;
using TELBEZO.Revit.DashboardData;
using System;

namespace TELBEZO.Revit.DashboardDAL
{
    /// <summary>
    /// Builds the ProjectInfoParameter rows of a snapshot from the parameters of the document's
    /// single ProjectInformation element.
    /// </summary>
    internal class ProjectInfoParameterTableFunctions
    {
        /// <summary>
        /// Queries the Revit project file Parameters objects and caches descriptions of them.
        /// Projects always have a single instance of the ProjectInformation element:
        /// https://help.autodesk.com/view/RVT/2023/ENU/?guid=Revit_API_Revit_API_Developers_Guide_Revit_Platform_API_Revit_Physical_Elements_Project_Settings_About_Project_Settings_html 
        /// </summary>
        /// <param name="doc">The Revit Document (i.e. project) to be interrogated.</param>
        /// <param name="snapshot">A DataRow in the ProjectFileSnapshot DataTable that holds the meta-data about this project file.</param>
        /// <param name="include">A collection of queries about what data needs to be retrieved from the project file.</param>
        /// <param name="clearExisting">True if previously retrieved data objects of this type for this project file should be removed. This is useful if this function has been invoked previously on the same snapshot object.</param>
        internal static void CacheInfoParams(Document doc, DashboardDS.ProjectFileSnapshotRow snapshot, GetProjectDataFilters include, bool clearExisting)
        {
            //confirm that the doc is a project
            Common.GetDocumentFunctions().ValidateProjectDocument(doc);

            if (snapshot == null)
            {
                throw new ArgumentNullException(nameof(snapshot));
            }
            if (include == null)
            {
                throw new ArgumentNullException(nameof(include));
            }

            // Clearing runs before the include check, so clearExisting with
            // IncludeProjectInfoParameters false leaves the table empty. It clears the whole
            // ProjectInfoParameter table, including rows of other snapshots in the same dataset.
            if (clearExisting)
            {
                DashboardDS ds = (DashboardDS)snapshot.Table.DataSet;
                Common.GetDataSetTools().DeleteAllRowsAndChildTableRows(
                    ds.ProjectInfoParameter, true);
            }

            if (include.IncludeProjectInfoParameters)
            {
                foreach(Parameter parameter in doc.ProjectInformation.Parameters)
                {
                    CacheInfoParam(parameter, snapshot, doc);
                }
            }
        }

        /// <summary>
        /// Creates a data row that describes the given Parameter element.
        /// </summary>
        /// <param name="parameter">An ProjectInformation Parameter to be described.</param>
        /// <param name="snapshot">The meta-data artifact representing the project source file.</param>
        /// <param name="doc">The project file open in Revit, needed if we have to resolve conversions from ElementIDs to a text string,
        /// or if we need to look up other objects for an inventory like ParameterTypeID.</param>
        internal static DashboardDS.ProjectInfoParameterRow CacheInfoParam(
            Parameter parameter, 
            DashboardDS.ProjectFileSnapshotRow snapshot,
            Document doc)
        {
            if (parameter == null)
            {
                throw new ArgumentNullException(nameof(parameter));
            }
            if (snapshot == null)
            {
                throw new ArgumentNullException(nameof(snapshot));
            }

            DashboardDS ds = (DashboardDS)snapshot.Table.DataSet;

            // A row already keyed by this element ID and snapshot is returned unchanged, so
            // calling this twice for the same parameter adds no duplicate row and does not refresh
            // its values.
            DashboardDS.ProjectInfoParameterRow r = ds.ProjectInfoParameter.FindByElementIDProjectFileSnapshotID(
                Common.GetElementIdValue(parameter.Id),
                snapshot.ID);

            if(r == null)
            {
                string sharedParamGuid = Common.GetParameterFunctions().GetSharedParameterGUIDAsString(parameter);
                var parameterIsBuiltInTemplateParameter = Common.GetParameterFunctions().IsBuiltInParameter(parameter);

                double? displayValue = null;
                int? displayPrecision = null;
                // Fills displayValue and displayPrecision as out values, but only the returned
                // symbol row is stored below.
                DashboardDS.SymbolTypeIdRow unitSymbol = UnitsOfMeasureFunctions.GetSymbolTypeIdRowForParameter(
                    parameter, ds, out displayValue, out displayPrecision);

                // Newest Revit parameter metadata records
                DashboardDS.ParameterGroupRow parameterGroup = null; //backwards compatibility
                DashboardDS.SpecTypeIdRow specTypeId = ds.SpecTypeId.FindBySpecTypeId(parameter.Definition.GetDataType());
                DashboardDS.ParameterTypeRow parameterType = null; //backwards compatibility
                // The legacy parameter type is only resolved when the spec row exists and carries
                // a legacy enum value; otherwise the row is stored with a null parameter type.
                if (specTypeId != null && !specTypeId.IsLegacyParameterTypeEnumValueNull())
                {
                    parameterType = ds.ParameterType.FindByID(specTypeId.LegacyParameterTypeEnumValue);
                }
                DashboardDS.StorageTypeRow storageTypeRow = ds.StorageType.FindByID((int)parameter.StorageType, false);

                DashboardDS.GroupTypeIdRow groupTypeIdRow = null;
                ForgeTypeId revitGroupTypeId = null;
                // GetGroupTypeId can throw for some definitions; any exception falls back to the
                // dataset's virtual invalid group row, so the row is still added.
                try
                {
                    revitGroupTypeId = parameter.Definition.GetGroupTypeId();
                    groupTypeIdRow = ds.GroupTypeId.FindByGroupTypeId(revitGroupTypeId);
                }
                catch 
                {
                    //possibly a custom group, which is not yet supported
                    groupTypeIdRow = ds.GroupTypeId.GetVirtualInvalidGroupTypeIdRow();
                }
                // The fallback row passes through here too, so the legacy group is set only if
                // that row carries a legacy enum value.
                if (groupTypeIdRow != null && !groupTypeIdRow.IsLegacyBuiltInParameterGroupEnumValueNull())
                {
                    parameterGroup = ds.ParameterGroup.FindByID(groupTypeIdRow.LegacyBuiltInParameterGroupEnumValue);
                }

                // int.MinValue marks "no legacy built-in parameter" and stays so unless the
                // parameter type row supplies an enum value.
                int builtInParameterEnumValue = int.MinValue;
                // Always false here; the parameter's own IsReadOnly is passed separately further
                // down.
                bool isReadOnly = false;

                DashboardDS.ParameterTypeIdRow parameterTypeIdRow = null;
                string parameterTypeIdString = null;
                ForgeTypeId revitParameterTypeId = Common.GetParameterFunctions().GetParameterTypeId(parameter);
                if (revitParameterTypeId != null)
                {
                    parameterTypeIdRow = ds.ParameterTypeId.FindByParameterTypeId(revitParameterTypeId);
                    if (parameterTypeIdRow != null)
                    {
                        parameterTypeIdString = parameterTypeIdRow.TypeId;
                        if (!parameterTypeIdRow.IsLegacyBuiltInParameterEnumValueNull())
                        {
                            builtInParameterEnumValue = parameterTypeIdRow.LegacyBuiltInParameterEnumValue;
                        }
                    }
                }

                // Value columns are placeholders here; the switch below overwrites or nulls them
                // according to the storage type.
                r = ds.ProjectInfoParameter.AddProjectInfoParameterRow(
                    Common.GetElementIdValue(parameter.Id),
                    snapshot,
                    parameter.Definition.Name,
                    parameterGroup,
                    parameterType,
                    storageTypeRow,
                    parameterIsBuiltInTemplateParameter,
                    isReadOnly,
                    sharedParamGuid,
                    builtInParameterEnumValue,
                    int.MinValue,
                    parameter.HasValue,
                    parameter.IsReadOnly,
                    0, //will be updated below when StorageType == ElementID
                    string.Empty,
                    0, //will be updated below when StorageType == Double
                    0, //will be updated below when StorageType == Double
                    (DashboardDS.UnitSymbolRow)null,
                    unitSymbol?.Symbol,
                    unitSymbol?.IsPrefixed ?? false,
                    specTypeId, 
                    groupTypeIdRow,
                    parameterTypeIdString);
                // With no unit symbol the prefix flag would otherwise read as false, which cannot
                // be told apart from a real unprefixed symbol.
                if (unitSymbol == null)
                {
                    r.SetDisplayUnitsSymbolIsPrefixedNull();
                }

                double value = 0;
                switch (parameter.StorageType)
                {
                    case StorageType.Double:
                        value = parameter.AsDouble();
                        r.ValueInSystemUnits = value;
                        r.ValueAsString = parameter.AsValueString() ?? string.Empty;
                        r.SetValueAsElementIDNull();
                        break;

                    case StorageType.Integer:
                        // Integers are widened to double so every numeric parameter shares the
                        // ValueInSystemUnits column; for example, 3 is stored as 3.0.
                        value = Convert.ToDouble(parameter.AsInteger());
                        r.ValueInSystemUnits = value;
                        r.ValueAsString = parameter.AsValueString() ?? string.Empty;
                        r.SetValueAsElementIDNull();
                        break;

                    // If AsValueString yields nothing readable, the name of the referenced element
                    // is used; if that element is not found, ValueAsString keeps its empty initial
                    // value.
                    case StorageType.ElementId:
                        r.ValueAsElementID = Common.GetElementIdValue(parameter.AsElementId());
                        {
                            string s = parameter.AsValueString();
                            if (!string.IsNullOrWhiteSpace(s))
                            {
                                r.ValueAsString = s;
                            }
                            else
                            {
                                Element elem = Common.GetElementFunctions().GetElementByID(doc, parameter.AsElementId());
                                if (elem != null)
                                {
                                    r.ValueAsString = elem.Name;
                                }
                            }
                        }
                        r.SetValueInSystemUnitsNull();
                        break;

                    case StorageType.String:
                        r.ValueAsString = parameter.AsString() ?? string.Empty;
                        r.SetValueAsElementIDNull();
                        r.SetValueInSystemUnitsNull();
                        break;

                    default:
                        r.ValueAsString = string.Empty;
                        r.SetValueAsElementIDNull();
                        r.SetValueInSystemUnitsNull();
                        break;
                }
            }
            return r;
        }
    }
}
