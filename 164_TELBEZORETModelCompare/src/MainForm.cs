/*
 * Builds and prepares the main window of a model comparison tool running inside Revit. The
 * constructor sets the comparison state to empty defaults and builds the controls. It then checks
 * the license and throws if that fails. Next it starts an analytics session on a best-effort
 * basis, shows or hides toolbar and menu items from support and deployable settings, loads
 * scheduler settings, and creates any missing working folders. The order matters: controls must
 * exist before their visibility is set, and the license check must pass before anything after it
 * runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using TELBEZO.Analytics.Client;
using TELBEZO.Analytics.Shared;
using TELBEZO.Analytics.Shared.Models;
using TELBEZO.Authentication.AddIns;
using TELBEZO.Authentication.Shared;
using TELBEZO.Licensing.Client;
using TELBEZO.Util.CommonDialogs;
using TELBEZO.Util.DebugTools;
using TELBEZO.Util.ScheduledTaskTools;

namespace TELBEZO.RET.ModelCompare
{
	internal partial class MainForm : Form
	{
    private AddInRevitCommandInfo commandInfo;
    private ComparisonResult comparisonResult;
    private List<ComparisonNode> comparisonNodes;
    private string sourceFilePath;
    private string targetFilePath;
    private string exportFilePath;
    /// <summary>
    /// Comparison tolerance held as a decimal; the constructor starts it at 1.0.
    /// </summary>
    private decimal tolerance;
    private bool isBusy;
    /// <summary>
    /// Static, so one value is shared by every MainForm instance rather than held per window.
    /// </summary>
    private static bool formOpen;
    /// <summary>
    /// Seven colours, filled in the constructor: dark gray, silver, light gray, alice blue, then
    /// white for the last three entries.
    /// </summary>
    private Color[] levelColors;
    private CallingAppSettingsDS callingAppSettings;
    private SchedulerDefaultSettingsDS schedulerDefaultSettings;
    internal Autodesk.Revit.UI.ExternalEvent externalEvent;
    private TELBEZO.Licensing.Client.LicenseManager licenseManager;
    private IAppAnalyticsClient analyticsClient;
    private IContainer components;
    public ToolStrip mainToolStrip;
    private ToolStripDropDownButton toolStripDropDownButton1;
    private ToolStripMenuItem toolStripMenuItem1;
    private ToolStripMenuItem toolStripMenuItem2;
    private ToolStripSeparator toolStripSeparator1;
    private ToolStripMenuItem toolStripMenuItem3;
    private ToolStripSeparator toolStripSeparator2;
    private ToolStripMenuItem toolStripMenuItem4;
    private ToolStripButton toolStripButton1;
    private ToolStripSeparator toolStripSeparator3;
    private ToolStripButton toolStripButton2;
    private ToolStripMenuItem toolStripMenuItem5;
    private ToolStripMenuItem toolStripMenuItem6;
    private ToolStripMenuItem toolStripMenuItem7;
    private ToolStripSeparator toolStripSeparator4;
    private ToolStripMenuItem toolStripMenuItem8;
    private ToolStripButton toolStripButton3;
    private ToolStripMenuItem toolStripMenuItem9;
    private ToolStripSeparator toolStripSeparator5;
    private ToolStripButton toolStripButton4;
    private ToolStripSeparator toolStripSeparator6;
    private Panel panel1;
    private ToolStripButton toolStripButton5;
    private ToolStripButton toolStripButton6;
    private ToolStripSeparator toolStripSeparator7;
    private GroupBox groupBox1;
    private Button button1;
    private Button button2;
    private CheckBox checkBox1;
    private GroupBox groupBox2;
    private CheckBox checkBox2;
    private CheckBox checkBox3;
    private CheckBox checkBox4;
    private GroupBox groupBox3;
    private CheckBox checkBox5;
    private CheckBox checkBox6;
    private CheckBox checkBox7;
    private GroupBox groupBox4;
    private Button button3;
    private Button button4;
    private ToolStripButton toolStripButton7;
    private ToolStripButton takeSnapshotButton;
    private TabControl tabControl1;
    private TabPage tabPage1;
    private TabPage tabPage2;
    private TabPage tabPage3;
    private TabPage tabPage4;
    private SpreadsheetGear.Windows.Forms.WorkbookView workbookView1;
    private Infragistics.Win.UltraWinGrid.UltraGrid ultraGrid1;
    public StatusStrip statusStrip;
    private ToolStripProgressBar progressBar;
    private ToolStripStatusLabel statusLabel;
    private ToolStripDropDownButton toolStripDropDownButton2;
    private ToolStripDropDownButton toolStripDropDownButton3;
    private ToolStripMenuItem takeSnapshotMenuItem;
    private Infragistics.Win.UltraWinGrid.UltraGrid ultraGrid2;
    private Infragistics.Win.UltraWinGrid.UltraGrid ultraGrid3;
    private GroupBox groupBox5;
    private Label label1;
    private Label label2;
    private Label label3;
    private Label label4;
    private Label label5;
    private Label label6;
    private Label label7;
    private Label label8;
    private ToolStripMenuItem restrictedMenuItem;
    private ToolStripSeparator toolStripSeparator8;
    private ToolStripSeparator toolStripSeparator9;
    private ToolStripSeparator toolStripSeparator10;
    private ToolStripMenuItem toolStripMenuItem10;
    private ToolStripMenuItem toolStripMenuItem11;
    private ToolStripSeparator toolStripSeparator11;
    private ToolStripDropDownButton toolStripDropDownButton4;
    private ToolStripMenuItem toolStripMenuItem12;
    private ToolStripMenuItem toolStripMenuItem13;
    private ToolStripMenuItem toolStripMenuItem14;
    private ToolStripMenuItem toolStripMenuItem15;
    private ToolStripMenuItem toolStripMenuItem16;
    private ToolStripMenuItem toolStripMenuItem17;
    private ToolStripButton toolStripButton8;
    private ToolStripButton editFiltersLibraryButton;
    private ToolStripButton editScheduleConfigsButton;
    private ToolStripButton schedulerButton;
    private ToolStripSeparator toolsSeparator;
    private ToolStripMenuItem editFiltersLibraryMenuItem;
    private ToolStripMenuItem editScheduleConfigsMenuItem;
    private ToolStripMenuItem schedulerMenuItem;
    private ToolStripSeparator toolsMenuSeparator;
    private ToolStripButton supportButton;
    private ToolStripMenuItem supportMenuItem;

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal MainForm()
    {
      // Runs before any field or control is set up in this constructor.
      RuntimeInitializer.Initialize();
      // Comparison state starts as an empty result, no nodes and empty paths, never null.
      this.comparisonResult = new ComparisonResult();
      this.comparisonNodes = new List<ComparisonNode>();
      this.sourceFilePath = string.Empty;
      this.targetFilePath = string.Empty;
      this.exportFilePath = string.Empty;
      this.tolerance = 1.0M;
      this.levelColors = new Color[7]
      {
        Color.DarkGray,
        Color.Silver,
        Color.LightGray,
        Color.AliceBlue,
        Color.White,
        Color.White,
        Color.White
      };
      // Every visibility assignment after this line uses a control field, so those assignments
      // must stay below this call.
      this.InitializeComponent();
      // The item is visible only when Common.IsRestrictedMode returns false.
      this.restrictedMenuItem.Visible = !Common.IsRestrictedMode();
      bool licenseValid = false;
      // Both arguments are passed by ref, so CheckLicense can set the license manager field and
      // the validity flag. The flag starts false, so it stays invalid unless CheckLicense sets it.
      Common.CheckLicense(ref this.licenseManager, ref licenseValid, this);
      if (!licenseValid)
      {
        // Throwing here means no form is handed back to the caller. No analytics session starts,
        // and no settings or folders are touched.
        throw new Exception(ObfuscatedStrings.Get(33090));
      }
      // The catch-all around the analytics setup means any failure leaves analyticsClient null and
      // construction goes on. Any later use of analyticsClient has to allow for null.
      try
      {
        // The installed product version is looked up from the folder of the running assembly and
        // used for both the app info and the product info.
        string installedTelbezoProductVersion = TELBEZO.Util.DebugTools.ProductInformation.GetInstalledTELBEZOProductVersion(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));
        Guid? productGuid = new Guid?(Common.GetProduct().Id);
        Guid? telbezoAppGuid = new Guid?(Common.AppGuid);
        if (productGuid.HasValue && telbezoAppGuid.HasValue)
        {
          TelbezoAppInfo telbezoAppInfo = new TelbezoAppInfo(telbezoAppGuid.Value, Common.GetAppName(), installedTelbezoProductVersion);
          TelbezoProductInfo telbezoProduct = new TelbezoProductInfo(productGuid.Value, Common.GetProduct().Name, installedTelbezoProductVersion);
          AutodeskAppInfo autodeskInfo = new AutodeskAppInfo(Common.GetHostAppName(), Common.GetHostAppVersion(), Common.GetHostAppBuild(), Common.GetHostAppLanguage());
          TelbezoUserInfo userInfo;
          // If reading the signed-in user throws, userInfo is set to null and the analytics client
          // is still created, only without user or organization details.
          try
          {
            TELBEZO.Authentication.Shared.Models.User signedInUser = new AddInAuthentication(ObfuscatedStrings.Get(33128), AuthenticationEnvironment.Production).GetSignedInUser();
            TelbezoOrganizationInfo organizationInfo = new TelbezoOrganizationInfo(signedInUser.OrganizationId, signedInUser.OrganizationName);
            userInfo = new TelbezoUserInfo(signedInUser.Id, signedInUser.Email, signedInUser.DisplayName, organizationInfo);
          }
          catch
          {
            userInfo = null;
          }
          this.analyticsClient = new AppAnalyticsClient(ObfuscatedStrings.Get(33204), telbezoAppInfo, telbezoProduct, autodeskInfo, userInfo);
          // The session starts only after the client has been built with its app, product, host
          // and user info.
          this.analyticsClient.StartSession();
        }
      }
      catch
      {
      }
      // The menu item and toolbar button both take the same support-settings flag, so they are
      // always shown or hidden together.
      this.supportMenuItem.Visible = TELBEZOSupportSettings.Default.TELBEZOSupportButtonVisible;
      this.supportButton.Visible = TELBEZOSupportSettings.Default.TELBEZOSupportButtonVisible;
      // Each tool is exposed twice, as a toolbar button and as a menu item. Both copies take the
      // same deployable-settings flag.
      DeployableModelCompareSettings compareDeployableSettings = Common.GetDeployableSettings();
      this.takeSnapshotMenuItem.Visible = compareDeployableSettings.ShowTakeSnapshotToolbarButton;
      this.takeSnapshotButton.Visible = compareDeployableSettings.ShowTakeSnapshotToolbarButton;
      this.editFiltersLibraryButton.Visible = compareDeployableSettings.ShowEditFiltersLibraryToolbarButton;
      this.editFiltersLibraryMenuItem.Visible = compareDeployableSettings.ShowEditFiltersLibraryToolbarButton;
      this.editScheduleConfigsButton.Visible = compareDeployableSettings.ShowEditScheduleConfigsToolbarButton;
      this.editScheduleConfigsMenuItem.Visible = compareDeployableSettings.ShowEditScheduleConfigsToolbarButton;
      this.schedulerButton.Visible = compareDeployableSettings.ShowSchedulerToolbarButton;
      this.schedulerMenuItem.Visible = compareDeployableSettings.ShowSchedulerToolbarButton;
      // The separators are shown if at least one of the three tool entries is shown. For example,
      // with filters false, schedule configs false and scheduler true, both separators stay
      // visible. With all three false, both are hidden so no separator sits next to nothing.
      if (compareDeployableSettings.ShowEditFiltersLibraryToolbarButton || compareDeployableSettings.ShowEditScheduleConfigsToolbarButton || compareDeployableSettings.ShowSchedulerToolbarButton)
      {
        this.toolsMenuSeparator.Visible = true;
        this.toolsSeparator.Visible = true;
      }
      else
      {
        this.toolsMenuSeparator.Visible = false;
        this.toolsSeparator.Visible = false;
      }
      this.commandInfo = new AddInRevitCommandInfo();
      // Both scheduler settings fields are filled through out parameters, so they are assigned
      // once this call returns.
      this.LoadSchedulerSettings(out this.callingAppSettings, out this.schedulerDefaultSettings);
      // Each working folder is created only if it is missing. A failed create is swallowed, so
      // later code may still find the folder absent.
      if (!Directory.Exists(compareDeployableSettings.ScheduledSnapshotLogFilesFolder))
      {
        try
        {
          Directory.CreateDirectory(compareDeployableSettings.ScheduledSnapshotLogFilesFolder);
        }
        catch
        {
        }
      }
      if (!Directory.Exists(compareDeployableSettings.SchedulerConfigurationsLibraryFolder))
      {
        try
        {
          Directory.CreateDirectory(compareDeployableSettings.SchedulerConfigurationsLibraryFolder);
        }
        catch
        {
        }
      }
      if (!Directory.Exists(compareDeployableSettings.SnapshotFiltersLibraryFolder))
      {
        try
        {
          Directory.CreateDirectory(compareDeployableSettings.SnapshotFiltersLibraryFolder);
        }
        catch
        {
        }
      }
      // This is the last step, so the early return just ends the constructor when the folder
      // already exists.
      if (Directory.Exists(compareDeployableSettings.WorkToDoFolder))
        return;
      try
      {
        // As with the other folders, an error here is ignored and does not stop the form from
        // being built.
        Directory.CreateDirectory(compareDeployableSettings.WorkToDoFolder);
      }
      catch
      {
      }
    }
  }
}
