/*
 * Handles this editing control's commands for choosing files, adding local or cloud data-file
 * nodes under a config-file node, and reordering selected nodes in TaskTree. The tree holds
 * top-level config-file nodes whose Tag is a ConfigFileRow. Their children are data-file nodes
 * whose Tag is a DataFileSpecifierRow added to processingOrder, so adding a file creates both the
 * node and its row, linked through Tag. The move and group handlers take a snapshot of the
 * selection, reorder children within each parent before reordering top-level nodes, and reselect
 * the snapshot at the end. Every handler catches exceptions and reports them through
 * Common.ShowExceptionDialog with this control as owner.
 */
namespace TELBEZO.Util.ScheduledTaskTools
{
	using TELBEZO.Forge.AuthenticationManager;
	using TELBEZO.Forge.FileManager;
	using TELBEZO.Forge.FileManager.Forms;
	using TELBEZO.Util.CommonDialogs;
	using Infragistics.Win.UltraWinTree;
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Linq;
	using System.Windows.Forms;

	internal partial class ctlEditScheduledTask : UserControl
	{
		private void BrowseSourceFile(object
		sender, EventArgs e)
		{
			try
			{
				// fileDialog is a shared field, so each browse handler resets multiselect, title
				// and filter before use. Seeding FileName with the current text opens the dialog
				// on the file already entered.
				fileDialog.Multiselect = false;
				fileDialog.Title = "Select Revit project to open";
				fileDialog.Filter = "Revit Project (*.rvt)|*.rvt";
				fileDialog.FileName = CommandTextBox
				.Text;

				// On cancel the text box keeps its previous value.
				if (fileDialog.ShowDialog(this) == DialogResult.Cancel)
				{
					return;
				}

				CommandTextBox.Text = fileDialog
				.FileName;
			}
			catch (Exception X)
			{
				Common.ShowExceptionDialog
				(X, "Error attempting to allow user to select file [TELBEZO-Z99163]", this);
			}
		}

		private void BrowseTargetFile(object
		sender, EventArgs e)
		{
			try
			{
				fileDialog.Multiselect = false;
				fileDialog.Title = "Select Revit Journal file to analyze";
				fileDialog.Filter = "Revit Project (*.rvt)|*.rvt";
				fileDialog.FileName = DataFileTextBox
				.Text;

				if (fileDialog.ShowDialog(this) == DialogResult.Cancel)
				{
					return;
				}

				DataFileTextBox.Text = fileDialog
				.FileName;
			}
			catch (Exception X)
			{
				Common.ShowExceptionDialog
				(X, "Error attempting to allow user to select external data file [TELBEZO-H68884]", this);
			}
		}


		private void EditConfigFileSettings(object sender, EventArgs
		e)
		{
			try
			{
				// Acts only when exactly one top-level node is selected; any other selection
				// returns without a message.
				if (TaskTree.SelectedNodes.Count ==
				1 && TaskTree.SelectedNodes[0].Parent == null)
				{
					var
					settingsForm = new frmEditConfigFileSettings((TaskProcessingOrderDS.ConfigFileRow)
					TaskTree.SelectedNodes[0].Tag,
					callingAppSettings, configFileName);

					settingsForm.ShowDialog(this);
				}
			}
			catch (Exception X)
			{
				Common.ShowExceptionDialog
				(X, "Error attempting to show edit form for selected config file[TELBEZO-Z89472]", this);
			}
		}

		private void RefreshSelection(object sender,
		EventArgs e)
		{
			try
			{
				// Passes the single selected node, or null when nothing or several nodes are
				// selected.
				if (TaskTree.SelectedNodes.Count == 1)
				{
					AddFiles
					(TaskTree.SelectedNodes[0]);
				}
				else
				{
					AddFiles(null);
				}
			}
			catch (Exception X)
			{
				Common.ShowExceptionDialog(X,
				"Error handling selected object change event [TELBEZO-D77877]", this);
			}
		}

		private void ApplyFirstSelectedNode(object
		sender, EventArgs e)
		{
			try
			{
				// Takes the first selected node; with an empty selection the indexer throws and
				// the catch below shows the dialog.
				UltraTreeNode
				node = TaskTree.SelectedNodes[0];
				AddWildcard(node);
			}
			catch (Exception X)
			{
				Common.ShowExceptionDialog
				(X, "Error handling user-initiated retry program run-time changed event for selected tasks [TELBEZO-H52009]", this);
			}
		}

		private void ResolveFirstSelectedNode(object sender,
		EventArgs e)
		{
			try
			{
				EditWildcard(TaskTree.SelectedNodes[0]);
			}
			catch (Exception X)
			{
				Common.ShowExceptionDialog
				(X, "Error handling before node chect event for selected tasks [TELBEZO-E47750]", this);
			}
		}

		private void AddFilesToSelectedNode(object sender, EventArgs
		e)
		{
			try
			{
				// Zero or several selected nodes are rejected with a message before anything
				// changes.
				if (TaskTree.SelectedNodes.Count != 1)
				{
					MessageBox.Show(this, "You must select a config file node in order to add a data file", "Invalid node selected",
					MessageBoxButtons.OK, MessageBoxIcon.Hand);

					return;
				}

				// The selected node's Tag must be a ConfigFileRow. A data-file child carries a
				// DataFileSpecifierRow, so the cast throws and the exception dialog is shown.
				TaskProcessingOrderDS.ConfigFileRow
				configFileRow = (TaskProcessingOrderDS.ConfigFileRow)TaskTree.SelectedNodes[0].Tag;

				string
				extensionFilter = string.Empty;

				// Joins every configured extension into one pattern list, adding the separator
				// only after the first entry; rows holding .rvt and .txt give *.rvt;*.txt.
				foreach (CallingAppSettingsDS.DataFileExtensionRow extensionRow in
				callingAppSettings.DataFileExtension)
				{
					if (!string.IsNullOrWhiteSpace(extensionFilter))
					{
						extensionFilter += ";";
					}

					extensionFilter += "*" + extensionRow.Extension;
				}

				var
				hasRecentFolder = true;

				// A blank or whitespace-only recent folder tells the form there is no folder to
				// start from.
				if (string.IsNullOrWhiteSpace(dataFileRecentFolder))
				{
					hasRecentFolder = false;
				}

				fileSelectionForm = new SelectFilesForm
				(
				Common.GetWarningText(), extensionFilter, dataFileRecentFolder, hasSelection,
				hasRecentFolder, null, null, null, null, null, null
				);

				fileSelectionForm.FolderBrowserShowsSavedUNCPaths =
				appSettingRow.FolderBrowserShowsSavedUNCPaths;

				fileSelectionForm.SetSelectedFiles(null);

				// These fields take the form's values before the dialog is shown, so they reflect
				// its starting state and not the user's final choice.
				dataFileRecentFolder = fileSelectionForm.LastParentFolder;

				hasSelection = fileSelectionForm.LastSearchInSubfolders;

				if (fileSelectionForm.ShowDialog(this) == DialogResult.Cancel)
				{
					return;
				}

				// The first recent-folder row must exist; it records the folder the user ended in.
				recentSettings.DataFileRecentFolder[0].FolderPath =
				fileSelectionForm.LastParentFolder;

				// A failure to save the recent settings is ignored, so the selected files are
				// still added.
				try
				{
					recentSettings.Save(recentSettingsPath);
				}
				catch
				{
				}


				if (fileSelectionForm.GetSelectedFiles().Count == 0)
				{
					return;
				}

				UltraTreeNode
				node;

				TaskProcessingOrderDS.DataFileSpecifierRow
				dataFileRow;

				bool
				added = false;

				// Each file gets a node keyed by a fresh GUID, so keys never collide even when the
				// same path is added twice. The node text is the path.
				foreach (string file in fileSelectionForm.GetSelectedFiles())
				{
					node = TaskTree
					.SelectedNodes[0].Nodes.Add(Guid.NewGuid().ToString(), file);

					// The row stores node.Index as its order, so the data row's position matches
					// where the node landed, and Tag links the node back to its row.
					dataFileRow = processingOrder.DataFileSpecifier
					.AddDataFileSpecifierRow(configFileRow, true
					, node.Index, false, file, string.Empty, string.Empty, string.Empty, false);

					node.Tag = dataFileRow;

					node.CheckedState = CheckState.Checked;

					added = true;
				}

				// Expands the config node only when at least one file was added.
				if (added)
				{
					TaskTree.SelectedNodes[0].ExpandAll();
				}
			}
			catch (Exception X)
			{
				Common.ShowExceptionDialog(X,
				"Error attempting to allow user to select a new data file [TELBEZO-I57585]", this);
			}
		}

		private void AddBim360FilesToSelectedNode(object sender, EventArgs
		e)
		{
			try
			{
			// The first selected node is used without a count check; its Tag must be a
			// ConfigFileRow or the cast throws into the catch below.
			var
			configFileRow = (TaskProcessingOrderDS.ConfigFileRow)TaskTree.SelectedNodes[0].Tag;

			// Nothing is shown unless a token is obtained. Errors here are routed to the
			// exception dialog.
			if (Authenticator.ObtainToken(true, false).Token != null)
			{
				var
				fileSelector = new frmBIM360FileSelector(
				new List<string> { "rvt" });

				if (fileSelector.ShowDialog() == DialogResult.OK)
				{
					if (fileSelector.GetSelectedFiles().Count == 0)
					{
						return;
					}

					UltraTreeNode
					node;

					TaskProcessingOrderDS.DataFileSpecifierRow
					dataFileRow;

					bool
					added = false;

					foreach (BIM360FileType bim360File in fileSelector
					.GetSelectedFiles())
					{
						node = TaskTree
						.SelectedNodes[0].Nodes.Add(Guid.NewGuid().ToString(), bim360File
						.FilePath);

						// The stored path puts both GUIDs between the folder and the file name:
						// FilePath Hub\Proj\A.rvt with project P and model M gives
						// Hub\Proj\(Project Guid=P)\(Model Guid=M)\A.rvt. The node text still
						// shows the plain FilePath.
						dataFileRow = processingOrder.DataFileSpecifier
						.AddDataFileSpecifierRow(configFileRow, true
						, node.Index, false, Path.GetDirectoryName(bim360File
						.FilePath) + "\\(Project Guid=" + bim360File.ProjectGuid + ")\\" +
						"(Model Guid=" + bim360File.ModelGuid + ")\\" + Path.GetFileName
						(bim360File.FilePath),
						string.Empty, string.Empty, string.Empty, false);

						node.Tag = dataFileRow;

						node.CheckedState = CheckState.Checked;

						added = true;
					}

					if (added)
					{
						TaskTree.SelectedNodes[0].ExpandAll();
					}
				}
			}
			}
			catch (Exception X)
			{
				Common.ShowExceptionDialog
				(X, "Error attempting to allow user to select cloud model files", this);
			}
		}


		private void MoveSelectedNodesUp(object sender, EventArgs
		e)
		{
			try
			{
				// Snapshot of the selection, used to test membership while the tree is reordered
				// and to reselect the nodes at the end.
				var
				selectedNodes = new List<UltraTreeNode>();

				foreach (UltraTreeNode node in TaskTree.SelectedNodes)
				{
					selectedNodes.Add(node);
				}

				var
				childNodesToMove = new List<UltraTreeNode>();

				// Sorting by Index gives the top-level nodes in display order. Indexes within one
				// collection are unique, so Add never meets a duplicate key.
				var
				topNodesByIndex = new SortedList<int, UltraTreeNode>();

				foreach (UltraTreeNode node in TaskTree.Nodes)
				{
					topNodesByIndex.Add(node.Index,
					node);
				}

				var
				topNodes = topNodesByIndex.Values.ToList();

				// Collects the selected children of each parent in ascending index order, so the
				// topmost one is handled first and a contiguous block shifts up together.
				foreach (UltraTreeNode node in topNodes)
				{
					var
					selectedChildren = new SortedList<int, UltraTreeNode>();

					foreach (UltraTreeNode child in node
					.Nodes)
					{
						if (child.Selected)
						{
							selectedChildren.Add(child
							.Index, child);
						}
					}

					foreach (UltraTreeNode child in selectedChildren.Values
					.ToList())
					{
						childNodesToMove.Add(child);
					}
				}

				var
				blockedParents = new List<UltraTreeNode>();

				// Once a parent's first selected child is already at index 0, that parent is
				// blocked and none of its later selected children move. Children at 1 and 2 move
				// to 0 and 1; children at 0 and 2 stay put.
				foreach (UltraTreeNode node in childNodesToMove)
				{
					if (!blockedParents.Contains(node
					.Parent))
					{
						if (node.Index == 0)
						{
							blockedParents.Add(node
							.Parent);
						}
						else
						{
							node.Reposition(node,
							NodePosition.Previous);
						}
					}
				}

				var
				canMove = true;

				// Top-level nodes are walked in their original order. The first selected one found
				// at index 0 clears canMove, and from then on no selected top-level node moves.
				foreach (UltraTreeNode node in topNodes)
				{
					if (canMove && selectedNodes.Contains(node))
					{
						if (node.Index == 0)
						{
							canMove = false;
						}

						if (canMove)
						{
							node.Reposition(node,
							NodePosition.Previous);
						}
					}
				}

				// Reselects the snapshot, since repositioning may change which nodes are selected.
				foreach (UltraTreeNode node in selectedNodes)
				{
					node.Selected = true;
				}
			}
			catch (Exception X)
			{
				Common.ShowExceptionDialog
				(X, "Error attempting to sort selected tasks [TELBEZO-D55554]", this);
			}
		}

		private void MoveSelectedNodesDown(object sender, EventArgs
		e)
		{
			try
			{
				if (TaskTree.SelectedNodes.Count == 0)
				{
					return;
				}

				var
				selectedNodes = new List<UltraTreeNode>();

				foreach (UltraTreeNode node in TaskTree.SelectedNodes)
				{
					selectedNodes.Add(node);
				}

				var
				childNodesToMove = new List<UltraTreeNode>();

				var
				topNodesByIndex = new SortedList<int, UltraTreeNode>();

				foreach (UltraTreeNode node in TaskTree.Nodes)
				{
					topNodesByIndex.Add(node.Index,
					node);
				}

				var
				topNodes = topNodesByIndex.Values.ToList();

				// Mirrors the move-up logic from the bottom: top-level nodes are walked last to
				// first, and children are handled in descending index order.
				topNodes.Reverse();

				foreach (UltraTreeNode node in topNodes)
				{
					var
					selectedChildren = new SortedList<int, UltraTreeNode>();

					foreach (UltraTreeNode child in node
					.Nodes)
					{
						if (child.Selected)
						{
							selectedChildren.Add(child
							.Index, child);
						}
					}

					var
					reversedChildren = selectedChildren.Values.ToList();

					reversedChildren.Reverse();

					foreach (UltraTreeNode child in reversedChildren)
					{
						childNodesToMove.Add(child);
					}
				}

				var
				blockedParents = new List<UltraTreeNode>();

				foreach (UltraTreeNode node in childNodesToMove)
				{
					if (!blockedParents.Contains(node
					.Parent))
					{
						// A parent is blocked once its lowest selected child is already last;
						// children at the last index and the one two above it both stay put.
						if (node.Index == node
						.Parent.Nodes.Count - 1)
						{
							blockedParents.Add(node.Parent);
						}
						else
						{
							node.Reposition(node,
							NodePosition.Next);
						}
					}
				}

				var
				canMove = true;

				foreach (UltraTreeNode node in topNodes)
				{
					if (canMove && selectedNodes.Contains(node))
					{
						// The first selected top-level node found in last place stops every
						// further top-level move.
						if (node.Index == TaskTree
						.Nodes.Count - 1)
						{
							canMove = false;
						}

						if (canMove)
						{
							node.Reposition(node,
							NodePosition.Next);
						}
					}
				}

				foreach (UltraTreeNode node in selectedNodes)
				{
					node.Selected = true;
				}
			}
			catch (Exception X)
			{
				Common.ShowExceptionDialog
				(X, "Error attempting to sort selected tasks [TELBEZO-J56929]", this);
			}
		}

		private void GroupSelectedNodesToTop(object sender, EventArgs
		e)
		{
			try
			{
				if (TaskTree.SelectedNodes.Count == 0)
				{
					return;
				}

				var
				selectedNodes = new List<UltraTreeNode>();

				foreach (UltraTreeNode node in TaskTree.SelectedNodes)
				{
					selectedNodes.Add(node);
				}

				var
				topNodesByIndex = new SortedList<int, UltraTreeNode>();

				foreach (UltraTreeNode node in TaskTree.Nodes)
				{
					topNodesByIndex.Add(node.Index,
					node);
				}

				var
				topNodes = topNodesByIndex.Values.ToList();

				var
				childPosition = -1;

				foreach (UltraTreeNode node in topNodes)
				{
					var
					selectedChildren = new SortedList<int, UltraTreeNode>();

					// Each parent's selected children are packed from position 0 in their original
					// order. Children at indexes 2 and 5 end up at 0 and 1, and unselected
					// children keep their relative order below them.
					childPosition = -1;

					foreach (UltraTreeNode child in node
					.Nodes)
					{
						// Children are matched against the snapshot, while top-level nodes below
						// are matched with their live Selected flag.
						if (selectedNodes.Contains(child))
						{
							selectedChildren.Add(child
							.Index, child);
						}
					}

					foreach (UltraTreeNode child in selectedChildren.Values)
					{
						childPosition++;

						child.Reposition(child
						.Parent.Nodes, childPosition);
					}
				}

				var
				topPosition = 0;

				// topNodes keeps the original order, so selected top-level nodes are placed at 0,
				// 1, 2 in the order they had before.
				foreach (UltraTreeNode node in topNodes)
				{
					if (node.Selected)
					{
						node.Reposition(TaskTree
						.Nodes, topPosition);

						topPosition++;
					}
				}

				foreach (UltraTreeNode node in selectedNodes)
				{
					node.Selected = true;
				}
			}
			catch (Exception X)
			{
				Common.ShowExceptionDialog
				(X, "Error trying to include/exclude if selected tasks are checked [TELBEZO-E44566]", this);
			}
		}
	}
}
