namespace TELBEZO.RET.PlotterAndExporterData {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class PlotterAndExporterDS : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class ExportDWFDWFxSettingDataTable : global::System.Data.TypedTableBase<ExportDWFDWFxSettingRow> {

            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event ExportDWFDWFxSettingRowChangeEventHandler ExportDWFDWFxSettingRowDeleted {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                add {
                    this.exportRowDeletedHandler += value;
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                remove {
                    this.exportRowDeletedHandler -= value;
                }
            }

            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void AddExportDWFDWFxSettingRow(ExportDWFDWFxSettingRow row) {
                this.Rows.Add(row);
            }

            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public ExportDWFDWFxSettingRow AddExportDWFDWFxSettingRow(System.Guid ID, PlotAndExportConfigRow parentPlotAndExportConfigRowByFK_ExportDWFDWFxSetting_PlotAndExportConfig, bool IncludeInExport, string ExportToFolder, bool CreateDateStampedSubfolder, bool CreateTimeStampedSubfolder, bool ExportToDWFx, bool ExportToDWF, bool ExportToSingleFile, bool ExportObjectElementProperties, bool ExportRoomsSpacesAreasInSepBoundaryLayer, bool ExportTextureSettings, bool GraphicsUseStandardFormat, int GraphicsCompressedRasterQuality, int PaperSizeEnumValue, bool UsePortraitLayout, bool HideCropBoundaries, string ViewFileNameSeparator, string ViewFileNameCustomText1, string ViewFileNameCustomText2, bool ViewFileNameAppendDateTime, string SheetFileNameSeparator, string SheetFileNameCustomText1, string SheetFileNameCustomText2, bool SheetFileNameAppendDateTime, string CombinedFileNameSeparator, string CombinedFileNameCustomText1, string CombinedFileNameCustomText2, bool CombinedFileNameAppendDateTime) {
                ExportDWFDWFxSettingRow rowExportDWFDWFxSettingRow = ((ExportDWFDWFxSettingRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        ID,
                        null,
                        IncludeInExport,
                        ExportToFolder,
                        CreateDateStampedSubfolder,
                        CreateTimeStampedSubfolder,
                        ExportToDWFx,
                        ExportToDWF,
                        ExportToSingleFile,
                        ExportObjectElementProperties,
                        ExportRoomsSpacesAreasInSepBoundaryLayer,
                        ExportTextureSettings,
                        GraphicsUseStandardFormat,
                        GraphicsCompressedRasterQuality,
                        PaperSizeEnumValue,
                        UsePortraitLayout,
                        HideCropBoundaries,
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
                        CombinedFileNameAppendDateTime};
                if ((parentPlotAndExportConfigRowByFK_ExportDWFDWFxSetting_PlotAndExportConfig != null)) {
                    columnValuesArray[1] = parentPlotAndExportConfigRowByFK_ExportDWFDWFxSetting_PlotAndExportConfig[0];
                }
                rowExportDWFDWFxSettingRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowExportDWFDWFxSettingRow);
                return rowExportDWFDWFxSettingRow;
            }

            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public ExportDWFDWFxSettingRow FindByID(System.Guid ID) {
                return ((ExportDWFDWFxSettingRow)(this.Rows.Find(new object[] {
                            ID})));
            }

            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public override global::System.Data.DataTable Clone() {
                ExportDWFDWFxSettingDataTable cln = ((ExportDWFDWFxSettingDataTable)(base.Clone()));
                cln.InitializeColumns();
                return cln;
            }

            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            protected override global::System.Data.DataTable CreateInstance() {
                return new ExportDWFDWFxSettingDataTable();
            }

            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal void InitializeColumns() {
                this.exportColumn01 = base.Columns["ID"];
                this.exportColumn02 = base.Columns[1];
                this.exportColumn03 = base.Columns["IncludeInExport"];
                this.exportColumn04 = base.Columns["ExportToFolder"];
                this.createDateStampedSubfolderColumn = base.Columns["CreateDateStampedSubfolder"];
                this.createTimeStampedSubfolderColumn = base.Columns["CreateTimeStampedSubfolder"];
                this.exportColumn07 = base.Columns["ExportToDWFx"];
                this.exportColumn08 = base.Columns["ExportToDWF"];
                this.exportColumn09 = base.Columns["ExportToSingleFile"];
                this.exportColumn10 = base.Columns["ExportObjectElementProperties"];
                this.exportColumn11 = base.Columns["ExportRoomsSpacesAreasInSepBoundaryLayer"];
                this.exportColumn12 = base.Columns["ExportTextureSettings"];
                this.exportColumn13 = base.Columns["GraphicsUseStandardFormat"];
                this.exportColumn14 = base.Columns["GraphicsCompressedRasterQuality"];
                this.exportColumn15 = base.Columns["PaperSizeEnumValue"];
                this.exportColumn16 = base.Columns["UsePortraitLayout"];
                this.exportColumn17 = base.Columns["HideCropBoundaries"];
                this.exportColumn18 = base.Columns["ViewFileNameSeparator"];
                this.exportColumn19 = base.Columns["ViewFileNameCustomText1"];
                this.exportColumn20 = base.Columns["ViewFileNameCustomText2"];
                this.exportColumn21 = base.Columns["ViewFileNameAppendDateTime"];
                this.exportColumn22 = base.Columns["SheetFileNameSeparator"];
                this.exportColumn23 = base.Columns["SheetFileNameCustomText1"];
                this.exportColumn24 = base.Columns["SheetFileNameCustomText2"];
                this.exportColumn25 = base.Columns["SheetFileNameAppendDateTime"];
                this.combinedFileNameSeparatorColumn = base.Columns["CombinedFileNameSeparator"];
                this.combinedFileNameCustomText1Column = base.Columns["CombinedFileNameCustomText1"];
                this.combinedFileNameCustomText2Column = base.Columns["CombinedFileNameCustomText2"];
                this.combinedFileNameAppendDateTimeColumn = base.Columns["CombinedFileNameAppendDateTime"];
            }
        }
    }
}
