#pragma warning disable 1591

namespace TELBEZO.RET.PlotterAndExporterData {
    
    
    public partial class PlotterAndExporterDS : global::System.Data.DataSet {
        public partial class ExportDWGSettingDataTable : global::System.Data.TypedTableBase<ExportDWGSettingRow> {
            
            private global::System.Data.DataColumn IdColumn;
            
            private global::System.Data.DataColumn PlotAndExportConfigIdColumn;
            
            private global::System.Data.DataColumn IncludeInExportColumn3;
            
            private global::System.Data.DataColumn ExportToFolderColumn3;
            
            private global::System.Data.DataColumn CreateDateStampedSubfolderColumn3;
            
            private global::System.Data.DataColumn CreateTimeStampedSubfolderColumn3;
            
            private global::System.Data.DataColumn RevitExportDWGDXFSettingsNameColumn2;
            
            private global::System.Data.DataColumn ExportViewsAndLinksAsXRefsColumn2;
            
            private global::System.Data.DataColumn DeletePCPFilesColumn2;
            
            private global::System.Data.DataColumn CustomSettingAutoCADFileVersionEnumValueColumn2;
            
            private global::System.Data.DataColumn CustomSettingExportingAreasColumn2;
            
            private global::System.Data.DataColumn CustomSettingMarkNonplotLayersColumn2;
            
            private global::System.Data.DataColumn CustomSettingNonplotSuffixColumn2;
            
            private global::System.Data.DataColumn CustomSettingHideScopeBoxesColumn3;
            
            private global::System.Data.DataColumn CustomSettingHideReferencePlanesColumn3;
            
            private global::System.Data.DataColumn CustomSettingHideUnreferencedViewTagsColumn3;
            
            private global::System.Data.DataColumn CustomSettingPreserveCoincidentLinesColumn3;
            
            private global::System.Data.DataColumn CustomSettingTargetUnitEnumValueColumn2;
            
            private global::System.Data.DataColumn CustomSettingSharedCoordsColumn2;
            
            private global::System.Data.DataColumn CustomSettingExportOfSolidsEnumValueColumn2;
            
            private global::System.Data.DataColumn CustomSettingTextTreatmentEnumValueColumn2;
            
            private global::System.Data.DataColumn CustomSettingHatchPatternsFileNameColumn3;
            
            private global::System.Data.DataColumn CustomSettingLineScalingEnumValueColumn2;
            
            private global::System.Data.DataColumn CustomSettingLinetypesFileNameColumn2;
            
            private global::System.Data.DataColumn CustomSettingPropOverrideEnumValueColumn2;
            
            private global::System.Data.DataColumn CustomSettingLayerMappingColumn3;
            
            private global::System.Data.DataColumn CustomSettingColorModeEnumValueColumn2;
            
            private global::System.Data.DataColumn ViewFileNameSeparatorColumn3;
            
            private global::System.Data.DataColumn ViewFileNameCustomText1Column3;
            
            private global::System.Data.DataColumn ViewFileNameCustomText2Column3;
            
            private global::System.Data.DataColumn ViewFileNameAppendDateTimeColumn3;
            
            private global::System.Data.DataColumn SheetFileNameSeparatorColumn3;
            
            private global::System.Data.DataColumn SheetFileNameCustomText1Column3;
            
            private global::System.Data.DataColumn SheetFileNameCustomText2Column3;
            
            private global::System.Data.DataColumn SheetFileNameAppendDateTimeColumn3;
            
            private ExportDWGSettingRowChangeEventHandler exportDWGSettingRowChangingHandler;
            
            private ExportDWGSettingRowChangeEventHandler exportDWGSettingRowChangedHandler;
            
            private ExportDWGSettingRowChangeEventHandler deletingRowHandlers;
            
            private ExportDWGSettingRowChangeEventHandler deletedRowHandlers;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            private void InitColumns() {
                this.IdColumn = new global::System.Data.DataColumn(Resources.Strings.GetString(8034), typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.IdColumn);
                this.PlotAndExportConfigIdColumn = new global::System.Data.DataColumn(Resources.Strings.GetString(8042), typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.PlotAndExportConfigIdColumn);
                this.IncludeInExportColumn3 = new global::System.Data.DataColumn(Resources.Strings.GetString(8088), typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.IncludeInExportColumn3);
                this.ExportToFolderColumn3 = new global::System.Data.DataColumn(Resources.Strings.GetString(8122), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.ExportToFolderColumn3);
                this.CreateDateStampedSubfolderColumn3 = new global::System.Data.DataColumn(Resources.Strings.GetString(8154), typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.CreateDateStampedSubfolderColumn3);
                this.CreateTimeStampedSubfolderColumn3 = new global::System.Data.DataColumn(Resources.Strings.GetString(8210), typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.CreateTimeStampedSubfolderColumn3);
                this.RevitExportDWGDXFSettingsNameColumn2 = new global::System.Data.DataColumn(Resources.Strings.GetString(9630), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.RevitExportDWGDXFSettingsNameColumn2);
                this.ExportViewsAndLinksAsXRefsColumn2 = new global::System.Data.DataColumn(Resources.Strings.GetString(9692), typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.ExportViewsAndLinksAsXRefsColumn2);
                this.DeletePCPFilesColumn2 = new global::System.Data.DataColumn(Resources.Strings.GetString(9748), typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.DeletePCPFilesColumn2);
                this.CustomSettingAutoCADFileVersionEnumValueColumn2 = new global::System.Data.DataColumn(Resources.Strings.GetString(9780), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.CustomSettingAutoCADFileVersionEnumValueColumn2);
                this.CustomSettingExportingAreasColumn2 = new global::System.Data.DataColumn(Resources.Strings.GetString(9864), typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.CustomSettingExportingAreasColumn2);
                this.CustomSettingMarkNonplotLayersColumn2 = new global::System.Data.DataColumn(Resources.Strings.GetString(9922), typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.CustomSettingMarkNonplotLayersColumn2);
                this.CustomSettingNonplotSuffixColumn2 = new global::System.Data.DataColumn(Resources.Strings.GetString(9986), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.CustomSettingNonplotSuffixColumn2);
                this.CustomSettingHideScopeBoxesColumn3 = new global::System.Data.DataColumn(Resources.Strings.GetString(10042), typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.CustomSettingHideScopeBoxesColumn3);
                this.CustomSettingHideReferencePlanesColumn3 = new global::System.Data.DataColumn(Resources.Strings.GetString(10100), typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.CustomSettingHideReferencePlanesColumn3);
                this.CustomSettingHideUnreferencedViewTagsColumn3 = new global::System.Data.DataColumn(Resources.Strings.GetString(10168), typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.CustomSettingHideUnreferencedViewTagsColumn3);
                this.CustomSettingPreserveCoincidentLinesColumn3 = new global::System.Data.DataColumn(Resources.Strings.GetString(10246), typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.CustomSettingPreserveCoincidentLinesColumn3);
                this.CustomSettingTargetUnitEnumValueColumn2 = new global::System.Data.DataColumn(Resources.Strings.GetString(10322), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.CustomSettingTargetUnitEnumValueColumn2);
                this.CustomSettingSharedCoordsColumn2 = new global::System.Data.DataColumn(Resources.Strings.GetString(10390), typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.CustomSettingSharedCoordsColumn2);
                this.CustomSettingExportOfSolidsEnumValueColumn2 = new global::System.Data.DataColumn(Resources.Strings.GetString(10444), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.CustomSettingExportOfSolidsEnumValueColumn2);
                this.CustomSettingTextTreatmentEnumValueColumn2 = new global::System.Data.DataColumn(Resources.Strings.GetString(10520), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.CustomSettingTextTreatmentEnumValueColumn2);
                this.CustomSettingHatchPatternsFileNameColumn3 = new global::System.Data.DataColumn(Resources.Strings.GetString(10594), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.CustomSettingHatchPatternsFileNameColumn3);
                this.CustomSettingLineScalingEnumValueColumn2 = new global::System.Data.DataColumn(Resources.Strings.GetString(10666), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.CustomSettingLineScalingEnumValueColumn2);
                this.CustomSettingLinetypesFileNameColumn2 = new global::System.Data.DataColumn(Resources.Strings.GetString(10736), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.CustomSettingLinetypesFileNameColumn2);
                this.CustomSettingPropOverrideEnumValueColumn2 = new global::System.Data.DataColumn(Resources.Strings.GetString(10800), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.CustomSettingPropOverrideEnumValueColumn2);
                this.CustomSettingLayerMappingColumn3 = new global::System.Data.DataColumn(Resources.Strings.GetString(10872), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.CustomSettingLayerMappingColumn3);
                this.CustomSettingColorModeEnumValueColumn2 = new global::System.Data.DataColumn(Resources.Strings.GetString(10926), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.CustomSettingColorModeEnumValueColumn2);
                this.ViewFileNameSeparatorColumn3 = new global::System.Data.DataColumn(Resources.Strings.GetString(10992), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.ViewFileNameSeparatorColumn3);
                this.ViewFileNameCustomText1Column3 = new global::System.Data.DataColumn(Resources.Strings.GetString(11038), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.ViewFileNameCustomText1Column3);
                this.ViewFileNameCustomText2Column3 = new global::System.Data.DataColumn(Resources.Strings.GetString(11088), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.ViewFileNameCustomText2Column3);
                this.ViewFileNameAppendDateTimeColumn3 = new global::System.Data.DataColumn(Resources.Strings.GetString(11138), typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.ViewFileNameAppendDateTimeColumn3);
                this.SheetFileNameSeparatorColumn3 = new global::System.Data.DataColumn(Resources.Strings.GetString(11194), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.SheetFileNameSeparatorColumn3);
                this.SheetFileNameCustomText1Column3 = new global::System.Data.DataColumn(Resources.Strings.GetString(11242), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.SheetFileNameCustomText1Column3);
                this.SheetFileNameCustomText2Column3 = new global::System.Data.DataColumn(Resources.Strings.GetString(11294), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.SheetFileNameCustomText2Column3);
                this.SheetFileNameAppendDateTimeColumn3 = new global::System.Data.DataColumn(Resources.Strings.GetString(11346), typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.SheetFileNameAppendDateTimeColumn3);
                this.Constraints.Add(new global::System.Data.UniqueConstraint(Resources.Strings.GetString(8548), new global::System.Data.DataColumn[] {
                                this.IdColumn}, true));
                this.IdColumn.AllowDBNull = false;
                this.IdColumn.Unique = true;
                this.PlotAndExportConfigIdColumn.AllowDBNull = false;
                this.IncludeInExportColumn3.AllowDBNull = false;
                this.ExportToFolderColumn3.AllowDBNull = false;
                this.ExportToFolderColumn3.MaxLength = 512;
                this.CreateDateStampedSubfolderColumn3.AllowDBNull = false;
                this.CreateTimeStampedSubfolderColumn3.AllowDBNull = false;
                this.RevitExportDWGDXFSettingsNameColumn2.AllowDBNull = false;
                this.RevitExportDWGDXFSettingsNameColumn2.MaxLength = 255;
                this.ExportViewsAndLinksAsXRefsColumn2.AllowDBNull = false;
                this.DeletePCPFilesColumn2.AllowDBNull = false;
                this.CustomSettingAutoCADFileVersionEnumValueColumn2.AllowDBNull = false;
                this.CustomSettingExportingAreasColumn2.AllowDBNull = false;
                this.CustomSettingMarkNonplotLayersColumn2.AllowDBNull = false;
                this.CustomSettingNonplotSuffixColumn2.AllowDBNull = false;
                this.CustomSettingNonplotSuffixColumn2.MaxLength = 50;
                this.CustomSettingHideScopeBoxesColumn3.AllowDBNull = false;
                this.CustomSettingHideScopeBoxesColumn3.Caption = Resources.Strings.GetString(11404);
                this.CustomSettingHideReferencePlanesColumn3.AllowDBNull = false;
                this.CustomSettingHideReferencePlanesColumn3.Caption = Resources.Strings.GetString(11458);
                this.CustomSettingHideUnreferencedViewTagsColumn3.AllowDBNull = false;
                this.CustomSettingPreserveCoincidentLinesColumn3.AllowDBNull = false;
                this.CustomSettingTargetUnitEnumValueColumn2.AllowDBNull = false;
                this.CustomSettingSharedCoordsColumn2.AllowDBNull = false;
                this.CustomSettingExportOfSolidsEnumValueColumn2.AllowDBNull = false;
                this.CustomSettingTextTreatmentEnumValueColumn2.AllowDBNull = false;
                this.CustomSettingHatchPatternsFileNameColumn3.AllowDBNull = false;
                this.CustomSettingHatchPatternsFileNameColumn3.MaxLength = 255;
                this.CustomSettingLineScalingEnumValueColumn2.AllowDBNull = false;
                this.CustomSettingLinetypesFileNameColumn2.AllowDBNull = false;
                this.CustomSettingLinetypesFileNameColumn2.MaxLength = 255;
                this.CustomSettingPropOverrideEnumValueColumn2.AllowDBNull = false;
                this.CustomSettingLayerMappingColumn3.AllowDBNull = false;
                this.CustomSettingLayerMappingColumn3.MaxLength = 255;
                this.CustomSettingColorModeEnumValueColumn2.AllowDBNull = false;
                this.ViewFileNameSeparatorColumn3.AllowDBNull = false;
                this.ViewFileNameSeparatorColumn3.MaxLength = 5;
                this.ViewFileNameCustomText1Column3.AllowDBNull = false;
                this.ViewFileNameCustomText1Column3.MaxLength = 50;
                this.ViewFileNameCustomText2Column3.AllowDBNull = false;
                this.ViewFileNameCustomText2Column3.MaxLength = 50;
                this.ViewFileNameAppendDateTimeColumn3.AllowDBNull = false;
                this.SheetFileNameSeparatorColumn3.AllowDBNull = false;
                this.SheetFileNameSeparatorColumn3.MaxLength = 5;
                this.SheetFileNameCustomText1Column3.AllowDBNull = false;
                this.SheetFileNameCustomText1Column3.MaxLength = 50;
                this.SheetFileNameCustomText2Column3.AllowDBNull = false;
                this.SheetFileNameCustomText2Column3.MaxLength = 50;
                this.SheetFileNameAppendDateTimeColumn3.AllowDBNull = false;
            }
            
            /// <summary>
            ///Gets the typed DataRow type for this table. </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public ExportDWGSettingRow NewExportDWGSettingRow() {
                return ((ExportDWGSettingRow)(this.NewRow()));
            }
            
            /// <summary>
            ///Create a new row from the builder. </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new ExportDWGSettingRow(builder);
            }
            
            /// <summary>
            ///Get the typed DataRow type for this table. </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(ExportDWGSettingRow);
            }
            
            /// <summary>
            ///Raises the RowChanged event. </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.exportDWGSettingRowChangedHandler != null)) {
                    this.exportDWGSettingRowChangedHandler(this, new ExportDWGSettingRowChangeEvent(((ExportDWGSettingRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            ///Raises the RowChanging event. </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.exportDWGSettingRowChangingHandler != null)) {
                    this.exportDWGSettingRowChangingHandler(this, new ExportDWGSettingRowChangeEvent(((ExportDWGSettingRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            ///Raises the RowDeleted event. </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.deletedRowHandlers != null)) {
                    this.deletedRowHandlers(this, new ExportDWGSettingRowChangeEvent(((ExportDWGSettingRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            ///Raises the RowDeleting event. </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.deletingRowHandlers != null)) {
                    this.deletingRowHandlers(this, new ExportDWGSettingRowChangeEvent(((ExportDWGSettingRow)(e.Row)), e.Action));
                }
            }

            /// <summary>
            /// Remove a ExportDWGSettingRow from this table.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void RemoveExportDWGSettingRow(ExportDWGSettingRow row) {
                this.Rows.Remove(row);
            }
        }
    }
}

#pragma warning restore 1591
