namespace TELBEZO.Revit.DashboardData {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DashboardDS : global::System.Data.DataSet {
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected DashboardDS(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                base(info, context, false) {
            if ((this.IsBinarySerialized(info, context) == true)) {
                this.InitVars(false);
                global::System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler1 = new global::System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
                this.Tables.CollectionChanged += schemaChangedHandler1;
                this.Relations.CollectionChanged += schemaChangedHandler1;
                return;
            }
            string strSchema = ((string)(info.GetValue("XmlSchema", typeof(string))));
            if ((this.DetermineSchemaSerializationMode(info, context) == global::System.Data.SchemaSerializationMode.IncludeSchema)) {
                global::System.Data.DataSet ds = new global::System.Data.DataSet();
                ds.ReadXmlSchema(new global::System.Xml.XmlTextReader(new global::System.IO.StringReader(strSchema)));
                if ((ds.Tables["Category"] != null)) {
                    base.Tables.Add(new CategoryDataTable(ds.Tables["Category"]));
                }
                if ((ds.Tables["UnitSymbol"] != null)) {
                    base.Tables.Add(new UnitSymbolDataTable(ds.Tables["UnitSymbol"]));
                }
                if ((ds.Tables["ParameterGroup"] != null)) {
                    base.Tables.Add(new ParameterGroupDataTable(ds.Tables["ParameterGroup"]));
                }
                if ((ds.Tables["ParameterType"] != null)) {
                    base.Tables.Add(new ParameterTypeDataTable(ds.Tables["ParameterType"]));
                }
                if ((ds.Tables["ProjectFamily"] != null)) {
                    base.Tables.Add(new ProjectFamilyDataTable(ds.Tables["ProjectFamily"]));
                }
                if ((ds.Tables["ProjectFamilyInstance"] != null)) {
                    base.Tables.Add(new ProjectFamilyInstanceDataTable(ds.Tables["ProjectFamilyInstance"]));
                }
                if ((ds.Tables["ProjectFamilyInstanceParameterValue"] != null)) {
                    base.Tables.Add(new ProjectFamilyInstanceParameterValueDataTable(ds.Tables["ProjectFamilyInstanceParameterValue"]));
                }
                if ((ds.Tables["ProjectFamilyParameterDefinition"] != null)) {
                    base.Tables.Add(new ProjectFamilyParameterDefinitionDataTable(ds.Tables["ProjectFamilyParameterDefinition"]));
                }
                if ((ds.Tables["ProjectFamilyParameterValue"] != null)) {
                    base.Tables.Add(new ProjectFamilyParameterValueDataTable(ds.Tables["ProjectFamilyParameterValue"]));
                }
                if ((ds.Tables["ProjectFamilyType"] != null)) {
                    base.Tables.Add(new ProjectFamilyTypeDataTable(ds.Tables["ProjectFamilyType"]));
                }
                if ((ds.Tables["ProjectFamilyTypeParameterValue"] != null)) {
                    base.Tables.Add(new ProjectFamilyTypeParameterValueDataTable(ds.Tables["ProjectFamilyTypeParameterValue"]));
                }
                if ((ds.Tables["ProjectFile"] != null)) {
                    base.Tables.Add(new ProjectFileDataTable(ds.Tables["ProjectFile"]));
                }
                if ((ds.Tables["ProjectFileSnapshot"] != null)) {
                    base.Tables.Add(new ProjectFileSnapshotDataTable(ds.Tables["ProjectFileSnapshot"]));
                }
                if ((ds.Tables["ProjectGroupInstance"] != null)) {
                    base.Tables.Add(new ProjectGroupInstanceDataTable(ds.Tables["ProjectGroupInstance"]));
                }
                if ((ds.Tables["ProjectGroupInstanceFamilyInstance"] != null)) {
                    base.Tables.Add(new ProjectGroupInstanceFamilyInstanceDataTable(ds.Tables["ProjectGroupInstanceFamilyInstance"]));
                }
                if ((ds.Tables["ProjectGroupInstanceParameterValue"] != null)) {
                    base.Tables.Add(new ProjectGroupInstanceParameterValueDataTable(ds.Tables["ProjectGroupInstanceParameterValue"]));
                }
                if ((ds.Tables["ProjectGroupParameterDefinition"] != null)) {
                    base.Tables.Add(new ProjectGroupParameterDefinitionDataTable(ds.Tables["ProjectGroupParameterDefinition"]));
                }
                if ((ds.Tables["ProjectGroupType"] != null)) {
                    base.Tables.Add(new ProjectGroupTypeDataTable(ds.Tables["ProjectGroupType"]));
                }
                if ((ds.Tables["ProjectInfoParameter"] != null)) {
                    base.Tables.Add(new ProjectInfoParameterDataTable(ds.Tables["ProjectInfoParameter"]));
                }
                if ((ds.Tables["ProjectKeyScheduleFieldValue"] != null)) {
                    base.Tables.Add(new ProjectKeyScheduleFieldValueDataTable(ds.Tables["ProjectKeyScheduleFieldValue"]));
                }
                if ((ds.Tables["ProjectParameter"] != null)) {
                    base.Tables.Add(new ProjectParameterDataTable(ds.Tables["ProjectParameter"]));
                }
                if ((ds.Tables["ProjectParameterCategory"] != null)) {
                    base.Tables.Add(new ProjectParameterCategoryDataTable(ds.Tables["ProjectParameterCategory"]));
                }
                if ((ds.Tables["ProjectPhase"] != null)) {
                    base.Tables.Add(new ProjectPhaseDataTable(ds.Tables["ProjectPhase"]));
                }
                if ((ds.Tables["ProjectScheduleDefinition"] != null)) {
                    base.Tables.Add(new ProjectScheduleDefinitionDataTable(ds.Tables["ProjectScheduleDefinition"]));
                }
                if ((ds.Tables["ProjectScheduleField"] != null)) {
                    base.Tables.Add(new ProjectScheduleFieldDataTable(ds.Tables["ProjectScheduleField"]));
                }
                if ((ds.Tables["ProjectScheduleFilter"] != null)) {
                    base.Tables.Add(new ProjectScheduleFilterDataTable(ds.Tables["ProjectScheduleFilter"]));
                }
                if ((ds.Tables["ProjectScheduleGroup"] != null)) {
                    base.Tables.Add(new ProjectScheduleGroupDataTable(ds.Tables["ProjectScheduleGroup"]));
                }
                if ((ds.Tables["ProjectSubCategory"] != null)) {
                    base.Tables.Add(new ProjectSubCategoryDataTable(ds.Tables["ProjectSubCategory"]));
                }
                if ((ds.Tables["StorageType"] != null)) {
                    base.Tables.Add(new StorageTypeDataTable(ds.Tables["StorageType"]));
                }
                if ((ds.Tables["Customer"] != null)) {
                    base.Tables.Add(new CustomerDataTable(ds.Tables["Customer"]));
                }
                if ((ds.Tables["SchemaData"] != null)) {
                    base.Tables.Add(new SchemaDataDataTable(ds.Tables["SchemaData"]));
                }
                if ((ds.Tables["UnitType"] != null)) {
                    base.Tables.Add(new UnitTypeDataTable(ds.Tables["UnitType"]));
                }
                if ((ds.Tables["UnitTypeDisplayUnitType"] != null)) {
                    base.Tables.Add(new UnitTypeDisplayUnitTypeDataTable(ds.Tables["UnitTypeDisplayUnitType"]));
                }
                if ((ds.Tables["DisplayUnitType"] != null)) {
                    base.Tables.Add(new DisplayUnitTypeDataTable(ds.Tables["DisplayUnitType"]));
                }
                if ((ds.Tables["DisplayUnitTypeUnitSymbol"] != null)) {
                    base.Tables.Add(new DisplayUnitTypeUnitSymbolDataTable(ds.Tables["DisplayUnitTypeUnitSymbol"]));
                }
                if ((ds.Tables["ProjectFamilyInstancePhaseParameterValue"] != null)) {
                    base.Tables.Add(new ProjectFamilyInstancePhaseParameterValueDataTable(ds.Tables["ProjectFamilyInstancePhaseParameterValue"]));
                }
                if ((ds.Tables["ParameterTypeDiscipline"] != null)) {
                    base.Tables.Add(new ParameterTypeDisciplineDataTable(ds.Tables["ParameterTypeDiscipline"]));
                }
                if ((ds.Tables["CategoryBuiltInParameter"] != null)) {
                    base.Tables.Add(new CategoryBuiltInParameterDataTable(ds.Tables["CategoryBuiltInParameter"]));
                }
                if ((ds.Tables["WorksetKind"] != null)) {
                    base.Tables.Add(new WorksetKindDataTable(ds.Tables["WorksetKind"]));
                }
                if ((ds.Tables["ProjectWorkset"] != null)) {
                    base.Tables.Add(new ProjectWorksetDataTable(ds.Tables["ProjectWorkset"]));
                }
                if ((ds.Tables["ProjectLinePattern"] != null)) {
                    base.Tables.Add(new ProjectLinePatternDataTable(ds.Tables["ProjectLinePattern"]));
                }
                if ((ds.Tables["ProjectLinePatternSegment"] != null)) {
                    base.Tables.Add(new ProjectLinePatternSegmentDataTable(ds.Tables["ProjectLinePatternSegment"]));
                }
                if ((ds.Tables["ProjectLineStyle"] != null)) {
                    base.Tables.Add(new ProjectLineStyleDataTable(ds.Tables["ProjectLineStyle"]));
                }
                if ((ds.Tables["BuiltInParameter"] != null)) {
                    base.Tables.Add(new BuiltInParameterDataTable(ds.Tables["BuiltInParameter"]));
                }
                if ((ds.Tables["ParameterGroupBuiltInParameter"] != null)) {
                    base.Tables.Add(new ParameterGroupBuiltInParameterDataTable(ds.Tables["ParameterGroupBuiltInParameter"]));
                }
                if ((ds.Tables["DefaultParameterGroupParameterType"] != null)) {
                    base.Tables.Add(new DefaultParameterGroupParameterTypeDataTable(ds.Tables["DefaultParameterGroupParameterType"]));
                }
                if ((ds.Tables["CategoryDiscipline"] != null)) {
                    base.Tables.Add(new CategoryDisciplineDataTable(ds.Tables["CategoryDiscipline"]));
                }
                if ((ds.Tables["CategoryDisciplineCategory"] != null)) {
                    base.Tables.Add(new CategoryDisciplineCategoryDataTable(ds.Tables["CategoryDisciplineCategory"]));
                }
                if ((ds.Tables["ProjectLevel"] != null)) {
                    base.Tables.Add(new ProjectLevelDataTable(ds.Tables["ProjectLevel"]));
                }
                if ((ds.Tables["ProjectView"] != null)) {
                    base.Tables.Add(new ProjectViewDataTable(ds.Tables["ProjectView"]));
                }
                if ((ds.Tables["ViewDetailLevel"] != null)) {
                    base.Tables.Add(new ViewDetailLevelDataTable(ds.Tables["ViewDetailLevel"]));
                }
                if ((ds.Tables["ViewDiscipline"] != null)) {
                    base.Tables.Add(new ViewDisciplineDataTable(ds.Tables["ViewDiscipline"]));
                }
                if ((ds.Tables["DisplayStyle"] != null)) {
                    base.Tables.Add(new DisplayStyleDataTable(ds.Tables["DisplayStyle"]));
                }
                if ((ds.Tables["ViewType"] != null)) {
                    base.Tables.Add(new ViewTypeDataTable(ds.Tables["ViewType"]));
                }
                if ((ds.Tables["Project"] != null)) {
                    base.Tables.Add(new ProjectDataTable(ds.Tables["Project"]));
                }
                if ((ds.Tables["ProjectMilestone"] != null)) {
                    base.Tables.Add(new ProjectMilestoneDataTable(ds.Tables["ProjectMilestone"]));
                }
                if ((ds.Tables["WarningSeverity"] != null)) {
                    base.Tables.Add(new WarningSeverityDataTable(ds.Tables["WarningSeverity"]));
                }
                if ((ds.Tables["ProjectWarning"] != null)) {
                    base.Tables.Add(new ProjectWarningDataTable(ds.Tables["ProjectWarning"]));
                }
                if ((ds.Tables["ProjectImportAndLink"] != null)) {
                    base.Tables.Add(new ProjectImportAndLinkDataTable(ds.Tables["ProjectImportAndLink"]));
                }
                if ((ds.Tables["ProjectExternalFileReference"] != null)) {
                    base.Tables.Add(new ProjectExternalFileReferenceDataTable(ds.Tables["ProjectExternalFileReference"]));
                }
                if ((ds.Tables["AttachmentType"] != null)) {
                    base.Tables.Add(new AttachmentTypeDataTable(ds.Tables["AttachmentType"]));
                }
                if ((ds.Tables["PathType"] != null)) {
                    base.Tables.Add(new PathTypeDataTable(ds.Tables["PathType"]));
                }
                if ((ds.Tables["LinkedFileStatus"] != null)) {
                    base.Tables.Add(new LinkedFileStatusDataTable(ds.Tables["LinkedFileStatus"]));
                }
                if ((ds.Tables["ExternalFileReferenceType"] != null)) {
                    base.Tables.Add(new ExternalFileReferenceTypeDataTable(ds.Tables["ExternalFileReferenceType"]));
                }
                if ((ds.Tables["ModelUpdatesStatus"] != null)) {
                    base.Tables.Add(new ModelUpdatesStatusDataTable(ds.Tables["ModelUpdatesStatus"]));
                }
                if ((ds.Tables["ProjectUnusedItem"] != null)) {
                    base.Tables.Add(new ProjectUnusedItemDataTable(ds.Tables["ProjectUnusedItem"]));
                }
                if ((ds.Tables["ProjectFamilyTypeConstructionLayer"] != null)) {
                    base.Tables.Add(new ProjectFamilyTypeConstructionLayerDataTable(ds.Tables["ProjectFamilyTypeConstructionLayer"]));
                }
                if ((ds.Tables["ProjectFamilyInstanceDimensionSegment"] != null)) {
                    base.Tables.Add(new ProjectFamilyInstanceDimensionSegmentDataTable(ds.Tables["ProjectFamilyInstanceDimensionSegment"]));
                }
                if ((ds.Tables["SpecTypeId"] != null)) {
                    base.Tables.Add(new SpecTypeIdDataTable(ds.Tables["SpecTypeId"]));
                }
                if ((ds.Tables["SpecTypeIdUnitTypeId"] != null)) {
                    base.Tables.Add(new SpecTypeIdUnitTypeIdDataTable(ds.Tables["SpecTypeIdUnitTypeId"]));
                }
                if ((ds.Tables["UnitTypeId"] != null)) {
                    base.Tables.Add(new UnitTypeIdDataTable(ds.Tables["UnitTypeId"]));
                }
                if ((ds.Tables["UnitTypeIdSymbolTypeId"] != null)) {
                    base.Tables.Add(new UnitTypeIdSymbolTypeIdDataTable(ds.Tables["UnitTypeIdSymbolTypeId"]));
                }
                if ((ds.Tables["SymbolTypeId"] != null)) {
                    base.Tables.Add(new SymbolTypeIdDataTable(ds.Tables["SymbolTypeId"]));
                }
                if ((ds.Tables["GroupTypeId"] != null)) {
                    base.Tables.Add(new GroupTypeIdDataTable(ds.Tables["GroupTypeId"]));
                }
                if ((ds.Tables["DefaultGroupTypeIdSpecTypeId"] != null)) {
                    base.Tables.Add(new DefaultGroupTypeIdSpecTypeIdDataTable(ds.Tables["DefaultGroupTypeIdSpecTypeId"]));
                }
                if ((ds.Tables["ParameterTypeId"] != null)) {
                    base.Tables.Add(new ParameterTypeIdDataTable(ds.Tables["ParameterTypeId"]));
                }
                if ((ds.Tables["GroupTypeIdParameterTypeId"] != null)) {
                    base.Tables.Add(new GroupTypeIdParameterTypeIdDataTable(ds.Tables["GroupTypeIdParameterTypeId"]));
                }
                if ((ds.Tables["CategoryParameterTypeId"] != null)) {
                    base.Tables.Add(new CategoryParameterTypeIdDataTable(ds.Tables["CategoryParameterTypeId"]));
                }
                this.DataSetName = ds.DataSetName;
                this.Prefix = ds.Prefix;
                this.Namespace = ds.Namespace;
                this.Locale = ds.Locale;
                this.CaseSensitive = ds.CaseSensitive;
                this.EnforceConstraints = ds.EnforceConstraints;
                this.Merge(ds, false, global::System.Data.MissingSchemaAction.Add);
                this.InitVars();
            }
            else {
                this.ReadXmlSchema(new global::System.Xml.XmlTextReader(new global::System.IO.StringReader(strSchema)));
            }
            this.GetSerializationData(info, context);
            global::System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler = new global::System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
            base.Tables.CollectionChanged += schemaChangedHandler;
            this.Relations.CollectionChanged += schemaChangedHandler;
        }
    }
}
