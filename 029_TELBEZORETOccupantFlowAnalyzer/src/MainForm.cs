/*
 * Builds the main window of a Revit add-in and runs its start-up checks in a fixed order. The
 * steps are: build the designer controls, adjust them for the edition, refuse to open without a
 * license, then try to start an analytics session. The file path and the start and end points are
 * kept in fields behind properties. Their setters mirror each value into a text box or label, so
 * the screen stays in step with the stored state. The start and end getters hand out copies rather
 * than the stored objects. The rest of the class is designer-generated control fields.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using TELBEZO.Analytics.Client;
using TELBEZO.Analytics.Shared;
using TELBEZO.Analytics.Shared.Models;
using TELBEZO.Util.DebugTools;

namespace TELBEZO.RET.OccupantFlowAnalyzer
{
	internal partial class MainForm : Form
	{
		/// <summary>
		/// The drag fields get their starting values, -1 and an empty rectangle, before
		/// InitializeComponent builds the controls.
		/// </summary>
		internal MainForm()
		{
			this.dragIndex = -1;
			this.dragBox = Rectangle.Empty;
			this.InitializeComponent();
			// checkBox5 is hidden in every edition, unlike the menu item below, which depends on
			// Common.IsFree.
			this.checkBox5.Visible = false;
			// toolStripMenuItem13 is shown only when Common.IsFree is false.
			if (Common.IsFree)
			{
				this.toolStripMenuItem13.Visible = false;
			}
			else
			{
				this.toolStripMenuItem13.Visible = true;
			}
			// allowAppToRun starts false, so the form is refused unless CheckLicense sets it to
			// true. CheckLicense also fills licenseManager through its ref argument.
			bool allowAppToRun = false;
			Common.CheckLicense(ref this.licenseManager, ref allowAppToRun, this);
			// Throwing here means no form object reaches the caller. The error text tells the user
			// to open the add-in inside Revit to activate the license.
			if (!allowAppToRun)
			{
				throw new Exception("This add-in requires a valid Quick Select 2021 license in order to run. Please open the add-in within Revit to activate your license.");
			}
			// Any exception during analytics setup is swallowed by the empty catch. The form still
			// opens, and analyticsClient stays null.
			try
			{
				// The version comes from the folder of the running assembly. The same string is
				// passed to both the app info and the product info below.
				string telbeZoProductVersion = ProductInformation.GetInstalledTELBEZOProductVersion(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location));
				Guid? productGuid = new Guid?(Common.DeploymentData.Id);
				Guid? appGuid = new Guid?(Common.ProductGuid);
				if (productGuid != null && appGuid != null)
				{
					TelbezoAppInfo telbezoAppInfo = new TelbezoAppInfo(appGuid.Value, Common.GetToolName(), telbeZoProductVersion);
					TelbezoProductInfo telbezoProductInfo = new TelbezoProductInfo(productGuid.Value, Common.DeploymentData.Name, telbeZoProductVersion);
					AutodeskAppInfo autodeskAppInfo = new AutodeskAppInfo(Common.GetVersionNumber(), Common.GetSubVersionNumber(), Common.GetRevitVersion(), Common.GetLanguage());
					TelbezoUserInfo telbezoUserInfo;
					// A failed sign-in lookup does not stop analytics. The session starts with
					// null user info instead.
					try
					{
						TELBEZO.Authentication.Shared.Models.User signedInUser = new TELBEZO.Authentication.AddIns.AddInAuthentication("TELBEZO QuickSelect 2021", TELBEZO.Authentication.Shared.AuthenticationEnvironment.Production).GetSignedInUser();
						TelbezoOrganizationInfo telbezoOrganizationInfo = new TelbezoOrganizationInfo(signedInUser.OrganizationId, signedInUser.OrganizationName);
						telbezoUserInfo = new TelbezoUserInfo(signedInUser.Id, signedInUser.Email, signedInUser.DisplayName, telbezoOrganizationInfo);
					}
					catch
					{
						telbezoUserInfo = null;
					}
					this.analyticsClient = new AppAnalyticsClient("YOUR_ANALYTICS_APP_KEY", telbezoAppInfo, telbezoProductInfo, autodeskAppInfo, telbezoUserInfo);
					// The session starts as soon as the client is built, so it covers the whole
					// life of the form.
					this.analyticsClient.StartSession();
				}
			}
			catch
			{
			}
			// The menu entry and the toolbar button share one settings flag, so they are always
			// shown or hidden together.
			this.supportToolStripMenuItem.Visible = TELBEZO.Util.CommonDialogs.TELBEZOSupportSettings.Default.TELBEZOSupportButtonVisible;
			this.supportToolStripButton.Visible = TELBEZO.Util.CommonDialogs.TELBEZOSupportSettings.Default.TELBEZOSupportButtonVisible;
			this.commandInfo = new AddInRevitCommandInfo();
		}

		/// <summary>
		/// The setter writes only the file name, not the folder, into fileNameTextBox. For example,
		/// a path ending in "plans\level2.csv" shows as "level2.csv".
		/// </summary>
		private string FilePath
		{
			get
			{
				return this.filePath;
			}
			set
			{
				this.filePath = value;
				this.fileNameTextBox.Text = Path.GetFileName(this.filePath);
			}
		}

		/// <summary>
		/// The getter builds a new LevelPoint from the stored elevation and location, so a caller
		/// that changes the result leaves startPoint unchanged. It returns null when no point is
		/// set. The setter shows "ERROR" in the label for null. Otherwise it formats the point with
		/// the units of the document from Common.GetActiveDocument(false).
		/// </summary>
		private LevelPoint StartPoint
		{
			get
			{
				if (this.startPoint != null)
				{
					return new LevelPoint(this.startPoint.Elevation, this.startPoint.PointLocation);
				}
				return null;
			}
			set
			{
				this.startPoint = value;
				this.startPointLabel.Text = ((value == null) ? "ERROR" : value.ToDisplayString(Common.GetActiveDocument(false).GetUnits()));
			}
		}

		/// <summary>
		/// Works the same way as StartPoint: a copy or null on read, and the label reads "ERROR"
		/// when set to null.
		/// </summary>
		private LevelPoint EndPoint
		{
			get
			{
				if (this.endPoint != null)
				{
					return new LevelPoint(this.endPoint.Elevation, this.endPoint.PointLocation);
				}
				return null;
			}
			set
			{
				this.endPoint = value;
				this.endPointLabel.Text = ((value == null) ? "ERROR" : value.ToDisplayString(Common.GetActiveDocument(false).GetUnits()));
			}
		}

		/// <summary>
		/// Created at the end of the constructor, after the license check and analytics setup.
		/// </summary>
		internal AddInRevitCommandInfo commandInfo;

		internal Autodesk.Revit.UI.ExternalEvent externalEvent;

		private Autodesk.Revit.DB.Document document;

		/// <summary>
		/// Read and written through StartPoint, which keeps startPointLabel in step.
		/// </summary>
		private LevelPoint startPoint;

		/// <summary>
		/// Read and written through EndPoint, which keeps endPointLabel in step.
		/// </summary>
		private LevelPoint endPoint;

		/// <summary>
		/// Written through FilePath so fileNameTextBox always shows the current name.
		/// </summary>
		private string filePath;

		/// <summary>
		/// Starts at -1 in the constructor.
		/// </summary>
		private int dragIndex;

		/// <summary>
		/// Starts as Rectangle.Empty in the constructor.
		/// </summary>
		private Rectangle dragBox;

		/// <summary>
		/// Filled by Common.CheckLicense through its ref parameter.
		/// </summary>
		private TELBEZO.Licensing.Client.LicenseManager licenseManager;

		/// <summary>
		/// Stays null when the analytics setup throws. Code that uses it should expect null.
		/// </summary>
		private IAppAnalyticsClient analyticsClient;

		/// <summary>
		/// The designer container for components built by InitializeComponent.
		/// </summary>
		private IContainer components;

		public ToolStrip toolStrip;

		private ToolStripDropDownButton toolStripDropDownButton;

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

		public StatusStrip statusStrip;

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

		private GroupBox groupBox1;

		private Button button1;

		private Button button2;

		private ListBox listBox;

		private Button button3;

		private RadioButton radioButton1;

		private RadioButton radioButton2;

		private RadioButton radioButton3;

		private ComboBox comboBox1;

		private RadioButton radioButton4;

		private GroupBox groupBox2;

		private ElementCollectionInterface elementCollectionInterface1;

		private Button button4;

		private Button button5;

		private TabControl tabControl;

		private TabPage tabPage1;

		private TabPage tabPage2;

		private GroupBox groupBox3;

		private Panel panel1;

		private CheckBox checkBox1;

		private CheckBox checkBox2;

		private Label label1;

		private Label label2;

		private ComboBox comboBox2;

		private DataGridView dataGridView;

		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn;

		private DataGridViewComboBoxColumn dataGridViewComboBoxColumn;

		private DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn;

		private Button button6;

		private CheckBox checkBox3;

		private Button button7;

		private Button button8;

		private CheckBox checkBox4;

		private RadioButton radioButton5;

		private RadioButton radioButton6;

		private RadioButton radioButton7;

		private GroupBox groupBox4;

		private Button button9;

		/// <summary>
		/// Its text is set by the FilePath setter.
		/// </summary>
		private TextBox fileNameTextBox;

		private RadioButton radioButton8;

		private Label label3;

		private Label label4;

		private Label label5;

		private ComboBox comboBox3;

		private ComboBox comboBox4;

		private RadioButton radioButton9;

		private ToolStripMenuItem toolStripMenuItem17;

		private ToolStripMenuItem toolStripMenuItem18;

		private ToolStripButton toolStripButton12;

		private ToolStripButton toolStripButton13;

		private ToolStripProgressBar progressBar;

		private ToolStripStatusLabel statusLabel;

		/// <summary>
		/// Fully qualified to pick the Windows Forms timer, which raises Tick on the UI thread.
		/// </summary>
		private System.Windows.Forms.Timer timer;

		/// <summary>
		/// Hidden in the constructor right after the controls are built.
		/// </summary>
		private CheckBox checkBox5;

		private TabPage tabPage3;

		private GroupBox groupBox5;

		private Panel panel2;

		private GroupBox groupBox6;

		private ComboBox comboBox5;

		private TextBox textBox1;

		private RadioButton radioButton10;

		private RadioButton radioButton11;

		private GroupBox groupBox7;

		private ComboBox comboBox6;

		private TextBox textBox2;

		private RadioButton radioButton12;

		private RadioButton radioButton13;

		private CheckBox checkBox6;

		private GroupBox groupBox8;

		private ElementCollectionInterface elementCollectionInterface2;

		private Button button10;

		private TabPage tabPage4;

		/// <summary>
		/// Its text is set by the StartPoint setter: a formatted point, or "ERROR" for null.
		/// </summary>
		private Label startPointLabel;

		private Button button11;

		private Button button12;

		private Button button13;

		/// <summary>
		/// Its text is set by the EndPoint setter: a formatted point, or "ERROR" for null.
		/// </summary>
		private Label endPointLabel;

		private GroupBox groupBox9;

		private ComboBox comboBox7;

		private Label label6;

		private GroupBox groupBox10;

		private RadioButton radioButton14;

		private RadioButton radioButton15;

		private RadioButton radioButton16;

		private Label label7;

		private Button button14;

		private GroupBox groupBox11;

		private Label label8;

		private TextBox textBox3;

		private RadioButton radioButton17;

		private RadioButton radioButton18;

		private RadioButton radioButton19;

		private Label label9;

		private ContextMenuStrip contextMenuStrip1;

		private ToolStripMenuItem toolStripMenuItem19;

		private ToolStripMenuItem toolStripMenuItem20;

		private ContextMenuStrip contextMenuStrip2;

		private ToolStripMenuItem toolStripMenuItem21;

		private ToolStripMenuItem toolStripMenuItem22;

		private Panel panel3;

		private RadioButton radioButton20;

		private RadioButton radioButton21;

		/// <summary>
		/// Its visibility comes from the support settings flag in the constructor.
		/// </summary>
		private ToolStripButton supportToolStripButton;

		/// <summary>
		/// Shares the same settings flag as supportToolStripButton.
		/// </summary>
		private ToolStripMenuItem supportToolStripMenuItem;

		private Button button15;

		private Button button16;

		private ComboBox comboBox8;

		private Label label10;
	}
}
