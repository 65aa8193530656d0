namespace TELBEZO.RET.PlotterAndExporterData {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class PlotterAndExporterDS : global::System.Data.DataSet {
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class ExportDWFDWFxViewRow : global::System.Data.DataRow {
        
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int WildcardViewType {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    try {
                        return ((int)(this[this.exportDWFViewTable.WildcardViewTypeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Error en el valor en la columna \'WildcardViewType\'.", e);
                    }
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.exportDWFViewTable.WildcardViewTypeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int WildcardViewDiscipline {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    try {
                        return ((int)(this[this.exportDWFViewTable.WildcardViewDisciplineColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Error en el valor en la columna \'WildcardViewDiscipline\'.", e);
                    }
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.exportDWFViewTable.WildcardViewDisciplineColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsWildcardCaseSensitive {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((bool)(this[this.exportDWFViewTable.IsWildcardCaseSensitiveColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.exportDWFViewTable.IsWildcardCaseSensitiveColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string WildcardDescription {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((string)(this[this.exportDWFViewTable.WildcardDescriptionColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.exportDWFViewTable.WildcardDescriptionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool WildcardFilterByRevisionSequences {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((bool)(this[this.exportDWFViewTable.WildcardFilterByRevisionSequencesColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.exportDWFViewTable.WildcardFilterByRevisionSequencesColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string WildcardRevisionCustomSequences {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((string)(this[this.exportDWFViewTable.WildcardRevisionCustomSequencesColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.exportDWFViewTable.WildcardRevisionCustomSequencesColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool WildcardRevisionHighestIssued {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((bool)(this[this.exportDWFViewTable.WildcardRevisionHighestIssuedColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.exportDWFViewTable.WildcardRevisionHighestIssuedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool WildcardRevisionHighestDefined {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((bool)(this[this.exportDWFViewTable.WildcardRevisionHighestDefinedColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.exportDWFViewTable.WildcardRevisionHighestDefinedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string WildcardParameterFilterSettings {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((string)(this[this.exportDWFViewTable.WildcardParameterFilterSettingsColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.exportDWFViewTable.WildcardParameterFilterSettingsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public ExportDWFDWFxSettingRow ExportDWFDWFxSettingRow {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((ExportDWFDWFxSettingRow)(this.GetParentRow(this.Table.ParentRelations["FK_ExportDWFDWFxView_ExportDWFDWFxSetting"])));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["FK_ExportDWFDWFxView_ExportDWFDWFxSetting"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsWildcardViewTypeNull() {
                return this.IsNull(this.exportDWFViewTable.WildcardViewTypeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetWildcardViewTypeNull() {
                this[this.exportDWFViewTable.WildcardViewTypeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsWildcardViewDisciplineNull() {
                return this.IsNull(this.exportDWFViewTable.WildcardViewDisciplineColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetWildcardViewDisciplineNull() {
                this[this.exportDWFViewTable.WildcardViewDisciplineColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class ExportDWFDWFxSettingRow : global::System.Data.DataRow {
            private ExportDWFDWFxSettingDataTable exportSettingTable;
        
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public System.Guid ID {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((global::System.Guid)(this[this.exportSettingTable.IDColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.exportSettingTable.IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public System.Guid PlotAndExportConfigID {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((global::System.Guid)(this[this.exportSettingTable.PlotAndExportConfigIDColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.exportSettingTable.PlotAndExportConfigIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IncludeInExport {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((bool)(this[this.exportSettingTable.IncludeInExportColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.exportSettingTable.IncludeInExportColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string ExportToFolder {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((string)(this[this.exportSettingTable.ExportToFolderColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.exportSettingTable.ExportToFolderColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool CreateDateStampedSubfolder {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((bool)(this[this.exportSettingTable.CreateDateStampedSubfolderColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.exportSettingTable.CreateDateStampedSubfolderColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool CreateTimeStampedSubfolder {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((bool)(this[this.exportSettingTable.CreateTimeStampedSubfolderColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.exportSettingTable.CreateTimeStampedSubfolderColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool ExportToDWFx {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((bool)(this[this.exportSettingTable.ExportToDWFxColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.exportSettingTable.ExportToDWFxColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool ExportToDWF {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((bool)(this[this.exportSettingTable.ExportToDWFColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.exportSettingTable.ExportToDWFColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool ExportToSingleFile {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((bool)(this[this.exportSettingTable.ExportToSingleFileColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.exportSettingTable.ExportToSingleFileColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool ExportObjectElementProperties {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((bool)(this[this.exportSettingTable.ExportObjectElementPropertiesColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.exportSettingTable.ExportObjectElementPropertiesColumn] = value;
                }
            }
            
            /// <summary>
            /// Get a collection of all child <see cref="ExportDWFDWFxViewRow"/> rows.
            /// </summary>
            /// <returns>
            ///  Collection of <see cref="ExportDWFDWFxViewRow"/> rows if this row has related rows; otherwise; an empty collection.
            /// </returns>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public System.Collections.Generic.IList<ExportDWFDWFxViewRow> GetExportDWFDWFxViewRowsBySortOrder() {
                System.Collections.Generic.SortedList<int, ExportDWFDWFxViewRow> orderedElements = new System.Collections.Generic.SortedList<int, ExportDWFDWFxViewRow>();
                foreach (PlotterAndExporterDS.ExportDWFDWFxViewRow childRow in this.GetExportDWFDWFxViewRows()) {
                    if ((childRow.RowState != global::System.Data.DataRowState.Deleted))
                    {
                        if (!orderedElements.ContainsKey(childRow.SortOrder)) {
                            orderedElements.Add(childRow.SortOrder, childRow);
                        }
                    }
                }
                return orderedElements.Values;
            }
            
            /// <summary>
            /// Get a list of all child <see cref="ExportDWFDWFxViewRow"/> rows for a plot or export
            /// configuration that meet a certain criteria.
            /// </summary>
            /// <param name="onlyThoseIncludedForExport"></param>
            /// If true, the method only returns the child <see cref="ExportDWFDWFxViewRow"/> rows
            /// flagged for inclusion in the plot; otherwise, all the child rows are included
            /// regardless of their inclusion for export.
            /// <returns>
            /// A list of <see cref="ExportDWFDWFxViewRow"/> rows that meet the criteria.
            /// </returns>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public System.Collections.Generic.List<ExportDWFDWFxViewRow> GetExportDWFDWFxViewRowsForViews(bool onlyThoseIncludedForExport) {
                System.Collections.Generic.List<ExportDWFDWFxViewRow> exportDWFDWFxViewRowList = new System.Collections.Generic.List<ExportDWFDWFxViewRow>();
                foreach (PlotterAndExporterDS.ExportDWFDWFxViewRow childRow in this.GetExportDWFDWFxViewRows()) {
                    if ((childRow.RowState != global::System.Data.DataRowState.Deleted))
                    {
                        if ((!childRow.IsNameViewSheetSet && !childRow.IsSheet())) {
                            if (onlyThoseIncludedForExport) {
                                if (childRow.IncludeInExport) {
                                    exportDWFDWFxViewRowList.Add(childRow);
                                }
                            }
                            else {
                                exportDWFDWFxViewRowList.Add(childRow);
                            }
                        }
                    }
                }
                return exportDWFDWFxViewRowList;
            }
            
            /// <summary>
            /// Get a list of all child <see cref="ExportDWFDWFxViewRow"/> rows for a plot or export
            /// configuration that meet a certain criteria.
            /// </summary>
            /// <param name="onlyThoseIncludedForExport"></param>
            /// If true, the method only returns the child <see cref="ExportDWFDWFxViewRow"/> rows
            /// flagged for inclusion in the plot; otherwise, all the child rows are included
            /// regardless of their inclusion for export.
            /// <returns>
            /// A list of <see cref="ExportDWFDWFxViewRow"/> rows that meet the criteria.
            /// </returns>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public System.Collections.Generic.List<ExportDWFDWFxViewRow> GetExportDWFDWFxViewRowsForSheets(bool onlyThoseIncludedForExport) {
                System.Collections.Generic.List<ExportDWFDWFxViewRow> exportDWFDWFxViewRowList = new System.Collections.Generic.List<ExportDWFDWFxViewRow>();
                foreach (PlotterAndExporterDS.ExportDWFDWFxViewRow childRow in this.GetExportDWFDWFxViewRows()) {
                    if ((childRow.RowState != global::System.Data.DataRowState.Deleted))
                    {
                        if ((!childRow.IsNameViewSheetSet && childRow.IsSheet())) {
                            if (onlyThoseIncludedForExport) {
                                if (childRow.IncludeInExport) {
                                    exportDWFDWFxViewRowList.Add(childRow);
                                }
                            }
                            else {
                                exportDWFDWFxViewRowList.Add(childRow);
                            }
                        }
                    }
                }
                return exportDWFDWFxViewRowList;
            }
            
            /// <summary>
            /// Get a list of all child <see cref="ExportDWFDWFxViewRow"/> rows for a plot or export
            /// configuration that meet a certain criteria.
            /// </summary>
            /// <param name="onlyThoseIncludedForExport"></param>
            /// If true, the method only returns the child <see cref="ExportDWFDWFxViewRow"/> rows
            /// flagged for inclusion in the plot; otherwise, all the child rows are included
            /// regardless of their inclusion for export.
            /// <returns>
            /// A list of <see cref="ExportDWFDWFxViewRow"/> rows that meet the criteria.
            /// </returns>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public System.Collections.Generic.List<ExportDWFDWFxViewRow> GetExportDWFDWFxViewRowsForViewSheetSets(bool onlyThoseIncludedForExport) {
                System.Collections.Generic.List<ExportDWFDWFxViewRow> exportDWFDWFxViewRowList = new System.Collections.Generic.List<ExportDWFDWFxViewRow>();
                foreach (PlotterAndExporterDS.ExportDWFDWFxViewRow childRow in this.GetExportDWFDWFxViewRows()) {
                    if ((childRow.RowState != global::System.Data.DataRowState.Deleted))
                    {
                        if (childRow.IsNameViewSheetSet) {
                            if (onlyThoseIncludedForExport) {
                                if (childRow.IncludeInExport) {
                                    exportDWFDWFxViewRowList.Add(childRow);
                                }
                            }
                            else {
                                exportDWFDWFxViewRowList.Add(childRow);
                            }
                        }
                    }
                }
                return exportDWFDWFxViewRowList;
            }
            
            /// <summary>
            /// Get a list of all child <see cref="ExportDWFDWFxViewFileNameParameterRow"/> rows
            /// wrapped in a list of FileNamingParameter objects.
            /// </summary>
            /// <param name="orderBySortOrder"></param>
            /// If true, orders the file naming parameters based on their natural order. Otherwise
            /// returns the naming parameters in no explict order.
            /// <returns>
            /// List of FileNamingParameter objects for all child rows that are not deleted.
            /// </returns>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public System.Collections.Generic.List<FileNamingParameter> GetExportDWFDWFxViewFileNamingParameters(bool orderBySortOrder) {
                System.Collections.Generic.List<FileNamingParameter> fileNamingParameterList = new System.Collections.Generic.List<FileNamingParameter>();
                FileNamingParameter tempFakeFileNamingParameterForInstatiation = null;
                foreach (PlotterAndExporterDS.ExportDWFDWFxViewFileNameParameterRow childRow in this.GetExportDWFDWFxViewFileNameParameterRows()) {
                    if ((childRow.RowState != global::System.Data.DataRowState.Deleted))
                    {
                        tempFakeFileNamingParameterForInstatiation = new FileNamingParameter();
                        tempFakeFileNamingParameterForInstatiation.Name = childRow.ParameterName;
                        tempFakeFileNamingParameterForInstatiation.IsCustomText1 = childRow.IsCustomText1;
                        tempFakeFileNamingParameterForInstatiation.IsCustomText2 = childRow.IsCustomText2;
                        tempFakeFileNamingParameterForInstatiation.IsProjectInformationParameter = childRow.IsProjectInformationParameter;
                        tempFakeFileNamingParameterForInstatiation.SortOrder = childRow.SortOrder;
                        fileNamingParameterList.Add(tempFakeFileNamingParameterForInstatiation);
                    }
                }
                if (orderBySortOrder) {
                    fileNamingParameterList.Sort();
                }
                return fileNamingParameterList;
            }
            
            /// <summary>
            /// Get a list of all child <see cref="ExportDWFDWFxSheetFileNameParameterRow"/> rows
            /// wrapped in a list of FileNamingParameter objects.
            /// </summary>
            /// <param name="orderBySortOrder"></param>
            /// If true, orders the file naming parameters based on their natural order. Otherwise
            /// returns the naming parameters in no explict order.
            /// <returns>
            /// List of FileNamingParameter objects for all child rows that are not deleted.
            /// </returns>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public System.Collections.Generic.List<FileNamingParameter> GetExportDWFDWFxSheetFileNamingParameters(bool orderBySortOrder) {
                System.Collections.Generic.List<FileNamingParameter> fileNamingParameterList = new System.Collections.Generic.List<FileNamingParameter>();
                FileNamingParameter tempFakeFileNamingParameterForInstatiation = null;
                foreach (PlotterAndExporterDS.ExportDWFDWFxSheetFileNameParameterRow childRow in this.GetExportDWFDWFxSheetFileNameParameterRows()) {
                    if ((childRow.RowState != global::System.Data.DataRowState.Deleted))
                    {
                        tempFakeFileNamingParameterForInstatiation = new FileNamingParameter();
                        tempFakeFileNamingParameterForInstatiation.Name = childRow.ParameterName;
                        tempFakeFileNamingParameterForInstatiation.IsCustomText1 = childRow.IsCustomText1;
                        tempFakeFileNamingParameterForInstatiation.IsCustomText2 = childRow.IsCustomText2;
                        tempFakeFileNamingParameterForInstatiation.IsProjectInformationParameter = childRow.IsProjectInformationParameter;
                        tempFakeFileNamingParameterForInstatiation.SortOrder = childRow.SortOrder;
                        fileNamingParameterList.Add(tempFakeFileNamingParameterForInstatiation);
                    }
                }
                if (orderBySortOrder) {
                    fileNamingParameterList.Sort();
                }
                return fileNamingParameterList;
            }
            
            /// <summary>
            /// Get a list of all child <see cref="ExportDWFDWFxCombinedFileNameParameterRow"/> rows
            /// wrapped in a list of FileNamingParameter objects.
            /// </summary>
            /// <param name="orderBySortOrder"></param>
            /// If true, orders the file naming parameters based on their natural order. Otherwise
            /// returns the naming parameters in no explict order.
            /// <returns>
            /// List of FileNamingParameter objects for all child rows that are not deleted.
            /// </returns>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public System.Collections.Generic.List<FileNamingParameter> GetExportDWFDWFxCombinedFileNamingParameters(bool orderBySortOrder) {
                System.Collections.Generic.List<FileNamingParameter> fileNamingParameterList = new System.Collections.Generic.List<FileNamingParameter>();
                FileNamingParameter tempFakeFileNamingParameterForInstatiation = null;
                foreach (PlotterAndExporterDS.ExportDWFDWFxCombinedFileNameParameterRow childRow in this.GetExportDWFDWFxCombinedFileNameParameterRows()) {
                    if ((childRow.RowState != global::System.Data.DataRowState.Deleted))
                    {
                        tempFakeFileNamingParameterForInstatiation = new FileNamingParameter();
                        tempFakeFileNamingParameterForInstatiation.Name = childRow.ParameterName;
                        tempFakeFileNamingParameterForInstatiation.IsCustomText1 = childRow.IsCustomText1;
                        tempFakeFileNamingParameterForInstatiation.IsCustomText2 = childRow.IsCustomText2;
                        tempFakeFileNamingParameterForInstatiation.IsProjectInformationParameter = childRow.IsProjectInformationParameter;
                        tempFakeFileNamingParameterForInstatiation.SortOrder = childRow.SortOrder;
                        fileNamingParameterList.Add(tempFakeFileNamingParameterForInstatiation);
                    }
                }
                if (orderBySortOrder) {
                    fileNamingParameterList.Sort();
                }
                return fileNamingParameterList;
            }
            
            /// <summary>
            /// Adds ExportDWFDWFxViewFileNameParameter rows to the data set for a given list of
            /// FileNamingParameter objects. This method wipes out the value of
            /// ExportDWFDWFxViewFileNameParameter for the current plot or export configuration
            /// setting row and then rebuilds it for the new data.
            /// </summary>
            /// <param name="source"></param>
            /// The list of file naming parameters to add to the data set.
            /// <param name="acceptDataSetChangesWhenDone"></param>
            /// Determines whether to call acceptChanges on this data set. False indicates that the
            /// changes to this and the ExportDWFDWFxViewFileNameParameter table will remain
            /// "uncommitted."
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void RebuildExportDWFDWFxViewFileNameParameters(System.Collections.Generic.List<FileNamingParameter> source, bool acceptDataSetChangesWhenDone) {
                foreach (PlotterAndExporterDS.ExportDWFDWFxViewFileNameParameterRow childRow in this.GetExportDWFDWFxViewFileNameParameterRows()) {
                    childRow.Delete();
                }
                PlotterAndExporterDS plotterAndExporterDataSetInstance = ((PlotterAndExporterDS)(this.Table.DataSet));
                if (acceptDataSetChangesWhenDone) {
                    plotterAndExporterDataSetInstance.AcceptChanges();
                }
                if ((source != null)) {
                    foreach (FileNamingParameter fileNamingParam in source) {
                        plotterAndExporterDataSetInstance.ExportDWFDWFxViewFileNameParameter.AddExportDWFDWFxViewFileNameParameterRow(this, fileNamingParam.Name, fileNamingParam.IsProjectInformationParameter, fileNamingParam.IsCustomText1, fileNamingParam.IsCustomText2, fileNamingParam.SortOrder);
                    }
                }
                if (acceptDataSetChangesWhenDone) {
                    plotterAndExporterDataSetInstance.AcceptChanges();
                }
            }
            
            /// <summary>
            /// Adds ExportDWFDWFxSheetFileNameParameter rows to the data set for a given list of
            /// FileNamingParameter objects. This method wipes out the value of
            /// ExportDWFDWFxSheetFileNameParameter for the current plot or export configuration
            /// setting row and then rebuilds it for the new data.
            /// </summary>
            /// <param name="source"></param>
            /// The list of file naming parameters to add to the data set.
            /// <param name="acceptDataSetChangesWhenDone"></param>
            /// Determines whether to call acceptChanges on this data set. False indicates that the
            /// changes to this and the ExportDWFDWFxSheetFileNameParameter table will remain
            /// "uncommitted."
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void RebuildExportDWFDWFxSheetFileNameParameters(System.Collections.Generic.List<FileNamingParameter> source, bool acceptDataSetChangesWhenDone) {
                foreach (PlotterAndExporterDS.ExportDWFDWFxSheetFileNameParameterRow childRow in this.GetExportDWFDWFxSheetFileNameParameterRows()) {
                    childRow.Delete();
                }
                PlotterAndExporterDS plotterAndExporterDataSetInstance = ((PlotterAndExporterDS)(this.Table.DataSet));
                if (acceptDataSetChangesWhenDone) {
                    plotterAndExporterDataSetInstance.AcceptChanges();
                }
                if ((source != null)) {
                    foreach (FileNamingParameter fileNamingParam in source) {
                        plotterAndExporterDataSetInstance.ExportDWFDWFxSheetFileNameParameter.AddExportDWFDWFxSheetFileNameParameterRow(this, fileNamingParam.Name, fileNamingParam.IsProjectInformationParameter, fileNamingParam.IsCustomText1, fileNamingParam.IsCustomText2, fileNamingParam.SortOrder);
                    }
                }
                if (acceptDataSetChangesWhenDone) {
                    plotterAndExporterDataSetInstance.AcceptChanges();
                }
            }
            
            /// <summary>
            /// Adds ExportDWFDWFxCombinedFileNameParameter rows to the data set for a given list of
            /// FileNamingParameter objects. This method wipes out the value of
            /// ExportDWFDWFxCombinedFileNameParameter for the current plot or export configuration
            /// setting row and then rebuilds it for the new data.
            /// </summary>
            /// <param name="source"></param>
            /// The list of file naming parameters to add to the data set.
            /// <param name="acceptDataSetChangesWhenDone"></param>
            /// Determines whether to call acceptChanges on this data set. False indicates that the
            /// changes to this and the ExportDWFDWFxCombinedFileNameParameter table will remain
            /// "uncommitted."
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void RebuildExportDWFDWFxCombinedFileNameParameters(System.Collections.Generic.List<FileNamingParameter> source, bool acceptDataSetChangesWhenDone) {
                foreach (PlotterAndExporterDS.ExportDWFDWFxCombinedFileNameParameterRow childRow in this.GetExportDWFDWFxCombinedFileNameParameterRows()) {
                    childRow.Delete();
                }
                PlotterAndExporterDS plotterAndExporterDataSetInstance = ((PlotterAndExporterDS)(this.Table.DataSet));
                if (acceptDataSetChangesWhenDone) {
                    plotterAndExporterDataSetInstance.AcceptChanges();
                }
                if ((source != null)) {
                    foreach (FileNamingParameter fileNamingParam in source) {
                        plotterAndExporterDataSetInstance.ExportDWFDWFxCombinedFileNameParameter.AddExportDWFDWFxCombinedFileNameParameterRow(this, fileNamingParam.Name, fileNamingParam.IsProjectInformationParameter, fileNamingParam.IsCustomText1, fileNamingParam.IsCustomText2, fileNamingParam.SortOrder);
                    }
                }
                if (acceptDataSetChangesWhenDone) {
                    plotterAndExporterDataSetInstance.AcceptChanges();
                }
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal ExportDWFDWFxSettingRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.exportSettingTable = ((ExportDWFDWFxSettingDataTable)(this.Table));
            }
        }
    }
}
#pragma warning restore 1591
