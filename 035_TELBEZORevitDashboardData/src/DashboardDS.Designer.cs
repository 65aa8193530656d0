using Common = global::TELBEZO.Revit.DashboardData.Common;

namespace TELBEZO.Revit.DashboardData
{
    using System;
    using System.Data;
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using global::TELBEZO.Util.DataSetTools;
    
    
    public partial class DashboardDS : DataSet {
        private CategoryDataTable tableCategory;
        private UnitSymbolDataTable tableUnitSymbol;
        private ParameterGroupDataTable tableParameterGroup;
        private ParameterTypeDataTable tableParameterType;
        private ProjectFamilyDataTable tableProjectFamily;
        private ProjectFamilyInstanceDataTable tableProjectFamilyInstance;
        private ProjectFamilyInstanceParameterValueDataTable tableProjectFamilyInstanceParameterValue;
        private ProjectFamilyParameterDefinitionDataTable tableProjectFamilyParameterDefinition;
        private ProjectFamilyParameterValueDataTable tableProjectFamilyParameterValue;
        private ProjectFamilyTypeDataTable tableProjectFamilyType;
        private ProjectFamilyTypeParameterValueDataTable tableProjectFamilyTypeParameterValue;
        private ProjectFileDataTable tableProjectFile;
        private ProjectFileSnapshotDataTable tableProjectFileSnapshot;
        private ProjectGroupInstanceDataTable tableProjectGroupInstance;
        private ProjectGroupInstanceFamilyInstanceDataTable tableProjectGroupInstanceFamilyInstance;
        private ProjectGroupInstanceParameterValueDataTable tableProjectGroupInstanceParameterValue;
        private ProjectGroupParameterDefinitionDataTable tableProjectGroupParameterDefinition;
        private ProjectGroupTypeDataTable tableProjectGroupType;
        private ProjectInfoParameterDataTable tableProjectInfoParameter;
        private ProjectKeyScheduleFieldValueDataTable tableProjectKeyScheduleFieldValue;
        private ProjectParameterDataTable tableProjectParameter;
        private ProjectParameterCategoryDataTable tableProjectParameterCategory;
        private ProjectPhaseDataTable tableProjectPhase;
        private ProjectScheduleDefinitionDataTable tableProjectScheduleDefinition;
        private ProjectScheduleFieldDataTable tableProjectScheduleField;
        private ProjectScheduleFilterDataTable tableProjectScheduleFilter;
        private ProjectScheduleGroupDataTable tableProjectScheduleGroup;
        private ProjectSubCategoryDataTable tableProjectSubCategory;
        private StorageTypeDataTable tableStorageType;
        private CustomerDataTable tableCustomer;
        private SchemaDataDataTable tableSchemaData;
        private UnitTypeDataTable tableUnitType;
        private UnitTypeDisplayUnitTypeDataTable tableUnitTypeDisplayUnitType;
        private DisplayUnitTypeDataTable tableDisplayUnitType;
        private DisplayUnitTypeUnitSymbolDataTable tableDisplayUnitTypeUnitSymbol;
        private ProjectFamilyInstancePhaseParameterValueDataTable tableProjectFamilyInstancePhaseParameterValue;
        private ParameterTypeDisciplineDataTable tableParameterTypeDiscipline;
        private CategoryBuiltInParameterDataTable tableCategoryBuiltInParameter;
        private WorksetKindDataTable tableWorksetKind;
        private ProjectWorksetDataTable tableProjectWorkset;
        private ProjectLinePatternDataTable tableProjectLinePattern;
        private ProjectLinePatternSegmentDataTable tableProjectLinePatternSegment;
        private ProjectLineStyleDataTable tableProjectLineStyle;
        private BuiltInParameterDataTable tableBuiltInParameter;
        private ParameterGroupBuiltInParameterDataTable tableParameterGroupBuiltInParameter;
        private DefaultParameterGroupParameterTypeDataTable tableDefaultParameterGroupParameterType;
        private CategoryDisciplineDataTable tableCategoryDiscipline;
        private CategoryDisciplineCategoryDataTable tableCategoryDisciplineCategory;
        private ProjectLevelDataTable tableProjectLevel;
        private ProjectViewDataTable tableProjectView;
        private ViewDetailLevelDataTable tableViewDetailLevel;
        private ViewDisciplineDataTable tableViewDiscipline;
        private DisplayStyleDataTable tableDisplayStyle;
        private ViewTypeDataTable tableViewType;
        private ProjectDataTable tableProject;
        private ProjectMilestoneDataTable tableProjectMilestone;
        private WarningSeverityDataTable tableWarningSeverity;
        private ProjectWarningDataTable tableProjectWarning;
        private ProjectImportAndLinkDataTable tableProjectImportAndLink;
        private ProjectExternalFileReferenceDataTable tableProjectExternalFileReference;
        private AttachmentTypeDataTable tableAttachmentType;
        private PathTypeDataTable tablePathType;
        private LinkedFileStatusDataTable tableLinkedFileStatus;
        private ExternalFileReferenceTypeDataTable tableExternalFileReferenceType;
        private ModelUpdatesStatusDataTable tableModelUpdatesStatus;
        private ProjectUnusedItemDataTable tableProjectUnusedItem;
        private ProjectFamilyTypeConstructionLayerDataTable tableProjectFamilyTypeConstructionLayer;
        private ProjectFamilyInstanceDimensionSegmentDataTable tableProjectFamilyInstanceDimensionSegment;
        private SpecTypeIdDataTable tableSpecTypeId;
        private SpecTypeIdUnitTypeIdDataTable tableSpecTypeIdUnitTypeId;
        private UnitTypeIdDataTable tableUnitTypeId;
        private UnitTypeIdSymbolTypeIdDataTable tableUnitTypeIdSymbolTypeId;
        private SymbolTypeIdDataTable tableSymbolTypeId;
        private GroupTypeIdDataTable tableGroupTypeId;
        private DefaultGroupTypeIdSpecTypeIdDataTable tableDefaultGroupTypeIdSpecTypeId;
        private ParameterTypeIdDataTable tableParameterTypeId;
        private GroupTypeIdParameterTypeIdDataTable tableGroupTypeIdParameterTypeId;
        private CategoryParameterTypeIdDataTable tableCategoryParameterTypeId;
        private DataRelation relationCategory_CategoryBuiltInParameter;
        private DataRelation relationCategory_ProjectFamilyInstance;
        private DataRelation relationCategory_ProjectFamily;
        private DataRelation relationCategory_ProjectCategory;
        private DataRelation relationCategory_ProjectSubCategory;
        private DataRelation relationCategory_ProjectScheduleDefinition;
        private DataRelation relationCategory_ProjectGroupType;
        private DataRelation relationCategory_ProjectGroupInstance;
        private DataRelation relationParameterGroup_ProjectGroupParameterDefinition;
        private DataRelation relationParameterGroup_ParameterGroupBuiltInParameter;
        private DataRelation relationParameterType_ParameterGroupBuiltInParameter;
        private DataRelation relationParameterType_UnitType;
        private DataRelation relationParameterType_ProjectFamilyParameterDefinition;
        private DataRelation relationParameterType_ProjectGroupParameterDefinition;
        private DataRelation relationParameterType_StorageType;
        private DataRelation relationParameterType_DefaultParameterGroupParameterType;
        private DataRelation relationParameterType_ParameterTypeDiscipline;
        private DataRelation relationParameterType_ProjectParameter;
        private DataRelation relationParameterType_ParameterTypeId;
        private DataRelation relationProjectFamily_ProjectFamilyType;
        private DataRelation relationProjectFamily_ProjectFamilyInstance;
        private DataRelation relationProjectFamilyInstance_ProjectFamilyInstanceParameterValue;
        private DataRelation relationProjectFamilyParameterDefinition_ProjectFamilyParameterValue;
        private DataRelation relationProjectFamilyParameterDefinition_ProjectFamilyInstanceParameterValue;
        private DataRelation relationProjectFamilyParameterDefinition_ProjectFamilyTypeParameterValue;
        private DataRelation relationProjectFamilyType_ProjectFamilyInstance;
        private DataRelation relationProjectFamilyType_ProjectFamilyTypeParameterValue;
        private DataRelation relationProjectFamilyType_ProjectFamilyTypeConstructionLayer;
        private DataRelation relationProjectFile_ProjectFileSnapshot;
        private DataRelation relationProjectFile_ProjectFamily;
        private DataRelation relationProjectFile_ProjectGroupType;
        private DataRelation relationProjectGroupInstance_ProjectGroupInstanceFamilyInstance;
        private DataRelation relationProjectGroupInstance_ProjectGroupInstanceParameterValue;
        private DataRelation relationProjectGroupParameterDefinition_ProjectGroupInstanceParameterValue;
        private DataRelation relationProjectGroupType_ProjectGroupInstance;
        private DataRelation relationProjectGroupType_ProjectGroupParameterDefinition;
        private DataRelation relationProjectInfoParameter_ProjectInfoParameterValue;
        private DataRelation relationProjectKeyScheduleFieldValue_ProjectProjectKeyScheduleFieldValue;
        private DataRelation relationProjectParameter_ProjectParameterCategory;
        private DataRelation relationProjectParameter_ProjectScheduleField;
        private DataRelation relationProjectParameter_ProjectScheduleFilter;
        private DataRelation relationProjectParameter_ProjectWorkset;
        private DataRelation relationProjectScheduleDefinition_ProjectScheduleField;
        private DataRelation relationProjectScheduleDefinition_ProjectScheduleFilter;
        private DataRelation relationProjectScheduleDefinition_ProjectScheduleGroup;
        private DataRelation relationProjectSubCategory_ProjectFamilyInstance;
        private DataRelation relationProjectSubCategory_ProjectFamily;
        private DataRelation relationWorksetKind_ProjectWorkset;
        private DataRelation relationProjectLinePattern_ProjectFamilyType;
        private DataRelation relationProjectLinePattern_ProjectLinePatternSegment;
        private DataRelation relationProjectLinePattern_ProjectSubCategory;
        private DataRelation relationProjectLinePattern_ProjectLineStyle;
        private DataRelation relationBuiltInParameter_ProjectParameter;
        private DataRelation relationBuiltInParameter_ParameterGroupBuiltInParameter;
        private DataRelation relationBuiltInParameter_CategoryBuiltInParameter;
        private DataRelation relationCategoryDiscipline_CategoryDisciplineCategory;
        private DataRelation relationCategoryDiscipline_ParameterTypeDiscipline;
        private DataRelation relationCategoryDiscipline_ViewDiscipline;
        private DataRelation relationCategoryDiscipline_ProjectLevel;
        private DataRelation relationViewDetailLevel_ProjectView;
        private DataRelation relationDisplayStyle_ProjectView;
        private DataRelation relationDisplayStyle_ProjectView1;
        private DataRelation relationViewType_ProjectView;
        private DataRelation relationProject_ProjectMilestone;
        private DataRelation relationProject_ProjectWarning;
        private DataRelation relationProject_ProjectImportAndLink;
        private DataRelation relationProject_ProjectUnusedItem;
        private DataRelation relationProject_ProjectExternalFileReference;
        private DataRelation relationWarningSeverity_ProjectWarning;
        private DataRelation relationLinkedFileStatus_ProjectExternalFileReference;
        private DataRelation relationExternalFileReferenceType_ProjectExternalFileReference;
        private DataRelation relationAttachmentType_ProjectImportAndLink;
        private DataRelation relationPathType_ProjectImportAndLink;
        private DataRelation relationModelUpdatesStatus_ProjectImportAndLink;
        private DataRelation relationSpecTypeId_DefaultGroupTypeIdSpecTypeId;
        private DataRelation relationSpecTypeId_UnitTypeId;
        private DataRelation relationSpecTypeId_ParameterTypeId;
        private DataRelation relationUnitType_SpecTypeIdUnitTypeId;
        private DataRelation relationUnitString_UnitType;
        private DataRelation relationUnitType_UnitTypeId;
        private DataRelation relationUnitType_UnitTypeDisplayUnitType;
        private DataRelation relationUnitTypeId_SpecTypeIdUnitTypeId;
        private DataRelation relationUnitTypeId_UnitTypeIdSymbolTypeId;
        private DataRelation relationUnitTypeId_DisplayUnitType;
        private DataRelation relationSymbolTypeId_UnitTypeIdSymbolTypeId;
        private DataRelation relationUnitString_UnitSymbol;
        private DataRelation relationGroupTypeId_DefaultGroupTypeIdSpecTypeId;
        private DataRelation relationGroupTypeId_ParameterTypeId;
        private DataRelation relationGroupTypeId_GroupTypeIdParameterTypeId;
        private DataRelation relationGroupTypeId_ParameterGroup;
        private DataRelation relationDisplayUnitType_DisplayUnitTypeUnitSymbol;
        private DataRelation relationDisplayUnitType_UnitTypeDisplayUnitType;
        private DataRelation relationUnitSymbol_DisplayUnitTypeUnitSymbol;
        private DataRelation relationParameterTypeId_CategoryParameterTypeId;
        private DataRelation relationParameterTypeId_GroupTypeIdParameterTypeId;
        private DataRelation relationParameterTypeId_ParameterTypeDiscipline;
        private DataRelation relationParameterTypeId_BuiltInParameter;
        private SchemaSerializationMode _schemaSerializationMode = SchemaSerializationMode.IncludeSchema;
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [DebuggerNonUserCode()]
        [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
        public DashboardDS() {
            this.BeginInit();
            this.InitClass();
            System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler1 = new System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
            this.Tables.CollectionChanged += schemaChangedHandler1;
            this.Relations.CollectionChanged += schemaChangedHandler1;
            this.EndInit();
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void BeginLoadData(bool enforceConstraints) {
            foreach (DataTable t in this.Tables) {
                t.BeginLoadData();
            }
            if (enforceConstraints) {
                try {
                    this.EnforceConstraints = enforceConstraints;
                }
                catch (ConstraintException e) {
                    List<string> errorList = new DataSetFunctions(Common.GetConnectionString()).GetConstraintErrorsList(this);
                    if (errorList.Count > 0) {
                        System.Text.StringBuilder sb = new System.Text.StringBuilder();
                        foreach (string error in errorList) {
                            sb.AppendLine(error);
                        }

                        throw new ConstraintException(sb.ToString(), e);
                    }
                    else {
                        throw;
                    } 
                }
            }
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void EndLoadData() {
            foreach (DataTable t in this.Tables) {
                t.EndLoadData();
            }
            try {
                this.EnforceConstraints = true;
            }
            catch (ConstraintException e) {
                List<string> errorList = new DataSetFunctions(Common.GetConnectionString()).GetConstraintErrorsList(this);
                if (errorList.Count > 0) {
                    System.Text.StringBuilder sb = new System.Text.StringBuilder();
                    foreach (string error in errorList) {
                        sb.AppendLine(error);
                    }

                    throw new ConstraintException(sb.ToString(), e);
                }
                else {
                    throw;
                } 
            }
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static decimal GetLatestSchemaVersion() {
            return new decimal(new int[] {150, 0, 0, 65536});
        }
    }
}
