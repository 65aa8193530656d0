/*
 * Runs a four-page wizard inside AutoCAD Civil 3D that gathers the settings for copying one
 * template layout once per selected viewshape polyline, then hands them to Layouts to build the
 * layouts in the current drawing or in sheet-set drawings. When the form is shown, it first fills
 * every list from the drawing and then applies the saved user and drawing settings, so the saved
 * names can match existing items. Entering the second page rebuilds the grid of viewshapes that
 * can take a layout, and Proceed on the last page runs CreateLayouts. Licensing is checked in the
 * constructor and again before creation, and the session is ended on close. On close the settings
 * are written back to the user settings and into the drawing.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using C3DApp = Autodesk.Civil.ApplicationServices.CivilApplication;
using TELBEZO.C3D.Shared;
using TELBEZO.C3D.Shared.Utils;
using TELBEZO.CIM.SheetGenerator.ENUMS;
using TELBEZO.Licensing.Client2;
using TELBEZO.Util.CommonDialogs;
using TELBEZO.Util.DebugTools;
using TELBEZO.Util.LoggingTools;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;


namespace TELBEZO.CIM.SheetGenerator
{
	/// <summary>
	/// Holds the current Document, the license manager and a transient highlighter. Most handlers
	/// catch their own exceptions and report them through Common.ShowException rather than letting
	/// them reach AutoCAD.
	/// </summary>
	class CreateLayoutsForm : Form, ISheetGeneratorForm
	{
		/// <summary>
		/// Filled through the ref argument in the constructor, checked by CreateLayouts, used by
		/// the Suite Licensing menu item, and disposed and set to null in MainForm_FormClosed.
		/// </summary>
		TELBEZO.Licensing.Client2.LicenseManager m_LicenseManager = null;

		#region Constructor

		/// <summary>
		/// Throws when no valid licensing session is obtained, so the caller gets an exception
		/// instead of a usable form. A session is started only after a successful check;
		/// MainForm_FormClosed ends it.
		/// </summary>
		internal CreateLayoutsForm(Document document)
		{
			InitializeComponent();
			this.Document = document;

			//hide menu item
			if (Common.AmIFree)
			{
				// The Suite Licensing entry only makes sense when Common.AmIFree is false, because
				// its handler talks to the license manager.
				this.tsmiSuiteLicensing.Visible = false;
			}
			else
			{
				this.tsmiSuiteLicensing.Visible = true;
			}

			bool sessionValid = false;

			// Both ref arguments are written by this call. sessionValid starts false, so the form
			// is rejected unless the call sets it to true.
			Common.InitializeLicensing(ref m_LicenseManager, ref sessionValid, null);

			if (sessionValid == false)
			{
				throw new Exception("License not found");
			}

			// Paired with Common.EndSession in MainForm_FormClosed.
			Common.StartSession();
		}

		#endregion

		#region Public properties

		/// <summary>
		/// CreateLayouts reassigns this to the active document once creation finishes, so the later
		/// message posting, settings storage and highlighting work on whichever drawing is active
		/// at that point.
		/// </summary>
		public Autodesk.AutoCAD.ApplicationServices.Document Document { get; set; }

		/// <summary>
		/// Draws the highlight around the viewshape selected in the grid. It is cleared whenever
		/// the selection changes or the grid page is left, and it is disposed in
		/// MainForm_FormClosed.
		/// </summary>
		internal TransientGraphicsHighlighter TransientGraphicsHighligher = new TransientGraphicsHighlighter();

		#endregion

		#region Private properties

		/// <summary>
		/// The full path lives in the label's Tag, while the label shows only the file name. The
		/// getter returns null until a string has been stored there.
		/// </summary>
		private string SheetSetFile
		{
			get
			{
				return this.lblSheetSetFile.Tag as string;
			}

			set
			{
				// Proceed is re-enabled on every assignment, even when the path below is rejected.
				// A rejected path leaves the label, the Tag and the storage location exactly as
				// they were.
				this.btnProceed.Enabled = true;

				// Make sure the file exists
				if (rbtDrawingSheetSet.Checked && System.IO.File.Exists(value))
				{
					// A path is accepted only in sheet-set mode and only when the file exists. For
					// this reason SetLayoutsSettings selects the storage mode before it assigns
					// this property.
					this.lblSheetSetFile.Text = System.IO.Path.GetFileName(value);
					this.lblSheetSetFile.Tag = value;
					// btnProceed_Click later reads this label's text back and checks it as a
					// directory, so the text must stay a plain path.
					this.lblSheetStorageLocation.Text = Layouts.GetSheetSetStorageLocation(value);

					if (!System.IO.Directory.Exists(lblSheetStorageLocation.Text))
					{
						System.Windows.MessageBox.Show("The specified sheet set file contains invalid paths. " +
										"These are typically noted by a question mark (?) when viewing the sheet set file in sheet set manager. " +
										"Please fix before proceeding.",
										"Invalid sheet set location",
										System.Windows.MessageBoxButton.OK,
										System.Windows.MessageBoxImage.Information);

						// On earlier pages the same button acts as Next. It is disabled only on
						// the final page, where pressing it would start creation.
						if (wizardControl.IsInFinalStep)
						{
							this.btnProceed.Enabled = false;
						}
					}
				}
			}
		}

		#endregion

		#region Private methods

		/// <summary>
		/// Walks only the form's direct children, so nested controls follow their containers.
		/// Exceptions from the cursor calls and from each control are ignored, so one failing
		/// control does not stop the rest.
		/// </summary>
		public void EnableControls(bool nowEnabled)
		{
			try
			{
				if (!nowEnabled)
				{
					Cursor.Current = Cursors.WaitCursor;
				}
				else
				{
					Cursor.Current = Cursors.Default;
				}
				Cursor.Show();
			}
			catch { }

			foreach (Control ctrl in this.Controls)
			{
				try
				{
					ctrl.Enabled = nowEnabled;
				}
				catch { }
			}


			// Since the main form has the ability to disable controls and then enable them again,
			// we need to give this a chance to determine which controls should not be enabled.
			if (nowEnabled)
			{
				// Enabled or disable profiles tab controls
				bool profileTabEnabled = rbtProfileAndProfile.Checked || rbtPlanAndProfile.Checked || rbtProfileOnly.Checked;
				// Works out which print-area and viewshape inputs the chosen sheet configuration
				// needs. For example, Plan and Profile enables both groups, while Plan Only
				// enables the plan group and disables the profile group.
				bool planTabEnabled = rbtPlanAndPlan.Checked || rbtPlanAndProfile.Checked || rbtPlanOnly.Checked;

				this.cmbPlanPrintAreaBlock.Enabled = planTabEnabled;
				this.cmbPlanViewshapeLayer.Enabled = planTabEnabled;
				this.btnPickPlanPrintAreaBlock.Enabled = planTabEnabled;
				this.btnPickPlanViewshapeLayer.Enabled = planTabEnabled;

				this.cmbProfilePrintAreaBlock.Enabled = profileTabEnabled;
				this.cmbProfileViewshapeLayer.Enabled = profileTabEnabled;
				this.btnPickProfilePrintAreaBlock.Enabled = profileTabEnabled;
				this.btnPickProfileViewshapeLayer.Enabled = profileTabEnabled;

				// pnlProfileMatchlineBlocks sits inside pnlMatchlineBlocks, so unchecking Insert
				// Matchline Blocks also disables the profile panel, whatever its own checkbox
				// says.
				this.pnlMatchlineBlocks.Enabled = chkInsertMatchlineBlocks.Checked;

				this.pnlProfileMatchlineBlocks.Enabled = this.chkCreateProfileMatchlineBlocks.Checked;
			}
		}

		/// <summary>
		/// Reads the general settings from the drawing, using the user-level general settings as
		/// the fallback argument, and applies them together with the saved create-layouts settings.
		/// It then restores the window placement. Any exception abandons the remaining steps
		/// without a message.
		/// </summary>
		private void LoadAndApplyMainFormUserSettings()
		{
			try
			{
				this.SetLayoutsSettings(SheetGenerator.ReadGeneralSettingsFromDrawing(this.Document.Database, UserSettings.GetInstance().GeneralSettings),
										UserSettings.GetInstance().CreateLayoutsSettings);

				if (UserSettings.GetInstance().RememberLastCreateLayoutsFormWindowSizeAndPosition)
				{
					// Set when the saved position has been replaced, so the saved position and
					// size are not applied on top of it.
					bool positionReset = false;

					// Protect against situations where a user,
					// for example, has a two monitor setup,
					// closes the main GUI form when it is on the second monitor,
					// then goes to a system with only one monitor.
					// In this case, we would want to override the form position setting and center it on the one monitor.
					if (Screen.AllScreens.Length == 1 && Screen.PrimaryScreen != null)
					{
						// Only the X coordinate is tested, and only when there is a single screen.
						// For example, on one 1920-wide screen a saved X of 2500 is past the right
						// edge. A saved X of -900 with a saved width of 800 ends at -100, which is
						// fully off the left edge. Both cases move the window to (200, 200).
						if (UserSettings.GetInstance().CreateLayoutsFormWindowPosition.X > Screen.PrimaryScreen.WorkingArea.Width ||
							(UserSettings.GetInstance().CreateLayoutsFormWindowPosition.X + UserSettings.GetInstance().CreateLayoutsFormWindowSize.Width) < 0)
						{
							Location = new System.Drawing.Point(200, 200);
							positionReset = true;
						}
					}

					if (!positionReset)
					{
						// A zero position or a zero size means nothing was saved, so the designer
						// location or size is kept.
						if (UserSettings.GetInstance().CreateLayoutsFormWindowPosition.X != 0 ||
							UserSettings.GetInstance().CreateLayoutsFormWindowPosition.Y != 0)
						{
							Location = UserSettings.GetInstance().CreateLayoutsFormWindowPosition;
						}
						if (UserSettings.GetInstance().CreateLayoutsFormWindowSize.Width != 0 ||
							UserSettings.GetInstance().CreateLayoutsFormWindowSize.Height != 0)
						{
							Size = UserSettings.GetInstance().CreateLayoutsFormWindowSize;
						}
					}
				}
				else
				{
					// When remembering is turned off, the window always opens at (200, 200) and
					// keeps its designer size.
					Location = new System.Drawing.Point(200, 200);
				}
			}
			catch
			{
				// Do not want to bomb out because of incorrect user settings
			}
		}

		/// <summary>
		/// Pushes saved values into the controls. The combo items must already be loaded, which
		/// MainForm_Shown guarantees by calling GetAndDisplayDocumentInformation first.
		/// </summary>
		private void SetLayoutsSettings(GeneralSettings generalSettings, CreateLayoutsSettings settings)
		{
			// Checking a radio button unchecks the others in its group. Each change also raises
			// CheckedChanged, which re-runs EnableControls(true).
			this.rbtPlanAndProfile.Checked = settings.PlanAndProfile;
			this.rbtPlanAndPlan.Checked = settings.PlanAndPlan;
			this.rbtProfileAndProfile.Checked = settings.ProfileAndProfile;
			this.rbtPlanOnly.Checked = settings.PlanOnly;
			this.rbtProfileOnly.Checked = settings.ProfileOnly;

			ControlsHelpers.SetComboboxValue(this.cmbAlignment, settings.AlignmentName, false);

			ControlsHelpers.SetComboboxValue(this.cmbPlanViewshapeLayer, generalSettings.PlanViewshapeLayer, true);
			ControlsHelpers.SetComboboxValue(this.cmbProfileViewshapeLayer, generalSettings.ProfileViewshapeLayer, true);
			ControlsHelpers.SetComboboxValue(this.cmbPlanPrintAreaBlock, generalSettings.PlanPrintAreaBlockName, true);
			ControlsHelpers.SetComboboxValue(this.cmbProfilePrintAreaBlock, generalSettings.ProfilePrintAreaBlockName, true);
			// The layout list depends on the print-area block names, so it is rebuilt from the
			// saved names before the saved layout name is selected from it.
			ControlsHelpers.SetComboboxItems(this.cmbLayout, Layouts.GetLayouts(this.Document.Database, generalSettings.PlanPrintAreaBlockName, generalSettings.ProfilePrintAreaBlockName).Select(l => l.Name).ToList(), false);
			ControlsHelpers.SetComboboxValue(this.cmbLayout, settings.LayoutName, false);
			ControlsHelpers.SetComboboxValue(this.cmbNorthArrowBlock, settings.NorthArrowBlockName, false);

			this.chkInsertMatchlineBlocks.Checked = generalSettings.CreateMatchlineBlocks;
			ControlsHelpers.SetComboboxValue(this.cmbMatchlineBlock, generalSettings.MatchlineBlockName, true);
			// These assignments come after the matchline block assignment because a change of that
			// block's selection raises cmbMatchlineBlock_SelectedIndexChanged, which refills these
			// attribute lists.
			ControlsHelpers.SetComboboxValue(this.cmbStationAttributeName, generalSettings.MatchlineBlockStationAttribute, false);
			ControlsHelpers.SetComboboxValue(this.cmbAdjacentSheetNameAttributeName, generalSettings.MatchlineBlockAdjacentSheetNameAttribute, false);
			ControlsHelpers.SetComboboxValue(this.cmbAdjacentSheetNumberAttributeName, generalSettings.MatchlineBlockAdjacentSheetNumberAttribute, false);
			ControlsHelpers.SetComboboxValue(this.cmbFlipStateAttributeName, generalSettings.MatchlineBlockFlipStateAttribute, false);
			this.chkFirstMatchline.Checked = generalSettings.CreateFirstMatchlineBlock;
			this.chkLastMatchline.Checked = generalSettings.CreateLastMatchlineBlock;
			ControlsHelpers.SetComboboxValue(this.cmbMatchlineBlockLayer, generalSettings.MatchlineBlockLayer, false);
			this.chkCreateProfileMatchlineBlocks.Checked = generalSettings.CreateProfileMatchlineBlocks;
			ControlsHelpers.SetCheckedListBoxCheckedItems(this.clbMatchlineTextProfiles, generalSettings.MatchlineTextProfileNames);
			ControlsHelpers.SetCheckedListBoxCheckedItems(this.clbMatchlineTextPipeNetworks, generalSettings.MatchlineTextPipeNetworkNames);
			this.txtMatchlineHorizontalOffset.Text = generalSettings.MatchlineHorizontalOffset;
			this.txtViewportScale.Text = generalSettings.ViewportScale;

			// NumericUpDown rejects values outside its 1 to 255 range by throwing. The catch in
			// LoadAndApplyMainFormUserSettings would then skip everything after this line,
			// including window placement.
			this.nudLayoutsPerDrawing.Value = settings.NumberOfLayoutsPerDrawing;

			// Selecting the sheet-set radio button raises rbtDrawingSheetSet_CheckedChanged, which
			// enables or disables the storage controls to match.
			if (generalSettings.LayoutStorageMode == LayoutStorageType.CurrentDrawing)
			{
				this.rbtCurrentDwg.Checked = true;
				this.rbtDrawingSheetSet.Checked = false;
			}
			else
			{
				this.rbtCurrentDwg.Checked = false;
				this.rbtDrawingSheetSet.Checked = true;
			}

			this.txtLayoutNameTemplate.Text = generalSettings.LayoutNameTemplate;
			this.txtNewDrawingNameTemplate.Text = settings.DrawingNameTemplate;

			// Assigned last, after the storage mode is set. The setter accepts a path only while
			// the sheet-set radio button is checked.
			this.SheetSetFile = generalSettings.SheetSetFile;
		}

		/// <summary>
		/// Writes the settings to the user settings file and also into the drawing. Every failure
		/// is swallowed, so closing the form is never blocked.
		/// </summary>
		private void SaveMainFormUserSettings()
		{
			try
			{
				CreateLayoutsSettings settings = GetLayoutsSettings(out GeneralSettings generalSettings);

				UserSettings.GetInstance().CreateLayoutsSettings = settings;
				UserSettings.GetInstance().GeneralSettings = generalSettings;

				// The bounds are saved only in the Normal state, so the bounds of a maximized or
				// minimized window are never stored.
				if (this.WindowState == FormWindowState.Normal)
				{
					UserSettings.GetInstance().CreateLayoutsFormWindowPosition = this.Location;
					UserSettings.GetInstance().CreateLayoutsFormWindowSize = this.Size;
				}

				UserSettings.GetInstance().WriteSettings();

				// The drawing is changed from outside a command, so it has to be locked while the
				// settings are written into it.
				using (this.Document.LockDocument())
				{
					SheetGenerator.StoreGeneralSettingsInDrawing(this.Document.Database, generalSettings);
				}
			}
			catch { }
		}

		/// <summary>
		/// The create-layouts settings start from a new object. The general settings start from the
		/// stored user settings, so any field not read from the controls here keeps its stored
		/// value.
		/// </summary>
		private CreateLayoutsSettings GetLayoutsSettings(out GeneralSettings generalSettings)
		{
			CreateLayoutsSettings settings = new CreateLayoutsSettings();
			generalSettings = UserSettings.GetInstance().GeneralSettings;

			settings.PlanAndProfile = this.rbtPlanAndProfile.Checked;
			settings.PlanAndPlan = this.rbtPlanAndPlan.Checked;
			settings.ProfileAndProfile = this.rbtProfileAndProfile.Checked;
			settings.PlanOnly = this.rbtPlanOnly.Checked;
			settings.ProfileOnly = this.rbtProfileOnly.Checked;
			settings.AlignmentName = this.cmbAlignment.Text;

			generalSettings.PlanViewshapeLayer = this.cmbPlanViewshapeLayer.Text;
			generalSettings.ProfileViewshapeLayer = this.cmbProfileViewshapeLayer.Text;
			generalSettings.PlanPrintAreaBlockName = this.cmbPlanPrintAreaBlock.Text;
			generalSettings.ProfilePrintAreaBlockName = this.cmbProfilePrintAreaBlock.Text;

			generalSettings.CreateMatchlineBlocks = this.chkInsertMatchlineBlocks.Checked;
			generalSettings.MatchlineBlockName = this.cmbMatchlineBlock.Text;
			generalSettings.MatchlineBlockStationAttribute = this.cmbStationAttributeName.Text;
			generalSettings.MatchlineBlockAdjacentSheetNameAttribute = this.cmbAdjacentSheetNameAttributeName.Text;
			generalSettings.MatchlineBlockAdjacentSheetNumberAttribute = this.cmbAdjacentSheetNumberAttributeName.Text;
			generalSettings.MatchlineBlockFlipStateAttribute = this.cmbFlipStateAttributeName.Text;
			generalSettings.CreateFirstMatchlineBlock = this.chkFirstMatchline.Checked;
			generalSettings.CreateLastMatchlineBlock = this.chkLastMatchline.Checked;
			generalSettings.MatchlineBlockLayer = this.cmbMatchlineBlockLayer.Text;
			generalSettings.CreateProfileMatchlineBlocks = this.chkCreateProfileMatchlineBlocks.Checked;
			generalSettings.MatchlineTextProfileNames = ControlsHelpers.GetCheckedListBoxCheckedItems(this.clbMatchlineTextProfiles);
			generalSettings.MatchlineTextPipeNetworkNames = ControlsHelpers.GetCheckedListBoxCheckedItems(this.clbMatchlineTextPipeNetworks);
			generalSettings.MatchlineHorizontalOffset = this.txtMatchlineHorizontalOffset.Text;
			generalSettings.ViewportScale = this.txtViewportScale.Text;

			settings.LayoutName = this.cmbLayout.Text;
			settings.NorthArrowBlockName = this.cmbNorthArrowBlock.Text;

			// The control has no decimal places, so converting its decimal value to an integer
			// loses nothing.
			settings.NumberOfLayoutsPerDrawing = System.Convert.ToInt32(this.nudLayoutsPerDrawing.Value);

			generalSettings.LayoutNameTemplate = this.txtLayoutNameTemplate.Text;
			generalSettings.LayoutStorageMode = GetLayoutStorageType();

			settings.DrawingNameTemplate = this.txtNewDrawingNameTemplate.Text;

			// Can be null when no sheet set file was ever accepted.
			generalSettings.SheetSetFile = this.SheetSetFile;

			return settings;
		}

		/// <summary>
		/// Loads every list on the form from the current drawing. It runs before the saved settings
		/// are applied.
		/// </summary>
		private void GetAndDisplayDocumentInformation()
		{
			// Load all alignments
			ControlsHelpers.SetComboboxItems(this.cmbAlignment, SheetGenerator.GetAlignments(this.Document.Database, ObjectHostStatus.All).Select(a => a.DisplayName).ToList(), false);

			// Load plan / profile print area block names
			List<ObjectId> printAreaBlockDefinitions = SheetGenerator.GetSheetGeneratorBlockReferences(Document.Database, SheetGeneratorEntityType.ModelPrintAreaBlock, ObjectHostStatus.All)
															.Select(pab => pab.BlockTableRecordId)
															.Distinct()
															.ToList();

			// Only block definitions that are referenced by a model print-area block are offered.
			// The same list feeds both the plan and the profile combo.
			List<string> sheetStyleNames = SheetGenerator.GetBlockDefinitions(Document.Database, ObjectHostStatus.All)
															.Where(b => printAreaBlockDefinitions.Contains(b.Id))
															.Select(b => b.DisplayName)
															.ToList();

			ControlsHelpers.SetComboboxItems(this.cmbPlanPrintAreaBlock, sheetStyleNames, false);
			ControlsHelpers.SetComboboxItems(this.cmbProfilePrintAreaBlock, sheetStyleNames, false);

			ControlsHelpers.SetComboboxItems(this.cmbMatchlineBlock, SheetGenerator.GetBlockDefinitions(Document.Database, ObjectHostStatus.Direct).Select(b => b.DisplayName).ToList(), false);
			// The drawing's own block definitions are combined with the extra north arrow
			// definitions. Union drops any item equal to one already listed.
			ControlsHelpers.SetComboboxItems(this.cmbNorthArrowBlock, SheetGenerator.GetBlockDefinitions(Document.Database, ObjectHostStatus.Direct)
											.Union(SheetGenerator.GetNorthArrowBlockDefinitions())
											.Select(b => b.DisplayName).ToList(), true);



			// Offers each distinct layer that holds a model viewshape polyline. The same list
			// serves both the plan and the profile layer combos.
			List<string> layerNames = SheetGenerator.GetSheetGeneratorPolylines(this.Document.Database, SheetGeneratorEntityType.ModelViewshape, ObjectHostStatus.All)
										.Select(vp => vp.GetDisplayLayer())
										.Distinct().ToList();

			ControlsHelpers.SetComboboxItems(this.cmbPlanViewshapeLayer, layerNames, false);
			ControlsHelpers.SetComboboxItems(this.cmbProfileViewshapeLayer, layerNames, false);

			List<string> matchlineBlockLayerNames = SheetGenerator.GetLayers(this.Document.Database, ObjectHostStatus.Direct).Select(l => l.DisplayName).ToList();
			ControlsHelpers.SetComboboxItems(this.cmbMatchlineBlockLayer, matchlineBlockLayerNames, false);

			// Load matchline pipe networks
			ControlsHelpers.SetListBoxItems(this.clbMatchlineTextPipeNetworks, SheetGenerator.GetPipeNetworks(this.Document.Database, ObjectHostStatus.All).Select(p => p.DisplayName).ToList(), false);
			ControlsHelpers.SetListBoxItems(this.clbMatchlineTextProfiles, SheetGenerator.GetProfiles(this.Document.Database, ObjectHostStatus.All).Select(s => s.DisplayName).ToList(), false);
		}

		/// <summary>
		/// Stops silently when the license is no longer valid. Otherwise it collects the checked
		/// viewshapes, runs each validation in turn, and creates the layouts. Any early return
		/// still passes through the finally block, which hides progress and re-enables the
		/// controls.
		/// </summary>
		private void CreateLayouts()
		{
			if (!Common.LicenseIsStillValid(m_LicenseManager))
			{
				return;
			}

			string templateFilename = string.Empty;
			string originalFilename = this.Document.Name;
			bool success = false;

			try
			{
				EnableControls(false);
				// A negative value switches the progress bar to marquee until Layouts reports real
				// progress.
				ShowProgress(-1);

				List<SheetGeneratorPolyline> selectedViewshapePolylines = new List<SheetGeneratorPolyline>();
				// The Create cell is cast directly to bool. The cast holds because every row is
				// added with a bool value in that cell.
				foreach (DataGridViewRow row in this.dgvViewshapes.Rows)
				{
					if ((bool)row.Cells[this.dgvcCreate.Name].Value)
					{
						selectedViewshapePolylines.Add(row.Cells[this.dgvcViewshapeObject.Name].Value as SheetGeneratorPolyline);
					}
				}

				// Returning here leaves success false, so the finally block keeps the form open
				// for another try.
				if (selectedViewshapePolylines.Count == 0)
				{
					Common.ShowError("The viewshapes selection set is empty.", true);
					return;
				}

				GeneralSettings generalSettings;
				CreateLayoutsSettings settings = GetLayoutsSettings(out generalSettings);

				Layouts layouts = new Layouts(this.Document, generalSettings, settings);
				layouts.Progress += new ProgressEventHandler(Layouts_ProgressEvent);

				if (layouts.IsValid == false)
					return;

				// If we are creating a plan and profile sheet, both blocks must be valid.
				// Otherwise, we only need to make sure the specified block is valid.
				// Same goes for below and plan only layouts.
				if (!settings.ProfileAndProfile && !settings.ProfileOnly &&
					SheetGenerator.IsBlockGeometryValid(this.Document.Database,
														  generalSettings.PlanPrintAreaBlockName,
														  true) == false)
					return;

				if (!settings.PlanAndPlan && !settings.PlanOnly &&
					SheetGenerator.IsBlockGeometryValid(this.Document.Database,
														  generalSettings.ProfilePrintAreaBlockName,
														  true) == false)
					return;


				// The north arrow is optional. Its geometry is checked only when a block with that
				// name exists in the drawing.
				if (SheetGenerator.GetBlockDefinition(this.Document.Database, settings.NorthArrowBlockName) != null)
				{
					if (SheetGenerator.IsBlockGeometryValid(this.Document.Database, settings.NorthArrowBlockName, true) == false)
						return;
				}

				// Only the single chosen layout name is passed for checking.
				if (Layouts.CheckLayoutBlocks(this.Document, generalSettings, settings, new List<string> { settings.LayoutName }, true) == false)
				{
					// No need to report anything because the meathod call above reported the issue.
					return;
				}

				ProcessResult processResult = null;
				// In sheet-set mode the layouts are created directly. In current-drawing mode a
				// copy of the default sheet set template goes to a temporary folder and is passed
				// to the creation. If that run reports failure, the layouts it recorded are
				// deleted again.
				if (generalSettings.LayoutStorageMode == LayoutStorageType.DrawingSheetSet)
				{
					processResult = layouts.CreateLayouts(selectedViewshapePolylines);
				}
				else
				{
					templateFilename = Common.CopyDefaultDSTToTempFolder();
					if (!string.IsNullOrWhiteSpace(templateFilename))
					{
						List<LayoutReference> tempLayoutRefs;
						processResult = layouts.CreateLayoutsInCurrentDrawing(selectedViewshapePolylines, templateFilename, out tempLayoutRefs);
						if (processResult != null && processResult.Success == false)
							layouts.DeleteLayoutsIfExists(tempLayoutRefs);
					}
					else
					{
						// processResult stays null here, so success stays false and the form stays
						// open.
						Common.ShowError("The default sheet set file cannot be found.", true);
					}
				}

				this.Document = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;

				// When processResult is null no messages are posted and success keeps its false
				// value.
				if (processResult != null)
				{
					processResult.PostMessages(this.Document.Editor);

					success = processResult.Success;
				}
			}
			catch (System.Exception ex)
			{
				Common.ShowException(ex, "creating layouts", this);
			}
			finally
			{
				// Remove extraneous temporary drawing copy
				try
				{
					// The last four characters, the extension, are cut from the drawing name and a
					// suffix is added. For example, Road.dwg becomes Road - SheetGenerator
					// Copy.dwg. Any error while checking or deleting that file is ignored.
					if (System.IO.File.Exists(originalFilename.Substring(0, originalFilename.Length - 4) + " - SheetGenerator Copy.dwg"))
						System.IO.File.Delete(originalFilename.Substring(0, originalFilename.Length - 4) + " - SheetGenerator Copy.dwg");
				}
				catch
				{
				}

				// Any value of 100 or more hides the progress bar.
				ShowProgress(100);
				EnableControls(true);

				// Closing raises MainForm_FormClosing, so a successful run also saves the
				// settings.
				if (success)
					this.Close();
			}
		}

		/// <summary>
		/// Forwards the percent from each Layouts progress event to the status bar.
		/// </summary>
		private void Layouts_ProgressEvent(object sender, ProgressEventArgs e)
		{
			this.ShowProgress(e.ProgressPercent);
		}

		/// <summary>
		/// A negative value gives a marquee bar, 100 or more hides the bar, and anything else shows
		/// a continuous bar at that value. For example, 45 gives a continuous bar at 45. Because of
		/// this the Value setter only ever receives 0 to 99.
		/// </summary>
		private void ShowProgress(int progressPercent)
		{
			if (progressPercent < 0)
			{
				tspbMain.Style = ProgressBarStyle.Marquee;
				tspbMain.Visible = true;
			}
			else
			{
				if (progressPercent >= 100)
				{
					tspbMain.Visible = false;
				}
				else
				{
					tspbMain.Style = ProgressBarStyle.Continuous;
					tspbMain.Value = progressPercent;
					tspbMain.Visible = true;
				}
			}

			// Lets the bar repaint while the long work runs on the UI thread. Other input is
			// processed here too, which is why CreateLayouts disables the controls beforehand.
			System.Windows.Forms.Application.DoEvents();
		}

		/// <summary>
		/// Only the remember-size-and-position option is edited here. It is written to disk at once
		/// when the dialog returns OK.
		/// </summary>
		private void ShowOptions()
		{
			try
			{
				OptionsForm optionsForm = new OptionsForm(UserSettings.GetInstance().RememberLastCreateLayoutsFormWindowSizeAndPosition);

				if (optionsForm.ShowDialog(this) == DialogResult.OK)
				{
					UserSettings.GetInstance().RememberLastCreateLayoutsFormWindowSizeAndPosition = optionsForm.Autoplace;
					UserSettings.GetInstance().WriteSettings();
				}
			}
			catch (System.Exception ex)
			{
				Common.ShowException(ex, "showing the options for this application", this);
			}
		}

		/// <summary>
		/// Wired only to rbtDrawingSheetSet, but in a two-button group that button's CheckedChanged
		/// fires on every switch. The storage controls are enabled only in sheet-set mode.
		/// </summary>
		private void EnabledOrDisabledLayoutStorageCtrls()
		{
			bool enabled = false;
			if (rbtDrawingSheetSet.Checked)
			{
				enabled = true;
			}

			this.lblDrawingNameTemplate.Enabled = enabled;
			this.txtNewDrawingNameTemplate.Enabled = enabled;
			this.btnEditDrawingNameTemplate.Enabled = enabled;
			this.lblSheetSetFile.Enabled = enabled;
			this.btnBrowseSheetSetFile.Enabled = enabled;
			this.lblDrawingSheetStorageLocation.Enabled = enabled;
			this.lblSheetStorageLocation.Enabled = enabled;

			// In current-drawing mode the sheet storage folder is not used, so a Proceed button
			// disabled earlier by an invalid sheet set path is turned back on.
			if (rbtCurrentDwg.Checked && wizardControl.IsInFinalStep)
			{
				this.btnProceed.Enabled = true;
			}
		}

		/// <summary>
		/// Any state other than Current Drawing counts as sheet-set storage.
		/// </summary>
		private LayoutStorageType GetLayoutStorageType()
		{
			if (rbtCurrentDwg.Checked)
				return LayoutStorageType.CurrentDrawing;

			return LayoutStorageType.DrawingSheetSet;
		}

		private void ZoomObject(DataGridViewRow selectedRow)
		{
			// Reads the hidden object column by name. A row whose value is not a
			// SheetGeneratorPolyline is ignored.
			if (selectedRow.Cells["dgvcViewshapeObject"].Value is SheetGeneratorPolyline sourceViewshape)
			{
				ZoomUtils.ZoomObject(sourceViewshape.Handle, 1.75, default(Point3d));
			}
		}

		/// <summary>
		/// Removes the transient highlight, empties the implied selection and repaints the screen.
		/// Errors are ignored because this also runs while the form is closing.
		/// </summary>
		private void ClearHighlights()
		{
			try
			{
				TransientGraphicsHighligher.ClearTransientGraphics();
				this.Document.Editor.SetImpliedSelection(new ObjectId[0]);
				this.Document.Editor.UpdateScreen();
			}
			catch { }
		}

		#endregion

		#region Event Handlers

		// USER INTERFACE EVENT HANDLERS
		private void MainForm_Shown(object sender, EventArgs e)
		{
			// Lists are filled before the settings are applied, so the saved names can be matched
			// against existing items.
			try
			{
				this.GetAndDisplayDocumentInformation();

				this.LoadAndApplyMainFormUserSettings();

				this.Refresh();
			}
			catch (System.Exception ex)
			{
				Common.ShowException(ex, "showing the form", this);
			}
		}

		/// <summary>
		/// Runs on every close, whether through Cancel, Exit, the window box or a successful
		/// creation.
		/// </summary>
		private void MainForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			try
			{
				this.SaveMainFormUserSettings();
			}
			catch (System.Exception ex)
			{
				Common.ShowException(ex, "shutting down the main window", this);
			}
		}

		/// <summary>
		/// Ends the licensing session, releases the license manager, and then removes and disposes
		/// the highlight graphics.
		/// </summary>
		private void MainForm_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			Common.EndSession();
			if (m_LicenseManager != null)
			{
				m_LicenseManager.Dispose();
				m_LicenseManager = null;
			}

			ClearHighlights();
			this.TransientGraphicsHighligher.Dispose();
		}

		// GENERAL TOOLSTRIP EVENT HANDLERS
		private void tsbVideos_Click(object sender, EventArgs e)
		{
			try
			{
				ControlsHelpers.ShowVideos();
			}
			catch (System.Exception ex)
			{
				Common.ShowException(ex, "showing videos", this);
			}
		}

		private void tsbSupport_Click(object sender, EventArgs e)
		{
			// Unlike its neighbours, this call has no try/catch.
			Common.ContactSupport(TELBEZOSupportType.Support, this);
		}

		private void tsbAbout_Click(object sender, EventArgs e)
		{
			try
			{
				ControlsHelpers.HelpAbout(this);
			}
			catch (System.Exception ex)
			{
				Common.ShowException(ex, "getting information about this application", this);
			}
		}

		private void tsmiAbout_Click(object sender, EventArgs e)
		{
			try
			{
				ControlsHelpers.HelpAbout(this);
			}
			catch (System.Exception ex)
			{
				Common.ShowException(ex, "getting information about this application", this);
			}
		}

		private void tsmiExit_Click(object sender, EventArgs e)
		{
			try
			{
				this.Close();
			}
			catch (System.Exception ex)
			{
				Common.ShowException(ex, "exiting this application", this);
			}
		}

		private void tsbHelp_Click(object sender, EventArgs e)
		{
			try
			{
				ControlsHelpers.Help(this);
			}
			catch (System.Exception ex)
			{
				Common.ShowException(ex, "getting help for this application", this);
			}
		}

		private void tsmiHelp_Click(object sender, EventArgs e)
		{
			try
			{
				ControlsHelpers.Help(this);
			}
			catch (System.Exception ex)
			{
				Common.ShowException(ex, "getting help for this application", this);
			}
		}

		private void tsbOptions_Click(object sender, EventArgs e)
		{
			try
			{
				ShowOptions();
			}
			catch (System.Exception ex)
			{
				Common.ShowException(ex, "accessing the options for this application", this);
			}
		}

		private void tsmiOptions_Click(object sender, EventArgs e)
		{
			try
			{
				ShowOptions();
			}
			catch (System.Exception ex)
			{
				Common.ShowException(ex, "accessing the options for this application", this);
			}
		}

		private void tsmiSuiteLicensing_Click(object sender, EventArgs e)
		{
			try
			{
				// Uses the license manager obtained in the constructor.
				m_LicenseManager.ChangeLicensing();
			}
			catch (System.Exception ex)
			{
				Common.ShowException(ex, "accessing the suite licensing information", this);
			}
		}

		private void requestFeatureToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				ControlsHelpers.RequestFeature(this);
			}
			catch (System.Exception ex)
			{
				Common.ShowException(ex, "requesting a feature", this);
			}
		}

		/// <summary>
		/// Opens the report a bug form.
		/// </summary>
		/// <param name="sender">The object sending the message.</param>
		/// <param name="e">The event args.</param>
		private void reportBugToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				ControlsHelpers.ReportBug(this);
			}
			catch (System.Exception ex)
			{
				Common.ShowException(ex, "reporting a bug", this);
			}
		}

		// BUTTON EVENTS
		private void btnCancel_Click(object sender, EventArgs e)
		{
			// btnCancel is also the form's CancelButton, so Esc reaches this handler too. Closing
			// here still saves the settings.
			try
			{
				this.Close();
			}
			catch { }
		}

		/// <summary>
		/// btnProceed is also the wizard's ForwardButton. This handler acts only when the wizard is
		/// on its final step.
		/// </summary>
		private void btnProceed_Click(object sender, EventArgs e)
		{
			try
			{
				if (wizardControl.IsInFinalStep)
				{
					this.btnProceed.Enabled = true;

					// Make sure the sheet set file is valid
					if (rbtDrawingSheetSet.Checked && !System.IO.Directory.Exists(lblSheetStorageLocation.Text))
					{
						System.Windows.MessageBox.Show("The specified sheet set file contains invalid paths. These are typically noted by a question mark (?) when viewing the sheet set file in sheet set manager. Please fix before proceeding.",
										"Invalid sheet set location",
										System.Windows.MessageBoxButton.OK,
										System.Windows.MessageBoxImage.Information);
						this.btnProceed.Enabled = false;
					}
					else
					{
						CreateLayouts();
					}
				}
			}
			catch (System.Exception ex)
			{
				Common.ShowException(ex, "proceeding to create view shapes", this);
				return;
			}
		}

		private void btnPickAlignment_Click(object sender, EventArgs e)
		{
			try
			{
				// The pick helper writes the chosen alignment straight into the combo.
				ControlsHelpers.SelectAlignment(this, this.cmbAlignment);
			}
			catch (System.Exception ex)
			{
				Common.ShowException(ex, "picking an alignment", this);
				return;
			}
		}

		private void btnPickViewshapeLayer_Click(object sender, EventArgs e)
		{
			try
			{
				// Shared by both pick-layer buttons. The sender decides which combo receives the
				// layer.
				if (sender == btnPickPlanViewshapeLayer)
				{
					ControlsHelpers.SelectLayer(this, this.cmbPlanViewshapeLayer, true);
				}
				else if (sender == btnPickProfileViewshapeLayer)
				{
					ControlsHelpers.SelectLayer(this, this.cmbProfileViewshapeLayer, true);
				}
			}
			catch (System.Exception ex)
			{
				Common.ShowException(ex, "selecting plan viewshapes layer", this);
			}
		}

		private void btnPickPlanPrintAreaBlock_Click(object sender, EventArgs e)
		{
			try
			{
				ControlsHelpers.SelectBlock(this, this.cmbPlanPrintAreaBlock, true);
			}
			catch (System.Exception ex)
			{
				Common.ShowException(ex, "selecting a block", this);
			}
		}

		private void btnPickProfilePrintAreaBlock_Click(object sender, EventArgs e)
		{
			try
			{
				ControlsHelpers.SelectBlock(this, this.cmbProfilePrintAreaBlock, true);
			}
			catch (System.Exception ex)
			{
				Common.ShowException(ex, "selecting a block", this);
			}
		}

		private void btnPickNorthArrowBlock_Click(object sender, EventArgs e)
		{
			try
			{
				ControlsHelpers.SelectBlock(this, this.cmbNorthArrowBlock, true);
			}
			catch (System.Exception ex)
			{
				Common.ShowException(ex, "selecting a block", this);
			}
		}

		/// <summary>
		/// Entering page index 1 rebuilds the viewshape grid and turns on highlighting. Selecting
		/// any other page removes the selection handler and clears the highlight. A failed check
		/// sets e.Cancel, which keeps the wizard on its current page.
		/// </summary>
		private void wizardControl_Selecting(object sender, TabControlCancelEventArgs e)
		{
			try
			{
				if (e.TabPageIndex == 1)
				{
					// For example, Plan and Profile shows "From Plan Viewshape Crossing Stations".
					// Every other configuration shows the profile view wording.
					lblOffsetOrigin.Text = rbtPlanAndProfile.Checked ? "From Plan Viewshape Crossing Stations"
						: "From Profile View Start and End Stations";
					dgvViewshapes.Rows.Clear();

					GeneralSettings generalSettings;
					CreateLayoutsSettings settings = GetLayoutsSettings(out generalSettings);

					Civil3DAlignment myAlignment = SheetGenerator.GetAlignment(this.Document.Database, settings.AlignmentName);
					// The block names may have changed on the first page, so the layout list is
					// rebuilt before anything else is checked.
					ControlsHelpers.SetComboboxItems(this.cmbLayout, Layouts.GetLayouts(this.Document.Database,
																					  generalSettings.PlanPrintAreaBlockName,
																					  generalSettings.ProfilePrintAreaBlockName)
																					  .Select(l => l.Name).ToList(), false);

					if (myAlignment == null)
					{
						Common.ShowError("No valid alignment has been selected.", true);
						e.Cancel = true;
					}
					else
					{
						AutoCADBlockDefinition planPABlock = SheetGenerator.GetBlockDefinition(this.Document.Database,
																														generalSettings.PlanPrintAreaBlockName);

						AutoCADBlockDefinition profilePABlock = SheetGenerator.GetBlockDefinition(this.Document.Database,
																														   generalSettings.ProfilePrintAreaBlockName);

						// A block is needed only for the sides the configuration uses. For
						// example, Profile Only accepts a missing plan block but fails when the
						// profile block is missing.
						if ((planPABlock == null && !settings.ProfileAndProfile && !settings.ProfileOnly) ||
							(profilePABlock == null && !settings.PlanAndPlan && !settings.PlanOnly))
						{
							Common.ShowError("The selected blocks are invalid.", true);
							e.Cancel = true;
						}
						else
						{

							List<SheetGeneratorPolyline> selectedViewshapePolylines = SheetGenerator.GetLayoutCreateableViewshapePolylines(this.Document.Database, generalSettings, settings);

							if (selectedViewshapePolylines.Count == 0)
							{
								Common.ShowError("No viewshape could be found in this drawing with the specified properties." + Environment.NewLine + Environment.NewLine +
												   "Depending on the settings, the viewshapes and print area blocks must have the specified properties " +
												   "and must correspond to the selected alignment and its profile views. " +
												   "In addition, if Plan and Profile option is selected, the plan and profile viewshapes must have matching alignment ranges.", true);
								e.Cancel = true;
							}
							else
							{
								foreach (SheetGeneratorPolyline vp in selectedViewshapePolylines)
								{
									// Values are given in column order: the object, Create set to
									// true, the station range text, and the start station as the
									// hidden sort key.
									this.dgvViewshapes.Rows.Add(vp, true, vp.RangeDisplayString, vp.StartStation.Station);
								}

								// Sorts by start station so the rows run along the alignment.
								this.dgvViewshapes.Sort(this.dgvcOrder, ListSortDirection.Ascending);
							}
						}
					}

					// Selecting the first row happens before the handler is attached, so the
					// handler is called once by hand to highlight that row.
					this.dgvViewshapes.Rows[0].Selected = true;

					this.dgvViewshapes.SelectionChanged += new EventHandler(dgvViewshapes_SelectionChanged);
					dgvViewshapes_SelectionChanged(dgvViewshapes, null);
				}
				else
				{
					// Removing a handler that is not attached has no effect, so leaving any other
					// page is harmless.
					dgvViewshapes.SelectionChanged -= new EventHandler(dgvViewshapes_SelectionChanged);
					ClearHighlights();
				}
			}
			catch (System.Exception ex)
			{
				// The cancelled checks above end here too (the empty grid has no first row), and
				// have shown their message already.
				if (!e.Cancel)
				{
					e.Cancel = true;
					Common.ShowException(ex, "listing the viewshapes", this);
				}
			}
		}

		private void btnCheckUncheckAll_Click(object sender, EventArgs e)
		{
			try
			{
				// Shared by Check All and Check None. The sender decides the value written.
				bool check = (sender == this.btnCheckAll ? true : false);

				// With more than one row selected, only those rows change. For example, if 3 of 10
				// rows are selected, Check None clears just those 3. With zero or one row
				// selected, every row changes.
				if(this.dgvViewshapes.SelectedRows.Count > 1)
				{
					foreach(DataGridViewRow row in this.dgvViewshapes.SelectedRows)
					{
						row.Cells[this.dgvcCreate.Name].Value = check;
					}
				}
				else
				{
					// Check / uncheck all views
					foreach (DataGridViewRow taskRow in this.dgvViewshapes.Rows)
					{
						taskRow.Cells[this.dgvcCreate.Name].Value = check;
					}
				}
			}
			catch { }
		}

		private void btnBrowseSheetSetFile_Click(object sender, EventArgs e)
		{
			try
			{
				// Only .dst files are offered. A file picked while the current-drawing mode is
				// active is ignored by the setter.
				OpenFileDialog dlgFile = new OpenFileDialog() { Filter = "Sheet Set Files (*.dst)|*.dst" };
				if (dlgFile.ShowDialog() == DialogResult.OK)
				{
					// This causes an automatic file validity check.
					SheetSetFile = dlgFile.FileName;
				}
			}
			catch (System.Exception ex)
			{
				Common.ShowException(ex, "selecting sheet set file", this);
				return;
			}
		}

		// CHECKBOX EVENT HANDLERS
		private void CheckBoxOrRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				// Shared by the configuration radio buttons and the matchline checkboxes. It
				// re-applies the enabling rules that depend on them.
				EnableControls(true);
			}
			catch { }
		}

		// GENERAL BUTTONS
		private void btnEditLayoutNameTemplate_Click(object sender, EventArgs e)
		{
			try
			{
				TemplateEditorForm editorForm = new TemplateEditorForm(false);
				editorForm.NameTemplate = this.txtLayoutNameTemplate.Text;
				editorForm.StartPosition = FormStartPosition.CenterParent;

				// The text box changes only when the editor returns OK.
				if (editorForm.ShowDialog(this) == DialogResult.OK)
				{
					this.txtLayoutNameTemplate.Text = editorForm.NameTemplate;
				}
			}
			catch (System.Exception ex)
			{
				Common.ShowException(ex, "editing the template", this);
				return;
			}
		}

		private void btnEditDrawingNameTemplate_Click(object sender, EventArgs e)
		{
			try
			{
				TemplateEditorForm editorForm = new TemplateEditorForm(false);
				editorForm.NameTemplate = this.txtNewDrawingNameTemplate.Text;
				editorForm.StartPosition = FormStartPosition.CenterParent;

				if (editorForm.ShowDialog(this) == DialogResult.OK)
				{
					this.txtNewDrawingNameTemplate.Text = editorForm.NameTemplate;
				}
			}
			catch (System.Exception ex)
			{
				Common.ShowException(ex, "editing the template", this);
				return;
			}
		}

		private void btnPickMatchlineBlock_Click(object sender, EventArgs e)
		{
			try
			{
				ControlsHelpers.SelectBlock(this, this.cmbMatchlineBlock, true);
			}
			catch (System.Exception ex)
			{
				Common.ShowException(ex, "selecting a block", this);
				return;
			}
		}

		private void cmbMatchlineBlock_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				// Refills the attribute lists whenever the matchline block changes. The station,
				// sheet name and sheet number lists use the block's attribute prompts.
				AutoCADBlockDefinition matchlineBlockDef = SheetGenerator.GetBlockDefinition(this.Document.Database, this.cmbMatchlineBlock.Text);
				List<string> attributes = SheetGenerator.GetAttributePrompts(this.Document, matchlineBlockDef.Id);

				ControlsHelpers.SetComboboxItems(this.cmbStationAttributeName, attributes, true);
				ControlsHelpers.SetComboboxItems(this.cmbAdjacentSheetNameAttributeName, attributes, true);
				ControlsHelpers.SetComboboxItems(this.cmbAdjacentSheetNumberAttributeName, attributes, true);

				// The dynamic-block query runs under a document lock, because the form works
				// outside a command.
				using (this.Document.LockDocument())
				{
					ControlsHelpers.SetComboboxItems(this.cmbFlipStateAttributeName, SheetGenerator.GetDynamicBiStateAttributes(this.Document, matchlineBlockDef.Id, null), true);
				}
			}
			catch (System.Exception ex)
			{
				Common.ShowException(ex, "updating list of block attributes", this);
				return;
			}
		}

		private void btnCheckAllProfiles_Click(object sender, EventArgs e)
		{
			try
			{
				for (int i = 0; i < this.clbMatchlineTextProfiles.Items.Count; i++)
				{
					this.clbMatchlineTextProfiles.SetItemChecked(i, true);
				}
			}
			catch { }
		}

		private void btnCheckNoneProfiles_Click(object sender, EventArgs e)
		{
			try
			{
				for (int i = 0; i < this.clbMatchlineTextProfiles.Items.Count; i++)
				{
					this.clbMatchlineTextProfiles.SetItemChecked(i, false);
				}
			}
			catch { }
		}

		private void btnCheckAllNetworks_Click(object sender, EventArgs e)
		{
			try
			{
				for (int i = 0; i < this.clbMatchlineTextPipeNetworks.Items.Count; i++)
				{
					this.clbMatchlineTextPipeNetworks.SetItemChecked(i, true);
				}
			}
			catch { }
		}

		private void btnCheckNoneNetworks_Click(object sender, EventArgs e)
		{
			try
			{
				for (int i = 0; i < this.clbMatchlineTextPipeNetworks.Items.Count; i++)
				{
					this.clbMatchlineTextPipeNetworks.SetItemChecked(i, false);
				}
			}
			catch { }
		}

		private void btnPickMatchlineBlockLayer_Click(object sender, EventArgs e)
		{
			try
			{
				ControlsHelpers.SelectLayer(this, this.cmbMatchlineBlockLayer, false);
			}
			catch (System.Exception ex)
			{
				Common.ShowException(ex, "selecting matchline block layer", this);
				return;
			}
		}

		private void btnCreateLayerForMatchlineBlock_Click(object sender, EventArgs e)
		{
			try
			{
				// The new layer is offered to all three layer combos, so each list includes it.
				ControlsHelpers.SelectNewLayer(this, new List<System.Windows.Forms.ComboBox> { this.cmbMatchlineBlockLayer,
																							   this.cmbPlanViewshapeLayer,
																							   this.cmbProfileViewshapeLayer }, true);
			}
			catch (System.Exception ex)
			{
				Common.ShowException(ex, "creating a layer for print area blocks", this);
				return;
			}
		}

		private void rbtDrawingSheetSet_CheckedChanged(object sender, EventArgs e)
		{
			EnabledOrDisabledLayoutStorageCtrls();
		}

		/// <summary>
		/// Paints the default cell first and then draws the 16x16 zoom icon centred in it. For
		/// example, a 75x22 cell at (300, 40) places the icon at (329, 43) using integer division.
		/// </summary>
		private void dgvViewshapes_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
		{
			if (e.RowIndex < 0)
			{
				// Skip header row
				return;
			}

			// Custom draw the zoom cell
			if (e.ColumnIndex == this.dgvViewshapes.Columns["dgvcZoom"].Index)
			{
				e.Paint(e.CellBounds, DataGridViewPaintParts.All);
				int toolImageWidth = TELBEZO.CIM.SheetGenerator.Properties.Resources.Zoom_16x16.Width;
				int toolImageHeight = TELBEZO.CIM.SheetGenerator.Properties.Resources.Zoom_16x16.Height;
				int activeImageX = e.CellBounds.Left + (e.CellBounds.Width - toolImageWidth) / 2;
				int activeImageY = e.CellBounds.Top + (e.CellBounds.Height - toolImageHeight) / 2;

				e.Graphics.DrawImage(TELBEZO.CIM.SheetGenerator.Properties.Resources.Zoom_16x16, new Rectangle(activeImageX, activeImageY, toolImageWidth, toolImageHeight));

				// Adjust column size to match column image
				this.dgvViewshapes.Columns[e.ColumnIndex].Width = 75;
				e.Handled = true;
			}
		}

		private void dgvViewshapes_CellClick(object sender, DataGridViewCellEventArgs e)
		{
			if (e.RowIndex < 0)
			{
				// Skip header row
				return;
			}

			// Row index -1 is the header, which is filtered out above. Only clicks in the zoom
			// column zoom.
			if (e.ColumnIndex == this.dgvViewshapes.Columns["dgvcZoom"].Index)
			{
				ZoomObject(this.dgvViewshapes.Rows[e.RowIndex]);
			}
		}

		/// <summary>
		/// Highlights the object stored in column 0, the hidden object column, of the first
		/// selected row.
		/// </summary>
		private void dgvViewshapes_SelectionChanged(object sender, EventArgs e)
		{
			ClearHighlights();

			if (this.dgvViewshapes.SelectedRows.Count > 0 &&
				this.dgvViewshapes.SelectedRows[0].Cells[0].Value is SheetGeneratorPolyline sourceViewshape)
			{
				using (this.Document.LockDocument())
				{
					// The entity is opened only for reading. The transaction is never committed,
					// so it is simply discarded when disposed.
					using (Transaction tr = this.Document.Database.TransactionManager.StartTransaction())
					{
						Entity ent = tr.GetObject(sourceViewshape.Id, OpenMode.ForRead) as Entity;
						TransientGraphicsHighligher.HighlightRegion(ent, 1, LineWeight.LineWeight200);
					}
				}
			}
		}

		#endregion

		#region Windows Form Designer generated code

		/// <summary>
		/// Holds components that need disposal, such as toolTip1.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the controls and wires the events. Grid column order matters, because rows are
		/// added by position and the selection handler reads cell 0. Sheet-set storage and Insert
		/// Matchline Blocks start checked, and layouts per drawing ranges from 1 to 255 with a
		/// default of 1.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CreateLayoutsForm));
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.tsBtnMenu = new System.Windows.Forms.ToolStripDropDownButton();
			this.tsmiNew = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiOpen = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiSave = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiSaveAs = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiPrint = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
			this.tsmiCut = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiCopy = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiPaste = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.tsmiOptions = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
			this.tsmiHelp = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiVideos = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiAbout = new System.Windows.Forms.ToolStripMenuItem();
			this.requestFeatureToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.reportBugToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiSuiteLicensing = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
			this.tsmiExit = new System.Windows.Forms.ToolStripMenuItem();
			this.tsbNew = new System.Windows.Forms.ToolStripButton();
			this.tsbOpen = new System.Windows.Forms.ToolStripButton();
			this.tsbSave = new System.Windows.Forms.ToolStripButton();
			this.tsbPrint = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
			this.tsbCut = new System.Windows.Forms.ToolStripButton();
			this.tsbCopy = new System.Windows.Forms.ToolStripButton();
			this.tsbPaste = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.tsbOptions = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.tsbHelp = new System.Windows.Forms.ToolStripButton();
			this.tsbVideos = new System.Windows.Forms.ToolStripButton();
			this.tsbSupport = new System.Windows.Forms.ToolStripButton();
			this.tsbAbout = new System.Windows.Forms.ToolStripButton();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.tspbMain = new System.Windows.Forms.ToolStripProgressBar();
			this.btnGoBack = new System.Windows.Forms.Button();
			this.btnProceed = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.wizardControl = new WizardControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.label1 = new System.Windows.Forms.Label();
			this.cmbAlignment = new System.Windows.Forms.ComboBox();
			this.btnPickProfileViewshapeLayer = new System.Windows.Forms.Button();
			this.btnPickPlanViewshapeLayer = new System.Windows.Forms.Button();
			this.cmbProfilePrintAreaBlock = new System.Windows.Forms.ComboBox();
			this.cmbPlanPrintAreaBlock = new System.Windows.Forms.ComboBox();
			this.label5 = new System.Windows.Forms.Label();
			this.btnPickProfilePrintAreaBlock = new System.Windows.Forms.Button();
			this.btnPickPlanPrintAreaBlock = new System.Windows.Forms.Button();
			this.cmbProfileViewshapeLayer = new System.Windows.Forms.ComboBox();
			this.cmbPlanViewshapeLayer = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.btnPickAlignment = new System.Windows.Forms.Button();
			this.label11 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.rbtProfileOnly = new System.Windows.Forms.RadioButton();
			this.rbtPlanOnly = new System.Windows.Forms.RadioButton();
			this.rbtProfileAndProfile = new System.Windows.Forms.RadioButton();
			this.rbtPlanAndPlan = new System.Windows.Forms.RadioButton();
			this.rbtPlanAndProfile = new System.Windows.Forms.RadioButton();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.dgvViewshapes = new System.Windows.Forms.DataGridView();
			this.dgvcViewshapeObject = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dgvcCreate = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.dgvcViewshapeStationRange = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dgvcOrder = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dgvcZoom = new System.Windows.Forms.DataGridViewButtonColumn();
			this.btnCheckAll = new System.Windows.Forms.Button();
			this.btnCheckNone = new System.Windows.Forms.Button();
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.chkInsertMatchlineBlocks = new System.Windows.Forms.CheckBox();
			this.pnlMatchlineBlocks = new System.Windows.Forms.Panel();
			this.btnCreateLayerForMatchlineBlock = new System.Windows.Forms.Button();
			this.cmbMatchlineBlockLayer = new System.Windows.Forms.ComboBox();
			this.btnPickMatchlineBlockLayer = new System.Windows.Forms.Button();
			this.label18 = new System.Windows.Forms.Label();
			this.chkLastMatchline = new System.Windows.Forms.CheckBox();
			this.chkFirstMatchline = new System.Windows.Forms.CheckBox();
			this.chkCreateProfileMatchlineBlocks = new System.Windows.Forms.CheckBox();
			this.pnlProfileMatchlineBlocks = new System.Windows.Forms.Panel();
			this.lblOffsetOrigin = new System.Windows.Forms.Label();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.label16 = new System.Windows.Forms.Label();
			this.clbMatchlineTextProfiles = new System.Windows.Forms.CheckedListBox();
			this.btnCheckNoneProfiles = new System.Windows.Forms.Button();
			this.btnCheckAllProfiles = new System.Windows.Forms.Button();
			this.label17 = new System.Windows.Forms.Label();
			this.clbMatchlineTextPipeNetworks = new System.Windows.Forms.CheckedListBox();
			this.btnCheckNoneNetworks = new System.Windows.Forms.Button();
			this.btnCheckAllNetworks = new System.Windows.Forms.Button();
			this.txtMatchlineHorizontalOffset = new System.Windows.Forms.TextBox();
			this.label19 = new System.Windows.Forms.Label();
			this.label20 = new System.Windows.Forms.Label();
			this.cmbMatchlineBlock = new System.Windows.Forms.ComboBox();
			this.label13 = new System.Windows.Forms.Label();
			this.cmbFlipStateAttributeName = new System.Windows.Forms.ComboBox();
			this.cmbAdjacentSheetNumberAttributeName = new System.Windows.Forms.ComboBox();
			this.label14 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.cmbAdjacentSheetNameAttributeName = new System.Windows.Forms.ComboBox();
			this.label15 = new System.Windows.Forms.Label();
			this.cmbStationAttributeName = new System.Windows.Forms.ComboBox();
			this.btnPickMatchlineBlock = new System.Windows.Forms.Button();
			this.cmbNorthArrowBlock = new System.Windows.Forms.ComboBox();
			this.btnPickNorthArrowBlock = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.tabPage4 = new System.Windows.Forms.TabPage();
			this.groupBox6 = new System.Windows.Forms.GroupBox();
			this.txtViewportScale = new System.Windows.Forms.TextBox();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.rbtDrawingSheetSet = new System.Windows.Forms.RadioButton();
			this.rbtCurrentDwg = new System.Windows.Forms.RadioButton();
			this.txtNewDrawingNameTemplate = new System.Windows.Forms.TextBox();
			this.btnEditDrawingNameTemplate = new System.Windows.Forms.Button();
			this.btnBrowseSheetSetFile = new System.Windows.Forms.Button();
			this.lblSheetSetFile = new System.Windows.Forms.Label();
			this.lblDrawingNameTemplate = new System.Windows.Forms.Label();
			this.lblSheetStorageLocation = new System.Windows.Forms.Label();
			this.lblDrawingSheetStorageLocation = new System.Windows.Forms.Label();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.txtLayoutNameTemplate = new System.Windows.Forms.TextBox();
			this.btnEditLayoutNameTemplate = new System.Windows.Forms.Button();
			this.nudLayoutsPerDrawing = new System.Windows.Forms.NumericUpDown();
			this.cmbLayout = new System.Windows.Forms.ComboBox();
			this.label8 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.toolStrip1.SuspendLayout();
			this.statusStrip1.SuspendLayout();
			this.wizardControl.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvViewshapes)).BeginInit();
			this.tabPage3.SuspendLayout();
			this.pnlMatchlineBlocks.SuspendLayout();
			this.pnlProfileMatchlineBlocks.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.tabPage4.SuspendLayout();
			this.groupBox6.SuspendLayout();
			this.groupBox5.SuspendLayout();
			this.groupBox4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudLayoutsPerDrawing)).BeginInit();
			this.SuspendLayout();
			// 
			// toolStrip1
			// 
			this.toolStrip1.BackColor = System.Drawing.Color.White;
			this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.tsBtnMenu,
			this.tsbNew,
			this.tsbOpen,
			this.tsbSave,
			this.tsbPrint,
			this.toolStripSeparator,
			this.tsbCut,
			this.tsbCopy,
			this.tsbPaste,
			this.toolStripSeparator2,
			this.tsbOptions,
			this.toolStripSeparator1,
			this.tsbHelp,
			this.tsbVideos,
			this.tsbSupport,
			this.tsbAbout});
			this.toolStrip1.Location = new System.Drawing.Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Padding = new System.Windows.Forms.Padding(0);
			this.toolStrip1.Size = new System.Drawing.Size(504, 43);
			this.toolStrip1.TabIndex = 11;
			this.toolStrip1.Text = "toolStrip1";
			// 
			// tsBtnMenu
			// 
			this.tsBtnMenu.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsBtnMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.tsmiNew,
			this.tsmiOpen,
			this.tsmiSave,
			this.tsmiSaveAs,
			this.tsmiPrint,
			this.toolStripSeparator8,
			this.tsmiCut,
			this.tsmiCopy,
			this.tsmiPaste,
			this.toolStripSeparator3,
			this.tsmiOptions,
			this.toolStripMenuItem1,
			this.tsmiHelp,
			this.tsmiVideos,
			this.tsmiAbout,
			this.requestFeatureToolStripMenuItem,
			this.reportBugToolStripMenuItem,
			this.tsmiSuiteLicensing,
			this.toolStripSeparator9,
			this.tsmiExit});
			this.tsBtnMenu.Image = ((System.Drawing.Image)(resources.GetObject("tsBtnMenu.Image")));
			this.tsBtnMenu.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.tsBtnMenu.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.tsBtnMenu.Name = "tsBtnMenu";
			this.tsBtnMenu.Padding = new System.Windows.Forms.Padding(2);
			this.tsBtnMenu.Size = new System.Drawing.Size(49, 40);
			// 
			// tsmiNew
			// 
			this.tsmiNew.Image = ((System.Drawing.Image)(resources.GetObject("tsmiNew.Image")));
			this.tsmiNew.Name = "tsmiNew";
			this.tsmiNew.Size = new System.Drawing.Size(158, 22);
			this.tsmiNew.Text = "New";
			this.tsmiNew.ToolTipText = "New";
			this.tsmiNew.Visible = false;
			// 
			// tsmiOpen
			// 
			this.tsmiOpen.Image = ((System.Drawing.Image)(resources.GetObject("tsmiOpen.Image")));
			this.tsmiOpen.Name = "tsmiOpen";
			this.tsmiOpen.Size = new System.Drawing.Size(158, 22);
			this.tsmiOpen.Text = "Open";
			this.tsmiOpen.ToolTipText = "Open";
			this.tsmiOpen.Visible = false;
			// 
			// tsmiSave
			// 
			this.tsmiSave.Image = ((System.Drawing.Image)(resources.GetObject("tsmiSave.Image")));
			this.tsmiSave.Name = "tsmiSave";
			this.tsmiSave.Size = new System.Drawing.Size(158, 22);
			this.tsmiSave.Text = "Save";
			this.tsmiSave.ToolTipText = "Save";
			this.tsmiSave.Visible = false;
			// 
			// tsmiSaveAs
			// 
			this.tsmiSaveAs.Name = "tsmiSaveAs";
			this.tsmiSaveAs.Size = new System.Drawing.Size(158, 22);
			this.tsmiSaveAs.Text = "Save As";
			this.tsmiSaveAs.ToolTipText = "Save As";
			this.tsmiSaveAs.Visible = false;
			// 
			// tsmiPrint
			// 
			this.tsmiPrint.Image = ((System.Drawing.Image)(resources.GetObject("tsmiPrint.Image")));
			this.tsmiPrint.Name = "tsmiPrint";
			this.tsmiPrint.Size = new System.Drawing.Size(158, 22);
			this.tsmiPrint.Text = "Print";
			this.tsmiPrint.ToolTipText = "Print";
			this.tsmiPrint.Visible = false;
			// 
			// toolStripSeparator8
			// 
			this.toolStripSeparator8.Name = "toolStripSeparator8";
			this.toolStripSeparator8.Size = new System.Drawing.Size(155, 6);
			this.toolStripSeparator8.Visible = false;
			// 
			// tsmiCut
			// 
			this.tsmiCut.Image = ((System.Drawing.Image)(resources.GetObject("tsmiCut.Image")));
			this.tsmiCut.Name = "tsmiCut";
			this.tsmiCut.Size = new System.Drawing.Size(158, 22);
			this.tsmiCut.Text = "Cut";
			this.tsmiCut.ToolTipText = "Cut";
			this.tsmiCut.Visible = false;
			// 
			// tsmiCopy
			// 
			this.tsmiCopy.Image = ((System.Drawing.Image)(resources.GetObject("tsmiCopy.Image")));
			this.tsmiCopy.Name = "tsmiCopy";
			this.tsmiCopy.Size = new System.Drawing.Size(158, 22);
			this.tsmiCopy.Text = "Copy";
			this.tsmiCopy.ToolTipText = "Copy";
			this.tsmiCopy.Visible = false;
			// 
			// tsmiPaste
			// 
			this.tsmiPaste.Image = ((System.Drawing.Image)(resources.GetObject("tsmiPaste.Image")));
			this.tsmiPaste.Name = "tsmiPaste";
			this.tsmiPaste.Size = new System.Drawing.Size(158, 22);
			this.tsmiPaste.Text = "Paste";
			this.tsmiPaste.ToolTipText = "Paste";
			this.tsmiPaste.Visible = false;
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(155, 6);
			this.toolStripSeparator3.Visible = false;
			// 
			// tsmiOptions
			// 
			this.tsmiOptions.Image = ((System.Drawing.Image)(resources.GetObject("tsmiOptions.Image")));
			this.tsmiOptions.Name = "tsmiOptions";
			this.tsmiOptions.Size = new System.Drawing.Size(158, 22);
			this.tsmiOptions.Text = "Options";
			this.tsmiOptions.ToolTipText = "Allows customizing the settings used by this add-in.";
			this.tsmiOptions.Click += new System.EventHandler(this.tsmiOptions_Click);
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new System.Drawing.Size(155, 6);
			// 
			// tsmiHelp
			// 
			this.tsmiHelp.Image = ((System.Drawing.Image)(resources.GetObject("tsmiHelp.Image")));
			this.tsmiHelp.Name = "tsmiHelp";
			this.tsmiHelp.Size = new System.Drawing.Size(158, 22);
			this.tsmiHelp.Text = "Help";
			this.tsmiHelp.ToolTipText = "Displays the user guide for this add-in.";
			this.tsmiHelp.Click += new System.EventHandler(this.tsmiHelp_Click);
			// 
			// tsmiVideos
			// 
			this.tsmiVideos.Image = ((System.Drawing.Image)(resources.GetObject("tsmiVideos.Image")));
			this.tsmiVideos.Name = "tsmiVideos";
			this.tsmiVideos.Size = new System.Drawing.Size(158, 22);
			this.tsmiVideos.Text = "Videos";
			this.tsmiVideos.Click += new System.EventHandler(this.tsbVideos_Click);
			// 
			// tsmiAbout
			// 
			this.tsmiAbout.Image = ((System.Drawing.Image)(resources.GetObject("tsmiAbout.Image")));
			this.tsmiAbout.Name = "tsmiAbout";
			this.tsmiAbout.Size = new System.Drawing.Size(158, 22);
			this.tsmiAbout.Text = "About";
			this.tsmiAbout.ToolTipText = "About this add-in.";
			this.tsmiAbout.Click += new System.EventHandler(this.tsmiAbout_Click);
			// 
			// requestFeatureToolStripMenuItem
			// 
			this.requestFeatureToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("requestFeatureToolStripMenuItem.Image")));
			this.requestFeatureToolStripMenuItem.Name = "requestFeatureToolStripMenuItem";
			this.requestFeatureToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
			this.requestFeatureToolStripMenuItem.Text = "Request Feature";
			this.requestFeatureToolStripMenuItem.Click += new System.EventHandler(this.requestFeatureToolStripMenuItem_Click);
			// 
			// reportBugToolStripMenuItem
			// 
			this.reportBugToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("reportBugToolStripMenuItem.Image")));
			this.reportBugToolStripMenuItem.Name = "reportBugToolStripMenuItem";
			this.reportBugToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
			this.reportBugToolStripMenuItem.Text = "Report Bug";
			this.reportBugToolStripMenuItem.Click += new System.EventHandler(this.reportBugToolStripMenuItem_Click);
			// 
			// tsmiSuiteLicensing
			// 
			this.tsmiSuiteLicensing.Image = ((System.Drawing.Image)(resources.GetObject("tsmiSuiteLicensing.Image")));
			this.tsmiSuiteLicensing.Name = "tsmiSuiteLicensing";
			this.tsmiSuiteLicensing.Size = new System.Drawing.Size(158, 22);
			this.tsmiSuiteLicensing.Text = "Suite Licensing";
			this.tsmiSuiteLicensing.ToolTipText = "View or change the licensing for this suite, including borrowing floating licenses.";
			this.tsmiSuiteLicensing.Click += new System.EventHandler(this.tsmiSuiteLicensing_Click);
			// 
			// toolStripSeparator9
			// 
			this.toolStripSeparator9.Name = "toolStripSeparator9";
			this.toolStripSeparator9.Size = new System.Drawing.Size(155, 6);
			// 
			// tsmiExit
			// 
			this.tsmiExit.Name = "tsmiExit";
			this.tsmiExit.Size = new System.Drawing.Size(158, 22);
			this.tsmiExit.Text = "Exit";
			this.tsmiExit.ToolTipText = "Closes this add-in.";
			this.tsmiExit.Click += new System.EventHandler(this.tsmiExit_Click);
			// 
			// tsbNew
			// 
			this.tsbNew.Image = ((System.Drawing.Image)(resources.GetObject("tsbNew.Image")));
			this.tsbNew.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbNew.Name = "tsbNew";
			this.tsbNew.Size = new System.Drawing.Size(51, 40);
			this.tsbNew.Text = "New";
			this.tsbNew.Visible = false;
			// 
			// tsbOpen
			// 
			this.tsbOpen.Image = ((System.Drawing.Image)(resources.GetObject("tsbOpen.Image")));
			this.tsbOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbOpen.Name = "tsbOpen";
			this.tsbOpen.Size = new System.Drawing.Size(56, 40);
			this.tsbOpen.Text = "Open";
			this.tsbOpen.Visible = false;
			// 
			// tsbSave
			// 
			this.tsbSave.Image = ((System.Drawing.Image)(resources.GetObject("tsbSave.Image")));
			this.tsbSave.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbSave.Name = "tsbSave";
			this.tsbSave.Size = new System.Drawing.Size(51, 40);
			this.tsbSave.Text = "Save";
			this.tsbSave.Visible = false;
			// 
			// tsbPrint
			// 
			this.tsbPrint.Image = ((System.Drawing.Image)(resources.GetObject("tsbPrint.Image")));
			this.tsbPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbPrint.Name = "tsbPrint";
			this.tsbPrint.Size = new System.Drawing.Size(52, 40);
			this.tsbPrint.Text = "Print";
			this.tsbPrint.Visible = false;
			// 
			// toolStripSeparator
			// 
			this.toolStripSeparator.Name = "toolStripSeparator";
			this.toolStripSeparator.Size = new System.Drawing.Size(6, 43);
			this.toolStripSeparator.Visible = false;
			// 
			// tsbCut
			// 
			this.tsbCut.Image = ((System.Drawing.Image)(resources.GetObject("tsbCut.Image")));
			this.tsbCut.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbCut.Name = "tsbCut";
			this.tsbCut.Size = new System.Drawing.Size(46, 40);
			this.tsbCut.Text = "Cut";
			this.tsbCut.Visible = false;
			// 
			// tsbCopy
			// 
			this.tsbCopy.Image = ((System.Drawing.Image)(resources.GetObject("tsbCopy.Image")));
			this.tsbCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbCopy.Name = "tsbCopy";
			this.tsbCopy.Size = new System.Drawing.Size(55, 40);
			this.tsbCopy.Text = "Copy";
			this.tsbCopy.Visible = false;
			// 
			// tsbPaste
			// 
			this.tsbPaste.Image = ((System.Drawing.Image)(resources.GetObject("tsbPaste.Image")));
			this.tsbPaste.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbPaste.Name = "tsbPaste";
			this.tsbPaste.Size = new System.Drawing.Size(55, 40);
			this.tsbPaste.Text = "Paste";
			this.tsbPaste.Visible = false;
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(6, 43);
			this.toolStripSeparator2.Visible = false;
			// 
			// tsbOptions
			// 
			this.tsbOptions.Image = ((System.Drawing.Image)(resources.GetObject("tsbOptions.Image")));
			this.tsbOptions.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbOptions.Name = "tsbOptions";
			this.tsbOptions.Size = new System.Drawing.Size(69, 40);
			this.tsbOptions.Text = "Options";
			this.tsbOptions.ToolTipText = "Allows customizing the settings used by this add-in.";
			this.tsbOptions.Click += new System.EventHandler(this.tsbOptions_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 43);
			// 
			// tsbHelp
			// 
			this.tsbHelp.Image = ((System.Drawing.Image)(resources.GetObject("tsbHelp.Image")));
			this.tsbHelp.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbHelp.Name = "tsbHelp";
			this.tsbHelp.Size = new System.Drawing.Size(52, 40);
			this.tsbHelp.Text = "Help";
			this.tsbHelp.ToolTipText = "Displays the user guide for this add-in.";
			this.tsbHelp.Click += new System.EventHandler(this.tsbHelp_Click);
			// 
			// tsbVideos
			// 
			this.tsbVideos.Image = ((System.Drawing.Image)(resources.GetObject("tsbVideos.Image")));
			this.tsbVideos.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbVideos.Name = "tsbVideos";
			this.tsbVideos.Size = new System.Drawing.Size(62, 40);
			this.tsbVideos.Text = "Videos";
			this.tsbVideos.Click += new System.EventHandler(this.tsbVideos_Click);
			// 
			// tsbSupport
			// 
			this.tsbSupport.Image = ((System.Drawing.Image)(resources.GetObject("tsbSupport.Image")));
			this.tsbSupport.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbSupport.Name = "tsbSupport";
			this.tsbSupport.Size = new System.Drawing.Size(69, 40);
			this.tsbSupport.Text = "Support";
			this.tsbSupport.Click += new System.EventHandler(this.tsbSupport_Click);
			// 
			// tsbAbout
			// 
			this.tsbAbout.Image = ((System.Drawing.Image)(resources.GetObject("tsbAbout.Image")));
			this.tsbAbout.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbAbout.Name = "tsbAbout";
			this.tsbAbout.Size = new System.Drawing.Size(60, 40);
			this.tsbAbout.Text = "About";
			this.tsbAbout.ToolTipText = "About this add-in.";
			this.tsbAbout.Click += new System.EventHandler(this.tsbAbout_Click);
			// 
			// statusStrip1
			// 
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.tspbMain});
			this.statusStrip1.Location = new System.Drawing.Point(0, 539);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(504, 22);
			this.statusStrip1.TabIndex = 10;
			this.statusStrip1.Text = "statusStrip1";
			// 
			// tspbMain
			// 
			this.tspbMain.Name = "tspbMain";
			this.tspbMain.Size = new System.Drawing.Size(200, 16);
			this.tspbMain.Visible = false;
			// 
			// btnGoBack
			// 
			this.btnGoBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnGoBack.Location = new System.Drawing.Point(266, 507);
			this.btnGoBack.Name = "btnGoBack";
			this.btnGoBack.Size = new System.Drawing.Size(70, 29);
			this.btnGoBack.TabIndex = 1;
			this.btnGoBack.Text = "Back";
			this.btnGoBack.UseVisualStyleBackColor = true;
			// 
			// btnProceed
			// 
			this.btnProceed.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnProceed.Location = new System.Drawing.Point(342, 507);
			this.btnProceed.Name = "btnProceed";
			this.btnProceed.Size = new System.Drawing.Size(70, 29);
			this.btnProceed.TabIndex = 2;
			this.btnProceed.Text = "Next";
			this.btnProceed.UseVisualStyleBackColor = true;
			this.btnProceed.Click += new System.EventHandler(this.btnProceed_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(418, 507);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(70, 29);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// wizardControl
			// 
			this.wizardControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.wizardControl.BackButton = this.btnGoBack;
			this.wizardControl.Controls.Add(this.tabPage1);
			this.wizardControl.Controls.Add(this.tabPage2);
			this.wizardControl.Controls.Add(this.tabPage3);
			this.wizardControl.Controls.Add(this.tabPage4);
			this.wizardControl.ForwardButton = this.btnProceed;
			this.wizardControl.Location = new System.Drawing.Point(12, 46);
			this.wizardControl.MinimumSize = new System.Drawing.Size(420, 380);
			this.wizardControl.Name = "wizardControl";
			this.wizardControl.SelectedIndex = 0;
			this.wizardControl.Size = new System.Drawing.Size(480, 460);
			this.wizardControl.TabIndex = 0;
			this.wizardControl.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.wizardControl_Selecting);
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.groupBox2);
			this.tabPage1.Controls.Add(this.groupBox3);
			this.tabPage1.Location = new System.Drawing.Point(4, 22);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage1.Size = new System.Drawing.Size(472, 434);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "tabPage1";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// groupBox2
			// 
			this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox2.Controls.Add(this.label1);
			this.groupBox2.Controls.Add(this.cmbAlignment);
			this.groupBox2.Controls.Add(this.btnPickProfileViewshapeLayer);
			this.groupBox2.Controls.Add(this.btnPickPlanViewshapeLayer);
			this.groupBox2.Controls.Add(this.cmbProfilePrintAreaBlock);
			this.groupBox2.Controls.Add(this.cmbPlanPrintAreaBlock);
			this.groupBox2.Controls.Add(this.label5);
			this.groupBox2.Controls.Add(this.btnPickProfilePrintAreaBlock);
			this.groupBox2.Controls.Add(this.btnPickPlanPrintAreaBlock);
			this.groupBox2.Controls.Add(this.cmbProfileViewshapeLayer);
			this.groupBox2.Controls.Add(this.cmbPlanViewshapeLayer);
			this.groupBox2.Controls.Add(this.label3);
			this.groupBox2.Controls.Add(this.btnPickAlignment);
			this.groupBox2.Controls.Add(this.label11);
			this.groupBox2.Controls.Add(this.label6);
			this.groupBox2.Location = new System.Drawing.Point(11, 152);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(449, 262);
			this.groupBox2.TabIndex = 1;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Source Objects";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(17, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(56, 13);
			this.label1.TabIndex = 17;
			this.label1.Text = "Alignment:";
			// 
			// cmbAlignment
			// 
			this.cmbAlignment.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.cmbAlignment.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbAlignment.FormattingEnabled = true;
			this.cmbAlignment.Location = new System.Drawing.Point(17, 35);
			this.cmbAlignment.Name = "cmbAlignment";
			this.cmbAlignment.Size = new System.Drawing.Size(382, 21);
			this.cmbAlignment.Sorted = true;
			this.cmbAlignment.TabIndex = 0;
			// 
			// btnPickProfileViewshapeLayer
			// 
			this.btnPickProfileViewshapeLayer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnPickProfileViewshapeLayer.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.btnPickProfileViewshapeLayer.Image = TELBEZO.CIM.SheetGenerator.Properties.Resources.Select_16x16;
			this.btnPickProfileViewshapeLayer.Location = new System.Drawing.Point(405, 174);
			this.btnPickProfileViewshapeLayer.Name = "btnPickProfileViewshapeLayer";
			this.btnPickProfileViewshapeLayer.Size = new System.Drawing.Size(28, 23);
			this.btnPickProfileViewshapeLayer.TabIndex = 7;
			this.toolTip1.SetToolTip(this.btnPickProfileViewshapeLayer, "Select an object in the drawing that is on the desired layer.");
			this.btnPickProfileViewshapeLayer.UseVisualStyleBackColor = true;
			this.btnPickProfileViewshapeLayer.Click += new System.EventHandler(this.btnPickViewshapeLayer_Click);
			// 
			// btnPickPlanViewshapeLayer
			// 
			this.btnPickPlanViewshapeLayer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnPickPlanViewshapeLayer.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.btnPickPlanViewshapeLayer.Image = TELBEZO.CIM.SheetGenerator.Properties.Resources.Select_16x16;
			this.btnPickPlanViewshapeLayer.Location = new System.Drawing.Point(405, 81);
			this.btnPickPlanViewshapeLayer.Name = "btnPickPlanViewshapeLayer";
			this.btnPickPlanViewshapeLayer.Size = new System.Drawing.Size(28, 23);
			this.btnPickPlanViewshapeLayer.TabIndex = 3;
			this.toolTip1.SetToolTip(this.btnPickPlanViewshapeLayer, "Select an object in the drawing that is on the desired layer.");
			this.btnPickPlanViewshapeLayer.UseVisualStyleBackColor = true;
			this.btnPickPlanViewshapeLayer.Click += new System.EventHandler(this.btnPickViewshapeLayer_Click);
			// 
			// cmbProfilePrintAreaBlock
			// 
			this.cmbProfilePrintAreaBlock.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.cmbProfilePrintAreaBlock.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbProfilePrintAreaBlock.FormattingEnabled = true;
			this.cmbProfilePrintAreaBlock.Location = new System.Drawing.Point(17, 223);
			this.cmbProfilePrintAreaBlock.Name = "cmbProfilePrintAreaBlock";
			this.cmbProfilePrintAreaBlock.Size = new System.Drawing.Size(382, 21);
			this.cmbProfilePrintAreaBlock.Sorted = true;
			this.cmbProfilePrintAreaBlock.TabIndex = 8;
			// 
			// cmbPlanPrintAreaBlock
			// 
			this.cmbPlanPrintAreaBlock.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.cmbPlanPrintAreaBlock.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbPlanPrintAreaBlock.FormattingEnabled = true;
			this.cmbPlanPrintAreaBlock.Location = new System.Drawing.Point(17, 129);
			this.cmbPlanPrintAreaBlock.Name = "cmbPlanPrintAreaBlock";
			this.cmbPlanPrintAreaBlock.Size = new System.Drawing.Size(382, 21);
			this.cmbPlanPrintAreaBlock.Sorted = true;
			this.cmbPlanPrintAreaBlock.TabIndex = 4;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(17, 111);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(110, 13);
			this.label5.TabIndex = 18;
			this.label5.Text = "Plan Print Area Block:";
			// 
			// btnPickProfilePrintAreaBlock
			// 
			this.btnPickProfilePrintAreaBlock.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnPickProfilePrintAreaBlock.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.btnPickProfilePrintAreaBlock.Image = TELBEZO.CIM.SheetGenerator.Properties.Resources.Select_16x16;
			this.btnPickProfilePrintAreaBlock.Location = new System.Drawing.Point(405, 222);
			this.btnPickProfilePrintAreaBlock.Name = "btnPickProfilePrintAreaBlock";
			this.btnPickProfilePrintAreaBlock.Size = new System.Drawing.Size(28, 23);
			this.btnPickProfilePrintAreaBlock.TabIndex = 9;
			this.toolTip1.SetToolTip(this.btnPickProfilePrintAreaBlock, "Select a block from the drawing to use as the profile print area block.");
			this.btnPickProfilePrintAreaBlock.UseVisualStyleBackColor = true;
			this.btnPickProfilePrintAreaBlock.Click += new System.EventHandler(this.btnPickProfilePrintAreaBlock_Click);
			// 
			// btnPickPlanPrintAreaBlock
			// 
			this.btnPickPlanPrintAreaBlock.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnPickPlanPrintAreaBlock.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.btnPickPlanPrintAreaBlock.Image = TELBEZO.CIM.SheetGenerator.Properties.Resources.Select_16x16;
			this.btnPickPlanPrintAreaBlock.Location = new System.Drawing.Point(405, 128);
			this.btnPickPlanPrintAreaBlock.Name = "btnPickPlanPrintAreaBlock";
			this.btnPickPlanPrintAreaBlock.Size = new System.Drawing.Size(28, 23);
			this.btnPickPlanPrintAreaBlock.TabIndex = 5;
			this.toolTip1.SetToolTip(this.btnPickPlanPrintAreaBlock, "Select a block from the drawing to use as the plan print area block.");
			this.btnPickPlanPrintAreaBlock.UseVisualStyleBackColor = true;
			this.btnPickPlanPrintAreaBlock.Click += new System.EventHandler(this.btnPickPlanPrintAreaBlock_Click);
			// 
			// cmbProfileViewshapeLayer
			// 
			this.cmbProfileViewshapeLayer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.cmbProfileViewshapeLayer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbProfileViewshapeLayer.FormattingEnabled = true;
			this.cmbProfileViewshapeLayer.Location = new System.Drawing.Point(17, 175);
			this.cmbProfileViewshapeLayer.Name = "cmbProfileViewshapeLayer";
			this.cmbProfileViewshapeLayer.Size = new System.Drawing.Size(382, 21);
			this.cmbProfileViewshapeLayer.Sorted = true;
			this.cmbProfileViewshapeLayer.TabIndex = 6;
			// 
			// cmbPlanViewshapeLayer
			// 
			this.cmbPlanViewshapeLayer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.cmbPlanViewshapeLayer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbPlanViewshapeLayer.FormattingEnabled = true;
			this.cmbPlanViewshapeLayer.Location = new System.Drawing.Point(17, 82);
			this.cmbPlanViewshapeLayer.Name = "cmbPlanViewshapeLayer";
			this.cmbPlanViewshapeLayer.Size = new System.Drawing.Size(382, 21);
			this.cmbPlanViewshapeLayer.Sorted = true;
			this.cmbPlanViewshapeLayer.TabIndex = 2;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(17, 205);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(118, 13);
			this.label3.TabIndex = 18;
			this.label3.Text = "Profile Print Area Block:";
			// 
			// btnPickAlignment
			// 
			this.btnPickAlignment.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnPickAlignment.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.btnPickAlignment.Image = TELBEZO.CIM.SheetGenerator.Properties.Resources.Select_16x16;
			this.btnPickAlignment.Location = new System.Drawing.Point(405, 34);
			this.btnPickAlignment.Name = "btnPickAlignment";
			this.btnPickAlignment.Size = new System.Drawing.Size(28, 23);
			this.btnPickAlignment.TabIndex = 1;
			this.toolTip1.SetToolTip(this.btnPickAlignment, "Select alignment.");
			this.btnPickAlignment.UseVisualStyleBackColor = true;
			this.btnPickAlignment.Click += new System.EventHandler(this.btnPickAlignment_Click);
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Location = new System.Drawing.Point(16, 158);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(123, 13);
			this.label11.TabIndex = 19;
			this.label11.Text = "Profile Viewshape Layer:";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(16, 65);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(115, 13);
			this.label6.TabIndex = 19;
			this.label6.Text = "Plan Viewshape Layer:";
			// 
			// groupBox3
			// 
			this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox3.Controls.Add(this.rbtProfileOnly);
			this.groupBox3.Controls.Add(this.rbtPlanOnly);
			this.groupBox3.Controls.Add(this.rbtProfileAndProfile);
			this.groupBox3.Controls.Add(this.rbtPlanAndPlan);
			this.groupBox3.Controls.Add(this.rbtPlanAndProfile);
			this.groupBox3.Location = new System.Drawing.Point(11, 10);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(449, 136);
			this.groupBox3.TabIndex = 0;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Sheet Configuration";
			// 
			// rbtProfileOnly
			// 
			this.rbtProfileOnly.AutoSize = true;
			this.rbtProfileOnly.Location = new System.Drawing.Point(20, 110);
			this.rbtProfileOnly.Name = "rbtProfileOnly";
			this.rbtProfileOnly.Size = new System.Drawing.Size(78, 17);
			this.rbtProfileOnly.TabIndex = 4;
			this.rbtProfileOnly.TabStop = true;
			this.rbtProfileOnly.Text = "Profile Only";
			this.rbtProfileOnly.UseVisualStyleBackColor = true;
			this.rbtProfileOnly.CheckedChanged += new System.EventHandler(this.CheckBoxOrRadioButton_CheckedChanged);
			// 
			// rbtPlanOnly
			// 
			this.rbtPlanOnly.AutoSize = true;
			this.rbtPlanOnly.Location = new System.Drawing.Point(20, 87);
			this.rbtPlanOnly.Name = "rbtPlanOnly";
			this.rbtPlanOnly.Size = new System.Drawing.Size(70, 17);
			this.rbtPlanOnly.TabIndex = 3;
			this.rbtPlanOnly.TabStop = true;
			this.rbtPlanOnly.Text = "Plan Only";
			this.rbtPlanOnly.UseVisualStyleBackColor = true;
			this.rbtPlanOnly.CheckedChanged += new System.EventHandler(this.CheckBoxOrRadioButton_CheckedChanged);
			// 
			// rbtProfileAndProfile
			// 
			this.rbtProfileAndProfile.AutoSize = true;
			this.rbtProfileAndProfile.Location = new System.Drawing.Point(20, 64);
			this.rbtProfileAndProfile.Name = "rbtProfileAndProfile";
			this.rbtProfileAndProfile.Size = new System.Drawing.Size(107, 17);
			this.rbtProfileAndProfile.TabIndex = 2;
			this.rbtProfileAndProfile.TabStop = true;
			this.rbtProfileAndProfile.Text = "Profile and Profile";
			this.rbtProfileAndProfile.UseVisualStyleBackColor = true;
			this.rbtProfileAndProfile.CheckedChanged += new System.EventHandler(this.CheckBoxOrRadioButton_CheckedChanged);
			// 
			// rbtPlanAndPlan
			// 
			this.rbtPlanAndPlan.AutoSize = true;
			this.rbtPlanAndPlan.Location = new System.Drawing.Point(20, 41);
			this.rbtPlanAndPlan.Name = "rbtPlanAndPlan";
			this.rbtPlanAndPlan.Size = new System.Drawing.Size(91, 17);
			this.rbtPlanAndPlan.TabIndex = 1;
			this.rbtPlanAndPlan.TabStop = true;
			this.rbtPlanAndPlan.Text = "Plan and Plan";
			this.rbtPlanAndPlan.UseVisualStyleBackColor = true;
			this.rbtPlanAndPlan.CheckedChanged += new System.EventHandler(this.CheckBoxOrRadioButton_CheckedChanged);
			// 
			// rbtPlanAndProfile
			// 
			this.rbtPlanAndProfile.AutoSize = true;
			this.rbtPlanAndProfile.Location = new System.Drawing.Point(20, 18);
			this.rbtPlanAndProfile.Name = "rbtPlanAndProfile";
			this.rbtPlanAndProfile.Size = new System.Drawing.Size(99, 17);
			this.rbtPlanAndProfile.TabIndex = 0;
			this.rbtPlanAndProfile.TabStop = true;
			this.rbtPlanAndProfile.Text = "Plan and Profile";
			this.rbtPlanAndProfile.UseVisualStyleBackColor = true;
			this.rbtPlanAndProfile.CheckedChanged += new System.EventHandler(this.CheckBoxOrRadioButton_CheckedChanged);
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.groupBox1);
			this.tabPage2.Location = new System.Drawing.Point(4, 22);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage2.Size = new System.Drawing.Size(472, 434);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "tabPage2";
			this.tabPage2.UseVisualStyleBackColor = true;
			// 
			// groupBox1
			// 
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox1.Controls.Add(this.dgvViewshapes);
			this.groupBox1.Controls.Add(this.btnCheckAll);
			this.groupBox1.Controls.Add(this.btnCheckNone);
			this.groupBox1.Location = new System.Drawing.Point(6, 8);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(460, 420);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Layouts to Create";
			// 
			// dgvViewshapes
			// 
			this.dgvViewshapes.AllowUserToAddRows = false;
			this.dgvViewshapes.AllowUserToDeleteRows = false;
			this.dgvViewshapes.AllowUserToResizeColumns = false;
			this.dgvViewshapes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.dgvViewshapes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvViewshapes.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.dgvcViewshapeObject,
			this.dgvcCreate,
			this.dgvcViewshapeStationRange,
			this.dgvcOrder,
			this.dgvcZoom});
			this.dgvViewshapes.Location = new System.Drawing.Point(6, 57);
			this.dgvViewshapes.Name = "dgvViewshapes";
			this.dgvViewshapes.RowHeadersVisible = false;
			this.dgvViewshapes.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dgvViewshapes.Size = new System.Drawing.Size(448, 357);
			this.dgvViewshapes.TabIndex = 2;
			this.dgvViewshapes.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvViewshapes_CellClick);
			this.dgvViewshapes.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dgvViewshapes_CellPainting);
			// 
			// dgvcViewshapeObject
			// 
			this.dgvcViewshapeObject.HeaderText = "Viewshape";
			this.dgvcViewshapeObject.Name = "dgvcViewshapeObject";
			this.dgvcViewshapeObject.ReadOnly = true;
			this.dgvcViewshapeObject.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.dgvcViewshapeObject.Visible = false;
			// 
			// dgvcCreate
			// 
			this.dgvcCreate.HeaderText = "Create";
			this.dgvcCreate.Name = "dgvcCreate";
			this.dgvcCreate.Width = 50;
			// 
			// dgvcViewshapeStationRange
			// 
			this.dgvcViewshapeStationRange.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.dgvcViewshapeStationRange.HeaderText = "Viewshape Station Range";
			this.dgvcViewshapeStationRange.Name = "dgvcViewshapeStationRange";
			this.dgvcViewshapeStationRange.ReadOnly = true;
			this.dgvcViewshapeStationRange.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// dgvcOrder
			// 
			this.dgvcOrder.HeaderText = "Order";
			this.dgvcOrder.Name = "dgvcOrder";
			this.dgvcOrder.ReadOnly = true;
			this.dgvcOrder.Visible = false;
			// 
			// dgvcZoom
			// 
			this.dgvcZoom.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			this.dgvcZoom.HeaderText = "Zoom";
			this.dgvcZoom.Name = "dgvcZoom";
			this.dgvcZoom.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.dgvcZoom.Width = 50;
			// 
			// btnCheckAll
			// 
			this.btnCheckAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCheckAll.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnCheckAll.BackgroundImage")));
			this.btnCheckAll.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.btnCheckAll.Location = new System.Drawing.Point(396, 19);
			this.btnCheckAll.Name = "btnCheckAll";
			this.btnCheckAll.Size = new System.Drawing.Size(28, 23);
			this.btnCheckAll.TabIndex = 0;
			this.toolTip1.SetToolTip(this.btnCheckAll, "Select all layouts.");
			this.btnCheckAll.UseVisualStyleBackColor = true;
			this.btnCheckAll.Click += new System.EventHandler(this.btnCheckUncheckAll_Click);
			// 
			// btnCheckNone
			// 
			this.btnCheckNone.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCheckNone.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnCheckNone.BackgroundImage")));
			this.btnCheckNone.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.btnCheckNone.Location = new System.Drawing.Point(426, 19);
			this.btnCheckNone.Name = "btnCheckNone";
			this.btnCheckNone.Size = new System.Drawing.Size(28, 23);
			this.btnCheckNone.TabIndex = 1;
			this.toolTip1.SetToolTip(this.btnCheckNone, "Deselect all layouts.");
			this.btnCheckNone.UseVisualStyleBackColor = true;
			this.btnCheckNone.Click += new System.EventHandler(this.btnCheckUncheckAll_Click);
			// 
			// tabPage3
			// 
			this.tabPage3.Controls.Add(this.chkInsertMatchlineBlocks);
			this.tabPage3.Controls.Add(this.pnlMatchlineBlocks);
			this.tabPage3.Controls.Add(this.cmbNorthArrowBlock);
			this.tabPage3.Controls.Add(this.btnPickNorthArrowBlock);
			this.tabPage3.Controls.Add(this.label2);
			this.tabPage3.Location = new System.Drawing.Point(4, 22);
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage3.Size = new System.Drawing.Size(472, 434);
			this.tabPage3.TabIndex = 3;
			this.tabPage3.Text = "tabPage3";
			this.tabPage3.UseVisualStyleBackColor = true;
			// 
			// chkInsertMatchlineBlocks
			// 
			this.chkInsertMatchlineBlocks.AutoSize = true;
			this.chkInsertMatchlineBlocks.Checked = true;
			this.chkInsertMatchlineBlocks.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkInsertMatchlineBlocks.Location = new System.Drawing.Point(22, 61);
			this.chkInsertMatchlineBlocks.Name = "chkInsertMatchlineBlocks";
			this.chkInsertMatchlineBlocks.Size = new System.Drawing.Size(136, 17);
			this.chkInsertMatchlineBlocks.TabIndex = 27;
			this.chkInsertMatchlineBlocks.Text = "Insert Matchline Blocks";
			this.chkInsertMatchlineBlocks.UseVisualStyleBackColor = true;
			this.chkInsertMatchlineBlocks.CheckedChanged += new System.EventHandler(this.CheckBoxOrRadioButton_CheckedChanged);
			// 
			// pnlMatchlineBlocks
			// 
			this.pnlMatchlineBlocks.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.pnlMatchlineBlocks.Controls.Add(this.btnCreateLayerForMatchlineBlock);
			this.pnlMatchlineBlocks.Controls.Add(this.cmbMatchlineBlockLayer);
			this.pnlMatchlineBlocks.Controls.Add(this.btnPickMatchlineBlockLayer);
			this.pnlMatchlineBlocks.Controls.Add(this.label18);
			this.pnlMatchlineBlocks.Controls.Add(this.chkLastMatchline);
			this.pnlMatchlineBlocks.Controls.Add(this.chkFirstMatchline);
			this.pnlMatchlineBlocks.Controls.Add(this.chkCreateProfileMatchlineBlocks);
			this.pnlMatchlineBlocks.Controls.Add(this.pnlProfileMatchlineBlocks);
			this.pnlMatchlineBlocks.Controls.Add(this.cmbMatchlineBlock);
			this.pnlMatchlineBlocks.Controls.Add(this.label13);
			this.pnlMatchlineBlocks.Controls.Add(this.cmbFlipStateAttributeName);
			this.pnlMatchlineBlocks.Controls.Add(this.cmbAdjacentSheetNumberAttributeName);
			this.pnlMatchlineBlocks.Controls.Add(this.label14);
			this.pnlMatchlineBlocks.Controls.Add(this.label12);
			this.pnlMatchlineBlocks.Controls.Add(this.cmbAdjacentSheetNameAttributeName);
			this.pnlMatchlineBlocks.Controls.Add(this.label15);
			this.pnlMatchlineBlocks.Controls.Add(this.cmbStationAttributeName);
			this.pnlMatchlineBlocks.Controls.Add(this.btnPickMatchlineBlock);
			this.pnlMatchlineBlocks.Location = new System.Drawing.Point(8, 84);
			this.pnlMatchlineBlocks.Name = "pnlMatchlineBlocks";
			this.pnlMatchlineBlocks.Size = new System.Drawing.Size(453, 344);
			this.pnlMatchlineBlocks.TabIndex = 28;
			// 
			// btnCreateLayerForMatchlineBlock
			// 
			this.btnCreateLayerForMatchlineBlock.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCreateLayerForMatchlineBlock.Location = new System.Drawing.Point(359, 168);
			this.btnCreateLayerForMatchlineBlock.Name = "btnCreateLayerForMatchlineBlock";
			this.btnCreateLayerForMatchlineBlock.Size = new System.Drawing.Size(91, 23);
			this.btnCreateLayerForMatchlineBlock.TabIndex = 43;
			this.btnCreateLayerForMatchlineBlock.Text = "Create Layer...";
			this.btnCreateLayerForMatchlineBlock.UseVisualStyleBackColor = true;
			this.btnCreateLayerForMatchlineBlock.Click += new System.EventHandler(this.btnCreateLayerForMatchlineBlock_Click);
			// 
			// cmbMatchlineBlockLayer
			// 
			this.cmbMatchlineBlockLayer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.cmbMatchlineBlockLayer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbMatchlineBlockLayer.FormattingEnabled = true;
			this.cmbMatchlineBlockLayer.Location = new System.Drawing.Point(57, 169);
			this.cmbMatchlineBlockLayer.Name = "cmbMatchlineBlockLayer";
			this.cmbMatchlineBlockLayer.Size = new System.Drawing.Size(259, 21);
			this.cmbMatchlineBlockLayer.Sorted = true;
			this.cmbMatchlineBlockLayer.TabIndex = 41;
			// 
			// btnPickMatchlineBlockLayer
			// 
			this.btnPickMatchlineBlockLayer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnPickMatchlineBlockLayer.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.btnPickMatchlineBlockLayer.Image = TELBEZO.CIM.SheetGenerator.Properties.Resources.Select_16x16;
			this.btnPickMatchlineBlockLayer.Location = new System.Drawing.Point(324, 168);
			this.btnPickMatchlineBlockLayer.Name = "btnPickMatchlineBlockLayer";
			this.btnPickMatchlineBlockLayer.Size = new System.Drawing.Size(28, 23);
			this.btnPickMatchlineBlockLayer.TabIndex = 42;
			this.toolTip1.SetToolTip(this.btnPickMatchlineBlockLayer, "Select an object in the drawing that is on the desired layer.");
			this.btnPickMatchlineBlockLayer.UseVisualStyleBackColor = true;
			this.btnPickMatchlineBlockLayer.Click += new System.EventHandler(this.btnPickMatchlineBlockLayer_Click);
			// 
			// label18
			// 
			this.label18.AutoSize = true;
			this.label18.Location = new System.Drawing.Point(12, 172);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(36, 13);
			this.label18.TabIndex = 40;
			this.label18.Text = "Layer:";
			// 
			// chkLastMatchline
			// 
			this.chkLastMatchline.AutoSize = true;
			this.chkLastMatchline.Location = new System.Drawing.Point(222, 145);
			this.chkLastMatchline.Name = "chkLastMatchline";
			this.chkLastMatchline.Size = new System.Drawing.Size(144, 17);
			this.chkLastMatchline.TabIndex = 38;
			this.chkLastMatchline.Text = "Ending Station Matchline";
			this.chkLastMatchline.UseVisualStyleBackColor = true;
			// 
			// chkFirstMatchline
			// 
			this.chkFirstMatchline.AutoSize = true;
			this.chkFirstMatchline.Location = new System.Drawing.Point(15, 145);
			this.chkFirstMatchline.Name = "chkFirstMatchline";
			this.chkFirstMatchline.Size = new System.Drawing.Size(158, 17);
			this.chkFirstMatchline.TabIndex = 39;
			this.chkFirstMatchline.Text = "Beginning Station Matchline";
			this.chkFirstMatchline.UseVisualStyleBackColor = true;
			// 
			// chkCreateProfileMatchlineBlocks
			// 
			this.chkCreateProfileMatchlineBlocks.AutoSize = true;
			this.chkCreateProfileMatchlineBlocks.Location = new System.Drawing.Point(13, 198);
			this.chkCreateProfileMatchlineBlocks.Name = "chkCreateProfileMatchlineBlocks";
			this.chkCreateProfileMatchlineBlocks.Size = new System.Drawing.Size(168, 17);
			this.chkCreateProfileMatchlineBlocks.TabIndex = 29;
			this.chkCreateProfileMatchlineBlocks.Text = "Insert Profile Matchline Blocks";
			this.chkCreateProfileMatchlineBlocks.UseVisualStyleBackColor = true;
			this.chkCreateProfileMatchlineBlocks.CheckedChanged += new System.EventHandler(this.CheckBoxOrRadioButton_CheckedChanged);
			// 
			// pnlProfileMatchlineBlocks
			// 
			this.pnlProfileMatchlineBlocks.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.pnlProfileMatchlineBlocks.Controls.Add(this.lblOffsetOrigin);
			this.pnlProfileMatchlineBlocks.Controls.Add(this.splitContainer1);
			this.pnlProfileMatchlineBlocks.Controls.Add(this.txtMatchlineHorizontalOffset);
			this.pnlProfileMatchlineBlocks.Controls.Add(this.label19);
			this.pnlProfileMatchlineBlocks.Controls.Add(this.label20);
			this.pnlProfileMatchlineBlocks.Location = new System.Drawing.Point(3, 221);
			this.pnlProfileMatchlineBlocks.Name = "pnlProfileMatchlineBlocks";
			this.pnlProfileMatchlineBlocks.Size = new System.Drawing.Size(447, 121);
			this.pnlProfileMatchlineBlocks.TabIndex = 30;
			// 
			// lblOffsetOrigin
			// 
			this.lblOffsetOrigin.AutoSize = true;
			this.lblOffsetOrigin.Location = new System.Drawing.Point(122, 30);
			this.lblOffsetOrigin.Name = "lblOffsetOrigin";
			this.lblOffsetOrigin.Size = new System.Drawing.Size(197, 13);
			this.lblOffsetOrigin.TabIndex = 20;
			this.lblOffsetOrigin.Text = "From Profile View Start and End Stations";
			// 
			// splitContainer1
			// 
			this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.splitContainer1.Location = new System.Drawing.Point(117, 46);
			this.splitContainer1.Name = "splitContainer1";
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.label16);
			this.splitContainer1.Panel1.Controls.Add(this.clbMatchlineTextProfiles);
			this.splitContainer1.Panel1.Controls.Add(this.btnCheckNoneProfiles);
			this.splitContainer1.Panel1.Controls.Add(this.btnCheckAllProfiles);
			this.splitContainer1.Panel1MinSize = 150;
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.label17);
			this.splitContainer1.Panel2.Controls.Add(this.clbMatchlineTextPipeNetworks);
			this.splitContainer1.Panel2.Controls.Add(this.btnCheckNoneNetworks);
			this.splitContainer1.Panel2.Controls.Add(this.btnCheckAllNetworks);
			this.splitContainer1.Panel2MinSize = 150;
			this.splitContainer1.Size = new System.Drawing.Size(327, 75);
			this.splitContainer1.SplitterDistance = 155;
			this.splitContainer1.TabIndex = 19;
			// 
			// label16
			// 
			this.label16.AutoSize = true;
			this.label16.Location = new System.Drawing.Point(7, 4);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(44, 13);
			this.label16.TabIndex = 17;
			this.label16.Text = "Profiles:";
			// 
			// clbMatchlineTextProfiles
			// 
			this.clbMatchlineTextProfiles.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.clbMatchlineTextProfiles.FormattingEnabled = true;
			this.clbMatchlineTextProfiles.Location = new System.Drawing.Point(0, 24);
			this.clbMatchlineTextProfiles.Name = "clbMatchlineTextProfiles";
			this.clbMatchlineTextProfiles.Size = new System.Drawing.Size(152, 49);
			this.clbMatchlineTextProfiles.TabIndex = 3;
			// 
			// btnCheckNoneProfiles
			// 
			this.btnCheckNoneProfiles.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCheckNoneProfiles.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnCheckNoneProfiles.BackgroundImage")));
			this.btnCheckNoneProfiles.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.btnCheckNoneProfiles.Location = new System.Drawing.Point(124, 0);
			this.btnCheckNoneProfiles.Name = "btnCheckNoneProfiles";
			this.btnCheckNoneProfiles.Size = new System.Drawing.Size(28, 23);
			this.btnCheckNoneProfiles.TabIndex = 1;
			this.toolTip1.SetToolTip(this.btnCheckNoneProfiles, "Deselect all profiles");
			this.btnCheckNoneProfiles.UseVisualStyleBackColor = true;
			this.btnCheckNoneProfiles.Click += new System.EventHandler(this.btnCheckNoneProfiles_Click);
			// 
			// btnCheckAllProfiles
			// 
			this.btnCheckAllProfiles.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCheckAllProfiles.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnCheckAllProfiles.BackgroundImage")));
			this.btnCheckAllProfiles.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.btnCheckAllProfiles.Location = new System.Drawing.Point(92, 0);
			this.btnCheckAllProfiles.Name = "btnCheckAllProfiles";
			this.btnCheckAllProfiles.Size = new System.Drawing.Size(28, 23);
			this.btnCheckAllProfiles.TabIndex = 0;
			this.toolTip1.SetToolTip(this.btnCheckAllProfiles, "Select all profiles");
			this.btnCheckAllProfiles.UseVisualStyleBackColor = true;
			this.btnCheckAllProfiles.Click += new System.EventHandler(this.btnCheckAllProfiles_Click);
			// 
			// label17
			// 
			this.label17.AutoSize = true;
			this.label17.Location = new System.Drawing.Point(5, 5);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(55, 13);
			this.label17.TabIndex = 17;
			this.label17.Text = "Networks:";
			// 
			// clbMatchlineTextPipeNetworks
			// 
			this.clbMatchlineTextPipeNetworks.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.clbMatchlineTextPipeNetworks.FormattingEnabled = true;
			this.clbMatchlineTextPipeNetworks.Location = new System.Drawing.Point(3, 24);
			this.clbMatchlineTextPipeNetworks.Name = "clbMatchlineTextPipeNetworks";
			this.clbMatchlineTextPipeNetworks.Size = new System.Drawing.Size(162, 49);
			this.clbMatchlineTextPipeNetworks.TabIndex = 5;
			// 
			// btnCheckNoneNetworks
			// 
			this.btnCheckNoneNetworks.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCheckNoneNetworks.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnCheckNoneNetworks.BackgroundImage")));
			this.btnCheckNoneNetworks.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.btnCheckNoneNetworks.Location = new System.Drawing.Point(137, 0);
			this.btnCheckNoneNetworks.Name = "btnCheckNoneNetworks";
			this.btnCheckNoneNetworks.Size = new System.Drawing.Size(28, 23);
			this.btnCheckNoneNetworks.TabIndex = 1;
			this.toolTip1.SetToolTip(this.btnCheckNoneNetworks, "Deselect all networks.");
			this.btnCheckNoneNetworks.UseVisualStyleBackColor = true;
			this.btnCheckNoneNetworks.Click += new System.EventHandler(this.btnCheckNoneNetworks_Click);
			// 
			// btnCheckAllNetworks
			// 
			this.btnCheckAllNetworks.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCheckAllNetworks.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnCheckAllNetworks.BackgroundImage")));
			this.btnCheckAllNetworks.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.btnCheckAllNetworks.Location = new System.Drawing.Point(105, 0);
			this.btnCheckAllNetworks.Name = "btnCheckAllNetworks";
			this.btnCheckAllNetworks.Size = new System.Drawing.Size(28, 23);
			this.btnCheckAllNetworks.TabIndex = 0;
			this.toolTip1.SetToolTip(this.btnCheckAllNetworks, "Select all networks.");
			this.btnCheckAllNetworks.UseVisualStyleBackColor = true;
			this.btnCheckAllNetworks.Click += new System.EventHandler(this.btnCheckAllNetworks_Click);
			// 
			// txtMatchlineHorizontalOffset
			// 
			this.txtMatchlineHorizontalOffset.Location = new System.Drawing.Point(125, 7);
			this.txtMatchlineHorizontalOffset.Name = "txtMatchlineHorizontalOffset";
			this.txtMatchlineHorizontalOffset.Size = new System.Drawing.Size(75, 20);
			this.txtMatchlineHorizontalOffset.TabIndex = 6;
			// 
			// label19
			// 
			this.label19.AutoSize = true;
			this.label19.Location = new System.Drawing.Point(21, 10);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(88, 13);
			this.label19.TabIndex = 17;
			this.label19.Text = "Horizontal Offset:";
			// 
			// label20
			// 
			this.label20.Location = new System.Drawing.Point(25, 49);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(86, 74);
			this.label20.TabIndex = 17;
			this.label20.Text = "Vertical Placement - Center on or between Objects:";
			// 
			// cmbMatchlineBlock
			// 
			this.cmbMatchlineBlock.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.cmbMatchlineBlock.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbMatchlineBlock.FormattingEnabled = true;
			this.cmbMatchlineBlock.Location = new System.Drawing.Point(9, 5);
			this.cmbMatchlineBlock.Name = "cmbMatchlineBlock";
			this.cmbMatchlineBlock.Size = new System.Drawing.Size(407, 21);
			this.cmbMatchlineBlock.Sorted = true;
			this.cmbMatchlineBlock.TabIndex = 0;
			this.cmbMatchlineBlock.SelectedIndexChanged += new System.EventHandler(this.cmbMatchlineBlock_SelectedIndexChanged);
			// 
			// label13
			// 
			this.label13.AutoSize = true;
			this.label13.Location = new System.Drawing.Point(31, 35);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(43, 13);
			this.label13.TabIndex = 28;
			this.label13.Text = "Station:";
			// 
			// cmbFlipStateAttributeName
			// 
			this.cmbFlipStateAttributeName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.cmbFlipStateAttributeName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbFlipStateAttributeName.FormattingEnabled = true;
			this.cmbFlipStateAttributeName.Location = new System.Drawing.Point(211, 113);
			this.cmbFlipStateAttributeName.Name = "cmbFlipStateAttributeName";
			this.cmbFlipStateAttributeName.Size = new System.Drawing.Size(239, 21);
			this.cmbFlipStateAttributeName.Sorted = true;
			this.cmbFlipStateAttributeName.TabIndex = 5;
			// 
			// cmbAdjacentSheetNumberAttributeName
			// 
			this.cmbAdjacentSheetNumberAttributeName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.cmbAdjacentSheetNumberAttributeName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbAdjacentSheetNumberAttributeName.FormattingEnabled = true;
			this.cmbAdjacentSheetNumberAttributeName.Location = new System.Drawing.Point(211, 86);
			this.cmbAdjacentSheetNumberAttributeName.Name = "cmbAdjacentSheetNumberAttributeName";
			this.cmbAdjacentSheetNumberAttributeName.Size = new System.Drawing.Size(239, 21);
			this.cmbAdjacentSheetNumberAttributeName.Sorted = true;
			this.cmbAdjacentSheetNumberAttributeName.TabIndex = 4;
			// 
			// label14
			// 
			this.label14.AutoSize = true;
			this.label14.Location = new System.Drawing.Point(31, 62);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(114, 13);
			this.label14.TabIndex = 28;
			this.label14.Text = "Adjacent Sheet Name:";
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.Location = new System.Drawing.Point(30, 116);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(54, 13);
			this.label12.TabIndex = 28;
			this.label12.Text = "Flip State:";
			// 
			// cmbAdjacentSheetNameAttributeName
			// 
			this.cmbAdjacentSheetNameAttributeName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.cmbAdjacentSheetNameAttributeName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbAdjacentSheetNameAttributeName.FormattingEnabled = true;
			this.cmbAdjacentSheetNameAttributeName.Location = new System.Drawing.Point(211, 59);
			this.cmbAdjacentSheetNameAttributeName.Name = "cmbAdjacentSheetNameAttributeName";
			this.cmbAdjacentSheetNameAttributeName.Size = new System.Drawing.Size(239, 21);
			this.cmbAdjacentSheetNameAttributeName.Sorted = true;
			this.cmbAdjacentSheetNameAttributeName.TabIndex = 3;
			// 
			// label15
			// 
			this.label15.AutoSize = true;
			this.label15.Location = new System.Drawing.Point(30, 89);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(123, 13);
			this.label15.TabIndex = 28;
			this.label15.Text = "Adjacent Sheet Number:";
			// 
			// cmbStationAttributeName
			// 
			this.cmbStationAttributeName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.cmbStationAttributeName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbStationAttributeName.FormattingEnabled = true;
			this.cmbStationAttributeName.Location = new System.Drawing.Point(211, 32);
			this.cmbStationAttributeName.Name = "cmbStationAttributeName";
			this.cmbStationAttributeName.Size = new System.Drawing.Size(239, 21);
			this.cmbStationAttributeName.Sorted = true;
			this.cmbStationAttributeName.TabIndex = 2;
			// 
			// btnPickMatchlineBlock
			// 
			this.btnPickMatchlineBlock.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnPickMatchlineBlock.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.btnPickMatchlineBlock.Image = TELBEZO.CIM.SheetGenerator.Properties.Resources.Select_16x16;
			this.btnPickMatchlineBlock.Location = new System.Drawing.Point(422, 4);
			this.btnPickMatchlineBlock.Name = "btnPickMatchlineBlock";
			this.btnPickMatchlineBlock.Size = new System.Drawing.Size(28, 23);
			this.btnPickMatchlineBlock.TabIndex = 1;
			this.toolTip1.SetToolTip(this.btnPickMatchlineBlock, "Select a block from the drawing to use as the matchline block");
			this.btnPickMatchlineBlock.UseVisualStyleBackColor = true;
			this.btnPickMatchlineBlock.Click += new System.EventHandler(this.btnPickMatchlineBlock_Click);
			// 
			// cmbNorthArrowBlock
			// 
			this.cmbNorthArrowBlock.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.cmbNorthArrowBlock.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbNorthArrowBlock.FormattingEnabled = true;
			this.cmbNorthArrowBlock.Location = new System.Drawing.Point(17, 28);
			this.cmbNorthArrowBlock.Name = "cmbNorthArrowBlock";
			this.cmbNorthArrowBlock.Size = new System.Drawing.Size(407, 21);
			this.cmbNorthArrowBlock.Sorted = true;
			this.cmbNorthArrowBlock.TabIndex = 25;
			// 
			// btnPickNorthArrowBlock
			// 
			this.btnPickNorthArrowBlock.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnPickNorthArrowBlock.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.btnPickNorthArrowBlock.Image = TELBEZO.CIM.SheetGenerator.Properties.Resources.Select_16x16;
			this.btnPickNorthArrowBlock.Location = new System.Drawing.Point(430, 28);
			this.btnPickNorthArrowBlock.Name = "btnPickNorthArrowBlock";
			this.btnPickNorthArrowBlock.Size = new System.Drawing.Size(28, 23);
			this.btnPickNorthArrowBlock.TabIndex = 26;
			this.toolTip1.SetToolTip(this.btnPickNorthArrowBlock, "Select a block from the drawing to use as the north arrow block");
			this.btnPickNorthArrowBlock.UseVisualStyleBackColor = true;
			this.btnPickNorthArrowBlock.Click += new System.EventHandler(this.btnPickNorthArrowBlock_Click);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(23, 12);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(96, 13);
			this.label2.TabIndex = 29;
			this.label2.Text = "North Arrow Block:";
			// 
			// tabPage4
			// 
			this.tabPage4.Controls.Add(this.groupBox6);
			this.tabPage4.Controls.Add(this.groupBox5);
			this.tabPage4.Controls.Add(this.groupBox4);
			this.tabPage4.Location = new System.Drawing.Point(4, 22);
			this.tabPage4.Name = "tabPage4";
			this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage4.Size = new System.Drawing.Size(472, 434);
			this.tabPage4.TabIndex = 2;
			this.tabPage4.Text = "tabPage4";
			this.tabPage4.UseVisualStyleBackColor = true;
			// 
			// groupBox6
			// 
			this.groupBox6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox6.Controls.Add(this.txtViewportScale);
			this.groupBox6.Location = new System.Drawing.Point(10, 149);
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.Size = new System.Drawing.Size(456, 58);
			this.groupBox6.TabIndex = 2;
			this.groupBox6.TabStop = false;
			this.groupBox6.Text = "Viewport Scale";
			// 
			// txtViewportScale
			// 
			this.txtViewportScale.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.txtViewportScale.Location = new System.Drawing.Point(162, 23);
			this.txtViewportScale.Name = "txtViewportScale";
			this.txtViewportScale.Size = new System.Drawing.Size(244, 20);
			this.txtViewportScale.TabIndex = 2;
			// 
			// groupBox5
			// 
			this.groupBox5.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox5.Controls.Add(this.rbtDrawingSheetSet);
			this.groupBox5.Controls.Add(this.rbtCurrentDwg);
			this.groupBox5.Controls.Add(this.txtNewDrawingNameTemplate);
			this.groupBox5.Controls.Add(this.btnEditDrawingNameTemplate);
			this.groupBox5.Controls.Add(this.btnBrowseSheetSetFile);
			this.groupBox5.Controls.Add(this.lblSheetSetFile);
			this.groupBox5.Controls.Add(this.lblDrawingNameTemplate);
			this.groupBox5.Controls.Add(this.lblSheetStorageLocation);
			this.groupBox5.Controls.Add(this.lblDrawingSheetStorageLocation);
			this.groupBox5.Location = new System.Drawing.Point(10, 209);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(456, 219);
			this.groupBox5.TabIndex = 1;
			this.groupBox5.TabStop = false;
			this.groupBox5.Text = "Layout Storage";
			// 
			// rbtDrawingSheetSet
			// 
			this.rbtDrawingSheetSet.AutoSize = true;
			this.rbtDrawingSheetSet.Checked = true;
			this.rbtDrawingSheetSet.Location = new System.Drawing.Point(143, 21);
			this.rbtDrawingSheetSet.Name = "rbtDrawingSheetSet";
			this.rbtDrawingSheetSet.Size = new System.Drawing.Size(114, 17);
			this.rbtDrawingSheetSet.TabIndex = 26;
			this.rbtDrawingSheetSet.TabStop = true;
			this.rbtDrawingSheetSet.Text = "Drawing Sheet Set";
			this.rbtDrawingSheetSet.UseVisualStyleBackColor = true;
			this.rbtDrawingSheetSet.CheckedChanged += new System.EventHandler(this.rbtDrawingSheetSet_CheckedChanged);
			// 
			// rbtCurrentDwg
			// 
			this.rbtCurrentDwg.AutoSize = true;
			this.rbtCurrentDwg.Location = new System.Drawing.Point(23, 21);
			this.rbtCurrentDwg.Name = "rbtCurrentDwg";
			this.rbtCurrentDwg.Size = new System.Drawing.Size(101, 17);
			this.rbtCurrentDwg.TabIndex = 25;
			this.rbtCurrentDwg.Text = "Current Drawing";
			this.rbtCurrentDwg.UseVisualStyleBackColor = true;
			// 
			// txtNewDrawingNameTemplate
			// 
			this.txtNewDrawingNameTemplate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.txtNewDrawingNameTemplate.Location = new System.Drawing.Point(21, 70);
			this.txtNewDrawingNameTemplate.Name = "txtNewDrawingNameTemplate";
			this.txtNewDrawingNameTemplate.Size = new System.Drawing.Size(385, 20);
			this.txtNewDrawingNameTemplate.TabIndex = 0;
			// 
			// btnEditDrawingNameTemplate
			// 
			this.btnEditDrawingNameTemplate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnEditDrawingNameTemplate.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.btnEditDrawingNameTemplate.Location = new System.Drawing.Point(412, 68);
			this.btnEditDrawingNameTemplate.Name = "btnEditDrawingNameTemplate";
			this.btnEditDrawingNameTemplate.Size = new System.Drawing.Size(28, 23);
			this.btnEditDrawingNameTemplate.TabIndex = 1;
			this.btnEditDrawingNameTemplate.Text = "...";
			this.btnEditDrawingNameTemplate.UseVisualStyleBackColor = true;
			this.btnEditDrawingNameTemplate.Click += new System.EventHandler(this.btnEditDrawingNameTemplate_Click);
			// 
			// btnBrowseSheetSetFile
			// 
			this.btnBrowseSheetSetFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnBrowseSheetSetFile.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.btnBrowseSheetSetFile.Location = new System.Drawing.Point(412, 102);
			this.btnBrowseSheetSetFile.Name = "btnBrowseSheetSetFile";
			this.btnBrowseSheetSetFile.Size = new System.Drawing.Size(28, 23);
			this.btnBrowseSheetSetFile.TabIndex = 3;
			this.btnBrowseSheetSetFile.Text = "...";
			this.btnBrowseSheetSetFile.UseVisualStyleBackColor = true;
			this.btnBrowseSheetSetFile.Click += new System.EventHandler(this.btnBrowseSheetSetFile_Click);
			// 
			// lblSheetSetFile
			// 
			this.lblSheetSetFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.lblSheetSetFile.AutoEllipsis = true;
			this.lblSheetSetFile.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblSheetSetFile.Location = new System.Drawing.Point(21, 102);
			this.lblSheetSetFile.Name = "lblSheetSetFile";
			this.lblSheetSetFile.Size = new System.Drawing.Size(385, 23);
			this.lblSheetSetFile.TabIndex = 2;
			this.lblSheetSetFile.Text = "Sheet Set File";
			this.lblSheetSetFile.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblDrawingNameTemplate
			// 
			this.lblDrawingNameTemplate.AutoSize = true;
			this.lblDrawingNameTemplate.Location = new System.Drawing.Point(18, 50);
			this.lblDrawingNameTemplate.Name = "lblDrawingNameTemplate";
			this.lblDrawingNameTemplate.Size = new System.Drawing.Size(152, 13);
			this.lblDrawingNameTemplate.TabIndex = 24;
			this.lblDrawingNameTemplate.Text = "New Drawing Name Template:";
			// 
			// lblSheetStorageLocation
			// 
			this.lblSheetStorageLocation.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.lblSheetStorageLocation.AutoEllipsis = true;
			this.lblSheetStorageLocation.Location = new System.Drawing.Point(50, 156);
			this.lblSheetStorageLocation.Name = "lblSheetStorageLocation";
			this.lblSheetStorageLocation.Size = new System.Drawing.Size(370, 53);
			this.lblSheetStorageLocation.TabIndex = 24;
			this.lblSheetStorageLocation.Text = "?";
			// 
			// lblDrawingSheetStorageLocation
			// 
			this.lblDrawingSheetStorageLocation.AutoSize = true;
			this.lblDrawingSheetStorageLocation.Location = new System.Drawing.Point(36, 138);
			this.lblDrawingSheetStorageLocation.Name = "lblDrawingSheetStorageLocation";
			this.lblDrawingSheetStorageLocation.Size = new System.Drawing.Size(122, 13);
			this.lblDrawingSheetStorageLocation.TabIndex = 24;
			this.lblDrawingSheetStorageLocation.Text = "Sheet Storage Location:";
			// 
			// groupBox4
			// 
			this.groupBox4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox4.Controls.Add(this.txtLayoutNameTemplate);
			this.groupBox4.Controls.Add(this.btnEditLayoutNameTemplate);
			this.groupBox4.Controls.Add(this.nudLayoutsPerDrawing);
			this.groupBox4.Controls.Add(this.cmbLayout);
			this.groupBox4.Controls.Add(this.label8);
			this.groupBox4.Controls.Add(this.label7);
			this.groupBox4.Controls.Add(this.label4);
			this.groupBox4.Location = new System.Drawing.Point(10, 9);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(456, 139);
			this.groupBox4.TabIndex = 0;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "Layout Creation";
			// 
			// txtLayoutNameTemplate
			// 
			this.txtLayoutNameTemplate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.txtLayoutNameTemplate.Location = new System.Drawing.Point(162, 109);
			this.txtLayoutNameTemplate.Name = "txtLayoutNameTemplate";
			this.txtLayoutNameTemplate.Size = new System.Drawing.Size(244, 20);
			this.txtLayoutNameTemplate.TabIndex = 2;
			// 
			// btnEditLayoutNameTemplate
			// 
			this.btnEditLayoutNameTemplate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnEditLayoutNameTemplate.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.btnEditLayoutNameTemplate.Location = new System.Drawing.Point(412, 107);
			this.btnEditLayoutNameTemplate.Name = "btnEditLayoutNameTemplate";
			this.btnEditLayoutNameTemplate.Size = new System.Drawing.Size(28, 23);
			this.btnEditLayoutNameTemplate.TabIndex = 3;
			this.btnEditLayoutNameTemplate.Text = "...";
			this.btnEditLayoutNameTemplate.UseVisualStyleBackColor = true;
			this.btnEditLayoutNameTemplate.Click += new System.EventHandler(this.btnEditLayoutNameTemplate_Click);
			// 
			// nudLayoutsPerDrawing
			// 
			this.nudLayoutsPerDrawing.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.nudLayoutsPerDrawing.Location = new System.Drawing.Point(200, 79);
			this.nudLayoutsPerDrawing.Maximum = new decimal(new int[] {
			255,
			0,
			0,
			0});
			this.nudLayoutsPerDrawing.Minimum = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.nudLayoutsPerDrawing.Name = "nudLayoutsPerDrawing";
			this.nudLayoutsPerDrawing.Size = new System.Drawing.Size(206, 20);
			this.nudLayoutsPerDrawing.TabIndex = 1;
			this.nudLayoutsPerDrawing.Value = new decimal(new int[] {
			1,
			0,
			0,
			0});
			// 
			// cmbLayout
			// 
			this.cmbLayout.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.cmbLayout.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbLayout.FormattingEnabled = true;
			this.cmbLayout.Location = new System.Drawing.Point(21, 46);
			this.cmbLayout.Name = "cmbLayout";
			this.cmbLayout.Size = new System.Drawing.Size(385, 21);
			this.cmbLayout.Sorted = true;
			this.cmbLayout.TabIndex = 0;
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(36, 112);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(120, 13);
			this.label8.TabIndex = 24;
			this.label8.Text = "Layout Name Template:";
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(36, 81);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(107, 13);
			this.label7.TabIndex = 24;
			this.label7.Text = "Layouts per Drawing:";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(18, 24);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(99, 13);
			this.label4.TabIndex = 25;
			this.label4.Text = "Layout to Duplicate";
			// 
			// CreateLayoutsForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(504, 561);
			this.Controls.Add(this.wizardControl);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnProceed);
			this.Controls.Add(this.btnGoBack);
			this.Controls.Add(this.toolStrip1);
			this.Controls.Add(this.statusStrip1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(520, 600);
			this.Name = "CreateLayoutsForm";
			this.Text = "Create Layouts";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
			this.Shown += new System.EventHandler(this.MainForm_Shown);
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.wizardControl.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.tabPage2.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgvViewshapes)).EndInit();
			this.tabPage3.ResumeLayout(false);
			this.tabPage3.PerformLayout();
			this.pnlMatchlineBlocks.ResumeLayout(false);
			this.pnlMatchlineBlocks.PerformLayout();
			this.pnlProfileMatchlineBlocks.ResumeLayout(false);
			this.pnlProfileMatchlineBlocks.PerformLayout();
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel1.PerformLayout();
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.Panel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
			this.splitContainer1.ResumeLayout(false);
			this.tabPage4.ResumeLayout(false);
			this.groupBox6.ResumeLayout(false);
			this.groupBox6.PerformLayout();
			this.groupBox5.ResumeLayout(false);
			this.groupBox5.PerformLayout();
			this.groupBox4.ResumeLayout(false);
			this.groupBox4.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudLayoutsPerDrawing)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		/// <summary>
		/// One of the two public members among these control fields, along with statusStrip1.
		/// </summary>
		public System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.ToolStripDropDownButton tsBtnMenu;
		private System.Windows.Forms.ToolStripMenuItem tsmiNew;
		private System.Windows.Forms.ToolStripMenuItem tsmiOpen;
		private System.Windows.Forms.ToolStripMenuItem tsmiSave;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
		private System.Windows.Forms.ToolStripMenuItem tsmiAbout;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
		private System.Windows.Forms.ToolStripMenuItem tsmiExit;
		private System.Windows.Forms.ToolStripButton tsbNew;
		private System.Windows.Forms.ToolStripButton tsbOpen;
		private System.Windows.Forms.ToolStripButton tsbSave;
		private System.Windows.Forms.ToolStripButton tsbPrint;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator;
		private System.Windows.Forms.ToolStripButton tsbCut;
		private System.Windows.Forms.ToolStripButton tsbCopy;
		private System.Windows.Forms.ToolStripButton tsbPaste;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripButton tsbHelp;
		public System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.ToolStripMenuItem tsmiSaveAs;
		private System.Windows.Forms.ToolStripMenuItem tsmiPrint;
		private System.Windows.Forms.ToolStripMenuItem tsmiCut;
		private System.Windows.Forms.ToolStripMenuItem tsmiCopy;
		private System.Windows.Forms.ToolStripMenuItem tsmiPaste;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripMenuItem tsmiHelp;
		private System.Windows.Forms.ToolStripButton tsbAbout;
		private System.Windows.Forms.ToolStripMenuItem tsmiOptions;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
		private System.Windows.Forms.ToolStripButton tsbOptions;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		/// <summary>
		/// Hidden in the constructor when Common.AmIFree is true.
		/// </summary>
		private System.Windows.Forms.ToolStripMenuItem tsmiSuiteLicensing;
		private System.Windows.Forms.ToolStripMenuItem requestFeatureToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem reportBugToolStripMenuItem;
		/// <summary>
		/// Uses btnGoBack as its back button and btnProceed as its forward button. Its Selecting
		/// event drives the refresh of the viewshape grid.
		/// </summary>
		private WizardControl wizardControl;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.Button btnGoBack;
		private System.Windows.Forms.Button btnProceed;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// Read through its Text property as the alignment name when settings are gathered.
		/// </summary>
		private System.Windows.Forms.ComboBox cmbAlignment;
		private System.Windows.Forms.ComboBox cmbPlanPrintAreaBlock;
		private System.Windows.Forms.ComboBox cmbPlanViewshapeLayer;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Button btnPickAlignment;
		private System.Windows.Forms.Button btnPickPlanPrintAreaBlock;
		private System.Windows.Forms.Button btnPickPlanViewshapeLayer;
		private System.Windows.Forms.RadioButton rbtProfileAndProfile;
		private System.Windows.Forms.RadioButton rbtPlanAndPlan;
		private System.Windows.Forms.RadioButton rbtPlanAndProfile;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.ComboBox cmbProfilePrintAreaBlock;
		private System.Windows.Forms.Button btnPickProfilePrintAreaBlock;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.RadioButton rbtProfileOnly;
		private System.Windows.Forms.RadioButton rbtPlanOnly;
		private System.Windows.Forms.TabPage tabPage4;
		/// <summary>
		/// Each row holds one viewshape. It is filled only when the wizard enters page index 1.
		/// </summary>
		private System.Windows.Forms.DataGridView dgvViewshapes;
		private System.Windows.Forms.Button btnCheckAll;
		private System.Windows.Forms.Button btnCheckNone;
		private System.Windows.Forms.GroupBox groupBox5;
		private System.Windows.Forms.TextBox txtNewDrawingNameTemplate;
		private System.Windows.Forms.Button btnBrowseSheetSetFile;
		/// <summary>
		/// The Tag holds the full sheet set path and the text shows only the file name.
		/// </summary>
		private System.Windows.Forms.Label lblSheetSetFile;
		private System.Windows.Forms.Label lblDrawingNameTemplate;
		private System.Windows.Forms.Label lblDrawingSheetStorageLocation;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.TextBox txtLayoutNameTemplate;
		/// <summary>
		/// Limited to the range 1 to 255.
		/// </summary>
		private System.Windows.Forms.NumericUpDown nudLayoutsPerDrawing;
		/// <summary>
		/// Its items come from Layouts.GetLayouts, filtered by the current print-area block names.
		/// </summary>
		private System.Windows.Forms.ComboBox cmbLayout;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label4;
		/// <summary>
		/// Its text is checked as a directory path before creation in sheet-set mode.
		/// </summary>
		private System.Windows.Forms.Label lblSheetStorageLocation;
		private System.Windows.Forms.Button btnPickProfileViewshapeLayer;
		private System.Windows.Forms.ComboBox cmbProfileViewshapeLayer;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.ToolStripButton tsbSupport;
		private System.Windows.Forms.ToolStripMenuItem tsmiVideos;
		private System.Windows.Forms.Button btnEditLayoutNameTemplate;
		private System.Windows.Forms.Button btnEditDrawingNameTemplate;
		/// <summary>
		/// Controlled only through ShowProgress.
		/// </summary>
		private System.Windows.Forms.ToolStripProgressBar tspbMain;
		private System.Windows.Forms.TabPage tabPage3;
		private System.Windows.Forms.CheckBox chkInsertMatchlineBlocks;
		private System.Windows.Forms.Panel pnlMatchlineBlocks;
		/// <summary>
		/// Changing the selection refills the four attribute combos below it.
		/// </summary>
		private System.Windows.Forms.ComboBox cmbMatchlineBlock;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.ComboBox cmbFlipStateAttributeName;
		private System.Windows.Forms.ComboBox cmbAdjacentSheetNumberAttributeName;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.ComboBox cmbAdjacentSheetNameAttributeName;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.ComboBox cmbStationAttributeName;
		private System.Windows.Forms.Button btnPickMatchlineBlock;
		private System.Windows.Forms.ComboBox cmbNorthArrowBlock;
		private System.Windows.Forms.Button btnPickNorthArrowBlock;
		private System.Windows.Forms.Label label2;
		/// <summary>
		/// Enables pnlProfileMatchlineBlocks through EnableControls.
		/// </summary>
		private System.Windows.Forms.CheckBox chkCreateProfileMatchlineBlocks;
		private System.Windows.Forms.Panel pnlProfileMatchlineBlocks;
		private System.Windows.Forms.SplitContainer splitContainer1;
		/// <summary>
		/// Its checked names are stored as the matchline text profile names.
		/// </summary>
		private System.Windows.Forms.CheckedListBox clbMatchlineTextProfiles;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Button btnCheckNoneProfiles;
		private System.Windows.Forms.Button btnCheckAllProfiles;
		/// <summary>
		/// Its checked names are stored as the matchline text pipe network names.
		/// </summary>
		private System.Windows.Forms.CheckedListBox clbMatchlineTextPipeNetworks;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Button btnCheckNoneNetworks;
		private System.Windows.Forms.Button btnCheckAllNetworks;
		private System.Windows.Forms.TextBox txtMatchlineHorizontalOffset;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.CheckBox chkLastMatchline;
		private System.Windows.Forms.CheckBox chkFirstMatchline;
		/// <summary>
		/// The text depends on whether Plan and Profile is selected and is set when the grid page
		/// is entered.
		/// </summary>
		private System.Windows.Forms.Label lblOffsetOrigin;
		private System.Windows.Forms.Button btnCreateLayerForMatchlineBlock;
		private System.Windows.Forms.ComboBox cmbMatchlineBlockLayer;
		private System.Windows.Forms.Button btnPickMatchlineBlockLayer;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.ToolStripButton tsbVideos;
		private System.Windows.Forms.GroupBox groupBox6;
		private System.Windows.Forms.TextBox txtViewportScale;
		/// <summary>
		/// The only storage radio button with a CheckedChanged handler.
		/// </summary>
		private System.Windows.Forms.RadioButton rbtDrawingSheetSet;
		private System.Windows.Forms.RadioButton rbtCurrentDwg;
		/// <summary>
		/// Hidden column that holds the SheetGeneratorPolyline object for each row.
		/// </summary>
		private System.Windows.Forms.DataGridViewTextBoxColumn dgvcViewshapeObject;
		/// <summary>
		/// CreateLayouts reads this column to decide which viewshapes to use.
		/// </summary>
		private System.Windows.Forms.DataGridViewCheckBoxColumn dgvcCreate;
		private System.Windows.Forms.DataGridViewTextBoxColumn dgvcViewshapeStationRange;
		/// <summary>
		/// Hidden column that holds the start station used to sort the rows.
		/// </summary>
		private System.Windows.Forms.DataGridViewTextBoxColumn dgvcOrder;
		/// <summary>
		/// Has no click logic of its own; the grid's CellClick handler checks for this column.
		/// </summary>
		private System.Windows.Forms.DataGridViewButtonColumn dgvcZoom;
		/// <summary>
		/// Created with the components container, which disposes it along with the form.
		/// </summary>
		private System.Windows.Forms.ToolTip toolTip1;

		#endregion
	}
}
