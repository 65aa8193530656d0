#pragma warning disable 1591

namespace TELBEZO.Revit.DashboardData.DashboardDSTableAdapters {
    /// <summary>
    ///TableAdapterManager is used to coordinate TableAdapters in the dataset to enable Hierarchical Update scenarios
    ///</summary>
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.ComponentModel.DesignerAttribute("Microsoft.VSDesigner.DataSource.Design.TableAdapterManagerDesigner, Microsoft.VSDesigner" +
        ", Version=10.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapterManager")]
    public partial class TableAdapterManager : global::System.ComponentModel.Component {
		
		private CategoryTableAdapter _categoryTableAdapter;
		
		private UnitSymbolTableAdapter _unitSymbolTableAdapter;
		
		private ParameterGroupTableAdapter _parameterGroupTableAdapter;
		
		private ParameterTypeTableAdapter _parameterTypeTableAdapter;
		
		private ProjectFamilyTableAdapter _projectFamilyTableAdapter;
		
		private ProjectFamilyInstanceTableAdapter _projectFamilyInstanceTableAdapter;
		
		private ProjectFamilyInstanceParameterValueTableAdapter _projectFamilyInstanceParameterValueTableAdapter;
		
		private ProjectFamilyParameterDefinitionTableAdapter _projectFamilyParameterDefinitionTableAdapter;
		
		private ProjectFamilyParameterValueTableAdapter _projectFamilyParameterValueTableAdapter;
		
		private ProjectFamilyTypeTableAdapter _projectFamilyTypeTableAdapter;
		
		private ProjectFamilyTypeParameterValueTableAdapter _projectFamilyTypeParameterValueTableAdapter;
		
		private ProjectFileTableAdapter _projectFileTableAdapter;

		private ProjectFileSnapshotTableAdapter _projectFileSnapshotTableAdapter;

		private ProjectGroupInstanceTableAdapter _projectGroupInstanceTableAdapter;
		
		private ProjectGroupInstanceFamilyInstanceTableAdapter _projectGroupInstanceFamilyInstanceTableAdapter;
		
		private ProjectGroupInstanceParameterValueTableAdapter _projectGroupInstanceParameterValueTableAdapter;
		
		private ProjectGroupParameterDefinitionTableAdapter _projectGroupParameterDefinitionTableAdapter;
		
		private ProjectGroupTypeTableAdapter _projectGroupTypeTableAdapter;
		
		private ProjectInfoParameterTableAdapter _projectInfoParameterTableAdapter;
		
		private ProjectKeyScheduleFieldValueTableAdapter _projectKeyScheduleFieldValueTableAdapter;
		
		private ProjectParameterTableAdapter _projectParameterTableAdapter;
		
		private ProjectParameterCategoryTableAdapter _projectParameterCategoryTableAdapter;
		
		private ProjectPhaseTableAdapter _projectPhaseTableAdapter;
		
		private ProjectScheduleDefinitionTableAdapter _projectScheduleDefinitionTableAdapter;
		
		private ProjectScheduleFieldTableAdapter _projectScheduleFieldTableAdapter;
		
		private ProjectScheduleFilterTableAdapter _projectScheduleFilterTableAdapter;
		
		private ProjectScheduleGroupTableAdapter _projectScheduleGroupTableAdapter;
		
		private ProjectSubCategoryTableAdapter _projectSubCategoryTableAdapter;
		
		private StorageTypeTableAdapter _storageTypeTableAdapter;
		
		private CustomerTableAdapter _customerTableAdapter;

		private SchemaDataTableAdapter _schemaDataTableAdapter;

		private UnitTypeTableAdapter _unitTypeTableAdapter;
		
		private UnitTypeDisplayUnitTypeTableAdapter _unitTypeDisplayUnitTypeTableAdapter;
		
		private DisplayUnitTypeTableAdapter _displayUnitTypeTableAdapter;
		
		private DisplayUnitTypeUnitSymbolTableAdapter _displayUnitTypeUnitSymbolTableAdapter;
		
		private ProjectFamilyInstancePhaseParameterValueTableAdapter _projectFamilyInstancePhaseParameterValueTableAdapter;
		
		private ParameterTypeDisciplineTableAdapter _parameterTypeDisciplineTableAdapter;
		
		private CategoryBuiltInParameterTableAdapter _categoryBuiltInParameterTableAdapter;
		
		private WorksetKindTableAdapter _worksetKindTableAdapter;
		
		private ProjectWorksetTableAdapter _projectWorksetTableAdapter;
		
		private ProjectLinePatternTableAdapter _projectLinePatternTableAdapter;
		
		private ProjectLinePatternSegmentTableAdapter _projectLinePatternSegmentTableAdapter;
		
		private ProjectLineStyleTableAdapter _projectLineStyleTableAdapter;
		
		private BuiltInParameterTableAdapter _builtInParameterTableAdapter;
		
		private ParameterGroupBuiltInParameterTableAdapter _parameterGroupBuiltInParameterTableAdapter;
		
		private DefaultParameterGroupParameterTypeTableAdapter _defaultParameterGroupParameterTypeTableAdapter;
		
		private CategoryDisciplineTableAdapter _categoryDisciplineTableAdapter;
		
		private CategoryDisciplineCategoryTableAdapter _categoryDisciplineCategoryTableAdapter;
		
		private ProjectLevelTableAdapter _projectLevelTableAdapter;
		
		private ProjectViewTableAdapter _projectViewTableAdapter;
		
		private ViewDetailLevelTableAdapter _viewDetailLevelTableAdapter;
		
		private ViewDisciplineTableAdapter _viewDisciplineTableAdapter;
		
		private DisplayStyleTableAdapter _displayStyleTableAdapter;
		
		private ViewTypeTableAdapter _viewTypeTableAdapter;
		
		private ProjectTableAdapter _projectTableAdapter;
		
		private ProjectMilestoneTableAdapter _projectMilestoneTableAdapter;
		
		private WarningSeverityTableAdapter _warningSeverityTableAdapter;
		
		private ProjectWarningTableAdapter _projectWarningTableAdapter;
		
		private ProjectImportAndLinkTableAdapter _projectImportAndLinkTableAdapter;

		private ProjectExternalFileReferenceTableAdapter _projectExternalFileReferenceTableAdapter;

		private AttachmentTypeTableAdapter _attachmentTypeTableAdapter;

		private PathTypeTableAdapter _pathTypeTableAdapter;

		private LinkedFileStatusTableAdapter _linkedFileStatusTableAdapter;

		private ExternalFileReferenceTypeTableAdapter _externalFileReferenceTypeTableAdapter;

		private ModelUpdatesStatusTableAdapter _modelUpdatesStatusTableAdapter;

		private ProjectUnusedItemTableAdapter _projectUnusedItemTableAdapter;

		private ProjectFamilyTypeConstructionLayerTableAdapter _projectFamilyTypeConstructionLayerTableAdapter;

		private ProjectFamilyInstanceDimensionSegmentTableAdapter _projectFamilyInstanceDimensionSegmentTableAdapter;

		private SpecTypeIdTableAdapter _specTypeIdTableAdapter;

		private SpecTypeIdUnitTypeIdTableAdapter _specTypeIdUnitTypeIdTableAdapter;

		private UnitTypeIdTableAdapter _unitTypeIdTableAdapter;

		private UnitTypeIdSymbolTypeIdTableAdapter _unitTypeIdSymbolTypeIdTableAdapter;

		private SymbolTypeIdTableAdapter _symbolTypeIdTableAdapter;

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        public int TableAdapterInstanceCount {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                int count = 0;
                if ((this._categoryTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._unitSymbolTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._parameterGroupTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._parameterTypeTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._projectFamilyTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._projectFamilyInstanceTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._projectFamilyInstanceParameterValueTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._projectFamilyParameterDefinitionTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._projectFamilyParameterValueTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._projectFamilyTypeTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._projectFamilyTypeParameterValueTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._projectFileTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._projectFileSnapshotTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._projectGroupInstanceTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._projectGroupInstanceFamilyInstanceTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._projectGroupInstanceParameterValueTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._projectGroupParameterDefinitionTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._projectGroupTypeTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._projectInfoParameterTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._projectKeyScheduleFieldValueTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._projectParameterTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._projectParameterCategoryTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._projectPhaseTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._projectScheduleDefinitionTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._projectScheduleFieldTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._projectScheduleFilterTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._projectScheduleGroupTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._projectSubCategoryTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._storageTypeTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._customerTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._schemaDataTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._unitTypeTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._unitTypeDisplayUnitTypeTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._displayUnitTypeTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._displayUnitTypeUnitSymbolTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._projectFamilyInstancePhaseParameterValueTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._parameterTypeDisciplineTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._categoryBuiltInParameterTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._worksetKindTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._projectWorksetTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._projectLinePatternTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._projectLinePatternSegmentTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._projectLineStyleTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._builtInParameterTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._parameterGroupBuiltInParameterTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._defaultParameterGroupParameterTypeTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._categoryDisciplineTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._categoryDisciplineCategoryTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._projectLevelTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._projectViewTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._viewDetailLevelTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._viewDisciplineTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._displayStyleTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._viewTypeTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._projectTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._projectMilestoneTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._warningSeverityTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._projectWarningTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._projectImportAndLinkTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._projectExternalFileReferenceTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._attachmentTypeTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._pathTypeTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._linkedFileStatusTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._externalFileReferenceTypeTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._modelUpdatesStatusTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._projectUnusedItemTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._projectFamilyTypeConstructionLayerTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._projectFamilyInstanceDimensionSegmentTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._specTypeIdTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._specTypeIdUnitTypeIdTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._unitTypeIdTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._unitTypeIdSymbolTypeIdTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._symbolTypeIdTableAdapter != null)) {
                    count = (count + 1);
                }
                return count;
            }
        }
	}
}

#pragma warning restore 1591
