using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Autodesk.Revit.DB;
using TELBEZO.Revit.DashboardData;
using TELBEZO.Util.DebugTools;

namespace TELBEZO.RET.ModelCompare
{
    internal partial class ModelCompare
    {
        /// <summary>
        /// Adds all the model elements from the database to a Comparison of two models.
        /// </summary>
        /// <param name="differences">The dataset containing all the model element differences.</param>
        /// <param name="categoriesToProcess">Model Category Elements to process.</param>
        /// <param name="optionalAspects">Optional Aspects to process. To process schedules and groups, include
        /// -1 in the generic List.</param>
        /// <returns>Returns a generic List of ComparisonNodes representing the root nodes of the model element differences</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal List<ComparisonNode> BuildComparisonNodes
            (DashboardDS differences, List<BuiltInCategory> categoriesToProcess,
            List<BuiltInCategory> optionalAspects)
        {
            // ReSharper disable once InvertIf
            if (differences == null)
            {
                throw new ArgumentNullException(nameof(differences));
            }

            // Deleted is included so rows that exist in only one model still take part; every such
            // row is then read through the version returned for it, not through the default
            // current version.
            DataViewRowState rowStates = DataViewRowState.Unchanged | DataViewRowState.Added | DataViewRowState.Deleted | DataViewRowState.ModifiedCurrent;
            List<ComparisonNode> rootNodes = new List<ComparisonNode>();
            // Every container node starts with the same initial status as the element nodes, so
            // ProcessComparisonResult will replace it with the status of its children.
            ComparisonNode annotationsNode = new ComparisonNode("Annotations", string.Empty, string.Empty, MATCH_SYMBOL, string.Empty);
            ComparisonNode modelGroupsNode = new ComparisonNode("Model Groups", string.Empty, string.Empty, MATCH_SYMBOL, string.Empty);
            ComparisonNode otherNode = new ComparisonNode("Other", string.Empty, string.Empty, MATCH_SYMBOL, string.Empty);

            // Parallel Processing performed for the instances of each Category Row
            foreach (DashboardDS.CategoryRow categoryRow in differences.Category)
            {
                // Each row is read with its own row version, because rows in the Deleted state
                // cannot be read through the current version.
                DataRowVersion categoryVersion = GetValidDataRowVersion(categoryRow);
                string categoryName = (string) categoryRow[differences.Category.DisplayNameColumn, categoryVersion];
                BuiltInCategory builtInCategory = (BuiltInCategory) categoryRow[differences.Category.IDColumn, categoryVersion];
                bool isAnnotation = (bool) categoryRow[differences.Category.IsAnnotationColumn, categoryVersion];

                // Types are always grouped by category name under the annotations root. Instances
                // go under one of the other two roots, chosen by the annotation flag.
                ComparisonNode typesParentComparisonNode = GetOrAddChildNode(annotationsNode, categoryName);
                ComparisonNode elementsParentComparisonNode = isAnnotation ? GetOrAddChildNode(modelGroupsNode, categoryName) : GetOrAddChildNode(otherNode, categoryName);

                // The filter is built as text, e.g. "CategoryID = -2000011", so the integer value
                // of the category is what gets matched.
                foreach (DashboardDS.ProjectFamilyRow familyRow in differences.ProjectFamily.Select(differences.ProjectFamily.CategoryIDColumn.ColumnName + " = " + (int) builtInCategory, string.Empty, rowStates))
                {
                    DataRowVersion familyVersion = GetValidDataRowVersion(familyRow);
                    int familyElementId = (int) familyRow[differences.ProjectFamily.ElementIDColumn, familyVersion];
                    foreach (DashboardDS.ProjectFamilyTypeRow familyTypeRow in differences.ProjectFamilyType.Select(differences.ProjectFamilyType.ProjectFamilyElementIDColumn.ColumnName + " = " + familyElementId, string.Empty, rowStates))
                    {
                        DataRowVersion familyTypeVersion = GetValidDataRowVersion(familyTypeRow);

                        // A family type node is added only when its category is in
                        // categoriesToProcess. The instance loop below runs for every type either
                        // way.
                        if (categoriesToProcess.Contains(builtInCategory))
                        {
                            ComparisonNode familyTypeNode = GetComparisonNode(differences, familyTypeRow);
                            typesParentComparisonNode.Nodes.Add(familyTypeNode);
                        }

                        // Instances are added only when the category is in optionalAspects. They
                        // are matched on the type's element id, which is read through the type
                        // row's version.
                        if (optionalAspects.Contains(builtInCategory)) 
                            Parallel.ForEach((DashboardDS.ProjectFamilyInstanceRow[]) differences.ProjectFamilyInstance.Select(differences.ProjectFamilyInstance.ProjectFamilyTypeElementIDColumn.ColumnName + " = " + ((DataRow) familyTypeRow)[differences.ProjectFamilyType.ElementIDColumn, familyTypeVersion].ToString(), string.Empty, rowStates), parallelOptions, familyInstanceRow 
                                =>
                                {
                                    ComparisonNode instanceNode = CreateComparisonNode(differences, familyInstanceRow);
                                    lock (elementsParentComparisonNode)
                                    {
                                        elementsParentComparisonNode.Nodes.Add(instanceNode);
                                    }
                                });
                    }
                }
            }

            // If there are ProjectScheduleDefinition items and Schedule Properties were checked
            if (differences.ProjectScheduleDefinition.Count > 0 && optionalAspects.Contains(BuiltInCategory.INVALID))
            {
                // Schedules share the "Other" root, so GetOrAddChildNode returns the same node if
                // a category already had that name.
                ComparisonNode parentComparisonNode = GetOrAddChildNode(otherNode, "Schedules");
                // Parallel Processing performed for each Schedule Row
                Parallel.ForEach(differences.ProjectScheduleDefinition, parallelOptions,
                    projectScheduleDefinitionRow =>
                    {
                        DataRowVersion dataRowVersion = GetValidDataRowVersion(projectScheduleDefinitionRow);
                        string name = (string)projectScheduleDefinitionRow[differences.ProjectScheduleDefinition.NameColumn, dataRowVersion];
                        string source = "Project";
                        List<string> filters = new List<string>();
                        int itemized = -1;
                        // The template lookup uses the compound key of document id and category
                        // id. The found row is read without a null check, so every project
                        // schedule needs a matching template row.
                        DashboardDS.TemplateScheduleDefinitionRow templateScheduleDefinitionRow =
                            differences.TemplateScheduleDefinition.FindByDocumentIDScheduleCategoryID(
                                (int)projectScheduleDefinitionRow[differences.ProjectScheduleDefinition.DocumentIDColumn, dataRowVersion],
                                (int)projectScheduleDefinitionRow[differences.ProjectScheduleDefinition.CategoryIDColumn, dataRowVersion]);
                        DataRowVersion templateRowVersion = GetValidDataRowVersion(templateScheduleDefinitionRow);
                        string category = (string)templateScheduleDefinitionRow[differences.TemplateScheduleDefinition.CategoryNameColumn, templateRowVersion];
                        string groupByTitle = (string)templateScheduleDefinitionRow[differences.TemplateScheduleDefinition.TitleColumn, templateRowVersion];

                        ComparisonNode newChildComparisonNode = new ComparisonNode(
                            name + $" ({source} Schedule from {category})",
                            filters.ToString(),
                            itemized.ToString(),
                            MATCH_SYMBOL,
                            groupByTitle
                        );
                        // Several threads add to this node's list at once, so each add is
                        // serialised on the parent node.
                        lock (parentComparisonNode)
                        {
                            parentComparisonNode.Nodes.Add(newChildComparisonNode);
                        }
                    });
            }

            // If there are ProjectGroupInstance items and Group Properties were checked
            if (differences.ProjectGroupInstance.Count > 0 && optionalAspects.Contains(BuiltInCategory.INVALID))
            {
                // Group nodes go under a child titled "Model Groups" inside "Other". This is a
                // separate node from the "Model Groups" root.
                ComparisonNode parentComparisonNode = GetOrAddChildNode(otherNode, "Model Groups");
                // Parallel Processing performed for each Group Row
                Parallel.ForEach(differences.ProjectGroupInstance, parallelOptions,
                    projectGroupInstance =>
                    {
                        DataRowVersion dataRowVersion = GetValidDataRowVersion(projectGroupInstance);
                        string name = (string)projectGroupInstance[differences.ProjectGroupInstance.NameColumn, dataRowVersion];
                        string source;
                        int id = (int)projectGroupInstance[differences.ProjectGroupInstance.ElementIDColumn, dataRowVersion];
                        string output;

                        // A Wlp_Id of -1 takes the group's display name from the GroupIDName table
                        // instead of from its project group type.
                        if (projectGroupInstance.Wlp_Id == -1)
                        {
                            source = "Document";
                            // Single requires exactly one GroupIDName row for this element id and
                            // throws on zero or on duplicates.
                            output = differences.GroupIDName.Single(row => Equals(row.ElementID, id)).Name;
                            // The marker goes in front of the first space of the name. For
                            // example, "Group 1" becomes "Group ⟨Document Element Data⟩ 1".
                            // A name with no space gets the marker at its end.
                            int spaceIndex = output.IndexOf(' ');
                            output = output.Insert(spaceIndex < 0 ? output.Length : spaceIndex, " ⟨Document Element Data⟩");
                        }
                        else
                        {
                            source = "Project";
                            GetGroupTypeName(differences, projectGroupInstance, out string groupTypeName);
                            output = groupTypeName;
                        }

                        ComparisonNode newChildComparisonNode = new ComparisonNode(
                            name + $" ({source} Group from {output})",
                            string.Empty,
                            string.Empty,
                            MATCH_SYMBOL,
                            string.Empty
                        );
                        // This is the same per-parent lock as for schedules, because group rows
                        // are added from parallel workers.
                        lock (parentComparisonNode)
                        {
                            parentComparisonNode.Nodes.Add(newChildComparisonNode);
                        }
                    });
            }

            // This sets the order of the returned roots: annotations, other, then model groups.
            rootNodes.Add(annotationsNode);
            rootNodes.Add(otherNode);
            rootNodes.Add(modelGroupsNode);

            // Each root is processed recursively, which writes the derived status onto every node
            // below it. The three roots share no nodes, so they can run in parallel.
            Parallel.ForEach(rootNodes, parallelOptions,
                rootNode => rootNode.ComparisonResult = ProcessComparisonResult(rootNode));

            return rootNodes;
        }

        /// <summary>
        /// Assigns all the parameter nodes to a List of Parameters nodes.
        /// </summary>
        /// <param name="categoryNodes">A generic List of  objects representing the data contained in the Nodes</param>
        /// <returns>Returns a generic List of ComparisonNodes containing a list of parameter nodes by Category</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal List<ComparisonNode> GetParameterNodes(List<ComparisonNode> categoryNodes)
        {
            // This is filled from parallel workers under parentsLock, so the order of the
            // collected nodes is not fixed between runs.
            List<ComparisonNode> parametersNodes = new List<ComparisonNode>();

            // Parallel Processing performed for each Category Node
            foreach (ComparisonNode categoryNode in categoryNodes)
            {
                // Only the third level is collected: the children of each type node under each
                // category node.
                foreach (ComparisonNode typeNode in categoryNode.Nodes)
                {
                    Parallel.ForEach(typeNode.Nodes, parallelOptions, element =>
                    {
                        lock (parentsLock)
                        {
                            parametersNodes.Add(element);
                        }
                    });
                }
            }

            // Statuses are derived one after another once collection is complete, so no node is
            // processed while the list is still growing.
            foreach (ComparisonNode parameterNode in parametersNodes)
            {
                // Process Parameter comparison result
                parameterNode.ComparisonResult = ProcessComparisonResult(parameterNode);
            }

            return parametersNodes;
        }

        /// <summary>
        /// Filters out the model element differences into specific types of Comparisons.
        /// </summary>
        /// <param name="parameterNodes">A generic List of Parameter Nodes that have been processed for model element
        /// differences and their Status.</param>
        /// <param name="includeSimilar">Include the Similar Status in the Comparison Results</param>
        /// <param name="includeDifferent">Include the differing Statuses in the Comparison Results</param>
        /// <param name="includeSame">Include the Same and Repeated Statuses in the Comparison Results</param>
        /// <returns>Returns a generic List of ComparisonNodes containing the filtered differences.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal List<ComparisonNode> FilterDifferences(List<ComparisonNode> parameterNodes, bool includeSimilar, bool includeDifferent, bool includeSame)
        {
            if (parameterNodes == null)
            {
                throw new ArgumentNullException(nameof(parameterNodes));
            }

            // The copy is shallow. Removing a category touches only the new list, but removing
            // types or elements changes the Nodes lists of the same node objects the caller passed
            // in.
            List<ComparisonNode> filteredNodes = CopyNodes(parameterNodes);
            ProgressEventArgs myProgress = new ProgressEventArgs();
            myProgress.CurrentItem = "Filtering differences...";
            myProgress.ProgressPercent = 5;
            // Cancellation is read before any work begins, so a cancel that is already pending
            // returns the copied list unfiltered.
            myProgress.Cancel = ProgressCancelRequested;
            OnProgress(myProgress);

            if (myProgress.Cancel)
            {
                return filteredNodes;
            }

            // The three flags map to sets of status values. If all three are false, nothing is
            // included and every element is removed.
            List<string> includedResults = new List<string>();

            if (includeSimilar)
            {
                includedResults.Add(MATCH_SYMBOL);
            }

            if (includeDifferent)
            {
                includedResults.Add(MISMATCH_SYMBOL);
                includedResults.Add(LESS_SYMBOL);
                includedResults.Add(GREATER_SYMBOL);
            }

            if (includeSame)
            {
                includedResults.Add(OLD_ELEMENT_MISSING_IN_MODEL);
                includedResults.Add(NEW_ELEMENT_IN_MODEL);
            }

            // use these counters to show percent complete
            // to the user.
            int totalCount = 0;
            // The total counts only element nodes, so progress moves once per element whichever
            // way it is filtered.
            int processedCount = 0;
            foreach (ComparisonNode categoryNode in filteredNodes)
            {
                foreach (ComparisonNode typeNode in categoryNode.Nodes)
                {
                    totalCount = totalCount + typeNode.Nodes.Count;
                }
            }

            // Every level is walked from the last index down to 0, so RemoveAt never shifts an
            // item that has not been visited yet.
            for (int categoryIndex = filteredNodes.Count - 1; categoryIndex > -1; categoryIndex--)
            {
                for (int typeIndex = filteredNodes[categoryIndex].Nodes.Count - 1; typeIndex > -1; typeIndex--)
                {
                    for (int elementIndex = filteredNodes[categoryIndex].Nodes[typeIndex].Nodes.Count - 1; elementIndex > -1; elementIndex--)
                    {
                        if (!includedResults.Contains(filteredNodes[categoryIndex].Nodes[typeIndex].Nodes[elementIndex].ComparisonResult))
                        {
                            filteredNodes[categoryIndex].Nodes[typeIndex].Nodes.RemoveAt(elementIndex);
                        }

                        // update counters and show progress via the Status progress bar
                        processedCount = processedCount + 1;
                        // Progress spans 5 to 100. For example, with 200 elements, 40 processed
                        // gives 5 + 40 * 95 / 200 = 24. The multiply comes before the integer
                        // divide so precision is kept. A totalCount of zero never reaches this
                        // line, because there is then no element to loop over.
                        myProgress.ProgressPercent = 5 + (processedCount * 95 / totalCount);
                        myProgress.Cancel = ProgressCancelRequested;
                        OnProgress(myProgress);

                        if (myProgress.Cancel)
                        {
                            // A cancel part way through returns the list partly filtered: the
                            // higher indices are already pruned and the lower ones are still
                            // intact.
                            return filteredNodes;
                        }
                    }

                    // A type whose elements were all removed is dropped, and likewise a category
                    // that is left empty below.
                    if (filteredNodes[categoryIndex].Nodes[typeIndex].Nodes.Count == 0)
                    {
                        filteredNodes[categoryIndex].Nodes.RemoveAt(typeIndex);
                    }
                }

                if (filteredNodes[categoryIndex].Nodes.Count == 0)
                {
                    filteredNodes.RemoveAt(categoryIndex);
                }
            }

            myProgress.ProgressPercent = 100;
            myProgress.CurrentItem = "Process completed successfully";
            OnProgress(myProgress);

            return filteredNodes;
        }

        /// <summary>
        /// Returns a new List holding the given nodes.
        /// </summary>
        /// <param name="nodes">The nodes to place in the new List.</param>
        /// <returns>A new generic List of the ComparisonNodes.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<ComparisonNode> CopyNodes(List<ComparisonNode> nodes)
        {
            // A new list is made that holds the same node instances, not copies of them.
            return nodes.Select(node => node).ToList();
        }

        /// <summary>
        /// Filters out the model element parameter differences into specific types of Comparisons.
        /// </summary>
        /// <param name="parameterNodes">A generic List of Parameter Nodes that have been processed for model element
        /// differences and their Status.</param>
        /// <param name="includeSimilarElements">Include the Similar Status of elements in the Comparison Results</param>
        /// <param name="includeDifferentElements">Include the differing Statuses of elements in the Comparison Results</param>
        /// <param name="includeSameElements">Include the Same and Repeated Statuses of elements in the Comparison Results</param>
        /// <param name="includeSimilarParameters">Include the Similar Status of parameters in the Comparison Results</param>
        /// <param name="includeDifferentParameters">Include the differing Statuses of parameters in the Comparison Results</param>
        /// <param name="includeSameParameters">Include the Same and Repeated Statuses of parameters in the Comparison Results</param>
        /// <returns>Returns a generic List of ComparisonNodes containing the filtered differences.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal List<ComparisonNode> FilterDifferences(List<ComparisonNode> parameterNodes, bool includeSimilarElements, bool includeDifferentElements, bool includeSameElements, bool includeSimilarParameters, bool includeDifferentParameters, bool includeSameParameters)
        {
            if (parameterNodes == null)
            {
                throw new ArgumentNullException(nameof(parameterNodes));
            }

            // As in the overload above, only the outer list is new, so the pruning below changes
            // the caller's nested nodes.
            List<ComparisonNode> filteredNodes = CopyNodes(parameterNodes);
            ProgressEventArgs progress = new ProgressEventArgs();
            progress.CurrentItem = "Filtering differences...";
            progress.ProgressPercent = 5;
            progress.Cancel = ProgressCancelRequested;
            OnProgress(progress);

            if (progress.Cancel)
            {
                return filteredNodes;
            }

            // Elements and parameters have separate status sets, so an element can be kept for its
            // own status while its parameters are filtered on their own rules.
            List<string> includedElementResults = new List<string>();

            if (includeSimilarElements)
            {
                includedElementResults.Add(MATCH_SYMBOL);
            }

            if (includeDifferentElements)
            {
                includedElementResults.Add(MISMATCH_SYMBOL);
                includedElementResults.Add(LESS_SYMBOL);
                includedElementResults.Add(GREATER_SYMBOL);
            }

            if (includeSameElements)
            {
                includedElementResults.Add(OLD_ELEMENT_MISSING_IN_MODEL);
                includedElementResults.Add(NEW_ELEMENT_IN_MODEL);
            }

            List<string> includedParameterResults = new List<string>();

            if (includeSimilarParameters)
            {
                includedParameterResults.Add(MATCH_SYMBOL);
            }

            if (includeDifferentParameters)
            {
                includedParameterResults.Add(MISMATCH_SYMBOL);
                includedParameterResults.Add(LESS_SYMBOL);
                includedParameterResults.Add(GREATER_SYMBOL);
            }

            if (includeSameParameters)
            {
                includedParameterResults.Add(OLD_ELEMENT_MISSING_IN_MODEL);
                includedParameterResults.Add(NEW_ELEMENT_IN_MODEL);
            }

            // use these counters to show percent complete to user.
            int totalCount = 0;
            // As above, only element nodes are counted. Groups and parameters below an element do
            // not move the progress bar.
            int processedCount = 0;
            foreach (ComparisonNode categoryNode in filteredNodes)
            {
                foreach (ComparisonNode typeNode in categoryNode.Nodes)
                {
                    totalCount = totalCount + typeNode.Nodes.Count;
                }
            }

            for (int categoryIndex = filteredNodes.Count - 1; categoryIndex > -1; categoryIndex--)
            {
                for (int typeIndex = filteredNodes[categoryIndex].Nodes.Count - 1; typeIndex > -1; typeIndex--)
                {
                    for (int elementIndex = filteredNodes[categoryIndex].Nodes[typeIndex].Nodes.Count - 1; elementIndex > -1; elementIndex--)
                    {
                        for (int groupIndex = filteredNodes[categoryIndex].Nodes[typeIndex].Nodes[elementIndex].Nodes.Count - 1; groupIndex > -1; groupIndex--)
                        {
                            // Parameters are the fifth level: category, type, element, group,
                            // parameter. They are tested only on their own status.
                            for (int parameterIndex = filteredNodes[categoryIndex].Nodes[typeIndex].Nodes[elementIndex].Nodes[groupIndex].Nodes.Count - 1; parameterIndex > -1; parameterIndex--)
                            {
                                if (!includedParameterResults.Contains(filteredNodes[categoryIndex].Nodes[typeIndex].Nodes[elementIndex].Nodes[groupIndex].Nodes[parameterIndex].ComparisonResult))
                                {
                                    filteredNodes[categoryIndex].Nodes[typeIndex].Nodes[elementIndex].Nodes[groupIndex].Nodes.RemoveAt(parameterIndex);
                                }
                            }

                            // A group is removed once none of its parameters remain.
                            if (filteredNodes[categoryIndex].Nodes[typeIndex].Nodes[elementIndex].Nodes[groupIndex].Nodes.Count == 0)
                            {
                                filteredNodes[categoryIndex].Nodes[typeIndex].Nodes[elementIndex].Nodes.RemoveAt(groupIndex);
                            }
                        }

                        // An element is removed only when its own status is excluded and none of
                        // its groups survived. Any remaining parameter keeps the element whatever
                        // its own status.
                        if (!includedElementResults.Contains(filteredNodes[categoryIndex].Nodes[typeIndex].Nodes[elementIndex].ComparisonResult) && filteredNodes[categoryIndex].Nodes[typeIndex].Nodes[elementIndex].Nodes.Count == 0)
                        {
                            filteredNodes[categoryIndex].Nodes[typeIndex].Nodes.RemoveAt(elementIndex);
                        }

                        // update counters and show progress via the Status progress bar.
                        processedCount = processedCount + 1;
                        // This uses the same 5 to 100 scale, advancing once per element.
                        progress.ProgressPercent = 5 + (processedCount * 95 / totalCount);
                        progress.Cancel = ProgressCancelRequested;
                        OnProgress(progress);

                        if (progress.Cancel)
                        {
                            return filteredNodes;
                        }
                    }

                    // Empty types and then empty categories are pruned after their children, so
                    // removals cascade upward in one pass.
                    if (filteredNodes[categoryIndex].Nodes[typeIndex].Nodes.Count == 0)
                    {
                        filteredNodes[categoryIndex].Nodes.RemoveAt(typeIndex);
                    }
                }

                if (filteredNodes[categoryIndex].Nodes.Count == 0)
                {
                    filteredNodes.RemoveAt(categoryIndex);
                }
            }

            progress.ProgressPercent = 100;
            progress.CurrentItem = "Process completed successfully";
            OnProgress(progress);

            return filteredNodes;
        }

        /// <summary>
        /// Processes a comparison node to derive the appropriate comparison result based on the result of comparing its children nodes.
        /// </summary>
        /// <param name="node">The comparison node whose result needs to be processed.</param>
        /// <returns>The derived comparison result based on the analysis of the comparison node and its children.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string ProcessComparisonResult(ComparisonNode node)
        {
            if (node == null)
            {
                throw new ArgumentNullException(nameof(node));
            }

            // The node keeps its own status unless its children change it. A leaf therefore
            // returns its stored status.
            string res = node.ComparisonResult;
            List<string> childResults = new List<string>();

            foreach (ComparisonNode childNode in node.Nodes)
            {
                // Children are resolved first, depth first, so each child's status already
                // reflects its whole subtree before it is compared.
                childNode.ComparisonResult = ProcessComparisonResult(childNode);

                // Only distinct statuses are kept. For example, children with statuses A, A and B
                // give two entries.
                if (!childResults.Contains(childNode.ComparisonResult))
                {
                    childResults.Add(childNode.ComparisonResult);
                }
            }

            // If there are multiple types of results being returned, there must have
            // been a difference either between models, within a model across processes,
            // or a difference in zero-value instances.
            if (childResults.Count > 1)
            {
                // Two or more distinct child statuses always collapse to this differing status,
                // whatever the node held before.
                res = MISMATCH_SYMBOL;
            }

            // If there are no differences in between parameters,
            // return the value of the only return info and re-affirm that the 
            // processed params match.
            else if (childResults.Count == 1 && res.Equals(MATCH_SYMBOL))
            {
                // A node still at its initial status takes on the single status shared by all its
                // children. A node with any other status keeps it. A node with no children keeps
                // its own.
                res = childResults[0];
            }

            return res;
        }

        /// <summary>
        /// Creates a child node for the parent node if it does not already exist
        /// using the Title parameter.
        /// </summary>
        /// <param name="nodes">The list of ComparisonNodes in which a check is made to see
        /// if it already exists.</param>
        /// <param name="title">The node title to be formatted for display.</param>
        /// <returns>The ComparisonNode found or just added.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ComparisonNode GetOrAddChildNode(List<ComparisonNode> nodes, string title)
        {
            if (nodes == null) throw new ArgumentNullException(nameof(nodes));
            // This overload rejects empty and whitespace titles, while the node overload below
            // rejects only null.
            if (string.IsNullOrWhiteSpace(title)) throw new ArgumentNullException(nameof(title));

            ComparisonNode result = null;
            foreach (ComparisonNode node in nodes)
            {
                // Title matching is an ordinal, case-sensitive Equals, so titles that differ only
                // in case create separate nodes.
                if (node.Title.Equals(title))
                {
                    result = node;
                    break;
                }
            }

            if (result == null)
            {
                // New nodes start at the same initial status as the roots, so the derivation can
                // replace it later.
                result = new ComparisonNode(title, string.Empty, string.Empty, MATCH_SYMBOL, string.Empty);
                nodes.Add(result);
            }

            return result;
        }

        /// <summary>
        /// Creates a child node for the parent node if it does not already exist
        /// using the Title parameter.
        /// </summary>
        /// <param name="parentNode">The node in which a check is made to see if it already exists.</param>
        /// <param name="title">The node title to be formatted for display.</param>
        /// <returns>The ComparisonNode found or just added.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ComparisonNode GetOrAddChildNode(ComparisonNode parentNode, string title)
        {
            if (parentNode == null) throw new ArgumentNullException(nameof(parentNode));
            // An empty title is accepted here and becomes a node titled with an empty string.
            if (title == null) throw new ArgumentNullException(nameof(title));

            ComparisonNode result = null;
            // This is a linear search that returns the first match, so titles stay unique under a
            // parent only as long as every add goes through this method.
            foreach (ComparisonNode childNode in parentNode.Nodes)
            {
                // ReSharper disable once InvertIf
                if (childNode.Title.Equals(title))
                {
                    result = childNode;
                    break;
                }
            }

            // create child comparison node if it doesn't. otherwise,
            // use the existing node.
            if (result == null)
            {
                // The node is added to the parent before it is returned, so callers attach
                // children to the node already in the tree.
                result = new ComparisonNode(title, string.Empty, string.Empty, MATCH_SYMBOL, string.Empty);
                parentNode.Nodes.Add(result);
            }

            return result;
        }

        /// <summary>
        /// Gets the Family Type name.
        /// </summary>
        /// <param name="differences">The Dataset containing the Family Type name.</param>
        /// <param name="familyInstanceRow">The row containing the Project Type ID.</param>
        /// <param name="typeName">The outbound family type name.</param>
        /// <param name="category">The outbound Revit category.</param>
        /// <param name="locationOverride">The Location override for the instance in the model.</param>
        /// <param name="roomOverride">The Room override for the instance in the model.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetFamilyTypeName(DashboardDS differences, DashboardDS.ProjectFamilyInstanceRow familyInstanceRow, out string typeName, out string category, out string locationOverride, out int roomOverride)
        {
            if (familyInstanceRow == null)
            {
                throw new ArgumentNullException(nameof(familyInstanceRow));
            }

            DataRowVersion instanceVersion = GetValidDataRowVersion(familyInstanceRow);
            // The first type row whose element id matches is taken. Indexing [0] throws when no
            // type row matches, in any row state.
            DashboardDS.ProjectFamilyTypeRow familyTypeRow = (DashboardDS.ProjectFamilyTypeRow)differences.ProjectFamilyType.Select(differences.ProjectFamilyType.ElementIDColumn.ColumnName + " = " + ((DataRow)familyInstanceRow)[differences.ProjectFamilyInstance.ProjectFamilyTypeElementIDColumn, instanceVersion].ToString(), string.Empty, DataViewRowState.Unchanged | DataViewRowState.Added | DataViewRowState.Deleted | DataViewRowState.ModifiedCurrent)[0];
            DataRowVersion typeVersion = GetValidDataRowVersion(familyTypeRow);
            typeName = (string)((DataRow)familyTypeRow)[differences.ProjectFamilyType.NameColumn, typeVersion];

            // The category and both overrides come from the type row, not from the instance row.
            GetFamilyTypeCategoryAndOverrides(differences, familyTypeRow, out category, out locationOverride, out roomOverride);
        }

        /// <summary>
        /// Gets the Group Type name.
        /// </summary>
        /// <param name="differences">The Dataset containing the Group Type name.</param>
        /// <param name="groupInstanceRow">The row containing the Project Type ID.</param>
        /// <param name="typeName">The outbound group type name.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetGroupTypeName(DashboardDS differences, DashboardDS.ProjectGroupInstanceRow groupInstanceRow, out string typeName)
        {
            if (groupInstanceRow == null)
            {
                throw new ArgumentNullException(nameof(groupInstanceRow));
            }

            DataRowVersion instanceVersion = GetValidDataRowVersion(groupInstanceRow);
            // As for family types, the first matching group type row is used, and an instance with
            // no matching type throws on [0].
            DashboardDS.ProjectGroupTypeRow groupTypeRow = (DashboardDS.ProjectGroupTypeRow)differences.ProjectGroupType.Select(differences.ProjectGroupType.ElementIDColumn.ColumnName + " = " + ((DataRow)groupInstanceRow)[differences.ProjectGroupInstance.ProjectGroupTypeElementIDColumn, instanceVersion].ToString(), string.Empty, DataViewRowState.Unchanged | DataViewRowState.Added | DataViewRowState.Deleted | DataViewRowState.ModifiedCurrent)[0];
            DataRowVersion typeVersion = GetValidDataRowVersion(groupTypeRow);
            typeName = (string)((DataRow)groupTypeRow)[differences.ProjectGroupType.NameColumn, typeVersion];
        }
    }
}
