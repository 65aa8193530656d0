using System;
using System.Data;

namespace TELBEZO.Revit.UserControls
{
    /// <summary>
    /// Typed data set of how a project filter is applied (written from its callers; only the members they call):
    /// ApplicationLevel (one row, set by Initialize), FilterForCategories (the categories filtered) and
    /// ParameterFilter (one row a parameter criterion).
    /// </summary>
    public partial class ParameterFilteringSettingsForProjectsDS : DataSet
    {
        public ParameterFilteringSettingsForProjectsDS()
        {
            DataSetName = "ParameterFilteringSettingsForProjectsDS";
            Tables.Add(new ApplicationLevelDataTable());
            Tables.Add(new FilterForCategoriesDataTable());
            Tables.Add(new ParameterFilterDataTable());
        }

        public ApplicationLevelDataTable ApplicationLevel { get { return (ApplicationLevelDataTable)Tables["ApplicationLevel"]; } }
        public FilterForCategoriesDataTable FilterForCategories { get { return (FilterForCategoriesDataTable)Tables["FilterForCategories"]; } }
        public ParameterFilterDataTable ParameterFilter { get { return (ParameterFilterDataTable)Tables["ParameterFilter"]; } }

        /// <summary>True once the single ApplicationLevel row is there.</summary>
        public bool HasBeenInitialized { get { return ApplicationLevel.Count == 1; } }

        /// <summary>Clears the settings and adds the ApplicationLevel row with its defaults (all filters required, case-insensitive, no additional parameters).</summary>
        public void Initialize()
        {
            Clear();
            ApplicationLevelRow row = (ApplicationLevelRow)ApplicationLevel.NewRow();
            row.AllActiveFiltersRequired = true;
            row.CaseSensitiveStringCompares = false;
            row.IncludeAdditionalParameters = false;
            ApplicationLevel.Rows.Add(row);
        }

        public class ApplicationLevelDataTable : TypedTableBase<ApplicationLevelRow>
        {
            public ApplicationLevelDataTable()
            {
                TableName = "ApplicationLevel";
                Columns.Add("AllActiveFiltersRequired", typeof(bool));
                Columns.Add("CaseSensitiveStringCompares", typeof(bool));
                Columns.Add("IncludeAdditionalParameters", typeof(bool));
            }

            public ApplicationLevelRow this[int index] { get { return (ApplicationLevelRow)Rows[index]; } }
            public int Count { get { return Rows.Count; } }
            protected override DataTable CreateInstance() { return new ApplicationLevelDataTable(); }
            protected override Type GetRowType() { return typeof(ApplicationLevelRow); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ApplicationLevelRow(builder); }
        }

        public class ApplicationLevelRow : DataRow
        {
            internal ApplicationLevelRow(DataRowBuilder builder) : base(builder) { }
            public bool AllActiveFiltersRequired { get { return (bool)this["AllActiveFiltersRequired"]; } set { this["AllActiveFiltersRequired"] = value; } }
            public bool CaseSensitiveStringCompares { get { return (bool)this["CaseSensitiveStringCompares"]; } set { this["CaseSensitiveStringCompares"] = value; } }
            public bool IncludeAdditionalParameters { get { return (bool)this["IncludeAdditionalParameters"]; } set { this["IncludeAdditionalParameters"] = value; } }
        }

        public class FilterForCategoriesDataTable : TypedTableBase<FilterForCategoriesRow>
        {
            public FilterForCategoriesDataTable()
            {
                TableName = "FilterForCategories";
                Columns.Add("CategoryID", typeof(int));
                PrimaryKey = new[] { Columns["CategoryID"] };
            }

            public FilterForCategoriesRow this[int index] { get { return (FilterForCategoriesRow)Rows[index]; } }
            public int Count { get { return Rows.Count; } }

            public FilterForCategoriesRow AddFilterForCategoriesRow(int categoryID)
            {
                FilterForCategoriesRow row = (FilterForCategoriesRow)NewRow();
                row.CategoryID = categoryID;
                Rows.Add(row);
                return row;
            }

            protected override DataTable CreateInstance() { return new FilterForCategoriesDataTable(); }
            protected override Type GetRowType() { return typeof(FilterForCategoriesRow); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new FilterForCategoriesRow(builder); }
        }

        public class FilterForCategoriesRow : DataRow
        {
            internal FilterForCategoriesRow(DataRowBuilder builder) : base(builder) { }
            public int CategoryID { get { return (int)this["CategoryID"]; } set { this["CategoryID"] = value; } }
        }

        public class ParameterFilterDataTable : TypedTableBase<ParameterFilterRow>
        {
            public ParameterFilterDataTable()
            {
                TableName = "ParameterFilter";
                Columns.Add("Include", typeof(bool));
                Columns.Add("ParameterName", typeof(string));
                Columns.Add("ParameterTypeID", typeof(int));
                Columns.Add("OperatorID", typeof(int));
                Columns.Add("ComparisonValueAsString", typeof(string));
                Columns.Add("BuiltInParameterID", typeof(int));
                Columns.Add("SpecTypeIdTypeIdVersionless", typeof(string));
                Columns.Add("ParameterTypeIdTypeIdVersionless", typeof(string));
            }

            public ParameterFilterRow this[int index] { get { return (ParameterFilterRow)Rows[index]; } }

            public ParameterFilterRow AddParameterFilterRow(bool include, string parameterName, int parameterTypeID, int operatorID,
                string comparisonValueAsString, int builtInParameterID, string specTypeIdTypeIdVersionless, string parameterTypeIdTypeIdVersionless)
            {
                ParameterFilterRow row = (ParameterFilterRow)NewRow();
                row.ItemArray = new object[] { include, parameterName, parameterTypeID, operatorID, comparisonValueAsString,
                                               builtInParameterID, specTypeIdTypeIdVersionless, parameterTypeIdTypeIdVersionless };
                Rows.Add(row);
                return row;
            }

            protected override DataTable CreateInstance() { return new ParameterFilterDataTable(); }
            protected override Type GetRowType() { return typeof(ParameterFilterRow); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ParameterFilterRow(builder); }
        }

        public class ParameterFilterRow : DataRow
        {
            internal ParameterFilterRow(DataRowBuilder builder) : base(builder) { }
            public bool Include { get { return (bool)this["Include"]; } set { this["Include"] = value; } }
            public string ParameterName { get { return (string)this["ParameterName"]; } set { this["ParameterName"] = value; } }
            public int ParameterTypeID { get { return (int)this["ParameterTypeID"]; } set { this["ParameterTypeID"] = value; } }
            public int OperatorID { get { return (int)this["OperatorID"]; } set { this["OperatorID"] = value; } }
            public string ComparisonValueAsString { get { return (string)this["ComparisonValueAsString"]; } set { this["ComparisonValueAsString"] = value; } }
            public int BuiltInParameterID { get { return (int)this["BuiltInParameterID"]; } set { this["BuiltInParameterID"] = value; } }
            public bool IsBuiltInParameterIDNull() { return IsNull("BuiltInParameterID"); }
            public void SetBuiltInParameterIDNull() { this["BuiltInParameterID"] = DBNull.Value; }
            public string ParameterTypeIdTypeIdVersionless { get { return (string)this["ParameterTypeIdTypeIdVersionless"]; } set { this["ParameterTypeIdTypeIdVersionless"] = value; } }
            public void SetParameterTypeIdTypeIdVersionlessNull() { this["ParameterTypeIdTypeIdVersionless"] = DBNull.Value; }
            public void SetSpecTypeIdTypeIdVersionlessNull() { this["SpecTypeIdTypeIdVersionless"] = DBNull.Value; }

            /// <summary>The parameter as the name combo boxes show it; with appendTypeID its parameter type id follows in brackets.</summary>
            public string GetDisplayText(bool appendTypeID)
            {
                string text = ParameterUtils.GetDisplayNameAndSymbol(ParameterName, ParameterTypeID);
                return appendTypeID ? text + " [" + ParameterTypeID + "]" : text;
            }
        }
    }
}
