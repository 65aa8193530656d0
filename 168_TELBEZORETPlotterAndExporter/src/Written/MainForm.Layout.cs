using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTree;

namespace TELBEZO.RET.PlotterAndExporter
{
    partial class MainForm
    {
        /// <summary>
        /// The plainest layout of the controls the window's pieces use (its designer half is not in the tree): the tool strip
        /// on top; below it the navigation header, the views tree (views, sheets, sheet sets and wildcard searches) on the
        /// left and the export formats tree on the right, the date format, the invalid characters' replacement and the
        /// message line; each tree with its context menus. The handlers the pieces name after a tree and an event are
        /// joined to it (treeViewMyViews.../myViewsControl... to the views tree, exportTree_... to the formats tree), the
        /// tool strip's run and scheduler buttons to the runs and the task list, the wildcard searches' commands to the
        /// views tree's menus, a format's and an entry's commands to the formats tree's menus, the configuration's and the
        /// window's commands to a File menu.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolStrip1 = new ToolStrip();
            this.btnRunNow = new ToolStripButton("Run Now");
            this.btnRunNowSingleDocument = new ToolStripButton("Run Now (This Document)");
            this.btnRunNowAllDocuments = new ToolStripButton("Run Now (Open Documents)");
            this.runNowSeparator = new ToolStripSeparator();
            this.runNowAllDocumentsSeparator = new ToolStripSeparator();
            this.btnScheduler = new ToolStripButton("Scheduler");
            this.schedulerSeparator = new ToolStripSeparator();
            this.supportMenuItem = new ToolStripMenuItem("Support");
            this.toolStrip1.Items.AddRange(new ToolStripItem[] { this.btnRunNow, this.btnRunNowSingleDocument, this.runNowAllDocumentsSeparator, this.btnRunNowAllDocuments, this.runNowSeparator, this.btnScheduler, this.schedulerSeparator, this.supportMenuItem });
            this.btnRunNow.Click += (sender, e) => RunNow();
            this.btnRunNowSingleDocument.Click += (sender, e) => RunNow();
            this.btnRunNowAllDocuments.Click += (sender, e) => RunNowMultipleProjects();
            this.btnScheduler.Click += (sender, e) => ShowScheduledTasks();
            // The configuration's and the window's commands the pieces hold (MainForm.Constructor, .CopyToFormats,
            // .WildcardsAndRun, .FormAndViewsEvents, .PlotterAndExporter).
            ToolStripDropDownButton file = new ToolStripDropDownButton("File");
            file.DropDownItems.Add("New", null, (sender, e) => newConfig(true));
            file.DropDownItems.Add("Open...", null, (sender, e) => { bool loaded; loadConfig(true, string.Empty, false, out loaded); });
            file.DropDownItems.Add("Save", null, (sender, e) => { bool cancelled; SaveExistingData(out cancelled); });
            file.DropDownItems.Add("Save As...", null, (sender, e) => { bool cancelled; SaveConfigurationAs(out cancelled); });
            file.DropDownItems.Add("Validate", null, (sender, e) => ShowValidationEvents(true));
            file.DropDownItems.Add("Event Log...", null, (sender, e) => ShowEventLog());
            file.DropDownItems.Add("Options...", null, (sender, e) => ShowOptions());
            file.DropDownItems.Add("User Guide", null, (sender, e) => ShowUserGuide());
            file.DropDownItems.Add("About", null, (sender, e) => ShowAboutForm());
            this.toolStrip1.Items.Insert(0, file);

            this.navigationHeaderPanel = new Panel { Dock = DockStyle.Top, Height = 40 };
            this.ultraNavigationTabButtons = new UltraTree { Dock = DockStyle.Fill };
            this.supportButton = new Label { Dock = DockStyle.Right, Text = "Support" };
            this.navigationHeaderPanel.Controls.Add(this.ultraNavigationTabButtons);
            this.navigationHeaderPanel.Controls.Add(this.supportButton);

            this.panelContainer = new Panel { Dock = DockStyle.Fill };
            this.myViewsControl = new UltraTree { Dock = DockStyle.Left, Width = 420, AllowDrop = false };
            this.myViewsControl.Override = new Override { NodeStyle = NodeStyle.CheckBox, SelectionType = SelectType.ExtendedAutoDrag };
            this.outputFormatsControl = new UltraTree { Dock = DockStyle.Fill, AllowDrop = true };
            this.outputFormatsControl.Override = new Override { NodeStyle = NodeStyle.CheckBox, SelectionType = SelectType.Extended };
            this.ultraTree1 = new UltraTree { Dock = DockStyle.Bottom, Height = 60 };
            this.ultraTreeImportCategories = new UltraTree { Dock = DockStyle.Bottom, Height = 60 };

            FlowLayoutPanel options = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 60 };
            this.cboDateFormat = new ComboBox { DropDownStyle = ComboBoxStyle.DropDown, Width = 150 };
            this.tbxReplaceInvalidFileCharsWith = new TextBox { Width = 40, Text = "_" };
            this.BGJMMIIGOHJDIMAEMNMEBCKGODJONJKNANEB = new CheckBox { AutoSize = true, Text = "Browser organization" };
            this.labelMainHeaderInfo = new Label { AutoSize = true };
            this.GFGBHKMGLABHNFNAIKMIMGPLPOLAMIOCOEGA = new Label { AutoSize = true };
            this.AANIMJHLJABGEMJAEODLCNOBGBELBDMCPDNO = new Label { AutoSize = true };
            this.CKBLALJBGCJMFAIIEAJMNPPAFOLIGBFKBNML = new Label { AutoSize = true };
            this.DDNHLHLFAAJDLMCNDJLJEEJEAKGENAJDBEOC = new Label { AutoSize = true };
            this.KLKKICHAGAOODOJKKOGJCOHJPPBHFDBKLLDO = new Label { AutoSize = true };
            this.MEDNAHPGHGGCBENDDHBFOFPIBINGMHOKMAMA = new Label { AutoSize = true };
            this.MMKOJBBBIKMIDBMAMDHFPLKKHEMKKGNPDFEP = new Label { AutoSize = true };
            this.OHOAOFAIMDBOBLNFNEAAHOPBIMMPLNKBJOND = new Label { AutoSize = true };
            this.OLCACEEPFBLONEDNIEHACCJHCAPPPJPOHJFD = new Label { AutoSize = true };
            options.Controls.AddRange(new Control[] { this.cboDateFormat, this.tbxReplaceInvalidFileCharsWith, this.BGJMMIIGOHJDIMAEMNMEBCKGODJONJKNANEB, this.labelMainHeaderInfo,
                this.GFGBHKMGLABHNFNAIKMIMGPLPOLAMIOCOEGA, this.AANIMJHLJABGEMJAEODLCNOBGBELBDMCPDNO, this.CKBLALJBGCJMFAIIEAJMNPPAFOLIGBFKBNML, this.DDNHLHLFAAJDLMCNDJLJEEJEAKGENAJDBEOC,
                this.KLKKICHAGAOODOJKKOGJCOHJPPBHFDBKLLDO, this.MEDNAHPGHGGCBENDDHBFOFPIBINGMHOKMAMA, this.MMKOJBBBIKMIDBMAMDHFPLKKHEMKKGNPDFEP, this.OHOAOFAIMDBOBLNFNEAAHOPBIMMPLNKBJOND,
                this.OLCACEEPFBLONEDNIEHACCJHCAPPPJPOHJFD });
            this.panelContainer.Controls.Add(this.outputFormatsControl);
            this.panelContainer.Controls.Add(this.myViewsControl);
            this.panelContainer.Controls.Add(this.ultraTreeImportCategories);
            this.panelContainer.Controls.Add(this.ultraTree1);
            this.panelContainer.Controls.Add(options);

            // The views tree's menus: on its background, on a root or group, on a view, sheet, sheet set or search.
            this.contextMenuMyViews = new ContextMenuStrip(this.components);
            this.checkUncheckAllMenuItem = new ToolStripMenuItem("Check/Uncheck All");
            this.expandCollapseOtherSheetsMenuItem = new ToolStripMenuItem("Expand/Collapse Other Sheets");
            this.expandCollapseLinkedNodesMenuItem = new ToolStripMenuItem("Expand/Collapse Linked Nodes");
            this.expandCollapseAllMenuItem = new ToolStripMenuItem("Expand/Collapse All");
            this.contextMenuMyViews.Items.AddRange(new ToolStripItem[] { this.checkUncheckAllMenuItem, this.expandCollapseOtherSheetsMenuItem, this.expandCollapseLinkedNodesMenuItem, this.expandCollapseAllMenuItem });
            this.contextMenuStrip1 = new ContextMenuStrip(this.components);
            this.checkUncheckAllInNodeMenuItem = new ToolStripMenuItem("Check/Uncheck All In Node");
            this.checkUncheckOtherSheetsMenuItem = new ToolStripMenuItem("Check/Uncheck Other Sheets");
            this.checkUncheckLinkedNodesMenuItem = new ToolStripMenuItem("Check/Uncheck Linked Nodes");
            this.expandCollapseNodeMenuItem = new ToolStripMenuItem("Expand/Collapse Node");
            this.contextMenuStrip1.Items.AddRange(new ToolStripItem[] { this.checkUncheckAllInNodeMenuItem, this.checkUncheckOtherSheetsMenuItem, this.checkUncheckLinkedNodesMenuItem, this.expandCollapseNodeMenuItem });
            this.contextMenuWildcards = new ContextMenuStrip(this.components);
            this.quickAddMenuItem = new ToolStripMenuItem("Quick Add");
            this.contextMenuWildcards.Items.Add(this.quickAddMenuItem);
            this.checkUncheckAllMenuItem.Click += this.checkUncheckAllMenuItem_Click;
            this.quickAddMenuItem.Click += (sender, e) => QuickAddSelectedNode(sender, null);
            // The wildcard searches' own commands (MainForm.WildcardsAndRun, .FormAndViewsEvents): new, edit, copy,
            // remove.
            this.contextMenuMyViews.Items.Add("New Wildcard Search...", null, (sender, e) => NewWildcardClicked(null));
            this.contextMenuWildcards.Items.Add("Edit Wildcard Search...", null, (sender, e) => { if (selectedTreeNode?.Tag is WildcardSearch) EditWildcardSearch(selectedTreeNode); });
            this.contextMenuWildcards.Items.Add("Copy Wildcard Search", null, (sender, e) => { if (selectedTreeNode != null) CopyWildcardSearch(selectedTreeNode); });
            this.contextMenuWildcards.Items.Add("Remove Selected Wildcard Searches", null, (sender, e) => RemoveSelectedWildcardSearches());

            // The formats tree's menus: on its background, on a format, on an entry of a format.
            this.PAFDFOLKMFJOHPGFLDAMMFEBKHGGOMDJFGMH = new ContextMenuStrip(this.components);
            this.PADKOHNPOKKJCGADGDFFLCNPNHOKLGJPIGME = new ToolStripMenuItem();
            this.NIHJLCHPFGDKMMDDCCDOLDEKHDGEAIGGJDII = new ToolStripMenuItem();
            this.FAOABDNNEKADPDADJNMLBAIFANFEFKDHGECM = new ToolStripMenuItem();
            this.OJHBHCECAADAFILBDBOIBIPJFOFHANJMEOEL = new ToolStripMenuItem();
            this.FFMONOFIKMCBBAILGHPKIDPCIGKHPOMPCNEG = new ToolStripMenuItem();
            this.DMDLDOGOAELGCKCPIGFPDKIMEIBEAEEIPCAI = new ToolStripMenuItem();
            this.MAKFFENIKONGELAHCMBKMLCIHIDJDMPDLMEC = new ToolStripMenuItem();
            this.DFLNEEGGJKJMAHHDNHOBCEKJGIBHCEHIBOME = new ToolStripMenuItem();
            this.MNAABJALPACBMAEDBGPEMLCJGLGKGHJEGBLC = new ToolStripMenuItem();
            this.PAFDFOLKMFJOHPGFLDAMMFEBKHGGOMDJFGMH.Items.AddRange(new ToolStripItem[] { this.PADKOHNPOKKJCGADGDFFLCNPNHOKLGJPIGME, this.NIHJLCHPFGDKMMDDCCDOLDEKHDGEAIGGJDII, this.FAOABDNNEKADPDADJNMLBAIFANFEFKDHGECM,
                this.OJHBHCECAADAFILBDBOIBIPJFOFHANJMEOEL, this.FFMONOFIKMCBBAILGHPKIDPCIGKHPOMPCNEG, this.DMDLDOGOAELGCKCPIGFPDKIMEIBEAEEIPCAI, this.MAKFFENIKONGELAHCMBKMLCIHIDJDMPDLMEC,
                this.DFLNEEGGJKJMAHHDNHOBCEKJGIBHCEHIBOME, this.MNAABJALPACBMAEDBGPEMLCJGLGKGHJEGBLC });
            this.JHFLIHHHGJJBICEJPPCGFJDOAHMEGFAAMNNL = new ContextMenuStrip(this.components);
            this.BLBGFMOPAGJAMABPKHCGOKCKFDFNNKPIAPEF = new ToolStripMenuItem();
            this.IOBBPJJOLPAIOEFDICCHMGNBCKLBCBIKEMGN = new ToolStripMenuItem();
            this.IMFMHNOAPJLCDCIBAMIHODBCBCGONJMKLFKP = new ToolStripMenuItem();
            this.PPHKEFLMENNIBJJCPLLPCEHBDNJIMCHDGKFN = new ToolStripMenuItem();
            this.AIPGBJNEILGAEIOBIOJKBHLEDCAEMMNMJJND = new ToolStripMenuItem();
            this.OKEHELBAEFGECDAOPEDBFIDDKPPNKLEPDHJA = new ToolStripMenuItem();
            this.NICLGIGHJKAMEACANBOLHNGPHGGNLLEGGHGC = new ToolStripMenuItem();
            this.GJCKDLGAHANFPLOIEKIPANFPLHKCNEOMJFJO = new ToolStripMenuItem();
            this.JOCHNGJHOKPHLDMBKHAKBJLGIJICJJHALAOM = new ToolStripMenuItem();
            this.DPMALMCIPPJPLNNJIBNJIMHBJCNMBBDJPHPB = new ToolStripMenuItem();
            this.MPCCNPGPAHDMGDGPJBNBCNFNDBODBMCBAGCE = new ToolStripMenuItem();
            this.JHFLIHHHGJJBICEJPPCGFJDOAHMEGFAAMNNL.Items.AddRange(new ToolStripItem[] { this.BLBGFMOPAGJAMABPKHCGOKCKFDFNNKPIAPEF, this.IOBBPJJOLPAIOEFDICCHMGNBCKLBCBIKEMGN, this.IMFMHNOAPJLCDCIBAMIHODBCBCGONJMKLFKP,
                this.PPHKEFLMENNIBJJCPLLPCEHBDNJIMCHDGKFN, this.AIPGBJNEILGAEIOBIOJKBHLEDCAEMMNMJJND, this.OKEHELBAEFGECDAOPEDBFIDDKPPNKLEPDHJA, this.NICLGIGHJKAMEACANBOLHNGPHGGNLLEGGHGC,
                this.GJCKDLGAHANFPLOIEKIPANFPLHKCNEOMJFJO, this.JOCHNGJHOKPHLDMBKHAKBJLGIJICJJHALAOM, this.DPMALMCIPPJPLNNJIBNJIMHBJCNMBBDJPHPB, this.MPCCNPGPAHDMGDGPJBNBCNFNDBODBMCBAGCE });
            this.CNNIOPMPDGPKOPJKBMEGAAGJIKAJADJPIDEE = new ContextMenuStrip(this.components);
            this.CKLALDMJOFGILKJEACBDDAPLKLCPAMEEPNBL = new ToolStripMenuItem();
            this.EHMDKMCODJHCNGDKEILLJKLDBBBGBAIHHPKL = new ToolStripMenuItem();
            this.FDMNDIKDLMELBCOIBMEEDCGIHBCFJAAEMDMC = new ToolStripMenuItem();
            this.CNNIOPMPDGPKOPJKBMEGAAGJIKAJADJPIDEE.Items.AddRange(new ToolStripItem[] { this.CKLALDMJOFGILKJEACBDDAPLKLCPAMEEPNBL, this.EHMDKMCODJHCNGDKEILLJKLDBBBGBAIHHPKL, this.FDMNDIKDLMELBCOIBMEEDCGIHBCFJAAEMDMC });
            this.EHMDKMCODJHCNGDKEILLJKLDBBBGBAIHHPKL.Click += this.editSelectionDocumentToolstripMenuItem_Click;
            this.FDMNDIKDLMELBCOIBMEEDCGIHBCFJAAEMDMC.Click += this.editSelectionToolstripMenuItem_Click;
            // A format's own commands (MainForm.CopyToFormats, .WildcardsAndRun): its export settings, a wildcard search
            // added to it, under the format menu's item that stays shown (exportTree_MouseDown hides the others while the
            // format has no entries); an entry's removal.
            this.IOBBPJJOLPAIOEFDICCHMGNBCKLBCBIKEMGN.DropDownItems.Add("Export Settings...", null, (sender, e) => ShowExportFormatSettings(clickedExportNode));
            this.IOBBPJJOLPAIOEFDICCHMGNBCKLBCBIKEMGN.DropDownItems.Add("Add Wildcard Search...", null, (sender, e) => AddWildcardViewSearch(clickedExportNode, null));
            this.CNNIOPMPDGPKOPJKBMEGAAGJIKAJADJPIDEE.Items.Add("Remove", null, (sender, e) => RemoveNodes(clickedExportNode.Selected ? outputFormatsControl.SelectedNodes.ToList() : new System.Collections.Generic.List<UltraTreeNode> { clickedExportNode }));

            this.myViewsControl.MouseDown += this.treeViewMouseDown_1;
            this.myViewsControl.MouseDown += this.treeViewMouseDown_2;
            this.myViewsControl.AfterSelect += this.myViewsControlAfterSelected;
            this.myViewsControl.KeyUp += this.treeViewMyViewsKeyUp;
            this.myViewsControl.MouseDoubleClick += this.treeViewMyViews_MouseDoubleClick;
            this.outputFormatsControl.MouseDown += this.exportTree_MouseDown;
            this.outputFormatsControl.DragOver += this.exportTree_DragOver;
            this.outputFormatsControl.DragDrop += this.exportTree_DragDrop;
            this.outputFormatsControl.MouseDoubleClick += this.exportTree_MouseDoubleClick;
            this.outputFormatsControl.AfterCheck += this.exportTree_AfterCheck;

            this.openConfigDialog = new OpenFileDialog();
            this.saveConfigDialog = new SaveFileDialog();
            this.openFileDialog1 = new OpenFileDialog();

            this.Controls.Add(this.panelContainer);
            this.Controls.Add(this.navigationHeaderPanel);
            this.Controls.Add(this.toolStrip1);
            this.ClientSize = new System.Drawing.Size(1000, 700);
            this.Name = "MainForm";
            this.Load += this.PlotAndExportControlPanel_Load;
            this.FormClosing += this.PlotAndExportControlPanel_Closing;
            this.FormClosed += this.PlotAndExportControlPanel_Closed;
        }
    }
}
