namespace TELBEZO.RET.PlotterAndExporterData {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class PlotterAndExporterDS : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class ExportIFCSettingDataTable : global::System.Data.TypedTableBase<ExportIFCSettingRow> {
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event ExportIFCSettingRowChangeEventHandler ExportIFCSettingRowDeleting {
                add {
                    this.ifcRowDeletingHandler += value;
                }
                remove {
                    this.ifcRowDeletingHandler -= value;
                }
            }
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event ExportIFCSettingRowChangeEventHandler ExportIFCSettingRowDeleted {
                add {
                    this.ifcRowDeletedHandler += value;
                }
                remove {
                    this.ifcRowDeletedHandler -= value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void AddExportIFCSettingRow(ExportIFCSettingRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public ExportIFCSettingRow AddExportIFCSettingRow(System.Guid ID, PlotAndExportConfigRow parentPlotAndExportConfigRowByFK_ExportIFCSetting_PlotAndExportConfig, bool IncludeInExport, string ExportToFolder, bool CreateDateStampedSubfolder, bool CreateTimeStampedSubfolder, int FileVersionEnumValue, bool SplitWallsAndColumnsByStory, bool ExportBaseQuantities, int IncludeSpaceBoundaries, string RevitToIFCElementMappingFile, bool DeleteIFCLogFiles, string ViewFileNameSeparator, string ViewFileNameCustomText1, string ViewFileNameCustomText2, bool ViewFileNameAppendDateTime, string CombinedFileNameSeparator, string CombinedFileNameCustomText1, string CombinedFileNameCustomText2, bool CombinedFileNameAppendDateTime) {
                ExportIFCSettingRow rowExportIFCSettingRow = ((ExportIFCSettingRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        ID,
                        null,
                        IncludeInExport,
                        ExportToFolder,
                        CreateDateStampedSubfolder,
                        CreateTimeStampedSubfolder,
                        FileVersionEnumValue,
                        SplitWallsAndColumnsByStory,
                        ExportBaseQuantities,
                        IncludeSpaceBoundaries,
                        RevitToIFCElementMappingFile,
                        DeleteIFCLogFiles,
                        ViewFileNameSeparator,
                        ViewFileNameCustomText1,
                        ViewFileNameCustomText2,
                        ViewFileNameAppendDateTime,
                        CombinedFileNameSeparator,
                        CombinedFileNameCustomText1,
                        CombinedFileNameCustomText2,
                        CombinedFileNameAppendDateTime};
                if ((parentPlotAndExportConfigRowByFK_ExportIFCSetting_PlotAndExportConfig != null)) {
                    columnValuesArray[1] = parentPlotAndExportConfigRowByFK_ExportIFCSetting_PlotAndExportConfig[0];
                }
                rowExportIFCSettingRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowExportIFCSettingRow);
                return rowExportIFCSettingRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public ExportIFCSettingRow FindByID(System.Guid ID) {
                return ((ExportIFCSettingRow)(this.Rows.Find(new object[] {
                            ID})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                ExportIFCSettingDataTable cln = ((ExportIFCSettingDataTable)(base.Clone()));
                cln.BindColumns();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new ExportIFCSettingDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal void BindColumns() {
                this.idColumn = base.Columns["ID"];
                this.plotAndExportConfigIDColumn = base.Columns["FKPlotAndExportConfigID"];
                this.includeInExportColumn = base.Columns["IncludeInExport"];
                this.exportToFolderColumn = base.Columns["ExportToFolder"];
                this.createDateStampedSubfolderColumn = base.Columns["CreateDateStampedSubfolder"];
                this.createTimeStampedSubfolderColumn = base.Columns["CreateTimeStampedSubfolder"];
                this.fileVersionEnumValueColumn = base.Columns["FileVersionEnumValue"];
                this.splitWallsAndColumnsByStoryColumn = base.Columns["SplitWallsAndColumnsByStory"];
                this.exportBaseQuantitiesColumn = base.Columns["ExportBaseQuantities"];
                this.includeSpaceBoundariesColumn = base.Columns["IncludeSpaceBoundaries"];
                this.revitToIFCElementMappingFileColumn = base.Columns["RevitToIFCElementMappingFile"];
                this.deleteIFCLogFilesColumn = base.Columns["DeleteIFCLogFiles"];
                this.viewFileNameSeparatorColumn = base.Columns["ViewFileNameSeparator"];
                this.viewFileNameCustomText1Column = base.Columns["ViewFileNameCustomText1"];
                this.viewFileNameCustomText2Column = base.Columns["ViewFileNameCustomText2"];
                this.viewFileNameAppendDateTimeColumn = base.Columns["ViewFileNameAppendDateTime"];
                this.combinedFileNameSeparatorColumn = base.Columns["CombinedFileNameSeparator"];
                this.combinedFileNameCustomText1Column = base.Columns["CombinedFileNameCustomText1"];
                this.combinedFileNameCustomText2Column = base.Columns["CombinedFileNameCustomText2"];
                this.combinedFileNameAppendDateTimeColumn = base.Columns["CombinedFileNameAppendDateTime"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            private void BuildSchema() {
                this.idColumn = new global::System.Data.DataColumn("ID", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.idColumn);
                this.plotAndExportConfigIDColumn = new global::System.Data.DataColumn("FKPlotAndExportConfigID", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.plotAndExportConfigIDColumn);
                this.includeInExportColumn = new global::System.Data.DataColumn("IncludeInExport", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.includeInExportColumn);
                this.exportToFolderColumn = new global::System.Data.DataColumn("ExportToFolder", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.exportToFolderColumn);
                this.createDateStampedSubfolderColumn = new global::System.Data.DataColumn("CreateDateStampedSubfolder", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.createDateStampedSubfolderColumn);
                this.createTimeStampedSubfolderColumn = new global::System.Data.DataColumn("CreateTimeStampedSubfolder", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.createTimeStampedSubfolderColumn);
                this.fileVersionEnumValueColumn = new global::System.Data.DataColumn("FileVersionEnumValue", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.fileVersionEnumValueColumn);
                this.splitWallsAndColumnsByStoryColumn = new global::System.Data.DataColumn("SplitWallsAndColumnsByStory", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.splitWallsAndColumnsByStoryColumn);
                this.exportBaseQuantitiesColumn = new global::System.Data.DataColumn("ExportBaseQuantities", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.exportBaseQuantitiesColumn);
                this.includeSpaceBoundariesColumn = new global::System.Data.DataColumn("IncludeSpaceBoundaries", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.includeSpaceBoundariesColumn);
                this.revitToIFCElementMappingFileColumn = new global::System.Data.DataColumn("RevitToIFCElementMappingFile", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.revitToIFCElementMappingFileColumn);
                this.deleteIFCLogFilesColumn = new global::System.Data.DataColumn("DeleteIFCLogFiles", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.deleteIFCLogFilesColumn);
                this.viewFileNameSeparatorColumn = new global::System.Data.DataColumn("ViewFileNameSeparator", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.viewFileNameSeparatorColumn);
                this.viewFileNameCustomText1Column = new global::System.Data.DataColumn("ViewFileNameCustomText1", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.viewFileNameCustomText1Column);
                this.viewFileNameCustomText2Column = new global::System.Data.DataColumn("ViewFileNameCustomText2", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.viewFileNameCustomText2Column);
                this.viewFileNameAppendDateTimeColumn = new global::System.Data.DataColumn("ViewFileNameAppendDateTime", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.viewFileNameAppendDateTimeColumn);
                this.combinedFileNameSeparatorColumn = new global::System.Data.DataColumn("CombinedFileNameSeparator", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.combinedFileNameSeparatorColumn);
                this.combinedFileNameCustomText1Column = new global::System.Data.DataColumn("CombinedFileNameCustomText1", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.combinedFileNameCustomText1Column);
                this.combinedFileNameCustomText2Column = new global::System.Data.DataColumn("CombinedFileNameCustomText2", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.combinedFileNameCustomText2Column);
                this.combinedFileNameAppendDateTimeColumn = new global::System.Data.DataColumn("CombinedFileNameAppendDateTime", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.combinedFileNameAppendDateTimeColumn);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("PK_ExportIFCSetting", new global::System.Data.DataColumn[] {
                                this.idColumn}, true));
                this.idColumn.AllowDBNull = false;
                this.idColumn.Unique = true;
                this.plotAndExportConfigIDColumn.AllowDBNull = false;
                this.includeInExportColumn.AllowDBNull = false;
                this.exportToFolderColumn.AllowDBNull = false;
                this.exportToFolderColumn.MaxLength = 512;
                this.createDateStampedSubfolderColumn.AllowDBNull = false;
                this.createTimeStampedSubfolderColumn.AllowDBNull = false;
                this.fileVersionEnumValueColumn.AllowDBNull = false;
                this.splitWallsAndColumnsByStoryColumn.AllowDBNull = false;
                this.exportBaseQuantitiesColumn.AllowDBNull = false;
                this.includeSpaceBoundariesColumn.AllowDBNull = false;
                this.revitToIFCElementMappingFileColumn.AllowDBNull = false;
                this.revitToIFCElementMappingFileColumn.MaxLength = 512;
                this.deleteIFCLogFilesColumn.AllowDBNull = false;
                this.viewFileNameSeparatorColumn.AllowDBNull = false;
                this.viewFileNameSeparatorColumn.MaxLength = 5;
                this.viewFileNameCustomText1Column.AllowDBNull = false;
                this.viewFileNameCustomText1Column.MaxLength = 50;
                this.viewFileNameCustomText2Column.AllowDBNull = false;
                this.viewFileNameCustomText2Column.MaxLength = 50;
                this.viewFileNameAppendDateTimeColumn.AllowDBNull = false;
                this.combinedFileNameSeparatorColumn.AllowDBNull = false;
                this.combinedFileNameSeparatorColumn.MaxLength = 5;
                this.combinedFileNameCustomText1Column.AllowDBNull = false;
                this.combinedFileNameCustomText1Column.MaxLength = 50;
                this.combinedFileNameCustomText2Column.AllowDBNull = false;
                this.combinedFileNameCustomText2Column.MaxLength = 50;
                this.combinedFileNameAppendDateTimeColumn.AllowDBNull = false;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public ExportIFCSettingRow NewExportIFCSettingRow() {
                return ((ExportIFCSettingRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new ExportIFCSettingRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(ExportIFCSettingRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.ifcRowChangedHandler != null)) {
                    this.ifcRowChangedHandler(this, new ExportIFCSettingRowChangeEvent(((ExportIFCSettingRow)(e.Row)), e.Action));
                }
            }
        }
    }
}
#pragma warning restore 1591
