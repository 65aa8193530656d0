/*
 * Event handlers for the QuickSelect main form. Each one wraps a single call into the Revit helper
 * classes or a form method in try/catch, and sends any failure to Common.HandleException with an
 * operation-specific error code and the form as owner. The _updating flag blocks re-entry: the
 * options, refresh, reload, selection and tree-check handlers return at once while it is set, and
 * treeElements_AfterCheck sets it itself while it cascades check states. _newSelectionSet marks a
 * pending set; UpdateSelectionSet clears its stale filter or category entry, adds the set and then
 * resets the controls. Closing first saves settings, and FormClosed then releases the dashboard
 * data, the analytics session and the license client.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Diagnostics.Eventing;
using System.Collections;

using System.Runtime.CompilerServices;

using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

using Infragistics.Win;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinTabs;
using Autodesk.Revit.DB.Structure;
using TELBEZO.Licensing.Client;
using TELBEZO.Licensing.Client.Core;
using TELBEZO.Licensing.Client.Enums;

using TELBEZO.RET.SuiteSettingsDAL;
using TELBEZO.Revit.DashboardData;

namespace TELBEZO.RET.QuickSelect
{
  internal partial class MainForm : Form
  {
    // /////////////////////////////////////////////////////////////////////////
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void btnShowInView_Click(object sender, EventArgs e)
    {
      try
      {
        ViewFunctions.ShowInView(Common.GetDocument());
      }
      catch(Exception ex)
      {
        Common.HandleException(ex, Common.ErrShowInView, this);
      }      
    }

    // /////////////////////////////////////////////////////////////////////////
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void UpdateSelectionSet()
    {
      try
      {
        // The wait cursor and BeginUpdate are paired with EndUpdate and ResetCursor in the finally
        // block, so tree redraws resume and the cursor returns even when adding the set throws.
        Common.ShowWaitCursor();

        treeElements.BeginUpdate();
        
        // For a pending set, the entry keyed by the currently stored filter or category is dropped
        // before the set built from the dialog is added.
        if (_newSelectionSet)
        {
          // Remove the filter if there is one...
          if (SettingsChanges.Settings.Single().IsFilterNull() == false)
          {
            // The key is the filter header prefix followed by the stored filter name.
            // RemoveSelectionSet instead removes from _filters by the list item's text.
            _filters.Remove(Statics.cHdrFilterColon + SettingsChanges.Settings.Single().Filter);            
          }
          else if (SettingsChanges.Settings.Single().IsCategoryNull() == false)
          {
            int categoryID = SettingsChanges.Settings.Single().Category;
            // If no category row in cboCategory has a matching ID, the string stays as the bare
            // prefix, and the lookup below compares against that text.
            String strCatValue = Statics.cHdrElementTypeColon;

            // Find the category name from the categoryID
            foreach(System.Collections.DictionaryEntry hash in cboCategory.Items)
            {
              // Combo items are DictionaryEntry values, and only those whose key is a CategoryRow
              // are examined.
              if (hash.Key is TELBEZO.Revit.DashboardData.DashboardDS.CategoryRow)
              {
                TELBEZO.Revit.DashboardData.DashboardDS.CategoryRow cat = (TELBEZO.Revit.DashboardData.DashboardDS.CategoryRow)hash.Key;
                if (cat.ID == categoryID)
                {
                  // The loop does not stop at the first match, so two rows sharing an ID would
                  // append both display names to the prefix.
                  strCatValue += cat.DisplayName;
                }
              }
            }

            // The category whose text matches the name assembled in strCatValue is removed, if
            // there is one.
            var catToRemove = _categories.Where(x => x.Text == strCatValue).FirstOrDefault();
            if (catToRemove != null)
            {
              _categories.Remove(catToRemove);
            }
          }
        }

        // The settings must be read from the dialog here, before the block below resets the scope,
        // radio button and category controls.
        SettingsDS settings = GetSettingsFromDialog();
        AddSelectionSet(Common.GetDocument(), settings, false);

        if ((_newSelectionSet))
        {
          _newSelectionSet = false;

          // This matches ResetSelectionControls except that chkSelectAll is left alone.
          cboScope.SelectedIndex = 0;
          rbAllElements.Checked = true;
          cboParameter.Enabled = false;
          cboCategory.SelectedIndex = 0;

          // The newly added set is assumed to be the last list item. With an empty list the index
          // is -1, and the resulting exception goes to the catch block.
          lvSelectionSets.Items[lvSelectionSets.Items.Count - 1].Appearance.BackColor = Color.LightBlue;
        }

        // Once more than one set exists, the selection-type panel stays disabled.
        if (lvSelectionSets.Items.Count > 1)
        {
          pnlSelectionType.Enabled = false;
        }
      }
      catch(Exception ex)
      {
        Common.HandleException(ex, Common.ErrUpdateSelectionSet, this);
      }
      finally
      {
        treeElements.EndUpdate();

        Common.ResetCursor();
      }
    }
    
    // ///////////////////////////////////////////////////////////////////////////
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void RemoveSelectionSet(UltraListViewItem item)
    {
      // The position is captured before removal because, after Remove, the same index points at
      // the item that followed.
      int pos = item.Index;

      // The last item is never removed here. With 3 items, pos 1 passes (3 > 2), but pos 2 fails
      // (3 > 3 is false) and nothing happens.
      if ((lvSelectionSets.Items.Count > 1) && (lvSelectionSets.Items.Count > (pos + 1)))
      {
        // Each list item carries its SettingsDS in Tag, and that Tag decides whether a filter or a
        // category entry is cleaned up.
        SettingsDS settings = (SettingsDS)item.Tag;          

        // Remove any filter
        if (settings.Settings.Single().IsFilterNull() == false)
        {
          _filters.Remove(item.Text);
          _selectionSets.Remove(settings);          
        }
        // Or any category...
        else if (settings.Settings.Single().IsCategoryNull() == false)
        {
          // The category is found by which group contains this item. SingleOrDefault throws if two
          // categories contain it, and that exception is not caught in this method.
          UltraListViewItemCategory uiCat = _categories.SingleOrDefault(w => w.Items.Contains(item));
          if (uiCat != null)
          {
            // If no category contains the item, its settings stay in _selectionSets, but the list
            // item below is still removed.
            _categories.Remove(uiCat);
            _selectionSets.Remove(settings);
          }
        }

        lvSelectionSets.Items.Remove(item);

        // This forces a redisplay...
        _newSelectionSet = false;
        // The guard above ensures pos + 1 < old count, so pos is still valid after removal. For
        // example, with 3 items and pos 1, 2 items remain and Items[1] is the former third item.
        DisplaySelectionSet(lvSelectionSets.Items[pos], true);
      }
    }

    // /////////////////////////////////////////////////////////////////////////
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ResetSelectionControls()
    {
      // The selection inputs go back to their defaults: first scope, all elements, parameter
      // disabled, first category.
      cboScope.SelectedIndex = 0;
      rbAllElements.Checked = true;
      cboParameter.Enabled = false;
      cboCategory.SelectedIndex = 0;
      chkSelectAll.Checked = true;

      // As in UpdateSelectionSet, the selection type can't change once several sets exist.
      if (lvSelectionSets.Items.Count > 1)
      {
        pnlSelectionType.Enabled = false;
      }
    }
    
    // /////////////////////////////////////////////////////////////////
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void btnSelect_Click(object sender, EventArgs e)
    {
      try
      {
        // The form's current element choices are applied as the document's selection.
        ElementFunctions.SelectElements(Common.GetDocument());        
      }
      catch (Exception ex)
      {
        Common.HandleException(ex, Common.ErrSelectElements, this);
      }      
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    private void btnClear_Click(object sender, EventArgs e)
    {
      ClearSelectionSets();
    }

    // /////////////////////////////////////////////////////////////////
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void MainForm_FormClosing(object sender, FormClosingEventArgs args)
    {
      try
      {
        // A failed save is reported, but args.Cancel is never set, so the form still closes.
        SaveSettings();
      }
      catch (Exception ex)
      {
        Common.HandleException(ex, Common.ErrFormClosing, this);
      }
      
    }

    // /////////////////////////////////////////////////////////////////
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void MainForm_FormClosed(object sender, FormClosedEventArgs args)
    {
      // before closing we need to dispose of objects in the opposite order they were created      
      if (_dashboardData != null)
      {
        // Setting the field to null after disposal makes a repeated FormClosed skip this block.
        _dashboardData.Dispose();
        _dashboardData = null;
      }

     
      // Each release swallows its own exceptions, so a failing analytics shutdown cannot stop the
      // license client from being disposed.
      try { if (_analyticsSession != null) { _analyticsSession.EndSession(); _analyticsSession = null; } } catch { }
      try { if (_licenseClient != null) { _licenseClient.Dispose(); _licenseClient = null; } } catch { }

    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    private void mnuHelp_Click(object sender, EventArgs e)
    {
      try
      {
        ShowHelp();
      }
      catch (Exception ex)
      {
        Common.HandleException(ex, Common.ErrHelp, this);
      }
    }


    // /////////////////////////////////////////////////////////////////
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void btnHelp_Click(object sender, EventArgs e)
    {
      try
      {
        ShowHelp();
      }
      catch (Exception ex)
      {
        Common.HandleException(ex, Common.ErrHelp, this);
      }
      
    }

    // /////////////////////////////////////////////////////////////////
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void mnuExit_Click(object sender, EventArgs e)
    {
      try
      {
        Close();
      }
      catch (Exception ex)
      {
        Common.HandleException(ex, Common.ErrExit, this);
      }
    }

    // /////////////////////////////////////////////////////////////////
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void mnuAbout_Click(object sender, EventArgs e)
    {
      try
      {
        ShowAbout();
      }
      catch (Exception ex)
      {
        Common.HandleException(ex, Common.ErrAbout, this);
      }            
    }

    // /////////////////////////////////////////////////////////////////
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void btnAbout_Click(object sender, EventArgs e)
    {
      try
      {
        ShowAbout();
      }
      catch (Exception ex)
      {
        Common.HandleException(ex, Common.ErrAbout, this);
      }
    }

    // /////////////////////////////////////////////////////////////////
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void mnuSettings_Click(object sender, EventArgs e)
    {
      try
      {
        ShowSettings();
      }
      catch (Exception ex)
      {
        Common.HandleException(ex, Common.ErrSettings, this);
      }
    }

    // /////////////////////////////////////////////////////////////////
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void btnSettings_Click(object sender, EventArgs e)
    {
      try
      {
        ShowSettings();
      }
      catch (Exception ex)
      {
        Common.HandleException(ex, Common.ErrSettings, this);
      }
    }

    // /////////////////////////////////////////////////////////////////
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void mnuChangeLicense_Click(object sender, EventArgs e)
    {
      try
      {
        // The license client is created elsewhere. If it is null here, the resulting exception
        // goes to the handler.
        _licenseClient.ChangeLicensing();
      }
      catch (Exception ex)
      {
        Common.HandleException(ex, Common.ErrChangeLicensing, this);
      }
    }

    // /////////////////////////////////////////////////////////////////
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Options_Changed(object sender, EventArgs e)
    {
      try
      {
        // Programmatic control changes made while _updating is set do not trigger a selection
        // pass.
        if(_updating) { return; }
        // Collect the settings from the form...
        ApplySelection(Common.GetDocument());
      }
      catch (Exception ex)
      {
        Common.HandleException(ex, Common.ErrOptionsChanged, this);
      }

    }

    // /////////////////////////////////////////////////////////////////
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void btnRefresh_Click(object sender, EventArgs e)
    {
      try
      {
        // Refresh runs under a wait cursor that the finally block restores even when
        // RefreshElements throws.
        if (_updating) { return; }
        Common.ShowWaitCursor();
        RefreshElements();
      }
      catch (Exception ex)
      {
        Common.HandleException(ex, Common.ErrRefresh, this);
      }
      finally
      {
        Common.ResetCursor();
      }
    }

 

    // /////////////////////////////////////////////////////////////////
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void btnReload_Click(object sender, EventArgs e)
    {
      try
      {
        if (_updating) { return; }
        
        // Elements are cleared before being loaded again from the UI application. Unlike refresh,
        // no wait cursor is shown.
        ClearElements();
        
        LoadElements(Common.GetUIApplication());
      }
      catch (Exception ex)
      {
        Common.HandleException(ex, Common.ErrReload, this);
      }
    }

    // /////////////////////////////////////////////////////////////////
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Selection_Changed(object sender, EventArgs e)
    {
      try
      {
        if (_updating) { return; }
        // User selection changes rebuild the element tree, unless a programmatic update is in
        // progress.
        UpdateElementTree();
      }
      catch (Exception ex)
      {
        Common.HandleException(ex, Common.ErrSelectionChanged, this);
      }
    }

    // /////////////////////////////////////////////////////////////////
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void btnAddSet_Click(object sender, EventArgs e)
    {
      UpdateSelectionSet();
    }

    // /////////////////////////////////////////////////////////////////
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void treeElements_AfterCheck(object sender, NodeEventArgs args)
    {
      // While the helpers below change other nodes' check states, any nested AfterCheck events
      // return here instead of cascading again.
      if (_updating) { return; }
      try
      {
        // The flag is set inside try so the finally block always clears it. Without that, every
        // later guarded handler would stay blocked.
        _updating = true;

        
        Common.ShowWaitCursor();
        treeElements.BeginUpdate();

        // The clicked node's state is read before the helpers run and is then pushed down to its
        // children.
        CheckState desiredState = args.TreeNode.CheckedState;
        
        // Based on the node, let's go find my parent and check for a desired state
        _treeHelper.UpdateParentState(args.TreeNode);
        
        // Check your children...        
        _treeHelper.SetChildrenState(args.TreeNode, desiredState);

        // Expansion depends on the helper's AutoExpand setting and follows the state changes.
        if (_treeHelper.AutoExpand)
        {          
           _treeHelper.ExpandNode(args.TreeNode);
        }
        


      }
      catch (Exception ex)
      {
        Common.HandleException(ex, Common.ErrNodeCheck, this);
      }
      finally
      {
        // EndUpdate, the cursor reset and clearing _updating run even if a helper throws.
        treeElements.EndUpdate();


        Common.ResetCursor();
        _updating = false;
      }
    }

    // /////////////////////////////////////////////////////////////////
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void rbCategory_CheckedChanged(object sender, EventArgs e)
    {
      try
      {
        cboFilter.Enabled = false;
        cboCategory.Enabled = true;
        cboFilter.SelectedIndex = 0;
      }
      catch (Exception ex)
      {
        Common.HandleException(ex, Common.ErrCategoryChecked, this);
      }
    }

    // /////////////////////////////////////////////////////////////////
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void rbFilter_CheckedChanged(object sender, EventArgs e)
    {
      try
      {
        cboFilter.Enabled = true;
        cboCategory.Enabled = false;
        cboCategory.SelectedIndex = 0;
        LoadFilters();
      }
      catch (Exception ex)
      {
        Common.HandleException(ex, Common.ErrFilterChecked, this);
      }
    }

    // /////////////////////////////////////////////////////////////////
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void txtSearch_TextChanged(object sender, EventArgs e)
    {
      try
      {
        // Empty or whitespace-only text restores every node rather than filtering on blanks.
        if (string.IsNullOrWhiteSpace(txtSearch.Text))
        {
          _treeHelper.ShowAllNodes(treeElements.Nodes);
        }
        else
        {
          _treeHelper.FilterNodes(txtSearch.Text);
        }
      }
      catch (Exception ex)
      {
        Common.HandleException(ex, Common.ErrSearch, this);
      }
    }

    // /////////////////////////////////////////////////////////////////
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void btnCheckAll_Click(object sender, EventArgs e)
    {
      try
      {
        // Only the first root node is checked. Its children follow through
        // treeElements_AfterCheck, but any other root nodes are untouched.
        if (treeElements.Nodes.Count > 0)
        {
          UltraTreeNode checkNode = treeElements.Nodes[0];
          checkNode.CheckedState = CheckState.Checked;
        }
      }
      catch (Exception ex)
      {
        Common.HandleException(ex, Common.ErrCheckAll, this);
      }
    }

    // /////////////////////////////////////////////////////////////////
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void btnUncheckAll_Click(object sender, EventArgs e)
    {
      try
      {
        // Same as check all: unchecking the first root cascades to its descendants, and an empty
        // tree is skipped.
        if (treeElements.Nodes.Count > 0)
        {
          UltraTreeNode checkNode = treeElements.Nodes[0];
          checkNode.CheckedState = CheckState.Unchecked;
        }
      }
      catch (Exception ex)
      {
        Common.HandleException(ex, Common.ErrUncheckAll, this);
      }
    }
    
    // /////////////////////////////////////////////////////////////////
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void btnOK_Click(object sender, EventArgs e)
    {
      try
      {
        // DialogResult is set before Close so the caller sees OK. FormClosing then saves settings.
        DialogResult = DialogResult.OK;
        Close();
      }
      catch (Exception ex)
      {
        Common.HandleException(ex, Common.ErrOK, this);
      }
    }

    // /////////////////////////////////////////////////////////////////
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void btnCancel_Click(object sender, EventArgs e)
    {
      try
      {
        // Cancel restores the selection recorded in _previousSelectionSet, if one exists, before
        // closing. Otherwise the current selection is left as it is.
        if (_previousSelectionSet != null) { ElementFunctions.RestoreSelection(Common.GetDocument(), _previousSelectionSet); }
        DialogResult = DialogResult.Cancel;
        Close();
      }
      catch (Exception ex)
      {
        Common.HandleException(ex, Common.ErrCancel, this);
      }
    }
  }
}
