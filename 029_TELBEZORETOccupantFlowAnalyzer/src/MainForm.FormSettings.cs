/*
 * Moves the occupant flow analyzer's settings between the main form's controls and OFASettings and
 * OLCSettings objects, and handles point picking, window placement and several menu commands.
 * OFASettingsFromForm reads the controls into a new settings object and calls OLCSettingsFromForm
 * for the nested load-calculation part. SetSettingsInForm and SetOLCSettingsInForm do the reverse.
 * On load, MainFormLoad stores the active document and calls FillFormFromModel before
 * SetInitialSettingsInForm applies the stored user settings. SaveCurrentSettingsToUserSettings
 * writes the form state and window bounds back. The parameter-group grid is written through
 * AddParameterGroup and SetParameterGroupRow and read back row by row with
 * GetParameterGroupFromRow.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using System.Diagnostics;
using System.Drawing;
using TELBEZO.RET.SuiteSettingsDAL;
using TELBEZO.Client.Shared;
using TELBEZO.Licensing.Client;
using TELBEZO.Products.Data;
using TELBEZO.Util.CommonDialogs;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace TELBEZO.RET.OccupantFlowAnalyzer
{
	internal partial class MainForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Read-only access to the commandInfo field.
		/// </summary>
		internal AddInRevitCommandInfo CommandInfo
		{
			get { return commandInfo; }
		}

		/// <summary>
		/// Builds a new settings object from the current control state. Each radio group maps to an
		/// enum, and its last option is the fallback when none of the earlier buttons is checked.
		/// Numeric text that fails to parse is stored as 0.0 rather than raising an error.
		/// </summary>
		private OFASettings OFASettingsFromForm()
		{
			OFASettings settings = new OFASettings();

			settings.CurrentPhase = phaseComboBox.Text;
			settings.ImpassableElementCollection = impassableElementCollectionControl.ElementCollectionFromUI(false, true, true, true);
			settings.TargetElementCollection = targetElementCollectionControl.ElementCollectionFromUI(false, true, true, true);
			settings.OccupancyLoadParameter = occupancyLoadParameterComboBox.Text;
			// If none of the first three buttons is checked, the method falls through to OneByOne.
			if (selectAllRadioButton.Checked)
			{
				settings.SelectionMethod = ElementSelectionMethod.All;
			}
			else if (selectInViewRadioButton.Checked)
			{
				settings.SelectionMethod = ElementSelectionMethod.View;
			}
			else if (selectOnLevelRadioButton.Checked)
			{
				settings.SelectionMethod = ElementSelectionMethod.Level;
			}
			else
			{
				settings.SelectionMethod = ElementSelectionMethod.OneByOne;
			}
			settings.Level = levelComboBox.Text;
			// Passes false, so every list item is saved, not just the highlighted ones. The ids
			// are stored as plain integers.
			settings.SelectedElements = GetElementIdsFromSpacesList(false).Select(elementId => elementId.IntegerValue).ToList(); // Convert List<ElementId> to List<int>
			settings.ObserveMaxFlowLoads = observeMaxFlowLoadsCheckBox.Checked;
			settings.OverrideFlowFactor = overrideFlowFactorRadioButton.Checked;
			settings.OverrideMaxFlow = overrideMaxFlowRadioButton.Checked;
			double tempDouble;
			// double.TryParse uses the current culture, which matches the ToString used when the
			// form is filled. Text such as "abc" becomes 0.0.
			if (double.TryParse(flowFactorTextBox.Text, out tempDouble))
			{
				settings.FlowFactor = tempDouble;
			}
			else
			{
				settings.FlowFactor = 0.0;
			}
			if (double.TryParse(maxFlowTextBox.Text, out tempDouble))
			{
				settings.MaxFlow = tempDouble;
			}
			else
			{
				settings.MaxFlow = 0.0;
			}
			settings.FlowFactorParameter = flowFactorParameterComboBox.Text;
			settings.MaxFlowParameter = maxFlowParameterComboBox.Text;
			// Longest is chosen whenever neither of the other two path buttons is checked.
			if (allPathsRadioButton.Checked)
			{
				settings.PathSelection = PathSelection.All;
			}
			else if (longestPathPerElementRadioButton.Checked)
			{
				settings.PathSelection = PathSelection.LongestPerElement;
			}
			else
			{
				settings.PathSelection = PathSelection.Longest;
			}
			settings.IncludeRooms = includeRoomsCheckBox.Checked;
			settings.IncludeSpaces = includeSpacesCheckBox.Checked;
			settings.IncludeAreas = includeAreasCheckBox.Checked;
			settings.MissingOrInvalidSpatialElementParameterIgnore = missingParameterIgnoreRadioButton.Checked;
			settings.MissingOrInvalidSpatialElementParameterAssume1 = missingParameterAssume1RadioButton.Checked;
			// The minimum area text is parsed with the document's own unit settings, so the value
			// entered in display units is stored in internal units. It falls back to 0.0 when
			// there is no active document or the text does not parse.
			Document document = Common.GetActiveDocument(false);
			if (document != null && UnitFormatUtils.TryParse(document.GetUnits(), SpecTypeId.Area, minElementAreaTextBox.Text, out tempDouble))
			{ settings.MinElementArea = tempDouble; } else { settings.MinElementArea = 0.0; }
			settings.OLCSettings = OLCSettingsFromForm();
			return settings;
		}

		/// <summary>
		/// Returns the ids of the RevitElement items in the spatial element list, either the
		/// highlighted rows only or all rows, in list order.
		/// </summary>
		private List<ElementId> GetElementIdsFromSpacesList(bool onlySelectedRows)
		{
			List<ElementId> ids = new List<ElementId>();
			if (onlySelectedRows)
			{
				foreach (RevitElement element in spatialElementsListBox.SelectedItems)
				{
					ids.Add(element.Id);
				}
			}
			else
			{
				foreach (RevitElement element in spatialElementsListBox.Items)
				{
					ids.Add(element.Id);
				}
			}
			return ids;
		}

		/// <summary>
		/// Inverse of OFASettingsFromForm. Each radio button is set to whether the stored enum
		/// equals its value, so one button per group ends up checked. The document must be non-null
		/// because it is used both to resolve ids and to format the area.
		/// </summary>
		private void SetSettingsInForm(Document document, OFASettings settings)
		{
			ControlsTools.SelectComboBoxItem(phaseComboBox, settings.CurrentPhase, true);
			impassableElementCollectionControl.SetElementCollectionInUI(document, settings.ImpassableElementCollection);
			targetElementCollectionControl.SetElementCollectionInUI(document, settings.TargetElementCollection);
			ControlsTools.SelectComboBoxItem(occupancyLoadParameterComboBox, settings.OccupancyLoadParameter, true);
			selectAllRadioButton.Checked = (settings.SelectionMethod == ElementSelectionMethod.All);
			selectInViewRadioButton.Checked = (settings.SelectionMethod == ElementSelectionMethod.View);
			selectOnLevelRadioButton.Checked = (settings.SelectionMethod == ElementSelectionMethod.Level);
			selectOneByOneRadioButton.Checked = (settings.SelectionMethod == ElementSelectionMethod.OneByOne);
			ControlsTools.SelectComboBoxItem(levelComboBox, settings.Level, true);
			// The list is rebuilt from stored ids. An id that no longer resolves to a
			// SpatialElement, or whose Area is not above zero, is dropped, so the next save omits
			// it as well.
			spatialElementsListBox.Items.Clear();
			foreach (int elementId in settings.SelectedElements)
			{
				SpatialElement spatialElement = document.GetElement(new ElementId(elementId)) as SpatialElement;
				if (spatialElement != null && spatialElement.Area > 0.0)
				{
					spatialElementsListBox.Items.Add(new RevitElement(spatialElement));
				}
			}
			observeMaxFlowLoadsCheckBox.Checked = settings.ObserveMaxFlowLoads;
			overrideFlowFactorRadioButton.Checked = settings.OverrideFlowFactor;
			// The parameter buttons are set to the opposite of the override flag, so exactly one
			// button of each pair is checked.
			flowFactorFromParameterRadioButton.Checked = (settings.OverrideFlowFactor == false);
			overrideMaxFlowRadioButton.Checked = settings.OverrideMaxFlow;
			maxFlowFromParameterRadioButton.Checked = (settings.OverrideMaxFlow == false);
			// Formats with the current culture so that the TryParse in OFASettingsFromForm can
			// read the value back.
			flowFactorTextBox.Text = settings.FlowFactor.ToString();
			flowFactorParameterComboBox.Text = settings.FlowFactorParameter;
			maxFlowTextBox.Text = settings.MaxFlow.ToString();
			maxFlowParameterComboBox.Text = settings.MaxFlowParameter;
			missingParameterIgnoreRadioButton.Checked = settings.MissingOrInvalidSpatialElementParameterIgnore;
			missingParameterAssume1RadioButton.Checked = settings.MissingOrInvalidSpatialElementParameterAssume1;
			includeRoomsCheckBox.Checked = settings.IncludeRooms;
			includeSpacesCheckBox.Checked = settings.IncludeSpaces;
			includeAreasCheckBox.Checked = settings.IncludeAreas;
			// Converts the stored internal area into the document's display units, the reverse of
			// the UnitFormatUtils.TryParse call used when saving.
			minElementAreaTextBox.Text = UnitFormatUtils.Format(document.GetUnits(), SpecTypeId.Area, settings.MinElementArea, true);
			allPathsRadioButton.Checked = (settings.PathSelection == PathSelection.All);
			longestPathPerElementRadioButton.Checked = (settings.PathSelection == PathSelection.LongestPerElement);
			longestPathRadioButton.Checked = (settings.PathSelection == PathSelection.Longest);
			SetOLCSettingsInForm(settings.OLCSettings);
		}

		/// <summary>
		/// Reads the load-calculation options. The redistribution method falls back to None when
		/// neither Uniform nor Weighted is checked. Grouping entries are taken from the grid rows
		/// in display order.
		/// </summary>
		private OLCSettings OLCSettingsFromForm()
		{
			OLCSettings settings = new OLCSettings();
			settings.FromSpreadsheet = fromSpreadsheetRadioButton.Checked;
			settings.FactorParameter = factorParameterComboBox.Text;
			settings.SpreadsheetFilePath = GetSpreadsheetFilePath();
			settings.SpreadsheetKeyParameter = spreadsheetKeyParameterComboBox.Text;
			if (uniformRedistributionRadioButton.Checked)
			{
				settings.RedistributionMethod = RedistributionMethod.Uniform;
			}
			else if (weightedRedistributionRadioButton.Checked)
			{
				settings.RedistributionMethod = RedistributionMethod.Weighted;
			}
			else
			{
				settings.RedistributionMethod = RedistributionMethod.None;
			}
			settings.RoundUpAtElementLevel = roundUpAtElementLevelCheckBox.Checked;
			settings.GroupingInfo = new List<SpatialElementGroupInfo>();
			foreach (DataGridViewRow row in parameterGroupsDataGridView.Rows)
			{
				settings.GroupingInfo.Add(GetParameterGroupFromRow(row));
			}
			settings.LoadResultParameter = loadResultParameterComboBox.Text;
			settings.RedistributeRooms = redistributeRoomsCheckBox.Checked;
			settings.RedistributeSpaces = redistributeSpacesCheckBox.Checked;
			settings.RedistributeAreas = redistributeAreasCheckBox.Checked;
			return settings;
		}

		/// <summary>
		/// Inverse of OLCSettingsFromForm. The grid is cleared first so the groups are not doubled,
		/// and GroupingInfo must be non-null for the loop.
		/// </summary>
		private void SetOLCSettingsInForm(OLCSettings settings)
		{
			fromSpreadsheetRadioButton.Checked = settings.FromSpreadsheet;
			ControlsTools.SelectComboBoxItem(factorParameterComboBox, settings.FactorParameter, true);
			SetSpreadsheetFilePath(settings.SpreadsheetFilePath);
			ControlsTools.SelectComboBoxItem(spreadsheetKeyParameterComboBox, settings.SpreadsheetKeyParameter, true);
			uniformRedistributionRadioButton.Checked = (settings.RedistributionMethod == RedistributionMethod.Uniform);
			weightedRedistributionRadioButton.Checked = (settings.RedistributionMethod == RedistributionMethod.Weighted);
			noRedistributionRadioButton.Checked = (settings.RedistributionMethod == RedistributionMethod.None);
			roundUpAtElementLevelCheckBox.Checked = settings.RoundUpAtElementLevel;
			parameterGroupsDataGridView.Rows.Clear();
			foreach (SpatialElementGroupInfo info in settings.GroupingInfo)
			{
				AddParameterGroup(info);
			}
			ControlsTools.SelectComboBoxItem(loadResultParameterComboBox, settings.LoadResultParameter, true);
			redistributeRoomsCheckBox.Checked = settings.RedistributeRooms;
			redistributeSpacesCheckBox.Checked = settings.RedistributeSpaces;
			redistributeAreasCheckBox.Checked = settings.RedistributeAreas;
		}

		/// <summary>
		/// With the default insertIndex of -1, the row is appended; Rows.Add returns its index.
		/// Otherwise a blank row is inserted and later rows shift down. For example, inserting at 0
		/// into a 3-row grid puts the new row at 0 and moves the old rows to 1 through 3.
		/// </summary>
		private void AddParameterGroup(SpatialElementGroupInfo groupInfo, int insertIndex = -1)
		{
			int rowIndex;
			if (insertIndex >= 0)
			{
				rowIndex = insertIndex;
				parameterGroupsDataGridView.Rows.Insert(insertIndex, 1);
			}
			else
			{
				rowIndex = parameterGroupsDataGridView.Rows.Add();
			}
			SetParameterGroupRow(parameterGroupsDataGridView.Rows[rowIndex], groupInfo);
		}

		/// <summary>
		/// Matches the stored parameter name against the column's choices without regard to case
		/// and keeps the column's own spelling. For example, a stored "level" becomes the listed
		/// "Level". If nothing matches and the column has no items, the parameter stays null.
		/// </summary>
		private void SetParameterGroupRow(DataGridViewRow row, SpatialElementGroupInfo groupInfo)
		{
			string parameter = null;
			foreach (string parameterName in groupParameterColumn.Items)
			{
				if (string.Equals(parameterName, groupInfo.Parameter, StringComparison.InvariantCultureIgnoreCase))
				{
					parameter = parameterName;
					break;
				}
			}
			if (string.IsNullOrEmpty(parameter) && groupParameterColumn.Items.Count > 0)
			{
				// Selected parameter was not found, fall back to the first available parameter.
				parameter = groupParameterColumn.Items[0].ToString();
			}
			// SetValues fills cells in column order, so this relies on the name, parameter and
			// round-up columns coming in that order.
			row.SetValues(groupInfo.Name, parameter, groupInfo.RoundUp);
		}

		/// <summary>
		/// Cells are looked up by column name. The round-up cell must hold a bool, or the cast
		/// throws.
		/// </summary>
		private SpatialElementGroupInfo GetParameterGroupFromRow(DataGridViewRow row)
		{
			return new SpatialElementGroupInfo
			{
				Name = row.Cells[groupNameColumn.Name].Value.ToString(),
				Parameter = row.Cells[groupParameterColumn.Name].Value.ToString(),
				RoundUp = (bool)row.Cells[groupRoundUpColumn.Name].Value
			};
		}

		/// <summary>
		/// Lets the user pick a point and moves its Z to the elevation of the level that FindLevel
		/// finds for it. A LevelPoint is returned only when a spatial element lies there and the
		/// point is accessible given the impassable geometry. It returns null when there is no
		/// document, the pick returns null, or the checks fail.
		/// </summary>
		private LevelPoint AssignedLevelPoint()
		{
			LevelPoint returnValue = null;
			Document document = Common.GetActiveDocument(true);
			if (document != null)
			{
				XYZ point = SelectionTools.PickPoint(this);
				if (point != null)
				{
					// The model phase is set from the combo box first, and the element and
					// geometry lookups below use that phase.
					RevitPhase currentPhase = SetCurrentPhaseInModel(document);
					// This is a lazy Select, so each FindSpatialElementAtPoint call enumerates the
					// spatial elements again.
					var allSpatialElements = OFA.GetSpatialElements(document, null).Select(element => new RevitSpatialElement(element));
					RevitLevel level = OFA.FindLevel(OFA.GetLevels(document), point.Z, false, true);
					// For example, a picked Z of 3.2 on a level at elevation 3.0 becomes 3.0.
					// Without a level, Z is kept.
					point = new XYZ(point.X, point.Y, level != null ? level.Elevation : point.Z);
					if (level != null && OFA.FindSpatialElementAtPoint(document, currentPhase, OFA.ToPlanPoint(point), level, allSpatialElements, true) != null
					        && OFA.IsPointAccessible(new LevelPoint(point), OFA.GetImpassableGeometry(document, currentPhase)))
					{
						// The second lookup passes false as the last argument and may return null;
						// in that case the point gets an empty name.
						RevitSpatialElement element = OFA.FindSpatialElementAtPoint(document, currentPhase, OFA.ToPlanPoint(point), level, allSpatialElements, false);
						returnValue = new LevelPoint(element == null ? string.Empty : element.Name, level.LevelName, point.Z, point.X, point.Y);
					}
					else
					{
						// Shows a message when the point fails the level, element or accessibility
						// check, and returnValue stays null.
						OFA.ShowMessage(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(18050)
							                                     , fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(18080), "", null, false);
					}
				}
			}
			return returnValue;
		}

		private RevitPhase SetCurrentPhaseInModel(Document document)
		{
			return OFA.SetCurrentPhase(document, phaseComboBox.Text);
		}

		/// <summary>
		/// Applies the stored settings, then the window placement. Any exception is swallowed,
		/// leaving the form partly filled.
		/// </summary>
		private void SetInitialSettingsInForm(Document document)
		{
			try
			{
				SetSettingsInForm(document, UserSettings.GetInstance().OFASettings);
				if (UserSettings.GetInstance().RememberLastWindowSizeAndPosition)
				{
					// On a single screen, a stored X beyond the working-area width, or a right
					// edge (X plus width) below 0, resets the location to (200, 200). For example,
					// X = 2500 on a 1920-wide area is reset.
					if (Screen.AllScreens.Length == 1 && Screen.PrimaryScreen != null && (UserSettings.GetInstance().MainFormWindowPosition.X > Screen.PrimaryScreen.WorkingArea.Width
							|| (UserSettings.GetInstance().MainFormWindowPosition.X + UserSettings.GetInstance().MainFormWindowSize.Width) < 0))
					{
						Location = new System.Drawing.Point(200, 200);
					}
					else
					{
						// A zero position or zero size counts as not stored, so the designer
						// defaults are kept.
						if (UserSettings.GetInstance().MainFormWindowPosition.X != 0
						        || UserSettings.GetInstance().MainFormWindowPosition.Y != 0)
						{ Location = UserSettings.GetInstance().MainFormWindowPosition; }
						if (UserSettings.GetInstance().MainFormWindowSize.Width != 0
						        || UserSettings.GetInstance().MainFormWindowSize.Height != 0)
						{ Size = UserSettings.GetInstance().MainFormWindowSize; }
					}
				}
				else
				{
					Location = new System.Drawing.Point(200, 200);
				}
			}
			catch
			{
				// Fail silently to avoid errors in the user interface.
			}
		}

		/// <summary>
		/// Window bounds are saved only in the Normal state, so minimized or maximized bounds never
		/// overwrite the stored ones. Errors are swallowed so the form can still close.
		/// </summary>
		private void SaveCurrentSettingsToUserSettings()
		{
			try
			{
				UserSettings.GetInstance().OFASettings = OFASettingsFromForm();
				if (WindowState == FormWindowState.Normal)
				{
					UserSettings.GetInstance().MainFormWindowPosition = Location;
					UserSettings.GetInstance().MainFormWindowSize = Size;
				}
				UserSettings.GetInstance().Save();
			}
			catch
			{
				// Fail silently to allow the application to close normally.
			}
		}

		private void UserGuideToolStripMenuItemClick()
		{
			UserGuideFunctions.ShowUserGuide(Common.GetUserGuideName(), this);
		}

		/// <summary>
		/// Both URLs stay empty unless the licensing client allows the action; if either lookup
		/// throws, the remaining URL stays empty and the about box is still shown.
		/// </summary>
		private void AboutOccupantFlowAnalyzerToolStripMenuItemClick()
		{
			string downloadURL = string.Empty;
			string upgradeUrl = string.Empty;
			try
			{
				if (Common.GetLicensingClient().CurrentUserIsAllowedToDownloadLatestInstaller())
				{
					downloadURL = Common.GetProductsClient().GetLatestInstallerDownloadUrl();
				}
				if (Common.GetLicensingClient().CurrentUserIsAllowedToBuyNow())
				{
					upgradeUrl = Common.GetProductsClient().GetBuyNowUrl();
				}
			}
			catch
			{
				// Fail silently to avoid errors in the user interface.
			}
			AboutForm aboutForm = new AboutForm(new AboutFormData(Common.GetProductId(),
			                                                      Common.GetProductName(),
			                                                      Common.GetProductTitle(),
			                                                      Common.GetProductDescription(),
			                                                      Common.GetLicenseText(),
			                                                      Common.GetUserGuideName(),
			                                                      Assembly.GetExecutingAssembly(),
			                                                      downloadURL,
			                                                      upgradeUrl,
			                                                      fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(18326),
			                                                      fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(18406)));
			aboutForm.ShowDialog(this);
		}

		/// <summary>
		/// Any exception while the options dialog is open is reported through Common.ShowError
		/// instead of propagating.
		/// </summary>
		private void OptionsToolStripMenuItemClick()
		{
			try
			{
				OptionsForm optionsForm = new OptionsForm();
				optionsForm.ShowDialog(this);
			}
			catch (Exception exceptionFromFail)
			{
				Common.ShowError(exceptionFromFail, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(18488), this);
			}
		}

		private void VideosToolStripMenuItemClick()
		{
			// Process.Start with a URL opens it through the shell's default handler.
			Process.Start(AboutForm.GetVideosURL(Common.GetProductId()));
		}

		private void RemoveSpaceToolStripMenuItemClick()
		{
			// Removes items from the end because each removal shifts later indices. With items 1
			// and 3 selected, 3 is removed first and then 1.
			for (int i = spatialElementsListBox.SelectedIndices.Count - 1; i > -1; i--) 
			{
				spatialElementsListBox.Items.RemoveAt(spatialElementsListBox.SelectedIndices[i]);
			}
		}

		private void RemoveParameterGroupToolStripMenuItemClick()
		{
			// The SelectedRows collection shrinks as rows are removed, so it is walked from its
			// last entry downward.
			for (int i = parameterGroupsDataGridView.SelectedRows.Count - 1; i > -1; i--)
			{
				parameterGroupsDataGridView.Rows.Remove(parameterGroupsDataGridView.SelectedRows[i]);
			}
		}

		/// <summary>
		/// Stores the active document for later use and fills the form. If there is no active
		/// document, the form closes instead.
		/// </summary>
		private void MainFormLoad(object sender, EventArgs e)
		{
			Document document = Common.GetActiveDocument(true);
			if (document != null)
			{
				currentDocument = document;
				FillFormFromModel(document);
				SetInitialSettingsInForm(document);
				return;
			}
			Close();
		}
	}
}
