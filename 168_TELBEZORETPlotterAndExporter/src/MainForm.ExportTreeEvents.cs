/*
 * Handles mouse, drag-and-drop and check events of the export tree outputFormatsControl, and keeps
 * the configuration rows in step with it. A right click stores the node under the pointer in the
 * shared field clickedExportNode. It then chooses one of three context menus, for empty space, a
 * top-level node or a child node, and sets item visibility and captions from the tree's checked
 * and selected state. A double click on a child leaf also stores clickedExportNode before it calls
 * an edit handler. Dropped nodes go to ExtractWildcardSearch or ExtractIncludedFormatSettings, and
 * check changes write IncludeInExport back to the row behind each node.
 */
namespace TELBEZO.RET.PlotterAndExporter
{
  using System;
  using System.Collections.Generic;
  using System.Data;
  using System.Drawing;
  using System.Linq;
  using System.Windows.Forms;

  using TELBEZO.RET.PlotterAndExporterData;
  using TELBEZO.Util.LoggingTools;

  using Infragistics.Win.UltraWinTree;

  partial class MainForm
  {
    /// <summary>
    /// Runs before the context menu opens, so each right click rebuilds item visibility and
    /// captions from the tree's current state. Other buttons do nothing here.
    /// </summary>
    void exportTree_MouseDown(object e, MouseEventArgs o)
    {
      try
      {
        if ( o.Button == MouseButtons.Right )
        {
          // MouseEventArgs coordinates are already client coordinates, so no PointToClient
          // conversion is needed. The result stays in clickedExportNode for later menu and edit
          // handlers.
          clickedExportNode = outputFormatsControl.GetNodeFromPoint(new Point(o.X, o.Y));

          if ( clickedExportNode == null )
          {
            //No treenode found
            outputFormatsControl.ContextMenuStrip = PAFDFOLKMFJOHPGFLDAMMFEBKHGGOMDJFGMH; // BackgroundContextMenu;

            // These three lists drive every visibility rule below. The true argument is passed to
            // all three helpers alike.
            List<UltraTreeNode> RevitTreeNodes = UltraTreeUtils.GetRevitDocumentNodesList(outputFormatsControl, true);
            List<UltraTreeNode> topLevelExportNodes = UltraTreeUtils.GetTopLevelExportNodes(outputFormatsControl, true);
            List<UltraTreeNode> topLevelExportNodesSelected = UltraTreeUtils.GetSelectedTopLevelExportNodes(outputFormatsControl, true);

            // ExportSelectionMade starts true and becomes false only when there are no top-level
            // export nodes. The other two flags start false and are raised by the loop.
            Boolean ExportSelectionMade = true;
            Boolean topLevelNodeSelected = false;
            Boolean nodeisChecked = false;
            if ( topLevelExportNodes.Count == 0 )
            {
              ExportSelectionMade = false;
            }
            else
            {
              // One pass sets both flags. For example, with one Checked and one Unchecked node,
              // both become true; with only Indeterminate nodes, both stay false.
              foreach ( UltraTreeNode node in topLevelExportNodes )
              {
                if ( node.CheckedState == CheckState.Checked )
                {
                  topLevelNodeSelected = true;
                }
                // Despite its name, nodeisChecked records that at least one node is Unchecked.
                if ( node.CheckedState == CheckState.Unchecked )
                {
                  nodeisChecked = true;
                }
              } //foreach (UltraTreeNode node in topLevelExportNodes)
            } // else

            // The flags map onto the items as computed, so an empty tree hides all five of these
            // items.
            PADKOHNPOKKJCGADGDFFLCNPNHOKLGJPIGME.Visible = nodeisChecked;
            NIHJLCHPFGDKMMDDCCDOLDEKHDGEAIGGJDII.Visible = topLevelNodeSelected;
            FAOABDNNEKADPDADJNMLBAIFANFEFKDHGECM.Visible = ExportSelectionMade;
            OJHBHCECAADAFILBDBOIBIPJFOFHANJMEOEL.Visible = ExportSelectionMade;
            FFMONOFIKMCBBAILGHPKIDPCIGKHPOMPCNEG.Visible = ExportSelectionMade;

            // Shown only while there are fewer top-level export nodes than Revit document nodes.
            // For example, 2 against 3 shows it, and 3 against 3 hides it.
            if ( topLevelExportNodes.Count < RevitTreeNodes.Count )
            {
              DMDLDOGOAELGCKCPIGFPDKIMEIBEAEEIPCAI.Visible = true;
            }
            else
            {
              DMDLDOGOAELGCKCPIGFPDKIMEIBEAEEIPCAI.Visible = false;
            }

            //Collapse
            Boolean showCollapseSame = true;
            // Hidden when no top-level export node is selected.
            if ( topLevelExportNodesSelected.Count == 0 )
            {
              showCollapseSame = false;
            }

            MAKFFENIKONGELAHCMBKMLCIHIDJDMPDLMEC.Visible = showCollapseSame;

            //Collapse all
            Boolean showCollapseAllSame = true;
            // Hidden only when the selected count equals the Revit node count exactly. For
            // example, 3 selected of 3 hides it, and 2 of 3 shows it.
            if ( topLevelExportNodesSelected.Count == RevitTreeNodes.Count )
            {
              showCollapseAllSame = false;
            }

            DFLNEEGGJKJMAHHDNHOBCEKJGIBHCEHIBOME.Visible = showCollapseAllSame;

            if ( RevitTreeNodes.Count > 0 )
            {
              MNAABJALPACBMAEDBGPEMLCJGLGKGHJEGBLC.Visible = true;
            }
            else
            {
              MNAABJALPACBMAEDBGPEMLCJGLGKGHJEGBLC.Visible = false;
            }
          }
          else if ( clickedExportNode.Parent == null )
          {
            //clicked on a revit document
            outputFormatsControl.ContextMenuStrip = JHFLIHHHGJJBICEJPPCGFJDOAHMEGFAAMNNL;// DocumentContextMenu;

            // The format comes from the node's text, and the view types allowed for it come from
            // ViewTypeFunctions.
            ExportFormat thisExportFormat = GetSelectedExportFormat(clickedExportNode.Text);

            List<Autodesk.Revit.DB.ViewType> includedViewTypes = null;
            includedViewTypes = ViewTypeFunctions.GetViewTypesList(thisExportFormat, false);

            // The caption takes the clicked node's text, and this item's visibility is settled by
            // the branches below.
            BLBGFMOPAGJAMABPKHCGOKCKFDFNNKPIAPEF.Text = String.Format( "&View/Sheet List - {0}", clickedExportNode.Text );
            IOBBPJJOLPAIOEFDICCHMGNBCKLBCBIKEMGN.Visible = true;

            List<UltraTreeNode> SettingsNodes = UltraTreeUtils.GetExportSettingNodes(clickedExportNode);

            // With no view types or no setting nodes, the menu is cut down to
            // IOBBPJJOLPAIOEFDICCHMGNBCKLBCBIKEMGN, plus BLBGFMOPAGJAMABPKHCGOKCKFDFNNKPIAPEF when
            // view types exist.
            if ( includedViewTypes.Count == 0 || SettingsNodes.Count == 0 )
            {
              BLBGFMOPAGJAMABPKHCGOKCKFDFNNKPIAPEF.Visible = false;

              // This loop also hides BLBGFMOPAGJAMABPKHCGOKCKFDFNNKPIAPEF, which is why it is
              // shown again afterwards.
              foreach ( ToolStripItem menuItem in JHFLIHHHGJJBICEJPPCGFJDOAHMEGFAAMNNL.Items )
              {
                if ( menuItem != IOBBPJJOLPAIOEFDICCHMGNBCKLBCBIKEMGN )
                {
                  menuItem.Visible = false;
                }
              }
              if ( includedViewTypes.Count > 0 )
              {
                BLBGFMOPAGJAMABPKHCGOKCKFDFNNKPIAPEF.Visible = true;
              }
            }
            else
            {
              BLBGFMOPAGJAMABPKHCGOKCKFDFNNKPIAPEF.Visible = true;
              string docList = String.Format( "D&efault Plotter - {0}", clickedExportNode.Text );
              IOBBPJJOLPAIOEFDICCHMGNBCKLBCBIKEMGN.Text = docList;

              // The same flag rules as for empty space, but counted among this node's document
              // export nodes and compared against its setting nodes instead of the Revit document
              // nodes.
              List<UltraTreeNode> topLevelExportNodes = UltraTreeUtils.GetDocumentExportNodes(clickedExportNode);
              List<UltraTreeNode> topLevelExportNodesSelected = UltraTreeUtils.GetSelectedDocumentExportNodes(clickedExportNode);

              Boolean ExportSelectionMade = true;
              Boolean topLevelNodeSelected = false;
              Boolean nodeisChecked = false;
              if ( topLevelExportNodes.Count == 0 )
              {
                ExportSelectionMade = false;
              }
              else
              {
                foreach ( UltraTreeNode node in topLevelExportNodes )
                {
                  if ( node.CheckedState == CheckState.Checked )
                  {
                    topLevelNodeSelected = true;
                  }
                  if ( node.CheckedState == CheckState.Unchecked )
                  {
                    nodeisChecked = true;
                  }
                } //foreach (UltraTreeNode node in topLevelExportNodes)
              } // else

              // As above, IMFMHNOAPJLCDCIBAMIHODBCBCGONJMKLFKP shows when some node is Unchecked
              // and PPHKEFLMENNIBJJCPLLPCEHBDNJIMCHDGKFN when some node is Checked.
              IMFMHNOAPJLCDCIBAMIHODBCBCGONJMKLFKP.Visible = nodeisChecked;
              PPHKEFLMENNIBJJCPLLPCEHBDNJIMCHDGKFN.Visible = topLevelNodeSelected;
              AIPGBJNEILGAEIOBIOJKBHLEDCAEMMNMJJND.Visible = ExportSelectionMade;
              OKEHELBAEFGECDAOPEDBFIDDKPPNKLEPDHJA.Visible = ExportSelectionMade;
              NICLGIGHJKAMEACANBOLHNGPHGGNLLEGGHGC.Visible = ExportSelectionMade;

              // Shown while fewer export nodes than setting nodes exist under this node.
              if ( topLevelExportNodes.Count < SettingsNodes.Count )
              {
                GJCKDLGAHANFPLOIEKIPANFPLHKCNEOMJFJO.Visible = true;
              }
              else
              {
                GJCKDLGAHANFPLOIEKIPANFPLHKCNEOMJFJO.Visible = false;
              }

              //Collapse
              Boolean showCollapseSame = true;
              if ( topLevelExportNodesSelected.Count == 0 )
              {
                showCollapseSame = false;
              }

              JOCHNGJHOKPHLDMBKHAKBJLGIJICJJHALAOM.Visible = showCollapseSame;

              //Collapse all
              Boolean showCollapseAllSame = true;
              // Hidden only when the selected count equals the setting node count, for example 4
              // of 4.
              if ( topLevelExportNodesSelected.Count == SettingsNodes.Count )
              {
                showCollapseAllSame = false;
              }

              DPMALMCIPPJPLNNJIBNJIMHBJCNMBBDJPHPB.Visible = showCollapseAllSame;

              if ( SettingsNodes.Count > 0 )
              {
                MPCCNPGPAHDMGDGPJBNBCNFNDBODBMCBAGCE.Visible = true;
              }
              else
              {
                MPCCNPGPAHDMGDGPJBNBCNFNDBODBMCBAGCE.Visible = false;
              }
            }
          }
          else
          {
            //clicked on an export plotter
            outputFormatsControl.ContextMenuStrip = CNNIOPMPDGPKOPJKBMEGAAGJIKAJADJPIDEE; ;//DefaultContextMenu;
            // A child node always has a parent here, so Parent.Text is safe to read for the
            // caption.
            CKLALDMJOFGILKJEACBDDAPLKLCPAMEEPNBL.Text = String.Format( "Apply settings to all itemplotter - {0}", clickedExportNode.Parent.Text );

            // Stays false unless the node's Tag is a DataRow whose IsGlobal column holds true. A
            // Tag of another type, a missing column or a DBNull value throws inside the try, and
            // that exception is swallowed, so the item is hidden.
            Boolean ApplyDefaultsFlag = false;
            try
            {
              if ( (Boolean)( (DataRow)clickedExportNode.Tag )[ "IsGlobal" ] )
              {
                ApplyDefaultsFlag = true;
              }
            }
            catch
            {
              ;
            }
            CKLALDMJOFGILKJEACBDDAPLKLCPAMEEPNBL.Visible = ApplyDefaultsFlag;

            // The captions depend on whether the right-clicked node is part of the current
            // selection.
            if ( clickedExportNode.Selected )
            {
              EHMDKMCODJHCNGDKEILLJKLDBBBGBAIHHPKL.Text = "&Document Global Edit";
              FDMNDIKDLMELBCOIBMEEDCGIHBCFJAAEMDMC.Text = "&Selection Edit ...";
            }
            else
            {
              EHMDKMCODJHCNGDKEILLJKLDBBBGBAIHHPKL.Text = "&Global Edit";
              FDMNDIKDLMELBCOIBMEEDCGIHBCFJAAEMDMC.Text = "&Edit";
            }
          }
        }
      }
      catch ( Exception ex )
      {
        // Any failure while preparing the menu is reported through the common handler instead of
        // leaving this event.
        Common.HandleUnanticipatedException(ex, "Failed to show context menu items.", this);
      }
    } // private void exportTree_MouseDown(object e, MouseEventArgs o)

    /// <summary>
    /// Handles a drop on the tree. The payload may be a SelectedNodesCollection or a List of
    /// UltraTreeNode, and both forms are dispatched the same way.
    /// </summary>
    void exportTree_DragDrop(object e, DragEventArgs o)
    {
      try
      {
        // If the sender is not an UltraTree, tree is null, the next line throws, and the outer
        // catch reports it.
        UltraTree tree = e as UltraTree;
        // DragEventArgs carries screen coordinates, unlike MouseEventArgs, so they are converted
        // before hit testing. A drop on empty space leaves tn null, and that null is passed on.
        Point targetPoint = tree.PointToClient(new Point(o.X, o.Y));
        UltraTreeNode tn = tree.GetNodeFromPoint(targetPoint);

        // The instance is not stored, so only its constructor's effect matters here.
        new EventLoggingDSFunctions(Common.GetProductName(), true, false, false);

        SelectedNodesCollection sourcenodecollection = null;
        try
        {
          // A failing GetData call is swallowed and leaves the collection null, so the code falls
          // through to the list form.
          sourcenodecollection = o.Data.GetData(typeof(SelectedNodesCollection)) as SelectedNodesCollection;//
        }
        catch
        {
          ;
        }

        if ( sourcenodecollection != null )
        {
          if ( sourcenodecollection.Count > 0 )
          {
            // Only the first node's Tag decides the route, and the whole collection follows it. An
            // empty collection does nothing.
            if ( sourcenodecollection[ 0 ].Tag is WildcardSearch )
            {
              ExtractWildcardSearch(sourcenodecollection, tn, true);
            }
            else
            {
              ExtractIncludedFormatSettings(sourcenodecollection, tn, true);
            }
          }
        }
        else
        {
          List<UltraTreeNode> sourcenodelist = null;
          try
          {
            // Second accepted payload type. It is tried only when no SelectedNodesCollection was
            // found, and it uses the same first-node dispatch.
            sourcenodelist = o.Data.GetData(typeof(List<UltraTreeNode>)) as List<UltraTreeNode>;
          }
          catch
          {
            ;
          }
          if ( sourcenodelist != null )
          {
            if ( sourcenodelist.Count > 0 )
            {
              if ( sourcenodelist[ 0 ].Tag is WildcardSearch )
              {
                ExtractWildcardSearch(sourcenodelist, tn, true);
              }
              else
              {
                ExtractIncludedFormatSettings(sourcenodelist, tn, true);
              }
            }
          }
        }
      }
      catch ( Exception ex )
      {
        Common.HandleUnanticipatedException(ex, "Failed to drop nodes.", this);
      }
    } // private void exportTree_DragDrop(object e, DragEventArgs o)

    /// <summary>
    /// Applies the same first-node dispatch as a drop, for a collection and target that are already
    /// in hand, without going through drag data.
    /// </summary>
    private void DropSelectedNodes(SelectedNodesCollection sourcenodecollection, UltraTreeNode targetNode)
    {
      try
      {
        if ( sourcenodecollection != null )
        {
          if ( sourcenodecollection.Count > 0 )
          {
            if ( sourcenodecollection[ 0 ].Tag is WildcardSearch )
            {
              ExtractWildcardSearch(sourcenodecollection, targetNode, true);
            }
            else
            {
              ExtractIncludedFormatSettings(sourcenodecollection, targetNode, true);
            }
          }
        }
      }
      catch ( Exception ex )
      {
        Common.HandleUnanticipatedException(ex, "Failed to drop nodes.", this);
      }
    } // private void DropSelectedNodes(SelectedNodesCollection sourcenodecollection, UltraTreeNode targetNode)

    /// <summary>
    /// A double click on a child leaf opens an edit dialog for it. Top-level nodes and nodes with
    /// children are ignored. There is no try block here, so an exception from the edit handler
    /// leaves this method.
    /// </summary>
    void exportTree_MouseDoubleClick(object e, MouseEventArgs o)
    {
      UltraTreeNode targetNode = outputFormatsControl.GetNodeFromPoint(new Point(o.X, o.Y));
      if ( targetNode != null )
      {
        if ( targetNode.Nodes.Count == 0 )
        {
          if ( targetNode.Parent != null )
          {
            // Stored in the same field the right-click handler sets, before either edit handler is
            // called.
            clickedExportNode = targetNode;

            // The IsGlobal test works as in the right-click handler: any cast or lookup failure
            // counts as false.
            Boolean ApplyDefaultsFlag = false;
            try
            {
              if ( (Boolean)( (DataRow)clickedExportNode.Tag )[ "IsGlobal" ] )
              {
                ApplyDefaultsFlag = true;
              }
            }
            catch
            {
              ;
            }

            // Rows flagged IsGlobal go to the document-wide edit handler, and all others to the
            // plain edit handler. Both are called with null event args.
            if ( ApplyDefaultsFlag )
            {
              editSelectionDocumentToolstripMenuItem_Click(this, null);
            }
            else
            {
              editSelectionToolstripMenuItem_Click(this, null);
            }
          }
        }
      }
    }

    /// <summary>
    /// Allows a copy only while the pointer is over a node. With an effect of None, WinForms does
    /// not raise DragDrop, so drops on empty space never reach the drop handler.
    /// </summary>
    private void exportTree_DragOver(object e, DragEventArgs o)
    {
      try
      {
        UltraTree tree = e as UltraTree;
        Point targetPoint = tree.PointToClient(new Point(o.X, o.Y));
        UltraTreeNode tn = tree.GetNodeFromPoint(targetPoint);

        if ( tn == null )
        {
          o.Effect = DragDropEffects.None;
        }
        else
        {
          o.Effect = DragDropEffects.Copy;
        }
      }
      catch ( Exception ex )
      {
        Common.HandleUnanticipatedException(ex, "Failed to drag nodes.", this);
      }
    }

    private void exportTree_AfterCheck(object e, Infragistics.Win.UltraWinTree.NodeEventArgs o)
    {
      // Skips all handling while copyingCheckedViews is set, so check changes made in bulk
      // elsewhere are not processed node by node.
      if ( copyingCheckedViews )
      {
        return;
      }
      try
      {
        if ( GCDDDKGIDDHFIOJMNOOHMNOHJIDMHBLLDGKN == false )
        {
          // This block runs through StartSuspendDrawUpdates only while
          // GCDDDKGIDDHFIOJMNOOHMNOHJIDMHBLLDGKN is false. The row updates after it run in every
          // case.
          StartSuspendDrawUpdates(() =>
          {
            if ( o.TreeNode.Parent != null )
            {
              try
              {
                var row = o.TreeNode.Tag as DataRow;
                try
                {
                  if ( row != null )
                  {
                    if ( o.TreeNode.CheckedState == CheckState.Checked )
                    {
                      row[ "IncludeInExport" ] = false;
                    }
                    else
                    {
                      row[ "IncludeInExport" ] = true;
                    }
                  }
                }
                catch
                {
                  ;
                }
              }
              catch ( Exception )
              {
                return;
              }
            }
            else
            {
              ExportFormat format = GetSelectedExportFormat(o.TreeNode.Text);
              // A top-level node's Tag must be a Guid. Any other Tag throws an invalid cast here.
              Guid exportGuid = (Guid)o.TreeNode.Tag;
              switch ( format )
              {
                case ExportFormat.Printer:
                  plotAndExportConfigRow.GetSingleExportPrinterSettingRowWithID(exportGuid).IncludeInExport = o.TreeNode.CheckedState == CheckState.Checked;
                  break;
                case ExportFormat.PDF:
                  plotAndExportConfigRow.GetSingleExportPDFSettingRowWithID(exportGuid).IncludeInExport = o.TreeNode.CheckedState == CheckState.Checked;
                  break;
                case ExportFormat.DWG:
                  plotAndExportConfigRow.GetSingleExportDWGSettingRowWithID(exportGuid).IncludeInExport = o.TreeNode.CheckedState == CheckState.Checked;
                  break;
                case ExportFormat.DXF:
                  plotAndExportConfigRow.GetSingleExportDXFSettingRowWithID(exportGuid).IncludeInExport = o.TreeNode.CheckedState == CheckState.Checked;
                  break;
                case ExportFormat.DGN:
                  plotAndExportConfigRow.GetSingleExportDGNSettingRowWithID(exportGuid).IncludeInExport = o.TreeNode.CheckedState == CheckState.Checked;
                  break;
                case ExportFormat.DWF:
                  plotAndExportConfigRow.GetSingleExportDWFDWFxSettingRowWithID(exportGuid).IncludeInExport = o.TreeNode.CheckedState == CheckState.Checked;
                  break;
                case ExportFormat.NAVISWORKS:
                  plotAndExportConfigRow.GetSingleExportNavisworksSettingRowWithID(exportGuid).IncludeInExport = o.TreeNode.CheckedState == CheckState.Checked;
                  break;
                case ExportFormat.MODELCOMPARE:
                  plotAndExportConfigRow.GetSingleExportModelCompareSettingRowWithID(exportGuid).IncludeInExport = o.TreeNode.CheckedState == CheckState.Checked;
                  break;
                case ExportFormat.IFC:
                  plotAndExportConfigRow.GetSingleExportIFCSettingRowWithID(exportGuid).IncludeInExport = o.TreeNode.CheckedState == CheckState.Checked;
                  break;
                case ExportFormat.FBX:
                  plotAndExportConfigRow.GetSingleExportFBXSettingRowWithID(exportGuid).IncludeInExport = o.TreeNode.CheckedState == CheckState.Checked;
                  break;
              }
            }
            // The check state is copied only when FMLPNBLPMPLLIOEMHOKEOMBHFJCEHOBCDJIJ is true and
            // the changed node is itself selected. Top-level selected nodes are left alone.
            if ( FMLPNBLPMPLLIOEMHOKEOMBHFJCEHOBCDJIJ == true && outputFormatsControl.SelectedNodes.Contains(o.TreeNode) )
            {
              foreach ( UltraTreeNode similarNode in outputFormatsControl.SelectedNodes )
              {
                if ( similarNode != o.TreeNode )
                {
                  if ( similarNode.Parent != null )
                  {
                    similarNode.CheckedState = o.TreeNode.CheckedState;
                  }
                }
              }
            }
            toolStripStatusNumberChecked();
          });
        } // if ( GCDDDKGIDDHFIOJMNOOHMNOHJIDMHBLLDGKN == false )

        // A child node writes its state into its own DataRow. A top-level node writes to the
        // configuration row found by its format and Guid.
        if ( o.TreeNode.Parent != null )
        {
          var nodeRow = o.TreeNode.Tag as DataRow;
          try
          {
            if ( nodeRow != null )
            {
              // Only Unchecked excludes the row, so Indeterminate counts as included.
              if ( o.TreeNode.CheckedState == CheckState.Unchecked )
              {
                nodeRow[ "IncludeInExport" ] = false;
              }
              else
              {
                nodeRow[ "IncludeInExport" ] = true;
              }
            }
          }
          catch
          {
            ;
          }
        }
        else
        {
          ExportFormat nodeFormat = GetSelectedExportFormat(o.TreeNode.Text);
          // A non-Guid Tag throws an invalid cast, which the outer catch reports.
          Guid nodeExportGuid = (Guid)o.TreeNode.Tag;
          // Same rule as for child rows: Checked and Indeterminate both give true.
          Boolean includeInExport = o.TreeNode.CheckedState != CheckState.Unchecked;
          // Each case looks up the setting row by Guid in the table for that format. A format not
          // listed here changes nothing.
          switch ( nodeFormat )
          {
            case ExportFormat.Printer:
              plotAndExportConfigRow.GetSingleExportPrinterSettingRowWithID(nodeExportGuid).IncludeInExport = includeInExport;
              break;
            case ExportFormat.PDF:
              plotAndExportConfigRow.GetSingleExportPDFSettingRowWithID(nodeExportGuid).IncludeInExport = includeInExport;
              break;
            case ExportFormat.DWG:
              plotAndExportConfigRow.GetSingleExportDWGSettingRowWithID(nodeExportGuid).IncludeInExport = includeInExport;
              break;
            case ExportFormat.DXF:
              plotAndExportConfigRow.GetSingleExportDXFSettingRowWithID(nodeExportGuid).IncludeInExport = includeInExport;
              break;
            case ExportFormat.DGN:
              plotAndExportConfigRow.GetSingleExportDGNSettingRowWithID(nodeExportGuid).IncludeInExport = includeInExport;
              break;
            case ExportFormat.DWF:
              plotAndExportConfigRow.GetSingleExportDWFDWFxSettingRowWithID(nodeExportGuid).IncludeInExport = includeInExport;
              break;
            case ExportFormat.NAVISWORKS:
              plotAndExportConfigRow.GetSingleExportNavisworksSettingRowWithID(nodeExportGuid).IncludeInExport = includeInExport;
              break;
            case ExportFormat.MODELCOMPARE:
              plotAndExportConfigRow.GetSingleExportModelCompareSettingRowWithID(nodeExportGuid).IncludeInExport = includeInExport;
              break;
            case ExportFormat.IFC:
              plotAndExportConfigRow.GetSingleExportIFCSettingRowWithID(nodeExportGuid).IncludeInExport = includeInExport;
              break;
            case ExportFormat.FBX:
              plotAndExportConfigRow.GetSingleExportFBXSettingRowWithID(nodeExportGuid).IncludeInExport = includeInExport;
              break;
          }
        }

        // Same propagation rule as inside the block above: only non-root selected nodes other than
        // the changed node get its check state.
        if ( FMLPNBLPMPLLIOEMHOKEOMBHFJCEHOBCDJIJ == true && outputFormatsControl.SelectedNodes.Contains(o.TreeNode) )
        {
          foreach ( UltraTreeNode selectedNode in outputFormatsControl.SelectedNodes )
          {
            if ( selectedNode != o.TreeNode && selectedNode.Parent != null )
            {
              selectedNode.CheckedState = o.TreeNode.CheckedState;
            }
          }
        }
        // Refreshes the status count once all row updates and any propagated check states are
        // done.
        toolStripStatusNumberChecked();
      } // try
      catch ( Exception ex )
      {
        Common.HandleUnanticipatedException(ex, "Failed to update checkstate.", this);
      }
    } // private void exportTree_AfterCheck(object e, Infragistics.Win.UltraWinTree.NodeEventArgs o)

    /// <summary>
    /// Maps a node's text to an export format: a format's display name gives that format; other text by substring. The
    /// checks run in order and the first match wins. Text that matches none of them falls back to Printer. For example,
    /// "Tower - PDF" gives PDF, and text naming no format gives Printer.
    /// </summary>
    private ExportFormat GetSelectedExportFormat(string text)
    {
      // A format node's text is its format's display name ("DWF DWFx", "TELBEZO Model Compare", ...), which the tests below
      // do not all find.
      ExportFormat? named = ExportFormatUtils.GetExportFormat(text);
      // A recognised display name wins outright, and the substring tests below are not reached.
      if ( named.HasValue )
      {
        return named.Value;
      }
      // Printer is the default, so the Printer test only stops the later tests. For example,
      // "Printer to DWG" gives Printer, not DWG.
      ExportFormat exportFormat = ExportFormat.Printer;

      // The tests are case-sensitive and run in a fixed order. Text containing both "PDF" and
      // "DWG" gives PDF, because PDF is tested first.
      if ( text.Contains( ExportFormat.Printer.ToString() ) )
      {
        exportFormat = ExportFormat.Printer;
      }
      else if ( text.Contains( ExportFormat.PDF.ToString() ) )
      {
        exportFormat = ExportFormat.PDF;
      }
      else if ( text.Contains( ExportFormat.DWG.ToString() ) )
      {
        exportFormat = ExportFormat.DWG;
      }
      else if ( text.Contains( "MODELCOMPARE" ) )
      {
        exportFormat = ExportFormat.MODELCOMPARE;
      }
      else if ( text.Contains( ExportFormat.IFC.ToString() ) )
      {
        exportFormat = ExportFormat.IFC;
      }
      else if ( text.Contains( "DWFx".ToUpper() ) )
      {
        // Matches only the upper-case "DWFX". Because this test comes before DGN and DXF, text
        // holding both "DWFX" and "DXF" gives DWF.
        exportFormat = ExportFormat.DWF;
      }
      else if ( text.Contains( ExportFormat.DGN.ToString() ) )
      {
        exportFormat = ExportFormat.DGN;
      }
      else if ( text.Contains( ExportFormat.DXF.ToString() ) )
      {
        exportFormat = ExportFormat.DXF;
      }
      else if ( text.Contains( ExportFormat.FBX.ToString() ) )
      {
        exportFormat = ExportFormat.FBX;
      }
      else if ( text.Contains( ExportFormat.NAVISWORKS.ToString() ) )
      {
        exportFormat = ExportFormat.NAVISWORKS;
      }

      // Lower-case text such as "pdf" matches none of the tests and returns Printer.
      return exportFormat;
    }
  } // partial class MainForm
} // namespace TELBEZO.RET.PlotterAndExporter
