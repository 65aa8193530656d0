namespace TELBEZO.RET.PlotterAndExporterData {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class PlotterAndExporterDS : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class ExportDGNSettingDataTable : global::System.Data.TypedTableBase<ExportDGNSettingRow> {
            
            private global::System.Data.DataColumn IdColumn;
            
            private global::System.Data.DataColumn PlotAndExportConfigIdColumn;
            
            private global::System.Data.DataColumn IncludeInExportColumn2;
            
            private global::System.Data.DataColumn ExportToFolderColumn2;
            
            private global::System.Data.DataColumn CreateDateStampedSubfolderColumn2;
            
            private global::System.Data.DataColumn CreateTimeStampedSubfolderColumn2;
            
            private global::System.Data.DataColumn RevitExportDgnSettingsNameColumn;
            
            private global::System.Data.DataColumn ExportViewsOnSheetsAndLinksAsDgnReferencesColumn;
            
            private global::System.Data.DataColumn CustomSettingExportFileFormatColumn;
            
            private global::System.Data.DataColumn CustomSettingHideScopeBoxesColumn2;
            
            private global::System.Data.DataColumn CustomSettingHideReferencePlanesColumn2;
            
            private global::System.Data.DataColumn CustomSettingHideUnreferencedViewTagsColumn2;
            
            private global::System.Data.DataColumn CustomSettingPreserveCoincidentLinesColumn2;
            
            private global::System.Data.DataColumn CustomSettingSeedFileNameColumn2;
            
            private global::System.Data.DataColumn CustomSettingUseMasterUnitsColumn2;
            
            private global::System.Data.DataColumn CustomSettingHatchPatternsFileNameColumn2;
            
            private global::System.Data.DataColumn CustomSettingPropOverrideColumn;
            
            private global::System.Data.DataColumn CustomSettingLayerMappingColumn2;
            
            private global::System.Data.DataColumn CustomSettingColorModeColumn;
            
            private global::System.Data.DataColumn ViewFileNameSeparatorColumn2;
            
            private global::System.Data.DataColumn ViewFileNameCustomText1Column2;
            
            private global::System.Data.DataColumn ViewFileNameCustomText2Column2;
            
            private global::System.Data.DataColumn ViewFileNameAppendDateTimeColumn2;
            
            private global::System.Data.DataColumn SheetFileNameSeparatorColumn2;
            
            private global::System.Data.DataColumn SheetFileNameCustomText1Column2;
            
            private global::System.Data.DataColumn SheetFileNameCustomText2Column2;
            
            private global::System.Data.DataColumn SheetFileNameAppendDateTimeColumn2;
            
            private ExportDGNSettingRowChangeEventHandler rowDeletingDelegate;
            
            private ExportDGNSettingRowChangeEventHandler rowDeletedDelegate;

            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event ExportDGNSettingRowChangeEventHandler ExportDGNSettingRowDeleting {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                add {
                    ExportDGNSettingRowChangeEventHandler current = this.rowDeletingDelegate;
                    ExportDGNSettingRowChangeEventHandler previous;
                    do {
                        previous = current;
                        ExportDGNSettingRowChangeEventHandler combined = ((ExportDGNSettingRowChangeEventHandler)(global::System.Delegate.Combine(previous, value)));
                        current = global::System.Threading.Interlocked.CompareExchange(ref this.rowDeletingDelegate, combined, previous);
                    } while (((object)(current)) != ((object)(previous)));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                remove {
                    ExportDGNSettingRowChangeEventHandler current = this.rowDeletingDelegate;
                    ExportDGNSettingRowChangeEventHandler previous;
                    do {
                        previous = current;
                        ExportDGNSettingRowChangeEventHandler reduced = ((ExportDGNSettingRowChangeEventHandler)(global::System.Delegate.Remove(previous, value)));
                        current = global::System.Threading.Interlocked.CompareExchange(ref this.rowDeletingDelegate, reduced, previous);
                    } while (((object)(current)) != ((object)(previous)));
                }
            }

            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event ExportDGNSettingRowChangeEventHandler ExportDGNSettingRowDeleted {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                add {
                    ExportDGNSettingRowChangeEventHandler current = this.rowDeletedDelegate;
                    ExportDGNSettingRowChangeEventHandler previous;
                    do {
                        previous = current;
                        ExportDGNSettingRowChangeEventHandler combined = ((ExportDGNSettingRowChangeEventHandler)(global::System.Delegate.Combine(previous, value)));
                        current = global::System.Threading.Interlocked.CompareExchange(ref this.rowDeletedDelegate, combined, previous);
                    } while (((object)(current)) != ((object)(previous)));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                remove {
                    ExportDGNSettingRowChangeEventHandler current = this.rowDeletedDelegate;
                    ExportDGNSettingRowChangeEventHandler previous;
                    do {
                        previous = current;
                        ExportDGNSettingRowChangeEventHandler reduced = ((ExportDGNSettingRowChangeEventHandler)(global::System.Delegate.Remove(previous, value)));
                        current = global::System.Threading.Interlocked.CompareExchange(ref this.rowDeletedDelegate, reduced, previous);
                    } while (((object)(current)) != ((object)(previous)));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void AddExportDGNSettingRow(ExportDGNSettingRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public ExportDGNSettingRow AddExportDGNSettingRow(System.Guid ID, PlotAndExportConfigRow parentPlotAndExportConfigRowByFK_ExportDGNSetting_PlotAndExportConfig, bool IncludeInExport, string ExportToFolder, bool CreateDateStampedSubfolder, bool CreateTimeStampedSubfolder, string RevitExportDGNSettingsName, bool ExportViewsOnSheetsAndLinksAsDGNReferences, int CustomSettingExportToFileFormatEnumValue, bool CustomSettingHideScopeBoxes, bool CustomSettingHideReferencePlanes, bool CustomSettingHideUnreferencedViewTags, bool CustomSettingPreserveCoincidentLines, string CustomSettingSeedFileName, bool CustomSettingUseMasterUnits, string CustomSettingHatchPatternsFileName, int CustomSettingPropOverrideEnumValue, string CustomSettingLayerMapping, int CustomSettingColorModeEnumValue, string ViewFileNameSeparator, string ViewFileNameCustomText1, string ViewFileNameCustomText2, bool ViewFileNameAppendDateTime, string SheetFileNameSeparator, string SheetFileNameCustomText1, string SheetFileNameCustomText2, bool SheetFileNameAppendDateTime) {
                ExportDGNSettingRow rowExportDGNSettingRow = ((ExportDGNSettingRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        ID,
                        null,
                        IncludeInExport,
                        ExportToFolder,
                        CreateDateStampedSubfolder,
                        CreateTimeStampedSubfolder,
                        RevitExportDGNSettingsName,
                        ExportViewsOnSheetsAndLinksAsDGNReferences,
                        CustomSettingExportToFileFormatEnumValue,
                        CustomSettingHideScopeBoxes,
                        CustomSettingHideReferencePlanes,
                        CustomSettingHideUnreferencedViewTags,
                        CustomSettingPreserveCoincidentLines,
                        CustomSettingSeedFileName,
                        CustomSettingUseMasterUnits,
                        CustomSettingHatchPatternsFileName,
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
                if ((parentPlotAndExportConfigRowByFK_ExportDGNSetting_PlotAndExportConfig != null)) {
                    columnValuesArray[1] = parentPlotAndExportConfigRowByFK_ExportDGNSetting_PlotAndExportConfig[0];
                }
                rowExportDGNSettingRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowExportDGNSettingRow);
                return rowExportDGNSettingRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public ExportDGNSettingRow FindByID(System.Guid ID) {
                return ((ExportDGNSettingRow)(this.Rows.Find(new object[] {
                            ID})));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public override global::System.Data.DataTable Clone() {
                ExportDGNSettingDataTable cln = ((ExportDGNSettingDataTable)(base.Clone()));
                cln.InitializeColumns();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            protected override global::System.Data.DataTable CreateInstance() {
                return new ExportDGNSettingDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal void InitializeColumns() {
                this.IdColumn = base.Columns["ID"];
                this.PlotAndExportConfigIdColumn = base.Columns["PlotAndExportConfig_ID"];
                this.IncludeInExportColumn2 = base.Columns["IncludeInExport"];
                this.ExportToFolderColumn2 = base.Columns["ExportToFolder"];
                this.CreateDateStampedSubfolderColumn2 = base.Columns["CreateDateStampedSubfolder"];
                this.CreateTimeStampedSubfolderColumn2 = base.Columns["CreateTimeStampedSubfolder"];
                this.RevitExportDgnSettingsNameColumn = base.Columns["RevitExportDGNSettingsName"];
                this.ExportViewsOnSheetsAndLinksAsDgnReferencesColumn = base.Columns["ExportViewsOnSheetsAndLinksAsDGNReferences"];
                this.CustomSettingExportFileFormatColumn = base.Columns["CustomSetting_ExportToFileFormatEnumValue"];
                this.CustomSettingHideScopeBoxesColumn2 = base.Columns["CustomSetting_HideScopeBoxes"];
                this.CustomSettingHideReferencePlanesColumn2 = base.Columns["CustomSetting_HideReferencePlanes"];
                this.CustomSettingHideUnreferencedViewTagsColumn2 = base.Columns["CustomSetting_HideUnreferencedViewTags"];
                this.CustomSettingPreserveCoincidentLinesColumn2 = base.Columns["CustomSetting_PreserveCoincidentLines"];
                this.CustomSettingSeedFileNameColumn2 = base.Columns["CustomSetting_SeedFileName"];
                this.CustomSettingUseMasterUnitsColumn2 = base.Columns["CustomSetting_UseMasterUnits"];
                this.CustomSettingHatchPatternsFileNameColumn2 = base.Columns["CustomSetting_HatchPatternsFileName"];
                this.CustomSettingPropOverrideColumn = base.Columns["CustomSetting_PropOverrideEnumValue"];
                this.CustomSettingLayerMappingColumn2 = base.Columns["CustomSetting_LayerMapping"];
                this.CustomSettingColorModeColumn = base.Columns["CustomSetting_ColorModeEnumValue"];
                this.ViewFileNameSeparatorColumn2 = base.Columns["ViewFileNameSeparator"];
                this.ViewFileNameCustomText1Column2 = base.Columns["ViewFileNameCustomText1"];
                this.ViewFileNameCustomText2Column2 = base.Columns["ViewFileNameCustomText2"];
                this.ViewFileNameAppendDateTimeColumn2 = base.Columns["ViewFileNameAppendDateTime"];
                this.SheetFileNameSeparatorColumn2 = base.Columns["SheetFileNameSeparator"];
                this.SheetFileNameCustomText1Column2 = base.Columns["SheetFileNameCustomText1"];
                this.SheetFileNameCustomText2Column2 = base.Columns["SheetFileNameCustomText2"];
                this.SheetFileNameAppendDateTimeColumn2 = base.Columns["SheetFileNameAppendDateTime"];
            }
        }
    }
}

#pragma warning restore 1591
