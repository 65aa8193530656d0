/*
 * Refreshes the DashboardDS DataSet's cached typed-table fields and DataRelation fields by looking
 * each one up again in the DataSet's own Tables and Relations collections. Each lookup key is the
 * string that EncodedStrings.StringStore.Get returns for a fixed number. The method first handles
 * all 78 typed-table fields, one block per table, in a fixed order. After those, it handles all
 * 127 relation fields. The initTable flag decides whether each table that was found also gets its
 * own InitVars call. Nothing here adds, removes or changes a table or relation; only the cached
 * fields are reassigned.
 */
namespace TELBEZO.Revit.DashboardData {
    public partial class DashboardDS : global::System.Data.DataSet {

        /// <summary>
        /// Resynchronises every table and relation field with what the Tables and Relations
        /// collections hold at the moment of the call. Passing true also runs InitVars on each
        /// table that was found. Passing false only reassigns the fields. The relation fields are
        /// refreshed either way. DebuggerNonUserCode makes the debugger step over this method.
        /// NoInlining keeps it as its own call frame. Being internal, it can only be called from
        /// inside this assembly.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void InitVars(bool initTable) {
			// The cast is an ordinary explicit cast, not an 'as' cast. If no table matches the
			// key, the indexer yields null, and the field becomes null without error. If the
			// matching table is some other DataTable type, the cast throws InvalidCastException.
			this.tableCategory = ((CategoryDataTable)(this.Tables[global::EncodedStrings.StringStore.Get(494)]));
			// The null test runs only when initTable is true, and it comes before any member is
			// touched. This keeps a missing table from causing a NullReferenceException. For
			// example, with initTable false, this block only stores the field and calls nothing.
			// With initTable true and no matching table, the field is null and the call is
			// skipped.
			if (((initTable == true) && (this.tableCategory != null))) {
				// The table's InitVars runs right after its field is stored. So when it runs,
				// this.tableCategory already points to the table being initialised, not to a value
				// left over from an earlier call.
				this.tableCategory.InitVars();
			}
			// Every block uses its own StringStore number, so each field is looked up under its
			// own key. If two blocks were given the same number, both would receive the same table
			// object. The cast would then throw in whichever block expects a different table type.
			this.tableUnitSymbol = ((UnitSymbolDataTable)(this.Tables[global::EncodedStrings.StringStore.Get(514)]));
			if (((initTable == true) && (this.tableUnitSymbol != null))) {
				this.tableUnitSymbol.InitVars();
			}
			this.tableParameterGroup = ((ParameterGroupDataTable)(this.Tables[global::EncodedStrings.StringStore.Get(538)]));
			if (((initTable == true) && (this.tableParameterGroup != null))) {
				this.tableParameterGroup.InitVars();
			}
			this.tableParameterType = ((ParameterTypeDataTable)(this.Tables[global::EncodedStrings.StringStore.Get(570)]));
			if (((initTable == true) && (this.tableParameterType != null))) {
				this.tableParameterType.InitVars();
			}
			// A missing table does not end the method. In that case tableProjectFamily becomes
			// null, its InitVars is skipped, and control moves on to the next block as usual.
			// Later tables and relations are still refreshed.
			this.tableProjectFamily = ((ProjectFamilyDataTable)(this.Tables[global::EncodedStrings.StringStore.Get(600)]));
			if (((initTable == true) && (this.tableProjectFamily != null))) {
				this.tableProjectFamily.InitVars();
			}
			// Because the blocks run in sequence, fields further down have not been refreshed yet
			// when an earlier table's InitVars runs. For example, when tableCategory.InitVars
			// runs, tableCategoryBuiltInParameter still holds whatever was stored before this
			// call. Moving a block changes only this timing. It does not change which table a
			// field receives, because no lookup reads another field.
			this.tableProjectFamilyInstance = ((ProjectFamilyInstanceDataTable)(this.Tables[global::EncodedStrings.StringStore.Get(630)]));
			if (((initTable == true) && (this.tableProjectFamilyInstance != null))) {
				this.tableProjectFamilyInstance.InitVars();
			}
			this.tableProjectFamilyInstanceParameterValue = ((ProjectFamilyInstanceParameterValueDataTable)(this.Tables[global::EncodedStrings.StringStore.Get(676)]));
			if (((initTable == true) && (this.tableProjectFamilyInstanceParameterValue != null))) {
				this.tableProjectFamilyInstanceParameterValue.InitVars();
			}
			this.tableProjectFamilyParameterDefinition = ((ProjectFamilyParameterDefinitionDataTable)(this.Tables[global::EncodedStrings.StringStore.Get(750)]));
			if (((initTable == true) && (this.tableProjectFamilyParameterDefinition != null))) {
				this.tableProjectFamilyParameterDefinition.InitVars();
			}
			this.tableProjectFamilyParameterValue = ((ProjectFamilyParameterValueDataTable)(this.Tables[global::EncodedStrings.StringStore.Get(818)]));
			if (((initTable == true) && (this.tableProjectFamilyParameterValue != null))) {
				this.tableProjectFamilyParameterValue.InitVars();
			}
			// The lookup passes only a name, with no namespace argument. So a table is found only
			// through the Tables indexer's name-only matching.
			this.tableProjectFamilyType = ((ProjectFamilyTypeDataTable)(this.Tables[global::EncodedStrings.StringStore.Get(876)]));
			if (((initTable == true) && (this.tableProjectFamilyType != null))) {
				this.tableProjectFamilyType.InitVars();
			}
			this.tableProjectFamilyTypeParameterValue = ((ProjectFamilyTypeParameterValueDataTable)(this.Tables[global::EncodedStrings.StringStore.Get(914)]));
			if (((initTable == true) && (this.tableProjectFamilyTypeParameterValue != null))) {
				this.tableProjectFamilyTypeParameterValue.InitVars();
			}
			// If a cast throws partway through, the fields handled so far keep their new values,
			// and their tables' InitVars calls have already run. All later table fields and all
			// relation fields keep their old values. A retry must therefore start again from the
			// top, not resume.
			this.tableProjectFile = ((ProjectFileDataTable)(this.Tables[global::EncodedStrings.StringStore.Get(980)]));
			if (((initTable == true) && (this.tableProjectFile != null))) {
				this.tableProjectFile.InitVars();
			}
			this.tableProjectFileSnapshot = ((ProjectFileSnapshotDataTable)(this.Tables[global::EncodedStrings.StringStore.Get(1006)]));
			if (((initTable == true) && (this.tableProjectFileSnapshot != null))) {
				this.tableProjectFileSnapshot.InitVars();
			}
			this.tableProjectGroupInstance = ((ProjectGroupInstanceDataTable)(this.Tables[global::EncodedStrings.StringStore.Get(1048)]));
			if (((initTable == true) && (this.tableProjectGroupInstance != null))) {
				this.tableProjectGroupInstance.InitVars();
			}
			this.tableProjectGroupInstanceFamilyInstance = ((ProjectGroupInstanceFamilyInstanceDataTable)(this.Tables[global::EncodedStrings.StringStore.Get(1092)]));
			if (((initTable == true) && (this.tableProjectGroupInstanceFamilyInstance != null))) {
				this.tableProjectGroupInstanceFamilyInstance.InitVars();
			}
			this.tableProjectGroupInstanceParameterValue = ((ProjectGroupInstanceParameterValueDataTable)(this.Tables[global::EncodedStrings.StringStore.Get(1164)]));
			if (((initTable == true) && (this.tableProjectGroupInstanceParameterValue != null))) {
				this.tableProjectGroupInstanceParameterValue.InitVars();
			}
			this.tableProjectGroupParameterDefinition = ((ProjectGroupParameterDefinitionDataTable)(this.Tables[global::EncodedStrings.StringStore.Get(1236)]));
			if (((initTable == true) && (this.tableProjectGroupParameterDefinition != null))) {
				this.tableProjectGroupParameterDefinition.InitVars();
			}
			this.tableProjectGroupType = ((ProjectGroupTypeDataTable)(this.Tables[global::EncodedStrings.StringStore.Get(1302)]));
			if (((initTable == true) && (this.tableProjectGroupType != null))) {
				this.tableProjectGroupType.InitVars();
			}
			// Nothing in this method adds to Tables or Relations. Calling it on a DataSet with no
			// tables leaves all 78 table fields and all 127 relation fields null, and it returns
			// normally without calling any table's InitVars.
			this.tableProjectInfoParameter = ((ProjectInfoParameterDataTable)(this.Tables[global::EncodedStrings.StringStore.Get(1338)]));
			if (((initTable == true) && (this.tableProjectInfoParameter != null))) {
				this.tableProjectInfoParameter.InitVars();
			}
			this.tableProjectKeyScheduleFieldValue = ((ProjectKeyScheduleFieldValueDataTable)(this.Tables[global::EncodedStrings.StringStore.Get(1382)]));
			if (((initTable == true) && (this.tableProjectKeyScheduleFieldValue != null))) {
				this.tableProjectKeyScheduleFieldValue.InitVars();
			}
			this.tableProjectParameter = ((ProjectParameterDataTable)(this.Tables[global::EncodedStrings.StringStore.Get(1442)]));
			if (((initTable == true) && (this.tableProjectParameter != null))) {
				this.tableProjectParameter.InitVars();
			}
			this.tableProjectParameterCategory = ((ProjectParameterCategoryDataTable)(this.Tables[global::EncodedStrings.StringStore.Get(1478)]));
			if (((initTable == true) && (this.tableProjectParameterCategory != null))) {
				this.tableProjectParameterCategory.InitVars();
			}
			this.tableProjectPhase = ((ProjectPhaseDataTable)(this.Tables[global::EncodedStrings.StringStore.Get(1530)]));
			if (((initTable == true) && (this.tableProjectPhase != null))) {
				this.tableProjectPhase.InitVars();
			}
			this.tableProjectScheduleDefinition = ((ProjectScheduleDefinitionDataTable)(this.Tables[global::EncodedStrings.StringStore.Get(1558)]));
			if (((initTable == true) && (this.tableProjectScheduleDefinition != null))) {
				this.tableProjectScheduleDefinition.InitVars();
			}
			this.tableProjectScheduleField = ((ProjectScheduleFieldDataTable)(this.Tables[global::EncodedStrings.StringStore.Get(1612)]));
			if (((initTable == true) && (this.tableProjectScheduleField != null))) {
				this.tableProjectScheduleField.InitVars();
			}
			this.tableProjectScheduleFilter = ((ProjectScheduleFilterDataTable)(this.Tables[global::EncodedStrings.StringStore.Get(1656)]));
			if (((initTable == true) && (this.tableProjectScheduleFilter != null))) {
				this.tableProjectScheduleFilter.InitVars();
			}
			this.tableProjectScheduleGroup = ((ProjectScheduleGroupDataTable)(this.Tables[global::EncodedStrings.StringStore.Get(1702)]));
			if (((initTable == true) && (this.tableProjectScheduleGroup != null))) {
				this.tableProjectScheduleGroup.InitVars();
			}
			this.tableProjectSubCategory = ((ProjectSubCategoryDataTable)(this.Tables[global::EncodedStrings.StringStore.Get(1746)]));
			if (((initTable == true) && (this.tableProjectSubCategory != null))) {
				this.tableProjectSubCategory.InitVars();
			}
			// The field is reassigned on every call, even when the table is unchanged. If a table
			// has been removed from Tables since the last call, its field goes back to null here.
			// If it has been replaced, the field now points to the replacement.
			this.tableStorageType = ((StorageTypeDataTable)(this.Tables[global::EncodedStrings.StringStore.Get(1786)]));
			if (((initTable == true) && (this.tableStorageType != null))) {
				this.tableStorageType.InitVars();
			}
			this.tableCustomer = ((CustomerDataTable)(this.Tables[global::EncodedStrings.StringStore.Get(1812)]));
			if (((initTable == true) && (this.tableCustomer != null))) {
				this.tableCustomer.InitVars();
			}
			this.tableSchemaData = ((SchemaDataDataTable)(this.Tables[global::EncodedStrings.StringStore.Get(1832)]));
			if (((initTable == true) && (this.tableSchemaData != null))) {
				this.tableSchemaData.InitVars();
			}
			this.tableUnitType = ((UnitTypeDataTable)(this.Tables[global::EncodedStrings.StringStore.Get(1856)]));
			if (((initTable == true) && (this.tableUnitType != null))) {
				this.tableUnitType.InitVars();
			}
			this.tableUnitTypeDisplayUnitType = ((UnitTypeDisplayUnitTypeDataTable)(this.Tables[global::EncodedStrings.StringStore.Get(1876)]));
			if (((initTable == true) && (this.tableUnitTypeDisplayUnitType != null))) {
				this.tableUnitTypeDisplayUnitType.InitVars();
			}
			this.tableDisplayUnitType = ((DisplayUnitTypeDataTable)(this.Tables[global::EncodedStrings.StringStore.Get(1926)]));
			if (((initTable == true) && (this.tableDisplayUnitType != null))) {
				this.tableDisplayUnitType.InitVars();
			}
			this.tableDisplayUnitTypeUnitSymbol = ((DisplayUnitTypeUnitSymbolDataTable)(this.Tables[global::EncodedStrings.StringStore.Get(1960)]));
			if (((initTable == true) && (this.tableDisplayUnitTypeUnitSymbol != null))) {
				this.tableDisplayUnitTypeUnitSymbol.InitVars();
			}
			// initTable is only read and never changed inside the method. So its value applies the
			// same way to every block: with true, each table that is present gets InitVars, and
			// with false, none does.
			this.tableProjectFamilyInstancePhaseParameterValue = ((ProjectFamilyInstancePhaseParameterValueDataTable)(this.Tables[global::EncodedStrings.StringStore.Get(2014)]));
			if (((initTable == true) && (this.tableProjectFamilyInstancePhaseParameterValue != null))) {
				this.tableProjectFamilyInstancePhaseParameterValue.InitVars();
			}
			this.tableParameterTypeDiscipline = ((ParameterTypeDisciplineDataTable)(this.Tables[global::EncodedStrings.StringStore.Get(2098)]));
			if (((initTable == true) && (this.tableParameterTypeDiscipline != null))) {
				this.tableParameterTypeDiscipline.InitVars();
			}
			this.tableCategoryBuiltInParameter = ((CategoryBuiltInParameterDataTable)(this.Tables[global::EncodedStrings.StringStore.Get(2148)]));
			if (((initTable == true) && (this.tableCategoryBuiltInParameter != null))) {
				this.tableCategoryBuiltInParameter.InitVars();
			}
			this.tableWorksetKind = ((WorksetKindDataTable)(this.Tables[global::EncodedStrings.StringStore.Get(2200)]));
			if (((initTable == true) && (this.tableWorksetKind != null))) {
				this.tableWorksetKind.InitVars();
			}
			this.tableProjectWorkset = ((ProjectWorksetDataTable)(this.Tables[global::EncodedStrings.StringStore.Get(2226)]));
			if (((initTable == true) && (this.tableProjectWorkset != null))) {
				this.tableProjectWorkset.InitVars();
			}
			this.tableProjectLinePattern = ((ProjectLinePatternDataTable)(this.Tables[global::EncodedStrings.StringStore.Get(2258)]));
			if (((initTable == true) && (this.tableProjectLinePattern != null))) {
				this.tableProjectLinePattern.InitVars();
			}
			this.tableProjectLinePatternSegment = ((ProjectLinePatternSegmentDataTable)(this.Tables[global::EncodedStrings.StringStore.Get(2298)]));
			if (((initTable == true) && (this.tableProjectLinePatternSegment != null))) {
				this.tableProjectLinePatternSegment.InitVars();
			}
			this.tableProjectLineStyle = ((ProjectLineStyleDataTable)(this.Tables[global::EncodedStrings.StringStore.Get(2352)]));
			if (((initTable == true) && (this.tableProjectLineStyle != null))) {
				this.tableProjectLineStyle.InitVars();
			}
			// The pattern here matches the earlier blocks. The key's number selects the table, the
			// cast fixes its type, and the guarded InitVars call depends on both the flag and the
			// table being present.
			this.tableBuiltInParameter = ((BuiltInParameterDataTable)(this.Tables[global::EncodedStrings.StringStore.Get(2388)]));
			if (((initTable == true) && (this.tableBuiltInParameter != null))) {
				this.tableBuiltInParameter.InitVars();
			}
			this.tableParameterGroupBuiltInParameter = ((ParameterGroupBuiltInParameterDataTable)(this.Tables[global::EncodedStrings.StringStore.Get(2424)]));
			if (((initTable == true) && (this.tableParameterGroupBuiltInParameter != null))) {
				this.tableParameterGroupBuiltInParameter.InitVars();
			}
			this.tableDefaultParameterGroupParameterType = ((DefaultParameterGroupParameterTypeDataTable)(this.Tables[global::EncodedStrings.StringStore.Get(2488)]));
			if (((initTable == true) && (this.tableDefaultParameterGroupParameterType != null))) {
				this.tableDefaultParameterGroupParameterType.InitVars();
			}
			this.tableCategoryDiscipline = ((CategoryDisciplineDataTable)(this.Tables[global::EncodedStrings.StringStore.Get(2560)]));
			if (((initTable == true) && (this.tableCategoryDiscipline != null))) {
				this.tableCategoryDiscipline.InitVars();
			}
			this.tableCategoryDisciplineCategory = ((CategoryDisciplineCategoryDataTable)(this.Tables[global::EncodedStrings.StringStore.Get(2600)]));
			if (((initTable == true) && (this.tableCategoryDisciplineCategory != null))) {
				this.tableCategoryDisciplineCategory.InitVars();
			}
			this.tableProjectLevel = ((ProjectLevelDataTable)(this.Tables[global::EncodedStrings.StringStore.Get(2656)]));
			if (((initTable == true) && (this.tableProjectLevel != null))) {
				this.tableProjectLevel.InitVars();
			}
			this.tableProjectView = ((ProjectViewDataTable)(this.Tables[global::EncodedStrings.StringStore.Get(2684)]));
			if (((initTable == true) && (this.tableProjectView != null))) {
				this.tableProjectView.InitVars();
			}
			this.tableViewDetailLevel = ((ViewDetailLevelDataTable)(this.Tables[global::EncodedStrings.StringStore.Get(2710)]));
			if (((initTable == true) && (this.tableViewDetailLevel != null))) {
				this.tableViewDetailLevel.InitVars();
			}
			this.tableViewDiscipline = ((ViewDisciplineDataTable)(this.Tables[global::EncodedStrings.StringStore.Get(2744)]));
			if (((initTable == true) && (this.tableViewDiscipline != null))) {
				this.tableViewDiscipline.InitVars();
			}
			this.tableDisplayStyle = ((DisplayStyleDataTable)(this.Tables[global::EncodedStrings.StringStore.Get(2776)]));
			if (((initTable == true) && (this.tableDisplayStyle != null))) {
				this.tableDisplayStyle.InitVars();
			}
			this.tableViewType = ((ViewTypeDataTable)(this.Tables[global::EncodedStrings.StringStore.Get(2804)]));
			if (((initTable == true) && (this.tableViewType != null))) {
				this.tableViewType.InitVars();
			}
			// tableProject is filled in this late in the sequence. So during InitVars of any table
			// handled above, tableProject still holds its value from before this call.
			this.tableProject = ((ProjectDataTable)(this.Tables[global::EncodedStrings.StringStore.Get(2824)]));
			if (((initTable == true) && (this.tableProject != null))) {
				this.tableProject.InitVars();
			}
			this.tableProjectMilestone = ((ProjectMilestoneDataTable)(this.Tables[global::EncodedStrings.StringStore.Get(2842)]));
			if (((initTable == true) && (this.tableProjectMilestone != null))) {
				this.tableProjectMilestone.InitVars();
			}
			this.tableWarningSeverity = ((WarningSeverityDataTable)(this.Tables[global::EncodedStrings.StringStore.Get(2878)]));
			if (((initTable == true) && (this.tableWarningSeverity != null))) {
				this.tableWarningSeverity.InitVars();
			}
			this.tableProjectWarning = ((ProjectWarningDataTable)(this.Tables[global::EncodedStrings.StringStore.Get(2912)]));
			if (((initTable == true) && (this.tableProjectWarning != null))) {
				this.tableProjectWarning.InitVars();
			}
			this.tableProjectImportAndLink = ((ProjectImportAndLinkDataTable)(this.Tables[global::EncodedStrings.StringStore.Get(2944)]));
			if (((initTable == true) && (this.tableProjectImportAndLink != null))) {
				this.tableProjectImportAndLink.InitVars();
			}
			this.tableProjectExternalFileReference = ((ProjectExternalFileReferenceDataTable)(this.Tables[global::EncodedStrings.StringStore.Get(2988)]));
			if (((initTable == true) && (this.tableProjectExternalFileReference != null))) {
				this.tableProjectExternalFileReference.InitVars();
			}
			this.tableAttachmentType = ((AttachmentTypeDataTable)(this.Tables[global::EncodedStrings.StringStore.Get(3048)]));
			if (((initTable == true) && (this.tableAttachmentType != null))) {
				this.tableAttachmentType.InitVars();
			}
			this.tablePathType = ((PathTypeDataTable)(this.Tables[global::EncodedStrings.StringStore.Get(3080)]));
			if (((initTable == true) && (this.tablePathType != null))) {
				this.tablePathType.InitVars();
			}
			this.tableLinkedFileStatus = ((LinkedFileStatusDataTable)(this.Tables[global::EncodedStrings.StringStore.Get(3100)]));
			if (((initTable == true) && (this.tableLinkedFileStatus != null))) {
				this.tableLinkedFileStatus.InitVars();
			}
			this.tableExternalFileReferenceType = ((ExternalFileReferenceTypeDataTable)(this.Tables[global::EncodedStrings.StringStore.Get(3136)]));
			if (((initTable == true) && (this.tableExternalFileReferenceType != null))) {
				this.tableExternalFileReferenceType.InitVars();
			}
			this.tableModelUpdatesStatus = ((ModelUpdatesStatusDataTable)(this.Tables[global::EncodedStrings.StringStore.Get(3190)]));
			if (((initTable == true) && (this.tableModelUpdatesStatus != null))) {
				this.tableModelUpdatesStatus.InitVars();
			}
			// Each block reads only this.Tables and writes only its own field. A block never looks
			// at the result of another block, so the outcome for one field does not depend on
			// whether any other table was found.
			this.tableProjectUnusedItem = ((ProjectUnusedItemDataTable)(this.Tables[global::EncodedStrings.StringStore.Get(3230)]));
			if (((initTable == true) && (this.tableProjectUnusedItem != null))) {
				this.tableProjectUnusedItem.InitVars();
			}
			this.tableProjectFamilyTypeConstructionLayer = ((ProjectFamilyTypeConstructionLayerDataTable)(this.Tables[global::EncodedStrings.StringStore.Get(3268)]));
			if (((initTable == true) && (this.tableProjectFamilyTypeConstructionLayer != null))) {
				this.tableProjectFamilyTypeConstructionLayer.InitVars();
			}
			this.tableProjectFamilyInstanceDimensionSegment = ((ProjectFamilyInstanceDimensionSegmentDataTable)(this.Tables[global::EncodedStrings.StringStore.Get(3340)]));
			if (((initTable == true) && (this.tableProjectFamilyInstanceDimensionSegment != null))) {
				this.tableProjectFamilyInstanceDimensionSegment.InitVars();
			}
			this.tableSpecTypeId = ((SpecTypeIdDataTable)(this.Tables[global::EncodedStrings.StringStore.Get(3418)]));
			if (((initTable == true) && (this.tableSpecTypeId != null))) {
				this.tableSpecTypeId.InitVars();
			}
			this.tableSpecTypeIdUnitTypeId = ((SpecTypeIdUnitTypeIdDataTable)(this.Tables[global::EncodedStrings.StringStore.Get(3442)]));
			if (((initTable == true) && (this.tableSpecTypeIdUnitTypeId != null))) {
				this.tableSpecTypeIdUnitTypeId.InitVars();
			}
			this.tableUnitTypeId = ((UnitTypeIdDataTable)(this.Tables[global::EncodedStrings.StringStore.Get(3486)]));
			if (((initTable == true) && (this.tableUnitTypeId != null))) {
				this.tableUnitTypeId.InitVars();
			}
			this.tableUnitTypeIdSymbolTypeId = ((UnitTypeIdSymbolTypeIdDataTable)(this.Tables[global::EncodedStrings.StringStore.Get(3510)]));
			if (((initTable == true) && (this.tableUnitTypeIdSymbolTypeId != null))) {
				this.tableUnitTypeIdSymbolTypeId.InitVars();
			}
			this.tableSymbolTypeId = ((SymbolTypeIdDataTable)(this.Tables[global::EncodedStrings.StringStore.Get(3558)]));
			if (((initTable == true) && (this.tableSymbolTypeId != null))) {
				this.tableSymbolTypeId.InitVars();
			}
			this.tableGroupTypeId = ((GroupTypeIdDataTable)(this.Tables[global::EncodedStrings.StringStore.Get(3586)]));
			if (((initTable == true) && (this.tableGroupTypeId != null))) {
				this.tableGroupTypeId.InitVars();
			}
			this.tableDefaultGroupTypeIdSpecTypeId = ((DefaultGroupTypeIdSpecTypeIdDataTable)(this.Tables[global::EncodedStrings.StringStore.Get(3612)]));
			if (((initTable == true) && (this.tableDefaultGroupTypeIdSpecTypeId != null))) {
				this.tableDefaultGroupTypeIdSpecTypeId.InitVars();
			}
			this.tableParameterTypeId = ((ParameterTypeIdDataTable)(this.Tables[global::EncodedStrings.StringStore.Get(3672)]));
			if (((initTable == true) && (this.tableParameterTypeId != null))) {
				this.tableParameterTypeId.InitVars();
			}
			this.tableGroupTypeIdParameterTypeId = ((GroupTypeIdParameterTypeIdDataTable)(this.Tables[global::EncodedStrings.StringStore.Get(3706)]));
			if (((initTable == true) && (this.tableGroupTypeIdParameterTypeId != null))) {
				this.tableGroupTypeIdParameterTypeId.InitVars();
			}
			// This is the last table block. After it, all 78 table fields reflect the current
			// Tables collection before any relation is looked up.
			this.tableCategoryParameterTypeId = ((CategoryParameterTypeIdDataTable)(this.Tables[global::EncodedStrings.StringStore.Get(3762)]));
			if (((initTable == true) && (this.tableCategoryParameterTypeId != null))) {
				this.tableCategoryParameterTypeId.InitVars();
			}
			// Relations are always looked up, whatever initTable is, and they are not
			// null-checked. Nothing is called on them, so the Relations indexer's null for a
			// missing name is simply stored in the field.
			this.UnitSymbolCategoryRelation = this.Relations[global::EncodedStrings.StringStore.Get(3812)];
			// A relation field holds the DataRelation object from the collection itself. That
			// relation's parent and child tables are the ones the relation refers to, not the
			// table fields above. If a table was swapped without rebuilding its relation, the two
			// can disagree.
			this.ProjectParameterParameterTypeRelation = this.Relations[global::EncodedStrings.StringStore.Get(3896)];
			this.ParameterTypeParameterTypeIdRelation = this.Relations[global::EncodedStrings.StringStore.Get(3972)];
			this.ParameterGroupParameterGroupRelation = this.Relations[global::EncodedStrings.StringStore.Get(4026)];
			this.DefaultParameterGroupReferenceParameterType = this.Relations[global::EncodedStrings.StringStore.Get(4108)];
			this.ParameterTypeDisciplineDisciplineRelation = this.Relations[global::EncodedStrings.StringStore.Get(4196)];
			this.ProjectFamilyInstanceParameterValueDataTableRelation = this.Relations[global::EncodedStrings.StringStore.Get(4320)];
			this.ProjectFamilyParameterValueDataTableRelation = this.Relations[global::EncodedStrings.StringStore.Get(4466)];
			this.ProjectFamilyTypeParameterValueDataTableRelation = this.Relations[global::EncodedStrings.StringStore.Get(4568)];
			this.ProjectGroupInstanceParameterValueDataTableRelation = this.Relations[global::EncodedStrings.StringStore.Get(4660)];
			this.ProjectInfoParameterDataTableRelation = this.Relations[global::EncodedStrings.StringStore.Get(4758)];
			this.ProjectFamilyInstancePhaseParameterValueDataTableRelation = this.Relations[global::EncodedStrings.StringStore.Get(4860)];
			this.ProjectWorksetWorksetKindRelation = this.Relations[global::EncodedStrings.StringStore.Get(4964)];
			this.ProjectLinePatternProjectLinePatternSegmentRelation = this.Relations[global::EncodedStrings.StringStore.Get(5066)];
			this.ParameterGroupBuiltInParameterBuiltInParameterRelation = this.Relations[global::EncodedStrings.StringStore.Get(5162)];
			this.DefaultParameterGroupParameterTypeParameterGroupRelation = this.Relations[global::EncodedStrings.StringStore.Get(5260)];
			// Like the table keys, each relation key comes from its own StringStore number. A
			// relation is found only when a relation in Relations has the matching name.
			this.UnitSymbolTypeDataTableRelation = this.Relations[global::EncodedStrings.StringStore.Get(5346)];
			this.ProjectParameterCategoryProjectParameterRelation = this.Relations[global::EncodedStrings.StringStore.Get(5478)];
			this.TabularDataDataTableRelation = this.Relations[global::EncodedStrings.StringStore.Get(5570)];
			this.ScheduleFilterDataTableRelation = this.Relations[global::EncodedStrings.StringStore.Get(5642)];
			this.ProjectParameterCategoryReferenceCategory = this.Relations[global::EncodedStrings.StringStore.Get(5736)];
			this.ProjectParameterParameterGroupRelation = this.Relations[global::EncodedStrings.StringStore.Get(5874)];
			this.ProjectSubCategoryReferenceCategory = this.Relations[global::EncodedStrings.StringStore.Get(5982)];
			this.ProjectFamilyInstanceTypeReference = this.Relations[global::EncodedStrings.StringStore.Get(6030)];
			this.ProjectFamilyInstanceProjectFileReference = this.Relations[global::EncodedStrings.StringStore.Get(6102)];
			this.ProjectFamilyInstanceProjectFileSnapshotReference = this.Relations[global::EncodedStrings.StringStore.Get(6186)];
			this.ProjectFamilyTypeProjectFileReference = this.Relations[global::EncodedStrings.StringStore.Get(6306)];
			this.ProjectFamilyTypeProjectFileSnapshotReference = this.Relations[global::EncodedStrings.StringStore.Get(6406)];
			this.ProjectGroupTypeProjectFileReference = this.Relations[global::EncodedStrings.StringStore.Get(6548)];
			this.ProjectGroupTypeProjectFileSnapshotReference = this.Relations[global::EncodedStrings.StringStore.Get(6668)];
			this.ProjectViewDisciplineViewDisciplineView = this.Relations[global::EncodedStrings.StringStore.Get(6764)];
			this.ProjectViewViewTypeView = this.Relations[global::EncodedStrings.StringStore.Get(6870)];
			this.ProjectViewViewDetailLevelView = this.Relations[global::EncodedStrings.StringStore.Get(6970)];
			this.ProjectViewDisplayStyleView = this.Relations[global::EncodedStrings.StringStore.Get(7072)];
			this.ProjectUnusedItemProjectViewReference = this.Relations[global::EncodedStrings.StringStore.Get(7160)];
			this.ProjectUnusedItemToViewRelation = this.Relations[global::EncodedStrings.StringStore.Get(7256)];
			// The order of the relation assignments does not matter. None reads another relation
			// field or any table field, and each is a plain reference store with no side effects.
			this.ProjectLevelReferenceProjectView = this.Relations[global::EncodedStrings.StringStore.Get(7338)];
			this.ProjectWarningProjectInfoReference = this.Relations[global::EncodedStrings.StringStore.Get(7428)];
			this.ProjectWarningWarningSeverityReference = this.Relations[global::EncodedStrings.StringStore.Get(7500)];
			this.ProjectImportAndLinkToProjectReference = this.Relations[global::EncodedStrings.StringStore.Get(7574)];
			this.ProjectImportAndLinkToProjectViewReference = this.Relations[global::EncodedStrings.StringStore.Get(7652)];
			this.ProjectImportAndLinkProjectExternalFileReferenceRelation = this.Relations[global::EncodedStrings.StringStore.Get(7732)];
			this.ProjectImportAndLinkProjectLinkReference = this.Relations[global::EncodedStrings.StringStore.Get(7804)];
			this.AttachmentTypeProjectImportAndLinkReference = this.Relations[global::EncodedStrings.StringStore.Get(7878)];
			this.PathTypeProjectImportAndLinkReference = this.Relations[global::EncodedStrings.StringStore.Get(7966)];
			this.ProjectExternalFileReferenceExternalFileReferenceType = this.Relations[global::EncodedStrings.StringStore.Get(8074)];
			this.ProjectExternalFileReferenceLinkStatusReference = this.Relations[global::EncodedStrings.StringStore.Get(8144)];
			this.ProjectExternalFileReferenceModelUpdatesStatusReference = this.Relations[global::EncodedStrings.StringStore.Get(8216)];
			this.ProjectExternalFileReferenceToProjectFileRelation = this.Relations[global::EncodedStrings.StringStore.Get(8298)];
			this.ProjectFamilyTypeConstructionLayerFunctionRelation = this.Relations[global::EncodedStrings.StringStore.Get(8362)];
			this.ProjectFamilyTypeConstructionLayerMaterialRelation = this.Relations[global::EncodedStrings.StringStore.Get(8428)];
			this.ProjectFamilyInstanceToFamilyTypeRelation = this.Relations[global::EncodedStrings.StringStore.Get(8520)];
			this.ProjectFamilyInstanceDimensionSegmentDimensionTypeRelation = this.Relations[global::EncodedStrings.StringStore.Get(8596)];
			this.ProjectFamilyInstanceDimensionSegmentValueStringRelation = this.Relations[global::EncodedStrings.StringStore.Get(8670)];
			// A relation that has been removed from Relations since the last call leaves its field
			// null from here on. Later code that reads this field has to handle null in that case.
			this.UnitTypeIdSpecTypeIdUnitTypeIdRelation = this.Relations[global::EncodedStrings.StringStore.Get(8770)];
			this.DefaultUnitTypeIdUnitTypeIdRelation = this.Relations[global::EncodedStrings.StringStore.Get(8844)];
			this.SymbolTypeIdUnitTypeIdSymbolTypeIdRelation = this.Relations[global::EncodedStrings.StringStore.Get(8922)];
			this.DefaultSymbolTypeIdUnitTypeIdSymbolTypeIdRelation = this.Relations[global::EncodedStrings.StringStore.Get(9024)];
			this.DefaultGroupTypeIdSpecTypeIdGroupTypeIdRelation = this.Relations[global::EncodedStrings.StringStore.Get(9096)];
			this.ParameterTypeIdParameterTypeParameterTypeIdRelation = this.Relations[global::EncodedStrings.StringStore.Get(9200)];
			this.ParameterTypeIdDisciplineIdSpecTypeIdRelation = this.Relations[global::EncodedStrings.StringStore.Get(9302)];
			this.ParameterTypeIdUnitTypeIdSpecTypeIdRelation = this.Relations[global::EncodedStrings.StringStore.Get(9388)];
			this.ParameterTypeIdGroupTypeIdSpecTypeIdRelation = this.Relations[global::EncodedStrings.StringStore.Get(9452)];
			this.ParameterTypeIdEngineeringDataTypeRelation = this.Relations[global::EncodedStrings.StringStore.Get(9506)];
			this.GroupTypeIdDefaultGroupTypeIdSpecTypeIdRelation = this.Relations[global::EncodedStrings.StringStore.Get(9594)];
			this.GroupTypeIdGroupTypeIdParameterTypeIdRelation = this.Relations[global::EncodedStrings.StringStore.Get(9668)];
			this.ParameterTypeIdParameterGroupIdGroupTypeIdParameterTypeIdRelation = this.Relations[global::EncodedStrings.StringStore.Get(9750)];
            // The relation section sets 127 fields in all. None of these assignments depends on
            // any other, and each one only repeats a collection lookup.
            this.CategoryParameterTypeIdParameterTypeIdCategoryParameterTypeIdRelation = this.Relations[global::EncodedStrings.StringStore.Get(9842)];
            this.ProjectFamilyParameterDefinitionProjectFamilyParameterValueRelation = this.Relations[global::EncodedStrings.StringStore.Get(9976)];
            this.ProjectGroupParameterDefinitionProjectGroupInstanceParameterValueRelation = this.Relations[global::EncodedStrings.StringStore.Get(10092)];
            this.ProjectFamilyParameterDefinitionProjectFamilyInstanceParameterValueRelation = this.Relations[global::EncodedStrings.StringStore.Get(10248)];
            this.ProjectGroupInstanceProjectGroupInstanceFamilyInstanceRelation = this.Relations[global::EncodedStrings.StringStore.Get(10324)];
            this.ProjectGroupInstanceProjectGroupInstanceParameterValueRelation = this.Relations[global::EncodedStrings.StringStore.Get(10416)];
            this.ProjectGroupInstanceProjectGroupTypeRelation = this.Relations[global::EncodedStrings.StringStore.Get(10494)];
            this.ProjectGroupParameterDefinitionProjectGroupParameterValueRelation = this.Relations[global::EncodedStrings.StringStore.Get(10580)];
            this.ProjectGroupParameterDefinitionProjectGroupTypeParameterValueRelation = this.Relations[global::EncodedStrings.StringStore.Get(10678)];
            this.ProjectFamilyInstanceProjectFamilyInstanceParameterValueRelation = this.Relations[global::EncodedStrings.StringStore.Get(10758)];
            this.ProjectFamilyInstanceProjectFamilyInstancePhaseParameterValueRelation = this.Relations[global::EncodedStrings.StringStore.Get(10862)];
            this.ProjectFamilyTypeProjectFamilyInstanceRelation = this.Relations[global::EncodedStrings.StringStore.Get(10962)];
            this.ProjectFamilyTypeProjectFamilyTypeConstructionLayerRelation = this.Relations[global::EncodedStrings.StringStore.Get(11070)];
            this.ProjectFamilyTypeProjectFamilyParameterValueRelation = this.Relations[global::EncodedStrings.StringStore.Get(11176)];
            this.ProjectFamilyTypeProjectFamilyTypeParameterValueRelation = this.Relations[global::EncodedStrings.StringStore.Get(11276)];
            this.ProjectFamilyParameterDefinitionProjectFamilyTypeParameterValueRelation = this.Relations[global::EncodedStrings.StringStore.Get(11356)];
            // Repeated calls with unchanged collections store the same relation references again.
            // So the relation part can be called again without changing anything.
            this.ProjectFamilyTypeConversionConstructionType = this.Relations[global::EncodedStrings.StringStore.Get(11430)];
            this.ProjectFamilyTypeConversionConstructionTypeParameterValueRelation = this.Relations[global::EncodedStrings.StringStore.Get(11502)];
            this.ProjectFamilyTypeBaseCategoryRelation = this.Relations[global::EncodedStrings.StringStore.Get(11560)];
            this.ProjectFamilyInstanceBaseCategoryRelation = this.Relations[global::EncodedStrings.StringStore.Get(11638)];
            this.ProjectFamilyParameterDefinitionParameterGroupRelation = this.Relations[global::EncodedStrings.StringStore.Get(11706)];
            this.ProjectFamilyParameterDefinitionParameterTypeRelation = this.Relations[global::EncodedStrings.StringStore.Get(11814)];
            this.ProjectScheduleDefinitionProjectScheduleFieldRelation = this.Relations[global::EncodedStrings.StringStore.Get(11920)];
            this.ProjectScheduleDefinitionProjectScheduleFilterRelation = this.Relations[global::EncodedStrings.StringStore.Get(12004)];
            this.ProjectScheduleDefinitionProjectScheduleGroupRelation = this.Relations[global::EncodedStrings.StringStore.Get(12118)];
            this.ProjectScheduleFieldProjectScheduleFieldValueRelation = this.Relations[global::EncodedStrings.StringStore.Get(12246)];
            this.ProjectFamilyInstanceDimensionSegmentValueStringValueStringSegmentRelation = this.Relations[global::EncodedStrings.StringStore.Get(12324)];
            this.ProjectFamilyInstanceDimensionSegmentDimensionUnitTypeRelation = this.Relations[global::EncodedStrings.StringStore.Get(12382)];
            this.ProjectLinePatternProjectLinePatternSegmentToPatternRelation = this.Relations[global::EncodedStrings.StringStore.Get(12472)];
            this.ProjectFamilyInstanceProjectFamilyInstanceParameterValueIsStructuralParameterRelation = this.Relations[global::EncodedStrings.StringStore.Get(12560)];
            this.ProjectFamilyInstanceProjectFamilyInstanceParameterValueSymbolNameParameterRelation = this.Relations[global::EncodedStrings.StringStore.Get(12646)];
            this.ProjectInfoParameterProjectParameterRelation = this.Relations[global::EncodedStrings.StringStore.Get(12740)];
            // The relation section has no failure branch of its own. A failure partway through the
            // method can only come from the casts in the table blocks above, and such a failure
            // stops the method before any relation field is touched.
            this.ProjectInstanceProjectScheduleDefinitionInspectModelInfoRelation = this.Relations[global::EncodedStrings.StringStore.Get(12828)];
            this.ProjectScheduleDefinitionProjectScheduleCategoryRelation = this.Relations[global::EncodedStrings.StringStore.Get(12902)];
            this.ProjectInstanceProjectWarningExplore = this.Relations[global::EncodedStrings.StringStore.Get(13014)];
            this.ProjectInstanceProjectUnusedProjectFamilyInstanceExplore = this.Relations[global::EncodedStrings.StringStore.Get(13104)];
            this.ProjectUnusedItemProjectFamilyReference = this.Relations[global::EncodedStrings.StringStore.Get(13172)];
            this.ProjectUnusedItemProjectFamilyTypeReference = this.Relations[global::EncodedStrings.StringStore.Get(13230)];
            this.ProjectUnusedItemProjectGroupReference = this.Relations[global::EncodedStrings.StringStore.Get(13294)];
            this.ProjectUnusedItemProjectGroupTypeReference = this.Relations[global::EncodedStrings.StringStore.Get(13356)];
            this.ProjectInstanceProjectScheduleDefinitionProjectExport = this.Relations[global::EncodedStrings.StringStore.Get(13414)];
            this.ProjectInstanceProjectViewExplore = this.Relations[global::EncodedStrings.StringStore.Get(13464)];
            this.ProjectInstanceProjectViewUsedItem = this.Relations[global::EncodedStrings.StringStore.Get(13534)];
            this.ProjectInstanceProjectPhaseReference = this.Relations[global::EncodedStrings.StringStore.Get(13602)];
            this.ProjectInstanceProjectImportAndLinkRevitLink = this.Relations[global::EncodedStrings.StringStore.Get(13674)];
            this.ProjectKeyScheduleFieldValueKeyScheduleFieldRelation = this.Relations[global::EncodedStrings.StringStore.Get(13744)];
            this.ProjectInstanceProjectKeyScheduleFieldValueRelation = this.Relations[global::EncodedStrings.StringStore.Get(13814)];
            this.ProjectParameterParameterGroupIdParameterIdRelation = this.Relations[global::EncodedStrings.StringStore.Get(13872)];
            // The fields stay as they are until InitVars runs again. Any relation added to or
            // removed from Relations after this call is not reflected in these fields until then.
            this.ProjectInstanceProjectMilestoneRelation = this.Relations[global::EncodedStrings.StringStore.Get(13948)];
            this.ProjectInstanceProjectSchemaDataRelation = this.Relations[global::EncodedStrings.StringStore.Get(14028)];
            this.ProjectSchemaDataProjectSchemaDataValueRelation = this.Relations[global::EncodedStrings.StringStore.Get(14146)];
            this.ProjectInstanceProjectExternalFileReferenceRelation = this.Relations[global::EncodedStrings.StringStore.Get(14246)];
            this.ProjectInstanceProjectFamilyEntitlementReferenceToProjectInstance = this.Relations[global::EncodedStrings.StringStore.Get(14330)];
            this.ProjectFamilyEntitlementReferenceFamilyDocumentReference = this.Relations[global::EncodedStrings.StringStore.Get(14410)];
            this.ProjectInstanceMatchProjectWarningToWarningStatus = this.Relations[global::EncodedStrings.StringStore.Get(14484)];
            this.ProjectWorksetSpecTypeIdRelation = this.Relations[global::EncodedStrings.StringStore.Get(14574)];
            this.ProjectFamilyTypeConversionProjectFamilyTypeParameterValue = this.Relations[global::EncodedStrings.StringStore.Get(14696)];
            this.ProjectInstanceProjectWorksetRelation = this.Relations[global::EncodedStrings.StringStore.Get(14768)];
            this.ProjectInstanceProjectWarnings = this.Relations[global::EncodedStrings.StringStore.Get(14840)];
            // This is the final assignment. On a normal return, every table and relation field
            // matches its collection as it stood during the call, with null for every key that had
            // no match.
            this.ProjectFamilyInstanceParameterValueAdditionalRelation = this.Relations[global::EncodedStrings.StringStore.Get(14920)];
        }
    }
}
