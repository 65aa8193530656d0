namespace TELBEZO.RET.SpreadsheetLink {

    /*
        These functions are used for fill the in-memory user settings dataset from the ListView with categories and parameters.
        These methods throw an exception if the passed Revit ElementID is invalid or the category cannot be found.
    */
    internal partial class CategoryTableFuntions {
        internal static UserSettings2DS.CategoryRow getCategoryRow(System.Windows.Forms.ListView ParameterListView, UserSettings2DS userSettingsDataSet) {

            if (ParameterListView == null) {
                throw new System.ArgumentNullException(Strings.DecodeText("w7C2tuExNDewsOv/uTowJrM565XI"));
            }
            if (userSettingsDataSet == null) {
                throw new System.ArgumentNullException(Strings.DecodeText("w7C2tuo4NTU0uby5MiswJg=="));
            }

            // The selected item in the list is resolved to its category item first, and that
            // lookup then follows the same rules as the CategoryItem overload.
            return getCategoryRow(CategoryItemFunctions.getSelectedCategoryItem(ParameterListView), userSettingsDataSet);
        }

        internal static UserSettings2DS.CategoryRow getCategoryRow(System.Windows.Forms.ListViewItem ParameterListViewItem, UserSettings2DS userSettingsDataSet) {

            if (ParameterListViewItem == null) {
                throw new System.ArgumentNullException(Strings.DecodeText("w7C2tuOpoqa5tuGvqrqpvKKmoqmx"));
            }
            if (userSettingsDataSet == null) {
                throw new System.ArgumentNullException(Strings.DecodeText("w7C2tuo4NTU0uby5MiswJg=="));
            }

            // This works like the ListView overload but starts from one given item instead of the
            // current selection.
            return getCategoryRow(CategoryItemFunctions.getSelectedCategoryItem(ParameterListViewItem), userSettingsDataSet);
        }

        internal static UserSettings2DS.CategoryRow getCategoryRow(ParameterItem parameterItem, UserSettings2DS userSettingsDataSet) {

            if (parameterItem == null) {
                throw new System.ArgumentNullException(Strings.Decode(@"VuWrQMnzPXxrNyBDkz);+bqd"));
            }
            if (userSettingsDataSet == null) {
                throw new System.ArgumentNullException(Strings.DecodeText("w7C2tuo4NTU0uby5MiswJg=="));
            }

            // Find the specified category.
            CategoryItem categoryItem = parameterItem.getCategoryItem();
            TELBEZO.RET.SpreadsheetLink.UserSettings2DS.CategoryRow categoryRow = getCategoryRow(categoryItem, userSettingsDataSet);

            // This check repeats the one in the CategoryItem overload, which already throws when
            // nothing is found.
            if (categoryRow == null) {
                throw new System.Exception(string.Format(Strings.DecodeText("w7C2tuokNCYh7+Lqu+Pq4KH7+urj7ygNaBBwaxQhHXg2K3w0FC06eA=="), categoryItem.Name));
            }

            return categoryRow;
        }

        internal static UserSettings2DS.CategoryRow getCategoryRow(CategoryItem categoryItem, UserSettings2DS userSettingsDataSet) {

            if (categoryItem == null) {
                throw new System.ArgumentNullException(Strings.Decode(@"crQgONjIblWJRZ6rbSrbYWZf5dUn"));
            }
            if (userSettingsDataSet == null) {
                throw new System.ArgumentNullException(Strings.DecodeText("w7C2tuo4NTU0uby5MiswJg=="));
            }

            // Find the specified category.
            UserSettings2DS.CategoryRow categoryRow = userSettingsDataSet.Category.FindByElementIDIsTypesOnly(categoryItem.getElementIDIntegerValue(), categoryItem.IsTypesOnly());

            // A category with no matching row throws instead of returning null, so callers never
            // get null back.
            if (categoryRow == null) {
                throw new System.Exception(string.Format(Strings.DecodeText("w7C2tuohMzM/5d/Tu/bDoqf86ucooHJq"), categoryItem.Name));
            }

            return categoryRow;
        }

        internal static UserSettings2DS.CategoryRow findOrAddCategory(CategoryItem categoryItem, UserSettings2DS userSettingsDataSet) {

            if (categoryItem == null) {
                throw new System.ArgumentNullException(Strings.Decode(@"crQgONjIblWJRZ6rbSrbYWZf5dUn"));
            }
            // An invalid element ID is rejected before the lookup, so no row is ever stored under
            // the invalid ID value.
            if (categoryItem.getElementIDIntegerValue() == Autodesk.Revit.DB.ElementId.InvalidElementId.IntegerValue) {
                throw new System.Exception(Strings.Decode(@"AjqmelBzJ1tDzNRAGdgczqKCBaWI23wqFdeIBTu1NxY="));
            }
            if (userSettingsDataSet == null) {
                throw new System.ArgumentNullException(Strings.DecodeText("w7C2tuo4NTU0uby5MiswJg=="));
            }
            // A blank or whitespace name is refused here because the name is stored in the new
            // row.
            if (string.IsNullOrWhiteSpace(categoryItem.Name)) {
                throw new System.ArgumentNullException(categoryItem.Name);
            }

            // Find the specified category.
            UserSettings2DS.CategoryRow categoryRow = userSettingsDataSet.Category.FindByElementIDIsTypesOnly(categoryItem.getElementIDIntegerValue(), categoryItem.IsTypesOnly());

            if (categoryRow == null) {
                // A row is added only when no row has the same element ID and IsTypesOnly pair.
                // Calling this twice for one category gives back the same row and never adds a
                // duplicate.
                categoryRow = userSettingsDataSet.Category.AddCategoryRow(categoryItem.getElementIDIntegerValue(), categoryItem.IsTypesOnly(),
                    categoryItem.Name, categoryItem.IsSchedule, categoryItem.IsKeySchedule, categoryItem.HideUnitSymbol);
            }

            return categoryRow;
        }

        // Delete the specified category row.
        internal static void deleteCategory(CategoryItem categoryItem, UserSettings2DS userSettingsDataSet) {

            if (categoryItem == null) {
                throw new System.ArgumentNullException(Strings.Decode(@"crQgONjIblWJRZ6rbSrbYWZf5dUn"));
            }
            if (categoryItem.getElementIDIntegerValue() == Autodesk.Revit.DB.ElementId.InvalidElementId.IntegerValue) {
                throw new System.Exception(Strings.Decode(@"AjqmelBzJ1tDzNRAGdgczqKCBaWI23wqFdeIBTu1NxY="));
            }
            if (userSettingsDataSet == null) {
                throw new System.ArgumentNullException(Strings.DecodeText("w7C2tuo4NTU0uby5MiswJg=="));
            }

            // Find the specified category.
            UserSettings2DS.CategoryRow categoryRow = getCategoryRow(categoryItem, userSettingsDataSet);

            // The lookup above throws when the category is missing, so in practice this check only
            // ever sees a found row.
            if (categoryRow != null) {
                categoryRow.Delete();
                // AcceptChanges commits the delete, so the row leaves Rows at once instead of
                // staying behind marked as Deleted.
                userSettingsDataSet.Category.AcceptChanges();
            }
        }

        // Move an item and its child rows up or down in the category dataset.
        internal static void moveCategory(System.Windows.Forms.ListViewItem ParameterListViewItem, UserSettings2DS userSettingsDataSet, bool moveUp) {

            if (ParameterListViewItem == null) {
                throw new System.ArgumentNullException(Strings.DecodeText("w7C2tuOpoqa5tuGvqrqpvKKmoqmx"));
            }
            if (userSettingsDataSet == null) {
                throw new System.ArgumentNullException(Strings.DecodeText("w7C2tuo4NTU0uby5MiswJg=="));
            }

            // Find the specified category.
            UserSettings2DS.CategoryRow categoryRow = getCategoryRow(ParameterListViewItem, userSettingsDataSet);
            System.Data.DataTable _Table = userSettingsDataSet.Category;
            UserSettings2DS.CategoryRow _RowToMove = categoryRow;
            // The copy is taken before the original row is deleted, because a deleted row's
            // current values can no longer be read through ItemArray.
            UserSettings2DS.CategoryRow _NewRow = (UserSettings2DS.CategoryRow)_Table.NewRow();
            _NewRow.ItemArray = _RowToMove.ItemArray;
            // The index is read before any delete so that it refers to the row's place in the
            // table as it stood before the move.
            int _PreviousRowIndex = _Table.Rows.IndexOf(categoryRow);

            try {
                // turn off constraint checking when manipulating the DataTable - fix for issue TOOLS-53
                _Table.DataSet.EnforceConstraints = false;

                // first remove the child relationships before the parent row is deleted, or the children will be deleted with the parent.
                System.Collections.Generic.Dictionary<System.Data.DataRelation, System.Data.Rule> ChildRuleBackupDicitionary = new System.Collections.Generic.Dictionary<System.Data.DataRelation, System.Data.Rule>();
                System.Collections.Generic.Dictionary<System.Data.DataRelation, System.Data.Rule> ChildRuleUpdateBackupDicitionary = new System.Collections.Generic.Dictionary<System.Data.DataRelation, System.Data.Rule>();
                // The delete and update rules are backed up per relation and set to None. Deleting
                // the parent row then leaves its child rows in place, and they can point at the
                // reinserted copy.
                foreach (System.Data.DataRelation rel in _Table.ChildRelations) {
                    ChildRuleBackupDicitionary.Add(rel, rel.ChildKeyConstraint.DeleteRule);
                    rel.ChildKeyConstraint.DeleteRule = System.Data.Rule.None;

                    // also disable/backup the relation update rule
                    ChildRuleUpdateBackupDicitionary.Add(rel, rel.ChildKeyConstraint.UpdateRule);
                    rel.ChildKeyConstraint.UpdateRule = System.Data.Rule.None;
                }

                // Delete/Re-Insert required to make the new row 'stick'.
                if (moveUp) {
                    int _NewRowIndex = _PreviousRowIndex - 1;
                    // If the row is already first, nothing is deleted or inserted and the table is
                    // unchanged.
                    if (_PreviousRowIndex > 0) {
                        // Delete removes a newly added row from Rows at once, but only marks a row
                        // that was loaded or accepted. Which one happens decides whether the
                        // indexes after it shift.
                        _RowToMove.Delete();
                        _Table.Rows.InsertAt(_NewRow, _NewRowIndex);
                    }
                }
                else {
                    int _NewRowIndex = (_PreviousRowIndex + 1);
                    // The item was found in this table, so its index is always below Count and
                    // this branch always runs. The insert index is one past the old place, plus
                    // one more when Delete only marked the original and it stays in Rows.
                    if (_PreviousRowIndex < _Table.Rows.Count) {
                        _RowToMove.Delete();
                        _Table.Rows.InsertAt(_NewRow, _RowToMove.RowState == System.Data.DataRowState.Deleted ? _NewRowIndex + 1 : _NewRowIndex);
                    }
                }

                // restore the parent/child relationship between the parent and all these children
                foreach (System.Data.DataRelation rel in _Table.ChildRelations) {
                    // The rules are restored only when the move finished without throwing. An
                    // exception leaves them at None while the finally block still turns
                    // constraints back on.
                    rel.ChildKeyConstraint.DeleteRule = ChildRuleBackupDicitionary[rel];
                    // also re-enable/restore the relation update rule
                    rel.ChildKeyConstraint.UpdateRule = ChildRuleUpdateBackupDicitionary[rel];
                }
            }
            finally {
                // Re-enable constraint checking.
                _Table.DataSet.EnforceConstraints = true;
            }
        }
    }
}
