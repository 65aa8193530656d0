/*
 * Keeps a Revit element tree in step with the Revit selection without changing the model. The tree
 * has a root node, then category, family, type and instance levels, and every node is keyed by a
 * string. FromSelectionSet copies the current Revit selection into a growing element list and
 * passes it to UpdateTree. UpdateTree creates any missing branch nodes, checks or removes instance
 * nodes, sends the checked nodes back to Revit as the selection, prunes emptied branches and
 * rewrites the count suffixes. Other methods push check states up or down the tree, filter it by
 * text, and clear it or the list view through the owning form.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using TELBEZO.Revit.DashboardData;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinTree;
using CheckBox = System.Windows.Forms.CheckBox;
using ComboBox = System.Windows.Forms.ComboBox;
using RadioButton = System.Windows.Forms.RadioButton;

namespace TELBEZO.RET.QuickSelect
{
    /// <summary>
    /// This class manages updating the collections of things like UltraTree and UltraListView to
    /// correspond to whatever state the current set of selected, or unselected, Revit elements 
    /// are.
    /// </summary>
    /// <remarks>
    /// Note that no transactions are created in this class.  This class should only be 
    /// implementing read-only operations on the Revit project, which shouldn't require any transactions.
    /// </remarks>
    internal class SelectionSetManager
    {
        #region Fields

        /// <summary>
        /// Its Selection is read and replaced, and its Document resolves element ids.
        /// </summary>
        private readonly UIDocument _uiDoc = null;

        private readonly UltraTree _tree = null;

        /// <summary>
        /// Only RefreshUVListView uses this list view, which the form then refills.
        /// </summary>
        private readonly UltraListView _uvListView = null;

        /// <summary>
        /// Receives RefreshFromSelection calls, and its SuppressCheckEvents flag is set around
        /// unchecks made in code.
        /// </summary>
        private readonly MainForm _form = null;

        /// <summary>
        /// Starts true. UpdateTree sets it to false before touching nodes and back to true once
        /// counts are updated.
        /// </summary>
        internal bool _inTreeBuilder = true;

        /// <summary>
        /// Grows with each FromSelectionSet call until ClearHistory runs. An element selected twice
        /// is stored twice, but FindTreeNode finds its existing node, so the tree never gets a
        /// second node for it.
        /// </summary>
        private List<Element> _allElements = new List<Element>();

        #endregion

        #region Database

        /// <summary>
        /// The document is taken from the UI document on each call rather than kept in a field.
        /// </summary>
        private Autodesk.Revit.DB.Document GetRevitDatabase()
        {
            return _uiDoc.Document;
        }

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Throws when the form, UI document, its Document or the tree is null, and for family
        /// documents. The Document null check must come before IsFamilyDocument is read. The list
        /// view is stored as passed.
        /// </summary>
        internal SelectionSetManager(MainForm f, UIDocument rvtUIDoc, UltraTree tree, UltraListView listView)
        {
            _inTreeBuilder = true;

            _allElements = new List<Element>();

            if (f == null)
            {
                throw new ArgumentNullException("f");
            }

            if (rvtUIDoc == null)
            {
                throw new ArgumentNullException("rvtUIDoc");
            }

            if (rvtUIDoc.Document == null)
            {
                throw new Exception("Document was null in QuickSelectManager construction.");
            }

            if (rvtUIDoc.Document.IsFamilyDocument)
            {
                throw new Exception("SelectionSetManager: Unable to use Quick Select in family documents.");
            }

            if (tree == null)
            {
                throw new ArgumentNullException("tree");
            }

            _form = f;

            _uiDoc = rvtUIDoc;

            _tree = tree;

            _uvListView = listView;

            _inTreeBuilder = true;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Build the tree such that it contains only the items that are in the SelectionSet.
        /// </summary>
        internal void FromSelectionSet(ComboBox comboBox1, ComboBox comboBox2, ComboBox comboBox3, ComboBox comboBox4, ComboBox comboBox5, ComboBox comboBox6, CheckBox checkBox, RadioButton radioButton1, RadioButton radioButton2, RadioButton radioButton3)
        {
            // With an empty selection nothing below runs, so neither the element list nor the tree
            // changes.
            ICollection<Autodesk.Revit.DB.ElementId> selIds = _uiDoc.Selection.GetElementIds();

            if (selIds.Count > 0)
            {
                // Convert the element id's that the selection set identified into actual objects
                // of type Element.

                foreach (Autodesk.Revit.DB.ElementId id in selIds)
                {
                    // A failed lookup skips only that id, and ids that resolve to null are skipped
                    // too, so the other elements are still added.
                    try
                    {
                        Element selElem = GetRevitDatabase().GetElement(id);

                        if (selElem != null)
                        {
                            // The list is not cleared first, so elements from earlier calls are
                            // passed to UpdateTree again and simply rechecked.
                            _allElements.Add(selElem);
                        }
                    }
                    catch
                    {
                    }
                }

                // Add mode without reset. INVALID means each element's own category chooses its
                // category node.
                UpdateTree(true, false, false, BuiltInCategory.INVALID, _allElements, comboBox1, comboBox2, comboBox3, comboBox4, comboBox5, comboBox6, checkBox, radioButton1, radioButton2, radioButton3);
            }
        }

        /// <summary>
        /// Rebuilds from the stored elements without reading Revit's selection again. This restores
        /// nodes after ClearTree, which leaves the list intact.
        /// </summary>
        internal void RefreshTreeFromSelectionSet(ComboBox comboBox1, ComboBox comboBox2, ComboBox comboBox3, ComboBox comboBox4, ComboBox comboBox5, ComboBox comboBox6, CheckBox checkBox, RadioButton radioButton1, RadioButton radioButton2, RadioButton radioButton3)
        {
            this.UpdateTree(true, false, false, BuiltInCategory.INVALID, _allElements, comboBox1, comboBox2, comboBox3, comboBox4, comboBox5, comboBox6, checkBox, radioButton1, radioButton2, radioButton3);
        }

        /// <summary>
        /// Add the given elements to the tree, or remove them from it.
        /// </summary>
        internal void UpdateTree(bool addElements, bool removeElements, bool resetTree, BuiltInCategory category, IEnumerable<Element> elements, ComboBox comboBox1, ComboBox comboBox2, ComboBox comboBox3, ComboBox comboBox4, ComboBox comboBox5, ComboBox comboBox6, CheckBox checkBox, RadioButton radioButton1, RadioButton radioButton2, RadioButton radioButton3)
        {
            // resetTree clears the tree and Revit's selection and then adds. With neither add,
            // remove nor reset set, the loop throws on the first element, but an empty sequence
            // passes without error.
            if (elements == null)
            {
                throw new ArgumentNullException("elements");
            }

            _inTreeBuilder = false;
            // BeginUpdate and EndUpdate bracket all node changes so the tree repaints once.
            _tree.BeginUpdate();

            if (resetTree)
            {
                _tree.Nodes.Clear();
                ElementFunctions.SetSelection(_uiDoc, new Collection<ElementId>());
                _form.RefreshFromSelection(_uiDoc);
            }

            UltraTreeNode categoryTreeNode = null;
            // A real category puts every element of this call under one category node. INVALID
            // defers the choice to each element in the loop.
            if (category != BuiltInCategory.INVALID)
            {
                categoryTreeNode = GetCategoryTreeNode(category);
            }

            List<UltraTreeNode> nodesToRemove = new List<UltraTreeNode>();
            // Built once from the combo boxes, check box and radio buttons, and shared by every
            // instance node this call creates.
            SettingsDS settings = SettingsDSFunctions.SettingsDSSelectBasedOnSelectedUIItems(comboBox1, comboBox2, comboBox3, comboBox4, comboBox5, comboBox6, checkBox, radioButton1, radioButton2, radioButton3);

            foreach (Element element in elements)
            {
                // Looked up by the element id key. An existing node skips creation but is still
                // checked or removed below.
                UltraTreeNode instanceTreeNode = FindTreeNode(element);

                if (addElements || resetTree)
                {
                    if (instanceTreeNode == null)
                    {
                        if (category == BuiltInCategory.INVALID)
                        {
                            BuiltInCategory elementCategory = BuiltInCategory.INVALID;
                            if (element.Category != null)
                            {
                                // An element with no category keeps INVALID and so gets its own
                                // category node keyed by that value.
                                elementCategory = (BuiltInCategory)element.Category.Id.IntegerValue;
                            }

                            categoryTreeNode = GetCategoryTreeNode(elementCategory);
                        }

                        UltraTreeNode familyTreeNode = GetFamilyTreeNode(element, categoryTreeNode);
                        UltraTreeNode typeTreeNode = GetTypeTreeNode(element, familyTreeNode);
                        instanceTreeNode = GetInstanceTreeNode(element, typeTreeNode, settings);
                    }

                    // Existing nodes are checked too, so an element that was unchecked becomes
                    // selected again when re-added.
                    instanceTreeNode.CheckedState = CheckState.Checked;
                }

                else if (removeElements)
                {
                    if (instanceTreeNode != null)
                    {
                        // The form ignores check events while this flag is set. Nodes are only
                        // collected here and removed after the loop, so the tree is not changed
                        // while it is being walked.
                        _form.SuppressCheckEvents = true;
                        instanceTreeNode.CheckedState = CheckState.Unchecked;
                        nodesToRemove.Add(instanceTreeNode);
                        _form.SuppressCheckEvents = false;
                    }
                }

                else
                {
                    throw new Exception("SelectionSetManager: Neither add nor remove was requested.");
                }
            }

            // The selection is pushed before pruning. Removed nodes are already unchecked, so they
            // drop out of it. GetDummyCategoryTreeNode creates a root if the tree is empty, for
            // example after a reset with no elements.
            UltraTreeNode rootTreeNode = GetDummyCategoryTreeNode();
            SelectCheckedElements(rootTreeNode);
            RemoveTreeNodes(nodesToRemove);
            // Counts are recomputed after pruning so removed branches are not counted.
            UpdateNodeCounts();

            _inTreeBuilder = true;
            _tree.EndUpdate();
        }

        /// <summary>
        /// Clears the tree and the Revit selection like resetTree does, but leaves the stored
        /// element list for RefreshTreeFromSelectionSet.
        /// </summary>
        internal void ClearTree()
        {
            _tree.BeginUpdate();
            _tree.Nodes.Clear();
            ElementFunctions.SetSelection(_uiDoc, new Collection<ElementId>());
            _form.RefreshFromSelection(_uiDoc);
            _tree.EndUpdate();
        }

        /// <summary>Forgets the elements collected from earlier selections.</summary>
        internal void ClearHistory() => _allElements.Clear();

        /// <summary>
        /// The items are cleared and then the form refills them, both inside one update block.
        /// </summary>
        internal void RefreshUVListView()
        {
            _uvListView.BeginUpdate();
            _uvListView.Items.Clear();

            _form.RefreshSelectedTreeNodesListView();
            _uvListView.EndUpdate();
        }

        /// <summary>
        /// Recurses to every depth, undoing any hiding done by FilterTreeByString.
        /// </summary>
        internal void ShowAllNodes(TreeNodesCollection nodes)
        {
            foreach (UltraTreeNode child in nodes)
            {
                child.Visible = true;
                ShowAllNodes(child.Nodes);
            }
        }

        /// <summary>
        /// The parent becomes Checked when all siblings are checked. It becomes Unchecked when none
        /// are checked and this node is not Indeterminate, and Indeterminate otherwise. With 3
        /// siblings of which 2 are checked, the parent becomes Indeterminate. The method then
        /// repeats one level up and stops at the top-level node, which has no parent.
        /// </summary>
        internal void UpdateParentCheckState(UltraTreeNode node)
        {
            UltraTreeNode treeNodeParent = node.Parent;

            if (treeNodeParent != null)
            {
                TreeNodesCollection treeNodesCollection = node.ParentNodesCollection;
                int checkedCount = 0;
                foreach (UltraTreeNode sibling in treeNodesCollection)
                {
                    if (sibling.CheckedState == CheckState.Checked)
                    {
                        checkedCount++;
                    }
                }

                if (checkedCount == treeNodesCollection.Count)
                {
                    treeNodeParent.CheckedState = CheckState.Checked;
                }

                else if (checkedCount == 0 && node.CheckedState != CheckState.Indeterminate)
                {
                    treeNodeParent.CheckedState = CheckState.Unchecked;
                }

                else
                {
                    treeNodeParent.CheckedState = CheckState.Indeterminate;
                }

                UpdateParentCheckState(node.Parent);
            }
        }

        /// <summary>
        /// Sets the state on every descendant, depth first. A null parent does nothing.
        /// </summary>
        internal void SetChildrenCheckState(UltraTreeNode parentNode, CheckState checkState)
        {
            if (parentNode != null)
            {
                foreach (UltraTreeNode childDirentNode in parentNode.Nodes)
                {
                    childDirentNode.CheckedState = checkState;

                    if (childDirentNode.Nodes.Count > 0)
                    {
                        SetChildrenCheckState(childDirentNode, checkState);
                    }
                }
            }
        }

        /// <summary>
        /// Delegates to ViewFunctions with the given root, then lets the form refresh from the
        /// resulting Revit selection.
        /// </summary>
        internal void SelectCheckedElements(UltraTreeNode rootNode)
        {
            ViewFunctions.SelectCheckedElements(_uiDoc, rootNode);
            _form.RefreshFromSelection(_uiDoc);
        }

        /// <summary>
        /// Matching is a case-insensitive substring test done on upper-cased text. A match at
        /// category, family or type level shows the whole subtree below it. For example, "wall"
        /// matching "Walls (Count: 4)" shows every family, type and instance under it. Only a
        /// non-matching instance hides anything, so a childless family or type that does not match
        /// stays visible.
        /// </summary>
        internal void FilterTreeByString(string filterText)
        {
            if (string.IsNullOrWhiteSpace(filterText))
            {
                ShowAllNodes(_tree.Nodes);
            }

            else
            {
                filterText = filterText.ToUpperInvariant();

                // The whole tree is made visible first, so hiding an emptied parent below never
                // counts later siblings still hidden by an earlier filter.
                ShowAllNodes(_tree.Nodes);

                foreach (UltraTreeNode rootTreeNode in _tree.Nodes)
                {
                    rootTreeNode.Visible = true;
                    foreach (UltraTreeNode categoryTreeNode in rootTreeNode.Nodes)
                    {
                        categoryTreeNode.Visible = true;

                        // Count suffixes are part of the text, so a filter such as "count" matches
                        // every category.
                        if (categoryTreeNode.Text.ToUpperInvariant().Contains(filterText))
                        {
                            ShowAllNodes(categoryTreeNode.Nodes);
                        }

                        else
                        {
                            foreach (UltraTreeNode familyTreeNode in categoryTreeNode.Nodes)
                            {
                                familyTreeNode.Visible = true;
                                if (familyTreeNode.Text.ToUpperInvariant().Contains(filterText))
                                {
                                    ShowAllNodes(familyTreeNode.Nodes);
                                }

                                else
                                {
                                    foreach (UltraTreeNode treeNode in familyTreeNode.Nodes)
                                    {
                                        treeNode.Visible = true;
                                        if (treeNode.Text.ToUpperInvariant().Contains(filterText))
                                        {
                                            ShowAllNodes(treeNode.Nodes);
                                        }

                                        else
                                        {
                                            foreach (UltraTreeNode instTreeNode in treeNode.Nodes)
                                            {
                                                if (instTreeNode.Text.ToUpperInvariant().Contains(filterText))
                                                {
                                                    instTreeNode.Visible = true;
                                                }

                                                else
                                                {
                                                    instTreeNode.Visible = false;
                                                    // The walk up hides the type, then the family and so
                                                    // on, only once none of their children are still
                                                    // visible.
                                                    HideEmptyParents(instTreeNode);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only the first top-level node is counted, and the code assumes exactly four levels below
        /// it. Visibility is ignored, so nodes hidden by a filter still count. Types with 3 and 2
        /// instances give their family "(Count: 5)", and that 5 is added into the category and root
        /// totals.
        /// </summary>
        private void UpdateNodeCounts()
        {
            if (_tree.Nodes.Count == 0)
            {
                return;
            }

            int totalCount = 0;

            UltraTreeNode rootNode = _tree.Nodes[0];

            // Update categories
            foreach (UltraTreeNode category in rootNode.Nodes)
            {
                int categoryCount = 0;

                // Update families
                foreach (UltraTreeNode family in category.Nodes)
                {
                    int familyCount = 0;

                    // Update types
                    foreach (UltraTreeNode type in family.Nodes)
                    {
                        int typeCount = type.Nodes.Count;
                        // Items will always be at the lowest level, so no need for recursion.
                        type.Text = FormatCountText(type.Text, typeCount);

                        familyCount += typeCount;
                    }

                    family.Text = FormatCountText(family.Text, familyCount);

                    categoryCount += familyCount;
                }

                category.Text = FormatCountText(category.Text, categoryCount);

                totalCount += categoryCount;
            }

            rootNode.Text = FormatCountText(rootNode.Text, totalCount);
        }

        /// <summary>
        /// Replaces any existing count suffix rather than adding a second one. "Walls" becomes
        /// "Walls (Count: 3)". "Walls (Count: 3)" is cut at its count suffix (index 6) to "Walls ",
        /// which then becomes "Walls (Count: 5)"; other brackets, as in "Not Yet Loaded (Default
        /// Family)", are part of the name and stay.
        /// </summary>
        private String FormatCountText(String nodeText, int count)
        {
            StringBuilder text = new StringBuilder();

            int parX = nodeText.LastIndexOf("(Count: ", StringComparison.Ordinal);
            // A suffix at index 0 is not treated as a count suffix, so such text keeps its whole
            // value and gets a space and a new suffix appended.
            if (parX > 0)
            {
                // Remove keeps the space that came before the old suffix, so no extra space is
                // appended on this branch.
                string nameStr = nodeText.Remove(parX);

                text.Append(nameStr);
            }

            else
            {
                text.Append(nodeText);
                text.Append(" ");
            }

            string numSTring = "(Count: " + count.ToString(System.Globalization.CultureInfo.InvariantCulture) + ")";
            text.Append(numSTring);

            return text.ToString();
        }

        /// <summary>
        /// Category nodes are keyed by the category's integer value in invariant form. A missing
        /// node is created under the root and named through ElementFunctions.GetCategoryName.
        /// </summary>
        private UltraTreeNode GetCategoryTreeNode(BuiltInCategory category)
        {
            int id = (int)category;

            UltraTreeNode node = _tree.GetNodeByKey(id.ToString(System.Globalization.CultureInfo.InvariantCulture));

            if (node == null)
            {
                string name = ElementFunctions.GetCategoryName(category);

                node = new UltraTreeNode(id.ToString(System.Globalization.CultureInfo.InvariantCulture), name);

                UltraTreeNode categoryTreeNode = GetDummyCategoryTreeNode();
                categoryTreeNode.Nodes.Add(node);
            }
            return node;
        }

        /// <summary>
        /// The first top-level node serves as the root for every category. When the tree is empty
        /// it is created with the text "None", which UpdateNodeCounts later turns into "None
        /// (Count: n)".
        /// </summary>
        private UltraTreeNode GetDummyCategoryTreeNode()
        {
            UltraTreeNode dummyCategoryTreeNode = null;

            if (_tree.Nodes.Count == 0)
            {
                dummyCategoryTreeNode = new UltraTreeNode("DummyRootNode", "None");
                _tree.Nodes.Add(dummyCategoryTreeNode);
            }

            else
            {
                dummyCategoryTreeNode = _tree.Nodes[0];
            }

            return dummyCategoryTreeNode;
        }

        /// <summary>
        /// Instance keys are the element id integer in invariant form. That is the same form used
        /// for family and type nodes, which are keyed by their own element ids.
        /// </summary>
        private UltraTreeNode FindTreeNode(Element e)
        {
            if (e == null)
            {
                throw new ArgumentNullException("element");
            }
            return _tree.GetNodeByKey(e.Id.IntegerValue.ToString(System.Globalization.CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// When no family is found, the key is built from the category key, so each category gets
        /// its own placeholder. A category key "500" gives "500_Family_0". An existing node keeps
        /// its original text.
        /// </summary>
        private UltraTreeNode GetFamilyTreeNode(Element element, UltraTreeNode categoryTreeNode)
        {
            if (categoryTreeNode == null)
            {
                throw new ArgumentNullException("categoryTreeNode");
            }

            UltraTreeNode node = null;

            Element family = DashboardDSFunctions.GetFamily(element);

            string key = string.Empty;
            string nodeText = string.Empty;

            if (family != null)
            {
                key = family.Id.IntegerValue.ToString(System.Globalization.CultureInfo.InvariantCulture);
                nodeText = family.Name;
            }

            else
            {
                key = categoryTreeNode.Key + "_Family_0";
                nodeText = "Not Yet Loaded (Default Family)";
            }

            node = _tree.GetNodeByKey(key);
            if (node == null)
            {
                node = new UltraTreeNode(key, nodeText);
                categoryTreeNode.Nodes.Add(node);
            }

            return node;
        }

        /// <summary>
        /// The placeholder key extends the family key, so "500_Family_0" gives
        /// "500_Family_0_Type_0", one placeholder per family.
        /// </summary>
        private UltraTreeNode GetTypeTreeNode(Element element, UltraTreeNode familyTreeNode)
        {
            if (familyTreeNode == null)
            {
                throw new ArgumentNullException("familyTreeNode");
            }

            UltraTreeNode node = null;

            Element symbol = DashboardDSFunctions.GetSymbol(element);

            string key = string.Empty;
            string nodeText = string.Empty;

            if (symbol != null)
            {
                key = symbol.Id.IntegerValue.ToString(System.Globalization.CultureInfo.InvariantCulture);
                nodeText = symbol.Name;
            }

            else
            {
                key = familyTreeNode.Key + "_Type_0";
                nodeText = "Not Yet Loaded (Default Type)";
            }

            node = _tree.GetNodeByKey(key);
            if (node == null)
            {
                node = new UltraTreeNode(key, nodeText);
                familyTreeNode.Nodes.Add(node);
            }

            return node;
        }

        /// <summary>
        /// A new node takes the element's name as text and, as its Tag, a FamilyInstanceSettings
        /// holding the element and the shared settings. An existing node is returned as it is,
        /// without new settings.
        /// </summary>
        private UltraTreeNode GetInstanceTreeNode(Element element, UltraTreeNode typeTreeNode, SettingsDS settings)
        {
            if (element == null)
            {
                throw new ArgumentNullException("element");
            }

            if (typeTreeNode == null)
            {
                throw new ArgumentNullException("instTreeNode");
            }

            UltraTreeNode instanceTreeNode = FindTreeNode(element);

            if (instanceTreeNode == null)
            {
                FamilyInstanceSettings nodeSettings = new FamilyInstanceSettings();

                nodeSettings.SetElement(element);
                nodeSettings.Settings = settings;

                UltraTreeNode inst = new UltraTreeNode(element.Id.IntegerValue.ToString(System.Globalization.CultureInfo.InvariantCulture), element.Name);
                inst.Tag = nodeSettings;

                instanceTreeNode = inst;

                typeTreeNode.Nodes.Add(instanceTreeNode);
            }

            return instanceTreeNode;
        }

        /// <summary>
        /// A null sequence is ignored. Each node prunes its own emptied ancestors.
        /// </summary>
        private void RemoveTreeNodes(IEnumerable<UltraTreeNode> nodes)
        {
            if (nodes == null)
            {
                return;
            }

            foreach (UltraTreeNode inst in nodes)
            {
                RemoveTreeNode(inst);
            }
        }

        /// <summary>
        /// Remove "node" from the tree.  If node's parent node is left childless, then remove the
        /// parent node as well.
        /// </summary>
        private void RemoveTreeNode(UltraTreeNode node)
        {
            if (node == null)
            {
                return;
            }

            // The parent is read before Remove so the walk up can continue after the node is
            // detached. Removing the last instance in the tree removes its type, family and
            // category nodes and finally the root, after which UpdateNodeCounts returns early.
            UltraTreeNode treeNodeParent = node.Parent;
            node.Remove();

            if (treeNodeParent != null)
            {
                if (treeNodeParent.Nodes.Count == 0)
                {
                    RemoveTreeNode(treeNodeParent);
                }
            }
        }

        /// <summary>
        /// Climbs all the way to the top. The climb continues even past an ancestor that stays
        /// visible, so higher levels are checked on every call.
        /// </summary>
        private void HideEmptyParents(UltraTreeNode node)
        {
            if (node == null)
            {
                return;
            }

            // This is added for efficiency, as then we only spend time on the tree when it's just been
            // affected by filtering.  However it's also not critical so may not be essential.
            if (node.Parent != null)
            {
                UltraTreeNode parent = node.Parent;
                if (parent.HasVisibleNodes == false)
                {
                    parent.Visible = false;
                }

                HideEmptyParents(parent);
            }
        }

        #endregion
    }
}
