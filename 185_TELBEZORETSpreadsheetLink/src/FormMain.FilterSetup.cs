/*
 * Keeps the filter controls of the main form and the per-category filter settings in step, in both
 * directions. The Setup…Checkboxes overloads copy stored filter, phase and parameter-filter rows
 * into the controls. Handlers such as SetupFilterLevelComboBox, HandlePOpChange, EnableFilterBox
 * and SetupPhaseFilter write control state back to the category row of the selected spreadsheet
 * category and then call SaveSettings. Every write path returns early while _initializingValues is
 * set, so filling the controls from settings does not store them again. The Verify… methods enable
 * or disable controls from the current category selection.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using TELBEZO.Revit.DashboardData;
using Infragistics.Win;

namespace TELBEZO.RET.SpreadsheetLink {
	internal partial class FormMain : System.Windows.Forms.Form {
		/// <summary>
		/// This method is used to ensure the FilterLevelComboBox is populated with the right values
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SetupFilterLevelComboBox(UserSettings2DS userSettings) {
			// Nothing happens without a valid document, not even the combo text refresh.
			if (!this.CheckDocumentValid()) return;
			// The closed-box text is refreshed before storing, so it also updates while values are
			// being initialized.
			this.VerifyFilterLevelsComboBox();
			if (!this._initializingValues) {
				// The levels are stored on the category row of the list view selection, not on a
				// row passed in.
				UserSettings2DS.CategoryRow categoryRow = CategoryTableFuntions.GetSelectedCategoryItemRow(this.SpreadsheetCategoriesListView, userSettings);
				// Set the FilterLevel based on selection
				if (this.FilterLevelComboBox.CheckedItems.Count > 0) {
					// Levels are stored by their display text, in checked order.
					List<String> levels = new List<String>();
					foreach (ValueListItem item in this.FilterLevelComboBox.CheckedItems)
						levels.Add(item.DisplayText);
					// With nothing checked the overload without a level list is called instead.
					LevelFilterTableFunctions.UpdateFilterLevel(categoryRow, levels);
				}
				else
					LevelFilterTableFunctions.UpdateFilterLevel(categoryRow);
				// The settings are saved after every change, so each check or uncheck is persisted
				// at once.
				this.SaveSettings(userSettings);
			}
		}

		/// <summary>
		/// When the Filter LeveldropDown List is closed, this function ensures that the closing text is set correctly
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void VerifyFilterLevelsComboBox() {
			// The text shown depends only on the number of checked items; a count above five
			// leaves item null and changes nothing.
			ValueListItem item = null;
			switch (this.FilterLevelComboBox.CheckedItems.Count) {
				case 0:
					// With no level checked a placeholder is shown instead of a blank.
					item = new ValueListItem() {
						DisplayText = "[Workbook Value]",
						CheckState = CheckState.Unchecked
					};
					break;
				case 1:
					// A single checked level is shown by selecting that level itself, with no
					// placeholder.
					this.FilterLevelComboBox.SelectedItem = this.FilterLevelComboBox.CheckedItems[0];
					break;
				case 2:
				case 3:
				case 4:
					// Two to four checked levels share one placeholder text.
					item = new ValueListItem() {
						DisplayText = "[Multiple Values]",
						CheckState = CheckState.Unchecked
					};
					break;
				case 5:
					item = new ValueListItem() {
						DisplayText = "[All Values]",
						CheckState = CheckState.Unchecked
					};
					break;
			}
			if (item != null) {
				// The placeholder is inserted at the top, unchecked, so it appears in the text
				// without counting as a chosen level; a new item is inserted on each such call.
				this.FilterLevelComboBox.Items.Insert(0, item);
				this.FilterLevelComboBox.SelectedItem = item;
			}
		}

		/// <summary>
		/// Loads the three phase filters of a stored filter row into the checkboxes and combo
		/// boxes; a null row throws ArgumentNullException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SetupFilterUICheckboxes(UserSettings2DS.FilterRow row) {
			if (row == null)
				throw new System.ArgumentNullException(nameof(row));

			// Each checkbox is set even when no phase name is stored.
			PhaseCreatedCheckBox.Checked = row.IsPhaseCreatedFilterEnabled;
			PhaseDemolishedCheckBox.Checked = row.IsPhaseDemolishedFilterEnabled;
			PhaseExistedCheckBox.Checked = row.IsPhaseExistedFilterEnabled;

			// The foreach casts each item to string, so every item in the phase combos must be a
			// string.
			int index = 0;

			// A stored phase name selects the combo item with equal text; when none matches, the
			// selection is left as it was.
			if (!row.IsPhaseCreatedNameNull()) {
				foreach (string item in this.PhaseCreatedComboBox.Items) {
					if (item.Equals(row.PhaseCreatedName)) {
						this.PhaseCreatedComboBox.SelectedIndex = index;
						break;
					}
					index++;
				}
			}
			if (!row.IsPhaseDemolishedNameNull()) {
				index = 0;
				foreach (string item in this.PhaseDemolishedComboBox.Items) {
					if (item.Equals(row.PhaseDemolishedName)) {
						this.PhaseDemolishedComboBox.SelectedIndex = index;
						break;
					}
					index++;
				}
			}
			if (!row.IsPhaseExistedNameNull()) {
				index = 0;
				foreach (string item in this.PhaseExistedComboBox.Items) {
					if (item.Equals(row.PhaseExistedName)) {
						this.PhaseExistedComboBox.SelectedIndex = index;
						// return ends the method here; as this is the last loop it has the same
						// effect as break.
						return;
					}
					index++;
				}
			}
		}

		/// <summary>
		/// Sends each stored parameter filter of a category to the control set for its slot.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SetupFilterUICheckboxes(UserSettings2DS.CategoryRow row) {
			if (row == null)
				throw new System.ArgumentNullException(nameof(row));
			// Parameter Filters
			foreach (UserSettings2DS.ParameterFilterRow paramRow in row.GetParameterFilterRows()) {
				// FilterOrder picks slots 1 to 4; any other order is skipped without error.
				switch (paramRow.FilterOrder) {
					case 1: {
						// Get this participant info and populate all the fields
						SetupFilterUICheckboxes(paramRow, this.P1Checkbox, this.P1NameComboBox, this.P1OpCombo, this.P1ValComboBox);
						break;
					}
					case 2: {
						// Get this participant info and populate all the fields
						SetupFilterUICheckboxes(paramRow, this.P2Checkbox, this.P2NameComboBox, this.P2OpCombo, this.P2ValComboBox);
						break;
					}
					case 3: {
						// Get this participant info and populate all the fields
						SetupFilterUICheckboxes(paramRow, this.P3Checkbox, this.P3NameComboBox, this.P3OpCombo, this.P3ValComboBox);
						break;
					}
					case 4: {
						// Get this participant info and populate all the fields
						SetupFilterUICheckboxes(paramRow, this.P4Checkbox, this.P4NameComboBox, this.P4OpCombo, this.P4ValComboBox);
						break;
					}
				}
			}
		}

		/// <summary>
		/// Loads one parameter filter into its checkbox and three combo boxes; a disabled filter
		/// only clears the checkbox and leaves the combos alone.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SetupFilterUICheckboxes(UserSettings2DS.ParameterFilterRow row, System.Windows.Forms.CheckBox checkBox, ComboBox nameComboBox, ComboBox opCombo, ComboBox valComboBox) {
			checkBox.Checked = row.IsFilterEnabled;
			if (!row.IsFilterEnabled)
				return;

			// The name combo is matched on display text, not on the item object.
			foreach (object item in nameComboBox.Items) {
				if (item is ComboBoxItem) {
					ComboBoxItem cbi = item as ComboBoxItem;
					string paramTypeDisplayName = null;
					// The type lookup depends only on the row, yet it runs for each item in the
					// combo.
					TELBEZO.Revit.DashboardData.DashboardDS.ParameterTypeRow paramType = Common.DashboardDS.ParameterType.FindByID(row.ParameterTypeID);
					if (paramType != null)
						paramTypeDisplayName = paramType.EnumName;
					if (paramTypeDisplayName == null)
						paramTypeDisplayName = "Unknown";
					// For example ParameterName "Width" with type EnumName "Length" gives "Width
					// (Length)"; an unknown type ID gives "Width (Unknown)".
					String s = $"{row.ParameterName} ({paramTypeDisplayName})";
					if (cbi.ToString().Equals(s)) {
						nameComboBox.SelectedItem = item;
						// The operator combo is enabled only when the name was found, so a stale
						// name leaves it in its previous state.
						opCombo.Enabled = true;
						break;
					}

				}
			}

			// Get the Operation
			foreach (object item in opCombo.Items) {
				if (item is ComboBoxItem) {
					// Each operator item must carry a ComparisonOperator in its Tag or the cast
					// throws.
					ComparisonOperator tag = (ComparisonOperator) (item as ComboBoxItem).Tag;
					ComparisonOperator compOp = (ComparisonOperator) row.ComparisonOperatorID;
					if (tag == compOp) {
						opCombo.SelectedItem = item;
						// The value combo is enabled only after an operator matches.
						valComboBox.Enabled = true;
						break;
					}
				}
			}
			// Get the Value
			bool isMatched = false;
			if (!row.IsValueAsStringNull()) {
				foreach (object item in valComboBox.Items) {
					if (item is ComboBoxItem && item.ToString().Equals(row.ValueAsString)) {
						valComboBox.SelectedItem = item;
						isMatched = true;
						break;
					}
				}
				// In cases where the item doesn't exist, create a temporary one
				if (!isMatched) {
					var item = new ComboBoxItem(row.ValueAsString, null);
					valComboBox.Items.Add(item);
					valComboBox.SelectedItem = item;
				}
			}
		}

		/// <summary>
		/// Enables the settings controls only when exactly one category is selected.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void VerifyElementSettings() {
			bool enableFields = this.SpreadsheetCategoriesListView.SelectedItems.Count == 1;
			// The parameter list controls are set before the key-schedule check, so they stay
			// enabled for a key schedule; the phase and core settings do not.
			this.VerifyElementSettings(enableFields);
			if (enableFields) {
				// Check if the current selection is a Key Schedule
				CategoryItem category = CategoryItemFunctions.GetSelectedCategoryItem(this.SpreadsheetCategoriesListView);
				if (category != null && category.IsKeySchedule)
					enableFields = false;
			}

			this.VerifyPhaseSettings(enableFields);
			this.VerifyCoreSettings(enableFields);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void VerifyElementSettings(bool enableFields) {
			this.ParametersLabel.Enabled = enableFields;
			this.ParameterListView.Enabled = enableFields;
			this.SelectAllParametersButton.Enabled = enableFields;
			this.SelectNoneParametersButton.Enabled = enableFields;
			this.ParameterFilterLabel.Enabled = enableFields;
			this.ParameterFilterTextBox.Enabled = enableFields;
			this.ShowInstanceParametersCheckBox.Enabled = enableFields;
			this.ShowTypeParametersCheckBox.Enabled = enableFields;
			this.ShowReadOnlyParametersCheckBox.Enabled = enableFields;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void VerifyPhaseSettings(bool enableFields) {
			this.FilterXLCheckBox.Enabled = enableFields;
			this.FilterFamilyCheckBox.Enabled = enableFields;
			// Compositing is only offered while the family filter is checked; unchecking that
			// filter also clears compositing, whatever enableFields is.
			if (this.FilterFamilyCheckBox.Checked) {
				this.EnableCompositingCheckBox.Enabled = true;
			}
			else {
				this.EnableCompositingCheckBox.Checked = false;
				this.EnableCompositingCheckBox.Enabled = false;
			}
			// A chained assignment that gives all these controls the same enabled state.
			this.FilterCategoryCheckBox.Enabled =
			 this.PhaseCreatedCheckBox.Enabled =
			 this.PhaseDemolishedCheckBox.Enabled =
			 this.PhaseExistedCheckBox.Enabled =
			 this.CheckUncheckedPhasesCheckBox.Enabled =
			 this.P1Checkbox.Enabled =
			 this.P2Checkbox.Enabled =
			 this.P3Checkbox.Enabled =
			 this.P4Checkbox.Enabled =

			 enableFields;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void VerifyCoreSettings(bool enableFields) {
			// Disabling the group box disables every control inside it.
			this.CoreSettingsGroupBox.Enabled = enableFields;
		}


		/// <summary>
		/// Called when the Column Width of the ListView needs to be changed
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UpdateColumnWidth(ListView listView) {
			// Resizes every column of the list view; a null list view throws
			// ArgumentNullException.
			if (listView == null)
				throw new System.ArgumentNullException(nameof(listView));

			if (listView.Columns.Count > 0) {
				// In WinForms a width of -2 autosizes a column to its heading text, and -1 to its
				// longest item.
				foreach (ColumnHeader c in listView.Columns)
					c.Width = -2;
			}
			else if (listView.Columns.Count > 0) {
				listView.Columns[0].Width = -1;
			}
		}

		/// <summary>
		/// Method called when a ComparisonOperator checkbox is modified
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void HandlePOpChange(CheckBox senderCheckBox, ComboBox parameterNameComboBox, ComboBox parameterOperationComboBox, ComboBox parameterValueComboBox, int index, UserSettings2DS userSettings) {
			if (senderCheckBox == null)
				throw new System.ArgumentNullException(nameof(senderCheckBox));
			if (parameterNameComboBox == null)
				throw new System.ArgumentNullException(nameof(parameterNameComboBox));
			if (parameterOperationComboBox == null)
				throw new System.ArgumentNullException(nameof(parameterOperationComboBox));
			if (parameterValueComboBox == null)
				throw new System.ArgumentNullException(nameof(parameterValueComboBox));

			// If these are not settable, just return
			if (String.IsNullOrWhiteSpace(parameterNameComboBox.Text) || string.IsNullOrWhiteSpace(parameterOperationComboBox.Text) || String.IsNullOrWhiteSpace(parameterValueComboBox.Text))
				return;

			if (this._initializingValues)
				return;
			if (!this.CheckDocumentValid())
				return;
			UserSettings2DS.CategoryRow categoryRow = CategoryTableFuntions.GetSelectedCategoryItemRow(this.SpreadsheetCategoriesListView, userSettings);

			String paramName = String.Empty;
			Boolean isProject = false;
			Int32 paramTypeID = Int32.MinValue;

			// The name item's Tag differs by category: an element category carries a
			// ParameterValue, otherwise a ProjectFamilyParameterDefinitionRow.
			if (Common.IsElementCategoryID(categoryRow.ElementID)) {
				// Get the data type of the selected selected param in FilterParameter1Combo
				ParameterValue pfamparam = (ParameterValue) ((ComboBoxItem) parameterNameComboBox.SelectedItem).Tag;
				paramName = pfamparam.Parameter.Definition.Name;
				isProject = pfamparam.IsInstanceParameter;

				// ExcelDataOut will populate the dropdown list with shared parameters of this ID
				paramTypeID = Int32.MinValue;
				// Int32.MinValue marks that no legacy type ID was found; legacyParamTypeIDname
				// keeps the spec ID only for the error message.
				string legacyParamTypeIDname = "Spec_Empty";
				Autodesk.Revit.DB.ForgeTypeId ftype = null;
				try {
					ftype = pfamparam.Parameter.Definition.GetDataType();
					// A data type that is a category means a family type parameter, which maps to
					// the legacy FamilyType value.
					if (Autodesk.Revit.DB.Category.IsBuiltInCategory(ftype)) {
						paramTypeID = (int)Autodesk.Revit.DB.ParameterType.FamilyType;
					}
					else {
						legacyParamTypeIDname = ftype.TypeId;
						// Other spec types are looked up in the dashboard SpecTypeId table to get
						// their legacy enum value.
						var legacyType = Common.DashboardDS.SpecTypeId.FindBySpecTypeId(ftype);
						if (legacyType != null) {
							if (!legacyType.IsLegacyParameterTypeEnumValueNull()) {
								paramTypeID = legacyType.LegacyParameterTypeEnumValue;
							}
						}
					}
				}
				catch {
				}
				if (paramTypeID == Int32.MinValue) {
					throw new Exception($"Unsupported SpecTypeId {pfamparam.Parameter.Definition.Name} '{legacyParamTypeIDname}'");
				}
			}
			else {
				// Get the data type of the selected selected param in FilterParameter1Combo
				TELBEZO.Revit.DashboardData.DashboardDS.ProjectFamilyParameterDefinitionRow pfamparam = (TELBEZO.Revit.DashboardData.DashboardDS.ProjectFamilyParameterDefinitionRow) ((ComboBoxItem) parameterNameComboBox.SelectedItem).Tag;
				paramName = pfamparam.Name;
				isProject = pfamparam.IsInstance;

				// ExcelDataOut will populate the dropdown list with shared parameters of this ID
				paramTypeID = pfamparam.ParameterTypeID;
			}

			ComboBoxItem item = (ComboBoxItem) parameterOperationComboBox.SelectedItem;
			var compOp = (ComparisonOperator) item.Tag;

			// Only items with a decimal Tag give a numeric value; typed text and added items leave
			// it null, and the text is always stored as well.
			decimal? value = null;
			// Get value
			if (parameterValueComboBox.SelectedItem is ComboBoxItem) {
				item = (ComboBoxItem) parameterValueComboBox.SelectedItem;
				if (item != null && item.Tag != null)
					value = (decimal?) item.Tag;
			}

			// If we are here, the control is enabled, it's been completely filled and the selected index is valid for both inputs
			ParameterFilterTableFunctions.UpdateParameterFilter(categoryRow, paramName, isProject, paramTypeID, compOp, parameterValueComboBox.Text, value, senderCheckBox.Checked, index);

			this.SaveSettings(userSettings);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ClearParameterFilters(UserSettings2DS userSettings) {
			ParameterTableFunctions.ClearCategoryParametersEnable(CategoryTableFuntions.GetSelectedCategoryItemRow(this.SpreadsheetCategoriesListView, userSettings));
			foreach (ListViewItem item in this.ParameterListView.Items)
				ParameterTableFunctions.ClearCategoryParameterEnable(ParameterItemFunctions.GetParameterInfo(item), userSettings);
		}

		/// <summary>
		/// Handles a slot checkbox change: enabling only unlocks the name combo, while disabling
		/// also removes the stored filter and resets the slot.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void EnableFilterBox(bool isEnabled, ComboBox participantComboBox, ComboBox opComboBox, ComboBox valComboBox, Int32 index, UserSettings2DS userSettings) {
			if (participantComboBox == null)
				throw new System.ArgumentNullException(nameof(participantComboBox));
			if (opComboBox == null)
				throw new System.ArgumentNullException(nameof(opComboBox));
			if (valComboBox == null)
				throw new System.ArgumentNullException(nameof(valComboBox));
			// Slots are numbered 1 to 4; any other index throws before any control changes.
			if (index <= 0 || index > 4)
				throw new System.IndexOutOfRangeException("index should be a value between 1 and 4");
			// The name combo follows the checkbox even during initialization, before the guards
			// below.
			participantComboBox.Enabled = isEnabled;

			if (_initializingValues)
				return;

			if (!this.CheckDocumentValid())
				return;

			// An invalid selected category resets that category's settings and stops here.
			if (!SpreadsheetFunctions.VerifySelectedCatagory(this.SpreadsheetCategoriesListView)) {
				// If the category is invalid, wipe everything out because we can't handle this case
				CategoryItem item = CategoryItemFunctions.GetSelectedCategoryItem(this.SpreadsheetCategoriesListView);
				this.ResetCategorySettings(item, userSettings);
				return;
			}

			if (!isEnabled) {
				if (!string.IsNullOrWhiteSpace(participantComboBox.Text)) {
					UserSettings2DS.CategoryRow row = CategoryTableFuntions.GetSelectedCategoryItemRow(this.SpreadsheetCategoriesListView, userSettings);
					// The Tag type chooses how the filter is removed: a
					// ProjectFamilyParameterDefinitionRow is passed with false, a ParameterValue
					// is passed as null with true.
					if (participantComboBox.SelectedItem is ComboBoxItem) {
						ComboBoxItem cbi = participantComboBox.SelectedItem as ComboBoxItem;
						if (cbi.Tag is TELBEZO.Revit.DashboardData.DashboardDS.ProjectFamilyParameterDefinitionRow) {
							var pfamrow = cbi.Tag as TELBEZO.Revit.DashboardData.DashboardDS.ProjectFamilyParameterDefinitionRow;
							ParameterFilterTableFunctions.UnconfigureParameterFilter(index, row, pfamrow, false);
						}
						else if (cbi.Tag is ParameterValue) {
							ParameterFilterTableFunctions.UnconfigureParameterFilter(index, row, null, true);
						}
					}
				}
				// The name combo goes back to its first item, and both dependent combos are
				// disabled and emptied, so re-enabling starts from a blank slot.
				if (participantComboBox.Items.Count > 0)
					participantComboBox.SelectedIndex = 0;
				opComboBox.Enabled = false;
				opComboBox.Items.Clear();
				valComboBox.Enabled = false;
				valComboBox.Items.Clear();
				valComboBox.Text = string.Empty;
				this.SaveSettings(userSettings);
			}
		}

		/// <summary>
		/// This method is used to set the phase filters configuration based on box enable status and selections
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SetupPhaseFilter(UserSettings2DS userSettings) {
			// Stores the phase and family filter options of the selected category; skipped during
			// initialization and without a valid document.
			if (this._initializingValues)
				return;

			if (!this.CheckDocumentValid())
				return;

			if (!SpreadsheetFunctions.VerifySelectedCatagory(this.SpreadsheetCategoriesListView)) {
				// If the category is invalid, wipe everything out because we can't handle this case
				CategoryItem item = CategoryItemFunctions.GetSelectedCategoryItem(this.SpreadsheetCategoriesListView);
				this.ResetCategorySettings(item, userSettings);
				return;
			}
			UserSettings2DS.CategoryRow row = CategoryTableFuntions.GetSelectedCategoryItemRow(this.SpreadsheetCategoriesListView, userSettings);
			// A missing category row throws with a message asking the user to select a category.
			if (row == null) {
				throw new Exception("Select a category in the Settings Panel.");
			}

			// The second entry (index 1) of CheckUncheckedPhasesCheckBox turns on inversion; any
			// other selection leaves it off.
			Boolean invertBoolean = this.CheckUncheckedPhasesCheckBox.SelectedIndex == 1;
			// Updates the Phase Settings for the selected row
			FilterTableFunctions.UpdateFilterRow(row, this.FilterFamilyCheckBox.Checked, 
				this.FilterXLCheckBox.Checked, invertBoolean, this.FilterCategoryCheckBox.Checked, 
				this.PhaseCreatedCheckBox.Checked, this.PhaseCreatedComboBox.Text, 
				this.PhaseDemolishedCheckBox.Checked, this.PhaseDemolishedComboBox.Text, 
				this.PhaseExistedCheckBox.Checked, this.PhaseExistedComboBox.Text,
				this.EnableCompositingCheckBox.Checked);

			// Saved right away, as in the other handlers.
			this.SaveSettings(userSettings);
		}
	}
}
