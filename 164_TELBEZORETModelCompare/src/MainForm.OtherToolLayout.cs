/*
 * Builds the main comparison window in one pass. It holds a top tool strip whose buttons mostly
 * mirror the entries of a File drop-down, a tab control with Model, Families, Data Management and
 * Legend pages, a bottom panel of setting groups, a status strip and three read-only grids. Every
 * control is created first and configured afterwards. Layout stays suspended on the containers,
 * and the grids stay inside BeginInit/EndInit, until all properties are set. All behaviour lives
 * in the event handlers wired here.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;
using TELBEZO.Analytics.Client;
using TELBEZO.Client.Shared;
using TELBEZO.Licensing.Client;
using TELBEZO.Revit.DashboardDALFile;
using TELBEZO.Revit.DashboardData;
using TELBEZO.Revit.DashboardDataFactory;
using TELBEZO.Revit.DashboardDAL2019;
using TELBEZO.Revit.FileReader;
using TELBEZO.Revit.ScheduledProcessorData;
using TELBEZO.RET.SuiteSettingsDAL;
using TELBEZO.Util.CommonDialogs;
using TELBEZO.Util.CompressionTools;
using TELBEZO.Util.DataSetTools;
using TELBEZO.Util.LoggingTools;
using TELBEZO.Util.ScheduledTaskTools;
using SpreadsheetGear.Windows.Forms;

namespace TELBEZO.RET.ModelCompare
{
    internal partial class MainForm : Form
    {
        #region windows form designer
        /// <summary>
        /// The add order of the form's own controls matters. WinForms docks from the last-added
        /// control backward, so the status strip, tool strip and bottom settings panel claim their
        /// edges first. The tab control is added first so that its Fill takes whatever space
        /// remains. Print, Export Suite and the Data Source and Data Management groups start
        /// disabled.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Generated code")]
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            toolStripMain = new System.Windows.Forms.ToolStrip();
            fileMenuItem = new System.Windows.Forms.ToolStripDropDownButton();
            browseUtdFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            exportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            projectInformationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            exportSuiteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            printToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            viewColumnsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            viewRowsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            pinColumnsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            moveUpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            moveDownToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            moveToTopToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            toolStripMenuItemToggleGridLegend = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            clearStorageEnabledMarksToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            allToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            projectWorksetsOnlyWhenPossibleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            underlaysToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            linksToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            fileSizeReportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            FindToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            openFileToolStripButton = new System.Windows.Forms.ToolStripButton();
            toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            exportToolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            exportModelMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            projectInformationMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            exportSuiteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            printToolStripButton = new System.Windows.Forms.ToolStripButton();
            toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            viewColumnsToolStripButton = new System.Windows.Forms.ToolStripButton();
            viewRowsToolStripButton = new System.Windows.Forms.ToolStripButton();
            pinColumnsToolStripButton = new System.Windows.Forms.ToolStripButton();
            toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            moveUpToolStripButton = new System.Windows.Forms.ToolStripButton();
            moveDownToolStripButton = new System.Windows.Forms.ToolStripButton();
            moveToTopToolStripButton = new System.Windows.Forms.ToolStripButton();
            toolStripSeparator16 = new System.Windows.Forms.ToolStripSeparator();
            toggleGridLegendToolStripButton = new System.Windows.Forms.ToolStripButton();
            toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
            clearStorageEnabledMarksToolStripButton = new System.Windows.Forms.ToolStripButton();
            allToolStripButton = new System.Windows.Forms.ToolStripButton();
            projectWorksetsOnlyWhenPossibleToolStripButton = new System.Windows.Forms.ToolStripButton();
            settingsGroupBox = new System.Windows.Forms.Panel();
            groupBox3 = new System.Windows.Forms.GroupBox();
            label4 = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            label5 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            label6 = new System.Windows.Forms.Label();
            label8 = new System.Windows.Forms.Label();
            label10 = new System.Windows.Forms.Label();
            label12 = new System.Windows.Forms.Label();
            UnrecognizedPanel = new System.Windows.Forms.GroupBox();
            UnrecognizedSelectButton = new System.Windows.Forms.Button();
            UnrecognizedDeselectButton = new System.Windows.Forms.Button();
            groupBox2 = new System.Windows.Forms.GroupBox();
            linksSelectAllButton = new System.Windows.Forms.Button();
            linksDeselectAllButton = new System.Windows.Forms.Button();
            sharedCoordinatesCheckBox = new System.Windows.Forms.CheckBox();
            groupBox1 = new System.Windows.Forms.GroupBox();
            NotReceivedCheckbox = new System.Windows.Forms.CheckBox();
            NotSentCheckBox = new System.Windows.Forms.CheckBox();
            NotWPCheckBox = new System.Windows.Forms.CheckBox();
            groupBox4 = new System.Windows.Forms.GroupBox();
            labelsCheckbox = new System.Windows.Forms.CheckBox();
            snapShotModelsCheckBox = new System.Windows.Forms.CheckBox();
            UDSModelsCheckBox = new System.Windows.Forms.CheckBox();
            tabControlMain = new System.Windows.Forms.TabControl();
            modelPage = new System.Windows.Forms.TabPage();
            familiesTabPage = new System.Windows.Forms.TabPage();
            dataManagementTab = new System.Windows.Forms.TabPage();
            legendTabPage = new System.Windows.Forms.TabPage();
            wbvLegend = new SpreadsheetGear.Windows.Forms.WorkbookView();
            NoEnableTypeGrid = new Infragistics.Win.UltraWinGrid.UltraGrid();
            statusStrip = new System.Windows.Forms.StatusStrip();
            toolButtonMessage = new System.Windows.Forms.ToolStripDropDownButton();
            toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            toolStatusBar = new System.Windows.Forms.ToolStripStatusLabel();
            toolButtonStatus = new System.Windows.Forms.ToolStripDropDownButton();
            LinkGrid = new Infragistics.Win.UltraWinGrid.UltraGrid();
            ModelGrid = new Infragistics.Win.UltraWinGrid.UltraGrid();
            showLegendToolStripButton = new System.Windows.Forms.ToolStripButton();
            legendPrintMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMain.SuspendLayout();
            settingsGroupBox.SuspendLayout();
            groupBox3.SuspendLayout();
            UnrecognizedPanel.SuspendLayout();
            groupBox2.SuspendLayout();
            groupBox1.SuspendLayout();
            groupBox4.SuspendLayout();
            tabControlMain.SuspendLayout();
            legendTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)NoEnableTypeGrid).BeginInit();
            statusStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)LinkGrid).BeginInit();
            ((System.ComponentModel.ISupportInitialize)ModelGrid).BeginInit();
            SuspendLayout();
            // 
            // toolStripMain
            // 
            toolStripMain.BackColor = System.Drawing.Color.White;
            toolStripMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            toolStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { fileMenuItem, openFileToolStripButton, toolStripSeparator2, exportToolStripDropDownButton, toolStripSeparator3, printToolStripButton, toolStripSeparator10, viewColumnsToolStripButton, viewRowsToolStripButton, pinColumnsToolStripButton, toolStripSeparator13, moveUpToolStripButton, moveDownToolStripButton, moveToTopToolStripButton, toolStripSeparator16, toggleGridLegendToolStripButton, toolStripSeparator15, clearStorageEnabledMarksToolStripButton, allToolStripButton, showLegendToolStripButton, projectWorksetsOnlyWhenPossibleToolStripButton });
            toolStripMain.Location = new System.Drawing.Point(0, 0);
            toolStripMain.Name = "m4bpgup11mspgr1deeuovocf";
            toolStripMain.Padding = new System.Windows.Forms.Padding(0);
            toolStripMain.Size = new System.Drawing.Size(1270, 43);
            toolStripMain.TabIndex = 11;
            toolStripMain.Text = "toolStrip1";
            // 
            // fileMenuItem
            // 
            fileMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            fileMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { browseUtdFileToolStripMenuItem, toolStripSeparator4, exportToolStripMenuItem, projectInformationToolStripMenuItem, exportSuiteToolStripMenuItem, toolStripSeparator8, printToolStripMenuItem, toolStripSeparator5, viewColumnsToolStripMenuItem, viewRowsToolStripMenuItem, pinColumnsToolStripMenuItem, toolStripSeparator11, moveUpToolStripMenuItem, moveDownToolStripMenuItem, moveToTopToolStripMenuItem, toolStripSeparator7, toolStripMenuItemToggleGridLegend, toolStripSeparator6, clearStorageEnabledMarksToolStripMenuItem, allToolStripMenuItem, underlaysToolStripMenuItem, linksToolStripMenuItem, legendPrintMenuItem, projectWorksetsOnlyWhenPossibleToolStripMenuItem, fileSizeReportToolStripMenuItem, toolStripSeparator9, FindToolStripMenuItem });
            fileMenuItem.Image = (System.Drawing.Image)resources.GetObject("fileMenuItem.Image");
            fileMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            fileMenuItem.ImageTransparentColor = System.Drawing.Color.Transparent;
            fileMenuItem.Name = "m4bpgup11mspgr1deeuovocg";
            fileMenuItem.Padding = new System.Windows.Forms.Padding(2);
            fileMenuItem.Size = new System.Drawing.Size(49, 40);
            // 
            // browseUtdFileToolStripMenuItem
            // 
            browseUtdFileToolStripMenuItem.Image = (System.Drawing.Image)resources.GetObject("browseUtdFileToolStripMenuItem.Image");
            browseUtdFileToolStripMenuItem.Name = "m4bpgup11mspgr1deeuovoch";
            browseUtdFileToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            browseUtdFileToolStripMenuItem.Text = "Open File...";
            browseUtdFileToolStripMenuItem.Click += new System.EventHandler(BrowseUtdFileToolStripMenuItemClick);
            // 
            // toolStripSeparator4
            // 
            toolStripSeparator4.Name = "meftgfiojlbdpmnuxnc1";
            toolStripSeparator4.Size = new System.Drawing.Size(177, 6);
            // 
            // exportToolStripMenuItem
            // 
            exportToolStripMenuItem.Image = (System.Drawing.Image)resources.GetObject("exportToolStripMenuItem.Image");
            exportToolStripMenuItem.Name = "ALluo4kmAX2l0ShypEje";
            exportToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            exportToolStripMenuItem.Text = "Export Model to XLSX...";
            exportToolStripMenuItem.Click += new System.EventHandler(ExportToolStripMenuItemClick);
            // 
            // projectInformationToolStripMenuItem
            // 
            projectInformationToolStripMenuItem.Image = (System.Drawing.Image)resources.GetObject("projectInformationToolStripMenuItem.Image");
            projectInformationToolStripMenuItem.Name = "pmloRuYsbkJrmNGbmkBm";
            projectInformationToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            projectInformationToolStripMenuItem.Text = "Project Information";
            projectInformationToolStripMenuItem.ToolTipText = "Show project information";
            projectInformationToolStripMenuItem.Click += new System.EventHandler(ProjectInformationToolStripMenuItemClick);
            // 
            // exportSuiteToolStripMenuItem
            // 
            exportSuiteToolStripMenuItem.Enabled = false;
            exportSuiteToolStripMenuItem.Image = (System.Drawing.Image)resources.GetObject("exportSuiteToolStripMenuItem.Image");
            exportSuiteToolStripMenuItem.Name = "Y4TQz2uKejuHaw4Dd78A";
            exportSuiteToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            exportSuiteToolStripMenuItem.Text = "Export Suite to XLSX...";
            exportSuiteToolStripMenuItem.ToolTipText = "Export the DocMetrix Model Compare Suite to an XLSX format.";
            exportSuiteToolStripMenuItem.Click += new System.EventHandler(ExportSuiteToolStripMenuItemClick);
            // 
            // toolStripSeparator8
            // 
            toolStripSeparator8.Name = "9XwubjM1PBZApwtDtAtZ";
            toolStripSeparator8.Size = new System.Drawing.Size(177, 6);
            // 
            // printToolStripMenuItem
            // 
            printToolStripMenuItem.Enabled = false;
            printToolStripMenuItem.Image = (System.Drawing.Image)resources.GetObject("printToolStripMenuItem.Image");
            printToolStripMenuItem.Name = "sQcTe44rt3KipQ3CEHqK";
            printToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            printToolStripMenuItem.Text = "Print";
            printToolStripMenuItem.Click += new System.EventHandler(PrintToolStripMenuItemClick);
            // 
            // toolStripSeparator5
            // 
            toolStripSeparator5.Name = "meftgfiojlbdpmnuxnc2";
            toolStripSeparator5.Size = new System.Drawing.Size(177, 6);
            // 
            // viewColumnsToolStripMenuItem
            // 
            viewColumnsToolStripMenuItem.CheckOnClick = true;
            viewColumnsToolStripMenuItem.Image = (System.Drawing.Image)resources.GetObject("viewColumnsToolStripMenuItem.Image");
            viewColumnsToolStripMenuItem.Name = "mNOs9ATucdcDTJOqso7M";
            viewColumnsToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            viewColumnsToolStripMenuItem.Text = "Hide Unchanged Columns";
            viewColumnsToolStripMenuItem.CheckStateChanged += new System.EventHandler(ViewModifiedColumnsCheckStateChanged);
            // 
            // viewRowsToolStripMenuItem
            // 
            viewRowsToolStripMenuItem.CheckOnClick = true;
            viewRowsToolStripMenuItem.Image = (System.Drawing.Image)resources.GetObject("viewRowsToolStripMenuItem.Image");
            viewRowsToolStripMenuItem.Name = "ZFCFAyR0nOKKV8MHwGlc";
            viewRowsToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            viewRowsToolStripMenuItem.Text = "Hide Unchanged Rows";
            viewRowsToolStripMenuItem.CheckStateChanged += new System.EventHandler(ViewModifiedRowsCheckStateChanged);
            // 
            // pinColumnsToolStripMenuItem
            // 
            pinColumnsToolStripMenuItem.CheckOnClick = true;
            pinColumnsToolStripMenuItem.Image = (System.Drawing.Image)resources.GetObject("pinColumnsToolStripMenuItem.Image");
            pinColumnsToolStripMenuItem.Name = "xja7kqPLAP7zUwjnEdHU";
            pinColumnsToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            pinColumnsToolStripMenuItem.Text = "Toggle Columns";
            pinColumnsToolStripMenuItem.CheckStateChanged += new System.EventHandler(PinColumnsToolStripMenuItemCheckStateChanged);
            // 
            // toolStripSeparator11
            // 
            toolStripSeparator11.Name = "DFHqTC2misXmayUlwL7r";
            toolStripSeparator11.Size = new System.Drawing.Size(177, 6);
            // 
            // moveUpToolStripMenuItem
            // 
            moveUpToolStripMenuItem.Image = (System.Drawing.Image)resources.GetObject("moveUpToolStripMenuItem.Image");
            moveUpToolStripMenuItem.Name = "FdSjfY5TcdoWX1O0bexG";
            moveUpToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            moveUpToolStripMenuItem.Text = "Move Up";
            moveUpToolStripMenuItem.Click += new System.EventHandler(MoveUpToolStripMenuItemClick);
            // 
            // moveDownToolStripMenuItem
            // 
            moveDownToolStripMenuItem.Image = (System.Drawing.Image)resources.GetObject("moveDownToolStripMenuItem.Image");
            moveDownToolStripMenuItem.Name = "GZY53YEgV5MkaagXavME";
            moveDownToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            moveDownToolStripMenuItem.Text = "Move Down";
            moveDownToolStripMenuItem.Click += new System.EventHandler(MoveDownToolStripMenuItemClick);
            // 
            // moveToTopToolStripMenuItem
            // 
            moveToTopToolStripMenuItem.Image = (System.Drawing.Image)resources.GetObject("moveToTopToolStripMenuItem.Image");
            moveToTopToolStripMenuItem.Name = "owDoaKjJhyVx86mBadly";
            moveToTopToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            moveToTopToolStripMenuItem.Text = "Move to Top";
            moveToTopToolStripMenuItem.Click += new System.EventHandler(MoveToTopToolStripMenuItemClick);
            // 
            // toolStripSeparator7
            // 
            toolStripSeparator7.Name = "V8dGwxJoqSha7Gq9aVXa";
            toolStripSeparator7.Size = new System.Drawing.Size(177, 6);
            // 
            // toolStripMenuItemToggleGridLegend
            // 
            toolStripMenuItemToggleGridLegend.Image = (System.Drawing.Image)resources.GetObject("toolStripMenuItemToggleGridLegend.Image");
            toolStripMenuItemToggleGridLegend.Name = "toolStripMenuItemToggleGridLegend";
            toolStripMenuItemToggleGridLegend.Size = new System.Drawing.Size(180, 22);
            toolStripMenuItemToggleGridLegend.Text = "Legend";
            toolStripMenuItemToggleGridLegend.Click += new System.EventHandler(ToggleGridLegendToolStripMenuItemClick);
            // 
            // toolStripSeparator6
            // 
            toolStripSeparator6.Name = "toolStripSeparator6";
            toolStripSeparator6.Size = new System.Drawing.Size(177, 6);
            // 
            // clearStorageEnabledMarksToolStripMenuItem
            // 
            clearStorageEnabledMarksToolStripMenuItem.Image = (System.Drawing.Image)resources.GetObject("clearStorageEnabledMarksToolStripMenuItem.Image");
            clearStorageEnabledMarksToolStripMenuItem.Name = "R1OFWgZKVc2Jpty4NW9O";
            clearStorageEnabledMarksToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            clearStorageEnabledMarksToolStripMenuItem.Text = "Clear Storage/Enabled Marks";
            clearStorageEnabledMarksToolStripMenuItem.Click += new System.EventHandler(ClearStorageEnabledMarksToolStripMenuItemClick);
            // 
            // allToolStripMenuItem
            // 
            allToolStripMenuItem.Image = (System.Drawing.Image)resources.GetObject("allToolStripMenuItem.Image");
            allToolStripMenuItem.Name = "YBrFhgIUVEaadN6nVuvV";
            allToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            allToolStripMenuItem.Text = "Select All";
            allToolStripMenuItem.Click += new System.EventHandler(AllToolStripMenuItemClick);
            // 
            // projectWorksetsOnlyWhenPossibleToolStripMenuItem
            // 
            projectWorksetsOnlyWhenPossibleToolStripMenuItem.Image = (System.Drawing.Image)resources.GetObject("projectWorksetsOnlyWhenPossibleToolStripMenuItem.Image");
            projectWorksetsOnlyWhenPossibleToolStripMenuItem.Name = "J7icUNK1Fc3NYQHkJxtE";
            projectWorksetsOnlyWhenPossibleToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            projectWorksetsOnlyWhenPossibleToolStripMenuItem.Text = "Active Only";
            projectWorksetsOnlyWhenPossibleToolStripMenuItem.Click += new System.EventHandler(ProjectWorksetsOnlyWhenPossibleToolStripMenuItemClick);
            // 
            // underlaysToolStripMenuItem
            // 
            underlaysToolStripMenuItem.Image = (System.Drawing.Image)resources.GetObject("underlaysToolStripMenuItem.Image");
            underlaysToolStripMenuItem.Name = "t97yb9lIzA6QH0wZrZMI";
            underlaysToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            underlaysToolStripMenuItem.Text = "Underlays";
            underlaysToolStripMenuItem.Click += new System.EventHandler(KeepUnderlayToolStripMenuItemClick);
            // 
            // linksToolStripMenuItem
            // 
            linksToolStripMenuItem.Image = (System.Drawing.Image)resources.GetObject("linksToolStripMenuItem.Image");
            linksToolStripMenuItem.Name = "ot7KtrV1F2WqzssW8HqP";
            linksToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            linksToolStripMenuItem.Text = "Links";
            linksToolStripMenuItem.Click += new System.EventHandler(LinksToolStripMenuItemClick);
            // 
            // fileSizeReportToolStripMenuItem
            // 
            fileSizeReportToolStripMenuItem.Image = (System.Drawing.Image)resources.GetObject("fileSizeReportToolStripMenuItem.Image");
            fileSizeReportToolStripMenuItem.Name = "fileSizeReportToolStripMenuItem";
            fileSizeReportToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            fileSizeReportToolStripMenuItem.Text = "File Size Report...";
            fileSizeReportToolStripMenuItem.ToolTipText = "Create a report of the file sizes of the models";
            fileSizeReportToolStripMenuItem.Click += new System.EventHandler(FileSizeReportToolStripMenuItemClick);
            // 
            // toolStripSeparator9
            // 
            toolStripSeparator9.Name = "toolStripSeparator9";
            toolStripSeparator9.Size = new System.Drawing.Size(177, 6);
            // 
            // FindToolStripMenuItem
            // 
            FindToolStripMenuItem.Name = "FindToolStripMenuItem";
            FindToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            FindToolStripMenuItem.Text = "Find...";
            FindToolStripMenuItem.Click += new System.EventHandler(FindToolStripMenuItemClick);
            // 
            // openFileToolStripButton
            // 
            openFileToolStripButton.Image = (System.Drawing.Image)resources.GetObject("openFileToolStripButton.Image");
            openFileToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            openFileToolStripButton.Name = "SIhrGGiKUTlpAGQxhaiv";
            openFileToolStripButton.Size = new System.Drawing.Size(103, 40);
            openFileToolStripButton.Text = "Open File...";
            openFileToolStripButton.Click += new System.EventHandler(BrowseUtdFileToolStripMenuItemClick);
            // 
            // toolStripSeparator2
            // 
            toolStripSeparator2.Name = "5avgpab06mhingk7ng54";
            toolStripSeparator2.Size = new System.Drawing.Size(6, 43);
            // 
            // exportToolStripDropDownButton
            // 
            exportToolStripDropDownButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { exportModelMenuItem, projectInformationMenuItem, exportSuiteMenuItem });
            exportToolStripDropDownButton.Image = (System.Drawing.Image)resources.GetObject("exportToolStripDropDownButton.Image");
            exportToolStripDropDownButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            exportToolStripDropDownButton.Name = "V764EMCWcLjVqlWtVrQE";
            exportToolStripDropDownButton.Size = new System.Drawing.Size(101, 40);
            exportToolStripDropDownButton.Text = "Export";
            // 
            // exportModelMenuItem
            // 
            exportModelMenuItem.Image = (System.Drawing.Image)resources.GetObject("exportModelMenuItem.Image");
            exportModelMenuItem.Name = "oPRE9QKA2y1bOwN06LUt";
            exportModelMenuItem.Size = new System.Drawing.Size(171, 22);
            exportModelMenuItem.Text = "Export Model to XLSX...";
            exportModelMenuItem.Click += new System.EventHandler(ExportToolStripMenuItemClick);
            // 
            // projectInformationMenuItem
            // 
            projectInformationMenuItem.Image = (System.Drawing.Image)resources.GetObject("projectInformationMenuItem.Image");
            projectInformationMenuItem.Name = "NX3fBjhw4JhsUuawhXSu";
            projectInformationMenuItem.Size = new System.Drawing.Size(171, 22);
            projectInformationMenuItem.Text = "Project Information";
            projectInformationMenuItem.Click += new System.EventHandler(ProjectInformationToolStripMenuItemClick);
            // 
            // exportSuiteMenuItem
            // 
            exportSuiteMenuItem.Enabled = false;
            exportSuiteMenuItem.Image = (System.Drawing.Image)resources.GetObject("exportSuiteMenuItem.Image");
            exportSuiteMenuItem.Name = "X5ygzYXHxAbMcXyQnvfN";
            exportSuiteMenuItem.Size = new System.Drawing.Size(171, 22);
            exportSuiteMenuItem.Text = "Export Suite to XLSX...";
            exportSuiteMenuItem.Click += new System.EventHandler(ExportSuiteToolStripMenuItemClick);
            // 
            // toolStripSeparator3
            // 
            toolStripSeparator3.Name = "toolStripSeparator3";
            toolStripSeparator3.Size = new System.Drawing.Size(6, 43);
            // 
            // printToolStripButton
            // 
            printToolStripButton.Enabled = false;
            printToolStripButton.Image = (System.Drawing.Image)resources.GetObject("printToolStripButton.Image");
            printToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            printToolStripButton.Name = "ljpKGwXFjSqU3ZwxcSLr";
            printToolStripButton.Size = new System.Drawing.Size(89, 40);
            printToolStripButton.Text = "Print";
            printToolStripButton.Click += new System.EventHandler(PrintToolStripMenuItemClick);
            // 
            // toolStripSeparator10
            // 
            toolStripSeparator10.Name = "axuVNqbj9f37BDWC3tD3";
            toolStripSeparator10.Size = new System.Drawing.Size(6, 43);
            // 
            // viewColumnsToolStripButton
            // 
            viewColumnsToolStripButton.CheckOnClick = true;
            viewColumnsToolStripButton.Image = (System.Drawing.Image)resources.GetObject("viewColumnsToolStripButton.Image");
            viewColumnsToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            viewColumnsToolStripButton.Name = "tqi3lKCMAihsLwCxvgWv";
            viewColumnsToolStripButton.Size = new System.Drawing.Size(88, 40);
            viewColumnsToolStripButton.Text = "Hide Unchanged Columns";
            viewColumnsToolStripButton.ToolTipText = "Hide Unchanged Columns";
            viewColumnsToolStripButton.CheckStateChanged += new System.EventHandler(ViewColumnsToolStripButtonCheckStateChanged);
            // 
            // viewRowsToolStripButton
            // 
            viewRowsToolStripButton.CheckOnClick = true;
            viewRowsToolStripButton.Image = (System.Drawing.Image)resources.GetObject("viewRowsToolStripButton.Image");
            viewRowsToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            viewRowsToolStripButton.Name = "PiCc6EI2kTvfEKO2RFZF";
            viewRowsToolStripButton.Size = new System.Drawing.Size(87, 40);
            viewRowsToolStripButton.Text = "Hide Unchanged Rows";
            viewRowsToolStripButton.ToolTipText = "Hide Unchanged Rows";
            viewRowsToolStripButton.CheckStateChanged += new System.EventHandler(ViewRowsToolStripButtonCheckStateChanged);
            // 
            // pinColumnsToolStripButton
            // 
            pinColumnsToolStripButton.CheckOnClick = true;
            pinColumnsToolStripButton.Image = (System.Drawing.Image)resources.GetObject("pinColumnsToolStripButton.Image");
            pinColumnsToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            pinColumnsToolStripButton.Name = "qzDKYvR3TxLrud1lfpF9";
            pinColumnsToolStripButton.Size = new System.Drawing.Size(84, 40);
            pinColumnsToolStripButton.Text = "Toggle Columns";
            pinColumnsToolStripButton.ToolTipText = "Pin or unpin the columns";
            pinColumnsToolStripButton.CheckStateChanged += new System.EventHandler(PinColumnsToolStripButtonCheckStateChanged);
            // 
            // toolStripSeparator13
            // 
            toolStripSeparator13.Name = "4qll9RATz8rikC2YK56L";
            toolStripSeparator13.Size = new System.Drawing.Size(6, 43);
            // 
            // moveUpToolStripButton
            // 
            moveUpToolStripButton.Image = (System.Drawing.Image)resources.GetObject("moveUpToolStripButton.Image");
            moveUpToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            moveUpToolStripButton.Name = "RyP8t68fScI0keFOHwRe";
            moveUpToolStripButton.Size = new System.Drawing.Size(97, 40);
            moveUpToolStripButton.Text = "Move Up";
            moveUpToolStripButton.Click += new System.EventHandler(MoveUpToolStripButtonClick);
            // 
            // moveDownToolStripButton
            // 
            moveDownToolStripButton.Image = (System.Drawing.Image)resources.GetObject("moveDownToolStripButton.Image");
            moveDownToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            moveDownToolStripButton.Name = "WU4TcbrKCvzVqlxwzslI";
            moveDownToolStripButton.Size = new System.Drawing.Size(123, 40);
            moveDownToolStripButton.Text = "Move Down";
            moveDownToolStripButton.Click += new System.EventHandler(MoveDownToolStripButtonClick);
            // 
            // moveToTopToolStripButton
            // 
            moveToTopToolStripButton.Image = (System.Drawing.Image)resources.GetObject("moveToTopToolStripButton.Image");
            moveToTopToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            moveToTopToolStripButton.Name = "KN4J9smKV4ovEhHQRUPM";
            moveToTopToolStripButton.Size = new System.Drawing.Size(79, 40);
            moveToTopToolStripButton.Text = "Move to Top";
            moveToTopToolStripButton.Click += new System.EventHandler(MoveToTopToolStripButtonClick);
            // 
            // toolStripSeparator16
            // 
            toolStripSeparator16.Name = "qDOYzzAwMRlEt2hMD12v";
            toolStripSeparator16.Size = new System.Drawing.Size(6, 43);
            // 
            // toggleGridLegendToolStripButton
            // 
            toggleGridLegendToolStripButton.Image = (System.Drawing.Image)resources.GetObject("toggleGridLegendToolStripButton.Image");
            toggleGridLegendToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            toggleGridLegendToolStripButton.Name = "H34oANEP9ihSdHTw9G9Z";
            toggleGridLegendToolStripButton.Size = new System.Drawing.Size(69, 40);
            toggleGridLegendToolStripButton.Text = "Legend";
            toggleGridLegendToolStripButton.Click += new System.EventHandler(ToggleGridLegendToolStripButtonClick);
            // 
            // toolStripSeparator15
            // 
            toolStripSeparator15.Name = "nQfVlfUsLtgwvxXTiBwR";
            toolStripSeparator15.Size = new System.Drawing.Size(6, 43);
            // 
            // clearStorageEnabledMarksToolStripButton
            // 
            clearStorageEnabledMarksToolStripButton.Image = (System.Drawing.Image)resources.GetObject("clearStorageEnabledMarksToolStripButton.Image");
            clearStorageEnabledMarksToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            clearStorageEnabledMarksToolStripButton.Name = "BVIxValhBRINYExovl2J";
            clearStorageEnabledMarksToolStripButton.Size = new System.Drawing.Size(52, 40);
            clearStorageEnabledMarksToolStripButton.Text = "Clear Storage/Enabled Marks";
            clearStorageEnabledMarksToolStripButton.Click += new System.EventHandler(ClearStorageEnabledMarksToolStripButtonClick);
            // 
            // allToolStripButton
            // 
            allToolStripButton.Image = (System.Drawing.Image)resources.GetObject("allToolStripButton.Image");
            allToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            allToolStripButton.Name = "AQGzRXGrGuFKVHP4icUw";
            allToolStripButton.Size = new System.Drawing.Size(62, 40);
            allToolStripButton.Text = "Select All";
            allToolStripButton.Click += new System.EventHandler(AllToolStripButtonClick);
            // 
            // projectWorksetsOnlyWhenPossibleToolStripButton
            // 
            projectWorksetsOnlyWhenPossibleToolStripButton.Image = (System.Drawing.Image)resources.GetObject("projectWorksetsOnlyWhenPossibleToolStripButton.Image");
            projectWorksetsOnlyWhenPossibleToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            projectWorksetsOnlyWhenPossibleToolStripButton.Name = "CcRhpPY8LishYRWm8SLw";
            projectWorksetsOnlyWhenPossibleToolStripButton.Size = new System.Drawing.Size(60, 40);
            projectWorksetsOnlyWhenPossibleToolStripButton.Text = "Active Only";
            projectWorksetsOnlyWhenPossibleToolStripButton.Click += new System.EventHandler(ProjectWorksetsOnlyWhenPossibleToolStripButtonClick);
            // 
            // settingsGroupBox
            // 
            settingsGroupBox.Controls.Add(groupBox3);
            settingsGroupBox.Controls.Add(UnrecognizedPanel);
            settingsGroupBox.Controls.Add(groupBox2);
            settingsGroupBox.Controls.Add(groupBox1);
            settingsGroupBox.Controls.Add(groupBox4);
            settingsGroupBox.Dock = System.Windows.Forms.DockStyle.Bottom;
            settingsGroupBox.Location = new System.Drawing.Point(0, 235);
            settingsGroupBox.Name = "d50qqPr8VWLoP6Xo4v0t";
            settingsGroupBox.Size = new System.Drawing.Size(1270, 104);
            settingsGroupBox.TabIndex = 16;
            // 
            // groupBox3
            // 
            groupBox3.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            groupBox3.Controls.Add(label4);
            groupBox3.Controls.Add(label3);
            groupBox3.Controls.Add(label5);
            groupBox3.Controls.Add(label2);
            groupBox3.Controls.Add(label6);
            groupBox3.Controls.Add(label8);
            groupBox3.Controls.Add(label10);
            groupBox3.Controls.Add(label12);
            groupBox3.Location = new System.Drawing.Point(1002, 6);
            groupBox3.Name = "AceaLwxcYCQz7ant7gPF";
            groupBox3.Size = new System.Drawing.Size(256, 90);
            groupBox3.TabIndex = 0;
            groupBox3.TabStop = false;
            groupBox3.Text = "Settings";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(36, 59);
            label4.Name = "m4bpgup123spgr1deeuovocj";
            label4.Size = new System.Drawing.Size(47, 13);
            label4.TabIndex = 1;
            label4.Text = "Not Sent";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(124, 22);
            label3.Name = "fPVHksVS6McIGqIJCbdm";
            label3.Size = new System.Drawing.Size(106, 13);
            label3.TabIndex = 1;
            label3.Text = "Annotation Symbol";
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new System.Drawing.Point(124, 59);
            label5.Name = "UduS8n4eF0B9asks8RYY";
            label5.Size = new System.Drawing.Size(121, 13);
            label5.TabIndex = 1;
            label5.Text = "View Template Location";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(36, 22);
            label2.Name = "u5k1vWiKyWLPcsRUkfsY";
            label2.Size = new System.Drawing.Size(34, 13);
            label2.TabIndex = 1;
            label2.Text = "WP4.4";
            // 
            // label6
            // 
            label6.BackColor = System.Drawing.Color.White;
            label6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            label6.Location = new System.Drawing.Point(104, 19);
            label6.Name = "WL02163e9agTdUoxhQBu";
            label6.Size = new System.Drawing.Size(18, 18);
            label6.TabIndex = 0;
            // 
            // label8
            // 
            label8.BackColor = System.Drawing.Color.White;
            label8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            label8.Location = new System.Drawing.Point(16, 56);
            label8.Name = "M8VSqqPknEiyZ4N46KyQ";
            label8.Size = new System.Drawing.Size(18, 18);
            label8.TabIndex = 0;
            // 
            // label10
            // 
            label10.BackColor = System.Drawing.Color.White;
            label10.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            label10.Location = new System.Drawing.Point(104, 56);
            label10.Name = "fIECwoU6egWhU2HGIP8v";
            label10.Size = new System.Drawing.Size(18, 18);
            label10.TabIndex = 0;
            // 
            // label12
            // 
            label12.BackColor = System.Drawing.Color.White;
            label12.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            label12.Location = new System.Drawing.Point(16, 19);
            label12.Name = "K2YTGdxyMTWKEnaeExMB";
            label12.Size = new System.Drawing.Size(18, 18);
            label12.TabIndex = 0;
            // 
            // UnrecognizedPanel
            // 
            UnrecognizedPanel.Controls.Add(UnrecognizedSelectButton);
            UnrecognizedPanel.Controls.Add(UnrecognizedDeselectButton);
            UnrecognizedPanel.Location = new System.Drawing.Point(313, 6);
            UnrecognizedPanel.Name = "bXgMyXPbYk2FaikNrSN9";
            UnrecognizedPanel.Size = new System.Drawing.Size(171, 90);
            UnrecognizedPanel.TabIndex = 0;
            UnrecognizedPanel.TabStop = false;
            UnrecognizedPanel.Text = "Legend";
            UnrecognizedPanel.Visible = false;
            // 
            // UnrecognizedSelectButton
            // 
            UnrecognizedSelectButton.Location = new System.Drawing.Point(88, 56);
            UnrecognizedSelectButton.Name = "ihKM0wJgseROrQqsXvPT";
            UnrecognizedSelectButton.Size = new System.Drawing.Size(75, 23);
            UnrecognizedSelectButton.TabIndex = 1;
            UnrecognizedSelectButton.Text = "Select All";
            UnrecognizedSelectButton.UseVisualStyleBackColor = true;
            UnrecognizedSelectButton.Click += new System.EventHandler(UnrecognizedSelectButtonClick);
            // 
            // UnrecognizedDeselectButton
            // 
            UnrecognizedDeselectButton.Location = new System.Drawing.Point(7, 56);
            UnrecognizedDeselectButton.Name = "ggKyKDnVOGP8FX20OyjL";
            UnrecognizedDeselectButton.Size = new System.Drawing.Size(75, 23);
            UnrecognizedDeselectButton.TabIndex = 1;
            UnrecognizedDeselectButton.Text = "Deselect All";
            UnrecognizedDeselectButton.UseVisualStyleBackColor = true;
            UnrecognizedDeselectButton.Click += new System.EventHandler(UnrecognizedDeselectButtonClick);
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add(linksSelectAllButton);
            groupBox2.Controls.Add(linksDeselectAllButton);
            groupBox2.Controls.Add(sharedCoordinatesCheckBox);
            groupBox2.Location = new System.Drawing.Point(313, 6);
            groupBox2.Name = "RCyPAsy8Ik2tPvg1MiNJ";
            groupBox2.Size = new System.Drawing.Size(171, 90);
            groupBox2.TabIndex = 0;
            groupBox2.TabStop = false;
            groupBox2.Text = "Levels";
            // 
            // linksSelectAllButton
            // 
            linksSelectAllButton.Location = new System.Drawing.Point(88, 56);
            linksSelectAllButton.Name = "Rx71xv25xfmyN43Vpk3j";
            linksSelectAllButton.Size = new System.Drawing.Size(75, 23);
            linksSelectAllButton.TabIndex = 1;
            linksSelectAllButton.Text = "Select All";
            linksSelectAllButton.UseVisualStyleBackColor = true;
            linksSelectAllButton.Click += new System.EventHandler(LinksSelectAllButtonClick);
            // 
            // linksDeselectAllButton
            // 
            linksDeselectAllButton.Location = new System.Drawing.Point(7, 56);
            linksDeselectAllButton.Name = "W4djdSEEZUhfgUNFx5R6";
            linksDeselectAllButton.Size = new System.Drawing.Size(75, 23);
            linksDeselectAllButton.TabIndex = 1;
            linksDeselectAllButton.Text = "Deselect All";
            linksDeselectAllButton.UseVisualStyleBackColor = true;
            linksDeselectAllButton.Click += new System.EventHandler(LinksDeselectAllButtonClick);
            // 
            // sharedCoordinatesCheckBox
            // 
            sharedCoordinatesCheckBox.AutoSize = true;
            sharedCoordinatesCheckBox.Location = new System.Drawing.Point(7, 20);
            sharedCoordinatesCheckBox.Name = "Yu3QZPmIIRM4Q1KUAQSZ";
            sharedCoordinatesCheckBox.Size = new System.Drawing.Size(108, 17);
            sharedCoordinatesCheckBox.TabIndex = 0;
            sharedCoordinatesCheckBox.Text = "Shared Coordinates";
            sharedCoordinatesCheckBox.UseVisualStyleBackColor = true;
            sharedCoordinatesCheckBox.CheckedChanged += new System.EventHandler(SharedCoordinatesCheckBoxCheckedChanged);
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(NotReceivedCheckbox);
            groupBox1.Controls.Add(NotSentCheckBox);
            groupBox1.Controls.Add(NotWPCheckBox);
            groupBox1.Enabled = false;
            groupBox1.Location = new System.Drawing.Point(162, 6);
            groupBox1.Name = "aN45XLwDd4cuy1wUsk3t";
            groupBox1.Size = new System.Drawing.Size(145, 90);
            groupBox1.TabIndex = 0;
            groupBox1.TabStop = false;
            groupBox1.Text = "Data Management";
            // 
            // NotReceivedCheckbox
            // 
            NotReceivedCheckbox.AutoSize = true;
            NotReceivedCheckbox.Location = new System.Drawing.Point(6, 66);
            NotReceivedCheckbox.Name = "pQkC1df9eTo5AFKso5X4";
            NotReceivedCheckbox.Size = new System.Drawing.Size(85, 17);
            NotReceivedCheckbox.TabIndex = 0;
            NotReceivedCheckbox.Text = "Not Received";
            NotReceivedCheckbox.UseVisualStyleBackColor = true;
            NotReceivedCheckbox.CheckedChanged += new System.EventHandler(NotReceivedCheckboxCheckedChanged);
            // 
            // NotSentCheckBox
            // 
            NotSentCheckBox.AutoSize = true;
            NotSentCheckBox.Location = new System.Drawing.Point(6, 43);
            NotSentCheckBox.Name = "y63IMxxQnVaWdAQeOIxI";
            NotSentCheckBox.Size = new System.Drawing.Size(66, 17);
            NotSentCheckBox.TabIndex = 0;
            NotSentCheckBox.Text = "Not Sent";
            NotSentCheckBox.UseVisualStyleBackColor = true;
            NotSentCheckBox.CheckedChanged += new System.EventHandler(NotSentCheckBoxCheckedChanged);
            // 
            // NotWPCheckBox
            // 
            NotWPCheckBox.AutoSize = true;
            NotWPCheckBox.Location = new System.Drawing.Point(7, 20);
            NotWPCheckBox.Name = "PUpxzVZtWvlSSJ3gdzub";
            NotWPCheckBox.Size = new System.Drawing.Size(53, 17);
            NotWPCheckBox.TabIndex = 0;
            NotWPCheckBox.Text = "WP4.4";
            NotWPCheckBox.UseVisualStyleBackColor = true;
            NotWPCheckBox.CheckedChanged += new System.EventHandler(NotWPCheckBoxCheckedChanged);
            // 
            // groupBox4
            // 
            groupBox4.Controls.Add(labelsCheckbox);
            groupBox4.Controls.Add(snapShotModelsCheckBox);
            groupBox4.Controls.Add(UDSModelsCheckBox);
            groupBox4.Enabled = false;
            groupBox4.Location = new System.Drawing.Point(11, 6);
            groupBox4.Name = "xzfOlnlmPgjQNBYSQxVW";
            groupBox4.Size = new System.Drawing.Size(145, 90);
            groupBox4.TabIndex = 0;
            groupBox4.TabStop = false;
            groupBox4.Text = "Data Source";
            // 
            // labelsCheckbox
            // 
            labelsCheckbox.AutoSize = true;
            labelsCheckbox.Location = new System.Drawing.Point(6, 66);
            labelsCheckbox.Name = "i7YtLKEYbh9x296LhUNi";
            labelsCheckbox.Size = new System.Drawing.Size(85, 17);
            labelsCheckbox.TabIndex = 0;
            labelsCheckbox.Text = "Not Received";
            labelsCheckbox.UseVisualStyleBackColor = true;
            labelsCheckbox.CheckedChanged += new System.EventHandler(LabelsCheckboxCheckedChanged);
            // 
            // snapShotModelsCheckBox
            // 
            snapShotModelsCheckBox.AutoSize = true;
            snapShotModelsCheckBox.Location = new System.Drawing.Point(6, 43);
            snapShotModelsCheckBox.Name = "i2wkVqapzx76S7zWHInN";
            snapShotModelsCheckBox.Size = new System.Drawing.Size(66, 17);
            snapShotModelsCheckBox.TabIndex = 0;
            snapShotModelsCheckBox.Text = "Not Sent";
            snapShotModelsCheckBox.UseVisualStyleBackColor = true;
            snapShotModelsCheckBox.CheckedChanged += new System.EventHandler(SnapShotModelsCheckBoxCheckedChanged);
            // 
            // UDSModelsCheckBox
            // 
            UDSModelsCheckBox.AutoSize = true;
            UDSModelsCheckBox.Location = new System.Drawing.Point(7, 20);
            UDSModelsCheckBox.Name = "aE3a0aHPVcRnrNFQi2Gj";
            UDSModelsCheckBox.Size = new System.Drawing.Size(53, 17);
            UDSModelsCheckBox.TabIndex = 0;
            UDSModelsCheckBox.Text = "WP4.4";
            UDSModelsCheckBox.UseVisualStyleBackColor = true;
            UDSModelsCheckBox.CheckedChanged += new System.EventHandler(UDSModelsCheckBoxCheckedChanged);
            // 
            // tabControlMain
            // 
            tabControlMain.Controls.Add(modelPage);
            tabControlMain.Controls.Add(familiesTabPage);
            tabControlMain.Controls.Add(dataManagementTab);
            tabControlMain.Controls.Add(legendTabPage);
            tabControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            tabControlMain.Location = new System.Drawing.Point(0, 43);
            tabControlMain.Name = "vEMvqGXghY2kMNgVxR1M";
            tabControlMain.SelectedIndex = 0;
            tabControlMain.Size = new System.Drawing.Size(1270, 192);
            tabControlMain.TabIndex = 20;
            tabControlMain.SelectedIndexChanged += new System.EventHandler(TabControlMainSelectedIndexChanged);
            // 
            // modelPage
            // 
            modelPage.Location = new System.Drawing.Point(4, 22);
            modelPage.Name = "oui1IQFJa2IIvc2HVOxL";
            modelPage.Size = new System.Drawing.Size(1262, 166);
            modelPage.TabIndex = 0;
            modelPage.Text = "Model";
            modelPage.UseVisualStyleBackColor = true;
            // 
            // familiesTabPage
            // 
            familiesTabPage.Location = new System.Drawing.Point(4, 22);
            familiesTabPage.Name = "lVqUjuW5gdKvAXkpgiiR";
            familiesTabPage.Size = new System.Drawing.Size(1204, 166);
            familiesTabPage.TabIndex = 1;
            familiesTabPage.Text = "Families";
            familiesTabPage.UseVisualStyleBackColor = true;
            // 
            // dataManagementTab
            // 
            dataManagementTab.Location = new System.Drawing.Point(4, 22);
            dataManagementTab.Name = "aTVlJ8WjbH0PaKisp2lN";
            dataManagementTab.Size = new System.Drawing.Size(1204, 166);
            dataManagementTab.TabIndex = 2;
            dataManagementTab.Text = "Data Management";
            dataManagementTab.UseVisualStyleBackColor = true;
            // 
            // legendTabPage
            // 
            legendTabPage.Controls.Add(wbvLegend);
            legendTabPage.Location = new System.Drawing.Point(4, 22);
            legendTabPage.Name = "mhBh0RGjgfDsxQi8z8af";
            legendTabPage.Size = new System.Drawing.Size(1204, 166);
            legendTabPage.TabIndex = 3;
            legendTabPage.Text = "Legend";
            legendTabPage.UseVisualStyleBackColor = true;
            // 
            // wbvLegend
            // 
            wbvLegend.Dock = System.Windows.Forms.DockStyle.Fill;
            wbvLegend.FormulaBar = null;
            wbvLegend.Location = new System.Drawing.Point(0, 0);
            wbvLegend.Name = "ZSAunJCyyDxaNlYgsXBb";
            wbvLegend.Size = new System.Drawing.Size(1204, 166);
            wbvLegend.TabIndex = 19;
            wbvLegend.WorkbookSetState = resources.GetString("wbvLegend.WorkbookSetState");
            // 
            // NoEnableTypeGrid
            // 
            NoEnableTypeGrid.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            NoEnableTypeGrid.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            NoEnableTypeGrid.DisplayLayout.Override.AllowGroupBy = Infragistics.Win.DefaultableBoolean.True;
            NoEnableTypeGrid.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            NoEnableTypeGrid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            NoEnableTypeGrid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            NoEnableTypeGrid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            NoEnableTypeGrid.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            NoEnableTypeGrid.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            NoEnableTypeGrid.DisplayLayout.Override.SelectTypeGroupByRow = Infragistics.Win.UltraWinGrid.SelectType.None;
            NoEnableTypeGrid.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Extended;
            NoEnableTypeGrid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            NoEnableTypeGrid.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControlOnLastCell;
            NoEnableTypeGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            NoEnableTypeGrid.Location = new System.Drawing.Point(156, 43);
            NoEnableTypeGrid.Name = "q2g8Z3p0cioAwQYZzgr5";
            NoEnableTypeGrid.Size = new System.Drawing.Size(708, 191);
            NoEnableTypeGrid.TabIndex = 19;
            NoEnableTypeGrid.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(UltraGridInitializeRow);
            NoEnableTypeGrid.Resize += new System.EventHandler(UltraGridResize);
            // 
            // statusStrip
            // 
            statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { toolButtonMessage, toolStripProgressBar1, toolStatusBar, toolButtonStatus });
            statusStrip.Location = new System.Drawing.Point(0, 339);
            statusStrip.Name = "VTCfDEctWj1FNtmsCfge";
            statusStrip.Size = new System.Drawing.Size(1270, 22);
            statusStrip.TabIndex = 21;
            statusStrip.Text = "statusStrip1";
            // 
            // toolButtonMessage
            // 
            toolButtonMessage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            toolButtonMessage.Image = (System.Drawing.Image)resources.GetObject("toolButtonMessage.Image");
            toolButtonMessage.ImageTransparentColor = System.Drawing.Color.Magenta;
            toolButtonMessage.Name = "m4bpgup124spgr1deeuovocs";
            toolButtonMessage.ShowDropDownArrow = false;
            toolButtonMessage.Size = new System.Drawing.Size(47, 20);
            toolButtonMessage.Text = "Status";
            toolButtonMessage.Visible = false;
            toolButtonMessage.Click += new System.EventHandler(OnToolButtonMessageClick);
            // 
            // toolStripProgressBar1
            // 
            toolStripProgressBar1.Name = "BIYyEHoCrCZ5nvhCct31";
            toolStripProgressBar1.Size = new System.Drawing.Size(300, 16);
            toolStripProgressBar1.Visible = false;
            // 
            // toolStatusBar
            // 
            toolStatusBar.Name = "YRS7YDUvc0xTvdJP6Uqg";
            toolStatusBar.Size = new System.Drawing.Size(1235, 17);
            toolStatusBar.Spring = true;
            toolStatusBar.Text = "Status bar";
            toolStatusBar.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolButtonStatus
            // 
            toolButtonStatus.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            toolButtonStatus.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            toolButtonStatus.Image = (System.Drawing.Image)resources.GetObject("toolButtonStatus.Image");
            toolButtonStatus.ImageTransparentColor = System.Drawing.Color.Magenta;
            toolButtonStatus.Name = "mbRLEFOira1ifEIJgai0";
            toolButtonStatus.ShowDropDownArrow = false;
            toolButtonStatus.Size = new System.Drawing.Size(20, 20);
            toolButtonStatus.Text = "Clear";
            toolButtonStatus.ToolTipText = "Clear";
            toolButtonStatus.Click += new System.EventHandler(OnToolButtonStatusClick);
            // 
            // LinkGrid
            // 
            LinkGrid.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            LinkGrid.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            LinkGrid.DisplayLayout.Override.AllowGroupBy = Infragistics.Win.DefaultableBoolean.True;
            LinkGrid.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            LinkGrid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            LinkGrid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            LinkGrid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            LinkGrid.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            LinkGrid.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            LinkGrid.DisplayLayout.Override.SelectTypeGroupByRow = Infragistics.Win.UltraWinGrid.SelectType.None;
            LinkGrid.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Extended;
            LinkGrid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            LinkGrid.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControlOnLastCell;
            LinkGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            LinkGrid.Location = new System.Drawing.Point(0, 0);
            LinkGrid.Name = "QjUd2QoS10mg369hLSXn";
            LinkGrid.Size = new System.Drawing.Size(550, 80);
            LinkGrid.TabIndex = 0;
            LinkGrid.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(UltraGridInitializeRow);
            LinkGrid.AfterSelectChange += new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(UltraGridAfterSelectChangeUltraGridEventArgs);
            LinkGrid.Resize += new System.EventHandler(UltraGridResize);
            // 
            // ModelGrid
            // 
            ModelGrid.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            ModelGrid.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            ModelGrid.DisplayLayout.Override.AllowGroupBy = Infragistics.Win.DefaultableBoolean.True;
            ModelGrid.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            ModelGrid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            ModelGrid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            ModelGrid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            ModelGrid.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            ModelGrid.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            ModelGrid.DisplayLayout.Override.SelectTypeGroupByRow = Infragistics.Win.UltraWinGrid.SelectType.None;
            ModelGrid.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Extended;
            ModelGrid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            ModelGrid.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControlOnLastCell;
            ModelGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            ModelGrid.Location = new System.Drawing.Point(20, 17);
            ModelGrid.Name = "thqHTLMI4KcEpqDPP8H5";
            ModelGrid.Size = new System.Drawing.Size(550, 80);
            ModelGrid.TabIndex = 0;
            ModelGrid.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(UltraGridInitializeRow);
            ModelGrid.AfterSelectChange += new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(UltraGridAfterSelectChangeUltraGridEventArgs);
            ModelGrid.Resize += new System.EventHandler(UltraGridResize);
            // 
            // showLegendToolStripButton
            // 
            showLegendToolStripButton.Image = (System.Drawing.Image)resources.GetObject("showLegendToolStripButton.Image");
            showLegendToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            showLegendToolStripButton.Name = "showLegendToolStripButton";
            showLegendToolStripButton.Size = new System.Drawing.Size(69, 40);
            showLegendToolStripButton.Text = "Legend";
            showLegendToolStripButton.ToolTipText = "Show the legend";
            showLegendToolStripButton.Click += new System.EventHandler(showLegendToolStripButton_Click);
            // 
            // legendPrintMenuItem
            // 
            legendPrintMenuItem.Image = (System.Drawing.Image)resources.GetObject("legendPrintMenuItem.Image");
            legendPrintMenuItem.Name = "m4bpgup125spgr1deeuovoci";
            legendPrintMenuItem.Size = new System.Drawing.Size(180, 22);
            legendPrintMenuItem.Text = "Print Legend";
            legendPrintMenuItem.Click += new System.EventHandler(OnLegendPrintMenuItemClick);
            // 
            // MainForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1270, 361);
            Controls.Add(tabControlMain);
            Controls.Add(settingsGroupBox);
            Controls.Add(toolStripMain);
            Controls.Add(statusStrip);
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            MinimumSize = new System.Drawing.Size(1210, 400);
            Name = "m4bpgup10spgr1deeuovoc7";
            Text = "DocMetrix Model Compare";
            FormClosing += new System.Windows.Forms.FormClosingEventHandler(MainFormFormClosing);
            FormClosed += new System.Windows.Forms.FormClosedEventHandler(MainFormFormClosed);
            Load += new System.EventHandler(MainFormLoad);
            Shown += new System.EventHandler(MainFormShown);
            toolStripMain.ResumeLayout(false);
            toolStripMain.PerformLayout();
            settingsGroupBox.ResumeLayout(false);
            groupBox3.ResumeLayout(false);
            groupBox3.PerformLayout();
            UnrecognizedPanel.ResumeLayout(false);
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            groupBox4.ResumeLayout(false);
            groupBox4.PerformLayout();
            tabControlMain.ResumeLayout(false);
            legendTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)NoEnableTypeGrid).EndInit();
            statusStrip.ResumeLayout(false);
            statusStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)LinkGrid).EndInit();
            ((System.ComponentModel.ISupportInitialize)ModelGrid).EndInit();
            ResumeLayout(false);
            PerformLayout();

        }
        #endregion

        private ToolStrip toolStripMain;

        /// <summary>
        /// Its drop-down repeats the tool strip commands. Open, export, project information, export
        /// suite and print share the same Click handlers as their buttons. The view, pin, move and
        /// select entries have separate handlers, so a change to one path may need repeating in the
        /// other.
        /// </summary>
        private ToolStripDropDownButton fileMenuItem;

        private ToolStripMenuItem browseUtdFileToolStripMenuItem;

        private ToolStripSeparator toolStripSeparator2;

        private ToolStripSeparator toolStripSeparator3;

        private ToolStripDropDownButton exportToolStripDropDownButton;

        private ToolStripMenuItem exportModelMenuItem;

        private ToolStripMenuItem projectInformationMenuItem;

        private ToolStripMenuItem exportSuiteMenuItem;

        private ToolStripSeparator toolStripSeparator4;

        private ToolStripMenuItem exportToolStripMenuItem;

        private ToolStripSeparator toolStripSeparator5;

        private ToolStripSeparator toolStripSeparator6;

        private ToolStripMenuItem viewColumnsToolStripMenuItem;

        private ToolStripMenuItem viewRowsToolStripMenuItem;

        private ToolStripMenuItem clearStorageEnabledMarksToolStripMenuItem;

        private ToolStripMenuItem pinColumnsToolStripMenuItem;

        private ToolStripMenuItem projectInformationToolStripMenuItem;

        private ToolStripMenuItem moveUpToolStripMenuItem;

        private ToolStripMenuItem moveDownToolStripMenuItem;

        private ToolStripMenuItem moveToTopToolStripMenuItem;

        private ToolStripMenuItem toolStripMenuItemToggleGridLegend;

        private ToolStripMenuItem projectWorksetsOnlyWhenPossibleToolStripMenuItem;

        private ToolStripMenuItem fileSizeReportToolStripMenuItem;

        private ToolStripMenuItem exportSuiteToolStripMenuItem;

        private ToolStripMenuItem allToolStripMenuItem;

        private ToolStripMenuItem underlaysToolStripMenuItem;

        private ToolStripMenuItem linksToolStripMenuItem;

        private ToolStripSeparator toolStripSeparator7;

        private ToolStripSeparator toolStripSeparator8;

        private ToolStripSeparator toolStripSeparator9;

        private ToolStripSeparator toolStripSeparator11;

        private ToolStripButton showLegendToolStripButton;

        private ToolStripMenuItem legendPrintMenuItem;        

        private ToolStripMenuItem printToolStripMenuItem;

        private ToolStripButton openFileToolStripButton;

        private ToolStripSeparator toolStripSeparator10;

        /// <summary>
        /// CheckOnClick is set on this button and the other view and pin items, so their handlers
        /// run on CheckStateChanged rather than Click.
        /// </summary>
        private ToolStripButton viewColumnsToolStripButton;

        private ToolStripButton viewRowsToolStripButton;

        private ToolStripButton pinColumnsToolStripButton;
        /// <summary>
        /// The move up tool strip button.
        /// </summary>
        private ToolStripButton moveUpToolStripButton;

        /// <summary>
        /// The move down tool strip button.
        /// </summary>
        private ToolStripButton moveDownToolStripButton;

        /// <summary>
        /// The move to top tool strip button.
        /// </summary>
        private ToolStripButton moveToTopToolStripButton;

        /// <summary>
        /// The toggle grid and legend tool strip button.
        /// </summary>
        private ToolStripButton toggleGridLegendToolStripButton;

        /// <summary>
        /// The clear storage / enabled marks tool strip button.
        /// </summary>
        private ToolStripButton clearStorageEnabledMarksToolStripButton;

        private ToolStripButton allToolStripButton;

        private ToolStripButton printToolStripButton;

        private ToolStripSeparator toolStripSeparator13;

        private ToolStripSeparator toolStripSeparator15;

        private ToolStripSeparator toolStripSeparator16;

        /// <summary>
        /// The project worksets only when possible tool strip button.
        /// </summary>
        private ToolStripButton projectWorksetsOnlyWhenPossibleToolStripButton;

        private Panel settingsGroupBox;

        private GroupBox groupBox3;

        private Label label4;

        private Label label3;

        private Label label5;

        private Label label2;

        /// <summary>
        /// label6, label8, label10 and label12 are 18-by-18 white bordered squares, each placed
        /// just left of one of the four text labels in the Settings group.
        /// </summary>
        private Label label6;

        private Label label8;

        private Label label10;

        private Label label12;

        /// <summary>
        /// It has the same location and size as groupBox2, so the two overlap whenever both are
        /// visible; it starts hidden.
        /// </summary>
        private GroupBox UnrecognizedPanel;

        private Button UnrecognizedSelectButton;

        private Button UnrecognizedDeselectButton;

        private GroupBox groupBox2;

        private Button linksSelectAllButton;

        private Button linksDeselectAllButton;

        private CheckBox sharedCoordinatesCheckBox;

        private GroupBox groupBox1;

        private CheckBox NotReceivedCheckbox;

        private CheckBox NotSentCheckBox;

        private CheckBox NotWPCheckBox;

        private GroupBox groupBox4;

        private CheckBox labelsCheckbox;

        private CheckBox snapShotModelsCheckBox;

        private CheckBox UDSModelsCheckBox;

        private TabControl tabControlMain;

        private TabPage modelPage;

        private TabPage dataManagementTab;

        private TabPage familiesTabPage;

        /// <summary>
        /// Fills the Legend tab, restores its workbook state from the form's resource string and
        /// has no formula bar.
        /// </summary>
        private WorkbookView wbvLegend;

        /// <summary>
        /// This grid, LinkGrid and ModelGrid share one read-only setup: no add, delete or edit,
        /// extended whole-row selection and multi-column header sorting. They also share the same
        /// InitializeRow and Resize handlers, but only LinkGrid and ModelGrid raise
        /// AfterSelectChange.
        /// </summary>
        private UltraGrid NoEnableTypeGrid;

        private StatusStrip statusStrip;

        private ToolStripDropDownButton toolButtonMessage;

        private ToolStripProgressBar toolStripProgressBar1;

        /// <summary>
        /// Spring lets this label take whatever width the message button, progress bar and
        /// right-aligned clear button leave.
        /// </summary>
        private ToolStripStatusLabel toolStatusBar;

        private ToolStripDropDownButton toolButtonStatus;

        private UltraGrid LinkGrid;

        private UltraGrid ModelGrid;

        private TabPage legendTabPage;
        private ToolStripMenuItem FindToolStripMenuItem;
    }
}
