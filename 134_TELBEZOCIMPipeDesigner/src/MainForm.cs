/*
 * Connects a SpreadsheetGear workbook view of Civil 3D pipe network parts to a context menu and a
 * design recalculation step. SetSelectedParts merges parts into CivilParts, resets and refills the
 * sheet, builds the menu and reads the filled values back into OriginalPartProperties.
 * BuildContextMenu replaces the view's default menu items with an export item and hooks the
 * Opening event. On every opening, OnContextMenuOpening decides from the selection whether to show
 * the menu and rebuilds its items: a profile-view submenu fed by CollectObjectIds, a recalculation
 * item, and row items. These methods share static form state such as LockedWorkbookView and
 * CurrentDesignMethod.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using SpreadsheetGear;
using SpreadsheetGear.Windows.Forms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;


namespace TELBEZO.CIM.PipeDesigner
{
    partial class MainForm : Form
    {
        /// <summary>
        /// Runs from the recalculation menu item. It clones the properties of the selected rows,
        /// processes those pipe rows and then runs the full design sheet update with the current
        /// method, settings and the user's drop and factor constants. It works on
        /// LockedWorkbookView, not on the wbView it was given. Any exception is reported through
        /// Common.CaptureException under the same menu string used as the item's text.
        /// </summary>
        private static void RecalculateParts(object sender, EventArgs eventArgs, WorkbookView wbView, List<Part> parts, List<PartProperties> partProperties)
        {
            try
            {
                List<PartProperties> clonedProps = SpreadsheetGearFunctions.GetSelectedPartProperties(wbView, partProperties);
                // When the clone comes back null or empty, nothing is processed and the sheet is
                // left as it is.
                if (clonedProps != null && clonedProps.Count > 0)
                {
                    SpreadsheetGearFunctions.ProcessPipeRows(LockedWorkbookView, parts, clonedProps, true);
                    SpreadsheetGearFunctions.ExecuteDesignSheetUpdate(LockedWorkbookView, parts, partProperties, CurrentDesignMethod, ConstantSetting, SelectedStructureMethod, PipeSetting, CheckRuleViolations, UserSettings.GetInstance().DropConstant, UserSettings.GetInstance().FactorConstant, false);
                }
            }
            catch (Exception exception)
            {
                Common.CaptureException(exception, StringResources.MenuStrings.GetString(6752), null);
            }
        }

        /// <summary>
        /// Compares two property lists position by position and returns true at the first
        /// difference. Lists of different length count as changed, so the same parts in a new order
        /// also count as changed. Two empty lists compare as unchanged, because the loop never runs
        /// and successCompare stays true. Example: with three pipes where only the second Slope
        /// differs, the loop breaks at index 1 and the method returns true.
        /// </summary>
        private bool HasPropertyChanges(List<PartProperties> currentProperties, List<PartProperties> originalProperties)
        {
            var hasChanges = true;
            var successCompare = true;

            if (currentProperties.Count != originalProperties.Count)
            {
                return hasChanges;
            }

            for (var index = 0; index < currentProperties.Count; index++)
            {
                // Structures and pipes carry different editable fields, so the current item's kind
                // decides which four values are compared.
                if (currentProperties[index].IsStructure())
                {
                    successCompare = currentProperties[index].PartId
                                         .Equals(originalProperties[index]
                                                 .PartId) &&
                                     currentProperties[index].Sump
                                                                                .Equals(originalProperties[index]
                                                                                     .Sump) &&
                                     currentProperties[index].Invert
                                                                                .Equals(originalProperties[index]
                                                                                     .Invert) &&
                                     currentProperties[index].Drop
                                                                                .Equals(originalProperties[index]
                                                                                     .Drop);
                }
                else
                {
                    successCompare = currentProperties[index].PartId
                                         .Equals(originalProperties[index]
                                                 .PartId) &&
                                     currentProperties[index].Invert1
                                                                                .Equals(originalProperties[index]
                                                                                     .Invert1) &&
                                     currentProperties[index].Slope
                                                                                .Equals(originalProperties[index]
                                                                                     .Slope) &&
                                     currentProperties[index].Invert2
                                                                                .Equals(originalProperties[index]
                                                                                     .Invert2);
                }

                // Stopping here keeps successCompare false, which is the value the result is taken
                // from below.
                if (!successCompare)
                {
                    break;
                }
            }

            hasChanges = !successCompare;
            return hasChanges;
        }

        internal void SetSelectedParts(List<Part> parts, bool debugUpdate)
        {
            // With debugUpdate the incoming parts replace the current set. Otherwise they are
            // appended, and parts already present are skipped.
            if (debugUpdate)
            {
                CivilParts.Clear();
            }

            if (parts.Count > 0)
            {
                foreach (var part in parts)
                {
                    if (!CivilParts.Contains(part))
                    {
                        CivilParts.Add(part);
                    }
                }
            }

            // The workbook is reset even when parts is empty. In that case it is not refilled,
            // even if CivilParts still holds earlier parts.
            ResetWorkbook(true);

            if (parts.Count > 0)
            {
                // Order matters: the sheet is filled first, the menu is bound to it, and only then
                // are the filled values read into OriginalPartProperties, so that list holds the
                // values as first written.
                SpreadsheetGearFunctions.FillPipeSheet(LockedWorkbookView, CivilParts, CurrentDesignMethod, SelectedStructureMethod, PipeSetting);
                BuildContextMenu(LockedWorkbookView, CivilParts, CurrentPartProperties);
                SpreadsheetGearFunctions.ReadPartsFromSheet(LockedWorkbookView, CivilParts, OriginalPartProperties, CurrentDesignMethod);
            }
        }

        /// <summary>
        /// Strips the view's default context menu, adds an export item and subscribes the Opening
        /// handler. The lambdas capture the view, parts and properties passed in, so the menu keeps
        /// acting on those lists.
        /// </summary>
        private static void BuildContextMenu(WorkbookView wbView, List<Part> parts, List<PartProperties> partProperties)
        {
            var wbView1 = wbView;
            var parts1 = parts;
            var partProperties1 = partProperties;

            // The items are first copied to a separate list, because removing them while
            // enumerating ContextMenuStrip.Items would throw InvalidOperationException.
            var fullContextMenu = new List<ToolStripItem>();
            foreach (ToolStripItem menuItem in wbView1.ContextMenuStrip.Items)
            {
                fullContextMenu.Add(menuItem);
            }

            foreach (var menuItem in fullContextMenu)
            {
                wbView1.ContextMenuStrip.Items.Remove(menuItem);
            }


            var exportLogoImage = Resources.ExportLogo();
            wbView1.ContextMenuStrip.Items.Add(StringResources.MenuStrings.GetString(6592), exportLogoImage).Click +=
                delegate { ExportWorkbook(wbView1, parts1, partProperties1); };


            // Add the opening event to the context menu strip.
            wbView1.ContextMenuStrip.Opening += delegate (object menuSender, CancelEventArgs menuArgs) { OnContextMenuOpening(menuSender, menuArgs, wbView1, parts1, partProperties1); };
        }


        /// <summary>
        /// Runs each time the menu opens. It holds the workbook lock throughout, so selection and
        /// cell reads see a stable sheet. Exceptions are ignored and the lock is released in
        /// finally. Setting e.Cancel to true hides the menu.
        /// </summary>
        private static void OnContextMenuOpening(object sender, CancelEventArgs e, WorkbookView wbView, List<Part> parts, List<PartProperties> partProperties)
        {
            var wbView1 = wbView;
            var parts1 = parts;
            var partProperties1 = partProperties;
            var contextMenu = (ContextMenuStrip)sender;

            try
            {
                wbView1.GetLock();
                var winSelection = wbView1.RangeSelection;

                //Figure out cell range and change accordingly
                var fullRange = wbView1.ActiveWorksheet.UsedRange;

                //Delete existing row commands to prevent duplicates
                if (wbView1.ContextMenuStrip.Items.ContainsKey(StringResources.MenuStrings.GetString(6620)))
                {
                    wbView1.ContextMenuStrip.Items.RemoveByKey(StringResources.MenuStrings.GetString(6620));
                }

                if (wbView1.ContextMenuStrip.Items.ContainsKey(StringResources.MenuStrings.GetString(6642)))
                {
                    wbView1.ContextMenuStrip.Items.RemoveByKey(StringResources.MenuStrings.GetString(6642));
                }

                if (wbView1.ContextMenuStrip.Items.ContainsKey(StringResources.MenuStrings.GetString(6668)))
                {
                    wbView1.ContextMenuStrip.Items.RemoveByKey(StringResources.MenuStrings.GetString(6668));
                }

                //Delete existing context menu item to prevent duplicates
                if (wbView1.ContextMenuStrip.Items.ContainsKey(StringResources.MenuStrings.GetString(6690)))
                {
                    wbView1.ContextMenuStrip.Items.RemoveByKey(StringResources.MenuStrings.GetString(6690));
                }

                if (wbView1.ContextMenuStrip.Items.ContainsKey(StringResources.MenuStrings.GetString(6716)))
                {
                    wbView1.ContextMenuStrip.Items.RemoveByKey(StringResources.MenuStrings.GetString(6716));
                }

                if (wbView1.ContextMenuStrip.Items.ContainsKey(StringResources.MenuStrings.GetString(6752)))
                {
                    wbView1.ContextMenuStrip.Items.RemoveByKey(StringResources.MenuStrings.GetString(6752));
                }

                // Enters this block when the selection runs past the used range, is one cell or
                // one row, starts on row 0, or starts at the pipe range end or alignment end
                // column. Selections of several rows that avoid every one of these cases skip the
                // block and keep the menu visible.
                if (winSelection.Column + winSelection.ColumnCount > fullRange.ColumnCount ||
                    winSelection.Row + winSelection.RowCount > fullRange.RowCount ||
                    winSelection.CellCount == 1 || winSelection.RowCount == 1 ||
                    winSelection.Row == 0 ||
                    winSelection.Column == SpreadsheetGearFunctions.PipeRangeEndColumn ||
                    winSelection.Column == SpreadsheetGearFunctions.AlignmentEndColumn)
                {
                    // A single cell or single row on row 0 is always hidden. Below row 0, the
                    // marker cells decide. A multi-row selection that reached this block is
                    // hidden.
                    if (winSelection.CellCount == 1 || winSelection.RowCount == 1)
                    {
                        if (winSelection.Row != 0)
                        {
                            //Not in top row trigger menu
                            bool invalid = false;

                            // Columns left of LabelStartColumn test column 24 of the selection's
                            // row. Columns from LabelStartColumn up to before PipeRangeEndColumn
                            // test column 25. Later columns are skipped. Any non-empty tested cell
                            // sets invalid and leaves the menu visible. If all tested cells are
                            // empty, the menu is hidden.
                            foreach (IRange range in winSelection.Columns)
                            {
                                if (range.Column < SpreadsheetGearFunctions.LabelStartColumn)
                                {
                                    if (wbView1.ActiveWorksheet.Cells[winSelection.Row, 24].ValueType != SpreadsheetGear.ValueType.Empty)
                                    {
                                        invalid = true;
                                        break;
                                    }

                                    continue;
                                }

                                if (range.Column >= SpreadsheetGearFunctions.PipeRangeEndColumn)
                                {
                                    continue;
                                }

                                if (wbView1.ActiveWorksheet.Cells[winSelection.Row, 25].ValueType != SpreadsheetGear.ValueType.Empty)
                                {
                                    invalid = true;
                                    break;
                                }
                            }

                            if (!invalid)
                            {
                                e.Cancel = true; // Hide menu
                            }
                        }
                        else
                        {
                            e.Cancel = true; // Hide menu
                        }
                    }
                    else
                    {
                        // Not displayed if multiple cells are selected.
                        e.Cancel = true; // Hide menu
                    }
                }

                var exportLogoImage = Resources.ExportLogo();

                // Dynamic items are built only when the menu will actually show.
                if (e.Cancel == false)
                {
                    // Gets the profile views that display every selected part. The result is null
                    // when the selection cannot be read, and no submenu is added then.
                    var selected = CollectObjectIds(wbView1,
                                                    parts1,
                                                    winSelection);

                    if (selected != null && selected.Count > 0)
                    {
                        var profileViews =
                            Commands.GetProfileViews(selected);

                        var pviewItem = new ToolStripMenuItem();
                        pviewItem.Text = StringResources.MenuStrings.GetString(6716);
                        pviewItem.Name = StringResources.MenuStrings.GetString(6716);
                        pviewItem.Image = exportLogoImage;

                        // Each profile view gets its own entry. currPviewId is created inside the
                        // loop, so each click handler zooms only to its own view.
                        foreach (ProfileView pview in profileViews)
                        {
                            var currPview = pviewItem.DropDownItems.Add(pview.Name);
                            var currPviewId = new List<ObjectId>();
                            currPviewId.Add(pview.ObjectId);

                            var subMenuItem = currPview;
                            subMenuItem.Click +=
                                delegate { Commands.ZoomToProfileViews(currPviewId); };
                        }

                        wbView1.ContextMenuStrip.Items.Add(pviewItem);
                    }

                    // The recalculation item is not offered under the Elevations design method.
                    if (CurrentDesignMethod != DesignMethod.Elevations)
                    {
                        //Not elevation design
                        var endpointsItem = new ToolStripMenuItem();
                        endpointsItem.Text = StringResources.MenuStrings.GetString(6752);
                        endpointsItem.Name = StringResources.MenuStrings.GetString(6752);
                        endpointsItem.Click += delegate (object itemSender, EventArgs itemArgs) { RecalculateParts(itemSender, itemArgs, wbView1, parts1, partProperties1); };
                        wbView1.ContextMenuStrip.Items.Add(endpointsItem);
                    }
                }

                //Display row context menu if only one cell selected
                if (e.Cancel == false && winSelection.ColumnCount == 1 && winSelection.RowCount == 1)
                {
                    // Row 1 qualifies only under the Elevations design method. Otherwise the row
                    // must be 2 or later.
                    if (winSelection.Row > 1 || CurrentDesignMethod == DesignMethod.Elevations)
                    {
                        //Only if not in top row and there are assoicted parts with the row
                        if (winSelection.Column < SpreadsheetGearFunctions.LabelStartColumn && winSelection.Row + winSelection.RowCount - 1 < fullRange.RowCount)
                        {
                            int row = winSelection.Row;

                            if (winSelection.RowCount == 1 && winSelection.AreaCount == 1)
                            {
                                // The row needs a value in FirstLockedColumn or DepthColumn2
                                // before the row commands are offered.
                                if (wbView1.ActiveWorksheet.Cells[row, SpreadsheetGearFunctions.FirstLockedColumn].Value != null ||
                                    wbView1.ActiveWorksheet.Cells[row, SpreadsheetGearFunctions.DepthColumn2].Value != null)
                                {
                                    // The lock state of DepthColumn2 decides which of the two row
                                    // items is enabled. When it is unlocked, the second item
                                    // (6642) is enabled and the first (6620) disabled; when it is
                                    // locked, this is reversed. index + 1 relies on the 6642 item
                                    // being added directly after the 6620 item.
                                    bool isLocked = wbView1.ActiveWorksheet.Cells[row, SpreadsheetGearFunctions.DepthColumn2].Locked;
                                    var menuItem = wbView1.ContextMenuStrip.Items.Add(StringResources.MenuStrings.GetString(6620)) as ToolStripMenuItem;
                                    menuItem.Name = StringResources.MenuStrings.GetString(6620);
                                    // row is a local copy, so the handler acts on the row that was
                                    // clicked, even if the selection later moves.
                                    menuItem.Click += delegate { OnRowMenuClick(row); };

                                    var menuItemRows = wbView1.ContextMenuStrip.Items.Add(StringResources.MenuStrings.GetString(6642)) as ToolStripMenuItem;
                                    menuItemRows.Name = StringResources.MenuStrings.GetString(6642);
                                    menuItemRows.Click += delegate { OnRowsMenuClick(row); };
                                    int index = wbView1.ContextMenuStrip.Items.IndexOf(menuItem);

                                    if (!isLocked)
                                    {
                                        wbView1.ContextMenuStrip.Items[index + 1].Enabled = true;
                                        wbView1.ContextMenuStrip.Items[index].Enabled = false;
                                    }
                                    else
                                    {
                                        wbView1.ContextMenuStrip.Items[index].Enabled = true;
                                        wbView1.ContextMenuStrip.Items[index + 1].Enabled = false;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
                // Swallow this exception because it has to do with selection range around the time the command is requested
            }
            finally
            {
                // Always runs, so the lock taken at the top is released even after a swallowed
                // exception or an early cancel.
                wbView1.ReleaseLock();
            }
        }

        private void OnStructureRulesChanged(object sender, EventArgs e)
        {
            // The checkbox state is written to the shared user settings as soon as it changes. No
            // separate save step runs here.
            UserSettings.GetInstance().ApplyRulesOnStructures = ApplyStructureRulesBox.Checked;
        }

        private void OnPipeRulesChanged(object sender, EventArgs e)
        {
            UserSettings.GetInstance().ApplyRulesOnPipes = ApplyPipeRulesBox.Checked;
        }

        /// <summary>
        /// Sizes a combo box drop-down to its widest item text, measured with the box's font. If
        /// the current drop-down width is no larger than that text, it grows to the text width.
        /// Otherwise it shrinks back to the box's own width. Example: with DropDownWidth 120 and a
        /// widest item of 150, the width becomes 150; with a widest item of 100, it becomes the box
        /// Width. Items must all be strings, and with no items Max throws
        /// InvalidOperationException.
        /// </summary>
        private void AutoSizeDropDownWidth(object sender, EventArgs e)
        {
            //Handle ComboBox optimal DropDownWidth
            var senderComboBox = (ComboBox)sender;
            var senderComboBoxWidth = senderComboBox.DropDownWidth;
            var itemMaxTextWidth = senderComboBox.Items.Cast<string>().Max(x => TextRenderer.MeasureText(x, senderComboBox.Font).Width);
            if (senderComboBoxWidth <= itemMaxTextWidth)
            {
                senderComboBox.DropDownWidth = itemMaxTextWidth;
            }
            else
            {
                senderComboBox.DropDownWidth = senderComboBox.Width;
            }
        }

        /// <summary>
        /// Returns the profile views that display every selected part, which is the intersection of
        /// each part's view list. Example: part A is shown in views V1 and V2 and part B only in
        /// V2, so consolidated is {V1, V2}, V1 counts 1 of 2 and is dropped, and the result is
        /// [V2]. The method returns null when the selected IDs are null or any step throws. It
        /// returns an empty list when no selected ID matches a part.
        /// </summary>
        private static List<ObjectId> CollectObjectIds(WorkbookView wbView, List<Part> parts, IRange winSelection)
        {
            //Return IDs of profile views shared by all selected parts
            try
            {
                // The amount each part adds to a view's count, so a view's count equals the number
                // of selected parts whose list contains it.
                const int rangeId = 1;
                var consolidated = new ObjectIdCollection();

                var winSelectedPartList = new List<Part>();
                var winSelectedId = new Dictionary<ObjectId, List<ObjectId>>();


                var winSelectedIds = SpreadsheetGearFunctions.GetSelectedPartIds(wbView, parts);

                if (winSelectedIds == null)
                {
                    return null;
                }

                // Selected IDs with no matching Part are skipped, so they do not lower the
                // threshold used below.
                foreach (ObjectId selectedId in winSelectedIds)
                {
                    var selectedIdPart = parts.FirstOrDefault(x => x.ObjectId == selectedId);
                    if (selectedIdPart != null)
                    {
                        winSelectedPartList.Add(selectedIdPart);
                    }
                }


                foreach (var selectedIdPart in winSelectedPartList)
                {
                    if (selectedIdPart != null)
                    {
                        // Views for this part are added once to the union and stored per part,
                        // keyed by the part's ObjectId. If the same part appears twice,
                        // Dictionary.Add throws and the catch returns null.
                        var partIds = Commands.GetProfileViewsDisplayingPart(selectedIdPart);
                        var currentselectedIds = new List<ObjectId>();

                        foreach (ObjectId currentselectedIdPart in partIds)
                        {
                            if (!consolidated.Contains(currentselectedIdPart))
                            {
                                consolidated.Add(currentselectedIdPart);
                            }

                            currentselectedIds.Add(currentselectedIdPart);
                        }

                        winSelectedId.Add(selectedIdPart.ObjectId, currentselectedIds);
                    }
                }

                var validPipeIds = new List<ObjectId>();
                foreach (ObjectId selectedId in consolidated)
                {
                    int validPipeCount = 0;
                    foreach (var keyValuePair in winSelectedId)
                    {
                        // Each part is counted at most once per view, even if its own list repeats
                        // that view.
                        if (keyValuePair.Value.Contains(selectedId))
                        {
                            validPipeCount = validPipeCount + rangeId;
                        }
                    }

                    // The view is kept only if every selected part displays it.
                    if (validPipeCount == winSelectedPartList.Count)
                    {
                        validPipeIds.Add(selectedId);
                    }
                }

                return validPipeIds;
            }
            catch
            {
                return null; // not critical if unable to capture error since it has to do with the selection of cells
            }
        }
    }
}
