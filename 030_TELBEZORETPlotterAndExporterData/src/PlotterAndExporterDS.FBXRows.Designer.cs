#pragma warning disable 1591

namespace TELBEZO.RET.PlotterAndExporterData {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class PlotterAndExporterDS : global::System.Data.DataSet {
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class ExportFBXViewRow : global::System.Data.DataRow {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public ExportFBXSettingRow ExportFBXSettingRow {
                [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((ExportFBXSettingRow)(this.GetParentRow(this.Table.ParentRelations["FK_ExportFBXView_ExportFBXSetting"])));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["FK_ExportFBXView_ExportFBXSetting"]);
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool IsWildcardViewTypeNull() {
                return this.IsNull(this.exportFBXViewTable.WildcardViewTypeColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void SetWildcardViewTypeNull() {
                this[this.exportFBXViewTable.WildcardViewTypeColumn] = global::System.Convert.DBNull;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool IsWildcardViewDisciplineNull() {
                return this.IsNull(this.exportFBXViewTable.WildcardViewDisciplineColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void SetWildcardViewDisciplineNull() {
                this[this.exportFBXViewTable.WildcardViewDisciplineColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public class ExportFBXSettingRow : global::System.Data.DataRow {
            
            private ExportFBXSettingDataTable settingTable;

            [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public global::System.Collections.Generic.IList<ExportFBXViewRow> GetExportFBXViewRowsBySortOrder() {
                System.Collections.Generic.SortedList<int, ExportFBXViewRow> sortedList = new System.Collections.Generic.SortedList<int, ExportFBXViewRow>();
                foreach(ExportFBXViewRow row in this.GetExportFBXViewRows()) {
                    if((row.RowState != global::System.Data.DataRowState.Deleted) && (sortedList.ContainsKey(row.SortOrder) == false)){
                        sortedList.Add(row.SortOrder, row);
                    }
                }
                return sortedList.Values;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public global::System.Collections.Generic.List<ExportFBXViewRow> GetExportFBXViewRowsForViews(bool onlyThoseIncludedForExport) {
                System.Collections.Generic.List<ExportFBXViewRow> exportViews = new System.Collections.Generic.List<ExportFBXViewRow>();
                foreach(ExportFBXViewRow row in this.GetExportFBXViewRows()) {
                    if((row.RowState != System.Data.DataRowState.Deleted) && (row.IsNameViewSheetSet == false) && (row.IsSheet() == false)) {
                        if(onlyThoseIncludedForExport) {
                            if(row.IncludeInExport == true) {
                                exportViews.Add(row);
                            }
                        }
                        else {
                            exportViews.Add(row);
                        }
                    }//if((row.RowState != System.Data.DataRowState.Deleted) && (row.IsNameViewSheetSet == false) && (row.IsSheet() == false))
                }//foreach(ExportFBXViewRow row in this.GetExportFBXViewRows())
                
                return exportViews;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public global::System.Collections.Generic.List<ExportFBXViewRow> GetExportFBXViewRowsForViewSheetSets(bool onlyThoseIncludedForExport) {
                System.Collections.Generic.List<ExportFBXViewRow> exportViewSheetSets = new System.Collections.Generic.List<ExportFBXViewRow>();
                foreach(ExportFBXViewRow row in this.GetExportFBXViewRows()) {
                    if((row.RowState != System.Data.DataRowState.Deleted) && (row.IsNameViewSheetSet == true)) {
                        if(onlyThoseIncludedForExport) {
                            if(row.IncludeInExport == true) {
                                exportViewSheetSets.Add(row);
                            }
                        }
                        else {
                            exportViewSheetSets.Add(row);
                        }
                    }//if((row.RowState != System.Data.DataRowState.Deleted) && (row.IsNameViewSheetSet == true))
                }//foreach(ExportFBXViewRow row in this.GetExportFBXViewRows())
                
                return exportViewSheetSets;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public global::System.Collections.Generic.List<FileNamingParameter> GetExportFBXViewFileNamingParameters(bool orderBySortOrder) {
                System.Collections.Generic.List<FileNamingParameter> listFileNamingParameters = new System.Collections.Generic.List<FileNamingParameter>();
                FileNamingParameter fnp = null;
                foreach(ExportFBXViewFileNameParameterRow row in this.GetExportFBXViewFileNameParameterRows()) {
                    if(row.RowState != System.Data.DataRowState.Deleted) {
                        fnp = new FileNamingParameter();
                        fnp.Name = row.ParameterName;
                        fnp.IsCustomText1 = row.IsCustomText1;
                        fnp.IsCustomText2 = row.IsCustomText2;
                        fnp.IsProjectInformationParameter = row.IsProjectInformationParameter;
                        fnp.SortOrder = row.SortOrder;
                        listFileNamingParameters.Add(fnp);
                    }
                }//foreach(ExportFBXViewFileNameParameterRow row in this.GetExportFBXViewFileNameParameterRows())

                if(orderBySortOrder) {
                    listFileNamingParameters.Sort();
                }

                return listFileNamingParameters;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public global::System.Collections.Generic.List<FileNamingParameter> GetExportFBXCombinedFileNamingParameters(bool orderBySortOrder) {
                System.Collections.Generic.List<FileNamingParameter> listFileNamingParameters = new System.Collections.Generic.List<FileNamingParameter>();
                FileNamingParameter fnp = null;
                foreach(ExportFBXCombinedFileNameParameterRow row in this.GetExportFBXCombinedFileNameParameterRows()) {
                    if(row.RowState != System.Data.DataRowState.Deleted) {
                        fnp = new FileNamingParameter();
                        fnp.Name = row.ParameterName;
                        fnp.IsCustomText1 = row.IsCustomText1;
                        fnp.IsCustomText2 = row.IsCustomText2;
                        fnp.IsProjectInformationParameter = row.IsProjectInformationParameter;
                        fnp.SortOrder = row.SortOrder;
                        listFileNamingParameters.Add(fnp);
                    }
                }//foreach(ExportFBXCombinedFileNameParameterRow row in this.GetExportFBXCombinedFileNameParameterRows())

                if(orderBySortOrder) {
                    listFileNamingParameters.Sort();
                }

                return listFileNamingParameters;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void RebuildExportFBXViewFileNameParameters(System.Collections.Generic.List<FileNamingParameter> source, bool acceptDataSetChangesWhenDone) {
                foreach(ExportFBXViewFileNameParameterRow row in this.GetExportFBXViewFileNameParameterRows()) {

                    row.Delete();
                }
                PlotterAndExporterDS ds = (PlotterAndExporterDS)this.Table.DataSet;
                if(acceptDataSetChangesWhenDone) {
                    ds.AcceptChanges();
                }
                if(source != null) {
                    foreach(FileNamingParameter fnp in source) {
                        ds.ExportFBXViewFileNameParameter.AddExportFBXViewFileNameParameterRow(this, fnp.Name, fnp.IsProjectInformationParameter, fnp.IsCustomText1, fnp.IsCustomText2, fnp.SortOrder);
                    }
                }
                if(acceptDataSetChangesWhenDone) {
                    ds.AcceptChanges();
                }
            }

            [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void RebuildExportFBXCombinedFileNameParameters(System.Collections.Generic.List<FileNamingParameter> source, bool acceptDataSetChangesWhenDone) {
                foreach(ExportFBXCombinedFileNameParameterRow row in this.GetExportFBXCombinedFileNameParameterRows()) {
                    row.Delete();
                }
                PlotterAndExporterDS ds = (PlotterAndExporterDS)this.Table.DataSet;
                if(acceptDataSetChangesWhenDone) {
                    ds.AcceptChanges();
                }
                if(source != null) {
                    foreach(FileNamingParameter fnp in source) {
                        ds.ExportFBXCombinedFileNameParameter.AddExportFBXCombinedFileNameParameterRow(this, fnp.Name, fnp.IsProjectInformationParameter, fnp.IsCustomText1, fnp.IsCustomText2, fnp.SortOrder);
                    }
                }
                if(acceptDataSetChangesWhenDone) {
                    ds.AcceptChanges();
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal ExportFBXSettingRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.settingTable = ((ExportFBXSettingDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public System.Guid ID {
                [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((global::System.Guid)(this[this.settingTable.IDColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.settingTable.IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public System.Guid PlotAndExportConfigID {
                [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((global::System.Guid)(this[this.settingTable.PlotAndExportConfigIDColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.settingTable.PlotAndExportConfigIDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IncludeInExport {
                [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((bool)(this[this.settingTable.IncludeInExportColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.settingTable.IncludeInExportColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string ExportToFolder {
                [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((string)(this[this.settingTable.ExportToFolderColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.settingTable.ExportToFolderColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool CreateDateStampedSubfolder {
                [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((bool)(this[this.settingTable.CreateDateStampedSubfolderColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.settingTable.CreateDateStampedSubfolderColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool CreateTimeStampedSubfolder {
                [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((bool)(this[this.settingTable.CreateTimeStampedSubfolderColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.settingTable.CreateTimeStampedSubfolderColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool ExportToSingleFile {
                [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((bool)(this[this.settingTable.ExportToSingleFileColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.settingTable.ExportToSingleFileColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool UseLevelsOfDetail {
                [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((bool)(this[this.settingTable.UseLevelsOfDetailColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.settingTable.UseLevelsOfDetailColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool WithoutBoundaryEdges {
                [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((bool)(this[this.settingTable.WithoutBoundaryEdgesColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.settingTable.WithoutBoundaryEdgesColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string ViewFileNameSeparator {
                [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((string)(this[this.settingTable.ViewFileNameSeparatorColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.settingTable.ViewFileNameSeparatorColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string ViewFileNameCustomText1 {
                [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((string)(this[this.settingTable.ViewFileNameCustomText1Column]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.settingTable.ViewFileNameCustomText1Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string ViewFileNameCustomText2 {
                [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((string)(this[this.settingTable.ViewFileNameCustomText2Column]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.settingTable.ViewFileNameCustomText2Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool ViewFileNameAppendDateTime {
                [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((bool)(this[this.settingTable.ViewFileNameAppendDateTimeColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.settingTable.ViewFileNameAppendDateTimeColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string CombinedFileNameSeparator {
                [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((string)(this[this.settingTable.CombinedFileNameSeparatorColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.settingTable.CombinedFileNameSeparatorColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string CombinedFileNameCustomText1 {
                [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((string)(this[this.settingTable.CombinedFileNameCustomText1Column]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.settingTable.CombinedFileNameCustomText1Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string CombinedFileNameCustomText2 {
                [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((string)(this[this.settingTable.CombinedFileNameCustomText2Column]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.settingTable.CombinedFileNameCustomText2Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool CombinedFileNameAppendDateTime {
                [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((bool)(this[this.settingTable.CombinedFileNameAppendDateTimeColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.settingTable.CombinedFileNameAppendDateTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public PlotAndExportConfigRow PlotAndExportConfigRow {
                [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((PlotAndExportConfigRow)(this.GetParentRow(this.Table.ParentRelations["FK_ExportFBXSetting_PlotAndExportConfig"])));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["FK_ExportFBXSetting_PlotAndExportConfig"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public ExportFBXViewRow[] GetExportFBXViewRows() {
                if ((this.Table.ChildRelations["FK_ExportFBXView_ExportFBXSetting"] == null)) {
                    return new ExportFBXViewRow[0];
                }
                else {
                    return ((ExportFBXViewRow[])(base.GetChildRows(this.Table.ChildRelations["FK_ExportFBXView_ExportFBXSetting"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public ExportFBXViewFileNameParameterRow[] GetExportFBXViewFileNameParameterRows() {
                if ((this.Table.ChildRelations["FK_ExportFBXViewFileNameParameter_ExportFBXSetting"] == null)) {
                    return new ExportFBXViewFileNameParameterRow[0];
                }
                else {
                    return ((ExportFBXViewFileNameParameterRow[])(base.GetChildRows(this.Table.ChildRelations["FK_ExportFBXViewFileNameParameter_ExportFBXSetting"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public ExportFBXCombinedFileNameParameterRow[] GetExportFBXCombinedFileNameParameterRows() {
                if ((this.Table.ChildRelations["FK_ExportFBXCombinedFileNameParameter_ExportFBXSetting"] == null)) {
                    return new ExportFBXCombinedFileNameParameterRow[0];
                }
                else {
                    return ((ExportFBXCombinedFileNameParameterRow[])(base.GetChildRows(this.Table.ChildRelations["FK_ExportFBXCombinedFileNameParameter_ExportFBXSetting"])));
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class ExportModelCompareSettingRow : global::System.Data.DataRow {
            
            private ExportModelCompareSettingDataTable exportModelCompareSettingTable;

            [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public global::System.Collections.Generic.List<FileNamingParameter> GetExportModelCompareCombinedFileNamingParameters(bool orderBySortOrder) {
                System.Collections.Generic.List<FileNamingParameter> listFileNamingParameters = new System.Collections.Generic.List<FileNamingParameter>();
                FileNamingParameter fnp = null;
                foreach(ExportModelCompareCombinedFileNameParameterRow row in this.GetExportModelCompareCombinedFileNameParameterRows()) {
                    if(row.RowState != System.Data.DataRowState.Deleted) {
                        fnp = new FileNamingParameter();
                        fnp.Name = row.ParameterName;
                        fnp.IsCustomText1 = row.IsCustomText1;
                        fnp.IsCustomText2 = row.IsCustomText2;
                        fnp.IsProjectInformationParameter = row.IsProjectInformationParameter;
                        fnp.SortOrder = row.SortOrder;
                        listFileNamingParameters.Add(fnp);
                    }
                }//foreach(ExportModelCompareCombinedFileNameParameterRow row in this.GetExportModelCompareCombinedFileNameParameterRows())

                if(orderBySortOrder) {
                    listFileNamingParameters.Sort();
                }

                return listFileNamingParameters;
            }
        }
    }
}

#pragma warning restore 1591
