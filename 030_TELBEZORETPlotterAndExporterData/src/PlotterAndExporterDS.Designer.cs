#pragma warning disable 1591

namespace TELBEZO.RET.PlotterAndExporterData {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [global::System.Xml.Serialization.XmlRootAttribute("PlotterAndExporterDS")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    public partial class PlotterAndExporterDS : global::System.Data.DataSet {
        
        private ExportIFCCombinedFileNameParameterDataTable exportIfcCombinedFileNameParameterTable;

        private PlotAndExportConfigDataTable plotAndExportConfigTable;
        
        private ExportDGNSheetFileNameParameterDataTable exportDgnSheetFileNameParameterTable;
        
        private ExportDGNViewFileNameParameterDataTable exportDgnViewFileNameParameterTable;
        
        private ExportDWFDWFxCombinedFileNameParameterDataTable exportDwfDwfxCombinedFileNameParameterTable;
        
        private ExportDWFDWFxSheetFileNameParameterDataTable exportDwfDwfxSheetFileNameParameterTable;
        
        private ExportDWFDWFxViewFileNameParameterDataTable exportDwfDwfxViewFileNameParameterTable;

        private ExportModelCompareCombinedFileNameParameterDataTable exportModelCompareCombinedFileNameParameterTable;
        
        private ExportNavisworksCombinedFileNameParameterDataTable exportNavisworksCombinedFileNameParameterTable;
        
        private ExportPDFCombinedFileNameParameterDataTable exportPdfCombinedFileNameParameterTable;
        
        private ExportPDFSheetFileNameParameterDataTable exportPdfSheetFileNameParameterTable;
        
        private ExportPDFViewFileNameParameterDataTable exportPdfViewFileNameParameterTable;
        
        private ExportPrinterCombinedFileNameParameterDataTable exportPrinterCombinedFileNameParameterTable;
        
        private ExportPrinterSheetFileNameParameterDataTable exportPrinterSheetFileNameParameterTable;
        
        private ExportPrinterViewFileNameParameterDataTable exportPrinterViewFileNameParameterTable;
        
        private ExportDWGViewFileNameParameterDataTable exportDwgViewFileNameParameterTable;
        
        private ExportDWGSheetFileNameParameterDataTable exportDwgSheetFileNameParameterTable;
        
        private ExportDXFViewFileNameParameterDataTable exportDxfViewFileNameParameterTable;
        
        private ExportDXFSheetFileNameParameterDataTable exportDxfSheetFileNameParameterTable;
        
        private ExportDWGViewDataTable exportDwgViewTable;
        
        private ExportDGNViewDataTable exportDgnViewTable;
        
        private ExportDWFDWFxViewDataTable exportDwfDwfxViewTable;
        
        private ExportPDFViewDataTable exportPdfViewTable;
        
        private ExportPrinterViewDataTable exportPrinterViewTable;
        
        private ExportNavisworksViewDataTable exportNavisworksViewTable;
        
        private ExportNavisworksViewFileNameParameterDataTable exportNavisworksViewFileNameParameterTable;
        
        private ExportDWGSettingDataTable exportDwgSettingTable;
        
        private ExportDXFSettingDataTable exportDxfSettingTable;
        
        private ExportDGNSettingDataTable exportDgnSettingTable;
        
        private ExportDWFDWFxSettingDataTable exportDwfDwfxSettingTable;
        
        private ExportPDFSettingDataTable exportPdfSettingTable;
        
        private ExportPrinterSettingDataTable exportPrinterSettingTable;
        
        private ExportIFCSettingDataTable exportIfcSettingTable;
        
        private ExportModelCompareSettingDataTable exportModelCompareSettingTable;
        
        private SchemaDataDataTable schemaDataTable;
        
        private ExportDXFViewDataTable exportDxfViewTable;
        
        private ExportNavisworksSettingDataTable exportNavisworksSettingTable;
        
        private ExportIFCViewDataTable exportIfcViewTable;
        
        private ExportIFCViewFileNameParameterDataTable exportIfcViewFileNameParameterTable;

        private ExportFBXSettingDataTable exportFbxSettingTable;
        
        private ExportFBXViewDataTable exportFbxViewTable;
        
        private ExportFBXViewFileNameParameterDataTable exportFbxViewFileNameParameterTable;

        private ExportFBXCombinedFileNameParameterDataTable exportFbxCombinedFileNameParameterTable;
        
        private global::System.Data.DataRelation configSettingRelation01;
        
        private global::System.Data.DataRelation configSettingRelation02;
        
        private global::System.Data.DataRelation configSettingRelation03;
        
        private global::System.Data.DataRelation configSettingRelation04;
        
        private global::System.Data.DataRelation configSettingRelation05;
        
        private global::System.Data.DataRelation configSettingRelation06;
        
        private global::System.Data.DataRelation configSettingRelation07;
        
        private global::System.Data.DataRelation configSettingRelation08;
        
        private global::System.Data.DataRelation configSettingRelation09;
        
        private global::System.Data.DataRelation configSettingRelation10;
        
        private global::System.Data.DataRelation configSettingRelation11;
        
        private global::System.Data.DataRelation configSettingRelation12;
        
        private global::System.Data.DataRelation configSettingRelation13;
        
        private global::System.Data.DataRelation configSettingRelation14;
        
        private global::System.Data.DataRelation configSettingRelation15;
        
        private global::System.Data.DataRelation configSettingRelation16;
        
        private global::System.Data.DataRelation configSettingRelation17;
        
        private global::System.Data.DataRelation configSettingRelation18;
        
        private global::System.Data.DataRelation configSettingRelation19;
        
        private global::System.Data.DataRelation configSettingRelation20;
        
        private global::System.Data.DataRelation configSettingRelation21;
        
        private global::System.Data.DataRelation configSettingRelation22;
        
        private global::System.Data.DataRelation configSettingRelation23;
        
        private global::System.Data.DataRelation configSettingRelation24;
        
        private global::System.Data.DataRelation configSettingRelation25;
        
        private global::System.Data.DataRelation configSettingRelation26;
        
        private global::System.Data.DataRelation configSettingRelation27;
        
        private global::System.Data.DataRelation configSettingRelation28;
        
        private global::System.Data.DataRelation configSettingRelation29;
        
        private global::System.Data.DataRelation configSettingRelation30;
        
        private global::System.Data.DataRelation configSettingRelation31;
        
        private global::System.Data.DataRelation configSettingRelation32;
        
        private global::System.Data.DataRelation configSettingRelation33;
        
        private global::System.Data.DataRelation configSettingRelation34;
        
        private global::System.Data.DataRelation configSettingRelation35;
        
        private global::System.Data.DataRelation configSettingRelation36;
        
        private global::System.Data.DataRelation configSettingRelation37;
        
        private global::System.Data.DataRelation configSettingRelation38;
        
        private global::System.Data.DataRelation configSettingRelation39;
        
        private global::System.Data.DataRelation configSettingRelation40;
        
        private global::System.Data.DataRelation configSettingRelation41;

        private global::System.Data.SchemaSerializationMode schemaSerializationModeValue = global::System.Data.SchemaSerializationMode.IncludeSchema;
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public PlotterAndExporterDS() {
            this.BeginInit();
            this.BuildSchema();
            global::System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler1 = new global::System.ComponentModel.CollectionChangeEventHandler(this.HandleTablesCollectionChanged);
            base.Tables.CollectionChanged += schemaChangedHandler1;
            base.Relations.CollectionChanged += schemaChangedHandler1;
            this.EndInit();
        }

        /// <summary>
        ///Clears all export view tables and the file name parameter tables of every export format except the specified one
        ///</summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void DeleteAllExportSettingsExcept(ExportFormat exportFormatToSave)
        {
            if (this.PlotAndExportConfig.Count == 0) throw new global::System.Exception(TELBEZO.RET.Utility.DataSetDB.INVALID_SELECTED_ROW_COUNT);
            if (this.PlotAndExportConfig.Count > 1) throw new global::System.Exception(TELBEZO.RET.Utility.DataSetDB.SELECTED_MORE_THAN_ONE_ROW);

            this.PlotAndExportConfig[0].ReplaceInvalidFileCharsWith = global::System.String.Empty;

            // Clear all except selected.
            this.ExportDWGView.Clear();
            this.ExportDXFView.Clear();
            this.ExportDGNView.Clear();
            this.ExportDWFDWFxView.Clear();
            this.ExportPDFView.Clear();
            this.ExportPrinterView.Clear();
            this.ExportNavisworksView.Clear();
            this.ExportIFCView.Clear();
            this.exportFbxViewTable.Clear();
            if (exportFormatToSave != ExportFormat.DWG)
            {
                this.ExportDWGViewFileNameParameter.Clear();
                this.ExportDWGSheetFileNameParameter.Clear();
            }
            if (exportFormatToSave != ExportFormat.DXF)
            {
                this.ExportDXFViewFileNameParameter.Clear();
                this.ExportDXFSheetFileNameParameter.Clear();
            }
            if (exportFormatToSave != ExportFormat.DGN)
            {
                this.ExportDGNViewFileNameParameter.Clear();
                this.ExportDGNSheetFileNameParameter.Clear();
            }
            if (exportFormatToSave != ExportFormat.DWF_DWFx)
            {
                this.ExportDWFDWFxViewFileNameParameter.Clear();
                this.ExportDWFDWFxSheetFileNameParameter.Clear();
                this.ExportDWFDWFxCombinedFileNameParameter.Clear();
            }
            if (exportFormatToSave != ExportFormat.PDF)
            {
                this.ExportPDFViewFileNameParameter.Clear();
                this.ExportPDFSheetFileNameParameter.Clear();
                this.ExportPDFCombinedFileNameParameter.Clear();
            }
            if (exportFormatToSave != ExportFormat.Printer)
            {
                this.ExportPrinterViewFileNameParameter.Clear();
                this.ExportPrinterSheetFileNameParameter.Clear();
                this.ExportPrinterCombinedFileNameParameter.Clear();
            }
            if (exportFormatToSave != ExportFormat.Navisworks)
            { 
                this.ExportNavisworksViewFileNameParameter.Clear();
                this.ExportNavisworksCombinedFileNameParameter.Clear();
            }
            if (exportFormatToSave != ExportFormat.IFC)
            { 
                this.ExportIFCViewFileNameParameter.Clear();
                this.ExportIFCCombinedFileNameParameter.Clear();
            }
            if (exportFormatToSave != ExportFormat.FBX)
            {
                this.ExportFBXViewFileNameParameter.Clear();
                this.ExportFBXCombinedFileNameParameter.Clear();
            }
            if (exportFormatToSave != ExportFormat.TELBEZO_Model_Compare)
            { 
                this.ExportModelCompareCombinedFileNameParameter.Clear();
            }
        }
    }
}

#pragma warning restore 1591
