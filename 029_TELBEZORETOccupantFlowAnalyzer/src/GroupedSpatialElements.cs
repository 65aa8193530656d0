/*
 * Builds a tree of spatial elements grouped level by level on parameter values, then totals
 * per-element export values up that tree. GetGroupedRooms splits a node's elements into child
 * nodes by the first grouping parameter and recurses into the children with the remaining
 * parameters, so after grouping the elements sit in the leaf nodes. GetExportValue reads and
 * updates one dictionary keyed by element id, so it needs an entry for every element in the tree.
 * Groups flagged RoundUp replace their total with a rounded value and can push that value back
 * onto their elements.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace TELBEZO.RET.OccupantFlowAnalyzer
{
    internal partial class GroupedSpatialElements
    {
        internal SpatialElementGroupInfo SpatialElementGroupInfo { get; set; }

        /// <summary>
        /// The parameter value shared by this node's elements, or an empty string for elements with
        /// a blank value.
        /// </summary>
        internal string ParameterValue { get; set; }

        /// <summary>
        /// Elements held directly by this node; GroupRooms empties it by moving each element into a
        /// subgroup.
        /// </summary>
        internal List<SpatialElement> RevitElements { get; set; }

        internal List<GroupedSpatialElements> GroupedByElements { get; set; }

        /// <summary>
        /// Initializer of the class
        /// </summary>
        /// <param name="groupInfo">SpatialElementGroupInfo</param>
        /// <param name="parameterValue">Parameter value</param>
        internal GroupedSpatialElements(SpatialElementGroupInfo groupInfo, string parameterValue)
        {
            this.SpatialElementGroupInfo = groupInfo;
            this.ParameterValue = parameterValue;
            this.RevitElements = new List<SpatialElement>();
            this.GroupedByElements = new List<GroupedSpatialElements>();
        }


        /// <summary>
        /// Get Grouped Rooms ExportValue recursively
        /// The methods also handles if of the method of Redistribution and Roundup
        /// </summary>
        /// <param name="transferOfRooms">The list of Revit RoomIds, Values of ExportValue sum up from the Redistribution groups</param>
        /// <param name="redistributionMethod">Redistribution Method</param>
        /// <returns>The sum of the sums</returns>
        internal double GetExportValue(ref Dictionary<ElementId, double> transferOfRooms, RedistributionMethod redistributionMethod)
        {
            double exportValue = 0;

            foreach (var room in this.RevitElements)
            {
                // The dictionary indexer throws if an element in the tree has no entry.
                exportValue += transferOfRooms[room.Id];
            }

            foreach (var groupedRoom in this.GroupedByElements)
            {
                // Children are rounded and redistributed first, so a parent adds up its children's
                // rounded totals and may then overwrite their per-element values again.
                exportValue += groupedRoom.GetExportValue(ref transferOfRooms, redistributionMethod);
            }

            // The exportValue > 0 test also keeps the weighted ratio below from dividing by zero.
            if (exportValue > 0 && this.SpatialElementGroupInfo != null && this.SpatialElementGroupInfo.RoundUp)
            {
                double newValue = exportValue.RoundUp();

                if (redistributionMethod != RedistributionMethod.None)
                {
                    // The list covers every element in this subtree, not only the direct members.
                    var spatialElementIds = this.GetSpatialElements().Select(e => e.Id).ToList();
                    int count = spatialElementIds.Count;
                    foreach (var spatialElementId in spatialElementIds)
                    {
                        if (redistributionMethod == RedistributionMethod.Uniform)
                        {
                            // Uniform replaces the earlier values: a rounded total of 12 across 3
                            // elements gives each element 4.
                            transferOfRooms[spatialElementId] = newValue / count;
                        }
                        else if (redistributionMethod == RedistributionMethod.Weighted)
                        {
                            // Weighted keeps the elements' proportions: values 2 and 3 (sum 5)
                            // rounded to 6 give a factor of 1.2, so 2.4 and 3.6.
                            transferOfRooms[spatialElementId] *= (newValue / exportValue);
                        }
                    }
                }

                // The parent receives the rounded total rather than the raw sum.
                exportValue = newValue;
            }

            return exportValue;
        }

        /// <summary>
        /// Enumerate all rooms
        /// The method is used by GetExportValue
        /// Enumeration runs recusively and generates enumerated list of enumerated room sub-lists
        /// </summary>
        private IEnumerable<SpatialElement> GetSpatialElements()
        {
            foreach (var room in this.RevitElements)
            {
                yield return room;
            }

            foreach (var groupedRoom in this.GroupedByElements)
            {
                foreach (var item in groupedRoom.GetSpatialElements())
                {
                    yield return item;
                }
            }
        }

        /// <summary>
        /// Get Grouped Rooms
        /// Recursive implementation is needed for subgroup enumeration
        /// </summary>
        /// <param name="groupingParameters">List of SpatialElementGroupInfo objects</param>
        internal void GetGroupedRooms(List<SpatialElementGroupInfo> groupingParameters)
        {
            if (groupingParameters.Count > 0)
            {
                // A copy is taken so that removing the first parameter leaves the caller's list
                // unchanged, and every child receives the same shorter list.
                var subParameters = new List<SpatialElementGroupInfo>(groupingParameters);
                this.GroupRooms(groupingParameters.First());
                subParameters.RemoveAt(0);
                foreach (var grp in this.GroupedByElements)
                {
                    grp.GetGroupedRooms(subParameters);
                }
            }
        }

        /// <summary>
        /// Grouping rooms by SpatialElementGroupInfo
        /// </summary>
        /// <param name="groupInfo">SpatialElementGroupInfo item</param>
        private void GroupRooms(SpatialElementGroupInfo groupInfo)
        {
            // Walking backwards lets RemoveAt(i) run without shifting the elements not yet
            // visited, so elements land in their subgroups in reverse order.
            for (int i = this.RevitElements.Count - 1; i > -1; i--)
            {
                string value = this.RevitElements[i].GetParameterValueAsString(groupInfo.Parameter);
                if (string.IsNullOrWhiteSpace(value))
                {
                    // Null or whitespace values all fall into a single group keyed by the empty
                    // string.
                    value = string.Empty;
                }
                GroupedSpatialElements subGroup = null;

                foreach (var grp in this.GroupedByElements)
                {
                    // The match ignores case, so "Level 1" and "LEVEL 1" share a group, which
                    // keeps whichever spelling was met first.
                    if (string.Equals(grp.ParameterValue, value, StringComparison.InvariantCultureIgnoreCase))
                    {
                        subGroup = grp;
                        break;
                    }
                }

                if (subGroup == null)
                {
                    subGroup = new GroupedSpatialElements(groupInfo, value);
                    this.GroupedByElements.Add(subGroup);
                }

                subGroup.RevitElements.Add(this.RevitElements[i]);
                this.RevitElements.RemoveAt(i);
            }
        }
    }
}
