using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace TELBEZO.RET.PlotterAndExporterData {
    // Written: the members of the export setting rows that PlotterAndExporter calls and no piece declares. Columns a
    // piece creates are exposed by name; the others are added when the table is made (EndInit), named as their property.
    public partial class PlotterAndExporterDS {
        public partial class ExportPDFSettingDataTable {
                public DataColumn PrinterNameColumn { get { return this.printerNameColumn; } }
                public DataColumn ExportToSingleFileColumn { get { return this.exportToSingleFileColumn; } }
                public DataColumn CombinedFileNameCustomText1Column { get { return this.combinedFileNameCustomText1Column; } }
                public DataColumn CombinedFileNameCustomText2Column { get { return this.combinedFileNameCustomText2Column; } }
                public DataColumn CombinedFileNameSeparatorColumn { get { return this.combinedFileNameSeparatorColumn; } }
                public DataColumn CombinedFileNameAppendDateTimeColumn { get { return this.combinedFileNameAppendDateTimeColumn; } }
                public DataColumn IncludeInExportColumn { get { return this.includeInExportColumn; } }
                public DataColumn ExportToFolderColumn { get { return this.exportToFolderColumn; } }
                public override void EndInit() {
                    if (!this.Columns.Contains("RevitPrintSettingsName")) this.Columns.Add(new DataColumn("RevitPrintSettingsName", typeof(string), null, MappingType.Element));
                    if (!this.Columns.Contains("SheetFileNameCustomText1")) this.Columns.Add(new DataColumn("SheetFileNameCustomText1", typeof(string), null, MappingType.Element));
                    if (!this.Columns.Contains("SheetFileNameCustomText2")) this.Columns.Add(new DataColumn("SheetFileNameCustomText2", typeof(string), null, MappingType.Element));
                    if (!this.Columns.Contains("SheetFileNameSeparator")) this.Columns.Add(new DataColumn("SheetFileNameSeparator", typeof(string), null, MappingType.Element));
                    if (!this.Columns.Contains("SheetFileNameAppendDateTime")) this.Columns.Add(new DataColumn("SheetFileNameAppendDateTime", typeof(bool), null, MappingType.Element));
                    if (!this.Columns.Contains("ViewFileNameCustomText1")) this.Columns.Add(new DataColumn("ViewFileNameCustomText1", typeof(string), null, MappingType.Element));
                    if (!this.Columns.Contains("ViewFileNameCustomText2")) this.Columns.Add(new DataColumn("ViewFileNameCustomText2", typeof(string), null, MappingType.Element));
                    if (!this.Columns.Contains("ViewFileNameSeparator")) this.Columns.Add(new DataColumn("ViewFileNameSeparator", typeof(string), null, MappingType.Element));
                    if (!this.Columns.Contains("ViewFileNameAppendDateTime")) this.Columns.Add(new DataColumn("ViewFileNameAppendDateTime", typeof(bool), null, MappingType.Element));
                    base.EndInit();
                }
        }
        public partial class ExportPDFSettingRow {
            public string PrinterName { get { return this.IsNull((((ExportPDFSettingDataTable)(this.Table)).PrinterNameColumn)) ? string.Empty : ((string)(this[(((ExportPDFSettingDataTable)(this.Table)).PrinterNameColumn)])); } set { this[(((ExportPDFSettingDataTable)(this.Table)).PrinterNameColumn)] = value; } }
            public bool ExportToSingleFile { get { return this.IsNull((((ExportPDFSettingDataTable)(this.Table)).ExportToSingleFileColumn)) ? false : ((bool)(this[(((ExportPDFSettingDataTable)(this.Table)).ExportToSingleFileColumn)])); } set { this[(((ExportPDFSettingDataTable)(this.Table)).ExportToSingleFileColumn)] = value; } }
            public string CombinedFileNameCustomText1 { get { return this.IsNull((((ExportPDFSettingDataTable)(this.Table)).CombinedFileNameCustomText1Column)) ? string.Empty : ((string)(this[(((ExportPDFSettingDataTable)(this.Table)).CombinedFileNameCustomText1Column)])); } set { this[(((ExportPDFSettingDataTable)(this.Table)).CombinedFileNameCustomText1Column)] = value; } }
            public string CombinedFileNameCustomText2 { get { return this.IsNull((((ExportPDFSettingDataTable)(this.Table)).CombinedFileNameCustomText2Column)) ? string.Empty : ((string)(this[(((ExportPDFSettingDataTable)(this.Table)).CombinedFileNameCustomText2Column)])); } set { this[(((ExportPDFSettingDataTable)(this.Table)).CombinedFileNameCustomText2Column)] = value; } }
            public string CombinedFileNameSeparator { get { return this.IsNull((((ExportPDFSettingDataTable)(this.Table)).CombinedFileNameSeparatorColumn)) ? string.Empty : ((string)(this[(((ExportPDFSettingDataTable)(this.Table)).CombinedFileNameSeparatorColumn)])); } set { this[(((ExportPDFSettingDataTable)(this.Table)).CombinedFileNameSeparatorColumn)] = value; } }
            public bool CombinedFileNameAppendDateTime { get { return this.IsNull((((ExportPDFSettingDataTable)(this.Table)).CombinedFileNameAppendDateTimeColumn)) ? false : ((bool)(this[(((ExportPDFSettingDataTable)(this.Table)).CombinedFileNameAppendDateTimeColumn)])); } set { this[(((ExportPDFSettingDataTable)(this.Table)).CombinedFileNameAppendDateTimeColumn)] = value; } }
            public string RevitPrintSettingsName { get { return this.IsNull("RevitPrintSettingsName") ? string.Empty : ((string)(this["RevitPrintSettingsName"])); } set { this["RevitPrintSettingsName"] = value; } }
            public string SheetFileNameCustomText1 { get { return this.IsNull("SheetFileNameCustomText1") ? string.Empty : ((string)(this["SheetFileNameCustomText1"])); } set { this["SheetFileNameCustomText1"] = value; } }
            public string SheetFileNameCustomText2 { get { return this.IsNull("SheetFileNameCustomText2") ? string.Empty : ((string)(this["SheetFileNameCustomText2"])); } set { this["SheetFileNameCustomText2"] = value; } }
            public string SheetFileNameSeparator { get { return this.IsNull("SheetFileNameSeparator") ? string.Empty : ((string)(this["SheetFileNameSeparator"])); } set { this["SheetFileNameSeparator"] = value; } }
            public bool SheetFileNameAppendDateTime { get { return this.IsNull("SheetFileNameAppendDateTime") ? false : ((bool)(this["SheetFileNameAppendDateTime"])); } set { this["SheetFileNameAppendDateTime"] = value; } }
            public string ViewFileNameCustomText1 { get { return this.IsNull("ViewFileNameCustomText1") ? string.Empty : ((string)(this["ViewFileNameCustomText1"])); } set { this["ViewFileNameCustomText1"] = value; } }
            public string ViewFileNameCustomText2 { get { return this.IsNull("ViewFileNameCustomText2") ? string.Empty : ((string)(this["ViewFileNameCustomText2"])); } set { this["ViewFileNameCustomText2"] = value; } }
            public string ViewFileNameSeparator { get { return this.IsNull("ViewFileNameSeparator") ? string.Empty : ((string)(this["ViewFileNameSeparator"])); } set { this["ViewFileNameSeparator"] = value; } }
            public bool ViewFileNameAppendDateTime { get { return this.IsNull("ViewFileNameAppendDateTime") ? false : ((bool)(this["ViewFileNameAppendDateTime"])); } set { this["ViewFileNameAppendDateTime"] = value; } }
            public bool IncludeInExport { get { return this.IsNull((((ExportPDFSettingDataTable)(this.Table)).IncludeInExportColumn)) ? false : ((bool)(this[(((ExportPDFSettingDataTable)(this.Table)).IncludeInExportColumn)])); } set { this[(((ExportPDFSettingDataTable)(this.Table)).IncludeInExportColumn)] = value; } }
            public string ExportToFolder { get { return this.IsNull((((ExportPDFSettingDataTable)(this.Table)).ExportToFolderColumn)) ? string.Empty : ((string)(this[(((ExportPDFSettingDataTable)(this.Table)).ExportToFolderColumn)])); } set { this[(((ExportPDFSettingDataTable)(this.Table)).ExportToFolderColumn)] = value; } }
            public PlotAndExportConfigRow PlotAndExportConfigRow { get { return ((PlotAndExportConfigRow)(this.GetParentRow(this.Table.ParentRelations["FK_ExportPDFSetting_PlotAndExportConfig"]))); } }
            public ExportPDFCombinedFileNameParameterRow[] GetExportPDFCombinedFileNameParameterRows() {
                DataRelation relation = this.Table.ChildRelations["FK_ExportPDFCombinedFileNameParameter_ExportPDFSetting"];
                return relation == null ? new ExportPDFCombinedFileNameParameterRow[0] : ((ExportPDFCombinedFileNameParameterRow[])(base.GetChildRows(relation)));
            }
            public List<FileNamingParameter> GetExportPDFCombinedFileNamingParameters(bool orderBySortOrder) {
                List<FileNamingParameter> parameters = new List<FileNamingParameter>();
                foreach (ExportPDFCombinedFileNameParameterRow param in this.GetExportPDFCombinedFileNameParameterRows()) {
                    if (param.RowState == DataRowState.Deleted) continue;
                    parameters.Add(new FileNamingParameter { Name = param.ParameterName, IsProjectInformationParameter = param.IsProjectInformationParameter, IsCustomText1 = param.IsCustomText1, IsCustomText2 = param.IsCustomText2, SortOrder = param.SortOrder });
                }
                if (orderBySortOrder) parameters.Sort();
                return parameters;
            }
            public ExportPDFSheetFileNameParameterRow[] GetExportPDFSheetFileNameParameterRows() {
                DataRelation relation = this.Table.ChildRelations["FK_ExportPDFSheetFileNameParameter_ExportPDFSetting"];
                return relation == null ? new ExportPDFSheetFileNameParameterRow[0] : ((ExportPDFSheetFileNameParameterRow[])(base.GetChildRows(relation)));
            }
            public List<FileNamingParameter> GetExportPDFSheetFileNamingParameters(bool orderBySortOrder) {
                List<FileNamingParameter> parameters = new List<FileNamingParameter>();
                foreach (ExportPDFSheetFileNameParameterRow param in this.GetExportPDFSheetFileNameParameterRows()) {
                    if (param.RowState == DataRowState.Deleted) continue;
                    parameters.Add(new FileNamingParameter { Name = param.ParameterName, IsProjectInformationParameter = param.IsProjectInformationParameter, IsCustomText1 = param.IsCustomText1, IsCustomText2 = param.IsCustomText2, SortOrder = param.SortOrder });
                }
                if (orderBySortOrder) parameters.Sort();
                return parameters;
            }
            public ExportPDFViewFileNameParameterRow[] GetExportPDFViewFileNameParameterRows() {
                DataRelation relation = this.Table.ChildRelations["FK_ExportPDFViewFileNameParameter_ExportPDFSetting"];
                return relation == null ? new ExportPDFViewFileNameParameterRow[0] : ((ExportPDFViewFileNameParameterRow[])(base.GetChildRows(relation)));
            }
            public List<FileNamingParameter> GetExportPDFViewFileNamingParameters(bool orderBySortOrder) {
                List<FileNamingParameter> parameters = new List<FileNamingParameter>();
                foreach (ExportPDFViewFileNameParameterRow param in this.GetExportPDFViewFileNameParameterRows()) {
                    if (param.RowState == DataRowState.Deleted) continue;
                    parameters.Add(new FileNamingParameter { Name = param.ParameterName, IsProjectInformationParameter = param.IsProjectInformationParameter, IsCustomText1 = param.IsCustomText1, IsCustomText2 = param.IsCustomText2, SortOrder = param.SortOrder });
                }
                if (orderBySortOrder) parameters.Sort();
                return parameters;
            }
            public ExportPDFViewRow[] GetExportPDFViewRows() {
                DataRelation relation = this.Table.ChildRelations["FK_ExportPDFView_ExportPDFSetting"];
                return relation == null ? new ExportPDFViewRow[0] : ((ExportPDFViewRow[])(base.GetChildRows(relation)));
            }
            public IList<ExportPDFViewRow> GetExportPDFViewRowsBySortOrder() {
                SortedList<int, ExportPDFViewRow> sorted = new SortedList<int, ExportPDFViewRow>();
                foreach (ExportPDFViewRow row in this.GetExportPDFViewRows()) {
                    if (row.RowState != DataRowState.Deleted && !sorted.ContainsKey(row.SortOrder)) sorted.Add(row.SortOrder, row);
                }
                return sorted.Values;
            }
            public List<ExportPDFViewRow> GetExportPDFViewRowsForSheets(bool onlyThoseIncludedForExport) {
                return this.GetExportPDFViewRows().Where(row => row.RowState != DataRowState.Deleted && !row.IsNameViewSheetSet && row.IsSheet() && (!onlyThoseIncludedForExport || row.IncludeInExport)).ToList();
            }
            public List<ExportPDFViewRow> GetExportPDFViewRowsForViewSheetSets(bool onlyThoseIncludedForExport) {
                return this.GetExportPDFViewRows().Where(row => row.RowState != DataRowState.Deleted && row.IsNameViewSheetSet && (!onlyThoseIncludedForExport || row.IncludeInExport)).ToList();
            }
            public List<ExportPDFViewRow> GetExportPDFViewRowsForViews(bool onlyThoseIncludedForExport) {
                return this.GetExportPDFViewRows().Where(row => row.RowState != DataRowState.Deleted && !row.IsNameViewSheetSet && !row.IsSheet() && (!onlyThoseIncludedForExport || row.IncludeInExport)).ToList();
            }
            public void RebuildExportPDFCombinedFileNameParameters(List<FileNamingParameter> source, bool acceptDataSetChangesWhenDone) {
                foreach (ExportPDFCombinedFileNameParameterRow row in this.GetExportPDFCombinedFileNameParameterRows()) row.Delete();
                PlotterAndExporterDS parentDataSet = (PlotterAndExporterDS)this.Table.DataSet;
                if (acceptDataSetChangesWhenDone) parentDataSet.AcceptChanges();
                if (source != null) {
                    foreach (FileNamingParameter param in source) parentDataSet.ExportPDFCombinedFileNameParameter.AddExportPDFCombinedFileNameParameterRow(this, param.Name, param.IsProjectInformationParameter, param.IsCustomText1, param.IsCustomText2, param.SortOrder);
                }
                if (acceptDataSetChangesWhenDone) parentDataSet.AcceptChanges();
            }
            public void RebuildExportPDFSheetFileNameParameters(List<FileNamingParameter> source, bool acceptDataSetChangesWhenDone) {
                foreach (ExportPDFSheetFileNameParameterRow row in this.GetExportPDFSheetFileNameParameterRows()) row.Delete();
                PlotterAndExporterDS parentDataSet = (PlotterAndExporterDS)this.Table.DataSet;
                if (acceptDataSetChangesWhenDone) parentDataSet.AcceptChanges();
                if (source != null) {
                    foreach (FileNamingParameter param in source) parentDataSet.ExportPDFSheetFileNameParameter.AddExportPDFSheetFileNameParameterRow(this, param.Name, param.IsProjectInformationParameter, param.IsCustomText1, param.IsCustomText2, param.SortOrder);
                }
                if (acceptDataSetChangesWhenDone) parentDataSet.AcceptChanges();
            }
            public void RebuildExportPDFViewFileNameParameters(List<FileNamingParameter> source, bool acceptDataSetChangesWhenDone) {
                foreach (ExportPDFViewFileNameParameterRow row in this.GetExportPDFViewFileNameParameterRows()) row.Delete();
                PlotterAndExporterDS parentDataSet = (PlotterAndExporterDS)this.Table.DataSet;
                if (acceptDataSetChangesWhenDone) parentDataSet.AcceptChanges();
                if (source != null) {
                    foreach (FileNamingParameter param in source) parentDataSet.ExportPDFViewFileNameParameter.AddExportPDFViewFileNameParameterRow(this, param.Name, param.IsProjectInformationParameter, param.IsCustomText1, param.IsCustomText2, param.SortOrder);
                }
                if (acceptDataSetChangesWhenDone) parentDataSet.AcceptChanges();
            }
        }
        public partial class ExportDXFSettingDataTable {
                public DataColumn SheetFileNameCustomText1Column { get { return this.sheetFileNameCustomText1Column; } }
                public DataColumn SheetFileNameCustomText2Column { get { return this.sheetFileNameCustomText2Column; } }
                public DataColumn SheetFileNameSeparatorColumn { get { return this.sheetFileNameSeparatorColumn; } }
                public DataColumn SheetFileNameAppendDateTimeColumn { get { return this.sheetFileNameAppendDateTimeColumn; } }
                public DataColumn ViewFileNameCustomText1Column { get { return this.viewFileNameCustomText1Column; } }
                public DataColumn ViewFileNameCustomText2Column { get { return this.viewFileNameCustomText2Column; } }
                public DataColumn ViewFileNameSeparatorColumn { get { return this.viewFileNameSeparatorColumn; } }
                public DataColumn ViewFileNameAppendDateTimeColumn { get { return this.viewFileNameAppendDateTimeColumn; } }
                public DataColumn IncludeInExportColumn { get { return this.includeInExportColumn; } }
                public DataColumn CustomSettingHatchPatternsFileNameColumn { get { return this.customSettingHatchPatternsFileNameColumn; } }
                public DataColumn CustomSettingLinetypesFileNameColumn { get { return this.customSettingLinetypesFileNameColumn; } }
                public DataColumn CustomSettingLayerMappingColumn { get { return this.customSettingLayerMappingColumn; } }
                public DataColumn ExportToFolderColumn { get { return this.exportToFolderColumn; } }
                public DataColumn CustomSettingExportingAreasColumn { get { return this.customSettingExportingAreasColumn; } }
                public DataColumn CustomSettingMarkNonplotLayersColumn { get { return this.customSettingMarkNonplotLayersColumn; } }
                public DataColumn CustomSettingNonplotSuffixColumn { get { return this.customSettingNonplotSuffixColumn; } }
                public DataColumn CustomSettingHideScopeBoxesColumn { get { return this.customSettingHideScopeBoxesColumn; } }
                public DataColumn CustomSettingHideReferencePlanesColumn { get { return this.customSettingHideReferencePlanesColumn; } }
                public DataColumn CustomSettingHideUnreferencedViewTagsColumn { get { return this.customSettingHideUnreferencedViewTagsColumn; } }
                public DataColumn CustomSettingPreserveCoincidentLinesColumn { get { return this.customSettingPreserveCoincidentLinesColumn; } }
                public DataColumn CustomSettingSharedCoordsColumn { get { return this.customSettingSharedCoordsColumn; } }
                public override void EndInit() {
                    if (!this.Columns.Contains("DeletePCPFiles")) this.Columns.Add(new DataColumn("DeletePCPFiles", typeof(bool), null, MappingType.Element));
                    if (!this.Columns.Contains("RevitExportDWGDXFSettingsName")) this.Columns.Add(new DataColumn("RevitExportDWGDXFSettingsName", typeof(string), null, MappingType.Element));
                    if (!this.Columns.Contains("CustomSettingTargetUnitEnumValue")) this.Columns.Add(new DataColumn("CustomSettingTargetUnitEnumValue", typeof(int), null, MappingType.Element));
                    if (!this.Columns.Contains("CustomSettingExportOfSolidsEnumValue")) this.Columns.Add(new DataColumn("CustomSettingExportOfSolidsEnumValue", typeof(int), null, MappingType.Element));
                    if (!this.Columns.Contains("CustomSettingTextTreatmentEnumValue")) this.Columns.Add(new DataColumn("CustomSettingTextTreatmentEnumValue", typeof(int), null, MappingType.Element));
                    if (!this.Columns.Contains("CustomSettingLineScalingEnumValue")) this.Columns.Add(new DataColumn("CustomSettingLineScalingEnumValue", typeof(int), null, MappingType.Element));
                    if (!this.Columns.Contains("CustomSettingPropOverrideEnumValue")) this.Columns.Add(new DataColumn("CustomSettingPropOverrideEnumValue", typeof(int), null, MappingType.Element));
                    if (!this.Columns.Contains("CustomSettingAutoCADFileVersionEnumValue")) this.Columns.Add(new DataColumn("CustomSettingAutoCADFileVersionEnumValue", typeof(int), null, MappingType.Element));
                    if (!this.Columns.Contains("CustomSettingColorModeEnumValue")) this.Columns.Add(new DataColumn("CustomSettingColorModeEnumValue", typeof(int), null, MappingType.Element));
                    base.EndInit();
                }
        }
        public partial class ExportDXFSettingRow {
            public string SheetFileNameCustomText1 { get { return this.IsNull((((ExportDXFSettingDataTable)(this.Table)).SheetFileNameCustomText1Column)) ? string.Empty : ((string)(this[(((ExportDXFSettingDataTable)(this.Table)).SheetFileNameCustomText1Column)])); } set { this[(((ExportDXFSettingDataTable)(this.Table)).SheetFileNameCustomText1Column)] = value; } }
            public string SheetFileNameCustomText2 { get { return this.IsNull((((ExportDXFSettingDataTable)(this.Table)).SheetFileNameCustomText2Column)) ? string.Empty : ((string)(this[(((ExportDXFSettingDataTable)(this.Table)).SheetFileNameCustomText2Column)])); } set { this[(((ExportDXFSettingDataTable)(this.Table)).SheetFileNameCustomText2Column)] = value; } }
            public string SheetFileNameSeparator { get { return this.IsNull((((ExportDXFSettingDataTable)(this.Table)).SheetFileNameSeparatorColumn)) ? string.Empty : ((string)(this[(((ExportDXFSettingDataTable)(this.Table)).SheetFileNameSeparatorColumn)])); } set { this[(((ExportDXFSettingDataTable)(this.Table)).SheetFileNameSeparatorColumn)] = value; } }
            public bool SheetFileNameAppendDateTime { get { return this.IsNull((((ExportDXFSettingDataTable)(this.Table)).SheetFileNameAppendDateTimeColumn)) ? false : ((bool)(this[(((ExportDXFSettingDataTable)(this.Table)).SheetFileNameAppendDateTimeColumn)])); } set { this[(((ExportDXFSettingDataTable)(this.Table)).SheetFileNameAppendDateTimeColumn)] = value; } }
            public string ViewFileNameCustomText1 { get { return this.IsNull((((ExportDXFSettingDataTable)(this.Table)).ViewFileNameCustomText1Column)) ? string.Empty : ((string)(this[(((ExportDXFSettingDataTable)(this.Table)).ViewFileNameCustomText1Column)])); } set { this[(((ExportDXFSettingDataTable)(this.Table)).ViewFileNameCustomText1Column)] = value; } }
            public string ViewFileNameCustomText2 { get { return this.IsNull((((ExportDXFSettingDataTable)(this.Table)).ViewFileNameCustomText2Column)) ? string.Empty : ((string)(this[(((ExportDXFSettingDataTable)(this.Table)).ViewFileNameCustomText2Column)])); } set { this[(((ExportDXFSettingDataTable)(this.Table)).ViewFileNameCustomText2Column)] = value; } }
            public string ViewFileNameSeparator { get { return this.IsNull((((ExportDXFSettingDataTable)(this.Table)).ViewFileNameSeparatorColumn)) ? string.Empty : ((string)(this[(((ExportDXFSettingDataTable)(this.Table)).ViewFileNameSeparatorColumn)])); } set { this[(((ExportDXFSettingDataTable)(this.Table)).ViewFileNameSeparatorColumn)] = value; } }
            public bool ViewFileNameAppendDateTime { get { return this.IsNull((((ExportDXFSettingDataTable)(this.Table)).ViewFileNameAppendDateTimeColumn)) ? false : ((bool)(this[(((ExportDXFSettingDataTable)(this.Table)).ViewFileNameAppendDateTimeColumn)])); } set { this[(((ExportDXFSettingDataTable)(this.Table)).ViewFileNameAppendDateTimeColumn)] = value; } }
            public bool DeletePCPFiles { get { return this.IsNull("DeletePCPFiles") ? false : ((bool)(this["DeletePCPFiles"])); } set { this["DeletePCPFiles"] = value; } }
            public bool IncludeInExport { get { return this.IsNull((((ExportDXFSettingDataTable)(this.Table)).IncludeInExportColumn)) ? false : ((bool)(this[(((ExportDXFSettingDataTable)(this.Table)).IncludeInExportColumn)])); } set { this[(((ExportDXFSettingDataTable)(this.Table)).IncludeInExportColumn)] = value; } }
            public string RevitExportDWGDXFSettingsName { get { return this.IsNull("RevitExportDWGDXFSettingsName") ? string.Empty : ((string)(this["RevitExportDWGDXFSettingsName"])); } set { this["RevitExportDWGDXFSettingsName"] = value; } }
            public string CustomSettingHatchPatternsFileName { get { return this.IsNull((((ExportDXFSettingDataTable)(this.Table)).CustomSettingHatchPatternsFileNameColumn)) ? string.Empty : ((string)(this[(((ExportDXFSettingDataTable)(this.Table)).CustomSettingHatchPatternsFileNameColumn)])); } set { this[(((ExportDXFSettingDataTable)(this.Table)).CustomSettingHatchPatternsFileNameColumn)] = value; } }
            public string CustomSettingLinetypesFileName { get { return this.IsNull((((ExportDXFSettingDataTable)(this.Table)).CustomSettingLinetypesFileNameColumn)) ? string.Empty : ((string)(this[(((ExportDXFSettingDataTable)(this.Table)).CustomSettingLinetypesFileNameColumn)])); } set { this[(((ExportDXFSettingDataTable)(this.Table)).CustomSettingLinetypesFileNameColumn)] = value; } }
            public string CustomSettingLayerMapping { get { return this.IsNull((((ExportDXFSettingDataTable)(this.Table)).CustomSettingLayerMappingColumn)) ? string.Empty : ((string)(this[(((ExportDXFSettingDataTable)(this.Table)).CustomSettingLayerMappingColumn)])); } set { this[(((ExportDXFSettingDataTable)(this.Table)).CustomSettingLayerMappingColumn)] = value; } }
            public string ExportToFolder { get { return this.IsNull((((ExportDXFSettingDataTable)(this.Table)).ExportToFolderColumn)) ? string.Empty : ((string)(this[(((ExportDXFSettingDataTable)(this.Table)).ExportToFolderColumn)])); } set { this[(((ExportDXFSettingDataTable)(this.Table)).ExportToFolderColumn)] = value; } }
            public PlotAndExportConfigRow PlotAndExportConfigRow { get { return ((PlotAndExportConfigRow)(this.GetParentRow(this.Table.ParentRelations["FK_ExportDXFSetting_PlotAndExportConfig"]))); } }
            public bool CustomSettingExportingAreas { get { return this.IsNull((((ExportDXFSettingDataTable)(this.Table)).CustomSettingExportingAreasColumn)) ? false : ((bool)(this[(((ExportDXFSettingDataTable)(this.Table)).CustomSettingExportingAreasColumn)])); } set { this[(((ExportDXFSettingDataTable)(this.Table)).CustomSettingExportingAreasColumn)] = value; } }
            public bool CustomSettingMarkNonplotLayers { get { return this.IsNull((((ExportDXFSettingDataTable)(this.Table)).CustomSettingMarkNonplotLayersColumn)) ? false : ((bool)(this[(((ExportDXFSettingDataTable)(this.Table)).CustomSettingMarkNonplotLayersColumn)])); } set { this[(((ExportDXFSettingDataTable)(this.Table)).CustomSettingMarkNonplotLayersColumn)] = value; } }
            public string CustomSettingNonplotSuffix { get { return this.IsNull((((ExportDXFSettingDataTable)(this.Table)).CustomSettingNonplotSuffixColumn)) ? string.Empty : ((string)(this[(((ExportDXFSettingDataTable)(this.Table)).CustomSettingNonplotSuffixColumn)])); } set { this[(((ExportDXFSettingDataTable)(this.Table)).CustomSettingNonplotSuffixColumn)] = value; } }
            public bool CustomSettingHideScopeBoxes { get { return this.IsNull((((ExportDXFSettingDataTable)(this.Table)).CustomSettingHideScopeBoxesColumn)) ? false : ((bool)(this[(((ExportDXFSettingDataTable)(this.Table)).CustomSettingHideScopeBoxesColumn)])); } set { this[(((ExportDXFSettingDataTable)(this.Table)).CustomSettingHideScopeBoxesColumn)] = value; } }
            public bool CustomSettingHideReferencePlanes { get { return this.IsNull((((ExportDXFSettingDataTable)(this.Table)).CustomSettingHideReferencePlanesColumn)) ? false : ((bool)(this[(((ExportDXFSettingDataTable)(this.Table)).CustomSettingHideReferencePlanesColumn)])); } set { this[(((ExportDXFSettingDataTable)(this.Table)).CustomSettingHideReferencePlanesColumn)] = value; } }
            public bool CustomSettingHideUnreferencedViewTags { get { return this.IsNull((((ExportDXFSettingDataTable)(this.Table)).CustomSettingHideUnreferencedViewTagsColumn)) ? false : ((bool)(this[(((ExportDXFSettingDataTable)(this.Table)).CustomSettingHideUnreferencedViewTagsColumn)])); } set { this[(((ExportDXFSettingDataTable)(this.Table)).CustomSettingHideUnreferencedViewTagsColumn)] = value; } }
            public bool CustomSettingPreserveCoincidentLines { get { return this.IsNull((((ExportDXFSettingDataTable)(this.Table)).CustomSettingPreserveCoincidentLinesColumn)) ? false : ((bool)(this[(((ExportDXFSettingDataTable)(this.Table)).CustomSettingPreserveCoincidentLinesColumn)])); } set { this[(((ExportDXFSettingDataTable)(this.Table)).CustomSettingPreserveCoincidentLinesColumn)] = value; } }
            public int CustomSettingTargetUnitEnumValue { get { return this.IsNull("CustomSettingTargetUnitEnumValue") ? 0 : ((int)(this["CustomSettingTargetUnitEnumValue"])); } set { this["CustomSettingTargetUnitEnumValue"] = value; } }
            public bool CustomSettingSharedCoords { get { return this.IsNull((((ExportDXFSettingDataTable)(this.Table)).CustomSettingSharedCoordsColumn)) ? false : ((bool)(this[(((ExportDXFSettingDataTable)(this.Table)).CustomSettingSharedCoordsColumn)])); } set { this[(((ExportDXFSettingDataTable)(this.Table)).CustomSettingSharedCoordsColumn)] = value; } }
            public int CustomSettingExportOfSolidsEnumValue { get { return this.IsNull("CustomSettingExportOfSolidsEnumValue") ? 0 : ((int)(this["CustomSettingExportOfSolidsEnumValue"])); } set { this["CustomSettingExportOfSolidsEnumValue"] = value; } }
            public int CustomSettingTextTreatmentEnumValue { get { return this.IsNull("CustomSettingTextTreatmentEnumValue") ? 0 : ((int)(this["CustomSettingTextTreatmentEnumValue"])); } set { this["CustomSettingTextTreatmentEnumValue"] = value; } }
            public int CustomSettingLineScalingEnumValue { get { return this.IsNull("CustomSettingLineScalingEnumValue") ? 0 : ((int)(this["CustomSettingLineScalingEnumValue"])); } set { this["CustomSettingLineScalingEnumValue"] = value; } }
            public int CustomSettingPropOverrideEnumValue { get { return this.IsNull("CustomSettingPropOverrideEnumValue") ? 0 : ((int)(this["CustomSettingPropOverrideEnumValue"])); } set { this["CustomSettingPropOverrideEnumValue"] = value; } }
            public int CustomSettingAutoCADFileVersionEnumValue { get { return this.IsNull("CustomSettingAutoCADFileVersionEnumValue") ? 0 : ((int)(this["CustomSettingAutoCADFileVersionEnumValue"])); } set { this["CustomSettingAutoCADFileVersionEnumValue"] = value; } }
            public int CustomSettingColorModeEnumValue { get { return this.IsNull("CustomSettingColorModeEnumValue") ? 0 : ((int)(this["CustomSettingColorModeEnumValue"])); } set { this["CustomSettingColorModeEnumValue"] = value; } }
            public ExportDXFSheetFileNameParameterRow[] GetExportDXFSheetFileNameParameterRows() {
                DataRelation relation = this.Table.ChildRelations["FK_ExportDXFSheetFileNameParameter_ExportDXFSetting"];
                return relation == null ? new ExportDXFSheetFileNameParameterRow[0] : ((ExportDXFSheetFileNameParameterRow[])(base.GetChildRows(relation)));
            }
            public List<FileNamingParameter> GetExportDXFSheetFileNamingParameters(bool orderBySortOrder) {
                List<FileNamingParameter> parameters = new List<FileNamingParameter>();
                foreach (ExportDXFSheetFileNameParameterRow param in this.GetExportDXFSheetFileNameParameterRows()) {
                    if (param.RowState == DataRowState.Deleted) continue;
                    parameters.Add(new FileNamingParameter { Name = param.ParameterName, IsProjectInformationParameter = param.IsProjectInformationParameter, IsCustomText1 = param.IsCustomText1, IsCustomText2 = param.IsCustomText2, SortOrder = param.SortOrder });
                }
                if (orderBySortOrder) parameters.Sort();
                return parameters;
            }
            public ExportDXFViewFileNameParameterRow[] GetExportDXFViewFileNameParameterRows() {
                DataRelation relation = this.Table.ChildRelations["FK_ExportDXFViewFileNameParameter_ExportDXFSetting"];
                return relation == null ? new ExportDXFViewFileNameParameterRow[0] : ((ExportDXFViewFileNameParameterRow[])(base.GetChildRows(relation)));
            }
            public List<FileNamingParameter> GetExportDXFViewFileNamingParameters(bool orderBySortOrder) {
                List<FileNamingParameter> parameters = new List<FileNamingParameter>();
                foreach (ExportDXFViewFileNameParameterRow param in this.GetExportDXFViewFileNameParameterRows()) {
                    if (param.RowState == DataRowState.Deleted) continue;
                    parameters.Add(new FileNamingParameter { Name = param.ParameterName, IsProjectInformationParameter = param.IsProjectInformationParameter, IsCustomText1 = param.IsCustomText1, IsCustomText2 = param.IsCustomText2, SortOrder = param.SortOrder });
                }
                if (orderBySortOrder) parameters.Sort();
                return parameters;
            }
            public ExportDXFViewRow[] GetExportDXFViewRows() {
                DataRelation relation = this.Table.ChildRelations["FK_ExportDXFView_ExportDXFSetting"];
                return relation == null ? new ExportDXFViewRow[0] : ((ExportDXFViewRow[])(base.GetChildRows(relation)));
            }
            public IList<ExportDXFViewRow> GetExportDXFViewRowsBySortOrder() {
                SortedList<int, ExportDXFViewRow> sorted = new SortedList<int, ExportDXFViewRow>();
                foreach (ExportDXFViewRow row in this.GetExportDXFViewRows()) {
                    if (row.RowState != DataRowState.Deleted && !sorted.ContainsKey(row.SortOrder)) sorted.Add(row.SortOrder, row);
                }
                return sorted.Values;
            }
            public List<ExportDXFViewRow> GetExportDXFViewRowsForSheets(bool onlyThoseIncludedForExport) {
                return this.GetExportDXFViewRows().Where(row => row.RowState != DataRowState.Deleted && !row.IsNameViewSheetSet && row.IsSheet() && (!onlyThoseIncludedForExport || row.IncludeInExport)).ToList();
            }
            public List<ExportDXFViewRow> GetExportDXFViewRowsForViewSheetSets(bool onlyThoseIncludedForExport) {
                return this.GetExportDXFViewRows().Where(row => row.RowState != DataRowState.Deleted && row.IsNameViewSheetSet && (!onlyThoseIncludedForExport || row.IncludeInExport)).ToList();
            }
            public List<ExportDXFViewRow> GetExportDXFViewRowsForViews(bool onlyThoseIncludedForExport) {
                return this.GetExportDXFViewRows().Where(row => row.RowState != DataRowState.Deleted && !row.IsNameViewSheetSet && !row.IsSheet() && (!onlyThoseIncludedForExport || row.IncludeInExport)).ToList();
            }
            public void RebuildExportDXFSheetFileNameParameters(List<FileNamingParameter> source, bool acceptDataSetChangesWhenDone) {
                foreach (ExportDXFSheetFileNameParameterRow row in this.GetExportDXFSheetFileNameParameterRows()) row.Delete();
                PlotterAndExporterDS parentDataSet = (PlotterAndExporterDS)this.Table.DataSet;
                if (acceptDataSetChangesWhenDone) parentDataSet.AcceptChanges();
                if (source != null) {
                    foreach (FileNamingParameter param in source) parentDataSet.ExportDXFSheetFileNameParameter.AddExportDXFSheetFileNameParameterRow(this, param.Name, param.IsProjectInformationParameter, param.IsCustomText1, param.IsCustomText2, param.SortOrder);
                }
                if (acceptDataSetChangesWhenDone) parentDataSet.AcceptChanges();
            }
            public void RebuildExportDXFViewFileNameParameters(List<FileNamingParameter> source, bool acceptDataSetChangesWhenDone) {
                foreach (ExportDXFViewFileNameParameterRow row in this.GetExportDXFViewFileNameParameterRows()) row.Delete();
                PlotterAndExporterDS parentDataSet = (PlotterAndExporterDS)this.Table.DataSet;
                if (acceptDataSetChangesWhenDone) parentDataSet.AcceptChanges();
                if (source != null) {
                    foreach (FileNamingParameter param in source) parentDataSet.ExportDXFViewFileNameParameter.AddExportDXFViewFileNameParameterRow(this, param.Name, param.IsProjectInformationParameter, param.IsCustomText1, param.IsCustomText2, param.SortOrder);
                }
                if (acceptDataSetChangesWhenDone) parentDataSet.AcceptChanges();
            }
        }
        public partial class ExportPrinterSettingDataTable {
                public DataColumn PrinterNameColumn { get { return this.printerNameColumn; } }
                public DataColumn RevitPrintSettingsNameColumn { get { return this.revitPrintSettingsNameColumn; } }
                public DataColumn PrintToFileColumn { get { return this.printToFileColumn; } }
                public DataColumn ExportToSingleFileColumn { get { return this.exportToSingleFileColumn; } }
                public DataColumn CombinedFileNameCustomText1Column { get { return this.combinedFileNameCustomText1Column; } }
                public DataColumn CombinedFileNameCustomText2Column { get { return this.combinedFileNameCustomText2Column; } }
                public DataColumn CombinedFileNameSeparatorColumn { get { return this.combinedFileNameSeparatorColumn; } }
                public DataColumn CombinedFileNameAppendDateTimeColumn { get { return this.combinedFileNameAppendDateTimeColumn; } }
                public DataColumn SheetFileNameCustomText1Column { get { return this.sheetFileNameCustomText1Column; } }
                public DataColumn SheetFileNameCustomText2Column { get { return this.sheetFileNameCustomText2Column; } }
                public DataColumn SheetFileNameSeparatorColumn { get { return this.sheetFileNameSeparatorColumn; } }
                public DataColumn SheetFileNameAppendDateTimeColumn { get { return this.sheetFileNameAppendDateTimeColumn; } }
                public DataColumn ViewFileNameCustomText1Column { get { return this.viewFileNameCustomText1Column; } }
                public DataColumn ViewFileNameCustomText2Column { get { return this.viewFileNameCustomText2Column; } }
                public DataColumn ViewFileNameSeparatorColumn { get { return this.viewFileNameSeparatorColumn; } }
                public DataColumn ViewFileNameAppendDateTimeColumn { get { return this.viewFileNameAppendDateTimeColumn; } }
                public DataColumn IncludeInExportColumn { get { return this.includeInExportColumn; } }
                public DataColumn ExportToFolderColumn { get { return this.exportToFolderColumn; } }
        }
        public partial class ExportPrinterSettingRow {
            public string PrinterName { get { return this.IsNull((((ExportPrinterSettingDataTable)(this.Table)).PrinterNameColumn)) ? string.Empty : ((string)(this[(((ExportPrinterSettingDataTable)(this.Table)).PrinterNameColumn)])); } set { this[(((ExportPrinterSettingDataTable)(this.Table)).PrinterNameColumn)] = value; } }
            public string RevitPrintSettingsName { get { return this.IsNull((((ExportPrinterSettingDataTable)(this.Table)).RevitPrintSettingsNameColumn)) ? string.Empty : ((string)(this[(((ExportPrinterSettingDataTable)(this.Table)).RevitPrintSettingsNameColumn)])); } set { this[(((ExportPrinterSettingDataTable)(this.Table)).RevitPrintSettingsNameColumn)] = value; } }
            public bool PrintToFile { get { return this.IsNull((((ExportPrinterSettingDataTable)(this.Table)).PrintToFileColumn)) ? false : ((bool)(this[(((ExportPrinterSettingDataTable)(this.Table)).PrintToFileColumn)])); } set { this[(((ExportPrinterSettingDataTable)(this.Table)).PrintToFileColumn)] = value; } }
            public bool ExportToSingleFile { get { return this.IsNull((((ExportPrinterSettingDataTable)(this.Table)).ExportToSingleFileColumn)) ? false : ((bool)(this[(((ExportPrinterSettingDataTable)(this.Table)).ExportToSingleFileColumn)])); } set { this[(((ExportPrinterSettingDataTable)(this.Table)).ExportToSingleFileColumn)] = value; } }
            public string CombinedFileNameCustomText1 { get { return this.IsNull((((ExportPrinterSettingDataTable)(this.Table)).CombinedFileNameCustomText1Column)) ? string.Empty : ((string)(this[(((ExportPrinterSettingDataTable)(this.Table)).CombinedFileNameCustomText1Column)])); } set { this[(((ExportPrinterSettingDataTable)(this.Table)).CombinedFileNameCustomText1Column)] = value; } }
            public string CombinedFileNameCustomText2 { get { return this.IsNull((((ExportPrinterSettingDataTable)(this.Table)).CombinedFileNameCustomText2Column)) ? string.Empty : ((string)(this[(((ExportPrinterSettingDataTable)(this.Table)).CombinedFileNameCustomText2Column)])); } set { this[(((ExportPrinterSettingDataTable)(this.Table)).CombinedFileNameCustomText2Column)] = value; } }
            public string CombinedFileNameSeparator { get { return this.IsNull((((ExportPrinterSettingDataTable)(this.Table)).CombinedFileNameSeparatorColumn)) ? string.Empty : ((string)(this[(((ExportPrinterSettingDataTable)(this.Table)).CombinedFileNameSeparatorColumn)])); } set { this[(((ExportPrinterSettingDataTable)(this.Table)).CombinedFileNameSeparatorColumn)] = value; } }
            public bool CombinedFileNameAppendDateTime { get { return this.IsNull((((ExportPrinterSettingDataTable)(this.Table)).CombinedFileNameAppendDateTimeColumn)) ? false : ((bool)(this[(((ExportPrinterSettingDataTable)(this.Table)).CombinedFileNameAppendDateTimeColumn)])); } set { this[(((ExportPrinterSettingDataTable)(this.Table)).CombinedFileNameAppendDateTimeColumn)] = value; } }
            public string SheetFileNameCustomText1 { get { return this.IsNull((((ExportPrinterSettingDataTable)(this.Table)).SheetFileNameCustomText1Column)) ? string.Empty : ((string)(this[(((ExportPrinterSettingDataTable)(this.Table)).SheetFileNameCustomText1Column)])); } set { this[(((ExportPrinterSettingDataTable)(this.Table)).SheetFileNameCustomText1Column)] = value; } }
            public string SheetFileNameCustomText2 { get { return this.IsNull((((ExportPrinterSettingDataTable)(this.Table)).SheetFileNameCustomText2Column)) ? string.Empty : ((string)(this[(((ExportPrinterSettingDataTable)(this.Table)).SheetFileNameCustomText2Column)])); } set { this[(((ExportPrinterSettingDataTable)(this.Table)).SheetFileNameCustomText2Column)] = value; } }
            public string SheetFileNameSeparator { get { return this.IsNull((((ExportPrinterSettingDataTable)(this.Table)).SheetFileNameSeparatorColumn)) ? string.Empty : ((string)(this[(((ExportPrinterSettingDataTable)(this.Table)).SheetFileNameSeparatorColumn)])); } set { this[(((ExportPrinterSettingDataTable)(this.Table)).SheetFileNameSeparatorColumn)] = value; } }
            public bool SheetFileNameAppendDateTime { get { return this.IsNull((((ExportPrinterSettingDataTable)(this.Table)).SheetFileNameAppendDateTimeColumn)) ? false : ((bool)(this[(((ExportPrinterSettingDataTable)(this.Table)).SheetFileNameAppendDateTimeColumn)])); } set { this[(((ExportPrinterSettingDataTable)(this.Table)).SheetFileNameAppendDateTimeColumn)] = value; } }
            public string ViewFileNameCustomText1 { get { return this.IsNull((((ExportPrinterSettingDataTable)(this.Table)).ViewFileNameCustomText1Column)) ? string.Empty : ((string)(this[(((ExportPrinterSettingDataTable)(this.Table)).ViewFileNameCustomText1Column)])); } set { this[(((ExportPrinterSettingDataTable)(this.Table)).ViewFileNameCustomText1Column)] = value; } }
            public string ViewFileNameCustomText2 { get { return this.IsNull((((ExportPrinterSettingDataTable)(this.Table)).ViewFileNameCustomText2Column)) ? string.Empty : ((string)(this[(((ExportPrinterSettingDataTable)(this.Table)).ViewFileNameCustomText2Column)])); } set { this[(((ExportPrinterSettingDataTable)(this.Table)).ViewFileNameCustomText2Column)] = value; } }
            public string ViewFileNameSeparator { get { return this.IsNull((((ExportPrinterSettingDataTable)(this.Table)).ViewFileNameSeparatorColumn)) ? string.Empty : ((string)(this[(((ExportPrinterSettingDataTable)(this.Table)).ViewFileNameSeparatorColumn)])); } set { this[(((ExportPrinterSettingDataTable)(this.Table)).ViewFileNameSeparatorColumn)] = value; } }
            public bool ViewFileNameAppendDateTime { get { return this.IsNull((((ExportPrinterSettingDataTable)(this.Table)).ViewFileNameAppendDateTimeColumn)) ? false : ((bool)(this[(((ExportPrinterSettingDataTable)(this.Table)).ViewFileNameAppendDateTimeColumn)])); } set { this[(((ExportPrinterSettingDataTable)(this.Table)).ViewFileNameAppendDateTimeColumn)] = value; } }
            public bool IncludeInExport { get { return this.IsNull((((ExportPrinterSettingDataTable)(this.Table)).IncludeInExportColumn)) ? false : ((bool)(this[(((ExportPrinterSettingDataTable)(this.Table)).IncludeInExportColumn)])); } set { this[(((ExportPrinterSettingDataTable)(this.Table)).IncludeInExportColumn)] = value; } }
            public string ExportToFolder { get { return this.IsNull((((ExportPrinterSettingDataTable)(this.Table)).ExportToFolderColumn)) ? string.Empty : ((string)(this[(((ExportPrinterSettingDataTable)(this.Table)).ExportToFolderColumn)])); } set { this[(((ExportPrinterSettingDataTable)(this.Table)).ExportToFolderColumn)] = value; } }
            public List<FileNamingParameter> GetExportPrinterCombinedFileNamingParameters(bool orderBySortOrder) {
                List<FileNamingParameter> parameters = new List<FileNamingParameter>();
                foreach (ExportPrinterCombinedFileNameParameterRow param in this.GetExportPrinterCombinedFileNameParameterRows()) {
                    if (param.RowState == DataRowState.Deleted) continue;
                    parameters.Add(new FileNamingParameter { Name = param.ParameterName, IsProjectInformationParameter = param.IsProjectInformationParameter, IsCustomText1 = param.IsCustomText1, IsCustomText2 = param.IsCustomText2, SortOrder = param.SortOrder });
                }
                if (orderBySortOrder) parameters.Sort();
                return parameters;
            }
            public List<FileNamingParameter> GetExportPrinterSheetFileNamingParameters(bool orderBySortOrder) {
                List<FileNamingParameter> parameters = new List<FileNamingParameter>();
                foreach (ExportPrinterSheetFileNameParameterRow param in this.GetExportPrinterSheetFileNameParameterRows()) {
                    if (param.RowState == DataRowState.Deleted) continue;
                    parameters.Add(new FileNamingParameter { Name = param.ParameterName, IsProjectInformationParameter = param.IsProjectInformationParameter, IsCustomText1 = param.IsCustomText1, IsCustomText2 = param.IsCustomText2, SortOrder = param.SortOrder });
                }
                if (orderBySortOrder) parameters.Sort();
                return parameters;
            }
            public List<FileNamingParameter> GetExportPrinterViewFileNamingParameters(bool orderBySortOrder) {
                List<FileNamingParameter> parameters = new List<FileNamingParameter>();
                foreach (ExportPrinterViewFileNameParameterRow param in this.GetExportPrinterViewFileNameParameterRows()) {
                    if (param.RowState == DataRowState.Deleted) continue;
                    parameters.Add(new FileNamingParameter { Name = param.ParameterName, IsProjectInformationParameter = param.IsProjectInformationParameter, IsCustomText1 = param.IsCustomText1, IsCustomText2 = param.IsCustomText2, SortOrder = param.SortOrder });
                }
                if (orderBySortOrder) parameters.Sort();
                return parameters;
            }
            public IList<ExportPrinterViewRow> GetExportPrinterViewRowsBySortOrder() {
                SortedList<int, ExportPrinterViewRow> sorted = new SortedList<int, ExportPrinterViewRow>();
                foreach (ExportPrinterViewRow row in this.GetExportPrinterViewRows()) {
                    if (row.RowState != DataRowState.Deleted && !sorted.ContainsKey(row.SortOrder)) sorted.Add(row.SortOrder, row);
                }
                return sorted.Values;
            }
            public List<ExportPrinterViewRow> GetExportPrinterViewRowsForSheets(bool onlyThoseIncludedForExport) {
                return this.GetExportPrinterViewRows().Where(row => row.RowState != DataRowState.Deleted && !row.IsNameViewSheetSet && row.IsSheet() && (!onlyThoseIncludedForExport || row.IncludeInExport)).ToList();
            }
            public List<ExportPrinterViewRow> GetExportPrinterViewRowsForViewSheetSets(bool onlyThoseIncludedForExport) {
                return this.GetExportPrinterViewRows().Where(row => row.RowState != DataRowState.Deleted && row.IsNameViewSheetSet && (!onlyThoseIncludedForExport || row.IncludeInExport)).ToList();
            }
            public List<ExportPrinterViewRow> GetExportPrinterViewRowsForViews(bool onlyThoseIncludedForExport) {
                return this.GetExportPrinterViewRows().Where(row => row.RowState != DataRowState.Deleted && !row.IsNameViewSheetSet && !row.IsSheet() && (!onlyThoseIncludedForExport || row.IncludeInExport)).ToList();
            }
            public void RebuildExportPrinterCombinedFileNameParameters(List<FileNamingParameter> source, bool acceptDataSetChangesWhenDone) {
                foreach (ExportPrinterCombinedFileNameParameterRow row in this.GetExportPrinterCombinedFileNameParameterRows()) row.Delete();
                PlotterAndExporterDS parentDataSet = (PlotterAndExporterDS)this.Table.DataSet;
                if (acceptDataSetChangesWhenDone) parentDataSet.AcceptChanges();
                if (source != null) {
                    foreach (FileNamingParameter param in source) parentDataSet.ExportPrinterCombinedFileNameParameter.AddExportPrinterCombinedFileNameParameterRow(this, param.Name, param.IsProjectInformationParameter, param.IsCustomText1, param.IsCustomText2, param.SortOrder);
                }
                if (acceptDataSetChangesWhenDone) parentDataSet.AcceptChanges();
            }
            public void RebuildExportPrinterSheetFileNameParameters(List<FileNamingParameter> source, bool acceptDataSetChangesWhenDone) {
                foreach (ExportPrinterSheetFileNameParameterRow row in this.GetExportPrinterSheetFileNameParameterRows()) row.Delete();
                PlotterAndExporterDS parentDataSet = (PlotterAndExporterDS)this.Table.DataSet;
                if (acceptDataSetChangesWhenDone) parentDataSet.AcceptChanges();
                if (source != null) {
                    foreach (FileNamingParameter param in source) parentDataSet.ExportPrinterSheetFileNameParameter.AddExportPrinterSheetFileNameParameterRow(this, param.Name, param.IsProjectInformationParameter, param.IsCustomText1, param.IsCustomText2, param.SortOrder);
                }
                if (acceptDataSetChangesWhenDone) parentDataSet.AcceptChanges();
            }
            public void RebuildExportPrinterViewFileNameParameters(List<FileNamingParameter> source, bool acceptDataSetChangesWhenDone) {
                foreach (ExportPrinterViewFileNameParameterRow row in this.GetExportPrinterViewFileNameParameterRows()) row.Delete();
                PlotterAndExporterDS parentDataSet = (PlotterAndExporterDS)this.Table.DataSet;
                if (acceptDataSetChangesWhenDone) parentDataSet.AcceptChanges();
                if (source != null) {
                    foreach (FileNamingParameter param in source) parentDataSet.ExportPrinterViewFileNameParameter.AddExportPrinterViewFileNameParameterRow(this, param.Name, param.IsProjectInformationParameter, param.IsCustomText1, param.IsCustomText2, param.SortOrder);
                }
                if (acceptDataSetChangesWhenDone) parentDataSet.AcceptChanges();
            }
        }
        public partial class ExportDWFDWFxSettingDataTable {
                public DataColumn CombinedFileNameCustomText1Column { get { return this.combinedFileNameCustomText1Column; } }
                public DataColumn CombinedFileNameCustomText2Column { get { return this.combinedFileNameCustomText2Column; } }
                public DataColumn CombinedFileNameSeparatorColumn { get { return this.combinedFileNameSeparatorColumn; } }
                public DataColumn CombinedFileNameAppendDateTimeColumn { get { return this.combinedFileNameAppendDateTimeColumn; } }
                public override void EndInit() {
                    if (!this.Columns.Contains("ExportRoomsSpacesAreasInSepBoundaryLayer")) this.Columns.Add(new DataColumn("ExportRoomsSpacesAreasInSepBoundaryLayer", typeof(bool), null, MappingType.Element));
                    if (!this.Columns.Contains("ExportTextureSettings")) this.Columns.Add(new DataColumn("ExportTextureSettings", typeof(bool), null, MappingType.Element));
                    if (!this.Columns.Contains("PaperSizeEnumValue")) this.Columns.Add(new DataColumn("PaperSizeEnumValue", typeof(int), null, MappingType.Element));
                    if (!this.Columns.Contains("UsePortraitLayout")) this.Columns.Add(new DataColumn("UsePortraitLayout", typeof(bool), null, MappingType.Element));
                    if (!this.Columns.Contains("HideCropBoundaries")) this.Columns.Add(new DataColumn("HideCropBoundaries", typeof(bool), null, MappingType.Element));
                    if (!this.Columns.Contains("GraphicsUseStandardFormat")) this.Columns.Add(new DataColumn("GraphicsUseStandardFormat", typeof(bool), null, MappingType.Element));
                    if (!this.Columns.Contains("GraphicsCompressedRasterQuality")) this.Columns.Add(new DataColumn("GraphicsCompressedRasterQuality", typeof(int), null, MappingType.Element));
                    if (!this.Columns.Contains("SheetFileNameCustomText1")) this.Columns.Add(new DataColumn("SheetFileNameCustomText1", typeof(string), null, MappingType.Element));
                    if (!this.Columns.Contains("SheetFileNameCustomText2")) this.Columns.Add(new DataColumn("SheetFileNameCustomText2", typeof(string), null, MappingType.Element));
                    if (!this.Columns.Contains("SheetFileNameSeparator")) this.Columns.Add(new DataColumn("SheetFileNameSeparator", typeof(string), null, MappingType.Element));
                    if (!this.Columns.Contains("SheetFileNameAppendDateTime")) this.Columns.Add(new DataColumn("SheetFileNameAppendDateTime", typeof(bool), null, MappingType.Element));
                    if (!this.Columns.Contains("ViewFileNameCustomText1")) this.Columns.Add(new DataColumn("ViewFileNameCustomText1", typeof(string), null, MappingType.Element));
                    if (!this.Columns.Contains("ViewFileNameCustomText2")) this.Columns.Add(new DataColumn("ViewFileNameCustomText2", typeof(string), null, MappingType.Element));
                    if (!this.Columns.Contains("ViewFileNameSeparator")) this.Columns.Add(new DataColumn("ViewFileNameSeparator", typeof(string), null, MappingType.Element));
                    if (!this.Columns.Contains("ViewFileNameAppendDateTime")) this.Columns.Add(new DataColumn("ViewFileNameAppendDateTime", typeof(bool), null, MappingType.Element));
                    base.EndInit();
                }
        }
        public partial class ExportDWFDWFxSettingRow {
            public bool ExportRoomsSpacesAreasInSepBoundaryLayer { get { return this.IsNull("ExportRoomsSpacesAreasInSepBoundaryLayer") ? false : ((bool)(this["ExportRoomsSpacesAreasInSepBoundaryLayer"])); } set { this["ExportRoomsSpacesAreasInSepBoundaryLayer"] = value; } }
            public bool ExportTextureSettings { get { return this.IsNull("ExportTextureSettings") ? false : ((bool)(this["ExportTextureSettings"])); } set { this["ExportTextureSettings"] = value; } }
            public int PaperSizeEnumValue { get { return this.IsNull("PaperSizeEnumValue") ? 0 : ((int)(this["PaperSizeEnumValue"])); } set { this["PaperSizeEnumValue"] = value; } }
            public bool UsePortraitLayout { get { return this.IsNull("UsePortraitLayout") ? false : ((bool)(this["UsePortraitLayout"])); } set { this["UsePortraitLayout"] = value; } }
            public bool HideCropBoundaries { get { return this.IsNull("HideCropBoundaries") ? false : ((bool)(this["HideCropBoundaries"])); } set { this["HideCropBoundaries"] = value; } }
            public bool GraphicsUseStandardFormat { get { return this.IsNull("GraphicsUseStandardFormat") ? false : ((bool)(this["GraphicsUseStandardFormat"])); } set { this["GraphicsUseStandardFormat"] = value; } }
            public int GraphicsCompressedRasterQuality { get { return this.IsNull("GraphicsCompressedRasterQuality") ? 0 : ((int)(this["GraphicsCompressedRasterQuality"])); } set { this["GraphicsCompressedRasterQuality"] = value; } }
            public string CombinedFileNameCustomText1 { get { return this.IsNull((((ExportDWFDWFxSettingDataTable)(this.Table)).CombinedFileNameCustomText1Column)) ? string.Empty : ((string)(this[(((ExportDWFDWFxSettingDataTable)(this.Table)).CombinedFileNameCustomText1Column)])); } set { this[(((ExportDWFDWFxSettingDataTable)(this.Table)).CombinedFileNameCustomText1Column)] = value; } }
            public string CombinedFileNameCustomText2 { get { return this.IsNull((((ExportDWFDWFxSettingDataTable)(this.Table)).CombinedFileNameCustomText2Column)) ? string.Empty : ((string)(this[(((ExportDWFDWFxSettingDataTable)(this.Table)).CombinedFileNameCustomText2Column)])); } set { this[(((ExportDWFDWFxSettingDataTable)(this.Table)).CombinedFileNameCustomText2Column)] = value; } }
            public string CombinedFileNameSeparator { get { return this.IsNull((((ExportDWFDWFxSettingDataTable)(this.Table)).CombinedFileNameSeparatorColumn)) ? string.Empty : ((string)(this[(((ExportDWFDWFxSettingDataTable)(this.Table)).CombinedFileNameSeparatorColumn)])); } set { this[(((ExportDWFDWFxSettingDataTable)(this.Table)).CombinedFileNameSeparatorColumn)] = value; } }
            public bool CombinedFileNameAppendDateTime { get { return this.IsNull((((ExportDWFDWFxSettingDataTable)(this.Table)).CombinedFileNameAppendDateTimeColumn)) ? false : ((bool)(this[(((ExportDWFDWFxSettingDataTable)(this.Table)).CombinedFileNameAppendDateTimeColumn)])); } set { this[(((ExportDWFDWFxSettingDataTable)(this.Table)).CombinedFileNameAppendDateTimeColumn)] = value; } }
            public string SheetFileNameCustomText1 { get { return this.IsNull("SheetFileNameCustomText1") ? string.Empty : ((string)(this["SheetFileNameCustomText1"])); } set { this["SheetFileNameCustomText1"] = value; } }
            public string SheetFileNameCustomText2 { get { return this.IsNull("SheetFileNameCustomText2") ? string.Empty : ((string)(this["SheetFileNameCustomText2"])); } set { this["SheetFileNameCustomText2"] = value; } }
            public string SheetFileNameSeparator { get { return this.IsNull("SheetFileNameSeparator") ? string.Empty : ((string)(this["SheetFileNameSeparator"])); } set { this["SheetFileNameSeparator"] = value; } }
            public bool SheetFileNameAppendDateTime { get { return this.IsNull("SheetFileNameAppendDateTime") ? false : ((bool)(this["SheetFileNameAppendDateTime"])); } set { this["SheetFileNameAppendDateTime"] = value; } }
            public string ViewFileNameCustomText1 { get { return this.IsNull("ViewFileNameCustomText1") ? string.Empty : ((string)(this["ViewFileNameCustomText1"])); } set { this["ViewFileNameCustomText1"] = value; } }
            public string ViewFileNameCustomText2 { get { return this.IsNull("ViewFileNameCustomText2") ? string.Empty : ((string)(this["ViewFileNameCustomText2"])); } set { this["ViewFileNameCustomText2"] = value; } }
            public string ViewFileNameSeparator { get { return this.IsNull("ViewFileNameSeparator") ? string.Empty : ((string)(this["ViewFileNameSeparator"])); } set { this["ViewFileNameSeparator"] = value; } }
            public bool ViewFileNameAppendDateTime { get { return this.IsNull("ViewFileNameAppendDateTime") ? false : ((bool)(this["ViewFileNameAppendDateTime"])); } set { this["ViewFileNameAppendDateTime"] = value; } }
            public PlotAndExportConfigRow PlotAndExportConfigRow { get { return ((PlotAndExportConfigRow)(this.GetParentRow(this.Table.ParentRelations["FK_ExportDWFDWFxSetting_PlotAndExportConfig"]))); } }
        }
        public partial class ExportDGNSettingDataTable {
                public override void EndInit() {
                    if (!this.Columns.Contains("RevitExportDGNSettingsName")) this.Columns.Add(new DataColumn("RevitExportDGNSettingsName", typeof(string), null, MappingType.Element));
                    if (!this.Columns.Contains("ExportViewsOnSheetsAndLinksAsDGNReferences")) this.Columns.Add(new DataColumn("ExportViewsOnSheetsAndLinksAsDGNReferences", typeof(bool), null, MappingType.Element));
                    if (!this.Columns.Contains("SheetFileNameCustomText1")) this.Columns.Add(new DataColumn("SheetFileNameCustomText1", typeof(string), null, MappingType.Element));
                    if (!this.Columns.Contains("SheetFileNameCustomText2")) this.Columns.Add(new DataColumn("SheetFileNameCustomText2", typeof(string), null, MappingType.Element));
                    if (!this.Columns.Contains("SheetFileNameSeparator")) this.Columns.Add(new DataColumn("SheetFileNameSeparator", typeof(string), null, MappingType.Element));
                    if (!this.Columns.Contains("SheetFileNameAppendDateTime")) this.Columns.Add(new DataColumn("SheetFileNameAppendDateTime", typeof(bool), null, MappingType.Element));
                    if (!this.Columns.Contains("ViewFileNameCustomText1")) this.Columns.Add(new DataColumn("ViewFileNameCustomText1", typeof(string), null, MappingType.Element));
                    if (!this.Columns.Contains("ViewFileNameCustomText2")) this.Columns.Add(new DataColumn("ViewFileNameCustomText2", typeof(string), null, MappingType.Element));
                    if (!this.Columns.Contains("ViewFileNameSeparator")) this.Columns.Add(new DataColumn("ViewFileNameSeparator", typeof(string), null, MappingType.Element));
                    if (!this.Columns.Contains("ViewFileNameAppendDateTime")) this.Columns.Add(new DataColumn("ViewFileNameAppendDateTime", typeof(bool), null, MappingType.Element));
                    if (!this.Columns.Contains("CustomSettingHatchPatternsFileName")) this.Columns.Add(new DataColumn("CustomSettingHatchPatternsFileName", typeof(string), null, MappingType.Element));
                    if (!this.Columns.Contains("CustomSettingLayerMapping")) this.Columns.Add(new DataColumn("CustomSettingLayerMapping", typeof(string), null, MappingType.Element));
                    if (!this.Columns.Contains("CustomSettingExportToFileFormatEnumValue")) this.Columns.Add(new DataColumn("CustomSettingExportToFileFormatEnumValue", typeof(int), null, MappingType.Element));
                    if (!this.Columns.Contains("CustomSettingHideScopeBoxes")) this.Columns.Add(new DataColumn("CustomSettingHideScopeBoxes", typeof(bool), null, MappingType.Element));
                    if (!this.Columns.Contains("CustomSettingHideReferencePlanes")) this.Columns.Add(new DataColumn("CustomSettingHideReferencePlanes", typeof(bool), null, MappingType.Element));
                    if (!this.Columns.Contains("CustomSettingHideUnreferencedViewTags")) this.Columns.Add(new DataColumn("CustomSettingHideUnreferencedViewTags", typeof(bool), null, MappingType.Element));
                    if (!this.Columns.Contains("CustomSettingPreserveCoincidentLines")) this.Columns.Add(new DataColumn("CustomSettingPreserveCoincidentLines", typeof(bool), null, MappingType.Element));
                    if (!this.Columns.Contains("CustomSettingSeedFileName")) this.Columns.Add(new DataColumn("CustomSettingSeedFileName", typeof(string), null, MappingType.Element));
                    if (!this.Columns.Contains("CustomSettingUseMasterUnits")) this.Columns.Add(new DataColumn("CustomSettingUseMasterUnits", typeof(bool), null, MappingType.Element));
                    if (!this.Columns.Contains("CustomSettingColorModeEnumValue")) this.Columns.Add(new DataColumn("CustomSettingColorModeEnumValue", typeof(int), null, MappingType.Element));
                    if (!this.Columns.Contains("CustomSettingPropOverrideEnumValue")) this.Columns.Add(new DataColumn("CustomSettingPropOverrideEnumValue", typeof(int), null, MappingType.Element));
                    base.EndInit();
                }
        }
        public partial class ExportDGNSettingRow {
            public string RevitExportDGNSettingsName { get { return this.IsNull("RevitExportDGNSettingsName") ? string.Empty : ((string)(this["RevitExportDGNSettingsName"])); } set { this["RevitExportDGNSettingsName"] = value; } }
            public bool ExportViewsOnSheetsAndLinksAsDGNReferences { get { return this.IsNull("ExportViewsOnSheetsAndLinksAsDGNReferences") ? false : ((bool)(this["ExportViewsOnSheetsAndLinksAsDGNReferences"])); } set { this["ExportViewsOnSheetsAndLinksAsDGNReferences"] = value; } }
            public string SheetFileNameCustomText1 { get { return this.IsNull("SheetFileNameCustomText1") ? string.Empty : ((string)(this["SheetFileNameCustomText1"])); } set { this["SheetFileNameCustomText1"] = value; } }
            public string SheetFileNameCustomText2 { get { return this.IsNull("SheetFileNameCustomText2") ? string.Empty : ((string)(this["SheetFileNameCustomText2"])); } set { this["SheetFileNameCustomText2"] = value; } }
            public string SheetFileNameSeparator { get { return this.IsNull("SheetFileNameSeparator") ? string.Empty : ((string)(this["SheetFileNameSeparator"])); } set { this["SheetFileNameSeparator"] = value; } }
            public bool SheetFileNameAppendDateTime { get { return this.IsNull("SheetFileNameAppendDateTime") ? false : ((bool)(this["SheetFileNameAppendDateTime"])); } set { this["SheetFileNameAppendDateTime"] = value; } }
            public string ViewFileNameCustomText1 { get { return this.IsNull("ViewFileNameCustomText1") ? string.Empty : ((string)(this["ViewFileNameCustomText1"])); } set { this["ViewFileNameCustomText1"] = value; } }
            public string ViewFileNameCustomText2 { get { return this.IsNull("ViewFileNameCustomText2") ? string.Empty : ((string)(this["ViewFileNameCustomText2"])); } set { this["ViewFileNameCustomText2"] = value; } }
            public string ViewFileNameSeparator { get { return this.IsNull("ViewFileNameSeparator") ? string.Empty : ((string)(this["ViewFileNameSeparator"])); } set { this["ViewFileNameSeparator"] = value; } }
            public bool ViewFileNameAppendDateTime { get { return this.IsNull("ViewFileNameAppendDateTime") ? false : ((bool)(this["ViewFileNameAppendDateTime"])); } set { this["ViewFileNameAppendDateTime"] = value; } }
            public string CustomSettingHatchPatternsFileName { get { return this.IsNull("CustomSettingHatchPatternsFileName") ? string.Empty : ((string)(this["CustomSettingHatchPatternsFileName"])); } set { this["CustomSettingHatchPatternsFileName"] = value; } }
            public string CustomSettingLayerMapping { get { return this.IsNull("CustomSettingLayerMapping") ? string.Empty : ((string)(this["CustomSettingLayerMapping"])); } set { this["CustomSettingLayerMapping"] = value; } }
            public PlotAndExportConfigRow PlotAndExportConfigRow { get { return ((PlotAndExportConfigRow)(this.GetParentRow(this.Table.ParentRelations["FK_ExportDGNSetting_PlotAndExportConfig"]))); } }
            public int CustomSettingExportToFileFormatEnumValue { get { return this.IsNull("CustomSettingExportToFileFormatEnumValue") ? 0 : ((int)(this["CustomSettingExportToFileFormatEnumValue"])); } set { this["CustomSettingExportToFileFormatEnumValue"] = value; } }
            public bool CustomSettingHideScopeBoxes { get { return this.IsNull("CustomSettingHideScopeBoxes") ? false : ((bool)(this["CustomSettingHideScopeBoxes"])); } set { this["CustomSettingHideScopeBoxes"] = value; } }
            public bool CustomSettingHideReferencePlanes { get { return this.IsNull("CustomSettingHideReferencePlanes") ? false : ((bool)(this["CustomSettingHideReferencePlanes"])); } set { this["CustomSettingHideReferencePlanes"] = value; } }
            public bool CustomSettingHideUnreferencedViewTags { get { return this.IsNull("CustomSettingHideUnreferencedViewTags") ? false : ((bool)(this["CustomSettingHideUnreferencedViewTags"])); } set { this["CustomSettingHideUnreferencedViewTags"] = value; } }
            public bool CustomSettingPreserveCoincidentLines { get { return this.IsNull("CustomSettingPreserveCoincidentLines") ? false : ((bool)(this["CustomSettingPreserveCoincidentLines"])); } set { this["CustomSettingPreserveCoincidentLines"] = value; } }
            public string CustomSettingSeedFileName { get { return this.IsNull("CustomSettingSeedFileName") ? string.Empty : ((string)(this["CustomSettingSeedFileName"])); } set { this["CustomSettingSeedFileName"] = value; } }
            public bool CustomSettingUseMasterUnits { get { return this.IsNull("CustomSettingUseMasterUnits") ? false : ((bool)(this["CustomSettingUseMasterUnits"])); } set { this["CustomSettingUseMasterUnits"] = value; } }
            public int CustomSettingColorModeEnumValue { get { return this.IsNull("CustomSettingColorModeEnumValue") ? 0 : ((int)(this["CustomSettingColorModeEnumValue"])); } set { this["CustomSettingColorModeEnumValue"] = value; } }
            public int CustomSettingPropOverrideEnumValue { get { return this.IsNull("CustomSettingPropOverrideEnumValue") ? 0 : ((int)(this["CustomSettingPropOverrideEnumValue"])); } set { this["CustomSettingPropOverrideEnumValue"] = value; } }
        }
        public partial class ExportIFCSettingDataTable {
                public DataColumn SplitWallsAndColumnsByStoryColumn { get { return this.splitWallsAndColumnsByStoryColumn; } }
                public DataColumn ExportBaseQuantitiesColumn { get { return this.exportBaseQuantitiesColumn; } }
                public DataColumn IncludeSpaceBoundariesColumn { get { return this.includeSpaceBoundariesColumn; } }
                public DataColumn RevitToIFCElementMappingFileColumn { get { return this.revitToIFCElementMappingFileColumn; } }
                public DataColumn CombinedFileNameCustomText1Column { get { return this.combinedFileNameCustomText1Column; } }
                public DataColumn CombinedFileNameCustomText2Column { get { return this.combinedFileNameCustomText2Column; } }
                public DataColumn CombinedFileNameSeparatorColumn { get { return this.combinedFileNameSeparatorColumn; } }
                public DataColumn CombinedFileNameAppendDateTimeColumn { get { return this.combinedFileNameAppendDateTimeColumn; } }
                public DataColumn DeleteIFCLogFilesColumn { get { return this.deleteIFCLogFilesColumn; } }
                public DataColumn ViewFileNameCustomText1Column { get { return this.viewFileNameCustomText1Column; } }
                public DataColumn ViewFileNameCustomText2Column { get { return this.viewFileNameCustomText2Column; } }
                public DataColumn ViewFileNameSeparatorColumn { get { return this.viewFileNameSeparatorColumn; } }
                public DataColumn ViewFileNameAppendDateTimeColumn { get { return this.viewFileNameAppendDateTimeColumn; } }
        }
        public partial class ExportIFCSettingRow {
            public bool SplitWallsAndColumnsByStory { get { return this.IsNull((((ExportIFCSettingDataTable)(this.Table)).SplitWallsAndColumnsByStoryColumn)) ? false : ((bool)(this[(((ExportIFCSettingDataTable)(this.Table)).SplitWallsAndColumnsByStoryColumn)])); } set { this[(((ExportIFCSettingDataTable)(this.Table)).SplitWallsAndColumnsByStoryColumn)] = value; } }
            public bool ExportBaseQuantities { get { return this.IsNull((((ExportIFCSettingDataTable)(this.Table)).ExportBaseQuantitiesColumn)) ? false : ((bool)(this[(((ExportIFCSettingDataTable)(this.Table)).ExportBaseQuantitiesColumn)])); } set { this[(((ExportIFCSettingDataTable)(this.Table)).ExportBaseQuantitiesColumn)] = value; } }
            public int IncludeSpaceBoundaries { get { return this.IsNull((((ExportIFCSettingDataTable)(this.Table)).IncludeSpaceBoundariesColumn)) ? 0 : ((int)(this[(((ExportIFCSettingDataTable)(this.Table)).IncludeSpaceBoundariesColumn)])); } set { this[(((ExportIFCSettingDataTable)(this.Table)).IncludeSpaceBoundariesColumn)] = value; } }
            public string RevitToIFCElementMappingFile { get { return this.IsNull((((ExportIFCSettingDataTable)(this.Table)).RevitToIFCElementMappingFileColumn)) ? string.Empty : ((string)(this[(((ExportIFCSettingDataTable)(this.Table)).RevitToIFCElementMappingFileColumn)])); } set { this[(((ExportIFCSettingDataTable)(this.Table)).RevitToIFCElementMappingFileColumn)] = value; } }
            public string CombinedFileNameCustomText1 { get { return this.IsNull((((ExportIFCSettingDataTable)(this.Table)).CombinedFileNameCustomText1Column)) ? string.Empty : ((string)(this[(((ExportIFCSettingDataTable)(this.Table)).CombinedFileNameCustomText1Column)])); } set { this[(((ExportIFCSettingDataTable)(this.Table)).CombinedFileNameCustomText1Column)] = value; } }
            public string CombinedFileNameCustomText2 { get { return this.IsNull((((ExportIFCSettingDataTable)(this.Table)).CombinedFileNameCustomText2Column)) ? string.Empty : ((string)(this[(((ExportIFCSettingDataTable)(this.Table)).CombinedFileNameCustomText2Column)])); } set { this[(((ExportIFCSettingDataTable)(this.Table)).CombinedFileNameCustomText2Column)] = value; } }
            public string CombinedFileNameSeparator { get { return this.IsNull((((ExportIFCSettingDataTable)(this.Table)).CombinedFileNameSeparatorColumn)) ? string.Empty : ((string)(this[(((ExportIFCSettingDataTable)(this.Table)).CombinedFileNameSeparatorColumn)])); } set { this[(((ExportIFCSettingDataTable)(this.Table)).CombinedFileNameSeparatorColumn)] = value; } }
            public bool CombinedFileNameAppendDateTime { get { return this.IsNull((((ExportIFCSettingDataTable)(this.Table)).CombinedFileNameAppendDateTimeColumn)) ? false : ((bool)(this[(((ExportIFCSettingDataTable)(this.Table)).CombinedFileNameAppendDateTimeColumn)])); } set { this[(((ExportIFCSettingDataTable)(this.Table)).CombinedFileNameAppendDateTimeColumn)] = value; } }
            public bool DeleteIFCLogFiles { get { return this.IsNull((((ExportIFCSettingDataTable)(this.Table)).DeleteIFCLogFilesColumn)) ? false : ((bool)(this[(((ExportIFCSettingDataTable)(this.Table)).DeleteIFCLogFilesColumn)])); } set { this[(((ExportIFCSettingDataTable)(this.Table)).DeleteIFCLogFilesColumn)] = value; } }
            public string ViewFileNameCustomText1 { get { return this.IsNull((((ExportIFCSettingDataTable)(this.Table)).ViewFileNameCustomText1Column)) ? string.Empty : ((string)(this[(((ExportIFCSettingDataTable)(this.Table)).ViewFileNameCustomText1Column)])); } set { this[(((ExportIFCSettingDataTable)(this.Table)).ViewFileNameCustomText1Column)] = value; } }
            public string ViewFileNameCustomText2 { get { return this.IsNull((((ExportIFCSettingDataTable)(this.Table)).ViewFileNameCustomText2Column)) ? string.Empty : ((string)(this[(((ExportIFCSettingDataTable)(this.Table)).ViewFileNameCustomText2Column)])); } set { this[(((ExportIFCSettingDataTable)(this.Table)).ViewFileNameCustomText2Column)] = value; } }
            public string ViewFileNameSeparator { get { return this.IsNull((((ExportIFCSettingDataTable)(this.Table)).ViewFileNameSeparatorColumn)) ? string.Empty : ((string)(this[(((ExportIFCSettingDataTable)(this.Table)).ViewFileNameSeparatorColumn)])); } set { this[(((ExportIFCSettingDataTable)(this.Table)).ViewFileNameSeparatorColumn)] = value; } }
            public bool ViewFileNameAppendDateTime { get { return this.IsNull((((ExportIFCSettingDataTable)(this.Table)).ViewFileNameAppendDateTimeColumn)) ? false : ((bool)(this[(((ExportIFCSettingDataTable)(this.Table)).ViewFileNameAppendDateTimeColumn)])); } set { this[(((ExportIFCSettingDataTable)(this.Table)).ViewFileNameAppendDateTimeColumn)] = value; } }
            public PlotAndExportConfigRow PlotAndExportConfigRow { get { return ((PlotAndExportConfigRow)(this.GetParentRow(this.Table.ParentRelations["FK_ExportIFCSetting_PlotAndExportConfig"]))); } }
        }
    }
}
