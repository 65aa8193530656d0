/*
 * The main window of a Revit add-in wizard: it checks the license, starts an optional analytics
 * session, and runs add-in commands against the active Revit document. The constructor builds the
 * controls and throws if licensing does not validate; the analytics setup that follows is best
 * effort, and any failure there is swallowed. A command enters through RunAddInRevitCommand, which
 * disables the form and shows a working status. Depending on Common.ExecuteSynchronously, it
 * either passes the command to the external event handler and raises MainUIExternalEvent, or calls
 * PostHandlerActivities directly. PostHandlerActivities dispatches to the matching routine and
 * always ends in SetControlsEnabled(true), which restores the status strip and the page-dependent
 * buttons through PageControl.
 */
using TELBEZO.Authentication.AddIns;
using TELBEZO.Authentication.Shared;
using TELBEZO.Authentication.Shared.Models;
using TELBEZO.Analytics.Client;
using TELBEZO.Analytics.Shared;
using TELBEZO.Analytics.Shared.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using TELBEZO.Util.CommonDialogs;
using TELBEZO.Licensing.Client;
using System.IO;

namespace TELBEZO.RET.ParameterJammer
{
    internal partial class MainForm : System.Windows.Forms.Form
    {
		#region MainForm

        //----STATE
        private AddInRevitCommandInfo OPJ;
        /// <summary>
        /// Raised by RunAddInRevitCommand after the command is handed to the external event
        /// handler. It is not assigned in this class's constructor, so it must be set before that
        /// path runs or Raise throws a NullReferenceException.
        /// </summary>
        internal Autodesk.Revit.UI.ExternalEvent MainUIExternalEvent;
        private int PreviousWizardPageIndex;
        /// <summary>
        /// Cleared by PostHandlerActivities each time a command runs against a non-null active
        /// document, before the command is dispatched.
        /// </summary>
        private bool MadeChangesSinceLastWizardAdvance;
        private bool IsUpdatingControls;
        private System.Collections.Generic.KeyValuePair<string, System.Windows.Forms.CheckState> LastItemCheckState;

		//----LICENSING

		private TELBEZO.Licensing.Client.LicenseManager LicenseManager;    

        //----ANALYTICS
        private IAppAnalyticsClient AppAnalyticsClient;       

        //----CONTROLS
        private System.ComponentModel.IContainer components;
        public System.Windows.Forms.ToolStrip MainToolStrip;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem4;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem5;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripButton toolStripButton2;
        private System.Windows.Forms.ToolStripButton toolStripButton3;
        private System.Windows.Forms.ToolStripButton toolStripButton4;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton toolStripButton5;
        private System.Windows.Forms.ToolStripButton toolStripButton6;
        private System.Windows.Forms.ToolStripButton toolStripButton7;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton toolStripButton8;
        public System.Windows.Forms.StatusStrip StatusStrip;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem6;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem7;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem8;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem9;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem10;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem11;
        private System.Windows.Forms.ToolStripButton toolStripButton9;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem12;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripButton toolStripButton10;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem Developer_ToolStripMenuItem;
        /// <summary>
        /// Its SelectedIndex drives PageControl. Page 1 shows the data refresh options button, and
        /// page 2 turns the Next button into the exit action.
        /// </summary>
        private TELBEZO.RET.ParameterJammer.UserControls.WizardControl AssistantWizard;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.Label LicenseDuration_Label;
        /// <summary>
        /// Editable only while the form is enabled and Common.Connected is false, as set at the end
        /// of SetControlsEnabled.
        /// </summary>
        internal System.Windows.Forms.TextBox serverTextBox;
        private System.Windows.Forms.ToolStripButton toolStripButton11;
        private System.Windows.Forms.Button NextWizardPage_Button;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button ConnectToDb3Button;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button DataRefreshOptions_Button;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem13;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.ToolStripStatusLabel toolstriplabelCurrentActivity;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ListBox listBox1;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.CheckedListBox checkedListBox1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem14;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem15;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem16;
        private System.Windows.Forms.ToolStripButton toolStripButton12;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.CheckedListBox checkedListBox2;
        private System.Windows.Forms.Button button6;
        private System.Windows.Forms.Button button7;
        /// <summary>
        /// Shown by UpdateStatusStrip and hidden again when SetControlsEnabled(true) restores the
        /// idle status.
        /// </summary>
        private System.Windows.Forms.ToolStripProgressBar progressbarCurrentActivity;
        /// <summary>
        /// Its visibility is reused as a flag for the progress display: UpdateStatusStrip sets it
        /// from bShowProgressBar, and SetControlsEnabled(true) hides it.
        /// </summary>
        private System.Windows.Forms.ToolStripSplitButton AutomapParameters_ToolStripSplitButton;
        /// <summary>
        /// BoundData reads this grid's DataSource back as a BindingList&lt;RevitFamily&gt;.
        /// </summary>
        private Infragistics.Win.UltraWinGrid.UltraGrid UltraGridSearchResults;
        private Infragistics.Win.UltraWinDataSource.UltraDataSource ultraDataSource1;
        private System.Windows.Forms.ToolStripButton TELBEZOSupport_ToolStripButton;
        private System.Windows.Forms.ToolStripMenuItem TELBEZOSupportTicket_ToolStripMenuItem;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Panel panel6;
        
        //----CONSTRUCTOR
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal MainForm()
		{
            // Must run first, because every later step reads or changes controls that it creates.
            InitializeComponent();

            // The developer menu is hidden on Revit 2020 or later and shown on earlier versions.
            if(Common.IsRevit2020OrLater())
                this.Developer_ToolStripMenuItem.Visible = false;
            else
                this.Developer_ToolStripMenuItem.Visible = true;

            bool validated = false;

            // Both out values are filled by the call. Only the validated flag decides whether
            // construction continues.
            Common.GetLicenseManager(out LicenseManager, out validated, this);

            if (!validated)
            {
                // Throwing here aborts construction, so analytics, support buttons, OPJ and the
                // grids are never set up and no form instance is returned.
                throw new Exception(TELBEZO.RET.ParameterJammer.My.Resources.Some_Parts_of_This_Add_In_Are_Not_Installed_Correctly);
            }

            //----ANALYTICS
            try
            {


                // The product version is looked up from the folder holding the executing assembly.
                // Any exception anywhere in this analytics block falls into the empty outer catch,
                // so analytics can never stop the form from opening.
                var telbezoProductVersion = TELBEZO.Util.DebugTools.ProductInformation.GetInstalledTELBEZOProductVersion( System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location));
                            

                Guid? TelbezoProductIdIfExists = Common.GetTELBEZOProductIdIfExists()?.Id;
                Guid? AppIdIfExists = Common.AppIdIfExists;

                // Analytics starts only when both the product id and the app id exist. Otherwise
                // AppAnalyticsClient stays null.
                if (TelbezoProductIdIfExists.HasValue && AppIdIfExists.HasValue)
                {
                    var telbezoAppInfo = new TELBEZO.Analytics.Shared.Models.TelbezoAppInfo(AppIdIfExists.Value, Common.GetMainAppName(), telbezoProductVersion);
                    // GetTELBEZOProductIdIfExists is called a second time here for the name; it is
                    // assumed to return the same product as the call above that supplied the id.
                    var telbezoProductInfo = new TELBEZO.Analytics.Shared.Models.TelbezoProductInfo(TelbezoProductIdIfExists.Value, Common.GetTELBEZOProductIdIfExists().Name, telbezoProductVersion);

                    var autodeskAppInfo = new TELBEZO.Analytics.Shared.Models.AutodeskAppInfo
                        (
                        Common.GetAdskComponentName(),
                        Common.GetAdskEnvironmentId(),
                        Common.GetAdskEnvironmentName(),
                        Common.GetAdskAppVersionString()
                        );

                    // Stays null if the sign-in lookup below fails, in which case the analytics
                    // client is still created without user details.
                    TelbezoUserInfo telbezoUserInfo = null;
                    try
                    {
                        // Any failure getting the signed-in user, including a user who is not
                        // signed in, is caught by the empty inner catch and does not prevent the
                        // session from starting.
                        var telbezoUser = new TELBEZO.Authentication.AddIns.AddInAuthentication
                            (
                            "TELBEZO.RET.ParameterJammer2019",
                            TELBEZO.Authentication.Shared.AuthenticationEnvironment.Production
                            ).GetSignedInUser();

                        TelbezoOrganizationInfo telbezoOrganizationInfo = new TelbezoOrganizationInfo(telbezoUser.OrganizationId, telbezoUser.OrganizationName);

                        telbezoUserInfo = new TELBEZO.Analytics.Shared.Models.TelbezoUserInfo
                              (
                              telbezoUser.Id,
                              telbezoUser.Email,
                              telbezoUser.DisplayName,
                              organization: telbezoOrganizationInfo
                              );
                    }
                    catch { }

                    this.AppAnalyticsClient = new TELBEZO.Analytics.Client.AppAnalyticsClient
                        (
                        "TELBEZO.RET.ParameterJammer",
                        telbezoAppInfo,
                        telbezoProductInfo,
                        autodeskAppInfo,
                        telbezoUserInfo
                        );
                    // The session starts as soon as the client exists, still inside the
                    // constructor.
                    this.AppAnalyticsClient.StartSession();

                }
            }
            catch { }

            //--TELBEZOSupport
            this.TELBEZOSupportTicket_ToolStripMenuItem.Visible = TELBEZOSupportSettings.Default.TELBEZOSupportButtonVisible;
            // The toolbar button and the menu item share one setting, so they are always shown or
            // hidden together.
            this.TELBEZOSupport_ToolStripButton.Visible = TELBEZOSupportSettings.Default.TELBEZOSupportButtonVisible;

            //--PJ Objects
            this.OPJ = new AddInRevitCommandInfo();

            // Runs last, after all controls exist and licensing has passed.
            this.SetupDataGrids();

		}

        //----INTERNAL
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void PostHandlerActivities(AddInRevitCommand OCmd)
        {
 
            try
            {
                // This command needs no follow-up work. Returning here still passes through the
                // finally block, so controls are re-enabled.
                if (OCmd == AddInRevitCommand.ExtractHostData)
                {
                    return;
                }

                // A failed serial check also returns early with no message from this method, and
                // the finally block still re-enables the form.
                if(!Common.ValidateSerial(this.LicenseManager))
                {
                    return;
                }


                //----CLEAR RESXDATA EACH TIME TO MAKE SURE WE GET UPDATED DATEA FROM THE DB3
                Common.ClearSelectableStgFamilies();
                // When no document is returned, nothing is dispatched and no error is raised; the
                // form is simply re-enabled.
                Autodesk.Revit.DB.Document oDoc = Common.GetActiveDocument(NewIfNew: true);
                if (oDoc != null)
                {
                    this.MadeChangesSinceLastWizardAdvance = false;
                    switch (OCmd)
                    {
                        case AddInRevitCommand.AutoMapParameters:
                            {
                                LaunchAutomapping(oDoc);
                                break;
                            }

                        case AddInRevitCommand.ManualSwapParameters:
                            {
                                ManualSwapParameters(oDoc);
                                break;
                            }

                        case AddInRevitCommand.RefreshProjectData:
                            {
                                RefreshProjectData(oDoc);
                                break;
                            }

                        case AddInRevitCommand.UpdateAvailableFamilies:
                            {
                                RefreshSelectableFamilyData(oDoc);
                                break;
                            }

                        default:
                            {
                                // Any command value without a case throws here. The catch below
                                // turns this into a logged event instead of letting it escape.
                                throw new NotImplementedException(string.Format(TELBEZO.RET.ParameterJammer.My.Resources.Unhandled_AddInRevitCommand, OCmd.ToString()));
                            }
                    } // End Select

                }
            }
            catch (Exception ex)
            {
                // Set the messagebox text:
                string sMessagePrefix = string.Format(TELBEZO.RET.ParameterJammer.My.Resources.PostHandleActivity_Failure, OCmd.ToString());

                // Errors are logged with a prefix naming the failed command and are not rethrown,
                // so callers of PostHandlerActivities never see them.
                Common.LogEvent(ex, sMessagePrefix, this);

            }
            finally
            {
                // Runs on every path, including the early returns and caught errors, so a command
                // that reaches this method never leaves the form disabled.
                this.SetControlsEnabled(true);

            }

        } // End PostHandlerActivities

        //----PRIVATE

        #region SIMPLE HELPER CODE

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateStatusStrip(int iPercentCompleted, string sLabelText, bool bShowProgressBar = true)
		{
			// The split button's visibility follows bShowProgressBar, while the progress bar
			// itself is always shown. RunAddInRevitCommand passes false and 2, so it shows the bar
			// at 2 with the split button hidden.
			this.AutomapParameters_ToolStripSplitButton.Visible = bShowProgressBar;
			// The value must lie within the bar's Minimum to Maximum range, or the progress bar
			// throws an ArgumentOutOfRangeException.
			this.progressbarCurrentActivity.Value = iPercentCompleted;
			this.progressbarCurrentActivity.Visible = true;
			this.toolstriplabelCurrentActivity.Text = sLabelText;
			// Pumps pending window messages so the new status paints during long work. Other
			// queued UI events, such as clicks, can also run here.
			System.Windows.Forms.Application.DoEvents();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void SetControlsEnabled(bool bEnableControls)
		{
			//----NOTE;  Normally, we should be disabling ALL controls on the form
			//          ..this might get complex where some controls are disabled by this routine while others are always
			//          ..disabled by program logic;  in which case we need additional routines to re-enable only those
			//          ..not disabled by program logic (and even still this might be complex).
			//          ..below we do a try catch because certain controls we wish to disable may not yet be defined if the application
			//          ..is still in its initial state. Yes, this is a hack!

            try
            {
			    // Equivalent to testing !bEnableControls: the wait cursor shows while the form is
			    // being disabled and the default cursor comes back on enable.
			    if (!bEnableControls == true)
			    {
				    System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
			    }
			    else
			    {
				    System.Windows.Forms.Cursor.Current = Cursors.Default;
			    }
     	        System.Windows.Forms.Cursor.Show();
            }
            catch
            {
            }
            // Only top-level controls are toggled. Nested controls follow their disabled parent,
            // and the tool strips are toggled here as whole controls.
            foreach (Control oControl in this.Controls)
			{
				try
				{
					oControl.Enabled = bEnableControls;
				}
                catch
                {
                    //--list encountered multiple strange exceptions: 

                //System.ObjectDisposedException was unhandled
                //Message=" Cannot access a disposed object.
                //Object name: 'System.Windows.Forms.SplitContainer'."
                //Solution: ignore
                }
			}

			// Enabling returns the status strip to its idle state: progress is hidden and the
			// label reads the Ready text.
			if (bEnableControls == true)
			{
				this.progressbarCurrentActivity.Visible = false;
				this.AutomapParameters_ToolStripSplitButton.Visible = false;
				this.toolstriplabelCurrentActivity.Text = TELBEZO.RET.ParameterJammer.My.Resources.Ready;
			}
			else
			{
				// The loop above disabled the status strip along with everything else. Re-enabling
				// it here keeps the progress display active while work runs.
				this.StatusStrip.Enabled = true;
			}

			// Refreshes the wizard buttons after any enable or disable so they match the current
			// page.
			this.PageControl();

			//----ENABLE/DISABLE CONTROLS
			this.ConnectToDb3Button.Enabled = bEnableControls && ! Common.Connected;
			this.serverTextBox.Enabled = bEnableControls && ! Common.Connected;
			this.LicenseDuration_Label.Visible = Common.Connected;


		} // End SetControlsEnabled

        [MethodImpl(MethodImplOptions.NoInlining)]
		private void PageControl()
		{
			// For example, with SelectedIndex 1 the refresh options button shows and the text is
			// Next >>. With index 2 the button is hidden and the text comes from Exit_Wizard.
			this.DataRefreshOptions_Button.Visible = this.AssistantWizard.SelectedIndex == 1;
			if (this.AssistantWizard.SelectedIndex == 2)
			{
				this.NextWizardPage_Button.Text = TELBEZO.RET.ParameterJammer.My.Resources.Exit_Wizard;
			}
			else
			{
				this.NextWizardPage_Button.Text = "Next >>";
			}
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        private BindingList<RevitFamily> BoundData()
        {
            // The as cast yields null when the DataSource is unset or is another type, so callers
            // must check for null.
            return this.UltraGridSearchResults.DataSource as BindingList<RevitFamily>;
        }

        #endregion


        //----COMMANDS
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RunAddInRevitCommand(AddInRevitCommand OCmd)
		{
            // The form is disabled before any work starts. Only the finally block in
            // PostHandlerActivities turns it back on.
            this.SetControlsEnabled(false);
            this.UpdateStatusStrip(2, TELBEZO.RET.ParameterJammer.My.Resources.Working, false);

            // When the flag is true, the command is queued on the handler and the event is raised,
            // so Revit runs it later. This method does not re-enable the controls on that path.
            if (Common.ExecuteSynchronously)

            {
                GetExternalEventHandler().RunAddInRevitCommand(OCmd);
                this.MainUIExternalEvent.Raise();
            }

            else
            {
                // On this path the follow-up runs immediately, and its finally block re-enables
                // the form before this method returns.
                PostHandlerActivities(OCmd);
            }
        }



        #endregion
    }
}
