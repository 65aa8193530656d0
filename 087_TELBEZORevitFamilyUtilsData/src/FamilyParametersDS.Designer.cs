// Typed DataSet FamilyParametersDS, hand-written with the members its callers use
// (103 ParameterFunctions, 166/167 ParameterJammer): one FamilyParameter table keyed by Name.
using System.Data;

namespace TELBEZO.Revit.FamilyUtilsData
{
    public partial class FamilyParametersDS : DataSet
    {
        private FamilyParameterDataTable tableFamilyParameter;

        public FamilyParametersDS()
        {
            DataSetName = "FamilyParametersDS";
            tableFamilyParameter = new FamilyParameterDataTable();
            Tables.Add(tableFamilyParameter);
        }

        public FamilyParameterDataTable FamilyParameter { get { return tableFamilyParameter; } }

        public override DataSet Clone()
        {
            FamilyParametersDS cln = (FamilyParametersDS)base.Clone();
            cln.InitVars();
            return cln;
        }

        internal void InitVars()
        {
            tableFamilyParameter = (FamilyParameterDataTable)Tables["FamilyParameter"];
            if (tableFamilyParameter != null)
            {
                tableFamilyParameter.InitVars();
            }
        }

        public partial class FamilyParameterDataTable : TypedTableBase<FamilyParameterRow>
        {
            internal DataColumn columnName, columnParameterType, columnParameterTypeName, columnParameterGroup, columnParameterGroupName,
                columnDefinitionType, columnDefinitionTypeName, columnGUID, columnStorageType, columnStorageTypeName,
                columnDisplayUnitType, columnDisplayUnitTypeName, columnIsReadOnly, columnIsDeterminedByFormula, columnIsInstance,
                columnIsLocked, columnCanAssignFormula, columnFormula, columnUnitTypeIdVersionless, columnUnitTypeIdName,
                columnSpecTypeIdVersionless, columnSpecTypeIdName, columnGroupTypeIdVersionless, columnGroupTypeIdName,
                columnIsBuiltInCategory, columnFamilyTypeCategoryID;

            public FamilyParameterDataTable()
            {
                TableName = "FamilyParameter";
                BeginInit();
                InitClass();
                EndInit();
            }

            public int Count { get { return Rows.Count; } }

            public FamilyParameterRow this[int index] { get { return (FamilyParameterRow)Rows[index]; } }

            public FamilyParameterRow AddFamilyParameterRow(string Name, int ParameterType, string ParameterTypeName, int ParameterGroup,
                string ParameterGroupName, int DefinitionType, string DefinitionTypeName, string GUID, int StorageType, string StorageTypeName,
                int DisplayUnitType, string DisplayUnitTypeName, bool IsReadOnly, bool IsDeterminedByFormula, bool IsInstance, bool IsLocked,
                bool CanAssignFormula, string Formula, string UnitTypeIdVersionless, string UnitTypeIdName, string SpecTypeIdVersionless,
                string SpecTypeIdName, string GroupTypeIdVersionless, string GroupTypeIdName, bool IsBuiltInCategory, long FamilyTypeCategoryID)
            {
                FamilyParameterRow row = (FamilyParameterRow)NewRow();
                row.ItemArray = new object[] {
                    Name, ParameterType, ParameterTypeName, ParameterGroup, ParameterGroupName, DefinitionType, DefinitionTypeName, GUID,
                    StorageType, StorageTypeName, DisplayUnitType, DisplayUnitTypeName, IsReadOnly, IsDeterminedByFormula, IsInstance, IsLocked,
                    CanAssignFormula, Formula, UnitTypeIdVersionless, UnitTypeIdName, SpecTypeIdVersionless, SpecTypeIdName,
                    GroupTypeIdVersionless, GroupTypeIdName, IsBuiltInCategory, FamilyTypeCategoryID};
                Rows.Add(row);
                return row;
            }

            public FamilyParameterRow FindByName(string Name)
            {
                return (FamilyParameterRow)Rows.Find(new object[] { Name });
            }

            public override DataTable Clone()
            {
                FamilyParameterDataTable cln = (FamilyParameterDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() { return new FamilyParameterDataTable(); }

            internal void InitVars()
            {
                columnName = Columns["Name"];
                columnParameterType = Columns["ParameterType"];
                columnParameterTypeName = Columns["ParameterTypeName"];
                columnParameterGroup = Columns["ParameterGroup"];
                columnParameterGroupName = Columns["ParameterGroupName"];
                columnDefinitionType = Columns["DefinitionType"];
                columnDefinitionTypeName = Columns["DefinitionTypeName"];
                columnGUID = Columns["GUID"];
                columnStorageType = Columns["StorageType"];
                columnStorageTypeName = Columns["StorageTypeName"];
                columnDisplayUnitType = Columns["DisplayUnitType"];
                columnDisplayUnitTypeName = Columns["DisplayUnitTypeName"];
                columnIsReadOnly = Columns["IsReadOnly"];
                columnIsDeterminedByFormula = Columns["IsDeterminedByFormula"];
                columnIsInstance = Columns["IsInstance"];
                columnIsLocked = Columns["IsLocked"];
                columnCanAssignFormula = Columns["CanAssignFormula"];
                columnFormula = Columns["Formula"];
                columnUnitTypeIdVersionless = Columns["UnitTypeIdVersionless"];
                columnUnitTypeIdName = Columns["UnitTypeIdName"];
                columnSpecTypeIdVersionless = Columns["SpecTypeIdVersionless"];
                columnSpecTypeIdName = Columns["SpecTypeIdName"];
                columnGroupTypeIdVersionless = Columns["GroupTypeIdVersionless"];
                columnGroupTypeIdName = Columns["GroupTypeIdName"];
                columnIsBuiltInCategory = Columns["IsBuiltInCategory"];
                columnFamilyTypeCategoryID = Columns["FamilyTypeCategoryID"];
            }

            private DataColumn Add(string name, System.Type type)
            {
                DataColumn column = new DataColumn(name, type, null, MappingType.Element);
                Columns.Add(column);
                return column;
            }

            private void InitClass()
            {
                columnName = Add("Name", typeof(string));
                columnParameterType = Add("ParameterType", typeof(int));
                columnParameterTypeName = Add("ParameterTypeName", typeof(string));
                columnParameterGroup = Add("ParameterGroup", typeof(int));
                columnParameterGroupName = Add("ParameterGroupName", typeof(string));
                columnDefinitionType = Add("DefinitionType", typeof(int));
                columnDefinitionTypeName = Add("DefinitionTypeName", typeof(string));
                columnGUID = Add("GUID", typeof(string));
                columnStorageType = Add("StorageType", typeof(int));
                columnStorageTypeName = Add("StorageTypeName", typeof(string));
                columnDisplayUnitType = Add("DisplayUnitType", typeof(int));
                columnDisplayUnitTypeName = Add("DisplayUnitTypeName", typeof(string));
                columnIsReadOnly = Add("IsReadOnly", typeof(bool));
                columnIsDeterminedByFormula = Add("IsDeterminedByFormula", typeof(bool));
                columnIsInstance = Add("IsInstance", typeof(bool));
                columnIsLocked = Add("IsLocked", typeof(bool));
                columnCanAssignFormula = Add("CanAssignFormula", typeof(bool));
                columnFormula = Add("Formula", typeof(string));
                columnUnitTypeIdVersionless = Add("UnitTypeIdVersionless", typeof(string));
                columnUnitTypeIdName = Add("UnitTypeIdName", typeof(string));
                columnSpecTypeIdVersionless = Add("SpecTypeIdVersionless", typeof(string));
                columnSpecTypeIdName = Add("SpecTypeIdName", typeof(string));
                columnGroupTypeIdVersionless = Add("GroupTypeIdVersionless", typeof(string));
                columnGroupTypeIdName = Add("GroupTypeIdName", typeof(string));
                columnIsBuiltInCategory = Add("IsBuiltInCategory", typeof(bool));
                columnFamilyTypeCategoryID = Add("FamilyTypeCategoryID", typeof(long));
                Constraints.Add(new UniqueConstraint("FamilyParameterKey", new DataColumn[] { columnName }, true));
                columnName.AllowDBNull = false;
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new FamilyParameterRow(builder); }

            protected override System.Type GetRowType() { return typeof(FamilyParameterRow); }
        }

        public partial class FamilyParameterRow : DataRow
        {
            private FamilyParameterDataTable tableFamilyParameter;

            internal FamilyParameterRow(DataRowBuilder rb) : base(rb)
            {
                tableFamilyParameter = (FamilyParameterDataTable)Table;
            }

            public string Name
            {
                get { return (string)this[tableFamilyParameter.columnName]; }
                set { this[tableFamilyParameter.columnName] = value; }
            }

            public int ParameterType
            {
                get { return TypedRowValue.Get<int>(this, tableFamilyParameter.columnParameterType); }
                set { this[tableFamilyParameter.columnParameterType] = value; }
            }

            public string ParameterTypeName
            {
                get { return TypedRowValue.Get<string>(this, tableFamilyParameter.columnParameterTypeName); }
                set { this[tableFamilyParameter.columnParameterTypeName] = value; }
            }

            public int ParameterGroup
            {
                get { return TypedRowValue.Get<int>(this, tableFamilyParameter.columnParameterGroup); }
                set { this[tableFamilyParameter.columnParameterGroup] = value; }
            }

            public string ParameterGroupName
            {
                get { return TypedRowValue.Get<string>(this, tableFamilyParameter.columnParameterGroupName); }
                set { this[tableFamilyParameter.columnParameterGroupName] = value; }
            }

            public int DefinitionType
            {
                get { return TypedRowValue.Get<int>(this, tableFamilyParameter.columnDefinitionType); }
                set { this[tableFamilyParameter.columnDefinitionType] = value; }
            }

            public string GUID
            {
                get { return TypedRowValue.Get<string>(this, tableFamilyParameter.columnGUID); }
                set { this[tableFamilyParameter.columnGUID] = value; }
            }

            public int StorageType
            {
                get { return TypedRowValue.Get<int>(this, tableFamilyParameter.columnStorageType); }
                set { this[tableFamilyParameter.columnStorageType] = value; }
            }

            public string StorageTypeName
            {
                get { return TypedRowValue.Get<string>(this, tableFamilyParameter.columnStorageTypeName); }
                set { this[tableFamilyParameter.columnStorageTypeName] = value; }
            }

            public string Formula
            {
                get { return TypedRowValue.Get<string>(this, tableFamilyParameter.columnFormula); }
                set { this[tableFamilyParameter.columnFormula] = value; }
            }

            public string SpecTypeIdName
            {
                get { return TypedRowValue.Get<string>(this, tableFamilyParameter.columnSpecTypeIdName); }
                set { this[tableFamilyParameter.columnSpecTypeIdName] = value; }
            }

            public bool IsInstance
            {
                get { return TypedRowValue.Get<bool>(this, tableFamilyParameter.columnIsInstance); }
                set { this[tableFamilyParameter.columnIsInstance] = value; }
            }

            public string SpecTypeIdVersionless
            {
                get { return TypedRowValue.Get<string>(this, tableFamilyParameter.columnSpecTypeIdVersionless); }
                set { this[tableFamilyParameter.columnSpecTypeIdVersionless] = value; }
            }

            public string GroupTypeIdVersionless
            {
                get { return TypedRowValue.Get<string>(this, tableFamilyParameter.columnGroupTypeIdVersionless); }
                set { this[tableFamilyParameter.columnGroupTypeIdVersionless] = value; }
            }

            public string GroupTypeIdName
            {
                get { return TypedRowValue.Get<string>(this, tableFamilyParameter.columnGroupTypeIdName); }
                set { this[tableFamilyParameter.columnGroupTypeIdName] = value; }
            }

            public bool IsParameterTypeNull() { return IsNull(tableFamilyParameter.columnParameterType); }
            public void SetParameterTypeNull() { this[tableFamilyParameter.columnParameterType] = System.DBNull.Value; }
            public bool IsParameterTypeNameNull() { return IsNull(tableFamilyParameter.columnParameterTypeName); }
            public void SetParameterTypeNameNull() { this[tableFamilyParameter.columnParameterTypeName] = System.DBNull.Value; }
            public bool IsParameterGroupNull() { return IsNull(tableFamilyParameter.columnParameterGroup); }
            public void SetParameterGroupNull() { this[tableFamilyParameter.columnParameterGroup] = System.DBNull.Value; }
            public bool IsParameterGroupNameNull() { return IsNull(tableFamilyParameter.columnParameterGroupName); }
            public void SetParameterGroupNameNull() { this[tableFamilyParameter.columnParameterGroupName] = System.DBNull.Value; }
            public void SetDisplayUnitTypeNull() { this[tableFamilyParameter.columnDisplayUnitType] = System.DBNull.Value; }
            public void SetDisplayUnitTypeNameNull() { this[tableFamilyParameter.columnDisplayUnitTypeName] = System.DBNull.Value; }
            public void SetUnitTypeIdVersionlessNull() { this[tableFamilyParameter.columnUnitTypeIdVersionless] = System.DBNull.Value; }
            public void SetUnitTypeIdNameNull() { this[tableFamilyParameter.columnUnitTypeIdName] = System.DBNull.Value; }
            public bool IsSpecTypeIdVersionlessNull() { return IsNull(tableFamilyParameter.columnSpecTypeIdVersionless); }
            public void SetSpecTypeIdVersionlessNull() { this[tableFamilyParameter.columnSpecTypeIdVersionless] = System.DBNull.Value; }
            public bool IsSpecTypeIdNameNull() { return IsNull(tableFamilyParameter.columnSpecTypeIdName); }
            public void SetSpecTypeIdNameNull() { this[tableFamilyParameter.columnSpecTypeIdName] = System.DBNull.Value; }
            public bool IsGroupTypeIdVersionlessNull() { return IsNull(tableFamilyParameter.columnGroupTypeIdVersionless); }
            public void SetGroupTypeIdVersionlessNull() { this[tableFamilyParameter.columnGroupTypeIdVersionless] = System.DBNull.Value; }
            public bool IsGroupTypeIdNameNull() { return IsNull(tableFamilyParameter.columnGroupTypeIdName); }
            public void SetGroupTypeIdNameNull() { this[tableFamilyParameter.columnGroupTypeIdName] = System.DBNull.Value; }
            public void SetFamilyTypeCategoryIDNull() { this[tableFamilyParameter.columnFamilyTypeCategoryID] = System.DBNull.Value; }
        }
    }
}
