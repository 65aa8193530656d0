using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using TELBEZO.Revit.DashboardData;
using TELBEZO.Revit.DashboardDataFactory;
using TELBEZO.Revit.FamilyUtilsData;
using TELBEZO.Revit.TypeCatalogData;
using TELBEZO.Revit.TypeCatalogDAL;
using TELBEZO.Util.LoggingTools;

namespace TELBEZO.Revit.FamilyUtils
{
    public class TypeCatalogFunctions
    {

        /// <summary>Creates an instance using only an authorization key.</summary>
        /// <param name="authorizationKey">The authorization key.</param>
        [Obsolete("This constructor is obsolete, and will be removed in a future version.  Please use another constructor.")]
        public TypeCatalogFunctions(string authorizationKey)
        {
            Common.SetAuthorizationKey(authorizationKey);
        }

        public TypeCatalogFunctions(string authorizationKey, Document document)
        {
            Common.ValidateAuthorizationKey(authorizationKey);
            Common.SetDocument(document);
        }

        /// <summary>Default constructor.  Do not use this constructor unless you perform no operations that require authorization.</summary>
        public TypeCatalogFunctions()
        {
            Authorization.InitializeWithoutAuthorization();
        }

        /// <summary>
        /// The fully qualified name for the Family Type Catalog file corresponding to the family file whose fully qualified name is specified.  This does not relect whehter the file exists or not.
        /// </summary>
        /// <param name="fullyQualifiedFamilyFileName">The fully qualified name of the family file to examine the type catalog file for.</param>
        /// <returns>Fully qualified name of the type catalog file corresponding to the specified family file.</returns>
        public string GetTypeCatalogFileName(string fullyQualifiedFamilyFileName)
        {
            if (string.IsNullOrWhiteSpace(fullyQualifiedFamilyFileName))
            {
                throw new ArgumentNullException("fullyQualifiedFamilyFileName");
            }

            // The last four characters are taken to be the ".rfa" extension and are swapped for
            // ".txt", so "C:\Families\Door.rfa" gives "C:\Families\Door.txt". Any other
            // four-character ending is replaced the same way. A name shorter than four characters
            // makes Substring throw ArgumentOutOfRangeException.
            return fullyQualifiedFamilyFileName.Substring(0, fullyQualifiedFamilyFileName.Length - 4) + ".txt";
        }

        /// <summary>
        /// The fully qualified name for the Family Type Catalog file corresponding to the family file whose fully qualified name is specified.  This does not relect whehter the file exists or not.
        /// </summary>
        /// <param name="openedFamilyDocument">The opened Revit family document to examine the type catalog file for.</param>
        /// <returns>Fully qualified name of the type catalog file corresponding to the specified family file.</returns>
        public string GetTypeCatalogFileName(Document openedFamilyDocument)
        {
            Common.GetDocumentFunctions().ValidateFamilyDocument(openedFamilyDocument);
            // Validation runs before PathName is read, so a document that is not a family is
            // rejected instead of having a catalog name derived for it.
            return GetTypeCatalogFileName(openedFamilyDocument.PathName);
        }

        /// <summary>
        /// Determine whether a family type catalog file exists for the specified revit family file.
        /// </summary>
        /// <param name="fullyQualifiedFamilyFileName">The fully qualified name of the family file to find the type catalog file for.</param>
        /// <returns>True, if the type catalog file exists.</returns>
        public bool TypeCatalogFileExists(string fullyQualifiedFamilyFileName)
        {
            return File.Exists(GetTypeCatalogFileName(fullyQualifiedFamilyFileName));
        }

        /// <summary>
        /// Determine whether a family type catalog file exists for the specified revit family file.
        /// </summary>
        /// <param name="openedFamilyDocument">The opened Revit family document to examine the type catalog file for.</param>
        /// <returns>True, if the type catalog file exists.</returns>
        public bool TypeCatalogFileExists(Document openedFamilyDocument)
        {
            return File.Exists(GetTypeCatalogFileName(openedFamilyDocument));
        }

        /// <summary>
        /// Get a list of all family parameters that have different values across different family types found in the file's type catalog.
        /// This only considers parameters defined as family type parameters.
        /// The parameters list will not contain duplicates.
        /// </summary>
        /// <param name="revitApplication">Revit application object, used for opening the family file and all its types.</param>
        /// <param name="fullyQualifiedFamilyFileName">The fully qualified name of the revit family file to read the family types from.</param>
        /// <param name="useTempFamilyFile">Use a temporary copy of the Revit Family file and the type catalog rather than the originals.  This allows you to open the family files even if another user has opened it for a write operation.</param>
        /// <param name="typeCatalogTypeNamesToLoad">The list of type names in the type catalog file to load parameters for.  These must exist in the type catalog, and the first one is the one that is kept active when finished because editing Revit Family parameters requires an active family type.</param>
        /// <param name="parameterNamesToIgnore">A list of parameter names to skip.  If this is null or empty, no parameters will be ignored.</param>
        /// <param name="typeCatalogData">The type catalog data that was loaded and compared with the loaded family types.  This information can be used to report mismatched type and parameter names.  Null if there was a problem loading the type catalog.</param>
        public ParamValuesForAllTypesDS GetParamValuesForAllTypesFromTypeCatalog(Application revitApplication, string fullyQualifiedFamilyFileName, bool useTempFamilyFile, List<string> typeCatalogTypeNamesToLoad, List<string> parameterNamesToIgnore, out TypeCatalogDS typeCatalogData)
        {
            if (revitApplication == null)
            {
                throw new ArgumentNullException("revitApplication");
            }

            if (string.IsNullOrWhiteSpace(fullyQualifiedFamilyFileName))
            {
                throw new ArgumentNullException("fullyQualifiedFamilyFileName");
            }

            // The check ignores case, so ".RFA", ".rfa" and ".Rfa" all pass.
            if (!fullyQualifiedFamilyFileName.ToUpperInvariant().EndsWith(".RFA"))
            {
                throw new Exception(string.Format("The fullyQualifiedFamilyFileName parameter must end in '.rfa', but the value specified is '{0}'.", fullyQualifiedFamilyFileName));
            }

            if (!File.Exists(fullyQualifiedFamilyFileName))
            {
                throw new FileNotFoundException(string.Format("The specified family file cannot be found: '{0}'.", fullyQualifiedFamilyFileName), fullyQualifiedFamilyFileName);
            }

            // The catalog has to sit beside the original family, because its name comes from the
            // family name. It is checked here, before any temp copy or open, so a missing catalog
            // leaves no temp files behind.
            string typeCatalogFileName = GetTypeCatalogFileName(fullyQualifiedFamilyFileName);
            if (!File.Exists(typeCatalogFileName))
            {
                throw new FileNotFoundException(string.Format("The type catalog cannot be found at: '{0}'.", typeCatalogFileName));
            }

            // If we are using temp files then work on them (once they have been copied).
            string familyFileName = fullyQualifiedFamilyFileName;
            string typeCatalogFileNameToOpen = typeCatalogFileName;

            if (useTempFamilyFile)
            {
                // Have to use the same temp filename meaning the family file name and the type catalog name must use the same name in different file extension versions.
                string tempFileName = Guid.NewGuid().ToString();
                // The family copy and the catalog copy share one GUID stem. The rebuild finds the
                // catalog by swapping the opened document's extension, so both copies must differ
                // only in extension.
                familyFileName = Path.Combine(Path.GetTempPath(), tempFileName + ".rfa");
                typeCatalogFileNameToOpen = Path.Combine(Path.GetTempPath(), tempFileName + ".txt");
                // Only the family file is copied at this point. The catalog is copied after the
                // family opens, so the failure paths before that have only one temp file to
                // delete.
                File.Copy(fullyQualifiedFamilyFileName, familyFileName);
            }

            // If the document is already open, use it, otherwise open the family.
            Document openedFamilyDocument = Common.GetApplicationFunctions().GetAlreadyLoadedFamilyDocument(revitApplication, familyFileName);
            Document loadedFamily = null;
            if (openedFamilyDocument != null)
            {
                // A document is reused only when its path matches the file to open, ignoring case.
                // On a mismatch the temp copy is deleted and nothing is opened.
                if (!openedFamilyDocument.PathName.Equals(familyFileName, StringComparison.InvariantCultureIgnoreCase))
                {
                    string error = string.Format("The family change tool cannot open: '{0}'.  Another family, '{1}', has already been opened with the specified temp filename.  The opened family and the file to open must match.", openedFamilyDocument.PathName, familyFileName);
                    // Delete temp files if appropriate.
                    if (useTempFamilyFile)
                    {
                        try { File.Delete(familyFileName); } catch { }
                    }
                    throw new Exception(error);
                }
                else
                {
                    // They match, so use the open document.
                    loadedFamily = openedFamilyDocument;
                }
            }

            // If the document is not already loaded, open it.
            if (loadedFamily == null)
            {
                // Check whether the family file being loaded has a version number much later than the version of Revit we are using to open it.  If it does, Revit would give a confusing error message in this circumstance so we will give a better one.
                decimal familyRevitVersion = decimal.MinValue;
                decimal thisRevitVersion = decimal.MaxValue;
                try
                {
                    familyRevitVersion = Common.GetFileReader().GetRevitVersion(familyFileName);
                }
                catch { } // Don't report any errors, because we want the family file to get loaded even if we are unable to determine the revit version.

                // If the application's version string does not parse, the version check is skipped
                // and the open is attempted anyway. The casts in the message drop any fraction, so
                // 2025.1 is shown as 2025.
                if (decimal.TryParse(revitApplication.VersionNumber, out thisRevitVersion) && familyRevitVersion > thisRevitVersion)
                {
                    string error = string.Format("The family change tool cannot open: '{0}' because it was saved with a later version of Revit ({1}) than this version ({2}).", fullyQualifiedFamilyFileName, (int)familyRevitVersion, (int)thisRevitVersion);
                    if (useTempFamilyFile)
                    {
                        try { File.Delete(familyFileName); } catch { }
                    }
                    throw new Exception(error);
                }

                // Actually open the document.
                try
                {
                    // Every failure to open is rethrown as a plain Exception that carries only the
                    // message. The temp copy is deleted before that happens.
                    loadedFamily = revitApplication.OpenDocumentFile(familyFileName);
                }
                catch (Exception ex)
                {
                    string error = string.Empty;
                    if (useTempFamilyFile)
                    {
                        error = string.Format("The family cannot be opened from the temp location: '{0}'.  The problem is: {1}.", familyFileName, ex.Message);
                    }
                    else
                    {
                        error = string.Format("The family cannot be opened from the original location: '{0}'.  The problem is: {1}.", familyFileName, ex.Message);
                    }

                    // Delete temp files if appropriate.
                    if (useTempFamilyFile)
                    {
                        try { File.Delete(familyFileName); } catch { }
                    }
                    throw new Exception(error);
                }
            }

            // Copy the type catalog file into temp space if appropriate.
            if (useTempFamilyFile)
            {
                // The catalog copy gets the same GUID stem as the opened temp family, which is
                // where the rebuild will look for it.
                File.Copy(typeCatalogFileName, typeCatalogFileNameToOpen);
            }

            // We can reload from the type catalog to read the parameter values for each type.
            ParamValuesForAllTypesDS returnVal = null;

            // Now load the type catalog and read parameter values for all requested types.  This will ensure that the document is closed even if an exception occurs while reading the type catalog reading.
            try
            {
                // The rebuild always fills the parameter table and always rolls back, so the
                // family file on disk is left unchanged.
                RebuildFamilyFromTypeCatalog(revitApplication, loadedFamily, typeCatalogTypeNamesToLoad, parameterNamesToIgnore, out returnVal, true, true, out typeCatalogData);
            }
            catch
            {
                throw;
            }
            finally
            {
                // Clean up the document if we opened it since this function is expected to close it if it opens it.
                try
                {
                    // The document is closed only when this method opened it. A document the
                    // caller already had open stays open. Close(false) discards anything left
                    // unsaved.
                    if (openedFamilyDocument == null) // Open document could be null if not already loaded.
                    {
                        loadedFamily.Close(false);
                    }
                }
                catch { }

                // Delete temp files if appropriate.
                if (useTempFamilyFile)
                {
                    // Both temp copies are deleted on success and on failure. Failures to delete
                    // are ignored so they cannot hide the original exception or the result.
                    try { File.Delete(typeCatalogFileNameToOpen); } catch { }
                    try { File.Delete(familyFileName); } catch { }
                }
            }

            // This is null only when the rebuild threw, and in that case the exception has already
            // propagated out of this method.
            return returnVal;
        }

        /// <summary>
        /// Load the family type parameters with values from an existing type catalog file.
        /// </summary>
        /// <param name="revitApplication">The Revit application in which the family is loaded.</param>
        /// <param name="openedFamilyDocument">An already open family document.  Must be a family being edited for this to work.</param>
        /// <param name="typeCatalogTypeNamesToLoad">The list of type names in the type catalog file to load parameters for.  These must exist in the type catalog, and the first one is the one that is kept active when finished because editing Revit Family parameters requires an active family type.</param>
        /// <param name="parameterNamesToIgnore">Parameters to ignore.  This is only applicable if the fill parameters flag is specified as true.</param>
        /// <param name="parameterValuesForAllTypes">Output parameter listing the parameter values for all types in the dataset.</param>
        /// <param name="fillParameterValuesInParameterTable">Align the two results by placing parameter values for all type parameters for all types in the parameter table, even if no corresponding entry is defined in the type catalog.  Parameters in the type catalog that do not exist in the family will be entered as errors.</param>
        /// <param name="rollbackChangesWhenDone">Discard all changes to the family file so that it is left as-is.  Used where type catalog contents are to be compared to family file contents rather than making changes to the family file.</param>
        /// <param name="typeCatalogData">The type catalog data that was loaded and compared with the loaded family types.  This information can be used to report mismatched type and parameter names.  Null if there was a problem loading the type catalog.</param>
        public void RebuildFamilyFromTypeCatalog(Application revitApplication, Document openedFamilyDocument, List<string> typeCatalogTypeNamesToLoad, List<string> parameterNamesToIgnore, out ParamValuesForAllTypesDS parameterValuesForAllTypes, bool fillParameterValuesInParameterTable, bool rollbackChangesWhenDone, out TypeCatalogDS typeCatalogData)
        {
            // Both outputs are created before validation, so they are assigned even when an
            // argument exception is thrown.
            parameterValuesForAllTypes = new ParamValuesForAllTypesDS();
            typeCatalogData = new TypeCatalogDS();
            List<string> errorsAndWarnings = new List<string>();
            string parameterErrorsAndWarnings = string.Empty;
            string valueString = string.Empty;

            if (openedFamilyDocument == null)
            {
                // The string passed here becomes the ParamName of the exception, not its message.
                throw new ArgumentNullException("The opened family is invalid.");
            }

            Common.GetDocumentFunctions().ValidateFamilyDocument(openedFamilyDocument);

            if (typeCatalogTypeNamesToLoad == null)
            {
                // A null list is treated like an empty one, which means all types in the catalog
                // are loaded.
                typeCatalogTypeNamesToLoad = new List<string>();
            }

            // Determine the file name of the type catalog.
            string familyFilename = openedFamilyDocument.PathName;
            // This uses the same four-character extension swap as GetTypeCatalogFileName. For a
            // temp copy, it resolves to the matching GUID ".txt" file.
            string typeCatalogFullFileName = familyFilename.Substring(0, familyFilename.Length - 4) + ".txt";
            if (!File.Exists(typeCatalogFullFileName))
            {
                throw new Exception(string.Format("The type catalog cannot be found at: '{0}'.", typeCatalogFullFileName));
            }

            // Read the type catalog data.
            TypeCatalogReadingOptions typeCatalogReadingOptions = new TypeCatalogReadingOptions();
            // Duplicate type names are not renamed on reading. Only the first catalog row with a
            // given name is matched later.
            typeCatalogReadingOptions.AutoIncrementDuplicateTypeNames = false;
            typeCatalogReadingOptions.ValidateAgainstFamilyFile = true;

            typeCatalogData = Common.GetTypeCatalogDAL(revitApplication, openedFamilyDocument).LoadTypeCatalogData(openedFamilyDocument, typeCatalogReadingOptions);

            // If the types were not specified, all valid rows in the type catalog are to be loaded.
            if (typeCatalogTypeNamesToLoad.Count == 0)
            {
                // The caller's list is filled in place, so the caller sees the catalog type names
                // after the call. Rows are taken in catalog order, including rows that carry
                // errors, and those rows are reported as errors further down.
                foreach (TypeCatalogDS.FamilyTypeRow row in typeCatalogData.FamilyType)
                {
                    typeCatalogTypeNamesToLoad.Add(row.TypeName);
                }
            }

            // Add all type names to the table to be returned.  This is required to reserve the order the type names are to be added.  Any parameter values that throw errors will also be entered in their own error row to account for this.
            foreach (string typeName in typeCatalogTypeNamesToLoad)
            {
                // One Type row is added per requested name, in the requested order. Results and
                // errors are keyed to these rows, so the output keeps the caller's order. A
                // duplicate requested name gives two rows.
                parameterValuesForAllTypes.Type.AddTypeRow(typeName);
            }

            // Make sure the type names to import are not in errors of their own, add any that are found to the error collection for that type, and do not attempt to set the parameter values in the type since the type does not exist.
            List<TypeCatalogDS.FamilyTypeRow> validTypeCatalogTypesInOrder = new List<TypeCatalogDS.FamilyTypeRow>();
            bool typeNameFound = false;
            foreach (ParamValuesForAllTypesDS.TypeRow row in parameterValuesForAllTypes.Type)
            {
                typeNameFound = false;
                foreach (TypeCatalogDS.FamilyTypeRow catalogTypeRow in typeCatalogData.FamilyType)
                {
                    // Names match without regard to case. Only one Error-level catalog error is
                    // copied per type, because of the break that follows. Warnings are not copied
                    // here.
                    if (catalogTypeRow.TypeName.Equals(row.TypeName, StringComparison.InvariantCultureIgnoreCase))
                    {
                        typeNameFound = true;
                        // Type name is valid, but may have warnings attached.  Consider errors only.
                        foreach (TypeCatalogDS.TypeCatalogErrorRow errorRow in catalogTypeRow.GetTypeCatalogErrorRows())
                        {
                            if (errorRow.ErrorLevelEnum == ErrorLevel.Error)
                            {
                                parameterValuesForAllTypes.TypeCreationError.AddTypeCreationErrorRow(Guid.NewGuid(), row, null, (int)ErrorLevel.Error, errorRow.Message);
                                break;
                            }
                        }

                        // Only the first matching type catalog row is considered.
                        break;
                    }
                }

                // In this case, we still want to process, not skip, this row.
                if (!typeNameFound)
                {
                    // An unknown type gets an error row instead of being removed. The loop below
                    // skips any Type row that has error rows, so no family type is created for it.
                    parameterValuesForAllTypes.TypeCreationError.AddTypeCreationErrorRow(Guid.NewGuid(), row, null, (int)ErrorLevel.Error, "The specified type for a parameter value was not found in the type catalog used: '" + row.TypeName + "'.  Make sure you only use type names defined in the type catalog since no new types are defined in this process.");
                }
            }

            // We should disable constraint checking now since the data source can return us rows in any order, including child rows earlier in the sequence than parent rows.
            // Order will not matter when the parameters are inserted to the family file though, because we will ensure as we do the rebuild, all the children parameter values are set before the parent parameter values.
            parameterValuesForAllTypes.EnforceConstraints = false;

            // Wrap the rest of this function in a transaction so that it is undone if anything goes wrong.
            using (Transaction t = new Transaction(openedFamilyDocument, "Rebuild family types and parameter values from the type catalog."))
            {
                // Every change from here on, including type deletion, belongs to this transaction.
                // That lets a rollback restore the family exactly as it was.
                t.Start();

                try
                {
                    // Delete all the family types except the first, which can hold the type parameters for the rest.
                    FamilyType typeCatalogFirstFamilyType = Common.GetFamilyTypeFunctions().DeleteAllButTheFirstType(openedFamilyDocument);

                    // Create types named for those found in the type catalog and set parameter values.
                    int typeReferenceIndex = 0;
                    FamilyType newFamilyType = null;
                    TypeCatalogDS.FamilyTypeRow typeCatalogData_CurrentFamilyEditTypeRow = null;
                    // Type rows are walked in requested order. Only rows without errors reach the
                    // family, so the first valid requested type becomes the first new type and
                    // stays current after the types that follow.
                    foreach (ParamValuesForAllTypesDS.TypeRow typeRow in parameterValuesForAllTypes.Type)
                    {
                        // Only process types that do not have errors originating with the type name having been found.  Name rows with errors will be reported later.  This defers them since non-specified types must be ignored while modifying type parameters, since the only thing the type name errors could represent are inability to find the target type in the family file. 
                        if (typeRow.GetTypeCreationErrorRows().Length == 0)
                        {
                            try
                            {
                                // A type cannot be created with the same name as the kept type.
                                // When the first new type would clash, the kept type is renamed
                                // with a prefix first. Because of that prefix, names read back
                                // from the family must be cleaned at the prefix-removal step
                                // further down.
                                if (typeReferenceIndex == 0 && openedFamilyDocument.FamilyManager.CurrentType != null && openedFamilyDocument.FamilyManager.CurrentType.Name.Equals(typeRow.TypeName, StringComparison.InvariantCultureIgnoreCase))
                                {
                                    openedFamilyDocument.FamilyManager.RenameCurrentType("__::RENAMED::__" + openedFamilyDocument.FamilyManager.CurrentType.Name);
                                }

                                // A failure here, such as an invalid or duplicate name, adds an
                                // error row and skips this type. typeReferenceIndex does not
                                // advance, so the kept type is deleted after the next type that is
                                // created successfully.
                                newFamilyType = openedFamilyDocument.FamilyManager.NewType(typeRow.TypeName);
                                openedFamilyDocument.FamilyManager.CurrentType = newFamilyType;
                            }
                            catch (Exception ex)
                            {
                                string error = string.Format("Error adding a new family type named {0} to the family: {1}.", typeRow.TypeName, ex.Message);
                                parameterValuesForAllTypes.TypeCreationError.AddTypeCreationErrorRow(Guid.NewGuid(), typeRow, null, (int)ErrorLevel.Error, error).SetParameterNameNull();
                                continue;
                            }

                            // Delete the original family type now that another has been created.  Cannot delete current type, so delete the default, and then switch back to the first new one.
                            try
                            {
                                // This runs only for the first type created. A failure to delete
                                // is ignored, so the kept type and its possibly prefixed name can
                                // remain in the family.
                                if (typeReferenceIndex == 0 && typeCatalogFirstFamilyType != null)
                                {
                                    openedFamilyDocument.FamilyManager.CurrentType = typeCatalogFirstFamilyType;
                                    openedFamilyDocument.FamilyManager.DeleteCurrentType();
                                    openedFamilyDocument.FamilyManager.CurrentType = newFamilyType;
                                }
                            }
                            catch { }

                            // Located required type information from the data source loaded from the type catalog.
                            typeCatalogData_CurrentFamilyEditTypeRow = GetFamilyTypeInfo(typeCatalogData, typeRow.TypeName);

                            // Get a list of all the parameters defined in the type catalog, and set their values.
                            foreach (TypeCatalogDS.ParameterDefinitionRow paramDefinitionRow in typeCatalogData.ParameterDefinition.GetValidRows())
                            {
                                // Find the parameter with matching type catalog definition row, and set its value for the current family editor type.
                                TypeCatalogDS.TypeCatalogErrorRow errorRow = GetFirstParameterErrorLevelError(paramDefinitionRow);

                                // Only Error-level issues on a definition block it. Definitions
                                // that have only warnings are still set.
                                if (errorRow != null)
                                {
                                    string error = string.Format("Type Catalog Error: A parameter consistency error exists for the family file parameter with the name '{0}'.  The error message is: '{1}'.", paramDefinitionRow.Name, errorRow.Message);
                                    parameterValuesForAllTypes.TypeCreationError.AddTypeCreationErrorRow(Guid.NewGuid(), typeRow, paramDefinitionRow.Name, (int)ErrorLevel.Error, error);
                                    continue;
                                }

                                // Find the family parameter.
                                FamilyParameter familyParameter = openedFamilyDocument.FamilyManager.get_Parameter(paramDefinitionRow.Name);
                                // Catalog parameters that do not exist in the family are recorded
                                // as errors against this type and skipped. They never reach the
                                // family.
                                if (familyParameter == null)
                                {
                                    string error = string.Format("Type Catalog Error: No parameter can be found in the family file with the name '{0}'.", paramDefinitionRow.Name);
                                    parameterValuesForAllTypes.TypeCreationError.AddTypeCreationErrorRow(Guid.NewGuid(), typeRow, paramDefinitionRow.Name, (int)ErrorLevel.Error, error);
                                    continue;
                                }

                                try
                                {
                                    // These defaults are reset before each parameter so that the
                                    // catch block below reports the stage that was reached.
                                    // "unknown" means the value was not read yet.
                                    parameterErrorsAndWarnings = "An unknown parameter value error occurred.";
                                    valueString = "unknown";

                                    // Get the value to use.  We include only valid values based on the data type of the parameter.  When Revit consumes the type catalog, it will ignore any invalid data.
                                    TypeCatalogDS.ParameterValueRow valueRow = GetThisTypeParameterRow(typeCatalogData_CurrentFamilyEditTypeRow, paramDefinitionRow);
                                    if (valueRow != null)
                                    {
                                        valueString = string.Empty;
                                        // The text form is preferred over the numeric form. A
                                        // double is converted with the current culture, which is
                                        // why the error messages mention regional number formats.
                                        // If both are null, an empty string is set.
                                        if (!valueRow.IsAsValueStringNull())
                                        {
                                            valueString = valueRow.AsValueString;
                                        }
                                        else if (!valueRow.IsAsDoubleNull())
                                        {
                                            valueString = valueRow.AsDouble.ToString();
                                        }

                                        // The list is cleared per parameter so that errors found
                                        // for one parameter are not reported against the next one.
                                        errorsAndWarnings.Clear();
                                        parameterErrorsAndWarnings = "The parameter definition is missing or damaged.";

                                        // Call this version so that it sets this family document to "Current Type" before setting the parameter.
                                        Common.GetParameterFunctions().SetValueOnParameterForCurrentType(openedFamilyDocument, familyParameter, valueString, errorsAndWarnings, ref parameterErrorsAndWarnings);

                                        // See if any errors occurred.  These do not mean that the parameter value was not set properly, just that it may have failed with a warning or there was a minor inconsistency.
                                        if (errorsAndWarnings.Count > 0)
                                        {
                                            // The format arguments are out of order on purpose:
                                            // {3} is the type name and {2} is the collected
                                            // messages.
                                            string error = string.Format("Type Catalog Parameter Error: An error occurred setting a parameter value for the parameter '{0}' to '{1}' for type '{3}'.  Values will set, but this may indicate minor data loss.  This may also indicate different data types for numbers in another region (International vs English).  Please verify that your number formatting is consistent with what you expect.  The error messages are: {2}.", familyParameter.Definition.Name, valueString, parameterErrorsAndWarnings, typeRow.TypeName);
                                            parameterValuesForAllTypes.TypeCreationError.AddTypeCreationErrorRow(Guid.NewGuid(), typeRow, familyParameter.Definition.Name, (int)ErrorLevel.Error, error);
                                        }
                                    }
                                    else
                                    {
                                        string error = string.Format("Type Catalog Parameter Warning: No parameter value was defined for the parameter '{0}' in the technology type '{1}'.  Please set all relevant values in the type catalog, defaults will be inherited from an earlier type catalog row if no rows contain values.", paramDefinitionRow.Name, typeRow.TypeName);
                                        parameterValuesForAllTypes.TypeCreationError.AddTypeCreationErrorRow(Guid.NewGuid(), typeRow, paramDefinitionRow.Name, (int)ErrorLevel.Warning, error);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    string error = string.Format("Type Catalog Parameter Error: An error occurred setting a parameter value for the parameter '{0}' to '{1}' for type '{3}': Error Message: {4}.  {2}  This may also indicate different data types for numbers in another region (International vs English).  Please verify that your number formatting is consistent with what you expect.", paramDefinitionRow.Name, valueString, parameterErrorsAndWarnings, typeRow.TypeName, ex.Message);
                                    parameterValuesForAllTypes.TypeCreationError.AddTypeCreationErrorRow(Guid.NewGuid(), typeRow, paramDefinitionRow.Name, (int)ErrorLevel.Error, error);
                                }
                            }

                            // The index counts only types that were created, so the "first type"
                            // checks above apply to the first type that succeeded.
                            typeReferenceIndex++;
                        }
                    }

                    // Get the parameters and their values, and fill the values table with the results.
                    if (fillParameterValuesInParameterTable)
                    {
                        // The values are read back from the family while the transaction is still
                        // open, so they reflect the rebuilt types even when the changes are rolled
                        // back afterwards.
                        ParamValuesForAllTypesDS newParameterValuesForAllTypes = Common.GetParameterFunctions().GetAllTypesAndParameterValuesDataSet(openedFamilyDocument, parameterNamesToIgnore, true);

                        // Transition between family editor types and instance types.
                        foreach (ParamValuesForAllTypesDS.TypeRow newTypeRow in newParameterValuesForAllTypes.Type)
                        {
                            // Remove the type name insertion if present.
                            if (newTypeRow.TypeName.StartsWith("__::RENAMED::__", StringComparison.InvariantCulture))
                            {
                                // This strips the prefix added when the kept type was renamed, so
                                // a kept type that survived shows under its catalog name.
                                newTypeRow.TypeName = newTypeRow.TypeName.Substring("__::RENAMED::__".Length); // Remove added prefix.
                            }
                        }

                        // Values are merged into the table whose Type rows are in requested order.
                        // Constraints are off, so rows can arrive before their parents.
                        parameterValuesForAllTypes.Parameter.Merge(newParameterValuesForAllTypes.Parameter);
                    }

                    // Optionally wind back all changes to the family file so that it is left exactly as-is when this function was called.
                    if (rollbackChangesWhenDone)
                    {
                        // The rollback undoes the family changes only. The dataset that was filled
                        // stays in memory and is returned to the caller.
                        t.RollBack();
                    }
                    else
                    {
                        t.Commit();
                    }
                }
                catch
                {
                    // Since no changes were made, clear the return value.
                    parameterValuesForAllTypes.Clear();

                    try
                    {
                        // RollBack is called only while the transaction is still pending. A
                        // transaction that has already ended would throw again and hide the
                        // original error.
                        if (t.GetStatus() != TransactionStatus.RolledBack && t.GetStatus() != TransactionStatus.Committed)
                        {
                            t.RollBack();
                        }
                    }
                    catch { } // It may be that the transaction already went bad, causing it to auto-cancel itself.

                    throw;
                }
            }

            // Attempt to optionally re-enable all constraints for locally held data.  This is only possible if all re-imported data respects all constraints, which it will if the type list is unchanged and if included new data matched the system constraints already.  Otherwise constraints can be left to their disabled settings.
            try
            {
                // When constraints cannot be restored, the exception is swallowed and the dataset
                // is returned with constraints off.
                parameterValuesForAllTypes.EnforceConstraints = true;
            }
            catch { }
            // Accepting changes marks every row Unchanged, so the caller starts with no pending
            // edits.
            parameterValuesForAllTypes.AcceptChanges();
        }


        /// <summary>
        /// Get the row for the parameter value for the specified type.
        /// </summary>
        /// <param name="type">The type find a parameter value for.</param>
        /// <param name="parameterDefinition">The parameter definition to find the value of that is associated with the type.</param>
        /// <returns>The parameter row associated with the definition row passed in.  Null if the row cannot be found.</returns>
        private TypeCatalogDS.ParameterValueRow GetThisTypeParameterRow(TypeCatalogDS.FamilyTypeRow type, TypeCatalogDS.ParameterDefinitionRow parameterDefinition)
        {
            // As at the other null checks, the string becomes the ParamName of the exception.
            if (type == null)
            {
                throw new ArgumentNullException("The type row is invalid.");
            }

            if (parameterDefinition == null)
            {
                throw new ArgumentNullException("The type parameter definition row is invalid.");
            }

            TypeCatalogDS.ParameterValueRow retVal = null;
            // This is a linear scan of all value rows on every call, which makes the work grow
            // with types times parameters times values. The first matching row wins.
            foreach (TypeCatalogDS.ParameterValueRow thisParamRow in ((TypeCatalogDS)type.Table.DataSet).ParameterValue.GetValidRows())
            {
                if (thisParamRow.FamilyTypeID == type.ID && thisParamRow.ParameterDefinitionID == parameterDefinition.ID)
                {
                    retVal = thisParamRow;
                    break;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Return the first error with an error level of 'Error' found in the collection for the provided parameter, or null if one is not found.
        /// </summary>
        /// <param name="paramDefinition">The parameter definition.</param>
        /// <returns>The first parameter error with a level of error.  Null of none found.</returns>
        private TypeCatalogDS.TypeCatalogErrorRow GetFirstParameterErrorLevelError(TypeCatalogDS.ParameterDefinitionRow paramDefinition)
        {
            if (paramDefinition == null)
            {
                throw new ArgumentNullException("The parameter definition is missing or damaged.");
            }

            TypeCatalogDS.TypeCatalogErrorRow retVal = null;

            foreach (TypeCatalogDS.TypeCatalogErrorRow thisError in paramDefinition.GetTypeCatalogErrorRows())
            {
                // Deleted and detached rows are skipped, because reading a field of a deleted row
                // throws.
                if (thisError.RowState != DataRowState.Deleted && thisError.RowState != DataRowState.Detached && thisError.ErrorLevelEnum == ErrorLevel.Error)
                {
                    retVal = thisError;
                    break;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Find the type catalog data row for the specified Family Editor type name.
        /// </summary>
        /// <param name="typeCatalog_CurrentData">The loaded type catalog data.</param>
        /// <param name="typeName">The Technology Type Name used in the Family Editor Free Realm.</param>
        /// <returns>The Type Catalog Data row for the specified Family Editor Type, or null if one is not found.</returns>
        private TypeCatalogDS.FamilyTypeRow GetFamilyTypeInfo(TypeCatalogDS typeCatalog_CurrentData, string typeName)
        {
            if (typeCatalog_CurrentData == null)
            {
                throw new ArgumentNullException("The type catalog data is missing or damaged.");
            }

            if (string.IsNullOrWhiteSpace(typeName))
            {
                throw new ArgumentNullException("The type name is invalid.");
            }

            TypeCatalogDS.FamilyTypeRow tValue = null;

            // Only valid rows are searched, and the first row that matches by name without regard
            // to case and passes the error test is returned.
            foreach (TypeCatalogDS.FamilyTypeRow typeCatalogFamilyTypeRow in typeCatalog_CurrentData.FamilyType.GetValidRows())
            {
                if (typeCatalogFamilyTypeRow.TypeName.Equals(typeName, StringComparison.InvariantCultureIgnoreCase))
                {
                    TypeCatalogDS.TypeCatalogErrorRow[] tErrors = typeCatalogFamilyTypeRow.GetTypeCatalogErrorRows();

                    if (tErrors != null)
                    {
                        // If no errors exist, return the matched row.
                        if (tErrors.Length == 0)
                        {
                            tValue = typeCatalogFamilyTypeRow;
                            break;
                        }
                        else
                        {
                            // Accept the row if any of its errors is below the 'Error' level.
                            foreach (TypeCatalogDS.TypeCatalogErrorRow errorRow in tErrors)
                            {
                                // A row with errors is accepted as soon as any one of its errors
                                // is below Error level. A row whose errors are all Error level is
                                // rejected, and the search moves on to later rows with the same
                                // name.
                                if (errorRow.ErrorLevelEnum != ErrorLevel.Error)
                                {
                                    tValue = typeCatalogFamilyTypeRow;
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            return tValue;
        }

        /// <summary>
        /// Create a type catalog file from the types and parameters of the specified family document.
        /// </summary>
        /// <param name="familyDocument">The opened family document to read types and parameter values from.</param>
        /// <param name="typeCatalogFullFileName">The fully qualified name of the type catalog file to write.</param>
        /// <param name="createTypeCatalogOptions">Options controlling which types and parameters are written.</param>
        /// <param name="existingTransaction">An existing transaction to use, or null to have one created.</param>
        /// <param name="elf">The event log to write results to.</param>
        /// <param name="logOnlyErrors">True to log only errors.</param>
        /// <param name="typeCatalogFileCreated">True, if the type catalog file was written.</param>
        [Obsolete("This method is obsolete.  Please use an overload that requires specifying the version of Revit for which the type catalog will be used.")]
        public void CreateTypeCatalogFile(Document familyDocument, string typeCatalogFullFileName, CreateTypeCatalogOptions createTypeCatalogOptions, Transaction existingTransaction, EventLoggingDSFunctions elf, bool logOnlyErrors, out bool typeCatalogFileCreated)
        {
            // A null version means the overload below picks the version from the family file or
            // the running application.
            CreateTypeCatalogFile(familyDocument, typeCatalogFullFileName, createTypeCatalogOptions, existingTransaction, elf, logOnlyErrors, null, out typeCatalogFileCreated);
        }

        /// <summary>
        /// Create a type catalog file from the types and parameters of the specified family document.
        /// </summary>
        /// <param name="familyDocument">The opened family document to read types and parameter values from.</param>
        /// <param name="typeCatalogFullFileName">The fully qualified name of the type catalog file to write.</param>
        /// <param name="createTypeCatalogOptions">Options controlling which types and parameters are written.</param>
        /// <param name="existingTransaction">An existing transaction to use, or null to have one created.</param>
        /// <param name="elf">The event log to write results to.</param>
        /// <param name="logOnlyErrors">True to log only errors.</param>
        /// <param name="createForRevitVersion">The Revit version the type catalog is created for.  If null, it is taken from the family file or the running application.</param>
        /// <param name="typeCatalogFileCreated">True, if the type catalog file was written.</param>
        public void CreateTypeCatalogFile(Document familyDocument, string typeCatalogFullFileName, CreateTypeCatalogOptions createTypeCatalogOptions, Transaction existingTransaction, EventLoggingDSFunctions elf, bool logOnlyErrors, int? createForRevitVersion, out bool typeCatalogFileCreated)
        {
            // The flag is false by default, so every exception path below leaves it unset.
            typeCatalogFileCreated = false;

            if (familyDocument == null)
            {
                throw new ArgumentNullException("familyDocument");
            }

            if (string.IsNullOrWhiteSpace(typeCatalogFullFileName))
            {
                throw new ArgumentNullException("typeCatalogFullFileName");
            }

            if (createTypeCatalogOptions == null)
            {
                throw new ArgumentNullException("createTypeCatalogOptions");
            }

            if (elf == null)
            {
                throw new ArgumentNullException("elf");
            }

            // After the argument checks, no exception leaves this method. Every failure is logged
            // to elf and the outcome is reported only through typeCatalogFileCreated.
            string message;
            string eventSource = "CreateTypeCatalogFile";

            try
            {
                TypeCatalogDS typeCatalogData = new TypeCatalogDS();
                string familyFileName = string.Empty;
                bool rowFlag = false;

                // A document that was never saved has no path, so the empty string sends version
                // detection to the application's version.
                if (familyDocument.PathName != null)
                {
                    familyFileName = familyDocument.PathName;
                }

                // Determine the Revit version the type catalog is written for.
                int revitVersion = -1;
                // The version is chosen in this order: the explicit value, then the version saved
                // in the family file, then the running application. It stays -1 if the file's
                // version cannot be read.
                if (createForRevitVersion.HasValue)
                {
                    revitVersion = createForRevitVersion.Value;
                }
                else if (!string.IsNullOrWhiteSpace(familyFileName) && File.Exists(familyFileName))
                {
                    // MinusOne marks "not read". The check that follows keeps revitVersion at -1
                    // in that case, and a fractional version such as 2024.1 is truncated to 2024.
                    decimal familyRevitVersion = decimal.MinusOne;
                    try
                    {
                        familyRevitVersion = Common.GetFileReader().GetRevitVersion(familyFileName);
                    }
                    catch { }

                    if (familyRevitVersion > decimal.MinusOne)
                    {
                        revitVersion = (int)familyRevitVersion;
                    }
                }
                else
                {
                    try
                    {
                        // int.TryParse sets revitVersion to 0, not -1, when the version string
                        // does not parse.
                        int.TryParse(familyDocument.Application.VersionNumber, out revitVersion);
                    }
                    catch { }
                }

                // The family path is stored as it is, and it can be null for a document that was
                // never saved.
                TypeCatalogDS.FamilyFileRow familyFileRow = typeCatalogData.FamilyFile.AddFamilyFileRow(Guid.NewGuid(), familyDocument.PathName, rowFlag, revitVersion);

                // Add a row for each family type.
                List<FamilyType> familyTypes = Common.GetFamilyTypeFunctions().GetAllFamilyTypes(familyDocument, createTypeCatalogOptions.SortTypesAlphabetically, false);
                int typeIndex = 0;
                foreach (FamilyType familyType in familyTypes)
                {
                    // The index records list order, which follows the sort option. The value loop
                    // further down looks these rows up by position, so the order of rows and types
                    // must stay the same.
                    typeCatalogData.FamilyType.AddFamilyTypeRow(Guid.NewGuid(), familyFileRow, familyType.Name, typeIndex, rowFlag);
                    typeIndex++;
                }

                // Add a definition row for each parameter, with its type catalog data type and units.
                List<FamilyParameter> familyParameters = Common.GetParameterFunctions().GetFamilyParametersForTypeCatalog(familyDocument, createTypeCatalogOptions);
                int parameterIndex = 0;
                Units units = familyDocument.GetUnits();
                string parameterGroupName = string.Empty;
                // Spec, unit and symbol lookups all come from the dashboard data for the version
                // chosen above, so the same family can produce different catalog headers for
                // different versions.
                DashboardDS dashboardData = Common.GetDashboardData(revitVersion);

                foreach (FamilyParameter familyParameter in familyParameters)
                {
                    string dataTypeName = null;
                    string typeCatalogString = null;
                    string unitTypeIdText = null;
                    string unitTypeCatalogString = string.Empty;
                    string symbolTypeIdText = null;
                    string symbol = null;
                    bool isSymbolPrefixed = false;
                    ForgeTypeId specTypeId = null;
                    DashboardDS.SpecTypeIdRow specTypeIdRow = null;
                    string specTypeIdWithoutVersion = string.Empty;

                    try
                    {
                        // A parameter whose data type cannot be read falls through to "OTHER".
                        specTypeId = familyParameter.Definition.GetDataType();
                    }
                    catch { }

                    if (specTypeId != null)
                    {
                        specTypeIdWithoutVersion = ForgeUtils.GetForgeTypeIDWithoutVersionNumber(specTypeId.TypeId);
                        specTypeIdRow = dashboardData.SpecTypeId.FindByTypeId(specTypeIdWithoutVersion);
                    }

                    // When a spec is not in the dashboard data, the parameter is written as
                    // "OTHER" with no unit or symbol. When the spec row has no catalog string,
                    // typeCatalogString stays null.
                    if (specTypeIdRow == null)
                    {
                        typeCatalogString = "OTHER";
                    }
                    else if (!specTypeIdRow.IsTypeCatalogStringNull())
                    {
                        typeCatalogString = specTypeIdRow.TypeCatalogString;
                        if (typeCatalogString != "OTHER")
                        {
                            FormatOptions formatOptions = null;
                            try
                            {
                                // Format options come from the document's units for this spec.
                                // Without them no symbol is written.
                                formatOptions = units.GetFormatOptions(specTypeId);
                            }
                            catch { }

                            ForgeTypeId unitTypeId = null;
                            DashboardDS.UnitTypeIdRow unitTypeIdRow = null;
                            try
                            {
                                unitTypeId = familyParameter.GetUnitTypeId();
                            }
                            catch { }

                            if (unitTypeId != null)
                            {
                                // Feet-and-fractional-inches and fractional-inches displays have
                                // their own unit IDs. They are mapped to plain feet and inches, so
                                // the catalog gets a unit it can express.
                                if (unitTypeId == UnitTypeId.FeetFractionalInches)
                                {
                                    unitTypeIdRow = dashboardData.UnitTypeId.FindByTypeId("autodesk.unit.unit:feet");
                                }
                                else if (unitTypeId == UnitTypeId.FractionalInches)
                                {
                                    unitTypeIdRow = dashboardData.UnitTypeId.FindByTypeId("autodesk.unit.unit:inches");
                                }
                                else
                                {
                                    string unitTypeIdWithoutVersion = ForgeUtils.GetForgeTypeIDWithoutVersionNumber(unitTypeId.TypeId);
                                    unitTypeIdRow = dashboardData.UnitTypeId.FindByTypeId(unitTypeIdWithoutVersion);
                                }
                            }

                            if (unitTypeIdRow != null)
                            {
                                // The unit ID is written only when the dashboard knows the unit.
                                // unitTypeCatalogString stays empty, not null, when no catalog
                                // string exists.
                                unitTypeIdText = unitTypeIdRow.TypeId;
                            }

                            if (unitTypeIdRow != null && !unitTypeIdRow.IsTypeCatalogStringNull())
                            {
                                unitTypeCatalogString = unitTypeIdRow.TypeCatalogString;
                            }

                            ForgeTypeId symbolTypeId = null;
                            if (formatOptions != null)
                            {
                                symbolTypeId = formatOptions.GetSymbolTypeId();
                            }

                            if (symbolTypeId != null)
                            {
                                symbolTypeIdText = ForgeUtils.GetForgeTypeIDWithoutVersionNumber(symbolTypeId.TypeId);
                                DashboardDS.SymbolTypeIdRow symbolTypeIdRow = dashboardData.SymbolTypeId.FindByTypeId(symbolTypeIdText);
                                if (symbolTypeIdRow != null)
                                {
                                    symbol = symbolTypeIdRow.Symbol;
                                    isSymbolPrefixed = symbolTypeIdRow.IsPrefixed;
                                }
                            }
                        }
                    }

                    // Definitions are added in the same order as familyParameters. The value loop
                    // further down looks them up by position.
                    typeCatalogData.ParameterDefinition.AddParameterDefinitionRow(Guid.NewGuid(), familyFileRow, parameterGroupName, familyParameter.Definition.Name, parameterIndex, -1, null, -1, null, null, false, rowFlag, dataTypeName, typeCatalogString, unitTypeIdText, unitTypeCatalogString, symbolTypeIdText, symbol, isSymbolPrefixed);
                    parameterIndex++;
                }

                // Read the parameter values for each type.
                int typeRowIndex = -1;
                int parameterRowIndex = -1;
                // The current type is saved because reading values requires switching the current
                // type for each family type. It is restored in the finally block.
                FamilyType originalCurrentType = familyDocument.FamilyManager.CurrentType;
                bool transactionCreatedHere = false;

                try
                {
                    // A transaction created here is used only for reading and is always rolled
                    // back. A transaction passed in by the caller is started if needed and left
                    // open.
                    if (existingTransaction == null)
                    {
                        existingTransaction = new Transaction(familyDocument);
                        transactionCreatedHere = true;
                    }

                    if (!existingTransaction.HasStarted())
                    {
                        existingTransaction.Start("Create type catalog.");
                    }

                    foreach (FamilyType familyType in familyTypes)
                    {
                        typeRowIndex++;
                        // Positional lookup is valid because FamilyType rows were added in
                        // familyTypes order into a new, empty dataset.
                        TypeCatalogDS.FamilyTypeRow familyTypeRow = typeCatalogData.FamilyType[typeRowIndex];
                        // Values are read for the current type, so the current type must be
                        // switched before any parameter of this type is read.
                        familyDocument.FamilyManager.CurrentType = familyType;
                        parameterRowIndex = -1;

                        foreach (FamilyParameter familyParameter in familyParameters)
                        {
                            parameterRowIndex++;
                            TypeCatalogDS.ParameterDefinitionRow parameterDefinitionRow = typeCatalogData.ParameterDefinition[parameterRowIndex];
                            string rawValue = string.Empty;
                            // A null value is stored as an empty string, so every type has one
                            // value row for every definition.
                            string valueAsString = Common.GetParameterFunctions().GetFamilyParameterValueAsString(familyDocument, familyParameter, false);
                            if (valueAsString == null)
                            {
                                valueAsString = string.Empty;
                            }

                            // The raw text is always empty and the double is marked null, so
                            // readers of this dataset see only the string form of each value.
                            typeCatalogData.ParameterValue.AddParameterValueRow(Guid.NewGuid(), familyTypeRow, parameterDefinitionRow, rawValue, 0d, valueAsString, rowFlag).SetAsDoubleNull();
                        }
                    }
                }
                finally
                {
                    try
                    {
                        familyDocument.FamilyManager.CurrentType = originalCurrentType;
                    }
                    catch { }

                    // Only a transaction created here is rolled back and cleared. Clearing it lets
                    // type deletion further down create a new one. A caller's transaction keeps
                    // its state.
                    if (transactionCreatedHere)
                    {
                        existingTransaction.RollBack();
                        existingTransaction = null;
                    }
                }

                // Saving happens after the rollback, so the file reflects values read inside the
                // transaction and not any family edits. The flag is set only after the save
                // succeeds.
                Common.GetTypeCatalogDAL(familyDocument.Application, familyDocument).SaveTypeCatalogData(typeCatalogData, typeCatalogFullFileName, revitVersion);
                typeCatalogFileCreated = true;

                if (!logOnlyErrors)
                {
                    message = "Type catalog file created: " + typeCatalogFullFileName;
                    elf.AddEventForCurrentUserAndComputer(SeverityLevel.Information, message, eventSource);
                }

                // Optionally remove the types from the family now that they are held in the type catalog.
                if (createTypeCatalogOptions.DeleteTypesFromFamily)
                {
                    try
                    {
                        // If the caller passed a transaction, it is reused here and neither
                        // committed nor rolled back by this method. The deletion then depends on
                        // what the caller does with that transaction.
                        if (existingTransaction == null)
                        {
                            existingTransaction = new Transaction(familyDocument);
                            transactionCreatedHere = true;
                        }

                        if (!existingTransaction.HasStarted())
                        {
                            existingTransaction.Start("Create type catalog.");
                        }

                        Common.GetFamilyTypeFunctions().DeleteAllButTheFirstType(familyDocument);
                        // The single remaining type is renamed with a fixed label that points
                        // users to the catalog.
                        familyDocument.FamilyManager.RenameCurrentType("See type catalog for available types");

                        if (transactionCreatedHere)
                        {
                            existingTransaction.Commit();
                            existingTransaction = null;
                        }

                        if (!logOnlyErrors)
                        {
                            elf.AddEventForCurrentUserAndComputer(SeverityLevel.Information, "Types were deleted from the family file.", eventSource);
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure to delete types is logged but does not change
                        // typeCatalogFileCreated, because the file has already been written.
                        message = string.Format("Unable to delete the family types: {0}", ex.Message);
                        elf.AddEventForCurrentUserAndComputer(SeverityLevel.Error, message, eventSource, ex.StackTrace);

                        if (transactionCreatedHere)
                        {
                            existingTransaction.RollBack();
                            existingTransaction = null;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                message = string.Format("Unable to create the type catalog file: {0}", ex.Message);
                elf.AddEventForCurrentUserAndComputer(SeverityLevel.Error, message, eventSource, ex.StackTrace);
            }

            // This warns only when deletion was requested and the catalog was not written, since
            // deletion is skipped without a file.
            if (!typeCatalogFileCreated && createTypeCatalogOptions.DeleteTypesFromFamily)
            {
                message = "The family types were not deleted because the type catalog file was not created.";
                elf.AddEventForCurrentUserAndComputer(SeverityLevel.Warning, message, eventSource);
            }
        }
    }
}
