/*
 * Handles the editor's task tree, in which root nodes stand for tasks tagged with ConfigFile rows
 * and child nodes stand for data files tagged with DataFileSpecifierRow rows. Selection changes
 * turn the editing buttons on or off, and dropped files become new nodes together with matching
 * rows in processingOrder, filled from defaultSettingsRow. A right mouse-up picks one of three
 * context menus and sets which items show, storing the clicked node in selectedNode. Double-click
 * and key handlers pass work on to other methods of the control, and every handler shows an
 * exception dialog instead of letting errors escape.
 */
using TELBEZO.Forge.AuthenticationManager;
using TELBEZO.Util.LoggingTools;
using Infragistics.Win;
using Infragistics.Win.UltraWinTree;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace TELBEZO.Util.ScheduledTaskTools
{
    internal partial class ctlEditScheduledTask : System.Windows.Forms.UserControl
    {
		#region InteralEvents

        #region UltraTree
        /// <summary>
        /// Sets the toolbar buttons from the current selection in two passes. The first pass
        /// switches four buttons on when anything is selected. The second pass clears five more
        /// buttons and then turns some of them back on for a single selected node.
        /// </summary>
        private void OnTreeSelectionChanged(System.Object e, Infragistics.Win.UltraWinTree.SelectEventArgs o)
		{
			try
			{
				// With nothing selected, the buttons that act on a selected node are all switched
				// off.
				if (this.TaskTree.SelectedNodes.Count == 0)
				{
					this.AddDataButton.Enabled = false;
					this.BrowseButton.Enabled = false;
					this.RemoveFileButton.Enabled = false;
                    this.AddFileButton.Enabled = false;
				}
				else
				{
                    this.AddDataButton.Enabled = true;
					this.BrowseButton.Enabled = true;
					this.RemoveFileButton.Enabled = true;
					this.AddFileButton.Enabled = true;
				}

                // These five start off on every selection change, so a state left over from the
                // last selection can't remain.
                this.BrowseDataButton.Enabled = false;
                this.CancelButton.Enabled = false;
                this.MoveUpButton.Enabled = false;
                this.MoveDownButton.Enabled = false;
                this.ExtraButton.Enabled = false;

                // One selected root node is a task, so the buttons for a whole task (including
                // move down) apply.
                if (this.TaskTree.SelectedNodes.Count == 1 && this.TaskTree.SelectedNodes[0].Parent == null)
                {
                    this.BrowseDataButton.Enabled = true;
                    this.CancelButton.Enabled = true;
                    this.MoveDownButton.Enabled = true;
                    this.ExtraButton.Enabled = true;
                }
                else if (this.TaskTree.SelectedNodes.Count == 1 && this.TaskTree.SelectedNodes[0].Parent != null)
                {
                    // A child's Tag is cast straight to a data file row, so a Tag of any other
                    // type throws and goes to the exception dialog. A null Tag just leaves
                    // MoveUpButton off.
                    var tfsRow = (TaskProcessingOrderDS.DataFileSpecifierRow)this.TaskTree.SelectedNodes[0].Tag;
                    if (tfsRow != null && tfsRow.IsWildcard == true)
                    {
                        this.MoveUpButton.Enabled = true;
                    }
                }
			}
			catch (Exception ex)
			{
				Common.ShowExceptionDialog(ex, "Error handling BeforeSelect event", this);
			}
		}
        
		private void OnTreeBeforeCheck(System.Object e, Infragistics.Win.UltraWinTree.BeforeCheckEventArgs o)
		{
			
		}
		
		/// <summary>
		/// Turns dropped files into tree nodes and dataset rows. Where they go depends on the node
		/// under the drop point: none, a task, or a data file of a task. Files that can't be placed
		/// are logged, and all such messages are shown together in one dialog once the whole drop
		/// has been handled.
		/// </summary>
		private void OnTreeDragDrop(System.Object e, System.Windows.Forms.DragEventArgs o)
		{
			try
			{
                var logger = new TELBEZO.Util.LoggingTools.EventLoggingDSFunctions(Common.GetCaptionText(), true, false, false);
				var tree = (Infragistics.Win.UltraWinTree.UltraTree)e;
				// DragEventArgs gives screen coordinates, so they are changed to tree client
				// coordinates before the hit test.
				var mouseLocation = tree.PointToClient(new Point(o.X, o.Y));
				Infragistics.Win.UltraWinTree.UltraTreeNode node = tree.GetNodeFromPoint(mouseLocation);
                // Holds the node actually dropped on, because node is replaced by its parent task
                // further down.
                Infragistics.Win.UltraWinTree.UltraTreeNode source = node; 
                var configExtensions = this.callingAppSettings.ConfigFileExtension.GetAllConfigFileExtensions(true);
				var dataExtensions = this.callingAppSettings.DataFileExtension.GetAllDataFileExtensions(true);
				string[] files = (string[])o.Data.GetData(DataFormats.FileDrop, true);
				string ext;
                string configFileExt;
                CallingAppSettingsDS.ConfigFileExtensionRow cfeRow = null;
                List<string> dfeStrings = null;
                Infragistics.Win.UltraWinTree.UltraTreeNode parentNode;
                string logMessage;
                string logCallingEntity = "ProcessOnDragDrop";

                // A drop on empty tree space can only create new tasks, so data files dropped here
                // are logged as invalid.
                if (node == null)
				{
                    foreach(var file in files)
                    {
						ext = System.IO.Path.GetExtension(file).TrimStart('.').ToUpperInvariant();
						if (configExtensions.Contains(ext))
						{
                            var guid = Guid.NewGuid();
                            // The node key is the same Guid passed to the new ConfigFile row,
                            // which ties the node to its row.
                            parentNode = this.TaskTree.Nodes.Add(guid.ToString(), file);
                            // The row's index is the node's position at the time it is added, and
                            // its other settings come from defaultSettingsRow.
                            var configRow = processingOrder.ConfigFile.AddConfigFileRow(guid, true, parentNode.Index, file, defaultSettingsRow.SaveLogFiles, defaultSettingsRow.SaveLogFilesFolder, defaultSettingsRow.DeleteOldLogFiles, defaultSettingsRow.DeleteOldLogFilesOlderThanDays, defaultSettingsRow.EmailLogFiles, defaultSettingsRow.EmailLogFilesRecipient, defaultSettingsRow.AutoRunLowestRevitVersion, defaultSettingsRow.SpecificRevitEXEToRun, defaultSettingsRow.OpenRevitFilesWithAudit);
                            parentNode.Tag = configRow;
                        }
						else
						{
                            logMessage = String.Format("The dropped file, '{0}', will not be opened as it's not a valid config or data file.",file);
                            logger.AddEvent(SeverityLevel.UnfilteredUserMessage, logMessage, logCallingEntity);
                        }
                    }
				}
				else
				{
                    // nextIndex stays null for a drop on a task. For a drop on a data file it
                    // holds the slot just below that file, and node then moves up to the owning
                    // task.
                    int? nextIndex;
                    nextIndex = null;
                    if (node.Parent != null)
                    {
                        nextIndex = node.Index + 1;
                        node = node.Parent;
                    }
                    
                    // The task's type comes from the extension of its node text. Example:
                    // "Job.CFG" gives "CFG", which is then looked up among the configured config
                    // extensions.
                    configFileExt = System.IO.Path.GetExtension(node.Text).TrimStart('.').ToUpperInvariant();
					cfeRow = this.callingAppSettings.ConfigFileExtension.FindByExtension(configFileExt);
					// A null lookup means the target isn't a recognised task, so the whole drop is
					// refused with one log message.
					if (cfeRow != null)
					{
					    // Only data extensions listed for this task's config type may be added
					    // under it. This is narrower than the global dataExtensions list.
					    dfeStrings = cfeRow.GetAllDataFileExtensions(true);
                        foreach (var file in files)
                        {
	                        var guid = Guid.NewGuid();
	                        ext = System.IO.Path.GetExtension(file).TrimStart('.').ToUpperInvariant();
						    if (configExtensions.Contains(ext))
						    {
						        // A dropped config file becomes a new task directly after the
						        // target task. node.Index doesn't change, so several config files
						        // dropped together end up in reverse drop order.
						        var newNode = this.TaskTree.Nodes.Insert(node.Index + 1, System.Guid.NewGuid().ToString(), file);
								TaskProcessingOrderDS.ConfigFileRow configRow = processingOrder.ConfigFile.AddConfigFileRow(guid, true,  newNode.Index, file, defaultSettingsRow.SaveLogFiles, defaultSettingsRow.SaveLogFilesFolder, defaultSettingsRow.DeleteOldLogFiles, defaultSettingsRow.DeleteOldLogFilesOlderThanDays, defaultSettingsRow.EmailLogFiles, defaultSettingsRow.EmailLogFilesRecipient, defaultSettingsRow.AutoRunLowestRevitVersion, defaultSettingsRow.SpecificRevitEXEToRun, defaultSettingsRow.OpenRevitFilesWithAudit);
								newNode.Tag = configRow;
						    }
						    else if (dataExtensions.Contains(ext))
						    {
						        if(dfeStrings.Contains(ext))
						        {
						            var parentTag = (TaskProcessingOrderDS.ConfigFileRow)node.Tag;

						            // A drop directly on the config file puts the data files at
						            // the top of its list, starting at index 0 for the first file.
						            if (source.Parent == null && !nextIndex.HasValue)
						            {
						                nextIndex = 0;
						            }

						            TaskProcessingOrderDS.DataFileSpecifierRow dataFileRow;
						            Infragistics.Win.UltraWinTree.UltraTreeNode newNode;
						            
						            if (nextIndex.HasValue)
						            {
						                // Inserting at nextIndex and then adding one keeps several
						                // dropped files in drop order. Example: a drop on the
						                // child at index 2 puts the first file at 3 and the second
						                // at 4.
						                newNode = node.Nodes.Insert(nextIndex.Value, guid.ToString(), file);
						                nextIndex += 1;
						            }
						            else
						            {
						                newNode = node.Nodes.Add(guid.ToString(), file);
						            }
						            
						            // The new row points to the task's ConfigFile row as its
						            // parent and stores the new node's current index.
						            dataFileRow = processingOrder.DataFileSpecifier.AddDataFileSpecifierRow(parentTag, true, newNode.Index, false, file, string.Empty, string.Empty, string.Empty, false);
						            newNode.Tag = dataFileRow;
						            // The task is expanded and the new node checked so the added
						            // file is shown and included right away.
						            node.ExpandAll();
						            newNode.CheckedState = CheckState.Checked;
						        }
						        else
						        {
	                                logMessage = String.Format("The dropped file type, '{0}', will not be opened as it's not supported by this scheduled task and will not be handled.",ext);
	                                logger.AddEvent(SeverityLevel.UnfilteredUserMessage, logMessage, logCallingEntity);
						        }
						    }
						    else
						    {
					            logMessage = String.Format("The dropped file, '{0}', will not be opened as it's not a valid config or data file.",file);
                                logger.AddEvent(SeverityLevel.UnfilteredUserMessage, logMessage, logCallingEntity);
						    }
                        }
					}
					else
					{
                        logMessage = String.Format("Only tasks can have files dropped on them. '{0}' is not a task and no files will be opened.",node.Text);
                        logger.AddEvent(SeverityLevel.UnfilteredUserMessage, logMessage, logCallingEntity);
					}
                }
                
                // Messages from the whole drop are gathered in one logger, so the user sees a
                // single modal dialog and only when something was logged.
                if (logger.EventLoggingDS.GetEventCount(SeverityLevel.UnfilteredUserMessage) > 0 || logger.EventLoggingDS.GetEventCount(SeverityLevel.Error) > 0)
                {
                    TELBEZO.Util.LoggingTools.frmErrorsOrWarnings frmEow = new TELBEZO.Util.LoggingTools.frmErrorsOrWarnings(logger.EventLoggingDS, "Scheduled Task Editor - Drag/Drop", "Scheduled Task Editor launch results:", false, true, false, false, null);
                    frmEow.ShowDialog(this);
                }
			}
			catch (Exception ex)
			{
				Common.ShowExceptionDialog(ex, "Error handling MouseDown", this);
			}
		}

        /// <summary>
        /// Decides the drag cursor. It allows a copy as soon as one file has any known config or
        /// data extension. Target-specific checks are left to the drop handler.
        /// </summary>
        private void OnTreeDragOver(System.Object e, System.Windows.Forms.DragEventArgs o)
        {
            try
            {
                bool foundConfigFile = false;
                bool foundDataFile = false;
                string[] files = (string[])o.Data.GetData(DataFormats.FileDrop);
                var configExtensions = this.callingAppSettings.ConfigFileExtension.GetAllConfigFileExtensions(true);
                var dataExtensions = this.callingAppSettings.DataFileExtension.GetAllDataFileExtensions(true);

                // The loop stops at the first recognised file, so a mix of valid and invalid files
                // still allows the copy.
                foreach (var file in files)
                {
                    if (configExtensions.Contains(System.IO.Path.GetExtension(file).TrimStart('.').ToUpperInvariant()))
                    {
                        foundConfigFile = true;
                        break;
                    }
                    else if (dataExtensions.Contains(System.IO.Path.GetExtension(file).TrimStart('.').ToUpperInvariant()))
                    {
                        foundDataFile = true;
                        break;
                    }                    
                }

                if (foundConfigFile | foundDataFile)
                {
                    o.Effect = DragDropEffects.Copy;
                }
                else
                {
                    o.Effect = DragDropEffects.None;
                }
            }
            catch (Exception ex)
            {
                Common.ShowExceptionDialog(ex, "Error handling DragOver", this);
            }
        }

        private void OnTreeKeyDown(System.Object e, System.Windows.Forms.KeyEventArgs o)
		{
			try
			{
				// KeyData holds the whole key combination, so only Ctrl+A exactly matches.
				// Ctrl+Shift+A doesn't.
				if (o.KeyData == (Keys.A| Keys.Control))
				{
					SelectAllNodes(this, null);
				}
				else if (o.KeyData == Keys.Delete)
				{
					// Delete goes to the same handler a menu or button would use, passing this
					// control as the sender and null as the event arguments.
					DeleteCheckedNodes(this, null);
				}
			}
			catch (Exception ex)
			{
				Common.ShowExceptionDialog(ex, "Error handling KeyPress", this);
			}
		}

		private void OnTreeMouseDoubleClick(System.Object e, System.Windows.Forms.MouseEventArgs o)
		{
			try
			{
                // Mouse events already give client coordinates, so no PointToClient conversion is
                // needed here, unlike in the drag handlers.
                Infragistics.Win.UltraWinTree.UltraTreeNode node = this.TaskTree.GetNodeFromPoint(new Point(o.X, o.Y));
                if (node != null)
                {
                    // Double-clicking a task opens its settings. Double-clicking a data file does
                    // something only when its row is a wildcard.
                    if (node.Parent == null)
                    {
                        EditConfigFileSettings(this, o);
                    }
                    else
                    {
                        var tfsRow = (TaskProcessingOrderDS.DataFileSpecifierRow)node.Tag;
                        if (tfsRow != null && tfsRow.IsWildcard == true)
                        {
                            ResolveFirstSelectedNode(this, null);
                        }
                    }
                }
			}
			catch (Exception ex)
			{
				Common.ShowExceptionDialog(ex, "Error handling MouseDoubleClick", this);
			}
        }

        /// <summary>
        /// On a right-click, chooses the context menu from what lies under the pointer: empty
        /// space, a task, or a data file. It then sets which items of that menu are shown.
        /// </summary>
        private void OnTreeMouseUp(System.Object e, System.Windows.Forms.MouseEventArgs o)
        {
            try
            {
                if (o.Button == MouseButtons.Right)
                {
                    // Kept in selectedNode, and null when empty space was clicked.
                    this.selectedNode = this.TaskTree.GetNodeFromPoint(new Point(o.X, o.Y));
                    
                    if (this.selectedNode == null)
                    {
                        this.TaskTree.ContextMenuStrip = this.FileContextMenu;
                        this.ViewFileMenuItem.Visible = true;

                        // Clear and reload only show once the tree has at least one node.
                        if (this.TaskTree.Nodes.Count > 0)
                        {
                            this.ClearSelectionMenuItem.Visible = true;
                            this.ReloadMenuItem.Visible = true;
                        }
                        else
                        {
                            this.ClearSelectionMenuItem.Visible = false;
                            this.ReloadMenuItem.Visible = false;
                        }

                        var nodes = UltraTreeUtils.GetAllNodes(this.TaskTree, true);
                        var collapsedNodes = UltraTreeUtils.GetCollapsedNodes(this.TaskTree, true);
                        var expandedNodes = UltraTreeUtils.GetExpandedNodes(this.TaskTree, true);

                        var expandAllVisible = true;
                        var collapseAllVisible = false;
                        var expandSelectedVisible = false;

                        #region Flags
                        // The flags are worked out from the collapsed nodes. With no collapsed
                        // node, expandAllVisible turns off and the other two stay off. Otherwise
                        // any checked collapsed node sets collapseAllVisible, and any unchecked
                        // one sets expandSelectedVisible.
                        if (collapsedNodes.Count == 0)
                        {
                            expandAllVisible = false;
                        }
                        else
                        {
                            foreach (var node in collapsedNodes)
                            {
                                if (node.CheckedState == CheckState.Checked)
                                {
                                    collapseAllVisible = true;
                                }
                                if (node.CheckedState == CheckState.Unchecked)
                                {
                                    expandSelectedVisible = true;
                                }
                            }
                        }

                        // The flags map to items under other names. Example: three nodes, one
                        // collapsed and unchecked, two expanded. Refresh, CopyPath and RemoveItem
                        // show and MoveItemUp hides. OpenFileLocation shows (1 < 3), Validate
                        // shows, and Properties shows (2 ≠ 3).
                        this.RefreshMenuItem.Visible = expandSelectedVisible;
                        this.MoveItemUpMenuItem.Visible = collapseAllVisible;
                        this.CopyPathMenuItem.Visible = expandAllVisible;
                        this.RemoveItemMenuItem.Visible = expandAllVisible;

                        // Shown when at least one node is not collapsed.
                        if (collapsedNodes.Count < nodes.Count)
                        {
                            this.OpenFileLocationMenuItem.Visible = true;
                        }
                        else
                        {
                            this.OpenFileLocationMenuItem.Visible = false;
                        }

                        var collapsableVisible = true;
                        if (expandedNodes.Count == 0)
                        {
                            collapsableVisible = false;
                        }
                        this.ValidateMenuItem.Visible = collapsableVisible;

                        var expandableVisible = true;
                        // Properties hides only when every node is expanded.
                        if (expandedNodes.Count == nodes.Count)
                        {
                            expandableVisible = false;
                        }
                        this.PropertiesMenuItem.Visible = expandableVisible;

                        if (nodes.Count > 0)
                        {
                            this.MoveItemDownMenuItem.Visible = true;
                        }
                        else
                        {
                            this.MoveItemDownMenuItem.Visible = false;
                        }
                        #endregion
                    }
                    else if (this.selectedNode.Parent == null)
                    {
                        // A root node is a task, so the folder menu is used and set up from the
                        // task's children.
                        this.TaskTree.ContextMenuStrip = this.FolderContextMenu;

                        var nodes = UltraTreeUtils.GetChildNodes(this.selectedNode);
                        if (nodes.Count == 0)
                        {
                            // A task with no children hides every item of this menu. The four
                            // items set visible after this branch are shown again whatever the
                            // child count.
                            foreach (ToolStripItem item in this.FolderContextMenu.Items)
                            {
                                item.Visible = false;
                            }
                        }
                        else
                        {
                            var checkedNodes = UltraTreeUtils.GetCheckedChildNodes(this.selectedNode);
                            var uncheckedNodes = UltraTreeUtils.GetUncheckedChildNodes(this.selectedNode);

                            // These flags come from the checked-children list.
                            // uncheckAllSubTasksVisible turns off when that list is empty. The
                            // other two are set from the CheckedState of each node in the list.
                            var uncheckAllSubTasksVisible = true;
                            var checkAllSubTasksVisible = false;
                            var uncheckSelectedSubTasksVisible = false;
                            #region Flags

                            if (checkedNodes.Count == 0)
                            {
                                uncheckAllSubTasksVisible = false;
                            }
                            else
                            {
                                foreach (var node in checkedNodes)
                                {
                                    if (node.CheckedState == CheckState.Checked)
                                    {
                                        checkAllSubTasksVisible = true;
                                    }
                                    if (node.CheckedState == CheckState.Unchecked)
                                    {
                                        uncheckSelectedSubTasksVisible = true;
                                    }
                                }
                            }

                            this.UncheckAllMenuItem.Visible = uncheckSelectedSubTasksVisible;
                            this.ExpandNodeMenuItem.Visible = checkAllSubTasksVisible;
                            this.RenameFileMenuItem.Visible = uncheckAllSubTasksVisible;
                            this.SelectAllMenuItem.Visible = uncheckAllSubTasksVisible;

                            // AddFile shows when some child is missing from the checked list.
                            if (checkedNodes.Count < nodes.Count)
                            {
                                this.AddFileMenuItem.Visible = true;
                            }
                            else
                            {
                                this.AddFileMenuItem.Visible = false;
                            }

                            var hasNodesWithVGCodes = true;
                            if (uncheckedNodes.Count == 0)
                            {
                                hasNodesWithVGCodes = false;
                            }
                            // CheckAll shows when at least one child is unchecked.
                            this.CheckAllMenuItem.Visible = hasNodesWithVGCodes;

                            var canHaveNodesWithVGCodesSet = true;
                            if (uncheckedNodes.Count == nodes.Count)
                            {
                                canHaveNodesWithVGCodesSet = false;
                            }
                            // DeleteFile hides only when every child is unchecked.
                            this.DeleteFileMenuItem.Visible = canHaveNodesWithVGCodesSet;

                            if (nodes.Count > 0)
                            {
                                // nodes.Count is above zero in this branch, so CollapseNode is
                                // shown.
                                this.CollapseNodeMenuItem.Visible = true;
                            }
                            else
                            {
                                this.CollapseNodeMenuItem.Visible = false;
                            }
                            #endregion
                        }

                        this.AddFolderMenuItem.Visible = true;
                        this.RenameFolderMenuItem.Visible = true;
                        this.DeleteFolderMenuItem.Visible = true;
                        this.CollapseAllMenuItem.Visible = true;

                        // This only turns the item on. With no checked node in the tree, its
                        // visibility stays as it was.
                        if (UltraTreeUtils.GetCheckedNodes(this.TaskTree).Count > 0)
                        {
                            this.ExpandAllMenuItem.Visible = true;
                        }
                    }
                    else
                    {
                        // Any other node is a data file, so the task menu is used.
                        this.TaskTree.ContextMenuStrip = this.TaskContextMenu;
                        
                        this.AddTriggerMenuItem.Visible = true;
                        this.SortMenuItem.Visible = true;

                        var isWildcard = false;
                        // A null or non-data-file Tag throws here, and the empty catch leaves
                        // isWildcard false. DeleteTrigger then stays hidden instead of an error
                        // dialog appearing.
                        try
                        {
                            if (((TaskProcessingOrderDS.DataFileSpecifierRow)this.selectedNode.Tag).IsWildcard == true)
                            {
                                isWildcard = true;
                            }
                        }
                        catch
                        {
                        
                        }
                        this.DeleteTriggerMenuItem.Visible = isWildcard;

                        // A right-click may not select the node, so the item's text shows whether
                        // the clicked node is part of the selection.
                        if (this.selectedNode.Selected)
                        {
                            this.AddTriggerMenuItem.Text = "Remove Selected File";
                        }
                        else
                        {
                            this.AddTriggerMenuItem.Text = "Remove File";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Common.ShowExceptionDialog(ex, "Error handling MouseDown", this);
            }
		}
		#endregion
		
		
		#region enabledCheckedChanged
		/// <summary>
		/// The end date picker can only be edited while the end date box is ticked.
		/// </summary>
		private void OnEnableCheckChanged(System.Object e, System.EventArgs o)
		{
			try
			{
				this.EndDatePicker.Enabled = this.EndDateCheckBox.Checked;
			}
			catch (Exception ex)
			{
				Common.ShowExceptionDialog(ex, "Error handling CheckedChanged", this);
			}
		}
		#endregion
		
		
		/// <summary>
		/// Expands every node of the task tree, both tasks and their data files.
		/// </summary>
		private void OnExpandAllClicked(System.Object e, System.EventArgs o)
		{
			try
			{
				this.TaskTree.ExpandAll();
			}
			catch (Exception ex)
			{
				Common.ShowExceptionDialog(ex, "Error handling Click", this);
			}	
		}
		
		/// <summary>
		/// Collapses every node of the task tree, leaving only the task nodes in view.
		/// </summary>
		private void OnCollapseAllClicked(System.Object e, System.EventArgs o)
		{
			try
			{
				this.TaskTree.CollapseAll();
			}
			catch (Exception ex)
			{
				Common.ShowExceptionDialog(ex, "Error handling Click", this);
			}	
		}
		#endregion
    }
}
