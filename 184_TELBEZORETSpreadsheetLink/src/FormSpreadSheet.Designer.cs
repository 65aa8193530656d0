using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;


namespace TELBEZO.RET.SpreadsheetLink
{
    partial class FormSpreadSheet
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSpreadSheet));
            this.workbookView = new SpreadsheetGear.Windows.Forms.WorkbookView();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.UpdateAllMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.CutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ACMenu_Sep_1 = new System.Windows.Forms.ToolStripSeparator();
            this.UpdateMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.dashboardSyncMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dashboardUndoMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.CopyDown = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem10 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem12 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.removeAllDataCopyFormatsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.formulaBar = new SpreadsheetGear.Windows.Forms.FormulaBar();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.DataMenu = new System.Windows.Forms.ToolStripDropDownButton();
            this.launchDataDashboardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showDataDashboardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.intervalSelectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.IL5TMRSecMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.I30TMRSecMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.DataSep_1 = new System.Windows.Forms.ToolStripSeparator();
            this.FurtherActionsMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.PickAllMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.ClearAllMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.ClearSelectedMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.ClearAutoSep_1 = new System.Windows.Forms.ToolStripSeparator();
            this.FurtherActionsMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.ClearRow1_Menu = new System.Windows.Forms.ToolStripMenuItem();
            this.ClearRow2_Menu = new System.Windows.Forms.ToolStripMenuItem();
            this.ClearClob_Menu = new System.Windows.Forms.ToolStripMenuItem();
            this.DataListClearAutoSep = new System.Windows.Forms.ToolStripSeparator();
            this.ClearAllOfType2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.TSB_Settings = new System.Windows.Forms.ToolStripButton();
            this.IPAMTSBButton = new System.Windows.Forms.ToolStripButton();
            this.AutoRefresh = new System.Windows.Forms.ToolStripDropDownButton();
            this.ClearOnTraverseMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.AutoSelectMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.ACMenu_Sep_2 = new System.Windows.Forms.ToolStripSeparator();
            this.FurtherActionsMenuItem = new System.Windows.Forms.ToolStripDropDownButton();
            this.PickAllItemsMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.ClearAllItemsMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.ExitSelectionMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.localCopyMenuButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.CopyMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.PasteMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.PasteSl2Sl1PropertyTypeMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.ClearDisDetMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.ClearDisDetFOrmat = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemSep_1 = new System.Windows.Forms.ToolStripSeparator();
            this.ClearDetMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.ClearDetSyncMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.ClearDetUndoMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.ClearDetFormat = new System.Windows.Forms.ToolStripMenuItem();
            this.ClearDetFormatSyncMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.ClearDetFormatUndoMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripSep_4 = new System.Windows.Forms.ToolStripSeparator();
            this.ClearDistMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.ClearDisFormatMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.ClearLeafRowMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.ClearFormatLeafRowMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.dataCopyRemoveAllMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator17 = new System.Windows.Forms.ToolStripSeparator();
            this.dataCopyFormatRemoveAllMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.HelpMenu = new System.Windows.Forms.ToolStripDropDownButton();
            this.HelpOnThisTopicToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutRevitSpreadsheetLinkToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.progressBar = new Infragistics.Win.UltraWinProgressBar.UltraProgressBar();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.resizeTimer = new System.Windows.Forms.Timer(this.components);
            this.contextMenuStrip.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // workbookView
            // 
            this.workbookView.AllowChartExplorer = false;
            this.workbookView.AllowRangeExplorer = false;
            this.workbookView.AllowShapeExplorer = false;
            this.workbookView.AllowWorkbookDesigner = false;
            this.workbookView.AllowWorkbookExplorer = false;
            this.workbookView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                        | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.workbookView.ContextMenuStrip = this.contextMenuStrip;
            this.workbookView.FormulaBar = this.formulaBar;
            this.workbookView.Location = new System.Drawing.Point(0, 71);
            this.workbookView.Name = "workbookView";
            this.workbookView.Size = new System.Drawing.Size(629, 389);
            this.workbookView.TabIndex = 3;
            this.workbookView.WorkbookSetState = resources.GetString("workbookView.WorkbookSetState");
            this.workbookView.ActiveTabChanged += new SpreadsheetGear.Windows.Forms.ActiveTabChangedEventHandler(this.workbookView_ActiveTabChanged);
            this.workbookView.CellEndEdit += new SpreadsheetGear.Windows.Forms.CellEndEditEventHandler(this.workbookView_CellEndEdit);
            this.workbookView.MouseEnter += new System.EventHandler(this.workbookView_MouseEnter);
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.UpdateAllMenuItem,
            this.toolStripMenuItem2,
            this.CutMenuItem,
            this.ACMenu_Sep_1,
            this.UpdateMenu,
            this.toolStripMenuItem1,
            this.toolStripSeparator1,
            this.CopyDown,
            this.toolStripMenuItem6,
            this.toolStripMenuItem8,
            this.toolStripMenuItem10,
            this.toolStripMenuItem12,
            this.toolStripSeparator2,
            this.removeAllDataCopyFormatsMenuItem});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new System.Drawing.Size(153, 264);
            this.contextMenuStrip.Text = "Sync All Data";
            // 
            // UpdateAllMenuItem
            // 
            this.UpdateAllMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("refreshAllDataToolStripMenuItem.Image")));
            this.UpdateAllMenuItem.Name = "refreshAllDataToolStripMenuItem";
            this.UpdateAllMenuItem.Size = new System.Drawing.Size(152, 22);
            this.UpdateAllMenuItem.Text = "Sync All Data";
            this.UpdateAllMenuItem.Click += new System.EventHandler(this.refreshAllDataToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Image = ((System.Drawing.Image)(resources.GetObject("reconcileCurrentCellToolStripMenuItem.Image")));
            this.toolStripMenuItem2.Name = "reconcileCurrentCellToolStripMenuItem";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(152, 22);
            this.toolStripMenuItem2.Text = "Sync Current Cell";
            this.toolStripMenuItem2.Click += new System.EventHandler(this.reconcileCurrentCellToolStripMenuItem_Click);
            // 
            // CutMenuItem
            // 
            this.CutMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("furtherActionsToolStripMenuItem.Image")));
            this.CutMenuItem.Name = "furtherActionsToolStripMenuItem";
            this.CutMenuItem.Size = new System.Drawing.Size(152, 22);
            this.CutMenuItem.Text = "Clear All Data";
            this.CutMenuItem.Click += new System.EventHandler(this.clearAllDataToolStripMenuItem_Click);
            // 
            // ACMenu_Sep_1
            // 
            this.ACMenu_Sep_1.Name = "toolStripSeparator5";
            this.ACMenu_Sep_1.Size = new System.Drawing.Size(149, 6);
            // 
            // UpdateMenu
            // 
            this.UpdateMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem4,
            this.toolStripMenuItem5});
            this.UpdateMenu.Image = ((System.Drawing.Image)(resources.GetObject("EditMenuItem.Image")));
            this.UpdateMenu.Name = "EditMenuItem";
            this.UpdateMenu.Size = new System.Drawing.Size(152, 22);
            this.UpdateMenu.Text = "Edit";
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItem4.Image")));
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(107, 22);
            this.toolStripMenuItem4.Text = "Sync";
            this.toolStripMenuItem4.Click += new System.EventHandler(this.notifyOfChangeToolStripMenuItem_Click);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItem5.Image")));
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(107, 22);
            this.toolStripMenuItem5.Text = "Undo";
            this.toolStripMenuItem5.Click += new System.EventHandler(this.undoToolStripMenuItem1_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dashboardSyncMenuItem,
            this.dashboardUndoMenuItem});
            this.toolStripMenuItem1.Image = ((System.Drawing.Image)(resources.GetObject("DataMenuItem.Image")));
            this.toolStripMenuItem1.Name = "DataMenuItem";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(152, 22);
            this.toolStripMenuItem1.Text = "Dashboard";
            // 
            // dashboardSyncMenuItem
            // 
            this.dashboardSyncMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("dashboardSyncMenuItem.Image")));
            this.dashboardSyncMenuItem.Name = "dashboardSyncMenuItem";
            this.dashboardSyncMenuItem.Size = new System.Drawing.Size(107, 22);
            this.dashboardSyncMenuItem.Text = "Sync";
            this.dashboardSyncMenuItem.Click += new System.EventHandler(this.dashboardSyncMenuItem_Click);
            // 
            // dashboardUndoMenuItem
            // 
            this.dashboardUndoMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("dashboardUndoMenuItem.Image")));
            this.dashboardUndoMenuItem.Name = "dashboardUndoMenuItem";
            this.dashboardUndoMenuItem.Size = new System.Drawing.Size(107, 22);
            this.dashboardUndoMenuItem.Text = "Undo";
            this.dashboardUndoMenuItem.Click += new System.EventHandler(this.dashboardUndoMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(149, 6);
            // 
            // CopyDown
            // 
            this.CopyDown.Image = ((System.Drawing.Image)(resources.GetObject("CopyDown.Image")));
            this.CopyDown.Name = "CopyDown";
            this.CopyDown.Size = new System.Drawing.Size(152, 22);
            this.CopyDown.Text = "Copy Down";
            this.CopyDown.Click += new System.EventHandler(this.CopyDown_Click);
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Image = ((System.Drawing.Image)(resources.GetObject("modelSelectionToolStripMenuItem.Image")));
            this.toolStripMenuItem6.Name = "modelSelectionToolStripMenuItem";
            this.toolStripMenuItem6.Size = new System.Drawing.Size(152, 22);
            this.toolStripMenuItem6.Text = "Filters...";
            this.toolStripMenuItem6.Click += new System.EventHandler(this.modelSelector_ToolStripItem_Click);
            // 
            // toolStripMenuItem8
            // 
            this.toolStripMenuItem8.Image = ((System.Drawing.Image)(resources.GetObject("settingsToolStripMenuItem.Image")));
            this.toolStripMenuItem8.Name = "settingsToolStripMenuItem";
            this.toolStripMenuItem8.Size = new System.Drawing.Size(152, 22);
            this.toolStripMenuItem8.Text = "Settings...";
            this.toolStripMenuItem8.Click += new System.EventHandler(this.settingsToolStripMenuItem_Click);
            // 
            // toolStripMenuItem10
            // 
            this.toolStripMenuItem10.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItem10.Image")));
            this.toolStripMenuItem10.Name = "toolStripMenuItem10";
            this.toolStripMenuItem10.Size = new System.Drawing.Size(152, 22);
            this.toolStripMenuItem10.Text = "Organize...";
            this.toolStripMenuItem10.Click += new System.EventHandler(this.manageFavoritesToolStripMenuItem_Click);
            // 
            // toolStripMenuItem12
            // 
            this.toolStripMenuItem12.Image = ((System.Drawing.Image)(resources.GetObject("FavoritesDropDownMenuItem.Image")));
            this.toolStripMenuItem12.Name = "FavoritesDropDownMenuItem";
            this.toolStripMenuItem12.Size = new System.Drawing.Size(152, 22);
            this.toolStripMenuItem12.Text = "Favorites";
            this.toolStripMenuItem12.Click += new System.EventHandler(this.favoritesToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(149, 6);
            // 
            // removeAllDataCopyFormatsMenuItem
            // 
            this.removeAllDataCopyFormatsMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("removeAllDataCopyFormatsMenuItem.Image")));
            this.removeAllDataCopyFormatsMenuItem.Name = "removeAllDataCopyFormatsMenuItem";
            this.removeAllDataCopyFormatsMenuItem.Size = new System.Drawing.Size(152, 22);
            this.removeAllDataCopyFormatsMenuItem.Text = "Remove All Datacopie Formats";
            this.removeAllDataCopyFormatsMenuItem.Click += new System.EventHandler(this.removeAllDataCopyFormatsMenuItem_Click);
            // 
            // formulaBar
            // 
            this.formulaBar.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                        | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.formulaBar.Location = new System.Drawing.Point(0, 46);
            this.formulaBar.Name = "formulaBar";
            this.formulaBar.Size = new System.Drawing.Size(629, 27);
            this.formulaBar.TabIndex = 4;
            this.formulaBar.TabStop = false;
            // 
            // toolStrip
            // 
            this.toolStrip.BackColor = System.Drawing.Color.White;
            this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.DataMenu,
            this.TSB_Settings,
            this.IPAMTSBButton,
            this.AutoRefresh,
            this.ACMenu_Sep_2,
            this.FurtherActionsMenuItem,
            this.localCopyMenuButton,
            this.HelpMenu});
            this.toolStrip.Location = new System.Drawing.Point(0, 0);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Padding = new System.Windows.Forms.Padding(0);
            this.toolStrip.Size = new System.Drawing.Size(629, 43);
            this.toolStrip.TabIndex = 13;
            this.toolStrip.Text = "toolStrip1";
            this.toolStrip.MouseEnter += new System.EventHandler(this.toolStrip_MouseEnter);
            // 
            // DataMenu
            // 
            this.DataMenu.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.DataMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.launchDataDashboardToolStripMenuItem,
            this.showDataDashboardToolStripMenuItem,
            this.intervalSelectToolStripMenuItem,
            this.DataSep_1,
            this.FurtherActionsMenuItem2,
            this.ClearAutoSep_1,
            this.FurtherActionsMenuItem3,
            this.DataListClearAutoSep,
            this.ClearAllOfType2ToolStripMenuItem});
            this.DataMenu.Image = ((System.Drawing.Image)(resources.GetObject("RefPgDropDownButton.Image")));
            this.DataMenu.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.DataMenu.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.DataMenu.Name = "DataMenu";
            this.DataMenu.Padding = new System.Windows.Forms.Padding(2);
            this.DataMenu.Size = new System.Drawing.Size(49, 40);
            // 
            // launchDataDashboardToolStripMenuItem
            // 
            this.launchDataDashboardToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("launchDataDashboardToolStripMenuItem.Image")));
            this.launchDataDashboardToolStripMenuItem.Name = "launchDataDashboardToolStripMenuItem";
            this.launchDataDashboardToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.launchDataDashboardToolStripMenuItem.Text = "Open Dashboard";
            this.launchDataDashboardToolStripMenuItem.ToolTipText = "Launch Dashboard";
            this.launchDataDashboardToolStripMenuItem.Click += new System.EventHandler(this.launchDataDashboardToolStripMenuItem_Click);
            // 
            // showDataDashboardToolStripMenuItem
            // 
            this.showDataDashboardToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("showDataDashboardToolStripMenuItem.Image")));
            this.showDataDashboardToolStripMenuItem.Name = "showDataDashboardToolStripMenuItem";
            this.showDataDashboardToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.showDataDashboardToolStripMenuItem.Text = "Show/Hide";
            this.showDataDashboardToolStripMenuItem.ToolTipText = "Show/Hide Dashboard";
            this.showDataDashboardToolStripMenuItem.Click += new System.EventHandler(this.showDataDashboardToolStripMenuItem_Click);
            // 
            // intervalSelectToolStripMenuItem
            // 
            this.intervalSelectToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.IL5TMRSecMenu,
            this.I30TMRSecMenu});
            this.intervalSelectToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("intervalSelectToolStripMenuItem.Image")));
            this.intervalSelectToolStripMenuItem.Name = "intervalSelectToolStripMenuItem";
            this.intervalSelectToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.intervalSelectToolStripMenuItem.Text = "Timer";
            this.intervalSelectToolStripMenuItem.ToolTipText = "Timer";
            // 
            // IL5TMRSecMenu
            // 
            this.IL5TMRSecMenu.Image = ((System.Drawing.Image)(resources.GetObject("IL5TMRSecMenu.Image")));
            this.IL5TMRSecMenu.Name = "toolStripMenuItem5TMR";
            this.IL5TMRSecMenu.Size = new System.Drawing.Size(166, 22);
            this.IL5TMRSecMenu.Text = "Interval 5 Second";
            this.IL5TMRSecMenu.ToolTipText = "15 Second Interval Timer";
            this.IL5TMRSecMenu.Click += new System.EventHandler(this.IL5TMRSecMenu_Click);
            // 
            // I30TMRSecMenu
            // 
            this.I30TMRSecMenu.Image = ((System.Drawing.Image)(resources.GetObject("I30TMRSecMenu.Image")));
            this.I30TMRSecMenu.Name = "toolStripMenuItem15TMR";
            this.I30TMRSecMenu.Size = new System.Drawing.Size(166, 22);
            this.I30TMRSecMenu.Text = "Inteval 30 Second";
            this.I30TMRSecMenu.ToolTipText = "30 Second Timer";
            this.I30TMRSecMenu.Click += new System.EventHandler(this.I30TMRSecMenu_Click);
            // 
            // DataSep_1
            // 
            this.DataSep_1.Name = "toolStripSeparator18";
            this.DataSep_1.Size = new System.Drawing.Size(149, 6);
            // 
            // FurtherActionsMenuItem2
            // 
            this.FurtherActionsMenuItem2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.PickAllMenu,
            this.ClearAllMenu,
            this.ClearSelectedMenu});
            this.FurtherActionsMenuItem2.Image = ((System.Drawing.Image)(resources.GetObject("FurtherActionsMenuItem2.Image")));
            this.FurtherActionsMenuItem2.Name = "FurtherActionsMenuItem2";
            this.FurtherActionsMenuItem2.Size = new System.Drawing.Size(152, 22);
            this.FurtherActionsMenuItem2.Text = "Data";
            this.FurtherActionsMenuItem2.ToolTipText = "Data";
            // 
            // PickAllMenu
            // 
            this.PickAllMenu.Image = ((System.Drawing.Image)(resources.GetObject("PickAllMenu.Image")));
            this.PickAllMenu.Name = "PickAllMenu";
            this.PickAllMenu.Size = new System.Drawing.Size(234, 22);
            this.PickAllMenu.Text = "Pick All Items [cascade under selected]";
            this.PickAllMenu.ToolTipText = "Chooses all items under the selected item";
            this.PickAllMenu.Click += new System.EventHandler(this.pickAllItemsMenu2ToolStripMenuItem_Click);
            // 
            // ClearAllMenu
            // 
            this.ClearAllMenu.Image = ((System.Drawing.Image)(resources.GetObject("ClearAllMenu.Image")));
            this.ClearAllMenu.Name = "ClearAllMenu";
            this.ClearAllMenu.Size = new System.Drawing.Size(234, 22);
            this.ClearAllMenu.Text = "Clear All Cascade [from selectected]";
            this.ClearAllMenu.ToolTipText = "Clears all items currently selected";
            this.ClearAllMenu.Click += new System.EventHandler(this.clearParametersInCurrentRowMenu2ToolStripMenuItem_Click);
            // 
            // ClearSelectedMenu
            // 
            this.ClearSelectedMenu.Image = ((System.Drawing.Image)(resources.GetObject("ClearSelectedMenu.Image")));
            this.ClearSelectedMenu.Name = "ClearSelectedMenu";
            this.ClearSelectedMenu.Size = new System.Drawing.Size(234, 22);
            this.ClearSelectedMenu.Text = "Clear Selected Only";
            this.ClearSelectedMenu.ToolTipText = "Clears the selected item";
            this.ClearSelectedMenu.Click += new System.EventHandler(this.clearMenu2ToolStripMenuItem_Click);
            // 
            // ClearAutoSep_1
            // 
            this.ClearAutoSep_1.Name = "toolStripSeparator19";
            this.ClearAutoSep_1.Size = new System.Drawing.Size(149, 6);
            // 
            // FurtherActionsMenuItem3
            // 
            this.FurtherActionsMenuItem3.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ClearRow1_Menu,
            this.ClearRow2_Menu,
            this.ClearClob_Menu});
            this.FurtherActionsMenuItem3.Image = ((System.Drawing.Image)(resources.GetObject("FurtherActionsMenuItem3.Image")));
            this.FurtherActionsMenuItem3.Name = "FurtherActionsMenuItem3";
            this.FurtherActionsMenuItem3.Size = new System.Drawing.Size(152, 22);
            this.FurtherActionsMenuItem3.Text = "Filter By Category";
            this.FurtherActionsMenuItem3.ToolTipText = "Filter By Category";
            // 
            // ClearRow1_Menu
            // 
            this.ClearRow1_Menu.Image = ((System.Drawing.Image)(resources.GetObject("ClearRow1_Menu.Image")));
            this.ClearRow1_Menu.Name = "ClearRow1_Menu";
            this.ClearRow1_Menu.Size = new System.Drawing.Size(177, 22);
            this.ClearRow1_Menu.Text = "Filter By Level";
            this.ClearRow1_Menu.ToolTipText = "Clears all item in the Level cells.";
            this.ClearRow1_Menu.Click += new System.EventHandler(this.filterByLevelMenu_CategoryName_ToolStripMenuItemClick);
            // 
            // ClearRow2_Menu
            // 
            this.ClearRow2_Menu.Image = ((System.Drawing.Image)(resources.GetObject("ClearRow2_Menu.Image")));
            this.ClearRow2_Menu.Name = "ClearRow2_Menu";
            this.ClearRow2_Menu.Size = new System.Drawing.Size(177, 22);
            this.ClearRow2_Menu.Text = "Filter By Rule Name";
            this.ClearRow2_Menu.ToolTipText = "Clears all items in the Rule cells.";
            this.ClearRow2_Menu.Click += new System.EventHandler(this.filterByRule_InstanceName_ToolStripMenuItemClick);
            // 
            // ClearClob_Menu
            // 
            this.ClearClob_Menu.Image = ((System.Drawing.Image)(resources.GetObject("ClearClob_Menu.Image")));
            this.ClearClob_Menu.Name = "ClearClob_Menu";
            this.ClearClob_Menu.Size = new System.Drawing.Size(177, 22);
            this.ClearClob_Menu.Text = "Filter By Location";
            this.ClearClob_Menu.ToolTipText = "Clears all items in the Location cells.";
            this.ClearClob_Menu.Click += new System.EventHandler(this.filterByLocationMenu_CLOB_ToolStripMenuItemClick);
            // 
            // DataListClearAutoSep
            // 
            this.DataListClearAutoSep.Name = "visualizationMenuSeparator";
            this.DataListClearAutoSep.Size = new System.Drawing.Size(149, 6);
            // 
            // ClearAllOfType2ToolStripMenuItem
            // 
            this.ClearAllOfType2ToolStripMenuItem.Name = "ClearAllOfType2ToolStripMenuItem";
            this.ClearAllOfType2ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.ClearAllOfType2ToolStripMenuItem.Text = "Clear All Filters in Selected";
            this.ClearAllOfType2ToolStripMenuItem.ToolTipText = "Clears  the current cell\'s filter";
            this.ClearAllOfType2ToolStripMenuItem.Click += new System.EventHandler(this.clearAllTraversalParametersCurrentRowToolStripMenuItem_Click);
            // 
            // TSB_Settings
            // 
            this.TSB_Settings.Image = ((System.Drawing.Image)(resources.GetObject("settingsToolStripButton.Image")));
            this.TSB_Settings.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.TSB_Settings.Name = "settingsToolStripButton";
            this.TSB_Settings.Size = new System.Drawing.Size(56, 40);
            this.TSB_Settings.Text = "Settings";
            this.TSB_Settings.ToolTipText = "Launch Dashboard";
            this.TSB_Settings.Click += new System.EventHandler(this.settingsToolStripButton_Click);
            // 
            // IPAMTSBButton
            // 
            this.IPAMTSBButton.Image = ((System.Drawing.Image)(resources.GetObject("autoRefreshEnableToolStripMenuItem.Image")));
            this.IPAMTSBButton.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.IPAMTSBButton.Name = "autoRefreshEnableToolStripMenuItem";
            this.IPAMTSBButton.Size = new System.Drawing.Size(51, 40);
            this.IPAMTSBButton.Text = "Automate";
            this.IPAMTSBButton.ToolTipText = "Show/Hide Dashboard";
            this.IPAMTSBButton.Click += new System.EventHandler(this.autoRefreshEnableToolStripMenuItem_Click);
            // 
            // AutoRefresh
            // 
            this.AutoRefresh.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ClearOnTraverseMenu,
            this.AutoSelectMenu});
            this.AutoRefresh.Image = ((System.Drawing.Image)(resources.GetObject("AutoRefreshDropDownMenu.Image")));
            this.AutoRefresh.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.AutoRefresh.Name = "AutoRefreshDropDownMenu";
            this.AutoRefresh.Size = new System.Drawing.Size(67, 40);
            this.AutoRefresh.Text = "Timer";
            // 
            // ClearOnTraverseMenu
            // 
            this.ClearOnTraverseMenu.Image = ((System.Drawing.Image)(resources.GetObject("ClearOnTraverseMenu.Image")));
            this.ClearOnTraverseMenu.Name = "ClearOnTraverseMenu";
            this.ClearOnTraverseMenu.Size = new System.Drawing.Size(166, 22);
            this.ClearOnTraverseMenu.Text = "Interval 5 Second";
            this.ClearOnTraverseMenu.ToolTipText = "Clear the parameter cell when a item is Moved Away from";
            this.ClearOnTraverseMenu.Click += new System.EventHandler(this.dataparameterInput_AutoClear_ToolStripMenuItem_Click);
            // 
            // AutoSelectMenu
            // 
            this.AutoSelectMenu.Image = ((System.Drawing.Image)(resources.GetObject("AutoSelectMenu.Image")));
            this.AutoSelectMenu.Name = "AutoSelectMenu";
            this.AutoSelectMenu.Size = new System.Drawing.Size(166, 22);
            this.AutoSelectMenu.Text = "Inteval 30 Second";
            this.AutoSelectMenu.ToolTipText = "Automatically Presents the pick list for the current cell";
            this.AutoSelectMenu.Click += new System.EventHandler(this.autoSelectWithMouseMenuItem_Click);
            // 
            // ACMenu_Sep_2
            // 
            this.ACMenu_Sep_2.Name = "toolStripButton5";
            this.ACMenu_Sep_2.Size = new System.Drawing.Size(6, 43);
            // 
            // FurtherActionsMenuItem
            // 
            this.FurtherActionsMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.PickAllItemsMenu,
            this.ClearAllItemsMenu,
            this.ExitSelectionMenu});
            this.FurtherActionsMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("FurtherActionsMenuItem.Image")));
            this.FurtherActionsMenuItem.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.FurtherActionsMenuItem.Name = "FurtherActionsMenuItem";
            this.FurtherActionsMenuItem.Size = new System.Drawing.Size(70, 40);
            this.FurtherActionsMenuItem.Text = "Data";
            // 
            // PickAllItemsMenu
            // 
            this.PickAllItemsMenu.Image = ((System.Drawing.Image)(resources.GetObject("PickAllItemsMenu.Image")));
            this.PickAllItemsMenu.Name = "PickAllItemsMenu";
            this.PickAllItemsMenu.Size = new System.Drawing.Size(234, 22);
            this.PickAllItemsMenu.Text = "Pick All Items [cascade under selected]";
            this.PickAllItemsMenu.ToolTipText = "Chooses all items under the selected item";
            this.PickAllItemsMenu.Click += new System.EventHandler(this.PickAllItemsMenu_Click);
            // 
            // ClearAllItemsMenu
            // 
            this.ClearAllItemsMenu.Image = ((System.Drawing.Image)(resources.GetObject("ClearAllItemsMenu.Image")));
            this.ClearAllItemsMenu.Name = "ClearAllItemsMenu";
            this.ClearAllItemsMenu.Size = new System.Drawing.Size(234, 22);
            this.ClearAllItemsMenu.Text = "Clear All Cascade [from selectected]";
            this.ClearAllItemsMenu.ToolTipText = "Clears all items currently selected";
            this.ClearAllItemsMenu.Click += new System.EventHandler(this.clearAllItemsMenu_Click);
            // 
            // ExitSelectionMenu
            // 
            this.ExitSelectionMenu.Image = ((System.Drawing.Image)(resources.GetObject("ExitSelectionMenu.Image")));
            this.ExitSelectionMenu.Name = "ExitSelectionMenu";
            this.ExitSelectionMenu.Size = new System.Drawing.Size(234, 22);
            this.ExitSelectionMenu.Text = "Clear Selected Only";
            this.ExitSelectionMenu.ToolTipText = "Ends the automated transaction traversal";
            this.ExitSelectionMenu.Click += new System.EventHandler(this.deSelectMenuItem_Click);
            // 
            // localCopyMenuButton
            // 
            this.localCopyMenuButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.CopyMenu,
            this.PasteMenu,
            this.ToolStripMenuItem3,
            this.PasteSl2Sl1PropertyTypeMenu,
            this.ClearDisDetMenu,
            this.ClearDisDetFOrmat,
            this.ToolStripMenuItemSep_1,
            this.ClearDetMenu,
            this.ClearDetFormat,
            this.ToolStripSep_4,
            this.ClearDistMenu,
            this.ClearDisFormatMenu,
            this.ClearLeafRowMenu,
            this.ClearFormatLeafRowMenu,
            this.dataCopyRemoveAllMenuItem,
            this.toolStripSeparator17,
            this.dataCopyFormatRemoveAllMenu});
            this.localCopyMenuButton.Image = ((System.Drawing.Image)(resources.GetObject("localCopyMenuTSSButton.Image")));
            this.localCopyMenuButton.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.localCopyMenuButton.Name = "localCopyMenuTSSButton";
            this.localCopyMenuButton.Size = new System.Drawing.Size(56, 40);
            this.localCopyMenuButton.Text = "Local Copy";
            // 
            // CopyMenu
            // 
            this.CopyMenu.Image = ((System.Drawing.Image)(resources.GetObject("CopyMenu.Image")));
            this.CopyMenu.Name = "CopyMenu";
            this.CopyMenu.Size = new System.Drawing.Size(152, 22);
            this.CopyMenu.Text = "Copy Selected Row";
            this.CopyMenu.ToolTipText = "Copy the Row of the selected Cell";
            this.CopyMenu.Click += new System.EventHandler(this.copyCurrentToolStripMenuItem_Click);
            // 
            // PasteMenu
            // 
            this.PasteMenu.Image = ((System.Drawing.Image)(resources.GetObject("PasteMenu.Image")));
            this.PasteMenu.Name = "PasteMenu";
            this.PasteMenu.Size = new System.Drawing.Size(152, 22);
            this.PasteMenu.Text = "Paste Selected Row";
            this.PasteMenu.ToolTipText = "Paste the Cell Row of the selected Cell";
            this.PasteMenu.Click += new System.EventHandler(this.pasteLeafToolStripMenuItem_Click);
            // 
            // ToolStripMenuItem3
            // 
            this.ToolStripMenuItem3.Name = "toolStripMenuItem3";
            this.ToolStripMenuItem3.Size = new System.Drawing.Size(149, 6);
            // 
            // PasteSl2Sl1PropertyTypeMenu
            // 
            this.PasteSl2Sl1PropertyTypeMenu.Image = ((System.Drawing.Image)(resources.GetObject("PasteSl2Sl1PropertyTypeMenu.Image")));
            this.PasteSl2Sl1PropertyTypeMenu.Name = "PasteSl2Sl1PropertyTypeMenu";
            this.PasteSl2Sl1PropertyTypeMenu.Size = new System.Drawing.Size(152, 22);
            this.PasteSl2Sl1PropertyTypeMenu.Text = "Sync All Data";
            this.PasteSl2Sl1PropertyTypeMenu.ToolTipText = "Distribute All Copy Cells";
            this.PasteSl2Sl1PropertyTypeMenu.Click += new System.EventHandler(this.distributeAllCopyCellsToolStripMenuItem_Click);
            // 
            // ClearDisDetMenu
            // 
            this.ClearDisDetMenu.Image = ((System.Drawing.Image)(resources.GetObject("ClearDisDetMenu.Image")));
            this.ClearDisDetMenu.Name = "ClearDisDetMenu";
            this.ClearDisDetMenu.Size = new System.Drawing.Size(152, 22);
            this.ClearDisDetMenu.Text = "Sync Current Cell";
            this.ClearDisDetMenu.ToolTipText = "Clears the Dispositions of the Selected Cell\'s Data Collection ";
            this.ClearDisDetMenu.Click += new System.EventHandler(this.clearDistAllMenuItem_Click);
            // 
            // ClearDisDetFOrmat
            // 
            this.ClearDisDetFOrmat.Image = ((System.Drawing.Image)(resources.GetObject("ClearDisDetFOrmat.Image")));
            this.ClearDisDetFOrmat.Name = "ClearDisDetFOrmat";
            this.ClearDisDetFOrmat.Size = new System.Drawing.Size(152, 22);
            this.ClearDisDetFOrmat.Text = "Clear All Data";
            this.ClearDisDetFOrmat.ToolTipText = "Clears the Dispositions\'s Format of the Selected Cell\'s Data Collection ";
            this.ClearDisDetFOrmat.Click += new System.EventHandler(this.clearDistFormatOfSelectedRow_Click);
            // 
            // ToolStripMenuItemSep_1
            // 
            this.ToolStripMenuItemSep_1.Name = "toolStripSeparator6";
            this.ToolStripMenuItemSep_1.Size = new System.Drawing.Size(149, 6);
            // 
            // ClearDetMenu
            // 
            this.ClearDetMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ClearDetSyncMenu,
            this.ClearDetUndoMenu});
            this.ClearDetMenu.Image = ((System.Drawing.Image)(resources.GetObject("ClearDetMenu.Image")));
            this.ClearDetMenu.Name = "ClearDetMenu";
            this.ClearDetMenu.Size = new System.Drawing.Size(152, 22);
            this.ClearDetMenu.Text = "Edit";
            // 
            // ClearDetSyncMenu
            // 
            this.ClearDetSyncMenu.Image = ((System.Drawing.Image)(resources.GetObject("ClearDetSyncMenu.Image")));
            this.ClearDetSyncMenu.Name = "ClearDetSyncMenu";
            this.ClearDetSyncMenu.Size = new System.Drawing.Size(107, 22);
            this.ClearDetSyncMenu.Text = "Sync";
            this.ClearDetSyncMenu.ToolTipText = "Sync Selected Row";
            this.ClearDetSyncMenu.Click += new System.EventHandler(this.ClearDetSyncMenu_Click);
            // 
            // ClearDetUndoMenu
            // 
            this.ClearDetUndoMenu.Image = ((System.Drawing.Image)(resources.GetObject("ClearDetUndoMenu.Image")));
            this.ClearDetUndoMenu.Name = "ClearDetUndoMenu";
            this.ClearDetUndoMenu.Size = new System.Drawing.Size(107, 22);
            this.ClearDetUndoMenu.Text = "Undo";
            this.ClearDetUndoMenu.ToolTipText = "Undo Selected Row";
            this.ClearDetUndoMenu.Click += new System.EventHandler(this.ClearDetUndoMenu_Click);
            // 
            // ClearDetFormat
            // 
            this.ClearDetFormat.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ClearDetFormatSyncMenu,
            this.ClearDetFormatUndoMenu});
            this.ClearDetFormat.Image = ((System.Drawing.Image)(resources.GetObject("ClearDetFormat.Image")));
            this.ClearDetFormat.Name = "ClearDetFormat";
            this.ClearDetFormat.Size = new System.Drawing.Size(152, 22);
            this.ClearDetFormat.Text = "Dashboard";
            // 
            // ClearDetFormatSyncMenu
            // 
            this.ClearDetFormatSyncMenu.Image = ((System.Drawing.Image)(resources.GetObject("ClearDetFormatSyncMenu.Image")));
            this.ClearDetFormatSyncMenu.Name = "ClearDetFormatSyncMenu";
            this.ClearDetFormatSyncMenu.Size = new System.Drawing.Size(107, 22);
            this.ClearDetFormatSyncMenu.Text = "Sync";
            this.ClearDetFormatSyncMenu.ToolTipText = "Sync Dashboard";
            this.ClearDetFormatSyncMenu.Click += new System.EventHandler(this.ClearDetFormatSyncMenu_Click);
            // 
            // ClearDetFormatUndoMenu
            // 
            this.ClearDetFormatUndoMenu.Image = ((System.Drawing.Image)(resources.GetObject("ClearDetFormatUndoMenu.Image")));
            this.ClearDetFormatUndoMenu.Name = "ClearDetFormatUndoMenu";
            this.ClearDetFormatUndoMenu.Size = new System.Drawing.Size(107, 22);
            this.ClearDetFormatUndoMenu.Text = "Undo";
            this.ClearDetFormatUndoMenu.ToolTipText = "Undo Dashboard";
            this.ClearDetFormatUndoMenu.Click += new System.EventHandler(this.ClearDetFormatUndoMenu_Click);
            // 
            // ToolStripSep_4
            // 
            this.ToolStripSep_4.Name = "toolStripSeparator14";
            this.ToolStripSep_4.Size = new System.Drawing.Size(149, 6);
            // 
            // ClearDistMenu
            // 
            this.ClearDistMenu.Image = ((System.Drawing.Image)(resources.GetObject("ClearDistMenu.Image")));
            this.ClearDistMenu.Name = "ClearDistMenu";
            this.ClearDistMenu.Size = new System.Drawing.Size(152, 22);
            this.ClearDistMenu.Text = "Clear Distribue";
            this.ClearDistMenu.ToolTipText = "Clears the cell\'s distributions of the Selected Cell\'s Data Collection ";
            this.ClearDistMenu.Click += new System.EventHandler(this.clearDetailsLeafMenuItem_Click);
            // 
            // ClearDisFormatMenu
            // 
            this.ClearDisFormatMenu.Image = ((System.Drawing.Image)(resources.GetObject("ClearDisFormatMenu.Image")));
            this.ClearDisFormatMenu.Name = "ClearDisFormatMenu";
            this.ClearDisFormatMenu.Size = new System.Drawing.Size(152, 22);
            this.ClearDisFormatMenu.Text = "Filters...";
            this.ClearDisFormatMenu.ToolTipText = "Clears the cell\'s distributions\'s Format of the Selected Cell\'s Data Collection ";
            this.ClearDisFormatMenu.Click += new System.EventHandler(this.clearDetailsFormatLeafMenuItem_Click);
            // 
            // ClearLeafRowMenu
            // 
            this.ClearLeafRowMenu.Image = ((System.Drawing.Image)(resources.GetObject("ClearLeafRowMenu.Image")));
            this.ClearLeafRowMenu.Name = "ClearLeafRowMenu";
            this.ClearLeafRowMenu.Size = new System.Drawing.Size(152, 22);
            this.ClearLeafRowMenu.Text = "Clear All In Selected Row";
            this.ClearLeafRowMenu.ToolTipText = "Removes all data in the current row's collection";
            this.ClearLeafRowMenu.Click += new System.EventHandler(this.clearThisLeafMenuItem_Click);
            // 
            // ClearFormatLeafRowMenu
            // 
            this.ClearFormatLeafRowMenu.Image = ((System.Drawing.Image)(resources.GetObject("ClearFormatLeafRowMenu.Image")));
            this.ClearFormatLeafRowMenu.Name = "ClearFormatLeafRowMenu";
            this.ClearFormatLeafRowMenu.Size = new System.Drawing.Size(152, 22);
            this.ClearFormatLeafRowMenu.Text = "Clear Format In Selected Row";
            this.ClearFormatLeafRowMenu.ToolTipText = "Removes all data\'s format in the current row\'s collection";
            this.ClearFormatLeafRowMenu.Click += new System.EventHandler(this.clearThisLeafDetailsFormatMenuItem_Click);
            // 
            // dataCopyRemoveAllMenuItem
            // 
            this.dataCopyRemoveAllMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("dataCopyRemoveAllMenuItem.Image")));
            this.dataCopyRemoveAllMenuItem.Name = "visiualDataCopyRemoveAllMenuItem";
            this.dataCopyRemoveAllMenuItem.Size = new System.Drawing.Size(152, 22);
            this.dataCopyRemoveAllMenuItem.Text = "Remove All Datacopies";
            this.dataCopyRemoveAllMenuItem.ToolTipText = "Removes all data in the current data datacopies";
            this.dataCopyRemoveAllMenuItem.Click += new System.EventHandler(this.dataCopyRemoveAllMenuItem_Click);
            // 
            // toolStripSeparator17
            // 
            this.toolStripSeparator17.Name = "toolStripSeparator17";
            this.toolStripSeparator17.Size = new System.Drawing.Size(149, 6);
            // 
            // dataCopyFormatRemoveAllMenu
            // 
            this.dataCopyFormatRemoveAllMenu.Image = ((System.Drawing.Image)(resources.GetObject("dataCopyFormatRemoveAllMenu.Image")));
            this.dataCopyFormatRemoveAllMenu.Name = "dataCopyFormatRemoveAllMenu";
            this.dataCopyFormatRemoveAllMenu.Size = new System.Drawing.Size(152, 22);
            this.dataCopyFormatRemoveAllMenu.Text = "Remove All Datacopie Formats";
            this.dataCopyFormatRemoveAllMenu.ToolTipText = "Removes all data format in datacopies the current row\'s collection";
            this.dataCopyFormatRemoveAllMenu.Click += new System.EventHandler(this.dataCopyFormatRemoveAllMenu_Click);
            // 
            // HelpMenu
            // 
            this.HelpMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.HelpOnThisTopicToolStripMenuItem,
            this.aboutRevitSpreadsheetLinkToolStripMenuItem});
            this.HelpMenu.Image = ((System.Drawing.Image)(resources.GetObject("HelpMenu.Image")));
            this.HelpMenu.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.HelpMenu.Name = "HelpMenu";
            this.HelpMenu.Size = new System.Drawing.Size(60, 40);
            this.HelpMenu.Text = "Help";
            // 
            // HelpOnThisTopicToolStripMenuItem
            // 
            this.HelpOnThisTopicToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("HelpOnThisTopicToolStripMenuItem.Image")));
            this.HelpOnThisTopicToolStripMenuItem.Name = "HelpOnThisTopicToolStripMenuItem";
            this.HelpOnThisTopicToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
            this.HelpOnThisTopicToolStripMenuItem.Text = "Help On Topic";
            this.HelpOnThisTopicToolStripMenuItem.ToolTipText = "Provides help on this topic";
            this.HelpOnThisTopicToolStripMenuItem.Click += new System.EventHandler(this.HelpOnThisTopicToolStripMenuItem_Click);
            // 
            // aboutRevitSpreadsheetLinkToolStripMenuItem
            // 
            this.aboutRevitSpreadsheetLinkToolStripMenuItem.Image = global::TELBEZO.RET.SpreadsheetLink.Properties.Resources.novalue;
            this.aboutRevitSpreadsheetLinkToolStripMenuItem.Name = "aboutRevitSpreadsheetLinkToolStripMenuItem";
            this.aboutRevitSpreadsheetLinkToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
            this.aboutRevitSpreadsheetLinkToolStripMenuItem.Text = "About Revit Spreadsheet Link";
            this.aboutRevitSpreadsheetLinkToolStripMenuItem.Click += new System.EventHandler(this.aboutRevitSpreadsheetLinkToolStripMenuItem_Click);
            // 
            // statusStrip
            // 
            this.statusStrip.Location = new System.Drawing.Point(0, 463);
            this.statusStrip.Name = "SBStatus";
            this.statusStrip.Size = new System.Drawing.Size(629, 22);
            this.statusStrip.TabIndex = 15;
            this.statusStrip.Text = "statusStrip1";
            // 
            // progressBar
            // 
            this.progressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar.Location = new System.Drawing.Point(5, 466);
            this.progressBar.Name = "WAProceessBar";
            this.progressBar.Size = new System.Drawing.Size(597, 17);
            this.progressBar.TabIndex = 16;
            this.progressBar.Text = "ultraProgressBar1";
            this.progressBar.Visible = false;
            // 
            // resizeTimer
            // 
            this.resizeTimer.Enabled = true;
            this.resizeTimer.Tick += new System.EventHandler(this.FormSpreadSheetResizeTimer_Tick);
            // 
            // FormSpreadSheet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(629, 485);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.formulaBar);
            this.Controls.Add(this.workbookView);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(435, 290);
            this.Name = "FormSpreadSheet";
            this.Text = "Spreadsheet";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormSpreadSheet_FormClosing);
            this.Shown += new System.EventHandler(this.FormSpreadSheet_Shown);
            this.MouseEnter += new System.EventHandler(this.FormSpreadSheet_MouseEnter);
            this.contextMenuStrip.ResumeLayout(false);
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
