using System;
using System.Data;

namespace TELBEZO.RET.PlotterAndExporterData {
    // Written: the tables BuildSchema adds and no piece holds (file name parameters per format, views per format,
    // schema data), with the rows no piece holds; only the members called. Columns keep their names in the file.
    public partial class PlotterAndExporterDS {
        // The relation of the collection whose other table is a T: the row accessors that name their relation by a hidden
        // string find it this way when the stand-in text names none.
        internal static DataRelation RelationWith<T>(DataRelationCollection relations) where T : DataTable {
            foreach (DataRelation relation in relations) {
                if (relation.ParentTable is T || relation.ChildTable is T) return relation;
            }
            return null;
        }
        public abstract class WrittenDataTable<TRow> : TypedTableBase<TRow> where TRow : DataRow {
            protected WrittenDataTable(string tableName, string[] columnNames, Type[] columnTypes) {
                this.TableName = tableName;
                for (int i = 0; i < columnNames.Length; i++) {
                    this.Columns.Add(new DataColumn(columnNames[i], columnTypes[i], null, MappingType.Element));
                }
            }
            public int Count { get { return this.Rows.Count; } }
            protected override Type GetRowType() { return typeof(TRow); }
            public TRow this[int index] { get { return ((TRow)(this.Rows[index])); } }
            // The names the data set's InitVars calls; columns are read by name, so nothing is kept to bind.
            internal void InitVars() { }
            internal void BindColumns() { }
            internal void InitColumns() { }
            internal void InitializeColumns() { }
            // The first column holds the parent setting's ID (DBNull without a parent); the values fill the rest in order.
            protected TRow AddWrittenRow(object parentID, params object[] values) {
                TRow row = ((TRow)(this.NewRow()));
                object[] items = new object[values.Length + 1];
                items[0] = parentID ?? DBNull.Value;
                values.CopyTo(items, 1);
                row.ItemArray = items;
                this.Rows.Add(row);
                return row;
            }
            public void RemoveRow(TRow row) { this.Rows.Remove(row); }
        }

        public abstract class WrittenViewDataTable<TRow> : WrittenDataTable<TRow> where TRow : DataRow {
            protected WrittenViewDataTable(string tableName, string parentIDName)
                : base(tableName, new string[] { parentIDName, "Name", "SheetNumber", "ViewType", "SortOrder", "IncludeInExport", "IsNameWildcard", "IsNameViewSheetSet", "WildcardViewType", "WildcardViewDiscipline", "IsWildcardCaseSensitive", "WildcardDescription", "WildcardFilterByRevisionSequences", "WildcardRevisionCustomSequences", "WildcardRevisionHighestIssued", "WildcardRevisionHighestDefined", "WildcardParameterFilterSettings" },
                       new Type[] { typeof(Guid), typeof(string), typeof(string), typeof(int), typeof(int), typeof(bool), typeof(bool), typeof(bool), typeof(int), typeof(int), typeof(bool), typeof(string), typeof(bool), typeof(string), typeof(bool), typeof(bool), typeof(string) }) { }
            public DataColumn NameColumn { get { return this.Columns["Name"]; } }
            public DataColumn SheetNumberColumn { get { return this.Columns["SheetNumber"]; } }
            public DataColumn ViewTypeColumn { get { return this.Columns["ViewType"]; } }
            public DataColumn SortOrderColumn { get { return this.Columns["SortOrder"]; } }
            public DataColumn IncludeInExportColumn { get { return this.Columns["IncludeInExport"]; } }
            public DataColumn IsNameWildcardColumn { get { return this.Columns["IsNameWildcard"]; } }
            public DataColumn IsNameViewSheetSetColumn { get { return this.Columns["IsNameViewSheetSet"]; } }
            public DataColumn WildcardViewTypeColumn { get { return this.Columns["WildcardViewType"]; } }
            public DataColumn WildcardViewDisciplineColumn { get { return this.Columns["WildcardViewDiscipline"]; } }
            public DataColumn IsWildcardCaseSensitiveColumn { get { return this.Columns["IsWildcardCaseSensitive"]; } }
            public DataColumn WildcardDescriptionColumn { get { return this.Columns["WildcardDescription"]; } }
            public DataColumn WildcardFilterByRevisionSequencesColumn { get { return this.Columns["WildcardFilterByRevisionSequences"]; } }
            public DataColumn WildcardRevisionCustomSequencesColumn { get { return this.Columns["WildcardRevisionCustomSequences"]; } }
            public DataColumn WildcardRevisionHighestIssuedColumn { get { return this.Columns["WildcardRevisionHighestIssued"]; } }
            public DataColumn WildcardRevisionHighestDefinedColumn { get { return this.Columns["WildcardRevisionHighestDefined"]; } }
            public DataColumn WildcardParameterFilterSettingsColumn { get { return this.Columns["WildcardParameterFilterSettings"]; } }
        }

        public abstract class WrittenFileNameParameterDataTable<TRow> : WrittenDataTable<TRow> where TRow : DataRow {
            protected WrittenFileNameParameterDataTable(string tableName, string parentIDName)
                : base(tableName, new string[] { parentIDName, "ParameterName", "IsProjectInformationParameter", "IsCustomText1", "IsCustomText2", "SortOrder" },
                       new Type[] { typeof(Guid), typeof(string), typeof(bool), typeof(bool), typeof(bool), typeof(int) }) { }
        }

        public abstract class WrittenFileNameParameterRow : DataRow {
            protected internal WrittenFileNameParameterRow(DataRowBuilder rb) : base(rb) { }
            public string ParameterName { get { return ((string)(this["ParameterName"])); } set { this["ParameterName"] = value; } }
            public bool IsProjectInformationParameter { get { return ((bool)(this["IsProjectInformationParameter"])); } set { this["IsProjectInformationParameter"] = value; } }
            public bool IsCustomText1 { get { return ((bool)(this["IsCustomText1"])); } set { this["IsCustomText1"] = value; } }
            public bool IsCustomText2 { get { return ((bool)(this["IsCustomText2"])); } set { this["IsCustomText2"] = value; } }
            public int SortOrder { get { return ((int)(this["SortOrder"])); } set { this["SortOrder"] = value; } }
        }

        public abstract class WrittenViewRow : DataRow {
            protected internal WrittenViewRow(DataRowBuilder rb) : base(rb) { }
            public string Name { get { return ((string)(this["Name"])); } set { this["Name"] = value; } }
            public string SheetNumber { get { return ((string)(this["SheetNumber"])); } set { this["SheetNumber"] = value; } }
            public int ViewType { get { return ((int)(this["ViewType"])); } set { this["ViewType"] = value; } }
            // A view row of view type 6 stands for a sheet (as the IFC and DWG view rows read it).
            public bool IsSheet() { return ViewType == 6; }
            public int SortOrder { get { return ((int)(this["SortOrder"])); } set { this["SortOrder"] = value; } }
            public bool IncludeInExport { get { return ((bool)(this["IncludeInExport"])); } set { this["IncludeInExport"] = value; } }
            public bool IsNameWildcard { get { return ((bool)(this["IsNameWildcard"])); } set { this["IsNameWildcard"] = value; } }
            public bool IsNameViewSheetSet { get { return ((bool)(this["IsNameViewSheetSet"])); } set { this["IsNameViewSheetSet"] = value; } }
            public int WildcardViewType { get { return ((int)(this["WildcardViewType"])); } set { this["WildcardViewType"] = value; } }
            public bool IsWildcardViewTypeNull() { return this.IsNull("WildcardViewType"); }
            public void SetWildcardViewTypeNull() { this["WildcardViewType"] = Convert.DBNull; }
            public int WildcardViewDiscipline { get { return ((int)(this["WildcardViewDiscipline"])); } set { this["WildcardViewDiscipline"] = value; } }
            public bool IsWildcardViewDisciplineNull() { return this.IsNull("WildcardViewDiscipline"); }
            public void SetWildcardViewDisciplineNull() { this["WildcardViewDiscipline"] = Convert.DBNull; }
            public bool IsWildcardCaseSensitive { get { return ((bool)(this["IsWildcardCaseSensitive"])); } set { this["IsWildcardCaseSensitive"] = value; } }
            public string WildcardDescription { get { return ((string)(this["WildcardDescription"])); } set { this["WildcardDescription"] = value; } }
            public bool WildcardFilterByRevisionSequences { get { return ((bool)(this["WildcardFilterByRevisionSequences"])); } set { this["WildcardFilterByRevisionSequences"] = value; } }
            public string WildcardRevisionCustomSequences { get { return ((string)(this["WildcardRevisionCustomSequences"])); } set { this["WildcardRevisionCustomSequences"] = value; } }
            public bool WildcardRevisionHighestIssued { get { return ((bool)(this["WildcardRevisionHighestIssued"])); } set { this["WildcardRevisionHighestIssued"] = value; } }
            public bool WildcardRevisionHighestDefined { get { return ((bool)(this["WildcardRevisionHighestDefined"])); } set { this["WildcardRevisionHighestDefined"] = value; } }
            public string WildcardParameterFilterSettings { get { return ((string)(this["WildcardParameterFilterSettings"])); } set { this["WildcardParameterFilterSettings"] = value; } }
        }

        public partial class ExportDGNSheetFileNameParameterDataTable : WrittenFileNameParameterDataTable<ExportDGNSheetFileNameParameterRow> {
            public ExportDGNSheetFileNameParameterDataTable() : base("ExportDGNSheetFileNameParameter", "ExportDGNSettingID") { }
            internal ExportDGNSheetFileNameParameterDataTable(DataTable table) : this() { this.TableName = table.TableName; }
            public DataColumn ExportDGNSettingIDColumn { get { return this.Columns["ExportDGNSettingID"]; } }
            public ExportDGNSheetFileNameParameterRow AddExportDGNSheetFileNameParameterRow(ExportDGNSettingRow parentExportDGNSettingRow, string parameterName, bool isProjectInformationParameter, bool isCustomText1, bool isCustomText2, int sortOrder) {
                return this.AddWrittenRow(parentExportDGNSettingRow == null ? null : (object)parentExportDGNSettingRow.ID, parameterName, isProjectInformationParameter, isCustomText1, isCustomText2, sortOrder);
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ExportDGNSheetFileNameParameterRow(builder); }
        }

        public partial class ExportDGNSheetFileNameParameterRow : WrittenFileNameParameterRow {
            internal ExportDGNSheetFileNameParameterRow(DataRowBuilder rb) : base(rb) { }
        }

        public partial class ExportDGNViewFileNameParameterDataTable : WrittenFileNameParameterDataTable<ExportDGNViewFileNameParameterRow> {
            public ExportDGNViewFileNameParameterDataTable() : base("ExportDGNViewFileNameParameter", "ExportDGNSettingID") { }
            internal ExportDGNViewFileNameParameterDataTable(DataTable table) : this() { this.TableName = table.TableName; }
            public DataColumn ExportDGNSettingIDColumn { get { return this.Columns["ExportDGNSettingID"]; } }
            public ExportDGNViewFileNameParameterRow AddExportDGNViewFileNameParameterRow(ExportDGNSettingRow parentExportDGNSettingRow, string parameterName, bool isProjectInformationParameter, bool isCustomText1, bool isCustomText2, int sortOrder) {
                return this.AddWrittenRow(parentExportDGNSettingRow == null ? null : (object)parentExportDGNSettingRow.ID, parameterName, isProjectInformationParameter, isCustomText1, isCustomText2, sortOrder);
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ExportDGNViewFileNameParameterRow(builder); }
        }

        public partial class ExportDGNViewFileNameParameterRow : WrittenFileNameParameterRow {
            internal ExportDGNViewFileNameParameterRow(DataRowBuilder rb) : base(rb) { }
        }

        public partial class ExportDWFDWFxCombinedFileNameParameterDataTable : WrittenFileNameParameterDataTable<ExportDWFDWFxCombinedFileNameParameterRow> {
            public ExportDWFDWFxCombinedFileNameParameterDataTable() : base("ExportDWFDWFxCombinedFileNameParameter", "ExportDWFDWFxSettingID") { }
            internal ExportDWFDWFxCombinedFileNameParameterDataTable(DataTable table) : this() { this.TableName = table.TableName; }
            public DataColumn ExportDWFDWFxSettingIDColumn { get { return this.Columns["ExportDWFDWFxSettingID"]; } }
            public ExportDWFDWFxCombinedFileNameParameterRow AddExportDWFDWFxCombinedFileNameParameterRow(ExportDWFDWFxSettingRow parentExportDWFDWFxSettingRow, string parameterName, bool isProjectInformationParameter, bool isCustomText1, bool isCustomText2, int sortOrder) {
                return this.AddWrittenRow(parentExportDWFDWFxSettingRow == null ? null : (object)parentExportDWFDWFxSettingRow.ID, parameterName, isProjectInformationParameter, isCustomText1, isCustomText2, sortOrder);
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ExportDWFDWFxCombinedFileNameParameterRow(builder); }
        }

        public partial class ExportDWFDWFxCombinedFileNameParameterRow : WrittenFileNameParameterRow {
            internal ExportDWFDWFxCombinedFileNameParameterRow(DataRowBuilder rb) : base(rb) { }
        }

        public partial class ExportDWFDWFxSheetFileNameParameterDataTable : WrittenFileNameParameterDataTable<ExportDWFDWFxSheetFileNameParameterRow> {
            public ExportDWFDWFxSheetFileNameParameterDataTable() : base("ExportDWFDWFxSheetFileNameParameter", "ExportDWFDWFxSettingID") { }
            internal ExportDWFDWFxSheetFileNameParameterDataTable(DataTable table) : this() { this.TableName = table.TableName; }
            public DataColumn ExportDWFDWFxSettingIDColumn { get { return this.Columns["ExportDWFDWFxSettingID"]; } }
            public ExportDWFDWFxSheetFileNameParameterRow AddExportDWFDWFxSheetFileNameParameterRow(ExportDWFDWFxSettingRow parentExportDWFDWFxSettingRow, string parameterName, bool isProjectInformationParameter, bool isCustomText1, bool isCustomText2, int sortOrder) {
                return this.AddWrittenRow(parentExportDWFDWFxSettingRow == null ? null : (object)parentExportDWFDWFxSettingRow.ID, parameterName, isProjectInformationParameter, isCustomText1, isCustomText2, sortOrder);
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ExportDWFDWFxSheetFileNameParameterRow(builder); }
        }

        public partial class ExportDWFDWFxSheetFileNameParameterRow : WrittenFileNameParameterRow {
            internal ExportDWFDWFxSheetFileNameParameterRow(DataRowBuilder rb) : base(rb) { }
        }

        public partial class ExportDWFDWFxViewFileNameParameterDataTable : WrittenFileNameParameterDataTable<ExportDWFDWFxViewFileNameParameterRow> {
            public ExportDWFDWFxViewFileNameParameterDataTable() : base("ExportDWFDWFxViewFileNameParameter", "ExportDWFDWFxSettingID") { }
            internal ExportDWFDWFxViewFileNameParameterDataTable(DataTable table) : this() { this.TableName = table.TableName; }
            public DataColumn ExportDWFDWFxSettingIDColumn { get { return this.Columns["ExportDWFDWFxSettingID"]; } }
            public ExportDWFDWFxViewFileNameParameterRow AddExportDWFDWFxViewFileNameParameterRow(ExportDWFDWFxSettingRow parentExportDWFDWFxSettingRow, string parameterName, bool isProjectInformationParameter, bool isCustomText1, bool isCustomText2, int sortOrder) {
                return this.AddWrittenRow(parentExportDWFDWFxSettingRow == null ? null : (object)parentExportDWFDWFxSettingRow.ID, parameterName, isProjectInformationParameter, isCustomText1, isCustomText2, sortOrder);
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ExportDWFDWFxViewFileNameParameterRow(builder); }
        }

        public partial class ExportDWFDWFxViewFileNameParameterRow : WrittenFileNameParameterRow {
            internal ExportDWFDWFxViewFileNameParameterRow(DataRowBuilder rb) : base(rb) { }
        }

        public partial class ExportIFCCombinedFileNameParameterDataTable : WrittenFileNameParameterDataTable<ExportIFCCombinedFileNameParameterRow> {
            public ExportIFCCombinedFileNameParameterDataTable() : base("ExportIFCCombinedFileNameParameter", "ExportIFCSettingID") { }
            internal ExportIFCCombinedFileNameParameterDataTable(DataTable table) : this() { this.TableName = table.TableName; }
            public DataColumn ExportIFCSettingIDColumn { get { return this.Columns["ExportIFCSettingID"]; } }
            public ExportIFCCombinedFileNameParameterRow AddExportIFCCombinedFileNameParameterRow(ExportIFCSettingRow parentExportIFCSettingRow, string parameterName, bool isProjectInformationParameter, bool isCustomText1, bool isCustomText2, int sortOrder) {
                return this.AddWrittenRow(parentExportIFCSettingRow == null ? null : (object)parentExportIFCSettingRow.ID, parameterName, isProjectInformationParameter, isCustomText1, isCustomText2, sortOrder);
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ExportIFCCombinedFileNameParameterRow(builder); }
        }

        public partial class ExportIFCCombinedFileNameParameterRow : WrittenFileNameParameterRow {
            internal ExportIFCCombinedFileNameParameterRow(DataRowBuilder rb) : base(rb) { }
        }

        public partial class ExportIFCViewFileNameParameterDataTable : WrittenFileNameParameterDataTable<ExportIFCViewFileNameParameterRow> {
            public ExportIFCViewFileNameParameterDataTable() : base("ExportIFCViewFileNameParameter", "ExportIFCSettingID") { }
            internal ExportIFCViewFileNameParameterDataTable(DataTable table) : this() { this.TableName = table.TableName; }
            public DataColumn ExportIFCSettingIDColumn { get { return this.Columns["ExportIFCSettingID"]; } }
            public ExportIFCViewFileNameParameterRow AddExportIFCViewFileNameParameterRow(ExportIFCSettingRow parentExportIFCSettingRow, string parameterName, bool isProjectInformationParameter, bool isCustomText1, bool isCustomText2, int sortOrder) {
                return this.AddWrittenRow(parentExportIFCSettingRow == null ? null : (object)parentExportIFCSettingRow.ID, parameterName, isProjectInformationParameter, isCustomText1, isCustomText2, sortOrder);
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ExportIFCViewFileNameParameterRow(builder); }
        }

        public partial class ExportIFCViewFileNameParameterRow : WrittenFileNameParameterRow {
            internal ExportIFCViewFileNameParameterRow(DataRowBuilder rb) : base(rb) { }
        }

        public partial class ExportModelCompareCombinedFileNameParameterDataTable : WrittenFileNameParameterDataTable<ExportModelCompareCombinedFileNameParameterRow> {
            public ExportModelCompareCombinedFileNameParameterDataTable() : base("ExportModelCompareCombinedFileNameParameter", "ExportModelCompareSettingID") { }
            internal ExportModelCompareCombinedFileNameParameterDataTable(DataTable table) : this() { this.TableName = table.TableName; }
            public DataColumn ExportModelCompareSettingIDColumn { get { return this.Columns["ExportModelCompareSettingID"]; } }
            public ExportModelCompareCombinedFileNameParameterRow AddExportModelCompareCombinedFileNameParameterRow(ExportModelCompareSettingRow parentExportModelCompareSettingRow, string parameterName, bool isProjectInformationParameter, bool isCustomText1, bool isCustomText2, int sortOrder) {
                return this.AddWrittenRow(parentExportModelCompareSettingRow == null ? null : (object)parentExportModelCompareSettingRow.ID, parameterName, isProjectInformationParameter, isCustomText1, isCustomText2, sortOrder);
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ExportModelCompareCombinedFileNameParameterRow(builder); }
        }

        public partial class ExportModelCompareCombinedFileNameParameterRow : WrittenFileNameParameterRow {
            internal ExportModelCompareCombinedFileNameParameterRow(DataRowBuilder rb) : base(rb) { }
        }

        public partial class ExportNavisworksCombinedFileNameParameterDataTable : WrittenFileNameParameterDataTable<ExportNavisworksCombinedFileNameParameterRow> {
            public ExportNavisworksCombinedFileNameParameterDataTable() : base("ExportNavisworksCombinedFileNameParameter", "ExportNavisworksSettingID") { }
            internal ExportNavisworksCombinedFileNameParameterDataTable(DataTable table) : this() { this.TableName = table.TableName; }
            public DataColumn ExportNavisworksSettingIDColumn { get { return this.Columns["ExportNavisworksSettingID"]; } }
            public ExportNavisworksCombinedFileNameParameterRow AddExportNavisworksCombinedFileNameParameterRow(ExportNavisworksSettingRow parentExportNavisworksSettingRow, string parameterName, bool isProjectInformationParameter, bool isCustomText1, bool isCustomText2, int sortOrder) {
                return this.AddWrittenRow(parentExportNavisworksSettingRow == null ? null : (object)parentExportNavisworksSettingRow.ID, parameterName, isProjectInformationParameter, isCustomText1, isCustomText2, sortOrder);
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ExportNavisworksCombinedFileNameParameterRow(builder); }
        }

        public partial class ExportNavisworksCombinedFileNameParameterRow : WrittenFileNameParameterRow {
            internal ExportNavisworksCombinedFileNameParameterRow(DataRowBuilder rb) : base(rb) { }
        }

        public partial class ExportNavisworksViewFileNameParameterDataTable : WrittenFileNameParameterDataTable<ExportNavisworksViewFileNameParameterRow> {
            public ExportNavisworksViewFileNameParameterDataTable() : base("ExportNavisworksViewFileNameParameter", "ExportNavisworksSettingID") { }
            internal ExportNavisworksViewFileNameParameterDataTable(DataTable table) : this() { this.TableName = table.TableName; }
            public DataColumn ExportNavisworksSettingIDColumn { get { return this.Columns["ExportNavisworksSettingID"]; } }
            public ExportNavisworksViewFileNameParameterRow AddExportNavisworksViewFileNameParameterRow(ExportNavisworksSettingRow parentExportNavisworksSettingRow, string parameterName, bool isProjectInformationParameter, bool isCustomText1, bool isCustomText2, int sortOrder) {
                return this.AddWrittenRow(parentExportNavisworksSettingRow == null ? null : (object)parentExportNavisworksSettingRow.ID, parameterName, isProjectInformationParameter, isCustomText1, isCustomText2, sortOrder);
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ExportNavisworksViewFileNameParameterRow(builder); }
        }

        public partial class ExportNavisworksViewFileNameParameterRow : WrittenFileNameParameterRow {
            internal ExportNavisworksViewFileNameParameterRow(DataRowBuilder rb) : base(rb) { }
        }

        public partial class ExportPDFCombinedFileNameParameterDataTable : WrittenFileNameParameterDataTable<ExportPDFCombinedFileNameParameterRow> {
            public ExportPDFCombinedFileNameParameterDataTable() : base("ExportPDFCombinedFileNameParameter", "ExportPDFSettingID") { }
            internal ExportPDFCombinedFileNameParameterDataTable(DataTable table) : this() { this.TableName = table.TableName; }
            public DataColumn ExportPDFSettingIDColumn { get { return this.Columns["ExportPDFSettingID"]; } }
            public ExportPDFCombinedFileNameParameterRow AddExportPDFCombinedFileNameParameterRow(ExportPDFSettingRow parentExportPDFSettingRow, string parameterName, bool isProjectInformationParameter, bool isCustomText1, bool isCustomText2, int sortOrder) {
                return this.AddWrittenRow(parentExportPDFSettingRow == null ? null : (object)parentExportPDFSettingRow.ID, parameterName, isProjectInformationParameter, isCustomText1, isCustomText2, sortOrder);
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ExportPDFCombinedFileNameParameterRow(builder); }
        }

        public partial class ExportPDFCombinedFileNameParameterRow : WrittenFileNameParameterRow {
            internal ExportPDFCombinedFileNameParameterRow(DataRowBuilder rb) : base(rb) { }
        }

        public partial class ExportPDFSheetFileNameParameterDataTable : WrittenFileNameParameterDataTable<ExportPDFSheetFileNameParameterRow> {
            public ExportPDFSheetFileNameParameterDataTable() : base("ExportPDFSheetFileNameParameter", "ExportPDFSettingID") { }
            internal ExportPDFSheetFileNameParameterDataTable(DataTable table) : this() { this.TableName = table.TableName; }
            public DataColumn ExportPDFSettingIDColumn { get { return this.Columns["ExportPDFSettingID"]; } }
            public ExportPDFSheetFileNameParameterRow AddExportPDFSheetFileNameParameterRow(ExportPDFSettingRow parentExportPDFSettingRow, string parameterName, bool isProjectInformationParameter, bool isCustomText1, bool isCustomText2, int sortOrder) {
                return this.AddWrittenRow(parentExportPDFSettingRow == null ? null : (object)parentExportPDFSettingRow.ID, parameterName, isProjectInformationParameter, isCustomText1, isCustomText2, sortOrder);
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ExportPDFSheetFileNameParameterRow(builder); }
        }

        public partial class ExportPDFSheetFileNameParameterRow : WrittenFileNameParameterRow {
            internal ExportPDFSheetFileNameParameterRow(DataRowBuilder rb) : base(rb) { }
        }

        public partial class ExportPDFViewFileNameParameterDataTable : WrittenFileNameParameterDataTable<ExportPDFViewFileNameParameterRow> {
            public ExportPDFViewFileNameParameterDataTable() : base("ExportPDFViewFileNameParameter", "ExportPDFSettingID") { }
            internal ExportPDFViewFileNameParameterDataTable(DataTable table) : this() { this.TableName = table.TableName; }
            public DataColumn ExportPDFSettingIDColumn { get { return this.Columns["ExportPDFSettingID"]; } }
            public ExportPDFViewFileNameParameterRow AddExportPDFViewFileNameParameterRow(ExportPDFSettingRow parentExportPDFSettingRow, string parameterName, bool isProjectInformationParameter, bool isCustomText1, bool isCustomText2, int sortOrder) {
                return this.AddWrittenRow(parentExportPDFSettingRow == null ? null : (object)parentExportPDFSettingRow.ID, parameterName, isProjectInformationParameter, isCustomText1, isCustomText2, sortOrder);
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ExportPDFViewFileNameParameterRow(builder); }
        }

        public partial class ExportPDFViewFileNameParameterRow : WrittenFileNameParameterRow {
            internal ExportPDFViewFileNameParameterRow(DataRowBuilder rb) : base(rb) { }
        }

        public partial class ExportPrinterCombinedFileNameParameterDataTable : WrittenFileNameParameterDataTable<ExportPrinterCombinedFileNameParameterRow> {
            public ExportPrinterCombinedFileNameParameterDataTable() : base("ExportPrinterCombinedFileNameParameter", "ExportPrinterSettingID") { }
            internal ExportPrinterCombinedFileNameParameterDataTable(DataTable table) : this() { this.TableName = table.TableName; }
            public DataColumn ExportPrinterSettingIDColumn { get { return this.Columns["ExportPrinterSettingID"]; } }
            public ExportPrinterCombinedFileNameParameterRow AddExportPrinterCombinedFileNameParameterRow(ExportPrinterSettingRow parentExportPrinterSettingRow, string parameterName, bool isProjectInformationParameter, bool isCustomText1, bool isCustomText2, int sortOrder) {
                return this.AddWrittenRow(parentExportPrinterSettingRow == null ? null : (object)parentExportPrinterSettingRow.ID, parameterName, isProjectInformationParameter, isCustomText1, isCustomText2, sortOrder);
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ExportPrinterCombinedFileNameParameterRow(builder); }
        }

        public partial class ExportPrinterCombinedFileNameParameterRow : WrittenFileNameParameterRow {
            internal ExportPrinterCombinedFileNameParameterRow(DataRowBuilder rb) : base(rb) { }
        }

        public partial class ExportPrinterSheetFileNameParameterDataTable : WrittenFileNameParameterDataTable<ExportPrinterSheetFileNameParameterRow> {
            public ExportPrinterSheetFileNameParameterDataTable() : base("ExportPrinterSheetFileNameParameter", "ExportPrinterSettingID") { }
            internal ExportPrinterSheetFileNameParameterDataTable(DataTable table) : this() { this.TableName = table.TableName; }
            public DataColumn ExportPrinterSettingIDColumn { get { return this.Columns["ExportPrinterSettingID"]; } }
            public ExportPrinterSheetFileNameParameterRow AddExportPrinterSheetFileNameParameterRow(ExportPrinterSettingRow parentExportPrinterSettingRow, string parameterName, bool isProjectInformationParameter, bool isCustomText1, bool isCustomText2, int sortOrder) {
                return this.AddWrittenRow(parentExportPrinterSettingRow == null ? null : (object)parentExportPrinterSettingRow.ID, parameterName, isProjectInformationParameter, isCustomText1, isCustomText2, sortOrder);
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ExportPrinterSheetFileNameParameterRow(builder); }
        }

        public partial class ExportPrinterSheetFileNameParameterRow : WrittenFileNameParameterRow {
            internal ExportPrinterSheetFileNameParameterRow(DataRowBuilder rb) : base(rb) { }
        }

        public partial class ExportPrinterViewFileNameParameterDataTable : WrittenFileNameParameterDataTable<ExportPrinterViewFileNameParameterRow> {
            public ExportPrinterViewFileNameParameterDataTable() : base("ExportPrinterViewFileNameParameter", "ExportPrinterSettingID") { }
            internal ExportPrinterViewFileNameParameterDataTable(DataTable table) : this() { this.TableName = table.TableName; }
            public DataColumn ExportPrinterSettingIDColumn { get { return this.Columns["ExportPrinterSettingID"]; } }
            public ExportPrinterViewFileNameParameterRow AddExportPrinterViewFileNameParameterRow(ExportPrinterSettingRow parentExportPrinterSettingRow, string parameterName, bool isProjectInformationParameter, bool isCustomText1, bool isCustomText2, int sortOrder) {
                return this.AddWrittenRow(parentExportPrinterSettingRow == null ? null : (object)parentExportPrinterSettingRow.ID, parameterName, isProjectInformationParameter, isCustomText1, isCustomText2, sortOrder);
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ExportPrinterViewFileNameParameterRow(builder); }
        }

        public partial class ExportPrinterViewFileNameParameterRow : WrittenFileNameParameterRow {
            internal ExportPrinterViewFileNameParameterRow(DataRowBuilder rb) : base(rb) { }
        }

        public partial class ExportDWGViewFileNameParameterDataTable : WrittenFileNameParameterDataTable<ExportDWGViewFileNameParameterRow> {
            public ExportDWGViewFileNameParameterDataTable() : base("ExportDWGViewFileNameParameter", "ExportDWGSettingID") { }
            internal ExportDWGViewFileNameParameterDataTable(DataTable table) : this() { this.TableName = table.TableName; }
            public DataColumn ExportDWGSettingIDColumn { get { return this.Columns["ExportDWGSettingID"]; } }
            public ExportDWGViewFileNameParameterRow AddExportDWGViewFileNameParameterRow(ExportDWGSettingRow parentExportDWGSettingRow, string parameterName, bool isProjectInformationParameter, bool isCustomText1, bool isCustomText2, int sortOrder) {
                return this.AddWrittenRow(parentExportDWGSettingRow == null ? null : (object)parentExportDWGSettingRow.ID, parameterName, isProjectInformationParameter, isCustomText1, isCustomText2, sortOrder);
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ExportDWGViewFileNameParameterRow(builder); }
        }

        public partial class ExportDWGViewFileNameParameterRow : WrittenFileNameParameterRow {
            internal ExportDWGViewFileNameParameterRow(DataRowBuilder rb) : base(rb) { }
        }

        public partial class ExportDWGSheetFileNameParameterDataTable : WrittenFileNameParameterDataTable<ExportDWGSheetFileNameParameterRow> {
            public ExportDWGSheetFileNameParameterDataTable() : base("ExportDWGSheetFileNameParameter", "ExportDWGSettingID") { }
            internal ExportDWGSheetFileNameParameterDataTable(DataTable table) : this() { this.TableName = table.TableName; }
            public DataColumn ExportDWGSettingIDColumn { get { return this.Columns["ExportDWGSettingID"]; } }
            public ExportDWGSheetFileNameParameterRow AddExportDWGSheetFileNameParameterRow(ExportDWGSettingRow parentExportDWGSettingRow, string parameterName, bool isProjectInformationParameter, bool isCustomText1, bool isCustomText2, int sortOrder) {
                return this.AddWrittenRow(parentExportDWGSettingRow == null ? null : (object)parentExportDWGSettingRow.ID, parameterName, isProjectInformationParameter, isCustomText1, isCustomText2, sortOrder);
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ExportDWGSheetFileNameParameterRow(builder); }
        }

        public partial class ExportDWGSheetFileNameParameterRow : WrittenFileNameParameterRow {
            internal ExportDWGSheetFileNameParameterRow(DataRowBuilder rb) : base(rb) { }
        }

        public partial class ExportDXFViewFileNameParameterDataTable : WrittenFileNameParameterDataTable<ExportDXFViewFileNameParameterRow> {
            public ExportDXFViewFileNameParameterDataTable() : base("ExportDXFViewFileNameParameter", "ExportDXFSettingID") { }
            internal ExportDXFViewFileNameParameterDataTable(DataTable table) : this() { this.TableName = table.TableName; }
            public DataColumn ExportDXFSettingIDColumn { get { return this.Columns["ExportDXFSettingID"]; } }
            public ExportDXFViewFileNameParameterRow AddExportDXFViewFileNameParameterRow(ExportDXFSettingRow parentExportDXFSettingRow, string parameterName, bool isProjectInformationParameter, bool isCustomText1, bool isCustomText2, int sortOrder) {
                return this.AddWrittenRow(parentExportDXFSettingRow == null ? null : (object)parentExportDXFSettingRow.ID, parameterName, isProjectInformationParameter, isCustomText1, isCustomText2, sortOrder);
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ExportDXFViewFileNameParameterRow(builder); }
        }

        public partial class ExportDXFViewFileNameParameterRow : WrittenFileNameParameterRow {
            internal ExportDXFViewFileNameParameterRow(DataRowBuilder rb) : base(rb) { }
        }

        public partial class ExportDXFSheetFileNameParameterDataTable : WrittenFileNameParameterDataTable<ExportDXFSheetFileNameParameterRow> {
            public ExportDXFSheetFileNameParameterDataTable() : base("ExportDXFSheetFileNameParameter", "ExportDXFSettingID") { }
            internal ExportDXFSheetFileNameParameterDataTable(DataTable table) : this() { this.TableName = table.TableName; }
            public DataColumn ExportDXFSettingIDColumn { get { return this.Columns["ExportDXFSettingID"]; } }
            public ExportDXFSheetFileNameParameterRow AddExportDXFSheetFileNameParameterRow(ExportDXFSettingRow parentExportDXFSettingRow, string parameterName, bool isProjectInformationParameter, bool isCustomText1, bool isCustomText2, int sortOrder) {
                return this.AddWrittenRow(parentExportDXFSettingRow == null ? null : (object)parentExportDXFSettingRow.ID, parameterName, isProjectInformationParameter, isCustomText1, isCustomText2, sortOrder);
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ExportDXFSheetFileNameParameterRow(builder); }
        }

        public partial class ExportDXFSheetFileNameParameterRow : WrittenFileNameParameterRow {
            internal ExportDXFSheetFileNameParameterRow(DataRowBuilder rb) : base(rb) { }
        }

        public partial class ExportFBXViewFileNameParameterDataTable : WrittenFileNameParameterDataTable<ExportFBXViewFileNameParameterRow> {
            public ExportFBXViewFileNameParameterDataTable() : base("ExportFBXViewFileNameParameter", "ExportFBXSettingID") { }
            internal ExportFBXViewFileNameParameterDataTable(DataTable table) : this() { this.TableName = table.TableName; }
            public DataColumn ExportFBXSettingIDColumn { get { return this.Columns["ExportFBXSettingID"]; } }
            public ExportFBXViewFileNameParameterRow AddExportFBXViewFileNameParameterRow(ExportFBXSettingRow parentExportFBXSettingRow, string parameterName, bool isProjectInformationParameter, bool isCustomText1, bool isCustomText2, int sortOrder) {
                return this.AddWrittenRow(parentExportFBXSettingRow == null ? null : (object)parentExportFBXSettingRow.ID, parameterName, isProjectInformationParameter, isCustomText1, isCustomText2, sortOrder);
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ExportFBXViewFileNameParameterRow(builder); }
        }

        public partial class ExportFBXViewFileNameParameterRow : WrittenFileNameParameterRow {
            internal ExportFBXViewFileNameParameterRow(DataRowBuilder rb) : base(rb) { }
        }

        public partial class ExportFBXCombinedFileNameParameterDataTable : WrittenFileNameParameterDataTable<ExportFBXCombinedFileNameParameterRow> {
            public ExportFBXCombinedFileNameParameterDataTable() : base("ExportFBXCombinedFileNameParameter", "ExportFBXSettingID") { }
            internal ExportFBXCombinedFileNameParameterDataTable(DataTable table) : this() { this.TableName = table.TableName; }
            public DataColumn ExportFBXSettingIDColumn { get { return this.Columns["ExportFBXSettingID"]; } }
            public ExportFBXCombinedFileNameParameterRow AddExportFBXCombinedFileNameParameterRow(ExportFBXSettingRow parentExportFBXSettingRow, string parameterName, bool isProjectInformationParameter, bool isCustomText1, bool isCustomText2, int sortOrder) {
                return this.AddWrittenRow(parentExportFBXSettingRow == null ? null : (object)parentExportFBXSettingRow.ID, parameterName, isProjectInformationParameter, isCustomText1, isCustomText2, sortOrder);
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ExportFBXCombinedFileNameParameterRow(builder); }
        }

        public partial class ExportFBXCombinedFileNameParameterRow : WrittenFileNameParameterRow {
            internal ExportFBXCombinedFileNameParameterRow(DataRowBuilder rb) : base(rb) { }
        }

        public partial class ExportDWGViewDataTable : WrittenViewDataTable<ExportDWGViewRow> {
            public ExportDWGViewDataTable() : base("ExportDWGView", "ExportDWGSettingID") { }
            internal ExportDWGViewDataTable(DataTable table) : this() { this.TableName = table.TableName; }
            public DataColumn ExportDWGSettingIDColumn { get { return this.Columns["ExportDWGSettingID"]; } }
            public ExportDWGViewRow AddExportDWGViewRow(ExportDWGSettingRow parentExportDWGSettingRow, string name, string sheetNumber, int viewType, int sortOrder, bool includeInExport, bool isNameWildcard, bool isNameViewSheetSet, int wildcardViewType, int wildcardViewDiscipline, bool isWildcardCaseSensitive, string wildcardDescription, bool wildcardFilterByRevisionSequences, string wildcardRevisionCustomSequences, bool wildcardRevisionHighestIssued, bool wildcardRevisionHighestDefined, string wildcardParameterFilterSettings) {
                return this.AddWrittenRow(parentExportDWGSettingRow == null ? null : (object)parentExportDWGSettingRow.ID, name, sheetNumber, viewType, sortOrder, includeInExport, isNameWildcard, isNameViewSheetSet, wildcardViewType, wildcardViewDiscipline, isWildcardCaseSensitive, wildcardDescription, wildcardFilterByRevisionSequences, wildcardRevisionCustomSequences, wildcardRevisionHighestIssued, wildcardRevisionHighestDefined, wildcardParameterFilterSettings);
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ExportDWGViewRow(builder); }
        }

        public partial class ExportDGNViewDataTable : WrittenViewDataTable<ExportDGNViewRow> {
            public ExportDGNViewDataTable() : base("ExportDGNView", "ExportDGNSettingID") { }
            internal ExportDGNViewDataTable(DataTable table) : this() { this.TableName = table.TableName; }
            public DataColumn ExportDGNSettingIDColumn { get { return this.Columns["ExportDGNSettingID"]; } }
            public ExportDGNViewRow AddExportDGNViewRow(ExportDGNSettingRow parentExportDGNSettingRow, string name, string sheetNumber, int viewType, int sortOrder, bool includeInExport, bool isNameWildcard, bool isNameViewSheetSet, int wildcardViewType, int wildcardViewDiscipline, bool isWildcardCaseSensitive, string wildcardDescription, bool wildcardFilterByRevisionSequences, string wildcardRevisionCustomSequences, bool wildcardRevisionHighestIssued, bool wildcardRevisionHighestDefined, string wildcardParameterFilterSettings) {
                return this.AddWrittenRow(parentExportDGNSettingRow == null ? null : (object)parentExportDGNSettingRow.ID, name, sheetNumber, viewType, sortOrder, includeInExport, isNameWildcard, isNameViewSheetSet, wildcardViewType, wildcardViewDiscipline, isWildcardCaseSensitive, wildcardDescription, wildcardFilterByRevisionSequences, wildcardRevisionCustomSequences, wildcardRevisionHighestIssued, wildcardRevisionHighestDefined, wildcardParameterFilterSettings);
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ExportDGNViewRow(builder); }
        }

        public partial class ExportDWFDWFxViewDataTable : WrittenViewDataTable<ExportDWFDWFxViewRow> {
            public ExportDWFDWFxViewDataTable() : base("ExportDWFDWFxView", "ExportDWFDWFxSettingID") { }
            internal ExportDWFDWFxViewDataTable(DataTable table) : this() { this.TableName = table.TableName; }
            public DataColumn ExportDWFDWFxSettingIDColumn { get { return this.Columns["ExportDWFDWFxSettingID"]; } }
            public ExportDWFDWFxViewRow AddExportDWFDWFxViewRow(ExportDWFDWFxSettingRow parentExportDWFDWFxSettingRow, string name, string sheetNumber, int viewType, int sortOrder, bool includeInExport, bool isNameWildcard, bool isNameViewSheetSet, int wildcardViewType, int wildcardViewDiscipline, bool isWildcardCaseSensitive, string wildcardDescription, bool wildcardFilterByRevisionSequences, string wildcardRevisionCustomSequences, bool wildcardRevisionHighestIssued, bool wildcardRevisionHighestDefined, string wildcardParameterFilterSettings) {
                return this.AddWrittenRow(parentExportDWFDWFxSettingRow == null ? null : (object)parentExportDWFDWFxSettingRow.ID, name, sheetNumber, viewType, sortOrder, includeInExport, isNameWildcard, isNameViewSheetSet, wildcardViewType, wildcardViewDiscipline, isWildcardCaseSensitive, wildcardDescription, wildcardFilterByRevisionSequences, wildcardRevisionCustomSequences, wildcardRevisionHighestIssued, wildcardRevisionHighestDefined, wildcardParameterFilterSettings);
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ExportDWFDWFxViewRow(builder); }
        }

        public partial class ExportPDFViewDataTable : WrittenViewDataTable<ExportPDFViewRow> {
            public ExportPDFViewDataTable() : base("ExportPDFView", "ExportPDFSettingID") { }
            internal ExportPDFViewDataTable(DataTable table) : this() { this.TableName = table.TableName; }
            public DataColumn ExportPDFSettingIDColumn { get { return this.Columns["ExportPDFSettingID"]; } }
            public ExportPDFViewRow AddExportPDFViewRow(ExportPDFSettingRow parentExportPDFSettingRow, string name, string sheetNumber, int viewType, int sortOrder, bool includeInExport, bool isNameWildcard, bool isNameViewSheetSet, int wildcardViewType, int wildcardViewDiscipline, bool isWildcardCaseSensitive, string wildcardDescription, bool wildcardFilterByRevisionSequences, string wildcardRevisionCustomSequences, bool wildcardRevisionHighestIssued, bool wildcardRevisionHighestDefined, string wildcardParameterFilterSettings) {
                return this.AddWrittenRow(parentExportPDFSettingRow == null ? null : (object)parentExportPDFSettingRow.ID, name, sheetNumber, viewType, sortOrder, includeInExport, isNameWildcard, isNameViewSheetSet, wildcardViewType, wildcardViewDiscipline, isWildcardCaseSensitive, wildcardDescription, wildcardFilterByRevisionSequences, wildcardRevisionCustomSequences, wildcardRevisionHighestIssued, wildcardRevisionHighestDefined, wildcardParameterFilterSettings);
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ExportPDFViewRow(builder); }
        }

        public partial class ExportPDFViewRow : WrittenViewRow {
            internal ExportPDFViewRow(DataRowBuilder rb) : base(rb) { }
        }

        public partial class ExportPrinterViewDataTable : WrittenViewDataTable<ExportPrinterViewRow> {
            public ExportPrinterViewDataTable() : base("ExportPrinterView", "ExportPrinterSettingID") { }
            internal ExportPrinterViewDataTable(DataTable table) : this() { this.TableName = table.TableName; }
            public DataColumn ExportPrinterSettingIDColumn { get { return this.Columns["ExportPrinterSettingID"]; } }
            public ExportPrinterViewRow AddExportPrinterViewRow(ExportPrinterSettingRow parentExportPrinterSettingRow, string name, string sheetNumber, int viewType, int sortOrder, bool includeInExport, bool isNameWildcard, bool isNameViewSheetSet, int wildcardViewType, int wildcardViewDiscipline, bool isWildcardCaseSensitive, string wildcardDescription, bool wildcardFilterByRevisionSequences, string wildcardRevisionCustomSequences, bool wildcardRevisionHighestIssued, bool wildcardRevisionHighestDefined, string wildcardParameterFilterSettings) {
                return this.AddWrittenRow(parentExportPrinterSettingRow == null ? null : (object)parentExportPrinterSettingRow.ID, name, sheetNumber, viewType, sortOrder, includeInExport, isNameWildcard, isNameViewSheetSet, wildcardViewType, wildcardViewDiscipline, isWildcardCaseSensitive, wildcardDescription, wildcardFilterByRevisionSequences, wildcardRevisionCustomSequences, wildcardRevisionHighestIssued, wildcardRevisionHighestDefined, wildcardParameterFilterSettings);
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ExportPrinterViewRow(builder); }
        }

        public partial class ExportPrinterViewRow : WrittenViewRow {
            internal ExportPrinterViewRow(DataRowBuilder rb) : base(rb) { }
        }

        public partial class ExportNavisworksViewDataTable : WrittenViewDataTable<ExportNavisworksViewRow> {
            public ExportNavisworksViewDataTable() : base("ExportNavisworksView", "ExportNavisworksSettingID") { }
            internal ExportNavisworksViewDataTable(DataTable table) : this() { this.TableName = table.TableName; }
            public DataColumn ExportNavisworksSettingIDColumn { get { return this.Columns["ExportNavisworksSettingID"]; } }
            public ExportNavisworksViewRow AddExportNavisworksViewRow(ExportNavisworksSettingRow parentExportNavisworksSettingRow, string name, string sheetNumber, int viewType, int sortOrder, bool includeInExport, bool isNameWildcard, bool isNameViewSheetSet, int wildcardViewType, int wildcardViewDiscipline, bool isWildcardCaseSensitive, string wildcardDescription, bool wildcardFilterByRevisionSequences, string wildcardRevisionCustomSequences, bool wildcardRevisionHighestIssued, bool wildcardRevisionHighestDefined, string wildcardParameterFilterSettings) {
                return this.AddWrittenRow(parentExportNavisworksSettingRow == null ? null : (object)parentExportNavisworksSettingRow.ID, name, sheetNumber, viewType, sortOrder, includeInExport, isNameWildcard, isNameViewSheetSet, wildcardViewType, wildcardViewDiscipline, isWildcardCaseSensitive, wildcardDescription, wildcardFilterByRevisionSequences, wildcardRevisionCustomSequences, wildcardRevisionHighestIssued, wildcardRevisionHighestDefined, wildcardParameterFilterSettings);
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ExportNavisworksViewRow(builder); }
        }

        public partial class ExportDXFViewDataTable : WrittenViewDataTable<ExportDXFViewRow> {
            public ExportDXFViewDataTable() : base("ExportDXFView", "ExportDXFSettingID") { }
            internal ExportDXFViewDataTable(DataTable table) : this() { this.TableName = table.TableName; }
            public DataColumn ExportDXFSettingIDColumn { get { return this.Columns["ExportDXFSettingID"]; } }
            public ExportDXFViewRow AddExportDXFViewRow(ExportDXFSettingRow parentExportDXFSettingRow, string name, string sheetNumber, int viewType, int sortOrder, bool includeInExport, bool isNameWildcard, bool isNameViewSheetSet, int wildcardViewType, int wildcardViewDiscipline, bool isWildcardCaseSensitive, string wildcardDescription, bool wildcardFilterByRevisionSequences, string wildcardRevisionCustomSequences, bool wildcardRevisionHighestIssued, bool wildcardRevisionHighestDefined, string wildcardParameterFilterSettings) {
                return this.AddWrittenRow(parentExportDXFSettingRow == null ? null : (object)parentExportDXFSettingRow.ID, name, sheetNumber, viewType, sortOrder, includeInExport, isNameWildcard, isNameViewSheetSet, wildcardViewType, wildcardViewDiscipline, isWildcardCaseSensitive, wildcardDescription, wildcardFilterByRevisionSequences, wildcardRevisionCustomSequences, wildcardRevisionHighestIssued, wildcardRevisionHighestDefined, wildcardParameterFilterSettings);
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ExportDXFViewRow(builder); }
        }

        public partial class ExportDXFViewRow : WrittenViewRow {
            internal ExportDXFViewRow(DataRowBuilder rb) : base(rb) { }
        }

        public partial class ExportIFCViewDataTable : WrittenViewDataTable<ExportIFCViewRow> {
            public ExportIFCViewDataTable() : base("ExportIFCView", "ExportIFCSettingID") { }
            internal ExportIFCViewDataTable(DataTable table) : this() { this.TableName = table.TableName; }
            public DataColumn ExportIFCSettingIDColumn { get { return this.Columns["ExportIFCSettingID"]; } }
            public ExportIFCViewRow AddExportIFCViewRow(ExportIFCSettingRow parentExportIFCSettingRow, string name, string sheetNumber, int viewType, int sortOrder, bool includeInExport, bool isNameWildcard, bool isNameViewSheetSet, int wildcardViewType, int wildcardViewDiscipline, bool isWildcardCaseSensitive, string wildcardDescription, bool wildcardFilterByRevisionSequences, string wildcardRevisionCustomSequences, bool wildcardRevisionHighestIssued, bool wildcardRevisionHighestDefined, string wildcardParameterFilterSettings) {
                return this.AddWrittenRow(parentExportIFCSettingRow == null ? null : (object)parentExportIFCSettingRow.ID, name, sheetNumber, viewType, sortOrder, includeInExport, isNameWildcard, isNameViewSheetSet, wildcardViewType, wildcardViewDiscipline, isWildcardCaseSensitive, wildcardDescription, wildcardFilterByRevisionSequences, wildcardRevisionCustomSequences, wildcardRevisionHighestIssued, wildcardRevisionHighestDefined, wildcardParameterFilterSettings);
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ExportIFCViewRow(builder); }
        }

        public partial class ExportFBXViewDataTable : WrittenViewDataTable<ExportFBXViewRow> {
            public ExportFBXViewDataTable() : base("ExportFBXView", "ExportFBXSettingID") { }
            internal ExportFBXViewDataTable(DataTable table) : this() { this.TableName = table.TableName; }
            public DataColumn ExportFBXSettingIDColumn { get { return this.Columns["ExportFBXSettingID"]; } }
            public ExportFBXViewRow AddExportFBXViewRow(ExportFBXSettingRow parentExportFBXSettingRow, string name, string sheetNumber, int viewType, int sortOrder, bool includeInExport, bool isNameWildcard, bool isNameViewSheetSet, int wildcardViewType, int wildcardViewDiscipline, bool isWildcardCaseSensitive, string wildcardDescription, bool wildcardFilterByRevisionSequences, string wildcardRevisionCustomSequences, bool wildcardRevisionHighestIssued, bool wildcardRevisionHighestDefined, string wildcardParameterFilterSettings) {
                return this.AddWrittenRow(parentExportFBXSettingRow == null ? null : (object)parentExportFBXSettingRow.ID, name, sheetNumber, viewType, sortOrder, includeInExport, isNameWildcard, isNameViewSheetSet, wildcardViewType, wildcardViewDiscipline, isWildcardCaseSensitive, wildcardDescription, wildcardFilterByRevisionSequences, wildcardRevisionCustomSequences, wildcardRevisionHighestIssued, wildcardRevisionHighestDefined, wildcardParameterFilterSettings);
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ExportFBXViewRow(builder); }
        }

        public partial class SchemaDataDataTable : WrittenDataTable<SchemaDataRow> {
            public SchemaDataDataTable() : base("SchemaData", new string[] { "CurrentSchemaVersion" }, new Type[] { typeof(int) }) { }
            internal SchemaDataDataTable(DataTable table) : this() { this.TableName = table.TableName; }
            public SchemaDataRow AddSchemaDataRow(int currentSchemaVersion) {
                SchemaDataRow row = ((SchemaDataRow)(this.NewRow()));
                row.CurrentSchemaVersion = currentSchemaVersion;
                this.Rows.Add(row);
                return row;
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new SchemaDataRow(builder); }
        }

        public partial class SchemaDataRow : DataRow {
            internal SchemaDataRow(DataRowBuilder rb) : base(rb) { }
            public int CurrentSchemaVersion { get { return ((int)(this["CurrentSchemaVersion"])); } set { this["CurrentSchemaVersion"] = value; } }
        }
    }
}
