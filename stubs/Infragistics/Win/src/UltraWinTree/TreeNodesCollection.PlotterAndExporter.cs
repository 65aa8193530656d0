// Replacement for Infragistics.Win.UltraWinTree.TreeNodesCollection: adding and inserting made nodes.
namespace Infragistics.Win.UltraWinTree
{
    public partial class TreeNodesCollection
    {
        public UltraTreeNode Insert(int index, UltraTreeNode node)
        {
            InsertNode(index, node);
            return node;
        }

        /// <summary>The node of that key among these nodes and their descendants, or null.</summary>
        public UltraTreeNode GetNodeByKey(string key)
        {
            foreach (UltraTreeNode node in nodes)
            {
                if (node.Key == key) return node;
                UltraTreeNode found = node.Nodes.GetNodeByKey(key);
                if (found != null) return found;
            }
            return null;
        }
    }
}
