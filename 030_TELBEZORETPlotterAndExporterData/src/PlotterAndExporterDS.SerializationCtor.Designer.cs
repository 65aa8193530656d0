namespace TELBEZO.RET.PlotterAndExporterData {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class PlotterAndExporterDS : global::System.Data.DataSet {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        protected PlotterAndExporterDS(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                base(info, context, false) {
            this.schemaSerializationModeValue = global::System.Data.SchemaSerializationMode.IncludeSchema;
            if ((this.IsBinarySerialized(info, context) == true)) {
                this.InitVars(false);
                global::System.ComponentModel.CollectionChangeEventHandler handler1 = new global::System.ComponentModel.CollectionChangeEventHandler(this.HandleTablesCollectionChanged);
                this.Tables.CollectionChanged += handler1;
                this.Relations.CollectionChanged += handler1;
                return;
            }
            string strSchema = ((string)(info.GetValue(Resources.Strings.GetString(162), typeof(string))));
            if ((this.DetermineSchemaSerializationMode(info, context) == global::System.Data.SchemaSerializationMode.IncludeSchema)) {
                global::System.Data.DataSet ds = new global::System.Data.DataSet();
                ds.ReadXmlSchema(new global::System.Xml.XmlTextReader(new global::System.IO.StringReader(strSchema)));
                if ((ds.Tables[Resources.Strings.GetString(184)] != null)) {
                    this.Tables.Add(new PlotAndExportConfigDataTable(ds.Tables[Resources.Strings.GetString(184)]));
                }
                if ((ds.Tables[Resources.Strings.GetString(226)] != null)) {
                    this.Tables.Add(new ExportDGNSheetFileNameParameterDataTable(ds.Tables[Resources.Strings.GetString(226)]));
                }
                if ((ds.Tables[Resources.Strings.GetString(292)] != null)) {
                    this.Tables.Add(new ExportDGNViewFileNameParameterDataTable(ds.Tables[Resources.Strings.GetString(292)]));
                }
                if ((ds.Tables[Resources.Strings.GetString(356)] != null)) {
                    this.Tables.Add(new ExportDWFDWFxCombinedFileNameParameterDataTable(ds.Tables[Resources.Strings.GetString(356)]));
                }
                if ((ds.Tables[Resources.Strings.GetString(436)] != null)) {
                    this.Tables.Add(new ExportDWFDWFxSheetFileNameParameterDataTable(ds.Tables[Resources.Strings.GetString(436)]));
                }
                if ((ds.Tables[Resources.Strings.GetString(510)] != null)) {
                    this.Tables.Add(new ExportDWFDWFxViewFileNameParameterDataTable(ds.Tables[Resources.Strings.GetString(510)]));
                }
                if ((ds.Tables[Resources.Strings.GetString(582)] != null)) {
                    this.Tables.Add(new ExportIFCCombinedFileNameParameterDataTable(ds.Tables[Resources.Strings.GetString(582)]));
                }
                if ((ds.Tables[Resources.Strings.GetString(654)] != null)) {
                    this.Tables.Add(new ExportModelCompareCombinedFileNameParameterDataTable(ds.Tables[Resources.Strings.GetString(654)]));
                }
                if ((ds.Tables[Resources.Strings.GetString(744)] != null)) {
                    this.Tables.Add(new ExportNavisworksCombinedFileNameParameterDataTable(ds.Tables[Resources.Strings.GetString(744)]));
                }
                if ((ds.Tables[Resources.Strings.GetString(830)] != null)) {
                    this.Tables.Add(new ExportPDFCombinedFileNameParameterDataTable(ds.Tables[Resources.Strings.GetString(830)]));
                }
                if ((ds.Tables[Resources.Strings.GetString(902)] != null)) {
                    this.Tables.Add(new ExportPDFSheetFileNameParameterDataTable(ds.Tables[Resources.Strings.GetString(902)]));
                }
                if ((ds.Tables[Resources.Strings.GetString(968)] != null)) {
                    this.Tables.Add(new ExportPDFViewFileNameParameterDataTable(ds.Tables[Resources.Strings.GetString(968)]));
                }
                if ((ds.Tables[Resources.Strings.GetString(1032)] != null)) {
                    this.Tables.Add(new ExportPrinterCombinedFileNameParameterDataTable(ds.Tables[Resources.Strings.GetString(1032)]));
                }
                if ((ds.Tables[Resources.Strings.GetString(1112)] != null)) {
                    this.Tables.Add(new ExportPrinterSheetFileNameParameterDataTable(ds.Tables[Resources.Strings.GetString(1112)]));
                }
                if ((ds.Tables[Resources.Strings.GetString(1186)] != null)) {
                    this.Tables.Add(new ExportPrinterViewFileNameParameterDataTable(ds.Tables[Resources.Strings.GetString(1186)]));
                }
                if ((ds.Tables[Resources.Strings.GetString(1258)] != null)) {
                    this.Tables.Add(new ExportDWGViewFileNameParameterDataTable(ds.Tables[Resources.Strings.GetString(1258)]));
                }
                if ((ds.Tables[Resources.Strings.GetString(1322)] != null)) {
                    this.Tables.Add(new ExportDWGSheetFileNameParameterDataTable(ds.Tables[Resources.Strings.GetString(1322)]));
                }
                if ((ds.Tables[Resources.Strings.GetString(1388)] != null)) {
                    this.Tables.Add(new ExportDXFViewFileNameParameterDataTable(ds.Tables[Resources.Strings.GetString(1388)]));
                }
                if ((ds.Tables[Resources.Strings.GetString(1452)] != null)) {
                    this.Tables.Add(new ExportDXFSheetFileNameParameterDataTable(ds.Tables[Resources.Strings.GetString(1452)]));
                }
                if ((ds.Tables[Resources.Strings.GetString(1518)] != null)) {
                    this.Tables.Add(new ExportDWGViewDataTable(ds.Tables[Resources.Strings.GetString(1518)]));
                }
                if ((ds.Tables[Resources.Strings.GetString(1548)] != null)) {
                    this.Tables.Add(new ExportDGNViewDataTable(ds.Tables[Resources.Strings.GetString(1548)]));
                }
                if ((ds.Tables[Resources.Strings.GetString(1578)] != null)) {
                    this.Tables.Add(new ExportDWFDWFxViewDataTable(ds.Tables[Resources.Strings.GetString(1578)]));
                }
                if ((ds.Tables[Resources.Strings.GetString(1616)] != null)) {
                    this.Tables.Add(new ExportPDFViewDataTable(ds.Tables[Resources.Strings.GetString(1616)]));
                }
                if ((ds.Tables[Resources.Strings.GetString(1646)] != null)) {
                    this.Tables.Add(new ExportPrinterViewDataTable(ds.Tables[Resources.Strings.GetString(1646)]));
                }
                if ((ds.Tables[Resources.Strings.GetString(1684)] != null)) {
                    this.Tables.Add(new ExportNavisworksViewDataTable(ds.Tables[Resources.Strings.GetString(1684)]));
                }
                if ((ds.Tables[Resources.Strings.GetString(1728)] != null)) {
                    this.Tables.Add(new ExportNavisworksViewFileNameParameterDataTable(ds.Tables[Resources.Strings.GetString(1728)]));
                }
                if ((ds.Tables[Resources.Strings.GetString(1806)] != null)) {
                    this.Tables.Add(new ExportDWGSettingDataTable(ds.Tables[Resources.Strings.GetString(1806)]));
                }
                if ((ds.Tables[Resources.Strings.GetString(1842)] != null)) {
                    this.Tables.Add(new ExportDXFSettingDataTable(ds.Tables[Resources.Strings.GetString(1842)]));
                }
                if ((ds.Tables[Resources.Strings.GetString(1878)] != null)) {
                    this.Tables.Add(new ExportDGNSettingDataTable(ds.Tables[Resources.Strings.GetString(1878)]));
                }
                if ((ds.Tables[Resources.Strings.GetString(1914)] != null)) {
                    this.Tables.Add(new ExportDWFDWFxSettingDataTable(ds.Tables[Resources.Strings.GetString(1914)]));
                }
                if ((ds.Tables[Resources.Strings.GetString(1958)] != null)) {
                    this.Tables.Add(new ExportPDFSettingDataTable(ds.Tables[Resources.Strings.GetString(1958)]));
                }
                if ((ds.Tables[Resources.Strings.GetString(1994)] != null)) {
                    this.Tables.Add(new ExportPrinterSettingDataTable(ds.Tables[Resources.Strings.GetString(1994)]));
                }
                if ((ds.Tables[Resources.Strings.GetString(2038)] != null)) {
                    this.Tables.Add(new ExportIFCSettingDataTable(ds.Tables[Resources.Strings.GetString(2038)]));
                }
                if ((ds.Tables[Resources.Strings.GetString(2074)] != null)) {
                    this.Tables.Add(new ExportModelCompareSettingDataTable(ds.Tables[Resources.Strings.GetString(2074)]));
                }
                if ((ds.Tables[Resources.Strings.GetString(2128)] != null)) {
                    this.Tables.Add(new SchemaDataDataTable(ds.Tables[Resources.Strings.GetString(2128)]));
                }
                if ((ds.Tables[Resources.Strings.GetString(2152)] != null)) {
                    this.Tables.Add(new ExportDXFViewDataTable(ds.Tables[Resources.Strings.GetString(2152)]));
                }
                if ((ds.Tables[Resources.Strings.GetString(2182)] != null)) {
                    this.Tables.Add(new ExportNavisworksSettingDataTable(ds.Tables[Resources.Strings.GetString(2182)]));
                }
                if ((ds.Tables[Resources.Strings.GetString(2232)] != null)) {
                    this.Tables.Add(new ExportIFCViewDataTable(ds.Tables[Resources.Strings.GetString(2232)]));
                }
                if ((ds.Tables[Resources.Strings.GetString(2262)] != null)) {
                    this.Tables.Add(new ExportIFCViewFileNameParameterDataTable(ds.Tables[Resources.Strings.GetString(2262)]));
                }
                if ((ds.Tables[Resources.Strings.GetString(2326)] != null)) {
                    this.Tables.Add(new ExportFBXSettingDataTable(ds.Tables[Resources.Strings.GetString(2326)]));
                }
                if ((ds.Tables[Resources.Strings.GetString(2362)] != null)) {
                    this.Tables.Add(new ExportFBXViewDataTable(ds.Tables[Resources.Strings.GetString(2362)]));
                }
                if ((ds.Tables[Resources.Strings.GetString(2392)] != null)) {
                    this.Tables.Add(new ExportFBXViewFileNameParameterDataTable(ds.Tables[Resources.Strings.GetString(2392)]));
                }
                if ((ds.Tables[Resources.Strings.GetString(2456)] != null)) {
                    this.Tables.Add(new ExportFBXCombinedFileNameParameterDataTable(ds.Tables[Resources.Strings.GetString(2456)]));
                }
                this.DataSetName = ds.DataSetName;
                this.Prefix = ds.Prefix;
                this.Namespace = ds.Namespace;
                this.Locale = ds.Locale;
                this.CaseSensitive = ds.CaseSensitive;
                this.EnforceConstraints = ds.EnforceConstraints;
                this.Merge(ds, false, global::System.Data.MissingSchemaAction.Add);
                this.InitVars();
            }
            else {
                this.ReadXmlSchema(new global::System.Xml.XmlTextReader(new global::System.IO.StringReader(strSchema)));
            }
            this.GetSerializationData(info, context);
            global::System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler1 = new global::System.ComponentModel.CollectionChangeEventHandler(this.HandleTablesCollectionChanged);
            this.Tables.CollectionChanged += schemaChangedHandler1;
            this.Relations.CollectionChanged += schemaChangedHandler1;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public PlotAndExportConfigDataTable PlotAndExportConfig {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.plotAndExportConfigTable;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public ExportDGNSheetFileNameParameterDataTable ExportDGNSheetFileNameParameter {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.exportDgnSheetFileNameParameterTable;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public ExportDGNViewFileNameParameterDataTable ExportDGNViewFileNameParameter {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.exportDgnViewFileNameParameterTable;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public ExportDWFDWFxCombinedFileNameParameterDataTable ExportDWFDWFxCombinedFileNameParameter {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.exportDwfDwfxCombinedFileNameParameterTable;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public ExportDWFDWFxSheetFileNameParameterDataTable ExportDWFDWFxSheetFileNameParameter {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.exportDwfDwfxSheetFileNameParameterTable;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public ExportDWFDWFxViewFileNameParameterDataTable ExportDWFDWFxViewFileNameParameter {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.exportDwfDwfxViewFileNameParameterTable;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public ExportIFCCombinedFileNameParameterDataTable ExportIFCCombinedFileNameParameter {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.exportIfcCombinedFileNameParameterTable;
            }
        }
    }
}

#pragma warning restore 1591
