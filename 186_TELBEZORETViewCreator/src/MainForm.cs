/*
 * Hosts the main window of a Revit add-in that builds and manages views. The window has a tool
 * strip of commands, a tab strip whose tabs pick one of nine panels, and a status-strip progress
 * bar that the panels share. The constructor checks the license and throws if it is invalid, then
 * starts an optional analytics session. It then lifts each panel out of its designer tab page onto
 * the form, so the tab strip only selects which panel sits on top. Load hooks Revit's dialog
 * event, fills the shared data tables and initializes every panel. Closing saves window geometry
 * and plan-naming settings, then releases the external event, the analytics session and the
 * license manager.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using TELBEZO.Util.DebugTools;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.Revit.UI.Events;

namespace TELBEZO.RET.ViewCreator
{
    /// <summary>
    /// Main Interface Form
    /// </summary>
    internal class MainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Request holder created in the constructor and exposed through CommandInfo; MakeRequest
        /// records the chosen command here just before raising the external event.
        /// </summary>
        AddInRevitCommandInfo _addInRevitCommandInfo;
        /// <summary>
        /// Internal and never assigned a value in this class, so whoever creates the form must set
        /// it before MakeRequest takes the external-event path; FormClosed and Dispose both dispose
        /// it and set it to null, so whichever runs second finds null and skips it.
        /// </summary>
        internal ExternalEvent _myExternalEvent;

        /// <summary>
        /// Filled by Common.CheckLicense through a ref argument in the constructor; later passed to
        /// the closing-events check in DoExternalCommand, used by the Buy Now item, and disposed in
        /// FormClosed.
        /// </summary>
        private TELBEZO.Licensing.Client.LicenseManager licenseManager;

        /// <summary>
        /// Stays null when the product or app id is missing or when analytics setup throws before
        /// the client is built; FormClosed checks for null before ending the session.
        /// </summary>
        private TELBEZO.Analytics.Shared.IAppAnalyticsClient telbezoAnalyticsClient;

        /// <summary>
        /// Static, so one reference is shared by the whole add-in and each new MainForm that gets
        /// past licensing replaces the previous one.
        /// </summary>
        private static MainForm _InstanceReference;

        #region Designer Fields
        private System.ComponentModel.IContainer components;
        public System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripDropDownButton menuDropDownButton;
        private System.Windows.Forms.ToolStripMenuItem command1ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem command2ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem command3ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton btn_Command1;
        private System.Windows.Forms.ToolStripButton btn_Command2;
        private System.Windows.Forms.ToolStripButton btn_Command3;
        private System.Windows.Forms.ToolStripButton btn_Command5;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripButton btn_Command6;
        private System.Windows.Forms.ToolStripButton btn_Command7;
        private System.Windows.Forms.ToolStripButton btn_Command8;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripButton btn_UserGuide;
        public System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripMenuItem command4ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem command5ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem command6ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem command7ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem command8ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem userGuideToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton btn_About;
        private System.Windows.Forms.ToolStripMenuItem optionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton btn_Options;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem buyNowToolStripMenuItem;
        private PlanViewsControl planViewsControl1;
        private LevelsControl elevationDatumsControl1;
        private DependentViewsControl dependentViewsControl1;
        private ScheduleViewsControl scheduleViewsControl1;
        private System.Windows.Forms.ToolStripButton btn_PhaseAbbreviation;
        private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar1;
        private SheetViewsControl sheetViewsControl1;
        private System.Windows.Forms.ToolStripMenuItem phaseAbbreviationToolStripMenuItem;
        private DuplicateViewsControl viewDuplicatorControl1;
        private WorksetsControl worksetsControl1;
        private ElevationViewsControl elevationViewsControl1;
        private System.Windows.Forms.ToolStripMenuItem featureRequestToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem feedbackToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem videosToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton btn_Videos;
        private ViewTemplateUserControl viewTemplateUserControl1;
        private System.Windows.Forms.ToolStripButton btn_Contact_TELBEZO_Support;
        private System.Windows.Forms.ToolStripMenuItem contactSupportToolStripMenuItem;
        private System.Windows.Forms.TabControl tabs_Controls;
        private System.Windows.Forms.TabPage tabPage_Levels;
        private System.Windows.Forms.TabPage tabPage_PlanViews;
        private System.Windows.Forms.TabPage tabPage_ElevationViews;
        private System.Windows.Forms.TabPage tabPage_DependentViews;
        private System.Windows.Forms.TabPage tabPage_Schedules;
        private System.Windows.Forms.TabPage tabPage_Sheets;
        private System.Windows.Forms.TabPage tabPage_Worksets;
        private System.Windows.Forms.TabPage tabPage_DuplicateViews;
        /// <summary>
        /// Nine tab pages whose order in the designer fixes the indexes used by
        /// tabs_Controls_SelectedIndexChanged.
        /// </summary>
        private System.Windows.Forms.TabPage tabPage_ViewTemplates;
        #endregion

        /// <summary>
        /// Returns null until a constructor reaches SetInstanceReference; a constructor that throws
        /// on an invalid license never gets that far, so such a form is never stored, and nothing
        /// in this class clears the reference when the form closes.
        /// </summary>
        internal static MainForm GetInstanceReference()
        {
            return _InstanceReference;
        }

        /// <summary>
        /// The constructor calls this after licensing, analytics and the support-button setup, but
        /// before the panels are moved, so code reading the reference during the move already sees
        /// this form.
        /// </summary>
        internal static void SetInstanceReference( MainForm thisForm )
        {
            _InstanceReference = thisForm;
        }

        /// <summary>
        /// Read-only access to the request holder; MakeRequest records commands through this
        /// property rather than the field.
        /// </summary>
        internal AddInRevitCommandInfo CommandInfo
        {
            get
            {
                return _addInRevitCommandInfo;
            }
        }

        #region Construction

        /// <summary>
        /// Primary constructor
        /// </summary>
        internal MainForm()
        {
            // Must run first: every designer field touched below is null until InitializeComponent
            // creates the controls.
            InitializeComponent();

            // The Buy Now item is hidden when the integrated license check passes and shown when
            // it fails.
            if ( Common.CheckIfIntegratedLicenseValidInCurrentVersionOfCADSoftware() )
            {
                buyNowToolStripMenuItem.Visible = false;
            }
            else
            {
                buyNowToolStripMenuItem.Visible = true;
            }

            // Starts false and is passed by ref, so a CheckLicense call that never sets it counts
            // as an invalid license.
            bool isValidLicense = false;
            Common.CheckLicense( ref licenseManager, ref isValidLicense, this );

            if ( ! isValidLicense )
            {
                // Throwing here means the caller gets no form object, SetInstanceReference never
                // runs, and no analytics session is started.
                throw new System.Exception( "Invalid license.  You should never see this exception." );
            }

            // The whole analytics setup is one try block: an exception before the client is built
            // leaves the field null, while one thrown by StartSession leaves the field set.
            try
            {
                //vv Analytics vv

                string productVersion = Util.DebugTools.ProductInformation.GetInstalledTELBEZOProductVersion( System.IO.Path.GetDirectoryName( System.Reflection.Assembly.GetExecutingAssembly().Location ) );
                // Both ids are nullable; a missing value skips analytics entirely rather than
                // throwing.
                Guid? productId = Common.ProductDeploymentData().Id;
                Guid? appId = Common._ProductGuid;
                // A session starts only when both ids are present; otherwise the analytics field
                // stays null and the form carries on without it.
                if ( productId.HasValue && appId.HasValue )
                {
                    TELBEZO.Analytics.Shared.Models.TelbezoAppInfo telbezoAppInfo = new Analytics.Shared.Models.TelbezoAppInfo(
                        appId.Value,
                        Common.ProductName(),
                        productVersion
                        );

                    TELBEZO.Analytics.Shared.Models.TelbezoProductInfo telbezoProductInfo = new Analytics.Shared.Models.TelbezoProductInfo(
                        productId.Value,
                        Common.ProductDeploymentData().Name,
                        productVersion
                        );


                    TELBEZO.Analytics.Shared.Models.AutodeskAppInfo autodeskAppInfo = new Analytics.Shared.Models.AutodeskAppInfo(
                        Common.GetRevitVersionName(),
                        Common.GetRevitProductName(),
                        Common.GetRevitSubVersionNumber(),
                        Common.GetRevitLanguageName()
                        );

                    TELBEZO.Analytics.Shared.Models.TelbezoUserInfo telbezoUserInfo;
                    // User details are optional: any exception while reading the signed-in user or
                    // building the organization and user models sets the user info to null, and
                    // the client is still created without it.
                    try
                    {
                        // Try to get the currently signed in user id, name, 
                        // and email address.
                        TELBEZO.Authentication.Shared.Models.User signedInUser = new TELBEZO.Authentication.AddIns.AddInAuthentication(
                    "TELBEZOViewCreator2019",
                    TELBEZO.Authentication.Shared.AuthenticationEnvironment.Production ).GetSignedInUser();
                        TELBEZO.Analytics.Shared.Models.TelbezoOrganizationInfo telbezoOrganizationInfo = new Analytics.Shared.Models.TelbezoOrganizationInfo(
                            signedInUser.OrganizationId,
                            signedInUser.OrganizationName
                            );
                        telbezoUserInfo = new Analytics.Shared.Models.TelbezoUserInfo(
                            signedInUser.Id,
                            signedInUser.Email,
                            signedInUser.DisplayName,
                            telbezoOrganizationInfo
                            );
                    }
                    catch
                    {
                        telbezoUserInfo = null;
                    }

                    // The client receives the app, product and Revit host details plus the
                    // possibly null user info, and its session starts at once; FormClosed ends the
                    // session.
                    telbezoAnalyticsClient = new TELBEZO.Analytics.Client.AppAnalyticsClient(
                        "AddinTELBEZOViewCreator2019",
                        telbezoAppInfo,
                        telbezoProductInfo,
                        autodeskAppInfo,
                        telbezoUserInfo
                        );
                    telbezoAnalyticsClient.StartSession();
                }

                //^^ Analytics ^^
            }
            catch
            {
                // We'll continue without throwing an error.  That way the add-in will still function
                // if the analytics service is turned off.
            }

            // We wait to test TELBEZOSupportButtonVisible until after testing for a valid license.
            contactSupportToolStripMenuItem.Visible = TELBEZO.Util.CommonDialogs.TELBEZOSupportSettings.Default.TELBEZOSupportButtonVisible;
            // The menu item and the tool-strip button always take the same visibility value from
            // one support setting.
            btn_Contact_TELBEZO_Support.Visible = TELBEZO.Util.CommonDialogs.TELBEZOSupportSettings.Default.TELBEZOSupportButtonVisible;

            // Created before SetInstanceReference and before any panel is shown, so CommandInfo is
            // never null once the constructor returns.
            _addInRevitCommandInfo = new AddInRevitCommandInfo();

            // Shove my local form reference into the main form.
            SetInstanceReference( this );

            #region Move Correct Control to this Form - Take it out of the Tab Area
            // Undocked so that ResizeControls can set the tab strip's location and size by hand;
            // with docking on, the layout engine would replace those values.
            tabs_Controls.Dock = DockStyle.None;

            // Move the Elevation Datum Control out of the Tab
            tabs_Controls.Controls.Remove( elevationDatumsControl1 );
            // Controls.Add reparents the panel: it leaves its tab page and becomes a direct child
            // of the form. This is what lets Initialize and SetControlsEnabledStatus find it in
            // this.Controls. Only this Levels panel starts visible, matching the designer's
            // SelectedIndex of 0.
            this.Controls.Add( elevationDatumsControl1 );
            elevationDatumsControl1.Visible = true;
            elevationDatumsControl1.BorderStyle = BorderStyle.FixedSingle;
            // In its tab page the panel filled the page; on the form, Dock None keeps it from
            // covering the tool strip, and ResizeControls places it instead.
            elevationDatumsControl1.Dock = DockStyle.None;

            // Move the Plan Control out of the Tab
            tabs_Controls.Controls.Remove( planViewsControl1 );
            this.Controls.Add( planViewsControl1 );
            // Each of the other panels starts hidden; the selection handler called at the end
            // decides which one appears.
            planViewsControl1.Visible = false;
            planViewsControl1.BorderStyle = BorderStyle.FixedSingle;
            planViewsControl1.Dock = DockStyle.None;

            // Move the Elevations Control out of the Tab
            tabs_Controls.Controls.Remove( elevationViewsControl1 );
            this.Controls.Add( elevationViewsControl1 );
            elevationViewsControl1.Visible = false;
            elevationViewsControl1.BorderStyle = BorderStyle.FixedSingle;
            elevationViewsControl1.Dock = DockStyle.None;

            // Move the Dependent Views Control out of the Tab
            tabs_Controls.Controls.Remove( dependentViewsControl1 );
            // If the field is null, a fresh panel is created so that the lines below always have a
            // control to add.
            if (dependentViewsControl1 == null)
            {
                dependentViewsControl1 = new DependentViewsControl();
            }
            this.Controls.Add( dependentViewsControl1 );
            dependentViewsControl1.Visible = false;
            dependentViewsControl1.BorderStyle = BorderStyle.FixedSingle;
            dependentViewsControl1.Dock = DockStyle.None;

            // Move the Schedule Views Control out of the Tab
            tabs_Controls.Controls.Remove( scheduleViewsControl1 );
            this.Controls.Add( scheduleViewsControl1 );
            scheduleViewsControl1.Visible = false;
            scheduleViewsControl1.BorderStyle = BorderStyle.FixedSingle;
            scheduleViewsControl1.Dock = DockStyle.None;

            // Move the Sheet Views Control out of the Tab
            tabs_Controls.Controls.Remove( sheetViewsControl1 );
            this.Controls.Add( sheetViewsControl1 );
            sheetViewsControl1.Visible = false;
            sheetViewsControl1.BorderStyle = BorderStyle.FixedSingle;
            sheetViewsControl1.Dock = DockStyle.None;

            // Move the Worksets Control out of the Tab
            tabs_Controls.Controls.Remove( worksetsControl1 );
            this.Controls.Add( worksetsControl1 );
            worksetsControl1.Visible = false;
            worksetsControl1.BorderStyle = BorderStyle.FixedSingle;
            worksetsControl1.Dock = DockStyle.None;

            // Move the Duplicate Views Control out of the Tab
            tabs_Controls.Controls.Remove( viewDuplicatorControl1 );
            this.Controls.Add( viewDuplicatorControl1 );
            viewDuplicatorControl1.Visible = false;
            viewDuplicatorControl1.BorderStyle = BorderStyle.FixedSingle;
            viewDuplicatorControl1.Dock = DockStyle.None;

            // Move the View Template Control out of the Tab
            tabs_Controls.Controls.Remove( viewTemplateUserControl1 );
            this.Controls.Add( viewTemplateUserControl1 );
            viewTemplateUserControl1.Visible = false;
            viewTemplateUserControl1.BorderStyle = BorderStyle.FixedSingle;
            viewTemplateUserControl1.Dock = DockStyle.None;

            #endregion

            // Show the control of the selected tab
            tabs_Controls_SelectedIndexChanged( this, null );

            // Size the controls to fill the form
            ResizeControls();
        }

        #endregion

        #region Function - Raise External Command - External Event
        /// <summary>
        /// Call external command
        /// </summary>
        internal void DoExternalCommand( AddInRevitCommand addInRevitCommand )
        {
            // Runs one command against the current document. The finally block re-enables the
            // form's controls on every exit path, including the early returns for None, a failed
            // closing-events check or a missing document. This undoes the disabling done by
            // MakeRequest.
            try
            {
                if ( addInRevitCommand == AddInRevitCommand.None )
                {
                    return;
                }

                // When Common's closing-events check reports false, nothing runs and no message is
                // shown; the finally block still re-enables the controls.
                if ( ! Common.AreAllFormClosingEventsCompleted( licenseManager ) )
                {
                    return;
                }

                // Common's shared data sets are disposed before every command, whether or not a
                // document is found next.
                Common.DisposeCommonDataSets();

                Document thisDocument = Common.GetRevitDocument( true );

                // A null document skips the switch silently, with no error reported.
                if ( thisDocument != null )
                {

                    switch ( addInRevitCommand )
                    {

                        case AddInRevitCommand.Command1:
                            {
                                Command1( thisDocument );
                                break;
                            }

                        case AddInRevitCommand.Command2:
                            {
                                Command2( thisDocument );
                                break;
                            }

                        // Only Command1 and Command2 have handlers; any other value throws here,
                        // and the catch below reports it through HandleCommonExceptions with the
                        // command name in the text.
                        default:
                            {
                                throw new NotImplementedException( $"Need to write code for the command {addInRevitCommand.ToString()}" );
                            }
                    }

                }

                return;
            }
            catch (Exception ex)
            {
                // The message joins the location, the command name and the exception message with
                // newlines before it is handed to the common handler.
                string msg = $"Error in MainForm.cs\\DoExternalCommand(AddInRevitCommand e){System.Environment.NewLine}{addInRevitCommand.ToString()}{System.Environment.NewLine}{ex.Message}";
                Common.HandleCommonExceptions(ex, msg, this);
                return;
            }
            finally
            {
               SetControlsEnabledStatus(true);
           }
        }

        /// <summary>
        /// Disables the controls and shows the wait cursor before anything else. With
        /// Common.UseExternalEvent set, it records the command and raises the external event. Revit
        /// runs the event's handler later, when its API may be used, so this returns at once with
        /// the controls still disabled. Otherwise DoExternalCommand runs synchronously, and its
        /// finally block re-enables them.
        /// </summary>
        private void MakeRequest( AddInRevitCommand addInRevitCommand )
        {
            SetControlsEnabledStatus( false );

            if ( Common.UseExternalEvent )
            {
                CommandInfo.MakeRequest( addInRevitCommand );
                // Requires _myExternalEvent to have been assigned by whoever created the form;
                // Raise only queues the request with Revit and does not run it here.
                _myExternalEvent.Raise();
                return;
            }

            DoExternalCommand( addInRevitCommand );
        }
        #endregion

        #region Function - Enable/Disable Controls
        internal void SetControlsEnabledStatus( bool status )
        {
            // Wait cursor while disabled, default cursor when enabled; errors from the cursor are
            // ignored so they cannot stop the loop below.
            try
            {
                // This is the main windows form cursor.  (See below)
                if ( ! status )
                {
                    Cursor.Current = Cursors.WaitCursor;
                }
                else
                {
                    Cursor.Current = Cursors.Default;
                }

                Cursor.Show(); // Make sure the cursor actually changes

            }
            catch { } // This is an inconsequential error

            // Only direct children of the form are touched: the tool strip, status strip, tab
            // strip and the nine panels the constructor moved there. In WinForms a disabled parent
            // also disables its children, so this reaches each panel's contents. Each assignment
            // has its own try, so one failing control does not leave the rest in the old state.
            foreach ( System.Windows.Forms.Control thisControl in this.Controls )
            {
                try
                {
                    thisControl.Enabled = status;
                }
                catch { }
            }
        }
        #endregion

        #region Function - Initialize
        /// <summary>
        /// Initializes each direct child that implements IBaseTabPanel, giving it the shared data
        /// set and the current document, then the status-strip progress bar. Because it scans
        /// this.Controls, it depends on the constructor having moved the panels onto the form; a
        /// panel left inside a tab page would be skipped. A panel that throws is reported, and the
        /// loop moves on to the next one.
        /// </summary>
        private void Initialize()
        {
            foreach ( System.Windows.Forms.Control thisControl in this.Controls )
            {
                if ( thisControl is IBaseTabPanel )
                {
                    try
                    {
                        ( thisControl as IBaseTabPanel ).Initialize(
                            Common.ViewCreatorDS,
                            Common.GetRevitDocument()
                            );
                        ( thisControl as IBaseTabPanel ).UpdateProgressBar( toolStripProgressBar1 );
                    }
                    catch ( Exception ex )
                    {
                        Common.HandleCommonExceptions( ex, "Invalid Control", this );
                    }
                }
            }
        }
        #endregion

        #region Function - Update Document Elevation Datums and Levels
        private void UpdateDocumentElevationDatumsAndLevels(
            ViewCreatorDS ds,
            Document thisDocument
            )
        {
            // Both arguments are checked before any work, so a null data set or document throws
            // before the tables are refilled.
            if ( ds == null )
            {
                throw new ArgumentNullException( "Invalid data table found." );
            }
            if ( thisDocument == null )
            {
                throw new ArgumentNullException( "Invalid Revit Document found." );
            }

            // The tables are refilled from the document first, and then only the elevation views
            // panel is redrawn with the given data set; the other panels are not refreshed here.
            ViewCreatorDSFunctions.FillAllTables( thisDocument );
            elevationViewsControl1.UpdateUI( ds, thisDocument );
        }
        #endregion

        #region Events

        #region Event - External Command - Life Cycle
        /// <summary>
        /// Call external command "Code 01"
        /// </summary>
        private void Command1( Document thisDocument )
        {
            // Declared outside the try so the catch can see it and roll back a transaction that
            // had started.
            Transaction transaction = null;
            try
            {
                string TransactionName = Common.ProductName() + " - " + AddInRevitCommand.Command1.ToString();
                // The transaction is named from the product name and the command name. The modal
                // TaskDialog blocks inside the open transaction, so the commit happens only after
                // the user closes the dialog.
                using ( transaction = new Transaction( thisDocument ) )
                {
                    transaction.Start( TransactionName );

                    TaskDialog.Show( Common.ProductName(), "Good to Go!", TaskDialogCommonButtons.Ok );

                    transaction.Commit();
                }
            }
            catch (Exception ex)
            {
                // Rolls back only when Start succeeded; if construction or Start failed, there is
                // nothing to undo and only the error report runs.
                if ( transaction != null && transaction.HasStarted() )
                {
                    transaction.RollBack();
                }
                string msg = $"There was an issue in External Command {AddInRevitCommand.Command1.ToString()}.";
                Common.HandleCommonExceptions(ex, msg, this);
            }
        }
        #endregion

        #region Function - External Command - Life Cycle
        /// <summary>
        /// Call external command "Code 02"
        /// </summary>
        private void Command2( Document thisDocument )
        {
            // Same shape as Command1: declared outside the try so the catch can roll back a
            // transaction that started before the failure.
            Transaction transaction = null;
            try
            {
                string TransactionName = Common.ProductName() + " - " + AddInRevitCommand.Command2.ToString();
                using ( transaction = new Transaction( thisDocument ) )
                {
                    transaction.Start( TransactionName );

                    TaskDialog.Show( Common.ProductName(), "Good to go!", TaskDialogCommonButtons.Ok );

                    transaction.Commit();
                }
            }
            catch (Exception ex)
            {
                // As in Command1, the rollback applies only to a started transaction, and the
                // error is always reported afterwards.
                if ( transaction != null && transaction.HasStarted() )
                {
                    transaction.RollBack();
                }
                string msg = $"There was an issue in External Command {AddInRevitCommand.Command2.ToString()}.";
                Common.HandleCommonExceptions(ex, msg, this);
            }
        }
        #endregion

        #region Function - Restore Window Size and Position
        private void RestoreWindowSizeAndPosition()
        {
            try
            {
                // When the remember setting is off, the saved size is ignored and the window is
                // placed at (200,200).
                if ( UserSettings.Default.RememberLastWindowSizeAndPosition )
                {
                    // The off-screen check runs only with exactly one monitor and a primary
                    // screen; with several monitors, the saved values are applied without any
                    // bounds check.
                    if (
                        Screen.AllScreens.Length == 1
                        &&
                        Screen.PrimaryScreen != null
                        )
                    {
                        // Resets to (200,200) if the saved left edge is past the working-area
                        // width or the whole window lies left of zero. With a 1920-wide working
                        // area: X = 2000 resets; X = -900 with width 870 gives -30 and resets; X =
                        // -500 with width 870 gives 370 and is kept. The vertical position is not
                        // checked.
                        if (
                            UserSettings.Default.MainFormWindowPosition.X
                            >
                            Screen.PrimaryScreen.WorkingArea.Width
                            ||
                            UserSettings.Default.MainFormWindowPosition.X
                            +
                            UserSettings.Default.MainFormWindowSize.Width
                            <
                            0
                            )
                        {
                            this.Location = new System.Drawing.Point( 200, 200 );
                        }
                        else
                        {
                            // A saved point of (0,0) counts as never saved, so the designer
                            // location stays; a window that really was saved at (0,0) is therefore
                            // not moved there.
                            if (
                                UserSettings.Default.MainFormWindowPosition.X != 0 ||
                                UserSettings.Default.MainFormWindowPosition.Y != 0
                                )
                            {
                                this.Location = UserSettings.Default.MainFormWindowPosition;
                            }

                            // The same rule applies to size: a saved 0×0 means unsaved. A smaller
                            // nonzero size is still raised to the form's MinimumSize of 870×500.
                            if (
                                UserSettings.Default.MainFormWindowSize.Width != 0 ||
                                UserSettings.Default.MainFormWindowSize.Height != 0
                                )
                            {
                                this.Size = UserSettings.Default.MainFormWindowSize;
                            }
                        }
                    }
                    else
                    {
                        if ( UserSettings.Default.MainFormWindowPosition.X != 0 || UserSettings.Default.MainFormWindowPosition.Y != 0 )
                        {
                            this.Location = UserSettings.Default.MainFormWindowPosition;
                        }

                        if (
                            UserSettings.Default.MainFormWindowSize.Width != 0 ||
                            UserSettings.Default.MainFormWindowSize.Height != 0
                            )
                        {
                            this.Size = UserSettings.Default.MainFormWindowSize;
                        }
                    }
                }
                else
                {
                    this.Location = new System.Drawing.Point( 200, 200 );
                }
            }
            catch { } // Doesn't really matter!
        }
        #endregion

        #region Function - Save Window Size and Position if the Window is In the Normal WindowState
        private void SaveWindowSizeAndPosition()
        {
            try
            {
                // Saves only in the Normal state, so a maximized or minimized window keeps its
                // last normal geometry on disk; Save writes the user settings straight away.
                if ( WindowState == FormWindowState.Normal )
                {
                    UserSettings.Default.MainFormWindowPosition = Location;
                    UserSettings.Default.MainFormWindowSize = Size;
                    UserSettings.Default.Save();
                }
            }
            catch { }
        }
        #endregion

        #region Function - User Guide
        private void ShowUserGuide()
        {
            TELBEZO.Util.CommonDialogs.UserGuideFunctions.ShowUserGuide( Common.CustomerSupportAddress(), this );
        }
        #endregion

        #region Function - Videos
        /// <summary>
        /// Process.Start opens the address with the shell's default handler; any exception
        /// propagates to the click handlers, which report it.
        /// </summary>
        private void ShowVideos()
        {
            System.Diagnostics.Process.Start( TELBEZO.Util.CommonDialogs.AboutForm.GetVideosURL( Common.ProductName() ) );
        }
        #endregion

        #region Event - Main Form - Shown
        private void MainForm_Shown( object sender, EventArgs e )
        {
            // Restoring in Shown, which fires after Load, means the saved position and size are
            // applied once the window first appears.
            RestoreWindowSizeAndPosition();
        }
        #endregion

        #region Event - FormClosing - Save Settings
        private void MainForm_FormClosing( object sender, FormClosingEventArgs e )
        {
            try
            {
                // Removes the handler Load attached; it runs first so the unsubscription happens
                // even if saving the settings below throws.
                App.ThisApp.UiControlledApplication.DialogBoxShowing -= new EventHandler<DialogBoxShowingEventArgs>
                    (RevitApplication_DialogBoxShowing);

                #region Save Settings

                // Geometry is saved before the settings row is loaded, so it is kept even if the
                // settings steps fail.
                SaveWindowSizeAndPosition();

                // Prefix, suffix and the three format indexes are written into this row, and the
                // validation and extensible-storage calls below run only after every field is set.
                ViewCreatorDS.ViewCreatorSettingsRow viewCreatorSettings = SettingsFunctions.LoadCurrentSettingsFile();

                string tempString;

                tempString = planViewsControl1.tbPrefix.Text;
                // Whitespace or the placeholder text counts as no prefix and stores null: "  " and
                // "Enter plan name prefix" both clear it, while "L" is kept. The comparison is
                // exact and case-sensitive.
                if ( !string.IsNullOrWhiteSpace( tempString ) && !tempString.Equals( "Enter plan name prefix" ) )
                {
                    viewCreatorSettings.Prefix = tempString;
                }
                else
                {
                    viewCreatorSettings.SetPrefixNull();
                }

                tempString = planViewsControl1.tbSuffix.Text;
                // The suffix follows the same rule as the prefix, using its own placeholder text.
                if ( !string.IsNullOrWhiteSpace( tempString ) && !tempString.Equals( "Enter plan name suffix" ) )
                {
                    viewCreatorSettings.Suffix = tempString;
                }
                else
                {
                    viewCreatorSettings.SetSuffixNull();
                }

                // SelectedIndex is -1 when a combo has nothing selected, and that value is stored
                // unchanged.
                viewCreatorSettings.ViewNameFormatPart1 = planViewsControl1.cbNameFormatPart1.SelectedIndex;
                viewCreatorSettings.ViewNameFormatPart2 = planViewsControl1.cbNameFormatPart2.SelectedIndex;
                viewCreatorSettings.ViewNameFormatPart3 = planViewsControl1.cbNameFormatPart3.SelectedIndex;

                SettingsFunctions.ValidateSettingsFile();

                Common.SaveExtensibleStorage();

                #endregion

            }
            catch ( Exception ex )
            {
                // Errors are reported, but e.Cancel is never set, so the form still closes.
                Common.HandleCommonExceptions( ex, "Error in  MainForm_FormClosing", this );
            }
        }
        #endregion

        #region Event - MainForm_FormClosed
        private void MainForm_FormClosed( object sender, FormClosedEventArgs e )
        {
            // Clean up external events
            if ( _myExternalEvent != null )
            {
                // Disposed and nulled here, so the later Dispose call finds null and skips it.
                _myExternalEvent.Dispose();
                _myExternalEvent = null;
            }

            try
            {
                // End analytics session in a way that attempts to prevent
                // Revit from crashing.
                if ( telbezoAnalyticsClient != null )
                {
                    // Ending the session is wrapped in a try so an analytics failure cannot stop
                    // the rest of the close; the field is nulled only after EndSession returns.
                    telbezoAnalyticsClient.EndSession();
                    telbezoAnalyticsClient = null;
                }
            }
            catch { }

            // Dispose TELBEZO licensing.
            try
            {
                if ( licenseManager != null )
                {
                    // The license manager is released last, after the external event and
                    // analytics.
                    licenseManager.Dispose();
                    licenseManager = null;
                }
            }
            catch { } // This is an inconsequential error.
        }
        #endregion

        #region Event - Form - Load
        
        /// <summary>
        /// Looks only at task dialogs. When one of the two exact messages appears, OverrideResult
        /// answers the dialog with No, and Revit continues without showing it to the user. Every
        /// other dialog is left to Revit. The match is ordinal and case-sensitive, so any change in
        /// wording stops the match. Exceptions are swallowed so this handler never disturbs Revit's
        /// dialog flow.
        /// </summary>
        private void  RevitApplication_DialogBoxShowing (object sender, DialogBoxShowingEventArgs e)
        {
            try
            {
                TaskDialogShowingEventArgs tdArgs = e as TaskDialogShowingEventArgs;
                if ( tdArgs != null )
                {
                    string message = tdArgs.Message;
                    // Looking for the message below; respond with No
                    if (message.Equals("Model tasks can only be done on file saved in suffixed format. Refusing unsafe save.")
                        ||
                        message.Equals("The currently active window is temporarily unable to perform the requested operation because it is busy. Please try again in a moment.")
                        )
                    {
                        e.OverrideResult((int)TaskDialogResult.No);
                    }
                }
            }
            catch {}
        }
        
        private void MainForm_Load( object sender, EventArgs e )
        {
            try
            {
                // Subscribed for each form and paired with the removal in FormClosing, so each
                // form detaches its own handler.
                App.ThisApp.UiControlledApplication.DialogBoxShowing += new EventHandler<DialogBoxShowingEventArgs>
                    (RevitApplication_DialogBoxShowing);
                
                // Lays out the controls before the tables are filled and the panels are
                // initialized.
                ResizeControls();

                // Tables are filled from the current document before Initialize hands the shared
                // data set to the panels.
                ViewCreatorDSFunctions.FillAllTables(
                    Common.GetRevitDocument()
                    );

                Initialize();

                // Panel events are wired after Initialize, so anything a panel raises while
                // initializing reaches no handler here.
                elevationDatumsControl1.LevelsModified +=
                    new EventHandler( elevationDatumsControl1_NewInformation );

                planViewsControl1.ChangeFromMassesClick +=
                    new EventHandler( planViewsControl1_ChangeFromMassesClick );
                planViewsControl1.CreatePlanViewNameFromTemplateClick +=
                    new EventHandler( planViewsControl1_CreatePlanViewNameFromTemplateClick );
            }
            catch ( Exception ex )
            {
                Common.HandleCommonExceptions( ex, "Error in  MainForm_Load", this );
            }
        }
        #endregion

        #region Event - Main Form - Resize
        private void MainForm_Resize( object sender, EventArgs e )
        {
            try
            {
                // Layout errors during a resize are ignored, so the form stays usable even if one
                // step of the layout fails.
                ResizeControls();
            }
            catch {}

        }
        #endregion

        #region Event - Function - Change User Interface Controls Location to Tab - 02
        private void tabs_Controls_SelectedIndexChanged( object sender, EventArgs e )
        {
            try
            {
                // All nine panels are hidden first so that exactly one is visible after the
                // switch, or none if the index is out of range.
                elevationDatumsControl1.Visible = false;
                planViewsControl1.Visible = false;
                elevationViewsControl1.Visible = false;
                dependentViewsControl1.Visible = false;
                scheduleViewsControl1.Visible = false;
                sheetViewsControl1.Visible = false;
                worksetsControl1.Visible = false;
                viewDuplicatorControl1.Visible = false;
                viewTemplateUserControl1.Visible = false;


                int selectedTabIndex = tabs_Controls.SelectedIndex;
                // Case numbers follow the designer's tab page order: Levels 0, Plan Views 1,
                // Elevation Views 2, Dependent Views 3, Schedules 4, Sheets 5, Worksets 6,
                // Duplicate Views 7, View Templates 8. Adding or reordering tabs needs matching
                // cases. An index of -1 falls to default and leaves every panel hidden.
                switch ( selectedTabIndex )
                {
                    case 0:
                        {
                            elevationDatumsControl1.Visible = true;
                            elevationDatumsControl1.BringToFront();
                            break;
                        }
                    case 1:
                        {
                            planViewsControl1.Visible = true;
                            planViewsControl1.BringToFront();
                            break;
                        }
                    case 2:
                        {
                            elevationViewsControl1.Visible = true;
                            elevationViewsControl1.BringToFront();

                            // Have to call this each and every time a new tab loads!  02 Aug 2016
                            elevationViewsControl1.UpdateUI( Common.ViewCreatorDS, Common.GetRevitDocument() );
                            break;
                        }
                    case 3:
                        {
                            dependentViewsControl1.Visible = true;
                            dependentViewsControl1.BringToFront();
                            break;
                        }
                    case 4:
                        {
                            scheduleViewsControl1.Visible = true;
                            scheduleViewsControl1.BringToFront();
                            break;
                        }
                    case 5:
                        {
                            sheetViewsControl1.Visible = true;
                            sheetViewsControl1.BringToFront();
                            // The sheets panel is also refreshed from the document on every
                            // selection; the other panels, apart from elevation views, keep their
                            // existing state.
                            sheetViewsControl1.RefreshSheetsTab( Common.GetRevitDocument() );
                            break;
                        }
                    case 6:
                        {
                            worksetsControl1.Visible = true;
                            worksetsControl1.BringToFront();
                            break;
                        }
                    case 7:
                        {
                            viewDuplicatorControl1.Visible = true;
                            viewDuplicatorControl1.BringToFront();
                            break;
                        }
                    case 8:
                        {
                            viewTemplateUserControl1.Visible = true;
                            viewTemplateUserControl1.BringToFront();
                            break;
                        }
                    default:
                        {
                            break;
                        }


                }

            }
            catch (Exception ex)
            {
                Common.HandleCommonExceptions( ex, "Something went wrong here.  02", this );
            }
        }
        #endregion

        #region Event - Change Licensing
        private void buyNowToolStripMenuItem_Click( object sender, EventArgs e )
        {
            try
            {
                // Any failure here, including a missing license manager, goes to
                // HandleCommonExceptions instead of escaping the click.
                licenseManager.ChangeLicensing();
            }
            catch (Exception ex)
            {
                Common.HandleCommonExceptions( ex, "Error changing the licensing", this );
            }
        }
        #endregion

        #region Event - Datum Changed
        /// <summary>
        /// Raised by the Levels panel's LevelsModified event; it refills every table from the
        /// document but redraws no panel.
        /// </summary>
        private void elevationDatumsControl1_NewInformation( object sender, EventArgs e )
        {
            try
            {
                ViewCreatorDSFunctions.FillAllTables( Common.GetRevitDocument() );
            }
            catch (Exception ex)
            {
                Common.HandleCommonExceptions( ex, "Error refreshing the data set", this );
            }
        }
        #endregion

        #region Event - Change From Masses
        /// <summary>
        /// Raised by the Plan Views panel; it repopulates the dependent views grid from the current
        /// document.
        /// </summary>
        private void planViewsControl1_ChangeFromMassesClick( object sender, EventArgs e )
        {
            try
            {
                dependentViewsControl1.PopulateGrid(
                    Common.GetRevitDocument() );
            }
            catch (Exception ex)
            {
                Common.HandleCommonExceptions( ex, "This should not happen.", this );
            }
        }
        #endregion

        #region Event - Multiple Plans Text Changed
        /// <summary>
        /// Raised by the Plan Views panel; it refills the tables and redraws the elevation views
        /// panel with the shared data set.
        /// </summary>
        private void planViewsControl1_CreatePlanViewNameFromTemplateClick( object sender, EventArgs e )
        {
            try
            {
                UpdateDocumentElevationDatumsAndLevels(
                    Common.ViewCreatorDS,
                    Common.GetRevitDocument()
                    );
            }
            catch ( Exception ex )
            {
                Common.HandleCommonExceptions( ex, "Error in  MainForm_Load", this );
            }
        }
        #endregion

        #region Event - Phase Abbreviation
        /// <summary>
        /// The tool-strip button and the menu item share ShowPhaseAbbreviationForm and the same
        /// error handling.
        /// </summary>
        private void btn_PhaseAbbreviation_Click( object sender, EventArgs e )
        {
            try
            {
                ShowPhaseAbbreviationForm();
            }
            catch (Exception ex)
            {
                Common.HandleCommonExceptions(ex, "Error in MainForm_Load", this);
            }
        }

        private void phaseAbbreviationToolStripMenuItem_Click( object sender, EventArgs e )
        {
            try
            {
                ShowPhaseAbbreviationForm();
            }
            catch (Exception ex)
            {
                Common.HandleCommonExceptions(ex, "Error in MainForm_Load", this);
            }
        }
        #endregion

        #region Event - Options
        /// <summary>
        /// ShowOptionsForm reports its own exceptions, so this outer catch only sees what escapes
        /// that handler.
        /// </summary>
        private void btn_Options_Click( object sender, EventArgs e )
        {
            try
            {
                ShowOptionsForm();
            }
            catch (Exception ex)
            {
                Common.HandleCommonExceptions(ex, "", this);
            }
        }

        private void optionsToolStripMenuItem_Click( object sender, EventArgs e )
        {
            try
            {
                ShowOptionsForm();
            }
            catch (Exception ex)
            {
                Common.HandleCommonExceptions(ex, "", this);
            }
        }
        #endregion

        #region Event - User Guide
        /// <summary>
        /// The button and the menu item both open the guide with the customer support address, and
        /// both report failures the same way.
        /// </summary>
        private void btn_UserGuide_Click( object sender, EventArgs e )
        {
            try
            {
                ShowUserGuide();
            }
            catch (Exception ex)
            {
                Common.HandleCommonExceptions(ex, "Cannot open the user guide", this);
            }
        }

        private void userGuideToolStripMenuItem_Click( object sender, EventArgs e )
        {
            try
            {
                ShowUserGuide();
            }
            catch (Exception ex)
            {
                Common.HandleCommonExceptions(ex, "Cannot open the user guide", this);
            }
        }
        #endregion

        #region Event - Videos
        /// <summary>
        /// The button and the menu item both open the videos address through ShowVideos; errors are
        /// reported as a help-website failure.
        /// </summary>
        private void btn_Videos_Click( object sender, EventArgs e )
        {
            try
            {
                ShowVideos();
            }
            catch (Exception ex)
            {
                Common.HandleCommonExceptions(ex, "Cannot open the help website", this);
            }
        }

        private void videosToolStripMenuItem_Click( object sender, EventArgs e )
        {
            try
            {
                ShowVideos();
            }
            catch (Exception ex)
            {
                Common.HandleCommonExceptions(ex, "Cannot open the help website", this);
            }
        }
        #endregion

        #region Event - Contact TELBEZO Support
        /// <summary>
        /// The support handlers have no try block, so any exception from ContactSupport propagates
        /// to WinForms.
        /// </summary>
        private void featureRequestToolStripMenuItem_Click( object sender, EventArgs e )
        {
            Common.ContactSupport( TELBEZO.Util.CommonDialogs.TELBEZOSupportType.FeatureRequest, this );
        }

        private void feedbackToolStripMenuItem_Click( object sender, EventArgs e )
        {
            Common.ContactSupport( TELBEZO.Util.CommonDialogs.TELBEZOSupportType.Feedback, this );
        }

        /// <summary>
        /// The tool-strip Support button and the Contact Support menu item send the same support
        /// type.
        /// </summary>
        private void btn_Contact_TELBEZO_Support_Click( object sender, EventArgs e )
        {
            Common.ContactSupport( TELBEZO.Util.CommonDialogs.TELBEZOSupportType.ContactSupport, this );
        }

        private void contactSupportToolStripMenuItem_Click( object sender, EventArgs e )
        {
            Common.ContactSupport( TELBEZO.Util.CommonDialogs.TELBEZOSupportType.ContactSupport, this );
        }
        #endregion

        #region Event - Exit
        private void exitToolStripMenuItem_Click( object sender, EventArgs e )
        {
            try
            {
                // Close raises FormClosing and then FormClosed, so settings are saved and
                // resources are released through those handlers.
                Close();
            }
            catch (Exception ex)
            {
                Common.HandleCommonExceptions(ex, "Error closing the form", this);
            }
        }
        #endregion

        #region Event - About
        private void btn_About_Click( object sender, EventArgs e )
        {
            try
            {
                ShowAboutForm();
            }
            catch (Exception ex)
            {
                Common.HandleCommonExceptions(ex, "Error in  MainForm_Load", this);
            }
        }

        private void aboutToolStripMenuItem_Click( object sender, EventArgs e )
        {
            try
            {
                ShowAboutForm();
            }
            catch (Exception ex)
            {
                Common.HandleCommonExceptions(ex, "Error in  MainForm_Load", this);
            }
        }
        #endregion

        #endregion

        #region Function - Phase Abbreviation
        /// <summary>
        /// The dialog is modal and disposed by the using block. Only on OK do its own data set and
        /// the current document refresh the tables and the elevation views panel; Cancel changes
        /// nothing here.
        /// </summary>
        private void ShowPhaseAbbreviationForm()
        {
            using ( PhaseAbbreviationForm thisPhaseAbbreviationForm = new PhaseAbbreviationForm() )
            {
                if ( thisPhaseAbbreviationForm.ShowDialog( this ) == DialogResult.OK )
                {
                    ViewCreatorDS ds = thisPhaseAbbreviationForm.ViewCreatorDS;
                    UpdateDocumentElevationDatumsAndLevels( ds, Common.GetRevitDocument() );
                }
            }
        }
        #endregion

        #region Function - Options
        /// <summary>
        /// The refresh depends only on ViewNamingChanged and not on the dialog result. When that
        /// flag is set, the elevation views panel and the dependent views grid are rebuilt from the
        /// current document.
        /// </summary>
        private void ShowOptionsForm()
        {
            try
            {
                using ( OptionsForm thisOptionsForm = new OptionsForm() )
                {
                    thisOptionsForm.ShowDialog( this );
                    if ( thisOptionsForm.ViewNamingChanged )
                    {
                        elevationViewsControl1.UpdateUI(
                            Common.ViewCreatorDS,
                            Common.GetRevitDocument() );

                        dependentViewsControl1.PopulateGrid(
                            Common.GetRevitDocument() );
                    }
                }
            }
            catch (Exception ex)
            {
                Common.HandleCommonExceptions(ex, "Error in MainForm_Load", this);
            }
        }
        #endregion

        #region Function - Resize Controls
        private void ResizeControls()
        {
            try
            {
                // The progress bar is kept 20 px narrower than the tool strip: a tool strip 854 px
                // wide gives 834.
                toolStripProgressBar1.Width =
                                        toolStrip1.Width - 20;

                int tabMargin = 6;

                
                tabs_Controls.Location = new System.Drawing.Point(
                    tabMargin,
                    toolStrip1.Top + toolStrip1.Height + tabMargin
                    );
                tabs_Controls.Width = this.ClientSize.Width - tabs_Controls.Left - tabMargin;
                // Only the tab headers are shown, plus 3 px, because the panels now sit on the
                // form below the strip rather than inside the pages.
                tabs_Controls.Height = tabs_Controls.ItemSize.Height + 3;

                // With an 854×461 client area and a 43-px tool strip at the top, the tab strip
                // goes to (6,49) and is 842 px wide. If ItemSize.Height were 18, the strip would
                // be 21 px tall, and the Levels panel would land at (6,70) with size 842×385 (461
                // − 70 − 6).
                elevationDatumsControl1.Location = new System.Drawing.Point(
                    tabMargin,
                    tabs_Controls.Top + tabs_Controls.Height
                    );
                elevationDatumsControl1.Size = new System.Drawing.Size(
                    this.ClientSize.Width - elevationDatumsControl1.Left - tabMargin,
                    this.ClientSize.Height - elevationDatumsControl1.Top - tabMargin
                    );

                // Every other panel copies the Levels panel's bounds, so all nine stack exactly
                // and only the visible one on top shows.
                planViewsControl1.Location = elevationDatumsControl1.Location;
                planViewsControl1.Size = elevationDatumsControl1.Size;

                elevationViewsControl1.Location = elevationDatumsControl1.Location;
                elevationViewsControl1.Size = elevationDatumsControl1.Size;

                dependentViewsControl1.Location = elevationDatumsControl1.Location;
                dependentViewsControl1.Size = elevationDatumsControl1.Size;

                scheduleViewsControl1.Location = elevationDatumsControl1.Location;
                scheduleViewsControl1.Size = elevationDatumsControl1.Size;

                sheetViewsControl1.Location = elevationDatumsControl1.Location;
                sheetViewsControl1.Size = elevationDatumsControl1.Size;

                worksetsControl1.Location = elevationDatumsControl1.Location;
                worksetsControl1.Size = elevationDatumsControl1.Size;

                viewDuplicatorControl1.Location = elevationDatumsControl1.Location;
                viewDuplicatorControl1.Size = elevationDatumsControl1.Size;

                viewTemplateUserControl1.Location = elevationDatumsControl1.Location;
                viewTemplateUserControl1.Size = elevationDatumsControl1.Size;
            }
            catch { }
        }
        #endregion

        #region Function - Download / About this Part
        private void ShowAboutForm()
        {
           
            // Both addresses start empty and are filled only when the settings allow it; if either
            // check throws, whatever is still empty stays empty and the About box opens anyway.
            string InstallerDownloadUrl = string.Empty;
            string BuyNowUrl            = string.Empty;
            try
            {
                if(Common.GetSettingsDAL().CurrentUserIsAllowedToDownloadLatestInstaller())
                {
                    InstallerDownloadUrl = Common.ProductDeploymentData().GetLatestInstallerDownloadUrl();
                }
                if ( Common.GetSettingsDAL().CurrentUserIsAllowedToBuyNow() )
                {
                    BuyNowUrl = Common.ProductDeploymentData().GetBuyNowUrl();
                }
            }
            catch { }

            TELBEZO.Util.CommonDialogs.AboutForm telbezoIABAboutBox = 
                new TELBEZO.Util.CommonDialogs.AboutForm(
                    new TELBEZO.Util.CommonDialogs.AboutFormData(
                    Common.ProductName(),
                    Common.ProductDescription(),
                    Common.GetRevitProductName(),
                    Common.GetRevitSubVersionNumber(),
                    Common.GetRevitLanguageName(),
                    Common.CustomerSupportAddress(),
                    System.Reflection.Assembly.GetExecutingAssembly(),
                    InstallerDownloadUrl,
                    BuyNowUrl,
                    "https://www.addinvendor.example/Products/View-Creator-Lite/",
                    "https://www.addinvendor.example/Plugins/viewcreator"
                    )
                );
            // Shown modally with this form as its owner, using the product, Revit host and
            // assembly details gathered above.
            telbezoIABAboutBox.ShowDialog( this );

            
        }
        #endregion

        #region Dispose
        /// <summary>
        /// Disposes the designer components and, if FormClosed has not already done so, the
        /// external event, before the base form is disposed.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if ( disposing )
            {
                if ( components != null )
                {
                    components.Dispose();
                }
                if ( _myExternalEvent != null )
                {
                    _myExternalEvent.Dispose();
                    _myExternalEvent = null;
                }
            }
            base.Dispose( disposing );
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Builds every control, attaches the form's Load, Shown, Resize, FormClosing and
        /// FormClosed handlers and the tab strip's selection handler, and fixes the tab order that
        /// the selection switch depends on. The Command menu items and Command buttons all start
        /// hidden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( MainForm ) );
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.menuDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.command1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.command2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.command3ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.command4ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.command5ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.command6ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.command7ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.command8ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.phaseAbbreviationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.userGuideToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.videosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.featureRequestToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.feedbackToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contactSupportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.buyNowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btn_Command1 = new System.Windows.Forms.ToolStripButton();
            this.btn_Command2 = new System.Windows.Forms.ToolStripButton();
            this.btn_Command3 = new System.Windows.Forms.ToolStripButton();
            this.btn_Command5 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.btn_Command6 = new System.Windows.Forms.ToolStripButton();
            this.btn_Command7 = new System.Windows.Forms.ToolStripButton();
            this.btn_Command8 = new System.Windows.Forms.ToolStripButton();
            this.btn_PhaseAbbreviation = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.btn_Options = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.btn_UserGuide = new System.Windows.Forms.ToolStripButton();
            this.btn_Videos = new System.Windows.Forms.ToolStripButton();
            this.btn_Contact_TELBEZO_Support = new System.Windows.Forms.ToolStripButton();
            this.btn_About = new System.Windows.Forms.ToolStripButton();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.tabs_Controls = new System.Windows.Forms.TabControl();
            this.tabPage_Levels = new System.Windows.Forms.TabPage();
            this.elevationDatumsControl1 = new LevelsControl();
            this.tabPage_PlanViews = new System.Windows.Forms.TabPage();
            this.planViewsControl1 = new PlanViewsControl();
            this.tabPage_ElevationViews = new System.Windows.Forms.TabPage();
            this.tabPage_DependentViews = new System.Windows.Forms.TabPage();
            this.tabPage_Schedules = new System.Windows.Forms.TabPage();
            this.scheduleViewsControl1 = new ScheduleViewsControl();
            this.tabPage_Sheets = new System.Windows.Forms.TabPage();
            this.sheetViewsControl1 = new SheetViewsControl();
            this.tabPage_Worksets = new System.Windows.Forms.TabPage();
            this.worksetsControl1 = new WorksetsControl();
            this.tabPage_DuplicateViews = new System.Windows.Forms.TabPage();
            this.viewDuplicatorControl1 = new DuplicateViewsControl();
            this.tabPage_ViewTemplates = new System.Windows.Forms.TabPage();
            this.viewTemplateUserControl1 = new ViewTemplateUserControl();
            this.elevationViewsControl1 = new ElevationViewsControl();
            this.toolStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.tabs_Controls.SuspendLayout();
            this.tabPage_Levels.SuspendLayout();
            this.tabPage_PlanViews.SuspendLayout();
            this.tabPage_Schedules.SuspendLayout();
            this.tabPage_Sheets.SuspendLayout();
            this.tabPage_Worksets.SuspendLayout();
            this.tabPage_DuplicateViews.SuspendLayout();
            this.tabPage_ViewTemplates.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = System.Drawing.Color.White;
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.menuDropDownButton,
            this.btn_Command1,
            this.btn_Command2,
            this.btn_Command3,
            this.btn_Command5,
            this.toolStripSeparator5,
            this.btn_Command6,
            this.btn_Command7,
            this.btn_Command8,
            this.btn_PhaseAbbreviation,
            this.toolStripSeparator6,
            this.btn_Options,
            this.toolStripSeparator7,
            this.btn_UserGuide,
            this.btn_Videos,
            this.btn_Contact_TELBEZO_Support,
            this.btn_About} );
            this.toolStrip1.Location = new System.Drawing.Point( 0, 0 );
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Padding = new System.Windows.Forms.Padding( 0 );
            this.toolStrip1.Size = new System.Drawing.Size( 854, 43 );
            this.toolStrip1.TabIndex = 11;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // menuDropDownButton
            // 
            this.menuDropDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.menuDropDownButton.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.command1ToolStripMenuItem,
            this.command2ToolStripMenuItem,
            this.command3ToolStripMenuItem,
            this.command4ToolStripMenuItem,
            this.command5ToolStripMenuItem,
            this.toolStripSeparator1,
            this.command6ToolStripMenuItem,
            this.command7ToolStripMenuItem,
            this.command8ToolStripMenuItem,
            this.phaseAbbreviationToolStripMenuItem,
            this.toolStripSeparator2,
            this.optionsToolStripMenuItem,
            this.toolStripSeparator3,
            this.userGuideToolStripMenuItem,
            this.videosToolStripMenuItem,
            this.featureRequestToolStripMenuItem,
            this.feedbackToolStripMenuItem,
            this.contactSupportToolStripMenuItem,
            this.aboutToolStripMenuItem,
            this.buyNowToolStripMenuItem,
            this.toolStripSeparator4,
            this.exitToolStripMenuItem} );
            this.menuDropDownButton.Image = ( (System.Drawing.Image)( resources.GetObject( "menuDropDownButton.Image" ) ) );
            this.menuDropDownButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.menuDropDownButton.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.menuDropDownButton.Name = "menuDropDownButton";
            this.menuDropDownButton.Padding = new System.Windows.Forms.Padding( 2 );
            this.menuDropDownButton.Size = new System.Drawing.Size( 49, 40 );
            // 
            // command1ToolStripMenuItem
            // 
            this.command1ToolStripMenuItem.Image = ( (System.Drawing.Image)( resources.GetObject( "command1ToolStripMenuItem.Image" ) ) );
            this.command1ToolStripMenuItem.Name = "command1ToolStripMenuItem";
            this.command1ToolStripMenuItem.Size = new System.Drawing.Size( 200, 22 );
            this.command1ToolStripMenuItem.Text = "Command 1";
            this.command1ToolStripMenuItem.ToolTipText = "Command 1";
            this.command1ToolStripMenuItem.Visible = false;
            // 
            // command2ToolStripMenuItem
            // 
            this.command2ToolStripMenuItem.Image = ( (System.Drawing.Image)( resources.GetObject( "command2ToolStripMenuItem.Image" ) ) );
            this.command2ToolStripMenuItem.Name = "command2ToolStripMenuItem";
            this.command2ToolStripMenuItem.Size = new System.Drawing.Size( 200, 22 );
            this.command2ToolStripMenuItem.Text = "Command 2";
            this.command2ToolStripMenuItem.ToolTipText = "Command 2";
            this.command2ToolStripMenuItem.Visible = false;
            // 
            // command3ToolStripMenuItem
            // 
            this.command3ToolStripMenuItem.Image = ( (System.Drawing.Image)( resources.GetObject( "command3ToolStripMenuItem.Image" ) ) );
            this.command3ToolStripMenuItem.Name = "command3ToolStripMenuItem";
            this.command3ToolStripMenuItem.Size = new System.Drawing.Size( 200, 22 );
            this.command3ToolStripMenuItem.Text = "Command 3";
            this.command3ToolStripMenuItem.ToolTipText = "Command 3";
            this.command3ToolStripMenuItem.Visible = false;
            // 
            // command4ToolStripMenuItem
            // 
            this.command4ToolStripMenuItem.Name = "command4ToolStripMenuItem";
            this.command4ToolStripMenuItem.Size = new System.Drawing.Size( 200, 22 );
            this.command4ToolStripMenuItem.Text = "Command 4";
            this.command4ToolStripMenuItem.ToolTipText = "Command 4";
            this.command4ToolStripMenuItem.Visible = false;
            // 
            // command5ToolStripMenuItem
            // 
            this.command5ToolStripMenuItem.Image = ( (System.Drawing.Image)( resources.GetObject( "command5ToolStripMenuItem.Image" ) ) );
            this.command5ToolStripMenuItem.Name = "command5ToolStripMenuItem";
            this.command5ToolStripMenuItem.Size = new System.Drawing.Size( 200, 22 );
            this.command5ToolStripMenuItem.Text = "Command 5";
            this.command5ToolStripMenuItem.ToolTipText = "Command 5";
            this.command5ToolStripMenuItem.Visible = false;
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size( 197, 6 );
            this.toolStripSeparator1.Visible = false;
            // 
            // command6ToolStripMenuItem
            // 
            this.command6ToolStripMenuItem.Image = ( (System.Drawing.Image)( resources.GetObject( "command6ToolStripMenuItem.Image" ) ) );
            this.command6ToolStripMenuItem.Name = "command6ToolStripMenuItem";
            this.command6ToolStripMenuItem.Size = new System.Drawing.Size( 200, 22 );
            this.command6ToolStripMenuItem.Text = "Command 6";
            this.command6ToolStripMenuItem.ToolTipText = "Command 6";
            this.command6ToolStripMenuItem.Visible = false;
            // 
            // command7ToolStripMenuItem
            // 
            this.command7ToolStripMenuItem.Image = ( (System.Drawing.Image)( resources.GetObject( "command7ToolStripMenuItem.Image" ) ) );
            this.command7ToolStripMenuItem.Name = "command7ToolStripMenuItem";
            this.command7ToolStripMenuItem.Size = new System.Drawing.Size( 200, 22 );
            this.command7ToolStripMenuItem.Text = "Command 7";
            this.command7ToolStripMenuItem.ToolTipText = "Command 7";
            this.command7ToolStripMenuItem.Visible = false;
            // 
            // command8ToolStripMenuItem
            // 
            this.command8ToolStripMenuItem.Image = ( (System.Drawing.Image)( resources.GetObject( "command8ToolStripMenuItem.Image" ) ) );
            this.command8ToolStripMenuItem.Name = "command8ToolStripMenuItem";
            this.command8ToolStripMenuItem.Size = new System.Drawing.Size( 200, 22 );
            this.command8ToolStripMenuItem.Text = "Command 8";
            this.command8ToolStripMenuItem.ToolTipText = "Command 8";
            this.command8ToolStripMenuItem.Visible = false;
            // 
            // phaseAbbreviationToolStripMenuItem
            // 
            this.phaseAbbreviationToolStripMenuItem.Image = ( (System.Drawing.Image)( resources.GetObject( "phaseAbbreviationToolStripMenuItem.Image" ) ) );
            this.phaseAbbreviationToolStripMenuItem.Name = "phaseAbbreviationToolStripMenuItem";
            this.phaseAbbreviationToolStripMenuItem.Size = new System.Drawing.Size( 200, 22 );
            this.phaseAbbreviationToolStripMenuItem.Text = "Phase Abbreviation";
            this.phaseAbbreviationToolStripMenuItem.Click += new System.EventHandler( this.phaseAbbreviationToolStripMenuItem_Click );
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size( 197, 6 );
            // 
            // optionsToolStripMenuItem
            // 
            this.optionsToolStripMenuItem.Image = ( (System.Drawing.Image)( resources.GetObject( "optionsToolStripMenuItem.Image" ) ) );
            this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
            this.optionsToolStripMenuItem.Size = new System.Drawing.Size( 200, 22 );
            this.optionsToolStripMenuItem.Text = "Options";
            this.optionsToolStripMenuItem.ToolTipText = "Change the program options";
            this.optionsToolStripMenuItem.Click += new System.EventHandler( this.optionsToolStripMenuItem_Click );
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size( 197, 6 );
            // 
            // userGuideToolStripMenuItem
            // 
            this.userGuideToolStripMenuItem.Image = ( (System.Drawing.Image)( resources.GetObject( "userGuideToolStripMenuItem.Image" ) ) );
            this.userGuideToolStripMenuItem.Name = "userGuideToolStripMenuItem";
            this.userGuideToolStripMenuItem.Size = new System.Drawing.Size( 200, 22 );
            this.userGuideToolStripMenuItem.Text = "User Guide";
            this.userGuideToolStripMenuItem.ToolTipText = "Open the user guide";
            this.userGuideToolStripMenuItem.Click += new System.EventHandler( this.userGuideToolStripMenuItem_Click );
            // 
            // videosToolStripMenuItem
            // 
            this.videosToolStripMenuItem.Image = ( (System.Drawing.Image)( resources.GetObject( "videosToolStripMenuItem.Image" ) ) );
            this.videosToolStripMenuItem.Name = "videosToolStripMenuItem";
            this.videosToolStripMenuItem.Size = new System.Drawing.Size( 200, 22 );
            this.videosToolStripMenuItem.Text = "Videos";
            this.videosToolStripMenuItem.Click += new System.EventHandler( this.videosToolStripMenuItem_Click );
            // 
            // featureRequestToolStripMenuItem
            // 
            this.featureRequestToolStripMenuItem.Image = ( (System.Drawing.Image)( resources.GetObject( "featureRequestToolStripMenuItem.Image" ) ) );
            this.featureRequestToolStripMenuItem.Name = "featureRequestToolStripMenuItem";
            this.featureRequestToolStripMenuItem.Size = new System.Drawing.Size( 200, 22 );
            this.featureRequestToolStripMenuItem.Text = "Request a Feature";
            this.featureRequestToolStripMenuItem.Click += new System.EventHandler( this.featureRequestToolStripMenuItem_Click );
            // 
            // feedbackToolStripMenuItem
            // 
            this.feedbackToolStripMenuItem.Image = ( (System.Drawing.Image)( resources.GetObject( "feedbackToolStripMenuItem.Image" ) ) );
            this.feedbackToolStripMenuItem.Name = "feedbackToolStripMenuItem";
            this.feedbackToolStripMenuItem.Size = new System.Drawing.Size( 200, 22 );
            this.feedbackToolStripMenuItem.Text = "Send Feedback";
            this.feedbackToolStripMenuItem.Click += new System.EventHandler( this.feedbackToolStripMenuItem_Click );
            // 
            // contactSupportToolStripMenuItem
            // 
            this.contactSupportToolStripMenuItem.Image = ( (System.Drawing.Image)( resources.GetObject( "contactSupportToolStripMenuItem.Image" ) ) );
            this.contactSupportToolStripMenuItem.Name = "contactSupportToolStripMenuItem";
            this.contactSupportToolStripMenuItem.Size = new System.Drawing.Size( 200, 22 );
            this.contactSupportToolStripMenuItem.Text = "Contact Support";
            this.contactSupportToolStripMenuItem.Click += new System.EventHandler( this.contactSupportToolStripMenuItem_Click );
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Image = ( (System.Drawing.Image)( resources.GetObject( "aboutToolStripMenuItem.Image" ) ) );
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size( 200, 22 );
            this.aboutToolStripMenuItem.Text = "About";
            this.aboutToolStripMenuItem.ToolTipText = "About this program";
            this.aboutToolStripMenuItem.Click += new System.EventHandler( this.aboutToolStripMenuItem_Click );
            // 
            // buyNowToolStripMenuItem
            // 
            this.buyNowToolStripMenuItem.Image = ( (System.Drawing.Image)( resources.GetObject( "buyNowToolStripMenuItem.Image" ) ) );
            this.buyNowToolStripMenuItem.Name = "buyNowToolStripMenuItem";
            this.buyNowToolStripMenuItem.Size = new System.Drawing.Size( 200, 22 );
            this.buyNowToolStripMenuItem.Text = "Buy Now";
            this.buyNowToolStripMenuItem.ToolTipText = "Buy or change the license";
            this.buyNowToolStripMenuItem.Click += new System.EventHandler( this.buyNowToolStripMenuItem_Click );
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size( 197, 6 );
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size( 200, 22 );
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.ToolTipText = "Close this window";
            this.exitToolStripMenuItem.Click += new System.EventHandler( this.exitToolStripMenuItem_Click );
            // 
            // btn_Command1
            // 
            this.btn_Command1.Image = ( (System.Drawing.Image)( resources.GetObject( "btn_Command1.Image" ) ) );
            this.btn_Command1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_Command1.Name = "btn_Command1";
            this.btn_Command1.Size = new System.Drawing.Size( 51, 40 );
            this.btn_Command1.Text = "Command 1";
            this.btn_Command1.Visible = false;
            // 
            // btn_Command2
            // 
            this.btn_Command2.Image = ( (System.Drawing.Image)( resources.GetObject( "btn_Command2.Image" ) ) );
            this.btn_Command2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_Command2.Name = "btn_Command2";
            this.btn_Command2.Size = new System.Drawing.Size( 56, 40 );
            this.btn_Command2.Text = "Command 2";
            this.btn_Command2.Visible = false;
            // 
            // btn_Command3
            // 
            this.btn_Command3.Image = ( (System.Drawing.Image)( resources.GetObject( "btn_Command3.Image" ) ) );
            this.btn_Command3.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_Command3.Name = "btn_Command3";
            this.btn_Command3.Size = new System.Drawing.Size( 51, 40 );
            this.btn_Command3.Text = "Command 3";
            this.btn_Command3.Visible = false;
            // 
            // btn_Command5
            // 
            this.btn_Command5.Image = ( (System.Drawing.Image)( resources.GetObject( "btn_Command5.Image" ) ) );
            this.btn_Command5.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_Command5.Name = "btn_Command5";
            this.btn_Command5.Size = new System.Drawing.Size( 52, 40 );
            this.btn_Command5.Text = "Command 5";
            this.btn_Command5.Visible = false;
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size( 6, 43 );
            this.toolStripSeparator5.Visible = false;
            // 
            // btn_Command6
            // 
            this.btn_Command6.Image = ( (System.Drawing.Image)( resources.GetObject( "btn_Command6.Image" ) ) );
            this.btn_Command6.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_Command6.Name = "btn_Command6";
            this.btn_Command6.Size = new System.Drawing.Size( 46, 40 );
            this.btn_Command6.Text = "Command 6";
            this.btn_Command6.Visible = false;
            // 
            // btn_Command7
            // 
            this.btn_Command7.Image = ( (System.Drawing.Image)( resources.GetObject( "btn_Command7.Image" ) ) );
            this.btn_Command7.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_Command7.Name = "btn_Command7";
            this.btn_Command7.Size = new System.Drawing.Size( 55, 40 );
            this.btn_Command7.Text = "Command 7";
            this.btn_Command7.Visible = false;
            // 
            // btn_Command8
            // 
            this.btn_Command8.Image = ( (System.Drawing.Image)( resources.GetObject( "btn_Command8.Image" ) ) );
            this.btn_Command8.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_Command8.Name = "btn_Command8";
            this.btn_Command8.Size = new System.Drawing.Size( 55, 40 );
            this.btn_Command8.Text = "Command 8";
            this.btn_Command8.Visible = false;
            // 
            // btn_PhaseAbbreviation
            // 
            this.btn_PhaseAbbreviation.Image = ( (System.Drawing.Image)( resources.GetObject( "btn_PhaseAbbreviation.Image" ) ) );
            this.btn_PhaseAbbreviation.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.btn_PhaseAbbreviation.Name = "btn_PhaseAbbreviation";
            this.btn_PhaseAbbreviation.Size = new System.Drawing.Size( 153, 40 );
            this.btn_PhaseAbbreviation.Text = "Phase Abbreviation";
            this.btn_PhaseAbbreviation.Click += new System.EventHandler( this.btn_PhaseAbbreviation_Click );
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size( 6, 43 );
            // 
            // btn_Options
            // 
            this.btn_Options.Image = ( (System.Drawing.Image)( resources.GetObject( "btn_Options.Image" ) ) );
            this.btn_Options.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_Options.Name = "btn_Options";
            this.btn_Options.Size = new System.Drawing.Size( 69, 40 );
            this.btn_Options.Text = "Options";
            this.btn_Options.ToolTipText = "Change the program options";
            this.btn_Options.Click += new System.EventHandler( this.btn_Options_Click );
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size( 6, 43 );
            // 
            // btn_UserGuide
            // 
            this.btn_UserGuide.Image = ( (System.Drawing.Image)( resources.GetObject( "btn_UserGuide.Image" ) ) );
            this.btn_UserGuide.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_UserGuide.Name = "btn_UserGuide";
            this.btn_UserGuide.Size = new System.Drawing.Size( 52, 40 );
            this.btn_UserGuide.Text = "User Guide";
            this.btn_UserGuide.ToolTipText = "Open the user guide";
            this.btn_UserGuide.Click += new System.EventHandler( this.btn_UserGuide_Click );
            // 
            // btn_Videos
            // 
            this.btn_Videos.Image = ( (System.Drawing.Image)( resources.GetObject( "btn_Videos.Image" ) ) );
            this.btn_Videos.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_Videos.Name = "btn_Videos";
            this.btn_Videos.Size = new System.Drawing.Size( 62, 40 );
            this.btn_Videos.Text = "Videos";
            this.btn_Videos.Click += new System.EventHandler( this.btn_Videos_Click );
            // 
            // btn_Contact_TELBEZO_Support
            // 
            this.btn_Contact_TELBEZO_Support.Image = ( (System.Drawing.Image)( resources.GetObject( "btn_Contact_TELBEZO_Support.Image" ) ) );
            this.btn_Contact_TELBEZO_Support.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_Contact_TELBEZO_Support.Name = "btn_Contact_TELBEZO_Support";
            this.btn_Contact_TELBEZO_Support.Size = new System.Drawing.Size( 69, 40 );
            this.btn_Contact_TELBEZO_Support.Text = "Support";
            this.btn_Contact_TELBEZO_Support.ToolTipText = "Contact support";
            this.btn_Contact_TELBEZO_Support.Click += new System.EventHandler( this.btn_Contact_TELBEZO_Support_Click );
            // 
            // btn_About
            // 
            this.btn_About.Image = ( (System.Drawing.Image)( resources.GetObject( "btn_About.Image" ) ) );
            this.btn_About.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_About.Name = "btn_About";
            this.btn_About.Size = new System.Drawing.Size( 60, 40 );
            this.btn_About.Text = "About";
            this.btn_About.ToolTipText = "About this program";
            this.btn_About.Click += new System.EventHandler( this.btn_About_Click );
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.toolStripProgressBar1} );
            this.statusStrip1.Location = new System.Drawing.Point( 0, 439 );
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size( 854, 22 );
            this.statusStrip1.TabIndex = 10;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripProgressBar1
            // 
            this.toolStripProgressBar1.AutoSize = false;
            this.toolStripProgressBar1.Name = "toolStripProgressBar1";
            this.toolStripProgressBar1.Size = new System.Drawing.Size( 100, 16 );
            this.toolStripProgressBar1.Visible = false;
            // 
            // tabs_Controls
            // 
            this.tabs_Controls.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tabs_Controls.Controls.Add( this.tabPage_Levels );
            this.tabs_Controls.Controls.Add( this.tabPage_PlanViews );
            this.tabs_Controls.Controls.Add( this.tabPage_ElevationViews );
            this.tabs_Controls.Controls.Add( this.tabPage_DependentViews );
            this.tabs_Controls.Controls.Add( this.tabPage_Schedules );
            this.tabs_Controls.Controls.Add( this.tabPage_Sheets );
            this.tabs_Controls.Controls.Add( this.tabPage_Worksets );
            this.tabs_Controls.Controls.Add( this.tabPage_DuplicateViews );
            this.tabs_Controls.Controls.Add( this.tabPage_ViewTemplates );
            this.tabs_Controls.Location = new System.Drawing.Point( 0, 46 );
            this.tabs_Controls.Name = "tabs_Controls";
            this.tabs_Controls.SelectedIndex = 0;
            this.tabs_Controls.Size = new System.Drawing.Size( 852, 388 );
            this.tabs_Controls.TabIndex = 13;
            this.tabs_Controls.SelectedIndexChanged += new System.EventHandler( this.tabs_Controls_SelectedIndexChanged );
            // 
            // tabPage_Levels
            // 
            this.tabPage_Levels.Controls.Add( this.elevationDatumsControl1 );
            this.tabPage_Levels.Location = new System.Drawing.Point( 4, 22 );
            this.tabPage_Levels.Name = "tabPage_Levels";
            this.tabPage_Levels.Padding = new System.Windows.Forms.Padding( 3 );
            this.tabPage_Levels.Size = new System.Drawing.Size( 844, 362 );
            this.tabPage_Levels.TabIndex = 0;
            this.tabPage_Levels.Text = "Levels";
            this.tabPage_Levels.UseVisualStyleBackColor = true;
            // 
            // elevationDatumsControl1
            // 
            this.elevationDatumsControl1.BackColor = System.Drawing.SystemColors.Window;
            this.elevationDatumsControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.elevationDatumsControl1.Location = new System.Drawing.Point( 3, 3 );
            this.elevationDatumsControl1.Name = "elevationDatumsControl1";
            this.elevationDatumsControl1.Size = new System.Drawing.Size( 838, 356 );
            this.elevationDatumsControl1.TabIndex = 0;
            // 
            // tabPage_PlanViews
            // 
            this.tabPage_PlanViews.Controls.Add( this.planViewsControl1 );
            this.tabPage_PlanViews.Location = new System.Drawing.Point( 4, 22 );
            this.tabPage_PlanViews.Name = "tabPage_PlanViews";
            this.tabPage_PlanViews.Padding = new System.Windows.Forms.Padding( 3 );
            this.tabPage_PlanViews.Size = new System.Drawing.Size( 844, 362 );
            this.tabPage_PlanViews.TabIndex = 1;
            this.tabPage_PlanViews.Text = "Plan Views";
            this.tabPage_PlanViews.UseVisualStyleBackColor = true;
            // 
            // planViewsControl1
            // 
            this.planViewsControl1.BackColor = System.Drawing.SystemColors.Window;
            this.planViewsControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.planViewsControl1.Location = new System.Drawing.Point( 3, 3 );
            this.planViewsControl1.Name = "planViewsControl1";
            this.planViewsControl1.Size = new System.Drawing.Size( 838, 356 );
            this.planViewsControl1.TabIndex = 0;
            // 
            // tabPage_ElevationViews
            // 
            this.tabPage_ElevationViews.Location = new System.Drawing.Point( 4, 22 );
            this.tabPage_ElevationViews.Name = "tabPage_ElevationViews";
            this.tabPage_ElevationViews.Size = new System.Drawing.Size( 844, 362 );
            this.tabPage_ElevationViews.TabIndex = 2;
            this.tabPage_ElevationViews.Text = "Elevation Views";
            this.tabPage_ElevationViews.UseVisualStyleBackColor = true;
            // 
            // tabPage_DependentViews
            // 
            this.tabPage_DependentViews.Location = new System.Drawing.Point( 4, 22 );
            this.tabPage_DependentViews.Name = "tabPage_DependentViews";
            this.tabPage_DependentViews.Size = new System.Drawing.Size( 844, 362 );
            this.tabPage_DependentViews.TabIndex = 3;
            this.tabPage_DependentViews.Text = "Dependent Views";
            this.tabPage_DependentViews.UseVisualStyleBackColor = true;
            // 
            // tabPage_Schedules
            // 
            this.tabPage_Schedules.Controls.Add( this.scheduleViewsControl1 );
            this.tabPage_Schedules.Location = new System.Drawing.Point( 4, 22 );
            this.tabPage_Schedules.Name = "tabPage_Schedules";
            this.tabPage_Schedules.Size = new System.Drawing.Size( 844, 362 );
            this.tabPage_Schedules.TabIndex = 4;
            this.tabPage_Schedules.Text = "Schedules";
            this.tabPage_Schedules.UseVisualStyleBackColor = true;
            // 
            // scheduleViewsControl1
            // 
            this.scheduleViewsControl1.BackColor = System.Drawing.SystemColors.Window;
            this.scheduleViewsControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scheduleViewsControl1.Location = new System.Drawing.Point( 0, 0 );
            this.scheduleViewsControl1.Name = "scheduleViewsControl1";
            this.scheduleViewsControl1.Size = new System.Drawing.Size( 844, 362 );
            this.scheduleViewsControl1.TabIndex = 0;
            // 
            // tabPage_Sheets
            // 
            this.tabPage_Sheets.Controls.Add( this.sheetViewsControl1 );
            this.tabPage_Sheets.Location = new System.Drawing.Point( 4, 22 );
            this.tabPage_Sheets.Name = "tabPage_Sheets";
            this.tabPage_Sheets.Size = new System.Drawing.Size( 844, 362 );
            this.tabPage_Sheets.TabIndex = 5;
            this.tabPage_Sheets.Text = "Sheets";
            this.tabPage_Sheets.UseVisualStyleBackColor = true;
            // 
            // sheetViewsControl1
            // 
            this.sheetViewsControl1.BackColor = System.Drawing.SystemColors.Window;
            this.sheetViewsControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sheetViewsControl1.Location = new System.Drawing.Point( 0, 0 );
            this.sheetViewsControl1.Name = "sheetViewsControl1";
            this.sheetViewsControl1.Size = new System.Drawing.Size( 844, 362 );
            this.sheetViewsControl1.TabIndex = 0;
            // 
            // tabPage_Worksets
            // 
            this.tabPage_Worksets.Controls.Add( this.worksetsControl1 );
            this.tabPage_Worksets.Location = new System.Drawing.Point( 4, 22 );
            this.tabPage_Worksets.Name = "tabPage_Worksets";
            this.tabPage_Worksets.Size = new System.Drawing.Size( 844, 362 );
            this.tabPage_Worksets.TabIndex = 6;
            this.tabPage_Worksets.Text = "Worksets";
            this.tabPage_Worksets.UseVisualStyleBackColor = true;
            // 
            // worksetsControl1
            // 
            this.worksetsControl1.BackColor = System.Drawing.SystemColors.Window;
            this.worksetsControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.worksetsControl1.Location = new System.Drawing.Point( 0, 0 );
            this.worksetsControl1.Name = "worksetsControl1";
            this.worksetsControl1.Size = new System.Drawing.Size( 844, 362 );
            this.worksetsControl1.TabIndex = 0;
            // 
            // tabPage_DuplicateViews
            // 
            this.tabPage_DuplicateViews.Controls.Add( this.viewDuplicatorControl1 );
            this.tabPage_DuplicateViews.Location = new System.Drawing.Point( 4, 22 );
            this.tabPage_DuplicateViews.Name = "tabPage_DuplicateViews";
            this.tabPage_DuplicateViews.Size = new System.Drawing.Size( 844, 362 );
            this.tabPage_DuplicateViews.TabIndex = 7;
            this.tabPage_DuplicateViews.Text = "Duplicate Views";
            this.tabPage_DuplicateViews.UseVisualStyleBackColor = true;
            // 
            // viewDuplicatorControl1
            // 
            this.viewDuplicatorControl1.BackColor = System.Drawing.SystemColors.Window;
            this.viewDuplicatorControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.viewDuplicatorControl1.Location = new System.Drawing.Point( 0, 0 );
            this.viewDuplicatorControl1.Name = "viewDuplicatorControl1";
            this.viewDuplicatorControl1.Size = new System.Drawing.Size( 844, 362 );
            this.viewDuplicatorControl1.TabIndex = 0;
            // 
            // tabPage_ViewTemplates
            // 
            this.tabPage_ViewTemplates.Controls.Add( this.viewTemplateUserControl1 );
            this.tabPage_ViewTemplates.Location = new System.Drawing.Point( 4, 22 );
            this.tabPage_ViewTemplates.Name = "tabPage_ViewTemplates";
            this.tabPage_ViewTemplates.Size = new System.Drawing.Size( 844, 362 );
            this.tabPage_ViewTemplates.TabIndex = 8;
            this.tabPage_ViewTemplates.Text = "View Templates";
            this.tabPage_ViewTemplates.UseVisualStyleBackColor = true;
            // 
            // viewTemplateUserControl1
            // 
            this.viewTemplateUserControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.viewTemplateUserControl1.Location = new System.Drawing.Point( 0, 0 );
            this.viewTemplateUserControl1.Name = "viewTemplateUserControl1";
            this.viewTemplateUserControl1.Size = new System.Drawing.Size( 844, 362 );
            this.viewTemplateUserControl1.TabIndex = 0;
            // 
            // elevationViewsControl1
            // 
            this.elevationViewsControl1.BackColor = System.Drawing.SystemColors.Window;
            this.elevationViewsControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.elevationViewsControl1.Location = new System.Drawing.Point( 0, 0 );
            this.elevationViewsControl1.Name = "elevationViewsControl1";
            this.elevationViewsControl1.Size = new System.Drawing.Size( 844, 362 );
            this.elevationViewsControl1.TabIndex = 0;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size( 854, 461 );
            this.Controls.Add( this.tabs_Controls );
            this.Controls.Add( this.toolStrip1 );
            this.Controls.Add( this.statusStrip1 );
            this.Icon = ( (System.Drawing.Icon)( resources.GetObject( "$this.Icon" ) ) );
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size( 870, 500 );
            this.Name = "MainForm";
            this.Text = "View Creator";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler( this.MainForm_FormClosing );
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler( this.MainForm_FormClosed );
            this.Load += new System.EventHandler( this.MainForm_Load );
            this.Shown += new System.EventHandler( this.MainForm_Shown );
            this.Resize += new System.EventHandler( this.MainForm_Resize );
            this.toolStrip1.ResumeLayout( false );
            this.toolStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout( false );
            this.statusStrip1.PerformLayout();
            this.tabs_Controls.ResumeLayout( false );
            this.tabPage_Levels.ResumeLayout( false );
            this.tabPage_PlanViews.ResumeLayout( false );
            this.tabPage_Schedules.ResumeLayout( false );
            this.tabPage_Sheets.ResumeLayout( false );
            this.tabPage_Worksets.ResumeLayout( false );
            this.tabPage_DuplicateViews.ResumeLayout( false );
            this.tabPage_ViewTemplates.ResumeLayout( false );
            this.ResumeLayout( false );
            this.PerformLayout();
        }
        #endregion
    }
}
