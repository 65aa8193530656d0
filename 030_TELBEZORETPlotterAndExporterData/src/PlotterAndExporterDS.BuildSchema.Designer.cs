namespace TELBEZO.RET.PlotterAndExporterData {
    
    
    public partial class PlotterAndExporterDS : global::System.Data.DataSet {
        
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		private void BuildSchema() {
			this.DataSetName = "PlotterAndExporterDS";
			this.Prefix = "";
			this.Namespace = "http://tempuri.org/PlotterAndExporterDS.xsd";
			this.CaseSensitive = true;
			this.EnforceConstraints = true;
			this.SchemaSerializationMode = global::System.Data.SchemaSerializationMode.IncludeSchema;
			this.plotAndExportConfigTable = new PlotAndExportConfigDataTable();
			base.Tables.Add(this.plotAndExportConfigTable);
			this.exportDgnSheetFileNameParameterTable = new ExportDGNSheetFileNameParameterDataTable();
			base.Tables.Add(this.exportDgnSheetFileNameParameterTable);
			this.exportDgnViewFileNameParameterTable = new ExportDGNViewFileNameParameterDataTable();
			base.Tables.Add(this.exportDgnViewFileNameParameterTable);
			this.exportDwfDwfxCombinedFileNameParameterTable = new ExportDWFDWFxCombinedFileNameParameterDataTable();
			base.Tables.Add(this.exportDwfDwfxCombinedFileNameParameterTable);
			this.exportDwfDwfxSheetFileNameParameterTable = new ExportDWFDWFxSheetFileNameParameterDataTable();
			base.Tables.Add(this.exportDwfDwfxSheetFileNameParameterTable);
			this.exportDwfDwfxViewFileNameParameterTable = new ExportDWFDWFxViewFileNameParameterDataTable();
			base.Tables.Add(this.exportDwfDwfxViewFileNameParameterTable);
			this.exportIfcCombinedFileNameParameterTable = new ExportIFCCombinedFileNameParameterDataTable();
			base.Tables.Add(this.exportIfcCombinedFileNameParameterTable);
			this.exportModelCompareCombinedFileNameParameterTable = new ExportModelCompareCombinedFileNameParameterDataTable();
			base.Tables.Add(this.exportModelCompareCombinedFileNameParameterTable);
			this.exportNavisworksCombinedFileNameParameterTable = new ExportNavisworksCombinedFileNameParameterDataTable();
			base.Tables.Add(this.exportNavisworksCombinedFileNameParameterTable);
			this.exportPdfCombinedFileNameParameterTable = new ExportPDFCombinedFileNameParameterDataTable();
			base.Tables.Add(this.exportPdfCombinedFileNameParameterTable);
			this.exportPdfSheetFileNameParameterTable = new ExportPDFSheetFileNameParameterDataTable();
			base.Tables.Add(this.exportPdfSheetFileNameParameterTable);
			this.exportPdfViewFileNameParameterTable = new ExportPDFViewFileNameParameterDataTable();
			base.Tables.Add(this.exportPdfViewFileNameParameterTable);
			this.exportPrinterCombinedFileNameParameterTable = new ExportPrinterCombinedFileNameParameterDataTable();
			base.Tables.Add(this.exportPrinterCombinedFileNameParameterTable);
			this.exportPrinterSheetFileNameParameterTable = new ExportPrinterSheetFileNameParameterDataTable();
			base.Tables.Add(this.exportPrinterSheetFileNameParameterTable);
			this.exportPrinterViewFileNameParameterTable = new ExportPrinterViewFileNameParameterDataTable();
			base.Tables.Add(this.exportPrinterViewFileNameParameterTable);
			this.exportDwgViewFileNameParameterTable = new ExportDWGViewFileNameParameterDataTable();
			base.Tables.Add(this.exportDwgViewFileNameParameterTable);
			this.exportDwgSheetFileNameParameterTable = new ExportDWGSheetFileNameParameterDataTable();
			base.Tables.Add(this.exportDwgSheetFileNameParameterTable);
			this.exportDxfViewFileNameParameterTable = new ExportDXFViewFileNameParameterDataTable();
			base.Tables.Add(this.exportDxfViewFileNameParameterTable);
			this.exportDxfSheetFileNameParameterTable = new ExportDXFSheetFileNameParameterDataTable();
			base.Tables.Add(this.exportDxfSheetFileNameParameterTable);
			this.exportDwgViewTable = new ExportDWGViewDataTable();
			base.Tables.Add(this.exportDwgViewTable);
			this.exportDgnViewTable = new ExportDGNViewDataTable();
			base.Tables.Add(this.exportDgnViewTable);
			this.exportDwfDwfxViewTable = new ExportDWFDWFxViewDataTable();
			base.Tables.Add(this.exportDwfDwfxViewTable);
			this.exportPdfViewTable = new ExportPDFViewDataTable();
			base.Tables.Add(this.exportPdfViewTable);
			this.exportPrinterViewTable = new ExportPrinterViewDataTable();
			base.Tables.Add(this.exportPrinterViewTable);
			this.exportNavisworksViewTable = new ExportNavisworksViewDataTable();
			base.Tables.Add(this.exportNavisworksViewTable);
			this.exportNavisworksViewFileNameParameterTable = new ExportNavisworksViewFileNameParameterDataTable();
			base.Tables.Add(this.exportNavisworksViewFileNameParameterTable);
			this.exportDwgSettingTable = new ExportDWGSettingDataTable();
			base.Tables.Add(this.exportDwgSettingTable);
			this.exportDxfSettingTable = new ExportDXFSettingDataTable();
			base.Tables.Add(this.exportDxfSettingTable);
			this.exportDgnSettingTable = new ExportDGNSettingDataTable();
			base.Tables.Add(this.exportDgnSettingTable);
			this.exportDwfDwfxSettingTable = new ExportDWFDWFxSettingDataTable();
			base.Tables.Add(this.exportDwfDwfxSettingTable);
			this.exportPdfSettingTable = new ExportPDFSettingDataTable();
			base.Tables.Add(this.exportPdfSettingTable);
			this.exportPrinterSettingTable = new ExportPrinterSettingDataTable();
			base.Tables.Add(this.exportPrinterSettingTable);
			this.exportIfcSettingTable = new ExportIFCSettingDataTable();
			base.Tables.Add(this.exportIfcSettingTable);
			this.exportModelCompareSettingTable = new ExportModelCompareSettingDataTable();
			base.Tables.Add(this.exportModelCompareSettingTable);
			this.schemaDataTable = new SchemaDataDataTable();
			base.Tables.Add(this.schemaDataTable);
			this.exportDxfViewTable = new ExportDXFViewDataTable();
			base.Tables.Add(this.exportDxfViewTable);
			this.exportNavisworksSettingTable = new ExportNavisworksSettingDataTable();
			base.Tables.Add(this.exportNavisworksSettingTable);
			this.exportIfcViewTable = new ExportIFCViewDataTable();
			base.Tables.Add(this.exportIfcViewTable);
			this.exportIfcViewFileNameParameterTable = new ExportIFCViewFileNameParameterDataTable();
			base.Tables.Add(this.exportIfcViewFileNameParameterTable);
			this.exportFbxSettingTable = new ExportFBXSettingDataTable();
			base.Tables.Add(this.exportFbxSettingTable);
			this.exportFbxViewTable = new ExportFBXViewDataTable();
			base.Tables.Add(this.exportFbxViewTable);
			this.exportFbxViewFileNameParameterTable = new ExportFBXViewFileNameParameterDataTable();
			base.Tables.Add(this.exportFbxViewFileNameParameterTable);
			this.exportFbxCombinedFileNameParameterTable = new ExportFBXCombinedFileNameParameterDataTable();
			base.Tables.Add(this.exportFbxCombinedFileNameParameterTable);
			global::System.Data.ForeignKeyConstraint fkc;
			fkc = new global::System.Data.ForeignKeyConstraint("FK_ExportDGNSheetFileNameParameter_ExportDGNSetting", new global::System.Data.DataColumn[] {
                            this.exportDgnSettingTable.IDColumn}, new global::System.Data.DataColumn[] {
                            this.exportDgnSheetFileNameParameterTable.ExportDGNSettingIDColumn});
			this.exportDgnSheetFileNameParameterTable.Constraints.Add(fkc);
			fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
			fkc.DeleteRule = global::System.Data.Rule.Cascade;
			fkc.UpdateRule = global::System.Data.Rule.Cascade;
			fkc = new global::System.Data.ForeignKeyConstraint("FK_ExportDGNViewFileNameParameter_ExportDGNSetting", new global::System.Data.DataColumn[] {
                            this.exportDgnSettingTable.IDColumn}, new global::System.Data.DataColumn[] {
                            this.exportDgnViewFileNameParameterTable.ExportDGNSettingIDColumn});
			this.exportDgnViewFileNameParameterTable.Constraints.Add(fkc);
			fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
			fkc.DeleteRule = global::System.Data.Rule.Cascade;
			fkc.UpdateRule = global::System.Data.Rule.Cascade;
			fkc = new global::System.Data.ForeignKeyConstraint("FK_ExportDWFDWFxCombinedFileNameParameter_ExportDWFDWFxSetting", new global::System.Data.DataColumn[] {
                            this.exportDwfDwfxSettingTable.IDColumn}, new global::System.Data.DataColumn[] {
                            this.exportDwfDwfxCombinedFileNameParameterTable.ExportDWFDWFxSettingIDColumn});
			this.exportDwfDwfxCombinedFileNameParameterTable.Constraints.Add(fkc);
			fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
			fkc.DeleteRule = global::System.Data.Rule.Cascade;
			fkc.UpdateRule = global::System.Data.Rule.Cascade;
			fkc = new global::System.Data.ForeignKeyConstraint("FK_ExportDWFDWFxSheetFileNameParameter_ExportDWFDWFxSetting", new global::System.Data.DataColumn[] {
                            this.exportDwfDwfxSettingTable.IDColumn}, new global::System.Data.DataColumn[] {
                            this.exportDwfDwfxSheetFileNameParameterTable.ExportDWFDWFxSettingIDColumn});
			this.exportDwfDwfxSheetFileNameParameterTable.Constraints.Add(fkc);
			fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
			fkc.DeleteRule = global::System.Data.Rule.Cascade;
			fkc.UpdateRule = global::System.Data.Rule.Cascade;
			fkc = new global::System.Data.ForeignKeyConstraint("FK_ExportDWFDWFxViewFileNameParameter_ExportDWFDWFxSetting", new global::System.Data.DataColumn[] {
                            this.exportDwfDwfxSettingTable.IDColumn}, new global::System.Data.DataColumn[] {
                            this.exportDwfDwfxViewFileNameParameterTable.ExportDWFDWFxSettingIDColumn});
			this.exportDwfDwfxViewFileNameParameterTable.Constraints.Add(fkc);
			fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
			fkc.DeleteRule = global::System.Data.Rule.Cascade;
			fkc.UpdateRule = global::System.Data.Rule.Cascade;
			fkc = new global::System.Data.ForeignKeyConstraint("FK_ExportIFCCombinedFileNameParameter_ExportIFCSetting", new global::System.Data.DataColumn[] {
                            this.exportIfcSettingTable.IDColumn}, new global::System.Data.DataColumn[] {
                            this.exportIfcCombinedFileNameParameterTable.ExportIFCSettingIDColumn});
			this.exportIfcCombinedFileNameParameterTable.Constraints.Add(fkc);
			fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
			fkc.DeleteRule = global::System.Data.Rule.Cascade;
			fkc.UpdateRule = global::System.Data.Rule.Cascade;
			fkc = new global::System.Data.ForeignKeyConstraint("FK_ExportModelCompareCombinedFileNameParameter_ExportModelCompareSetting" +
                        "", new global::System.Data.DataColumn[] {
                            this.exportModelCompareSettingTable.IDColumn}, new global::System.Data.DataColumn[] {
                            this.exportModelCompareCombinedFileNameParameterTable.ExportModelCompareSettingIDColumn});
			this.exportModelCompareCombinedFileNameParameterTable.Constraints.Add(fkc);
			fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
			fkc.DeleteRule = global::System.Data.Rule.Cascade;
			fkc.UpdateRule = global::System.Data.Rule.Cascade;
			fkc = new global::System.Data.ForeignKeyConstraint("FK_ExportNavisworksCombinedFileNameParameter_ExportNavisworksSetting", new global::System.Data.DataColumn[] {
                            this.exportNavisworksSettingTable.IDColumn}, new global::System.Data.DataColumn[] {
                            this.exportNavisworksCombinedFileNameParameterTable.ExportNavisworksSettingIDColumn});
			this.exportNavisworksCombinedFileNameParameterTable.Constraints.Add(fkc);
			fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
			fkc.DeleteRule = global::System.Data.Rule.Cascade;
			fkc.UpdateRule = global::System.Data.Rule.Cascade;
			fkc = new global::System.Data.ForeignKeyConstraint("FK_ExportPDFCombinedFileNameParameter_ExportPDFSetting", new global::System.Data.DataColumn[] {
                            this.exportPdfSettingTable.IDColumn}, new global::System.Data.DataColumn[] {
                            this.exportPdfCombinedFileNameParameterTable.ExportPDFSettingIDColumn});
			this.exportPdfCombinedFileNameParameterTable.Constraints.Add(fkc);
			fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
			fkc.DeleteRule = global::System.Data.Rule.Cascade;
			fkc.UpdateRule = global::System.Data.Rule.Cascade;
			fkc = new global::System.Data.ForeignKeyConstraint("FK_ExportPDFSheetFileNameParameter_ExportPDFSetting", new global::System.Data.DataColumn[] {
                            this.exportPdfSettingTable.IDColumn}, new global::System.Data.DataColumn[] {
                            this.exportPdfSheetFileNameParameterTable.ExportPDFSettingIDColumn});
			this.exportPdfSheetFileNameParameterTable.Constraints.Add(fkc);
			fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
			fkc.DeleteRule = global::System.Data.Rule.Cascade;
			fkc.UpdateRule = global::System.Data.Rule.Cascade;
			fkc = new global::System.Data.ForeignKeyConstraint("FK_ExportPDFViewFileNameParameter_ExportPDFSetting", new global::System.Data.DataColumn[] {
                            this.exportPdfSettingTable.IDColumn}, new global::System.Data.DataColumn[] {
                            this.exportPdfViewFileNameParameterTable.ExportPDFSettingIDColumn});
			this.exportPdfViewFileNameParameterTable.Constraints.Add(fkc);
			fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
			fkc.DeleteRule = global::System.Data.Rule.Cascade;
			fkc.UpdateRule = global::System.Data.Rule.Cascade;
			fkc = new global::System.Data.ForeignKeyConstraint("FK_ExportPrinterCombinedFileNameParameter_ExportPrinterSetting", new global::System.Data.DataColumn[] {
                            this.exportPrinterSettingTable.IDColumn}, new global::System.Data.DataColumn[] {
                            this.exportPrinterCombinedFileNameParameterTable.ExportPrinterSettingIDColumn});
			this.exportPrinterCombinedFileNameParameterTable.Constraints.Add(fkc);
			fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
			fkc.DeleteRule = global::System.Data.Rule.Cascade;
			fkc.UpdateRule = global::System.Data.Rule.Cascade;
			fkc = new global::System.Data.ForeignKeyConstraint("FK_ExportPrinterSheetFileNameParameter_ExportPrinterSetting", new global::System.Data.DataColumn[] {
                            this.exportPrinterSettingTable.IDColumn}, new global::System.Data.DataColumn[] {
                            this.exportPrinterSheetFileNameParameterTable.ExportPrinterSettingIDColumn});
			this.exportPrinterSheetFileNameParameterTable.Constraints.Add(fkc);
			fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
			fkc.DeleteRule = global::System.Data.Rule.Cascade;
			fkc.UpdateRule = global::System.Data.Rule.Cascade;
			fkc = new global::System.Data.ForeignKeyConstraint("FK_ExportPrinterViewFileNameParameter_ExportPrinterSetting", new global::System.Data.DataColumn[] {
                            this.exportPrinterSettingTable.IDColumn}, new global::System.Data.DataColumn[] {
                            this.exportPrinterViewFileNameParameterTable.ExportPrinterSettingIDColumn});
			this.exportPrinterViewFileNameParameterTable.Constraints.Add(fkc);
			fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
			fkc.DeleteRule = global::System.Data.Rule.Cascade;
			fkc.UpdateRule = global::System.Data.Rule.Cascade;
			fkc = new global::System.Data.ForeignKeyConstraint("FK_ExportDWGViewFileNameParameter_ExportDWGSetting", new global::System.Data.DataColumn[] {
                            this.exportDwgSettingTable.IDColumn}, new global::System.Data.DataColumn[] {
                            this.exportDwgViewFileNameParameterTable.ExportDWGSettingIDColumn});
			this.exportDwgViewFileNameParameterTable.Constraints.Add(fkc);
			fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
			fkc.DeleteRule = global::System.Data.Rule.Cascade;
			fkc.UpdateRule = global::System.Data.Rule.Cascade;
			fkc = new global::System.Data.ForeignKeyConstraint("FK_ExportDWGSheetFileNameParameter_ExportDWGSetting", new global::System.Data.DataColumn[] {
                            this.exportDwgSettingTable.IDColumn}, new global::System.Data.DataColumn[] {
                            this.exportDwgSheetFileNameParameterTable.ExportDWGSettingIDColumn});
			this.exportDwgSheetFileNameParameterTable.Constraints.Add(fkc);
			fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
			fkc.DeleteRule = global::System.Data.Rule.Cascade;
			fkc.UpdateRule = global::System.Data.Rule.Cascade;
			fkc = new global::System.Data.ForeignKeyConstraint("FK_ExportDXFViewFileNameParameter_ExportDXFSetting", new global::System.Data.DataColumn[] {
                            this.exportDxfSettingTable.IDColumn}, new global::System.Data.DataColumn[] {
                            this.exportDxfViewFileNameParameterTable.ExportDXFSettingIDColumn});
			this.exportDxfViewFileNameParameterTable.Constraints.Add(fkc);
			fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
			fkc.DeleteRule = global::System.Data.Rule.Cascade;
			fkc.UpdateRule = global::System.Data.Rule.Cascade;
			fkc = new global::System.Data.ForeignKeyConstraint("FK_ExportDXFSheetFileNameParameter_ExportDXFSetting", new global::System.Data.DataColumn[] {
                            this.exportDxfSettingTable.IDColumn}, new global::System.Data.DataColumn[] {
                            this.exportDxfSheetFileNameParameterTable.ExportDXFSettingIDColumn});
			this.exportDxfSheetFileNameParameterTable.Constraints.Add(fkc);
			fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
			fkc.DeleteRule = global::System.Data.Rule.Cascade;
			fkc.UpdateRule = global::System.Data.Rule.Cascade;
			fkc = new global::System.Data.ForeignKeyConstraint("FK_ExportDWGView_ExportDWGSetting", new global::System.Data.DataColumn[] {
                            this.exportDwgSettingTable.IDColumn}, new global::System.Data.DataColumn[] {
                            this.exportDwgViewTable.ExportDWGSettingIDColumn});
			this.exportDwgViewTable.Constraints.Add(fkc);
			fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
			fkc.DeleteRule = global::System.Data.Rule.Cascade;
			fkc.UpdateRule = global::System.Data.Rule.Cascade;
			fkc = new global::System.Data.ForeignKeyConstraint("FK_ExportDGNView_ExportDGNSetting", new global::System.Data.DataColumn[] {
                            this.exportDgnSettingTable.IDColumn}, new global::System.Data.DataColumn[] {
                            this.exportDgnViewTable.ExportDGNSettingIDColumn});
			this.exportDgnViewTable.Constraints.Add(fkc);
			fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
			fkc.DeleteRule = global::System.Data.Rule.Cascade;
			fkc.UpdateRule = global::System.Data.Rule.Cascade;
			fkc = new global::System.Data.ForeignKeyConstraint("FK_ExportDWFDWFxView_ExportDWFDWFxSetting", new global::System.Data.DataColumn[] {
                            this.exportDwfDwfxSettingTable.IDColumn}, new global::System.Data.DataColumn[] {
                            this.exportDwfDwfxViewTable.ExportDWFDWFxSettingIDColumn});
			this.exportDwfDwfxViewTable.Constraints.Add(fkc);
			fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
			fkc.DeleteRule = global::System.Data.Rule.Cascade;
			fkc.UpdateRule = global::System.Data.Rule.Cascade;
			fkc = new global::System.Data.ForeignKeyConstraint("FK_ExportPDFView_ExportPDFSetting", new global::System.Data.DataColumn[] {
                            this.exportPdfSettingTable.IDColumn}, new global::System.Data.DataColumn[] {
                            this.exportPdfViewTable.ExportPDFSettingIDColumn});
			this.exportPdfViewTable.Constraints.Add(fkc);
			fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
			fkc.DeleteRule = global::System.Data.Rule.Cascade;
			fkc.UpdateRule = global::System.Data.Rule.Cascade;
			fkc = new global::System.Data.ForeignKeyConstraint("FK_ExportPrinterView_ExportPrinterSetting", new global::System.Data.DataColumn[] {
                            this.exportPrinterSettingTable.IDColumn}, new global::System.Data.DataColumn[] {
                            this.exportPrinterViewTable.ExportPrinterSettingIDColumn});
			this.exportPrinterViewTable.Constraints.Add(fkc);
			fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
			fkc.DeleteRule = global::System.Data.Rule.Cascade;
			fkc.UpdateRule = global::System.Data.Rule.Cascade;
			fkc = new global::System.Data.ForeignKeyConstraint("FK_ExportNavisworksView_ExportNavisworksSetting", new global::System.Data.DataColumn[] {
                            this.exportNavisworksSettingTable.IDColumn}, new global::System.Data.DataColumn[] {
                            this.exportNavisworksViewTable.ExportNavisworksSettingIDColumn});
			this.exportNavisworksViewTable.Constraints.Add(fkc);
			fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
			fkc.DeleteRule = global::System.Data.Rule.Cascade;
			fkc.UpdateRule = global::System.Data.Rule.Cascade;
			fkc = new global::System.Data.ForeignKeyConstraint("FK_ExportNavisworksViewFileNameParameter_ExportNavisworksSetting", new global::System.Data.DataColumn[] {
                            this.exportNavisworksSettingTable.IDColumn}, new global::System.Data.DataColumn[] {
                            this.exportNavisworksViewFileNameParameterTable.ExportNavisworksSettingIDColumn});
			this.exportNavisworksViewFileNameParameterTable.Constraints.Add(fkc);
			fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
			fkc.DeleteRule = global::System.Data.Rule.Cascade;
			fkc.UpdateRule = global::System.Data.Rule.Cascade;
			fkc = new global::System.Data.ForeignKeyConstraint("FK_ExportDWGSetting_PlotAndExportConfig", new global::System.Data.DataColumn[] {
                            this.plotAndExportConfigTable.IDColumn}, new global::System.Data.DataColumn[] {
                            this.exportDwgSettingTable.PlotAndExportConfigIDColumn});
			this.exportDwgSettingTable.Constraints.Add(fkc);
			fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
			fkc.DeleteRule = global::System.Data.Rule.Cascade;
			fkc.UpdateRule = global::System.Data.Rule.Cascade;
			fkc = new global::System.Data.ForeignKeyConstraint("FK_ExportDXFSetting_PlotAndExportConfig", new global::System.Data.DataColumn[] {
                            this.plotAndExportConfigTable.IDColumn}, new global::System.Data.DataColumn[] {
                            this.exportDxfSettingTable.PlotAndExportConfigIDColumn});
			this.exportDxfSettingTable.Constraints.Add(fkc);
			fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
			fkc.DeleteRule = global::System.Data.Rule.Cascade;
			fkc.UpdateRule = global::System.Data.Rule.Cascade;
			fkc = new global::System.Data.ForeignKeyConstraint("FK_ExportDGNSetting_PlotAndExportConfig", new global::System.Data.DataColumn[] {
                            this.plotAndExportConfigTable.IDColumn}, new global::System.Data.DataColumn[] {
                            this.exportDgnSettingTable.PlotAndExportConfigIDColumn});
			this.exportDgnSettingTable.Constraints.Add(fkc);
			fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
			fkc.DeleteRule = global::System.Data.Rule.Cascade;
			fkc.UpdateRule = global::System.Data.Rule.Cascade;
			fkc = new global::System.Data.ForeignKeyConstraint("FK_ExportDWFDWFxSetting_PlotAndExportConfig", new global::System.Data.DataColumn[] {
                            this.plotAndExportConfigTable.IDColumn}, new global::System.Data.DataColumn[] {
                            this.exportDwfDwfxSettingTable.PlotAndExportConfigIDColumn});
			this.exportDwfDwfxSettingTable.Constraints.Add(fkc);
			fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
			fkc.DeleteRule = global::System.Data.Rule.Cascade;
			fkc.UpdateRule = global::System.Data.Rule.Cascade;
			fkc = new global::System.Data.ForeignKeyConstraint("FK_ExportPDFSetting_PlotAndExportConfig", new global::System.Data.DataColumn[] {
                            this.plotAndExportConfigTable.IDColumn}, new global::System.Data.DataColumn[] {
                            this.exportPdfSettingTable.PlotAndExportConfigIDColumn});
			this.exportPdfSettingTable.Constraints.Add(fkc);
			fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
			fkc.DeleteRule = global::System.Data.Rule.Cascade;
			fkc.UpdateRule = global::System.Data.Rule.Cascade;
			fkc = new global::System.Data.ForeignKeyConstraint("FK_ExportPrinterSetting_PlotAndExportConfig", new global::System.Data.DataColumn[] {
                            this.plotAndExportConfigTable.IDColumn}, new global::System.Data.DataColumn[] {
                            this.exportPrinterSettingTable.PlotAndExportConfigIDColumn});
			this.exportPrinterSettingTable.Constraints.Add(fkc);
			fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
			fkc.DeleteRule = global::System.Data.Rule.Cascade;
			fkc.UpdateRule = global::System.Data.Rule.Cascade;
			fkc = new global::System.Data.ForeignKeyConstraint("FK_ExportIFCSetting_PlotAndExportConfig", new global::System.Data.DataColumn[] {
                            this.plotAndExportConfigTable.IDColumn}, new global::System.Data.DataColumn[] {
                            this.exportIfcSettingTable.PlotAndExportConfigIDColumn});
			this.exportIfcSettingTable.Constraints.Add(fkc);
			fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
			fkc.DeleteRule = global::System.Data.Rule.Cascade;
			fkc.UpdateRule = global::System.Data.Rule.Cascade;
			fkc = new global::System.Data.ForeignKeyConstraint("FK_ExportModelCompareSetting_PlotAndExportConfig", new global::System.Data.DataColumn[] {
                            this.plotAndExportConfigTable.IDColumn}, new global::System.Data.DataColumn[] {
                            this.exportModelCompareSettingTable.PlotAndExportConfigIDColumn});
			this.exportModelCompareSettingTable.Constraints.Add(fkc);
			fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
			fkc.DeleteRule = global::System.Data.Rule.Cascade;
			fkc.UpdateRule = global::System.Data.Rule.Cascade;
			fkc = new global::System.Data.ForeignKeyConstraint("FK_ExportDXFView_ExportDXFSetting", new global::System.Data.DataColumn[] {
                            this.exportDxfSettingTable.IDColumn}, new global::System.Data.DataColumn[] {
                            this.exportDxfViewTable.ExportDXFSettingIDColumn});
			this.exportDxfViewTable.Constraints.Add(fkc);
			fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
			fkc.DeleteRule = global::System.Data.Rule.Cascade;
			fkc.UpdateRule = global::System.Data.Rule.Cascade;
			fkc = new global::System.Data.ForeignKeyConstraint("FK_ExportNavisworksSetting_PlotAndExportConfig", new global::System.Data.DataColumn[] {
                            this.plotAndExportConfigTable.IDColumn}, new global::System.Data.DataColumn[] {
                            this.exportNavisworksSettingTable.PlotAndExportConfigIDColumn});
			this.exportNavisworksSettingTable.Constraints.Add(fkc);
			fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
			fkc.DeleteRule = global::System.Data.Rule.Cascade;
			fkc.UpdateRule = global::System.Data.Rule.Cascade;
			fkc = new global::System.Data.ForeignKeyConstraint("FK_ExportIFCView_ExportIFCSetting", new global::System.Data.DataColumn[] {
                            this.exportIfcSettingTable.IDColumn}, new global::System.Data.DataColumn[] {
                            this.exportIfcViewTable.ExportIFCSettingIDColumn});
			this.exportIfcViewTable.Constraints.Add(fkc);
			fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
			fkc.DeleteRule = global::System.Data.Rule.Cascade;
			fkc.UpdateRule = global::System.Data.Rule.Cascade;
			fkc = new global::System.Data.ForeignKeyConstraint("FK_ExportIFCViewFileNameParameter_ExportIFCSetting", new global::System.Data.DataColumn[] {
                            this.exportIfcSettingTable.IDColumn}, new global::System.Data.DataColumn[] {
                            this.exportIfcViewFileNameParameterTable.ExportIFCSettingIDColumn});
			this.exportIfcViewFileNameParameterTable.Constraints.Add(fkc);
			fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
			fkc.DeleteRule = global::System.Data.Rule.Cascade;
			fkc.UpdateRule = global::System.Data.Rule.Cascade;
			fkc = new global::System.Data.ForeignKeyConstraint("FK_ExportFBXSetting_PlotAndExportConfig", new global::System.Data.DataColumn[] {
                            this.plotAndExportConfigTable.IDColumn}, new global::System.Data.DataColumn[] {
                            this.exportFbxSettingTable.PlotAndExportConfigIDColumn});
			this.exportFbxSettingTable.Constraints.Add(fkc);
			fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
			fkc.DeleteRule = global::System.Data.Rule.Cascade;
			fkc.UpdateRule = global::System.Data.Rule.Cascade;
			this.configSettingRelation01 = new global::System.Data.DataRelation("FK_ExportDGNSheetFileNameParameter_ExportDGNSetting", new global::System.Data.DataColumn[] {
                            this.exportDgnSettingTable.IDColumn}, new global::System.Data.DataColumn[] {
                            this.exportDgnSheetFileNameParameterTable.ExportDGNSettingIDColumn}, false);
			this.Relations.Add(this.configSettingRelation01);
			this.configSettingRelation02 = new global::System.Data.DataRelation("FK_ExportDGNViewFileNameParameter_ExportDGNSetting", new global::System.Data.DataColumn[] {
                            this.exportDgnSettingTable.IDColumn}, new global::System.Data.DataColumn[] {
                            this.exportDgnViewFileNameParameterTable.ExportDGNSettingIDColumn}, false);
			this.Relations.Add(this.configSettingRelation02);
			this.configSettingRelation03 = new global::System.Data.DataRelation("FK_ExportDWFDWFxCombinedFileNameParameter_ExportDWFDWFxSetting", new global::System.Data.DataColumn[] {
                            this.exportDwfDwfxSettingTable.IDColumn}, new global::System.Data.DataColumn[] {
                            this.exportDwfDwfxCombinedFileNameParameterTable.ExportDWFDWFxSettingIDColumn}, false);
			this.Relations.Add(this.configSettingRelation03);
			this.configSettingRelation04 = new global::System.Data.DataRelation("FK_ExportDWFDWFxSheetFileNameParameter_ExportDWFDWFxSetting", new global::System.Data.DataColumn[] {
                            this.exportDwfDwfxSettingTable.IDColumn}, new global::System.Data.DataColumn[] {
                            this.exportDwfDwfxSheetFileNameParameterTable.ExportDWFDWFxSettingIDColumn}, false);
			this.Relations.Add(this.configSettingRelation04);
			this.configSettingRelation05 = new global::System.Data.DataRelation("FK_ExportDWFDWFxViewFileNameParameter_ExportDWFDWFxSetting", new global::System.Data.DataColumn[] {
                            this.exportDwfDwfxSettingTable.IDColumn}, new global::System.Data.DataColumn[] {
                            this.exportDwfDwfxViewFileNameParameterTable.ExportDWFDWFxSettingIDColumn}, false);
			this.Relations.Add(this.configSettingRelation05);
			this.configSettingRelation06 = new global::System.Data.DataRelation("FK_ExportIFCCombinedFileNameParameter_ExportIFCSetting", new global::System.Data.DataColumn[] {
                            this.exportIfcSettingTable.IDColumn}, new global::System.Data.DataColumn[] {
                            this.exportIfcCombinedFileNameParameterTable.ExportIFCSettingIDColumn}, false);
			this.Relations.Add(this.configSettingRelation06);
			this.configSettingRelation07 = new global::System.Data.DataRelation("FK_ExportModelCompareCombinedFileNameParameter_ExportModelCompareSetting" +
                        "", new global::System.Data.DataColumn[] {
                            this.exportModelCompareSettingTable.IDColumn}, new global::System.Data.DataColumn[] {
                            this.exportModelCompareCombinedFileNameParameterTable.ExportModelCompareSettingIDColumn}, false);
			this.Relations.Add(this.configSettingRelation07);
			this.configSettingRelation08 = new global::System.Data.DataRelation("FK_ExportNavisworksCombinedFileNameParameter_ExportNavisworksSetting", new global::System.Data.DataColumn[] {
                            this.exportNavisworksSettingTable.IDColumn}, new global::System.Data.DataColumn[] {
                            this.exportNavisworksCombinedFileNameParameterTable.ExportNavisworksSettingIDColumn}, false);
			this.Relations.Add(this.configSettingRelation08);
			this.configSettingRelation09 = new global::System.Data.DataRelation("FK_ExportPDFCombinedFileNameParameter_ExportPDFSetting", new global::System.Data.DataColumn[] {
                            this.exportPdfSettingTable.IDColumn}, new global::System.Data.DataColumn[] {
                            this.exportPdfCombinedFileNameParameterTable.ExportPDFSettingIDColumn}, false);
			this.Relations.Add(this.configSettingRelation09);
			this.configSettingRelation10 = new global::System.Data.DataRelation("FK_ExportPDFSheetFileNameParameter_ExportPDFSetting", new global::System.Data.DataColumn[] {
                            this.exportPdfSettingTable.IDColumn}, new global::System.Data.DataColumn[] {
                            this.exportPdfSheetFileNameParameterTable.ExportPDFSettingIDColumn}, false);
			this.Relations.Add(this.configSettingRelation10);
			this.configSettingRelation11 = new global::System.Data.DataRelation("FK_ExportPDFViewFileNameParameter_ExportPDFSetting", new global::System.Data.DataColumn[] {
                            this.exportPdfSettingTable.IDColumn}, new global::System.Data.DataColumn[] {
                            this.exportPdfViewFileNameParameterTable.ExportPDFSettingIDColumn}, false);
			this.Relations.Add(this.configSettingRelation11);
			this.configSettingRelation12 = new global::System.Data.DataRelation("FK_ExportPrinterCombinedFileNameParameter_ExportPrinterSetting", new global::System.Data.DataColumn[] {
                            this.exportPrinterSettingTable.IDColumn}, new global::System.Data.DataColumn[] {
                            this.exportPrinterCombinedFileNameParameterTable.ExportPrinterSettingIDColumn}, false);
			this.Relations.Add(this.configSettingRelation12);
			this.configSettingRelation13 = new global::System.Data.DataRelation("FK_ExportPrinterSheetFileNameParameter_ExportPrinterSetting", new global::System.Data.DataColumn[] {
                            this.exportPrinterSettingTable.IDColumn}, new global::System.Data.DataColumn[] {
                            this.exportPrinterSheetFileNameParameterTable.ExportPrinterSettingIDColumn}, false);
			this.Relations.Add(this.configSettingRelation13);
			this.configSettingRelation14 = new global::System.Data.DataRelation("FK_ExportPrinterViewFileNameParameter_ExportPrinterSetting", new global::System.Data.DataColumn[] {
                            this.exportPrinterSettingTable.IDColumn}, new global::System.Data.DataColumn[] {
                            this.exportPrinterViewFileNameParameterTable.ExportPrinterSettingIDColumn}, false);
			this.Relations.Add(this.configSettingRelation14);
			this.configSettingRelation15 = new global::System.Data.DataRelation("FK_ExportDWGViewFileNameParameter_ExportDWGSetting", new global::System.Data.DataColumn[] {
                            this.exportDwgSettingTable.IDColumn}, new global::System.Data.DataColumn[] {
                            this.exportDwgViewFileNameParameterTable.ExportDWGSettingIDColumn}, false);
			this.Relations.Add(this.configSettingRelation15);
			this.configSettingRelation16 = new global::System.Data.DataRelation("FK_ExportDWGSheetFileNameParameter_ExportDWGSetting", new global::System.Data.DataColumn[] {
                            this.exportDwgSettingTable.IDColumn}, new global::System.Data.DataColumn[] {
                            this.exportDwgSheetFileNameParameterTable.ExportDWGSettingIDColumn}, false);
			this.Relations.Add(this.configSettingRelation16);
			this.configSettingRelation17 = new global::System.Data.DataRelation("FK_ExportDXFViewFileNameParameter_ExportDXFSetting", new global::System.Data.DataColumn[] {
                            this.exportDxfSettingTable.IDColumn}, new global::System.Data.DataColumn[] {
                            this.exportDxfViewFileNameParameterTable.ExportDXFSettingIDColumn}, false);
			this.Relations.Add(this.configSettingRelation17);
			this.configSettingRelation18 = new global::System.Data.DataRelation("FK_ExportDXFSheetFileNameParameter_ExportDXFSetting", new global::System.Data.DataColumn[] {
                            this.exportDxfSettingTable.IDColumn}, new global::System.Data.DataColumn[] {
                            this.exportDxfSheetFileNameParameterTable.ExportDXFSettingIDColumn}, false);
			this.Relations.Add(this.configSettingRelation18);
			this.configSettingRelation19 = new global::System.Data.DataRelation("FK_ExportDWGView_ExportDWGSetting", new global::System.Data.DataColumn[] {
                            this.exportDwgSettingTable.IDColumn}, new global::System.Data.DataColumn[] {
                            this.exportDwgViewTable.ExportDWGSettingIDColumn}, false);
			this.Relations.Add(this.configSettingRelation19);
			this.configSettingRelation20 = new global::System.Data.DataRelation("FK_ExportDGNView_ExportDGNSetting", new global::System.Data.DataColumn[] {
                            this.exportDgnSettingTable.IDColumn}, new global::System.Data.DataColumn[] {
                            this.exportDgnViewTable.ExportDGNSettingIDColumn}, false);
			this.Relations.Add(this.configSettingRelation20);
			this.configSettingRelation21 = new global::System.Data.DataRelation("FK_ExportDWFDWFxView_ExportDWFDWFxSetting", new global::System.Data.DataColumn[] {
                            this.exportDwfDwfxSettingTable.IDColumn}, new global::System.Data.DataColumn[] {
                            this.exportDwfDwfxViewTable.ExportDWFDWFxSettingIDColumn}, false);
			this.Relations.Add(this.configSettingRelation21);
			this.configSettingRelation22 = new global::System.Data.DataRelation("FK_ExportPDFView_ExportPDFSetting", new global::System.Data.DataColumn[] {
                            this.exportPdfSettingTable.IDColumn}, new global::System.Data.DataColumn[] {
                            this.exportPdfViewTable.ExportPDFSettingIDColumn}, false);
			this.Relations.Add(this.configSettingRelation22);
			this.configSettingRelation23 = new global::System.Data.DataRelation("FK_ExportPrinterView_ExportPrinterSetting", new global::System.Data.DataColumn[] {
                            this.exportPrinterSettingTable.IDColumn}, new global::System.Data.DataColumn[] {
                            this.exportPrinterViewTable.ExportPrinterSettingIDColumn}, false);
			this.Relations.Add(this.configSettingRelation23);
			this.configSettingRelation24 = new global::System.Data.DataRelation("FK_ExportNavisworksView_ExportNavisworksSetting", new global::System.Data.DataColumn[] {
                            this.exportNavisworksSettingTable.IDColumn}, new global::System.Data.DataColumn[] {
                            this.exportNavisworksViewTable.ExportNavisworksSettingIDColumn}, false);
			this.Relations.Add(this.configSettingRelation24);
			this.configSettingRelation25 = new global::System.Data.DataRelation("FK_ExportNavisworksViewFileNameParameter_ExportNavisworksSetting", new global::System.Data.DataColumn[] {
                            this.exportNavisworksSettingTable.IDColumn}, new global::System.Data.DataColumn[] {
                            this.exportNavisworksViewFileNameParameterTable.ExportNavisworksSettingIDColumn}, false);
			this.Relations.Add(this.configSettingRelation25);
			this.configSettingRelation26 = new global::System.Data.DataRelation("FK_ExportDWGSetting_PlotAndExportConfig", new global::System.Data.DataColumn[] {
                            this.plotAndExportConfigTable.IDColumn}, new global::System.Data.DataColumn[] {
                            this.exportDwgSettingTable.PlotAndExportConfigIDColumn}, false);
			this.Relations.Add(this.configSettingRelation26);
			this.configSettingRelation27 = new global::System.Data.DataRelation("FK_ExportDXFSetting_PlotAndExportConfig", new global::System.Data.DataColumn[] {
                            this.plotAndExportConfigTable.IDColumn}, new global::System.Data.DataColumn[] {
                            this.exportDxfSettingTable.PlotAndExportConfigIDColumn}, false);
			this.Relations.Add(this.configSettingRelation27);
			this.configSettingRelation28 = new global::System.Data.DataRelation("FK_ExportDGNSetting_PlotAndExportConfig", new global::System.Data.DataColumn[] {
                            this.plotAndExportConfigTable.IDColumn}, new global::System.Data.DataColumn[] {
                            this.exportDgnSettingTable.PlotAndExportConfigIDColumn}, false);
			this.Relations.Add(this.configSettingRelation28);
			this.configSettingRelation29 = new global::System.Data.DataRelation("FK_ExportDWFDWFxSetting_PlotAndExportConfig", new global::System.Data.DataColumn[] {
                            this.plotAndExportConfigTable.IDColumn}, new global::System.Data.DataColumn[] {
                            this.exportDwfDwfxSettingTable.PlotAndExportConfigIDColumn}, false);
			this.Relations.Add(this.configSettingRelation29);
			this.configSettingRelation30 = new global::System.Data.DataRelation("FK_ExportPDFSetting_PlotAndExportConfig", new global::System.Data.DataColumn[] {
                            this.plotAndExportConfigTable.IDColumn}, new global::System.Data.DataColumn[] {
                            this.exportPdfSettingTable.PlotAndExportConfigIDColumn}, false);
			this.Relations.Add(this.configSettingRelation30);
			this.configSettingRelation31 = new global::System.Data.DataRelation("FK_ExportPrinterSetting_PlotAndExportConfig", new global::System.Data.DataColumn[] {
                            this.plotAndExportConfigTable.IDColumn}, new global::System.Data.DataColumn[] {
                            this.exportPrinterSettingTable.PlotAndExportConfigIDColumn}, false);
			this.Relations.Add(this.configSettingRelation31);
			this.configSettingRelation32 = new global::System.Data.DataRelation("FK_ExportIFCSetting_PlotAndExportConfig", new global::System.Data.DataColumn[] {
                            this.plotAndExportConfigTable.IDColumn}, new global::System.Data.DataColumn[] {
                            this.exportIfcSettingTable.PlotAndExportConfigIDColumn}, false);
			this.Relations.Add(this.configSettingRelation32);
			this.configSettingRelation33 = new global::System.Data.DataRelation("FK_ExportModelCompareSetting_PlotAndExportConfig", new global::System.Data.DataColumn[] {
                            this.plotAndExportConfigTable.IDColumn}, new global::System.Data.DataColumn[] {
                            this.exportModelCompareSettingTable.PlotAndExportConfigIDColumn}, false);
			this.Relations.Add(this.configSettingRelation33);
			this.configSettingRelation34 = new global::System.Data.DataRelation("FK_ExportDXFView_ExportDXFSetting", new global::System.Data.DataColumn[] {
                            this.exportDxfSettingTable.IDColumn}, new global::System.Data.DataColumn[] {
                            this.exportDxfViewTable.ExportDXFSettingIDColumn}, false);
			this.Relations.Add(this.configSettingRelation34);
			this.configSettingRelation35 = new global::System.Data.DataRelation("FK_ExportNavisworksSetting_PlotAndExportConfig", new global::System.Data.DataColumn[] {
                            this.plotAndExportConfigTable.IDColumn}, new global::System.Data.DataColumn[] {
                            this.exportNavisworksSettingTable.PlotAndExportConfigIDColumn}, false);
			this.Relations.Add(this.configSettingRelation35);
			this.configSettingRelation36 = new global::System.Data.DataRelation("FK_ExportIFCView_ExportIFCSetting", new global::System.Data.DataColumn[] {
                            this.exportIfcSettingTable.IDColumn}, new global::System.Data.DataColumn[] {
                            this.exportIfcViewTable.ExportIFCSettingIDColumn}, false);
			this.Relations.Add(this.configSettingRelation36);
			this.configSettingRelation37 = new global::System.Data.DataRelation("FK_ExportIFCViewFileNameParameter_ExportIFCSetting", new global::System.Data.DataColumn[] {
                            this.exportIfcSettingTable.IDColumn}, new global::System.Data.DataColumn[] {
                            this.exportIfcViewFileNameParameterTable.ExportIFCSettingIDColumn}, false);
			this.Relations.Add(this.configSettingRelation37);
			this.configSettingRelation38 = new global::System.Data.DataRelation("FK_ExportFBXSetting_PlotAndExportConfig", new global::System.Data.DataColumn[] {
                            this.plotAndExportConfigTable.IDColumn}, new global::System.Data.DataColumn[] {
                            this.exportFbxSettingTable.PlotAndExportConfigIDColumn}, false);
			this.Relations.Add(this.configSettingRelation38);
			this.configSettingRelation39 = new global::System.Data.DataRelation("FK_ExportFBXView_ExportFBXSetting", new global::System.Data.DataColumn[] {
                            this.exportFbxSettingTable.IDColumn}, new global::System.Data.DataColumn[] {
                            this.exportFbxViewTable.ExportFBXSettingIDColumn}, false);
			this.Relations.Add(this.configSettingRelation39);
			this.configSettingRelation40 = new global::System.Data.DataRelation("FK_ExportFBXViewFileNameParameter_ExportFBXSetting", new global::System.Data.DataColumn[] {
                            this.exportFbxSettingTable.IDColumn}, new global::System.Data.DataColumn[] {
                            this.exportFbxViewFileNameParameterTable.ExportFBXSettingIDColumn}, false);
			this.Relations.Add(this.configSettingRelation40);
			this.configSettingRelation41 = new global::System.Data.DataRelation("FK_ExportFBXCombinedFileNameParameter_ExportFBXSetting", new global::System.Data.DataColumn[] {
                            this.exportFbxSettingTable.IDColumn}, new global::System.Data.DataColumn[] {
                            this.exportFbxCombinedFileNameParameterTable.ExportFBXSettingIDColumn}, false);
			this.Relations.Add(this.configSettingRelation41);
		}
    }
}
