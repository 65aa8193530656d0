/*
 * Builds and drives the main window of a Revit add-in that links project data with spreadsheets.
 * The constructor rejects a null Revit application and then checks the license, throwing if either
 * check fails. It then tries to start an analytics session, prepares the toolbar, the advanced
 * settings and the combo boxes, and subscribes to the project-data completion event. It ends by
 * calling OnUpdateStarted. ApplyProfileSettings rebuilds the listing for the source type chosen in
 * cb_ListingType and then applies saved user settings on top. State shared across calls includes
 * the static RevitApp, the FormLoaded flag and the analytics client, which may be null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

using Autodesk.Revit.DB;

using GcDropDown = Infragistics.Win.UltraWinEditors.UltraComboEditor;

using TELBEZO.Analytics.Shared;
using TELBEZO.Analytics.Shared.Models;
using TELBEZO.Licensing.Client;


using TELBEZO.Util.CommonDialogs;
using TELBEZO.Util.DebugTools;

namespace TELBEZO.RET.SpreadsheetLink
{
  internal partial class FormMain : System.Windows.Forms.Form
  {
    private readonly List<CategoryItem> m_CategoryList = new List<CategoryItem>();

    /// <summary>
    /// Static, so it is shared by every FormMain; each construction overwrites it with the latest
    /// application passed in.
    /// </summary>
    private static Autodesk.Revit.UI.UIApplication RevitApp;

    private bool m_ShownStartUpSpreadsheet;

    /// <summary>
    /// Being a set, adding the same parameter id twice keeps a single entry.
    /// </summary>
    private HashSet<int> m_SelectedParameterIds = new HashSet<int>();

    /// <summary>
    /// Filled in by reference through Common.CheckIfUserHasLicenseForProduct during construction.
    /// </summary>
    TELBEZO.Licensing.Client.LicenseManager LicenseManager;

    /// <summary>
    /// Stays null when the app configuration id or product id is missing, or when any analytics
    /// setup step throws, so every use must allow for null.
    /// </summary>
    private IAppAnalyticsClient AnalyticsClient;

    internal List<MultiCategoryScheduleParameters> Schedules
      = new List<MultiCategoryScheduleParameters>();

    private ListViewItem m_LastSelectedItem;

    /// <summary>
    /// The constructor sets this true only while the five room-export parameter combo boxes are
    /// initialized and resets it afterwards, so it reads false once construction ends.
    /// </summary>
    private bool FormLoaded
    {
      get
      {
        return m_FormLoaded;
      }
      set
      {
        m_FormLoaded = value;
      }
    }
    private bool m_FormLoaded = false;

    /// <summary>
    /// Gets the current CategoryItem
    /// </summary>
    private CategoryItem CurrentCategoryItem
    {
      get { return m_CurrentCategoryItem; }
      set { m_CurrentCategoryItem = value; }
    }
    private CategoryItem m_CurrentCategoryItem;

    private IContainer components;
    public ToolStrip toolStrip1;
    private ToolStripDropDownButton toolStripDropDownButton1;
    private ToolStripMenuItem toolStripMenuItem1;
    private ToolStripMenuItem toolStripMenuItem2;
    private ToolStripSeparator toolStripSeparator1;
    private ToolStripMenuItem toolStripMenuItem3;
    private ToolStripSeparator toolStripSeparator2;
    private ToolStripMenuItem toolStripMenuItem4;
    private ToolStripMenuItem toolStripMenuItem5;
    private ToolStripSeparator toolStripSeparator3;
    private ToolStripMenuItem toolStripMenuItem6;
    private ToolStripButton toolStripButton1;
    private ToolStripButton toolStripButton2;
    private ToolStripSeparator toolStripSeparator4;
    private ToolStripButton toolStripButton3;
    private ToolStripButton toolStripButton4;
    private ListView listView1;
    private ColumnHeader columnHeader1;
    private Button button1;
    private Button button2;
    private Button button3;
    private Button button4;
    private Button button5;
    private Button button6;
    private TabControl tabControl1;
    private TabPage tabPage1;
    private TabPage tabPage2;
    private Button button7;
    private Button button8;
    private Button button9;
    private Button button10;
    private GroupBox groupBox1;
    private ComboBox comboBox1;
    private ComboBox comboBox2;
    private ComboBox comboBox3;
    private ComboBox comboBox4;
    private ComboBox comboBox5;
    private ComboBox comboBox6;
    private ComboBox comboBox7;
    private ComboBox comboBox8;
    private ComboBox comboBox9;
    private Label label1;
    private CheckBox checkBox1;
    private CheckBox checkBox2;
    private CheckBox checkBox3;
    private CheckBox checkBox4;
    private GroupBox groupBox2;
    private ComboBox comboBox10;
    private CheckBox checkBox5;
    private CheckBox checkBox6;
    private ComboBox comboBox11;
    private ComboBox comboBox12;
    private ComboBox comboBox13;
    private ComboBox comboBox14;
    private GroupBox groupBox3;
    private ComboBox comboBox15;
    private CheckBox checkBox7;
    private ComboBox comboBox16;
    private CheckBox checkBox8;
    private Label label2;
    private Label label3;
    private ImageList imageList1;
    private ToolTip toolTip1;
    private CheckBox checkBox9;
    private ToolStripSeparator toolStripSeparator5;
    private GcDropDown ultraComboEditor1;
    private ToolStripMenuItem toolStripMenuItem7;
    private ToolStripDropDownButton tsddb_FileLogging;
    private Label label4;
    private ToolStripButton toolStripButton5;
    private Label label5;
    private Label label6;
    private ListView listView2;
    private ColumnHeader columnHeader2;
    private ListView listView3;
    private ColumnHeader columnHeader3;
    private ToolStripMenuItem toolStripMenuItem8;
    private ToolStripMenuItem toolStripMenuItem9;
    private ToolStripMenuItem toolStripMenuItem10;
    private ToolStripMenuItem toolStripMenuItem11;
    private ToolStripDropDownButton toolStripDropDownButton2;
    private ToolStripMenuItem toolStripMenuItem12;
    private ToolStripMenuItem toolStripMenuItem13;
    private ToolStripDropDownButton toolStripDropDownButton3;
    private ToolStripMenuItem toolStripMenuItem14;
    private ToolStripMenuItem toolStripMenuItem15;
    private ToolStripMenuItem tsb_DistributionAdd;
    private TabPage tabPage3;
    private RadioButton radioButton1;
    private RadioButton radioButton2;
    private Label label7;
    private ComboBox cb_AdvancedSettings_ExportRooms_RoomNamePhase;
    private CheckBox checkBox10;
    private ToolStripMenuItem toolStripMenuItem16;
    private ToolStripMenuItem toolStripMenuItem17;
    private ToolStripMenuItem toolStripMenuItem18;
    private ToolStripMenuItem toolStripMenuItem19;
    private ToolStripMenuItem toolStripMenuItem20;
    private ToolStripButton toolStripButton6;
    private ToolStripButton tsb_SupportButton;
    private ToolStripMenuItem toolStripTELBEZOSupportButton;
    private Label lbl_ParameterGroup;
    private GcDropDown gcb_ParameterGroup;
    private ListView lv_CategoriesParameters;
    private ColumnHeader columnHeader4;
    private ComboBox cb_ListingType;
    private Button button11;
    private Button button12;
    private Label label9;
    private ComboBox cb_AdvancedSettings_ExportRooms_RoomBaseLevel;
    private RadioButton radioButton3;
    private RadioButton radioButton4;
    private Label label10;
    private ComboBox cb_AdvancedSettings_ExportRooms_RoomGroup;
    private RadioButton radioButton5;
    private RadioButton radioButton6;
    private Label label11;
    private ComboBox cb_AdvancedSettings_ExportRooms_RoomDepartment;
    private RadioButton radioButton7;
    private RadioButton radioButton8;
    private Label label12;
    private ComboBox cb_AdvancedSettings_ExportRooms_RoomNumberPhase;
    private Panel panel1;
    private RadioButton radioButton9;
    private RadioButton radioButton10;
    private Panel panel2;
    private Panel panel3;
    private Panel panel4;
    private Panel panel5;
    private CheckBox checkBox11;
    private CheckBox checkBox12;

    /// <summary>
    /// Main form constructor
    /// </summary>
    /// <param name="revitApplication">The Revit application.</param>
    /// <exception cref="System.ArgumentNullException">revitApplication</exception>
    internal FormMain(Autodesk.Revit.UI.UIApplication revitApplication)
    {
      // Runs before the argument check so the designer controls exist, such as tsb_DistributionAdd
      // and the support buttons used below.
      InitializeComponent();

      #region Required for backwards compatibility
      if (revitApplication == null)
      {
        throw new ArgumentNullException("revitApplication");
      }
      // Assigned before the license check, so even a failed construction has already replaced the
      // shared static value.
      RevitApp = revitApplication;
      // The distribution entry is shown only when Revit does not report the new UI.
      if (Common.IsRevitNewUI())
      {
        tsb_DistributionAdd.Visible = false;
      }
      else
      {
        tsb_DistributionAdd.Visible = true;
      }
      //Initialize the License Manager
      Boolean initializationOK = false;
      // The helper sets initializationOK by reference; if it stays false the constructor throws
      // and the form is never usable.
      Common.CheckIfUserHasLicenseForProduct
      (
        ref LicenseManager
      , ref initializationOK
      , this
      );
      if (!initializationOK)
      {
        throw new Exception("The License Manager was not initialized.");
      }
      #endregion
      #region If analyticsClient exsists, Start for Session

      // The empty catch means an analytics failure never stops the form from opening; it only
      // leaves AnalyticsClient null.
      try
      {
        //Initialize the Analytics Client
        var telbezoProductVersion = TELBEZO.Util.DebugTools.ProductInformation.GetInstalledTELBEZOProductVersion(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));

        // The null-conditional yields a null id when no app configuration is returned, which skips
        // analytics through the check below.
        var appId = Common.GetAppConfiguration()?.Id;
        var productId = Common.ProductId;

        if (appId != null && productId != null)
        {
          // The product id is passed to TelbezoAppInfo and the app configuration id to
          // TelbezoProductInfo, the reverse of what the names suggest; keep the order as it stands
          // unless the receiving side changes too.
          var app = new TelbezoAppInfo
            ((Guid)productId, Common.GetRevitBaseVersionName(), telbezoProductVersion);

          var product = new TelbezoProductInfo
            ((Guid)appId, Common.GetAppConfiguration()?.Name, telbezoProductVersion);

          var autodesk = new AutodeskAppInfo(Common.GetRevitBaseVersion(),
            Common.GetUserCountry(), Common.GetUserLanguage(), Common.GetAutodeskLanguage());

          // User details are optional; if getting the signed-in user or building its info throws,
          // userInfo falls back to null and the client is still created without a user.
          TelbezoUserInfo userInfo = null;
          try
          {
            var telbezoUser = new TELBEZO.Authentication.AddIns.AddInAuthentication("SpreadsheetLink", TELBEZO.Authentication.Shared.AuthenticationEnvironment.Production).GetSignedInUser();

            var userOrganization = new TELBEZO.Analytics.Shared.Models.TelbezoOrganizationInfo(telbezoUser.OrganizationId, telbezoUser.OrganizationName);
            userInfo = new TELBEZO.Analytics.Shared.Models.TelbezoUserInfo(telbezoUser.Id, telbezoUser.Email, telbezoUser.DisplayName, userOrganization);
          }
          catch
          {
            userInfo = null;
          }

          AnalyticsClient = new TELBEZO.Analytics.Client.AppAnalyticsClient("SpreadsheetLink", app, product, autodesk, userInfo);
          // A session starts only after the client is constructed with all four info objects.
          AnalyticsClient.StartSession();
        }
      }
      catch { }
      #endregion
      #region Set Support Link Visible
      // One setting drives both the menu entry and the toolbar button, so they are always shown or
      // hidden together.
      toolStripTELBEZOSupportButton.Visible = TELBEZOSupportSettings.Default.TELBEZOSupportButtonVisible;
      tsb_SupportButton.Visible = TELBEZOSupportSettings.Default.TELBEZOSupportButtonVisible;
      #endregion
      InitializeAdvancedSettingsBar();
      #region Populate ComboBoxes
      // The listing combo is initialized before AddListingOptions fills it with choices.
      ComboBoxFunctions.InitializeComboBox(cb_ListingType);
      AddListingOptions();
      #endregion
      FormLoaded = true;
      #region Populate ComboBoxes
      // These five calls run while FormLoaded is true, so any code that reads the flag during this
      // step sees it set.
      ComboBoxFunctions.InitializeParameterComboBox(cb_AdvancedSettings_ExportRooms_RoomNamePhase);
      ComboBoxFunctions.InitializeParameterComboBox(cb_AdvancedSettings_ExportRooms_RoomNumberPhase);
      ComboBoxFunctions.InitializeParameterComboBox(cb_AdvancedSettings_ExportRooms_RoomDepartment);
      ComboBoxFunctions.InitializeParameterComboBox(cb_AdvancedSettings_ExportRooms_RoomGroup);
      ComboBoxFunctions.InitializeParameterComboBox(cb_AdvancedSettings_ExportRooms_RoomBaseLevel);
      #endregion
      // Reset here, so the flag is false for all later user interaction.
      FormLoaded = false;
      tsddb_FileLogging.DropDownItemClicked += tsddb_FileLogging_DropDownItemClicked;
      // The handler is attached to the instance returned by Common.GetMainUtilityInstance, so this
      // form is called back when that instance raises GetProjectDataCompletedEvent.
      Common.GetMainUtilityInstance().GetProjectDataCompletedEvent += Common_GetProjectDataCompletedEvent;
      // Called last, after every control, handler and combo box above has been prepared.
      OnUpdateStarted();
    }

    /// <summary>
    /// Sets up the listing for the selected source type and applies the given settings
    /// </summary>
    /// <param name="settings"></param>
    private void ApplyProfileSettings(UserSettings2DS settings)
    {
      // The source type comes from the current selection in cb_ListingType, for example Schedules,
      // Categories or Types.
      SourceType selectedArg = ComboBoxFunctions.GetSelectedSourceType(cb_ListingType);
      // The parameter group controls are hidden only for Schedules; for Categories or Types they
      // are shown.
      bool visibility = !(selectedArg == SourceType.Schedules);
      SetParameterGroupVisible(visibility);
      // Old rows are removed first so the refill below never mixes entries from two source types.
      lv_CategoriesParameters.Items.Clear();
      switch (selectedArg)
      {
        case SourceType.Categories:
          // Guarded so a list view with no columns skips the header rename instead of failing on
          // Columns[0].
          if (lv_CategoriesParameters.Columns.Count > 0 && lv_CategoriesParameters.Columns[0] != null)
          {
            lv_CategoriesParameters.Columns[0].Text = "Categories";
          }
          // The false argument fills the list for plain categories; the Types case passes true to
          // the same method.
          FillCategoriesList(false);
          break;
        case SourceType.Types:
          if (lv_CategoriesParameters.Columns.Count > 0 && lv_CategoriesParameters.Columns[0] != null)
          {
            lv_CategoriesParameters.Columns[0].Text = "Types";
          }
          FillCategoriesList(true);
          break;
        case SourceType.Schedules:
          if (lv_CategoriesParameters.Columns.Count > 0 && lv_CategoriesParameters.Columns[0] != null)
          {
            lv_CategoriesParameters.Columns[0].Text = "Schedules";
          }
          // Schedules use their own fill method rather than FillCategoriesList.
          FillSchedulesList();
          break;
      }
      // Runs after the list is refilled so the settings are applied to the new rows; for a source
      // type with no case above, the list stays empty and the settings are still applied.
      ApplyUserSettings(settings);
    }

    /// <summary>
    /// Keeps the parameter group label and its dropdown in step, so one is never visible without
    /// the other.
    /// </summary>
    private void SetParameterGroupVisible(bool visible)
    {
      lbl_ParameterGroup.Visible = visible;
      gcb_ParameterGroup.Visible = visible;
    }
  }
}
