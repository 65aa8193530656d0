namespace TELBEZO.RET.PlotterAndExporterData {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class PlotterAndExporterDS : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class ExportDXFSettingDataTable : global::System.Data.TypedTableBase<ExportDXFSettingRow> {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private void InitializeColumns2() {
                this.idColumn = new global::System.Data.DataColumn(Resources.Strings.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(8034), typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.idColumn);
                this.plotAndExportConfigColumn = new global::System.Data.DataColumn(Resources.Strings.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(8042), typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.plotAndExportConfigColumn);
                this.includeInExportColumn = new global::System.Data.DataColumn(Resources.Strings.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(8088), typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.includeInExportColumn);
                this.exportToFolderColumn = new global::System.Data.DataColumn(Resources.Strings.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(8122), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.exportToFolderColumn);
                this.createDateStampedSubfolderColumn = new global::System.Data.DataColumn(Resources.Strings.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(8154), typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.createDateStampedSubfolderColumn);
                this.createTimeStampedSubfolderColumn = new global::System.Data.DataColumn(Resources.Strings.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(8210), typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.createTimeStampedSubfolderColumn);
                this.revitExportDwgDxfSettingsNameColumn = new global::System.Data.DataColumn(Resources.Strings.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(9630), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.revitExportDwgDxfSettingsNameColumn);
                this.deletePcpFilesColumn = new global::System.Data.DataColumn(Resources.Strings.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(9748), typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.deletePcpFilesColumn);
                this.customSettingAutoCadFileVersionColumn = new global::System.Data.DataColumn(Resources.Strings.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(9780), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.customSettingAutoCadFileVersionColumn);
                this.customSettingExportingAreasColumn = new global::System.Data.DataColumn(Resources.Strings.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(9864), typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.customSettingExportingAreasColumn);
                this.customSettingMarkNonplotLayersColumn = new global::System.Data.DataColumn(Resources.Strings.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(9922), typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.customSettingMarkNonplotLayersColumn);
                this.customSettingNonplotSuffixColumn = new global::System.Data.DataColumn(Resources.Strings.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(9986), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.customSettingNonplotSuffixColumn);
                this.customSettingHideScopeBoxesColumn = new global::System.Data.DataColumn(Resources.Strings.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(10042), typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.customSettingHideScopeBoxesColumn);
                this.customSettingHideReferencePlanesColumn = new global::System.Data.DataColumn(Resources.Strings.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(10100), typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.customSettingHideReferencePlanesColumn);
                this.customSettingHideUnreferencedViewTagsColumn = new global::System.Data.DataColumn(Resources.Strings.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(10168), typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.customSettingHideUnreferencedViewTagsColumn);
                this.customSettingPreserveCoincidentLinesColumn = new global::System.Data.DataColumn(Resources.Strings.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(10246), typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.customSettingPreserveCoincidentLinesColumn);
                this.customSettingTargetUnitColumn = new global::System.Data.DataColumn(Resources.Strings.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(10322), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.customSettingTargetUnitColumn);
                this.customSettingSharedCoordsColumn = new global::System.Data.DataColumn(Resources.Strings.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(10390), typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.customSettingSharedCoordsColumn);
                this.customSettingExportOfSolidsColumn = new global::System.Data.DataColumn(Resources.Strings.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(10444), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.customSettingExportOfSolidsColumn);
                this.customSettingTextTreatmentColumn = new global::System.Data.DataColumn(Resources.Strings.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(10520), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.customSettingTextTreatmentColumn);
                this.customSettingHatchPatternsFileNameColumn = new global::System.Data.DataColumn(Resources.Strings.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(10594), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.customSettingHatchPatternsFileNameColumn);
                this.customSettingLineScalingColumn = new global::System.Data.DataColumn(Resources.Strings.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(10666), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.customSettingLineScalingColumn);
                this.customSettingLinetypesFileNameColumn = new global::System.Data.DataColumn(Resources.Strings.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(10736), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.customSettingLinetypesFileNameColumn);
                this.customSettingPropOverrideColumn = new global::System.Data.DataColumn(Resources.Strings.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(10800), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.customSettingPropOverrideColumn);
                this.customSettingLayerMappingColumn = new global::System.Data.DataColumn(Resources.Strings.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(10872), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.customSettingLayerMappingColumn);
                this.customSettingColorModeColumn = new global::System.Data.DataColumn(Resources.Strings.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(10926), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.customSettingColorModeColumn);
                this.viewFileNameSeparatorColumn = new global::System.Data.DataColumn(Resources.Strings.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(10992), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.viewFileNameSeparatorColumn);
                this.viewFileNameCustomText1Column = new global::System.Data.DataColumn(Resources.Strings.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(11038), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.viewFileNameCustomText1Column);
                this.viewFileNameCustomText2Column = new global::System.Data.DataColumn(Resources.Strings.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(11088), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.viewFileNameCustomText2Column);
                this.viewFileNameAppendDateTimeColumn = new global::System.Data.DataColumn(Resources.Strings.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(11138), typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.viewFileNameAppendDateTimeColumn);
                this.sheetFileNameSeparatorColumn = new global::System.Data.DataColumn(Resources.Strings.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(11194), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.sheetFileNameSeparatorColumn);
                this.sheetFileNameCustomText1Column = new global::System.Data.DataColumn(Resources.Strings.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(11242), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.sheetFileNameCustomText1Column);
                this.sheetFileNameCustomText2Column = new global::System.Data.DataColumn(Resources.Strings.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(11294), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.sheetFileNameCustomText2Column);
                this.sheetFileNameAppendDateTimeColumn = new global::System.Data.DataColumn(Resources.Strings.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(11346), typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.sheetFileNameAppendDateTimeColumn);
                this.Constraints.Add(new global::System.Data.UniqueConstraint(Resources.Strings.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(8548), new global::System.Data.DataColumn[] {
                                this.idColumn}, true));
                this.idColumn.AllowDBNull = false;
                this.idColumn.Unique = true;
                this.plotAndExportConfigColumn.AllowDBNull = false;
                this.includeInExportColumn.AllowDBNull = false;
                this.exportToFolderColumn.AllowDBNull = false;
                this.exportToFolderColumn.MaxLength = 512;
                this.createDateStampedSubfolderColumn.AllowDBNull = false;
                this.createTimeStampedSubfolderColumn.AllowDBNull = false;
                this.revitExportDwgDxfSettingsNameColumn.AllowDBNull = false;
                this.revitExportDwgDxfSettingsNameColumn.MaxLength = 255;
                this.deletePcpFilesColumn.AllowDBNull = false;
                this.customSettingAutoCadFileVersionColumn.AllowDBNull = false;
                this.customSettingExportingAreasColumn.AllowDBNull = false;
                this.customSettingMarkNonplotLayersColumn.AllowDBNull = false;
                this.customSettingNonplotSuffixColumn.AllowDBNull = false;
                this.customSettingNonplotSuffixColumn.MaxLength = 50;
                this.customSettingHideScopeBoxesColumn.AllowDBNull = false;
                this.customSettingHideScopeBoxesColumn.Caption = Resources.Strings.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(11404);
                this.customSettingHideReferencePlanesColumn.AllowDBNull = false;
                this.customSettingHideReferencePlanesColumn.Caption = Resources.Strings.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(11458);
                this.customSettingHideUnreferencedViewTagsColumn.AllowDBNull = false;
                this.customSettingPreserveCoincidentLinesColumn.AllowDBNull = false;
                this.customSettingTargetUnitColumn.AllowDBNull = false;
                this.customSettingSharedCoordsColumn.AllowDBNull = false;
                this.customSettingExportOfSolidsColumn.AllowDBNull = false;
                this.customSettingTextTreatmentColumn.AllowDBNull = false;
                this.customSettingHatchPatternsFileNameColumn.AllowDBNull = false;
                this.customSettingHatchPatternsFileNameColumn.MaxLength = 255;
                this.customSettingLineScalingColumn.AllowDBNull = false;
                this.customSettingLinetypesFileNameColumn.AllowDBNull = false;
                this.customSettingLinetypesFileNameColumn.MaxLength = 255;
                this.customSettingPropOverrideColumn.AllowDBNull = false;
                this.customSettingLayerMappingColumn.AllowDBNull = false;
                this.customSettingLayerMappingColumn.MaxLength = 255;
                this.customSettingColorModeColumn.AllowDBNull = false;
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
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public ExportDXFSettingRow NewExportDXFSettingRow() {
                return (ExportDXFSettingRow)(this.NewRow());
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new ExportDXFSettingRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            protected override global::System.Type GetRowType() {
                return typeof(ExportDXFSettingRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.exportDxfSettingRowChangedHandler != null)) {
                    this.exportDxfSettingRowChangedHandler(this, new ExportDXFSettingRowChangeEvent(((ExportDXFSettingRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.exportDxfSettingRowChangingHandler != null)) {
                    this.exportDxfSettingRowChangingHandler(this, new ExportDXFSettingRowChangeEvent(((ExportDXFSettingRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.exportDxfSettingRowDeletedHandler != null)) {
                    this.exportDxfSettingRowDeletedHandler(this, new ExportDXFSettingRowChangeEvent(((ExportDXFSettingRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.exportDxfSettingRowDeletingHandler != null)) {
                    this.exportDxfSettingRowDeletingHandler(this, new ExportDXFSettingRowChangeEvent(((ExportDXFSettingRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void RemoveExportDXFSettingRow(ExportDXFSettingRow row) {
                this.Rows.Remove(row);
            }
        }
    }
}

#pragma warning restore 1591
