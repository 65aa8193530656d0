#pragma warning disable 1591

namespace TELBEZO.Revit.DashboardReportingData.DashboardReportingDSTableAdapters {
    
    
    public partial class ProjectFileSnapshotTableAdapter : global::System.ComponentModel.Component {

        /// <summary>
        ///Insert a row into the data source.
        ///</summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Insert, true)]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Insert(System.Guid ID, System.Guid ProjectFileID, int CompanyID, string SnapshotName, System.DateTime SnapshotDateAndTime, System.DateTime SnapshotDateOnly, string SnapshotTimeOnly, string RecordedByUserName, string FullFileName, string CentralOrSingleUserProjectFilePath, string CentralOrSingleUserProjectShortFileName, long FileSizeInBytes, double FileSizeInMegabytes, System.DateTime LastSaveTime, double LastSavedWithRevitVersion, double RecordedWithRevitVersion, int RecordedInRevitLanguageID, string RecordedInRevitLanguageName, string LastSavedWithRevitBuild, string RecordedWithRevitBuild, string SnapshotSettings, System.Nullable<int> SchemaVersionDuringSnapshot, System.Nullable<int> SnapshotDurationInSeconds, System.Nullable<int> ProcessingSeconds, string LengthDisplayUnitType, string ProjectAddress, string ProjectStatus, string ActiveViewName, string StartingViewName, int StandardViewsCount, int SheetsCount, int StandardViewsOnSheetsCount, int StandardViewsNotOnSheetsCount, System.Nullable<double> StandardViewsHealthScore, int ViewTemplatesCount, int ViewTemplatesUnusedCount, System.Nullable<double> ViewTemplatesHealthScore, int ViewFiltersCount, int ViewFiltersUnusedCount, System.Nullable<double> ViewFiltersHealthScore, int ComponentFamiliesLoadedCount, int ComponentFamiliesUnusedCount, int ComponentFamilyTypesCount, int ComponentFamilyTypesUnusedCount, int ComponentFamilyInstanceCount, System.Nullable<double> ComponentFamilyHealthScore, System.Nullable<double> ComponentFamilyTypesHealthScore, int ModelSystemFamilyTypesCount, int ModelSystemFamilyTypesUnusedCount, int ModelSystemFamilyInstanceCount, System.Nullable<double> ModelSystemFamilyHealthScore, int ViewportSystemFamilyTypesCount, int ViewportSystemFamilyTypesUnusedCount, System.Nullable<double> ViewportSystemFamilyTypesHealthScore, int ColorFillLegendSystemFamilyTypesCount, int ColorFillLegendSystemFamilyTypesUnusedCount, System.Nullable<double> ColorFillLegendSystemFamilyTypesHealthScore, int ColorFillSchemeSystemFamilyTypesCount, int ColorFillSchemeSystemFamilyTypesUnusedCount, System.Nullable<double> ColorFillSchemeSystemFamilyTypesHealthScore, int TextSystemFamilyTypesCount, int TextSystemFamilyTypesUnusedCount, int TextSystemFamilyInstanceCount, System.Nullable<double> TextSystemFamilyTypesHealthScore, int DimensionSystemFamilyTypesCount, int DimensionSystemFamilyTypesUnusedCount, int DimensionSystemFamilyInstanceCount, System.Nullable<double> DimensionSystemFamilyTypesHealthScore, int MaterialTypesCount, int MaterialTypesUnusedCount, System.Nullable<double> MaterialTypesHealthScore, int LineInstanceCount, int LineStylesCount, int LineStylesUnusedCount, System.Nullable<double> LineStylesHealthScore, int LinePatternsCount, int LinePatternsUnusedCount, System.Nullable<double> LinePatternsHealthScore, int RevisionsCount, int RevisionsUnusedCount, System.Nullable<double> RevisionsHealthScore, int ElementDefinitionCount, int ElementInstanceCount, int GroupTypesCount, int GroupInstanceCount, int WarningsCount, System.Nullable<double> WarningsHealthScore, int ScheduleCount, int ProjectParameterCount, System.Nullable<int> InvisibleProjectParameterCount, System.Nullable<double> ProjectParameterHealthScore, int UserWorksetCount, int ImportsCount, int LinksCount, System.Nullable<System.DateTime> SnapshotDateAndTimeUTC, System.Nullable<int> DimensionSegmentInstanceCount, System.Nullable<int> DimensionSegmentInstanceOverrideCount, System.Nullable<double> DimensionSegmentsInstanceHealthScore) {
            this.Adapter.InsertCommand.Parameters[0].Value = ((System.Guid)(ID));
            this.Adapter.InsertCommand.Parameters[1].Value = ((System.Guid)(ProjectFileID));
            this.Adapter.InsertCommand.Parameters[2].Value = ((int)(CompanyID));
            if ((SnapshotName == null)) {
                throw new global::System.ArgumentNullException("SnapshotName");
            }
            else {
                this.Adapter.InsertCommand.Parameters[3].Value = ((string)(SnapshotName));
            }
            this.Adapter.InsertCommand.Parameters[4].Value = ((System.DateTime)(SnapshotDateAndTime));
            this.Adapter.InsertCommand.Parameters[5].Value = ((System.DateTime)(SnapshotDateOnly));
            if ((SnapshotTimeOnly == null)) {
                throw new global::System.ArgumentNullException("SnapshotTimeOnly");
            }
            else {
                this.Adapter.InsertCommand.Parameters[6].Value = ((string)(SnapshotTimeOnly));
            }
            if ((RecordedByUserName == null)) {
                throw new global::System.ArgumentNullException("RecordedByUserName");
            }
            else {
                this.Adapter.InsertCommand.Parameters[7].Value = ((string)(RecordedByUserName));
            }
            if ((FullFileName == null)) {
                throw new global::System.ArgumentNullException("FullFileName");
            }
            else {
                this.Adapter.InsertCommand.Parameters[8].Value = ((string)(FullFileName));
            }
            if ((CentralOrSingleUserProjectFilePath == null)) {
                throw new global::System.ArgumentNullException("CentralOrSingleUserProjectFilePath");
            }
            else {
                this.Adapter.InsertCommand.Parameters[9].Value = ((string)(CentralOrSingleUserProjectFilePath));
            }
            if ((CentralOrSingleUserProjectShortFileName == null)) {
                throw new global::System.ArgumentNullException("CentralOrSingleUserProjectShortFileName");
            }
            else {
                this.Adapter.InsertCommand.Parameters[10].Value = ((string)(CentralOrSingleUserProjectShortFileName));
            }
            this.Adapter.InsertCommand.Parameters[11].Value = ((long)(FileSizeInBytes));
            this.Adapter.InsertCommand.Parameters[12].Value = ((double)(FileSizeInMegabytes));
            this.Adapter.InsertCommand.Parameters[13].Value = ((System.DateTime)(LastSaveTime));
            this.Adapter.InsertCommand.Parameters[14].Value = ((double)(LastSavedWithRevitVersion));
            this.Adapter.InsertCommand.Parameters[15].Value = ((double)(RecordedWithRevitVersion));
            this.Adapter.InsertCommand.Parameters[16].Value = ((int)(RecordedInRevitLanguageID));
            if ((RecordedInRevitLanguageName == null)) {
                throw new global::System.ArgumentNullException("RecordedInRevitLanguageName");
            }
            else {
                this.Adapter.InsertCommand.Parameters[17].Value = ((string)(RecordedInRevitLanguageName));
            }
            if ((LastSavedWithRevitBuild == null)) {
                throw new global::System.ArgumentNullException("LastSavedWithRevitBuild");
            }
            else {
                this.Adapter.InsertCommand.Parameters[18].Value = ((string)(LastSavedWithRevitBuild));
            }
            if ((RecordedWithRevitBuild == null)) {
                throw new global::System.ArgumentNullException("RecordedWithRevitBuild");
            }
            else {
                this.Adapter.InsertCommand.Parameters[19].Value = ((string)(RecordedWithRevitBuild));
            }
            if ((SnapshotSettings == null)) {
                this.Adapter.InsertCommand.Parameters[20].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[20].Value = ((string)(SnapshotSettings));
            }
            if ((SchemaVersionDuringSnapshot.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[21].Value = ((int)(SchemaVersionDuringSnapshot.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[21].Value = global::System.DBNull.Value;
            }
            if ((SnapshotDurationInSeconds.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[22].Value = ((int)(SnapshotDurationInSeconds.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[22].Value = global::System.DBNull.Value;
            }
            if ((ProcessingSeconds.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[23].Value = ((int)(ProcessingSeconds.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[23].Value = global::System.DBNull.Value;
            }
            if ((LengthDisplayUnitType == null)) {
                throw new global::System.ArgumentNullException("LengthDisplayUnitType");
            }
            else {
                this.Adapter.InsertCommand.Parameters[24].Value = ((string)(LengthDisplayUnitType));
            }
            if ((ProjectAddress == null)) {
                this.Adapter.InsertCommand.Parameters[25].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[25].Value = ((string)(ProjectAddress));
            }
            if ((ProjectStatus == null)) {
                this.Adapter.InsertCommand.Parameters[26].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[26].Value = ((string)(ProjectStatus));
            }
            if ((ActiveViewName == null)) {
                this.Adapter.InsertCommand.Parameters[27].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[27].Value = ((string)(ActiveViewName));
            }
            if ((StartingViewName == null)) {
                this.Adapter.InsertCommand.Parameters[28].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[28].Value = ((string)(StartingViewName));
            }
            this.Adapter.InsertCommand.Parameters[29].Value = ((int)(StandardViewsCount));
            this.Adapter.InsertCommand.Parameters[30].Value = ((int)(SheetsCount));
            this.Adapter.InsertCommand.Parameters[31].Value = ((int)(StandardViewsOnSheetsCount));
            this.Adapter.InsertCommand.Parameters[32].Value = ((int)(StandardViewsNotOnSheetsCount));
            if ((StandardViewsHealthScore.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[33].Value = ((double)(StandardViewsHealthScore.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[33].Value = global::System.DBNull.Value;
            }
            this.Adapter.InsertCommand.Parameters[34].Value = ((int)(ViewTemplatesCount));
            this.Adapter.InsertCommand.Parameters[35].Value = ((int)(ViewTemplatesUnusedCount));
            if ((ViewTemplatesHealthScore.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[36].Value = ((double)(ViewTemplatesHealthScore.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[36].Value = global::System.DBNull.Value;
            }
            this.Adapter.InsertCommand.Parameters[37].Value = ((int)(ViewFiltersCount));
            this.Adapter.InsertCommand.Parameters[38].Value = ((int)(ViewFiltersUnusedCount));
            if ((ViewFiltersHealthScore.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[39].Value = ((double)(ViewFiltersHealthScore.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[39].Value = global::System.DBNull.Value;
            }
            this.Adapter.InsertCommand.Parameters[40].Value = ((int)(ComponentFamiliesLoadedCount));
            this.Adapter.InsertCommand.Parameters[41].Value = ((int)(ComponentFamiliesUnusedCount));
            this.Adapter.InsertCommand.Parameters[42].Value = ((int)(ComponentFamilyTypesCount));
            this.Adapter.InsertCommand.Parameters[43].Value = ((int)(ComponentFamilyTypesUnusedCount));
            this.Adapter.InsertCommand.Parameters[44].Value = ((int)(ComponentFamilyInstanceCount));
            if ((ComponentFamilyHealthScore.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[45].Value = ((double)(ComponentFamilyHealthScore.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[45].Value = global::System.DBNull.Value;
            }
            if ((ComponentFamilyTypesHealthScore.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[46].Value = ((double)(ComponentFamilyTypesHealthScore.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[46].Value = global::System.DBNull.Value;
            }
            this.Adapter.InsertCommand.Parameters[47].Value = ((int)(ModelSystemFamilyTypesCount));
            this.Adapter.InsertCommand.Parameters[48].Value = ((int)(ModelSystemFamilyTypesUnusedCount));
            this.Adapter.InsertCommand.Parameters[49].Value = ((int)(ModelSystemFamilyInstanceCount));
            if ((ModelSystemFamilyHealthScore.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[50].Value = ((double)(ModelSystemFamilyHealthScore.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[50].Value = global::System.DBNull.Value;
            }
            this.Adapter.InsertCommand.Parameters[51].Value = ((int)(ViewportSystemFamilyTypesCount));
            this.Adapter.InsertCommand.Parameters[52].Value = ((int)(ViewportSystemFamilyTypesUnusedCount));
            if ((ViewportSystemFamilyTypesHealthScore.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[53].Value = ((double)(ViewportSystemFamilyTypesHealthScore.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[53].Value = global::System.DBNull.Value;
            }
            this.Adapter.InsertCommand.Parameters[54].Value = ((int)(ColorFillLegendSystemFamilyTypesCount));
            this.Adapter.InsertCommand.Parameters[55].Value = ((int)(ColorFillLegendSystemFamilyTypesUnusedCount));
            if ((ColorFillLegendSystemFamilyTypesHealthScore.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[56].Value = ((double)(ColorFillLegendSystemFamilyTypesHealthScore.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[56].Value = global::System.DBNull.Value;
            }
            this.Adapter.InsertCommand.Parameters[57].Value = ((int)(ColorFillSchemeSystemFamilyTypesCount));
            this.Adapter.InsertCommand.Parameters[58].Value = ((int)(ColorFillSchemeSystemFamilyTypesUnusedCount));
            if ((ColorFillSchemeSystemFamilyTypesHealthScore.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[59].Value = ((double)(ColorFillSchemeSystemFamilyTypesHealthScore.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[59].Value = global::System.DBNull.Value;
            }
            this.Adapter.InsertCommand.Parameters[60].Value = ((int)(TextSystemFamilyTypesCount));
            this.Adapter.InsertCommand.Parameters[61].Value = ((int)(TextSystemFamilyTypesUnusedCount));
            this.Adapter.InsertCommand.Parameters[62].Value = ((int)(TextSystemFamilyInstanceCount));
            if ((TextSystemFamilyTypesHealthScore.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[63].Value = ((double)(TextSystemFamilyTypesHealthScore.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[63].Value = global::System.DBNull.Value;
            }
            this.Adapter.InsertCommand.Parameters[64].Value = ((int)(DimensionSystemFamilyTypesCount));
            this.Adapter.InsertCommand.Parameters[65].Value = ((int)(DimensionSystemFamilyTypesUnusedCount));
            this.Adapter.InsertCommand.Parameters[66].Value = ((int)(DimensionSystemFamilyInstanceCount));
            if ((DimensionSystemFamilyTypesHealthScore.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[67].Value = ((double)(DimensionSystemFamilyTypesHealthScore.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[67].Value = global::System.DBNull.Value;
            }
            this.Adapter.InsertCommand.Parameters[68].Value = ((int)(MaterialTypesCount));
            this.Adapter.InsertCommand.Parameters[69].Value = ((int)(MaterialTypesUnusedCount));
            if ((MaterialTypesHealthScore.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[70].Value = ((double)(MaterialTypesHealthScore.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[70].Value = global::System.DBNull.Value;
            }
            this.Adapter.InsertCommand.Parameters[71].Value = ((int)(LineInstanceCount));
            this.Adapter.InsertCommand.Parameters[72].Value = ((int)(LineStylesCount));
            this.Adapter.InsertCommand.Parameters[73].Value = ((int)(LineStylesUnusedCount));
            if ((LineStylesHealthScore.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[74].Value = ((double)(LineStylesHealthScore.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[74].Value = global::System.DBNull.Value;
            }
            this.Adapter.InsertCommand.Parameters[75].Value = ((int)(LinePatternsCount));
            this.Adapter.InsertCommand.Parameters[76].Value = ((int)(LinePatternsUnusedCount));
            if ((LinePatternsHealthScore.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[77].Value = ((double)(LinePatternsHealthScore.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[77].Value = global::System.DBNull.Value;
            }
            this.Adapter.InsertCommand.Parameters[78].Value = ((int)(RevisionsCount));
            this.Adapter.InsertCommand.Parameters[79].Value = ((int)(RevisionsUnusedCount));
            if ((RevisionsHealthScore.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[80].Value = ((double)(RevisionsHealthScore.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[80].Value = global::System.DBNull.Value;
            }
            this.Adapter.InsertCommand.Parameters[81].Value = ((int)(ElementDefinitionCount));
            this.Adapter.InsertCommand.Parameters[82].Value = ((int)(ElementInstanceCount));
            this.Adapter.InsertCommand.Parameters[83].Value = ((int)(GroupTypesCount));
            this.Adapter.InsertCommand.Parameters[84].Value = ((int)(GroupInstanceCount));
            this.Adapter.InsertCommand.Parameters[85].Value = ((int)(WarningsCount));
            if ((WarningsHealthScore.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[86].Value = ((double)(WarningsHealthScore.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[86].Value = global::System.DBNull.Value;
            }
            this.Adapter.InsertCommand.Parameters[87].Value = ((int)(ScheduleCount));
            this.Adapter.InsertCommand.Parameters[88].Value = ((int)(ProjectParameterCount));
            if ((InvisibleProjectParameterCount.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[89].Value = ((int)(InvisibleProjectParameterCount.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[89].Value = global::System.DBNull.Value;
            }
            if ((ProjectParameterHealthScore.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[90].Value = ((double)(ProjectParameterHealthScore.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[90].Value = global::System.DBNull.Value;
            }
            this.Adapter.InsertCommand.Parameters[91].Value = ((int)(UserWorksetCount));
            this.Adapter.InsertCommand.Parameters[92].Value = ((int)(ImportsCount));
            this.Adapter.InsertCommand.Parameters[93].Value = ((int)(LinksCount));
            if ((SnapshotDateAndTimeUTC.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[94].Value = ((System.DateTime)(SnapshotDateAndTimeUTC.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[94].Value = global::System.DBNull.Value;
            }
            if ((DimensionSegmentInstanceCount.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[95].Value = ((int)(DimensionSegmentInstanceCount.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[95].Value = global::System.DBNull.Value;
            }
            if ((DimensionSegmentInstanceOverrideCount.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[96].Value = ((int)(DimensionSegmentInstanceOverrideCount.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[96].Value = global::System.DBNull.Value;
            }
            if ((DimensionSegmentsInstanceHealthScore.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[97].Value = ((double)(DimensionSegmentsInstanceHealthScore.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[97].Value = global::System.DBNull.Value;
            }
            global::System.Data.ConnectionState previousConnectionState = this.Adapter.InsertCommand.Connection.State;
            if ((this.Adapter.InsertCommand.Connection.State.HasFlag( global::System.Data.ConnectionState.Open) == false)) {
                this.Adapter.InsertCommand.Connection.Open();
            }
            try {
                return (int)(this.Adapter.InsertCommand.ExecuteNonQuery());
            }
            finally {
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    this.Adapter.InsertCommand.Connection.Close();
                }
            }
        }
    }
}

#pragma warning restore 1591
