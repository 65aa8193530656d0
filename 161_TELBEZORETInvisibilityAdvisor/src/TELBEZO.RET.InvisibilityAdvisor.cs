/*
 * A Revit add-in form that lets the user pick, id-select or window-select an element and choose a
 * view, then opens a results window for that pair. Button clicks go through
 * PerformRevitActionEvent, which disables the form and either runs PerformRevitAction at once or
 * stores the command and raises the external event; PerformRevitAction dispatches on the command
 * and always re-enables the form when done. The element list is scanned into m_ElementList and the
 * element combo is rebuilt from it by UpdateFormData, applying the text filter and the "Selected
 * only" box. Window bounds, last element, last view and the selection flag are restored on show
 * and saved on closing.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;

using TELBEZO.Authentication.AddIns;
using TELBEZO.Util.CommonDialogs;
using TELBEZO.Util.DebugTools;
using TELBEZO.Analytics.Shared.Models;
using TELBEZO.Analytics.Shared;
using TELBEZO.Analytics.Client;
using TELBEZO.Licensing.Client;

namespace TELBEZO.RET.InvisibilityAdvisor
{
  internal partial class MainForm : Form
  {
    /// <summary>
    /// Holds the pending command for the external-event path; GetAddInRevitCommandInfo hands it out
    /// and PerformRevitActionEvent writes into it before raising m_ExternalEvent.
    /// </summary>
    private AddInRevitCommandInfo m_AddInRevitCommandInfo;
    /// <summary>
    /// Set from outside this form; disposed and nulled in OnFormClosedHandler, so it must be
    /// assigned before any button routes through the external event.
    /// </summary>
    internal ExternalEvent m_ExternalEvent;

    /// <summary>
    /// Static, so at most one results window exists at a time across every MainForm instance, and
    /// it outlives the main form closing after FindElement.
    /// </summary>
    private static ResultsForm m_ResultsForm = null;
    /// <summary>
    /// Full scan result from InvisibilityHelper; UpdateFormData filters it into the combo without
    /// rescanning, so it is only refreshed by PopulateFormFromSelection.
    /// </summary>
    List<IAElement> m_ElementList = null;

    protected LicenseManager m_LicenseManager;
    private IAppAnalyticsClient m_AppAnalyticsClient;

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal MainForm()
    {
      InitializeComponent();

      // Hides the licensing menu item under the subscription programme and shows it otherwise.
      if (Common.IsSubscriptionProgramme())
      {
        miHelpAddinUpdateAvailableRevit.Visible = false;
      }
      else
      {
        miHelpAddinUpdateAvailableRevit.Visible = true;
      }

      bool isLicensed = false;
      // A failed validation aborts construction with an exception, so the form never appears
      // without a valid licence.
      Common.ValidateProductLicensing(ref m_LicenseManager, ref isLicensed, this);
      if (!isLicensed)
      {
        throw new Exception("The product licensing could not be validated.");
      }

      // analytics client initialization
      try
      {
        // Analytics setup sits in a catch-all: any failure here leaves m_AppAnalyticsClient null
        // and the form still opens.
        var addinVer = TELBEZO.Util.DebugTools.ProductInformation.GetInstalledTELBEZOProductVersion(System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));

        Guid? telbezoProdId = Common.GetTelbezoProduct().Id;
        Guid? telbezoAppId = Common.TELBEZOAppId;
        // Only starts a session when both ids exist; otherwise the client stays null and
        // OnFormClosedHandler skips EndSession.
        if (telbezoProdId != null && telbezoAppId != null)
        {
          var telbezoAppInfo = new TelbezoAppInfo(appId: telbezoAppId.Value, name: Common.ProductName, version: addinVer);
          var telbezoProdInfo = new TelbezoProductInfo(prodId: telbezoProdId.Value, name: Common.GetTelbezoProduct().Name, version: addinVer);
          var acadAppInfo = new AutodeskAppInfo(Common.RevitVersionNumber,
                                                Common.RevitVersionName,
                                                Common.RevitBuild,
                                                Common.RevitInstallationLocation);
          TelbezoUserInfo analyticsUser;
          // If no user is signed in or the lookup throws, the session is started anonymously with
          // a null user.
          try
          {
            var authUser = new AddInAuthentication("YOUR_ADDIN_ID", TELBEZO.Authentication.Shared.AuthenticationEnvironment.Production).GetSignedInUser();
            var analyticsOgn = new TelbezoOrganizationInfo(authUser.OrganizationId, authUser.OrganizationName);
            analyticsUser = new TelbezoUserInfo(authUser.Id, authUser.Email, authUser.DisplayName, analyticsOgn);
          }
          catch { analyticsUser = null; }
          m_AppAnalyticsClient = new AppAnalyticsClient(authKey: "Configurator plugin", telbezoAppInfo, telbezoProdInfo, acadAppInfo, analyticsUser);
          m_AppAnalyticsClient.StartSession();
        }
      }
      catch { }

      // The same setting drives both the menu item and the toolbar button, so the two support
      // entries are shown or hidden together.
      HelpSupportMenuItem.Visible = TELBEZOSupportSettings.Default.TELBEZOSupportButtonVisible;
      HelpSupportEmailButton.Visible = TELBEZOSupportSettings.Default.TELBEZOSupportButtonVisible; ;

      m_AddInRevitCommandInfo = new AddInRevitCommandInfo();
    }

    #region Main method

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal void PerformRevitAction(AddInRevitCommand todo)
    {
      try
      {
        // Runs inside the try so the finally below still re-enables the form even when an early
        // return is taken.
        tsLabelStatus.Text = "Idle...";

        if (todo == AddInRevitCommand.None)
          return;

        // An expired licence or subscription makes every command a no-op; the finally still
        // restores the form.
        if (!Common.SoftwareLicensingOrSubscriptionIsValid(m_LicenseManager))
          return;

        Common.CloseRevitExternalEventReceivers();

        // A null document means nothing to act on, so the command is dropped silently.
        UIDocument uidoc = Common.GetUIDocument(true);
        if (uidoc == null)
          return;

        // Each case needs the document except FindElement, which fetches its own, and
        // PerformExtensiveTests, which works only from the combo contents.
        switch (todo)
        {
          case AddInRevitCommand.PickSingleElement:
            PickSingleElement(uidoc);
            break;
          case AddInRevitCommand.SelectById:
            SelectElementById(uidoc);
            break;
          case AddInRevitCommand.SelectByCrossingWindow:
            SelectElementsByCrossingWindow(uidoc);
            break;
          case AddInRevitCommand.FindElement:
            FindElement();
            break;
          case AddInRevitCommand.PerformExtensiveTests:
            PerformExtensiveTests();
            break;
          default:
            // Reaches the catch below, so an unknown command shows an error dialog naming it
            // rather than propagating.
            throw new NotSupportedException($"Not Implemented: '{todo.ToString()}'");
        }
      }
      catch (Exception ex)
      {
        var errMsg = $"Error performing Revit action.{Environment.NewLine}" +
                     $"ACTION: '{todo.ToString()}'{Environment.NewLine}" +
                     $"ERROR: {ex.Message}";
        Common.ShowError(ex, errMsg, this);
      }
      finally
      {
        // Reenable the form to allow users to restart tasks
        ToggleFormEnabled(true);
      }
    }

    /// <summary>
    /// Disables some controls to prevent users to use them, or
    /// re-enables the controls, allowing full form control
    /// </summary>
    /// <param name="enabled">true => enable ; false => disable</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal void ToggleFormEnabled(bool enabled)
    {
      // Cursor changes are cosmetic, so any failure is ignored and the control toggling still
      // runs.
      try
      {
        // change the cursor, just for the looks
        if (!enabled)
          Cursor.Current = Cursors.WaitCursor;
        else
          Cursor.Current = Cursors.Default;
        Cursor.Show();
      }
      catch { }

      // iterate through all controls and toggle them
      foreach (System.Windows.Forms.Control ctrl in this.Controls)
      {
        try
        {
          // Only the top-level controls are toggled (split container, bottom panel, tool strip,
          // status strip); their children follow the parent's Enabled state.
          ctrl.Enabled = enabled;
        }
        catch
        {
        }
      }
      if (!enabled)
      {
        tsLabelStatus.Text = "Working...";
      }
      else
      {
        tsLabelStatus.Text = "Idle...";
      }
    }

    /// <summary>
    /// Disables the form and issues the Revit action, through the external event when available
    /// </summary>
    /// <param name="todo"></param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void PerformRevitActionEvent(AddInRevitCommand todo)
    {
      // Disabling first blocks double clicks; in the external-event branch the form stays disabled
      // until PerformRevitAction runs and its finally re-enables it.
      ToggleFormEnabled(false);
      if (Common.AddInCommandForExternalEventExecution)
      {
        // The command must be stored before Raise so it is present whenever the event is handled.
        GetAddInRevitCommandInfo().SetCommand(todo);
        m_ExternalEvent.Raise();
      }
      else
      {
        PerformRevitAction(todo);
      }
    }

    #endregion 

    #region Initialisation methods

    // events

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void LoadMainForm()
    {
      try
      {
#pragma warning disable 612
        // Restoring the checkbox raises CheckedChanged, which rescans elements through
        // ButtonUpdateRefsClick if a document is open.
        cbSelectedOnly.Checked = UserSettings.GetUserSettings().SelectionOnly;
#pragma warning restore 612

        if (UserSettings.GetUserSettings().RememberLastWindowSizeAndPosition)
        {
          // the screen number has changed
          if ((Screen.AllScreens.Length == 1) && Screen.PrimaryScreen != null)
          {
            // Example: saved X 2500 on a 1920-wide primary screen, or X -900 with width 600 (sum
            // -300), both reset to (200, 200); the return then skips restoring the saved size too.
            if ((UserSettings.GetUserSettings().MainFormWindowPosition.X > Screen.PrimaryScreen.WorkingArea.Width) ||
                (UserSettings.GetUserSettings().MainFormWindowPosition.X + UserSettings.GetUserSettings().MainFormWindowSize.Width < 0))
            {
              this.Location = new System.Drawing.Point(200, 200);
              return;
            }
          }

          // A zero position or size is treated as never saved, so the designer defaults are kept.
          if (UserSettings.GetUserSettings().MainFormWindowPosition.X != 0 || UserSettings.GetUserSettings().MainFormWindowPosition.Y != 0)
            this.Location = UserSettings.GetUserSettings().MainFormWindowPosition;
          if (UserSettings.GetUserSettings().MainFormWindowSize.Width != 0 || UserSettings.GetUserSettings().MainFormWindowSize.Height != 0)
            this.Size = UserSettings.GetUserSettings().MainFormWindowSize;
        }
        else
        {
          this.Location = new System.Drawing.Point(200, 200);
        }
      }
      catch
      {
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void CloseMainForm()
    {
      try
      {
#pragma warning disable 612
        // Stored as display text; SetLastUsedItemOrDefaultIfMissing later matches it by prefix,
        // not by identity.
        UserSettings.GetUserSettings().SelectedElement = cbVisibleElements.Text;
        UserSettings.GetUserSettings().SelectedView = cbVisibleViews.Text;
        UserSettings.GetUserSettings().SelectionOnly = cbSelectedOnly.Checked;

        // Bounds are saved only in the normal state, so a minimised or maximised window does not
        // overwrite the last normal size and position.
        if (this.WindowState == FormWindowState.Normal)
        {
          UserSettings.GetUserSettings().MainFormWindowPosition = this.Location;
          UserSettings.GetUserSettings().MainFormWindowSize = this.Size;
        }

        // Any failure while saving is swallowed so closing the form is never blocked.
        UserSettings.GetUserSettings().Save();
#pragma warning restore 612
      }
      catch
      {
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ShowHelp()
    {
      UserGuideFunctions.ShowUserGuide(Common.GetUserGuideUrlPath(), this);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void CheckOnline()
    {
      // Both URLs stay empty when the permission checks fail or throw, and the About dialog is
      // still shown with empty links.
      string downloadUrl = string.Empty;
      string buyNowUrl = string.Empty;
      try
      {
        if (Common.GetClientEnvironmentManager().CurrentUserIsAllowedToDownloadLatestInstaller())
        {
          downloadUrl = Common.GetTelbezoProduct().GetLatestInstallerDownloadUrl();
        }
        if (Common.GetClientEnvironmentManager().CurrentUserIsAllowedToBuyNow())
        {
          buyNowUrl = Common.GetTelbezoProduct().GetBuyNowUrl();
        }
      }
      catch { }

      AboutForm dlg = new AboutForm(new AboutFormData(Common.ProductName,
                                                      Common.GetAppDescription(),
                                                      Common.RevitVersionName,
                                                      Common.RevitBuild,
                                                      Common.RevitInstallationLocation,
                                                      Common.GetUserGuideUrlPath(),
                                                      Assembly.GetExecutingAssembly(),
                                                      downloadUrl,
                                                      buyNowUrl,
                                                      "support@vendor.example",
                                                      "2018"));
      dlg.ShowDialog(this);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Settings()
    {
      try
      {
        OptionsForm settingsForm = new OptionsForm();
        settingsForm.ShowDialog(this);
      }
      catch (Exception ex)
      {
        Common.ShowError(ex, "Failed to display the Options dialog.", this);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void HelpVideosButton_Click()
    {
      // Opens the address with the shell's default handler; failures propagate to the click
      // handlers' ShowError.
      System.Diagnostics.Process.Start(AboutForm.GetVideosURL(Common.ProductName));
    }

    #endregion 

    #region Main buttons implementation

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void PickSingleElement(UIDocument uidoc)
    {
      tsLabelStatus.Text = "Pick an object please...";
      Reference reference;
      try
      {
        // PickObject throws when the user cancels with Escape, so the catch returns without
        // changing the form.
        reference = uidoc.Selection.PickObject(ObjectType.Element, new InvisibilityAdvisorSelectionFilter(), "Dear user, please select one element");
      }
      catch
      {
        return;
      }

      if (reference != null)
      {
        // Adds the picked element to Revit's selection first, so that when "Selected only" is
        // ticked the rebuilt list still contains it.
        SelectElements(uidoc, reference.ElementId);
        // Rescans all in-scope elements and views before ForceElementIn tries to select the pick
        // in the combo.
        PopulateFormFromSelection(uidoc);
        ForceElementIn(uidoc.Document.GetElement(reference.ElementId));
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private bool ForceElementIn(IAElement element)
    {
      // Clearing the filter raises TextChanged when it held text, rebuilding the combo unfiltered
      // so the element can be found below.
      tbTextFilter.Clear();
      // Contains relies on Equals, so a freshly built IAElement matches only if it compares equal
      // to the listed one.
      if (cbVisibleElements.Items.Contains(element))
      {
        cbVisibleElements.SelectedItem = element;
        return true;
      }
      return false;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private bool ForceElementIn(Element element)
    {
      if (element != null)
      {
        // Elements outside the class and category filter are rejected, so the caller sees false
        // and no entry is added.
        if (InvisibilityHelper.GetElementClassAndCategoryFilter().PassesFilter(element))
        {
          // First tries to select an existing entry; the Visible status is only used to build the
          // object compared against the list.
          if (ForceElementIn(new IAElement(element, ElementStatusInView.Visible)))
          {
            return true;
          }
          else
          {
            // if the selected element is not in the list, it is added as found
            var foundEl = new IAElement(element, ElementStatusInView.Found);
            // Added straight to the combo and not to m_ElementList, so the next UpdateFormData
            // rebuild drops this Found entry again.
            cbVisibleElements.Items.Add(foundEl);
            UpdateTotalElements();
            // Selects the just-added entry; the combo is Sorted, so it is placed by its text
            // rather than appended.
            return ForceElementIn(foundEl);
          }
        }
      }
      return false;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void SelectElementById(UIDocument uidoc)
    {
      try
      {
        var frm = new SelectByIdForm();

        // user confirms the id is in the current form
        if (frm.ShowDialog() == DialogResult.OK)
        {

          // The typed value is wrapped unchecked; an id with no element makes GetElement return
          // null and the dialog below is shown.
          var eid = new ElementId(frm.ElementId);
          SelectElements(uidoc, eid);
          PopulateFormFromSelection(uidoc);

          var el = uidoc.Document.GetElement(eid);
          if (!ForceElementIn(el))
          {
            TaskDialog.Show("Missing Data!", "The selected element does not exist or is not visible in the selected view.");
          }
        }

      }
      catch
      {
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void SelectElements(UIDocument uidoc, ElementId toSelect)
    {
      var ids = uidoc.Selection.GetElementIds();
      // Adds to the current Revit selection instead of replacing it; an id already selected leaves
      // the selection untouched.
      if (!ids.Contains(toSelect))
      {
        ids.Add(toSelect);
        try
        {
          uidoc.Selection.SetElementIds(ids);
        }
        catch { } // this is ok
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void SelectElementsByCrossingWindow(UIDocument uidoc)
    {
      tsLabelStatus.Text = "Enter Crossing Window...";
      PickedBox pbox;
      try
      {
        // Directional style lets the drag direction choose between window and crossing selection;
        // cancelling throws and returns like PickObject.
        pbox = uidoc.Selection.PickBox(PickBoxStyle.Directional, "Window/Crossing Selection:");
      }
      catch
      {
        return;
      }

      if (pbox != null)
      {
        // Only the element list is rebuilt, limited to the box; the view combo is not refreshed on
        // this path.
        PopulateFormFromSelection(uidoc, pbox);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void PopulateFormFromSelection(UIDocument uidoc)
    {
      try
      {
        // Passes null explicitly so the two-parameter overload runs; a one-argument call here
        // would resolve back to this method.
        PopulateFormFromSelection(uidoc, null);
        PopulateViewInformation(uidoc);
      }
      catch (Exception ex)
      {
        Common.ShowError(ex, "Error selecting window.", this);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void SelectSelectedElementsManually(UIDocument uidoc)
    {
      ICollection<ElementId> eids = uidoc.Selection.GetElementIds();
      if (eids.Count > 0)
      {
        // Only the first selected id is used; with several elements selected, the one chosen
        // depends on the collection's order.
        var el = uidoc.Document.GetElement(eids.First());
        ForceElementIn(el);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void PopulateFormFromSelection(UIDocument uidoc, PickedBox pickedBox = null)
    {
      // A null box means the full scope from InvisibilityHelper; a box limits the scan to the
      // picked region.
      m_ElementList = InvisibilityHelper.GetAllInScopeElements(uidoc, pickedBox).ToList();
      UpdateFormData(uidoc);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void UpdateFormData(UIDocument uidoc)
    {
      ICollection<ElementId> selectedElementIds = uidoc.Selection.GetElementIds();
      // Example: with the box ticked and Revit selection {A, C}, from A, B, C only A and C pass,
      // and then only if their model name matches the text filter.
      var allElements = !cbSelectedOnly.Checked;

      Func<IAElement, bool> filterFunc = e => (allElements || selectedElementIds.Contains(e.RevitElement.Id)) &&
                                              FilterTextMatches(e);

      // Remembered before Clear so the user's choice survives a refilter when the same element is
      // still listed.
      var currentElement = cbVisibleElements.SelectedItem as IAElement;
      cbVisibleElements.Items.Clear();

      foreach (var element in m_ElementList.Where(filterFunc))
      {
        cbVisibleElements.Items.Add(element);
      }

      if (currentElement != null && cbVisibleElements.Items.Contains(currentElement))
      {
        cbVisibleElements.SelectedItem = currentElement;
      }
      else
      {
        // Falls back to the last saved element name, then to the first item, so a non-empty list
        // always ends with a selection.
        SetLastUsedItemOrDefaultIfMissing(cbVisibleElements,
                                          UserSettings.GetUserSettings().SelectedElement,
                                          setDefaultIfNotFound: true);
      }
      UpdateTotalElements();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void UpdateTotalElements()
    {
      // Counts what the combo shows after filtering, including Found entries added by
      // ForceElementIn.
      tbTotalElements.Text = cbVisibleElements.Items.Count.ToString();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private bool FilterTextMatches(IAElement element)
    {
      // Case-insensitive substring test on the model name; an empty filter lets every element
      // through. Example: "door" matches "Single-Flush Door".
      return string.IsNullOrEmpty(tbTextFilter.Text) || element.ModelName.ToLower().Contains(tbTextFilter.Text.ToLower());
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void PopulateViewInformation(UIDocument uidoc)
    {
      // Keeps the user's view choice across refreshes if it is still among the active views.
      var currentElement = cbVisibleViews.SelectedItem as IAView;
      cbVisibleViews.Items.Clear();

      foreach (var view in InvisibilityHelper.GetActiveViews(uidoc))
      {
        cbVisibleViews.Items.Add(view);
      }

      if (currentElement != null && cbVisibleViews.Items.Contains(currentElement))
      {
        cbVisibleViews.SelectedItem = currentElement;
      }
      else
      {
        // Second preference is Revit's active graphical view, matched through Contains and hence
        // through IAView equality.
        var actGraView = new IAView(uidoc.ActiveGraphicalView, uidoc);
        if (cbVisibleViews.Items.Contains(actGraView))
        {
          cbVisibleViews.SelectedItem = actGraView;
        }
        else
        {
          // Last resort: the saved view name, then the first entry.
          SetLastUsedItemOrDefaultIfMissing(cbVisibleViews, UserSettings.GetUserSettings().SelectedView, setDefaultIfNotFound: true);
        }
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private bool SetLastUsedItemOrDefaultIfMissing(ComboBox list, string valueToLookFor, bool setDefaultIfNotFound)
    {
      // FindString is a case-insensitive prefix match from the start; saved "Level 1" also matches
      // "Level 10" if that sorts first.
      int idx = list.FindString(valueToLookFor, -1);
      if (idx > -1)
      {
        list.SelectedIndex = idx;
        return true;
      }
      else if (setDefaultIfNotFound && list.Items.Count > 0)
      {
        // Selecting the default still returns false, so callers can tell a restored value from a
        // fallback.
        list.SelectedIndex = 0;
      }
      return false;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void FindElement()
    {
      var uiDoc = Common.GetUIDocument(true);
      if (uiDoc is null)
        return;

      // Both combos must have a selection; the view is checked first, so with both empty only the
      // view message is shown.
      if (cbVisibleViews.SelectedItem == null)
      {
        TaskDialog.Show("Missing Data!", "Sorry, it seems you did not select a view.");
        return;
      }
      if (cbVisibleElements.SelectedItem == null)
      {
        TaskDialog.Show("Missing Data!", "Wow, it seems you forgot to specify the element you are finding. Next time?!");
        return;
      }
      var ielement = cbVisibleElements.SelectedItem as IAElement;
      var iview = cbVisibleViews.SelectedItem as IAView;
      // Guards against elements or views deleted since the lists were built, which would otherwise
      // fail inside ResultsForm.
      if (!ielement.HasValidIdInView())
      {
        TaskDialog.Show("Missing Data!",
                       "That particular element does not exist in the current document. " +
                       "Maybe it was deleted outside of the macro." +
                       $"{Environment.NewLine}{Environment.NewLine}Please try another element.");
        return;
      }
      if (!iview.HasValidIdInView())
      {
        TaskDialog.Show("Missing Data!",
                       "That particular view does not exist in the current document. " +
                       "Maybe it was deleted outside of the macro." +
                       $"{Environment.NewLine}{Environment.NewLine}Please try another view.");
        return;
      }
      // The results window is shown before Close, and, being held in a static field and owned by
      // the Revit window, it stays open after this form closes.
      ShowResults(ielement, iview);
      Close();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void ShowResults(IAElement ielement, IAView iview, bool showChangesButtonDisabled = false)
    {
      // Any previous results window is closed and disposed first, keeping only the newest one
      // alive.
      if (m_ResultsForm != null && !m_ResultsForm.IsDisposed)
      {
        // Though this should be a singleton...
        m_ResultsForm.Close();
        m_ResultsForm.Dispose();
      }

      m_ResultsForm = new ResultsForm(ielement, iview, showChangesButtonDisabled);

      // Sets the window owner
      if (App._RevitWindow == null)
      {
        // Lazily creates the shared Revit owner handle once and reuses it for every later results
        // window.
        App._RevitWindow = new RevitWindowHandle(Common.GetUIApplication());
      }
      // Test mode runs the actions automatically and shows the form modally, so each pair finishes
      // before the next starts; normal use is modeless.
      if (showChangesButtonDisabled)
      {
        m_ResultsForm.runActionsAutomatically = true;
        m_ResultsForm.ShowDialog(App._RevitWindow);
      }
      else
      {
        m_ResultsForm.runActionsAutomatically = false;
        m_ResultsForm.Show(App._RevitWindow);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void PerformExtensiveTests()
    {
      // Turns off the visibility-change warning in the user settings so the automatic runs do not
      // stop for prompts; it is not set back here.
      UserSettings.GetUserSettings().ShowWarningForVisibilityChanges = false;
      // Runs every element against every view: 4 elements and 3 views give 12 modal results
      // windows in turn.
      for (int iEle = 0; iEle < cbVisibleElements.Items.Count; iEle++)
      {
        for (int iView = 0; iView < cbVisibleViews.Items.Count; iView++)
        {
          ShowResults(cbVisibleElements.Items[iEle] as IAElement, cbVisibleViews.Items[iView] as IAView, true);
          // Pumps pending messages between runs so the form and the closed windows repaint during
          // the loop.
          System.Windows.Forms.Application.DoEvents();
        }
      }
    }
    #endregion 

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal AddInRevitCommandInfo GetAddInRevitCommandInfo()
    {
      return m_AddInRevitCommandInfo;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnShownHandler(object sender, EventArgs e)
    {
      // Window bounds and saved flags are restored before the lists are filled, so the saved
      // selections can be applied.
      LoadMainForm();

      var uidoc = Common.GetUIDocument(true);

      if (uidoc == null)
      {
        // Without an open document the form closes straight away instead of showing empty lists.
        Close();
        return;
      }

      // combines both selection from revit & initial received element information
      // to create the items in the combobox
      // this automatically selects the last active element prop from the users last launch
      PopulateFormFromSelection(uidoc);
      // After the rebuild, the first element already selected in Revit takes precedence over the
      // saved element name.
      SelectSelectedElementsManually(uidoc);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnActivatedHandler(object sender, EventArgs e)
    {
      try
      {
        var uidoc = Common.GetUIDocument(true);

        if (uidoc == null)
        {
          Close();
          return;
        }

        // Each activation refreshes views and refilters the cached m_ElementList without
        // rescanning, so model changes need Refresh to appear.
        PopulateViewInformation(uidoc);
        UpdateFormData(uidoc);
        SelectSelectedElementsManually(uidoc);
      }
      catch
      {
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnFormClosingHandler(object sender, FormClosingEventArgs e)
    {
      try
      {
        // Runs on FormClosing so the control values are still readable when saved.
        CloseMainForm();
      }
      catch (Exception ex)
      {
        Common.ShowError(ex, "Error occured when attempting to close the main application form.", this);
      }
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnFormClosedHandler(object sender, FormClosedEventArgs e)
    {
      // Dispose of custom Revit command event
      if (m_ExternalEvent != null)
      {
        // Each resource is nulled after release, so a second call finds nothing left to dispose.
        m_ExternalEvent.Dispose();
        m_ExternalEvent = null;
      }

      // Dispose of event tallying services
      try
      {
        if (m_AppAnalyticsClient != null)
        {
          // Closing the form ends the analytics session that the constructor started, when one was
          // started.
          m_AppAnalyticsClient.EndSession();
          m_AppAnalyticsClient = null;
        }
      }
      catch { } // NOSONAR this is intentional

      // Dispose of Licensing Stuffs
      try
      {
        if (m_LicenseManager != null)
        {
          m_LicenseManager.Dispose();
          m_LicenseManager = null;
        }
      }
      catch { } // NOSONAR this is intentional
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ButtonPickSingleElementClick(object sender, EventArgs e)
    {
      try {
        // The try only covers queuing; errors inside the action itself are reported by
        // PerformRevitAction's own catch.
        PerformRevitActionEvent(AddInRevitCommand.PickSingleElement);
      }
      catch (Exception ex) {
        Common.ShowError(ex, $"Error processing 'Pick Single Element' buttion click", this);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ButtonSelectByIDClick(object sender, EventArgs e)
    {
      try {
        PerformRevitActionEvent(AddInRevitCommand.SelectById);
      }
      catch (Exception ex) {
        Common.ShowError(ex, $"Error processing 'Select by ID' buttion click", this);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ButtonSelectElementsByCrossingWindowClick(object sender, EventArgs e)
    {
      try {
        PerformRevitActionEvent(AddInRevitCommand.SelectByCrossingWindow);
      }
      catch (Exception ex) {
        Common.ShowError(ex, $"Error processing 'Select Elements By Crossing Window' buttion click", this);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void CheckOnlineClick(object sender, EventArgs e)
    {
      try
      {
        // The toolbar and the menu About entries both end here and open the same About dialog.
        CheckOnline();
      }
      catch (Exception ex)
      {
        Common.ShowError(ex, "Error checking online for updates.", this);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void CheckTELBEZOProductUpdateClick(object sender, EventArgs e)
    {
      try
      {
        CheckOnline();
      }
      catch (Exception ex)
      {
        Common.ShowError(ex, "Error checking online for updates.", this);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ButtonCloseClick(object sender, EventArgs e)
    {
      try
      {
        Close();
      }
      catch (Exception ex)
      {
        Common.ShowError(ex, "Error occured when attempting to close the application.", this);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ShowHelpClick(object sender, EventArgs e)
    {
      try
      {
        ShowHelp();
      }
      catch (Exception ex)
      {
        Common.ShowError(ex, "Error obtaining help, please contact our support team.", this);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void MenuShowHelpClick(object sender, EventArgs e)
    {
      try
      {
        ShowHelp();
      }
      catch (Exception ex)
      {
        Common.ShowError(ex, "Error obtaining help, please contact our support team.", this);
      }
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ButtonRevitShowClick(object sender, EventArgs e)
    {
      try
      {
        // Reached from the toolbar Settings button; the menu item reaches the same dialog through
        // MenuSettingsClick.
        Settings();
      }
      catch (Exception ex)
      {
        Common.ShowError(ex, "Error showing TELBEZO Settings form.", this);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void MenuSettingsClick(object sender, EventArgs e)
    {
      try
      {
        Settings();
      }
      catch (Exception ex)
      {
        Common.ShowError(ex, "Error showing TELBEZO Settings form.", this);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ChangeLicensingClick(object sender, EventArgs e)
    {
      try
      {
        // The menu item for this handler is visible only outside the subscription programme, as
        // set in the constructor.
        m_LicenseManager.ChangeLicensing();
      }
      catch (Exception ex)
      {
        Common.ShowError(ex, "Error changing the product licensing.", this);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void SupportRemoteClick(object sender, EventArgs e)
    {
      Common.ShowSupportDialog(TELBEZOSupportType.RemoteSupport, this);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void SupportPhoneClick(object sender, EventArgs e)
    {
      Common.ShowSupportDialog(TELBEZOSupportType.Phone, this);
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ShowHelpVideosClick(object sender, EventArgs e)
    {
      try
      {
        HelpVideosButton_Click();
      }
      catch (Exception ex)
      {
        Common.ShowError(ex, "Error showing help videos, please contact our support team.", this);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void MenuShowHelpVideosClick(object sender, EventArgs e)
    {
      try
      {
        HelpVideosButton_Click();
      }
      catch (Exception ex)
      {
        Common.ShowError(ex, "Error showing help videos, please contact our support team.", this);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ButtonFindElementClick(object sender, EventArgs e)
    {
      try
      {
        PerformRevitActionEvent(AddInRevitCommand.FindElement);
      }
      catch (Exception ex)
      {
        Common.ShowError(ex, "Error processing 'Find Element' button click", this);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void RefreshClick(object sender, EventArgs e)
    {
      try
      {
        // Refresh rescans elements and views for the whole scope, dropping any earlier window
        // limit.
        UIDocument uidoc = Common.GetUIDocument(true);
        if (uidoc != null)
          PopulateFormFromSelection(uidoc);
        else
          Close();
      }
      catch (Exception ex)
      {
        Common.ShowError(ex, "Error refreshing the element list.", this);
      }
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ButtonResetMarkupFilterClick(object sender, EventArgs e)
    {
      try
      {
        // Clearing raises TextChanged, so the list rebuild happens in TextFilterTextChanged rather
        // than here.
        tbTextFilter.Clear();
      }
      catch
      {
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void TextFilterTextChanged(object sender, EventArgs e)
    {
      try
      {
        // Rebuilds on every keystroke from the cached list; a missing document closes the form
        // instead.
        UIDocument uidoc = Common.GetUIDocument(true);
        if (uidoc == null)
          Close();
        else
          UpdateFormData(uidoc);
      }
      catch
      {
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void HelpPerformLoad(object sender, EventArgs e)
    {
      try
      {
        // Wired to a button hidden in the designer, so this test path only runs if that button is
        // made visible.
        PerformRevitActionEvent(AddInRevitCommand.PerformExtensiveTests);
      }
      catch (Exception ex)
      {
        Common.ShowError(ex, "Error performing load...", this);
      }
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ButtonUpdateRefsClick(object sender, EventArgs e)
    {
      try
      {
        // Bound to the "Selected only" CheckedChanged event; it rescans the full scope, while the
        // view combo is left as it is.
        UIDocument uidoc = Common.GetUIDocument(true);
        if (uidoc != null)
          PopulateFormFromSelection(uidoc, null);
      }
      catch
      {
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void HelpSupportEmailButtonClick(object sender, EventArgs e)
    {
      // The toolbar button and the menu item both open the email support dialog, and their
      // visibility comes from the same setting.
      Common.ShowSupportDialog(TELBEZOSupportType.Email, this);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void HelpSupportMenuItemClick(object sender, EventArgs e)
    {
      Common.ShowSupportDialog(TELBEZOSupportType.Email, this);
    }
  }
}
