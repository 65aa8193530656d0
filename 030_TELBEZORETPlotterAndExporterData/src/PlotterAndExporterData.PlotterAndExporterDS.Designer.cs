namespace TELBEZO.RET.PlotterAndExporterData {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class PlotterAndExporterDS : global::System.Data.DataSet {

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class ExportDXFSettingDataTable : global::System.Data.TypedTableBase<ExportDXFSettingRow> {
            
            private global::System.Data.DataColumn idColumn;
            
            private global::System.Data.DataColumn plotAndExportConfigColumn;
            
            private global::System.Data.DataColumn includeInExportColumn;
            
            private global::System.Data.DataColumn exportToFolderColumn;
            
            private global::System.Data.DataColumn createDateStampedSubfolderColumn;
            
            private global::System.Data.DataColumn createTimeStampedSubfolderColumn;
            
            private global::System.Data.DataColumn revitExportDwgDxfSettingsNameColumn;
            
            private global::System.Data.DataColumn deletePcpFilesColumn;
            
            private global::System.Data.DataColumn customSettingAutoCadFileVersionColumn;
            
            private global::System.Data.DataColumn customSettingExportingAreasColumn;
            
            private global::System.Data.DataColumn customSettingMarkNonplotLayersColumn;
            
            private global::System.Data.DataColumn customSettingNonplotSuffixColumn;
            
            private global::System.Data.DataColumn customSettingHideScopeBoxesColumn;
            
            private global::System.Data.DataColumn customSettingHideReferencePlanesColumn;
            
            private global::System.Data.DataColumn customSettingHideUnreferencedViewTagsColumn;
            
            private global::System.Data.DataColumn customSettingPreserveCoincidentLinesColumn;
            
            private global::System.Data.DataColumn customSettingTargetUnitColumn;
            
            private global::System.Data.DataColumn customSettingSharedCoordsColumn;
            
            private global::System.Data.DataColumn customSettingExportOfSolidsColumn;
            
            private global::System.Data.DataColumn customSettingTextTreatmentColumn;
            
            private global::System.Data.DataColumn customSettingHatchPatternsFileNameColumn;
            
            private global::System.Data.DataColumn customSettingLineScalingColumn;
            
            private global::System.Data.DataColumn customSettingLinetypesFileNameColumn;
            
            private global::System.Data.DataColumn customSettingPropOverrideColumn;
            
            private global::System.Data.DataColumn customSettingLayerMappingColumn;
            
            private global::System.Data.DataColumn customSettingColorModeColumn;
            
            private global::System.Data.DataColumn viewFileNameSeparatorColumn;
            
            private global::System.Data.DataColumn viewFileNameCustomText1Column;
            
            private global::System.Data.DataColumn viewFileNameCustomText2Column;
            
            private global::System.Data.DataColumn viewFileNameAppendDateTimeColumn;
            
            private global::System.Data.DataColumn sheetFileNameSeparatorColumn;
            
            private global::System.Data.DataColumn sheetFileNameCustomText1Column;
            
            private global::System.Data.DataColumn sheetFileNameCustomText2Column;
            
            private global::System.Data.DataColumn sheetFileNameAppendDateTimeColumn;
            
            private PlotterAndExporterDS.ExportDXFSettingRowChangeEventHandler exportDxfSettingRowDeletingHandler;
            
            private PlotterAndExporterDS.ExportDXFSettingRowChangeEventHandler exportDxfSettingRowDeletedHandler;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event PlotterAndExporterDS.ExportDXFSettingRowChangeEventHandler ExportDXFSettingRowDeleting {
                add {
                    this.exportDxfSettingRowDeletingHandler += value;
                }
                remove {
                    this.exportDxfSettingRowDeletingHandler -= value;
                }
            }
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event PlotterAndExporterDS.ExportDXFSettingRowChangeEventHandler ExportDXFSettingRowDeleted {
                add {
                    this.exportDxfSettingRowDeletedHandler += value;
                }
                remove {
                    this.exportDxfSettingRowDeletedHandler -= value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void AddExportDXFSettingRow(ExportDXFSettingRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public ExportDXFSettingRow AddExportDXFSettingRow(System.Guid ID, PlotterAndExporterDS.PlotAndExportConfigRow parentPlotAndExportConfigRowByFK_ExportDXFDXFSetting_PlotAndExportConfig, bool IncludeInExport, string ExportToFolder, bool CreateDateStampedSubfolder, bool CreateTimeStampedSubfolder, string RevitExportDWGDXFSettingsName, bool DeletePCPFiles, int CustomSettingAutoCADFileVersionEnumValue, bool CustomSettingExportingAreas, bool CustomSettingMarkNonplotLayers, string CustomSettingNonplotSuffix, bool CustomSettingHideScopeBoxes, bool CustomSettingHideReferencePlanes, bool CustomSettingHideUnreferencedViewTags, bool CustomSettingPreserveCoincidentLines, int CustomSettingTargetUnitEnumValue, bool CustomSettingSharedCoords, int CustomSettingExportOfSolidsEnumValue, int CustomSettingTextTreatmentEnumValue, string CustomSettingHatchPatternsFileName, int CustomSettingLineScalingEnumValue, string CustomSettingLinetypesFileName, int CustomSettingPropOverrideEnumValue, string CustomSettingLayerMapping, int CustomSettingColorModeEnumValue, string ViewFileNameSeparator, string ViewFileNameCustomText1, string ViewFileNameCustomText2, bool ViewFileNameAppendDateTime, string SheetFileNameSeparator, string SheetFileNameCustomText1, string SheetFileNameCustomText2, bool SheetFileNameAppendDateTime) {
                ExportDXFSettingRow rowExportDXFSettingRow = ((ExportDXFSettingRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        ID,
                        null,
                        IncludeInExport,
                        ExportToFolder,
                        CreateDateStampedSubfolder,
                        CreateTimeStampedSubfolder,
                        RevitExportDWGDXFSettingsName,
                        DeletePCPFiles,
                        CustomSettingAutoCADFileVersionEnumValue,
                        CustomSettingExportingAreas,
                        CustomSettingMarkNonplotLayers,
                        CustomSettingNonplotSuffix,
                        CustomSettingHideScopeBoxes,
                        CustomSettingHideReferencePlanes,
                        CustomSettingHideUnreferencedViewTags,
                        CustomSettingPreserveCoincidentLines,
                        CustomSettingTargetUnitEnumValue,
                        CustomSettingSharedCoords,
                        CustomSettingExportOfSolidsEnumValue,
                        CustomSettingTextTreatmentEnumValue,
                        CustomSettingHatchPatternsFileName,
                        CustomSettingLineScalingEnumValue,
                        CustomSettingLinetypesFileName,
                        CustomSettingPropOverrideEnumValue,
                        CustomSettingLayerMapping,
                        CustomSettingColorModeEnumValue,
                        ViewFileNameSeparator,
                        ViewFileNameCustomText1,
                        ViewFileNameCustomText2,
                        ViewFileNameAppendDateTime,
                        SheetFileNameSeparator,
                        SheetFileNameCustomText1,
                        SheetFileNameCustomText2,
                        SheetFileNameAppendDateTime};
                if ((parentPlotAndExportConfigRowByFK_ExportDXFDXFSetting_PlotAndExportConfig != null)) {
                    columnValuesArray[1] = parentPlotAndExportConfigRowByFK_ExportDXFDXFSetting_PlotAndExportConfig[0];
                }
                rowExportDXFSettingRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowExportDXFSettingRow);
                return rowExportDXFSettingRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public ExportDXFSettingRow FindByID(System.Guid ID) {
                return ((ExportDXFSettingRow)(this.Rows.Find(new object[] {
                            ID})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                ExportDXFSettingDataTable cln = ((ExportDXFSettingDataTable)(base.Clone()));
                cln.InitializeColumns();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new ExportDXFSettingDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal void InitializeColumns() {
                this.idColumn = base.Columns["ID"];
                this.plotAndExportConfigColumn = base.Columns["FK_ID"];
                this.includeInExportColumn = base.Columns["IncludeInExport"];
                this.exportToFolderColumn = base.Columns["ExportToFolder"];
                this.createDateStampedSubfolderColumn = base.Columns["CreateDateStampedSubfolder"];
                this.createTimeStampedSubfolderColumn = base.Columns["CreateTimeStampedSubfolder"];
                this.revitExportDwgDxfSettingsNameColumn = base.Columns["RevitExportDWGDXFSettingsName"];
                this.deletePcpFilesColumn = base.Columns["DeletePCPFiles"];
                this.customSettingAutoCadFileVersionColumn = base.Columns["CustomSettingAutoCADFileVersionEnumValue"];
                this.customSettingExportingAreasColumn = base.Columns["CustomSettingExportingAreas"];
                this.customSettingMarkNonplotLayersColumn = base.Columns["CustomSettingMarkNonplotLayers"];
                this.customSettingNonplotSuffixColumn = base.Columns["CustomSettingNonplotSuffix"];
                this.customSettingHideScopeBoxesColumn = base.Columns["CustomSettingHideScopeBoxes"];
                this.customSettingHideReferencePlanesColumn = base.Columns["CustomSettingHideReferencePlanes"];
                this.customSettingHideUnreferencedViewTagsColumn = base.Columns["CustomSettingHideUnreferencedViewTags"];
                this.customSettingPreserveCoincidentLinesColumn = base.Columns["CustomSettingPreserveCoincidentLines"];
                this.customSettingTargetUnitColumn = base.Columns["CustomSettingTargetUnitEnumValue"];
                this.customSettingSharedCoordsColumn = base.Columns["CustomSettingSharedCoords"];
                this.customSettingExportOfSolidsColumn = base.Columns["CustomSettingExportOfSolidsEnumValue"];
                this.customSettingTextTreatmentColumn = base.Columns["CustomSettingTextTreatmentEnumValue"];
                this.customSettingHatchPatternsFileNameColumn = base.Columns["CustomSettingHatchPatternsFileName"];
                this.customSettingLineScalingColumn = base.Columns["CustomSettingLineScalingEnumValue"];
                this.customSettingLinetypesFileNameColumn = base.Columns["CustomSettingLinetypesFileName"];
                this.customSettingPropOverrideColumn = base.Columns["CustomSettingPropOverrideEnumValue"];
                this.customSettingLayerMappingColumn = base.Columns["CustomSettingLayerMapping"];
                this.customSettingColorModeColumn = base.Columns["CustomSettingColorModeEnumValue"];
                this.viewFileNameSeparatorColumn = base.Columns["ViewFileNameSeparator"];
                this.viewFileNameCustomText1Column = base.Columns["ViewFileNameCustomText1"];
                this.viewFileNameCustomText2Column = base.Columns["ViewFileNameCustomText2"];
                this.viewFileNameAppendDateTimeColumn = base.Columns["ViewFileNameAppendDateTime"];
                this.sheetFileNameSeparatorColumn = base.Columns["SheetFileNameSeparator"];
                this.sheetFileNameCustomText1Column = base.Columns["SheetFileNameCustomText1"];
                this.sheetFileNameCustomText2Column = base.Columns["SheetFileNameCustomText2"];
                this.sheetFileNameAppendDateTimeColumn = base.Columns["SheetFileNameAppendDateTime"];
            }
        }
    }
}

#pragma warning restore 1591
