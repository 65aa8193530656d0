// Written from the callers (TELBEZO.Revit.FamilyUtils' ParameterFunctions and TypeCatalogFunctions): the parts of
// ParamValuesForAllTypesDS they use that no piece holds: the Type and TypeCreationError tables, the typed
// AddParameterRow (its arguments are the Parameter table's columns in the order the Designer piece creates them:
// type name, name, group id, group enum name, ..., spec type id name) and the ParameterRow members named by those columns.
// The two tables are put on the data set when first asked for.
using System;
using System.Data;
using System.Linq;

namespace TELBEZO.Revit.FamilyUtilsData
{
    public partial class ParamValuesForAllTypesDS
    {
        private TypeDataTable tableType;
        private TypeCreationErrorDataTable tableTypeCreationError;

        public TypeDataTable Type => tableType ?? (tableType = (TypeDataTable)(Tables.Contains("Type") ? Tables["Type"] : Add(new TypeDataTable())));

        public TypeCreationErrorDataTable TypeCreationError => tableTypeCreationError ?? (tableTypeCreationError =
            (TypeCreationErrorDataTable)(Tables.Contains("TypeCreationError") ? Tables["TypeCreationError"] : Add(new TypeCreationErrorDataTable())));

        private DataTable Add(DataTable table) { Tables.Add(table); return table; }

        public partial class ParameterDataTable
        {
            public ParameterRow AddParameterRow(TypeRow parentTypeRow, string Name, int GroupID, string GroupEnumName, string GroupName, int ParameterTypeID,
                string ParameterTypeName, int StorageType, string StorageTypeName, bool IsInstance, bool IsDeterminedByFormula, string Formula, string ValueAsString,
                double ValueInSystemUnits, bool IsReadOnly, bool CanAssignFormula, int ParameterDefinitionTypeID, string ParameterDefinitionTypeName,
                string SharedParameterGUID, bool SharedParameterIsVisible, bool IsLockable, bool IsLocked, int DisplayUnitTypeID, string DisplayUnitLabel,
                string UnitTypeIdVersionless, string UnitTypeIdName, string GroupTypeIdVersionless, string GroupTypeIdName, string SpecTypeIdVersionless, string SpecTypeIdName)
            {
                ParameterRow row = NewParameterRow();
                row.ItemArray = new object[] { parentTypeRow?.TypeName, Name, GroupID, GroupEnumName, GroupName, ParameterTypeID, ParameterTypeName, StorageType,
                    StorageTypeName, IsInstance, IsDeterminedByFormula, Formula, ValueAsString, ValueInSystemUnits, IsReadOnly, CanAssignFormula,
                    ParameterDefinitionTypeID, ParameterDefinitionTypeName, SharedParameterGUID, SharedParameterIsVisible, IsLockable, IsLocked,
                    DisplayUnitTypeID, DisplayUnitLabel, UnitTypeIdVersionless, UnitTypeIdName, GroupTypeIdVersionless, GroupTypeIdName, SpecTypeIdVersionless, SpecTypeIdName };
                Rows.Add(row);
                return row;
            }
        }

        public partial class ParameterRow
        {
            private ParameterDataTable ParameterTable => (ParameterDataTable)Table;

            public string TypeName { get { return IsNull(ParameterTable.PrimaryKeyColumn) ? null : (string)this[ParameterTable.PrimaryKeyColumn]; } set { this[ParameterTable.PrimaryKeyColumn] = value; } }

            public string Name { get { return IsNull(ParameterTable.SecondaryKeyColumn) ? null : (string)this[ParameterTable.SecondaryKeyColumn]; } set { this[ParameterTable.SecondaryKeyColumn] = value; } }

            public string GroupEnumName { get { return IsNull(ParameterTable.TextColumnOne) ? null : (string)this[ParameterTable.TextColumnOne]; } set { this[ParameterTable.TextColumnOne] = value; } }

            public string ValueAsString { get { return IsNull(ParameterTable.TextColumnSix) ? null : (string)this[ParameterTable.TextColumnSix]; } set { this[ParameterTable.TextColumnSix] = value; } }

            public bool IsValueAsStringNull() => IsNull(ParameterTable.TextColumnSix);

            public void SetValueAsStringNull() => this[ParameterTable.TextColumnSix] = Convert.DBNull;

            public void SetGroupIDNull() => this[ParameterTable.IntColumnOne] = Convert.DBNull;

            public void SetParameterTypeIDNull() => this[ParameterTable.IntColumnTwo] = Convert.DBNull;

            public void SetValueInSystemUnitsNull() => this[ParameterTable.DoubleColumn] = Convert.DBNull;

            public void SetSharedParameterGUIDNull() => this[ParameterTable.IdentifierColumn] = Convert.DBNull;

            public void SetDisplayUnitTypeIDNull() => this[ParameterTable.IntColumnFive] = Convert.DBNull;
        }

        public class TypeDataTable : TypedTableBase<TypeRow>
        {
            public TypeDataTable()
            {
                TableName = "Type";
                Columns.Add("TypeName", typeof(string));
            }

            public TypeRow this[int index] => (TypeRow)Rows[index];

            public TypeRow AddTypeRow(string TypeName)
            {
                TypeRow row = (TypeRow)NewRow();
                row.TypeName = TypeName;
                Rows.Add(row);
                return row;
            }

            public TypeRow FindByTypeName(string TypeName) =>
                this.FirstOrDefault(r => r.RowState != DataRowState.Deleted && r.TypeName == TypeName);

            protected override DataTable CreateInstance() => new TypeDataTable();

            protected override Type GetRowType() => typeof(TypeRow);

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new TypeRow(builder);
        }

        public class TypeRow : DataRow
        {
            internal TypeRow(DataRowBuilder rb) : base(rb) { }

            /// <summary>Renaming a type renames it on its parameter and error rows too.</summary>
            public string TypeName
            {
                get { return IsNull("TypeName") ? null : (string)this["TypeName"]; }
                set
                {
                    string oldName = IsNull("TypeName") ? null : (string)this["TypeName"];
                    this["TypeName"] = value;
                    if (oldName == null || !(Table.DataSet is ParamValuesForAllTypesDS dataSet)) return;
                    foreach (ParameterRow row in dataSet.Parameter.Where(r => r.RowState != DataRowState.Deleted && r.TypeName == oldName).ToList()) row.TypeName = value;
                    foreach (TypeCreationErrorRow row in GetTypeCreationErrorRows(oldName)) row.TypeName = value;
                }
            }

            public TypeCreationErrorRow[] GetTypeCreationErrorRows() => GetTypeCreationErrorRows(TypeName);

            private TypeCreationErrorRow[] GetTypeCreationErrorRows(string typeName) =>
                Table.DataSet is ParamValuesForAllTypesDS dataSet
                    ? dataSet.TypeCreationError.Where(r => r.RowState != DataRowState.Deleted && r.TypeName == typeName).ToArray()
                    : new TypeCreationErrorRow[0];
        }

        public class TypeCreationErrorDataTable : TypedTableBase<TypeCreationErrorRow>
        {
            public TypeCreationErrorDataTable()
            {
                TableName = "TypeCreationError";
                Columns.Add("ID", typeof(Guid));
                Columns.Add("TypeName", typeof(string));
                Columns.Add("ParameterName", typeof(string));
                Columns.Add("ErrorLevel", typeof(int));
                Columns.Add("Message", typeof(string));
            }

            public TypeCreationErrorRow AddTypeCreationErrorRow(Guid ID, TypeRow parentTypeRow, string ParameterName, int ErrorLevel, string Message)
            {
                TypeCreationErrorRow row = (TypeCreationErrorRow)NewRow();
                row.ItemArray = new object[] { ID, parentTypeRow?.TypeName, ParameterName, ErrorLevel, Message };
                Rows.Add(row);
                return row;
            }

            protected override DataTable CreateInstance() => new TypeCreationErrorDataTable();

            protected override Type GetRowType() => typeof(TypeCreationErrorRow);

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new TypeCreationErrorRow(builder);
        }

        public class TypeCreationErrorRow : DataRow
        {
            internal TypeCreationErrorRow(DataRowBuilder rb) : base(rb) { }

            public Guid ID => (Guid)this["ID"];

            public string TypeName { get { return IsNull("TypeName") ? null : (string)this["TypeName"]; } set { this["TypeName"] = value; } }

            public string ParameterName => IsNull("ParameterName") ? null : (string)this["ParameterName"];

            public void SetParameterNameNull() => this["ParameterName"] = Convert.DBNull;

            public int ErrorLevel => (int)this["ErrorLevel"];

            public string Message => IsNull("Message") ? null : (string)this["Message"];
        }
    }
}
