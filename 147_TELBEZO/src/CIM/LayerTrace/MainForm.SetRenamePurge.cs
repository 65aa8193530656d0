/*
 * Lets the user change the text style or layer of the items selected in the right-hand list,
 * rename or purge the layers of Civil3D styles, and keeps the command buttons and status bar in
 * step with the selection. Each command reads the entry picked in filteredListBoxLayers and the
 * selections in filteredListBoxStyles, and opens a modal dialog. It applies the change to
 * m_document through the items' own methods and then calls RefreshMembers. m_modalModeless is
 * raised before each dialog so EventTriggerTimer_Tick skips its refresh while a dialog is open,
 * and RenameLayer and PurgeLayer lower it again in their finally blocks.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.C3D.LayerStyles;
using TELBEZO.CIM.LayerTrace.Classes;
using TELBEZO.CIM.LayerTrace.Properties;
using TELBEZO.CIM.LayerTrace.UserControls;
using ApplicationStartup;
using Autodesk.AutoCAD.ApplicationServices;

namespace TELBEZO.CIM.LayerTrace
{
    internal partial class MainForm : Form
    {
        /// <summary>
        /// Replaces the text style picked on the left with one chosen in a dialog, on every item
        /// selected on the right; nothing happens unless a text style record is picked and at least
        /// one item is selected.
        /// </summary>
        private void SetTextStyle()
        {
            // The as-cast yields null when the left pick is not a TextStyleTableRecord, for
            // example a layer, and the method then ends without showing a dialog.
            TextStyleTableRecord currentStyle = filteredListBoxLayers.SelectedSingleItem as TextStyleTableRecord;
            // Stays null unless the dialog returns OK with a style, which is what limits the
            // status message below to runs that applied a change.
            List<object> selectedObjects = null;
            if (currentStyle != null && filteredListBoxStyles.SelectedItems.Count > 0)
            {
                // The same selection dialog serves layers and text styles; here it is given the
                // text-style list and the current name, and the result is read from
                // SelectedTextStyle.
                frmSelectLayer f = new frmSelectLayer(m_textStyleList, currentStyle.Name);
                // Allow context switching
                m_modalModeless = true;
                if (f.ShowDialog() == DialogResult.OK)
                {
                    TextStyleTableRecord newStyle = f.SelectedTextStyle;
                    if (newStyle != null)
                    {
                        selectedObjects = filteredListBoxStyles.SelectedItems;
                        // Each item is tested against the branches in order and only the first
                        // match runs; an item that matches no branch is passed over without an
                        // error.
                        foreach (object item in selectedObjects)
                        {
                            // The two default entries are resource values compared with Equals,
                            // and they change the drawing-wide default text and dimension text
                            // styles, so they take only the new style and not the old one.
                            if (item.Equals(Resources.defaultTextStyleItem))
                            {
                                Commands.SwapDefaultTextSTyle(m_document, newStyle);
                            }
                            else if (item.Equals(Resources.defaultDimTextStyleItem))
                            {
                                Commands.SwapDefaultDimTextSTyle(m_document, newStyle);
                            }
                            else if (item is DrawingDimensions)
                            {
                                ((DrawingDimensions)item).SwapTextStyle(m_document, currentStyle, newStyle);
                            }
                            else if (item is DrawingMleader)
                            {
                                ((DrawingMleader)item).SwapTextStyle(m_document, currentStyle, newStyle);
                            }
                            else if (item is DrawingTables)
                            {
                                ((DrawingTables)item).SwapTextStyle(m_document, currentStyle, newStyle);
                            }
                            else if (item is Civil3DLabelStyle)
                            {
                                ((Civil3DLabelStyle)item).SwapTextStyle(m_document, currentStyle, newStyle);
                            }
                            else if (item is Civil3DTableStyle)
                            {
                                ((Civil3DTableStyle)item).SwapTextStyle(m_document, currentStyle, newStyle);
                            }
                            else if (item is AutoCadTableStyle)
                            {
                                ((AutoCadTableStyle)item).SwapTextStyle(m_document, currentStyle, newStyle);
                            }
                            else if (item is MultiLeaderStyle)
                            {
                                ((MultiLeaderStyle)item).SwapTextStyle(m_document, currentStyle, newStyle);
                            }
                            else if (item is DimensionStyle)
                            {
                                ((DimensionStyle)item).SwapTextStyle(m_document, currentStyle, newStyle);
                            }
                            else if (item is DViewStyle)
                            {
                                ((DViewStyle)item).SwapTextStyle(m_document, currentStyle, newStyle);
                            }
                            else if (item is SecViewStyle)
                            {
                                ((SecViewStyle)item).SwapTextStyle(m_document, currentStyle, newStyle);
                            }
                            else if (item is Civil3DProfileViewStyle)
                            {
                                ((Civil3DProfileViewStyle)item).SwapTextStyle(m_document, currentStyle, newStyle);
                            }
                            else if (item is Civil3DBandStyles)
                            {
                                ((Civil3DBandStyles)item).SwapTextStyle(m_document, currentStyle, newStyle);
                            }
                            else if (item is DrawingText)
                            {
                                ((DrawingText)item).SwapTextStyle(m_document, currentStyle, newStyle);
                            }
                            else if (item is DrawingLeader)
                            {
                                ((DrawingLeader)item).SwapTextStyle(m_document, currentStyle, newStyle);
                            }
                            else if (item is Civil3DBlock)
                            {
                                ((Civil3DBlock)item).SwapTextStyle(m_document, currentStyle, newStyle);
                            }
                        }
                    }
                }
                // Runs after the dialog closes whatever its result, including Cancel, so the lists
                // are rebuilt even when nothing changed.
                RefreshMembers(false, false);
                if (selectedObjects != null)
                {
                    // The count is every selected item, including any that matched no branch;
                    // selecting five items where one has no matching type still reports five.
                    SetStatusText(String.Format(Resources.nObjectsUpdated, selectedObjects.Count));
                }
            }
        }
        /// <summary>
        /// Moves the items selected on the right from the layer picked on the left to a layer
        /// chosen in a dialog.
        /// </summary>
        private void SetLayer()
        {
            LayerTableRecord currentLayer = filteredListBoxLayers.SelectedSingleItem as LayerTableRecord;
            if (currentLayer != null)
            {
                // Cast throws InvalidCastException if any selected item is not a
                // LayerResidentObject, and this happens before the dialog, so no item is changed
                // in that case.
                List<LayerResidentObject> selectedObjects = filteredListBoxStyles.SelectedItems.Cast<LayerResidentObject>().ToList();
                if (selectedObjects.Count > 0)
                {
                    frmSelectLayer f = new frmSelectLayer(m_layerList, currentLayer.Name);
                    // Allow context switching
                    m_modalModeless = true;
                    if (f.ShowDialog() == DialogResult.OK)
                    {
                        LayerTableRecord newLayer = f.SelectedLayer;
                        if (newLayer != null)
                        {
                            foreach (LayerResidentObject item in selectedObjects)
                            {
                                // The swap is made by layer name, so each item receives the old
                                // and new names rather than the records.
                                item.SwapLayer(m_document, currentLayer.Name, newLayer.Name);
                            }
                            // Unlike SetTextStyle, the refresh and status message happen only
                            // after the layers have been swapped; Cancel or a null layer leaves
                            // the lists as they were.
                            RefreshMembers(false, true);
                            SetStatusText(String.Format(Resources.nObjectsUpdated, selectedObjects.Count));
                        }
                    }
                }
            }
        }
        /// <summary>
        /// The hit test is made on the styles list box, so a double-click on empty space gives
        /// NoMatches and does nothing. The rename runs only while the Rename button is enabled, so
        /// it follows the rules set in UpdateCommandButtons.
        /// </summary>
        private void listBoxLayers_MouseDoubleClick(Object sender, MouseEventArgs e)
        {
            try
            {
                if (filteredListBoxStyles.ListBox.IndexFromPoint(e.Location) != ListBox.NoMatches && cmdRenameLayer.Enabled)
                {
                    // Passing null EventArgs works because the handler never reads its arguments.
                    RenameLayer(sender, null);
                }
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, Resources.appName, this);
            }
        }
        /// <summary>
        /// Button handler that opens the layer dialog for the single Civil3D style selected on the
        /// right and refreshes the lists if the user confirms.
        /// </summary>
        private void RenameLayer(object sender, EventArgs e)
        {
            try
            {
                // Check to see if the license is valid.  We put this here in addition to the load and the reopen of the 
                // tracker because the C3D objects have the ability to modify the drawing, and the user could have
                // us switch layers on them
                if (!Common.LicenseIsStillValid(m_licenseManager))
                {
                    // Returning inside the try still runs the finally block, so the flag is
                    // cleared and the controls are enabled even though they were never disabled on
                    // this path.
                    return;
                }
                // Disable buttons
                EnableControls(false);
                // Allow context switching
                m_modalModeless = true;
                // Get the selected style
                Civil3DStyle c3dObj = filteredListBoxStyles.SelectedSingleItem as Civil3DStyle;
                // SelectedSingleItem must be a Civil3DStyle; any other selection, or none, ends
                // the method quietly.
                if (c3dObj != null)
                {
                    // Calls the overload below, which owns the dialog; refresh and status happen
                    // only when it reports OK.
                    if (RenameLayer(c3dObj, m_document, m_layerList))
                    {
                        RefreshMembers(false, true);
                        SetStatusText(String.Format(Resources.layerSuccessfullyReloaded, c3dObj));
                    }
                }
            }
            catch (Exception error)
            {
                Common.ShowException(error, Resources.appName, this);
            }
            finally
            {
                // Lowering the flag lets EventTriggerTimer_Tick resume its refreshes once the
                // dialog has closed.
                m_modalModeless = false;
                EnableControls(true);
            }
        }
        private bool RenameLayer(Civil3DStyle c3dObj, Autodesk.AutoCAD.ApplicationServices.Document document, List<LayerTableRecord> layerList)
        {
            // The dialog makes its changes against the document and layer list it is given; this
            // method only acts on the dialog result.
            frmModifyStyleLayers f = new frmModifyStyleLayers(document, c3dObj, layerList);
            DialogResult dr = f.ShowDialog();
            if (dr == DialogResult.OK)
            {
                // On OK the style's ClearLayer is called before returning true; any other dialog
                // result returns false so the caller skips the refresh and the status message.
                c3dObj.ClearLayer();
                return (true);
            }
            else
            {
                return (false);
            }
        }
        /// <summary>
        /// Purges the selected Civil3D styles, counts those that succeed and lists those that fail
        /// in a message dialog.
        /// </summary>
        private void PurgeLayer(object sender, EventArgs e)
        {
            try
            {
                // Check to see if the license is valid.  We put this here in addition to the load and the reopen of the 
                // tracker because the C3D objects have the ability to modify the drawing, and the user could have
                // us switch layers on them
                if (!Common.LicenseIsStillValid(m_licenseManager))
                {
                    return;
                }

                // Disable buttons
                EnableControls(false);
                // Allow context switching
                m_modalModeless = true;
                // Counts only successful purges; failures are collected separately below.
                int purgedCount = 0;
                // Get the selected objects
                List<LayerResidentObject> lro = new List<LayerResidentObject>(filteredListBoxStyles.SelectedItems.Cast<LayerResidentObject>());
                // The Cast above throws if any selected item is not a LayerResidentObject; the
                // catch below reports it, and the finally still restores the controls.
                if (lro.Count > 0)
                {
                    var unPurgedObjects = new List<Civil3DStyle>();
                    foreach (var item in lro)
                    {
                        // Items that are not Civil3DStyle are skipped and counted in neither
                        // group; with three selected, two of them styles, one purged and one
                        // refused, the status shows 1 and the message dialog lists one style.
                        Civil3DStyle c3dObj = item as Civil3DStyle;
                        if (c3dObj != null)
                        {
                            if (c3dObj.Purge(m_document)) purgedCount++;
                            else unPurgedObjects.Add(c3dObj);
                        }
                    }
                    // Always Refresh at this point
                    RefreshMembers(false, true);
                    // The failure list is shown in a dialog owned by this form, and the flag is
                    // raised again so the refresh timer stays idle while it is open.
                    if (unPurgedObjects.Count > 0)
                    {
                        var f = new frmPurgeMessage(unPurgedObjects);
                        m_modalModeless = true;
                        f.ShowDialog(this);
                    }
                    SetStatusText(String.Format(Resources.nLayersSuccessfullyPurged, purgedCount));
                }
            }
            catch (Exception ex)
            {
                // Errors from this command are titled with the layers tab title rather than the
                // application name.
                Common.ShowException(ex, Resources.tabPageLayersTitle, this);
            }
            finally
            {
                m_modalModeless = false;
                EnableControls(true);
            }
        }
        /// <summary>
        /// Chooses the set-layer routine from the object type in the combo box; an index outside 0
        /// to 3, such as -1 when nothing is chosen, does nothing.
        /// </summary>
        private void Set_Click(Object sender, EventArgs e)
        {
            try
            {
                if (cmbObjects.SelectedIndex == 0)
                {
                    SetCivil3DStyleLayer();
                }
                else if (cmbObjects.SelectedIndex == 1)
                {
                    SetProfileViewStyleLayer();
                }
                else if (cmbObjects.SelectedIndex == 2)
                {
                    SetMatchLineLayer();
                }
                else if (cmbObjects.SelectedIndex == 3)
                {
                    SetDrawingLayer();
                }
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, Resources.appName, this);
            }
        }
        /// <summary>
        /// Sets the Enabled state of Set All, Rename, Purge and Select from the left pick, the
        /// combo mode and the right-hand selection; later steps can override earlier ones.
        /// </summary>
        private void UpdateCommandButtons()
        {
            // If the Set Layer button is active then we need to disable it because
            // we don't know if the item selected in the list is valid
            if (!string.IsNullOrWhiteSpace(filteredListBoxLayers.SelectedSingleItemString))
            {
                // In this first step, Set All is enabled only when a layer is picked and the
                // right-hand list holds items. In mode 0 the next block can enable it again.
                cmdSetAllLayers.Enabled = filteredListBoxStyles.ListBox.Items.Count > 0;
            }
            else
            {
                cmdSetAllLayers.Enabled = false;
            }
            // Compound commands
            if (cmbObjects.SelectedIndex == 0)
            {
                // In mode 0 every list item is cast to LayerResidentObject, and the Cast throws if
                // one is not.
                var listItems = new List<LayerResidentObject>(filteredListBoxStyles.ListBox.Items.Cast<LayerResidentObject>());
                if (listItems.Count > 0)
                {
                    // A non-empty list made up only of Civil3DStyle items enables Set All even
                    // when no layer is picked on the left; otherwise the value from the first step
                    // stays.
                    if (listItems.All(lro => lro is Civil3DStyle))
                    {
                        cmdSetAllLayers.Enabled = true;
                    }
                }
                if (filteredListBoxStyles.SelectedItems.Count == 1)
                {
                    // The as-cast gives null for other types and is on null is false, so this
                    // tests only whether the single selected item is a Civil3DStyle.
                    if (filteredListBoxStyles.SelectedSingleItem as LayerResidentObject is Civil3DStyle)
                    {
                        // The count is 1 inside this branch, so all three buttons end up enabled.
                        cmdRenameLayer.Enabled = filteredListBoxStyles.SelectedItems.Count == 1;
                        cmdPurgeLayer.Enabled = filteredListBoxStyles.SelectedItems.Count > 0;
                        cmdSelectLayer.Enabled = filteredListBoxStyles.SelectedItems.Count > 0;
                    }
                    else
                    {
                        // A single item that is not a Civil3D style can only have its layer
                        // selected, not renamed or purged.
                        cmdRenameLayer.Enabled = false;
                        cmdPurgeLayer.Enabled = false;
                        cmdSelectLayer.Enabled = filteredListBoxStyles.SelectedItems.Count > 0;
                    }
                }
                else if (filteredListBoxStyles.SelectedItems.Count > 1)
                {
                    var listItemsEx = new List<LayerResidentObject>(filteredListBoxStyles.SelectedItems.Cast<LayerResidentObject>());
                    if (listItemsEx.All(lro => lro is Civil3DStyle))
                    {
                        // Here the count is above 1, so Rename is disabled while Purge and Select
                        // are enabled, because renaming works on one style at a time.
                        cmdRenameLayer.Enabled = filteredListBoxStyles.SelectedItems.Count == 1;
                        cmdPurgeLayer.Enabled = filteredListBoxStyles.SelectedItems.Count > 0;
                        cmdSelectLayer.Enabled = filteredListBoxStyles.SelectedItems.Count > 0;
                    }
                    else
                    {
                        // A mixed selection disables Rename and Purge, because purging needs
                        // Civil3D styles; Select stays enabled.
                        cmdRenameLayer.Enabled = false;
                        cmdPurgeLayer.Enabled = false;
                        cmdSelectLayer.Enabled = filteredListBoxStyles.SelectedItems.Count > 0;
                    }
                }
                else
                {
                    // Reached only when nothing is selected, so all three buttons are disabled.
                    cmdRenameLayer.Enabled = filteredListBoxStyles.SelectedItems.Count == 1;
                    cmdPurgeLayer.Enabled = filteredListBoxStyles.SelectedItems.Count > 0;
                    cmdSelectLayer.Enabled = filteredListBoxStyles.SelectedItems.Count > 0;
                }
            }
            else
            {
                // In the other modes Rename and Purge are changed only for ComplexLineType
                // selections; in other cases they keep their previous state.
                if (filteredListBoxStyles.SelectedItems.Count == 1)
                {
                    // A single ComplexLineType selection disables all three buttons.
                    if (filteredListBoxStyles.SelectedSingleItem is ComplexLineType)
                    {
                        cmdRenameLayer.Enabled = false;
                        cmdPurgeLayer.Enabled = false;
                        cmdSelectLayer.Enabled = false;
                    }
                    else
                    {
                        cmdSelectLayer.Enabled = filteredListBoxStyles.SelectedItems.Count > 0;
                    }
                }
                else if (filteredListBoxStyles.SelectedItems.Count > 1)
                {
                    // All three are disabled only when every selected item is a ComplexLineType;
                    // one other item in the selection enables Select.
                    if (filteredListBoxStyles.SelectedItems.All(lro => lro is ComplexLineType))
                    {
                        cmdRenameLayer.Enabled = false;
                        cmdPurgeLayer.Enabled = false;
                        cmdSelectLayer.Enabled = false;
                    }
                    else
                    {
                        cmdSelectLayer.Enabled = filteredListBoxStyles.SelectedItems.Count > 0;
                    }
                }
                else
                {
                    // Nothing is selected, so Select is disabled while Rename and Purge are left
                    // as they were.
                    cmdSelectLayer.Enabled = filteredListBoxStyles.SelectedItems.Count > 0;
                }
            }
        }
        /// <summary>
        /// Recomputes the button states whenever the right-hand selection changes, and shows any
        /// error instead of letting it escape the event.
        /// </summary>
        void filteredListBoxStyles_ItemChanged(object sender, EventArgs e)
        {
            try
            {
                UpdateCommandButtons();
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, Resources.appName, this);
            }
        }
        /// <summary>
        /// Clears the status message after the timer's delay and stops the timer so it does not
        /// fire again until it is restarted; any error here is ignored.
        /// </summary>
        private void StatusBarClearTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                statusBarMessage.Text = string.Empty;
                StatusBarClearTmr.Stop();
                StatusBarClearTmr.Enabled = false;
            }
            catch
            {
            }

        }
        /// <summary>
        /// Rebuilds the lists with the same arguments as the auto-refresh path, with no check of
        /// m_modalModeless.
        /// </summary>
        void documentChangeTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                RefreshMembers(true, true);
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, Resources.appName, this);
            }
        }
        private void EventTriggerTimer_Tick(object sender, EventArgs e)
        {
            // This timer is used to trigger a refresh in cases where it is non-sensical
            // to refresh the dialog as soon as we get the events - we have to wait for
            // the command to complete.  Refreshing in certain commands can result in 
            // invalid states in the C3D objects - which due to managed C++ wrappers
            // results in a dead AutoCAD session
            try
            {
                // While a command's dialog has the flag raised, each tick does nothing, so the
                // refresh waits until the command has finished.
                if (!m_modalModeless)
                {
                    // The AutoRefresh user setting chooses a full RefreshMembers; when it is off,
                    // only RefreshListsOnly runs.
                    if (Settings.Default.AutoRefresh)
                    {
                        RefreshMembers(true, true);
                    }
                    else
                    {
                        RefreshListsOnly();
                    }
                }
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, Resources.appName, this);
            }
        }
        private void AutoRefresh(object sender, EventArgs e)
        {
        }
    }
}
