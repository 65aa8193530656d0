namespace TELBEZO.RET.PlotterAndExporterData {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class PlotterAndExporterDS : global::System.Data.DataSet {
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class ExportModelCompareSettingDataTable : global::System.Data.TypedTableBase<ExportModelCompareSettingRow> {

            /// <summary>
            ///Gets the CombinedFileNameCustomText2 column.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn CombinedFileNameCustomText2Column {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.combinedFileNameCustomText2Column;
                }
            }
            
            /// <summary>
            ///Gets the CombinedFileNameAppendDateTime column.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn CombinedFileNameAppendDateTimeColumn {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.combinedFileNameAppendDateTimeColumn;
                }
            }
            
            /// <summary>
            ///Represents the number of rows that are currently in the typed table.
            ///</summary>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.ComponentModel.Browsable(false)]
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public int Count {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.Rows.Count;
                }
            }
            
            /// <summary>
            ///Gets the typed row at the specified index.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public ExportModelCompareSettingRow this[int index] {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((ExportModelCompareSettingRow)(this.Rows[index]));
                }
            }
            
            /// <summary>
            ///Occurs before a row is changed in the ExportModelCompareSetting table.
            ///</summary>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event ExportModelCompareSettingRowChangeEventHandler ExportModelCompareSettingRowChanging {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                add {
                    this.rowChangingHandler += value;
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                remove {
                    this.rowChangingHandler -= value;
                }
            }

            /// <summary>
            ///Occurs after a row is changed in the ExportModelCompareSetting table.
            ///</summary>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event ExportModelCompareSettingRowChangeEventHandler ExportModelCompareSettingRowChanged {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                add {
                    this.rowChangedHandler += value;
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                remove {
                    this.rowChangedHandler -= value;
                }
            }
            
            /// <summary>
            ///Occurs before a row is deleted from the ExportModelCompareSetting table.
            ///</summary>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event ExportModelCompareSettingRowChangeEventHandler ExportModelCompareSettingRowDeleting {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                add {
                    this.rowDeletingHandler += value;
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                remove {
                    this.rowDeletingHandler -= value;
                }
            }
            
            /// <summary>
            ///Occurs after a row is deleted from the ExportModelCompareSetting table.
            ///</summary>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event ExportModelCompareSettingRowChangeEventHandler ExportModelCompareSettingRowDeleted {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                add {
                    this.rowDeletedHandler += value;
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                remove {
                    this.rowDeletedHandler -= value;
                }
            }
            
            /// <summary>
            ///Add a ExportModelCompareSettingRow to the ExportModelCompareSetting table.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void AddExportModelCompareSettingRow(ExportModelCompareSettingRow row) {
                this.Rows.Add(row);
            }
            
            /// <summary>
            ///Add a new ExportModelCompareSettingRow to the ExportModelCompareSetting table with undefined values.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public ExportModelCompareSettingRow AddExportModelCompareSettingRow(System.Guid ID, PlotAndExportConfigRow parentPlotAndExportConfigRowByFK_ExportModelCompareSetting_PlotAndExportConfig, bool IncludeInExport, string ExportToFolder, bool CreateDateStampedSubfolder, bool CreateTimeStampedSubfolder, string SnapshotFilterSettings, string CombinedFileNameSeparator, string CombinedFileNameCustomText1, string CombinedFileNameCustomText2, bool CombinedFileNameAppendDateTime) {
                ExportModelCompareSettingRow rowExportModelCompareSettingRow = ((ExportModelCompareSettingRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        ID,
                        null,
                        IncludeInExport,
                        ExportToFolder,
                        CreateDateStampedSubfolder,
                        CreateTimeStampedSubfolder,
                        SnapshotFilterSettings,
                        CombinedFileNameSeparator,
                        CombinedFileNameCustomText1,
                        CombinedFileNameCustomText2,
                        CombinedFileNameAppendDateTime};
                if ((parentPlotAndExportConfigRowByFK_ExportModelCompareSetting_PlotAndExportConfig != null)) {
                    columnValuesArray[1] = parentPlotAndExportConfigRowByFK_ExportModelCompareSetting_PlotAndExportConfig[0];
                }
                rowExportModelCompareSettingRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowExportModelCompareSettingRow);
                return rowExportModelCompareSettingRow;
            }
            
            /// <summary>
            ///Gets the ExportModelCompareSettingRow object with the specified the values of the primary key fields.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public ExportModelCompareSettingRow FindByID(System.Guid ID) {
                return ((ExportModelCompareSettingRow)(this.Rows.Find(new object[] {
                            ID})));
            }

            /// <summary>
            ///Creates and returns a copy of the current table
            ///including its data and any constraint mappings.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public override global::System.Data.DataTable Clone() {
                ExportModelCompareSettingDataTable cln = ((ExportModelCompareSettingDataTable)(base.Clone()));
                cln.InitializeColumns();
                return cln;
            }
            
            /// <summary>
            ///Creates a new instance of the DataTable class.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            protected override global::System.Data.DataTable CreateInstance() {
                return new ExportModelCompareSettingDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal void InitializeColumns() {
                this.idColumn = base.Columns["ID"];
                this.plotAndExportConfigIDColumn = base.Columns["PlotAndExportConfigID"];
                this.includeInExportColumn = base.Columns["IncludeInExport"];
                this.exportToFolderColumn = base.Columns["ExportToFolder"];
                this.createDateStampedSubfolderColumn = base.Columns["CreateDateStampedSubfolder"];
                this.createTimeStampedSubfolderColumn = base.Columns["CreateTimeStampedSubfolder"];
                this.snapshotFilterSettingsColumn = base.Columns["SnapshotFilterSettings"];
                this.combinedFileNameSeparatorColumn = base.Columns["CombinedFileNameSeparator"];
                this.combinedFileNameCustomText1Column = base.Columns["CombinedFileNameCustomText1"];
                this.combinedFileNameCustomText2Column = base.Columns["CombinedFileNameCustomText2"];
                this.combinedFileNameAppendDateTimeColumn = base.Columns["CombinedFileNameAppendDateTime"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private void InitializeSchema() {
                this.idColumn = new global::System.Data.DataColumn("ID", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.idColumn);
                this.plotAndExportConfigIDColumn = new global::System.Data.DataColumn("PlotAndExportConfigID", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.plotAndExportConfigIDColumn);
                this.includeInExportColumn = new global::System.Data.DataColumn("IncludeInExport", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.includeInExportColumn);
                this.exportToFolderColumn = new global::System.Data.DataColumn("ExportToFolder", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.exportToFolderColumn);
                this.createDateStampedSubfolderColumn = new global::System.Data.DataColumn("CreateDateStampedSubfolder", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.createDateStampedSubfolderColumn);
                this.createTimeStampedSubfolderColumn = new global::System.Data.DataColumn("CreateTimeStampedSubfolder", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.createTimeStampedSubfolderColumn);
                this.snapshotFilterSettingsColumn = new global::System.Data.DataColumn("SnapshotFilterSettings", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.snapshotFilterSettingsColumn);
                this.combinedFileNameSeparatorColumn = new global::System.Data.DataColumn("CombinedFileNameSeparator", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.combinedFileNameSeparatorColumn);
                this.combinedFileNameCustomText1Column = new global::System.Data.DataColumn("CombinedFileNameCustomText1", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.combinedFileNameCustomText1Column);
                this.combinedFileNameCustomText2Column = new global::System.Data.DataColumn("CombinedFileNameCustomText2", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.combinedFileNameCustomText2Column);
                this.combinedFileNameAppendDateTimeColumn = new global::System.Data.DataColumn("CombinedFileNameAppendDateTime", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.combinedFileNameAppendDateTimeColumn);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.idColumn}, true));
                this.idColumn.AllowDBNull = false;
                this.idColumn.Unique = true;
                this.plotAndExportConfigIDColumn.AllowDBNull = false;
                this.includeInExportColumn.AllowDBNull = false;
                this.exportToFolderColumn.AllowDBNull = false;
                this.exportToFolderColumn.MaxLength = 512;
                this.createDateStampedSubfolderColumn.AllowDBNull = false;
                this.createTimeStampedSubfolderColumn.AllowDBNull = false;
                this.snapshotFilterSettingsColumn.AllowDBNull = false;
                this.snapshotFilterSettingsColumn.MaxLength = 2147483647;
                this.combinedFileNameSeparatorColumn.AllowDBNull = false;
                this.combinedFileNameSeparatorColumn.MaxLength = 5;
                this.combinedFileNameCustomText1Column.AllowDBNull = false;
                this.combinedFileNameCustomText1Column.MaxLength = 50;
                this.combinedFileNameCustomText2Column.AllowDBNull = false;
                this.combinedFileNameCustomText2Column.MaxLength = 50;
                this.combinedFileNameAppendDateTimeColumn.AllowDBNull = false;
            }
            
            /// <summary>
            ///Creates a new ExportModelCompareSettingRow object.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public ExportModelCompareSettingRow NewExportModelCompareSettingRow() {
                return ((ExportModelCompareSettingRow)(this.NewRow()));
            }
            
            /// <summary>
            ///Creates a new ExportModelCompareSettingRow object.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new ExportModelCompareSettingRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            protected override global::System.Type GetRowType() {
                return typeof(ExportModelCompareSettingRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.rowChangedHandler != null)) {
                    this.rowChangedHandler(this, new ExportModelCompareSettingRowChangeEvent(((ExportModelCompareSettingRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.rowChangingHandler != null)) {
                    this.rowChangingHandler(this, new ExportModelCompareSettingRowChangeEvent(((ExportModelCompareSettingRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.rowDeletedHandler != null)) {
                    this.rowDeletedHandler(this, new ExportModelCompareSettingRowChangeEvent(((ExportModelCompareSettingRow)(e.Row)), e.Action));
                }
            }
        }
    }
}

#pragma warning restore 1591
