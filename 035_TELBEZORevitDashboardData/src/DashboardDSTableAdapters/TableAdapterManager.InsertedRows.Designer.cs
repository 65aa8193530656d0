namespace TELBEZO.Revit.DashboardData.DashboardDSTableAdapters {
    /// <summary>
    ///TableAdapterManager is used to coordinate TableAdapters in the dataset to enable Hierarchical Update scenarios
    ///</summary>
    public partial class TableAdapterManager : global::System.ComponentModel.Component {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private int UpdateInsertedRows(TELBEZO.Revit.DashboardData.DashboardDS dataSet, global::System.Collections.Generic.List<global::System.Data.DataRow> allChangedRows) {
            int result = 0;
            if ((this._ProjectTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.Project.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._ProjectTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._ProjectFileTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.ProjectFile.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._ProjectFileTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._CategoryTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.Category.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._CategoryTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._ParameterTypeDisciplineTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.ParameterTypeDiscipline.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._ParameterTypeDisciplineTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._ProjectFileSnapshotTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.ProjectFileSnapshot.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._ProjectFileSnapshotTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._ViewTypeTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.ViewType.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._ViewTypeTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._DisplayStyleTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.DisplayStyle.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._DisplayStyleTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._ViewDisciplineTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.ViewDiscipline.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._ViewDisciplineTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._ViewDetailLevelTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.ViewDetailLevel.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._ViewDetailLevelTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._ProjectLevelTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.ProjectLevel.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._ProjectLevelTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._WorksetKindTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.WorksetKind.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._WorksetKindTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._ParameterTypeTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.ParameterType.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._ParameterTypeTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._ProjectFamilyTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.ProjectFamily.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._ProjectFamilyTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._ProjectFamilyTypeTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.ProjectFamilyType.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._ProjectFamilyTypeTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._ExternalFileReferenceTypeTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.ExternalFileReferenceType.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._ExternalFileReferenceTypeTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._LinkedFileStatusTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.LinkedFileStatus.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._LinkedFileStatusTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._StorageTypeTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.StorageType.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._StorageTypeTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._PathTypeTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.PathType.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._PathTypeTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._SpecTypeIdTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.SpecTypeId.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._SpecTypeIdTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._ProjectWorksetTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.ProjectWorkset.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._ProjectWorksetTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._ProjectScheduleDefinitionTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.ProjectScheduleDefinition.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._ProjectScheduleDefinitionTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._ParameterGroupTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.ParameterGroup.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._ParameterGroupTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._ModelUpdatesStatusTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.ModelUpdatesStatus.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._ModelUpdatesStatusTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._ProjectGroupTypeTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.ProjectGroupType.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._ProjectGroupTypeTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._ProjectViewTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.ProjectView.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._ProjectViewTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._BuiltInParameterTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.BuiltInParameter.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._BuiltInParameterTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._ProjectLinePatternTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.ProjectLinePattern.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._ProjectLinePatternTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._CategoryDisciplineTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.CategoryDiscipline.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._CategoryDisciplineTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._WarningSeverityTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.WarningSeverity.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._WarningSeverityTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._ProjectFamilyParameterDefinitionTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.ProjectFamilyParameterDefinition.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._ProjectFamilyParameterDefinitionTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._ProjectFamilyInstanceTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.ProjectFamilyInstance.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._ProjectFamilyInstanceTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._ProjectExternalFileReferenceTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.ProjectExternalFileReference.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._ProjectExternalFileReferenceTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._AttachmentTypeTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.AttachmentType.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._AttachmentTypeTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._UnitSymbolTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.UnitSymbol.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._UnitSymbolTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._UnitTypeTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.UnitType.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._UnitTypeTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._ProjectGroupInstanceTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.ProjectGroupInstance.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._ProjectGroupInstanceTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._ProjectSubCategoryTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.ProjectSubCategory.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._ProjectSubCategoryTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._ProjectScheduleFieldTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.ProjectScheduleField.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._ProjectScheduleFieldTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._ProjectPhaseTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.ProjectPhase.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._ProjectPhaseTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._UnitTypeIdTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.UnitTypeId.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._UnitTypeIdTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._ProjectParameterTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.ProjectParameter.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._ProjectParameterTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._DisplayUnitTypeTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.DisplayUnitType.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._DisplayUnitTypeTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._ProjectGroupParameterDefinitionTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.ProjectGroupParameterDefinition.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._ProjectGroupParameterDefinitionTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._SymbolTypeIdTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.SymbolTypeId.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._SymbolTypeIdTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._ProjectMilestoneTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.ProjectMilestone.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._ProjectMilestoneTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._ProjectImportAndLinkTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.ProjectImportAndLink.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._ProjectImportAndLinkTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._ProjectWarningTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.ProjectWarning.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._ProjectWarningTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._SpecTypeIdUnitTypeIdTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.SpecTypeIdUnitTypeId.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._SpecTypeIdUnitTypeIdTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._ProjectFamilyInstanceDimensionSegmentTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.ProjectFamilyInstanceDimensionSegment.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._ProjectFamilyInstanceDimensionSegmentTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._ProjectFamilyTypeConstructionLayerTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.ProjectFamilyTypeConstructionLayer.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._ProjectFamilyTypeConstructionLayerTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._UnitTypeIdSymbolTypeIdTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.UnitTypeIdSymbolTypeId.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._UnitTypeIdSymbolTypeIdTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._ProjectUnusedItemTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.ProjectUnusedItem.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._ProjectUnusedItemTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._ParameterGroupBuiltInParameterTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.ParameterGroupBuiltInParameter.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._ParameterGroupBuiltInParameterTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._CategoryDisciplineCategoryTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.CategoryDisciplineCategory.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._CategoryDisciplineCategoryTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._ProjectFamilyParameterValueTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.ProjectFamilyParameterValue.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._ProjectFamilyParameterValueTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._ProjectGroupInstanceFamilyInstanceTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.ProjectGroupInstanceFamilyInstance.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._ProjectGroupInstanceFamilyInstanceTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._ProjectGroupInstanceParameterValueTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.ProjectGroupInstanceParameterValue.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._ProjectGroupInstanceParameterValueTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._ProjectInfoParameterTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.ProjectInfoParameter.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._ProjectInfoParameterTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._ProjectKeyScheduleFieldValueTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.ProjectKeyScheduleFieldValue.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._ProjectKeyScheduleFieldValueTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._ProjectParameterCategoryTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.ProjectParameterCategory.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._ProjectParameterCategoryTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._ProjectScheduleFilterTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.ProjectScheduleFilter.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._ProjectScheduleFilterTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._ProjectScheduleGroupTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.ProjectScheduleGroup.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._ProjectScheduleGroupTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._CustomerTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.Customer.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._CustomerTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._SchemaDataTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.SchemaData.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._SchemaDataTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._UnitTypeDisplayUnitTypeTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.UnitTypeDisplayUnitType.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._UnitTypeDisplayUnitTypeTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._DisplayUnitTypeUnitSymbolTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.DisplayUnitTypeUnitSymbol.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._DisplayUnitTypeUnitSymbolTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._ProjectFamilyInstancePhaseParameterValueTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.ProjectFamilyInstancePhaseParameterValue.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._ProjectFamilyInstancePhaseParameterValueTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._CategoryBuiltInParameterTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.CategoryBuiltInParameter.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._CategoryBuiltInParameterTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._ProjectLinePatternSegmentTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.ProjectLinePatternSegment.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._ProjectLinePatternSegmentTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._ProjectLineStyleTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.ProjectLineStyle.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._ProjectLineStyleTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._ProjectFamilyTypeParameterValueTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.ProjectFamilyTypeParameterValue.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._ProjectFamilyTypeParameterValueTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._DefaultParameterGroupParameterTypeTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.DefaultParameterGroupParameterType.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._DefaultParameterGroupParameterTypeTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._ProjectFamilyInstanceParameterValueTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.ProjectFamilyInstanceParameterValue.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._ProjectFamilyInstanceParameterValueTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            return result;
        }
    }
}
#pragma warning restore 1591
