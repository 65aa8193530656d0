/*
 * Renumbers doors interactively: the user picks doors one after another, and each pick gets a new
 * Mark built from the floor string and from three WinForms text boxes. The boxes also act as the
 * running counter, because every pick writes the next side or suffix value back into them. In
 * room-based mode, the door's to-room or from-room number replaces the side text. The suffix then
 * depends on how many doors of that room were already marked in this session. With duplicate
 * checking on, a door already holding the target mark swaps marks with the picked door. The pick
 * loop has no normal exit: any exception escaping its body, such as cancelling the pick, ends it
 * and clears the session state.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using TELBEZO.RET.SuiteSettingsDAL;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using TextBox = System.Windows.Forms.TextBox;

namespace TELBEZO.RET.Renumbering
{
	/// <summary>
	/// Lets the user pick only family instances whose category id equals one fixed built-in
	/// category id; every reference is accepted.
	/// </summary>
	internal class DoorSelectionFilter : ISelectionFilter
	{
		public bool AllowElement(Element elem)
		{
			if (elem is FamilyInstance && elem.Category.Id.IntegerValue == -2000023)
			{
				return true;
			}
			return false;
		}

		public bool AllowReference(Reference reference, XYZ position)
		{
			return true;
		}
	}
	internal class DoorFunctions
	{
		/// <summary>
		/// The phase is needed only for room-based numbering. txtSide, txtPrefix and txtSuffix are
		/// read and rewritten on each pick, so their text after the call is the starting point for
		/// the next run.
		/// </summary>
		internal static void RenumberDoor(Document doc, string strFloor, TextBox txtSide, decimal numIncrement, TextBox txtPrefix, TextBox txtSuffix, DoorNumberingType DoorNumType, ToFromRoom ToFromRoom, Phase phase, bool bCheckDupes, bool bCheckDupesOnAllFloors)
		{
			if (doc == null)
			{
				throw new ArgumentNullException("doc");
			}
			if (DoorNumType == DoorNumberingType.RoomBasedDoorNumbering && (Phase)null == phase)
			{
				throw new ArgumentNullException("phase");
			}
			// Holds the ids of doors marked in this session; it drives the prompt shown when the
			// same door is picked again.
			List<int> list = new List<int>();
			// Maps each marked door id to its room id. The number of entries whose value equals a
			// room id is the number of doors already numbered for that room.
			Dictionary<int, int> dictionary = new Dictionary<int, int>();
			try
			{
				// A blank suffix becomes "0" so the room-based suffix arithmetic has a start
				// value; DoEvents lets the form repaint the box.
				if (DoorNumType == DoorNumberingType.RoomBasedDoorNumbering && string.IsNullOrWhiteSpace(txtSuffix.Text))
				{
					txtSuffix.Text = "0";
					Application.DoEvents();
				}
				string message = string.Empty;
				// Each room's suffix is recomputed from this snapshot plus that room's door count,
				// so suffixes do not carry over from one room to the next.
				string originalSuffix = txtSuffix.Text;
				NumberFormat numberFormat = NumberFormatFunctions.FigureOutNumberFormat(txtSide.Text, txtPrefix.Text, txtSuffix.Text, new bool?(bCheckDupesOnAllFloors), ref message, true);
				// An Invalid format with an empty message does not return here; it falls to the
				// default case of the numbering switch, which skips every pick.
				if (NumberFormat.Invalid == numberFormat && !string.IsNullOrWhiteSpace(message))
				{
					TaskDialog.Show("Renumber_Elements", message);
					Common.myCommonDialogObject.ShowDialog = true;
					Common.myCommonDialogObject.IsParametersChanged = false;
					return;
				}
				bool flag = true;
				try
				{
					while (flag)
					{
						// Blocks until the user picks. Cancelling throws, which is caught at the
						// end of the loop and ends the session.
						Reference reference = Common.CommandData.Application.ActiveUIDocument.Selection.PickObject(ObjectType.Element, new DoorSelectionFilter(), "Pick a door in the desired level to renumber");
						Element element = doc.GetElement(reference);
						if ((Element)null == element)
						{
							TaskDialog.Show("Renumber_Elements", "You picked a null element");
						}
						else
						{
							Room room = null;
							if (DoorNumType == DoorNumberingType.RoomBasedDoorNumbering)
							{
								FamilyInstance familyInstance = element as FamilyInstance;
								if ((FamilyInstance)null == familyInstance)
								{
									TaskDialog.Show("Renumber_Elements", "You picked a null element");
									continue;
								}
								// Reading the to or from room can throw for the given phase; the
								// catch skips this pick instead of ending the loop.
								try
								{
									switch (ToFromRoom)
									{
									case ToFromRoom.ToRoom:
										room = familyInstance.get_ToRoom(phase);
										if ((Room)null == room)
										{
											TaskDialog.Show("Renumber_Doors", "The door's to room for reference is null");
											continue;
										}
										break;
									case ToFromRoom.FromRoom:
										room = familyInstance.get_FromRoom(phase);
										if ((Room)null == room)
										{
											TaskDialog.Show("Renumber_Doors", "The door's from room for reference is null");
											continue;
										}
										break;
									}
								}
								catch
								{
									string message3 = string.Format("Current phase of {0} is not valid for \nthe to/from room. Picking a room from overriden phase.", new object[1]
									{
										phase.Name
									});
									TaskDialog.Show("Renumber_Doors", message3);
									continue;
								}
								// The room is still null when ToFromRoom matches neither case, so
								// the pick is skipped.
								if ((Room)null == room)
								{
									continue;
								}
								// The room number becomes the side text. The mark body is then
								// room number, prefix and suffix, with the floor string prepended
								// when it is written.
								string parameterValue = ((Element)room).get_Parameter(BuiltInParameter.ROOM_NUMBER).AsString();
								txtSide.Text = parameterValue;
								Application.DoEvents();
							}
							// Checking the dialog's verification box sets the setting to false,
							// which stops this prompt for later picks.
							if (UserSettings.Instance.PromptIfRenumberingMoreThanOnce && list.Contains(element.Id.IntegerValue))
							{
								TaskDialog taskDialog = new TaskDialog("Renumber_Doors")
								{
									MainInstruction = "You selected an door you have already renumbered, are you sure you want to keep renumbering it?",
									VerificationText = "Re-prompt if I renumber this element more than once?",
									CommonButtons = (TaskDialogCommonButtons.Yes | TaskDialogCommonButtons.No),
									DefaultButton = TaskDialogResult.Yes
								};
								TaskDialogResult taskDialogResult = taskDialog.Show();
								if (taskDialog.WasVerificationChecked())
								{
									UserSettings.Instance.PromptIfRenumberingMoreThanOnce = false;
								}
								if (TaskDialogResult.No == taskDialogResult)
								{
									continue;
								}
							}
							new List<Element>();
							Transaction transaction = null;
							if (bCheckDupes)
							{
								// Every door instance in the document is scanned, not just those
								// on the picked door's level.
								IList<Element> list2 = new FilteredElementCollector(doc).OfCategory(Autodesk.Revit.DB.BuiltInCategory.OST_Doors).WhereElementIsNotElementType().ToElements();
								// This is the mark the picked door is about to receive, with the
								// suffix counted from the room's earlier doors. The first door of a
								// room not yet used gets the floor text and the bare room number,
								// so that is what is compared.
								string suffix = txtSuffix.Text;
								// Mirrors the suffix calculation done later for rooms already
								// seen, so the compared text matches the mark about to be written.
								// For example, a numeric original suffix "0" with two earlier
								// doors gives "2".
								if ((Element)null != room && dictionary.ContainsValue(((Element)room).Id.IntegerValue))
								{
									int roomDoorCount = 0;
									foreach (int roomId in dictionary.Values)
									{
										if (roomId == ((Element)room).Id.IntegerValue)
										{
											roomDoorCount++;
										}
									}
									if (NumberFormat.NumericSuffix == numberFormat)
									{
										suffix = (Convert.ToInt32(originalSuffix) + roomDoorCount).ToString(CultureInfo.InvariantCulture);
									}
									else if (NumberFormat.LetterSuffix == numberFormat)
									{
										suffix = originalSuffix;
										for (int i = 0; i < roomDoorCount; i++)
										{
											suffix = StringFunctions.NextString(suffix, false);
										}
									}
								}
								string text = strFloor + txtSide.Text + txtPrefix.Text + suffix;
								if ((Element)null != room && !dictionary.ContainsValue(((Element)room).Id.IntegerValue))
								{
									text = strFloor + txtSide.Text;
								}
								// Each door whose mark equals the target swaps marks with the
								// picked door in its own transaction. The other door thus takes
								// over the picked door's previous mark before the new mark is
								// assigned.
								foreach (Element item in list2)
								{
									string mark = GetMark(item);
									if (!string.IsNullOrWhiteSpace(mark) && mark.Equals(text))
									{
										transaction = (transaction = new Transaction(doc));
										try
										{
											if (transaction.Start("Renumber_Elements") == TransactionStatus.Started)
											{
												string mark2 = GetMark(element);
												SetMark(element, mark);
												SetMark(item, mark2);
												transaction.Commit();
											}
										}
										catch (Exception ex2)
										{
											// A failed swap is rolled back and reported, and the
											// scan goes on with the next door.
											transaction.RollBack();
											Common.ManageGeneralException(ex2, "An error occurred getting existing [room based] door marks for uniqueness check:", null);
										}
										finally
										{
											if (transaction != null)
											{
												transaction.Dispose();
											}
										}
									}
								}
							}
							if (DoorNumType == DoorNumberingType.RoomBasedDoorNumbering)
							{
								// The room is non-null here, because room-based picks without a
								// room were already skipped.
								if (dictionary.ContainsValue(((Element)room).Id.IntegerValue))
								{
									int num = int.MinValue;
									int num2 = 0;
									foreach (KeyValuePair<int, int> item2 in dictionary)
									{
										if (item2.Value == ((Element)room).Id.IntegerValue)
										{
											num = item2.Key;
											num2++;
										}
									}
									// Example with floor "2", room "101", prefix "-", original
									// suffix "0": the first door got "2101". At the second pick it
									// becomes "2101-0", because txtSuffix was reset to "0" after
									// the first pick.
									if (num2 > 0 && num2 == 1 && num != int.MinValue)
									{
										ElementId elemId = new ElementId(num);
										Element element2 = Common.GetElementFromElementIdUsingCurrentActiveUIDocument(doc, elemId);
										if ((Element)null != element2)
										{
											string value = GetMark(element2);
											value += txtPrefix.Text;
											value += txtSuffix.Text;
											// The first door's new mark gets the same duplicate
											// swap as the picked door.
											if (bCheckDupes)
											{
												IList<Element> list3 = new FilteredElementCollector(doc).OfCategory(Autodesk.Revit.DB.BuiltInCategory.OST_Doors).WhereElementIsNotElementType().ToElements();
												foreach (Element item3 in list3)
												{
													string mark = GetMark(item3);
													if (mark.Equals(value))
													{
														transaction = (transaction = new Transaction(doc));
														try
														{
															if (transaction.Start("Renumber_Elements") == TransactionStatus.Started)
															{
																string mark2 = GetMark(element2);
																SetMark(element2, mark);
																SetMark(item3, mark2);
																transaction.Commit();
															}
														}
														catch (Exception ex3)
														{
															transaction.RollBack();
															Common.ManageGeneralException(ex3, "An error occurred getting existing [room based] door marks for uniqueness check:", null);
														}
														finally
														{
															if (transaction != null)
															{
																transaction.Dispose();
															}
														}
													}
												}
											}
											transaction = (transaction = new Transaction(doc));
											try
											{
												if (transaction.Start("Renumber_Elements") == TransactionStatus.Started)
												{
													SetMark(element2, value);
													transaction.Commit();
												}
											}
											catch (Exception ex4)
											{
												transaction.RollBack();
												Common.ManageGeneralException(ex4, "An error occurred setting an existing [room based] door mark for uniqueness check:", null);
											}
											finally
											{
												if (transaction != null)
												{
													transaction.Dispose();
												}
											}
										}
									}
									// Example: numeric original "0" with two earlier doors gives
									// suffix "2". A letter original is advanced by NextString once
									// per earlier door.
									switch (numberFormat)
									{
									case NumberFormat.NumericSuffix:
									{
										int num3 = Convert.ToInt32(originalSuffix);
										num3 += num2;
										txtSuffix.Text = num3.ToString(CultureInfo.InvariantCulture);
										break;
									}
									case NumberFormat.LetterSuffix:
									{
										string text2 = originalSuffix;
										for (int i = 0; i < num2; i++)
										{
											text2 = StringFunctions.NextString(text2, false);
										}
										txtSuffix.Text = text2;
										break;
									}
									}
								}
								else
								{
									// This is the first door of the room, so numbering for it
									// restarts from the original suffix.
									txtSuffix.Text = originalSuffix;
								}
							}
							// text3 is the mark body without the floor string, and text4 is the
							// next value written back to a text box.
							int value2 = 0;
							string text3 = string.Empty;
							int iNextNum = int.MinValue;
							string text4 = string.Empty;
							switch (numberFormat)
							{
							// int.Parse of "007" gives 7, and adding increment 2 gives 9, which
							// IntToString formats with the width taken from the side text.
							// Non-numeric side text throws, ending the pick loop.
							case NumberFormat.NumericSequence:
								value2 = StringFunctions.GetSequenceLength(txtSide.Text);
								text3 = txtSide.Text + txtPrefix.Text + txtSuffix.Text;
								iNextNum = int.Parse(txtSide.Text) + (int)numIncrement;
								text4 = StringFunctions.IntToString(iNextNum, value2);
								txtSide.Text = text4;
								break;
							// The trailing number is split from its leading text, advanced by 1
							// rather than by numIncrement, then rejoined to that text.
							case NumberFormat.SequenceEndsWithNumber:
							{
								string numPortion2 = StringFunctions.GetEndOfSequenceNumberAsString(txtSide.Text);
								value2 = StringFunctions.GetSequenceLength(numPortion2);
								string arg = StringFunctions.GetPrefix(txtSide.Text, numPortion2);
								text3 = arg + numPortion2 + txtPrefix.Text + txtSuffix.Text;
								iNextNum = int.Parse(numPortion2) + 1;
								text4 = arg + StringFunctions.IntToString(iNextNum, value2);
								txtSide.Text = text4;
								break;
							}
							case NumberFormat.SequencesEndsWithLetter:
								// For this format the mark body is only the side text; prefix and
								// suffix are not used.
								text3 = txtSide.Text;
								text4 = StringFunctions.NextString(txtSide.Text, false);
								txtSide.Text = text4;
								break;
							case NumberFormat.NumericSuffix:
								text3 = txtSide.Text;
								// The suffix is appended and advanced only for the enum's default
								// (zero) value or for a room already seen. In the example, the
								// second door of room 101 gets "2101-1" and the suffix moves to
								// "2".
								if (default(DoorNumberingType) == DoorNumType || (DoorNumberingType.RoomBasedDoorNumbering == DoorNumType && null != room && dictionary.ContainsValue(((Element)room).Id.IntegerValue)))
								{
									value2 = StringFunctions.GetSequenceLength(txtSuffix.Text);
									int num4 = int.Parse(txtSuffix.Text);
									text3 += txtPrefix.Text;
									text3 += txtSuffix.Text;
									iNextNum = num4 + 1;
									text4 = StringFunctions.IntToString(iNextNum, value2);
									txtSuffix.Text = text4;
								}
								break;
							case NumberFormat.LetterSuffix:
								text3 = txtSide.Text;
								if (default(DoorNumberingType) == DoorNumType || (DoorNumberingType.RoomBasedDoorNumbering == DoorNumType && null != room && dictionary.ContainsValue(((Element)room).Id.IntegerValue)))
								{
									text3 += txtPrefix.Text;
									text3 += txtSuffix.Text;
									string text5 = StringFunctions.NextString(txtSuffix.Text, false);
									txtSuffix.Text = text5;
								}
								break;
							// Any other format skips this door without writing a mark and waits
							// for the next pick.
							default:
								TaskDialog.Show("Renumber_Elements", "Unable to determine naming to use, aborting");
								continue;
							}
							// The session lists are updated only after a successful commit.
							// Re-picking a door for another room overwrites its dictionary entry.
							transaction = (transaction = new Transaction(doc));
							try
							{
								if (transaction.Start("Renumber_Elements") == TransactionStatus.Started)
								{
									try
									{
										string value3 = strFloor + text3;
										SetMark(element, value3);
										transaction.Commit();
										list.Add(element.Id.IntegerValue);
										if ((Element)null != room)
										{
											if (dictionary.ContainsKey(element.Id.IntegerValue))
											{
												dictionary[element.Id.IntegerValue] = ((Element)room).Id.IntegerValue;
											}
											else
											{
												dictionary.Add(element.Id.IntegerValue, ((Element)room).Id.IntegerValue);
											}
										}
									}
									catch (Exception ex5)
									{
										transaction.RollBack();
										Common.ManageGeneralException(ex5, "An error occurred getting existing [room based] door marks for uniqueness check:", null);
									}
								}
							}
							finally
							{
								if (transaction != null)
								{
									transaction.Dispose();
								}
							}
						}
					}
				}
				catch
				{
					// Any exception inside the loop, including a cancelled pick, ends it and
					// forgets the session's doors.
					flag = false;
					list.Clear();
					dictionary.Clear();
				}
			}
			catch (Exception ex)
			{
				string message2 = string.Format("An error occurred in the {0} tool:\n{1}", new object[2]
				{
					AddInRevitCommand.RenumberDoor,
					ex.Message
				});
				Common.ManageGeneralException(ex, message2, null);
			}
			// Reached after the loop ends and after errors caught by the outer handler, but not
			// after the early return for an invalid format.
			Common.myCommonDialogObject.ShowDialog = true;
			Common.myCommonDialogObject.IsParametersChanged = false;
		}

		/// <summary>
		/// Returns an empty string when the element is null, has no Mark parameter, or the
		/// parameter has no value.
		/// </summary>
		private static string GetMark(Element elem)
		{
			string result = string.Empty;
			if ((Element)null != elem)
			{
				Parameter parameter = elem.get_Parameter(BuiltInParameter.ALL_MODEL_MARK);
				if ((Parameter)null != parameter && parameter.HasValue)
				{
					result = parameter.AsString();
				}
			}
			return result;
		}

		/// <summary>
		/// Does nothing when the element or its Mark parameter is missing. Callers invoke it only
		/// inside a started transaction.
		/// </summary>
		private static void SetMark(Element elem, string markValue)
		{
			if ((Element)null != elem)
			{
				Parameter parameter = elem.get_Parameter(BuiltInParameter.ALL_MODEL_MARK);
				if ((Parameter)null != parameter)
				{
					parameter.Set(markValue);
				}
			}
		}
	}
}
