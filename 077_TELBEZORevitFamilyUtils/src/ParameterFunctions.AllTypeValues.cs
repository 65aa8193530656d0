/*
 * Reads and writes parameter values in an open Revit family document. SetFamilyParameter writes
 * one text value into a parameter for the family's current type. It picks the conversion from the
 * parameter's storage type, resolves a material or nested family type by name when the storage
 * holds an element id, and reports the outcome through an event log. GetAllParamValuesForAllTypes
 * makes each family type current in turn and reads every parameter that GetParameters lists. It
 * fills a ParamValuesForAllTypesDS with one Type row per resolved type name and one Parameter row
 * per parameter under that row. Switching the current type changes the document, so the worker
 * puts the original type back afterwards, and one public overload can also wrap the whole walk in
 * a transaction that is rolled back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;

using TELBEZO.Revit.FamilyUtilsData;

using TELBEZO.Revit.DashboardData;
using TELBEZO.Revit.FileReader;

using TELBEZO.Revit.SharedParametersFileTools;

using TELBEZO.Util.LoggingTools;

using Autodesk.Revit.DB;
using TELBEZO.Revit.DashboardDataFactory;

namespace TELBEZO.Revit.FamilyUtils
{
    public partial class ParameterFunctions
    {
        /// <summary>
        /// Writes newValue into famParam for whichever family type is current, so the caller must
        /// make the target type current first. valueToSetInDebugMessage is overwritten on every
        /// path, including the paths that throw, so the caller always gets text for its own
        /// diagnostics. Names that cannot be resolved are appended to missingNestedTypes when that
        /// list is non-null. A missing eventLog is replaced by a fresh logger. Null famParam and a
        /// missing current type throw after an error is logged; other problems are only logged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetFamilyParameter(Document famDoc, FamilyParameter famParam, string newValue, List<string> missingNestedTypes, ref string valueToSetInDebugMessage, EventLoggingDSFunctions eventLog = null, bool suppressLogging = false)
        {
            string text = string.Empty;
            string methodName = EncodedStrings.LookupStrings.GetString(13044);
            if (eventLog == null)
            {
                eventLog = new EventLoggingDSFunctions(Common.CallingAssemblyName(), true, true, true);
            }
            // Set before validation, so a caller catching an exception from the checks below still
            // receives a defined debug message.
            valueToSetInDebugMessage = EncodedStrings.LookupStrings.GetString(13130);
            // Runs before any FamilyManager access, so a document that fails validation never
            // reaches the writes below.
            Common.GetDBUpdateFunctionsInstance().ValidateFamilyDocument(famDoc, eventLog, true);
            // The file name without its extension, for example "Chair" for a path ending in
            // "Chair.rfa", is passed with every log event to identify the family.
            string Name = Path.GetFileNameWithoutExtension(famDoc.PathName);
            if (famParam == null)
            {
                eventLog.AddEventForCurrentUserAndComputer(new SeverityLevel?(SeverityLevel.Error), EncodedStrings.LookupStrings.GetString(11272), methodName, Name);
                throw new ArgumentNullException(EncodedStrings.LookupStrings.GetString(11338));
            }
            // Set and SetValueString act on the current type, so there is nothing to write into
            // without one.
            if (famDoc.FamilyManager.CurrentType == null)
            {
                text = EncodedStrings.LookupStrings.GetString(13190);
                eventLog.AddEventForCurrentUserAndComputer(new SeverityLevel?(SeverityLevel.Error), text, methodName, Name);
                throw new ArgumentException(text);
            }
            // Starts as a looked-up default name, because reading CurrentType.Name below can throw
            // or give a blank result.
            string text2 = EncodedStrings.LookupStrings.GetString(11682);
            if (famDoc.FamilyManager.CurrentType != null)
            {
                try
                {
                    text2 = famDoc.FamilyManager.CurrentType.Name;
                }
                catch (Exception ex)
                {
                    if (!suppressLogging)
                    {
                        eventLog.AddEventForCurrentUserAndComputer(new SeverityLevel?(SeverityLevel.Warning), string.Format(EncodedStrings.LookupStrings.GetString(13308), ex.Message), methodName, Name);
                    }
                    // A failed name read does not abort the write; a different looked-up
                    // placeholder stands in, and the warning is skipped when suppressLogging is
                    // set.
                    text2 = EncodedStrings.LookupStrings.GetString(11818);
                }
            }
            // Blank or whitespace-only names fall back to the same default used at the start, so
            // log text and missingNestedTypes entries always carry a type label.
            if (string.IsNullOrEmpty(text2) || string.IsNullOrEmpty(text2.Trim()))
            {
                text2 = EncodedStrings.LookupStrings.GetString(11682);
            }
            Material value = null;
            bool flag = false;
            // Only YesNo parameters get their text normalised; other parameter types pass newValue
            // through unchanged.
            if (famParam.Definition.ParameterType == ParameterType.YesNo)
            {
                flag = true;
            }
            if (flag)
            {
                // Matching is case- and whitespace-insensitive because the key is trimmed and
                // lowercased, but newValue itself keeps its original form unless one of the groups
                // below matches.
                string key = newValue.Trim().ToLower();
                // Any of the four looked-up strings in this group is replaced by the group's last
                // member, so several spellings collapse to one value before conversion. The second
                // group below works the same way, and text matching neither group is left as
                // given.
                if (key == EncodedStrings.LookupStrings.GetString(12246) || key == EncodedStrings.LookupStrings.GetString(12256) || key == EncodedStrings.LookupStrings.GetString(12274) || key == EncodedStrings.LookupStrings.GetString(12286))
                {
                    newValue = EncodedStrings.LookupStrings.GetString(12286);
                }
                else if (key == EncodedStrings.LookupStrings.GetString(12292) || key == EncodedStrings.LookupStrings.GetString(12322) || key == EncodedStrings.LookupStrings.GetString(12300) || key == EncodedStrings.LookupStrings.GetString(12336))
                {
                    newValue = EncodedStrings.LookupStrings.GetString(12336);
                }
            }
            // The conversion is chosen by how Revit stores the value, not by the parameter's
            // display type; YesNo parameters therefore arrive at one of the numeric cases below
            // with their normalised text.
            switch (famParam.StorageType)
            {
                case StorageType.String:
                    {
                        // Whitespace-only input counts as empty and is stored as an empty string.
                        // Any other text is stored exactly as given, including leading and
                        // trailing spaces.
                        if (newValue.Trim().Length == 0)
                        {
                            valueToSetInDebugMessage = EncodedStrings.LookupStrings.GetString(13406);
                            famDoc.FamilyManager.Set(famParam, string.Empty);
                            if (!suppressLogging)
                            {
                                text = string.Format(EncodedStrings.LookupStrings.GetString(13446), famParam.Definition.Name, text2);
                                eventLog.AddEventForCurrentUserAndComputer(new SeverityLevel?(SeverityLevel.Information), text, methodName, Name);
                                // The return and the break below have the same effect, because
                                // nothing follows the switch. Only whether the log event was
                                // written differs.
                                return;
                            }
                            break;
                        }
                        else
                        {
                            valueToSetInDebugMessage = EncodedStrings.LookupStrings.GetString(13568) + newValue + EncodedStrings.LookupStrings.GetString(12240);
                            famDoc.FamilyManager.Set(famParam, newValue);
                            if (!suppressLogging)
                            {
                                text = string.Format(EncodedStrings.LookupStrings.GetString(13616), new object[] { famParam.Definition.Name, text2, newValue });
                                eventLog.AddEventForCurrentUserAndComputer(new SeverityLevel?(SeverityLevel.Information), text, methodName, Name);
                                return;
                            }
                            break;
                        }
                    }
                // Text is first tried as a plain number with double.TryParse, which follows the
                // current culture's number format.
                case StorageType.Double:
                    {
                        valueToSetInDebugMessage = EncodedStrings.LookupStrings.GetString(13568) + newValue + EncodedStrings.LookupStrings.GetString(12240);
                        double num;
                        if (!double.TryParse(newValue, out num))
                        {
                            // When the text is not a plain number, SetValueString lets Revit read
                            // it as a display string in the document's units, so unit-bearing text
                            // can still be applied; text Revit cannot read makes this call throw
                            // to the caller.
                            famDoc.FamilyManager.SetValueString(famParam, newValue);
                            if (!suppressLogging)
                            {
                                text = string.Format(EncodedStrings.LookupStrings.GetString(13616), new object[] { famParam.Definition.Name, text2, newValue });
                                eventLog.AddEventForCurrentUserAndComputer(new SeverityLevel?(SeverityLevel.Information), text, methodName, Name);
                                return;
                            }
                            break;
                        }
                        else
                        {
                            // A plain number is stored as parsed, with no unit conversion. For
                            // example, "2.5" stores 2.5 in Revit's internal units.
                            famDoc.FamilyManager.Set(famParam, num);
                            if (!suppressLogging)
                            {
                                text = string.Format(EncodedStrings.LookupStrings.GetString(13616), new object[] { famParam.Definition.Name, text2, num.ToString() });
                                eventLog.AddEventForCurrentUserAndComputer(new SeverityLevel?(SeverityLevel.Information), text, methodName, Name);
                                return;
                            }
                            break;
                        }
                    }
                // Same two-step approach as the double case: a plain integer such as "1" is stored
                // directly with Set, and anything else goes through Revit's display-string
                // parsing.
                case StorageType.Integer:
                    {
                        valueToSetInDebugMessage = EncodedStrings.LookupStrings.GetString(13568) + newValue + EncodedStrings.LookupStrings.GetString(12240);
                        int num2;
                        if (!int.TryParse(newValue, out num2))
                        {
                            famDoc.FamilyManager.SetValueString(famParam, newValue);
                            if (!suppressLogging)
                            {
                                text = string.Format(EncodedStrings.LookupStrings.GetString(13616), new object[] { famParam.Definition.Name, text2, newValue });
                                eventLog.AddEventForCurrentUserAndComputer(new SeverityLevel?(SeverityLevel.Information), text, methodName, Name);
                                return;
                            }
                            break;
                        }
                        else
                        {
                            famDoc.FamilyManager.Set(famParam, num2);
                            if (!suppressLogging)
                            {
                                text = string.Format(EncodedStrings.LookupStrings.GetString(13616), new object[] { famParam.Definition.Name, text2, num2.ToString() });
                                eventLog.AddEventForCurrentUserAndComputer(new SeverityLevel?(SeverityLevel.Information), text, methodName, Name);
                                return;
                            }
                            break;
                        }
                    }
                // Any other storage type, which in practice means element-id values, is handled by
                // looking up an element by name. The material check runs first, then the
                // family-type check.
                default:
                    {
                        bool flag2 = false;
                        bool flag3 = false;
                        if (famParam.Definition.ParameterType == ParameterType.Material)
                        {
                            flag2 = true;
                        }
                        // Computed even when the material branch wins, but only consulted when the
                        // parameter is not a Material parameter.
                        flag3 = IsFamilyTypeParameter(famParam);
                        if (flag2)
                        {
                            valueToSetInDebugMessage = EncodedStrings.LookupStrings.GetString(13750) + newValue + EncodedStrings.LookupStrings.GetString(12240);
                            if (value == null)
                            {
                                // The material is looked up by name in the family document itself,
                                // so newValue must match a material already present there.
                                value = Common.GetDBQueryFunctionsInstance().GetMaterial(famDoc, newValue);
                            }
                            if (value != null)
                            {
                                ElementId value2 = value.Id;
                                // Only the element id is stored; the parameter refers to the
                                // material rather than holding a copy of its name.
                                famDoc.FamilyManager.Set(famParam, value2);
                                if (!suppressLogging)
                                {
                                    text = string.Format(EncodedStrings.LookupStrings.GetString(13816), new object[] { famParam.Definition.Name, text2, newValue });
                                    eventLog.AddEventForCurrentUserAndComputer(new SeverityLevel?(SeverityLevel.Information), text, methodName, Name);
                                    return;
                                }
                            }
                            else
                            {
                                // An unknown material is logged as an error even when
                                // suppressLogging is set, and the parameter keeps its previous
                                // value. Unlike an unknown nested type, it is not added to
                                // missingNestedTypes.
                                text = string.Format(EncodedStrings.LookupStrings.GetString(13956), newValue);
                                eventLog.AddEventForCurrentUserAndComputer(new SeverityLevel?(SeverityLevel.Error), text, methodName, Name);
                            }
                            break;
                        }
                        if (flag3)
                        {
                            valueToSetInDebugMessage = EncodedStrings.LookupStrings.GetString(14036) + newValue + EncodedStrings.LookupStrings.GetString(12240);
                            // newValue is resolved to a nested family type definition inside this
                            // family. A found type is written by its element id.
                            ElementType nestedFamilyTypeDefinition = Common.GetFamilyDBQueryFunctionsInstance().GetNestedFamilyTypeDefinition(famDoc, newValue);
                            if (nestedFamilyTypeDefinition != null)
                            {
                                ElementId value3 = nestedFamilyTypeDefinition.Id;
                                famDoc.FamilyManager.Set(famParam, value3);
                                if (!suppressLogging)
                                {
                                    text = string.Format(EncodedStrings.LookupStrings.GetString(14128), new object[] { famParam.Definition.Name, text2, newValue });
                                    eventLog.AddEventForCurrentUserAndComputer(new SeverityLevel?(SeverityLevel.Information), text, methodName, Name);
                                    return;
                                }
                            }
                            else
                            {
                                // Each entry is built from the type label, newValue and two
                                // looked-up fragments, so the caller can report every unresolved
                                // name after a batch of writes.
                                if (missingNestedTypes != null)
                                {
                                    missingNestedTypes.Add(text2 + EncodedStrings.LookupStrings.GetString(14276) + newValue + EncodedStrings.LookupStrings.GetString(14354));
                                }
                                text = string.Format(EncodedStrings.LookupStrings.GetString(14478), new object[] { famParam.Definition.Name, text2, newValue });
                                eventLog.AddEventForCurrentUserAndComputer(new SeverityLevel?(SeverityLevel.Error), text, methodName, Name);
                                // Returns whether or not logging is suppressed, because the error
                                // has already been recorded in both places.
                                return;
                            }
                        }
                        else
                        {
                            // Element-id parameters that are neither Material nor family-type
                            // parameters are not written. They are recorded with a different
                            // looked-up suffix and logged as an error.
                            if (missingNestedTypes != null)
                            {
                                missingNestedTypes.Add(text2 + EncodedStrings.LookupStrings.GetString(14276) + newValue + EncodedStrings.LookupStrings.GetString(14742));
                            }
                            text = string.Format(EncodedStrings.LookupStrings.GetString(14850), newValue, text2);
                            eventLog.AddEventForCurrentUserAndComputer(new SeverityLevel?(SeverityLevel.Error), text, methodName, Name);
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// Delegates straight to the worker with no ignore list and no transaction, so the caller's
        /// own transaction must already be open.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Obsolete("This method is obsolete.  Please use an overload which specifies a list of parmaters to ignore and whether or not to automatically create a temporary transaction.")]
        public ParamValuesForAllTypesDS GetAllParamValuesForAllTypes(Document openedFamilyDocument)
        {
            return this.GetAllParamValuesForAllTypesPrivate(openedFamilyDocument, null, true);
        }

        /// <summary>
        /// Adds the default of true for useDoubleValueForInches and forwards to the full overload.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ParamValuesForAllTypesDS GetAllParamValuesForAllTypes(Document openedFamilyDocument, List<string> parameterNamesToIgnore, bool autoCreateTemporaryTransaction)
        {
            return this.GetAllParamValuesForAllTypes(openedFamilyDocument, parameterNamesToIgnore, autoCreateTemporaryTransaction, true);
        }

        /// <summary>
        /// Returns the values of every parameter for every family type. When
        /// autoCreateTemporaryTransaction is true, the current-type switches happen inside a
        /// transaction that is then rolled back, so the document is left as it was found. When it
        /// is false, the caller must supply an open transaction.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ParamValuesForAllTypesDS GetAllParamValuesForAllTypes(Document openedFamilyDocument, List<string> parameterNamesToIgnore, bool autoCreateTemporaryTransaction, bool useDoubleValueForInches)
        {
            ParamValuesForAllTypesDS dataSetToReturn = null;
            if (autoCreateTemporaryTransaction)
            {
                // The using block disposes the transaction on the way out, including when the
                // worker throws before the rollback is reached.
                using (Transaction transaction = new Transaction(openedFamilyDocument, EncodedStrings.LookupStrings.GetString(15044)))
                {
                    transaction.Start();
                    dataSetToReturn = this.GetAllParamValuesForAllTypesPrivate(openedFamilyDocument, parameterNamesToIgnore, useDoubleValueForInches);
                    // Clearing after rollback discards any failure messages posted during the
                    // walk, so none of them reach the user once the changes are undone.
                    FailureHandlingOptions failureHandlingOptions = transaction.GetFailureHandlingOptions();
                    failureHandlingOptions.SetClearAfterRollback(true);
                    // The dataset was filled from the document before the rollback, so the rows it
                    // holds survive the undo of the type switches.
                    transaction.RollBack(failureHandlingOptions);
                    return dataSetToReturn;
                }
            }
            // Without the temporary transaction, the worker's type switches and its restore of the
            // original type happen within whatever transaction the caller has open.
            dataSetToReturn = this.GetAllParamValuesForAllTypesPrivate(openedFamilyDocument, parameterNamesToIgnore, useDoubleValueForInches);
            return dataSetToReturn;
        }

        /// <summary>
        /// Forwards the ignore list with the default useDoubleValueForInches of true and no
        /// transaction of its own.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Obsolete("This method is obsolete.  Please use an overload which specifies whether or not to automatically create a temporary transaction.")]
        public ParamValuesForAllTypesDS GetAllParamValuesForAllTypes(Document openedFamilyDocument, List<string> parameterNamesToIgnore)
        {
            return this.GetAllParamValuesForAllTypesPrivate(openedFamilyDocument, parameterNamesToIgnore, true);
        }

        /// <summary>
        /// Does the per-type walk behind the public overloads. Exceptions are swallowed at three
        /// levels: per parameter group lookup, per family type, and for the whole walk. A failure
        /// therefore yields a partial dataset rather than an exception, with AcceptChanges still
        /// applied.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal ParamValuesForAllTypesDS GetAllParamValuesForAllTypesPrivate(Document openedFamilyDocument, List<string> parameterNamesToIgnore, bool useDoubleValueForInches = true)
        {
            // Unlike the other steps, validation sits outside the try, so an invalid document
            // throws to the caller.
            Common.GetDBUpdateFunctionsInstance().ValidateFamilyDocument(openedFamilyDocument);
            ParamValuesForAllTypesDS paramValuesForAllTypesDS = new ParamValuesForAllTypesDS();
            try
            {
                // The parameter list is read once, before any type switch, and reused for every
                // type; the ignore list filters it here and nowhere else.
                FamilyParametersDS parameters = this.GetParameters(openedFamilyDocument, ParameterDefinitionTypes.All, parameterNamesToIgnore);
                // Saved so that the type current before the walk can be put back at the end.
                FamilyType currentType = openedFamilyDocument.FamilyManager.CurrentType;
                FamilyParameter famParam = null;
                string paramValAsString = null;
                double? num = null;
                int? num2 = null;
                double num3 = 0.0;
                bool flag = false;
                string groupTypeIdName = string.Empty;
                // Holds Revit's version number for the dashboard lookup. int.TryParse sets it to 0
                // when the text is not a number, so -1 remains only if reading VersionNumber
                // itself throws.
                int num4 = -1;
                try
                {
                    int.TryParse(openedFamilyDocument.Application.VersionNumber, out num4);
                }
                catch
                {
                }
                foreach (object obj in openedFamilyDocument.FamilyManager.Types)
                {
                    FamilyType familyType = (FamilyType)obj;
                    try
                    {
                        // Values are read through CurrentType, so each type must be made current
                        // before its parameters are read.
                        openedFamilyDocument.FamilyManager.CurrentType = familyType;
                        // With two or more types, a type whose name is blank is skipped and
                        // produces no rows. A single type is kept even when its name is blank.
                        if (openedFamilyDocument.FamilyManager.Types.Size <= 1 || !string.IsNullOrWhiteSpace(familyType.Name))
                        {
                            string text = familyType.Name;
                            // A lone unnamed type takes the family file name instead. For example,
                            // a family saved as "Desk.rfa" yields a Type row named "Desk".
                            if (openedFamilyDocument.FamilyManager.Types.Size == 1 && string.IsNullOrWhiteSpace(familyType.Name))
                            {
                                text = Path.GetFileNameWithoutExtension(openedFamilyDocument.PathName);
                            }
                            // Covers an unsaved family, whose path name is empty, with a looked-up
                            // default name.
                            if (string.IsNullOrWhiteSpace(text))
                            {
                                text = EncodedStrings.LookupStrings.GetString(11682);
                            }
                            foreach (FamilyParametersDS.FamilyParameterRow familyParameterRow in parameters.FamilyParameter)
                            {
                                // Per-parameter values are reset on each pass, so a double or
                                // integer read for one parameter cannot carry over to the next.
                                paramValAsString = string.Empty;
                                num = null;
                                num2 = null;
                                num3 = 0.0;
                                flag = false;
                                // Each row is matched back to the live FamilyParameter by name. If
                                // that lookup yields null, the StorageType read below throws, and
                                // the per-type catch then skips the rest of that type's
                                // parameters.
                                famParam = openedFamilyDocument.FamilyManager.get_Parameter(familyParameterRow.Name);
                                // The display text is taken separately from the raw number;
                                // useDoubleValueForInches is passed through to decide how that
                                // text is produced.
                                paramValAsString = this.GetFamilyParameterValueAsString(openedFamilyDocument, famParam, true, useDoubleValueForInches);
                                // Only integer and double storage give a raw number. String and
                                // element-id parameters leave both nullable values empty.
                                switch (famParam.StorageType)
                                {
                                    case StorageType.Integer:
                                        num2 = openedFamilyDocument.FamilyManager.CurrentType.AsInteger(famParam);
                                        break;
                                    case StorageType.Double:
                                        num = openedFamilyDocument.FamilyManager.CurrentType.AsDouble(famParam);
                                        break;
                                }
                                // Integer values are widened into the same double column. For
                                // example, an integer 3 is stored as 3.0, and flag records that a
                                // number exists.
                                if (num != null)
                                {
                                    num3 = num.Value;
                                    flag = true;
                                }
                                else if (num2 != null)
                                {
                                    num3 = num2.Value;
                                    flag = true;
                                }
                                // The group label comes from GroupTypeIdName when present, then
                                // ParameterGroupName, then a name derived from the numeric
                                // ParameterGroup. It stays unchanged when all three are null.
                                if (!familyParameterRow.IsGroupTypeIdNameNull())
                                {
                                    groupTypeIdName = familyParameterRow.GroupTypeIdName;
                                }
                                else if (!familyParameterRow.IsParameterGroupNameNull())
                                {
                                    groupTypeIdName = familyParameterRow.ParameterGroupName;
                                }
                                else
                                {
                                    // A failure to turn the numeric group into a name is ignored,
                                    // leaving the label as it was.
                                    try
                                    {
                                        if (!familyParameterRow.IsParameterGroupNull())
                                        {
                                            groupTypeIdName = this.GetParameterGroupName(familyParameterRow.ParameterGroup);
                                        }
                                    }
                                    catch (Exception)
                                    {
                                    }
                                }
                                // Type rows are keyed by name, so the first parameter of a type
                                // creates its row and later parameters reuse it. Two types
                                // resolving to the same name share one row.
                                ParamValuesForAllTypesDS.TypeRow typeRow = paramValuesForAllTypesDS.Type.FindByTypeName(text);
                                if (typeRow == null)
                                {
                                    typeRow = paramValuesForAllTypesDS.Type.AddTypeRow(text);
                                }
                                // Classifies the parameter, for example as shared or family-level;
                                // both the numeric value and its name are stored below.
                                ParameterDefinitionTypes parameterDefinitionType = this.GetParameterDefinitionType(famParam);
                                string empty = string.Empty;
                                bool showInDbAndSchedule = false;
                                bool lockable = false;
                                bool locked = false;
                                // Fills the shared-parameter GUID text and the show-in-schedule
                                // flag; for non-shared parameters the GUID text is left blank and
                                // becomes a null column later.
                                this.GetSharedParameterSettings(famParam, ref empty, ref showInDbAndSchedule);
                                lockable = openedFamilyDocument.FamilyManager.IsParameterLockable(famParam);
                                locked = openedFamilyDocument.FamilyManager.IsParameterLocked(famParam);
                                // int.MaxValue marks that no legacy display unit was found, and is
                                // turned into a null DisplayUnitTypeID after the row is added.
                                int num5 = int.MaxValue;
                                string text2 = string.Empty;
                                string text3 = null;
                                string text4 = null;
                                ForgeTypeId forgeTypeId = null;
                                // Reading the unit id can throw for parameters without units; that
                                // is treated the same as having no unit.
                                try
                                {
                                    forgeTypeId = famParam.GetUnitTypeId();
                                }
                                catch
                                {
                                }
                                if (forgeTypeId != null)
                                {
                                    // The id is passed through
                                    // ForgeUtils.GetForgeTypeIDWithoutVersionNumber, and the
                                    // result is both stored and used as the lookup key.
                                    text3 = ForgeUtils.GetForgeTypeIDWithoutVersionNumber(forgeTypeId.TypeId);
                                    // Dashboard data is loaded for the running Revit version. A
                                    // unit missing from that table leaves the display name empty
                                    // and the legacy id at its sentinel.
                                    DashboardDS.UnitTypeIdRow unitTypeIdRow = Common.LoadRevitDashboardData(num4).UnitTypeId.FindByTypeId(text3);
                                    if (unitTypeIdRow != null)
                                    {
                                        text4 = unitTypeIdRow.DisplayName;
                                        text2 = unitTypeIdRow.DisplayName;
                                        if (!unitTypeIdRow.IsLegacyDisplayUnitTypeEnumValueNull())
                                        {
                                            num5 = unitTypeIdRow.LegacyDisplayUnitTypeEnumValue;
                                        }
                                    }
                                }
                                // int.MinValue marks an absent numeric group or parameter type,
                                // and is turned into a null column after the row is added. The
                                // string fields default to empty.
                                int num6 = int.MinValue;
                                string parameterGroupName = string.Empty;
                                int num7 = int.MinValue;
                                string parameterTypeName = string.Empty;
                                string groupTypeIdVersionless = string.Empty;
                                string groupTypeIdName2 = string.Empty;
                                string specTypeIdVersionless = string.Empty;
                                string specTypeIdName = string.Empty;
                                if (!familyParameterRow.IsParameterGroupNull())
                                {
                                    num6 = familyParameterRow.ParameterGroup;
                                }
                                if (!familyParameterRow.IsParameterGroupNameNull())
                                {
                                    parameterGroupName = familyParameterRow.ParameterGroupName;
                                }
                                if (!familyParameterRow.IsParameterTypeNull())
                                {
                                    num7 = familyParameterRow.ParameterType;
                                }
                                if (!familyParameterRow.IsParameterTypeNameNull())
                                {
                                    parameterTypeName = familyParameterRow.ParameterTypeName;
                                }
                                if (!familyParameterRow.IsGroupTypeIdVersionlessNull())
                                {
                                    groupTypeIdVersionless = familyParameterRow.GroupTypeIdVersionless;
                                }
                                if (!familyParameterRow.IsGroupTypeIdNameNull())
                                {
                                    groupTypeIdName2 = familyParameterRow.GroupTypeIdName;
                                }
                                if (!familyParameterRow.IsSpecTypeIdVersionlessNull())
                                {
                                    specTypeIdVersionless = familyParameterRow.SpecTypeIdVersionless;
                                }
                                if (!familyParameterRow.IsSpecTypeIdNameNull())
                                {
                                    specTypeIdName = familyParameterRow.SpecTypeIdName;
                                }
                                // The row is created with an empty ValueAsString, which is
                                // corrected just below. The numeric value goes in the system-units
                                // column, and the remaining metadata comes from the parameter row
                                // or the live parameter.
                                ParamValuesForAllTypesDS.ParameterRow parameterRow = paramValuesForAllTypesDS.Parameter.AddParameterRow(typeRow, familyParameterRow.Name, num6, parameterGroupName, groupTypeIdName, num7, parameterTypeName, familyParameterRow.StorageType, familyParameterRow.StorageTypeName, familyParameterRow.IsInstance, famParam.IsDeterminedByFormula, familyParameterRow.Formula, string.Empty, num3, famParam.IsReadOnly, famParam.CanAssignFormula, (int)parameterDefinitionType, parameterDefinitionType.ToString(), empty, showInDbAndSchedule, lockable, locked, num5, text2, text3, text4, groupTypeIdVersionless, groupTypeIdName2, specTypeIdVersionless, specTypeIdName);
                                // The sentinel values and empty strings chosen above are turned
                                // into true nulls here, because AddParameterRow only takes
                                // non-null values.
                                if (num5 == int.MaxValue)
                                {
                                    parameterRow.SetDisplayUnitTypeIDNull();
                                }
                                if (num6 == int.MinValue)
                                {
                                    parameterRow.SetGroupIDNull();
                                }
                                if (num7 == int.MinValue)
                                {
                                    parameterRow.SetParameterTypeIDNull();
                                }
                                // Parameters without a raw number get a null rather than the 0.0
                                // placeholder, so readers can tell "no number" from zero.
                                if (!flag)
                                {
                                    parameterRow.SetValueInSystemUnitsNull();
                                }
                                if (string.IsNullOrWhiteSpace(empty))
                                {
                                    parameterRow.SetSharedParameterGUIDNull();
                                }
                                // ValueAsString is null only when GetFamilyParameterValueAsString
                                // itself returned null, not when it returned empty text.
                                if (paramValAsString == null)
                                {
                                    parameterRow.SetValueAsStringNull();
                                }
                                else
                                {
                                    parameterRow.ValueAsString = paramValAsString;
                                }
                                // A blank legacy group name is replaced by the GroupTypeId name,
                                // so GroupEnumName is filled even for parameters that only carry
                                // the newer group id.
                                if (string.IsNullOrWhiteSpace(parameterGroupName) && !string.IsNullOrWhiteSpace(groupTypeIdName2))
                                {
                                    parameterRow.GroupEnumName = groupTypeIdName2;
                                }
                            }
                        }
                    }
                    catch
                    {
                    }
                }
                // Restores the type that was current before the walk; a failure to restore is
                // ignored.
                if (currentType != null)
                {
                    try
                    {
                        openedFamilyDocument.FamilyManager.CurrentType = currentType;
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            catch (Exception)
            {
            }
            // Marks all added rows as unchanged, so the returned dataset reports no pending
            // changes.
            paramValuesForAllTypesDS.AcceptChanges();
            return paramValuesForAllTypesDS;
        }

        /// <summary>
        /// Returns the parameter's display unit only when the imported ParameterType row for its
        /// parameter type lists at least one display unit type. It returns null when none is
        /// listed, and also when the lookup or the property read throws, for example because no row
        /// exists for that type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Obsolete("This method is obsolete as of Revit 2021.  Please use the new, built-in FamilyParameter.GetUnitTypeId() method for 2021 and later")]
        public DisplayUnitType? GetDisplayUnitType(FamilyParameter familyParameter)
        {
            DisplayUnitType? result;
            try
            {
                if (Common.LoadRevitImportData().ParameterType.FindByID((int)familyParameter.Definition.ParameterType).GetDisplayUnitTypeRows().Count > 0)
                {
                    result = new DisplayUnitType?(familyParameter.DisplayUnitType);
                }
                else
                {
                    result = null;
                }
            }
            catch (Exception)
            {
                result = null;
            }
            return result;
        }

        /// <summary>
        /// Forwards with no ignore list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public FamilyParametersDS GetParameters(Document openedFamilyDocument, ParameterDefinitionTypes onlyOfDefinitionTypes)
        {
            return this.GetParameters(openedFamilyDocument, onlyOfDefinitionTypes, null);
        }

        /// <summary>
        /// Forwards to the overload that also returns the matching FamilyParameter objects. That
        /// list is discarded here, so only the dataset reaches the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public FamilyParametersDS GetParameters(Document openedFamilyDocument, ParameterDefinitionTypes onlyOfDefinitionTypes, List<string> parameterNamesToIgnore)
        {
            List<FamilyParameter> list = new List<FamilyParameter>();
            return this.GetParameters(openedFamilyDocument, onlyOfDefinitionTypes, parameterNamesToIgnore, out list);
        }
    }
}
