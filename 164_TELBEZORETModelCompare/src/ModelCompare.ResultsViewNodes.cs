#region Common using statements
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;
using System.Windows.Forms;

using TELBEZO;
using TELBEZO.Revit;
using TELBEZO.Revit.DashboardData;
using TELBEZO.Revit.DashboardDataFactory;
using TELBEZO.Revit.DashboardDAL;
using TELBEZO.RET.SuiteSettingsDAL;
#endregion

namespace TELBEZO.RET.ModelCompare
{
    #region ModelCompare class
    /// <summary>
    /// ModelCompare.
    /// </summary>
    internal partial class ModelCompare
    {
        #region Private utility methods
        /// <summary>
        /// Add schedule definition nodes to comparison results view.
        /// </summary>
        /// <param name="parentComparisonNode">parent node to add schedule definition nodes to.</param>
        /// <param name="definitions">project schedule definitions.</param>
        private void AddScheduleDefinitionNodesToResultsView(ComparisonNode parentComparisonNode, DataRow[] definitions)
        {
            //Lock here to keep results consistent between times when user
            //tries to show it via XML paths.
            lock (differences)
            {
                // Shared by the serial and parallel paths so both build each node the same way;
                // runs once per schedule definition row.
                Action<DashboardDS.ProjectScheduleDefinitionRow> a =
                    delegate (DashboardDS.ProjectScheduleDefinitionRow scheduleDefinitionRow)
                {
                    ComparisonNode definitionComparisonNode = NewComparisonNode(differences, scheduleDefinitionRow);
                    // The Nodes collection is not assumed thread-safe, so adds are serialized on
                    // m_lockObject when Parallel.ForEach runs this delegate on several threads.
                    lock (m_lockObject)
                    {
                        parentComparisonNode.Nodes.Add(definitionComparisonNode);
                    }
                };
                // With multithreading off, nodes are added in row order; with it on, the order of
                // children under the parent is not fixed.
                if (monitor.Settings.EnableScheduleDefinition_MultiThreading == false)
                {
                    // The cast assumes every DataRow in definitions is a
                    // ProjectScheduleDefinitionRow; any other row type throws here.
                    foreach (DashboardDS.ProjectScheduleDefinitionRow scheduleDefinitionRow in (IEnumerable<DashboardDS.ProjectScheduleDefinitionRow>)definitions)
                    {
                        a(scheduleDefinitionRow);
                    }
                }
                else
                {
                    // Parallel.ForEach returns only after every row is processed, so the outer
                    // lock on differences is still held until all nodes exist.
                    Parallel.ForEach(
                        (IEnumerable<DashboardDS.ProjectScheduleDefinitionRow>)definitions,
                        new ParallelOptions()
                        {
                            MaxDegreeOfParallelism = monitor.Settings.ScheduleDefinition_MultiThreadingCores
                        }, a);
                }
            }
        }

        /// <summary>
        /// Add group instance nodes to comparison results view.
        /// </summary>
        /// <param name="parentComparisonNode">parent node to add group instance nodes to.</param>
        /// <param name="groupInstances">project group instances.</param>
        private void AddGroupInstanceNodesToResultsView(ComparisonNode parentComparisonNode,
            DataRow[] groupInstances)
        {
            //Lock here to keep results consistent between times when user
            //tries to show it via XML paths.
            lock (differences)
            {
                // Same pattern as the schedule definitions: one delegate shared by the serial and
                // parallel paths.
                Action<DashboardDS.ProjectGroupInstanceRow> a =
                    delegate (DashboardDS.ProjectGroupInstanceRow groupInstanceRow)
                    {
                        ComparisonNode groupComparisonNode = NewComparisonNode(differences, groupInstanceRow);
                        // Serializes adds to the shared Nodes collection when this runs on several
                        // threads.
                        lock (m_lockObject)
                        {
                            parentComparisonNode.Nodes.Add(groupComparisonNode);
                        }
                    };

                // Serial path keeps row order in the tree; parallel path does not.
                if (monitor.Settings.EnableGroupInstance_MultiThreading == false)
                {
                    foreach (DashboardDS.ProjectGroupInstanceRow groupInstanceRow in (IEnumerable<DashboardDS.ProjectGroupInstanceRow>)groupInstances)
                    {
                        a(groupInstanceRow);
                    }
                }
                else
                {
                    // The core count comes from settings; a value of -1 means no limit to
                    // ParallelOptions, and 0 or below -1 throws.
                    Parallel.ForEach((IEnumerable<DashboardDS.ProjectGroupInstanceRow>)groupInstances,
                        new ParallelOptions() { MaxDegreeOfParallelism = monitor.Settings.GroupInstance_MultiThreadingCores }, a);
                }
            }
        }

        /// <summary>
        /// Adds the current element comparison nodes to the parameters tree.
        /// </summary>
        /// <param name="elementComparisonNode">The element comparison node. (child of a category, child of the tree root).</param>
        /// <param name="parametersNodes">The current set of parameter nodes for which to add children under.</param>
        private void AddElementManagedNodesToResultsViewNodes(ComparisonNode elementComparisonNode, List<ComparisonNode> parametersNodes)
		{
			//Elements can show up multiple times, and the nodes underneath can differ from one another.
			foreach (ComparisonNode duplicatedIdentityComparison in elementComparisonNode.Nodes)
			{
				//If there are no differences for this identity, the count of internal nodes will be 0 since none were created, so no need to waste time.
				if (duplicatedIdentityComparison.Nodes.Count > 0)
				{
                    // Parameter nodes are grouped by the identity title, so identities that share
                    // a title merge into one group.
                    ComparisonNode currentElementParameterNodes;
                    // Lookup-or-create must be atomic, or two threads could each add a group with
                    // the same title.
                    lock (m_lockObject)
                    {
                        currentElementParameterNodes = AddComparisonNodeIfNonExistant(parametersNodes, duplicatedIdentityComparison.Title);
                    }

                    foreach (ComparisonNode parameterResults in duplicatedIdentityComparison.Nodes)
					{
						// Copy rather than reuse: the node is re-parented under the parameter
						// tree, where its title becomes the element title in place of the
						// parameter name.
						ComparisonNode newParameterResults = new ComparisonNode();
						newParameterResults.Title = elementComparisonNode.Title;
						newParameterResults.Identifier = elementComparisonNode.Identifier;
						newParameterResults.LeftValue = parameterResults.LeftValue;
						newParameterResults.ComparisonResult = parameterResults.ComparisonResult;
						newParameterResults.RightValue = parameterResults.RightValue;

						// Locked on parameterTabControversies, not m_lockObject, so the group
						// lookup above and this inner update use different locks.
						lock (parameterTabControversies)
						{
							// The parameter node is created on first sight; later differences for
							// the same parameter join it as further children.
							ComparisonNode parameterNode = AddComparisonNodeIfNonExistant(currentElementParameterNodes, parameterResults.Title);
							// Overwritten on each pass, so the last identifier seen for a title
							// wins.
							parameterNode.Identifier = parameterResults.Identifier;
							parameterNode.Nodes.Add(newParameterResults);
						}
					}
				}
			}
		}
        #endregion
    }
    #endregion
}
