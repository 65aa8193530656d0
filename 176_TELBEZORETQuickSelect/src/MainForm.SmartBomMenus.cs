/*
 * Handles the form's menu, ribbon, tree and quick-select list events. Most handlers get the
 * current Revit application from Common.GetRevitApp, pass it to a ViewFunctions or
 * ElementFunctions routine, and send any exception to Common.ReportException with a label naming
 * the handler. The tree handlers act only on the nodes currently selected in treeQuickSelect2017.
 * The list and add-listing handlers share the form fields m_LeftClick, m_Settings,
 * m_SaveButtonItem and m_ToolStripMenuLeftClick, and they change newSetButton.Enabled. Rename and
 * add-listing first call listQuickSelects2017_AfterItemEdit(null, null), then ClickedSetButton.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using TELBEZO.RET.SuiteSettingsDAL;
using TELBEZO.Client.Shared;
using TELBEZO.Util.CommonDialogs;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinTree;

namespace TELBEZO.RET.QuickSelect
{
    internal partial class MainForm : System.Windows.Forms.Form
    {
        #region HANDLED EVENT FUNCTIONS

        /// <summary>
        /// This handler and the six after it share one shape: one ViewFunctions call with the Revit
        /// app, and a catch that reports the error under its own label so it does not escape the
        /// WinForms event.
        /// </summary>
        private void menuOpenSmartBomFolder_Click(object e, EventArgs o)
        {
            try
            {
                ViewFunctions.DisplaySmartBomCatHub(Common.GetRevitApp());
            }
            catch (Exception ex)
            {
                Common.ReportException(ex, "menuOpenSmartBomFolder-Click", this);
            }
        }

        private void menuRunSmartBomPerSheet_Click(object e, EventArgs o)
        {
            try
            {
                ViewFunctions.RunSmartBom(Common.GetRevitApp());
            }
            catch (Exception ex)
            {
                Common.ReportException(ex, "menuRunSmartBomPerSheet-Click", this);
            }
        }

        private void EditExistingSmartBomTableSettings_Click(object e, EventArgs o)
        {
            try
            {
                ViewFunctions.ManageBomSettings(Common.GetRevitApp());
            }
            catch (Exception ex)
            {
                Common.ReportException(ex, "EditExistingSmartBomTableSettings-Click", this);
            }
        }

        private void OrphanedFamilies_Click(object e, EventArgs o)
        {
            try
            {
                ViewFunctions.ManageOrphanedFamilies(Common.GetRevitApp());
            }
            catch (Exception ex)
            {
                Common.ReportException(ex, "OrphanedFamilies-Click", this);
            }
        }

        private void menuItemViewScheduleDuplicates_Click(object sender, EventArgs e)
        {
            try
            {
                ViewFunctions.ViewScheduleDuplicates(Common.GetRevitApp());
            }
            catch (Exception ex)
            {
                Common.ReportException(ex, "ViewScheduleDuplicates-Click", this);
            }
        }

        private void menuItemViewDuplicateParamsInCurrent_Click(object sender, EventArgs e)
        {
            try
            {
                ViewFunctions.ViewParameterDuplicates(Common.GetRevitApp());
            }
            catch (Exception ex)
            {
                Common.ReportException(ex, "ViewParameterDuplicates-Click", this);
            }
        }

        private void menuItemViewDuplicateParamsInAll_Click(object sender, EventArgs e)
        {
            try
            {
                ViewFunctions.ViewAllParameterDuplicates(Common.GetRevitApp());
            }
            catch (Exception ex)
            {
                Common.ReportException(ex, "ViewAllParameterDuplicates-Click", this);
            }
        }

        /// <summary>
        /// Only selected nodes whose Tag is FamilyInstanceSettings add an ElementId; other selected
        /// nodes are skipped. For example, a category node plus two instance nodes gives two ids.
        /// </summary>
        private void treeQuickSelect2017_DoubleClick(object e, EventArgs o)
        {
            List<ElementId> ids = new List<ElementId>();

            try
            {
                if (treeQuickSelect2017.SelectedNodes.Count > 0)
                {
                    foreach (UltraTreeNode node in treeQuickSelect2017.SelectedNodes)
                    {
                        if (node.Tag is FamilyInstanceSettings)
                        {
                            // If GetRevitElement returns null, reading elem.Id throws and the
                            // catch below reports it, so no elements are shown for that
                            // double-click.
                            Autodesk.Revit.DB.Element elem = ((FamilyInstanceSettings) node.Tag).GetRevitElement();
                            ids.Add(elem.Id);
                        }
                    }
                }

                // When nothing usable was selected, ShowPendingWarning runs instead of
                // ShowElements, so ShowElements is never called with an empty list.
                if (ids.Count > 0)
                {
                    Common.GetRevitApp().ShowElements(ids);
                }
                else
                {
                    ElementFunctions.ShowPendingWarning(Common.GetRevitApp());
                }
            }
            catch (Exception ex)
            {
                Common.ReportException(ex, "NodeDoubleClicked", this);
            }
        }

        /// <summary>
        /// The first three context-menu items are shown only while at least one node is selected.
        /// This assumes the menu has at least three items; any error here is swallowed by the empty
        /// catch.
        /// </summary>
        private void treeQuickSelect2017_BeforeNodeActivate(object e, CancelEventArgs o)
        {
            try
            {
                contextMenu.Items[0].Visible = treeQuickSelect2017.SelectedNodes.Count > 0;
                contextMenu.Items[1].Visible = treeQuickSelect2017.SelectedNodes.Count > 0;
                contextMenu.Items[2].Visible = treeQuickSelect2017.SelectedNodes.Count > 0;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Checks only the selected nodes, not the whole tree; with no selection nothing changes.
        /// </summary>
        private void menuItemCheckAll_Click(object e, EventArgs o)
        {
            try
            {
                if (treeQuickSelect2017.SelectedNodes.Count > 0)
                {
                    foreach (UltraTreeNode node in treeQuickSelect2017.SelectedNodes)
                    {
                        node.CheckedState = System.Windows.Forms.CheckState.Checked;
                    }
                }
            }
            catch (Exception ex)
            {
                Common.ReportException(ex, "CheckAll-Click", this);
            }
        }

        /// <summary>
        /// Mirror of the check handler: unchecks only the selected nodes.
        /// </summary>
        private void menuItemunCheckAll_Click(object e, EventArgs o)
        {
            try
            {
                if (treeQuickSelect2017.SelectedNodes.Count > 0)
                {
                    foreach (UltraTreeNode node in treeQuickSelect2017.SelectedNodes)
                    {
                        node.CheckedState = System.Windows.Forms.CheckState.Unchecked;
                    }
                }
            }
            catch (Exception ex)
            {
                Common.ReportException(ex, "UncheckAll-Click", this);
            }
        }

        /// <summary>
        /// Unlike most handlers here, the four support-dialog handlers have no try/catch, so an
        /// exception from ShowSupportDialog is not passed to ReportException.
        /// </summary>
        private void menuAbout_Click(object e, EventArgs o)
        {
            Common.ShowSupportDialog(TELBEZOSupportType.Mail, this);
        }

        private void menuSupport_Click(object e, EventArgs o)
        {
            Common.ShowSupportDialog(TELBEZOSupportType.Web, this);
        }

        /// <summary>
        /// The menu and ribbon update handlers both report errors under "menuUpdates-Click", so a
        /// report does not show which control was used.
        /// </summary>
        private void menuUpdates_Click(object e, EventArgs o)
        {
            try
            {
                CheckForUpdates();
            }
            catch (Exception ex)
            {
                Common.ReportException(ex, "menuUpdates-Click", this);
            }
        }

        private void ribbonUpdates_Click(object e, EventArgs o)
        {
            try
            {
                CheckForUpdates();
            }
            catch (Exception ex)
            {
                Common.ReportException(ex, "menuUpdates-Click", this);
            }
        }

        private void menuHelp_Click(object e, EventArgs o)
        {
            try
            {
                ShowHelp();
            }
            catch (Exception ex)
            {
                Common.ReportException(ex, "menuHelp-Click", this);
            }
        }

        /// <summary>
        /// Calling the after-edit handler with null arguments first commits any pending in-place
        /// rename. ValidateOpenSet is then read as the set name, and a blank result means no set is
        /// open.
        /// </summary>
        private void menuRenameSet_Click(object sender, EventArgs e)
        {
            try
            {
                listQuickSelects2017_AfterItemEdit(null, null);
                string strMessage = ValidateOpenSet();
                if (string.IsNullOrWhiteSpace(strMessage))
                {
                    TaskDialog.Show("Cannot rename set", "No set is active", TaskDialogCommonButtons.Ok);
                    return;
                }

                ClickedSetButton(strMessage, false);
            }
            catch(Exception ex)
            {
                Common.ReportException( ex, "QuickSelectsList-MenuRename", this );
            }
        }

        /// <summary>
        /// A null or empty active-set name makes this a silent no-op; a whitespace-only name still
        /// reaches ClickedSetButton.
        /// </summary>
        private void menuSaveSet_Click(object sender, EventArgs e)
        {
            try
            {
                string activeSet = GetActiveSetName();
                if(!string.IsNullOrEmpty(activeSet))
                {
                    ClickedSetButton(activeSet, false);
                }
            }
            catch(Exception ex)
            {
                Common.ReportException( ex, "QuickSelectRenameSet", this );
            }
        }

        private void ribbonAbout_Click(object e, EventArgs o)
        {
            Common.ShowSupportDialog(TELBEZOSupportType.About, this);
        }

        /// <summary>
        /// Both ribbon support entries pass TELBEZOSupportType.About, unlike the menu versions,
        /// which use Mail and Web.
        /// </summary>
        private void ribbonSupport_Click(object e, EventArgs o)
        {
            Common.ShowSupportDialog(TELBEZOSupportType.About, this);
        }

        /// <summary>
        /// The flag alternates: a call made while it is false only sets it to true and returns, and
        /// a call made while it is true clears it and does the work. As a result, every second
        /// ItemClicked event acts, and the next one after it is ignored.
        /// </summary>
        private void AllListingsMenu_ToolStripMenuItemClicked(object sender,
            ToolStripItemClickedEventArgs e)
        {
            if (!m_ToolStripMenuLeftClick)
            {
                m_ToolStripMenuLeftClick = true;
                return;
            }
            else
            {
                try
                {
                    m_ToolStripMenuLeftClick = false;
                    listQuickSelects2017_AfterItemEdit(null, null);
                    var selectedMenuItemText = e.ClickedItem.Text;
                    // The item text's suffix picks the action. For a 12-character text,
                    // Substring(7) compares the last five characters with KeyString.Items.
                    // Substring(8) is used only if that check fails and compares the last four
                    // with KeyString.Cat. A text shorter than five characters throws at the first
                    // Substring, and the catch reports it.
                    var textLength = selectedMenuItemText.Length;
                    if (selectedMenuItemText.Substring(textLength - 5) == KeyString.Items)
                    {
                        AddItemsToSet(selectedMenuItemText);
                    }
                    else if (selectedMenuItemText.Substring(textLength - 4) == KeyString.Cat)
                    {
                        AddCategoryToSet(selectedMenuItemText);
                    }
                    else
                    {
                        TaskDialog.Show("Cannot add items",
                            "No category or group selected. Please select a toast/room tags selection category or specify a group of components",
                            TaskDialogCommonButtons.Ok);
                        return;
                    }

                    // The menu item's full text is passed to ClickedSetButton as the set name
                    // after the items or category are added.
                    ClickedSetButton(selectedMenuItemText, false);
                }
                catch (Exception ex)
                {
                    Common.ReportException(ex, "AddListingMenu-Click", this);
                }
            }
        }

        /// <summary>
        /// Uses the screen-wide Control.MousePosition converted to list coordinates rather than
        /// e.Location, and recolours every item on each move. Hover wins over everything: an item
        /// under the pointer is light blue even if its text is empty. Other empty-text items are
        /// light gray, and the rest are white.
        /// </summary>
        private void listQuickSelects2017_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                System.Drawing.Point p = System.Windows.Forms.Control.MousePosition;
                System.Drawing.Point pt = listQuickSelects2017.PointToClient(p);

                foreach (UltraListViewItem item in listQuickSelects2017.Items)
                {
                    if (item.UIElement.PointInElement(pt))
                    {
                        item.Appearance.BackColor = System.Drawing.Color.LightBlue;
                    }
                    else if (string.IsNullOrEmpty(item.Text))
                    {
                        item.Appearance.BackColor = System.Drawing.Color.LightGray;
                    }
                    else
                    {
                        item.Appearance.BackColor = System.Drawing.Color.White;
                    }
                }
            }
            catch(Exception ex)
            {
                Common.ReportException( ex, "ListView MouseMove" , this );
            }
        }

        /// <summary>
        /// Here the sender parameter is named e and the mouse arguments o. The sender is cast to
        /// UltraListView to hit-test the release point. A hit on an item's image edits that set.
        /// Any other hit creates a new set when the item text is blank, or otherwise loads the
        /// item's set.
        /// </summary>
        private void listQuickSelects2017_MouseUp(object e, MouseEventArgs o)
        {
            try
            {
                bool leftItemSelected = false;
                UltraListViewItem selectedItem = GetClickedItem();
                // A release over no item leaves selection, flags and the button unchanged.
                if (null == selectedItem)
                {
                    return;
                }

                // A blank placeholder item clears m_LeftClick before any further handling.
                if (string.IsNullOrEmpty(selectedItem.Key) && string.IsNullOrEmpty(selectedItem.Text))
                {
                    m_LeftClick = false;
                }

                listQuickSelects2017.SelectedItems.Add(selectedItem, true);

                if (!((e as UltraListView).UIElement.ElementFromPoint(o.Location) is Infragistics.Win.ImageUIElement))
                {
                    if (string.IsNullOrWhiteSpace(selectedItem.Text))
                    {
                        CreateNewSet();
                        leftItemSelected = true;
                    }
                    else
                    {
                        // The item's Tag must be a SettingsDS; any other Tag throws
                        // InvalidCastException here, which the catch reports.
                        SettingsDS selectedSettings = (SettingsDS) selectedItem.Tag;
                        m_Settings = selectedSettings;
                        m_LeftClick = true;
                        m_SaveButtonItem = selectedItem;
                        ClickedSetButton(selectedItem, false);
                    }
                }
                else
                {
                    EditSet(selectedItem);
                    // After an edit, the new-set button is enabled only when the list holds fewer
                    // than two items, and the method returns before the button rules below.
                    if (listQuickSelects2017.Items.Count < 2)
                    {
                        newSetButton.Enabled = true;
                    }

                    return;
                }

                // SelectedItems[0] is the item just added to the selection above. Selecting the
                // first item while other items exist always enables the button.
                if (listQuickSelects2017.Items[0] == listQuickSelects2017.SelectedItems[0]
                    && listQuickSelects2017.Items.Count > 1)
                {
                    newSetButton.Enabled = true;
                }

                // Example: with three items, the button enabled and the second item clicked, the
                // first rule does not apply and the else branch disables the button. With exactly
                // two items and the button disabled, any click that did not create a new set
                // enables it.
                if (listQuickSelects2017.Items.Count == 2 && newSetButton.Enabled == false && !leftItemSelected)
                {
                    newSetButton.Enabled = true;
                }
                else if (listQuickSelects2017.Items.Count > 2 && newSetButton.Enabled == true &&
                         listQuickSelects2017.Items[0] != (listQuickSelects2017.SelectedItems[0]))
                {
                    newSetButton.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                Common.ReportException(ex, "QuickSelectsList-MouseUp", this);
            }
        }

        #endregion

        #region PROTECTED FUNCTIONS

        // Returns:
        //	N/A
        // Parameters:
        //	bool disposing
        // Summary:
        //	This is the default Dispose code as generated by the Windows Form designer.
        protected override void Dispose(bool disposing)
        {
            // Container components are released only on an explicit Dispose (disposing is true);
            // base.Dispose runs in both cases.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        #endregion
    }
}
