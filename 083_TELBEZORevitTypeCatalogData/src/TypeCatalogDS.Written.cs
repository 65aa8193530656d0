using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using fSxStKlmqHyEdGRUYu;

namespace TELBEZO.Revit.TypeCatalogData
{
    // The parts of TypeCatalogDS that no piece in the tree holds: the data set itself, the tables
    // FamilyFile, FamilyType, ParameterValue and TypeCatalogError, the rest of ParameterDefinition,
    // the rows, their relations and change events, written from what the callers use.
    public partial class TypeCatalogDS
    {
        private FamilyFileDataTable tableFamilyFile;
        private FamilyTypeDataTable tableFamilyType;
        private ParameterDefinitionDataTable tableParameterDefinition;
        private ParameterValueDataTable tableParameterValue;
        private TypeCatalogErrorDataTable tableTypeCatalogError;

        public TypeCatalogDS()
        {
            DataSetName = "TypeCatalogDS";
            Namespace = "http://tempuri.org/TypeCatalogDS.xsd";
            CaseSensitive = true; // as the ParameterDefinition piece's schema is; related tables must agree
            tableFamilyFile = new FamilyFileDataTable();
            tableFamilyType = new FamilyTypeDataTable();
            tableParameterDefinition = new ParameterDefinitionDataTable();
            tableParameterValue = new ParameterValueDataTable();
            tableTypeCatalogError = new TypeCatalogErrorDataTable();
            Tables.Add(tableFamilyFile);
            Tables.Add(tableFamilyType);
            Tables.Add(tableParameterDefinition);
            Tables.Add(tableParameterValue);
            Tables.Add(tableTypeCatalogError);
            AddRelation("FK_FamilyType_FamilyFile", tableFamilyFile.IDColumn, tableFamilyType.FamilyFileIDColumn);
            AddRelation("FK_ParameterDefinition_FamilyFile", tableFamilyFile.IDColumn, tableParameterDefinition.FamilyFileIDColumn);
            AddRelation("FK_ParameterValue_FamilyType", tableFamilyType.IDColumn, tableParameterValue.FamilyTypeIDColumn);
            AddRelation("FK_ParameterValue_ParameterDefinition", tableParameterDefinition.IDColumn, tableParameterValue.ParameterDefinitionIDColumn);
            AddRelation("FK_TypeCatalogError_FamilyFile", tableFamilyFile.IDColumn, tableTypeCatalogError.FamilyFileIDColumn);
            AddRelation("FK_TypeCatalogError_FamilyType", tableFamilyType.IDColumn, tableTypeCatalogError.FamilyTypeIDColumn);
            AddRelation("FK_TypeCatalogError_ParameterDefinition", tableParameterDefinition.IDColumn, tableTypeCatalogError.ParameterDefinitionIDColumn);
            AddRelation("FK_TypeCatalogError_ParameterValue", tableParameterValue.IDColumn, tableTypeCatalogError.ParameterValueIDColumn);
        }

        private void AddRelation(string name, DataColumn parent, DataColumn child)
        {
            Relations.Add(new DataRelation(name, new[] { parent }, new[] { child }, false));
        }

        public FamilyFileDataTable FamilyFile { get { return tableFamilyFile; } }
        public FamilyTypeDataTable FamilyType { get { return tableFamilyType; } }
        public ParameterDefinitionDataTable ParameterDefinition { get { return tableParameterDefinition; } }
        public ParameterValueDataTable ParameterValue { get { return tableParameterValue; } }
        public TypeCatalogErrorDataTable TypeCatalogError { get { return tableTypeCatalogError; } }

        public override DataSet Clone()
        {
            TypeCatalogDS cln = (TypeCatalogDS)base.Clone();
            cln.InitVars();
            return cln;
        }

        internal void InitVars()
        {
            tableFamilyFile = (FamilyFileDataTable)Tables["FamilyFile"];
            tableFamilyType = (FamilyTypeDataTable)Tables["FamilyType"];
            tableParameterDefinition = (ParameterDefinitionDataTable)Tables["ParameterDefinition"];
            tableParameterValue = (ParameterValueDataTable)Tables["ParameterValue"];
            tableTypeCatalogError = (TypeCatalogErrorDataTable)Tables["TypeCatalogError"];
            foreach (DataTable table in Tables)
            {
                if (table is ParameterDefinitionDataTable pd) pd.InitVars();
                else ((ITypedTable)table).InitVars();
            }
        }

        internal interface ITypedTable { void InitVars(); }

        /// <summary>Shared base of the tables written here: typed rows, change events and valid rows.</summary>
        public abstract class TypedTable<TRow> : TypedTableBase<TRow>, ITypedTable where TRow : DataRow
        {
            protected TypedTable(string name)
            {
                TableName = name;
                InitClass();
            }

            protected abstract void InitClass();
            public abstract void InitVars();

            public int Count { get { return Rows.Count; } }
            public TRow this[int index] { get { return (TRow)Rows[index]; } }

            /// <summary>The rows that are neither deleted nor detached.</summary>
            public TRow[] GetValidRows()
            {
                return this.Where(r => r.RowState != DataRowState.Deleted && r.RowState != DataRowState.Detached).ToArray();
            }

            protected DataColumn AddColumn(string name, Type type, bool allowNull)
            {
                DataColumn column = new DataColumn(name, type, null, MappingType.Element) { AllowDBNull = allowNull };
                Columns.Add(column);
                return column;
            }

            public override DataTable Clone()
            {
                DataTable cln = base.Clone();
                ((ITypedTable)cln).InitVars();
                return cln;
            }
        }

        public class FamilyFileDataTable : TypedTable<FamilyFileRow>
        {
            private DataColumn columnID, columnFullFileName, columnErrorsExist, columnLoadedForRevitVersion;

            public FamilyFileDataTable() : base("FamilyFile") { }

            public DataColumn IDColumn { get { return columnID; } }
            public DataColumn FullFileNameColumn { get { return columnFullFileName; } }
            public DataColumn ErrorsExistColumn { get { return columnErrorsExist; } }
            public DataColumn LoadedForRevitVersionColumn { get { return columnLoadedForRevitVersion; } }

            protected override void InitClass()
            {
                columnID = AddColumn(m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1020), typeof(Guid), false);
                columnFullFileName = AddColumn("FullFileName", typeof(string), false);
                columnErrorsExist = AddColumn(m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1056), typeof(bool), false);
                columnLoadedForRevitVersion = AddColumn("LoadedForRevitVersion", typeof(int), false);
                Constraints.Add(new UniqueConstraint("FamilyFileKey", new[] { columnID }, true));
            }

            public override void InitVars()
            {
                columnID = Columns[m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1020)];
                columnFullFileName = Columns["FullFileName"];
                columnErrorsExist = Columns[m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1056)];
                columnLoadedForRevitVersion = Columns["LoadedForRevitVersion"];
            }

            public FamilyFileRow AddFamilyFileRow(Guid ID, string FullFileName, bool ErrorsExist, int LoadedForRevitVersion)
            {
                FamilyFileRow row = (FamilyFileRow)NewRow();
                row.ItemArray = new object[] { ID, FullFileName, ErrorsExist, LoadedForRevitVersion };
                Rows.Add(row);
                return row;
            }

            public FamilyFileRow FindByID(Guid ID) { return (FamilyFileRow)Rows.Find(ID); }
            protected override DataTable CreateInstance() { return new FamilyFileDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new FamilyFileRow(builder); }
            protected override Type GetRowType() { return typeof(FamilyFileRow); }
        }

        public class FamilyTypeDataTable : TypedTable<FamilyTypeRow>
        {
            private DataColumn columnID, columnFamilyFileID, columnTypeName, columnRowIndex, columnIsDeletedInFile, columnErrorsExist;

            public FamilyTypeDataTable() : base("FamilyType") { }

            public DataColumn IDColumn { get { return columnID; } }
            public DataColumn FamilyFileIDColumn { get { return columnFamilyFileID; } }
            public DataColumn TypeNameColumn { get { return columnTypeName; } }
            public DataColumn RowIndexColumn { get { return columnRowIndex; } }
            public DataColumn IsDeletedInFileColumn { get { return columnIsDeletedInFile; } }
            public DataColumn ErrorsExistColumn { get { return columnErrorsExist; } }

            protected override void InitClass()
            {
                columnID = AddColumn(m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1020), typeof(Guid), false);
                columnFamilyFileID = AddColumn(m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(44), typeof(Guid), false);
                columnTypeName = AddColumn("TypeName", typeof(string), false);
                columnRowIndex = AddColumn("RowIndex", typeof(int), false);
                columnIsDeletedInFile = AddColumn("IsDeletedInFile", typeof(bool), false);
                columnErrorsExist = AddColumn(m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1056), typeof(bool), false);
                columnErrorsExist.DefaultValue = false;
                Constraints.Add(new UniqueConstraint("FamilyTypeKey", new[] { columnID }, true));
            }

            public override void InitVars()
            {
                columnID = Columns[m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1020)];
                columnFamilyFileID = Columns[m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(44)];
                columnTypeName = Columns["TypeName"];
                columnRowIndex = Columns["RowIndex"];
                columnIsDeletedInFile = Columns["IsDeletedInFile"];
                columnErrorsExist = Columns[m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1056)];
            }

            public FamilyTypeRow AddFamilyTypeRow(Guid ID, FamilyFileRow parentFamilyFileRow, string TypeName, int RowIndex, bool IsDeletedInFile)
            {
                FamilyTypeRow row = (FamilyTypeRow)NewRow();
                row.ItemArray = new object[] { ID, parentFamilyFileRow?[0], TypeName, RowIndex, IsDeletedInFile, false };
                Rows.Add(row);
                return row;
            }

            /// <summary>The valid rows in the order of their row in the catalog file.</summary>
            public FamilyTypeRow[] GetRowsSortedByRowIndex()
            {
                return GetValidRows().OrderBy(r => r.RowIndex).ToArray();
            }

            public FamilyTypeRow FindByID(Guid ID) { return (FamilyTypeRow)Rows.Find(ID); }
            protected override DataTable CreateInstance() { return new FamilyTypeDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new FamilyTypeRow(builder); }
            protected override Type GetRowType() { return typeof(FamilyTypeRow); }
        }

        public class ParameterValueDataTable : TypedTable<ParameterValueRow>
        {
            private DataColumn columnID, columnFamilyTypeID, columnParameterDefinitionID, columnRawValueAsString, columnAsDouble, columnAsValueString, columnErrorsExist;

            public ParameterValueDataTable() : base("ParameterValue") { }

            public DataColumn IDColumn { get { return columnID; } }
            public DataColumn FamilyTypeIDColumn { get { return columnFamilyTypeID; } }
            public DataColumn ParameterDefinitionIDColumn { get { return columnParameterDefinitionID; } }
            public DataColumn RawValueAsStringColumn { get { return columnRawValueAsString; } }
            public DataColumn AsDoubleColumn { get { return columnAsDouble; } }
            public DataColumn AsValueStringColumn { get { return columnAsValueString; } }
            public DataColumn ErrorsExistColumn { get { return columnErrorsExist; } }

            protected override void InitClass()
            {
                columnID = AddColumn(m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1020), typeof(Guid), false);
                columnFamilyTypeID = AddColumn("FamilyTypeID", typeof(Guid), false);
                columnParameterDefinitionID = AddColumn("ParameterDefinitionID", typeof(Guid), false);
                columnRawValueAsString = AddColumn("RawValueAsString", typeof(string), true);
                columnAsDouble = AddColumn("AsDouble", typeof(double), true);
                columnAsValueString = AddColumn("AsValueString", typeof(string), true);
                columnErrorsExist = AddColumn(m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1056), typeof(bool), false);
                Constraints.Add(new UniqueConstraint("ParameterValueKey", new[] { columnID }, true));
            }

            public override void InitVars()
            {
                columnID = Columns[m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1020)];
                columnFamilyTypeID = Columns["FamilyTypeID"];
                columnParameterDefinitionID = Columns["ParameterDefinitionID"];
                columnRawValueAsString = Columns["RawValueAsString"];
                columnAsDouble = Columns["AsDouble"];
                columnAsValueString = Columns["AsValueString"];
                columnErrorsExist = Columns[m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1056)];
            }

            public ParameterValueRow AddParameterValueRow(Guid ID, FamilyTypeRow parentFamilyTypeRow, ParameterDefinitionRow parentParameterDefinitionRow, string RawValueAsString, double AsDouble, string AsValueString, bool ErrorsExist)
            {
                ParameterValueRow row = (ParameterValueRow)NewRow();
                row.ItemArray = new object[] { ID, parentFamilyTypeRow?[0], parentParameterDefinitionRow?[0], RawValueAsString, AsDouble, AsValueString, ErrorsExist };
                Rows.Add(row);
                return row;
            }

            /// <summary>The value of one type for one parameter definition; null when there is none.</summary>
            public ParameterValueRow FindByFamilyTypeIDParameterDefinitionID(Guid FamilyTypeID, Guid ParameterDefinitionID)
            {
                return GetValidRows().FirstOrDefault(r => r.FamilyTypeID == FamilyTypeID && r.ParameterDefinitionID == ParameterDefinitionID);
            }

            public ParameterValueRow FindByID(Guid ID) { return (ParameterValueRow)Rows.Find(ID); }
            protected override DataTable CreateInstance() { return new ParameterValueDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ParameterValueRow(builder); }
            protected override Type GetRowType() { return typeof(ParameterValueRow); }
        }

        public class TypeCatalogErrorDataTable : TypedTable<TypeCatalogErrorRow>
        {
            private DataColumn columnID, columnFamilyFileID, columnFamilyTypeID, columnParameterDefinitionID, columnParameterValueID, columnErrorLevel, columnMessage;

            public TypeCatalogErrorDataTable() : base("TypeCatalogError") { }

            public DataColumn IDColumn { get { return columnID; } }
            public DataColumn FamilyFileIDColumn { get { return columnFamilyFileID; } }
            public DataColumn FamilyTypeIDColumn { get { return columnFamilyTypeID; } }
            public DataColumn ParameterDefinitionIDColumn { get { return columnParameterDefinitionID; } }
            public DataColumn ParameterValueIDColumn { get { return columnParameterValueID; } }
            public DataColumn ErrorLevelColumn { get { return columnErrorLevel; } }
            public DataColumn MessageColumn { get { return columnMessage; } }

            protected override void InitClass()
            {
                columnID = AddColumn(m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1020), typeof(int), false);
                columnID.AutoIncrement = true;
                columnID.AutoIncrementSeed = 1;
                columnFamilyFileID = AddColumn(m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(44), typeof(Guid), false);
                columnFamilyTypeID = AddColumn("FamilyTypeID", typeof(Guid), true);
                columnParameterDefinitionID = AddColumn("ParameterDefinitionID", typeof(Guid), true);
                columnParameterValueID = AddColumn("ParameterValueID", typeof(Guid), true);
                columnErrorLevel = AddColumn("ErrorLevel", typeof(int), false);
                columnMessage = AddColumn("Message", typeof(string), true);
                Constraints.Add(new UniqueConstraint("TypeCatalogErrorKey", new[] { columnID }, true));
            }

            public override void InitVars()
            {
                columnID = Columns[m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1020)];
                columnFamilyFileID = Columns[m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(44)];
                columnFamilyTypeID = Columns["FamilyTypeID"];
                columnParameterDefinitionID = Columns["ParameterDefinitionID"];
                columnParameterValueID = Columns["ParameterValueID"];
                columnErrorLevel = Columns["ErrorLevel"];
                columnMessage = Columns["Message"];
            }

            public TypeCatalogErrorRow AddTypeCatalogErrorRow(FamilyFileRow parentFamilyFileRow, FamilyTypeRow parentFamilyTypeRow, ParameterDefinitionRow parentParameterDefinitionRow, ParameterValueRow parentParameterValueRow, int ErrorLevel, string Message)
            {
                TypeCatalogErrorRow row = (TypeCatalogErrorRow)NewRow();
                row.ItemArray = new object[] { null, parentFamilyFileRow?[0], parentFamilyTypeRow?[0], parentParameterDefinitionRow?[0], parentParameterValueRow?[0], ErrorLevel, Message };
                Rows.Add(row);
                return row;
            }

            protected override DataTable CreateInstance() { return new TypeCatalogErrorDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new TypeCatalogErrorRow(builder); }
            protected override Type GetRowType() { return typeof(TypeCatalogErrorRow); }
        }

        /// <summary>Common members of the rows: typed reads that refuse null like generated rows do.</summary>
        public abstract class TypedRow : DataRow
        {
            protected TypedRow(DataRowBuilder rb) : base(rb) { }

            protected T Get<T>(string column)
            {
                object value = this[column];
                if (value is DBNull) throw new StrongTypingException(string.Format("The value for column '{0}' in table '{1}' is DBNull.", column, Table.TableName), null);
                return (T)value;
            }

            protected TRow[] Children<TRow>(string relation) where TRow : DataRow
            {
                return Table.ChildRelations[relation] == null ? new TRow[0] : GetChildRows(Table.ChildRelations[relation]).Cast<TRow>().ToArray();
            }

            protected TRow Parent<TRow>(string relation) where TRow : DataRow
            {
                return (TRow)GetParentRow(Table.ParentRelations[relation]);
            }
        }

        public class FamilyFileRow : TypedRow
        {
            private readonly FamilyFileDataTable table;
            internal FamilyFileRow(DataRowBuilder rb) : base(rb) { table = (FamilyFileDataTable)Table; }

            public Guid ID { get { return (Guid)this[table.IDColumn]; } set { this[table.IDColumn] = value; } }
            public string FullFileName { get { return (string)this[table.FullFileNameColumn]; } set { this[table.FullFileNameColumn] = value; } }
            public bool ErrorsExist { get { return (bool)this[table.ErrorsExistColumn]; } set { this[table.ErrorsExistColumn] = value; } }
            public int LoadedForRevitVersion { get { return (int)this[table.LoadedForRevitVersionColumn]; } set { this[table.LoadedForRevitVersionColumn] = value; } }

            public FamilyTypeRow[] GetFamilyTypeRows() { return Children<FamilyTypeRow>("FK_FamilyType_FamilyFile"); }
            public ParameterDefinitionRow[] GetParameterDefinitionRows() { return Children<ParameterDefinitionRow>("FK_ParameterDefinition_FamilyFile"); }
            public TypeCatalogErrorRow[] GetTypeCatalogErrorRows() { return Children<TypeCatalogErrorRow>("FK_TypeCatalogError_FamilyFile"); }
        }

        public class FamilyTypeRow : TypedRow
        {
            private readonly FamilyTypeDataTable table;
            internal FamilyTypeRow(DataRowBuilder rb) : base(rb) { table = (FamilyTypeDataTable)Table; }

            public Guid ID { get { return (Guid)this[table.IDColumn]; } set { this[table.IDColumn] = value; } }
            public Guid FamilyFileID { get { return (Guid)this[table.FamilyFileIDColumn]; } set { this[table.FamilyFileIDColumn] = value; } }
            public string TypeName { get { return (string)this[table.TypeNameColumn]; } set { this[table.TypeNameColumn] = value; } }
            public int RowIndex { get { return (int)this[table.RowIndexColumn]; } set { this[table.RowIndexColumn] = value; } }
            public bool IsDeletedInFile { get { return (bool)this[table.IsDeletedInFileColumn]; } set { this[table.IsDeletedInFileColumn] = value; } }
            public bool ErrorsExist { get { return (bool)this[table.ErrorsExistColumn]; } set { this[table.ErrorsExistColumn] = value; } }

            public FamilyFileRow FamilyFileRow { get { return Parent<FamilyFileRow>("FK_FamilyType_FamilyFile"); } }
            public ParameterValueRow[] GetParameterValueRows() { return Children<ParameterValueRow>("FK_ParameterValue_FamilyType"); }
            public TypeCatalogErrorRow[] GetTypeCatalogErrorRows() { return Children<TypeCatalogErrorRow>("FK_TypeCatalogError_FamilyType"); }
        }

        public partial class ParameterDefinitionDataTable
        {
            private DataColumn _iDDataColumn, _parameterDefinitionDataColumnByFK_ParameterDefinition_FamilyFile, _rawDefinitionStringDataColumn,
                _nameDataColumn, _columnIndexDataColumn, _unitTypeIDDataColumn, _unitTypeTextDataColumn, _displayUnitTypeIDDataColumn,
                _displayUnitTypeTextDataColumn, _unitSymbolDataColumn, _unitSymbolIsPrefixedDataColumn, _errorsExistDataColumn,
                _specTypeIdVersionlessDataColumn, _specTypeIdTextDataColumn, _unitTypeIdVersionlessDataColumn, _unitTypeIdTextDataColumn,
                _symbolTypeIdVersionlessDataColumn, _symbolTypeIdSymbolDataColumn, _symbolTypeIdSymbolIsPrefixedDataColumn;

            public ParameterDefinitionDataTable()
            {
                TableName = "ParameterDefinition";
                InitClass();
            }

            public int Count { get { return Rows.Count; } }
            public ParameterDefinitionRow this[int index] { get { return (ParameterDefinitionRow)Rows[index]; } }

            public DataColumn IDColumn { get { return _iDDataColumn; } }
            public DataColumn FamilyFileIDColumn { get { return _parameterDefinitionDataColumnByFK_ParameterDefinition_FamilyFile; } }
            public DataColumn RawDefinitionStringColumn { get { return _rawDefinitionStringDataColumn; } }
            public DataColumn NameColumn { get { return _nameDataColumn; } }
            public DataColumn ColumnIndexColumn { get { return _columnIndexDataColumn; } }
            public DataColumn UnitTypeIDColumn { get { return _unitTypeIDDataColumn; } }
            public DataColumn UnitTypeTextColumn { get { return _unitTypeTextDataColumn; } }
            public DataColumn DisplayUnitTypeIDColumn { get { return _displayUnitTypeIDDataColumn; } }
            public DataColumn DisplayUnitTypeTextColumn { get { return _displayUnitTypeTextDataColumn; } }
            public DataColumn UnitSymbolColumn { get { return _unitSymbolDataColumn; } }
            public DataColumn UnitSymbolIsPrefixedColumn { get { return _unitSymbolIsPrefixedDataColumn; } }
            public DataColumn ErrorsExistColumn { get { return _errorsExistDataColumn; } }
            public DataColumn SpecTypeIdVersionlessColumn { get { return _specTypeIdVersionlessDataColumn; } }
            public DataColumn SpecTypeIdTextColumn { get { return _specTypeIdTextDataColumn; } }
            public DataColumn UnitTypeIdVersionlessColumn { get { return _unitTypeIdVersionlessDataColumn; } }
            public DataColumn UnitTypeIdTextColumn { get { return _unitTypeIdTextDataColumn; } }
            public DataColumn SymbolTypeIdVersionlessColumn { get { return _symbolTypeIdVersionlessDataColumn; } }
            public DataColumn SymbolTypeIdSymbolColumn { get { return _symbolTypeIdSymbolDataColumn; } }
            public DataColumn SymbolTypeIdSymbolIsPrefixedColumn { get { return _symbolTypeIdSymbolIsPrefixedDataColumn; } }

            /// <summary>The rows that are neither deleted nor detached.</summary>
            public ParameterDefinitionRow[] GetValidRows()
            {
                return this.Where(r => r.RowState != DataRowState.Deleted && r.RowState != DataRowState.Detached).ToArray();
            }

            /// <summary>The valid rows in the order of their column in the catalog file.</summary>
            public ParameterDefinitionRow[] GetRowsSortedByColumnIndex()
            {
                return GetValidRows().OrderBy(r => r.ColumnIndex).ToArray();
            }

            protected override Type GetRowType() { return typeof(ParameterDefinitionRow); }

            protected override void OnRowChanged(DataRowChangeEventArgs e)
            {
                base.OnRowChanged(e);
                ParameterDefinitionRowChanged?.Invoke(this, new ParameterDefinitionRowChangeEvent((ParameterDefinitionRow)e.Row, e.Action));
            }

            protected override void OnRowChanging(DataRowChangeEventArgs e)
            {
                base.OnRowChanging(e);
                ParameterDefinitionRowChanging?.Invoke(this, new ParameterDefinitionRowChangeEvent((ParameterDefinitionRow)e.Row, e.Action));
            }

            protected override void OnRowDeleted(DataRowChangeEventArgs e)
            {
                base.OnRowDeleted(e);
                ParameterDefinitionRowDeleted?.Invoke(this, new ParameterDefinitionRowChangeEvent((ParameterDefinitionRow)e.Row, e.Action));
            }

            protected override void OnRowDeleting(DataRowChangeEventArgs e)
            {
                base.OnRowDeleting(e);
                ParameterDefinitionRowDeleting?.Invoke(this, new ParameterDefinitionRowChangeEvent((ParameterDefinitionRow)e.Row, e.Action));
            }
        }

        public delegate void ParameterDefinitionRowChangeEventHandler(object sender, ParameterDefinitionRowChangeEvent e);

        public class ParameterDefinitionRowChangeEvent : EventArgs
        {
            public ParameterDefinitionRowChangeEvent(ParameterDefinitionRow row, DataRowAction action)
            {
                Row = row;
                Action = action;
            }

            public ParameterDefinitionRow Row { get; }
            public DataRowAction Action { get; }
        }

        public class ParameterDefinitionRow : TypedRow
        {
            private readonly ParameterDefinitionDataTable table;
            internal ParameterDefinitionRow(DataRowBuilder rb) : base(rb) { table = (ParameterDefinitionDataTable)Table; }

            public Guid ID { get { return (Guid)this[table.IDColumn]; } set { this[table.IDColumn] = value; } }
            public Guid FamilyFileID { get { return (Guid)this[table.FamilyFileIDColumn]; } set { this[table.FamilyFileIDColumn] = value; } }
            public string RawDefinitionString { get { return (string)this[table.RawDefinitionStringColumn]; } set { this[table.RawDefinitionStringColumn] = value; } }
            public string Name { get { return (string)this[table.NameColumn]; } set { this[table.NameColumn] = value; } }
            public int ColumnIndex { get { return (int)this[table.ColumnIndexColumn]; } set { this[table.ColumnIndexColumn] = value; } }
            public int UnitTypeID { get { return Get<int>(table.UnitTypeIDColumn.ColumnName); } set { this[table.UnitTypeIDColumn] = value; } }
            public string UnitTypeText { get { return Get<string>(table.UnitTypeTextColumn.ColumnName); } set { this[table.UnitTypeTextColumn] = value; } }
            public int DisplayUnitTypeID { get { return Get<int>(table.DisplayUnitTypeIDColumn.ColumnName); } set { this[table.DisplayUnitTypeIDColumn] = value; } }
            public string DisplayUnitTypeText { get { return Get<string>(table.DisplayUnitTypeTextColumn.ColumnName); } set { this[table.DisplayUnitTypeTextColumn] = value; } }
            public string UnitSymbol { get { return Get<string>(table.UnitSymbolColumn.ColumnName); } set { this[table.UnitSymbolColumn] = value; } }
            public bool UnitSymbolIsPrefixed { get { return Get<bool>(table.UnitSymbolIsPrefixedColumn.ColumnName); } set { this[table.UnitSymbolIsPrefixedColumn] = value; } }
            public bool ErrorsExist { get { return (bool)this[table.ErrorsExistColumn]; } set { this[table.ErrorsExistColumn] = value; } }
            public string SpecTypeIdVersionless { get { return Get<string>(table.SpecTypeIdVersionlessColumn.ColumnName); } set { this[table.SpecTypeIdVersionlessColumn] = value; } }
            public string SpecTypeIdText { get { return Get<string>(table.SpecTypeIdTextColumn.ColumnName); } set { this[table.SpecTypeIdTextColumn] = value; } }
            public string UnitTypeIdVersionless { get { return Get<string>(table.UnitTypeIdVersionlessColumn.ColumnName); } set { this[table.UnitTypeIdVersionlessColumn] = value; } }
            public string UnitTypeIdText { get { return Get<string>(table.UnitTypeIdTextColumn.ColumnName); } set { this[table.UnitTypeIdTextColumn] = value; } }
            public string SymbolTypeIdVersionless { get { return Get<string>(table.SymbolTypeIdVersionlessColumn.ColumnName); } set { this[table.SymbolTypeIdVersionlessColumn] = value; } }
            public string SymbolTypeIdSymbol { get { return Get<string>(table.SymbolTypeIdSymbolColumn.ColumnName); } set { this[table.SymbolTypeIdSymbolColumn] = value; } }
            public bool SymbolTypeIdSymbolIsPrefixed { get { return Get<bool>(table.SymbolTypeIdSymbolIsPrefixedColumn.ColumnName); } set { this[table.SymbolTypeIdSymbolIsPrefixedColumn] = value; } }

            public bool IsUnitTypeIDNull() { return IsNull(table.UnitTypeIDColumn); }
            public void SetUnitTypeIDNull() { this[table.UnitTypeIDColumn] = DBNull.Value; }
            public bool IsUnitTypeTextNull() { return IsNull(table.UnitTypeTextColumn); }
            public void SetUnitTypeTextNull() { this[table.UnitTypeTextColumn] = DBNull.Value; }
            public bool IsDisplayUnitTypeIDNull() { return IsNull(table.DisplayUnitTypeIDColumn); }
            public void SetDisplayUnitTypeIDNull() { this[table.DisplayUnitTypeIDColumn] = DBNull.Value; }
            public bool IsDisplayUnitTypeTextNull() { return IsNull(table.DisplayUnitTypeTextColumn); }
            public void SetDisplayUnitTypeTextNull() { this[table.DisplayUnitTypeTextColumn] = DBNull.Value; }
            public bool IsUnitSymbolNull() { return IsNull(table.UnitSymbolColumn); }
            public void SetUnitSymbolNull() { this[table.UnitSymbolColumn] = DBNull.Value; }
            public bool IsUnitSymbolIsPrefixedNull() { return IsNull(table.UnitSymbolIsPrefixedColumn); }
            public void SetUnitSymbolIsPrefixedNull() { this[table.UnitSymbolIsPrefixedColumn] = DBNull.Value; }
            public bool IsSpecTypeIdVersionlessNull() { return IsNull(table.SpecTypeIdVersionlessColumn); }
            public void SetSpecTypeIdVersionlessNull() { this[table.SpecTypeIdVersionlessColumn] = DBNull.Value; }
            public bool IsSpecTypeIdTextNull() { return IsNull(table.SpecTypeIdTextColumn); }
            public void SetSpecTypeIdTextNull() { this[table.SpecTypeIdTextColumn] = DBNull.Value; }
            public bool IsUnitTypeIdVersionlessNull() { return IsNull(table.UnitTypeIdVersionlessColumn); }
            public void SetUnitTypeIdVersionlessNull() { this[table.UnitTypeIdVersionlessColumn] = DBNull.Value; }
            public bool IsUnitTypeIdTextNull() { return IsNull(table.UnitTypeIdTextColumn); }
            public void SetUnitTypeIdTextNull() { this[table.UnitTypeIdTextColumn] = DBNull.Value; }
            public bool IsSymbolTypeIdVersionlessNull() { return IsNull(table.SymbolTypeIdVersionlessColumn); }
            public void SetSymbolTypeIdVersionlessNull() { this[table.SymbolTypeIdVersionlessColumn] = DBNull.Value; }
            public bool IsSymbolTypeIdSymbolNull() { return IsNull(table.SymbolTypeIdSymbolColumn); }
            public void SetSymbolTypeIdSymbolNull() { this[table.SymbolTypeIdSymbolColumn] = DBNull.Value; }
            public bool IsSymbolTypeIdSymbolIsPrefixedNull() { return IsNull(table.SymbolTypeIdSymbolIsPrefixedColumn); }
            public void SetSymbolTypeIdSymbolIsPrefixedNull() { this[table.SymbolTypeIdSymbolIsPrefixedColumn] = DBNull.Value; }

            public FamilyFileRow FamilyFileRow { get { return Parent<FamilyFileRow>("FK_ParameterDefinition_FamilyFile"); } }
            public ParameterValueRow[] GetParameterValueRows() { return Children<ParameterValueRow>("FK_ParameterValue_ParameterDefinition"); }
            public TypeCatalogErrorRow[] GetTypeCatalogErrorRows() { return Children<TypeCatalogErrorRow>("FK_TypeCatalogError_ParameterDefinition"); }
        }

        public class ParameterValueRow : TypedRow
        {
            private readonly ParameterValueDataTable table;
            internal ParameterValueRow(DataRowBuilder rb) : base(rb) { table = (ParameterValueDataTable)Table; }

            public Guid ID { get { return (Guid)this[table.IDColumn]; } set { this[table.IDColumn] = value; } }
            public Guid FamilyTypeID { get { return (Guid)this[table.FamilyTypeIDColumn]; } set { this[table.FamilyTypeIDColumn] = value; } }
            public Guid ParameterDefinitionID { get { return (Guid)this[table.ParameterDefinitionIDColumn]; } set { this[table.ParameterDefinitionIDColumn] = value; } }
            public string RawValueAsString { get { return Get<string>(table.RawValueAsStringColumn.ColumnName); } set { this[table.RawValueAsStringColumn] = value; } }
            public double AsDouble { get { return Get<double>(table.AsDoubleColumn.ColumnName); } set { this[table.AsDoubleColumn] = value; } }
            public string AsValueString { get { return Get<string>(table.AsValueStringColumn.ColumnName); } set { this[table.AsValueStringColumn] = value; } }
            public bool ErrorsExist { get { return (bool)this[table.ErrorsExistColumn]; } set { this[table.ErrorsExistColumn] = value; } }

            public bool IsRawValueAsStringNull() { return IsNull(table.RawValueAsStringColumn); }
            public bool IsAsDoubleNull() { return IsNull(table.AsDoubleColumn); }
            public void SetAsDoubleNull() { this[table.AsDoubleColumn] = DBNull.Value; }
            public bool IsAsValueStringNull() { return IsNull(table.AsValueStringColumn); }
            public void SetAsValueStringNull() { this[table.AsValueStringColumn] = DBNull.Value; }

            public FamilyTypeRow FamilyTypeRow { get { return Parent<FamilyTypeRow>("FK_ParameterValue_FamilyType"); } }
            public ParameterDefinitionRow ParameterDefinitionRow { get { return Parent<ParameterDefinitionRow>("FK_ParameterValue_ParameterDefinition"); } }
        }

        public class TypeCatalogErrorRow : TypedRow
        {
            private readonly TypeCatalogErrorDataTable table;
            internal TypeCatalogErrorRow(DataRowBuilder rb) : base(rb) { table = (TypeCatalogErrorDataTable)Table; }

            public int ID { get { return (int)this[table.IDColumn]; } }
            public int ErrorLevel { get { return (int)this[table.ErrorLevelColumn]; } set { this[table.ErrorLevelColumn] = value; } }
            public string Message { get { return Get<string>(table.MessageColumn.ColumnName); } set { this[table.MessageColumn] = value; } }

            /// <summary>The error level as the ErrorLevel enumeration.</summary>
            public TELBEZO.Revit.TypeCatalogData.ErrorLevel ErrorLevelEnum
            {
                get { return (TELBEZO.Revit.TypeCatalogData.ErrorLevel)ErrorLevel; }
                set { ErrorLevel = (int)value; }
            }

            public FamilyFileRow FamilyFileRow { get { return Parent<FamilyFileRow>("FK_TypeCatalogError_FamilyFile"); } }
            public FamilyTypeRow FamilyTypeRow { get { return Parent<FamilyTypeRow>("FK_TypeCatalogError_FamilyType"); } }
            public ParameterDefinitionRow ParameterDefinitionRow { get { return Parent<ParameterDefinitionRow>("FK_TypeCatalogError_ParameterDefinition"); } }
        }
    }
}
