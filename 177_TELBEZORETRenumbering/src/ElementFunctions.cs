/*
 * Assigns marks to Revit elements one pick at a time, taking each mark from a sequence the user
 * types into three text boxes. NumberAndLetterElements asks
 * NumberFormatFunctions.FigureOutNumberFormat once which part of the typed text varies. It then
 * loops: the user picks an element, GetMarkParameter finds its mark parameter, the prefix plus the
 * current box texts is written in a transaction, and one box is advanced for the next pick. The
 * text boxes carry the sequence from one pick to the next, and a list of renumbered ids drives an
 * optional prompt when an element is picked twice. Optionally, any element of the same category
 * that already holds the mark about to be written first trades marks with the picked element.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using System.Globalization;

namespace TELBEZO.RET.Renumbering
{
    /// <summary>
    /// Holds only static members: NumberAndLetterElements is the entry point and GetMarkParameter
    /// is its helper.
    /// </summary>
    class ElementFunctions
    {
        /// <summary>
        /// Runs until an exception escapes the pick loop, including the one PickObject raises when
        /// the user cancels. Prefix is put in front of every mark written but never advances.
        /// IncrementBy is used only when the number box is all digits; the other formats step by
        /// one or move to the next string.
        /// </summary>
        static internal void NumberAndLetterElements(Document ThisDocument, string Prefix, TextBox TextBoxNumberElements, decimal IncrementBy, TextBox TextBoxLetterElements, TextBox TextBoxSuffixNumberElements, bool RenumberAllElementsOfSameType, bool IncludeZeroPadding)
        {
            if (ThisDocument == null)
                throw new ArgumentNullException("ThisDocument");

            // Ids of elements whose new mark was committed during this call. It starts empty on
            // each call and is read only by the repeat prompt.
            List<int> RenumberedElements = new List<int>();

            try
            {
                string ErrorMessage = string.Empty;
                // The format is fixed for the whole run. Between picks only the box texts change,
                // and they never change which switch case below runs.
                NumberFormat format = NumberFormatFunctions.FigureOutNumberFormat(
                    TextBoxNumberElements.Text,
                    TextBoxLetterElements.Text,
                    TextBoxSuffixNumberElements.Text,
                    IncludeZeroPadding, ref ErrorMessage);
                // Only an Invalid result that carries a message stops here. Invalid with an empty
                // message means no rule matched, and it falls through: every pick then reaches the
                // switch's default case and shows a dialog instead of writing a mark.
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
                        // PickObject blocks until the user picks. Cancelling throws, and the catch
                        // at the end of this try turns that into leaving the loop.
                        Reference r = Common.CommandData.Application.ActiveUIDocument.Selection.PickObject(ObjectType.Element, "Please pick an element.");

                        Element ele = ThisDocument.GetElement(r);
                        
                        if (ele == null)
                        {
                            TaskDialog.Show("Error", "Element was null.");
                            continue;
                        }

                        // Without a mark parameter there is nothing to write, so the loop goes
                        // back to picking.
                        Parameter param = GetMarkParameter(ele);
                        if (param == null)
                        {
                            TaskDialog.Show("Error", "Failed to get value for parameter 'Mark'.");
                            continue;
                        }

                        // The prompt appears only when the setting is on and this element's mark
                        // was already committed earlier in this call.
                        if (UserSettings.Instance.PromptIfRenumberingMoreThanOnce && RenumberedElements.Contains(ele.Id.IntegerValue))
                        {
                            TaskDialog tskd = new TaskDialog("Are you sure?")
                            {
                                MainInstruction = "Are you sure you want to renumber this item again?",
                                VerificationText = "Do not prompt again for the rest of this session.",
                                CommonButtons = TaskDialogCommonButtons.Yes | TaskDialogCommonButtons.No,
                                DefaultButton = TaskDialogResult.Yes
                            };

                            TaskDialogResult tdr = tskd.Show();
                            // Ticking the verification box clears the setting on the shared
                            // UserSettings instance. Later picks then skip the prompt, even if No
                            // is chosen this time.
                            if (tskd.WasVerificationChecked()) { UserSettings.Instance.PromptIfRenumberingMoreThanOnce = false; }
                            if (tdr == TaskDialogResult.No) { continue; }
                        }

                        // Looks for elements in the picked element's category whose mark already
                        // equals the mark about to be written. Each one is given the picked
                        // element's current mark.
                        if (RenumberAllElementsOfSameType)
                        {
                            // The category id is cast to BuiltInCategory so the collector can
                            // filter by it. WhereElementIsNotElementType keeps placed instances
                            // and drops type elements.
                            BuiltInCategory buic = (BuiltInCategory)ele.Category.Id.IntegerValue;

                            FilteredElementCollector filterCollector = new FilteredElementCollector(ThisDocument);
                            filterCollector.OfCategory(buic).WhereElementIsNotElementType();

                            IList<Element> buWallEles = filterCollector.ToElements();

                            // In four of the five formats this is exactly the newMark written
                            // below. In the format ending with a number, newMark is rebuilt from
                            // the pieces GetPrefix and GetEndOfSequenceNumberAsString return.
                            string PrefixToMatch = Prefix + TextBoxNumberElements.Text + TextBoxLetterElements.Text + TextBoxSuffixNumberElements.Text;
                            foreach (Element ele2 in buWallEles)
                            {
                                Parameter Param2 = GetMarkParameter(ele2);
                                string str = Param2.AsString();
                                // A mark with no value can read as null, so it is compared as an
                                // empty string.
                                str = str == null ? string.Empty : str;

                                if (str.Equals(PrefixToMatch))
                                {
                                    using (Transaction trans = new Transaction(ThisDocument))
                                    {
                                        try
                                        {
                                            if (trans.Start("Renumber All Elements of Same Type") == TransactionStatus.Started)
                                            {
                                                // First step, committed on its own: the matching
                                                // element's mark becomes the text of int.MinValue,
                                                // "-2147483648". When the swap below gives that mark
                                                // to the picked element, the other element no longer
                                                // carries it.
                                                Param2.Set(int.MinValue.ToString(CultureInfo.InvariantCulture));
                                                trans.Commit();
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            // A failure rolls back only this transaction. The swap
                                            // below is still attempted, and the loop moves on.
                                            trans.RollBack();
                                            Common.ManageGeneralException(ex, "Encountered error when renumbering elements of the same type.", null);
                                        }
                                    }

                                    using (Transaction trans = new Transaction(ThisDocument))
                                    {
                                        try
                                        {
                                            if (trans.Start("Renumber All Elements of Same Type") == TransactionStatus.Started)
                                            {
                                                // Example: Prefix "W", boxes giving "3", picked
                                                // element marked W7, another element marked W3. The
                                                // picked element takes W3 and the other takes W7;
                                                // the write further down then sets W3 again.
                                                string temp = param.AsString();
                                                param.Set(str);
                                                Param2.Set(temp);
                                                trans.Commit();
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            trans.RollBack();
                                            Common.ManageGeneralException(ex, "Encountered error when renumbering elements of the same type.", null);
                                        }
                                    }
                                }
                            }
                        }

                        // These locals are reset on each pick. increment defaults to one, and only
                        // the numeric-sequence case changes it.
                        int sequenceLength = 0;
                        string oldMark = string.Empty;
                        int sequenceValue = int.MinValue;
                        string sequenceValueAsString = string.Empty;
                        int increment = 1;

                        // Each case sets oldMark to the mark written now, built from the box texts
                        // before they change, then advances one box so the next pick gets the next
                        // value. The box advances before the transaction, so a failed write still
                        // moves the sequence on.
                        switch (format)
                        {
                            case NumberFormat.NumericSequence:
                                sequenceLength = StringFunctions.GetSequenceLength(TextBoxNumberElements.Text);
                                int lastSequence = int.Parse(TextBoxNumberElements.Text);
                                oldMark = TextBoxNumberElements.Text + TextBoxLetterElements.Text + TextBoxSuffixNumberElements.Text;

                                // Casting the decimal truncates toward zero. An IncrementBy of 2.9
                                // steps by 2, and 0.5 steps by 0, which writes the same mark on
                                // every pick.
                                increment = (int)IncrementBy;

                                // Example: number box "8", IncrementBy 2: this pick writes Prefix
                                // plus "8" and the other boxes, and the box becomes 10 formatted
                                // by IntToString to GetSequenceLength's width.
                                sequenceValue = lastSequence + increment;
                                sequenceValueAsString = StringFunctions.IntToString(sequenceValue, sequenceLength);
                                TextBoxNumberElements.Text = sequenceValueAsString;
                                break;

                            case NumberFormat.SequenceEndsWithNumber:
                                // The number taken from the end of the text is incremented by one,
                                // and the text GetPrefix returns is kept in front of it.
                                // IncrementBy is not used here.
                                string sNumber = StringFunctions.GetEndOfSequenceNumberAsString(TextBoxNumberElements.Text);
                                sequenceLength = StringFunctions.GetSequenceLength(sNumber);
                                string prefix = StringFunctions.GetPrefix(TextBoxNumberElements.Text, sNumber);

                                oldMark = prefix + sNumber + TextBoxLetterElements.Text + TextBoxSuffixNumberElements.Text;

                                sequenceValue = int.Parse(sNumber) + 1;
                                sequenceValueAsString = prefix + StringFunctions.IntToString(sequenceValue, sequenceLength);
                                TextBoxNumberElements.Text = sequenceValueAsString;
                                break;

                            case NumberFormat.SequencesEndsWithLetter:
                                // The letter and suffix boxes are blank here unless zero padding
                                // made the format ignore them; the mark keeps them as typed.
                                oldMark = TextBoxNumberElements.Text + TextBoxLetterElements.Text + TextBoxSuffixNumberElements.Text;
                                // The false argument is the same one the letter-suffix case
                                // passes.
                                sequenceValueAsString = StringFunctions.NextString(TextBoxNumberElements.Text, false);
                                TextBoxNumberElements.Text = sequenceValueAsString;
                                break;

                            case NumberFormat.NumericSuffix:
                                // Numeric suffix: the number and letter boxes stay fixed, and the
                                // suffix box counts up by one at the width GetSequenceLength
                                // reports.
                                sequenceLength = StringFunctions.GetSequenceLength(TextBoxSuffixNumberElements.Text);
                                int lastSequence2 = int.Parse(TextBoxSuffixNumberElements.Text);
                                oldMark = TextBoxNumberElements.Text + TextBoxLetterElements.Text + TextBoxSuffixNumberElements.Text;

                                sequenceValue = lastSequence2 + 1;
                                sequenceValueAsString = StringFunctions.IntToString(sequenceValue, sequenceLength);
                                TextBoxSuffixNumberElements.Text = sequenceValueAsString;
                                break;
                            case NumberFormat.LetterSuffix:
                                // Letter suffix: the mark uses the current suffix, then the suffix
                                // box moves to the string NextString returns.
                                oldMark = TextBoxNumberElements.Text + TextBoxLetterElements.Text + TextBoxSuffixNumberElements.Text;

                                string newSuffix = StringFunctions.NextString(TextBoxSuffixNumberElements.Text, false);
                                TextBoxSuffixNumberElements.Text = newSuffix;
                                break;
                            // Reached for Invalid when it carried no message. continue goes back
                            // to picking without writing anything.
                            default:
                                TaskDialog.Show("Unexpected Value", "Unrecognized NumberFormat value.");
                                continue;
                        }
                        // The mark is committed in its own transaction, separate from any swap
                        // transactions above.
                        using (Transaction trans = new Transaction(ThisDocument))
                        {
                            if (trans.Start("Renumber Element") == TransactionStatus.Started)
                            {
                                try
                                {
                                    string newMark = Prefix + oldMark;
                                    param.Set(newMark);
                                    trans.Commit();
                                    // The id is recorded only after Commit returns, so a failed
                                    // write does not count as a renumbering for the repeat prompt.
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
                        // Any exception from the loop body that no inner catch handles ends the
                        // loop, not only a cancelled pick.
                        KeepGoing = false;
                        //Operation cancelled.
                    }
                }
            }
            catch (Exception ex)
            {
                // Reached only by exceptions raised outside the pick loop, such as while
                // classifying the box texts.
                string message = string.Format("Encountered error in {0}.{1}", AddInRevitCommand.RenumberingElement.ToString(), ex.Message);
                Common.ManageGeneralException(ex, message, null);
            }

            // Runs after the loop ends or after the outer catch, making the same two form calls as
            // the early return above.
            Common.ActiveMainForm.SetBusyState(true);
            Common.ActiveMainForm.SetCancelButtonEnabled(false);
        }

        /// <summary>
        /// Returns the element's built-in mark parameter if it has one, otherwise the parameter
        /// LookupParameter finds by the name "Mark", and null if neither exists. A null element
        /// throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static Parameter GetMarkParameter(Element element)
        {
            if (element == null)
            {
                throw new ArgumentNullException("element");
            }

            Parameter param = element.get_Parameter(BuiltInParameter.ALL_MODEL_MARK);
            if (param == null)
            {
                param = element.LookupParameter("Mark");
            }

            return param;
        }
    }
}
