namespace TELBEZO.Forge.FileManager.Forms
{
    using TELBEZO.Forge.Api.DataManagement;
    using TELBEZO.Forge.Client;
    using TELBEZO.Forge.Model.DataManagement;
    using Net = TELBEZO.Forge.AuthenticationManager.Authenticator;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using Newtonsoft.Json;
    using FileInterop = System.IO.File;

    /// <summary>
    /// Form FileSelector
    /// </summary>
    public class frmBIM360FileSelector : Form
    {
        /// <summary>
        /// List with the file types neccesary for filter download files
        /// </summary>
        readonly List<string> filterExtensions;

        /// <summary>
        /// Files selected in the tree view
        /// </summary>
        private List<BIM360FileType> fileData;

        /// <summary>
        /// List<BIM360FileType> object to work with project and model guids
        /// </summary>
        private readonly List<BIM360FileType> dataFileType;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;

        private Button btnOk;
        private Button btnCancel;
        private Button btnSignOut;
        private Label labelACCSignOut;
        private MixedCheckBoxesTreeView tvBIM360Files;

        /// <summary>
        /// Class Item
        /// </summary>
        public class Item
        {
            public string ID;
            public string Type;
            public string Text;
        }

        /// <summary>
        /// Create an instance for FileSelector
        /// </summary>
        public frmBIM360FileSelector()
        {
            this.fileData = new List<BIM360FileType>();
            this.dataFileType = new List<BIM360FileType>();

            this.InitializeComponent();
        }

        /// <summary>
        /// Create an instance for FileSelector
        /// </summary>
        /// <param name="filterExtensions"></param>
        public frmBIM360FileSelector(List<string> filterExtensions = null)
        {
            this.fileData = new List<BIM360FileType>();
            this.dataFileType = new List<BIM360FileType>();

            this.filterExtensions = filterExtensions;

            this.InitializeComponent();
        }


        /// <summary>
        /// Return files data to handle
        /// </summary>
        /// <returns></returns>
        public List<BIM360FileType> GetSelectedFiles()
        {
            // This is empty until OK is pressed or SetSelectedFiles is called.
            return this.fileData;
        }

        /// <summary>
        /// Set the files who has been selected in the tree view
        /// </summary>
        /// <param name="selectedFilesData"></param>
        public void SetSelectedFiles(List<BIM360FileType> selectedFilesData)
        {
            this.fileData = selectedFilesData;
        }


        /// <summary>
        /// Convert an array of Folder to a array of HiddenCheckBoxTreeNode declared to be added in the TreeView
        /// </summary>
        /// <param name="folders"></param>
        /// <returns></returns>
        private async Task<HiddenCheckBoxTreeNode[]> ToNodes(IList<Folder> folders)
        {
            // This has no await, so the returned task is already complete and reading Result does
            // not wait on anything.
            IList<HiddenCheckBoxTreeNode> nodes = new List<HiddenCheckBoxTreeNode>();

            foreach (Folder a in folders)
            {
                var node = new HiddenCheckBoxTreeNode(a.Attributes.Name);
                // Tag holds the API id. The expand handler, GetRootFolder and CreateObjectData all
                // read it back with ToString().
                node.Tag = a.Id;

                node.ImageIndex = 0;

                nodes.Add(node);
            }

            return nodes.ToArray();
        }

        /// <summary>
        /// Convert an array of Hub to a array of HiddenCheckBoxTreeNode declared to be added in the TreeView
        /// </summary>
        /// <param name="hubs"></param>
        /// <returns></returns>
        private async Task<HiddenCheckBoxTreeNode[]> ToNodes(IList<Hub> hubs)
        {
            IList<HiddenCheckBoxTreeNode> nodes = new List<HiddenCheckBoxTreeNode>();

            foreach (Hub h in hubs)
            {
                var node = new HiddenCheckBoxTreeNode(h.Attributes.Name);
                // The hub id is later passed to GetHubProjects, and as the parent id to
                // GetProjectTopFolders.
                node.Tag = h.Id;

                nodes.Add(node);
            }

            return nodes.ToArray();
        }

        /// <summary>
        /// Convert an array of Project to a array of HiddenCheckBoxTreeNode declared to be added in the TreeView
        /// </summary>
        /// <param name="projects"></param>
        /// <returns></returns>
        async private Task<HiddenCheckBoxTreeNode[]> ToNodes(IList<Project> projects)
        {
            IList<HiddenCheckBoxTreeNode> nodes = new List<HiddenCheckBoxTreeNode>();

            foreach (Project p in projects)
            {
                var node = new HiddenCheckBoxTreeNode(p.Attributes.Name);
                // The project id sits on the level-1 node. GetRootFolder and CreateObjectData both
                // read it from there.
                node.Tag = p.Id;

                nodes.Add(node);
            }

            return nodes.ToArray();
        }

        /// <summary>
        /// Convert an array of JsonApiResource to a array of TreeNode declared to be added in the TreeView
        /// </summary>
        /// <param name="result"></param>
        /// <returns></returns>
        async private Task<TreeNode[]> ToNodes(IList<JsonApiResource> result)
        {
            IList<TreeNode> nodes = new List<TreeNode>();

            foreach (var root in result)
            {
                if (root is Folder folder)
                {
                    // Folders get a hidden-checkbox node. Items and versions get a plain TreeNode,
                    // which keeps its checkbox.
                    var node = new HiddenCheckBoxTreeNode(folder.Attributes.Name) { Tag = folder.Id };
                    nodes.Add(node);
                    continue;
                }

                if (root is TELBEZO.Forge.Model.DataManagement.Item item)
                {
                    var node = new TreeNode(item.Attributes.DisplayName) { Tag = item.Id };
                    nodes.Add(node);
                    continue;
                }

                if (root is TELBEZO.Forge.Model.DataManagement.Version version)
                {
                    var fileType = version.Attributes.DisplayName;
                    string modelID, projectID;

                    // The extension data is read as flat text split on commas, not as JSON, once
                    // the object's braces are trimmed. For example, a segment "projectGuid":"p1"
                    // becomes p1 once the key prefix and the quotes are removed.
                    string[] data = version.Attributes.Extension.Data.ToString().Trim('{', '}').Split(',');

                    BIM360FileType bIM360FileType = new BIM360FileType();

                    for (int i = 0; i < data.Length; i++)
                    {
                        if (data[i].Trim().Contains("projectGuid"))
                        {
                            projectID = data[i].Trim().Replace("\"projectGuid\":", "").Replace("\"", "");

                            bIM360FileType.ProjectGuid = projectID;
                        }

                        if (data[i].Trim().Contains("modelGuid"))
                        {
                            modelID = data[i].Trim().Replace("\"modelGuid\":", "").Replace("\"", "");

                            bIM360FileType.ModelGuid = modelID;
                        }
                        data[i] = data[i].Trim();
                    }

                    bIM360FileType.FileName = fileType;

                    // This list only grows, once per version node loaded in any folder, and is
                    // never cleared. The same display name can appear more than once, and
                    // SetProjectAndModelGuids takes the first match.
                    this.dataFileType.Add(bIM360FileType);

                    var node = new TreeNode(version.Attributes.DisplayName) { Tag = version.Id };
                    nodes.Add(node);

                    continue;
                }
            }

            return nodes.ToArray();
        }

        /// <summary>
        /// Event OnLoad
        /// </summary>
        /// <param name="e"></param>
        /// <param name="m"></param>
        private void OnLoad(object e, EventArgs m)
        {
            // Check for a stored token
            if (FileInterop.Exists(Net.FilePath))
            {
                // Without the token file the tree stays empty, because every load and expand
                // checks for the file first.
                Configuration.Default.AccessToken = JsonConvert.DeserializeObject<Net.Token>(FileInterop.ReadAllText(Net.FilePath)).Access;

                HubsApi hubsApi = new HubsApi();

                try
                {
                    var hubs = this.ToNodes(hubsApi.GetHubs(null, null).Data);

                    this.tvBIM360Files.Nodes.AddRange(hubs.Result);

                    // Add a nested node to first node level
                    for (int i = 0; i < tvBIM360Files.Nodes.Count; i++)
                    {
                        // The placeholder child gives each hub an expand glyph. AfterExpand
                        // recognises it by its text and replaces it with real children.
                        tvBIM360Files.Nodes[i].Nodes.Add("Loading...");
                    }

                    tvBIM360Files.Sort();
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Event ucBIM360FilesSelector_AfterSelect
        /// </summary>
        /// <param name="e"></param>
        /// <param name="m"></param>
        private void ucBIM360FilesSelector_AfterSelect(object e, TreeViewEventArgs m)
        {
        }

        /// <summary>
        /// Event ucBIM360FilesSelector_AfterExpand
        /// </summary>
        /// <param name="e"></param>
        /// <param name="m"></param>
        private void ucBIM360FilesSelector_AfterExpand(object e, TreeViewEventArgs m)
        {
            // Get the node
            TreeNode dataNode = m.Node;

            // Add data to a node if its first expanded
            if (FileInterop.Exists(Net.FilePath) && dataNode.Nodes.Count == 0 || (FileInterop.Exists(Net.FilePath) && dataNode.Nodes[0].Text == "Loading..."))
            {
                // The children are cleared before the fetch. If the fetch fails, the node is left
                // with no children, so the Count == 0 test above lets the next expansion retry it.
                // Nodes that already loaded real children are never fetched again.
                dataNode.Nodes.Clear();

                // The token is reread on each expansion. Once Sign Out deletes the file, the
                // existence test above stops any further fetches.
                Configuration.Default.AccessToken = JsonConvert.DeserializeObject<Net.Token>(FileInterop.ReadAllText(Net.FilePath)).Access;

                #region Project level
                // Levels map to the hierarchy: 0 is a hub, 1 is a project, and 2 or more is a
                // folder.
                if (dataNode.Level == 0)
                {
                    // Get the projects
                    ProjectsApi projectsApi = new ProjectsApi();

                    try
                    {
                        var projects = this.ToNodes(projectsApi.GetHubProjects(dataNode.Tag.ToString()).Data);

                        dataNode.Nodes.AddRange(projects.Result);

                        // Add a nested node the first nodes
                        for (int i = 0; i < dataNode.Nodes.Count; i++)
                        {
                            // Projects get the same placeholder so they can be expanded to their
                            // top folders.
                            dataNode.Nodes[i].Nodes.Add("Loading...");
                        }

                        tvBIM360Files.Sort();
                    }
                    catch (Exception)
                    {
                    }
                }
                #endregion

                #region Folder level
                else if (dataNode.Level == 1)
                {
                    // Get the folder top
                    ProjectsApi projectsApi = new ProjectsApi();

                    try
                    {
                        // The parent's Tag is the hub id and this node's Tag is the project id.
                        var folder = this.ToNodes(projectsApi.GetProjectTopFolders(dataNode.Parent.Tag.ToString(), dataNode.Tag.ToString()).Data);

                        dataNode.Nodes.AddRange(folder.Result);

                        // Add a nested node the folders in project
                        for (int i = 0; i < dataNode.Nodes.Count; i++)
                        {
                            // Top folders get the placeholder so the first expansion loads their
                            // contents.
                            dataNode.Nodes[i].Nodes.Add("Loading...");
                        }

                        tvBIM360Files.Sort();
                    }
                    catch (Exception)
                    {
                    }
                }
                #endregion

                #region Content level
                else if (dataNode.Level >= 2)
                {
                    // Get the folders and files from selected node
                    FoldersApi foldersApi = new FoldersApi();

                    // GetRootFolder supplies the project id, and the node's Tag is the folder id.
                    // filterExtensions is null when the form was built with the parameterless
                    // constructor.
                    try
                    {
                        // Get folders and files: the search finds versions at every depth, so only those of this folder's
                        // own items stay here, beside its subfolders; the others come under their subfolders' nodes.
                        var contents = foldersApi.GetFolderContents(this.GetRootFolder(dataNode), dataNode.Tag.ToString());
                        var resultNodes = ((List<JsonApiResource>)foldersApi.SearchFolderContents(this.GetRootFolder(dataNode), dataNode.Tag.ToString(), null, null, this.filterExtensions).Data)
                            .Where(v => contents.OfType<TELBEZO.Forge.Model.DataManagement.Item>().Any(i => i.Id == v.Id.Split('?')[0])).Concat(contents.OfType<Folder>()).ToList();
                        var nodes = this.ToNodes(resultNodes);

                        // Add Node; subfolders get the placeholder so they can be expanded in turn.
                        dataNode.Nodes.AddRange(nodes.Result);
                        nodes.Result.OfType<HiddenCheckBoxTreeNode>().ToList().ForEach(n => n.Nodes.Add("Loading..."));

                        tvBIM360Files.Sort();
                    }
                    catch (Exception)
                    {
                    }
                }
                #endregion
            }
        }

        /// <summary>
        /// Gets the root folder from Project
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        private string GetRootFolder(TreeNode node)
        {
            // This climbs from any folder level up to the project node at level 1. A level-4 node
            // climbs three times. A node at level 0 or 1 returns its own Tag.
            for (int i = node.Level; i >= 2; i--)
            {
                node = node.Parent;
            }

            return node.Tag.ToString();
        }

        /// <summary>
        /// Return the basic data of a node
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        private BIM360FileType CreateObjectData(TreeNode e)
        {
            int nodeLevel = e.Level;
            TreeNode treeNode = e;

            BIM360FileType fileData = new BIM360FileType { };

            string filePath = Markdown.Vault;

            TreeNode tmp = e;

            // The walk starts at the parent. A project node, at level 1, or a hub node, at level
            // 0, therefore never gets a ProjectID.
            while (tmp.Parent != null)
            {
                tmp = tmp.Parent;

                if (tmp.Level == 1)
                {
                    fileData.ProjectID = tmp.Tag.ToString();

                    break;
                }
            }

            // Each pass with i > 0 climbs i parents to reach the ancestor at level nodeLevel - i,
            // so names are appended from the root down. For a file a.rvt at level 3 under H/P/F,
            // FilePath is Vault + H + sep + P + sep + F + sep + a.rvt.
            for (int i = nodeLevel; i >= 0; i--)
            {
                if (i != 0)
                {
                    for (int j = i; j > 0; j--)
                    {
                        e = e.Parent;
                    }

                    filePath = filePath + e.Text.ToString() + Markdown.Separator;

                    // This resets the cursor to the checked node, because the next pass climbs
                    // again from there.
                    e = treeNode;
                }
                else
                {
                    fileData.FileName = e.Text;
                    fileData.ItemID = e.Tag.ToString();

                    // This strips the version query so ItemID names the item, not one version. For
                    // example, "urn:x?version=3" becomes "urn:x".
                    var indexOfToken = fileData.ItemID.IndexOf("?version=");

                    if (indexOfToken >= 0)
                    {
                        fileData.ItemID = fileData.ItemID.Substring(0, indexOfToken);
                    }

                    filePath += e.Text;

                    this.SetProjectAndModelGuids(fileData);
                }
            }

            fileData.FilePath = filePath;

            return fileData;
        }

        /// <summary>
        /// Sets the project and model guids
        /// </summary>
        /// <param name="bim360FileType"></param>
        private void SetProjectAndModelGuids(BIM360FileType bim360FileType)
        {
            if (this.dataFileType != null && this.dataFileType.Count > 0)
            {
                // The match is by display name only. Two files with the same name in different
                // folders get the guids of whichever version was loaded first.
                var fileType = this.dataFileType.Where(x => x.FileName == bim360FileType.FileName).FirstOrDefault();

                if (fileType != null)
                {
                    bim360FileType.ProjectGuid = fileType.ProjectGuid;
                    bim360FileType.ModelGuid = fileType.ModelGuid;
                }
            }
        }

        /// <summary>
        /// When any TreeNode is checked this event will call to mark all nested nodes
        /// </summary>
        /// <param name="node">Node to be evaluated</param>
        /// <param name="NodeIsChecked">Determine if a node is currently checked</param>
        private void CheckNestedNodes(TreeNode node, bool NodeIsChecked)
        {
            // Only children already loaded are touched. Nodes fetched later arrive unchecked.
            foreach (TreeNode treeNode in node.Nodes)
            {
                // Setting Checked in code raises AfterCheck with Action Unknown. The guard in the
                // AfterCheck handler skips those, so the cascade does not re-enter for each node.
                treeNode.Checked = NodeIsChecked;

                if (treeNode.Nodes.Count > 0)
                {
                    CheckNestedNodes(treeNode, NodeIsChecked);
                }
            }
        }

        /// <summary>
        /// Event ucBIM360FilesSelector_AfterCheck
        /// </summary>
        /// <param name="e"></param>
        /// <param name="m"></param>
        private void ucBIM360FilesSelector_AfterCheck(object e, TreeViewEventArgs m)
        {
            // When projects or levels are checked, checks all nested existing nodes
            if (m.Action != TreeViewAction.Unknown && m.Node.Nodes.Count > 0)
            {
                this.CheckNestedNodes(m.Node, m.Node.Checked);
            }
        }

        /// <summary>
        /// Recursive function to find any checked node to get to build BIM360FileType object
        /// </summary>
        /// <param name="e"></param>
        /// <param name="NewFilesData"></param>
        private void FindCheckedNode(TreeNodeCollection e, List<BIM360FileType> NewFilesData)
        {
            // Every checked node at any level is collected, in pre-order. Children are still
            // visited when their parent is unchecked.
            foreach (TreeNode n in e)
            {
                if (n.Checked)
                {
                    NewFilesData.Add(this.CreateObjectData(n));
                }

                this.FindCheckedNode(n.Nodes, NewFilesData);
            }
        }

        /// <summary>
        /// OK Button event
        /// </summary>
        /// <param name="e"></param>
        /// <param name="m"></param>
        private void btnOk_Click(object e, EventArgs m)
        {
            // Set List Files necessary to download
            this.fileData = new List<BIM360FileType>();

            // A fresh list is built on each OK, replacing anything given to SetSelectedFiles.
            this.FindCheckedNode(this.tvBIM360Files.Nodes, this.fileData);

            DialogResult = DialogResult.OK;

            Close();
        }

        /// <summary>
        /// Cancel Button event
        /// </summary>
        /// <param name="e"></param>
        /// <param name="m"></param>
        private void btnCancel_Click(object e, EventArgs m)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Sign out from ACC Event
        /// </summary>
        /// <param name="e"></param>
        /// <param name="m"></param>
        private void btnSignOut_Click(object e, EventArgs m)
        {
            // Remove the stored token
            if (FileInterop.Exists(Net.FilePath))
            {
                FileInterop.Delete(Net.FilePath);
            }

            // No DialogResult is set here. When the form is shown modally, closing it this way
            // reports Cancel.
            this.Close();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmBIM360FileSelector));
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSignOut = new System.Windows.Forms.Button();
            this.labelACCSignOut = new System.Windows.Forms.Label();
            this.tvBIM360Files = new MixedCheckBoxesTreeView();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Location = new System.Drawing.Point(268, 456);
            this.btnOk.Margin = new System.Windows.Forms.Padding(2);
            this.btnOk.Name = "BtnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "Ok";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(188, 456);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(2);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSignOut
            // 
            this.btnSignOut.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSignOut.Location = new System.Drawing.Point(269, 13);
            this.btnSignOut.Name = "BtnLogOut";
            this.btnSignOut.Size = new System.Drawing.Size(75, 23);
            this.btnSignOut.TabIndex = 3;
            this.btnSignOut.Text = "Sign Out";
            this.btnSignOut.UseVisualStyleBackColor = true;
            this.btnSignOut.Click += new System.EventHandler(this.btnSignOut_Click);
            // 
            // labelACCSignOut
            // 
            this.labelACCSignOut.AutoSize = true;
            this.labelACCSignOut.Location = new System.Drawing.Point(13, 18);
            this.labelACCSignOut.Name = "labelACCSignOut";
            this.labelACCSignOut.Size = new System.Drawing.Size(0, 13);
            this.labelACCSignOut.TabIndex = 4;
            // 
            // tvBIM360Files
            // 
            this.tvBIM360Files.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tvBIM360Files.CheckBoxes = true;
            this.tvBIM360Files.Location = new System.Drawing.Point(10, 45);
            this.tvBIM360Files.Name = "TVBIM360Files";
            this.tvBIM360Files.Size = new System.Drawing.Size(334, 398);
            this.tvBIM360Files.TabIndex = 5;
            this.tvBIM360Files.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.ucBIM360FilesSelector_AfterCheck);
            this.tvBIM360Files.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.ucBIM360FilesSelector_AfterExpand);
            this.tvBIM360Files.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.ucBIM360FilesSelector_AfterSelect);
            // 
            // frmBIM360FileSelector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(356, 493);
            this.Controls.Add(this.tvBIM360Files);
            this.Controls.Add(this.labelACCSignOut);
            this.Controls.Add(this.btnSignOut);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(372, 532);
            this.Name = "frmBIM360FileSelector";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "BIM360 check test";
            this.Load += new System.EventHandler(this.OnLoad);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
