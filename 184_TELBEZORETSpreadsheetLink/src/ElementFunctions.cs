using System;
using System.Collections.Generic;
using System.Linq;

using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.DB.Mechanical;

using TELBEZO.Util.DebugTools;

namespace TELBEZO.RET.SpreadsheetLink
{
	/// <summary>
	/// Contains helper methods for doing things with Elements.
	/// </summary>
	partial class ElementFunctions
	{
		/// <summary>
		/// These defaults are static, so a choice remembered for one Element applies to every later
		/// Element until ResetDefaults is called.
		/// </summary>
		private static bool _returnDefaults;
		private static Phase _defaultPhase;
		private static Level _defaultLevel;
		private static FamilySymbol _defaultTitleblock;
		/// <summary>
		/// The remembered material name is not cleared by ResetDefaults, so it survives a reset and
		/// is reused the next time defaults are turned on.
		/// </summary>
		private static string _defaultValue;
		private static bool _createMissingTitleblocks;

		/// <summary>
		/// Determines whether Elements of the specified Category can be created by these helper methods.
		/// </summary>
		/// <param name="revitCategory">
		/// The Category to check. Can be null.
		/// </param>
		/// <returns>
		/// True if the Category is a Room, Space, Sheet, HVAC Zone or Material Category, otherwise false.
		/// </returns>
		internal static bool IsSupportedCategory(Category revitCategory)
		{
			// A null Category is reported as unsupported instead of throwing.
			if (revitCategory != null)
			{
				// Only built-in Categories can match, because the Id is cast straight to the
				// enumeration.
				BuiltInCategory builtInCategory = (BuiltInCategory)revitCategory.Id.IntegerValue;
				if (builtInCategory == BuiltInCategory.OST_Rooms
					|| builtInCategory == BuiltInCategory.OST_MEPSpaces
					|| builtInCategory == BuiltInCategory.OST_Sheets
					|| builtInCategory == BuiltInCategory.OST_HVAC_Zones
					|| builtInCategory == BuiltInCategory.OST_Materials)
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Clears the remembered default values used when creating Elements.
		/// </summary>
		internal static void ResetDefaults()
		{
			// Clears the remembered choices so the next creation that needs a phase, level or
			// titleblock asks the user again.
			ElementFunctions._defaultPhase = null;
			ElementFunctions._defaultLevel = null;
			ElementFunctions._defaultTitleblock = null;
			ElementFunctions._createMissingTitleblocks = false;
			ElementFunctions._returnDefaults = false;
		}

		/// <summary>
		/// Deletes the specified Element from the model.
		/// </summary>
		/// <param name="revitElement">
		/// The Revit Element that is to be deleted from the model. Cannot be null.
		/// </param>
		/// <param name="loadTransaction">
		/// The parent transaction that is containing the load operations. Can be null.
		/// </param>
		internal static void DeleteElement(Element revitElement, Transaction loadTransaction)
		{
			if (revitElement == null) { throw new ArgumentNullException("revitElement"); }

			Document revitDocument = revitElement.Document;
			SubTransaction deleteElementSubTransaction = null;
			try
			{
				// The sub-transaction lets a failed delete be rolled back without discarding the
				// rest of the load; the parent transaction is passed by reference so it can be
				// replaced when none was supplied.
				TransactionFunctions.StartSubTransaction(revitDocument, "DeleteElement", ref loadTransaction, ref deleteElementSubTransaction);

				revitDocument.Delete(revitElement.Id);

				TransactionFunctions.CommitSubTransaction(loadTransaction, deleteElementSubTransaction);
			}
			catch
			{
				// Rolls back only this step, then rethrows so the caller still learns of the
				// failure.
				TransactionFunctions.RollBackSubTransaction(loadTransaction, deleteElementSubTransaction);
				throw;
			}
		}

		/// <summary>
		/// Gets an Element matching the specified Category, Document, Transaction, Value and Type ID.
		/// </summary>
		/// <param name="revitCategory">
		/// The Category of Element to return. Cannot be null or unspecified.
		/// </param>
		/// <param name="revitDocument">
		/// The Document the Element is a part of. Cannot be null.
		/// </param>
		/// <param name="revitTransaction">
		/// The parent Transaction the Element retrieval methods are called from. Can be null.
		/// </param>
		/// <param name="value">
		/// The value of the Element to return. Cannot be empty, whitespace or null.
		/// </param>
		/// <param name="typeId">
		/// The Type ID of the Element to return.
		/// </param>
		/// <param name="returnDefaultValue">
		/// Outputs a string that represents the default value to use for this value, with type ID.
		/// </param>
		/// <returns>
		/// The Element, if found. If this method returns NULL then you should output the default value and inform the user of this.
		/// </returns>
		internal static Element GetElement(Category revitCategory, Document revitDocument, Transaction revitTransaction, string value, int typeId, out string returnDefaultValue)
		{
			if (revitCategory == null) { throw new ArgumentNullException("revitCategory"); }
			if (revitDocument == null) { throw new ArgumentNullException("revitDocument"); }
			if (string.IsNullOrWhiteSpace(value)) { throw new ArgumentNullException(value); }
			
			Element element = null;
			returnDefaultValue = string.Empty;

			BuiltInCategory builtInCategory = (BuiltInCategory)revitCategory.Id.IntegerValue;
			switch (builtInCategory)
			{
				case BuiltInCategory.OST_Rooms:
					element = ElementFunctions.GetRoomElement(value, typeId, revitTransaction, revitDocument);

					// The default value string carries the new Element's Id so the caller can
					// write it back in place of the original text.
					if (element != null) { returnDefaultValue = string.Format("<R{0}>", element.Id.IntegerValue); }
					break;
				case BuiltInCategory.OST_Materials:
					element = ElementFunctions.GetMaterialElement(value, typeId, revitTransaction, revitDocument);

					// Materials are reported by their final name rather than their Id, which may
					// include the counter appended to make it unique.
					if (element != null) { returnDefaultValue = string.Format("<M{0}>", element.Name); }
					break;
				case BuiltInCategory.OST_Sheets:
					bool createdPlaceholder = false;
					element = ElementFunctions.GetViewSheetElement(value, typeId, revitTransaction, revitDocument, out createdPlaceholder);

					if (element != null)
					{
						// Placeholder sheets use the same "<R" prefix as rooms, while sheets made
						// from a titleblock are reported with "<BMR".
						if (createdPlaceholder)
						{ returnDefaultValue = string.Format("<R{0}>", element.Id.IntegerValue); }
						else
						{ returnDefaultValue = string.Format("<BMR{0}>", element.Id.IntegerValue); }
					}
					break;
				case BuiltInCategory.OST_MEPSpaces:
					element = ElementFunctions.GetSpaceElement(value, typeId, revitTransaction, revitDocument);

					if (element != null) { returnDefaultValue = string.Format("<S{0}>", element.Id.IntegerValue); }
					break;
				case BuiltInCategory.OST_HVAC_Zones:
					element = ElementFunctions.GetZoneElement(value, typeId, revitTransaction, revitDocument);

					if (element != null) { returnDefaultValue = string.Format("<HVZ{0}>", element.Id.IntegerValue); }
					break;
				// Any Category that IsSupportedCategory rejects ends up here, so the two lists
				// must be kept in step.
				default:
					returnDefaultValue = string.Format("<UNSUPPORTED>[{0}]", revitCategory.Name);
					// The unsupported marker is also placed in the out value before throwing, but
					// callers only see it if they read the out value after catching.
					throw new Exception(returnDefaultValue);
			}

			return element;
		}

		/// <summary>
		/// Gets the Material from the Document, using the specified name and type.
		/// </summary>
		/// <param name="value">
		/// The string that determines the Material to return. Cannot be empty, whitespace or null.
		/// </param>
		/// <param name="typeId">
		/// The Material type.
		/// </param>
		/// <param name="revitTransaction">
		/// The parent Transaction the Element retrieval methods are called from. Can be null.
		/// </param>
		/// <param name="revitDocument">
		/// The Document the Material is a part of. Cannot be null.
		/// </param>
		internal static Material GetMaterialElement(string value, int typeId, Transaction revitTransaction, Document revitDocument)
		{
			if (revitDocument == null) { throw new ArgumentNullException("revitDocument"); }
			if (string.IsNullOrWhiteSpace(value)) { throw new ArgumentNullException(value); }

			// When no name can be read from the text, the user is asked for one or the remembered
			// name is used, so this call may show a dialog.
			string name = ElementFunctions.ExtractName(value, BuiltInCategory.OST_Materials, typeId);
			
			if (string.IsNullOrWhiteSpace(name)) { throw new Exception("The name of the material could not be found."); }

			// Each pass appends a counter to make the name unique: "Steel" becomes "Steel 1", then
			// the last two characters are cut and "Steel 2" is tried, and so on until no Material
			// in the Document has that name.
			int i = 1;
			while (MaterialFunctions.ContainsMaterial(revitDocument, name))
			{
				// Stripping exactly two characters assumes the counter added on the previous pass
				// was one digit, so the space and that digit are removed before the next counter
				// is appended.
				if (i > 1)
				{
					name = name.Remove(name.Length - 2);
				}

				name = string.Format("{0} {1}", name, i);
				i++;
			}

			Material matchingMaterial = null;

			SubTransaction createMaterialSubTransaction = null;
			try
			{
				TransactionFunctions.StartSubTransaction(revitDocument, "GetMaterialElement", ref revitTransaction, ref createMaterialSubTransaction);

				ElementId newMaterialId = Material.Create(revitDocument, name);

				matchingMaterial = Common.GetElement(revitDocument, newMaterialId) as Material;

				TransactionFunctions.CommitSubTransaction(revitTransaction, createMaterialSubTransaction);
			}
			catch
			{
				TransactionFunctions.RollBackSubTransaction(revitTransaction, createMaterialSubTransaction);
				throw;
			}

			return matchingMaterial;
		}

		/// <summary>
		/// Gets the Room from the Document, using the specified parameters.
		/// </summary>
		/// <param name="value">
		/// The string that determines the Room to return. Cannot be empty, whitespace or null.
		/// </param>
		/// <param name="typeId">
		/// The Type ID to use for the new Room, if necessary.
		/// </param>
		/// <param name="revitTransaction">
		/// The parent Transaction the Element retrieval methods are called from. Can be null.
		/// </param>
		/// <param name="revitDocument">
		/// The Document the Room is a part of. Cannot be null.
		/// </param>
		internal static Room GetRoomElement(string value, int typeId, Transaction revitTransaction, Document revitDocument)
		{
			if (string.IsNullOrWhiteSpace(value)) { throw new ArgumentNullException(value); }
			if (revitDocument == null) { throw new ArgumentNullException("revitDocument"); }

			// The phase comes from the index in the text if it matches a Phase in the Document;
			// otherwise the remembered default or a dialog supplies it.
			Phase phase = ElementFunctions.GetPhase(value, BuiltInCategory.OST_Rooms, revitDocument, typeId);

			if (phase == null) { throw new Exception("The Phase could not be found for the placeholder Room creation."); }

			Room matchingElement = null;

			SubTransaction createRoomSubTransaction = null;
			try
			{
				TransactionFunctions.StartSubTransaction(revitDocument, "GetRoomElement", ref revitTransaction, ref createRoomSubTransaction);

				// The Room is created in the Document returned by Common.GetDocument, not
				// necessarily in the one passed in, which only hosts the sub-transaction.
				matchingElement = Common.GetDocument().Create.NewRoom(phase);

				TransactionFunctions.CommitSubTransaction(revitTransaction, createRoomSubTransaction);
			}
			catch
			{
				TransactionFunctions.RollBackSubTransaction(revitTransaction, createRoomSubTransaction);
				throw;
			}

			return matchingElement;
		}

		/// <summary>
		/// Gets the Space from the Document, using the specified parameters.
		/// </summary>
		/// <param name="value">
		/// The string that determines the Space to return. Cannot be empty, whitespace or null.
		/// </param>
		/// <param name="typeId">
		/// The Type ID to use for the new Space, if necessary.
		/// </param>
		/// <param name="revitTransaction">
		/// The parent Transaction the Element retrieval methods are called from. Can be null.
		/// </param>
		/// <param name="revitDocument">
		/// The Document the Space is a part of. Cannot be null.
		/// </param>
		internal static Space GetSpaceElement(string value, int typeId, Transaction revitTransaction, Document revitDocument)
		{
			if (string.IsNullOrWhiteSpace(value)) { throw new ArgumentNullException(value); }
			if (revitDocument == null) { throw new ArgumentNullException("revitDocument"); }

			Phase phase = ElementFunctions.GetPhase(value, BuiltInCategory.OST_MEPSpaces, revitDocument, typeId);

			if (phase == null) { throw new Exception("The Phase could not be found for the placeholder Space creation."); }

			Space matchingElement = null;

			SubTransaction createSpaceSubTransaction = null;
			try
			{
				TransactionFunctions.StartSubTransaction(revitDocument, "GetSpaceElement", ref revitTransaction, ref createSpaceSubTransaction);

				// As with rooms, the Space is created in the Document from Common.GetDocument and
				// has no placement or boundary.
				matchingElement = Common.GetDocument().Create.NewSpace(phase);

				TransactionFunctions.CommitSubTransaction(revitTransaction, createSpaceSubTransaction);
			}
			catch
			{
				TransactionFunctions.RollBackSubTransaction(revitTransaction, createSpaceSubTransaction);
				throw;
			}

			return matchingElement;
		}

		/// <summary>
		/// Gets the Zone from the Document, using the specified parameters.
		/// </summary>
		/// <param name="value">
		/// The string that determines the Zone to return. Cannot be empty, whitespace or null.
		/// </param>
		/// <param name="typeId">
		/// The Type ID to use for the new Zone, if necessary.
		/// </param>
		/// <param name="revitTransaction">
		/// The parent Transaction the Element retrieval methods are called from. Can be null.
		/// </param>
		/// <param name="revitDocument">
		/// The Document the Zone is a part of. Cannot be null.
		/// </param>
		internal static Zone GetZoneElement(string value, int typeId, Transaction revitTransaction, Document revitDocument)
		{
			if (string.IsNullOrWhiteSpace(value)) { throw new ArgumentNullException(value); }
			if (revitDocument == null) { throw new ArgumentNullException("revitDocument"); }

			Phase phase = null;
			Level level = null;
			// Zones need both a phase and a level, and both are taken from the text only when both
			// indexes parse and both exist in the Document.
			ElementFunctions.GetPhaseAndLevel(value, revitDocument, typeId, out phase, out level);

			if (phase == null) { throw new Exception("The Phase could not be found for the Level Zone creation."); }
			if (level == null) { throw new Exception("The Level could not be found for the Level Zone creation."); }

			Zone matchingElement = null;

			SubTransaction createZoneSubTransaction = null;
			try
			{
				TransactionFunctions.StartSubTransaction(revitDocument, "GetZoneElement", ref revitTransaction, ref createZoneSubTransaction);

				matchingElement = Common.GetDocument().Create.NewZone(level, phase);

				TransactionFunctions.CommitSubTransaction(revitTransaction, createZoneSubTransaction);
			}
			catch
			{
				TransactionFunctions.RollBackSubTransaction(revitTransaction, createZoneSubTransaction);
				throw;
			}

			return matchingElement;
		}

		/// <summary>
		/// Gets the Sheet from the Document, using the specified parameters.
		/// </summary>
		/// <param name="value">
		/// The string that determines the Sheet to return. Cannot be empty, whitespace or null.
		/// </param>
		/// <param name="typeId">
		/// The Type ID to use for the new Sheet, if necessary.
		/// </param>
		/// <param name="revitTransaction">
		/// The parent Transaction the Element retrieval methods are called from. Can be null.
		/// </param>
		/// <param name="revitDocument">
		/// The Document the Sheet is a part of. Cannot be null.
		/// </param>
		internal static ViewSheet GetViewSheetElement(string value, int typeId, Transaction revitTransaction, Document revitDocument, out bool wasPlaceHolderCreated)
		{
			if (string.IsNullOrWhiteSpace(value)) { throw new ArgumentNullException(value); }
			if (revitDocument == null) { throw new ArgumentNullException("revitDocument"); }

			ViewSheet matchingElement = null;

			// Text containing the placeholder marker always yields a placeholder sheet, without
			// asking for or looking up a titleblock.
			wasPlaceHolderCreated = value.Contains(Common.PlaceHolderText);

			SubTransaction createSheetSubTransaction = null;

			if (wasPlaceHolderCreated)
			{
				try
				{
					TransactionFunctions.StartSubTransaction(revitDocument, "GetViewSheetElement", ref revitTransaction, ref createSheetSubTransaction);

					matchingElement = ViewSheet.CreatePlaceholder(Common.GetDocument());

					TransactionFunctions.CommitSubTransaction(revitTransaction, createSheetSubTransaction);

					wasPlaceHolderCreated = true;
				}
				catch
				{
					TransactionFunctions.RollBackSubTransaction(revitTransaction, createSheetSubTransaction);
					throw;
				}
			}
			else
			{
				// The titleblock lookup may itself decide that a placeholder should be made
				// instead, either from the remembered choice or from the dialog, and it reports
				// that through the out flag.
				FamilySymbol titleblock = ElementFunctions.GetTitleblock(value, revitDocument, typeId, out wasPlaceHolderCreated);

				// A null titleblock is only acceptable when a placeholder is to be created,
				// because the other branch dereferences the titleblock's Id.
				if (!wasPlaceHolderCreated && titleblock == null) { throw new Exception("The Titleblock determined from the name could not be found."); }

				try
				{
					TransactionFunctions.StartSubTransaction(revitDocument, "GetViewSheetElement", ref revitTransaction, ref createSheetSubTransaction);

					if (wasPlaceHolderCreated)
					{
						matchingElement = ViewSheet.CreatePlaceholder(Common.GetDocument());
					}
					else
					{
						matchingElement = ViewSheet.Create(Common.GetDocument(), titleblock.Id);
					}

					TransactionFunctions.CommitSubTransaction(revitTransaction, createSheetSubTransaction);
				}
				catch
				{
					TransactionFunctions.RollBackSubTransaction(revitTransaction, createSheetSubTransaction);
					throw;
				}
			}

			return matchingElement;
		}

		/// <summary>
		/// Returns the Element to use for the Family and Type for the specified position value, from the Document.
		/// </summary>
		/// <param name="positionValue">
		/// The string value of the position. Cannot be empty, whitespace or null.
		/// </param>
		/// <param name="revitDocument">
		/// The Document the Elements are from. Cannot be null.
		/// </param>
		/// <param name="categoryType">
		/// The Document Category that this Family Symbol and Element Type are to be used with.
		/// </param>
		/// <param name="families">
		/// The Document Families to search through, to find the Element we're looking for. Cannot be null.
		/// </param>
		/// <param name="elementTypes">
		/// The Document generic Element Types to check through if we didn't find what we were looking for in the list of Family and Family Symbols.
		/// </param>
		/// <returns>
		/// The Element representing the Family Symbol or the generic Element Type to use, or null if none was found.
		/// </returns>
		internal static Element GetRevitElementFromLinkTextPositionValue(string positionValue, Document revitDocument, BuiltInCategory categoryType, IEnumerable<Family> families, IEnumerable<ElementType> elementTypes)
		{
			if (string.IsNullOrWhiteSpace(positionValue)) { throw new ArgumentNullException(positionValue); }
			if (revitDocument == null) { throw new ArgumentNullException("revitDocument"); }
			if (families == null) { throw new ArgumentNullException("families"); }

			// If this cannot be broken up into a Family name and Family Symbol name then it is definitely something entered manually or done in a way we're not expecting
			if (!positionValue.Contains(':')) { return null; }

			Element element = null;

			try
			{
				string[] splitValue = positionValue.Split(':');

				// More than one colon means the name cannot be split unambiguously, so nothing is
				// matched.
				if (splitValue.Count() != 2) { return null; }

				string familyName = splitValue[0].Trim();
				string familySymbolName = splitValue[1].Trim();
				foreach (Family family in families)
				{
					try
					{
						// We cannot assume we're using the right Element, we could in fact be using the correct Element but in the wrong application
						if (family.FamilyCategory != null && family.FamilyCategory.Id.IntegerValue == (int)categoryType)
						{
							// The Family names match
							if (family.Name.Equals(familyName))
							{
								try
								{
									// Get each of the Family Symbols of this family and see whether the Family Symbol name also matches
									foreach (ElementId elementTypeId in family.GetFamilySymbolIds())
									{
										Element familySymbolElement = revitDocument.GetElement(elementTypeId);

										if (familySymbolElement != null && familySymbolElement.Name.Equals(familySymbolName))
										{
											element = familySymbolElement;
											break;
										}
									}
								}
								catch
								{
								}
								// The first matching symbol wins, and the outer loop stops as soon
								// as one is found.
								if (element != null) { break; }
							}
						}
					}
					catch
					{
					}
				}

				// Only look in the general generic Element Types if we did not already find the Element we were looking for
				if (element == null)
				{
					foreach (ElementType elementType in elementTypes)
					{
						// We cannot assume we're using the right Element, we could in fact be using the correct Element but in the wrong application
						if (elementType.Category != null && elementType.Category.Id.IntegerValue == (int)categoryType)
						{
							// The Element Type names match
							if (elementType.Name.Equals(familySymbolName))
							{
								element = elementType;
								break;
							}
						}
					}
				}
			}
			catch
			{
			}

			return element;
		}

		/// <summary>
		/// Sets the specified Element's Element Type to be that of the specified Replacement Element.
		/// </summary>
		/// <param name="elementToReplace">
		/// The Element that is to be replaced. Cannot be null.
		/// </param>
		/// <param name="replacementElement">
		/// The new Type of Element that should be used for the element. Cannot be null.
		/// </param>
		/// <param name="loadTransaction">
		/// The parent transaction that is containing the load operations. Can be null.
		/// </param>
		internal static void SetElementType(Element elementToReplace, Element replacementElement, Transaction loadTransaction)
		{
			if (elementToReplace == null) { throw new ArgumentNullException("elementToReplace"); }
			if (replacementElement == null) { throw new ArgumentNullException("replacementElement"); }

			SubTransaction changeTypeSubTransaction = null;
			try
			{
				TransactionFunctions.StartSubTransaction(elementToReplace.Document, "SetElementType", ref loadTransaction, ref changeTypeSubTransaction);

				// The replacement Element's Id is used as the new type, so the replacement must be
				// a type that is valid for this Element.
				elementToReplace.ChangeTypeId(replacementElement.Id);

				TransactionFunctions.CommitSubTransaction(loadTransaction, changeTypeSubTransaction);
			}
			catch
			{
				TransactionFunctions.RollBackSubTransaction(loadTransaction, changeTypeSubTransaction);
				throw;
			}
		}

		/// <summary>
		/// Extracts the Phase and Level from the string, returning a Phase and Level from the Document as close as possible to those returned by the extraction.
		/// </summary>
		/// <param name="elementName">
		/// A string containing the Phase and Level. Cannot be empty, whitespace or null.
		/// </param>
		/// <param name="revitDocument">
		/// The Document the Elements are from. Cannot be null.
		/// </param>
		/// <param name="typeId">
		/// The Type ID to use for the new Element, if necessary.
		/// </param>
		/// <param name="phase">
		/// The extracted Phase which is as close as possible to the value in the Document.
		/// </param>
		/// <param name="level">
		/// The extracted Level which is as close as possible to the value in the Document.
		/// </param>
		private static void GetPhaseAndLevel(string elementName, Document revitDocument, int typeId, out Phase phase, out Level level)
		{
			if (string.IsNullOrWhiteSpace(elementName)) { throw new ArgumentNullException(elementName); }
			if (revitDocument == null) { throw new ArgumentNullException("revitDocument"); }

			phase = null;
			level = null;

			// Get the index value the user has entered
			int? phaseIndex = ElementFunctions.ExtractPhaseIndex(elementName);

			// Get the index value the user has entered
			int? levelIndex = ElementFunctions.ExtractLevelIndex(elementName);
			// The indexes from the text are used only when both are present; if either is missing,
			// both come from the defaults or from the dialog.
			if (phaseIndex != null && levelIndex != null)
			{
				phase = PhaseFunctions.GetPhase(revitDocument, phaseIndex.Value);
				level = LevelFunctions.GetLevel(revitDocument, levelIndex.Value);
			}

			// Prompt the user to select a new Phase and Level, if the default Level and Phase configuration options are not being used
			if (phaseIndex == null || levelIndex == null || phase == null || level == null)
			{
				// Remembered defaults are used only when both a phase and a level were stored.
				if (ElementFunctions._returnDefaults && ElementFunctions._defaultPhase != null && ElementFunctions._defaultLevel != null)
				{
					phase = ElementFunctions._defaultPhase;
					level = ElementFunctions._defaultLevel;
				}
				else
				{
					using (FormCreateElement selectFamilySymbolForm = new FormCreateElement(BuiltInCategory.OST_HVAC_Zones, typeId, true))
					{
						if (selectFamilySymbolForm.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
						{
							throw new Exception("The cancel button was clicked for the Phase selection. Please check the Document for the current Type ID to select and use this Type ID for new Title Blocks.");
						}

						phase = selectFamilySymbolForm.Phase;
						level = selectFamilySymbolForm.FLevel;
						// The user's choice to remember values is stored even when it is false,
						// which turns off defaults remembered earlier.
						ElementFunctions._returnDefaults = selectFamilySymbolForm.IsDefaultValueToBeUsed;
						if (ElementFunctions._returnDefaults)
						{
							ElementFunctions._defaultPhase = selectFamilySymbolForm.Phase;
							ElementFunctions._defaultLevel = selectFamilySymbolForm.FLevel;
						}
					}
				}
			}
		}

		/// <summary>
		/// Extracts the Phase value from the string, returning a Phase from the Document as close as possible to the one returned by the extraction.
		/// </summary>
		/// <param name="elementName">
		/// A string containing the Phase. Cannot be empty, whitespace or null.
		/// </param>
		/// <param name="revitDocument">
		/// The Document the Elements are from. Cannot be null.
		/// </param>
		/// <param name="typeId">
		/// The Type ID to use for the new Element, if necessary.
		/// </param>
		/// <returns>
		/// The extracted Phase which is as close as possible to the value in the Document.
		/// </returns>
		private static Phase GetPhase(string elementName, BuiltInCategory builtInCategory, Document revitDocument, int typeId)
		{
			if (string.IsNullOrWhiteSpace(elementName)) { throw new ArgumentNullException(elementName); }
			if (builtInCategory == BuiltInCategory.INVALID) { throw new ArgumentNullException("The built in category type for the Phase must be supplied. This cannot be unspecified."); }

			Phase phase = null;

			// Get the index value the user has entered
			int? phaseIndex = ElementFunctions.ExtractPhaseIndex(elementName);

			if (phaseIndex != null)
			{
				phase = PhaseFunctions.GetPhase(revitDocument, phaseIndex.Value);
			}

			// Prompt the user to select a new Phase, if the default Phase configuration options is not being used
			if (phaseIndex == null || phase == null)
			{
				// Only the remembered phase is needed here; a remembered level is ignored.
				if (ElementFunctions._returnDefaults && ElementFunctions._defaultPhase != null)
				{
					phase = ElementFunctions._defaultPhase;
				}
				else
				{
					using (FormCreateElement selectFamilySymbolForm = new FormCreateElement(builtInCategory, typeId, true))
					{
						if (selectFamilySymbolForm.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
						{
							throw new Exception("The cancel button was clicked for the Phase selection. Please check the Document for the current Type ID to select and use this Type ID for new Title Blocks.");
						}

						phase = selectFamilySymbolForm.Phase;
						ElementFunctions._returnDefaults = selectFamilySymbolForm.IsDefaultValueToBeUsed;
						if (ElementFunctions._returnDefaults)
						{
							ElementFunctions._defaultPhase = selectFamilySymbolForm.Phase;
						}
					}
				}
			}

			return phase;
		}

		/// <summary>
		/// Extracts the Titleblock from the string, returning a Titleblock from the Document as close as possible to the one returned by the extraction.
		/// </summary>
		/// <param name="elementName">
		/// The string which represents the Title Block. Cannot be empty, whitespace or null.
		/// </param>
		/// <param name="revitDocument">
		/// The Document the Titleblock is a part of. Cannot be null.
		/// </param>
		/// <param name="typeId">
		/// The Type ID to use for the new Titleblock, if necessary.
		/// </param>
		/// <returns>
		/// The extracted Titleblock which is as close as possible to the value in the Document.
		/// </returns>
		private static FamilySymbol GetTitleblock(string elementName, Document revitDocument, int typeId, out bool wasPlaceHolderCreated)
		{
			if (string.IsNullOrWhiteSpace(elementName)) { throw new ArgumentNullException(elementName); }
			if (revitDocument == null) { throw new ArgumentNullException("revitDocument"); }

			FamilySymbol titleblock = null;

			wasPlaceHolderCreated = false;

			// Get the index value the user has entered
			int? titleBlockIndex = ElementFunctions.ExtractTitleblockIndex(elementName);

			// Get the titleblock from the index value the user has entered
			if (titleBlockIndex != null)
			{
				titleblock = TitleblockFunctions.GetTitleblock(revitDocument, titleBlockIndex.Value);
			}

			// Prompt the user to select a new titleblock, if the default titleblock configuration options are not being used
			if (titleBlockIndex == null || titleblock == null)
			{
				// When defaults are on, the remembered titleblock or placeholder choice is used;
				// if neither was remembered, the user is asked.
				if (ElementFunctions._returnDefaults && (ElementFunctions._defaultTitleblock != null || ElementFunctions._createMissingTitleblocks))
				{
					wasPlaceHolderCreated = ElementFunctions._createMissingTitleblocks;
					if (ElementFunctions._defaultTitleblock != null)
					{ titleblock = ElementFunctions._defaultTitleblock; }
				}
				else
				{
					using (FormCreateElement selectFamilySymbolForm = new FormCreateElement(BuiltInCategory.OST_Sheets, typeId, true))
					{
						if (selectFamilySymbolForm.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
						{
							throw new Exception("The cancel button was clicked for the Titleblock selection. Please check the Document for the current Type ID to select and use this Type ID for new Sheets.");
						}

						titleblock = selectFamilySymbolForm.Titleblock;
						wasPlaceHolderCreated = selectFamilySymbolForm.IsPlaceholderToBeCreated;
						ElementFunctions._returnDefaults = selectFamilySymbolForm.IsDefaultValueToBeUsed;
						if (ElementFunctions._returnDefaults)
						{
							ElementFunctions._defaultTitleblock = selectFamilySymbolForm.Titleblock;
							ElementFunctions._createMissingTitleblocks = selectFamilySymbolForm.IsPlaceholderToBeCreated;
						}
					}
				}
			}

			return titleblock;
		}

		/// <summary>
		/// Gets the current Titleblock Index value from the String.
		/// </summary>
		/// <param name="elementName">
		/// The string that represents the Title Block. Cannot be empty, whitespace or null.
		/// </param>
		/// <returns>
		/// The extracted Titleblock Index.
		/// </returns>
		private static int? ExtractTitleblockIndex(string elementName)
		{
			return ExtractIndex(elementName);
		}

		/// <summary>
		/// Gets the current Phase Index value from the String.
		/// </summary>
		/// <param name="elementName">
		/// A string containing the Phase. Cannot be empty, whitespace or null.
		/// </param>
		/// <returns>
		/// The extracted Phase Index.
		/// </returns>
		private static int? ExtractPhaseIndex(string elementName)
		{
			return ExtractIndex(elementName);
		}

		/// <summary>
		/// Returns the Index value from the specified string.
		/// </summary>
		/// <param name="elementName">
		/// The string containing the index. Cannot be empty, whitespace or null.
		/// </param>
		/// <returns>
		/// The extracted index.
		/// </returns>
		private static int? ExtractIndex(string elementName)
		{
			// ExtractIndex throws ArgumentException, not ArgumentNullException, for empty input.
			if (string.IsNullOrWhiteSpace(elementName)) { throw new ArgumentException(elementName); }

			int? elementIndex = null;

			// Extract the Element Index
			string elementIndexString = ElementFunctions.GetIndexFromString(elementName);
			// The index is only set when the text between the brackets parses as a whole int, so
			// "[abc]" or an empty "[]" gives null.
			int convertedValue = int.MinValue;
			if (int.TryParse(elementIndexString, out convertedValue))
			{
				elementIndex = convertedValue;
			}

			return elementIndex;
		}

		/// <summary>
		/// Gets the current Level Index value from the String.
		/// </summary>
		/// <param name="elementName">
		/// A string containing the Level. Cannot be empty, whitespace or null.
		/// </param>
		/// <returns>
		/// The extracted Level Index.
		/// </returns>
		private static int? ExtractLevelIndex(string elementName)
		{
			if (string.IsNullOrWhiteSpace(elementName)) { throw new ArgumentNullException(elementName); }

			int? levelIndex = null;
			// The tokens checked here are Common's phase index tokens, but the substring is taken
			// between the first '<' and the first '>'. For "Level <3>" this gives "3".
			if (elementName.Contains(Common.PhaseIndexOpenToken) && elementName.Contains(Common.PhaseIndexCloseToken))
			{
				// Get the Level index value of the Element entered.
				int startIndexA = elementName.IndexOf('<') + 1;
				// If '>' comes before '<' the length is negative, and Substring throws.
				int lengthIndexA = elementName.IndexOf('>') - startIndexA;
				string currentElementIndexString = elementName.Substring(startIndexA, lengthIndexA);

				int convertedValue = int.MinValue;
				if (int.TryParse(currentElementIndexString, out convertedValue))
				{
					levelIndex = convertedValue;
				}
			}

			return levelIndex;
		}

		/// <summary>
		/// Gets the index from the string.
		/// </summary>
		/// <param name="value">
		/// The string from which the index should be extracted. Cannot be empty, whitespace or null.
		/// </param>
		/// <returns>
		/// The string representation of the integer index value.
		/// </returns>
		private static string GetIndexFromString(string value)
		{
			if (string.IsNullOrWhiteSpace(value)) { throw new ArgumentNullException(value); }

			string returnIndex = string.Empty;
			// The text between the first '[' and the first ']' is returned. For "Room [12]" this
			// gives "12"; when the tokens are missing, an empty string is returned.
			if (value.Contains(Common.TypeIdSeparatorToken) && value.Contains(Common.TypeIdCloseBrace))
			{
				// Get the index value of the Element entered.
				int typeIdStartIndex = value.IndexOf('[') + 1;
				// A ']' before the first '[' gives a negative length, and Substring throws.
				int typeIdLenghtIndex = value.IndexOf(']') - typeIdStartIndex;
				returnIndex = value.Substring(typeIdStartIndex, typeIdLenghtIndex);
			}

			return returnIndex;
		}

		/// <summary>
		/// Extracts the name from the specified string, using the specified type.
		/// </summary>
		/// <param name="value">
		/// The string value to extract the name from. Cannot be empty, whitespace or null.
		/// </param>
		/// <param name="builtInCategory">
		/// The type of Revit object this name is to be used for. Cannot be unspecified.
		/// </param>
		/// <returns>
		/// The name section of the string.
		/// </returns>
		private static string ExtractName(string value, BuiltInCategory builtInCategory, int typeId)
		{
			if (string.IsNullOrWhiteSpace(value)) { throw new ArgumentNullException(value); }

			// The name of a Material is read from the same brackets used for type indexes, so
			// "Glass [Clear]" gives "Clear".
			string name = ElementFunctions.GetIndexFromString(value);

			if (string.IsNullOrWhiteSpace(name))
			{
				if (ElementFunctions._returnDefaults && !string.IsNullOrWhiteSpace(ElementFunctions._defaultValue))
				{
					name = ElementFunctions._defaultValue;
				}
				else
				{
					using (FormCreateElement selectFamilySymbolForm = new FormCreateElement(builtInCategory, typeId, true))
					{
						if (selectFamilySymbolForm.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
						{
							throw new Exception(string.Format("The cancel button was clicked for materials name determination for the string '{0}'. Please supply a suitable name to use.", name));
						}

						// The name typed in the dialog replaces the empty one, and it is
						// remembered only when the user asks for defaults.
						name = selectFamilySymbolForm.MaterialName;
						ElementFunctions._returnDefaults = selectFamilySymbolForm.IsDefaultValueToBeUsed;
						if (ElementFunctions._returnDefaults)
						{
							ElementFunctions._defaultValue = selectFamilySymbolForm.MaterialName;
						}
					}
				}
			}

			return name;
		}
	}
}
