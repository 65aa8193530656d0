/*
 * Runs an interactive renumbering session for rooms, areas or spaces. It first works out a number
 * format from the prefix, additional prefix and suffix text boxes. Then, pick after pick, it
 * writes the current number to the chosen element and advances one of the text boxes. Those boxes
 * therefore carry the running counter between picks and show the next number on the form. With
 * isSequenceAll, an element already holding the number about to be assigned first swaps numbers
 * with the picked element. Analytics are marked finished and not failed on every exit path.
 */
#region Namespaces

using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;

#endregion

namespace TELBEZO.RET.Renumbering
{
  using System.Runtime.CompilerServices;

  internal class RASFunctions
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void RenumberElementsFromAnchor(Document doc, string addToValue, TextBox tbPrefix, decimal nudAsStart, TextBox tbAditionalPrefix, TextBox tbSuffix, bool isSequenceAll, bool isSetMatching, RoomAreaSpace roomAreaSpace)
    {
      if (doc == null)
      {
        throw new ArgumentNullException(EncodedStrings.Get(98));
      }

      // keep track of renumbered elements
      List<int> idsOfRenumbered = new List<int>();

      // The outer handler logs anything thrown outside the picking loop, such as a failure during
      // format detection.
      try
      {
        string errorMessage = string.Empty;
        // The format decides which box holds the counter and how it advances below. The boxes are
        // read here once for detection, but they are read again on every pick because each pick
        // rewrites one of them.
        NumberFormat startFormat = NumberFormatFunctions.FigureOutNumberFormat(tbPrefix.Text, tbAditionalPrefix.Text, tbSuffix.Text, new bool?(isSetMatching), ref errorMessage, false);

        // Both conditions are needed to stop here. An Invalid format with no message does not
        // return; it reaches the default case of the format switch on every pick, which shows a
        // dialog and skips renumbering.
        if (startFormat == NumberFormat.Invalid && !string.IsNullOrWhiteSpace(errorMessage))
        {
          string beginWith = string.Empty;
          switch (roomAreaSpace)
          {
            case RoomAreaSpace.Room:
              beginWith = EncodedStrings.Get(5786);
              break;
            case RoomAreaSpace.Area:
              beginWith = EncodedStrings.Get(5798);
              break;
            case RoomAreaSpace.Space:
              beginWith = EncodedStrings.Get(5810);
              break;
            default:
              beginWith = EncodedStrings.Get(5824);
              break;
          }

          TaskDialog.Show(string.Format(EncodedStrings.Get(5836), beginWith), errorMessage);
          // The early return reports the command exactly as the normal exit does: finished and not
          // failed.
          Common.Analytics.SetAnalyticsCommandFinished(true);
          Common.Analytics.SetAnalyticsCommandFailed(false);

          return;
        }

        bool isPicking = true;

        try
        {
          // isPicking is only cleared in the catch below, so the loop ends only when an exception
          // leaves its body, for example the one PickObject raises when the user cancels the pick.
          while (isPicking)
          {
            UIDocument revitDocument = Common.CommandData.Application.ActiveUIDocument;
            Selection sel = revitDocument.Selection;
            Reference r = null;
            string elementType = string.Empty;

            // Each kind gets its own selection filter and prompt, plus the display name that the
            // messages below format in.
            switch (roomAreaSpace)
            {
              case RoomAreaSpace.Room:
                r = sel.PickObject(ObjectType.Element, new RoomSelectionFilter(), EncodedStrings.Get(5890));
                elementType = EncodedStrings.Get(6002);
                break;
              case RoomAreaSpace.Area:
                r = sel.PickObject(ObjectType.Element, new AreaSelectionFilter(), EncodedStrings.Get(6014));
                elementType = EncodedStrings.Get(6126);
                break;
              case RoomAreaSpace.Space:
                r = sel.PickObject(ObjectType.Element, new SpaceSelectionFilter(), EncodedStrings.Get(6138));
                elementType = EncodedStrings.Get(6252);
                break;
            }

            Element oRoom = doc.GetElement(r);

            // A missing element only shows a message; the loop then asks for another pick.
            if (oRoom == null)
            {
              TaskDialog.Show(EncodedStrings.Get(238), string.Format(EncodedStrings.Get(6266), elementType));
            }
            else
            {
              //if selection contains room numbers that have already been renumbered, then send warning to user.
              if (UserSettings.Instance.PromptIfRenumberingMoreThanOnce && idsOfRenumbered.Contains(oRoom.Id.IntegerValue))
              {
                TaskDialog renumberMultipleSelectDlg = new TaskDialog(string.Format(EncodedStrings.Get(6342), elementType))
                  {
                    MainInstruction = string.Format(EncodedStrings.Get(6390), elementType),
                    VerificationText = EncodedStrings.Get(3318),
                    CommonButtons = TaskDialogCommonButtons.Yes | TaskDialogCommonButtons.No,
                    DefaultButton = TaskDialogResult.Yes
                  };

                TaskDialogResult renumberAnswer = renumberMultipleSelectDlg.Show();
                // Ticking the verification box switches the repeat prompt off in UserSettings,
                // whatever the answer was.
                bool isAskAgain = renumberMultipleSelectDlg.WasVerificationChecked();

                if (isAskAgain)
                {
                  UserSettings.Instance.PromptIfRenumberingMoreThanOnce = false;
                }

                if (renumberAnswer == TaskDialogResult.No)
                {
                  // Answering No skips this element entirely and goes back to picking.
                  continue;
                }
              }

              IList<Element> ilRooms = new List<Element>();
              // trans1 is the working variable for both the swap transactions and the renumbering
              // transaction, while the extraTransaction and trans2 aliases are the ones disposed
              // in the finally blocks.
              Transaction trans1 = null;

              if (isSequenceAll)
              {
                FilteredElementCollector collector = new FilteredElementCollector(doc);

                switch (roomAreaSpace)
                {
                  case RoomAreaSpace.Room:
                    collector.WherePasses(new RoomFilter());
                    ilRooms = collector.ToElements();
                    break;
                  case RoomAreaSpace.Area:
                    collector.WherePasses(new AreaFilter());
                    ilRooms = collector.ToElements();
                    break;
                  case RoomAreaSpace.Space:
                    collector.WherePasses(new SpaceFilter());
                    ilRooms = collector.ToElements();
                    break;
                }

                // match is the full value the picked element is about to receive, built from the
                // box texts before this pick advances them.
                string match = addToValue + tbPrefix.Text + tbAditionalPrefix.Text + tbSuffix.Text;
                foreach (Element e in ilRooms)
                {
                  string checkNumber = e.get_Parameter(BuiltInParameter.ROOM_NUMBER).AsString();
                  // An element already holding that number swaps with the picked one: the picked
                  // element takes checkNumber and the other element gets the picked one's old
                  // number, so two elements do not end up sharing it. For example, picking an
                  // element numbered 5 when the next number is 3 leaves the former holder of 3 at
                  // 5. Each swap commits in its own transaction, separate from the renumbering
                  // below.
                  if (checkNumber.Equals(match))
                  {
                    Transaction extraTransaction = trans1 = new Transaction(doc);

                    try
                    {
                      if (trans1.Start(EncodedStrings.Get(6568)) == TransactionStatus.Started)
                      {
                        string oldNumber = oRoom.get_Parameter(BuiltInParameter.ROOM_NUMBER).AsString();

                        oRoom.get_Parameter(BuiltInParameter.ROOM_NUMBER).Set(checkNumber);
                        e.get_Parameter(BuiltInParameter.ROOM_NUMBER).Set(oldNumber);
                        trans1.Commit();
                      }
                    }
                    catch (Exception ex)
                    {
                      // A failed swap is rolled back and reported, and the scan over the remaining
                      // candidates carries on.
                      trans1.RollBack();
                      Common.ManageGeneralException(ex, EncodedStrings.Get(6620), null);
                    }
                    finally
                    {
                      if (extraTransaction != null)
                      {
                        ((IDisposable) extraTransaction).Dispose();
                      }
                    }
                  }
                }
              }

              // These are sentinel starting values; each format case sets only the ones it needs.
              // match1 becomes the number written to the picked element, and the counter box is
              // rewritten with the following value.
              int lengthOfZeros = 0;
              int prefixValue = int.MinValue;
              string match1 = string.Empty;
              int nextStart = int.MinValue;
              string newNumber = string.Empty;

              switch (startFormat)
              {
                // The whole prefix is the counter and the numeric up-down value is the step.
                // Prefix "007" with step 1 writes "007" plus the additional prefix and suffix, and
                // the box becomes "008". Prefix "009" gives "010", because GetLengthOfZeros drops
                // one zero when the next value gains a digit.
                case NumberFormat.NumericSequence:
                  lengthOfZeros = StringFunctions.GetLengthOfZeros(tbPrefix.Text);
                  prefixValue = int.Parse(tbPrefix.Text);
                  match1 = tbPrefix.Text + tbAditionalPrefix.Text + tbSuffix.Text;
                  nextStart = (int) nudAsStart + prefixValue;
                  newNumber = StringFunctions.StringForWithZeros(nextStart, lengthOfZeros);
                  tbPrefix.Text = newNumber;
                  break;
                // The digits from GetPrefixNumbers are the counter and the rest of the prefix
                // stays fixed. The box becomes the remainder followed by the digits plus one,
                // always a step of one, with zero padding kept. For example, extracted digits "09"
                // with remainder "A" give "A10".
                case NumberFormat.SequenceEndsWithNumber:
                  string prefixNumbers = StringFunctions.GetPrefixNumbers(tbPrefix.Text);
                  lengthOfZeros = StringFunctions.GetLengthOfZeros(prefixNumbers);
                  // The digits are used as a regex pattern here, so every occurrence of them is
                  // removed from the prefix, not only one.
                  string remainder = StringFunctions.RemovePrefixNumbers(tbPrefix.Text, prefixNumbers);

                  match1 = remainder + prefixNumbers + tbAditionalPrefix.Text + tbSuffix.Text;
                  nextStart = int.Parse(prefixNumbers) + 1;
                  newNumber = remainder + StringFunctions.StringForWithZeros(nextStart, lengthOfZeros);
                  tbPrefix.Text = newNumber;
                  break;
                case NumberFormat.SequencesEndsWithLetter:
                  match1 = tbPrefix.Text + tbAditionalPrefix.Text + tbSuffix.Text;
                  // The letter prefix advances through NextString with isSequenceAll false, so
                  // only the carry and omitted-character rules apply.
                  newNumber = StringFunctions.NextString(tbPrefix.Text, false) + tbAditionalPrefix.Text + tbSuffix.Text;
                  tbPrefix.Text = newNumber;
                  break;
                // The suffix is the counter and always steps by one with its width kept, so "09"
                // becomes "10" and "001" becomes "002".
                case NumberFormat.NumericSuffix:
                  lengthOfZeros = StringFunctions.GetLengthOfZeros(tbSuffix.Text);
                  prefixValue = int.Parse(tbSuffix.Text);
                  match1 = tbPrefix.Text + tbAditionalPrefix.Text + tbSuffix.Text;
                  nextStart = prefixValue = prefixValue + 1;
                  newNumber = StringFunctions.StringForWithZeros(nextStart, lengthOfZeros);
                  tbSuffix.Text = newNumber;
                  break;
                case NumberFormat.LetterSuffix:
                  match1 = tbPrefix.Text + tbAditionalPrefix.Text + tbSuffix.Text;
                  // The letter suffix advances under the same carry and omitted-character rules of
                  // NextString.
                  string nextNewNumber = StringFunctions.NextString(tbSuffix.Text, false);
                  tbSuffix.Text = nextNewNumber;
                  break;
                default:
                  // Any other format, including Invalid with no error message, shows a dialog and
                  // returns to picking without renumbering.
                  TaskDialog.Show(EncodedStrings.Get(3562), string.Format(EncodedStrings.Get(6674), elementType));
                  continue;
              }

              string beginWith1 = string.Empty;
              // This switch supplies the transaction name for the renumbering step; for any other
              // kind the name stays empty.
              switch (roomAreaSpace)
              {
                case RoomAreaSpace.Room:
                  beginWith1 = EncodedStrings.Get(6838);
                  break;
                case RoomAreaSpace.Area:
                  beginWith1 = EncodedStrings.Get(6874);
                  break;
                case RoomAreaSpace.Space:
                  beginWith1 = EncodedStrings.Get(6910);
                  break;
              }

              Transaction trans2 = trans1 = new Transaction(doc);

              try
              {
                // If Start does not report Started, nothing is written and the element is not
                // recorded.
                if (trans1.Start(beginWith1) == TransactionStatus.Started)
                {
                  try
                  {
                    // addToValue is prepended only to the stored number; it is never written back
                    // into the text boxes.
                    string concat = addToValue + match1;

                    oRoom.get_Parameter(BuiltInParameter.ROOM_NUMBER).Set(concat);
                    trans1.Commit();
                    // The id is recorded only after a successful commit, so a failed write never
                    // triggers the repeat prompt later.
                    idsOfRenumbered.Add(oRoom.Id.IntegerValue);
                  }
                  catch (Exception ex)
                  {
                    // A failed write is rolled back and reported. The counter box has already
                    // advanced at this point, and picking continues.
                    trans1.RollBack();
                    Common.ManageGeneralException(ex, EncodedStrings.Get(6948), null);
                  }
                }
              }
              finally
              {
                if (trans2 != null)
                {
                  ((IDisposable) trans2).Dispose();
                }
              }
            }
          }
        }
        catch
        {
          // Every exception from the loop is swallowed here, a cancelled pick included, so ending
          // the session shows no error.
          isPicking = false;
        }
      }
      catch (Exception ex1)
      {
        // The failure is logged under the room renumbering command name, whatever roomAreaSpace
        // is.
        string logString = string.Format(EncodedStrings.Get(4778), AddInRevitCommand.RenumberRoom.ToString(), ex1.Message);
        Common.ManageGeneralException(ex1, logString, null);
      }

      // Both the normal end of picking and a logged failure arrive here and report finished and
      // not failed.
      Common.Analytics.SetAnalyticsCommandFinished(true);
      Common.Analytics.SetAnalyticsCommandFailed(false);
    }
  }
}
