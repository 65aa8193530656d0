#pragma warning disable 1591

namespace TELBEZO.Revit.DashboardReportingData {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DashboardReportingDS : global::System.Data.DataSet {

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
        internal void InitVars(bool initTable) {
            this.project = ((ProjectDataTable)(base.Tables[global::StringResources.StringLookup.GetString(280)]));
            if ((initTable && (this.project != null))) {
                this.project.InitializeColumns();
            }
            this.projectPath = ((ProjectPathDataTable)(base.Tables[global::StringResources.StringLookup.GetString(298)]));
            if ((initTable && (this.projectPath != null))) {
                this.projectPath.InitVars();
            }
            this.schemaData = ((SchemaDataDataTable)(base.Tables[global::StringResources.StringLookup.GetString(324)]));
            if ((initTable && (this.schemaData != null))) {
                this.schemaData.BindColumns();
            }
            this.discipline = ((DisciplineDataTable)(base.Tables[global::StringResources.StringLookup.GetString(348)]));
            if ((initTable && (this.discipline != null))) {
                this.discipline.InitDisciplineColumns();
            }
            this.elementDefinition = ((ElementDefinitionDataTable)(base.Tables[global::StringResources.StringLookup.GetString(372)]));
            if ((initTable && (this.elementDefinition != null))) {
                this.elementDefinition.InitVars();
            }
            this.elementParameterValue = ((ElementParameterValueDataTable)(base.Tables[global::StringResources.StringLookup.GetString(410)]));
            if ((initTable && (this.elementParameterValue != null))) {
                this.elementParameterValue.InitColumns();
            }
            this.elementInstance = ((ElementInstanceDataTable)(base.Tables[global::StringResources.StringLookup.GetString(456)]));
            if ((initTable && (this.elementInstance != null))) {
                this.elementInstance.InitializeColumns();
            }
            this.elementType = ((ElementTypeDataTable)(base.Tables[global::StringResources.StringLookup.GetString(490)]));
            if ((initTable && (this.elementType != null))) {
                this.elementType.InitColumns();
            }
            this.groupInstance = ((GroupInstanceDataTable)(base.Tables[global::StringResources.StringLookup.GetString(516)]));
            if ((initTable && (this.groupInstance != null))) {
                this.groupInstance.BindColumns();
            }
            this.groupInstanceElementInstanceLookup = ((GroupInstanceElementInstanceLookupDataTable)(base.Tables[global::StringResources.StringLookup.GetString(546)]));
            if ((initTable && (this.groupInstanceElementInstanceLookup != null))) {
                this.groupInstanceElementInstanceLookup.InitVars();
            }
            this.groupInstanceParameterValue = ((GroupInstanceParameterValueDataTable)(base.Tables[global::StringResources.StringLookup.GetString(618)]));
            if ((initTable && (this.groupInstanceParameterValue != null))) {
                this.groupInstanceParameterValue.InitColumnReferences();
            }
            this.linePattern = ((LinePatternDataTable)(base.Tables[global::StringResources.StringLookup.GetString(676)]));
            if ((initTable && (this.linePattern != null))) {
                this.linePattern.InitColumns();
            }
            this.projectFile = ((ProjectFileDataTable)(base.Tables[global::StringResources.StringLookup.GetString(702)]));
            if ((initTable && (this.projectFile != null))) {
                this.projectFile.BindColumns();
            }
            this.projectFileSnapshot = ((ProjectFileSnapshotDataTable)(base.Tables[global::StringResources.StringLookup.GetString(728)]));
            if ((initTable && (this.projectFileSnapshot != null))) {
                this.projectFileSnapshot.InitColumns();
            }
            this.projectInfoParameter = ((ProjectInfoParameterDataTable)(base.Tables[global::StringResources.StringLookup.GetString(770)]));
            if ((initTable && (this.projectInfoParameter != null))) {
                this.projectInfoParameter.BindColumns();
            }
            this.projectParameterCategory = ((ProjectParameterCategoryDataTable)(base.Tables[global::StringResources.StringLookup.GetString(814)]));
            if ((initTable && (this.projectParameterCategory != null))) {
                this.projectParameterCategory.InitVars();
            }
            this.projectParameterDefinition = ((ProjectParameterDefinitionDataTable)(base.Tables[global::StringResources.StringLookup.GetString(866)]));
            if ((initTable && (this.projectParameterDefinition != null))) {
                this.projectParameterDefinition.InitColumns();
            }
            this.projectUnusedItem = ((ProjectUnusedItemDataTable)(base.Tables[global::StringResources.StringLookup.GetString(922)]));
            if ((initTable && (this.projectUnusedItem != null))) {
                this.projectUnusedItem.InitVars();
            }
            this.schedule = ((ScheduleDataTable)(base.Tables[global::StringResources.StringLookup.GetString(960)]));
            if ((initTable && (this.schedule != null))) {
                this.schedule.BindColumns();
            }
            this.scheduleField = ((ScheduleFieldDataTable)(base.Tables[global::StringResources.StringLookup.GetString(980)]));
            if ((initTable && (this.scheduleField != null))) {
                this.scheduleField.InitVars();
            }
            this.warning = ((WarningDataTable)(base.Tables[global::StringResources.StringLookup.GetString(1010)]));
            if ((initTable && (this.warning != null))) {
                this.warning.InitVars();
            }
            this.workset = ((WorksetDataTable)(base.Tables[global::StringResources.StringLookup.GetString(1028)]));
            if ((initTable && (this.workset != null))) {
                this.workset.InitVars();
            }
            this.elementTypeConstructionLayer = ((ElementTypeConstructionLayerDataTable)(base.Tables[global::StringResources.StringLookup.GetString(1046)]));
            if ((initTable && (this.elementTypeConstructionLayer != null))) {
                this.elementTypeConstructionLayer.InitVars();
            }
            this.elementInstanceDimensionSegment = ((ElementInstanceDimensionSegmentDataTable)(base.Tables[global::StringResources.StringLookup.GetString(1106)]));
            if ((initTable && (this.elementInstanceDimensionSegment != null))) {
                this.elementInstanceDimensionSegment.InitializeColumns();
            }
            this.ParentChildRelation01 = base.Relations[global::StringResources.StringLookup.GetString(1172)];
            this.ParentChildRelation02 = base.Relations[global::StringResources.StringLookup.GetString(1220)];
            this.ParentChildRelation03 = base.Relations[global::StringResources.StringLookup.GetString(1288)];
            this.ParentChildRelation04 = base.Relations[global::StringResources.StringLookup.GetString(1372)];
            this.ParentChildRelation05 = base.Relations[global::StringResources.StringLookup.GetString(1460)];
            this.ParentChildRelation06 = base.Relations[global::StringResources.StringLookup.GetString(1544)];
            this.ParentChildRelation07 = base.Relations[global::StringResources.StringLookup.GetString(1620)];
            this.ParentChildRelation08 = base.Relations[global::StringResources.StringLookup.GetString(1696)];
            this.ParentChildRelation09 = base.Relations[global::StringResources.StringLookup.GetString(1760)];
            this.ParentChildRelation10 = base.Relations[global::StringResources.StringLookup.GetString(1816)];
            this.ParentChildRelation11 = base.Relations[global::StringResources.StringLookup.GetString(1886)];
            this.ParentChildRelation12 = base.Relations[global::StringResources.StringLookup.GetString(1966)];
            this.ParentChildRelation13 = base.Relations[global::StringResources.StringLookup.GetString(2054)];
            this.ParentChildRelation14 = base.Relations[global::StringResources.StringLookup.GetString(2130)];
            this.ParentChildRelation15 = base.Relations[global::StringResources.StringLookup.GetString(2240)];
            this.ParentChildRelation16 = base.Relations[global::StringResources.StringLookup.GetString(2346)];
            this.ParentChildRelation17 = base.Relations[global::StringResources.StringLookup.GetString(2440)];
            this.ParentChildRelation18 = base.Relations[global::StringResources.StringLookup.GetString(2512)];
            this.ParentChildRelation19 = base.Relations[global::StringResources.StringLookup.GetString(2560)];
            this.ParentChildRelation20 = base.Relations[global::StringResources.StringLookup.GetString(2632)];
            this.ParentChildRelation21 = base.Relations[global::StringResources.StringLookup.GetString(2722)];
            this.ParentChildRelation22 = base.Relations[global::StringResources.StringLookup.GetString(2836)];
            this.ParentChildRelation23 = base.Relations[global::StringResources.StringLookup.GetString(2938)];
            this.ParentChildRelation24 = base.Relations[global::StringResources.StringLookup.GetString(3024)];
            this.ParentChildRelation25 = base.Relations[global::StringResources.StringLookup.GetString(3090)];
            this.ParentChildRelation26 = base.Relations[global::StringResources.StringLookup.GetString(3146)];
            this.ParentChildRelation27 = base.Relations[global::StringResources.StringLookup.GetString(3202)];
            this.ParentChildRelation28 = base.Relations[global::StringResources.StringLookup.GetString(3260)];
            this.ParentChildRelation29 = base.Relations[global::StringResources.StringLookup.GetString(3324)];
            this.ParentChildRelation30 = base.Relations[global::StringResources.StringLookup.GetString(3364)];
            this.ParentChildRelation31 = base.Relations[global::StringResources.StringLookup.GetString(3428)];
            this.ParentChildRelation32 = base.Relations[global::StringResources.StringLookup.GetString(3518)];
        }
    }
}

#pragma warning restore 1591
