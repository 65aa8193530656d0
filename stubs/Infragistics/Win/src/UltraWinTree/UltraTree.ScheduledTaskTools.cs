// Replacement for Infragistics.Win.UltraWinTree.UltraTree: a tree of UltraTreeNodes on a WinForms TreeView. Several
// nodes can be selected (Ctrl and Shift with the left button), nodes carry three check states, and a change of check
// state or selection made in code raises the check and selection events as one made by the user does.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTree
{
    public partial class UltraTree : TreeView, ISupportInitialize
    {
        private Override treeOverride = new Override();
        private UltraTreeNode selectionAnchor;

        public UltraTree()
        {
            Nodes = new TreeNodesCollection(this, null);
            SelectedNodes = new SelectedNodesCollection(this);
        }

        public new event AfterNodeChangedEventHandler AfterCheck;
        public new event AfterNodeSelectEventHandler AfterSelect;
        public new event BeforeCheckEventHandler BeforeCheck;

        public new TreeNodesCollection Nodes { get; }

        public SelectedNodesCollection SelectedNodes { get; }

        public Color ImageTransparentColor { get; set; }

        public Color NodeConnectorColor { get => LineColor; set => LineColor = value; }

        public SelectionBehavior SelectionBehavior { get; set; }

        // Check boxes are shown for the check-box node styles only; check states are kept for every style.
        public Override Override
        {
            get => treeOverride;
            set
            {
                treeOverride = value ?? new Override();
                CheckBoxes = treeOverride.NodeStyle == NodeStyle.CheckBox || treeOverride.NodeStyle == NodeStyle.CheckBoxTriState;
            }
        }

        internal TreeNodeCollection ViewNodes => base.Nodes;

        public UltraTreeNode GetNodeFromPoint(Point point) => GetNodeAt(point)?.Tag as UltraTreeNode;

        public new void ExpandAll()
        {
            foreach (UltraTreeNode node in Nodes) node.ExpandAll();
        }

        public new void CollapseAll()
        {
            foreach (UltraTreeNode node in Nodes) node.CollapseAll();
        }

        public void BeginInit() { }

        public void EndInit() { }

        internal bool RaiseBeforeCheck(UltraTreeNode node)
        {
            var e = new BeforeCheckEventArgs(node);
            BeforeCheck?.Invoke(this, e);
            return !e.Cancel;
        }

        internal void RaiseAfterCheck(UltraTreeNode node) => AfterCheck?.Invoke(this, new NodeEventArgs(node));

        internal void RaiseAfterSelect() => AfterSelect?.Invoke(this, new SelectEventArgs { NewSelections = SelectedNodes });

        // The TreeView's own selection is not used: the selected nodes are kept and shown by SelectedNodes.
        protected override void OnBeforeSelect(TreeViewCancelEventArgs e) => e.Cancel = true;

        protected override void OnMouseDown(MouseEventArgs e)
        {
            var node = e.Button == MouseButtons.Left ? GetNodeFromPoint(e.Location) : null;
            if (node != null)
            {
                if ((ModifierKeys & Keys.Control) == Keys.Control)
                {
                    SelectedNodes.Set(node, !node.Selected);
                }
                else if ((ModifierKeys & Keys.Shift) == Keys.Shift && selectionAnchor != null && selectionAnchor.Parent == node.Parent && selectionAnchor.Control == this)
                {
                    var siblings = node.Parent == null ? Nodes : node.Parent.Nodes;
                    int from = System.Math.Min(selectionAnchor.Index, node.Index), to = System.Math.Max(selectionAnchor.Index, node.Index);
                    SelectedNodes.Replace(null);
                    for (int i = from; i <= to; i++) SelectedNodes.Set(siblings[i], true);
                }
                else
                {
                    SelectedNodes.Replace(node);
                }
                if ((ModifierKeys & Keys.Shift) != Keys.Shift) selectionAnchor = node;
                RaiseAfterSelect();
            }
            base.OnMouseDown(e);
        }

        // A check box clicked by the user sets the node's state; states set in code reach the view with no action.
        protected override void OnAfterCheck(TreeViewEventArgs e)
        {
            base.OnAfterCheck(e);
            if (e.Action != TreeViewAction.Unknown && e.Node.Tag is UltraTreeNode node)
            {
                node.CheckedState = e.Node.Checked ? CheckState.Checked : CheckState.Unchecked;
            }
        }

        protected override void OnAfterExpand(TreeViewEventArgs e)
        {
            base.OnAfterExpand(e);
            if (e.Node.Tag is UltraTreeNode node) node.ExpandedFlag = true;
        }

        protected override void OnAfterCollapse(TreeViewEventArgs e)
        {
            base.OnAfterCollapse(e);
            if (e.Node.Tag is UltraTreeNode node) node.ExpandedFlag = false;
        }
    }
}
