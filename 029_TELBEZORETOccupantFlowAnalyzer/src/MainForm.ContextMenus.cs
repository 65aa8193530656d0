/*
 * Handles the main form's drag, timer and context-menu events for the occupant-group grid and the
 * impassable-element list. Dragging reorders grid rows live through a stored row index that each
 * DragOver reads and updates. Cell edits are committed as soon as a cell turns dirty. A timer
 * closes the form once the stored document is invalid or no longer matches the active document by
 * path. Menu handlers mostly forward to other members of the form or to shared helpers; most
 * discard any exception, while the ones that reach into Revit report errors through Common.Handle.
 */
using Autodesk.Revit.DB;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace TELBEZO.RET.OccupantFlowAnalyzer
{
    internal partial class MainForm : Form
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OccupantGroupsDataGridView_DragOver(object sender, DragEventArgs e)
        {
            try
            {
                // DragEventArgs gives screen coordinates, so they are converted to grid client
                // coordinates before hit-testing.
                Point point = JAKDKFHCKFMINEGAAADIAOKELFMNPCCJJHPL.PointToClient(new Point(e.X, e.Y));
                int rowIndex = JAKDKFHCKFMINEGAAADIAOKELFMNPCCJJHPL.HitTest(point.X, point.Y).RowIndex;
                // HitTest yields -1 when the pointer is over no row, and the test also excludes
                // row 0, so nothing can be moved into the first row. For example, dragging the row
                // at index 3 over index 1 removes it at 3, inserts it at 1 and stores 1.
                if (rowIndex > 0 && e.Effect == DragDropEffects.Move)
                {
                    DataGridViewRow item = e.Data.GetData(typeof(DataGridViewRow)) as DataGridViewRow;
                    // The row is removed from its recorded index before being reinserted at the
                    // hovered index, which then becomes the recorded index. Both happen on every
                    // DragOver event, so the row follows the pointer as it moves.
                    JAKDKFHCKFMINEGAAADIAOKELFMNPCCJJHPL.Rows.RemoveAt(LDJBMMNEADJEHBFPMMDFFOIMFENKDHGMGPOD);
                    JAKDKFHCKFMINEGAAADIAOKELFMNPCCJJHPL.Rows.Insert(rowIndex, item);
                    LDJBMMNEADJEHBFPMMDFFOIMFENKDHGMGPOD = rowIndex;
                    // Selection is reset so that only the moved row stays highlighted at its new
                    // position.
                    JAKDKFHCKFMINEGAAADIAOKELFMNPCCJJHPL.ClearSelection();
                    JAKDKFHCKFMINEGAAADIAOKELFMNPCCJJHPL.Rows[rowIndex].Selected = true;
                }
            }
            catch
            {
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OccupantGroupsDataGridView_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            try
            {
                // Committing on the dirty-state event makes a change, such as a checkbox toggle,
                // take effect at once instead of waiting until the cell loses focus.
                JAKDKFHCKFMINEGAAADIAOKELFMNPCCJJHPL.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
            catch
            {
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InformationMenuItem_Click(object sender, EventArgs e)
        {
            ShowInformation(OFA.InformationTitle, OFA.InformationMessage);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadSelectedElementsMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // If there is no active document, nothing is loaded and no message is shown.
                Document activeDocument = Common.GetActiveDocument(false);
                if (activeDocument != null)
                {
                    LoadElementsFromSelection(activeDocument);
                }
            }
            catch (Exception ex)
            {
                Common.Handle(ex, ResourceStrings.RevitAddInDisplayName, this);
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Timer_Tick(object sender, EventArgs e)
        {
            try
            {
                Document activeDocument = Common.GetActiveDocument(true);
                // The form closes in three cases: there is no active document,
                // LIEIBDHAHICHMKOKMEGJBLMKEKKCEMAHMIDP is no longer a valid object, or the active
                // document's path differs from the stored document's path. The path check ignores
                // case, so paths that differ only in letter case count as the same document.
                if (activeDocument == null || !LIEIBDHAHICHMKOKMEGJBLMKEKKCEMAHMIDP.IsValidObject || !string.Equals(activeDocument.PathName, LIEIBDHAHICHMKOKMEGJBLMKEKKCEMAHMIDP.PathName, StringComparison.InvariantCultureIgnoreCase))
                {
                    Close();
                }
            }
            catch
            {
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OccupantGroupsContextMenu_Opening(object sender, CancelEventArgs e)
        {
            try
            {
                // The menu still opens when no rows are selected, but this item is disabled.
                MKDOOOGOOKBIAAOMEIADDCIJFGLFJGJBCNFF.Enabled = JAKDKFHCKFMINEGAAADIAOKELFMNPCCJJHPL.SelectedRows.Count > 0;
            }
            catch
            {
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddOccupantGroupMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The new group goes at index 1 unless exactly one row is selected, in which case
                // it goes right after that row. For example, a selected row at index 4 gives index
                // 5. Selecting two or more rows falls back to 1.
                int index = 1;
                if (JAKDKFHCKFMINEGAAADIAOKELFMNPCCJJHPL.SelectedRows.Count == 1)
                {
                    index = JAKDKFHCKFMINEGAAADIAOKELFMNPCCJJHPL.SelectedRows[0].Index + 1;
                }
                OccupantGroupEditor(new SpatialElementGroupInfo(), index);
            }
            catch
            {
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DeselectMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                DeselectAllOccupantGroups();
            }
            catch
            {
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ImpassableElementsContextMenu_Opening(object sender, CancelEventArgs e)
        {
            try
            {
                // Cancelling the Opening event stops the menu from appearing at all when nothing
                // is selected in the list.
                if (EENJFLNOFCBFKFKCPJJOBBADIDBIOEDJIBII.SelectedItems.Count == 0)
                {
                    e.Cancel = true;
                }
            }
            catch
            {
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DecreasePriorityMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                DecreaseSelectedImpassableElementsPriority();
            }
            catch
            {
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FindSelectedMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The selected grid rows are collected by ObtainSelectedDgvRows and passed on to
                // ElementSelection.Elements.
                ElementSelection.Elements(ObtainSelectedDgvRows(true));
            }
            catch
            {
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetupChecklistMenuItem_Click(object sender, EventArgs e)
        {
            // The menu item and the button below start the same checklist with the same support
            // type.
            Common.RunChecknCtrlYourCheckList(TELBEZOSupportType.OccupantFlowAnalyzerSetup, this);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetupChecklistButton_Click(object sender, EventArgs e)
        {
            Common.RunChecknCtrlYourCheckList(TELBEZOSupportType.OccupantFlowAnalyzerSetup, this);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OpenRetiQuickSelectMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                ExecuteAddInCommand(AddInRevitCommand.SelectImpassableElementsUsingQuickSelect);
            }
            catch (Exception ex)
            {
                Common.Handle(ex, ResourceStrings.RevitAddInDisplayName, this);
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OpenRetiTargetQuickSelectMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                ExecuteAddInCommand(AddInRevitCommand.SelectTargetElementsUsingQuickSelect);
            }
            catch (Exception ex)
            {
                Common.Handle(ex, ResourceStrings.RevitAddInDisplayName, this);
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // The field is released only on an explicit dispose, not from the finalizer path, and
            // the base form is disposed in both cases.
            if (disposing && OPLKKPFMELNKCNBBADBFFJIFNGFEGLFBEHFC != null)
            {
                OPLKKPFMELNKCNBBADBFFJIFNGFEGLFBEHFC.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
