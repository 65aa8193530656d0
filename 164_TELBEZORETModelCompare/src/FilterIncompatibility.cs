using TELBEZO.RET.SuiteSettingsDAL;
using TELBEZO.Revit.DashboardData;
using TELBEZO.Revit.DashboardDAL;
using TELBEZO.Revit.ScheduledProcessorData;
using TELBEZO.Util.ScheduledTaskTools;
using System.Data.SqlClient;

namespace TELBEZO.RET.ModelCompare
{
    /// <summary>
    /// Class for filtering a couple instructions to easily provide different build queries
    /// </summary>
    internal partial class FilterIncompatibility
    {
        internal string table;
        internal bool do_not_filter;
        /// <summary>
        /// Pairs a table name with whether filtering should be skipped for it, so queries can be
        /// built differently per table.
        /// </summary>
        internal FilterIncompatibility(string t, bool d)
        {
            table = t;
            do_not_filter = d;                
        }
    }
}
