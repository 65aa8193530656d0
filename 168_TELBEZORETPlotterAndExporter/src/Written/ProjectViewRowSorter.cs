using System;
using System.Collections.Generic;
using TELBEZO.Revit.DashboardData;

namespace TELBEZO.RET.PlotterAndExporter
{
    /// <summary>Orders view rows by name, ignoring case (sheets are ordered by their numbers elsewhere; written from its caller).</summary>
    internal class ProjectViewRowSorter : IComparer<DashboardDS.ProjectViewRow>
    {
        public int Compare(DashboardDS.ProjectViewRow x, DashboardDS.ProjectViewRow y)
        {
            return StringComparer.CurrentCultureIgnoreCase.Compare(x?.Name, y?.Name);
        }
    }
}
