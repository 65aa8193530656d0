/*
 * Runs a wizard-style dialog that collects settings for profile view shapes in the active
 * drawing's database and then creates them. On load, the combo boxes are filled from the drawing's
 * alignments, block definitions and layers, and the stored settings are shown. Closing the form
 * saves settings, and after it closes the session is ended and the field passed to the license
 * check is disposed. Moving to tab index 1 runs ValidateSettings, and Next on the final step runs
 * CreateProfileViewShapes. Both build a ProfileViewShapes from GetProfileViewShapesSettings and
 * the shared _selectedProfileViews list. Most handlers report exceptions through
 * Common.ShowException with this form as owner.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.Licensing.Client;
using TELBEZO.Util.CommonDialogs;
using TELBEZO.Util.DebugTools;

namespace TELBEZO.CIM.SheetGenerator
{
	internal partial class ProfileViewShapesForm : Form, ISheetGeneratorForm, IWin32Window
	{
		/// <summary>
		/// Fills the selection lists from Document.Database. Lists queried with
		/// ObjectHostStatus.All feed the alignment box, cmbPlanPrintAreaBlockName and
		/// cmbPlanViewshapeLayer. Lists queried with ObjectHostStatus.Direct feed the remaining
		/// block and layer boxes. The pick handlers below follow the same split: they pass true for
		/// the All boxes and false for the Direct boxes.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void PopulateComboBoxes()
		{
			// Alignments are mapped to Name, while the block and layer queries below use
			// DisplayName.
			ControlsHelpers.SetComboboxItems(MPIBFBKJGJEJEDPNILOOCKDHNHFPGECBADEL, SheetGenerator.GetAlignments(Document.Database, ObjectHostStatus.All).Select((Civil3DAlignment alignment) => alignment.Name).ToList(), false);
			List<string> blockNames = SheetGenerator.GetBlockDefinitions(Document.Database, ObjectHostStatus.All).Select((AutoCADBlockDefinition block) => block.DisplayName).ToList();
			ControlsHelpers.SetComboboxItems(cmbPlanPrintAreaBlockName, blockNames, false);
			// blockNames is reassigned here, so cmbPlanPrintAreaBlockName keeps the All list and
			// the next two boxes both get the same Direct list.
			blockNames = SheetGenerator.GetBlockDefinitions(Document.Database, ObjectHostStatus.Direct).Select((AutoCADBlockDefinition block) => block.DisplayName).ToList();
			ControlsHelpers.SetComboboxItems(EPJCABHABIKMPKOHFONDJFNAFENNCOCJCFIK, blockNames, false);
			ControlsHelpers.SetComboboxItems(HAFONJDPAGELKDKBOCEBFPLMADNEJPOIIILF, blockNames, false);
			List<string> objectNames = SheetGenerator.GetLayers(Document.Database, ObjectHostStatus.All).Select((NamedDBObject item) => item.DisplayName).ToList();
			ControlsHelpers.SetComboboxItems(cmbPlanViewshapeLayer, objectNames, false);
			// objectNames is reassigned in the same way: cmbPlanViewshapeLayer keeps the All list
			// and the three boxes below share the Direct list.
			objectNames = SheetGenerator.GetLayers(Document.Database, ObjectHostStatus.Direct).Select((NamedDBObject item) => item.DisplayName).ToList();
			ControlsHelpers.SetComboboxItems(KGMNIIGPCFCJCCIAGADMPNAKDICMGLAIJEGO, objectNames, false);
			ControlsHelpers.SetComboboxItems(cmbProfilePrintAreaBlockLayer, objectNames, false);
			ControlsHelpers.SetComboboxItems(cmbMaskingBlockLayer, objectNames, false);
		}

		/// <summary>
		/// Re-checks the license first; if that fails, it returns before any control is disabled.
		/// Controls stay disabled while the work runs, and the finally block re-enables them on
		/// every exit from the try, including the early returns. The form closes only when Create
		/// reports Success; otherwise it stays open with the entries intact.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CreateProfileViewShapes()
		{
			if (!Common.LicenseIsStillValid(EFKFBKJLFDBGDGHJFJAPKDENANNOCHIBAEFI))
			{
				return;
			}
			try
			{
				EnableControls(false);
				// With no profile views selected, an error is shown and nothing is built or
				// checked.
				if (_selectedProfileViews.Count == 0)
				{
					Common.ShowError(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(19550), true);
					return;
				}
				// Two settings objects come back. The plan and profile print area block names are
				// read from the out value, and the masking block name and option flags from the
				// returned one.
				ProfileViewShapesSettings result = GetProfileViewShapesSettings(out var settings);
				ProfileViewShapes profileViewShapes = new ProfileViewShapes(Document, settings, result);
				// Block geometry is checked only for blocks in use. The plan print area block is
				// checked only when PositioningAlignWithPlanMatchline is set, the masking block
				// only when MaskingOverBufferArea is set, and the profile print area block always.
				// The || chain stops at the first failure. Example: with both flags false, only
				// IsValid and the profile print area block are tested. This method shows no
				// message of its own on this return.
				if (!profileViewShapes.IsValid || (result.PositioningAlignWithPlanMatchline && !SheetGenerator.IsBlockGeometryValid(Document.Database, settings.PlanPrintAreaBlockName, true)) || !SheetGenerator.IsBlockGeometryValid(Document.Database, settings.ProfilePrintAreaBlockName, true) || (result.MaskingOverBufferArea && !SheetGenerator.IsBlockGeometryValid(Document.Database, result.MaskingBlockName, true)))
				{
					return;
				}
				if (profileViewShapes.Create(_selectedProfileViews).Success)
				{
					Close();
				}
			}
			catch (System.Exception e)
			{
				Common.ShowException(e, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(10414), this);
			}
			finally
			{
				EnableControls(true);
			}
		}

		/// <summary>
		/// Answers whether the current entries are usable without creating anything. It shares the
		/// empty-selection check and the settings build with CreateProfileViewShapes, but uses
		/// CheckSettings on the selection instead of the block geometry checks. Any exception is
		/// shown and turned into false.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool ValidateSettings()
		{
			bool result;
			try
			{
				if (_selectedProfileViews.Count == 0)
				{
					result = false;
					Common.ShowError(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(19550), true);
				}
				else
				{
					ProfileViewShapesSettings result2 = GetProfileViewShapesSettings(out var settings);
					ProfileViewShapes profileViewShapes = new ProfileViewShapes(Document, settings, result2);
					// Because of &&, CheckSettings is skipped when IsValid is false.
					result = profileViewShapes.IsValid && profileViewShapes.CheckSettings(_selectedProfileViews);
				}
			}
			catch (System.Exception e)
			{
				Common.ShowException(e, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(17770), this);
				result = false;
			}
			return result;
		}

		/// <summary>
		/// The options dialog starts from the stored window size and position flag. Only an OK
		/// result writes its Autoplace value back and persists user settings; any other result
		/// leaves stored settings unchanged.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ShowOptions()
		{
			try
			{
				OptionsForm optionsForm = new OptionsForm(UserSettings.GetInstance().RememberLastProfileViewShapesFormWindowSizeAndPosition);
				if (optionsForm.ShowDialog(this) == DialogResult.OK)
				{
					UserSettings.GetInstance().RememberLastProfileViewShapesFormWindowSizeAndPosition = optionsForm.Autoplace;
					UserSettings.GetInstance().WriteSettings();
				}
			}
			catch (System.Exception e)
			{
				Common.ShowException(e, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(19872), this);
			}
		}

		/// <summary>
		/// Combo boxes are filled before DisplayExistingSettings runs. An exception in either step
		/// is reported and caught here, so the form still opens.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ProfileViewShapesForm_Load(object sender, EventArgs e)
		{
			try
			{
				PopulateComboBoxes();
				DisplayExistingSettings();
				Refresh();
			}
			catch (System.Exception e2)
			{
				Common.ShowException(e2, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(19956), this);
			}
		}

		/// <summary>
		/// Settings are saved on every close, including Cancel and a successful creation. A failure
		/// is reported, but closing goes on because e.Cancel is left untouched.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ProfileViewShapesForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			try
			{
				SaveSettings();
			}
			catch (System.Exception e2)
			{
				Common.ShowException(e2, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(19992), this);
			}
		}

		/// <summary>
		/// Runs after the form has closed. The field is disposed and then set to null, and the null
		/// check means a later call does not dispose it again.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ProfileViewShapesForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			Common.EndSession();
			if (EFKFBKJLFDBGDGHJFJAPKDENANNOCHIBAEFI != null)
			{
				EFKFBKJLFDBGDGHJFJAPKDENANNOCHIBAEFI.Dispose();
				EFKFBKJLFDBGDGHJFJAPKDENANNOCHIBAEFI = null;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void HelpMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				// Help is called with null rather than this form.
				ControlsHelpers.Help(null);
			}
			catch (System.Exception e2)
			{
				Common.ShowException(e2, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(20054), this);
			}
		}

		/// <summary>
		/// Unlike the other menu handlers, this one has no try/catch, so any exception from
		/// ContactSupport leaves the handler.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SupportMenuItem_Click(object sender, EventArgs e)
		{
			Common.ContactSupport(TELBEZOSupportType.Email, this);
		}

		/// <summary>
		/// The menu item and SaveSettingsButton_Click make the same call with the same error
		/// report.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SaveSettingsMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				ControlsHelpers.SaveUserSettings(this);
			}
			catch (System.Exception e2)
			{
				Common.ShowException(e2, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(20086), this);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SaveSettingsButton_Click(object sender, EventArgs e)
		{
			try
			{
				ControlsHelpers.SaveUserSettings(this);
			}
			catch (System.Exception e2)
			{
				Common.ShowException(e2, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(20086), this);
			}
		}

		/// <summary>
		/// Close raises FormClosing, so exiting through the menu also saves settings.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ExitMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				Close();
			}
			catch (System.Exception e2)
			{
				Common.ShowException(e2, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(20174), this);
			}
		}

		/// <summary>
		/// The menu item and LoadSettingsButton_Click run the same helper with this form.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void LoadSettingsMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				ControlsHelpers.NAIAEPKANFBGILDEPPEDLNDLGPAKKBFLJENL(this);
			}
			catch (System.Exception e2)
			{
				Common.ShowException(e2, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(20226), this);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void LoadSettingsButton_Click(object sender, EventArgs e)
		{
			try
			{
				ControlsHelpers.NAIAEPKANFBGILDEPPEDLNDLGPAKKBFLJENL(this);
			}
			catch (System.Exception e2)
			{
				Common.ShowException(e2, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(20226), this);
			}
		}

		/// <summary>
		/// The menu item and OptionsButton_Click both defer to ShowOptions, which has its own
		/// exception report, so this catch handles only what ShowOptions lets through.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OptionsMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				ShowOptions();
			}
			catch (System.Exception e2)
			{
				Common.ShowException(e2, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(20296), this);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OptionsButton_Click(object sender, EventArgs e)
		{
			try
			{
				ShowOptions();
			}
			catch (System.Exception e2)
			{
				Common.ShowException(e2, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(20296), this);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ChangeLicensingMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				EFKFBKJLFDBGDGHJFJAPKDENANNOCHIBAEFI.ChangeLicensing();
			}
			catch (System.Exception e2)
			{
				Common.ShowException(e2, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(20384), this);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void WebsiteMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				ControlsHelpers.OpenProductWebsite();
			}
			catch (System.Exception e2)
			{
				Common.ShowException(e2, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(20470), this);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AboutMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				ControlsHelpers.HelpAbout(null);
			}
			catch (System.Exception e2)
			{
				Common.ShowException(e2, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(20514), this);
			}
		}

		/// <summary>
		/// Close raises FormClosing, so Cancel still saves settings. Exceptions from closing are
		/// swallowed without a message.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CancelButton_Click(object sender, EventArgs e)
		{
			try
			{
				Close();
			}
			catch
			{
			}
		}

		/// <summary>
		/// On the final step it runs creation and returns. On earlier steps it only reads the
		/// drawing's current annotation scale into HMOEJLHMJJOHFNBBNCEAMEIJHCNBIJLDIIOM and copies
		/// that text to lblAnnotationScale. This handler itself does not change the tab.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void WizardNextButton_Click(object sender, EventArgs e)
		{
			try
			{
				if (tabControl.IsInFinalStep)
				{
					CreateProfileViewShapes();
					return;
				}
				HMOEJLHMJJOHFNBBNCEAMEIJHCNBIJLDIIOM.Text = SheetGenerator.GetCurrentAnnotationScale(Document.Database).ToString();
				lblAnnotationScale.Text = HMOEJLHMJJOHFNBBNCEAMEIJHCNBIJLDIIOM.Text;
			}
			catch (System.Exception e2)
			{
				Common.ShowException(e2, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(27156), this);
			}
		}

		/// <summary>
		/// The picked alignment is applied to the box filled with alignment names in
		/// PopulateComboBoxes.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void PickAlignmentButton_Click(object sender, EventArgs e)
		{
			try
			{
				ControlsHelpers.SelectAlignment(this, MPIBFBKJGJEJEDPNILOOCKDHNHFPGECBADEL);
			}
			catch (System.Exception e2)
			{
				Common.ShowException(e2, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(27224), this);
			}
		}

		/// <summary>
		/// Passes true for cmbPlanViewshapeLayer, the layer box filled from the All list.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void PickNamedObjectButton_Click(object sender, EventArgs e)
		{
			try
			{
				ControlsHelpers.SelectLayer(this, cmbPlanViewshapeLayer, true);
			}
			catch (System.Exception e2)
			{
				Common.ShowException(e2, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(27268), this);
			}
		}

		/// <summary>
		/// All four layer combo boxes are passed together: the All-list box cmbPlanViewshapeLayer
		/// and the three Direct-list boxes.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void NewNamedObjectButton_Click(object sender, EventArgs e)
		{
			try
			{
				ControlsHelpers.SelectNewLayer(this, new List<ComboBox>
				{
					KGMNIIGPCFCJCCIAGADMPNAKDICMGLAIJEGO,
					cmbPlanViewshapeLayer,
					cmbProfilePrintAreaBlockLayer,
					cmbMaskingBlockLayer
				}, false);
			}
			catch (System.Exception e2)
			{
				Common.ShowException(e2, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(28630), this);
			}
		}

		/// <summary>
		/// Controls are re-enabled each time the form is activated, separately from the finally
		/// block in CreateProfileViewShapes. Exceptions are swallowed.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ProfileViewShapesForm_Activated(object sender, EventArgs e)
		{
			try
			{
				EnableControls(true);
			}
			catch
			{
			}
		}

		/// <summary>
		/// This handler selects profile views, not alignments. The current _selectedProfileViews is
		/// passed in, and the result goes through SetSelectedProfileViews, which feeds the
		/// empty-selection checks in validation and creation.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SelectAlignmentsButton_Click(object sender, EventArgs e)
		{
			try
			{
				SetSelectedProfileViews(ControlsHelpers.SelectProfileViews(this, _selectedProfileViews, ObjectHostStatus.All));
			}
			catch (System.Exception e2)
			{
				Common.ShowException(e2, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(20628), this);
			}
		}

		/// <summary>
		/// Passes true for cmbPlanPrintAreaBlockName, the block box filled from the All list.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void PickBlockButton_Click(object sender, EventArgs e)
		{
			try
			{
				ControlsHelpers.SelectBlock(this, cmbPlanPrintAreaBlockName, true);
			}
			catch (System.Exception e2)
			{
				Common.ShowException(e2, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(27334), this);
			}
		}

		/// <summary>
		/// Passes false for a layer box filled from the Direct list.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void PickDirectNamedObjectButton_Click(object sender, EventArgs e)
		{
			try
			{
				ControlsHelpers.SelectLayer(this, KGMNIIGPCFCJCCIAGADMPNAKDICMGLAIJEGO, false);
			}
			catch (System.Exception e2)
			{
				Common.ShowException(e2, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(35622), this);
			}
		}

		/// <summary>
		/// The two direct block pickers differ only in the target box. Both boxes hold the same
		/// Direct list and both pass false.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void PickDirectBlockButton_Click(object sender, EventArgs e)
		{
			try
			{
				ControlsHelpers.SelectBlock(this, HAFONJDPAGELKDKBOCEBFPLMADNEJPOIIILF, false);
			}
			catch (System.Exception e2)
			{
				Common.ShowException(e2, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(35694), this);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void PickDirectBlock2Button_Click(object sender, EventArgs e)
		{
			try
			{
				ControlsHelpers.SelectBlock(this, EPJCABHABIKMPKOHFONDJFNAFENNCOCJCFIK, false);
			}
			catch (System.Exception e2)
			{
				Common.ShowException(e2, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(35762), this);
			}
		}

		/// <summary>
		/// ResetSettings does not run directly; it is handed to PerformDWGUserInteraction together
		/// with this form.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ResetSettingsButton_Click(object sender, EventArgs e)
		{
			try
			{
				ControlsHelpers.PerformDWGUserInteraction(this, new Action(ResetSettings));
			}
			catch (System.Exception e2)
			{
				Common.ShowException(e2, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(35808), this);
			}
		}

		/// <summary>
		/// Only a move to tab index 1 is validated, and a false result cancels the change so the
		/// current page stays shown. Moves to any other index are never blocked by this handler.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void WizardControl_Selecting(object sender, TabControlCancelEventArgs e)
		{
			try
			{
				if (e.TabPageIndex == 1)
				{
					e.Cancel = !ValidateSettings();
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Passes false for cmbProfilePrintAreaBlockLayer, one of the three boxes sharing the
		/// Direct layer list.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void PickDirectNamedObject2Button_Click(object sender, EventArgs e)
		{
			try
			{
				ControlsHelpers.SelectLayer(this, cmbProfilePrintAreaBlockLayer, false);
			}
			catch (System.Exception e2)
			{
				Common.ShowException(e2, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(35840), this);
			}
		}
	}
}
