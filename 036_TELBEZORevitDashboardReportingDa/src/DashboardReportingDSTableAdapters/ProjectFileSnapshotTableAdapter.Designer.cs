namespace TELBEZO.Revit.DashboardReportingData.DashboardReportingDSTableAdapters {
    #region Adapter
    /// <summary>
    ///Represents the connection and commands used to retrieve and save data.
    ///</summary>
    public partial class ProjectFileSnapshotTableAdapter : global::System.ComponentModel.Component {
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Delete, true)]
        public virtual int Delete(
                    System.Guid Original_ID, 
                    System.Guid Original_ProjectFileID, 
                    int Original_CompanyID, 
                    string Original_SnapshotName, 
                    System.DateTime Original_SnapshotDateAndTime, 
                    System.DateTime Original_SnapshotDateOnly, 
                    string Original_SnapshotTimeOnly, 
                    string Original_RecordedByUserName, 
                    string Original_FullFileName, 
                    string Original_CentralOrSingleUserProjectFilePath, 
                    string Original_CentralOrSingleUserProjectShortFileName, 
                    long Original_FileSizeInBytes, 
                    double Original_FileSizeInMegabytes, 
                    System.DateTime Original_LastSaveTime, 
                    double Original_LastSavedWithRevitVersion, 
                    double Original_RecordedWithRevitVersion, 
                    int Original_RecordedInRevitLanguageID, 
                    string Original_RecordedInRevitLanguageName, 
                    string Original_LastSavedWithRevitBuild, 
                    string Original_RecordedWithRevitBuild, 
                    global::System.Nullable<int> Original_SchemaVersionDuringSnapshot, 
                    global::System.Nullable<int> Original_SnapshotDurationInSeconds, 
                    global::System.Nullable<int> Original_ProcessingSeconds, 
                    string Original_LengthDisplayUnitType, 
                    string Original_ProjectAddress, 
                    string Original_ProjectStatus, 
                    string Original_ActiveViewName, 
                    string Original_StartingViewName, 
                    int Original_StandardViewsCount, 
                    int Original_SheetsCount, 
                    int Original_StandardViewsOnSheetsCount, 
                    int Original_StandardViewsNotOnSheetsCount, 
                    global::System.Nullable<double> Original_StandardViewsHealthScore, 
                    int Original_ViewTemplatesCount, 
                    int Original_ViewTemplatesUnusedCount, 
                    global::System.Nullable<double> Original_ViewTemplatesHealthScore, 
                    int Original_ViewFiltersCount, 
                    int Original_ViewFiltersUnusedCount, 
                    global::System.Nullable<double> Original_ViewFiltersHealthScore, 
                    int Original_ComponentFamiliesLoadedCount, 
                    int Original_ComponentFamiliesUnusedCount, 
                    int Original_ComponentFamilyTypesCount, 
                    int Original_ComponentFamilyTypesUnusedCount, 
                    int Original_ComponentFamilyInstanceCount, 
                    global::System.Nullable<double> Original_ComponentFamilyHealthScore, 
                    global::System.Nullable<double> Original_ComponentFamilyTypesHealthScore, 
                    int Original_ModelSystemFamilyTypesCount, 
                    int Original_ModelSystemFamilyTypesUnusedCount, 
                    int Original_ModelSystemFamilyInstanceCount, 
                    global::System.Nullable<double> Original_ModelSystemFamilyHealthScore, 
                    int Original_ViewportSystemFamilyTypesCount, 
                    int Original_ViewportSystemFamilyTypesUnusedCount, 
                    global::System.Nullable<double> Original_ViewportSystemFamilyTypesHealthScore, 
                    int Original_ColorFillLegendSystemFamilyTypesCount, 
                    int Original_ColorFillLegendSystemFamilyTypesUnusedCount, 
                    global::System.Nullable<double> Original_ColorFillLegendSystemFamilyTypesHealthScore, 
                    int Original_ColorFillSchemeSystemFamilyTypesCount, 
                    int Original_ColorFillSchemeSystemFamilyTypesUnusedCount, 
                    global::System.Nullable<double> Original_ColorFillSchemeSystemFamilyTypesHealthScore, 
                    int Original_TextSystemFamilyTypesCount, 
                    int Original_TextSystemFamilyTypesUnusedCount, 
                    int Original_TextSystemFamilyInstanceCount, 
                    global::System.Nullable<double> Original_TextSystemFamilyTypesHealthScore, 
                    int Original_DimensionSystemFamilyTypesCount, 
                    int Original_DimensionSystemFamilyTypesUnusedCount, 
                    int Original_DimensionSystemFamilyInstanceCount, 
                    global::System.Nullable<double> Original_DimensionSystemFamilyTypesHealthScore, 
                    int Original_MaterialTypesCount, 
                    int Original_MaterialTypesUnusedCount, 
                    global::System.Nullable<double> Original_MaterialTypesHealthScore, 
                    int Original_LineInstanceCount, 
                    int Original_LineStylesCount, 
                    int Original_LineStylesUnusedCount, 
                    global::System.Nullable<double> Original_LineStylesHealthScore, 
                    int Original_LinePatternsCount, 
                    int Original_LinePatternsUnusedCount, 
                    global::System.Nullable<double> Original_LinePatternsHealthScore, 
                    int Original_RevisionsCount, 
                    int Original_RevisionsUnusedCount, 
                    global::System.Nullable<double> Original_RevisionsHealthScore, 
                    int Original_ElementDefinitionCount, 
                    int Original_ElementInstanceCount, 
                    int Original_GroupTypesCount, 
                    int Original_GroupInstanceCount, 
                    int Original_WarningsCount, 
                    global::System.Nullable<double> Original_WarningsHealthScore, 
                    int Original_ScheduleCount, 
                    int Original_ProjectParameterCount, 
                    global::System.Nullable<int> Original_InvisibleProjectParameterCount, 
                    global::System.Nullable<double> Original_ProjectParameterHealthScore, 
                    int Original_UserWorksetCount, 
                    int Original_ImportsCount, 
                    int Original_LinksCount, 
                    global::System.Nullable<System.DateTime> Original_SnapshotDateAndTimeUTC, 
                    global::System.Nullable<int> Original_DimensionSegmentInstanceCount, 
                    global::System.Nullable<int> Original_DimensionSegmentInstanceOverrideCount, 
                    global::System.Nullable<double> Original_DimensionSegmentsInstanceHealthScore) {
            ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[0])).Value = ((System.Guid)(Original_ID));
            ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[1])).Value = ((System.Guid)(Original_ProjectFileID));
            ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[2])).Value = ((int)(Original_CompanyID));
            if ((Original_SnapshotName == null)) {
                throw new global::System.ArgumentNullException("Original_SnapshotName");
            }
            else {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[3])).Value = ((string)(Original_SnapshotName));
            }
            ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[4])).Value = ((System.DateTime)(Original_SnapshotDateAndTime));
            ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[5])).Value = ((System.DateTime)(Original_SnapshotDateOnly));
            if ((Original_SnapshotTimeOnly == null)) {
                throw new global::System.ArgumentNullException("Original_SnapshotTimeOnly");
            }
            else {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[6])).Value = ((string)(Original_SnapshotTimeOnly));
            }
            if ((Original_RecordedByUserName == null)) {
                throw new global::System.ArgumentNullException("Original_RecordedByUserName");
            }
            else {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[7])).Value = ((string)(Original_RecordedByUserName));
            }
            if ((Original_FullFileName == null)) {
                throw new global::System.ArgumentNullException("Original_FullFileName");
            }
            else {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[8])).Value = ((string)(Original_FullFileName));
            }
            if ((Original_CentralOrSingleUserProjectFilePath == null)) {
                throw new global::System.ArgumentNullException("Original_CentralOrSingleUserProjectFilePath");
            }
            else {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[9])).Value = ((string)(Original_CentralOrSingleUserProjectFilePath));
            }
            if ((Original_CentralOrSingleUserProjectShortFileName == null)) {
                throw new global::System.ArgumentNullException("Original_CentralOrSingleUserProjectShortFileName");
            }
            else {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[10])).Value = ((string)(Original_CentralOrSingleUserProjectShortFileName));
            }
            ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[11])).Value = ((long)(Original_FileSizeInBytes));
            ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[12])).Value = ((double)(Original_FileSizeInMegabytes));
            ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[13])).Value = ((System.DateTime)(Original_LastSaveTime));
            ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[14])).Value = ((double)(Original_LastSavedWithRevitVersion));
            ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[15])).Value = ((double)(Original_RecordedWithRevitVersion));
            ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[16])).Value = ((int)(Original_RecordedInRevitLanguageID));
            if ((Original_RecordedInRevitLanguageName == null)) {
                throw new global::System.ArgumentNullException("Original_RecordedInRevitLanguageName");
            }
            else {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[17])).Value = ((string)(Original_RecordedInRevitLanguageName));
            }
            if ((Original_LastSavedWithRevitBuild == null)) {
                throw new global::System.ArgumentNullException("Original_LastSavedWithRevitBuild");
            }
            else {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[18])).Value = ((string)(Original_LastSavedWithRevitBuild));
            }
            if ((Original_RecordedWithRevitBuild == null)) {
                throw new global::System.ArgumentNullException("Original_RecordedWithRevitBuild");
            }
            else {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[19])).Value = ((string)(Original_RecordedWithRevitBuild));
            }
            if ((Original_SchemaVersionDuringSnapshot.HasValue == true)) {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[20])).Value = ((object)(0));
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[21])).Value = ((int)(Original_SchemaVersionDuringSnapshot.Value));
            }
            else {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[20])).Value = ((object)(1));
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[21])).Value = global::System.DBNull.Value;
            }
            if ((Original_SnapshotDurationInSeconds.HasValue == true)) {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[22])).Value = ((object)(0));
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[23])).Value = ((int)(Original_SnapshotDurationInSeconds.Value));
            }
            else {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[22])).Value = ((object)(1));
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[23])).Value = global::System.DBNull.Value;
            }
            if ((Original_ProcessingSeconds.HasValue == true)) {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[24])).Value = ((object)(0));
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[25])).Value = ((int)(Original_ProcessingSeconds.Value));
            }
            else {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[24])).Value = ((object)(1));
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[25])).Value = global::System.DBNull.Value;
            }
            if ((Original_LengthDisplayUnitType == null)) {
                throw new global::System.ArgumentNullException("Original_LengthDisplayUnitType");
            }
            else {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[26])).Value = ((string)(Original_LengthDisplayUnitType));
            }
            if ((Original_ProjectAddress == null)) {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[27])).Value = ((object)(1));
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[28])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[27])).Value = ((object)(0));
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[28])).Value = ((string)(Original_ProjectAddress));
            }
            if ((Original_ProjectStatus == null)) {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[29])).Value = ((object)(1));
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[30])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[29])).Value = ((object)(0));
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[30])).Value = ((string)(Original_ProjectStatus));
            }
            if ((Original_ActiveViewName == null)) {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[31])).Value = ((object)(1));
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[32])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[31])).Value = ((object)(0));
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[32])).Value = ((string)(Original_ActiveViewName));
            }
            if ((Original_StartingViewName == null)) {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[33])).Value = ((object)(1));
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[34])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[33])).Value = ((object)(0));
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[34])).Value = ((string)(Original_StartingViewName));
            }
            ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[35])).Value = ((int)(Original_StandardViewsCount));
            ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[36])).Value = ((int)(Original_SheetsCount));
            ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[37])).Value = ((int)(Original_StandardViewsOnSheetsCount));
            ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[38])).Value = ((int)(Original_StandardViewsNotOnSheetsCount));
            if ((Original_StandardViewsHealthScore.HasValue == true)) {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[39])).Value = ((object)(0));
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[40])).Value = ((double)(Original_StandardViewsHealthScore.Value));
            }
            else {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[39])).Value = ((object)(1));
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[40])).Value = global::System.DBNull.Value;
            }
            ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[41])).Value = ((int)(Original_ViewTemplatesCount));
            ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[42])).Value = ((int)(Original_ViewTemplatesUnusedCount));
            if ((Original_ViewTemplatesHealthScore.HasValue == true)) {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[43])).Value = ((object)(0));
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[44])).Value = ((double)(Original_ViewTemplatesHealthScore.Value));
            }
            else {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[43])).Value = ((object)(1));
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[44])).Value = global::System.DBNull.Value;
            }
            ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[45])).Value = ((int)(Original_ViewFiltersCount));
            ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[46])).Value = ((int)(Original_ViewFiltersUnusedCount));
            if ((Original_ViewFiltersHealthScore.HasValue == true)) {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[47])).Value = ((object)(0));
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[48])).Value = ((double)(Original_ViewFiltersHealthScore.Value));
            }
            else {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[47])).Value = ((object)(1));
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[48])).Value = global::System.DBNull.Value;
            }
            ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[49])).Value = ((int)(Original_ComponentFamiliesLoadedCount));
            ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[50])).Value = ((int)(Original_ComponentFamiliesUnusedCount));
            ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[51])).Value = ((int)(Original_ComponentFamilyTypesCount));
            ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[52])).Value = ((int)(Original_ComponentFamilyTypesUnusedCount));
            ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[53])).Value = ((int)(Original_ComponentFamilyInstanceCount));
            if ((Original_ComponentFamilyHealthScore.HasValue == true)) {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[54])).Value = ((object)(0));
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[55])).Value = ((double)(Original_ComponentFamilyHealthScore.Value));
            }
            else {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[54])).Value = ((object)(1));
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[55])).Value = global::System.DBNull.Value;
            }
            if ((Original_ComponentFamilyTypesHealthScore.HasValue == true)) {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[56])).Value = ((object)(0));
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[57])).Value = ((double)(Original_ComponentFamilyTypesHealthScore.Value));
            }
            else {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[56])).Value = ((object)(1));
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[57])).Value = global::System.DBNull.Value;
            }
            ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[58])).Value = ((int)(Original_ModelSystemFamilyTypesCount));
            ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[59])).Value = ((int)(Original_ModelSystemFamilyTypesUnusedCount));
            ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[60])).Value = ((int)(Original_ModelSystemFamilyInstanceCount));
            if ((Original_ModelSystemFamilyHealthScore.HasValue == true)) {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[61])).Value = ((object)(0));
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[62])).Value = ((double)(Original_ModelSystemFamilyHealthScore.Value));
            }
            else {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[61])).Value = ((object)(1));
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[62])).Value = global::System.DBNull.Value;
            }
            ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[63])).Value = ((int)(Original_ViewportSystemFamilyTypesCount));
            ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[64])).Value = ((int)(Original_ViewportSystemFamilyTypesUnusedCount));
            if ((Original_ViewportSystemFamilyTypesHealthScore.HasValue == true)) {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[65])).Value = ((object)(0));
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[66])).Value = ((double)(Original_ViewportSystemFamilyTypesHealthScore.Value));
            }
            else {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[65])).Value = ((object)(1));
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[66])).Value = global::System.DBNull.Value;
            }
            ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[67])).Value = ((int)(Original_ColorFillLegendSystemFamilyTypesCount));
            ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[68])).Value = ((int)(Original_ColorFillLegendSystemFamilyTypesUnusedCount));
            if ((Original_ColorFillLegendSystemFamilyTypesHealthScore.HasValue == true)) {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[69])).Value = ((object)(0));
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[70])).Value = ((double)(Original_ColorFillLegendSystemFamilyTypesHealthScore.Value));
            }
            else {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[69])).Value = ((object)(1));
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[70])).Value = global::System.DBNull.Value;
            }
            ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[71])).Value = ((int)(Original_ColorFillSchemeSystemFamilyTypesCount));
            ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[72])).Value = ((int)(Original_ColorFillSchemeSystemFamilyTypesUnusedCount));
            if ((Original_ColorFillSchemeSystemFamilyTypesHealthScore.HasValue == true)) {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[73])).Value = ((object)(0));
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[74])).Value = ((double)(Original_ColorFillSchemeSystemFamilyTypesHealthScore.Value));
            }
            else {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[73])).Value = ((object)(1));
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[74])).Value = global::System.DBNull.Value;
            }
            ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[75])).Value = ((int)(Original_TextSystemFamilyTypesCount));
            ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[76])).Value = ((int)(Original_TextSystemFamilyTypesUnusedCount));
            ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[77])).Value = ((int)(Original_TextSystemFamilyInstanceCount));
            if ((Original_TextSystemFamilyTypesHealthScore.HasValue == true)) {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[78])).Value = ((object)(0));
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[79])).Value = ((double)(Original_TextSystemFamilyTypesHealthScore.Value));
            }
            else {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[78])).Value = ((object)(1));
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[79])).Value = global::System.DBNull.Value;
            }
            ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[80])).Value = ((int)(Original_DimensionSystemFamilyTypesCount));
            ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[81])).Value = ((int)(Original_DimensionSystemFamilyTypesUnusedCount));
            ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[82])).Value = ((int)(Original_DimensionSystemFamilyInstanceCount));
            if ((Original_DimensionSystemFamilyTypesHealthScore.HasValue == true)) {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[83])).Value = ((object)(0));
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[84])).Value = ((double)(Original_DimensionSystemFamilyTypesHealthScore.Value));
            }
            else {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[83])).Value = ((object)(1));
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[84])).Value = global::System.DBNull.Value;
            }
            ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[85])).Value = ((int)(Original_MaterialTypesCount));
            ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[86])).Value = ((int)(Original_MaterialTypesUnusedCount));
            if ((Original_MaterialTypesHealthScore.HasValue == true)) {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[87])).Value = ((object)(0));
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[88])).Value = ((double)(Original_MaterialTypesHealthScore.Value));
            }
            else {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[87])).Value = ((object)(1));
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[88])).Value = global::System.DBNull.Value;
            }
            ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[89])).Value = ((int)(Original_LineInstanceCount));
            ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[90])).Value = ((int)(Original_LineStylesCount));
            ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[91])).Value = ((int)(Original_LineStylesUnusedCount));
            if ((Original_LineStylesHealthScore.HasValue == true)) {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[92])).Value = ((object)(0));
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[93])).Value = ((double)(Original_LineStylesHealthScore.Value));
            }
            else {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[92])).Value = ((object)(1));
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[93])).Value = global::System.DBNull.Value;
            }
            ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[94])).Value = ((int)(Original_LinePatternsCount));
            ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[95])).Value = ((int)(Original_LinePatternsUnusedCount));
            if ((Original_LinePatternsHealthScore.HasValue == true)) {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[96])).Value = ((object)(0));
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[97])).Value = ((double)(Original_LinePatternsHealthScore.Value));
            }
            else {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[96])).Value = ((object)(1));
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[97])).Value = global::System.DBNull.Value;
            }
            ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[98])).Value = ((int)(Original_RevisionsCount));
            ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[99])).Value = ((int)(Original_RevisionsUnusedCount));
            if ((Original_RevisionsHealthScore.HasValue == true)) {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[100])).Value = ((object)(0));
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[101])).Value = ((double)(Original_RevisionsHealthScore.Value));
            }
            else {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[100])).Value = ((object)(1));
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[101])).Value = global::System.DBNull.Value;
            }
            ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[102])).Value = ((int)(Original_ElementDefinitionCount));
            ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[103])).Value = ((int)(Original_ElementInstanceCount));
            ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[104])).Value = ((int)(Original_GroupTypesCount));
            ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[105])).Value = ((int)(Original_GroupInstanceCount));
            ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[106])).Value = ((int)(Original_WarningsCount));
            if ((Original_WarningsHealthScore.HasValue == true)) {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[107])).Value = ((object)(0));
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[108])).Value = ((double)(Original_WarningsHealthScore.Value));
            }
            else {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[107])).Value = ((object)(1));
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[108])).Value = global::System.DBNull.Value;
            }
            ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[109])).Value = ((int)(Original_ScheduleCount));
            ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[110])).Value = ((int)(Original_ProjectParameterCount));
            if ((Original_InvisibleProjectParameterCount.HasValue == true)) {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[111])).Value = ((object)(0));
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[112])).Value = ((int)(Original_InvisibleProjectParameterCount.Value));
            }
            else {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[111])).Value = ((object)(1));
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[112])).Value = global::System.DBNull.Value;
            }
            if ((Original_ProjectParameterHealthScore.HasValue == true)) {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[113])).Value = ((object)(0));
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[114])).Value = ((double)(Original_ProjectParameterHealthScore.Value));
            }
            else {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[113])).Value = ((object)(1));
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[114])).Value = global::System.DBNull.Value;
            }
            ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[115])).Value = ((int)(Original_UserWorksetCount));
            ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[116])).Value = ((int)(Original_ImportsCount));
            ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[117])).Value = ((int)(Original_LinksCount));
            if ((Original_SnapshotDateAndTimeUTC.HasValue == true)) {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[118])).Value = ((object)(0));
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[119])).Value = ((System.DateTime)(Original_SnapshotDateAndTimeUTC.Value));
            }
            else {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[118])).Value = ((object)(1));
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[119])).Value = global::System.DBNull.Value;
            }
            if ((Original_DimensionSegmentInstanceCount.HasValue == true)) {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[120])).Value = ((object)(0));
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[121])).Value = ((int)(Original_DimensionSegmentInstanceCount.Value));
            }
            else {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[120])).Value = ((object)(1));
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[121])).Value = global::System.DBNull.Value;
            }
            if ((Original_DimensionSegmentInstanceOverrideCount.HasValue == true)) {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[122])).Value = ((object)(0));
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[123])).Value = ((int)(Original_DimensionSegmentInstanceOverrideCount.Value));
            }
            else {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[122])).Value = ((object)(1));
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[123])).Value = global::System.DBNull.Value;
            }
            if ((Original_DimensionSegmentsInstanceHealthScore.HasValue == true)) {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[124])).Value = ((object)(0));
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[125])).Value = ((double)(Original_DimensionSegmentsInstanceHealthScore.Value));
            }
            else {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[124])).Value = ((object)(1));
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.DeleteCommand.Parameters[125])).Value = global::System.DBNull.Value;
            }
            global::System.Data.ConnectionState previousConnectionState = this.Adapter.DeleteCommand.Connection.State;
            if (((this.Adapter.DeleteCommand.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                this.Adapter.DeleteCommand.Connection.Open();
            }
            int returnValue;
            try {
                returnValue = this.Adapter.DeleteCommand.ExecuteNonQuery();
            }
            finally {
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    this.Adapter.DeleteCommand.Connection.Close();
                }
            }
            return returnValue;
        }
    }
    #endregion
}
