namespace TELBEZO.RET.PlotterAndExporterData {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class PlotterAndExporterDS : global::System.Data.DataSet {
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class ExportDGNViewRow : global::System.Data.DataRow {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal ExportDGNViewRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.exportDgnViewTable = ((ExportDGNViewDataTable)(this.Table));
            }
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ExportDGNSettingID {
                get {
                    return ((global::System.Guid)(this[this.exportDgnViewTable.ExportDGNSettingIDColumn]));
                }
                set {
                    this[this.exportDgnViewTable.ExportDGNSettingIDColumn] = value;
                }
            }
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    return ((string)(this[this.exportDgnViewTable.NameColumn]));
                }
                set {
                    this[this.exportDgnViewTable.NameColumn] = value;
                }
            }
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SheetNumber {
                get {
                    return ((string)(this[this.exportDgnViewTable.SheetNumberColumn]));
                }
                set {
                    this[this.exportDgnViewTable.SheetNumberColumn] = value;
                }
            }
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ViewType {
                get {
                    return ((int)(this[this.exportDgnViewTable.ViewTypeColumn]));
                }
                set {
                    this[this.exportDgnViewTable.ViewTypeColumn] = value;
                }
            }
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int SortOrder {
                get {
                    return ((int)(this[this.exportDgnViewTable.SortOrderColumn]));
                }
                set {
                    this[this.exportDgnViewTable.SortOrderColumn] = value;
                }
            }
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IncludeInExport {
                get {
                    return ((bool)(this[this.exportDgnViewTable.IncludeInExportColumn]));
                }
                set {
                    this[this.exportDgnViewTable.IncludeInExportColumn] = value;
                }
            }
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNameWildcard {
                get {
                    return ((bool)(this[this.exportDgnViewTable.IsNameWildcardColumn]));
                }
                set {
                    this[this.exportDgnViewTable.IsNameWildcardColumn] = value;
                }
            }
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNameViewSheetSet {
                get {
                    return ((bool)(this[this.exportDgnViewTable.IsNameViewSheetSetColumn]));
                }
                set {
                    this[this.exportDgnViewTable.IsNameViewSheetSetColumn] = value;
                }
            }
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int WildcardViewType {
                get {
                    try {
                        return ((int)(this[this.exportDgnViewTable.WildcardViewTypeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Error occurred retrieving \'WildcardViewType\' row:\'ExportDGNViewRow\'" +
                                ". The value in the \'WildcardViewType\' column has a type that cannot be conv" +
                                "erted to the type expected by the typed method. Inspect the column for the pr" +
                                "oper type or enable \"Allow DBNull\".", e);
                    }
                }
                set {
                    this[this.exportDgnViewTable.WildcardViewTypeColumn] = value;
                }
            }
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int WildcardViewDiscipline {
                get {
                    try {
                        return ((int)(this[this.exportDgnViewTable.WildcardViewDisciplineColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Error occurred retrieving \'WildcardViewDiscipline\' row:\'ExportDGNViewRow\'" +
                                ". The value in the \'WildcardViewDiscipline\' column has a type that cannot be " +
                                "converted to the type expected by the typed method. Inspect the column for th" +
                                "e proper type or enable \"Allow DBNull\".", e);
                    }
                }
                set {
                    this[this.exportDgnViewTable.WildcardViewDisciplineColumn] = value;
                }
            }
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsWildcardCaseSensitive {
                get {
                    return ((bool)(this[this.exportDgnViewTable.IsWildcardCaseSensitiveColumn]));
                }
                set {
                    this[this.exportDgnViewTable.IsWildcardCaseSensitiveColumn] = value;
                }
            }
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string WildcardDescription {
                get {
                    return ((string)(this[this.exportDgnViewTable.WildcardDescriptionColumn]));
                }
                set {
                    this[this.exportDgnViewTable.WildcardDescriptionColumn] = value;
                }
            }
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool WildcardFilterByRevisionSequences {
                get {
                    return ((bool)(this[this.exportDgnViewTable.WildcardFilterByRevisionSequencesColumn]));
                }
                set {
                    this[this.exportDgnViewTable.WildcardFilterByRevisionSequencesColumn] = value;
                }
            }
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string WildcardRevisionCustomSequences {
                get {
                    return ((string)(this[this.exportDgnViewTable.WildcardRevisionCustomSequencesColumn]));
                }
                set {
                    this[this.exportDgnViewTable.WildcardRevisionCustomSequencesColumn] = value;
                }
            }
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool WildcardRevisionHighestIssued {
                get {
                    return ((bool)(this[this.exportDgnViewTable.WildcardRevisionHighestIssuedColumn]));
                }
                set {
                    this[this.exportDgnViewTable.WildcardRevisionHighestIssuedColumn] = value;
                }
            }
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool WildcardRevisionHighestDefined {
                get {
                    return ((bool)(this[this.exportDgnViewTable.WildcardRevisionHighestDefinedColumn]));
                }
                set {
                    this[this.exportDgnViewTable.WildcardRevisionHighestDefinedColumn] = value;
                }
            }
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string WildcardParameterFilterSettings {
                get {
                    return ((string)(this[this.exportDgnViewTable.WildcardParameterFilterSettingsColumn]));
                }
                set {
                    this[this.exportDgnViewTable.WildcardParameterFilterSettingsColumn] = value;
                }
            }
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ExportDGNSettingRow ExportDGNSettingRow {
                get {
                    return ((ExportDGNSettingRow)(this.GetParentRow(this.Table.ParentRelations["FK_ExportDGNView_ExportDGNSetting"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["FK_ExportDGNView_ExportDGNSetting"]);
                }
            }
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsWildcardViewTypeNull() {
                return this.IsNull(this.exportDgnViewTable.WildcardViewTypeColumn);
            }
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetWildcardViewTypeNull() {
                this[this.exportDgnViewTable.WildcardViewTypeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsWildcardViewDisciplineNull() {
                return this.IsNull(this.exportDgnViewTable.WildcardViewDisciplineColumn);
            }
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetWildcardViewDisciplineNull() {
                this[this.exportDgnViewTable.WildcardViewDisciplineColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class ExportDGNSettingRow : global::System.Data.DataRow {
            
            private ExportDGNSettingDataTable exportDGNSettingTable;
            
            /// <summary>
            /// Gets the views sorted by SortOrder
            /// </summary>
            /// <returns>The views.</returns>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public System.Collections.Generic.IList<PlotterAndExporterDS.ExportDGNViewRow> GetExportDGNViewRowsBySortOrder() {
                System.Collections.Generic.SortedList<int, PlotterAndExporterDS.ExportDGNViewRow> sorted = new System.Collections.Generic.SortedList<int, PlotterAndExporterDS.ExportDGNViewRow>();
                foreach (ExportDGNViewRow row in this.GetExportDGNViewRows()) {
                    if (row.RowState != System.Data.DataRowState.Deleted) {
                        if (!sorted.ContainsKey(row.SortOrder)) {
                            sorted.Add(row.SortOrder, row);
                        }
                    }
                }
        
                return sorted.Values;
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public System.Collections.Generic.List<PlotterAndExporterDS.ExportDGNViewRow> GetExportDGNViewRowsForViews(bool onlyThoseIncludedForExport) {
                System.Collections.Generic.List<ExportDGNViewRow> forViews = new System.Collections.Generic.List<ExportDGNViewRow>();
                foreach (ExportDGNViewRow row in this.GetExportDGNViewRows()) {
                    if ((row.RowState != System.Data.DataRowState.Deleted) && (!row.IsNameViewSheetSet) && (!row.IsSheet())) {
                        if (onlyThoseIncludedForExport == true) {
                            if (row.IncludeInExport) {
                                forViews.Add(row);
                            }
                        }
                        else {
                            forViews.Add(row);
                        }
                    }
                }
                return forViews;
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public System.Collections.Generic.List<PlotterAndExporterDS.ExportDGNViewRow> GetExportDGNViewRowsForSheets(bool onlyThoseIncludedForExport) {
                System.Collections.Generic.List<ExportDGNViewRow> forSheets = new System.Collections.Generic.List<ExportDGNViewRow>();
                foreach (ExportDGNViewRow row in this.GetExportDGNViewRows()) {
                    if ((row.RowState != System.Data.DataRowState.Deleted) && (!row.IsNameViewSheetSet) && (row.IsSheet())) {
                        if (onlyThoseIncludedForExport == true) {
                            if (row.IncludeInExport) {
                                forSheets.Add(row);
                            }
                        }
                        else {
                            forSheets.Add(row);
                        }
                    }
                }
                return forSheets;
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public System.Collections.Generic.List<PlotterAndExporterDS.ExportDGNViewRow> GetExportDGNViewRowsForViewSheetSets(bool onlyThoseIncludedForExport) {
                System.Collections.Generic.List<ExportDGNViewRow> forViewSheetSets = new System.Collections.Generic.List<ExportDGNViewRow>();
                foreach (ExportDGNViewRow row in this.GetExportDGNViewRows()) {
                    if ((row.RowState != System.Data.DataRowState.Deleted) && (row.IsNameViewSheetSet)) {
                        if (onlyThoseIncludedForExport == true) {
                            if (row.IncludeInExport) {
                                forViewSheetSets.Add(row);
                            }
                        }
                        else {
                            forViewSheetSets.Add(row);
                        }
                    }
                }
                return forViewSheetSets;
            }
            
            /// <summary>
            /// Returns an in-memory list of the view file naming parameters held by this setting.
            /// </summary>
            /// <returns></returns>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public System.Collections.Generic.List<FileNamingParameter> GetExportDGNViewFileNamingParameters(bool orderBySortOrder) {
                System.Collections.Generic.List<FileNamingParameter> fileNamingParameters = new System.Collections.Generic.List<FileNamingParameter>();
                FileNamingParameter newParameter = null;
                foreach (ExportDGNViewFileNameParameterRow param in this.GetExportDGNViewFileNameParameterRows()) {
                    if (param.RowState != System.Data.DataRowState.Deleted) {
                        newParameter = new FileNamingParameter();
                        newParameter.Name = param.ParameterName;
                        newParameter.IsCustomText1 = param.IsCustomText1;
                        newParameter.IsCustomText2 = param.IsCustomText2;
                        newParameter.IsProjectInformationParameter = param.IsProjectInformationParameter;
                        newParameter.SortOrder = param.SortOrder;
            
                        fileNamingParameters.Add(newParameter);
                    }
                }

                if (orderBySortOrder == true)
                {
                    fileNamingParameters.Sort();  //Sort by the SortOrder property
                }
        
                return fileNamingParameters;
            }
            
            /// <summary>
            /// Returns an in-memory list of the sheet file naming parameters held by this setting.
            /// </summary>
            /// <returns></returns>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public System.Collections.Generic.List<FileNamingParameter> GetExportDGNSheetFileNamingParameters(bool orderBySortOrder) {
                System.Collections.Generic.List<FileNamingParameter> fileNamingParameters = new System.Collections.Generic.List<FileNamingParameter>();
                FileNamingParameter newParameter = null;
                foreach (ExportDGNSheetFileNameParameterRow param in this.GetExportDGNSheetFileNameParameterRows()) {
                    if (param.RowState != System.Data.DataRowState.Deleted) {
                        newParameter = new FileNamingParameter();
                        newParameter.Name = param.ParameterName;
                        newParameter.IsCustomText1 = param.IsCustomText1;
                        newParameter.IsCustomText2 = param.IsCustomText2;
                        newParameter.IsProjectInformationParameter = param.IsProjectInformationParameter;
                        newParameter.SortOrder = param.SortOrder;
            
                        fileNamingParameters.Add(newParameter);
                    }
                }

                if (orderBySortOrder == true)
                {
                    fileNamingParameters.Sort();  //Sort by the SortOrder property
                }
        
                return fileNamingParameters;
            }

            /// <summary>
            /// Clears existing parameters from this data set and replaces them with the set of parameters provided.
            /// </summary>
            /// <param name="source">The parameters to include in this setting.</param>
            /// <param name="acceptDataSetChangesWhenDone">If true, completes by accepting changes to the containing dataset.</param>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void RebuildExportDGNViewFileNameParameters(System.Collections.Generic.List<FileNamingParameter> source, bool acceptDataSetChangesWhenDone) {
                //First delete all existing file naming parameters
                foreach (PlotterAndExporterDS.ExportDGNViewFileNameParameterRow row in this.GetExportDGNViewFileNameParameterRows()) {
                    row.Delete();
                }
        
                PlotterAndExporterDS parentDataSet = ((PlotterAndExporterDS)(this.Table.DataSet));
                if (acceptDataSetChangesWhenDone == true) {
                    parentDataSet.AcceptChanges();
                }
        
                //Maybe no parameters are set?
                if (source != null) {
                    //...then add new ones based on the provided file naming parameters
                    foreach (FileNamingParameter param in source) {
                        parentDataSet.ExportDGNViewFileNameParameter.AddExportDGNViewFileNameParameterRow(this, param.Name, param.IsProjectInformationParameter, param.IsCustomText1, param.IsCustomText2, param.SortOrder);
                    }
                }
                if (acceptDataSetChangesWhenDone == true) {
                    parentDataSet.AcceptChanges();
                }
            }
            
            /// <summary>
            /// Clears existing parameters from this data set and replaces them with the set of parameters provided.
            /// </summary>
            /// <param name="source">The parameters to include in this setting.</param>
            /// <param name="acceptDataSetChangesWhenDone">If true, completes by accepting changes to the containing dataset.</param>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void RebuildExportDGNSheetFileNameParameters(System.Collections.Generic.List<FileNamingParameter> source, bool acceptDataSetChangesWhenDone) {
                //First delete all existing file naming parameters
                foreach (PlotterAndExporterDS.ExportDGNSheetFileNameParameterRow row in this.GetExportDGNSheetFileNameParameterRows()) {
                    row.Delete();
                }
        
                PlotterAndExporterDS parentDataSet = ((PlotterAndExporterDS)(this.Table.DataSet));
                if (acceptDataSetChangesWhenDone == true) {
                    parentDataSet.AcceptChanges();
                }
        
                //Maybe no parameters are set?
                if (source != null) {
                    //...then add new ones based on the provided file naming parameters
                    foreach (FileNamingParameter param in source) {
                        parentDataSet.ExportDGNSheetFileNameParameter.AddExportDGNSheetFileNameParameterRow(this, param.Name, param.IsProjectInformationParameter, param.IsCustomText1, param.IsCustomText2, param.SortOrder);
                    }
                }
                if (acceptDataSetChangesWhenDone == true) {
                    parentDataSet.AcceptChanges();
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal ExportDGNSettingRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.exportDGNSettingTable = ((ExportDGNSettingDataTable)(this.Table));
            }
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ID {
                get {
                    return ((global::System.Guid)(this[this.exportDGNSettingTable.IDColumn]));
                }
                set {
                    this[this.exportDGNSettingTable.IDColumn] = value;
                }
            }
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid PlotAndExportConfigID {
                get {
                    return ((global::System.Guid)(this[this.exportDGNSettingTable.PlotAndExportConfigIDColumn]));
                }
                set {
                    this[this.exportDGNSettingTable.PlotAndExportConfigIDColumn] = value;
                }
            }
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IncludeInExport {
                get {
                    return ((bool)(this[this.exportDGNSettingTable.IncludeInExportColumn]));
                }
                set {
                    this[this.exportDGNSettingTable.IncludeInExportColumn] = value;
                }
            }
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ExportToFolder {
                get {
                    return ((string)(this[this.exportDGNSettingTable.ExportToFolderColumn]));
                }
                set {
                    this[this.exportDGNSettingTable.ExportToFolderColumn] = value;
                }
            }
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool CreateDateStampedSubfolder {
                get {
                    return ((bool)(this[this.exportDGNSettingTable.CreateDateStampedSubfolderColumn]));
                }
                set {
                    this[this.exportDGNSettingTable.CreateDateStampedSubfolderColumn] = value;
                }
            }
        }
    }
}
