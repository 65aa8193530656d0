namespace TELBEZO.RET.ProjectProcessor
{
    /// <summary>
    /// The values the view filters compare with: "any" choices, patterns and the words sheet numbers and view
    /// dependencies are given by. Written from their callers (ViewFilter).
    /// </summary>
    internal static class Constants
    {
        internal const string cAny = "<Any>";
        internal const string cWildcard = "*";
        internal const string cNone = "<None>";
        internal const string cPhaseNone = "<None>";

        /// <summary>A template no view uses.</summary>
        internal const string cUsageNotAssigned = "Not Assigned";

        /// <summary>Dependency: the view has dependent views.</summary>
        internal const string cDependent = "Dependent";

        /// <summary>Dependency: the view has no dependent views.</summary>
        internal const string cIndependent = "Independent";

        /// <summary>Dependency: the view is a dependent view of another.</summary>
        internal const string cNested = "Nested";

        /// <summary>Dependency: the view is no dependent view of another.</summary>
        internal const string cNonNested = "Not Nested";

        internal const string cView = "View";
        internal const string cViewTemplate = "View Template";

        /// <summary>The sheet number a plan view reports when its dependent views stand on several sheets.</summary>
        internal const string cViewPlanMulti = "---";

        /// <summary>The sheet number given to such a view when its dependent views stand on different sheets.</summary>
        internal const string cViewPlanDependent = "<Dependent Views>";
    }
}
