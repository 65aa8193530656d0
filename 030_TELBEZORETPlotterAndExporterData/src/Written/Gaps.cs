namespace TELBEZO.RET.PlotterAndExporterData {
    // Written: data set table properties and setting row columns that the file and factory parts call and no piece declares.
    public partial class PlotterAndExporterDS {
        public ExportDGNSettingDataTable ExportDGNSetting { get { return this.exportDgnSettingTable; } }
        public ExportDWFDWFxSettingDataTable ExportDWFDWFxSetting { get { return this.exportDwfDwfxSettingTable; } }
        public ExportDWGSettingDataTable ExportDWGSetting { get { return this.exportDwgSettingTable; } }
        public ExportDXFSettingDataTable ExportDXFSetting { get { return this.exportDxfSettingTable; } }
        public ExportFBXSettingDataTable ExportFBXSetting { get { return this.exportFbxSettingTable; } }
        public ExportIFCSettingDataTable ExportIFCSetting { get { return this.exportIfcSettingTable; } }
        public ExportModelCompareSettingDataTable ExportModelCompareSetting { get { return this.exportModelCompareSettingTable; } }
        public ExportNavisworksSettingDataTable ExportNavisworksSetting { get { return this.exportNavisworksSettingTable; } }
        public ExportPDFSettingDataTable ExportPDFSetting { get { return this.exportPdfSettingTable; } }
        public ExportPrinterSettingDataTable ExportPrinterSetting { get { return this.exportPrinterSettingTable; } }
        public SchemaDataDataTable SchemaData { get { return this.schemaDataTable; } }
        public partial class ExportDGNSettingRow {
            public bool CreateTimeStampedSubfolder { get { return ((bool)(this[Resources.Strings.GetString(8210)])); } set { this[Resources.Strings.GetString(8210)] = value; } }
        }
        public partial class ExportDXFSettingRow {
            public bool CreateDateStampedSubfolder { get { return ((bool)(this[Resources.Strings.GetString(8154)])); } set { this[Resources.Strings.GetString(8154)] = value; } }
            public bool CreateTimeStampedSubfolder { get { return ((bool)(this[Resources.Strings.GetString(8210)])); } set { this[Resources.Strings.GetString(8210)] = value; } }
        }
        public partial class ExportPDFSettingRow {
            public bool CreateDateStampedSubfolder { get { return ((bool)(this[Resources.Strings.GetString(8154)])); } set { this[Resources.Strings.GetString(8154)] = value; } }
            public bool CreateTimeStampedSubfolder { get { return ((bool)(this[Resources.Strings.GetString(8210)])); } set { this[Resources.Strings.GetString(8210)] = value; } }
            public bool ExportToSingleFileKeepsHyperlinks { get { return ((bool)(this[Resources.Strings.GetString(20494)])); } set { this[Resources.Strings.GetString(20494)] = value; } }
        }
        public partial class ExportPrinterSettingRow {
        }
    }
}
