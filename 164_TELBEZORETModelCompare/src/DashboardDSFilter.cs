using TELBEZO.RET.SuiteSettingsDAL;
using System.Windows.Forms;
using TELBEZO.Revit.DashboardData;

namespace TELBEZO.RET.ModelCompare
{
	/// <summary>
	/// Filter for limiting the query for dashboard datasets
	/// </summary>
	partial class DashboardDSFilter : TELBEZO.Revit.DashboardDAL.GetProjectDataFilters
	{
		//special filters due to incompatibilities
		internal bool doSpecialGetPipingNetworkSystemProperties;
		internal bool doSpecialGetAllPipesPipeFittings;
		internal bool doSpecialGetPipeSegments;
		internal bool doSpecialGetDuctFittings;
		internal bool doSpecialGetSpecialtyElements;
	}
}
