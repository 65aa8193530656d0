namespace TELBEZO.Revit.DashboardData {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DashboardDS : global::System.Data.DataSet {
		
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class ProjectInfoParameterDataTable : global::System.Data.TypedTableBase<ProjectInfoParameterRow> {
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            public event ProjectInfoParameterRowChangeEventHandler ProjectInfoParameterRowDeleting;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            public event ProjectInfoParameterRowChangeEventHandler ProjectInfoParameterRowDeleted;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            public void AddProjectInfoParameterRow(ProjectInfoParameterRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            public ProjectInfoParameterRow AddProjectInfoParameterRow(int ElementID, ProjectFileSnapshotRow parentProjectFileSnapshotRowByFK_ProjectInfoParameter_ProjectFileSnapshot, string Name, ParameterGroupRow parentParameterGroupRowByFK_ProjectInfoParameter_ParameterGroup, ParameterTypeRow parentParameterTypeRowByFK_ProjectInfoParameter_ParameterType, StorageTypeRow parentStorageTypeRowByFK_ProjectInfoParameter_StorageType, bool IsBuiltIn, bool IsVirtual, string SharedParameterGUID, int BuiltInParameterID, int VirtualParameterID, bool HasValue, bool IsReadOnly, int ValueAsElementID, string ValueAsString, double ValueInSystemUnits, double ValueInDisplayUnits, UnitSymbolRow parentUnitSymbolRowByFK_ProjectInfoParameter_UnitSymbol, string DisplayUnitsSymbol, bool DisplayUnitsSymbolIsPrefixed, SpecTypeIdRow parentSpecTypeIdRowByFK_SpecTypeId_ProjectInfoParameter, GroupTypeIdRow parentGroupTypeIdRowByFK_GroupTypeId_ProjectInfoParameter, string ParameterTypeIdTypeID) {
                ProjectInfoParameterRow rowProjectInfoParameterRow = ((ProjectInfoParameterRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        ElementID,
                        null,
                        Name,
                        null,
                        null,
                        null,
                        IsBuiltIn,
                        IsVirtual,
                        SharedParameterGUID,
                        BuiltInParameterID,
                        VirtualParameterID,
                        HasValue,
                        IsReadOnly,
                        ValueAsElementID,
                        ValueAsString,
                        ValueInSystemUnits,
                        ValueInDisplayUnits,
                        null,
                        DisplayUnitsSymbol,
                        DisplayUnitsSymbolIsPrefixed,
                        null,
                        null,
                        ParameterTypeIdTypeID};
                if ((parentProjectFileSnapshotRowByFK_ProjectInfoParameter_ProjectFileSnapshot != null)) {
                    columnValuesArray[1] = parentProjectFileSnapshotRowByFK_ProjectInfoParameter_ProjectFileSnapshot[0];
                }
                if ((parentParameterGroupRowByFK_ProjectInfoParameter_ParameterGroup != null)) {
                    columnValuesArray[3] = parentParameterGroupRowByFK_ProjectInfoParameter_ParameterGroup[0];
                }
                if ((parentParameterTypeRowByFK_ProjectInfoParameter_ParameterType != null)) {
                    columnValuesArray[4] = parentParameterTypeRowByFK_ProjectInfoParameter_ParameterType[0];
                }
                if ((parentStorageTypeRowByFK_ProjectInfoParameter_StorageType != null)) {
                    columnValuesArray[5] = parentStorageTypeRowByFK_ProjectInfoParameter_StorageType[0];
                }
                if ((parentUnitSymbolRowByFK_ProjectInfoParameter_UnitSymbol != null)) {
                    columnValuesArray[17] = parentUnitSymbolRowByFK_ProjectInfoParameter_UnitSymbol[0];
                }
                if ((parentSpecTypeIdRowByFK_SpecTypeId_ProjectInfoParameter != null)) {
                    columnValuesArray[20] = parentSpecTypeIdRowByFK_SpecTypeId_ProjectInfoParameter[0];
                }
                if ((parentGroupTypeIdRowByFK_GroupTypeId_ProjectInfoParameter != null)) {
                    columnValuesArray[21] = parentGroupTypeIdRowByFK_GroupTypeId_ProjectInfoParameter[0];
                }
                rowProjectInfoParameterRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowProjectInfoParameterRow);
                return rowProjectInfoParameterRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            public ProjectInfoParameterRow FindByElementIDProjectFileSnapshotID(int ElementID, global::System.Guid ProjectFileSnapshotID) {
                return ((ProjectInfoParameterRow)(this.Rows.Find(new object[] {
                            ElementID,
                            ProjectFileSnapshotID})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                ProjectInfoParameterDataTable cln = ((ProjectInfoParameterDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new ProjectInfoParameterDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            internal void InitVars() {
                this.columnElementID = base.Columns["ElementID"];
                this.columnProjectFileSnapshotID = base.Columns["ProjectFileSnapshotID"];
                this.columnName = base.Columns["Name"];
                this.columnParameterGroupID = base.Columns["ParameterGroupID"];
                this.columnParameterTypeID = base.Columns["ParameterTypeID"];
                this.columnStorageTypeID = base.Columns["StorageTypeID"];
                this.columnIsBuiltIn = base.Columns["IsBuiltIn"];
                this.columnIsVirtual = base.Columns["IsVirtual"];
                this.columnSharedParameterGUID = base.Columns["SharedParameterGUID"];
                this.columnBuiltInParameterID = base.Columns["BuiltInParameterID"];
                this.columnVirtualParameterID = base.Columns["VirtualParameterID"];
                this.columnHasValue = base.Columns["HasValue"];
                this.columnIsReadOnly = base.Columns["IsReadOnly"];
                this.columnValueAsElementID = base.Columns["ValueAsElementID"];
                this.columnValueAsString = base.Columns["ValueAsString"];
                this.columnValueInSystemUnits = base.Columns["ValueInSystemUnits"];
                this.columnValueInDisplayUnits = base.Columns["ValueInDisplayUnits"];
                this.columnUnitSymbolID = base.Columns["UnitSymbolID"];
                this.columnDisplayUnitsSymbol = base.Columns["DisplayUnitsSymbol"];
                this.columnDisplayUnitsSymbolIsPrefixed = base.Columns["DisplayUnitsSymbolIsPrefixed"];
                this.columnSpecTypeId_TypeID = base.Columns["SpecTypeId_TypeID"];
                this.columnGroupTypeId_TypeID = base.Columns["GroupTypeId_TypeID"];
                this.columnParameterTypeIdTypeID = base.Columns["ParameterTypeIdTypeID"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            private void InitClass() {
                this.columnElementID = new global::System.Data.DataColumn("ElementID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnElementID);
                this.columnProjectFileSnapshotID = new global::System.Data.DataColumn("ProjectFileSnapshotID", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnProjectFileSnapshotID);
                this.columnName = new global::System.Data.DataColumn("Name", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnName);
                this.columnParameterGroupID = new global::System.Data.DataColumn("ParameterGroupID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnParameterGroupID);
                this.columnParameterTypeID = new global::System.Data.DataColumn("ParameterTypeID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnParameterTypeID);
                this.columnStorageTypeID = new global::System.Data.DataColumn("StorageTypeID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnStorageTypeID);
                this.columnIsBuiltIn = new global::System.Data.DataColumn("IsBuiltIn", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsBuiltIn);
                this.columnIsVirtual = new global::System.Data.DataColumn("IsVirtual", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsVirtual);
                this.columnSharedParameterGUID = new global::System.Data.DataColumn("SharedParameterGUID", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSharedParameterGUID);
                this.columnBuiltInParameterID = new global::System.Data.DataColumn("BuiltInParameterID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBuiltInParameterID);
                this.columnVirtualParameterID = new global::System.Data.DataColumn("VirtualParameterID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVirtualParameterID);
                this.columnHasValue = new global::System.Data.DataColumn("HasValue", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnHasValue);
                this.columnIsReadOnly = new global::System.Data.DataColumn("IsReadOnly", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsReadOnly);
                this.columnValueAsElementID = new global::System.Data.DataColumn("ValueAsElementID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnValueAsElementID);
                this.columnValueAsString = new global::System.Data.DataColumn("ValueAsString", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnValueAsString);
                this.columnValueInSystemUnits = new global::System.Data.DataColumn("ValueInSystemUnits", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnValueInSystemUnits);
                this.columnValueInDisplayUnits = new global::System.Data.DataColumn("ValueInDisplayUnits", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnValueInDisplayUnits);
                this.columnUnitSymbolID = new global::System.Data.DataColumn("UnitSymbolID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUnitSymbolID);
                this.columnDisplayUnitsSymbol = new global::System.Data.DataColumn("DisplayUnitsSymbol", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDisplayUnitsSymbol);
                this.columnDisplayUnitsSymbolIsPrefixed = new global::System.Data.DataColumn("DisplayUnitsSymbolIsPrefixed", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDisplayUnitsSymbolIsPrefixed);
                this.columnSpecTypeId_TypeID = new global::System.Data.DataColumn("SpecTypeId_TypeID", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSpecTypeId_TypeID);
                this.columnGroupTypeId_TypeID = new global::System.Data.DataColumn("GroupTypeId_TypeID", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGroupTypeId_TypeID);
                this.columnParameterTypeIdTypeID = new global::System.Data.DataColumn("ParameterTypeIdTypeID", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnParameterTypeIdTypeID);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnElementID,
                                this.columnProjectFileSnapshotID}, true));
                this.columnElementID.AllowDBNull = false;
                this.columnProjectFileSnapshotID.AllowDBNull = false;
                this.columnName.AllowDBNull = false;
                this.columnName.MaxLength = 255;
                this.columnStorageTypeID.AllowDBNull = false;
                this.columnIsBuiltIn.AllowDBNull = false;
                this.columnIsVirtual.AllowDBNull = false;
                this.columnSharedParameterGUID.MaxLength = 36;
                this.columnHasValue.AllowDBNull = false;
                this.columnIsReadOnly.AllowDBNull = false;
                this.columnValueAsString.AllowDBNull = false;
                this.columnValueAsString.MaxLength = 2147483647;
                this.columnDisplayUnitsSymbol.MaxLength = 20;
                this.columnSpecTypeId_TypeID.MaxLength = 200;
                this.columnGroupTypeId_TypeID.MaxLength = 200;
                this.columnParameterTypeIdTypeID.MaxLength = 200;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            public ProjectInfoParameterRow NewProjectInfoParameterRow() {
                return ((ProjectInfoParameterRow)(this.NewRow()));
            }
        }
    }
}

#pragma warning restore 1591
