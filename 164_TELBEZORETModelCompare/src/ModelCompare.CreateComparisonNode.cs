/*
 * Builds trees of ComparisonNode objects that set the original and current versions of rows in a
 * DashboardDS dataset side by side. Each CreateComparisonNode overload checks a row's RowState to
 * choose which DataRowVersion it may read, because deleted rows expose only Original values and
 * added rows only Current ones. A schedule definition expands into field nodes and then value
 * nodes, found by selecting child rows whose key column equals the parent's element ID. The family
 * and phase overloads start from row counts and add one child per phase or, on request, per family
 * instance. The helpers at the end turn a row column, two strings or two numbers into a single
 * leaf node whose middle cell comes from GetCompareCellData.
 */
#region Namespaces

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using TELBEZO.Analytics.Client;
using TELBEZO.Authentication.AddIns;
using TELBEZO.Revit.DashboardData;
using TELBEZO.Revit.DashboardDataFactory;
using TELBEZO.Revit.FileReader;
using TELBEZO.Util.ScheduledTaskTools;
using TELBEZO.Util.CommonDialogs;
using Autodesk.Revit.UI.Selection;
using TELBEZO.Util.LoggingTools;

#endregion
namespace TELBEZO.RET.ModelCompare
{
    internal partial class ModelCompare
    {
        /// <summary>
        /// Turns one schedule definition row into a node with a child per schedule field and a
        /// grandchild per key schedule value. A deleted definition yields only deleted children and
        /// an added one only current children. Any other state mixes both and compares unchanged or
        /// modified children value by value. A null pRow throws ArgumentNullException.
        /// </summary>
        private ComparisonNode CreateComparisonNode( DashboardDS pDashboard, DashboardDS.ProjectScheduleDefinitionRow pRow)
        {
            if (pRow == null) throw new ArgumentNullException("pRow");

            // The default value is a placeholder; every branch of the switch below replaces it.
            var dataVersion = new DataRowVersion();
            
            // Reading a deleted row's Current version throws, and an added row has no Original
            // version, so the version must match the state before any column is read. Unchanged
            // and Modified rows fall to the default and show their current values.
            switch(pRow.RowState)
            {
                case DataRowState.Added:
                    dataVersion = DataRowVersion.Current;
                    break;
                case DataRowState.Deleted:
                    dataVersion = DataRowVersion.Original;
                    break;
                default:
                    dataVersion = DataRowVersion.Current;
                    break;
            }

            ComparisonNode Node = new ComparisonNode();

            // Identifier is the element ID as text and is spliced into every filter expression
            // below. For example, ID 4711 gives a filter of the form "<column name>=4711".
            Node.Title = (string)pRow[pDashboard.ProjectScheduleDefinition.NameColumn, dataVersion];
            Node.Identifier = pRow[pDashboard.ProjectScheduleDefinition.ElementIDColumn, dataVersion].ToString();
            if (pRow.RowState == DataRowState.Deleted)
            {

                // The definition exists only in the original data, so its title goes on the left,
                // OLD_ELEMENT_MISSING_IN_MODEL in the middle and
                // MMPNDIDJJFAJOFBLPBIFAJLOBOLEBFBJEOGE on the right.
                Node.LeftValue = Node.Title;
                Node.ComparisonResult = OLD_ELEMENT_MISSING_IN_MODEL;
                Node.RightValue = MMPNDIDJJFAJOFBLPBIFAJLOBOLEBFBJEOGE;
                // DataViewRowState.Deleted returns only rows in the Deleted state, so the children
                // are the fields that disappeared with the definition. Fields of this definition
                // that are still present are not shown.
                foreach (DashboardDS.ProjectScheduleFieldRow fieldRow in
                         pDashboard.ProjectScheduleField.Select(pDashboard.ProjectScheduleField.ProjectScheduleDefinitionElementIDColumn.ColumnName + "=" + Node.Identifier,
                                                          string.Empty, DataViewRowState.Deleted))
                {
                    // Deleted field rows must be read through the indexer with
                    // DataRowVersion.Original; the typed properties read the current version and
                    // would throw here.
                    string name = (string)fieldRow[pDashboard.ProjectScheduleField.FieldNameColumn, DataRowVersion.Original];
                    string id = fieldRow[pDashboard.ProjectScheduleField.IDColumn, DataRowVersion.Original].ToString();
                    // Field nodes built here put the field name on the left and
                    // IEEBNDHCKMHLMHGEEFNCJBFCGLIHFJDLEGEO on the right.
                    ComparisonNode ScheduleFieldNode = new ComparisonNode(name, id, name, OLD_ELEMENT_MISSING_IN_MODEL, IEEBNDHCKMHLMHGEEFNCJBFCGLIHFJDLEGEO);

                    // Values are keyed by both the definition element ID and the field ID. For
                    // example, definition 4711 and field 12 give two equality tests joined with
                    // AND, and again only deleted value rows are returned.
                    foreach (DashboardDS.ProjectKeyScheduleFieldValueRow valueRow in
                        pDashboard.ProjectKeyScheduleFieldValue.Select(pDashboard.ProjectKeyScheduleFieldValue.ProjectScheduleDefinitionElementIDColumn.ColumnName + "=" + Node.Identifier + " AND " + pDashboard.ProjectKeyScheduleFieldValue.ProjectScheduleFieldIDColumn.ColumnName + "=" + id,
                                                                string.Empty
                                                                , DataViewRowState.Deleted))
                    {
                        // The value node takes the field's column heading as its title and the
                        // value row's own element ID as its identifier, and shows the old value
                        // text on the left.
                        ComparisonNode LegendValueNode = new ComparisonNode((string)fieldRow[pDashboard.ProjectScheduleField.ColumnHeadingColumn, DataRowVersion.Original], 
                                                                            valueRow[pDashboard.ProjectKeyScheduleFieldValue.ElementIDColumn, DataRowVersion.Original].ToString(), 
                                                                            (string)valueRow[pDashboard.ProjectKeyScheduleFieldValue.ValueAsStringColumn, DataRowVersion.Original],
                                                                            OLD_ELEMENT_MISSING_IN_MODEL, IEEBNDHCKMHLMHGEEFNCJBFCGLIHFJDLEGEO);
                        ScheduleFieldNode.Nodes.Add(LegendValueNode);
                    }
                    Node.Nodes.Add(ScheduleFieldNode);
                }
            }
            else if (pRow.RowState == DataRowState.Added)
            {
                // Mirror image of the deleted case: an added definition has nothing on the left
                // and its title on the right.
                Node.LeftValue = MMPNDIDJJFAJOFBLPBIFAJLOBOLEBFBJEOGE;
                Node.ComparisonResult = NEW_ELEMENT_IN_MODEL;
                Node.RightValue = Node.Title;

                // CurrentRows covers unchanged, added and modified rows but not deleted ones, so
                // every field currently linked to the new definition becomes a child.
                foreach (DashboardDS.ProjectScheduleFieldRow fieldRow in
                         pDashboard.ProjectScheduleField.Select(pDashboard.ProjectScheduleField.ProjectScheduleDefinitionElementIDColumn.ColumnName + "=" + Node.Identifier,
                                                          string.Empty, DataViewRowState.CurrentRows))
                {
                    
                    // Rows reached here are current, so the typed properties can be read directly;
                    // the object variable feeds both the title and the right-hand value.
                    object oldName = fieldRow.FieldName;
                    string name = (string)oldName;
                    ComparisonNode ScheduleFieldNode = new ComparisonNode(name, fieldRow.ID.ToString(), IEEBNDHCKMHLMHGEEFNCJBFCGLIHFJDLEGEO,
                                                                                    NEW_ELEMENT_IN_MODEL, (string)oldName);
                    DashboardDS.ProjectKeyScheduleFieldValueDataTable pdtab = pDashboard.ProjectKeyScheduleFieldValue;
                    // This is the same two-key filter as in the deleted branch, built from an
                    // array with string.Concat, so the resulting text has the same shape.
                    string[] selStrings = new string[] { pDashboard.ProjectKeyScheduleFieldValue.ProjectScheduleDefinitionElementIDColumn.ColumnName, "=", Node.Identifier,  " AND ", pDashboard.ProjectKeyScheduleFieldValue.ProjectScheduleFieldIDColumn.ColumnName, "=", fieldRow.ID.ToString()};
                    foreach (DashboardDS.ProjectKeyScheduleFieldValueRow valueRow in
                         pdtab.Select(string.Concat(selStrings),
                                                                string.Empty
                                                                , DataViewRowState.CurrentRows))
                    {
                        // Value nodes show IEEBNDHCKMHLMHGEEFNCJBFCGLIHFJDLEGEO on the left and
                        // the current value text on the right. They take the column heading as
                        // their title directly, without the fallback used in the later branch.
                        ComparisonNode LegendValueNode = new ComparisonNode(fieldRow.ColumnHeading, valueRow.ElementID.ToString(), IEEBNDHCKMHLMHGEEFNCJBFCGLIHFJDLEGEO,
                                                                                                                                            NEW_ELEMENT_IN_MODEL, valueRow.ValueAsString);
                        ScheduleFieldNode.Nodes.Add(LegendValueNode);
                    }

                    Node.Nodes.Add(ScheduleFieldNode);
                }
            }
            else
            {
                // For a definition that is neither added nor deleted, all field rows are selected.
                // Because ModifiedOriginal is left out of the four combined states, a modified row
                // comes back once, in its current form.
                foreach (DashboardDS.ProjectScheduleFieldRow fieldRow in
                         pDashboard.ProjectScheduleField.Select(pDashboard.ProjectScheduleField.ProjectScheduleDefinitionElementIDColumn.ColumnName + "=" + Node.Identifier,
                                                                string.Empty,
                                                                DataViewRowState.Unchanged | DataViewRowState.Added | DataViewRowState.Deleted | DataViewRowState.ModifiedCurrent))
                {
                    // The same state-to-version rule as for the definition row is applied to each
                    // field row separately, because a field can be added or deleted under an
                    // unchanged definition.
                    DataRowVersion fieldVersion = DataRowVersion.Current;
                    switch (fieldRow.RowState)
                    {
                        case DataRowState.Added:
                            fieldVersion = DataRowVersion.Current;
                            break;
                        case DataRowState.Deleted:
                            fieldVersion = DataRowVersion.Original;
                            break;

                        default:
                            fieldVersion = DataRowVersion.Current;
                            break;
                    }
                    object oldName = fieldRow[pDashboard.ProjectScheduleField.FieldNameColumn, fieldVersion];
                    string name = (string)oldName;
                    string id = fieldRow[pDashboard.ProjectScheduleField.IDColumn, fieldVersion].ToString();
                    string scheduleheading = (string)fieldRow[pDashboard.ProjectScheduleField.ColumnHeadingColumn, fieldVersion];
                    // The title for value nodes falls back first to the field name and then to
                    // "unknown", so a field with an empty heading still gets a label. For example,
                    // heading "" and name "Width" give "Width".
                    if (string.IsNullOrWhiteSpace(scheduleheading ))
                    {
                        scheduleheading = name;
                    }
                    if (string.IsNullOrWhiteSpace(scheduleheading ))
                    {
                        scheduleheading = "unknown";
                    }
                    ComparisonNode ScheduleFieldNode;
                    // Three cases follow. A deleted field lists only its deleted values, an added
                    // field lists its current values, and a field present in both versions
                    // compares each value row separately.
                    if (fieldRow.RowState == DataRowState.Deleted)
                    {


                        ScheduleFieldNode = new ComparisonNode(name, id, name, OLD_ELEMENT_MISSING_IN_MODEL, IEEBNDHCKMHLMHGEEFNCJBFCGLIHFJDLEGEO);
                        foreach (DashboardDS.ProjectKeyScheduleFieldValueRow valueRow in
                            pDashboard.ProjectKeyScheduleFieldValue.Select(pDashboard.ProjectKeyScheduleFieldValue.ProjectScheduleDefinitionElementIDColumn.ColumnName + "=" + Node.Identifier + " AND " + pDashboard.ProjectKeyScheduleFieldValue.ProjectScheduleFieldIDColumn.ColumnName + "=" + id,
                                                                    string.Empty
                                                                    , DataViewRowState.Deleted))
                        {
                            ComparisonNode LegendValueNode = new ComparisonNode(scheduleheading, valueRow[pDashboard.ProjectKeyScheduleFieldValue.ElementIDColumn, DataRowVersion.Original].ToString(), (string)valueRow[pDashboard.ProjectKeyScheduleFieldValue.ValueAsStringColumn, DataRowVersion.Original],
                                                                                OLD_ELEMENT_MISSING_IN_MODEL, IEEBNDHCKMHLMHGEEFNCJBFCGLIHFJDLEGEO);
                            ScheduleFieldNode.Nodes.Add(LegendValueNode);
                        }
                    }
                    else if (fieldRow.RowState == DataRowState.Added)
                    {

                        // An added field shows its name only on the right, and its values are
                        // taken from current rows.
                        ScheduleFieldNode = new ComparisonNode(name, id, IEEBNDHCKMHLMHGEEFNCJBFCGLIHFJDLEGEO, NEW_ELEMENT_IN_MODEL, name);
                        foreach (DashboardDS.ProjectKeyScheduleFieldValueRow valueRow in
                            pDashboard.ProjectKeyScheduleFieldValue.Select(pDashboard.ProjectKeyScheduleFieldValue.ProjectScheduleDefinitionElementIDColumn.ColumnName + "=" + Node.Identifier + " AND " + pDashboard.ProjectKeyScheduleFieldValue.ProjectScheduleFieldIDColumn.ColumnName + "=" + id,
                                                                    string.Empty
                                                                   , DataViewRowState.CurrentRows))
                        {
                            ComparisonNode LegendValueNode = new ComparisonNode(scheduleheading, valueRow.ElementID.ToString(), IEEBNDHCKMHLMHGEEFNCJBFCGLIHFJDLEGEO,
                                                                                                                                                NEW_ELEMENT_IN_MODEL, valueRow.ValueAsString);
                            ScheduleFieldNode.Nodes.Add(LegendValueNode);
                        }

                    }
                    else
                    {

                        // Here the field row exists in both versions, so the helper can read
                        // FieldName through both Original and Current; the false flag matches what
                        // the string overload passes.
                        ScheduleFieldNode = CreateComparisonNode(name, id, fieldRow, pDashboard.ProjectScheduleField.FieldNameColumn.ColumnName, false);
                        // All value rows of this field are taken, so added, removed and changed
                        // values can sit under one field node.
                        foreach (DashboardDS.ProjectKeyScheduleFieldValueRow valueRow in
                            pDashboard.ProjectKeyScheduleFieldValue.Select(pDashboard.ProjectKeyScheduleFieldValue.ProjectScheduleDefinitionElementIDColumn.ColumnName + "=" + Node.Identifier + " AND " + pDashboard.ProjectKeyScheduleFieldValue.ProjectScheduleFieldIDColumn.ColumnName + "=" + id,
                                                                    string.Empty
                                                                   , DataViewRowState.Unchanged | DataViewRowState.Added | DataViewRowState.Deleted | DataViewRowState.ModifiedCurrent))
                        {
                            DataRowVersion valueVersion = DataRowVersion.Current;
                            switch (valueRow.RowState)
                            {
                                case DataRowState.Added:
                                    valueVersion = DataRowVersion.Current;
                                    break;
                                case DataRowState.Deleted:
                                    valueVersion = DataRowVersion.Original;
                                    break;

                                default:
                                    valueVersion = DataRowVersion.Current;
                                    break;
                            }

                            string valueid = valueRow[pDashboard.ProjectKeyScheduleFieldValue.ElementIDColumn, valueVersion].ToString();
                            string value = (string)valueRow[pDashboard.ProjectKeyScheduleFieldValue.ValueAsStringColumn, valueVersion];
                            ComparisonNode LegendValueNode;
                            // Each value row gets the same three-way treatment as the field.
                            // Removed values go on the left and new ones on the right, while
                            // unchanged or modified ones are compared original against current.
                            if (valueRow.RowState == DataRowState.Deleted)
                            {
                                LegendValueNode = new ComparisonNode(scheduleheading, valueid, value, OLD_ELEMENT_MISSING_IN_MODEL, IEEBNDHCKMHLMHGEEFNCJBFCGLIHFJDLEGEO);
                            }
                            else if (valueRow.RowState == DataRowState.Added)
                            {
                                LegendValueNode = new ComparisonNode(scheduleheading, valueid, IEEBNDHCKMHLMHGEEFNCJBFCGLIHFJDLEGEO, NEW_ELEMENT_IN_MODEL, value);
                            }
                            else
                            {
                                LegendValueNode = CreateComparisonNode(scheduleheading, valueid, valueRow, pDashboard.ProjectKeyScheduleFieldValue.ValueAsStringColumn.ColumnName, false);
                            }

                            ScheduleFieldNode.Nodes.Add(LegendValueNode);
                        }
                    }
                    Node.Nodes.Add(ScheduleFieldNode);
                }
                // The definition node itself is always marked MATCH_SYMBOL with Title on both
                // sides. Title was read through Current, so a renamed definition shows its new
                // name twice and differences appear only in its children.
                Node.LeftValue = Node.Title;
                Node.ComparisonResult = MATCH_SYMBOL;
                Node.RightValue = Node.Title;
            }
            return Node;
        }

        /// <summary>
        /// Summarises any table as a pair of row counts. Rows.Count includes rows marked deleted,
        /// so subtracting the deleted rows gives the current count and subtracting the added rows
        /// gives the original count.
        /// </summary>
        private ComparisonNode CreateComparisonNode(string pName, string pIdentifier, DataTable pTable)
        {
            if (pTable == null) throw new ArgumentNullException("pFamilies");

            int result = pTable.Rows.Count;
            int left = result - pTable.Select(string.Empty, string.Empty, DataViewRowState.Deleted).Count();
            int right = result - pTable.Select(string.Empty, string.Empty, DataViewRowState.Added).Count();
            // The original count is passed first, so it lands on the left. For example, 10 rows
            // with 2 deleted and 3 added give left = 8 and right = 7, and the node reads 7 on the
            // left and 8 on the right.
            return CreateComparisonNode(pName, pIdentifier, right, left);

        }
        

#region DB COMPARISON

        /// <summary>
        /// Builds the node for family instances in the active categories. The headline counts come
        /// from the table returned by FilterProjectFamilyInstances. When showAdded is true, one
        /// child per instance row is added by walking categories, families, types and instances in
        /// the dashboard. A null table or category list throws ArgumentNullException.
        /// </summary>
        private ComparisonNode CreateComparisonNode(DashboardDS pDashboard, DashboardDS.ProjectFamilyInstanceDataTable pFamilies, string pName, string pIdentifier, List<BuiltInCategory> pActiveCategories, bool showAdded)
        {
            if (pFamilies == null) throw new ArgumentNullException("pFamilies");
            if (pActiveCategories == null) throw new ArgumentNullException("active");
            

            // The two empty lists and three false flags are passed as they stand, and the returned
            // table, not pFamilies, drives the counts.
            DashboardDS.ProjectFamilyInstanceDataTable families = FilterProjectFamilyInstances(pDashboard, 
                                                                                                        pFamilies, 
                                                                                                        pActiveCategories, 
                                                                                                        new List<string>(), new List<string>(),
                                                                                                        false,
                                                                                                        false,
                                                                                                        false);

            ComparisonNode ComparisonNode = CreateComparisonNode(pName, pIdentifier, families);

            // Children are selected from pDashboard.ProjectFamilyInstance rather than from the
            // filtered table above, so only the category walk below limits them.
            if (showAdded)
            {
                foreach (DashboardDS.CategoryRow categoryRow in pDashboard.Category)
                {
                    var dataVersion = new DataRowVersion();
                    switch (categoryRow.RowState)
                    {
                        case DataRowState.Added:
                            dataVersion = DataRowVersion.Current;
                            break;
                        case DataRowState.Deleted:
                            dataVersion = DataRowVersion.Original;
                            break;
                        default:
                            dataVersion = DataRowVersion.Current;
                            break;
                    }

                    // The stored category ID is cast to the Revit BuiltInCategory enum, so it must
                    // hold the enum's integer value for the Contains test to match.
                    int categoryId = (int)categoryRow[pDashboard.Category.IDColumn, dataVersion];
                  
                    if (pActiveCategories.Contains((BuiltInCategory)categoryId))
                    {
                        // Each level of the walk selects rows in all four states and reads the
                        // parent's key with the version that fits its state, so deleted families
                        // and types still lead to their instances.
                        foreach (DashboardDS.ProjectFamilyRow familyRow in 
                            pDashboard.ProjectFamily.Select(pDashboard.ProjectFamily.CategoryIDColumn.ColumnName + "=" + categoryId, 
                                                                        string.Empty, DataViewRowState.Unchanged | DataViewRowState.Added | DataViewRowState.Deleted | DataViewRowState.ModifiedCurrent))
                        {
                            DataRowVersion familyVersion = DataRowVersion.Current;
                            switch (familyRow.RowState)
                            {
                                case DataRowState.Added:
                                    familyVersion = DataRowVersion.Current;
                                    break;
                                case DataRowState.Deleted:
                                    familyVersion = DataRowVersion.Original;
                                    break;
                                default:
                                    familyVersion = DataRowVersion.Current;
                                    break;
                            }
                            
                            // Types are linked by the family's element ID; for a deleted family
                            // that ID comes from the Original version.
                            foreach (DashboardDS.ProjectFamilyTypeRow typeRow in
                                pDashboard.ProjectFamilyType.Select(pDashboard.ProjectFamilyType.ProjectFamilyElementIDColumn.ColumnName + "=" + familyRow[pDashboard.ProjectFamily.ElementIDColumn, familyVersion].ToString(),
                                                            string.Empty, DataViewRowState.Unchanged | DataViewRowState.Added | DataViewRowState.Deleted | DataViewRowState.ModifiedCurrent))
                            {
                                DataRowVersion typeVersion = DataRowVersion.Current;
                                switch (typeRow.RowState)
                                {
                                    case DataRowState.Added:
                                        typeVersion = DataRowVersion.Current;
                                        break;
                                    case DataRowState.Deleted:
                                        typeVersion = DataRowVersion.Original;
                                        break;
                                    default:
                                        typeVersion = DataRowVersion.Current;
                                        break;
                                }
                                
                                // Instances are linked by the type's element ID read through
                                // typeVersion, the same rule as one level up.
                                foreach (DashboardDS.ProjectFamilyInstanceRow instanceRow in
                                    pDashboard.ProjectFamilyInstance.Select(pDashboard.ProjectFamilyInstance.ProjectFamilyTypeElementIDColumn.ColumnName + "=" + typeRow[pDashboard.ProjectFamilyType.ElementIDColumn, typeVersion].ToString()
                                                                                                                        , string.Empty, DataViewRowState.Unchanged | DataViewRowState.Added | DataViewRowState.Deleted | DataViewRowState.ModifiedCurrent))
                                {
                                    // Each instance row, whatever its state, goes to the
                                    // CreateComparisonNode overload that takes the dashboard and a
                                    // row.
                                    ComparisonNode instanceNode = CreateComparisonNode(pDashboard, instanceRow);
                                    ComparisonNode.Nodes.Add(instanceNode);
                                }
                            }
                        }
                    }
                    
                }
            }
            
            

            return ComparisonNode;
        }

        /// <summary>
        /// Summarises phases as counts in the same way as the table overload, then adds one child
        /// per phase row with the title "Phase" and the phase's element ID as identifier.
        /// </summary>
        private ComparisonNode CreateComparisonNode(DashboardDS pDashboard, string pName, string pIdentifier, DashboardDS.ProjectPhaseDataTable pPhases)
        {
            if (pPhases == null) throw new ArgumentNullException("pFamilies");
            
            int result = pPhases.Rows.Count;
            int left = result - pPhases.Select(string.Empty, string.Empty, DataViewRowState.Deleted).Count();
            int right = result - pPhases.Select(string.Empty, string.Empty, DataViewRowState.Added).Count();
            ComparisonNode pNode = CreateComparisonNode(pName, pIdentifier, right, left);

            // Enumerating the table yields every row, deleted ones included, which is why the
            // deleted case below reads through the indexer with Original instead of the typed
            // properties.
            foreach (DashboardDS.ProjectPhaseRow phaseRow in pPhases)
            {
                ComparisonNode PhaseNode;

                // A deleted phase shows its old name on the left and
                // MMPNDIDJJFAJOFBLPBIFAJLOBOLEBFBJEOGE on the right; an added phase shows the
                // reverse.
                if (phaseRow.RowState == DataRowState.Deleted)
                {
                    PhaseNode = new ComparisonNode("Phase",
                                                    phaseRow[pDashboard.ProjectPhase.ElementIDColumn, DataRowVersion.Original].ToString(),
                                                    (string)phaseRow[pDashboard.ProjectPhase.NameColumn, DataRowVersion.Original],
                                                   OLD_ELEMENT_MISSING_IN_MODEL, MMPNDIDJJFAJOFBLPBIFAJLOBOLEBFBJEOGE);
                }
                else if (phaseRow.RowState == DataRowState.Added)
                {
                    PhaseNode = new ComparisonNode("Phase",
                                                    phaseRow.ElementID.ToString(),
                                                    MMPNDIDJJFAJOFBLPBIFAJLOBOLEBFBJEOGE,
                                                    NEW_ELEMENT_IN_MODEL,
                                                    phaseRow.Name);
                }
                else
                {
                    // Unchanged or modified phases compare the original and current Name. An
                    // unchanged row's Original version equals its Current one, so both sides
                    // match.
                    PhaseNode = CreateComparisonNode("Phase",
                                                                  phaseRow.ElementID.ToString(),
                                                                      phaseRow, pPhases.NameColumn.ColumnName, false);
                }

                pNode.Nodes.Add(PhaseNode);
            }

            return pNode;
        }

       
        #endregion



        #region Creation helper functions
        /// <summary>
        /// Compares one column of a row across its Original and Current versions. The row must be
        /// Unchanged or Modified, because an added row has no Original version and a deleted row
        /// has no Current one; callers in this file reach it only after ruling out those two
        /// states. A blank column name throws ArgumentNullException.
        /// </summary>
        private ComparisonNode CreateComparisonNode( string pName, string pIdentifier, DataRow pRow, string pPropertyName, bool pArrow )
        {
            if (pRow == null) throw new ArgumentNullException("pRow");
            if (string.IsNullOrWhiteSpace(pPropertyName)) throw new ArgumentNullException("pPropertyName");

            // ToString turns DBNull into an empty string, so a null cell compares as "" on either
            // side.
            string left = pRow[pPropertyName, DataRowVersion.Original].ToString();
            string right = pRow[pPropertyName, DataRowVersion.Current].ToString();

            return new ComparisonNode (pName, pIdentifier, left, GetCompareCellData(left, right, pArrow), right);
        }

        /// <summary>
        /// This variant reads two columns. The node displays the prototype column's values, but
        /// GetCompareCellData receives all four values, so a change in the project column also
        /// shapes the comparison cell.
        /// </summary>
        private ComparisonNode CreateComparisonNode(string pName, string pIdentifier, DataRow pRow, string pProjectPropertyName, string pPrototypePropertyName)
        {
            if (pRow == null) throw new ArgumentNullException("pRow");
            if (string.IsNullOrWhiteSpace(pProjectPropertyName)) throw new ArgumentNullException("pPropertyName");
            if (string.IsNullOrWhiteSpace(pPrototypePropertyName)) throw new ArgumentNullException("pPrototypePropertyName");

            string pLeftProject = pRow[pProjectPropertyName, DataRowVersion.Original].ToString();
            string pRightProject = pRow[pProjectPropertyName, DataRowVersion.Current].ToString();

            string pLeftPrototype = pRow[pPrototypePropertyName, DataRowVersion.Original].ToString();
            string pRightPrototype = pRow[pPrototypePropertyName, DataRowVersion.Current].ToString();

            return new ComparisonNode(pName, pIdentifier, pLeftPrototype, GetCompareCellData(pLeftProject, pRightProject, pLeftPrototype, pRightPrototype, true), pRightPrototype);
        }
        /// <summary>
        /// Plain string comparison with the flag set to false, the same setting every caller in
        /// this file passes to the row-based helper.
        /// </summary>
        private ComparisonNode CreateComparisonNode( string pName, string pIdentifier, string pLeft, string pRight)
        {
            return new ComparisonNode(pName, pIdentifier, pLeft, GetCompareCellData(pLeft, pRight, false), pRight);
        }
        /// <summary>
        /// Counts are compared as text with the flag set to true; for example, 7 and 8 become "7"
        /// and "8".
        /// </summary>
        private ComparisonNode CreateComparisonNode(string pName, string pIdentifier, int pLeft, int pRight)
        {
            return new ComparisonNode(pName, pIdentifier, pLeft.ToString(), GetCompareCellData(pLeft.ToString(), pRight.ToString(), true), pRight.ToString());
        }
        /// <summary>
        /// double.ToString uses the current culture, so 1.5 may appear as "1,5". The same
        /// formatting is applied to both sides before they are compared.
        /// </summary>
        private ComparisonNode CreateComparisonNode(string pName, string pIdentifier, double pLeft, double pRight)
        {
            return new ComparisonNode(pName, pIdentifier, pLeft.ToString(), GetCompareCellData(pLeft.ToString(), pRight.ToString(), true), pRight.ToString());
        }

       

        #endregion
    }
}
