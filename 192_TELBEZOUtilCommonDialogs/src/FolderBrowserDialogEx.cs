using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace TELBEZO.Util.CommonDialogs
{
    /// <summary>
    /// Folder picker: a tree of the machine's drives and folders and a path box that can also be
    /// typed in. With <see cref="ShowSavedUNCPaths"/> the network (UNC) folders picked earlier in this
    /// session are listed as extra roots.
    /// </summary>
    public class FolderBrowserDialogEx : Component
    {
        private static readonly List<string> savedUNCPaths = new List<string>();

        public string Description { get; set; } = string.Empty;

        public string SelectedPath { get; set; } = string.Empty;

        public bool ShowSavedUNCPaths { get; set; }

        public DialogResult ShowDialog()
        {
            return ShowDialog(null);
        }

        public DialogResult ShowDialog(IWin32Window owner)
        {
            using (FolderBrowserForm form = new FolderBrowserForm(this))
            {
                DialogResult result = owner == null ? form.ShowDialog() : form.ShowDialog(owner);
                if (result == DialogResult.OK)
                {
                    SelectedPath = form.ChosenPath;
                    if (SelectedPath.StartsWith(@"\\") && !savedUNCPaths.Contains(SelectedPath, StringComparer.OrdinalIgnoreCase))
                    {
                        savedUNCPaths.Add(SelectedPath);
                    }
                }
                return result;
            }
        }

        private class FolderBrowserForm : Form
        {
            private readonly TreeView tree = new TreeView { Name = "tvFolders", Dock = DockStyle.Fill, HideSelection = false };
            private readonly TextBox txtPath = new TextBox { Name = "txtPath", Dock = DockStyle.Top };
            private readonly Button btnOK = new Button { Name = "btnOK", Text = "OK", DialogResult = DialogResult.OK };
            private readonly Button btnCancel = new Button { Name = "btnCancel", Text = "Cancel", DialogResult = DialogResult.Cancel };

            internal string ChosenPath { get { return txtPath.Text.Trim(); } }

            internal FolderBrowserForm(FolderBrowserDialogEx owner)
            {
                Text = "Browse For Folder";
                StartPosition = FormStartPosition.CenterParent;
                Width = 420;
                Height = 480;
                MinimizeBox = false;
                MaximizeBox = false;
                ShowInTaskbar = false;
                Label lblDescription = new Label { Dock = DockStyle.Top, Text = owner.Description, Height = 36 };
                FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
                buttons.Controls.Add(btnCancel);
                buttons.Controls.Add(btnOK);
                Controls.Add(tree);
                Controls.Add(txtPath);
                Controls.Add(lblDescription);
                Controls.Add(buttons);
                AcceptButton = btnOK;
                CancelButton = btnCancel;

                List<string> roots = Directory.GetLogicalDrives().ToList();
                if (owner.ShowSavedUNCPaths)
                {
                    roots.AddRange(savedUNCPaths);
                }
                foreach (string root in roots)
                {
                    tree.Nodes.Add(NewNode(root, root));
                }
                tree.BeforeExpand += (s, e) => LoadChildren(e.Node);
                tree.AfterSelect += (s, e) => txtPath.Text = (string)e.Node.Tag;
                txtPath.TextChanged += (s, e) => btnOK.Enabled = Directory.Exists(ChosenPath);
                txtPath.Text = owner.SelectedPath ?? string.Empty;
                btnOK.Enabled = Directory.Exists(ChosenPath);
                Shown += (s, e) => SelectPath(ChosenPath);
            }

            private static TreeNode NewNode(string text, string path)
            {
                TreeNode node = new TreeNode(text) { Tag = path };
                // A placeholder child gives the node its expand box until the folder is read.
                node.Nodes.Add(new TreeNode());
                return node;
            }

            private static void LoadChildren(TreeNode node)
            {
                if (node.Nodes.Count != 1 || node.Nodes[0].Tag != null)
                {
                    return;
                }
                node.Nodes.Clear();
                try
                {
                    foreach (string folder in Directory.GetDirectories((string)node.Tag).OrderBy(f => f, StringComparer.OrdinalIgnoreCase))
                    {
                        node.Nodes.Add(NewNode(Path.GetFileName(folder), folder));
                    }
                }
                catch (UnauthorizedAccessException)
                {
                }
                catch (IOException)
                {
                }
            }

            /// <summary>Expands the tree down to the path, keeping the path box as it is.</summary>
            private void SelectPath(string path)
            {
                if (!Directory.Exists(path))
                {
                    return;
                }
                string full = Path.GetFullPath(path).TrimEnd(Path.DirectorySeparatorChar);
                TreeNodeCollection nodes = tree.Nodes;
                TreeNode found = null;
                while (true)
                {
                    TreeNode next = nodes.Cast<TreeNode>().Where(n => n.Tag != null)
                        .Where(n => IsSameOrParent(((string)n.Tag).TrimEnd(Path.DirectorySeparatorChar), full))
                        .OrderByDescending(n => ((string)n.Tag).Length).FirstOrDefault();
                    if (next == null)
                    {
                        break;
                    }
                    found = next;
                    if (string.Equals(((string)next.Tag).TrimEnd(Path.DirectorySeparatorChar), full, StringComparison.OrdinalIgnoreCase))
                    {
                        break;
                    }
                    next.Expand();
                    nodes = next.Nodes;
                }
                if (found != null)
                {
                    tree.SelectedNode = found;
                    txtPath.Text = path;
                }
            }

            private static bool IsSameOrParent(string candidate, string path)
            {
                return candidate.Length == 0
                    || string.Equals(candidate, path, StringComparison.OrdinalIgnoreCase)
                    || path.StartsWith(candidate + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase);
            }
        }
    }
}
