/*
 * Keeps DWG/DXF export settings as rows in a typed DataTable nested inside the
 * PlotterAndExporterDS data set, with one row per set of settings and a Guid ID on each row.
 * InitializeColumns binds the typed column fields to the table's named columns, and Clone calls it
 * again on each copy so a cloned table reads through its own columns. Rows come in either already
 * built or through the long AddExportDWGSettingRow overload, which lays out values in column order
 * and fills the parent link from a PlotAndExportConfig row. FindByID reads rows back by key, and
 * the Deleting and Deleted events hand subscribers on to handler fields.
 */
namespace TELBEZO.RET.PlotterAndExporterData
{
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class PlotterAndExporterDS : global::System.Data.DataSet
    {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class ExportDWGSettingDataTable : global::System.Data.TypedTableBase<ExportDWGSettingRow>
        {
            /// <summary>
            /// Looks up each column by its schema name and stores it in a typed field, so typed
            /// accessors can reach values without a string lookup each time. The names must match
            /// the schema exactly, because the DataColumnCollection string indexer returns null for
            /// an unknown name and that field would then be left null.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal void InitializeColumns() {
                this.IdColumn = base.Columns["ID"];
                this.PlotAndExportConfigIdColumn = base.Columns["PlotAndExportConfig_ID"];
                this.IncludeInExportColumn3 = base.Columns["IncludeInExport"];
                this.ExportToFolderColumn3 = base.Columns["ExportToFolder"];
                this.CreateDateStampedSubfolderColumn3 = base.Columns["CreateDateStampedSubfolder"];
                this.CreateTimeStampedSubfolderColumn3 = base.Columns["CreateTimeStampedSubfolder"];
                this.RevitExportDWGDXFSettingsNameColumn2 = base.Columns["RevitExportDWGDXFSettingsName"];
                this.ExportViewsAndLinksAsXRefsColumn2 = base.Columns["ExportViewsAndLinksAsXRefs"];
                this.DeletePCPFilesColumn2 = base.Columns["DeletePCPFiles"];
                this.CustomSettingAutoCADFileVersionEnumValueColumn2 = base.Columns["CustomSettingAutoCADFileVersionEnumValue"];
                this.CustomSettingExportingAreasColumn2 = base.Columns["CustomSettingExportingAreas"];
                this.CustomSettingMarkNonplotLayersColumn2 = base.Columns["CustomSettingMarkNonplotLayers"];
                this.CustomSettingNonplotSuffixColumn2 = base.Columns["CustomSettingNonplotSuffix"];
                this.CustomSettingHideScopeBoxesColumn3 = base.Columns["CustomSettingHideScopeBoxes"];
                this.CustomSettingHideReferencePlanesColumn3 = base.Columns["CustomSettingHideReferencePlanes"];
                this.CustomSettingHideUnreferencedViewTagsColumn3 = base.Columns["CustomSettingHideUnreferencedViewTags"];
                this.CustomSettingPreserveCoincidentLinesColumn3 = base.Columns["CustomSettingPreserveCoincidentLines"];
                this.CustomSettingTargetUnitEnumValueColumn2 = base.Columns["CustomSettingTargetUnitEnumValue"];
                this.CustomSettingSharedCoordsColumn2 = base.Columns["CustomSettingSharedCoords"];
                this.CustomSettingExportOfSolidsEnumValueColumn2 = base.Columns["CustomSettingExportOfSolidsEnumValue"];
                this.CustomSettingTextTreatmentEnumValueColumn2 = base.Columns["CustomSettingTextTreatmentEnumValue"];
                this.CustomSettingHatchPatternsFileNameColumn3 = base.Columns["CustomSettingHatchPatternsFileName"];
                this.CustomSettingLineScalingEnumValueColumn2 = base.Columns["CustomSettingLineScalingEnumValue"];
                this.CustomSettingLinetypesFileNameColumn2 = base.Columns["CustomSettingLinetypesFileName"];
                this.CustomSettingPropOverrideEnumValueColumn2 = base.Columns["CustomSettingPropOverrideEnumValue"];
                this.CustomSettingLayerMappingColumn3 = base.Columns["CustomSettingLayerMapping"];
                this.CustomSettingColorModeEnumValueColumn2 = base.Columns["CustomSettingColorModeEnumValue"];
                this.ViewFileNameSeparatorColumn3 = base.Columns["ViewFileNameSeparator"];
                this.ViewFileNameCustomText1Column3 = base.Columns["ViewFileNameCustomText1"];
                this.ViewFileNameCustomText2Column3 = base.Columns["ViewFileNameCustomText2"];
                this.ViewFileNameAppendDateTimeColumn3 = base.Columns["ViewFileNameAppendDateTime"];
                this.SheetFileNameSeparatorColumn3 = base.Columns["SheetFileNameSeparator"];
                this.SheetFileNameCustomText1Column3 = base.Columns["SheetFileNameCustomText1"];
                this.SheetFileNameCustomText2Column3 = base.Columns["SheetFileNameCustomText2"];
                this.SheetFileNameAppendDateTimeColumn3 = base.Columns["SheetFileNameAppendDateTime"];
            }
            
            /// <summary>
            /// Each subscriber is joined to one stored delegate with +=, so several handlers can
            /// listen at once, and removing one leaves the others in place.
            /// </summary>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event ExportDWGSettingRowChangeEventHandler ExportDWGSettingRowDeleting {
                add { this.deletingRowHandlers += value; }
                remove { this.deletingRowHandlers -= value; }
            }
            
            /// <summary>
            /// Uses its own handler field, separate from the one behind
            /// ExportDWGSettingRowDeleting, so subscribing to one of these two events does not
            /// subscribe to the other.
            /// </summary>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event ExportDWGSettingRowChangeEventHandler ExportDWGSettingRowDeleted {
                add { this.deletedRowHandlers += value; }
                remove { this.deletedRowHandlers -= value; }
            }
            
            /// <summary>
            /// Appends a row that was built elsewhere, normally with NewRow on this table. Rows.Add
            /// throws if the row already belongs to a table or if it breaks a unique constraint
            /// such as a key on ID.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void AddExportDWGSettingRow(ExportDWGSettingRow row) {
                this.Rows.Add(row);
            }
            
            /// <summary>
            /// Builds, fills and appends a row in one call and returns it. It takes the parent row
            /// itself rather than the parent's key value, and passing null for the parent leaves
            /// the link column unset.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public ExportDWGSettingRow AddExportDWGSettingRow(System.Guid ID, PlotAndExportConfigRow parentPlotAndExportConfigRowByFK_ExportDWGDXFSetting_PlotAndExportConfig, bool IncludeInExport, string ExportToFolder, bool CreateDateStampedSubfolder, bool CreateTimeStampedSubfolder, string RevitExportDWGDXFSettingsName, bool ExportViewsAndLinksAsXRefs, bool DeletePCPFiles, int CustomSettingAutoCADFileVersionEnumValue, bool CustomSettingExportingAreas, bool CustomSettingMarkNonplotLayers, string CustomSettingNonplotSuffix, bool CustomSettingHideScopeBoxes, bool CustomSettingHideReferencePlanes, bool CustomSettingHideUnreferencedViewTags, bool CustomSettingPreserveCoincidentLines, int CustomSettingTargetUnitEnumValue, bool CustomSettingSharedCoords, int CustomSettingExportOfSolidsEnumValue, int CustomSettingTextTreatmentEnumValue, string CustomSettingHatchPatternsFileName, int CustomSettingLineScalingEnumValue, string CustomSettingLinetypesFileName, int CustomSettingPropOverrideEnumValue, string CustomSettingLayerMapping, int CustomSettingColorModeEnumValue, string ViewFileNameSeparator, string ViewFileNameCustomText1, string ViewFileNameCustomText2, bool ViewFileNameAppendDateTime, string SheetFileNameSeparator, string SheetFileNameCustomText1, string SheetFileNameCustomText2, bool SheetFileNameAppendDateTime) {
                // NewRow gives a row with this table's schema and column defaults but does not
                // attach it, so the row only joins the table at Rows.Add below.
                ExportDWGSettingRow rowExportDWGSettingRow = ((ExportDWGSettingRow)(this.NewRow()));
                // Entries must follow the column order exactly, because ItemArray assigns values
                // by position. Index 0 is ID and index 1 is the PlotAndExportConfig_ID link, which
                // starts as null.
                object[] columnValuesArray = new object[] {
                        ID,
                        null,
                        IncludeInExport,
                        ExportToFolder,
                        CreateDateStampedSubfolder,
                        CreateTimeStampedSubfolder,
                        RevitExportDWGDXFSettingsName,
                        ExportViewsAndLinksAsXRefs,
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
                // When a parent is given, the value in its first column is copied into the link
                // column, so a parent whose first column holds Guid G sets index 1 to G. With no
                // parent, index 1 stays null, and ItemArray skips null entries, so that column
                // keeps the value NewRow gave it.
                if ((parentPlotAndExportConfigRowByFK_ExportDWGDXFSetting_PlotAndExportConfig != null)) {
                    columnValuesArray[1] = parentPlotAndExportConfigRowByFK_ExportDWGDXFSetting_PlotAndExportConfig[0];
                }
                // Setting ItemArray converts each value to its column's type. A value that cannot
                // be converted throws before the row is added, as does an array with more entries
                // than the table has columns.
                rowExportDWGSettingRow.ItemArray = columnValuesArray;
                // Adding the row checks the table's constraints, so a duplicate ID under a unique
                // key throws and the row is not added. Only after this call do rows found through
                // FindByID include the new row.
                this.Rows.Add(rowExportDWGSettingRow);
                return rowExportDWGSettingRow;
            }
            
            /// <summary>
            /// Rows.Find matches against the table's primary key, so this works only while that key
            /// is the single ID column. It returns null when no row has the given Guid and throws
            /// if the table has no primary key.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public ExportDWGSettingRow FindByID(System.Guid ID) {
                return ((ExportDWGSettingRow)(this.Rows.Find(new object[] {
                            ID})));
            }
            
            /// <summary>
            /// base.Clone copies the schema and constraints but no rows, and it builds the new
            /// table through CreateInstance. That is why the cast to ExportDWGSettingDataTable
            /// holds.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                ExportDWGSettingDataTable cln = ((ExportDWGSettingDataTable)(base.Clone()));
                // Rebinds the typed column fields to the columns this copy actually holds. Without
                // this call, typed accessors on the clone would not be tied to the clone's own
                // columns.
                cln.InitializeColumns();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new ExportDWGSettingDataTable();
            }
        }
    }
}
