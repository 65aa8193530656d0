/*
 * Builds a ComparisonNode tree for one family instance row of a DashboardDS dataset. It uses the
 * DataRow state left by edits to the dataset to decide whether the instance was deleted, added, or
 * is unchanged or modified. CreateComparisonNode fills the node's title, category, type, level and
 * material ids. It then adds child nodes, grouped by parameter group, from the instance's
 * parameter value rows and, for instances that still exist, from its phase parameter value rows.
 * GetInstanceLabel builds the instance and type labels, and StoreBoundingBox copies bounding box
 * values onto the node while parameter rows are visited.
 */
using Autodesk.Revit.DB;

using TELBEZO.Revit.DashboardData;

using SpreadsheetGear;
using SpreadsheetGear.Drawing.Imaging;
using SpreadsheetGear.Windows.Forms;

using System;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace TELBEZO.RET.ModelCompare
{
    /// <summary>
    /// This class is the main -driver- for all comparisons from this addin, to other documents and 
    /// formats.  It is the glue that holds together the comparison sections that see if the 
    /// data is different and creates the objects that show the differences.
    /// </summary>
    partial class ModelCompare
    {
        #region Private Methods

        /// <summary>
        /// Returns a node whose LeftValue, ComparisonResult and RightValue describe the instance
        /// itself, with one child per parameter value placed under a group node for its parameter
        /// group. The instance row's state chooses one of three branches; deleted and added rows
        /// report every parameter as removed or new, while other rows compare each parameter value
        /// by its own state and storage type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] private ComparisonNode CreateComparisonNode(DashboardDS dashboardDS, DashboardDS.ProjectFamilyInstanceRow instanceRow)
        {
            // A null row is rejected at once, before any lookup reads from it.
            if (instanceRow == null) { throw new ArgumentNullException(nameof(instanceRow)); }

            // Every later read of the instance row passes this version, because a deleted DataRow
            // only keeps its original values and reading it without a version throws.
            DataRowVersion dtrv = GetRowVersion(instanceRow);
            ComparisonNode toReturn = new ComparisonNode();
            // Besides the title, this call returns typeLabel, which is used below as the left or
            // right value depending on the branch taken.
            toReturn.Title = GetInstanceLabel(dashboardDS, instanceRow, out string typeLabel);
            // The category id is written straight into the node through the out argument; the
            // three name outputs are only used later when a changed family type needs a label.
            GetCategoryInformation(dashboardDS, instanceRow, out string categoryName, out string categoryNamePlural, out string categoryNameBuiltIn, out toReturn.CategoryId);
            toReturn.FamilyTypeElementId = (int)instanceRow[dashboardDS.ProjectFamilyInstance.ProjectFamilyTypeElementIDColumn, dtrv];
            // The level id column may hold DBNull, in which case LevelElementId keeps its default
            // value.
            if (!(instanceRow[dashboardDS.ProjectFamilyInstance.LevelElementIDColumn, dtrv] is DBNull))
            {
                toReturn.LevelElementId = (int)instanceRow[dashboardDS.ProjectFamilyInstance.LevelElementIDColumn, dtrv];
            }

            // Material ids are gathered only for rows that are not deleted, since the child row
            // lookups below work on the current version of the instance and its type.
            if (instanceRow.RowState != DataRowState.Deleted)
            {
                
                // This value is the fallback id used to recognize material parameters; it is
                // replaced on the next lines when the shared dataset has a row for the material
                // reference spec.
                string materialSpecTypeIdTypeId = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(11082);
                ForgeTypeId materialSpecId = SpecTypeId.Reference.Material;
                // The lookup uses the shared dataset from Common rather than the dashboardDS
                // passed in, so the material spec id comes from there.
                DashboardDS.SpecTypeIdRow specTypeIdRow = Common.GetSharedDashboardDS().SpecTypeId.FindBySpecTypeId(materialSpecId);
                if (specTypeIdRow != null) { materialSpecTypeIdTypeId = specTypeIdRow.TypeId; }

                // Every instance or type parameter value of a material parameter holding a valid
                // element id is added; duplicates are skipped so each id appears once.
                foreach (DashboardDS.ProjectFamilyInstanceParameterValueRow parameterValue in instanceRow.GetProjectFamilyInstanceParameterValueRows().Where(parameterValue => { return parameterValue.HasValue; }))
                {
                    // A value row counts only when its parameter definition's spec type id equals
                    // the material spec id and the stored element id is not the invalid id; a row
                    // with no parent definition yields null and never matches.
                    if (Equals(parameterValue.ProjectFamilyParameterDefinitionRowParent?[dashboardDS.ProjectFamilyParameterDefinition.SpecTypeIdTypeIdColumn], materialSpecTypeIdTypeId) && parameterValue.ValueAsElementID != ElementId.InvalidElementId.IntegerValue)
                    {
                        if (!toReturn.MaterialElementIds.Contains(parameterValue.ValueAsElementID))
                        {
                            toReturn.MaterialElementIds.Add(parameterValue.ValueAsElementID);
                        }
                    }
                }
                // The same scan is repeated on the type's parameter values, so materials set on
                // the family type are listed alongside those set on the instance, still without
                // duplicates.
                foreach (DashboardDS.ProjectFamilyTypeParameterValueRow parameterValue in instanceRow.ProjectFamilyTypeRowParent.GetProjectFamilyTypeParameterValueRows().Where(parameterValue => { return parameterValue.HasValue; }))
                {
                    if (Equals(parameterValue.ProjectFamilyParameterDefinitionRowParent?[dashboardDS.ProjectFamilyParameterDefinition.SpecTypeIdTypeIdColumn], materialSpecTypeIdTypeId) && parameterValue.ValueAsElementID != ElementId.InvalidElementId.IntegerValue)
                    {
                        if (!toReturn.MaterialElementIds.Contains(parameterValue.ValueAsElementID))
                        {
                            toReturn.MaterialElementIds.Add(parameterValue.ValueAsElementID);
                        }
                    }
                }
            }

            // The identifier must be set here, because each Select filter below is built by
            // appending it to the instance element id column name.
            toReturn.Identifier = instanceRow[dashboardDS.ProjectFamilyInstance.ElementIDColumn, dtrv].ToString();

#region Check the instance creation
            // If this is a deleted row
            if (instanceRow.RowState == DataRowState.Deleted)
            {
                // A deleted instance shows its type label on the left and the absent marker on the
                // right.
                toReturn.LeftValue = typeLabel;
                toReturn.ComparisonResult = DeletedResult;
                toReturn.RightValue = AbsentValue;

                // Only deleted parameter value rows of this instance are selected, so every child
                // node here reports a removed value.
                DashboardDS.ProjectFamilyInstanceParameterValueRow[] parameterValueRows = (DashboardDS.ProjectFamilyInstanceParameterValueRow[])dashboardDS.ProjectFamilyInstanceParameterValue.Select(dashboardDS.ProjectFamilyInstanceParameterValue.ProjectFamilyInstanceElementIDColumn.ColumnName + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(10384) + toReturn.Identifier, string.Empty, DataViewRowState.Deleted);
                foreach (DashboardDS.ProjectFamilyInstanceParameterValueRow parameterValueRow in parameterValueRows)
                {
                    // Deleted rows have no current version, so the text value and the definition
                    // id are both read from the original version.
                    string originalValueAsString = Convert.ToString(parameterValueRow[dashboardDS.ProjectFamilyInstanceParameterValue.ValueAsStringColumn, DataRowVersion.Original]);
                    int originalFamilyParameterId = (int)parameterValueRow[dashboardDS.ProjectFamilyInstanceParameterValue.ProjectFamilyParameterDefinitionElementIDColumn, DataRowVersion.Original];
                    // Bounding box values are taken from the same original version, so a deleted
                    // instance still carries its former extents.
                    StoreBoundingBox(dashboardDS, toReturn, parameterValueRow, DataRowVersion.Original);

                    #region Get ParameterValue values
                    BuiltInParameterGroup originalBuiltInParameterGroup;
                    GetCategoryInformation(dashboardDS, parameterValueRow, out string originalName, out StorageType originalStorageType, out originalBuiltInParameterGroup);
                    #endregion Get ParameterValue values

                    ComparisonNode parameterValueGroupComparisonNode = FindOrCreateGroup(toReturn, RevitParameterGroupFunctions.GetParameterGroupTitle(originalBuiltInParameterGroup, dashboardDS));
                    // The child node uses the definition id as its identifier, the old value on
                    // the left and the blank marker on the right.
                    ComparisonNode comparisonNode = new ComparisonNode(originalName, originalFamilyParameterId.ToString(), originalValueAsString, DeletedResult, BlankValue);
                    parameterValueGroupComparisonNode.Nodes.Add(comparisonNode);
                }
            }

            // Otherwise, if row is added...
            else if (instanceRow.RowState == DataRowState.Added)
            {
                // An added instance is the mirror case: absent on the left, its full title on the
                // right.
                toReturn.LeftValue = AbsentValue;
                toReturn.ComparisonResult = AddedResult;
                toReturn.RightValue = toReturn.Title;

                // CurrentRows covers the added parameter value rows of a new instance, and their
                // values are read without a version, which means the current one.
                DashboardDS.ProjectFamilyInstanceParameterValueRow[] parameterValueRows = (DashboardDS.ProjectFamilyInstanceParameterValueRow[])dashboardDS.ProjectFamilyInstanceParameterValue.Select(dashboardDS.ProjectFamilyInstanceParameterValue.ProjectFamilyInstanceElementIDColumn.ColumnName + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(10384) + toReturn.Identifier, string.Empty, DataViewRowState.CurrentRows);
                foreach (DashboardDS.ProjectFamilyInstanceParameterValueRow parameterValueRow in parameterValueRows)
                {
                    string currentValueAsString = Convert.ToString(parameterValueRow[dashboardDS.ProjectFamilyInstanceParameterValue.ValueAsStringColumn]);
                    int currentFamilyParameterId = parameterValueRow.ProjectFamilyParameterDefinitionElementID;
                    StoreBoundingBox(dashboardDS, toReturn, parameterValueRow, DataRowVersion.Current);

                    #region Get ParameterValue values
                    BuiltInParameterGroup currentBuiltInParameterGroup;
                    GetCategoryInformation(dashboardDS, parameterValueRow, out string currentName, out StorageType currentStorageType, out currentBuiltInParameterGroup);
                    #endregion Get ParameterValue values

                    ComparisonNode parameterValueGroupComparisonNode = FindOrCreateGroup(toReturn, RevitParameterGroupFunctions.GetParameterGroupTitle(currentBuiltInParameterGroup, dashboardDS));
                    // New values go on the right side, with the blank marker on the left.
                    ComparisonNode comparisonNode = new ComparisonNode(currentName, currentFamilyParameterId.ToString(), BlankValue, AddedResult, currentValueAsString);
                    parameterValueGroupComparisonNode.Nodes.Add(comparisonNode);
                }
            }

            // Otherwise, if the row is either unchanged or modified...
            else
            {
                #region Find the parameter value

                #region Instances
                // The row state filter takes unchanged, added and deleted rows and the current
                // version of modified rows, so each parameter value of a surviving instance is
                // visited, including ones removed or added since the baseline.
                DashboardDS.ProjectFamilyInstanceParameterValueRow[] instanceValueRows = (DashboardDS.ProjectFamilyInstanceParameterValueRow[])dashboardDS.ProjectFamilyInstanceParameterValue.Select(dashboardDS.ProjectFamilyInstanceParameterValue.ProjectFamilyInstanceElementIDColumn.ColumnName + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(10384) + toReturn.Identifier, string.Empty, DataViewRowState.Unchanged | DataViewRowState.Added | DataViewRowState.Deleted | DataViewRowState.ModifiedCurrent);
                foreach (DashboardDS.ProjectFamilyInstanceParameterValueRow instanceValueRow in instanceValueRows)
                {
                    // Each value row gets its own version, since its state can differ from the
                    // instance row's state.
                    DataRowVersion dtrvInstanceValueRow = GetRowVersion(instanceValueRow);
                    // Bounding box values are read at that row's own version before the row is
                    // classified, so deleted value rows also feed the extents.
                    StoreBoundingBox(dashboardDS, toReturn, instanceValueRow, dtrvInstanceValueRow);

                    BuiltInParameterGroup builtInParameterGroup;
                    GetCategoryInformation(dashboardDS, instanceValueRow, out string name, out StorageType storageType, out builtInParameterGroup);
                    ComparisonNode parameterValueGroupComparisonNode = FindOrCreateGroup(toReturn, RevitParameterGroupFunctions.GetParameterGroupTitle(builtInParameterGroup, dashboardDS));
                    #region Deleted
                    ComparisonNode comparisonNode;
                    string parameterDefintionIdString = instanceValueRow[dashboardDS.ProjectFamilyInstanceParameterValue.ProjectFamilyParameterDefinitionElementIDColumn, dtrvInstanceValueRow].ToString();
                    string valueAsString = Convert.ToString(instanceValueRow[dashboardDS.ProjectFamilyInstanceParameterValue.ValueAsStringColumn, dtrvInstanceValueRow]);
                    // A value row that was itself deleted or added is reported as such, whatever
                    // its storage type.
                    if (instanceValueRow.RowState == DataRowState.Deleted)
                    {
                        comparisonNode = new ComparisonNode(name, parameterDefintionIdString, valueAsString, DeletedResult, BlankValue);
                    }
                    #endregion Deleted
                    #region Added
                    else if (instanceValueRow.RowState == DataRowState.Added)
                    {
                        comparisonNode = new ComparisonNode(name, parameterDefintionIdString, BlankValue, AddedResult, valueAsString);
                    }
                    #endregion Added
                    #region Modified
                    else if (storageType == StorageType.Double || storageType == StorageType.Integer)
                    {
                        comparisonNode = CreateComparisonNode(name, parameterDefintionIdString, instanceValueRow, dashboardDS.ProjectFamilyInstanceParameterValue.ValueInSystemUnitsColumn.ColumnName, dashboardDS.ProjectFamilyInstanceParameterValue.ValueAsStringColumn.ColumnName);
                    }
                    else
                    {
                        // Every other storage type is compared on the display string column alone.
                        comparisonNode = CreateComparisonNode(name, parameterDefintionIdString, instanceValueRow, dashboardDS.ProjectFamilyInstanceParameterValue.ValueAsStringColumn.ColumnName, false);
                    }
                    #endregion Modified

                    parameterValueGroupComparisonNode.Nodes.Add(comparisonNode);
                }
                #endregion Instances

                #region Phases
                // Phase parameter values are collected with the same row state filter and the same
                // deleted, added and compared split as the instance values, but they are not
                // passed to StoreBoundingBox.
                DashboardDS.ProjectFamilyInstancePhaseParameterValueRow[] phaseValueRows = (DashboardDS.ProjectFamilyInstancePhaseParameterValueRow[])dashboardDS.ProjectFamilyInstancePhaseParameterValue.Select(dashboardDS.ProjectFamilyInstancePhaseParameterValue.ProjectFamilyInstanceElementIDColumn.ColumnName + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(10384) + toReturn.Identifier, string.Empty, DataViewRowState.Unchanged | DataViewRowState.Added | DataViewRowState.Deleted | DataViewRowState.ModifiedCurrent);
                foreach (DashboardDS.ProjectFamilyInstancePhaseParameterValueRow phaseValueRow in phaseValueRows)
                {
                    DataRowVersion dtrvphaseValueRow = GetRowVersion(phaseValueRow);

                    #region Get ParameterValue values
                    BuiltInParameterGroup builtInParameterGroup;
                    GetCategoryInformation(dashboardDS, phaseValueRow, out string name, out StorageType storageType, out builtInParameterGroup);
                    #endregion Get ParameterValue values
                    ComparisonNode parameterValueGroupComparisonNode = FindOrCreateGroup(toReturn, RevitParameterGroupFunctions.GetParameterGroupTitle(builtInParameterGroup, dashboardDS));
                    #region Deleted
                    ComparisonNode comparisonNode;
                    string parameterDefintionIdString = phaseValueRow[dashboardDS.ProjectFamilyInstancePhaseParameterValue.ProjectFamilyParameterDefinitionElementIDColumn, dtrvphaseValueRow].ToString();
                    string valueAsString = Convert.ToString(phaseValueRow[dashboardDS.ProjectFamilyInstancePhaseParameterValue.ValueAsStringColumn, dtrvphaseValueRow]);
                    if (phaseValueRow.RowState == DataRowState.Deleted)
                    {
                        comparisonNode = new ComparisonNode(name, parameterDefintionIdString, valueAsString, DeletedResult, BlankValue);
                    }
                    #endregion Deleted
                    #region Added
                    else if (phaseValueRow.RowState == DataRowState.Added)
                    {
                        comparisonNode = new ComparisonNode(name, parameterDefintionIdString, BlankValue, AddedResult, valueAsString);
                    }
                    #endregion Added
                    #region Modified
                    else if (storageType == StorageType.Double || storageType == StorageType.Integer)
                    {
                        comparisonNode = CreateComparisonNode(name, parameterDefintionIdString, phaseValueRow, dashboardDS.ProjectFamilyInstanceParameterValue.ValueInSystemUnitsColumn.ColumnName, dashboardDS.ProjectFamilyInstanceParameterValue.ValueAsStringColumn.ColumnName);
                    }
                    else
                    {
                        comparisonNode = CreateComparisonNode(name, parameterDefintionIdString, phaseValueRow, dashboardDS.ProjectFamilyInstanceParameterValue.ValueAsStringColumn.ColumnName, false);
                    }
                    #endregion Modified
                    parameterValueGroupComparisonNode.Nodes.Add(comparisonNode);
                }
                #endregion Phases

                #endregion Find the parameter value
                #region Get FamilyType row
                // This branch is reached only for unchanged or modified instance rows, which both
                // keep an original version; for an unchanged row the original and current type ids
                // are equal.
                int familyTypeElementIdOld = (int)instanceRow[dashboardDS.ProjectFamilyInstance.ProjectFamilyTypeElementIDColumn.ColumnName, DataRowVersion.Original];
                {
                    int familyTypeElementIdNew = (int)instanceRow[dashboardDS.ProjectFamilyInstance.ProjectFamilyTypeElementIDColumn.ColumnName, DataRowVersion.Current];
                    // When the type id did not change, the node is marked unchanged and shows the
                    // current type label on both sides.
                    if (familyTypeElementIdOld == familyTypeElementIdNew)
                    {
                        toReturn.LeftValue = typeLabel;
                        toReturn.ComparisonResult = UnchangedResult;
                    }
                    else
                    {
                        // The old type row is looked up across all row states, deleted ones
                        // included, so a type removed since the baseline can still supply its
                        // name.
                        DataRow[] familyTypeRows = dashboardDS.ProjectFamilyType.Select(dashboardDS.ProjectFamilyType.ElementIDColumn.ColumnName + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(10384) + familyTypeElementIdOld.ToString(), string.Empty, DataViewRowState.Unchanged | DataViewRowState.Added | DataViewRowState.Deleted | DataViewRowState.ModifiedCurrent);
                        // If no row exists for the old type id, the left side is left empty, and
                        // the node is still marked changed.
                        if (familyTypeRows.Count() > 0)
                        {
                            DashboardDS.ProjectFamilyTypeRow familyTypeRow = (DashboardDS.ProjectFamilyTypeRow)familyTypeRows[0];
                            DataRowVersion dtrvFamilyTypeRow = GetRowVersion(familyTypeRow);

                            // The old type name is read at that row's own version and combined
                            // with the plural category name, in the same way as the labels built
                            // by the string overload of GetInstanceLabel.
                            toReturn.LeftValue = GetInstanceLabel(categoryNamePlural, (string)familyTypeRow[dashboardDS.ProjectFamilyType.NameColumn, dtrvFamilyTypeRow]);
                        }
                        else { toReturn.LeftValue = string.Empty; }
                        toReturn.ComparisonResult = ChangedResult;
                    }
                    // In both outcomes the right side shows the current type label.
                    toReturn.RightValue = typeLabel;
                }
                #endregion Get FamilyType row
            }

#endregion Check the instance creation

            return toReturn;
        }

        /// <summary>
        /// Starts from the category based type label, which is also returned through typeLabel, and
        /// replaces it with a stored parameter value when one is found.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] private string GetInstanceLabel(DashboardDS dashboardDS, DashboardDS.ProjectFamilyInstanceRow instanceRow, out string typeLabel)
        {
            // Only the singular and plural category names are used here; the built in name and the
            // id are discarded.
            GetCategoryInformation(dashboardDS, instanceRow, out string categoryName, out string categoryNamePlural, out string categoryNameBuiltIn, out int categoryId);

            typeLabel = GetInstanceLabel(categoryNamePlural, categoryName);

            string toReturn = typeLabel;

            DataRowVersion dtrv = GetRowVersion(instanceRow);
            // The filter looks for a value row of this instance whose definition id is the fixed
            // value -2147482622, combined with conditions on HasValue and ValueAsString, across
            // all row states.
            DashboardDS.ProjectFamilyInstanceParameterValueRow[] nameRows = (DashboardDS.ProjectFamilyInstanceParameterValueRow[])dashboardDS.ProjectFamilyInstanceParameterValue.Select(dashboardDS.ProjectFamilyInstanceParameterValue.ProjectFamilyInstanceElementIDColumn.ColumnName + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(10384) + instanceRow[dashboardDS.ProjectFamilyInstance.ElementIDColumn, dtrv].ToString() + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(10910) + dashboardDS.ProjectFamilyInstanceParameterValue.ProjectFamilyParameterDefinitionElementIDColumn.ColumnName + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(10384) + (-2147482622).ToString() + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(10910) + dashboardDS.ProjectFamilyInstanceParameterValue.HasValueColumn.ColumnName + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(11138) + dashboardDS.ProjectFamilyInstanceParameterValue.ValueAsStringColumn.ColumnName + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(11166), string.Empty, DataViewRowState.Unchanged | DataViewRowState.Added | DataViewRowState.Deleted | DataViewRowState.ModifiedCurrent);
            // With no matching row the type label is returned as the title; otherwise the first
            // match supplies the title, read at its own row version.
            if (nameRows.Length != 0)
            {
                DashboardDS.ProjectFamilyInstanceParameterValueRow nameRow = nameRows[0];
                DataRowVersion dtrvNameRow = GetRowVersion(nameRow);

                toReturn = (string)nameRow[dashboardDS.ProjectFamilyInstanceParameterValue.ValueAsStringColumn, dtrvNameRow];
            }

            return toReturn;
        }

        /// <summary>
        /// Joins a category name and an instance name with a separator, unless they are equal under
        /// invariant culture ignoring case. For example, ("Doors", "doors") returns "Doors", while
        /// ("Doors", "Single") returns "Doors", then the separator, then "Single".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] private string GetInstanceLabel(string categoryName, string instanceName)
        {
            string toReturn = categoryName;
            if (!string.Equals(categoryName, instanceName, StringComparison.InvariantCultureIgnoreCase))
            {
                toReturn = toReturn + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(11182) + instanceName;
            }
            return toReturn;
        }

        /// <summary>
        /// Copies one coordinate onto the node when the value row's definition id is one of the six
        /// bounding box entries in ProjectFamilyParameterDefinitionElementIDMap. The value comes
        /// from the system units column at the version given by the caller. Rows with any other
        /// definition id leave the node untouched, so the extents are filled one coordinate at a
        /// time as the caller walks the instance's value rows.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] private static void StoreBoundingBox(DashboardDS dashboardDS, ComparisonNode gCN, DashboardDS.ProjectFamilyInstanceParameterValueRow parameterValueRow, DataRowVersion dtrv)
        {
            // The definition id is read at the caller's version too, so the check also works on
            // deleted rows, which only keep their original values.
            int ProjectFamilyParameterDefinitionElementID = (int)parameterValueRow[dashboardDS.ProjectFamilyInstanceParameterValue.ProjectFamilyParameterDefinitionElementIDColumn, dtrv];
            if (ProjectFamilyParameterDefinitionElementID == (int)DashboardDS.ProjectFamilyParameterDefinitionElementIDMap.BoundingBoxMaxX) { gCN.BoundingBoxMaxX = (double)parameterValueRow[dashboardDS.ProjectFamilyInstanceParameterValue.ValueInSystemUnitsColumn, dtrv]; }
            else if (ProjectFamilyParameterDefinitionElementID == (int)DashboardDS.ProjectFamilyParameterDefinitionElementIDMap.BoundingBoxMaxY) { gCN.BoundingBoxMaxY = (double)parameterValueRow[dashboardDS.ProjectFamilyInstanceParameterValue.ValueInSystemUnitsColumn, dtrv]; }
            else if (ProjectFamilyParameterDefinitionElementID == (int)DashboardDS.ProjectFamilyParameterDefinitionElementIDMap.BoundingBoxMaxZ) { gCN.BoundingBoxMaxZ = (double)parameterValueRow[dashboardDS.ProjectFamilyInstanceParameterValue.ValueInSystemUnitsColumn, dtrv]; }
            else if (ProjectFamilyParameterDefinitionElementID == (int)DashboardDS.ProjectFamilyParameterDefinitionElementIDMap.BoundingBoxMinX) { gCN.BoundingBoxMinX = (double)parameterValueRow[dashboardDS.ProjectFamilyInstanceParameterValue.ValueInSystemUnitsColumn, dtrv]; }
            else if (ProjectFamilyParameterDefinitionElementID == (int)DashboardDS.ProjectFamilyParameterDefinitionElementIDMap.BoundingBoxMinY) { gCN.BoundingBoxMinY = (double)parameterValueRow[dashboardDS.ProjectFamilyInstanceParameterValue.ValueInSystemUnitsColumn, dtrv]; }
            else if (ProjectFamilyParameterDefinitionElementID == (int)DashboardDS.ProjectFamilyParameterDefinitionElementIDMap.BoundingBoxMinZ) { gCN.BoundingBoxMinZ = (double)parameterValueRow[dashboardDS.ProjectFamilyInstanceParameterValue.ValueInSystemUnitsColumn, dtrv]; }
        }
#endregion Private Methods
    }
}
