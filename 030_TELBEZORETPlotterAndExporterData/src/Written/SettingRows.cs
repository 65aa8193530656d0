using System.Data;

namespace TELBEZO.RET.PlotterAndExporterData {
    // Written: the setting rows no piece holds; only the members called.
    public partial class PlotterAndExporterDS {
        public partial class ExportDXFSettingRow : DataRow {
            private ExportDXFSettingDataTable tableExportDXFSetting;
            internal ExportDXFSettingRow(DataRowBuilder rb) : base(rb) { this.tableExportDXFSetting = ((ExportDXFSettingDataTable)(this.Table)); }
            public global::System.Guid ID { get { return ((global::System.Guid)(this[this.tableExportDXFSetting.IDColumn])); } set { this[this.tableExportDXFSetting.IDColumn] = value; } }
        }

        public partial class ExportPDFSettingRow : DataRow {
            private ExportPDFSettingDataTable tableExportPDFSetting;
            internal ExportPDFSettingRow(DataRowBuilder rb) : base(rb) { this.tableExportPDFSetting = ((ExportPDFSettingDataTable)(this.Table)); }
            public global::System.Guid ID { get { return ((global::System.Guid)(this[this.tableExportPDFSetting.IDColumn])); } set { this[this.tableExportPDFSetting.IDColumn] = value; } }
        }

    }
}
