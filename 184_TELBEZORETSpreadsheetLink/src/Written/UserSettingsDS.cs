// UserSettingsDS: the settings of the older version (one category per element id), read only to be converted into
// UserSettings2DS; in its plainest form: the tables and columns the conversion reads.
using System.Data;

namespace TELBEZO.RET.SpreadsheetLink
{
    public class UserSettingsDS : DataSet
    {
        public UserSettingsDS()
        {
            DataSetName = "UserSettingsDS";
            Tables.Add(Category = new CategoryDataTable());
            Tables.Add(Parameter = new ParameterDataTable());
            Tables.Add(Filter = new FilterDataTable());
            Tables.Add(ParameterFilter = new ParameterFilterDataTable());
            Tables.Add(LevelFilter = new LevelFilterDataTable());
            foreach (DataTable child in new DataTable[] { Parameter, Filter, ParameterFilter, LevelFilter })
                this.Relate("Category_" + child.TableName, Category, child, "ElementID", "CategoryElementID");
        }

        public CategoryDataTable Category { get; }
        public ParameterDataTable Parameter { get; }
        public FilterDataTable Filter { get; }
        public ParameterFilterDataTable ParameterFilter { get; }
        public LevelFilterDataTable LevelFilter { get; }

        public class CategoryDataTable : TypedTable<CategoryRow>
        {
            public CategoryDataTable() : base("Category", b => new CategoryRow(b),
                "ElementID", typeof(int), "Name", typeof(string), "IsSchedule", typeof(bool), "IsKeySchedule", typeof(bool)) { Key("ElementID"); }
        }

        public class CategoryRow : TypedRow
        {
            internal CategoryRow(DataRowBuilder b) : base(b) { }
            public int ElementID => Get<int>("ElementID");
            public string Name => Get<string>("Name");
            public bool IsSchedule => Get<bool>("IsSchedule");
            public bool IsKeySchedule => Get<bool>("IsKeySchedule");
            public ParameterRow[] GetParameterRows() => Children<ParameterRow>("Category_Parameter");
            public FilterRow[] GetFilterRows() => Children<FilterRow>("Category_Filter");
            public ParameterFilterRow[] GetParameterFilterRows() => Children<ParameterFilterRow>("Category_ParameterFilter");
            public LevelFilterRow[] GetLevelFilterRows() => Children<LevelFilterRow>("Category_LevelFilter");
        }

        public class ParameterDataTable : TypedTable<ParameterRow>
        {
            public ParameterDataTable() : base("Parameter", b => new ParameterRow(b),
                "Name", typeof(string), "IsInstance", typeof(bool), "CategoryElementID", typeof(int), "IsCalculated", typeof(bool),
                "Formula", typeof(string)) { }
        }

        public class ParameterRow : TypedRow
        {
            internal ParameterRow(DataRowBuilder b) : base(b) { }
            public string Name => Get<string>("Name");
            public bool IsInstance => Get<bool>("IsInstance");
            public bool IsCalculated => Get<bool>("IsCalculated");
            // A plain parameter has no formula: read as none, which the current layout keeps as its null formula.
            public string Formula => IsNull("Formula") ? null : Get<string>("Formula");
        }

        public class FilterDataTable : TypedTable<FilterRow>
        {
            public FilterDataTable() : base("Filter", b => new FilterRow(b),
                "CategoryElementID", typeof(int), "IsDesignOptionPrimaryFilterEnabled", typeof(bool), "IsActiveViewFilterEnabled", typeof(bool),
                "LogicalFilterAny", typeof(bool), "IsLevelFilterEnabled", typeof(bool), "IsPhaseCreatedFilterEnabled", typeof(bool),
                "PhaseCreatedName", typeof(string), "IsPhaseDemolishedFilterEnabled", typeof(bool), "PhaseDemolishedName", typeof(string),
                "IsPhaseExistedFilterEnabled", typeof(bool), "PhaseExistedName", typeof(string)) { }
        }

        public class FilterRow : TypedRow
        {
            internal FilterRow(DataRowBuilder b) : base(b) { }
            public bool IsDesignOptionPrimaryFilterEnabled => Get<bool>("IsDesignOptionPrimaryFilterEnabled");
            public bool IsActiveViewFilterEnabled => Get<bool>("IsActiveViewFilterEnabled");
            public bool LogicalFilterAny => Get<bool>("LogicalFilterAny");
            public bool IsLevelFilterEnabled => Get<bool>("IsLevelFilterEnabled");
            public bool IsPhaseCreatedFilterEnabled => Get<bool>("IsPhaseCreatedFilterEnabled");
            public string PhaseCreatedName => Get<string>("PhaseCreatedName");
            public bool IsPhaseDemolishedFilterEnabled => Get<bool>("IsPhaseDemolishedFilterEnabled");
            public string PhaseDemolishedName => Get<string>("PhaseDemolishedName");
            public bool IsPhaseExistedFilterEnabled => Get<bool>("IsPhaseExistedFilterEnabled");
            public string PhaseExistedName => Get<string>("PhaseExistedName");
        }

        public class ParameterFilterDataTable : TypedTable<ParameterFilterRow>
        {
            public ParameterFilterDataTable() : base("ParameterFilter", b => new ParameterFilterRow(b),
                "FilterOrder", typeof(int), "CategoryElementID", typeof(int), "Name", typeof(string), "IsInstance", typeof(bool),
                "ParameterTypeID", typeof(int), "ComparisonOperator", typeof(int), "ValueAsString", typeof(string),
                "ValueInSystemUnits", typeof(decimal), "IsFilterEnabled", typeof(bool)) { }
        }

        public class ParameterFilterRow : TypedRow
        {
            internal ParameterFilterRow(DataRowBuilder b) : base(b) { }
            public int FilterOrder => Get<int>("FilterOrder");
            public string Name => Get<string>("Name");
            public bool IsInstance => Get<bool>("IsInstance");
            public int ParameterTypeID => Get<int>("ParameterTypeID");
            public int ComparisonOperator => Get<int>("ComparisonOperator");
            public string ValueAsString => Get<string>("ValueAsString");
            public decimal ValueInSystemUnits => Get<decimal>("ValueInSystemUnits");
            public bool IsFilterEnabled => Get<bool>("IsFilterEnabled");
        }

        public class LevelFilterDataTable : TypedTable<LevelFilterRow>
        {
            public LevelFilterDataTable() : base("LevelFilter", b => new LevelFilterRow(b), "LevelName", typeof(string), "CategoryElementID", typeof(int)) { }
        }

        public class LevelFilterRow : TypedRow
        {
            internal LevelFilterRow(DataRowBuilder b) : base(b) { }
            public string LevelName => Get<string>("LevelName");
        }
    }
}
