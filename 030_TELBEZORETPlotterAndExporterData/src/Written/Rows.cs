using System;
using System.Data;

namespace TELBEZO.RET.PlotterAndExporterData {
    // Written: the row members the pieces call and no piece declares.
    public partial class PlotterAndExporterDS {
        internal void InitVars() { this.InitVars(true); }

        public partial class PlotAndExportConfigDataTable {
            internal void BindColumns() {
                this.idColumn = base.Columns["ID"];
                this.dateFormatColumnField = base.Columns["DateFormat"];
                this.flagColumn = base.Columns["ReplaceInvalidFileCharsWith"];
            }
            private void BuildColumns() {
                this.idColumn = new DataColumn("ID", typeof(Guid), null, MappingType.Element);
                base.Columns.Add(this.idColumn);
                this.dateFormatColumnField = new DataColumn("DateFormat", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.dateFormatColumnField);
                this.flagColumn = new DataColumn("ReplaceInvalidFileCharsWith", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.flagColumn);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.idColumn }, true));
                this.idColumn.AllowDBNull = false;
            }
        }

        public partial class ExportDGNViewRow {
            private ExportDGNViewDataTable exportDgnViewTable;
            // A view row of view type 6 stands for a sheet (as the IFC and DWG view rows read it).
            public bool IsSheet() { return ViewType == 6; }
        }

        public partial class ExportDWFDWFxViewRow {
            private ExportDWFDWFxViewDataTable exportDWFViewTable;
            internal ExportDWFDWFxViewRow(DataRowBuilder rb) : base(rb) { this.exportDWFViewTable = ((ExportDWFDWFxViewDataTable)(this.Table)); }
            public string Name { get { return ((string)(this[this.exportDWFViewTable.NameColumn])); } set { this[this.exportDWFViewTable.NameColumn] = value; } }
            public string SheetNumber { get { return ((string)(this[this.exportDWFViewTable.SheetNumberColumn])); } set { this[this.exportDWFViewTable.SheetNumberColumn] = value; } }
            public int ViewType { get { return ((int)(this[this.exportDWFViewTable.ViewTypeColumn])); } set { this[this.exportDWFViewTable.ViewTypeColumn] = value; } }
            public int SortOrder { get { return ((int)(this[this.exportDWFViewTable.SortOrderColumn])); } set { this[this.exportDWFViewTable.SortOrderColumn] = value; } }
            public bool IncludeInExport { get { return ((bool)(this[this.exportDWFViewTable.IncludeInExportColumn])); } set { this[this.exportDWFViewTable.IncludeInExportColumn] = value; } }
            public bool IsNameWildcard { get { return ((bool)(this[this.exportDWFViewTable.IsNameWildcardColumn])); } set { this[this.exportDWFViewTable.IsNameWildcardColumn] = value; } }
            public bool IsNameViewSheetSet { get { return ((bool)(this[this.exportDWFViewTable.IsNameViewSheetSetColumn])); } set { this[this.exportDWFViewTable.IsNameViewSheetSetColumn] = value; } }
            // A view row of view type 6 stands for a sheet (as the IFC and DWG view rows read it).
            public bool IsSheet() { return ViewType == 6; }
        }

        public partial class ExportFBXViewRow {
            private ExportFBXViewDataTable exportFBXViewTable;
            internal ExportFBXViewRow(DataRowBuilder rb) : base(rb) { this.exportFBXViewTable = ((ExportFBXViewDataTable)(this.Table)); }
            public string Name { get { return ((string)(this[this.exportFBXViewTable.NameColumn])); } set { this[this.exportFBXViewTable.NameColumn] = value; } }
            public string SheetNumber { get { return ((string)(this[this.exportFBXViewTable.SheetNumberColumn])); } set { this[this.exportFBXViewTable.SheetNumberColumn] = value; } }
            public int ViewType { get { return ((int)(this[this.exportFBXViewTable.ViewTypeColumn])); } set { this[this.exportFBXViewTable.ViewTypeColumn] = value; } }
            public int SortOrder { get { return ((int)(this[this.exportFBXViewTable.SortOrderColumn])); } set { this[this.exportFBXViewTable.SortOrderColumn] = value; } }
            public bool IncludeInExport { get { return ((bool)(this[this.exportFBXViewTable.IncludeInExportColumn])); } set { this[this.exportFBXViewTable.IncludeInExportColumn] = value; } }
            public bool IsNameWildcard { get { return ((bool)(this[this.exportFBXViewTable.IsNameWildcardColumn])); } set { this[this.exportFBXViewTable.IsNameWildcardColumn] = value; } }
            public bool IsNameViewSheetSet { get { return ((bool)(this[this.exportFBXViewTable.IsNameViewSheetSetColumn])); } set { this[this.exportFBXViewTable.IsNameViewSheetSetColumn] = value; } }
            public int WildcardViewType { get { return ((int)(this[this.exportFBXViewTable.WildcardViewTypeColumn])); } set { this[this.exportFBXViewTable.WildcardViewTypeColumn] = value; } }
            public int WildcardViewDiscipline { get { return ((int)(this[this.exportFBXViewTable.WildcardViewDisciplineColumn])); } set { this[this.exportFBXViewTable.WildcardViewDisciplineColumn] = value; } }
            public bool IsWildcardCaseSensitive { get { return ((bool)(this[this.exportFBXViewTable.IsWildcardCaseSensitiveColumn])); } set { this[this.exportFBXViewTable.IsWildcardCaseSensitiveColumn] = value; } }
            public string WildcardDescription { get { return ((string)(this[this.exportFBXViewTable.WildcardDescriptionColumn])); } set { this[this.exportFBXViewTable.WildcardDescriptionColumn] = value; } }
            public bool WildcardFilterByRevisionSequences { get { return ((bool)(this[this.exportFBXViewTable.WildcardFilterByRevisionSequencesColumn])); } set { this[this.exportFBXViewTable.WildcardFilterByRevisionSequencesColumn] = value; } }
            public string WildcardRevisionCustomSequences { get { return ((string)(this[this.exportFBXViewTable.WildcardRevisionCustomSequencesColumn])); } set { this[this.exportFBXViewTable.WildcardRevisionCustomSequencesColumn] = value; } }
            public bool WildcardRevisionHighestIssued { get { return ((bool)(this[this.exportFBXViewTable.WildcardRevisionHighestIssuedColumn])); } set { this[this.exportFBXViewTable.WildcardRevisionHighestIssuedColumn] = value; } }
            public bool WildcardRevisionHighestDefined { get { return ((bool)(this[this.exportFBXViewTable.WildcardRevisionHighestDefinedColumn])); } set { this[this.exportFBXViewTable.WildcardRevisionHighestDefinedColumn] = value; } }
            public string WildcardParameterFilterSettings { get { return ((string)(this[this.exportFBXViewTable.WildcardParameterFilterSettingsColumn])); } set { this[this.exportFBXViewTable.WildcardParameterFilterSettingsColumn] = value; } }
            // A view row of view type 6 stands for a sheet (as the IFC and DWG view rows read it).
            public bool IsSheet() { return ViewType == 6; }
        }

        public partial class ExportDWFDWFxSettingRow {
            public ExportDWFDWFxCombinedFileNameParameterRow[] GetExportDWFDWFxCombinedFileNameParameterRows() {
                global::System.Data.DataRelation relation = this.Table.ChildRelations["FK_ExportDWFDWFxCombinedFileNameParameter_ExportDWFDWFxSetting"];
                return relation == null ? new ExportDWFDWFxCombinedFileNameParameterRow[0] : ((ExportDWFDWFxCombinedFileNameParameterRow[])(base.GetChildRows(relation)));
            }
            public ExportDWFDWFxSheetFileNameParameterRow[] GetExportDWFDWFxSheetFileNameParameterRows() {
                global::System.Data.DataRelation relation = this.Table.ChildRelations["FK_ExportDWFDWFxSheetFileNameParameter_ExportDWFDWFxSetting"];
                return relation == null ? new ExportDWFDWFxSheetFileNameParameterRow[0] : ((ExportDWFDWFxSheetFileNameParameterRow[])(base.GetChildRows(relation)));
            }
            public ExportDWFDWFxViewFileNameParameterRow[] GetExportDWFDWFxViewFileNameParameterRows() {
                global::System.Data.DataRelation relation = this.Table.ChildRelations["FK_ExportDWFDWFxViewFileNameParameter_ExportDWFDWFxSetting"];
                return relation == null ? new ExportDWFDWFxViewFileNameParameterRow[0] : ((ExportDWFDWFxViewFileNameParameterRow[])(base.GetChildRows(relation)));
            }
            public ExportDWFDWFxViewRow[] GetExportDWFDWFxViewRows() {
                global::System.Data.DataRelation relation = this.Table.ChildRelations["FK_ExportDWFDWFxView_ExportDWFDWFxSetting"];
                return relation == null ? new ExportDWFDWFxViewRow[0] : ((ExportDWFDWFxViewRow[])(base.GetChildRows(relation)));
            }
        }

        public partial class ExportIFCSettingRow {
            public ExportIFCCombinedFileNameParameterRow[] GetExportIFCCombinedFileNameParameterRows() {
                global::System.Data.DataRelation relation = this.Table.ChildRelations["FK_ExportIFCCombinedFileNameParameter_ExportIFCSetting"];
                return relation == null ? new ExportIFCCombinedFileNameParameterRow[0] : ((ExportIFCCombinedFileNameParameterRow[])(base.GetChildRows(relation)));
            }
            public ExportIFCViewFileNameParameterRow[] GetExportIFCViewFileNameParameterRows() {
                global::System.Data.DataRelation relation = this.Table.ChildRelations["FK_ExportIFCViewFileNameParameter_ExportIFCSetting"];
                return relation == null ? new ExportIFCViewFileNameParameterRow[0] : ((ExportIFCViewFileNameParameterRow[])(base.GetChildRows(relation)));
            }
            public ExportIFCViewRow[] GetExportIFCViewRows() {
                global::System.Data.DataRelation relation = this.Table.ChildRelations["FK_ExportIFCView_ExportIFCSetting"];
                return relation == null ? new ExportIFCViewRow[0] : ((ExportIFCViewRow[])(base.GetChildRows(relation)));
            }
        }

        public partial class ExportDGNSettingRow {
            public ExportDGNSheetFileNameParameterRow[] GetExportDGNSheetFileNameParameterRows() {
                global::System.Data.DataRelation relation = this.Table.ChildRelations["FK_ExportDGNSheetFileNameParameter_ExportDGNSetting"];
                return relation == null ? new ExportDGNSheetFileNameParameterRow[0] : ((ExportDGNSheetFileNameParameterRow[])(base.GetChildRows(relation)));
            }
            public ExportDGNViewFileNameParameterRow[] GetExportDGNViewFileNameParameterRows() {
                global::System.Data.DataRelation relation = this.Table.ChildRelations["FK_ExportDGNViewFileNameParameter_ExportDGNSetting"];
                return relation == null ? new ExportDGNViewFileNameParameterRow[0] : ((ExportDGNViewFileNameParameterRow[])(base.GetChildRows(relation)));
            }
            public ExportDGNViewRow[] GetExportDGNViewRows() {
                global::System.Data.DataRelation relation = this.Table.ChildRelations["FK_ExportDGNView_ExportDGNSetting"];
                return relation == null ? new ExportDGNViewRow[0] : ((ExportDGNViewRow[])(base.GetChildRows(relation)));
            }
        }

        public partial class ExportDWGSettingRow {
            public ExportDWGViewFileNameParameterRow[] GetExportDWGViewFileNameParameterRows() {
                global::System.Data.DataRelation relation = this.Table.ChildRelations["FK_ExportDWGViewFileNameParameter_ExportDWGSetting"];
                return relation == null ? new ExportDWGViewFileNameParameterRow[0] : ((ExportDWGViewFileNameParameterRow[])(base.GetChildRows(relation)));
            }
        }
    }
}
