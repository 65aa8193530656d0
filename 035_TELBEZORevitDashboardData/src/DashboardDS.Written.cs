// Written from the callers: the members of the typed DataSet DashboardDS that no piece of it holds
// (tables, rows, columns, events, relations), in the form the other pieces are written in.
namespace TELBEZO.Revit.DashboardData {
    using System;
    using System.Data;
    public partial class DashboardDS : DataSet {
        public CategoryDataTable Category { get { return this.tableCategory; } }
        public UnitSymbolDataTable UnitSymbol { get { return this.tableUnitSymbol; } }
        public ParameterGroupDataTable ParameterGroup { get { return this.tableParameterGroup; } }
        public ParameterTypeDataTable ParameterType { get { return this.tableParameterType; } }
        public ProjectFamilyDataTable ProjectFamily { get { return this.tableProjectFamily; } }
        public ProjectFamilyInstanceDataTable ProjectFamilyInstance { get { return this.tableProjectFamilyInstance; } }
        public ProjectFamilyInstanceParameterValueDataTable ProjectFamilyInstanceParameterValue { get { return this.tableProjectFamilyInstanceParameterValue; } }
        public ProjectFamilyParameterDefinitionDataTable ProjectFamilyParameterDefinition { get { return this.tableProjectFamilyParameterDefinition; } }
        public ProjectFamilyParameterValueDataTable ProjectFamilyParameterValue { get { return this.tableProjectFamilyParameterValue; } }
        public ProjectFamilyTypeDataTable ProjectFamilyType { get { return this.tableProjectFamilyType; } }
        public ProjectFamilyTypeParameterValueDataTable ProjectFamilyTypeParameterValue { get { return this.tableProjectFamilyTypeParameterValue; } }
        public ProjectFileDataTable ProjectFile { get { return this.tableProjectFile; } }
        public ProjectFileSnapshotDataTable ProjectFileSnapshot { get { return this.tableProjectFileSnapshot; } }
        public ProjectGroupInstanceDataTable ProjectGroupInstance { get { return this.tableProjectGroupInstance; } }
        public ProjectGroupInstanceFamilyInstanceDataTable ProjectGroupInstanceFamilyInstance { get { return this.tableProjectGroupInstanceFamilyInstance; } }
        public ProjectGroupInstanceParameterValueDataTable ProjectGroupInstanceParameterValue { get { return this.tableProjectGroupInstanceParameterValue; } }
        public ProjectGroupParameterDefinitionDataTable ProjectGroupParameterDefinition { get { return this.tableProjectGroupParameterDefinition; } }
        public ProjectGroupTypeDataTable ProjectGroupType { get { return this.tableProjectGroupType; } }
        public ProjectInfoParameterDataTable ProjectInfoParameter { get { return this.tableProjectInfoParameter; } }
        public ProjectKeyScheduleFieldValueDataTable ProjectKeyScheduleFieldValue { get { return this.tableProjectKeyScheduleFieldValue; } }
        public ProjectParameterDataTable ProjectParameter { get { return this.tableProjectParameter; } }
        public ProjectParameterCategoryDataTable ProjectParameterCategory { get { return this.tableProjectParameterCategory; } }
        public ProjectPhaseDataTable ProjectPhase { get { return this.tableProjectPhase; } }
        public ProjectScheduleDefinitionDataTable ProjectScheduleDefinition { get { return this.tableProjectScheduleDefinition; } }
        public ProjectScheduleFieldDataTable ProjectScheduleField { get { return this.tableProjectScheduleField; } }
        public ProjectScheduleFilterDataTable ProjectScheduleFilter { get { return this.tableProjectScheduleFilter; } }
        public ProjectScheduleGroupDataTable ProjectScheduleGroup { get { return this.tableProjectScheduleGroup; } }
        public ProjectSubCategoryDataTable ProjectSubCategory { get { return this.tableProjectSubCategory; } }
        public StorageTypeDataTable StorageType { get { return this.tableStorageType; } }
        public CustomerDataTable Customer { get { return this.tableCustomer; } }
        public SchemaDataDataTable SchemaData { get { return this.tableSchemaData; } }
        public UnitTypeDataTable UnitType { get { return this.tableUnitType; } }
        public UnitTypeDisplayUnitTypeDataTable UnitTypeDisplayUnitType { get { return this.tableUnitTypeDisplayUnitType; } }
        public DisplayUnitTypeDataTable DisplayUnitType { get { return this.tableDisplayUnitType; } }
        public DisplayUnitTypeUnitSymbolDataTable DisplayUnitTypeUnitSymbol { get { return this.tableDisplayUnitTypeUnitSymbol; } }
        public ProjectFamilyInstancePhaseParameterValueDataTable ProjectFamilyInstancePhaseParameterValue { get { return this.tableProjectFamilyInstancePhaseParameterValue; } }
        public ParameterTypeDisciplineDataTable ParameterTypeDiscipline { get { return this.tableParameterTypeDiscipline; } }
        public CategoryBuiltInParameterDataTable CategoryBuiltInParameter { get { return this.tableCategoryBuiltInParameter; } }
        public WorksetKindDataTable WorksetKind { get { return this.tableWorksetKind; } }
        public ProjectWorksetDataTable ProjectWorkset { get { return this.tableProjectWorkset; } }
        public ProjectLinePatternDataTable ProjectLinePattern { get { return this.tableProjectLinePattern; } }
        public ProjectLinePatternSegmentDataTable ProjectLinePatternSegment { get { return this.tableProjectLinePatternSegment; } }
        public ProjectLineStyleDataTable ProjectLineStyle { get { return this.tableProjectLineStyle; } }
        public BuiltInParameterDataTable BuiltInParameter { get { return this.tableBuiltInParameter; } }
        public ParameterGroupBuiltInParameterDataTable ParameterGroupBuiltInParameter { get { return this.tableParameterGroupBuiltInParameter; } }
        public DefaultParameterGroupParameterTypeDataTable DefaultParameterGroupParameterType { get { return this.tableDefaultParameterGroupParameterType; } }
        public CategoryDisciplineDataTable CategoryDiscipline { get { return this.tableCategoryDiscipline; } }
        public CategoryDisciplineCategoryDataTable CategoryDisciplineCategory { get { return this.tableCategoryDisciplineCategory; } }
        public ProjectLevelDataTable ProjectLevel { get { return this.tableProjectLevel; } }
        public ProjectViewDataTable ProjectView { get { return this.tableProjectView; } }
        public ViewDetailLevelDataTable ViewDetailLevel { get { return this.tableViewDetailLevel; } }
        public ViewDisciplineDataTable ViewDiscipline { get { return this.tableViewDiscipline; } }
        public DisplayStyleDataTable DisplayStyle { get { return this.tableDisplayStyle; } }
        public ViewTypeDataTable ViewType { get { return this.tableViewType; } }
        public ProjectDataTable Project { get { return this.tableProject; } }
        public ProjectMilestoneDataTable ProjectMilestone { get { return this.tableProjectMilestone; } }
        public WarningSeverityDataTable WarningSeverity { get { return this.tableWarningSeverity; } }
        public ProjectWarningDataTable ProjectWarning { get { return this.tableProjectWarning; } }
        public ProjectImportAndLinkDataTable ProjectImportAndLink { get { return this.tableProjectImportAndLink; } }
        public ProjectExternalFileReferenceDataTable ProjectExternalFileReference { get { return this.tableProjectExternalFileReference; } }
        public AttachmentTypeDataTable AttachmentType { get { return this.tableAttachmentType; } }
        public PathTypeDataTable PathType { get { return this.tablePathType; } }
        public LinkedFileStatusDataTable LinkedFileStatus { get { return this.tableLinkedFileStatus; } }
        public ExternalFileReferenceTypeDataTable ExternalFileReferenceType { get { return this.tableExternalFileReferenceType; } }
        public ModelUpdatesStatusDataTable ModelUpdatesStatus { get { return this.tableModelUpdatesStatus; } }
        public ProjectUnusedItemDataTable ProjectUnusedItem { get { return this.tableProjectUnusedItem; } }
        public ProjectFamilyTypeConstructionLayerDataTable ProjectFamilyTypeConstructionLayer { get { return this.tableProjectFamilyTypeConstructionLayer; } }
        public ProjectFamilyInstanceDimensionSegmentDataTable ProjectFamilyInstanceDimensionSegment { get { return this.tableProjectFamilyInstanceDimensionSegment; } }
        public SpecTypeIdDataTable SpecTypeId { get { return this.tableSpecTypeId; } }
        public SpecTypeIdUnitTypeIdDataTable SpecTypeIdUnitTypeId { get { return this.tableSpecTypeIdUnitTypeId; } }
        public UnitTypeIdDataTable UnitTypeId { get { return this.tableUnitTypeId; } }
        public UnitTypeIdSymbolTypeIdDataTable UnitTypeIdSymbolTypeId { get { return this.tableUnitTypeIdSymbolTypeId; } }
        public SymbolTypeIdDataTable SymbolTypeId { get { return this.tableSymbolTypeId; } }
        public GroupTypeIdDataTable GroupTypeId { get { return this.tableGroupTypeId; } }
        public DefaultGroupTypeIdSpecTypeIdDataTable DefaultGroupTypeIdSpecTypeId { get { return this.tableDefaultGroupTypeIdSpecTypeId; } }
        public ParameterTypeIdDataTable ParameterTypeId { get { return this.tableParameterTypeId; } }
        public GroupTypeIdParameterTypeIdDataTable GroupTypeIdParameterTypeId { get { return this.tableGroupTypeIdParameterTypeId; } }
        public CategoryParameterTypeIdDataTable CategoryParameterTypeId { get { return this.tableCategoryParameterTypeId; } }
        private DataRelation AttachmentTypeProjectImportAndLinkReference;
        private DataRelation CategoryParameterTypeIdParameterTypeIdCategoryParameterTypeIdRelation;
        private DataRelation DefaultGroupTypeIdSpecTypeIdGroupTypeIdRelation;
        private DataRelation DefaultParameterGroupParameterTypeParameterGroupRelation;
        private DataRelation DefaultParameterGroupReferenceParameterType;
        private DataRelation DefaultSymbolTypeIdUnitTypeIdSymbolTypeIdRelation;
        private DataRelation DefaultUnitTypeIdUnitTypeIdRelation;
        private DataRelation GroupTypeIdDefaultGroupTypeIdSpecTypeIdRelation;
        private DataRelation GroupTypeIdGroupTypeIdParameterTypeIdRelation;
        private DataRelation ParameterGroupBuiltInParameterBuiltInParameterRelation;
        private DataRelation ParameterGroupParameterGroupRelation;
        private DataRelation ParameterTypeDisciplineDisciplineRelation;
        private DataRelation ParameterTypeIdDisciplineIdSpecTypeIdRelation;
        private DataRelation ParameterTypeIdEngineeringDataTypeRelation;
        private DataRelation ParameterTypeIdGroupTypeIdSpecTypeIdRelation;
        private DataRelation ParameterTypeIdParameterGroupIdGroupTypeIdParameterTypeIdRelation;
        private DataRelation ParameterTypeIdParameterTypeParameterTypeIdRelation;
        private DataRelation ParameterTypeIdUnitTypeIdSpecTypeIdRelation;
        private DataRelation ParameterTypeParameterTypeIdRelation;
        private DataRelation PathTypeProjectImportAndLinkReference;
        private DataRelation ProjectExternalFileReferenceExternalFileReferenceType;
        private DataRelation ProjectExternalFileReferenceLinkStatusReference;
        private DataRelation ProjectExternalFileReferenceModelUpdatesStatusReference;
        private DataRelation ProjectExternalFileReferenceToProjectFileRelation;
        private DataRelation ProjectFamilyEntitlementReferenceFamilyDocumentReference;
        private DataRelation ProjectFamilyInstanceBaseCategoryRelation;
        private DataRelation ProjectFamilyInstanceDimensionSegmentDimensionTypeRelation;
        private DataRelation ProjectFamilyInstanceDimensionSegmentDimensionUnitTypeRelation;
        private DataRelation ProjectFamilyInstanceDimensionSegmentValueStringRelation;
        private DataRelation ProjectFamilyInstanceDimensionSegmentValueStringValueStringSegmentRelation;
        private DataRelation ProjectFamilyInstanceParameterValueAdditionalRelation;
        private DataRelation ProjectFamilyInstanceParameterValueDataTableRelation;
        private DataRelation ProjectFamilyInstancePhaseParameterValueDataTableRelation;
        private DataRelation ProjectFamilyInstanceProjectFamilyInstanceParameterValueIsStructuralParameterRelation;
        private DataRelation ProjectFamilyInstanceProjectFamilyInstanceParameterValueRelation;
        private DataRelation ProjectFamilyInstanceProjectFamilyInstanceParameterValueSymbolNameParameterRelation;
        private DataRelation ProjectFamilyInstanceProjectFamilyInstancePhaseParameterValueRelation;
        private DataRelation ProjectFamilyInstanceProjectFileReference;
        private DataRelation ProjectFamilyInstanceProjectFileSnapshotReference;
        private DataRelation ProjectFamilyInstanceToFamilyTypeRelation;
        private DataRelation ProjectFamilyInstanceTypeReference;
        private DataRelation ProjectFamilyParameterDefinitionParameterGroupRelation;
        private DataRelation ProjectFamilyParameterDefinitionParameterTypeRelation;
        private DataRelation ProjectFamilyParameterDefinitionProjectFamilyInstanceParameterValueRelation;
        private DataRelation ProjectFamilyParameterDefinitionProjectFamilyParameterValueRelation;
        private DataRelation ProjectFamilyParameterDefinitionProjectFamilyTypeParameterValueRelation;
        private DataRelation ProjectFamilyParameterValueDataTableRelation;
        private DataRelation ProjectFamilyTypeBaseCategoryRelation;
        private DataRelation ProjectFamilyTypeConstructionLayerFunctionRelation;
        private DataRelation ProjectFamilyTypeConstructionLayerMaterialRelation;
        private DataRelation ProjectFamilyTypeConversionConstructionType;
        private DataRelation ProjectFamilyTypeConversionConstructionTypeParameterValueRelation;
        private DataRelation ProjectFamilyTypeConversionProjectFamilyTypeParameterValue;
        private DataRelation ProjectFamilyTypeParameterValueDataTableRelation;
        private DataRelation ProjectFamilyTypeProjectFamilyInstanceRelation;
        private DataRelation ProjectFamilyTypeProjectFamilyParameterValueRelation;
        private DataRelation ProjectFamilyTypeProjectFamilyTypeConstructionLayerRelation;
        private DataRelation ProjectFamilyTypeProjectFamilyTypeParameterValueRelation;
        private DataRelation ProjectFamilyTypeProjectFileReference;
        private DataRelation ProjectFamilyTypeProjectFileSnapshotReference;
        private DataRelation ProjectGroupInstanceParameterValueDataTableRelation;
        private DataRelation ProjectGroupInstanceProjectGroupInstanceFamilyInstanceRelation;
        private DataRelation ProjectGroupInstanceProjectGroupInstanceParameterValueRelation;
        private DataRelation ProjectGroupInstanceProjectGroupTypeRelation;
        private DataRelation ProjectGroupParameterDefinitionProjectGroupInstanceParameterValueRelation;
        private DataRelation ProjectGroupParameterDefinitionProjectGroupParameterValueRelation;
        private DataRelation ProjectGroupParameterDefinitionProjectGroupTypeParameterValueRelation;
        private DataRelation ProjectGroupTypeProjectFileReference;
        private DataRelation ProjectGroupTypeProjectFileSnapshotReference;
        private DataRelation ProjectImportAndLinkProjectExternalFileReferenceRelation;
        private DataRelation ProjectImportAndLinkProjectLinkReference;
        private DataRelation ProjectImportAndLinkToProjectReference;
        private DataRelation ProjectImportAndLinkToProjectViewReference;
        private DataRelation ProjectInfoParameterDataTableRelation;
        private DataRelation ProjectInfoParameterProjectParameterRelation;
        private DataRelation ProjectInstanceMatchProjectWarningToWarningStatus;
        private DataRelation ProjectInstanceProjectExternalFileReferenceRelation;
        private DataRelation ProjectInstanceProjectFamilyEntitlementReferenceToProjectInstance;
        private DataRelation ProjectInstanceProjectImportAndLinkRevitLink;
        private DataRelation ProjectInstanceProjectKeyScheduleFieldValueRelation;
        private DataRelation ProjectInstanceProjectMilestoneRelation;
        private DataRelation ProjectInstanceProjectPhaseReference;
        private DataRelation ProjectInstanceProjectScheduleDefinitionInspectModelInfoRelation;
        private DataRelation ProjectInstanceProjectScheduleDefinitionProjectExport;
        private DataRelation ProjectInstanceProjectSchemaDataRelation;
        private DataRelation ProjectInstanceProjectUnusedProjectFamilyInstanceExplore;
        private DataRelation ProjectInstanceProjectViewExplore;
        private DataRelation ProjectInstanceProjectViewUsedItem;
        private DataRelation ProjectInstanceProjectWarningExplore;
        private DataRelation ProjectInstanceProjectWarnings;
        private DataRelation ProjectInstanceProjectWorksetRelation;
        private DataRelation ProjectKeyScheduleFieldValueKeyScheduleFieldRelation;
        private DataRelation ProjectLevelReferenceProjectView;
        private DataRelation ProjectLinePatternProjectLinePatternSegmentRelation;
        private DataRelation ProjectLinePatternProjectLinePatternSegmentToPatternRelation;
        private DataRelation ProjectParameterCategoryProjectParameterRelation;
        private DataRelation ProjectParameterCategoryReferenceCategory;
        private DataRelation ProjectParameterParameterGroupIdParameterIdRelation;
        private DataRelation ProjectParameterParameterGroupRelation;
        private DataRelation ProjectParameterParameterTypeRelation;
        private DataRelation ProjectScheduleDefinitionProjectScheduleCategoryRelation;
        private DataRelation ProjectScheduleDefinitionProjectScheduleFieldRelation;
        private DataRelation ProjectScheduleDefinitionProjectScheduleFilterRelation;
        private DataRelation ProjectScheduleDefinitionProjectScheduleGroupRelation;
        private DataRelation ProjectScheduleFieldProjectScheduleFieldValueRelation;
        private DataRelation ProjectSchemaDataProjectSchemaDataValueRelation;
        private DataRelation ProjectSubCategoryReferenceCategory;
        private DataRelation ProjectUnusedItemProjectFamilyReference;
        private DataRelation ProjectUnusedItemProjectFamilyTypeReference;
        private DataRelation ProjectUnusedItemProjectGroupReference;
        private DataRelation ProjectUnusedItemProjectGroupTypeReference;
        private DataRelation ProjectUnusedItemProjectViewReference;
        private DataRelation ProjectUnusedItemToViewRelation;
        private DataRelation ProjectViewDisciplineViewDisciplineView;
        private DataRelation ProjectViewDisplayStyleView;
        private DataRelation ProjectViewViewDetailLevelView;
        private DataRelation ProjectViewViewTypeView;
        private DataRelation ProjectWarningProjectInfoReference;
        private DataRelation ProjectWarningWarningSeverityReference;
        private DataRelation ProjectWorksetSpecTypeIdRelation;
        private DataRelation ProjectWorksetWorksetKindRelation;
        private DataRelation ScheduleFilterDataTableRelation;
        private DataRelation SymbolTypeIdUnitTypeIdSymbolTypeIdRelation;
        private DataRelation TabularDataDataTableRelation;
        private DataRelation UnitSymbolCategoryRelation;
        private DataRelation UnitSymbolTypeDataTableRelation;
        private DataRelation UnitTypeIdSpecTypeIdUnitTypeIdRelation;
        private DataRelation relationFK_CategoryBuiltInParameter_ParameterValueBuiltInParameter;
        private DataRelation relationFK_CategoryBuiltInParameter_ParameterValueCategory;
        private DataRelation relationFK_CategoryDiscipline_Category;
        private DataRelation relationFK_CategoryDiscipline_CategoryDisciplineCategory;
        private DataRelation relationFK_CategoryParameterType_ParameterType;
        private DataRelation relationFK_CategoryParameterType_ParameterValueCategory;
        private DataRelation relationFK_DefaultGroupTypeSpecType_SpecType;
        private DataRelation relationFK_DefaultParameterGroupParameterType_ParameterGroup;
        private DataRelation relationFK_DefaultParameterGroupParameterType_ParameterType;
        private DataRelation relationFK_GroupTypeParameterType_FamilyTypeParameterCategory;
        private DataRelation relationFK_GroupTypeParameterType_GroupType;
        private DataRelation relationFK_GroupTypeParameterType_ParameterType;
        private DataRelation relationFK_GroupType_DefaultSpecType;
        private DataRelation relationFK_ParameterGroupBuiltInParameter_ParameterGroup;
        private DataRelation relationFK_ParameterGroupBuiltInParameter_ParameterValueBuiltInParameter;
        private DataRelation relationFK_ParameterType_ParameterTypeDiscipline;
        private DataRelation relationFK_ProjectExternalFileReference_ExternalFileReferenceType;
        private DataRelation relationFK_ProjectExternalFileReference_LinkedFileStatus;
        private DataRelation relationFK_ProjectExternalFileReference_PathType;
        private DataRelation relationFK_ProjectExternalFileReference_ProjectFileSnapshot;
        private DataRelation relationFK_ProjectFamilyInstanceDimensionSegment_ProjectFamilyInstance;
        private DataRelation relationFK_ProjectFamilyInstanceParameterValue_ProjectFamilyInstance;
        private DataRelation relationFK_ProjectFamilyInstanceParameterValue_ProjectFamilyParameterDefinition;
        private DataRelation relationFK_ProjectFamilyInstanceParameterValue_Units;
        private DataRelation relationFK_ProjectFamilyInstancePhaseParameterValue_ProjectFamilyInstance;
        private DataRelation relationFK_ProjectFamilyInstancePhaseParameterValue_ProjectFamilyParameterDefinition;
        private DataRelation relationFK_ProjectFamilyInstancePhaseParameterValue_ProjectPhase;
        private DataRelation relationFK_ProjectFamilyInstancePhaseParameterValue_Units;
        private DataRelation relationFK_ProjectFamilyInstance_ProjectFamilyType;
        private DataRelation relationFK_ProjectFamilyParameterDefinition_GroupType;
        private DataRelation relationFK_ProjectFamilyParameterDefinition_ParameterGroup;
        private DataRelation relationFK_ProjectFamilyParameterDefinition_ParameterType;
        private DataRelation relationFK_ProjectFamilyParameterDefinition_ParameterValueCategory;
        private DataRelation relationFK_ProjectFamilyParameterDefinition_ParameterValueStorageType;
        private DataRelation relationFK_ProjectFamilyParameterDefinition_ProjectFamily;
        private DataRelation relationFK_ProjectFamilyParameterDefinition_SpecType;
        private DataRelation relationFK_ProjectFamilyParameterValue_ElementSnapshot;
        private DataRelation relationFK_ProjectFamilyParameterValue_ProjectFamilyParameterDefinition;
        private DataRelation relationFK_ProjectFamilyParameterValue_Units;
        private DataRelation relationFK_ProjectFamilyTypeConstructionLayer_ElementSnapshot;
        private DataRelation relationFK_ProjectFamilyTypeParameterValue_ElementSnapshot;
        private DataRelation relationFK_ProjectFamilyTypeParameterValue_ProjectFamilyParameterDefinition;
        private DataRelation relationFK_ProjectFamilyTypeParameterValue_Units;
        private DataRelation relationFK_ProjectFamilyType_ElementSnapshot;
        private DataRelation relationFK_ProjectFamilyType_SpecType;
        private DataRelation relationFK_ProjectFamily_ElementSnapshot;
        private DataRelation relationFK_ProjectFamily_ParameterValueCategory;
        private DataRelation relationFK_ProjectFileSnapshot_ProjectFile;
        private DataRelation relationFK_ProjectFile_Project;
        private DataRelation relationFK_ProjectGroupInstanceFamilyInstance_ProjectFamilyInstance;
        private DataRelation relationFK_ProjectGroupInstanceFamilyInstance_ProjectInstanceGroup;
        private DataRelation relationFK_ProjectGroupInstanceParameterValue_ProjectFamilyParameterDefinition;
        private DataRelation relationFK_ProjectGroupInstanceParameterValue_ProjectInstanceGroup;
        private DataRelation relationFK_ProjectGroupInstanceParameterValue_Units;
        private DataRelation relationFK_ProjectGroupInstance_ProjectGroupType;
        private DataRelation relationFK_ProjectGroupParameterDefinition_GroupType;
        private DataRelation relationFK_ProjectGroupParameterDefinition_ParameterGroup;
        private DataRelation relationFK_ProjectGroupParameterDefinition_ParameterType;
        private DataRelation relationFK_ProjectGroupParameterDefinition_ProjectGroupType;
        private DataRelation relationFK_ProjectGroupParameterDefinition_SpecType;
        private DataRelation relationFK_ProjectGroupParameterDefinition_StorageType;
        private DataRelation relationFK_ProjectGroupType_ProjectFileSnapshot;
        private DataRelation relationFK_ProjectImportAndLink_AttachmentType;
        private DataRelation relationFK_ProjectImportAndLink_ElementSnapshot;
        private DataRelation relationFK_ProjectImportAndLink_ProjectFileSnapshot;
        private DataRelation relationFK_ProjectImportAndLink_ProjectWorkset;
        private DataRelation relationFK_ProjectInfoParameter_ElementSnapshot;
        private DataRelation relationFK_ProjectInfoParameter_GroupType;
        private DataRelation relationFK_ProjectInfoParameter_ParameterGroup;
        private DataRelation relationFK_ProjectInfoParameter_ParameterType;
        private DataRelation relationFK_ProjectInfoParameter_ParameterValueStorageType;
        private DataRelation relationFK_ProjectInfoParameter_SpecType;
        private DataRelation relationFK_ProjectInfoParameter_Units;
        private DataRelation relationFK_ProjectKeyScheduleFieldValue_ProjectScheduleField;
        private DataRelation relationFK_ProjectKeyScheduleFieldValue_Units;
        private DataRelation relationFK_ProjectLevel_ProjectFileSnapshot;
        private DataRelation relationFK_ProjectLinePatternSegment_ProjectLinePattern;
        private DataRelation relationFK_ProjectLinePattern_ElementSnapshot;
        private DataRelation relationFK_ProjectLineStyle_ProjectSubCategory;
        private DataRelation relationFK_ProjectMilestone_Project;
        private DataRelation relationFK_ProjectParameterCategory_ParameterValueCategory;
        private DataRelation relationFK_ProjectParameterCategory_ProjectParameter;
        private DataRelation relationFK_ProjectParameter_ElementSnapshot;
        private DataRelation relationFK_ProjectParameter_GroupType;
        private DataRelation relationFK_ProjectParameter_ParameterGroup;
        private DataRelation relationFK_ProjectParameter_ParameterType;
        private DataRelation relationFK_ProjectParameter_SpecType;
        private DataRelation relationFK_ProjectPhase_ElementSnapshot;
        private DataRelation relationFK_ProjectScheduleDefinition_ElementSnapshot;
        private DataRelation relationFK_ProjectScheduleField_ParameterType;
        private DataRelation relationFK_ProjectScheduleField_ProjectScheduleDefinitionElementSnapshot;
        private DataRelation relationFK_ProjectScheduleField_SpecType;
        private DataRelation relationFK_ProjectScheduleField_StorageType;
        private DataRelation relationFK_ProjectScheduleFilter_ProjectScheduleDefinitionElementSnapshot;
        private DataRelation relationFK_ProjectScheduleGroup_ProjectScheduleDefinitionElementSnapshot;
        private DataRelation relationFK_ProjectSubCategory_ParameterValueCategory;
        private DataRelation relationFK_ProjectSubCategory_ProjectFileSnapshot;
        private DataRelation relationFK_ProjectView_DisplayStyle;
        private DataRelation relationFK_ProjectView_ProjectFamilyInstance;
        private DataRelation relationFK_ProjectView_ProjectFamilyInstanceElementSnapshot;
        private DataRelation relationFK_ProjectView_ProjectFileSnapshot;
        private DataRelation relationFK_ProjectView_ProjectGroupInstance;
        private DataRelation relationFK_ProjectView_ProjectGroupInstanceElementSnapshot;
        private DataRelation relationFK_ProjectView_ProjectImportAndLink;
        private DataRelation relationFK_ProjectView_ProjectLevel;
        private DataRelation relationFK_ProjectView_ViewDetailLevel;
        private DataRelation relationFK_ProjectView_ViewDiscipline;
        private DataRelation relationFK_ProjectView_ViewType;
        private DataRelation relationFK_ProjectWarning_ElementSnapshot;
        private DataRelation relationFK_ProjectWarning_ProjectFamilyInstanceElementSnapshot;
        private DataRelation relationFK_ProjectWarning_ProjectLevelElementSnapshot;
        private DataRelation relationFK_ProjectWarning_ProjectWorkset;
        private DataRelation relationFK_ProjectWarning_WarningSeverity;
        private DataRelation relationFK_ProjectWorksetParameterValue_ModelUpdatesStatus;
        private DataRelation relationFK_ProjectWorkset_ElementSnapshot;
        private DataRelation relationFK_ProjectWorkset_ProjectFileSnapshot;
        private DataRelation relationFK_ProjectWorkset_ProjectWorksetKind;
        private DataRelation relationFK_SpecType_DefaultParameterType;
        private DataRelation relationFK_UnitTypeDisplayUnitTypeUnitSymbol_UnitSymbol;
        private DataRelation relationFK_UnitTypeDisplayUnitTypeUnitSymbol_UnitTypeDisplayUnitType;
        private DataRelation relationFK_UnitTypeDisplayUnitType_DisplayUnitType;
        private DataRelation relationFK_UnitTypeDisplayUnitType_UnitType;
        private DataRelation relationFK_UnitTypeIdSpecTypeId_SpecType;
        private DataRelation relationFK_UnitTypeIdSpecTypeId_UnitTypeId;
        private DataRelation relationFK_UnitTypeIdSymbolTypeId_SymbolType;
        private DataRelation relationFK_UnitTypeIdSymbolTypeId_UnitTypeId;
        private DataRelation relationFK_UnitType_ParameterType;
        // Value of a typed column; DBNull raises StrongTypingException as the generated rows do.
        internal static T ColumnValue<T>(DataRow row, DataColumn column) {
            try { return ((T)(row[column])); }
            catch (global::System.InvalidCastException e) { throw new StrongTypingException(row.Table.TableName + "." + column.ColumnName + " is DBNull.", e); }
        }
        internal void InitVars() { this.InitVars(true); }
        private void SchemaChanged(object sender, global::System.ComponentModel.CollectionChangeEventArgs e) {
            if ((e.Action == global::System.ComponentModel.CollectionChangeAction.Remove)) { this.InitVars(); }
        }
        public override DataSet Clone() {
            DashboardDS cln = ((DashboardDS)(base.Clone()));
            cln.InitVars();
            cln.SchemaSerializationMode = this.SchemaSerializationMode;
            return cln;
        }
        [global::System.ComponentModel.Browsable(true)]
        public override SchemaSerializationMode SchemaSerializationMode {
            get { return this._schemaSerializationMode; }
            set { this._schemaSerializationMode = value; }
        }
        protected override void InitializeDerivedDataSet() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        protected override bool ShouldSerializeTables() { return false; }
        protected override bool ShouldSerializeRelations() { return false; }
        protected override global::System.Xml.Schema.XmlSchema GetSchemaSerializable() {
            global::System.IO.MemoryStream stream = new global::System.IO.MemoryStream();
            this.WriteXmlSchema(new global::System.Xml.XmlTextWriter(stream, null));
            stream.Position = 0;
            return global::System.Xml.Schema.XmlSchema.Read(new global::System.Xml.XmlTextReader(stream), null);
        }
        public delegate void CategoryRowChangeEventHandler(object sender, CategoryRowChangeEvent e);
        public delegate void UnitSymbolRowChangeEventHandler(object sender, UnitSymbolRowChangeEvent e);
        public delegate void ParameterGroupRowChangeEventHandler(object sender, ParameterGroupRowChangeEvent e);
        public delegate void ParameterTypeRowChangeEventHandler(object sender, ParameterTypeRowChangeEvent e);
        public delegate void ProjectFamilyRowChangeEventHandler(object sender, ProjectFamilyRowChangeEvent e);
        public delegate void ProjectFamilyInstanceRowChangeEventHandler(object sender, ProjectFamilyInstanceRowChangeEvent e);
        public delegate void ProjectFamilyInstanceParameterValueRowChangeEventHandler(object sender, ProjectFamilyInstanceParameterValueRowChangeEvent e);
        public delegate void ProjectFamilyParameterDefinitionRowChangeEventHandler(object sender, ProjectFamilyParameterDefinitionRowChangeEvent e);
        public delegate void ProjectFamilyParameterValueRowChangeEventHandler(object sender, ProjectFamilyParameterValueRowChangeEvent e);
        public delegate void ProjectFamilyTypeRowChangeEventHandler(object sender, ProjectFamilyTypeRowChangeEvent e);
        public delegate void ProjectFamilyTypeParameterValueRowChangeEventHandler(object sender, ProjectFamilyTypeParameterValueRowChangeEvent e);
        public delegate void ProjectFileRowChangeEventHandler(object sender, ProjectFileRowChangeEvent e);
        public delegate void ProjectFileSnapshotRowChangeEventHandler(object sender, ProjectFileSnapshotRowChangeEvent e);
        public delegate void ProjectGroupInstanceRowChangeEventHandler(object sender, ProjectGroupInstanceRowChangeEvent e);
        public delegate void ProjectGroupInstanceFamilyInstanceRowChangeEventHandler(object sender, ProjectGroupInstanceFamilyInstanceRowChangeEvent e);
        public delegate void ProjectGroupInstanceParameterValueRowChangeEventHandler(object sender, ProjectGroupInstanceParameterValueRowChangeEvent e);
        public delegate void ProjectGroupParameterDefinitionRowChangeEventHandler(object sender, ProjectGroupParameterDefinitionRowChangeEvent e);
        public delegate void ProjectGroupTypeRowChangeEventHandler(object sender, ProjectGroupTypeRowChangeEvent e);
        public delegate void ProjectInfoParameterRowChangeEventHandler(object sender, ProjectInfoParameterRowChangeEvent e);
        public delegate void ProjectKeyScheduleFieldValueRowChangeEventHandler(object sender, ProjectKeyScheduleFieldValueRowChangeEvent e);
        public delegate void ProjectParameterRowChangeEventHandler(object sender, ProjectParameterRowChangeEvent e);
        public delegate void ProjectParameterCategoryRowChangeEventHandler(object sender, ProjectParameterCategoryRowChangeEvent e);
        public delegate void ProjectPhaseRowChangeEventHandler(object sender, ProjectPhaseRowChangeEvent e);
        public delegate void ProjectScheduleDefinitionRowChangeEventHandler(object sender, ProjectScheduleDefinitionRowChangeEvent e);
        public delegate void ProjectScheduleFieldRowChangeEventHandler(object sender, ProjectScheduleFieldRowChangeEvent e);
        public delegate void ProjectScheduleFilterRowChangeEventHandler(object sender, ProjectScheduleFilterRowChangeEvent e);
        public delegate void ProjectScheduleGroupRowChangeEventHandler(object sender, ProjectScheduleGroupRowChangeEvent e);
        public delegate void ProjectSubCategoryRowChangeEventHandler(object sender, ProjectSubCategoryRowChangeEvent e);
        public delegate void StorageTypeRowChangeEventHandler(object sender, StorageTypeRowChangeEvent e);
        public delegate void CustomerRowChangeEventHandler(object sender, CustomerRowChangeEvent e);
        public delegate void SchemaDataRowChangeEventHandler(object sender, SchemaDataRowChangeEvent e);
        public delegate void UnitTypeRowChangeEventHandler(object sender, UnitTypeRowChangeEvent e);
        public delegate void UnitTypeDisplayUnitTypeRowChangeEventHandler(object sender, UnitTypeDisplayUnitTypeRowChangeEvent e);
        public delegate void DisplayUnitTypeRowChangeEventHandler(object sender, DisplayUnitTypeRowChangeEvent e);
        public delegate void DisplayUnitTypeUnitSymbolRowChangeEventHandler(object sender, DisplayUnitTypeUnitSymbolRowChangeEvent e);
        public delegate void ProjectFamilyInstancePhaseParameterValueRowChangeEventHandler(object sender, ProjectFamilyInstancePhaseParameterValueRowChangeEvent e);
        public delegate void ParameterTypeDisciplineRowChangeEventHandler(object sender, ParameterTypeDisciplineRowChangeEvent e);
        public delegate void CategoryBuiltInParameterRowChangeEventHandler(object sender, CategoryBuiltInParameterRowChangeEvent e);
        public delegate void WorksetKindRowChangeEventHandler(object sender, WorksetKindRowChangeEvent e);
        public delegate void ProjectWorksetRowChangeEventHandler(object sender, ProjectWorksetRowChangeEvent e);
        public delegate void ProjectLinePatternRowChangeEventHandler(object sender, ProjectLinePatternRowChangeEvent e);
        public delegate void ProjectLinePatternSegmentRowChangeEventHandler(object sender, ProjectLinePatternSegmentRowChangeEvent e);
        public delegate void ProjectLineStyleRowChangeEventHandler(object sender, ProjectLineStyleRowChangeEvent e);
        public delegate void BuiltInParameterRowChangeEventHandler(object sender, BuiltInParameterRowChangeEvent e);
        public delegate void ParameterGroupBuiltInParameterRowChangeEventHandler(object sender, ParameterGroupBuiltInParameterRowChangeEvent e);
        public delegate void DefaultParameterGroupParameterTypeRowChangeEventHandler(object sender, DefaultParameterGroupParameterTypeRowChangeEvent e);
        public delegate void CategoryDisciplineRowChangeEventHandler(object sender, CategoryDisciplineRowChangeEvent e);
        public delegate void CategoryDisciplineCategoryRowChangeEventHandler(object sender, CategoryDisciplineCategoryRowChangeEvent e);
        public delegate void ProjectLevelRowChangeEventHandler(object sender, ProjectLevelRowChangeEvent e);
        public delegate void ProjectViewRowChangeEventHandler(object sender, ProjectViewRowChangeEvent e);
        public delegate void ViewDetailLevelRowChangeEventHandler(object sender, ViewDetailLevelRowChangeEvent e);
        public delegate void ViewDisciplineRowChangeEventHandler(object sender, ViewDisciplineRowChangeEvent e);
        public delegate void DisplayStyleRowChangeEventHandler(object sender, DisplayStyleRowChangeEvent e);
        public delegate void ViewTypeRowChangeEventHandler(object sender, ViewTypeRowChangeEvent e);
        public delegate void ProjectRowChangeEventHandler(object sender, ProjectRowChangeEvent e);
        public delegate void ProjectMilestoneRowChangeEventHandler(object sender, ProjectMilestoneRowChangeEvent e);
        public delegate void WarningSeverityRowChangeEventHandler(object sender, WarningSeverityRowChangeEvent e);
        public delegate void ProjectWarningRowChangeEventHandler(object sender, ProjectWarningRowChangeEvent e);
        public delegate void ProjectImportAndLinkRowChangeEventHandler(object sender, ProjectImportAndLinkRowChangeEvent e);
        public delegate void ProjectExternalFileReferenceRowChangeEventHandler(object sender, ProjectExternalFileReferenceRowChangeEvent e);
        public delegate void AttachmentTypeRowChangeEventHandler(object sender, AttachmentTypeRowChangeEvent e);
        public delegate void PathTypeRowChangeEventHandler(object sender, PathTypeRowChangeEvent e);
        public delegate void LinkedFileStatusRowChangeEventHandler(object sender, LinkedFileStatusRowChangeEvent e);
        public delegate void ExternalFileReferenceTypeRowChangeEventHandler(object sender, ExternalFileReferenceTypeRowChangeEvent e);
        public delegate void ModelUpdatesStatusRowChangeEventHandler(object sender, ModelUpdatesStatusRowChangeEvent e);
        public delegate void ProjectUnusedItemRowChangeEventHandler(object sender, ProjectUnusedItemRowChangeEvent e);
        public delegate void ProjectFamilyTypeConstructionLayerRowChangeEventHandler(object sender, ProjectFamilyTypeConstructionLayerRowChangeEvent e);
        public delegate void ProjectFamilyInstanceDimensionSegmentRowChangeEventHandler(object sender, ProjectFamilyInstanceDimensionSegmentRowChangeEvent e);
        public delegate void SpecTypeIdRowChangeEventHandler(object sender, SpecTypeIdRowChangeEvent e);
        public delegate void SpecTypeIdUnitTypeIdRowChangeEventHandler(object sender, SpecTypeIdUnitTypeIdRowChangeEvent e);
        public delegate void UnitTypeIdRowChangeEventHandler(object sender, UnitTypeIdRowChangeEvent e);
        public delegate void UnitTypeIdSymbolTypeIdRowChangeEventHandler(object sender, UnitTypeIdSymbolTypeIdRowChangeEvent e);
        public delegate void SymbolTypeIdRowChangeEventHandler(object sender, SymbolTypeIdRowChangeEvent e);
        public delegate void GroupTypeIdRowChangeEventHandler(object sender, GroupTypeIdRowChangeEvent e);
        public delegate void DefaultGroupTypeIdSpecTypeIdRowChangeEventHandler(object sender, DefaultGroupTypeIdSpecTypeIdRowChangeEvent e);
        public delegate void ParameterTypeIdRowChangeEventHandler(object sender, ParameterTypeIdRowChangeEvent e);
        public delegate void GroupTypeIdParameterTypeIdRowChangeEventHandler(object sender, GroupTypeIdParameterTypeIdRowChangeEvent e);
        public delegate void CategoryParameterTypeIdRowChangeEventHandler(object sender, CategoryParameterTypeIdRowChangeEvent e);
        public partial class CategoryDataTable : global::System.Data.TypedTableBase<CategoryRow> {
            private DataColumn columnID;
            private DataColumn columnEnumName;
            private DataColumn columnDisplayName;
            public CategoryDataTable() {
                this.TableName = global::EncodedStrings.StringStore.Get(494);
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            internal CategoryDataTable(DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) { this.CaseSensitive = table.CaseSensitive; }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) { this.Locale = table.Locale; }
                if ((table.Namespace != table.DataSet.Namespace)) { this.Namespace = table.Namespace; }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            protected CategoryDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context) {
                this.InitVars();
            }
            public DataColumn IDColumn { get { return this.columnID; } }
            public DataColumn EnumNameColumn { get { return this.columnEnumName; } }
            public DataColumn DisplayNameColumn { get { return this.columnDisplayName; } }
            public int Count { get { return this.Rows.Count; } }
            public CategoryRow this[int index] { get { return ((CategoryRow)(this.Rows[index])); } }
            public void AddCategoryRow(CategoryRow row) { this.Rows.Add(row); }
            public CategoryRow AddCategoryRow(int ID, string EnumName, string DisplayName) {
                CategoryRow rowCategoryRow = ((CategoryRow)(this.NewRow()));
                object[] columnValuesArray = new object[] { ID, EnumName, DisplayName };
                rowCategoryRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowCategoryRow);
                return rowCategoryRow;
            }
            public CategoryRow FindByID(int ID) {
                return ((CategoryRow)(this.Rows.Find(new object[] { ID })));
            }
            public override DataTable Clone() {
                CategoryDataTable cln = ((CategoryDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            protected override DataTable CreateInstance() { return new CategoryDataTable(); }
            internal void InitVars() {
                this.columnID = this.Columns["ID"];
                this.columnEnumName = this.Columns["EnumName"];
                this.columnDisplayName = this.Columns["DisplayName"];
            }
            private void InitClass() {
                this.columnID = new DataColumn("ID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnID);
                this.columnEnumName = new DataColumn("EnumName", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnEnumName);
                this.columnDisplayName = new DataColumn("DisplayName", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnDisplayName);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnID }, true));
                this.columnID.AllowDBNull = false;
            }
            public CategoryRow NewCategoryRow() { return ((CategoryRow)(this.NewRow())); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new CategoryRow(builder); }
            protected override global::System.Type GetRowType() { return typeof(CategoryRow); }
            public void RemoveCategoryRow(CategoryRow row) { this.Rows.Remove(row); }
        }
        public partial class CategoryRow : DataRow {
            private CategoryDataTable tableCategory;
            internal CategoryRow(DataRowBuilder rb) : base(rb) { this.tableCategory = ((CategoryDataTable)(this.Table)); }
            public int ID { get { return ColumnValue<int>(this, this.tableCategory.IDColumn); } set { this[this.tableCategory.IDColumn] = value; } }
            public bool IsIDNull() { return this.IsNull(this.tableCategory.IDColumn); }
            public void SetIDNull() { this[this.tableCategory.IDColumn] = global::System.Convert.DBNull; }
            public string EnumName { get { return ColumnValue<string>(this, this.tableCategory.EnumNameColumn); } set { this[this.tableCategory.EnumNameColumn] = value; } }
            public bool IsEnumNameNull() { return this.IsNull(this.tableCategory.EnumNameColumn); }
            public void SetEnumNameNull() { this[this.tableCategory.EnumNameColumn] = global::System.Convert.DBNull; }
            public string DisplayName { get { return ColumnValue<string>(this, this.tableCategory.DisplayNameColumn); } set { this[this.tableCategory.DisplayNameColumn] = value; } }
            public bool IsDisplayNameNull() { return this.IsNull(this.tableCategory.DisplayNameColumn); }
            public void SetDisplayNameNull() { this[this.tableCategory.DisplayNameColumn] = global::System.Convert.DBNull; }
            public ProjectFamilyRow[] GetProjectFamilyRows() {
                if ((this.Table.ChildRelations["FK_ProjectFamily_ParameterValueCategory"] == null)) { return new ProjectFamilyRow[0]; }
                return ((ProjectFamilyRow[])(this.GetChildRows(this.Table.ChildRelations["FK_ProjectFamily_ParameterValueCategory"])));
            }
            public ProjectFamilyParameterDefinitionRow[] GetProjectFamilyParameterDefinitionRows() {
                if ((this.Table.ChildRelations["FK_ProjectFamilyParameterDefinition_ParameterValueCategory"] == null)) { return new ProjectFamilyParameterDefinitionRow[0]; }
                return ((ProjectFamilyParameterDefinitionRow[])(this.GetChildRows(this.Table.ChildRelations["FK_ProjectFamilyParameterDefinition_ParameterValueCategory"])));
            }
            public ProjectParameterCategoryRow[] GetProjectParameterCategoryRows() {
                if ((this.Table.ChildRelations["FK_ProjectParameterCategory_ParameterValueCategory"] == null)) { return new ProjectParameterCategoryRow[0]; }
                return ((ProjectParameterCategoryRow[])(this.GetChildRows(this.Table.ChildRelations["FK_ProjectParameterCategory_ParameterValueCategory"])));
            }
            public ProjectSubCategoryRow[] GetProjectSubCategoryRows() {
                if ((this.Table.ChildRelations["FK_ProjectSubCategory_ParameterValueCategory"] == null)) { return new ProjectSubCategoryRow[0]; }
                return ((ProjectSubCategoryRow[])(this.GetChildRows(this.Table.ChildRelations["FK_ProjectSubCategory_ParameterValueCategory"])));
            }
            public CategoryBuiltInParameterRow[] GetCategoryBuiltInParameterRows() {
                if ((this.Table.ChildRelations["FK_CategoryBuiltInParameter_ParameterValueCategory"] == null)) { return new CategoryBuiltInParameterRow[0]; }
                return ((CategoryBuiltInParameterRow[])(this.GetChildRows(this.Table.ChildRelations["FK_CategoryBuiltInParameter_ParameterValueCategory"])));
            }
            public CategoryDisciplineCategoryRow[] GetCategoryDisciplineCategoryRows() {
                if ((this.Table.ChildRelations["FK_CategoryDiscipline_Category"] == null)) { return new CategoryDisciplineCategoryRow[0]; }
                return ((CategoryDisciplineCategoryRow[])(this.GetChildRows(this.Table.ChildRelations["FK_CategoryDiscipline_Category"])));
            }
            public CategoryParameterTypeIdRow[] GetCategoryParameterTypeIdRows() {
                if ((this.Table.ChildRelations["FK_CategoryParameterType_ParameterValueCategory"] == null)) { return new CategoryParameterTypeIdRow[0]; }
                return ((CategoryParameterTypeIdRow[])(this.GetChildRows(this.Table.ChildRelations["FK_CategoryParameterType_ParameterValueCategory"])));
            }
            public ProjectGroupParameterDefinitionRow[] GetProjectGroupParameterDefinitionRows() {
                if ((this.Table.ChildRelations["FK_GroupTypeParameterType_FamilyTypeParameterCategory"] == null)) { return new ProjectGroupParameterDefinitionRow[0]; }
                return ((ProjectGroupParameterDefinitionRow[])(this.GetChildRows(this.Table.ChildRelations["FK_GroupTypeParameterType_FamilyTypeParameterCategory"])));
            }
        }
        public class CategoryRowChangeEvent : global::System.EventArgs {
            private CategoryRow eventRow;
            private DataRowAction eventAction;
            public CategoryRowChangeEvent(CategoryRow row, DataRowAction action) { this.eventRow = row; this.eventAction = action; }
            public CategoryRow Row { get { return this.eventRow; } }
            public DataRowAction Action { get { return this.eventAction; } }
        }
        public partial class UnitSymbolDataTable : global::System.Data.TypedTableBase<UnitSymbolRow> {
            private DataColumn columnID;
            private DataColumn columnSymbol;
            private DataColumn columnIsPrefixed;
            public UnitSymbolDataTable() {
                this.TableName = global::EncodedStrings.StringStore.Get(514);
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            internal UnitSymbolDataTable(DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) { this.CaseSensitive = table.CaseSensitive; }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) { this.Locale = table.Locale; }
                if ((table.Namespace != table.DataSet.Namespace)) { this.Namespace = table.Namespace; }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            protected UnitSymbolDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context) {
                this.InitVars();
            }
            public DataColumn IDColumn { get { return this.columnID; } }
            public DataColumn SymbolColumn { get { return this.columnSymbol; } }
            public DataColumn IsPrefixedColumn { get { return this.columnIsPrefixed; } }
            public int Count { get { return this.Rows.Count; } }
            public UnitSymbolRow this[int index] { get { return ((UnitSymbolRow)(this.Rows[index])); } }
            public void AddUnitSymbolRow(UnitSymbolRow row) { this.Rows.Add(row); }
            public UnitSymbolRow AddUnitSymbolRow(int ID, string Symbol, bool IsPrefixed) {
                UnitSymbolRow rowUnitSymbolRow = ((UnitSymbolRow)(this.NewRow()));
                object[] columnValuesArray = new object[] { ID, Symbol, IsPrefixed };
                rowUnitSymbolRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowUnitSymbolRow);
                return rowUnitSymbolRow;
            }
            public UnitSymbolRow FindByID(int ID) {
                return ((UnitSymbolRow)(this.Rows.Find(new object[] { ID })));
            }
            public override DataTable Clone() {
                UnitSymbolDataTable cln = ((UnitSymbolDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            protected override DataTable CreateInstance() { return new UnitSymbolDataTable(); }
            internal void InitVars() {
                this.columnID = this.Columns["ID"];
                this.columnSymbol = this.Columns["Symbol"];
                this.columnIsPrefixed = this.Columns["IsPrefixed"];
            }
            private void InitClass() {
                this.columnID = new DataColumn("ID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnID);
                this.columnSymbol = new DataColumn("Symbol", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnSymbol);
                this.columnIsPrefixed = new DataColumn("IsPrefixed", typeof(bool), null, MappingType.Element);
                this.Columns.Add(this.columnIsPrefixed);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnID }, true));
                this.columnID.AllowDBNull = false;
            }
            public UnitSymbolRow NewUnitSymbolRow() { return ((UnitSymbolRow)(this.NewRow())); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new UnitSymbolRow(builder); }
            protected override global::System.Type GetRowType() { return typeof(UnitSymbolRow); }
            public void RemoveUnitSymbolRow(UnitSymbolRow row) { this.Rows.Remove(row); }
        }
        public partial class UnitSymbolRow : DataRow {
            private UnitSymbolDataTable tableUnitSymbol;
            internal UnitSymbolRow(DataRowBuilder rb) : base(rb) { this.tableUnitSymbol = ((UnitSymbolDataTable)(this.Table)); }
            public int ID { get { return ColumnValue<int>(this, this.tableUnitSymbol.IDColumn); } set { this[this.tableUnitSymbol.IDColumn] = value; } }
            public bool IsIDNull() { return this.IsNull(this.tableUnitSymbol.IDColumn); }
            public void SetIDNull() { this[this.tableUnitSymbol.IDColumn] = global::System.Convert.DBNull; }
            public string Symbol { get { return ColumnValue<string>(this, this.tableUnitSymbol.SymbolColumn); } set { this[this.tableUnitSymbol.SymbolColumn] = value; } }
            public bool IsSymbolNull() { return this.IsNull(this.tableUnitSymbol.SymbolColumn); }
            public void SetSymbolNull() { this[this.tableUnitSymbol.SymbolColumn] = global::System.Convert.DBNull; }
            public bool IsPrefixed { get { return ColumnValue<bool>(this, this.tableUnitSymbol.IsPrefixedColumn); } set { this[this.tableUnitSymbol.IsPrefixedColumn] = value; } }
            public bool IsIsPrefixedNull() { return this.IsNull(this.tableUnitSymbol.IsPrefixedColumn); }
            public void SetIsPrefixedNull() { this[this.tableUnitSymbol.IsPrefixedColumn] = global::System.Convert.DBNull; }
            public ProjectFamilyInstanceParameterValueRow[] GetProjectFamilyInstanceParameterValueRows() {
                if ((this.Table.ChildRelations["FK_ProjectFamilyInstanceParameterValue_Units"] == null)) { return new ProjectFamilyInstanceParameterValueRow[0]; }
                return ((ProjectFamilyInstanceParameterValueRow[])(this.GetChildRows(this.Table.ChildRelations["FK_ProjectFamilyInstanceParameterValue_Units"])));
            }
            public ProjectFamilyParameterValueRow[] GetProjectFamilyParameterValueRows() {
                if ((this.Table.ChildRelations["FK_ProjectFamilyParameterValue_Units"] == null)) { return new ProjectFamilyParameterValueRow[0]; }
                return ((ProjectFamilyParameterValueRow[])(this.GetChildRows(this.Table.ChildRelations["FK_ProjectFamilyParameterValue_Units"])));
            }
            public ProjectFamilyTypeParameterValueRow[] GetProjectFamilyTypeParameterValueRows() {
                if ((this.Table.ChildRelations["FK_ProjectFamilyTypeParameterValue_Units"] == null)) { return new ProjectFamilyTypeParameterValueRow[0]; }
                return ((ProjectFamilyTypeParameterValueRow[])(this.GetChildRows(this.Table.ChildRelations["FK_ProjectFamilyTypeParameterValue_Units"])));
            }
            public ProjectGroupInstanceParameterValueRow[] GetProjectGroupInstanceParameterValueRows() {
                if ((this.Table.ChildRelations["FK_ProjectGroupInstanceParameterValue_Units"] == null)) { return new ProjectGroupInstanceParameterValueRow[0]; }
                return ((ProjectGroupInstanceParameterValueRow[])(this.GetChildRows(this.Table.ChildRelations["FK_ProjectGroupInstanceParameterValue_Units"])));
            }
            public ProjectInfoParameterRow[] GetProjectInfoParameterRows() {
                if ((this.Table.ChildRelations["FK_ProjectInfoParameter_Units"] == null)) { return new ProjectInfoParameterRow[0]; }
                return ((ProjectInfoParameterRow[])(this.GetChildRows(this.Table.ChildRelations["FK_ProjectInfoParameter_Units"])));
            }
            public ProjectKeyScheduleFieldValueRow[] GetProjectKeyScheduleFieldValueRows() {
                if ((this.Table.ChildRelations["FK_ProjectKeyScheduleFieldValue_Units"] == null)) { return new ProjectKeyScheduleFieldValueRow[0]; }
                return ((ProjectKeyScheduleFieldValueRow[])(this.GetChildRows(this.Table.ChildRelations["FK_ProjectKeyScheduleFieldValue_Units"])));
            }
            public DisplayUnitTypeUnitSymbolRow[] GetDisplayUnitTypeUnitSymbolRows() {
                if ((this.Table.ChildRelations["FK_UnitTypeDisplayUnitTypeUnitSymbol_UnitSymbol"] == null)) { return new DisplayUnitTypeUnitSymbolRow[0]; }
                return ((DisplayUnitTypeUnitSymbolRow[])(this.GetChildRows(this.Table.ChildRelations["FK_UnitTypeDisplayUnitTypeUnitSymbol_UnitSymbol"])));
            }
            public ProjectFamilyInstancePhaseParameterValueRow[] GetProjectFamilyInstancePhaseParameterValueRows() {
                if ((this.Table.ChildRelations["FK_ProjectFamilyInstancePhaseParameterValue_Units"] == null)) { return new ProjectFamilyInstancePhaseParameterValueRow[0]; }
                return ((ProjectFamilyInstancePhaseParameterValueRow[])(this.GetChildRows(this.Table.ChildRelations["FK_ProjectFamilyInstancePhaseParameterValue_Units"])));
            }
        }
        public class UnitSymbolRowChangeEvent : global::System.EventArgs {
            private UnitSymbolRow eventRow;
            private DataRowAction eventAction;
            public UnitSymbolRowChangeEvent(UnitSymbolRow row, DataRowAction action) { this.eventRow = row; this.eventAction = action; }
            public UnitSymbolRow Row { get { return this.eventRow; } }
            public DataRowAction Action { get { return this.eventAction; } }
        }
        public partial class ParameterGroupDataTable : global::System.Data.TypedTableBase<ParameterGroupRow> {
            private DataColumn columnID;
            private DataColumn columnEnumName;
            private DataColumn columnDisplayName;
            private ParameterGroupRowChangeEventHandler ParameterGroupRowChangingEvent;
            private ParameterGroupRowChangeEventHandler ParameterGroupRowDeletedEvent;
            private ParameterGroupRowChangeEventHandler ParameterGroupRowChangedEvent;
            private ParameterGroupRowChangeEventHandler ParameterGroupRowDeletingEvent;
            public ParameterGroupDataTable() {
                this.TableName = global::EncodedStrings.StringStore.Get(538);
                this.BeginInit();
                this.InitClass(); this.InitClassAdded();
                this.EndInit();
            }
            internal ParameterGroupDataTable(DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) { this.CaseSensitive = table.CaseSensitive; }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) { this.Locale = table.Locale; }
                if ((table.Namespace != table.DataSet.Namespace)) { this.Namespace = table.Namespace; }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            protected ParameterGroupDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context) {
                this.InitVars();
            }
            public DataColumn IDColumn { get { return this.columnID; } }
            public DataColumn EnumNameColumn { get { return this.columnEnumName; } }
            public DataColumn DisplayNameColumn { get { return this.columnDisplayName; } }
            public int Count { get { return this.Rows.Count; } }
            public ParameterGroupRow this[int index] { get { return ((ParameterGroupRow)(this.Rows[index])); } }
            private void InitClassAdded() {
            }
        }
        public partial class ParameterGroupRow : DataRow {
            private ParameterGroupDataTable tableParameterGroup;
            internal ParameterGroupRow(DataRowBuilder rb) : base(rb) { this.tableParameterGroup = ((ParameterGroupDataTable)(this.Table)); }
            public int ID { get { return ColumnValue<int>(this, this.tableParameterGroup.IDColumn); } set { this[this.tableParameterGroup.IDColumn] = value; } }
            public bool IsIDNull() { return this.IsNull(this.tableParameterGroup.IDColumn); }
            public void SetIDNull() { this[this.tableParameterGroup.IDColumn] = global::System.Convert.DBNull; }
            public string EnumName { get { return ColumnValue<string>(this, this.tableParameterGroup.EnumNameColumn); } set { this[this.tableParameterGroup.EnumNameColumn] = value; } }
            public bool IsEnumNameNull() { return this.IsNull(this.tableParameterGroup.EnumNameColumn); }
            public void SetEnumNameNull() { this[this.tableParameterGroup.EnumNameColumn] = global::System.Convert.DBNull; }
            public string DisplayName { get { return ColumnValue<string>(this, this.tableParameterGroup.DisplayNameColumn); } set { this[this.tableParameterGroup.DisplayNameColumn] = value; } }
            public bool IsDisplayNameNull() { return this.IsNull(this.tableParameterGroup.DisplayNameColumn); }
            public void SetDisplayNameNull() { this[this.tableParameterGroup.DisplayNameColumn] = global::System.Convert.DBNull; }
            public ProjectFamilyParameterDefinitionRow[] GetProjectFamilyParameterDefinitionRows() {
                if ((this.Table.ChildRelations["FK_ProjectFamilyParameterDefinition_ParameterGroup"] == null)) { return new ProjectFamilyParameterDefinitionRow[0]; }
                return ((ProjectFamilyParameterDefinitionRow[])(this.GetChildRows(this.Table.ChildRelations["FK_ProjectFamilyParameterDefinition_ParameterGroup"])));
            }
            public ProjectGroupParameterDefinitionRow[] GetProjectGroupParameterDefinitionRows() {
                if ((this.Table.ChildRelations["FK_ProjectGroupParameterDefinition_ParameterGroup"] == null)) { return new ProjectGroupParameterDefinitionRow[0]; }
                return ((ProjectGroupParameterDefinitionRow[])(this.GetChildRows(this.Table.ChildRelations["FK_ProjectGroupParameterDefinition_ParameterGroup"])));
            }
            public ProjectInfoParameterRow[] GetProjectInfoParameterRows() {
                if ((this.Table.ChildRelations["FK_ProjectInfoParameter_ParameterGroup"] == null)) { return new ProjectInfoParameterRow[0]; }
                return ((ProjectInfoParameterRow[])(this.GetChildRows(this.Table.ChildRelations["FK_ProjectInfoParameter_ParameterGroup"])));
            }
            public ProjectParameterRow[] GetProjectParameterRows() {
                if ((this.Table.ChildRelations["FK_ProjectParameter_ParameterGroup"] == null)) { return new ProjectParameterRow[0]; }
                return ((ProjectParameterRow[])(this.GetChildRows(this.Table.ChildRelations["FK_ProjectParameter_ParameterGroup"])));
            }
            public ParameterGroupBuiltInParameterRow[] GetParameterGroupBuiltInParameterRows() {
                if ((this.Table.ChildRelations["FK_ParameterGroupBuiltInParameter_ParameterGroup"] == null)) { return new ParameterGroupBuiltInParameterRow[0]; }
                return ((ParameterGroupBuiltInParameterRow[])(this.GetChildRows(this.Table.ChildRelations["FK_ParameterGroupBuiltInParameter_ParameterGroup"])));
            }
            public DefaultParameterGroupParameterTypeRow[] GetDefaultParameterGroupParameterTypeRows() {
                if ((this.Table.ChildRelations["FK_DefaultParameterGroupParameterType_ParameterGroup"] == null)) { return new DefaultParameterGroupParameterTypeRow[0]; }
                return ((DefaultParameterGroupParameterTypeRow[])(this.GetChildRows(this.Table.ChildRelations["FK_DefaultParameterGroupParameterType_ParameterGroup"])));
            }
        }
        public class ParameterGroupRowChangeEvent : global::System.EventArgs {
            private ParameterGroupRow eventRow;
            private DataRowAction eventAction;
            public ParameterGroupRowChangeEvent(ParameterGroupRow row, DataRowAction action) { this.eventRow = row; this.eventAction = action; }
            public ParameterGroupRow Row { get { return this.eventRow; } }
            public DataRowAction Action { get { return this.eventAction; } }
        }
        public partial class ParameterTypeDataTable : global::System.Data.TypedTableBase<ParameterTypeRow> {
            private DataColumn columnParameterTypeDisciplineID;
            public DataColumn ParameterTypeDisciplineIDColumn { get { return this.columnParameterTypeDisciplineID; } }
            public int Count { get { return this.Rows.Count; } }
            public ParameterTypeRow this[int index] { get { return ((ParameterTypeRow)(this.Rows[index])); } }
            public void AddParameterTypeRow(ParameterTypeRow row) { this.Rows.Add(row); }
            public ParameterTypeRow AddParameterTypeRow(int ParameterTypeDisciplineID, int ID) {
                ParameterTypeRow rowParameterTypeRow = ((ParameterTypeRow)(this.NewRow()));
                object[] columnValuesArray = new object[] { ParameterTypeDisciplineID, ID };
                rowParameterTypeRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowParameterTypeRow);
                return rowParameterTypeRow;
            }
            public ParameterTypeRow FindByID(int ID) {
                return ((ParameterTypeRow)(this.Rows.Find(new object[] { ID })));
            }
            public override DataTable Clone() {
                ParameterTypeDataTable cln = ((ParameterTypeDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            protected override DataTable CreateInstance() { return new ParameterTypeDataTable(); }
            internal void InitVars() {
                this.columnParameterTypeDisciplineID = this.Columns["ParameterTypeDisciplineID"];
                this.columnID = this.Columns["ID"];
            }
            private void InitClass() {
                this.columnParameterTypeDisciplineID = new DataColumn("ParameterTypeDisciplineID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnParameterTypeDisciplineID);
                this.columnID = new DataColumn("ID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnID);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnID }, true));
                this.columnID.AllowDBNull = false;
            }
            public ParameterTypeRow NewParameterTypeRow() { return ((ParameterTypeRow)(this.NewRow())); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ParameterTypeRow(builder); }
            protected override global::System.Type GetRowType() { return typeof(ParameterTypeRow); }
            public void RemoveParameterTypeRow(ParameterTypeRow row) { this.Rows.Remove(row); }
        }
        public partial class ParameterTypeRow : DataRow {
            private ParameterTypeDataTable tableParameterType;
            internal ParameterTypeRow(DataRowBuilder rb) : base(rb) { this.tableParameterType = ((ParameterTypeDataTable)(this.Table)); }
            public int ParameterTypeDisciplineID { get { return ColumnValue<int>(this, this.tableParameterType.ParameterTypeDisciplineIDColumn); } set { this[this.tableParameterType.ParameterTypeDisciplineIDColumn] = value; } }
            public bool IsParameterTypeDisciplineIDNull() { return this.IsNull(this.tableParameterType.ParameterTypeDisciplineIDColumn); }
            public void SetParameterTypeDisciplineIDNull() { this[this.tableParameterType.ParameterTypeDisciplineIDColumn] = global::System.Convert.DBNull; }
            public int ID { get { return ColumnValue<int>(this, this.tableParameterType.IDColumn); } set { this[this.tableParameterType.IDColumn] = value; } }
            public bool IsIDNull() { return this.IsNull(this.tableParameterType.IDColumn); }
            public void SetIDNull() { this[this.tableParameterType.IDColumn] = global::System.Convert.DBNull; }
            public ParameterTypeDisciplineRow ParameterTypeDisciplineRow {
                get { return ((ParameterTypeDisciplineRow)(this.GetParentRow(this.Table.ParentRelations["FK_ParameterType_ParameterTypeDiscipline"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_ParameterType_ParameterTypeDiscipline"]); }
            }
            public ProjectFamilyParameterDefinitionRow[] GetProjectFamilyParameterDefinitionRows() {
                if ((this.Table.ChildRelations["FK_ProjectFamilyParameterDefinition_ParameterType"] == null)) { return new ProjectFamilyParameterDefinitionRow[0]; }
                return ((ProjectFamilyParameterDefinitionRow[])(this.GetChildRows(this.Table.ChildRelations["FK_ProjectFamilyParameterDefinition_ParameterType"])));
            }
            public ProjectGroupParameterDefinitionRow[] GetProjectGroupParameterDefinitionRows() {
                if ((this.Table.ChildRelations["FK_ProjectGroupParameterDefinition_ParameterType"] == null)) { return new ProjectGroupParameterDefinitionRow[0]; }
                return ((ProjectGroupParameterDefinitionRow[])(this.GetChildRows(this.Table.ChildRelations["FK_ProjectGroupParameterDefinition_ParameterType"])));
            }
            public ProjectInfoParameterRow[] GetProjectInfoParameterRows() {
                if ((this.Table.ChildRelations["FK_ProjectInfoParameter_ParameterType"] == null)) { return new ProjectInfoParameterRow[0]; }
                return ((ProjectInfoParameterRow[])(this.GetChildRows(this.Table.ChildRelations["FK_ProjectInfoParameter_ParameterType"])));
            }
            public ProjectParameterRow[] GetProjectParameterRows() {
                if ((this.Table.ChildRelations["FK_ProjectParameter_ParameterType"] == null)) { return new ProjectParameterRow[0]; }
                return ((ProjectParameterRow[])(this.GetChildRows(this.Table.ChildRelations["FK_ProjectParameter_ParameterType"])));
            }
            public ProjectScheduleFieldRow[] GetProjectScheduleFieldRows() {
                if ((this.Table.ChildRelations["FK_ProjectScheduleField_ParameterType"] == null)) { return new ProjectScheduleFieldRow[0]; }
                return ((ProjectScheduleFieldRow[])(this.GetChildRows(this.Table.ChildRelations["FK_ProjectScheduleField_ParameterType"])));
            }
            public UnitTypeRow[] GetUnitTypeRows() {
                if ((this.Table.ChildRelations["FK_UnitType_ParameterType"] == null)) { return new UnitTypeRow[0]; }
                return ((UnitTypeRow[])(this.GetChildRows(this.Table.ChildRelations["FK_UnitType_ParameterType"])));
            }
            public DefaultParameterGroupParameterTypeRow[] GetDefaultParameterGroupParameterTypeRows() {
                if ((this.Table.ChildRelations["FK_DefaultParameterGroupParameterType_ParameterType"] == null)) { return new DefaultParameterGroupParameterTypeRow[0]; }
                return ((DefaultParameterGroupParameterTypeRow[])(this.GetChildRows(this.Table.ChildRelations["FK_DefaultParameterGroupParameterType_ParameterType"])));
            }
            public SpecTypeIdRow[] GetSpecTypeIdRows() {
                if ((this.Table.ChildRelations["FK_SpecType_DefaultParameterType"] == null)) { return new SpecTypeIdRow[0]; }
                return ((SpecTypeIdRow[])(this.GetChildRows(this.Table.ChildRelations["FK_SpecType_DefaultParameterType"])));
            }
        }
        public class ParameterTypeRowChangeEvent : global::System.EventArgs {
            private ParameterTypeRow eventRow;
            private DataRowAction eventAction;
            public ParameterTypeRowChangeEvent(ParameterTypeRow row, DataRowAction action) { this.eventRow = row; this.eventAction = action; }
            public ParameterTypeRow Row { get { return this.eventRow; } }
            public DataRowAction Action { get { return this.eventAction; } }
        }
        public partial class ProjectFamilyDataTable : global::System.Data.TypedTableBase<ProjectFamilyRow> {
            private DataColumn columnProjectFileSnapshotID;
            private DataColumn columnCategoryID;
            private DataColumn columnElementID;
            private DataColumn columnIsSystemFamily;
            private DataColumn columnName;
            private DataColumn columnUniqueID;
            public ProjectFamilyDataTable() {
                this.TableName = global::EncodedStrings.StringStore.Get(600);
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            internal ProjectFamilyDataTable(DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) { this.CaseSensitive = table.CaseSensitive; }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) { this.Locale = table.Locale; }
                if ((table.Namespace != table.DataSet.Namespace)) { this.Namespace = table.Namespace; }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            protected ProjectFamilyDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context) {
                this.InitVars();
            }
            public DataColumn ProjectFileSnapshotIDColumn { get { return this.columnProjectFileSnapshotID; } }
            public DataColumn CategoryIDColumn { get { return this.columnCategoryID; } }
            public DataColumn ElementIDColumn { get { return this.columnElementID; } }
            public DataColumn IsSystemFamilyColumn { get { return this.columnIsSystemFamily; } }
            public DataColumn NameColumn { get { return this.columnName; } }
            public DataColumn UniqueIDColumn { get { return this.columnUniqueID; } }
            public int Count { get { return this.Rows.Count; } }
            public ProjectFamilyRow this[int index] { get { return ((ProjectFamilyRow)(this.Rows[index])); } }
            public void AddProjectFamilyRow(ProjectFamilyRow row) { this.Rows.Add(row); }
            public ProjectFamilyRow AddProjectFamilyRow(global::System.Guid ProjectFileSnapshotID, int CategoryID, int ElementID, bool IsSystemFamily) {
                ProjectFamilyRow rowProjectFamilyRow = ((ProjectFamilyRow)(this.NewRow()));
                object[] columnValuesArray = new object[] { ProjectFileSnapshotID, CategoryID, ElementID, IsSystemFamily };
                rowProjectFamilyRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowProjectFamilyRow);
                return rowProjectFamilyRow;
            }
            public ProjectFamilyRow FindByElementIDProjectFileSnapshotID(int ElementID, global::System.Guid ProjectFileSnapshotID) {
                return ((ProjectFamilyRow)(this.Rows.Find(new object[] { ElementID, ProjectFileSnapshotID })));
            }
            public override DataTable Clone() {
                ProjectFamilyDataTable cln = ((ProjectFamilyDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            protected override DataTable CreateInstance() { return new ProjectFamilyDataTable(); }
            internal void InitVars() {
                this.columnProjectFileSnapshotID = this.Columns["ProjectFileSnapshotID"];
                this.columnCategoryID = this.Columns["CategoryID"];
                this.columnElementID = this.Columns["ElementID"];
                this.columnIsSystemFamily = this.Columns["IsSystemFamily"];
                this.columnName = this.Columns["Name"];
                this.columnUniqueID = this.Columns["UniqueID"];
            }
            private void InitClass() {
                this.columnProjectFileSnapshotID = new DataColumn("ProjectFileSnapshotID", typeof(global::System.Guid), null, MappingType.Element);
                this.Columns.Add(this.columnProjectFileSnapshotID);
                this.columnCategoryID = new DataColumn("CategoryID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnCategoryID);
                this.columnElementID = new DataColumn("ElementID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnElementID);
                this.columnIsSystemFamily = new DataColumn("IsSystemFamily", typeof(bool), null, MappingType.Element);
                this.Columns.Add(this.columnIsSystemFamily);
                this.columnName = new DataColumn("Name", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnName);
                this.columnUniqueID = new DataColumn("UniqueID", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnUniqueID);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnElementID, this.columnProjectFileSnapshotID }, true));
                this.columnElementID.AllowDBNull = false;
                this.columnProjectFileSnapshotID.AllowDBNull = false;
            }
            public ProjectFamilyRow NewProjectFamilyRow() { return ((ProjectFamilyRow)(this.NewRow())); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ProjectFamilyRow(builder); }
            protected override global::System.Type GetRowType() { return typeof(ProjectFamilyRow); }
            public void RemoveProjectFamilyRow(ProjectFamilyRow row) { this.Rows.Remove(row); }
        }
        public partial class ProjectFamilyRow : DataRow {
            private ProjectFamilyDataTable tableProjectFamily;
            internal ProjectFamilyRow(DataRowBuilder rb) : base(rb) { this.tableProjectFamily = ((ProjectFamilyDataTable)(this.Table)); }
            public global::System.Guid ProjectFileSnapshotID { get { return ColumnValue<global::System.Guid>(this, this.tableProjectFamily.ProjectFileSnapshotIDColumn); } set { this[this.tableProjectFamily.ProjectFileSnapshotIDColumn] = value; } }
            public bool IsProjectFileSnapshotIDNull() { return this.IsNull(this.tableProjectFamily.ProjectFileSnapshotIDColumn); }
            public void SetProjectFileSnapshotIDNull() { this[this.tableProjectFamily.ProjectFileSnapshotIDColumn] = global::System.Convert.DBNull; }
            public int CategoryID { get { return ColumnValue<int>(this, this.tableProjectFamily.CategoryIDColumn); } set { this[this.tableProjectFamily.CategoryIDColumn] = value; } }
            public bool IsCategoryIDNull() { return this.IsNull(this.tableProjectFamily.CategoryIDColumn); }
            public void SetCategoryIDNull() { this[this.tableProjectFamily.CategoryIDColumn] = global::System.Convert.DBNull; }
            public int ElementID { get { return ColumnValue<int>(this, this.tableProjectFamily.ElementIDColumn); } set { this[this.tableProjectFamily.ElementIDColumn] = value; } }
            public bool IsElementIDNull() { return this.IsNull(this.tableProjectFamily.ElementIDColumn); }
            public void SetElementIDNull() { this[this.tableProjectFamily.ElementIDColumn] = global::System.Convert.DBNull; }
            public bool IsSystemFamily { get { return ColumnValue<bool>(this, this.tableProjectFamily.IsSystemFamilyColumn); } set { this[this.tableProjectFamily.IsSystemFamilyColumn] = value; } }
            public bool IsIsSystemFamilyNull() { return this.IsNull(this.tableProjectFamily.IsSystemFamilyColumn); }
            public void SetIsSystemFamilyNull() { this[this.tableProjectFamily.IsSystemFamilyColumn] = global::System.Convert.DBNull; }
            public ProjectFileSnapshotRow ProjectFileSnapshotRow {
                get { return ((ProjectFileSnapshotRow)(this.GetParentRow(this.Table.ParentRelations["FK_ProjectFamily_ElementSnapshot"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_ProjectFamily_ElementSnapshot"]); }
            }
            public CategoryRow CategoryRow {
                get { return ((CategoryRow)(this.GetParentRow(this.Table.ParentRelations["FK_ProjectFamily_ParameterValueCategory"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_ProjectFamily_ParameterValueCategory"]); }
            }
            public ProjectFamilyParameterDefinitionRow[] GetProjectFamilyParameterDefinitionRows() {
                if ((this.Table.ChildRelations["FK_ProjectFamilyParameterDefinition_ProjectFamily"] == null)) { return new ProjectFamilyParameterDefinitionRow[0]; }
                return ((ProjectFamilyParameterDefinitionRow[])(this.GetChildRows(this.Table.ChildRelations["FK_ProjectFamilyParameterDefinition_ProjectFamily"])));
            }
            public ProjectFamilyParameterValueRow[] GetProjectFamilyParameterValueRows() {
                if ((this.Table.ChildRelations["FK_ProjectFamilyParameterValue_ElementSnapshot"] == null)) { return new ProjectFamilyParameterValueRow[0]; }
                return ((ProjectFamilyParameterValueRow[])(this.GetChildRows(this.Table.ChildRelations["FK_ProjectFamilyParameterValue_ElementSnapshot"])));
            }
            public ProjectFamilyTypeRow[] GetProjectFamilyTypeRows() {
                if ((this.Table.ChildRelations["FK_ProjectFamilyType_ElementSnapshot"] == null)) { return new ProjectFamilyTypeRow[0]; }
                return ((ProjectFamilyTypeRow[])(this.GetChildRows(this.Table.ChildRelations["FK_ProjectFamilyType_ElementSnapshot"])));
            }
            public string Name { get { return ColumnValue<string>(this, this.tableProjectFamily.NameColumn); } set { this[this.tableProjectFamily.NameColumn] = value; } }
            public bool IsNameNull() { return this.IsNull(this.tableProjectFamily.NameColumn); }
            public string UniqueID { get { return ColumnValue<string>(this, this.tableProjectFamily.UniqueIDColumn); } set { this[this.tableProjectFamily.UniqueIDColumn] = value; } }
            public bool IsUniqueIDNull() { return this.IsNull(this.tableProjectFamily.UniqueIDColumn); }
        }
        public class ProjectFamilyRowChangeEvent : global::System.EventArgs {
            private ProjectFamilyRow eventRow;
            private DataRowAction eventAction;
            public ProjectFamilyRowChangeEvent(ProjectFamilyRow row, DataRowAction action) { this.eventRow = row; this.eventAction = action; }
            public ProjectFamilyRow Row { get { return this.eventRow; } }
            public DataRowAction Action { get { return this.eventAction; } }
        }
        public partial class ProjectFamilyInstanceDataTable : global::System.Data.TypedTableBase<ProjectFamilyInstanceRow> {
            private DataColumn columnProjectWorksetID;
            private DataColumn columnProjectFileSnapshotID;
            private DataColumn columnProjectFamilyTypeElementID;
            private DataColumn columnElementID;
            private DataColumn columnModelUpdatesStatusID;
            private DataColumn columnCreatedPhaseID;
            private DataColumn columnDemolishedPhaseID;
            private DataColumn columnLevelElementID;
            private DataColumn columnOwnerViewElementID;
            private DataColumn columnIsDesignOptionPrimary;
            private DataColumn columnUniqueID;
            public ProjectFamilyInstanceDataTable() {
                this.TableName = global::EncodedStrings.StringStore.Get(630);
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            internal ProjectFamilyInstanceDataTable(DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) { this.CaseSensitive = table.CaseSensitive; }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) { this.Locale = table.Locale; }
                if ((table.Namespace != table.DataSet.Namespace)) { this.Namespace = table.Namespace; }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            protected ProjectFamilyInstanceDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context) {
                this.InitVars();
            }
            public DataColumn ProjectWorksetIDColumn { get { return this.columnProjectWorksetID; } }
            public DataColumn ProjectFileSnapshotIDColumn { get { return this.columnProjectFileSnapshotID; } }
            public DataColumn ProjectFamilyTypeElementIDColumn { get { return this.columnProjectFamilyTypeElementID; } }
            public DataColumn ElementIDColumn { get { return this.columnElementID; } }
            public DataColumn ModelUpdatesStatusIDColumn { get { return this.columnModelUpdatesStatusID; } }
            public DataColumn CreatedPhaseIDColumn { get { return this.columnCreatedPhaseID; } }
            public DataColumn DemolishedPhaseIDColumn { get { return this.columnDemolishedPhaseID; } }
            public DataColumn LevelElementIDColumn { get { return this.columnLevelElementID; } }
            public DataColumn OwnerViewElementIDColumn { get { return this.columnOwnerViewElementID; } }
            public DataColumn IsDesignOptionPrimaryColumn { get { return this.columnIsDesignOptionPrimary; } }
            public DataColumn UniqueIDColumn { get { return this.columnUniqueID; } }
            public int Count { get { return this.Rows.Count; } }
            public ProjectFamilyInstanceRow this[int index] { get { return ((ProjectFamilyInstanceRow)(this.Rows[index])); } }
            public void AddProjectFamilyInstanceRow(ProjectFamilyInstanceRow row) { this.Rows.Add(row); }
            public ProjectFamilyInstanceRow AddProjectFamilyInstanceRow(int ProjectWorksetID, global::System.Guid ProjectFileSnapshotID, int ProjectFamilyTypeElementID, int ElementID, int ModelUpdatesStatusID, int CreatedPhaseID, int DemolishedPhaseID, int LevelElementID, int OwnerViewElementID, bool IsDesignOptionPrimary) {
                ProjectFamilyInstanceRow rowProjectFamilyInstanceRow = ((ProjectFamilyInstanceRow)(this.NewRow()));
                object[] columnValuesArray = new object[] { ProjectWorksetID, ProjectFileSnapshotID, ProjectFamilyTypeElementID, ElementID, ModelUpdatesStatusID, CreatedPhaseID, DemolishedPhaseID, LevelElementID, OwnerViewElementID, IsDesignOptionPrimary };
                rowProjectFamilyInstanceRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowProjectFamilyInstanceRow);
                return rowProjectFamilyInstanceRow;
            }
            public ProjectFamilyInstanceRow FindByElementIDProjectFileSnapshotID(int ElementID, global::System.Guid ProjectFileSnapshotID) {
                return ((ProjectFamilyInstanceRow)(this.Rows.Find(new object[] { ElementID, ProjectFileSnapshotID })));
            }
            public override DataTable Clone() {
                ProjectFamilyInstanceDataTable cln = ((ProjectFamilyInstanceDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            protected override DataTable CreateInstance() { return new ProjectFamilyInstanceDataTable(); }
            internal void InitVars() {
                this.columnProjectWorksetID = this.Columns["ProjectWorksetID"];
                this.columnProjectFileSnapshotID = this.Columns["ProjectFileSnapshotID"];
                this.columnProjectFamilyTypeElementID = this.Columns["ProjectFamilyTypeElementID"];
                this.columnElementID = this.Columns["ElementID"];
                this.columnModelUpdatesStatusID = this.Columns["ModelUpdatesStatusID"];
                this.columnCreatedPhaseID = this.Columns["CreatedPhaseID"];
                this.columnDemolishedPhaseID = this.Columns["DemolishedPhaseID"];
                this.columnLevelElementID = this.Columns["LevelElementID"];
                this.columnOwnerViewElementID = this.Columns["OwnerViewElementID"];
                this.columnIsDesignOptionPrimary = this.Columns["IsDesignOptionPrimary"];
                this.columnUniqueID = this.Columns["UniqueID"];
            }
            private void InitClass() {
                this.columnProjectWorksetID = new DataColumn("ProjectWorksetID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnProjectWorksetID);
                this.columnProjectFileSnapshotID = new DataColumn("ProjectFileSnapshotID", typeof(global::System.Guid), null, MappingType.Element);
                this.Columns.Add(this.columnProjectFileSnapshotID);
                this.columnProjectFamilyTypeElementID = new DataColumn("ProjectFamilyTypeElementID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnProjectFamilyTypeElementID);
                this.columnElementID = new DataColumn("ElementID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnElementID);
                this.columnModelUpdatesStatusID = new DataColumn("ModelUpdatesStatusID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnModelUpdatesStatusID);
                this.columnCreatedPhaseID = new DataColumn("CreatedPhaseID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnCreatedPhaseID);
                this.columnDemolishedPhaseID = new DataColumn("DemolishedPhaseID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnDemolishedPhaseID);
                this.columnLevelElementID = new DataColumn("LevelElementID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnLevelElementID);
                this.columnOwnerViewElementID = new DataColumn("OwnerViewElementID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnOwnerViewElementID);
                this.columnIsDesignOptionPrimary = new DataColumn("IsDesignOptionPrimary", typeof(bool), null, MappingType.Element);
                this.Columns.Add(this.columnIsDesignOptionPrimary);
                this.columnUniqueID = new DataColumn("UniqueID", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnUniqueID);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnElementID, this.columnProjectFileSnapshotID }, true));
                this.columnElementID.AllowDBNull = false;
                this.columnProjectFileSnapshotID.AllowDBNull = false;
            }
            public ProjectFamilyInstanceRow NewProjectFamilyInstanceRow() { return ((ProjectFamilyInstanceRow)(this.NewRow())); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ProjectFamilyInstanceRow(builder); }
            protected override global::System.Type GetRowType() { return typeof(ProjectFamilyInstanceRow); }
            public void RemoveProjectFamilyInstanceRow(ProjectFamilyInstanceRow row) { this.Rows.Remove(row); }
        }
        public partial class ProjectFamilyInstanceRow : DataRow {
            private ProjectFamilyInstanceDataTable tableProjectFamilyInstance;
            internal ProjectFamilyInstanceRow(DataRowBuilder rb) : base(rb) { this.tableProjectFamilyInstance = ((ProjectFamilyInstanceDataTable)(this.Table)); }
            public int ProjectWorksetID { get { return ColumnValue<int>(this, this.tableProjectFamilyInstance.ProjectWorksetIDColumn); } set { this[this.tableProjectFamilyInstance.ProjectWorksetIDColumn] = value; } }
            public bool IsProjectWorksetIDNull() { return this.IsNull(this.tableProjectFamilyInstance.ProjectWorksetIDColumn); }
            public void SetProjectWorksetIDNull() { this[this.tableProjectFamilyInstance.ProjectWorksetIDColumn] = global::System.Convert.DBNull; }
            public global::System.Guid ProjectFileSnapshotID { get { return ColumnValue<global::System.Guid>(this, this.tableProjectFamilyInstance.ProjectFileSnapshotIDColumn); } set { this[this.tableProjectFamilyInstance.ProjectFileSnapshotIDColumn] = value; } }
            public bool IsProjectFileSnapshotIDNull() { return this.IsNull(this.tableProjectFamilyInstance.ProjectFileSnapshotIDColumn); }
            public void SetProjectFileSnapshotIDNull() { this[this.tableProjectFamilyInstance.ProjectFileSnapshotIDColumn] = global::System.Convert.DBNull; }
            public int ProjectFamilyTypeElementID { get { return ColumnValue<int>(this, this.tableProjectFamilyInstance.ProjectFamilyTypeElementIDColumn); } set { this[this.tableProjectFamilyInstance.ProjectFamilyTypeElementIDColumn] = value; } }
            public bool IsProjectFamilyTypeElementIDNull() { return this.IsNull(this.tableProjectFamilyInstance.ProjectFamilyTypeElementIDColumn); }
            public void SetProjectFamilyTypeElementIDNull() { this[this.tableProjectFamilyInstance.ProjectFamilyTypeElementIDColumn] = global::System.Convert.DBNull; }
            public int ElementID { get { return ColumnValue<int>(this, this.tableProjectFamilyInstance.ElementIDColumn); } set { this[this.tableProjectFamilyInstance.ElementIDColumn] = value; } }
            public bool IsElementIDNull() { return this.IsNull(this.tableProjectFamilyInstance.ElementIDColumn); }
            public void SetElementIDNull() { this[this.tableProjectFamilyInstance.ElementIDColumn] = global::System.Convert.DBNull; }
            public int ModelUpdatesStatusID { get { return ColumnValue<int>(this, this.tableProjectFamilyInstance.ModelUpdatesStatusIDColumn); } set { this[this.tableProjectFamilyInstance.ModelUpdatesStatusIDColumn] = value; } }
            public bool IsModelUpdatesStatusIDNull() { return this.IsNull(this.tableProjectFamilyInstance.ModelUpdatesStatusIDColumn); }
            public void SetModelUpdatesStatusIDNull() { this[this.tableProjectFamilyInstance.ModelUpdatesStatusIDColumn] = global::System.Convert.DBNull; }
            public int CreatedPhaseID { get { return ColumnValue<int>(this, this.tableProjectFamilyInstance.CreatedPhaseIDColumn); } set { this[this.tableProjectFamilyInstance.CreatedPhaseIDColumn] = value; } }
            public bool IsCreatedPhaseIDNull() { return this.IsNull(this.tableProjectFamilyInstance.CreatedPhaseIDColumn); }
            public void SetCreatedPhaseIDNull() { this[this.tableProjectFamilyInstance.CreatedPhaseIDColumn] = global::System.Convert.DBNull; }
            public int DemolishedPhaseID { get { return ColumnValue<int>(this, this.tableProjectFamilyInstance.DemolishedPhaseIDColumn); } set { this[this.tableProjectFamilyInstance.DemolishedPhaseIDColumn] = value; } }
            public bool IsDemolishedPhaseIDNull() { return this.IsNull(this.tableProjectFamilyInstance.DemolishedPhaseIDColumn); }
            public void SetDemolishedPhaseIDNull() { this[this.tableProjectFamilyInstance.DemolishedPhaseIDColumn] = global::System.Convert.DBNull; }
            public int LevelElementID { get { return ColumnValue<int>(this, this.tableProjectFamilyInstance.LevelElementIDColumn); } set { this[this.tableProjectFamilyInstance.LevelElementIDColumn] = value; } }
            public bool IsLevelElementIDNull() { return this.IsNull(this.tableProjectFamilyInstance.LevelElementIDColumn); }
            public void SetLevelElementIDNull() { this[this.tableProjectFamilyInstance.LevelElementIDColumn] = global::System.Convert.DBNull; }
            public int OwnerViewElementID { get { return ColumnValue<int>(this, this.tableProjectFamilyInstance.OwnerViewElementIDColumn); } set { this[this.tableProjectFamilyInstance.OwnerViewElementIDColumn] = value; } }
            public bool IsOwnerViewElementIDNull() { return this.IsNull(this.tableProjectFamilyInstance.OwnerViewElementIDColumn); }
            public void SetOwnerViewElementIDNull() { this[this.tableProjectFamilyInstance.OwnerViewElementIDColumn] = global::System.Convert.DBNull; }
            public ProjectFamilyTypeRow ProjectFamilyTypeRowParent {
                get { return ((ProjectFamilyTypeRow)(this.GetParentRow(this.Table.ParentRelations["FK_ProjectFamilyInstance_ProjectFamilyType"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_ProjectFamilyInstance_ProjectFamilyType"]); }
            }
            public bool IsDesignOptionPrimary { get { return ColumnValue<bool>(this, this.tableProjectFamilyInstance.IsDesignOptionPrimaryColumn); } set { this[this.tableProjectFamilyInstance.IsDesignOptionPrimaryColumn] = value; } }
            public bool IsIsDesignOptionPrimaryNull() { return this.IsNull(this.tableProjectFamilyInstance.IsDesignOptionPrimaryColumn); }
            public void SetIsDesignOptionPrimaryNull() { this[this.tableProjectFamilyInstance.IsDesignOptionPrimaryColumn] = global::System.Convert.DBNull; }
            public ProjectWorksetRow ProjectWorksetRow {
                get { return ((ProjectWorksetRow)(this.GetParentRow(this.Table.ParentRelations["FK_ProjectWorkset_ProjectFileSnapshot"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_ProjectWorkset_ProjectFileSnapshot"]); }
            }
            public ProjectFamilyTypeRow ProjectFamilyTypeRow {
                get { return ((ProjectFamilyTypeRow)(this.GetParentRow(this.Table.ParentRelations["FK_ProjectFamilyInstance_ProjectFamilyType"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_ProjectFamilyInstance_ProjectFamilyType"]); }
            }
            public ProjectLevelRow ProjectLevelRow {
                get { return ((ProjectLevelRow)(this.GetParentRow(this.Table.ParentRelations["FK_ProjectView_ProjectFamilyInstanceElementSnapshot"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_ProjectView_ProjectFamilyInstanceElementSnapshot"]); }
            }
            public ProjectViewRow ProjectViewRow {
                get { return ((ProjectViewRow)(this.GetParentRow(this.Table.ParentRelations["FK_ProjectView_ProjectFamilyInstance"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_ProjectView_ProjectFamilyInstance"]); }
            }
            public ModelUpdatesStatusRow ModelUpdatesStatusRow {
                get { return ((ModelUpdatesStatusRow)(this.GetParentRow(this.Table.ParentRelations["FK_ProjectWorksetParameterValue_ModelUpdatesStatus"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_ProjectWorksetParameterValue_ModelUpdatesStatus"]); }
            }
            public ProjectFamilyInstanceParameterValueRow[] GetProjectFamilyInstanceParameterValueRows() {
                if ((this.Table.ChildRelations["FK_ProjectFamilyInstanceParameterValue_ProjectFamilyInstance"] == null)) { return new ProjectFamilyInstanceParameterValueRow[0]; }
                return ((ProjectFamilyInstanceParameterValueRow[])(this.GetChildRows(this.Table.ChildRelations["FK_ProjectFamilyInstanceParameterValue_ProjectFamilyInstance"])));
            }
            public ProjectFamilyInstancePhaseParameterValueRow[] GetProjectFamilyInstancePhaseParameterValueRows() {
                if ((this.Table.ChildRelations["FK_ProjectFamilyInstancePhaseParameterValue_ProjectFamilyInstance"] == null)) { return new ProjectFamilyInstancePhaseParameterValueRow[0]; }
                return ((ProjectFamilyInstancePhaseParameterValueRow[])(this.GetChildRows(this.Table.ChildRelations["FK_ProjectFamilyInstancePhaseParameterValue_ProjectFamilyInstance"])));
            }
            public ProjectFamilyInstanceDimensionSegmentRow[] GetProjectFamilyInstanceDimensionSegmentRows() {
                if ((this.Table.ChildRelations["FK_ProjectFamilyInstanceDimensionSegment_ProjectFamilyInstance"] == null)) { return new ProjectFamilyInstanceDimensionSegmentRow[0]; }
                return ((ProjectFamilyInstanceDimensionSegmentRow[])(this.GetChildRows(this.Table.ChildRelations["FK_ProjectFamilyInstanceDimensionSegment_ProjectFamilyInstance"])));
            }
            public ProjectWarningRow[] GetProjectWarningRows() {
                if ((this.Table.ChildRelations["FK_ProjectWarning_ProjectFamilyInstanceElementSnapshot"] == null)) { return new ProjectWarningRow[0]; }
                return ((ProjectWarningRow[])(this.GetChildRows(this.Table.ChildRelations["FK_ProjectWarning_ProjectFamilyInstanceElementSnapshot"])));
            }
            public ProjectGroupInstanceFamilyInstanceRow[] GetProjectGroupInstanceFamilyInstanceRows() {
                if ((this.Table.ChildRelations["FK_ProjectGroupInstanceFamilyInstance_ProjectFamilyInstance"] == null)) { return new ProjectGroupInstanceFamilyInstanceRow[0]; }
                return ((ProjectGroupInstanceFamilyInstanceRow[])(this.GetChildRows(this.Table.ChildRelations["FK_ProjectGroupInstanceFamilyInstance_ProjectFamilyInstance"])));
            }
            public string UniqueID { get { return ColumnValue<string>(this, this.tableProjectFamilyInstance.UniqueIDColumn); } set { this[this.tableProjectFamilyInstance.UniqueIDColumn] = value; } }
            public bool IsUniqueIDNull() { return this.IsNull(this.tableProjectFamilyInstance.UniqueIDColumn); }
        }
        public class ProjectFamilyInstanceRowChangeEvent : global::System.EventArgs {
            private ProjectFamilyInstanceRow eventRow;
            private DataRowAction eventAction;
            public ProjectFamilyInstanceRowChangeEvent(ProjectFamilyInstanceRow row, DataRowAction action) { this.eventRow = row; this.eventAction = action; }
            public ProjectFamilyInstanceRow Row { get { return this.eventRow; } }
            public DataRowAction Action { get { return this.eventAction; } }
        }
        public partial class ProjectFamilyInstanceParameterValueDataTable : global::System.Data.TypedTableBase<ProjectFamilyInstanceParameterValueRow> {
            private DataColumn columnProjectFamilyInstanceElementID;
            private DataColumn columnProjectFileSnapshotID;
            private DataColumn columnProjectFamilyParameterDefinitionElementID;
            private DataColumn columnProjectFamilyElementID;
            private DataColumn columnDisplayUnitsSymbolID;
            private DataColumn columnDisplayUnitsSymbolIsPrefixed;
            private DataColumn columnValueAsElementID;
            private DataColumn columnValueInSystemUnits;
            private DataColumn columnValueInDisplayUnits;
            private DataColumn columnValueAsString;
            public ProjectFamilyInstanceParameterValueDataTable() {
                this.TableName = global::EncodedStrings.StringStore.Get(676);
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            internal ProjectFamilyInstanceParameterValueDataTable(DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) { this.CaseSensitive = table.CaseSensitive; }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) { this.Locale = table.Locale; }
                if ((table.Namespace != table.DataSet.Namespace)) { this.Namespace = table.Namespace; }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            protected ProjectFamilyInstanceParameterValueDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context) {
                this.InitVars();
            }
            public DataColumn ProjectFamilyInstanceElementIDColumn { get { return this.columnProjectFamilyInstanceElementID; } }
            public DataColumn ProjectFileSnapshotIDColumn { get { return this.columnProjectFileSnapshotID; } }
            public DataColumn ProjectFamilyParameterDefinitionElementIDColumn { get { return this.columnProjectFamilyParameterDefinitionElementID; } }
            public DataColumn ProjectFamilyElementIDColumn { get { return this.columnProjectFamilyElementID; } }
            public DataColumn DisplayUnitsSymbolIDColumn { get { return this.columnDisplayUnitsSymbolID; } }
            public DataColumn DisplayUnitsSymbolIsPrefixedColumn { get { return this.columnDisplayUnitsSymbolIsPrefixed; } }
            public DataColumn ValueAsElementIDColumn { get { return this.columnValueAsElementID; } }
            public DataColumn ValueInSystemUnitsColumn { get { return this.columnValueInSystemUnits; } }
            public DataColumn ValueInDisplayUnitsColumn { get { return this.columnValueInDisplayUnits; } }
            public DataColumn ValueAsStringColumn { get { return this.columnValueAsString; } }
            public int Count { get { return this.Rows.Count; } }
            public ProjectFamilyInstanceParameterValueRow this[int index] { get { return ((ProjectFamilyInstanceParameterValueRow)(this.Rows[index])); } }
            public void AddProjectFamilyInstanceParameterValueRow(ProjectFamilyInstanceParameterValueRow row) { this.Rows.Add(row); }
            public ProjectFamilyInstanceParameterValueRow AddProjectFamilyInstanceParameterValueRow(int ProjectFamilyInstanceElementID, global::System.Guid ProjectFileSnapshotID, int ProjectFamilyParameterDefinitionElementID, int ProjectFamilyElementID, int DisplayUnitsSymbolID, bool DisplayUnitsSymbolIsPrefixed, int ValueAsElementID, double ValueInSystemUnits, double ValueInDisplayUnits, string ValueAsString) {
                ProjectFamilyInstanceParameterValueRow rowProjectFamilyInstanceParameterValueRow = ((ProjectFamilyInstanceParameterValueRow)(this.NewRow()));
                object[] columnValuesArray = new object[] { ProjectFamilyInstanceElementID, ProjectFileSnapshotID, ProjectFamilyParameterDefinitionElementID, ProjectFamilyElementID, DisplayUnitsSymbolID, DisplayUnitsSymbolIsPrefixed, ValueAsElementID, ValueInSystemUnits, ValueInDisplayUnits, ValueAsString };
                rowProjectFamilyInstanceParameterValueRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowProjectFamilyInstanceParameterValueRow);
                return rowProjectFamilyInstanceParameterValueRow;
            }
            public ProjectFamilyInstanceParameterValueRow FindByProjectFamilyParameterDefinitionElementIDProjectFileSnapshotIDProjectFamilyInstanceElementID(int ProjectFamilyParameterDefinitionElementID, global::System.Guid ProjectFileSnapshotID, int ProjectFamilyInstanceElementID) {
                return ((ProjectFamilyInstanceParameterValueRow)(this.Rows.Find(new object[] { ProjectFamilyParameterDefinitionElementID, ProjectFileSnapshotID, ProjectFamilyInstanceElementID })));
            }
            public override DataTable Clone() {
                ProjectFamilyInstanceParameterValueDataTable cln = ((ProjectFamilyInstanceParameterValueDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            protected override DataTable CreateInstance() { return new ProjectFamilyInstanceParameterValueDataTable(); }
            internal void InitVars() {
                this.columnProjectFamilyInstanceElementID = this.Columns["ProjectFamilyInstanceElementID"];
                this.columnProjectFileSnapshotID = this.Columns["ProjectFileSnapshotID"];
                this.columnProjectFamilyParameterDefinitionElementID = this.Columns["ProjectFamilyParameterDefinitionElementID"];
                this.columnProjectFamilyElementID = this.Columns["ProjectFamilyElementID"];
                this.columnDisplayUnitsSymbolID = this.Columns["DisplayUnitsSymbolID"];
                this.columnDisplayUnitsSymbolIsPrefixed = this.Columns["DisplayUnitsSymbolIsPrefixed"];
                this.columnValueAsElementID = this.Columns["ValueAsElementID"];
                this.columnValueInSystemUnits = this.Columns["ValueInSystemUnits"];
                this.columnValueInDisplayUnits = this.Columns["ValueInDisplayUnits"];
                this.columnValueAsString = this.Columns["ValueAsString"];
            }
            private void InitClass() {
                this.columnProjectFamilyInstanceElementID = new DataColumn("ProjectFamilyInstanceElementID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnProjectFamilyInstanceElementID);
                this.columnProjectFileSnapshotID = new DataColumn("ProjectFileSnapshotID", typeof(global::System.Guid), null, MappingType.Element);
                this.Columns.Add(this.columnProjectFileSnapshotID);
                this.columnProjectFamilyParameterDefinitionElementID = new DataColumn("ProjectFamilyParameterDefinitionElementID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnProjectFamilyParameterDefinitionElementID);
                this.columnProjectFamilyElementID = new DataColumn("ProjectFamilyElementID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnProjectFamilyElementID);
                this.columnDisplayUnitsSymbolID = new DataColumn("DisplayUnitsSymbolID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnDisplayUnitsSymbolID);
                this.columnDisplayUnitsSymbolIsPrefixed = new DataColumn("DisplayUnitsSymbolIsPrefixed", typeof(bool), null, MappingType.Element);
                this.Columns.Add(this.columnDisplayUnitsSymbolIsPrefixed);
                this.columnValueAsElementID = new DataColumn("ValueAsElementID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnValueAsElementID);
                this.columnValueInSystemUnits = new DataColumn("ValueInSystemUnits", typeof(double), null, MappingType.Element);
                this.Columns.Add(this.columnValueInSystemUnits);
                this.columnValueInDisplayUnits = new DataColumn("ValueInDisplayUnits", typeof(double), null, MappingType.Element);
                this.Columns.Add(this.columnValueInDisplayUnits);
                this.columnValueAsString = new DataColumn("ValueAsString", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnValueAsString);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnProjectFamilyParameterDefinitionElementID, this.columnProjectFileSnapshotID, this.columnProjectFamilyInstanceElementID }, true));
                this.columnProjectFamilyParameterDefinitionElementID.AllowDBNull = false;
                this.columnProjectFileSnapshotID.AllowDBNull = false;
                this.columnProjectFamilyInstanceElementID.AllowDBNull = false;
            }
            public ProjectFamilyInstanceParameterValueRow NewProjectFamilyInstanceParameterValueRow() { return ((ProjectFamilyInstanceParameterValueRow)(this.NewRow())); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ProjectFamilyInstanceParameterValueRow(builder); }
            protected override global::System.Type GetRowType() { return typeof(ProjectFamilyInstanceParameterValueRow); }
            public void RemoveProjectFamilyInstanceParameterValueRow(ProjectFamilyInstanceParameterValueRow row) { this.Rows.Remove(row); }
        }
        public partial class ProjectFamilyInstanceParameterValueRow : DataRow {
            private ProjectFamilyInstanceParameterValueDataTable tableProjectFamilyInstanceParameterValue;
            internal ProjectFamilyInstanceParameterValueRow(DataRowBuilder rb) : base(rb) { this.tableProjectFamilyInstanceParameterValue = ((ProjectFamilyInstanceParameterValueDataTable)(this.Table)); }
            public int ProjectFamilyInstanceElementID { get { return ColumnValue<int>(this, this.tableProjectFamilyInstanceParameterValue.ProjectFamilyInstanceElementIDColumn); } set { this[this.tableProjectFamilyInstanceParameterValue.ProjectFamilyInstanceElementIDColumn] = value; } }
            public bool IsProjectFamilyInstanceElementIDNull() { return this.IsNull(this.tableProjectFamilyInstanceParameterValue.ProjectFamilyInstanceElementIDColumn); }
            public void SetProjectFamilyInstanceElementIDNull() { this[this.tableProjectFamilyInstanceParameterValue.ProjectFamilyInstanceElementIDColumn] = global::System.Convert.DBNull; }
            public global::System.Guid ProjectFileSnapshotID { get { return ColumnValue<global::System.Guid>(this, this.tableProjectFamilyInstanceParameterValue.ProjectFileSnapshotIDColumn); } set { this[this.tableProjectFamilyInstanceParameterValue.ProjectFileSnapshotIDColumn] = value; } }
            public bool IsProjectFileSnapshotIDNull() { return this.IsNull(this.tableProjectFamilyInstanceParameterValue.ProjectFileSnapshotIDColumn); }
            public void SetProjectFileSnapshotIDNull() { this[this.tableProjectFamilyInstanceParameterValue.ProjectFileSnapshotIDColumn] = global::System.Convert.DBNull; }
            public int ProjectFamilyParameterDefinitionElementID { get { return ColumnValue<int>(this, this.tableProjectFamilyInstanceParameterValue.ProjectFamilyParameterDefinitionElementIDColumn); } set { this[this.tableProjectFamilyInstanceParameterValue.ProjectFamilyParameterDefinitionElementIDColumn] = value; } }
            public bool IsProjectFamilyParameterDefinitionElementIDNull() { return this.IsNull(this.tableProjectFamilyInstanceParameterValue.ProjectFamilyParameterDefinitionElementIDColumn); }
            public void SetProjectFamilyParameterDefinitionElementIDNull() { this[this.tableProjectFamilyInstanceParameterValue.ProjectFamilyParameterDefinitionElementIDColumn] = global::System.Convert.DBNull; }
            public int ProjectFamilyElementID { get { return ColumnValue<int>(this, this.tableProjectFamilyInstanceParameterValue.ProjectFamilyElementIDColumn); } set { this[this.tableProjectFamilyInstanceParameterValue.ProjectFamilyElementIDColumn] = value; } }
            public bool IsProjectFamilyElementIDNull() { return this.IsNull(this.tableProjectFamilyInstanceParameterValue.ProjectFamilyElementIDColumn); }
            public void SetProjectFamilyElementIDNull() { this[this.tableProjectFamilyInstanceParameterValue.ProjectFamilyElementIDColumn] = global::System.Convert.DBNull; }
            public int DisplayUnitsSymbolID { get { return ColumnValue<int>(this, this.tableProjectFamilyInstanceParameterValue.DisplayUnitsSymbolIDColumn); } set { this[this.tableProjectFamilyInstanceParameterValue.DisplayUnitsSymbolIDColumn] = value; } }
            public bool IsDisplayUnitsSymbolIDNull() { return this.IsNull(this.tableProjectFamilyInstanceParameterValue.DisplayUnitsSymbolIDColumn); }
            public void SetDisplayUnitsSymbolIDNull() { this[this.tableProjectFamilyInstanceParameterValue.DisplayUnitsSymbolIDColumn] = global::System.Convert.DBNull; }
            public bool DisplayUnitsSymbolIsPrefixed { get { return ColumnValue<bool>(this, this.tableProjectFamilyInstanceParameterValue.DisplayUnitsSymbolIsPrefixedColumn); } set { this[this.tableProjectFamilyInstanceParameterValue.DisplayUnitsSymbolIsPrefixedColumn] = value; } }
            public bool IsDisplayUnitsSymbolIsPrefixedNull() { return this.IsNull(this.tableProjectFamilyInstanceParameterValue.DisplayUnitsSymbolIsPrefixedColumn); }
            public void SetDisplayUnitsSymbolIsPrefixedNull() { this[this.tableProjectFamilyInstanceParameterValue.DisplayUnitsSymbolIsPrefixedColumn] = global::System.Convert.DBNull; }
            public int ValueAsElementID { get { return ColumnValue<int>(this, this.tableProjectFamilyInstanceParameterValue.ValueAsElementIDColumn); } set { this[this.tableProjectFamilyInstanceParameterValue.ValueAsElementIDColumn] = value; } }
            public bool IsValueAsElementIDNull() { return this.IsNull(this.tableProjectFamilyInstanceParameterValue.ValueAsElementIDColumn); }
            public void SetValueAsElementIDNull() { this[this.tableProjectFamilyInstanceParameterValue.ValueAsElementIDColumn] = global::System.Convert.DBNull; }
            public double ValueInSystemUnits { get { return ColumnValue<double>(this, this.tableProjectFamilyInstanceParameterValue.ValueInSystemUnitsColumn); } set { this[this.tableProjectFamilyInstanceParameterValue.ValueInSystemUnitsColumn] = value; } }
            public bool IsValueInSystemUnitsNull() { return this.IsNull(this.tableProjectFamilyInstanceParameterValue.ValueInSystemUnitsColumn); }
            public void SetValueInSystemUnitsNull() { this[this.tableProjectFamilyInstanceParameterValue.ValueInSystemUnitsColumn] = global::System.Convert.DBNull; }
            public double ValueInDisplayUnits { get { return ColumnValue<double>(this, this.tableProjectFamilyInstanceParameterValue.ValueInDisplayUnitsColumn); } set { this[this.tableProjectFamilyInstanceParameterValue.ValueInDisplayUnitsColumn] = value; } }
            public bool IsValueInDisplayUnitsNull() { return this.IsNull(this.tableProjectFamilyInstanceParameterValue.ValueInDisplayUnitsColumn); }
            public void SetValueInDisplayUnitsNull() { this[this.tableProjectFamilyInstanceParameterValue.ValueInDisplayUnitsColumn] = global::System.Convert.DBNull; }
            public ProjectFamilyParameterDefinitionRow ProjectFamilyParameterDefinitionRowParent {
                get { return ((ProjectFamilyParameterDefinitionRow)(this.GetParentRow(this.Table.ParentRelations["FK_ProjectFamilyInstanceParameterValue_ProjectFamilyParameterDefinition"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_ProjectFamilyInstanceParameterValue_ProjectFamilyParameterDefinition"]); }
            }
            public string ValueAsString { get { return ColumnValue<string>(this, this.tableProjectFamilyInstanceParameterValue.ValueAsStringColumn); } set { this[this.tableProjectFamilyInstanceParameterValue.ValueAsStringColumn] = value; } }
            public bool IsValueAsStringNull() { return this.IsNull(this.tableProjectFamilyInstanceParameterValue.ValueAsStringColumn); }
            public void SetValueAsStringNull() { this[this.tableProjectFamilyInstanceParameterValue.ValueAsStringColumn] = global::System.Convert.DBNull; }
            public ProjectFamilyInstanceRow ProjectFamilyInstanceRow {
                get { return ((ProjectFamilyInstanceRow)(this.GetParentRow(this.Table.ParentRelations["FK_ProjectFamilyInstanceParameterValue_ProjectFamilyInstance"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_ProjectFamilyInstanceParameterValue_ProjectFamilyInstance"]); }
            }
            public ProjectFamilyParameterDefinitionRow ProjectFamilyParameterDefinitionRow {
                get { return ((ProjectFamilyParameterDefinitionRow)(this.GetParentRow(this.Table.ParentRelations["FK_ProjectFamilyInstanceParameterValue_ProjectFamilyParameterDefinition"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_ProjectFamilyInstanceParameterValue_ProjectFamilyParameterDefinition"]); }
            }
            public UnitSymbolRow UnitSymbolRow {
                get { return ((UnitSymbolRow)(this.GetParentRow(this.Table.ParentRelations["FK_ProjectFamilyInstanceParameterValue_Units"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_ProjectFamilyInstanceParameterValue_Units"]); }
            }
        }
        public class ProjectFamilyInstanceParameterValueRowChangeEvent : global::System.EventArgs {
            private ProjectFamilyInstanceParameterValueRow eventRow;
            private DataRowAction eventAction;
            public ProjectFamilyInstanceParameterValueRowChangeEvent(ProjectFamilyInstanceParameterValueRow row, DataRowAction action) { this.eventRow = row; this.eventAction = action; }
            public ProjectFamilyInstanceParameterValueRow Row { get { return this.eventRow; } }
            public DataRowAction Action { get { return this.eventAction; } }
        }
        public partial class ProjectFamilyParameterDefinitionDataTable : global::System.Data.TypedTableBase<ProjectFamilyParameterDefinitionRow> {
            private DataColumn columnElementID;
            private DataColumn columnProjectFileSnapshotID;
            private DataColumn columnProjectFamilyElementID;
            private DataColumn columnFamilyTypeParameterCategoryID;
            private DataColumn columnStorageTypeID;
            private DataColumn columnParameterTypeID;
            private DataColumn columnParameterGroupID;
            private DataColumn columnSpecTypeIdTypeId;
            private DataColumn columnGroupTypeIdTypeId;
            private DataColumn columnBuiltInParameterID;
            private DataColumn columnParameterTypeIdTypeID;
            private DataColumn columnSharedParameterGUID;
            private DataColumn columnName;
            private DataColumn columnIsReadOnly;
            private DataColumn columnIsBuiltIn;
            private DataColumn columnIsInstance;
            private DataColumn columnVirtualParameterID;
            private DataColumn columnIsFamily;
            private DataColumn columnIsPhaseSpecific;
            public ProjectFamilyParameterDefinitionDataTable() {
                this.TableName = global::EncodedStrings.StringStore.Get(750);
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            internal ProjectFamilyParameterDefinitionDataTable(DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) { this.CaseSensitive = table.CaseSensitive; }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) { this.Locale = table.Locale; }
                if ((table.Namespace != table.DataSet.Namespace)) { this.Namespace = table.Namespace; }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            protected ProjectFamilyParameterDefinitionDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context) {
                this.InitVars();
            }
            public DataColumn ElementIDColumn { get { return this.columnElementID; } }
            public DataColumn ProjectFileSnapshotIDColumn { get { return this.columnProjectFileSnapshotID; } }
            public DataColumn ProjectFamilyElementIDColumn { get { return this.columnProjectFamilyElementID; } }
            public DataColumn FamilyTypeParameterCategoryIDColumn { get { return this.columnFamilyTypeParameterCategoryID; } }
            public DataColumn StorageTypeIDColumn { get { return this.columnStorageTypeID; } }
            public DataColumn ParameterTypeIDColumn { get { return this.columnParameterTypeID; } }
            public DataColumn ParameterGroupIDColumn { get { return this.columnParameterGroupID; } }
            public DataColumn SpecTypeIdTypeIdColumn { get { return this.columnSpecTypeIdTypeId; } }
            public DataColumn GroupTypeIdTypeIdColumn { get { return this.columnGroupTypeIdTypeId; } }
            public DataColumn BuiltInParameterIDColumn { get { return this.columnBuiltInParameterID; } }
            public DataColumn ParameterTypeIdTypeIDColumn { get { return this.columnParameterTypeIdTypeID; } }
            public DataColumn SharedParameterGUIDColumn { get { return this.columnSharedParameterGUID; } }
            public DataColumn NameColumn { get { return this.columnName; } }
            public DataColumn IsReadOnlyColumn { get { return this.columnIsReadOnly; } }
            public DataColumn IsBuiltInColumn { get { return this.columnIsBuiltIn; } }
            public DataColumn IsInstanceColumn { get { return this.columnIsInstance; } }
            public DataColumn VirtualParameterIDColumn { get { return this.columnVirtualParameterID; } }
            public DataColumn IsFamilyColumn { get { return this.columnIsFamily; } }
            public DataColumn IsPhaseSpecificColumn { get { return this.columnIsPhaseSpecific; } }
            public int Count { get { return this.Rows.Count; } }
            public ProjectFamilyParameterDefinitionRow this[int index] { get { return ((ProjectFamilyParameterDefinitionRow)(this.Rows[index])); } }
            public void AddProjectFamilyParameterDefinitionRow(ProjectFamilyParameterDefinitionRow row) { this.Rows.Add(row); }
            public ProjectFamilyParameterDefinitionRow AddProjectFamilyParameterDefinitionRow(int ElementID, global::System.Guid ProjectFileSnapshotID, int ProjectFamilyElementID, int FamilyTypeParameterCategoryID, int StorageTypeID, int ParameterTypeID, int ParameterGroupID, string SpecTypeIdTypeId, string GroupTypeIdTypeId, int BuiltInParameterID, string ParameterTypeIdTypeID, string SharedParameterGUID, string Name, bool IsReadOnly, bool IsBuiltIn, bool IsInstance, int VirtualParameterID, bool IsFamily, bool IsPhaseSpecific) {
                ProjectFamilyParameterDefinitionRow rowProjectFamilyParameterDefinitionRow = ((ProjectFamilyParameterDefinitionRow)(this.NewRow()));
                object[] columnValuesArray = new object[] { ElementID, ProjectFileSnapshotID, ProjectFamilyElementID, FamilyTypeParameterCategoryID, StorageTypeID, ParameterTypeID, ParameterGroupID, SpecTypeIdTypeId, GroupTypeIdTypeId, BuiltInParameterID, ParameterTypeIdTypeID, SharedParameterGUID, Name, IsReadOnly, IsBuiltIn, IsInstance, VirtualParameterID, IsFamily, IsPhaseSpecific };
                rowProjectFamilyParameterDefinitionRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowProjectFamilyParameterDefinitionRow);
                return rowProjectFamilyParameterDefinitionRow;
            }
            public ProjectFamilyParameterDefinitionRow FindByElementIDProjectFileSnapshotIDProjectFamilyElementID(int ElementID, global::System.Guid ProjectFileSnapshotID, int ProjectFamilyElementID) {
                return ((ProjectFamilyParameterDefinitionRow)(this.Rows.Find(new object[] { ElementID, ProjectFileSnapshotID, ProjectFamilyElementID })));
            }
            public override DataTable Clone() {
                ProjectFamilyParameterDefinitionDataTable cln = ((ProjectFamilyParameterDefinitionDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            protected override DataTable CreateInstance() { return new ProjectFamilyParameterDefinitionDataTable(); }
            internal void InitVars() {
                this.columnElementID = this.Columns["ElementID"];
                this.columnProjectFileSnapshotID = this.Columns["ProjectFileSnapshotID"];
                this.columnProjectFamilyElementID = this.Columns["ProjectFamilyElementID"];
                this.columnFamilyTypeParameterCategoryID = this.Columns["FamilyTypeParameterCategoryID"];
                this.columnStorageTypeID = this.Columns["StorageTypeID"];
                this.columnParameterTypeID = this.Columns["ParameterTypeID"];
                this.columnParameterGroupID = this.Columns["ParameterGroupID"];
                this.columnSpecTypeIdTypeId = this.Columns["SpecTypeIdTypeId"];
                this.columnGroupTypeIdTypeId = this.Columns["GroupTypeIdTypeId"];
                this.columnBuiltInParameterID = this.Columns["BuiltInParameterID"];
                this.columnParameterTypeIdTypeID = this.Columns["ParameterTypeIdTypeID"];
                this.columnSharedParameterGUID = this.Columns["SharedParameterGUID"];
                this.columnName = this.Columns["Name"];
                this.columnIsReadOnly = this.Columns["IsReadOnly"];
                this.columnIsBuiltIn = this.Columns["IsBuiltIn"];
                this.columnIsInstance = this.Columns["IsInstance"];
                this.columnVirtualParameterID = this.Columns["VirtualParameterID"];
                this.columnIsFamily = this.Columns["IsFamily"];
                this.columnIsPhaseSpecific = this.Columns["IsPhaseSpecific"];
            }
            private void InitClass() {
                this.columnElementID = new DataColumn("ElementID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnElementID);
                this.columnProjectFileSnapshotID = new DataColumn("ProjectFileSnapshotID", typeof(global::System.Guid), null, MappingType.Element);
                this.Columns.Add(this.columnProjectFileSnapshotID);
                this.columnProjectFamilyElementID = new DataColumn("ProjectFamilyElementID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnProjectFamilyElementID);
                this.columnFamilyTypeParameterCategoryID = new DataColumn("FamilyTypeParameterCategoryID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnFamilyTypeParameterCategoryID);
                this.columnStorageTypeID = new DataColumn("StorageTypeID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnStorageTypeID);
                this.columnParameterTypeID = new DataColumn("ParameterTypeID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnParameterTypeID);
                this.columnParameterGroupID = new DataColumn("ParameterGroupID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnParameterGroupID);
                this.columnSpecTypeIdTypeId = new DataColumn("SpecTypeIdTypeId", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnSpecTypeIdTypeId);
                this.columnGroupTypeIdTypeId = new DataColumn("GroupTypeIdTypeId", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnGroupTypeIdTypeId);
                this.columnBuiltInParameterID = new DataColumn("BuiltInParameterID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnBuiltInParameterID);
                this.columnParameterTypeIdTypeID = new DataColumn("ParameterTypeIdTypeID", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnParameterTypeIdTypeID);
                this.columnSharedParameterGUID = new DataColumn("SharedParameterGUID", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnSharedParameterGUID);
                this.columnName = new DataColumn("Name", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnName);
                this.columnIsReadOnly = new DataColumn("IsReadOnly", typeof(bool), null, MappingType.Element);
                this.Columns.Add(this.columnIsReadOnly);
                this.columnIsBuiltIn = new DataColumn("IsBuiltIn", typeof(bool), null, MappingType.Element);
                this.Columns.Add(this.columnIsBuiltIn);
                this.columnIsInstance = new DataColumn("IsInstance", typeof(bool), null, MappingType.Element);
                this.Columns.Add(this.columnIsInstance);
                this.columnVirtualParameterID = new DataColumn("VirtualParameterID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnVirtualParameterID);
                this.columnIsFamily = new DataColumn("IsFamily", typeof(bool), null, MappingType.Element);
                this.Columns.Add(this.columnIsFamily);
                this.columnIsPhaseSpecific = new DataColumn("IsPhaseSpecific", typeof(bool), null, MappingType.Element);
                this.Columns.Add(this.columnIsPhaseSpecific);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnElementID, this.columnProjectFileSnapshotID, this.columnProjectFamilyElementID }, true));
                this.columnElementID.AllowDBNull = false;
                this.columnProjectFileSnapshotID.AllowDBNull = false;
                this.columnProjectFamilyElementID.AllowDBNull = false;
            }
            public ProjectFamilyParameterDefinitionRow NewProjectFamilyParameterDefinitionRow() { return ((ProjectFamilyParameterDefinitionRow)(this.NewRow())); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ProjectFamilyParameterDefinitionRow(builder); }
            protected override global::System.Type GetRowType() { return typeof(ProjectFamilyParameterDefinitionRow); }
            public void RemoveProjectFamilyParameterDefinitionRow(ProjectFamilyParameterDefinitionRow row) { this.Rows.Remove(row); }
        }
        public partial class ProjectFamilyParameterDefinitionRow : DataRow {
            private ProjectFamilyParameterDefinitionDataTable tableProjectFamilyParameterDefinition;
            internal ProjectFamilyParameterDefinitionRow(DataRowBuilder rb) : base(rb) { this.tableProjectFamilyParameterDefinition = ((ProjectFamilyParameterDefinitionDataTable)(this.Table)); }
            public int ElementID { get { return ColumnValue<int>(this, this.tableProjectFamilyParameterDefinition.ElementIDColumn); } set { this[this.tableProjectFamilyParameterDefinition.ElementIDColumn] = value; } }
            public bool IsElementIDNull() { return this.IsNull(this.tableProjectFamilyParameterDefinition.ElementIDColumn); }
            public void SetElementIDNull() { this[this.tableProjectFamilyParameterDefinition.ElementIDColumn] = global::System.Convert.DBNull; }
            public global::System.Guid ProjectFileSnapshotID { get { return ColumnValue<global::System.Guid>(this, this.tableProjectFamilyParameterDefinition.ProjectFileSnapshotIDColumn); } set { this[this.tableProjectFamilyParameterDefinition.ProjectFileSnapshotIDColumn] = value; } }
            public bool IsProjectFileSnapshotIDNull() { return this.IsNull(this.tableProjectFamilyParameterDefinition.ProjectFileSnapshotIDColumn); }
            public void SetProjectFileSnapshotIDNull() { this[this.tableProjectFamilyParameterDefinition.ProjectFileSnapshotIDColumn] = global::System.Convert.DBNull; }
            public int ProjectFamilyElementID { get { return ColumnValue<int>(this, this.tableProjectFamilyParameterDefinition.ProjectFamilyElementIDColumn); } set { this[this.tableProjectFamilyParameterDefinition.ProjectFamilyElementIDColumn] = value; } }
            public bool IsProjectFamilyElementIDNull() { return this.IsNull(this.tableProjectFamilyParameterDefinition.ProjectFamilyElementIDColumn); }
            public void SetProjectFamilyElementIDNull() { this[this.tableProjectFamilyParameterDefinition.ProjectFamilyElementIDColumn] = global::System.Convert.DBNull; }
            public int FamilyTypeParameterCategoryID { get { return ColumnValue<int>(this, this.tableProjectFamilyParameterDefinition.FamilyTypeParameterCategoryIDColumn); } set { this[this.tableProjectFamilyParameterDefinition.FamilyTypeParameterCategoryIDColumn] = value; } }
            public bool IsFamilyTypeParameterCategoryIDNull() { return this.IsNull(this.tableProjectFamilyParameterDefinition.FamilyTypeParameterCategoryIDColumn); }
            public void SetFamilyTypeParameterCategoryIDNull() { this[this.tableProjectFamilyParameterDefinition.FamilyTypeParameterCategoryIDColumn] = global::System.Convert.DBNull; }
            public int StorageTypeID { get { return ColumnValue<int>(this, this.tableProjectFamilyParameterDefinition.StorageTypeIDColumn); } set { this[this.tableProjectFamilyParameterDefinition.StorageTypeIDColumn] = value; } }
            public bool IsStorageTypeIDNull() { return this.IsNull(this.tableProjectFamilyParameterDefinition.StorageTypeIDColumn); }
            public void SetStorageTypeIDNull() { this[this.tableProjectFamilyParameterDefinition.StorageTypeIDColumn] = global::System.Convert.DBNull; }
            public int ParameterTypeID { get { return ColumnValue<int>(this, this.tableProjectFamilyParameterDefinition.ParameterTypeIDColumn); } set { this[this.tableProjectFamilyParameterDefinition.ParameterTypeIDColumn] = value; } }
            public bool IsParameterTypeIDNull() { return this.IsNull(this.tableProjectFamilyParameterDefinition.ParameterTypeIDColumn); }
            public void SetParameterTypeIDNull() { this[this.tableProjectFamilyParameterDefinition.ParameterTypeIDColumn] = global::System.Convert.DBNull; }
            public int ParameterGroupID { get { return ColumnValue<int>(this, this.tableProjectFamilyParameterDefinition.ParameterGroupIDColumn); } set { this[this.tableProjectFamilyParameterDefinition.ParameterGroupIDColumn] = value; } }
            public bool IsParameterGroupIDNull() { return this.IsNull(this.tableProjectFamilyParameterDefinition.ParameterGroupIDColumn); }
            public void SetParameterGroupIDNull() { this[this.tableProjectFamilyParameterDefinition.ParameterGroupIDColumn] = global::System.Convert.DBNull; }
            public string SpecTypeIdTypeId { get { return ColumnValue<string>(this, this.tableProjectFamilyParameterDefinition.SpecTypeIdTypeIdColumn); } set { this[this.tableProjectFamilyParameterDefinition.SpecTypeIdTypeIdColumn] = value; } }
            public bool IsSpecTypeIdTypeIdNull() { return this.IsNull(this.tableProjectFamilyParameterDefinition.SpecTypeIdTypeIdColumn); }
            public void SetSpecTypeIdTypeIdNull() { this[this.tableProjectFamilyParameterDefinition.SpecTypeIdTypeIdColumn] = global::System.Convert.DBNull; }
            public string GroupTypeIdTypeId { get { return ColumnValue<string>(this, this.tableProjectFamilyParameterDefinition.GroupTypeIdTypeIdColumn); } set { this[this.tableProjectFamilyParameterDefinition.GroupTypeIdTypeIdColumn] = value; } }
            public bool IsGroupTypeIdTypeIdNull() { return this.IsNull(this.tableProjectFamilyParameterDefinition.GroupTypeIdTypeIdColumn); }
            public void SetGroupTypeIdTypeIdNull() { this[this.tableProjectFamilyParameterDefinition.GroupTypeIdTypeIdColumn] = global::System.Convert.DBNull; }
            public int BuiltInParameterID { get { return ColumnValue<int>(this, this.tableProjectFamilyParameterDefinition.BuiltInParameterIDColumn); } set { this[this.tableProjectFamilyParameterDefinition.BuiltInParameterIDColumn] = value; } }
            public bool IsBuiltInParameterIDNull() { return this.IsNull(this.tableProjectFamilyParameterDefinition.BuiltInParameterIDColumn); }
            public void SetBuiltInParameterIDNull() { this[this.tableProjectFamilyParameterDefinition.BuiltInParameterIDColumn] = global::System.Convert.DBNull; }
            public string ParameterTypeIdTypeID { get { return ColumnValue<string>(this, this.tableProjectFamilyParameterDefinition.ParameterTypeIdTypeIDColumn); } set { this[this.tableProjectFamilyParameterDefinition.ParameterTypeIdTypeIDColumn] = value; } }
            public bool IsParameterTypeIdTypeIDNull() { return this.IsNull(this.tableProjectFamilyParameterDefinition.ParameterTypeIdTypeIDColumn); }
            public void SetParameterTypeIdTypeIDNull() { this[this.tableProjectFamilyParameterDefinition.ParameterTypeIdTypeIDColumn] = global::System.Convert.DBNull; }
            public string SharedParameterGUID { get { return ColumnValue<string>(this, this.tableProjectFamilyParameterDefinition.SharedParameterGUIDColumn); } set { this[this.tableProjectFamilyParameterDefinition.SharedParameterGUIDColumn] = value; } }
            public bool IsSharedParameterGUIDNull() { return this.IsNull(this.tableProjectFamilyParameterDefinition.SharedParameterGUIDColumn); }
            public void SetSharedParameterGUIDNull() { this[this.tableProjectFamilyParameterDefinition.SharedParameterGUIDColumn] = global::System.Convert.DBNull; }
            public string Name { get { return ColumnValue<string>(this, this.tableProjectFamilyParameterDefinition.NameColumn); } set { this[this.tableProjectFamilyParameterDefinition.NameColumn] = value; } }
            public bool IsNameNull() { return this.IsNull(this.tableProjectFamilyParameterDefinition.NameColumn); }
            public void SetNameNull() { this[this.tableProjectFamilyParameterDefinition.NameColumn] = global::System.Convert.DBNull; }
            public bool IsReadOnly { get { return ColumnValue<bool>(this, this.tableProjectFamilyParameterDefinition.IsReadOnlyColumn); } set { this[this.tableProjectFamilyParameterDefinition.IsReadOnlyColumn] = value; } }
            public bool IsIsReadOnlyNull() { return this.IsNull(this.tableProjectFamilyParameterDefinition.IsReadOnlyColumn); }
            public void SetIsReadOnlyNull() { this[this.tableProjectFamilyParameterDefinition.IsReadOnlyColumn] = global::System.Convert.DBNull; }
            public bool IsBuiltIn { get { return ColumnValue<bool>(this, this.tableProjectFamilyParameterDefinition.IsBuiltInColumn); } set { this[this.tableProjectFamilyParameterDefinition.IsBuiltInColumn] = value; } }
            public bool IsIsBuiltInNull() { return this.IsNull(this.tableProjectFamilyParameterDefinition.IsBuiltInColumn); }
            public void SetIsBuiltInNull() { this[this.tableProjectFamilyParameterDefinition.IsBuiltInColumn] = global::System.Convert.DBNull; }
            public bool IsInstance { get { return ColumnValue<bool>(this, this.tableProjectFamilyParameterDefinition.IsInstanceColumn); } set { this[this.tableProjectFamilyParameterDefinition.IsInstanceColumn] = value; } }
            public bool IsIsInstanceNull() { return this.IsNull(this.tableProjectFamilyParameterDefinition.IsInstanceColumn); }
            public void SetIsInstanceNull() { this[this.tableProjectFamilyParameterDefinition.IsInstanceColumn] = global::System.Convert.DBNull; }
            public int VirtualParameterID { get { return ColumnValue<int>(this, this.tableProjectFamilyParameterDefinition.VirtualParameterIDColumn); } set { this[this.tableProjectFamilyParameterDefinition.VirtualParameterIDColumn] = value; } }
            public bool IsVirtualParameterIDNull() { return this.IsNull(this.tableProjectFamilyParameterDefinition.VirtualParameterIDColumn); }
            public void SetVirtualParameterIDNull() { this[this.tableProjectFamilyParameterDefinition.VirtualParameterIDColumn] = global::System.Convert.DBNull; }
            public bool IsFamily { get { return ColumnValue<bool>(this, this.tableProjectFamilyParameterDefinition.IsFamilyColumn); } set { this[this.tableProjectFamilyParameterDefinition.IsFamilyColumn] = value; } }
            public bool IsIsFamilyNull() { return this.IsNull(this.tableProjectFamilyParameterDefinition.IsFamilyColumn); }
            public void SetIsFamilyNull() { this[this.tableProjectFamilyParameterDefinition.IsFamilyColumn] = global::System.Convert.DBNull; }
            public bool IsPhaseSpecific { get { return ColumnValue<bool>(this, this.tableProjectFamilyParameterDefinition.IsPhaseSpecificColumn); } set { this[this.tableProjectFamilyParameterDefinition.IsPhaseSpecificColumn] = value; } }
            public bool IsIsPhaseSpecificNull() { return this.IsNull(this.tableProjectFamilyParameterDefinition.IsPhaseSpecificColumn); }
            public void SetIsPhaseSpecificNull() { this[this.tableProjectFamilyParameterDefinition.IsPhaseSpecificColumn] = global::System.Convert.DBNull; }
            public CategoryRow CategoryRow {
                get { return ((CategoryRow)(this.GetParentRow(this.Table.ParentRelations["FK_ProjectFamilyParameterDefinition_ParameterValueCategory"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_ProjectFamilyParameterDefinition_ParameterValueCategory"]); }
            }
            public StorageTypeRow StorageTypeRow {
                get { return ((StorageTypeRow)(this.GetParentRow(this.Table.ParentRelations["FK_ProjectFamilyParameterDefinition_ParameterValueStorageType"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_ProjectFamilyParameterDefinition_ParameterValueStorageType"]); }
            }
            public ParameterTypeRow ParameterTypeRow {
                get { return ((ParameterTypeRow)(this.GetParentRow(this.Table.ParentRelations["FK_ProjectFamilyParameterDefinition_ParameterType"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_ProjectFamilyParameterDefinition_ParameterType"]); }
            }
            public ParameterGroupRow ParameterGroupRow {
                get { return ((ParameterGroupRow)(this.GetParentRow(this.Table.ParentRelations["FK_ProjectFamilyParameterDefinition_ParameterGroup"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_ProjectFamilyParameterDefinition_ParameterGroup"]); }
            }
            public ProjectFamilyRow ProjectFamilyRow {
                get { return ((ProjectFamilyRow)(this.GetParentRow(this.Table.ParentRelations["FK_ProjectFamilyParameterDefinition_ProjectFamily"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_ProjectFamilyParameterDefinition_ProjectFamily"]); }
            }
            public SpecTypeIdRow SpecTypeIdRow {
                get { return ((SpecTypeIdRow)(this.GetParentRow(this.Table.ParentRelations["FK_ProjectFamilyParameterDefinition_SpecType"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_ProjectFamilyParameterDefinition_SpecType"]); }
            }
            public GroupTypeIdRow GroupTypeIdRow {
                get { return ((GroupTypeIdRow)(this.GetParentRow(this.Table.ParentRelations["FK_ProjectFamilyParameterDefinition_GroupType"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_ProjectFamilyParameterDefinition_GroupType"]); }
            }
            public ProjectFamilyInstanceParameterValueRow[] GetProjectFamilyInstanceParameterValueRows() {
                if ((this.Table.ChildRelations["FK_ProjectFamilyInstanceParameterValue_ProjectFamilyParameterDefinition"] == null)) { return new ProjectFamilyInstanceParameterValueRow[0]; }
                return ((ProjectFamilyInstanceParameterValueRow[])(this.GetChildRows(this.Table.ChildRelations["FK_ProjectFamilyInstanceParameterValue_ProjectFamilyParameterDefinition"])));
            }
            public ProjectFamilyParameterValueRow[] GetProjectFamilyParameterValueRows() {
                if ((this.Table.ChildRelations["FK_ProjectFamilyParameterValue_ProjectFamilyParameterDefinition"] == null)) { return new ProjectFamilyParameterValueRow[0]; }
                return ((ProjectFamilyParameterValueRow[])(this.GetChildRows(this.Table.ChildRelations["FK_ProjectFamilyParameterValue_ProjectFamilyParameterDefinition"])));
            }
            public ProjectFamilyTypeParameterValueRow[] GetProjectFamilyTypeParameterValueRows() {
                if ((this.Table.ChildRelations["FK_ProjectFamilyTypeParameterValue_ProjectFamilyParameterDefinition"] == null)) { return new ProjectFamilyTypeParameterValueRow[0]; }
                return ((ProjectFamilyTypeParameterValueRow[])(this.GetChildRows(this.Table.ChildRelations["FK_ProjectFamilyTypeParameterValue_ProjectFamilyParameterDefinition"])));
            }
            public ProjectFamilyInstancePhaseParameterValueRow[] GetProjectFamilyInstancePhaseParameterValueRows() {
                if ((this.Table.ChildRelations["FK_ProjectFamilyInstancePhaseParameterValue_ProjectFamilyParameterDefinition"] == null)) { return new ProjectFamilyInstancePhaseParameterValueRow[0]; }
                return ((ProjectFamilyInstancePhaseParameterValueRow[])(this.GetChildRows(this.Table.ChildRelations["FK_ProjectFamilyInstancePhaseParameterValue_ProjectFamilyParameterDefinition"])));
            }
        }
        public class ProjectFamilyParameterDefinitionRowChangeEvent : global::System.EventArgs {
            private ProjectFamilyParameterDefinitionRow eventRow;
            private DataRowAction eventAction;
            public ProjectFamilyParameterDefinitionRowChangeEvent(ProjectFamilyParameterDefinitionRow row, DataRowAction action) { this.eventRow = row; this.eventAction = action; }
            public ProjectFamilyParameterDefinitionRow Row { get { return this.eventRow; } }
            public DataRowAction Action { get { return this.eventAction; } }
        }
        public partial class ProjectFamilyParameterValueDataTable : global::System.Data.TypedTableBase<ProjectFamilyParameterValueRow> {
            private DataColumn columnDisplayUnitsSymbolID;
            private DataColumn columnProjectFamilyParameterDefinitionElementID;
            private DataColumn columnProjectFileSnapshotID;
            private DataColumn columnProjectFamilyElementID;
            private DataColumn columnDisplayUnitsSymbolIsPrefixed;
            private DataColumn columnValueAsString;
            private DataColumn columnValueAsElementID;
            private DataColumn columnValueInSystemUnits;
            private DataColumn columnValueInDisplayUnits;
            public ProjectFamilyParameterValueDataTable() {
                this.TableName = global::EncodedStrings.StringStore.Get(818);
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            internal ProjectFamilyParameterValueDataTable(DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) { this.CaseSensitive = table.CaseSensitive; }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) { this.Locale = table.Locale; }
                if ((table.Namespace != table.DataSet.Namespace)) { this.Namespace = table.Namespace; }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            protected ProjectFamilyParameterValueDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context) {
                this.InitVars();
            }
            public DataColumn DisplayUnitsSymbolIDColumn { get { return this.columnDisplayUnitsSymbolID; } }
            public DataColumn ProjectFamilyParameterDefinitionElementIDColumn { get { return this.columnProjectFamilyParameterDefinitionElementID; } }
            public DataColumn ProjectFileSnapshotIDColumn { get { return this.columnProjectFileSnapshotID; } }
            public DataColumn ProjectFamilyElementIDColumn { get { return this.columnProjectFamilyElementID; } }
            public DataColumn DisplayUnitsSymbolIsPrefixedColumn { get { return this.columnDisplayUnitsSymbolIsPrefixed; } }
            public DataColumn ValueAsStringColumn { get { return this.columnValueAsString; } }
            public DataColumn ValueAsElementIDColumn { get { return this.columnValueAsElementID; } }
            public DataColumn ValueInSystemUnitsColumn { get { return this.columnValueInSystemUnits; } }
            public DataColumn ValueInDisplayUnitsColumn { get { return this.columnValueInDisplayUnits; } }
            public int Count { get { return this.Rows.Count; } }
            public ProjectFamilyParameterValueRow this[int index] { get { return ((ProjectFamilyParameterValueRow)(this.Rows[index])); } }
            public void AddProjectFamilyParameterValueRow(ProjectFamilyParameterValueRow row) { this.Rows.Add(row); }
            public ProjectFamilyParameterValueRow AddProjectFamilyParameterValueRow(int DisplayUnitsSymbolID, int ProjectFamilyParameterDefinitionElementID, global::System.Guid ProjectFileSnapshotID, int ProjectFamilyElementID, bool DisplayUnitsSymbolIsPrefixed, string ValueAsString, int ValueAsElementID, double ValueInSystemUnits, double ValueInDisplayUnits) {
                ProjectFamilyParameterValueRow rowProjectFamilyParameterValueRow = ((ProjectFamilyParameterValueRow)(this.NewRow()));
                object[] columnValuesArray = new object[] { DisplayUnitsSymbolID, ProjectFamilyParameterDefinitionElementID, ProjectFileSnapshotID, ProjectFamilyElementID, DisplayUnitsSymbolIsPrefixed, ValueAsString, ValueAsElementID, ValueInSystemUnits, ValueInDisplayUnits };
                rowProjectFamilyParameterValueRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowProjectFamilyParameterValueRow);
                return rowProjectFamilyParameterValueRow;
            }
            public ProjectFamilyParameterValueRow FindByProjectFamilyParameterDefinitionElementIDProjectFileSnapshotIDProjectFamilyElementID(int ProjectFamilyParameterDefinitionElementID, global::System.Guid ProjectFileSnapshotID, int ProjectFamilyElementID) {
                return ((ProjectFamilyParameterValueRow)(this.Rows.Find(new object[] { ProjectFamilyParameterDefinitionElementID, ProjectFileSnapshotID, ProjectFamilyElementID })));
            }
            public override DataTable Clone() {
                ProjectFamilyParameterValueDataTable cln = ((ProjectFamilyParameterValueDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            protected override DataTable CreateInstance() { return new ProjectFamilyParameterValueDataTable(); }
            internal void InitVars() {
                this.columnDisplayUnitsSymbolID = this.Columns["DisplayUnitsSymbolID"];
                this.columnProjectFamilyParameterDefinitionElementID = this.Columns["ProjectFamilyParameterDefinitionElementID"];
                this.columnProjectFileSnapshotID = this.Columns["ProjectFileSnapshotID"];
                this.columnProjectFamilyElementID = this.Columns["ProjectFamilyElementID"];
                this.columnDisplayUnitsSymbolIsPrefixed = this.Columns["DisplayUnitsSymbolIsPrefixed"];
                this.columnValueAsString = this.Columns["ValueAsString"];
                this.columnValueAsElementID = this.Columns["ValueAsElementID"];
                this.columnValueInSystemUnits = this.Columns["ValueInSystemUnits"];
                this.columnValueInDisplayUnits = this.Columns["ValueInDisplayUnits"];
            }
            private void InitClass() {
                this.columnDisplayUnitsSymbolID = new DataColumn("DisplayUnitsSymbolID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnDisplayUnitsSymbolID);
                this.columnProjectFamilyParameterDefinitionElementID = new DataColumn("ProjectFamilyParameterDefinitionElementID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnProjectFamilyParameterDefinitionElementID);
                this.columnProjectFileSnapshotID = new DataColumn("ProjectFileSnapshotID", typeof(global::System.Guid), null, MappingType.Element);
                this.Columns.Add(this.columnProjectFileSnapshotID);
                this.columnProjectFamilyElementID = new DataColumn("ProjectFamilyElementID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnProjectFamilyElementID);
                this.columnDisplayUnitsSymbolIsPrefixed = new DataColumn("DisplayUnitsSymbolIsPrefixed", typeof(bool), null, MappingType.Element);
                this.Columns.Add(this.columnDisplayUnitsSymbolIsPrefixed);
                this.columnValueAsString = new DataColumn("ValueAsString", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnValueAsString);
                this.columnValueAsElementID = new DataColumn("ValueAsElementID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnValueAsElementID);
                this.columnValueInSystemUnits = new DataColumn("ValueInSystemUnits", typeof(double), null, MappingType.Element);
                this.Columns.Add(this.columnValueInSystemUnits);
                this.columnValueInDisplayUnits = new DataColumn("ValueInDisplayUnits", typeof(double), null, MappingType.Element);
                this.Columns.Add(this.columnValueInDisplayUnits);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnProjectFamilyParameterDefinitionElementID, this.columnProjectFileSnapshotID, this.columnProjectFamilyElementID }, true));
                this.columnProjectFamilyParameterDefinitionElementID.AllowDBNull = false;
                this.columnProjectFileSnapshotID.AllowDBNull = false;
                this.columnProjectFamilyElementID.AllowDBNull = false;
            }
            public ProjectFamilyParameterValueRow NewProjectFamilyParameterValueRow() { return ((ProjectFamilyParameterValueRow)(this.NewRow())); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ProjectFamilyParameterValueRow(builder); }
            protected override global::System.Type GetRowType() { return typeof(ProjectFamilyParameterValueRow); }
            public void RemoveProjectFamilyParameterValueRow(ProjectFamilyParameterValueRow row) { this.Rows.Remove(row); }
        }
        public partial class ProjectFamilyParameterValueRow : DataRow {
            private ProjectFamilyParameterValueDataTable tableProjectFamilyParameterValue;
            internal ProjectFamilyParameterValueRow(DataRowBuilder rb) : base(rb) { this.tableProjectFamilyParameterValue = ((ProjectFamilyParameterValueDataTable)(this.Table)); }
            public int DisplayUnitsSymbolID { get { return ColumnValue<int>(this, this.tableProjectFamilyParameterValue.DisplayUnitsSymbolIDColumn); } set { this[this.tableProjectFamilyParameterValue.DisplayUnitsSymbolIDColumn] = value; } }
            public bool IsDisplayUnitsSymbolIDNull() { return this.IsNull(this.tableProjectFamilyParameterValue.DisplayUnitsSymbolIDColumn); }
            public void SetDisplayUnitsSymbolIDNull() { this[this.tableProjectFamilyParameterValue.DisplayUnitsSymbolIDColumn] = global::System.Convert.DBNull; }
            public int ProjectFamilyParameterDefinitionElementID { get { return ColumnValue<int>(this, this.tableProjectFamilyParameterValue.ProjectFamilyParameterDefinitionElementIDColumn); } set { this[this.tableProjectFamilyParameterValue.ProjectFamilyParameterDefinitionElementIDColumn] = value; } }
            public bool IsProjectFamilyParameterDefinitionElementIDNull() { return this.IsNull(this.tableProjectFamilyParameterValue.ProjectFamilyParameterDefinitionElementIDColumn); }
            public void SetProjectFamilyParameterDefinitionElementIDNull() { this[this.tableProjectFamilyParameterValue.ProjectFamilyParameterDefinitionElementIDColumn] = global::System.Convert.DBNull; }
            public global::System.Guid ProjectFileSnapshotID { get { return ColumnValue<global::System.Guid>(this, this.tableProjectFamilyParameterValue.ProjectFileSnapshotIDColumn); } set { this[this.tableProjectFamilyParameterValue.ProjectFileSnapshotIDColumn] = value; } }
            public bool IsProjectFileSnapshotIDNull() { return this.IsNull(this.tableProjectFamilyParameterValue.ProjectFileSnapshotIDColumn); }
            public void SetProjectFileSnapshotIDNull() { this[this.tableProjectFamilyParameterValue.ProjectFileSnapshotIDColumn] = global::System.Convert.DBNull; }
            public int ProjectFamilyElementID { get { return ColumnValue<int>(this, this.tableProjectFamilyParameterValue.ProjectFamilyElementIDColumn); } set { this[this.tableProjectFamilyParameterValue.ProjectFamilyElementIDColumn] = value; } }
            public bool IsProjectFamilyElementIDNull() { return this.IsNull(this.tableProjectFamilyParameterValue.ProjectFamilyElementIDColumn); }
            public void SetProjectFamilyElementIDNull() { this[this.tableProjectFamilyParameterValue.ProjectFamilyElementIDColumn] = global::System.Convert.DBNull; }
            public bool DisplayUnitsSymbolIsPrefixed { get { return ColumnValue<bool>(this, this.tableProjectFamilyParameterValue.DisplayUnitsSymbolIsPrefixedColumn); } set { this[this.tableProjectFamilyParameterValue.DisplayUnitsSymbolIsPrefixedColumn] = value; } }
            public bool IsDisplayUnitsSymbolIsPrefixedNull() { return this.IsNull(this.tableProjectFamilyParameterValue.DisplayUnitsSymbolIsPrefixedColumn); }
            public void SetDisplayUnitsSymbolIsPrefixedNull() { this[this.tableProjectFamilyParameterValue.DisplayUnitsSymbolIsPrefixedColumn] = global::System.Convert.DBNull; }
            public string ValueAsString { get { return ColumnValue<string>(this, this.tableProjectFamilyParameterValue.ValueAsStringColumn); } set { this[this.tableProjectFamilyParameterValue.ValueAsStringColumn] = value; } }
            public bool IsValueAsStringNull() { return this.IsNull(this.tableProjectFamilyParameterValue.ValueAsStringColumn); }
            public void SetValueAsStringNull() { this[this.tableProjectFamilyParameterValue.ValueAsStringColumn] = global::System.Convert.DBNull; }
            public int ValueAsElementID { get { return ColumnValue<int>(this, this.tableProjectFamilyParameterValue.ValueAsElementIDColumn); } set { this[this.tableProjectFamilyParameterValue.ValueAsElementIDColumn] = value; } }
            public bool IsValueAsElementIDNull() { return this.IsNull(this.tableProjectFamilyParameterValue.ValueAsElementIDColumn); }
            public void SetValueAsElementIDNull() { this[this.tableProjectFamilyParameterValue.ValueAsElementIDColumn] = global::System.Convert.DBNull; }
            public double ValueInSystemUnits { get { return ColumnValue<double>(this, this.tableProjectFamilyParameterValue.ValueInSystemUnitsColumn); } set { this[this.tableProjectFamilyParameterValue.ValueInSystemUnitsColumn] = value; } }
            public bool IsValueInSystemUnitsNull() { return this.IsNull(this.tableProjectFamilyParameterValue.ValueInSystemUnitsColumn); }
            public void SetValueInSystemUnitsNull() { this[this.tableProjectFamilyParameterValue.ValueInSystemUnitsColumn] = global::System.Convert.DBNull; }
            public double ValueInDisplayUnits { get { return ColumnValue<double>(this, this.tableProjectFamilyParameterValue.ValueInDisplayUnitsColumn); } set { this[this.tableProjectFamilyParameterValue.ValueInDisplayUnitsColumn] = value; } }
            public bool IsValueInDisplayUnitsNull() { return this.IsNull(this.tableProjectFamilyParameterValue.ValueInDisplayUnitsColumn); }
            public void SetValueInDisplayUnitsNull() { this[this.tableProjectFamilyParameterValue.ValueInDisplayUnitsColumn] = global::System.Convert.DBNull; }
            public ProjectFamilyParameterDefinitionRow ProjectFamilyParameterDefinitionRowParent {
                get { return ((ProjectFamilyParameterDefinitionRow)(this.GetParentRow(this.Table.ParentRelations["FK_ProjectFamilyParameterValue_ProjectFamilyParameterDefinition"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_ProjectFamilyParameterValue_ProjectFamilyParameterDefinition"]); }
            }
            public UnitSymbolRow UnitSymbolRow {
                get { return ((UnitSymbolRow)(this.GetParentRow(this.Table.ParentRelations["FK_ProjectFamilyParameterValue_Units"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_ProjectFamilyParameterValue_Units"]); }
            }
            public ProjectFamilyParameterDefinitionRow ProjectFamilyParameterDefinitionRow {
                get { return ((ProjectFamilyParameterDefinitionRow)(this.GetParentRow(this.Table.ParentRelations["FK_ProjectFamilyParameterValue_ProjectFamilyParameterDefinition"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_ProjectFamilyParameterValue_ProjectFamilyParameterDefinition"]); }
            }
            public ProjectFamilyRow ProjectFamilyRow {
                get { return ((ProjectFamilyRow)(this.GetParentRow(this.Table.ParentRelations["FK_ProjectFamilyParameterValue_ElementSnapshot"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_ProjectFamilyParameterValue_ElementSnapshot"]); }
            }
        }
        public class ProjectFamilyParameterValueRowChangeEvent : global::System.EventArgs {
            private ProjectFamilyParameterValueRow eventRow;
            private DataRowAction eventAction;
            public ProjectFamilyParameterValueRowChangeEvent(ProjectFamilyParameterValueRow row, DataRowAction action) { this.eventRow = row; this.eventAction = action; }
            public ProjectFamilyParameterValueRow Row { get { return this.eventRow; } }
            public DataRowAction Action { get { return this.eventAction; } }
        }
        public partial class ProjectFamilyTypeDataTable : global::System.Data.TypedTableBase<ProjectFamilyTypeRow> {
            private DataColumn columnElementID;
            private DataColumn columnProjectFileSnapshotID;
            private DataColumn columnProjectFamilyElementID;
            private DataColumn columnIsSystemFamilyType;
            private DataColumn columnIsVirtualFamilyType;
            private DataColumn columnName;
            private DataColumn columnUniqueID;
            public ProjectFamilyTypeDataTable() {
                this.TableName = global::EncodedStrings.StringStore.Get(876);
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            internal ProjectFamilyTypeDataTable(DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) { this.CaseSensitive = table.CaseSensitive; }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) { this.Locale = table.Locale; }
                if ((table.Namespace != table.DataSet.Namespace)) { this.Namespace = table.Namespace; }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            protected ProjectFamilyTypeDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context) {
                this.InitVars();
            }
            public DataColumn ElementIDColumn { get { return this.columnElementID; } }
            public DataColumn ProjectFileSnapshotIDColumn { get { return this.columnProjectFileSnapshotID; } }
            public DataColumn ProjectFamilyElementIDColumn { get { return this.columnProjectFamilyElementID; } }
            public DataColumn IsSystemFamilyTypeColumn { get { return this.columnIsSystemFamilyType; } }
            public DataColumn IsVirtualFamilyTypeColumn { get { return this.columnIsVirtualFamilyType; } }
            public DataColumn NameColumn { get { return this.columnName; } }
            public DataColumn UniqueIDColumn { get { return this.columnUniqueID; } }
            public int Count { get { return this.Rows.Count; } }
            public ProjectFamilyTypeRow this[int index] { get { return ((ProjectFamilyTypeRow)(this.Rows[index])); } }
            public void AddProjectFamilyTypeRow(ProjectFamilyTypeRow row) { this.Rows.Add(row); }
            public ProjectFamilyTypeRow AddProjectFamilyTypeRow(int ElementID, global::System.Guid ProjectFileSnapshotID, int ProjectFamilyElementID, bool IsSystemFamilyType, bool IsVirtualFamilyType) {
                ProjectFamilyTypeRow rowProjectFamilyTypeRow = ((ProjectFamilyTypeRow)(this.NewRow()));
                object[] columnValuesArray = new object[] { ElementID, ProjectFileSnapshotID, ProjectFamilyElementID, IsSystemFamilyType, IsVirtualFamilyType };
                rowProjectFamilyTypeRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowProjectFamilyTypeRow);
                return rowProjectFamilyTypeRow;
            }
            public ProjectFamilyTypeRow FindByElementIDProjectFileSnapshotID(int ElementID, global::System.Guid ProjectFileSnapshotID) {
                return ((ProjectFamilyTypeRow)(this.Rows.Find(new object[] { ElementID, ProjectFileSnapshotID })));
            }
            public override DataTable Clone() {
                ProjectFamilyTypeDataTable cln = ((ProjectFamilyTypeDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            protected override DataTable CreateInstance() { return new ProjectFamilyTypeDataTable(); }
            internal void InitVars() {
                this.columnElementID = this.Columns["ElementID"];
                this.columnProjectFileSnapshotID = this.Columns["ProjectFileSnapshotID"];
                this.columnProjectFamilyElementID = this.Columns["ProjectFamilyElementID"];
                this.columnIsSystemFamilyType = this.Columns["IsSystemFamilyType"];
                this.columnIsVirtualFamilyType = this.Columns["IsVirtualFamilyType"];
                this.columnName = this.Columns["Name"];
                this.columnUniqueID = this.Columns["UniqueID"];
            }
            private void InitClass() {
                this.columnElementID = new DataColumn("ElementID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnElementID);
                this.columnProjectFileSnapshotID = new DataColumn("ProjectFileSnapshotID", typeof(global::System.Guid), null, MappingType.Element);
                this.Columns.Add(this.columnProjectFileSnapshotID);
                this.columnProjectFamilyElementID = new DataColumn("ProjectFamilyElementID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnProjectFamilyElementID);
                this.columnIsSystemFamilyType = new DataColumn("IsSystemFamilyType", typeof(bool), null, MappingType.Element);
                this.Columns.Add(this.columnIsSystemFamilyType);
                this.columnIsVirtualFamilyType = new DataColumn("IsVirtualFamilyType", typeof(bool), null, MappingType.Element);
                this.Columns.Add(this.columnIsVirtualFamilyType);
                this.columnName = new DataColumn("Name", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnName);
                this.columnUniqueID = new DataColumn("UniqueID", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnUniqueID);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnElementID, this.columnProjectFileSnapshotID }, true));
                this.columnElementID.AllowDBNull = false;
                this.columnProjectFileSnapshotID.AllowDBNull = false;
            }
            public ProjectFamilyTypeRow NewProjectFamilyTypeRow() { return ((ProjectFamilyTypeRow)(this.NewRow())); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ProjectFamilyTypeRow(builder); }
            protected override global::System.Type GetRowType() { return typeof(ProjectFamilyTypeRow); }
            public void RemoveProjectFamilyTypeRow(ProjectFamilyTypeRow row) { this.Rows.Remove(row); }
        }
        public partial class ProjectFamilyTypeRow : DataRow {
            private ProjectFamilyTypeDataTable tableProjectFamilyType;
            internal ProjectFamilyTypeRow(DataRowBuilder rb) : base(rb) { this.tableProjectFamilyType = ((ProjectFamilyTypeDataTable)(this.Table)); }
            public int ElementID { get { return ColumnValue<int>(this, this.tableProjectFamilyType.ElementIDColumn); } set { this[this.tableProjectFamilyType.ElementIDColumn] = value; } }
            public bool IsElementIDNull() { return this.IsNull(this.tableProjectFamilyType.ElementIDColumn); }
            public void SetElementIDNull() { this[this.tableProjectFamilyType.ElementIDColumn] = global::System.Convert.DBNull; }
            public global::System.Guid ProjectFileSnapshotID { get { return ColumnValue<global::System.Guid>(this, this.tableProjectFamilyType.ProjectFileSnapshotIDColumn); } set { this[this.tableProjectFamilyType.ProjectFileSnapshotIDColumn] = value; } }
            public bool IsProjectFileSnapshotIDNull() { return this.IsNull(this.tableProjectFamilyType.ProjectFileSnapshotIDColumn); }
            public void SetProjectFileSnapshotIDNull() { this[this.tableProjectFamilyType.ProjectFileSnapshotIDColumn] = global::System.Convert.DBNull; }
            public int ProjectFamilyElementID { get { return ColumnValue<int>(this, this.tableProjectFamilyType.ProjectFamilyElementIDColumn); } set { this[this.tableProjectFamilyType.ProjectFamilyElementIDColumn] = value; } }
            public bool IsProjectFamilyElementIDNull() { return this.IsNull(this.tableProjectFamilyType.ProjectFamilyElementIDColumn); }
            public void SetProjectFamilyElementIDNull() { this[this.tableProjectFamilyType.ProjectFamilyElementIDColumn] = global::System.Convert.DBNull; }
            public bool IsSystemFamilyType { get { return ColumnValue<bool>(this, this.tableProjectFamilyType.IsSystemFamilyTypeColumn); } set { this[this.tableProjectFamilyType.IsSystemFamilyTypeColumn] = value; } }
            public bool IsIsSystemFamilyTypeNull() { return this.IsNull(this.tableProjectFamilyType.IsSystemFamilyTypeColumn); }
            public void SetIsSystemFamilyTypeNull() { this[this.tableProjectFamilyType.IsSystemFamilyTypeColumn] = global::System.Convert.DBNull; }
            public bool IsVirtualFamilyType { get { return ColumnValue<bool>(this, this.tableProjectFamilyType.IsVirtualFamilyTypeColumn); } set { this[this.tableProjectFamilyType.IsVirtualFamilyTypeColumn] = value; } }
            public bool IsIsVirtualFamilyTypeNull() { return this.IsNull(this.tableProjectFamilyType.IsVirtualFamilyTypeColumn); }
            public void SetIsVirtualFamilyTypeNull() { this[this.tableProjectFamilyType.IsVirtualFamilyTypeColumn] = global::System.Convert.DBNull; }
            public ProjectFamilyRow ProjectFamilyRowParent {
                get { return ((ProjectFamilyRow)(this.GetParentRow(this.Table.ParentRelations["FK_ProjectFamilyType_ElementSnapshot"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_ProjectFamilyType_ElementSnapshot"]); }
            }
            public ProjectFamilyRow ProjectFamilyRow {
                get { return ((ProjectFamilyRow)(this.GetParentRow(this.Table.ParentRelations["FK_ProjectFamilyType_ElementSnapshot"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_ProjectFamilyType_ElementSnapshot"]); }
            }
            public ProjectFamilyInstanceRow[] GetProjectFamilyInstanceRows() {
                if ((this.Table.ChildRelations["FK_ProjectFamilyInstance_ProjectFamilyType"] == null)) { return new ProjectFamilyInstanceRow[0]; }
                return ((ProjectFamilyInstanceRow[])(this.GetChildRows(this.Table.ChildRelations["FK_ProjectFamilyInstance_ProjectFamilyType"])));
            }
            public ProjectFamilyTypeParameterValueRow[] GetProjectFamilyTypeParameterValueRows() {
                if ((this.Table.ChildRelations["FK_ProjectFamilyTypeParameterValue_ElementSnapshot"] == null)) { return new ProjectFamilyTypeParameterValueRow[0]; }
                return ((ProjectFamilyTypeParameterValueRow[])(this.GetChildRows(this.Table.ChildRelations["FK_ProjectFamilyTypeParameterValue_ElementSnapshot"])));
            }
            public ProjectFamilyTypeConstructionLayerRow[] GetProjectFamilyTypeConstructionLayerRows() {
                if ((this.Table.ChildRelations["FK_ProjectFamilyTypeConstructionLayer_ElementSnapshot"] == null)) { return new ProjectFamilyTypeConstructionLayerRow[0]; }
                return ((ProjectFamilyTypeConstructionLayerRow[])(this.GetChildRows(this.Table.ChildRelations["FK_ProjectFamilyTypeConstructionLayer_ElementSnapshot"])));
            }
            public string Name { get { return ColumnValue<string>(this, this.tableProjectFamilyType.NameColumn); } set { this[this.tableProjectFamilyType.NameColumn] = value; } }
            public bool IsNameNull() { return this.IsNull(this.tableProjectFamilyType.NameColumn); }
            public string UniqueID { get { return ColumnValue<string>(this, this.tableProjectFamilyType.UniqueIDColumn); } set { this[this.tableProjectFamilyType.UniqueIDColumn] = value; } }
            public bool IsUniqueIDNull() { return this.IsNull(this.tableProjectFamilyType.UniqueIDColumn); }
        }
        public class ProjectFamilyTypeRowChangeEvent : global::System.EventArgs {
            private ProjectFamilyTypeRow eventRow;
            private DataRowAction eventAction;
            public ProjectFamilyTypeRowChangeEvent(ProjectFamilyTypeRow row, DataRowAction action) { this.eventRow = row; this.eventAction = action; }
            public ProjectFamilyTypeRow Row { get { return this.eventRow; } }
            public DataRowAction Action { get { return this.eventAction; } }
        }
        public partial class ProjectFamilyTypeParameterValueDataTable : global::System.Data.TypedTableBase<ProjectFamilyTypeParameterValueRow> {
            private DataColumn columnDisplayUnitsSymbolID;
            private DataColumn columnProjectFamilyParameterDefinitionElementID;
            private DataColumn columnProjectFileSnapshotID;
            private DataColumn columnProjectFamilyElementID;
            private DataColumn columnProjectFamilyTypeElementID;
            private DataColumn columnDisplayUnitsSymbolIsPrefixed;
            private DataColumn columnValueAsElementID;
            private DataColumn columnValueInSystemUnits;
            private DataColumn columnValueInDisplayUnits;
            private DataColumn columnValueAsString;
            public ProjectFamilyTypeParameterValueDataTable() {
                this.TableName = global::EncodedStrings.StringStore.Get(914);
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            internal ProjectFamilyTypeParameterValueDataTable(DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) { this.CaseSensitive = table.CaseSensitive; }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) { this.Locale = table.Locale; }
                if ((table.Namespace != table.DataSet.Namespace)) { this.Namespace = table.Namespace; }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            protected ProjectFamilyTypeParameterValueDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context) {
                this.InitVars();
            }
            public DataColumn DisplayUnitsSymbolIDColumn { get { return this.columnDisplayUnitsSymbolID; } }
            public DataColumn ProjectFamilyParameterDefinitionElementIDColumn { get { return this.columnProjectFamilyParameterDefinitionElementID; } }
            public DataColumn ProjectFileSnapshotIDColumn { get { return this.columnProjectFileSnapshotID; } }
            public DataColumn ProjectFamilyElementIDColumn { get { return this.columnProjectFamilyElementID; } }
            public DataColumn ProjectFamilyTypeElementIDColumn { get { return this.columnProjectFamilyTypeElementID; } }
            public DataColumn DisplayUnitsSymbolIsPrefixedColumn { get { return this.columnDisplayUnitsSymbolIsPrefixed; } }
            public DataColumn ValueAsElementIDColumn { get { return this.columnValueAsElementID; } }
            public DataColumn ValueInSystemUnitsColumn { get { return this.columnValueInSystemUnits; } }
            public DataColumn ValueInDisplayUnitsColumn { get { return this.columnValueInDisplayUnits; } }
            public DataColumn ValueAsStringColumn { get { return this.columnValueAsString; } }
            public int Count { get { return this.Rows.Count; } }
            public ProjectFamilyTypeParameterValueRow this[int index] { get { return ((ProjectFamilyTypeParameterValueRow)(this.Rows[index])); } }
            public void AddProjectFamilyTypeParameterValueRow(ProjectFamilyTypeParameterValueRow row) { this.Rows.Add(row); }
            public ProjectFamilyTypeParameterValueRow AddProjectFamilyTypeParameterValueRow(int DisplayUnitsSymbolID, int ProjectFamilyParameterDefinitionElementID, global::System.Guid ProjectFileSnapshotID, int ProjectFamilyElementID, int ProjectFamilyTypeElementID, bool DisplayUnitsSymbolIsPrefixed, int ValueAsElementID, double ValueInSystemUnits, double ValueInDisplayUnits, string ValueAsString) {
                ProjectFamilyTypeParameterValueRow rowProjectFamilyTypeParameterValueRow = ((ProjectFamilyTypeParameterValueRow)(this.NewRow()));
                object[] columnValuesArray = new object[] { DisplayUnitsSymbolID, ProjectFamilyParameterDefinitionElementID, ProjectFileSnapshotID, ProjectFamilyElementID, ProjectFamilyTypeElementID, DisplayUnitsSymbolIsPrefixed, ValueAsElementID, ValueInSystemUnits, ValueInDisplayUnits, ValueAsString };
                rowProjectFamilyTypeParameterValueRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowProjectFamilyTypeParameterValueRow);
                return rowProjectFamilyTypeParameterValueRow;
            }
            public ProjectFamilyTypeParameterValueRow FindByProjectFamilyParameterDefinitionElementIDProjectFileSnapshotIDProjectFamilyTypeElementID(int ProjectFamilyParameterDefinitionElementID, global::System.Guid ProjectFileSnapshotID, int ProjectFamilyTypeElementID) {
                return ((ProjectFamilyTypeParameterValueRow)(this.Rows.Find(new object[] { ProjectFamilyParameterDefinitionElementID, ProjectFileSnapshotID, ProjectFamilyTypeElementID })));
            }
            public override DataTable Clone() {
                ProjectFamilyTypeParameterValueDataTable cln = ((ProjectFamilyTypeParameterValueDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            protected override DataTable CreateInstance() { return new ProjectFamilyTypeParameterValueDataTable(); }
            internal void InitVars() {
                this.columnDisplayUnitsSymbolID = this.Columns["DisplayUnitsSymbolID"];
                this.columnProjectFamilyParameterDefinitionElementID = this.Columns["ProjectFamilyParameterDefinitionElementID"];
                this.columnProjectFileSnapshotID = this.Columns["ProjectFileSnapshotID"];
                this.columnProjectFamilyElementID = this.Columns["ProjectFamilyElementID"];
                this.columnProjectFamilyTypeElementID = this.Columns["ProjectFamilyTypeElementID"];
                this.columnDisplayUnitsSymbolIsPrefixed = this.Columns["DisplayUnitsSymbolIsPrefixed"];
                this.columnValueAsElementID = this.Columns["ValueAsElementID"];
                this.columnValueInSystemUnits = this.Columns["ValueInSystemUnits"];
                this.columnValueInDisplayUnits = this.Columns["ValueInDisplayUnits"];
                this.columnValueAsString = this.Columns["ValueAsString"];
            }
            private void InitClass() {
                this.columnDisplayUnitsSymbolID = new DataColumn("DisplayUnitsSymbolID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnDisplayUnitsSymbolID);
                this.columnProjectFamilyParameterDefinitionElementID = new DataColumn("ProjectFamilyParameterDefinitionElementID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnProjectFamilyParameterDefinitionElementID);
                this.columnProjectFileSnapshotID = new DataColumn("ProjectFileSnapshotID", typeof(global::System.Guid), null, MappingType.Element);
                this.Columns.Add(this.columnProjectFileSnapshotID);
                this.columnProjectFamilyElementID = new DataColumn("ProjectFamilyElementID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnProjectFamilyElementID);
                this.columnProjectFamilyTypeElementID = new DataColumn("ProjectFamilyTypeElementID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnProjectFamilyTypeElementID);
                this.columnDisplayUnitsSymbolIsPrefixed = new DataColumn("DisplayUnitsSymbolIsPrefixed", typeof(bool), null, MappingType.Element);
                this.Columns.Add(this.columnDisplayUnitsSymbolIsPrefixed);
                this.columnValueAsElementID = new DataColumn("ValueAsElementID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnValueAsElementID);
                this.columnValueInSystemUnits = new DataColumn("ValueInSystemUnits", typeof(double), null, MappingType.Element);
                this.Columns.Add(this.columnValueInSystemUnits);
                this.columnValueInDisplayUnits = new DataColumn("ValueInDisplayUnits", typeof(double), null, MappingType.Element);
                this.Columns.Add(this.columnValueInDisplayUnits);
                this.columnValueAsString = new DataColumn("ValueAsString", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnValueAsString);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnProjectFamilyParameterDefinitionElementID, this.columnProjectFileSnapshotID, this.columnProjectFamilyTypeElementID }, true));
                this.columnProjectFamilyParameterDefinitionElementID.AllowDBNull = false;
                this.columnProjectFileSnapshotID.AllowDBNull = false;
                this.columnProjectFamilyTypeElementID.AllowDBNull = false;
            }
            public ProjectFamilyTypeParameterValueRow NewProjectFamilyTypeParameterValueRow() { return ((ProjectFamilyTypeParameterValueRow)(this.NewRow())); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ProjectFamilyTypeParameterValueRow(builder); }
            protected override global::System.Type GetRowType() { return typeof(ProjectFamilyTypeParameterValueRow); }
            public void RemoveProjectFamilyTypeParameterValueRow(ProjectFamilyTypeParameterValueRow row) { this.Rows.Remove(row); }
        }
        public partial class ProjectFamilyTypeParameterValueRow : DataRow {
            private ProjectFamilyTypeParameterValueDataTable tableProjectFamilyTypeParameterValue;
            internal ProjectFamilyTypeParameterValueRow(DataRowBuilder rb) : base(rb) { this.tableProjectFamilyTypeParameterValue = ((ProjectFamilyTypeParameterValueDataTable)(this.Table)); }
            public int DisplayUnitsSymbolID { get { return ColumnValue<int>(this, this.tableProjectFamilyTypeParameterValue.DisplayUnitsSymbolIDColumn); } set { this[this.tableProjectFamilyTypeParameterValue.DisplayUnitsSymbolIDColumn] = value; } }
            public bool IsDisplayUnitsSymbolIDNull() { return this.IsNull(this.tableProjectFamilyTypeParameterValue.DisplayUnitsSymbolIDColumn); }
            public void SetDisplayUnitsSymbolIDNull() { this[this.tableProjectFamilyTypeParameterValue.DisplayUnitsSymbolIDColumn] = global::System.Convert.DBNull; }
            public int ProjectFamilyParameterDefinitionElementID { get { return ColumnValue<int>(this, this.tableProjectFamilyTypeParameterValue.ProjectFamilyParameterDefinitionElementIDColumn); } set { this[this.tableProjectFamilyTypeParameterValue.ProjectFamilyParameterDefinitionElementIDColumn] = value; } }
            public bool IsProjectFamilyParameterDefinitionElementIDNull() { return this.IsNull(this.tableProjectFamilyTypeParameterValue.ProjectFamilyParameterDefinitionElementIDColumn); }
            public void SetProjectFamilyParameterDefinitionElementIDNull() { this[this.tableProjectFamilyTypeParameterValue.ProjectFamilyParameterDefinitionElementIDColumn] = global::System.Convert.DBNull; }
            public global::System.Guid ProjectFileSnapshotID { get { return ColumnValue<global::System.Guid>(this, this.tableProjectFamilyTypeParameterValue.ProjectFileSnapshotIDColumn); } set { this[this.tableProjectFamilyTypeParameterValue.ProjectFileSnapshotIDColumn] = value; } }
            public bool IsProjectFileSnapshotIDNull() { return this.IsNull(this.tableProjectFamilyTypeParameterValue.ProjectFileSnapshotIDColumn); }
            public void SetProjectFileSnapshotIDNull() { this[this.tableProjectFamilyTypeParameterValue.ProjectFileSnapshotIDColumn] = global::System.Convert.DBNull; }
            public int ProjectFamilyElementID { get { return ColumnValue<int>(this, this.tableProjectFamilyTypeParameterValue.ProjectFamilyElementIDColumn); } set { this[this.tableProjectFamilyTypeParameterValue.ProjectFamilyElementIDColumn] = value; } }
            public bool IsProjectFamilyElementIDNull() { return this.IsNull(this.tableProjectFamilyTypeParameterValue.ProjectFamilyElementIDColumn); }
            public void SetProjectFamilyElementIDNull() { this[this.tableProjectFamilyTypeParameterValue.ProjectFamilyElementIDColumn] = global::System.Convert.DBNull; }
            public int ProjectFamilyTypeElementID { get { return ColumnValue<int>(this, this.tableProjectFamilyTypeParameterValue.ProjectFamilyTypeElementIDColumn); } set { this[this.tableProjectFamilyTypeParameterValue.ProjectFamilyTypeElementIDColumn] = value; } }
            public bool IsProjectFamilyTypeElementIDNull() { return this.IsNull(this.tableProjectFamilyTypeParameterValue.ProjectFamilyTypeElementIDColumn); }
            public void SetProjectFamilyTypeElementIDNull() { this[this.tableProjectFamilyTypeParameterValue.ProjectFamilyTypeElementIDColumn] = global::System.Convert.DBNull; }
            public bool DisplayUnitsSymbolIsPrefixed { get { return ColumnValue<bool>(this, this.tableProjectFamilyTypeParameterValue.DisplayUnitsSymbolIsPrefixedColumn); } set { this[this.tableProjectFamilyTypeParameterValue.DisplayUnitsSymbolIsPrefixedColumn] = value; } }
            public bool IsDisplayUnitsSymbolIsPrefixedNull() { return this.IsNull(this.tableProjectFamilyTypeParameterValue.DisplayUnitsSymbolIsPrefixedColumn); }
            public void SetDisplayUnitsSymbolIsPrefixedNull() { this[this.tableProjectFamilyTypeParameterValue.DisplayUnitsSymbolIsPrefixedColumn] = global::System.Convert.DBNull; }
            public int ValueAsElementID { get { return ColumnValue<int>(this, this.tableProjectFamilyTypeParameterValue.ValueAsElementIDColumn); } set { this[this.tableProjectFamilyTypeParameterValue.ValueAsElementIDColumn] = value; } }
            public bool IsValueAsElementIDNull() { return this.IsNull(this.tableProjectFamilyTypeParameterValue.ValueAsElementIDColumn); }
            public void SetValueAsElementIDNull() { this[this.tableProjectFamilyTypeParameterValue.ValueAsElementIDColumn] = global::System.Convert.DBNull; }
            public double ValueInSystemUnits { get { return ColumnValue<double>(this, this.tableProjectFamilyTypeParameterValue.ValueInSystemUnitsColumn); } set { this[this.tableProjectFamilyTypeParameterValue.ValueInSystemUnitsColumn] = value; } }
            public bool IsValueInSystemUnitsNull() { return this.IsNull(this.tableProjectFamilyTypeParameterValue.ValueInSystemUnitsColumn); }
            public void SetValueInSystemUnitsNull() { this[this.tableProjectFamilyTypeParameterValue.ValueInSystemUnitsColumn] = global::System.Convert.DBNull; }
            public double ValueInDisplayUnits { get { return ColumnValue<double>(this, this.tableProjectFamilyTypeParameterValue.ValueInDisplayUnitsColumn); } set { this[this.tableProjectFamilyTypeParameterValue.ValueInDisplayUnitsColumn] = value; } }
            public bool IsValueInDisplayUnitsNull() { return this.IsNull(this.tableProjectFamilyTypeParameterValue.ValueInDisplayUnitsColumn); }
            public void SetValueInDisplayUnitsNull() { this[this.tableProjectFamilyTypeParameterValue.ValueInDisplayUnitsColumn] = global::System.Convert.DBNull; }
            public string ValueAsString { get { return ColumnValue<string>(this, this.tableProjectFamilyTypeParameterValue.ValueAsStringColumn); } set { this[this.tableProjectFamilyTypeParameterValue.ValueAsStringColumn] = value; } }
            public bool IsValueAsStringNull() { return this.IsNull(this.tableProjectFamilyTypeParameterValue.ValueAsStringColumn); }
            public void SetValueAsStringNull() { this[this.tableProjectFamilyTypeParameterValue.ValueAsStringColumn] = global::System.Convert.DBNull; }
            public ProjectFamilyParameterDefinitionRow ProjectFamilyParameterDefinitionRowParent {
                get { return ((ProjectFamilyParameterDefinitionRow)(this.GetParentRow(this.Table.ParentRelations["FK_ProjectFamilyTypeParameterValue_ProjectFamilyParameterDefinition"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_ProjectFamilyTypeParameterValue_ProjectFamilyParameterDefinition"]); }
            }
            public UnitSymbolRow UnitSymbolRow {
                get { return ((UnitSymbolRow)(this.GetParentRow(this.Table.ParentRelations["FK_ProjectFamilyTypeParameterValue_Units"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_ProjectFamilyTypeParameterValue_Units"]); }
            }
            public ProjectFamilyParameterDefinitionRow ProjectFamilyParameterDefinitionRow {
                get { return ((ProjectFamilyParameterDefinitionRow)(this.GetParentRow(this.Table.ParentRelations["FK_ProjectFamilyTypeParameterValue_ProjectFamilyParameterDefinition"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_ProjectFamilyTypeParameterValue_ProjectFamilyParameterDefinition"]); }
            }
            public ProjectFamilyTypeRow ProjectFamilyTypeRow {
                get { return ((ProjectFamilyTypeRow)(this.GetParentRow(this.Table.ParentRelations["FK_ProjectFamilyTypeParameterValue_ElementSnapshot"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_ProjectFamilyTypeParameterValue_ElementSnapshot"]); }
            }
        }
        public class ProjectFamilyTypeParameterValueRowChangeEvent : global::System.EventArgs {
            private ProjectFamilyTypeParameterValueRow eventRow;
            private DataRowAction eventAction;
            public ProjectFamilyTypeParameterValueRowChangeEvent(ProjectFamilyTypeParameterValueRow row, DataRowAction action) { this.eventRow = row; this.eventAction = action; }
            public ProjectFamilyTypeParameterValueRow Row { get { return this.eventRow; } }
            public DataRowAction Action { get { return this.eventAction; } }
        }
        public partial class ProjectFileDataTable : global::System.Data.TypedTableBase<ProjectFileRow> {
            private DataColumn columnProjectID;
            private DataColumn columnID;
            private DataColumn columnRevitServerName;
            private DataColumn columnLastPreviewImagePNGBytes;
            private DataColumn columnLastFilePathRoot;
            private DataColumn columnLastSavedWithRevitVersion;
            private DataColumn columnRootlessPathToFile;
            public ProjectFileDataTable() {
                this.TableName = global::EncodedStrings.StringStore.Get(980);
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            internal ProjectFileDataTable(DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) { this.CaseSensitive = table.CaseSensitive; }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) { this.Locale = table.Locale; }
                if ((table.Namespace != table.DataSet.Namespace)) { this.Namespace = table.Namespace; }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            protected ProjectFileDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context) {
                this.InitVars();
            }
            public DataColumn ProjectIDColumn { get { return this.columnProjectID; } }
            public DataColumn IDColumn { get { return this.columnID; } }
            public DataColumn RevitServerNameColumn { get { return this.columnRevitServerName; } }
            public DataColumn LastPreviewImagePNGBytesColumn { get { return this.columnLastPreviewImagePNGBytes; } }
            public DataColumn LastFilePathRootColumn { get { return this.columnLastFilePathRoot; } }
            public DataColumn LastSavedWithRevitVersionColumn { get { return this.columnLastSavedWithRevitVersion; } }
            public DataColumn RootlessPathToFileColumn { get { return this.columnRootlessPathToFile; } }
            public int Count { get { return this.Rows.Count; } }
            public ProjectFileRow this[int index] { get { return ((ProjectFileRow)(this.Rows[index])); } }
            public void AddProjectFileRow(ProjectFileRow row) { this.Rows.Add(row); }
            public ProjectFileRow AddProjectFileRow(global::System.Guid ProjectID, global::System.Guid ID, string RevitServerName, byte[] LastPreviewImagePNGBytes, string LastFilePathRoot, decimal LastSavedWithRevitVersion, string RootlessPathToFile) {
                ProjectFileRow rowProjectFileRow = ((ProjectFileRow)(this.NewRow()));
                object[] columnValuesArray = new object[] { ProjectID, ID, RevitServerName, LastPreviewImagePNGBytes, LastFilePathRoot, LastSavedWithRevitVersion, RootlessPathToFile };
                rowProjectFileRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowProjectFileRow);
                return rowProjectFileRow;
            }
            public ProjectFileRow FindByRootlessPathToFile(string RootlessPathToFile) {
                return ((ProjectFileRow)(this.Rows.Find(new object[] { RootlessPathToFile })));
            }
            public override DataTable Clone() {
                ProjectFileDataTable cln = ((ProjectFileDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            protected override DataTable CreateInstance() { return new ProjectFileDataTable(); }
            internal void InitVars() {
                this.columnProjectID = this.Columns["ProjectID"];
                this.columnID = this.Columns["ID"];
                this.columnRevitServerName = this.Columns["RevitServerName"];
                this.columnLastPreviewImagePNGBytes = this.Columns["LastPreviewImagePNGBytes"];
                this.columnLastFilePathRoot = this.Columns["LastFilePathRoot"];
                this.columnLastSavedWithRevitVersion = this.Columns["LastSavedWithRevitVersion"];
                this.columnRootlessPathToFile = this.Columns["RootlessPathToFile"];
            }
            private void InitClass() {
                this.columnProjectID = new DataColumn("ProjectID", typeof(global::System.Guid), null, MappingType.Element);
                this.Columns.Add(this.columnProjectID);
                this.columnID = new DataColumn("ID", typeof(global::System.Guid), null, MappingType.Element);
                this.Columns.Add(this.columnID);
                this.columnRevitServerName = new DataColumn("RevitServerName", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnRevitServerName);
                this.columnLastPreviewImagePNGBytes = new DataColumn("LastPreviewImagePNGBytes", typeof(byte[]), null, MappingType.Element);
                this.Columns.Add(this.columnLastPreviewImagePNGBytes);
                this.columnLastFilePathRoot = new DataColumn("LastFilePathRoot", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnLastFilePathRoot);
                this.columnLastSavedWithRevitVersion = new DataColumn("LastSavedWithRevitVersion", typeof(decimal), null, MappingType.Element);
                this.Columns.Add(this.columnLastSavedWithRevitVersion);
                this.columnRootlessPathToFile = new DataColumn("RootlessPathToFile", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnRootlessPathToFile);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnRootlessPathToFile }, true));
                this.columnRootlessPathToFile.AllowDBNull = false;
            }
            public ProjectFileRow NewProjectFileRow() { return ((ProjectFileRow)(this.NewRow())); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ProjectFileRow(builder); }
            protected override global::System.Type GetRowType() { return typeof(ProjectFileRow); }
            public void RemoveProjectFileRow(ProjectFileRow row) { this.Rows.Remove(row); }
        }
        public partial class ProjectFileRow : DataRow {
            private ProjectFileDataTable tableProjectFile;
            internal ProjectFileRow(DataRowBuilder rb) : base(rb) { this.tableProjectFile = ((ProjectFileDataTable)(this.Table)); }
            public global::System.Guid ProjectID { get { return ColumnValue<global::System.Guid>(this, this.tableProjectFile.ProjectIDColumn); } set { this[this.tableProjectFile.ProjectIDColumn] = value; } }
            public bool IsProjectIDNull() { return this.IsNull(this.tableProjectFile.ProjectIDColumn); }
            public void SetProjectIDNull() { this[this.tableProjectFile.ProjectIDColumn] = global::System.Convert.DBNull; }
            public global::System.Guid ID { get { return ColumnValue<global::System.Guid>(this, this.tableProjectFile.IDColumn); } set { this[this.tableProjectFile.IDColumn] = value; } }
            public bool IsIDNull() { return this.IsNull(this.tableProjectFile.IDColumn); }
            public void SetIDNull() { this[this.tableProjectFile.IDColumn] = global::System.Convert.DBNull; }
            public string RevitServerName { get { return ColumnValue<string>(this, this.tableProjectFile.RevitServerNameColumn); } set { this[this.tableProjectFile.RevitServerNameColumn] = value; } }
            public bool IsRevitServerNameNull() { return this.IsNull(this.tableProjectFile.RevitServerNameColumn); }
            public void SetRevitServerNameNull() { this[this.tableProjectFile.RevitServerNameColumn] = global::System.Convert.DBNull; }
            public byte[] LastPreviewImagePNGBytes { get { return ColumnValue<byte[]>(this, this.tableProjectFile.LastPreviewImagePNGBytesColumn); } set { this[this.tableProjectFile.LastPreviewImagePNGBytesColumn] = value; } }
            public bool IsLastPreviewImagePNGBytesNull() { return this.IsNull(this.tableProjectFile.LastPreviewImagePNGBytesColumn); }
            public void SetLastPreviewImagePNGBytesNull() { this[this.tableProjectFile.LastPreviewImagePNGBytesColumn] = global::System.Convert.DBNull; }
            public string LastFilePathRoot { get { return ColumnValue<string>(this, this.tableProjectFile.LastFilePathRootColumn); } set { this[this.tableProjectFile.LastFilePathRootColumn] = value; } }
            public bool IsLastFilePathRootNull() { return this.IsNull(this.tableProjectFile.LastFilePathRootColumn); }
            public void SetLastFilePathRootNull() { this[this.tableProjectFile.LastFilePathRootColumn] = global::System.Convert.DBNull; }
            public decimal LastSavedWithRevitVersion { get { return ColumnValue<decimal>(this, this.tableProjectFile.LastSavedWithRevitVersionColumn); } set { this[this.tableProjectFile.LastSavedWithRevitVersionColumn] = value; } }
            public bool IsLastSavedWithRevitVersionNull() { return this.IsNull(this.tableProjectFile.LastSavedWithRevitVersionColumn); }
            public void SetLastSavedWithRevitVersionNull() { this[this.tableProjectFile.LastSavedWithRevitVersionColumn] = global::System.Convert.DBNull; }
            public string RootlessPathToFile { get { return ColumnValue<string>(this, this.tableProjectFile.RootlessPathToFileColumn); } set { this[this.tableProjectFile.RootlessPathToFileColumn] = value; } }
            public bool IsRootlessPathToFileNull() { return this.IsNull(this.tableProjectFile.RootlessPathToFileColumn); }
            public void SetRootlessPathToFileNull() { this[this.tableProjectFile.RootlessPathToFileColumn] = global::System.Convert.DBNull; }
            public ProjectRow ProjectRow {
                get { return ((ProjectRow)(this.GetParentRow(this.Table.ParentRelations["FK_ProjectFile_Project"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_ProjectFile_Project"]); }
            }
            public ProjectFileSnapshotRow[] GetProjectFileSnapshotRows() {
                if ((this.Table.ChildRelations["FK_ProjectFileSnapshot_ProjectFile"] == null)) { return new ProjectFileSnapshotRow[0]; }
                return ((ProjectFileSnapshotRow[])(this.GetChildRows(this.Table.ChildRelations["FK_ProjectFileSnapshot_ProjectFile"])));
            }
        }
        public class ProjectFileRowChangeEvent : global::System.EventArgs {
            private ProjectFileRow eventRow;
            private DataRowAction eventAction;
            public ProjectFileRowChangeEvent(ProjectFileRow row, DataRowAction action) { this.eventRow = row; this.eventAction = action; }
            public ProjectFileRow Row { get { return this.eventRow; } }
            public DataRowAction Action { get { return this.eventAction; } }
        }
        public partial class ProjectFileSnapshotDataTable : global::System.Data.TypedTableBase<ProjectFileSnapshotRow> {
            private DataColumn columnID;
            private DataColumn columnProjectFileID;
            private DataColumn columnRevisionsCount;
            private DataColumn columnRevisionsNotUsedCount;
            private DataColumn columnStandardViewsCount;
            private DataColumn columnStandardViewsOnSheetsCount;
            private DataColumn columnViewTemplatesCount;
            private DataColumn columnViewTemplatesNotUsedCount;
            private DataColumn columnViewFiltersCount;
            private DataColumn columnViewFiltersNotUsedCount;
            private DataColumn columnSettings;
            private DataColumn columnActiveViewName;
            public ProjectFileSnapshotDataTable() {
                this.TableName = global::EncodedStrings.StringStore.Get(1006);
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            internal ProjectFileSnapshotDataTable(DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) { this.CaseSensitive = table.CaseSensitive; }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) { this.Locale = table.Locale; }
                if ((table.Namespace != table.DataSet.Namespace)) { this.Namespace = table.Namespace; }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            protected ProjectFileSnapshotDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context) {
                this.InitVars();
            }
            public DataColumn IDColumn { get { return this.columnID; } }
            public DataColumn ProjectFileIDColumn { get { return this.columnProjectFileID; } }
            public DataColumn RevisionsCountColumn { get { return this.columnRevisionsCount; } }
            public DataColumn RevisionsNotUsedCountColumn { get { return this.columnRevisionsNotUsedCount; } }
            public DataColumn StandardViewsCountColumn { get { return this.columnStandardViewsCount; } }
            public DataColumn StandardViewsOnSheetsCountColumn { get { return this.columnStandardViewsOnSheetsCount; } }
            public DataColumn ViewTemplatesCountColumn { get { return this.columnViewTemplatesCount; } }
            public DataColumn ViewTemplatesNotUsedCountColumn { get { return this.columnViewTemplatesNotUsedCount; } }
            public DataColumn ViewFiltersCountColumn { get { return this.columnViewFiltersCount; } }
            public DataColumn ViewFiltersNotUsedCountColumn { get { return this.columnViewFiltersNotUsedCount; } }
            public DataColumn SettingsColumn { get { return this.columnSettings; } }
            public DataColumn ActiveViewNameColumn { get { return this.columnActiveViewName; } }
            public int Count { get { return this.Rows.Count; } }
            public ProjectFileSnapshotRow this[int index] { get { return ((ProjectFileSnapshotRow)(this.Rows[index])); } }
            public void AddProjectFileSnapshotRow(ProjectFileSnapshotRow row) { this.Rows.Add(row); }
            public ProjectFileSnapshotRow AddProjectFileSnapshotRow(global::System.Guid ID, global::System.Guid ProjectFileID, int RevisionsCount, int RevisionsNotUsedCount, int StandardViewsCount, int StandardViewsOnSheetsCount, int ViewTemplatesCount, int ViewTemplatesNotUsedCount, int ViewFiltersCount, int ViewFiltersNotUsedCount) {
                ProjectFileSnapshotRow rowProjectFileSnapshotRow = ((ProjectFileSnapshotRow)(this.NewRow()));
                object[] columnValuesArray = new object[] { ID, ProjectFileID, RevisionsCount, RevisionsNotUsedCount, StandardViewsCount, StandardViewsOnSheetsCount, ViewTemplatesCount, ViewTemplatesNotUsedCount, ViewFiltersCount, ViewFiltersNotUsedCount };
                rowProjectFileSnapshotRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowProjectFileSnapshotRow);
                return rowProjectFileSnapshotRow;
            }
            public ProjectFileSnapshotRow FindByID(global::System.Guid ID) {
                return ((ProjectFileSnapshotRow)(this.Rows.Find(new object[] { ID })));
            }
            public override DataTable Clone() {
                ProjectFileSnapshotDataTable cln = ((ProjectFileSnapshotDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            protected override DataTable CreateInstance() { return new ProjectFileSnapshotDataTable(); }
            internal void InitVars() {
                this.columnID = this.Columns["ID"];
                this.columnProjectFileID = this.Columns["ProjectFileID"];
                this.columnRevisionsCount = this.Columns["RevisionsCount"];
                this.columnRevisionsNotUsedCount = this.Columns["RevisionsNotUsedCount"];
                this.columnStandardViewsCount = this.Columns["StandardViewsCount"];
                this.columnStandardViewsOnSheetsCount = this.Columns["StandardViewsOnSheetsCount"];
                this.columnViewTemplatesCount = this.Columns["ViewTemplatesCount"];
                this.columnViewTemplatesNotUsedCount = this.Columns["ViewTemplatesNotUsedCount"];
                this.columnViewFiltersCount = this.Columns["ViewFiltersCount"];
                this.columnViewFiltersNotUsedCount = this.Columns["ViewFiltersNotUsedCount"];
                this.columnSettings = this.Columns["Settings"];
                this.columnActiveViewName = this.Columns["ActiveViewName"];
            }
            private void InitClass() {
                this.columnID = new DataColumn("ID", typeof(global::System.Guid), null, MappingType.Element);
                this.Columns.Add(this.columnID);
                this.columnProjectFileID = new DataColumn("ProjectFileID", typeof(global::System.Guid), null, MappingType.Element);
                this.Columns.Add(this.columnProjectFileID);
                this.columnRevisionsCount = new DataColumn("RevisionsCount", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnRevisionsCount);
                this.columnRevisionsNotUsedCount = new DataColumn("RevisionsNotUsedCount", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnRevisionsNotUsedCount);
                this.columnStandardViewsCount = new DataColumn("StandardViewsCount", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnStandardViewsCount);
                this.columnStandardViewsOnSheetsCount = new DataColumn("StandardViewsOnSheetsCount", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnStandardViewsOnSheetsCount);
                this.columnViewTemplatesCount = new DataColumn("ViewTemplatesCount", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnViewTemplatesCount);
                this.columnViewTemplatesNotUsedCount = new DataColumn("ViewTemplatesNotUsedCount", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnViewTemplatesNotUsedCount);
                this.columnViewFiltersCount = new DataColumn("ViewFiltersCount", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnViewFiltersCount);
                this.columnViewFiltersNotUsedCount = new DataColumn("ViewFiltersNotUsedCount", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnViewFiltersNotUsedCount);
                this.columnSettings = new DataColumn("Settings", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnSettings);
                this.columnActiveViewName = new DataColumn("ActiveViewName", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnActiveViewName);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnID }, true));
                this.columnID.AllowDBNull = false;
            }
            public ProjectFileSnapshotRow NewProjectFileSnapshotRow() { return ((ProjectFileSnapshotRow)(this.NewRow())); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ProjectFileSnapshotRow(builder); }
            protected override global::System.Type GetRowType() { return typeof(ProjectFileSnapshotRow); }
            public void RemoveProjectFileSnapshotRow(ProjectFileSnapshotRow row) { this.Rows.Remove(row); }
        }
        public partial class ProjectFileSnapshotRow : DataRow {
            private ProjectFileSnapshotDataTable tableProjectFileSnapshot;
            internal ProjectFileSnapshotRow(DataRowBuilder rb) : base(rb) { this.tableProjectFileSnapshot = ((ProjectFileSnapshotDataTable)(this.Table)); }
            public global::System.Guid ID { get { return ColumnValue<global::System.Guid>(this, this.tableProjectFileSnapshot.IDColumn); } set { this[this.tableProjectFileSnapshot.IDColumn] = value; } }
            public bool IsIDNull() { return this.IsNull(this.tableProjectFileSnapshot.IDColumn); }
            public void SetIDNull() { this[this.tableProjectFileSnapshot.IDColumn] = global::System.Convert.DBNull; }
            public global::System.Guid ProjectFileID { get { return ColumnValue<global::System.Guid>(this, this.tableProjectFileSnapshot.ProjectFileIDColumn); } set { this[this.tableProjectFileSnapshot.ProjectFileIDColumn] = value; } }
            public bool IsProjectFileIDNull() { return this.IsNull(this.tableProjectFileSnapshot.ProjectFileIDColumn); }
            public void SetProjectFileIDNull() { this[this.tableProjectFileSnapshot.ProjectFileIDColumn] = global::System.Convert.DBNull; }
            public int RevisionsCount { get { return ColumnValue<int>(this, this.tableProjectFileSnapshot.RevisionsCountColumn); } set { this[this.tableProjectFileSnapshot.RevisionsCountColumn] = value; } }
            public bool IsRevisionsCountNull() { return this.IsNull(this.tableProjectFileSnapshot.RevisionsCountColumn); }
            public void SetRevisionsCountNull() { this[this.tableProjectFileSnapshot.RevisionsCountColumn] = global::System.Convert.DBNull; }
            public int RevisionsNotUsedCount { get { return ColumnValue<int>(this, this.tableProjectFileSnapshot.RevisionsNotUsedCountColumn); } set { this[this.tableProjectFileSnapshot.RevisionsNotUsedCountColumn] = value; } }
            public bool IsRevisionsNotUsedCountNull() { return this.IsNull(this.tableProjectFileSnapshot.RevisionsNotUsedCountColumn); }
            public void SetRevisionsNotUsedCountNull() { this[this.tableProjectFileSnapshot.RevisionsNotUsedCountColumn] = global::System.Convert.DBNull; }
            public int StandardViewsCount { get { return ColumnValue<int>(this, this.tableProjectFileSnapshot.StandardViewsCountColumn); } set { this[this.tableProjectFileSnapshot.StandardViewsCountColumn] = value; } }
            public bool IsStandardViewsCountNull() { return this.IsNull(this.tableProjectFileSnapshot.StandardViewsCountColumn); }
            public void SetStandardViewsCountNull() { this[this.tableProjectFileSnapshot.StandardViewsCountColumn] = global::System.Convert.DBNull; }
            public int StandardViewsOnSheetsCount { get { return ColumnValue<int>(this, this.tableProjectFileSnapshot.StandardViewsOnSheetsCountColumn); } set { this[this.tableProjectFileSnapshot.StandardViewsOnSheetsCountColumn] = value; } }
            public bool IsStandardViewsOnSheetsCountNull() { return this.IsNull(this.tableProjectFileSnapshot.StandardViewsOnSheetsCountColumn); }
            public void SetStandardViewsOnSheetsCountNull() { this[this.tableProjectFileSnapshot.StandardViewsOnSheetsCountColumn] = global::System.Convert.DBNull; }
            public int ViewTemplatesCount { get { return ColumnValue<int>(this, this.tableProjectFileSnapshot.ViewTemplatesCountColumn); } set { this[this.tableProjectFileSnapshot.ViewTemplatesCountColumn] = value; } }
            public bool IsViewTemplatesCountNull() { return this.IsNull(this.tableProjectFileSnapshot.ViewTemplatesCountColumn); }
            public void SetViewTemplatesCountNull() { this[this.tableProjectFileSnapshot.ViewTemplatesCountColumn] = global::System.Convert.DBNull; }
            public int ViewTemplatesNotUsedCount { get { return ColumnValue<int>(this, this.tableProjectFileSnapshot.ViewTemplatesNotUsedCountColumn); } set { this[this.tableProjectFileSnapshot.ViewTemplatesNotUsedCountColumn] = value; } }
            public bool IsViewTemplatesNotUsedCountNull() { return this.IsNull(this.tableProjectFileSnapshot.ViewTemplatesNotUsedCountColumn); }
            public void SetViewTemplatesNotUsedCountNull() { this[this.tableProjectFileSnapshot.ViewTemplatesNotUsedCountColumn] = global::System.Convert.DBNull; }
            public int ViewFiltersCount { get { return ColumnValue<int>(this, this.tableProjectFileSnapshot.ViewFiltersCountColumn); } set { this[this.tableProjectFileSnapshot.ViewFiltersCountColumn] = value; } }
            public bool IsViewFiltersCountNull() { return this.IsNull(this.tableProjectFileSnapshot.ViewFiltersCountColumn); }
            public void SetViewFiltersCountNull() { this[this.tableProjectFileSnapshot.ViewFiltersCountColumn] = global::System.Convert.DBNull; }
            public int ViewFiltersNotUsedCount { get { return ColumnValue<int>(this, this.tableProjectFileSnapshot.ViewFiltersNotUsedCountColumn); } set { this[this.tableProjectFileSnapshot.ViewFiltersNotUsedCountColumn] = value; } }
            public bool IsViewFiltersNotUsedCountNull() { return this.IsNull(this.tableProjectFileSnapshot.ViewFiltersNotUsedCountColumn); }
            public void SetViewFiltersNotUsedCountNull() { this[this.tableProjectFileSnapshot.ViewFiltersNotUsedCountColumn] = global::System.Convert.DBNull; }
            public string Settings { get { return ColumnValue<string>(this, this.tableProjectFileSnapshot.SettingsColumn); } set { this[this.tableProjectFileSnapshot.SettingsColumn] = value; } }
            public bool IsSettingsNull() { return this.IsNull(this.tableProjectFileSnapshot.SettingsColumn); }
            public string ActiveViewName { get { return ColumnValue<string>(this, this.tableProjectFileSnapshot.ActiveViewNameColumn); } set { this[this.tableProjectFileSnapshot.ActiveViewNameColumn] = value; } }
            public bool IsActiveViewNameNull() { return this.IsNull(this.tableProjectFileSnapshot.ActiveViewNameColumn); }
            public ProjectFileRow ProjectFileRow {
                get { return ((ProjectFileRow)(this.GetParentRow(this.Table.ParentRelations["FK_ProjectFileSnapshot_ProjectFile"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_ProjectFileSnapshot_ProjectFile"]); }
            }
            public ProjectFamilyRow[] GetProjectFamilyRows() {
                if ((this.Table.ChildRelations["FK_ProjectFamily_ElementSnapshot"] == null)) { return new ProjectFamilyRow[0]; }
                return ((ProjectFamilyRow[])(this.GetChildRows(this.Table.ChildRelations["FK_ProjectFamily_ElementSnapshot"])));
            }
            public ProjectGroupTypeRow[] GetProjectGroupTypeRows() {
                if ((this.Table.ChildRelations["FK_ProjectGroupType_ProjectFileSnapshot"] == null)) { return new ProjectGroupTypeRow[0]; }
                return ((ProjectGroupTypeRow[])(this.GetChildRows(this.Table.ChildRelations["FK_ProjectGroupType_ProjectFileSnapshot"])));
            }
            public ProjectInfoParameterRow[] GetProjectInfoParameterRows() {
                if ((this.Table.ChildRelations["FK_ProjectInfoParameter_ElementSnapshot"] == null)) { return new ProjectInfoParameterRow[0]; }
                return ((ProjectInfoParameterRow[])(this.GetChildRows(this.Table.ChildRelations["FK_ProjectInfoParameter_ElementSnapshot"])));
            }
            public ProjectParameterRow[] GetProjectParameterRows() {
                if ((this.Table.ChildRelations["FK_ProjectParameter_ElementSnapshot"] == null)) { return new ProjectParameterRow[0]; }
                return ((ProjectParameterRow[])(this.GetChildRows(this.Table.ChildRelations["FK_ProjectParameter_ElementSnapshot"])));
            }
            public ProjectPhaseRow[] GetProjectPhaseRows() {
                if ((this.Table.ChildRelations["FK_ProjectPhase_ElementSnapshot"] == null)) { return new ProjectPhaseRow[0]; }
                return ((ProjectPhaseRow[])(this.GetChildRows(this.Table.ChildRelations["FK_ProjectPhase_ElementSnapshot"])));
            }
            public ProjectScheduleDefinitionRow[] GetProjectScheduleDefinitionRows() {
                if ((this.Table.ChildRelations["FK_ProjectScheduleDefinition_ElementSnapshot"] == null)) { return new ProjectScheduleDefinitionRow[0]; }
                return ((ProjectScheduleDefinitionRow[])(this.GetChildRows(this.Table.ChildRelations["FK_ProjectScheduleDefinition_ElementSnapshot"])));
            }
            public ProjectSubCategoryRow[] GetProjectSubCategoryRows() {
                if ((this.Table.ChildRelations["FK_ProjectSubCategory_ProjectFileSnapshot"] == null)) { return new ProjectSubCategoryRow[0]; }
                return ((ProjectSubCategoryRow[])(this.GetChildRows(this.Table.ChildRelations["FK_ProjectSubCategory_ProjectFileSnapshot"])));
            }
            public ProjectWorksetRow[] GetProjectWorksetRows() {
                if ((this.Table.ChildRelations["FK_ProjectWorkset_ElementSnapshot"] == null)) { return new ProjectWorksetRow[0]; }
                return ((ProjectWorksetRow[])(this.GetChildRows(this.Table.ChildRelations["FK_ProjectWorkset_ElementSnapshot"])));
            }
            public ProjectLinePatternRow[] GetProjectLinePatternRows() {
                if ((this.Table.ChildRelations["FK_ProjectLinePattern_ElementSnapshot"] == null)) { return new ProjectLinePatternRow[0]; }
                return ((ProjectLinePatternRow[])(this.GetChildRows(this.Table.ChildRelations["FK_ProjectLinePattern_ElementSnapshot"])));
            }
            public ProjectLevelRow[] GetProjectLevelRows() {
                if ((this.Table.ChildRelations["FK_ProjectLevel_ProjectFileSnapshot"] == null)) { return new ProjectLevelRow[0]; }
                return ((ProjectLevelRow[])(this.GetChildRows(this.Table.ChildRelations["FK_ProjectLevel_ProjectFileSnapshot"])));
            }
            public ProjectViewRow[] GetProjectViewRows() {
                if ((this.Table.ChildRelations["FK_ProjectView_ProjectFileSnapshot"] == null)) { return new ProjectViewRow[0]; }
                return ((ProjectViewRow[])(this.GetChildRows(this.Table.ChildRelations["FK_ProjectView_ProjectFileSnapshot"])));
            }
            public ProjectWarningRow[] GetProjectWarningRows() {
                if ((this.Table.ChildRelations["FK_ProjectWarning_ElementSnapshot"] == null)) { return new ProjectWarningRow[0]; }
                return ((ProjectWarningRow[])(this.GetChildRows(this.Table.ChildRelations["FK_ProjectWarning_ElementSnapshot"])));
            }
            public ProjectExternalFileReferenceRow[] GetProjectExternalFileReferenceRows() {
                if ((this.Table.ChildRelations["FK_ProjectImportAndLink_ProjectFileSnapshot"] == null)) { return new ProjectExternalFileReferenceRow[0]; }
                return ((ProjectExternalFileReferenceRow[])(this.GetChildRows(this.Table.ChildRelations["FK_ProjectImportAndLink_ProjectFileSnapshot"])));
            }
            public ProjectUnusedItemRow[] GetProjectUnusedItemRows() {
                if ((this.Table.ChildRelations["FK_ProjectExternalFileReference_ProjectFileSnapshot"] == null)) { return new ProjectUnusedItemRow[0]; }
                return ((ProjectUnusedItemRow[])(this.GetChildRows(this.Table.ChildRelations["FK_ProjectExternalFileReference_ProjectFileSnapshot"])));
            }
        }
        public class ProjectFileSnapshotRowChangeEvent : global::System.EventArgs {
            private ProjectFileSnapshotRow eventRow;
            private DataRowAction eventAction;
            public ProjectFileSnapshotRowChangeEvent(ProjectFileSnapshotRow row, DataRowAction action) { this.eventRow = row; this.eventAction = action; }
            public ProjectFileSnapshotRow Row { get { return this.eventRow; } }
            public DataRowAction Action { get { return this.eventAction; } }
        }
        public partial class ProjectGroupInstanceDataTable : global::System.Data.TypedTableBase<ProjectGroupInstanceRow> {
            private DataColumn columnProjectGroupTypeElementID;
            private DataColumn columnProjectFileSnapshotID;
            private DataColumn columnElementID;
            private DataColumn columnParentModelGroupName;
            private DataColumn columnLevelElementID;
            private DataColumn columnOwnerViewElementID;
            public ProjectGroupInstanceDataTable() {
                this.TableName = global::EncodedStrings.StringStore.Get(1048);
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            internal ProjectGroupInstanceDataTable(DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) { this.CaseSensitive = table.CaseSensitive; }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) { this.Locale = table.Locale; }
                if ((table.Namespace != table.DataSet.Namespace)) { this.Namespace = table.Namespace; }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            protected ProjectGroupInstanceDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context) {
                this.InitVars();
            }
            public DataColumn ProjectGroupTypeElementIDColumn { get { return this.columnProjectGroupTypeElementID; } }
            public DataColumn ProjectFileSnapshotIDColumn { get { return this.columnProjectFileSnapshotID; } }
            public DataColumn ElementIDColumn { get { return this.columnElementID; } }
            public DataColumn ParentModelGroupNameColumn { get { return this.columnParentModelGroupName; } }
            public DataColumn LevelElementIDColumn { get { return this.columnLevelElementID; } }
            public DataColumn OwnerViewElementIDColumn { get { return this.columnOwnerViewElementID; } }
            public int Count { get { return this.Rows.Count; } }
            public ProjectGroupInstanceRow this[int index] { get { return ((ProjectGroupInstanceRow)(this.Rows[index])); } }
            public void AddProjectGroupInstanceRow(ProjectGroupInstanceRow row) { this.Rows.Add(row); }
            public ProjectGroupInstanceRow AddProjectGroupInstanceRow(int ProjectGroupTypeElementID, global::System.Guid ProjectFileSnapshotID, int ElementID, string ParentModelGroupName, int LevelElementID, int OwnerViewElementID) {
                ProjectGroupInstanceRow rowProjectGroupInstanceRow = ((ProjectGroupInstanceRow)(this.NewRow()));
                object[] columnValuesArray = new object[] { ProjectGroupTypeElementID, ProjectFileSnapshotID, ElementID, ParentModelGroupName, LevelElementID, OwnerViewElementID };
                rowProjectGroupInstanceRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowProjectGroupInstanceRow);
                return rowProjectGroupInstanceRow;
            }
            public ProjectGroupInstanceRow FindByElementIDProjectFileSnapshotID(int ElementID, global::System.Guid ProjectFileSnapshotID) {
                return ((ProjectGroupInstanceRow)(this.Rows.Find(new object[] { ElementID, ProjectFileSnapshotID })));
            }
            public override DataTable Clone() {
                ProjectGroupInstanceDataTable cln = ((ProjectGroupInstanceDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            protected override DataTable CreateInstance() { return new ProjectGroupInstanceDataTable(); }
            internal void InitVars() {
                this.columnProjectGroupTypeElementID = this.Columns["ProjectGroupTypeElementID"];
                this.columnProjectFileSnapshotID = this.Columns["ProjectFileSnapshotID"];
                this.columnElementID = this.Columns["ElementID"];
                this.columnParentModelGroupName = this.Columns["ParentModelGroupName"];
                this.columnLevelElementID = this.Columns["LevelElementID"];
                this.columnOwnerViewElementID = this.Columns["OwnerViewElementID"];
            }
            private void InitClass() {
                this.columnProjectGroupTypeElementID = new DataColumn("ProjectGroupTypeElementID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnProjectGroupTypeElementID);
                this.columnProjectFileSnapshotID = new DataColumn("ProjectFileSnapshotID", typeof(global::System.Guid), null, MappingType.Element);
                this.Columns.Add(this.columnProjectFileSnapshotID);
                this.columnElementID = new DataColumn("ElementID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnElementID);
                this.columnParentModelGroupName = new DataColumn("ParentModelGroupName", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnParentModelGroupName);
                this.columnLevelElementID = new DataColumn("LevelElementID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnLevelElementID);
                this.columnOwnerViewElementID = new DataColumn("OwnerViewElementID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnOwnerViewElementID);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnElementID, this.columnProjectFileSnapshotID }, true));
                this.columnElementID.AllowDBNull = false;
                this.columnProjectFileSnapshotID.AllowDBNull = false;
            }
            public ProjectGroupInstanceRow NewProjectGroupInstanceRow() { return ((ProjectGroupInstanceRow)(this.NewRow())); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ProjectGroupInstanceRow(builder); }
            protected override global::System.Type GetRowType() { return typeof(ProjectGroupInstanceRow); }
            public void RemoveProjectGroupInstanceRow(ProjectGroupInstanceRow row) { this.Rows.Remove(row); }
        }
        public partial class ProjectGroupInstanceRow : DataRow {
            private ProjectGroupInstanceDataTable tableProjectGroupInstance;
            internal ProjectGroupInstanceRow(DataRowBuilder rb) : base(rb) { this.tableProjectGroupInstance = ((ProjectGroupInstanceDataTable)(this.Table)); }
            public int ProjectGroupTypeElementID { get { return ColumnValue<int>(this, this.tableProjectGroupInstance.ProjectGroupTypeElementIDColumn); } set { this[this.tableProjectGroupInstance.ProjectGroupTypeElementIDColumn] = value; } }
            public bool IsProjectGroupTypeElementIDNull() { return this.IsNull(this.tableProjectGroupInstance.ProjectGroupTypeElementIDColumn); }
            public void SetProjectGroupTypeElementIDNull() { this[this.tableProjectGroupInstance.ProjectGroupTypeElementIDColumn] = global::System.Convert.DBNull; }
            public global::System.Guid ProjectFileSnapshotID { get { return ColumnValue<global::System.Guid>(this, this.tableProjectGroupInstance.ProjectFileSnapshotIDColumn); } set { this[this.tableProjectGroupInstance.ProjectFileSnapshotIDColumn] = value; } }
            public bool IsProjectFileSnapshotIDNull() { return this.IsNull(this.tableProjectGroupInstance.ProjectFileSnapshotIDColumn); }
            public void SetProjectFileSnapshotIDNull() { this[this.tableProjectGroupInstance.ProjectFileSnapshotIDColumn] = global::System.Convert.DBNull; }
            public int ElementID { get { return ColumnValue<int>(this, this.tableProjectGroupInstance.ElementIDColumn); } set { this[this.tableProjectGroupInstance.ElementIDColumn] = value; } }
            public bool IsElementIDNull() { return this.IsNull(this.tableProjectGroupInstance.ElementIDColumn); }
            public void SetElementIDNull() { this[this.tableProjectGroupInstance.ElementIDColumn] = global::System.Convert.DBNull; }
            public string ParentModelGroupName { get { return ColumnValue<string>(this, this.tableProjectGroupInstance.ParentModelGroupNameColumn); } set { this[this.tableProjectGroupInstance.ParentModelGroupNameColumn] = value; } }
            public bool IsParentModelGroupNameNull() { return this.IsNull(this.tableProjectGroupInstance.ParentModelGroupNameColumn); }
            public void SetParentModelGroupNameNull() { this[this.tableProjectGroupInstance.ParentModelGroupNameColumn] = global::System.Convert.DBNull; }
            public int LevelElementID { get { return ColumnValue<int>(this, this.tableProjectGroupInstance.LevelElementIDColumn); } set { this[this.tableProjectGroupInstance.LevelElementIDColumn] = value; } }
            public bool IsLevelElementIDNull() { return this.IsNull(this.tableProjectGroupInstance.LevelElementIDColumn); }
            public void SetLevelElementIDNull() { this[this.tableProjectGroupInstance.LevelElementIDColumn] = global::System.Convert.DBNull; }
            public int OwnerViewElementID { get { return ColumnValue<int>(this, this.tableProjectGroupInstance.OwnerViewElementIDColumn); } set { this[this.tableProjectGroupInstance.OwnerViewElementIDColumn] = value; } }
            public bool IsOwnerViewElementIDNull() { return this.IsNull(this.tableProjectGroupInstance.OwnerViewElementIDColumn); }
            public void SetOwnerViewElementIDNull() { this[this.tableProjectGroupInstance.OwnerViewElementIDColumn] = global::System.Convert.DBNull; }
            public ProjectGroupTypeRow ProjectGroupTypeRow {
                get { return ((ProjectGroupTypeRow)(this.GetParentRow(this.Table.ParentRelations["FK_ProjectGroupInstance_ProjectGroupType"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_ProjectGroupInstance_ProjectGroupType"]); }
            }
            public ProjectLevelRow ProjectLevelRow {
                get { return ((ProjectLevelRow)(this.GetParentRow(this.Table.ParentRelations["FK_ProjectView_ProjectGroupInstanceElementSnapshot"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_ProjectView_ProjectGroupInstanceElementSnapshot"]); }
            }
            public ProjectViewRow ProjectViewRow {
                get { return ((ProjectViewRow)(this.GetParentRow(this.Table.ParentRelations["FK_ProjectView_ProjectGroupInstance"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_ProjectView_ProjectGroupInstance"]); }
            }
            public ProjectGroupInstanceFamilyInstanceRow[] GetProjectGroupInstanceFamilyInstanceRows() {
                if ((this.Table.ChildRelations["FK_ProjectGroupInstanceFamilyInstance_ProjectInstanceGroup"] == null)) { return new ProjectGroupInstanceFamilyInstanceRow[0]; }
                return ((ProjectGroupInstanceFamilyInstanceRow[])(this.GetChildRows(this.Table.ChildRelations["FK_ProjectGroupInstanceFamilyInstance_ProjectInstanceGroup"])));
            }
            public ProjectGroupInstanceParameterValueRow[] GetProjectGroupInstanceParameterValueRows() {
                if ((this.Table.ChildRelations["FK_ProjectGroupInstanceParameterValue_ProjectInstanceGroup"] == null)) { return new ProjectGroupInstanceParameterValueRow[0]; }
                return ((ProjectGroupInstanceParameterValueRow[])(this.GetChildRows(this.Table.ChildRelations["FK_ProjectGroupInstanceParameterValue_ProjectInstanceGroup"])));
            }
        }
        public class ProjectGroupInstanceRowChangeEvent : global::System.EventArgs {
            private ProjectGroupInstanceRow eventRow;
            private DataRowAction eventAction;
            public ProjectGroupInstanceRowChangeEvent(ProjectGroupInstanceRow row, DataRowAction action) { this.eventRow = row; this.eventAction = action; }
            public ProjectGroupInstanceRow Row { get { return this.eventRow; } }
            public DataRowAction Action { get { return this.eventAction; } }
        }
        public partial class ProjectGroupInstanceFamilyInstanceDataTable : global::System.Data.TypedTableBase<ProjectGroupInstanceFamilyInstanceRow> {
            private DataColumn columnProjectGroupInstanceElementID;
            private DataColumn columnProjectFileSnapshotID;
            private DataColumn columnProjectFamilyInstanceElementID;
            public ProjectGroupInstanceFamilyInstanceDataTable() {
                this.TableName = global::EncodedStrings.StringStore.Get(1092);
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            internal ProjectGroupInstanceFamilyInstanceDataTable(DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) { this.CaseSensitive = table.CaseSensitive; }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) { this.Locale = table.Locale; }
                if ((table.Namespace != table.DataSet.Namespace)) { this.Namespace = table.Namespace; }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            protected ProjectGroupInstanceFamilyInstanceDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context) {
                this.InitVars();
            }
            public DataColumn ProjectGroupInstanceElementIDColumn { get { return this.columnProjectGroupInstanceElementID; } }
            public DataColumn ProjectFileSnapshotIDColumn { get { return this.columnProjectFileSnapshotID; } }
            public DataColumn ProjectFamilyInstanceElementIDColumn { get { return this.columnProjectFamilyInstanceElementID; } }
            public int Count { get { return this.Rows.Count; } }
            public ProjectGroupInstanceFamilyInstanceRow this[int index] { get { return ((ProjectGroupInstanceFamilyInstanceRow)(this.Rows[index])); } }
            public void AddProjectGroupInstanceFamilyInstanceRow(ProjectGroupInstanceFamilyInstanceRow row) { this.Rows.Add(row); }
            public ProjectGroupInstanceFamilyInstanceRow AddProjectGroupInstanceFamilyInstanceRow(int ProjectGroupInstanceElementID, global::System.Guid ProjectFileSnapshotID, int ProjectFamilyInstanceElementID) {
                ProjectGroupInstanceFamilyInstanceRow rowProjectGroupInstanceFamilyInstanceRow = ((ProjectGroupInstanceFamilyInstanceRow)(this.NewRow()));
                object[] columnValuesArray = new object[] { ProjectGroupInstanceElementID, ProjectFileSnapshotID, ProjectFamilyInstanceElementID };
                rowProjectGroupInstanceFamilyInstanceRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowProjectGroupInstanceFamilyInstanceRow);
                return rowProjectGroupInstanceFamilyInstanceRow;
            }
            public ProjectGroupInstanceFamilyInstanceRow FindByProjectGroupInstanceElementIDProjectFamilyInstanceElementIDProjectFileSnapshotID(int ProjectGroupInstanceElementID, int ProjectFamilyInstanceElementID, global::System.Guid ProjectFileSnapshotID) {
                return ((ProjectGroupInstanceFamilyInstanceRow)(this.Rows.Find(new object[] { ProjectGroupInstanceElementID, ProjectFamilyInstanceElementID, ProjectFileSnapshotID })));
            }
            public override DataTable Clone() {
                ProjectGroupInstanceFamilyInstanceDataTable cln = ((ProjectGroupInstanceFamilyInstanceDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            protected override DataTable CreateInstance() { return new ProjectGroupInstanceFamilyInstanceDataTable(); }
            internal void InitVars() {
                this.columnProjectGroupInstanceElementID = this.Columns["ProjectGroupInstanceElementID"];
                this.columnProjectFileSnapshotID = this.Columns["ProjectFileSnapshotID"];
                this.columnProjectFamilyInstanceElementID = this.Columns["ProjectFamilyInstanceElementID"];
            }
            private void InitClass() {
                this.columnProjectGroupInstanceElementID = new DataColumn("ProjectGroupInstanceElementID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnProjectGroupInstanceElementID);
                this.columnProjectFileSnapshotID = new DataColumn("ProjectFileSnapshotID", typeof(global::System.Guid), null, MappingType.Element);
                this.Columns.Add(this.columnProjectFileSnapshotID);
                this.columnProjectFamilyInstanceElementID = new DataColumn("ProjectFamilyInstanceElementID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnProjectFamilyInstanceElementID);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnProjectGroupInstanceElementID, this.columnProjectFamilyInstanceElementID, this.columnProjectFileSnapshotID }, true));
                this.columnProjectGroupInstanceElementID.AllowDBNull = false;
                this.columnProjectFamilyInstanceElementID.AllowDBNull = false;
                this.columnProjectFileSnapshotID.AllowDBNull = false;
            }
            public ProjectGroupInstanceFamilyInstanceRow NewProjectGroupInstanceFamilyInstanceRow() { return ((ProjectGroupInstanceFamilyInstanceRow)(this.NewRow())); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ProjectGroupInstanceFamilyInstanceRow(builder); }
            protected override global::System.Type GetRowType() { return typeof(ProjectGroupInstanceFamilyInstanceRow); }
            public void RemoveProjectGroupInstanceFamilyInstanceRow(ProjectGroupInstanceFamilyInstanceRow row) { this.Rows.Remove(row); }
        }
        public partial class ProjectGroupInstanceFamilyInstanceRow : DataRow {
            private ProjectGroupInstanceFamilyInstanceDataTable tableProjectGroupInstanceFamilyInstance;
            internal ProjectGroupInstanceFamilyInstanceRow(DataRowBuilder rb) : base(rb) { this.tableProjectGroupInstanceFamilyInstance = ((ProjectGroupInstanceFamilyInstanceDataTable)(this.Table)); }
            public int ProjectGroupInstanceElementID { get { return ColumnValue<int>(this, this.tableProjectGroupInstanceFamilyInstance.ProjectGroupInstanceElementIDColumn); } set { this[this.tableProjectGroupInstanceFamilyInstance.ProjectGroupInstanceElementIDColumn] = value; } }
            public bool IsProjectGroupInstanceElementIDNull() { return this.IsNull(this.tableProjectGroupInstanceFamilyInstance.ProjectGroupInstanceElementIDColumn); }
            public void SetProjectGroupInstanceElementIDNull() { this[this.tableProjectGroupInstanceFamilyInstance.ProjectGroupInstanceElementIDColumn] = global::System.Convert.DBNull; }
            public global::System.Guid ProjectFileSnapshotID { get { return ColumnValue<global::System.Guid>(this, this.tableProjectGroupInstanceFamilyInstance.ProjectFileSnapshotIDColumn); } set { this[this.tableProjectGroupInstanceFamilyInstance.ProjectFileSnapshotIDColumn] = value; } }
            public bool IsProjectFileSnapshotIDNull() { return this.IsNull(this.tableProjectGroupInstanceFamilyInstance.ProjectFileSnapshotIDColumn); }
            public void SetProjectFileSnapshotIDNull() { this[this.tableProjectGroupInstanceFamilyInstance.ProjectFileSnapshotIDColumn] = global::System.Convert.DBNull; }
            public int ProjectFamilyInstanceElementID { get { return ColumnValue<int>(this, this.tableProjectGroupInstanceFamilyInstance.ProjectFamilyInstanceElementIDColumn); } set { this[this.tableProjectGroupInstanceFamilyInstance.ProjectFamilyInstanceElementIDColumn] = value; } }
            public bool IsProjectFamilyInstanceElementIDNull() { return this.IsNull(this.tableProjectGroupInstanceFamilyInstance.ProjectFamilyInstanceElementIDColumn); }
            public void SetProjectFamilyInstanceElementIDNull() { this[this.tableProjectGroupInstanceFamilyInstance.ProjectFamilyInstanceElementIDColumn] = global::System.Convert.DBNull; }
            public ProjectGroupInstanceRow ProjectGroupInstanceRow {
                get { return ((ProjectGroupInstanceRow)(this.GetParentRow(this.Table.ParentRelations["FK_ProjectGroupInstanceFamilyInstance_ProjectInstanceGroup"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_ProjectGroupInstanceFamilyInstance_ProjectInstanceGroup"]); }
            }
            public ProjectFamilyInstanceRow ProjectFamilyInstanceRow {
                get { return ((ProjectFamilyInstanceRow)(this.GetParentRow(this.Table.ParentRelations["FK_ProjectGroupInstanceFamilyInstance_ProjectFamilyInstance"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_ProjectGroupInstanceFamilyInstance_ProjectFamilyInstance"]); }
            }
        }
        public class ProjectGroupInstanceFamilyInstanceRowChangeEvent : global::System.EventArgs {
            private ProjectGroupInstanceFamilyInstanceRow eventRow;
            private DataRowAction eventAction;
            public ProjectGroupInstanceFamilyInstanceRowChangeEvent(ProjectGroupInstanceFamilyInstanceRow row, DataRowAction action) { this.eventRow = row; this.eventAction = action; }
            public ProjectGroupInstanceFamilyInstanceRow Row { get { return this.eventRow; } }
            public DataRowAction Action { get { return this.eventAction; } }
        }
        public partial class ProjectGroupInstanceParameterValueDataTable : global::System.Data.TypedTableBase<ProjectGroupInstanceParameterValueRow> {
            private DataColumn columnDisplayUnitsSymbolID;
            private DataColumn columnProjectGroupParameterDefinitionElementID;
            private DataColumn columnProjectGroupTypeElementID;
            private DataColumn columnProjectFileSnapshotID;
            private DataColumn columnProjectGroupInstanceElementID;
            private DataColumn columnDisplayUnitsSymbolIsPrefixed;
            private DataColumn columnDisplayUnitsSymbol;
            private DataColumn columnValueAsString;
            private DataColumn columnValueAsElementID;
            private DataColumn columnValueInSystemUnits;
            private DataColumn columnValueInDisplayUnits;
            public ProjectGroupInstanceParameterValueDataTable() {
                this.TableName = global::EncodedStrings.StringStore.Get(1164);
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            internal ProjectGroupInstanceParameterValueDataTable(DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) { this.CaseSensitive = table.CaseSensitive; }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) { this.Locale = table.Locale; }
                if ((table.Namespace != table.DataSet.Namespace)) { this.Namespace = table.Namespace; }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            protected ProjectGroupInstanceParameterValueDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context) {
                this.InitVars();
            }
            public DataColumn DisplayUnitsSymbolIDColumn { get { return this.columnDisplayUnitsSymbolID; } }
            public DataColumn ProjectGroupParameterDefinitionElementIDColumn { get { return this.columnProjectGroupParameterDefinitionElementID; } }
            public DataColumn ProjectGroupTypeElementIDColumn { get { return this.columnProjectGroupTypeElementID; } }
            public DataColumn ProjectFileSnapshotIDColumn { get { return this.columnProjectFileSnapshotID; } }
            public DataColumn ProjectGroupInstanceElementIDColumn { get { return this.columnProjectGroupInstanceElementID; } }
            public DataColumn DisplayUnitsSymbolIsPrefixedColumn { get { return this.columnDisplayUnitsSymbolIsPrefixed; } }
            public DataColumn DisplayUnitsSymbolColumn { get { return this.columnDisplayUnitsSymbol; } }
            public DataColumn ValueAsStringColumn { get { return this.columnValueAsString; } }
            public DataColumn ValueAsElementIDColumn { get { return this.columnValueAsElementID; } }
            public DataColumn ValueInSystemUnitsColumn { get { return this.columnValueInSystemUnits; } }
            public DataColumn ValueInDisplayUnitsColumn { get { return this.columnValueInDisplayUnits; } }
            public int Count { get { return this.Rows.Count; } }
            public ProjectGroupInstanceParameterValueRow this[int index] { get { return ((ProjectGroupInstanceParameterValueRow)(this.Rows[index])); } }
            public void AddProjectGroupInstanceParameterValueRow(ProjectGroupInstanceParameterValueRow row) { this.Rows.Add(row); }
            public ProjectGroupInstanceParameterValueRow AddProjectGroupInstanceParameterValueRow(int DisplayUnitsSymbolID, int ProjectGroupParameterDefinitionElementID, int ProjectGroupTypeElementID, global::System.Guid ProjectFileSnapshotID, int ProjectGroupInstanceElementID, bool DisplayUnitsSymbolIsPrefixed, string DisplayUnitsSymbol, string ValueAsString, int ValueAsElementID, double ValueInSystemUnits, double ValueInDisplayUnits) {
                ProjectGroupInstanceParameterValueRow rowProjectGroupInstanceParameterValueRow = ((ProjectGroupInstanceParameterValueRow)(this.NewRow()));
                object[] columnValuesArray = new object[] { DisplayUnitsSymbolID, ProjectGroupParameterDefinitionElementID, ProjectGroupTypeElementID, ProjectFileSnapshotID, ProjectGroupInstanceElementID, DisplayUnitsSymbolIsPrefixed, DisplayUnitsSymbol, ValueAsString, ValueAsElementID, ValueInSystemUnits, ValueInDisplayUnits };
                rowProjectGroupInstanceParameterValueRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowProjectGroupInstanceParameterValueRow);
                return rowProjectGroupInstanceParameterValueRow;
            }
            public ProjectGroupInstanceParameterValueRow FindByProjectGroupParameterDefinitionElementIDProjectGroupInstanceElementIDProjectFileSnapshotID(int ProjectGroupParameterDefinitionElementID, int ProjectGroupInstanceElementID, global::System.Guid ProjectFileSnapshotID) {
                return ((ProjectGroupInstanceParameterValueRow)(this.Rows.Find(new object[] { ProjectGroupParameterDefinitionElementID, ProjectGroupInstanceElementID, ProjectFileSnapshotID })));
            }
            public override DataTable Clone() {
                ProjectGroupInstanceParameterValueDataTable cln = ((ProjectGroupInstanceParameterValueDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            protected override DataTable CreateInstance() { return new ProjectGroupInstanceParameterValueDataTable(); }
            internal void InitVars() {
                this.columnDisplayUnitsSymbolID = this.Columns["DisplayUnitsSymbolID"];
                this.columnProjectGroupParameterDefinitionElementID = this.Columns["ProjectGroupParameterDefinitionElementID"];
                this.columnProjectGroupTypeElementID = this.Columns["ProjectGroupTypeElementID"];
                this.columnProjectFileSnapshotID = this.Columns["ProjectFileSnapshotID"];
                this.columnProjectGroupInstanceElementID = this.Columns["ProjectGroupInstanceElementID"];
                this.columnDisplayUnitsSymbolIsPrefixed = this.Columns["DisplayUnitsSymbolIsPrefixed"];
                this.columnDisplayUnitsSymbol = this.Columns["DisplayUnitsSymbol"];
                this.columnValueAsString = this.Columns["ValueAsString"];
                this.columnValueAsElementID = this.Columns["ValueAsElementID"];
                this.columnValueInSystemUnits = this.Columns["ValueInSystemUnits"];
                this.columnValueInDisplayUnits = this.Columns["ValueInDisplayUnits"];
            }
            private void InitClass() {
                this.columnDisplayUnitsSymbolID = new DataColumn("DisplayUnitsSymbolID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnDisplayUnitsSymbolID);
                this.columnProjectGroupParameterDefinitionElementID = new DataColumn("ProjectGroupParameterDefinitionElementID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnProjectGroupParameterDefinitionElementID);
                this.columnProjectGroupTypeElementID = new DataColumn("ProjectGroupTypeElementID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnProjectGroupTypeElementID);
                this.columnProjectFileSnapshotID = new DataColumn("ProjectFileSnapshotID", typeof(global::System.Guid), null, MappingType.Element);
                this.Columns.Add(this.columnProjectFileSnapshotID);
                this.columnProjectGroupInstanceElementID = new DataColumn("ProjectGroupInstanceElementID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnProjectGroupInstanceElementID);
                this.columnDisplayUnitsSymbolIsPrefixed = new DataColumn("DisplayUnitsSymbolIsPrefixed", typeof(bool), null, MappingType.Element);
                this.Columns.Add(this.columnDisplayUnitsSymbolIsPrefixed);
                this.columnDisplayUnitsSymbol = new DataColumn("DisplayUnitsSymbol", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnDisplayUnitsSymbol);
                this.columnValueAsString = new DataColumn("ValueAsString", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnValueAsString);
                this.columnValueAsElementID = new DataColumn("ValueAsElementID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnValueAsElementID);
                this.columnValueInSystemUnits = new DataColumn("ValueInSystemUnits", typeof(double), null, MappingType.Element);
                this.Columns.Add(this.columnValueInSystemUnits);
                this.columnValueInDisplayUnits = new DataColumn("ValueInDisplayUnits", typeof(double), null, MappingType.Element);
                this.Columns.Add(this.columnValueInDisplayUnits);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnProjectGroupParameterDefinitionElementID, this.columnProjectGroupInstanceElementID, this.columnProjectFileSnapshotID }, true));
                this.columnProjectGroupParameterDefinitionElementID.AllowDBNull = false;
                this.columnProjectGroupInstanceElementID.AllowDBNull = false;
                this.columnProjectFileSnapshotID.AllowDBNull = false;
            }
            public ProjectGroupInstanceParameterValueRow NewProjectGroupInstanceParameterValueRow() { return ((ProjectGroupInstanceParameterValueRow)(this.NewRow())); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ProjectGroupInstanceParameterValueRow(builder); }
            protected override global::System.Type GetRowType() { return typeof(ProjectGroupInstanceParameterValueRow); }
            public void RemoveProjectGroupInstanceParameterValueRow(ProjectGroupInstanceParameterValueRow row) { this.Rows.Remove(row); }
        }
        public partial class ProjectGroupInstanceParameterValueRow : DataRow {
            private ProjectGroupInstanceParameterValueDataTable tableProjectGroupInstanceParameterValue;
            internal ProjectGroupInstanceParameterValueRow(DataRowBuilder rb) : base(rb) { this.tableProjectGroupInstanceParameterValue = ((ProjectGroupInstanceParameterValueDataTable)(this.Table)); }
            public int DisplayUnitsSymbolID { get { return ColumnValue<int>(this, this.tableProjectGroupInstanceParameterValue.DisplayUnitsSymbolIDColumn); } set { this[this.tableProjectGroupInstanceParameterValue.DisplayUnitsSymbolIDColumn] = value; } }
            public bool IsDisplayUnitsSymbolIDNull() { return this.IsNull(this.tableProjectGroupInstanceParameterValue.DisplayUnitsSymbolIDColumn); }
            public void SetDisplayUnitsSymbolIDNull() { this[this.tableProjectGroupInstanceParameterValue.DisplayUnitsSymbolIDColumn] = global::System.Convert.DBNull; }
            public int ProjectGroupParameterDefinitionElementID { get { return ColumnValue<int>(this, this.tableProjectGroupInstanceParameterValue.ProjectGroupParameterDefinitionElementIDColumn); } set { this[this.tableProjectGroupInstanceParameterValue.ProjectGroupParameterDefinitionElementIDColumn] = value; } }
            public bool IsProjectGroupParameterDefinitionElementIDNull() { return this.IsNull(this.tableProjectGroupInstanceParameterValue.ProjectGroupParameterDefinitionElementIDColumn); }
            public void SetProjectGroupParameterDefinitionElementIDNull() { this[this.tableProjectGroupInstanceParameterValue.ProjectGroupParameterDefinitionElementIDColumn] = global::System.Convert.DBNull; }
            public int ProjectGroupTypeElementID { get { return ColumnValue<int>(this, this.tableProjectGroupInstanceParameterValue.ProjectGroupTypeElementIDColumn); } set { this[this.tableProjectGroupInstanceParameterValue.ProjectGroupTypeElementIDColumn] = value; } }
            public bool IsProjectGroupTypeElementIDNull() { return this.IsNull(this.tableProjectGroupInstanceParameterValue.ProjectGroupTypeElementIDColumn); }
            public void SetProjectGroupTypeElementIDNull() { this[this.tableProjectGroupInstanceParameterValue.ProjectGroupTypeElementIDColumn] = global::System.Convert.DBNull; }
            public global::System.Guid ProjectFileSnapshotID { get { return ColumnValue<global::System.Guid>(this, this.tableProjectGroupInstanceParameterValue.ProjectFileSnapshotIDColumn); } set { this[this.tableProjectGroupInstanceParameterValue.ProjectFileSnapshotIDColumn] = value; } }
            public bool IsProjectFileSnapshotIDNull() { return this.IsNull(this.tableProjectGroupInstanceParameterValue.ProjectFileSnapshotIDColumn); }
            public void SetProjectFileSnapshotIDNull() { this[this.tableProjectGroupInstanceParameterValue.ProjectFileSnapshotIDColumn] = global::System.Convert.DBNull; }
            public int ProjectGroupInstanceElementID { get { return ColumnValue<int>(this, this.tableProjectGroupInstanceParameterValue.ProjectGroupInstanceElementIDColumn); } set { this[this.tableProjectGroupInstanceParameterValue.ProjectGroupInstanceElementIDColumn] = value; } }
            public bool IsProjectGroupInstanceElementIDNull() { return this.IsNull(this.tableProjectGroupInstanceParameterValue.ProjectGroupInstanceElementIDColumn); }
            public void SetProjectGroupInstanceElementIDNull() { this[this.tableProjectGroupInstanceParameterValue.ProjectGroupInstanceElementIDColumn] = global::System.Convert.DBNull; }
            public bool DisplayUnitsSymbolIsPrefixed { get { return ColumnValue<bool>(this, this.tableProjectGroupInstanceParameterValue.DisplayUnitsSymbolIsPrefixedColumn); } set { this[this.tableProjectGroupInstanceParameterValue.DisplayUnitsSymbolIsPrefixedColumn] = value; } }
            public bool IsDisplayUnitsSymbolIsPrefixedNull() { return this.IsNull(this.tableProjectGroupInstanceParameterValue.DisplayUnitsSymbolIsPrefixedColumn); }
            public void SetDisplayUnitsSymbolIsPrefixedNull() { this[this.tableProjectGroupInstanceParameterValue.DisplayUnitsSymbolIsPrefixedColumn] = global::System.Convert.DBNull; }
            public string DisplayUnitsSymbol { get { return ColumnValue<string>(this, this.tableProjectGroupInstanceParameterValue.DisplayUnitsSymbolColumn); } set { this[this.tableProjectGroupInstanceParameterValue.DisplayUnitsSymbolColumn] = value; } }
            public bool IsDisplayUnitsSymbolNull() { return this.IsNull(this.tableProjectGroupInstanceParameterValue.DisplayUnitsSymbolColumn); }
            public void SetDisplayUnitsSymbolNull() { this[this.tableProjectGroupInstanceParameterValue.DisplayUnitsSymbolColumn] = global::System.Convert.DBNull; }
            public string ValueAsString { get { return ColumnValue<string>(this, this.tableProjectGroupInstanceParameterValue.ValueAsStringColumn); } set { this[this.tableProjectGroupInstanceParameterValue.ValueAsStringColumn] = value; } }
            public bool IsValueAsStringNull() { return this.IsNull(this.tableProjectGroupInstanceParameterValue.ValueAsStringColumn); }
            public void SetValueAsStringNull() { this[this.tableProjectGroupInstanceParameterValue.ValueAsStringColumn] = global::System.Convert.DBNull; }
            public int ValueAsElementID { get { return ColumnValue<int>(this, this.tableProjectGroupInstanceParameterValue.ValueAsElementIDColumn); } set { this[this.tableProjectGroupInstanceParameterValue.ValueAsElementIDColumn] = value; } }
            public bool IsValueAsElementIDNull() { return this.IsNull(this.tableProjectGroupInstanceParameterValue.ValueAsElementIDColumn); }
            public void SetValueAsElementIDNull() { this[this.tableProjectGroupInstanceParameterValue.ValueAsElementIDColumn] = global::System.Convert.DBNull; }
            public double ValueInSystemUnits { get { return ColumnValue<double>(this, this.tableProjectGroupInstanceParameterValue.ValueInSystemUnitsColumn); } set { this[this.tableProjectGroupInstanceParameterValue.ValueInSystemUnitsColumn] = value; } }
            public bool IsValueInSystemUnitsNull() { return this.IsNull(this.tableProjectGroupInstanceParameterValue.ValueInSystemUnitsColumn); }
            public void SetValueInSystemUnitsNull() { this[this.tableProjectGroupInstanceParameterValue.ValueInSystemUnitsColumn] = global::System.Convert.DBNull; }
            public double ValueInDisplayUnits { get { return ColumnValue<double>(this, this.tableProjectGroupInstanceParameterValue.ValueInDisplayUnitsColumn); } set { this[this.tableProjectGroupInstanceParameterValue.ValueInDisplayUnitsColumn] = value; } }
            public bool IsValueInDisplayUnitsNull() { return this.IsNull(this.tableProjectGroupInstanceParameterValue.ValueInDisplayUnitsColumn); }
            public void SetValueInDisplayUnitsNull() { this[this.tableProjectGroupInstanceParameterValue.ValueInDisplayUnitsColumn] = global::System.Convert.DBNull; }
            public UnitSymbolRow UnitSymbolRow {
                get { return ((UnitSymbolRow)(this.GetParentRow(this.Table.ParentRelations["FK_ProjectGroupInstanceParameterValue_Units"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_ProjectGroupInstanceParameterValue_Units"]); }
            }
            public ProjectGroupParameterDefinitionRow ProjectGroupParameterDefinitionRow {
                get { return ((ProjectGroupParameterDefinitionRow)(this.GetParentRow(this.Table.ParentRelations["FK_ProjectGroupInstanceParameterValue_ProjectFamilyParameterDefinition"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_ProjectGroupInstanceParameterValue_ProjectFamilyParameterDefinition"]); }
            }
            public ProjectGroupInstanceRow ProjectGroupInstanceRow {
                get { return ((ProjectGroupInstanceRow)(this.GetParentRow(this.Table.ParentRelations["FK_ProjectGroupInstanceParameterValue_ProjectInstanceGroup"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_ProjectGroupInstanceParameterValue_ProjectInstanceGroup"]); }
            }
        }
        public class ProjectGroupInstanceParameterValueRowChangeEvent : global::System.EventArgs {
            private ProjectGroupInstanceParameterValueRow eventRow;
            private DataRowAction eventAction;
            public ProjectGroupInstanceParameterValueRowChangeEvent(ProjectGroupInstanceParameterValueRow row, DataRowAction action) { this.eventRow = row; this.eventAction = action; }
            public ProjectGroupInstanceParameterValueRow Row { get { return this.eventRow; } }
            public DataRowAction Action { get { return this.eventAction; } }
        }
        public partial class ProjectGroupParameterDefinitionDataTable : global::System.Data.TypedTableBase<ProjectGroupParameterDefinitionRow> {
            private DataColumn columnElementID;
            private DataColumn columnProjectGroupTypeElementID;
            private DataColumn columnProjectFileSnapshotID;
            private DataColumn columnStorageTypeID;
            private DataColumn columnParameterTypeID;
            private DataColumn columnParameterGroupID;
            private DataColumn columnSpecTypeIdTypeId;
            private DataColumn columnGroupTypeIdTypeId;
            private DataColumn columnFamilyTypeParameterCategoryID;
            private DataColumn columnBuiltInParameterID;
            private DataColumn columnParameterTypeIdTypeID;
            private DataColumn columnVirtualParameterID;
            private DataColumn columnName;
            private DataColumn columnIsReadOnly;
            public ProjectGroupParameterDefinitionDataTable() {
                this.TableName = global::EncodedStrings.StringStore.Get(1236);
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            internal ProjectGroupParameterDefinitionDataTable(DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) { this.CaseSensitive = table.CaseSensitive; }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) { this.Locale = table.Locale; }
                if ((table.Namespace != table.DataSet.Namespace)) { this.Namespace = table.Namespace; }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            protected ProjectGroupParameterDefinitionDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context) {
                this.InitVars();
            }
            public DataColumn ElementIDColumn { get { return this.columnElementID; } }
            public DataColumn ProjectGroupTypeElementIDColumn { get { return this.columnProjectGroupTypeElementID; } }
            public DataColumn ProjectFileSnapshotIDColumn { get { return this.columnProjectFileSnapshotID; } }
            public DataColumn StorageTypeIDColumn { get { return this.columnStorageTypeID; } }
            public DataColumn ParameterTypeIDColumn { get { return this.columnParameterTypeID; } }
            public DataColumn ParameterGroupIDColumn { get { return this.columnParameterGroupID; } }
            public DataColumn SpecTypeIdTypeIdColumn { get { return this.columnSpecTypeIdTypeId; } }
            public DataColumn GroupTypeIdTypeIdColumn { get { return this.columnGroupTypeIdTypeId; } }
            public DataColumn FamilyTypeParameterCategoryIDColumn { get { return this.columnFamilyTypeParameterCategoryID; } }
            public DataColumn BuiltInParameterIDColumn { get { return this.columnBuiltInParameterID; } }
            public DataColumn ParameterTypeIdTypeIDColumn { get { return this.columnParameterTypeIdTypeID; } }
            public DataColumn VirtualParameterIDColumn { get { return this.columnVirtualParameterID; } }
            public DataColumn NameColumn { get { return this.columnName; } }
            public DataColumn IsReadOnlyColumn { get { return this.columnIsReadOnly; } }
            public int Count { get { return this.Rows.Count; } }
            public ProjectGroupParameterDefinitionRow this[int index] { get { return ((ProjectGroupParameterDefinitionRow)(this.Rows[index])); } }
            public void AddProjectGroupParameterDefinitionRow(ProjectGroupParameterDefinitionRow row) { this.Rows.Add(row); }
            public ProjectGroupParameterDefinitionRow AddProjectGroupParameterDefinitionRow(int ElementID, int ProjectGroupTypeElementID, global::System.Guid ProjectFileSnapshotID, int StorageTypeID, int ParameterTypeID, int ParameterGroupID, string SpecTypeIdTypeId, string GroupTypeIdTypeId, int FamilyTypeParameterCategoryID, int BuiltInParameterID, string ParameterTypeIdTypeID, int VirtualParameterID, string Name, bool IsReadOnly) {
                ProjectGroupParameterDefinitionRow rowProjectGroupParameterDefinitionRow = ((ProjectGroupParameterDefinitionRow)(this.NewRow()));
                object[] columnValuesArray = new object[] { ElementID, ProjectGroupTypeElementID, ProjectFileSnapshotID, StorageTypeID, ParameterTypeID, ParameterGroupID, SpecTypeIdTypeId, GroupTypeIdTypeId, FamilyTypeParameterCategoryID, BuiltInParameterID, ParameterTypeIdTypeID, VirtualParameterID, Name, IsReadOnly };
                rowProjectGroupParameterDefinitionRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowProjectGroupParameterDefinitionRow);
                return rowProjectGroupParameterDefinitionRow;
            }
            public ProjectGroupParameterDefinitionRow FindByElementIDProjectGroupTypeElementIDProjectFileSnapshotID(int ElementID, int ProjectGroupTypeElementID, global::System.Guid ProjectFileSnapshotID) {
                return ((ProjectGroupParameterDefinitionRow)(this.Rows.Find(new object[] { ElementID, ProjectGroupTypeElementID, ProjectFileSnapshotID })));
            }
            public override DataTable Clone() {
                ProjectGroupParameterDefinitionDataTable cln = ((ProjectGroupParameterDefinitionDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            protected override DataTable CreateInstance() { return new ProjectGroupParameterDefinitionDataTable(); }
            internal void InitVars() {
                this.columnElementID = this.Columns["ElementID"];
                this.columnProjectGroupTypeElementID = this.Columns["ProjectGroupTypeElementID"];
                this.columnProjectFileSnapshotID = this.Columns["ProjectFileSnapshotID"];
                this.columnStorageTypeID = this.Columns["StorageTypeID"];
                this.columnParameterTypeID = this.Columns["ParameterTypeID"];
                this.columnParameterGroupID = this.Columns["ParameterGroupID"];
                this.columnSpecTypeIdTypeId = this.Columns["SpecTypeIdTypeId"];
                this.columnGroupTypeIdTypeId = this.Columns["GroupTypeIdTypeId"];
                this.columnFamilyTypeParameterCategoryID = this.Columns["FamilyTypeParameterCategoryID"];
                this.columnBuiltInParameterID = this.Columns["BuiltInParameterID"];
                this.columnParameterTypeIdTypeID = this.Columns["ParameterTypeIdTypeID"];
                this.columnVirtualParameterID = this.Columns["VirtualParameterID"];
                this.columnName = this.Columns["Name"];
                this.columnIsReadOnly = this.Columns["IsReadOnly"];
            }
            private void InitClass() {
                this.columnElementID = new DataColumn("ElementID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnElementID);
                this.columnProjectGroupTypeElementID = new DataColumn("ProjectGroupTypeElementID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnProjectGroupTypeElementID);
                this.columnProjectFileSnapshotID = new DataColumn("ProjectFileSnapshotID", typeof(global::System.Guid), null, MappingType.Element);
                this.Columns.Add(this.columnProjectFileSnapshotID);
                this.columnStorageTypeID = new DataColumn("StorageTypeID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnStorageTypeID);
                this.columnParameterTypeID = new DataColumn("ParameterTypeID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnParameterTypeID);
                this.columnParameterGroupID = new DataColumn("ParameterGroupID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnParameterGroupID);
                this.columnSpecTypeIdTypeId = new DataColumn("SpecTypeIdTypeId", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnSpecTypeIdTypeId);
                this.columnGroupTypeIdTypeId = new DataColumn("GroupTypeIdTypeId", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnGroupTypeIdTypeId);
                this.columnFamilyTypeParameterCategoryID = new DataColumn("FamilyTypeParameterCategoryID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnFamilyTypeParameterCategoryID);
                this.columnBuiltInParameterID = new DataColumn("BuiltInParameterID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnBuiltInParameterID);
                this.columnParameterTypeIdTypeID = new DataColumn("ParameterTypeIdTypeID", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnParameterTypeIdTypeID);
                this.columnVirtualParameterID = new DataColumn("VirtualParameterID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnVirtualParameterID);
                this.columnName = new DataColumn("Name", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnName);
                this.columnIsReadOnly = new DataColumn("IsReadOnly", typeof(bool), null, MappingType.Element);
                this.Columns.Add(this.columnIsReadOnly);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnElementID, this.columnProjectGroupTypeElementID, this.columnProjectFileSnapshotID }, true));
                this.columnElementID.AllowDBNull = false;
                this.columnProjectGroupTypeElementID.AllowDBNull = false;
                this.columnProjectFileSnapshotID.AllowDBNull = false;
            }
            public ProjectGroupParameterDefinitionRow NewProjectGroupParameterDefinitionRow() { return ((ProjectGroupParameterDefinitionRow)(this.NewRow())); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ProjectGroupParameterDefinitionRow(builder); }
            protected override global::System.Type GetRowType() { return typeof(ProjectGroupParameterDefinitionRow); }
            public void RemoveProjectGroupParameterDefinitionRow(ProjectGroupParameterDefinitionRow row) { this.Rows.Remove(row); }
        }
        public partial class ProjectGroupParameterDefinitionRow : DataRow {
            private ProjectGroupParameterDefinitionDataTable tableProjectGroupParameterDefinition;
            internal ProjectGroupParameterDefinitionRow(DataRowBuilder rb) : base(rb) { this.tableProjectGroupParameterDefinition = ((ProjectGroupParameterDefinitionDataTable)(this.Table)); }
            public int ElementID { get { return ColumnValue<int>(this, this.tableProjectGroupParameterDefinition.ElementIDColumn); } set { this[this.tableProjectGroupParameterDefinition.ElementIDColumn] = value; } }
            public bool IsElementIDNull() { return this.IsNull(this.tableProjectGroupParameterDefinition.ElementIDColumn); }
            public void SetElementIDNull() { this[this.tableProjectGroupParameterDefinition.ElementIDColumn] = global::System.Convert.DBNull; }
            public int ProjectGroupTypeElementID { get { return ColumnValue<int>(this, this.tableProjectGroupParameterDefinition.ProjectGroupTypeElementIDColumn); } set { this[this.tableProjectGroupParameterDefinition.ProjectGroupTypeElementIDColumn] = value; } }
            public bool IsProjectGroupTypeElementIDNull() { return this.IsNull(this.tableProjectGroupParameterDefinition.ProjectGroupTypeElementIDColumn); }
            public void SetProjectGroupTypeElementIDNull() { this[this.tableProjectGroupParameterDefinition.ProjectGroupTypeElementIDColumn] = global::System.Convert.DBNull; }
            public global::System.Guid ProjectFileSnapshotID { get { return ColumnValue<global::System.Guid>(this, this.tableProjectGroupParameterDefinition.ProjectFileSnapshotIDColumn); } set { this[this.tableProjectGroupParameterDefinition.ProjectFileSnapshotIDColumn] = value; } }
            public bool IsProjectFileSnapshotIDNull() { return this.IsNull(this.tableProjectGroupParameterDefinition.ProjectFileSnapshotIDColumn); }
            public void SetProjectFileSnapshotIDNull() { this[this.tableProjectGroupParameterDefinition.ProjectFileSnapshotIDColumn] = global::System.Convert.DBNull; }
            public int StorageTypeID { get { return ColumnValue<int>(this, this.tableProjectGroupParameterDefinition.StorageTypeIDColumn); } set { this[this.tableProjectGroupParameterDefinition.StorageTypeIDColumn] = value; } }
            public bool IsStorageTypeIDNull() { return this.IsNull(this.tableProjectGroupParameterDefinition.StorageTypeIDColumn); }
            public void SetStorageTypeIDNull() { this[this.tableProjectGroupParameterDefinition.StorageTypeIDColumn] = global::System.Convert.DBNull; }
            public int ParameterTypeID { get { return ColumnValue<int>(this, this.tableProjectGroupParameterDefinition.ParameterTypeIDColumn); } set { this[this.tableProjectGroupParameterDefinition.ParameterTypeIDColumn] = value; } }
            public bool IsParameterTypeIDNull() { return this.IsNull(this.tableProjectGroupParameterDefinition.ParameterTypeIDColumn); }
            public void SetParameterTypeIDNull() { this[this.tableProjectGroupParameterDefinition.ParameterTypeIDColumn] = global::System.Convert.DBNull; }
            public int ParameterGroupID { get { return ColumnValue<int>(this, this.tableProjectGroupParameterDefinition.ParameterGroupIDColumn); } set { this[this.tableProjectGroupParameterDefinition.ParameterGroupIDColumn] = value; } }
            public bool IsParameterGroupIDNull() { return this.IsNull(this.tableProjectGroupParameterDefinition.ParameterGroupIDColumn); }
            public void SetParameterGroupIDNull() { this[this.tableProjectGroupParameterDefinition.ParameterGroupIDColumn] = global::System.Convert.DBNull; }
            public string SpecTypeIdTypeId { get { return ColumnValue<string>(this, this.tableProjectGroupParameterDefinition.SpecTypeIdTypeIdColumn); } set { this[this.tableProjectGroupParameterDefinition.SpecTypeIdTypeIdColumn] = value; } }
            public bool IsSpecTypeIdTypeIdNull() { return this.IsNull(this.tableProjectGroupParameterDefinition.SpecTypeIdTypeIdColumn); }
            public void SetSpecTypeIdTypeIdNull() { this[this.tableProjectGroupParameterDefinition.SpecTypeIdTypeIdColumn] = global::System.Convert.DBNull; }
            public string GroupTypeIdTypeId { get { return ColumnValue<string>(this, this.tableProjectGroupParameterDefinition.GroupTypeIdTypeIdColumn); } set { this[this.tableProjectGroupParameterDefinition.GroupTypeIdTypeIdColumn] = value; } }
            public bool IsGroupTypeIdTypeIdNull() { return this.IsNull(this.tableProjectGroupParameterDefinition.GroupTypeIdTypeIdColumn); }
            public void SetGroupTypeIdTypeIdNull() { this[this.tableProjectGroupParameterDefinition.GroupTypeIdTypeIdColumn] = global::System.Convert.DBNull; }
            public int FamilyTypeParameterCategoryID { get { return ColumnValue<int>(this, this.tableProjectGroupParameterDefinition.FamilyTypeParameterCategoryIDColumn); } set { this[this.tableProjectGroupParameterDefinition.FamilyTypeParameterCategoryIDColumn] = value; } }
            public bool IsFamilyTypeParameterCategoryIDNull() { return this.IsNull(this.tableProjectGroupParameterDefinition.FamilyTypeParameterCategoryIDColumn); }
            public void SetFamilyTypeParameterCategoryIDNull() { this[this.tableProjectGroupParameterDefinition.FamilyTypeParameterCategoryIDColumn] = global::System.Convert.DBNull; }
            public int BuiltInParameterID { get { return ColumnValue<int>(this, this.tableProjectGroupParameterDefinition.BuiltInParameterIDColumn); } set { this[this.tableProjectGroupParameterDefinition.BuiltInParameterIDColumn] = value; } }
            public bool IsBuiltInParameterIDNull() { return this.IsNull(this.tableProjectGroupParameterDefinition.BuiltInParameterIDColumn); }
            public void SetBuiltInParameterIDNull() { this[this.tableProjectGroupParameterDefinition.BuiltInParameterIDColumn] = global::System.Convert.DBNull; }
            public string ParameterTypeIdTypeID { get { return ColumnValue<string>(this, this.tableProjectGroupParameterDefinition.ParameterTypeIdTypeIDColumn); } set { this[this.tableProjectGroupParameterDefinition.ParameterTypeIdTypeIDColumn] = value; } }
            public bool IsParameterTypeIdTypeIDNull() { return this.IsNull(this.tableProjectGroupParameterDefinition.ParameterTypeIdTypeIDColumn); }
            public void SetParameterTypeIdTypeIDNull() { this[this.tableProjectGroupParameterDefinition.ParameterTypeIdTypeIDColumn] = global::System.Convert.DBNull; }
            public int VirtualParameterID { get { return ColumnValue<int>(this, this.tableProjectGroupParameterDefinition.VirtualParameterIDColumn); } set { this[this.tableProjectGroupParameterDefinition.VirtualParameterIDColumn] = value; } }
            public bool IsVirtualParameterIDNull() { return this.IsNull(this.tableProjectGroupParameterDefinition.VirtualParameterIDColumn); }
            public void SetVirtualParameterIDNull() { this[this.tableProjectGroupParameterDefinition.VirtualParameterIDColumn] = global::System.Convert.DBNull; }
            public string Name { get { return ColumnValue<string>(this, this.tableProjectGroupParameterDefinition.NameColumn); } set { this[this.tableProjectGroupParameterDefinition.NameColumn] = value; } }
            public bool IsNameNull() { return this.IsNull(this.tableProjectGroupParameterDefinition.NameColumn); }
            public void SetNameNull() { this[this.tableProjectGroupParameterDefinition.NameColumn] = global::System.Convert.DBNull; }
            public bool IsReadOnly { get { return ColumnValue<bool>(this, this.tableProjectGroupParameterDefinition.IsReadOnlyColumn); } set { this[this.tableProjectGroupParameterDefinition.IsReadOnlyColumn] = value; } }
            public bool IsIsReadOnlyNull() { return this.IsNull(this.tableProjectGroupParameterDefinition.IsReadOnlyColumn); }
            public void SetIsReadOnlyNull() { this[this.tableProjectGroupParameterDefinition.IsReadOnlyColumn] = global::System.Convert.DBNull; }
            public StorageTypeRow StorageTypeRow {
                get { return ((StorageTypeRow)(this.GetParentRow(this.Table.ParentRelations["FK_ProjectGroupParameterDefinition_StorageType"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_ProjectGroupParameterDefinition_StorageType"]); }
            }
            public ProjectGroupTypeRow ProjectGroupTypeRow {
                get { return ((ProjectGroupTypeRow)(this.GetParentRow(this.Table.ParentRelations["FK_ProjectGroupParameterDefinition_ProjectGroupType"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_ProjectGroupParameterDefinition_ProjectGroupType"]); }
            }
            public ParameterTypeRow ParameterTypeRow {
                get { return ((ParameterTypeRow)(this.GetParentRow(this.Table.ParentRelations["FK_ProjectGroupParameterDefinition_ParameterType"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_ProjectGroupParameterDefinition_ParameterType"]); }
            }
            public ParameterGroupRow ParameterGroupRow {
                get { return ((ParameterGroupRow)(this.GetParentRow(this.Table.ParentRelations["FK_ProjectGroupParameterDefinition_ParameterGroup"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_ProjectGroupParameterDefinition_ParameterGroup"]); }
            }
            public SpecTypeIdRow SpecTypeIdRow {
                get { return ((SpecTypeIdRow)(this.GetParentRow(this.Table.ParentRelations["FK_ProjectGroupParameterDefinition_SpecType"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_ProjectGroupParameterDefinition_SpecType"]); }
            }
            public GroupTypeIdRow GroupTypeIdRow {
                get { return ((GroupTypeIdRow)(this.GetParentRow(this.Table.ParentRelations["FK_ProjectGroupParameterDefinition_GroupType"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_ProjectGroupParameterDefinition_GroupType"]); }
            }
            public CategoryRow CategoryRow {
                get { return ((CategoryRow)(this.GetParentRow(this.Table.ParentRelations["FK_GroupTypeParameterType_FamilyTypeParameterCategory"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_GroupTypeParameterType_FamilyTypeParameterCategory"]); }
            }
            public ProjectGroupInstanceParameterValueRow[] GetProjectGroupInstanceParameterValueRows() {
                if ((this.Table.ChildRelations["FK_ProjectGroupInstanceParameterValue_ProjectFamilyParameterDefinition"] == null)) { return new ProjectGroupInstanceParameterValueRow[0]; }
                return ((ProjectGroupInstanceParameterValueRow[])(this.GetChildRows(this.Table.ChildRelations["FK_ProjectGroupInstanceParameterValue_ProjectFamilyParameterDefinition"])));
            }
        }
        public class ProjectGroupParameterDefinitionRowChangeEvent : global::System.EventArgs {
            private ProjectGroupParameterDefinitionRow eventRow;
            private DataRowAction eventAction;
            public ProjectGroupParameterDefinitionRowChangeEvent(ProjectGroupParameterDefinitionRow row, DataRowAction action) { this.eventRow = row; this.eventAction = action; }
            public ProjectGroupParameterDefinitionRow Row { get { return this.eventRow; } }
            public DataRowAction Action { get { return this.eventAction; } }
        }
        public partial class ProjectGroupTypeDataTable : global::System.Data.TypedTableBase<ProjectGroupTypeRow> {
            private DataColumn columnElementID;
            private DataColumn columnProjectFileSnapshotID;
            public ProjectGroupTypeDataTable() {
                this.TableName = global::EncodedStrings.StringStore.Get(1302);
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            internal ProjectGroupTypeDataTable(DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) { this.CaseSensitive = table.CaseSensitive; }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) { this.Locale = table.Locale; }
                if ((table.Namespace != table.DataSet.Namespace)) { this.Namespace = table.Namespace; }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            protected ProjectGroupTypeDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context) {
                this.InitVars();
            }
            public DataColumn ElementIDColumn { get { return this.columnElementID; } }
            public DataColumn ProjectFileSnapshotIDColumn { get { return this.columnProjectFileSnapshotID; } }
            public int Count { get { return this.Rows.Count; } }
            public ProjectGroupTypeRow this[int index] { get { return ((ProjectGroupTypeRow)(this.Rows[index])); } }
            public void AddProjectGroupTypeRow(ProjectGroupTypeRow row) { this.Rows.Add(row); }
            public ProjectGroupTypeRow AddProjectGroupTypeRow(int ElementID, global::System.Guid ProjectFileSnapshotID) {
                ProjectGroupTypeRow rowProjectGroupTypeRow = ((ProjectGroupTypeRow)(this.NewRow()));
                object[] columnValuesArray = new object[] { ElementID, ProjectFileSnapshotID };
                rowProjectGroupTypeRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowProjectGroupTypeRow);
                return rowProjectGroupTypeRow;
            }
            public ProjectGroupTypeRow FindByElementIDProjectFileSnapshotID(int ElementID, global::System.Guid ProjectFileSnapshotID) {
                return ((ProjectGroupTypeRow)(this.Rows.Find(new object[] { ElementID, ProjectFileSnapshotID })));
            }
            public override DataTable Clone() {
                ProjectGroupTypeDataTable cln = ((ProjectGroupTypeDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            protected override DataTable CreateInstance() { return new ProjectGroupTypeDataTable(); }
            internal void InitVars() {
                this.columnElementID = this.Columns["ElementID"];
                this.columnProjectFileSnapshotID = this.Columns["ProjectFileSnapshotID"];
            }
            private void InitClass() {
                this.columnElementID = new DataColumn("ElementID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnElementID);
                this.columnProjectFileSnapshotID = new DataColumn("ProjectFileSnapshotID", typeof(global::System.Guid), null, MappingType.Element);
                this.Columns.Add(this.columnProjectFileSnapshotID);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnElementID, this.columnProjectFileSnapshotID }, true));
                this.columnElementID.AllowDBNull = false;
                this.columnProjectFileSnapshotID.AllowDBNull = false;
            }
            public ProjectGroupTypeRow NewProjectGroupTypeRow() { return ((ProjectGroupTypeRow)(this.NewRow())); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ProjectGroupTypeRow(builder); }
            protected override global::System.Type GetRowType() { return typeof(ProjectGroupTypeRow); }
            public void RemoveProjectGroupTypeRow(ProjectGroupTypeRow row) { this.Rows.Remove(row); }
        }
        public partial class ProjectGroupTypeRow : DataRow {
            private ProjectGroupTypeDataTable tableProjectGroupType;
            internal ProjectGroupTypeRow(DataRowBuilder rb) : base(rb) { this.tableProjectGroupType = ((ProjectGroupTypeDataTable)(this.Table)); }
            public int ElementID { get { return ColumnValue<int>(this, this.tableProjectGroupType.ElementIDColumn); } set { this[this.tableProjectGroupType.ElementIDColumn] = value; } }
            public bool IsElementIDNull() { return this.IsNull(this.tableProjectGroupType.ElementIDColumn); }
            public void SetElementIDNull() { this[this.tableProjectGroupType.ElementIDColumn] = global::System.Convert.DBNull; }
            public global::System.Guid ProjectFileSnapshotID { get { return ColumnValue<global::System.Guid>(this, this.tableProjectGroupType.ProjectFileSnapshotIDColumn); } set { this[this.tableProjectGroupType.ProjectFileSnapshotIDColumn] = value; } }
            public bool IsProjectFileSnapshotIDNull() { return this.IsNull(this.tableProjectGroupType.ProjectFileSnapshotIDColumn); }
            public void SetProjectFileSnapshotIDNull() { this[this.tableProjectGroupType.ProjectFileSnapshotIDColumn] = global::System.Convert.DBNull; }
            public ProjectFileSnapshotRow ProjectFileSnapshotRow {
                get { return ((ProjectFileSnapshotRow)(this.GetParentRow(this.Table.ParentRelations["FK_ProjectGroupType_ProjectFileSnapshot"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_ProjectGroupType_ProjectFileSnapshot"]); }
            }
            public ProjectGroupInstanceRow[] GetProjectGroupInstanceRows() {
                if ((this.Table.ChildRelations["FK_ProjectGroupInstance_ProjectGroupType"] == null)) { return new ProjectGroupInstanceRow[0]; }
                return ((ProjectGroupInstanceRow[])(this.GetChildRows(this.Table.ChildRelations["FK_ProjectGroupInstance_ProjectGroupType"])));
            }
            public ProjectGroupParameterDefinitionRow[] GetProjectGroupParameterDefinitionRows() {
                if ((this.Table.ChildRelations["FK_ProjectGroupParameterDefinition_ProjectGroupType"] == null)) { return new ProjectGroupParameterDefinitionRow[0]; }
                return ((ProjectGroupParameterDefinitionRow[])(this.GetChildRows(this.Table.ChildRelations["FK_ProjectGroupParameterDefinition_ProjectGroupType"])));
            }
        }
        public class ProjectGroupTypeRowChangeEvent : global::System.EventArgs {
            private ProjectGroupTypeRow eventRow;
            private DataRowAction eventAction;
            public ProjectGroupTypeRowChangeEvent(ProjectGroupTypeRow row, DataRowAction action) { this.eventRow = row; this.eventAction = action; }
            public ProjectGroupTypeRow Row { get { return this.eventRow; } }
            public DataRowAction Action { get { return this.eventAction; } }
        }
        public partial class ProjectInfoParameterDataTable : global::System.Data.TypedTableBase<ProjectInfoParameterRow> {
            private DataColumn columnElementID;
            private DataColumn columnProjectFileSnapshotID;
            private DataColumn columnName;
            private DataColumn columnParameterGroupID;
            private DataColumn columnParameterTypeID;
            private DataColumn columnStorageTypeID;
            private DataColumn columnIsBuiltIn;
            private DataColumn columnIsVirtual;
            private DataColumn columnSharedParameterGUID;
            private DataColumn columnBuiltInParameterID;
            private DataColumn columnVirtualParameterID;
            private DataColumn columnHasValue;
            private DataColumn columnIsReadOnly;
            private DataColumn columnValueAsElementID;
            private DataColumn columnValueAsString;
            private DataColumn columnValueInSystemUnits;
            private DataColumn columnValueInDisplayUnits;
            private DataColumn columnUnitSymbolID;
            private DataColumn columnDisplayUnitsSymbol;
            private DataColumn columnDisplayUnitsSymbolIsPrefixed;
            private DataColumn columnSpecTypeId_TypeID;
            private DataColumn columnGroupTypeId_TypeID;
            private DataColumn columnParameterTypeIdTypeID;
            public event ProjectInfoParameterRowChangeEventHandler ProjectInfoParameterRowChanging;
            public event ProjectInfoParameterRowChangeEventHandler ProjectInfoParameterRowChanged;
            public ProjectInfoParameterDataTable() {
                this.TableName = global::EncodedStrings.StringStore.Get(1338);
                this.BeginInit();
                this.InitClass(); this.InitClassAdded();
                this.EndInit();
            }
            internal ProjectInfoParameterDataTable(DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) { this.CaseSensitive = table.CaseSensitive; }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) { this.Locale = table.Locale; }
                if ((table.Namespace != table.DataSet.Namespace)) { this.Namespace = table.Namespace; }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            protected ProjectInfoParameterDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context) {
                this.InitVars();
            }
            public DataColumn ElementIDColumn { get { return this.columnElementID; } }
            public DataColumn ProjectFileSnapshotIDColumn { get { return this.columnProjectFileSnapshotID; } }
            public DataColumn NameColumn { get { return this.columnName; } }
            public DataColumn ParameterGroupIDColumn { get { return this.columnParameterGroupID; } }
            public DataColumn ParameterTypeIDColumn { get { return this.columnParameterTypeID; } }
            public DataColumn StorageTypeIDColumn { get { return this.columnStorageTypeID; } }
            public DataColumn IsBuiltInColumn { get { return this.columnIsBuiltIn; } }
            public DataColumn IsVirtualColumn { get { return this.columnIsVirtual; } }
            public DataColumn SharedParameterGUIDColumn { get { return this.columnSharedParameterGUID; } }
            public DataColumn BuiltInParameterIDColumn { get { return this.columnBuiltInParameterID; } }
            public DataColumn VirtualParameterIDColumn { get { return this.columnVirtualParameterID; } }
            public DataColumn HasValueColumn { get { return this.columnHasValue; } }
            public DataColumn IsReadOnlyColumn { get { return this.columnIsReadOnly; } }
            public DataColumn ValueAsElementIDColumn { get { return this.columnValueAsElementID; } }
            public DataColumn ValueAsStringColumn { get { return this.columnValueAsString; } }
            public DataColumn ValueInSystemUnitsColumn { get { return this.columnValueInSystemUnits; } }
            public DataColumn ValueInDisplayUnitsColumn { get { return this.columnValueInDisplayUnits; } }
            public DataColumn UnitSymbolIDColumn { get { return this.columnUnitSymbolID; } }
            public DataColumn DisplayUnitsSymbolColumn { get { return this.columnDisplayUnitsSymbol; } }
            public DataColumn DisplayUnitsSymbolIsPrefixedColumn { get { return this.columnDisplayUnitsSymbolIsPrefixed; } }
            public DataColumn SpecTypeId_TypeIDColumn { get { return this.columnSpecTypeId_TypeID; } }
            public DataColumn GroupTypeId_TypeIDColumn { get { return this.columnGroupTypeId_TypeID; } }
            public DataColumn ParameterTypeIdTypeIDColumn { get { return this.columnParameterTypeIdTypeID; } }
            public DataColumn DisplayUnitsSymbolIDColumn { get { return this.Columns["DisplayUnitsSymbolID"]; } }
            public DataColumn SpecTypeIdTypeIdColumn { get { return this.Columns["SpecTypeIdTypeId"]; } }
            public DataColumn GroupTypeIdTypeIdColumn { get { return this.Columns["GroupTypeIdTypeId"]; } }
            public int Count { get { return this.Rows.Count; } }
            public ProjectInfoParameterRow this[int index] { get { return ((ProjectInfoParameterRow)(this.Rows[index])); } }
            private void InitClassAdded() {
                this.Columns.Add(new DataColumn("DisplayUnitsSymbolID", typeof(int), null, MappingType.Element));
                this.Columns.Add(new DataColumn("SpecTypeIdTypeId", typeof(string), null, MappingType.Element));
                this.Columns.Add(new DataColumn("GroupTypeIdTypeId", typeof(string), null, MappingType.Element));
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ProjectInfoParameterRow(builder); }
            protected override global::System.Type GetRowType() { return typeof(ProjectInfoParameterRow); }
            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.ProjectInfoParameterRowChanged != null)) { this.ProjectInfoParameterRowChanged(this, new ProjectInfoParameterRowChangeEvent(((ProjectInfoParameterRow)(e.Row)), e.Action)); }
            }
            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.ProjectInfoParameterRowChanging != null)) { this.ProjectInfoParameterRowChanging(this, new ProjectInfoParameterRowChangeEvent(((ProjectInfoParameterRow)(e.Row)), e.Action)); }
            }
            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.ProjectInfoParameterRowDeleted != null)) { this.ProjectInfoParameterRowDeleted(this, new ProjectInfoParameterRowChangeEvent(((ProjectInfoParameterRow)(e.Row)), e.Action)); }
            }
            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.ProjectInfoParameterRowDeleting != null)) { this.ProjectInfoParameterRowDeleting(this, new ProjectInfoParameterRowChangeEvent(((ProjectInfoParameterRow)(e.Row)), e.Action)); }
            }
            public void RemoveProjectInfoParameterRow(ProjectInfoParameterRow row) { this.Rows.Remove(row); }
        }
        public partial class ProjectInfoParameterRow : DataRow {
            private ProjectInfoParameterDataTable tableProjectInfoParameter;
            internal ProjectInfoParameterRow(DataRowBuilder rb) : base(rb) { this.tableProjectInfoParameter = ((ProjectInfoParameterDataTable)(this.Table)); }
            public int ElementID { get { return ColumnValue<int>(this, this.tableProjectInfoParameter.ElementIDColumn); } set { this[this.tableProjectInfoParameter.ElementIDColumn] = value; } }
            public bool IsElementIDNull() { return this.IsNull(this.tableProjectInfoParameter.ElementIDColumn); }
            public void SetElementIDNull() { this[this.tableProjectInfoParameter.ElementIDColumn] = global::System.Convert.DBNull; }
            public global::System.Guid ProjectFileSnapshotID { get { return ColumnValue<global::System.Guid>(this, this.tableProjectInfoParameter.ProjectFileSnapshotIDColumn); } set { this[this.tableProjectInfoParameter.ProjectFileSnapshotIDColumn] = value; } }
            public bool IsProjectFileSnapshotIDNull() { return this.IsNull(this.tableProjectInfoParameter.ProjectFileSnapshotIDColumn); }
            public void SetProjectFileSnapshotIDNull() { this[this.tableProjectInfoParameter.ProjectFileSnapshotIDColumn] = global::System.Convert.DBNull; }
            public string Name { get { return ColumnValue<string>(this, this.tableProjectInfoParameter.NameColumn); } set { this[this.tableProjectInfoParameter.NameColumn] = value; } }
            public bool IsNameNull() { return this.IsNull(this.tableProjectInfoParameter.NameColumn); }
            public void SetNameNull() { this[this.tableProjectInfoParameter.NameColumn] = global::System.Convert.DBNull; }
            public int ParameterGroupID { get { return ColumnValue<int>(this, this.tableProjectInfoParameter.ParameterGroupIDColumn); } set { this[this.tableProjectInfoParameter.ParameterGroupIDColumn] = value; } }
            public bool IsParameterGroupIDNull() { return this.IsNull(this.tableProjectInfoParameter.ParameterGroupIDColumn); }
            public void SetParameterGroupIDNull() { this[this.tableProjectInfoParameter.ParameterGroupIDColumn] = global::System.Convert.DBNull; }
            public int ParameterTypeID { get { return ColumnValue<int>(this, this.tableProjectInfoParameter.ParameterTypeIDColumn); } set { this[this.tableProjectInfoParameter.ParameterTypeIDColumn] = value; } }
            public bool IsParameterTypeIDNull() { return this.IsNull(this.tableProjectInfoParameter.ParameterTypeIDColumn); }
            public void SetParameterTypeIDNull() { this[this.tableProjectInfoParameter.ParameterTypeIDColumn] = global::System.Convert.DBNull; }
            public int StorageTypeID { get { return ColumnValue<int>(this, this.tableProjectInfoParameter.StorageTypeIDColumn); } set { this[this.tableProjectInfoParameter.StorageTypeIDColumn] = value; } }
            public bool IsStorageTypeIDNull() { return this.IsNull(this.tableProjectInfoParameter.StorageTypeIDColumn); }
            public void SetStorageTypeIDNull() { this[this.tableProjectInfoParameter.StorageTypeIDColumn] = global::System.Convert.DBNull; }
            public bool IsBuiltIn { get { return ColumnValue<bool>(this, this.tableProjectInfoParameter.IsBuiltInColumn); } set { this[this.tableProjectInfoParameter.IsBuiltInColumn] = value; } }
            public bool IsIsBuiltInNull() { return this.IsNull(this.tableProjectInfoParameter.IsBuiltInColumn); }
            public void SetIsBuiltInNull() { this[this.tableProjectInfoParameter.IsBuiltInColumn] = global::System.Convert.DBNull; }
            public bool IsVirtual { get { return ColumnValue<bool>(this, this.tableProjectInfoParameter.IsVirtualColumn); } set { this[this.tableProjectInfoParameter.IsVirtualColumn] = value; } }
            public bool IsIsVirtualNull() { return this.IsNull(this.tableProjectInfoParameter.IsVirtualColumn); }
            public void SetIsVirtualNull() { this[this.tableProjectInfoParameter.IsVirtualColumn] = global::System.Convert.DBNull; }
            public string SharedParameterGUID { get { return ColumnValue<string>(this, this.tableProjectInfoParameter.SharedParameterGUIDColumn); } set { this[this.tableProjectInfoParameter.SharedParameterGUIDColumn] = value; } }
            public bool IsSharedParameterGUIDNull() { return this.IsNull(this.tableProjectInfoParameter.SharedParameterGUIDColumn); }
            public void SetSharedParameterGUIDNull() { this[this.tableProjectInfoParameter.SharedParameterGUIDColumn] = global::System.Convert.DBNull; }
            public int BuiltInParameterID { get { return ColumnValue<int>(this, this.tableProjectInfoParameter.BuiltInParameterIDColumn); } set { this[this.tableProjectInfoParameter.BuiltInParameterIDColumn] = value; } }
            public bool IsBuiltInParameterIDNull() { return this.IsNull(this.tableProjectInfoParameter.BuiltInParameterIDColumn); }
            public void SetBuiltInParameterIDNull() { this[this.tableProjectInfoParameter.BuiltInParameterIDColumn] = global::System.Convert.DBNull; }
            public int VirtualParameterID { get { return ColumnValue<int>(this, this.tableProjectInfoParameter.VirtualParameterIDColumn); } set { this[this.tableProjectInfoParameter.VirtualParameterIDColumn] = value; } }
            public bool IsVirtualParameterIDNull() { return this.IsNull(this.tableProjectInfoParameter.VirtualParameterIDColumn); }
            public void SetVirtualParameterIDNull() { this[this.tableProjectInfoParameter.VirtualParameterIDColumn] = global::System.Convert.DBNull; }
            public bool HasValue { get { return ColumnValue<bool>(this, this.tableProjectInfoParameter.HasValueColumn); } set { this[this.tableProjectInfoParameter.HasValueColumn] = value; } }
            public bool IsHasValueNull() { return this.IsNull(this.tableProjectInfoParameter.HasValueColumn); }
            public void SetHasValueNull() { this[this.tableProjectInfoParameter.HasValueColumn] = global::System.Convert.DBNull; }
            public bool IsReadOnly { get { return ColumnValue<bool>(this, this.tableProjectInfoParameter.IsReadOnlyColumn); } set { this[this.tableProjectInfoParameter.IsReadOnlyColumn] = value; } }
            public bool IsIsReadOnlyNull() { return this.IsNull(this.tableProjectInfoParameter.IsReadOnlyColumn); }
            public void SetIsReadOnlyNull() { this[this.tableProjectInfoParameter.IsReadOnlyColumn] = global::System.Convert.DBNull; }
            public int ValueAsElementID { get { return ColumnValue<int>(this, this.tableProjectInfoParameter.ValueAsElementIDColumn); } set { this[this.tableProjectInfoParameter.ValueAsElementIDColumn] = value; } }
            public bool IsValueAsElementIDNull() { return this.IsNull(this.tableProjectInfoParameter.ValueAsElementIDColumn); }
            public void SetValueAsElementIDNull() { this[this.tableProjectInfoParameter.ValueAsElementIDColumn] = global::System.Convert.DBNull; }
            public string ValueAsString { get { return ColumnValue<string>(this, this.tableProjectInfoParameter.ValueAsStringColumn); } set { this[this.tableProjectInfoParameter.ValueAsStringColumn] = value; } }
            public bool IsValueAsStringNull() { return this.IsNull(this.tableProjectInfoParameter.ValueAsStringColumn); }
            public void SetValueAsStringNull() { this[this.tableProjectInfoParameter.ValueAsStringColumn] = global::System.Convert.DBNull; }
            public double ValueInSystemUnits { get { return ColumnValue<double>(this, this.tableProjectInfoParameter.ValueInSystemUnitsColumn); } set { this[this.tableProjectInfoParameter.ValueInSystemUnitsColumn] = value; } }
            public bool IsValueInSystemUnitsNull() { return this.IsNull(this.tableProjectInfoParameter.ValueInSystemUnitsColumn); }
            public void SetValueInSystemUnitsNull() { this[this.tableProjectInfoParameter.ValueInSystemUnitsColumn] = global::System.Convert.DBNull; }
            public double ValueInDisplayUnits { get { return ColumnValue<double>(this, this.tableProjectInfoParameter.ValueInDisplayUnitsColumn); } set { this[this.tableProjectInfoParameter.ValueInDisplayUnitsColumn] = value; } }
            public bool IsValueInDisplayUnitsNull() { return this.IsNull(this.tableProjectInfoParameter.ValueInDisplayUnitsColumn); }
            public void SetValueInDisplayUnitsNull() { this[this.tableProjectInfoParameter.ValueInDisplayUnitsColumn] = global::System.Convert.DBNull; }
            public int UnitSymbolID { get { return ColumnValue<int>(this, this.tableProjectInfoParameter.UnitSymbolIDColumn); } set { this[this.tableProjectInfoParameter.UnitSymbolIDColumn] = value; } }
            public bool IsUnitSymbolIDNull() { return this.IsNull(this.tableProjectInfoParameter.UnitSymbolIDColumn); }
            public void SetUnitSymbolIDNull() { this[this.tableProjectInfoParameter.UnitSymbolIDColumn] = global::System.Convert.DBNull; }
            public string DisplayUnitsSymbol { get { return ColumnValue<string>(this, this.tableProjectInfoParameter.DisplayUnitsSymbolColumn); } set { this[this.tableProjectInfoParameter.DisplayUnitsSymbolColumn] = value; } }
            public bool IsDisplayUnitsSymbolNull() { return this.IsNull(this.tableProjectInfoParameter.DisplayUnitsSymbolColumn); }
            public void SetDisplayUnitsSymbolNull() { this[this.tableProjectInfoParameter.DisplayUnitsSymbolColumn] = global::System.Convert.DBNull; }
            public bool DisplayUnitsSymbolIsPrefixed { get { return ColumnValue<bool>(this, this.tableProjectInfoParameter.DisplayUnitsSymbolIsPrefixedColumn); } set { this[this.tableProjectInfoParameter.DisplayUnitsSymbolIsPrefixedColumn] = value; } }
            public bool IsDisplayUnitsSymbolIsPrefixedNull() { return this.IsNull(this.tableProjectInfoParameter.DisplayUnitsSymbolIsPrefixedColumn); }
            public void SetDisplayUnitsSymbolIsPrefixedNull() { this[this.tableProjectInfoParameter.DisplayUnitsSymbolIsPrefixedColumn] = global::System.Convert.DBNull; }
            public string SpecTypeId_TypeID { get { return ColumnValue<string>(this, this.tableProjectInfoParameter.SpecTypeId_TypeIDColumn); } set { this[this.tableProjectInfoParameter.SpecTypeId_TypeIDColumn] = value; } }
            public bool IsSpecTypeId_TypeIDNull() { return this.IsNull(this.tableProjectInfoParameter.SpecTypeId_TypeIDColumn); }
            public void SetSpecTypeId_TypeIDNull() { this[this.tableProjectInfoParameter.SpecTypeId_TypeIDColumn] = global::System.Convert.DBNull; }
            public string GroupTypeId_TypeID { get { return ColumnValue<string>(this, this.tableProjectInfoParameter.GroupTypeId_TypeIDColumn); } set { this[this.tableProjectInfoParameter.GroupTypeId_TypeIDColumn] = value; } }
            public bool IsGroupTypeId_TypeIDNull() { return this.IsNull(this.tableProjectInfoParameter.GroupTypeId_TypeIDColumn); }
            public void SetGroupTypeId_TypeIDNull() { this[this.tableProjectInfoParameter.GroupTypeId_TypeIDColumn] = global::System.Convert.DBNull; }
            public string ParameterTypeIdTypeID { get { return ColumnValue<string>(this, this.tableProjectInfoParameter.ParameterTypeIdTypeIDColumn); } set { this[this.tableProjectInfoParameter.ParameterTypeIdTypeIDColumn] = value; } }
            public bool IsParameterTypeIdTypeIDNull() { return this.IsNull(this.tableProjectInfoParameter.ParameterTypeIdTypeIDColumn); }
            public void SetParameterTypeIdTypeIDNull() { this[this.tableProjectInfoParameter.ParameterTypeIdTypeIDColumn] = global::System.Convert.DBNull; }
            public int DisplayUnitsSymbolID { get { return ColumnValue<int>(this, this.tableProjectInfoParameter.DisplayUnitsSymbolIDColumn); } set { this[this.tableProjectInfoParameter.DisplayUnitsSymbolIDColumn] = value; } }
            public bool IsDisplayUnitsSymbolIDNull() { return this.IsNull(this.tableProjectInfoParameter.DisplayUnitsSymbolIDColumn); }
            public void SetDisplayUnitsSymbolIDNull() { this[this.tableProjectInfoParameter.DisplayUnitsSymbolIDColumn] = global::System.Convert.DBNull; }
            public string SpecTypeIdTypeId { get { return ColumnValue<string>(this, this.tableProjectInfoParameter.SpecTypeIdTypeIdColumn); } set { this[this.tableProjectInfoParameter.SpecTypeIdTypeIdColumn] = value; } }
            public bool IsSpecTypeIdTypeIdNull() { return this.IsNull(this.tableProjectInfoParameter.SpecTypeIdTypeIdColumn); }
            public void SetSpecTypeIdTypeIdNull() { this[this.tableProjectInfoParameter.SpecTypeIdTypeIdColumn] = global::System.Convert.DBNull; }
            public string GroupTypeIdTypeId { get { return ColumnValue<string>(this, this.tableProjectInfoParameter.GroupTypeIdTypeIdColumn); } set { this[this.tableProjectInfoParameter.GroupTypeIdTypeIdColumn] = value; } }
            public bool IsGroupTypeIdTypeIdNull() { return this.IsNull(this.tableProjectInfoParameter.GroupTypeIdTypeIdColumn); }
            public void SetGroupTypeIdTypeIdNull() { this[this.tableProjectInfoParameter.GroupTypeIdTypeIdColumn] = global::System.Convert.DBNull; }
            public ProjectFileSnapshotRow ProjectFileSnapshotRow {
                get { return ((ProjectFileSnapshotRow)(this.GetParentRow(this.Table.ParentRelations["FK_ProjectInfoParameter_ElementSnapshot"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_ProjectInfoParameter_ElementSnapshot"]); }
            }
            public UnitSymbolRow UnitSymbolRow {
                get { return ((UnitSymbolRow)(this.GetParentRow(this.Table.ParentRelations["FK_ProjectInfoParameter_Units"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_ProjectInfoParameter_Units"]); }
            }
            public StorageTypeRow StorageTypeRow {
                get { return ((StorageTypeRow)(this.GetParentRow(this.Table.ParentRelations["FK_ProjectInfoParameter_ParameterValueStorageType"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_ProjectInfoParameter_ParameterValueStorageType"]); }
            }
            public ParameterTypeRow ParameterTypeRow {
                get { return ((ParameterTypeRow)(this.GetParentRow(this.Table.ParentRelations["FK_ProjectInfoParameter_ParameterType"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_ProjectInfoParameter_ParameterType"]); }
            }
            public ParameterGroupRow ParameterGroupRow {
                get { return ((ParameterGroupRow)(this.GetParentRow(this.Table.ParentRelations["FK_ProjectInfoParameter_ParameterGroup"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_ProjectInfoParameter_ParameterGroup"]); }
            }
            public SpecTypeIdRow SpecTypeIdRow {
                get { return ((SpecTypeIdRow)(this.GetParentRow(this.Table.ParentRelations["FK_ProjectInfoParameter_SpecType"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_ProjectInfoParameter_SpecType"]); }
            }
            public GroupTypeIdRow GroupTypeIdRow {
                get { return ((GroupTypeIdRow)(this.GetParentRow(this.Table.ParentRelations["FK_ProjectInfoParameter_GroupType"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_ProjectInfoParameter_GroupType"]); }
            }
        }
        public class ProjectInfoParameterRowChangeEvent : global::System.EventArgs {
            private ProjectInfoParameterRow eventRow;
            private DataRowAction eventAction;
            public ProjectInfoParameterRowChangeEvent(ProjectInfoParameterRow row, DataRowAction action) { this.eventRow = row; this.eventAction = action; }
            public ProjectInfoParameterRow Row { get { return this.eventRow; } }
            public DataRowAction Action { get { return this.eventAction; } }
        }
        public partial class ProjectKeyScheduleFieldValueDataTable : global::System.Data.TypedTableBase<ProjectKeyScheduleFieldValueRow> {
            private DataColumn columnDisplayUnitsSymbolID;
            private DataColumn columnProjectScheduleFieldID;
            private DataColumn columnProjectScheduleDefinitionElementID;
            private DataColumn columnProjectFileSnapshotID;
            private DataColumn columnDisplayUnitsSymbolIsPrefixed;
            private DataColumn columnValueAsString;
            private DataColumn columnValueAsElementID;
            private DataColumn columnValueInSystemUnits;
            private DataColumn columnValueInDisplayUnits;
            private DataColumn columnElementID;
            public ProjectKeyScheduleFieldValueDataTable() {
                this.TableName = global::EncodedStrings.StringStore.Get(1382);
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            internal ProjectKeyScheduleFieldValueDataTable(DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) { this.CaseSensitive = table.CaseSensitive; }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) { this.Locale = table.Locale; }
                if ((table.Namespace != table.DataSet.Namespace)) { this.Namespace = table.Namespace; }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            protected ProjectKeyScheduleFieldValueDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context) {
                this.InitVars();
            }
            public DataColumn DisplayUnitsSymbolIDColumn { get { return this.columnDisplayUnitsSymbolID; } }
            public DataColumn ProjectScheduleFieldIDColumn { get { return this.columnProjectScheduleFieldID; } }
            public DataColumn ProjectScheduleDefinitionElementIDColumn { get { return this.columnProjectScheduleDefinitionElementID; } }
            public DataColumn ProjectFileSnapshotIDColumn { get { return this.columnProjectFileSnapshotID; } }
            public DataColumn DisplayUnitsSymbolIsPrefixedColumn { get { return this.columnDisplayUnitsSymbolIsPrefixed; } }
            public DataColumn ValueAsStringColumn { get { return this.columnValueAsString; } }
            public DataColumn ValueAsElementIDColumn { get { return this.columnValueAsElementID; } }
            public DataColumn ValueInSystemUnitsColumn { get { return this.columnValueInSystemUnits; } }
            public DataColumn ValueInDisplayUnitsColumn { get { return this.columnValueInDisplayUnits; } }
            public DataColumn ElementIDColumn { get { return this.columnElementID; } }
            public int Count { get { return this.Rows.Count; } }
            public ProjectKeyScheduleFieldValueRow this[int index] { get { return ((ProjectKeyScheduleFieldValueRow)(this.Rows[index])); } }
            public void AddProjectKeyScheduleFieldValueRow(ProjectKeyScheduleFieldValueRow row) { this.Rows.Add(row); }
            public ProjectKeyScheduleFieldValueRow AddProjectKeyScheduleFieldValueRow(int DisplayUnitsSymbolID, int ProjectScheduleFieldID, int ProjectScheduleDefinitionElementID, global::System.Guid ProjectFileSnapshotID, bool DisplayUnitsSymbolIsPrefixed, string ValueAsString, int ValueAsElementID, double ValueInSystemUnits, double ValueInDisplayUnits, int ElementID) {
                ProjectKeyScheduleFieldValueRow rowProjectKeyScheduleFieldValueRow = ((ProjectKeyScheduleFieldValueRow)(this.NewRow()));
                object[] columnValuesArray = new object[] { DisplayUnitsSymbolID, ProjectScheduleFieldID, ProjectScheduleDefinitionElementID, ProjectFileSnapshotID, DisplayUnitsSymbolIsPrefixed, ValueAsString, ValueAsElementID, ValueInSystemUnits, ValueInDisplayUnits, ElementID };
                rowProjectKeyScheduleFieldValueRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowProjectKeyScheduleFieldValueRow);
                return rowProjectKeyScheduleFieldValueRow;
            }
            public ProjectKeyScheduleFieldValueRow FindByElementIDProjectScheduleFieldIDProjectScheduleDefinitionElementIDProjectFileSnapshotID(int ElementID, int ProjectScheduleFieldID, int ProjectScheduleDefinitionElementID, global::System.Guid ProjectFileSnapshotID) {
                return ((ProjectKeyScheduleFieldValueRow)(this.Rows.Find(new object[] { ElementID, ProjectScheduleFieldID, ProjectScheduleDefinitionElementID, ProjectFileSnapshotID })));
            }
            public override DataTable Clone() {
                ProjectKeyScheduleFieldValueDataTable cln = ((ProjectKeyScheduleFieldValueDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            protected override DataTable CreateInstance() { return new ProjectKeyScheduleFieldValueDataTable(); }
            internal void InitVars() {
                this.columnDisplayUnitsSymbolID = this.Columns["DisplayUnitsSymbolID"];
                this.columnProjectScheduleFieldID = this.Columns["ProjectScheduleFieldID"];
                this.columnProjectScheduleDefinitionElementID = this.Columns["ProjectScheduleDefinitionElementID"];
                this.columnProjectFileSnapshotID = this.Columns["ProjectFileSnapshotID"];
                this.columnDisplayUnitsSymbolIsPrefixed = this.Columns["DisplayUnitsSymbolIsPrefixed"];
                this.columnValueAsString = this.Columns["ValueAsString"];
                this.columnValueAsElementID = this.Columns["ValueAsElementID"];
                this.columnValueInSystemUnits = this.Columns["ValueInSystemUnits"];
                this.columnValueInDisplayUnits = this.Columns["ValueInDisplayUnits"];
                this.columnElementID = this.Columns["ElementID"];
            }
            private void InitClass() {
                this.columnDisplayUnitsSymbolID = new DataColumn("DisplayUnitsSymbolID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnDisplayUnitsSymbolID);
                this.columnProjectScheduleFieldID = new DataColumn("ProjectScheduleFieldID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnProjectScheduleFieldID);
                this.columnProjectScheduleDefinitionElementID = new DataColumn("ProjectScheduleDefinitionElementID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnProjectScheduleDefinitionElementID);
                this.columnProjectFileSnapshotID = new DataColumn("ProjectFileSnapshotID", typeof(global::System.Guid), null, MappingType.Element);
                this.Columns.Add(this.columnProjectFileSnapshotID);
                this.columnDisplayUnitsSymbolIsPrefixed = new DataColumn("DisplayUnitsSymbolIsPrefixed", typeof(bool), null, MappingType.Element);
                this.Columns.Add(this.columnDisplayUnitsSymbolIsPrefixed);
                this.columnValueAsString = new DataColumn("ValueAsString", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnValueAsString);
                this.columnValueAsElementID = new DataColumn("ValueAsElementID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnValueAsElementID);
                this.columnValueInSystemUnits = new DataColumn("ValueInSystemUnits", typeof(double), null, MappingType.Element);
                this.Columns.Add(this.columnValueInSystemUnits);
                this.columnValueInDisplayUnits = new DataColumn("ValueInDisplayUnits", typeof(double), null, MappingType.Element);
                this.Columns.Add(this.columnValueInDisplayUnits);
                this.columnElementID = new DataColumn("ElementID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnElementID);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnElementID, this.columnProjectScheduleFieldID, this.columnProjectScheduleDefinitionElementID, this.columnProjectFileSnapshotID }, true));
                this.columnElementID.AllowDBNull = false;
                this.columnProjectScheduleFieldID.AllowDBNull = false;
                this.columnProjectScheduleDefinitionElementID.AllowDBNull = false;
                this.columnProjectFileSnapshotID.AllowDBNull = false;
            }
            public ProjectKeyScheduleFieldValueRow NewProjectKeyScheduleFieldValueRow() { return ((ProjectKeyScheduleFieldValueRow)(this.NewRow())); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ProjectKeyScheduleFieldValueRow(builder); }
            protected override global::System.Type GetRowType() { return typeof(ProjectKeyScheduleFieldValueRow); }
            public void RemoveProjectKeyScheduleFieldValueRow(ProjectKeyScheduleFieldValueRow row) { this.Rows.Remove(row); }
        }
        public partial class ProjectKeyScheduleFieldValueRow : DataRow {
            private ProjectKeyScheduleFieldValueDataTable tableProjectKeyScheduleFieldValue;
            internal ProjectKeyScheduleFieldValueRow(DataRowBuilder rb) : base(rb) { this.tableProjectKeyScheduleFieldValue = ((ProjectKeyScheduleFieldValueDataTable)(this.Table)); }
            public int DisplayUnitsSymbolID { get { return ColumnValue<int>(this, this.tableProjectKeyScheduleFieldValue.DisplayUnitsSymbolIDColumn); } set { this[this.tableProjectKeyScheduleFieldValue.DisplayUnitsSymbolIDColumn] = value; } }
            public bool IsDisplayUnitsSymbolIDNull() { return this.IsNull(this.tableProjectKeyScheduleFieldValue.DisplayUnitsSymbolIDColumn); }
            public void SetDisplayUnitsSymbolIDNull() { this[this.tableProjectKeyScheduleFieldValue.DisplayUnitsSymbolIDColumn] = global::System.Convert.DBNull; }
            public int ProjectScheduleFieldID { get { return ColumnValue<int>(this, this.tableProjectKeyScheduleFieldValue.ProjectScheduleFieldIDColumn); } set { this[this.tableProjectKeyScheduleFieldValue.ProjectScheduleFieldIDColumn] = value; } }
            public bool IsProjectScheduleFieldIDNull() { return this.IsNull(this.tableProjectKeyScheduleFieldValue.ProjectScheduleFieldIDColumn); }
            public void SetProjectScheduleFieldIDNull() { this[this.tableProjectKeyScheduleFieldValue.ProjectScheduleFieldIDColumn] = global::System.Convert.DBNull; }
            public int ProjectScheduleDefinitionElementID { get { return ColumnValue<int>(this, this.tableProjectKeyScheduleFieldValue.ProjectScheduleDefinitionElementIDColumn); } set { this[this.tableProjectKeyScheduleFieldValue.ProjectScheduleDefinitionElementIDColumn] = value; } }
            public bool IsProjectScheduleDefinitionElementIDNull() { return this.IsNull(this.tableProjectKeyScheduleFieldValue.ProjectScheduleDefinitionElementIDColumn); }
            public void SetProjectScheduleDefinitionElementIDNull() { this[this.tableProjectKeyScheduleFieldValue.ProjectScheduleDefinitionElementIDColumn] = global::System.Convert.DBNull; }
            public global::System.Guid ProjectFileSnapshotID { get { return ColumnValue<global::System.Guid>(this, this.tableProjectKeyScheduleFieldValue.ProjectFileSnapshotIDColumn); } set { this[this.tableProjectKeyScheduleFieldValue.ProjectFileSnapshotIDColumn] = value; } }
            public bool IsProjectFileSnapshotIDNull() { return this.IsNull(this.tableProjectKeyScheduleFieldValue.ProjectFileSnapshotIDColumn); }
            public void SetProjectFileSnapshotIDNull() { this[this.tableProjectKeyScheduleFieldValue.ProjectFileSnapshotIDColumn] = global::System.Convert.DBNull; }
            public bool DisplayUnitsSymbolIsPrefixed { get { return ColumnValue<bool>(this, this.tableProjectKeyScheduleFieldValue.DisplayUnitsSymbolIsPrefixedColumn); } set { this[this.tableProjectKeyScheduleFieldValue.DisplayUnitsSymbolIsPrefixedColumn] = value; } }
            public bool IsDisplayUnitsSymbolIsPrefixedNull() { return this.IsNull(this.tableProjectKeyScheduleFieldValue.DisplayUnitsSymbolIsPrefixedColumn); }
            public void SetDisplayUnitsSymbolIsPrefixedNull() { this[this.tableProjectKeyScheduleFieldValue.DisplayUnitsSymbolIsPrefixedColumn] = global::System.Convert.DBNull; }
            public string ValueAsString { get { return ColumnValue<string>(this, this.tableProjectKeyScheduleFieldValue.ValueAsStringColumn); } set { this[this.tableProjectKeyScheduleFieldValue.ValueAsStringColumn] = value; } }
            public bool IsValueAsStringNull() { return this.IsNull(this.tableProjectKeyScheduleFieldValue.ValueAsStringColumn); }
            public void SetValueAsStringNull() { this[this.tableProjectKeyScheduleFieldValue.ValueAsStringColumn] = global::System.Convert.DBNull; }
            public int ValueAsElementID { get { return ColumnValue<int>(this, this.tableProjectKeyScheduleFieldValue.ValueAsElementIDColumn); } set { this[this.tableProjectKeyScheduleFieldValue.ValueAsElementIDColumn] = value; } }
            public bool IsValueAsElementIDNull() { return this.IsNull(this.tableProjectKeyScheduleFieldValue.ValueAsElementIDColumn); }
            public void SetValueAsElementIDNull() { this[this.tableProjectKeyScheduleFieldValue.ValueAsElementIDColumn] = global::System.Convert.DBNull; }
            public double ValueInSystemUnits { get { return ColumnValue<double>(this, this.tableProjectKeyScheduleFieldValue.ValueInSystemUnitsColumn); } set { this[this.tableProjectKeyScheduleFieldValue.ValueInSystemUnitsColumn] = value; } }
            public bool IsValueInSystemUnitsNull() { return this.IsNull(this.tableProjectKeyScheduleFieldValue.ValueInSystemUnitsColumn); }
            public void SetValueInSystemUnitsNull() { this[this.tableProjectKeyScheduleFieldValue.ValueInSystemUnitsColumn] = global::System.Convert.DBNull; }
            public double ValueInDisplayUnits { get { return ColumnValue<double>(this, this.tableProjectKeyScheduleFieldValue.ValueInDisplayUnitsColumn); } set { this[this.tableProjectKeyScheduleFieldValue.ValueInDisplayUnitsColumn] = value; } }
            public bool IsValueInDisplayUnitsNull() { return this.IsNull(this.tableProjectKeyScheduleFieldValue.ValueInDisplayUnitsColumn); }
            public void SetValueInDisplayUnitsNull() { this[this.tableProjectKeyScheduleFieldValue.ValueInDisplayUnitsColumn] = global::System.Convert.DBNull; }
            public int ElementID { get { return ColumnValue<int>(this, this.tableProjectKeyScheduleFieldValue.ElementIDColumn); } set { this[this.tableProjectKeyScheduleFieldValue.ElementIDColumn] = value; } }
            public bool IsElementIDNull() { return this.IsNull(this.tableProjectKeyScheduleFieldValue.ElementIDColumn); }
            public void SetElementIDNull() { this[this.tableProjectKeyScheduleFieldValue.ElementIDColumn] = global::System.Convert.DBNull; }
            public UnitSymbolRow UnitSymbolRow {
                get { return ((UnitSymbolRow)(this.GetParentRow(this.Table.ParentRelations["FK_ProjectKeyScheduleFieldValue_Units"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_ProjectKeyScheduleFieldValue_Units"]); }
            }
            public ProjectScheduleFieldRow ProjectScheduleFieldRow {
                get { return ((ProjectScheduleFieldRow)(this.GetParentRow(this.Table.ParentRelations["FK_ProjectKeyScheduleFieldValue_ProjectScheduleField"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_ProjectKeyScheduleFieldValue_ProjectScheduleField"]); }
            }
        }
        public class ProjectKeyScheduleFieldValueRowChangeEvent : global::System.EventArgs {
            private ProjectKeyScheduleFieldValueRow eventRow;
            private DataRowAction eventAction;
            public ProjectKeyScheduleFieldValueRowChangeEvent(ProjectKeyScheduleFieldValueRow row, DataRowAction action) { this.eventRow = row; this.eventAction = action; }
            public ProjectKeyScheduleFieldValueRow Row { get { return this.eventRow; } }
            public DataRowAction Action { get { return this.eventAction; } }
        }
        public partial class ProjectParameterDataTable : global::System.Data.TypedTableBase<ProjectParameterRow> {
            private DataColumn columnParameterTypeID;
            private DataColumn columnParameterGroupID;
            private DataColumn columnProjectFileSnapshotID;
            private DataColumn columnSpecTypeIdTypeId;
            private DataColumn columnGroupTypeIdTypeId;
            private DataColumn columnElementID;
            private DataColumn columnName;
            private DataColumn columnHasDuplicateName;
            private DataColumn columnIsVisible;
            public ProjectParameterDataTable() {
                this.TableName = global::EncodedStrings.StringStore.Get(1442);
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            internal ProjectParameterDataTable(DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) { this.CaseSensitive = table.CaseSensitive; }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) { this.Locale = table.Locale; }
                if ((table.Namespace != table.DataSet.Namespace)) { this.Namespace = table.Namespace; }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            protected ProjectParameterDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context) {
                this.InitVars();
            }
            public DataColumn ParameterTypeIDColumn { get { return this.columnParameterTypeID; } }
            public DataColumn ParameterGroupIDColumn { get { return this.columnParameterGroupID; } }
            public DataColumn ProjectFileSnapshotIDColumn { get { return this.columnProjectFileSnapshotID; } }
            public DataColumn SpecTypeIdTypeIdColumn { get { return this.columnSpecTypeIdTypeId; } }
            public DataColumn GroupTypeIdTypeIdColumn { get { return this.columnGroupTypeIdTypeId; } }
            public DataColumn ElementIDColumn { get { return this.columnElementID; } }
            public DataColumn NameColumn { get { return this.columnName; } }
            public DataColumn HasDuplicateNameColumn { get { return this.columnHasDuplicateName; } }
            public DataColumn IsVisibleColumn { get { return this.columnIsVisible; } }
            public int Count { get { return this.Rows.Count; } }
            public ProjectParameterRow this[int index] { get { return ((ProjectParameterRow)(this.Rows[index])); } }
            public void AddProjectParameterRow(ProjectParameterRow row) { this.Rows.Add(row); }
            public ProjectParameterRow AddProjectParameterRow(int ParameterTypeID, int ParameterGroupID, global::System.Guid ProjectFileSnapshotID, string SpecTypeIdTypeId, string GroupTypeIdTypeId, int ElementID, string Name, bool HasDuplicateName, bool IsVisible) {
                ProjectParameterRow rowProjectParameterRow = ((ProjectParameterRow)(this.NewRow()));
                object[] columnValuesArray = new object[] { ParameterTypeID, ParameterGroupID, ProjectFileSnapshotID, SpecTypeIdTypeId, GroupTypeIdTypeId, ElementID, Name, HasDuplicateName, IsVisible };
                rowProjectParameterRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowProjectParameterRow);
                return rowProjectParameterRow;
            }
            public ProjectParameterRow FindByElementIDProjectFileSnapshotID(int ElementID, global::System.Guid ProjectFileSnapshotID) {
                return ((ProjectParameterRow)(this.Rows.Find(new object[] { ElementID, ProjectFileSnapshotID })));
            }
            public override DataTable Clone() {
                ProjectParameterDataTable cln = ((ProjectParameterDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            protected override DataTable CreateInstance() { return new ProjectParameterDataTable(); }
            internal void InitVars() {
                this.columnParameterTypeID = this.Columns["ParameterTypeID"];
                this.columnParameterGroupID = this.Columns["ParameterGroupID"];
                this.columnProjectFileSnapshotID = this.Columns["ProjectFileSnapshotID"];
                this.columnSpecTypeIdTypeId = this.Columns["SpecTypeIdTypeId"];
                this.columnGroupTypeIdTypeId = this.Columns["GroupTypeIdTypeId"];
                this.columnElementID = this.Columns["ElementID"];
                this.columnName = this.Columns["Name"];
                this.columnHasDuplicateName = this.Columns["HasDuplicateName"];
                this.columnIsVisible = this.Columns["IsVisible"];
            }
            private void InitClass() {
                this.columnParameterTypeID = new DataColumn("ParameterTypeID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnParameterTypeID);
                this.columnParameterGroupID = new DataColumn("ParameterGroupID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnParameterGroupID);
                this.columnProjectFileSnapshotID = new DataColumn("ProjectFileSnapshotID", typeof(global::System.Guid), null, MappingType.Element);
                this.Columns.Add(this.columnProjectFileSnapshotID);
                this.columnSpecTypeIdTypeId = new DataColumn("SpecTypeIdTypeId", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnSpecTypeIdTypeId);
                this.columnGroupTypeIdTypeId = new DataColumn("GroupTypeIdTypeId", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnGroupTypeIdTypeId);
                this.columnElementID = new DataColumn("ElementID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnElementID);
                this.columnName = new DataColumn("Name", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnName);
                this.columnHasDuplicateName = new DataColumn("HasDuplicateName", typeof(bool), null, MappingType.Element);
                this.Columns.Add(this.columnHasDuplicateName);
                this.columnIsVisible = new DataColumn("IsVisible", typeof(bool), null, MappingType.Element);
                this.Columns.Add(this.columnIsVisible);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnElementID, this.columnProjectFileSnapshotID }, true));
                this.columnElementID.AllowDBNull = false;
                this.columnProjectFileSnapshotID.AllowDBNull = false;
            }
            public ProjectParameterRow NewProjectParameterRow() { return ((ProjectParameterRow)(this.NewRow())); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ProjectParameterRow(builder); }
            protected override global::System.Type GetRowType() { return typeof(ProjectParameterRow); }
            public void RemoveProjectParameterRow(ProjectParameterRow row) { this.Rows.Remove(row); }
        }
        public partial class ProjectParameterRow : DataRow {
            private ProjectParameterDataTable tableProjectParameter;
            internal ProjectParameterRow(DataRowBuilder rb) : base(rb) { this.tableProjectParameter = ((ProjectParameterDataTable)(this.Table)); }
            public int ParameterTypeID { get { return ColumnValue<int>(this, this.tableProjectParameter.ParameterTypeIDColumn); } set { this[this.tableProjectParameter.ParameterTypeIDColumn] = value; } }
            public bool IsParameterTypeIDNull() { return this.IsNull(this.tableProjectParameter.ParameterTypeIDColumn); }
            public void SetParameterTypeIDNull() { this[this.tableProjectParameter.ParameterTypeIDColumn] = global::System.Convert.DBNull; }
            public int ParameterGroupID { get { return ColumnValue<int>(this, this.tableProjectParameter.ParameterGroupIDColumn); } set { this[this.tableProjectParameter.ParameterGroupIDColumn] = value; } }
            public bool IsParameterGroupIDNull() { return this.IsNull(this.tableProjectParameter.ParameterGroupIDColumn); }
            public void SetParameterGroupIDNull() { this[this.tableProjectParameter.ParameterGroupIDColumn] = global::System.Convert.DBNull; }
            public global::System.Guid ProjectFileSnapshotID { get { return ColumnValue<global::System.Guid>(this, this.tableProjectParameter.ProjectFileSnapshotIDColumn); } set { this[this.tableProjectParameter.ProjectFileSnapshotIDColumn] = value; } }
            public bool IsProjectFileSnapshotIDNull() { return this.IsNull(this.tableProjectParameter.ProjectFileSnapshotIDColumn); }
            public void SetProjectFileSnapshotIDNull() { this[this.tableProjectParameter.ProjectFileSnapshotIDColumn] = global::System.Convert.DBNull; }
            public string SpecTypeIdTypeId { get { return ColumnValue<string>(this, this.tableProjectParameter.SpecTypeIdTypeIdColumn); } set { this[this.tableProjectParameter.SpecTypeIdTypeIdColumn] = value; } }
            public bool IsSpecTypeIdTypeIdNull() { return this.IsNull(this.tableProjectParameter.SpecTypeIdTypeIdColumn); }
            public void SetSpecTypeIdTypeIdNull() { this[this.tableProjectParameter.SpecTypeIdTypeIdColumn] = global::System.Convert.DBNull; }
            public string GroupTypeIdTypeId { get { return ColumnValue<string>(this, this.tableProjectParameter.GroupTypeIdTypeIdColumn); } set { this[this.tableProjectParameter.GroupTypeIdTypeIdColumn] = value; } }
            public bool IsGroupTypeIdTypeIdNull() { return this.IsNull(this.tableProjectParameter.GroupTypeIdTypeIdColumn); }
            public void SetGroupTypeIdTypeIdNull() { this[this.tableProjectParameter.GroupTypeIdTypeIdColumn] = global::System.Convert.DBNull; }
            public int ElementID { get { return ColumnValue<int>(this, this.tableProjectParameter.ElementIDColumn); } set { this[this.tableProjectParameter.ElementIDColumn] = value; } }
            public bool IsElementIDNull() { return this.IsNull(this.tableProjectParameter.ElementIDColumn); }
            public void SetElementIDNull() { this[this.tableProjectParameter.ElementIDColumn] = global::System.Convert.DBNull; }
            public string Name { get { return ColumnValue<string>(this, this.tableProjectParameter.NameColumn); } set { this[this.tableProjectParameter.NameColumn] = value; } }
            public bool IsNameNull() { return this.IsNull(this.tableProjectParameter.NameColumn); }
            public void SetNameNull() { this[this.tableProjectParameter.NameColumn] = global::System.Convert.DBNull; }
            public bool HasDuplicateName { get { return ColumnValue<bool>(this, this.tableProjectParameter.HasDuplicateNameColumn); } set { this[this.tableProjectParameter.HasDuplicateNameColumn] = value; } }
            public bool IsHasDuplicateNameNull() { return this.IsNull(this.tableProjectParameter.HasDuplicateNameColumn); }
            public void SetHasDuplicateNameNull() { this[this.tableProjectParameter.HasDuplicateNameColumn] = global::System.Convert.DBNull; }
            public bool IsVisible { get { return ColumnValue<bool>(this, this.tableProjectParameter.IsVisibleColumn); } set { this[this.tableProjectParameter.IsVisibleColumn] = value; } }
            public bool IsIsVisibleNull() { return this.IsNull(this.tableProjectParameter.IsVisibleColumn); }
            public void SetIsVisibleNull() { this[this.tableProjectParameter.IsVisibleColumn] = global::System.Convert.DBNull; }
            public ParameterTypeRow ParameterTypeRow {
                get { return ((ParameterTypeRow)(this.GetParentRow(this.Table.ParentRelations["FK_ProjectParameter_ParameterType"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_ProjectParameter_ParameterType"]); }
            }
            public ParameterGroupRow ParameterGroupRow {
                get { return ((ParameterGroupRow)(this.GetParentRow(this.Table.ParentRelations["FK_ProjectParameter_ParameterGroup"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_ProjectParameter_ParameterGroup"]); }
            }
            public ProjectFileSnapshotRow ProjectFileSnapshotRow {
                get { return ((ProjectFileSnapshotRow)(this.GetParentRow(this.Table.ParentRelations["FK_ProjectParameter_ElementSnapshot"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_ProjectParameter_ElementSnapshot"]); }
            }
            public SpecTypeIdRow SpecTypeIdRow {
                get { return ((SpecTypeIdRow)(this.GetParentRow(this.Table.ParentRelations["FK_ProjectParameter_SpecType"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_ProjectParameter_SpecType"]); }
            }
            public GroupTypeIdRow GroupTypeIdRow {
                get { return ((GroupTypeIdRow)(this.GetParentRow(this.Table.ParentRelations["FK_ProjectParameter_GroupType"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_ProjectParameter_GroupType"]); }
            }
            public ProjectParameterCategoryRow[] GetProjectParameterCategoryRows() {
                if ((this.Table.ChildRelations["FK_ProjectParameterCategory_ProjectParameter"] == null)) { return new ProjectParameterCategoryRow[0]; }
                return ((ProjectParameterCategoryRow[])(this.GetChildRows(this.Table.ChildRelations["FK_ProjectParameterCategory_ProjectParameter"])));
            }
        }
        public class ProjectParameterRowChangeEvent : global::System.EventArgs {
            private ProjectParameterRow eventRow;
            private DataRowAction eventAction;
            public ProjectParameterRowChangeEvent(ProjectParameterRow row, DataRowAction action) { this.eventRow = row; this.eventAction = action; }
            public ProjectParameterRow Row { get { return this.eventRow; } }
            public DataRowAction Action { get { return this.eventAction; } }
        }
        public partial class ProjectParameterCategoryDataTable : global::System.Data.TypedTableBase<ProjectParameterCategoryRow> {
            private DataColumn columnProjectParameterElementID;
            private DataColumn columnProjectFileSnapshotID;
            private DataColumn columnCategoryID;
            public ProjectParameterCategoryDataTable() {
                this.TableName = global::EncodedStrings.StringStore.Get(1478);
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            internal ProjectParameterCategoryDataTable(DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) { this.CaseSensitive = table.CaseSensitive; }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) { this.Locale = table.Locale; }
                if ((table.Namespace != table.DataSet.Namespace)) { this.Namespace = table.Namespace; }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            protected ProjectParameterCategoryDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context) {
                this.InitVars();
            }
            public DataColumn ProjectParameterElementIDColumn { get { return this.columnProjectParameterElementID; } }
            public DataColumn ProjectFileSnapshotIDColumn { get { return this.columnProjectFileSnapshotID; } }
            public DataColumn CategoryIDColumn { get { return this.columnCategoryID; } }
            public int Count { get { return this.Rows.Count; } }
            public ProjectParameterCategoryRow this[int index] { get { return ((ProjectParameterCategoryRow)(this.Rows[index])); } }
            public void AddProjectParameterCategoryRow(ProjectParameterCategoryRow row) { this.Rows.Add(row); }
            public ProjectParameterCategoryRow AddProjectParameterCategoryRow(int ProjectParameterElementID, global::System.Guid ProjectFileSnapshotID, int CategoryID) {
                ProjectParameterCategoryRow rowProjectParameterCategoryRow = ((ProjectParameterCategoryRow)(this.NewRow()));
                object[] columnValuesArray = new object[] { ProjectParameterElementID, ProjectFileSnapshotID, CategoryID };
                rowProjectParameterCategoryRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowProjectParameterCategoryRow);
                return rowProjectParameterCategoryRow;
            }
            public override DataTable Clone() {
                ProjectParameterCategoryDataTable cln = ((ProjectParameterCategoryDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            protected override DataTable CreateInstance() { return new ProjectParameterCategoryDataTable(); }
            internal void InitVars() {
                this.columnProjectParameterElementID = this.Columns["ProjectParameterElementID"];
                this.columnProjectFileSnapshotID = this.Columns["ProjectFileSnapshotID"];
                this.columnCategoryID = this.Columns["CategoryID"];
            }
            private void InitClass() {
                this.columnProjectParameterElementID = new DataColumn("ProjectParameterElementID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnProjectParameterElementID);
                this.columnProjectFileSnapshotID = new DataColumn("ProjectFileSnapshotID", typeof(global::System.Guid), null, MappingType.Element);
                this.Columns.Add(this.columnProjectFileSnapshotID);
                this.columnCategoryID = new DataColumn("CategoryID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnCategoryID);
            }
            public ProjectParameterCategoryRow NewProjectParameterCategoryRow() { return ((ProjectParameterCategoryRow)(this.NewRow())); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ProjectParameterCategoryRow(builder); }
            protected override global::System.Type GetRowType() { return typeof(ProjectParameterCategoryRow); }
            public void RemoveProjectParameterCategoryRow(ProjectParameterCategoryRow row) { this.Rows.Remove(row); }
        }
        public partial class ProjectParameterCategoryRow : DataRow {
            private ProjectParameterCategoryDataTable tableProjectParameterCategory;
            internal ProjectParameterCategoryRow(DataRowBuilder rb) : base(rb) { this.tableProjectParameterCategory = ((ProjectParameterCategoryDataTable)(this.Table)); }
            public int ProjectParameterElementID { get { return ColumnValue<int>(this, this.tableProjectParameterCategory.ProjectParameterElementIDColumn); } set { this[this.tableProjectParameterCategory.ProjectParameterElementIDColumn] = value; } }
            public bool IsProjectParameterElementIDNull() { return this.IsNull(this.tableProjectParameterCategory.ProjectParameterElementIDColumn); }
            public void SetProjectParameterElementIDNull() { this[this.tableProjectParameterCategory.ProjectParameterElementIDColumn] = global::System.Convert.DBNull; }
            public global::System.Guid ProjectFileSnapshotID { get { return ColumnValue<global::System.Guid>(this, this.tableProjectParameterCategory.ProjectFileSnapshotIDColumn); } set { this[this.tableProjectParameterCategory.ProjectFileSnapshotIDColumn] = value; } }
            public bool IsProjectFileSnapshotIDNull() { return this.IsNull(this.tableProjectParameterCategory.ProjectFileSnapshotIDColumn); }
            public void SetProjectFileSnapshotIDNull() { this[this.tableProjectParameterCategory.ProjectFileSnapshotIDColumn] = global::System.Convert.DBNull; }
            public int CategoryID { get { return ColumnValue<int>(this, this.tableProjectParameterCategory.CategoryIDColumn); } set { this[this.tableProjectParameterCategory.CategoryIDColumn] = value; } }
            public bool IsCategoryIDNull() { return this.IsNull(this.tableProjectParameterCategory.CategoryIDColumn); }
            public void SetCategoryIDNull() { this[this.tableProjectParameterCategory.CategoryIDColumn] = global::System.Convert.DBNull; }
            public ProjectParameterRow ProjectParameterRow {
                get { return ((ProjectParameterRow)(this.GetParentRow(this.Table.ParentRelations["FK_ProjectParameterCategory_ProjectParameter"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_ProjectParameterCategory_ProjectParameter"]); }
            }
            public CategoryRow CategoryRow {
                get { return ((CategoryRow)(this.GetParentRow(this.Table.ParentRelations["FK_ProjectParameterCategory_ParameterValueCategory"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_ProjectParameterCategory_ParameterValueCategory"]); }
            }
        }
        public class ProjectParameterCategoryRowChangeEvent : global::System.EventArgs {
            private ProjectParameterCategoryRow eventRow;
            private DataRowAction eventAction;
            public ProjectParameterCategoryRowChangeEvent(ProjectParameterCategoryRow row, DataRowAction action) { this.eventRow = row; this.eventAction = action; }
            public ProjectParameterCategoryRow Row { get { return this.eventRow; } }
            public DataRowAction Action { get { return this.eventAction; } }
        }
        public partial class ProjectPhaseDataTable : global::System.Data.TypedTableBase<ProjectPhaseRow> {
            private DataColumn columnProjectFileSnapshotID;
            private DataColumn columnElementID;
            private DataColumn columnName;
            public ProjectPhaseDataTable() {
                this.TableName = global::EncodedStrings.StringStore.Get(1530);
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            internal ProjectPhaseDataTable(DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) { this.CaseSensitive = table.CaseSensitive; }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) { this.Locale = table.Locale; }
                if ((table.Namespace != table.DataSet.Namespace)) { this.Namespace = table.Namespace; }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            protected ProjectPhaseDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context) {
                this.InitVars();
            }
            public DataColumn ProjectFileSnapshotIDColumn { get { return this.columnProjectFileSnapshotID; } }
            public DataColumn ElementIDColumn { get { return this.columnElementID; } }
            public DataColumn NameColumn { get { return this.columnName; } }
            public int Count { get { return this.Rows.Count; } }
            public ProjectPhaseRow this[int index] { get { return ((ProjectPhaseRow)(this.Rows[index])); } }
            public void AddProjectPhaseRow(ProjectPhaseRow row) { this.Rows.Add(row); }
            public ProjectPhaseRow AddProjectPhaseRow(global::System.Guid ProjectFileSnapshotID, int ElementID, string Name) {
                ProjectPhaseRow rowProjectPhaseRow = ((ProjectPhaseRow)(this.NewRow()));
                object[] columnValuesArray = new object[] { ProjectFileSnapshotID, ElementID, Name };
                rowProjectPhaseRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowProjectPhaseRow);
                return rowProjectPhaseRow;
            }
            public ProjectPhaseRow FindByElementIDProjectFileSnapshotID(int ElementID, global::System.Guid ProjectFileSnapshotID) {
                return ((ProjectPhaseRow)(this.Rows.Find(new object[] { ElementID, ProjectFileSnapshotID })));
            }
            public override DataTable Clone() {
                ProjectPhaseDataTable cln = ((ProjectPhaseDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            protected override DataTable CreateInstance() { return new ProjectPhaseDataTable(); }
            internal void InitVars() {
                this.columnProjectFileSnapshotID = this.Columns["ProjectFileSnapshotID"];
                this.columnElementID = this.Columns["ElementID"];
                this.columnName = this.Columns["Name"];
            }
            private void InitClass() {
                this.columnProjectFileSnapshotID = new DataColumn("ProjectFileSnapshotID", typeof(global::System.Guid), null, MappingType.Element);
                this.Columns.Add(this.columnProjectFileSnapshotID);
                this.columnElementID = new DataColumn("ElementID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnElementID);
                this.columnName = new DataColumn("Name", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnName);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnElementID, this.columnProjectFileSnapshotID }, true));
                this.columnElementID.AllowDBNull = false;
                this.columnProjectFileSnapshotID.AllowDBNull = false;
            }
            public ProjectPhaseRow NewProjectPhaseRow() { return ((ProjectPhaseRow)(this.NewRow())); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ProjectPhaseRow(builder); }
            protected override global::System.Type GetRowType() { return typeof(ProjectPhaseRow); }
            public void RemoveProjectPhaseRow(ProjectPhaseRow row) { this.Rows.Remove(row); }
        }
        public partial class ProjectPhaseRow : DataRow {
            private ProjectPhaseDataTable tableProjectPhase;
            internal ProjectPhaseRow(DataRowBuilder rb) : base(rb) { this.tableProjectPhase = ((ProjectPhaseDataTable)(this.Table)); }
            public global::System.Guid ProjectFileSnapshotID { get { return ColumnValue<global::System.Guid>(this, this.tableProjectPhase.ProjectFileSnapshotIDColumn); } set { this[this.tableProjectPhase.ProjectFileSnapshotIDColumn] = value; } }
            public bool IsProjectFileSnapshotIDNull() { return this.IsNull(this.tableProjectPhase.ProjectFileSnapshotIDColumn); }
            public void SetProjectFileSnapshotIDNull() { this[this.tableProjectPhase.ProjectFileSnapshotIDColumn] = global::System.Convert.DBNull; }
            public int ElementID { get { return ColumnValue<int>(this, this.tableProjectPhase.ElementIDColumn); } set { this[this.tableProjectPhase.ElementIDColumn] = value; } }
            public bool IsElementIDNull() { return this.IsNull(this.tableProjectPhase.ElementIDColumn); }
            public void SetElementIDNull() { this[this.tableProjectPhase.ElementIDColumn] = global::System.Convert.DBNull; }
            public string Name { get { return ColumnValue<string>(this, this.tableProjectPhase.NameColumn); } set { this[this.tableProjectPhase.NameColumn] = value; } }
            public bool IsNameNull() { return this.IsNull(this.tableProjectPhase.NameColumn); }
            public void SetNameNull() { this[this.tableProjectPhase.NameColumn] = global::System.Convert.DBNull; }
            public ProjectFileSnapshotRow ProjectFileSnapshotRow {
                get { return ((ProjectFileSnapshotRow)(this.GetParentRow(this.Table.ParentRelations["FK_ProjectPhase_ElementSnapshot"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_ProjectPhase_ElementSnapshot"]); }
            }
            public ProjectFamilyInstancePhaseParameterValueRow[] GetProjectFamilyInstancePhaseParameterValueRows() {
                if ((this.Table.ChildRelations["FK_ProjectFamilyInstancePhaseParameterValue_ProjectPhase"] == null)) { return new ProjectFamilyInstancePhaseParameterValueRow[0]; }
                return ((ProjectFamilyInstancePhaseParameterValueRow[])(this.GetChildRows(this.Table.ChildRelations["FK_ProjectFamilyInstancePhaseParameterValue_ProjectPhase"])));
            }
        }
        public class ProjectPhaseRowChangeEvent : global::System.EventArgs {
            private ProjectPhaseRow eventRow;
            private DataRowAction eventAction;
            public ProjectPhaseRowChangeEvent(ProjectPhaseRow row, DataRowAction action) { this.eventRow = row; this.eventAction = action; }
            public ProjectPhaseRow Row { get { return this.eventRow; } }
            public DataRowAction Action { get { return this.eventAction; } }
        }
        public partial class ProjectScheduleDefinitionDataTable : global::System.Data.TypedTableBase<ProjectScheduleDefinitionRow> {
            private DataColumn columnProjectFileSnapshotID;
            private DataColumn columnElementID;
            private DataColumn columnCategoryElementID;
            private DataColumn columnHasEmbeddedSchedule;
            private DataColumn columnIncludeLinkedFiles;
            private DataColumn columnIsEmbedded;
            private DataColumn columnIsInternalKeynoteSchedule;
            private DataColumn columnIsItemized;
            private DataColumn columnIsKeySchedule;
            private DataColumn columnIsMaterialTakeOff;
            private DataColumn columnIsTitleblockRevisionSchedule;
            private DataColumn columnKeyScheduleParameterName;
            public ProjectScheduleDefinitionDataTable() {
                this.TableName = global::EncodedStrings.StringStore.Get(1558);
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            internal ProjectScheduleDefinitionDataTable(DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) { this.CaseSensitive = table.CaseSensitive; }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) { this.Locale = table.Locale; }
                if ((table.Namespace != table.DataSet.Namespace)) { this.Namespace = table.Namespace; }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            protected ProjectScheduleDefinitionDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context) {
                this.InitVars();
            }
            public DataColumn ProjectFileSnapshotIDColumn { get { return this.columnProjectFileSnapshotID; } }
            public DataColumn ElementIDColumn { get { return this.columnElementID; } }
            public DataColumn CategoryElementIDColumn { get { return this.columnCategoryElementID; } }
            public DataColumn HasEmbeddedScheduleColumn { get { return this.columnHasEmbeddedSchedule; } }
            public DataColumn IncludeLinkedFilesColumn { get { return this.columnIncludeLinkedFiles; } }
            public DataColumn IsEmbeddedColumn { get { return this.columnIsEmbedded; } }
            public DataColumn IsInternalKeynoteScheduleColumn { get { return this.columnIsInternalKeynoteSchedule; } }
            public DataColumn IsItemizedColumn { get { return this.columnIsItemized; } }
            public DataColumn IsKeyScheduleColumn { get { return this.columnIsKeySchedule; } }
            public DataColumn IsMaterialTakeOffColumn { get { return this.columnIsMaterialTakeOff; } }
            public DataColumn IsTitleblockRevisionScheduleColumn { get { return this.columnIsTitleblockRevisionSchedule; } }
            public DataColumn KeyScheduleParameterNameColumn { get { return this.columnKeyScheduleParameterName; } }
            public int Count { get { return this.Rows.Count; } }
            public ProjectScheduleDefinitionRow this[int index] { get { return ((ProjectScheduleDefinitionRow)(this.Rows[index])); } }
            public void AddProjectScheduleDefinitionRow(ProjectScheduleDefinitionRow row) { this.Rows.Add(row); }
            public ProjectScheduleDefinitionRow AddProjectScheduleDefinitionRow(global::System.Guid ProjectFileSnapshotID, int ElementID, int CategoryElementID, bool HasEmbeddedSchedule, bool IncludeLinkedFiles, bool IsEmbedded, bool IsInternalKeynoteSchedule, bool IsItemized, bool IsKeySchedule, bool IsMaterialTakeOff, bool IsTitleblockRevisionSchedule, string KeyScheduleParameterName) {
                ProjectScheduleDefinitionRow rowProjectScheduleDefinitionRow = ((ProjectScheduleDefinitionRow)(this.NewRow()));
                object[] columnValuesArray = new object[] { ProjectFileSnapshotID, ElementID, CategoryElementID, HasEmbeddedSchedule, IncludeLinkedFiles, IsEmbedded, IsInternalKeynoteSchedule, IsItemized, IsKeySchedule, IsMaterialTakeOff, IsTitleblockRevisionSchedule, KeyScheduleParameterName };
                rowProjectScheduleDefinitionRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowProjectScheduleDefinitionRow);
                return rowProjectScheduleDefinitionRow;
            }
            public ProjectScheduleDefinitionRow FindByElementIDProjectFileSnapshotID(int ElementID, global::System.Guid ProjectFileSnapshotID) {
                return ((ProjectScheduleDefinitionRow)(this.Rows.Find(new object[] { ElementID, ProjectFileSnapshotID })));
            }
            public override DataTable Clone() {
                ProjectScheduleDefinitionDataTable cln = ((ProjectScheduleDefinitionDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            protected override DataTable CreateInstance() { return new ProjectScheduleDefinitionDataTable(); }
            internal void InitVars() {
                this.columnProjectFileSnapshotID = this.Columns["ProjectFileSnapshotID"];
                this.columnElementID = this.Columns["ElementID"];
                this.columnCategoryElementID = this.Columns["CategoryElementID"];
                this.columnHasEmbeddedSchedule = this.Columns["HasEmbeddedSchedule"];
                this.columnIncludeLinkedFiles = this.Columns["IncludeLinkedFiles"];
                this.columnIsEmbedded = this.Columns["IsEmbedded"];
                this.columnIsInternalKeynoteSchedule = this.Columns["IsInternalKeynoteSchedule"];
                this.columnIsItemized = this.Columns["IsItemized"];
                this.columnIsKeySchedule = this.Columns["IsKeySchedule"];
                this.columnIsMaterialTakeOff = this.Columns["IsMaterialTakeOff"];
                this.columnIsTitleblockRevisionSchedule = this.Columns["IsTitleblockRevisionSchedule"];
                this.columnKeyScheduleParameterName = this.Columns["KeyScheduleParameterName"];
            }
            private void InitClass() {
                this.columnProjectFileSnapshotID = new DataColumn("ProjectFileSnapshotID", typeof(global::System.Guid), null, MappingType.Element);
                this.Columns.Add(this.columnProjectFileSnapshotID);
                this.columnElementID = new DataColumn("ElementID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnElementID);
                this.columnCategoryElementID = new DataColumn("CategoryElementID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnCategoryElementID);
                this.columnHasEmbeddedSchedule = new DataColumn("HasEmbeddedSchedule", typeof(bool), null, MappingType.Element);
                this.Columns.Add(this.columnHasEmbeddedSchedule);
                this.columnIncludeLinkedFiles = new DataColumn("IncludeLinkedFiles", typeof(bool), null, MappingType.Element);
                this.Columns.Add(this.columnIncludeLinkedFiles);
                this.columnIsEmbedded = new DataColumn("IsEmbedded", typeof(bool), null, MappingType.Element);
                this.Columns.Add(this.columnIsEmbedded);
                this.columnIsInternalKeynoteSchedule = new DataColumn("IsInternalKeynoteSchedule", typeof(bool), null, MappingType.Element);
                this.Columns.Add(this.columnIsInternalKeynoteSchedule);
                this.columnIsItemized = new DataColumn("IsItemized", typeof(bool), null, MappingType.Element);
                this.Columns.Add(this.columnIsItemized);
                this.columnIsKeySchedule = new DataColumn("IsKeySchedule", typeof(bool), null, MappingType.Element);
                this.Columns.Add(this.columnIsKeySchedule);
                this.columnIsMaterialTakeOff = new DataColumn("IsMaterialTakeOff", typeof(bool), null, MappingType.Element);
                this.Columns.Add(this.columnIsMaterialTakeOff);
                this.columnIsTitleblockRevisionSchedule = new DataColumn("IsTitleblockRevisionSchedule", typeof(bool), null, MappingType.Element);
                this.Columns.Add(this.columnIsTitleblockRevisionSchedule);
                this.columnKeyScheduleParameterName = new DataColumn("KeyScheduleParameterName", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnKeyScheduleParameterName);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnElementID, this.columnProjectFileSnapshotID }, true));
                this.columnElementID.AllowDBNull = false;
                this.columnProjectFileSnapshotID.AllowDBNull = false;
            }
            public ProjectScheduleDefinitionRow NewProjectScheduleDefinitionRow() { return ((ProjectScheduleDefinitionRow)(this.NewRow())); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ProjectScheduleDefinitionRow(builder); }
            protected override global::System.Type GetRowType() { return typeof(ProjectScheduleDefinitionRow); }
            public void RemoveProjectScheduleDefinitionRow(ProjectScheduleDefinitionRow row) { this.Rows.Remove(row); }
        }
        public partial class ProjectScheduleDefinitionRow : DataRow {
            private ProjectScheduleDefinitionDataTable tableProjectScheduleDefinition;
            internal ProjectScheduleDefinitionRow(DataRowBuilder rb) : base(rb) { this.tableProjectScheduleDefinition = ((ProjectScheduleDefinitionDataTable)(this.Table)); }
            public global::System.Guid ProjectFileSnapshotID { get { return ColumnValue<global::System.Guid>(this, this.tableProjectScheduleDefinition.ProjectFileSnapshotIDColumn); } set { this[this.tableProjectScheduleDefinition.ProjectFileSnapshotIDColumn] = value; } }
            public bool IsProjectFileSnapshotIDNull() { return this.IsNull(this.tableProjectScheduleDefinition.ProjectFileSnapshotIDColumn); }
            public void SetProjectFileSnapshotIDNull() { this[this.tableProjectScheduleDefinition.ProjectFileSnapshotIDColumn] = global::System.Convert.DBNull; }
            public int ElementID { get { return ColumnValue<int>(this, this.tableProjectScheduleDefinition.ElementIDColumn); } set { this[this.tableProjectScheduleDefinition.ElementIDColumn] = value; } }
            public bool IsElementIDNull() { return this.IsNull(this.tableProjectScheduleDefinition.ElementIDColumn); }
            public void SetElementIDNull() { this[this.tableProjectScheduleDefinition.ElementIDColumn] = global::System.Convert.DBNull; }
            public int CategoryElementID { get { return ColumnValue<int>(this, this.tableProjectScheduleDefinition.CategoryElementIDColumn); } set { this[this.tableProjectScheduleDefinition.CategoryElementIDColumn] = value; } }
            public bool IsCategoryElementIDNull() { return this.IsNull(this.tableProjectScheduleDefinition.CategoryElementIDColumn); }
            public void SetCategoryElementIDNull() { this[this.tableProjectScheduleDefinition.CategoryElementIDColumn] = global::System.Convert.DBNull; }
            public bool HasEmbeddedSchedule { get { return ColumnValue<bool>(this, this.tableProjectScheduleDefinition.HasEmbeddedScheduleColumn); } set { this[this.tableProjectScheduleDefinition.HasEmbeddedScheduleColumn] = value; } }
            public bool IsHasEmbeddedScheduleNull() { return this.IsNull(this.tableProjectScheduleDefinition.HasEmbeddedScheduleColumn); }
            public void SetHasEmbeddedScheduleNull() { this[this.tableProjectScheduleDefinition.HasEmbeddedScheduleColumn] = global::System.Convert.DBNull; }
            public bool IncludeLinkedFiles { get { return ColumnValue<bool>(this, this.tableProjectScheduleDefinition.IncludeLinkedFilesColumn); } set { this[this.tableProjectScheduleDefinition.IncludeLinkedFilesColumn] = value; } }
            public bool IsIncludeLinkedFilesNull() { return this.IsNull(this.tableProjectScheduleDefinition.IncludeLinkedFilesColumn); }
            public void SetIncludeLinkedFilesNull() { this[this.tableProjectScheduleDefinition.IncludeLinkedFilesColumn] = global::System.Convert.DBNull; }
            public bool IsEmbedded { get { return ColumnValue<bool>(this, this.tableProjectScheduleDefinition.IsEmbeddedColumn); } set { this[this.tableProjectScheduleDefinition.IsEmbeddedColumn] = value; } }
            public bool IsIsEmbeddedNull() { return this.IsNull(this.tableProjectScheduleDefinition.IsEmbeddedColumn); }
            public void SetIsEmbeddedNull() { this[this.tableProjectScheduleDefinition.IsEmbeddedColumn] = global::System.Convert.DBNull; }
            public bool IsInternalKeynoteSchedule { get { return ColumnValue<bool>(this, this.tableProjectScheduleDefinition.IsInternalKeynoteScheduleColumn); } set { this[this.tableProjectScheduleDefinition.IsInternalKeynoteScheduleColumn] = value; } }
            public bool IsIsInternalKeynoteScheduleNull() { return this.IsNull(this.tableProjectScheduleDefinition.IsInternalKeynoteScheduleColumn); }
            public void SetIsInternalKeynoteScheduleNull() { this[this.tableProjectScheduleDefinition.IsInternalKeynoteScheduleColumn] = global::System.Convert.DBNull; }
            public bool IsItemized { get { return ColumnValue<bool>(this, this.tableProjectScheduleDefinition.IsItemizedColumn); } set { this[this.tableProjectScheduleDefinition.IsItemizedColumn] = value; } }
            public bool IsIsItemizedNull() { return this.IsNull(this.tableProjectScheduleDefinition.IsItemizedColumn); }
            public void SetIsItemizedNull() { this[this.tableProjectScheduleDefinition.IsItemizedColumn] = global::System.Convert.DBNull; }
            public bool IsKeySchedule { get { return ColumnValue<bool>(this, this.tableProjectScheduleDefinition.IsKeyScheduleColumn); } set { this[this.tableProjectScheduleDefinition.IsKeyScheduleColumn] = value; } }
            public bool IsIsKeyScheduleNull() { return this.IsNull(this.tableProjectScheduleDefinition.IsKeyScheduleColumn); }
            public void SetIsKeyScheduleNull() { this[this.tableProjectScheduleDefinition.IsKeyScheduleColumn] = global::System.Convert.DBNull; }
            public bool IsMaterialTakeOff { get { return ColumnValue<bool>(this, this.tableProjectScheduleDefinition.IsMaterialTakeOffColumn); } set { this[this.tableProjectScheduleDefinition.IsMaterialTakeOffColumn] = value; } }
            public bool IsIsMaterialTakeOffNull() { return this.IsNull(this.tableProjectScheduleDefinition.IsMaterialTakeOffColumn); }
            public void SetIsMaterialTakeOffNull() { this[this.tableProjectScheduleDefinition.IsMaterialTakeOffColumn] = global::System.Convert.DBNull; }
            public bool IsTitleblockRevisionSchedule { get { return ColumnValue<bool>(this, this.tableProjectScheduleDefinition.IsTitleblockRevisionScheduleColumn); } set { this[this.tableProjectScheduleDefinition.IsTitleblockRevisionScheduleColumn] = value; } }
            public bool IsIsTitleblockRevisionScheduleNull() { return this.IsNull(this.tableProjectScheduleDefinition.IsTitleblockRevisionScheduleColumn); }
            public void SetIsTitleblockRevisionScheduleNull() { this[this.tableProjectScheduleDefinition.IsTitleblockRevisionScheduleColumn] = global::System.Convert.DBNull; }
            public string KeyScheduleParameterName { get { return ColumnValue<string>(this, this.tableProjectScheduleDefinition.KeyScheduleParameterNameColumn); } set { this[this.tableProjectScheduleDefinition.KeyScheduleParameterNameColumn] = value; } }
            public bool IsKeyScheduleParameterNameNull() { return this.IsNull(this.tableProjectScheduleDefinition.KeyScheduleParameterNameColumn); }
            public void SetKeyScheduleParameterNameNull() { this[this.tableProjectScheduleDefinition.KeyScheduleParameterNameColumn] = global::System.Convert.DBNull; }
            public ProjectFileSnapshotRow ProjectFileSnapshotRow {
                get { return ((ProjectFileSnapshotRow)(this.GetParentRow(this.Table.ParentRelations["FK_ProjectScheduleDefinition_ElementSnapshot"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_ProjectScheduleDefinition_ElementSnapshot"]); }
            }
            public ProjectScheduleFieldRow[] GetProjectScheduleFieldRows() {
                if ((this.Table.ChildRelations["FK_ProjectScheduleField_ProjectScheduleDefinitionElementSnapshot"] == null)) { return new ProjectScheduleFieldRow[0]; }
                return ((ProjectScheduleFieldRow[])(this.GetChildRows(this.Table.ChildRelations["FK_ProjectScheduleField_ProjectScheduleDefinitionElementSnapshot"])));
            }
            public ProjectScheduleFilterRow[] GetProjectScheduleFilterRows() {
                if ((this.Table.ChildRelations["FK_ProjectScheduleFilter_ProjectScheduleDefinitionElementSnapshot"] == null)) { return new ProjectScheduleFilterRow[0]; }
                return ((ProjectScheduleFilterRow[])(this.GetChildRows(this.Table.ChildRelations["FK_ProjectScheduleFilter_ProjectScheduleDefinitionElementSnapshot"])));
            }
            public ProjectScheduleGroupRow[] GetProjectScheduleGroupRows() {
                if ((this.Table.ChildRelations["FK_ProjectScheduleGroup_ProjectScheduleDefinitionElementSnapshot"] == null)) { return new ProjectScheduleGroupRow[0]; }
                return ((ProjectScheduleGroupRow[])(this.GetChildRows(this.Table.ChildRelations["FK_ProjectScheduleGroup_ProjectScheduleDefinitionElementSnapshot"])));
            }
        }
        public class ProjectScheduleDefinitionRowChangeEvent : global::System.EventArgs {
            private ProjectScheduleDefinitionRow eventRow;
            private DataRowAction eventAction;
            public ProjectScheduleDefinitionRowChangeEvent(ProjectScheduleDefinitionRow row, DataRowAction action) { this.eventRow = row; this.eventAction = action; }
            public ProjectScheduleDefinitionRow Row { get { return this.eventRow; } }
            public DataRowAction Action { get { return this.eventAction; } }
        }
        public partial class ProjectScheduleFieldDataTable : global::System.Data.TypedTableBase<ProjectScheduleFieldRow> {
            private DataColumn columnID;
            private DataColumn columnProjectScheduleDefinitionElementID;
            private DataColumn columnProjectFileSnapshotID;
            private DataColumn columnStorageTypeID;
            private DataColumn columnParameterTypeID;
            private DataColumn columnSpecTypeIdTypeId;
            private DataColumn columnSharedParameterGUID;
            private DataColumn columnIsCalculatedField;
            private DataColumn columnFieldName;
            public ProjectScheduleFieldDataTable() {
                this.TableName = global::EncodedStrings.StringStore.Get(1612);
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            internal ProjectScheduleFieldDataTable(DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) { this.CaseSensitive = table.CaseSensitive; }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) { this.Locale = table.Locale; }
                if ((table.Namespace != table.DataSet.Namespace)) { this.Namespace = table.Namespace; }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            protected ProjectScheduleFieldDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context) {
                this.InitVars();
            }
            public DataColumn IDColumn { get { return this.columnID; } }
            public DataColumn ProjectScheduleDefinitionElementIDColumn { get { return this.columnProjectScheduleDefinitionElementID; } }
            public DataColumn ProjectFileSnapshotIDColumn { get { return this.columnProjectFileSnapshotID; } }
            public DataColumn StorageTypeIDColumn { get { return this.columnStorageTypeID; } }
            public DataColumn ParameterTypeIDColumn { get { return this.columnParameterTypeID; } }
            public DataColumn SpecTypeIdTypeIdColumn { get { return this.columnSpecTypeIdTypeId; } }
            public DataColumn SharedParameterGUIDColumn { get { return this.columnSharedParameterGUID; } }
            public DataColumn IsCalculatedFieldColumn { get { return this.columnIsCalculatedField; } }
            public DataColumn FieldNameColumn { get { return this.columnFieldName; } }
            public int Count { get { return this.Rows.Count; } }
            public ProjectScheduleFieldRow this[int index] { get { return ((ProjectScheduleFieldRow)(this.Rows[index])); } }
            public void AddProjectScheduleFieldRow(ProjectScheduleFieldRow row) { this.Rows.Add(row); }
            public ProjectScheduleFieldRow AddProjectScheduleFieldRow(int ID, int ProjectScheduleDefinitionElementID, global::System.Guid ProjectFileSnapshotID, int StorageTypeID, int ParameterTypeID, string SpecTypeIdTypeId, string SharedParameterGUID, bool IsCalculatedField, string FieldName) {
                ProjectScheduleFieldRow rowProjectScheduleFieldRow = ((ProjectScheduleFieldRow)(this.NewRow()));
                object[] columnValuesArray = new object[] { ID, ProjectScheduleDefinitionElementID, ProjectFileSnapshotID, StorageTypeID, ParameterTypeID, SpecTypeIdTypeId, SharedParameterGUID, IsCalculatedField, FieldName };
                rowProjectScheduleFieldRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowProjectScheduleFieldRow);
                return rowProjectScheduleFieldRow;
            }
            public ProjectScheduleFieldRow FindByIDProjectScheduleDefinitionElementIDProjectFileSnapshotID(int ID, int ProjectScheduleDefinitionElementID, global::System.Guid ProjectFileSnapshotID) {
                return ((ProjectScheduleFieldRow)(this.Rows.Find(new object[] { ID, ProjectScheduleDefinitionElementID, ProjectFileSnapshotID })));
            }
            public override DataTable Clone() {
                ProjectScheduleFieldDataTable cln = ((ProjectScheduleFieldDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            protected override DataTable CreateInstance() { return new ProjectScheduleFieldDataTable(); }
            internal void InitVars() {
                this.columnID = this.Columns["ID"];
                this.columnProjectScheduleDefinitionElementID = this.Columns["ProjectScheduleDefinitionElementID"];
                this.columnProjectFileSnapshotID = this.Columns["ProjectFileSnapshotID"];
                this.columnStorageTypeID = this.Columns["StorageTypeID"];
                this.columnParameterTypeID = this.Columns["ParameterTypeID"];
                this.columnSpecTypeIdTypeId = this.Columns["SpecTypeIdTypeId"];
                this.columnSharedParameterGUID = this.Columns["SharedParameterGUID"];
                this.columnIsCalculatedField = this.Columns["IsCalculatedField"];
                this.columnFieldName = this.Columns["FieldName"];
            }
            private void InitClass() {
                this.columnID = new DataColumn("ID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnID);
                this.columnProjectScheduleDefinitionElementID = new DataColumn("ProjectScheduleDefinitionElementID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnProjectScheduleDefinitionElementID);
                this.columnProjectFileSnapshotID = new DataColumn("ProjectFileSnapshotID", typeof(global::System.Guid), null, MappingType.Element);
                this.Columns.Add(this.columnProjectFileSnapshotID);
                this.columnStorageTypeID = new DataColumn("StorageTypeID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnStorageTypeID);
                this.columnParameterTypeID = new DataColumn("ParameterTypeID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnParameterTypeID);
                this.columnSpecTypeIdTypeId = new DataColumn("SpecTypeIdTypeId", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnSpecTypeIdTypeId);
                this.columnSharedParameterGUID = new DataColumn("SharedParameterGUID", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnSharedParameterGUID);
                this.columnIsCalculatedField = new DataColumn("IsCalculatedField", typeof(bool), null, MappingType.Element);
                this.Columns.Add(this.columnIsCalculatedField);
                this.columnFieldName = new DataColumn("FieldName", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnFieldName);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnID, this.columnProjectScheduleDefinitionElementID, this.columnProjectFileSnapshotID }, true));
                this.columnID.AllowDBNull = false;
                this.columnProjectScheduleDefinitionElementID.AllowDBNull = false;
                this.columnProjectFileSnapshotID.AllowDBNull = false;
            }
            public ProjectScheduleFieldRow NewProjectScheduleFieldRow() { return ((ProjectScheduleFieldRow)(this.NewRow())); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ProjectScheduleFieldRow(builder); }
            protected override global::System.Type GetRowType() { return typeof(ProjectScheduleFieldRow); }
            public void RemoveProjectScheduleFieldRow(ProjectScheduleFieldRow row) { this.Rows.Remove(row); }
        }
        public partial class ProjectScheduleFieldRow : DataRow {
            private ProjectScheduleFieldDataTable tableProjectScheduleField;
            internal ProjectScheduleFieldRow(DataRowBuilder rb) : base(rb) { this.tableProjectScheduleField = ((ProjectScheduleFieldDataTable)(this.Table)); }
            public int ID { get { return ColumnValue<int>(this, this.tableProjectScheduleField.IDColumn); } set { this[this.tableProjectScheduleField.IDColumn] = value; } }
            public bool IsIDNull() { return this.IsNull(this.tableProjectScheduleField.IDColumn); }
            public void SetIDNull() { this[this.tableProjectScheduleField.IDColumn] = global::System.Convert.DBNull; }
            public int ProjectScheduleDefinitionElementID { get { return ColumnValue<int>(this, this.tableProjectScheduleField.ProjectScheduleDefinitionElementIDColumn); } set { this[this.tableProjectScheduleField.ProjectScheduleDefinitionElementIDColumn] = value; } }
            public bool IsProjectScheduleDefinitionElementIDNull() { return this.IsNull(this.tableProjectScheduleField.ProjectScheduleDefinitionElementIDColumn); }
            public void SetProjectScheduleDefinitionElementIDNull() { this[this.tableProjectScheduleField.ProjectScheduleDefinitionElementIDColumn] = global::System.Convert.DBNull; }
            public global::System.Guid ProjectFileSnapshotID { get { return ColumnValue<global::System.Guid>(this, this.tableProjectScheduleField.ProjectFileSnapshotIDColumn); } set { this[this.tableProjectScheduleField.ProjectFileSnapshotIDColumn] = value; } }
            public bool IsProjectFileSnapshotIDNull() { return this.IsNull(this.tableProjectScheduleField.ProjectFileSnapshotIDColumn); }
            public void SetProjectFileSnapshotIDNull() { this[this.tableProjectScheduleField.ProjectFileSnapshotIDColumn] = global::System.Convert.DBNull; }
            public int StorageTypeID { get { return ColumnValue<int>(this, this.tableProjectScheduleField.StorageTypeIDColumn); } set { this[this.tableProjectScheduleField.StorageTypeIDColumn] = value; } }
            public bool IsStorageTypeIDNull() { return this.IsNull(this.tableProjectScheduleField.StorageTypeIDColumn); }
            public void SetStorageTypeIDNull() { this[this.tableProjectScheduleField.StorageTypeIDColumn] = global::System.Convert.DBNull; }
            public int ParameterTypeID { get { return ColumnValue<int>(this, this.tableProjectScheduleField.ParameterTypeIDColumn); } set { this[this.tableProjectScheduleField.ParameterTypeIDColumn] = value; } }
            public bool IsParameterTypeIDNull() { return this.IsNull(this.tableProjectScheduleField.ParameterTypeIDColumn); }
            public void SetParameterTypeIDNull() { this[this.tableProjectScheduleField.ParameterTypeIDColumn] = global::System.Convert.DBNull; }
            public string SpecTypeIdTypeId { get { return ColumnValue<string>(this, this.tableProjectScheduleField.SpecTypeIdTypeIdColumn); } set { this[this.tableProjectScheduleField.SpecTypeIdTypeIdColumn] = value; } }
            public bool IsSpecTypeIdTypeIdNull() { return this.IsNull(this.tableProjectScheduleField.SpecTypeIdTypeIdColumn); }
            public void SetSpecTypeIdTypeIdNull() { this[this.tableProjectScheduleField.SpecTypeIdTypeIdColumn] = global::System.Convert.DBNull; }
            public string SharedParameterGUID { get { return ColumnValue<string>(this, this.tableProjectScheduleField.SharedParameterGUIDColumn); } set { this[this.tableProjectScheduleField.SharedParameterGUIDColumn] = value; } }
            public bool IsSharedParameterGUIDNull() { return this.IsNull(this.tableProjectScheduleField.SharedParameterGUIDColumn); }
            public void SetSharedParameterGUIDNull() { this[this.tableProjectScheduleField.SharedParameterGUIDColumn] = global::System.Convert.DBNull; }
            public bool IsCalculatedField { get { return ColumnValue<bool>(this, this.tableProjectScheduleField.IsCalculatedFieldColumn); } set { this[this.tableProjectScheduleField.IsCalculatedFieldColumn] = value; } }
            public bool IsIsCalculatedFieldNull() { return this.IsNull(this.tableProjectScheduleField.IsCalculatedFieldColumn); }
            public void SetIsCalculatedFieldNull() { this[this.tableProjectScheduleField.IsCalculatedFieldColumn] = global::System.Convert.DBNull; }
            public string FieldName { get { return ColumnValue<string>(this, this.tableProjectScheduleField.FieldNameColumn); } set { this[this.tableProjectScheduleField.FieldNameColumn] = value; } }
            public bool IsFieldNameNull() { return this.IsNull(this.tableProjectScheduleField.FieldNameColumn); }
            public void SetFieldNameNull() { this[this.tableProjectScheduleField.FieldNameColumn] = global::System.Convert.DBNull; }
            public StorageTypeRow StorageTypeRow {
                get { return ((StorageTypeRow)(this.GetParentRow(this.Table.ParentRelations["FK_ProjectScheduleField_StorageType"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_ProjectScheduleField_StorageType"]); }
            }
            public ParameterTypeRow ParameterTypeRow {
                get { return ((ParameterTypeRow)(this.GetParentRow(this.Table.ParentRelations["FK_ProjectScheduleField_ParameterType"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_ProjectScheduleField_ParameterType"]); }
            }
            public ProjectScheduleDefinitionRow ProjectScheduleDefinitionRow {
                get { return ((ProjectScheduleDefinitionRow)(this.GetParentRow(this.Table.ParentRelations["FK_ProjectScheduleField_ProjectScheduleDefinitionElementSnapshot"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_ProjectScheduleField_ProjectScheduleDefinitionElementSnapshot"]); }
            }
            public SpecTypeIdRow SpecTypeIdRow {
                get { return ((SpecTypeIdRow)(this.GetParentRow(this.Table.ParentRelations["FK_ProjectScheduleField_SpecType"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_ProjectScheduleField_SpecType"]); }
            }
            public ProjectKeyScheduleFieldValueRow[] GetProjectKeyScheduleFieldValueRows() {
                if ((this.Table.ChildRelations["FK_ProjectKeyScheduleFieldValue_ProjectScheduleField"] == null)) { return new ProjectKeyScheduleFieldValueRow[0]; }
                return ((ProjectKeyScheduleFieldValueRow[])(this.GetChildRows(this.Table.ChildRelations["FK_ProjectKeyScheduleFieldValue_ProjectScheduleField"])));
            }
        }
        public class ProjectScheduleFieldRowChangeEvent : global::System.EventArgs {
            private ProjectScheduleFieldRow eventRow;
            private DataRowAction eventAction;
            public ProjectScheduleFieldRowChangeEvent(ProjectScheduleFieldRow row, DataRowAction action) { this.eventRow = row; this.eventAction = action; }
            public ProjectScheduleFieldRow Row { get { return this.eventRow; } }
            public DataRowAction Action { get { return this.eventAction; } }
        }
        public partial class ProjectScheduleFilterDataTable : global::System.Data.TypedTableBase<ProjectScheduleFilterRow> {
            private DataColumn columnProjectScheduleDefinitionElementID;
            private DataColumn columnProjectFileSnapshotID;
            public ProjectScheduleFilterDataTable() {
                this.TableName = global::EncodedStrings.StringStore.Get(1656);
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            internal ProjectScheduleFilterDataTable(DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) { this.CaseSensitive = table.CaseSensitive; }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) { this.Locale = table.Locale; }
                if ((table.Namespace != table.DataSet.Namespace)) { this.Namespace = table.Namespace; }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            protected ProjectScheduleFilterDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context) {
                this.InitVars();
            }
            public DataColumn ProjectScheduleDefinitionElementIDColumn { get { return this.columnProjectScheduleDefinitionElementID; } }
            public DataColumn ProjectFileSnapshotIDColumn { get { return this.columnProjectFileSnapshotID; } }
            public int Count { get { return this.Rows.Count; } }
            public ProjectScheduleFilterRow this[int index] { get { return ((ProjectScheduleFilterRow)(this.Rows[index])); } }
            public void AddProjectScheduleFilterRow(ProjectScheduleFilterRow row) { this.Rows.Add(row); }
            public ProjectScheduleFilterRow AddProjectScheduleFilterRow(int ProjectScheduleDefinitionElementID, global::System.Guid ProjectFileSnapshotID) {
                ProjectScheduleFilterRow rowProjectScheduleFilterRow = ((ProjectScheduleFilterRow)(this.NewRow()));
                object[] columnValuesArray = new object[] { ProjectScheduleDefinitionElementID, ProjectFileSnapshotID };
                rowProjectScheduleFilterRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowProjectScheduleFilterRow);
                return rowProjectScheduleFilterRow;
            }
            public override DataTable Clone() {
                ProjectScheduleFilterDataTable cln = ((ProjectScheduleFilterDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            protected override DataTable CreateInstance() { return new ProjectScheduleFilterDataTable(); }
            internal void InitVars() {
                this.columnProjectScheduleDefinitionElementID = this.Columns["ProjectScheduleDefinitionElementID"];
                this.columnProjectFileSnapshotID = this.Columns["ProjectFileSnapshotID"];
            }
            private void InitClass() {
                this.columnProjectScheduleDefinitionElementID = new DataColumn("ProjectScheduleDefinitionElementID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnProjectScheduleDefinitionElementID);
                this.columnProjectFileSnapshotID = new DataColumn("ProjectFileSnapshotID", typeof(global::System.Guid), null, MappingType.Element);
                this.Columns.Add(this.columnProjectFileSnapshotID);
            }
            public ProjectScheduleFilterRow NewProjectScheduleFilterRow() { return ((ProjectScheduleFilterRow)(this.NewRow())); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ProjectScheduleFilterRow(builder); }
            protected override global::System.Type GetRowType() { return typeof(ProjectScheduleFilterRow); }
            public void RemoveProjectScheduleFilterRow(ProjectScheduleFilterRow row) { this.Rows.Remove(row); }
        }
        public partial class ProjectScheduleFilterRow : DataRow {
            private ProjectScheduleFilterDataTable tableProjectScheduleFilter;
            internal ProjectScheduleFilterRow(DataRowBuilder rb) : base(rb) { this.tableProjectScheduleFilter = ((ProjectScheduleFilterDataTable)(this.Table)); }
            public int ProjectScheduleDefinitionElementID { get { return ColumnValue<int>(this, this.tableProjectScheduleFilter.ProjectScheduleDefinitionElementIDColumn); } set { this[this.tableProjectScheduleFilter.ProjectScheduleDefinitionElementIDColumn] = value; } }
            public bool IsProjectScheduleDefinitionElementIDNull() { return this.IsNull(this.tableProjectScheduleFilter.ProjectScheduleDefinitionElementIDColumn); }
            public void SetProjectScheduleDefinitionElementIDNull() { this[this.tableProjectScheduleFilter.ProjectScheduleDefinitionElementIDColumn] = global::System.Convert.DBNull; }
            public global::System.Guid ProjectFileSnapshotID { get { return ColumnValue<global::System.Guid>(this, this.tableProjectScheduleFilter.ProjectFileSnapshotIDColumn); } set { this[this.tableProjectScheduleFilter.ProjectFileSnapshotIDColumn] = value; } }
            public bool IsProjectFileSnapshotIDNull() { return this.IsNull(this.tableProjectScheduleFilter.ProjectFileSnapshotIDColumn); }
            public void SetProjectFileSnapshotIDNull() { this[this.tableProjectScheduleFilter.ProjectFileSnapshotIDColumn] = global::System.Convert.DBNull; }
            public ProjectScheduleDefinitionRow ProjectScheduleDefinitionRow {
                get { return ((ProjectScheduleDefinitionRow)(this.GetParentRow(this.Table.ParentRelations["FK_ProjectScheduleFilter_ProjectScheduleDefinitionElementSnapshot"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_ProjectScheduleFilter_ProjectScheduleDefinitionElementSnapshot"]); }
            }
        }
        public class ProjectScheduleFilterRowChangeEvent : global::System.EventArgs {
            private ProjectScheduleFilterRow eventRow;
            private DataRowAction eventAction;
            public ProjectScheduleFilterRowChangeEvent(ProjectScheduleFilterRow row, DataRowAction action) { this.eventRow = row; this.eventAction = action; }
            public ProjectScheduleFilterRow Row { get { return this.eventRow; } }
            public DataRowAction Action { get { return this.eventAction; } }
        }
        public partial class ProjectScheduleGroupDataTable : global::System.Data.TypedTableBase<ProjectScheduleGroupRow> {
            private DataColumn columnProjectScheduleDefinitionElementID;
            private DataColumn columnProjectFileSnapshotID;
            public ProjectScheduleGroupDataTable() {
                this.TableName = global::EncodedStrings.StringStore.Get(1702);
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            internal ProjectScheduleGroupDataTable(DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) { this.CaseSensitive = table.CaseSensitive; }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) { this.Locale = table.Locale; }
                if ((table.Namespace != table.DataSet.Namespace)) { this.Namespace = table.Namespace; }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            protected ProjectScheduleGroupDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context) {
                this.InitVars();
            }
            public DataColumn ProjectScheduleDefinitionElementIDColumn { get { return this.columnProjectScheduleDefinitionElementID; } }
            public DataColumn ProjectFileSnapshotIDColumn { get { return this.columnProjectFileSnapshotID; } }
            public int Count { get { return this.Rows.Count; } }
            public ProjectScheduleGroupRow this[int index] { get { return ((ProjectScheduleGroupRow)(this.Rows[index])); } }
            public void AddProjectScheduleGroupRow(ProjectScheduleGroupRow row) { this.Rows.Add(row); }
            public ProjectScheduleGroupRow AddProjectScheduleGroupRow(int ProjectScheduleDefinitionElementID, global::System.Guid ProjectFileSnapshotID) {
                ProjectScheduleGroupRow rowProjectScheduleGroupRow = ((ProjectScheduleGroupRow)(this.NewRow()));
                object[] columnValuesArray = new object[] { ProjectScheduleDefinitionElementID, ProjectFileSnapshotID };
                rowProjectScheduleGroupRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowProjectScheduleGroupRow);
                return rowProjectScheduleGroupRow;
            }
            public override DataTable Clone() {
                ProjectScheduleGroupDataTable cln = ((ProjectScheduleGroupDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            protected override DataTable CreateInstance() { return new ProjectScheduleGroupDataTable(); }
            internal void InitVars() {
                this.columnProjectScheduleDefinitionElementID = this.Columns["ProjectScheduleDefinitionElementID"];
                this.columnProjectFileSnapshotID = this.Columns["ProjectFileSnapshotID"];
            }
            private void InitClass() {
                this.columnProjectScheduleDefinitionElementID = new DataColumn("ProjectScheduleDefinitionElementID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnProjectScheduleDefinitionElementID);
                this.columnProjectFileSnapshotID = new DataColumn("ProjectFileSnapshotID", typeof(global::System.Guid), null, MappingType.Element);
                this.Columns.Add(this.columnProjectFileSnapshotID);
            }
            public ProjectScheduleGroupRow NewProjectScheduleGroupRow() { return ((ProjectScheduleGroupRow)(this.NewRow())); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ProjectScheduleGroupRow(builder); }
            protected override global::System.Type GetRowType() { return typeof(ProjectScheduleGroupRow); }
            public void RemoveProjectScheduleGroupRow(ProjectScheduleGroupRow row) { this.Rows.Remove(row); }
        }
        public partial class ProjectScheduleGroupRow : DataRow {
            private ProjectScheduleGroupDataTable tableProjectScheduleGroup;
            internal ProjectScheduleGroupRow(DataRowBuilder rb) : base(rb) { this.tableProjectScheduleGroup = ((ProjectScheduleGroupDataTable)(this.Table)); }
            public int ProjectScheduleDefinitionElementID { get { return ColumnValue<int>(this, this.tableProjectScheduleGroup.ProjectScheduleDefinitionElementIDColumn); } set { this[this.tableProjectScheduleGroup.ProjectScheduleDefinitionElementIDColumn] = value; } }
            public bool IsProjectScheduleDefinitionElementIDNull() { return this.IsNull(this.tableProjectScheduleGroup.ProjectScheduleDefinitionElementIDColumn); }
            public void SetProjectScheduleDefinitionElementIDNull() { this[this.tableProjectScheduleGroup.ProjectScheduleDefinitionElementIDColumn] = global::System.Convert.DBNull; }
            public global::System.Guid ProjectFileSnapshotID { get { return ColumnValue<global::System.Guid>(this, this.tableProjectScheduleGroup.ProjectFileSnapshotIDColumn); } set { this[this.tableProjectScheduleGroup.ProjectFileSnapshotIDColumn] = value; } }
            public bool IsProjectFileSnapshotIDNull() { return this.IsNull(this.tableProjectScheduleGroup.ProjectFileSnapshotIDColumn); }
            public void SetProjectFileSnapshotIDNull() { this[this.tableProjectScheduleGroup.ProjectFileSnapshotIDColumn] = global::System.Convert.DBNull; }
            public ProjectScheduleDefinitionRow ProjectScheduleDefinitionRow {
                get { return ((ProjectScheduleDefinitionRow)(this.GetParentRow(this.Table.ParentRelations["FK_ProjectScheduleGroup_ProjectScheduleDefinitionElementSnapshot"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_ProjectScheduleGroup_ProjectScheduleDefinitionElementSnapshot"]); }
            }
        }
        public class ProjectScheduleGroupRowChangeEvent : global::System.EventArgs {
            private ProjectScheduleGroupRow eventRow;
            private DataRowAction eventAction;
            public ProjectScheduleGroupRowChangeEvent(ProjectScheduleGroupRow row, DataRowAction action) { this.eventRow = row; this.eventAction = action; }
            public ProjectScheduleGroupRow Row { get { return this.eventRow; } }
            public DataRowAction Action { get { return this.eventAction; } }
        }
        public partial class ProjectSubCategoryDataTable : global::System.Data.TypedTableBase<ProjectSubCategoryRow> {
            private DataColumn columnProjectFileSnapshotID;
            private DataColumn columnCategoryID;
            private DataColumn columnElementID;
            public ProjectSubCategoryDataTable() {
                this.TableName = global::EncodedStrings.StringStore.Get(1746);
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            internal ProjectSubCategoryDataTable(DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) { this.CaseSensitive = table.CaseSensitive; }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) { this.Locale = table.Locale; }
                if ((table.Namespace != table.DataSet.Namespace)) { this.Namespace = table.Namespace; }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            protected ProjectSubCategoryDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context) {
                this.InitVars();
            }
            public DataColumn ProjectFileSnapshotIDColumn { get { return this.columnProjectFileSnapshotID; } }
            public DataColumn CategoryIDColumn { get { return this.columnCategoryID; } }
            public DataColumn ElementIDColumn { get { return this.columnElementID; } }
            public int Count { get { return this.Rows.Count; } }
            public ProjectSubCategoryRow this[int index] { get { return ((ProjectSubCategoryRow)(this.Rows[index])); } }
            public void AddProjectSubCategoryRow(ProjectSubCategoryRow row) { this.Rows.Add(row); }
            public ProjectSubCategoryRow AddProjectSubCategoryRow(global::System.Guid ProjectFileSnapshotID, int CategoryID, int ElementID) {
                ProjectSubCategoryRow rowProjectSubCategoryRow = ((ProjectSubCategoryRow)(this.NewRow()));
                object[] columnValuesArray = new object[] { ProjectFileSnapshotID, CategoryID, ElementID };
                rowProjectSubCategoryRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowProjectSubCategoryRow);
                return rowProjectSubCategoryRow;
            }
            public ProjectSubCategoryRow FindByElementIDProjectFileSnapshotID(int ElementID, global::System.Guid ProjectFileSnapshotID) {
                return ((ProjectSubCategoryRow)(this.Rows.Find(new object[] { ElementID, ProjectFileSnapshotID })));
            }
            public override DataTable Clone() {
                ProjectSubCategoryDataTable cln = ((ProjectSubCategoryDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            protected override DataTable CreateInstance() { return new ProjectSubCategoryDataTable(); }
            internal void InitVars() {
                this.columnProjectFileSnapshotID = this.Columns["ProjectFileSnapshotID"];
                this.columnCategoryID = this.Columns["CategoryID"];
                this.columnElementID = this.Columns["ElementID"];
            }
            private void InitClass() {
                this.columnProjectFileSnapshotID = new DataColumn("ProjectFileSnapshotID", typeof(global::System.Guid), null, MappingType.Element);
                this.Columns.Add(this.columnProjectFileSnapshotID);
                this.columnCategoryID = new DataColumn("CategoryID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnCategoryID);
                this.columnElementID = new DataColumn("ElementID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnElementID);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnElementID, this.columnProjectFileSnapshotID }, true));
                this.columnElementID.AllowDBNull = false;
                this.columnProjectFileSnapshotID.AllowDBNull = false;
            }
            public ProjectSubCategoryRow NewProjectSubCategoryRow() { return ((ProjectSubCategoryRow)(this.NewRow())); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ProjectSubCategoryRow(builder); }
            protected override global::System.Type GetRowType() { return typeof(ProjectSubCategoryRow); }
            public void RemoveProjectSubCategoryRow(ProjectSubCategoryRow row) { this.Rows.Remove(row); }
        }
        public partial class ProjectSubCategoryRow : DataRow {
            private ProjectSubCategoryDataTable tableProjectSubCategory;
            internal ProjectSubCategoryRow(DataRowBuilder rb) : base(rb) { this.tableProjectSubCategory = ((ProjectSubCategoryDataTable)(this.Table)); }
            public global::System.Guid ProjectFileSnapshotID { get { return ColumnValue<global::System.Guid>(this, this.tableProjectSubCategory.ProjectFileSnapshotIDColumn); } set { this[this.tableProjectSubCategory.ProjectFileSnapshotIDColumn] = value; } }
            public bool IsProjectFileSnapshotIDNull() { return this.IsNull(this.tableProjectSubCategory.ProjectFileSnapshotIDColumn); }
            public void SetProjectFileSnapshotIDNull() { this[this.tableProjectSubCategory.ProjectFileSnapshotIDColumn] = global::System.Convert.DBNull; }
            public int CategoryID { get { return ColumnValue<int>(this, this.tableProjectSubCategory.CategoryIDColumn); } set { this[this.tableProjectSubCategory.CategoryIDColumn] = value; } }
            public bool IsCategoryIDNull() { return this.IsNull(this.tableProjectSubCategory.CategoryIDColumn); }
            public void SetCategoryIDNull() { this[this.tableProjectSubCategory.CategoryIDColumn] = global::System.Convert.DBNull; }
            public int ElementID { get { return ColumnValue<int>(this, this.tableProjectSubCategory.ElementIDColumn); } set { this[this.tableProjectSubCategory.ElementIDColumn] = value; } }
            public bool IsElementIDNull() { return this.IsNull(this.tableProjectSubCategory.ElementIDColumn); }
            public void SetElementIDNull() { this[this.tableProjectSubCategory.ElementIDColumn] = global::System.Convert.DBNull; }
            public ProjectFileSnapshotRow ProjectFileSnapshotRow {
                get { return ((ProjectFileSnapshotRow)(this.GetParentRow(this.Table.ParentRelations["FK_ProjectSubCategory_ProjectFileSnapshot"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_ProjectSubCategory_ProjectFileSnapshot"]); }
            }
            public CategoryRow CategoryRow {
                get { return ((CategoryRow)(this.GetParentRow(this.Table.ParentRelations["FK_ProjectSubCategory_ParameterValueCategory"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_ProjectSubCategory_ParameterValueCategory"]); }
            }
            public ProjectLineStyleRow[] GetProjectLineStyleRows() {
                if ((this.Table.ChildRelations["FK_ProjectLineStyle_ProjectSubCategory"] == null)) { return new ProjectLineStyleRow[0]; }
                return ((ProjectLineStyleRow[])(this.GetChildRows(this.Table.ChildRelations["FK_ProjectLineStyle_ProjectSubCategory"])));
            }
        }
        public class ProjectSubCategoryRowChangeEvent : global::System.EventArgs {
            private ProjectSubCategoryRow eventRow;
            private DataRowAction eventAction;
            public ProjectSubCategoryRowChangeEvent(ProjectSubCategoryRow row, DataRowAction action) { this.eventRow = row; this.eventAction = action; }
            public ProjectSubCategoryRow Row { get { return this.eventRow; } }
            public DataRowAction Action { get { return this.eventAction; } }
        }
        public partial class StorageTypeDataTable : global::System.Data.TypedTableBase<StorageTypeRow> {
            private DataColumn columnID;
            public StorageTypeDataTable() {
                this.TableName = global::EncodedStrings.StringStore.Get(1786);
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            internal StorageTypeDataTable(DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) { this.CaseSensitive = table.CaseSensitive; }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) { this.Locale = table.Locale; }
                if ((table.Namespace != table.DataSet.Namespace)) { this.Namespace = table.Namespace; }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            protected StorageTypeDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context) {
                this.InitVars();
            }
            public DataColumn IDColumn { get { return this.columnID; } }
            public int Count { get { return this.Rows.Count; } }
            public StorageTypeRow this[int index] { get { return ((StorageTypeRow)(this.Rows[index])); } }
            public void AddStorageTypeRow(StorageTypeRow row) { this.Rows.Add(row); }
            public StorageTypeRow AddStorageTypeRow(int ID) {
                StorageTypeRow rowStorageTypeRow = ((StorageTypeRow)(this.NewRow()));
                object[] columnValuesArray = new object[] { ID };
                rowStorageTypeRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowStorageTypeRow);
                return rowStorageTypeRow;
            }
            public StorageTypeRow FindByID(int ID) {
                return ((StorageTypeRow)(this.Rows.Find(new object[] { ID })));
            }
            public override DataTable Clone() {
                StorageTypeDataTable cln = ((StorageTypeDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            protected override DataTable CreateInstance() { return new StorageTypeDataTable(); }
            internal void InitVars() {
                this.columnID = this.Columns["ID"];
            }
            private void InitClass() {
                this.columnID = new DataColumn("ID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnID);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnID }, true));
                this.columnID.AllowDBNull = false;
            }
            public StorageTypeRow NewStorageTypeRow() { return ((StorageTypeRow)(this.NewRow())); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new StorageTypeRow(builder); }
            protected override global::System.Type GetRowType() { return typeof(StorageTypeRow); }
            public void RemoveStorageTypeRow(StorageTypeRow row) { this.Rows.Remove(row); }
        }
        public partial class StorageTypeRow : DataRow {
            private StorageTypeDataTable tableStorageType;
            internal StorageTypeRow(DataRowBuilder rb) : base(rb) { this.tableStorageType = ((StorageTypeDataTable)(this.Table)); }
            public int ID { get { return ColumnValue<int>(this, this.tableStorageType.IDColumn); } set { this[this.tableStorageType.IDColumn] = value; } }
            public bool IsIDNull() { return this.IsNull(this.tableStorageType.IDColumn); }
            public void SetIDNull() { this[this.tableStorageType.IDColumn] = global::System.Convert.DBNull; }
            public ProjectFamilyParameterDefinitionRow[] GetProjectFamilyParameterDefinitionRows() {
                if ((this.Table.ChildRelations["FK_ProjectFamilyParameterDefinition_ParameterValueStorageType"] == null)) { return new ProjectFamilyParameterDefinitionRow[0]; }
                return ((ProjectFamilyParameterDefinitionRow[])(this.GetChildRows(this.Table.ChildRelations["FK_ProjectFamilyParameterDefinition_ParameterValueStorageType"])));
            }
            public ProjectGroupParameterDefinitionRow[] GetProjectGroupParameterDefinitionRows() {
                if ((this.Table.ChildRelations["FK_ProjectGroupParameterDefinition_StorageType"] == null)) { return new ProjectGroupParameterDefinitionRow[0]; }
                return ((ProjectGroupParameterDefinitionRow[])(this.GetChildRows(this.Table.ChildRelations["FK_ProjectGroupParameterDefinition_StorageType"])));
            }
            public ProjectInfoParameterRow[] GetProjectInfoParameterRows() {
                if ((this.Table.ChildRelations["FK_ProjectInfoParameter_ParameterValueStorageType"] == null)) { return new ProjectInfoParameterRow[0]; }
                return ((ProjectInfoParameterRow[])(this.GetChildRows(this.Table.ChildRelations["FK_ProjectInfoParameter_ParameterValueStorageType"])));
            }
            public ProjectScheduleFieldRow[] GetProjectScheduleFieldRows() {
                if ((this.Table.ChildRelations["FK_ProjectScheduleField_StorageType"] == null)) { return new ProjectScheduleFieldRow[0]; }
                return ((ProjectScheduleFieldRow[])(this.GetChildRows(this.Table.ChildRelations["FK_ProjectScheduleField_StorageType"])));
            }
        }
        public class StorageTypeRowChangeEvent : global::System.EventArgs {
            private StorageTypeRow eventRow;
            private DataRowAction eventAction;
            public StorageTypeRowChangeEvent(StorageTypeRow row, DataRowAction action) { this.eventRow = row; this.eventAction = action; }
            public StorageTypeRow Row { get { return this.eventRow; } }
            public DataRowAction Action { get { return this.eventAction; } }
        }
        public partial class CustomerDataTable : global::System.Data.TypedTableBase<CustomerRow> {
            private DataColumn columnContactEmail;
            public CustomerDataTable() {
                this.TableName = global::EncodedStrings.StringStore.Get(1812);
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            internal CustomerDataTable(DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) { this.CaseSensitive = table.CaseSensitive; }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) { this.Locale = table.Locale; }
                if ((table.Namespace != table.DataSet.Namespace)) { this.Namespace = table.Namespace; }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            protected CustomerDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context) {
                this.InitVars();
            }
            public DataColumn ContactEmailColumn { get { return this.columnContactEmail; } }
            public int Count { get { return this.Rows.Count; } }
            public CustomerRow this[int index] { get { return ((CustomerRow)(this.Rows[index])); } }
            public void AddCustomerRow(CustomerRow row) { this.Rows.Add(row); }
            public CustomerRow AddCustomerRow(string ContactEmail) {
                CustomerRow rowCustomerRow = ((CustomerRow)(this.NewRow()));
                object[] columnValuesArray = new object[] { ContactEmail };
                rowCustomerRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowCustomerRow);
                return rowCustomerRow;
            }
            public override DataTable Clone() {
                CustomerDataTable cln = ((CustomerDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            protected override DataTable CreateInstance() { return new CustomerDataTable(); }
            internal void InitVars() {
                this.columnContactEmail = this.Columns["ContactEmail"];
            }
            private void InitClass() {
                this.columnContactEmail = new DataColumn("ContactEmail", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnContactEmail);
            }
            public CustomerRow NewCustomerRow() { return ((CustomerRow)(this.NewRow())); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new CustomerRow(builder); }
            protected override global::System.Type GetRowType() { return typeof(CustomerRow); }
            public void RemoveCustomerRow(CustomerRow row) { this.Rows.Remove(row); }
        }
        public partial class CustomerRow : DataRow {
            private CustomerDataTable tableCustomer;
            internal CustomerRow(DataRowBuilder rb) : base(rb) { this.tableCustomer = ((CustomerDataTable)(this.Table)); }
            public bool IsContactEmailNull() { return this.IsNull(this.tableCustomer.ContactEmailColumn); }
            public void SetContactEmailNull() { this[this.tableCustomer.ContactEmailColumn] = global::System.Convert.DBNull; }
        }
        public class CustomerRowChangeEvent : global::System.EventArgs {
            private CustomerRow eventRow;
            private DataRowAction eventAction;
            public CustomerRowChangeEvent(CustomerRow row, DataRowAction action) { this.eventRow = row; this.eventAction = action; }
            public CustomerRow Row { get { return this.eventRow; } }
            public DataRowAction Action { get { return this.eventAction; } }
        }
        public partial class SchemaDataDataTable : global::System.Data.TypedTableBase<SchemaDataRow> {
            private DataColumn columnCurrentSchemaVersion;
            private DataColumn columnDatabaseType;
            public SchemaDataDataTable() {
                this.TableName = global::EncodedStrings.StringStore.Get(1832);
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            internal SchemaDataDataTable(DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) { this.CaseSensitive = table.CaseSensitive; }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) { this.Locale = table.Locale; }
                if ((table.Namespace != table.DataSet.Namespace)) { this.Namespace = table.Namespace; }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            protected SchemaDataDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context) {
                this.InitVars();
            }
            public DataColumn CurrentSchemaVersionColumn { get { return this.columnCurrentSchemaVersion; } }
            public DataColumn DatabaseTypeColumn { get { return this.columnDatabaseType; } }
            public int Count { get { return this.Rows.Count; } }
            public SchemaDataRow this[int index] { get { return ((SchemaDataRow)(this.Rows[index])); } }
            public void AddSchemaDataRow(SchemaDataRow row) { this.Rows.Add(row); }
            public SchemaDataRow AddSchemaDataRow(decimal CurrentSchemaVersion, int DatabaseType) {
                SchemaDataRow rowSchemaDataRow = ((SchemaDataRow)(this.NewRow()));
                object[] columnValuesArray = new object[] { CurrentSchemaVersion, DatabaseType };
                rowSchemaDataRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowSchemaDataRow);
                return rowSchemaDataRow;
            }
            public override DataTable Clone() {
                SchemaDataDataTable cln = ((SchemaDataDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            protected override DataTable CreateInstance() { return new SchemaDataDataTable(); }
            internal void InitVars() {
                this.columnCurrentSchemaVersion = this.Columns["CurrentSchemaVersion"];
                this.columnDatabaseType = this.Columns["DatabaseType"];
            }
            private void InitClass() {
                this.columnCurrentSchemaVersion = new DataColumn("CurrentSchemaVersion", typeof(decimal), null, MappingType.Element);
                this.Columns.Add(this.columnCurrentSchemaVersion);
                this.columnDatabaseType = new DataColumn("DatabaseType", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnDatabaseType);
            }
            public SchemaDataRow NewSchemaDataRow() { return ((SchemaDataRow)(this.NewRow())); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new SchemaDataRow(builder); }
            protected override global::System.Type GetRowType() { return typeof(SchemaDataRow); }
            public void RemoveSchemaDataRow(SchemaDataRow row) { this.Rows.Remove(row); }
        }
        public partial class SchemaDataRow : DataRow {
            public bool IsCurrentSchemaVersionNull() { return this.IsNull(this.tableSchemaData.CurrentSchemaVersionColumn); }
            public void SetCurrentSchemaVersionNull() { this[this.tableSchemaData.CurrentSchemaVersionColumn] = global::System.Convert.DBNull; }
            public bool IsDatabaseTypeNull() { return this.IsNull(this.tableSchemaData.DatabaseTypeColumn); }
            public void SetDatabaseTypeNull() { this[this.tableSchemaData.DatabaseTypeColumn] = global::System.Convert.DBNull; }
        }
        public class SchemaDataRowChangeEvent : global::System.EventArgs {
            private SchemaDataRow eventRow;
            private DataRowAction eventAction;
            public SchemaDataRowChangeEvent(SchemaDataRow row, DataRowAction action) { this.eventRow = row; this.eventAction = action; }
            public SchemaDataRow Row { get { return this.eventRow; } }
            public DataRowAction Action { get { return this.eventAction; } }
        }
        public partial class UnitTypeDataTable : global::System.Data.TypedTableBase<UnitTypeRow> {
            private DataColumn columnID;
            private DataColumn columnEnumName;
            private DataColumn columnDisplayName;
            private DataColumn columnParameterTypeID;
            private DataColumn columnTypeCatalogString;
            private DataColumn columnSpecTypeId;
            public UnitTypeDataTable() {
                this.TableName = global::EncodedStrings.StringStore.Get(1856);
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            internal UnitTypeDataTable(DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) { this.CaseSensitive = table.CaseSensitive; }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) { this.Locale = table.Locale; }
                if ((table.Namespace != table.DataSet.Namespace)) { this.Namespace = table.Namespace; }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            protected UnitTypeDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context) {
                this.InitVars();
            }
            public DataColumn IDColumn { get { return this.columnID; } }
            public DataColumn EnumNameColumn { get { return this.columnEnumName; } }
            public DataColumn DisplayNameColumn { get { return this.columnDisplayName; } }
            public DataColumn ParameterTypeIDColumn { get { return this.columnParameterTypeID; } }
            public DataColumn TypeCatalogStringColumn { get { return this.columnTypeCatalogString; } }
            public DataColumn SpecTypeIdColumn { get { return this.columnSpecTypeId; } }
            public int Count { get { return this.Rows.Count; } }
            public UnitTypeRow this[int index] { get { return ((UnitTypeRow)(this.Rows[index])); } }
            public void AddUnitTypeRow(UnitTypeRow row) { this.Rows.Add(row); }
            public UnitTypeRow AddUnitTypeRow(int ID, string EnumName, string DisplayName, int ParameterTypeID, string TypeCatalogString, string SpecTypeId) {
                UnitTypeRow rowUnitTypeRow = ((UnitTypeRow)(this.NewRow()));
                object[] columnValuesArray = new object[] { ID, EnumName, DisplayName, ParameterTypeID, TypeCatalogString, SpecTypeId };
                rowUnitTypeRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowUnitTypeRow);
                return rowUnitTypeRow;
            }
            public UnitTypeRow FindByID(int ID) {
                return ((UnitTypeRow)(this.Rows.Find(new object[] { ID })));
            }
            public override DataTable Clone() {
                UnitTypeDataTable cln = ((UnitTypeDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            protected override DataTable CreateInstance() { return new UnitTypeDataTable(); }
            internal void InitVars() {
                this.columnID = this.Columns["ID"];
                this.columnEnumName = this.Columns["EnumName"];
                this.columnDisplayName = this.Columns["DisplayName"];
                this.columnParameterTypeID = this.Columns["ParameterTypeID"];
                this.columnTypeCatalogString = this.Columns["TypeCatalogString"];
                this.columnSpecTypeId = this.Columns["SpecTypeId"];
            }
            private void InitClass() {
                this.columnID = new DataColumn("ID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnID);
                this.columnEnumName = new DataColumn("EnumName", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnEnumName);
                this.columnDisplayName = new DataColumn("DisplayName", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnDisplayName);
                this.columnParameterTypeID = new DataColumn("ParameterTypeID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnParameterTypeID);
                this.columnTypeCatalogString = new DataColumn("TypeCatalogString", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnTypeCatalogString);
                this.columnSpecTypeId = new DataColumn("SpecTypeId", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnSpecTypeId);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnID }, true));
                this.columnID.AllowDBNull = false;
            }
            public UnitTypeRow NewUnitTypeRow() { return ((UnitTypeRow)(this.NewRow())); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new UnitTypeRow(builder); }
            protected override global::System.Type GetRowType() { return typeof(UnitTypeRow); }
            public void RemoveUnitTypeRow(UnitTypeRow row) { this.Rows.Remove(row); }
        }
        public partial class UnitTypeRow : DataRow {
            public bool IsIDNull() { return this.IsNull(this.tableUnitType.IDColumn); }
            public void SetIDNull() { this[this.tableUnitType.IDColumn] = global::System.Convert.DBNull; }
            public bool IsEnumNameNull() { return this.IsNull(this.tableUnitType.EnumNameColumn); }
            public void SetEnumNameNull() { this[this.tableUnitType.EnumNameColumn] = global::System.Convert.DBNull; }
            public bool IsDisplayNameNull() { return this.IsNull(this.tableUnitType.DisplayNameColumn); }
            public void SetDisplayNameNull() { this[this.tableUnitType.DisplayNameColumn] = global::System.Convert.DBNull; }
        }
        public class UnitTypeRowChangeEvent : global::System.EventArgs {
            private UnitTypeRow eventRow;
            private DataRowAction eventAction;
            public UnitTypeRowChangeEvent(UnitTypeRow row, DataRowAction action) { this.eventRow = row; this.eventAction = action; }
            public UnitTypeRow Row { get { return this.eventRow; } }
            public DataRowAction Action { get { return this.eventAction; } }
        }
        public partial class UnitTypeDisplayUnitTypeDataTable : global::System.Data.TypedTableBase<UnitTypeDisplayUnitTypeRow> {
            private DataColumn columnUnitTypeID;
            private DataColumn columnDisplayUnitTypeID;
            public UnitTypeDisplayUnitTypeDataTable() {
                this.TableName = global::EncodedStrings.StringStore.Get(1876);
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            internal UnitTypeDisplayUnitTypeDataTable(DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) { this.CaseSensitive = table.CaseSensitive; }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) { this.Locale = table.Locale; }
                if ((table.Namespace != table.DataSet.Namespace)) { this.Namespace = table.Namespace; }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            protected UnitTypeDisplayUnitTypeDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context) {
                this.InitVars();
            }
            public DataColumn UnitTypeIDColumn { get { return this.columnUnitTypeID; } }
            public DataColumn DisplayUnitTypeIDColumn { get { return this.columnDisplayUnitTypeID; } }
            public int Count { get { return this.Rows.Count; } }
            public UnitTypeDisplayUnitTypeRow this[int index] { get { return ((UnitTypeDisplayUnitTypeRow)(this.Rows[index])); } }
            public void AddUnitTypeDisplayUnitTypeRow(UnitTypeDisplayUnitTypeRow row) { this.Rows.Add(row); }
            public UnitTypeDisplayUnitTypeRow AddUnitTypeDisplayUnitTypeRow(int UnitTypeID, int DisplayUnitTypeID) {
                UnitTypeDisplayUnitTypeRow rowUnitTypeDisplayUnitTypeRow = ((UnitTypeDisplayUnitTypeRow)(this.NewRow()));
                object[] columnValuesArray = new object[] { UnitTypeID, DisplayUnitTypeID };
                rowUnitTypeDisplayUnitTypeRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowUnitTypeDisplayUnitTypeRow);
                return rowUnitTypeDisplayUnitTypeRow;
            }
            public UnitTypeDisplayUnitTypeRow FindByUnitTypeIDDisplayUnitTypeID(int UnitTypeID, int DisplayUnitTypeID) {
                return ((UnitTypeDisplayUnitTypeRow)(this.Rows.Find(new object[] { UnitTypeID, DisplayUnitTypeID })));
            }
            public override DataTable Clone() {
                UnitTypeDisplayUnitTypeDataTable cln = ((UnitTypeDisplayUnitTypeDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            protected override DataTable CreateInstance() { return new UnitTypeDisplayUnitTypeDataTable(); }
            internal void InitVars() {
                this.columnUnitTypeID = this.Columns["UnitTypeID"];
                this.columnDisplayUnitTypeID = this.Columns["DisplayUnitTypeID"];
            }
            private void InitClass() {
                this.columnUnitTypeID = new DataColumn("UnitTypeID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnUnitTypeID);
                this.columnDisplayUnitTypeID = new DataColumn("DisplayUnitTypeID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnDisplayUnitTypeID);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnUnitTypeID, this.columnDisplayUnitTypeID }, true));
                this.columnUnitTypeID.AllowDBNull = false;
                this.columnDisplayUnitTypeID.AllowDBNull = false;
            }
            public UnitTypeDisplayUnitTypeRow NewUnitTypeDisplayUnitTypeRow() { return ((UnitTypeDisplayUnitTypeRow)(this.NewRow())); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new UnitTypeDisplayUnitTypeRow(builder); }
            protected override global::System.Type GetRowType() { return typeof(UnitTypeDisplayUnitTypeRow); }
            public void RemoveUnitTypeDisplayUnitTypeRow(UnitTypeDisplayUnitTypeRow row) { this.Rows.Remove(row); }
        }
        public partial class UnitTypeDisplayUnitTypeRow : DataRow {
            public bool IsUnitTypeIDNull() { return this.IsNull(this.tableUnitTypeDisplayUnitType.UnitTypeIDColumn); }
            public void SetUnitTypeIDNull() { this[this.tableUnitTypeDisplayUnitType.UnitTypeIDColumn] = global::System.Convert.DBNull; }
            public bool IsDisplayUnitTypeIDNull() { return this.IsNull(this.tableUnitTypeDisplayUnitType.DisplayUnitTypeIDColumn); }
            public void SetDisplayUnitTypeIDNull() { this[this.tableUnitTypeDisplayUnitType.DisplayUnitTypeIDColumn] = global::System.Convert.DBNull; }
        }
        public class UnitTypeDisplayUnitTypeRowChangeEvent : global::System.EventArgs {
            private UnitTypeDisplayUnitTypeRow eventRow;
            private DataRowAction eventAction;
            public UnitTypeDisplayUnitTypeRowChangeEvent(UnitTypeDisplayUnitTypeRow row, DataRowAction action) { this.eventRow = row; this.eventAction = action; }
            public UnitTypeDisplayUnitTypeRow Row { get { return this.eventRow; } }
            public DataRowAction Action { get { return this.eventAction; } }
        }
        public partial class DisplayUnitTypeDataTable : global::System.Data.TypedTableBase<DisplayUnitTypeRow> {
            private DataColumn columnID;
            private DataColumn columnEnumName;
            private DataColumn columnDisplayName;
            private DataColumn columnTypeCatalogString;
            private DataColumn columnMultiplierForSystemUnits;
            public DisplayUnitTypeDataTable() {
                this.TableName = global::EncodedStrings.StringStore.Get(1926);
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            internal DisplayUnitTypeDataTable(DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) { this.CaseSensitive = table.CaseSensitive; }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) { this.Locale = table.Locale; }
                if ((table.Namespace != table.DataSet.Namespace)) { this.Namespace = table.Namespace; }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            protected DisplayUnitTypeDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context) {
                this.InitVars();
            }
            public DataColumn IDColumn { get { return this.columnID; } }
            public DataColumn EnumNameColumn { get { return this.columnEnumName; } }
            public DataColumn DisplayNameColumn { get { return this.columnDisplayName; } }
            public DataColumn TypeCatalogStringColumn { get { return this.columnTypeCatalogString; } }
            public DataColumn MultiplierForSystemUnitsColumn { get { return this.columnMultiplierForSystemUnits; } }
            public int Count { get { return this.Rows.Count; } }
            public DisplayUnitTypeRow this[int index] { get { return ((DisplayUnitTypeRow)(this.Rows[index])); } }
            public void AddDisplayUnitTypeRow(DisplayUnitTypeRow row) { this.Rows.Add(row); }
            public DisplayUnitTypeRow AddDisplayUnitTypeRow(int ID, string EnumName, string DisplayName, string TypeCatalogString, double MultiplierForSystemUnits) {
                DisplayUnitTypeRow rowDisplayUnitTypeRow = ((DisplayUnitTypeRow)(this.NewRow()));
                object[] columnValuesArray = new object[] { ID, EnumName, DisplayName, TypeCatalogString, MultiplierForSystemUnits };
                rowDisplayUnitTypeRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowDisplayUnitTypeRow);
                return rowDisplayUnitTypeRow;
            }
            public DisplayUnitTypeRow FindByID(int ID) {
                return ((DisplayUnitTypeRow)(this.Rows.Find(new object[] { ID })));
            }
            public override DataTable Clone() {
                DisplayUnitTypeDataTable cln = ((DisplayUnitTypeDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            protected override DataTable CreateInstance() { return new DisplayUnitTypeDataTable(); }
            internal void InitVars() {
                this.columnID = this.Columns["ID"];
                this.columnEnumName = this.Columns["EnumName"];
                this.columnDisplayName = this.Columns["DisplayName"];
                this.columnTypeCatalogString = this.Columns["TypeCatalogString"];
                this.columnMultiplierForSystemUnits = this.Columns["MultiplierForSystemUnits"];
            }
            private void InitClass() {
                this.columnID = new DataColumn("ID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnID);
                this.columnEnumName = new DataColumn("EnumName", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnEnumName);
                this.columnDisplayName = new DataColumn("DisplayName", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnDisplayName);
                this.columnTypeCatalogString = new DataColumn("TypeCatalogString", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnTypeCatalogString);
                this.columnMultiplierForSystemUnits = new DataColumn("MultiplierForSystemUnits", typeof(double), null, MappingType.Element);
                this.Columns.Add(this.columnMultiplierForSystemUnits);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnID }, true));
                this.columnID.AllowDBNull = false;
            }
            public DisplayUnitTypeRow NewDisplayUnitTypeRow() { return ((DisplayUnitTypeRow)(this.NewRow())); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new DisplayUnitTypeRow(builder); }
            protected override global::System.Type GetRowType() { return typeof(DisplayUnitTypeRow); }
            public void RemoveDisplayUnitTypeRow(DisplayUnitTypeRow row) { this.Rows.Remove(row); }
        }
        public partial class DisplayUnitTypeRow : DataRow {
            public bool IsIDNull() { return this.IsNull(this.tableDisplayUnitType.IDColumn); }
            public void SetIDNull() { this[this.tableDisplayUnitType.IDColumn] = global::System.Convert.DBNull; }
            public bool IsEnumNameNull() { return this.IsNull(this.tableDisplayUnitType.EnumNameColumn); }
            public void SetEnumNameNull() { this[this.tableDisplayUnitType.EnumNameColumn] = global::System.Convert.DBNull; }
            public bool IsDisplayNameNull() { return this.IsNull(this.tableDisplayUnitType.DisplayNameColumn); }
            public void SetDisplayNameNull() { this[this.tableDisplayUnitType.DisplayNameColumn] = global::System.Convert.DBNull; }
            public UnitTypeDisplayUnitTypeRow[] GetUnitTypeDisplayUnitTypeRows() {
                if ((this.Table.ChildRelations["FK_UnitTypeDisplayUnitType_DisplayUnitType"] == null)) { return new UnitTypeDisplayUnitTypeRow[0]; }
                return ((UnitTypeDisplayUnitTypeRow[])(this.GetChildRows(this.Table.ChildRelations["FK_UnitTypeDisplayUnitType_DisplayUnitType"])));
            }
        }
        public class DisplayUnitTypeRowChangeEvent : global::System.EventArgs {
            private DisplayUnitTypeRow eventRow;
            private DataRowAction eventAction;
            public DisplayUnitTypeRowChangeEvent(DisplayUnitTypeRow row, DataRowAction action) { this.eventRow = row; this.eventAction = action; }
            public DisplayUnitTypeRow Row { get { return this.eventRow; } }
            public DataRowAction Action { get { return this.eventAction; } }
        }
        public partial class DisplayUnitTypeUnitSymbolDataTable : global::System.Data.TypedTableBase<DisplayUnitTypeUnitSymbolRow> {
            private DataColumn columnUnitSymbolID;
            private DataColumn columnDisplayUnitTypeID;
            public DisplayUnitTypeUnitSymbolDataTable() {
                this.TableName = global::EncodedStrings.StringStore.Get(1960);
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            internal DisplayUnitTypeUnitSymbolDataTable(DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) { this.CaseSensitive = table.CaseSensitive; }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) { this.Locale = table.Locale; }
                if ((table.Namespace != table.DataSet.Namespace)) { this.Namespace = table.Namespace; }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            protected DisplayUnitTypeUnitSymbolDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context) {
                this.InitVars();
            }
            public DataColumn UnitSymbolIDColumn { get { return this.columnUnitSymbolID; } }
            public DataColumn DisplayUnitTypeIDColumn { get { return this.columnDisplayUnitTypeID; } }
            public int Count { get { return this.Rows.Count; } }
            public DisplayUnitTypeUnitSymbolRow this[int index] { get { return ((DisplayUnitTypeUnitSymbolRow)(this.Rows[index])); } }
            public void AddDisplayUnitTypeUnitSymbolRow(DisplayUnitTypeUnitSymbolRow row) { this.Rows.Add(row); }
            public DisplayUnitTypeUnitSymbolRow AddDisplayUnitTypeUnitSymbolRow(int UnitSymbolID, int DisplayUnitTypeID) {
                DisplayUnitTypeUnitSymbolRow rowDisplayUnitTypeUnitSymbolRow = ((DisplayUnitTypeUnitSymbolRow)(this.NewRow()));
                object[] columnValuesArray = new object[] { UnitSymbolID, DisplayUnitTypeID };
                rowDisplayUnitTypeUnitSymbolRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowDisplayUnitTypeUnitSymbolRow);
                return rowDisplayUnitTypeUnitSymbolRow;
            }
            public DisplayUnitTypeUnitSymbolRow FindByDisplayUnitTypeIDUnitSymbolID(int DisplayUnitTypeID, int UnitSymbolID) {
                return ((DisplayUnitTypeUnitSymbolRow)(this.Rows.Find(new object[] { DisplayUnitTypeID, UnitSymbolID })));
            }
            public override DataTable Clone() {
                DisplayUnitTypeUnitSymbolDataTable cln = ((DisplayUnitTypeUnitSymbolDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            protected override DataTable CreateInstance() { return new DisplayUnitTypeUnitSymbolDataTable(); }
            internal void InitVars() {
                this.columnUnitSymbolID = this.Columns["UnitSymbolID"];
                this.columnDisplayUnitTypeID = this.Columns["DisplayUnitTypeID"];
            }
            private void InitClass() {
                this.columnUnitSymbolID = new DataColumn("UnitSymbolID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnUnitSymbolID);
                this.columnDisplayUnitTypeID = new DataColumn("DisplayUnitTypeID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnDisplayUnitTypeID);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnDisplayUnitTypeID, this.columnUnitSymbolID }, true));
                this.columnDisplayUnitTypeID.AllowDBNull = false;
                this.columnUnitSymbolID.AllowDBNull = false;
            }
            public DisplayUnitTypeUnitSymbolRow NewDisplayUnitTypeUnitSymbolRow() { return ((DisplayUnitTypeUnitSymbolRow)(this.NewRow())); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new DisplayUnitTypeUnitSymbolRow(builder); }
            protected override global::System.Type GetRowType() { return typeof(DisplayUnitTypeUnitSymbolRow); }
            public void RemoveDisplayUnitTypeUnitSymbolRow(DisplayUnitTypeUnitSymbolRow row) { this.Rows.Remove(row); }
        }
        public partial class DisplayUnitTypeUnitSymbolRow : DataRow {
            private DisplayUnitTypeUnitSymbolDataTable tableDisplayUnitTypeUnitSymbol;
            internal DisplayUnitTypeUnitSymbolRow(DataRowBuilder rb) : base(rb) { this.tableDisplayUnitTypeUnitSymbol = ((DisplayUnitTypeUnitSymbolDataTable)(this.Table)); }
            public int UnitSymbolID { get { return ColumnValue<int>(this, this.tableDisplayUnitTypeUnitSymbol.UnitSymbolIDColumn); } set { this[this.tableDisplayUnitTypeUnitSymbol.UnitSymbolIDColumn] = value; } }
            public bool IsUnitSymbolIDNull() { return this.IsNull(this.tableDisplayUnitTypeUnitSymbol.UnitSymbolIDColumn); }
            public void SetUnitSymbolIDNull() { this[this.tableDisplayUnitTypeUnitSymbol.UnitSymbolIDColumn] = global::System.Convert.DBNull; }
            public int DisplayUnitTypeID { get { return ColumnValue<int>(this, this.tableDisplayUnitTypeUnitSymbol.DisplayUnitTypeIDColumn); } set { this[this.tableDisplayUnitTypeUnitSymbol.DisplayUnitTypeIDColumn] = value; } }
            public bool IsDisplayUnitTypeIDNull() { return this.IsNull(this.tableDisplayUnitTypeUnitSymbol.DisplayUnitTypeIDColumn); }
            public void SetDisplayUnitTypeIDNull() { this[this.tableDisplayUnitTypeUnitSymbol.DisplayUnitTypeIDColumn] = global::System.Convert.DBNull; }
            public UnitSymbolRow UnitSymbolRow {
                get { return ((UnitSymbolRow)(this.GetParentRow(this.Table.ParentRelations["FK_UnitTypeDisplayUnitTypeUnitSymbol_UnitSymbol"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_UnitTypeDisplayUnitTypeUnitSymbol_UnitSymbol"]); }
            }
            public DisplayUnitTypeRow DisplayUnitTypeRow {
                get { return ((DisplayUnitTypeRow)(this.GetParentRow(this.Table.ParentRelations["FK_UnitTypeDisplayUnitTypeUnitSymbol_UnitTypeDisplayUnitType"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_UnitTypeDisplayUnitTypeUnitSymbol_UnitTypeDisplayUnitType"]); }
            }
        }
        public class DisplayUnitTypeUnitSymbolRowChangeEvent : global::System.EventArgs {
            private DisplayUnitTypeUnitSymbolRow eventRow;
            private DataRowAction eventAction;
            public DisplayUnitTypeUnitSymbolRowChangeEvent(DisplayUnitTypeUnitSymbolRow row, DataRowAction action) { this.eventRow = row; this.eventAction = action; }
            public DisplayUnitTypeUnitSymbolRow Row { get { return this.eventRow; } }
            public DataRowAction Action { get { return this.eventAction; } }
        }
        public partial class ProjectFamilyInstancePhaseParameterValueDataTable : global::System.Data.TypedTableBase<ProjectFamilyInstancePhaseParameterValueRow> {
            private DataColumn columnProjectFamilyInstanceElementID;
            private DataColumn columnProjectFileSnapshotID;
            private DataColumn columnProjectPhaseElementID;
            private DataColumn columnProjectFamilyParameterDefinitionElementID;
            private DataColumn columnProjectFamilyElementID;
            private DataColumn columnDisplayUnitsSymbolID;
            private DataColumn columnDisplayUnitsSymbolIsPrefixed;
            private DataColumn columnValueInSystemUnits;
            private DataColumn columnValueInDisplayUnits;
            public ProjectFamilyInstancePhaseParameterValueDataTable() {
                this.TableName = global::EncodedStrings.StringStore.Get(2014);
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            internal ProjectFamilyInstancePhaseParameterValueDataTable(DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) { this.CaseSensitive = table.CaseSensitive; }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) { this.Locale = table.Locale; }
                if ((table.Namespace != table.DataSet.Namespace)) { this.Namespace = table.Namespace; }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            protected ProjectFamilyInstancePhaseParameterValueDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context) {
                this.InitVars();
            }
            public DataColumn ProjectFamilyInstanceElementIDColumn { get { return this.columnProjectFamilyInstanceElementID; } }
            public DataColumn ProjectFileSnapshotIDColumn { get { return this.columnProjectFileSnapshotID; } }
            public DataColumn ProjectPhaseElementIDColumn { get { return this.columnProjectPhaseElementID; } }
            public DataColumn ProjectFamilyParameterDefinitionElementIDColumn { get { return this.columnProjectFamilyParameterDefinitionElementID; } }
            public DataColumn ProjectFamilyElementIDColumn { get { return this.columnProjectFamilyElementID; } }
            public DataColumn DisplayUnitsSymbolIDColumn { get { return this.columnDisplayUnitsSymbolID; } }
            public DataColumn DisplayUnitsSymbolIsPrefixedColumn { get { return this.columnDisplayUnitsSymbolIsPrefixed; } }
            public DataColumn ValueInSystemUnitsColumn { get { return this.columnValueInSystemUnits; } }
            public DataColumn ValueInDisplayUnitsColumn { get { return this.columnValueInDisplayUnits; } }
            public int Count { get { return this.Rows.Count; } }
            public ProjectFamilyInstancePhaseParameterValueRow this[int index] { get { return ((ProjectFamilyInstancePhaseParameterValueRow)(this.Rows[index])); } }
            public void AddProjectFamilyInstancePhaseParameterValueRow(ProjectFamilyInstancePhaseParameterValueRow row) { this.Rows.Add(row); }
            public ProjectFamilyInstancePhaseParameterValueRow AddProjectFamilyInstancePhaseParameterValueRow(int ProjectFamilyInstanceElementID, global::System.Guid ProjectFileSnapshotID, int ProjectPhaseElementID, int ProjectFamilyParameterDefinitionElementID, int ProjectFamilyElementID, int DisplayUnitsSymbolID, bool DisplayUnitsSymbolIsPrefixed, double ValueInSystemUnits, double ValueInDisplayUnits) {
                ProjectFamilyInstancePhaseParameterValueRow rowProjectFamilyInstancePhaseParameterValueRow = ((ProjectFamilyInstancePhaseParameterValueRow)(this.NewRow()));
                object[] columnValuesArray = new object[] { ProjectFamilyInstanceElementID, ProjectFileSnapshotID, ProjectPhaseElementID, ProjectFamilyParameterDefinitionElementID, ProjectFamilyElementID, DisplayUnitsSymbolID, DisplayUnitsSymbolIsPrefixed, ValueInSystemUnits, ValueInDisplayUnits };
                rowProjectFamilyInstancePhaseParameterValueRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowProjectFamilyInstancePhaseParameterValueRow);
                return rowProjectFamilyInstancePhaseParameterValueRow;
            }
            public override DataTable Clone() {
                ProjectFamilyInstancePhaseParameterValueDataTable cln = ((ProjectFamilyInstancePhaseParameterValueDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            protected override DataTable CreateInstance() { return new ProjectFamilyInstancePhaseParameterValueDataTable(); }
            internal void InitVars() {
                this.columnProjectFamilyInstanceElementID = this.Columns["ProjectFamilyInstanceElementID"];
                this.columnProjectFileSnapshotID = this.Columns["ProjectFileSnapshotID"];
                this.columnProjectPhaseElementID = this.Columns["ProjectPhaseElementID"];
                this.columnProjectFamilyParameterDefinitionElementID = this.Columns["ProjectFamilyParameterDefinitionElementID"];
                this.columnProjectFamilyElementID = this.Columns["ProjectFamilyElementID"];
                this.columnDisplayUnitsSymbolID = this.Columns["DisplayUnitsSymbolID"];
                this.columnDisplayUnitsSymbolIsPrefixed = this.Columns["DisplayUnitsSymbolIsPrefixed"];
                this.columnValueInSystemUnits = this.Columns["ValueInSystemUnits"];
                this.columnValueInDisplayUnits = this.Columns["ValueInDisplayUnits"];
            }
            private void InitClass() {
                this.columnProjectFamilyInstanceElementID = new DataColumn("ProjectFamilyInstanceElementID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnProjectFamilyInstanceElementID);
                this.columnProjectFileSnapshotID = new DataColumn("ProjectFileSnapshotID", typeof(global::System.Guid), null, MappingType.Element);
                this.Columns.Add(this.columnProjectFileSnapshotID);
                this.columnProjectPhaseElementID = new DataColumn("ProjectPhaseElementID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnProjectPhaseElementID);
                this.columnProjectFamilyParameterDefinitionElementID = new DataColumn("ProjectFamilyParameterDefinitionElementID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnProjectFamilyParameterDefinitionElementID);
                this.columnProjectFamilyElementID = new DataColumn("ProjectFamilyElementID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnProjectFamilyElementID);
                this.columnDisplayUnitsSymbolID = new DataColumn("DisplayUnitsSymbolID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnDisplayUnitsSymbolID);
                this.columnDisplayUnitsSymbolIsPrefixed = new DataColumn("DisplayUnitsSymbolIsPrefixed", typeof(bool), null, MappingType.Element);
                this.Columns.Add(this.columnDisplayUnitsSymbolIsPrefixed);
                this.columnValueInSystemUnits = new DataColumn("ValueInSystemUnits", typeof(double), null, MappingType.Element);
                this.Columns.Add(this.columnValueInSystemUnits);
                this.columnValueInDisplayUnits = new DataColumn("ValueInDisplayUnits", typeof(double), null, MappingType.Element);
                this.Columns.Add(this.columnValueInDisplayUnits);
            }
            public ProjectFamilyInstancePhaseParameterValueRow NewProjectFamilyInstancePhaseParameterValueRow() { return ((ProjectFamilyInstancePhaseParameterValueRow)(this.NewRow())); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ProjectFamilyInstancePhaseParameterValueRow(builder); }
            protected override global::System.Type GetRowType() { return typeof(ProjectFamilyInstancePhaseParameterValueRow); }
            public void RemoveProjectFamilyInstancePhaseParameterValueRow(ProjectFamilyInstancePhaseParameterValueRow row) { this.Rows.Remove(row); }
        }
        public partial class ProjectFamilyInstancePhaseParameterValueRow : DataRow {
            private ProjectFamilyInstancePhaseParameterValueDataTable tableProjectFamilyInstancePhaseParameterValue;
            internal ProjectFamilyInstancePhaseParameterValueRow(DataRowBuilder rb) : base(rb) { this.tableProjectFamilyInstancePhaseParameterValue = ((ProjectFamilyInstancePhaseParameterValueDataTable)(this.Table)); }
            public int ProjectFamilyInstanceElementID { get { return ColumnValue<int>(this, this.tableProjectFamilyInstancePhaseParameterValue.ProjectFamilyInstanceElementIDColumn); } set { this[this.tableProjectFamilyInstancePhaseParameterValue.ProjectFamilyInstanceElementIDColumn] = value; } }
            public bool IsProjectFamilyInstanceElementIDNull() { return this.IsNull(this.tableProjectFamilyInstancePhaseParameterValue.ProjectFamilyInstanceElementIDColumn); }
            public void SetProjectFamilyInstanceElementIDNull() { this[this.tableProjectFamilyInstancePhaseParameterValue.ProjectFamilyInstanceElementIDColumn] = global::System.Convert.DBNull; }
            public global::System.Guid ProjectFileSnapshotID { get { return ColumnValue<global::System.Guid>(this, this.tableProjectFamilyInstancePhaseParameterValue.ProjectFileSnapshotIDColumn); } set { this[this.tableProjectFamilyInstancePhaseParameterValue.ProjectFileSnapshotIDColumn] = value; } }
            public bool IsProjectFileSnapshotIDNull() { return this.IsNull(this.tableProjectFamilyInstancePhaseParameterValue.ProjectFileSnapshotIDColumn); }
            public void SetProjectFileSnapshotIDNull() { this[this.tableProjectFamilyInstancePhaseParameterValue.ProjectFileSnapshotIDColumn] = global::System.Convert.DBNull; }
            public int ProjectPhaseElementID { get { return ColumnValue<int>(this, this.tableProjectFamilyInstancePhaseParameterValue.ProjectPhaseElementIDColumn); } set { this[this.tableProjectFamilyInstancePhaseParameterValue.ProjectPhaseElementIDColumn] = value; } }
            public bool IsProjectPhaseElementIDNull() { return this.IsNull(this.tableProjectFamilyInstancePhaseParameterValue.ProjectPhaseElementIDColumn); }
            public void SetProjectPhaseElementIDNull() { this[this.tableProjectFamilyInstancePhaseParameterValue.ProjectPhaseElementIDColumn] = global::System.Convert.DBNull; }
            public int ProjectFamilyParameterDefinitionElementID { get { return ColumnValue<int>(this, this.tableProjectFamilyInstancePhaseParameterValue.ProjectFamilyParameterDefinitionElementIDColumn); } set { this[this.tableProjectFamilyInstancePhaseParameterValue.ProjectFamilyParameterDefinitionElementIDColumn] = value; } }
            public bool IsProjectFamilyParameterDefinitionElementIDNull() { return this.IsNull(this.tableProjectFamilyInstancePhaseParameterValue.ProjectFamilyParameterDefinitionElementIDColumn); }
            public void SetProjectFamilyParameterDefinitionElementIDNull() { this[this.tableProjectFamilyInstancePhaseParameterValue.ProjectFamilyParameterDefinitionElementIDColumn] = global::System.Convert.DBNull; }
            public int ProjectFamilyElementID { get { return ColumnValue<int>(this, this.tableProjectFamilyInstancePhaseParameterValue.ProjectFamilyElementIDColumn); } set { this[this.tableProjectFamilyInstancePhaseParameterValue.ProjectFamilyElementIDColumn] = value; } }
            public bool IsProjectFamilyElementIDNull() { return this.IsNull(this.tableProjectFamilyInstancePhaseParameterValue.ProjectFamilyElementIDColumn); }
            public void SetProjectFamilyElementIDNull() { this[this.tableProjectFamilyInstancePhaseParameterValue.ProjectFamilyElementIDColumn] = global::System.Convert.DBNull; }
            public int DisplayUnitsSymbolID { get { return ColumnValue<int>(this, this.tableProjectFamilyInstancePhaseParameterValue.DisplayUnitsSymbolIDColumn); } set { this[this.tableProjectFamilyInstancePhaseParameterValue.DisplayUnitsSymbolIDColumn] = value; } }
            public bool IsDisplayUnitsSymbolIDNull() { return this.IsNull(this.tableProjectFamilyInstancePhaseParameterValue.DisplayUnitsSymbolIDColumn); }
            public void SetDisplayUnitsSymbolIDNull() { this[this.tableProjectFamilyInstancePhaseParameterValue.DisplayUnitsSymbolIDColumn] = global::System.Convert.DBNull; }
            public bool DisplayUnitsSymbolIsPrefixed { get { return ColumnValue<bool>(this, this.tableProjectFamilyInstancePhaseParameterValue.DisplayUnitsSymbolIsPrefixedColumn); } set { this[this.tableProjectFamilyInstancePhaseParameterValue.DisplayUnitsSymbolIsPrefixedColumn] = value; } }
            public bool IsDisplayUnitsSymbolIsPrefixedNull() { return this.IsNull(this.tableProjectFamilyInstancePhaseParameterValue.DisplayUnitsSymbolIsPrefixedColumn); }
            public void SetDisplayUnitsSymbolIsPrefixedNull() { this[this.tableProjectFamilyInstancePhaseParameterValue.DisplayUnitsSymbolIsPrefixedColumn] = global::System.Convert.DBNull; }
            public double ValueInSystemUnits { get { return ColumnValue<double>(this, this.tableProjectFamilyInstancePhaseParameterValue.ValueInSystemUnitsColumn); } set { this[this.tableProjectFamilyInstancePhaseParameterValue.ValueInSystemUnitsColumn] = value; } }
            public bool IsValueInSystemUnitsNull() { return this.IsNull(this.tableProjectFamilyInstancePhaseParameterValue.ValueInSystemUnitsColumn); }
            public void SetValueInSystemUnitsNull() { this[this.tableProjectFamilyInstancePhaseParameterValue.ValueInSystemUnitsColumn] = global::System.Convert.DBNull; }
            public double ValueInDisplayUnits { get { return ColumnValue<double>(this, this.tableProjectFamilyInstancePhaseParameterValue.ValueInDisplayUnitsColumn); } set { this[this.tableProjectFamilyInstancePhaseParameterValue.ValueInDisplayUnitsColumn] = value; } }
            public bool IsValueInDisplayUnitsNull() { return this.IsNull(this.tableProjectFamilyInstancePhaseParameterValue.ValueInDisplayUnitsColumn); }
            public void SetValueInDisplayUnitsNull() { this[this.tableProjectFamilyInstancePhaseParameterValue.ValueInDisplayUnitsColumn] = global::System.Convert.DBNull; }
            public ProjectFamilyInstanceRow ProjectFamilyInstanceRow {
                get { return ((ProjectFamilyInstanceRow)(this.GetParentRow(this.Table.ParentRelations["FK_ProjectFamilyInstancePhaseParameterValue_ProjectFamilyInstance"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_ProjectFamilyInstancePhaseParameterValue_ProjectFamilyInstance"]); }
            }
            public ProjectPhaseRow ProjectPhaseRow {
                get { return ((ProjectPhaseRow)(this.GetParentRow(this.Table.ParentRelations["FK_ProjectFamilyInstancePhaseParameterValue_ProjectPhase"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_ProjectFamilyInstancePhaseParameterValue_ProjectPhase"]); }
            }
            public ProjectFamilyParameterDefinitionRow ProjectFamilyParameterDefinitionRow {
                get { return ((ProjectFamilyParameterDefinitionRow)(this.GetParentRow(this.Table.ParentRelations["FK_ProjectFamilyInstancePhaseParameterValue_ProjectFamilyParameterDefinition"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_ProjectFamilyInstancePhaseParameterValue_ProjectFamilyParameterDefinition"]); }
            }
            public UnitSymbolRow UnitSymbolRow {
                get { return ((UnitSymbolRow)(this.GetParentRow(this.Table.ParentRelations["FK_ProjectFamilyInstancePhaseParameterValue_Units"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_ProjectFamilyInstancePhaseParameterValue_Units"]); }
            }
        }
        public class ProjectFamilyInstancePhaseParameterValueRowChangeEvent : global::System.EventArgs {
            private ProjectFamilyInstancePhaseParameterValueRow eventRow;
            private DataRowAction eventAction;
            public ProjectFamilyInstancePhaseParameterValueRowChangeEvent(ProjectFamilyInstancePhaseParameterValueRow row, DataRowAction action) { this.eventRow = row; this.eventAction = action; }
            public ProjectFamilyInstancePhaseParameterValueRow Row { get { return this.eventRow; } }
            public DataRowAction Action { get { return this.eventAction; } }
        }
        public partial class ParameterTypeDisciplineDataTable : global::System.Data.TypedTableBase<ParameterTypeDisciplineRow> {
            private DataColumn columnID;
            public ParameterTypeDisciplineDataTable() {
                this.TableName = global::EncodedStrings.StringStore.Get(2098);
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            internal ParameterTypeDisciplineDataTable(DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) { this.CaseSensitive = table.CaseSensitive; }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) { this.Locale = table.Locale; }
                if ((table.Namespace != table.DataSet.Namespace)) { this.Namespace = table.Namespace; }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            protected ParameterTypeDisciplineDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context) {
                this.InitVars();
            }
            public DataColumn IDColumn { get { return this.columnID; } }
            public int Count { get { return this.Rows.Count; } }
            public ParameterTypeDisciplineRow this[int index] { get { return ((ParameterTypeDisciplineRow)(this.Rows[index])); } }
            public void AddParameterTypeDisciplineRow(ParameterTypeDisciplineRow row) { this.Rows.Add(row); }
            public ParameterTypeDisciplineRow AddParameterTypeDisciplineRow(int ID) {
                ParameterTypeDisciplineRow rowParameterTypeDisciplineRow = ((ParameterTypeDisciplineRow)(this.NewRow()));
                object[] columnValuesArray = new object[] { ID };
                rowParameterTypeDisciplineRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowParameterTypeDisciplineRow);
                return rowParameterTypeDisciplineRow;
            }
            public ParameterTypeDisciplineRow FindByID(int ID) {
                return ((ParameterTypeDisciplineRow)(this.Rows.Find(new object[] { ID })));
            }
            public override DataTable Clone() {
                ParameterTypeDisciplineDataTable cln = ((ParameterTypeDisciplineDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            protected override DataTable CreateInstance() { return new ParameterTypeDisciplineDataTable(); }
            internal void InitVars() {
                this.columnID = this.Columns["ID"];
            }
            private void InitClass() {
                this.columnID = new DataColumn("ID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnID);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnID }, true));
                this.columnID.AllowDBNull = false;
            }
            public ParameterTypeDisciplineRow NewParameterTypeDisciplineRow() { return ((ParameterTypeDisciplineRow)(this.NewRow())); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ParameterTypeDisciplineRow(builder); }
            protected override global::System.Type GetRowType() { return typeof(ParameterTypeDisciplineRow); }
            public void RemoveParameterTypeDisciplineRow(ParameterTypeDisciplineRow row) { this.Rows.Remove(row); }
        }
        public partial class ParameterTypeDisciplineRow : DataRow {
            private ParameterTypeDisciplineDataTable tableParameterTypeDiscipline;
            internal ParameterTypeDisciplineRow(DataRowBuilder rb) : base(rb) { this.tableParameterTypeDiscipline = ((ParameterTypeDisciplineDataTable)(this.Table)); }
            public int ID { get { return ColumnValue<int>(this, this.tableParameterTypeDiscipline.IDColumn); } set { this[this.tableParameterTypeDiscipline.IDColumn] = value; } }
            public bool IsIDNull() { return this.IsNull(this.tableParameterTypeDiscipline.IDColumn); }
            public void SetIDNull() { this[this.tableParameterTypeDiscipline.IDColumn] = global::System.Convert.DBNull; }
            public ParameterTypeRow[] GetParameterTypeRows() {
                if ((this.Table.ChildRelations["FK_ParameterType_ParameterTypeDiscipline"] == null)) { return new ParameterTypeRow[0]; }
                return ((ParameterTypeRow[])(this.GetChildRows(this.Table.ChildRelations["FK_ParameterType_ParameterTypeDiscipline"])));
            }
            public SpecTypeIdRow[] GetSpecTypeIdRows() {
                if ((this.Table.ChildRelations["FK_ProjectFamilyType_SpecType"] == null)) { return new SpecTypeIdRow[0]; }
                return ((SpecTypeIdRow[])(this.GetChildRows(this.Table.ChildRelations["FK_ProjectFamilyType_SpecType"])));
            }
        }
        public class ParameterTypeDisciplineRowChangeEvent : global::System.EventArgs {
            private ParameterTypeDisciplineRow eventRow;
            private DataRowAction eventAction;
            public ParameterTypeDisciplineRowChangeEvent(ParameterTypeDisciplineRow row, DataRowAction action) { this.eventRow = row; this.eventAction = action; }
            public ParameterTypeDisciplineRow Row { get { return this.eventRow; } }
            public DataRowAction Action { get { return this.eventAction; } }
        }
        public partial class CategoryBuiltInParameterDataTable : global::System.Data.TypedTableBase<CategoryBuiltInParameterRow> {
            private DataColumn columnCategoryID;
            private DataColumn columnBuiltInParameterID;
            public CategoryBuiltInParameterDataTable() {
                this.TableName = global::EncodedStrings.StringStore.Get(2148);
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            internal CategoryBuiltInParameterDataTable(DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) { this.CaseSensitive = table.CaseSensitive; }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) { this.Locale = table.Locale; }
                if ((table.Namespace != table.DataSet.Namespace)) { this.Namespace = table.Namespace; }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            protected CategoryBuiltInParameterDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context) {
                this.InitVars();
            }
            public DataColumn CategoryIDColumn { get { return this.columnCategoryID; } }
            public DataColumn BuiltInParameterIDColumn { get { return this.columnBuiltInParameterID; } }
            public int Count { get { return this.Rows.Count; } }
            public CategoryBuiltInParameterRow this[int index] { get { return ((CategoryBuiltInParameterRow)(this.Rows[index])); } }
            public void AddCategoryBuiltInParameterRow(CategoryBuiltInParameterRow row) { this.Rows.Add(row); }
            public CategoryBuiltInParameterRow AddCategoryBuiltInParameterRow(int CategoryID, int BuiltInParameterID) {
                CategoryBuiltInParameterRow rowCategoryBuiltInParameterRow = ((CategoryBuiltInParameterRow)(this.NewRow()));
                object[] columnValuesArray = new object[] { CategoryID, BuiltInParameterID };
                rowCategoryBuiltInParameterRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowCategoryBuiltInParameterRow);
                return rowCategoryBuiltInParameterRow;
            }
            public CategoryBuiltInParameterRow FindByCategoryIDBuiltInParameterID(int CategoryID, int BuiltInParameterID) {
                return ((CategoryBuiltInParameterRow)(this.Rows.Find(new object[] { CategoryID, BuiltInParameterID })));
            }
            public override DataTable Clone() {
                CategoryBuiltInParameterDataTable cln = ((CategoryBuiltInParameterDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            protected override DataTable CreateInstance() { return new CategoryBuiltInParameterDataTable(); }
            internal void InitVars() {
                this.columnCategoryID = this.Columns["CategoryID"];
                this.columnBuiltInParameterID = this.Columns["BuiltInParameterID"];
            }
            private void InitClass() {
                this.columnCategoryID = new DataColumn("CategoryID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnCategoryID);
                this.columnBuiltInParameterID = new DataColumn("BuiltInParameterID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnBuiltInParameterID);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnCategoryID, this.columnBuiltInParameterID }, true));
                this.columnCategoryID.AllowDBNull = false;
                this.columnBuiltInParameterID.AllowDBNull = false;
            }
            public CategoryBuiltInParameterRow NewCategoryBuiltInParameterRow() { return ((CategoryBuiltInParameterRow)(this.NewRow())); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new CategoryBuiltInParameterRow(builder); }
            protected override global::System.Type GetRowType() { return typeof(CategoryBuiltInParameterRow); }
            public void RemoveCategoryBuiltInParameterRow(CategoryBuiltInParameterRow row) { this.Rows.Remove(row); }
        }
        public partial class CategoryBuiltInParameterRow : DataRow {
            private CategoryBuiltInParameterDataTable tableCategoryBuiltInParameter;
            internal CategoryBuiltInParameterRow(DataRowBuilder rb) : base(rb) { this.tableCategoryBuiltInParameter = ((CategoryBuiltInParameterDataTable)(this.Table)); }
            public int CategoryID { get { return ColumnValue<int>(this, this.tableCategoryBuiltInParameter.CategoryIDColumn); } set { this[this.tableCategoryBuiltInParameter.CategoryIDColumn] = value; } }
            public bool IsCategoryIDNull() { return this.IsNull(this.tableCategoryBuiltInParameter.CategoryIDColumn); }
            public void SetCategoryIDNull() { this[this.tableCategoryBuiltInParameter.CategoryIDColumn] = global::System.Convert.DBNull; }
            public int BuiltInParameterID { get { return ColumnValue<int>(this, this.tableCategoryBuiltInParameter.BuiltInParameterIDColumn); } set { this[this.tableCategoryBuiltInParameter.BuiltInParameterIDColumn] = value; } }
            public bool IsBuiltInParameterIDNull() { return this.IsNull(this.tableCategoryBuiltInParameter.BuiltInParameterIDColumn); }
            public void SetBuiltInParameterIDNull() { this[this.tableCategoryBuiltInParameter.BuiltInParameterIDColumn] = global::System.Convert.DBNull; }
            public CategoryRow CategoryRow {
                get { return ((CategoryRow)(this.GetParentRow(this.Table.ParentRelations["FK_CategoryBuiltInParameter_ParameterValueCategory"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_CategoryBuiltInParameter_ParameterValueCategory"]); }
            }
            public BuiltInParameterRow BuiltInParameterRow {
                get { return ((BuiltInParameterRow)(this.GetParentRow(this.Table.ParentRelations["FK_CategoryBuiltInParameter_ParameterValueBuiltInParameter"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_CategoryBuiltInParameter_ParameterValueBuiltInParameter"]); }
            }
        }
        public class CategoryBuiltInParameterRowChangeEvent : global::System.EventArgs {
            private CategoryBuiltInParameterRow eventRow;
            private DataRowAction eventAction;
            public CategoryBuiltInParameterRowChangeEvent(CategoryBuiltInParameterRow row, DataRowAction action) { this.eventRow = row; this.eventAction = action; }
            public CategoryBuiltInParameterRow Row { get { return this.eventRow; } }
            public DataRowAction Action { get { return this.eventAction; } }
        }
        public partial class WorksetKindDataTable : global::System.Data.TypedTableBase<WorksetKindRow> {
            private DataColumn columnID;
            public WorksetKindDataTable() {
                this.TableName = global::EncodedStrings.StringStore.Get(2200);
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            internal WorksetKindDataTable(DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) { this.CaseSensitive = table.CaseSensitive; }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) { this.Locale = table.Locale; }
                if ((table.Namespace != table.DataSet.Namespace)) { this.Namespace = table.Namespace; }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            protected WorksetKindDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context) {
                this.InitVars();
            }
            public DataColumn IDColumn { get { return this.columnID; } }
            public int Count { get { return this.Rows.Count; } }
            public WorksetKindRow this[int index] { get { return ((WorksetKindRow)(this.Rows[index])); } }
            public void AddWorksetKindRow(WorksetKindRow row) { this.Rows.Add(row); }
            public WorksetKindRow AddWorksetKindRow(int ID) {
                WorksetKindRow rowWorksetKindRow = ((WorksetKindRow)(this.NewRow()));
                object[] columnValuesArray = new object[] { ID };
                rowWorksetKindRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowWorksetKindRow);
                return rowWorksetKindRow;
            }
            public WorksetKindRow FindByID(int ID) {
                return ((WorksetKindRow)(this.Rows.Find(new object[] { ID })));
            }
            public override DataTable Clone() {
                WorksetKindDataTable cln = ((WorksetKindDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            protected override DataTable CreateInstance() { return new WorksetKindDataTable(); }
            internal void InitVars() {
                this.columnID = this.Columns["ID"];
            }
            private void InitClass() {
                this.columnID = new DataColumn("ID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnID);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnID }, true));
                this.columnID.AllowDBNull = false;
            }
            public WorksetKindRow NewWorksetKindRow() { return ((WorksetKindRow)(this.NewRow())); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new WorksetKindRow(builder); }
            protected override global::System.Type GetRowType() { return typeof(WorksetKindRow); }
            public void RemoveWorksetKindRow(WorksetKindRow row) { this.Rows.Remove(row); }
        }
        public partial class WorksetKindRow : DataRow {
            private WorksetKindDataTable tableWorksetKind;
            internal WorksetKindRow(DataRowBuilder rb) : base(rb) { this.tableWorksetKind = ((WorksetKindDataTable)(this.Table)); }
            public int ID { get { return ColumnValue<int>(this, this.tableWorksetKind.IDColumn); } set { this[this.tableWorksetKind.IDColumn] = value; } }
            public bool IsIDNull() { return this.IsNull(this.tableWorksetKind.IDColumn); }
            public void SetIDNull() { this[this.tableWorksetKind.IDColumn] = global::System.Convert.DBNull; }
            public ProjectWorksetRow[] GetProjectWorksetRows() {
                if ((this.Table.ChildRelations["FK_ProjectWorkset_ProjectWorksetKind"] == null)) { return new ProjectWorksetRow[0]; }
                return ((ProjectWorksetRow[])(this.GetChildRows(this.Table.ChildRelations["FK_ProjectWorkset_ProjectWorksetKind"])));
            }
        }
        public class WorksetKindRowChangeEvent : global::System.EventArgs {
            private WorksetKindRow eventRow;
            private DataRowAction eventAction;
            public WorksetKindRowChangeEvent(WorksetKindRow row, DataRowAction action) { this.eventRow = row; this.eventAction = action; }
            public WorksetKindRow Row { get { return this.eventRow; } }
            public DataRowAction Action { get { return this.eventAction; } }
        }
        public partial class ProjectWorksetDataTable : global::System.Data.TypedTableBase<ProjectWorksetRow> {
            private DataColumn columnID;
            private DataColumn columnProjectFileSnapshotID;
            private DataColumn columnWorksetKindID;
            private DataColumn columnOwnerUserName;
            public ProjectWorksetDataTable() {
                this.TableName = global::EncodedStrings.StringStore.Get(2226);
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            internal ProjectWorksetDataTable(DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) { this.CaseSensitive = table.CaseSensitive; }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) { this.Locale = table.Locale; }
                if ((table.Namespace != table.DataSet.Namespace)) { this.Namespace = table.Namespace; }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            protected ProjectWorksetDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context) {
                this.InitVars();
            }
            public DataColumn IDColumn { get { return this.columnID; } }
            public DataColumn ProjectFileSnapshotIDColumn { get { return this.columnProjectFileSnapshotID; } }
            public DataColumn WorksetKindIDColumn { get { return this.columnWorksetKindID; } }
            public DataColumn OwnerUserNameColumn { get { return this.columnOwnerUserName; } }
            public int Count { get { return this.Rows.Count; } }
            public ProjectWorksetRow this[int index] { get { return ((ProjectWorksetRow)(this.Rows[index])); } }
            public void AddProjectWorksetRow(ProjectWorksetRow row) { this.Rows.Add(row); }
            public ProjectWorksetRow AddProjectWorksetRow(int ID, global::System.Guid ProjectFileSnapshotID, int WorksetKindID, string OwnerUserName) {
                ProjectWorksetRow rowProjectWorksetRow = ((ProjectWorksetRow)(this.NewRow()));
                object[] columnValuesArray = new object[] { ID, ProjectFileSnapshotID, WorksetKindID, OwnerUserName };
                rowProjectWorksetRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowProjectWorksetRow);
                return rowProjectWorksetRow;
            }
            public ProjectWorksetRow FindByIDProjectFileSnapshotID(int ID, global::System.Guid ProjectFileSnapshotID) {
                return ((ProjectWorksetRow)(this.Rows.Find(new object[] { ID, ProjectFileSnapshotID })));
            }
            public override DataTable Clone() {
                ProjectWorksetDataTable cln = ((ProjectWorksetDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            protected override DataTable CreateInstance() { return new ProjectWorksetDataTable(); }
            internal void InitVars() {
                this.columnID = this.Columns["ID"];
                this.columnProjectFileSnapshotID = this.Columns["ProjectFileSnapshotID"];
                this.columnWorksetKindID = this.Columns["WorksetKindID"];
                this.columnOwnerUserName = this.Columns["OwnerUserName"];
            }
            private void InitClass() {
                this.columnID = new DataColumn("ID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnID);
                this.columnProjectFileSnapshotID = new DataColumn("ProjectFileSnapshotID", typeof(global::System.Guid), null, MappingType.Element);
                this.Columns.Add(this.columnProjectFileSnapshotID);
                this.columnWorksetKindID = new DataColumn("WorksetKindID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnWorksetKindID);
                this.columnOwnerUserName = new DataColumn("OwnerUserName", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnOwnerUserName);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnID, this.columnProjectFileSnapshotID }, true));
                this.columnID.AllowDBNull = false;
                this.columnProjectFileSnapshotID.AllowDBNull = false;
            }
            public ProjectWorksetRow NewProjectWorksetRow() { return ((ProjectWorksetRow)(this.NewRow())); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ProjectWorksetRow(builder); }
            protected override global::System.Type GetRowType() { return typeof(ProjectWorksetRow); }
            public void RemoveProjectWorksetRow(ProjectWorksetRow row) { this.Rows.Remove(row); }
        }
        public partial class ProjectWorksetRow : DataRow {
            private ProjectWorksetDataTable tableProjectWorkset;
            internal ProjectWorksetRow(DataRowBuilder rb) : base(rb) { this.tableProjectWorkset = ((ProjectWorksetDataTable)(this.Table)); }
            public int ID { get { return ColumnValue<int>(this, this.tableProjectWorkset.IDColumn); } set { this[this.tableProjectWorkset.IDColumn] = value; } }
            public bool IsIDNull() { return this.IsNull(this.tableProjectWorkset.IDColumn); }
            public void SetIDNull() { this[this.tableProjectWorkset.IDColumn] = global::System.Convert.DBNull; }
            public global::System.Guid ProjectFileSnapshotID { get { return ColumnValue<global::System.Guid>(this, this.tableProjectWorkset.ProjectFileSnapshotIDColumn); } set { this[this.tableProjectWorkset.ProjectFileSnapshotIDColumn] = value; } }
            public bool IsProjectFileSnapshotIDNull() { return this.IsNull(this.tableProjectWorkset.ProjectFileSnapshotIDColumn); }
            public void SetProjectFileSnapshotIDNull() { this[this.tableProjectWorkset.ProjectFileSnapshotIDColumn] = global::System.Convert.DBNull; }
            public int WorksetKindID { get { return ColumnValue<int>(this, this.tableProjectWorkset.WorksetKindIDColumn); } set { this[this.tableProjectWorkset.WorksetKindIDColumn] = value; } }
            public bool IsWorksetKindIDNull() { return this.IsNull(this.tableProjectWorkset.WorksetKindIDColumn); }
            public void SetWorksetKindIDNull() { this[this.tableProjectWorkset.WorksetKindIDColumn] = global::System.Convert.DBNull; }
            public string OwnerUserName { get { return ColumnValue<string>(this, this.tableProjectWorkset.OwnerUserNameColumn); } set { this[this.tableProjectWorkset.OwnerUserNameColumn] = value; } }
            public bool IsOwnerUserNameNull() { return this.IsNull(this.tableProjectWorkset.OwnerUserNameColumn); }
            public void SetOwnerUserNameNull() { this[this.tableProjectWorkset.OwnerUserNameColumn] = global::System.Convert.DBNull; }
            public ProjectFileSnapshotRow ProjectFileSnapshotRow {
                get { return ((ProjectFileSnapshotRow)(this.GetParentRow(this.Table.ParentRelations["FK_ProjectWorkset_ElementSnapshot"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_ProjectWorkset_ElementSnapshot"]); }
            }
            public WorksetKindRow WorksetKindRow {
                get { return ((WorksetKindRow)(this.GetParentRow(this.Table.ParentRelations["FK_ProjectWorkset_ProjectWorksetKind"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_ProjectWorkset_ProjectWorksetKind"]); }
            }
            public ProjectFamilyInstanceRow[] GetProjectFamilyInstanceRows() {
                if ((this.Table.ChildRelations["FK_ProjectWorkset_ProjectFileSnapshot"] == null)) { return new ProjectFamilyInstanceRow[0]; }
                return ((ProjectFamilyInstanceRow[])(this.GetChildRows(this.Table.ChildRelations["FK_ProjectWorkset_ProjectFileSnapshot"])));
            }
            public ProjectWarningRow[] GetProjectWarningRows() {
                if ((this.Table.ChildRelations["FK_ProjectWarning_ProjectWorkset"] == null)) { return new ProjectWarningRow[0]; }
                return ((ProjectWarningRow[])(this.GetChildRows(this.Table.ChildRelations["FK_ProjectWarning_ProjectWorkset"])));
            }
            public ProjectImportAndLinkRow[] GetProjectImportAndLinkRows() {
                if ((this.Table.ChildRelations["FK_ProjectImportAndLink_ProjectWorkset"] == null)) { return new ProjectImportAndLinkRow[0]; }
                return ((ProjectImportAndLinkRow[])(this.GetChildRows(this.Table.ChildRelations["FK_ProjectImportAndLink_ProjectWorkset"])));
            }
        }
        public class ProjectWorksetRowChangeEvent : global::System.EventArgs {
            private ProjectWorksetRow eventRow;
            private DataRowAction eventAction;
            public ProjectWorksetRowChangeEvent(ProjectWorksetRow row, DataRowAction action) { this.eventRow = row; this.eventAction = action; }
            public ProjectWorksetRow Row { get { return this.eventRow; } }
            public DataRowAction Action { get { return this.eventAction; } }
        }
        public partial class ProjectLinePatternDataTable : global::System.Data.TypedTableBase<ProjectLinePatternRow> {
            private DataColumn columnProjectFileSnapshotID;
            private DataColumn columnID;
            private DataColumn columnIsUsed;
            private DataColumn columnName;
            private DataColumn columnProjectSnapshotID;
            public ProjectLinePatternDataTable() {
                this.TableName = global::EncodedStrings.StringStore.Get(2258);
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            internal ProjectLinePatternDataTable(DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) { this.CaseSensitive = table.CaseSensitive; }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) { this.Locale = table.Locale; }
                if ((table.Namespace != table.DataSet.Namespace)) { this.Namespace = table.Namespace; }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            protected ProjectLinePatternDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context) {
                this.InitVars();
            }
            public DataColumn ProjectFileSnapshotIDColumn { get { return this.columnProjectFileSnapshotID; } }
            public DataColumn IDColumn { get { return this.columnID; } }
            public DataColumn IsUsedColumn { get { return this.columnIsUsed; } }
            public DataColumn NameColumn { get { return this.columnName; } }
            public DataColumn ProjectSnapshotIDColumn { get { return this.columnProjectSnapshotID; } }
            public int Count { get { return this.Rows.Count; } }
            public ProjectLinePatternRow this[int index] { get { return ((ProjectLinePatternRow)(this.Rows[index])); } }
            public void AddProjectLinePatternRow(ProjectLinePatternRow row) { this.Rows.Add(row); }
            public ProjectLinePatternRow AddProjectLinePatternRow(global::System.Guid ProjectFileSnapshotID, int ID, bool IsUsed, string Name, global::System.Guid ProjectSnapshotID) {
                ProjectLinePatternRow rowProjectLinePatternRow = ((ProjectLinePatternRow)(this.NewRow()));
                object[] columnValuesArray = new object[] { ProjectFileSnapshotID, ID, IsUsed, Name, ProjectSnapshotID };
                rowProjectLinePatternRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowProjectLinePatternRow);
                return rowProjectLinePatternRow;
            }
            public ProjectLinePatternRow FindByNameProjectSnapshotID(string Name, global::System.Guid ProjectSnapshotID) {
                return ((ProjectLinePatternRow)(this.Rows.Find(new object[] { Name, ProjectSnapshotID })));
            }
            public override DataTable Clone() {
                ProjectLinePatternDataTable cln = ((ProjectLinePatternDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            protected override DataTable CreateInstance() { return new ProjectLinePatternDataTable(); }
            internal void InitVars() {
                this.columnProjectFileSnapshotID = this.Columns["ProjectFileSnapshotID"];
                this.columnID = this.Columns["ID"];
                this.columnIsUsed = this.Columns["IsUsed"];
                this.columnName = this.Columns["Name"];
                this.columnProjectSnapshotID = this.Columns["ProjectSnapshotID"];
            }
            private void InitClass() {
                this.columnProjectFileSnapshotID = new DataColumn("ProjectFileSnapshotID", typeof(global::System.Guid), null, MappingType.Element);
                this.Columns.Add(this.columnProjectFileSnapshotID);
                this.columnID = new DataColumn("ID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnID);
                this.columnIsUsed = new DataColumn("IsUsed", typeof(bool), null, MappingType.Element);
                this.Columns.Add(this.columnIsUsed);
                this.columnName = new DataColumn("Name", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnName);
                this.columnProjectSnapshotID = new DataColumn("ProjectSnapshotID", typeof(global::System.Guid), null, MappingType.Element);
                this.Columns.Add(this.columnProjectSnapshotID);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnName, this.columnProjectSnapshotID }, true));
                this.columnName.AllowDBNull = false;
                this.columnProjectSnapshotID.AllowDBNull = false;
            }
            public ProjectLinePatternRow NewProjectLinePatternRow() { return ((ProjectLinePatternRow)(this.NewRow())); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ProjectLinePatternRow(builder); }
            protected override global::System.Type GetRowType() { return typeof(ProjectLinePatternRow); }
            public void RemoveProjectLinePatternRow(ProjectLinePatternRow row) { this.Rows.Remove(row); }
        }
        public partial class ProjectLinePatternRow : DataRow {
            private ProjectLinePatternDataTable tableProjectLinePattern;
            internal ProjectLinePatternRow(DataRowBuilder rb) : base(rb) { this.tableProjectLinePattern = ((ProjectLinePatternDataTable)(this.Table)); }
            public global::System.Guid ProjectFileSnapshotID { get { return ColumnValue<global::System.Guid>(this, this.tableProjectLinePattern.ProjectFileSnapshotIDColumn); } set { this[this.tableProjectLinePattern.ProjectFileSnapshotIDColumn] = value; } }
            public bool IsProjectFileSnapshotIDNull() { return this.IsNull(this.tableProjectLinePattern.ProjectFileSnapshotIDColumn); }
            public void SetProjectFileSnapshotIDNull() { this[this.tableProjectLinePattern.ProjectFileSnapshotIDColumn] = global::System.Convert.DBNull; }
            public int ID { get { return ColumnValue<int>(this, this.tableProjectLinePattern.IDColumn); } set { this[this.tableProjectLinePattern.IDColumn] = value; } }
            public bool IsIDNull() { return this.IsNull(this.tableProjectLinePattern.IDColumn); }
            public void SetIDNull() { this[this.tableProjectLinePattern.IDColumn] = global::System.Convert.DBNull; }
            public bool IsUsed { get { return ColumnValue<bool>(this, this.tableProjectLinePattern.IsUsedColumn); } set { this[this.tableProjectLinePattern.IsUsedColumn] = value; } }
            public bool IsIsUsedNull() { return this.IsNull(this.tableProjectLinePattern.IsUsedColumn); }
            public void SetIsUsedNull() { this[this.tableProjectLinePattern.IsUsedColumn] = global::System.Convert.DBNull; }
            public string Name { get { return ColumnValue<string>(this, this.tableProjectLinePattern.NameColumn); } set { this[this.tableProjectLinePattern.NameColumn] = value; } }
            public bool IsNameNull() { return this.IsNull(this.tableProjectLinePattern.NameColumn); }
            public void SetNameNull() { this[this.tableProjectLinePattern.NameColumn] = global::System.Convert.DBNull; }
            public global::System.Guid ProjectSnapshotID { get { return ColumnValue<global::System.Guid>(this, this.tableProjectLinePattern.ProjectSnapshotIDColumn); } set { this[this.tableProjectLinePattern.ProjectSnapshotIDColumn] = value; } }
            public bool IsProjectSnapshotIDNull() { return this.IsNull(this.tableProjectLinePattern.ProjectSnapshotIDColumn); }
            public void SetProjectSnapshotIDNull() { this[this.tableProjectLinePattern.ProjectSnapshotIDColumn] = global::System.Convert.DBNull; }
            public ProjectFileSnapshotRow ProjectFileSnapshotRow {
                get { return ((ProjectFileSnapshotRow)(this.GetParentRow(this.Table.ParentRelations["FK_ProjectLinePattern_ElementSnapshot"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_ProjectLinePattern_ElementSnapshot"]); }
            }
            public ProjectLinePatternSegmentRow[] GetProjectLinePatternSegmentRows() {
                if ((this.Table.ChildRelations["FK_ProjectLinePatternSegment_ProjectLinePattern"] == null)) { return new ProjectLinePatternSegmentRow[0]; }
                return ((ProjectLinePatternSegmentRow[])(this.GetChildRows(this.Table.ChildRelations["FK_ProjectLinePatternSegment_ProjectLinePattern"])));
            }
        }
        public class ProjectLinePatternRowChangeEvent : global::System.EventArgs {
            private ProjectLinePatternRow eventRow;
            private DataRowAction eventAction;
            public ProjectLinePatternRowChangeEvent(ProjectLinePatternRow row, DataRowAction action) { this.eventRow = row; this.eventAction = action; }
            public ProjectLinePatternRow Row { get { return this.eventRow; } }
            public DataRowAction Action { get { return this.eventAction; } }
        }
        public partial class ProjectLinePatternSegmentDataTable : global::System.Data.TypedTableBase<ProjectLinePatternSegmentRow> {
            private DataColumn columnProjectLinePatternID;
            private DataColumn columnProjectFileSnapshotID;
            private DataColumn columnSegmentType;
            public ProjectLinePatternSegmentDataTable() {
                this.TableName = global::EncodedStrings.StringStore.Get(2298);
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            internal ProjectLinePatternSegmentDataTable(DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) { this.CaseSensitive = table.CaseSensitive; }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) { this.Locale = table.Locale; }
                if ((table.Namespace != table.DataSet.Namespace)) { this.Namespace = table.Namespace; }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            protected ProjectLinePatternSegmentDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context) {
                this.InitVars();
            }
            public DataColumn ProjectLinePatternIDColumn { get { return this.columnProjectLinePatternID; } }
            public DataColumn ProjectFileSnapshotIDColumn { get { return this.columnProjectFileSnapshotID; } }
            public DataColumn SegmentTypeColumn { get { return this.columnSegmentType; } }
            public int Count { get { return this.Rows.Count; } }
            public ProjectLinePatternSegmentRow this[int index] { get { return ((ProjectLinePatternSegmentRow)(this.Rows[index])); } }
            public void AddProjectLinePatternSegmentRow(ProjectLinePatternSegmentRow row) { this.Rows.Add(row); }
            public ProjectLinePatternSegmentRow AddProjectLinePatternSegmentRow(int ProjectLinePatternID, global::System.Guid ProjectFileSnapshotID, string SegmentType) {
                ProjectLinePatternSegmentRow rowProjectLinePatternSegmentRow = ((ProjectLinePatternSegmentRow)(this.NewRow()));
                object[] columnValuesArray = new object[] { ProjectLinePatternID, ProjectFileSnapshotID, SegmentType };
                rowProjectLinePatternSegmentRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowProjectLinePatternSegmentRow);
                return rowProjectLinePatternSegmentRow;
            }
            public override DataTable Clone() {
                ProjectLinePatternSegmentDataTable cln = ((ProjectLinePatternSegmentDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            protected override DataTable CreateInstance() { return new ProjectLinePatternSegmentDataTable(); }
            internal void InitVars() {
                this.columnProjectLinePatternID = this.Columns["ProjectLinePatternID"];
                this.columnProjectFileSnapshotID = this.Columns["ProjectFileSnapshotID"];
                this.columnSegmentType = this.Columns["SegmentType"];
            }
            private void InitClass() {
                this.columnProjectLinePatternID = new DataColumn("ProjectLinePatternID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnProjectLinePatternID);
                this.columnProjectFileSnapshotID = new DataColumn("ProjectFileSnapshotID", typeof(global::System.Guid), null, MappingType.Element);
                this.Columns.Add(this.columnProjectFileSnapshotID);
                this.columnSegmentType = new DataColumn("SegmentType", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnSegmentType);
            }
            public ProjectLinePatternSegmentRow NewProjectLinePatternSegmentRow() { return ((ProjectLinePatternSegmentRow)(this.NewRow())); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ProjectLinePatternSegmentRow(builder); }
            protected override global::System.Type GetRowType() { return typeof(ProjectLinePatternSegmentRow); }
            public void RemoveProjectLinePatternSegmentRow(ProjectLinePatternSegmentRow row) { this.Rows.Remove(row); }
        }
        public partial class ProjectLinePatternSegmentRow : DataRow {
            private ProjectLinePatternSegmentDataTable tableProjectLinePatternSegment;
            internal ProjectLinePatternSegmentRow(DataRowBuilder rb) : base(rb) { this.tableProjectLinePatternSegment = ((ProjectLinePatternSegmentDataTable)(this.Table)); }
            public int ProjectLinePatternID { get { return ColumnValue<int>(this, this.tableProjectLinePatternSegment.ProjectLinePatternIDColumn); } set { this[this.tableProjectLinePatternSegment.ProjectLinePatternIDColumn] = value; } }
            public bool IsProjectLinePatternIDNull() { return this.IsNull(this.tableProjectLinePatternSegment.ProjectLinePatternIDColumn); }
            public void SetProjectLinePatternIDNull() { this[this.tableProjectLinePatternSegment.ProjectLinePatternIDColumn] = global::System.Convert.DBNull; }
            public global::System.Guid ProjectFileSnapshotID { get { return ColumnValue<global::System.Guid>(this, this.tableProjectLinePatternSegment.ProjectFileSnapshotIDColumn); } set { this[this.tableProjectLinePatternSegment.ProjectFileSnapshotIDColumn] = value; } }
            public bool IsProjectFileSnapshotIDNull() { return this.IsNull(this.tableProjectLinePatternSegment.ProjectFileSnapshotIDColumn); }
            public void SetProjectFileSnapshotIDNull() { this[this.tableProjectLinePatternSegment.ProjectFileSnapshotIDColumn] = global::System.Convert.DBNull; }
            public string SegmentType { get { return ColumnValue<string>(this, this.tableProjectLinePatternSegment.SegmentTypeColumn); } set { this[this.tableProjectLinePatternSegment.SegmentTypeColumn] = value; } }
            public bool IsSegmentTypeNull() { return this.IsNull(this.tableProjectLinePatternSegment.SegmentTypeColumn); }
            public void SetSegmentTypeNull() { this[this.tableProjectLinePatternSegment.SegmentTypeColumn] = global::System.Convert.DBNull; }
            public ProjectLinePatternRow ProjectLinePatternRow {
                get { return ((ProjectLinePatternRow)(this.GetParentRow(this.Table.ParentRelations["FK_ProjectLinePatternSegment_ProjectLinePattern"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_ProjectLinePatternSegment_ProjectLinePattern"]); }
            }
        }
        public class ProjectLinePatternSegmentRowChangeEvent : global::System.EventArgs {
            private ProjectLinePatternSegmentRow eventRow;
            private DataRowAction eventAction;
            public ProjectLinePatternSegmentRowChangeEvent(ProjectLinePatternSegmentRow row, DataRowAction action) { this.eventRow = row; this.eventAction = action; }
            public ProjectLinePatternSegmentRow Row { get { return this.eventRow; } }
            public DataRowAction Action { get { return this.eventAction; } }
        }
        public partial class ProjectLineStyleDataTable : global::System.Data.TypedTableBase<ProjectLineStyleRow> {
            private DataColumn columnProjectSubCategoryElementID;
            private DataColumn columnProjectFileSnapshotID;
            private DataColumn columnLineWeight;
            private DataColumn columnColorRed;
            private DataColumn columnColorGreen;
            private DataColumn columnColorBlue;
            private DataColumn columnIsUsed;
            public ProjectLineStyleDataTable() {
                this.TableName = global::EncodedStrings.StringStore.Get(2352);
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            internal ProjectLineStyleDataTable(DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) { this.CaseSensitive = table.CaseSensitive; }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) { this.Locale = table.Locale; }
                if ((table.Namespace != table.DataSet.Namespace)) { this.Namespace = table.Namespace; }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            protected ProjectLineStyleDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context) {
                this.InitVars();
            }
            public DataColumn ProjectSubCategoryElementIDColumn { get { return this.columnProjectSubCategoryElementID; } }
            public DataColumn ProjectFileSnapshotIDColumn { get { return this.columnProjectFileSnapshotID; } }
            public DataColumn LineWeightColumn { get { return this.columnLineWeight; } }
            public DataColumn ColorRedColumn { get { return this.columnColorRed; } }
            public DataColumn ColorGreenColumn { get { return this.columnColorGreen; } }
            public DataColumn ColorBlueColumn { get { return this.columnColorBlue; } }
            public DataColumn IsUsedColumn { get { return this.columnIsUsed; } }
            public int Count { get { return this.Rows.Count; } }
            public ProjectLineStyleRow this[int index] { get { return ((ProjectLineStyleRow)(this.Rows[index])); } }
            public void AddProjectLineStyleRow(ProjectLineStyleRow row) { this.Rows.Add(row); }
            public ProjectLineStyleRow AddProjectLineStyleRow(int ProjectSubCategoryElementID, global::System.Guid ProjectFileSnapshotID, int LineWeight, int ColorRed, int ColorGreen, int ColorBlue, bool IsUsed) {
                ProjectLineStyleRow rowProjectLineStyleRow = ((ProjectLineStyleRow)(this.NewRow()));
                object[] columnValuesArray = new object[] { ProjectSubCategoryElementID, ProjectFileSnapshotID, LineWeight, ColorRed, ColorGreen, ColorBlue, IsUsed };
                rowProjectLineStyleRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowProjectLineStyleRow);
                return rowProjectLineStyleRow;
            }
            public ProjectLineStyleRow FindByProjectSubCategoryElementIDProjectFileSnapshotID(int ProjectSubCategoryElementID, global::System.Guid ProjectFileSnapshotID) {
                return ((ProjectLineStyleRow)(this.Rows.Find(new object[] { ProjectSubCategoryElementID, ProjectFileSnapshotID })));
            }
            public override DataTable Clone() {
                ProjectLineStyleDataTable cln = ((ProjectLineStyleDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            protected override DataTable CreateInstance() { return new ProjectLineStyleDataTable(); }
            internal void InitVars() {
                this.columnProjectSubCategoryElementID = this.Columns["ProjectSubCategoryElementID"];
                this.columnProjectFileSnapshotID = this.Columns["ProjectFileSnapshotID"];
                this.columnLineWeight = this.Columns["LineWeight"];
                this.columnColorRed = this.Columns["ColorRed"];
                this.columnColorGreen = this.Columns["ColorGreen"];
                this.columnColorBlue = this.Columns["ColorBlue"];
                this.columnIsUsed = this.Columns["IsUsed"];
            }
            private void InitClass() {
                this.columnProjectSubCategoryElementID = new DataColumn("ProjectSubCategoryElementID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnProjectSubCategoryElementID);
                this.columnProjectFileSnapshotID = new DataColumn("ProjectFileSnapshotID", typeof(global::System.Guid), null, MappingType.Element);
                this.Columns.Add(this.columnProjectFileSnapshotID);
                this.columnLineWeight = new DataColumn("LineWeight", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnLineWeight);
                this.columnColorRed = new DataColumn("ColorRed", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnColorRed);
                this.columnColorGreen = new DataColumn("ColorGreen", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnColorGreen);
                this.columnColorBlue = new DataColumn("ColorBlue", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnColorBlue);
                this.columnIsUsed = new DataColumn("IsUsed", typeof(bool), null, MappingType.Element);
                this.Columns.Add(this.columnIsUsed);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnProjectSubCategoryElementID, this.columnProjectFileSnapshotID }, true));
                this.columnProjectSubCategoryElementID.AllowDBNull = false;
                this.columnProjectFileSnapshotID.AllowDBNull = false;
            }
            public ProjectLineStyleRow NewProjectLineStyleRow() { return ((ProjectLineStyleRow)(this.NewRow())); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ProjectLineStyleRow(builder); }
            protected override global::System.Type GetRowType() { return typeof(ProjectLineStyleRow); }
            public void RemoveProjectLineStyleRow(ProjectLineStyleRow row) { this.Rows.Remove(row); }
        }
        public partial class ProjectLineStyleRow : DataRow {
            private ProjectLineStyleDataTable tableProjectLineStyle;
            internal ProjectLineStyleRow(DataRowBuilder rb) : base(rb) { this.tableProjectLineStyle = ((ProjectLineStyleDataTable)(this.Table)); }
            public int ProjectSubCategoryElementID { get { return ColumnValue<int>(this, this.tableProjectLineStyle.ProjectSubCategoryElementIDColumn); } set { this[this.tableProjectLineStyle.ProjectSubCategoryElementIDColumn] = value; } }
            public bool IsProjectSubCategoryElementIDNull() { return this.IsNull(this.tableProjectLineStyle.ProjectSubCategoryElementIDColumn); }
            public void SetProjectSubCategoryElementIDNull() { this[this.tableProjectLineStyle.ProjectSubCategoryElementIDColumn] = global::System.Convert.DBNull; }
            public global::System.Guid ProjectFileSnapshotID { get { return ColumnValue<global::System.Guid>(this, this.tableProjectLineStyle.ProjectFileSnapshotIDColumn); } set { this[this.tableProjectLineStyle.ProjectFileSnapshotIDColumn] = value; } }
            public bool IsProjectFileSnapshotIDNull() { return this.IsNull(this.tableProjectLineStyle.ProjectFileSnapshotIDColumn); }
            public void SetProjectFileSnapshotIDNull() { this[this.tableProjectLineStyle.ProjectFileSnapshotIDColumn] = global::System.Convert.DBNull; }
            public int LineWeight { get { return ColumnValue<int>(this, this.tableProjectLineStyle.LineWeightColumn); } set { this[this.tableProjectLineStyle.LineWeightColumn] = value; } }
            public bool IsLineWeightNull() { return this.IsNull(this.tableProjectLineStyle.LineWeightColumn); }
            public void SetLineWeightNull() { this[this.tableProjectLineStyle.LineWeightColumn] = global::System.Convert.DBNull; }
            public int ColorRed { get { return ColumnValue<int>(this, this.tableProjectLineStyle.ColorRedColumn); } set { this[this.tableProjectLineStyle.ColorRedColumn] = value; } }
            public bool IsColorRedNull() { return this.IsNull(this.tableProjectLineStyle.ColorRedColumn); }
            public void SetColorRedNull() { this[this.tableProjectLineStyle.ColorRedColumn] = global::System.Convert.DBNull; }
            public int ColorGreen { get { return ColumnValue<int>(this, this.tableProjectLineStyle.ColorGreenColumn); } set { this[this.tableProjectLineStyle.ColorGreenColumn] = value; } }
            public bool IsColorGreenNull() { return this.IsNull(this.tableProjectLineStyle.ColorGreenColumn); }
            public void SetColorGreenNull() { this[this.tableProjectLineStyle.ColorGreenColumn] = global::System.Convert.DBNull; }
            public int ColorBlue { get { return ColumnValue<int>(this, this.tableProjectLineStyle.ColorBlueColumn); } set { this[this.tableProjectLineStyle.ColorBlueColumn] = value; } }
            public bool IsColorBlueNull() { return this.IsNull(this.tableProjectLineStyle.ColorBlueColumn); }
            public void SetColorBlueNull() { this[this.tableProjectLineStyle.ColorBlueColumn] = global::System.Convert.DBNull; }
            public bool IsUsed { get { return ColumnValue<bool>(this, this.tableProjectLineStyle.IsUsedColumn); } set { this[this.tableProjectLineStyle.IsUsedColumn] = value; } }
            public bool IsIsUsedNull() { return this.IsNull(this.tableProjectLineStyle.IsUsedColumn); }
            public void SetIsUsedNull() { this[this.tableProjectLineStyle.IsUsedColumn] = global::System.Convert.DBNull; }
            public ProjectSubCategoryRow ProjectSubCategoryRow {
                get { return ((ProjectSubCategoryRow)(this.GetParentRow(this.Table.ParentRelations["FK_ProjectLineStyle_ProjectSubCategory"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_ProjectLineStyle_ProjectSubCategory"]); }
            }
        }
        public class ProjectLineStyleRowChangeEvent : global::System.EventArgs {
            private ProjectLineStyleRow eventRow;
            private DataRowAction eventAction;
            public ProjectLineStyleRowChangeEvent(ProjectLineStyleRow row, DataRowAction action) { this.eventRow = row; this.eventAction = action; }
            public ProjectLineStyleRow Row { get { return this.eventRow; } }
            public DataRowAction Action { get { return this.eventAction; } }
        }
        public partial class BuiltInParameterDataTable : global::System.Data.TypedTableBase<BuiltInParameterRow> {
            private void InitClass() {
                this.columnID = new DataColumn("ID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnID);
                this.columnEnumName = new DataColumn("EnumName", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnEnumName);
                this.columnDisplayName = new DataColumn("DisplayName", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnDisplayName);
                this.columnParameterTypeID = new DataColumn("ParameterTypeID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnParameterTypeID);
                this.columnUnitTypeID = new DataColumn("UnitTypeID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnUnitTypeID);
                this.columnStorageTypeID = new DataColumn("StorageTypeID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnStorageTypeID);
                this.columnSpecTypeId = new DataColumn("SpecTypeId", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnSpecTypeId);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnID }, true));
                this.columnID.AllowDBNull = false;
            }
            public BuiltInParameterRow NewBuiltInParameterRow() { return ((BuiltInParameterRow)(this.NewRow())); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new BuiltInParameterRow(builder); }
            protected override global::System.Type GetRowType() { return typeof(BuiltInParameterRow); }
            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.BuiltInParameterRowChanged != null)) { this.BuiltInParameterRowChanged(this, new BuiltInParameterRowChangeEvent(((BuiltInParameterRow)(e.Row)), e.Action)); }
            }
            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.BuiltInParameterRowChanging != null)) { this.BuiltInParameterRowChanging(this, new BuiltInParameterRowChangeEvent(((BuiltInParameterRow)(e.Row)), e.Action)); }
            }
            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.BuiltInParameterRowDeleted != null)) { this.BuiltInParameterRowDeleted(this, new BuiltInParameterRowChangeEvent(((BuiltInParameterRow)(e.Row)), e.Action)); }
            }
            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.BuiltInParameterRowDeleting != null)) { this.BuiltInParameterRowDeleting(this, new BuiltInParameterRowChangeEvent(((BuiltInParameterRow)(e.Row)), e.Action)); }
            }
            public void RemoveBuiltInParameterRow(BuiltInParameterRow row) { this.Rows.Remove(row); }
        }
        public partial class BuiltInParameterRow : DataRow {
            private BuiltInParameterDataTable tableBuiltInParameter;
            internal BuiltInParameterRow(DataRowBuilder rb) : base(rb) { this.tableBuiltInParameter = ((BuiltInParameterDataTable)(this.Table)); }
            public int ID { get { return ColumnValue<int>(this, this.tableBuiltInParameter.IDColumn); } set { this[this.tableBuiltInParameter.IDColumn] = value; } }
            public bool IsIDNull() { return this.IsNull(this.tableBuiltInParameter.IDColumn); }
            public void SetIDNull() { this[this.tableBuiltInParameter.IDColumn] = global::System.Convert.DBNull; }
            public string EnumName { get { return ColumnValue<string>(this, this.tableBuiltInParameter.EnumNameColumn); } set { this[this.tableBuiltInParameter.EnumNameColumn] = value; } }
            public bool IsEnumNameNull() { return this.IsNull(this.tableBuiltInParameter.EnumNameColumn); }
            public void SetEnumNameNull() { this[this.tableBuiltInParameter.EnumNameColumn] = global::System.Convert.DBNull; }
            public string DisplayName { get { return ColumnValue<string>(this, this.tableBuiltInParameter.DisplayNameColumn); } set { this[this.tableBuiltInParameter.DisplayNameColumn] = value; } }
            public bool IsDisplayNameNull() { return this.IsNull(this.tableBuiltInParameter.DisplayNameColumn); }
            public void SetDisplayNameNull() { this[this.tableBuiltInParameter.DisplayNameColumn] = global::System.Convert.DBNull; }
            public int ParameterTypeID { get { return ColumnValue<int>(this, this.tableBuiltInParameter.ParameterTypeIDColumn); } set { this[this.tableBuiltInParameter.ParameterTypeIDColumn] = value; } }
            public bool IsParameterTypeIDNull() { return this.IsNull(this.tableBuiltInParameter.ParameterTypeIDColumn); }
            public void SetParameterTypeIDNull() { this[this.tableBuiltInParameter.ParameterTypeIDColumn] = global::System.Convert.DBNull; }
            public int UnitTypeID { get { return ColumnValue<int>(this, this.tableBuiltInParameter.UnitTypeIDColumn); } set { this[this.tableBuiltInParameter.UnitTypeIDColumn] = value; } }
            public bool IsUnitTypeIDNull() { return this.IsNull(this.tableBuiltInParameter.UnitTypeIDColumn); }
            public void SetUnitTypeIDNull() { this[this.tableBuiltInParameter.UnitTypeIDColumn] = global::System.Convert.DBNull; }
            public int StorageTypeID { get { return ColumnValue<int>(this, this.tableBuiltInParameter.StorageTypeIDColumn); } set { this[this.tableBuiltInParameter.StorageTypeIDColumn] = value; } }
            public bool IsStorageTypeIDNull() { return this.IsNull(this.tableBuiltInParameter.StorageTypeIDColumn); }
            public void SetStorageTypeIDNull() { this[this.tableBuiltInParameter.StorageTypeIDColumn] = global::System.Convert.DBNull; }
            public string SpecTypeId { get { return ColumnValue<string>(this, this.tableBuiltInParameter.SpecTypeIdColumn); } set { this[this.tableBuiltInParameter.SpecTypeIdColumn] = value; } }
            public bool IsSpecTypeIdNull() { return this.IsNull(this.tableBuiltInParameter.SpecTypeIdColumn); }
            public void SetSpecTypeIdNull() { this[this.tableBuiltInParameter.SpecTypeIdColumn] = global::System.Convert.DBNull; }
            public CategoryBuiltInParameterRow[] GetCategoryBuiltInParameterRows() {
                if ((this.Table.ChildRelations["FK_CategoryBuiltInParameter_ParameterValueBuiltInParameter"] == null)) { return new CategoryBuiltInParameterRow[0]; }
                return ((CategoryBuiltInParameterRow[])(this.GetChildRows(this.Table.ChildRelations["FK_CategoryBuiltInParameter_ParameterValueBuiltInParameter"])));
            }
            public ParameterGroupBuiltInParameterRow[] GetParameterGroupBuiltInParameterRows() {
                if ((this.Table.ChildRelations["FK_ParameterGroupBuiltInParameter_ParameterValueBuiltInParameter"] == null)) { return new ParameterGroupBuiltInParameterRow[0]; }
                return ((ParameterGroupBuiltInParameterRow[])(this.GetChildRows(this.Table.ChildRelations["FK_ParameterGroupBuiltInParameter_ParameterValueBuiltInParameter"])));
            }
        }
        public class BuiltInParameterRowChangeEvent : global::System.EventArgs {
            private BuiltInParameterRow eventRow;
            private DataRowAction eventAction;
            public BuiltInParameterRowChangeEvent(BuiltInParameterRow row, DataRowAction action) { this.eventRow = row; this.eventAction = action; }
            public BuiltInParameterRow Row { get { return this.eventRow; } }
            public DataRowAction Action { get { return this.eventAction; } }
        }
        public partial class ParameterGroupBuiltInParameterDataTable : global::System.Data.TypedTableBase<ParameterGroupBuiltInParameterRow> {
            private DataColumn columnBuiltInParameterID;
            private DataColumn columnParameterGroupID;
            public ParameterGroupBuiltInParameterDataTable() {
                this.TableName = global::EncodedStrings.StringStore.Get(2424);
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            internal ParameterGroupBuiltInParameterDataTable(DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) { this.CaseSensitive = table.CaseSensitive; }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) { this.Locale = table.Locale; }
                if ((table.Namespace != table.DataSet.Namespace)) { this.Namespace = table.Namespace; }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            protected ParameterGroupBuiltInParameterDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context) {
                this.InitVars();
            }
            public DataColumn BuiltInParameterIDColumn { get { return this.columnBuiltInParameterID; } }
            public DataColumn ParameterGroupIDColumn { get { return this.columnParameterGroupID; } }
            public int Count { get { return this.Rows.Count; } }
            public ParameterGroupBuiltInParameterRow this[int index] { get { return ((ParameterGroupBuiltInParameterRow)(this.Rows[index])); } }
            public void AddParameterGroupBuiltInParameterRow(ParameterGroupBuiltInParameterRow row) { this.Rows.Add(row); }
            public ParameterGroupBuiltInParameterRow AddParameterGroupBuiltInParameterRow(int BuiltInParameterID, int ParameterGroupID) {
                ParameterGroupBuiltInParameterRow rowParameterGroupBuiltInParameterRow = ((ParameterGroupBuiltInParameterRow)(this.NewRow()));
                object[] columnValuesArray = new object[] { BuiltInParameterID, ParameterGroupID };
                rowParameterGroupBuiltInParameterRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowParameterGroupBuiltInParameterRow);
                return rowParameterGroupBuiltInParameterRow;
            }
            public ParameterGroupBuiltInParameterRow FindByParameterGroupIDBuiltInParameterID(int ParameterGroupID, int BuiltInParameterID) {
                return ((ParameterGroupBuiltInParameterRow)(this.Rows.Find(new object[] { ParameterGroupID, BuiltInParameterID })));
            }
            public override DataTable Clone() {
                ParameterGroupBuiltInParameterDataTable cln = ((ParameterGroupBuiltInParameterDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            protected override DataTable CreateInstance() { return new ParameterGroupBuiltInParameterDataTable(); }
            internal void InitVars() {
                this.columnBuiltInParameterID = this.Columns["BuiltInParameterID"];
                this.columnParameterGroupID = this.Columns["ParameterGroupID"];
            }
            private void InitClass() {
                this.columnBuiltInParameterID = new DataColumn("BuiltInParameterID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnBuiltInParameterID);
                this.columnParameterGroupID = new DataColumn("ParameterGroupID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnParameterGroupID);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnParameterGroupID, this.columnBuiltInParameterID }, true));
                this.columnParameterGroupID.AllowDBNull = false;
                this.columnBuiltInParameterID.AllowDBNull = false;
            }
            public ParameterGroupBuiltInParameterRow NewParameterGroupBuiltInParameterRow() { return ((ParameterGroupBuiltInParameterRow)(this.NewRow())); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ParameterGroupBuiltInParameterRow(builder); }
            protected override global::System.Type GetRowType() { return typeof(ParameterGroupBuiltInParameterRow); }
            public void RemoveParameterGroupBuiltInParameterRow(ParameterGroupBuiltInParameterRow row) { this.Rows.Remove(row); }
        }
        public partial class ParameterGroupBuiltInParameterRow : DataRow {
            private ParameterGroupBuiltInParameterDataTable tableParameterGroupBuiltInParameter;
            internal ParameterGroupBuiltInParameterRow(DataRowBuilder rb) : base(rb) { this.tableParameterGroupBuiltInParameter = ((ParameterGroupBuiltInParameterDataTable)(this.Table)); }
            public int BuiltInParameterID { get { return ColumnValue<int>(this, this.tableParameterGroupBuiltInParameter.BuiltInParameterIDColumn); } set { this[this.tableParameterGroupBuiltInParameter.BuiltInParameterIDColumn] = value; } }
            public bool IsBuiltInParameterIDNull() { return this.IsNull(this.tableParameterGroupBuiltInParameter.BuiltInParameterIDColumn); }
            public void SetBuiltInParameterIDNull() { this[this.tableParameterGroupBuiltInParameter.BuiltInParameterIDColumn] = global::System.Convert.DBNull; }
            public int ParameterGroupID { get { return ColumnValue<int>(this, this.tableParameterGroupBuiltInParameter.ParameterGroupIDColumn); } set { this[this.tableParameterGroupBuiltInParameter.ParameterGroupIDColumn] = value; } }
            public bool IsParameterGroupIDNull() { return this.IsNull(this.tableParameterGroupBuiltInParameter.ParameterGroupIDColumn); }
            public void SetParameterGroupIDNull() { this[this.tableParameterGroupBuiltInParameter.ParameterGroupIDColumn] = global::System.Convert.DBNull; }
            public BuiltInParameterRow BuiltInParameterRow {
                get { return ((BuiltInParameterRow)(this.GetParentRow(this.Table.ParentRelations["FK_ParameterGroupBuiltInParameter_ParameterValueBuiltInParameter"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_ParameterGroupBuiltInParameter_ParameterValueBuiltInParameter"]); }
            }
            public ParameterGroupRow ParameterGroupRow {
                get { return ((ParameterGroupRow)(this.GetParentRow(this.Table.ParentRelations["FK_ParameterGroupBuiltInParameter_ParameterGroup"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_ParameterGroupBuiltInParameter_ParameterGroup"]); }
            }
        }
        public class ParameterGroupBuiltInParameterRowChangeEvent : global::System.EventArgs {
            private ParameterGroupBuiltInParameterRow eventRow;
            private DataRowAction eventAction;
            public ParameterGroupBuiltInParameterRowChangeEvent(ParameterGroupBuiltInParameterRow row, DataRowAction action) { this.eventRow = row; this.eventAction = action; }
            public ParameterGroupBuiltInParameterRow Row { get { return this.eventRow; } }
            public DataRowAction Action { get { return this.eventAction; } }
        }
        public partial class DefaultParameterGroupParameterTypeDataTable : global::System.Data.TypedTableBase<DefaultParameterGroupParameterTypeRow> {
            private DataColumn columnParameterGroupID;
            private DataColumn columnParameterTypeID;
            public DefaultParameterGroupParameterTypeDataTable() {
                this.TableName = global::EncodedStrings.StringStore.Get(2488);
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            internal DefaultParameterGroupParameterTypeDataTable(DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) { this.CaseSensitive = table.CaseSensitive; }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) { this.Locale = table.Locale; }
                if ((table.Namespace != table.DataSet.Namespace)) { this.Namespace = table.Namespace; }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            protected DefaultParameterGroupParameterTypeDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context) {
                this.InitVars();
            }
            public DataColumn ParameterGroupIDColumn { get { return this.columnParameterGroupID; } }
            public DataColumn ParameterTypeIDColumn { get { return this.columnParameterTypeID; } }
            public int Count { get { return this.Rows.Count; } }
            public DefaultParameterGroupParameterTypeRow this[int index] { get { return ((DefaultParameterGroupParameterTypeRow)(this.Rows[index])); } }
            public void AddDefaultParameterGroupParameterTypeRow(DefaultParameterGroupParameterTypeRow row) { this.Rows.Add(row); }
            public DefaultParameterGroupParameterTypeRow AddDefaultParameterGroupParameterTypeRow(int ParameterGroupID, int ParameterTypeID) {
                DefaultParameterGroupParameterTypeRow rowDefaultParameterGroupParameterTypeRow = ((DefaultParameterGroupParameterTypeRow)(this.NewRow()));
                object[] columnValuesArray = new object[] { ParameterGroupID, ParameterTypeID };
                rowDefaultParameterGroupParameterTypeRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowDefaultParameterGroupParameterTypeRow);
                return rowDefaultParameterGroupParameterTypeRow;
            }
            public DefaultParameterGroupParameterTypeRow FindByParameterGroupIDParameterTypeID(int ParameterGroupID, int ParameterTypeID) {
                return ((DefaultParameterGroupParameterTypeRow)(this.Rows.Find(new object[] { ParameterGroupID, ParameterTypeID })));
            }
            public override DataTable Clone() {
                DefaultParameterGroupParameterTypeDataTable cln = ((DefaultParameterGroupParameterTypeDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            protected override DataTable CreateInstance() { return new DefaultParameterGroupParameterTypeDataTable(); }
            internal void InitVars() {
                this.columnParameterGroupID = this.Columns["ParameterGroupID"];
                this.columnParameterTypeID = this.Columns["ParameterTypeID"];
            }
            private void InitClass() {
                this.columnParameterGroupID = new DataColumn("ParameterGroupID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnParameterGroupID);
                this.columnParameterTypeID = new DataColumn("ParameterTypeID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnParameterTypeID);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnParameterGroupID, this.columnParameterTypeID }, true));
                this.columnParameterGroupID.AllowDBNull = false;
                this.columnParameterTypeID.AllowDBNull = false;
            }
            public DefaultParameterGroupParameterTypeRow NewDefaultParameterGroupParameterTypeRow() { return ((DefaultParameterGroupParameterTypeRow)(this.NewRow())); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new DefaultParameterGroupParameterTypeRow(builder); }
            protected override global::System.Type GetRowType() { return typeof(DefaultParameterGroupParameterTypeRow); }
            public void RemoveDefaultParameterGroupParameterTypeRow(DefaultParameterGroupParameterTypeRow row) { this.Rows.Remove(row); }
        }
        public partial class DefaultParameterGroupParameterTypeRow : DataRow {
            private DefaultParameterGroupParameterTypeDataTable tableDefaultParameterGroupParameterType;
            internal DefaultParameterGroupParameterTypeRow(DataRowBuilder rb) : base(rb) { this.tableDefaultParameterGroupParameterType = ((DefaultParameterGroupParameterTypeDataTable)(this.Table)); }
            public int ParameterGroupID { get { return ColumnValue<int>(this, this.tableDefaultParameterGroupParameterType.ParameterGroupIDColumn); } set { this[this.tableDefaultParameterGroupParameterType.ParameterGroupIDColumn] = value; } }
            public bool IsParameterGroupIDNull() { return this.IsNull(this.tableDefaultParameterGroupParameterType.ParameterGroupIDColumn); }
            public void SetParameterGroupIDNull() { this[this.tableDefaultParameterGroupParameterType.ParameterGroupIDColumn] = global::System.Convert.DBNull; }
            public int ParameterTypeID { get { return ColumnValue<int>(this, this.tableDefaultParameterGroupParameterType.ParameterTypeIDColumn); } set { this[this.tableDefaultParameterGroupParameterType.ParameterTypeIDColumn] = value; } }
            public bool IsParameterTypeIDNull() { return this.IsNull(this.tableDefaultParameterGroupParameterType.ParameterTypeIDColumn); }
            public void SetParameterTypeIDNull() { this[this.tableDefaultParameterGroupParameterType.ParameterTypeIDColumn] = global::System.Convert.DBNull; }
            public ParameterGroupRow ParameterGroupRow {
                get { return ((ParameterGroupRow)(this.GetParentRow(this.Table.ParentRelations["FK_DefaultParameterGroupParameterType_ParameterGroup"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_DefaultParameterGroupParameterType_ParameterGroup"]); }
            }
            public ParameterTypeRow ParameterTypeRow {
                get { return ((ParameterTypeRow)(this.GetParentRow(this.Table.ParentRelations["FK_DefaultParameterGroupParameterType_ParameterType"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_DefaultParameterGroupParameterType_ParameterType"]); }
            }
        }
        public class DefaultParameterGroupParameterTypeRowChangeEvent : global::System.EventArgs {
            private DefaultParameterGroupParameterTypeRow eventRow;
            private DataRowAction eventAction;
            public DefaultParameterGroupParameterTypeRowChangeEvent(DefaultParameterGroupParameterTypeRow row, DataRowAction action) { this.eventRow = row; this.eventAction = action; }
            public DefaultParameterGroupParameterTypeRow Row { get { return this.eventRow; } }
            public DataRowAction Action { get { return this.eventAction; } }
        }
        public partial class CategoryDisciplineDataTable : global::System.Data.TypedTableBase<CategoryDisciplineRow> {
            private DataColumn columnID;
            public CategoryDisciplineDataTable() {
                this.TableName = global::EncodedStrings.StringStore.Get(2560);
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            internal CategoryDisciplineDataTable(DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) { this.CaseSensitive = table.CaseSensitive; }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) { this.Locale = table.Locale; }
                if ((table.Namespace != table.DataSet.Namespace)) { this.Namespace = table.Namespace; }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            protected CategoryDisciplineDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context) {
                this.InitVars();
            }
            public DataColumn IDColumn { get { return this.columnID; } }
            public int Count { get { return this.Rows.Count; } }
            public CategoryDisciplineRow this[int index] { get { return ((CategoryDisciplineRow)(this.Rows[index])); } }
            public void AddCategoryDisciplineRow(CategoryDisciplineRow row) { this.Rows.Add(row); }
            public CategoryDisciplineRow AddCategoryDisciplineRow(int ID) {
                CategoryDisciplineRow rowCategoryDisciplineRow = ((CategoryDisciplineRow)(this.NewRow()));
                object[] columnValuesArray = new object[] { ID };
                rowCategoryDisciplineRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowCategoryDisciplineRow);
                return rowCategoryDisciplineRow;
            }
            public CategoryDisciplineRow FindByID(int ID) {
                return ((CategoryDisciplineRow)(this.Rows.Find(new object[] { ID })));
            }
            public override DataTable Clone() {
                CategoryDisciplineDataTable cln = ((CategoryDisciplineDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            protected override DataTable CreateInstance() { return new CategoryDisciplineDataTable(); }
            internal void InitVars() {
                this.columnID = this.Columns["ID"];
            }
            private void InitClass() {
                this.columnID = new DataColumn("ID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnID);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnID }, true));
                this.columnID.AllowDBNull = false;
            }
            public CategoryDisciplineRow NewCategoryDisciplineRow() { return ((CategoryDisciplineRow)(this.NewRow())); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new CategoryDisciplineRow(builder); }
            protected override global::System.Type GetRowType() { return typeof(CategoryDisciplineRow); }
            public void RemoveCategoryDisciplineRow(CategoryDisciplineRow row) { this.Rows.Remove(row); }
        }
        public partial class CategoryDisciplineRow : DataRow {
            private CategoryDisciplineDataTable tableCategoryDiscipline;
            internal CategoryDisciplineRow(DataRowBuilder rb) : base(rb) { this.tableCategoryDiscipline = ((CategoryDisciplineDataTable)(this.Table)); }
            public int ID { get { return ColumnValue<int>(this, this.tableCategoryDiscipline.IDColumn); } set { this[this.tableCategoryDiscipline.IDColumn] = value; } }
            public bool IsIDNull() { return this.IsNull(this.tableCategoryDiscipline.IDColumn); }
            public void SetIDNull() { this[this.tableCategoryDiscipline.IDColumn] = global::System.Convert.DBNull; }
            public CategoryDisciplineCategoryRow[] GetCategoryDisciplineCategoryRows() {
                if ((this.Table.ChildRelations["FK_CategoryDiscipline_CategoryDisciplineCategory"] == null)) { return new CategoryDisciplineCategoryRow[0]; }
                return ((CategoryDisciplineCategoryRow[])(this.GetChildRows(this.Table.ChildRelations["FK_CategoryDiscipline_CategoryDisciplineCategory"])));
            }
        }
        public class CategoryDisciplineRowChangeEvent : global::System.EventArgs {
            private CategoryDisciplineRow eventRow;
            private DataRowAction eventAction;
            public CategoryDisciplineRowChangeEvent(CategoryDisciplineRow row, DataRowAction action) { this.eventRow = row; this.eventAction = action; }
            public CategoryDisciplineRow Row { get { return this.eventRow; } }
            public DataRowAction Action { get { return this.eventAction; } }
        }
        public partial class CategoryDisciplineCategoryDataTable : global::System.Data.TypedTableBase<CategoryDisciplineCategoryRow> {
            private DataColumn columnCategoryDisciplineID;
            private DataColumn columnCategoryID;
            public CategoryDisciplineCategoryDataTable() {
                this.TableName = global::EncodedStrings.StringStore.Get(2600);
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            internal CategoryDisciplineCategoryDataTable(DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) { this.CaseSensitive = table.CaseSensitive; }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) { this.Locale = table.Locale; }
                if ((table.Namespace != table.DataSet.Namespace)) { this.Namespace = table.Namespace; }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            protected CategoryDisciplineCategoryDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context) {
                this.InitVars();
            }
            public DataColumn CategoryDisciplineIDColumn { get { return this.columnCategoryDisciplineID; } }
            public DataColumn CategoryIDColumn { get { return this.columnCategoryID; } }
            public int Count { get { return this.Rows.Count; } }
            public CategoryDisciplineCategoryRow this[int index] { get { return ((CategoryDisciplineCategoryRow)(this.Rows[index])); } }
            public void AddCategoryDisciplineCategoryRow(CategoryDisciplineCategoryRow row) { this.Rows.Add(row); }
            public CategoryDisciplineCategoryRow AddCategoryDisciplineCategoryRow(int CategoryDisciplineID, int CategoryID) {
                CategoryDisciplineCategoryRow rowCategoryDisciplineCategoryRow = ((CategoryDisciplineCategoryRow)(this.NewRow()));
                object[] columnValuesArray = new object[] { CategoryDisciplineID, CategoryID };
                rowCategoryDisciplineCategoryRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowCategoryDisciplineCategoryRow);
                return rowCategoryDisciplineCategoryRow;
            }
            public CategoryDisciplineCategoryRow FindByCategoryDisciplineIDCategoryID(int CategoryDisciplineID, int CategoryID) {
                return ((CategoryDisciplineCategoryRow)(this.Rows.Find(new object[] { CategoryDisciplineID, CategoryID })));
            }
            public override DataTable Clone() {
                CategoryDisciplineCategoryDataTable cln = ((CategoryDisciplineCategoryDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            protected override DataTable CreateInstance() { return new CategoryDisciplineCategoryDataTable(); }
            internal void InitVars() {
                this.columnCategoryDisciplineID = this.Columns["CategoryDisciplineID"];
                this.columnCategoryID = this.Columns["CategoryID"];
            }
            private void InitClass() {
                this.columnCategoryDisciplineID = new DataColumn("CategoryDisciplineID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnCategoryDisciplineID);
                this.columnCategoryID = new DataColumn("CategoryID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnCategoryID);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnCategoryDisciplineID, this.columnCategoryID }, true));
                this.columnCategoryDisciplineID.AllowDBNull = false;
                this.columnCategoryID.AllowDBNull = false;
            }
            public CategoryDisciplineCategoryRow NewCategoryDisciplineCategoryRow() { return ((CategoryDisciplineCategoryRow)(this.NewRow())); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new CategoryDisciplineCategoryRow(builder); }
            protected override global::System.Type GetRowType() { return typeof(CategoryDisciplineCategoryRow); }
            public void RemoveCategoryDisciplineCategoryRow(CategoryDisciplineCategoryRow row) { this.Rows.Remove(row); }
        }
        public partial class CategoryDisciplineCategoryRow : DataRow {
            private CategoryDisciplineCategoryDataTable tableCategoryDisciplineCategory;
            internal CategoryDisciplineCategoryRow(DataRowBuilder rb) : base(rb) { this.tableCategoryDisciplineCategory = ((CategoryDisciplineCategoryDataTable)(this.Table)); }
            public int CategoryDisciplineID { get { return ColumnValue<int>(this, this.tableCategoryDisciplineCategory.CategoryDisciplineIDColumn); } set { this[this.tableCategoryDisciplineCategory.CategoryDisciplineIDColumn] = value; } }
            public bool IsCategoryDisciplineIDNull() { return this.IsNull(this.tableCategoryDisciplineCategory.CategoryDisciplineIDColumn); }
            public void SetCategoryDisciplineIDNull() { this[this.tableCategoryDisciplineCategory.CategoryDisciplineIDColumn] = global::System.Convert.DBNull; }
            public int CategoryID { get { return ColumnValue<int>(this, this.tableCategoryDisciplineCategory.CategoryIDColumn); } set { this[this.tableCategoryDisciplineCategory.CategoryIDColumn] = value; } }
            public bool IsCategoryIDNull() { return this.IsNull(this.tableCategoryDisciplineCategory.CategoryIDColumn); }
            public void SetCategoryIDNull() { this[this.tableCategoryDisciplineCategory.CategoryIDColumn] = global::System.Convert.DBNull; }
            public CategoryDisciplineRow CategoryDisciplineRow {
                get { return ((CategoryDisciplineRow)(this.GetParentRow(this.Table.ParentRelations["FK_CategoryDiscipline_CategoryDisciplineCategory"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_CategoryDiscipline_CategoryDisciplineCategory"]); }
            }
            public CategoryRow CategoryRow {
                get { return ((CategoryRow)(this.GetParentRow(this.Table.ParentRelations["FK_CategoryDiscipline_Category"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_CategoryDiscipline_Category"]); }
            }
        }
        public class CategoryDisciplineCategoryRowChangeEvent : global::System.EventArgs {
            private CategoryDisciplineCategoryRow eventRow;
            private DataRowAction eventAction;
            public CategoryDisciplineCategoryRowChangeEvent(CategoryDisciplineCategoryRow row, DataRowAction action) { this.eventRow = row; this.eventAction = action; }
            public CategoryDisciplineCategoryRow Row { get { return this.eventRow; } }
            public DataRowAction Action { get { return this.eventAction; } }
        }
        public partial class ProjectLevelDataTable : global::System.Data.TypedTableBase<ProjectLevelRow> {
            private DataColumn columnElementID;
            private DataColumn columnProjectFileSnapshotID;
            private DataColumn columnName;
            private DataColumn columnElevationInFeet;
            private DataColumn columnPinned;
            private DataColumn columnProjectElevationInFeet;
            private DataColumn columnUniqueID;
            public ProjectLevelDataTable() {
                this.TableName = global::EncodedStrings.StringStore.Get(2656);
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            internal ProjectLevelDataTable(DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) { this.CaseSensitive = table.CaseSensitive; }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) { this.Locale = table.Locale; }
                if ((table.Namespace != table.DataSet.Namespace)) { this.Namespace = table.Namespace; }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            protected ProjectLevelDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context) {
                this.InitVars();
            }
            public DataColumn ElementIDColumn { get { return this.columnElementID; } }
            public DataColumn ProjectFileSnapshotIDColumn { get { return this.columnProjectFileSnapshotID; } }
            public DataColumn NameColumn { get { return this.columnName; } }
            public DataColumn ElevationInFeetColumn { get { return this.columnElevationInFeet; } }
            public DataColumn PinnedColumn { get { return this.columnPinned; } }
            public DataColumn ProjectElevationInFeetColumn { get { return this.columnProjectElevationInFeet; } }
            public DataColumn UniqueIDColumn { get { return this.columnUniqueID; } }
            public int Count { get { return this.Rows.Count; } }
            public ProjectLevelRow this[int index] { get { return ((ProjectLevelRow)(this.Rows[index])); } }
            public void AddProjectLevelRow(ProjectLevelRow row) { this.Rows.Add(row); }
            public ProjectLevelRow AddProjectLevelRow(int ElementID, global::System.Guid ProjectFileSnapshotID, string Name, double ElevationInFeet, bool Pinned, double ProjectElevationInFeet, string UniqueID) {
                ProjectLevelRow rowProjectLevelRow = ((ProjectLevelRow)(this.NewRow()));
                object[] columnValuesArray = new object[] { ElementID, ProjectFileSnapshotID, Name, ElevationInFeet, Pinned, ProjectElevationInFeet, UniqueID };
                rowProjectLevelRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowProjectLevelRow);
                return rowProjectLevelRow;
            }
            public ProjectLevelRow FindByElementIDProjectFileSnapshotID(int ElementID, global::System.Guid ProjectFileSnapshotID) {
                return ((ProjectLevelRow)(this.Rows.Find(new object[] { ElementID, ProjectFileSnapshotID })));
            }
            public override DataTable Clone() {
                ProjectLevelDataTable cln = ((ProjectLevelDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            protected override DataTable CreateInstance() { return new ProjectLevelDataTable(); }
            internal void InitVars() {
                this.columnElementID = this.Columns["ElementID"];
                this.columnProjectFileSnapshotID = this.Columns["ProjectFileSnapshotID"];
                this.columnName = this.Columns["Name"];
                this.columnElevationInFeet = this.Columns["ElevationInFeet"];
                this.columnPinned = this.Columns["Pinned"];
                this.columnProjectElevationInFeet = this.Columns["ProjectElevationInFeet"];
                this.columnUniqueID = this.Columns["UniqueID"];
            }
            private void InitClass() {
                this.columnElementID = new DataColumn("ElementID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnElementID);
                this.columnProjectFileSnapshotID = new DataColumn("ProjectFileSnapshotID", typeof(global::System.Guid), null, MappingType.Element);
                this.Columns.Add(this.columnProjectFileSnapshotID);
                this.columnName = new DataColumn("Name", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnName);
                this.columnElevationInFeet = new DataColumn("ElevationInFeet", typeof(double), null, MappingType.Element);
                this.Columns.Add(this.columnElevationInFeet);
                this.columnPinned = new DataColumn("Pinned", typeof(bool), null, MappingType.Element);
                this.Columns.Add(this.columnPinned);
                this.columnProjectElevationInFeet = new DataColumn("ProjectElevationInFeet", typeof(double), null, MappingType.Element);
                this.Columns.Add(this.columnProjectElevationInFeet);
                this.columnUniqueID = new DataColumn("UniqueID", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnUniqueID);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnElementID, this.columnProjectFileSnapshotID }, true));
                this.columnElementID.AllowDBNull = false;
                this.columnProjectFileSnapshotID.AllowDBNull = false;
            }
            public ProjectLevelRow NewProjectLevelRow() { return ((ProjectLevelRow)(this.NewRow())); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ProjectLevelRow(builder); }
            protected override global::System.Type GetRowType() { return typeof(ProjectLevelRow); }
            public void RemoveProjectLevelRow(ProjectLevelRow row) { this.Rows.Remove(row); }
        }
        public partial class ProjectLevelRow : DataRow {
            private ProjectLevelDataTable tableProjectLevel;
            public bool IsElementIDNull() { return this.IsNull(this.tableProjectLevel.ElementIDColumn); }
            public void SetElementIDNull() { this[this.tableProjectLevel.ElementIDColumn] = global::System.Convert.DBNull; }
            public bool IsProjectFileSnapshotIDNull() { return this.IsNull(this.tableProjectLevel.ProjectFileSnapshotIDColumn); }
            public void SetProjectFileSnapshotIDNull() { this[this.tableProjectLevel.ProjectFileSnapshotIDColumn] = global::System.Convert.DBNull; }
            public bool IsNameNull() { return this.IsNull(this.tableProjectLevel.NameColumn); }
            public void SetNameNull() { this[this.tableProjectLevel.NameColumn] = global::System.Convert.DBNull; }
            public bool IsElevationInFeetNull() { return this.IsNull(this.tableProjectLevel.ElevationInFeetColumn); }
            public void SetElevationInFeetNull() { this[this.tableProjectLevel.ElevationInFeetColumn] = global::System.Convert.DBNull; }
            public bool IsPinnedNull() { return this.IsNull(this.tableProjectLevel.PinnedColumn); }
            public void SetPinnedNull() { this[this.tableProjectLevel.PinnedColumn] = global::System.Convert.DBNull; }
            public bool IsUniqueIDNull() { return this.IsNull(this.tableProjectLevel.UniqueIDColumn); }
            public void SetUniqueIDNull() { this[this.tableProjectLevel.UniqueIDColumn] = global::System.Convert.DBNull; }
        }
        public class ProjectLevelRowChangeEvent : global::System.EventArgs {
            private ProjectLevelRow eventRow;
            private DataRowAction eventAction;
            public ProjectLevelRowChangeEvent(ProjectLevelRow row, DataRowAction action) { this.eventRow = row; this.eventAction = action; }
            public ProjectLevelRow Row { get { return this.eventRow; } }
            public DataRowAction Action { get { return this.eventAction; } }
        }
        public partial class ProjectViewDataTable : global::System.Data.TypedTableBase<ProjectViewRow> {
            private DataColumn columnElementID;
            private DataColumn columnProjectFileSnapshotID;
            private DataColumn columnName;
            private DataColumn columnIsActiveView;
            private DataColumn columnViewDetailLevelID;
            private DataColumn columnViewDisciplineID;
            private DataColumn columnDisplayStyleID;
            private DataColumn columnGeneratedByLevelElementID;
            private DataColumn columnIsAssemblyView;
            private DataColumn columnIsTemplate;
            private DataColumn columnOriginX;
            private DataColumn columnOriginY;
            private DataColumn columnOriginZ;
            private DataColumn columnPinned;
            private DataColumn columnRevealConstraintsMode;
            private DataColumn columnRightDirectionX;
            private DataColumn columnRightDirectionY;
            private DataColumn columnRightDirectionZ;
            private DataColumn columnScale;
            private DataColumn columnViewTypeID;
            private DataColumn columnUpDirectionX;
            private DataColumn columnUpDirectionY;
            private DataColumn columnUpDirectionZ;
            private DataColumn columnViewDirectionX;
            private DataColumn columnViewDirectionY;
            private DataColumn columnViewDirectionZ;
            private DataColumn columnIsOnSheet;
            public ProjectViewDataTable() {
                this.TableName = global::EncodedStrings.StringStore.Get(2684);
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            internal ProjectViewDataTable(DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) { this.CaseSensitive = table.CaseSensitive; }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) { this.Locale = table.Locale; }
                if ((table.Namespace != table.DataSet.Namespace)) { this.Namespace = table.Namespace; }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            protected ProjectViewDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context) {
                this.InitVars();
            }
            public DataColumn ElementIDColumn { get { return this.columnElementID; } }
            public DataColumn ProjectFileSnapshotIDColumn { get { return this.columnProjectFileSnapshotID; } }
            public DataColumn NameColumn { get { return this.columnName; } }
            public DataColumn IsActiveViewColumn { get { return this.columnIsActiveView; } }
            public DataColumn ViewDetailLevelIDColumn { get { return this.columnViewDetailLevelID; } }
            public DataColumn ViewDisciplineIDColumn { get { return this.columnViewDisciplineID; } }
            public DataColumn DisplayStyleIDColumn { get { return this.columnDisplayStyleID; } }
            public DataColumn GeneratedByLevelElementIDColumn { get { return this.columnGeneratedByLevelElementID; } }
            public DataColumn IsAssemblyViewColumn { get { return this.columnIsAssemblyView; } }
            public DataColumn IsTemplateColumn { get { return this.columnIsTemplate; } }
            public DataColumn OriginXColumn { get { return this.columnOriginX; } }
            public DataColumn OriginYColumn { get { return this.columnOriginY; } }
            public DataColumn OriginZColumn { get { return this.columnOriginZ; } }
            public DataColumn PinnedColumn { get { return this.columnPinned; } }
            public DataColumn RevealConstraintsModeColumn { get { return this.columnRevealConstraintsMode; } }
            public DataColumn RightDirectionXColumn { get { return this.columnRightDirectionX; } }
            public DataColumn RightDirectionYColumn { get { return this.columnRightDirectionY; } }
            public DataColumn RightDirectionZColumn { get { return this.columnRightDirectionZ; } }
            public DataColumn ScaleColumn { get { return this.columnScale; } }
            public DataColumn ViewTypeIDColumn { get { return this.columnViewTypeID; } }
            public DataColumn UpDirectionXColumn { get { return this.columnUpDirectionX; } }
            public DataColumn UpDirectionYColumn { get { return this.columnUpDirectionY; } }
            public DataColumn UpDirectionZColumn { get { return this.columnUpDirectionZ; } }
            public DataColumn ViewDirectionXColumn { get { return this.columnViewDirectionX; } }
            public DataColumn ViewDirectionYColumn { get { return this.columnViewDirectionY; } }
            public DataColumn ViewDirectionZColumn { get { return this.columnViewDirectionZ; } }
            public DataColumn IsOnSheetColumn { get { return this.columnIsOnSheet; } }
            public int Count { get { return this.Rows.Count; } }
            public ProjectViewRow this[int index] { get { return ((ProjectViewRow)(this.Rows[index])); } }
            public void AddProjectViewRow(ProjectViewRow row) { this.Rows.Add(row); }
            public ProjectViewRow AddProjectViewRow(int ElementID, global::System.Guid ProjectFileSnapshotID, string Name, bool IsActiveView, int ViewDetailLevelID, int ViewDisciplineID, int DisplayStyleID, int GeneratedByLevelElementID, bool IsAssemblyView, bool IsTemplate, double OriginX, double OriginY, double OriginZ, bool Pinned, bool RevealConstraintsMode, double RightDirectionX, double RightDirectionY, double RightDirectionZ, int Scale, int ViewTypeID, double UpDirectionX, double UpDirectionY, double UpDirectionZ, double ViewDirectionX, double ViewDirectionY, double ViewDirectionZ, bool IsOnSheet) {
                ProjectViewRow rowProjectViewRow = ((ProjectViewRow)(this.NewRow()));
                object[] columnValuesArray = new object[] { ElementID, ProjectFileSnapshotID, Name, IsActiveView, ViewDetailLevelID, ViewDisciplineID, DisplayStyleID, GeneratedByLevelElementID, IsAssemblyView, IsTemplate, OriginX, OriginY, OriginZ, Pinned, RevealConstraintsMode, RightDirectionX, RightDirectionY, RightDirectionZ, Scale, ViewTypeID, UpDirectionX, UpDirectionY, UpDirectionZ, ViewDirectionX, ViewDirectionY, ViewDirectionZ, IsOnSheet };
                rowProjectViewRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowProjectViewRow);
                return rowProjectViewRow;
            }
            public ProjectViewRow FindByElementIDProjectFileSnapshotID(int ElementID, global::System.Guid ProjectFileSnapshotID) {
                return ((ProjectViewRow)(this.Rows.Find(new object[] { ElementID, ProjectFileSnapshotID })));
            }
            public override DataTable Clone() {
                ProjectViewDataTable cln = ((ProjectViewDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            protected override DataTable CreateInstance() { return new ProjectViewDataTable(); }
            internal void InitVars() {
                this.columnElementID = this.Columns["ElementID"];
                this.columnProjectFileSnapshotID = this.Columns["ProjectFileSnapshotID"];
                this.columnName = this.Columns["Name"];
                this.columnIsActiveView = this.Columns["IsActiveView"];
                this.columnViewDetailLevelID = this.Columns["ViewDetailLevelID"];
                this.columnViewDisciplineID = this.Columns["ViewDisciplineID"];
                this.columnDisplayStyleID = this.Columns["DisplayStyleID"];
                this.columnGeneratedByLevelElementID = this.Columns["GeneratedByLevelElementID"];
                this.columnIsAssemblyView = this.Columns["IsAssemblyView"];
                this.columnIsTemplate = this.Columns["IsTemplate"];
                this.columnOriginX = this.Columns["OriginX"];
                this.columnOriginY = this.Columns["OriginY"];
                this.columnOriginZ = this.Columns["OriginZ"];
                this.columnPinned = this.Columns["Pinned"];
                this.columnRevealConstraintsMode = this.Columns["RevealConstraintsMode"];
                this.columnRightDirectionX = this.Columns["RightDirectionX"];
                this.columnRightDirectionY = this.Columns["RightDirectionY"];
                this.columnRightDirectionZ = this.Columns["RightDirectionZ"];
                this.columnScale = this.Columns["Scale"];
                this.columnViewTypeID = this.Columns["ViewTypeID"];
                this.columnUpDirectionX = this.Columns["UpDirectionX"];
                this.columnUpDirectionY = this.Columns["UpDirectionY"];
                this.columnUpDirectionZ = this.Columns["UpDirectionZ"];
                this.columnViewDirectionX = this.Columns["ViewDirectionX"];
                this.columnViewDirectionY = this.Columns["ViewDirectionY"];
                this.columnViewDirectionZ = this.Columns["ViewDirectionZ"];
                this.columnIsOnSheet = this.Columns["IsOnSheet"];
            }
            private void InitClass() {
                this.columnElementID = new DataColumn("ElementID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnElementID);
                this.columnProjectFileSnapshotID = new DataColumn("ProjectFileSnapshotID", typeof(global::System.Guid), null, MappingType.Element);
                this.Columns.Add(this.columnProjectFileSnapshotID);
                this.columnName = new DataColumn("Name", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnName);
                this.columnIsActiveView = new DataColumn("IsActiveView", typeof(bool), null, MappingType.Element);
                this.Columns.Add(this.columnIsActiveView);
                this.columnViewDetailLevelID = new DataColumn("ViewDetailLevelID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnViewDetailLevelID);
                this.columnViewDisciplineID = new DataColumn("ViewDisciplineID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnViewDisciplineID);
                this.columnDisplayStyleID = new DataColumn("DisplayStyleID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnDisplayStyleID);
                this.columnGeneratedByLevelElementID = new DataColumn("GeneratedByLevelElementID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnGeneratedByLevelElementID);
                this.columnIsAssemblyView = new DataColumn("IsAssemblyView", typeof(bool), null, MappingType.Element);
                this.Columns.Add(this.columnIsAssemblyView);
                this.columnIsTemplate = new DataColumn("IsTemplate", typeof(bool), null, MappingType.Element);
                this.Columns.Add(this.columnIsTemplate);
                this.columnOriginX = new DataColumn("OriginX", typeof(double), null, MappingType.Element);
                this.Columns.Add(this.columnOriginX);
                this.columnOriginY = new DataColumn("OriginY", typeof(double), null, MappingType.Element);
                this.Columns.Add(this.columnOriginY);
                this.columnOriginZ = new DataColumn("OriginZ", typeof(double), null, MappingType.Element);
                this.Columns.Add(this.columnOriginZ);
                this.columnPinned = new DataColumn("Pinned", typeof(bool), null, MappingType.Element);
                this.Columns.Add(this.columnPinned);
                this.columnRevealConstraintsMode = new DataColumn("RevealConstraintsMode", typeof(bool), null, MappingType.Element);
                this.Columns.Add(this.columnRevealConstraintsMode);
                this.columnRightDirectionX = new DataColumn("RightDirectionX", typeof(double), null, MappingType.Element);
                this.Columns.Add(this.columnRightDirectionX);
                this.columnRightDirectionY = new DataColumn("RightDirectionY", typeof(double), null, MappingType.Element);
                this.Columns.Add(this.columnRightDirectionY);
                this.columnRightDirectionZ = new DataColumn("RightDirectionZ", typeof(double), null, MappingType.Element);
                this.Columns.Add(this.columnRightDirectionZ);
                this.columnScale = new DataColumn("Scale", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnScale);
                this.columnViewTypeID = new DataColumn("ViewTypeID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnViewTypeID);
                this.columnUpDirectionX = new DataColumn("UpDirectionX", typeof(double), null, MappingType.Element);
                this.Columns.Add(this.columnUpDirectionX);
                this.columnUpDirectionY = new DataColumn("UpDirectionY", typeof(double), null, MappingType.Element);
                this.Columns.Add(this.columnUpDirectionY);
                this.columnUpDirectionZ = new DataColumn("UpDirectionZ", typeof(double), null, MappingType.Element);
                this.Columns.Add(this.columnUpDirectionZ);
                this.columnViewDirectionX = new DataColumn("ViewDirectionX", typeof(double), null, MappingType.Element);
                this.Columns.Add(this.columnViewDirectionX);
                this.columnViewDirectionY = new DataColumn("ViewDirectionY", typeof(double), null, MappingType.Element);
                this.Columns.Add(this.columnViewDirectionY);
                this.columnViewDirectionZ = new DataColumn("ViewDirectionZ", typeof(double), null, MappingType.Element);
                this.Columns.Add(this.columnViewDirectionZ);
                this.columnIsOnSheet = new DataColumn("IsOnSheet", typeof(bool), null, MappingType.Element);
                this.Columns.Add(this.columnIsOnSheet);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnElementID, this.columnProjectFileSnapshotID }, true));
                this.columnElementID.AllowDBNull = false;
                this.columnProjectFileSnapshotID.AllowDBNull = false;
            }
            public ProjectViewRow NewProjectViewRow() { return ((ProjectViewRow)(this.NewRow())); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ProjectViewRow(builder); }
            protected override global::System.Type GetRowType() { return typeof(ProjectViewRow); }
            public void RemoveProjectViewRow(ProjectViewRow row) { this.Rows.Remove(row); }
        }
        public partial class ProjectViewRow : DataRow {
            public bool IsElementIDNull() { return this.IsNull(this.tableProjectView.ElementIDColumn); }
            public void SetElementIDNull() { this[this.tableProjectView.ElementIDColumn] = global::System.Convert.DBNull; }
            public bool IsProjectFileSnapshotIDNull() { return this.IsNull(this.tableProjectView.ProjectFileSnapshotIDColumn); }
            public void SetProjectFileSnapshotIDNull() { this[this.tableProjectView.ProjectFileSnapshotIDColumn] = global::System.Convert.DBNull; }
            public bool IsNameNull() { return this.IsNull(this.tableProjectView.NameColumn); }
            public void SetNameNull() { this[this.tableProjectView.NameColumn] = global::System.Convert.DBNull; }
            public bool IsIsActiveViewNull() { return this.IsNull(this.tableProjectView.IsActiveViewColumn); }
            public void SetIsActiveViewNull() { this[this.tableProjectView.IsActiveViewColumn] = global::System.Convert.DBNull; }
            public bool IsViewDetailLevelIDNull() { return this.IsNull(this.tableProjectView.ViewDetailLevelIDColumn); }
            public void SetViewDetailLevelIDNull() { this[this.tableProjectView.ViewDetailLevelIDColumn] = global::System.Convert.DBNull; }
            public bool IsViewDisciplineIDNull() { return this.IsNull(this.tableProjectView.ViewDisciplineIDColumn); }
            public void SetViewDisciplineIDNull() { this[this.tableProjectView.ViewDisciplineIDColumn] = global::System.Convert.DBNull; }
            public bool IsDisplayStyleIDNull() { return this.IsNull(this.tableProjectView.DisplayStyleIDColumn); }
            public void SetDisplayStyleIDNull() { this[this.tableProjectView.DisplayStyleIDColumn] = global::System.Convert.DBNull; }
            public bool IsGeneratedByLevelElementIDNull() { return this.IsNull(this.tableProjectView.GeneratedByLevelElementIDColumn); }
            public void SetGeneratedByLevelElementIDNull() { this[this.tableProjectView.GeneratedByLevelElementIDColumn] = global::System.Convert.DBNull; }
            public bool IsIsAssemblyViewNull() { return this.IsNull(this.tableProjectView.IsAssemblyViewColumn); }
            public void SetIsAssemblyViewNull() { this[this.tableProjectView.IsAssemblyViewColumn] = global::System.Convert.DBNull; }
            public bool IsIsTemplateNull() { return this.IsNull(this.tableProjectView.IsTemplateColumn); }
            public void SetIsTemplateNull() { this[this.tableProjectView.IsTemplateColumn] = global::System.Convert.DBNull; }
            public bool IsOriginXNull() { return this.IsNull(this.tableProjectView.OriginXColumn); }
            public void SetOriginXNull() { this[this.tableProjectView.OriginXColumn] = global::System.Convert.DBNull; }
            public bool IsOriginYNull() { return this.IsNull(this.tableProjectView.OriginYColumn); }
            public void SetOriginYNull() { this[this.tableProjectView.OriginYColumn] = global::System.Convert.DBNull; }
            public bool IsOriginZNull() { return this.IsNull(this.tableProjectView.OriginZColumn); }
            public void SetOriginZNull() { this[this.tableProjectView.OriginZColumn] = global::System.Convert.DBNull; }
            public bool IsPinnedNull() { return this.IsNull(this.tableProjectView.PinnedColumn); }
            public void SetPinnedNull() { this[this.tableProjectView.PinnedColumn] = global::System.Convert.DBNull; }
            public bool IsRevealConstraintsModeNull() { return this.IsNull(this.tableProjectView.RevealConstraintsModeColumn); }
            public void SetRevealConstraintsModeNull() { this[this.tableProjectView.RevealConstraintsModeColumn] = global::System.Convert.DBNull; }
            public bool IsRightDirectionXNull() { return this.IsNull(this.tableProjectView.RightDirectionXColumn); }
            public void SetRightDirectionXNull() { this[this.tableProjectView.RightDirectionXColumn] = global::System.Convert.DBNull; }
            public bool IsRightDirectionYNull() { return this.IsNull(this.tableProjectView.RightDirectionYColumn); }
            public void SetRightDirectionYNull() { this[this.tableProjectView.RightDirectionYColumn] = global::System.Convert.DBNull; }
            public bool IsRightDirectionZNull() { return this.IsNull(this.tableProjectView.RightDirectionZColumn); }
            public void SetRightDirectionZNull() { this[this.tableProjectView.RightDirectionZColumn] = global::System.Convert.DBNull; }
            public bool IsScaleNull() { return this.IsNull(this.tableProjectView.ScaleColumn); }
            public void SetScaleNull() { this[this.tableProjectView.ScaleColumn] = global::System.Convert.DBNull; }
            public int ViewTypeID { get { return ColumnValue<int>(this, this.tableProjectView.ViewTypeIDColumn); } set { this[this.tableProjectView.ViewTypeIDColumn] = value; } }
            public bool IsViewTypeIDNull() { return this.IsNull(this.tableProjectView.ViewTypeIDColumn); }
            public void SetViewTypeIDNull() { this[this.tableProjectView.ViewTypeIDColumn] = global::System.Convert.DBNull; }
            public double UpDirectionX { get { return ColumnValue<double>(this, this.tableProjectView.UpDirectionXColumn); } set { this[this.tableProjectView.UpDirectionXColumn] = value; } }
            public bool IsUpDirectionXNull() { return this.IsNull(this.tableProjectView.UpDirectionXColumn); }
            public void SetUpDirectionXNull() { this[this.tableProjectView.UpDirectionXColumn] = global::System.Convert.DBNull; }
            public double UpDirectionY { get { return ColumnValue<double>(this, this.tableProjectView.UpDirectionYColumn); } set { this[this.tableProjectView.UpDirectionYColumn] = value; } }
            public bool IsUpDirectionYNull() { return this.IsNull(this.tableProjectView.UpDirectionYColumn); }
            public void SetUpDirectionYNull() { this[this.tableProjectView.UpDirectionYColumn] = global::System.Convert.DBNull; }
            public double UpDirectionZ { get { return ColumnValue<double>(this, this.tableProjectView.UpDirectionZColumn); } set { this[this.tableProjectView.UpDirectionZColumn] = value; } }
            public bool IsUpDirectionZNull() { return this.IsNull(this.tableProjectView.UpDirectionZColumn); }
            public void SetUpDirectionZNull() { this[this.tableProjectView.UpDirectionZColumn] = global::System.Convert.DBNull; }
            public double ViewDirectionX { get { return ColumnValue<double>(this, this.tableProjectView.ViewDirectionXColumn); } set { this[this.tableProjectView.ViewDirectionXColumn] = value; } }
            public bool IsViewDirectionXNull() { return this.IsNull(this.tableProjectView.ViewDirectionXColumn); }
            public void SetViewDirectionXNull() { this[this.tableProjectView.ViewDirectionXColumn] = global::System.Convert.DBNull; }
            public double ViewDirectionY { get { return ColumnValue<double>(this, this.tableProjectView.ViewDirectionYColumn); } set { this[this.tableProjectView.ViewDirectionYColumn] = value; } }
            public bool IsViewDirectionYNull() { return this.IsNull(this.tableProjectView.ViewDirectionYColumn); }
            public void SetViewDirectionYNull() { this[this.tableProjectView.ViewDirectionYColumn] = global::System.Convert.DBNull; }
            public double ViewDirectionZ { get { return ColumnValue<double>(this, this.tableProjectView.ViewDirectionZColumn); } set { this[this.tableProjectView.ViewDirectionZColumn] = value; } }
            public bool IsViewDirectionZNull() { return this.IsNull(this.tableProjectView.ViewDirectionZColumn); }
            public void SetViewDirectionZNull() { this[this.tableProjectView.ViewDirectionZColumn] = global::System.Convert.DBNull; }
            public bool IsOnSheet { get { return ColumnValue<bool>(this, this.tableProjectView.IsOnSheetColumn); } set { this[this.tableProjectView.IsOnSheetColumn] = value; } }
            public bool IsIsOnSheetNull() { return this.IsNull(this.tableProjectView.IsOnSheetColumn); }
            public void SetIsOnSheetNull() { this[this.tableProjectView.IsOnSheetColumn] = global::System.Convert.DBNull; }
            public ProjectFileSnapshotRow ProjectFileSnapshotRow {
                get { return ((ProjectFileSnapshotRow)(this.GetParentRow(this.Table.ParentRelations["FK_ProjectView_ProjectFileSnapshot"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_ProjectView_ProjectFileSnapshot"]); }
            }
            public ProjectLevelRow ProjectLevelRow {
                get { return ((ProjectLevelRow)(this.GetParentRow(this.Table.ParentRelations["FK_ProjectView_ProjectLevel"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_ProjectView_ProjectLevel"]); }
            }
            public ViewDetailLevelRow ViewDetailLevelRow {
                get { return ((ViewDetailLevelRow)(this.GetParentRow(this.Table.ParentRelations["FK_ProjectView_ViewDetailLevel"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_ProjectView_ViewDetailLevel"]); }
            }
            public ViewDisciplineRow ViewDisciplineRow {
                get { return ((ViewDisciplineRow)(this.GetParentRow(this.Table.ParentRelations["FK_ProjectView_ViewDiscipline"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_ProjectView_ViewDiscipline"]); }
            }
            public DisplayStyleRow DisplayStyleRow {
                get { return ((DisplayStyleRow)(this.GetParentRow(this.Table.ParentRelations["FK_ProjectView_DisplayStyle"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_ProjectView_DisplayStyle"]); }
            }
            public ViewTypeRow ViewTypeRow {
                get { return ((ViewTypeRow)(this.GetParentRow(this.Table.ParentRelations["FK_ProjectView_ViewType"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_ProjectView_ViewType"]); }
            }
            public ProjectGroupInstanceRow[] GetProjectGroupInstanceRows() {
                if ((this.Table.ChildRelations["FK_ProjectView_ProjectGroupInstance"] == null)) { return new ProjectGroupInstanceRow[0]; }
                return ((ProjectGroupInstanceRow[])(this.GetChildRows(this.Table.ChildRelations["FK_ProjectView_ProjectGroupInstance"])));
            }
            public ProjectFamilyInstanceRow[] GetProjectFamilyInstanceRows() {
                if ((this.Table.ChildRelations["FK_ProjectView_ProjectFamilyInstance"] == null)) { return new ProjectFamilyInstanceRow[0]; }
                return ((ProjectFamilyInstanceRow[])(this.GetChildRows(this.Table.ChildRelations["FK_ProjectView_ProjectFamilyInstance"])));
            }
            public ProjectImportAndLinkRow[] GetProjectImportAndLinkRows() {
                if ((this.Table.ChildRelations["FK_ProjectView_ProjectImportAndLink"] == null)) { return new ProjectImportAndLinkRow[0]; }
                return ((ProjectImportAndLinkRow[])(this.GetChildRows(this.Table.ChildRelations["FK_ProjectView_ProjectImportAndLink"])));
            }
        }
        public class ProjectViewRowChangeEvent : global::System.EventArgs {
            private ProjectViewRow eventRow;
            private DataRowAction eventAction;
            public ProjectViewRowChangeEvent(ProjectViewRow row, DataRowAction action) { this.eventRow = row; this.eventAction = action; }
            public ProjectViewRow Row { get { return this.eventRow; } }
            public DataRowAction Action { get { return this.eventAction; } }
        }
        public partial class ViewDetailLevelDataTable : global::System.Data.TypedTableBase<ViewDetailLevelRow> {
            private DataColumn columnID;
            public ViewDetailLevelDataTable() {
                this.TableName = global::EncodedStrings.StringStore.Get(2710);
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            internal ViewDetailLevelDataTable(DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) { this.CaseSensitive = table.CaseSensitive; }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) { this.Locale = table.Locale; }
                if ((table.Namespace != table.DataSet.Namespace)) { this.Namespace = table.Namespace; }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            protected ViewDetailLevelDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context) {
                this.InitVars();
            }
            public DataColumn IDColumn { get { return this.columnID; } }
            public int Count { get { return this.Rows.Count; } }
            public ViewDetailLevelRow this[int index] { get { return ((ViewDetailLevelRow)(this.Rows[index])); } }
            public void AddViewDetailLevelRow(ViewDetailLevelRow row) { this.Rows.Add(row); }
            public ViewDetailLevelRow AddViewDetailLevelRow(int ID) {
                ViewDetailLevelRow rowViewDetailLevelRow = ((ViewDetailLevelRow)(this.NewRow()));
                object[] columnValuesArray = new object[] { ID };
                rowViewDetailLevelRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowViewDetailLevelRow);
                return rowViewDetailLevelRow;
            }
            public ViewDetailLevelRow FindByID(int ID) {
                return ((ViewDetailLevelRow)(this.Rows.Find(new object[] { ID })));
            }
            public override DataTable Clone() {
                ViewDetailLevelDataTable cln = ((ViewDetailLevelDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            protected override DataTable CreateInstance() { return new ViewDetailLevelDataTable(); }
            internal void InitVars() {
                this.columnID = this.Columns["ID"];
            }
            private void InitClass() {
                this.columnID = new DataColumn("ID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnID);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnID }, true));
                this.columnID.AllowDBNull = false;
            }
            public ViewDetailLevelRow NewViewDetailLevelRow() { return ((ViewDetailLevelRow)(this.NewRow())); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ViewDetailLevelRow(builder); }
            protected override global::System.Type GetRowType() { return typeof(ViewDetailLevelRow); }
            public void RemoveViewDetailLevelRow(ViewDetailLevelRow row) { this.Rows.Remove(row); }
        }
        public partial class ViewDetailLevelRow : DataRow {
            private ViewDetailLevelDataTable tableViewDetailLevel;
            internal ViewDetailLevelRow(DataRowBuilder rb) : base(rb) { this.tableViewDetailLevel = ((ViewDetailLevelDataTable)(this.Table)); }
            public int ID { get { return ColumnValue<int>(this, this.tableViewDetailLevel.IDColumn); } set { this[this.tableViewDetailLevel.IDColumn] = value; } }
            public bool IsIDNull() { return this.IsNull(this.tableViewDetailLevel.IDColumn); }
            public void SetIDNull() { this[this.tableViewDetailLevel.IDColumn] = global::System.Convert.DBNull; }
            public ProjectViewRow[] GetProjectViewRows() {
                if ((this.Table.ChildRelations["FK_ProjectView_ViewDetailLevel"] == null)) { return new ProjectViewRow[0]; }
                return ((ProjectViewRow[])(this.GetChildRows(this.Table.ChildRelations["FK_ProjectView_ViewDetailLevel"])));
            }
        }
        public class ViewDetailLevelRowChangeEvent : global::System.EventArgs {
            private ViewDetailLevelRow eventRow;
            private DataRowAction eventAction;
            public ViewDetailLevelRowChangeEvent(ViewDetailLevelRow row, DataRowAction action) { this.eventRow = row; this.eventAction = action; }
            public ViewDetailLevelRow Row { get { return this.eventRow; } }
            public DataRowAction Action { get { return this.eventAction; } }
        }
        public partial class ViewDisciplineDataTable : global::System.Data.TypedTableBase<ViewDisciplineRow> {
            private DataColumn columnID;
            public ViewDisciplineDataTable() {
                this.TableName = global::EncodedStrings.StringStore.Get(2744);
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            internal ViewDisciplineDataTable(DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) { this.CaseSensitive = table.CaseSensitive; }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) { this.Locale = table.Locale; }
                if ((table.Namespace != table.DataSet.Namespace)) { this.Namespace = table.Namespace; }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            protected ViewDisciplineDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context) {
                this.InitVars();
            }
            public DataColumn IDColumn { get { return this.columnID; } }
            public int Count { get { return this.Rows.Count; } }
            public ViewDisciplineRow this[int index] { get { return ((ViewDisciplineRow)(this.Rows[index])); } }
            public void AddViewDisciplineRow(ViewDisciplineRow row) { this.Rows.Add(row); }
            public ViewDisciplineRow AddViewDisciplineRow(int ID) {
                ViewDisciplineRow rowViewDisciplineRow = ((ViewDisciplineRow)(this.NewRow()));
                object[] columnValuesArray = new object[] { ID };
                rowViewDisciplineRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowViewDisciplineRow);
                return rowViewDisciplineRow;
            }
            public ViewDisciplineRow FindByID(int ID) {
                return ((ViewDisciplineRow)(this.Rows.Find(new object[] { ID })));
            }
            public override DataTable Clone() {
                ViewDisciplineDataTable cln = ((ViewDisciplineDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            protected override DataTable CreateInstance() { return new ViewDisciplineDataTable(); }
            internal void InitVars() {
                this.columnID = this.Columns["ID"];
            }
            private void InitClass() {
                this.columnID = new DataColumn("ID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnID);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnID }, true));
                this.columnID.AllowDBNull = false;
            }
            public ViewDisciplineRow NewViewDisciplineRow() { return ((ViewDisciplineRow)(this.NewRow())); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ViewDisciplineRow(builder); }
            protected override global::System.Type GetRowType() { return typeof(ViewDisciplineRow); }
            public void RemoveViewDisciplineRow(ViewDisciplineRow row) { this.Rows.Remove(row); }
        }
        public partial class ViewDisciplineRow : DataRow {
            private ViewDisciplineDataTable tableViewDiscipline;
            internal ViewDisciplineRow(DataRowBuilder rb) : base(rb) { this.tableViewDiscipline = ((ViewDisciplineDataTable)(this.Table)); }
            public int ID { get { return ColumnValue<int>(this, this.tableViewDiscipline.IDColumn); } set { this[this.tableViewDiscipline.IDColumn] = value; } }
            public bool IsIDNull() { return this.IsNull(this.tableViewDiscipline.IDColumn); }
            public void SetIDNull() { this[this.tableViewDiscipline.IDColumn] = global::System.Convert.DBNull; }
            public ProjectViewRow[] GetProjectViewRows() {
                if ((this.Table.ChildRelations["FK_ProjectView_ViewDiscipline"] == null)) { return new ProjectViewRow[0]; }
                return ((ProjectViewRow[])(this.GetChildRows(this.Table.ChildRelations["FK_ProjectView_ViewDiscipline"])));
            }
        }
        public class ViewDisciplineRowChangeEvent : global::System.EventArgs {
            private ViewDisciplineRow eventRow;
            private DataRowAction eventAction;
            public ViewDisciplineRowChangeEvent(ViewDisciplineRow row, DataRowAction action) { this.eventRow = row; this.eventAction = action; }
            public ViewDisciplineRow Row { get { return this.eventRow; } }
            public DataRowAction Action { get { return this.eventAction; } }
        }
        public partial class DisplayStyleDataTable : global::System.Data.TypedTableBase<DisplayStyleRow> {
            private DataColumn columnID;
            public DisplayStyleDataTable() {
                this.TableName = global::EncodedStrings.StringStore.Get(2776);
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            internal DisplayStyleDataTable(DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) { this.CaseSensitive = table.CaseSensitive; }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) { this.Locale = table.Locale; }
                if ((table.Namespace != table.DataSet.Namespace)) { this.Namespace = table.Namespace; }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            protected DisplayStyleDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context) {
                this.InitVars();
            }
            public DataColumn IDColumn { get { return this.columnID; } }
            public int Count { get { return this.Rows.Count; } }
            public DisplayStyleRow this[int index] { get { return ((DisplayStyleRow)(this.Rows[index])); } }
            public void AddDisplayStyleRow(DisplayStyleRow row) { this.Rows.Add(row); }
            public DisplayStyleRow AddDisplayStyleRow(int ID) {
                DisplayStyleRow rowDisplayStyleRow = ((DisplayStyleRow)(this.NewRow()));
                object[] columnValuesArray = new object[] { ID };
                rowDisplayStyleRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowDisplayStyleRow);
                return rowDisplayStyleRow;
            }
            public DisplayStyleRow FindByID(int ID) {
                return ((DisplayStyleRow)(this.Rows.Find(new object[] { ID })));
            }
            public override DataTable Clone() {
                DisplayStyleDataTable cln = ((DisplayStyleDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            protected override DataTable CreateInstance() { return new DisplayStyleDataTable(); }
            internal void InitVars() {
                this.columnID = this.Columns["ID"];
            }
            private void InitClass() {
                this.columnID = new DataColumn("ID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnID);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnID }, true));
                this.columnID.AllowDBNull = false;
            }
            public DisplayStyleRow NewDisplayStyleRow() { return ((DisplayStyleRow)(this.NewRow())); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new DisplayStyleRow(builder); }
            protected override global::System.Type GetRowType() { return typeof(DisplayStyleRow); }
            public void RemoveDisplayStyleRow(DisplayStyleRow row) { this.Rows.Remove(row); }
        }
        public partial class DisplayStyleRow : DataRow {
            private DisplayStyleDataTable tableDisplayStyle;
            internal DisplayStyleRow(DataRowBuilder rb) : base(rb) { this.tableDisplayStyle = ((DisplayStyleDataTable)(this.Table)); }
            public int ID { get { return ColumnValue<int>(this, this.tableDisplayStyle.IDColumn); } set { this[this.tableDisplayStyle.IDColumn] = value; } }
            public bool IsIDNull() { return this.IsNull(this.tableDisplayStyle.IDColumn); }
            public void SetIDNull() { this[this.tableDisplayStyle.IDColumn] = global::System.Convert.DBNull; }
            public ProjectViewRow[] GetProjectViewRows() {
                if ((this.Table.ChildRelations["FK_ProjectView_DisplayStyle"] == null)) { return new ProjectViewRow[0]; }
                return ((ProjectViewRow[])(this.GetChildRows(this.Table.ChildRelations["FK_ProjectView_DisplayStyle"])));
            }
        }
        public class DisplayStyleRowChangeEvent : global::System.EventArgs {
            private DisplayStyleRow eventRow;
            private DataRowAction eventAction;
            public DisplayStyleRowChangeEvent(DisplayStyleRow row, DataRowAction action) { this.eventRow = row; this.eventAction = action; }
            public DisplayStyleRow Row { get { return this.eventRow; } }
            public DataRowAction Action { get { return this.eventAction; } }
        }
        public partial class ViewTypeDataTable : global::System.Data.TypedTableBase<ViewTypeRow> {
            private DataColumn columnID;
            private DataColumn columnDisplayName;
            public ViewTypeDataTable() {
                this.TableName = global::EncodedStrings.StringStore.Get(2804);
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            internal ViewTypeDataTable(DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) { this.CaseSensitive = table.CaseSensitive; }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) { this.Locale = table.Locale; }
                if ((table.Namespace != table.DataSet.Namespace)) { this.Namespace = table.Namespace; }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            protected ViewTypeDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context) {
                this.InitVars();
            }
            public DataColumn IDColumn { get { return this.columnID; } }
            public DataColumn DisplayNameColumn { get { return this.columnDisplayName; } }
            public int Count { get { return this.Rows.Count; } }
            public ViewTypeRow this[int index] { get { return ((ViewTypeRow)(this.Rows[index])); } }
            public void AddViewTypeRow(ViewTypeRow row) { this.Rows.Add(row); }
            public ViewTypeRow AddViewTypeRow(int ID, string DisplayName) {
                ViewTypeRow rowViewTypeRow = ((ViewTypeRow)(this.NewRow()));
                object[] columnValuesArray = new object[] { ID, DisplayName };
                rowViewTypeRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowViewTypeRow);
                return rowViewTypeRow;
            }
            public ViewTypeRow FindByID(int ID) {
                return ((ViewTypeRow)(this.Rows.Find(new object[] { ID })));
            }
            public override DataTable Clone() {
                ViewTypeDataTable cln = ((ViewTypeDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            protected override DataTable CreateInstance() { return new ViewTypeDataTable(); }
            internal void InitVars() {
                this.columnID = this.Columns["ID"];
                this.columnDisplayName = this.Columns["DisplayName"];
            }
            private void InitClass() {
                this.columnID = new DataColumn("ID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnID);
                this.columnDisplayName = new DataColumn("DisplayName", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnDisplayName);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnID }, true));
                this.columnID.AllowDBNull = false;
            }
            public ViewTypeRow NewViewTypeRow() { return ((ViewTypeRow)(this.NewRow())); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ViewTypeRow(builder); }
            protected override global::System.Type GetRowType() { return typeof(ViewTypeRow); }
            public void RemoveViewTypeRow(ViewTypeRow row) { this.Rows.Remove(row); }
        }
        public partial class ViewTypeRow : DataRow {
            private ViewTypeDataTable tableViewType;
            internal ViewTypeRow(DataRowBuilder rb) : base(rb) { this.tableViewType = ((ViewTypeDataTable)(this.Table)); }
            public int ID { get { return ColumnValue<int>(this, this.tableViewType.IDColumn); } set { this[this.tableViewType.IDColumn] = value; } }
            public bool IsIDNull() { return this.IsNull(this.tableViewType.IDColumn); }
            public void SetIDNull() { this[this.tableViewType.IDColumn] = global::System.Convert.DBNull; }
            public string DisplayName { get { return ColumnValue<string>(this, this.tableViewType.DisplayNameColumn); } set { this[this.tableViewType.DisplayNameColumn] = value; } }
            public bool IsDisplayNameNull() { return this.IsNull(this.tableViewType.DisplayNameColumn); }
            public void SetDisplayNameNull() { this[this.tableViewType.DisplayNameColumn] = global::System.Convert.DBNull; }
            public ProjectViewRow[] GetProjectViewRows() {
                if ((this.Table.ChildRelations["FK_ProjectView_ViewType"] == null)) { return new ProjectViewRow[0]; }
                return ((ProjectViewRow[])(this.GetChildRows(this.Table.ChildRelations["FK_ProjectView_ViewType"])));
            }
        }
        public class ViewTypeRowChangeEvent : global::System.EventArgs {
            private ViewTypeRow eventRow;
            private DataRowAction eventAction;
            public ViewTypeRowChangeEvent(ViewTypeRow row, DataRowAction action) { this.eventRow = row; this.eventAction = action; }
            public ViewTypeRow Row { get { return this.eventRow; } }
            public DataRowAction Action { get { return this.eventAction; } }
        }
        public partial class ProjectDataTable : global::System.Data.TypedTableBase<ProjectRow> {
            private DataColumn columnStateOrProvince;
            private DataColumn columnPostalCode;
            private DataColumn columnCountryName;
            private DataColumn columnContact;
            private DataColumn columnOrganizationName;
            private DataColumn columnOrganizationDescription;
            private DataColumn columnDateCreated;
            private DataColumn columnLastSaveTime;
            private DataColumn columnID;
            private DataColumn columnDescription;
            private DataColumn columnProjectNumber;
            private DataColumn columnStreetAddress1;
            private DataColumn columnStreetAddress2;
            private DataColumn columnCity;
            public ProjectDataTable() {
                this.TableName = global::EncodedStrings.StringStore.Get(2824);
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            internal ProjectDataTable(DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) { this.CaseSensitive = table.CaseSensitive; }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) { this.Locale = table.Locale; }
                if ((table.Namespace != table.DataSet.Namespace)) { this.Namespace = table.Namespace; }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            protected ProjectDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context) {
                this.InitVars();
            }
            public DataColumn StateOrProvinceColumn { get { return this.columnStateOrProvince; } }
            public DataColumn PostalCodeColumn { get { return this.columnPostalCode; } }
            public DataColumn CountryNameColumn { get { return this.columnCountryName; } }
            public DataColumn ContactColumn { get { return this.columnContact; } }
            public DataColumn OrganizationNameColumn { get { return this.columnOrganizationName; } }
            public DataColumn OrganizationDescriptionColumn { get { return this.columnOrganizationDescription; } }
            public DataColumn DateCreatedColumn { get { return this.columnDateCreated; } }
            public DataColumn LastSaveTimeColumn { get { return this.columnLastSaveTime; } }
            public DataColumn IDColumn { get { return this.columnID; } }
            public DataColumn DescriptionColumn { get { return this.columnDescription; } }
            public DataColumn ProjectNumberColumn { get { return this.columnProjectNumber; } }
            public DataColumn StreetAddress1Column { get { return this.columnStreetAddress1; } }
            public DataColumn StreetAddress2Column { get { return this.columnStreetAddress2; } }
            public DataColumn CityColumn { get { return this.columnCity; } }
            public int Count { get { return this.Rows.Count; } }
            public ProjectRow this[int index] { get { return ((ProjectRow)(this.Rows[index])); } }
            public void AddProjectRow(ProjectRow row) { this.Rows.Add(row); }
            public ProjectRow AddProjectRow(string StateOrProvince, string PostalCode, string CountryName, string Contact, string OrganizationName, string OrganizationDescription, global::System.DateTime DateCreated, global::System.DateTime LastSaveTime, global::System.Guid ID, string Description, int ProjectNumber, string StreetAddress1, string StreetAddress2, string City) {
                ProjectRow rowProjectRow = ((ProjectRow)(this.NewRow()));
                object[] columnValuesArray = new object[] { StateOrProvince, PostalCode, CountryName, Contact, OrganizationName, OrganizationDescription, DateCreated, LastSaveTime, ID, Description, ProjectNumber, StreetAddress1, StreetAddress2, City };
                rowProjectRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowProjectRow);
                return rowProjectRow;
            }
            public ProjectRow FindByID(global::System.Guid ID) {
                return ((ProjectRow)(this.Rows.Find(new object[] { ID })));
            }
            public override DataTable Clone() {
                ProjectDataTable cln = ((ProjectDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            protected override DataTable CreateInstance() { return new ProjectDataTable(); }
            internal void InitVars() {
                this.columnStateOrProvince = this.Columns["StateOrProvince"];
                this.columnPostalCode = this.Columns["PostalCode"];
                this.columnCountryName = this.Columns["CountryName"];
                this.columnContact = this.Columns["Contact"];
                this.columnOrganizationName = this.Columns["OrganizationName"];
                this.columnOrganizationDescription = this.Columns["OrganizationDescription"];
                this.columnDateCreated = this.Columns["DateCreated"];
                this.columnLastSaveTime = this.Columns["LastSaveTime"];
                this.columnID = this.Columns["ID"];
                this.columnDescription = this.Columns["Description"];
                this.columnProjectNumber = this.Columns["ProjectNumber"];
                this.columnStreetAddress1 = this.Columns["StreetAddress1"];
                this.columnStreetAddress2 = this.Columns["StreetAddress2"];
                this.columnCity = this.Columns["City"];
            }
            private void InitClass() {
                this.columnStateOrProvince = new DataColumn("StateOrProvince", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnStateOrProvince);
                this.columnPostalCode = new DataColumn("PostalCode", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnPostalCode);
                this.columnCountryName = new DataColumn("CountryName", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnCountryName);
                this.columnContact = new DataColumn("Contact", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnContact);
                this.columnOrganizationName = new DataColumn("OrganizationName", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnOrganizationName);
                this.columnOrganizationDescription = new DataColumn("OrganizationDescription", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnOrganizationDescription);
                this.columnDateCreated = new DataColumn("DateCreated", typeof(global::System.DateTime), null, MappingType.Element);
                this.Columns.Add(this.columnDateCreated);
                this.columnLastSaveTime = new DataColumn("LastSaveTime", typeof(global::System.DateTime), null, MappingType.Element);
                this.Columns.Add(this.columnLastSaveTime);
                this.columnID = new DataColumn("ID", typeof(global::System.Guid), null, MappingType.Element);
                this.Columns.Add(this.columnID);
                this.columnDescription = new DataColumn("Description", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnDescription);
                this.columnProjectNumber = new DataColumn("ProjectNumber", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnProjectNumber);
                this.columnStreetAddress1 = new DataColumn("StreetAddress1", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnStreetAddress1);
                this.columnStreetAddress2 = new DataColumn("StreetAddress2", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnStreetAddress2);
                this.columnCity = new DataColumn("City", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnCity);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnID }, true));
                this.columnID.AllowDBNull = false;
            }
            public ProjectRow NewProjectRow() { return ((ProjectRow)(this.NewRow())); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ProjectRow(builder); }
            protected override global::System.Type GetRowType() { return typeof(ProjectRow); }
            public void RemoveProjectRow(ProjectRow row) { this.Rows.Remove(row); }
        }
        public partial class ProjectRow : DataRow {
            private ProjectDataTable tableProject;
            internal ProjectRow(DataRowBuilder rb) : base(rb) { this.tableProject = ((ProjectDataTable)(this.Table)); }
            public global::System.Guid ID { get { return ColumnValue<global::System.Guid>(this, this.tableProject.IDColumn); } set { this[this.tableProject.IDColumn] = value; } }
            public bool IsIDNull() { return this.IsNull(this.tableProject.IDColumn); }
            public void SetIDNull() { this[this.tableProject.IDColumn] = global::System.Convert.DBNull; }
            public string Description { get { return ColumnValue<string>(this, this.tableProject.DescriptionColumn); } set { this[this.tableProject.DescriptionColumn] = value; } }
            public int ProjectNumber { get { return ColumnValue<int>(this, this.tableProject.ProjectNumberColumn); } set { this[this.tableProject.ProjectNumberColumn] = value; } }
            public string StreetAddress1 { get { return ColumnValue<string>(this, this.tableProject.StreetAddress1Column); } set { this[this.tableProject.StreetAddress1Column] = value; } }
            public string StreetAddress2 { get { return ColumnValue<string>(this, this.tableProject.StreetAddress2Column); } set { this[this.tableProject.StreetAddress2Column] = value; } }
            public string City { get { return ColumnValue<string>(this, this.tableProject.CityColumn); } set { this[this.tableProject.CityColumn] = value; } }
        }
        public class ProjectRowChangeEvent : global::System.EventArgs {
            private ProjectRow eventRow;
            private DataRowAction eventAction;
            public ProjectRowChangeEvent(ProjectRow row, DataRowAction action) { this.eventRow = row; this.eventAction = action; }
            public ProjectRow Row { get { return this.eventRow; } }
            public DataRowAction Action { get { return this.eventAction; } }
        }
        public partial class ProjectMilestoneDataTable : global::System.Data.TypedTableBase<ProjectMilestoneRow> {
            private DataColumn columnID;
            private DataColumn columnProjectID;
            private DataColumn columnName;
            private DataColumn columnDescription;
            private DataColumn columnStartDate;
            private DataColumn columnEndDate;
            private DataColumn columnProjectID1;
            public ProjectMilestoneDataTable() {
                this.TableName = global::EncodedStrings.StringStore.Get(2842);
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            internal ProjectMilestoneDataTable(DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) { this.CaseSensitive = table.CaseSensitive; }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) { this.Locale = table.Locale; }
                if ((table.Namespace != table.DataSet.Namespace)) { this.Namespace = table.Namespace; }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            protected ProjectMilestoneDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context) {
                this.InitVars();
            }
            public DataColumn IDColumn { get { return this.columnID; } }
            public DataColumn ProjectIDColumn { get { return this.columnProjectID; } }
            public DataColumn NameColumn { get { return this.columnName; } }
            public DataColumn DescriptionColumn { get { return this.columnDescription; } }
            public DataColumn StartDateColumn { get { return this.columnStartDate; } }
            public DataColumn EndDateColumn { get { return this.columnEndDate; } }
            public DataColumn ProjectID1Column { get { return this.columnProjectID1; } }
            public int Count { get { return this.Rows.Count; } }
            public ProjectMilestoneRow this[int index] { get { return ((ProjectMilestoneRow)(this.Rows[index])); } }
            public void AddProjectMilestoneRow(ProjectMilestoneRow row) { this.Rows.Add(row); }
            public ProjectMilestoneRow AddProjectMilestoneRow(global::System.Guid ID, global::System.Guid ProjectID, string Name, string Description, global::System.DateTime StartDate, global::System.DateTime EndDate, global::System.Guid ProjectID1) {
                ProjectMilestoneRow rowProjectMilestoneRow = ((ProjectMilestoneRow)(this.NewRow()));
                object[] columnValuesArray = new object[] { ID, ProjectID, Name, Description, StartDate, EndDate, ProjectID1 };
                rowProjectMilestoneRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowProjectMilestoneRow);
                return rowProjectMilestoneRow;
            }
            public ProjectMilestoneRow FindByID(global::System.Guid ID) {
                return ((ProjectMilestoneRow)(this.Rows.Find(new object[] { ID })));
            }
            public override DataTable Clone() {
                ProjectMilestoneDataTable cln = ((ProjectMilestoneDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            protected override DataTable CreateInstance() { return new ProjectMilestoneDataTable(); }
            internal void InitVars() {
                this.columnID = this.Columns["ID"];
                this.columnProjectID = this.Columns["ProjectID"];
                this.columnName = this.Columns["Name"];
                this.columnDescription = this.Columns["Description"];
                this.columnStartDate = this.Columns["StartDate"];
                this.columnEndDate = this.Columns["EndDate"];
                this.columnProjectID1 = this.Columns["ProjectID1"];
            }
            private void InitClass() {
                this.columnID = new DataColumn("ID", typeof(global::System.Guid), null, MappingType.Element);
                this.Columns.Add(this.columnID);
                this.columnProjectID = new DataColumn("ProjectID", typeof(global::System.Guid), null, MappingType.Element);
                this.Columns.Add(this.columnProjectID);
                this.columnName = new DataColumn("Name", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnName);
                this.columnDescription = new DataColumn("Description", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnDescription);
                this.columnStartDate = new DataColumn("StartDate", typeof(global::System.DateTime), null, MappingType.Element);
                this.Columns.Add(this.columnStartDate);
                this.columnEndDate = new DataColumn("EndDate", typeof(global::System.DateTime), null, MappingType.Element);
                this.Columns.Add(this.columnEndDate);
                this.columnProjectID1 = new DataColumn("ProjectID1", typeof(global::System.Guid), null, MappingType.Element);
                this.Columns.Add(this.columnProjectID1);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnID }, true));
                this.columnID.AllowDBNull = false;
            }
            public ProjectMilestoneRow NewProjectMilestoneRow() { return ((ProjectMilestoneRow)(this.NewRow())); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ProjectMilestoneRow(builder); }
            protected override global::System.Type GetRowType() { return typeof(ProjectMilestoneRow); }
            public void RemoveProjectMilestoneRow(ProjectMilestoneRow row) { this.Rows.Remove(row); }
        }
        public partial class ProjectMilestoneRow : DataRow {
            public bool IsIDNull() { return this.IsNull(this.tableProjectMilestone.IDColumn); }
            public void SetIDNull() { this[this.tableProjectMilestone.IDColumn] = global::System.Convert.DBNull; }
            public bool IsProjectIDNull() { return this.IsNull(this.tableProjectMilestone.ProjectIDColumn); }
            public void SetProjectIDNull() { this[this.tableProjectMilestone.ProjectIDColumn] = global::System.Convert.DBNull; }
            public bool IsNameNull() { return this.IsNull(this.tableProjectMilestone.NameColumn); }
            public void SetNameNull() { this[this.tableProjectMilestone.NameColumn] = global::System.Convert.DBNull; }
            public bool IsDescriptionNull() { return this.IsNull(this.tableProjectMilestone.DescriptionColumn); }
            public void SetDescriptionNull() { this[this.tableProjectMilestone.DescriptionColumn] = global::System.Convert.DBNull; }
            public bool IsStartDateNull() { return this.IsNull(this.tableProjectMilestone.StartDateColumn); }
            public void SetStartDateNull() { this[this.tableProjectMilestone.StartDateColumn] = global::System.Convert.DBNull; }
            public bool IsEndDateNull() { return this.IsNull(this.tableProjectMilestone.EndDateColumn); }
            public void SetEndDateNull() { this[this.tableProjectMilestone.EndDateColumn] = global::System.Convert.DBNull; }
            public bool IsProjectID1Null() { return this.IsNull(this.tableProjectMilestone.ProjectID1Column); }
            public void SetProjectID1Null() { this[this.tableProjectMilestone.ProjectID1Column] = global::System.Convert.DBNull; }
            public ProjectRow ProjectRow {
                get { return ((ProjectRow)(this.GetParentRow(this.Table.ParentRelations["FK_ProjectMilestone_Project"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_ProjectMilestone_Project"]); }
            }
        }
        public class ProjectMilestoneRowChangeEvent : global::System.EventArgs {
            private ProjectMilestoneRow eventRow;
            private DataRowAction eventAction;
            public ProjectMilestoneRowChangeEvent(ProjectMilestoneRow row, DataRowAction action) { this.eventRow = row; this.eventAction = action; }
            public ProjectMilestoneRow Row { get { return this.eventRow; } }
            public DataRowAction Action { get { return this.eventAction; } }
        }
        public partial class WarningSeverityDataTable : global::System.Data.TypedTableBase<WarningSeverityRow> {
            private DataColumn columnID;
            public WarningSeverityDataTable() {
                this.TableName = global::EncodedStrings.StringStore.Get(2878);
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            internal WarningSeverityDataTable(DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) { this.CaseSensitive = table.CaseSensitive; }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) { this.Locale = table.Locale; }
                if ((table.Namespace != table.DataSet.Namespace)) { this.Namespace = table.Namespace; }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            protected WarningSeverityDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context) {
                this.InitVars();
            }
            public DataColumn IDColumn { get { return this.columnID; } }
            public int Count { get { return this.Rows.Count; } }
            public WarningSeverityRow this[int index] { get { return ((WarningSeverityRow)(this.Rows[index])); } }
            public void AddWarningSeverityRow(WarningSeverityRow row) { this.Rows.Add(row); }
            public WarningSeverityRow AddWarningSeverityRow(int ID) {
                WarningSeverityRow rowWarningSeverityRow = ((WarningSeverityRow)(this.NewRow()));
                object[] columnValuesArray = new object[] { ID };
                rowWarningSeverityRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowWarningSeverityRow);
                return rowWarningSeverityRow;
            }
            public WarningSeverityRow FindByID(int ID) {
                return ((WarningSeverityRow)(this.Rows.Find(new object[] { ID })));
            }
            public override DataTable Clone() {
                WarningSeverityDataTable cln = ((WarningSeverityDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            protected override DataTable CreateInstance() { return new WarningSeverityDataTable(); }
            internal void InitVars() {
                this.columnID = this.Columns["ID"];
            }
            private void InitClass() {
                this.columnID = new DataColumn("ID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnID);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnID }, true));
                this.columnID.AllowDBNull = false;
            }
            public WarningSeverityRow NewWarningSeverityRow() { return ((WarningSeverityRow)(this.NewRow())); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new WarningSeverityRow(builder); }
            protected override global::System.Type GetRowType() { return typeof(WarningSeverityRow); }
            public void RemoveWarningSeverityRow(WarningSeverityRow row) { this.Rows.Remove(row); }
        }
        public partial class WarningSeverityRow : DataRow {
            private WarningSeverityDataTable tableWarningSeverity;
            internal WarningSeverityRow(DataRowBuilder rb) : base(rb) { this.tableWarningSeverity = ((WarningSeverityDataTable)(this.Table)); }
            public int ID { get { return ColumnValue<int>(this, this.tableWarningSeverity.IDColumn); } set { this[this.tableWarningSeverity.IDColumn] = value; } }
            public bool IsIDNull() { return this.IsNull(this.tableWarningSeverity.IDColumn); }
            public void SetIDNull() { this[this.tableWarningSeverity.IDColumn] = global::System.Convert.DBNull; }
            public ProjectWarningRow[] GetProjectWarningRows() {
                if ((this.Table.ChildRelations["FK_ProjectWarning_WarningSeverity"] == null)) { return new ProjectWarningRow[0]; }
                return ((ProjectWarningRow[])(this.GetChildRows(this.Table.ChildRelations["FK_ProjectWarning_WarningSeverity"])));
            }
        }
        public class WarningSeverityRowChangeEvent : global::System.EventArgs {
            private WarningSeverityRow eventRow;
            private DataRowAction eventAction;
            public WarningSeverityRowChangeEvent(WarningSeverityRow row, DataRowAction action) { this.eventRow = row; this.eventAction = action; }
            public WarningSeverityRow Row { get { return this.eventRow; } }
            public DataRowAction Action { get { return this.eventAction; } }
        }
        public partial class ProjectWarningDataTable : global::System.Data.TypedTableBase<ProjectWarningRow> {
            private DataColumn columnProjectFileSnapshotID;
            private DataColumn columnProjectWorksetID;
            private DataColumn columnWarningSeverityID;
            private DataColumn columnProjectLevelElementID;
            private DataColumn columnElementID;
            private DataColumn columnDescription;
            private DataColumn columnDefaultResolution;
            public ProjectWarningDataTable() {
                this.TableName = global::EncodedStrings.StringStore.Get(2912);
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            internal ProjectWarningDataTable(DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) { this.CaseSensitive = table.CaseSensitive; }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) { this.Locale = table.Locale; }
                if ((table.Namespace != table.DataSet.Namespace)) { this.Namespace = table.Namespace; }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            protected ProjectWarningDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context) {
                this.InitVars();
            }
            public DataColumn ProjectFileSnapshotIDColumn { get { return this.columnProjectFileSnapshotID; } }
            public DataColumn ProjectWorksetIDColumn { get { return this.columnProjectWorksetID; } }
            public DataColumn WarningSeverityIDColumn { get { return this.columnWarningSeverityID; } }
            public DataColumn ProjectLevelElementIDColumn { get { return this.columnProjectLevelElementID; } }
            public DataColumn ElementIDColumn { get { return this.columnElementID; } }
            public DataColumn DescriptionColumn { get { return this.columnDescription; } }
            public DataColumn DefaultResolutionColumn { get { return this.columnDefaultResolution; } }
            public int Count { get { return this.Rows.Count; } }
            public ProjectWarningRow this[int index] { get { return ((ProjectWarningRow)(this.Rows[index])); } }
            public void AddProjectWarningRow(ProjectWarningRow row) { this.Rows.Add(row); }
            public ProjectWarningRow AddProjectWarningRow(global::System.Guid ProjectFileSnapshotID, int ProjectWorksetID, int WarningSeverityID, int ProjectLevelElementID, int ElementID, string Description, string DefaultResolution) {
                ProjectWarningRow rowProjectWarningRow = ((ProjectWarningRow)(this.NewRow()));
                object[] columnValuesArray = new object[] { ProjectFileSnapshotID, ProjectWorksetID, WarningSeverityID, ProjectLevelElementID, ElementID, Description, DefaultResolution };
                rowProjectWarningRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowProjectWarningRow);
                return rowProjectWarningRow;
            }
            public ProjectWarningRow FindByElementIDProjectFileSnapshotID(int ElementID, global::System.Guid ProjectFileSnapshotID) {
                return ((ProjectWarningRow)(this.Rows.Find(new object[] { ElementID, ProjectFileSnapshotID })));
            }
            public override DataTable Clone() {
                ProjectWarningDataTable cln = ((ProjectWarningDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            protected override DataTable CreateInstance() { return new ProjectWarningDataTable(); }
            internal void InitVars() {
                this.columnProjectFileSnapshotID = this.Columns["ProjectFileSnapshotID"];
                this.columnProjectWorksetID = this.Columns["ProjectWorksetID"];
                this.columnWarningSeverityID = this.Columns["WarningSeverityID"];
                this.columnProjectLevelElementID = this.Columns["ProjectLevelElementID"];
                this.columnElementID = this.Columns["ElementID"];
                this.columnDescription = this.Columns["Description"];
                this.columnDefaultResolution = this.Columns["DefaultResolution"];
            }
            private void InitClass() {
                this.columnProjectFileSnapshotID = new DataColumn("ProjectFileSnapshotID", typeof(global::System.Guid), null, MappingType.Element);
                this.Columns.Add(this.columnProjectFileSnapshotID);
                this.columnProjectWorksetID = new DataColumn("ProjectWorksetID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnProjectWorksetID);
                this.columnWarningSeverityID = new DataColumn("WarningSeverityID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnWarningSeverityID);
                this.columnProjectLevelElementID = new DataColumn("ProjectLevelElementID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnProjectLevelElementID);
                this.columnElementID = new DataColumn("ElementID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnElementID);
                this.columnDescription = new DataColumn("Description", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnDescription);
                this.columnDefaultResolution = new DataColumn("DefaultResolution", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnDefaultResolution);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnElementID, this.columnProjectFileSnapshotID }, true));
                this.columnElementID.AllowDBNull = false;
                this.columnProjectFileSnapshotID.AllowDBNull = false;
            }
            public ProjectWarningRow NewProjectWarningRow() { return ((ProjectWarningRow)(this.NewRow())); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ProjectWarningRow(builder); }
            protected override global::System.Type GetRowType() { return typeof(ProjectWarningRow); }
            public void RemoveProjectWarningRow(ProjectWarningRow row) { this.Rows.Remove(row); }
        }
        public partial class ProjectWarningRow : DataRow {
            private ProjectWarningDataTable tableProjectWarning;
            internal ProjectWarningRow(DataRowBuilder rb) : base(rb) { this.tableProjectWarning = ((ProjectWarningDataTable)(this.Table)); }
            public global::System.Guid ProjectFileSnapshotID { get { return ColumnValue<global::System.Guid>(this, this.tableProjectWarning.ProjectFileSnapshotIDColumn); } set { this[this.tableProjectWarning.ProjectFileSnapshotIDColumn] = value; } }
            public bool IsProjectFileSnapshotIDNull() { return this.IsNull(this.tableProjectWarning.ProjectFileSnapshotIDColumn); }
            public void SetProjectFileSnapshotIDNull() { this[this.tableProjectWarning.ProjectFileSnapshotIDColumn] = global::System.Convert.DBNull; }
            public int ProjectWorksetID { get { return ColumnValue<int>(this, this.tableProjectWarning.ProjectWorksetIDColumn); } set { this[this.tableProjectWarning.ProjectWorksetIDColumn] = value; } }
            public bool IsProjectWorksetIDNull() { return this.IsNull(this.tableProjectWarning.ProjectWorksetIDColumn); }
            public void SetProjectWorksetIDNull() { this[this.tableProjectWarning.ProjectWorksetIDColumn] = global::System.Convert.DBNull; }
            public int WarningSeverityID { get { return ColumnValue<int>(this, this.tableProjectWarning.WarningSeverityIDColumn); } set { this[this.tableProjectWarning.WarningSeverityIDColumn] = value; } }
            public bool IsWarningSeverityIDNull() { return this.IsNull(this.tableProjectWarning.WarningSeverityIDColumn); }
            public void SetWarningSeverityIDNull() { this[this.tableProjectWarning.WarningSeverityIDColumn] = global::System.Convert.DBNull; }
            public int ProjectLevelElementID { get { return ColumnValue<int>(this, this.tableProjectWarning.ProjectLevelElementIDColumn); } set { this[this.tableProjectWarning.ProjectLevelElementIDColumn] = value; } }
            public bool IsProjectLevelElementIDNull() { return this.IsNull(this.tableProjectWarning.ProjectLevelElementIDColumn); }
            public void SetProjectLevelElementIDNull() { this[this.tableProjectWarning.ProjectLevelElementIDColumn] = global::System.Convert.DBNull; }
            public int ElementID { get { return ColumnValue<int>(this, this.tableProjectWarning.ElementIDColumn); } set { this[this.tableProjectWarning.ElementIDColumn] = value; } }
            public bool IsElementIDNull() { return this.IsNull(this.tableProjectWarning.ElementIDColumn); }
            public void SetElementIDNull() { this[this.tableProjectWarning.ElementIDColumn] = global::System.Convert.DBNull; }
            public string Description { get { return ColumnValue<string>(this, this.tableProjectWarning.DescriptionColumn); } set { this[this.tableProjectWarning.DescriptionColumn] = value; } }
            public bool IsDescriptionNull() { return this.IsNull(this.tableProjectWarning.DescriptionColumn); }
            public void SetDescriptionNull() { this[this.tableProjectWarning.DescriptionColumn] = global::System.Convert.DBNull; }
            public string DefaultResolution { get { return ColumnValue<string>(this, this.tableProjectWarning.DefaultResolutionColumn); } set { this[this.tableProjectWarning.DefaultResolutionColumn] = value; } }
            public bool IsDefaultResolutionNull() { return this.IsNull(this.tableProjectWarning.DefaultResolutionColumn); }
            public void SetDefaultResolutionNull() { this[this.tableProjectWarning.DefaultResolutionColumn] = global::System.Convert.DBNull; }
            public ProjectFileSnapshotRow ProjectFileSnapshotRow {
                get { return ((ProjectFileSnapshotRow)(this.GetParentRow(this.Table.ParentRelations["FK_ProjectWarning_ElementSnapshot"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_ProjectWarning_ElementSnapshot"]); }
            }
            public ProjectWorksetRow ProjectWorksetRow {
                get { return ((ProjectWorksetRow)(this.GetParentRow(this.Table.ParentRelations["FK_ProjectWarning_ProjectWorkset"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_ProjectWarning_ProjectWorkset"]); }
            }
            public WarningSeverityRow WarningSeverityRow {
                get { return ((WarningSeverityRow)(this.GetParentRow(this.Table.ParentRelations["FK_ProjectWarning_WarningSeverity"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_ProjectWarning_WarningSeverity"]); }
            }
            public ProjectLevelRow ProjectLevelRow {
                get { return ((ProjectLevelRow)(this.GetParentRow(this.Table.ParentRelations["FK_ProjectWarning_ProjectLevelElementSnapshot"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_ProjectWarning_ProjectLevelElementSnapshot"]); }
            }
            public ProjectFamilyInstanceRow ProjectFamilyInstanceRow {
                get { return ((ProjectFamilyInstanceRow)(this.GetParentRow(this.Table.ParentRelations["FK_ProjectWarning_ProjectFamilyInstanceElementSnapshot"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_ProjectWarning_ProjectFamilyInstanceElementSnapshot"]); }
            }
        }
        public class ProjectWarningRowChangeEvent : global::System.EventArgs {
            private ProjectWarningRow eventRow;
            private DataRowAction eventAction;
            public ProjectWarningRowChangeEvent(ProjectWarningRow row, DataRowAction action) { this.eventRow = row; this.eventAction = action; }
            public ProjectWarningRow Row { get { return this.eventRow; } }
            public DataRowAction Action { get { return this.eventAction; } }
        }
        public partial class ProjectImportAndLinkDataTable : global::System.Data.TypedTableBase<ProjectImportAndLinkRow> {
            private DataColumn columnProjectExternalFileReferenceElementID;
            private DataColumn columnProjectFileSnapshotID;
            private DataColumn columnAttachmentTypeID;
            private DataColumn columnProjectWorksetID;
            private DataColumn columnSingleHostViewElementID;
            private DataColumn columnIsLinked;
            private DataColumn columnIsViewSpecific;
            private DataColumn columnHostViewName;
            private DataColumn columnReferencingSheetName;
            private DataColumn columnReferencingSheetNumber;
            private DataColumn columnPinned;
            private DataColumn columnElementID;
            public ProjectImportAndLinkDataTable() {
                this.TableName = global::EncodedStrings.StringStore.Get(2944);
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            internal ProjectImportAndLinkDataTable(DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) { this.CaseSensitive = table.CaseSensitive; }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) { this.Locale = table.Locale; }
                if ((table.Namespace != table.DataSet.Namespace)) { this.Namespace = table.Namespace; }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            protected ProjectImportAndLinkDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context) {
                this.InitVars();
            }
            public DataColumn ProjectExternalFileReferenceElementIDColumn { get { return this.columnProjectExternalFileReferenceElementID; } }
            public DataColumn ProjectFileSnapshotIDColumn { get { return this.columnProjectFileSnapshotID; } }
            public DataColumn AttachmentTypeIDColumn { get { return this.columnAttachmentTypeID; } }
            public DataColumn ProjectWorksetIDColumn { get { return this.columnProjectWorksetID; } }
            public DataColumn SingleHostViewElementIDColumn { get { return this.columnSingleHostViewElementID; } }
            public DataColumn IsLinkedColumn { get { return this.columnIsLinked; } }
            public DataColumn IsViewSpecificColumn { get { return this.columnIsViewSpecific; } }
            public DataColumn HostViewNameColumn { get { return this.columnHostViewName; } }
            public DataColumn ReferencingSheetNameColumn { get { return this.columnReferencingSheetName; } }
            public DataColumn ReferencingSheetNumberColumn { get { return this.columnReferencingSheetNumber; } }
            public DataColumn PinnedColumn { get { return this.columnPinned; } }
            public DataColumn ElementIDColumn { get { return this.columnElementID; } }
            public int Count { get { return this.Rows.Count; } }
            public ProjectImportAndLinkRow this[int index] { get { return ((ProjectImportAndLinkRow)(this.Rows[index])); } }
            public void AddProjectImportAndLinkRow(ProjectImportAndLinkRow row) { this.Rows.Add(row); }
            public ProjectImportAndLinkRow AddProjectImportAndLinkRow(int ProjectExternalFileReferenceElementID, global::System.Guid ProjectFileSnapshotID, int AttachmentTypeID, int ProjectWorksetID, int SingleHostViewElementID, bool IsLinked, bool IsViewSpecific, string HostViewName, string ReferencingSheetName, string ReferencingSheetNumber, bool Pinned, int ElementID) {
                ProjectImportAndLinkRow rowProjectImportAndLinkRow = ((ProjectImportAndLinkRow)(this.NewRow()));
                object[] columnValuesArray = new object[] { ProjectExternalFileReferenceElementID, ProjectFileSnapshotID, AttachmentTypeID, ProjectWorksetID, SingleHostViewElementID, IsLinked, IsViewSpecific, HostViewName, ReferencingSheetName, ReferencingSheetNumber, Pinned, ElementID };
                rowProjectImportAndLinkRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowProjectImportAndLinkRow);
                return rowProjectImportAndLinkRow;
            }
            public ProjectImportAndLinkRow FindByElementIDProjectFileSnapshotID(int ElementID, global::System.Guid ProjectFileSnapshotID) {
                return ((ProjectImportAndLinkRow)(this.Rows.Find(new object[] { ElementID, ProjectFileSnapshotID })));
            }
            public override DataTable Clone() {
                ProjectImportAndLinkDataTable cln = ((ProjectImportAndLinkDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            protected override DataTable CreateInstance() { return new ProjectImportAndLinkDataTable(); }
            internal void InitVars() {
                this.columnProjectExternalFileReferenceElementID = this.Columns["ProjectExternalFileReferenceElementID"];
                this.columnProjectFileSnapshotID = this.Columns["ProjectFileSnapshotID"];
                this.columnAttachmentTypeID = this.Columns["AttachmentTypeID"];
                this.columnProjectWorksetID = this.Columns["ProjectWorksetID"];
                this.columnSingleHostViewElementID = this.Columns["SingleHostViewElementID"];
                this.columnIsLinked = this.Columns["IsLinked"];
                this.columnIsViewSpecific = this.Columns["IsViewSpecific"];
                this.columnHostViewName = this.Columns["HostViewName"];
                this.columnReferencingSheetName = this.Columns["ReferencingSheetName"];
                this.columnReferencingSheetNumber = this.Columns["ReferencingSheetNumber"];
                this.columnPinned = this.Columns["Pinned"];
                this.columnElementID = this.Columns["ElementID"];
            }
            private void InitClass() {
                this.columnProjectExternalFileReferenceElementID = new DataColumn("ProjectExternalFileReferenceElementID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnProjectExternalFileReferenceElementID);
                this.columnProjectFileSnapshotID = new DataColumn("ProjectFileSnapshotID", typeof(global::System.Guid), null, MappingType.Element);
                this.Columns.Add(this.columnProjectFileSnapshotID);
                this.columnAttachmentTypeID = new DataColumn("AttachmentTypeID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnAttachmentTypeID);
                this.columnProjectWorksetID = new DataColumn("ProjectWorksetID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnProjectWorksetID);
                this.columnSingleHostViewElementID = new DataColumn("SingleHostViewElementID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnSingleHostViewElementID);
                this.columnIsLinked = new DataColumn("IsLinked", typeof(bool), null, MappingType.Element);
                this.Columns.Add(this.columnIsLinked);
                this.columnIsViewSpecific = new DataColumn("IsViewSpecific", typeof(bool), null, MappingType.Element);
                this.Columns.Add(this.columnIsViewSpecific);
                this.columnHostViewName = new DataColumn("HostViewName", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnHostViewName);
                this.columnReferencingSheetName = new DataColumn("ReferencingSheetName", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnReferencingSheetName);
                this.columnReferencingSheetNumber = new DataColumn("ReferencingSheetNumber", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnReferencingSheetNumber);
                this.columnPinned = new DataColumn("Pinned", typeof(bool), null, MappingType.Element);
                this.Columns.Add(this.columnPinned);
                this.columnElementID = new DataColumn("ElementID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnElementID);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnElementID, this.columnProjectFileSnapshotID }, true));
                this.columnElementID.AllowDBNull = false;
                this.columnProjectFileSnapshotID.AllowDBNull = false;
            }
            public ProjectImportAndLinkRow NewProjectImportAndLinkRow() { return ((ProjectImportAndLinkRow)(this.NewRow())); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ProjectImportAndLinkRow(builder); }
            protected override global::System.Type GetRowType() { return typeof(ProjectImportAndLinkRow); }
            public void RemoveProjectImportAndLinkRow(ProjectImportAndLinkRow row) { this.Rows.Remove(row); }
        }
        public partial class ProjectImportAndLinkRow : DataRow {
            private ProjectImportAndLinkDataTable tableProjectImportAndLink;
            internal ProjectImportAndLinkRow(DataRowBuilder rb) : base(rb) { this.tableProjectImportAndLink = ((ProjectImportAndLinkDataTable)(this.Table)); }
            public int ProjectExternalFileReferenceElementID { get { return ColumnValue<int>(this, this.tableProjectImportAndLink.ProjectExternalFileReferenceElementIDColumn); } set { this[this.tableProjectImportAndLink.ProjectExternalFileReferenceElementIDColumn] = value; } }
            public bool IsProjectExternalFileReferenceElementIDNull() { return this.IsNull(this.tableProjectImportAndLink.ProjectExternalFileReferenceElementIDColumn); }
            public void SetProjectExternalFileReferenceElementIDNull() { this[this.tableProjectImportAndLink.ProjectExternalFileReferenceElementIDColumn] = global::System.Convert.DBNull; }
            public global::System.Guid ProjectFileSnapshotID { get { return ColumnValue<global::System.Guid>(this, this.tableProjectImportAndLink.ProjectFileSnapshotIDColumn); } set { this[this.tableProjectImportAndLink.ProjectFileSnapshotIDColumn] = value; } }
            public bool IsProjectFileSnapshotIDNull() { return this.IsNull(this.tableProjectImportAndLink.ProjectFileSnapshotIDColumn); }
            public void SetProjectFileSnapshotIDNull() { this[this.tableProjectImportAndLink.ProjectFileSnapshotIDColumn] = global::System.Convert.DBNull; }
            public int AttachmentTypeID { get { return ColumnValue<int>(this, this.tableProjectImportAndLink.AttachmentTypeIDColumn); } set { this[this.tableProjectImportAndLink.AttachmentTypeIDColumn] = value; } }
            public bool IsAttachmentTypeIDNull() { return this.IsNull(this.tableProjectImportAndLink.AttachmentTypeIDColumn); }
            public void SetAttachmentTypeIDNull() { this[this.tableProjectImportAndLink.AttachmentTypeIDColumn] = global::System.Convert.DBNull; }
            public int ProjectWorksetID { get { return ColumnValue<int>(this, this.tableProjectImportAndLink.ProjectWorksetIDColumn); } set { this[this.tableProjectImportAndLink.ProjectWorksetIDColumn] = value; } }
            public bool IsProjectWorksetIDNull() { return this.IsNull(this.tableProjectImportAndLink.ProjectWorksetIDColumn); }
            public void SetProjectWorksetIDNull() { this[this.tableProjectImportAndLink.ProjectWorksetIDColumn] = global::System.Convert.DBNull; }
            public int SingleHostViewElementID { get { return ColumnValue<int>(this, this.tableProjectImportAndLink.SingleHostViewElementIDColumn); } set { this[this.tableProjectImportAndLink.SingleHostViewElementIDColumn] = value; } }
            public bool IsSingleHostViewElementIDNull() { return this.IsNull(this.tableProjectImportAndLink.SingleHostViewElementIDColumn); }
            public void SetSingleHostViewElementIDNull() { this[this.tableProjectImportAndLink.SingleHostViewElementIDColumn] = global::System.Convert.DBNull; }
            public ProjectExternalFileReferenceRow ProjectExternalFileReferenceRowParent {
                get { return ((ProjectExternalFileReferenceRow)(this.GetParentRow(this.Table.ParentRelations["FK_ProjectImportAndLink_ElementSnapshot"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_ProjectImportAndLink_ElementSnapshot"]); }
            }
            public bool IsLinked { get { return ColumnValue<bool>(this, this.tableProjectImportAndLink.IsLinkedColumn); } set { this[this.tableProjectImportAndLink.IsLinkedColumn] = value; } }
            public bool IsIsLinkedNull() { return this.IsNull(this.tableProjectImportAndLink.IsLinkedColumn); }
            public void SetIsLinkedNull() { this[this.tableProjectImportAndLink.IsLinkedColumn] = global::System.Convert.DBNull; }
            public bool IsViewSpecific { get { return ColumnValue<bool>(this, this.tableProjectImportAndLink.IsViewSpecificColumn); } set { this[this.tableProjectImportAndLink.IsViewSpecificColumn] = value; } }
            public bool IsIsViewSpecificNull() { return this.IsNull(this.tableProjectImportAndLink.IsViewSpecificColumn); }
            public void SetIsViewSpecificNull() { this[this.tableProjectImportAndLink.IsViewSpecificColumn] = global::System.Convert.DBNull; }
            public string HostViewName { get { return ColumnValue<string>(this, this.tableProjectImportAndLink.HostViewNameColumn); } set { this[this.tableProjectImportAndLink.HostViewNameColumn] = value; } }
            public bool IsHostViewNameNull() { return this.IsNull(this.tableProjectImportAndLink.HostViewNameColumn); }
            public void SetHostViewNameNull() { this[this.tableProjectImportAndLink.HostViewNameColumn] = global::System.Convert.DBNull; }
            public string ReferencingSheetName { get { return ColumnValue<string>(this, this.tableProjectImportAndLink.ReferencingSheetNameColumn); } set { this[this.tableProjectImportAndLink.ReferencingSheetNameColumn] = value; } }
            public bool IsReferencingSheetNameNull() { return this.IsNull(this.tableProjectImportAndLink.ReferencingSheetNameColumn); }
            public void SetReferencingSheetNameNull() { this[this.tableProjectImportAndLink.ReferencingSheetNameColumn] = global::System.Convert.DBNull; }
            public string ReferencingSheetNumber { get { return ColumnValue<string>(this, this.tableProjectImportAndLink.ReferencingSheetNumberColumn); } set { this[this.tableProjectImportAndLink.ReferencingSheetNumberColumn] = value; } }
            public bool IsReferencingSheetNumberNull() { return this.IsNull(this.tableProjectImportAndLink.ReferencingSheetNumberColumn); }
            public void SetReferencingSheetNumberNull() { this[this.tableProjectImportAndLink.ReferencingSheetNumberColumn] = global::System.Convert.DBNull; }
            public ProjectWorksetRow ProjectWorksetRowParent {
                get { return ((ProjectWorksetRow)(this.GetParentRow(this.Table.ParentRelations["FK_ProjectImportAndLink_ProjectWorkset"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_ProjectImportAndLink_ProjectWorkset"]); }
            }
            public bool Pinned { get { return ColumnValue<bool>(this, this.tableProjectImportAndLink.PinnedColumn); } set { this[this.tableProjectImportAndLink.PinnedColumn] = value; } }
            public bool IsPinnedNull() { return this.IsNull(this.tableProjectImportAndLink.PinnedColumn); }
            public void SetPinnedNull() { this[this.tableProjectImportAndLink.PinnedColumn] = global::System.Convert.DBNull; }
            public int ElementID { get { return ColumnValue<int>(this, this.tableProjectImportAndLink.ElementIDColumn); } set { this[this.tableProjectImportAndLink.ElementIDColumn] = value; } }
            public bool IsElementIDNull() { return this.IsNull(this.tableProjectImportAndLink.ElementIDColumn); }
            public void SetElementIDNull() { this[this.tableProjectImportAndLink.ElementIDColumn] = global::System.Convert.DBNull; }
            public ProjectExternalFileReferenceRow ProjectExternalFileReferenceRow {
                get { return ((ProjectExternalFileReferenceRow)(this.GetParentRow(this.Table.ParentRelations["FK_ProjectImportAndLink_ElementSnapshot"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_ProjectImportAndLink_ElementSnapshot"]); }
            }
            public AttachmentTypeRow AttachmentTypeRow {
                get { return ((AttachmentTypeRow)(this.GetParentRow(this.Table.ParentRelations["FK_ProjectImportAndLink_AttachmentType"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_ProjectImportAndLink_AttachmentType"]); }
            }
            public ProjectWorksetRow ProjectWorksetRow {
                get { return ((ProjectWorksetRow)(this.GetParentRow(this.Table.ParentRelations["FK_ProjectImportAndLink_ProjectWorkset"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_ProjectImportAndLink_ProjectWorkset"]); }
            }
            public ProjectViewRow ProjectViewRow {
                get { return ((ProjectViewRow)(this.GetParentRow(this.Table.ParentRelations["FK_ProjectView_ProjectImportAndLink"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_ProjectView_ProjectImportAndLink"]); }
            }
        }
        public class ProjectImportAndLinkRowChangeEvent : global::System.EventArgs {
            private ProjectImportAndLinkRow eventRow;
            private DataRowAction eventAction;
            public ProjectImportAndLinkRowChangeEvent(ProjectImportAndLinkRow row, DataRowAction action) { this.eventRow = row; this.eventAction = action; }
            public ProjectImportAndLinkRow Row { get { return this.eventRow; } }
            public DataRowAction Action { get { return this.eventAction; } }
        }
        public partial class ProjectExternalFileReferenceDataTable : global::System.Data.TypedTableBase<ProjectExternalFileReferenceRow> {
            private DataColumn columnElementID;
            private DataColumn columnProjectFileSnapshotID;
            private DataColumn columnExternalFileReferenceTypeID;
            private DataColumn columnLinkedFileStatusID;
            private DataColumn columnPathTypeID;
            private DataColumn columnLastModifiedTime;
            private DataColumn columnName;
            public ProjectExternalFileReferenceDataTable() {
                this.TableName = global::EncodedStrings.StringStore.Get(2988);
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            internal ProjectExternalFileReferenceDataTable(DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) { this.CaseSensitive = table.CaseSensitive; }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) { this.Locale = table.Locale; }
                if ((table.Namespace != table.DataSet.Namespace)) { this.Namespace = table.Namespace; }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            protected ProjectExternalFileReferenceDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context) {
                this.InitVars();
            }
            public DataColumn ElementIDColumn { get { return this.columnElementID; } }
            public DataColumn ProjectFileSnapshotIDColumn { get { return this.columnProjectFileSnapshotID; } }
            public DataColumn ExternalFileReferenceTypeIDColumn { get { return this.columnExternalFileReferenceTypeID; } }
            public DataColumn LinkedFileStatusIDColumn { get { return this.columnLinkedFileStatusID; } }
            public DataColumn PathTypeIDColumn { get { return this.columnPathTypeID; } }
            public DataColumn LastModifiedTimeColumn { get { return this.columnLastModifiedTime; } }
            public DataColumn NameColumn { get { return this.columnName; } }
            public int Count { get { return this.Rows.Count; } }
            public ProjectExternalFileReferenceRow this[int index] { get { return ((ProjectExternalFileReferenceRow)(this.Rows[index])); } }
            public void AddProjectExternalFileReferenceRow(ProjectExternalFileReferenceRow row) { this.Rows.Add(row); }
            public ProjectExternalFileReferenceRow AddProjectExternalFileReferenceRow(int ElementID, global::System.Guid ProjectFileSnapshotID, int ExternalFileReferenceTypeID, int LinkedFileStatusID, int PathTypeID, global::System.DateTime LastModifiedTime, string Name) {
                ProjectExternalFileReferenceRow rowProjectExternalFileReferenceRow = ((ProjectExternalFileReferenceRow)(this.NewRow()));
                object[] columnValuesArray = new object[] { ElementID, ProjectFileSnapshotID, ExternalFileReferenceTypeID, LinkedFileStatusID, PathTypeID, LastModifiedTime, Name };
                rowProjectExternalFileReferenceRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowProjectExternalFileReferenceRow);
                return rowProjectExternalFileReferenceRow;
            }
            public ProjectExternalFileReferenceRow FindByElementIDProjectFileSnapshotID(int ElementID, global::System.Guid ProjectFileSnapshotID) {
                return ((ProjectExternalFileReferenceRow)(this.Rows.Find(new object[] { ElementID, ProjectFileSnapshotID })));
            }
            public override DataTable Clone() {
                ProjectExternalFileReferenceDataTable cln = ((ProjectExternalFileReferenceDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            protected override DataTable CreateInstance() { return new ProjectExternalFileReferenceDataTable(); }
            internal void InitVars() {
                this.columnElementID = this.Columns["ElementID"];
                this.columnProjectFileSnapshotID = this.Columns["ProjectFileSnapshotID"];
                this.columnExternalFileReferenceTypeID = this.Columns["ExternalFileReferenceTypeID"];
                this.columnLinkedFileStatusID = this.Columns["LinkedFileStatusID"];
                this.columnPathTypeID = this.Columns["PathTypeID"];
                this.columnLastModifiedTime = this.Columns["LastModifiedTime"];
                this.columnName = this.Columns["Name"];
            }
            private void InitClass() {
                this.columnElementID = new DataColumn("ElementID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnElementID);
                this.columnProjectFileSnapshotID = new DataColumn("ProjectFileSnapshotID", typeof(global::System.Guid), null, MappingType.Element);
                this.Columns.Add(this.columnProjectFileSnapshotID);
                this.columnExternalFileReferenceTypeID = new DataColumn("ExternalFileReferenceTypeID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnExternalFileReferenceTypeID);
                this.columnLinkedFileStatusID = new DataColumn("LinkedFileStatusID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnLinkedFileStatusID);
                this.columnPathTypeID = new DataColumn("PathTypeID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnPathTypeID);
                this.columnLastModifiedTime = new DataColumn("LastModifiedTime", typeof(global::System.DateTime), null, MappingType.Element);
                this.Columns.Add(this.columnLastModifiedTime);
                this.columnName = new DataColumn("Name", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnName);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnElementID, this.columnProjectFileSnapshotID }, true));
                this.columnElementID.AllowDBNull = false;
                this.columnProjectFileSnapshotID.AllowDBNull = false;
            }
            public ProjectExternalFileReferenceRow NewProjectExternalFileReferenceRow() { return ((ProjectExternalFileReferenceRow)(this.NewRow())); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ProjectExternalFileReferenceRow(builder); }
            protected override global::System.Type GetRowType() { return typeof(ProjectExternalFileReferenceRow); }
            public void RemoveProjectExternalFileReferenceRow(ProjectExternalFileReferenceRow row) { this.Rows.Remove(row); }
        }
        public partial class ProjectExternalFileReferenceRow : DataRow {
            private ProjectExternalFileReferenceDataTable tableProjectExternalFileReference;
            internal ProjectExternalFileReferenceRow(DataRowBuilder rb) : base(rb) { this.tableProjectExternalFileReference = ((ProjectExternalFileReferenceDataTable)(this.Table)); }
            public int ElementID { get { return ColumnValue<int>(this, this.tableProjectExternalFileReference.ElementIDColumn); } set { this[this.tableProjectExternalFileReference.ElementIDColumn] = value; } }
            public bool IsElementIDNull() { return this.IsNull(this.tableProjectExternalFileReference.ElementIDColumn); }
            public void SetElementIDNull() { this[this.tableProjectExternalFileReference.ElementIDColumn] = global::System.Convert.DBNull; }
            public global::System.Guid ProjectFileSnapshotID { get { return ColumnValue<global::System.Guid>(this, this.tableProjectExternalFileReference.ProjectFileSnapshotIDColumn); } set { this[this.tableProjectExternalFileReference.ProjectFileSnapshotIDColumn] = value; } }
            public bool IsProjectFileSnapshotIDNull() { return this.IsNull(this.tableProjectExternalFileReference.ProjectFileSnapshotIDColumn); }
            public void SetProjectFileSnapshotIDNull() { this[this.tableProjectExternalFileReference.ProjectFileSnapshotIDColumn] = global::System.Convert.DBNull; }
            public int ExternalFileReferenceTypeID { get { return ColumnValue<int>(this, this.tableProjectExternalFileReference.ExternalFileReferenceTypeIDColumn); } set { this[this.tableProjectExternalFileReference.ExternalFileReferenceTypeIDColumn] = value; } }
            public bool IsExternalFileReferenceTypeIDNull() { return this.IsNull(this.tableProjectExternalFileReference.ExternalFileReferenceTypeIDColumn); }
            public void SetExternalFileReferenceTypeIDNull() { this[this.tableProjectExternalFileReference.ExternalFileReferenceTypeIDColumn] = global::System.Convert.DBNull; }
            public int LinkedFileStatusID { get { return ColumnValue<int>(this, this.tableProjectExternalFileReference.LinkedFileStatusIDColumn); } set { this[this.tableProjectExternalFileReference.LinkedFileStatusIDColumn] = value; } }
            public bool IsLinkedFileStatusIDNull() { return this.IsNull(this.tableProjectExternalFileReference.LinkedFileStatusIDColumn); }
            public void SetLinkedFileStatusIDNull() { this[this.tableProjectExternalFileReference.LinkedFileStatusIDColumn] = global::System.Convert.DBNull; }
            public int PathTypeID { get { return ColumnValue<int>(this, this.tableProjectExternalFileReference.PathTypeIDColumn); } set { this[this.tableProjectExternalFileReference.PathTypeIDColumn] = value; } }
            public bool IsPathTypeIDNull() { return this.IsNull(this.tableProjectExternalFileReference.PathTypeIDColumn); }
            public void SetPathTypeIDNull() { this[this.tableProjectExternalFileReference.PathTypeIDColumn] = global::System.Convert.DBNull; }
            public global::System.DateTime LastModifiedTime { get { return ColumnValue<global::System.DateTime>(this, this.tableProjectExternalFileReference.LastModifiedTimeColumn); } set { this[this.tableProjectExternalFileReference.LastModifiedTimeColumn] = value; } }
            public bool IsLastModifiedTimeNull() { return this.IsNull(this.tableProjectExternalFileReference.LastModifiedTimeColumn); }
            public void SetLastModifiedTimeNull() { this[this.tableProjectExternalFileReference.LastModifiedTimeColumn] = global::System.Convert.DBNull; }
            public string Name { get { return ColumnValue<string>(this, this.tableProjectExternalFileReference.NameColumn); } set { this[this.tableProjectExternalFileReference.NameColumn] = value; } }
            public bool IsNameNull() { return this.IsNull(this.tableProjectExternalFileReference.NameColumn); }
            public void SetNameNull() { this[this.tableProjectExternalFileReference.NameColumn] = global::System.Convert.DBNull; }
            public ProjectFileSnapshotRow ProjectFileSnapshotRow {
                get { return ((ProjectFileSnapshotRow)(this.GetParentRow(this.Table.ParentRelations["FK_ProjectImportAndLink_ProjectFileSnapshot"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_ProjectImportAndLink_ProjectFileSnapshot"]); }
            }
            public ExternalFileReferenceTypeRow ExternalFileReferenceTypeRow {
                get { return ((ExternalFileReferenceTypeRow)(this.GetParentRow(this.Table.ParentRelations["FK_ProjectExternalFileReference_ExternalFileReferenceType"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_ProjectExternalFileReference_ExternalFileReferenceType"]); }
            }
            public LinkedFileStatusRow LinkedFileStatusRow {
                get { return ((LinkedFileStatusRow)(this.GetParentRow(this.Table.ParentRelations["FK_ProjectExternalFileReference_LinkedFileStatus"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_ProjectExternalFileReference_LinkedFileStatus"]); }
            }
            public PathTypeRow PathTypeRow {
                get { return ((PathTypeRow)(this.GetParentRow(this.Table.ParentRelations["FK_ProjectExternalFileReference_PathType"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_ProjectExternalFileReference_PathType"]); }
            }
            public ProjectImportAndLinkRow[] GetProjectImportAndLinkRows() {
                if ((this.Table.ChildRelations["FK_ProjectImportAndLink_ElementSnapshot"] == null)) { return new ProjectImportAndLinkRow[0]; }
                return ((ProjectImportAndLinkRow[])(this.GetChildRows(this.Table.ChildRelations["FK_ProjectImportAndLink_ElementSnapshot"])));
            }
        }
        public class ProjectExternalFileReferenceRowChangeEvent : global::System.EventArgs {
            private ProjectExternalFileReferenceRow eventRow;
            private DataRowAction eventAction;
            public ProjectExternalFileReferenceRowChangeEvent(ProjectExternalFileReferenceRow row, DataRowAction action) { this.eventRow = row; this.eventAction = action; }
            public ProjectExternalFileReferenceRow Row { get { return this.eventRow; } }
            public DataRowAction Action { get { return this.eventAction; } }
        }
        public partial class AttachmentTypeDataTable : global::System.Data.TypedTableBase<AttachmentTypeRow> {
            private DataColumn columnID;
            private DataColumn columnDisplayName;
            public AttachmentTypeDataTable() {
                this.TableName = global::EncodedStrings.StringStore.Get(3048);
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            internal AttachmentTypeDataTable(DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) { this.CaseSensitive = table.CaseSensitive; }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) { this.Locale = table.Locale; }
                if ((table.Namespace != table.DataSet.Namespace)) { this.Namespace = table.Namespace; }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            protected AttachmentTypeDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context) {
                this.InitVars();
            }
            public DataColumn IDColumn { get { return this.columnID; } }
            public DataColumn DisplayNameColumn { get { return this.columnDisplayName; } }
            public int Count { get { return this.Rows.Count; } }
            public AttachmentTypeRow this[int index] { get { return ((AttachmentTypeRow)(this.Rows[index])); } }
            public void AddAttachmentTypeRow(AttachmentTypeRow row) { this.Rows.Add(row); }
            public AttachmentTypeRow AddAttachmentTypeRow(int ID, string DisplayName) {
                AttachmentTypeRow rowAttachmentTypeRow = ((AttachmentTypeRow)(this.NewRow()));
                object[] columnValuesArray = new object[] { ID, DisplayName };
                rowAttachmentTypeRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowAttachmentTypeRow);
                return rowAttachmentTypeRow;
            }
            public AttachmentTypeRow FindByID(int ID) {
                return ((AttachmentTypeRow)(this.Rows.Find(new object[] { ID })));
            }
            public override DataTable Clone() {
                AttachmentTypeDataTable cln = ((AttachmentTypeDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            protected override DataTable CreateInstance() { return new AttachmentTypeDataTable(); }
            internal void InitVars() {
                this.columnID = this.Columns["ID"];
                this.columnDisplayName = this.Columns["DisplayName"];
            }
            private void InitClass() {
                this.columnID = new DataColumn("ID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnID);
                this.columnDisplayName = new DataColumn("DisplayName", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnDisplayName);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnID }, true));
                this.columnID.AllowDBNull = false;
            }
            public AttachmentTypeRow NewAttachmentTypeRow() { return ((AttachmentTypeRow)(this.NewRow())); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new AttachmentTypeRow(builder); }
            protected override global::System.Type GetRowType() { return typeof(AttachmentTypeRow); }
            public void RemoveAttachmentTypeRow(AttachmentTypeRow row) { this.Rows.Remove(row); }
        }
        public partial class AttachmentTypeRow : DataRow {
            private AttachmentTypeDataTable tableAttachmentType;
            internal AttachmentTypeRow(DataRowBuilder rb) : base(rb) { this.tableAttachmentType = ((AttachmentTypeDataTable)(this.Table)); }
            public int ID { get { return ColumnValue<int>(this, this.tableAttachmentType.IDColumn); } set { this[this.tableAttachmentType.IDColumn] = value; } }
            public bool IsIDNull() { return this.IsNull(this.tableAttachmentType.IDColumn); }
            public void SetIDNull() { this[this.tableAttachmentType.IDColumn] = global::System.Convert.DBNull; }
            public string DisplayName { get { return ColumnValue<string>(this, this.tableAttachmentType.DisplayNameColumn); } set { this[this.tableAttachmentType.DisplayNameColumn] = value; } }
            public bool IsDisplayNameNull() { return this.IsNull(this.tableAttachmentType.DisplayNameColumn); }
            public void SetDisplayNameNull() { this[this.tableAttachmentType.DisplayNameColumn] = global::System.Convert.DBNull; }
            public ProjectImportAndLinkRow[] GetProjectImportAndLinkRows() {
                if ((this.Table.ChildRelations["FK_ProjectImportAndLink_AttachmentType"] == null)) { return new ProjectImportAndLinkRow[0]; }
                return ((ProjectImportAndLinkRow[])(this.GetChildRows(this.Table.ChildRelations["FK_ProjectImportAndLink_AttachmentType"])));
            }
        }
        public class AttachmentTypeRowChangeEvent : global::System.EventArgs {
            private AttachmentTypeRow eventRow;
            private DataRowAction eventAction;
            public AttachmentTypeRowChangeEvent(AttachmentTypeRow row, DataRowAction action) { this.eventRow = row; this.eventAction = action; }
            public AttachmentTypeRow Row { get { return this.eventRow; } }
            public DataRowAction Action { get { return this.eventAction; } }
        }
        public partial class PathTypeDataTable : global::System.Data.TypedTableBase<PathTypeRow> {
            private DataColumn columnID;
            public PathTypeDataTable() {
                this.TableName = global::EncodedStrings.StringStore.Get(3080);
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            internal PathTypeDataTable(DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) { this.CaseSensitive = table.CaseSensitive; }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) { this.Locale = table.Locale; }
                if ((table.Namespace != table.DataSet.Namespace)) { this.Namespace = table.Namespace; }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            protected PathTypeDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context) {
                this.InitVars();
            }
            public DataColumn IDColumn { get { return this.columnID; } }
            public int Count { get { return this.Rows.Count; } }
            public PathTypeRow this[int index] { get { return ((PathTypeRow)(this.Rows[index])); } }
            public void AddPathTypeRow(PathTypeRow row) { this.Rows.Add(row); }
            public PathTypeRow AddPathTypeRow(int ID) {
                PathTypeRow rowPathTypeRow = ((PathTypeRow)(this.NewRow()));
                object[] columnValuesArray = new object[] { ID };
                rowPathTypeRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowPathTypeRow);
                return rowPathTypeRow;
            }
            public PathTypeRow FindByID(int ID) {
                return ((PathTypeRow)(this.Rows.Find(new object[] { ID })));
            }
            public override DataTable Clone() {
                PathTypeDataTable cln = ((PathTypeDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            protected override DataTable CreateInstance() { return new PathTypeDataTable(); }
            internal void InitVars() {
                this.columnID = this.Columns["ID"];
            }
            private void InitClass() {
                this.columnID = new DataColumn("ID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnID);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnID }, true));
                this.columnID.AllowDBNull = false;
            }
            public PathTypeRow NewPathTypeRow() { return ((PathTypeRow)(this.NewRow())); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new PathTypeRow(builder); }
            protected override global::System.Type GetRowType() { return typeof(PathTypeRow); }
            public void RemovePathTypeRow(PathTypeRow row) { this.Rows.Remove(row); }
        }
        public partial class PathTypeRow : DataRow {
            private PathTypeDataTable tablePathType;
            internal PathTypeRow(DataRowBuilder rb) : base(rb) { this.tablePathType = ((PathTypeDataTable)(this.Table)); }
            public int ID { get { return ColumnValue<int>(this, this.tablePathType.IDColumn); } set { this[this.tablePathType.IDColumn] = value; } }
            public bool IsIDNull() { return this.IsNull(this.tablePathType.IDColumn); }
            public void SetIDNull() { this[this.tablePathType.IDColumn] = global::System.Convert.DBNull; }
            public ProjectExternalFileReferenceRow[] GetProjectExternalFileReferenceRows() {
                if ((this.Table.ChildRelations["FK_ProjectExternalFileReference_PathType"] == null)) { return new ProjectExternalFileReferenceRow[0]; }
                return ((ProjectExternalFileReferenceRow[])(this.GetChildRows(this.Table.ChildRelations["FK_ProjectExternalFileReference_PathType"])));
            }
        }
        public class PathTypeRowChangeEvent : global::System.EventArgs {
            private PathTypeRow eventRow;
            private DataRowAction eventAction;
            public PathTypeRowChangeEvent(PathTypeRow row, DataRowAction action) { this.eventRow = row; this.eventAction = action; }
            public PathTypeRow Row { get { return this.eventRow; } }
            public DataRowAction Action { get { return this.eventAction; } }
        }
        public partial class LinkedFileStatusDataTable : global::System.Data.TypedTableBase<LinkedFileStatusRow> {
            private DataColumn columnID;
            public LinkedFileStatusDataTable() {
                this.TableName = global::EncodedStrings.StringStore.Get(3100);
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            internal LinkedFileStatusDataTable(DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) { this.CaseSensitive = table.CaseSensitive; }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) { this.Locale = table.Locale; }
                if ((table.Namespace != table.DataSet.Namespace)) { this.Namespace = table.Namespace; }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            protected LinkedFileStatusDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context) {
                this.InitVars();
            }
            public DataColumn IDColumn { get { return this.columnID; } }
            public int Count { get { return this.Rows.Count; } }
            public LinkedFileStatusRow this[int index] { get { return ((LinkedFileStatusRow)(this.Rows[index])); } }
            public void AddLinkedFileStatusRow(LinkedFileStatusRow row) { this.Rows.Add(row); }
            public LinkedFileStatusRow AddLinkedFileStatusRow(int ID) {
                LinkedFileStatusRow rowLinkedFileStatusRow = ((LinkedFileStatusRow)(this.NewRow()));
                object[] columnValuesArray = new object[] { ID };
                rowLinkedFileStatusRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowLinkedFileStatusRow);
                return rowLinkedFileStatusRow;
            }
            public LinkedFileStatusRow FindByID(int ID) {
                return ((LinkedFileStatusRow)(this.Rows.Find(new object[] { ID })));
            }
            public override DataTable Clone() {
                LinkedFileStatusDataTable cln = ((LinkedFileStatusDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            protected override DataTable CreateInstance() { return new LinkedFileStatusDataTable(); }
            internal void InitVars() {
                this.columnID = this.Columns["ID"];
            }
            private void InitClass() {
                this.columnID = new DataColumn("ID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnID);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnID }, true));
                this.columnID.AllowDBNull = false;
            }
            public LinkedFileStatusRow NewLinkedFileStatusRow() { return ((LinkedFileStatusRow)(this.NewRow())); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new LinkedFileStatusRow(builder); }
            protected override global::System.Type GetRowType() { return typeof(LinkedFileStatusRow); }
            public void RemoveLinkedFileStatusRow(LinkedFileStatusRow row) { this.Rows.Remove(row); }
        }
        public partial class LinkedFileStatusRow : DataRow {
            private LinkedFileStatusDataTable tableLinkedFileStatus;
            internal LinkedFileStatusRow(DataRowBuilder rb) : base(rb) { this.tableLinkedFileStatus = ((LinkedFileStatusDataTable)(this.Table)); }
            public int ID { get { return ColumnValue<int>(this, this.tableLinkedFileStatus.IDColumn); } set { this[this.tableLinkedFileStatus.IDColumn] = value; } }
            public bool IsIDNull() { return this.IsNull(this.tableLinkedFileStatus.IDColumn); }
            public void SetIDNull() { this[this.tableLinkedFileStatus.IDColumn] = global::System.Convert.DBNull; }
            public ProjectExternalFileReferenceRow[] GetProjectExternalFileReferenceRows() {
                if ((this.Table.ChildRelations["FK_ProjectExternalFileReference_LinkedFileStatus"] == null)) { return new ProjectExternalFileReferenceRow[0]; }
                return ((ProjectExternalFileReferenceRow[])(this.GetChildRows(this.Table.ChildRelations["FK_ProjectExternalFileReference_LinkedFileStatus"])));
            }
        }
        public class LinkedFileStatusRowChangeEvent : global::System.EventArgs {
            private LinkedFileStatusRow eventRow;
            private DataRowAction eventAction;
            public LinkedFileStatusRowChangeEvent(LinkedFileStatusRow row, DataRowAction action) { this.eventRow = row; this.eventAction = action; }
            public LinkedFileStatusRow Row { get { return this.eventRow; } }
            public DataRowAction Action { get { return this.eventAction; } }
        }
        public partial class ExternalFileReferenceTypeDataTable : global::System.Data.TypedTableBase<ExternalFileReferenceTypeRow> {
            private DataColumn columnID;
            public ExternalFileReferenceTypeDataTable() {
                this.TableName = global::EncodedStrings.StringStore.Get(3136);
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            internal ExternalFileReferenceTypeDataTable(DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) { this.CaseSensitive = table.CaseSensitive; }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) { this.Locale = table.Locale; }
                if ((table.Namespace != table.DataSet.Namespace)) { this.Namespace = table.Namespace; }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            protected ExternalFileReferenceTypeDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context) {
                this.InitVars();
            }
            public DataColumn IDColumn { get { return this.columnID; } }
            public int Count { get { return this.Rows.Count; } }
            public ExternalFileReferenceTypeRow this[int index] { get { return ((ExternalFileReferenceTypeRow)(this.Rows[index])); } }
            public void AddExternalFileReferenceTypeRow(ExternalFileReferenceTypeRow row) { this.Rows.Add(row); }
            public ExternalFileReferenceTypeRow AddExternalFileReferenceTypeRow(int ID) {
                ExternalFileReferenceTypeRow rowExternalFileReferenceTypeRow = ((ExternalFileReferenceTypeRow)(this.NewRow()));
                object[] columnValuesArray = new object[] { ID };
                rowExternalFileReferenceTypeRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowExternalFileReferenceTypeRow);
                return rowExternalFileReferenceTypeRow;
            }
            public ExternalFileReferenceTypeRow FindByID(int ID) {
                return ((ExternalFileReferenceTypeRow)(this.Rows.Find(new object[] { ID })));
            }
            public override DataTable Clone() {
                ExternalFileReferenceTypeDataTable cln = ((ExternalFileReferenceTypeDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            protected override DataTable CreateInstance() { return new ExternalFileReferenceTypeDataTable(); }
            internal void InitVars() {
                this.columnID = this.Columns["ID"];
            }
            private void InitClass() {
                this.columnID = new DataColumn("ID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnID);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnID }, true));
                this.columnID.AllowDBNull = false;
            }
            public ExternalFileReferenceTypeRow NewExternalFileReferenceTypeRow() { return ((ExternalFileReferenceTypeRow)(this.NewRow())); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ExternalFileReferenceTypeRow(builder); }
            protected override global::System.Type GetRowType() { return typeof(ExternalFileReferenceTypeRow); }
            public void RemoveExternalFileReferenceTypeRow(ExternalFileReferenceTypeRow row) { this.Rows.Remove(row); }
        }
        public partial class ExternalFileReferenceTypeRow : DataRow {
            private ExternalFileReferenceTypeDataTable tableExternalFileReferenceType;
            internal ExternalFileReferenceTypeRow(DataRowBuilder rb) : base(rb) { this.tableExternalFileReferenceType = ((ExternalFileReferenceTypeDataTable)(this.Table)); }
            public int ID { get { return ColumnValue<int>(this, this.tableExternalFileReferenceType.IDColumn); } set { this[this.tableExternalFileReferenceType.IDColumn] = value; } }
            public bool IsIDNull() { return this.IsNull(this.tableExternalFileReferenceType.IDColumn); }
            public void SetIDNull() { this[this.tableExternalFileReferenceType.IDColumn] = global::System.Convert.DBNull; }
            public ProjectExternalFileReferenceRow[] GetProjectExternalFileReferenceRows() {
                if ((this.Table.ChildRelations["FK_ProjectExternalFileReference_ExternalFileReferenceType"] == null)) { return new ProjectExternalFileReferenceRow[0]; }
                return ((ProjectExternalFileReferenceRow[])(this.GetChildRows(this.Table.ChildRelations["FK_ProjectExternalFileReference_ExternalFileReferenceType"])));
            }
        }
        public class ExternalFileReferenceTypeRowChangeEvent : global::System.EventArgs {
            private ExternalFileReferenceTypeRow eventRow;
            private DataRowAction eventAction;
            public ExternalFileReferenceTypeRowChangeEvent(ExternalFileReferenceTypeRow row, DataRowAction action) { this.eventRow = row; this.eventAction = action; }
            public ExternalFileReferenceTypeRow Row { get { return this.eventRow; } }
            public DataRowAction Action { get { return this.eventAction; } }
        }
        public partial class ModelUpdatesStatusDataTable : global::System.Data.TypedTableBase<ModelUpdatesStatusRow> {
            private DataColumn columnID;
            public ModelUpdatesStatusDataTable() {
                this.TableName = global::EncodedStrings.StringStore.Get(3190);
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            internal ModelUpdatesStatusDataTable(DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) { this.CaseSensitive = table.CaseSensitive; }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) { this.Locale = table.Locale; }
                if ((table.Namespace != table.DataSet.Namespace)) { this.Namespace = table.Namespace; }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            protected ModelUpdatesStatusDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context) {
                this.InitVars();
            }
            public DataColumn IDColumn { get { return this.columnID; } }
            public int Count { get { return this.Rows.Count; } }
            public ModelUpdatesStatusRow this[int index] { get { return ((ModelUpdatesStatusRow)(this.Rows[index])); } }
            public void AddModelUpdatesStatusRow(ModelUpdatesStatusRow row) { this.Rows.Add(row); }
            public ModelUpdatesStatusRow AddModelUpdatesStatusRow(int ID) {
                ModelUpdatesStatusRow rowModelUpdatesStatusRow = ((ModelUpdatesStatusRow)(this.NewRow()));
                object[] columnValuesArray = new object[] { ID };
                rowModelUpdatesStatusRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowModelUpdatesStatusRow);
                return rowModelUpdatesStatusRow;
            }
            public ModelUpdatesStatusRow FindByID(int ID) {
                return ((ModelUpdatesStatusRow)(this.Rows.Find(new object[] { ID })));
            }
            public override DataTable Clone() {
                ModelUpdatesStatusDataTable cln = ((ModelUpdatesStatusDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            protected override DataTable CreateInstance() { return new ModelUpdatesStatusDataTable(); }
            internal void InitVars() {
                this.columnID = this.Columns["ID"];
            }
            private void InitClass() {
                this.columnID = new DataColumn("ID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnID);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnID }, true));
                this.columnID.AllowDBNull = false;
            }
            public ModelUpdatesStatusRow NewModelUpdatesStatusRow() { return ((ModelUpdatesStatusRow)(this.NewRow())); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ModelUpdatesStatusRow(builder); }
            protected override global::System.Type GetRowType() { return typeof(ModelUpdatesStatusRow); }
            public void RemoveModelUpdatesStatusRow(ModelUpdatesStatusRow row) { this.Rows.Remove(row); }
        }
        public partial class ModelUpdatesStatusRow : DataRow {
            private ModelUpdatesStatusDataTable tableModelUpdatesStatus;
            internal ModelUpdatesStatusRow(DataRowBuilder rb) : base(rb) { this.tableModelUpdatesStatus = ((ModelUpdatesStatusDataTable)(this.Table)); }
            public int ID { get { return ColumnValue<int>(this, this.tableModelUpdatesStatus.IDColumn); } set { this[this.tableModelUpdatesStatus.IDColumn] = value; } }
            public bool IsIDNull() { return this.IsNull(this.tableModelUpdatesStatus.IDColumn); }
            public void SetIDNull() { this[this.tableModelUpdatesStatus.IDColumn] = global::System.Convert.DBNull; }
            public ProjectFamilyInstanceRow[] GetProjectFamilyInstanceRows() {
                if ((this.Table.ChildRelations["FK_ProjectWorksetParameterValue_ModelUpdatesStatus"] == null)) { return new ProjectFamilyInstanceRow[0]; }
                return ((ProjectFamilyInstanceRow[])(this.GetChildRows(this.Table.ChildRelations["FK_ProjectWorksetParameterValue_ModelUpdatesStatus"])));
            }
        }
        public class ModelUpdatesStatusRowChangeEvent : global::System.EventArgs {
            private ModelUpdatesStatusRow eventRow;
            private DataRowAction eventAction;
            public ModelUpdatesStatusRowChangeEvent(ModelUpdatesStatusRow row, DataRowAction action) { this.eventRow = row; this.eventAction = action; }
            public ModelUpdatesStatusRow Row { get { return this.eventRow; } }
            public DataRowAction Action { get { return this.eventAction; } }
        }
        public partial class ProjectUnusedItemDataTable : global::System.Data.TypedTableBase<ProjectUnusedItemRow> {
            private DataColumn columnProjectFileSnapshotID;
            public ProjectUnusedItemDataTable() {
                this.TableName = global::EncodedStrings.StringStore.Get(3230);
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            internal ProjectUnusedItemDataTable(DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) { this.CaseSensitive = table.CaseSensitive; }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) { this.Locale = table.Locale; }
                if ((table.Namespace != table.DataSet.Namespace)) { this.Namespace = table.Namespace; }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            protected ProjectUnusedItemDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context) {
                this.InitVars();
            }
            public DataColumn ProjectFileSnapshotIDColumn { get { return this.columnProjectFileSnapshotID; } }
            public int Count { get { return this.Rows.Count; } }
            public ProjectUnusedItemRow this[int index] { get { return ((ProjectUnusedItemRow)(this.Rows[index])); } }
            public void AddProjectUnusedItemRow(ProjectUnusedItemRow row) { this.Rows.Add(row); }
            public ProjectUnusedItemRow AddProjectUnusedItemRow(global::System.Guid ProjectFileSnapshotID) {
                ProjectUnusedItemRow rowProjectUnusedItemRow = ((ProjectUnusedItemRow)(this.NewRow()));
                object[] columnValuesArray = new object[] { ProjectFileSnapshotID };
                rowProjectUnusedItemRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowProjectUnusedItemRow);
                return rowProjectUnusedItemRow;
            }
            public override DataTable Clone() {
                ProjectUnusedItemDataTable cln = ((ProjectUnusedItemDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            protected override DataTable CreateInstance() { return new ProjectUnusedItemDataTable(); }
            internal void InitVars() {
                this.columnProjectFileSnapshotID = this.Columns["ProjectFileSnapshotID"];
            }
            private void InitClass() {
                this.columnProjectFileSnapshotID = new DataColumn("ProjectFileSnapshotID", typeof(global::System.Guid), null, MappingType.Element);
                this.Columns.Add(this.columnProjectFileSnapshotID);
            }
            public ProjectUnusedItemRow NewProjectUnusedItemRow() { return ((ProjectUnusedItemRow)(this.NewRow())); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ProjectUnusedItemRow(builder); }
            protected override global::System.Type GetRowType() { return typeof(ProjectUnusedItemRow); }
            public void RemoveProjectUnusedItemRow(ProjectUnusedItemRow row) { this.Rows.Remove(row); }
        }
        public partial class ProjectUnusedItemRow : DataRow {
            private ProjectUnusedItemDataTable tableProjectUnusedItem;
            internal ProjectUnusedItemRow(DataRowBuilder rb) : base(rb) { this.tableProjectUnusedItem = ((ProjectUnusedItemDataTable)(this.Table)); }
            public global::System.Guid ProjectFileSnapshotID { get { return ColumnValue<global::System.Guid>(this, this.tableProjectUnusedItem.ProjectFileSnapshotIDColumn); } set { this[this.tableProjectUnusedItem.ProjectFileSnapshotIDColumn] = value; } }
            public bool IsProjectFileSnapshotIDNull() { return this.IsNull(this.tableProjectUnusedItem.ProjectFileSnapshotIDColumn); }
            public void SetProjectFileSnapshotIDNull() { this[this.tableProjectUnusedItem.ProjectFileSnapshotIDColumn] = global::System.Convert.DBNull; }
            public ProjectFileSnapshotRow ProjectFileSnapshotRow {
                get { return ((ProjectFileSnapshotRow)(this.GetParentRow(this.Table.ParentRelations["FK_ProjectExternalFileReference_ProjectFileSnapshot"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_ProjectExternalFileReference_ProjectFileSnapshot"]); }
            }
        }
        public class ProjectUnusedItemRowChangeEvent : global::System.EventArgs {
            private ProjectUnusedItemRow eventRow;
            private DataRowAction eventAction;
            public ProjectUnusedItemRowChangeEvent(ProjectUnusedItemRow row, DataRowAction action) { this.eventRow = row; this.eventAction = action; }
            public ProjectUnusedItemRow Row { get { return this.eventRow; } }
            public DataRowAction Action { get { return this.eventAction; } }
        }
        public partial class ProjectFamilyTypeConstructionLayerDataTable : global::System.Data.TypedTableBase<ProjectFamilyTypeConstructionLayerRow> {
            private DataColumn columnProjectFamilyTypeElementID;
            private DataColumn columnProjectFileSnapshotID;
            private DataColumn columnDeckEmbeddingTypeName;
            private DataColumn columnDeckProfileElementID;
            private DataColumn columnDeckProfileName;
            private DataColumn columnVariable;
            public ProjectFamilyTypeConstructionLayerDataTable() {
                this.TableName = global::EncodedStrings.StringStore.Get(3268);
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            internal ProjectFamilyTypeConstructionLayerDataTable(DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) { this.CaseSensitive = table.CaseSensitive; }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) { this.Locale = table.Locale; }
                if ((table.Namespace != table.DataSet.Namespace)) { this.Namespace = table.Namespace; }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            protected ProjectFamilyTypeConstructionLayerDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context) {
                this.InitVars();
            }
            public DataColumn ProjectFamilyTypeElementIDColumn { get { return this.columnProjectFamilyTypeElementID; } }
            public DataColumn ProjectFileSnapshotIDColumn { get { return this.columnProjectFileSnapshotID; } }
            public DataColumn DeckEmbeddingTypeNameColumn { get { return this.columnDeckEmbeddingTypeName; } }
            public DataColumn DeckProfileElementIDColumn { get { return this.columnDeckProfileElementID; } }
            public DataColumn DeckProfileNameColumn { get { return this.columnDeckProfileName; } }
            public DataColumn VariableColumn { get { return this.columnVariable; } }
            public int Count { get { return this.Rows.Count; } }
            public ProjectFamilyTypeConstructionLayerRow this[int index] { get { return ((ProjectFamilyTypeConstructionLayerRow)(this.Rows[index])); } }
            public void AddProjectFamilyTypeConstructionLayerRow(ProjectFamilyTypeConstructionLayerRow row) { this.Rows.Add(row); }
            public ProjectFamilyTypeConstructionLayerRow AddProjectFamilyTypeConstructionLayerRow(int ProjectFamilyTypeElementID, global::System.Guid ProjectFileSnapshotID, string DeckEmbeddingTypeName, long DeckProfileElementID, string DeckProfileName, bool Variable) {
                ProjectFamilyTypeConstructionLayerRow rowProjectFamilyTypeConstructionLayerRow = ((ProjectFamilyTypeConstructionLayerRow)(this.NewRow()));
                object[] columnValuesArray = new object[] { ProjectFamilyTypeElementID, ProjectFileSnapshotID, DeckEmbeddingTypeName, DeckProfileElementID, DeckProfileName, Variable };
                rowProjectFamilyTypeConstructionLayerRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowProjectFamilyTypeConstructionLayerRow);
                return rowProjectFamilyTypeConstructionLayerRow;
            }
            public override DataTable Clone() {
                ProjectFamilyTypeConstructionLayerDataTable cln = ((ProjectFamilyTypeConstructionLayerDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            protected override DataTable CreateInstance() { return new ProjectFamilyTypeConstructionLayerDataTable(); }
            internal void InitVars() {
                this.columnProjectFamilyTypeElementID = this.Columns["ProjectFamilyTypeElementID"];
                this.columnProjectFileSnapshotID = this.Columns["ProjectFileSnapshotID"];
                this.columnDeckEmbeddingTypeName = this.Columns["DeckEmbeddingTypeName"];
                this.columnDeckProfileElementID = this.Columns["DeckProfileElementID"];
                this.columnDeckProfileName = this.Columns["DeckProfileName"];
                this.columnVariable = this.Columns["Variable"];
            }
            private void InitClass() {
                this.columnProjectFamilyTypeElementID = new DataColumn("ProjectFamilyTypeElementID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnProjectFamilyTypeElementID);
                this.columnProjectFileSnapshotID = new DataColumn("ProjectFileSnapshotID", typeof(global::System.Guid), null, MappingType.Element);
                this.Columns.Add(this.columnProjectFileSnapshotID);
                this.columnDeckEmbeddingTypeName = new DataColumn("DeckEmbeddingTypeName", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnDeckEmbeddingTypeName);
                this.columnDeckProfileElementID = new DataColumn("DeckProfileElementID", typeof(long), null, MappingType.Element);
                this.Columns.Add(this.columnDeckProfileElementID);
                this.columnDeckProfileName = new DataColumn("DeckProfileName", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnDeckProfileName);
                this.columnVariable = new DataColumn("Variable", typeof(bool), null, MappingType.Element);
                this.Columns.Add(this.columnVariable);
            }
            public ProjectFamilyTypeConstructionLayerRow NewProjectFamilyTypeConstructionLayerRow() { return ((ProjectFamilyTypeConstructionLayerRow)(this.NewRow())); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ProjectFamilyTypeConstructionLayerRow(builder); }
            protected override global::System.Type GetRowType() { return typeof(ProjectFamilyTypeConstructionLayerRow); }
            public void RemoveProjectFamilyTypeConstructionLayerRow(ProjectFamilyTypeConstructionLayerRow row) { this.Rows.Remove(row); }
        }
        public partial class ProjectFamilyTypeConstructionLayerRow : DataRow {
            private ProjectFamilyTypeConstructionLayerDataTable tableProjectFamilyTypeConstructionLayer;
            internal ProjectFamilyTypeConstructionLayerRow(DataRowBuilder rb) : base(rb) { this.tableProjectFamilyTypeConstructionLayer = ((ProjectFamilyTypeConstructionLayerDataTable)(this.Table)); }
            public int ProjectFamilyTypeElementID { get { return ColumnValue<int>(this, this.tableProjectFamilyTypeConstructionLayer.ProjectFamilyTypeElementIDColumn); } set { this[this.tableProjectFamilyTypeConstructionLayer.ProjectFamilyTypeElementIDColumn] = value; } }
            public bool IsProjectFamilyTypeElementIDNull() { return this.IsNull(this.tableProjectFamilyTypeConstructionLayer.ProjectFamilyTypeElementIDColumn); }
            public void SetProjectFamilyTypeElementIDNull() { this[this.tableProjectFamilyTypeConstructionLayer.ProjectFamilyTypeElementIDColumn] = global::System.Convert.DBNull; }
            public global::System.Guid ProjectFileSnapshotID { get { return ColumnValue<global::System.Guid>(this, this.tableProjectFamilyTypeConstructionLayer.ProjectFileSnapshotIDColumn); } set { this[this.tableProjectFamilyTypeConstructionLayer.ProjectFileSnapshotIDColumn] = value; } }
            public bool IsProjectFileSnapshotIDNull() { return this.IsNull(this.tableProjectFamilyTypeConstructionLayer.ProjectFileSnapshotIDColumn); }
            public void SetProjectFileSnapshotIDNull() { this[this.tableProjectFamilyTypeConstructionLayer.ProjectFileSnapshotIDColumn] = global::System.Convert.DBNull; }
            public string DeckEmbeddingTypeName { get { return ColumnValue<string>(this, this.tableProjectFamilyTypeConstructionLayer.DeckEmbeddingTypeNameColumn); } set { this[this.tableProjectFamilyTypeConstructionLayer.DeckEmbeddingTypeNameColumn] = value; } }
            public bool IsDeckEmbeddingTypeNameNull() { return this.IsNull(this.tableProjectFamilyTypeConstructionLayer.DeckEmbeddingTypeNameColumn); }
            public void SetDeckEmbeddingTypeNameNull() { this[this.tableProjectFamilyTypeConstructionLayer.DeckEmbeddingTypeNameColumn] = global::System.Convert.DBNull; }
            public long DeckProfileElementID { get { return ColumnValue<long>(this, this.tableProjectFamilyTypeConstructionLayer.DeckProfileElementIDColumn); } set { this[this.tableProjectFamilyTypeConstructionLayer.DeckProfileElementIDColumn] = value; } }
            public bool IsDeckProfileElementIDNull() { return this.IsNull(this.tableProjectFamilyTypeConstructionLayer.DeckProfileElementIDColumn); }
            public void SetDeckProfileElementIDNull() { this[this.tableProjectFamilyTypeConstructionLayer.DeckProfileElementIDColumn] = global::System.Convert.DBNull; }
            public string DeckProfileName { get { return ColumnValue<string>(this, this.tableProjectFamilyTypeConstructionLayer.DeckProfileNameColumn); } set { this[this.tableProjectFamilyTypeConstructionLayer.DeckProfileNameColumn] = value; } }
            public bool IsDeckProfileNameNull() { return this.IsNull(this.tableProjectFamilyTypeConstructionLayer.DeckProfileNameColumn); }
            public void SetDeckProfileNameNull() { this[this.tableProjectFamilyTypeConstructionLayer.DeckProfileNameColumn] = global::System.Convert.DBNull; }
            public bool Variable { get { return ColumnValue<bool>(this, this.tableProjectFamilyTypeConstructionLayer.VariableColumn); } set { this[this.tableProjectFamilyTypeConstructionLayer.VariableColumn] = value; } }
            public bool IsVariableNull() { return this.IsNull(this.tableProjectFamilyTypeConstructionLayer.VariableColumn); }
            public void SetVariableNull() { this[this.tableProjectFamilyTypeConstructionLayer.VariableColumn] = global::System.Convert.DBNull; }
            public ProjectFamilyTypeRow ProjectFamilyTypeRow {
                get { return ((ProjectFamilyTypeRow)(this.GetParentRow(this.Table.ParentRelations["FK_ProjectFamilyTypeConstructionLayer_ElementSnapshot"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_ProjectFamilyTypeConstructionLayer_ElementSnapshot"]); }
            }
        }
        public class ProjectFamilyTypeConstructionLayerRowChangeEvent : global::System.EventArgs {
            private ProjectFamilyTypeConstructionLayerRow eventRow;
            private DataRowAction eventAction;
            public ProjectFamilyTypeConstructionLayerRowChangeEvent(ProjectFamilyTypeConstructionLayerRow row, DataRowAction action) { this.eventRow = row; this.eventAction = action; }
            public ProjectFamilyTypeConstructionLayerRow Row { get { return this.eventRow; } }
            public DataRowAction Action { get { return this.eventAction; } }
        }
        public partial class ProjectFamilyInstanceDimensionSegmentDataTable : global::System.Data.TypedTableBase<ProjectFamilyInstanceDimensionSegmentRow> {
            private DataColumn columnProjectFamilyInstanceElementID;
            private DataColumn columnProjectFileSnapshotID;
            public ProjectFamilyInstanceDimensionSegmentDataTable() {
                this.TableName = global::EncodedStrings.StringStore.Get(3340);
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            internal ProjectFamilyInstanceDimensionSegmentDataTable(DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) { this.CaseSensitive = table.CaseSensitive; }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) { this.Locale = table.Locale; }
                if ((table.Namespace != table.DataSet.Namespace)) { this.Namespace = table.Namespace; }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            protected ProjectFamilyInstanceDimensionSegmentDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context) {
                this.InitVars();
            }
            public DataColumn ProjectFamilyInstanceElementIDColumn { get { return this.columnProjectFamilyInstanceElementID; } }
            public DataColumn ProjectFileSnapshotIDColumn { get { return this.columnProjectFileSnapshotID; } }
            public int Count { get { return this.Rows.Count; } }
            public ProjectFamilyInstanceDimensionSegmentRow this[int index] { get { return ((ProjectFamilyInstanceDimensionSegmentRow)(this.Rows[index])); } }
            public void AddProjectFamilyInstanceDimensionSegmentRow(ProjectFamilyInstanceDimensionSegmentRow row) { this.Rows.Add(row); }
            public ProjectFamilyInstanceDimensionSegmentRow AddProjectFamilyInstanceDimensionSegmentRow(int ProjectFamilyInstanceElementID, global::System.Guid ProjectFileSnapshotID) {
                ProjectFamilyInstanceDimensionSegmentRow rowProjectFamilyInstanceDimensionSegmentRow = ((ProjectFamilyInstanceDimensionSegmentRow)(this.NewRow()));
                object[] columnValuesArray = new object[] { ProjectFamilyInstanceElementID, ProjectFileSnapshotID };
                rowProjectFamilyInstanceDimensionSegmentRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowProjectFamilyInstanceDimensionSegmentRow);
                return rowProjectFamilyInstanceDimensionSegmentRow;
            }
            public override DataTable Clone() {
                ProjectFamilyInstanceDimensionSegmentDataTable cln = ((ProjectFamilyInstanceDimensionSegmentDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            protected override DataTable CreateInstance() { return new ProjectFamilyInstanceDimensionSegmentDataTable(); }
            internal void InitVars() {
                this.columnProjectFamilyInstanceElementID = this.Columns["ProjectFamilyInstanceElementID"];
                this.columnProjectFileSnapshotID = this.Columns["ProjectFileSnapshotID"];
            }
            private void InitClass() {
                this.columnProjectFamilyInstanceElementID = new DataColumn("ProjectFamilyInstanceElementID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnProjectFamilyInstanceElementID);
                this.columnProjectFileSnapshotID = new DataColumn("ProjectFileSnapshotID", typeof(global::System.Guid), null, MappingType.Element);
                this.Columns.Add(this.columnProjectFileSnapshotID);
            }
            public ProjectFamilyInstanceDimensionSegmentRow NewProjectFamilyInstanceDimensionSegmentRow() { return ((ProjectFamilyInstanceDimensionSegmentRow)(this.NewRow())); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ProjectFamilyInstanceDimensionSegmentRow(builder); }
            protected override global::System.Type GetRowType() { return typeof(ProjectFamilyInstanceDimensionSegmentRow); }
            public void RemoveProjectFamilyInstanceDimensionSegmentRow(ProjectFamilyInstanceDimensionSegmentRow row) { this.Rows.Remove(row); }
        }
        public partial class ProjectFamilyInstanceDimensionSegmentRow : DataRow {
            private ProjectFamilyInstanceDimensionSegmentDataTable tableProjectFamilyInstanceDimensionSegment;
            internal ProjectFamilyInstanceDimensionSegmentRow(DataRowBuilder rb) : base(rb) { this.tableProjectFamilyInstanceDimensionSegment = ((ProjectFamilyInstanceDimensionSegmentDataTable)(this.Table)); }
            public int ProjectFamilyInstanceElementID { get { return ColumnValue<int>(this, this.tableProjectFamilyInstanceDimensionSegment.ProjectFamilyInstanceElementIDColumn); } set { this[this.tableProjectFamilyInstanceDimensionSegment.ProjectFamilyInstanceElementIDColumn] = value; } }
            public bool IsProjectFamilyInstanceElementIDNull() { return this.IsNull(this.tableProjectFamilyInstanceDimensionSegment.ProjectFamilyInstanceElementIDColumn); }
            public void SetProjectFamilyInstanceElementIDNull() { this[this.tableProjectFamilyInstanceDimensionSegment.ProjectFamilyInstanceElementIDColumn] = global::System.Convert.DBNull; }
            public global::System.Guid ProjectFileSnapshotID { get { return ColumnValue<global::System.Guid>(this, this.tableProjectFamilyInstanceDimensionSegment.ProjectFileSnapshotIDColumn); } set { this[this.tableProjectFamilyInstanceDimensionSegment.ProjectFileSnapshotIDColumn] = value; } }
            public bool IsProjectFileSnapshotIDNull() { return this.IsNull(this.tableProjectFamilyInstanceDimensionSegment.ProjectFileSnapshotIDColumn); }
            public void SetProjectFileSnapshotIDNull() { this[this.tableProjectFamilyInstanceDimensionSegment.ProjectFileSnapshotIDColumn] = global::System.Convert.DBNull; }
            public ProjectFamilyInstanceRow ProjectFamilyInstanceRow {
                get { return ((ProjectFamilyInstanceRow)(this.GetParentRow(this.Table.ParentRelations["FK_ProjectFamilyInstanceDimensionSegment_ProjectFamilyInstance"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_ProjectFamilyInstanceDimensionSegment_ProjectFamilyInstance"]); }
            }
        }
        public class ProjectFamilyInstanceDimensionSegmentRowChangeEvent : global::System.EventArgs {
            private ProjectFamilyInstanceDimensionSegmentRow eventRow;
            private DataRowAction eventAction;
            public ProjectFamilyInstanceDimensionSegmentRowChangeEvent(ProjectFamilyInstanceDimensionSegmentRow row, DataRowAction action) { this.eventRow = row; this.eventAction = action; }
            public ProjectFamilyInstanceDimensionSegmentRow Row { get { return this.eventRow; } }
            public DataRowAction Action { get { return this.eventAction; } }
        }
        public partial class SpecTypeIdDataTable : global::System.Data.TypedTableBase<SpecTypeIdRow> {
            private DataColumn columnTypeId;
            private DataColumn columnDisciplineID;
            private DataColumn columnParameterTypeID;
            private DataColumn columnDisplayName;
            private DataColumn columnIsMeasurable;
            private DataColumn columnLegacyParameterTypeEnumValue;
            public SpecTypeIdDataTable() {
                this.TableName = global::EncodedStrings.StringStore.Get(3418);
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            internal SpecTypeIdDataTable(DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) { this.CaseSensitive = table.CaseSensitive; }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) { this.Locale = table.Locale; }
                if ((table.Namespace != table.DataSet.Namespace)) { this.Namespace = table.Namespace; }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            protected SpecTypeIdDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context) {
                this.InitVars();
            }
            public DataColumn TypeIdColumn { get { return this.columnTypeId; } }
            public DataColumn DisciplineIDColumn { get { return this.columnDisciplineID; } }
            public DataColumn ParameterTypeIDColumn { get { return this.columnParameterTypeID; } }
            public DataColumn DisplayNameColumn { get { return this.columnDisplayName; } }
            public DataColumn IsMeasurableColumn { get { return this.columnIsMeasurable; } }
            public DataColumn LegacyParameterTypeEnumValueColumn { get { return this.columnLegacyParameterTypeEnumValue; } }
            public int Count { get { return this.Rows.Count; } }
            public SpecTypeIdRow this[int index] { get { return ((SpecTypeIdRow)(this.Rows[index])); } }
            public void AddSpecTypeIdRow(SpecTypeIdRow row) { this.Rows.Add(row); }
            public SpecTypeIdRow AddSpecTypeIdRow(string TypeId, int DisciplineID, int ParameterTypeID, string DisplayName, bool IsMeasurable, int LegacyParameterTypeEnumValue) {
                SpecTypeIdRow rowSpecTypeIdRow = ((SpecTypeIdRow)(this.NewRow()));
                object[] columnValuesArray = new object[] { TypeId, DisciplineID, ParameterTypeID, DisplayName, IsMeasurable, LegacyParameterTypeEnumValue };
                rowSpecTypeIdRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowSpecTypeIdRow);
                return rowSpecTypeIdRow;
            }
            public SpecTypeIdRow FindByTypeId(string TypeId) {
                return ((SpecTypeIdRow)(this.Rows.Find(new object[] { TypeId })));
            }
            public override DataTable Clone() {
                SpecTypeIdDataTable cln = ((SpecTypeIdDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            protected override DataTable CreateInstance() { return new SpecTypeIdDataTable(); }
            internal void InitVars() {
                this.columnTypeId = this.Columns["TypeId"];
                this.columnDisciplineID = this.Columns["DisciplineID"];
                this.columnParameterTypeID = this.Columns["ParameterTypeID"];
                this.columnDisplayName = this.Columns["DisplayName"];
                this.columnIsMeasurable = this.Columns["IsMeasurable"];
                this.columnLegacyParameterTypeEnumValue = this.Columns["LegacyParameterTypeEnumValue"];
            }
            private void InitClass() {
                this.columnTypeId = new DataColumn("TypeId", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnTypeId);
                this.columnDisciplineID = new DataColumn("DisciplineID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnDisciplineID);
                this.columnParameterTypeID = new DataColumn("ParameterTypeID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnParameterTypeID);
                this.columnDisplayName = new DataColumn("DisplayName", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnDisplayName);
                this.columnIsMeasurable = new DataColumn("IsMeasurable", typeof(bool), null, MappingType.Element);
                this.Columns.Add(this.columnIsMeasurable);
                this.columnLegacyParameterTypeEnumValue = new DataColumn("LegacyParameterTypeEnumValue", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnLegacyParameterTypeEnumValue);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnTypeId }, true));
                this.columnTypeId.AllowDBNull = false;
            }
            public SpecTypeIdRow NewSpecTypeIdRow() { return ((SpecTypeIdRow)(this.NewRow())); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new SpecTypeIdRow(builder); }
            protected override global::System.Type GetRowType() { return typeof(SpecTypeIdRow); }
            public void RemoveSpecTypeIdRow(SpecTypeIdRow row) { this.Rows.Remove(row); }
        }
        public partial class SpecTypeIdRow : DataRow {
            private SpecTypeIdDataTable tableSpecTypeId;
            internal SpecTypeIdRow(DataRowBuilder rb) : base(rb) { this.tableSpecTypeId = ((SpecTypeIdDataTable)(this.Table)); }
            public string TypeId { get { return ColumnValue<string>(this, this.tableSpecTypeId.TypeIdColumn); } set { this[this.tableSpecTypeId.TypeIdColumn] = value; } }
            public bool IsTypeIdNull() { return this.IsNull(this.tableSpecTypeId.TypeIdColumn); }
            public void SetTypeIdNull() { this[this.tableSpecTypeId.TypeIdColumn] = global::System.Convert.DBNull; }
            public int DisciplineID { get { return ColumnValue<int>(this, this.tableSpecTypeId.DisciplineIDColumn); } set { this[this.tableSpecTypeId.DisciplineIDColumn] = value; } }
            public bool IsDisciplineIDNull() { return this.IsNull(this.tableSpecTypeId.DisciplineIDColumn); }
            public void SetDisciplineIDNull() { this[this.tableSpecTypeId.DisciplineIDColumn] = global::System.Convert.DBNull; }
            public int ParameterTypeID { get { return ColumnValue<int>(this, this.tableSpecTypeId.ParameterTypeIDColumn); } set { this[this.tableSpecTypeId.ParameterTypeIDColumn] = value; } }
            public bool IsParameterTypeIDNull() { return this.IsNull(this.tableSpecTypeId.ParameterTypeIDColumn); }
            public void SetParameterTypeIDNull() { this[this.tableSpecTypeId.ParameterTypeIDColumn] = global::System.Convert.DBNull; }
            public string DisplayName { get { return ColumnValue<string>(this, this.tableSpecTypeId.DisplayNameColumn); } set { this[this.tableSpecTypeId.DisplayNameColumn] = value; } }
            public bool IsDisplayNameNull() { return this.IsNull(this.tableSpecTypeId.DisplayNameColumn); }
            public void SetDisplayNameNull() { this[this.tableSpecTypeId.DisplayNameColumn] = global::System.Convert.DBNull; }
            public bool IsMeasurable { get { return ColumnValue<bool>(this, this.tableSpecTypeId.IsMeasurableColumn); } set { this[this.tableSpecTypeId.IsMeasurableColumn] = value; } }
            public bool IsIsMeasurableNull() { return this.IsNull(this.tableSpecTypeId.IsMeasurableColumn); }
            public void SetIsMeasurableNull() { this[this.tableSpecTypeId.IsMeasurableColumn] = global::System.Convert.DBNull; }
            public int LegacyParameterTypeEnumValue { get { return ColumnValue<int>(this, this.tableSpecTypeId.LegacyParameterTypeEnumValueColumn); } set { this[this.tableSpecTypeId.LegacyParameterTypeEnumValueColumn] = value; } }
            public bool IsLegacyParameterTypeEnumValueNull() { return this.IsNull(this.tableSpecTypeId.LegacyParameterTypeEnumValueColumn); }
            public void SetLegacyParameterTypeEnumValueNull() { this[this.tableSpecTypeId.LegacyParameterTypeEnumValueColumn] = global::System.Convert.DBNull; }
            public ParameterTypeDisciplineRow ParameterTypeDisciplineRow {
                get { return ((ParameterTypeDisciplineRow)(this.GetParentRow(this.Table.ParentRelations["FK_ProjectFamilyType_SpecType"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_ProjectFamilyType_SpecType"]); }
            }
            public ParameterTypeRow ParameterTypeRow {
                get { return ((ParameterTypeRow)(this.GetParentRow(this.Table.ParentRelations["FK_SpecType_DefaultParameterType"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_SpecType_DefaultParameterType"]); }
            }
            public ProjectFamilyParameterDefinitionRow[] GetProjectFamilyParameterDefinitionRows() {
                if ((this.Table.ChildRelations["FK_ProjectFamilyParameterDefinition_SpecType"] == null)) { return new ProjectFamilyParameterDefinitionRow[0]; }
                return ((ProjectFamilyParameterDefinitionRow[])(this.GetChildRows(this.Table.ChildRelations["FK_ProjectFamilyParameterDefinition_SpecType"])));
            }
            public ProjectGroupParameterDefinitionRow[] GetProjectGroupParameterDefinitionRows() {
                if ((this.Table.ChildRelations["FK_ProjectGroupParameterDefinition_SpecType"] == null)) { return new ProjectGroupParameterDefinitionRow[0]; }
                return ((ProjectGroupParameterDefinitionRow[])(this.GetChildRows(this.Table.ChildRelations["FK_ProjectGroupParameterDefinition_SpecType"])));
            }
            public ProjectInfoParameterRow[] GetProjectInfoParameterRows() {
                if ((this.Table.ChildRelations["FK_ProjectInfoParameter_SpecType"] == null)) { return new ProjectInfoParameterRow[0]; }
                return ((ProjectInfoParameterRow[])(this.GetChildRows(this.Table.ChildRelations["FK_ProjectInfoParameter_SpecType"])));
            }
            public ProjectParameterRow[] GetProjectParameterRows() {
                if ((this.Table.ChildRelations["FK_ProjectParameter_SpecType"] == null)) { return new ProjectParameterRow[0]; }
                return ((ProjectParameterRow[])(this.GetChildRows(this.Table.ChildRelations["FK_ProjectParameter_SpecType"])));
            }
            public ProjectScheduleFieldRow[] GetProjectScheduleFieldRows() {
                if ((this.Table.ChildRelations["FK_ProjectScheduleField_SpecType"] == null)) { return new ProjectScheduleFieldRow[0]; }
                return ((ProjectScheduleFieldRow[])(this.GetChildRows(this.Table.ChildRelations["FK_ProjectScheduleField_SpecType"])));
            }
            public DefaultGroupTypeIdSpecTypeIdRow[] GetDefaultGroupTypeIdSpecTypeIdRows() {
                if ((this.Table.ChildRelations["FK_DefaultGroupTypeSpecType_SpecType"] == null)) { return new DefaultGroupTypeIdSpecTypeIdRow[0]; }
                return ((DefaultGroupTypeIdSpecTypeIdRow[])(this.GetChildRows(this.Table.ChildRelations["FK_DefaultGroupTypeSpecType_SpecType"])));
            }
            public SpecTypeIdUnitTypeIdRow[] GetSpecTypeIdUnitTypeIdRows() {
                if ((this.Table.ChildRelations["FK_UnitTypeIdSpecTypeId_SpecType"] == null)) { return new SpecTypeIdUnitTypeIdRow[0]; }
                return ((SpecTypeIdUnitTypeIdRow[])(this.GetChildRows(this.Table.ChildRelations["FK_UnitTypeIdSpecTypeId_SpecType"])));
            }
        }
        public class SpecTypeIdRowChangeEvent : global::System.EventArgs {
            private SpecTypeIdRow eventRow;
            private DataRowAction eventAction;
            public SpecTypeIdRowChangeEvent(SpecTypeIdRow row, DataRowAction action) { this.eventRow = row; this.eventAction = action; }
            public SpecTypeIdRow Row { get { return this.eventRow; } }
            public DataRowAction Action { get { return this.eventAction; } }
        }
        public partial class SpecTypeIdUnitTypeIdDataTable : global::System.Data.TypedTableBase<SpecTypeIdUnitTypeIdRow> {
            private DataColumn columnSpecTypeId;
            private DataColumn columnUnitTypeId;
            public SpecTypeIdUnitTypeIdDataTable() {
                this.TableName = global::EncodedStrings.StringStore.Get(3442);
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            internal SpecTypeIdUnitTypeIdDataTable(DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) { this.CaseSensitive = table.CaseSensitive; }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) { this.Locale = table.Locale; }
                if ((table.Namespace != table.DataSet.Namespace)) { this.Namespace = table.Namespace; }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            protected SpecTypeIdUnitTypeIdDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context) {
                this.InitVars();
            }
            public DataColumn SpecTypeIdColumn { get { return this.columnSpecTypeId; } }
            public DataColumn UnitTypeIdColumn { get { return this.columnUnitTypeId; } }
            public int Count { get { return this.Rows.Count; } }
            public SpecTypeIdUnitTypeIdRow this[int index] { get { return ((SpecTypeIdUnitTypeIdRow)(this.Rows[index])); } }
            public void AddSpecTypeIdUnitTypeIdRow(SpecTypeIdUnitTypeIdRow row) { this.Rows.Add(row); }
            public SpecTypeIdUnitTypeIdRow AddSpecTypeIdUnitTypeIdRow(string SpecTypeId, string UnitTypeId) {
                SpecTypeIdUnitTypeIdRow rowSpecTypeIdUnitTypeIdRow = ((SpecTypeIdUnitTypeIdRow)(this.NewRow()));
                object[] columnValuesArray = new object[] { SpecTypeId, UnitTypeId };
                rowSpecTypeIdUnitTypeIdRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowSpecTypeIdUnitTypeIdRow);
                return rowSpecTypeIdUnitTypeIdRow;
            }
            public SpecTypeIdUnitTypeIdRow FindBySpecTypeIdUnitTypeId(string SpecTypeId, string UnitTypeId) {
                return ((SpecTypeIdUnitTypeIdRow)(this.Rows.Find(new object[] { SpecTypeId, UnitTypeId })));
            }
            public override DataTable Clone() {
                SpecTypeIdUnitTypeIdDataTable cln = ((SpecTypeIdUnitTypeIdDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            protected override DataTable CreateInstance() { return new SpecTypeIdUnitTypeIdDataTable(); }
            internal void InitVars() {
                this.columnSpecTypeId = this.Columns["SpecTypeId"];
                this.columnUnitTypeId = this.Columns["UnitTypeId"];
            }
            private void InitClass() {
                this.columnSpecTypeId = new DataColumn("SpecTypeId", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnSpecTypeId);
                this.columnUnitTypeId = new DataColumn("UnitTypeId", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnUnitTypeId);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnSpecTypeId, this.columnUnitTypeId }, true));
                this.columnSpecTypeId.AllowDBNull = false;
                this.columnUnitTypeId.AllowDBNull = false;
            }
            public SpecTypeIdUnitTypeIdRow NewSpecTypeIdUnitTypeIdRow() { return ((SpecTypeIdUnitTypeIdRow)(this.NewRow())); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new SpecTypeIdUnitTypeIdRow(builder); }
            protected override global::System.Type GetRowType() { return typeof(SpecTypeIdUnitTypeIdRow); }
            public void RemoveSpecTypeIdUnitTypeIdRow(SpecTypeIdUnitTypeIdRow row) { this.Rows.Remove(row); }
        }
        public partial class SpecTypeIdUnitTypeIdRow : DataRow {
            private SpecTypeIdUnitTypeIdDataTable tableSpecTypeIdUnitTypeId;
            internal SpecTypeIdUnitTypeIdRow(DataRowBuilder rb) : base(rb) { this.tableSpecTypeIdUnitTypeId = ((SpecTypeIdUnitTypeIdDataTable)(this.Table)); }
            public string SpecTypeId { get { return ColumnValue<string>(this, this.tableSpecTypeIdUnitTypeId.SpecTypeIdColumn); } set { this[this.tableSpecTypeIdUnitTypeId.SpecTypeIdColumn] = value; } }
            public bool IsSpecTypeIdNull() { return this.IsNull(this.tableSpecTypeIdUnitTypeId.SpecTypeIdColumn); }
            public void SetSpecTypeIdNull() { this[this.tableSpecTypeIdUnitTypeId.SpecTypeIdColumn] = global::System.Convert.DBNull; }
            public string UnitTypeId { get { return ColumnValue<string>(this, this.tableSpecTypeIdUnitTypeId.UnitTypeIdColumn); } set { this[this.tableSpecTypeIdUnitTypeId.UnitTypeIdColumn] = value; } }
            public bool IsUnitTypeIdNull() { return this.IsNull(this.tableSpecTypeIdUnitTypeId.UnitTypeIdColumn); }
            public void SetUnitTypeIdNull() { this[this.tableSpecTypeIdUnitTypeId.UnitTypeIdColumn] = global::System.Convert.DBNull; }
            public SpecTypeIdRow SpecTypeIdRow {
                get { return ((SpecTypeIdRow)(this.GetParentRow(this.Table.ParentRelations["FK_UnitTypeIdSpecTypeId_SpecType"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_UnitTypeIdSpecTypeId_SpecType"]); }
            }
            public UnitTypeIdRow UnitTypeIdRow {
                get { return ((UnitTypeIdRow)(this.GetParentRow(this.Table.ParentRelations["FK_UnitTypeIdSpecTypeId_UnitTypeId"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_UnitTypeIdSpecTypeId_UnitTypeId"]); }
            }
        }
        public class SpecTypeIdUnitTypeIdRowChangeEvent : global::System.EventArgs {
            private SpecTypeIdUnitTypeIdRow eventRow;
            private DataRowAction eventAction;
            public SpecTypeIdUnitTypeIdRowChangeEvent(SpecTypeIdUnitTypeIdRow row, DataRowAction action) { this.eventRow = row; this.eventAction = action; }
            public SpecTypeIdUnitTypeIdRow Row { get { return this.eventRow; } }
            public DataRowAction Action { get { return this.eventAction; } }
        }
        public partial class UnitTypeIdDataTable : global::System.Data.TypedTableBase<UnitTypeIdRow> {
            private DataColumn columnTypeId;
            public UnitTypeIdDataTable() {
                this.TableName = global::EncodedStrings.StringStore.Get(3486);
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            internal UnitTypeIdDataTable(DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) { this.CaseSensitive = table.CaseSensitive; }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) { this.Locale = table.Locale; }
                if ((table.Namespace != table.DataSet.Namespace)) { this.Namespace = table.Namespace; }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            protected UnitTypeIdDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context) {
                this.InitVars();
            }
            public DataColumn TypeIdColumn { get { return this.columnTypeId; } }
            public int Count { get { return this.Rows.Count; } }
            public UnitTypeIdRow this[int index] { get { return ((UnitTypeIdRow)(this.Rows[index])); } }
            public void AddUnitTypeIdRow(UnitTypeIdRow row) { this.Rows.Add(row); }
            public UnitTypeIdRow AddUnitTypeIdRow(string TypeId) {
                UnitTypeIdRow rowUnitTypeIdRow = ((UnitTypeIdRow)(this.NewRow()));
                object[] columnValuesArray = new object[] { TypeId };
                rowUnitTypeIdRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowUnitTypeIdRow);
                return rowUnitTypeIdRow;
            }
            public UnitTypeIdRow FindByTypeId(string TypeId) {
                return ((UnitTypeIdRow)(this.Rows.Find(new object[] { TypeId })));
            }
            public override DataTable Clone() {
                UnitTypeIdDataTable cln = ((UnitTypeIdDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            protected override DataTable CreateInstance() { return new UnitTypeIdDataTable(); }
            internal void InitVars() {
                this.columnTypeId = this.Columns["TypeId"];
            }
            private void InitClass() {
                this.columnTypeId = new DataColumn("TypeId", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnTypeId);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnTypeId }, true));
                this.columnTypeId.AllowDBNull = false;
            }
            public UnitTypeIdRow NewUnitTypeIdRow() { return ((UnitTypeIdRow)(this.NewRow())); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new UnitTypeIdRow(builder); }
            protected override global::System.Type GetRowType() { return typeof(UnitTypeIdRow); }
            public void RemoveUnitTypeIdRow(UnitTypeIdRow row) { this.Rows.Remove(row); }
        }
        public partial class UnitTypeIdRow : DataRow {
            private UnitTypeIdDataTable tableUnitTypeId;
            internal UnitTypeIdRow(DataRowBuilder rb) : base(rb) { this.tableUnitTypeId = ((UnitTypeIdDataTable)(this.Table)); }
            public string TypeId { get { return ColumnValue<string>(this, this.tableUnitTypeId.TypeIdColumn); } set { this[this.tableUnitTypeId.TypeIdColumn] = value; } }
            public bool IsTypeIdNull() { return this.IsNull(this.tableUnitTypeId.TypeIdColumn); }
            public void SetTypeIdNull() { this[this.tableUnitTypeId.TypeIdColumn] = global::System.Convert.DBNull; }
            public SpecTypeIdUnitTypeIdRow[] GetSpecTypeIdUnitTypeIdRows() {
                if ((this.Table.ChildRelations["FK_UnitTypeIdSpecTypeId_UnitTypeId"] == null)) { return new SpecTypeIdUnitTypeIdRow[0]; }
                return ((SpecTypeIdUnitTypeIdRow[])(this.GetChildRows(this.Table.ChildRelations["FK_UnitTypeIdSpecTypeId_UnitTypeId"])));
            }
            public UnitTypeIdSymbolTypeIdRow[] GetUnitTypeIdSymbolTypeIdRows() {
                if ((this.Table.ChildRelations["FK_UnitTypeIdSymbolTypeId_UnitTypeId"] == null)) { return new UnitTypeIdSymbolTypeIdRow[0]; }
                return ((UnitTypeIdSymbolTypeIdRow[])(this.GetChildRows(this.Table.ChildRelations["FK_UnitTypeIdSymbolTypeId_UnitTypeId"])));
            }
        }
        public class UnitTypeIdRowChangeEvent : global::System.EventArgs {
            private UnitTypeIdRow eventRow;
            private DataRowAction eventAction;
            public UnitTypeIdRowChangeEvent(UnitTypeIdRow row, DataRowAction action) { this.eventRow = row; this.eventAction = action; }
            public UnitTypeIdRow Row { get { return this.eventRow; } }
            public DataRowAction Action { get { return this.eventAction; } }
        }
        public partial class UnitTypeIdSymbolTypeIdDataTable : global::System.Data.TypedTableBase<UnitTypeIdSymbolTypeIdRow> {
            private DataColumn columnSymbolTypeId;
            private DataColumn columnUnitTypeId;
            public UnitTypeIdSymbolTypeIdDataTable() {
                this.TableName = global::EncodedStrings.StringStore.Get(3510);
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            internal UnitTypeIdSymbolTypeIdDataTable(DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) { this.CaseSensitive = table.CaseSensitive; }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) { this.Locale = table.Locale; }
                if ((table.Namespace != table.DataSet.Namespace)) { this.Namespace = table.Namespace; }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            protected UnitTypeIdSymbolTypeIdDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context) {
                this.InitVars();
            }
            public DataColumn SymbolTypeIdColumn { get { return this.columnSymbolTypeId; } }
            public DataColumn UnitTypeIdColumn { get { return this.columnUnitTypeId; } }
            public int Count { get { return this.Rows.Count; } }
            public UnitTypeIdSymbolTypeIdRow this[int index] { get { return ((UnitTypeIdSymbolTypeIdRow)(this.Rows[index])); } }
            public void AddUnitTypeIdSymbolTypeIdRow(UnitTypeIdSymbolTypeIdRow row) { this.Rows.Add(row); }
            public UnitTypeIdSymbolTypeIdRow AddUnitTypeIdSymbolTypeIdRow(string SymbolTypeId, string UnitTypeId) {
                UnitTypeIdSymbolTypeIdRow rowUnitTypeIdSymbolTypeIdRow = ((UnitTypeIdSymbolTypeIdRow)(this.NewRow()));
                object[] columnValuesArray = new object[] { SymbolTypeId, UnitTypeId };
                rowUnitTypeIdSymbolTypeIdRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowUnitTypeIdSymbolTypeIdRow);
                return rowUnitTypeIdSymbolTypeIdRow;
            }
            public UnitTypeIdSymbolTypeIdRow FindByUnitTypeIdSymbolTypeId(string UnitTypeId, string SymbolTypeId) {
                return ((UnitTypeIdSymbolTypeIdRow)(this.Rows.Find(new object[] { UnitTypeId, SymbolTypeId })));
            }
            public override DataTable Clone() {
                UnitTypeIdSymbolTypeIdDataTable cln = ((UnitTypeIdSymbolTypeIdDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            protected override DataTable CreateInstance() { return new UnitTypeIdSymbolTypeIdDataTable(); }
            internal void InitVars() {
                this.columnSymbolTypeId = this.Columns["SymbolTypeId"];
                this.columnUnitTypeId = this.Columns["UnitTypeId"];
            }
            private void InitClass() {
                this.columnSymbolTypeId = new DataColumn("SymbolTypeId", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnSymbolTypeId);
                this.columnUnitTypeId = new DataColumn("UnitTypeId", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnUnitTypeId);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnUnitTypeId, this.columnSymbolTypeId }, true));
                this.columnUnitTypeId.AllowDBNull = false;
                this.columnSymbolTypeId.AllowDBNull = false;
            }
            public UnitTypeIdSymbolTypeIdRow NewUnitTypeIdSymbolTypeIdRow() { return ((UnitTypeIdSymbolTypeIdRow)(this.NewRow())); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new UnitTypeIdSymbolTypeIdRow(builder); }
            protected override global::System.Type GetRowType() { return typeof(UnitTypeIdSymbolTypeIdRow); }
            public void RemoveUnitTypeIdSymbolTypeIdRow(UnitTypeIdSymbolTypeIdRow row) { this.Rows.Remove(row); }
        }
        public partial class UnitTypeIdSymbolTypeIdRow : DataRow {
            private UnitTypeIdSymbolTypeIdDataTable tableUnitTypeIdSymbolTypeId;
            internal UnitTypeIdSymbolTypeIdRow(DataRowBuilder rb) : base(rb) { this.tableUnitTypeIdSymbolTypeId = ((UnitTypeIdSymbolTypeIdDataTable)(this.Table)); }
            public string SymbolTypeId { get { return ColumnValue<string>(this, this.tableUnitTypeIdSymbolTypeId.SymbolTypeIdColumn); } set { this[this.tableUnitTypeIdSymbolTypeId.SymbolTypeIdColumn] = value; } }
            public bool IsSymbolTypeIdNull() { return this.IsNull(this.tableUnitTypeIdSymbolTypeId.SymbolTypeIdColumn); }
            public void SetSymbolTypeIdNull() { this[this.tableUnitTypeIdSymbolTypeId.SymbolTypeIdColumn] = global::System.Convert.DBNull; }
            public string UnitTypeId { get { return ColumnValue<string>(this, this.tableUnitTypeIdSymbolTypeId.UnitTypeIdColumn); } set { this[this.tableUnitTypeIdSymbolTypeId.UnitTypeIdColumn] = value; } }
            public bool IsUnitTypeIdNull() { return this.IsNull(this.tableUnitTypeIdSymbolTypeId.UnitTypeIdColumn); }
            public void SetUnitTypeIdNull() { this[this.tableUnitTypeIdSymbolTypeId.UnitTypeIdColumn] = global::System.Convert.DBNull; }
            public SymbolTypeIdRow SymbolTypeIdRow {
                get { return ((SymbolTypeIdRow)(this.GetParentRow(this.Table.ParentRelations["FK_UnitTypeIdSymbolTypeId_SymbolType"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_UnitTypeIdSymbolTypeId_SymbolType"]); }
            }
            public UnitTypeIdRow UnitTypeIdRow {
                get { return ((UnitTypeIdRow)(this.GetParentRow(this.Table.ParentRelations["FK_UnitTypeIdSymbolTypeId_UnitTypeId"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_UnitTypeIdSymbolTypeId_UnitTypeId"]); }
            }
        }
        public class UnitTypeIdSymbolTypeIdRowChangeEvent : global::System.EventArgs {
            private UnitTypeIdSymbolTypeIdRow eventRow;
            private DataRowAction eventAction;
            public UnitTypeIdSymbolTypeIdRowChangeEvent(UnitTypeIdSymbolTypeIdRow row, DataRowAction action) { this.eventRow = row; this.eventAction = action; }
            public UnitTypeIdSymbolTypeIdRow Row { get { return this.eventRow; } }
            public DataRowAction Action { get { return this.eventAction; } }
        }
        public partial class SymbolTypeIdDataTable : global::System.Data.TypedTableBase<SymbolTypeIdRow> {
            private DataColumn columnTypeId;
            private DataColumn columnSymbol;
            private DataColumn columnIsPrefixed;
            public SymbolTypeIdDataTable() {
                this.TableName = global::EncodedStrings.StringStore.Get(3558);
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            internal SymbolTypeIdDataTable(DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) { this.CaseSensitive = table.CaseSensitive; }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) { this.Locale = table.Locale; }
                if ((table.Namespace != table.DataSet.Namespace)) { this.Namespace = table.Namespace; }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            protected SymbolTypeIdDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context) {
                this.InitVars();
            }
            public DataColumn TypeIdColumn { get { return this.columnTypeId; } }
            public DataColumn SymbolColumn { get { return this.columnSymbol; } }
            public DataColumn IsPrefixedColumn { get { return this.columnIsPrefixed; } }
            public int Count { get { return this.Rows.Count; } }
            public SymbolTypeIdRow this[int index] { get { return ((SymbolTypeIdRow)(this.Rows[index])); } }
            public void AddSymbolTypeIdRow(SymbolTypeIdRow row) { this.Rows.Add(row); }
            public SymbolTypeIdRow AddSymbolTypeIdRow(string TypeId, string Symbol, bool IsPrefixed) {
                SymbolTypeIdRow rowSymbolTypeIdRow = ((SymbolTypeIdRow)(this.NewRow()));
                object[] columnValuesArray = new object[] { TypeId, Symbol, IsPrefixed };
                rowSymbolTypeIdRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowSymbolTypeIdRow);
                return rowSymbolTypeIdRow;
            }
            public SymbolTypeIdRow FindByTypeId(string TypeId) {
                return ((SymbolTypeIdRow)(this.Rows.Find(new object[] { TypeId })));
            }
            public override DataTable Clone() {
                SymbolTypeIdDataTable cln = ((SymbolTypeIdDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            protected override DataTable CreateInstance() { return new SymbolTypeIdDataTable(); }
            internal void InitVars() {
                this.columnTypeId = this.Columns["TypeId"];
                this.columnSymbol = this.Columns["Symbol"];
                this.columnIsPrefixed = this.Columns["IsPrefixed"];
            }
            private void InitClass() {
                this.columnTypeId = new DataColumn("TypeId", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnTypeId);
                this.columnSymbol = new DataColumn("Symbol", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnSymbol);
                this.columnIsPrefixed = new DataColumn("IsPrefixed", typeof(bool), null, MappingType.Element);
                this.Columns.Add(this.columnIsPrefixed);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnTypeId }, true));
                this.columnTypeId.AllowDBNull = false;
            }
            public SymbolTypeIdRow NewSymbolTypeIdRow() { return ((SymbolTypeIdRow)(this.NewRow())); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new SymbolTypeIdRow(builder); }
            protected override global::System.Type GetRowType() { return typeof(SymbolTypeIdRow); }
            public void RemoveSymbolTypeIdRow(SymbolTypeIdRow row) { this.Rows.Remove(row); }
        }
        public partial class SymbolTypeIdRow : DataRow {
            private SymbolTypeIdDataTable tableSymbolTypeId;
            internal SymbolTypeIdRow(DataRowBuilder rb) : base(rb) { this.tableSymbolTypeId = ((SymbolTypeIdDataTable)(this.Table)); }
            public string TypeId { get { return ColumnValue<string>(this, this.tableSymbolTypeId.TypeIdColumn); } set { this[this.tableSymbolTypeId.TypeIdColumn] = value; } }
            public bool IsTypeIdNull() { return this.IsNull(this.tableSymbolTypeId.TypeIdColumn); }
            public void SetTypeIdNull() { this[this.tableSymbolTypeId.TypeIdColumn] = global::System.Convert.DBNull; }
            public string Symbol { get { return ColumnValue<string>(this, this.tableSymbolTypeId.SymbolColumn); } set { this[this.tableSymbolTypeId.SymbolColumn] = value; } }
            public bool IsSymbolNull() { return this.IsNull(this.tableSymbolTypeId.SymbolColumn); }
            public void SetSymbolNull() { this[this.tableSymbolTypeId.SymbolColumn] = global::System.Convert.DBNull; }
            public bool IsPrefixed { get { return ColumnValue<bool>(this, this.tableSymbolTypeId.IsPrefixedColumn); } set { this[this.tableSymbolTypeId.IsPrefixedColumn] = value; } }
            public bool IsIsPrefixedNull() { return this.IsNull(this.tableSymbolTypeId.IsPrefixedColumn); }
            public void SetIsPrefixedNull() { this[this.tableSymbolTypeId.IsPrefixedColumn] = global::System.Convert.DBNull; }
            public UnitTypeIdSymbolTypeIdRow[] GetUnitTypeIdSymbolTypeIdRows() {
                if ((this.Table.ChildRelations["FK_UnitTypeIdSymbolTypeId_SymbolType"] == null)) { return new UnitTypeIdSymbolTypeIdRow[0]; }
                return ((UnitTypeIdSymbolTypeIdRow[])(this.GetChildRows(this.Table.ChildRelations["FK_UnitTypeIdSymbolTypeId_SymbolType"])));
            }
        }
        public class SymbolTypeIdRowChangeEvent : global::System.EventArgs {
            private SymbolTypeIdRow eventRow;
            private DataRowAction eventAction;
            public SymbolTypeIdRowChangeEvent(SymbolTypeIdRow row, DataRowAction action) { this.eventRow = row; this.eventAction = action; }
            public SymbolTypeIdRow Row { get { return this.eventRow; } }
            public DataRowAction Action { get { return this.eventAction; } }
        }
        public partial class GroupTypeIdDataTable : global::System.Data.TypedTableBase<GroupTypeIdRow> {
            private DataColumn columnTypeId;
            private DataColumn columnLegacyBuiltInParameterGroupEnumValue;
            public GroupTypeIdDataTable() {
                this.TableName = global::EncodedStrings.StringStore.Get(3586);
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            internal GroupTypeIdDataTable(DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) { this.CaseSensitive = table.CaseSensitive; }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) { this.Locale = table.Locale; }
                if ((table.Namespace != table.DataSet.Namespace)) { this.Namespace = table.Namespace; }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            protected GroupTypeIdDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context) {
                this.InitVars();
            }
            public DataColumn TypeIdColumn { get { return this.columnTypeId; } }
            public DataColumn LegacyBuiltInParameterGroupEnumValueColumn { get { return this.columnLegacyBuiltInParameterGroupEnumValue; } }
            public int Count { get { return this.Rows.Count; } }
            public GroupTypeIdRow this[int index] { get { return ((GroupTypeIdRow)(this.Rows[index])); } }
            public void AddGroupTypeIdRow(GroupTypeIdRow row) { this.Rows.Add(row); }
            public GroupTypeIdRow AddGroupTypeIdRow(string TypeId, int LegacyBuiltInParameterGroupEnumValue) {
                GroupTypeIdRow rowGroupTypeIdRow = ((GroupTypeIdRow)(this.NewRow()));
                object[] columnValuesArray = new object[] { TypeId, LegacyBuiltInParameterGroupEnumValue };
                rowGroupTypeIdRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowGroupTypeIdRow);
                return rowGroupTypeIdRow;
            }
            public GroupTypeIdRow FindByTypeId(string TypeId) {
                return ((GroupTypeIdRow)(this.Rows.Find(new object[] { TypeId })));
            }
            public override DataTable Clone() {
                GroupTypeIdDataTable cln = ((GroupTypeIdDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            protected override DataTable CreateInstance() { return new GroupTypeIdDataTable(); }
            internal void InitVars() {
                this.columnTypeId = this.Columns["TypeId"];
                this.columnLegacyBuiltInParameterGroupEnumValue = this.Columns["LegacyBuiltInParameterGroupEnumValue"];
            }
            private void InitClass() {
                this.columnTypeId = new DataColumn("TypeId", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnTypeId);
                this.columnLegacyBuiltInParameterGroupEnumValue = new DataColumn("LegacyBuiltInParameterGroupEnumValue", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnLegacyBuiltInParameterGroupEnumValue);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnTypeId }, true));
                this.columnTypeId.AllowDBNull = false;
            }
            public GroupTypeIdRow NewGroupTypeIdRow() { return ((GroupTypeIdRow)(this.NewRow())); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new GroupTypeIdRow(builder); }
            protected override global::System.Type GetRowType() { return typeof(GroupTypeIdRow); }
            public void RemoveGroupTypeIdRow(GroupTypeIdRow row) { this.Rows.Remove(row); }
        }
        public partial class GroupTypeIdRow : DataRow {
            private GroupTypeIdDataTable tableGroupTypeId;
            internal GroupTypeIdRow(DataRowBuilder rb) : base(rb) { this.tableGroupTypeId = ((GroupTypeIdDataTable)(this.Table)); }
            public string TypeId { get { return ColumnValue<string>(this, this.tableGroupTypeId.TypeIdColumn); } set { this[this.tableGroupTypeId.TypeIdColumn] = value; } }
            public bool IsTypeIdNull() { return this.IsNull(this.tableGroupTypeId.TypeIdColumn); }
            public void SetTypeIdNull() { this[this.tableGroupTypeId.TypeIdColumn] = global::System.Convert.DBNull; }
            public int LegacyBuiltInParameterGroupEnumValue { get { return ColumnValue<int>(this, this.tableGroupTypeId.LegacyBuiltInParameterGroupEnumValueColumn); } set { this[this.tableGroupTypeId.LegacyBuiltInParameterGroupEnumValueColumn] = value; } }
            public bool IsLegacyBuiltInParameterGroupEnumValueNull() { return this.IsNull(this.tableGroupTypeId.LegacyBuiltInParameterGroupEnumValueColumn); }
            public void SetLegacyBuiltInParameterGroupEnumValueNull() { this[this.tableGroupTypeId.LegacyBuiltInParameterGroupEnumValueColumn] = global::System.Convert.DBNull; }
            public ProjectFamilyParameterDefinitionRow[] GetProjectFamilyParameterDefinitionRows() {
                if ((this.Table.ChildRelations["FK_ProjectFamilyParameterDefinition_GroupType"] == null)) { return new ProjectFamilyParameterDefinitionRow[0]; }
                return ((ProjectFamilyParameterDefinitionRow[])(this.GetChildRows(this.Table.ChildRelations["FK_ProjectFamilyParameterDefinition_GroupType"])));
            }
            public ProjectGroupParameterDefinitionRow[] GetProjectGroupParameterDefinitionRows() {
                if ((this.Table.ChildRelations["FK_ProjectGroupParameterDefinition_GroupType"] == null)) { return new ProjectGroupParameterDefinitionRow[0]; }
                return ((ProjectGroupParameterDefinitionRow[])(this.GetChildRows(this.Table.ChildRelations["FK_ProjectGroupParameterDefinition_GroupType"])));
            }
            public ProjectInfoParameterRow[] GetProjectInfoParameterRows() {
                if ((this.Table.ChildRelations["FK_ProjectInfoParameter_GroupType"] == null)) { return new ProjectInfoParameterRow[0]; }
                return ((ProjectInfoParameterRow[])(this.GetChildRows(this.Table.ChildRelations["FK_ProjectInfoParameter_GroupType"])));
            }
            public ProjectParameterRow[] GetProjectParameterRows() {
                if ((this.Table.ChildRelations["FK_ProjectParameter_GroupType"] == null)) { return new ProjectParameterRow[0]; }
                return ((ProjectParameterRow[])(this.GetChildRows(this.Table.ChildRelations["FK_ProjectParameter_GroupType"])));
            }
            public DefaultGroupTypeIdSpecTypeIdRow[] GetDefaultGroupTypeIdSpecTypeIdRows() {
                if ((this.Table.ChildRelations["FK_GroupType_DefaultSpecType"] == null)) { return new DefaultGroupTypeIdSpecTypeIdRow[0]; }
                return ((DefaultGroupTypeIdSpecTypeIdRow[])(this.GetChildRows(this.Table.ChildRelations["FK_GroupType_DefaultSpecType"])));
            }
            public GroupTypeIdParameterTypeIdRow[] GetGroupTypeIdParameterTypeIdRows() {
                if ((this.Table.ChildRelations["FK_GroupTypeParameterType_GroupType"] == null)) { return new GroupTypeIdParameterTypeIdRow[0]; }
                return ((GroupTypeIdParameterTypeIdRow[])(this.GetChildRows(this.Table.ChildRelations["FK_GroupTypeParameterType_GroupType"])));
            }
        }
        public class GroupTypeIdRowChangeEvent : global::System.EventArgs {
            private GroupTypeIdRow eventRow;
            private DataRowAction eventAction;
            public GroupTypeIdRowChangeEvent(GroupTypeIdRow row, DataRowAction action) { this.eventRow = row; this.eventAction = action; }
            public GroupTypeIdRow Row { get { return this.eventRow; } }
            public DataRowAction Action { get { return this.eventAction; } }
        }
        public partial class DefaultGroupTypeIdSpecTypeIdDataTable : global::System.Data.TypedTableBase<DefaultGroupTypeIdSpecTypeIdRow> {
            private DataColumn columnGroupTypeIdTypeId;
            private DataColumn columnSpecTypeIdTypeId;
            public DefaultGroupTypeIdSpecTypeIdDataTable() {
                this.TableName = global::EncodedStrings.StringStore.Get(3612);
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            internal DefaultGroupTypeIdSpecTypeIdDataTable(DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) { this.CaseSensitive = table.CaseSensitive; }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) { this.Locale = table.Locale; }
                if ((table.Namespace != table.DataSet.Namespace)) { this.Namespace = table.Namespace; }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            protected DefaultGroupTypeIdSpecTypeIdDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context) {
                this.InitVars();
            }
            public DataColumn GroupTypeIdTypeIdColumn { get { return this.columnGroupTypeIdTypeId; } }
            public DataColumn SpecTypeIdTypeIdColumn { get { return this.columnSpecTypeIdTypeId; } }
            public int Count { get { return this.Rows.Count; } }
            public DefaultGroupTypeIdSpecTypeIdRow this[int index] { get { return ((DefaultGroupTypeIdSpecTypeIdRow)(this.Rows[index])); } }
            public void AddDefaultGroupTypeIdSpecTypeIdRow(DefaultGroupTypeIdSpecTypeIdRow row) { this.Rows.Add(row); }
            public DefaultGroupTypeIdSpecTypeIdRow AddDefaultGroupTypeIdSpecTypeIdRow(string GroupTypeIdTypeId, string SpecTypeIdTypeId) {
                DefaultGroupTypeIdSpecTypeIdRow rowDefaultGroupTypeIdSpecTypeIdRow = ((DefaultGroupTypeIdSpecTypeIdRow)(this.NewRow()));
                object[] columnValuesArray = new object[] { GroupTypeIdTypeId, SpecTypeIdTypeId };
                rowDefaultGroupTypeIdSpecTypeIdRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowDefaultGroupTypeIdSpecTypeIdRow);
                return rowDefaultGroupTypeIdSpecTypeIdRow;
            }
            public DefaultGroupTypeIdSpecTypeIdRow FindBySpecTypeIdTypeIdGroupTypeIdTypeId(string SpecTypeIdTypeId, string GroupTypeIdTypeId) {
                return ((DefaultGroupTypeIdSpecTypeIdRow)(this.Rows.Find(new object[] { SpecTypeIdTypeId, GroupTypeIdTypeId })));
            }
            public override DataTable Clone() {
                DefaultGroupTypeIdSpecTypeIdDataTable cln = ((DefaultGroupTypeIdSpecTypeIdDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            protected override DataTable CreateInstance() { return new DefaultGroupTypeIdSpecTypeIdDataTable(); }
            internal void InitVars() {
                this.columnGroupTypeIdTypeId = this.Columns["GroupTypeIdTypeId"];
                this.columnSpecTypeIdTypeId = this.Columns["SpecTypeIdTypeId"];
            }
            private void InitClass() {
                this.columnGroupTypeIdTypeId = new DataColumn("GroupTypeIdTypeId", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnGroupTypeIdTypeId);
                this.columnSpecTypeIdTypeId = new DataColumn("SpecTypeIdTypeId", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnSpecTypeIdTypeId);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnSpecTypeIdTypeId, this.columnGroupTypeIdTypeId }, true));
                this.columnSpecTypeIdTypeId.AllowDBNull = false;
                this.columnGroupTypeIdTypeId.AllowDBNull = false;
            }
            public DefaultGroupTypeIdSpecTypeIdRow NewDefaultGroupTypeIdSpecTypeIdRow() { return ((DefaultGroupTypeIdSpecTypeIdRow)(this.NewRow())); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new DefaultGroupTypeIdSpecTypeIdRow(builder); }
            protected override global::System.Type GetRowType() { return typeof(DefaultGroupTypeIdSpecTypeIdRow); }
            public void RemoveDefaultGroupTypeIdSpecTypeIdRow(DefaultGroupTypeIdSpecTypeIdRow row) { this.Rows.Remove(row); }
        }
        public partial class DefaultGroupTypeIdSpecTypeIdRow : DataRow {
            private DefaultGroupTypeIdSpecTypeIdDataTable tableDefaultGroupTypeIdSpecTypeId;
            internal DefaultGroupTypeIdSpecTypeIdRow(DataRowBuilder rb) : base(rb) { this.tableDefaultGroupTypeIdSpecTypeId = ((DefaultGroupTypeIdSpecTypeIdDataTable)(this.Table)); }
            public string GroupTypeIdTypeId { get { return ColumnValue<string>(this, this.tableDefaultGroupTypeIdSpecTypeId.GroupTypeIdTypeIdColumn); } set { this[this.tableDefaultGroupTypeIdSpecTypeId.GroupTypeIdTypeIdColumn] = value; } }
            public bool IsGroupTypeIdTypeIdNull() { return this.IsNull(this.tableDefaultGroupTypeIdSpecTypeId.GroupTypeIdTypeIdColumn); }
            public void SetGroupTypeIdTypeIdNull() { this[this.tableDefaultGroupTypeIdSpecTypeId.GroupTypeIdTypeIdColumn] = global::System.Convert.DBNull; }
            public string SpecTypeIdTypeId { get { return ColumnValue<string>(this, this.tableDefaultGroupTypeIdSpecTypeId.SpecTypeIdTypeIdColumn); } set { this[this.tableDefaultGroupTypeIdSpecTypeId.SpecTypeIdTypeIdColumn] = value; } }
            public bool IsSpecTypeIdTypeIdNull() { return this.IsNull(this.tableDefaultGroupTypeIdSpecTypeId.SpecTypeIdTypeIdColumn); }
            public void SetSpecTypeIdTypeIdNull() { this[this.tableDefaultGroupTypeIdSpecTypeId.SpecTypeIdTypeIdColumn] = global::System.Convert.DBNull; }
            public GroupTypeIdRow GroupTypeIdRow {
                get { return ((GroupTypeIdRow)(this.GetParentRow(this.Table.ParentRelations["FK_GroupType_DefaultSpecType"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_GroupType_DefaultSpecType"]); }
            }
            public SpecTypeIdRow SpecTypeIdRow {
                get { return ((SpecTypeIdRow)(this.GetParentRow(this.Table.ParentRelations["FK_DefaultGroupTypeSpecType_SpecType"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_DefaultGroupTypeSpecType_SpecType"]); }
            }
        }
        public class DefaultGroupTypeIdSpecTypeIdRowChangeEvent : global::System.EventArgs {
            private DefaultGroupTypeIdSpecTypeIdRow eventRow;
            private DataRowAction eventAction;
            public DefaultGroupTypeIdSpecTypeIdRowChangeEvent(DefaultGroupTypeIdSpecTypeIdRow row, DataRowAction action) { this.eventRow = row; this.eventAction = action; }
            public DefaultGroupTypeIdSpecTypeIdRow Row { get { return this.eventRow; } }
            public DataRowAction Action { get { return this.eventAction; } }
        }
        public partial class ParameterTypeIdDataTable : global::System.Data.TypedTableBase<ParameterTypeIdRow> {
            private DataColumn columnTypeId;
            public ParameterTypeIdDataTable() {
                this.TableName = global::EncodedStrings.StringStore.Get(3672);
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            internal ParameterTypeIdDataTable(DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) { this.CaseSensitive = table.CaseSensitive; }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) { this.Locale = table.Locale; }
                if ((table.Namespace != table.DataSet.Namespace)) { this.Namespace = table.Namespace; }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            protected ParameterTypeIdDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context) {
                this.InitVars();
            }
            public DataColumn TypeIdColumn { get { return this.columnTypeId; } }
            public int Count { get { return this.Rows.Count; } }
            public ParameterTypeIdRow this[int index] { get { return ((ParameterTypeIdRow)(this.Rows[index])); } }
            public void AddParameterTypeIdRow(ParameterTypeIdRow row) { this.Rows.Add(row); }
            public ParameterTypeIdRow AddParameterTypeIdRow(string TypeId) {
                ParameterTypeIdRow rowParameterTypeIdRow = ((ParameterTypeIdRow)(this.NewRow()));
                object[] columnValuesArray = new object[] { TypeId };
                rowParameterTypeIdRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowParameterTypeIdRow);
                return rowParameterTypeIdRow;
            }
            public ParameterTypeIdRow FindByTypeId(string TypeId) {
                return ((ParameterTypeIdRow)(this.Rows.Find(new object[] { TypeId })));
            }
            public override DataTable Clone() {
                ParameterTypeIdDataTable cln = ((ParameterTypeIdDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            protected override DataTable CreateInstance() { return new ParameterTypeIdDataTable(); }
            internal void InitVars() {
                this.columnTypeId = this.Columns["TypeId"];
            }
            private void InitClass() {
                this.columnTypeId = new DataColumn("TypeId", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnTypeId);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnTypeId }, true));
                this.columnTypeId.AllowDBNull = false;
            }
            public ParameterTypeIdRow NewParameterTypeIdRow() { return ((ParameterTypeIdRow)(this.NewRow())); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ParameterTypeIdRow(builder); }
            protected override global::System.Type GetRowType() { return typeof(ParameterTypeIdRow); }
            public void RemoveParameterTypeIdRow(ParameterTypeIdRow row) { this.Rows.Remove(row); }
        }
        public partial class ParameterTypeIdRow : DataRow {
            private ParameterTypeIdDataTable tableParameterTypeId;
            internal ParameterTypeIdRow(DataRowBuilder rb) : base(rb) { this.tableParameterTypeId = ((ParameterTypeIdDataTable)(this.Table)); }
            public string TypeId { get { return ColumnValue<string>(this, this.tableParameterTypeId.TypeIdColumn); } set { this[this.tableParameterTypeId.TypeIdColumn] = value; } }
            public bool IsTypeIdNull() { return this.IsNull(this.tableParameterTypeId.TypeIdColumn); }
            public void SetTypeIdNull() { this[this.tableParameterTypeId.TypeIdColumn] = global::System.Convert.DBNull; }
            public GroupTypeIdParameterTypeIdRow[] GetGroupTypeIdParameterTypeIdRows() {
                if ((this.Table.ChildRelations["FK_GroupTypeParameterType_ParameterType"] == null)) { return new GroupTypeIdParameterTypeIdRow[0]; }
                return ((GroupTypeIdParameterTypeIdRow[])(this.GetChildRows(this.Table.ChildRelations["FK_GroupTypeParameterType_ParameterType"])));
            }
            public CategoryParameterTypeIdRow[] GetCategoryParameterTypeIdRows() {
                if ((this.Table.ChildRelations["FK_CategoryParameterType_ParameterType"] == null)) { return new CategoryParameterTypeIdRow[0]; }
                return ((CategoryParameterTypeIdRow[])(this.GetChildRows(this.Table.ChildRelations["FK_CategoryParameterType_ParameterType"])));
            }
        }
        public class ParameterTypeIdRowChangeEvent : global::System.EventArgs {
            private ParameterTypeIdRow eventRow;
            private DataRowAction eventAction;
            public ParameterTypeIdRowChangeEvent(ParameterTypeIdRow row, DataRowAction action) { this.eventRow = row; this.eventAction = action; }
            public ParameterTypeIdRow Row { get { return this.eventRow; } }
            public DataRowAction Action { get { return this.eventAction; } }
        }
        public partial class GroupTypeIdParameterTypeIdDataTable : global::System.Data.TypedTableBase<GroupTypeIdParameterTypeIdRow> {
            private DataColumn columnGroupTypeIdTypeId;
            private DataColumn columnParameterTypeIdTypeId;
            public GroupTypeIdParameterTypeIdDataTable() {
                this.TableName = global::EncodedStrings.StringStore.Get(3706);
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            internal GroupTypeIdParameterTypeIdDataTable(DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) { this.CaseSensitive = table.CaseSensitive; }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) { this.Locale = table.Locale; }
                if ((table.Namespace != table.DataSet.Namespace)) { this.Namespace = table.Namespace; }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            protected GroupTypeIdParameterTypeIdDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context) {
                this.InitVars();
            }
            public DataColumn GroupTypeIdTypeIdColumn { get { return this.columnGroupTypeIdTypeId; } }
            public DataColumn ParameterTypeIdTypeIdColumn { get { return this.columnParameterTypeIdTypeId; } }
            public int Count { get { return this.Rows.Count; } }
            public GroupTypeIdParameterTypeIdRow this[int index] { get { return ((GroupTypeIdParameterTypeIdRow)(this.Rows[index])); } }
            public void AddGroupTypeIdParameterTypeIdRow(GroupTypeIdParameterTypeIdRow row) { this.Rows.Add(row); }
            public GroupTypeIdParameterTypeIdRow AddGroupTypeIdParameterTypeIdRow(string GroupTypeIdTypeId, string ParameterTypeIdTypeId) {
                GroupTypeIdParameterTypeIdRow rowGroupTypeIdParameterTypeIdRow = ((GroupTypeIdParameterTypeIdRow)(this.NewRow()));
                object[] columnValuesArray = new object[] { GroupTypeIdTypeId, ParameterTypeIdTypeId };
                rowGroupTypeIdParameterTypeIdRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowGroupTypeIdParameterTypeIdRow);
                return rowGroupTypeIdParameterTypeIdRow;
            }
            public GroupTypeIdParameterTypeIdRow FindByGroupTypeIdTypeIdParameterTypeIdTypeId(string GroupTypeIdTypeId, string ParameterTypeIdTypeId) {
                return ((GroupTypeIdParameterTypeIdRow)(this.Rows.Find(new object[] { GroupTypeIdTypeId, ParameterTypeIdTypeId })));
            }
            public override DataTable Clone() {
                GroupTypeIdParameterTypeIdDataTable cln = ((GroupTypeIdParameterTypeIdDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            protected override DataTable CreateInstance() { return new GroupTypeIdParameterTypeIdDataTable(); }
            internal void InitVars() {
                this.columnGroupTypeIdTypeId = this.Columns["GroupTypeIdTypeId"];
                this.columnParameterTypeIdTypeId = this.Columns["ParameterTypeIdTypeId"];
            }
            private void InitClass() {
                this.columnGroupTypeIdTypeId = new DataColumn("GroupTypeIdTypeId", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnGroupTypeIdTypeId);
                this.columnParameterTypeIdTypeId = new DataColumn("ParameterTypeIdTypeId", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnParameterTypeIdTypeId);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnGroupTypeIdTypeId, this.columnParameterTypeIdTypeId }, true));
                this.columnGroupTypeIdTypeId.AllowDBNull = false;
                this.columnParameterTypeIdTypeId.AllowDBNull = false;
            }
            public GroupTypeIdParameterTypeIdRow NewGroupTypeIdParameterTypeIdRow() { return ((GroupTypeIdParameterTypeIdRow)(this.NewRow())); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new GroupTypeIdParameterTypeIdRow(builder); }
            protected override global::System.Type GetRowType() { return typeof(GroupTypeIdParameterTypeIdRow); }
            public void RemoveGroupTypeIdParameterTypeIdRow(GroupTypeIdParameterTypeIdRow row) { this.Rows.Remove(row); }
        }
        public partial class GroupTypeIdParameterTypeIdRow : DataRow {
            private GroupTypeIdParameterTypeIdDataTable tableGroupTypeIdParameterTypeId;
            internal GroupTypeIdParameterTypeIdRow(DataRowBuilder rb) : base(rb) { this.tableGroupTypeIdParameterTypeId = ((GroupTypeIdParameterTypeIdDataTable)(this.Table)); }
            public string GroupTypeIdTypeId { get { return ColumnValue<string>(this, this.tableGroupTypeIdParameterTypeId.GroupTypeIdTypeIdColumn); } set { this[this.tableGroupTypeIdParameterTypeId.GroupTypeIdTypeIdColumn] = value; } }
            public bool IsGroupTypeIdTypeIdNull() { return this.IsNull(this.tableGroupTypeIdParameterTypeId.GroupTypeIdTypeIdColumn); }
            public void SetGroupTypeIdTypeIdNull() { this[this.tableGroupTypeIdParameterTypeId.GroupTypeIdTypeIdColumn] = global::System.Convert.DBNull; }
            public string ParameterTypeIdTypeId { get { return ColumnValue<string>(this, this.tableGroupTypeIdParameterTypeId.ParameterTypeIdTypeIdColumn); } set { this[this.tableGroupTypeIdParameterTypeId.ParameterTypeIdTypeIdColumn] = value; } }
            public bool IsParameterTypeIdTypeIdNull() { return this.IsNull(this.tableGroupTypeIdParameterTypeId.ParameterTypeIdTypeIdColumn); }
            public void SetParameterTypeIdTypeIdNull() { this[this.tableGroupTypeIdParameterTypeId.ParameterTypeIdTypeIdColumn] = global::System.Convert.DBNull; }
            public GroupTypeIdRow GroupTypeIdRow {
                get { return ((GroupTypeIdRow)(this.GetParentRow(this.Table.ParentRelations["FK_GroupTypeParameterType_GroupType"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_GroupTypeParameterType_GroupType"]); }
            }
            public ParameterTypeIdRow ParameterTypeIdRow {
                get { return ((ParameterTypeIdRow)(this.GetParentRow(this.Table.ParentRelations["FK_GroupTypeParameterType_ParameterType"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_GroupTypeParameterType_ParameterType"]); }
            }
        }
        public class GroupTypeIdParameterTypeIdRowChangeEvent : global::System.EventArgs {
            private GroupTypeIdParameterTypeIdRow eventRow;
            private DataRowAction eventAction;
            public GroupTypeIdParameterTypeIdRowChangeEvent(GroupTypeIdParameterTypeIdRow row, DataRowAction action) { this.eventRow = row; this.eventAction = action; }
            public GroupTypeIdParameterTypeIdRow Row { get { return this.eventRow; } }
            public DataRowAction Action { get { return this.eventAction; } }
        }
        public partial class CategoryParameterTypeIdDataTable : global::System.Data.TypedTableBase<CategoryParameterTypeIdRow> {
            private DataColumn columnParameterTypeIdTypeId;
            private DataColumn columnCategoryID;
            public CategoryParameterTypeIdDataTable() {
                this.TableName = global::EncodedStrings.StringStore.Get(3762);
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            internal CategoryParameterTypeIdDataTable(DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) { this.CaseSensitive = table.CaseSensitive; }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) { this.Locale = table.Locale; }
                if ((table.Namespace != table.DataSet.Namespace)) { this.Namespace = table.Namespace; }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            protected CategoryParameterTypeIdDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context) {
                this.InitVars();
            }
            public DataColumn ParameterTypeIdTypeIdColumn { get { return this.columnParameterTypeIdTypeId; } }
            public DataColumn CategoryIDColumn { get { return this.columnCategoryID; } }
            public int Count { get { return this.Rows.Count; } }
            public CategoryParameterTypeIdRow this[int index] { get { return ((CategoryParameterTypeIdRow)(this.Rows[index])); } }
            public void AddCategoryParameterTypeIdRow(CategoryParameterTypeIdRow row) { this.Rows.Add(row); }
            public CategoryParameterTypeIdRow AddCategoryParameterTypeIdRow(string ParameterTypeIdTypeId, int CategoryID) {
                CategoryParameterTypeIdRow rowCategoryParameterTypeIdRow = ((CategoryParameterTypeIdRow)(this.NewRow()));
                object[] columnValuesArray = new object[] { ParameterTypeIdTypeId, CategoryID };
                rowCategoryParameterTypeIdRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowCategoryParameterTypeIdRow);
                return rowCategoryParameterTypeIdRow;
            }
            public CategoryParameterTypeIdRow FindByCategoryIDParameterTypeIdTypeId(int CategoryID, string ParameterTypeIdTypeId) {
                return ((CategoryParameterTypeIdRow)(this.Rows.Find(new object[] { CategoryID, ParameterTypeIdTypeId })));
            }
            public override DataTable Clone() {
                CategoryParameterTypeIdDataTable cln = ((CategoryParameterTypeIdDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            protected override DataTable CreateInstance() { return new CategoryParameterTypeIdDataTable(); }
            internal void InitVars() {
                this.columnParameterTypeIdTypeId = this.Columns["ParameterTypeIdTypeId"];
                this.columnCategoryID = this.Columns["CategoryID"];
            }
            private void InitClass() {
                this.columnParameterTypeIdTypeId = new DataColumn("ParameterTypeIdTypeId", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnParameterTypeIdTypeId);
                this.columnCategoryID = new DataColumn("CategoryID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnCategoryID);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnCategoryID, this.columnParameterTypeIdTypeId }, true));
                this.columnCategoryID.AllowDBNull = false;
                this.columnParameterTypeIdTypeId.AllowDBNull = false;
            }
            public CategoryParameterTypeIdRow NewCategoryParameterTypeIdRow() { return ((CategoryParameterTypeIdRow)(this.NewRow())); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new CategoryParameterTypeIdRow(builder); }
            protected override global::System.Type GetRowType() { return typeof(CategoryParameterTypeIdRow); }
            public void RemoveCategoryParameterTypeIdRow(CategoryParameterTypeIdRow row) { this.Rows.Remove(row); }
        }
        public partial class CategoryParameterTypeIdRow : DataRow {
            private CategoryParameterTypeIdDataTable tableCategoryParameterTypeId;
            internal CategoryParameterTypeIdRow(DataRowBuilder rb) : base(rb) { this.tableCategoryParameterTypeId = ((CategoryParameterTypeIdDataTable)(this.Table)); }
            public string ParameterTypeIdTypeId { get { return ColumnValue<string>(this, this.tableCategoryParameterTypeId.ParameterTypeIdTypeIdColumn); } set { this[this.tableCategoryParameterTypeId.ParameterTypeIdTypeIdColumn] = value; } }
            public bool IsParameterTypeIdTypeIdNull() { return this.IsNull(this.tableCategoryParameterTypeId.ParameterTypeIdTypeIdColumn); }
            public void SetParameterTypeIdTypeIdNull() { this[this.tableCategoryParameterTypeId.ParameterTypeIdTypeIdColumn] = global::System.Convert.DBNull; }
            public int CategoryID { get { return ColumnValue<int>(this, this.tableCategoryParameterTypeId.CategoryIDColumn); } set { this[this.tableCategoryParameterTypeId.CategoryIDColumn] = value; } }
            public bool IsCategoryIDNull() { return this.IsNull(this.tableCategoryParameterTypeId.CategoryIDColumn); }
            public void SetCategoryIDNull() { this[this.tableCategoryParameterTypeId.CategoryIDColumn] = global::System.Convert.DBNull; }
            public ParameterTypeIdRow ParameterTypeIdRow {
                get { return ((ParameterTypeIdRow)(this.GetParentRow(this.Table.ParentRelations["FK_CategoryParameterType_ParameterType"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_CategoryParameterType_ParameterType"]); }
            }
            public CategoryRow CategoryRow {
                get { return ((CategoryRow)(this.GetParentRow(this.Table.ParentRelations["FK_CategoryParameterType_ParameterValueCategory"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_CategoryParameterType_ParameterValueCategory"]); }
            }
        }
        public class CategoryParameterTypeIdRowChangeEvent : global::System.EventArgs {
            private CategoryParameterTypeIdRow eventRow;
            private DataRowAction eventAction;
            public CategoryParameterTypeIdRowChangeEvent(CategoryParameterTypeIdRow row, DataRowAction action) { this.eventRow = row; this.eventAction = action; }
            public CategoryParameterTypeIdRow Row { get { return this.eventRow; } }
            public DataRowAction Action { get { return this.eventAction; } }
        }
    }
}
