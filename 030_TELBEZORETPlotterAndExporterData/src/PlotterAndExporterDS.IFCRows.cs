/*
 * Typed row classes for two related tables of the PlotterAndExporterDS DataSet: a settings row and
 * the view rows that hang off it through the FK_ExportIFCView_ExportIFCSetting relation. Each
 * typed property reads or writes one column through the row indexer and casts the value to the
 * column's .NET type. ExportIFCSettingRow adds helpers that walk its child rows, skip rows marked
 * Deleted, and filter, sort or copy them into lists of view rows or FileNamingParameter objects.
 * Its two Rebuild methods do the reverse: they delete the child parameter rows and add new ones
 * from a list. Both can optionally commit every change in the whole DataSet before and after the
 * rebuild.
 */
namespace TELBEZO.RET.PlotterAndExporterData {
    using System;
    using System.Data;


    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class PlotterAndExporterDS : global::System.Data.DataSet {

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class ExportIFCViewRow : global::System.Data.DataRow {
            /// <summary>
            /// Typed table that owns this row; every accessor below indexes the row with one of its
            /// DataColumn objects rather than with a column name string.
            /// </summary>
            private ExportIFCViewDataTable exportIFCViewTable;

            /// <summary>
            /// Typed accessor for a Guid column. This column has no IsNull/SetNull helper pair, so
            /// a DBNull value makes the unboxing cast throw InvalidCastException rather than
            /// StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Guid ExportIFCSettingID {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    // Reads the Current version of the column. On a row whose RowState is Deleted
                    // this throws DeletedRowInaccessibleException, which is why the helper methods
                    // further down check RowState before touching any property.
                    return ((global::System.Guid)(this[this.exportIFCViewTable.ExportIFCSettingIDColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    // Storing a value on an Unchanged row moves it to Modified, and the DataTable
                    // converts or rejects the value according to the column's type.
                    this[this.exportIFCViewTable.ExportIFCSettingIDColumn] = value;
                }
            }

            /// <summary>
            /// String column read with a plain cast, so a DBNull value surfaces as
            /// InvalidCastException, not as null or an empty string.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Name {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((string)(this[this.exportIFCViewTable.NameColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.exportIFCViewTable.NameColumn] = value;
                }
            }

            /// <summary>
            /// Same plain-cast pattern as Name: a DBNull value throws InvalidCastException on read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string SheetNumber {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((string)(this[this.exportIFCViewTable.SheetNumberColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.exportIFCViewTable.SheetNumberColumn] = value;
                }
            }

            /// <summary>
            /// Integer column unboxed directly. The value must have been stored as an Int32, and
            /// DBNull throws InvalidCastException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int ViewType {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((int)(this[this.exportIFCViewTable.ViewTypeColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.exportIFCViewTable.ViewTypeColumn] = value;
                }
            }

            /// <summary>
            /// Key used by ExportIFCSettingRow.GetExportIFCViewRowsBySortOrder. When two live rows
            /// share a value, only the first one enumerated appears in that method's result.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int SortOrder {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((int)(this[this.exportIFCViewTable.SortOrderColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.exportIFCViewTable.SortOrderColumn] = value;
                }
            }

            /// <summary>
            /// Filter flag: when GetExportIFCViewRowsForViews or
            /// GetExportIFCViewRowsForViewSheetSets is called with onlyThoseIncludedForExport true,
            /// only rows where this is true are returned.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IncludeInExport {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((bool)(this[this.exportIFCViewTable.IncludeInExportColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.exportIFCViewTable.IncludeInExportColumn] = value;
                }
            }

            /// <summary>
            /// Boolean column with a plain cast. Reading it when the value is DBNull throws
            /// InvalidCastException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsNameWildcard {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((bool)(this[this.exportIFCViewTable.IsNameWildcardColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.exportIFCViewTable.IsNameWildcardColumn] = value;
                }
            }

            /// <summary>
            /// Decides which helper list a row lands in: true rows go only to
            /// GetExportIFCViewRowsForViewSheetSets, false rows may go to
            /// GetExportIFCViewRowsForViews.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsNameViewSheetSet {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((bool)(this[this.exportIFCViewTable.IsNameViewSheetSetColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.exportIFCViewTable.IsNameViewSheetSetColumn] = value;
                }
            }

            /// <summary>
            /// One of the two columns in this row that may hold DBNull. Callers should test
            /// IsWildcardViewTypeNull() before reading, because the getter turns a null into an
            /// exception instead of returning a default.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int WildcardViewType {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    // Unboxing DBNull.Value to int throws InvalidCastException. For example, after
                    // SetWildcardViewTypeNull() this cast fails and control moves to the catch
                    // block.
                    try {
                        return ((int)(this[this.exportIFCViewTable.WildcardViewTypeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        // Rethrows as StrongTypingException, keeping the original cast exception
                        // as InnerException. The German message says the WildcardViewType value in
                        // table ExportIFCView is DBNull.
                        throw new global::System.Data.StrongTypingException("Der Wert für die Spalte \'WildcardViewType\' in der Tabelle \'ExportIFCView\' ist DBNull.", e);
                    }
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    // Accepts any int. To store a null, call SetWildcardViewTypeNull instead,
                    // since an int value can never be DBNull.
                    this[this.exportIFCViewTable.WildcardViewTypeColumn] = value;
                }
            }

            /// <summary>
            /// Second nullable column. It follows the same pattern as WildcardViewType, with
            /// IsWildcardViewDisciplineNull() and SetWildcardViewDisciplineNull() as its null
            /// helpers.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int WildcardViewDiscipline {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    try {
                        return ((int)(this[this.exportIFCViewTable.WildcardViewDisciplineColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        // The message is split across two string literals that are joined at
                        // compile time. It names column WildcardViewDiscipline in table
                        // ExportIFCView as holding DBNull.
                        throw new global::System.Data.StrongTypingException("Der Wert für die Spalte \'WildcardViewDiscipline\' in der Tabelle \'ExportIFCView\' is" +
                                "t DBNull.", e);
                    }
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.exportIFCViewTable.WildcardViewDisciplineColumn] = value;
                }
            }

            /// <summary>
            /// Boolean column with no null helper, so DBNull here throws InvalidCastException on
            /// read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsWildcardCaseSensitive {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((bool)(this[this.exportIFCViewTable.IsWildcardCaseSensitiveColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.exportIFCViewTable.IsWildcardCaseSensitiveColumn] = value;
                }
            }

            /// <summary>
            /// String column read with a plain cast; store a string, possibly empty, rather than
            /// leaving it DBNull if callers read it unconditionally.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string WildcardDescription {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((string)(this[this.exportIFCViewTable.WildcardDescriptionColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.exportIFCViewTable.WildcardDescriptionColumn] = value;
                }
            }

            /// <summary>
            /// Boolean column with the same plain-cast rule as the other non-nullable columns.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool WildcardFilterByRevisionSequences {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((bool)(this[this.exportIFCViewTable.WildcardFilterByRevisionSequencesColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.exportIFCViewTable.WildcardFilterByRevisionSequencesColumn] = value;
                }
            }

            /// <summary>
            /// String column with the same plain-cast rule; a DBNull value throws
            /// InvalidCastException when read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string WildcardRevisionCustomSequences {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((string)(this[this.exportIFCViewTable.WildcardRevisionCustomSequencesColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.exportIFCViewTable.WildcardRevisionCustomSequencesColumn] = value;
                }
            }

            /// <summary>
            /// Boolean column read with a plain cast.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool WildcardRevisionHighestIssued {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((bool)(this[this.exportIFCViewTable.WildcardRevisionHighestIssuedColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.exportIFCViewTable.WildcardRevisionHighestIssuedColumn] = value;
                }
            }

            /// <summary>
            /// Boolean column read with a plain cast.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool WildcardRevisionHighestDefined {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((bool)(this[this.exportIFCViewTable.WildcardRevisionHighestDefinedColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.exportIFCViewTable.WildcardRevisionHighestDefinedColumn] = value;
                }
            }

            /// <summary>
            /// String column read with a plain cast; a DBNull value throws InvalidCastException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string WildcardParameterFilterSettings {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((string)(this[this.exportIFCViewTable.WildcardParameterFilterSettingsColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.exportIFCViewTable.WildcardParameterFilterSettingsColumn] = value;
                }
            }

            /// <summary>
            /// Navigates the named relation from this view row to its settings row; the setter
            /// re-parents the row through the same relation.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public ExportIFCSettingRow ExportIFCSettingRow {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    // The relation is looked up by name on each call. GetParentRow returns null
                    // when the row's key columns match no settings row.
                    return ((ExportIFCSettingRow)(this.GetParentRow(this.Table.ParentRelations["FK_ExportIFCView_ExportIFCSetting"])));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    // SetParentRow copies the parent's key values into this row's foreign key
                    // columns, which also changes which settings row lists this row as a child.
                    this.SetParentRow(value, this.Table.ParentRelations["FK_ExportIFCView_ExportIFCSetting"]);
                }
            }

            /// <summary>
            /// Guard to call before reading WildcardViewType, since that getter throws on DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsWildcardViewTypeNull() {
                return this.IsNull(this.exportIFCViewTable.WildcardViewTypeColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetWildcardViewTypeNull() {
                // Stores DBNull; after this IsWildcardViewTypeNull() returns true and the
                // WildcardViewType getter throws StrongTypingException.
                this[this.exportIFCViewTable.WildcardViewTypeColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsWildcardViewDisciplineNull() {
                // Guard to call before reading WildcardViewDiscipline.
                return this.IsNull(this.exportIFCViewTable.WildcardViewDisciplineColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetWildcardViewDisciplineNull() {
                // Stores DBNull, after which the WildcardViewDiscipline getter throws
                // StrongTypingException until a new int is set.
                this[this.exportIFCViewTable.WildcardViewDisciplineColumn] = global::System.Convert.DBNull;
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class ExportIFCSettingRow : global::System.Data.DataRow {
            /// <summary>
            /// Typed table that owns this row, assigned once in the constructor from this.Table.
            /// </summary>
            private ExportIFCSettingDataTable exportIFCSettingTable;

            /// <summary>
            /// Returns the live child view rows ordered by ascending SortOrder, with duplicates
            /// removed. For example, children enumerated with SortOrder 3, 1, 3 give [row with 1,
            /// first row with 3]; the later row with 3 is dropped.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public System.Collections.Generic.IList<ExportIFCViewRow> GetExportIFCViewRowsBySortOrder() {
                // The SortedList keeps its keys in ascending int order as rows are added, so no
                // separate sort step is needed.
                System.Collections.Generic.SortedList<int, ExportIFCViewRow> sortedListViewTypes = new System.Collections.Generic.SortedList<int, ExportIFCViewRow>();
                foreach (ExportIFCViewRow row in this.GetExportIFCViewRows()) {
                    // Deleted rows are skipped first, because reading SortOrder on them would
                    // throw DeletedRowInaccessibleException.
                    if (row.RowState != DataRowState.Deleted) {
                        // check if not repeated sortorder.
                        if (!sortedListViewTypes.ContainsKey(row.SortOrder)) {
                            // Add would throw ArgumentException on a repeated key, hence the
                            // ContainsKey test above, which keeps the first row seen for each
                            // SortOrder.
                            sortedListViewTypes.Add(row.SortOrder, row);
                        }
                    }
                }

                // Values is the read-only value list of the SortedList, already in key order;
                // callers cannot add to or remove from it.
                return (sortedListViewTypes.Values);
            }

            /// <summary>
            /// Collects live child rows that are neither sheet sets nor sheets (IsSheet() returns
            /// false), keeping the order in which the child rows are enumerated. With
            /// onlyThoseIncludedForExport true it also requires IncludeInExport. If no row
            /// qualifies, the list comes back empty, never null.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public System.Collections.Generic.List<ExportIFCViewRow> GetExportIFCViewRowsForViews(bool onlyThoseIncludedForExport) {
                System.Collections.Generic.List<ExportIFCViewRow> views = new System.Collections.Generic.List<ExportIFCViewRow>();
                foreach (ExportIFCViewRow row in this.GetExportIFCViewRows()) {
                    // The RowState test comes first so that && stops before IsNameViewSheetSet or
                    // IsSheet() read a deleted row.
                    if (row.RowState != DataRowState.Deleted &&
                        !row.IsNameViewSheetSet &&
                        !row.IsSheet()) {
                        // For example, a live view row with IncludeInExport false is returned when
                        // the argument is false and left out when it is true.
                        if (onlyThoseIncludedForExport) {
                            if (row.IncludeInExport) {
                                views.Add(row);
                            }
                        }
                        else {
                            views.Add(row);
                        }
                    }
                }
                // A new List on each call, so callers may change it without affecting the DataSet;
                // the row objects inside are the DataSet's own rows.
                return (views);
            }

            /// <summary>
            /// Counterpart of GetExportIFCViewRowsForViews: returns live child rows whose
            /// IsNameViewSheetSet is true, optionally only those with IncludeInExport set.
            /// IsSheet() is not consulted here.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public System.Collections.Generic.List<ExportIFCViewRow> GetExportIFCViewRowsForViewSheetSets(bool onlyThoseIncludedForExport) {
                System.Collections.Generic.List<ExportIFCViewRow> sheetSets = new System.Collections.Generic.List<ExportIFCViewRow>();
                foreach (ExportIFCViewRow row in this.GetExportIFCViewRows()) {
                    // Short-circuit order matters again: deleted rows are rejected before
                    // IsNameViewSheetSet is read.
                    if (row.RowState != DataRowState.Deleted &&
                        row.IsNameViewSheetSet) {
                        if (onlyThoseIncludedForExport) {
                            if (row.IncludeInExport) {
                                sheetSets.Add(row);
                            }
                        }
                        else {
                            sheetSets.Add(row);
                        }
                    }
                }
                return (sheetSets);
            }

            /// <summary>
            /// Copies each live child file-name parameter row into a new FileNamingParameter
            /// object. When orderBySortOrder is false the list keeps the enumeration order of the
            /// child rows; an empty list is returned when there are none.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public System.Collections.Generic.List<FileNamingParameter> GetExportIFCViewFileNamingParameters(bool orderBySortOrder) {
                System.Collections.Generic.List<FileNamingParameter> viewParametersList = new System.Collections.Generic.List<FileNamingParameter>();
                FileNamingParameter param = null;
                foreach (ExportIFCViewFileNameParameterRow rowParam in this.GetExportIFCViewFileNameParameterRows()) {
                    // Deleted rows are skipped because reading their columns would throw, and
                    // because they are no longer part of the setting's parameters.
                    if (rowParam.RowState != DataRowState.Deleted) {
                        // A fresh object per row, so editing the returned parameters does not
                        // change the DataSet; use RebuildExportIFCViewFileNameParameters to write
                        // them back.
                        param = new FileNamingParameter();

                        param.Name = rowParam.ParameterName;
                        param.IsCustomText1 = rowParam.IsCustomText1;
                        param.IsCustomText2 = rowParam.IsCustomText2;
                        param.IsProjectInformationParameter = rowParam.IsProjectInformationParameter;
                        param.SortOrder = rowParam.SortOrder;

                        viewParametersList.Add(param);
                    }
                }

                // Sorts with FileNamingParameter's default comparer; List.Sort is not stable, so
                // entries the comparer treats as equal may swap places.
                if (orderBySortOrder) {
                    viewParametersList.Sort();
                }

                return (viewParametersList);
            }

            /// <summary>
            /// Same copy-and-optionally-sort procedure as GetExportIFCViewFileNamingParameters, but
            /// it reads the combined file-name parameter child rows instead of the per-view ones.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public System.Collections.Generic.List<FileNamingParameter> GetExportIFCCombinedFileNamingParameters(bool orderBySortOrder) {
                System.Collections.Generic.List<FileNamingParameter> viewParametersList = new System.Collections.Generic.List<FileNamingParameter>();
                FileNamingParameter param = null;
                foreach (ExportIFCCombinedFileNameParameterRow rowParam in this.GetExportIFCCombinedFileNameParameterRows()) {
                    if (rowParam.RowState != DataRowState.Deleted) {
                        param = new FileNamingParameter();

                        param.Name = rowParam.ParameterName;
                        param.IsCustomText1 = rowParam.IsCustomText1;
                        param.IsCustomText2 = rowParam.IsCustomText2;
                        param.IsProjectInformationParameter = rowParam.IsProjectInformationParameter;
                        param.SortOrder = rowParam.SortOrder;

                        viewParametersList.Add(param);
                    }
                }
                // Uses FileNamingParameter's default comparer, exactly as in the per-view variant.
                if (orderBySortOrder) {
                    viewParametersList.Sort();
                }
                return (viewParametersList);
            }

            /// <summary>
            /// Replaces this setting's per-view file-name parameter rows with one new row per entry
            /// in source. A null source just deletes the existing rows. The row's table must belong
            /// to a PlotterAndExporterDS, because the new rows are added through that DataSet.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void RebuildExportIFCViewFileNameParameters(System.Collections.Generic.List<FileNamingParameter> source, bool acceptDataSetChangesWhenDone) {
                // Delete removes a row in state Added at once and marks any other row as Deleted.
                // The Deleted rows stay in the table until changes are accepted, and the Get
                // helpers skip them meanwhile.
                foreach (ExportIFCViewFileNameParameterRow row in GetExportIFCViewFileNameParameterRows()) {
                    row.Delete();
                }

                // The owning DataSet is needed both to reach the parameter table for the new rows
                // and to accept changes.
                PlotterAndExporterDS ds = (PlotterAndExporterDS)this.Table.DataSet;
                // AcceptChanges here commits pending edits in every table of the DataSet, not only
                // this setting's rows. Deleted rows are physically removed and other edited rows
                // become Unchanged.
                if (acceptDataSetChangesWhenDone) {
                    ds.AcceptChanges();
                }

                // With a null source nothing is added, so the result is a setting with no live
                // per-view parameter rows.
                if (source != null) {
                    foreach (FileNamingParameter param in source) {
                        // Each new row is linked to this settings row as its parent. Example:
                        // three entries in source give three child rows, in the list's order, each
                        // carrying its entry's SortOrder.
                        ds.ExportIFCViewFileNameParameter.AddExportIFCViewFileNameParameterRow(this, param.Name, param.IsProjectInformationParameter, param.IsCustomText1, param.IsCustomText2, param.SortOrder);
                    }
                }

                // The second commit turns the newly added rows into Unchanged rows. If
                // acceptDataSetChangesWhenDone is false, change tracking instead keeps the old
                // rows as Deleted and the new ones as Added.
                if (acceptDataSetChangesWhenDone) {
                    ds.AcceptChanges();
                }

            }

            /// <summary>
            /// Same rebuild sequence as RebuildExportIFCViewFileNameParameters, applied to the
            /// combined file-name parameter child rows: delete, optionally commit, add from source,
            /// optionally commit.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void RebuildExportIFCCombinedFileNameParameters(System.Collections.Generic.List<FileNamingParameter> source, bool acceptDataSetChangesWhenDone) {
                foreach (ExportIFCCombinedFileNameParameterRow row in GetExportIFCCombinedFileNameParameterRows()) {
                    row.Delete();
                }

                // The cast requires the table to sit inside a PlotterAndExporterDS. Its
                // AcceptChanges below commits changes in every table of that DataSet.
                PlotterAndExporterDS ds = (PlotterAndExporterDS)this.Table.DataSet;
                if (acceptDataSetChangesWhenDone) {
                    ds.AcceptChanges();
                }
                if (source != null) {
                    foreach (FileNamingParameter param in source) {
                        ds.ExportIFCCombinedFileNameParameter.AddExportIFCCombinedFileNameParameterRow(this, param.Name, param.IsProjectInformationParameter, param.IsCustomText1, param.IsCustomText2, param.SortOrder);
                    }
                }

                // Commits the added rows, along with any other pending edits anywhere in the
                // DataSet.
                if (acceptDataSetChangesWhenDone) {
                    ds.AcceptChanges();
                }
            }


            /// <summary>
            /// Called by the DataTable when it creates a row, not by user code. It caches the typed
            /// table so the accessors can reach its columns without casting each time.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal ExportIFCSettingRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                // this.Table is already set by the base constructor, so the typed cast of the
                // owning table can happen here.
                this.exportIFCSettingTable = ((ExportIFCSettingDataTable)(this.Table));
            }

            /// <summary>
            /// Guid column read with a plain unboxing cast; DBNull throws InvalidCastException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Guid ID {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((global::System.Guid)(this[this.exportIFCSettingTable.IDColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.exportIFCSettingTable.IDColumn] = value;
                }
            }

            /// <summary>
            /// Guid column with the same plain-cast rule: store a Guid, because reading DBNull
            /// throws.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Guid PlotAndExportConfigID {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((global::System.Guid)(this[this.exportIFCSettingTable.PlotAndExportConfigIDColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.exportIFCSettingTable.PlotAndExportConfigIDColumn] = value;
                }
            }

            /// <summary>
            /// Setting-level flag. It is separate from the IncludeInExport flag on each view row,
            /// which is the only one the view helpers above consult.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IncludeInExport {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((bool)(this[this.exportIFCSettingTable.IncludeInExportColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.exportIFCSettingTable.IncludeInExportColumn] = value;
                }
            }

            /// <summary>
            /// String column read with a plain cast, so a DBNull value throws InvalidCastException
            /// instead of yielding null.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string ExportToFolder {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((string)(this[this.exportIFCSettingTable.ExportToFolderColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.exportIFCSettingTable.ExportToFolderColumn] = value;
                }
            }

            /// <summary>
            /// Boolean column read with a plain cast.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool CreateDateStampedSubfolder {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((bool)(this[this.exportIFCSettingTable.CreateDateStampedSubfolderColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.exportIFCSettingTable.CreateDateStampedSubfolderColumn] = value;
                }
            }

            /// <summary>
            /// Boolean column read with a plain cast.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool CreateTimeStampedSubfolder {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((bool)(this[this.exportIFCSettingTable.CreateTimeStampedSubfolderColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.exportIFCSettingTable.CreateTimeStampedSubfolderColumn] = value;
                }
            }

            /// <summary>
            /// Stored as a plain int and returned by direct unboxing. DBNull throws
            /// InvalidCastException, and any int value is accepted on write.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int FileVersionEnumValue {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((int)(this[this.exportIFCSettingTable.FileVersionEnumValueColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.exportIFCSettingTable.FileVersionEnumValueColumn] = value;
                }
            }
        }
    }
}

#pragma warning restore 1591
