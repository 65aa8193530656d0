// UserSettings2DS: the user's export settings (categories, their parameters, filters, level filters, parameter
// filters and sorting, the template worksheet, the auto-save choice, the settings' version), in its plainest form:
// the tables and columns its callers name. Child rows point at their category by CategoryElementID and
// IsTypesOnlyCategory.
using System;
using System.Data;

namespace TELBEZO.RET.SpreadsheetLink
{
    public class UserSettings2DS : DataSet
    {
        public UserSettings2DS()
        {
            DataSetName = "UserSettings2DS";
            Tables.Add(Category = new CategoryDataTable());
            Tables.Add(Parameter = new ParameterDataTable());
            Tables.Add(Filter = new FilterDataTable());
            Tables.Add(ParameterFilter = new ParameterFilterDataTable());
            Tables.Add(LevelFilter = new LevelFilterDataTable());
            Tables.Add(ParameterSorting = new ParameterSortingDataTable());
            Tables.Add(TemplateWorkseet = new TemplateWorkseetDataTable());
            Tables.Add(SettingsInfo = new SettingsInfoDataTable());
            Tables.Add(AutoSaveSpreadsheet = new AutoSaveSpreadsheetDataTable());
            foreach (DataTable child in new DataTable[] { Parameter, Filter, ParameterFilter, LevelFilter, ParameterSorting })
                this.Relate("Category_" + child.TableName, Category, child, "ElementID", "IsTypesOnly", "CategoryElementID", "IsTypesOnlyCategory");
            // The types flag came after the older settings layout (UserSettingsDS): a row read without it is a category's.
            foreach (DataTable table in Tables)
                foreach (string flag in new[] { "IsTypesOnly", "IsTypesOnlyCategory" })
                    if (table.Columns.Contains(flag)) table.Columns[flag].DefaultValue = false;
        }

        public CategoryDataTable Category { get; }
        public ParameterDataTable Parameter { get; }
        public FilterDataTable Filter { get; }
        public ParameterFilterDataTable ParameterFilter { get; }
        public LevelFilterDataTable LevelFilter { get; }
        public ParameterSortingDataTable ParameterSorting { get; }
        public TemplateWorkseetDataTable TemplateWorkseet { get; }
        public SettingsInfoDataTable SettingsInfo { get; }
        public AutoSaveSpreadsheetDataTable AutoSaveSpreadsheet { get; }

        public class CategoryDataTable : TypedTable<CategoryRow>
        {
            public CategoryDataTable() : base("Category", b => new CategoryRow(b),
                "ElementID", typeof(int), "IsTypesOnly", typeof(bool), "Name", typeof(string), "IsSchedule", typeof(bool),
                "IsKeySchedule", typeof(bool), "HideUnitSymbol", typeof(bool)) { Key("ElementID", "IsTypesOnly"); }

            public CategoryRow AddCategoryRow(int ElementID, bool hasThisCategoryBeenUpdatedAndWrittenToSpreadsheetInThisUploadFromRevitDocument,
                string Name, bool IsSchedule, bool IsKeySchedule, bool isRevitEnvironmentAndDataTypeInDBandDataTypeInSpreadsheetAllIdenticalInEveryWay)
                => AddWith(ElementID, hasThisCategoryBeenUpdatedAndWrittenToSpreadsheetInThisUploadFromRevitDocument, Name, IsSchedule, IsKeySchedule,
                    isRevitEnvironmentAndDataTypeInDBandDataTypeInSpreadsheetAllIdenticalInEveryWay);

            public CategoryRow FindByElementIDIsTypesOnly(int ElementID, bool IsTypesOnly) => FindWith(ElementID, IsTypesOnly);
        }

        public class CategoryRow : TypedRow
        {
            internal CategoryRow(DataRowBuilder b) : base(b) { }
            public int ElementID { get => Get<int>("ElementID"); set => Set("ElementID", value); }
            public bool IsTypesOnly { get => Get<bool>("IsTypesOnly"); set => Set("IsTypesOnly", value); }
            public string Name { get => Get<string>("Name"); set => Set("Name", value); }
            public bool IsSchedule { get => Get<bool>("IsSchedule"); set => Set("IsSchedule", value); }
            public bool IsKeySchedule { get => Get<bool>("IsKeySchedule"); set => Set("IsKeySchedule", value); }
            public bool HideUnitSymbol { get => Get<bool>("HideUnitSymbol"); set => Set("HideUnitSymbol", value); }
            public ParameterRow[] GetParameterRows() => Children<ParameterRow>("Category_Parameter");
            public FilterRow[] GetFilterRows() => Children<FilterRow>("Category_Filter");
            public ParameterFilterRow[] GetParameterFilterRows() => Children<ParameterFilterRow>("Category_ParameterFilter");
            public LevelFilterRow[] GetLevelFilterRows() => Children<LevelFilterRow>("Category_LevelFilter");
            public ParameterSortingRow[] GetParameterSortingRows() => Children<ParameterSortingRow>("Category_ParameterSorting");
        }

        public class ParameterDataTable : TypedTable<ParameterRow>
        {
            public ParameterDataTable() : base("Parameter", b => new ParameterRow(b),
                "Name", typeof(string), "IsInstance", typeof(bool), "CategoryElementID", typeof(int), "IsTypesOnlyCategory", typeof(bool),
                "IsCalculated", typeof(bool), "Formula", typeof(string)) { Key("Name", "IsTypesOnlyCategory", "CategoryElementID", "IsInstance"); }

            public ParameterRow AddParameterRow(string Name, bool IsInstance, int CategoryElementID,
                bool hasThisParameterIdBeenSetBySpreadsheetLinkAfterParsingRevitModel, bool IsCalculated, string Formula)
                => AddWith(Name, IsInstance, CategoryElementID, hasThisParameterIdBeenSetBySpreadsheetLinkAfterParsingRevitModel, IsCalculated, Formula);

            public ParameterRow FindByNameIsTypesOnlyCategoryCategoryElementIDIsInstance(string Name, bool IsTypesOnlyCategory, int CategoryElementID, bool IsInstance)
                => FindWith(Name, IsTypesOnlyCategory, CategoryElementID, IsInstance);
        }

        public class ParameterRow : TypedRow
        {
            internal ParameterRow(DataRowBuilder b) : base(b) { }
            public string Name { get => Get<string>("Name"); set => Set("Name", value); }
            public bool IsInstance { get => Get<bool>("IsInstance"); set => Set("IsInstance", value); }
            public int CategoryElementID { get => Get<int>("CategoryElementID"); set => Set("CategoryElementID", value); }
            public bool IsTypesOnlyCategory { get => Get<bool>("IsTypesOnlyCategory"); set => Set("IsTypesOnlyCategory", value); }
            public bool IsCalculated { get => Get<bool>("IsCalculated"); set => Set("IsCalculated", value); }
            public string Formula { get => Get<string>("Formula"); set => Set("Formula", value); }
            public bool IsFormulaNull() => IsNull("Formula");
            public void SetFormulaNull() => Set("Formula", null);
            public CategoryRow CategoryRow => Parent<CategoryRow>("Category_Parameter");
        }

        public class FilterDataTable : TypedTable<FilterRow>
        {
            public FilterDataTable() : base("Filter", b => new FilterRow(b),
                "CategoryElementID", typeof(int), "IsTypesOnlyCategory", typeof(bool), "IsDesignOptionPrimaryFilterEnabled", typeof(bool),
                "IsActiveViewFilterEnabled", typeof(bool), "LogicalFilterAny", typeof(bool), "IsLevelFilterEnabled", typeof(bool),
                "IsPhaseCreatedFilterEnabled", typeof(bool), "PhaseCreatedName", typeof(string), "IsPhaseDemolishedFilterEnabled", typeof(bool),
                "PhaseDemolishedName", typeof(string), "IsPhaseExistedFilterEnabled", typeof(bool), "PhaseExistedName", typeof(string),
                "IsDesignOptionPrimaryFilterAndMainModelEnabled", typeof(bool)) { Key("CategoryElementID", "IsTypesOnlyCategory"); }

            public FilterRow AddFilterRow(int CategoryElementID, bool hasThisFilterBooleanLogicHashCodeBeenUpdatedInSubsRecMap,
                bool IsDesignOptionPrimaryFilterEnabled, bool IsActiveViewFilterEnabled, bool LogicalFilterAny, bool IsLevelFilterEnabled,
                bool IsPhaseCreatedFilterEnabled, string PhaseCreatedName, bool IsPhaseDemolishedFilterEnabled, string PhaseDemolishedName,
                bool IsPhaseExistedFilterEnabled, string PhaseExistedName, bool hasThisFilterBeenConstructedFromUpdatedSettings)
                => AddWith(CategoryElementID, hasThisFilterBooleanLogicHashCodeBeenUpdatedInSubsRecMap, IsDesignOptionPrimaryFilterEnabled,
                    IsActiveViewFilterEnabled, LogicalFilterAny, IsLevelFilterEnabled, IsPhaseCreatedFilterEnabled, PhaseCreatedName,
                    IsPhaseDemolishedFilterEnabled, PhaseDemolishedName, IsPhaseExistedFilterEnabled, PhaseExistedName,
                    hasThisFilterBeenConstructedFromUpdatedSettings);

            public FilterRow FindByCategoryElementIDIsTypesOnlyCategory(int CategoryElementID, bool IsTypesOnlyCategory)
                => FindWith(CategoryElementID, IsTypesOnlyCategory);
        }

        public class FilterRow : TypedRow
        {
            internal FilterRow(DataRowBuilder b) : base(b) { }
            public int CategoryElementID { get => Get<int>("CategoryElementID"); set => Set("CategoryElementID", value); }
            public bool IsTypesOnlyCategory { get => Get<bool>("IsTypesOnlyCategory"); set => Set("IsTypesOnlyCategory", value); }
            public bool IsDesignOptionPrimaryFilterEnabled { get => Get<bool>("IsDesignOptionPrimaryFilterEnabled"); set => Set("IsDesignOptionPrimaryFilterEnabled", value); }
            public bool IsActiveViewFilterEnabled { get => Get<bool>("IsActiveViewFilterEnabled"); set => Set("IsActiveViewFilterEnabled", value); }
            public bool LogicalFilterAny { get => Get<bool>("LogicalFilterAny"); set => Set("LogicalFilterAny", value); }
            public bool IsLevelFilterEnabled { get => Get<bool>("IsLevelFilterEnabled"); set => Set("IsLevelFilterEnabled", value); }
            public bool IsPhaseCreatedFilterEnabled { get => Get<bool>("IsPhaseCreatedFilterEnabled"); set => Set("IsPhaseCreatedFilterEnabled", value); }
            public string PhaseCreatedName { get => Get<string>("PhaseCreatedName"); set => Set("PhaseCreatedName", value); }
            public bool IsPhaseDemolishedFilterEnabled { get => Get<bool>("IsPhaseDemolishedFilterEnabled"); set => Set("IsPhaseDemolishedFilterEnabled", value); }
            public string PhaseDemolishedName { get => Get<string>("PhaseDemolishedName"); set => Set("PhaseDemolishedName", value); }
            public bool IsPhaseExistedFilterEnabled { get => Get<bool>("IsPhaseExistedFilterEnabled"); set => Set("IsPhaseExistedFilterEnabled", value); }
            public string PhaseExistedName { get => Get<string>("PhaseExistedName"); set => Set("PhaseExistedName", value); }
            public bool IsDesignOptionPrimaryFilterAndMainModelEnabled { get => Get<bool>("IsDesignOptionPrimaryFilterAndMainModelEnabled"); set => Set("IsDesignOptionPrimaryFilterAndMainModelEnabled", value); }
            public bool IsPhaseCreatedNameNull() => IsNull("PhaseCreatedName");
            public bool IsPhaseDemolishedNameNull() => IsNull("PhaseDemolishedName");
            public bool IsPhaseExistedNameNull() => IsNull("PhaseExistedName");
            public bool IsIsDesignOptionPrimaryFilterAndMainModelEnabledNull() => IsNull("IsDesignOptionPrimaryFilterAndMainModelEnabled");
            public void SetPhaseCreatedNameNull() => Set("PhaseCreatedName", null);
            public void SetPhaseDemolishedNameNull() => Set("PhaseDemolishedName", null);
            public void SetPhaseExistedNameNull() => Set("PhaseExistedName", null);
        }

        public class ParameterFilterDataTable : TypedTable<ParameterFilterRow>
        {
            public ParameterFilterDataTable() : base("ParameterFilter", b => new ParameterFilterRow(b),
                "FilterOrder", typeof(int), "CategoryElementID", typeof(int), "IsTypesOnlyCategory", typeof(bool), "Name", typeof(string),
                "IsInstance", typeof(bool), "ParameterTypeID", typeof(int), "ComparisonOperator", typeof(int), "ValueAsString", typeof(string),
                "ValueInSystemUnits", typeof(decimal), "IsFilterEnabled", typeof(bool)) { Key("FilterOrder", "IsTypesOnlyCategory", "CategoryElementID"); }

            public ParameterFilterRow AddParameterFilterRow(int FilterOrder, int CategoryElementID,
                bool hasThisParameterFilterBeenUpdatedAndIsValidSoAddToSpreadsheet, string Name, bool IsInstance, int ParameterTypeID,
                int ComparisonOperator, string ValueAsString, decimal ValueInSystemUnits, bool IsFilterEnabled)
                => AddWith(FilterOrder, CategoryElementID, hasThisParameterFilterBeenUpdatedAndIsValidSoAddToSpreadsheet, Name, IsInstance,
                    ParameterTypeID, ComparisonOperator, ValueAsString, ValueInSystemUnits, IsFilterEnabled);

            public ParameterFilterRow FindByFilterOrderIsTypesOnlyCategoryCategoryElementID(int FilterOrder, bool IsTypesOnlyCategory, int CategoryElementID)
                => FindWith(FilterOrder, IsTypesOnlyCategory, CategoryElementID);
        }

        public class ParameterFilterRow : TypedRow
        {
            internal ParameterFilterRow(DataRowBuilder b) : base(b) { }
            public int FilterOrder { get => Get<int>("FilterOrder"); set => Set("FilterOrder", value); }
            public int CategoryElementID { get => Get<int>("CategoryElementID"); set => Set("CategoryElementID", value); }
            public bool IsTypesOnlyCategory { get => Get<bool>("IsTypesOnlyCategory"); set => Set("IsTypesOnlyCategory", value); }
            public string Name { get => Get<string>("Name"); set => Set("Name", value); }
            public bool IsInstance { get => Get<bool>("IsInstance"); set => Set("IsInstance", value); }
            public int ParameterTypeID { get => Get<int>("ParameterTypeID"); set => Set("ParameterTypeID", value); }
            public int ComparisonOperator { get => Get<int>("ComparisonOperator"); set => Set("ComparisonOperator", value); }
            public string ValueAsString { get => Get<string>("ValueAsString"); set => Set("ValueAsString", value); }
            public decimal ValueInSystemUnits { get => Get<decimal>("ValueInSystemUnits"); set => Set("ValueInSystemUnits", value); }
            public bool IsFilterEnabled { get => Get<bool>("IsFilterEnabled"); set => Set("IsFilterEnabled", value); }
            public string ParameterName { get => Name; set => Name = value; }
            public bool IsInstanceParameter { get => IsInstance; set => IsInstance = value; }
            public int ComparisonOperatorID { get => ComparisonOperator; set => ComparisonOperator = value; }
            public bool IsValueAsStringNull() => IsNull("ValueAsString");
            public bool IsValueInSystemUnitsNull() => IsNull("ValueInSystemUnits");
            public void SetValueAsStringNull() => Set("ValueAsString", null);
            public void SetValueInSystemUnitsNull() => Set("ValueInSystemUnits", null);
        }

        public class LevelFilterDataTable : TypedTable<LevelFilterRow>
        {
            public LevelFilterDataTable() : base("LevelFilter", b => new LevelFilterRow(b),
                "LevelName", typeof(string), "CategoryElementID", typeof(int), "IsTypesOnlyCategory", typeof(bool))
            { Key("LevelName", "CategoryElementID", "IsTypesOnlyCategory"); }

            public LevelFilterRow AddLevelFilterRow(string LevelName, int CategoryElementID, bool hasThisLevelFilterBeenUpdatedAndIsValidSoAddToSpreadsheet)
                => AddWith(LevelName, CategoryElementID, hasThisLevelFilterBeenUpdatedAndIsValidSoAddToSpreadsheet);
        }

        public class LevelFilterRow : TypedRow
        {
            internal LevelFilterRow(DataRowBuilder b) : base(b) { }
            public string LevelName { get => Get<string>("LevelName"); set => Set("LevelName", value); }
            public int CategoryElementID { get => Get<int>("CategoryElementID"); set => Set("CategoryElementID", value); }
            public bool IsTypesOnlyCategory { get => Get<bool>("IsTypesOnlyCategory"); set => Set("IsTypesOnlyCategory", value); }
        }

        public class ParameterSortingDataTable : TypedTable<ParameterSortingRow>
        {
            public ParameterSortingDataTable() : base("ParameterSorting", b => new ParameterSortingRow(b),
                "ParameterName", typeof(string), "IsInstance", typeof(bool), "CategoryElementID", typeof(int), "IsTypesOnlyCategory", typeof(bool),
                "SortOrder", typeof(int), "IsAscending", typeof(bool)) { }

            public ParameterSortingRow AddParameterSortingRow(string ParameterName, bool IsInstance, int CategoryElementID, bool IsTypesOnlyCategory, int SortOrder, bool IsAscending)
                => AddWith(ParameterName, IsInstance, CategoryElementID, IsTypesOnlyCategory, SortOrder, IsAscending);

            public void RemoveParameterSortingRow(ParameterSortingRow row) => Rows.Remove(row);
        }

        public class ParameterSortingRow : TypedRow
        {
            internal ParameterSortingRow(DataRowBuilder b) : base(b) { }
            public string ParameterName { get => Get<string>("ParameterName"); set => Set("ParameterName", value); }
            public bool IsInstance { get => Get<bool>("IsInstance"); set => Set("IsInstance", value); }
            public int CategoryElementID { get => Get<int>("CategoryElementID"); set => Set("CategoryElementID", value); }
            public bool IsTypesOnlyCategory { get => Get<bool>("IsTypesOnlyCategory"); set => Set("IsTypesOnlyCategory", value); }
            public int SortOrder { get => Get<int>("SortOrder"); set => Set("SortOrder", value); }
            public bool IsAscending { get => Get<bool>("IsAscending"); set => Set("IsAscending", value); }
            public bool IsInstanceParameter { get => IsInstance; set => IsInstance = value; }
        }

        public class TemplateWorkseetDataTable : TypedTable<TemplateWorkseetRow>
        {
            public TemplateWorkseetDataTable() : base("TemplateWorkseet", b => new TemplateWorkseetRow(b), "Path", typeof(string)) { }
            public TemplateWorkseetRow AddTemplateWorkseetRow(string Path) => AddWith(Path);
        }

        public class TemplateWorkseetRow : TypedRow
        {
            internal TemplateWorkseetRow(DataRowBuilder b) : base(b) { }
            public string Path { get => Get<string>("Path"); set => Set("Path", value); }
            public bool IsPathNull() => IsNull("Path");
        }

        public class SettingsInfoDataTable : TypedTable<SettingsInfoRow>
        {
            public SettingsInfoDataTable() : base("SettingsInfo", b => new SettingsInfoRow(b),
                "Saved", typeof(DateTime), "SchemaVersion", typeof(int), "CultureLCID", typeof(int), "CultureName", typeof(string),
                "RevitLanguageID", typeof(int), "RevitLanguage", typeof(string), "RevitVersionNumber", typeof(string), "RevitVersionBuild", typeof(string)) { }

            public SettingsInfoRow AddSettingsInfoRow(DateTime Saved, int SchemaVersion, int CultureLCID, string CultureName,
                int RevitLanguageID, string RevitLanguage, string RevitVersionNumber, string RevitVersionBuild)
                => AddWith(Saved, SchemaVersion, CultureLCID, CultureName, RevitLanguageID, RevitLanguage, RevitVersionNumber, RevitVersionBuild);
        }

        public class SettingsInfoRow : TypedRow
        {
            internal SettingsInfoRow(DataRowBuilder b) : base(b) { }
            public DateTime Saved { get => Get<DateTime>("Saved"); set => Set("Saved", value); }
            public int SchemaVersion { get => Get<int>("SchemaVersion"); set => Set("SchemaVersion", value); }
        }

        public class AutoSaveSpreadsheetDataTable : TypedTable<AutoSaveSpreadsheetRow>
        {
            public AutoSaveSpreadsheetDataTable() : base("AutoSaveSpreadsheet", b => new AutoSaveSpreadsheetRow(b),
                "OverwriteSpreadsheet", typeof(bool), "CreateNewSpreadsheet", typeof(bool), "RootFolderPath", typeof(string)) { }

            public AutoSaveSpreadsheetRow AddAutoSaveSpreadsheetRow(bool OverwriteSpreadsheet, bool CreateNewSpreadsheet, string RootFolderPath)
                => AddWith(OverwriteSpreadsheet, CreateNewSpreadsheet, RootFolderPath);
        }

        public class AutoSaveSpreadsheetRow : TypedRow
        {
            internal AutoSaveSpreadsheetRow(DataRowBuilder b) : base(b) { }
            public bool OverwriteSpreadsheet { get => Get<bool>("OverwriteSpreadsheet"); set => Set("OverwriteSpreadsheet", value); }
            public bool CreateNewSpreadsheet { get => Get<bool>("CreateNewSpreadsheet"); set => Set("CreateNewSpreadsheet", value); }
            public string RootFolderPath { get => Get<string>("RootFolderPath"); set => Set("RootFolderPath", value); }
            public bool IsRootFolderPathNull() => IsNull("RootFolderPath");
            public void SetRootFolderPathNull() => Set("RootFolderPath", null);
        }
    }
}
