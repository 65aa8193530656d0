namespace TELBEZO.Forge.FileManager.Forms
{
    using System.Windows.Forms;

    /// <summary>
    /// A node that shows no check box: it stays unchecked.
    /// </summary>
    public class HiddenCheckBoxTreeNode : TreeNode
    {
        public HiddenCheckBoxTreeNode(string text) : base(text)
        {
        }
    }

    /// <summary>
    /// A tree whose nodes have check boxes except the HiddenCheckBoxTreeNode ones, which can't be checked.
    /// </summary>
    public class MixedCheckBoxesTreeView : TreeView
    {
        protected override void OnBeforeCheck(TreeViewCancelEventArgs e)
        {
            if (e.Node is HiddenCheckBoxTreeNode && !e.Node.Checked)
            {
                e.Cancel = true;
                return;
            }
            base.OnBeforeCheck(e);
        }
    }
}
