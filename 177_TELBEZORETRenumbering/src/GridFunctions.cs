/*
 * Renumbers grid names one pick at a time, following the same loop as the element version but
 * reading and writing each grid's DATUM_TEXT parameter. The three boxes go to
 * FigureOutNumberFormat as start, letter and suffix text, so the horizontal box plays the letter
 * role. GridSelectionFilter limits picks to grids. Each pick writes the prefix and the current box
 * texts, then advances one box. An optional pass first trades names with any grid that already
 * holds the name about to be written.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using TELBEZO;
using System.Globalization;

namespace TELBEZO.RET.Renumbering
{
    class GridFunctions
    {
        /// <summary>
        /// No increment is taken here: numeric sequences always step by one. lowercase affects only
        /// a start text that ends with a letter, through NextString.
        /// </summary>
        static internal void NumberAndLetterGrid(Document doc, string Prefix, TextBox TextBoxNumberVerticalGrids, TextBox TextBoxNumberHorizontalGrids, TextBox TextBoxSuffixNumberGrids, bool RenumberAllSameType, bool IncludeZeroPadding, bool lowercase)
        {
            if (doc == null)
                throw new ArgumentNullException("doc");

            // Ids of grids renamed during this call, read only by the repeat prompt.
            List<int> RenumberedElements = new List<int>();

            try
            {
                string ErrorMessage = string.Empty;
                NumberFormat format = NumberFormatFunctions.FigureOutNumberFormat(
                    TextBoxNumberVerticalGrids.Text,
                    TextBoxNumberHorizontalGrids.Text,
                    TextBoxSuffixNumberGrids.Text,
                    IncludeZeroPadding, ref ErrorMessage); 
                // Invalid with an empty message does not stop here, and every pick then hits the
                // default case below.
                if (format == NumberFormat.Invalid && !string.IsNullOrWhiteSpace(ErrorMessage))
				{
                    TaskDialog.Show("Error", ErrorMessage);
                    Common.ActiveMainForm.SetBusyState(true);
                    Common.ActiveMainForm.SetCancelButtonEnabled(false);
                    return;
                }

                bool KeepGoing = true;
                while (KeepGoing)
                {
                    try
                    {
                        // GridSelectionFilter rejects non-grid elements while picking. Cancelling
                        // throws, and the catch at the end of this try turns that into leaving the
                        // loop.
                        Reference r = Common.CommandData.Application.ActiveUIDocument.Selection.PickObject(ObjectType.Element, new GridSelectionFilter(), "Please pick a grid bubble.");

                        Element ele = doc.GetElement(r);
                        if (ele == null)
                        {
                            TaskDialog.Show("Error", "Grid was null.");
                            continue;
                        }

                        // Prompts only for grids renamed earlier in this call while the setting is
                        // on. Ticking the box turns the setting off for the remaining picks.
                        if (UserSettings.Instance.PromptIfRenumberingMoreThanOnce && RenumberedElements.Contains(ele.Id.IntegerValue))
                        {
                            TaskDialog tskd = new TaskDialog("Are you sure?")
                            {
                                MainInstruction = "Are you sure you want to renumber this item again?",
                                VerificationText = "Do not prompt again for the rest of this session.",
                                CommonButtons = TaskDialogCommonButtons.Yes | TaskDialogCommonButtons.No,
                                DefaultButton = TaskDialogResult.Yes
                            };

                            var tdr = tskd.Show();
                            if (tskd.WasVerificationChecked()) { UserSettings.Instance.PromptIfRenumberingMoreThanOnce = false; }
                            if (tdr == TaskDialogResult.No) { continue; }
                        }

                        // Scans every grid in the document for a name equal to the one about to be
                        // written.
                        if (RenumberAllSameType)
                        {
                            FilteredElementCollector filterCollector = new FilteredElementCollector(doc);
                            filterCollector.OfCategory(BuiltInCategory.OST_Grids).WhereElementIsNotElementType();

                            IList<Element> buWallEles = filterCollector.ToElements();

                            // This matches newMark below exactly for every format except the one
                            // ending in a number, where newMark is rebuilt from GetPrefix and the
                            // trailing number.
                            string PrefixToMatch = Prefix + TextBoxNumberVerticalGrids.Text + TextBoxNumberHorizontalGrids.Text + TextBoxSuffixNumberGrids.Text;
                            foreach (Element ele2 in buWallEles)
                            {
                                // DATUM_TEXT holds the grid's name.
                                string str = ele2.get_Parameter(BuiltInParameter.DATUM_TEXT).AsString();

                                if (str.Equals(PrefixToMatch))
                                {
                                    using (Transaction trans = new Transaction(doc))
                                    {
                                        try
                                        {
                                            if (trans.Start("Renumber All Elements of Same Type") == TransactionStatus.Started)
                                            {
                                                // The matching grid first gets the text of
                                                // int.MinValue in its own committed transaction, so
                                                // its old name is free before the picked grid takes
                                                // it.
                                                ele2.get_Parameter(BuiltInParameter.DATUM_TEXT).Set(int.MinValue.ToString(CultureInfo.InvariantCulture));
                                                trans.Commit();
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            // Rolls back only this step. The swap below is still
                                            // attempted.
                                            trans.RollBack();
                                            Common.ManageGeneralException(ex, "Encountered error when renumbering grids of the same type.", null);
                                        }
                                    }

                                    using (Transaction trans = new Transaction(doc))
                                    {
                                        try
                                        {
                                            if (trans.Start("Renumber All Elements of Same Type") == TransactionStatus.Started)
                                            {
                                                // temp keeps the picked grid's current name.
                                                // Example: picked grid named 5, boxes giving 2,
                                                // another grid named 2. Afterwards that other grid
                                                // is 5 and the picked grid is 2.
                                                string temp = ele.get_Parameter(BuiltInParameter.DATUM_TEXT).AsString();
                                                ele.get_Parameter(BuiltInParameter.DATUM_TEXT).Set(str);
                                                ele2.get_Parameter(BuiltInParameter.DATUM_TEXT).Set(temp);
                                                trans.Commit();
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            trans.RollBack();
                                            Common.ManageGeneralException(ex, "Encountered error when renumbering grids of the same type.", null);
                                        }
                                    }
                                }
                            }
                        }
                        // Fresh locals on every pick. sequenceValue starts at int.MinValue but is
                        // set before use in every case that reads it.
                        int sequenceLength = 0;
                        string oldMark = string.Empty;
                        int sequenceValue = int.MinValue;
                        string sequenceValueAsString = string.Empty;
                        // Each case builds the name from the box texts before they change, then
                        // advances one box for the next pick. The box moves before the write
                        // below, so a failed write still uses up that value.
                        switch (format)
                        {
                            case NumberFormat.NumericSequence:
                                sequenceLength = StringFunctions.GetSequenceLength(TextBoxNumberVerticalGrids.Text);
                                // Example: vertical box "1": this pick writes "1" plus the other
                                // boxes, and the box becomes 2 formatted by IntToString to
                                // GetSequenceLength's width.
                                int lastSequence = int.Parse(TextBoxNumberVerticalGrids.Text);
                                oldMark = TextBoxNumberVerticalGrids.Text + TextBoxNumberHorizontalGrids.Text + TextBoxSuffixNumberGrids.Text;

                                sequenceValue = lastSequence + 1;
                                sequenceValueAsString = StringFunctions.IntToString(sequenceValue, sequenceLength);
                                TextBoxNumberVerticalGrids.Text = sequenceValueAsString;
                                break;

                            case NumberFormat.SequenceEndsWithNumber:
                                // The trailing number goes up by one, and the text GetPrefix
                                // returns stays in front of it.
                                string sNumber = StringFunctions.GetEndOfSequenceNumberAsString(TextBoxNumberVerticalGrids.Text);
                                sequenceLength = StringFunctions.GetSequenceLength(sNumber);
                                string prefix = StringFunctions.GetPrefix(TextBoxNumberVerticalGrids.Text, sNumber);
                                oldMark = prefix + sNumber + TextBoxNumberHorizontalGrids.Text + TextBoxSuffixNumberGrids.Text;

                                sequenceValue = int.Parse(sNumber) + 1;
                                sequenceValueAsString = prefix + StringFunctions.IntToString(sequenceValue, sequenceLength);
                                TextBoxNumberVerticalGrids.Text = sequenceValueAsString;
                                break;

                            case NumberFormat.SequencesEndsWithLetter:
                                oldMark = TextBoxNumberVerticalGrids.Text + TextBoxNumberHorizontalGrids.Text + TextBoxSuffixNumberGrids.Text;
                                // Only this case passes the lowercase flag to NextString. The
                                // letter-suffix case below always passes false.
                                sequenceValueAsString = StringFunctions.NextString(TextBoxNumberVerticalGrids.Text, lowercase);
                                TextBoxNumberVerticalGrids.Text = sequenceValueAsString;
                                break;

                            case NumberFormat.NumericSuffix:
                                // Numeric suffix: the first two boxes stay fixed, and the suffix
                                // box counts up by one.
                                sequenceLength = StringFunctions.GetSequenceLength(TextBoxSuffixNumberGrids.Text);
                                int lastSequence2 = int.Parse(TextBoxSuffixNumberGrids.Text);
                                oldMark = TextBoxNumberVerticalGrids.Text + TextBoxNumberHorizontalGrids.Text + TextBoxSuffixNumberGrids.Text;

                                sequenceValue = lastSequence2 + 1;
                                sequenceValueAsString = StringFunctions.IntToString(sequenceValue, sequenceLength);
                                TextBoxSuffixNumberGrids.Text = sequenceValueAsString;
                                break;
                            case NumberFormat.LetterSuffix:
                                // Letter suffix: the current suffix is used now, and the box moves
                                // to the string NextString returns.
                                oldMark = TextBoxNumberVerticalGrids.Text + TextBoxNumberHorizontalGrids.Text + TextBoxSuffixNumberGrids.Text;

                                string newSuffix = StringFunctions.NextString(TextBoxSuffixNumberGrids.Text, false);
                                TextBoxSuffixNumberGrids.Text = newSuffix;
                                break;
                            // Reached for Invalid. Shows a dialog and returns to picking without
                            // renaming.
                            default:
                                TaskDialog.Show("Unexpected Value", "Unrecognized NumberFormat value.");
                                continue;
                        }
                        // The rename is committed in its own transaction, after any swap
                        // transactions above.
                        using (Transaction trans = new Transaction(doc))
                        {
                            if (trans.Start("Renumber Grid") == TransactionStatus.Started)
                            {
                                try
                                {
                                    string newMark = Prefix + oldMark;
                                    ele.get_Parameter(BuiltInParameter.DATUM_TEXT).Set(newMark);
                                    trans.Commit();
                                    // Recorded only after a successful commit, so a failed rename
                                    // never triggers the repeat prompt.
                                    RenumberedElements.Add(ele.Id.IntegerValue);
                                }
                                catch (Exception ex)
                                {
                                    trans.RollBack();
                                    Common.ManageGeneralException(ex, "Encountered error when writing new mark to parameter.", null);
                                }
                            }
                        }
                    }
                    catch
                    {
                        // Any exception not handled inside the loop body ends the loop, not only a
                        // cancelled pick.
                        KeepGoing = false;
                        //Operation cancelled.
                    }
                }
            }
            catch (Exception ex)
            {
                // Reached only by exceptions raised outside the pick loop.
                string message = string.Format("Encountered error in {0}.{1}", AddInRevitCommand.RenumberGrid.ToString(), ex.Message);
                Common.ManageGeneralException(ex, message, null);
            }

            // Runs on every path that does not return early, matching the calls made on the early
            // return.
            Common.ActiveMainForm.SetBusyState(true);
            Common.ActiveMainForm.SetCancelButtonEnabled(false);
        }
    }

    /// <summary>
    /// Picking filter that accepts only elements whose category id is the grids category; a null
    /// element is rejected.
    /// </summary>
    internal class GridSelectionFilter : ISelectionFilter
	{
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool AllowElement(Element element)
		{
			if(element != null && element.Category.Id.IntegerValue == (int)BuiltInCategory.OST_Grids)
				return true;
			
			return false;
			
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool AllowReference(Reference refer, XYZ point)
		{
			// Every reference passes, so only AllowElement does the filtering.
			return true;
		}
	}
}
