/*
 * Holds row-level logic for the DWG export part of a typed ADO.NET DataSet. A configuration row
 * finds its DXF and DWG setting children, a view row gives typed access to its table's columns,
 * and a DWG setting row sorts and filters its view rows. The DWG setting row also converts its
 * file-name parameter rows to and from FileNamingParameter objects. Each row class caches its
 * typed table in its constructor, and every column accessor reads through that cached reference,
 * while parent and child rows are reached only through named DataRelations. The rebuild methods
 * delete old child rows first, optionally commit, then add rows from the supplied list.
 */
#pragma warning disable 1591

namespace TELBEZO.RET.PlotterAndExporterData {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class PlotterAndExporterDS : global::System.Data.DataSet {
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class PlotAndExportConfigRow : global::System.Data.DataRow {
            /// <summary>
            /// Returns the ExportDXFSetting rows linked to this configuration through the relation
            /// named FK_ExportDXFSetting_PlotAndExportConfig on this row's table. Callers always
            /// get an array back, never null.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public ExportDXFSettingRow[] GetExportDXFSettingRows() {
                // The ChildRelations string indexer yields null when the table has no relation of
                // that name, so a correctly typed empty array is returned here without consulting
                // GetChildRows.
                if ((this.Table.ChildRelations["FK_ExportDXFSetting_PlotAndExportConfig"] == null)) {
                    return new ExportDXFSettingRow[0];
                }
                else {
                    // The array cast relies on GetChildRows building its result with the child
                    // table's row type.
                    return ((ExportDXFSettingRow[])(base.GetChildRows(this.Table.ChildRelations["FK_ExportDXFSetting_PlotAndExportConfig"])));
                }
            }
            
            /// <summary>
            /// Same lookup as the DXF method, but over FK_ExportDWGSetting_PlotAndExportConfig,
            /// giving the ExportDWGSetting rows owned by this configuration, or an empty array when
            /// the table has no relation of that name.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public ExportDWGSettingRow[] GetExportDWGSettingRows() {
                if ((this.Table.ChildRelations["FK_ExportDWGSetting_PlotAndExportConfig"] == null)) {
                    return new ExportDWGSettingRow[0];
                }
                else {
                    return ((ExportDWGSettingRow[])(base.GetChildRows(this.Table.ChildRelations["FK_ExportDWGSetting_PlotAndExportConfig"])));
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public class ExportDWGViewRow : global::System.Data.DataRow {
            
            /// <summary>
            /// Typed table this row belongs to, cast once in the constructor. Every column accessor
            /// below takes its DataColumn from here, so the row must have been created by that
            /// table's row builder.
            /// </summary>
            private ExportDWGViewDataTable exportDWGViewTable;
            
            /// <summary>
            /// True only when ViewType equals exactly 6; any other value, including 0 or a negative
            /// number, counts as not a sheet. The DWG setting row's filter methods use this to
            /// split views from sheets. Reading ViewType throws if the column holds DBNull, because
            /// that getter casts without a null check.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool IsSheet() {
                if ((this.ViewType == 6)) {
                    return true;
                }
                else {
                    return false;
                }
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal ExportDWGViewRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                // The cast succeeds because the DataRowBuilder attaches the row to an
                // ExportDWGViewDataTable. Doing it once here lets each accessor skip a cast on
                // every read.
                this.exportDWGViewTable = ((ExportDWGViewDataTable)(this.Table));
            }
            
            /// <summary>
            /// Foreign key to the owning ExportDWGSetting row. The ExportDWGSettingRow property
            /// below resolves the same link through the named relation.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public System.Guid ExportDWGSettingID {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    // The unboxing cast throws InvalidCastException if the column holds DBNull,
                    // since this column has no IsNull companion method.
                    return ((global::System.Guid)(this[this.exportDWGViewTable.ExportDWGSettingIDColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.exportDWGViewTable.ExportDWGSettingIDColumn] = value;
                }
            }
            
            /// <summary>
            /// Read with a direct string cast, so a DBNull value throws InvalidCastException rather
            /// than returning null; SheetNumber behaves the same way.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Name {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((string)(this[this.exportDWGViewTable.NameColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.exportDWGViewTable.NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string SheetNumber {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((string)(this[this.exportDWGViewTable.SheetNumberColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.exportDWGViewTable.SheetNumberColumn] = value;
                }
            }
            
            /// <summary>
            /// Numeric view kind that IsSheet compares with 6. Changing it moves the row between
            /// the view list and the sheet list built by the DWG setting row, unless the row is
            /// marked as a view sheet set.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int ViewType {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((int)(this[this.exportDWGViewTable.ViewTypeColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.exportDWGViewTable.ViewTypeColumn] = value;
                }
            }
            
            /// <summary>
            /// Sort key used by GetExportDWGViewRowsBySortOrder. That method keeps one row per
            /// value, so when two rows share a SortOrder only the first one enumerated appears in
            /// its result.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int SortOrder {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((int)(this[this.exportDWGViewTable.SortOrderColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.exportDWGViewTable.SortOrderColumn] = value;
                }
            }
            
            /// <summary>
            /// Checked by the three filter methods only when their onlyThoseIncludedForExport
            /// argument is true; otherwise the flag is ignored and every matching row is returned.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IncludeInExport {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((bool)(this[this.exportDWGViewTable.IncludeInExportColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.exportDWGViewTable.IncludeInExportColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsNameWildcard {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((bool)(this[this.exportDWGViewTable.IsNameWildcardColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.exportDWGViewTable.IsNameWildcardColumn] = value;
                }
            }
            
            /// <summary>
            /// When true the row is routed only to GetExportDWGViewRowsForViewSheetSets, whatever
            /// its ViewType. When false it goes to the view list or the sheet list according to
            /// IsSheet.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsNameViewSheetSet {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((bool)(this[this.exportDWGViewTable.IsNameViewSheetSetColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.exportDWGViewTable.IsNameViewSheetSetColumn] = value;
                }
            }
            
            /// <summary>
            /// Unlike most columns here this one may hold DBNull. Call IsWildcardViewTypeNull
            /// before reading it, or the getter throws.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int WildcardViewType {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    // DBNull cannot unbox to int, so the resulting InvalidCastException is caught
                    // and rethrown as a StrongTypingException that names the column and table,
                    // with the original exception kept as the inner exception.
                    try {
                        return ((int)(this[this.exportDWGViewTable.WildcardViewTypeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Value for column \'WildcardViewType\' in table \'ExportDWGView\' is DBNull.", e);
                    }
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.exportDWGViewTable.WildcardViewTypeColumn] = value;
                }
            }
            
            /// <summary>
            /// Nullable in the same way as WildcardViewType, with IsWildcardViewDisciplineNull and
            /// SetWildcardViewDisciplineNull as its guard and reset methods.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int WildcardViewDiscipline {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    try {
                        return ((int)(this[this.exportDWGViewTable.WildcardViewDisciplineColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Value for column \'WildcardViewDiscipline\' in table \'ExportDWGView\' is DBNull.", e);
                    }
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.exportDWGViewTable.WildcardViewDisciplineColumn] = value;
                }
            }
            
            /// <summary>
            /// This and the remaining wildcard columns use plain casts without a try block, so
            /// reading any of them while it holds DBNull throws InvalidCastException directly
            /// instead of StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsWildcardCaseSensitive {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((bool)(this[this.exportDWGViewTable.IsWildcardCaseSensitiveColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.exportDWGViewTable.IsWildcardCaseSensitiveColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string WildcardDescription {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((string)(this[this.exportDWGViewTable.WildcardDescriptionColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.exportDWGViewTable.WildcardDescriptionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool WildcardFilterByRevisionSequences {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((bool)(this[this.exportDWGViewTable.WildcardFilterByRevisionSequencesColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.exportDWGViewTable.WildcardFilterByRevisionSequencesColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string WildcardRevisionCustomSequences {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((string)(this[this.exportDWGViewTable.WildcardRevisionCustomSequencesColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.exportDWGViewTable.WildcardRevisionCustomSequencesColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool WildcardRevisionHighestIssued {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((bool)(this[this.exportDWGViewTable.WildcardRevisionHighestIssuedColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.exportDWGViewTable.WildcardRevisionHighestIssuedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool WildcardRevisionHighestDefined {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((bool)(this[this.exportDWGViewTable.WildcardRevisionHighestDefinedColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.exportDWGViewTable.WildcardRevisionHighestDefinedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string WildcardParameterFilterSettings {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((string)(this[this.exportDWGViewTable.WildcardParameterFilterSettingsColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.exportDWGViewTable.WildcardParameterFilterSettingsColumn] = value;
                }
            }
            
            /// <summary>
            /// Navigates to the parent ExportDWGSetting row through the relation
            /// FK_ExportDWGView_ExportDWGSetting.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public ExportDWGSettingRow ExportDWGSettingRow {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    // GetParentRow yields null when no parent row matches this row's key value, so
                    // callers must handle a missing parent.
                    return ((ExportDWGSettingRow)(this.GetParentRow(this.Table.ParentRelations["FK_ExportDWGView_ExportDWGSetting"])));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    // SetParentRow copies the parent's key into this row's foreign key column, so
                    // assigning here changes the same link that ExportDWGSettingID holds.
                    this.SetParentRow(value, this.Table.ParentRelations["FK_ExportDWGView_ExportDWGSetting"]);
                }
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsWildcardViewTypeNull() {
                // True when the column holds DBNull; check this before reading WildcardViewType.
                return this.IsNull(this.exportDWGViewTable.WildcardViewTypeColumn);
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetWildcardViewTypeNull() {
                // Convert.DBNull is the DBNull.Value singleton, which the typed getter then
                // reports through a StrongTypingException.
                this[this.exportDWGViewTable.WildcardViewTypeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsWildcardViewDisciplineNull() {
                // True when WildcardViewDiscipline holds DBNull; check this before reading that
                // property.
                return this.IsNull(this.exportDWGViewTable.WildcardViewDisciplineColumn);
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetWildcardViewDisciplineNull() {
                // Clears the discipline back to DBNull, after which its getter throws until a
                // value is set.
                this[this.exportDWGViewTable.WildcardViewDisciplineColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class ExportDWGSettingRow : global::System.Data.DataRow {
            
            /// <summary>
            /// Typed table cached by the constructor; the ID and PlotAndExportConfigID accessors
            /// read their columns through it.
            /// </summary>
            private ExportDWGSettingDataTable exportDWGSettingTable;
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public System.Guid ID {
                // Identifier of this setting row. Child view rows carry a Guid ExportDWGSettingID
                // column and reach this row through FK_ExportDWGView_ExportDWGSetting.
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((global::System.Guid)(this[this.exportDWGSettingTable.IDColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.exportDWGSettingTable.IDColumn] = value;
                }
            }
            
            /// <summary>
            /// Foreign key to the owning PlotAndExportConfig row, which lists this row through its
            /// GetExportDWGSettingRows method.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public System.Guid PlotAndExportConfigID {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((global::System.Guid)(this[this.exportDWGSettingTable.PlotAndExportConfigIDColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.exportDWGSettingTable.PlotAndExportConfigIDColumn] = value;
                }
            }
            
            /// <summary>
            /// Returns the child view rows that are not deleted, ordered by ascending SortOrder,
            /// using a SortedList keyed by that value.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public global::System.Collections.Generic.IList<ExportDWGViewRow> GetExportDWGViewRowsBySortOrder() {
                global::System.Collections.Generic.SortedList<int, ExportDWGViewRow> sortedList = new global::System.Collections.Generic.SortedList<int, ExportDWGViewRow>();
                foreach (ExportDWGViewRow row in this.GetExportDWGViewRows()) {
                    // Deleted rows are skipped first because reading SortOrder from a row in
                    // Deleted state throws DeletedRowInaccessibleException.
                    if ((row.RowState != global::System.Data.DataRowState.Deleted)) {
                        // Duplicate keys would make SortedList.Add throw, so the first row met for
                        // a given SortOrder wins and later ones are left out. For example, rows
                        // enumerated with SortOrder 3, 1, 3 give a result of two rows: the one
                        // with 1, then the first one with 3.
                        if ((sortedList.ContainsKey(row.SortOrder) == false)) {
                            sortedList.Add(row.SortOrder, row);
                        }
                    }
                }
                // Values is a read-only IList view over the sorted list, so callers cannot add to
                // or remove from the result.
                return sortedList.Values;
            }
            
            /// <summary>
            /// Collects the child view rows that are not deleted and are neither view sheet sets
            /// nor sheets. They come in the order GetExportDWGViewRows returns them, and can be
            /// limited to rows flagged IncludeInExport.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public global::System.Collections.Generic.List<ExportDWGViewRow> GetExportDWGViewRowsForViews(bool onlyThoseIncludedForExport) {
                global::System.Collections.Generic.List<ExportDWGViewRow> exportDWGViewRowList = new global::System.Collections.Generic.List<ExportDWGViewRow>();
                foreach (ExportDWGViewRow row in this.GetExportDWGViewRows()) {
                    if ((row.RowState != global::System.Data.DataRowState.Deleted)) {
                        // The tests run in this order: deleted rows are dropped, then any row
                        // marked as a view sheet set, then any row whose ViewType is 6. For
                        // example, with onlyThoseIncludedForExport true, a row with ViewType 2,
                        // IsNameViewSheetSet false and IncludeInExport false is not added; passing
                        // false adds it.
                        if ((row.IsNameViewSheetSet == false)) {
                            if ((row.IsSheet() == false)) {
                                if (onlyThoseIncludedForExport) {
                                    if (row.IncludeInExport) {
                                        exportDWGViewRowList.Add(row);
                                    }
                                }
                                else {
                                    exportDWGViewRowList.Add(row);
                                }
                            }
                        }
                    }
                }
                return exportDWGViewRowList;
            }
            
            /// <summary>
            /// Mirror of GetExportDWGViewRowsForViews that keeps the rows for which IsSheet is
            /// true, still leaving out view sheet set rows and deleted rows.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public global::System.Collections.Generic.List<ExportDWGViewRow> GetExportDWGViewRowsForSheets(bool onlyThoseIncludedForExport) {
                global::System.Collections.Generic.List<ExportDWGViewRow> exportDWGViewRowList = new global::System.Collections.Generic.List<ExportDWGViewRow>();
                foreach (ExportDWGViewRow row in this.GetExportDWGViewRows()) {
                    if ((row.RowState != global::System.Data.DataRowState.Deleted)) {
                        if ((row.IsNameViewSheetSet == false)) {
                            // Together with the view method this splits the rows that are not sets
                            // and not deleted: when onlyThoseIncludedForExport is false, each such
                            // row lands in exactly one of the two results.
                            if (row.IsSheet()) {
                                if (onlyThoseIncludedForExport) {
                                    if (row.IncludeInExport) {
                                        exportDWGViewRowList.Add(row);
                                    }
                                }
                                else {
                                    exportDWGViewRowList.Add(row);
                                }
                            }
                        }
                    }
                }
                return exportDWGViewRowList;
            }
            
            /// <summary>
            /// Returns the child rows that are not deleted and are marked IsNameViewSheetSet,
            /// regardless of ViewType. A set row whose ViewType is 6 therefore appears here and in
            /// neither the view list nor the sheet list.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public global::System.Collections.Generic.List<ExportDWGViewRow> GetExportDWGViewRowsForViewSheetSets(bool onlyThoseIncludedForExport) {
                global::System.Collections.Generic.List<ExportDWGViewRow> exportDWGViewRowList = new global::System.Collections.Generic.List<ExportDWGViewRow>();
                foreach (ExportDWGViewRow row in this.GetExportDWGViewRows()) {
                    if ((row.RowState != global::System.Data.DataRowState.Deleted)) {
                        if (row.IsNameViewSheetSet) {
                            if (onlyThoseIncludedForExport) {
                                if (row.IncludeInExport) {
                                    exportDWGViewRowList.Add(row);
                                }
                            }
                            else {
                                exportDWGViewRowList.Add(row);
                            }
                        }
                    }
                }
                return exportDWGViewRowList;
            }
            
            /// <summary>
            /// Turns each view file-name parameter row that is not deleted into a new
            /// FileNamingParameter, copying the name, both custom text flags, the project
            /// information flag and SortOrder. RebuildExportDWGViewFileNameParameters is the path
            /// that writes such a list back into rows.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public global::System.Collections.Generic.List<FileNamingParameter> GetExportDWGViewFileNamingParameters(bool orderBySortOrder) {
                global::System.Collections.Generic.List<FileNamingParameter> parameters = new global::System.Collections.Generic.List<FileNamingParameter>();
                FileNamingParameter parameter = null;
                foreach (ExportDWGViewFileNameParameterRow row in this.GetExportDWGViewFileNameParameterRows()) {
                    // Deleted rows are skipped because their current values cannot be read, so a
                    // row deleted but not yet committed never reaches the returned list.
                    if ((row.RowState != global::System.Data.DataRowState.Deleted)) {
                        parameter = new FileNamingParameter();
                        parameter.Name = row.ParameterName;
                        parameter.IsCustomText1 = row.IsCustomText1;
                        parameter.IsCustomText2 = row.IsCustomText2;
                        parameter.IsProjectInformationParameter = row.IsProjectInformationParameter;
                        parameter.SortOrder = row.SortOrder;
                        parameters.Add(parameter);
                    }
                }
                // Without sorting, the list keeps the enumeration order of the child rows.
                // List.Sort with no arguments uses the default comparer for FileNamingParameter
                // and is not a stable sort, so items that compare equal may swap places.
                if (orderBySortOrder) {
                    parameters.Sort();
                }
                return parameters;
            }
            
            /// <summary>
            /// Same conversion as the view version, but over the sheet file-name parameter rows,
            /// giving a separate list for naming sheet exports.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public global::System.Collections.Generic.List<FileNamingParameter> GetExportDWGSheetFileNamingParameters(bool orderBySortOrder) {
                global::System.Collections.Generic.List<FileNamingParameter> parameters = new global::System.Collections.Generic.List<FileNamingParameter>();
                FileNamingParameter parameter = null;
                foreach (ExportDWGSheetFileNameParameterRow row in this.GetExportDWGSheetFileNameParameterRows()) {
                    if ((row.RowState != global::System.Data.DataRowState.Deleted)) {
                        parameter = new FileNamingParameter();
                        parameter.Name = row.ParameterName;
                        parameter.IsCustomText1 = row.IsCustomText1;
                        parameter.IsCustomText2 = row.IsCustomText2;
                        parameter.IsProjectInformationParameter = row.IsProjectInformationParameter;
                        parameter.SortOrder = row.SortOrder;
                        parameters.Add(parameter);
                    }
                }
                if (orderBySortOrder) {
                    parameters.Sort();
                }
                return parameters;
            }
            
            /// <summary>
            /// Replaces this setting's view file-name parameter rows with rows built from source.
            /// The old rows are deleted, then one row per list item is added through the typed
            /// table, passing this row as parent together with the name, project information flag,
            /// both custom text flags and SortOrder.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void RebuildExportDWGViewFileNameParameters(global::System.Collections.Generic.List<FileNamingParameter> source, bool acceptDataSetChangesWhenDone) {
                foreach (ExportDWGViewFileNameParameterRow row in GetExportDWGViewFileNameParameterRows()) {
                    // Delete removes a row still in Added state at once. Other rows stay in
                    // Deleted state until changes are accepted, and the Get methods in this class
                    // skip them meanwhile.
                    row.Delete();
                }
                PlotterAndExporterDS dataSet = ((PlotterAndExporterDS)(this.Table.DataSet));
                if (acceptDataSetChangesWhenDone) {
                    // Committing here, before the new rows exist, removes the deleted rows
                    // physically. AcceptChanges on the DataSet commits pending changes in every
                    // table, not just this one.
                    dataSet.AcceptChanges();
                }
                // A null source, like an empty list, leaves this setting with no parameter rows.
                if ((source != null)) {
                    foreach (FileNamingParameter p in source) {
                        dataSet.ExportDWGViewFileNameParameter.AddExportDWGViewFileNameParameterRow(this, p.Name, p.IsProjectInformationParameter, p.IsCustomText1, p.IsCustomText2, p.SortOrder);
                    }
                }
                // The second commit marks the newly added rows Unchanged. For example, three old
                // rows and a two-item source with acceptDataSetChangesWhenDone true leave two
                // Unchanged rows. With false, old rows that were committed stay in Deleted state,
                // old rows still in Added state are gone, and the two new rows are Added.
                if (acceptDataSetChangesWhenDone) {
                    dataSet.AcceptChanges();
                }
            }
            
            /// <summary>
            /// Sheet counterpart of RebuildExportDWGViewFileNameParameters, with the same delete,
            /// commit and add steps applied to the sheet file-name parameter table.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void RebuildExportDWGSheetFileNameParameters(global::System.Collections.Generic.List<FileNamingParameter> source, bool acceptDataSetChangesWhenDone) {
                foreach (ExportDWGSheetFileNameParameterRow row in GetExportDWGSheetFileNameParameterRows()) {
                    row.Delete();
                }
                PlotterAndExporterDS dataSet = ((PlotterAndExporterDS)(this.Table.DataSet));
                if (acceptDataSetChangesWhenDone) {
                    // Same whole-dataset commit as in the view rebuild, dropping the sheet
                    // parameter rows just deleted.
                    dataSet.AcceptChanges();
                }
                if ((source != null)) {
                    foreach (FileNamingParameter p in source) {
                        dataSet.ExportDWGSheetFileNameParameter.AddExportDWGSheetFileNameParameterRow(this, p.Name, p.IsProjectInformationParameter, p.IsCustomText1, p.IsCustomText2, p.SortOrder);
                    }
                }
                if (acceptDataSetChangesWhenDone) {
                    // Marks the new sheet parameter rows Unchanged, along with any other pending
                    // change in the dataset.
                    dataSet.AcceptChanges();
                }
            }
            
            /// <summary>
            /// Called through the DataRowBuilder when the typed table creates a row. The
            /// constructor caches the table as ExportDWGSettingDataTable so the ID accessors can
            /// use its typed columns.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal ExportDWGSettingRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.exportDWGSettingTable = ((ExportDWGSettingDataTable)(this.Table));
            }
        }
    }
}

#pragma warning restore 1591
