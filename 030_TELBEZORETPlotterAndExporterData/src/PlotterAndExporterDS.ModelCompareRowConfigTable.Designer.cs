namespace TELBEZO.RET.PlotterAndExporterData {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class PlotterAndExporterDS : global::System.Data.DataSet {
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class ExportModelCompareSettingRow : global::System.Data.DataRow {

            public void RebuildExportModelCompareCombinedFileNameParameters(global::System.Collections.Generic.List<FileNamingParameter> source, bool acceptDataSetChangesWhenDone) {
                foreach (ExportModelCompareCombinedFileNameParameterRow existingRow in this.GetExportModelCompareCombinedFileNameParameterRows()) {
                    existingRow.Delete();
                }
                PlotterAndExporterDS dataSet = (PlotterAndExporterDS)base.Table.DataSet;
                if (acceptDataSetChangesWhenDone) {
                    dataSet.AcceptChanges();
                }
                if (source != null) {
                    foreach (FileNamingParameter parameter in source) {
                        dataSet.ExportModelCompareCombinedFileNameParameter.AddExportModelCompareCombinedFileNameParameterRow(this, parameter.Name, parameter.IsProjectInformationParameter, parameter.IsCustomText1, parameter.IsCustomText2, parameter.SortOrder);
                    }
                }
                if (acceptDataSetChangesWhenDone) {
                    dataSet.AcceptChanges();
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal ExportModelCompareSettingRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.exportModelCompareSettingTable = ((ExportModelCompareSettingDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public System.Guid ID {
                get {
                    return ((global::System.Guid)(this[this.exportModelCompareSettingTable.IDColumn]));
                }
                set {
                    this[this.exportModelCompareSettingTable.IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public System.Guid PlotAndExportConfigID {
                get {
                    return ((global::System.Guid)(this[this.exportModelCompareSettingTable.PlotAndExportConfigIDColumn]));
                }
                set {
                    this[this.exportModelCompareSettingTable.PlotAndExportConfigIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IncludeInExport {
                get {
                    return ((bool)(this[this.exportModelCompareSettingTable.IncludeInExportColumn]));
                }
                set {
                    this[this.exportModelCompareSettingTable.IncludeInExportColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string ExportToFolder {
                get {
                    return ((string)(this[this.exportModelCompareSettingTable.ExportToFolderColumn]));
                }
                set {
                    this[this.exportModelCompareSettingTable.ExportToFolderColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool CreateDateStampedSubfolder {
                get {
                    return ((bool)(this[this.exportModelCompareSettingTable.CreateDateStampedSubfolderColumn]));
                }
                set {
                    this[this.exportModelCompareSettingTable.CreateDateStampedSubfolderColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool CreateTimeStampedSubfolder {
                get {
                    return ((bool)(this[this.exportModelCompareSettingTable.CreateTimeStampedSubfolderColumn]));
                }
                set {
                    this[this.exportModelCompareSettingTable.CreateTimeStampedSubfolderColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string SnapshotFilterSettings {
                get {
                    return ((string)(this[this.exportModelCompareSettingTable.SnapshotFilterSettingsColumn]));
                }
                set {
                    this[this.exportModelCompareSettingTable.SnapshotFilterSettingsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string CombinedFileNameSeparator {
                get {
                    return ((string)(this[this.exportModelCompareSettingTable.CombinedFileNameSeparatorColumn]));
                }
                set {
                    this[this.exportModelCompareSettingTable.CombinedFileNameSeparatorColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string CombinedFileNameCustomText1 {
                get {
                    return ((string)(this[this.exportModelCompareSettingTable.CombinedFileNameCustomText1Column]));
                }
                set {
                    this[this.exportModelCompareSettingTable.CombinedFileNameCustomText1Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string CombinedFileNameCustomText2 {
                get {
                    return ((string)(this[this.exportModelCompareSettingTable.CombinedFileNameCustomText2Column]));
                }
                set {
                    this[this.exportModelCompareSettingTable.CombinedFileNameCustomText2Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool CombinedFileNameAppendDateTime {
                get {
                    return ((bool)(this[this.exportModelCompareSettingTable.CombinedFileNameAppendDateTimeColumn]));
                }
                set {
                    this[this.exportModelCompareSettingTable.CombinedFileNameAppendDateTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public PlotAndExportConfigRow PlotAndExportConfigRow {
                get {
                    return ((PlotAndExportConfigRow)(this.GetParentRow(this.Table.ParentRelations["FK_ExportModelCompareSetting_PlotAndExportConfig"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["FK_ExportModelCompareSetting_PlotAndExportConfig"]);
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public ExportModelCompareCombinedFileNameParameterRow[] GetExportModelCompareCombinedFileNameParameterRows() {
                if ((this.Table.ChildRelations["FK_ExportModelCompareCombinedFileNameParameter_ExportModelCompareSetting"] == null)) {
                    return new ExportModelCompareCombinedFileNameParameterRow[0];
                }
                else {
                    return ((ExportModelCompareCombinedFileNameParameterRow[])(base.GetChildRows(this.Table.ChildRelations["FK_ExportModelCompareCombinedFileNameParameter_ExportModelCompareSetting"])));
                }
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class PlotAndExportConfigDataTable : global::System.Data.TypedTableBase<PlotAndExportConfigRow> {
            
            private global::System.Data.DataColumn idColumn;

            private global::System.Data.DataColumn dateFormatColumnField;

            private global::System.Data.DataColumn flagColumn;

            private PlotAndExportConfigRowChangeEventHandler plotAndExportConfigRowChangingHandler;

            private PlotAndExportConfigRowChangeEventHandler plotAndExportConfigRowChangedHandler;

            private PlotAndExportConfigRowChangeEventHandler plotAndExportConfigRowDeletingHandler;

            private PlotAndExportConfigRowChangeEventHandler plotAndExportConfigRowDeletedHandler;
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public PlotAndExportConfigDataTable() {
                this.TableName = "PlotAndExportConfig";
                this.BeginInit();
                this.BuildColumns();
                this.EndInit();
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal PlotAndExportConfigDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                if ((table.Namespace != table.DataSet.Namespace)) {
                    this.Namespace = table.Namespace;
                }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected PlotAndExportConfigDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.BindColumns();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn IDColumn {
                get {
                    return this.idColumn;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn DateFormatColumn {
                get {
                    return this.dateFormatColumnField;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn ReplaceInvalidFileCharsWithColumn {
                get {
                    return this.flagColumn;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public PlotAndExportConfigRow this[int index] {
                get {
                    return ((PlotAndExportConfigRow)(this.Rows[index]));
                }
            }
            
            [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event PlotAndExportConfigRowChangeEventHandler PlotAndExportConfigRowChanging {
                add {
                    this.plotAndExportConfigRowChangingHandler += value;
                }
                remove {
                    this.plotAndExportConfigRowChangingHandler -= value;
                }
            }
            
            [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event PlotAndExportConfigRowChangeEventHandler PlotAndExportConfigRowChanged {
                add {
                    this.plotAndExportConfigRowChangedHandler += value;
                }
                remove {
                    this.plotAndExportConfigRowChangedHandler -= value;
                }
            }
            
            [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event PlotAndExportConfigRowChangeEventHandler PlotAndExportConfigRowDeleting {
                add {
                    this.plotAndExportConfigRowDeletingHandler += value;
                }
                remove {
                    this.plotAndExportConfigRowDeletingHandler -= value;
                }
            }
            
            [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event PlotAndExportConfigRowChangeEventHandler PlotAndExportConfigRowDeleted {
                add {
                    this.plotAndExportConfigRowDeletedHandler += value;
                }
                remove {
                    this.plotAndExportConfigRowDeletedHandler -= value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void AddPlotAndExportConfigRow(PlotAndExportConfigRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public PlotAndExportConfigRow AddPlotAndExportConfigRow(System.Guid ID, string DateFormat, string ReplaceInvalidFileCharsWith) {
                PlotAndExportConfigRow rowPlotAndExportConfigRow = ((PlotAndExportConfigRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        ID,
                        DateFormat,
                        ReplaceInvalidFileCharsWith};
                rowPlotAndExportConfigRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowPlotAndExportConfigRow);
                return rowPlotAndExportConfigRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public PlotAndExportConfigRow FindByID(System.Guid ID) {
                return ((PlotAndExportConfigRow)(this.Rows.Find(new object[] {
                            ID})));
            }
        }
    }
}

#pragma warning restore 1591
