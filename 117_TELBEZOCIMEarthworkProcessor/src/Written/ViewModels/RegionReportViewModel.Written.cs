using System.Collections.Generic;
using TELBEZO.CIM.EarthworkProcessor.Models;

namespace TELBEZO.CIM.EarthworkProcessor.ViewModels
{
    /// <summary>
    /// The region report view model's construction (written from its callers).
    /// </summary>
    internal partial class RegionReportViewModel
    {
        internal RegionReportViewModel(List<RegionReport> regionReports) : base(Commands.GetAddIn(), "Region Report")
        {
            RegionsReports = regionReports;
        }
    }
}
