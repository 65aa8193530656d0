// Replacement for Infragistics.Win.UltraWinTree.TreeNodesCollection: the nodes of a tree or of a node, in order,
// kept in step with the TreeNodes that show them.
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTree
{
    public partial class TreeNodesCollection : IEnumerable<UltraTreeNode>
    {
        private readonly List<UltraTreeNode> nodes = new List<UltraTreeNode>();
        private readonly UltraTree ownerTree;

        internal TreeNodesCollection(UltraTree tree, UltraTreeNode node)
        {
            ownerTree = tree;
            OwnerNode = node;
        }

        internal UltraTreeNode OwnerNode { get; }

        internal UltraTree Tree => ownerTree ?? OwnerNode?.Control;

        private TreeNodeCollection ViewNodes => ownerTree != null ? ownerTree.ViewNodes : OwnerNode.ViewNode.Nodes;

        public int Count => nodes.Count;

        public UltraTreeNode this[int index] => nodes[index];

        public UltraTreeNode Add(string key, string text) => Insert(Count, key, text);

        public UltraTreeNode Insert(int index, string key, string text)
        {
            var node = new UltraTreeNode(key, text);
            InsertNode(index, node);
            return node;
        }

        public void AddRange(UltraTreeNode[] range)
        {
            foreach (var node in range) InsertNode(Count, node);
        }

        // A removed node and the nodes under it leave the selection.
        public void Remove(UltraTreeNode node)
        {
            if (node.ParentCollection != this) return;
            Tree?.SelectedNodes.RemoveBranch(node);
            Detach(node);
        }

        public void Clear()
        {
            for (int i = nodes.Count - 1; i >= 0; i--) Remove(nodes[i]);
        }

        internal int IndexOf(UltraTreeNode node) => nodes.IndexOf(node);

        internal void InsertNode(int index, UltraTreeNode node)
        {
            node.ParentCollection?.Detach(node);
            nodes.Insert(index, node);
            ViewNodes.Insert(index, node.ViewNode);
            node.ParentCollection = this;
            if (node.ExpandedFlag) node.ViewNode.Expand();
        }

        internal void Detach(UltraTreeNode node)
        {
            nodes.Remove(node);
            node.ViewNode.Remove();
            node.ParentCollection = null;
        }

        public NodeEnumerator GetEnumerator() => new NodeEnumerator(nodes);

        IEnumerator<UltraTreeNode> IEnumerable<UltraTreeNode>.GetEnumerator() => GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
