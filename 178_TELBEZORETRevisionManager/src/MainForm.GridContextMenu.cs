/*
 * Builds and handles the revision-cloud grid's context menu, the sheet and cloud grid clicks, and
 * the toolbar actions of the main form. When a menu is about to open, the selected row is stored
 * in the menu's Tag, and the submenus are rebuilt from that cloud's revision and per-view
 * visibility data. Each menu click handler reads the row back from the Tag, changes the cloud
 * data, and then refreshes the views, the row, the filter and the busy state in that order. Most
 * handlers swallow exceptions so that a failed refresh does not break the form.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using View = Autodesk.Revit.DB.View;

namespace TELBEZO.RET.RevisionManager
{
    internal partial class MainForm : Form
    {
        private void OnExitButtonClick(object sender, EventArgs e)
        {
            try
            {
                this.Close();
                // The form closes first, then Revit's Delete command is posted; Revit runs posted
                // commands only after control returns to it, not inside this handler.
                Common.GetCommandData().Application.PostCommand(
                     RevitCommandId.LookupPostableCommandId(PostableCommand.Delete));
            }
            catch (System.Exception exc)
            {
                Common.ShowExceptionDialog(exc, "Error deleting revision clouds.", this);
            }
        }

        private void OnContextMenuOpening(object sender, CancelEventArgs e)
        {
            try
            {
                // The menu opens only for exactly one selected row. Zero or several rows cancel
                // it, because the submenus describe a single cloud.
                if (cloudGrid.SelectedRows.Count == 1)
                {
                    DataGridViewRow row = this.cloudGrid.SelectedRows[0];
                    // Later click handlers read the row from this Tag instead of the current
                    // selection, so they act on the row the menu was opened for.
                    this.contextMenu.Tag = row;
                    RevisionCloudData rd = GetRevisionFromRow(row, false);
                    // Excluded clouds and clouds without a standard label get no menu. After Hide
                    // Cloud sets the exclusion, that cloud's menu stays closed.
                    if (rd.HasStandardLabel() && !rd.GetIsExcluded())
                    {
                        // The submenu is cleared on every opening, so items and their Click
                        // handlers from the last row do not pile up.
                        this.copyMenuItem.DropDownItems.Clear();
                        foreach (RevisionData r in
                            revisionInfo.Documents.First().Revisions)
                        {
                            // There is one item per revision of the first document. Only the
                            // cloud's current revision is checked, which is compared by Id rather
                            // than by name.
                            ToolStripItem item = copyMenuItem.DropDownItems.Add(r.Name);
                            ((ToolStripMenuItem)item).Checked =
                                r.Id.Equals(
                                    rd.GetRevision().Id);
                            item.Click += new EventHandler(OnRevisionItemClick);
                        }
                        // If the first document has no revisions, the submenu has no items and
                        // stays hidden.
                        this.copyMenuItem.Visible =
                            this.copyMenuItem.HasDropDownItems;

                        this.selectAllMenuItem.DropDownItems.Clear();
                        // Entry 0 of the visibility list is skipped, so a cloud with only one
                        // entry gets no visibility items.
                        for (int i = 1; i < rd.GetVisibilities().Count; i++)
                        {
                            ToolStripMenuItem item =
                                (ToolStripMenuItem)this.selectAllMenuItem.DropDownItems.Add(
                                    rd.GetVisibilities()[i].GetViewName());
                            // A checked item means the cloud is hidden in that view.
                            item.Checked = rd.GetVisibilities()[i].GetIsHiddenInView();
                            // CheckOnClick makes WinForms toggle Checked before Click is raised,
                            // so OnVisibilityItemClick sees the new state.
                            item.CheckOnClick = true;
                            item.Click += new EventHandler(OnVisibilityItemClick);
                        }
                        this.selectAllMenuItem.Visible =
                            this.selectAllMenuItem.HasDropDownItems;

                        // The separator shows only when at least one of the two submenus has
                        // items.
                        this.gridSeparator.Visible =
                            this.selectAllMenuItem.HasDropDownItems ||
                            this.copyMenuItem.HasDropDownItems;
                    }
                    else
                    {
                        e.Cancel = true;
                    }
                }
                else
                {
                    e.Cancel = true;
                }
            }
            catch { }
        }

        private void OnVisibilityItemClick(object sender, EventArgs e)
        {
            try
            {
                // The row saved when the menu opened is used. A missing Tag makes the handler do
                // nothing.
                DataGridViewRow row = this.contextMenu.Tag as DataGridViewRow;
                if (row != null)
                {
                    RevisionCloudData rd = GetRevisionFromRow(row, true);
                    if (rd != null)
                    {
                        ToolStripMenuItem menuitem = sender as ToolStripMenuItem;
                        // The matching entry is found by view name, starting at index 1 like the
                        // menu. If two views share a name, only the first match is changed.
                        for (int i = 1; i < rd.GetVisibilities().Count; i++)
                        {
                            var rvis = rd.GetVisibilities()[i];
                            if (rvis.GetViewName() == menuitem.Text)
                            {
                                // The checked state after the toggle becomes the new hidden flag.
                                // The views are then updated before the row is redrawn, so the row
                                // shows the applied state.
                                rvis.SetIsHiddenInView(menuitem.Checked);
                                RemoveRevisionFromViews(rd);
                                ShowStatusIdle();
                                FillRowFromRevision(row, rd);

                                FilterRevisionRows();
                                SetBusyState(true);
                                break;
                            }
                        }
                    }
                }
            }
            catch { }
        }

        private void OnRevisionItemClick(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow row = this.contextMenu.Tag as DataGridViewRow;
                if (row != null)
                {
                    RevisionCloudData rd = GetRevisionFromRow(row, true);
                    if (rd != null)
                    {
                        RevisionData rev_selected = null;
                        ToolStripMenuItem menuitem = sender as ToolStripMenuItem;
                        // The chosen revision is found by its display name. With duplicate names,
                        // the first revision in the list wins even if another was clicked.
                        foreach (RevisionData rev in
                            revisionInfo.Documents.First().Revisions)
                        {
                            if (rev.Name == menuitem.Text)
                            {
                                rev_selected = rev;
                                break;
                            }
                        }

                        // Picking the cloud's current revision, or a name with no match, changes
                        // nothing and skips the view update and refresh.
                        if (rev_selected != null && !rev_selected.Id.Equals(rd.GetRevision().Id))
                        {
                            rd.SetRevision(rev_selected);
                            RemoveRevisionFromViews(rd);
                            ShowStatusIdle();
                            FillRowFromRevision(row, rd);

                            FilterRevisionRows();
                            SetBusyState(true);
                        }
                    }
                }
            }
            catch { }
        }

        private void OnHideCloudClick(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow row = this.contextMenu.Tag as DataGridViewRow;
                if (row != null)
                {
                    RevisionCloudData rd = GetRevisionFromRow(row, true);
                    if (rd != null)
                    {
                        // Only the exclusion flag is set. No view update runs here, unlike the
                        // revision and visibility handlers, and the filter pass then acts on the
                        // new flag.
                        rd.SetIsExcluded(true);
                        ShowStatusIdle();
                        FilterRevisionRows();
                        SetBusyState(true);
                    }
                }
            }
            catch { }
        }

        private void OnCloudGridCellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Clicking a cloud row shows the idle status; clicking a sheet row shows the empty
                // status.
                ShowStatusIdle();
            }
            catch { }
        }

        private void OnSheetGridCellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                ShowStatusEmpty();
            }
            catch { }
        }

        /// <summary>
        /// Open Sheet View
        /// </summary>
        private void OnSheetRowOpenView(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Nothing happens without an active Revit document or unless exactly one sheet row
                // is selected.
                UIDocument uidoc = Common.GetCommandData().Application.ActiveUIDocument;
                if (uidoc != null)
                {
                    if (sheetGrid.SelectedRows.Count == 1)
                    {
                        SheetData sd = GetSheetData(sheetGrid.SelectedRows[0]);
                        // The sheet's element Id is looked up in the active document and set as
                        // the active view.
                        if (sd != null)
                            uidoc.ActiveView = uidoc.Document.GetElement(sd.Id) as View;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Set Revit active view to Revision Cloud View
        /// </summary>
        private void OnCloudRowShowInView(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                UIDocument uidoc = Common.GetCommandData().Application.ActiveUIDocument;
                if (uidoc != null)
                {
                    if (cloudGrid.SelectedRows.Count == 1)
                    {
                        // The grid row is mapped back to the Revit cloud element through its
                        // stored Id, and then to the view that owns the cloud.
                        RevisionCloudData rd = GetRevisionFromRow(cloudGrid.SelectedRows[0], false);
                        if (rd != null)
                        {
                            RevisionCloud rc = uidoc.Document.GetElement(rd.Id) as RevisionCloud;
                            if (rc != null)
                            {
                                View v_clouds = uidoc.Document.GetElement(rc.OwnerViewId) as View;
                                if (v_clouds != null)
                                {
                                    // The owner view becomes active only if the cloud is visible
                                    // there. ShowElements is still called in both cases, so Revit
                                    // tries to show the cloud either way.
                                    if (rc.IsHidden(v_clouds) == false)
                                        uidoc.ActiveView = v_clouds;
                                    uidoc.ShowElements(rc);
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }

        private void OnUpdateFoundStatusClick(object sender, EventArgs e)
        {
            try
            {
                // The update runs as a request to the add-in command rather than directly in this
                // handler. Any failure while requesting is shown in an error dialog with this form
                // as owner.
                this.RequestCommand(AddInRevitCommand.UpdateCanBeFoundInViewStatusForAll);
            }
            catch (System.Exception exc)
            {
                Common.ShowExceptionDialog(exc, "Error refreshing \"Can Be Found In View\" status.", this);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The designer components are released only on an explicit Dispose, not on a finalizer
            // call, and the base Form cleanup always runs afterwards.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
