namespace TELBEZO.RET.PlotterAndExporterData {
    
    
    // The data set's attributes stand on its piece PlotterAndExporterDS.Designer.cs.
    public partial class PlotterAndExporterDS : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class ExportNavisworksSettingDataTable : global::System.Data.TypedTableBase<ExportNavisworksSettingRow> {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void AddExportNavisworksSettingRow(ExportNavisworksSettingRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public ExportNavisworksSettingRow AddExportNavisworksSettingRow(System.Guid ID, PlotterAndExporterDS.PlotAndExportConfigRow parentPlotAndExportConfigRowByFK_PlotAndExportConfig_ExportNavisworksSetting, bool IncludeInExport, string ExportToFolder, bool CreateDateStampedSubfolder, bool CreateTimeStampedSubfolder, bool ConvertElementProperties, int CoordinatesEnumValue, bool DivideFileIntoLevels, bool ExportElementIDs, bool ExportLinks, bool ExportParts, bool ExportRoomAsAttribute, bool ExportRoomGeometry, bool ExportURLs, bool FindMissingMaterials, int ParametersEnumValue, string ViewFileNameSeparator, string ViewFileNameCustomText1, string ViewFileNameCustomText2, bool ViewFileNameAppendDateTime, string CombinedFileNameSeparator, string CombinedFileNameCustomText1, string CombinedFileNameCustomText2, bool CombinedFileNameAppendDateTime, double FacetingFactor, bool ConvertLights) {
                ExportNavisworksSettingRow rowExportNavisworksSettingRow = ((ExportNavisworksSettingRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        ID,
                        null,
                        IncludeInExport,
                        ExportToFolder,
                        CreateDateStampedSubfolder,
                        CreateTimeStampedSubfolder,
                        ConvertElementProperties,
                        CoordinatesEnumValue,
                        DivideFileIntoLevels,
                        ExportElementIDs,
                        ExportLinks,
                        ExportParts,
                        ExportRoomAsAttribute,
                        ExportRoomGeometry,
                        ExportURLs,
                        FindMissingMaterials,
                        ParametersEnumValue,
                        ViewFileNameSeparator,
                        ViewFileNameCustomText1,
                        ViewFileNameCustomText2,
                        ViewFileNameAppendDateTime,
                        CombinedFileNameSeparator,
                        CombinedFileNameCustomText1,
                        CombinedFileNameCustomText2,
                        CombinedFileNameAppendDateTime,
                        FacetingFactor,
                        ConvertLights};
                if ((parentPlotAndExportConfigRowByFK_PlotAndExportConfig_ExportNavisworksSetting != null)) {
                    columnValuesArray[1] = parentPlotAndExportConfigRowByFK_PlotAndExportConfig_ExportNavisworksSetting[0];
                }
                rowExportNavisworksSettingRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowExportNavisworksSettingRow);
                return rowExportNavisworksSettingRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public ExportNavisworksSettingRow FindByID(System.Guid ID) {
                return ((ExportNavisworksSettingRow)(this.Rows.Find(new object[] {
                            ID})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                ExportNavisworksSettingDataTable cln = ((ExportNavisworksSettingDataTable)(base.Clone()));
                cln.InitializeColumns();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new ExportNavisworksSettingDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal void InitializeColumns() {
                this.idColumn = base.Columns["ID"];
                this.plotAndExportConfigIDColumn = base.Columns["MasterID"];
                this.includeInExportColumn = base.Columns["IncludeInExport"];
                this.exportToFolderColumn = base.Columns["ExportToFolder"];
                this.createDateStampedSubfolderColumn = base.Columns["CreateDateStampedSubfolder"];
                this.createTimeStampedSubfolderColumn = base.Columns["CreateTimeStampedSubfolder"];
                this.convertElementPropertiesColumn = base.Columns["ConvertElementProperties"];
                this.coordinatesEnumValueColumn = base.Columns["CoordinatesEnumValue"];
                this.divideFileIntoLevelsColumn = base.Columns["DivideFileIntoLevels"];
                this.exportElementIDsColumn = base.Columns["ExportElementIDs"];
                this.exportLinksColumn = base.Columns["ExportLinks"];
                this.exportPartsColumn = base.Columns["ExportParts"];
                this.exportRoomAsAttributeColumn = base.Columns["ExportRoomAsAttribute"];
                this.exportRoomGeometryColumn = base.Columns["ExportRoomGeometry"];
                this.exportURLsColumn = base.Columns["ExportURLs"];
                this.findMissingMaterialsColumn = base.Columns["FindMissingMaterials"];
                this.parametersEnumValueColumn = base.Columns["ParametersEnumValue"];
                this.viewFileNameSeparatorColumn = base.Columns["ViewFileNameSeparator"];
                this.viewFileNameCustomText1Column = base.Columns["ViewFileNameCustomText1"];
                this.viewFileNameCustomText2Column = base.Columns["ViewFileNameCustomText2"];
                this.viewFileNameAppendDateTimeColumn = base.Columns["ViewFileNameAppendDateTime"];
                this.combinedFileNameSeparatorColumn = base.Columns["CombinedFileNameSeparator"];
                this.combinedFileNameCustomText1Column = base.Columns["CombinedFileNameCustomText1"];
                this.combinedFileNameCustomText2Column = base.Columns["CombinedFileNameCustomText2"];
                this.combinedFileNameAppendDateTimeColumn = base.Columns["CombinedFileNameAppendDateTime"];
                this.facetingFactorColumn = base.Columns["FacetingFactor"];
                this.convertLightsColumn = base.Columns["ConvertLights"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            private void BuildSchema() {
                this.idColumn = new global::System.Data.DataColumn("ID", typeof(System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.idColumn);
                this.plotAndExportConfigIDColumn = new global::System.Data.DataColumn("MasterID", typeof(System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.plotAndExportConfigIDColumn);
                this.includeInExportColumn = new global::System.Data.DataColumn("IncludeInExport", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.includeInExportColumn);
                this.exportToFolderColumn = new global::System.Data.DataColumn("ExportToFolder", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.exportToFolderColumn);
                this.createDateStampedSubfolderColumn = new global::System.Data.DataColumn("CreateDateStampedSubfolder", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.createDateStampedSubfolderColumn);
                this.createTimeStampedSubfolderColumn = new global::System.Data.DataColumn("CreateTimeStampedSubfolder", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.createTimeStampedSubfolderColumn);
                this.convertElementPropertiesColumn = new global::System.Data.DataColumn("ConvertElementProperties", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.convertElementPropertiesColumn);
                this.coordinatesEnumValueColumn = new global::System.Data.DataColumn("CoordinatesEnumValue", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.coordinatesEnumValueColumn);
                this.divideFileIntoLevelsColumn = new global::System.Data.DataColumn("DivideFileIntoLevels", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.divideFileIntoLevelsColumn);
                this.exportElementIDsColumn = new global::System.Data.DataColumn("ExportElementIDs", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.exportElementIDsColumn);
                this.exportLinksColumn = new global::System.Data.DataColumn("ExportLinks", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.exportLinksColumn);
                this.exportPartsColumn = new global::System.Data.DataColumn("ExportParts", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.exportPartsColumn);
                this.exportRoomAsAttributeColumn = new global::System.Data.DataColumn("ExportRoomAsAttribute", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.exportRoomAsAttributeColumn);
                this.exportRoomGeometryColumn = new global::System.Data.DataColumn("ExportRoomGeometry", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.exportRoomGeometryColumn);
                this.exportURLsColumn = new global::System.Data.DataColumn("ExportURLs", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.exportURLsColumn);
                this.findMissingMaterialsColumn = new global::System.Data.DataColumn("FindMissingMaterials", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.findMissingMaterialsColumn);
                this.parametersEnumValueColumn = new global::System.Data.DataColumn("ParametersEnumValue", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.parametersEnumValueColumn);
                this.viewFileNameSeparatorColumn = new global::System.Data.DataColumn("ViewFileNameSeparator", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.viewFileNameSeparatorColumn);
                this.viewFileNameCustomText1Column = new global::System.Data.DataColumn("ViewFileNameCustomText1", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.viewFileNameCustomText1Column);
                this.viewFileNameCustomText2Column = new global::System.Data.DataColumn("ViewFileNameCustomText2", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.viewFileNameCustomText2Column);
                this.viewFileNameAppendDateTimeColumn = new global::System.Data.DataColumn("ViewFileNameAppendDateTime", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.viewFileNameAppendDateTimeColumn);
                this.combinedFileNameSeparatorColumn = new global::System.Data.DataColumn("CombinedFileNameSeparator", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.combinedFileNameSeparatorColumn);
                this.combinedFileNameCustomText1Column = new global::System.Data.DataColumn("CombinedFileNameCustomText1", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.combinedFileNameCustomText1Column);
                this.combinedFileNameCustomText2Column = new global::System.Data.DataColumn("CombinedFileNameCustomText2", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.combinedFileNameCustomText2Column);
                this.combinedFileNameAppendDateTimeColumn = new global::System.Data.DataColumn("CombinedFileNameAppendDateTime", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.combinedFileNameAppendDateTimeColumn);
                this.facetingFactorColumn = new global::System.Data.DataColumn("FacetingFactor", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.facetingFactorColumn);
                this.convertLightsColumn = new global::System.Data.DataColumn("ConvertLights", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.convertLightsColumn);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.idColumn}, true));
                this.idColumn.AllowDBNull = false;
                this.idColumn.Unique = true;
                this.plotAndExportConfigIDColumn.AllowDBNull = false;
                this.includeInExportColumn.AllowDBNull = false;
                this.exportToFolderColumn.AllowDBNull = false;
                this.exportToFolderColumn.MaxLength = 512;
                this.createDateStampedSubfolderColumn.AllowDBNull = false;
                this.createTimeStampedSubfolderColumn.AllowDBNull = false;
                this.convertElementPropertiesColumn.AllowDBNull = false;
                this.coordinatesEnumValueColumn.AllowDBNull = false;
                this.divideFileIntoLevelsColumn.AllowDBNull = false;
                this.exportElementIDsColumn.AllowDBNull = false;
                this.exportLinksColumn.AllowDBNull = false;
                this.exportPartsColumn.AllowDBNull = false;
                this.exportRoomAsAttributeColumn.AllowDBNull = false;
                this.exportRoomGeometryColumn.AllowDBNull = false;
                this.exportURLsColumn.AllowDBNull = false;
                this.findMissingMaterialsColumn.AllowDBNull = false;
                this.parametersEnumValueColumn.AllowDBNull = false;
                this.viewFileNameSeparatorColumn.AllowDBNull = false;
                this.viewFileNameSeparatorColumn.MaxLength = 5;
                this.viewFileNameCustomText1Column.AllowDBNull = false;
                this.viewFileNameCustomText1Column.MaxLength = 50;
                this.viewFileNameCustomText2Column.AllowDBNull = false;
                this.viewFileNameCustomText2Column.MaxLength = 50;
                this.viewFileNameAppendDateTimeColumn.AllowDBNull = false;
                this.combinedFileNameSeparatorColumn.AllowDBNull = false;
                this.combinedFileNameSeparatorColumn.MaxLength = 5;
                this.combinedFileNameCustomText1Column.AllowDBNull = false;
                this.combinedFileNameCustomText1Column.MaxLength = 50;
                this.combinedFileNameCustomText2Column.AllowDBNull = false;
                this.combinedFileNameCustomText2Column.MaxLength = 50;
                this.combinedFileNameAppendDateTimeColumn.AllowDBNull = false;
                this.facetingFactorColumn.AllowDBNull = false;
                this.facetingFactorColumn.DefaultValue = ((double)(1));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public ExportNavisworksSettingRow NewExportNavisworksSettingRow() {
                return ((ExportNavisworksSettingRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new ExportNavisworksSettingRow(builder);
            }
        }
    }
}
#pragma warning restore 1591
