using System.Windows.Forms;

namespace TELBEZO.CIM.PartsSwapper.Forms
{
    /// <summary>The drop-down of MainForm's two tree combos: a tree of nodes whose tags hold handle values.</summary>
    internal class TreeViewDropDown : UserControl
    {
        private readonly TreeView treeView = new TreeView { Dock = DockStyle.Fill };

        public TreeViewDropDown()
        {
            Controls.Add(treeView);
        }
    }
}
