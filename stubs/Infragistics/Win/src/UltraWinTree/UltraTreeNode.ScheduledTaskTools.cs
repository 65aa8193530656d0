// Replacement for Infragistics.Win.UltraWinTree.UltraTreeNode: a node with a key, text, tag, child nodes, a check
// state of three values and a selected flag; it is shown by a WinForms TreeNode of the tree's TreeView.
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTree
{
    public partial class UltraTreeNode : Infragistics.Shared.KeyedSubObjectBase
    {
        private CheckState checkedState = CheckState.Unchecked;

        public UltraTreeNode() : this(null, null) { }

        public UltraTreeNode(string key, string text)
        {
            ViewNode = new TreeNode(text ?? string.Empty) { Name = key ?? string.Empty, Tag = this };
            Nodes = new TreeNodesCollection(null, this);
        }

        internal TreeNode ViewNode { get; }

        internal TreeNodesCollection ParentCollection { get; set; }

        internal bool ExpandedFlag { get; set; }

        public override string Key { get => ViewNode.Name; set => ViewNode.Name = value ?? string.Empty; }

        public string Text { get => ViewNode.Text; set => ViewNode.Text = value; }

        public TreeNodesCollection Nodes { get; }

        public UltraTreeNode Parent => ParentCollection?.OwnerNode;

        public UltraTree Control => ParentCollection?.Tree;

        public int Index => ParentCollection == null ? -1 : ParentCollection.IndexOf(this);

        public bool Expanded
        {
            get => ExpandedFlag;
            set
            {
                ExpandedFlag = value;
                if (value) ViewNode.Expand(); else ViewNode.Collapse();
            }
        }

        // A change raises the tree's BeforeCheck (which can cancel it) and AfterCheck; setting the same state raises nothing.
        public CheckState CheckedState
        {
            get => checkedState;
            set
            {
                if (checkedState == value) return;
                var tree = Control;
                if (tree != null && !tree.RaiseBeforeCheck(this)) return;
                checkedState = value;
                ViewNode.Checked = value != CheckState.Unchecked;
                tree?.RaiseAfterCheck(this);
            }
        }

        public bool Selected
        {
            get => Control != null && Control.SelectedNodes.Contains(this);
            set
            {
                var tree = Control;
                if (tree == null || Selected == value) return;
                tree.SelectedNodes.Set(this, value);
                tree.RaiseAfterSelect();
            }
        }

        public void ExpandAll()
        {
            Expanded = true;
            foreach (UltraTreeNode node in Nodes) node.ExpandAll();
        }

        internal void CollapseAll()
        {
            foreach (UltraTreeNode node in Nodes) node.CollapseAll();
            Expanded = false;
        }

        // Previous and Next move the node one place before or after the given node's place (for the node itself: one
        // place up or down); First and Last move it to either end of the given node's collection.
        public void Reposition(UltraTreeNode node, NodePosition position)
        {
            var nodes = node.ParentCollection;
            int at = position == NodePosition.First ? 0
                   : position == NodePosition.Last ? nodes.Count
                   : node.Index + (position == NodePosition.Previous ? -1 : 1);
            Reposition(nodes, at);
        }

        // Takes the node out of its collection and puts it at the index of the given collection; its selection stays.
        public void Reposition(TreeNodesCollection nodes, int index)
        {
            ParentCollection?.Detach(this);
            nodes.InsertNode(System.Math.Max(0, System.Math.Min(index, nodes.Count)), this);
        }
    }
}
