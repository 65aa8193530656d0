// Written from its callers (ctlEditScheduledTask; 168 holds another version under other names): lists of the nodes
// of a tree, level by level. A file node is a node without children; ignoreRoot leaves out the top-level nodes.
namespace TELBEZO.Util.ScheduledTaskTools
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using Infragistics.Win.UltraWinTree;

    internal static class UltraTreeUtils
    {
        internal static List<UltraTreeNode> GetAllNodes(UltraTree tree, bool ignoreRoot) =>
            Walk(tree.Nodes).Where(n => !ignoreRoot || n.Parent != null).ToList();

        internal static List<UltraTreeNode> GetCollapsedNodes(UltraTree tree, bool ignoreRoot) =>
            GetAllNodes(tree, ignoreRoot).Where(n => !n.Expanded).ToList();

        internal static List<UltraTreeNode> GetExpandedNodes(UltraTree tree, bool ignoreRoot) =>
            GetAllNodes(tree, ignoreRoot).Where(n => n.Expanded).ToList();

        // Indeterminate nodes count as checked.
        internal static List<UltraTreeNode> GetCheckedNodes(UltraTree tree) =>
            Walk(tree.Nodes).Where(n => n.CheckedState != CheckState.Unchecked).ToList();

        internal static List<UltraTreeNode> GetTopLevelNodes(UltraTree tree) => tree.Nodes.ToList();

        internal static List<UltraTreeNode> GetAllFileNodes(UltraTree tree, bool ignoreRoot) =>
            GetAllNodes(tree, ignoreRoot).Where(n => n.Nodes.Count == 0).ToList();

        internal static List<UltraTreeNode> GetCheckedFileNodes(UltraTree tree, bool ignoreRoot) =>
            GetAllFileNodes(tree, ignoreRoot).Where(n => n.CheckedState == CheckState.Checked).ToList();

        internal static List<UltraTreeNode> GetSelectedFileNodes(UltraTree tree) =>
            tree.SelectedNodes.Where(n => n.Nodes.Count == 0).ToList();

        internal static List<UltraTreeNode> GetChildNodes(UltraTreeNode node) => node.Nodes.ToList();

        internal static List<UltraTreeNode> GetCheckedChildNodes(UltraTreeNode node) =>
            node.Nodes.Where(n => n.CheckedState == CheckState.Checked).ToList();

        internal static List<UltraTreeNode> GetUncheckedChildNodes(UltraTreeNode node) =>
            node.Nodes.Where(n => n.CheckedState == CheckState.Unchecked).ToList();

        internal static List<UltraTreeNode> GetAllSubNodes(UltraTreeNode node) => Walk(node.Nodes).ToList();

        internal static List<UltraTreeNode> GetAllFileSubNodes(UltraTreeNode node) =>
            Walk(node.Nodes).Where(n => n.Nodes.Count == 0).ToList();

        private static IEnumerable<UltraTreeNode> Walk(TreeNodesCollection nodes)
        {
            var queue = new Queue<UltraTreeNode>(nodes);
            while (queue.Count > 0)
            {
                var node = queue.Dequeue();
                foreach (UltraTreeNode child in node.Nodes) queue.Enqueue(child);
                yield return node;
            }
        }
    }
}
