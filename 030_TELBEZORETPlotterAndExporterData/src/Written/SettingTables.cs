using System;
using System.Data;

namespace TELBEZO.RET.PlotterAndExporterData {
    // Written: the members of the setting tables that the pieces use and no piece declares (column fields, column
    // properties, handler fields, constructors).
    public partial class PlotterAndExporterDS {
        public partial class PlotAndExportConfigDataTable {
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) { return new PlotAndExportConfigRow(builder); }
            protected override global::System.Type GetRowType() { return typeof(PlotAndExportConfigRow); }
        }
        public partial class ExportDWGSettingDataTable {
            public global::System.Data.DataColumn CreateDateStampedSubfolderColumn { get { return this.CreateDateStampedSubfolderColumn3; } }
            public global::System.Data.DataColumn CreateTimeStampedSubfolderColumn { get { return this.CreateTimeStampedSubfolderColumn3; } }
            public global::System.Data.DataColumn CustomSettingAutoCADFileVersionEnumValueColumn { get { return this.CustomSettingAutoCADFileVersionEnumValueColumn2; } }
            public global::System.Data.DataColumn CustomSettingColorModeEnumValueColumn { get { return this.CustomSettingColorModeEnumValueColumn2; } }
            public global::System.Data.DataColumn CustomSettingExportOfSolidsEnumValueColumn { get { return this.CustomSettingExportOfSolidsEnumValueColumn2; } }
            public global::System.Data.DataColumn CustomSettingExportingAreasColumn { get { return this.CustomSettingExportingAreasColumn2; } }
            public global::System.Data.DataColumn CustomSettingHatchPatternsFileNameColumn { get { return this.CustomSettingHatchPatternsFileNameColumn3; } }
            public global::System.Data.DataColumn CustomSettingHideReferencePlanesColumn { get { return this.CustomSettingHideReferencePlanesColumn3; } }
            public global::System.Data.DataColumn CustomSettingHideScopeBoxesColumn { get { return this.CustomSettingHideScopeBoxesColumn3; } }
            public global::System.Data.DataColumn CustomSettingHideUnreferencedViewTagsColumn { get { return this.CustomSettingHideUnreferencedViewTagsColumn3; } }
            public global::System.Data.DataColumn CustomSettingLayerMappingColumn { get { return this.CustomSettingLayerMappingColumn3; } }
            public global::System.Data.DataColumn CustomSettingLineScalingEnumValueColumn { get { return this.CustomSettingLineScalingEnumValueColumn2; } }
            public global::System.Data.DataColumn CustomSettingLinetypesFileNameColumn { get { return this.CustomSettingLinetypesFileNameColumn2; } }
            public global::System.Data.DataColumn CustomSettingMarkNonplotLayersColumn { get { return this.CustomSettingMarkNonplotLayersColumn2; } }
            public global::System.Data.DataColumn CustomSettingNonplotSuffixColumn { get { return this.CustomSettingNonplotSuffixColumn2; } }
            public global::System.Data.DataColumn CustomSettingPreserveCoincidentLinesColumn { get { return this.CustomSettingPreserveCoincidentLinesColumn3; } }
            public global::System.Data.DataColumn CustomSettingPropOverrideEnumValueColumn { get { return this.CustomSettingPropOverrideEnumValueColumn2; } }
            public global::System.Data.DataColumn CustomSettingSharedCoordsColumn { get { return this.CustomSettingSharedCoordsColumn2; } }
            public global::System.Data.DataColumn CustomSettingTargetUnitEnumValueColumn { get { return this.CustomSettingTargetUnitEnumValueColumn2; } }
            public global::System.Data.DataColumn CustomSettingTextTreatmentEnumValueColumn { get { return this.CustomSettingTextTreatmentEnumValueColumn2; } }
            public global::System.Data.DataColumn DeletePCPFilesColumn { get { return this.DeletePCPFilesColumn2; } }
            public global::System.Data.DataColumn ExportToFolderColumn { get { return this.ExportToFolderColumn3; } }
            public global::System.Data.DataColumn ExportViewsAndLinksAsXRefsColumn { get { return this.ExportViewsAndLinksAsXRefsColumn2; } }
            public global::System.Data.DataColumn IDColumn { get { return this.IdColumn; } }
            public global::System.Data.DataColumn IncludeInExportColumn { get { return this.IncludeInExportColumn3; } }
            public global::System.Data.DataColumn PlotAndExportConfigIDColumn { get { return this.PlotAndExportConfigIdColumn; } }
            public global::System.Data.DataColumn RevitExportDWGDXFSettingsNameColumn { get { return this.RevitExportDWGDXFSettingsNameColumn2; } }
            public global::System.Data.DataColumn SheetFileNameAppendDateTimeColumn { get { return this.SheetFileNameAppendDateTimeColumn3; } }
            public global::System.Data.DataColumn SheetFileNameCustomText1Column { get { return this.SheetFileNameCustomText1Column3; } }
            public global::System.Data.DataColumn SheetFileNameCustomText2Column { get { return this.SheetFileNameCustomText2Column3; } }
            public global::System.Data.DataColumn SheetFileNameSeparatorColumn { get { return this.SheetFileNameSeparatorColumn3; } }
            public global::System.Data.DataColumn ViewFileNameAppendDateTimeColumn { get { return this.ViewFileNameAppendDateTimeColumn3; } }
            public global::System.Data.DataColumn ViewFileNameCustomText1Column { get { return this.ViewFileNameCustomText1Column3; } }
            public global::System.Data.DataColumn ViewFileNameCustomText2Column { get { return this.ViewFileNameCustomText2Column3; } }
            public global::System.Data.DataColumn ViewFileNameSeparatorColumn { get { return this.ViewFileNameSeparatorColumn3; } }
            public ExportDWGSettingDataTable() { this.TableName = "ExportDWGSetting"; this.BeginInit(); this.InitColumns(); this.EndInit(); }
            internal ExportDWGSettingDataTable(global::System.Data.DataTable table) : this() { this.TableName = table.TableName; }
            public int Count { get { return this.Rows.Count; } }
            public ExportDWGSettingRow this[int index] { get { return ((ExportDWGSettingRow)(this.Rows[index])); } }
        }
        public partial class ExportDXFSettingDataTable {
            private ExportDXFSettingRowChangeEventHandler exportDxfSettingRowChangedHandler;
            private ExportDXFSettingRowChangeEventHandler exportDxfSettingRowChangingHandler;
            public global::System.Data.DataColumn IDColumn { get { return this.idColumn; } }
            public global::System.Data.DataColumn PlotAndExportConfigIDColumn { get { return this.plotAndExportConfigColumn; } }
            public ExportDXFSettingDataTable() { this.TableName = "ExportDXFSetting"; this.BeginInit(); this.InitializeColumns2(); this.EndInit(); }
            internal ExportDXFSettingDataTable(global::System.Data.DataTable table) : this() { this.TableName = table.TableName; }
            public int Count { get { return this.Rows.Count; } }
            public ExportDXFSettingRow this[int index] { get { return ((ExportDXFSettingRow)(this.Rows[index])); } }
        }
        public partial class ExportDGNSettingDataTable {
            private ExportDGNSettingRowChangeEventHandler rowChangedDelegate;
            private ExportDGNSettingRowChangeEventHandler rowChangingDelegate;
            public global::System.Data.DataColumn CreateDateStampedSubfolderColumn { get { return this.CreateDateStampedSubfolderColumn2; } }
            public global::System.Data.DataColumn ExportToFolderColumn { get { return this.ExportToFolderColumn2; } }
            public global::System.Data.DataColumn IDColumn { get { return this.IdColumn; } }
            public global::System.Data.DataColumn IncludeInExportColumn { get { return this.IncludeInExportColumn2; } }
            public global::System.Data.DataColumn PlotAndExportConfigIDColumn { get { return this.PlotAndExportConfigIdColumn; } }
            public ExportDGNSettingDataTable() { this.TableName = "ExportDGNSetting"; this.BeginInit(); this.InitializeExportDGNSettingColumns(); this.EndInit(); }
            internal ExportDGNSettingDataTable(global::System.Data.DataTable table) : this() { this.TableName = table.TableName; }
            public int Count { get { return this.Rows.Count; } }
            public ExportDGNSettingRow this[int index] { get { return ((ExportDGNSettingRow)(this.Rows[index])); } }
        }
        public partial class ExportDWFDWFxSettingDataTable {
            private global::System.Data.DataColumn combinedFileNameAppendDateTimeColumn;
            private global::System.Data.DataColumn combinedFileNameCustomText1Column;
            private global::System.Data.DataColumn combinedFileNameCustomText2Column;
            private global::System.Data.DataColumn combinedFileNameSeparatorColumn;
            private global::System.Data.DataColumn createDateStampedSubfolderColumn;
            private global::System.Data.DataColumn createTimeStampedSubfolderColumn;
            private global::System.Data.DataColumn exportColumn01;
            private global::System.Data.DataColumn exportColumn02;
            private global::System.Data.DataColumn exportColumn03;
            private global::System.Data.DataColumn exportColumn04;
            private global::System.Data.DataColumn exportColumn07;
            private global::System.Data.DataColumn exportColumn08;
            private global::System.Data.DataColumn exportColumn09;
            private global::System.Data.DataColumn exportColumn10;
            private global::System.Data.DataColumn exportColumn11;
            private global::System.Data.DataColumn exportColumn12;
            private global::System.Data.DataColumn exportColumn13;
            private global::System.Data.DataColumn exportColumn14;
            private global::System.Data.DataColumn exportColumn15;
            private global::System.Data.DataColumn exportColumn16;
            private global::System.Data.DataColumn exportColumn17;
            private global::System.Data.DataColumn exportColumn18;
            private global::System.Data.DataColumn exportColumn19;
            private global::System.Data.DataColumn exportColumn20;
            private global::System.Data.DataColumn exportColumn21;
            private global::System.Data.DataColumn exportColumn22;
            private global::System.Data.DataColumn exportColumn23;
            private global::System.Data.DataColumn exportColumn24;
            private global::System.Data.DataColumn exportColumn25;
            private ExportDWFDWFxSettingRowChangeEventHandler exportRowDeletedHandler;
            private ExportDWFDWFxSettingRowChangeEventHandler rowChangedHandler;
            private ExportDWFDWFxSettingRowChangeEventHandler rowChangingHandler;
            private ExportDWFDWFxSettingRowChangeEventHandler rowDeletingHandler;
            public global::System.Data.DataColumn CreateDateStampedSubfolderColumn { get { return this.createDateStampedSubfolderColumn; } }
            public global::System.Data.DataColumn CreateTimeStampedSubfolderColumn { get { return this.createTimeStampedSubfolderColumn; } }
            public global::System.Data.DataColumn ExportObjectElementPropertiesColumn { get { return this.exportColumn10; } }
            public global::System.Data.DataColumn ExportToDWFColumn { get { return this.exportColumn08; } }
            public global::System.Data.DataColumn ExportToDWFxColumn { get { return this.exportColumn07; } }
            public global::System.Data.DataColumn ExportToFolderColumn { get { return this.exportColumn04; } }
            public global::System.Data.DataColumn ExportToSingleFileColumn { get { return this.exportColumn09; } }
            public global::System.Data.DataColumn IDColumn { get { return this.exportColumn01; } }
            public global::System.Data.DataColumn IncludeInExportColumn { get { return this.exportColumn03; } }
            public global::System.Data.DataColumn PlotAndExportConfigIDColumn { get { return this.exportColumn02; } }
            public ExportDWFDWFxSettingDataTable() { this.TableName = "ExportDWFDWFxSetting"; this.BeginInit(); this.InitializeColumns2(); this.EndInit(); }
            internal ExportDWFDWFxSettingDataTable(global::System.Data.DataTable table) : this() { this.TableName = table.TableName; }
            public int Count { get { return this.Rows.Count; } }
            public ExportDWFDWFxSettingRow this[int index] { get { return ((ExportDWFDWFxSettingRow)(this.Rows[index])); } }
        }
        public partial class ExportPDFSettingDataTable {
            private global::System.Data.DataColumn authorColumn;
            private global::System.Data.DataColumn combinedFileNameAppendDateTimeColumn;
            private global::System.Data.DataColumn combinedFileNameCustomText1Column;
            private global::System.Data.DataColumn combinedFileNameCustomText2Column;
            private global::System.Data.DataColumn combinedFileNameSeparatorColumn;
            private global::System.Data.DataColumn createDateStampedSubfolderColumn;
            private global::System.Data.DataColumn createTimeStampedSubfolderColumn;
            private ExportPDFSettingRowChangeEventHandler exportPDFSettingRowChangedDelegate;
            private ExportPDFSettingRowChangeEventHandler exportPDFSettingRowChangingDelegate;
            private ExportPDFSettingRowChangeEventHandler exportPDFSettingRowDeletedDelegate;
            private ExportPDFSettingRowChangeEventHandler exportPDFSettingRowDeletingDelegate;
            private global::System.Data.DataColumn exportToFolderColumn;
            private global::System.Data.DataColumn exportToSingleFileColumn;
            private global::System.Data.DataColumn exportToSingleFileKeepsHyperlinksColumn;
            private global::System.Data.DataColumn footerColumn;
            private global::System.Data.DataColumn headerColumn;
            private global::System.Data.DataColumn idColumn;
            private global::System.Data.DataColumn includeInExportColumn;
            private global::System.Data.DataColumn isPasswordProtectedColumn;
            private global::System.Data.DataColumn isWatermarkedColumn;
            private global::System.Data.DataColumn keywordsColumn;
            private global::System.Data.DataColumn orientationColumn;
            private global::System.Data.DataColumn pageSizeColumn;
            private global::System.Data.DataColumn plotAndExportConfigIdColumn;
            private global::System.Data.DataColumn printerNameColumn;
            private global::System.Data.DataColumn subjectColumn;
            public global::System.Data.DataColumn IDColumn { get { return this.idColumn; } }
            public global::System.Data.DataColumn PlotAndExportConfigIDColumn { get { return this.plotAndExportConfigIdColumn; } }
            public ExportPDFSettingDataTable() { this.TableName = "ExportPDFSetting"; this.BeginInit(); this.CreateColumns(); this.EndInit(); }
            internal ExportPDFSettingDataTable(global::System.Data.DataTable table) : this() { this.TableName = table.TableName; }
            public int Count { get { return this.Rows.Count; } }
            public ExportPDFSettingRow this[int index] { get { return ((ExportPDFSettingRow)(this.Rows[index])); } }
        }
        public partial class ExportPrinterSettingDataTable {
            private global::System.Data.DataColumn combinedFileNameAppendDateTimeColumn;
            private global::System.Data.DataColumn combinedFileNameCustomText1Column;
            private global::System.Data.DataColumn combinedFileNameCustomText2Column;
            private global::System.Data.DataColumn combinedFileNameSeparatorColumn;
            private global::System.Data.DataColumn createDateStampedSubfolderColumn;
            private global::System.Data.DataColumn createTimeStampedSubfolderColumn;
            private global::System.Data.DataColumn exportToFolderColumn;
            private global::System.Data.DataColumn exportToSingleFileColumn;
            private global::System.Data.DataColumn idColumn;
            private global::System.Data.DataColumn includeInExportColumn;
            private global::System.Data.DataColumn plotAndExportConfigIDColumn;
            private global::System.Data.DataColumn printToFileColumn;
            private global::System.Data.DataColumn printerNameColumn;
            private global::System.Data.DataColumn revitPrintSettingsNameColumn;
            private ExportPrinterSettingRowChangeEventHandler rowDeletedHandler;
            private global::System.Data.DataColumn sendToPrinterNumberOfCopiesColumn;
            private global::System.Data.DataColumn sendToPrinterReversePrintOrderColumn;
            private global::System.Data.DataColumn sheetFileNameAppendDateTimeColumn;
            private global::System.Data.DataColumn sheetFileNameCustomText1Column;
            private global::System.Data.DataColumn sheetFileNameCustomText2Column;
            private global::System.Data.DataColumn sheetFileNameSeparatorColumn;
            private global::System.Data.DataColumn viewFileNameAppendDateTimeColumn;
            private global::System.Data.DataColumn viewFileNameCustomText1Column;
            private global::System.Data.DataColumn viewFileNameCustomText2Column;
            private global::System.Data.DataColumn viewFileNameSeparatorColumn;
            public global::System.Data.DataColumn IDColumn { get { return this.idColumn; } }
            public global::System.Data.DataColumn PlotAndExportConfigIDColumn { get { return this.plotAndExportConfigIDColumn; } }
            public ExportPrinterSettingDataTable() { this.TableName = "ExportPrinterSetting"; this.BeginInit(); this.CreateColumns(); this.EndInit(); }
            internal ExportPrinterSettingDataTable(global::System.Data.DataTable table) : this() { this.TableName = table.TableName; }
            protected override global::System.Type GetRowType() { return typeof(ExportPrinterSettingRow); }
            public int Count { get { return this.Rows.Count; } }
            public ExportPrinterSettingRow this[int index] { get { return ((ExportPrinterSettingRow)(this.Rows[index])); } }
        }
        public partial class ExportIFCSettingDataTable {
            private global::System.Data.DataColumn combinedFileNameAppendDateTimeColumn;
            private global::System.Data.DataColumn combinedFileNameCustomText1Column;
            private global::System.Data.DataColumn combinedFileNameCustomText2Column;
            private global::System.Data.DataColumn combinedFileNameSeparatorColumn;
            private global::System.Data.DataColumn createDateStampedSubfolderColumn;
            private global::System.Data.DataColumn createTimeStampedSubfolderColumn;
            private global::System.Data.DataColumn deleteIFCLogFilesColumn;
            private global::System.Data.DataColumn exportBaseQuantitiesColumn;
            private global::System.Data.DataColumn exportToFolderColumn;
            private global::System.Data.DataColumn fileVersionEnumValueColumn;
            private global::System.Data.DataColumn idColumn;
            private ExportIFCSettingRowChangeEventHandler ifcRowChangedHandler;
            private ExportIFCSettingRowChangeEventHandler ifcRowDeletedHandler;
            private ExportIFCSettingRowChangeEventHandler ifcRowDeletingHandler;
            private global::System.Data.DataColumn includeInExportColumn;
            private global::System.Data.DataColumn includeSpaceBoundariesColumn;
            private global::System.Data.DataColumn plotAndExportConfigIDColumn;
            private global::System.Data.DataColumn revitToIFCElementMappingFileColumn;
            private global::System.Data.DataColumn splitWallsAndColumnsByStoryColumn;
            private global::System.Data.DataColumn viewFileNameAppendDateTimeColumn;
            private global::System.Data.DataColumn viewFileNameCustomText1Column;
            private global::System.Data.DataColumn viewFileNameCustomText2Column;
            private global::System.Data.DataColumn viewFileNameSeparatorColumn;
            public global::System.Data.DataColumn CreateDateStampedSubfolderColumn { get { return this.createDateStampedSubfolderColumn; } }
            public global::System.Data.DataColumn CreateTimeStampedSubfolderColumn { get { return this.createTimeStampedSubfolderColumn; } }
            public global::System.Data.DataColumn ExportToFolderColumn { get { return this.exportToFolderColumn; } }
            public global::System.Data.DataColumn FileVersionEnumValueColumn { get { return this.fileVersionEnumValueColumn; } }
            public global::System.Data.DataColumn IDColumn { get { return this.idColumn; } }
            public global::System.Data.DataColumn IncludeInExportColumn { get { return this.includeInExportColumn; } }
            public global::System.Data.DataColumn PlotAndExportConfigIDColumn { get { return this.plotAndExportConfigIDColumn; } }
            public ExportIFCSettingDataTable() { this.TableName = "ExportIFCSetting"; this.BeginInit(); this.BuildSchema(); this.EndInit(); }
            internal ExportIFCSettingDataTable(global::System.Data.DataTable table) : this() { this.TableName = table.TableName; }
            public int Count { get { return this.Rows.Count; } }
            public ExportIFCSettingRow this[int index] { get { return ((ExportIFCSettingRow)(this.Rows[index])); } }
        }
        public partial class ExportModelCompareSettingDataTable {
            private global::System.Data.DataColumn combinedFileNameAppendDateTimeColumn;
            private global::System.Data.DataColumn combinedFileNameCustomText1Column;
            private global::System.Data.DataColumn combinedFileNameCustomText2Column;
            private global::System.Data.DataColumn combinedFileNameSeparatorColumn;
            private global::System.Data.DataColumn createDateStampedSubfolderColumn;
            private global::System.Data.DataColumn createTimeStampedSubfolderColumn;
            private global::System.Data.DataColumn exportToFolderColumn;
            private global::System.Data.DataColumn idColumn;
            private global::System.Data.DataColumn includeInExportColumn;
            private global::System.Data.DataColumn plotAndExportConfigIDColumn;
            private ExportModelCompareSettingRowChangeEventHandler rowChangedHandler;
            private ExportModelCompareSettingRowChangeEventHandler rowChangingHandler;
            private ExportModelCompareSettingRowChangeEventHandler rowDeletedHandler;
            private ExportModelCompareSettingRowChangeEventHandler rowDeletingHandler;
            private global::System.Data.DataColumn snapshotFilterSettingsColumn;
            public global::System.Data.DataColumn CombinedFileNameCustomText1Column { get { return this.combinedFileNameCustomText1Column; } }
            public global::System.Data.DataColumn CombinedFileNameSeparatorColumn { get { return this.combinedFileNameSeparatorColumn; } }
            public global::System.Data.DataColumn CreateDateStampedSubfolderColumn { get { return this.createDateStampedSubfolderColumn; } }
            public global::System.Data.DataColumn CreateTimeStampedSubfolderColumn { get { return this.createTimeStampedSubfolderColumn; } }
            public global::System.Data.DataColumn ExportToFolderColumn { get { return this.exportToFolderColumn; } }
            public global::System.Data.DataColumn IDColumn { get { return this.idColumn; } }
            public global::System.Data.DataColumn IncludeInExportColumn { get { return this.includeInExportColumn; } }
            public global::System.Data.DataColumn PlotAndExportConfigIDColumn { get { return this.plotAndExportConfigIDColumn; } }
            public global::System.Data.DataColumn SnapshotFilterSettingsColumn { get { return this.snapshotFilterSettingsColumn; } }
            public ExportModelCompareSettingDataTable() { this.TableName = "ExportModelCompareSetting"; this.BeginInit(); this.InitializeSchema(); this.EndInit(); }
            internal ExportModelCompareSettingDataTable(global::System.Data.DataTable table) : this() { this.TableName = table.TableName; }
        }
        public partial class ExportNavisworksSettingDataTable {
            private global::System.Data.DataColumn combinedFileNameAppendDateTimeColumn;
            private global::System.Data.DataColumn combinedFileNameCustomText1Column;
            private global::System.Data.DataColumn combinedFileNameCustomText2Column;
            private global::System.Data.DataColumn combinedFileNameSeparatorColumn;
            private global::System.Data.DataColumn convertElementPropertiesColumn;
            private global::System.Data.DataColumn convertLightsColumn;
            private global::System.Data.DataColumn coordinatesEnumValueColumn;
            private global::System.Data.DataColumn createDateStampedSubfolderColumn;
            private global::System.Data.DataColumn createTimeStampedSubfolderColumn;
            private global::System.Data.DataColumn divideFileIntoLevelsColumn;
            private global::System.Data.DataColumn exportElementIDsColumn;
            private global::System.Data.DataColumn exportLinksColumn;
            private global::System.Data.DataColumn exportPartsColumn;
            private global::System.Data.DataColumn exportRoomAsAttributeColumn;
            private global::System.Data.DataColumn exportRoomGeometryColumn;
            private global::System.Data.DataColumn exportToFolderColumn;
            private global::System.Data.DataColumn exportURLsColumn;
            private global::System.Data.DataColumn facetingFactorColumn;
            private global::System.Data.DataColumn findMissingMaterialsColumn;
            private global::System.Data.DataColumn idColumn;
            private global::System.Data.DataColumn includeInExportColumn;
            private global::System.Data.DataColumn parametersEnumValueColumn;
            private global::System.Data.DataColumn plotAndExportConfigIDColumn;
            private global::System.Data.DataColumn viewFileNameAppendDateTimeColumn;
            private global::System.Data.DataColumn viewFileNameCustomText1Column;
            private global::System.Data.DataColumn viewFileNameCustomText2Column;
            private global::System.Data.DataColumn viewFileNameSeparatorColumn;
            public global::System.Data.DataColumn CombinedFileNameAppendDateTimeColumn { get { return this.combinedFileNameAppendDateTimeColumn; } }
            public global::System.Data.DataColumn CombinedFileNameCustomText1Column { get { return this.combinedFileNameCustomText1Column; } }
            public global::System.Data.DataColumn CombinedFileNameCustomText2Column { get { return this.combinedFileNameCustomText2Column; } }
            public global::System.Data.DataColumn CombinedFileNameSeparatorColumn { get { return this.combinedFileNameSeparatorColumn; } }
            public global::System.Data.DataColumn ConvertElementPropertiesColumn { get { return this.convertElementPropertiesColumn; } }
            public global::System.Data.DataColumn ConvertLightsColumn { get { return this.convertLightsColumn; } }
            public global::System.Data.DataColumn CoordinatesEnumValueColumn { get { return this.coordinatesEnumValueColumn; } }
            public global::System.Data.DataColumn CreateDateStampedSubfolderColumn { get { return this.createDateStampedSubfolderColumn; } }
            public global::System.Data.DataColumn CreateTimeStampedSubfolderColumn { get { return this.createTimeStampedSubfolderColumn; } }
            public global::System.Data.DataColumn DivideFileIntoLevelsColumn { get { return this.divideFileIntoLevelsColumn; } }
            public global::System.Data.DataColumn ExportElementIDsColumn { get { return this.exportElementIDsColumn; } }
            public global::System.Data.DataColumn ExportLinksColumn { get { return this.exportLinksColumn; } }
            public global::System.Data.DataColumn ExportPartsColumn { get { return this.exportPartsColumn; } }
            public global::System.Data.DataColumn ExportRoomAsAttributeColumn { get { return this.exportRoomAsAttributeColumn; } }
            public global::System.Data.DataColumn ExportRoomGeometryColumn { get { return this.exportRoomGeometryColumn; } }
            public global::System.Data.DataColumn ExportToFolderColumn { get { return this.exportToFolderColumn; } }
            public global::System.Data.DataColumn ExportURLsColumn { get { return this.exportURLsColumn; } }
            public global::System.Data.DataColumn FacetingFactorColumn { get { return this.facetingFactorColumn; } }
            public global::System.Data.DataColumn FindMissingMaterialsColumn { get { return this.findMissingMaterialsColumn; } }
            public global::System.Data.DataColumn IDColumn { get { return this.idColumn; } }
            public global::System.Data.DataColumn IncludeInExportColumn { get { return this.includeInExportColumn; } }
            public global::System.Data.DataColumn ParametersEnumValueColumn { get { return this.parametersEnumValueColumn; } }
            public global::System.Data.DataColumn PlotAndExportConfigIDColumn { get { return this.plotAndExportConfigIDColumn; } }
            public global::System.Data.DataColumn ViewFileNameAppendDateTimeColumn { get { return this.viewFileNameAppendDateTimeColumn; } }
            public global::System.Data.DataColumn ViewFileNameCustomText1Column { get { return this.viewFileNameCustomText1Column; } }
            public global::System.Data.DataColumn ViewFileNameCustomText2Column { get { return this.viewFileNameCustomText2Column; } }
            public global::System.Data.DataColumn ViewFileNameSeparatorColumn { get { return this.viewFileNameSeparatorColumn; } }
            public ExportNavisworksSettingDataTable() { this.TableName = "ExportNavisworksSetting"; this.BeginInit(); this.BuildSchema(); this.EndInit(); }
            internal ExportNavisworksSettingDataTable(global::System.Data.DataTable table) : this() { this.TableName = table.TableName; }
            protected override global::System.Type GetRowType() { return typeof(ExportNavisworksSettingRow); }
            public int Count { get { return this.Rows.Count; } }
            public ExportNavisworksSettingRow this[int index] { get { return ((ExportNavisworksSettingRow)(this.Rows[index])); } }
        }
        public partial class ExportFBXSettingDataTable {
            private global::System.Data.DataColumn combinedFileNameAppendDateTimeColumn;
            private global::System.Data.DataColumn combinedFileNameCustomText1Column;
            private global::System.Data.DataColumn combinedFileNameCustomText2Column;
            private global::System.Data.DataColumn combinedFileNameSeparatorColumn;
            private global::System.Data.DataColumn createDateStampedSubfolderColumn;
            private global::System.Data.DataColumn createTimeStampedSubfolderColumn;
            private global::System.Data.DataColumn exportToFolderColumn;
            private global::System.Data.DataColumn exportToSingleFileColumn;
            private global::System.Data.DataColumn idColumn;
            private global::System.Data.DataColumn includeInExportColumn;
            private global::System.Data.DataColumn plotAndExportConfigIdColumn;
            private ExportFBXSettingRowChangeEventHandler rowChangedHandler;
            private ExportFBXSettingRowChangeEventHandler rowChangingHandler;
            private ExportFBXSettingRowChangeEventHandler rowDeletedHandler;
            private ExportFBXSettingRowChangeEventHandler rowDeletingHandler;
            private global::System.Data.DataColumn useLevelsOfDetailColumn;
            private global::System.Data.DataColumn viewFileNameAppendDateTimeColumn;
            private global::System.Data.DataColumn viewFileNameCustomText1Column;
            private global::System.Data.DataColumn viewFileNameCustomText2Column;
            private global::System.Data.DataColumn viewFileNameSeparatorColumn;
            private global::System.Data.DataColumn withoutBoundaryEdgesColumn;
            public global::System.Data.DataColumn CombinedFileNameAppendDateTimeColumn { get { return this.combinedFileNameAppendDateTimeColumn; } }
            public global::System.Data.DataColumn CombinedFileNameCustomText1Column { get { return this.combinedFileNameCustomText1Column; } }
            public global::System.Data.DataColumn CombinedFileNameCustomText2Column { get { return this.combinedFileNameCustomText2Column; } }
            public global::System.Data.DataColumn CombinedFileNameSeparatorColumn { get { return this.combinedFileNameSeparatorColumn; } }
            public global::System.Data.DataColumn CreateDateStampedSubfolderColumn { get { return this.createDateStampedSubfolderColumn; } }
            public global::System.Data.DataColumn CreateTimeStampedSubfolderColumn { get { return this.createTimeStampedSubfolderColumn; } }
            public global::System.Data.DataColumn ExportToFolderColumn { get { return this.exportToFolderColumn; } }
            public global::System.Data.DataColumn ExportToSingleFileColumn { get { return this.exportToSingleFileColumn; } }
            public global::System.Data.DataColumn IDColumn { get { return this.idColumn; } }
            public global::System.Data.DataColumn IncludeInExportColumn { get { return this.includeInExportColumn; } }
            public global::System.Data.DataColumn PlotAndExportConfigIDColumn { get { return this.plotAndExportConfigIdColumn; } }
            public global::System.Data.DataColumn UseLevelsOfDetailColumn { get { return this.useLevelsOfDetailColumn; } }
            public global::System.Data.DataColumn ViewFileNameAppendDateTimeColumn { get { return this.viewFileNameAppendDateTimeColumn; } }
            public global::System.Data.DataColumn ViewFileNameCustomText1Column { get { return this.viewFileNameCustomText1Column; } }
            public global::System.Data.DataColumn ViewFileNameCustomText2Column { get { return this.viewFileNameCustomText2Column; } }
            public global::System.Data.DataColumn ViewFileNameSeparatorColumn { get { return this.viewFileNameSeparatorColumn; } }
            public global::System.Data.DataColumn WithoutBoundaryEdgesColumn { get { return this.withoutBoundaryEdgesColumn; } }
            public ExportFBXSettingDataTable() { this.TableName = "ExportFBXSetting"; this.BeginInit(); this.CreateColumns(); this.EndInit(); }
            internal ExportFBXSettingDataTable(global::System.Data.DataTable table) : this() { this.TableName = table.TableName; }
            protected override global::System.Type GetRowType() { return typeof(ExportFBXSettingRow); }
            public int Count { get { return this.Rows.Count; } }
            public ExportFBXSettingRow this[int index] { get { return ((ExportFBXSettingRow)(this.Rows[index])); } }
        }
    }
}
