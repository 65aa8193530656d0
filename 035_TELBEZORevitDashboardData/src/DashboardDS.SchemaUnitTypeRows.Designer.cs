namespace TELBEZO.Revit.DashboardData {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DashboardDS : global::System.Data.DataSet {
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class CustomerRow : global::System.Data.DataRow {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            public string ContactEmail {
                get {
                    return ((string)(this[this.tableCustomer.ContactEmailColumn]));
                }
                set {
                    this[this.tableCustomer.ContactEmailColumn] = value;
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class SchemaDataRow : global::System.Data.DataRow {
            
            private SchemaDataDataTable tableSchemaData;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal SchemaDataRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableSchemaData = ((SchemaDataDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            public decimal CurrentSchemaVersion {
                get {
                    return ((decimal)(this[this.tableSchemaData.CurrentSchemaVersionColumn]));
                }
                set {
                    this[this.tableSchemaData.CurrentSchemaVersionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            public int DatabaseType {
                get {
                    return ((int)(this[this.tableSchemaData.DatabaseTypeColumn]));
                }
                set {
                    this[this.tableSchemaData.DatabaseTypeColumn] = value;
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class UnitTypeRow : global::System.Data.DataRow {
            
            private UnitTypeDataTable tableUnitType;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal UnitTypeRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableUnitType = ((UnitTypeDataTable)(this.Table));
            }

            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public int ID {
                get {
                    return ((int)(this[this.tableUnitType.IDColumn]));
                }
                set {
                    this[this.tableUnitType.IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            public string EnumName {
                get {
                    return ((string)(this[this.tableUnitType.EnumNameColumn]));
                }
                set {
                    this[this.tableUnitType.EnumNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            public string DisplayName {
                get {
                    return ((string)(this[this.tableUnitType.DisplayNameColumn]));
                }
                set {
                    this[this.tableUnitType.DisplayNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            public int ParameterTypeID {
                get {
                    try {
                        return ((int)(this[this.tableUnitType.ParameterTypeIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Value for column \'ParameterTypeID\' in table \'UnitType\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableUnitType.ParameterTypeIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            public string TypeCatalogString {
                get {
                    try {
                        return ((string)(this[this.tableUnitType.TypeCatalogStringColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Value for column \'TypeCatalogString\' in table \'UnitType\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableUnitType.TypeCatalogStringColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            public string SpecTypeId {
                get {
                    try {
                        return ((string)(this[this.tableUnitType.SpecTypeIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Value for column \'SpecTypeId\' in table \'UnitType\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableUnitType.SpecTypeIdColumn] = value;
                }
            }
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public ParameterTypeRow ParameterTypeRow {
                get {
                    return ((ParameterTypeRow)(this.GetParentRow(this.Table.ParentRelations["UnitType_ParameterType"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["UnitType_ParameterType"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool IsParameterTypeIDNull() {
                return this.IsNull(this.tableUnitType.ParameterTypeIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void SetParameterTypeIDNull() {
                this[this.tableUnitType.ParameterTypeIDColumn] = global::System.Convert.DBNull;
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool IsTypeCatalogStringNull() {
                return this.IsNull(this.tableUnitType.TypeCatalogStringColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void SetTypeCatalogStringNull() {
                this[this.tableUnitType.TypeCatalogStringColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool IsSpecTypeIdNull() {
                return this.IsNull(this.tableUnitType.SpecTypeIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void SetSpecTypeIdNull() {
                this[this.tableUnitType.SpecTypeIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public UnitTypeDisplayUnitTypeRow[] GetUnitTypeDisplayUnitTypeRows() {
                if ((this.Table.ChildRelations["UnitType_UnitTypeDisplayUnitType"] == null)) {
                    return new UnitTypeDisplayUnitTypeRow[0];
                }
                else {
                    return ((UnitTypeDisplayUnitTypeRow[])(this.GetChildRows(this.Table.ChildRelations["UnitType_UnitTypeDisplayUnitType"])));
                }
            }

            /// <summary>
            ///This method is obsolete and should only be used by code for Revit 2020 and older.  Please use GetUnitTypeIdRows instead.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [System.Obsolete("This method is obsolete and should only be used by code for Revit 2020 and older.  Please use GetUnitTypeIdRows instead.")]
            public System.Collections.Generic.List<DisplayUnitTypeRow> GetDisplayUnitTypeRows() {
                System.Collections.Generic.List<DisplayUnitTypeRow> rowslist = new System.Collections.Generic.List<DisplayUnitTypeRow>();
                DashboardDS dependency = (DashboardDS)this.Table.DataSet;
                foreach (UnitTypeDisplayUnitTypeRow ut2du in this.GetUnitTypeDisplayUnitTypeRows()) {
                    if ((ut2du.RowState != System.Data.DataRowState.Deleted && ut2du.RowState != System.Data.DataRowState.Detached)
                            && (ut2du.DisplayUnitTypeRow.RowState != System.Data.DataRowState.Deleted && ut2du.DisplayUnitTypeRow.RowState != System.Data.DataRowState.Detached)
                            && !rowslist.Contains(ut2du.DisplayUnitTypeRow))
                        rowslist.Add(ut2du.DisplayUnitTypeRow);
                }
                return rowslist;
            }

            /// <summary>
            ///This method is obsolete and should only be used by code for Revit 2020 and older.  Please use GetSymbolTypeIdRows instead.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [System.Obsolete("This method is obsolete and should only be used by code for Revit 2020 and older.  Please use GetSymbolTypeIdRows instead.")]
            public System.Collections.Generic.List<UnitSymbolRow> GetUnitSymbolRows()
            {
                System.Collections.Generic.List<UnitSymbolRow> rowslist = new System.Collections.Generic.List<UnitSymbolRow>();
                foreach (DisplayUnitTypeRow ut2du in this.GetDisplayUnitTypeRows())
                {
                    foreach (DisplayUnitTypeUnitSymbolRow du2us in ut2du.GetDisplayUnitTypeUnitSymbolRows())
                    {
                        if ((du2us.RowState != System.Data.DataRowState.Deleted && du2us.RowState != System.Data.DataRowState.Detached)
                                && (du2us.UnitSymbolRow.RowState != System.Data.DataRowState.Deleted && du2us.UnitSymbolRow.RowState != System.Data.DataRowState.Detached)
                                && !rowslist.Contains(du2us.UnitSymbolRow))
                            rowslist.Add(du2us.UnitSymbolRow);
                    }
                }
                return rowslist;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class UnitTypeDisplayUnitTypeRow : global::System.Data.DataRow {
            
            private UnitTypeDisplayUnitTypeDataTable tableUnitTypeDisplayUnitType;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal UnitTypeDisplayUnitTypeRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableUnitTypeDisplayUnitType = ((UnitTypeDisplayUnitTypeDataTable)(this.Table));
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            public int UnitTypeID {
                get {
                    return ((int)(this[this.tableUnitTypeDisplayUnitType.UnitTypeIDColumn]));
                }
                set {
                    this[this.tableUnitTypeDisplayUnitType.UnitTypeIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            public int DisplayUnitTypeID {
                get {
                    return ((int)(this[this.tableUnitTypeDisplayUnitType.DisplayUnitTypeIDColumn]));
                }
                set {
                    this[this.tableUnitTypeDisplayUnitType.DisplayUnitTypeIDColumn] = value;
                }
            }
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public DisplayUnitTypeRow DisplayUnitTypeRow {
                get {
                    return ((DisplayUnitTypeRow)(this.GetParentRow(this.Table.ParentRelations["Relation1"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["Relation1"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            public UnitTypeRow UnitTypeRow {
                get {
                    return ((UnitTypeRow)(this.GetParentRow(this.Table.ParentRelations["UnitType_UnitTypeDisplayUnitType"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["UnitType_UnitTypeDisplayUnitType"]);
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class DisplayUnitTypeRow : global::System.Data.DataRow {
            
            private DisplayUnitTypeDataTable tableDisplayUnitType;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal DisplayUnitTypeRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableDisplayUnitType = ((DisplayUnitTypeDataTable)(this.Table));
            }

            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public int ID {
                get {
                    return ((int)(this[this.tableDisplayUnitType.IDColumn]));
                }
                set {
                    this[this.tableDisplayUnitType.IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            public string EnumName {
                get {
                    return ((string)(this[this.tableDisplayUnitType.EnumNameColumn]));
                }
                set {
                    this[this.tableDisplayUnitType.EnumNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            public string DisplayName {
                get {
                    return ((string)(this[this.tableDisplayUnitType.DisplayNameColumn]));
                }
                set {
                    this[this.tableDisplayUnitType.DisplayNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            public string TypeCatalogString {
                get {
                    try {
                        return ((string)(this[this.tableDisplayUnitType.TypeCatalogStringColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Value for column \'TypeCatalogString\' in table \'DisplayUnitType\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDisplayUnitType.TypeCatalogStringColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            public double MultiplierForSystemUnits {
                get {
                    try {
                        return ((double)(this[this.tableDisplayUnitType.MultiplierForSystemUnitsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Value for column \'MultiplierForSystemUnits\' in table \'DisplayUnitType\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDisplayUnitType.MultiplierForSystemUnitsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool IsTypeCatalogStringNull() {
                return this.IsNull(this.tableDisplayUnitType.TypeCatalogStringColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void SetTypeCatalogStringNull() {
                this[this.tableDisplayUnitType.TypeCatalogStringColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool IsMultiplierForSystemUnitsNull() {
                return this.IsNull(this.tableDisplayUnitType.MultiplierForSystemUnitsColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void SetMultiplierForSystemUnitsNull() {
                this[this.tableDisplayUnitType.MultiplierForSystemUnitsColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public DisplayUnitTypeUnitSymbolRow[] GetDisplayUnitTypeUnitSymbolRows() {
                if ((this.Table.ChildRelations["DisplayUnitType_DisplayUnitTypeUnitSymbol"] == null)) {
                    return new DisplayUnitTypeUnitSymbolRow[0];
                }
                else {
                    return ((DisplayUnitTypeUnitSymbolRow[])(this.GetChildRows(this.Table.ChildRelations["DisplayUnitType_DisplayUnitTypeUnitSymbol"])));
                }
            }
        }
    }
}

#pragma warning restore 1591
