namespace TELBEZO.RET.PlotterAndExporterData {
    public partial class PlotterAndExporterDS {
        // Written: the add method the factory calls, values in the order the table's CreateColumns adds its columns.
        public partial class ExportPDFSettingDataTable {
            public ExportPDFSettingRow AddExportPDFSettingRow(System.Guid ID, PlotAndExportConfigRow parentPlotAndExportConfigRow, bool IncludeInExport, string ExportToFolder, bool CreateDateStampedSubfolder, bool CreateTimeStampedSubfolder, string PrinterName, string Footer, bool ExportToSingleFile, bool ExportToSingleFileKeepsHyperlinks, string PageSize, string Author, string Subject, bool IsPasswordProtected, string Orientation, string Header, string Keywords, bool IsWatermarked, string CombinedFileNameSeparator, string CombinedFileNameCustomText1, string CombinedFileNameCustomText2, bool CombinedFileNameAppendDateTime) {
                ExportPDFSettingRow rowExportPDFSettingRow = ((ExportPDFSettingRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        ID, null, IncludeInExport, ExportToFolder, CreateDateStampedSubfolder, CreateTimeStampedSubfolder, PrinterName, Footer,
                        ExportToSingleFile, ExportToSingleFileKeepsHyperlinks, PageSize, Author, Subject, IsPasswordProtected, Orientation, Header,
                        Keywords, IsWatermarked, CombinedFileNameSeparator, CombinedFileNameCustomText1, CombinedFileNameCustomText2, CombinedFileNameAppendDateTime};
                if ((parentPlotAndExportConfigRow != null)) {
                    columnValuesArray[1] = parentPlotAndExportConfigRow[0];
                }
                rowExportPDFSettingRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowExportPDFSettingRow);
                return rowExportPDFSettingRow;
            }
        }
    }
}
