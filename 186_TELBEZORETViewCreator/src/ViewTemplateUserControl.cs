/*
 * Provides a two-tree WinForms panel for relinking Revit views to view templates. Initialize fills
 * the right tree with the document's view templates, grouped under its designer-made type nodes.
 * It then builds a node for each supported view in the left tree and moves the node under its
 * template's node in the right tree when that template is there, so templates must be loaded
 * first. Users drag views onto templates, or move them back with the remove button; until Done is
 * pressed the tree positions are only pending edits. Done runs one pass per tree, each change in
 * its own transaction, then shows the event log.
 */
#region Namespaces

using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;
using Autodesk.Revit.DB;
using Infragistics.Win;
using Infragistics.Win.UltraWinTree;
using TELBEZO.Util.DebugTools;
using TELBEZO.Util.CommonDialogs;
using TELBEZO.Util.LoggingTools;
using View = Autodesk.Revit.DB.View;
using Point = System.Drawing.Point;

#endregion// Namespaces

namespace TELBEZO.RET.ViewCreator
	{
	/// <summary>
	/// Summary description for ViewTemplateUserControl.
	/// </summary>
	public class ViewTemplateUserControl : UserControl, IBaseTabPanel
		{
		#region DataMembers

		/// <summary>
		/// Set while FillViewDisciplineComboBox rebuilds the items, so that selecting index 0 there
		/// does not run the filter in ViewDisciplineComboBoxSelectedIndexChanged.
		/// </summary>
		bool _skipHandlingViewDisciplineComboBoxSelectedIndexChangedEvent = false;		
		/// <summary>
		/// Supplied by the host through UpdateProgressBar and null until then; ProcessTemplateNodes
		/// and both passes it runs use it without a check, so it must be set before the Done button
		/// is pressed.
		/// </summary>
		ToolStripProgressBar _pbOperation;
		System.ComponentModel.IContainer components;
		private ToolStrip _tsMain;
		/// <summary>
		/// Right-hand tree: view templates under the child nodes of its first root, with each
		/// linked view kept as a child of its template's node.
		/// </summary>
		private UltraTree _treeViewSearch;
		/// <summary>
		/// Left-hand tree: views with no template node found, held under type nodes keyed by a view
		/// type's integer value as a string.
		/// </summary>
		private UltraTree _treeView;
		private ToolStrip _tsTemplateTree;
		private ToolStrip tsSearch;
		private System.Windows.Forms.ToolStripButton btnTreeExpandAll;
		private System.Windows.Forms.ToolStripButton btnTreeCollapseAll;
		private ToolStripButton btnRemoveAssignedTemplates;
		private ToolStripLabel _tslViewDiscipline;
		private ToolStripComboBox _tscbViewDiscipline;
		private ToolStripComboBox _tscbGroupBy;
		private ToolStripSeparator toolStripSeparator2;
		private ToolStripButton btnTreeExpandAllSearch;
		private ToolStripButton btnTreeCollapseAllSearch;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripLabel _tslGroupBy;
		private ToolStripLabel _tsSearch;
		private ToolStripTextBox _tstbSearch;
		private System.Windows.Forms.Button _btnDone;
		private System.Windows.Forms.Panel panelLeftTree;
		private System.Windows.Forms.Panel panelRightTree;

		#endregion// DataMembers

		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		public ViewTemplateUserControl()
			{
			InitializeComponent();

			// resize controls to fit dialog size
			ResizeControls();
			}
		/// <summary>
		/// Initialize
		/// </summary>
		/// <param name="viewCreatorDS"></param>
		/// <param name="projectDocument"></param>
		public void Initialize( ViewCreatorDS viewCreatorDS, Document projectDocument )
			{
			// The arguments are only checked for null here; the fills below read from the document
			// returned by Common.GetRevitDocument.
			if ( viewCreatorDS == null )
				throw new ArgumentNullException( "viewCreatorDS" );

			if ( projectDocument == null )
				throw new ArgumentNullException( "projectDocument" );

			FillViewDisciplineComboBox();

			// Must run before FillSearchTree, because AddNodeToSearchTree looks each view's
			// template node up in _treeViewSearch by element id key; with the order reversed, no
			// template node would be found and views would stay in the left tree.
			FillDefaultsTree();

			FillSearchTree();
			
			ResizeControls();
			}
		
		/// <summary>
		/// UpdateProgressBar
		/// </summary>
		/// <param name="tsProgressBar"></param>
		public void UpdateProgressBar( ToolStripProgressBar tsProgressBar )
			{
			if ( tsProgressBar == null )
				throw new ArgumentNullException( "tsProgressBar" );

			// Only the reference is kept; UnassignTemplates and AssignTemplates reset its Value
			// and Maximum on every run.
			_pbOperation = tsProgressBar;
			}

		#endregion// Constructor

		#region Private Methods

		/// <summary>
		/// Fill _tscbViewDiscipline combo box
		/// </summary>
		void FillViewDisciplineComboBox()
			{
			// set the flag that this method is being called
			// so the _tscbViewDiscipline's SelectedIndexChanged event
			// won't get handled before this method ends
			_skipHandlingViewDisciplineComboBoxSelectedIndexChangedEvent = true;

			if ( _tscbViewDiscipline.ComboBox == null )
				return;

			_tscbViewDiscipline.ComboBox.BeginUpdate();

			_tscbViewDiscipline.ComboBox.Items.Clear();
			// Items are DictionaryEntry values: Key holds the ViewDiscipline (or the string All)
			// and Value the shown text, which GetViewDisciplineFilter relies on.
			_tscbViewDiscipline.ComboBox.ValueMember = "Key";
			_tscbViewDiscipline.ComboBox.DisplayMember = "Value";

			// The leading All entry has a string key, so selecting it yields no filter.
			DictionaryEntry allTemplateDisciplines = new DictionaryEntry( "All", "All" );
			_tscbViewDiscipline.ComboBox.Items.Add( allTemplateDisciplines );

			foreach ( ViewDiscipline templateDiscipline in EnumFunctions.GetListOfEnumFromType<ViewDiscipline>() )
				{
				DictionaryEntry viewDiscipline = new DictionaryEntry( templateDiscipline, templateDiscipline.ToString() );
				_tscbViewDiscipline.ComboBox.Items.Add( viewDiscipline );
				}

			// This selection raises SelectedIndexChanged, which the flag set above makes the
			// handler ignore.
			_tscbViewDiscipline.ComboBox.SelectedIndex = 0;

			_tscbViewDiscipline.ComboBox.EndUpdate();

			// reset the flag
			_skipHandlingViewDisciplineComboBoxSelectedIndexChangedEvent = false;
			}

		/// <summary>
		/// If ViewDiscipline chosen, return it, otherwise null
		/// </summary>
		/// <returns></returns>
		ViewDiscipline? GetViewDisciplineFilter()
			{
			ViewDiscipline? viewDiscipline = null;

			if ( _tscbViewDiscipline.ComboBox == null )
				return null;

			// Unboxing SelectedItem needs an item to be selected; FillViewDisciplineComboBox
			// selects index 0 for that.
			DictionaryEntry de = (DictionaryEntry)_tscbViewDiscipline.ComboBox.SelectedItem;
			// Only an enum key is a filter; the All entry's key is a string, so the method returns
			// null for it.
			if ( de.Key is ViewDiscipline )
				viewDiscipline = (ViewDiscipline)de.Key;

			return viewDiscipline;
			}

		/// <summary>
		/// Fill the default tree with all templates listed by ViewType
		/// </summary>
		void FillDefaultsTree()
			{
			_treeViewSearch.BeginUpdate();

			// Each template goes under the group node GetTypeNode finds for its ViewType, and a
			// template with no matching group is not added. Keys are element id integers so
			// AddNodeToSearchTree can find a template by the id a view holds.
			foreach ( View v in ViewFunctions.GetViewTemplates( Common.GetRevitDocument() ) )
				{
				UltraTreeNode typeNode = GetTypeNode( v.ViewType );
				if ( typeNode != null )
					{
					UltraTreeNode viewNode = new UltraTreeNode();
					viewNode.Tag = v;
					viewNode.Text = v.Name;
					viewNode.Key = v.Id.IntegerValue.ToString();

					typeNode.Nodes.Add( viewNode );
					}
				}

			_treeViewSearch.ExpandAll();

			_treeViewSearch.EndUpdate();
			}

		/// <summary>
		/// Fill the trees with all views, linked to their templates
		/// </summary>
		void FillSearchTree()
			{
			_treeView.BeginUpdate();

			// Each supported view first gets a node in the left tree; AddNodeToSearchTree then
			// moves it into the right tree when its template's node exists there.
			foreach ( View v in ViewFunctions.GetAllViews( Common.GetRevitDocument() ) )
				{
				UltraTreeNode viewNode = CreateLinkedNode( v );
				// Null means the view type is not in the list in CreateExistingViewTemplateNode,
				// so the view appears in neither tree.
				if ( viewNode != null )
					AddNodeToSearchTree( viewNode );
				}

			_treeView.ExpandAll();

			_treeView.EndUpdate();
			}

		/// <summary>
		/// Add node to _treeViewSearch control
		/// </summary>
		/// <param name="nodeToAdd"></param>
		void AddNodeToSearchTree( UltraTreeNode nodeToAdd )
			{
			if ( nodeToAdd == null )
				throw new ArgumentNullException( "nodeToAdd" );

			// look for the node of the View Template this view is linked to
			// if it's there, this node is moved to the templates node list
			View templateView = (View)nodeToAdd.Tag;
			// A view holding InvalidElementId has no template and stays where CreateLinkedNode put
			// it.
			if ( templateView.ViewTemplateId != null && templateView.ViewTemplateId != ElementId.InvalidElementId )
				{
				// The view's ViewTemplateId is the lookup key directly; if FillDefaultsTree did
				// not add that template, the view stays in the left tree.
				UltraTreeNode templateNode = _treeViewSearch.GetNodeByKey( templateView.ViewTemplateId.IntegerValue.ToString() );
				if ( templateNode != null )
					nodeToAdd.Reposition( templateNode.Nodes );
				}
			}

		/// <summary>
		/// Create a node for the view and add it under its view type node
		/// </summary>
		/// <param name="viewNode"></param>
		/// <returns></returns>
		UltraTreeNode CreateLinkedNode( View viewNode )
			{
			if ( viewNode == null )
				throw new ArgumentNullException( "viewNode" );

			// Left-tree type nodes are keyed by the view type's integer value, so a type whose
			// value is 7 matches the node keyed "7".
			UltraTreeNode typeNode = _treeView.GetNodeByKey( ( (int)viewNode.ViewType ).ToString() );
			UltraTreeNode linkedNode = CreateExistingViewTemplateNode( viewNode );
			// With no matching type node the new node is still returned unattached, and
			// AddNodeToSearchTree may still place it under a template.
			if ( linkedNode != null && typeNode != null )
				typeNode.Nodes.Add( linkedNode );

			return linkedNode;
			}

		/// <summary>
		/// Create a node for a view of a supported view type
		/// </summary>
		/// <param name="viewNode"></param>
		/// <returns></returns>
		UltraTreeNode CreateExistingViewTemplateNode( View viewNode )
			{
			if ( viewNode == null )
				throw new ArgumentNullException( "viewNode" );

			UltraTreeNode viewTemplateNode = null;

			// Only the listed view types get a node; any other type returns null and
			// FillSearchTree skips the view.
			switch ( viewNode.ViewType )
				{
				case ViewType.FloorPlan:
				case ViewType.CeilingPlan:
				case ViewType.Elevation:
				case ViewType.ThreeD:
				case ViewType.Schedule:
				case ViewType.DraftingView:
				case ViewType.Legend:
				case ViewType.AreaPlan:
				case ViewType.Section:
				case ViewType.Detail:
				case ViewType.Walkthrough:
				case ViewType.Rendering:
					viewTemplateNode = new UltraTreeNode();
					viewTemplateNode.Tag = viewNode;
					viewTemplateNode.Text = viewNode.Name;
					viewTemplateNode.Key = viewNode.Id.IntegerValue.ToString();
					break;
				}

			return viewTemplateNode;
			}

		/// <summary>
		/// Looks for the view type in the tree and returns reference
		/// </summary>
		/// <param name="viewType"></param>
		/// <returns></returns>
		UltraTreeNode GetTypeNode( ViewType viewType )
			{
			UltraTreeNode typeNode = null;

			// Looking for matching view type in the node keys
			foreach ( UltraTreeNode node in _treeViewSearch.Nodes[0].Nodes )
				{
				// A group key may list several integers separated by commas: "116,124" splits into
				// "116" and "124" and matches a view type with either value. Only the first root's
				// direct children are searched, and the first match wins.
				if ( node.Key.Split( ',' ).ToList<string>().Contains( ( (int)viewType ).ToString() ) )
					{
					typeNode = node;
					break;
					}
				}

			// Null tells FillDefaultsTree that no group exists for this view type.
			return typeNode;
			}

		/// <summary>
		/// Apply filters to the Group By tree
		/// </summary>
		void ApplyGroupByTreeFilters()
			{
			_treeViewSearch.BeginUpdate();

			// Null means All is selected.
			ViewDiscipline? viewDiscipline = GetViewDisciplineFilter();
			if ( viewDiscipline == null )
				{
				// set all nodes' Visible property to true
				UltraTreeExtensions.ExpandAll( _treeViewSearch.Nodes );

				}
			else
				ApplyGroupByTreeFilter( _treeViewSearch.Nodes, viewDiscipline.Value );

			_treeViewSearch.EndUpdate();
			}


		/// <summary>
		/// Apply filter to the Group By tree
		/// </summary>
		/// <param name="nodes"></param>
		/// <param name="viewDiscipline"></param>
		void ApplyGroupByTreeFilter( TreeNodesCollection nodes, ViewDiscipline viewDiscipline )
			{
			foreach ( UltraTreeNode node in nodes )
				{
				// see if this is a view template
				View viewTemplate = node.Tag as View;
				// Only template nodes change visibility, and a template with no discipline is
				// hidden under any specific discipline. Group and view nodes keep their Visible
				// value, but their children are still visited.
				if ( viewTemplate != null && viewTemplate.IsTemplate )
					node.Visible = ( viewTemplate.HasViewDiscipline() && viewTemplate.Discipline == viewDiscipline );

				if ( node.HasNodes )
					ApplyGroupByTreeFilter( node.Nodes, viewDiscipline );
				}
			}

		/// <summary>
		/// Move the selected view nodes back to their view type node
		/// </summary>
		void MoveNodesToMissingTemplateNode()
			{
			// The selection is cloned because Reposition moves nodes out of _treeViewSearch while
			// the loop runs.
			foreach ( UltraTreeNode viewNode in (SelectedNodesCollection)_treeViewSearch.SelectedNodes.Clone() )
				{
				View viewNodeView = viewNode.Tag as View;
				// Templates in the selection stay where they are; only views are moved.
				if ( viewNodeView != null && !viewNodeView.IsTemplate )
					{
					// The view goes back under the left tree's node keyed by its view type; if
					// none matches, it stays under its template. No Revit change happens until
					// Done.
					UltraTreeNode typeNode = _treeView.GetNodeByKey( ( (int)viewNodeView.ViewType ).ToString() );
					if ( typeNode != null )
						viewNode.Reposition( typeNode.Nodes );
					}
				}
			}

		/// <summary>
		/// Process the template nodes
		/// </summary>
		void ProcessTemplateNodes()
			{
			EventLoggingDSFunctions logFunctions = Logger.GetNewEventLogger();
			try
				{
				// Disabling the control blocks edits to the trees during the run, and DoEvents
				// repaints before the long passes start.
				Enabled = false;

				_pbOperation.Visible = true;
				Application.DoEvents();

				// Both passes compare each view's current ViewTemplateId with where its node now
				// sits in the trees.
				UnassignTemplates(logFunctions);
				AssignTemplates(logFunctions);

				}
			finally
				{
				// The UI is restored and the report shown even if a pass throws; the exception
				// then still reaches BtnDoneOnClick.
				Enabled = true;
				_pbOperation.Visible = false;
				Application.DoEvents();

				// Any logged event, success or error, brings up the report; an empty log means no
				// view needed a change.
				if ( logFunctions.EventLoggingDS.Event.Any() )
					Logger.ShowEventLoggingDSReport( logFunctions.EventLoggingDS, "Assign View Templates", this );
				else
					MessageBox.Show( "There were no entries which needed to be changed.", "Assign View Templates Done", MessageBoxButtons.OK, MessageBoxIcon.Asterisk );
				}
			}

		/// <summary>
		/// Unassign templates
		/// </summary>
		/// <param name="logFunctions"></param>
		void UnassignTemplates(EventLoggingDSFunctions logFunctions)
			{
			if ( logFunctions == null )
				throw new ArgumentNullException( "logFunctions" );

			_pbOperation.Value = 0;
			// The bar steps once per group node under the right root, not once per view: five
			// groups give a Maximum of 5.
			_pbOperation.Maximum = _treeViewSearch.Nodes[0].Nodes.Count;
			Application.DoEvents();

			string result = string.Empty;

			foreach ( UltraTreeNode node in _treeViewSearch.Nodes[0].Nodes )
				{
				_pbOperation.Increment( 1 );
				Application.DoEvents();

				foreach ( UltraTreeNode templateNode in node.Nodes )
					{
					View viewTemplate = (View)templateNode.Tag;

					foreach ( UltraTreeNode viewNode in templateNode.Nodes )
						{
						View viewWithTemplate = (View)viewNode.Tag;
						// A view whose template already matches its parent template node is
						// skipped, so unchanged links create no transaction and no log entry.
						if ( viewWithTemplate.ViewTemplateId != viewTemplate.Id )
							{
							// changed the linked node to the parent, so change template
							using ( Transaction trans = new Transaction( Common.GetRevitDocument(), "Change View Template" ) )
								{
								try
									{
									// Each view gets its own transaction, so a failure on one view
									// leaves the views already committed unchanged.
									trans.Start();
									viewWithTemplate.ViewTemplateId = viewTemplate.Id;

									TransactionStatus transactionStatus = trans.Commit();

									if ( transactionStatus == TransactionStatus.Committed )
										{
										result = string.Format( "{0} was changed to use a new view template.", viewWithTemplate.Name );
										logFunctions.AddEventForCurrentUserAndComputer( SeverityLevel.Information, result, viewWithTemplate.Name );
										}
									else
										{
										result = string.Format( "{0} was not able to be unassigned.  It was not changed.", viewWithTemplate.Name );
										logFunctions.AddEventForCurrentUserAndComputer( SeverityLevel.Error, result, viewWithTemplate.Name );
										}

									}
								catch (Exception e)
									{
									// HasStarted guards the rollback for an exception thrown by
									// Start itself, or before it.
									if ( trans.HasStarted() )
										trans.RollBack();

									result = string.Format( "{0} failed to be unassigned.  It was not changed.  Error: {1}", viewWithTemplate.Name, e.Message );
									logFunctions.AddEventForCurrentUserAndComputer( SeverityLevel.Error, result, viewWithTemplate.Name );
									}
								}
							}
						}
					}
				}
			}

		/// <summary>
		/// Assign templates (those missing templates accidentally unassigned)
		/// </summary>
		/// <param name="logFunctions"></param>
		void AssignTemplates(EventLoggingDSFunctions logFunctions)
			{
			if ( logFunctions == null )
				throw new ArgumentNullException( "logFunctions" );

			_pbOperation.Value = 0;
			// Only the children of the first root are visited; views under other roots are not
			// processed.
			_pbOperation.Maximum = _treeView.Nodes[0].Nodes.Count;
			Application.DoEvents();

			string result = string.Empty;

			// Each group node is one progress step, as in UnassignTemplates.
			foreach ( UltraTreeNode node in _treeView.Nodes[0].Nodes )
				{
				_pbOperation.Increment( 1 );
				Application.DoEvents();

				// A view placed directly under the root is handled as its own entry.
				foreach ( UltraTreeNode viewNode in ( node.Tag is View ? new UltraTreeNode[] { node } : node.Nodes.Cast<UltraTreeNode>() ) )
					{
					View viewWithTemplate = (View)viewNode.Tag;

					// Every view still in the left tree is meant to have no template, so any view
					// here that still holds a template shown in the right tree, including one moved
					// back with the remove button, has its template cleared.
					if ( viewWithTemplate.ViewTemplateId != ElementId.InvalidElementId && _treeViewSearch.GetNodeByKey( viewWithTemplate.ViewTemplateId.IntegerValue.ToString() ) != null )
						{
						// transaction to remove the template in the project
						using ( Transaction trans = new Transaction( Common.GetRevitDocument(), "Change View Template" ) )
							{
							try
								{
								trans.Start();
								// InvalidElementId removes the template from the view.
								viewWithTemplate.ViewTemplateId = ElementId.InvalidElementId;

								TransactionStatus transactionStatus = trans.Commit();

								if ( transactionStatus == TransactionStatus.Committed )
									{
									result = string.Format( "{0} was changed back to its original setting.", viewWithTemplate.Name );
									logFunctions.AddEventForCurrentUserAndComputer( SeverityLevel.Information, result, viewWithTemplate.Name );
									}
								else
									{
									result = string.Format( "{0} was not able to be reassigned.  It was not changed back to its original setting.", viewWithTemplate.Name );
									logFunctions.AddEventForCurrentUserAndComputer( SeverityLevel.Error, result, viewWithTemplate.Name );
									}
								}
							catch (Exception e)
								{
								if ( trans.HasStarted() )
									trans.RollBack();

								result = string.Format( "{0} failed to be reassigned.  It was not changed back to its original setting.  Error: {1}", viewWithTemplate.Name, e.Message );
								logFunctions.AddEventForCurrentUserAndComputer( SeverityLevel.Error, result, viewWithTemplate.Name );
								}
							}
						}
					}
				}
			}

		/// <summary>
		/// On drag drop, process the UltraTree control
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void TreeViewSearchOnDragDrop( object sender, DragEventArgs e )
			{
			try
				{
				// The payload is the SelectedNodesCollection given to DoDragDrop, which can come
				// from either tree.
				SelectedNodesCollection selectedNodes = (SelectedNodesCollection)e.Data.GetData( typeof( SelectedNodesCollection ) );

				// The drag coordinates are in screen space and are converted to client space
				// before hit testing.
				Point p = _treeViewSearch.PointToClient( new Point( e.X, e.Y ) );
				UltraTreeNode node = _treeViewSearch.GetNodeFromPoint( p );
				if ( node == null || selectedNodes.Count == 0 )
					return;

				// the landing node will be a template node
				// unless the new parent is a never used
				// missing template node under a template node
				View viewTemplate = node.Tag as View;
				// A drop on a linked view resolves to that view's parent, so the dragged views
				// join the same template.
				if ( viewTemplate != null && !viewTemplate.IsTemplate )
					node = node.Parent;

				viewTemplate = node.Tag as View;
				// After that step the target must be a template; group nodes, whose Tag is not a
				// View, are refused with a message.
				if ( viewTemplate == null || !viewTemplate.IsTemplate )
					{
					MessageBox.Show( "Views can only be relinked to View Templates", "View Template in Drag Operation", MessageBoxButtons.OK, MessageBoxIcon.Warning );
					return;
					}

				// Cloned so that moving nodes cannot change the collection being looped over.
				selectedNodes = (SelectedNodesCollection)selectedNodes.Clone();
				foreach ( UltraTreeNode n in selectedNodes )
					{
					// Skips the target itself and views already linked to it.
					if ( n.Equals( node ) || ( n.Parent != null && n.Parent.Equals( node ) ) )
						continue;

					View selectedNodeView = n.Tag as View;
					// Templates and nodes without a View are never moved by a drop.
					if ( selectedNodeView == null || selectedNodeView.IsTemplate )
						continue;

					// only same view types can share templates
					// Schedule and ScheduleGraphics
					if ( viewTemplate.ViewType != ViewType.Schedule && selectedNodeView.ViewType == ViewType.Schedule )
						continue;
					// Schedule and ScheduleGraphics
					if ( selectedNodeView.ViewType != ViewType.Schedule && viewTemplate.ViewType == ViewType.Schedule )
						continue;

					// Reached only when the view and the template are both Schedule or both not
					// Schedule; for example, a schedule dropped on a floor plan template is
					// skipped, and so is a section dropped on a schedule template. No other type
					// mismatch is checked here.
					n.Reposition( node.Nodes );
					}

				// Expanded so the moved views show under the template.
				node.Expanded = true;
				}
			catch ( Exception exception )
				{
				Common.HandleCommonExceptions( exception, "Unable to link Views together in the UltraTreeControl.", this );
				}
			}

		/// <summary>
		/// Event to start the drag on Search tree
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void TreeViewSearchOnSelectionDragStart( object sender, EventArgs e )
			{
			try
				{
				// Dragging the right tree's own selection lets views move from one template to
				// another within it.
				_treeViewSearch.DoDragDrop( _treeViewSearch.SelectedNodes, DragDropEffects.All );
				}
			catch ( Exception exception )
				{
				Common.HandleCommonExceptions( exception, "Unable to start the drag operation.", this );
				}

			}

		/// <summary>
		/// Event for the drag entering the Search tree control
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void TreeViewSearchOnDragEnter( object sender, DragEventArgs e )
			{
			try
				{
				// Move is set only when the payload holds nodes; otherwise the effect stays unset
				// and the drop is refused. A payload in another format fails at the cast or Count
				// and is handled in the catch.
				if ( ( (SelectedNodesCollection)e.Data.GetData( typeof( SelectedNodesCollection ) ) ).Count > 0 )
					e.Effect = DragDropEffects.Move;
				}
			catch ( Exception exception )
				{
				Common.HandleCommonExceptions( exception, "Unable to start the drag operation.", this );
				}
			}

		/// <summary>
		/// Event to start the drag
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void TreeViewOnSelectionDragStart( object sender, EventArgs e )
			{
			try
				{
				// The drag carries _treeView's selection. Only _treeViewSearch has AllowDrop and
				// drop handlers, so views move from left to right while the left tree accepts no
				// drops.
				_treeViewSearch.DoDragDrop( _treeView.SelectedNodes, DragDropEffects.All );
				}
			catch ( Exception exception )
				{
				Common.HandleCommonExceptions( exception, "Unable to start the drag operation.", this );
				}
			}

		/// <summary>
		/// Event to handle the expand all button
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void BtnTreeExpandAllOnClick( object sender, EventArgs e )
			{
			_treeView.ExpandAll();
			}
		/// <summary>
		/// Event to handle the collapse all button
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void BtnTreeCollapseAllOnClick( object sender, EventArgs e )
			{
			_treeView.CollapseAll();
			}
		/// <summary>
		/// Event to handle the expand all button for the _treeViewSearch
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void BtnTreeExpandAllSearchOnClick( object sender, EventArgs e )
			{
			_treeViewSearch.ExpandAll();
			}
		/// <summary>
		/// Event to handle the collapse all button for the _treeViewSearch
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void BtnTreeCollapseAllSearchOnClick( object sender, EventArgs e )
			{
			_treeViewSearch.CollapseAll();
			}

		/// <summary>
		/// Event to handle the removal of assigned view templates
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void BtnRemoveAssignedTemplates( object sender, EventArgs e )
			{
			try
				{
				// Only the tree changes here; the templates are cleared when Done runs
				// AssignTemplates.
				MoveNodesToMissingTemplateNode();
				}
			catch ( Exception exception )
				{
				Common.HandleCommonExceptions( exception, "Unable to remove assigned View Template.", this );
				}
			}

		/// <summary>
		/// Event that fires when the filter Combo box changes
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void ViewDisciplineComboBoxSelectedIndexChanged( object sender, EventArgs e )
			{
			try
				{
				// if the FillViewDisciplineComboBox() method is being run
				// then don't execute this block of code
				if ( _skipHandlingViewDisciplineComboBoxSelectedIndexChangedEvent )
					return;

				ApplyGroupByTreeFilters();
				}
			catch ( Exception exception )
				{
				Common.HandleCommonExceptions( exception, "Unable to filter when the Filter Option changed.", this );
				}
			}

		/// <summary>
		/// Event that fires when the search text changes
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void _tstbSearch_OnTextChanged( object sender, EventArgs e )
			{
			try
				{
				_treeView.BeginUpdate();

				string searchText = _tstbSearch.Text;
				// A single character leaves the highlight as it was. Empty text is passed on, so
				// clearing the box calls SetHighlightedNodes again. For example, typing "f"
				// changes nothing and "fl" searches.
				if ( searchText.Length == 0 || searchText.Length > 1 )
					UltraTreeExtensions.SetHighlightedNodes( _treeView.Nodes, searchText );

				_treeView.EndUpdate();
				}
			catch ( Exception exception )
				{
				Common.HandleCommonExceptions( exception, "Unable to filter when the search text changed.", this );
				}
			}

		/// <summary>
		/// Event to handle the done button
		/// for unassigning and assigning the View Templates
		/// in the given tree
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void BtnDoneOnClick( object sender, EventArgs e )
			{
			try
				{
				// Any exception from the passes or the report is shown through
				// Common.HandleCommonExceptions.
				ProcessTemplateNodes();
				}
			catch ( Exception exception )
				{
				Common.HandleCommonExceptions( exception, "Unable to assign View Templates.", this );
				}
			}

		/// <summary>
		/// Resize the controls to fit the client region
		/// </summary>
		void ResizeControls()
			{
			// Any exception during layout is swallowed, so a resize never reports an error.
			try
				{
				// One border width, in pixels, separates the panels, the Done button and the
				// control's edges.
				int border = 6;

				// bottom right button
				_btnDone.Location = new Point(
					ClientSize.Width - _btnDone.Width - border,
					ClientSize.Height - _btnDone.Height - border );

				// top left
				panelLeftTree.Location = new Point( border, _tsMain.Top + _tsMain.Height + border );
				panelLeftTree.Height = _btnDone.Top - panelLeftTree.Top - border;
				// At the designer size 681 x 446, the 150 x 23 Done button lands at (525, 417). A
				// 28-high _tsMain puts the left panel top at 34, with height 417 - 34 - 6 = 377
				// and width 681 / 2 - 6 - 3 = 331 using integer division.
				panelLeftTree.Width = ( ClientSize.Width / 2 ) - border - ( border / 2 );


				// top right
				panelRightTree.Location = new Point( panelLeftTree.Right + border, panelLeftTree.Top );
				// The right panel copies the left panel's size and sits one border to its right:
				// with the numbers above it starts at x = 6 + 331 + 6 = 343.
				panelRightTree.Size = panelLeftTree.Size;

				// left tree
				_treeView.Location = new Point( border, _tsTemplateTree.Top + _tsTemplateTree.Height + border );
				// Tree positions are relative to their panel: each tree starts one border below
				// its panel's tool strip and fills the rest of the panel, less one border.
				_treeView.Size = new Size( panelLeftTree.ClientSize.Width - _treeView.Left - border, panelLeftTree.ClientSize.Height - _treeView.Top - border );

				// right tree
				_treeViewSearch.Location = new Point( border, tsSearch.Top + tsSearch.Height + border );
				_treeViewSearch.Size = new Size( panelRightTree.ClientSize.Width - _treeViewSearch.Left - border, panelRightTree.ClientSize.Height - _treeViewSearch.Top - border );
				}
			catch
				{ }
			}

		/// <summary>
		/// Event to resize the controls to fit the client region
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void ViewTemplateUserControlOnResize( object sender, EventArgs e )
			{
			// Resize keeps the Done button and both panels laid out as in ResizeControls.
			ResizeControls();
			}

		#endregion // Private Methods

		#region Override

		/// <summary>
		/// Dispose
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose( bool disposing )
			{
			// components is disposed only when disposing is true and the container was created.
			if ( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
			}

		#endregion// Form Overrides

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "<Pending>")]
        private void InitializeComponent()
        {
            Infragistics.Win.UltraWinTree.UltraTreeNode ultraTreeNode1 = new Infragistics.Win.UltraWinTree.UltraTreeNode();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ViewTemplateUserControl));
            Infragistics.Win.UltraWinTree.UltraTreeNode ultraTreeNode2 = new Infragistics.Win.UltraWinTree.UltraTreeNode();
            Infragistics.Win.UltraWinTree.UltraTreeNode ultraTreeNode3 = new Infragistics.Win.UltraWinTree.UltraTreeNode();
            Infragistics.Win.UltraWinTree.UltraTreeNode ultraTreeNode4 = new Infragistics.Win.UltraWinTree.UltraTreeNode();
            Infragistics.Win.UltraWinTree.UltraTreeNode ultraTreeNode5 = new Infragistics.Win.UltraWinTree.UltraTreeNode();
            Infragistics.Win.UltraWinTree.UltraTreeNode ultraTreeNode6 = new Infragistics.Win.UltraWinTree.UltraTreeNode();
            Infragistics.Win.UltraWinTree.UltraTreeNode ultraTreeNode7 = new Infragistics.Win.UltraWinTree.UltraTreeNode();
            Infragistics.Win.UltraWinTree.UltraTreeNode ultraTreeNode8 = new Infragistics.Win.UltraWinTree.UltraTreeNode();
            Infragistics.Win.UltraWinTree.UltraTreeNode ultraTreeNode9 = new Infragistics.Win.UltraWinTree.UltraTreeNode();
            Infragistics.Win.UltraWinTree.UltraTreeNode ultraTreeNode10 = new Infragistics.Win.UltraWinTree.UltraTreeNode();
            Infragistics.Win.UltraWinTree.UltraTreeNode ultraTreeNode11 = new Infragistics.Win.UltraWinTree.UltraTreeNode();
            Infragistics.Win.UltraWinTree.UltraTreeNode ultraTreeNode12 = new Infragistics.Win.UltraWinTree.UltraTreeNode();
            Infragistics.Win.UltraWinTree.UltraTreeNode ultraTreeNode13 = new Infragistics.Win.UltraWinTree.UltraTreeNode();
            Infragistics.Win.UltraWinTree.Override _treeView_Override = new Infragistics.Win.UltraWinTree.Override();
            Infragistics.Win.UltraWinTree.UltraTreeNode ultraTreeNode14 = new Infragistics.Win.UltraWinTree.UltraTreeNode();
            Infragistics.Win.UltraWinTree.UltraTreeNode ultraTreeNode15 = new Infragistics.Win.UltraWinTree.UltraTreeNode();
            Infragistics.Win.UltraWinTree.UltraTreeNode ultraTreeNode16 = new Infragistics.Win.UltraWinTree.UltraTreeNode();
            Infragistics.Win.UltraWinTree.UltraTreeNode ultraTreeNode17 = new Infragistics.Win.UltraWinTree.UltraTreeNode();
            Infragistics.Win.UltraWinTree.UltraTreeNode ultraTreeNode18 = new Infragistics.Win.UltraWinTree.UltraTreeNode();
            Infragistics.Win.UltraWinTree.UltraTreeNode ultraTreeNode19 = new Infragistics.Win.UltraWinTree.UltraTreeNode();
            Infragistics.Win.UltraWinTree.Override _treeViewSearch_Override = new Infragistics.Win.UltraWinTree.Override();
            this._tsMain = new System.Windows.Forms.ToolStrip();
            this._tsSearch = new System.Windows.Forms.ToolStripLabel();
            this._treeView = new Infragistics.Win.UltraWinTree.UltraTree();
            this._tsTemplateTree = new System.Windows.Forms.ToolStrip();
            this.btnTreeExpandAll = new System.Windows.Forms.ToolStripButton();
            this.btnTreeCollapseAll = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this._tslGroupBy = new System.Windows.Forms.ToolStripLabel();
            this._tstbSearch = new System.Windows.Forms.ToolStripTextBox();
            this._treeViewSearch = new Infragistics.Win.UltraWinTree.UltraTree();
            this.tsSearch = new System.Windows.Forms.ToolStrip();
            this.btnTreeExpandAllSearch = new System.Windows.Forms.ToolStripButton();
            this.btnTreeCollapseAllSearch = new System.Windows.Forms.ToolStripButton();
            this.btnRemoveAssignedTemplates = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this._tslViewDiscipline = new System.Windows.Forms.ToolStripLabel();
            this._tscbViewDiscipline = new System.Windows.Forms.ToolStripComboBox();
            this._tscbGroupBy = new System.Windows.Forms.ToolStripComboBox();
            this._btnDone = new System.Windows.Forms.Button();
            this.panelLeftTree = new System.Windows.Forms.Panel();
            this.panelRightTree = new System.Windows.Forms.Panel();
            this._tsMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._treeView)).BeginInit();
            this._tsTemplateTree.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._treeViewSearch)).BeginInit();
            this.tsSearch.SuspendLayout();
            this.panelLeftTree.SuspendLayout();
            this.panelRightTree.SuspendLayout();
            this.SuspendLayout();
            //
            // _tsMain
            //
            this._tsMain.BackColor = System.Drawing.SystemColors.Window;
            this._tsMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this._tsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._tsSearch});
            this._tsMain.Location = new System.Drawing.Point(0, 0);
            this._tsMain.Name = "_tsMain";
            this._tsMain.Padding = new System.Windows.Forms.Padding(5);
            this._tsMain.Size = new System.Drawing.Size(681, 28);
            this._tsMain.TabIndex = 28;
            this._tsMain.Text = "_tsMain";
            //
            // _tsSearch
            //
            this._tsSearch.Name = "_tsSearch";
            this._tsSearch.Size = new System.Drawing.Size(242, 15);
            this._tsSearch.Text = "Group By templates using the drop down list box.";
            //
            // _treeView
            //
            this._treeView.ImageTransparentColor = System.Drawing.Color.Transparent;
            this._treeView.Location = new System.Drawing.Point(3, 28);
            this._treeView.Name = "_treeView";
            this._treeView.NodeConnectorColor = System.Drawing.SystemColors.ControlDark;
            ultraTreeNode1.Key = "1";
            ultraTreeNode1.LeftImages.Add(resources.GetObject("_treeView.Nodes.LeftImages"));
            ultraTreeNode2.Key = "2";
            ultraTreeNode2.Text = "Area Plan";
            ultraTreeNode3.Key = "3";
            ultraTreeNode3.Text = "CeilingPlan";
            ultraTreeNode4.Key = "4";
            ultraTreeNode4.Text = "Detail";
            ultraTreeNode5.Key = "5";
            ultraTreeNode5.Text = "Drafting";
            ultraTreeNode6.Key = "6";
            ultraTreeNode6.Text = "Elevation";
            ultraTreeNode7.Key = "7";
            ultraTreeNode7.Text = "FloorPlan";
            ultraTreeNode8.Key = "8";
            ultraTreeNode8.Text = "Rendering";
            ultraTreeNode9.Key = "9";
            ultraTreeNode9.Text = "Schedule";
            ultraTreeNode10.Key = "10";
            ultraTreeNode10.Text = "Section";
            ultraTreeNode11.Key = "11";
            ultraTreeNode11.Text = "Legend";
            ultraTreeNode1.Nodes.AddRange(new Infragistics.Win.UltraWinTree.UltraTreeNode[] {
            ultraTreeNode2,
            ultraTreeNode3,
            ultraTreeNode4,
            ultraTreeNode5,
            ultraTreeNode6,
            ultraTreeNode7,
            ultraTreeNode8,
            ultraTreeNode9,
            ultraTreeNode10,
            ultraTreeNode11});
            ultraTreeNode1.Text = "Default View Templates";
            ultraTreeNode12.Key = "116,124";
            ultraTreeNode12.LeftImages.Add(resources.GetObject("ultraTreeNode11.LeftImages"));
            ultraTreeNode12.Text = "None";
            ultraTreeNode13.Key = "0";
            ultraTreeNode13.LeftImages.Add(resources.GetObject("ultraTreeNode12.LeftImages"));
            ultraTreeNode13.Text = "Invalid";
            this._treeView.Nodes.AddRange(new Infragistics.Win.UltraWinTree.UltraTreeNode[] {
            ultraTreeNode1,
            ultraTreeNode12,
            ultraTreeNode13});
            this._treeView.Size = new System.Drawing.Size(327, 345);
            this._treeView.TabIndex = 0;
            _treeView_Override.SelectionType = Infragistics.Win.UltraWinTree.SelectType.Single;
            this._treeView.Override = _treeView_Override;
            this._treeView.SelectionBehavior = Infragistics.Win.UltraWinTree.SelectionBehavior.DragOnly;
            this._treeView.SelectionDragStart += new System.EventHandler(this.TreeViewOnSelectionDragStart);
            //
            // _tsTemplateTree
            //
            this._tsTemplateTree.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this._tsTemplateTree.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnTreeExpandAll,
            this.btnTreeCollapseAll,
            this.toolStripSeparator1,
            this._tslGroupBy,
            this._tstbSearch});
            this._tsTemplateTree.Location = new System.Drawing.Point(0, 0);
            this._tsTemplateTree.Name = "_tsTemplateTree";
            this._tsTemplateTree.Size = new System.Drawing.Size(333, 25);
            this._tsTemplateTree.TabIndex = 1;
            this._tsTemplateTree.Text = "toolStrip1";
            //
            // btnTreeExpandAll
            //
            this.btnTreeExpandAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnTreeExpandAll.Image = ((System.Drawing.Image)(resources.GetObject("btnTreeExpandAll.Image")));
            this.btnTreeExpandAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnTreeExpandAll.Name = "btnTreeExpandAll";
            this.btnTreeExpandAll.Size = new System.Drawing.Size(23, 22);
            this.btnTreeExpandAll.Text = "toolStripButton3";
            this.btnTreeExpandAll.Click += new System.EventHandler(this.BtnTreeExpandAllOnClick);
            //
            // btnTreeCollapseAll
            //
            this.btnTreeCollapseAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnTreeCollapseAll.Image = ((System.Drawing.Image)(resources.GetObject("btnTreeCollapseAll.Image")));
            this.btnTreeCollapseAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnTreeCollapseAll.Name = "btnTreeCollapseAll";
            this.btnTreeCollapseAll.Size = new System.Drawing.Size(23, 22);
            this.btnTreeCollapseAll.Text = "toolStripButton5";
            this.btnTreeCollapseAll.Click += new System.EventHandler(this.BtnTreeCollapseAllOnClick);
            //
            // toolStripSeparator1
            //
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            //
            // _tslGroupBy
            //
            this._tslGroupBy.Name = "_tslGroupBy";
            this._tslGroupBy.Size = new System.Drawing.Size(33, 22);
            this._tslGroupBy.Text = "Filter:";
            //
            // _tstbSearch
            //
            this._tstbSearch.AutoSize = false;
            this._tstbSearch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._tstbSearch.Name = "_tstbSearch";
            this._tstbSearch.Size = new System.Drawing.Size(200, 23);
            this._tstbSearch.TextChanged += new System.EventHandler(this._tstbSearch_OnTextChanged);
            //
            // _treeViewSearch
            //
            this._treeViewSearch.AllowDrop = true;
            this._treeViewSearch.ImageTransparentColor = System.Drawing.Color.Transparent;
            this._treeViewSearch.Location = new System.Drawing.Point(3, 28);
            this._treeViewSearch.Name = "_treeViewSearch";
            this._treeViewSearch.NodeConnectorColor = System.Drawing.SystemColors.ControlDark;
            ultraTreeNode15.Key = "Missing Template";
            ultraTreeNode15.Text = "Missing Template";
            ultraTreeNode16.Key = "4";
            ultraTreeNode16.Text = "Detail";
            ultraTreeNode17.Key = "Section";
            ultraTreeNode17.Text = "Section";
            ultraTreeNode18.Key = "Schedule";
            ultraTreeNode18.Text = "Schedule";
            ultraTreeNode19.Key = "0";
            ultraTreeNode19.Text = "Elevation";
            ultraTreeNode14.Nodes.AddRange(new Infragistics.Win.UltraWinTree.UltraTreeNode[] {
            ultraTreeNode15,
            ultraTreeNode16,
            ultraTreeNode17,
            ultraTreeNode18,
            ultraTreeNode19});
            ultraTreeNode14.Text = "All View Templates";
            this._treeViewSearch.Nodes.AddRange(new Infragistics.Win.UltraWinTree.UltraTreeNode[] {
            ultraTreeNode14});
            this._treeViewSearch.Size = new System.Drawing.Size(327, 345);
            this._treeViewSearch.TabIndex = 0;
            _treeViewSearch_Override.SelectionType = Infragistics.Win.UltraWinTree.SelectType.Single;
            _treeViewSearch_Override.Sort = Infragistics.Win.UltraWinTree.SortType.Ascending;
            this._treeViewSearch.Override = _treeViewSearch_Override;
            this._treeViewSearch.SelectionBehavior = Infragistics.Win.UltraWinTree.SelectionBehavior.DragOnly;
            this._treeViewSearch.SelectionDragStart += new System.EventHandler(this.TreeViewSearchOnSelectionDragStart);
            this._treeViewSearch.DragDrop += new DragEventHandler(this.TreeViewSearchOnDragDrop);
            this._treeViewSearch.DragEnter += new DragEventHandler(this.TreeViewSearchOnDragEnter);
            //
            // tsSearch
            //
            this.tsSearch.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsSearch.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnTreeExpandAllSearch,
            this.btnTreeCollapseAllSearch,
            this.btnRemoveAssignedTemplates,
            this.toolStripSeparator2,
            this._tslViewDiscipline,
            this._tscbViewDiscipline});
            this.tsSearch.Location = new System.Drawing.Point(0, 0);
            this.tsSearch.Name = "tsSearch";
            this.tsSearch.Size = new System.Drawing.Size(333, 25);
            this.tsSearch.TabIndex = 1;
            this.tsSearch.Text = "toolStrip2";
            //
            // btnTreeExpandAllSearch
            //
            this.btnTreeExpandAllSearch.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnTreeExpandAllSearch.Image = ((System.Drawing.Image)(resources.GetObject("btnTreeExpandAllSearch.Image")));
            this.btnTreeExpandAllSearch.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnTreeExpandAllSearch.Name = "btnTreeExpandAllSearch";
            this.btnTreeExpandAllSearch.Size = new System.Drawing.Size(23, 22);
            this.btnTreeExpandAllSearch.Text = "toolStripButton3";
            this.btnTreeExpandAllSearch.Click += new System.EventHandler(this.BtnTreeExpandAllSearchOnClick);
            //
            // btnTreeCollapseAllSearch
            //
            this.btnTreeCollapseAllSearch.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnTreeCollapseAllSearch.Image = ((System.Drawing.Image)(resources.GetObject("btnTreeCollapseAllSearch.Image")));
            this.btnTreeCollapseAllSearch.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnTreeCollapseAllSearch.Name = "btnTreeCollapseAllSearch";
            this.btnTreeCollapseAllSearch.Size = new System.Drawing.Size(23, 22);
            this.btnTreeCollapseAllSearch.Text = "toolStripButton5";
            this.btnTreeCollapseAllSearch.Click += new System.EventHandler(this.BtnTreeCollapseAllSearchOnClick);
            //
            // btnRemoveAssignedTemplates
            //
            this.btnRemoveAssignedTemplates.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnRemoveAssignedTemplates.Image = ((System.Drawing.Image)(resources.GetObject("btnRemoveAssignedTemplates.Image")));
            this.btnRemoveAssignedTemplates.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnRemoveAssignedTemplates.Name = "btnRemoveAssignedTemplates";
            this.btnRemoveAssignedTemplates.Size = new System.Drawing.Size(23, 22);
            this.btnRemoveAssignedTemplates.Text = "toolStripButton1";
            this.btnRemoveAssignedTemplates.ToolTipText = "Remove selected Views from their assigned View Templates";
            this.btnRemoveAssignedTemplates.Click += new System.EventHandler(this.BtnRemoveAssignedTemplates);
            //
            // toolStripSeparator2
            //
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            //
            // _tslViewDiscipline
            //
            this._tslViewDiscipline.Name = "_tslViewDiscipline";
            this._tslViewDiscipline.Size = new System.Drawing.Size(61, 22);
            this._tslViewDiscipline.Text = "Discipline:";
            //
            // _tscbViewDiscipline
            //
            this._tscbViewDiscipline.AutoSize = false;
            this._tscbViewDiscipline.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._tscbViewDiscipline.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this._tscbViewDiscipline.Name = "_tscbViewDiscipline";
            this._tscbViewDiscipline.Size = new System.Drawing.Size(140, 23);
            this._tscbViewDiscipline.ToolTipText = "View Discipline Filter";
            this._tscbViewDiscipline.SelectedIndexChanged += new System.EventHandler(this.ViewDisciplineComboBoxSelectedIndexChanged);
            //
            // _tscbGroupBy
            //
            this._tscbGroupBy.AutoSize = false;
            this._tscbGroupBy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._tscbGroupBy.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this._tscbGroupBy.Name = "_tscbGroupBy";
            this._tscbGroupBy.Size = new System.Drawing.Size(200, 23);
            this._tscbGroupBy.ToolTipText = "Group By Filter";
            //
            // _btnDone
            //
            this._btnDone.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnDone.Location = new System.Drawing.Point(525, 414);
            this._btnDone.Name = "_btnDone";
            this._btnDone.Size = new System.Drawing.Size(150, 23);
            this._btnDone.TabIndex = 30;
            this._btnDone.Text = "Assign Templates";
            this._btnDone.UseVisualStyleBackColor = true;
            this._btnDone.Click += new System.EventHandler(this.BtnDoneOnClick);
            //
            // panelLeftTree
            //
            this.panelLeftTree.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.panelLeftTree.Controls.Add(this._tsTemplateTree);
            this.panelLeftTree.Controls.Add(this._treeView);
            this.panelLeftTree.Location = new System.Drawing.Point(3, 31);
            this.panelLeftTree.Name = "panelLeftTree";
            this.panelLeftTree.Size = new System.Drawing.Size(333, 376);
            this.panelLeftTree.TabIndex = 31;
            //
            // panelRightTree
            //
            this.panelRightTree.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelRightTree.Controls.Add(this.tsSearch);
            this.panelRightTree.Controls.Add(this._treeViewSearch);
            this.panelRightTree.Location = new System.Drawing.Point(342, 31);
            this.panelRightTree.Name = "panelRightTree";
            this.panelRightTree.Size = new System.Drawing.Size(333, 376);
            this.panelRightTree.TabIndex = 32;
            //
            // ViewTemplateUserControl
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelRightTree);
            this.Controls.Add(this.panelLeftTree);
            this.Controls.Add(this._btnDone);
            this.Controls.Add(this._tsMain);
            this.Name = "ViewTemplateUserControl";
            this.Size = new System.Drawing.Size(681, 446);
            this.Resize += new System.EventHandler(this.ViewTemplateUserControlOnResize);
            this._tsMain.ResumeLayout(false);
            this._tsMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._treeView)).EndInit();
            this._tsTemplateTree.ResumeLayout(false);
            this._tsTemplateTree.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._treeViewSearch)).EndInit();
            this.tsSearch.ResumeLayout(false);
            this.tsSearch.PerformLayout();
            this.panelLeftTree.ResumeLayout(false);
            this.panelLeftTree.PerformLayout();
            this.panelRightTree.ResumeLayout(false);
            this.panelRightTree.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
	}
