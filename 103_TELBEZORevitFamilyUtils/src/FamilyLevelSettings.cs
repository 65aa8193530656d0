using System;
using System.IO;
using Autodesk.Revit.DB;
using TELBEZO.Util.LoggingTools;

namespace TELBEZO.Revit.FamilyUtils
{
    /// <summary>
    /// This class sets family level settings such as yes/no parameters, the family category and the keynotes file.
    /// </summary>
    public class FamilyLevelSettings
    {
        /// <summary>
        /// This constructor is obsolete, and will be removed in a future version.  Please use another constructor.
        /// </summary>
        /// <param name="authorizationKey">Authorization key for this assembly.</param>
        [Obsolete("This constructor is obsolete, and will be removed in a future version.  Please use another constructor.")]
        public FamilyLevelSettings(string authorizationKey)
        {
            Common.ValidateAuthorizationKeyLegacy(authorizationKey);
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="authorizationKey">Authorization key for this assembly.</param>
        /// <param name="document">The main Revit document.</param>
        public FamilyLevelSettings(string authorizationKey, Document document)
        {
            Common.ValidateAuthorizationKey(authorizationKey);
            Common.SetMainDocument(document);
        }

        /// <summary>
        /// Constructor.  This constructor checks the client side authorization.
        /// </summary>
        public FamilyLevelSettings()
        {
            Authorization.CheckClientAuthorization();
        }

        /// <summary>
        /// This method sets the checkbox for the setting desired
        /// </summary>
        /// <param name="openedFamilyDocument">A reference to the document that contains FamilyManager.
        /// This should be a family document opened within the context of
        /// an active Revit session within the Revit UI.</param>
        /// <param name="changeCheckboxType">The type of change for the setting</param>
        /// <param name="parameterTypeID">Family parameter to affect.</param>
        /// <param name="parameterDescription">Description of parameter for error logging</param>
        /// <param name="elf">EventLoggingDSFunctions for logging messages and errors</param>
        /// <param name="logOnlyErrors">Log only errors?</param>
        /// <param name="familyChanged">True if the family property was changed as a result.</param>
        public void SetFamilySetting(Document openedFamilyDocument, ChangeCheckboxType changeCheckboxType, ForgeTypeId parameterTypeID, string parameterDescription, EventLoggingDSFunctions elf, bool logOnlyErrors, ref bool familyChanged)
        {
            // DoNothing returns before any validation, so a null or non-family document with this
            // option raises no exception and logs nothing.
            if (changeCheckboxType == ChangeCheckboxType.NoChange)
            {
                return;
            }

            //Validate current document.  Throws exception if not valid.
            Common.StaticFamilyFunctions.ValidateFamilyDocument(openedFamilyDocument);

            // The logger is checked only after the document, so an invalid document throws first
            // even when elf is also null.
            if (elf == null)
            {
                throw new ArgumentNullException(EncryptedStrings.Get(428));
            }

            //Recording Function Name string for logging
            string FunctionName = EncryptedStrings.Get(4044);

            //Recording Method Name string for logging
            string MethodName = EncryptedStrings.Get(556);
            // MethodName keeps its default text when the document is null; otherwise it becomes
            // the family file name, so an unsaved family with an empty PathName logs an empty
            // method name.
            if (openedFamilyDocument != null)
            {
                MethodName = Path.GetFileNameWithoutExtension(openedFamilyDocument.PathName);
            }

            // Every failure after this point is logged rather than thrown, so callers learn of
            // problems only through the log and an unchanged familyChanged.
            try
            {
                var param = Common.StaticFormFunctions.GetParameter(openedFamilyDocument, parameterTypeID);

                // A missing parameter is logged as an error and the method returns without
                // touching familyChanged.
                if (param == null)
                {
                    elf.AddEventForCurrentUserAndComputer(SeverityLevel.Error, //AddError
                        EncryptedStrings.Get(4084) + parameterDescription + EncryptedStrings.Get(4150),
                        FunctionName, //FunctionName
                        MethodName); //MethodName
                    return;
                }

                // Integer storage is the usual form of a yes/no parameter, where 1 means checked
                // and 0 means unchecked.
                if (param.StorageType == Autodesk.Revit.DB.StorageType.Integer)
                {
                    switch (changeCheckboxType)
                    {
                        case ChangeCheckboxType.SetChecked:
                            // When the value is already 1 nothing is written and familyChanged
                            // stays as the caller passed it, so repeat calls report no change.
                            if (param.AsInteger() == 1)
                            {
                                if (logOnlyErrors == false) elf.AddEventForCurrentUserAndComputer(SeverityLevel.Information, EncryptedStrings.Get(4084) + parameterDescription + EncryptedStrings.Get(4236), FunctionName, MethodName);
                            }
                            else
                            {
                                // Set writes to the document, so the caller must hold an open
                                // transaction; without one Revit throws and the catch below logs
                                // it.
                                param.Set(1); //Turned on setting
                                // familyChanged is only ever set to true here, never reset, so one
                                // flag can gather results across several calls.
                                familyChanged = true;
                                if (logOnlyErrors == false) elf.AddEventForCurrentUserAndComputer(SeverityLevel.Success, EncryptedStrings.Get(4084) + parameterDescription + EncryptedStrings.Get(4284), FunctionName, MethodName);
                            }
                            break;

                        case ChangeCheckboxType.SetUnchecked:
                            // Any value other than 0, such as 2, counts as checked and is
                            // overwritten with 0.
                            if (param.AsInteger() == 0)
                            {
                                if (logOnlyErrors == false) elf.AddEventForCurrentUserAndComputer(SeverityLevel.Information, EncryptedStrings.Get(4084) + parameterDescription + EncryptedStrings.Get(4328), FunctionName, MethodName);
                            }
                            else
                            {
                                param.Set(0); //Turned off setting
                                familyChanged = true;
                                if (logOnlyErrors == false) elf.AddEventForCurrentUserAndComputer(SeverityLevel.Success, EncryptedStrings.Get(4084) + parameterDescription + EncryptedStrings.Get(4380), FunctionName, MethodName);
                            }
                            break;
                        default:
                            //DoNothing - Should not get here
                            break;
                    }
                    // The return keeps the integer case from falling through to the double check
                    // and the bad-type log below.
                    return;
                }

                //Deal with family types that have double yes/no parameters
                if (param.StorageType == Autodesk.Revit.DB.StorageType.Double)
                {
                    switch (changeCheckboxType)
                    {
                        case ChangeCheckboxType.SetChecked:
                            // Exact equality is used, so a stored 0.9999 counts as unchecked and
                            // is rewritten as 1.0.
                            if (param.AsDouble() == 1)
                            {
                                if (logOnlyErrors == false) elf.AddEventForCurrentUserAndComputer(SeverityLevel.Information, EncryptedStrings.Get(4084) + parameterDescription + EncryptedStrings.Get(4236), FunctionName, MethodName);
                            }
                            else
                            {
                                // The cast picks the double overload of Set; Set(1) would pass an
                                // int and use the integer overload.
                                param.Set((double)1); //Turned on setting
                                familyChanged = true;
                                if (logOnlyErrors == false) elf.AddEventForCurrentUserAndComputer(SeverityLevel.Success, EncryptedStrings.Get(4084) + parameterDescription + EncryptedStrings.Get(4284), FunctionName, MethodName);
                            }
                            break;

                        case ChangeCheckboxType.SetUnchecked:
                            if (param.AsDouble() == 0)
                            {
                                if (logOnlyErrors == false) elf.AddEventForCurrentUserAndComputer(SeverityLevel.Information, EncryptedStrings.Get(4084) + parameterDescription + EncryptedStrings.Get(4328), FunctionName, MethodName);
                            }
                            else
                            {
                                param.Set((double)0); //Turned off setting
                                familyChanged = true;
                                if (logOnlyErrors == false) elf.AddEventForCurrentUserAndComputer(SeverityLevel.Success, EncryptedStrings.Get(4084) + parameterDescription + EncryptedStrings.Get(4380), FunctionName, MethodName);
                            }
                            break;
                        default:
                            //DoNothing - Should not get here
                            break;
                    }
                    // Reaching the line after this block means the storage type was neither
                    // Integer nor Double, for example String or ElementId, and that case is logged
                    // as an error.
                    return;
                }

                //Else, bad type for this parameter.  Log error.
                elf.AddEventForCurrentUserAndComputer(SeverityLevel.Error, EncryptedStrings.Get(4428) + parameterDescription + EncryptedStrings.Get(4508) + param.StorageType.ToString() + EncryptedStrings.Get(4580), FunctionName, MethodName);
            }
            catch (Exception e)
            {
                //Logged message
                elf.AddEventForCurrentUserAndComputer(SeverityLevel.Error, EncryptedStrings.Get(4588) + parameterDescription + EncryptedStrings.Get(4628) + changeCheckboxType.ToString() + EncryptedStrings.Get(4654) + e.Message, FunctionName, MethodName);
            }
        }

        /// <summary>
        /// This method sets a new category
        /// </summary>
        /// <param name="openedFamilyDocument">A reference to the document that contains FamilyManager.
        /// This should be a family document opened within the context of
        /// an active Revit session within the Revit UI.</param>
        /// <param name="newCategory">The new category to set for this family</param>
        /// <param name="elf">EventLoggingDSFunctions for logging messages and errors</param>
        /// <param name="logOnlyErrors">Log only errors?</param>
        /// <param name="familyChanged">True if the family property was changed as a result.</param>
        public void ChangeFamilyCategory(Document openedFamilyDocument, BuiltInCategory newCategory, EventLoggingDSFunctions elf, bool logOnlyErrors, ref bool familyChanged)
        {
            //Validate current document.  Throws exception if not valid.
            Common.StaticFamilyFunctions.ValidateFamilyDocument(openedFamilyDocument);

            // Unlike SetFamilySetting there is no early exit, so every call validates the document
            // and needs a logger.
            if (elf == null)
            {
                throw new ArgumentNullException(EncryptedStrings.Get(428));
            }

            //Recording Function Name string for logging
            string FunctionName = EncryptedStrings.Get(4668);

            try
            {
                string newCategoryName;
                Category newCategoryObj = null;
                // The category lookup only supplies a readable name for log messages; the category
                // actually applied comes from the document's own settings.
                var familyCategories = Common.StaticDashboardDS;
                // BuiltInCategory values are negative integers, so the row key is that negative
                // id, for example -2000080.
                var categoryRow = familyCategories.Category.FindByID((int)newCategory);

                //Name of category
                if (categoryRow == null)
                {
                    // A category absent from the lookup table still gets logged under its enum
                    // name instead of stopping the change.
                    newCategoryName = string.Format(EncryptedStrings.Get(4716), newCategory.ToString());
                }
                else
                {
                    newCategoryName = categoryRow.DisplayName;
                }

                // ElementId.Value is a long, so the enum is widened to compare against category
                // ids directly.
                var tIDValue = (long)newCategory;

                // Only categories that exist in this family document can be assigned; if none
                // matches, the else branch logs an error and nothing changes.
                foreach (Category category in openedFamilyDocument.Settings.Categories)
                {
                    if (category.Id.Value == tIDValue)
                    {
                        newCategoryObj = category;
                        break;
                    }
                }

                // The inner try separates a failed assignment, logged with the category name, from
                // failures in the lookup above, logged by the outer catch.
                try
                {
                    if (newCategoryObj != null)
                    {
                        // Revit may refuse a category the family template does not allow, and the
                        // inner catch logs that refusal.
                        openedFamilyDocument.OwnerFamily.FamilyCategory = newCategoryObj;
                        familyChanged = true;
                        if (logOnlyErrors == false) elf.AddEventForCurrentUserAndComputer(SeverityLevel.Success, string.Format(EncryptedStrings.Get(4742), newCategoryName), FunctionName);
                    }
                    else
                    {
                        elf.AddEventForCurrentUserAndComputer(SeverityLevel.Error, string.Format(EncryptedStrings.Get(4830), newCategoryName), FunctionName);
                    }
                }
                catch (Exception e)
                {
                    //Error Message
                    elf.AddEventForCurrentUserAndComputer(SeverityLevel.Error, string.Format(EncryptedStrings.Get(4920), newCategoryName, e.Message), FunctionName, e.StackTrace);
                }
            }
            catch (Exception e)
            {
                elf.AddEventForCurrentUserAndComputer(SeverityLevel.Error, string.Format(EncryptedStrings.Get(5050), e.Message), FunctionName, e.StackTrace);
            }
        }

        /// <summary>
        /// This method sets the keynotes file for the family
        /// </summary>
        /// <param name="openedFamilyDocument">A reference to the document that contains FamilyManager.
        /// This should be a family document opened within the context of
        /// an active Revit session within the Revit UI.</param>
        /// <param name="keynotesFilePath">Path of the keynotes file to set.</param>
        /// <param name="pathType">When reading/writing user-visible file paths, e.g. when setting element
        /// parameter values, this indicates whether these use absolute paths, or whether they are stored
        /// relative to the project file.</param>
        /// <param name="elf">EventLoggingDSFunctions for logging messages and errors</param>
        /// <param name="logOnlyErrors">Log only errors?</param>
        /// <param name="familyChanged">True if the family property was changed as a result.</param>
        public void SetKeynotesFile(Document openedFamilyDocument, string keynotesFilePath, PathType pathType, EventLoggingDSFunctions elf, bool logOnlyErrors, ref bool familyChanged)
        {
            //Recording Function Name string for logging
            string FunctionName = EncryptedStrings.Get(5168);

            //Validate current document.  Throws exception if not valid.
            Common.StaticFamilyFunctions.ValidateFamilyDocument(openedFamilyDocument);

            // The document is validated outside this try, so an invalid document throws, while
            // every keynote failure is only logged; elf is not null-checked here, so a null logger
            // fails only when a log line is written.
            try
            {
                KeynoteTable tKeynoteTable = KeynoteTable.GetKeynoteTable(openedFamilyDocument);
                // The entries returned by this call are discarded.
                tKeynoteTable.GetKeyBasedTreeEntries();

                //Convert
                ModelPath tModelPath = ModelPathUtils.ConvertUserVisiblePathToModelPath(keynotesFilePath);

                // The path is stored relative or absolute as pathType requests, which decides
                // whether the link follows the family when the file is moved.
                ExternalResourceReference tExternalResourceReference = ExternalResourceReference.CreateLocalResource(openedFamilyDocument, ExternalResourceTypes.BuiltInExternalResourceTypes.KeynoteTable, tModelPath, pathType);
                // Passing null for the results object means load problems surface only as
                // exceptions, which the catch logs.
                tKeynoteTable.LoadFrom(tExternalResourceReference, null);

                if (logOnlyErrors == false) elf.AddEventForCurrentUserAndComputer(SeverityLevel.Success, string.Format(EncryptedStrings.Get(5206), keynotesFilePath), FunctionName);
                // familyChanged is set even if a keynote file with the same path was already
                // loaded.
                familyChanged = true;
            }
            catch (Exception e)
            {
                elf.AddEventForCurrentUserAndComputer(SeverityLevel.Error, string.Format(EncryptedStrings.Get(5312), keynotesFilePath, e.Message), FunctionName, e.StackTrace);
            }
        }
    }
}
