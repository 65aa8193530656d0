namespace TELBEZO.Revit.DashboardData.Objects
{
    /// <summary>
    /// Texts shared by the dashboard's filter and parameter objects; written from their callers (TELBEZO.RET.ProjectProcessor's
    /// named objects, filters and shared parameters).
    /// </summary>
    public static class DashboardConstants
    {
        /// <summary>The name a new filter starts with.</summary>
        public const string NEW_FILTER_NAME = "New Filter";

        /// <summary>The find text that stands for an empty value: what replaces it can't be empty.</summary>
        public const string ReplacingNullString = "<null>";

        /// <summary>A plain view name put in place of each property reference ("&lt;...&gt;") when a name's characters are checked.</summary>
        public const string ViewNameDefault = "ViewName";

        /// <summary>The parameter group a new shared parameter goes to (the group's display name).</summary>
        public const string GroupTypeIdGroupsDefault = "Other";
    }
}
