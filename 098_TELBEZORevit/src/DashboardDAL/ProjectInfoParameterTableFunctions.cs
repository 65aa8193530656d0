using System;
using System.Data;
using Autodesk.Revit.DB;
using TELBEZO.Revit.DashboardData;

namespace TELBEZO.Revit.DashboardDAL
{
    /// <summary>
    /// This class contains database-related functions used by the parent <see cref="DALUtils"/> class.
    /// It is responsible for adding all ProjectInformation parameters to the database.
    /// </summary>
    internal class ProjectInfoParameterTableFunctions
    {
        #region Update database methods

        /// <summary>Adds data from the source document to the ProjectInfoParameter table.</summary>
        /// <remarks>Assumes the database is already open.</remarks>
        /// <param name="doc">The source document being examined.</param>
        /// <param name="snapshotRow">The <see cref="DashboardDS.ProjectFileSnapshotRow"/> for this analysis data, cannot be null.</param>
        /// <param name="filters">Specifies which types of elements should be analyzed.</param>
        /// <param name="persistToDatabase">True to persist changes to the database, false to not.</param>
        internal static void AddToDatabase(
            Document doc,
            DashboardDS.ProjectFileSnapshotRow snapshotRow,
            GetProjectDataFilters filters,
            bool persistToDatabase)
        {
            // The document is validated before the other arguments, so a bad document is reported
            // even when the rows or filters are also null.
            Common.GetFileValidationUtils().ValidateProjectDocument(doc);

            if (snapshotRow == null)
            {
                throw new ArgumentNullException("snapshotRow");
            }

            if (filters == null)
            {
                throw new ArgumentNullException("filters");
            }

            // When running FileReader, delete my table entries from the last time (preserving myself).
            // The case can happen where the tableadapter delete query fails because the rows have already been deleted (through DeleteExistingRootChildRows).
            if (persistToDatabase)
            {
                // The dataset is reached through the snapshot row's table, so every row added here
                // lands in the same DashboardDS that owns the snapshot.
                DashboardDS snapshotRowDataSet = (DashboardDS)snapshotRow.Table.DataSet;

                // Clearing happens even when the filter below excludes project information, so a
                // run with the filter off still leaves the table empty of earlier rows.
                Common.GetDataSetUtilities().DeleteAllRowsAndChildTableRows(snapshotRowDataSet.ProjectInfoParameter, true);
            }

            // Obtain project information parameters?
            if (filters.IncludeProjectInfoParameters)
            {
                // The parameter set yields objects, so each item is cast; anything that is not a
                // Parameter would throw here.
                foreach (object obj in doc.ProjectInformation.Parameters)
                {
                    AddToDatabase((Autodesk.Revit.DB.Parameter)obj, snapshotRow, doc);
                }
            }
        }

        #endregion // Update database methods

        #region Public methods

        /// <summary>Adds a row for the passed in parameter.</summary>
        /// <param name="p">The Revit parameter to be added to the database.</param>
        /// <param name="snapshotRow">The row in the <see cref="DashboardDS.ProjectFileSnapshotRow"/> table for this snapshot, cannot be null.</param>
        /// <param name="doc">The source document being examined, used to set the ValueAsString of ElementId parameters.</param>
        /// <returns>A reference to the new row in the ParameterRow table.</returns>
        internal static DashboardDS.ProjectInfoParameterRow AddToDatabase(
            Autodesk.Revit.DB.Parameter p,
            DashboardDS.ProjectFileSnapshotRow snapshotRow,
            Document doc)
        {
            if (p == null)
            {
                throw new ArgumentNullException("p");
            }

            if (snapshotRow == null)
            {
                throw new ArgumentNullException("snapshotRow");
            }

            // All lookup and new rows use the dataset that owns the snapshot row, never a separate
            // copy.
            DashboardDS dataSet = (DashboardDS)snapshotRow.Table.DataSet;

            // Find out if a row was already created for this element ID, possibly when running UpdateTable.
            DashboardDS.ProjectInfoParameterRow newParameterRow = dataSet.ProjectInfoParameter.FindByElementIDProjectFileSnapshotID(p.Id.IntegerValue, snapshotRow.ID);
            // A row already present for this parameter id and snapshot is returned unchanged, so
            // calling twice adds no duplicate and does not refresh its values.
            if (newParameterRow == null)
            {
                // add the new row to the ProjectInfoParameter table
                string guid = Common.GetRevitParameterUtils().GetSharedParameterGUIDAsString(p);
                bool isBuiltIn = Common.GetRevitParameterUtils().IsBuiltInParameter(p);
                // The exponent and display units type are output values of the unit lookup but are
                // not stored in the row.
                double? displayUnitsExponent = null;
                int? displayUnitsTypeIntValue = null;
                DashboardDS.UnitSymbolRow unitSymbolRow = UnitsOfMeasureFunctions.GetUnitSymbolRowForParameter(p, dataSet, out displayUnitsExponent, out displayUnitsTypeIntValue);

                // Passing false for the unknown default row means an enum value with no matching
                // lookup row gives null here rather than adding a placeholder row.
                DashboardDS.ParameterGroupRow parameterGroupRow = dataSet.ParameterGroup.FindByID((int)p.Definition.ParameterGroup, insertUnknownEnumDefaultRow: false);
                DashboardDS.ParameterTypeRow parameterTypeRow = dataSet.ParameterType.FindByID((int)p.Definition.ParameterType, insertUnknownEnumDefaultRow: false);
                DashboardDS.StorageTypeRow storageTypeRow = dataSet.StorageType.FindByID((int)p.StorageType, insertUnknownEnumDefaultRow: false);
                // User editability is always recorded as false for project information parameters.
                bool userCanModify = false;

                BuiltInParameter? builtInParameterEnum = Common.GetRevitParameterUtils().GetBuiltInParameterEnum(p);
                // int.MinValue marks "no built-in parameter"; it is replaced only when the
                // parameter maps to a BuiltInParameter value.
                int builtInParameterID = int.MinValue;
                // Spec and group type id rows are looked up from the legacy enum values, so a
                // value with no mapping leaves these null.
                DashboardDS.SpecTypeIdRow specTypeIdRow = dataSet.SpecTypeId.FindByLegacyParameterTypeEnumValue((int)p.Definition.ParameterType);
                DashboardDS.GroupTypeIdRow groupTypeIdRow = dataSet.GroupTypeId.FindByLegacyBuiltInParameterGroupEnumValue((int)p.Definition.ParameterGroup);
                string parameterTypeIdTypeID = null;
                if (builtInParameterEnum.HasValue)
                {
                    builtInParameterID = (int)builtInParameterEnum.Value;

                    DashboardDS.ParameterTypeIdRow parameterTypeIdRow = dataSet.ParameterTypeId.FindByLegacyBuiltInParameterEnumValue(builtInParameterID);
                    if (parameterTypeIdRow != null)
                    {
                        parameterTypeIdTypeID = parameterTypeIdRow.TypeId;
                    }
                }

                // The value columns are written as placeholders here and overwritten below
                // according to the storage type.
                newParameterRow = dataSet.ProjectInfoParameter.AddProjectInfoParameterRow(
                    p.Id.IntegerValue,
                    snapshotRow,
                    p.Definition.Name,
                    parameterGroupRow,
                    parameterTypeRow,
                    storageTypeRow,
                    isBuiltIn,
                    userCanModify,
                    guid,
                    builtInParameterID,
                    int.MinValue,  // tooltipID
                    p.HasValue,
                    p.IsReadOnly,
                    0,  // ValueAsElementID
                    string.Empty,  // ValueAsString
                    0, // double ValueInSystemUnits
                    0, // double BasicValueInSystemUnits
                    unitSymbolRow,
                    unitSymbolRow?.Symbol,
                    unitSymbolRow?.IsPrefixed ?? false,  // default bool value column in dashboardds table settings is 0
                    specTypeIdRow,
                    groupTypeIdRow,
                    parameterTypeIdTypeID);

                // Clear out the identity constraints if it is not a built in parameter
                if (!isBuiltIn)
                {
                    // Non built-in parameters keep null rather than the int.MinValue sentinel or a
                    // type id in these columns.
                    newParameterRow.SetBuiltInParameterIDNull();
                    newParameterRow.SetParameterTypeIdTypeIDNull();
                }

                if (unitSymbolRow == null)
                {
                    // The prefix flag was written as false when there is no unit symbol; it is
                    // nulled so "no unit" is not read as "suffix unit".
                    newParameterRow.SetDisplayUnitsSymbolIsPrefixedNull();
                }

                double valueInSystemUnits = 0.0;
                // Each storage type fills only the value columns that apply to it and nulls the
                // rest, so readers can tell which kind of value is stored.
                switch (p.StorageType)
                {
                    case StorageType.Double:
                        valueInSystemUnits = p.AsDouble();
                        newParameterRow.ValueInSystemUnits = valueInSystemUnits;
                        newParameterRow.ValueAsString = p.AsValueString() ?? string.Empty;
                        newParameterRow.SetValueAsElementIDNull();

                        break;
                    case StorageType.Integer:
                        // Integer values are also stored as doubles so numeric columns share one
                        // type; ValueAsString keeps Revit's formatted text.
                        valueInSystemUnits = Convert.ToDouble(p.AsInteger());
                        newParameterRow.ValueInSystemUnits = valueInSystemUnits;
                        newParameterRow.ValueAsString = p.AsValueString() ?? string.Empty;
                        newParameterRow.SetValueAsElementIDNull();

                        break;
                    case StorageType.ElementId:
                        newParameterRow.ValueAsElementID = p.AsElementId().IntegerValue;

                        // Revit's display text is preferred; when it is blank the referenced
                        // element's name is used instead.
                        string revitDisplayValue = p.AsValueString();
                        if (!string.IsNullOrWhiteSpace(revitDisplayValue))
                        {
                            newParameterRow.ValueAsString = revitDisplayValue;
                        }
                        else
                        {
                            // If the id points at no element, ValueAsString keeps the empty string
                            // written when the row was added.
                            Element elem = Common.GetFileUtils().GetElementByID(doc, p.AsElementId());
                            if (elem != null)
                            {
                                newParameterRow.ValueAsString = elem.Name;
                            }
                        }

                        newParameterRow.SetValueInSystemUnitsNull();

                        break;
                    case StorageType.String:
                        newParameterRow.ValueAsString = p.AsString() ?? string.Empty;
                        newParameterRow.SetValueAsElementIDNull();
                        newParameterRow.SetValueInSystemUnitsNull();

                        break;
                    // Storage types outside the four above store no value at all, only an empty
                    // string.
                    default:
                        newParameterRow.ValueAsString = string.Empty;
                        newParameterRow.SetValueAsElementIDNull();
                        newParameterRow.SetValueInSystemUnitsNull();
                        break;
                }
            }

            return newParameterRow;
        }
        #endregion
    }
}
