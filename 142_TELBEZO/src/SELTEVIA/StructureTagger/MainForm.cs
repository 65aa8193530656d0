/*
 * A Windows Forms dialog where the user builds a set of Civil 3D structures and fills in the
 * values to tag them with. It then either commits those values in place or closes and leaves
 * PendingCommand set, so the code that showed it knows what to do next. The selection lives in
 * SelectedStructures, which AddStructures and the select-all, clear and network buttons change;
 * those changes are followed by _UpdateStructureCountLabel, which keeps the count label and the
 * drawing highlights in step with the list. The constructor acquires a license and starts an
 * analytics session, and FormClosed ends the session and disposes the license manager. Window
 * bounds are restored on Shown and saved on FormClosing, where the typed combo box texts are also
 * kept as dropdown items.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;

using Autodesk.AutoCAD.GraphicsInterface;

using TELBEZO.RET.AppLicensing;

namespace TELBEZO.SELTEVIA.StructureTagger
{
  internal class MainForm : Form
  {
    /// <summary>
    /// The action chosen when the form closed: Shown resets it to UserCommand.None, the pick button
    /// sets PickObjects, OK sets UpdateStructureDataAndFinish, and Cancel sets None again.
    /// </summary>
    internal UserCommand PendingCommand;
    /// <summary>
    /// The editor passed to the constructor, used to refresh the screen after highlighting and
    /// handed to Commands.CommitStructureData by the Apply button.
    /// </summary>
    Autodesk.AutoCAD.EditorInput.Editor _ed = null;

    /// <summary>
    /// The structures the tag values will be applied to; the select-all button replaces this list
    /// object with a new one rather than refilling it.
    /// </summary>
    internal List<Autodesk.Civil.DatabaseServices.Structure> SelectedStructures;
    /// <summary>
    /// The pool used by the select-all button and the only structures whose highlight
    /// _UpdateStructureCountLabel switches on or off.
    /// </summary>
    internal List<Autodesk.Civil.DatabaseServices.Structure> AllStructures;
    /// <summary>
    /// Profile view parts that are highlighted when their ModelPartId matches the Id of a selected
    /// structure.
    /// </summary>
    internal List<Autodesk.Civil.DatabaseServices.ProfileViewPart> ProfileViewParts;
    /// <summary>
    /// Networks offered in the network selection dialog opened by btnCSV_Click.
    /// </summary>
    internal List<Autodesk.Civil.DatabaseServices.Network> Networks;

    /// <summary>
    /// Filled by Common.TryAcquireLicense in the constructor, checked before each tagging action,
    /// and disposed in FormClosed.
    /// </summary>
    LicenseManager _licenseMgr = null;

    private System.ComponentModel.IContainer components = null;
    public System.Windows.Forms.ToolStrip MainToolStrip;
    private System.Windows.Forms.ToolStripDropDownButton menuDropDownButton;
    private System.Windows.Forms.ToolStripMenuItem hiddenMenuItem1;
    private System.Windows.Forms.ToolStripMenuItem hiddenMenuItem2;
    private System.Windows.Forms.ToolStripMenuItem hiddenMenuItem3;
    private System.Windows.Forms.ToolStripSeparator hiddenMenuSeparator1;
    private System.Windows.Forms.ToolStripMenuItem aboutMenuItem;
    private System.Windows.Forms.ToolStripSeparator menuSeparator2;
    private System.Windows.Forms.ToolStripMenuItem closeMenuItem;
    private System.Windows.Forms.ToolStripButton hiddenButton1;
    private System.Windows.Forms.ToolStripButton hiddenButton2;
    private System.Windows.Forms.ToolStripButton hiddenButton3;
    private System.Windows.Forms.ToolStripButton hiddenButton4;
    private System.Windows.Forms.ToolStripSeparator hiddenToolSeparator1;
    private System.Windows.Forms.ToolStripButton hiddenButton5;
    private System.Windows.Forms.ToolStripButton hiddenButton6;
    private System.Windows.Forms.ToolStripButton hiddenButton7;
    private System.Windows.Forms.ToolStripSeparator hiddenToolSeparator2;
    private System.Windows.Forms.ToolStripButton userGuideButton;
    public System.Windows.Forms.StatusStrip StatusBar;
    private System.Windows.Forms.ToolStripMenuItem hiddenMenuItem4;
    private System.Windows.Forms.ToolStripMenuItem hiddenMenuItem5;
    private System.Windows.Forms.ToolStripMenuItem hiddenMenuItem6;
    private System.Windows.Forms.ToolStripMenuItem hiddenMenuItem7;
    private System.Windows.Forms.ToolStripMenuItem hiddenMenuItem8;
    private System.Windows.Forms.ToolStripSeparator hiddenMenuSeparator2;
    private System.Windows.Forms.ToolStripMenuItem userGuideMenuItem;
    private System.Windows.Forms.ToolStripButton aboutButton;
    private System.Windows.Forms.ToolStripMenuItem optionsMenuItem;
    private System.Windows.Forms.ToolStripSeparator menuSeparator1;
    private System.Windows.Forms.ToolStripButton optionsButton;
    private System.Windows.Forms.ToolStripSeparator toolSeparator;
    private System.Windows.Forms.ToolStripMenuItem licenseMenuItem;
    private System.Windows.Forms.ToolStripMenuItem requestFeatureMenuItem;
    private System.Windows.Forms.ToolStripMenuItem reportBugMenuItem;
    private System.Windows.Forms.Button okButton;
    private System.Windows.Forms.Button cancelButton;
    private System.Windows.Forms.Label labelStructureCount;
    private System.Windows.Forms.Label labelSelectedStructures;
    private System.Windows.Forms.Button clearSelectionButton;
    private System.Windows.Forms.Button selectAllButton;
    private System.Windows.Forms.Button selectNetworksButton;
    private System.Windows.Forms.Button pickStructuresButton;
    internal System.Windows.Forms.ComboBox TopComboBox;
    private System.Windows.Forms.Label topLabel;
    private System.Windows.Forms.Label secondLabel;
    private System.Windows.Forms.Label thirdLabel;
    private System.Windows.Forms.Label fourthLabel;
    internal System.Windows.Forms.ComboBox SecondComboBox;
    internal System.Windows.Forms.ComboBox ThirdComboBox;
    internal System.Windows.Forms.ComboBox FourthComboBox;
    private System.Windows.Forms.Button applyButton;
    private System.Windows.Forms.Label valueLabel;
    private System.Windows.Forms.Label positiveValueLabel;
    private System.Windows.Forms.Label firstChoiceLabel;
    private System.Windows.Forms.Label secondChoiceLabel;
    internal System.Windows.Forms.ComboBox ValueComboBox;
    internal System.Windows.Forms.ComboBox PositiveValueComboBox;
    internal System.Windows.Forms.ComboBox FirstChoiceComboBox;
    internal System.Windows.Forms.ComboBox SecondChoiceComboBox;
    private System.Windows.Forms.ToolStripButton videosButton;
    private System.Windows.Forms.ToolStripMenuItem videosMenuItem;
    private System.Windows.Forms.ToolStripButton supportButton;

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal MainForm(Autodesk.AutoCAD.EditorInput.Editor ed)
    {
      // The lists are created before InitializeComponent so that no handler or caller sees a null
      // list, even when the license check below throws.
      SelectedStructures = new List<Autodesk.Civil.DatabaseServices.Structure>();
      AllStructures = new List<Autodesk.Civil.DatabaseServices.Structure>();
      ProfileViewParts = new List<Autodesk.Civil.DatabaseServices.ProfileViewPart>();
      Networks = new List<Autodesk.Civil.DatabaseServices.Network>();

      InitializeComponent();

      Common.VerifyVersionInfo();

      _ed = ed;
      #region Licensing
      // The license menu item is shown only for paid products.
      if (Common.IsProductFree())
      {
        licenseMenuItem.Visible = false;
      }
      else
      {
        licenseMenuItem.Visible = true;
      }

      bool ok = false;
      // If no valid license is obtained, the constructor throws, so no form is ever returned and
      // the analytics session below is never started.
      Common.TryAcquireLicense(ref _licenseMgr, ref ok);
      if (!ok)
      {
        throw new Exception("Invalid license.");
      }
      Common.StartAnalyticsSession();
#endregion
    }


    /// <summary>
    /// Toggles the wait cursor and enables or disables every top-level control, including the tool
    /// strip as one control. Pass false while busy and true afterwards; failures on the cursor or
    /// on single controls are ignored so the rest still switch.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal void SetBusyState(bool enableControls)
    {
      try
      {
        //set the wait cursor while busy, the default cursor otherwise.
        if (!enableControls)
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
        //don't care.
      }
      foreach (System.Windows.Forms.Control control in this.Controls)
      {
        try
        {
          control.Enabled = enableControls;
        }
        catch
        {
          //don't care.
        }
      }

    }

    /// <summary>
    /// Applies the saved window placement. A pending settings upgrade is migrated first and marked
    /// done, so it runs once. On a single screen, a saved X past the working width, or a right edge
    /// left of zero, resets the location to 200,200 and skips the size. For example, X 2500 on a
    /// 1920-wide area resets, while X -100 with width 420 is kept. A saved point or size of 0,0 is
    /// treated as unset.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void _RestoreSettings()
    {
      try
      {
        if (TELBEZO.SELTEVIA.StructureTagger.Properties.Settings.Default.UpdateRequired)
        {
          TELBEZO.SELTEVIA.StructureTagger.Properties.Settings.Default.Upgrade();
          TELBEZO.SELTEVIA.StructureTagger.Properties.Settings.Default.UpdateRequired = false;
          TELBEZO.SELTEVIA.StructureTagger.Properties.Settings.Default.Save();
        }
        if (TELBEZO.SELTEVIA.StructureTagger.Properties.Settings.Default.RememberLastWindowSizeAndPosition)
        {
          if (System.Windows.Forms.Screen.AllScreens.Length == 1 && System.Windows.Forms.Screen.PrimaryScreen != null)
          {
            if (TELBEZO.SELTEVIA.StructureTagger.Properties.Settings.Default.MainFormWindowPosition.X > System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width ||
              (TELBEZO.SELTEVIA.StructureTagger.Properties.Settings.Default.MainFormWindowPosition.X + TELBEZO.SELTEVIA.StructureTagger.Properties.Settings.Default.MainFormWindowSize.Width) < 0)
            {
              this.Location = new System.Drawing.Point(200, 200);
              return;
            }
          }

          if (!(TELBEZO.SELTEVIA.StructureTagger.Properties.Settings.Default.MainFormWindowPosition.X == 0 &&
            TELBEZO.SELTEVIA.StructureTagger.Properties.Settings.Default.MainFormWindowPosition.Y == 0))
          {
            this.Location = TELBEZO.SELTEVIA.StructureTagger.Properties.Settings.Default.MainFormWindowPosition;
          }
          if (!(TELBEZO.SELTEVIA.StructureTagger.Properties.Settings.Default.MainFormWindowSize.Width == 0 &&
            TELBEZO.SELTEVIA.StructureTagger.Properties.Settings.Default.MainFormWindowSize.Height == 0))
          {
            this.Size = TELBEZO.SELTEVIA.StructureTagger.Properties.Settings.Default.MainFormWindowSize;
          }
        }
        else
        {
          this.Location = new System.Drawing.Point(200, 200);
        }
      }
      catch
      {
        //don't care.
      }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void _SaveSettings()
    {
      try
      {
        // Only normal-state bounds are stored, so minimized or maximized geometry never becomes
        // the restored size.
        if (this.WindowState == FormWindowState.Normal)
        {
          TELBEZO.SELTEVIA.StructureTagger.Properties.Settings.Default.MainFormWindowPosition = this.Location;
          TELBEZO.SELTEVIA.StructureTagger.Properties.Settings.Default.MainFormWindowSize = this.Size;
          TELBEZO.SELTEVIA.StructureTagger.Properties.Settings.Default.Save();
        }
      }
      catch
      {
        //don't care.
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void _UserGuide()
    {
      TELBEZO.Util.CommonDialogs.UserGuideFunctions.ShowUserGuide(Common.GetUserGuideLocationOrEmpty(), this);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void _AboutForm()
    {
      // Builds the About dialog data from product metadata, the executing assembly and the buy-now
      // and installer download URLs, and shows it modally over this form.
      string downloadUrl = string.Empty;
      string buyNowUrl = Common.GetProductData().GetBuyNowUrl();
      downloadUrl = Common.GetProductData().GetLatestInstallerDownloadUrl();

      Util.CommonDialogs.AboutFormData aboutFormData = new Util.CommonDialogs.AboutFormData(Common.GetProductName(), Common.GetProductDescription(),
        Common.GetProductCode(), Common.GetBuildNumber(), Common.GetProductVariant(), Common.GetUserGuideLocationOrEmpty(), System.Reflection.Assembly.GetExecutingAssembly(),
        downloadUrl, buyNowUrl, StringResources.GetString(1936), StringResources.GetString(2016));
      aboutFormData.ProductFamily = Util.CommonDialogs.ProductFamily.Civil3D;

      Util.CommonDialogs.AboutForm aboutForm = new Util.CommonDialogs.AboutForm(aboutFormData);
      aboutForm.ShowDialog(this);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void _VideosURL()
    {
      System.Diagnostics.Process.Start(TELBEZO.Util.CommonDialogs.AboutForm.GetVideosURL(Common.GetProductName()));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void _OptionsForm()
    {
      try
      {
        OptionsForm optionsForm = new OptionsForm();
        optionsForm.ShowDialog(this);
      }
      catch (Exception ex)
      {
        Common.ShowErrorDialog(ex, "TELBEZO.SELTEVIA.StructureTagger.MainForm._OptionsForm", this);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void _RequestFeatureURL()
    {
      System.Diagnostics.Process.Start(TELBEZO.Util.CommonDialogs.AboutForm.UpdateRequestFeatureURL(StringResources.GetString(1936), Common.GetProductName(), System.Reflection.Assembly.GetExecutingAssembly()));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void _ReportBugURL()
    {
      System.Diagnostics.Process.Start(TELBEZO.Util.CommonDialogs.AboutForm.UpdateReportBugURL(StringResources.GetString(2016), Common.GetProductName(), Common.GetProductCode(), System.Reflection.Assembly.GetExecutingAssembly()));
    }

    /// <summary>
    /// Shows the selection count and syncs highlights. Each structure in AllStructures is
    /// highlighted if it is in SelectedStructures and unhighlighted otherwise. Each profile view
    /// part is highlighted when a selected structure's Id equals its ModelPartId. UpdateScreen then
    /// makes the changes visible in the drawing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void _UpdateStructureCountLabel()
    {
      labelStructureCount.Text = SelectedStructures.Count.ToString();

      //highlight the structures that are in the list
      foreach (Structure i in AllStructures)
      {
        if (SelectedStructures.Contains(i))
        {
          i.Highlight();
        }
        else
        {
          i.Unhighlight();
        }
      }

      foreach (var part in ProfileViewParts)
      {
        //highlight the profile view parts whose structure is in the list
        if ((SelectedStructures.FirstOrDefault(s => s.Id == part.ModelPartId)) == null)
        {
          part.Unhighlight();
        }
        else
        {
          part.Highlight();
        }
      }

      _ed.UpdateScreen();
    }

    /// <summary>
    /// Merges structures into SelectedStructures, optionally clearing it first, and skips items
    /// already present, so repeated calls never create duplicates. When structures is null, the
    /// clear still happens but the refresh does not. Callers adding in a loop pass false for
    /// subsequentUpdateNeeded and refresh once at the end.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal void AddStructures(List<Autodesk.Civil.DatabaseServices.Structure> structures, bool replaceCurrentListOfStructures, bool subsequentUpdateNeeded)
    {
      if (replaceCurrentListOfStructures)
      {
        SelectedStructures.Clear();
      }
      if (structures != null)
      {
        foreach (var s in structures)
        {
          if (!SelectedStructures.Contains(s)) //make sure that it is in the list
          {
            SelectedStructures.Add(s);
          }
        }
        if (subsequentUpdateNeeded)
        {
          this._UpdateStructureCountLabel();
        }
      }
    }

    /// <summary>
    /// Appends strings that are not already items. With no validation flag every new string is
    /// added. A double flag alone needs a parseable number, so "abc" is dropped and "-2" kept. The
    /// non-zero flag needs a parse and a value above zero even when the double flag is false, so
    /// "0" and "-2" are dropped and "1.5" kept.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal void FillComboBox(System.Windows.Forms.ComboBox comboBox, List<string> strings, bool applyDoubleValidation = false, bool applyNonZeroValidation = false)
    {
      double value;
      foreach (string s in strings)
      {
        if (!comboBox.Items.Contains(s))
        {
          if ((!(applyDoubleValidation || applyNonZeroValidation)) || (double.TryParse(s, out value) && (!applyNonZeroValidation || value > 0)))
          {
            comboBox.Items.Add(s);
          }
        }
      }
    }

    /// <summary>
    /// Returns false after telling the user, when nothing is selected or a value box fails its
    /// check. Only the first failing check is reported. Text equal to Common.SupportUrl is accepted
    /// without parsing. The second value must parse and be at least zero, so "0" passes here,
    /// although FormClosing will not keep it as a dropdown item.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private bool _UserInputIsValid()
    {
      bool result = true;

      if (SelectedStructures.Count == 0)
      {
        MessageBox.Show("No structures have been selected.", "Please pick structures to tag", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        result = false;
      }
      else
      {
        double j;
        if (!(String.Equals(ValueComboBox.Text, Common.SupportUrl)) && (!double.TryParse(ValueComboBox.Text, out j)))
        {
          MessageBox.Show("Depth is not a valid number.", "Please enter correct depth", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
          result = false;
        }
        else if (!(String.Equals(PositiveValueComboBox.Text, Common.SupportUrl)) && ((!double.TryParse(PositiveValueComboBox.Text, out j)) || (j < 0)))
        {
          MessageBox.Show("Sump depth is not a valid number.", "Please enter correct depth", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
          result = false;
        }
      }

      return result;
    }

    #region event handlers
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void MainForm_Shown(object sender, EventArgs e)
    {
      // Restoring happens on Shown rather than in the constructor, after the form has its initial
      // layout, and PendingCommand is cleared so each showing starts with no action.
      _RestoreSettings();
      PendingCommand = UserCommand.None;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
    {
      try
      {
        // Saves the window first, then adds each combo box's current text to its own items. The
        // two value boxes add only numeric text, the second only positive text, so later showings
        // of this instance offer earlier entries.
        _SaveSettings();

        FillComboBox(TopComboBox, new List<string>() { TopComboBox.Text }, false, false);
        FillComboBox(ThirdComboBox, new List<string>() { ThirdComboBox.Text }, false, false);
        FillComboBox(SecondComboBox, new List<string>() { SecondComboBox.Text }, false, false);
        FillComboBox(FourthComboBox, new List<string>() { FourthComboBox.Text }, false, false);
        FillComboBox(ValueComboBox, new List<string>() { ValueComboBox.Text }, true, false);
        FillComboBox(PositiveValueComboBox, new List<string>() { PositiveValueComboBox.Text }, true, true);
      }
      catch (Exception ex)
      {
        Common.ShowErrorDialog(ex, "TELBEZO.SELTEVIA.StructureTagger.MainForm.MainForm_FormClosing", this);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
    {
      // Runs after closing, whatever the reason, pairing with the session start and license
      // acquisition in the constructor.
      Common.EndAnalyticsSession();
      if (_licenseMgr != null)
      {
        _licenseMgr.Dispose(); //release all locks.
        _licenseMgr = null;
      }
    }


    /// <summary>
    /// On every repaint, each unfocused combo box has its selection collapsed to the start, so its
    /// text does not appear highlighted.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void MainForm_Paint(object sender, PaintEventArgs e)
    {
      try
      {
        foreach (System.Windows.Forms.Control control in this.Controls)
        {
          if (control is System.Windows.Forms.ComboBox)
          {
            //remove the auto-selection of the combobox contents when the form is first shown.
            System.Windows.Forms.ComboBox comboboxControl = control as System.Windows.Forms.ComboBox;
            if (!comboboxControl.Focused)
            {
              comboboxControl.Select(0, 0);
            }
          }
        }
      }
      catch
      {
      }
    }


    /// <summary>
    /// Each of the menu and toolbar handlers below wraps its action and reports any exception
    /// through Common.ShowErrorDialog, with this form as owner.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void helpToolStripMenuItem_Click(object sender, EventArgs e)
    {
      try
      {
        _ReportBugURL();
      }
      catch (Exception ex)
      {
        Common.ShowErrorDialog(ex, "TELBEZO.SELTEVIA.StructureTagger.MainForm.helpToolStripMenuItem_Click", this);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void requestFeatureToolStripMenuItem_Click(object sender, EventArgs e)
    {
      try
      {
        _RequestFeatureURL();
      }
      catch (Exception ex)
      {
        Common.ShowErrorDialog(ex, StringResources.GetString(2986), this);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void onlineToolStripMenuItem_Click(object sender, EventArgs e)
    {
      try
      {
        _VideosURL();
      }
      catch (Exception ex)
      {
        Common.ShowErrorDialog(ex, "TELBEZO.SELTEVIA.StructureTagger.MainForm.onlineToolStripMenuItem_Click", this);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void tsbHelp_Click(object sender, EventArgs e)
    {
      try
      {
        _UserGuide();
      }
      catch (Exception ex)
      {
        Common.ShowErrorDialog(ex, "TELBEZO.SELTEVIA.StructureTagger.MainForm.tsbHelp_Click", this);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void userGuideToolStripMenuItem_Click(object sender, EventArgs e)
    {
      try
      {
        _UserGuide();
      }
      catch (Exception ex)
      {
        Common.ShowErrorDialog(ex, "TELBEZO.SELTEVIA.StructureTagger.MainForm.tsbHelp_Click", this);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void tsbAbout_Click(object sender, EventArgs e)
    {
      try
      {
        _AboutForm();
      }
      catch (Exception ex)
      {
        Common.ShowErrorDialog(ex, "TELBEZO.SELTEVIA.StructureTagger.MainForm.tsbAbout_Click", this);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void optionsToolStripMenuItem_Click(object sender, EventArgs e)
    {
      try
      {
        _OptionsForm();
      }
      catch (Exception ex)
      {
        Common.ShowErrorDialog(ex, "TELBEZO.SELTEVIA.StructureTagger.MainForm.optionsToolStripMenuItem_Click", this);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void tsbOptions_Click(object sender, EventArgs e)
    {
      try
      {
        _OptionsForm();
      }
      catch (Exception ex)
      {
        Common.ShowErrorDialog(ex, "TELBEZO.SELTEVIA.StructureTagger.MainForm.optionsToolStripMenuItem_Click", this);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void moreInfoToolStripMenuItem_Click(object sender, EventArgs e)
    {
      try
      {
        _AboutForm();
      }
      catch (Exception ex)
      {
        Common.ShowErrorDialog(ex, "TELBEZO.SELTEVIA.StructureTagger.MainForm.tsbAbout_Click", this);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void closeToolStripMenuItem_Click(object sender, EventArgs e)
    {
      try
      {
        this.Close();
      }
      catch (Exception ex)
      {
        Common.ShowErrorDialog(ex, StringResources.GetString(2690), this);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void licenseToolStripMenuItem_Click(object sender, EventArgs e)
    {
      try
      {
        // Lets the user change the license held by the manager acquired in the constructor.
        _licenseMgr.ChangeLicensing();
      }
      catch (Exception ex)
      {
        Common.ShowErrorDialog(ex, StringResources.GetString(2900), this);
      }
    }

    /// <summary>
    /// Errors here are swallowed without a message.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void btnClearSelection_Click(object sender, EventArgs e)
    {
      try
      {
        SelectedStructures.Clear();
        _UpdateStructureCountLabel();
      }
      catch
      {
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void btnSelectAll_Click(object sender, EventArgs e)
    {
      try
      {
        // A copy is taken so later changes to the selection do not alter AllStructures.
        SelectedStructures = new List<Autodesk.Civil.DatabaseServices.Structure>(AllStructures);
        _UpdateStructureCountLabel();
      }
      catch (Exception ex)
      {
        Common.ShowErrorDialog(ex, StringResources.GetString(3064), this);
      }
    }

    /// <summary>
    /// Closes with PickObjects so that picking can happen in the drawing after the dialog is gone.
    /// The current selection stays in SelectedStructures for the next showing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void btnPickStructures_Click(object sender, EventArgs e)
    {
      try
      {
        this.PendingCommand = UserCommand.PickObjects;
        this.Close();
      }
      catch (Exception ex)
      {
        Common.ShowErrorDialog(ex, StringResources.GetString(3064), this);
      }
    }

    /// <summary>
    /// Apply button: after the license and input checks, commits the values through
    /// Commands.CommitStructureData while the form stays open, then re-syncs the count and
    /// highlights, since the commit may change the structures.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void TagNetworks(object sender, EventArgs e)
    {
      if (!Common.IsLicenseValid(_licenseMgr)) { return; }
      try
      {
        if (_UserInputIsValid())
        {
          Commands.CommitStructureData(_ed, this);
          _UpdateStructureCountLabel();
        }
      }
      catch (Exception ex)
      {
        Common.ShowErrorDialog(ex, "TELBEZO.SELTEVIA.StructureTagger.MainForm._TagCommand", this);
      }
    }

    /// <summary>
    /// OK button, also the AcceptButton, so Enter triggers it: after the same checks it closes with
    /// UpdateStructureDataAndFinish, so the values are committed after the form is gone.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void TagSinglesStructures(object sender, EventArgs e)
    {
      if (!Common.IsLicenseValid(_licenseMgr)) { return; }

      try
      {
        if (_UserInputIsValid())
        {
          this.PendingCommand = UserCommand.UpdateStructureDataAndFinish;
          this.Close();
        }
      }
      catch (Exception ex)
      {
        Common.ShowErrorDialog(ex, "TELBEZO.SELTEVIA.StructureTagger.MainForm._TagCommand", this);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void btnClose_Click(object sender, EventArgs e)
    {
      try
      {
        this.PendingCommand = UserCommand.None;
        this.Close();
      }
      catch (Exception ex)
      {
        Common.ShowErrorDialog(ex, "TELBEZO.SELTEVIA.StructureTagger.MainForm.btnClose_Click", this);
      }
    }

    /// <summary>
    /// Wired to the network selection button. It lists Networks by Name in a dialog and, on OK,
    /// adds the structures of each checked network without replacing the current selection,
    /// refreshing only once after all networks are merged.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void btnCSV_Click(object sender, EventArgs e)
    {
      try
      {
        frmSelectNetworks selectNetworksUI = new frmSelectNetworks();

        selectNetworksUI.NetworkList.Items.AddRange(this.Networks.ToArray());
        selectNetworksUI.NetworkList.DisplayMember = "Name";

        if (selectNetworksUI.ShowDialog() == DialogResult.OK)
        {
          foreach (var network in selectNetworksUI.NetworkList.CheckedItems)
          {
            // Each network's structures are fetched by its ObjectId through
            // Commands.GetStructuresOfNetwork.
            AddStructures(TELBEZO.SELTEVIA.StructureTagger.Commands.GetStructuresOfNetwork((network as Autodesk.Civil.DatabaseServices.Network).Id), false, false);
          }
          this._UpdateStructureCountLabel();
        }
      }
      catch (Exception ex)
      {
        Common.ShowErrorDialog(ex, "TELBEZO.SELTEVIA.StructureTagger.MainForm.btnCSV_Click", this);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void tsbSupport_Click(object sender, EventArgs e)
    {
      Common.ContactSupport(TELBEZO.Util.CommonDialogs.TELBEZOSupportType.GeneralSupport, this);
    }

    #endregion event handlers

    /// <summary>
    /// Disposes the designer component container with the form.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the layout and wires the events. The tool strip and drop-down menu contain items with
    /// Visible false, as laid out here. OK runs TagSinglesStructures, Apply runs TagNetworks and
    /// Cancel runs btnClose_Click; Cancel is also the form's CancelButton, so Escape reaches it.
    /// All combo boxes are Sorted, so items added by FillComboBox appear in order; the two choice
    /// boxes are DropDownList and cannot take typed text.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
      this.MainToolStrip = new System.Windows.Forms.ToolStrip();
      this.menuDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
      this.hiddenMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
      this.hiddenMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
      this.hiddenMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
      this.hiddenMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
      this.hiddenMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
      this.hiddenMenuSeparator1 = new System.Windows.Forms.ToolStripSeparator();
      this.hiddenMenuItem6 = new System.Windows.Forms.ToolStripMenuItem();
      this.hiddenMenuItem7 = new System.Windows.Forms.ToolStripMenuItem();
      this.hiddenMenuItem8 = new System.Windows.Forms.ToolStripMenuItem();
      this.hiddenMenuSeparator2 = new System.Windows.Forms.ToolStripSeparator();
      this.optionsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.menuSeparator1 = new System.Windows.Forms.ToolStripSeparator();
      this.userGuideMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.videosMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.aboutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.requestFeatureMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.reportBugMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.licenseMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.menuSeparator2 = new System.Windows.Forms.ToolStripSeparator();
      this.closeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.hiddenButton1 = new System.Windows.Forms.ToolStripButton();
      this.hiddenButton2 = new System.Windows.Forms.ToolStripButton();
      this.hiddenButton3 = new System.Windows.Forms.ToolStripButton();
      this.hiddenButton4 = new System.Windows.Forms.ToolStripButton();
      this.hiddenToolSeparator1 = new System.Windows.Forms.ToolStripSeparator();
      this.hiddenButton5 = new System.Windows.Forms.ToolStripButton();
      this.hiddenButton6 = new System.Windows.Forms.ToolStripButton();
      this.hiddenButton7 = new System.Windows.Forms.ToolStripButton();
      this.hiddenToolSeparator2 = new System.Windows.Forms.ToolStripSeparator();
      this.optionsButton = new System.Windows.Forms.ToolStripButton();
      this.toolSeparator = new System.Windows.Forms.ToolStripSeparator();
      this.userGuideButton = new System.Windows.Forms.ToolStripButton();
      this.videosButton = new System.Windows.Forms.ToolStripButton();
      this.supportButton = new System.Windows.Forms.ToolStripButton();
      this.aboutButton = new System.Windows.Forms.ToolStripButton();
      this.StatusBar = new System.Windows.Forms.StatusStrip();
      this.okButton = new System.Windows.Forms.Button();
      this.cancelButton = new System.Windows.Forms.Button();
      this.labelStructureCount = new System.Windows.Forms.Label();
      this.labelSelectedStructures = new System.Windows.Forms.Label();
      this.clearSelectionButton = new System.Windows.Forms.Button();
      this.selectAllButton = new System.Windows.Forms.Button();
      this.selectNetworksButton = new System.Windows.Forms.Button();
      this.pickStructuresButton = new System.Windows.Forms.Button();
      this.TopComboBox = new System.Windows.Forms.ComboBox();
      this.topLabel = new System.Windows.Forms.Label();
      this.secondLabel = new System.Windows.Forms.Label();
      this.thirdLabel = new System.Windows.Forms.Label();
      this.fourthLabel = new System.Windows.Forms.Label();
      this.SecondComboBox = new System.Windows.Forms.ComboBox();
      this.ThirdComboBox = new System.Windows.Forms.ComboBox();
      this.FourthComboBox = new System.Windows.Forms.ComboBox();
      this.applyButton = new System.Windows.Forms.Button();
      this.valueLabel = new System.Windows.Forms.Label();
      this.positiveValueLabel = new System.Windows.Forms.Label();
      this.firstChoiceLabel = new System.Windows.Forms.Label();
      this.secondChoiceLabel = new System.Windows.Forms.Label();
      this.ValueComboBox = new System.Windows.Forms.ComboBox();
      this.PositiveValueComboBox = new System.Windows.Forms.ComboBox();
      this.FirstChoiceComboBox = new System.Windows.Forms.ComboBox();
      this.SecondChoiceComboBox = new System.Windows.Forms.ComboBox();
      this.MainToolStrip.SuspendLayout();
      this.SuspendLayout();
      // 
      // MainToolStrip
      // 
      this.MainToolStrip.BackColor = System.Drawing.Color.White;
      this.MainToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
      this.MainToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.menuDropDownButton,
        this.hiddenButton1,
        this.hiddenButton2,
        this.hiddenButton3,
        this.hiddenButton4,
        this.hiddenToolSeparator1,
        this.hiddenButton5,
        this.hiddenButton6,
        this.hiddenButton7,
        this.hiddenToolSeparator2,
        this.optionsButton,
        this.toolSeparator,
        this.userGuideButton,
        this.videosButton,
        this.supportButton,
        this.aboutButton});
      this.MainToolStrip.Location = new System.Drawing.Point(0, 0);
      this.MainToolStrip.Name = StringResources.GetString(3192);
      this.MainToolStrip.Padding = new System.Windows.Forms.Padding(0);
      this.MainToolStrip.Size = new System.Drawing.Size(404, 43);
      this.MainToolStrip.TabIndex = 11;
      this.MainToolStrip.Text = StringResources.GetString(3192);
      // 
      // menuDropDownButton
      // 
      this.menuDropDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.menuDropDownButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.hiddenMenuItem1,
        this.hiddenMenuItem2,
        this.hiddenMenuItem3,
        this.hiddenMenuItem4,
        this.hiddenMenuItem5,
        this.hiddenMenuSeparator1,
        this.hiddenMenuItem6,
        this.hiddenMenuItem7,
        this.hiddenMenuItem8,
        this.hiddenMenuSeparator2,
        this.optionsMenuItem,
        this.menuSeparator1,
        this.userGuideMenuItem,
        this.videosMenuItem,
        this.aboutMenuItem,
        this.requestFeatureMenuItem,
        this.reportBugMenuItem,
        this.licenseMenuItem,
        this.menuSeparator2,
        this.closeMenuItem});
      this.menuDropDownButton.Image = ((System.Drawing.Image)(resources.GetObject(StringResources.GetString(3216))));
      this.menuDropDownButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.menuDropDownButton.ImageTransparentColor = System.Drawing.Color.Transparent;
      this.menuDropDownButton.Name = StringResources.GetString(3250);
      this.menuDropDownButton.Padding = new System.Windows.Forms.Padding(2);
      this.menuDropDownButton.Size = new System.Drawing.Size(49, 40);
      // 
      // hiddenMenuItem1
      // 
      this.hiddenMenuItem1.Image = ((System.Drawing.Image)(resources.GetObject(StringResources.GetString(3272))));
      this.hiddenMenuItem1.Name = StringResources.GetString(3302);
      this.hiddenMenuItem1.Size = new System.Drawing.Size(158, 22);
      this.hiddenMenuItem1.Text = StringResources.GetString(3320);
      this.hiddenMenuItem1.ToolTipText = StringResources.GetString(3320);
      this.hiddenMenuItem1.Visible = false;
      // 
      // hiddenMenuItem2
      // 
      this.hiddenMenuItem2.Image = ((System.Drawing.Image)(resources.GetObject(StringResources.GetString(3330))));
      this.hiddenMenuItem2.Name = StringResources.GetString(3362);
      this.hiddenMenuItem2.Size = new System.Drawing.Size(158, 22);
      this.hiddenMenuItem2.Text = StringResources.GetString(3382);
      this.hiddenMenuItem2.ToolTipText = StringResources.GetString(3382);
      this.hiddenMenuItem2.Visible = false;
      // 
      // hiddenMenuItem3
      // 
      this.hiddenMenuItem3.Image = ((System.Drawing.Image)(resources.GetObject(StringResources.GetString(3394))));
      this.hiddenMenuItem3.Name = StringResources.GetString(3426);
      this.hiddenMenuItem3.Size = new System.Drawing.Size(158, 22);
      this.hiddenMenuItem3.Text = StringResources.GetString(3446);
      this.hiddenMenuItem3.ToolTipText = StringResources.GetString(3446);
      this.hiddenMenuItem3.Visible = false;
      // 
      // hiddenMenuItem4
      // 
      this.hiddenMenuItem4.Name = StringResources.GetString(3458);
      this.hiddenMenuItem4.Size = new System.Drawing.Size(158, 22);
      this.hiddenMenuItem4.Text = StringResources.GetString(3482);
      this.hiddenMenuItem4.ToolTipText = StringResources.GetString(3482);
      this.hiddenMenuItem4.Visible = false;
      // 
      // hiddenMenuItem5
      // 
      this.hiddenMenuItem5.Image = ((System.Drawing.Image)(resources.GetObject(StringResources.GetString(3500))));
      this.hiddenMenuItem5.Name = StringResources.GetString(3534);
      this.hiddenMenuItem5.Size = new System.Drawing.Size(158, 22);
      this.hiddenMenuItem5.Text = StringResources.GetString(3556);
      this.hiddenMenuItem5.ToolTipText = StringResources.GetString(3556);
      this.hiddenMenuItem5.Visible = false;
      // 
      // hiddenMenuSeparator1
      // 
      this.hiddenMenuSeparator1.Name = StringResources.GetString(3570);
      this.hiddenMenuSeparator1.Size = new System.Drawing.Size(155, 6);
      this.hiddenMenuSeparator1.Visible = false;
      // 
      // hiddenMenuItem6
      // 
      this.hiddenMenuItem6.Image = ((System.Drawing.Image)(resources.GetObject(StringResources.GetString(3612))));
      this.hiddenMenuItem6.Name = StringResources.GetString(3642);
      this.hiddenMenuItem6.Size = new System.Drawing.Size(158, 22);
      this.hiddenMenuItem6.Text = StringResources.GetString(3660);
      this.hiddenMenuItem6.ToolTipText = StringResources.GetString(3660);
      this.hiddenMenuItem6.Visible = false;
      // 
      // hiddenMenuItem7
      // 
      this.hiddenMenuItem7.Image = ((System.Drawing.Image)(resources.GetObject(StringResources.GetString(3670))));
      this.hiddenMenuItem7.Name = StringResources.GetString(3702);
      this.hiddenMenuItem7.Size = new System.Drawing.Size(158, 22);
      this.hiddenMenuItem7.Text = StringResources.GetString(3722);
      this.hiddenMenuItem7.ToolTipText = StringResources.GetString(3722);
      this.hiddenMenuItem7.Visible = false;
      // 
      // hiddenMenuItem8
      // 
      this.hiddenMenuItem8.Image = ((System.Drawing.Image)(resources.GetObject(StringResources.GetString(3734))));
      this.hiddenMenuItem8.Name = StringResources.GetString(3768);
      this.hiddenMenuItem8.Size = new System.Drawing.Size(158, 22);
      this.hiddenMenuItem8.Text = StringResources.GetString(3790);
      this.hiddenMenuItem8.ToolTipText = StringResources.GetString(3790);
      this.hiddenMenuItem8.Visible = false;
      // 
      // hiddenMenuSeparator2
      // 
      this.hiddenMenuSeparator2.Name = StringResources.GetString(3804);
      this.hiddenMenuSeparator2.Size = new System.Drawing.Size(155, 6);
      this.hiddenMenuSeparator2.Visible = false;
      // 
      // optionsMenuItem
      // 
      this.optionsMenuItem.Image = ((System.Drawing.Image)(resources.GetObject(StringResources.GetString(3846))));
      this.optionsMenuItem.Name = StringResources.GetString(3884);
      this.optionsMenuItem.Size = new System.Drawing.Size(158, 22);
      this.optionsMenuItem.Text = StringResources.GetString(3910);
      this.optionsMenuItem.ToolTipText = StringResources.GetString(3928);
      this.optionsMenuItem.Click += new System.EventHandler(this.optionsToolStripMenuItem_Click);
      // 
      // menuSeparator1
      // 
      this.menuSeparator1.Name = StringResources.GetString(4036);
      this.menuSeparator1.Size = new System.Drawing.Size(155, 6);
      // 
      // userGuideMenuItem
      // 
      this.userGuideMenuItem.Image = ((System.Drawing.Image)(resources.GetObject(StringResources.GetString(4076))));
      this.userGuideMenuItem.Name = StringResources.GetString(4108);
      this.userGuideMenuItem.Size = new System.Drawing.Size(158, 22);
      this.userGuideMenuItem.Text = StringResources.GetString(4128);
      this.userGuideMenuItem.ToolTipText = StringResources.GetString(4140);
      this.userGuideMenuItem.Click += new System.EventHandler(this.userGuideToolStripMenuItem_Click);
      // 
      // videosMenuItem
      // 
      this.videosMenuItem.Image = ((System.Drawing.Image)(resources.GetObject(StringResources.GetString(4224))));
      this.videosMenuItem.Name = StringResources.GetString(4260);
      this.videosMenuItem.Size = new System.Drawing.Size(158, 22);
      this.videosMenuItem.Text = StringResources.GetString(4284);
      this.videosMenuItem.Click += new System.EventHandler(this.onlineToolStripMenuItem_Click);
      // 
      // aboutMenuItem
      // 
      this.aboutMenuItem.Image = ((System.Drawing.Image)(resources.GetObject(StringResources.GetString(4300))));
      this.aboutMenuItem.Name = StringResources.GetString(4334);
      this.aboutMenuItem.Size = new System.Drawing.Size(158, 22);
      this.aboutMenuItem.Text = StringResources.GetString(4356);
      this.aboutMenuItem.ToolTipText = StringResources.GetString(4370);
      this.aboutMenuItem.Click += new System.EventHandler(this.moreInfoToolStripMenuItem_Click);
      // 
      // requestFeatureMenuItem
      // 
      this.requestFeatureMenuItem.Image = ((System.Drawing.Image)(resources.GetObject(StringResources.GetString(4410))));
      this.requestFeatureMenuItem.Name = StringResources.GetString(4488);
      this.requestFeatureMenuItem.Size = new System.Drawing.Size(158, 22);
      this.requestFeatureMenuItem.Text = StringResources.GetString(4554);
      this.requestFeatureMenuItem.Click += new System.EventHandler(this.requestFeatureToolStripMenuItem_Click);
      // 
      // reportBugMenuItem
      // 
      this.reportBugMenuItem.Image = ((System.Drawing.Image)(resources.GetObject(StringResources.GetString(4588))));
      this.reportBugMenuItem.Name = StringResources.GetString(4656);
      this.reportBugMenuItem.Size = new System.Drawing.Size(158, 22);
      this.reportBugMenuItem.Text = StringResources.GetString(4712);
      this.reportBugMenuItem.Click += new System.EventHandler(this.helpToolStripMenuItem_Click);
      // 
      // licenseMenuItem
      // 
      this.licenseMenuItem.Image = ((System.Drawing.Image)(resources.GetObject(StringResources.GetString(4736))));
      this.licenseMenuItem.Name = StringResources.GetString(4788);
      this.licenseMenuItem.Size = new System.Drawing.Size(158, 22);
      this.licenseMenuItem.Text = StringResources.GetString(4828);
      this.licenseMenuItem.ToolTipText = StringResources.GetString(4862);
      this.licenseMenuItem.Click += new System.EventHandler(this.licenseToolStripMenuItem_Click);
      // 
      // menuSeparator2
      // 
      this.menuSeparator2.Name = StringResources.GetString(5032);
      this.menuSeparator2.Size = new System.Drawing.Size(155, 6);
      // 
      // closeMenuItem
      // 
      this.closeMenuItem.Name = StringResources.GetString(5074);
      this.closeMenuItem.Size = new System.Drawing.Size(158, 22);
      this.closeMenuItem.Text = StringResources.GetString(5094);
      this.closeMenuItem.ToolTipText = StringResources.GetString(5106);
      this.closeMenuItem.Click += new System.EventHandler(this.closeToolStripMenuItem_Click);
      // 
      // hiddenButton1
      // 
      this.hiddenButton1.Image = ((System.Drawing.Image)(resources.GetObject(StringResources.GetString(5148))));
      this.hiddenButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.hiddenButton1.Name = StringResources.GetString(5176);
      this.hiddenButton1.Size = new System.Drawing.Size(51, 40);
      this.hiddenButton1.Text = StringResources.GetString(3320);
      this.hiddenButton1.Visible = false;
      // 
      // hiddenButton2
      // 
      this.hiddenButton2.Image = ((System.Drawing.Image)(resources.GetObject(StringResources.GetString(5192))));
      this.hiddenButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.hiddenButton2.Name = StringResources.GetString(5222);
      this.hiddenButton2.Size = new System.Drawing.Size(56, 40);
      this.hiddenButton2.Text = StringResources.GetString(3382);
      this.hiddenButton2.Visible = false;
      // 
      // hiddenButton3
      // 
      this.hiddenButton3.Image = ((System.Drawing.Image)(resources.GetObject(StringResources.GetString(5240))));
      this.hiddenButton3.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.hiddenButton3.Name = StringResources.GetString(5270);
      this.hiddenButton3.Size = new System.Drawing.Size(51, 40);
      this.hiddenButton3.Text = StringResources.GetString(3446);
      this.hiddenButton3.Visible = false;
      // 
      // hiddenButton4
      // 
      this.hiddenButton4.Image = ((System.Drawing.Image)(resources.GetObject(StringResources.GetString(5288))));
      this.hiddenButton4.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.hiddenButton4.Name = StringResources.GetString(5320);
      this.hiddenButton4.Size = new System.Drawing.Size(52, 40);
      this.hiddenButton4.Text = StringResources.GetString(3556);
      this.hiddenButton4.Visible = false;
      // 
      // hiddenToolSeparator1
      // 
      this.hiddenToolSeparator1.Name = StringResources.GetString(5340);
      this.hiddenToolSeparator1.Size = new System.Drawing.Size(6, 43);
      this.hiddenToolSeparator1.Visible = false;
      // 
      // hiddenButton5
      // 
      this.hiddenButton5.Image = ((System.Drawing.Image)(resources.GetObject(StringResources.GetString(5380))));
      this.hiddenButton5.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.hiddenButton5.Name = StringResources.GetString(5408);
      this.hiddenButton5.Size = new System.Drawing.Size(46, 40);
      this.hiddenButton5.Text = StringResources.GetString(3660);
      this.hiddenButton5.Visible = false;
      // 
      // hiddenButton6
      // 
      this.hiddenButton6.Image = ((System.Drawing.Image)(resources.GetObject(StringResources.GetString(5424))));
      this.hiddenButton6.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.hiddenButton6.Name = StringResources.GetString(5454);
      this.hiddenButton6.Size = new System.Drawing.Size(55, 40);
      this.hiddenButton6.Text = StringResources.GetString(3722);
      this.hiddenButton6.Visible = false;
      // 
      // hiddenButton7
      // 
      this.hiddenButton7.Image = ((System.Drawing.Image)(resources.GetObject(StringResources.GetString(5472))));
      this.hiddenButton7.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.hiddenButton7.Name = StringResources.GetString(5504);
      this.hiddenButton7.Size = new System.Drawing.Size(55, 40);
      this.hiddenButton7.Text = StringResources.GetString(3790);
      this.hiddenButton7.Visible = false;
      // 
      // hiddenToolSeparator2
      // 
      this.hiddenToolSeparator2.Name = StringResources.GetString(5524);
      this.hiddenToolSeparator2.Size = new System.Drawing.Size(6, 43);
      this.hiddenToolSeparator2.Visible = false;
      // 
      // optionsButton
      // 
      this.optionsButton.Image = ((System.Drawing.Image)(resources.GetObject(StringResources.GetString(5566))));
      this.optionsButton.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.optionsButton.Name = StringResources.GetString(5602);
      this.optionsButton.Size = new System.Drawing.Size(69, 40);
      this.optionsButton.Text = StringResources.GetString(3910);
      this.optionsButton.ToolTipText = StringResources.GetString(3928);
      this.optionsButton.Click += new System.EventHandler(this.tsbOptions_Click);
      // 
      // toolSeparator
      // 
      this.toolSeparator.Name = StringResources.GetString(5626);
      this.toolSeparator.Size = new System.Drawing.Size(6, 43);
      // 
      // userGuideButton
      // 
      this.userGuideButton.Image = ((System.Drawing.Image)(resources.GetObject(StringResources.GetString(5668))));
      this.userGuideButton.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.userGuideButton.Name = StringResources.GetString(5698);
      this.userGuideButton.Size = new System.Drawing.Size(52, 40);
      this.userGuideButton.Text = StringResources.GetString(4128);
      this.userGuideButton.ToolTipText = StringResources.GetString(4140);
      this.userGuideButton.Click += new System.EventHandler(this.tsbHelp_Click);
      // 
      // videosButton
      // 
      this.videosButton.Image = ((System.Drawing.Image)(resources.GetObject(StringResources.GetString(5716))));
      this.videosButton.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.videosButton.Name = StringResources.GetString(5750);
      this.videosButton.Size = new System.Drawing.Size(62, 40);
      this.videosButton.Text = StringResources.GetString(4284);
      this.videosButton.Click += new System.EventHandler(this.onlineToolStripMenuItem_Click);
      // 
      // supportButton
      // 
      this.supportButton.Image = ((System.Drawing.Image)(resources.GetObject(StringResources.GetString(5772))));
      this.supportButton.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.supportButton.Name = StringResources.GetString(5808);
      this.supportButton.Size = new System.Drawing.Size(78, 40);
      this.supportButton.Text = StringResources.GetString(5832);
      this.supportButton.Click += new System.EventHandler(this.tsbSupport_Click);
      // 
      // aboutButton
      // 
      this.aboutButton.Image = ((System.Drawing.Image)(resources.GetObject(StringResources.GetString(5856))));
      this.aboutButton.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.aboutButton.Name = StringResources.GetString(5888);
      this.aboutButton.Size = new System.Drawing.Size(60, 40);
      this.aboutButton.Text = StringResources.GetString(4356);
      this.aboutButton.ToolTipText = StringResources.GetString(4370);
      this.aboutButton.Click += new System.EventHandler(this.tsbAbout_Click);
      // 
      // StatusBar
      // 
      this.StatusBar.Location = new System.Drawing.Point(0, 469);
      this.StatusBar.Name = StringResources.GetString(5908);
      this.StatusBar.Size = new System.Drawing.Size(404, 22);
      this.StatusBar.TabIndex = 10;
      this.StatusBar.Text = StringResources.GetString(5908);
      // 
      // okButton
      // 
      this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.okButton.Location = new System.Drawing.Point(149, 424);
      this.okButton.Name = StringResources.GetString(5936);
      this.okButton.Size = new System.Drawing.Size(75, 31);
      this.okButton.TabIndex = 13;
      this.okButton.Text = StringResources.GetString(1808);
      this.okButton.UseVisualStyleBackColor = true;
      this.okButton.Click += new System.EventHandler(this.TagSinglesStructures);
      // 
      // cancelButton
      // 
      this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.cancelButton.Location = new System.Drawing.Point(311, 424);
      this.cancelButton.Name = StringResources.GetString(1756);
      this.cancelButton.Size = new System.Drawing.Size(75, 31);
      this.cancelButton.TabIndex = 15;
      this.cancelButton.Text = StringResources.GetString(1778);
      this.cancelButton.UseVisualStyleBackColor = true;
      this.cancelButton.Click += new System.EventHandler(this.btnClose_Click);
      // 
      // labelStructureCount
      // 
      this.labelStructureCount.AutoSize = true;
      this.labelStructureCount.Location = new System.Drawing.Point(127, 61);
      this.labelStructureCount.Name = StringResources.GetString(5956);
      this.labelStructureCount.Size = new System.Drawing.Size(13, 13);
      this.labelStructureCount.TabIndex = 20;
      this.labelStructureCount.Text = StringResources.GetString(5994);
      // 
      // labelSelectedStructures
      // 
      this.labelSelectedStructures.AutoSize = true;
      this.labelSelectedStructures.Location = new System.Drawing.Point(18, 61);
      this.labelSelectedStructures.Name = StringResources.GetString(1582);
      this.labelSelectedStructures.Size = new System.Drawing.Size(103, 13);
      this.labelSelectedStructures.TabIndex = 21;
      this.labelSelectedStructures.Text = StringResources.GetString(6000);
      // 
      // clearSelectionButton
      // 
      this.clearSelectionButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.clearSelectionButton.Location = new System.Drawing.Point(38, 92);
      this.clearSelectionButton.Name = StringResources.GetString(6044);
      this.clearSelectionButton.Size = new System.Drawing.Size(171, 31);
      this.clearSelectionButton.TabIndex = 0;
      this.clearSelectionButton.Text = StringResources.GetString(6072);
      this.clearSelectionButton.UseVisualStyleBackColor = true;
      this.clearSelectionButton.Click += new System.EventHandler(this.btnClearSelection_Click);
      // 
      // selectAllButton
      // 
      this.selectAllButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.selectAllButton.Location = new System.Drawing.Point(38, 129);
      this.selectAllButton.Name = StringResources.GetString(6106);
      this.selectAllButton.Size = new System.Drawing.Size(171, 31);
      this.selectAllButton.TabIndex = 1;
      this.selectAllButton.Text = StringResources.GetString(6142);
      this.selectAllButton.UseVisualStyleBackColor = true;
      this.selectAllButton.Click += new System.EventHandler(this.btnSelectAll_Click);
      // 
      // selectNetworksButton
      // 
      this.selectNetworksButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.selectNetworksButton.Location = new System.Drawing.Point(215, 129);
      this.selectNetworksButton.Name = StringResources.GetString(6182);
      this.selectNetworksButton.Size = new System.Drawing.Size(171, 31);
      this.selectNetworksButton.TabIndex = 3;
      this.selectNetworksButton.Text = StringResources.GetString(6228);
      this.selectNetworksButton.UseVisualStyleBackColor = true;
      this.selectNetworksButton.Click += new System.EventHandler(this.btnCSV_Click);
      // 
      // pickStructuresButton
      // 
      this.pickStructuresButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.pickStructuresButton.Location = new System.Drawing.Point(215, 92);
      this.pickStructuresButton.Name = StringResources.GetString(6272);
      this.pickStructuresButton.Size = new System.Drawing.Size(171, 31);
      this.pickStructuresButton.TabIndex = 2;
      this.pickStructuresButton.Text = StringResources.GetString(6302);
      this.pickStructuresButton.UseVisualStyleBackColor = true;
      this.pickStructuresButton.Click += new System.EventHandler(this.btnPickStructures_Click);
      // 
      // TopComboBox
      // 
      this.TopComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.TopComboBox.FormattingEnabled = true;
      this.TopComboBox.Location = new System.Drawing.Point(195, 274);
      this.TopComboBox.Name = StringResources.GetString(6368);
      this.TopComboBox.Size = new System.Drawing.Size(191, 21);
      this.TopComboBox.Sorted = true;
      this.TopComboBox.TabIndex = 7;
      // 
      // topLabel
      // 
      this.topLabel.AutoSize = true;
      this.topLabel.Location = new System.Drawing.Point(137, 277);
      this.topLabel.Name = StringResources.GetString(6388);
      this.topLabel.Size = new System.Drawing.Size(38, 13);
      this.topLabel.TabIndex = 26;
      this.topLabel.Text = StringResources.GetString(6404);
      this.topLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // secondLabel
      // 
      this.secondLabel.AutoSize = true;
      this.secondLabel.Location = new System.Drawing.Point(139, 247);
      this.secondLabel.Name = StringResources.GetString(6420);
      this.secondLabel.Size = new System.Drawing.Size(36, 13);
      this.secondLabel.TabIndex = 27;
      this.secondLabel.Text = StringResources.GetString(6436);
      this.secondLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // thirdLabel
      // 
      this.thirdLabel.AutoSize = true;
      this.thirdLabel.Location = new System.Drawing.Point(136, 217);
      this.thirdLabel.Name = StringResources.GetString(6452);
      this.thirdLabel.Size = new System.Drawing.Size(39, 13);
      this.thirdLabel.TabIndex = 28;
      this.thirdLabel.Text = StringResources.GetString(6468);
      this.thirdLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // fourthLabel
      // 
      this.fourthLabel.AutoSize = true;
      this.fourthLabel.Location = new System.Drawing.Point(128, 187);
      this.fourthLabel.Name = StringResources.GetString(6484);
      this.fourthLabel.Size = new System.Drawing.Size(47, 13);
      this.fourthLabel.TabIndex = 29;
      this.fourthLabel.Text = StringResources.GetString(6500);
      this.fourthLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // SecondComboBox
      // 
      this.SecondComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.SecondComboBox.FormattingEnabled = true;
      this.SecondComboBox.Location = new System.Drawing.Point(195, 244);
      this.SecondComboBox.Name = StringResources.GetString(6522);
      this.SecondComboBox.Size = new System.Drawing.Size(191, 21);
      this.SecondComboBox.Sorted = true;
      this.SecondComboBox.TabIndex = 6;
      // 
      // ThirdComboBox
      // 
      this.ThirdComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.ThirdComboBox.FormattingEnabled = true;
      this.ThirdComboBox.Location = new System.Drawing.Point(195, 214);
      this.ThirdComboBox.Name = StringResources.GetString(6542);
      this.ThirdComboBox.Size = new System.Drawing.Size(191, 21);
      this.ThirdComboBox.Sorted = true;
      this.ThirdComboBox.TabIndex = 5;
      // 
      // FourthComboBox
      // 
      this.FourthComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.FourthComboBox.FormattingEnabled = true;
      this.FourthComboBox.Location = new System.Drawing.Point(195, 184);
      this.FourthComboBox.Name = StringResources.GetString(6562);
      this.FourthComboBox.Size = new System.Drawing.Size(191, 21);
      this.FourthComboBox.Sorted = true;
      this.FourthComboBox.TabIndex = 4;
      // 
      // applyButton
      // 
      this.applyButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.applyButton.Location = new System.Drawing.Point(230, 424);
      this.applyButton.Name = StringResources.GetString(6588);
      this.applyButton.Size = new System.Drawing.Size(75, 31);
      this.applyButton.TabIndex = 14;
      this.applyButton.Text = StringResources.GetString(6614);
      this.applyButton.UseVisualStyleBackColor = true;
      this.applyButton.Click += new System.EventHandler(this.TagNetworks);
      // 
      // valueLabel
      // 
      this.valueLabel.AutoSize = true;
      this.valueLabel.Location = new System.Drawing.Point(43, 309);
      this.valueLabel.Name = StringResources.GetString(6628);
      this.valueLabel.Size = new System.Drawing.Size(132, 13);
      this.valueLabel.TabIndex = 29;
      this.valueLabel.Text = StringResources.GetString(6644);
      this.valueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // positiveValueLabel
      // 
      this.positiveValueLabel.AutoSize = true;
      this.positiveValueLabel.Location = new System.Drawing.Point(106, 338);
      this.positiveValueLabel.Name = StringResources.GetString(6698);
      this.positiveValueLabel.Size = new System.Drawing.Size(69, 13);
      this.positiveValueLabel.TabIndex = 28;
      this.positiveValueLabel.Text = StringResources.GetString(6714);
      this.positiveValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // firstChoiceLabel
      // 
      this.firstChoiceLabel.AutoSize = true;
      this.firstChoiceLabel.Location = new System.Drawing.Point(75, 367);
      this.firstChoiceLabel.Name = StringResources.GetString(6740);
      this.firstChoiceLabel.Size = new System.Drawing.Size(100, 13);
      this.firstChoiceLabel.TabIndex = 26;
      this.firstChoiceLabel.Text = StringResources.GetString(6756);
      this.firstChoiceLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // secondChoiceLabel
      // 
      this.secondChoiceLabel.AutoSize = true;
      this.secondChoiceLabel.Location = new System.Drawing.Point(66, 394);
      this.secondChoiceLabel.Name = StringResources.GetString(6796);
      this.secondChoiceLabel.Size = new System.Drawing.Size(109, 13);
      this.secondChoiceLabel.TabIndex = 26;
      this.secondChoiceLabel.Text = StringResources.GetString(6814);
      this.secondChoiceLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // ValueComboBox
      // 
      this.ValueComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.ValueComboBox.FormattingEnabled = true;
      this.ValueComboBox.Location = new System.Drawing.Point(195, 304);
      this.ValueComboBox.Name = StringResources.GetString(6858);
      this.ValueComboBox.Size = new System.Drawing.Size(191, 21);
      this.ValueComboBox.Sorted = true;
      this.ValueComboBox.TabIndex = 8;
      // 
      // PositiveValueComboBox
      // 
      this.PositiveValueComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.PositiveValueComboBox.FormattingEnabled = true;
      this.PositiveValueComboBox.Location = new System.Drawing.Point(195, 334);
      this.PositiveValueComboBox.Name = StringResources.GetString(6912);
      this.PositiveValueComboBox.Size = new System.Drawing.Size(191, 21);
      this.PositiveValueComboBox.Sorted = true;
      this.PositiveValueComboBox.TabIndex = 9;
      // 
      // FirstChoiceComboBox
      // 
      this.FirstChoiceComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.FirstChoiceComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.FirstChoiceComboBox.FormattingEnabled = true;
      this.FirstChoiceComboBox.Location = new System.Drawing.Point(195, 363);
      this.FirstChoiceComboBox.Name = StringResources.GetString(6940);
      this.FirstChoiceComboBox.Size = new System.Drawing.Size(191, 21);
      this.FirstChoiceComboBox.Sorted = true;
      this.FirstChoiceComboBox.TabIndex = 11;
      // 
      // SecondChoiceComboBox
      // 
      this.SecondChoiceComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.SecondChoiceComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.SecondChoiceComboBox.FormattingEnabled = true;
      this.SecondChoiceComboBox.Location = new System.Drawing.Point(195, 393);
      this.SecondChoiceComboBox.Name = StringResources.GetString(6982);
      this.SecondChoiceComboBox.Size = new System.Drawing.Size(191, 21);
      this.SecondChoiceComboBox.Sorted = true;
      this.SecondChoiceComboBox.TabIndex = 12;
      // 
      // MainForm
      // 
      this.AcceptButton = this.okButton;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.cancelButton;
      this.ClientSize = new System.Drawing.Size(404, 491);
      this.Controls.Add(this.SecondChoiceComboBox);
      this.Controls.Add(this.PositiveValueComboBox);
      this.Controls.Add(this.FirstChoiceComboBox);
      this.Controls.Add(this.ValueComboBox);
      this.Controls.Add(this.TopComboBox);
      this.Controls.Add(this.secondChoiceLabel);
      this.Controls.Add(this.firstChoiceLabel);
      this.Controls.Add(this.topLabel);
      this.Controls.Add(this.secondLabel);
      this.Controls.Add(this.positiveValueLabel);
      this.Controls.Add(this.thirdLabel);
      this.Controls.Add(this.valueLabel);
      this.Controls.Add(this.fourthLabel);
      this.Controls.Add(this.SecondComboBox);
      this.Controls.Add(this.ThirdComboBox);
      this.Controls.Add(this.FourthComboBox);
      this.Controls.Add(this.labelStructureCount);
      this.Controls.Add(this.labelSelectedStructures);
      this.Controls.Add(this.clearSelectionButton);
      this.Controls.Add(this.selectAllButton);
      this.Controls.Add(this.selectNetworksButton);
      this.Controls.Add(this.pickStructuresButton);
      this.Controls.Add(this.cancelButton);
      this.Controls.Add(this.applyButton);
      this.Controls.Add(this.okButton);
      this.Controls.Add(this.MainToolStrip);
      this.Controls.Add(this.StatusBar);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject(StringResources.GetString(1816))));
      this.MinimumSize = new System.Drawing.Size(420, 530);
      this.Name = StringResources.GetString(7028);
      this.Text = StringResources.GetString(372);
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
      this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
      this.Shown += new System.EventHandler(this.MainForm_Shown);
      this.Paint += new System.Windows.Forms.PaintEventHandler(this.MainForm_Paint);
      this.MainToolStrip.ResumeLayout(false);
      this.MainToolStrip.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
