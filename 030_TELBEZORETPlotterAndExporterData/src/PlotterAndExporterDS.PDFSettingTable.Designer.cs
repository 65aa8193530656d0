#pragma warning disable 1591

namespace TELBEZO.RET.PlotterAndExporterData {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class PlotterAndExporterDS : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class ExportPDFSettingDataTable : global::System.Data.TypedTableBase<ExportPDFSettingRow> {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                ExportPDFSettingDataTable cln = ((ExportPDFSettingDataTable)(base.Clone()));
                cln.BindColumns();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new ExportPDFSettingDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal void BindColumns() {
                this.idColumn = base.Columns[global::TELBEZO.RET.PlotterAndExporterData.Resources.Strings.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(8034)];
                this.plotAndExportConfigIdColumn = base.Columns[global::TELBEZO.RET.PlotterAndExporterData.Resources.Strings.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(8042)];
                this.includeInExportColumn = base.Columns[global::TELBEZO.RET.PlotterAndExporterData.Resources.Strings.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(8088)];
                this.exportToFolderColumn = base.Columns[global::TELBEZO.RET.PlotterAndExporterData.Resources.Strings.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(8122)];
                this.createDateStampedSubfolderColumn = base.Columns[global::TELBEZO.RET.PlotterAndExporterData.Resources.Strings.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(8154)];
                this.createTimeStampedSubfolderColumn = base.Columns[global::TELBEZO.RET.PlotterAndExporterData.Resources.Strings.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(8210)];
                this.printerNameColumn = base.Columns[global::TELBEZO.RET.PlotterAndExporterData.Resources.Strings.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(20420)];
                this.footerColumn = base.Columns[global::TELBEZO.RET.PlotterAndExporterData.Resources.Strings.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(20446)];
                this.exportToSingleFileColumn = base.Columns[global::TELBEZO.RET.PlotterAndExporterData.Resources.Strings.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(19888)];
                this.exportToSingleFileKeepsHyperlinksColumn = base.Columns[global::TELBEZO.RET.PlotterAndExporterData.Resources.Strings.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(20494)];
                this.pageSizeColumn = base.Columns[global::TELBEZO.RET.PlotterAndExporterData.Resources.Strings.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(10992)];
                this.authorColumn = base.Columns[global::TELBEZO.RET.PlotterAndExporterData.Resources.Strings.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(11038)];
                this.subjectColumn = base.Columns[global::TELBEZO.RET.PlotterAndExporterData.Resources.Strings.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(11088)];
                this.isPasswordProtectedColumn = base.Columns[global::TELBEZO.RET.PlotterAndExporterData.Resources.Strings.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(11138)];
                this.orientationColumn = base.Columns[global::TELBEZO.RET.PlotterAndExporterData.Resources.Strings.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(11194)];
                this.headerColumn = base.Columns[global::TELBEZO.RET.PlotterAndExporterData.Resources.Strings.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(11242)];
                this.keywordsColumn = base.Columns[global::TELBEZO.RET.PlotterAndExporterData.Resources.Strings.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(11294)];
                this.isWatermarkedColumn = base.Columns[global::TELBEZO.RET.PlotterAndExporterData.Resources.Strings.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(11346)];
                this.combinedFileNameSeparatorColumn = base.Columns[global::TELBEZO.RET.PlotterAndExporterData.Resources.Strings.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(8314)];
                this.combinedFileNameCustomText1Column = base.Columns[global::TELBEZO.RET.PlotterAndExporterData.Resources.Strings.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(8368)];
                this.combinedFileNameCustomText2Column = base.Columns[global::TELBEZO.RET.PlotterAndExporterData.Resources.Strings.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(8426)];
                this.combinedFileNameAppendDateTimeColumn = base.Columns[global::TELBEZO.RET.PlotterAndExporterData.Resources.Strings.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(8484)];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            private void CreateColumns() {
                this.idColumn = new global::System.Data.DataColumn(global::TELBEZO.RET.PlotterAndExporterData.Resources.Strings.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(8034), typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.idColumn);
                this.plotAndExportConfigIdColumn = new global::System.Data.DataColumn(global::TELBEZO.RET.PlotterAndExporterData.Resources.Strings.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(8042), typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.plotAndExportConfigIdColumn);
                this.includeInExportColumn = new global::System.Data.DataColumn(global::TELBEZO.RET.PlotterAndExporterData.Resources.Strings.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(8088), typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.includeInExportColumn);
                this.exportToFolderColumn = new global::System.Data.DataColumn(global::TELBEZO.RET.PlotterAndExporterData.Resources.Strings.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(8122), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.exportToFolderColumn);
                this.createDateStampedSubfolderColumn = new global::System.Data.DataColumn(global::TELBEZO.RET.PlotterAndExporterData.Resources.Strings.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(8154), typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.createDateStampedSubfolderColumn);
                this.createTimeStampedSubfolderColumn = new global::System.Data.DataColumn(global::TELBEZO.RET.PlotterAndExporterData.Resources.Strings.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(8210), typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.createTimeStampedSubfolderColumn);
                this.printerNameColumn = new global::System.Data.DataColumn(global::TELBEZO.RET.PlotterAndExporterData.Resources.Strings.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(20420), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.printerNameColumn);
                this.footerColumn = new global::System.Data.DataColumn(global::TELBEZO.RET.PlotterAndExporterData.Resources.Strings.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(20446), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.footerColumn);
                this.exportToSingleFileColumn = new global::System.Data.DataColumn(global::TELBEZO.RET.PlotterAndExporterData.Resources.Strings.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(19888), typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.exportToSingleFileColumn);
                this.exportToSingleFileKeepsHyperlinksColumn = new global::System.Data.DataColumn(global::TELBEZO.RET.PlotterAndExporterData.Resources.Strings.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(20494), typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.exportToSingleFileKeepsHyperlinksColumn);
                this.pageSizeColumn = new global::System.Data.DataColumn(global::TELBEZO.RET.PlotterAndExporterData.Resources.Strings.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(10992), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.pageSizeColumn);
                this.authorColumn = new global::System.Data.DataColumn(global::TELBEZO.RET.PlotterAndExporterData.Resources.Strings.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(11038), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.authorColumn);
                this.subjectColumn = new global::System.Data.DataColumn(global::TELBEZO.RET.PlotterAndExporterData.Resources.Strings.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(11088), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.subjectColumn);
                this.isPasswordProtectedColumn = new global::System.Data.DataColumn(global::TELBEZO.RET.PlotterAndExporterData.Resources.Strings.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(11138), typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.isPasswordProtectedColumn);
                this.orientationColumn = new global::System.Data.DataColumn(global::TELBEZO.RET.PlotterAndExporterData.Resources.Strings.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(11194), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.orientationColumn);
                this.headerColumn = new global::System.Data.DataColumn(global::TELBEZO.RET.PlotterAndExporterData.Resources.Strings.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(11242), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.headerColumn);
                this.keywordsColumn = new global::System.Data.DataColumn(global::TELBEZO.RET.PlotterAndExporterData.Resources.Strings.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(11294), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.keywordsColumn);
                this.isWatermarkedColumn = new global::System.Data.DataColumn(global::TELBEZO.RET.PlotterAndExporterData.Resources.Strings.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(11346), typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.isWatermarkedColumn);
                this.combinedFileNameSeparatorColumn = new global::System.Data.DataColumn(global::TELBEZO.RET.PlotterAndExporterData.Resources.Strings.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(8314), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.combinedFileNameSeparatorColumn);
                this.combinedFileNameCustomText1Column = new global::System.Data.DataColumn(global::TELBEZO.RET.PlotterAndExporterData.Resources.Strings.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(8368), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.combinedFileNameCustomText1Column);
                this.combinedFileNameCustomText2Column = new global::System.Data.DataColumn(global::TELBEZO.RET.PlotterAndExporterData.Resources.Strings.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(8426), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.combinedFileNameCustomText2Column);
                this.combinedFileNameAppendDateTimeColumn = new global::System.Data.DataColumn(global::TELBEZO.RET.PlotterAndExporterData.Resources.Strings.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(8484), typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.combinedFileNameAppendDateTimeColumn);
                this.Constraints.Add(new global::System.Data.UniqueConstraint(global::TELBEZO.RET.PlotterAndExporterData.Resources.Strings.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(8548), new global::System.Data.DataColumn[] {
                                this.idColumn}, true));
                this.idColumn.AllowDBNull = false;
                this.idColumn.Unique = true;
                this.plotAndExportConfigIdColumn.AllowDBNull = false;
                this.includeInExportColumn.AllowDBNull = false;
                this.exportToFolderColumn.AllowDBNull = false;
                this.exportToFolderColumn.MaxLength = 512;
                this.createDateStampedSubfolderColumn.AllowDBNull = false;
                this.createTimeStampedSubfolderColumn.AllowDBNull = false;
                this.printerNameColumn.AllowDBNull = false;
                this.printerNameColumn.MaxLength = 255;
                this.footerColumn.AllowDBNull = false;
                this.footerColumn.MaxLength = 255;
                this.exportToSingleFileColumn.AllowDBNull = false;
                this.exportToSingleFileKeepsHyperlinksColumn.AllowDBNull = false;
                this.pageSizeColumn.AllowDBNull = false;
                this.pageSizeColumn.MaxLength = 5;
                this.authorColumn.AllowDBNull = false;
                this.authorColumn.MaxLength = 50;
                this.subjectColumn.AllowDBNull = false;
                this.subjectColumn.MaxLength = 50;
                this.isPasswordProtectedColumn.AllowDBNull = false;
                this.orientationColumn.AllowDBNull = false;
                this.orientationColumn.MaxLength = 5;
                this.headerColumn.AllowDBNull = false;
                this.headerColumn.MaxLength = 50;
                this.keywordsColumn.AllowDBNull = false;
                this.keywordsColumn.MaxLength = 50;
                this.isWatermarkedColumn.AllowDBNull = false;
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
            public ExportPDFSettingRow NewExportPDFSettingRow() {
                return ((ExportPDFSettingRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new ExportPDFSettingRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(ExportPDFSettingRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.exportPDFSettingRowChangedDelegate != null)) {
                    this.exportPDFSettingRowChangedDelegate(this, new ExportPDFSettingRowChangeEvent(((ExportPDFSettingRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.exportPDFSettingRowChangingDelegate != null)) {
                    this.exportPDFSettingRowChangingDelegate(this, new ExportPDFSettingRowChangeEvent(((ExportPDFSettingRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.exportPDFSettingRowDeletedDelegate != null)) {
                    this.exportPDFSettingRowDeletedDelegate(this, new ExportPDFSettingRowChangeEvent(((ExportPDFSettingRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.exportPDFSettingRowDeletingDelegate != null)) {
                    this.exportPDFSettingRowDeletingDelegate(this, new ExportPDFSettingRowChangeEvent(((ExportPDFSettingRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void RemoveExportPDFSettingRow(ExportPDFSettingRow row) {
                this.Rows.Remove(row);
            }
        }
    }
}

#pragma warning restore 1591
