/*
 * Creates site layouts from the polylines checked in the grid and keeps the form's controls in
 * step with the stored settings. CreateLayouts reads the checked polylines and builds settings
 * from the controls. It then validates blocks and existing layouts and creates the layouts either
 * in a sheet set or in the current drawing through a temporary file. GetSettingsFromControls and
 * ApplySettingsToControls move values between the controls and two objects: the current site's
 * SiteSettings, which is changed in place, and a new CreateLayoutsSiteSettings. SaveSettings
 * writes both to user settings and, under a document lock, into the drawing. LoadSettings restores
 * them and the window placement, and PopulateLists fills the combo boxes that
 * ApplySettingsToControls then selects from or writes into.
 */
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using TELBEZO.CIM.SheetGenerator.Classes;
using TELBEZO.CIM.SheetGenerator.ENUMS;
using TELBEZO.Util.CommonDialogs.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TELBEZO.CIM.SheetGenerator.Forms
{
  internal partial class CreateLayoutsGridForm : Form, ISheetGeneratorForm
  {
		/// <summary>
		/// Runs one creation pass with the form disabled and a marquee progress bar. The finally
		/// block re-enables controls, hides the bar and deletes temporary files whether creation
		/// succeeded, stopped at validation or threw, and the form closes only if the result
		/// reports cancellation.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void CreateLayouts()
    {
      if (!Common.CheckLicense(licenseInfo)) return;
      // Holds the temporary file path used in current-drawing mode; it stays empty in sheet-set
      // mode, so the cleanup in finally skips it.
      string text = string.Empty;
      // Captured up front because Document may be replaced by the active document later, and the
      // cleanup derives a file name from this original name.
      string name = Document.Name;
			bool flag = false;
			try
      {
				EnableControls(false);
				SetProgress(-1);
				List<SheetGeneratorSitePolyline> list = new List<SheetGeneratorSitePolyline>();
        foreach (DataGridViewRow dataGridViewRow in polylinesGrid.Rows)
        {
          // The cell value is cast straight to bool, so each row needs a non-null boolean in the
          // selected column.
          if ((bool)dataGridViewRow.Cells[selectedColumn.Name].Value)
            list.Add(dataGridViewRow.Cells[polylineColumn.Name].Value as SheetGeneratorSitePolyline);
        }
        // With nothing checked, a message is shown and the method returns; the finally block still
        // re-enables the controls.
        if (list.Count == 0)
        {
          Common.ShowMessage(EncryptedStrings.Get(30150), true);
          return;
        }
				SiteSettings siteSettings;
        // siteSettings is the current site's own settings object, overwritten from the controls,
        // so the site sees these values even if creation later fails.
        CreateLayoutsSiteSettings createLayoutsSiteSettings = this.GetSettingsFromControls(out siteSettings);
				SiteLayouts siteLayouts = new SiteLayouts(this.Document, siteSettings, createLayoutsSiteSettings);
				siteLayouts.AddProgressHandler(OnProgress);
				// Checks run in order and stop at the first failure. The print area block must
				// validate, but the north arrow block is optional: it passes when no definition
				// has that name and is validated only when one exists.
				if (siteLayouts.Validate() && SheetGenerator.ValidateBlock(Document.Database, siteSettings.PlanPrintAreaBlockName, true) && (SheetGenerator.GetBlockDefinition(Document.Database, createLayoutsSiteSettings.NorthArrowBlockName) == null || SheetGenerator.ValidateBlock(Document.Database, createLayoutsSiteSettings.NorthArrowBlockName, true)))
				{
					// Creation goes ahead only when CheckExistingLayouts accepts the chosen layout
					// name against the layouts already present.
					if (SiteLayouts.CheckExistingLayouts(Document, siteSettings, new List<string>
					{
						createLayoutsSiteSettings.LayoutName
					}, true))
					{
						ProcessResult processResult = null;
						if (siteSettings.LayoutStorageMode == LayoutStorageType.DrawingSheetSet)
						{
							processResult = siteLayouts.CreateSheetSetLayouts(list, GetCurrentSite());
						}
						else
						{
							// Current-drawing mode needs a temporary file; an empty or whitespace
							// path means none was obtained, so only a message is shown and
							// processResult stays null.
							text = Common.GetTemporaryFilePath();
							if (!string.IsNullOrWhiteSpace(text))
							{
								List<SiteLayoutReference> list2;
								processResult = siteLayouts.CreateCurrentDrawingLayouts(list, GetCurrentSite(), text, out list2);
								// Layout references are inserted only when creation returned a
								// result that was not cancelled.
								if (processResult != null && !processResult.Cancelled)
								{
									siteLayouts.InsertLayoutReferences(list2);
								}
							}
							else
							{
								Common.ShowMessage(EncryptedStrings.Get(30230), true);
							}
						}
						// Creation may change the active document, so Document is re-read before
						// the result is reported to that document's editor.
						Document = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
						if (processResult != null)
						{
							processResult.Report(Document.Editor);
							// Records cancellation so the finally block knows to close the form.
							flag = processResult.Cancelled;
						}
					}
				}
			}
      catch (System.Exception ex)
      {
        Common.ShowException(ex, EncryptedStrings.Get(6380), this);
      }
      finally
      {
        try
        {
          // Deletes a side file named from the original document name with its last four
          // characters replaced by a fixed suffix. For example, a 20-character name keeps its
          // first 16 characters. Any failure, including a name shorter than four characters, is
          // swallowed.
          if (System.IO.File.Exists(name.Substring(0, name.Length - 4) + EncryptedStrings.Get(6092)))
            System.IO.File.Delete(name.Substring(0, name.Length - 4) + EncryptedStrings.Get(6092));
        }
        catch
        {
        }
        try
        {
          // Removes the temporary file from current-drawing mode if one was created; errors are
          // ignored.
          if (!string.IsNullOrWhiteSpace(text) && System.IO.File.Exists(text))
            System.IO.File.Delete(text);
        }
        catch
        {
        }
        SetProgress(100);
        EnableControls(true);
        if (flag)
        {
          Close();
        }
      }
    }

    /// <summary>
    /// Toggles the wait cursor and the form's direct child controls together; nested controls
    /// follow their container. Failures are swallowed per control so one control cannot stop the
    /// rest. On re-enable, the matchline group box follows its checkbox rather than staying
    /// enabled.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void EnableControls(bool a)
    {
      try
      {
        if (!a)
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
      foreach (Control control in Controls)
      {
        try
        {
          control.Enabled = a;
        }
        catch
        {
        }
      }
      if (a)
      {
        matchlineGroupBox.Enabled = createMatchlinesCheckBox.Checked;
      }
    }

    /// <summary>
    /// A negative value shows an indeterminate marquee, 100 or more hides the bar, and 0 to 99
    /// shows that value; for example, 45 gives a continuous bar at 45. DoEvents lets the change
    /// paint while long work holds the UI thread.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void SetProgress(int a)
    {
      if (a < 0)
      {
        progressBar.Style = ProgressBarStyle.Marquee;
        progressBar.Visible = true;
      }
      else if (a >= 100)
      {
        progressBar.Visible = false;
      }
      else
      {
        progressBar.Style = ProgressBarStyle.Continuous;
        progressBar.Value = a;
        progressBar.Visible = true;
      }
      System.Windows.Forms.Application.DoEvents();
    }

    /// <summary>
    /// Reads values through GetSettingsFromControls, so saving also writes the control values into
    /// the current site's SiteSettings. Window bounds are kept only in the Normal state, so
    /// minimized or maximized bounds are never stored. Exceptions are swallowed, so steps before a
    /// failure stay saved and later ones are skipped.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void SaveSettings()
    {
      try
      {
				CreateLayoutsSiteSettings a = GetSettingsFromControls(out var a2);
				UserSettings.GetInstance().CreateLayoutsSiteSettings = a;
				UserSettings.GetInstance().SiteSettings = a2;
        if (WindowState == FormWindowState.Normal)
        {
          UserSettings.GetInstance().CreateSiteLayoutsFormWindowPosition = Location;
          UserSettings.GetInstance().CreateSiteLayoutsFormWindowSize = Size;
        }
        UserSettings.GetInstance().Save();
				// Writing the site, settings and plan groups into the drawing database from a
				// modeless form needs a document lock.
				using (Document.LockDocument())
				{
					SheetGenerator.SaveSite(Document.Database, GetCurrentSite());
					SheetGenerator.SaveSiteSettings(Document.Database, a2);
					SheetGenerator.SavePlanGroups(Document.Database, GetPlanGroups());
				}
			}
      catch
      {
      }
    }

    /// <summary>
    /// Applies the site's settings and the user's layout settings to the controls, then places the
    /// window. Exceptions are swallowed, so a failure leaves the remaining placement steps undone.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void LoadSettings()
    {
      try
      {
				ApplySettingsToControls(GetCurrentSite().SiteSettings, UserSettings.GetInstance().CreateLayoutsSiteSettings);
				if (UserSettings.GetInstance().RememberLastCreateSiteLayoutsFormWindowSizeAndPosition)
				{
					// Only X is tested, and only with a single screen. For example, with a
					// 1920-wide working area, a saved X of 2000 falls back to 200,200, as does X
					// of -900 with width 800, whose right edge is at -100.
					if (System.Windows.Forms.Screen.AllScreens.Length == 1 && System.Windows.Forms.Screen.PrimaryScreen != null && ((UserSettings.GetInstance().CreateSiteLayoutsFormWindowPosition.X > System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width) || ((UserSettings.GetInstance().CreateSiteLayoutsFormWindowPosition.X + UserSettings.GetInstance().CreateSiteLayoutsFormWindowSize.Width) < 0)))
					{
						Location = new Point(200, 200);
					}
					else
					{
						// A zero position or zero size counts as never saved and leaves the form's
						// current value.
						if (UserSettings.GetInstance().CreateSiteLayoutsFormWindowPosition.X != 0 || UserSettings.GetInstance().CreateSiteLayoutsFormWindowPosition.Y != 0)
						{
							Location = UserSettings.GetInstance().CreateSiteLayoutsFormWindowPosition;
						}
						if (UserSettings.GetInstance().CreateSiteLayoutsFormWindowSize.Width != 0 || UserSettings.GetInstance().CreateSiteLayoutsFormWindowSize.Height != 0)
						{
							Size = UserSettings.GetInstance().CreateSiteLayoutsFormWindowSize;
						}
					}
				}
				else
				{
					Location = new Point(200, 200);
				}
			}
      catch
      {
      }
    }

    /// <summary>
    /// Returns a new CreateLayoutsSiteSettings but passes out the current site's existing
    /// SiteSettings after overwriting its fields, so callers get live site state. The plan group
    /// and viewport scale boxes each need a selected item for ToString to be called.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private CreateLayoutsSiteSettings GetSettingsFromControls(out SiteSettings a)
    {
      CreateLayoutsSiteSettings createLayoutsSiteSettings = new CreateLayoutsSiteSettings();
      a = GetCurrentSite().SiteSettings;
      createLayoutsSiteSettings.PlanGroup = planGroupComboBox.SelectedItem.ToString();
      a.PlanViewshapeLayer = viewshapeLayerComboBox.Text;
      a.PlanPrintAreaBlockName = printAreaBlockComboBox.Text;
      a.CreateMatchlineBlocks = createMatchlinesCheckBox.Checked;
      a.MatchlineBlockName = matchlineBlockComboBox.Text;
      a.MatchlineBlockAdjacentSheetNumberAttribute = adjacentSheetAttributeComboBox.Text;
      a.MatchlineBlockFlipStateAttribute = flipStateAttributeComboBox.Text;
      a.MatchlineBlockLayer = matchlineLayerComboBox.Text;
      a.ViewportScale = viewportScaleComboBox.SelectedItem.ToString();
      createLayoutsSiteSettings.LayoutName = layoutComboBox.Text;
      createLayoutsSiteSettings.NorthArrowBlockName = northArrowBlockComboBox.Text;
      createLayoutsSiteSettings.NorthArrowBlockLayer = northArrowLayerComboBox.Text;
      // NumericUpDown.Value is a decimal; Convert.ToInt32 rounds to the nearest integer, with
      // halves going to the even value.
      createLayoutsSiteSettings.NumberOfLayoutsPerDrawing = Convert.ToInt32(layoutsPerDrawingNumericUpDown.Value);
      a.LayoutNameTemplate = layoutNameTemplateTextBox.Text;
      a.LayoutStorageMode = this.GetLayoutStorageMode();
      createLayoutsSiteSettings.DrawingNameTemplate = drawingNameTemplateTextBox.Text;
      a.SheetSetFile = GetSheetSetFile();
      return createLayoutsSiteSettings;
    }

    /// <summary>
    /// When the site belongs to another database than the open document and the layer name lacks a
    /// fixed marker string, the name is prefixed with that database's file name, after a
    /// substitution inside the file name.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void ApplySettingsToControls(SiteSettings a, CreateLayoutsSiteSettings b)
    {
      string s = a.PlanViewshapeLayer;
      if (GetCurrentSite().Database != Document.Database && !s.Contains(EncryptedStrings.Get(5384)))
      {
        s = System.IO.Path.GetFileName(GetCurrentSite().Database.Filename).Replace(EncryptedStrings.Get(54406), EncryptedStrings.Get(5384)) + GetCurrentSite().SiteSettings.PlanViewshapeLayer;
      }
			ControlsHelpers.SelectOrSetText(viewshapeLayerComboBox, s, true);
			ControlsHelpers.SelectOrSetText(printAreaBlockComboBox, a.PlanPrintAreaBlockName, true);
			ControlsHelpers.SelectOrSetText(layoutComboBox, b.LayoutName, false);
			ControlsHelpers.SelectOrSetText(northArrowBlockComboBox, b.NorthArrowBlockName, false);
			ControlsHelpers.SelectOrSetText(northArrowLayerComboBox, b.NorthArrowBlockLayer, false);
			createMatchlinesCheckBox.Checked = a.CreateMatchlineBlocks;
			ControlsHelpers.SelectOrSetText(matchlineBlockComboBox, a.MatchlineBlockName, true);
			ControlsHelpers.SelectOrSetText(adjacentSheetAttributeComboBox, a.MatchlineBlockAdjacentSheetNumberAttribute, false);
			ControlsHelpers.SelectOrSetText(flipStateAttributeComboBox, a.MatchlineBlockFlipStateAttribute, false);
			ControlsHelpers.SelectOrSetText(matchlineBlockComboBox, a.MatchlineBlockName, false);
			ControlsHelpers.SelectOrSetText(matchlineLayerComboBox, a.MatchlineBlockLayer, false);
			viewportScaleComboBox.SelectedItem = a.ViewportScale;
      layoutsPerDrawingNumericUpDown.Value = b.NumberOfLayoutsPerDrawing;
      // Any mode other than CurrentDrawing checks the sheet-set button. UpdateStorageControls runs
      // after both buttons are set, so dependent controls reflect the final mode.
      if (a.LayoutStorageMode == LayoutStorageType.CurrentDrawing)
      {
        currentDrawingRadioButton.Checked = true;
        sheetSetRadioButton.Checked = false;
      }
      else
      {
        currentDrawingRadioButton.Checked = false;
        sheetSetRadioButton.Checked = true;
      }
      UpdateStorageControls();
      layoutNameTemplateTextBox.Text = a.LayoutNameTemplate;
      drawingNameTemplateTextBox.Text = b.DrawingNameTemplate;
      SetSheetSetFile(a.SheetSetFile);
    }

    /// <summary>
    /// Fills the combo boxes from the drawing and selects the plan group stored in the drawing's
    /// settings. previousPlanGroupIndex keeps that starting selection.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void PopulateLists()
    {
			ControlsHelpers.FillComboBox(planGroupComboBox, GetPlanGroups().Select((PlanGroup X) => X.Name).ToList(), false);
			string text = SheetGenerator.GetDrawingSettings(Document.Database).PlanGroupName;
			planGroupComboBox.SelectedItem = text;
			previousPlanGroupIndex = planGroupComboBox.SelectedIndex;
      // Print area choices are limited to definitions used by the site's model print area block
      // references. Each reference resolves to its dynamic block table record, so anonymous
      // variants map to one base definition, and Distinct removes repeats.
      var printAreaBlockDefinitions = SheetGenerator.GetSiteBlockReferences(Document.Database, SheetGeneratorEntityType.ModelPrintAreaBlock, ObjectHostStatus.All, GetCurrentSite()).Select((SheetGeneratorSiteBlockReference X) => GetBlockDefinitionId(X.BlockReferenceId)).Distinct().ToList();
			var list = SheetGenerator.GetBlockDefinitions(Document.Database, ObjectHostStatus.All).Where((AutoCADBlockDefinition X) => printAreaBlockDefinitions.Contains(X.BlockDefinitionId)).Select(X => X.Name).ToList();
			ControlsHelpers.FillComboBox(printAreaBlockComboBox, list, false);
			// Matchline and north arrow blocks come only from directly hosted definitions; the
			// north arrow list also merges in template definitions.
			ControlsHelpers.FillComboBox(matchlineBlockComboBox, SheetGenerator.GetBlockDefinitions(Document.Database, ObjectHostStatus.Direct).Select(X => X.Name).ToList(), false);
			ControlsHelpers.FillComboBox(northArrowBlockComboBox, SheetGenerator.GetBlockDefinitions(Document.Database, ObjectHostStatus.Direct).Union(SheetGenerator.GetTemplateBlockDefinitions()).Select(X => X.Name).ToList(), true);
			// The viewshape layer list uses layers of every host status; the matchline and north
			// arrow lists share the directly hosted layers only.
			List<string> list2 = SheetGenerator.GetLayers(Document.Database, ObjectHostStatus.All).Select(X => X.Name).ToList();
			ControlsHelpers.FillComboBox(viewshapeLayerComboBox, list2, false);
			List<string> list3 = SheetGenerator.GetLayers(Document.Database, ObjectHostStatus.Direct).Select(X => X.Name).ToList();
			ControlsHelpers.FillComboBox(matchlineLayerComboBox, list3, false);
			ControlsHelpers.FillComboBox(northArrowLayerComboBox, list3, false);
			List<string> list4 = SheetGenerator.GetViewportScales(Document.Database);
			ControlsHelpers.FillComboBox(viewportScaleComboBox, list4, false);
		}

    /// <summary>
    /// Opens the reference read-only in an open-close transaction and returns its
    /// DynamicBlockTableRecord, which is the base definition for a dynamic block. The cast throws
    /// if the id is not a block reference.
    /// </summary>
    private static ObjectId GetBlockDefinitionId(ObjectId a)
    {
      using (Transaction tr = a.Database.TransactionManager.StartOpenCloseTransaction())
      {
        return ((BlockReference)tr.GetObject(a, OpenMode.ForRead)).DynamicBlockTableRecord;
      }
    }

    /// <summary>
    /// Only the current-drawing button maps to CurrentDrawing; any other state counts as a sheet
    /// set.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private LayoutStorageType GetLayoutStorageMode()
    {
      if (currentDrawingRadioButton.Checked)
      {
        return LayoutStorageType.CurrentDrawing;
      }
      return LayoutStorageType.DrawingSheetSet;
    }

    /// <summary>
    /// Clears transient graphics, empties the implied selection with an empty id array and
    /// repaints; any failure is ignored.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void ClearHighlights()
    {
      try
      {
				transientGraphics.ClearTransientGraphics();
				Document.Editor.SetImpliedSelection(new ObjectId[0]);
				Document.Editor.UpdateScreen();
      }
      catch
      {
      }
    }

    /// <summary>
    /// Errors from the options dialog are shown to the user instead of escaping the click handler.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void OptionsButton_Click(object a, EventArgs b)
    {
      try
      {
				ControlsHelpers.ShowOptions();
			}
      catch (System.Exception ex)
      {
        TELBEZO.Util.CommonDialogs.Win32.Common.ShowException(ex, EncryptedStrings.Get(22722), this);
      }
    }

    /// <summary>
    /// Opens the help support page with this form as owner; unlike the other two buttons, this
    /// handler catches no exceptions.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void HelpButton_Click(object a, EventArgs b)
    {
			TELBEZO.Util.CommonDialogs.Win32.Common.ShowSupport(TELBEZO.Util.CommonDialogs.TELBEZOSupportType.Help, this);
		}

    /// <summary>
    /// Errors from the about dialog are shown to the user instead of escaping the click handler.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void AboutButton_Click(object a, EventArgs b)
    {
      try
      {
				ControlsHelpers.ShowAbout(this);
      }
      catch (System.Exception ex)
      {
        TELBEZO.Util.CommonDialogs.Win32.Common.ShowException(ex, EncryptedStrings.Get(22754), this);
      }
    }
  }
}
