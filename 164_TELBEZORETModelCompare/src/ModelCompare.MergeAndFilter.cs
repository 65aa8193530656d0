/*
 * Merges values gathered from two models and prunes a dashboard data set down to the chosen
 * categories and parameter groups. The merge helpers join two lists by set union, and join two
 * scalar values into one, giving a marker value when both are set but differ. FilterDataSet
 * applies the dashboard filter and then removes rows in a fixed order: parameter groups,
 * categories, family instances, schedules and group types. Changes are committed between steps, so
 * each pass reads only the rows the earlier passes kept.
 */
using System.Windows.Forms;
using Autodesk.Revit.DB;
using System.Linq;
using System.Collections.Generic;
using System;

namespace TELBEZO.RET.ModelCompare
{
    internal partial class ModelCompare
    {
        /// <summary>
        /// Unions two lists without duplicates, keeping first-seen order; for example [1,2] and
        /// [2,3] give [1,2,3]. If one list is null, the other list itself is returned, not a copy.
        /// If both are null, a new empty list is returned, so the result is never null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private List<T> MergeLists<T>(List<T> firstList, List<T> secondList)
        {
            List<T> result;

            if (firstList == null)
            {
                result = secondList;
            }
            else if (secondList == null)
            {
                result = firstList;
            }
            else
            {
                result = firstList.Union(secondList).ToList();
            }

            if(result == null)
            {
                result = new List<T>();
            }

            return result;
        }
        /// <summary>
        /// Joins two strings: an empty or null side yields the other side, which may itself be null
        /// or empty. Values equal ignoring case keep the first one's casing, so "Wall" and "WALL"
        /// give "Wall". Any other pair, such as "Wall" and "Door", gives
        /// KOFNKAPBMEPGJOMJDCAJNEMANIPDFGDMPILP.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string MergeValue(string firstValue, string secondValue)
        {
            string result = String.Empty;

            if(string.IsNullOrEmpty(firstValue))
            {
                result = secondValue;
            }
            else
            if(string.IsNullOrEmpty(secondValue))
            {
                result = firstValue;
            }
            else
            if(string.Equals(firstValue, secondValue, StringComparison.InvariantCultureIgnoreCase))
            {
                result = firstValue;
            }
            else
            {
                result = KOFNKAPBMEPGJOMJDCAJNEMANIPDFGDMPILP;
            }

            return result;
        }
        /// <summary>
        /// Numeric counterpart of the string merge. A null side yields the other, so two nulls give
        /// null, and differing values such as 3 and 5 give -1 as the conflict result.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private int? MergeValue(int? firstValue, int? secondValue)
        {
            int? result = default(int?);

            if(firstValue == null)
            {
                result = secondValue;
            }
            else
            if(secondValue == null)
            {
                result = firstValue;
            }
            else
            if(firstValue == secondValue)
            {
                result = firstValue;
            }
            else
            {
                result = -1;
            }

            return result;
        }        
        /// <summary>
        /// Requires dataSet and the three lists to be non-null. Filtering is committed before
        /// hidden rows are removed, so the removal passes see the filtered table contents.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void FilterDataSet(TELBEZO.Revit.DashboardData.DashboardDS dataSet, DashboardDSFilter filter, List<BuiltInCategory> modelCategories, List<BuiltInCategory> familyCategories, List<BuiltInParameterGroup> parameterGroups)
        {
            if (dataSet == null)
            {
                throw new ArgumentNullException(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7968));
            }

            if (modelCategories == null)
            {
                throw new ArgumentNullException(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7998));
            }

            if (familyCategories == null)
            {
                throw new ArgumentNullException(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(8034));
            }

            if (parameterGroups == null)
            {
                throw new ArgumentNullException(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(8072));
            }

            FilterDashboardData(dataSet, filter);

            dataSet.AcceptChanges();

            RemoveHiddenRows(dataSet, modelCategories, familyCategories, parameterGroups);

            dataSet.AcceptChanges();
        }
        /// <summary>
        /// Deletes rows whose category or parameter group is not in the given lists. Each pass
        /// commits before the next, so later passes, which follow parent rows, work on already
        /// pruned tables.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void RemoveHiddenRows(TELBEZO.Revit.DashboardData.DashboardDS dataSet, List<BuiltInCategory> modelCategories, List<BuiltInCategory> familyCategories, List<BuiltInParameterGroup> parameterGroups)
        {
            bool rowsRemoved = false;

            // A row counts as visible when its category is in either list.
            IEnumerable<BuiltInCategory> visibleCategories = modelCategories.Union(familyCategories);

            // Walks backwards, so a row leaving the table does not shift the indices still to be
            // visited.
            for (int groupIndex = dataSet.ParameterGroup.Count - 1; groupIndex > -1; groupIndex--)
            {
                if (parameterGroups.Contains((BuiltInParameterGroup)dataSet.ParameterGroup[groupIndex].ID) == false)
                {
                    DeleteChildRowsIteratively(dataSet.ParameterGroup[groupIndex]);

                    rowsRemoved = true;
                }
            }

            if (rowsRemoved == true)
            {
               
                dataSet.AcceptChanges();
            }

            rowsRemoved = false;

            for (int categoryIndex = dataSet.Category.Count - 1; categoryIndex > -1; categoryIndex--)
            {
                if (visibleCategories.Contains((BuiltInCategory)dataSet.Category[categoryIndex].ID) == false)
                {

                    DeleteChildRowsIteratively(dataSet.Category[categoryIndex]);

                    rowsRemoved = true;
                }
            }

            if (rowsRemoved == true)
            {
               
                dataSet.AcceptChanges();
            }

            //Remove any family that is not in a visible family category

            rowsRemoved = false;

            for (int instanceIndex = dataSet.ProjectFamilyInstance.Count - 1; instanceIndex > -1; instanceIndex--)
            {
                // Instances are kept only when the category of their family, reached through the
                // type and family parent rows, is a family category; model categories alone do not
                // keep them.
                if (familyCategories.Contains((BuiltInCategory)dataSet.ProjectFamilyInstance[instanceIndex].ProjectFamilyTypeRowParent.ProjectFamilyRowParent.CategoryID) == false)
                {
                    DeleteChildRowsIteratively(dataSet.ProjectFamilyInstance[instanceIndex]);

                    rowsRemoved = true;
                }
            }

            if (rowsRemoved == true)
            {
               
                dataSet.AcceptChanges();
            }

            //Remove any schedule that is not in a visible category

            rowsRemoved = false;

            for (int scheduleIndex = dataSet.ProjectScheduleDefinition.Count - 1; scheduleIndex > -1; scheduleIndex--)
            {
                if (visibleCategories.Contains((BuiltInCategory)dataSet.ProjectScheduleDefinition[scheduleIndex].CategoryElementID) == false)
                {
                    DeleteChildRowsIteratively(dataSet.ProjectScheduleDefinition[scheduleIndex]);

                    rowsRemoved = true;
                }
            }

            if (rowsRemoved == true)
            {
               
                dataSet.AcceptChanges();
            }

            //Remove any groups that are not in a visible category

            rowsRemoved = false;

            // Group types have no category of their own. They are kept only when the visible
            // categories include the value cast from ElementId.InvalidElementId, which is -1;
            // otherwise every group type row is deleted.
            if (visibleCategories.Contains((BuiltInCategory)(ElementId.InvalidElementId.IntegerValue)) == false)
            {
                for (int groupTypeIndex = dataSet.ProjectGroupType.Count - 1; groupTypeIndex > -1; groupTypeIndex--)
                {
                    DeleteChildRowsIteratively(dataSet.ProjectGroupType[groupTypeIndex]);

                    rowsRemoved = true;
                }

                if (rowsRemoved == true)
                {
                   
                    dataSet.AcceptChanges();
                }
            }

            rowsRemoved = false;
        }
    }
}
