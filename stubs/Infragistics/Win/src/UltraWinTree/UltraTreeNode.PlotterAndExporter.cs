// Replacement for Infragistics.Win.UltraWinTree.UltraTreeNode: its own settings, removal from its tree and copying.
namespace Infragistics.Win.UltraWinTree
{
    public partial class UltraTreeNode
    {
        private Override nodeOverride;

        /// <summary>The node's own settings (made on first use).</summary>
        public Override Override => nodeOverride ?? (nodeOverride = new Override());

        /// <summary>Starts editing the node's text in its tree.</summary>
        public void BeginEdit()
        {
            if (Control != null) { Control.LabelEdit = true; ViewNode.BeginEdit(); }
        }

        /// <summary>A copy of the node and its child nodes, with the same key, text, tag and check state, in no tree.</summary>
        public UltraTreeNode Clone()
        {
            UltraTreeNode copy = new UltraTreeNode(Key, Text) { Tag = Tag, CheckedState = CheckedState };
            foreach (UltraTreeNode child in Nodes) copy.Nodes.AddRange(new[] { child.Clone() });
            return copy;
        }
    }
}
