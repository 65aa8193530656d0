// Replacement for Infragistics.Win.UltraWinTree.SelectedNodesCollection: the selected nodes of a tree, in the order
// they were selected, each shown highlighted.
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

namespace Infragistics.Win.UltraWinTree
{
    public partial class SelectedNodesCollection : IEnumerable<UltraTreeNode>
    {
        private readonly List<UltraTreeNode> nodes = new List<UltraTreeNode>();
        private readonly UltraTree tree;

        internal SelectedNodesCollection(UltraTree tree) { this.tree = tree; }

        public int Count => nodes.Count;

        public UltraTreeNode this[int index] => nodes[index];

        public bool Contains(UltraTreeNode node) => nodes.Contains(node);

        // Adds the nodes of this tree to the selection; with fireSelectionEvent the tree raises AfterSelect.
        public void AddRange(IEnumerable<UltraTreeNode> range, bool fireSelectionEvent)
        {
            foreach (var node in range) Set(node, true);
            if (fireSelectionEvent) tree.RaiseAfterSelect();
        }

        public void Clear()
        {
            Replace(null);
            tree.RaiseAfterSelect();
        }

        internal void Replace(UltraTreeNode node)
        {
            for (int i = nodes.Count - 1; i >= 0; i--) Set(nodes[i], false);
            if (node != null) Set(node, true);
        }

        internal void Set(UltraTreeNode node, bool selected)
        {
            if (selected)
            {
                if (node.Control != tree) return;
                if (!nodes.Contains(node)) nodes.Add(node);
            }
            else if (!nodes.Remove(node)) return;
            node.ViewNode.BackColor = selected ? SystemColors.Highlight : Color.Empty;
            node.ViewNode.ForeColor = selected ? SystemColors.HighlightText : Color.Empty;
        }

        internal void RemoveBranch(UltraTreeNode node)
        {
            Set(node, false);
            foreach (UltraTreeNode child in node.Nodes) RemoveBranch(child);
        }

        public IEnumerator<UltraTreeNode> GetEnumerator() => nodes.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
