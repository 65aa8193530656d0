namespace TELBEZO.Revit.TypeCatalogData {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [global::System.Xml.Serialization.XmlRootAttribute("TypeCatalogDS")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    public partial class TypeCatalogDS : global::System.Data.DataSet {
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class ParameterDefinitionDataTable : global::System.Data.TypedTableBase<ParameterDefinitionRow> {
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            [method: global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public event ParameterDefinitionRowChangeEventHandler ParameterDefinitionRowChanging;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            [method: global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public event ParameterDefinitionRowChangeEventHandler ParameterDefinitionRowChanged;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            [method: global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public event ParameterDefinitionRowChangeEventHandler ParameterDefinitionRowDeleting;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            [method: global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public event ParameterDefinitionRowChangeEventHandler ParameterDefinitionRowDeleted;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void AddParameterDefinitionRow(ParameterDefinitionRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public ParameterDefinitionRow AddParameterDefinitionRow(System.Guid ID, FamilyFileRow parentFamilyFileRowByFK_ParameterDefinition_FamilyFile, string RawDefinitionString, string Name, int ColumnIndex, int UnitTypeID, string UnitTypeText, int DisplayUnitTypeID, string DisplayUnitTypeText, string UnitSymbol, bool UnitSymbolIsPrefixed, bool ErrorsExist, string SpecTypeIdVersionless, string SpecTypeIdText, string UnitTypeIdVersionless, string UnitTypeIdText, string SymbolTypeIdVersionless, string SymbolTypeIdSymbol, bool SymbolTypeIdSymbolIsPrefixed) {
                ParameterDefinitionRow rowParameterDefinitionRow = ((ParameterDefinitionRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        ID,
                        null,
                        RawDefinitionString,
                        Name,
                        ColumnIndex,
                        UnitTypeID,
                        UnitTypeText,
                        DisplayUnitTypeID,
                        DisplayUnitTypeText,
                        UnitSymbol,
                        UnitSymbolIsPrefixed,
                        ErrorsExist,
                        SpecTypeIdVersionless,
                        SpecTypeIdText,
                        UnitTypeIdVersionless,
                        UnitTypeIdText,
                        SymbolTypeIdVersionless,
                        SymbolTypeIdSymbol,
                        SymbolTypeIdSymbolIsPrefixed};
                if ((parentFamilyFileRowByFK_ParameterDefinition_FamilyFile != null)) {
                    columnValuesArray[1] = parentFamilyFileRowByFK_ParameterDefinition_FamilyFile[0];
                }
                rowParameterDefinitionRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowParameterDefinitionRow);
                return rowParameterDefinitionRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public ParameterDefinitionRow FindByID(System.Guid ID) {
                return ((ParameterDefinitionRow)(this.Rows.Find(new object[] {
                            ID})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public override global::System.Data.DataTable Clone() {
                ParameterDefinitionDataTable cln = ((ParameterDefinitionDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new ParameterDefinitionDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal void InitVars() {
                this._iDDataColumn = base.Columns[fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1020)];
                this._parameterDefinitionDataColumnByFK_ParameterDefinition_FamilyFile = base.Columns[fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(44)];
                this._rawDefinitionStringDataColumn = base.Columns[fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(9216)];
                this._nameDataColumn = base.Columns[fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(8978)];
                this._columnIndexDataColumn = base.Columns[fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(8990)];
                this._unitTypeIDDataColumn = base.Columns[fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(9016)];
                this._unitTypeTextDataColumn = base.Columns[fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(9040)];
                this._displayUnitTypeIDDataColumn = base.Columns[fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(9068)];
                this._displayUnitTypeTextDataColumn = base.Columns[fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(9106)];
                this._unitSymbolDataColumn = base.Columns[fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(9148)];
                this._unitSymbolIsPrefixedDataColumn = base.Columns[fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(9172)];
                this._errorsExistDataColumn = base.Columns[fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1056)];
                this._specTypeIdVersionlessDataColumn = base.Columns[fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(9258)];
                this._specTypeIdTextDataColumn = base.Columns[fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(9304)];
                this._unitTypeIdVersionlessDataColumn = base.Columns[fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(9336)];
                this._unitTypeIdTextDataColumn = base.Columns[fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(9382)];
                this._symbolTypeIdVersionlessDataColumn = base.Columns[fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(9414)];
                this._symbolTypeIdSymbolDataColumn = base.Columns[fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(9464)];
                this._symbolTypeIdSymbolIsPrefixedDataColumn = base.Columns[fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(9504)];
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private void InitClass() {
                this._iDDataColumn = new global::System.Data.DataColumn(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1020), typeof(System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this._iDDataColumn);
                this._parameterDefinitionDataColumnByFK_ParameterDefinition_FamilyFile = new global::System.Data.DataColumn(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(44), typeof(System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this._parameterDefinitionDataColumnByFK_ParameterDefinition_FamilyFile);
                this._rawDefinitionStringDataColumn = new global::System.Data.DataColumn(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(9216), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this._rawDefinitionStringDataColumn);
                this._nameDataColumn = new global::System.Data.DataColumn(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(8978), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this._nameDataColumn);
                this._columnIndexDataColumn = new global::System.Data.DataColumn(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(8990), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this._columnIndexDataColumn);
                this._unitTypeIDDataColumn = new global::System.Data.DataColumn(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(9016), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this._unitTypeIDDataColumn);
                this._unitTypeTextDataColumn = new global::System.Data.DataColumn(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(9040), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this._unitTypeTextDataColumn);
                this._displayUnitTypeIDDataColumn = new global::System.Data.DataColumn(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(9068), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this._displayUnitTypeIDDataColumn);
                this._displayUnitTypeTextDataColumn = new global::System.Data.DataColumn(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(9106), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this._displayUnitTypeTextDataColumn);
                this._unitSymbolDataColumn = new global::System.Data.DataColumn(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(9148), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this._unitSymbolDataColumn);
                this._unitSymbolIsPrefixedDataColumn = new global::System.Data.DataColumn(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(9172), typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this._unitSymbolIsPrefixedDataColumn);
                this._errorsExistDataColumn = new global::System.Data.DataColumn(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1056), typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this._errorsExistDataColumn);
                this._specTypeIdVersionlessDataColumn = new global::System.Data.DataColumn(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(9258), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this._specTypeIdVersionlessDataColumn);
                this._specTypeIdTextDataColumn = new global::System.Data.DataColumn(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(9304), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this._specTypeIdTextDataColumn);
                this._unitTypeIdVersionlessDataColumn = new global::System.Data.DataColumn(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(9336), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this._unitTypeIdVersionlessDataColumn);
                this._unitTypeIdTextDataColumn = new global::System.Data.DataColumn(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(9382), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this._unitTypeIdTextDataColumn);
                this._symbolTypeIdVersionlessDataColumn = new global::System.Data.DataColumn(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(9414), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this._symbolTypeIdVersionlessDataColumn);
                this._symbolTypeIdSymbolDataColumn = new global::System.Data.DataColumn(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(9464), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this._symbolTypeIdSymbolDataColumn);
                this._symbolTypeIdSymbolIsPrefixedDataColumn = new global::System.Data.DataColumn(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(9504), typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this._symbolTypeIdSymbolIsPrefixedDataColumn);
                this.Constraints.Add(new global::System.Data.UniqueConstraint(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(11220), new global::System.Data.DataColumn[] {
                                this._iDDataColumn}, true));
                this._iDDataColumn.AllowDBNull = false;
                this._iDDataColumn.Unique = true;
                this._parameterDefinitionDataColumnByFK_ParameterDefinition_FamilyFile.AllowDBNull = false;
                this._rawDefinitionStringDataColumn.AllowDBNull = false;
                this._rawDefinitionStringDataColumn.MaxLength = 355;
                this._nameDataColumn.AllowDBNull = false;
                this._nameDataColumn.MaxLength = 255;
                this._columnIndexDataColumn.AllowDBNull = false;
                this._unitTypeTextDataColumn.MaxLength = 50;
                this._displayUnitTypeTextDataColumn.MaxLength = 75;
                this._unitSymbolDataColumn.MaxLength = 50;
                this._errorsExistDataColumn.AllowDBNull = false;
                this._specTypeIdVersionlessDataColumn.MaxLength = 200;
                this._specTypeIdTextDataColumn.MaxLength = 200;
                this._unitTypeIdVersionlessDataColumn.MaxLength = 200;
                this._unitTypeIdTextDataColumn.MaxLength = 200;
                this._symbolTypeIdVersionlessDataColumn.MaxLength = 200;
                this._symbolTypeIdSymbolDataColumn.MaxLength = 200;
                this.CaseSensitive = true;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public ParameterDefinitionRow NewParameterDefinitionRow() {
                return ((ParameterDefinitionRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new ParameterDefinitionRow(builder);
            }
        }
    }
}
