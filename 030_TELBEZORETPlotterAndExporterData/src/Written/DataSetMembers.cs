namespace TELBEZO.RET.PlotterAndExporterData {
    // Written: the table properties of the data set that no piece declares, and what its constructor hooks.
    public partial class PlotterAndExporterDS {
        public ExportDGNViewDataTable ExportDGNView { get { return this.exportDgnViewTable; } }
        public ExportDWFDWFxViewDataTable ExportDWFDWFxView { get { return this.exportDwfDwfxViewTable; } }
        public ExportDWGSheetFileNameParameterDataTable ExportDWGSheetFileNameParameter { get { return this.exportDwgSheetFileNameParameterTable; } }
        public ExportDWGViewDataTable ExportDWGView { get { return this.exportDwgViewTable; } }
        public ExportDWGViewFileNameParameterDataTable ExportDWGViewFileNameParameter { get { return this.exportDwgViewFileNameParameterTable; } }
        public ExportDXFSheetFileNameParameterDataTable ExportDXFSheetFileNameParameter { get { return this.exportDxfSheetFileNameParameterTable; } }
        public ExportDXFViewDataTable ExportDXFView { get { return this.exportDxfViewTable; } }
        public ExportDXFViewFileNameParameterDataTable ExportDXFViewFileNameParameter { get { return this.exportDxfViewFileNameParameterTable; } }
        public ExportFBXCombinedFileNameParameterDataTable ExportFBXCombinedFileNameParameter { get { return this.exportFbxCombinedFileNameParameterTable; } }
        public ExportFBXViewDataTable ExportFBXView { get { return this.exportFbxViewTable; } }
        public ExportFBXViewFileNameParameterDataTable ExportFBXViewFileNameParameter { get { return this.exportFbxViewFileNameParameterTable; } }
        public ExportIFCViewDataTable ExportIFCView { get { return this.exportIfcViewTable; } }
        public ExportIFCViewFileNameParameterDataTable ExportIFCViewFileNameParameter { get { return this.exportIfcViewFileNameParameterTable; } }
        public ExportModelCompareCombinedFileNameParameterDataTable ExportModelCompareCombinedFileNameParameter { get { return this.exportModelCompareCombinedFileNameParameterTable; } }
        public ExportNavisworksCombinedFileNameParameterDataTable ExportNavisworksCombinedFileNameParameter { get { return this.exportNavisworksCombinedFileNameParameterTable; } }
        public ExportNavisworksViewDataTable ExportNavisworksView { get { return this.exportNavisworksViewTable; } }
        public ExportNavisworksViewFileNameParameterDataTable ExportNavisworksViewFileNameParameter { get { return this.exportNavisworksViewFileNameParameterTable; } }
        public ExportPDFCombinedFileNameParameterDataTable ExportPDFCombinedFileNameParameter { get { return this.exportPdfCombinedFileNameParameterTable; } }
        public ExportPDFSheetFileNameParameterDataTable ExportPDFSheetFileNameParameter { get { return this.exportPdfSheetFileNameParameterTable; } }
        public ExportPDFViewDataTable ExportPDFView { get { return this.exportPdfViewTable; } }
        public ExportPDFViewFileNameParameterDataTable ExportPDFViewFileNameParameter { get { return this.exportPdfViewFileNameParameterTable; } }
        public ExportPrinterCombinedFileNameParameterDataTable ExportPrinterCombinedFileNameParameter { get { return this.exportPrinterCombinedFileNameParameterTable; } }
        public ExportPrinterSheetFileNameParameterDataTable ExportPrinterSheetFileNameParameter { get { return this.exportPrinterSheetFileNameParameterTable; } }
        public ExportPrinterViewDataTable ExportPrinterView { get { return this.exportPrinterViewTable; } }
        public ExportPrinterViewFileNameParameterDataTable ExportPrinterViewFileNameParameter { get { return this.exportPrinterViewFileNameParameterTable; } }

        private void HandleTablesCollectionChanged(object sender, global::System.ComponentModel.CollectionChangeEventArgs e) {
            if ((e.Action == global::System.ComponentModel.CollectionChangeAction.Remove)) {
                this.InitVars();
            }
        }

        public partial class ExportPrinterSettingRow {
            private ExportPrinterSettingDataTable tableExportPrinterSetting;
            internal ExportPrinterSettingRow(global::System.Data.DataRowBuilder rb) : base(rb) { this.tableExportPrinterSetting = ((ExportPrinterSettingDataTable)(this.Table)); }
            public global::System.Guid ID { get { return ((global::System.Guid)(this[this.tableExportPrinterSetting.IDColumn])); } set { this[this.tableExportPrinterSetting.IDColumn] = value; } }
            public bool CreateDateStampedSubfolder { get { return ((bool)(this["CreateDateStampedSubfolder"])); } set { this["CreateDateStampedSubfolder"] = value; } }
            public bool CreateTimeStampedSubfolder { get { return ((bool)(this["CreateTimeStampedSubfolder"])); } set { this["CreateTimeStampedSubfolder"] = value; } }
            public int SendToPrinterNumberOfCopies { get { return ((int)(this["SendToPrinterNumberOfCopies"])); } set { this["SendToPrinterNumberOfCopies"] = value; } }
            public bool SendToPrinterReversePrintOrder { get { return ((bool)(this["SendToPrinterReversePrintOrder"])); } set { this["SendToPrinterReversePrintOrder"] = value; } }
        }
    }
}
