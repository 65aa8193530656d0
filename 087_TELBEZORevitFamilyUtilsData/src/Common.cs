/*
 * Turns a DataTable's current rows into a typed list, and creates one shared dashboard dataset on
 * first request that later calls reuse.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace TELBEZO.Revit.FamilyUtilsData
{
    internal static class Common
    {
        /// <typeparam name="T">The type of DataRow in the DataTable.</typeparam>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static List<T> RowsToList<T>(DataTable e)
        {
            if (e == null)
            {
                throw new ArgumentNullException(
                    ResourceStrings.Messages.GetString(140));
            }
            // An empty filter and sort with CurrentRows returns every row except deleted ones, in
            // the table's default order.
            DataRow[] rows = e.Select("", "", DataViewRowState.CurrentRows);

            //this function creates a list from a list of rows
            List<T> list = new List<T>();
            foreach (object row in rows)
            {
                // Each row is cast directly, so a row whose type is not T throws
                // InvalidCastException.
                list.Add((T)row);
            }

            return list;
        }

        /// <summary>
        /// Stays null until the first GetOrCreateDashboard call fills it.
        /// </summary>
        private static TELBEZO.Revit.DashboardData.DashboardDS dashboard;

        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static TELBEZO.Revit.DashboardData.DashboardDS GetOrCreateDashboard()
        {
            // Casting to object forces a reference null check, bypassing any overloaded == on
            // DashboardDS.
            if ((object)dashboard == null)
            {
                dashboard =
                    new
                    TELBEZO.Revit.DashboardDataFactory.DashboardDSFactory(
                        ResourceStrings.Messages.GetString(154))
                    .CreateAndPrePopulateDashboardDS(3000);
            }

            return dashboard;
        }
    }
}
