using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;

using Autodesk.Revit;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;
using Autodesk.Revit.UI.Selection;

using Infragistics.Win;
using Infragistics.Win.UltraWinTree;

using TELBEZO;
using TELBEZO.RET.PlotterAndExporterData;

using PlotAndExportConfigRow = TELBEZO.RET.PlotterAndExporterData.PlotterAndExporterDS.PlotAndExportConfigRow;

namespace TELBEZO.RET.PlotterAndExporter
{
	internal partial class MainForm : System.Windows.Forms.Form
	{
		internal ExternalEvent ExtEvtPlotView = null;

		#region Private Fields

		private RevitDocumentFunctions revitFunctions = null;

		private PlotAndExportConfigRow plotAndExportConfigRow = null;

		private WildcardSearchLibrary wildcardSearchLibrary = null;

		private bool wizardStarting = false;

		private TELBEZO.RET.PlotterAndExporterDataDALFile.PlotterAndExporterDataDALFileFunctions plotterAndExporterDataFunctions = null;

		private TELBEZO.Licensing.Client.LicenseManager licenseManager = null;


		#endregion

		#region TreeNodes
		private Infragistics.Win.UltraWinTree.UltraTreeNode myViewsNode;
		private Infragistics.Win.UltraWinTree.UltraTreeNode myWildcardsNode;
		private Infragistics.Win.UltraWinTree.UltraTreeNode selectedTreeNode;
		#endregion


		#region UI Controls

		private Infragistics.Win.UltraWinTree.UltraTree myViewsControl;
		private Infragistics.Win.UltraWinTree.UltraTree outputFormatsControl;

		private System.Windows.Forms.ToolStripMenuItem checkUncheckAllInNodeMenuItem;
		private System.Windows.Forms.ToolStripMenuItem checkUncheckOtherSheetsMenuItem;
		private System.Windows.Forms.ToolStripMenuItem expandCollapseNodeMenuItem;
		private System.Windows.Forms.ContextMenuStrip contextMenuWildcards;
		private System.Windows.Forms.ToolStripMenuItem quickAddMenuItem;
		private System.Windows.Forms.ToolStripMenuItem checkUncheckLinkedNodesMenuItem;
		private System.Windows.Forms.ContextMenuStrip contextMenuMyViews;
		private System.Windows.Forms.ToolStripMenuItem checkUncheckAllMenuItem;
		private System.Windows.Forms.ToolStripMenuItem expandCollapseOtherSheetsMenuItem;
		private System.Windows.Forms.ToolStripMenuItem expandCollapseAllMenuItem;
		private System.Windows.Forms.ToolStripMenuItem expandCollapseLinkedNodesMenuItem;
		private System.Windows.Forms.Panel panelContainer;
		private System.Windows.Forms.Label labelMainHeaderInfo;
        #endregion


        /// <summary>
        ///  Show the event message log
        /// </summary>
        private void ShowEventLog( )
		{
            string logPath = Common.GetPlotterAndExporterDefaultSettings().LogFilesFolder;
            if (!Directory.Exists(logPath))
            {
                string prompt = string.Format(StringTable.Get(80698), logPath);

                System.Windows.Forms.MessageBox.Show(this, prompt, StringTable.Get(80902), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // An empty initial directory lets the file dialog choose its own starting folder
                // instead of failing on a folder that does not exist.
                logPath = string.Empty;
            }


			this.openFileDialog1.InitialDirectory = logPath;
			this.openFileDialog1.Multiselect = false;
			this.openFileDialog1.Title = StringTable.Get(80968);
			this.openFileDialog1.Filter = string.Format(StringTable.Get(81018), Common.FileExtensionForEventLogXmlFiles);
            this.openFileDialog1.FileName = String.Empty;

			// Only Cancel aborts; any other result goes on to read the chosen file, which
			// Multiselect = false keeps to a single name.
			if (this.openFileDialog1.ShowDialog( this ) == DialogResult.Cancel)
				return;


			TELBEZO.Util.LoggingTools.EventLoggingDS logFile;
			logFile = new TELBEZO.Util.LoggingTools.EventLoggingDS();
			XmlReaderSettings readerSettings = new XmlReaderSettings();
			// DTDs are refused and no resolver is set, so a log file picked by the user cannot
			// pull in external entities or other files while it is parsed.
			readerSettings.DtdProcessing = DtdProcessing.Prohibit;
			readerSettings.XmlResolver = null;
			using (XmlReader reader = XmlReader.Create( this.openFileDialog1.FileName, readerSettings ))
			{
				logFile.ReadXml( reader );
			}

			ShowEventLogReport( logFile );
		}


		/// <summary>
		///  Display the given event log in the report viewer
		/// </summary>
		private void ShowEventLogReport( TELBEZO.Util.LoggingTools.EventLoggingDS logFile )
		{
			List<string> bannerToDisplay = new List<string>();
			TELBEZO.Util.LoggingTools.ReportViewerSettings reportViewerSettings;
			reportViewerSettings = new TELBEZO.Util.LoggingTools.ReportViewerSettings( logFile, StringTable.Get(81098), true, bannerToDisplay, null, false );

			TELBEZO.Util.LoggingTools.frmEventLoggingDSReport aForm = new TELBEZO.Util.LoggingTools.frmEventLoggingDSReport( Common.GetDashboardFunctions(), reportViewerSettings );

			// the report form may be too narrow to show the full
			// Event Log Report so we resize it based on the size of parent
			if ((this.WindowState == FormWindowState.Normal) && (Math.Abs( aForm.Width - this.Width ) < 50))
				aForm.Width = this.Width + 50;

			// display the Event Log Report
			aForm.ShowDialog( this );
		}


		/// <summary>
		///  Determine how many nodes are checked for display in the message panel
		/// </summary>
		private void ComputeCheckCountAndUpdateMessagePanel( )
		{
			int returnedCheckCount = 0;

			foreach (UltraTreeNode aNode in UltraTreeUtils.GetAllTreeNodes( this.outputFormatsControl, true ))
			{
				if (aNode.CheckedState == CheckState.Checked)
					returnedCheckCount++;
			}

			// include all sheets that are checked
			// (not just the views on a sheet that has a check
			foreach (UltraTreeNode aSheetNode in this.outputFormatsControl.Nodes)
			{
				ExportFormat formatForNodePanel = GetFormatFromFormatNodeName( aSheetNode.Text );
				if ((formatForNodePanel == ExportFormat.PDFScheduleSheet) ||
					(formatForNodePanel == ExportFormat.DWGScheduleSheet))
				{
					// A schedule sheet node counts by itself only when it has no children; if it
					// has children, those were already counted in the first loop, so counting the
					// parent too would count it twice.
					if ((aSheetNode.CheckedState == CheckState.Checked) && (aSheetNode.Nodes.Count == 0))
						returnedCheckCount++;
				}
				else if (formatForNodePanel == ExportFormat.Schedule)
				{
					// Schedule nodes are counted once more here on top of the first loop, which
					// already visits every node, so a checked top-level schedule adds two to the
					// total.
					if (aSheetNode.CheckedState == CheckState.Checked)
						returnedCheckCount++;
				}
			}

			string sheetCountText = StringTable.Get(81150);
			// Zero adds no suffix, one adds the singular text, and anything higher formats the
			// count, e.g. 3 checked nodes give the prefix followed by the plural text with 3.
			if (returnedCheckCount == 1)
				sheetCountText += StringTable.Get(81188);
			else if (returnedCheckCount > 1)
				sheetCountText += string.Format(StringTable.Get(81232), returnedCheckCount);

			this.labelMainHeaderInfo.Text = sheetCountText;
		}


		/// <summary>
		/// Returns the (local) src directory, for storing project settings files
		/// </summary>
		private string FullPathToSettingsXmlBackupFile( )
		{
			// Include the new file name in the path
			return System.IO.Path.Combine( Common.GetAddInSettingsFolder(), StringTable.Get(81284) );
		}


		/// <summary>
		///  Add a new wildcard search to the library
		/// </summary>
		/// <param name="existingWildcardSearch">in certain cases an edit is being invoked by the local user. This method is used to store that search object, and start while waiting its being defaulted into a new WC search</param>
		private void NewWildcardClicked(WildcardSearch existingWildcardSearch)
		{
			WildcardSearch newWildcardSearch = existingWildcardSearch;

			// True only when the caller passed a search; a fresh search starts with
			// SearchForSheets set.
			bool editExistingWildcardSearch = true;
			if (newWildcardSearch == null)
			{
				newWildcardSearch = new WildcardSearch();
				newWildcardSearch.SearchForSheets = true;
				editExistingWildcardSearch = false;
			}

			frmAddEditWildcardViewSearch aWildcardAddEditDialog = new frmAddEditWildcardViewSearch(newWildcardSearch, this.revitFunctions, true, editExistingWildcardSearch);
			if (aWildcardAddEditDialog.ShowDialog(this) == DialogResult.Cancel)
				return;

			newWildcardSearch = aWildcardAddEditDialog.GetWildcardSearch();

			// Add the new search to the library
			this.wildcardSearchLibrary.Wildcards.Add(newWildcardSearch);

			// The library is saved before the tree node is added, so the file holds the search
			// even if adding the node throws.
			this.wildcardSearchLibrary.Save();

			// Add a node that represents this new search
			AddWildcardSearchToMyViews(newWildcardSearch, true);
		}


		/// <summary>
		///  Form is loading, read the settings and fill the trees
		/// </summary>
		private void PlotAndExportControlPanel_Load( object sender, System.EventArgs e )
		{
			try
			{
				// Loading happens only while wizardStarting is set; the flag is cleared afterwards
				// so a later Load does not read settings or fill the trees again.
				if (this.wizardStarting)
				{
					System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
					System.Windows.Forms.Cursor.Show();
					Common.HandlingEventsOrWithinSplashOrAboutScreen = true;

					LoadSettingsFromFiles();
					PopulateMyViewsTree();
					this.myViewsNode.Expanded = true;

					try
					{
						// A library failure turns off the whole panel but does not stop the load;
						// the outer handler is kept for errors from the settings and views tree.
						this.wildcardSearchLibrary = new WildcardSearchLibrary(Common.GetPlotterAndExporterDefaultSettings().WildcardSearchLibraryDatabaseFileName, true);
						PopulateWildcardSearches();
						this.myWildcardsNode.Expanded = true;
					}
					catch (Exception ex)
					{
						this.panelContainer.Enabled = false;
						Common.HandleUnanticipatedException(ex, StringTable.Get(81358), this);
					}

					Common.ClearStatus();
				}
				this.wizardStarting = false;
			}
			catch (Exception ex)
			{
				Common.HandleUnanticipatedException(ex, StringTable.Get(81436), this);
			}
			finally
			{
				// The finally block puts the cursor back to the default even when a load step
				// throws.
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
				System.Windows.Forms.Cursor.Show();
			}
		}


		/// <summary>
		///  User has indicated to close the form, do data validity checks
		/// </summary>
		private void PlotAndExportControlPanel_Closing( object sender, System.Windows.Forms.FormClosingEventArgs e )
		{
			try
			{
				// Closing is cancelled only when there are unsaved data set changes and the user
				// answers No; in every other case the settings are saved.
				if (this.plotAndExportConfigRow != null && this.plotAndExportConfigRow.Table.DataSet.HasChanges() &&
					System.Windows.Forms.MessageBox.Show(this, StringTable.Get(81486), StringTable.Get(81602), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
				{
					e.Cancel = true;
					return;
				}
				SaveSettingsToFiles();
			}
			catch (Exception ex)
			{
				Common.HandleUnanticipatedException(ex, StringTable.Get(81648), this);
			}
		}


		/// <summary>
		/// User has indicated the form is closing
		/// </summary>
		private void PlotAndExportControlPanel_Closed( object sender, System.Windows.Forms.FormClosedEventArgs e )
		{
			try
			{
				if( this.ExtEvtPlotView != null ) 
				{
					// The external event is disposed first and the field set to null, so a second
					// close cannot dispose it again.
					ExtEvtPlotView.Dispose( );
					ExtEvtPlotView = null;
				}

				try
				{
					// Each cleanup step sits in its own try so that a failure in the backup, the
					// handler removal, the analytics or the license does not skip the steps after
					// it.
					string xmlBackupFilename = this.FullPathToSettingsXmlBackupFile();

					if (this.plotAndExportConfigRow != null)
					{
						PlotterAndExporterDS plotterAndExporterDS = (PlotterAndExporterDS)this.plotAndExportConfigRow.Table.DataSet;
						this.plotterAndExporterDataFunctions.SavePlotterAndExporterDS(plotterAndExporterDS, xmlBackupFilename);
					}
				}
				catch
				{
					// ignore
				}

				if (Common.RevitExternalCommandData.Application != null)
				{
					try
					{
						// Removing the handler with a new delegate works because delegate equality
						// compares the target and the method, not the instance.
						Common.RevitExternalCommandData.Application.DialogBoxShowing -= new EventHandler<Autodesk.Revit.UI.Events.DialogBoxShowingEventArgs>(revitApplication_DialogBoxShowing);
					}
					catch
					{
						// ignore
					}
				}

				try
				{
					#region AnalyticsEvent
					if (this.analyticsClient != null)
					{
						this.analyticsClient.EndSession();
						this.analyticsClient = null;
					}
					#endregion
				}
				catch
				{
					// ignore
				}
           
				try
				{
					#region License
					if (this.licenseManager != null)
					{
						this.licenseManager.Dispose();
						this.licenseManager = null;
					}
					#endregion
				}
				catch
				{
					// ignore
				}
			}
			catch (Exception ex)
			{
				Common.HandleUnanticipatedException(ex, StringTable.Get(81710), this);
			}
			finally
			{
				// The flag is cleared in finally, so it is reset even if cleanup throws.
				Common.HandlingEventsOrWithinSplashOrAboutScreen = false;
			}
		}


		/// <summary>
		/// Right mouse click in the tree view will present a popup menu
		/// </summary>
		private void treeViewMouseDown_1( object sender, System.Windows.Forms.MouseEventArgs e )
		{
			try
			{
				if (e.Button == System.Windows.Forms.MouseButtons.Right)
				{
                    // The hit test picks which context menu is attached: empty space, a top-level
                    // or first-level node, or any deeper node.
                    this.selectedTreeNode = myViewsControl.GetNodeFromPoint(new System.Drawing.Point(e.X, e.Y));

					if (this.selectedTreeNode == null)
					{
						this.myViewsControl.ContextMenuStrip = this.contextMenuMyViews;

						// in this circumstance we need to first determine if any
						// nodes selected or all nodes selected
						List<UltraTreeNode> allNodes = UltraTreeUtils.GetAllTreeNodes( this.myViewsControl, true );
						List<UltraTreeNode> checkedNodes = UltraTreeUtils.GetOnlyCheckedTreeNodes( this.myViewsControl, true );

						// The check/uncheck all item is hidden when every node is already checked.
						if (checkedNodes.Count == allNodes.Count)
							this.checkUncheckAllMenuItem.Visible = false;
						else
							this.checkUncheckAllMenuItem.Visible = true;

						// this one only acts on the checked boxes
						if (checkedNodes.Count > 0)
						{
							this.expandCollapseOtherSheetsMenuItem.Visible = true;
							this.expandCollapseLinkedNodesMenuItem.Visible = true;
						}
						else
						{
							this.expandCollapseOtherSheetsMenuItem.Visible = false;
							this.expandCollapseLinkedNodesMenuItem.Visible = false;
						}

						if (allNodes.Count > 0)
						{
							this.expandCollapseAllMenuItem.Visible = true;
						}
						else
						{
							this.expandCollapseAllMenuItem.Visible = false;
						}
					}
					else if (this.selectedTreeNode.Parent == this.myViewsNode || this.selectedTreeNode.Parent == null)
					{
						this.myViewsControl.ContextMenuStrip = this.contextMenuStrip1;

						// in this circumstance we need to first determine if any
						// nodes selected or all nodes selected
						List<UltraTreeNode> allNodes = UltraTreeUtils.GetAllNonContainedNodes( this.selectedTreeNode );
						List<UltraTreeNode> checkedNodes = UltraTreeUtils.GetOnlyCheckedNodes( this.selectedTreeNode );

						if (checkedNodes.Count == allNodes.Count)
							this.checkUncheckAllInNodeMenuItem.Visible = false;
						else
							this.checkUncheckAllInNodeMenuItem.Visible = true;

						// this one only acts on the checked boxes
						if (checkedNodes.Count > 0)
						{
							this.checkUncheckOtherSheetsMenuItem.Visible = true;
							this.checkUncheckLinkedNodesMenuItem.Visible = true;
						}
						else
						{
							this.checkUncheckOtherSheetsMenuItem.Visible = false;
							this.checkUncheckLinkedNodesMenuItem.Visible = false;
						}

						if (allNodes.Count > 0)
						{
							this.expandCollapseNodeMenuItem.Visible = true;
						}
						else
						{
							this.expandCollapseNodeMenuItem.Visible = false;
						}
					}
					else
					{
						this.myViewsControl.ContextMenuStrip = this.contextMenuWildcards;

						// The quick add text depends on whether the clicked node is selected, so
						// the menu reflects whether the action works on the selection or only on
						// this node.
						if (this.selectedTreeNode.Selected)
						{
							this.quickAddMenuItem.Text = StringTable.Get(81770);
						}
						else
						{
							this.quickAddMenuItem.Text = StringTable.Get(81854);
						}
					}
				}
			}
			catch( Exception ex )
			{
				Common.HandleUnanticipatedException( ex, StringTable.Get(81912), this );
			}
		}


		/// <summary>
		/// User has indicated that we should do a drag and drop
		/// </summary>
		private void treeViewMouseDown_2( object sender, System.Windows.Forms.MouseEventArgs e )
		{
			try
			{
				// only apply to left-click & drag 
				Infragistics.Win.UltraWinTree.UltraTree tempTree = sender as Infragistics.Win.UltraWinTree.UltraTree;
				if ( e.Button == MouseButtons.Left )
				{
					// don't begin a drag and drop if
					// the node being clicked is on the right expand box
					if ( e.X < this.myViewsControl.ClientRectangle.Width  - 20 )
					{
						// don't begin a drag and drop if the user clicked
						// in an odd place around the + at the bottom of the control
						if ( e.Y < this.myViewsControl.ClientRectangle.Height  - 20 )
						{
							// With nothing selected, the drag carries the nodes under the clicked
							// node; otherwise it carries the tree's current selection.
							if ( tempTree.SelectedNodes.Count == 0 )
							{
								UltraTreeNode node = this.myViewsControl.GetNodeFromPoint(new System.Drawing.Point( e.X, e.Y));
								if ( node != null && IsValidNode(node, true) )
								{
									List<UltraTreeNode> nodesSelected = UltraTreeUtils.GetAllNonContainedNodes( node );
									if ( nodesSelected.Count > 0 )
									{
										tempTree.DoDragDrop( nodesSelected, DragDropEffects.All );
									}
								}
							}
							else
								tempTree.DoDragDrop( tempTree.SelectedNodes, DragDropEffects.All );
						}
					}
				}
			}
			catch( Exception ex )
			{
				Common.HandleUnanticipatedException( ex, StringTable.Get(82042), this );
			}
		}


		/// <summary>
		/// Leaf nodes cannot be selected (probably turns off a general highlighting)
		/// </summary>
		private void myViewsControlAfterSelected( object sender, Infragistics.Win.UltraWinTree.SelectEventArgs e )
		{
			try
			{
				foreach (UltraTreeNode aNode in e.NewSelections)
				{
					// Nodes that pass IsValidNode with false are deselected again and expanded, so
					// they never stay in the selection.
					if (IsValidNode(aNode, false))
					{
						aNode.Selected = false;
						aNode.Expanded = true;
					}
				}
			}
			catch( Exception ex )
			{
				Common.HandleUnanticipatedException( ex, StringTable.Get(82154), this );
			}
		}


		/// <summary>
		/// User wants to select all nodes
		/// </summary>
		private void treeViewMyViewsKeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				// Ctrl+A runs the check/uncheck all handler with null event args, so that handler
				// must not read its arguments.
				if (e.KeyData == (Keys.A | Keys.Control))
					this.checkUncheckAllMenuItem_Click(this, null);
			}
			catch (Exception ex)
			{
				Common.HandleUnanticipatedException(ex, StringTable.Get(82284), this);
			}
	   }

        #region dbl click event

        private void treeViewMyViews_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                UltraTreeNode node = this.myViewsControl.GetNodeFromPoint(new System.Drawing.Point(e.X, e.Y));

                // Only leaf nodes with a parent are quick added on double-click; root nodes and
                // containers are ignored.
                if (node != null && node.Nodes.Count == 0 && node.Parent != null)
                {
                    selectedTreeNode = node;
                    QuickAddSelectedNode(sender, e);
                }
            }
            catch (Exception ex)
            {
                Common.HandleUnanticipatedException(ex, StringTable.Get(82398), this);
            }
        }

        #endregion
    }
}
