// Replacement for Infragistics.Win.UltraWinTree.UltraTree (members QuickSelect calls): a node found by its key.
namespace Infragistics.Win.UltraWinTree
{
    public partial class UltraTree
    {
        /// <summary>The node of that key anywhere in the tree; null when none has it.</summary>
        public UltraTreeNode GetNodeByKey(string key) => Find(Nodes, key);

        private static UltraTreeNode Find(TreeNodesCollection nodes, string key)
        {
            foreach (UltraTreeNode node in nodes)
            {
                UltraTreeNode found = node.Key == key ? node : Find(node.Nodes, key);
                if (found != null) return found;
            }
            return null;
        }
    }
}
