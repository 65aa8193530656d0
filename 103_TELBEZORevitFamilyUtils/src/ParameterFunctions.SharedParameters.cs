/*
 * Adds shared parameters from a shared parameter file to an open Revit family document, driven by
 * the rows of an AddParamsDS data set, and offers helpers that read a definition's data type or
 * group type id and map them to legacy enum values through the dashboard data set. The add method
 * points the application at the given file for the duration of the call, matches file definitions
 * to rows by name, adds the matches in row order, and can then set a formula or value on all
 * types. It puts the previous file setting back in its finally block. Results go to
 * caller-supplied lists and an event logger; the replace overloads delegate to
 * ReplaceFamilyParametersWithShared.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Runtime.CompilerServices;
using Autodesk.Revit.DB;
using TELBEZO.Revit.DashboardData;
using TELBEZO.Revit.FamilyUtilsData;
using TELBEZO.Revit.SharedParametersFileTools;
using TELBEZO.Revit.TypeCatalogData;
using TELBEZO.Util.LoggingTools;

namespace TELBEZO.Revit.FamilyUtils;

public partial class ParameterFunctions
{
	/// <summary>
	/// Works in two passes over the file's definitions and the rows: the first pass pairs each
	/// named definition with a group and instance flag, and the second adds them to the family in
	/// row order. It then applies any formula or value and sorts names into the added, not added
	/// and skipped lists. When dataSet has no rows it returns before the file name and lists are
	/// checked.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void AddSharedParametersFromDataSet(string text, AddParamsDS dataSet, Document openedFamilyDocument, List<string> addedParameterNamesList, List<string> parametersNotAddedList, List<string> parametersSkippedBecauseAlreadyExistInFam, EventLoggingDSFunctions elf = null, bool logOnlyErrors = false)
	{
		string message = string.Empty;
		string myClassType = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(17296);
		// A missing logger is replaced by a new one, so every later logging call has a target.
		if (elf == null)
		{
			elf = new EventLoggingDSFunctions(Common.GetLoggingApplicationName(), true, true, true);
		}
		// The document is validated before its PathName is read for the log context.
		Common.GetFamilyFunctions().ValidateFamilyDocument(openedFamilyDocument);
		string fileNameWithoutExtension = Path.GetFileNameWithoutExtension(openedFamilyDocument.PathName);
		if (dataSet == null)
		{
			elf.AddEventForCurrentUserAndComputer(SeverityLevel.Critical, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(17342), myClassType, fileNameWithoutExtension);
			throw new ArgumentNullException(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(17420));
		}
		if (dataSet.AddParam.Rows.Count == 0)
		{
			return;
		}
		if (string.IsNullOrEmpty(text))
		{
			elf.AddEventForCurrentUserAndComputer(SeverityLevel.Critical, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(17454), myClassType, fileNameWithoutExtension);
			throw new ArgumentNullException(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(17550));
		}
		if (addedParameterNamesList == null)
		{
			elf.AddEventForCurrentUserAndComputer(SeverityLevel.Critical, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(17602), myClassType, fileNameWithoutExtension);
			throw new ArgumentNullException(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(17680));
		}
		if (parametersNotAddedList == null)
		{
			elf.AddEventForCurrentUserAndComputer(SeverityLevel.Critical, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(17722), myClassType, fileNameWithoutExtension);
			throw new ArgumentNullException(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(17808));
		}
		if (parametersSkippedBecauseAlreadyExistInFam == null)
		{
			elf.AddEventForCurrentUserAndComputer(SeverityLevel.Critical, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(17858), myClassType, fileNameWithoutExtension);
			throw new ArgumentNullException(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(17950));
		}
		// Two copies keep the caller's data set unchanged: addParamsDS stays whole and sets the
		// adding order, while the dataSet copy has rows removed as they match, so whatever is left
		// at the end was not found in the file.
		AddParamsDS addParamsDS = (AddParamsDS)((DataSet)dataSet).Copy();
		((DataSet)addParamsDS).AcceptChanges();
		dataSet = (AddParamsDS)((DataSet)dataSet).Copy();
		Autodesk.Revit.ApplicationServices.Application application = openedFamilyDocument.Application;
		FamilyManager familyManager = openedFamilyDocument.FamilyManager;
		string item = string.Empty;
		bool flag = false;
		AddParamsDS.AddParamRow addParamRow = null;
		ForgeTypeId groupTypeId = GroupTypeId.General;
		FamilyParameter familyParameter = null;
		string text2 = null;
		string item2 = null;
		List<string> list = new List<string>();
		try
		{
			// The comparison ignores case; flag records that the file was already current, so the
			// finally block leaves the setting alone.
			item = application.SharedParametersFilename;
			if (item.ToLower() == text.ToLower())
			{
				flag = true;
			}
			else
			{
				application.SharedParametersFilename = text;
			}
			// This check runs after the setting may have been switched; the finally block still
			// restores the previous name.
			if (!File.Exists(text))
			{
				message = string.Format(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(18006), text);
				elf.AddEventForCurrentUserAndComputer(SeverityLevel.Critical, message, myClassType, fileNameWithoutExtension);
				throw new FileNotFoundException(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(18104) + text + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(12084), text);
			}
			DefinitionFile val = application.OpenSharedParameterFile();
			Dictionary<string, AddSharedParameterInfo> dictionary = new Dictionary<string, AddSharedParameterInfo>();
			// Definitions whose names have no row are ignored. Once a row is matched it is
			// removed, so a name that appears again in a later group finds no row and only its
			// first definition is used.
			foreach (DefinitionGroup item3 in val.Groups)
			{
				foreach (ExternalDefinition item4 in item3.Definitions)
				{
					addParamRow = dataSet.AddParam.FindByParameterName(((Definition)item4).Name);
					if (addParamRow != null)
					{
						// A parameter of the same name already in the family is logged and put on
						// the skipped list; its row is still removed below, so it is not also
						// reported as not found.
						FamilyParameter val2 = familyManager.get_Parameter(((Definition)item4).Name);
						if (val2 != null)
						{
							parametersSkippedBecauseAlreadyExistInFam.Add(((Definition)item4).Name + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(18178));
							message = string.Format(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(18274), ((Definition)item4).Name);
							elf.AddEventForCurrentUserAndComputer(SeverityLevel.Critical, message, myClassType, fileNameWithoutExtension);
						}
						else
						{
							try
							{
								// The group comes from the file's group name when neither row
								// column is set, otherwise from the dashboard lookup by
								// versionless id, or else by legacy enum value. If the lookup
								// finds no row, groupTypeId keeps its value from the previous
								// matched definition, which is General for the first.
								if (addParamRow.IsAddToGroupTypeIdVersionlessNull() && addParamRow.IsAddToGroupIDNull())
								{
									groupTypeId = Common.GetRevitEnumFunctions().GetGroupTypeId(item3.Name);
								}
								else if (!addParamRow.IsAddToGroupTypeIdVersionlessNull())
								{
									DashboardDS.GroupTypeIdRow groupTypeIdRow = Common.GetDashboardDS().GroupTypeId.FindByTypeId(addParamRow.AddToGroupTypeIdVersionless);
									if (groupTypeIdRow != null)
									{
										groupTypeId = GroupTypeIdTableExtensions.GetGroupTypeId(groupTypeIdRow);
									}
								}
								else
								{
									DashboardDS.GroupTypeIdRow groupTypeIdRow2 = Common.GetDashboardDS().GroupTypeId.FindByLegacyBuiltInParameterGroupEnumValue(addParamRow.AddToGroupID);
									if (groupTypeIdRow2 != null)
									{
										groupTypeId = GroupTypeIdTableExtensions.GetGroupTypeId(groupTypeIdRow2);
									}
								}
								// Any failure while choosing the group or building the entry is
								// swallowed; that definition then gets no dictionary entry.
								dictionary.Add(((Definition)item4).Name, new AddSharedParameterInfo(item4, groupTypeId, addParamRow.IsInstance));
							}
							catch (Exception)
							{
							}
						}
						// The row is removed in every matched case, added or skipped, before
						// moving to the next definition.
						dataSet.AddParam.RemoveAddParamRow(addParamRow);
						((DataTable)dataSet.AddParam).AcceptChanges();
					}
				}
			}
			// Iterating the whole copy rather than the file means parameters are added in the data
			// set's row order.
			foreach (AddParamsDS.AddParamRow item5 in (TypedTableBase<AddParamsDS.AddParamRow>)addParamsDS.AddParam)
			{
				familyParameter = null;
				if (!dictionary.ContainsKey(item5.ParameterName))
				{
					continue;
				}
				AddSharedParameterInfo addSharedParameterInfo = dictionary[item5.ParameterName];
				try
				{
					// If adding with the chosen group throws, the add is retried under General
					// with a marker on the name. If that fails too, the name and the exception
					// message, with trailing newlines replaced, go to the not-added list.
					familyParameter = familyManager.AddParameter(addSharedParameterInfo.Definition, addSharedParameterInfo.ParameterGroup, addSharedParameterInfo.IsInstance);
					addedParameterNamesList.Add(item5.ParameterName);
					// Successful adds are logged only when logOnlyErrors is false.
					if (!logOnlyErrors)
					{
						message = string.Format(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(18356), item5.ParameterName);
						elf.AddEventForCurrentUserAndComputer(SeverityLevel.Error, message, myClassType, fileNameWithoutExtension);
					}
				}
				catch (Exception)
				{
					try
					{
						familyParameter = familyManager.AddParameter(addSharedParameterInfo.Definition, GroupTypeId.General, addSharedParameterInfo.IsInstance);
						addedParameterNamesList.Add(item5.ParameterName + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(18458));
						if (!logOnlyErrors)
						{
							message = string.Format(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(18516), item5.ParameterName);
							elf.AddEventForCurrentUserAndComputer(SeverityLevel.Error, message, myClassType, fileNameWithoutExtension);
						}
					}
					catch (Exception ex)
					{
						parametersNotAddedList.Add(item5.ParameterName + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(18666) + Common.GetStringFunctions().ReplaceTrailingNewlines(ex.Message));
						message = string.Format(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(18694), item5.ParameterName, ex.Message);
						elf.AddEventForCurrentUserAndComputer(SeverityLevel.Critical, message, myClassType, fileNameWithoutExtension);
					}
				}
				// Rows that produced no parameter skip the formula and value step.
				if (familyParameter == null)
				{
					continue;
				}
				text2 = null;
				item2 = null;
				// A formula or value counts only when it is both non-null and non-empty; with
				// neither, the row is done.
				if (!item5.IsFormulaNull() && !string.IsNullOrEmpty(item5.Formula))
				{
					text2 = item5.Formula;
				}
				if (!item5.IsValueNull() && !string.IsNullOrEmpty(item5.Value))
				{
					item2 = item5.Value;
				}
				if (text2 == null && item2 == null)
				{
					continue;
				}
				bool flag2 = false;
				// Messages that SetFormulaOrValueOnAllTypes puts in list are reported under the
				// parameter's entry. Indexing the last entry of addedParameterNamesList works
				// because this parameter's name was appended just before, in either the first try
				// or the General retry.
				SetFormulaOrValueOnAllTypes(openedFamilyDocument, familyParameter, text2, item2, list, ref flag2, elf, logOnlyErrors);
				if (list.Count > 0)
				{
					addedParameterNamesList[addedParameterNamesList.Count - 1] += fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(18790);
					foreach (string item6 in list)
					{
						addedParameterNamesList.Add(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(18926) + item6);
					}
				}
				else
				{
					// Without messages, a summary from BuildLogStringForSettingValueOrFormula is
					// appended to the same last entry.
					string str = BuildLogStringForSettingValueOrFormula(text2, item2, familyParameter.Definition.Name);
					addedParameterNamesList[addedParameterNamesList.Count - 1] += str;
				}
			}
			// Rows still left in the consumed copy had no definition in the file, so they are
			// reported as not added.
			if (((DataTable)dataSet.AddParam).Rows.Count > 0)
			{
				foreach (AddParamsDS.AddParamRow item7 in (TypedTableBase<AddParamsDS.AddParamRow>)dataSet.AddParam)
				{
					parametersNotAddedList.Add(item7.ParameterName);
				}
			}
		}
		catch (Exception ex2)
		{
			throw ex2;
		}
		finally
		{
			// Restores the earlier shared parameter file name only if it was changed, then reopens
			// that file when it exists; any error while reopening is ignored.
			if (!flag)
			{
				application.SharedParametersFilename = item;
				try
				{
					if (File.Exists(item))
					{
						application.OpenSharedParameterFile();
					}
				}
				catch (Exception)
				{
				}
			}
		}
	}

	/// <summary>
	/// Returns true when the definition's data type is a built-in category id, the form used by
	/// family type parameters. If the data type cannot be read it returns false rather than
	/// throwing.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool IsFamilyTypeParameter(FamilyParameter familyParameter)
	{
		if (familyParameter == null)
		{
			throw new ArgumentNullException(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(18954));
		}
		ForgeTypeId specTypeIdFromParameterDefinition = GetSpecTypeIdFromParameterDefinition(familyParameter.Definition);
		bool result = false;
		if (specTypeIdFromParameterDefinition != null && Category.IsBuiltInCategory(specTypeIdFromParameterDefinition))
		{
			result = true;
		}
		return result;
	}

	/// <summary>
	/// Returns the category of a family type parameter, and throws when the data type cannot be
	/// read or is not a built-in category id.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public BuiltInCategory GetFamilyTypeParameterCategoryID(FamilyParameter familyTypeParameter)
	{
		if (familyTypeParameter == null)
		{
			throw new ArgumentNullException(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(18988));
		}
		ForgeTypeId val = null;
		try
		{
			val = familyTypeParameter.Definition.GetDataType();
		}
		catch
		{
		}
		bool flag = false;
		if (val != null && Category.IsBuiltInCategory(val))
		{
			flag = true;
		}
		if (!flag)
		{
			throw new Exception(string.Format(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(19030), familyTypeParameter.Definition.Name));
		}
		return Category.GetBuiltInCategory(val);
	}

	/// <summary>
	/// Compares the row's DataType string, ignoring case, with every dashboard SpecTypeId row that
	/// has a file string. The last match wins, and null is returned when nothing matches.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public ForgeTypeId GetSpecTypeIdForSharedParamDefinition(SharedParametersFileDS.ParameterRow sharedParamRow)
	{
		if (sharedParamRow == null)
		{
			throw new ArgumentNullException(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(19148));
		}
		ForgeTypeId result = null;
		foreach (DashboardDS.SpecTypeIdRow specTypeId in (TypedTableBase<DashboardDS.SpecTypeIdRow>)Common.GetDashboardDS().SpecTypeId)
		{
			if (!specTypeId.IsSharedParametersFileStringNull() && specTypeId.SharedParametersFileString.Equals(sharedParamRow.DataType, StringComparison.InvariantCultureIgnoreCase))
			{
				result = RevitEnumFunctions.GetSpecTypeIdByTypeId(specTypeId.TypeId);
			}
		}
		return result;
	}

	/// <summary>
	/// Any exception from GetDataType, including a null definition, yields null instead.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public ForgeTypeId GetSpecTypeIdFromParameterDefinition(Definition definition)
	{
		ForgeTypeId result = null;
		try
		{
			result = definition.GetDataType();
		}
		catch
		{
		}
		return result;
	}

	/// <summary>
	/// Category-based data types return 17 before any lookup. Other types are looked up in the
	/// dashboard table, and the result is 0 when the type is unreadable, has no row or has no
	/// legacy value.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public int GetLegacyParameterTypeEnumValueFromParameterDefinition(Definition definition)
	{
		int result = 0;
		ForgeTypeId parameterTypeId = GetSpecTypeIdFromParameterDefinition(definition);
		if (parameterTypeId != null)
		{
			if (Category.IsBuiltInCategory(parameterTypeId))
			{
				return 17;
			}
			DashboardDS.SpecTypeIdRow specTypeIdRow = SpecTypeIdTableExtensions.FindBySpecTypeId(Common.GetDashboardDS().SpecTypeId, parameterTypeId);
			if (specTypeIdRow != null && !specTypeIdRow.IsLegacyParameterTypeEnumValueNull())
			{
				return (int)specTypeIdRow.LegacyParameterTypeEnumValue;
			}
		}
		return result;
	}

	/// <summary>
	/// Any exception from GetGroupTypeId, including a null definition, yields null instead.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public ForgeTypeId GetGroupTypeIdFromParameterDefinition(Definition definition)
	{
		ForgeTypeId result = null;
		try
		{
			result = definition.GetGroupTypeId();
		}
		catch
		{
		}
		return result;
	}

	/// <summary>
	/// The document and file name are only validated. The result depends solely on the row's
	/// DataType, resolved by name through the enum helpers.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public int GetLegacyParameterTypeEnumValueForSharedParamDefinition(Document openedFamilyDocument, string sharedParamsFileName, SharedParametersFileDS.ParameterRow sharedParamRow)
	{
		Common.GetFamilyFunctions().ValidateFamilyDocument(openedFamilyDocument);
		if (string.IsNullOrEmpty(sharedParamsFileName))
		{
			throw new ArgumentNullException(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(19180));
		}
		if (sharedParamRow == null)
		{
			throw new ArgumentNullException(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(19148));
		}
		return Common.GetRevitEnumFunctions().GetLegacyParameterTypeValueByName(sharedParamRow.DataType);
	}

	/// <summary>
	/// Requires a logger. anyChangesMade is set to true only when at least one parameter is
	/// reported replaced and is never reset to false. Errors are swallowed unless allowExceptions
	/// is true.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ReplaceWithSharedParameters(string sharedParametersFileName, ReplaceWithSharedParamsDS parametersToReplace, Document openedFamilyDocument, ref bool anyChangesMade, EventLoggingDSFunctions elf, bool allowExceptions, bool logOnlyErrors = false)
	{
		if (elf == null)
		{
			throw new ArgumentNullException(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(428));
		}
		try
		{
			List<string> list = new List<string>();
			List<string> list2 = new List<string>();
			List<string> list3 = new List<string>();
			ReplaceFamilyParametersWithShared(sharedParametersFileName, parametersToReplace, openedFamilyDocument, list, list2, list3, elf, logOnlyErrors);
			if (list.Count > 0)
			{
				anyChangesMade = true;
			}
		}
		catch
		{
			if (allowExceptions)
			{
				throw;
			}
		}
	}

	/// <summary>
	/// Passes a null logger and logs everything, and returns the three result lists to the caller
	/// instead of a change flag.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	[Obsolete("This method is obsolete, and exists for backwards compatibility.  The overload requiring a logging component is preferred.", false)]
	public void ReplaceWithSharedParameters(string sharedParametersFileName, ReplaceWithSharedParamsDS parametersToReplace, Document openedFamilyDocument, List<string> parameterNamesReplaced, List<string> parametersNamesNotReplaced, List<string> parametersNotFoundInSPFile)
	{
		ReplaceFamilyParametersWithShared(sharedParametersFileName, parametersToReplace, openedFamilyDocument, parameterNamesReplaced, parametersNamesNotReplaced, parametersNotFoundInSPFile, null, logOnlyErrors: false);
	}
}
