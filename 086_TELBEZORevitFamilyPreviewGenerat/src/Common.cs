/*
 * Provides a single, lazily built dashboard dataset that the settings classes in this namespace
 * share. The first call to GetDashboardDataSet builds it through the factory from a fixed local
 * database path, and every later call returns the same instance.
 */
using System.Runtime.CompilerServices;
using TELBEZO.Revit.DashboardData;

namespace TELBEZO.Revit.FamilyPreviewGeneratorData
{
    class Common
    {
        /// <summary>
        /// Stays null until the first GetDashboardDataSet call, then holds that first result for
        /// the lifetime of the process.
        /// </summary>
        private static TELBEZO.Revit.DashboardData.DashboardDS dashboardDS;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetDashboardDataSource()
        {
            return "C:\\ProgramData\\TELBEZO\\Revit\\TELBEZO Dashboard 2018\\Database\\Dashboard.sdf";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static TELBEZO.Revit.DashboardData.DashboardDS GetDashboardDataSet()
        {
            // The factory runs only while the cached set is null, so the data is read and
            // pre-populated once.
            if (dashboardDS == null)
            {
                TELBEZO.Revit.DashboardDataFactory.DashboardDSFactory dashboardFactory = new TELBEZO.Revit.DashboardDataFactory.DashboardDSFactory(GetDashboardDataSource());
                dashboardDS = dashboardFactory.CreateAndPrePopulateDashboardDS();
            }

            return dashboardDS;

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Common()
        {
        }
    }
}
