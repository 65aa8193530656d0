namespace TELBEZO.RET.PlotterAndExporterData {
    // Written: the row change events the tables of the pieces raise.
    public partial class PlotterAndExporterDS {
        public delegate void PlotAndExportConfigRowChangeEventHandler(object sender, PlotAndExportConfigRowChangeEvent e);

        public class PlotAndExportConfigRowChangeEvent : global::System.EventArgs {
            public PlotAndExportConfigRowChangeEvent(PlotAndExportConfigRow row, global::System.Data.DataRowAction action) { this.Row = row; this.Action = action; }
            public PlotAndExportConfigRow Row { get; }
            public global::System.Data.DataRowAction Action { get; }
        }

        public delegate void ExportDWGSettingRowChangeEventHandler(object sender, ExportDWGSettingRowChangeEvent e);

        public class ExportDWGSettingRowChangeEvent : global::System.EventArgs {
            public ExportDWGSettingRowChangeEvent(ExportDWGSettingRow row, global::System.Data.DataRowAction action) { this.Row = row; this.Action = action; }
            public ExportDWGSettingRow Row { get; }
            public global::System.Data.DataRowAction Action { get; }
        }

        public delegate void ExportDXFSettingRowChangeEventHandler(object sender, ExportDXFSettingRowChangeEvent e);

        public class ExportDXFSettingRowChangeEvent : global::System.EventArgs {
            public ExportDXFSettingRowChangeEvent(ExportDXFSettingRow row, global::System.Data.DataRowAction action) { this.Row = row; this.Action = action; }
            public ExportDXFSettingRow Row { get; }
            public global::System.Data.DataRowAction Action { get; }
        }

        public delegate void ExportDGNSettingRowChangeEventHandler(object sender, ExportDGNSettingRowChangeEvent e);

        public class ExportDGNSettingRowChangeEvent : global::System.EventArgs {
            public ExportDGNSettingRowChangeEvent(ExportDGNSettingRow row, global::System.Data.DataRowAction action) { this.Row = row; this.Action = action; }
            public ExportDGNSettingRow Row { get; }
            public global::System.Data.DataRowAction Action { get; }
        }

        public delegate void ExportDWFDWFxSettingRowChangeEventHandler(object sender, ExportDWFDWFxSettingRowChangeEvent e);

        public class ExportDWFDWFxSettingRowChangeEvent : global::System.EventArgs {
            public ExportDWFDWFxSettingRowChangeEvent(ExportDWFDWFxSettingRow row, global::System.Data.DataRowAction action) { this.Row = row; this.Action = action; }
            public ExportDWFDWFxSettingRow Row { get; }
            public global::System.Data.DataRowAction Action { get; }
        }

        public delegate void ExportPDFSettingRowChangeEventHandler(object sender, ExportPDFSettingRowChangeEvent e);

        public class ExportPDFSettingRowChangeEvent : global::System.EventArgs {
            public ExportPDFSettingRowChangeEvent(ExportPDFSettingRow row, global::System.Data.DataRowAction action) { this.Row = row; this.Action = action; }
            public ExportPDFSettingRow Row { get; }
            public global::System.Data.DataRowAction Action { get; }
        }

        public delegate void ExportPrinterSettingRowChangeEventHandler(object sender, ExportPrinterSettingRowChangeEvent e);

        public class ExportPrinterSettingRowChangeEvent : global::System.EventArgs {
            public ExportPrinterSettingRowChangeEvent(ExportPrinterSettingRow row, global::System.Data.DataRowAction action) { this.Row = row; this.Action = action; }
            public ExportPrinterSettingRow Row { get; }
            public global::System.Data.DataRowAction Action { get; }
        }

        public delegate void ExportIFCSettingRowChangeEventHandler(object sender, ExportIFCSettingRowChangeEvent e);

        public class ExportIFCSettingRowChangeEvent : global::System.EventArgs {
            public ExportIFCSettingRowChangeEvent(ExportIFCSettingRow row, global::System.Data.DataRowAction action) { this.Row = row; this.Action = action; }
            public ExportIFCSettingRow Row { get; }
            public global::System.Data.DataRowAction Action { get; }
        }

        public delegate void ExportModelCompareSettingRowChangeEventHandler(object sender, ExportModelCompareSettingRowChangeEvent e);

        public class ExportModelCompareSettingRowChangeEvent : global::System.EventArgs {
            public ExportModelCompareSettingRowChangeEvent(ExportModelCompareSettingRow row, global::System.Data.DataRowAction action) { this.Row = row; this.Action = action; }
            public ExportModelCompareSettingRow Row { get; }
            public global::System.Data.DataRowAction Action { get; }
        }

        public delegate void ExportNavisworksSettingRowChangeEventHandler(object sender, ExportNavisworksSettingRowChangeEvent e);

        public class ExportNavisworksSettingRowChangeEvent : global::System.EventArgs {
            public ExportNavisworksSettingRowChangeEvent(ExportNavisworksSettingRow row, global::System.Data.DataRowAction action) { this.Row = row; this.Action = action; }
            public ExportNavisworksSettingRow Row { get; }
            public global::System.Data.DataRowAction Action { get; }
        }

        public delegate void ExportFBXSettingRowChangeEventHandler(object sender, ExportFBXSettingRowChangeEvent e);

        public class ExportFBXSettingRowChangeEvent : global::System.EventArgs {
            public ExportFBXSettingRowChangeEvent(ExportFBXSettingRow row, global::System.Data.DataRowAction action) { this.Row = row; this.Action = action; }
            public ExportFBXSettingRow Row { get; }
            public global::System.Data.DataRowAction Action { get; }
        }

    }
}
