// Members of DashboardDS rows that ParameterJammer reads: a schedule definition's name (the name of its view, the
// ProjectView row of the same element) and whether a family is virtual (one of its types is).
using System.Linq;

namespace TELBEZO.Revit.DashboardData
{
    public partial class DashboardDS
    {
        public partial class ProjectScheduleDefinitionRow
        {
            public string Name => ((DashboardDS)Table.DataSet).ProjectView.FirstOrDefault(v => !v.IsElementIDNull() && v.ElementID == ElementID)?.Name;
        }

        public partial class ProjectFamilyRow
        {
            public bool IsVirtualFamily => GetProjectFamilyTypeRows().Any(t => !t.IsIsVirtualFamilyTypeNull() && t.IsVirtualFamilyType);
        }
    }
}
