/*
 * Reports whether a list view already holds an equivalent plan entry. It scans items whose Tag is
 * a PlanViewData and returns true on the first one with the same sheet name and scale value as
 * pvd. Items with other tags are skipped.
 */
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinTree;
using System;

namespace TELBEZO.RET.ViewCreator
{
    internal static class UltraListViewFunctions
    {
        internal static bool IsPlanViewDataMatch(this UltraListViewItemsCollection ultraListViewItemsCollection, PlanViewData pvd)
        {
            foreach (UltraListViewItem item in ultraListViewItemsCollection)
            {
                if (item.Tag is PlanViewData)
                {
                    PlanViewData existingPlanViewData = item.Tag as PlanViewData;
                    if ((existingPlanViewData.SheetName().Equals(pvd.SheetName()))
                        && (existingPlanViewData.ScaleValue() == pvd.ScaleValue()))
                    {
                        return true;
                    }
                }
            }

            return false;
        }
    }
}
