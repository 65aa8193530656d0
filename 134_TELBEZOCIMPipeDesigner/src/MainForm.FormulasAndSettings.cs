/*
 * Keeps a pipe grid of SpreadsheetGear cells and the main form's settings controls in step with
 * each other and with the Civil 3D drawing. Two row handlers swap which of two columns is the
 * editable value and which is a locked grey formula. The swap keeps the same relation between the
 * row's link value, the bottom alignment of the row above and the two columns. Other handlers zoom
 * to the parts picked in the grid, check names for clashes, size the form to the grid, and load
 * saved user settings into the controls. Each sheet handler takes the workbook lock and releases
 * it in a finally block, so a failure part way through does not leave the lock held.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices;
using SpreadsheetGear;
using SpreadsheetGear.Windows.Forms;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TELBEZO.CIM.PipeDesigner
{
    internal partial class MainForm : Form
    {
        /// <summary>
        /// Makes DepthColumn2 a locked grey formula and FirstLockedColumn an editable white
        /// constant. For row 3 it writes DepthColumn2 = BottomAlignment(row 2) + Link(row 3) −
        /// FirstLocked(row 3), with the plus string taken from Common.GetPlusSign(). For example,
        /// 100 + 5 − 102 = 3. Row 1 has no row above, so it uses Link − FirstLocked. If row 1's
        /// link cell is empty, the formula is left as it was, but the cell is still greyed and
        /// locked.
        /// </summary>
        private static void UpdateLockedRowFormula(object sender, EventArgs e, WorkbookView spreadSheet, int row)
        {
            try
            {
                spreadSheet.GetLock();
                IRange cells = spreadSheet.ActiveWorksheet.Cells;

                IRange calculatedFlowNeeded = cells[row, SpreadsheetGearFunctions.DepthColumn2];
                if (row == 1)
                {
                    if (cells[row, SpreadsheetGearFunctions.LinkColumn].ValueType != SpreadsheetGear.ValueType.Empty)
                    {
                        cells[row, SpreadsheetGearFunctions.DepthColumn2]
                            .Formula = @"=" + cells[row, SpreadsheetGearFunctions.LinkColumn].Address + "-" +
                                       cells[row, SpreadsheetGearFunctions.FirstLockedColumn].Address;
                    }
                }
                else
                {
                    cells[row, SpreadsheetGearFunctions.DepthColumn2].Formula = @"=" +
                                                                                   cells[row - 1, SpreadsheetGearFunctions.BottomAlignmentColumn]
                                                                                       .Address + Common.GetPlusSign() +
                                                                                   cells[row, SpreadsheetGearFunctions.LinkColumn]
                                                                                       .Address + "-" +
                                                                                   cells[row, SpreadsheetGearFunctions.FirstLockedColumn].Address;
                }

                // Locking only matters while the sheet is protected. Protection is switched back
                // on after the other column has been unlocked.
                calculatedFlowNeeded.Interior.Color = Colors.LightGray;
                calculatedFlowNeeded.Locked = true;

                spreadSheet.ActiveWorksheet.Unprotect("Password");

                var currentCell = cells[row, SpreadsheetGearFunctions.FirstLockedColumn];
                currentCell.Locked = false;
                currentCell.Interior.Color = Colors.White;

                // Takes the value FirstLockedColumn currently shows and writes it back as a plain
                // number, so the column no longer depends on other cells. The cast throws if the
                // cell does not hold a number. That exception is swallowed, and the finally block
                // still re-protects the sheet.
                var value = (double)cells[row, SpreadsheetGearFunctions.FirstLockedColumn].Value;
                currentCell.ClearComments();
                cells[row, SpreadsheetGearFunctions.FirstLockedColumn].Formula = value.ToString();
                spreadSheet.ActiveWorksheet.Protect("Password");
            }
            catch
            {
            }
            finally
            {
                // Runs on every path, so the sheet ends up protected even if an exception came
                // after Unprotect.
                spreadSheet.ActiveWorksheet.ProtectContents = true;
                spreadSheet.ReleaseLock();
            }
        }

        /// <summary>
        /// Does the reverse of UpdateLockedRowFormula: FirstLockedColumn becomes the locked formula
        /// and DepthColumn2 becomes an editable constant. The relation is the same, solved for the
        /// other cell: FirstLocked = BottomAlignment(previous row) + Link − DepthColumn2. With 100,
        /// 5 and 3 this gives back 102.
        /// </summary>
        private static void RecalculateRowFormula(object sender, EventArgs e, WorkbookView spreadSheet, int row)
        {
            try
            {
                spreadSheet.GetLock();
                IRange cells = spreadSheet.ActiveWorksheet.Cells;

                spreadSheet.ActiveWorksheet.Unprotect("Password");

                var currentCell = cells[row, SpreadsheetGearFunctions.DepthColumn2];

                currentCell.Locked = false;
                currentCell.Interior.Color = Colors.White;

                // Read before DepthColumn2 is cleared below; reading it afterwards would give an
                // empty cell. Rounding half away from zero to 8 places drops floating noise before
                // the value is stored as a constant.
                var currentValue = SpreadsheetGearFunctions.RoundHalfAway((double)cells[row, SpreadsheetGearFunctions.DepthColumn2].Value, 8);
                var calculatedFlowNeeded = cells[row, SpreadsheetGearFunctions.FirstLockedColumn];

                if (row == 1)
                {
                    if (cells[row, SpreadsheetGearFunctions.LinkColumn].ValueType != SpreadsheetGear.ValueType.Empty)
                    {
                        cells[row, SpreadsheetGearFunctions.FirstLockedColumn].Formula = @"=" +
                                                       cells[row, SpreadsheetGearFunctions.LinkColumn].Address +
                                                       @"-" +
                                                       cells[row, SpreadsheetGearFunctions.DepthColumn2]
                                                           .Address;
                    }
                }
                else
                {
                    cells[row, SpreadsheetGearFunctions.FirstLockedColumn].Formula = @"=" +
                                                                                               cells[row - 1, SpreadsheetGearFunctions.BottomAlignmentColumn].Address +
                                                                                               Common.GetPlusSign() +
                                                                                               cells[row, SpreadsheetGearFunctions.LinkColumn].Address +
                                                                                               @"-" +
                                                                                               cells[row, SpreadsheetGearFunctions.DepthColumn2].Address;
                }

                calculatedFlowNeeded.Interior.Color = Colors.LightGray;
                calculatedFlowNeeded.Locked = true;

                // Clears the formula first, then writes the rounded number as text, so the cell
                // keeps a constant and not a reference.
                cells[row, SpreadsheetGearFunctions.DepthColumn2].ClearContents();
                cells[row, SpreadsheetGearFunctions.DepthColumn2].Formula = currentValue.ToString();
                spreadSheet.ActiveWorksheet.Protect("Password");

            }
            catch
            { }
            finally
            {
                spreadSheet.ActiveWorksheet.ProtectContents = true;
                spreadSheet.ReleaseLock();
            }
        }


        /// <summary>
        /// Asks SpreadsheetGearFunctions.GetSelectedPartIds for the parts matching the grid
        /// selection and zooms the profile view to them. invalidLabels is passed through to the
        /// zoom command. Any exception is reported through Common.HandleException and not rethrown.
        /// </summary>
        private static void RunCommandOnSelectedParts(object number, EventArgs e, WorkbookView spreadSheet,
            List<Part> officalPipeParts, List<ObjectId> invalidLabels)
        {
            try
            {
                Commands.ZoomToProfileViewParts(
                    SpreadsheetGearFunctions.GetSelectedPartIds(spreadSheet, officalPipeParts), invalidLabels);
            }
            catch (Exception ex)
            {
               Common.HandleException(ex, "Unable to run the command on the selected parts.", null);
            }

        }

        /// <summary>
        /// Zooms to the entities of the selected parts. It skips the call when nothing is selected,
        /// so an empty selection does nothing.
        /// </summary>
        private static void ProcessSelectedParts(object number, EventArgs e, WorkbookView spreadSheet,
            List<Part> officalPipeParts)
        {
            try
            {
                var listOfLabelsToRemove = SpreadsheetGearFunctions.GetSelectedPartIds(spreadSheet, officalPipeParts);
                if (listOfLabelsToRemove.Count > 0)
                {
                    Commands.ZoomToEntities(listOfLabelsToRemove);
                }
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, "Unable to process the selected parts.", null);
            }

        }

        /// <summary>
        /// Returns false when CurrentPartProperties is null. Otherwise it checks each item's name
        /// against its own part, which is found in CivilParts by matching the item's ViewName.
        /// First throws if no part has that name, and nothing here catches it. It stops at the
        /// first clash, so at most one warning box is shown per call.
        /// </summary>
        private bool ValidateUniqueNames()
        {
            var validationPassed = true;
            if (CurrentPartProperties != null)
            {
                foreach (var dataItem in CurrentPartProperties)
                {
                    if (HasDuplicateName(dataItem.GetPartName(), CivilParts.First(x => x.Name.Equals(dataItem.ViewName))))
                    {
                        MessageBox.Show(@"Structure name: "
                            + dataItem.GetPartName()
                            + @" already exists in an existing view in the document.", @"Name Already Exists In Document",
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        validationPassed = false;
                        return validationPassed;
                    }
                }
            }
            else
            {
                validationPassed = false;
            }
            return validationPassed;
        }


        /// <summary>
        /// A name clashes only if it differs from the part's current name and some entry in
        /// allParts already has it. Keeping a part's own name therefore never counts: "A" against a
        /// part named "A" returns false even though allParts contains "A". Any exception, such as a
        /// null name, gives false.
        /// </summary>
        private bool HasDuplicateName(string newName, Part existingPart)
        {
            var result = false;
            try
            {
                if (!existingPart.Name.Equals(newName))
                {
                    if (allParts.Any(x => x.Name.Equals(newName)))
                    {
                        result = true;
                    }
                }

            }
            catch
            {
                result = false;
            }
            return result;
        }



        /// <summary>
        /// Works out a form size from the grid, but applies it only when opening the window and
        /// only if the user has not chosen to remember the last size and position. The form
        /// parameter is not used; the sizes are set on this instance.
        /// </summary>
        private void ResizeToContent(MainForm form, bool openWindow = false)
        {
            try
            {
                LockedWorkbookView.ActiveWorkbookSet.GetLock();

                double totalHeight = 0;
                double totalWidth = 0;
                var cells = LockedWorkbookView.ActiveWorkbook.ActiveWorksheet.UsedRange;
                var cell = LockedWorkbookView.ActiveWorkbook.ActiveWorksheet.Cells;
                // RowCount comes from the used range; rows are summed from index 0 and capped at
                // 12, so larger grids scroll instead of growing the form.
                var lastRow = cells.RowCount;

                //max 12 rows
                if (cells.RowCount > 12)
                {
                    lastRow = 12;
                }

                for (var rowNumber = 0; rowNumber < lastRow; rowNumber++) //Note that cells are indexed: [row,column]
                {
                    var currentCell = cell[rowNumber, 0];
                    totalHeight += currentCell.Height;
                }

                var LAST_COLUMN = 24;
                // Width is the sum of the first 24 column widths, measured on row 1.
                for (var columnNumber = 0; columnNumber < LAST_COLUMN; columnNumber++) //Note that cells are indexed: [row,column]
                {
                    var currentCell = cell[1, columnNumber];
                    totalWidth += currentCell.Width;
                }

                int newFormHeight;
                int newFormWidth;

                if (cells.RowCount > 12)
                {
                    // Grid size is scaled by 4/3, plus fixed margins. For example, a total height
                    // of 300 gives 400 + 307 = 707. The two branches differ only in width, by 5
                    // more when rows were capped.
                    newFormHeight = (int)(totalHeight * 4 / 3) + 5 + 295 + 5 + 2;
                    newFormWidth = (int)(totalWidth * 4 / 3) + 20 + 35 + 5 + 2;
                }
                else
                {
                    newFormHeight = (int)(totalHeight * 4 / 3) + 5 + 295 + 5 + 2;
                    newFormWidth = (int)(totalWidth * 4 / 3) + 20 + 30 + 5 + 2;
                }

                if (!UserSettings.GetInstance().RememberLastWindowSizeAndPosition)
                {
                    if (openWindow)
                    {
                        Height = newFormHeight;
                        Width = newFormWidth;
                    }
                }
            }
            catch
            {
            }
            finally
            {
                LockedWorkbookView.ActiveWorkbookSet.ReleaseLock();
            }
        }

        /// <summary>
        /// Copies the saved user settings into the form and its controls. isLoadingSettings is true
        /// for the whole load, and the outer finally clears it along with suppressEvents whatever
        /// happens. If any step throws, the inner catch puts the controls back to a fixed set of
        /// defaults.
        /// </summary>
        private void LoadSettingsIntoControls()
        {
            try
            {
                try
                {
                    isLoadingSettings = true;
                    if (UserSettings.GetInstance().RememberLastWindowSizeAndPosition)
                    {
                        // With a single screen, a saved position that is fully off the working
                        // area horizontally is replaced by (200, 200). For example, with a width
                        // of 1920, X = 2500 resets, and so does X = −900 with a saved width of
                        // 800, since −900 + 800 < 0.
                        if (Screen.AllScreens.Length == 1 && Screen.PrimaryScreen != null && (UserSettings.GetInstance().MainFormWindowPosition.X > Screen.PrimaryScreen.WorkingArea.Width || UserSettings.GetInstance().MainFormWindowPosition.X + UserSettings.GetInstance().MainFormWindowSize.Width < 0))
                        {
                            Location = new Point(200, 200);
                        }
                        else
                        {
                            // A saved position or size of all zeros counts as never saved, and the
                            // current value is kept.
                            if (UserSettings.GetInstance().MainFormWindowPosition.X != 0 || UserSettings.GetInstance().MainFormWindowPosition.Y != 0)
                            {
                                Location = UserSettings.GetInstance().MainFormWindowPosition;
                            }

                            if (UserSettings.GetInstance().MainFormWindowSize.Width != 0 || UserSettings.GetInstance().MainFormWindowSize.Height != 0)
                            {
                                Size = UserSettings.GetInstance().MainFormWindowSize;
                            }
                        }
                    }
                    else
                    {
                        Location = new Point(200, 200);
                    }

                    CheckRuleViolations = UserSettings.GetInstance().CheckRuleViolations;

                    ApplyStructureRulesBox.Checked = UserSettings.GetInstance().ApplyRulesOnStructures;

                    ApplyPipeRulesBox.Checked = UserSettings.GetInstance().ApplyRulesOnPipes;

                    decimal cover;
                    // Parses the value's own text form to confirm it is a valid decimal; if not,
                    // it falls back to 4.0 before the value is shown.
                    if (!decimal.TryParse(UserSettings.GetInstance().CoverSettings.MinCover.ToString(), out cover))
                    {
                        UserSettings.GetInstance().CoverSettings.MinCover = 4.0m;
                    }
                    MinCoverTextBox.Text = UserSettings.GetInstance().CoverSettings.MinCover.ToString();

                    // Held true only while the method combo boxes and the up-down values are set.
                    suppressEvents = true;

                    if (UserSettings.GetInstance().SelectedStructureMethod == StructureMethod.StructureInvert)
                    {
                        StructMethodText.SelectedItem = "Invert";
                        SelectedStructureMethod = StructureMethod.StructureInvert;
                    }
                    else
                    {
                        StructMethodText.SelectedItem = "Sump";
                        SelectedStructureMethod = StructureMethod.StructureSump;
                    }

                    // Any value other than Crown or Top falls back to Invert, both in the combo
                    // box and in PipeSetting.
                    if (UserSettings.GetInstance().SelectedPipeMethod == PipeMethod.PipeInvert)
                    {
                        PipeMethodText.SelectedItem = "Invert";
                        PipeSetting = PipeMethod.PipeInvert;
                    }
                    else if (UserSettings.GetInstance().SelectedPipeMethod == PipeMethod.PipeCrown)
                    {
                        PipeMethodText.SelectedItem = "Crown";
                        PipeSetting = PipeMethod.PipeCrown;
                    }
                    else if (UserSettings.GetInstance().SelectedPipeMethod == PipeMethod.PipeTop)
                    {
                        PipeMethodText.SelectedItem = "Top";
                        PipeSetting = PipeMethod.PipeTop;
                    }
                    else
                    {
                        PipeMethodText.SelectedItem = "Invert";
                        PipeSetting = PipeMethod.PipeInvert;
                    }

                    if (UserSettings.GetInstance().SelectedConstantMethod == ConstantMethod.DropConstant)
                    {
                        SelectConstantMethodDropConstantButton.Checked = true;
                        SelectConstantMethodFactorConstantButton.Checked = false;
                    }
                    else if (UserSettings.GetInstance().SelectedConstantMethod == ConstantMethod.FactorConstant)
                    {
                        SelectConstantMethodDropConstantButton.Checked = false;
                        SelectConstantMethodFactorConstantButton.Checked = true;
                    }
                    else
                    {
                        SelectConstantMethodDropConstantButton.Checked = true;
                        SelectConstantMethodFactorConstantButton.Checked = false;
                    }

                    // NumericUpDown throws if a saved value lies outside its Minimum/Maximum; that
                    // sends control to the catch below, which resets all controls to defaults.
                    DropUpDown.Value = UserSettings.GetInstance().DropConstant;
                    FactorUpDown.Value = UserSettings.GetInstance().FactorConstant;

                    // Cleared before the design-method radio buttons are set, so anything that
                    // checks suppressEvents sees false for those changes.
                    suppressEvents = false;

                    // The crowns and default branches enable the constant-method, priority and
                    // rule controls; the Elevations branch checks the slope radio button and
                    // disables them.
                    if (UserSettings.GetInstance().SelectedDesignMethod == DesignMethod.SlopesMatchCrowns)
                    {
                        SelectRadioButton_Elevation.Checked = true;
                        PipeSlopeSelectRadioButton.Checked = false;
                        _PipeOfElevationsSpecified.Checked = false;
                        _PipeOfElevationsSpecifiedRadioButton.Checked = true;
                        ConstantMethodButton.Enabled = CMText.Enabled = _priorityOfApplicationLabel.Enabled = true;
                        PriorityOfApplicationButton.Enabled = ApplyStructureRulesBox.Enabled = ApplyPipeRulesBox.Enabled = true;
                    }
                    else if (UserSettings.GetInstance().SelectedDesignMethod == DesignMethod.Elevations)
                    {
                        SelectRadioButton_Elevation.Checked = false;
                        PipeSlopeSelectRadioButton.Checked = true;
                        _PipeOfElevationsSpecifiedRadioButton.Checked = false;
                        _PipeOfElevationsSpecified.Checked = true;
                        ConstantMethodButton.Enabled = CMText.Enabled = _priorityOfApplicationLabel.Enabled = false;
                        PriorityOfApplicationButton.Enabled = ApplyStructureRulesBox.Enabled = ApplyPipeRulesBox.Enabled = false;
                    }
                    else
                    {
                        //Select Slope Match Inverts as the default behaviour:
                        SelectRadioButton_Elevation.Checked = true;
                        PipeSlopeSelectRadioButton.Checked = false;
                        _PipeOfElevationsSpecified.Checked = false;
                        _PipeOfElevationsSpecified.Checked = true;
                        _PipeOfElevationsSpecifiedRadioButton.Checked = false;
                        ConstantMethodButton.Enabled = CMText.Enabled = _priorityOfApplicationLabel.Enabled = true;
                        PriorityOfApplicationButton.Enabled = ApplyStructureRulesBox.Enabled = ApplyPipeRulesBox.Enabled = true;
                    }
                }
                catch
                {
                    //Select Slope Match Inverts as the default behaviour:

                    UserSettings.GetInstance().SelectedDesignMethod = DesignMethod.SlopesMatchInverts;
                    // Fallback values: drop constant 0.1, factor constant 0.8, Sump structures,
                    // Invert pipes and rule checking on. The design method is also written back to
                    // the saved settings.
                    SelectRadioButton_Elevation.Checked = true;
                    PipeSlopeSelectRadioButton.Checked = false;
                    _PipeOfElevationsSpecified.Checked = false;
                    _PipeOfElevationsSpecified.Checked = true;
                    _PipeOfElevationsSpecifiedRadioButton.Checked = false;
                    SelectConstantMethodDropConstantButton.Checked = true;
                    SelectConstantMethodFactorConstantButton.Checked = false;
                    DropUpDown.Value = 1 / (decimal)10.0;
                    FactorUpDown.Value = 4 / (decimal)5.0;
                    StructMethodText.SelectedItem = "Sump";
                    PipeMethodText.SelectedItem = "Invert";
                    CheckRuleViolations = true;
                    ConstantMethodButton.Enabled = CMText.Enabled = _priorityOfApplicationLabel.Enabled = true;
                    PriorityOfApplicationButton.Enabled = ApplyStructureRulesBox.Enabled = ApplyPipeRulesBox.Enabled = true;
                }
            }
            finally
            {
                // Runs even if the catch block itself throws, so neither flag stays set after
                // loading.
                suppressEvents = false;
                isLoadingSettings = false;
            }
        }
    }
}
