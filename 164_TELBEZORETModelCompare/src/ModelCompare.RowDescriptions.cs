/*
 * Builds readable descriptions for rows of a DashboardDS dataset: family, category and category ID
 * for a family type row, or parameter name, storage type and, where present, parameter group for
 * parameter value rows. Each overload follows the element ID keys stored in the given row to
 * parent rows through DataTable.Select filter strings. Every row is read at the version
 * GetRowVersion picks for it. The Select state filter includes Deleted rows, so parents that are
 * marked deleted can still be found. Nothing is stored between calls, and results come back only
 * through out parameters.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using TELBEZO;
using TELBEZO.Licensing;
using TELBEZO.Products;
using TELBEZO.Util;
using TELBEZO.Revit;
using TELBEZO.Revit.FileOpener;
using TELBEZO.Revit.FileReader;
using TELBEZO.Revit.DashboardData;
using TELBEZO.Revit.DashboardDAL;
using TELBEZO.Revit.UserControls;

using Autodesk.Revit;
using Autodesk.Revit.DB;
using DA = Autodesk.Revit.DB.Architecture;

namespace TELBEZO.RET.ModelCompare
{
	partial class ModelCompare
    {
        /// <summary>
        /// Walks from a family type row to its family and then to the family's category, two Select
        /// lookups chained by element ID. For example, if the type row holds family element ID
        /// 1234, the first filter is the ElementID column's name followed by "=1234". The family
        /// row found there supplies the category ID for the second filter. Each lookup takes
        /// element [0], so a missing parent raises IndexOutOfRangeException, and with several
        /// matches the first one wins. Reading with an explicit version is what lets a Deleted row
        /// be read, since a Current read of a deleted DataRow throws. The category ID is an
        /// unboxing cast, so the column must hold an int.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void GetRowDescription(DashboardDS dataSet, DashboardDS.ProjectFamilyTypeRow row, out string familyName, out string categoryName, out int categoryId)
        { if (row == null) { throw new System.ArgumentNullException("e"); } global::System.Data.DataRowVersion rowVersion = GetRowVersion(row); DashboardDS.ProjectFamilyRow family = (DashboardDS.ProjectFamilyRow)dataSet.ProjectFamily.Select(dataSet.ProjectFamily.ElementIDColumn.ColumnName + '=' + ((global::System.Data.DataRow)row)[dataSet.ProjectFamilyType.ProjectFamilyElementIDColumn, rowVersion].ToString(), string.Empty, DataViewRowState.Unchanged | DataViewRowState.Added | DataViewRowState.Deleted | DataViewRowState.ModifiedCurrent)[0]; global::System.Data.DataRowVersion familyVersion = GetRowVersion(family); DashboardDS.CategoryRow category = (DashboardDS.CategoryRow)dataSet.Category.Select(dataSet.Category.IDColumn.ColumnName + '=' + ((global::System.Data.DataRow)family)[dataSet.ProjectFamily.CategoryIDColumn, familyVersion].ToString(), string.Empty, DataViewRowState.Unchanged | DataViewRowState.Added | DataViewRowState.Deleted | DataViewRowState.ModifiedCurrent)[0]; global::System.Data.DataRowVersion categoryVersion = GetRowVersion(category); familyName = (string)((global::System.Data.DataRow)family)[dataSet.ProjectFamily.NameColumn, familyVersion]; categoryName = (string)((global::System.Data.DataRow)category)[dataSet.Category.DisplayNameColumn, categoryVersion]; categoryId = (int)((global::System.Data.DataRow)category)[dataSet.Category.IDColumn, categoryVersion]; }
        /// <summary>
        /// Finds the parameter definition for a family instance parameter value by a compound key.
        /// The key is the definition's element ID and the owning family's element ID, joined with
        /// AND in the Select filter. The same definition element ID can therefore appear under
        /// several families without matching the wrong one. The storage type and parameter group
        /// come from integer columns cast straight to the Revit enums. No check confirms that the
        /// stored number is a defined member. An empty result from Select makes [0] throw.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void GetRowDescription(DashboardDS dataSet, DashboardDS.ProjectFamilyInstanceParameterValueRow row, out string parameterName, out StorageType storageType, out BuiltInParameterGroup parameterGroup)
        { if (row == null) { throw new System.ArgumentNullException("e"); } global::System.Data.DataRowVersion rowVersion = GetRowVersion(row); DashboardDS.ProjectFamilyParameterDefinitionRow definition = (DashboardDS.ProjectFamilyParameterDefinitionRow)dataSet.ProjectFamilyParameterDefinition.Select(dataSet.ProjectFamilyParameterDefinition.ElementIDColumn.ColumnName + '=' + ((global::System.Data.DataRow)row)[dataSet.ProjectFamilyInstanceParameterValue.ProjectFamilyParameterDefinitionElementIDColumn, rowVersion].ToString() + " AND " + dataSet.ProjectFamilyParameterDefinition.ProjectFamilyElementIDColumn.ColumnName + '=' + ((global::System.Data.DataRow)row)[dataSet.ProjectFamilyInstanceParameterValue.ProjectFamilyElementIDColumn, rowVersion].ToString(), string.Empty, DataViewRowState.Unchanged | DataViewRowState.Added | DataViewRowState.Deleted | DataViewRowState.ModifiedCurrent)[0]; global::System.Data.DataRowVersion definitionVersion = GetRowVersion(definition); parameterName = (string)((global::System.Data.DataRow)definition)[dataSet.ProjectFamilyParameterDefinition.NameColumn, definitionVersion]; storageType = (StorageType)((global::System.Data.DataRow)definition)[dataSet.ProjectFamilyParameterDefinition.StorageTypeIDColumn, definitionVersion]; parameterGroup = (BuiltInParameterGroup)((global::System.Data.DataRow)definition)[dataSet.ProjectFamilyParameterDefinition.ParameterGroupIDColumn, definitionVersion]; }
        /// <summary>
        /// Looks up the definition as the instance overload does and also resolves the phase row
        /// through the value row's phase element ID. The name returned combines both as
        /// "definition: phase". For example, a definition named Height in a phase named Existing
        /// gives "Height: Existing". That way each phase's value has its own label. Storage type
        /// and group still come only from the definition, and the phase contributes nothing but its
        /// name. Each of the two lookups throws if it finds no row.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void GetRowDescription(DashboardDS dataSet, DashboardDS.ProjectFamilyInstancePhaseParameterValueRow row, out string parameterName, out StorageType storageType, out BuiltInParameterGroup parameterGroup)
        { if (row == null) { throw new System.ArgumentNullException("e"); } global::System.Data.DataRowVersion rowVersion = GetRowVersion(row); DashboardDS.ProjectFamilyParameterDefinitionRow definition = (DashboardDS.ProjectFamilyParameterDefinitionRow)dataSet.ProjectFamilyParameterDefinition.Select(dataSet.ProjectFamilyParameterDefinition.ElementIDColumn.ColumnName + '=' + ((global::System.Data.DataRow)row)[dataSet.ProjectFamilyInstancePhaseParameterValue.ProjectFamilyParameterDefinitionElementIDColumn, rowVersion].ToString() + " AND " + dataSet.ProjectFamilyParameterDefinition.ProjectFamilyElementIDColumn.ColumnName + '=' + ((global::System.Data.DataRow)row)[dataSet.ProjectFamilyInstancePhaseParameterValue.ProjectFamilyElementIDColumn, rowVersion].ToString(), string.Empty, DataViewRowState.Unchanged | DataViewRowState.Added | DataViewRowState.Deleted | DataViewRowState.ModifiedCurrent)[0]; global::System.Data.DataRowVersion definitionVersion = GetRowVersion(definition); DashboardDS.ProjectPhaseRow phase = (DashboardDS.ProjectPhaseRow)dataSet.ProjectPhase.Select(dataSet.ProjectPhase.ElementIDColumn.ColumnName + '=' + ((global::System.Data.DataRow)row)[dataSet.ProjectFamilyInstancePhaseParameterValue.ProjectPhaseElementIDColumn, rowVersion].ToString(), string.Empty, DataViewRowState.Unchanged | DataViewRowState.Added | DataViewRowState.Deleted | DataViewRowState.ModifiedCurrent)[0]; global::System.Data.DataRowVersion phaseVersion = GetRowVersion(phase); parameterName = string.Format("{0}: {1}", (string)((global::System.Data.DataRow)definition)[dataSet.ProjectFamilyParameterDefinition.NameColumn, definitionVersion], (string)((global::System.Data.DataRow)phase)[dataSet.ProjectPhase.NameColumn, phaseVersion]); storageType = (StorageType)((global::System.Data.DataRow)definition)[dataSet.ProjectFamilyParameterDefinition.StorageTypeIDColumn, definitionVersion]; parameterGroup = (BuiltInParameterGroup)((global::System.Data.DataRow)definition)[dataSet.ProjectFamilyParameterDefinition.ParameterGroupIDColumn, definitionVersion]; }
        /// <summary>
        /// Handles group instance parameter values, where definitions are keyed by definition
        /// element ID plus group type element ID rather than by family. Unlike the family
        /// overloads, it returns no parameter group, only the name and storage type. The same row
        /// state filter and [0] indexing apply, so a missing definition raises
        /// IndexOutOfRangeException. If several rows match, the first one is used.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void GetRowDescription(DashboardDS dataSet, DashboardDS.ProjectGroupInstanceParameterValueRow row, out string parameterName, out StorageType storageType)
        { if (row == null) { throw new System.ArgumentNullException("e"); } global::System.Data.DataRowVersion rowVersion = GetRowVersion(row); DashboardDS.ProjectGroupParameterDefinitionRow definition = (DashboardDS.ProjectGroupParameterDefinitionRow)dataSet.ProjectGroupParameterDefinition.Select(dataSet.ProjectGroupParameterDefinition.ElementIDColumn.ColumnName + '=' + ((global::System.Data.DataRow)row)[dataSet.ProjectGroupInstanceParameterValue.ProjectGroupParameterDefinitionElementIDColumn, rowVersion].ToString() + " AND " + dataSet.ProjectGroupParameterDefinition.ProjectGroupTypeElementIDColumn.ColumnName + '=' + ((global::System.Data.DataRow)row)[dataSet.ProjectGroupInstanceParameterValue.ProjectGroupTypeElementIDColumn, rowVersion].ToString(), string.Empty, DataViewRowState.Unchanged | DataViewRowState.Added | DataViewRowState.Deleted | DataViewRowState.ModifiedCurrent)[0]; global::System.Data.DataRowVersion definitionVersion = GetRowVersion(definition); parameterName = (string)((global::System.Data.DataRow)definition)[dataSet.ProjectGroupParameterDefinition.NameColumn, definitionVersion]; storageType = (StorageType)((global::System.Data.DataRow)definition)[dataSet.ProjectGroupParameterDefinition.StorageTypeIDColumn, definitionVersion]; }
        /// <summary>
        /// Resolves a family type parameter value to its definition using the same definition ID
        /// and family ID key as the instance overload. The family type parameter value table
        /// supplies both IDs. It returns the same three values, read at the definition's own row
        /// version. That version can differ from the value row's version when only one of the two
        /// rows was changed or deleted.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void GetRowDescription(DashboardDS dataSet, DashboardDS.ProjectFamilyTypeParameterValueRow row, out string parameterName, out StorageType storageType, out BuiltInParameterGroup parameterGroup)
        { if (row == null) { throw new System.ArgumentNullException("e"); } global::System.Data.DataRowVersion rowVersion = GetRowVersion(row); DashboardDS.ProjectFamilyParameterDefinitionRow definition = (DashboardDS.ProjectFamilyParameterDefinitionRow)dataSet.ProjectFamilyParameterDefinition.Select(dataSet.ProjectFamilyParameterDefinition.ElementIDColumn.ColumnName + '=' + ((global::System.Data.DataRow)row)[dataSet.ProjectFamilyTypeParameterValue.ProjectFamilyParameterDefinitionElementIDColumn, rowVersion].ToString() + " AND " + dataSet.ProjectFamilyParameterDefinition.ProjectFamilyElementIDColumn.ColumnName + '=' + ((global::System.Data.DataRow)row)[dataSet.ProjectFamilyTypeParameterValue.ProjectFamilyElementIDColumn, rowVersion].ToString(), string.Empty, DataViewRowState.Unchanged | DataViewRowState.Added | DataViewRowState.Deleted | DataViewRowState.ModifiedCurrent)[0]; global::System.Data.DataRowVersion definitionVersion = GetRowVersion(definition); parameterName = (string)((global::System.Data.DataRow)definition)[dataSet.ProjectFamilyParameterDefinition.NameColumn, definitionVersion]; storageType = (StorageType)((global::System.Data.DataRow)definition)[dataSet.ProjectFamilyParameterDefinition.StorageTypeIDColumn, definitionVersion]; parameterGroup = (BuiltInParameterGroup)((global::System.Data.DataRow)definition)[dataSet.ProjectFamilyParameterDefinition.ParameterGroupIDColumn, definitionVersion]; }
    }
}
