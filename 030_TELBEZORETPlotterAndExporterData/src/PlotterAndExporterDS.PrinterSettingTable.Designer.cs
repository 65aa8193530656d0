namespace TELBEZO.RET.PlotterAndExporterData {
    public partial class PlotterAndExporterDS : global::System.Data.DataSet {
        ///<summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class ExportPrinterSettingDataTable : global::System.Data.TypedTableBase<ExportPrinterSettingRow> {
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event ExportPrinterSettingRowChangeEventHandler ExportPrinterSettingRowDeleted {
                add {
                    this.rowDeletedHandler = ((ExportPrinterSettingRowChangeEventHandler)(global::System.Delegate.Combine(this.rowDeletedHandler, value)));
                }
                remove {
                    this.rowDeletedHandler = ((ExportPrinterSettingRowChangeEventHandler)(global::System.Delegate.Remove(this.rowDeletedHandler, value)));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void AddExportPrinterSettingRow(ExportPrinterSettingRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public ExportPrinterSettingRow AddExportPrinterSettingRow(System.Guid ID, PlotAndExportConfigRow parentPlotAndExportConfigRowByFK_ExportPrinterSetting_PlotAndExportConfig, bool IncludeInExport, string ExportToFolder, bool CreateDateStampedSubfolder, bool CreateTimeStampedSubfolder, string PrinterName, string RevitPrintSettingsName, bool PrintToFile, bool ExportToSingleFile, string ViewFileNameSeparator, string ViewFileNameCustomText1, string ViewFileNameCustomText2, bool ViewFileNameAppendDateTime, string SheetFileNameSeparator, string SheetFileNameCustomText1, string SheetFileNameCustomText2, bool SheetFileNameAppendDateTime, string CombinedFileNameSeparator, string CombinedFileNameCustomText1, string CombinedFileNameCustomText2, bool CombinedFileNameAppendDateTime, int SendToPrinterNumberOfCopies, bool SendToPrinterReversePrintOrder) {
                ExportPrinterSettingRow rowExportPrinterSettingRow = ((ExportPrinterSettingRow)(this.NewRow()));
                global::System.Object[] columnValuesArray = new object[] {
                        ID,
                        null,
                        IncludeInExport,
                        ExportToFolder,
                        CreateDateStampedSubfolder,
                        CreateTimeStampedSubfolder,
                        PrinterName,
                        RevitPrintSettingsName,
                        PrintToFile,
                        ExportToSingleFile,
                        ViewFileNameSeparator,
                        ViewFileNameCustomText1,
                        ViewFileNameCustomText2,
                        ViewFileNameAppendDateTime,
                        SheetFileNameSeparator,
                        SheetFileNameCustomText1,
                        SheetFileNameCustomText2,
                        SheetFileNameAppendDateTime,
                        CombinedFileNameSeparator,
                        CombinedFileNameCustomText1,
                        CombinedFileNameCustomText2,
                        CombinedFileNameAppendDateTime,
                        SendToPrinterNumberOfCopies,
                        SendToPrinterReversePrintOrder};
                if ((parentPlotAndExportConfigRowByFK_ExportPrinterSetting_PlotAndExportConfig != null)) {
                    columnValuesArray[1] = parentPlotAndExportConfigRowByFK_ExportPrinterSetting_PlotAndExportConfig[0];
                }
                rowExportPrinterSettingRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowExportPrinterSettingRow);
                return rowExportPrinterSettingRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public ExportPrinterSettingRow FindByID(System.Guid ID) {
                return ((ExportPrinterSettingRow)(this.Rows.Find(new object[] {
                            ID})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                ExportPrinterSettingDataTable cln = ((ExportPrinterSettingDataTable)(base.Clone()));
                cln.BindColumns();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new ExportPrinterSettingDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal void BindColumns() {
                this.idColumn = base.Columns["ID"];
                this.plotAndExportConfigIDColumn = base.Columns["ExportPrinterSetting_PlotAndExportConfigID"];
                this.includeInExportColumn = base.Columns["IncludeInExport"];
                this.exportToFolderColumn = base.Columns["ExportToFolder"];
                this.createDateStampedSubfolderColumn = base.Columns["CreateDateStampedSubfolder"];
                this.createTimeStampedSubfolderColumn = base.Columns["CreateTimeStampedSubfolder"];
                this.printerNameColumn = base.Columns["PrinterName"];
                this.revitPrintSettingsNameColumn = base.Columns["RevitPrintSettingsName"];
                this.printToFileColumn = base.Columns["PrintToFile"];
                this.exportToSingleFileColumn = base.Columns["ExportToSingleFile"];
                this.viewFileNameSeparatorColumn = base.Columns["ViewFileNameSeparator"];
                this.viewFileNameCustomText1Column = base.Columns["ViewFileNameCustomText1"];
                this.viewFileNameCustomText2Column = base.Columns["ViewFileNameCustomText2"];
                this.viewFileNameAppendDateTimeColumn = base.Columns["ViewFileNameAppendDateTime"];
                this.sheetFileNameSeparatorColumn = base.Columns["SheetFileNameSeparator"];
                this.sheetFileNameCustomText1Column = base.Columns["SheetFileNameCustomText1"];
                this.sheetFileNameCustomText2Column = base.Columns["SheetFileNameCustomText2"];
                this.sheetFileNameAppendDateTimeColumn = base.Columns["SheetFileNameAppendDateTime"];
                this.combinedFileNameSeparatorColumn = base.Columns["CombinedFileNameSeparator"];
                this.combinedFileNameCustomText1Column = base.Columns["CombinedFileNameCustomText1"];
                this.combinedFileNameCustomText2Column = base.Columns["CombinedFileNameCustomText2"];
                this.combinedFileNameAppendDateTimeColumn = base.Columns["CombinedFileNameAppendDateTime"];
                this.sendToPrinterNumberOfCopiesColumn = base.Columns["SendToPrinterNumberOfCopies"];
                this.sendToPrinterReversePrintOrderColumn = base.Columns["SendToPrinterReversePrintOrder"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            private void CreateColumns() {
                this.idColumn = new global::System.Data.DataColumn("ID", typeof(System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.idColumn);
                this.plotAndExportConfigIDColumn = new global::System.Data.DataColumn("ExportPrinterSetting_PlotAndExportConfigID", typeof(System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.plotAndExportConfigIDColumn);
                this.includeInExportColumn = new global::System.Data.DataColumn("IncludeInExport", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.includeInExportColumn);
                this.exportToFolderColumn = new global::System.Data.DataColumn("ExportToFolder", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.exportToFolderColumn);
                this.createDateStampedSubfolderColumn = new global::System.Data.DataColumn("CreateDateStampedSubfolder", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.createDateStampedSubfolderColumn);
                this.createTimeStampedSubfolderColumn = new global::System.Data.DataColumn("CreateTimeStampedSubfolder", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.createTimeStampedSubfolderColumn);
                this.printerNameColumn = new global::System.Data.DataColumn("PrinterName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.printerNameColumn);
                this.revitPrintSettingsNameColumn = new global::System.Data.DataColumn("RevitPrintSettingsName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.revitPrintSettingsNameColumn);
                this.printToFileColumn = new global::System.Data.DataColumn("PrintToFile", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.printToFileColumn);
                this.exportToSingleFileColumn = new global::System.Data.DataColumn("ExportToSingleFile", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.exportToSingleFileColumn);
                this.viewFileNameSeparatorColumn = new global::System.Data.DataColumn("ViewFileNameSeparator", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.viewFileNameSeparatorColumn);
                this.viewFileNameCustomText1Column = new global::System.Data.DataColumn("ViewFileNameCustomText1", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.viewFileNameCustomText1Column);
                this.viewFileNameCustomText2Column = new global::System.Data.DataColumn("ViewFileNameCustomText2", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.viewFileNameCustomText2Column);
                this.viewFileNameAppendDateTimeColumn = new global::System.Data.DataColumn("ViewFileNameAppendDateTime", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.viewFileNameAppendDateTimeColumn);
                this.sheetFileNameSeparatorColumn = new global::System.Data.DataColumn("SheetFileNameSeparator", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.sheetFileNameSeparatorColumn);
                this.sheetFileNameCustomText1Column = new global::System.Data.DataColumn("SheetFileNameCustomText1", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.sheetFileNameCustomText1Column);
                this.sheetFileNameCustomText2Column = new global::System.Data.DataColumn("SheetFileNameCustomText2", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.sheetFileNameCustomText2Column);
                this.sheetFileNameAppendDateTimeColumn = new global::System.Data.DataColumn("SheetFileNameAppendDateTime", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.sheetFileNameAppendDateTimeColumn);
                this.combinedFileNameSeparatorColumn = new global::System.Data.DataColumn("CombinedFileNameSeparator", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.combinedFileNameSeparatorColumn);
                this.combinedFileNameCustomText1Column = new global::System.Data.DataColumn("CombinedFileNameCustomText1", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.combinedFileNameCustomText1Column);
                this.combinedFileNameCustomText2Column = new global::System.Data.DataColumn("CombinedFileNameCustomText2", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.combinedFileNameCustomText2Column);
                this.combinedFileNameAppendDateTimeColumn = new global::System.Data.DataColumn("CombinedFileNameAppendDateTime", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.combinedFileNameAppendDateTimeColumn);
                this.sendToPrinterNumberOfCopiesColumn = new global::System.Data.DataColumn("SendToPrinterNumberOfCopies", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.sendToPrinterNumberOfCopiesColumn);
                this.sendToPrinterReversePrintOrderColumn = new global::System.Data.DataColumn("SendToPrinterReversePrintOrder", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.sendToPrinterReversePrintOrderColumn);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint_PK_ExportPrinterSetting_PlotAndExportConfig_ID", new global::System.Data.DataColumn[] {
                                this.idColumn}, true));
                this.idColumn.AllowDBNull = false;
                this.idColumn.Unique = true;
                this.plotAndExportConfigIDColumn.AllowDBNull = false;
                this.includeInExportColumn.AllowDBNull = false;
                this.exportToFolderColumn.AllowDBNull = false;
                this.exportToFolderColumn.MaxLength = 512;
                this.createDateStampedSubfolderColumn.AllowDBNull = false;
                this.createTimeStampedSubfolderColumn.AllowDBNull = false;
                this.printerNameColumn.AllowDBNull = false;
                this.printerNameColumn.MaxLength = 255;
                this.revitPrintSettingsNameColumn.AllowDBNull = false;
                this.revitPrintSettingsNameColumn.MaxLength = 255;
                this.printToFileColumn.AllowDBNull = false;
                this.exportToSingleFileColumn.AllowDBNull = false;
                this.viewFileNameSeparatorColumn.AllowDBNull = false;
                this.viewFileNameSeparatorColumn.MaxLength = 5;
                this.viewFileNameCustomText1Column.AllowDBNull = false;
                this.viewFileNameCustomText1Column.MaxLength = 50;
                this.viewFileNameCustomText2Column.AllowDBNull = false;
                this.viewFileNameCustomText2Column.MaxLength = 50;
                this.viewFileNameAppendDateTimeColumn.AllowDBNull = false;
                this.sheetFileNameSeparatorColumn.AllowDBNull = false;
                this.sheetFileNameSeparatorColumn.MaxLength = 5;
                this.sheetFileNameCustomText1Column.AllowDBNull = false;
                this.sheetFileNameCustomText1Column.MaxLength = 50;
                this.sheetFileNameCustomText2Column.AllowDBNull = false;
                this.sheetFileNameCustomText2Column.MaxLength = 50;
                this.sheetFileNameAppendDateTimeColumn.AllowDBNull = false;
                this.combinedFileNameSeparatorColumn.AllowDBNull = false;
                this.combinedFileNameSeparatorColumn.MaxLength = 5;
                this.combinedFileNameCustomText1Column.AllowDBNull = false;
                this.combinedFileNameCustomText1Column.MaxLength = 50;
                this.combinedFileNameCustomText2Column.AllowDBNull = false;
                this.combinedFileNameCustomText2Column.MaxLength = 50;
                this.combinedFileNameAppendDateTimeColumn.AllowDBNull = false;
                this.sendToPrinterNumberOfCopiesColumn.AllowDBNull = false;
                this.sendToPrinterReversePrintOrderColumn.AllowDBNull = false;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public ExportPrinterSettingRow NewExportPrinterSettingRow() {
                return ((ExportPrinterSettingRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new ExportPrinterSettingRow(builder);
            }
        }
    }
}
