/*
 * Hosts the renumbering add-in's main window inside Revit and routes each toolbar or tab request
 * into a renumbering command against the active document. The constructor checks the license and
 * aborts with an exception if it is invalid, starts an analytics session on a best-effort basis,
 * then fills the phase list from the active document. A request goes through RunCommand, which
 * disables the form and either runs ExecuteCommand at once or, in add-in mode, stores the command
 * in commandInfo and raises ExternalCommandEvent so Revit can run it later in its API context.
 * ExecuteCommand checks the license, resets shared state in Common and dispatches on the command
 * value, reporting any exception through Common.ManageGeneralException.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using TELBEZO.Util.CommonDialogs;

namespace TELBEZO.RET.Renumbering
{
    internal partial class MainForm : System.Windows.Forms.Form
    {
        #region Fields

        /// <summary>
        /// Holds the last requested command between RunCommand and the later handling of
        /// ExternalCommandEvent; created once in the constructor and read through GetCommandInfo.
        /// </summary>
        private AddInRevitCommandInfo commandInfo;
        /// <summary>
        /// Must be assigned from outside before RunCommand is used in add-in mode, since the
        /// constructor never sets it.
        /// </summary>
        internal Autodesk.Revit.UI.ExternalEvent ExternalCommandEvent;
        /// <summary>
        /// Filled by Common.CreateLicenseManager through a ref argument, and checked again on every
        /// ExecuteCommand call.
        /// </summary>
        private TELBEZO.Licensing.Client.LicenseManager licenseManager;
        /// <summary>
        /// Stays null when analytics setup fails or the product or app id is unknown.
        /// </summary>
        private TELBEZO.Analytics.Shared.IAppAnalyticsClient analyticsClient;
        private IContainer components;
        public ToolStrip MainToolStrip;
        private ToolStripDropDownButton helpDropDownButton;
        private ToolStripMenuItem fileMenuItem;
        private ToolStripMenuItem renumberMenuItem;
        private ToolStripMenuItem settingsMenuItem;
        private ToolStripSeparator firstSeparator;
        private ToolStripMenuItem reportMenuItem;
        private ToolStripSeparator secondSeparator;
        private ToolStripMenuItem exportMenuItem;
        private ToolStripButton printButton;
        private ToolStripButton refreshButton;
        private ToolStripButton selectButton;
        private ToolStripButton undoButton;
        private ToolStripSeparator thirdSeparator;
        private ToolStripButton numberRoomsButton;
        private ToolStripButton numberAreasButton;
        private ToolStripButton numberSpacesButton;
        private ToolStripSeparator fourthSeparator;
        private ToolStripButton numberDoorsButton;
        private ToolStripMenuItem sheetsMenuItem;
        private ToolStripMenuItem gridsMenuItem;
        private ToolStripMenuItem levelsMenuItem;
        private ToolStripMenuItem detailNumbersMenuItem;
        private ToolStripMenuItem elementsMenuItem;
        private ToolStripSeparator fifthSeparator;
        private ToolStripMenuItem optionsMenuItem;
        private ToolStripButton copyButton;
        private ToolStripMenuItem aboutMenuItem;
        private ToolStripSeparator sixthSeparator;
        private ToolStripButton pasteButton;
        private ToolStripSeparator seventhSeparator;
        private ToolStripMenuItem licenseMenuItem;
        private ToolStripMenuItem helpMenuItem;
        private ToolStripMenuItem contactMenuItem;
        private ToolStripMenuItem updateMenuItem;
        private ToolStripButton cutButton;
        private ToolStripButton supportButton;
        private ToolStripMenuItem supportMenuItem;
        /// <summary>
        /// Each renumbering tab repeats the same set of controls: prefix, start, suffix and step
        /// boxes, sort and skip options, status, count and hint labels, and an apply button.
        /// </summary>
        private TabPage roomsTab;
        private TextBox roomPrefixBox;
        private TextBox roomStartBox;
        private TextBox roomSuffixBox;
        private TextBox roomStepBox;
        private Label roomPrefixLabel;
        private Label roomSuffixLabel;
        internal Label roomPreviewLabel;
        private CheckBox roomSortCheckBox;
        private CheckBox roomSkipCheckBox;
        private Label roomStatusLabel;
        private Label roomCountLabel;
        private Label roomHintLabel;
        private Button roomApplyButton;
        private TabPage areasTab;
        private TextBox areaPrefixBox;
        private TextBox areaStartBox;
        private TextBox areaSuffixBox;
        private TextBox areaStepBox;
        private Label areaPrefixLabel;
        private Label areaSuffixLabel;
        private CheckBox areaSortCheckBox;
        private CheckBox areaSkipCheckBox;
        private Label areaStatusLabel;
        private Label areaCountLabel;
        private Label areaHintLabel;
        private Button areaApplyButton;
        private TabPage spacesTab;
        private CheckBox spaceSortCheckBox;
        private TextBox spacePrefixBox;
        private TextBox spaceStartBox;
        private TextBox spaceSuffixBox;
        private TextBox spaceStepBox;
        private Label spacePrefixLabel;
        private Label spaceSuffixLabel;
        private CheckBox spaceSkipCheckBox;
        private CheckBox spaceCheckBox;
        private Label spaceStatusLabel;
        private Label spaceCountLabel;
        private Label spaceHintLabel;
        private Button spaceApplyButton;
        private TabPage doorsTab;
        private TextBox doorPrefixBox;
        private TextBox doorStartBox;
        private TextBox doorSuffixBox;
        private Label doorPrefixLabel;
        private GroupBox doorOptionsGroupBox;
        private TextBox doorStepBox;
        private Label doorStepLabel;
        private CheckBox doorSortCheckBox;
        private GroupBox doorPhaseGroupBox;
        private ComboBox phaseComboBox;
        private Label phaseLabel;
        private RadioButton doorNewPhaseRadio;
        private RadioButton doorExistingPhaseRadio;
        private Label doorStatusLabel;
        private Label doorCountLabel;
        private Label doorHintLabel;
        private Button doorApplyButton;
        private Label doorSortLabel;
        private CheckBox doorFlipCheckBox;
        private RadioButton doorAscendingRadio;
        private RadioButton doorDescendingRadio;
        private TabPage gridsTab;
        private TextBox gridPrefixBox;
        private TextBox gridStartBox;
        private TextBox gridSuffixBox;
        private TextBox gridStepBox;
        private Label gridPrefixLabel;
        private Label gridSuffixLabel;
        private CheckBox gridSortCheckBox;
        private CheckBox gridSkipCheckBox;
        private Label gridStatusLabel;
        private Label gridCountLabel;
        private Label gridHintLabel;
        private Button gridApplyButton;
        private TabPage levelsTab;
        private Label levelHintLabel;
        private Button levelApplyButton;
        private TextBox levelPrefixBox;
        private TextBox levelStartBox;
        private TextBox levelSuffixBox;
        private TextBox levelStepBox;
        private Label levelPrefixLabel;
        private CheckBox levelSortCheckBox;
        private CheckBox levelSkipCheckBox;
        private Label levelStatusLabel;
        private Label levelCountLabel;
        private Label levelSuffixLabel;
        private TabPage elementsTab;
        private TextBox elementPrefixBox;
        private TextBox elementStartBox;
        private TextBox elementSuffixBox;
        private TextBox elementStepBox;
        private Label elementPrefixLabel;
        private Label elementSuffixLabel;
        private CheckBox elementSortCheckBox;
        private CheckBox elementSkipCheckBox;
        private Label elementStatusLabel;
        private Label elementCountLabel;
        private Label elementHintLabel;
        private Button elementApplyButton;
        private TabControl mainTabControl;
        /// <summary>
        /// Detail-number settings use NumericUpDown controls, so their values are numeric and kept
        /// in range by the control rather than parsed from text.
        /// </summary>
        private NumericUpDown detailStartUpDown;
        private Label detailStartLabel;
        private Label detailStepLabel;
        private NumericUpDown detailStepUpDown;
        private Label detailDigitsLabel;
        private NumericUpDown detailDigitsUpDown;
        private NumericUpDown detailPrefixUpDown;
        private Label detailPrefixLabel;
        private NumericUpDown detailSuffixUpDown;
        private Label detailSuffixLabel;

        #endregion Fields

        #region Constructors (1)

        internal MainForm()
        {
			InitializeComponent();
			// Publishes this instance through Common before the license check, so
			// Common.ActiveMainForm already refers to this form even when the constructor throws
			// below.
			Common.ActiveMainForm = this;

			// Has the same effect as setting Visible to the negation of Common.HideLicenseMenu().
			if (Common.HideLicenseMenu())
                this.licenseMenuItem.Visible = false;
            else
                this.licenseMenuItem.Visible = true;

            bool validLicense = false;
            // Both arguments are outputs: the callee assigns the manager and sets validLicense,
            // which starts false so it counts as invalid unless the callee sets it.
            Common.CreateLicenseManager(ref licenseManager, ref validLicense, this);
            if (!validLicense)
                throw new Exception(RenumberingStrings.InvalidCosLicense);

            // All analytics setup sits in a try with an empty catch, so any failure here leaves
            // analyticsClient null and the form still opens.
            try
            {
                // The version is read from the folder holding this assembly, and the same value is
                // reported as both the app version and the product version.
                var fileVersion = TELBEZO.Util.DebugTools.ProductInformation.GetInstalledTELBEZOProductVersion(System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location));
                var telbezoProductId = Common.GetProduct()?.Id;
                Guid? telbezoAppId = Common.AppId;
                // A session starts only when both the product id and the app id are known;
                // otherwise analyticsClient stays null.
                if (telbezoProductId.HasValue && telbezoAppId.HasValue)
                {
                    var telbezoAppInfo = new TELBEZO.Analytics.Shared.Models.TelbezoAppInfo(telbezoAppId.Value, Common.GetAppName(), fileVersion);
                    var telbezoProductInfo = new TELBEZO.Analytics.Shared.Models.TelbezoProductInfo(telbezoProductId.Value, Common.GetProduct()?.Name, fileVersion);
                    var autodeskAppInfo = new TELBEZO.Analytics.Shared.Models.AutodeskAppInfo(Common.GetRevitProductName(), Common.GetRevitVersionName(), Common.GetRevitVersionNumber(), Common.GetRevitBuild());

                    TELBEZO.Analytics.Shared.Models.TelbezoUserInfo userInfo;
                    // Looking up the signed-in user may fail independently; userInfo then becomes
                    // null and the session still starts.
                    try
                    {
                        var telbezoUser = new TELBEZO.Authentication.AddIns.AddInAuthentication("renumbering", TELBEZO.Authentication.Shared.AuthenticationEnvironment.Production).GetSignedInUser();
                        var telbezoOrganizationInfo = new TELBEZO.Analytics.Shared.Models.TelbezoOrganizationInfo(telbezoUser.OrganizationId, telbezoUser.OrganizationName);
                        userInfo = new TELBEZO.Analytics.Shared.Models.TelbezoUserInfo(telbezoUser.Id, telbezoUser.Email, telbezoUser.DisplayName, telbezoOrganizationInfo);
                    }
                    catch
                    {
                        userInfo = null;
                    }
                    analyticsClient = new TELBEZO.Analytics.Client.AppAnalyticsClient("TELBEZO.RET.Renumbering2019", telbezoAppInfo, telbezoProductInfo, autodeskAppInfo, userInfo);
                    analyticsClient.StartSession();
                }
            }
            catch
            {
            }

            // Show or hide TELBEZO Support Items from Settings
            this.supportMenuItem.Visible = TELBEZOSupportSettings.Default.TELBEZOSupportButtonVisible;
            // One setting controls both the menu item and the toolbar button, so they are always
            // shown or hidden together.
            this.supportButton.Visible = TELBEZOSupportSettings.Default.TELBEZOSupportButtonVisible;

            commandInfo = new AddInRevitCommandInfo();
            // Queries the active Revit document, so a document must be open when the form is
            // built.
            LoadPhases();

            elementStepBox.Focus();
        }

        #endregion Constructors

        #region Methods (80)

        // Public Methods (2)

        internal AddInRevitCommandInfo GetCommandInfo()
        {
            return commandInfo;
        }

        /// <summary>
        /// Runs one command. It returns early without error for None or when the support license
        /// check fails.
        /// </summary>
        internal void ExecuteCommand(AddInRevitCommand addInRevitCommand)
        {
            try
            {
                if (addInRevitCommand == AddInRevitCommand.None)
                    return;

                if (!Common.SupportLicenseIsValid(licenseManager))
                    return;

                
                // Shared state in Common is cleared before each command so nothing carries over
                // from the previous run.
                Common.ResetState(); 
                var doc = Common.GetActiveRevitDocument(true);
                // Status labels are refreshed even when no active document is found, in which case
                // nothing is renumbered and no message is raised here.
                UpdateStatusLabels(true);


                if (doc != null)
                {
                    switch (addInRevitCommand)
                    {
                        case AddInRevitCommand.RenumberRoom:
                            RenumberRoomMethod(doc);
                            break;
                        case AddInRevitCommand.RenumberArea:
                            RenumberAreaMethod(doc);
                            break;
                        case AddInRevitCommand.RenumberSpace:
                            RenumberSpaceMethod(doc);
                            break;
                        case AddInRevitCommand.RenumberDoor:
                            RenumberDoor(doc);
                            break;
                        case AddInRevitCommand.RenumberDetailNumber:
                            RenumberDetailNumber(doc);
                            break;
                        case AddInRevitCommand.RenumberGrid:
                            RenumberGrid(doc);
                            break;
                        case AddInRevitCommand.RenumberingElement:
                            RenumberElement(doc);
                            break;
                        default:
                            // This exception is caught by the handler below, so an unhandled
                            // command value reaches the user through the same error path as a
                            // failed renumbering.
                            throw new NotImplementedException(string.Format(RenumberingStrings.AddInRevitCommandSwitchNotImplemented, addInRevitCommand.ToString()));
                    }
                }
            }
            catch (Exception ex)
            {
                // The user message combines the command name and the exception text, for example
                // the command value RenumberGrid followed by the inner error message.
                var userMessage = string.Format(RenumberingStrings.RenumberingExceptionFormat, addInRevitCommand.ToString(), ex.Message);
                Common.ManageGeneralException(ex, userMessage, this);
            }
        }

        /// <summary>
        /// The flag works inversely to its name: false sets the wait cursor and disables the
        /// controls, while true restores the default cursor and enables them again.
        /// </summary>
        internal void SetBusyState(bool showWaitCursor)
        {
            try
            {
                if (!showWaitCursor)
                    Cursor.Current = Cursors.WaitCursor;
                else
                    Cursor.Current = Cursors.Default;
                Cursor.Show();
            }
            catch { }

            // Only the form's direct child controls are toggled; disabling a container also
            // disables the controls inside it.
            foreach (Control _c in this.Controls)
            {
                try
                {
                    // Each control is toggled in its own try, so one failure does not stop the
                    // remaining controls from being updated.
                    _c.Enabled = showWaitCursor;

                }
                catch { }
            }
        }

        // Private Methods (3)

        private void RunCommand(AddInRevitCommand addInRevitCommand)
        {
            // Disables the form before the command runs; the shown code has no matching
            // SetBusyState(true) after the command.
            SetBusyState(false);
            // In add-in mode the command cannot run directly from the form's event handler.
            // Instead it is recorded in commandInfo, and ExternalCommandEvent.Raise queues the
            // request for Revit to service later.
            if (Common.ExecAsAddIn)
            {
                GetCommandInfo().Update(addInRevitCommand);
                ExternalCommandEvent.Raise();
            }
            else 
                ExecuteCommand(addInRevitCommand);
        }

        /// <summary>
        /// Rebuilds the phase drop-down from scratch, so calling it again does not create duplicate
        /// entries.
        /// </summary>
        private void LoadPhases()
        {
            //Enter all available Phase names in a dropdown box
            phaseComboBox.Items.Clear();
            var collector = new Autodesk.Revit.DB.FilteredElementCollector(Common.GetActiveRevitDocument());
            // Collects the elements in the phases category and casts each to Phase.
            collector.OfCategory(Autodesk.Revit.DB.BuiltInCategory.OST_Phases);
            foreach (var phase in collector.ToElements().Cast<Autodesk.Revit.DB.Phase>().ToList())
            {
                var phaseCBI = new PhaseComboBoxItem(phase);
                phaseComboBox.Items.Add(phaseCBI);
                // Selecting each item as it is added leaves the last collected phase selected;
                // with no phases the list stays empty and nothing is selected.
                phaseComboBox.SelectedItem = phaseCBI;
            }
        }

        #endregion Methods
    }
}
