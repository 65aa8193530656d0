namespace TELBEZO.RET.PlotterAndExporterData {
    

    // The data set's attributes stand on its piece PlotterAndExporterDS.Designer.cs.
    public partial class PlotterAndExporterDS : global::System.Data.DataSet
    {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        internal void InitVars(bool initTable) {
            this.plotAndExportConfigTable = ((global::TELBEZO.RET.PlotterAndExporterData.PlotterAndExporterDS.PlotAndExportConfigDataTable)(this.Tables[Resources.Strings.Get(184)]));
            if ((initTable && (this.plotAndExportConfigTable != null))) {
                this.plotAndExportConfigTable.BindColumns();
            }
            this.exportDgnSheetFileNameParameterTable = ((global::TELBEZO.RET.PlotterAndExporterData.PlotterAndExporterDS.ExportDGNSheetFileNameParameterDataTable)(this.Tables[Resources.Strings.Get(226)]));
            if ((initTable && (this.exportDgnSheetFileNameParameterTable != null))) {
                this.exportDgnSheetFileNameParameterTable.BindColumns();
            }
            this.exportDgnViewFileNameParameterTable = ((global::TELBEZO.RET.PlotterAndExporterData.PlotterAndExporterDS.ExportDGNViewFileNameParameterDataTable)(this.Tables[Resources.Strings.Get(292)]));
            if ((initTable && (this.exportDgnViewFileNameParameterTable != null))) {
                this.exportDgnViewFileNameParameterTable.InitVars();
            }
            this.exportDwfDwfxCombinedFileNameParameterTable = ((global::TELBEZO.RET.PlotterAndExporterData.PlotterAndExporterDS.ExportDWFDWFxCombinedFileNameParameterDataTable)(this.Tables[Resources.Strings.Get(356)]));
            if ((initTable && (this.exportDwfDwfxCombinedFileNameParameterTable != null))) {
                this.exportDwfDwfxCombinedFileNameParameterTable.InitVars();
            }
            this.exportDwfDwfxSheetFileNameParameterTable = ((global::TELBEZO.RET.PlotterAndExporterData.PlotterAndExporterDS.ExportDWFDWFxSheetFileNameParameterDataTable)(this.Tables[Resources.Strings.Get(436)]));
            if ((initTable && (this.exportDwfDwfxSheetFileNameParameterTable != null))) {
                this.exportDwfDwfxSheetFileNameParameterTable.InitVars();
            }
            this.exportDwfDwfxViewFileNameParameterTable = ((global::TELBEZO.RET.PlotterAndExporterData.PlotterAndExporterDS.ExportDWFDWFxViewFileNameParameterDataTable)(this.Tables[Resources.Strings.Get(510)]));
            if ((initTable && (this.exportDwfDwfxViewFileNameParameterTable != null))) {
                this.exportDwfDwfxViewFileNameParameterTable.InitVars();
            }
            this.exportIfcCombinedFileNameParameterTable = ((global::TELBEZO.RET.PlotterAndExporterData.PlotterAndExporterDS.ExportIFCCombinedFileNameParameterDataTable)(this.Tables[Resources.Strings.Get(582)]));
            if ((initTable && (this.exportIfcCombinedFileNameParameterTable != null))) {
                this.exportIfcCombinedFileNameParameterTable.InitializeColumns();
            }
            this.exportModelCompareCombinedFileNameParameterTable = ((global::TELBEZO.RET.PlotterAndExporterData.PlotterAndExporterDS.ExportModelCompareCombinedFileNameParameterDataTable)(this.Tables[Resources.Strings.Get(654)]));
            if ((initTable && (this.exportModelCompareCombinedFileNameParameterTable != null))) {
                this.exportModelCompareCombinedFileNameParameterTable.InitVars();
            }
            this.exportNavisworksCombinedFileNameParameterTable = ((global::TELBEZO.RET.PlotterAndExporterData.PlotterAndExporterDS.ExportNavisworksCombinedFileNameParameterDataTable)(this.Tables[Resources.Strings.Get(744)]));
            if ((initTable && (this.exportNavisworksCombinedFileNameParameterTable != null))) {
                this.exportNavisworksCombinedFileNameParameterTable.InitColumns();
            }
            this.exportPdfCombinedFileNameParameterTable = ((global::TELBEZO.RET.PlotterAndExporterData.PlotterAndExporterDS.ExportPDFCombinedFileNameParameterDataTable)(this.Tables[Resources.Strings.Get(830)]));
            if ((initTable && (this.exportPdfCombinedFileNameParameterTable != null))) {
                this.exportPdfCombinedFileNameParameterTable.InitVars();
            }
            this.exportPdfSheetFileNameParameterTable = ((global::TELBEZO.RET.PlotterAndExporterData.PlotterAndExporterDS.ExportPDFSheetFileNameParameterDataTable)(this.Tables[Resources.Strings.Get(902)]));
            if ((initTable && (this.exportPdfSheetFileNameParameterTable != null))) {
                this.exportPdfSheetFileNameParameterTable.InitColumns();
            }
            this.exportPdfViewFileNameParameterTable = ((global::TELBEZO.RET.PlotterAndExporterData.PlotterAndExporterDS.ExportPDFViewFileNameParameterDataTable)(this.Tables[Resources.Strings.Get(968)]));
            if ((initTable && (this.exportPdfViewFileNameParameterTable != null))) {
                this.exportPdfViewFileNameParameterTable.BindColumns();
            }
            this.exportPrinterCombinedFileNameParameterTable = ((global::TELBEZO.RET.PlotterAndExporterData.PlotterAndExporterDS.ExportPrinterCombinedFileNameParameterDataTable)(this.Tables[Resources.Strings.Get(1032)]));
            if ((initTable && (this.exportPrinterCombinedFileNameParameterTable != null))) {
                this.exportPrinterCombinedFileNameParameterTable.BindColumns();
            }
            this.exportPrinterSheetFileNameParameterTable = ((global::TELBEZO.RET.PlotterAndExporterData.PlotterAndExporterDS.ExportPrinterSheetFileNameParameterDataTable)(this.Tables[Resources.Strings.Get(1112)]));
            if ((initTable && (this.exportPrinterSheetFileNameParameterTable != null))) {
                this.exportPrinterSheetFileNameParameterTable.InitializeColumns();
            }
            this.exportPrinterViewFileNameParameterTable = ((global::TELBEZO.RET.PlotterAndExporterData.PlotterAndExporterDS.ExportPrinterViewFileNameParameterDataTable)(this.Tables[Resources.Strings.Get(1186)]));
            if ((initTable && (this.exportPrinterViewFileNameParameterTable != null))) {
                this.exportPrinterViewFileNameParameterTable.BindColumns();
            }
            this.exportDwgViewFileNameParameterTable = ((global::TELBEZO.RET.PlotterAndExporterData.PlotterAndExporterDS.ExportDWGViewFileNameParameterDataTable)(this.Tables[Resources.Strings.Get(1258)]));
            if ((initTable && (this.exportDwgViewFileNameParameterTable != null))) {
                this.exportDwgViewFileNameParameterTable.InitVars();
            }
            this.exportDwgSheetFileNameParameterTable = ((global::TELBEZO.RET.PlotterAndExporterData.PlotterAndExporterDS.ExportDWGSheetFileNameParameterDataTable)(this.Tables[Resources.Strings.Get(1322)]));
            if ((initTable && (this.exportDwgSheetFileNameParameterTable != null))) {
                this.exportDwgSheetFileNameParameterTable.BindColumns();
            }
            this.exportDxfViewFileNameParameterTable = ((global::TELBEZO.RET.PlotterAndExporterData.PlotterAndExporterDS.ExportDXFViewFileNameParameterDataTable)(this.Tables[Resources.Strings.Get(1388)]));
            if ((initTable && (this.exportDxfViewFileNameParameterTable != null))) {
                this.exportDxfViewFileNameParameterTable.InitVars();
            }
            this.exportDxfSheetFileNameParameterTable = ((global::TELBEZO.RET.PlotterAndExporterData.PlotterAndExporterDS.ExportDXFSheetFileNameParameterDataTable)(this.Tables[Resources.Strings.Get(1452)]));
            if ((initTable && (this.exportDxfSheetFileNameParameterTable != null))) {
                this.exportDxfSheetFileNameParameterTable.InitVars();
            }
            this.exportDwgViewTable = ((global::TELBEZO.RET.PlotterAndExporterData.PlotterAndExporterDS.ExportDWGViewDataTable)(this.Tables[Resources.Strings.Get(1518)]));
            if ((initTable && (this.exportDwgViewTable != null))) {
                this.exportDwgViewTable.InitVars();
            }
            this.exportDgnViewTable = ((global::TELBEZO.RET.PlotterAndExporterData.PlotterAndExporterDS.ExportDGNViewDataTable)(this.Tables[Resources.Strings.Get(1548)]));
            if ((initTable && (this.exportDgnViewTable != null))) {
                this.exportDgnViewTable.InitVars();
            }
            this.exportDwfDwfxViewTable = ((global::TELBEZO.RET.PlotterAndExporterData.PlotterAndExporterDS.ExportDWFDWFxViewDataTable)(this.Tables[Resources.Strings.Get(1578)]));
            if ((initTable && (this.exportDwfDwfxViewTable != null))) {
                this.exportDwfDwfxViewTable.InitColumns();
            }
            this.exportPdfViewTable = ((global::TELBEZO.RET.PlotterAndExporterData.PlotterAndExporterDS.ExportPDFViewDataTable)(this.Tables[Resources.Strings.Get(1616)]));
            if ((initTable && (this.exportPdfViewTable != null))) {
                this.exportPdfViewTable.InitColumns();
            }
            this.exportPrinterViewTable = ((global::TELBEZO.RET.PlotterAndExporterData.PlotterAndExporterDS.ExportPrinterViewDataTable)(this.Tables[Resources.Strings.Get(1646)]));
            if ((initTable && (this.exportPrinterViewTable != null))) {
                this.exportPrinterViewTable.InitColumns();
            }
            this.exportNavisworksViewTable = ((global::TELBEZO.RET.PlotterAndExporterData.PlotterAndExporterDS.ExportNavisworksViewDataTable)(this.Tables[Resources.Strings.Get(1684)]));
            if ((initTable && (this.exportNavisworksViewTable != null))) {
                this.exportNavisworksViewTable.InitColumns();
            }
            this.exportNavisworksViewFileNameParameterTable = ((global::TELBEZO.RET.PlotterAndExporterData.PlotterAndExporterDS.ExportNavisworksViewFileNameParameterDataTable)(this.Tables[Resources.Strings.Get(1728)]));
            if ((initTable && (this.exportNavisworksViewFileNameParameterTable != null))) {
                this.exportNavisworksViewFileNameParameterTable.InitVars();
            }
            this.exportDwgSettingTable = ((global::TELBEZO.RET.PlotterAndExporterData.PlotterAndExporterDS.ExportDWGSettingDataTable)(this.Tables[Resources.Strings.Get(1806)]));
            if ((initTable && (this.exportDwgSettingTable != null))) {
                this.exportDwgSettingTable.InitializeColumns();
            }
            this.exportDxfSettingTable = ((global::TELBEZO.RET.PlotterAndExporterData.PlotterAndExporterDS.ExportDXFSettingDataTable)(this.Tables[Resources.Strings.Get(1842)]));
            if ((initTable && (this.exportDxfSettingTable != null))) {
                this.exportDxfSettingTable.InitializeColumns();
            }
            this.exportDgnSettingTable = ((global::TELBEZO.RET.PlotterAndExporterData.PlotterAndExporterDS.ExportDGNSettingDataTable)(this.Tables[Resources.Strings.Get(1878)]));
            if ((initTable && (this.exportDgnSettingTable != null))) {
                this.exportDgnSettingTable.InitializeColumns();
            }
            this.exportDwfDwfxSettingTable = ((global::TELBEZO.RET.PlotterAndExporterData.PlotterAndExporterDS.ExportDWFDWFxSettingDataTable)(this.Tables[Resources.Strings.Get(1914)]));
            if ((initTable && (this.exportDwfDwfxSettingTable != null))) {
                this.exportDwfDwfxSettingTable.InitializeColumns();
            }
            this.exportPdfSettingTable = ((global::TELBEZO.RET.PlotterAndExporterData.PlotterAndExporterDS.ExportPDFSettingDataTable)(this.Tables[Resources.Strings.Get(1958)]));
            if ((initTable && (this.exportPdfSettingTable != null))) {
                this.exportPdfSettingTable.BindColumns();
            }
            this.exportPrinterSettingTable = ((global::TELBEZO.RET.PlotterAndExporterData.PlotterAndExporterDS.ExportPrinterSettingDataTable)(this.Tables[Resources.Strings.Get(1994)]));
            if ((initTable && (this.exportPrinterSettingTable != null))) {
                this.exportPrinterSettingTable.BindColumns();
            }
            this.exportIfcSettingTable = ((global::TELBEZO.RET.PlotterAndExporterData.PlotterAndExporterDS.ExportIFCSettingDataTable)(this.Tables[Resources.Strings.Get(2038)]));
            if ((initTable && (this.exportIfcSettingTable != null))) {
                this.exportIfcSettingTable.BindColumns();
            }
            this.exportModelCompareSettingTable = ((global::TELBEZO.RET.PlotterAndExporterData.PlotterAndExporterDS.ExportModelCompareSettingDataTable)(this.Tables[Resources.Strings.Get(2074)]));
            if ((initTable && (this.exportModelCompareSettingTable != null))) {
                this.exportModelCompareSettingTable.InitializeColumns();
            }
            this.schemaDataTable = ((global::TELBEZO.RET.PlotterAndExporterData.PlotterAndExporterDS.SchemaDataDataTable)(this.Tables[Resources.Strings.Get(2128)]));
            if ((initTable && (this.schemaDataTable != null))) {
                this.schemaDataTable.InitVars();
            }
            this.exportDxfViewTable = ((global::TELBEZO.RET.PlotterAndExporterData.PlotterAndExporterDS.ExportDXFViewDataTable)(this.Tables[Resources.Strings.Get(2152)]));
            if ((initTable && (this.exportDxfViewTable != null))) {
                this.exportDxfViewTable.InitVars();
            }
            this.exportNavisworksSettingTable = ((global::TELBEZO.RET.PlotterAndExporterData.PlotterAndExporterDS.ExportNavisworksSettingDataTable)(this.Tables[Resources.Strings.Get(2182)]));
            if ((initTable && (this.exportNavisworksSettingTable != null))) {
                this.exportNavisworksSettingTable.InitializeColumns();
            }
            this.exportIfcViewTable = ((global::TELBEZO.RET.PlotterAndExporterData.PlotterAndExporterDS.ExportIFCViewDataTable)(this.Tables[Resources.Strings.Get(2232)]));
            if ((initTable && (this.exportIfcViewTable != null))) {
                this.exportIfcViewTable.InitVars();
            }
            this.exportIfcViewFileNameParameterTable = ((global::TELBEZO.RET.PlotterAndExporterData.PlotterAndExporterDS.ExportIFCViewFileNameParameterDataTable)(this.Tables[Resources.Strings.Get(2262)]));
            if ((initTable && (this.exportIfcViewFileNameParameterTable != null))) {
                this.exportIfcViewFileNameParameterTable.InitColumns();
            }
            this.exportFbxSettingTable = ((global::TELBEZO.RET.PlotterAndExporterData.PlotterAndExporterDS.ExportFBXSettingDataTable)(this.Tables[Resources.Strings.Get(2326)]));
            if ((initTable && (this.exportFbxSettingTable != null))) {
                this.exportFbxSettingTable.InitColumns();
            }
            this.exportFbxViewTable = ((global::TELBEZO.RET.PlotterAndExporterData.PlotterAndExporterDS.ExportFBXViewDataTable)(this.Tables[Resources.Strings.Get(2362)]));
            if ((initTable && (this.exportFbxViewTable != null))) {
                this.exportFbxViewTable.InitVars();
            }
            this.exportFbxViewFileNameParameterTable = ((global::TELBEZO.RET.PlotterAndExporterData.PlotterAndExporterDS.ExportFBXViewFileNameParameterDataTable)(this.Tables[Resources.Strings.Get(2392)]));
            if ((initTable && (this.exportFbxViewFileNameParameterTable != null))) {
                this.exportFbxViewFileNameParameterTable.InitColumns();
            }
            this.exportFbxCombinedFileNameParameterTable = ((global::TELBEZO.RET.PlotterAndExporterData.PlotterAndExporterDS.ExportFBXCombinedFileNameParameterDataTable)(this.Tables[Resources.Strings.Get(2456)]));
            if ((initTable && (this.exportFbxCombinedFileNameParameterTable != null))) {
                this.exportFbxCombinedFileNameParameterTable.InitVars();
            }
            this.configSettingRelation01 = this.Relations[Resources.Strings.Get(2528)];
            this.configSettingRelation02 = this.Relations[Resources.Strings.Get(2630)];
            this.configSettingRelation03 = this.Relations[Resources.Strings.Get(2730)];
            this.configSettingRelation04 = this.Relations[Resources.Strings.Get(2858)];
            this.configSettingRelation05 = this.Relations[Resources.Strings.Get(2980)];
            this.configSettingRelation06 = this.Relations[Resources.Strings.Get(3100)];
            this.configSettingRelation07 = this.Relations[Resources.Strings.Get(3212)];
            this.configSettingRelation08 = this.Relations[Resources.Strings.Get(3360)];
            this.configSettingRelation09 = this.Relations[Resources.Strings.Get(3500)];
            this.configSettingRelation10 = this.Relations[Resources.Strings.Get(3612)];
            this.configSettingRelation11 = this.Relations[Resources.Strings.Get(3718)];
            this.configSettingRelation12 = this.Relations[Resources.Strings.Get(3822)];
            this.configSettingRelation13 = this.Relations[Resources.Strings.Get(3950)];
            this.configSettingRelation14 = this.Relations[Resources.Strings.Get(4072)];
            this.configSettingRelation15 = this.Relations[Resources.Strings.Get(4192)];
            this.configSettingRelation16 = this.Relations[Resources.Strings.Get(4296)];
            this.configSettingRelation17 = this.Relations[Resources.Strings.Get(4402)];
            this.configSettingRelation18 = this.Relations[Resources.Strings.Get(4506)];
            this.configSettingRelation19 = this.Relations[Resources.Strings.Get(4612)];
            this.configSettingRelation20 = this.Relations[Resources.Strings.Get(4682)];
            this.configSettingRelation21 = this.Relations[Resources.Strings.Get(4752)];
            this.configSettingRelation22 = this.Relations[Resources.Strings.Get(4838)];
            this.configSettingRelation23 = this.Relations[Resources.Strings.Get(4906)];
            this.configSettingRelation24 = this.Relations[Resources.Strings.Get(4990)];
            this.configSettingRelation25 = this.Relations[Resources.Strings.Get(5088)];
            this.configSettingRelation26 = this.Relations[Resources.Strings.Get(5220)];
            this.configSettingRelation27 = this.Relations[Resources.Strings.Get(5308)];
            this.configSettingRelation28 = this.Relations[Resources.Strings.Get(5396)];
            this.configSettingRelation29 = this.Relations[Resources.Strings.Get(5478)];
            this.configSettingRelation30 = this.Relations[Resources.Strings.Get(5568)];
            this.configSettingRelation31 = this.Relations[Resources.Strings.Get(5648)];
            this.configSettingRelation32 = this.Relations[Resources.Strings.Get(5738)];
            this.configSettingRelation33 = this.Relations[Resources.Strings.Get(5820)];
            this.configSettingRelation34 = this.Relations[Resources.Strings.Get(5920)];
            this.configSettingRelation35 = this.Relations[Resources.Strings.Get(5990)];
            this.configSettingRelation36 = this.Relations[Resources.Strings.Get(6086)];
            this.configSettingRelation37 = this.Relations[Resources.Strings.Get(6156)];
            this.configSettingRelation38 = this.Relations[Resources.Strings.Get(6260)];
            this.configSettingRelation39 = this.Relations[Resources.Strings.Get(6342)];
            this.configSettingRelation40 = this.Relations[Resources.Strings.Get(6412)];
            this.configSettingRelation41 = this.Relations[Resources.Strings.Get(6516)];
        }
    }
}
