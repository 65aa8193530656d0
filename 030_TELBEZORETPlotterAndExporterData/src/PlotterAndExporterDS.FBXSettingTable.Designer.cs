namespace TELBEZO.RET.PlotterAndExporterData {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class PlotterAndExporterDS : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class ExportFBXSettingDataTable : global::System.Data.TypedTableBase<ExportFBXSettingRow> {
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event ExportFBXSettingRowChangeEventHandler ExportFBXSettingRowChanging {
                add { this.rowChangingHandler += value; }
                remove { this.rowChangingHandler -= value; }
            }

            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event ExportFBXSettingRowChangeEventHandler ExportFBXSettingRowChanged {
                add { this.rowChangedHandler += value; }
                remove { this.rowChangedHandler -= value; }
            }

            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event ExportFBXSettingRowChangeEventHandler ExportFBXSettingRowDeleting {
                add { this.rowDeletingHandler += value; }
                remove { this.rowDeletingHandler -= value; }
            }

            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event ExportFBXSettingRowChangeEventHandler ExportFBXSettingRowDeleted {
                add { this.rowDeletedHandler += value; }
                remove { this.rowDeletedHandler -= value; }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void AddExportFBXSettingRow(ExportFBXSettingRow row) {
                this.Rows.Add(row);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public ExportFBXSettingRow AddExportFBXSettingRow(System.Guid ID, PlotterAndExporterDS.PlotAndExportConfigRow parentPlotAndExportConfigRowByFK_PlotAndExportConfig_ExportFBXSetting, bool IncludeInExport, string ExportToFolder, bool CreateDateStampedSubfolder, bool CreateTimeStampedSubfolder, bool ExportToSingleFile, bool UseLevelsOfDetail, bool WithoutBoundaryEdges, string ViewFileNameSeparator, string ViewFileNameCustomText1, string ViewFileNameCustomText2, bool ViewFileNameAppendDateTime, string CombinedFileNameSeparator, string CombinedFileNameCustomText1, string CombinedFileNameCustomText2, bool CombinedFileNameAppendDateTime) {
                ExportFBXSettingRow rowExportFBXSettingRow = ((ExportFBXSettingRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        ID,
                        null,
                        IncludeInExport,
                        ExportToFolder,
                        CreateDateStampedSubfolder,
                        CreateTimeStampedSubfolder,
                        ExportToSingleFile,
                        UseLevelsOfDetail,
                        WithoutBoundaryEdges,
                        ViewFileNameSeparator,
                        ViewFileNameCustomText1,
                        ViewFileNameCustomText2,
                        ViewFileNameAppendDateTime,
                        CombinedFileNameSeparator,
                        CombinedFileNameCustomText1,
                        CombinedFileNameCustomText2,
                        CombinedFileNameAppendDateTime};
                if ((parentPlotAndExportConfigRowByFK_PlotAndExportConfig_ExportFBXSetting != null)) {
                    columnValuesArray[1] = parentPlotAndExportConfigRowByFK_PlotAndExportConfig_ExportFBXSetting[0];
                }
                rowExportFBXSettingRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowExportFBXSettingRow);
                return rowExportFBXSettingRow;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public ExportFBXSettingRow FindByID(System.Guid ID) {
                return ((ExportFBXSettingRow)(this.Rows.Find(new object[] {
                            ID})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                ExportFBXSettingDataTable cln = ((ExportFBXSettingDataTable)(base.Clone()));
                cln.InitColumns();
                return cln;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new ExportFBXSettingDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal void InitColumns() {
                this.idColumn = base.Columns[Resources.Strings.GetString(8034)];
                this.plotAndExportConfigIdColumn = base.Columns[Resources.Strings.GetString(8042)];
                this.includeInExportColumn = base.Columns[Resources.Strings.GetString(8088)];
                this.exportToFolderColumn = base.Columns[Resources.Strings.GetString(8122)];
                this.createDateStampedSubfolderColumn = base.Columns[Resources.Strings.GetString(8154)];
                this.createTimeStampedSubfolderColumn = base.Columns[Resources.Strings.GetString(8210)];
                this.exportToSingleFileColumn = base.Columns[Resources.Strings.GetString(19888)];
                this.useLevelsOfDetailColumn = base.Columns[Resources.Strings.GetString(21992)];
                this.withoutBoundaryEdgesColumn = base.Columns[Resources.Strings.GetString(22030)];
                this.viewFileNameSeparatorColumn = base.Columns[Resources.Strings.GetString(10992)];

                this.viewFileNameCustomText1Column = base.Columns[Resources.Strings.GetString(11038)];
                
                this.viewFileNameCustomText2Column = base.Columns[Resources.Strings.GetString(11088)];
                
                this.viewFileNameAppendDateTimeColumn = base.Columns[Resources.Strings.GetString(11138)];
                
                this.combinedFileNameSeparatorColumn = base.Columns[Resources.Strings.GetString(8314)];
                
                this.combinedFileNameCustomText1Column = base.Columns[Resources.Strings.GetString(8368)];
                
                this.combinedFileNameCustomText2Column = base.Columns[Resources.Strings.GetString(8426)];
                
                this.combinedFileNameAppendDateTimeColumn = base.Columns[Resources.Strings.GetString(8484)];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            private void CreateColumns() {
                this.idColumn = new global::System.Data.DataColumn(Resources.Strings.GetString(8034), typeof(System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.idColumn);
                this.plotAndExportConfigIdColumn = new global::System.Data.DataColumn(Resources.Strings.GetString(8042), typeof(System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.plotAndExportConfigIdColumn);
                this.includeInExportColumn = new global::System.Data.DataColumn(Resources.Strings.GetString(8088), typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.includeInExportColumn);
                this.exportToFolderColumn = new global::System.Data.DataColumn(Resources.Strings.GetString(8122), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.exportToFolderColumn);
                this.createDateStampedSubfolderColumn = new global::System.Data.DataColumn(Resources.Strings.GetString(8154), typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.createDateStampedSubfolderColumn);
                this.createTimeStampedSubfolderColumn = new global::System.Data.DataColumn(Resources.Strings.GetString(8210), typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.createTimeStampedSubfolderColumn);
                this.exportToSingleFileColumn = new global::System.Data.DataColumn(Resources.Strings.GetString(19888), typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.exportToSingleFileColumn);
                this.useLevelsOfDetailColumn = new global::System.Data.DataColumn(Resources.Strings.GetString(21992), typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.useLevelsOfDetailColumn);
                this.withoutBoundaryEdgesColumn = new global::System.Data.DataColumn(Resources.Strings.GetString(22030), typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.withoutBoundaryEdgesColumn);
                this.viewFileNameSeparatorColumn = new global::System.Data.DataColumn(Resources.Strings.GetString(10992), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.viewFileNameSeparatorColumn);
                this.viewFileNameCustomText1Column = new global::System.Data.DataColumn(Resources.Strings.GetString(11038), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.viewFileNameCustomText1Column);
                this.viewFileNameCustomText2Column = new global::System.Data.DataColumn(Resources.Strings.GetString(11088), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.viewFileNameCustomText2Column);
                this.viewFileNameAppendDateTimeColumn = new global::System.Data.DataColumn(Resources.Strings.GetString(11138), typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.viewFileNameAppendDateTimeColumn);
                this.combinedFileNameSeparatorColumn = new global::System.Data.DataColumn(Resources.Strings.GetString(8314), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.combinedFileNameSeparatorColumn);
                this.combinedFileNameCustomText1Column = new global::System.Data.DataColumn(Resources.Strings.GetString(8368), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.combinedFileNameCustomText1Column);
                this.combinedFileNameCustomText2Column = new global::System.Data.DataColumn(Resources.Strings.GetString(8426), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.combinedFileNameCustomText2Column);
                this.combinedFileNameAppendDateTimeColumn = new global::System.Data.DataColumn(Resources.Strings.GetString(8484), typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.combinedFileNameAppendDateTimeColumn);
                this.Constraints.Add(new global::System.Data.UniqueConstraint(Resources.Strings.GetString(8548), new global::System.Data.DataColumn[] {
                                this.idColumn}, true));
                this.idColumn.AllowDBNull = false;
                this.idColumn.Unique = true;
                this.plotAndExportConfigIdColumn.AllowDBNull = false;
                this.includeInExportColumn.AllowDBNull = false;
                this.exportToFolderColumn.AllowDBNull = false;
                this.exportToFolderColumn.MaxLength = 512;
                this.createDateStampedSubfolderColumn.AllowDBNull = false;
                this.createTimeStampedSubfolderColumn.AllowDBNull = false;
                this.exportToSingleFileColumn.AllowDBNull = false;
                this.useLevelsOfDetailColumn.AllowDBNull = false;
                this.withoutBoundaryEdgesColumn.AllowDBNull = false;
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
            public ExportFBXSettingRow NewExportFBXSettingRow() {
                return ((ExportFBXSettingRow)(this.NewRow()));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new ExportFBXSettingRow(builder);
            }
        }
    }
}

#pragma warning restore 1591
