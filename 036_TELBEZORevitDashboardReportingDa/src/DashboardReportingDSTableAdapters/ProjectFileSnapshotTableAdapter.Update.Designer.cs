#pragma warning disable 1591

namespace TELBEZO.Revit.DashboardReportingData.DashboardReportingDSTableAdapters {
    
    
    /// <summary>
    ///Represents the connection and commands used to retrieve and save data.
    ///</summary>
    public partial class ProjectFileSnapshotTableAdapter : global::System.ComponentModel.Component {
        
        /// <summary>
        ///Update rows in ProjectFileSnapshot. Returns number of rows updated.
        ///</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Update, true)]
        public virtual int Update(System.Guid ID, System.Guid ProjectFileID, int CompanyID, string SnapshotName, System.DateTime SnapshotDateAndTime, System.DateTime SnapshotDateOnly, string SnapshotTimeOnly, string RecordedByUserName, string FullFileName, string CentralOrSingleUserProjectFilePath, string CentralOrSingleUserProjectShortFileName, long FileSizeInBytes, double FileSizeInMegabytes, System.DateTime LastSaveTime, double LastSavedWithRevitVersion, double RecordedWithRevitVersion, int RecordedInRevitLanguageID, string RecordedInRevitLanguageName, string LastSavedWithRevitBuild, string RecordedWithRevitBuild, string SnapshotSettings, System.Nullable<int> SchemaVersionDuringSnapshot, System.Nullable<int> SnapshotDurationInSeconds, System.Nullable<int> ProcessingSeconds, string LengthDisplayUnitType, string ProjectAddress, string ProjectStatus, string ActiveViewName, string StartingViewName, int StandardViewsCount, int SheetsCount, int StandardViewsOnSheetsCount, int StandardViewsNotOnSheetsCount, System.Nullable<double> StandardViewsHealthScore, int ViewTemplatesCount, int ViewTemplatesUnusedCount, System.Nullable<double> ViewTemplatesHealthScore, int ViewFiltersCount, int ViewFiltersUnusedCount, System.Nullable<double> ViewFiltersHealthScore, int ComponentFamiliesLoadedCount, int ComponentFamiliesUnusedCount, int ComponentFamilyTypesCount, int ComponentFamilyTypesUnusedCount, int ComponentFamilyInstanceCount, System.Nullable<double> ComponentFamilyHealthScore, System.Nullable<double> ComponentFamilyTypesHealthScore, int ModelSystemFamilyTypesCount, int ModelSystemFamilyTypesUnusedCount, int ModelSystemFamilyInstanceCount, System.Nullable<double> ModelSystemFamilyHealthScore, int ViewportSystemFamilyTypesCount, int ViewportSystemFamilyTypesUnusedCount, System.Nullable<double> ViewportSystemFamilyTypesHealthScore, int ColorFillLegendSystemFamilyTypesCount, int ColorFillLegendSystemFamilyTypesUnusedCount, System.Nullable<double> ColorFillLegendSystemFamilyTypesHealthScore, int ColorFillSchemeSystemFamilyTypesCount, int ColorFillSchemeSystemFamilyTypesUnusedCount, System.Nullable<double> ColorFillSchemeSystemFamilyTypesHealthScore, int TextSystemFamilyTypesCount, int TextSystemFamilyTypesUnusedCount, int TextSystemFamilyInstanceCount, System.Nullable<double> TextSystemFamilyTypesHealthScore, int DimensionSystemFamilyTypesCount, int DimensionSystemFamilyTypesUnusedCount, int DimensionSystemFamilyInstanceCount, System.Nullable<double> DimensionSystemFamilyTypesHealthScore, int MaterialTypesCount, int MaterialTypesUnusedCount, System.Nullable<double> MaterialTypesHealthScore, int LineInstanceCount, int LineStylesCount, int LineStylesUnusedCount, System.Nullable<double> LineStylesHealthScore, int LinePatternsCount, int LinePatternsUnusedCount, System.Nullable<double> LinePatternsHealthScore, int RevisionsCount, int RevisionsUnusedCount, System.Nullable<double> RevisionsHealthScore, int ElementDefinitionCount, int ElementInstanceCount, int GroupTypesCount, int GroupInstanceCount, int WarningsCount, System.Nullable<double> WarningsHealthScore, int ScheduleCount, int ProjectParameterCount, System.Nullable<int> InvisibleProjectParameterCount, System.Nullable<double> ProjectParameterHealthScore, int UserWorksetCount, int ImportsCount, int LinksCount, System.Nullable<System.DateTime> SnapshotDateAndTimeUTC, System.Nullable<int> DimensionSegmentInstanceCount, System.Nullable<int> DimensionSegmentInstanceOverrideCount, System.Nullable<double> DimensionSegmentsInstanceHealthScore, System.Guid Original_ID, System.Guid Original_ProjectFileID, int Original_CompanyID, string Original_SnapshotName, System.DateTime Original_SnapshotDateAndTime, System.DateTime Original_SnapshotDateOnly, string Original_SnapshotTimeOnly, string Original_RecordedByUserName, string Original_FullFileName, string Original_CentralOrSingleUserProjectFilePath, string Original_CentralOrSingleUserProjectShortFileName, long Original_FileSizeInBytes, double Original_FileSizeInMegabytes, System.DateTime Original_LastSaveTime, double Original_LastSavedWithRevitVersion, double Original_RecordedWithRevitVersion, int Original_RecordedInRevitLanguageID, string Original_RecordedInRevitLanguageName, string Original_LastSavedWithRevitBuild, string Original_RecordedWithRevitBuild, System.Nullable<int> Original_SchemaVersionDuringSnapshot, System.Nullable<int> Original_SnapshotDurationInSeconds, System.Nullable<int> Original_ProcessingSeconds, string Original_LengthDisplayUnitType, string Original_ProjectAddress, string Original_ProjectStatus, string Original_ActiveViewName, string Original_StartingViewName, int Original_StandardViewsCount, int Original_SheetsCount, int Original_StandardViewsOnSheetsCount, int Original_StandardViewsNotOnSheetsCount, System.Nullable<double> Original_StandardViewsHealthScore, int Original_ViewTemplatesCount, int Original_ViewTemplatesUnusedCount, System.Nullable<double> Original_ViewTemplatesHealthScore, int Original_ViewFiltersCount, int Original_ViewFiltersUnusedCount, System.Nullable<double> Original_ViewFiltersHealthScore, int Original_ComponentFamiliesLoadedCount, int Original_ComponentFamiliesUnusedCount, int Original_ComponentFamilyTypesCount, int Original_ComponentFamilyTypesUnusedCount, int Original_ComponentFamilyInstanceCount, System.Nullable<double> Original_ComponentFamilyHealthScore, System.Nullable<double> Original_ComponentFamilyTypesHealthScore, int Original_ModelSystemFamilyTypesCount, int Original_ModelSystemFamilyTypesUnusedCount, int Original_ModelSystemFamilyInstanceCount, System.Nullable<double> Original_ModelSystemFamilyHealthScore, int Original_ViewportSystemFamilyTypesCount, int Original_ViewportSystemFamilyTypesUnusedCount, System.Nullable<double> Original_ViewportSystemFamilyTypesHealthScore, int Original_ColorFillLegendSystemFamilyTypesCount, int Original_ColorFillLegendSystemFamilyTypesUnusedCount, System.Nullable<double> Original_ColorFillLegendSystemFamilyTypesHealthScore, int Original_ColorFillSchemeSystemFamilyTypesCount, int Original_ColorFillSchemeSystemFamilyTypesUnusedCount, System.Nullable<double> Original_ColorFillSchemeSystemFamilyTypesHealthScore, int Original_TextSystemFamilyTypesCount, int Original_TextSystemFamilyTypesUnusedCount, int Original_TextSystemFamilyInstanceCount, System.Nullable<double> Original_TextSystemFamilyTypesHealthScore, int Original_DimensionSystemFamilyTypesCount, int Original_DimensionSystemFamilyTypesUnusedCount, int Original_DimensionSystemFamilyInstanceCount, System.Nullable<double> Original_DimensionSystemFamilyTypesHealthScore, int Original_MaterialTypesCount, int Original_MaterialTypesUnusedCount, System.Nullable<double> Original_MaterialTypesHealthScore, int Original_LineInstanceCount, int Original_LineStylesCount, int Original_LineStylesUnusedCount, System.Nullable<double> Original_LineStylesHealthScore, int Original_LinePatternsCount, int Original_LinePatternsUnusedCount, System.Nullable<double> Original_LinePatternsHealthScore, int Original_RevisionsCount, int Original_RevisionsUnusedCount, System.Nullable<double> Original_RevisionsHealthScore, int Original_ElementDefinitionCount, int Original_ElementInstanceCount, int Original_GroupTypesCount, int Original_GroupInstanceCount, int Original_WarningsCount, System.Nullable<double> Original_WarningsHealthScore, int Original_ScheduleCount, int Original_ProjectParameterCount, System.Nullable<int> Original_InvisibleProjectParameterCount, System.Nullable<double> Original_ProjectParameterHealthScore, int Original_UserWorksetCount, int Original_ImportsCount, int Original_LinksCount, System.Nullable<System.DateTime> Original_SnapshotDateAndTimeUTC, System.Nullable<int> Original_DimensionSegmentInstanceCount, System.Nullable<int> Original_DimensionSegmentInstanceOverrideCount, System.Nullable<double> Original_DimensionSegmentsInstanceHealthScore) {
            this.Adapter.UpdateCommand.Parameters[0].Value = ((object)(ID));
            this.Adapter.UpdateCommand.Parameters[1].Value = ((object)(ProjectFileID));
            this.Adapter.UpdateCommand.Parameters[2].Value = ((int)(CompanyID));
            if ((SnapshotName == null)) {
                throw new global::System.ArgumentNullException("SnapshotName");
            }
            else {
                this.Adapter.UpdateCommand.Parameters[3].Value = ((string)(SnapshotName));
            }
            this.Adapter.UpdateCommand.Parameters[4].Value = ((System.DateTime)(SnapshotDateAndTime));
            this.Adapter.UpdateCommand.Parameters[5].Value = ((System.DateTime)(SnapshotDateOnly));
            if ((SnapshotTimeOnly == null)) {
                throw new global::System.ArgumentNullException("SnapshotTimeOnly");
            }
            else {
                this.Adapter.UpdateCommand.Parameters[6].Value = ((string)(SnapshotTimeOnly));
            }
            if ((RecordedByUserName == null)) {
                throw new global::System.ArgumentNullException("RecordedByUserName");
            }
            else {
                this.Adapter.UpdateCommand.Parameters[7].Value = ((string)(RecordedByUserName));
            }
            if ((FullFileName == null)) {
                throw new global::System.ArgumentNullException("FullFileName");
            }
            else {
                this.Adapter.UpdateCommand.Parameters[8].Value = ((string)(FullFileName));
            }
            if ((CentralOrSingleUserProjectFilePath == null)) {
                throw new global::System.ArgumentNullException("CentralOrSingleUserProjectFilePath");
            }
            else {
                this.Adapter.UpdateCommand.Parameters[9].Value = ((string)(CentralOrSingleUserProjectFilePath));
            }
            if ((CentralOrSingleUserProjectShortFileName == null)) {
                throw new global::System.ArgumentNullException("CentralOrSingleUserProjectShortFileName");
            }
            else {
                this.Adapter.UpdateCommand.Parameters[10].Value = ((string)(CentralOrSingleUserProjectShortFileName));
            }
            this.Adapter.UpdateCommand.Parameters[11].Value = ((long)(FileSizeInBytes));
            this.Adapter.UpdateCommand.Parameters[12].Value = ((double)(FileSizeInMegabytes));
            this.Adapter.UpdateCommand.Parameters[13].Value = ((System.DateTime)(LastSaveTime));
            this.Adapter.UpdateCommand.Parameters[14].Value = ((double)(LastSavedWithRevitVersion));
            this.Adapter.UpdateCommand.Parameters[15].Value = ((double)(RecordedWithRevitVersion));
            this.Adapter.UpdateCommand.Parameters[16].Value = ((int)(RecordedInRevitLanguageID));
            if ((RecordedInRevitLanguageName == null)) {
                throw new global::System.ArgumentNullException("RecordedInRevitLanguageName");
            }
            else {
                this.Adapter.UpdateCommand.Parameters[17].Value = ((string)(RecordedInRevitLanguageName));
            }
            if ((LastSavedWithRevitBuild == null)) {
                throw new global::System.ArgumentNullException("LastSavedWithRevitBuild");
            }
            else {
                this.Adapter.UpdateCommand.Parameters[18].Value = ((string)(LastSavedWithRevitBuild));
            }
            if ((RecordedWithRevitBuild == null)) {
                throw new global::System.ArgumentNullException("RecordedWithRevitBuild");
            }
            else {
                this.Adapter.UpdateCommand.Parameters[19].Value = ((string)(RecordedWithRevitBuild));
            }
            if ((SnapshotSettings == null)) {
                this.Adapter.UpdateCommand.Parameters[20].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[20].Value = ((string)(SnapshotSettings));
            }
            if ((SchemaVersionDuringSnapshot.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[21].Value = ((int)(SchemaVersionDuringSnapshot.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[21].Value = global::System.DBNull.Value;
            }
            if ((SnapshotDurationInSeconds.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[22].Value = ((int)(SnapshotDurationInSeconds.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[22].Value = global::System.DBNull.Value;
            }
            if ((ProcessingSeconds.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[23].Value = ((int)(ProcessingSeconds.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[23].Value = global::System.DBNull.Value;
            }
            if ((LengthDisplayUnitType == null)) {
                throw new global::System.ArgumentNullException("LengthDisplayUnitType");
            }
            else {
                this.Adapter.UpdateCommand.Parameters[24].Value = ((string)(LengthDisplayUnitType));
            }
            if ((ProjectAddress == null)) {
                this.Adapter.UpdateCommand.Parameters[25].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[25].Value = ((string)(ProjectAddress));
            }
            if ((ProjectStatus == null)) {
                this.Adapter.UpdateCommand.Parameters[26].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[26].Value = ((string)(ProjectStatus));
            }
            if ((ActiveViewName == null)) {
                this.Adapter.UpdateCommand.Parameters[27].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[27].Value = ((string)(ActiveViewName));
            }
            if ((StartingViewName == null)) {
                this.Adapter.UpdateCommand.Parameters[28].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[28].Value = ((string)(StartingViewName));
            }
            this.Adapter.UpdateCommand.Parameters[29].Value = ((int)(StandardViewsCount));
            this.Adapter.UpdateCommand.Parameters[30].Value = ((int)(SheetsCount));
            this.Adapter.UpdateCommand.Parameters[31].Value = ((int)(StandardViewsOnSheetsCount));
            this.Adapter.UpdateCommand.Parameters[32].Value = ((int)(StandardViewsNotOnSheetsCount));
            if ((StandardViewsHealthScore.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[33].Value = ((double)(StandardViewsHealthScore.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[33].Value = global::System.DBNull.Value;
            }
            this.Adapter.UpdateCommand.Parameters[34].Value = ((int)(ViewTemplatesCount));
            this.Adapter.UpdateCommand.Parameters[35].Value = ((int)(ViewTemplatesUnusedCount));
            if ((ViewTemplatesHealthScore.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[36].Value = ((double)(ViewTemplatesHealthScore.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[36].Value = global::System.DBNull.Value;
            }
            this.Adapter.UpdateCommand.Parameters[37].Value = ((int)(ViewFiltersCount));
            this.Adapter.UpdateCommand.Parameters[38].Value = ((int)(ViewFiltersUnusedCount));
            if ((ViewFiltersHealthScore.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[39].Value = ((double)(ViewFiltersHealthScore.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[39].Value = global::System.DBNull.Value;
            }
            this.Adapter.UpdateCommand.Parameters[40].Value = ((int)(ComponentFamiliesLoadedCount));
            this.Adapter.UpdateCommand.Parameters[41].Value = ((int)(ComponentFamiliesUnusedCount));
            this.Adapter.UpdateCommand.Parameters[42].Value = ((int)(ComponentFamilyTypesCount));
            this.Adapter.UpdateCommand.Parameters[43].Value = ((int)(ComponentFamilyTypesUnusedCount));
            this.Adapter.UpdateCommand.Parameters[44].Value = ((int)(ComponentFamilyInstanceCount));
            if ((ComponentFamilyHealthScore.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[45].Value = ((double)(ComponentFamilyHealthScore.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[45].Value = global::System.DBNull.Value;
            }
            if ((ComponentFamilyTypesHealthScore.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[46].Value = ((double)(ComponentFamilyTypesHealthScore.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[46].Value = global::System.DBNull.Value;
            }
            this.Adapter.UpdateCommand.Parameters[47].Value = ((int)(ModelSystemFamilyTypesCount));
            this.Adapter.UpdateCommand.Parameters[48].Value = ((int)(ModelSystemFamilyTypesUnusedCount));
            this.Adapter.UpdateCommand.Parameters[49].Value = ((int)(ModelSystemFamilyInstanceCount));
            if ((ModelSystemFamilyHealthScore.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[50].Value = ((double)(ModelSystemFamilyHealthScore.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[50].Value = global::System.DBNull.Value;
            }
            this.Adapter.UpdateCommand.Parameters[51].Value = ((int)(ViewportSystemFamilyTypesCount));
            this.Adapter.UpdateCommand.Parameters[52].Value = ((int)(ViewportSystemFamilyTypesUnusedCount));
            if ((ViewportSystemFamilyTypesHealthScore.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[53].Value = ((double)(ViewportSystemFamilyTypesHealthScore.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[53].Value = global::System.DBNull.Value;
            }
            this.Adapter.UpdateCommand.Parameters[54].Value = ((int)(ColorFillLegendSystemFamilyTypesCount));
            this.Adapter.UpdateCommand.Parameters[55].Value = ((int)(ColorFillLegendSystemFamilyTypesUnusedCount));
            if ((ColorFillLegendSystemFamilyTypesHealthScore.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[56].Value = ((double)(ColorFillLegendSystemFamilyTypesHealthScore.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[56].Value = global::System.DBNull.Value;
            }
            this.Adapter.UpdateCommand.Parameters[57].Value = ((int)(ColorFillSchemeSystemFamilyTypesCount));
            this.Adapter.UpdateCommand.Parameters[58].Value = ((int)(ColorFillSchemeSystemFamilyTypesUnusedCount));
            if ((ColorFillSchemeSystemFamilyTypesHealthScore.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[59].Value = ((double)(ColorFillSchemeSystemFamilyTypesHealthScore.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[59].Value = global::System.DBNull.Value;
            }
            this.Adapter.UpdateCommand.Parameters[60].Value = ((int)(TextSystemFamilyTypesCount));
            this.Adapter.UpdateCommand.Parameters[61].Value = ((int)(TextSystemFamilyTypesUnusedCount));
            this.Adapter.UpdateCommand.Parameters[62].Value = ((int)(TextSystemFamilyInstanceCount));
            if ((TextSystemFamilyTypesHealthScore.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[63].Value = ((double)(TextSystemFamilyTypesHealthScore.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[63].Value = global::System.DBNull.Value;
            }
            this.Adapter.UpdateCommand.Parameters[64].Value = ((int)(DimensionSystemFamilyTypesCount));
            this.Adapter.UpdateCommand.Parameters[65].Value = ((int)(DimensionSystemFamilyTypesUnusedCount));
            this.Adapter.UpdateCommand.Parameters[66].Value = ((int)(DimensionSystemFamilyInstanceCount));
            if ((DimensionSystemFamilyTypesHealthScore.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[67].Value = ((double)(DimensionSystemFamilyTypesHealthScore.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[67].Value = global::System.DBNull.Value;
            }
            this.Adapter.UpdateCommand.Parameters[68].Value = ((int)(MaterialTypesCount));
            this.Adapter.UpdateCommand.Parameters[69].Value = ((int)(MaterialTypesUnusedCount));
            if ((MaterialTypesHealthScore.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[70].Value = ((double)(MaterialTypesHealthScore.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[70].Value = global::System.DBNull.Value;
            }
            this.Adapter.UpdateCommand.Parameters[71].Value = ((int)(LineInstanceCount));
            this.Adapter.UpdateCommand.Parameters[72].Value = ((int)(LineStylesCount));
            this.Adapter.UpdateCommand.Parameters[73].Value = ((int)(LineStylesUnusedCount));
            if ((LineStylesHealthScore.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[74].Value = ((double)(LineStylesHealthScore.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[74].Value = global::System.DBNull.Value;
            }
            this.Adapter.UpdateCommand.Parameters[75].Value = ((int)(LinePatternsCount));
            this.Adapter.UpdateCommand.Parameters[76].Value = ((int)(LinePatternsUnusedCount));
            if ((LinePatternsHealthScore.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[77].Value = ((double)(LinePatternsHealthScore.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[77].Value = global::System.DBNull.Value;
            }
            this.Adapter.UpdateCommand.Parameters[78].Value = ((int)(RevisionsCount));
            this.Adapter.UpdateCommand.Parameters[79].Value = ((int)(RevisionsUnusedCount));
            if ((RevisionsHealthScore.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[80].Value = ((double)(RevisionsHealthScore.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[80].Value = global::System.DBNull.Value;
            }
            this.Adapter.UpdateCommand.Parameters[81].Value = ((int)(ElementDefinitionCount));
            this.Adapter.UpdateCommand.Parameters[82].Value = ((int)(ElementInstanceCount));
            this.Adapter.UpdateCommand.Parameters[83].Value = ((int)(GroupTypesCount));
            this.Adapter.UpdateCommand.Parameters[84].Value = ((int)(GroupInstanceCount));
            this.Adapter.UpdateCommand.Parameters[85].Value = ((int)(WarningsCount));
            if ((WarningsHealthScore.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[86].Value = ((double)(WarningsHealthScore.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[86].Value = global::System.DBNull.Value;
            }
            this.Adapter.UpdateCommand.Parameters[87].Value = ((int)(ScheduleCount));
            this.Adapter.UpdateCommand.Parameters[88].Value = ((int)(ProjectParameterCount));
            if ((InvisibleProjectParameterCount.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[89].Value = ((int)(InvisibleProjectParameterCount.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[89].Value = global::System.DBNull.Value;
            }
            if ((ProjectParameterHealthScore.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[90].Value = ((double)(ProjectParameterHealthScore.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[90].Value = global::System.DBNull.Value;
            }
            this.Adapter.UpdateCommand.Parameters[91].Value = ((int)(UserWorksetCount));
            this.Adapter.UpdateCommand.Parameters[92].Value = ((int)(ImportsCount));
            this.Adapter.UpdateCommand.Parameters[93].Value = ((int)(LinksCount));
            if ((SnapshotDateAndTimeUTC.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[94].Value = ((System.DateTime)(SnapshotDateAndTimeUTC.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[94].Value = global::System.DBNull.Value;
            }
            if ((DimensionSegmentInstanceCount.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[95].Value = ((int)(DimensionSegmentInstanceCount.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[95].Value = global::System.DBNull.Value;
            }
            if ((DimensionSegmentInstanceOverrideCount.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[96].Value = ((int)(DimensionSegmentInstanceOverrideCount.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[96].Value = global::System.DBNull.Value;
            }
            if ((DimensionSegmentsInstanceHealthScore.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[97].Value = ((double)(DimensionSegmentsInstanceHealthScore.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[97].Value = global::System.DBNull.Value;
            }
            this.Adapter.UpdateCommand.Parameters[98].Value = ((System.Guid)(Original_ID));
            this.Adapter.UpdateCommand.Parameters[99].Value = ((System.Guid)(Original_ProjectFileID));
            this.Adapter.UpdateCommand.Parameters[100].Value = ((int)(Original_CompanyID));
            if ((Original_SnapshotName == null)) {
                throw new global::System.ArgumentNullException("Original_SnapshotName");
            }
            else {
                this.Adapter.UpdateCommand.Parameters[101].Value = ((string)(Original_SnapshotName));
            }
            this.Adapter.UpdateCommand.Parameters[102].Value = ((System.DateTime)(Original_SnapshotDateAndTime));
            this.Adapter.UpdateCommand.Parameters[103].Value = ((System.DateTime)(Original_SnapshotDateOnly));
            if ((Original_SnapshotTimeOnly == null)) {
                throw new global::System.ArgumentNullException("Original_SnapshotTimeOnly");
            }
            else {
                this.Adapter.UpdateCommand.Parameters[104].Value = ((string)(Original_SnapshotTimeOnly));
            }
            if ((Original_RecordedByUserName == null)) {
                throw new global::System.ArgumentNullException("Original_RecordedByUserName");
            }
            else {
                this.Adapter.UpdateCommand.Parameters[105].Value = ((string)(Original_RecordedByUserName));
            }
            if ((Original_FullFileName == null)) {
                throw new global::System.ArgumentNullException("Original_FullFileName");
            }
            else {
                this.Adapter.UpdateCommand.Parameters[106].Value = ((string)(Original_FullFileName));
            }
            if ((Original_CentralOrSingleUserProjectFilePath == null)) {
                throw new global::System.ArgumentNullException("Original_CentralOrSingleUserProjectFilePath");
            }
            else {
                this.Adapter.UpdateCommand.Parameters[107].Value = ((string)(Original_CentralOrSingleUserProjectFilePath));
            }
            if ((Original_CentralOrSingleUserProjectShortFileName == null)) {
                throw new global::System.ArgumentNullException("Original_CentralOrSingleUserProjectShortFileName");
            }
            else {
                this.Adapter.UpdateCommand.Parameters[108].Value = ((string)(Original_CentralOrSingleUserProjectShortFileName));
            }
            this.Adapter.UpdateCommand.Parameters[109].Value = ((long)(Original_FileSizeInBytes));
            this.Adapter.UpdateCommand.Parameters[110].Value = ((double)(Original_FileSizeInMegabytes));
            this.Adapter.UpdateCommand.Parameters[111].Value = ((System.DateTime)(Original_LastSaveTime));
            this.Adapter.UpdateCommand.Parameters[112].Value = ((double)(Original_LastSavedWithRevitVersion));
            this.Adapter.UpdateCommand.Parameters[113].Value = ((double)(Original_RecordedWithRevitVersion));
            this.Adapter.UpdateCommand.Parameters[114].Value = ((int)(Original_RecordedInRevitLanguageID));
            if ((Original_RecordedInRevitLanguageName == null)) {
                throw new global::System.ArgumentNullException("Original_RecordedInRevitLanguageName");
            }
            else {
                this.Adapter.UpdateCommand.Parameters[115].Value = ((string)(Original_RecordedInRevitLanguageName));
            }
            if ((Original_LastSavedWithRevitBuild == null)) {
                throw new global::System.ArgumentNullException("Original_LastSavedWithRevitBuild");
            }
            else {
                this.Adapter.UpdateCommand.Parameters[116].Value = ((string)(Original_LastSavedWithRevitBuild));
            }
            if ((Original_RecordedWithRevitBuild == null)) {
                throw new global::System.ArgumentNullException("Original_RecordedWithRevitBuild");
            }
            else {
                this.Adapter.UpdateCommand.Parameters[117].Value = ((string)(Original_RecordedWithRevitBuild));
            }
            if ((Original_SchemaVersionDuringSnapshot.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[118].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[119].Value = ((int)(Original_SchemaVersionDuringSnapshot.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[118].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[119].Value = global::System.DBNull.Value;
            }
            if ((Original_SnapshotDurationInSeconds.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[120].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[121].Value = ((int)(Original_SnapshotDurationInSeconds.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[120].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[121].Value = global::System.DBNull.Value;
            }
            if ((Original_ProcessingSeconds.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[122].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[123].Value = ((int)(Original_ProcessingSeconds.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[122].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[123].Value = global::System.DBNull.Value;
            }
            if ((Original_LengthDisplayUnitType == null)) {
                throw new global::System.ArgumentNullException("Original_LengthDisplayUnitType");
            }
            else {
                this.Adapter.UpdateCommand.Parameters[124].Value = ((string)(Original_LengthDisplayUnitType));
            }
            if ((Original_ProjectAddress == null)) {
                this.Adapter.UpdateCommand.Parameters[125].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[126].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[125].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[126].Value = ((string)(Original_ProjectAddress));
            }
            if ((Original_ProjectStatus == null)) {
                this.Adapter.UpdateCommand.Parameters[127].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[128].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[127].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[128].Value = ((string)(Original_ProjectStatus));
            }
            if ((Original_ActiveViewName == null)) {
                this.Adapter.UpdateCommand.Parameters[129].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[130].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[129].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[130].Value = ((string)(Original_ActiveViewName));
            }
            if ((Original_StartingViewName == null)) {
                this.Adapter.UpdateCommand.Parameters[131].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[132].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[131].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[132].Value = ((string)(Original_StartingViewName));
            }
            this.Adapter.UpdateCommand.Parameters[133].Value = ((int)(Original_StandardViewsCount));
            this.Adapter.UpdateCommand.Parameters[134].Value = ((int)(Original_SheetsCount));
            this.Adapter.UpdateCommand.Parameters[135].Value = ((int)(Original_StandardViewsOnSheetsCount));
            this.Adapter.UpdateCommand.Parameters[136].Value = ((int)(Original_StandardViewsNotOnSheetsCount));
            if ((Original_StandardViewsHealthScore.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[137].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[138].Value = ((double)(Original_StandardViewsHealthScore.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[137].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[138].Value = global::System.DBNull.Value;
            }
            this.Adapter.UpdateCommand.Parameters[139].Value = ((int)(Original_ViewTemplatesCount));
            this.Adapter.UpdateCommand.Parameters[140].Value = ((int)(Original_ViewTemplatesUnusedCount));
            if ((Original_ViewTemplatesHealthScore.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[141].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[142].Value = ((double)(Original_ViewTemplatesHealthScore.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[141].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[142].Value = global::System.DBNull.Value;
            }
            this.Adapter.UpdateCommand.Parameters[143].Value = ((int)(Original_ViewFiltersCount));
            this.Adapter.UpdateCommand.Parameters[144].Value = ((int)(Original_ViewFiltersUnusedCount));
            if ((Original_ViewFiltersHealthScore.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[145].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[146].Value = ((double)(Original_ViewFiltersHealthScore.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[145].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[146].Value = global::System.DBNull.Value;
            }
            this.Adapter.UpdateCommand.Parameters[147].Value = ((int)(Original_ComponentFamiliesLoadedCount));
            this.Adapter.UpdateCommand.Parameters[148].Value = ((int)(Original_ComponentFamiliesUnusedCount));
            this.Adapter.UpdateCommand.Parameters[149].Value = ((int)(Original_ComponentFamilyTypesCount));
            this.Adapter.UpdateCommand.Parameters[150].Value = ((int)(Original_ComponentFamilyTypesUnusedCount));
            this.Adapter.UpdateCommand.Parameters[151].Value = ((int)(Original_ComponentFamilyInstanceCount));
            if ((Original_ComponentFamilyHealthScore.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[152].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[153].Value = ((double)(Original_ComponentFamilyHealthScore.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[152].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[153].Value = global::System.DBNull.Value;
            }
            if ((Original_ComponentFamilyTypesHealthScore.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[154].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[155].Value = ((double)(Original_ComponentFamilyTypesHealthScore.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[154].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[155].Value = global::System.DBNull.Value;
            }
            this.Adapter.UpdateCommand.Parameters[156].Value = ((int)(Original_ModelSystemFamilyTypesCount));
            this.Adapter.UpdateCommand.Parameters[157].Value = ((int)(Original_ModelSystemFamilyTypesUnusedCount));
            this.Adapter.UpdateCommand.Parameters[158].Value = ((int)(Original_ModelSystemFamilyInstanceCount));
            if ((Original_ModelSystemFamilyHealthScore.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[159].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[160].Value = ((double)(Original_ModelSystemFamilyHealthScore.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[159].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[160].Value = global::System.DBNull.Value;
            }
            this.Adapter.UpdateCommand.Parameters[161].Value = ((int)(Original_ViewportSystemFamilyTypesCount));
            this.Adapter.UpdateCommand.Parameters[162].Value = ((int)(Original_ViewportSystemFamilyTypesUnusedCount));
            if ((Original_ViewportSystemFamilyTypesHealthScore.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[163].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[164].Value = ((double)(Original_ViewportSystemFamilyTypesHealthScore.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[163].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[164].Value = global::System.DBNull.Value;
            }
            this.Adapter.UpdateCommand.Parameters[165].Value = ((int)(Original_ColorFillLegendSystemFamilyTypesCount));
            this.Adapter.UpdateCommand.Parameters[166].Value = ((int)(Original_ColorFillLegendSystemFamilyTypesUnusedCount));
            if ((Original_ColorFillLegendSystemFamilyTypesHealthScore.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[167].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[168].Value = ((double)(Original_ColorFillLegendSystemFamilyTypesHealthScore.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[167].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[168].Value = global::System.DBNull.Value;
            }
            this.Adapter.UpdateCommand.Parameters[169].Value = ((int)(Original_ColorFillSchemeSystemFamilyTypesCount));
            this.Adapter.UpdateCommand.Parameters[170].Value = ((int)(Original_ColorFillSchemeSystemFamilyTypesUnusedCount));
            if ((Original_ColorFillSchemeSystemFamilyTypesHealthScore.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[171].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[172].Value = ((double)(Original_ColorFillSchemeSystemFamilyTypesHealthScore.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[171].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[172].Value = global::System.DBNull.Value;
            }
            this.Adapter.UpdateCommand.Parameters[173].Value = ((int)(Original_TextSystemFamilyTypesCount));
            this.Adapter.UpdateCommand.Parameters[174].Value = ((int)(Original_TextSystemFamilyTypesUnusedCount));
            this.Adapter.UpdateCommand.Parameters[175].Value = ((int)(Original_TextSystemFamilyInstanceCount));
            if ((Original_TextSystemFamilyTypesHealthScore.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[176].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[177].Value = ((double)(Original_TextSystemFamilyTypesHealthScore.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[176].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[177].Value = global::System.DBNull.Value;
            }
            this.Adapter.UpdateCommand.Parameters[178].Value = ((int)(Original_DimensionSystemFamilyTypesCount));
            this.Adapter.UpdateCommand.Parameters[179].Value = ((int)(Original_DimensionSystemFamilyTypesUnusedCount));
            this.Adapter.UpdateCommand.Parameters[180].Value = ((int)(Original_DimensionSystemFamilyInstanceCount));
            if ((Original_DimensionSystemFamilyTypesHealthScore.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[181].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[182].Value = ((double)(Original_DimensionSystemFamilyTypesHealthScore.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[181].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[182].Value = global::System.DBNull.Value;
            }
            this.Adapter.UpdateCommand.Parameters[183].Value = ((int)(Original_MaterialTypesCount));
            this.Adapter.UpdateCommand.Parameters[184].Value = ((int)(Original_MaterialTypesUnusedCount));
            if ((Original_MaterialTypesHealthScore.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[185].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[186].Value = ((double)(Original_MaterialTypesHealthScore.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[185].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[186].Value = global::System.DBNull.Value;
            }
            this.Adapter.UpdateCommand.Parameters[187].Value = ((int)(Original_LineInstanceCount));
            this.Adapter.UpdateCommand.Parameters[188].Value = ((int)(Original_LineStylesCount));
            this.Adapter.UpdateCommand.Parameters[189].Value = ((int)(Original_LineStylesUnusedCount));
            if ((Original_LineStylesHealthScore.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[190].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[191].Value = ((double)(Original_LineStylesHealthScore.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[190].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[191].Value = global::System.DBNull.Value;
            }
            this.Adapter.UpdateCommand.Parameters[192].Value = ((int)(Original_LinePatternsCount));
            this.Adapter.UpdateCommand.Parameters[193].Value = ((int)(Original_LinePatternsUnusedCount));
            if ((Original_LinePatternsHealthScore.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[194].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[195].Value = ((double)(Original_LinePatternsHealthScore.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[194].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[195].Value = global::System.DBNull.Value;
            }
            this.Adapter.UpdateCommand.Parameters[196].Value = ((int)(Original_RevisionsCount));
            this.Adapter.UpdateCommand.Parameters[197].Value = ((int)(Original_RevisionsUnusedCount));
            if ((Original_RevisionsHealthScore.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[198].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[199].Value = ((double)(Original_RevisionsHealthScore.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[198].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[199].Value = global::System.DBNull.Value;
            }
            this.Adapter.UpdateCommand.Parameters[200].Value = ((int)(Original_ElementDefinitionCount));
            this.Adapter.UpdateCommand.Parameters[201].Value = ((int)(Original_ElementInstanceCount));
            this.Adapter.UpdateCommand.Parameters[202].Value = ((int)(Original_GroupTypesCount));
            this.Adapter.UpdateCommand.Parameters[203].Value = ((int)(Original_GroupInstanceCount));
            this.Adapter.UpdateCommand.Parameters[204].Value = ((int)(Original_WarningsCount));
            if ((Original_WarningsHealthScore.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[205].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[206].Value = ((double)(Original_WarningsHealthScore.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[205].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[206].Value = global::System.DBNull.Value;
            }
            this.Adapter.UpdateCommand.Parameters[207].Value = ((int)(Original_ScheduleCount));
            this.Adapter.UpdateCommand.Parameters[208].Value = ((int)(Original_ProjectParameterCount));
            if ((Original_InvisibleProjectParameterCount.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[209].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[210].Value = ((int)(Original_InvisibleProjectParameterCount.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[209].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[210].Value = global::System.DBNull.Value;
            }
            if ((Original_ProjectParameterHealthScore.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[211].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[212].Value = ((double)(Original_ProjectParameterHealthScore.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[211].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[212].Value = global::System.DBNull.Value;
            }
            this.Adapter.UpdateCommand.Parameters[213].Value = ((int)(Original_UserWorksetCount));
            this.Adapter.UpdateCommand.Parameters[214].Value = ((int)(Original_ImportsCount));
            this.Adapter.UpdateCommand.Parameters[215].Value = ((int)(Original_LinksCount));
            if ((Original_SnapshotDateAndTimeUTC.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[216].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[217].Value = ((System.DateTime)(Original_SnapshotDateAndTimeUTC.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[216].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[217].Value = global::System.DBNull.Value;
            }
            if ((Original_DimensionSegmentInstanceCount.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[218].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[219].Value = ((int)(Original_DimensionSegmentInstanceCount.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[218].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[219].Value = global::System.DBNull.Value;
            }
            if ((Original_DimensionSegmentInstanceOverrideCount.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[220].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[221].Value = ((int)(Original_DimensionSegmentInstanceOverrideCount.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[220].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[221].Value = global::System.DBNull.Value;
            }
            if ((Original_DimensionSegmentsInstanceHealthScore.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[222].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[223].Value = ((double)(Original_DimensionSegmentsInstanceHealthScore.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[222].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[223].Value = global::System.DBNull.Value;
            }
            global::System.Data.ConnectionState previousConnectionState = this.Adapter.UpdateCommand.Connection.State;
            if (((this.Adapter.UpdateCommand.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                this.Adapter.UpdateCommand.Connection.Open();
            }
            try {
                int returnValue = this.Adapter.UpdateCommand.ExecuteNonQuery();
                return returnValue;
            }
            finally {
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    this.Adapter.UpdateCommand.Connection.Close();
                }
            }
        }
    }
}

#pragma warning restore 1591
