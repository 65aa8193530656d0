namespace TELBEZO.Revit.DashboardReportingData {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DashboardReportingDS : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class ProjectFileSnapshotDataTable : global::System.Data.TypedTableBase<ProjectFileSnapshotRow> {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal void InitColumns() {
                this.idField = base.Columns[global::StringResources.StringLookup.GetString(3868)];
                this.projectFileIdField = base.Columns[global::StringResources.StringLookup.GetString(108076)];
                this.companyIdField = base.Columns[global::StringResources.StringLookup.GetString(4398)];
                this.snapshotNameField = base.Columns[global::StringResources.StringLookup.GetString(108106)];
                this.snapshotDateAndTimeField = base.Columns[global::StringResources.StringLookup.GetString(108134)];
                this.snapshotDateOnlyField = base.Columns[global::StringResources.StringLookup.GetString(108176)];
                this.snapshotTimeOnlyField = base.Columns[global::StringResources.StringLookup.GetString(108212)];
                this.recordedByUserNameField = base.Columns[global::StringResources.StringLookup.GetString(108248)];
                this.fullFileNameField = base.Columns[global::StringResources.StringLookup.GetString(108288)];
                this.centralOrSingleUserProjectFilePathField = base.Columns[global::StringResources.StringLookup.GetString(108316)];
                this.centralOrSingleUserProjectShortFileNameField = base.Columns[global::StringResources.StringLookup.GetString(108388)];
                this.fileSizeInBytesField = base.Columns[global::StringResources.StringLookup.GetString(108470)];
                this.fileSizeInMegabytesField = base.Columns[global::StringResources.StringLookup.GetString(108504)];
                this.lastSaveTimeField = base.Columns[global::StringResources.StringLookup.GetString(108546)];
                this.lastSavedWithRevitVersionField = base.Columns[global::StringResources.StringLookup.GetString(108574)];
                this.recordedWithRevitVersionField = base.Columns[global::StringResources.StringLookup.GetString(108628)];
                this.recordedInRevitLanguageIdField = base.Columns[global::StringResources.StringLookup.GetString(108680)];
                this.recordedInRevitLanguageNameField = base.Columns[global::StringResources.StringLookup.GetString(108734)];
                this.lastSavedWithRevitBuildField = base.Columns[global::StringResources.StringLookup.GetString(108792)];
                this.recordedWithRevitBuildField = base.Columns[global::StringResources.StringLookup.GetString(108842)];
                this.snapshotSettingsField = base.Columns[global::StringResources.StringLookup.GetString(108890)];
                this.schemaVersionDuringSnapshotField = base.Columns[global::StringResources.StringLookup.GetString(108926)];
                this.snapshotDurationInSecondsField = base.Columns[global::StringResources.StringLookup.GetString(108984)];
                this.spareColumn24 = base.Columns[global::StringResources.StringLookup.GetString(109038)];
                this.spareColumn25 = base.Columns[global::StringResources.StringLookup.GetString(109076)];
                this.spareColumn26 = base.Columns[global::StringResources.StringLookup.GetString(109122)];
                this.spareColumn27 = base.Columns[global::StringResources.StringLookup.GetString(4094)];
                this.spareColumn28 = base.Columns[global::StringResources.StringLookup.GetString(109154)];
                this.spareColumn29 = base.Columns[global::StringResources.StringLookup.GetString(109186)];
                this.spareColumn30 = base.Columns[global::StringResources.StringLookup.GetString(109222)];
                this.spareColumn31 = base.Columns[global::StringResources.StringLookup.GetString(109262)];
                this.spareColumn32 = base.Columns[global::StringResources.StringLookup.GetString(109288)];
                this.spareColumn33 = base.Columns[global::StringResources.StringLookup.GetString(109344)];
                this.spareColumn34 = base.Columns[global::StringResources.StringLookup.GetString(109406)];
                this.spareColumn35 = base.Columns[global::StringResources.StringLookup.GetString(109458)];
                this.spareColumn36 = base.Columns[global::StringResources.StringLookup.GetString(109498)];
                this.spareColumn37 = base.Columns[global::StringResources.StringLookup.GetString(109550)];
                this.spareColumn38 = base.Columns[global::StringResources.StringLookup.GetString(109602)];
                this.spareColumn39 = base.Columns[global::StringResources.StringLookup.GetString(109638)];
                this.spareColumn40 = base.Columns[global::StringResources.StringLookup.GetString(109686)];
                this.spareColumn41 = base.Columns[global::StringResources.StringLookup.GetString(109734)];
                this.spareColumn42 = base.Columns[global::StringResources.StringLookup.GetString(109794)];
                this.spareColumn43 = base.Columns[global::StringResources.StringLookup.GetString(109854)];
                this.spareColumn44 = base.Columns[global::StringResources.StringLookup.GetString(109908)];
                this.spareColumn45 = base.Columns[global::StringResources.StringLookup.GetString(109974)];
                this.spareColumn46 = base.Columns[global::StringResources.StringLookup.GetString(110034)];
                this.spareColumn47 = base.Columns[global::StringResources.StringLookup.GetString(110090)];
                this.spareColumn48 = base.Columns[global::StringResources.StringLookup.GetString(110156)];
                this.spareColumn49 = base.Columns[global::StringResources.StringLookup.GetString(110214)];
                this.spareColumn50 = base.Columns[global::StringResources.StringLookup.GetString(110284)];
                this.spareColumn51 = base.Columns[global::StringResources.StringLookup.GetString(110348)];
                this.spareColumn52 = base.Columns[global::StringResources.StringLookup.GetString(110408)];
                this.spareColumn53 = base.Columns[global::StringResources.StringLookup.GetString(110472)];
                this.spareColumn54 = base.Columns[global::StringResources.StringLookup.GetString(110548)];
                this.spareColumn55 = base.Columns[global::StringResources.StringLookup.GetString(110624)];
                this.spareColumn56 = base.Columns[global::StringResources.StringLookup.GetString(110702)];
                this.spareColumn57 = base.Columns[global::StringResources.StringLookup.GetString(110792)];
                this.spareColumn58 = base.Columns[global::StringResources.StringLookup.GetString(110882)];
                this.spareColumn59 = base.Columns[global::StringResources.StringLookup.GetString(110960)];
                this.spareColumn60 = base.Columns[global::StringResources.StringLookup.GetString(111050)];
                this.spareColumn61 = base.Columns[global::StringResources.StringLookup.GetString(111140)];
                this.spareColumn62 = base.Columns[global::StringResources.StringLookup.GetString(111196)];
                this.spareColumn63 = base.Columns[global::StringResources.StringLookup.GetString(111264)];
                this.spareColumn64 = base.Columns[global::StringResources.StringLookup.GetString(111326)];
                this.spareColumn65 = base.Columns[global::StringResources.StringLookup.GetString(111394)];
                this.spareColumn66 = base.Columns[global::StringResources.StringLookup.GetString(111460)];
                this.spareColumn67 = base.Columns[global::StringResources.StringLookup.GetString(111538)];
                this.spareColumn68 = base.Columns[global::StringResources.StringLookup.GetString(111610)];
                this.spareColumn69 = base.Columns[global::StringResources.StringLookup.GetString(111688)];
                this.spareColumn70 = base.Columns[global::StringResources.StringLookup.GetString(111728)];
                this.spareColumn71 = base.Columns[global::StringResources.StringLookup.GetString(111780)];
                this.spareColumn72 = base.Columns[global::StringResources.StringLookup.GetString(111832)];
                this.spareColumn73 = base.Columns[global::StringResources.StringLookup.GetString(111870)];
                this.spareColumn74 = base.Columns[global::StringResources.StringLookup.GetString(111904)];
                this.spareColumn75 = base.Columns[global::StringResources.StringLookup.GetString(111950)];
                this.spareColumn76 = base.Columns[global::StringResources.StringLookup.GetString(111996)];
                this.spareColumn77 = base.Columns[global::StringResources.StringLookup.GetString(112034)];
                this.spareColumn78 = base.Columns[global::StringResources.StringLookup.GetString(112084)];
                this.spareColumn79 = base.Columns[global::StringResources.StringLookup.GetString(112134)];
                this.spareColumn80 = base.Columns[global::StringResources.StringLookup.GetString(112166)];
                this.spareColumn81 = base.Columns[global::StringResources.StringLookup.GetString(112210)];
                this.spareColumn82 = base.Columns[global::StringResources.StringLookup.GetString(112254)];
                this.spareColumn83 = base.Columns[global::StringResources.StringLookup.GetString(112302)];
                this.spareColumn84 = base.Columns[global::StringResources.StringLookup.GetString(112346)];
                this.groupInstanceCountColumn = base.Columns[global::StringResources.StringLookup.GetString(112380)];
                this.spareColumn86 = base.Columns[global::StringResources.StringLookup.GetString(112420)];
                this.spareColumn87 = base.Columns[global::StringResources.StringLookup.GetString(112450)];
                this.scheduleCountColumn = base.Columns[global::StringResources.StringLookup.GetString(112492)];
                this.projectParameterCountColumn = base.Columns[global::StringResources.StringLookup.GetString(112522)];
                this.invisibleProjectParameterCountColumn = base.Columns[global::StringResources.StringLookup.GetString(112568)];
                this.projectParameterHealthScoreColumn = base.Columns[global::StringResources.StringLookup.GetString(112632)];
                this.spareColumn92 = base.Columns[global::StringResources.StringLookup.GetString(112690)];
                this.importsCountColumn = base.Columns[global::StringResources.StringLookup.GetString(112726)];
                this.linksCountColumn = base.Columns[global::StringResources.StringLookup.GetString(112754)];
                this.snapshotDateAndTimeUTCColumn = base.Columns[global::StringResources.StringLookup.GetString(112778)];
                this.dimensionSegmentInstanceCountColumn = base.Columns[global::StringResources.StringLookup.GetString(112826)];
                this.dimensionSegmentInstanceOverrideCountColumn = base.Columns[global::StringResources.StringLookup.GetString(112888)];
                this.dimensionSegmentsInstanceHealthScoreColumn = base.Columns[global::StringResources.StringLookup.GetString(112966)];
            }
        }
    }
}
