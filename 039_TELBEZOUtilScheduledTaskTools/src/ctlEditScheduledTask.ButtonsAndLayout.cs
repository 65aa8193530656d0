/*
 * Holds the scheduled-task editor's button handlers, a hand-written layout routine and disposal.
 * The delete, edit and run handlers all act on the shared selectedNode field. Each handler catches
 * any exception and reports it through Common.ShowExceptionDialog, so a failed operation leaves
 * the control open. LayoutControls positions and sizes every child control from the control's
 * current client size and is called again on each resize. Because each placement reads the
 * positions and sizes of controls placed before it, the order of its statements matters.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTree;

namespace TELBEZO.Util.ScheduledTaskTools
{
    internal partial class ctlEditScheduledTask : System.Windows.Forms.UserControl
    {
        #region Events

        #region Task Operations
        /// <summary>
        /// Deletes only the current node after a Yes/No confirmation, unless several tree nodes are
        /// selected.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnDeleteClick(object sender, System.EventArgs e)
        {
            try
            {
                // Takes the multi-selection path only when selectedNode is itself selected and
                // TaskTree has more than one selected node; that path is handled by
                // DeleteCheckedNodes, and the prompt below is skipped.
                if (selectedNode.Selected && TaskTree.SelectedNodes.Count > 1)
                {
                    DeleteCheckedNodes(sender, e);
                    return;
                }

                string msg = "Remove this task, and all included sub-tasks? This action cannot be undone. Only this task can have its operation removed. Do you want to continue?";
                // Answering No returns before anything is removed.
                if (System.Windows.Forms.MessageBox.Show(this, msg, "Task Copier", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
                    return;

                // The single node is wrapped in a one-item list so it goes through the same
                // RemoveNodes call that takes a list of nodes.
                var selectedNodes = new List<UltraTreeNode>();
                selectedNodes.Add(selectedNode);
                RemoveNodes(selectedNodes);
            }
            catch (System.Exception ex)
            {
                Common.ShowExceptionDialog(ex, "Removing Task", this);
            }
        }

        /// <summary>
        /// Passes the currently selected node to EditWildcard; errors are shown in a dialog with an
        /// empty caption.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnEditNodeClick(object sender, System.EventArgs e)
        {
            try
            {
                EditWildcard(selectedNode);
            }
            catch (System.Exception ex)
            {
                Common.ShowExceptionDialog(ex, "", this);
            }
        }

        /// <summary>
        /// Passes the currently selected node to AddFiles; errors are shown in a dialog with an
        /// empty caption.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnRunNodeClick(object sender, System.EventArgs e)
        {
            try
            {
                AddFiles(selectedNode);
            }
            catch (System.Exception ex)
            {
                Common.ShowExceptionDialog(ex, "", this);
            }
        }

        #endregion

        #region Resize

        /// <summary>
        /// Places each control relative to the edges or to controls placed earlier, so moving a
        /// statement can make it read values that have not been updated yet.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void LayoutControls()
        {
            // Any exception during layout is swallowed, leaving controls wherever the assignments
            // before the failure put them.
            try
            {
                // CL is the pixel gap used between controls and between controls and edges, so the
                // name label lands at (6, 8).
                const int CL = 6;
                NameLabel.Location = new System.Drawing.Point(CL, CL + 2);
                NameTextBox.Location = new System.Drawing.Point(NameLabel.Left + NameLabel.Width + CL, CL);
                // The check box is pinned to the right edge, and the name box stretches to fill
                // the gap. With a client width of 500, a check box width of 60 and a name box left
                // of 60, the check box left is 434 and the name box width is 434 - 6 - 60 = 368.
                EnabledCheckBox.Location = new System.Drawing.Point(this.ClientSize.Width - EnabledCheckBox.Width - CL, CL + 2);
                NameTextBox.Width = EnabledCheckBox.Left - CL - NameTextBox.Left;
                TriggerGroup.Location = new System.Drawing.Point(CL, NameTextBox.Top + NameTextBox.Height + CL);
                TriggerGroup.Width = this.ClientSize.Width - TriggerGroup.Left - CL;
                // The trigger editor sits inside TriggerGroup, offset downward by half the name
                // label's height plus the gap.
                TriggerEditor.Location = new System.Drawing.Point(CL, NameLabel.Height / 2 + CL);
                TriggerEditor.Width = TriggerGroup.ClientSize.Width - TriggerEditor.Left - CL;
                TriggerGroup.Height = TriggerEditor.Height + NameLabel.Height;
                ScheduleGroupBox.Location = new System.Drawing.Point(CL, TriggerGroup.Top + TriggerGroup.Height + 2 * CL);
                ScheduleGroupBox.Width = TriggerGroup.Width;
                // The schedule group takes all remaining height down to the bottom gap.
                ScheduleGroupBox.Height = this.ClientSize.Height - ScheduleGroupBox.Top - CL;

                // The edit button is right-aligned in the schedule group's client area; the
                // command label and text box below take their vertical position from it.
                EditButton.Location = new System.Drawing.Point(ScheduleGroupBox.ClientSize.Width - EditButton.Width - CL, NameLabel.Height / 2 + CL);

                CommandLabel.Location = new System.Drawing.Point(CL, EditButton.Top + 3);
                CommandTextBox.Location = new System.Drawing.Point(CommandLabel.Left + CommandLabel.Width + CL, EditButton.Top + 1);
                CommandTextBox.Width = EditButton.Left - CommandTextBox.Left - CL;
                ExtensionsLabel.Location = new System.Drawing.Point(CL, CommandTextBox.Top + CommandTextBox.Height + CL);
                ExtensionsLabel.Width = ScheduleGroupBox.ClientSize.Width - ExtensionsLabel.Left - CL;
                TaskTree.Location = new System.Drawing.Point(CL, ExtensionsLabel.Top + ExtensionsLabel.Height + CL);
                TaskTree.Width = ScheduleGroupBox.ClientSize.Width - TaskTree.Left - CL;
                // The data-file row is anchored to the bottom of the schedule group, and the
                // delete and new-node buttons are stacked above its browse button.
                DataFileTextBox.Location = new System.Drawing.Point(CommandTextBox.Left, ScheduleGroupBox.ClientSize.Height - DataFileTextBox.Height - CL - 3);
                ConfigFileLabel.Location = new System.Drawing.Point(CL, DataFileTextBox.Top + 2);
                BrowseButton2.Location = new System.Drawing.Point(ScheduleGroupBox.ClientSize.Width - BrowseButton2.Width - CL, DataFileTextBox.Top - 1);
                DataFileTextBox.Width = BrowseButton2.Left - DataFileTextBox.Left - CL;
                DeleteButton.Location = new System.Drawing.Point(ScheduleGroupBox.ClientSize.Width - DeleteButton.Width - CL, BrowseButton2.Top - DeleteButton.Height - 2 * CL);
                NewNodeButton.Location = new System.Drawing.Point(DeleteButton.Left - NewNodeButton.Width - CL, DeleteButton.Top);
                // The lower button row is chained left to right, each button starting CL pixels
                // after the previous one's right edge.
                AddFileButton.Location = new System.Drawing.Point(CL, NewNodeButton.Top);
                RemoveFileButton.Location = new System.Drawing.Point(AddFileButton.Left + AddFileButton.Width + CL, AddFileButton.Top);
                BrowseButton.Location = new System.Drawing.Point(RemoveFileButton.Left + RemoveFileButton.Width + CL, RemoveFileButton.Top);
                AddDataButton.Location = new System.Drawing.Point(BrowseButton.Left + BrowseButton.Width + CL, BrowseButton.Top);
                SaveButton.Location = new System.Drawing.Point(AddDataButton.Left + AddDataButton.Width + CL, AddDataButton.Top);
                BrowseDataButton.Location = new System.Drawing.Point(SaveButton.Left + SaveButton.Width + CL, SaveButton.Top);
                CancelButton.Location = new System.Drawing.Point(BrowseDataButton.Left + BrowseDataButton.Width + CL, BrowseDataButton.Top);
                MoveUpButton.Location = new System.Drawing.Point(CancelButton.Left + CancelButton.Width + CL, CancelButton.Top);
                MoveDownButton.Location = new System.Drawing.Point(MoveUpButton.Left + MoveUpButton.Width + CL, MoveUpButton.Top);
                ExtraButton.Location = new System.Drawing.Point(MoveDownButton.Left + MoveDownButton.Width + CL, MoveDownButton.Top);
                // These buttons are made 4 pixels taller than the text boxes beside them.
                EditButton.Height = CommandTextBox.Height + 4;
                BrowseButton2.Height = DataFileTextBox.Height + 4;
                // The tree height is set last because it depends on the button row's top, so the
                // tree fills the space between the extensions label and the buttons.
                TaskTree.Height = MoveDownButton.Top - TaskTree.Top - CL;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Shows or hides ExtraButton; calling it with no argument hides it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetExtraButtonVisible(bool visible = false)
        {
            if (visible)
            {
                ExtraButton.Visible = true;
                return;
            }
            ExtraButton.Visible = false;
        }

        /// <summary>
        /// Lays out all controls again whenever the control is resized.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnResize(object sender, System.EventArgs e)
        {
            LayoutControls();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnRefreshCalendar(object sender, System.EventArgs e)
        {
            TriggerEditor.Refresh();
        }

        #endregion


        #endregion

        #region Protected Methods

        /// <summary>
        /// The designer components container is disposed only on an explicit dispose, while the
        /// base class is disposed in every case.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion
    }
}
