/*
 * Builds the pick lists of a Revit-to-spreadsheet link form and moves entries between a source
 * list (AMGKOLGLMOFEBMDAKNFPBBEAGCIBHLGHBKKJ) and a loaded list
 * (PMPNJAODEEKALDFCJJEBKHCFOGMFDNNBOHJD). Fill methods rebuild the source list from schedule
 * definitions or from the checked category-type filters, leaving out names already loaded. Add
 * paths funnel through LoadCategoryData, which records the category in the user settings, fetches
 * its project data into the dashboard dataset and moves the entry to the loaded list. Remove paths
 * delete worksheets and return entries to the source list, and parameter methods insert worksheet
 * columns. Batch operations turn list events off through Common while they work and turn them back
 * on in a finally block before re-evaluating control enables.
 */
using TELBEZO.RET.SuiteSettingsDAL;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using TELBEZO.Revit.DashboardData;
using SpreadsheetGear;

namespace TELBEZO.RET.SpreadsheetLink {
	internal partial class FormMain : System.Windows.Forms.Form {
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void FillCategoryFilterList() {
			// Rebuilds the filter list from scratch: a leading placeholder entry with no data
			// value, then one entry per category type.
			MJBLDNHANLCHHPAGLMKPKHNMPCJDKIOONHOB.Items.Clear();
			Infragistics.Win.ValueListItem item = new Infragistics.Win.ValueListItem() {
				DisplayText = "Decipher Option",
				CheckState = CheckState.Unchecked
			};
			MJBLDNHANLCHHPAGLMKPKHNMPCJDKIOONHOB.Items.Add(item);
			// The placeholder starts unchecked and selected; FillCategoryFilterList skips it
			// because its DataValue is null.
			MJBLDNHANLCHHPAGLMKPKHNMPCJDKIOONHOB.SelectedItem = item;

			// Every category type entry starts checked, so by default FillCategoryList asks for
			// all five types.
			item = new Infragistics.Win.ValueListItem(CategoryType.Architectural, "Architectural Filter") {
				CheckState = CheckState.Checked
			};
			MJBLDNHANLCHHPAGLMKPKHNMPCJDKIOONHOB.Items.Add(item);

			item = new Infragistics.Win.ValueListItem(CategoryType.Structural, "Structural Filter") {
				CheckState = CheckState.Checked
			};
			MJBLDNHANLCHHPAGLMKPKHNMPCJDKIOONHOB.Items.Add(item);

			item = new Infragistics.Win.ValueListItem(CategoryType.Mechanical, "Mechanical Filter") {
				CheckState = CheckState.Checked
			};
			MJBLDNHANLCHHPAGLMKPKHNMPCJDKIOONHOB.Items.Add(item);

			item = new Infragistics.Win.ValueListItem(CategoryType.Electrical, "Electrical Filter") {
				CheckState = CheckState.Checked
			};
			MJBLDNHANLCHHPAGLMKPKHNMPCJDKIOONHOB.Items.Add(item);

			item = new Infragistics.Win.ValueListItem(CategoryType.Plumbing, "Plumbing Filter") {
				CheckState = CheckState.Checked
			};
			MJBLDNHANLCHHPAGLMKPKHNMPCJDKIOONHOB.Items.Add(item);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void FillScheduleList() {
			AMGKOLGLMOFEBMDAKNFPBBEAGCIBHLGHBKKJ.Items.Clear();
			List<string> list = new List<string>();
			// Names already in the loaded list are gathered first so the same schedule is not
			// offered twice.
			foreach (ListViewItem item in PMPNJAODEEKALDFCJJEBKHCFOGMFDNNBOHJD.Items) {
				list.Add(item.Text);
			}
			foreach (TELBEZO.Revit.DashboardData.DashboardDS.ProjectScheduleDefinitionRow projectScheduleDefinitionRow in Common.DashboardDS.ProjectScheduleDefinition) {
				// Embedded schedules and titleblock revision schedules are never offered.
				if (!projectScheduleDefinitionRow.IsEmbedded && !projectScheduleDefinitionRow.IsTitleblockRevisionSchedule) {
					CategoryItem categoryItem = new CategoryItem(projectScheduleDefinitionRow);
					Common.IsViewSchedule(projectScheduleDefinitionRow.ElementID);
					// Duplicates are matched by display name only, so if "Door Schedule" is
					// already loaded, a definition with that name is skipped.
					if (!list.Contains(projectScheduleDefinitionRow.Name)) {
						ListViewItem listViewItem = new ListViewItem(projectScheduleDefinitionRow.Name) {
							Tag = categoryItem
						};
						AMGKOLGLMOFEBMDAKNFPBBEAGCIBHLGHBKKJ.Items.Add(listViewItem);
					}
				}
			}
			UpdateColumnWidth(AMGKOLGLMOFEBMDAKNFPBBEAGCIBHLGHBKKJ);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void FillCategoryList(bool byType) {
			AMGKOLGLMOFEBMDAKNFPBBEAGCIBHLGHBKKJ.Items.Clear();
			List<CategoryType> list = new List<CategoryType>();
			// Only checked entries become filter values. The first entry carries no data value
			// and is skipped even when checked.
			foreach (Infragistics.Win.ValueListItem checkedItem in MJBLDNHANLCHHPAGLMKPKHNMPCJDKIOONHOB.CheckedItems) {
				if (checkedItem.DataValue == null) {
					continue;
				}
				CategoryType item = (CategoryType)checkedItem.DataValue;
				list.Add(item);
			}
			List<string> list2 = new List<string>();
			foreach (ListViewItem item2 in PMPNJAODEEKALDFCJJEBKHCFOGMFDNNBOHJD.Items) {
				list2.Add(item2.Text);
			}
			// The checked category types and the byType flag go to GetCategoriesByTypeList, which
			// yields the Revit categories to list.
			foreach (Autodesk.Revit.DB.Category value in CategoryFilterFunctions.GetCategoriesByTypeList(Common.Document, list, byType)) {
				// In type mode the category name is placed into a format string fetched by index
				// 532, and the duplicate check on the next line compares against that formatted
				// text, not the bare name.
				string text = byType ? string.Format(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(532), value.Name) : value.Name;
				if (!list2.Contains(text)) {
					// The CategoryItem keeps the byType flag, which later reaches LoadCategoryData
					// as IsTypes.
					CategoryItem categoryItem = new CategoryItem(value, byType);
					ListViewItem listViewItem = new ListViewItem(text) {
						Tag = categoryItem
					};
					AMGKOLGLMOFEBMDAKNFPBBEAGCIBHLGHBKKJ.Items.Add(listViewItem);
				}
			}
			UpdateColumnWidth(AMGKOLGLMOFEBMDAKNFPBBEAGCIBHLGHBKKJ);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private int? GetActiveViewId(Document activeDoc) {
			// Returns the active view's integer id only when checkbox
			// HLKLMKPJEAACMDKDNOKIGGIAMFNEABBKDLCB is checked and the document has an active view;
			// otherwise null, which GetProjectData receives as the view restriction.
			if (activeDoc == null) {
				throw new ArgumentNullException("activeDoc");
			}
			int? result = null;
			if (HLKLMKPJEAACMDKDNOKIGGIAMFNEABBKDLCB.Checked && activeDoc.ActiveView != null) {
				// The id is read from Common.Document, not from the activeDoc argument.
				result = Common.Document.ActiveView.Id.IntegerValue;
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private TELBEZO.Revit.DashboardData.DashboardDS LoadCategoryData(ListViewItem item, UserSettings2DS settings) {
			if (item == null) {
				throw new ArgumentNullException(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(14604));
			}
			if (settings == null) {
				throw new ArgumentNullException("settings");
			}
			// Returns null when GetProjectData returns no data; callers here ignore the result.
			CategoryItem categoryItem = CategoryItemFunctions.GetCategoryItem(item);
			int? activeViewId = GetActiveViewId(Common.Document);
			bool flag = false;
			// A schedule not yet in _loadedScheduleIds is registered, moved to the loaded list and
			// recorded before its data is fetched, so it counts as loaded even if GetProjectData
			// then returns null.
			if (categoryItem.IsSchedule && !_loadedScheduleIds.Contains(categoryItem.Id)) {
				CategoryTableFuntions.findOrAddCategory(categoryItem, settings);
				AMGKOLGLMOFEBMDAKNFPBBEAGCIBHLGHBKKJ.Items.Remove(item);
				PMPNJAODEEKALDFCJJEBKHCFOGMFDNNBOHJD.Items.Add(item);
				_loadedScheduleIds.Add(categoryItem.Id);
				UpdateColumnWidth(PMPNJAODEEKALDFCJJEBKHCFOGMFDNNBOHJD);
				SpecifyProjectParameterNames(categoryItem, settings);
			}
			// Only a non-null result is stored with SetCategoryData and triggers the same
			// register-and-move steps, so for a first-time schedule those steps run twice.
			TELBEZO.Revit.DashboardData.DashboardDS result = CategoryFunctions.GetProjectData(categoryItem, activeViewId, out flag);
			if (result != null) {
				ProjectDataFunctions.SetCategoryData(categoryItem.Id, categoryItem.IsTypes, result);
				CategoryTableFuntions.findOrAddCategory(categoryItem, settings);
				AMGKOLGLMOFEBMDAKNFPBBEAGCIBHLGHBKKJ.Items.Remove(item);
				PMPNJAODEEKALDFCJJEBKHCFOGMFDNNBOHJD.Items.Add(item);
				UpdateColumnWidth(PMPNJAODEEKALDFCJJEBKHCFOGMFDNNBOHJD);
				SpecifyProjectParameterNames(categoryItem, settings);
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AddCategories(bool clearFirst, UserSettings2DS settings) {
			if (settings == null) {
				throw new ArgumentNullException("settings");
			}
			// A null item makes the overload below add every selected entry of the source list.
			AddCategories(null, clearFirst, settings);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AddCategories(ListViewItem item, bool clearFirst, UserSettings2DS settings) {
			if (settings == null) {
				throw new ArgumentNullException("settings");
			}
			Cursor.Current = Cursors.WaitCursor;
			Cursor.Show();
			// List events stay off during the batch; since AddCategory calls SetAdding only while
			// events are on, SetAdding is skipped for entries added here.
			Common.SetListEventsEnabled(false);
			try {
				// When clearFirst is set, the restore set is emptied before adding and
				// RemoveAllCategories runs after the adds, in that order.
				if (clearFirst) {
					_categoriesToRestore.Clear();
				}
				if (item != null) {
					AddCategory(item, settings);
				} else {
					foreach (ListViewItem selectedItem in AMGKOLGLMOFEBMDAKNFPBBEAGCIBHLGHBKKJ.SelectedItems) {
						AddCategory(selectedItem, settings);
					}
				}
				if (clearFirst) {
					RemoveAllCategories(settings);
				}
			} finally {
				// Runs even if an add throws, so list events are always re-enabled and the source
				// list re-sorted.
				Common.SetListEventsEnabled(true);
				CheckAllEnables(settings);
				AMGKOLGLMOFEBMDAKNFPBBEAGCIBHLGHBKKJ.Sort();
				if (!Common.AreListEventsEnabled()) {
					Cursor.Current = Cursors.Default;
					Cursor.Show();
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AddCategory(ListViewItem item, UserSettings2DS settings) {
			if (item == null) {
				throw new ArgumentNullException("item");
			}
			if (settings == null) {
				throw new ArgumentNullException("settings");
			}
			// Filter parameters are loaded only when the entry's Tag is a CategoryItem; data
			// loading runs either way.
			if (item.Tag is CategoryItem) {
				CategoryItem categoryItem = CategoryItemFunctions.GetCategoryItem(item);
				LoadFilterParameters(categoryItem);
			}
			LoadCategoryData(item, settings);
			// SetAdding runs only when list events are enabled, that is when this is called
			// outside a batch that disabled them.
			if (Common.AreListEventsEnabled()) {
                SetAdding(item, settings);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AddAllCategories(UserSettings2DS settings) {
			if (settings == null) {
				throw new ArgumentNullException("settings");
			}
			Cursor.Current = Cursors.WaitCursor;
			Cursor.Show();
			Common.SetListEventsEnabled(false);
			try {
				// Loads every source entry rather than just the selected ones, then sorts the
				// loaded list in the finally block.
				foreach (ListViewItem item in AMGKOLGLMOFEBMDAKNFPBBEAGCIBHLGHBKKJ.Items) {
					LoadCategoryData(item, settings);
				}
			} finally {
				Common.SetListEventsEnabled(true);
				CheckAllEnables(settings);
				PMPNJAODEEKALDFCJJEBKHCFOGMFDNNBOHJD.Sort();
				Cursor.Current = Cursors.Default;
				Cursor.Show();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RemoveWorksheets(IWorkbook workbook, ListView itemList) {
			if (workbook == null) {
				throw new ArgumentNullException("workbook");
			}
			if (itemList == null) {
				throw new ArgumentNullException("itemList");
			}
			// Removes the worksheet that belongs to each entry's CategoryItem from the given
			// workbook; the list itself is left unchanged.
			foreach (object item in itemList.Items) {
				SpreadsheetFunctions.RemoveSheetFromWorkbook(CategoryItemFunctions.GetCategoryItem((ListViewItem)item), workbook);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RemoveSelectedCategories(UserSettings2DS settings) {
			if (settings == null) {
				throw new ArgumentNullException("settings");
			}
			// With exactly one loaded entry, the workbook set is locked and the form is reset
			// instead of removing entries one by one; the lock is released in the finally block
			// even on the early return.
			if (PMPNJAODEEKALDFCJJEBKHCFOGMFDNNBOHJD.Items.Count == 1) {
				IWorkbook workbook = Common.FormSpreadsheet.GetActiveWorkbook();
				workbook.WorkbookSet.GetLock();
				try {
					// If the workbook has a single worksheet, the form is fully reset and the
					// loaded schedule ids are cleared; otherwise only the selected entry's sheet
					// and schedule id are dropped before a lighter reset.
					if (workbook.Worksheets.Count == 1) {
						ResetForm(true, false, true, settings);
						_loadedScheduleIds.Clear();
					} else {
						// Reads SelectedItems[0], so this branch expects the single loaded entry
						// to be selected.
						CategoryItem categoryItem = CategoryItemFunctions.GetCategoryItem(PMPNJAODEEKALDFCJJEBKHCFOGMFDNNBOHJD.SelectedItems[0]);
						if (_loadedScheduleIds.Contains(categoryItem.Id)) {
							_loadedScheduleIds.Remove(categoryItem.Id);
						}
						SpreadsheetFunctions.RemoveSheetFromWorkbook(categoryItem, workbook);
						ResetForm(true, false, false, settings);
					}
					return;
				} finally {
					workbook.WorkbookSet.ReleaseLock();
				}
			}
			Cursor.Current = Cursors.WaitCursor;
			Cursor.Show();
			Common.SetListEventsEnabled(false);
			try {
				// Each selected entry is deleted from the settings, its sheet is removed and it
				// leaves the loaded list.
				foreach (ListViewItem selectedItem in PMPNJAODEEKALDFCJJEBKHCFOGMFDNNBOHJD.SelectedItems) {
					CategoryItem categoryItem = CategoryItemFunctions.GetCategoryItem(selectedItem);
					CategoryTableFuntions.deleteCategory(categoryItem, settings);
					SpreadsheetFunctions.RemoveSheetFromWorkbook(categoryItem, Common.FormSpreadsheet.GetActiveWorkbook());
					PMPNJAODEEKALDFCJJEBKHCFOGMFDNNBOHJD.Items.Remove(selectedItem);
					// An entry returns to the source list only if it matches the source type
					// chosen in AFGOCMGOJMMOHIGPOJIHNJFOJAOAKLKJLIPP: a schedule removed while
					// Categories is shown is not re-added.
					SourceType sourceType = ComboBoxFunctions.GetSourceTypeFromComboBox(AFGOCMGOJMMOHIGPOJIHNJFOJAOAKLKJLIPP);
					if (categoryItem.IsSchedule && sourceType == SourceType.Schedules) {
						AMGKOLGLMOFEBMDAKNFPBBEAGCIBHLGHBKKJ.Items.Add(selectedItem);
					}
					if (!categoryItem.IsSchedule && sourceType == SourceType.Categories) {
						AMGKOLGLMOFEBMDAKNFPBBEAGCIBHLGHBKKJ.Items.Add(selectedItem);
					}
				}
				return;
			} finally {
				Common.SetListEventsEnabled(true);
				CheckAllEnables(settings);
				AMGKOLGLMOFEBMDAKNFPBBEAGCIBHLGHBKKJ.Sort();
				// After removal the first remaining loaded entry is selected, if there is one.
				if (PMPNJAODEEKALDFCJJEBKHCFOGMFDNNBOHJD.Items.Count > 0) {
					PMPNJAODEEKALDFCJJEBKHCFOGMFDNNBOHJD.Items[0].Selected = true;
				}
				UpdateColumnWidth(AMGKOLGLMOFEBMDAKNFPBBEAGCIBHLGHBKKJ);
				Cursor.Current = Cursors.Default;
				Cursor.Show();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RemoveAllCategories(UserSettings2DS settings) {
			if (settings == null) {
				throw new ArgumentNullException("settings");
			}
			// Resets the form with the same arguments as the single-worksheet case in
			// RemoveSelectedCategories.
			ResetForm(true, false, true, settings);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AddParameter(ListViewItem item, IWorksheet worksheet, UserSettings2DS settings, bool isTypeSheet = false, ScheduleField scheduleField = null) {
			if (item == null) {
				throw new ArgumentNullException("item");
			}
			if (settings == null) {
				throw new ArgumentNullException("settings");
			}
			ParameterItem parameterItem = ParameterItemFunctions.GetParameterItem(item);
			// The parameter is registered in the settings; the returned row is not used here.
			ParameterTableFunctions.GetParameterRowFromParameterListItem(parameterItem, settings);
			// A clone goes into list NJJKNGCDFKLDBPMCKNKJEIMGFIJNOEMALNIG, so the original entry
			// can still be removed from its own list by the caller.
			NJJKNGCDFKLDBPMCKNKJEIMGFIJNOEMALNIG.Items.Add((ListViewItem)item.Clone());
			// The isTypeSheet argument is always overwritten here from the worksheet's element id,
			// so the caller's value has no effect.
			isTypeSheet = Common.IsMultiCategoryScheduleElement(SpreadsheetFunctions.GetElementIDOrNull(worksheet));
			// With a null worksheet the parameter is only registered and listed; no column is
			// inserted and enables are not rechecked.
			if (worksheet != null) {
				SpreadsheetFunctions.InsertStandardParameterColumn(worksheet, parameterItem, settings, isTypeSheet, scheduleField);
				CheckAllEnables(Common.UserSettings2DS);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AddSelectedParameters(UserSettings2DS settings) {
			// The document check comes before the settings null check, so an invalid document
			// returns silently even when settings is null.
			if (!CheckDocumentValid()) {
				return;
			}
			if (settings == null) {
				throw new ArgumentNullException("settings");
			}
			bool flag = false;
			// Only the first selected parameter decides whether the bulk-export prompt is shown;
			// if the user declines, nothing is added.
			if (NCGIBNOEALJNLHAENLNAJFEFOCIHFHKOFBFC.SelectedItems.Count > 0 && ParameterItemFunctions.GetParameterItem(NCGIBNOEALJNLHAENLNAJFEFOCIHFHKOFBFC.SelectedItems[0]).IsCalculated) {
				if (!SpreadsheetFunctions.ContinueBulkExport(PMPNJAODEEKALDFCJJEBKHCFOGMFDNNBOHJD)) {
					return;
				}
				flag = true;
			}
			Cursor.Current = Cursors.WaitCursor;
			Cursor.Show();
			Common.SetListEventsEnabled(false);
			try {
				// All selected parameters go to the worksheet of the category taken from the
				// loaded list.
				CategoryItem categoryItem = CategoryItemFunctions.GetCategoryItem(PMPNJAODEEKALDFCJJEBKHCFOGMFDNNBOHJD);
				IWorksheet activeWorksheet = SpreadsheetFunctions.GetWorksheetForCategoryItem(categoryItem, Common.FormSpreadsheet.GetActiveWorkbook());
				List<ListViewItem> list = new List<ListViewItem>();
				foreach (ListViewItem selectedItem in NCGIBNOEALJNLHAENLNAJFEFOCIHFHKOFBFC.SelectedItems) {
					AddParameter(selectedItem, activeWorksheet, settings, false, null);
					list.Add(selectedItem);
					// Each added parameter is also offered as a background value in five combo
					// boxes.
					ComboBoxFunctions.AddValueToBackgroundValues(ALCLPMLMACNCMILHGJMCJJFMLBBOPOIPFDGF, selectedItem);
					ComboBoxFunctions.AddValueToBackgroundValues(JMAGPCKIFELOICDLOBJOHLFMGBCLKBJPLOPN, selectedItem);
					ComboBoxFunctions.AddValueToBackgroundValues(ELBDFKCNHDAOECENEACFELDNLJFFEAPLIPMO, selectedItem);
					ComboBoxFunctions.AddValueToBackgroundValues(PMJMPJBJLBKLLJJBKACDAMBDGJJHJFFABIFH, selectedItem);
					ComboBoxFunctions.AddValueToBackgroundValues(MHBBELACIGNHCBNMEFNOICKHLJFNFDKLCJGE, selectedItem);
				}
				// Added entries are collected and removed afterwards because removing them inside
				// the loop would change SelectedItems while it is being enumerated.
				foreach (ListViewItem item in list) {
					NCGIBNOEALJNLHAENLNAJFEFOCIHFHKOFBFC.Items.Remove(item);
				}
				// Project parameter names are respecified only when a calculated parameter
				// triggered the bulk-export prompt.
				if (flag) {
					SpecifyProjectParameterNames(categoryItem, settings);
				}
			} finally {
				Common.SetListEventsEnabled(true);
				CheckEnables();
				if (!Common.AreListEventsEnabled()) {
					Cursor.Current = Cursors.Default;
					Cursor.Show();
				}
			}
		}
	}
}
