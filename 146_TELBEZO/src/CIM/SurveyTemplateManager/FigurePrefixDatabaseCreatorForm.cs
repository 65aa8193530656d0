/*
 * Runs a Windows Forms dialog in which the user picks an existing figure prefix database name or
 * the "new" entry and an XML file, then closes after storing the chosen action in
 * Common.UserCommand_FigurePrefixDatabaseCreator for other code to read. The constructor verifies
 * licensing, throwing if it fails, and then starts the startup check; FormClosed stops that check
 * and disposes the license manager. Window placement is restored from UserSettings on Shown and
 * saved on FormClosing. Other code fills the name list through
 * PopulateDescriptionKeySetFormDisplay and can read the path through
 * GetFigurePrefixDatabaseXmlPath. Toolbar and menu handlers wrap the help, about, options and
 * support actions, and each reports exceptions through Common.ErrorReport with its own caption.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using Autodesk.AECC.Interop.Survey;
using TELBEZO.CIM.SurveyTemplateManager.Classes;
using TELBEZO.RET.AppLicensing;
using TELBEZO.Util.CommonDialogs;
using System.Drawing;
using System.Reflection;
using System.Text;

namespace TELBEZO.CIM.SurveyTemplateManager
{
  internal class FigurePrefixDatabaseCreatorForm : Form
  {
    #region Data

    /// <summary>
    /// Message of the exception the constructor throws when licensing verification reports failure,
    /// so construction does not complete without a verified license.
    /// </summary>
    private const string LicensingFailedMessage = "The license could not be verified.";
    /// <summary>
    /// Becomes the combo box DisplayMember before any items are added in
    /// PopulateDescriptionKeySetFormDisplay.
    /// </summary>
    private const string FigurePrefixDatabaseDisplayMember = "Name";
    /// <summary>
    /// Base addresses handed to the about form; the Launch methods first pass them with product
    /// details through the AboutForm URL helpers, then open the result.
    /// </summary>
    private const string FeatureRequestUrl = "https://support.example/feature-request";
    private const string BugReportUrl = "https://support.example/report-bug";

    /// <summary>
    /// Captions passed to Common.ErrorReport, one per action, so an error report names the action
    /// that failed.
    /// </summary>
    private const string FormClosingCaption = "Form Closing";
    private const string CheckForNewVersionCaption = "Check For New Version";
    private const string CloseCaption = "Close";
    private const string UserGuideCaption = "User Guide";
    private const string OptionsCaption = "Options";
    private const string DeveloperToolsCaption = "Developer Tools";
    private const string FeatureRequestCaption = "Feature Request";
    private const string BugReportCaption = "Bug Report";
    private const string VideosCaption = "Videos";
    private const string CancelCaption = "Cancel";
    private const string BrowseCaption = "Browse";
    private const string NameSelectionCaption = "Figure Prefix Database Name";
    private const string SaveDatabaseCaption = "Save Figure Prefix Database";
    private const string ExtractEmptyTemplateCaption = "Extract Empty Template";

    /// <summary>
    /// Title shared by the DXF and XML info boxes; each ErrorCaption constant labels a failure
    /// while showing its box.
    /// </summary>
    private const string InfoCaption = "Figure Prefix Database";
    private const string DxfInfoMessage = "The figure prefix database is maintained in the DXF file.";
    private const string DxfInfoErrorCaption = "DXF Information";
    private const string XmlInfoMessage = "The figure prefix database is maintained in the XML database.";
    private const string XmlInfoErrorCaption = "XML Information";
    private const string UseFigurePrefixDatabaseInfoMessage = "Civil 3D uses this figure prefix database for the survey.";
    private const string UseFigurePrefixDatabaseInfoCaption = "Use Figure Prefix Database";
    private const string UseFigurePrefixDatabaseInfoErrorCaption = "Use Figure Prefix Database Information";

    /// <summary>
    /// Settings for the open-file dialog in ButtonBrowse_Click; the filter lists XML first so it is
    /// the initial choice, with all files as the second entry.
    /// </summary>
    private const string BrowseDialogTitle = "Select XML Database";
    private const string BrowseDefaultExtension = "xml";
    private const string BrowseFilter = "XML files (*.xml)|*.xml|All files (*.*)|*.*";

    /// <summary>
    /// Messages ButtonOk_Click shows in its check order: empty path, missing file, then a name
    /// clash for a new database; each format string takes the path or the name as {0}.
    /// </summary>
    private const string MissingPathMessage = "Please select an XML database file.";
    private const string FileNotFoundFormat = "The file '{0}' does not exist.";
    private const string DatabaseExistsFormat = "A figure prefix database named '{0}' already exists.";
    private const string ValidationCaption = "Figure Prefix Database";

    /// <summary>
    /// Display strings assigned to the menu items, buttons, labels and title in
    /// InitializeComponent.
    /// </summary>
    private const string OptionsText = "Options";
    private const string OptionsToolTip = "Options";
    private const string UserGuideText = "User Guide";
    private const string UserGuideToolTip = "User Guide";
    private const string VideosText = "Videos";
    private const string CheckForNewVersionText = "About";
    private const string CheckForNewVersionToolTip = "About and check for a new version";
    private const string FeatureRequestText = "Request a Feature";
    private const string BugReportText = "Report a Bug";
    private const string DeveloperToolsToolTip = "Change licensing";
    private const string CloseText = "Close";
    private const string CloseToolTip = "Close";
    private const string ContactSupportText = "Support";
    private const string NameLabelText = "Name";
    private const string BrowseText = "Browse...";
    private const string OkText = "OK";
    private const string CancelText = "Cancel";
    private const string UseFigurePrefixDatabaseGroupText = "Figure Prefix Database";
    private const string ExtractEmptyTemplateText = "Extract Empty Template";
    private const string FormTitle = "Figure Prefix Database";

    internal List<AeccSurveyFigurePrefixDatabase> FigurePrefixDatabases;

    /// <summary>
    /// Form size captured right after InitializeComponent; TryShowWindowSizeAndPosition resets to
    /// it when remembering window placement is turned off.
    /// </summary>
    private Size m_inputResolution;

    /// <summary>
    /// Obtained through the by-ref licensing call in the constructor, used by the developer tools
    /// item, and disposed and cleared in FormClosed.
    /// </summary>
    private LicenseManager m_acadLicenseManager;

    #endregion

    #region Constructors

    /// <summary>
    /// Builds the controls and records the designer size, then sets developer tools visibility and
    /// verifies licensing, throwing on failure before the startup check runs; the check therefore
    /// starts only once licensing has succeeded.
    /// </summary>
    internal FigurePrefixDatabaseCreatorForm()
    {
      // The licensing call receives this field by ref, and that call is the only place in this
      // form that can fill it.
      m_acadLicenseManager = null;
      components = null;

      InitializeComponent();

      // Save the original designer input resolution.
      this.m_inputResolution = this.Size;
      // Developer tools visibility is decided once, at construction; later changes to the hide
      // setting do not reach an open form.
      if (Common.HideDeveloperTools())
      {
        FigurePrefixDatabaseCreatorForm_ToolStripMenuItem_Tools_DeveloperTools.Visible = false;
      }
      else
      {
        FigurePrefixDatabaseCreatorForm_ToolStripMenuItem_Tools_DeveloperTools.Visible = true;
      }

      // Starts false, so a verification call that never sets it counts as a failure.
      bool success = false;
      Common.VerifyAcadLicensing(ref m_acadLicenseManager, ref success);
      if (!success)
      {
        throw new Exception(LicensingFailedMessage);
      }

      // The matching ShutdownApplicationStartupCheckThread call is made in
      // FigurePrefixDatabaseCreatorForm_FormClosed.
      Common.RunApplicationStartupCheck();
    }

    #endregion

    #region Methods

    /// <summary>
    /// Passing false shows the wait cursor and disables the form's direct child controls; passing
    /// true restores the default cursor and re-enables them. Controls inside a container such as
    /// the group box follow their parent's Enabled state. Cursor errors are swallowed so the enable
    /// loop still runs.
    /// </summary>
    internal void Cursor_SetWait(bool bEnable)
    {
      try
      {
        if (!bEnable)
        {
          Cursor.Current = Cursors.WaitCursor;
        }
        else
        {
          Cursor.Current = Cursors.Default;
        }
        Cursor.Show();
      }
      catch
      {
      }

      // Loop over all children.
      foreach (Control fmc in this.Controls)
      {
        // Each control has its own try, so one failure does not leave the rest in the wrong state.
        try
        {
          fmc.Enabled = bEnable;
        }
        catch
        {
          // Not an issue.
        }
      }
    }

    /// <summary>
    /// Puts the "new" entry first and then each distinct database name. With includeNewItem true it
    /// appends to the current items and selects index 0. With false it rebuilds the list and keeps
    /// the old selection if its text survives; otherwise it falls back to index 0. Example: "Roads"
    /// selected, list refreshed to {Roads, Curbs}, and "Roads" stays selected; refreshed to
    /// {Curbs}, and the "new" entry is selected.
    /// </summary>
    internal void PopulateDescriptionKeySetFormDisplay(List<AeccSurveyFigurePrefixDatabase> descKeySets, bool includeNewItem = true)
    {
      this.FigurePrefixDatabaseNameCombobox.DisplayMember = FigurePrefixDatabaseDisplayMember;

      if (includeNewItem)
      {
        this.FigurePrefixDatabaseNameCombobox.Items.Add(Common.FigurePrefixDatabaseNameNewOption);
        // Changing the index raises SelectedIndexChanged, which disables the DXF and XML radio
        // buttons because the "new" entry is now selected.
        this.FigurePrefixDatabaseNameCombobox.SelectedIndex = 0;
        foreach (AeccSurveyFigurePrefixDatabase aec in descKeySets)
        {
          // The Contains check drops duplicate names, so several databases sharing a name appear
          // as a single entry.
          if (!this.FigurePrefixDatabaseNameCombobox.Items.Contains(aec.Name))
            this.FigurePrefixDatabaseNameCombobox.Items.Add(aec.Name);
        }
      }
      else
      {
        // Captured before Clear, which also drops the current selection.
        string text = this.FigurePrefixDatabaseNameCombobox.SelectedItem.ToString();

        // Redo the list of figure prefix databases.
        this.FigurePrefixDatabaseNameCombobox.Items.Clear();
        this.FigurePrefixDatabaseNameCombobox.Items.Add(Common.FigurePrefixDatabaseNameNewOption);
        foreach (AeccSurveyFigurePrefixDatabase aec in descKeySets)
        {
          if (!this.FigurePrefixDatabaseNameCombobox.Items.Contains(aec.Name))
            this.FigurePrefixDatabaseNameCombobox.Items.Add(aec.Name);
        }
        // Membership is compared by string, so a renamed database is not reselected and the list
        // falls back to the "new" entry.
        if (this.FigurePrefixDatabaseNameCombobox.Items.Contains(text))
        {
          this.FigurePrefixDatabaseNameCombobox.SelectedItem = text;
        }
        else
          this.FigurePrefixDatabaseNameCombobox.SelectedIndex = 0;
      }
    }

    /// <summary>
    /// Returns the raw text without checking it; ButtonOk_Click is where the path is validated.
    /// </summary>
    internal string GetFigurePrefixDatabaseXmlPath()
    {
      return this.FigurePrefixDatabaseXmlPathTextBox.Text;
    }

    /// <summary>
    /// When remembering is on, restores the saved location and size; each is skipped if both of its
    /// values are zero, which is treated as never saved. On a single screen, a saved X past the
    /// working-area width, or a right edge (X plus width) below zero, sends the form to (200, 200)
    /// instead. Example: width 1920 and saved X 2500 gives (200, 200). With more than one screen
    /// the off-screen test is skipped. Errors are ignored, so the form keeps its current placement.
    /// </summary>
    private void TryShowWindowSizeAndPosition()
    {
      try
      {
        if (UserSettings.GetCurrent().RememberLastFigurePrefixDatabaseCreatorFormWindowSizeAndPosition)
        {
          int screenCount = System.Windows.Forms.Screen.AllScreens.Length;

          // Is this a single monitor display that has a width > 0?
          if (screenCount == 1
            && System.Windows.Forms.Screen.PrimaryScreen != null
            && (UserSettings.GetCurrent().FigurePrefixDatabaseCreatorFormWindowPosition.X > System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width
              || UserSettings.GetCurrent().FigurePrefixDatabaseCreatorFormWindowPosition.X + UserSettings.GetCurrent().FigurePrefixDatabaseCreatorFormWindowSize.Width < 0))
          {
            // Only the location is reset in this branch; the saved size is not applied.
            this.Location = new Point(200, 200);
          }
          else
          {
            // Try to position this form.
            if (UserSettings.GetCurrent().FigurePrefixDatabaseCreatorFormWindowPosition.X != 0
              || UserSettings.GetCurrent().FigurePrefixDatabaseCreatorFormWindowPosition.Y != 0)
            {
              this.Location = UserSettings.GetCurrent().FigurePrefixDatabaseCreatorFormWindowPosition;
            }
            // Try to size this form.
            if (UserSettings.GetCurrent().FigurePrefixDatabaseCreatorFormWindowSize.Width != 0
              || UserSettings.GetCurrent().FigurePrefixDatabaseCreatorFormWindowSize.Height != 0)
            {
              this.Size = UserSettings.GetCurrent().FigurePrefixDatabaseCreatorFormWindowSize;
            }
          }
        }
        else
        {
          // Just position this form.
          this.Location = new Point(200, 200);
          // Reapplies the designer size, which discards any size from an earlier session.
          this.Size = m_inputResolution;
        }
      }
      catch
      {
      }
    }

    /// <summary>
    /// Saves only in the Normal state, so a minimized or maximized form leaves the last normal
    /// bounds in settings. Failures are swallowed so closing continues.
    /// </summary>
    private void SaveWindowSizeAndPosition()
    {
      try
      {
        // Update the user settings for this form.
        if (this.WindowState == FormWindowState.Normal)
        {
          UserSettings.GetCurrent().FigurePrefixDatabaseCreatorFormWindowPosition = this.Location;
          UserSettings.GetCurrent().FigurePrefixDatabaseCreatorFormWindowSize = this.Size;
          UserSettings.GetCurrent().SaveUserSettings();
        }
      }
      catch
      {
      }
    }

    private void LaunchUserGuide()
    {
      TELBEZO.Util.CommonDialogs.UserGuideFunctions.ShowUserGuide(Common.GetUserGuideManual(), this);
    }

    /// <summary>
    /// Collects product details, the buy-now address and the installer address, then shows the
    /// about form owned by this form. Exceptions reach the calling click handler, which reports
    /// them.
    /// </summary>
    private void LaunchAboutForm()
    {
      // Get the URLs for the AboutForm.
      string downloadInstallerURL = String.Empty;
      string buyNowUrl = Common.GetAppUtilManager().GetBuyNowUrl();
      downloadInstallerURL = Common.GetAppUtilManager().GetLatestInstallerDownloadUrl();

      // Get the about form data.
      AboutFormData afd = new AboutFormData(Common.GetProductName(),
                                           Common.GetProductCopyright(),
                                           Common.GetProductCid(),
                                           Common.GetSupportEmail(),
                                           Common.GetProductLinkUrl(),
                                           Common.GetUserGuideManual(),
                                           Assembly.GetExecutingAssembly(),
                                           downloadInstallerURL,
                                           buyNowUrl,
                                           FeatureRequestUrl,
                                           BugReportUrl);
      afd.ProductFamily = ProductFamily.Civil3D;
      AboutForm dlg = new AboutForm(afd);

      dlg.ShowDialog(this);
    }

    /// <summary>
    /// Passes the current remember-placement flag to OptionsForm and stores the returned flag only
    /// when the dialog ends with OK, so Cancel leaves settings untouched. Errors are reported here
    /// with a fixed caption rather than the caller's.
    /// </summary>
    private void Options()
    {
      try
      {
        OptionsForm dlg = new OptionsForm(UserSettings.GetCurrent().RememberLastFigurePrefixDatabaseCreatorFormWindowSizeAndPosition);
        if (dlg.ShowDialog(this) == DialogResult.OK)
        {
          UserSettings.GetCurrent().RememberLastFigurePrefixDatabaseCreatorFormWindowSizeAndPosition = dlg.GetRememberWindowSizeAndPosition();
          UserSettings.GetCurrent().SaveUserSettings();
        }
      }
      catch (Exception ex)
      {
        Common.ErrorReport(ex, "Options Form", this);
      }
    }

    /// <summary>
    /// The request address is passed with the product name and executing assembly through
    /// AboutForm.UpdateRequestFeatureURL; Process.Start hands the result to the shell to open.
    /// </summary>
    private void LaunchFeatureForm()
    {
      string url = FeatureRequestUrl;
      url = TELBEZO.Util.CommonDialogs.AboutForm.UpdateRequestFeatureURL(url, Common.GetProductName(), Assembly.GetExecutingAssembly());
      Process.Start(url);
    }

    /// <summary>
    /// Works the same as the feature request but also passes the product identifier to the bug
    /// report URL helper.
    /// </summary>
    private void LaunchBugReportForm()
    {
      string url = BugReportUrl;
      url = TELBEZO.Util.CommonDialogs.AboutForm.UpdateReportBugURL(url, Common.GetProductName(), Common.GetProductCid(), Assembly.GetExecutingAssembly());
      Process.Start(url);
    }

    private void LaunchVideos()
    {
      string url = TELBEZO.Util.CommonDialogs.AboutForm.GetVideosURL(Common.GetProductName());
      Process.Start(url);
    }

    /// <summary>
    /// Placement is restored on Shown, after the form is displayed, so values from settings replace
    /// the designer location and size.
    /// </summary>
    private void FigurePrefixDatabaseCreatorForm_Shown(object sender, EventArgs e)
    {
      // Restore window size and position.
      TryShowWindowSizeAndPosition();

      // Refresh.
      this.Refresh();
    }

    /// <summary>
    /// Buttons set their command before calling Close; a close with no command, such as the
    /// title-bar button, is recorded here as an exit so the stored command does not stay None.
    /// Placement is then saved.
    /// </summary>
    private void EventHandlerFigurePrefixDatabaseNameCreatorForm_FormClosing(object sender, FormClosingEventArgs e)
    {
      try
      {
        if (Common.UserCommand_FigurePrefixDatabaseCreator == UserCommand.None)
          Common.UserCommand_FigurePrefixDatabaseCreator = UserCommand.ExitDescriptionKeySet;

        // Save window size and position.
        SaveWindowSizeAndPosition();
      }
      catch (Exception ex)
      {
        Common.ErrorReport(ex, FormClosingCaption, this);
      }
    }

    /// <summary>
    /// Runs once closing is final: it stops the startup check begun in the constructor and disposes
    /// the license manager, nulling it so it is not disposed twice.
    /// </summary>
    private void FigurePrefixDatabaseCreatorForm_FormClosed(object sender, FormClosedEventArgs e)
    {
      Common.ShutdownApplicationStartupCheckThread();

      if (m_acadLicenseManager != null)
      {
        m_acadLicenseManager.Dispose();
        m_acadLicenseManager = null;
      }
    }

    /// <summary>
    /// The toolbar button and the Tools menu item both route to LaunchAboutForm.
    /// </summary>
    private void ToolStripButtonHelp_CheckForNewVersion_Click(object sender, EventArgs e)
    {
      try
      {
        LaunchAboutForm();
      }
      catch (Exception ex)
      {
        Common.ErrorReport(ex, CheckForNewVersionCaption, this);
      }
    }

    private void ToolStripMenuItemHelp_CheckForNewVersion_Click(object sender, EventArgs e)
    {
      try
      {
        LaunchAboutForm();
      }
      catch (Exception ex)
      {
        Common.ErrorReport(ex, CheckForNewVersionCaption, this);
      }
    }

    /// <summary>
    /// Records an exit before Close, so FormClosing keeps that command instead of deciding on its
    /// own.
    /// </summary>
    private void ToolStripMenuItemTools_Close_Click(object sender, EventArgs e)
    {
      try
      {
        Common.UserCommand_FigurePrefixDatabaseCreator = UserCommand.ExitDescriptionKeySet;
        Close();
      }
      catch (Exception ex)
      {
        Common.ErrorReport(ex, CloseCaption, this);
      }
    }

    private void ToolStripButtonHelp_UserGuide_Click(object sender, EventArgs e)
    {
      try
      {
        LaunchUserGuide();
      }
      catch (Exception ex)
      {
        Common.ErrorReport(ex, UserGuideCaption, this);
      }
    }

    private void ToolStripMenuItemHelp_UserGuide_Click(object sender, EventArgs e)
    {
      try
      {
        LaunchUserGuide();
      }
      catch (Exception ex)
      {
        Common.ErrorReport(ex, UserGuideCaption, this);
      }
    }

    /// <summary>
    /// The toolbar button and the Tools menu item both route to Options.
    /// </summary>
    private void ToolStripMenuItemOptions_OptionsMenuOption_Click(object sender, EventArgs e)
    {
      try
      {
        Options();
      }
      catch (Exception ex)
      {
        Common.ErrorReport(ex, OptionsCaption, this);
      }
    }

    private void ToolStripMenuItemSettings_SettingsMenuOption_Click(object sender, EventArgs e)
    {
      try
      {
        Options();
      }
      catch (Exception ex)
      {
        Common.ErrorReport(ex, OptionsCaption, this);
      }
    }

    /// <summary>
    /// Hands licensing changes to the license manager obtained at construction.
    /// </summary>
    private void ToolStripMenuItemTools_DeveloperTools_Click(object sender, EventArgs e)
    {
      try
      {
        m_acadLicenseManager.ChangeLicensing();
      }
      catch (Exception ex)
      {
        Common.ErrorReport(ex, DeveloperToolsCaption, this);
      }
    }

    private void LicenseManager_VerifyLicensingChangeEvent(object sender, EventArgs e)
    {
      if (!Common.HaveMainCommandsBeenSet(m_acadLicenseManager))
        return;
    }

    private void ToolStripMenuItemHelp_LaunchFeatureForm_Click(object sender, EventArgs e)
    {
      try
      {
        LaunchFeatureForm();
      }
      catch (Exception ex)
      {
        Common.ErrorReport(ex, FeatureRequestCaption, this);
      }
    }

    private void ToolStripMenuItemHelp_LaunchBugReport_Click(object sender, EventArgs e)
    {
      try
      {
        LaunchBugReportForm();
      }
      catch (Exception ex)
      {
        Common.ErrorReport(ex, BugReportCaption, this);
      }
    }

    private void ToolStripMenuItemHelp_LatestVideos_Click(object sender, EventArgs e)
    {
      try
      {
        LaunchVideos();
      }
      catch (Exception ex)
      {
        Common.ErrorReport(ex, VideosCaption, this);
      }
    }

    /// <summary>
    /// Shows fixed text; AppendLine adds a trailing newline to the message.
    /// </summary>
    private void DxfInfoButton_Click(object sender, EventArgs e)
    {
      try
      {
        StringBuilder sb = new StringBuilder();
        sb.AppendLine(DxfInfoMessage);
        MessageBox.Show(sb.ToString(), InfoCaption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
      }
      catch (Exception ex)
      {
        Common.ErrorReport(ex, DxfInfoErrorCaption, this);
      }
    }

    private void XmlInfoButton_Click(object sender, EventArgs e)
    {
      try
      {
        StringBuilder sb = new StringBuilder();
        sb.AppendLine(XmlInfoMessage);
        MessageBox.Show(sb.ToString(), InfoCaption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
      }
      catch (Exception ex)
      {
        Common.ErrorReport(ex, XmlInfoErrorCaption, this);
      }
    }

    private void UseFigurePrefixDatabaseInfoButton_Click(object sender, EventArgs e)
    {
      try
      {
        StringBuilder sb = new StringBuilder();
        sb.AppendLine(UseFigurePrefixDatabaseInfoMessage);
        MessageBox.Show(sb.ToString(), UseFigurePrefixDatabaseInfoCaption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
      }
      catch (Exception ex)
      {
        Common.ErrorReport(ex, UseFigurePrefixDatabaseInfoErrorCaption, this);
      }
    }

    /// <summary>
    /// Same as the Close menu item: records an exit, then closes.
    /// </summary>
    private void ButtonCancel_Click(object sender, EventArgs e)
    {
      try
      {
        Common.UserCommand_FigurePrefixDatabaseCreator = UserCommand.ExitDescriptionKeySet;
        Close();
      }
      catch (Exception ex)
      {
        Common.ErrorReport(ex, CancelCaption, this);
      }
    }

    /// <summary>
    /// Starts in the folder from Commands.GetDrawingFolder when that call succeeds; if it fails,
    /// the dialog opens in its default folder. Only an OK result writes the chosen file into the
    /// text box, so Cancel keeps the previous path.
    /// </summary>
    private void ButtonBrowse_Click(object sender, EventArgs e)
    {
      try
      {
        OpenFileDialog dlg = new OpenFileDialog()
        {
          Title = BrowseDialogTitle,
          DefaultExt = BrowseDefaultExtension,
          Filter = BrowseFilter
        };
        try
        {
          dlg.InitialDirectory = Commands.GetDrawingFolder();
        }
        catch
        {
        }
        if (dlg.ShowDialog(this) == DialogResult.OK)
        {
          this.FigurePrefixDatabaseXmlPathTextBox.Text = dlg.FileName;
        }
      }
      catch (Exception ex)
      {
        Common.ErrorReport(ex, BrowseCaption, this);
      }
    }

    /// <summary>
    /// The DXF and XML radio buttons are enabled only for an existing database name and disabled
    /// for the "new" entry; the check box is not changed.
    /// </summary>
    private void ComboBoxFigurePrefixDatabaseName_SelectedIndexChanged(object sender, EventArgs e)
    {
      try
      {
        if (this.FigurePrefixDatabaseNameCombobox.SelectedItem.Equals(Common.FigurePrefixDatabaseNameNewOption))
        {
          this.FigurePrefixDatabaseRadioButtonDxf.Enabled = false;
          this.FigurePrefixDatabaseRadioButtonXml.Enabled = false;
        }
        else
        {
          this.FigurePrefixDatabaseRadioButtonDxf.Enabled = true;
          this.FigurePrefixDatabaseRadioButtonXml.Enabled = true;
        }
      }
      catch (Exception ex)
      {
        Common.ErrorReport(ex, NameSelectionCaption, this);
      }
    }

    /// <summary>
    /// Checks, in order: the path is not empty, the file exists, then the name. An existing name
    /// closes with a modify command. The "new" entry derives the name from the file name without
    /// its extension and closes with a new command only if no database has that name. Example:
    /// "C:\data\Roads.xml" gives "Roads"; if it already exists, a warning is shown and the form
    /// stays open. Every failed check leaves the form open and the command unchanged.
    /// </summary>
    private void ButtonOk_Click(object sender, EventArgs e)
    {
      try
      {
        if (string.IsNullOrEmpty(this.FigurePrefixDatabaseXmlPathTextBox.Text))
        {
          MessageBox.Show(MissingPathMessage, ValidationCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }
        else if (!File.Exists(this.FigurePrefixDatabaseXmlPathTextBox.Text))
        {
          string message = string.Format(FileNotFoundFormat, this.FigurePrefixDatabaseXmlPathTextBox.Text);
          MessageBox.Show(message, ValidationCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }
        else if (!this.FigurePrefixDatabaseNameCombobox.Text.Equals(Common.FigurePrefixDatabaseNameNewOption))
        {
          Common.UserCommand_FigurePrefixDatabaseCreator = UserCommand.ModifyDescriptionKeySet;
          Close();
        }
        else
        {
          string databaseName = Path.GetFileNameWithoutExtension(this.FigurePrefixDatabaseXmlPathTextBox.Text);
          if (FigurePrefixDatabaseFunctions.FigurePrefixDatabaseExists(databaseName))
          {
            string message = string.Format(DatabaseExistsFormat, databaseName);
            MessageBox.Show(message, ValidationCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
          }
          else
          {
            Common.UserCommand_FigurePrefixDatabaseCreator = UserCommand.NewDescriptionKeySet;
            Close();
          }
        }
      }
      catch (Exception ex)
      {
        Common.ErrorReport(ex, SaveDatabaseCaption, this);
      }
    }

    /// <summary>
    /// Closes without validating the path or name; only the command value tells the caller what was
    /// chosen.
    /// </summary>
    private void ButtonExtractEmptyTemplate_Click(object sender, EventArgs e)
    {
      try
      {
        Common.UserCommand_FigurePrefixDatabaseCreator = UserCommand.ExtractEmptyTemplate;
        Close();
      }
      catch (Exception ex)
      {
        Common.ErrorReport(ex, ExtractEmptyTemplateCaption, this);
      }
    }

    /// <summary>
    /// Opens support for the survey template manager type, owned by this form.
    /// </summary>
    private void ButtonFeedback_ContactTELBEZO_Click(object sender, EventArgs e)
    {
      Common.LaunchTELBEZOSupport(TELBEZOSupportType.SURVEYTEMPLATEMANAGER, this);
    }

    /// <summary>
    /// Disposing the components container also releases the layout manager, which was created with
    /// it in InitializeComponent.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (this.components != null))
      {
        this.components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new global::System.ComponentModel.Container();
      global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(FigurePrefixDatabaseCreatorForm));
      this.FigurePrefixDatabaseCreatorForm_MenuStrip = new global::System.Windows.Forms.ToolStrip();
      this.FigurePrefixDatabaseCreatorForm_ToolStripMenuItem_Tools = new global::System.Windows.Forms.ToolStripDropDownButton();
      this.FigurePrefixDatabaseCreatorForm_ToolStripSeparator_Tools_Options = new global::System.Windows.Forms.ToolStripSeparator();
      this.FigurePrefixDatabaseCreatorForm_ToolStripSeparator_Tools_Settings = new global::System.Windows.Forms.ToolStripSeparator();
      this.FigurePrefixDatabaseCreatorForm_ToolStripMenuItem_Tools_Options = new global::System.Windows.Forms.ToolStripMenuItem();
      this.FigurePrefixDatabaseCreatorForm_ToolStripSeparator_Tools_FeatureRequest = new global::System.Windows.Forms.ToolStripSeparator();
      this.FigurePrefixDatabaseCreatorForm_ToolStripMenuItem_Tools_UserGuide = new global::System.Windows.Forms.ToolStripMenuItem();
      this.FigurePrefixDatabaseCreatorForm_ToolStripMenuItem_Tools_Videos = new global::System.Windows.Forms.ToolStripMenuItem();
      this.FigurePrefixDatabaseCreatorForm_ToolStripMenuItem_Tools_CheckForNewVersion = new global::System.Windows.Forms.ToolStripMenuItem();
      this.FigurePrefixDatabaseCreatorForm_ToolStripMenuItem_Tools_FeatureRequest = new global::System.Windows.Forms.ToolStripMenuItem();
      this.FigurePrefixDatabaseCreatorForm_ToolStripMenuItem_Tools_BugReport = new global::System.Windows.Forms.ToolStripMenuItem();
      this.FigurePrefixDatabaseCreatorForm_ToolStripMenuItem_Tools_DeveloperTools = new global::System.Windows.Forms.ToolStripMenuItem();
      this.FigurePrefixDatabaseCreatorForm_ToolStripSeparator_Tools_Close = new global::System.Windows.Forms.ToolStripSeparator();
      this.FigurePrefixDatabaseCreatorForm_ToolStripMenuItem_Tools_Close = new global::System.Windows.Forms.ToolStripMenuItem();
      this.FigurePrefixDatabaseCreatorForm_ToolStripSeparator_Close = new global::System.Windows.Forms.ToolStripSeparator();
      this.FigurePrefixDatabaseCreatorForm_ToolStripButton_Options = new global::System.Windows.Forms.ToolStripButton();
      this.FigurePrefixDatabaseCreatorForm_ToolStripSeparator_UserGuide = new global::System.Windows.Forms.ToolStripSeparator();
      this.FigurePrefixDatabaseCreatorForm_ToolStripButton_UserGuide = new global::System.Windows.Forms.ToolStripButton();
      this.FigurePrefixDatabaseCreatorForm_ToolStripButton_Videos = new global::System.Windows.Forms.ToolStripButton();
      this.FigurePrefixDatabaseCreatorForm_ToolStripButton_ContactTELBEZO = new global::System.Windows.Forms.ToolStripButton();
      this.FigurePrefixDatabaseCreatorForm_ToolStripButton_CheckForNewVersion = new global::System.Windows.Forms.ToolStripButton();
      this.FigurePrefixDatabaseNameLabel = new global::System.Windows.Forms.Label();
      this.FigurePrefixDatabaseXmlPathLabel = new global::System.Windows.Forms.Label();
      this.FigurePrefixDatabaseNameCombobox = new global::System.Windows.Forms.ComboBox();
      this.FigurePrefixDatabaseRadioButtonDxf = new global::System.Windows.Forms.RadioButton();
      this.FigurePrefixDatabaseRadioButtonXml = new global::System.Windows.Forms.RadioButton();
      this.FigurePrefixDatabaseCheckBoxUseFigurePrefixDatabase = new global::System.Windows.Forms.CheckBox();
      this.FigurePrefixDatabaseXmlPathTextBox = new global::System.Windows.Forms.TextBox();
      this.FigurePrefixDatabaseFileBrowseButton = new global::System.Windows.Forms.Button();
      this.FigurePrefixDatabaseSaveDatabaseButton = new global::System.Windows.Forms.Button();
      this.FigurePrefixDatabaseCreatorForm_ButtonCancel = new global::System.Windows.Forms.Button();
      this.FigurePrefixDatabaseCreatorGroupBox = new global::System.Windows.Forms.GroupBox();
      this.UseFigurePrefixDatabaseInfoButton = new global::System.Windows.Forms.Button();
      this.XmlInfoButton = new global::System.Windows.Forms.Button();
      this.DxfInfoButton = new global::System.Windows.Forms.Button();
      this.FigurePrefixDatabaseCreatorForm_UltraGridBagLayoutManager = new global::Infragistics.Win.Misc.UltraGridBagLayoutManager(this.components);
      this.ExtractEmptyTemplateButton = new global::System.Windows.Forms.Button();
      this.StatusBarForStatusLabels = new global::System.Windows.Forms.StatusStrip();
      this.FigurePrefixDatabaseCreatorForm_MenuStrip.SuspendLayout();
      this.FigurePrefixDatabaseCreatorGroupBox.SuspendLayout();
      ((global::System.ComponentModel.ISupportInitialize)(this.FigurePrefixDatabaseCreatorForm_UltraGridBagLayoutManager)).BeginInit();
      this.SuspendLayout();
      // 
      // FigurePrefixDatabaseCreatorForm_MenuStrip
      // 
      this.FigurePrefixDatabaseCreatorForm_MenuStrip.BackColor = global::System.Drawing.Color.White;
      this.FigurePrefixDatabaseCreatorForm_MenuStrip.GripStyle = global::System.Windows.Forms.ToolStripGripStyle.Hidden;
      this.FigurePrefixDatabaseCreatorForm_MenuStrip.Items.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.FigurePrefixDatabaseCreatorForm_ToolStripMenuItem_Tools,
            this.FigurePrefixDatabaseCreatorForm_ToolStripSeparator_Close,
            this.FigurePrefixDatabaseCreatorForm_ToolStripButton_Options,
            this.FigurePrefixDatabaseCreatorForm_ToolStripSeparator_UserGuide,
            this.FigurePrefixDatabaseCreatorForm_ToolStripButton_UserGuide,
            this.FigurePrefixDatabaseCreatorForm_ToolStripButton_Videos,
            this.FigurePrefixDatabaseCreatorForm_ToolStripButton_ContactTELBEZO,
            this.FigurePrefixDatabaseCreatorForm_ToolStripButton_CheckForNewVersion});
      this.FigurePrefixDatabaseCreatorForm_MenuStrip.Location = new global::System.Drawing.Point(0, 0);
      this.FigurePrefixDatabaseCreatorForm_MenuStrip.Name = "FigurePrefixDatabaseCreatorForm_MenuStrip";
      this.FigurePrefixDatabaseCreatorForm_MenuStrip.Padding = new global::System.Windows.Forms.Padding(0);
      this.FigurePrefixDatabaseCreatorForm_MenuStrip.Size = new global::System.Drawing.Size(543, 43);
      this.FigurePrefixDatabaseCreatorForm_MenuStrip.TabIndex = 11;
      this.FigurePrefixDatabaseCreatorForm_MenuStrip.Text = "FigurePrefixDatabaseCreatorForm_MenuStrip";
      // 
      // FigurePrefixDatabaseCreatorForm_ToolStripMenuItem_Tools
      // 
      this.FigurePrefixDatabaseCreatorForm_ToolStripMenuItem_Tools.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.FigurePrefixDatabaseCreatorForm_ToolStripMenuItem_Tools.DropDownItems.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.FigurePrefixDatabaseCreatorForm_ToolStripSeparator_Tools_Options,
            this.FigurePrefixDatabaseCreatorForm_ToolStripSeparator_Tools_Settings,
            this.FigurePrefixDatabaseCreatorForm_ToolStripMenuItem_Tools_Options,
            this.FigurePrefixDatabaseCreatorForm_ToolStripSeparator_Tools_FeatureRequest,
            this.FigurePrefixDatabaseCreatorForm_ToolStripMenuItem_Tools_UserGuide,
            this.FigurePrefixDatabaseCreatorForm_ToolStripMenuItem_Tools_Videos,
            this.FigurePrefixDatabaseCreatorForm_ToolStripMenuItem_Tools_CheckForNewVersion,
            this.FigurePrefixDatabaseCreatorForm_ToolStripMenuItem_Tools_FeatureRequest,
            this.FigurePrefixDatabaseCreatorForm_ToolStripMenuItem_Tools_BugReport,
            this.FigurePrefixDatabaseCreatorForm_ToolStripMenuItem_Tools_DeveloperTools,
            this.FigurePrefixDatabaseCreatorForm_ToolStripSeparator_Tools_Close,
            this.FigurePrefixDatabaseCreatorForm_ToolStripMenuItem_Tools_Close});
      this.FigurePrefixDatabaseCreatorForm_ToolStripMenuItem_Tools.Image = ((global::System.Drawing.Image)(resources.GetObject("FigurePrefixDatabaseCreatorForm_ToolStripMenuItem_Tools.Image")));
      this.FigurePrefixDatabaseCreatorForm_ToolStripMenuItem_Tools.ImageScaling = global::System.Windows.Forms.ToolStripItemImageScaling.None;
      this.FigurePrefixDatabaseCreatorForm_ToolStripMenuItem_Tools.ImageTransparentColor = global::System.Drawing.Color.Transparent;
      this.FigurePrefixDatabaseCreatorForm_ToolStripMenuItem_Tools.Name = "FigurePrefixDatabaseCreatorForm_ToolStripMenuItem_Tools";
      this.FigurePrefixDatabaseCreatorForm_ToolStripMenuItem_Tools.Padding = new global::System.Windows.Forms.Padding(2);
      this.FigurePrefixDatabaseCreatorForm_ToolStripMenuItem_Tools.Size = new global::System.Drawing.Size(49, 40);
      // 
      // FigurePrefixDatabaseCreatorForm_ToolStripSeparator_Tools_Options
      // 
      this.FigurePrefixDatabaseCreatorForm_ToolStripSeparator_Tools_Options.Name = "FigurePrefixDatabaseCreatorForm_ToolStripSeparator_Tools_Options";
      this.FigurePrefixDatabaseCreatorForm_ToolStripSeparator_Tools_Options.Size = new global::System.Drawing.Size(155, 6);
      // 
      // FigurePrefixDatabaseCreatorForm_ToolStripSeparator_Tools_Settings
      // 
      this.FigurePrefixDatabaseCreatorForm_ToolStripSeparator_Tools_Settings.Name = "FigurePrefixDatabaseCreatorForm_ToolStripSeparator_Tools_Settings";
      this.FigurePrefixDatabaseCreatorForm_ToolStripSeparator_Tools_Settings.Size = new global::System.Drawing.Size(155, 6);
      // 
      // FigurePrefixDatabaseCreatorForm_ToolStripMenuItem_Tools_Options
      // 
      this.FigurePrefixDatabaseCreatorForm_ToolStripMenuItem_Tools_Options.Image = ((global::System.Drawing.Image)(resources.GetObject("FigurePrefixDatabaseCreatorForm_ToolStripMenuItem_Tools_Options.Image")));
      this.FigurePrefixDatabaseCreatorForm_ToolStripMenuItem_Tools_Options.Name = "FigurePrefixDatabaseCreatorForm_ToolStripMenuItem_Tools_Options";
      this.FigurePrefixDatabaseCreatorForm_ToolStripMenuItem_Tools_Options.Size = new global::System.Drawing.Size(158, 22);
      this.FigurePrefixDatabaseCreatorForm_ToolStripMenuItem_Tools_Options.Text = OptionsText;
      this.FigurePrefixDatabaseCreatorForm_ToolStripMenuItem_Tools_Options.ToolTipText = OptionsToolTip;
      this.FigurePrefixDatabaseCreatorForm_ToolStripMenuItem_Tools_Options.Click += new global::System.EventHandler(this.ToolStripMenuItemSettings_SettingsMenuOption_Click);
      // 
      // FigurePrefixDatabaseCreatorForm_ToolStripSeparator_Tools_FeatureRequest
      // 
      this.FigurePrefixDatabaseCreatorForm_ToolStripSeparator_Tools_FeatureRequest.Name = "FigurePrefixDatabaseCreatorForm_ToolStripSeparator_Tools_FeatureRequest";
      this.FigurePrefixDatabaseCreatorForm_ToolStripSeparator_Tools_FeatureRequest.Size = new global::System.Drawing.Size(155, 6);
      // 
      // FigurePrefixDatabaseCreatorForm_ToolStripMenuItem_Tools_UserGuide
      // 
      this.FigurePrefixDatabaseCreatorForm_ToolStripMenuItem_Tools_UserGuide.Image = ((global::System.Drawing.Image)(resources.GetObject("FigurePrefixDatabaseCreatorForm_ToolStripMenuItem_Tools_UserGuide.Image")));
      this.FigurePrefixDatabaseCreatorForm_ToolStripMenuItem_Tools_UserGuide.Name = "FigurePrefixDatabaseCreatorForm_ToolStripMenuItem_Tools_UserGuide";
      this.FigurePrefixDatabaseCreatorForm_ToolStripMenuItem_Tools_UserGuide.Size = new global::System.Drawing.Size(158, 22);
      this.FigurePrefixDatabaseCreatorForm_ToolStripMenuItem_Tools_UserGuide.Text = UserGuideText;
      this.FigurePrefixDatabaseCreatorForm_ToolStripMenuItem_Tools_UserGuide.ToolTipText = UserGuideToolTip;
      this.FigurePrefixDatabaseCreatorForm_ToolStripMenuItem_Tools_UserGuide.Click += new global::System.EventHandler(this.ToolStripMenuItemHelp_UserGuide_Click);
      // 
      // FigurePrefixDatabaseCreatorForm_ToolStripMenuItem_Tools_Videos
      // 
      this.FigurePrefixDatabaseCreatorForm_ToolStripMenuItem_Tools_Videos.Image = ((global::System.Drawing.Image)(resources.GetObject("FigurePrefixDatabaseCreatorForm_ToolStripMenuItem_Tools_Videos.Image")));
      this.FigurePrefixDatabaseCreatorForm_ToolStripMenuItem_Tools_Videos.Name = "FigurePrefixDatabaseCreatorForm_ToolStripMenuItem_Tools_Videos";
      this.FigurePrefixDatabaseCreatorForm_ToolStripMenuItem_Tools_Videos.Size = new global::System.Drawing.Size(158, 22);
      this.FigurePrefixDatabaseCreatorForm_ToolStripMenuItem_Tools_Videos.Text = VideosText;
      this.FigurePrefixDatabaseCreatorForm_ToolStripMenuItem_Tools_Videos.Click += new global::System.EventHandler(this.ToolStripMenuItemHelp_LatestVideos_Click);
      // 
      // FigurePrefixDatabaseCreatorForm_ToolStripMenuItem_Tools_CheckForNewVersion
      // 
      this.FigurePrefixDatabaseCreatorForm_ToolStripMenuItem_Tools_CheckForNewVersion.Image = ((global::System.Drawing.Image)(resources.GetObject("FigurePrefixDatabaseCreatorForm_ToolStripMenuItem_Tools_CheckForNewVersion.Image")));
      this.FigurePrefixDatabaseCreatorForm_ToolStripMenuItem_Tools_CheckForNewVersion.Name = "FigurePrefixDatabaseCreatorForm_ToolStripMenuItem_Tools_CheckForNewVersion";
      this.FigurePrefixDatabaseCreatorForm_ToolStripMenuItem_Tools_CheckForNewVersion.Size = new global::System.Drawing.Size(158, 22);
      this.FigurePrefixDatabaseCreatorForm_ToolStripMenuItem_Tools_CheckForNewVersion.Text = CheckForNewVersionText;
      this.FigurePrefixDatabaseCreatorForm_ToolStripMenuItem_Tools_CheckForNewVersion.ToolTipText = CheckForNewVersionToolTip;
      this.FigurePrefixDatabaseCreatorForm_ToolStripMenuItem_Tools_CheckForNewVersion.Click += new global::System.EventHandler(this.ToolStripMenuItemHelp_CheckForNewVersion_Click);
      // 
      // FigurePrefixDatabaseCreatorForm_ToolStripMenuItem_Tools_FeatureRequest
      // 
      this.FigurePrefixDatabaseCreatorForm_ToolStripMenuItem_Tools_FeatureRequest.Image = ((global::System.Drawing.Image)(resources.GetObject("FigurePrefixDatabaseCreatorForm_ToolStripMenuItem_Tools_FeatureRequest.Image")));
      this.FigurePrefixDatabaseCreatorForm_ToolStripMenuItem_Tools_FeatureRequest.Name = "FigurePrefixDatabaseCreatorForm_ToolStripMenuItem_Tools_FeatureRequest";
      this.FigurePrefixDatabaseCreatorForm_ToolStripMenuItem_Tools_FeatureRequest.Size = new global::System.Drawing.Size(158, 22);
      this.FigurePrefixDatabaseCreatorForm_ToolStripMenuItem_Tools_FeatureRequest.Text = FeatureRequestText;
      this.FigurePrefixDatabaseCreatorForm_ToolStripMenuItem_Tools_FeatureRequest.Click += new global::System.EventHandler(this.ToolStripMenuItemHelp_LaunchFeatureForm_Click);
      // 
      // FigurePrefixDatabaseCreatorForm_ToolStripMenuItem_Tools_BugReport
      // 
      this.FigurePrefixDatabaseCreatorForm_ToolStripMenuItem_Tools_BugReport.Image = ((global::System.Drawing.Image)(resources.GetObject("FigurePrefixDatabaseCreatorForm_ToolStripMenuItem_Tools_BugReport.Image")));
      this.FigurePrefixDatabaseCreatorForm_ToolStripMenuItem_Tools_BugReport.Name = "FigurePrefixDatabaseCreatorForm_ToolStripMenuItem_Tools_BugReport";
      this.FigurePrefixDatabaseCreatorForm_ToolStripMenuItem_Tools_BugReport.Size = new global::System.Drawing.Size(158, 22);
      this.FigurePrefixDatabaseCreatorForm_ToolStripMenuItem_Tools_BugReport.Text = BugReportText;
      this.FigurePrefixDatabaseCreatorForm_ToolStripMenuItem_Tools_BugReport.Click += new global::System.EventHandler(this.ToolStripMenuItemHelp_LaunchBugReport_Click);
      // 
      // FigurePrefixDatabaseCreatorForm_ToolStripMenuItem_Tools_DeveloperTools
      // 
      this.FigurePrefixDatabaseCreatorForm_ToolStripMenuItem_Tools_DeveloperTools.Image = ((global::System.Drawing.Image)(resources.GetObject("FigurePrefixDatabaseCreatorForm_ToolStripMenuItem_Tools_DeveloperTools.Image")));
      this.FigurePrefixDatabaseCreatorForm_ToolStripMenuItem_Tools_DeveloperTools.Name = "FigurePrefixDatabaseCreatorForm_ToolStripMenuItem_Tools_DeveloperTools";
      this.FigurePrefixDatabaseCreatorForm_ToolStripMenuItem_Tools_DeveloperTools.Size = new global::System.Drawing.Size(158, 22);
      this.FigurePrefixDatabaseCreatorForm_ToolStripMenuItem_Tools_DeveloperTools.Text = "SQL Server Developer Tools";
      this.FigurePrefixDatabaseCreatorForm_ToolStripMenuItem_Tools_DeveloperTools.ToolTipText = DeveloperToolsToolTip;
      this.FigurePrefixDatabaseCreatorForm_ToolStripMenuItem_Tools_DeveloperTools.Click += new global::System.EventHandler(this.ToolStripMenuItemTools_DeveloperTools_Click);
      // 
      // FigurePrefixDatabaseCreatorForm_ToolStripSeparator_Tools_Close
      // 
      this.FigurePrefixDatabaseCreatorForm_ToolStripSeparator_Tools_Close.Name = "FigurePrefixDatabaseCreatorForm_ToolStripSeparator_Tools_Close";
      this.FigurePrefixDatabaseCreatorForm_ToolStripSeparator_Tools_Close.Size = new global::System.Drawing.Size(155, 6);
      // 
      // FigurePrefixDatabaseCreatorForm_ToolStripMenuItem_Tools_Close
      // 
      this.FigurePrefixDatabaseCreatorForm_ToolStripMenuItem_Tools_Close.Name = "FigurePrefixDatabaseCreatorForm_ToolStripMenuItem_Tools_Close";
      this.FigurePrefixDatabaseCreatorForm_ToolStripMenuItem_Tools_Close.Size = new global::System.Drawing.Size(158, 22);
      this.FigurePrefixDatabaseCreatorForm_ToolStripMenuItem_Tools_Close.Text = CloseText;
      this.FigurePrefixDatabaseCreatorForm_ToolStripMenuItem_Tools_Close.ToolTipText = CloseToolTip;
      this.FigurePrefixDatabaseCreatorForm_ToolStripMenuItem_Tools_Close.Click += new global::System.EventHandler(this.ToolStripMenuItemTools_Close_Click);
      // 
      // FigurePrefixDatabaseCreatorForm_ToolStripSeparator_Close
      // 
      this.FigurePrefixDatabaseCreatorForm_ToolStripSeparator_Close.Name = "FigurePrefixDatabaseCreatorForm_ToolStripSeparator_Close";
      this.FigurePrefixDatabaseCreatorForm_ToolStripSeparator_Close.Size = new global::System.Drawing.Size(6, 43);
      // 
      // FigurePrefixDatabaseCreatorForm_ToolStripButton_Options
      // 
      this.FigurePrefixDatabaseCreatorForm_ToolStripButton_Options.Image = ((global::System.Drawing.Image)(resources.GetObject("FigurePrefixDatabaseCreatorForm_ToolStripButton_Options.Image")));
      this.FigurePrefixDatabaseCreatorForm_ToolStripButton_Options.ImageTransparentColor = global::System.Drawing.Color.Magenta;
      this.FigurePrefixDatabaseCreatorForm_ToolStripButton_Options.Name = "FigurePrefixDatabaseCreatorForm_ToolStripButton_Options";
      this.FigurePrefixDatabaseCreatorForm_ToolStripButton_Options.Size = new global::System.Drawing.Size(69, 40);
      this.FigurePrefixDatabaseCreatorForm_ToolStripButton_Options.Text = OptionsText;
      this.FigurePrefixDatabaseCreatorForm_ToolStripButton_Options.ToolTipText = OptionsToolTip;
      this.FigurePrefixDatabaseCreatorForm_ToolStripButton_Options.Click += new global::System.EventHandler(this.ToolStripMenuItemOptions_OptionsMenuOption_Click);
      // 
      // FigurePrefixDatabaseCreatorForm_ToolStripSeparator_UserGuide
      // 
      this.FigurePrefixDatabaseCreatorForm_ToolStripSeparator_UserGuide.Name = "FigurePrefixDatabaseCreatorForm_ToolStripSeparator_UserGuide";
      this.FigurePrefixDatabaseCreatorForm_ToolStripSeparator_UserGuide.Size = new global::System.Drawing.Size(6, 43);
      // 
      // FigurePrefixDatabaseCreatorForm_ToolStripButton_UserGuide
      // 
      this.FigurePrefixDatabaseCreatorForm_ToolStripButton_UserGuide.Image = ((global::System.Drawing.Image)(resources.GetObject("FigurePrefixDatabaseCreatorForm_ToolStripButton_UserGuide.Image")));
      this.FigurePrefixDatabaseCreatorForm_ToolStripButton_UserGuide.ImageTransparentColor = global::System.Drawing.Color.Magenta;
      this.FigurePrefixDatabaseCreatorForm_ToolStripButton_UserGuide.Name = "FigurePrefixDatabaseCreatorForm_ToolStripButton_UserGuide";
      this.FigurePrefixDatabaseCreatorForm_ToolStripButton_UserGuide.Size = new global::System.Drawing.Size(52, 40);
      this.FigurePrefixDatabaseCreatorForm_ToolStripButton_UserGuide.Text = UserGuideText;
      this.FigurePrefixDatabaseCreatorForm_ToolStripButton_UserGuide.ToolTipText = UserGuideToolTip;
      this.FigurePrefixDatabaseCreatorForm_ToolStripButton_UserGuide.Click += new global::System.EventHandler(this.ToolStripButtonHelp_UserGuide_Click);
      // 
      // FigurePrefixDatabaseCreatorForm_ToolStripButton_Videos
      // 
      this.FigurePrefixDatabaseCreatorForm_ToolStripButton_Videos.Image = ((global::System.Drawing.Image)(resources.GetObject("FigurePrefixDatabaseCreatorForm_ToolStripButton_Videos.Image")));
      this.FigurePrefixDatabaseCreatorForm_ToolStripButton_Videos.ImageTransparentColor = global::System.Drawing.Color.Magenta;
      this.FigurePrefixDatabaseCreatorForm_ToolStripButton_Videos.Name = "FigurePrefixDatabaseCreatorForm_ToolStripButton_Videos";
      this.FigurePrefixDatabaseCreatorForm_ToolStripButton_Videos.Size = new global::System.Drawing.Size(62, 40);
      this.FigurePrefixDatabaseCreatorForm_ToolStripButton_Videos.Text = VideosText;
      this.FigurePrefixDatabaseCreatorForm_ToolStripButton_Videos.Click += new global::System.EventHandler(this.ToolStripMenuItemHelp_LatestVideos_Click);
      // 
      // FigurePrefixDatabaseCreatorForm_ToolStripButton_ContactTELBEZO
      // 
      this.FigurePrefixDatabaseCreatorForm_ToolStripButton_ContactTELBEZO.Image = ((global::System.Drawing.Image)(resources.GetObject("FigurePrefixDatabaseCreatorForm_ToolStripButton_ContactTELBEZO.Image")));
      this.FigurePrefixDatabaseCreatorForm_ToolStripButton_ContactTELBEZO.ImageTransparentColor = global::System.Drawing.Color.Magenta;
      this.FigurePrefixDatabaseCreatorForm_ToolStripButton_ContactTELBEZO.Name = "FigurePrefixDatabaseCreatorForm_ToolStripButton_ContactTELBEZO";
      this.FigurePrefixDatabaseCreatorForm_ToolStripButton_ContactTELBEZO.Size = new global::System.Drawing.Size(78, 40);
      this.FigurePrefixDatabaseCreatorForm_ToolStripButton_ContactTELBEZO.Text = ContactSupportText;
      this.FigurePrefixDatabaseCreatorForm_ToolStripButton_ContactTELBEZO.Click += new global::System.EventHandler(this.ButtonFeedback_ContactTELBEZO_Click);
      // 
      // FigurePrefixDatabaseCreatorForm_ToolStripButton_CheckForNewVersion
      // 
      this.FigurePrefixDatabaseCreatorForm_ToolStripButton_CheckForNewVersion.Image = ((global::System.Drawing.Image)(resources.GetObject("FigurePrefixDatabaseCreatorForm_ToolStripButton_CheckForNewVersion.Image")));
      this.FigurePrefixDatabaseCreatorForm_ToolStripButton_CheckForNewVersion.ImageTransparentColor = global::System.Drawing.Color.Magenta;
      this.FigurePrefixDatabaseCreatorForm_ToolStripButton_CheckForNewVersion.Name = "FigurePrefixDatabaseCreatorForm_ToolStripButton_CheckForNewVersion";
      this.FigurePrefixDatabaseCreatorForm_ToolStripButton_CheckForNewVersion.Size = new global::System.Drawing.Size(60, 40);
      this.FigurePrefixDatabaseCreatorForm_ToolStripButton_CheckForNewVersion.Text = CheckForNewVersionText;
      this.FigurePrefixDatabaseCreatorForm_ToolStripButton_CheckForNewVersion.ToolTipText = CheckForNewVersionToolTip;
      this.FigurePrefixDatabaseCreatorForm_ToolStripButton_CheckForNewVersion.Click += new global::System.EventHandler(this.ToolStripButtonHelp_CheckForNewVersion_Click);
      // 
      // FigurePrefixDatabaseNameLabel
      // 
      this.FigurePrefixDatabaseNameLabel.AutoSize = true;
      this.FigurePrefixDatabaseNameLabel.Location = new global::System.Drawing.Point(3, 85);
      this.FigurePrefixDatabaseNameLabel.Name = "FigurePrefixDatabaseNameLabel";
      this.FigurePrefixDatabaseNameLabel.Size = new global::System.Drawing.Size(55, 13);
      this.FigurePrefixDatabaseNameLabel.TabIndex = 12;
      this.FigurePrefixDatabaseNameLabel.Text = NameLabelText;
      // 
      // FigurePrefixDatabaseXmlPathLabel
      // 
      this.FigurePrefixDatabaseXmlPathLabel.AutoSize = true;
      this.FigurePrefixDatabaseXmlPathLabel.Location = new global::System.Drawing.Point(3, 57);
      this.FigurePrefixDatabaseXmlPathLabel.Name = "FigurePrefixDatabaseXmlPathLabel";
      this.FigurePrefixDatabaseXmlPathLabel.Size = new global::System.Drawing.Size(117, 13);
      this.FigurePrefixDatabaseXmlPathLabel.TabIndex = 13;
      this.FigurePrefixDatabaseXmlPathLabel.Text = "XML Database &Path";
      // 
      // FigurePrefixDatabaseNameCombobox
      // 
      this.FigurePrefixDatabaseNameCombobox.Anchor = ((global::System.Windows.Forms.AnchorStyles)(((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Left) 
            | global::System.Windows.Forms.AnchorStyles.Right)));
      this.FigurePrefixDatabaseNameCombobox.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.FigurePrefixDatabaseNameCombobox.FormattingEnabled = true;
      this.FigurePrefixDatabaseNameCombobox.Location = new global::System.Drawing.Point(123, 82);
      this.FigurePrefixDatabaseNameCombobox.Name = "FigurePrefixDatabaseNameCombobox";
      this.FigurePrefixDatabaseNameCombobox.Size = new global::System.Drawing.Size(349, 21);
      this.FigurePrefixDatabaseNameCombobox.TabIndex = 14;
      this.FigurePrefixDatabaseNameCombobox.SelectedIndexChanged += new global::System.EventHandler(this.ComboBoxFigurePrefixDatabaseName_SelectedIndexChanged);
      // 
      // FigurePrefixDatabaseRadioButtonDxf
      // 
      this.FigurePrefixDatabaseRadioButtonDxf.AutoSize = true;
      this.FigurePrefixDatabaseRadioButtonDxf.Checked = true;
      this.FigurePrefixDatabaseRadioButtonDxf.Location = new global::System.Drawing.Point(9, 22);
      this.FigurePrefixDatabaseRadioButtonDxf.Name = "FigurePrefixDatabaseRadioButtonDxf";
      this.FigurePrefixDatabaseRadioButtonDxf.Size = new global::System.Drawing.Size(159, 17);
      this.FigurePrefixDatabaseRadioButtonDxf.TabIndex = 15;
      this.FigurePrefixDatabaseRadioButtonDxf.TabStop = true;
      this.FigurePrefixDatabaseRadioButtonDxf.Text = "&Maintained in DXF file";
      this.FigurePrefixDatabaseRadioButtonDxf.UseVisualStyleBackColor = true;
      // 
      // FigurePrefixDatabaseRadioButtonXml
      // 
      this.FigurePrefixDatabaseRadioButtonXml.AutoSize = true;
      this.FigurePrefixDatabaseRadioButtonXml.Location = new global::System.Drawing.Point(9, 42);
      this.FigurePrefixDatabaseRadioButtonXml.Name = "FigurePrefixDatabaseRadioButtonXml";
      this.FigurePrefixDatabaseRadioButtonXml.Size = new global::System.Drawing.Size(166, 17);
      this.FigurePrefixDatabaseRadioButtonXml.TabIndex = 16;
      this.FigurePrefixDatabaseRadioButtonXml.Text = "Maintained in &XML database";
      this.FigurePrefixDatabaseRadioButtonXml.UseVisualStyleBackColor = true;
      // 
      // FigurePrefixDatabaseCheckBoxUseFigurePrefixDatabase
      // 
      this.FigurePrefixDatabaseCheckBoxUseFigurePrefixDatabase.AutoSize = true;
      this.FigurePrefixDatabaseCheckBoxUseFigurePrefixDatabase.Location = new global::System.Drawing.Point(6, 65);
      this.FigurePrefixDatabaseCheckBoxUseFigurePrefixDatabase.Name = "FigurePrefixDatabaseCheckBoxUseFigurePrefixDatabase";
      this.FigurePrefixDatabaseCheckBoxUseFigurePrefixDatabase.Size = new global::System.Drawing.Size(202, 17);
      this.FigurePrefixDatabaseCheckBoxUseFigurePrefixDatabase.TabIndex = 17;
      this.FigurePrefixDatabaseCheckBoxUseFigurePrefixDatabase.Text = "Use Figure &Prefix Database in Civil 3D";
      this.FigurePrefixDatabaseCheckBoxUseFigurePrefixDatabase.UseVisualStyleBackColor = true;
      // 
      // FigurePrefixDatabaseXmlPathTextBox
      // 
      this.FigurePrefixDatabaseXmlPathTextBox.Anchor = ((global::System.Windows.Forms.AnchorStyles)(((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Left) 
            | global::System.Windows.Forms.AnchorStyles.Right)));
      this.FigurePrefixDatabaseXmlPathTextBox.Location = new global::System.Drawing.Point(123, 54);
      this.FigurePrefixDatabaseXmlPathTextBox.Name = "FigurePrefixDatabaseXmlPathTextBox";
      this.FigurePrefixDatabaseXmlPathTextBox.Size = new global::System.Drawing.Size(349, 20);
      this.FigurePrefixDatabaseXmlPathTextBox.TabIndex = 18;
      // 
      // FigurePrefixDatabaseFileBrowseButton
      // 
      this.FigurePrefixDatabaseFileBrowseButton.Anchor = ((global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Right)));
      this.FigurePrefixDatabaseFileBrowseButton.Location = new global::System.Drawing.Point(478, 52);
      this.FigurePrefixDatabaseFileBrowseButton.Name = "FigurePrefixDatabaseFileBrowseButton";
      this.FigurePrefixDatabaseFileBrowseButton.Size = new global::System.Drawing.Size(59, 23);
      this.FigurePrefixDatabaseFileBrowseButton.TabIndex = 19;
      this.FigurePrefixDatabaseFileBrowseButton.Text = BrowseText;
      this.FigurePrefixDatabaseFileBrowseButton.UseVisualStyleBackColor = true;
      this.FigurePrefixDatabaseFileBrowseButton.Click += new global::System.EventHandler(this.ButtonBrowse_Click);
      // 
      // FigurePrefixDatabaseSaveDatabaseButton
      // 
      this.FigurePrefixDatabaseSaveDatabaseButton.Anchor = ((global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Right)));
      this.FigurePrefixDatabaseSaveDatabaseButton.Location = new global::System.Drawing.Point(381, 204);
      this.FigurePrefixDatabaseSaveDatabaseButton.Name = "FigurePrefixDatabaseSaveDatabaseButton";
      this.FigurePrefixDatabaseSaveDatabaseButton.Size = new global::System.Drawing.Size(75, 23);
      this.FigurePrefixDatabaseSaveDatabaseButton.TabIndex = 20;
      this.FigurePrefixDatabaseSaveDatabaseButton.Text = OkText;
      this.FigurePrefixDatabaseSaveDatabaseButton.UseVisualStyleBackColor = true;
      this.FigurePrefixDatabaseSaveDatabaseButton.Click += new global::System.EventHandler(this.ButtonOk_Click);
      // 
      // FigurePrefixDatabaseCreatorForm_ButtonCancel
      // 
      this.FigurePrefixDatabaseCreatorForm_ButtonCancel.Anchor = ((global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Right)));
      this.FigurePrefixDatabaseCreatorForm_ButtonCancel.Location = new global::System.Drawing.Point(462, 204);
      this.FigurePrefixDatabaseCreatorForm_ButtonCancel.Name = "FigurePrefixDatabaseCreatorForm_ButtonCancel";
      this.FigurePrefixDatabaseCreatorForm_ButtonCancel.Size = new global::System.Drawing.Size(75, 23);
      this.FigurePrefixDatabaseCreatorForm_ButtonCancel.TabIndex = 21;
      this.FigurePrefixDatabaseCreatorForm_ButtonCancel.Text = CancelText;
      this.FigurePrefixDatabaseCreatorForm_ButtonCancel.UseVisualStyleBackColor = true;
      this.FigurePrefixDatabaseCreatorForm_ButtonCancel.Click += new global::System.EventHandler(this.ButtonCancel_Click);
      // 
      // FigurePrefixDatabaseCreatorGroupBox
      // 
      this.FigurePrefixDatabaseCreatorGroupBox.Controls.Add(this.UseFigurePrefixDatabaseInfoButton);
      this.FigurePrefixDatabaseCreatorGroupBox.Controls.Add(this.XmlInfoButton);
      this.FigurePrefixDatabaseCreatorGroupBox.Controls.Add(this.DxfInfoButton);
      this.FigurePrefixDatabaseCreatorGroupBox.Controls.Add(this.FigurePrefixDatabaseRadioButtonXml);
      this.FigurePrefixDatabaseCreatorGroupBox.Controls.Add(this.FigurePrefixDatabaseRadioButtonDxf);
      this.FigurePrefixDatabaseCreatorGroupBox.Controls.Add(this.FigurePrefixDatabaseCheckBoxUseFigurePrefixDatabase);
      this.FigurePrefixDatabaseCreatorGroupBox.Location = new global::System.Drawing.Point(3, 110);
      this.FigurePrefixDatabaseCreatorGroupBox.MinimumSize = new global::System.Drawing.Size(382, 91);
      this.FigurePrefixDatabaseCreatorGroupBox.Name = "FigurePrefixDatabaseCreatorGroupBox";
      this.FigurePrefixDatabaseCreatorGroupBox.Size = new global::System.Drawing.Size(382, 91);
      this.FigurePrefixDatabaseCreatorGroupBox.TabIndex = 23;
      this.FigurePrefixDatabaseCreatorGroupBox.TabStop = false;
      this.FigurePrefixDatabaseCreatorGroupBox.Text = UseFigurePrefixDatabaseGroupText;
      // 
      // UseFigurePrefixDatabaseInfoButton
      // 
      this.UseFigurePrefixDatabaseInfoButton.FlatAppearance.BorderSize = 0;
      this.UseFigurePrefixDatabaseInfoButton.FlatStyle = global::System.Windows.Forms.FlatStyle.Flat;
      this.UseFigurePrefixDatabaseInfoButton.Image = ((global::System.Drawing.Image)(resources.GetObject("FigurePrefixDatabaseCreatorGroupBox_PrefixOptionTable.Image")));
      this.UseFigurePrefixDatabaseInfoButton.Location = new global::System.Drawing.Point(214, 65);
      this.UseFigurePrefixDatabaseInfoButton.Name = "FigurePrefixDatabaseCreatorGroupBox_PrefixOptionTable";
      this.UseFigurePrefixDatabaseInfoButton.Size = new global::System.Drawing.Size(26, 17);
      this.UseFigurePrefixDatabaseInfoButton.TabIndex = 20;
      this.UseFigurePrefixDatabaseInfoButton.UseVisualStyleBackColor = true;
      this.UseFigurePrefixDatabaseInfoButton.Click += new global::System.EventHandler(this.UseFigurePrefixDatabaseInfoButton_Click);
      // 
      // XmlInfoButton
      // 
      this.XmlInfoButton.FlatAppearance.BorderSize = 0;
      this.XmlInfoButton.FlatStyle = global::System.Windows.Forms.FlatStyle.Flat;
      this.XmlInfoButton.Image = ((global::System.Drawing.Image)(resources.GetObject("BFTAB_CompletedPrefixDatabase.Image")));
      this.XmlInfoButton.Location = new global::System.Drawing.Point(187, 45);
      this.XmlInfoButton.Name = "BFTAB_CompletedPrefixDatabase";
      this.XmlInfoButton.Size = new global::System.Drawing.Size(26, 17);
      this.XmlInfoButton.TabIndex = 19;
      this.XmlInfoButton.UseVisualStyleBackColor = true;
      this.XmlInfoButton.Click += new global::System.EventHandler(this.XmlInfoButton_Click);
      // 
      // DxfInfoButton
      // 
      this.DxfInfoButton.FlatAppearance.BorderSize = 0;
      this.DxfInfoButton.FlatStyle = global::System.Windows.Forms.FlatStyle.Flat;
      this.DxfInfoButton.Image = ((global::System.Drawing.Image)(resources.GetObject("I_tablePrefixDatabase.Image")));
      this.DxfInfoButton.Location = new global::System.Drawing.Point(189, 22);
      this.DxfInfoButton.Name = "I_tablePrefixDatabase";
      this.DxfInfoButton.Size = new global::System.Drawing.Size(19, 17);
      this.DxfInfoButton.TabIndex = 18;
      this.DxfInfoButton.UseVisualStyleBackColor = true;
      this.DxfInfoButton.Click += new global::System.EventHandler(this.DxfInfoButton_Click);
      // 
      // ExtractEmptyTemplateButton
      // 
      this.ExtractEmptyTemplateButton.Anchor = ((global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Left)));
      this.ExtractEmptyTemplateButton.Location = new global::System.Drawing.Point(3, 204);
      this.ExtractEmptyTemplateButton.Name = "TemplatePath";
      this.ExtractEmptyTemplateButton.Size = new global::System.Drawing.Size(136, 23);
      this.ExtractEmptyTemplateButton.TabIndex = 24;
      this.ExtractEmptyTemplateButton.Text = ExtractEmptyTemplateText;
      this.ExtractEmptyTemplateButton.UseVisualStyleBackColor = true;
      this.ExtractEmptyTemplateButton.Click += new global::System.EventHandler(this.ButtonExtractEmptyTemplate_Click);
      // 
      // StatusBarForStatusLabels
      // 
      this.StatusBarForStatusLabels.Location = new global::System.Drawing.Point(0, 230);
      this.StatusBarForStatusLabels.Name = "StatusBarForStatusLabels";
      this.StatusBarForStatusLabels.Size = new global::System.Drawing.Size(543, 22);
      this.StatusBarForStatusLabels.TabIndex = 26;
      this.StatusBarForStatusLabels.Text = "StatusBarForStatusLabels";
      // 
      // FigurePrefixDatabaseCreatorForm
      // 
      this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new global::System.Drawing.Size(543, 252);
      this.Controls.Add(this.StatusBarForStatusLabels);
      this.Controls.Add(this.ExtractEmptyTemplateButton);
      this.Controls.Add(this.FigurePrefixDatabaseCreatorGroupBox);
      this.Controls.Add(this.FigurePrefixDatabaseCreatorForm_ButtonCancel);
      this.Controls.Add(this.FigurePrefixDatabaseSaveDatabaseButton);
      this.Controls.Add(this.FigurePrefixDatabaseFileBrowseButton);
      this.Controls.Add(this.FigurePrefixDatabaseXmlPathTextBox);
      this.Controls.Add(this.FigurePrefixDatabaseNameCombobox);
      this.Controls.Add(this.FigurePrefixDatabaseXmlPathLabel);
      this.Controls.Add(this.FigurePrefixDatabaseNameLabel);
      this.Controls.Add(this.FigurePrefixDatabaseCreatorForm_MenuStrip);
      this.Icon = ((global::System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MinimumSize = new global::System.Drawing.Size(559, 291);
      this.Name = "FigurePrefixDatabaseCreatorForm";
      this.Text = FormTitle;
      this.FormClosing += new global::System.Windows.Forms.FormClosingEventHandler(this.EventHandlerFigurePrefixDatabaseNameCreatorForm_FormClosing);
      this.FormClosed += new global::System.Windows.Forms.FormClosedEventHandler(this.FigurePrefixDatabaseCreatorForm_FormClosed);
      this.Shown += new global::System.EventHandler(this.FigurePrefixDatabaseCreatorForm_Shown);
      this.FigurePrefixDatabaseCreatorForm_MenuStrip.ResumeLayout(false);
      this.FigurePrefixDatabaseCreatorForm_MenuStrip.PerformLayout();
      this.FigurePrefixDatabaseCreatorGroupBox.ResumeLayout(false);
      this.FigurePrefixDatabaseCreatorGroupBox.PerformLayout();
      ((global::System.ComponentModel.ISupportInitialize)(this.FigurePrefixDatabaseCreatorForm_UltraGridBagLayoutManager)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

    #endregion

    #region Variables

    /// <summary>
    /// Container created in InitializeComponent; components registered with it are released in
    /// Dispose.
    /// </summary>
    private global::System.ComponentModel.IContainer components;

    /// <summary>
    /// Holds the Tools drop-down, separators and toolbar buttons that InitializeComponent adds in
    /// display order.
    /// </summary>
    public ToolStrip FigurePrefixDatabaseCreatorForm_MenuStrip;

    private ToolStripDropDownButton FigurePrefixDatabaseCreatorForm_ToolStripMenuItem_Tools;

    private ToolStripSeparator FigurePrefixDatabaseCreatorForm_ToolStripSeparator_Tools_Options;

    private ToolStripMenuItem FigurePrefixDatabaseCreatorForm_ToolStripMenuItem_Tools_CheckForNewVersion;

    private ToolStripSeparator FigurePrefixDatabaseCreatorForm_ToolStripSeparator_Tools_Close;

    private ToolStripMenuItem FigurePrefixDatabaseCreatorForm_ToolStripMenuItem_Tools_Close;

    private ToolStripSeparator FigurePrefixDatabaseCreatorForm_ToolStripSeparator_Close;

    private ToolStripButton FigurePrefixDatabaseCreatorForm_ToolStripButton_UserGuide;

    private ToolStripSeparator FigurePrefixDatabaseCreatorForm_ToolStripSeparator_Tools_Settings;

    private ToolStripMenuItem FigurePrefixDatabaseCreatorForm_ToolStripMenuItem_Tools_UserGuide;

    private ToolStripButton FigurePrefixDatabaseCreatorForm_ToolStripButton_CheckForNewVersion;

    private ToolStripMenuItem FigurePrefixDatabaseCreatorForm_ToolStripMenuItem_Tools_Options;

    private ToolStripSeparator FigurePrefixDatabaseCreatorForm_ToolStripSeparator_Tools_FeatureRequest;

    private ToolStripButton FigurePrefixDatabaseCreatorForm_ToolStripButton_Options;

    private ToolStripSeparator FigurePrefixDatabaseCreatorForm_ToolStripSeparator_UserGuide;

    /// <summary>
    /// Developer Tools
    /// </summary>
    private ToolStripMenuItem FigurePrefixDatabaseCreatorForm_ToolStripMenuItem_Tools_DeveloperTools;

    /// <summary>
    /// Tools menu item wired to ToolStripMenuItemHelp_LaunchFeatureForm_Click.
    /// </summary>
    private ToolStripMenuItem FigurePrefixDatabaseCreatorForm_ToolStripMenuItem_Tools_FeatureRequest;

    private ToolStripMenuItem FigurePrefixDatabaseCreatorForm_ToolStripMenuItem_Tools_BugReport;

    private ToolStripMenuItem FigurePrefixDatabaseCreatorForm_ToolStripMenuItem_Tools_Videos;

    private ToolStripButton FigurePrefixDatabaseCreatorForm_ToolStripButton_Videos;

    /// <summary>
    /// Label on the form.
    /// </summary>
    private Label FigurePrefixDatabaseNameLabel;

    /// <summary>
    /// Label on the form.
    /// </summary>
    private Label FigurePrefixDatabaseXmlPathLabel;

    /// <summary>
    /// Drop-down list of names filled by PopulateDescriptionKeySetFormDisplay; its selection drives
    /// the radio buttons' enabled state and the branch in ButtonOk_Click.
    /// </summary>
    internal System.Windows.Forms.ComboBox FigurePrefixDatabaseNameCombobox;

    /// <summary>
    /// Checked in the designer, so DXF is the initial choice; it shares a group with the XML button
    /// and is disabled for the "new" entry.
    /// </summary>
    internal System.Windows.Forms.RadioButton FigurePrefixDatabaseRadioButtonDxf;

    internal System.Windows.Forms.RadioButton FigurePrefixDatabaseRadioButtonXml;

    internal System.Windows.Forms.CheckBox FigurePrefixDatabaseCheckBoxUseFigurePrefixDatabase;

    /// <summary>
    /// Only ButtonBrowse_Click writes this text; other classes read it through
    /// GetFigurePrefixDatabaseXmlPath.
    /// </summary>
    private System.Windows.Forms.TextBox FigurePrefixDatabaseXmlPathTextBox;

    private System.Windows.Forms.Button FigurePrefixDatabaseFileBrowseButton;

    /// <summary>
    /// Labelled OK; its click runs the validation in ButtonOk_Click.
    /// </summary>
    private System.Windows.Forms.Button FigurePrefixDatabaseSaveDatabaseButton;

    private System.Windows.Forms.Button FigurePrefixDatabaseCreatorForm_ButtonCancel;

    private System.Windows.Forms.GroupBox FigurePrefixDatabaseCreatorGroupBox;

    private System.Windows.Forms.Button XmlInfoButton;

    private System.Windows.Forms.Button DxfInfoButton;

    /// <summary>
    /// Created with the components container, so it is disposed when that container is.
    /// </summary>
    private global::Infragistics.Win.Misc.UltraGridBagLayoutManager FigurePrefixDatabaseCreatorForm_UltraGridBagLayoutManager;

    private System.Windows.Forms.Button UseFigurePrefixDatabaseInfoButton;

    /// <summary>
    /// Anchored bottom-left; its click closes with the extract-template command.
    /// </summary>
    private System.Windows.Forms.Button ExtractEmptyTemplateButton;

    /// <summary>
    /// StatusBar to show status messages
    /// </summary>
    public StatusStrip StatusBarForStatusLabels;

    /// <summary>
    /// Toolbar button wired to ButtonFeedback_ContactTELBEZO_Click.
    /// </summary>
    private ToolStripButton FigurePrefixDatabaseCreatorForm_ToolStripButton_ContactTELBEZO;

    #endregion
  }
}
