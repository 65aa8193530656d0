namespace TELBEZO.RET.ModelCompare
{
    // What the combined filter of two snapshots holds beyond the snapshot filters (written from ModelCompare.cs, which
    // sets the Has... flags through out parameters, and ModelCompare.FilterDashboardData.cs, which reads them all).
    partial class DashboardDSFilter
    {
        internal bool HasParameterNameFilter;
        internal bool HasVirtualParameterNameFilter;
        internal bool HasBuiltInCategoryFilter;
        internal bool HasVirtualCategoryFilter;
        internal bool HasLevelNameFilter;
        internal bool ExcludeSingleFamilyParameterDefinitions;
        internal bool ExcludeProjectFamiliesWithParameterValues;
        internal bool ExcludeInPlacePartAndSchematicFamilies;
        internal bool ExcludeParametersHiddenFromSchedules;
        /// <summary>Instances are filtered by level where the combined filter names levels.</summary>
        internal bool FilterProjectFamiliesByLevels => HasLevelNameFilter;
    }
}
