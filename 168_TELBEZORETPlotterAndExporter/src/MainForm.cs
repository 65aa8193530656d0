/*
 * Declares the state a Windows Forms dialog keeps while it works on a Revit document. That state
 * covers the document and an external event for changing it, the chosen plot and export
 * configuration row and its typed data set, and file, licensing, analytics, search and task dialog
 * helpers. It also holds the root nodes of Infragistics trees that group sheets, views, schedules,
 * print and export settings and object style overrides. Only field declarations appear here, so no
 * call order is fixed. Every reference field starts as null and every flag as false until
 * something assigns it. Most controls carry numbered default names that say nothing of their role.
 */
using System;
using Autodesk.Revit.Creation;
using System.Net.Mail;
using Microsoft.Win32;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Autodesk.Revit.ApplicationServices;
using System.Collections.Generic;
using Autodesk.Revit.DB.Electrical;
using System.Resources;

using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win;
using TELBEZO.Revit.ScheduledProcessorData;
using TELBEZO.RET.PlotterAndExporterData;
using TELBEZO.RET.SuiteSettingsDAL;
using TELBEZO.RET.PlotterAndExporterDataFactory;
using TELBEZO.RET.PlotterAndExporterDataDALFile;
using TELBEZO.Revit.DashboardData;
using TELBEZO.Revit.DashboardDataFactory;
using TELBEZO.Licensing.Client;
using System.Data.SqlClient;
using TELBEZO.Revit.DashboardDAL;
using TELBEZO.Util.DebugTools;
using System.IO;
using System.Net.NetworkInformation;
using TELBEZO.Util.ScheduledTaskTools;
using TELBEZO.Revit.TaskDialogTools;
using TELBEZO.Util.LoggingTools;
using TELBEZO.Products.Data;
using TELBEZO.Authentication.Shared;
using TELBEZO.Analytics.Client;
using TELBEZO.Analytics.Shared;
using TELBEZO.Authentication;

namespace TELBEZO.RET.PlotterAndExporter
{
    internal partial class MainForm : Form
    {
        #region _Fields

        /// <summary>
        /// Has no initializer, so it starts at 0 for each new form instance and keeps whatever
        /// value it is last given for the life of that instance.
        /// </summary>
        private int timedFormReloadCounter;

        /// <summary>
        /// Internal rather than private, so other types in the assembly can reach it. Raising a
        /// Revit ExternalEvent makes Revit call its handler later in a valid API context, which
        /// code outside Revit's own callbacks needs before it may change the document.
        /// </summary>
        internal ExternalEvent UpdateSettingsEvent;
        /// <summary>
        /// Written with its full namespace because the Autodesk.Revit.Creation using also brings a
        /// Document type into scope, so the bare name would be ambiguous. The license manager field
        /// further down is qualified for the same reason, since System.ComponentModel declares its
        /// own LicenseManager.
        /// </summary>
        private Autodesk.Revit.DB.Document RevitDocument;

        private RevitDocumentFunctions RevitDocFuncs;
        /// <summary>
        /// A row type nested in PlotterAndExporterDS, so it belongs to a table of that data set
        /// type. With no initializer it is null until assigned, so reading its columns before then
        /// throws a NullReferenceException.
        /// </summary>
        private PlotterAndExporterDS.PlotAndExportConfigRow selectedConfig;
        private PlotterAndExporterDSFactory myPlotterandExporterFactoryVirtualClassInstance;

        // Define our Memory Variables
        private bool toolStripMenuItemCopyBordersClickedFlag;

        /// <summary>
        /// Like the other bool fields here, it starts false, so any behaviour it switches on stays
        /// off until code sets it.
        /// </summary>
        private bool forceConfLoadWLicenseFlag;

        /// <summary>
        /// Null until assigned, so path operations on it must wait until it has been set.
        /// </summary>
        private string projectPathAndFileNameStr;

        // Use our File Functions Class
        private PlotterAndExporterDataDALFileFunctions myFileFuncs;
        /// <summary>
        /// This flag and the one below start false, so a fresh form acts as if no job failed and no
        /// configuration were expanded.
        /// </summary>
        private bool lastJobEndedInErrorFlag;
        private bool configExpandedHalfwayOrMoreFlag;

        // Create our Apps License Manager
        private TELBEZO.Licensing.Client.LicenseManager packageLicenseManagerVirtualClassInstance;
        /// <summary>
        /// Has no access modifier, so it is private like the other fields. Being typed by an
        /// interface, it accepts any implementation of IAppAnalyticsClient.
        /// </summary>
        IAppAnalyticsClient analyticsClient;

        /// <summary>
        /// Keeping each top-level tree node in its own field lets code reach a group such as sheets
        /// or views directly instead of searching the tree for it.
        /// </summary>
        private UltraTreeNode treeRootSheets;
        private UltraTreeNode treeRootViews;
        private UltraTreeNode treeRootViewSheets;
        private UltraTreeNode treeRootSchedules;
        private UltraTreeNode treeRootPrints;
        private UltraTreeNode treeRootPrintBundles;
        /// <summary>
        /// Has no initializer, so the list is null until it is created. Adding a node before that
        /// throws rather than starting an empty list.
        /// </summary>
        private List<UltraTreeNode> GenericPrintsParentNodeList;
        private UltraTreeNode treeRootExports;
        private UltraTreeNode treeRootExportDWFs;
        private UltraTreeNode treeRootExportDGNs;
        private UltraTreeNode treeRootExportDWGs;
        private List<UltraTreeNode> GenericExportsParentNodeList;
        private UltraTreeNode treeRootObjectStyleOverrides;
        private UltraTreeNode treeRootObjectStyleOverridesDWG;
        private UltraTreeNode treeRootObjectStyleOverridesDGN;
        private List<UltraTreeNode> GenericObjectStyleOverridesParentNodeList;
        /// <summary>
        /// Null until a search string is stored here, so code that compares a new search with it
        /// must allow for null.
        /// </summary>
        private string prevSearchString;
        private WildcardSearchLibrary wsl;
        private TaskDialogProcessor taskDialog;

        /// <summary>
        /// The field shares its type's name, and C# resolves the bare name to the field or the type
        /// as the context requires. Static members of the type therefore stay reachable under the
        /// same name.
        /// </summary>
        private CallingAppSettingsDS CallingAppSettingsDS;
        private SchedulerDefaultSettingsDS SchedulerDefaultSettingsDS;

        /// <summary>
        /// The typed data set whose nested row type selectedConfig uses. It is also null until
        /// assigned.
        /// </summary>
        private PlotterAndExporterDS plotterandexporterDSVirtualClassInstance;

        #endregion _Fields

        #region _Controls

        /// <summary>
        /// Declared as the IContainer the form can dispose along with the components placed in it.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// Unlike every other control here, it is public, so code outside the form can reach the
        /// tool strip and its items directly.
        /// </summary>
        public ToolStrip toolStrip1;
        private ToolStripDropDownButton toolStripDropDownButton1;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripMenuItem toolStripMenuItem2;
        private ToolStripMenuItem toolStripMenuItem3;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem toolStripMenuItem4;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem toolStripMenuItem5;
        private ToolStripButton toolStripButton1;
        private ToolStripButton toolStripButton2;
        private ToolStripButton toolStripButton3;
        private ToolStripButton toolStripButton4;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton toolStripButton5;
        private ToolStripButton toolStripButton6;
        private ToolStripButton toolStripButton7;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripButton toolStripButton8;
        private ToolStripMenuItem toolStripMenuItem6;
        private ToolStripMenuItem toolStripMenuItem7;
        private ToolStripMenuItem toolStripMenuItem8;
        private ToolStripMenuItem toolStripMenuItem9;
        private ToolStripMenuItem toolStripMenuItem10;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripMenuItem toolStripMenuItem11;
        private ToolStripButton toolStripButton9;
        private ToolStripMenuItem toolStripMenuItem12;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripButton toolStripButton10;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripMenuItem toolStripMenuItem13;
        private ToolStripMenuItem toolStripMenuItem14;
        private ToolStripMenuItem toolStripMenuItem15;
        private ToolStripMenuItem toolStripMenuItem16;
        private ToolStripButton toolStripButton11;
        private Button button1;
        private Button button2;
        private Button button3;
        private Button button4;
        private Button button5;
        private Button button6;
        private Button button7;
        private Button button8;
        private Button button9;
        /// <summary>
        /// This and the two other UltraTree fields are the Infragistics trees that the
        /// UltraTreeNode root fields above can belong to.
        /// </summary>
        private UltraTree ultraTree1;
        private CheckBox checkBox1;
        private Button button10;
        private UltraTree ultraTree2;
        private Button button11;
        private TextBox textBox1;
        private Label label1;
        private Label label2;
        private ComboBox comboBox1;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem toolStripMenuItem17;
        private ToolStripMenuItem toolStripMenuItem18;
        /// <summary>
        /// This and openFileDialog2 are separate instances, so each keeps its own filter, title and
        /// last file name between uses.
        /// </summary>
        private OpenFileDialog openFileDialog1;
        private SaveFileDialog saveFileDialog1;
        private ToolStripMenuItem toolStripMenuItem19;
        private ContextMenuStrip contextMenuStrip2;
        private ContextMenuStrip contextMenuStrip3;
        private ContextMenuStrip contextMenuStrip4;
        private ToolStripMenuItem toolStripMenuItem20;
        private ToolStripMenuItem toolStripMenuItem21;
        private ToolStripMenuItem toolStripMenuItem22;
        private ToolStripMenuItem toolStripMenuItem23;
        private ToolStripMenuItem toolStripMenuItem24;
        private ToolStripMenuItem toolStripMenuItem25;
        private ToolStripMenuItem toolStripMenuItem26;
        private ToolStripMenuItem toolStripMenuItem27;
        private ToolStripMenuItem toolStripMenuItem28;
        private ContextMenuStrip contextMenuStrip5;
        private ContextMenuStrip contextMenuStrip6;
        private ToolStripMenuItem toolStripMenuItem29;
        private ToolStripMenuItem toolStripMenuItem30;
        private ToolStripMenuItem toolStripMenuItem31;
        private ToolStripMenuItem toolStripMenuItem32;
        private ToolStripMenuItem toolStripMenuItem33;
        private ToolStripMenuItem toolStripMenuItem34;
        private ToolStripMenuItem toolStripMenuItem35;
        private ToolStripMenuItem toolStripMenuItem36;
        private ToolStripMenuItem toolStripMenuItem37;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripButton toolStripButton12;
        private ToolStripButton toolStripButton13;
        private ToolStripMenuItem toolStripMenuItem38;
        private ToolStripMenuItem toolStripMenuItem39;
        private ToolStripMenuItem toolStripMenuItem40;
        private ToolStripMenuItem toolStripMenuItem41;
        private ToolStripMenuItem toolStripMenuItem42;
        private ToolStripMenuItem toolStripMenuItem43;
        private ToolStripMenuItem toolStripMenuItem44;
        private ToolStripMenuItem toolStripMenuItem45;
        private ToolStripMenuItem toolStripMenuItem46;
        private ToolStripMenuItem toolStripMenuItem47;
        private ToolStripButton toolStripButton14;
        private ToolStripMenuItem toolStripMenuItem48;
        private ToolStripMenuItem toolStripMenuItem49;
        private ToolStripMenuItem toolStripMenuItem50;
        private Button button12;
        private Button button13;
        private Button button14;
        private Button button15;
        /// <summary>
        /// A single ToolTip can serve many controls, since text is set per control through
        /// SetToolTip rather than through one ToolTip per control.
        /// </summary>
        private ToolTip toolTip1;
        private ToolStripMenuItem toolStripMenuItem51;
        private ToolStripMenuItem toolStripMenuItem52;
        private ToolStripMenuItem toolStripMenuItem53;
        private ToolStripMenuItem toolStripMenuItem54;
        private ToolStripMenuItem toolStripMenuItem55;
        /// <summary>
        /// Holds tabPage1 and tabPage2. Controls placed on a page that is not selected stay hidden
        /// until their page is shown.
        /// </summary>
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private Panel panel1;
        private Label label3;
        private Panel panel2;
        private Button button16;
        private Button button17;
        private Button button18;
        private Button button19;
        private UltraTree ultraTree3;
        private Button button20;
        private Label label4;
        private ContextMenuStrip contextMenuStrip7;
        private ToolStripMenuItem toolStripMenuItem56;
        private ToolStripMenuItem toolStripMenuItem57;
        private ToolStripMenuItem toolStripMenuItem58;
        private ToolStripMenuItem toolStripMenuItem59;
        private ToolStripMenuItem toolStripMenuItem60;
        private ToolStripMenuItem toolStripMenuItem61;
        private ContextMenuStrip contextMenuStrip8;
        private ToolStripMenuItem toolStripMenuItem62;
        private ToolStripMenuItem toolStripMenuItem63;
        private ToolStripMenuItem toolStripMenuItem64;
        private ToolStripMenuItem toolStripMenuItem65;
        private ContextMenuStrip contextMenuStrip9;
        private ToolStripMenuItem toolStripMenuItem66;
        private ToolStripMenuItem toolStripMenuItem67;
        private ToolStripButton toolStripButton15;
        private OpenFileDialog openFileDialog2;
        private Button button21;
        private Button button22;
        private Button button23;
        private ToolStripDropDownButton toolStripDropDownButton2;
        private ToolStripMenuItem toolStripMenuItem68;
        private ToolStripMenuItem toolStripMenuItem69;
        private ToolStripMenuItem toolStripMenuItem70;
        private ToolStripMenuItem toolStripMenuItem71;
        private ToolStripMenuItem toolStripMenuItem72;
        private ToolStripMenuItem toolStripMenuItem73;
        private Button button24;
        private ToolStripMenuItem toolStripMenuItem74;
        private ToolStripButton toolStripButton16;
        private ToolStripMenuItem toolStripMenuItem75;
        private Panel panel3;
        private Label label5;
        private Panel panel4;
        private Label label6;
        private Label label7;
        private Label label8;
        private Button button25;
        private Button button26;
        private Button button27;
        /// <summary>
        /// A ContextMenuStrip appears only when it is assigned to a control's ContextMenuStrip
        /// property or shown explicitly, so declaring it alone opens nothing.
        /// </summary>
        private ContextMenuStrip contextMenuStrip10;
        private ToolStripMenuItem toolStripMenuItem76;
        private ToolStripMenuItem toolStripMenuItem77;
        private ToolStripMenuItem toolStripMenuItem78;
        private ToolStripMenuItem toolStripMenuItem79;
        private ToolStripMenuItem toolStripMenuItem80;
        private ToolStripMenuItem toolStripMenuItem81;
        private ToolStripMenuItem toolStripMenuItem82;
        private ToolStripMenuItem toolStripMenuItem83;
        private ToolStripMenuItem toolStripMenuItem84;
        private ToolStripMenuItem toolStripMenuItem85;
        private Panel panel5;

        #endregion _Controls
    }
}
