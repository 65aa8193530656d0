/*
 * Builds a tree of ComparisonNode objects that shows how Revit group instances and family types
 * differ between an old and a new state held in one DashboardDS DataSet. Each row's DataRowState
 * selects the case: Deleted rows exist only in the old data, Added rows only in the new data, and
 * other rows are compared Original against Current. Child parameter values and member family
 * instances are gathered with DataTable.Select, filtered on the parent's element ID, and hung
 * under the parent node, sometimes inside a named group node from FindNodeParameterGroup. The
 * string and date helpers turn a pair of values into a result symbol. The whole approach depends
 * on the DataSet still carrying its row states and Original versions, which DataSet.AcceptChanges
 * would discard.
 */
using System;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using Autodesk.Revit.DB;

namespace TELBEZO.RET.ModelCompare
{
    internal partial class ModelCompare
    {
        /// <summary>
        /// Builds the node for one group instance row: its title, its element ID, its parameter
        /// values as direct children, and its member family instances under a "Family Instances"
        /// group node. The instance's own row state chooses one of three branches, and each branch
        /// reads its child rows in a way that fits that state.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ComparisonNode GetComparisonNode(TELBEZO.Revit.DashboardData.DashboardDS dashboard, TELBEZO.Revit.DashboardData.DashboardDS.ProjectGroupInstanceRow projectGroupInstance)
        {
            if ((object)projectGroupInstance == null)
            {
                throw new ArgumentNullException("projectGroupInstance");
            }
            // Reads below use the version picked by SelectPreferredVersion rather than the default
            // Current version, because reading Current from a Deleted row throws.
            DataRowVersion dataRowVersion = SelectPreferredVersion(projectGroupInstance);
            // The name returned through the out parameter becomes the node Title, which later
            // fills the left and/or right value depending on the branch.
            GetRevitNameValueColumnNames(dashboard, projectGroupInstance, out var valueColumn);
            ComparisonNode comparisonNode = new ComparisonNode();
            comparisonNode.Title = valueColumn;
            // The Identifier is the element ID as text, and it is spliced into every Select filter
            // below. For ID 1234 the filter reads "<ProjectGroupInstanceElementID column>=1234",
            // so child rows are matched by that number alone.
            comparisonNode.Identifier = ((DataRow)projectGroupInstance)[dashboard.ProjectGroupInstance.ElementIDColumn, dataRowVersion].ToString();
            // A Deleted instance existed only in the old data: the title goes on the left,
            // MMPNDIDJJFAJOFBLPBIFAJLOBOLEBFBJEOGE on the right, and every child is reported as
            // missing.
            if (((DataRow)projectGroupInstance).RowState == DataRowState.Deleted)
            {
                comparisonNode.LeftValue = comparisonNode.Title;
                comparisonNode.ComparisonResult = OLD_ELEMENT_MISSING_IN_MODEL;
                comparisonNode.RightValue = MMPNDIDJJFAJOFBLPBIFAJLOBOLEBFBJEOGE;
                // DataViewRowState.Deleted returns only deleted child rows, so child rows in any
                // other state are not listed under a deleted instance. Values come from the
                // Original version, the only version a deleted row keeps.
                TELBEZO.Revit.DashboardData.DashboardDS.ProjectGroupInstanceParameterValueRow[] source = (TELBEZO.Revit.DashboardData.DashboardDS.ProjectGroupInstanceParameterValueRow[])(object)((DataTable)dashboard.ProjectGroupInstanceParameterValue).Select(dashboard.ProjectGroupInstanceParameterValue.ProjectGroupInstanceElementIDColumn.ColumnName + "=" + comparisonNode.Identifier, string.Empty, DataViewRowState.Deleted);
                foreach (TELBEZO.Revit.DashboardData.DashboardDS.ProjectGroupInstanceParameterValueRow projectGroupInstanceParameterValue in source)
                {
                    string text2 = (string)((DataRow)projectGroupInstanceParameterValue)[dashboard.ProjectGroupInstanceParameterValue.ValueAsStringColumn, DataRowVersion.Original];
                    int num = (int)((DataRow)projectGroupInstanceParameterValue)[dashboard.ProjectGroupInstanceParameterValue.ProjectGroupParameterDefinitionElementIDColumn, DataRowVersion.Original];
                    string text3;
                    StorageType parameterStorageType;
                    GetRevitNameValueColumnNames(dashboard, projectGroupInstanceParameterValue, out text3, out parameterStorageType);
                    // Argument order as used throughout: name, identifier, left value, result
                    // symbol, right value. An old-only value sits on the left and
                    // IEEBNDHCKMHLMHGEEFNCJBFCGLIHFJDLEGEO fills the empty right side.
                    ComparisonNode comparisonNode2 = new ComparisonNode(text3, num.ToString(), text2, OLD_ELEMENT_MISSING_IN_MODEL, IEEBNDHCKMHLMHGEEFNCJBFCGLIHFJDLEGEO);
                    comparisonNode.Nodes.Add(comparisonNode2);
                }
                TELBEZO.Revit.DashboardData.DashboardDS.ProjectGroupInstanceFamilyInstanceRow[] source2 = (TELBEZO.Revit.DashboardData.DashboardDS.ProjectGroupInstanceFamilyInstanceRow[])(object)((DataTable)dashboard.ProjectGroupInstanceFamilyInstance).Select(dashboard.ProjectGroupInstanceFamilyInstance.ProjectGroupInstanceElementIDColumn.ColumnName + "=" + comparisonNode.Identifier, string.Empty, DataViewRowState.Deleted);
                // Member family instances are not added to the instance node directly; they go
                // into the node this call returns for the "Family Instances" label.
                ComparisonNode comparisonNode3 = FindNodeParameterGroup(comparisonNode, "Family Instances");
                foreach (TELBEZO.Revit.DashboardData.DashboardDS.ProjectGroupInstanceFamilyInstanceRow projectGroupInstanceFamilyInstance in source2)
                {
                    // The member's element ID is read from Original because the row is deleted.
                    // The helper then turns that ID into a display name, which serves both as the
                    // title and as the left value.
                    int num2 = (int)((DataRow)projectGroupInstanceFamilyInstance)[dashboard.ProjectGroupInstanceFamilyInstance.ProjectFamilyInstanceElementIDColumn, DataRowVersion.Original];
                    string text4 = GetRevitNameValueColumnNamesForProjectFamilyInstance(dashboard, num2);
                    ComparisonNode item = new ComparisonNode(text4, num2.ToString(), text4, OLD_ELEMENT_MISSING_IN_MODEL, IEEBNDHCKMHLMHGEEFNCJBFCGLIHFJDLEGEO);
                    comparisonNode3.Nodes.Add(item);
                }
            }
            else if (((DataRow)projectGroupInstance).RowState == DataRowState.Added)
            {
                // An Added instance exists only in the new data, so this mirrors the Deleted
                // branch with the sides swapped: the title goes on the right.
                comparisonNode.LeftValue = MMPNDIDJJFAJOFBLPBIFAJLOBOLEBFBJEOGE;
                comparisonNode.ComparisonResult = NEW_ELEMENT_IN_MODEL;
                comparisonNode.RightValue = comparisonNode.Title;
                // CurrentRows covers Added, Unchanged and ModifiedCurrent rows, meaning every
                // child visible in the new data. The typed properties read the Current version,
                // which is present for all of them.
                foreach (TELBEZO.Revit.DashboardData.DashboardDS.ProjectGroupInstanceParameterValueRow projectGroupInstanceParameterValue2 in (TELBEZO.Revit.DashboardData.DashboardDS.ProjectGroupInstanceParameterValueRow[])(object)((DataTable)dashboard.ProjectGroupInstanceParameterValue).Select(dashboard.ProjectGroupInstanceParameterValue.ProjectGroupInstanceElementIDColumn.ColumnName + "=" + comparisonNode.Identifier, string.Empty, DataViewRowState.CurrentRows))
                {
                    string text5 = projectGroupInstanceParameterValue2.ValueAsString;
                    int num3 = projectGroupInstanceParameterValue2.ProjectGroupParameterDefinitionElementID;
                    GetRevitNameValueColumnNames(dashboard, projectGroupInstanceParameterValue2, out var parameterName, out var parameterStorageType3);
                    // New-only values go on the right, and IEEBNDHCKMHLMHGEEFNCJBFCGLIHFJDLEGEO
                    // fills the left.
                    comparisonNode.Nodes.Add(new ComparisonNode(parameterName, num3.ToString(), IEEBNDHCKMHLMHGEEFNCJBFCGLIHFJDLEGEO, NEW_ELEMENT_IN_MODEL, text5));
                }
                TELBEZO.Revit.DashboardData.DashboardDS.ProjectGroupInstanceFamilyInstanceRow[] array = (TELBEZO.Revit.DashboardData.DashboardDS.ProjectGroupInstanceFamilyInstanceRow[])(object)((DataTable)dashboard.ProjectGroupInstanceFamilyInstance).Select(dashboard.ProjectGroupInstanceFamilyInstance.ProjectGroupInstanceElementIDColumn.ColumnName + "=" + comparisonNode.Identifier, string.Empty, DataViewRowState.CurrentRows);
                ComparisonNode comparisonNode4 = FindNodeParameterGroup(comparisonNode, "Family Instances");
                TELBEZO.Revit.DashboardData.DashboardDS.ProjectGroupInstanceFamilyInstanceRow[] array2 = array;
                foreach (TELBEZO.Revit.DashboardData.DashboardDS.ProjectGroupInstanceFamilyInstanceRow projectGroupInstanceFamilyInstance2 in array2)
                {
                    // The typed property reads the Current version, which suits these non-deleted
                    // rows.
                    int num4 = projectGroupInstanceFamilyInstance2.ProjectFamilyInstanceElementID;
                    string revitNameValueColumnNamesForProjectFamilyInstance = GetRevitNameValueColumnNamesForProjectFamilyInstance(dashboard, num4);
                    // The member's name serves both as the title and as the right value, marking
                    // it as new.
                    ComparisonNode item2 = new ComparisonNode(revitNameValueColumnNamesForProjectFamilyInstance, num4.ToString(), IEEBNDHCKMHLMHGEEFNCJBFCGLIHFJDLEGEO, NEW_ELEMENT_IN_MODEL, revitNameValueColumnNamesForProjectFamilyInstance);
                    comparisonNode4.Nodes.Add(item2);
                }
            }
            else
            {
                // For an instance present in both states, the combined flags return children in
                // every state: deleted, added, unchanged and modified. Each child is then
                // classified by its own RowState, so one instance can mix old-only, new-only and
                // compared children.
                TELBEZO.Revit.DashboardData.DashboardDS.ProjectGroupInstanceParameterValueRow[] array3 = (TELBEZO.Revit.DashboardData.DashboardDS.ProjectGroupInstanceParameterValueRow[])(object)((DataTable)dashboard.ProjectGroupInstanceParameterValue).Select(dashboard.ProjectGroupInstanceParameterValue.ProjectGroupInstanceElementIDColumn.ColumnName + "=" + comparisonNode.Identifier, string.Empty, DataViewRowState.Unchanged | DataViewRowState.Added | DataViewRowState.Deleted | DataViewRowState.ModifiedCurrent);
                foreach (TELBEZO.Revit.DashboardData.DashboardDS.ProjectGroupInstanceParameterValueRow projectGroupInstanceParameterValue3 in array3)
                {
                    // The version is chosen per child, because a deleted child must be read from
                    // Original while the others can use Current.
                    DataRowVersion dataRowVersion2 = SelectPreferredVersion(projectGroupInstanceParameterValue3);
                    GetRevitNameValueColumnNames(dashboard, projectGroupInstanceParameterValue3, out var valueColumnPreferred, out var parameterStorageType2);
                    string text6 = ((DataRow)projectGroupInstanceParameterValue3)[dashboard.ProjectGroupInstanceParameterValue.ProjectGroupParameterDefinitionElementIDColumn, dataRowVersion2].ToString();
                    string text7 = (string)((DataRow)projectGroupInstanceParameterValue3)[dashboard.ProjectGroupInstanceParameterValue.ValueAsStringColumn, dataRowVersion2];
                    ComparisonNode item3;
                    // A deleted child has a value on the left only and an added child on the right
                    // only. Only rows that exist in both states reach the value comparison below.
                    if (((DataRow)projectGroupInstanceParameterValue3).RowState == DataRowState.Deleted)
                    {
                        item3 = new ComparisonNode(valueColumnPreferred, text6, text7, OLD_ELEMENT_MISSING_IN_MODEL, IEEBNDHCKMHLMHGEEFNCJBFCGLIHFJDLEGEO);
                    }
                    else if (((DataRow)projectGroupInstanceParameterValue3).RowState == DataRowState.Added)
                    {
                        item3 = new ComparisonNode(valueColumnPreferred, text6, IEEBNDHCKMHLMHGEEFNCJBFCGLIHFJDLEGEO, NEW_ELEMENT_IN_MODEL, text7);
                    }
                    else if (parameterStorageType2 == StorageType.Double || parameterStorageType2 == StorageType.Integer)
                    {
                        item3 = AddNodeForNumericDifference(valueColumnPreferred, text6, projectGroupInstanceParameterValue3, dashboard.ProjectGroupInstanceParameterValue.ValueInSystemUnitsColumn.ColumnName, dashboard.ProjectGroupInstanceParameterValue.ValueAsStringColumn.ColumnName);
                    }
                    else
                    {
                        item3 = AddNodeForNumericDifference(valueColumnPreferred, text6, projectGroupInstanceParameterValue3, dashboard.ProjectGroupInstanceParameterValue.ValueAsStringColumn.ColumnName, false);
                    }
                    comparisonNode.Nodes.Add(item3);
                }
                // Member family instances are gathered across all row states, just like the
                // parameter values above, and each is classified by its own state.
                TELBEZO.Revit.DashboardData.DashboardDS.ProjectGroupInstanceFamilyInstanceRow[] array4 = (TELBEZO.Revit.DashboardData.DashboardDS.ProjectGroupInstanceFamilyInstanceRow[])(object)((DataTable)dashboard.ProjectGroupInstanceFamilyInstance).Select(dashboard.ProjectGroupInstanceFamilyInstance.ProjectGroupInstanceElementIDColumn.ColumnName + "=" + comparisonNode.Identifier, string.Empty, DataViewRowState.Unchanged | DataViewRowState.Added | DataViewRowState.Deleted | DataViewRowState.ModifiedCurrent);
                ComparisonNode comparisonNode5 = FindNodeParameterGroup(comparisonNode, "Family Instances");
                TELBEZO.Revit.DashboardData.DashboardDS.ProjectGroupInstanceFamilyInstanceRow[] array5 = array4;
                foreach (TELBEZO.Revit.DashboardData.DashboardDS.ProjectGroupInstanceFamilyInstanceRow projectGroupInstanceFamilyInstance3 in array5)
                {
                    // The version is chosen per member row, so deleted members are read from
                    // Original.
                    DataRowVersion dataRowVersion3 = SelectPreferredVersion(projectGroupInstanceFamilyInstance3);
                    int num5 = (int)((DataRow)projectGroupInstanceFamilyInstance3)[dashboard.ProjectGroupInstanceFamilyInstance.ProjectFamilyInstanceElementIDColumn, dataRowVersion3];
                    string text8 = GetRevitNameValueColumnNamesForProjectFamilyInstance(dashboard, num5);
                    ComparisonNode item4;
                    if (((DataRow)projectGroupInstanceFamilyInstance3).RowState == DataRowState.Deleted)
                    {
                        item4 = new ComparisonNode(text8, num5.ToString(), text8, OLD_ELEMENT_MISSING_IN_MODEL, IEEBNDHCKMHLMHGEEFNCJBFCGLIHFJDLEGEO);
                    }
                    else if (((DataRow)projectGroupInstanceFamilyInstance3).RowState == DataRowState.Added)
                    {
                        item4 = new ComparisonNode(text8, num5.ToString(), IEEBNDHCKMHLMHGEEFNCJBFCGLIHFJDLEGEO, NEW_ELEMENT_IN_MODEL, text8);
                    }
                    else
                    {
                        // A member present in both states is compared on the family instance
                        // element ID column itself, not on a name or value column.
                        item4 = AddNodeForNumericDifference(text8, num5.ToString(), projectGroupInstanceFamilyInstance3, dashboard.ProjectGroupInstanceFamilyInstance.ProjectFamilyInstanceElementIDColumn.ColumnName, false);
                    }
                    comparisonNode5.Nodes.Add(item4);
                }
                // Only Unchanged or Modified rows reach this point, and both keep an Original
                // version. A change of group type between Original and Current is what marks the
                // instance itself as changed. An edit to a child row alone leaves the instance
                // marked MATCH_SYMBOL.
                int num6 = (int)((DataRow)projectGroupInstance)[dashboard.ProjectGroupInstance.ProjectGroupTypeElementIDColumn.ColumnName, DataRowVersion.Original];
                int num7 = (int)((DataRow)projectGroupInstance)[dashboard.ProjectGroupInstance.ProjectGroupTypeElementIDColumn.ColumnName, DataRowVersion.Current];
                if (num6 == num7)
                {
                    comparisonNode.LeftValue = comparisonNode.Title;
                    comparisonNode.ComparisonResult = MATCH_SYMBOL;
                }
                else
                {
                    // The old group type is looked up by its Original ID across all row states, so
                    // a type that was later deleted can still supply its name. For example, if the
                    // type ID goes from 501 to 502, the left value becomes the name of type 501.
                    DataRow[] array6 = ((DataTable)dashboard.ProjectGroupType).Select(dashboard.ProjectGroupType.ElementIDColumn.ColumnName + "=" + num6, string.Empty, DataViewRowState.Unchanged | DataViewRowState.Added | DataViewRowState.Deleted | DataViewRowState.ModifiedCurrent);
                    if (array6.Count() > 0)
                    {
                        TELBEZO.Revit.DashboardData.DashboardDS.ProjectGroupTypeRow projectGroupTypeRow = (TELBEZO.Revit.DashboardData.DashboardDS.ProjectGroupTypeRow)(object)array6[0];
                        // The version is taken from the type row's own state, so a deleted type
                        // row is read from Original.
                        DataRowVersion dataRowVersion4 = SelectPreferredVersion(projectGroupTypeRow);
                        comparisonNode.LeftValue = (string)((DataRow)projectGroupTypeRow)[dashboard.ProjectGroupType.NameColumn, dataRowVersion4];
                    }
                    else
                    {
                        // No row with the old type ID was found, so the left value is left empty
                        // instead of failing.
                        comparisonNode.LeftValue = string.Empty;
                    }
                    comparisonNode.ComparisonResult = MISMATCH_SYMBOL;
                }
                // In this branch the right value is always the instance's own title, even when the
                // group type changed.
                comparisonNode.RightValue = comparisonNode.Title;
            }
            return comparisonNode;
        }

        /// <summary>
        /// Resolves a family instance element ID to its display name, or returns an empty string
        /// when no row matches. The search covers all row states, so instances that were deleted
        /// still resolve. When several rows match, the first one is used, and the second name from
        /// the row-based overload is discarded.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetRevitNameValueColumnNamesForProjectFamilyInstance(TELBEZO.Revit.DashboardData.DashboardDS dashboard, int projectInstanceId)
        {
            if (dashboard == null)
            {
                throw new ArgumentNullException("dashboard");
            }
            string result = string.Empty;
            DataRow[] source = ((DataTable)dashboard.ProjectFamilyInstance).Select(dashboard.ProjectFamilyInstance.ElementIDColumn.ColumnName + "=" + projectInstanceId, string.Empty, DataViewRowState.Unchanged | DataViewRowState.Added | DataViewRowState.Deleted | DataViewRowState.ModifiedCurrent);
            if (source.Count() > 0)
            {
                TELBEZO.Revit.DashboardData.DashboardDS.ProjectFamilyInstanceRow projectFamilyInstance = (TELBEZO.Revit.DashboardData.DashboardDS.ProjectFamilyInstanceRow)(object)source[0];
                string otherName;
                result = GetRevitNameValueColumnNamesForProjectFamilyInstance(dashboard, projectFamilyInstance, out otherName);
            }
            return result;
        }

        /// <summary>
        /// Compares two dates. A newer date gives GREATER_SYMBOL, an older
        /// one gives LESS_SYMBOL, and equal dates give
        /// MATCH_SYMBOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetDateCompareCellData(DateTime newDate, DateTime oldDate)
        {
            string result = MATCH_SYMBOL;
            if (newDate > oldDate)
            {
                result = GREATER_SYMBOL;
            }
            else if (newDate < oldDate)
            {
                result = LESS_SYMBOL;
            }
            return result;
        }

        /// <summary>
        /// Shortcut for when the strings to test for equality are the same ones to parse and order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetCompareCellData(string leftValue, string rightValue, bool isNumeric)
        {
            return GetCompareCellData(leftValue, rightValue, leftValue, rightValue, isNumeric);
        }

        /// <summary>
        /// The two delta strings decide whether there is any difference at all. The left and right
        /// strings are parsed only after the deltas differ, so equal deltas give MATCH_SYMBOL even
        /// if left and right differ. With isNumeric false, any textual difference gives
        /// MISMATCH_SYMBOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetCompareCellData(string leftValue, string rightValue, string valueNewDelta, string valueOldDelta, bool isNumeric)
        {
            string text = MATCH_SYMBOL;
            if (!string.Equals(valueNewDelta, valueOldDelta))
            {
                if (isNumeric)
                {
                    if (double.TryParse(leftValue, out var result) && double.TryParse(rightValue, out var result2))
                    {
                        // Two strings that differ as text can still count as equal when their
                        // numbers are close. For example "2.5" and "2.50" both parse to 2.5, the
                        // difference is 0, and the result is MATCH_SYMBOL
                        // whenever NUMERIC_TOLERANCE is positive. Outside the
                        // tolerance, a larger left value gives
                        // GREATER_SYMBOL and anything else gives
                        // LESS_SYMBOL. double.TryParse uses the current
                        // culture.
                        text = (Math.Abs(result - result2) < NUMERIC_TOLERANCE) ? MATCH_SYMBOL : ((!(result > result2)) ? LESS_SYMBOL : GREATER_SYMBOL);
                    }
                    else
                    {
                        // Either side failed to parse, for example "abc" against "1", so no
                        // ordering is possible and the pair is a plain mismatch.
                        text = MISMATCH_SYMBOL;
                    }
                }
                else
                {
                    text = MISMATCH_SYMBOL;
                }
            }
            return text;
        }

        /// <summary>
        /// Builds the node for one family type row. The title is the type name with its preface
        /// added by AddPreface. Parameter values are placed under the group node named for each
        /// parameter's built-in parameter group, instead of sitting directly under the type node.
        /// As with group instances, the type's row state selects the deleted, added or both-states
        /// branch.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ComparisonNode GetComparisonNode(TELBEZO.Revit.DashboardData.DashboardDS dashboard, TELBEZO.Revit.DashboardData.DashboardDS.ProjectFamilyTypeRow projectFamilyType)
        {
            if ((object)projectFamilyType == null)
            {
                throw new ArgumentNullException("projectFamilyType");
            }
            // The type's name and element ID are read with the version chosen here, so a deleted
            // type row can still be read.
            DataRowVersion d = SelectPreferredVersion(projectFamilyType);
            string text = (string)((DataRow)projectFamilyType)[dashboard.ProjectFamilyType.NameColumn, d];
            int num = (int)((DataRow)projectFamilyType)[dashboard.ProjectFamilyType.ElementIDColumn, d];
            GetRevitNameValueColumnNames(dashboard, projectFamilyType, out var preface, out var otherName, out var otherId);
            ComparisonNode aNode = new ComparisonNode();
            aNode.Title = AddPreface(preface, text);
            // As with group instances, this identifier is spliced into the Select filters that
            // find the type's parameter values.
            aNode.Identifier = num.ToString();
            if (((DataRow)projectFamilyType).RowState == DataRowState.Deleted)
            {
                aNode.LeftValue = aNode.Title;
                aNode.ComparisonResult = OLD_ELEMENT_MISSING_IN_MODEL;
                aNode.RightValue = MMPNDIDJJFAJOFBLPBIFAJLOBOLEBFBJEOGE;
                // Only deleted child rows are returned, and they are read from Original, the only
                // version those rows keep.
                foreach (TELBEZO.Revit.DashboardData.DashboardDS.ProjectFamilyTypeParameterValueRow projectFamilyTypeParameterValue in (TELBEZO.Revit.DashboardData.DashboardDS.ProjectFamilyTypeParameterValueRow[])(object)((DataTable)dashboard.ProjectFamilyTypeParameterValue).Select(dashboard.ProjectFamilyTypeParameterValue.ProjectFamilyTypeElementIDColumn.ColumnName + "=" + aNode.Identifier, string.Empty, DataViewRowState.Deleted))
                {
                    string value = (string)((DataRow)projectFamilyTypeParameterValue)[dashboard.ProjectFamilyTypeParameterValue.ValueAsStringColumn, DataRowVersion.Original];
                    int value2 = (int)((DataRow)projectFamilyTypeParameterValue)[dashboard.ProjectFamilyTypeParameterValue.ProjectFamilyParameterDefinitionElementIDColumn, DataRowVersion.Original];
                    GetRevitNameValueColumnNames(dashboard, projectFamilyTypeParameterValue, out var valueColumnName2, out var parameterStorageType, out var builtInParameterGroup);
                    // GetParameterGroupName maps the built-in parameter group to a label, and the
                    // value is added to the node FindNodeParameterGroup returns for that label.
                    ComparisonNode data = FindNodeParameterGroup(aNode, RevitParameterGroupFunctions.GetParameterGroupName(builtInParameterGroup, dashboard));
                    ComparisonNode item = new ComparisonNode(valueColumnName2, value2.ToString(), value, OLD_ELEMENT_MISSING_IN_MODEL, IEEBNDHCKMHLMHGEEFNCJBFCGLIHFJDLEGEO);
                    data.Nodes.Add(item);
                }
            }
            else if (((DataRow)projectFamilyType).RowState == DataRowState.Added)
            {
                aNode.LeftValue = MMPNDIDJJFAJOFBLPBIFAJLOBOLEBFBJEOGE;
                aNode.ComparisonResult = NEW_ELEMENT_IN_MODEL;
                aNode.RightValue = aNode.Title;
                // CurrentRows returns every child visible in the new data, and the typed
                // properties below read their Current values.
                foreach (TELBEZO.Revit.DashboardData.DashboardDS.ProjectFamilyTypeParameterValueRow projectFamilyTypeParameterValue2 in (TELBEZO.Revit.DashboardData.DashboardDS.ProjectFamilyTypeParameterValueRow[])(object)((DataTable)dashboard.ProjectFamilyTypeParameterValue).Select(dashboard.ProjectFamilyTypeParameterValue.ProjectFamilyTypeElementIDColumn.ColumnName + "=" + aNode.Identifier, string.Empty, DataViewRowState.CurrentRows))
                {
                    int value3 = projectFamilyTypeParameterValue2.ProjectFamilyParameterDefinitionElementID;
                    string valueAsString = projectFamilyTypeParameterValue2.ValueAsString;
                    GetRevitNameValueColumnNames(dashboard, projectFamilyTypeParameterValue2, out var valueColumnName3, out var parameterStorageType2, out var builtInParameterGroup2);
                    ComparisonNode data2 = FindNodeParameterGroup(aNode, RevitParameterGroupFunctions.GetParameterGroupName(builtInParameterGroup2, dashboard));
                    // A new-only value goes on the right, with
                    // IEEBNDHCKMHLMHGEEFNCJBFCGLIHFJDLEGEO on the left.
                    ComparisonNode item2 = new ComparisonNode(valueColumnName3, value3.ToString(), IEEBNDHCKMHLMHGEEFNCJBFCGLIHFJDLEGEO, NEW_ELEMENT_IN_MODEL, valueAsString);
                    data2.Nodes.Add(item2);
                }
            }
            else
            {
                // All row states are returned, so each child's own RowState decides whether it is
                // old-only, new-only or compared.
                TELBEZO.Revit.DashboardData.DashboardDS.ProjectFamilyTypeParameterValueRow[] array = (TELBEZO.Revit.DashboardData.DashboardDS.ProjectFamilyTypeParameterValueRow[])(object)((DataTable)dashboard.ProjectFamilyTypeParameterValue).Select(dashboard.ProjectFamilyTypeParameterValue.ProjectFamilyTypeElementIDColumn.ColumnName + "=" + aNode.Identifier, string.Empty, DataViewRowState.Unchanged | DataViewRowState.Added | DataViewRowState.Deleted | DataViewRowState.ModifiedCurrent);
                TELBEZO.Revit.DashboardData.DashboardDS.ProjectFamilyTypeParameterValueRow[] array2 = array;
                foreach (TELBEZO.Revit.DashboardData.DashboardDS.ProjectFamilyTypeParameterValueRow projectFamilyTypeParameterValue3 in array2)
                {
                    // Storage type and parameter group come from the same lookup. The storage type
                    // picks the comparison overload, and the group picks the parent node.
                    GetRevitNameValueColumnNames(dashboard, projectFamilyTypeParameterValue3, out var valueColumnPreferred, out var parameterStorageType3, out var builtInParameterGroup3);
                    // The version is chosen per child, so deleted values are read from Original.
                    DataRowVersion d2 = SelectPreferredVersion(projectFamilyTypeParameterValue3);
                    int num2 = (int)((DataRow)projectFamilyTypeParameterValue3)[dashboard.ProjectFamilyTypeParameterValue.ProjectFamilyParameterDefinitionElementIDColumn, d2];
                    string text2 = (string)((DataRow)projectFamilyTypeParameterValue3)[dashboard.ProjectFamilyTypeParameterValue.ValueAsStringColumn, d2];
                    ComparisonNode data3 = FindNodeParameterGroup(aNode, RevitParameterGroupFunctions.GetParameterGroupName(builtInParameterGroup3, dashboard));
                    ComparisonNode item3;
                    if (((DataRow)projectFamilyTypeParameterValue3).RowState == DataRowState.Deleted)
                    {
                        item3 = new ComparisonNode(valueColumnPreferred, num2.ToString(), text2, OLD_ELEMENT_MISSING_IN_MODEL, IEEBNDHCKMHLMHGEEFNCJBFCGLIHFJDLEGEO);
                    }
                    else if (((DataRow)projectFamilyTypeParameterValue3).RowState == DataRowState.Added)
                    {
                        item3 = new ComparisonNode(valueColumnPreferred, num2.ToString(), IEEBNDHCKMHLMHGEEFNCJBFCGLIHFJDLEGEO, NEW_ELEMENT_IN_MODEL, text2);
                    }
                    else if (parameterStorageType3 == StorageType.Double || parameterStorageType3 == StorageType.Integer)
                    {
                        item3 = AddNodeForNumericDifference(valueColumnPreferred, num2.ToString(), projectFamilyTypeParameterValue3, dashboard.ProjectFamilyTypeParameterValue.ValueInSystemUnitsColumn.ColumnName, dashboard.ProjectFamilyTypeParameterValue.ValueAsStringColumn.ColumnName);
                    }
                    else
                    {
                        item3 = AddNodeForNumericDifference(valueColumnPreferred, num2.ToString(), projectFamilyTypeParameterValue3, dashboard.ProjectFamilyTypeParameterValue.ValueAsStringColumn.ColumnName, false);
                    }
                    data3.Nodes.Add(item3);
                }
                // For a type present in both states, the type-level node always reports
                // MATCH_SYMBOL with its title on both sides. Any difference is shown only in the
                // child parameter nodes under their group nodes.
                aNode.LeftValue = aNode.Title;
                aNode.ComparisonResult = MATCH_SYMBOL;
                aNode.RightValue = aNode.Title;
            }
            return aNode;
        }
    }
}
