#pragma warning disable 1591

namespace TELBEZO.RET.PlotterAndExporterData {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class PlotterAndExporterDS : global::System.Data.DataSet {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void ReadXmlSerializable(global::System.Xml.XmlReader reader) {
            if ((global::System.Data.SchemaSerializationMode.IncludeSchema == this.DetermineSchemaSerializationMode(reader))) {
                this.Reset();
                global::System.Data.DataSet dsNew = new global::System.Data.DataSet();
                dsNew.ReadXml(reader);
                if ((dsNew.Tables["PlotAndExportConfigData"] != null)) {
                    base.Tables.Add(new PlotAndExportConfigDataTable(dsNew.Tables["PlotAndExportConfigData"]));
                }
                if ((dsNew.Tables["ExportDGNSheetFileNameParameterData"] != null)) {
                    base.Tables.Add(new ExportDGNSheetFileNameParameterDataTable(dsNew.Tables["ExportDGNSheetFileNameParameterData"]));
                }
                if ((dsNew.Tables["ExportDGNViewFileNameParameterData"] != null)) {
                    base.Tables.Add(new ExportDGNViewFileNameParameterDataTable(dsNew.Tables["ExportDGNViewFileNameParameterData"]));
                }
                if ((dsNew.Tables["ExportDWFDWFxCombinedFileNameParameterData"] != null)) {
                    base.Tables.Add(new ExportDWFDWFxCombinedFileNameParameterDataTable(dsNew.Tables["ExportDWFDWFxCombinedFileNameParameterData"]));
                }
                if ((dsNew.Tables["ExportDWFDWFxSheetFileNameParameterData"] != null)) {
                    base.Tables.Add(new ExportDWFDWFxSheetFileNameParameterDataTable(dsNew.Tables["ExportDWFDWFxSheetFileNameParameterData"]));
                }
                if ((dsNew.Tables["ExportDWFDWFxViewFileNameParameterData"] != null)) {
                    base.Tables.Add(new ExportDWFDWFxViewFileNameParameterDataTable(dsNew.Tables["ExportDWFDWFxViewFileNameParameterData"]));
                }
                if ((dsNew.Tables["ExportIFCCombinedFileNameParameterData"] != null)) {
                    base.Tables.Add(new ExportIFCCombinedFileNameParameterDataTable(dsNew.Tables["ExportIFCCombinedFileNameParameterData"]));
                }
                if ((dsNew.Tables["ExportModelCompareCombinedFileNameParameterData"] != null)) {
                    base.Tables.Add(new ExportModelCompareCombinedFileNameParameterDataTable(dsNew.Tables["ExportModelCompareCombinedFileNameParameterData"]));
                }
                if ((dsNew.Tables["ExportNavisworksCombinedFileNameParameterData"] != null)) {
                    base.Tables.Add(new ExportNavisworksCombinedFileNameParameterDataTable(dsNew.Tables["ExportNavisworksCombinedFileNameParameterData"]));
                }
                if ((dsNew.Tables["ExportPDFCombinedFileNameParameterData"] != null)) {
                    base.Tables.Add(new ExportPDFCombinedFileNameParameterDataTable(dsNew.Tables["ExportPDFCombinedFileNameParameterData"]));
                }
                if ((dsNew.Tables["ExportPDFSheetFileNameParameterData"] != null)) {
                    base.Tables.Add(new ExportPDFSheetFileNameParameterDataTable(dsNew.Tables["ExportPDFSheetFileNameParameterData"]));
                }
                if ((dsNew.Tables["ExportPDFViewFileNameParameterData"] != null)) {
                    base.Tables.Add(new ExportPDFViewFileNameParameterDataTable(dsNew.Tables["ExportPDFViewFileNameParameterData"]));
                }
                if ((dsNew.Tables["ExportPrinterCombinedFileNameParameterData"] != null)) {
                    base.Tables.Add(new ExportPrinterCombinedFileNameParameterDataTable(dsNew.Tables["ExportPrinterCombinedFileNameParameterData"]));
                }
                if ((dsNew.Tables["ExportPrinterSheetFileNameParameterData"] != null)) {
                    base.Tables.Add(new ExportPrinterSheetFileNameParameterDataTable(dsNew.Tables["ExportPrinterSheetFileNameParameterData"]));
                }
                if ((dsNew.Tables["ExportPrinterViewFileNameParameterData"] != null)) {
                    base.Tables.Add(new ExportPrinterViewFileNameParameterDataTable(dsNew.Tables["ExportPrinterViewFileNameParameterData"]));
                }
                if ((dsNew.Tables["ExportDWGViewFileNameParameterData"] != null)) {
                    base.Tables.Add(new ExportDWGViewFileNameParameterDataTable(dsNew.Tables["ExportDWGViewFileNameParameterData"]));
                }
                if ((dsNew.Tables["ExportDWGSheetFileNameParameterData"] != null)) {
                    base.Tables.Add(new ExportDWGSheetFileNameParameterDataTable(dsNew.Tables["ExportDWGSheetFileNameParameterData"]));
                }
                if ((dsNew.Tables["ExportDXFViewFileNameParameterData"] != null)) {
                    base.Tables.Add(new ExportDXFViewFileNameParameterDataTable(dsNew.Tables["ExportDXFViewFileNameParameterData"]));
                }
                if ((dsNew.Tables["ExportDXFSheetFileNameParameterData"] != null)) {
                    base.Tables.Add(new ExportDXFSheetFileNameParameterDataTable(dsNew.Tables["ExportDXFSheetFileNameParameterData"]));
                }
                if ((dsNew.Tables["ExportDWGViewData"] != null)) {
                    base.Tables.Add(new ExportDWGViewDataTable(dsNew.Tables["ExportDWGViewData"]));
                }
                if ((dsNew.Tables["ExportDGNViewData"] != null)) {
                    base.Tables.Add(new ExportDGNViewDataTable(dsNew.Tables["ExportDGNViewData"]));
                }
                if ((dsNew.Tables["ExportDWFDWFxViewData"] != null)) {
                    base.Tables.Add(new ExportDWFDWFxViewDataTable(dsNew.Tables["ExportDWFDWFxViewData"]));
                }
                if ((dsNew.Tables["ExportPDFViewData"] != null)) {
                    base.Tables.Add(new ExportPDFViewDataTable(dsNew.Tables["ExportPDFViewData"]));
                }
                if ((dsNew.Tables["ExportPrinterViewData"] != null)) {
                    base.Tables.Add(new ExportPrinterViewDataTable(dsNew.Tables["ExportPrinterViewData"]));
                }
                if ((dsNew.Tables["ExportNavisworksViewData"] != null)) {
                    base.Tables.Add(new ExportNavisworksViewDataTable(dsNew.Tables["ExportNavisworksViewData"]));
                }
                if ((dsNew.Tables["ExportNavisworksViewFileNameParameterData"] != null)) {
                    base.Tables.Add(new ExportNavisworksViewFileNameParameterDataTable(dsNew.Tables["ExportNavisworksViewFileNameParameterData"]));
                }
                if ((dsNew.Tables["ExportDWGSettingData"] != null)) {
                    base.Tables.Add(new ExportDWGSettingDataTable(dsNew.Tables["ExportDWGSettingData"]));
                }
                if ((dsNew.Tables["ExportDXFSettingData"] != null)) {
                    base.Tables.Add(new ExportDXFSettingDataTable(dsNew.Tables["ExportDXFSettingData"]));
                }
                if ((dsNew.Tables["ExportDGNSettingData"] != null)) {
                    base.Tables.Add(new ExportDGNSettingDataTable(dsNew.Tables["ExportDGNSettingData"]));
                }
                if ((dsNew.Tables["ExportDWFDWFxSettingData"] != null)) {
                    base.Tables.Add(new ExportDWFDWFxSettingDataTable(dsNew.Tables["ExportDWFDWFxSettingData"]));
                }
                if ((dsNew.Tables["ExportPDFSettingData"] != null)) {
                    base.Tables.Add(new ExportPDFSettingDataTable(dsNew.Tables["ExportPDFSettingData"]));
                }
                if ((dsNew.Tables["ExportPrinterSettingData"] != null)) {
                    base.Tables.Add(new ExportPrinterSettingDataTable(dsNew.Tables["ExportPrinterSettingData"]));
                }
                if ((dsNew.Tables["ExportIFCSettingData"] != null)) {
                    base.Tables.Add(new ExportIFCSettingDataTable(dsNew.Tables["ExportIFCSettingData"]));
                }
                if ((dsNew.Tables["ExportModelCompareSettingData"] != null)) {
                    base.Tables.Add(new ExportModelCompareSettingDataTable(dsNew.Tables["ExportModelCompareSettingData"]));
                }
                if ((dsNew.Tables["SchemaData"] != null)) {
                    base.Tables.Add(new SchemaDataDataTable(dsNew.Tables["SchemaData"]));
                }
                if ((dsNew.Tables["ExportDXFViewData"] != null)) {
                    base.Tables.Add(new ExportDXFViewDataTable(dsNew.Tables["ExportDXFViewData"]));
                }
                if ((dsNew.Tables["ExportNavisworksSettingData"] != null)) {
                    base.Tables.Add(new ExportNavisworksSettingDataTable(dsNew.Tables["ExportNavisworksSettingData"]));
                }
                if ((dsNew.Tables["ExportIFCViewData"] != null)) {
                    base.Tables.Add(new ExportIFCViewDataTable(dsNew.Tables["ExportIFCViewData"]));
                }
                if ((dsNew.Tables["ExportIFCViewFileNameParameterData"] != null)) {
                    base.Tables.Add(new ExportIFCViewFileNameParameterDataTable(dsNew.Tables["ExportIFCViewFileNameParameterData"]));
                }
                if ((dsNew.Tables["ExportFBXSettingData"] != null)) {
                    base.Tables.Add(new ExportFBXSettingDataTable(dsNew.Tables["ExportFBXSettingData"]));
                }
                if ((dsNew.Tables["ExportFBXViewData"] != null)) {
                    base.Tables.Add(new ExportFBXViewDataTable(dsNew.Tables["ExportFBXViewData"]));
                }
                if ((dsNew.Tables["ExportFBXViewFileNameParameterData"] != null)) {
                    base.Tables.Add(new ExportFBXViewFileNameParameterDataTable(dsNew.Tables["ExportFBXViewFileNameParameterData"]));
                }
                if ((dsNew.Tables["ExportFBXCombinedFileNameParameterData"] != null)) {
                    base.Tables.Add(new ExportFBXCombinedFileNameParameterDataTable(dsNew.Tables["ExportFBXCombinedFileNameParameterData"]));
                }
                this.DataSetName = dsNew.DataSetName;
                this.Prefix = dsNew.Prefix;
                this.Namespace = dsNew.Namespace;
                this.Locale = dsNew.Locale;
                this.CaseSensitive = dsNew.CaseSensitive;
                this.EnforceConstraints = dsNew.EnforceConstraints;
                this.Merge(dsNew, false, global::System.Data.MissingSchemaAction.Add);
                this.InitializeSchema();
            }
            else {
                this.ReadXml(reader);
                this.InitializeSchema();
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override global::System.Xml.Schema.XmlSchema GetSchemaSerializable() {
            global::System.IO.MemoryStream stream = new global::System.IO.MemoryStream();
            this.WriteXmlSchema(new global::System.Xml.XmlTextWriter(stream, null));
            stream.Position = 0;
            return global::System.Xml.Schema.XmlSchema.Read(new global::System.Xml.XmlTextReader(stream), null);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void InitializeSchema() {
            this.InitVars(true);
        }
    }
}
