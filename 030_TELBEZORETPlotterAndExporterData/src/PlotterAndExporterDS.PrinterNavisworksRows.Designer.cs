#pragma warning disable 1591

namespace TELBEZO.RET.PlotterAndExporterData {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class PlotterAndExporterDS : global::System.Data.DataSet {
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class ExportPrinterSettingRow : System.Data.DataRow {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public PlotterAndExporterDS.PlotAndExportConfigRow PlotAndExportConfigRow {
                get {
                    return ((PlotterAndExporterDS.PlotAndExportConfigRow)(this.GetParentRow((this.Table.ParentRelations[Resources.Strings.GetString(5648)] ?? RelationWith<PlotAndExportConfigDataTable>(this.Table.ParentRelations)))));
                }
                set {
                    this.SetParentRow(((System.Data.DataRow)(value)), (this.Table.ParentRelations[Resources.Strings.GetString(5648)] ?? RelationWith<PlotAndExportConfigDataTable>(this.Table.ParentRelations)));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public PlotterAndExporterDS.ExportPrinterViewRow[] GetExportPrinterViewRows() {
                if (((this.Table.ChildRelations[Resources.Strings.GetString(4906)] ?? RelationWith<ExportPrinterViewDataTable>(this.Table.ChildRelations)) == null)) {
                    return new ExportPrinterViewRow[0];
                }
                else {
                    return ((PlotterAndExporterDS.ExportPrinterViewRow[])(base.GetChildRows((this.Table.ChildRelations[Resources.Strings.GetString(4906)] ?? RelationWith<ExportPrinterViewDataTable>(this.Table.ChildRelations)))));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public PlotterAndExporterDS.ExportPrinterViewFileNameParameterRow[] GetExportPrinterViewFileNameParameterRows() {
                if (((this.Table.ChildRelations[Resources.Strings.GetString(4072)] ?? RelationWith<ExportPrinterViewFileNameParameterDataTable>(this.Table.ChildRelations)) == null)) {
                    return new ExportPrinterViewFileNameParameterRow[0];
                }
                else {
                    return ((PlotterAndExporterDS.ExportPrinterViewFileNameParameterRow[])(base.GetChildRows((this.Table.ChildRelations[Resources.Strings.GetString(4072)] ?? RelationWith<ExportPrinterViewFileNameParameterDataTable>(this.Table.ChildRelations)))));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public PlotterAndExporterDS.ExportPrinterSheetFileNameParameterRow[] GetExportPrinterSheetFileNameParameterRows() {
                if (((this.Table.ChildRelations[Resources.Strings.GetString(3950)] ?? RelationWith<ExportPrinterSheetFileNameParameterDataTable>(this.Table.ChildRelations)) == null)) {
                    return new ExportPrinterSheetFileNameParameterRow[0];
                }
                else {
                    return ((PlotterAndExporterDS.ExportPrinterSheetFileNameParameterRow[])(base.GetChildRows((this.Table.ChildRelations[Resources.Strings.GetString(3950)] ?? RelationWith<ExportPrinterSheetFileNameParameterDataTable>(this.Table.ChildRelations)))));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public PlotterAndExporterDS.ExportPrinterCombinedFileNameParameterRow[] GetExportPrinterCombinedFileNameParameterRows() {
                if (((this.Table.ChildRelations[Resources.Strings.GetString(3822)] ?? RelationWith<ExportPrinterCombinedFileNameParameterDataTable>(this.Table.ChildRelations)) == null)) {
                    return new ExportPrinterCombinedFileNameParameterRow[0];
                }
                else {
                    return ((PlotterAndExporterDS.ExportPrinterCombinedFileNameParameterRow[])(base.GetChildRows((this.Table.ChildRelations[Resources.Strings.GetString(3822)] ?? RelationWith<ExportPrinterCombinedFileNameParameterDataTable>(this.Table.ChildRelations)))));
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public class ExportNavisworksViewRow : System.Data.DataRow {
            
            private ExportNavisworksViewDataTable exportNavisworksViewTable;
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool IsSheet() {
                if ((this.ViewType == 6)) {
                    return true;
                }
                else {
                    return false;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal ExportNavisworksViewRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.exportNavisworksViewTable = ((ExportNavisworksViewDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public System.Guid ExportNavisworksSettingID {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((System.Guid)(this[this.exportNavisworksViewTable.ExportNavisworksSettingIDColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.exportNavisworksViewTable.ExportNavisworksSettingIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Name {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((string)(this[this.exportNavisworksViewTable.NameColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.exportNavisworksViewTable.NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string SheetNumber {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((string)(this[this.exportNavisworksViewTable.SheetNumberColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.exportNavisworksViewTable.SheetNumberColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int ViewType {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((int)(this[this.exportNavisworksViewTable.ViewTypeColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.exportNavisworksViewTable.ViewTypeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int SortOrder {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((int)(this[this.exportNavisworksViewTable.SortOrderColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.exportNavisworksViewTable.SortOrderColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IncludeInExport {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((bool)(this[this.exportNavisworksViewTable.IncludeInExportColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.exportNavisworksViewTable.IncludeInExportColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsNameWildcard {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((bool)(this[this.exportNavisworksViewTable.IsNameWildcardColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.exportNavisworksViewTable.IsNameWildcardColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsNameViewSheetSet {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((bool)(this[this.exportNavisworksViewTable.IsNameViewSheetSetColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.exportNavisworksViewTable.IsNameViewSheetSetColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int WildcardViewType {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    try {
                        return ((int)(this[this.exportNavisworksViewTable.WildcardViewTypeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException(Resources.Strings.GetString(16122), e);
                    }
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.exportNavisworksViewTable.WildcardViewTypeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int WildcardViewDiscipline {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    try {
                        return ((int)(this[this.exportNavisworksViewTable.WildcardViewDisciplineColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException(Resources.Strings.GetString(16290), e);
                    }
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.exportNavisworksViewTable.WildcardViewDisciplineColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsWildcardCaseSensitive {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((bool)(this[this.exportNavisworksViewTable.IsWildcardCaseSensitiveColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.exportNavisworksViewTable.IsWildcardCaseSensitiveColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string WildcardDescription {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((string)(this[this.exportNavisworksViewTable.WildcardDescriptionColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.exportNavisworksViewTable.WildcardDescriptionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool WildcardFilterByRevisionSequences {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((bool)(this[this.exportNavisworksViewTable.WildcardFilterByRevisionSequencesColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.exportNavisworksViewTable.WildcardFilterByRevisionSequencesColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string WildcardRevisionCustomSequences {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((string)(this[this.exportNavisworksViewTable.WildcardRevisionCustomSequencesColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.exportNavisworksViewTable.WildcardRevisionCustomSequencesColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool WildcardRevisionHighestIssued {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((bool)(this[this.exportNavisworksViewTable.WildcardRevisionHighestIssuedColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.exportNavisworksViewTable.WildcardRevisionHighestIssuedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool WildcardRevisionHighestDefined {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((bool)(this[this.exportNavisworksViewTable.WildcardRevisionHighestDefinedColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.exportNavisworksViewTable.WildcardRevisionHighestDefinedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string WildcardParameterFilterSettings {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((string)(this[this.exportNavisworksViewTable.WildcardParameterFilterSettingsColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.exportNavisworksViewTable.WildcardParameterFilterSettingsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public PlotterAndExporterDS.ExportNavisworksSettingRow ExportNavisworksSettingRow {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((PlotterAndExporterDS.ExportNavisworksSettingRow)(this.GetParentRow(this.Table.ParentRelations[Resources.Strings.GetString(4990)])));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this.SetParentRow(((System.Data.DataRow)(value)), this.Table.ParentRelations[Resources.Strings.GetString(4990)]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool IsWildcardViewTypeNull() {
                return this.IsNull(this.exportNavisworksViewTable.WildcardViewTypeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void SetWildcardViewTypeNull() {
                this[this.exportNavisworksViewTable.WildcardViewTypeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool IsWildcardViewDisciplineNull() {
                return this.IsNull(this.exportNavisworksViewTable.WildcardViewDisciplineColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void SetWildcardViewDisciplineNull() {
                this[this.exportNavisworksViewTable.WildcardViewDisciplineColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class ExportNavisworksSettingRow : System.Data.DataRow {
            private ExportNavisworksSettingDataTable exportNavisworksSettingTable;
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public global::System.Collections.Generic.IList<PlotterAndExporterDS.ExportNavisworksViewRow> GetExportNavisworksViewRowsBySortOrder() {
                global::System.Collections.Generic.SortedList<int, ExportNavisworksViewRow> sources = new global::System.Collections.Generic.SortedList<int, ExportNavisworksViewRow>();
                foreach (ExportNavisworksViewRow view in this.GetExportNavisworksViewRows()) {
                    if (((view.RowState != global::System.Data.DataRowState.Deleted) 
                                && (sources.ContainsKey(view.SortOrder) == false))) {
                        sources.Add(view.SortOrder, view);
                    }
                }
                return sources.Values;
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public global::System.Collections.Generic.List<ExportNavisworksViewRow> GetExportNavisworksViewRowsForViews(bool onlyThoseIncludedForExport) {
                global::System.Collections.Generic.List<ExportNavisworksViewRow> outputViews = new global::System.Collections.Generic.List<ExportNavisworksViewRow>();
                foreach (ExportNavisworksViewRow view in this.GetExportNavisworksViewRows()) {
                    if (((view.RowState != global::System.Data.DataRowState.Deleted) 
                                && ((view.IsNameViewSheetSet == false) 
                                && (view.IsSheet() == false)))) {
                        if (onlyThoseIncludedForExport) {
                            if (view.IncludeInExport) {
                                outputViews.Add(view);
                            }
                        }
                        else {
                            outputViews.Add(view);
                        }
                    }
                }
                return outputViews;
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public global::System.Collections.Generic.List<ExportNavisworksViewRow> GetExportNavisworksViewRowsForViewSheetSets(bool onlyThoseIncludedForExport) {
                global::System.Collections.Generic.List<ExportNavisworksViewRow> outputViews = new global::System.Collections.Generic.List<ExportNavisworksViewRow>();
                foreach (ExportNavisworksViewRow view in this.GetExportNavisworksViewRows()) {
                    if (((view.RowState != global::System.Data.DataRowState.Deleted) 
                                && view.IsNameViewSheetSet)) {
                        if (onlyThoseIncludedForExport) {
                            if (view.IncludeInExport) {
                                outputViews.Add(view);
                            }
                        }
                        else {
                            outputViews.Add(view);
                        }
                    }
                }
                return outputViews;
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public global::System.Collections.Generic.List<FileNamingParameter> GetExportNavisworksViewFileNamingParameters(bool orderBySortOrder) {
                global::System.Collections.Generic.List<FileNamingParameter> output = new global::System.Collections.Generic.List<FileNamingParameter>();
                FileNamingParameter wrapper = null;
                foreach (ExportNavisworksViewFileNameParameterRow param in this.GetExportNavisworksViewFileNameParameterRows()) {
                    if ((param.RowState != global::System.Data.DataRowState.Deleted)) {
                        wrapper = new FileNamingParameter();
                        wrapper.Name = param.ParameterName;
                        wrapper.IsCustomText1 = param.IsCustomText1;
                        wrapper.IsCustomText2 = param.IsCustomText2;
                        wrapper.IsProjectInformationParameter = param.IsProjectInformationParameter;
                        wrapper.SortOrder = param.SortOrder;
                        output.Add(wrapper);
                    }
                }
                if (orderBySortOrder) {
                    output.Sort();
                }
                return output;
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public global::System.Collections.Generic.List<FileNamingParameter> GetExportNavisworksCombinedFileNamingParameters(bool orderBySortOrder) {
                global::System.Collections.Generic.List<FileNamingParameter> output = new global::System.Collections.Generic.List<FileNamingParameter>();
                FileNamingParameter wrapper = null;
                foreach (ExportNavisworksCombinedFileNameParameterRow param in this.GetExportNavisworksCombinedFileNameParameterRows()) {
                    if ((param.RowState != global::System.Data.DataRowState.Deleted)) {
                        wrapper = new FileNamingParameter();
                        wrapper.Name = param.ParameterName;
                        wrapper.IsCustomText1 = param.IsCustomText1;
                        wrapper.IsCustomText2 = param.IsCustomText2;
                        wrapper.IsProjectInformationParameter = param.IsProjectInformationParameter;
                        wrapper.SortOrder = param.SortOrder;
                        output.Add(wrapper);
                    }
                }
                if (orderBySortOrder) {
                    output.Sort();
                }
                return output;
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void RebuildExportNavisworksViewFileNameParameters(global::System.Collections.Generic.List<FileNamingParameter> source, bool acceptDataSetChangesWhenDone) {
                foreach (ExportNavisworksViewFileNameParameterRow row in this.GetExportNavisworksViewFileNameParameterRows()) {
                    row.Delete();
                }
                PlotterAndExporterDS rootDS = ((PlotterAndExporterDS)(this.Table.DataSet));
                if (acceptDataSetChangesWhenDone) {
                    rootDS.AcceptChanges();
                }
                if ((source != null)) {
                    foreach (FileNamingParameter param in source) {
                        rootDS.ExportNavisworksViewFileNameParameter.AddExportNavisworksViewFileNameParameterRow(this, param.Name, param.IsProjectInformationParameter, param.IsCustomText1, param.IsCustomText2, param.SortOrder);
                    }
                }
                if (acceptDataSetChangesWhenDone) {
                    rootDS.AcceptChanges();
                }
            }
        }
    }
}

#pragma warning restore 1591
