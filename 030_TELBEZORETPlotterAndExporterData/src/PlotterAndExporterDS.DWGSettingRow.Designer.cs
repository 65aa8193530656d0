namespace TELBEZO.RET.PlotterAndExporterData {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class PlotterAndExporterDS : global::System.Data.DataSet {
    #region ExportDWGSettingRow

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class ExportDWGSettingRow : global::System.Data.DataRow {
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IncludeInExport {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((bool)(this[this.exportDWGSettingTable.IncludeInExportColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.exportDWGSettingTable.IncludeInExportColumn] = value;
                }
            }
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ExportToFolder {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((string)(this[this.exportDWGSettingTable.ExportToFolderColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.exportDWGSettingTable.ExportToFolderColumn] = value;
                }
            }
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool CreateDateStampedSubfolder {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((bool)(this[this.exportDWGSettingTable.CreateDateStampedSubfolderColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.exportDWGSettingTable.CreateDateStampedSubfolderColumn] = value;
                }
            }
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool CreateTimeStampedSubfolder {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((bool)(this[this.exportDWGSettingTable.CreateTimeStampedSubfolderColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.exportDWGSettingTable.CreateTimeStampedSubfolderColumn] = value;
                }
            }
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RevitExportDWGDXFSettingsName {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((string)(this[this.exportDWGSettingTable.RevitExportDWGDXFSettingsNameColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.exportDWGSettingTable.RevitExportDWGDXFSettingsNameColumn] = value;
                }
            }
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool ExportViewsAndLinksAsXRefs {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((bool)(this[this.exportDWGSettingTable.ExportViewsAndLinksAsXRefsColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.exportDWGSettingTable.ExportViewsAndLinksAsXRefsColumn] = value;
                }
            }
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool DeletePCPFiles {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((bool)(this[this.exportDWGSettingTable.DeletePCPFilesColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.exportDWGSettingTable.DeletePCPFilesColumn] = value;
                }
            }
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int CustomSettingAutoCADFileVersionEnumValue {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((int)(this[this.exportDWGSettingTable.CustomSettingAutoCADFileVersionEnumValueColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.exportDWGSettingTable.CustomSettingAutoCADFileVersionEnumValueColumn] = value;
                }
            }
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool CustomSettingExportingAreas {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((bool)(this[this.exportDWGSettingTable.CustomSettingExportingAreasColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.exportDWGSettingTable.CustomSettingExportingAreasColumn] = value;
                }
            }
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool CustomSettingMarkNonplotLayers {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((bool)(this[this.exportDWGSettingTable.CustomSettingMarkNonplotLayersColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.exportDWGSettingTable.CustomSettingMarkNonplotLayersColumn] = value;
                }
            }
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CustomSettingNonplotSuffix {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((string)(this[this.exportDWGSettingTable.CustomSettingNonplotSuffixColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.exportDWGSettingTable.CustomSettingNonplotSuffixColumn] = value;
                }
            }
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool CustomSettingHideScopeBoxes {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((bool)(this[this.exportDWGSettingTable.CustomSettingHideScopeBoxesColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.exportDWGSettingTable.CustomSettingHideScopeBoxesColumn] = value;
                }
            }
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool CustomSettingHideReferencePlanes {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((bool)(this[this.exportDWGSettingTable.CustomSettingHideReferencePlanesColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.exportDWGSettingTable.CustomSettingHideReferencePlanesColumn] = value;
                }
            }
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool CustomSettingHideUnreferencedViewTags {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((bool)(this[this.exportDWGSettingTable.CustomSettingHideUnreferencedViewTagsColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.exportDWGSettingTable.CustomSettingHideUnreferencedViewTagsColumn] = value;
                }
            }
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool CustomSettingPreserveCoincidentLines {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((bool)(this[this.exportDWGSettingTable.CustomSettingPreserveCoincidentLinesColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.exportDWGSettingTable.CustomSettingPreserveCoincidentLinesColumn] = value;
                }
            }
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int CustomSettingTargetUnitEnumValue {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((int)(this[this.exportDWGSettingTable.CustomSettingTargetUnitEnumValueColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.exportDWGSettingTable.CustomSettingTargetUnitEnumValueColumn] = value;
                }
            }
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool CustomSettingSharedCoords {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((bool)(this[this.exportDWGSettingTable.CustomSettingSharedCoordsColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.exportDWGSettingTable.CustomSettingSharedCoordsColumn] = value;
                }
            }
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int CustomSettingExportOfSolidsEnumValue {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((int)(this[this.exportDWGSettingTable.CustomSettingExportOfSolidsEnumValueColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.exportDWGSettingTable.CustomSettingExportOfSolidsEnumValueColumn] = value;
                }
            }
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int CustomSettingTextTreatmentEnumValue {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((int)(this[this.exportDWGSettingTable.CustomSettingTextTreatmentEnumValueColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.exportDWGSettingTable.CustomSettingTextTreatmentEnumValueColumn] = value;
                }
            }
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CustomSettingHatchPatternsFileName {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((string)(this[this.exportDWGSettingTable.CustomSettingHatchPatternsFileNameColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.exportDWGSettingTable.CustomSettingHatchPatternsFileNameColumn] = value;
                }
            }
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int CustomSettingLineScalingEnumValue {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((int)(this[this.exportDWGSettingTable.CustomSettingLineScalingEnumValueColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.exportDWGSettingTable.CustomSettingLineScalingEnumValueColumn] = value;
                }
            }
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CustomSettingLinetypesFileName {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((string)(this[this.exportDWGSettingTable.CustomSettingLinetypesFileNameColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.exportDWGSettingTable.CustomSettingLinetypesFileNameColumn] = value;
                }
            }
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int CustomSettingPropOverrideEnumValue {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((int)(this[this.exportDWGSettingTable.CustomSettingPropOverrideEnumValueColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.exportDWGSettingTable.CustomSettingPropOverrideEnumValueColumn] = value;
                }
            }
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CustomSettingLayerMapping {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((string)(this[this.exportDWGSettingTable.CustomSettingLayerMappingColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.exportDWGSettingTable.CustomSettingLayerMappingColumn] = value;
                }
            }
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int CustomSettingColorModeEnumValue {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((int)(this[this.exportDWGSettingTable.CustomSettingColorModeEnumValueColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.exportDWGSettingTable.CustomSettingColorModeEnumValueColumn] = value;
                }
            }
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ViewFileNameSeparator {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((string)(this[this.exportDWGSettingTable.ViewFileNameSeparatorColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.exportDWGSettingTable.ViewFileNameSeparatorColumn] = value;
                }
            }
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ViewFileNameCustomText1 {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((string)(this[this.exportDWGSettingTable.ViewFileNameCustomText1Column]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.exportDWGSettingTable.ViewFileNameCustomText1Column] = value;
                }
            }
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ViewFileNameCustomText2 {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((string)(this[this.exportDWGSettingTable.ViewFileNameCustomText2Column]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.exportDWGSettingTable.ViewFileNameCustomText2Column] = value;
                }
            }
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool ViewFileNameAppendDateTime {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((bool)(this[this.exportDWGSettingTable.ViewFileNameAppendDateTimeColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.exportDWGSettingTable.ViewFileNameAppendDateTimeColumn] = value;
                }
            }
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SheetFileNameSeparator {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((string)(this[this.exportDWGSettingTable.SheetFileNameSeparatorColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.exportDWGSettingTable.SheetFileNameSeparatorColumn] = value;
                }
            }
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SheetFileNameCustomText1 {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((string)(this[this.exportDWGSettingTable.SheetFileNameCustomText1Column]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.exportDWGSettingTable.SheetFileNameCustomText1Column] = value;
                }
            }
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SheetFileNameCustomText2 {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((string)(this[this.exportDWGSettingTable.SheetFileNameCustomText2Column]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.exportDWGSettingTable.SheetFileNameCustomText2Column] = value;
                }
            }
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool SheetFileNameAppendDateTime {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((bool)(this[this.exportDWGSettingTable.SheetFileNameAppendDateTimeColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.exportDWGSettingTable.SheetFileNameAppendDateTimeColumn] = value;
                }
            }
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public PlotAndExportConfigRow PlotAndExportConfigRow {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((PlotAndExportConfigRow)(this.GetParentRow((this.Table.ParentRelations[Resources.Strings.GetString(5220)] ?? RelationWith<PlotAndExportConfigDataTable>(this.Table.ParentRelations)))));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this.SetParentRow(value, (this.Table.ParentRelations[Resources.Strings.GetString(5220)] ?? RelationWith<PlotAndExportConfigDataTable>(this.Table.ParentRelations)));
                }
            }
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public ExportDWGViewRow[] GetExportDWGViewRows() {
                if (((this.Table.ChildRelations[Resources.Strings.GetString(4612)] ?? RelationWith<ExportDWGViewDataTable>(this.Table.ChildRelations)) == null)) {
                    return new ExportDWGViewRow[0];
                }
                else {
                    return ((ExportDWGViewRow[])(base.GetChildRows((this.Table.ChildRelations[Resources.Strings.GetString(4612)] ?? RelationWith<ExportDWGViewDataTable>(this.Table.ChildRelations)))));
                }
            }
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public ExportDWGSheetFileNameParameterRow[] GetExportDWGSheetFileNameParameterRows() {
                if (((this.Table.ChildRelations[Resources.Strings.GetString(4296)] ?? RelationWith<ExportDWGSheetFileNameParameterDataTable>(this.Table.ChildRelations)) == null)) {
                    return new ExportDWGSheetFileNameParameterRow[0];
                }
                else {
                    return ((ExportDWGSheetFileNameParameterRow[])(base.GetChildRows((this.Table.ChildRelations[Resources.Strings.GetString(4296)] ?? RelationWith<ExportDWGSheetFileNameParameterDataTable>(this.Table.ChildRelations)))));
                }
            }
        }

    #endregion
    }
}

#pragma warning restore 1591
