/*
 * Provides the authorization key check used when building the tools, plus a dashboard data set
 * that is created on first request and then cached. The key methods and the lazy getter share
 * nothing. Only GetDashboardData keeps state, in the static field _ds.
 */
using System;
using System.Runtime.CompilerServices;
using TELBEZO.Revit.DashboardData;
using TELBEZO.Revit.DashboardDataFactory;

namespace TELBEZO.Revit.SharedParametersFileTools
{
    internal class Common
    {
        #region Internal Methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetRequiredAuthorizationKey()
        {
            return "SharedParametersFileTools";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ValidateAuthorizationKey(string AuthorizationKey)
        {
            // The first two tests reject null, empty and whitespace-only keys. The last test
            // requires an exact, case-sensitive match with the required key, so the same text in
            // other casing is also rejected with ArgumentOutOfRangeException.
            if (string.IsNullOrEmpty(AuthorizationKey) || string.IsNullOrEmpty(AuthorizationKey.Trim()) || AuthorizationKey != GetRequiredAuthorizationKey())
            {
                throw new ArgumentOutOfRangeException("AuthorizationKey");
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetDataFileLabel()
        {
            return "HISTORIANSOFTWAREUSAGE";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetDashboardServiceLocation()
        {
            return "LIBRARYNAME";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DashboardDS GetDashboardData()
        {
            // The data set is built from the service location only while _ds is null. Every later
            // call returns that same cached instance.
            if (_ds == null) _ds = new DashboardDSFactory(GetDashboardServiceLocation()).CreateAndPrePopulateDashboardDS();
            return _ds;
        }

        #endregion
        #region Private Members

        private static DashboardDS _ds = null;

        #endregion
    }
}
