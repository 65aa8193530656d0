using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using TELBEZO.Revit.FamilyUtilsData;
using TELBEZO.Revit.TypeCatalogDAL2021;
using TELBEZO.Revit.FileReader;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using System.IO;
using TELBEZO.Revit.TypeCatalogData;
using TELBEZO.Util.LoggingTools;
using TELBEZO.Revit.SharedParametersFileTools;

using RevitApplication = Autodesk.Revit.ApplicationServices.Application;
namespace TELBEZO.Revit.FamilyUtils
{
    public partial class ParameterFunctions
    {
        #region Shared Parameter Related Methods
        /// <summary>
        /// Replaces parameters in a family document with shared parameters.
        /// </summary>
        /// <param name="sharedParametersFileName">The full filepath and name of the text file containing the 
        /// exported shared parameters.</param>
        /// <param name="parametersToReplace">The parameters to replace with shared parameters.</param>
        /// <param name="openedFamilyDocument">The document representing the family.</param>
        /// <param name="anyChangesMade">Set to true when at least one parameter was replaced.</param>
        /// <param name="elf">The ELF (Event Logging Files) to log messages to.</param>
        /// <param name="allowExceptions">When false, exceptions are swallowed.</param>
        /// <param name="logOnlyErrors">When true, only errors are logged.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ReplaceWithSharedParameters(string sharedParametersFileName, ReplaceWithSharedParamsDS parametersToReplace, Document openedFamilyDocument, ref bool anyChangesMade, EventLoggingDSFunctions elf, bool allowExceptions, bool logOnlyErrors = false)
        {
            // The logger is required here and checked before any work, so a null logger always
            // throws, whatever allowExceptions says.
            if (elf == null) { throw new ArgumentNullException(EncodedStrings.LookupStrings.Get(428)); }
            try
            {
                List<string> parameterNamesReplaced = new List<string>();
                List<string> parametersNamesNotReplaced = new List<string>();
                List<string> parametersNotFoundInSPFile = new List<string>();
                ReplaceWithSharedParameters(sharedParametersFileName, parametersToReplace, openedFamilyDocument, parameterNamesReplaced, parametersNamesNotReplaced, parametersNotFoundInSPFile, elf, logOnlyErrors);

                // The flag is only ever set to true here and never cleared. A caller that
                // accumulates results across several families keeps a true from an earlier call.
                if (parameterNamesReplaced.Count > 0) { anyChangesMade = true; }
            }
            catch
            {
                // When exceptions are not allowed, every failure is silently dropped, including
                // one from inside the logged overload. The flag then stays as it was.
                if (allowExceptions) { throw; }
            }
        }

        /// <summary>
        /// Replaces parameters in a family document with shared parameters, without a logging component.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Obsolete("This method is obsolete, and exists for backwards compatibility.  The overload requiring a logging component is preferred.", false)]
        public void ReplaceWithSharedParameters(string sharedParametersFileName, ReplaceWithSharedParamsDS parametersToReplace, Document openedFamilyDocument, List<string> parameterNamesReplaced, List<string> parametersNamesNotReplaced, List<string> parametersNotFoundInSPFile)
        {
            // This overload passes no logger and logs every outcome, not only errors. The three
            // lists are filled as they are by the logging overload.
            ReplaceWithSharedParameters(sharedParametersFileName, parametersToReplace, openedFamilyDocument, parameterNamesReplaced, parametersNamesNotReplaced, parametersNotFoundInSPFile, null, false);
        }


        /// <summary>
        /// Adds the shared parameters listed in the dataset to a family document, using the
        /// definitions in the given shared parameters file, and sets any value or formula supplied.
        /// Does not check if the target is a family, and therefore assumes that the Document is a family.
        /// </summary>
        /// <param name="sharedParameterFileName">The full filepath and name of the text file containing the 
        /// exported shared parameters.</param>
        /// <param name="parametersToAdd">The parameters to add, with group, instance/type flag, value and formula.</param>
        /// <param name="document">The document representing the family the shared parameters will be added to.</param>
        /// <param name="elf">The ELF (Event Logging Files) to log messages to.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddSharedParametersToFamily(string sharedParameterFileName, AddParamsDS parametersToAdd, Document document, List<string> successfullyAdded, List<string> failedToAdd, List<string> notFoundInSharedParametersFile, EventLoggingDSFunctions elf = null, bool logOnlyErrors = false)
        {
            string msg = string.Empty;
            string strMethodName = EncodedStrings.LookupStrings.Get(17312);
            // Without a supplied logger, a default one writing to the common logging file is
            // created, so every later logging call has a target.
            if (elf == null) { elf = new EventLoggingDSFunctions(Common.GetLoggingFileName(), true, true, true); }
            // The document is validated before the argument checks, so an invalid document is
            // reported before a null list is.
            Common.GetFamilyFunctions().ValidateFamilyDocument(document);
            string strFileName = Path.GetFileNameWithoutExtension(document.PathName);

            if (parametersToAdd == null)
            {
                elf.AddEventForCurrentUserAndComputer(SeverityLevel.Error, EncodedStrings.LookupStrings.Get(17358), strMethodName, strFileName);
                throw new ArgumentNullException(EncodedStrings.LookupStrings.Get(17436));
            }
            // An empty dataset returns before the shared parameters file setting is touched, and
            // nothing is logged.
            if (parametersToAdd.AddParam.Rows.Count == 0)
            {
                return;
            }
            if (String.IsNullOrEmpty(sharedParameterFileName))
            {
                elf.AddEventForCurrentUserAndComputer(SeverityLevel.Error, EncodedStrings.LookupStrings.Get(17470), strMethodName, strFileName);
                throw new ArgumentNullException(EncodedStrings.LookupStrings.Get(17566));
            }
            if (successfullyAdded == null)
            {
                elf.AddEventForCurrentUserAndComputer(SeverityLevel.Error, EncodedStrings.LookupStrings.Get(17618), strMethodName, strFileName);
                throw new ArgumentNullException(EncodedStrings.LookupStrings.Get(17696));
            }
            if (failedToAdd == null)
            {
                elf.AddEventForCurrentUserAndComputer(SeverityLevel.Error, EncodedStrings.LookupStrings.Get(17738), strMethodName, strFileName);
                throw new ArgumentNullException(EncodedStrings.LookupStrings.Get(17824));
            }
            if (notFoundInSharedParametersFile == null)
            {
                elf.AddEventForCurrentUserAndComputer(SeverityLevel.Error, EncodedStrings.LookupStrings.Get(17874), strMethodName, strFileName);
                throw new ArgumentNullException(EncodedStrings.LookupStrings.Get(17966));
            }

            // Work on copies so the caller's dataset is left untouched
            AddParamsDS paramsToProcess = (AddParamsDS)parametersToAdd.Copy();
            paramsToProcess.AcceptChanges();
            parametersToAdd = (AddParamsDS)parametersToAdd.Copy();

            // Initialize
            // Revit shared paramters file                                               
            RevitApplication application = document.Application;
            FamilyManager manager = document.FamilyManager;
            string fileOrigFileName = string.Empty;
            bool doesOrigFileExist = false;
            AddParamsDS.AddParamRow row = null;
            BuiltInParameterGroup paramGroup = BuiltInParameterGroup.INVALID;
            FamilyParameter param = null;
            string val = null;
            string valOrForm = null;
            List<string> failedSettings = new List<string>();

            try
            {
                fileOrigFileName = application.SharedParametersFilename;
                // The comparison ignores case, so two spellings of the same path count as one
                // file. In that case the application's setting is never changed, and the finally
                // block leaves it alone.
                if (fileOrigFileName.ToLower() == sharedParameterFileName.ToLower())
                {
                    // Orig and incoming are duplicates
                    doesOrigFileExist = true;
                }
                else
                {
                    // Incoming shared params and original are different
                    application.SharedParametersFilename = sharedParameterFileName;
                }

                // The existence check runs after the setting may already have been switched. The
                // finally block undoes the switch when this throws.
                if (!File.Exists(sharedParameterFileName))
                {
                    msg = String.Format(EncodedStrings.LookupStrings.Get(18022), sharedParameterFileName);

                    elf.AddEventForCurrentUserAndComputer(SeverityLevel.Error, msg, strMethodName, strFileName);
                    throw new FileNotFoundException(EncodedStrings.LookupStrings.Get(18120) + sharedParameterFileName + EncodedStrings.LookupStrings.Get(12240), sharedParameterFileName);
                }

                // Get shared parameters file                
                DefinitionFile file = application.OpenSharedParameterFile();

                Dictionary<string, AddSharedParameterInfo> outNewParamDefs = new Dictionary<string, AddSharedParameterInfo>();
                foreach (DefinitionGroup dg in file.Groups)
                {
                    foreach (ExternalDefinition ed in dg.Definitions)
                    {
                        // Find the corresponding row in the dataset of parameters to add
                        row = parametersToAdd.AddParam.FindByParameterName(ed.Name);
                        if (row != null)
                        {
                            FamilyParameter familyParam = manager.get_Parameter(ed.Name);

                            // If the family already has the param, 
                            // remove the param row from the dataset
                            // and log to tell the user
                            if (familyParam != null)
                            {
                                // A parameter the family already has is reported as failed. Its
                                // row is still removed, so it is not also reported as missing from
                                // the file.
                                failedToAdd.Add(ed.Name + EncodedStrings.LookupStrings.Get(18194));

                                msg = String.Format(EncodedStrings.LookupStrings.Get(18290), ed.Name);

                                elf.AddEventForCurrentUserAndComputer(SeverityLevel.Error, msg, strMethodName, strFileName);
                            }
                            else
                            {
                                try
                                {
                                    if (row.IsAddToGroupIDNull())
                                    {
                                        // With no explicit group on the row, the target group is
                                        // chosen from the name of the shared parameter file group
                                        // that holds the definition.
                                        paramGroup = Common.GetParameterTypeFunctions().GetBuiltInParameterGroup(dg.Name);
                                    }
                                    else
                                    {
                                        paramGroup = (BuiltInParameterGroup)row.AddToGroupID;
                                    }
                                    // If resolving the group throws, nothing is queued for this
                                    // name. Because its row is still removed below, the parameter
                                    // ends up in none of the three result lists.
                                    outNewParamDefs.Add(ed.Name, new AddSharedParameterInfo(ed, paramGroup, row.IsInstance));
                                }
                                catch (Exception)
                                {
                                }
                            }
                            // Remove the row from the dataset to prevent trying to add a given param twice.
                            parametersToAdd.AddParam.RemoveAddParamRow(row);
                            parametersToAdd.AddParam.AcceptChanges();
                        }
                    }
                }

                // Add the parameters named in the import file
                foreach (AddParamsDS.AddParamRow row2 in paramsToProcess.AddParam)
                {
                    param = null;
                    if (outNewParamDefs.ContainsKey(row2.ParameterName))
                    {
                        AddSharedParameterInfo info = outNewParamDefs[row2.ParameterName];
                        try
                        {
                            param = manager.AddParameter(info.GetExternalDefinition(), info.GetParameterGroup(), info.GetIsInstance());
                            successfullyAdded.Add(row2.ParameterName);
                            if (!logOnlyErrors)
                            {
                                msg = String.Format(EncodedStrings.LookupStrings.Get(18372), row2.ParameterName);
                                elf.AddEventForCurrentUserAndComputer(SeverityLevel.Trace, msg, strMethodName, strFileName);
                            }
                        }
                        catch (Exception)
                        {
                            // try assigning the parameter group to INVALID
                            try
                            {
                                // When adding into the requested group fails, the parameter is
                                // tried once more with no group. Success on this second attempt is
                                // recorded with a suffix, so it can be told apart from a normal
                                // add.
                                param = manager.AddParameter(info.GetExternalDefinition(), BuiltInParameterGroup.INVALID, info.GetIsInstance());
                                successfullyAdded.Add(row2.ParameterName + EncodedStrings.LookupStrings.Get(18474));
                                if (!logOnlyErrors)
                                {
                                    msg = String.Format(EncodedStrings.LookupStrings.Get(18532), row2.ParameterName);
                                    elf.AddEventForCurrentUserAndComputer(SeverityLevel.Trace, msg, strMethodName, strFileName);
                                }
                            }
                            catch (Exception e)
                            {
                                // something is wrong. either the name or datatype.
                                failedToAdd.Add(row2.ParameterName + EncodedStrings.LookupStrings.Get(18682) + Common.GetTextFunctions().CleanMessage(e.Message));
                                msg = String.Format(EncodedStrings.LookupStrings.Get(18710), row2.ParameterName, e.Message);

                                elf.AddEventForCurrentUserAndComputer(SeverityLevel.Error, msg, strMethodName, strFileName);
                            }

                        }

                        // Set the value and formula
                        if (param != null)
                        {
                            val = null;
                            valOrForm = null;
                            // val carries the formula and valOrForm carries the value, and they
                            // are passed in that order. A null or empty string counts as not
                            // supplied.
                            if (!row2.IsFormulaNull() && !String.IsNullOrEmpty(row2.Formula))
                            {
                                val = row2.Formula;
                            }
                            if (!row2.IsValueNull() && !String.IsNullOrEmpty(row2.Value))
                            {
                                valOrForm = row2.Value;
                            }
                            if (val != null || valOrForm != null)
                            {
                                bool pd = false;
                                // A single list is reused for every parameter, so it is cleared
                                // here. That way only the failures for this parameter are counted.
                                failedSettings.Clear();
                                SetFamilyParameterValueOrFormula(document, param, val, valOrForm, failedSettings, ref pd, elf, logOnlyErrors);

                                if (failedSettings.Count > 0)
                                {
                                    // This changes the last entry, which is the one just added for
                                    // this row by either AddParameter attempt. Each failed setting
                                    // is then added as its own entry.
                                    successfullyAdded[successfullyAdded.Count - 1] += EncodedStrings.LookupStrings.Get(18806);
                                    foreach (string fbf in failedSettings)
                                    {
                                        successfullyAdded.Add(EncodedStrings.LookupStrings.Get(18942) + fbf);
                                    }
                                    // Skipping the rest of the iteration means a parameter with
                                    // failed settings does not also get the value and formula
                                    // summary appended.
                                    continue; // Exit the current iteration of the enclosing foreach loop                            
                                }
                                // The summary is appended to this parameter's own entry rather
                                // than added as a separate line.
                                string str = BuildLogStringForSettingValueOrFormula(val, valOrForm, param.Definition.Name);
                                successfullyAdded[successfullyAdded.Count - 1] += str;
                            }
                        }

                    }
                }


                // Get any params not found in the shared parameters file
                if (parametersToAdd.AddParam.Rows.Count > 0)
                {
                    foreach (AddParamsDS.AddParamRow row2 in parametersToAdd.AddParam)
                    {
                        notFoundInSharedParametersFile.Add(row2.ParameterName);
                    }
                }

                return;
            }
            catch (Exception e)
            {
                // The finally block still restores the original file setting before the exception
                // leaves the method.
                throw e;
            }
            finally
            {
                // The original shared parameters file is restored only when it was swapped out
                // above. This runs on every exit path, including the not-found exception and a
                // failure while adding parameters.
                if (!doesOrigFileExist)
                {
                    application.SharedParametersFilename = fileOrigFileName;
                    try
                    {
                        // The original file is reopened only if it still exists on disk. Any
                        // failure while reopening is ignored, so restoring the setting can never
                        // replace the exception that is already propagating.
                        if (File.Exists(fileOrigFileName))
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
        /// Determines if a FamilyParamter object holds a type (vs. instance)
        /// parameter.
        /// </summary>
        /// <param name="familyParameter">The FamilyParameter to check.</param>
        /// <returns>True if the parameter is a type parameter, false if it's
        /// not a type parameter (i.e. is an Iinstance parameter.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsFamilyTypeParameter(FamilyParameter familyParameter)
        {
            if (familyParameter == null)
            {
                throw new ArgumentNullException(EncodedStrings.LookupStrings.Get(18970));
            }
            bool ret = false;

            // There is no way to directly determine if a family parameter
            // holds type or instance.  We have to inspect it's Parameter
            // Type.
            if (familyParameter.Definition.ParameterType == ParameterType.FamilyType)
            {
                ret = true;
            }

            return ret;
        }

        /// <summary>
        /// Returns the Builtin Category for a family type parameter given the 
        /// open family document, and return the category BuiltInCategory that 
        /// the element is associated with.
        /// </summary>
        /// <param name="openedFamilyDocument">The opened family document
        /// that is the context for this function.</param>
        /// <param name="familyTypeParameter">The family Type Parameter to discern
        /// the category for.</param>
        /// <returns>The BuiltInCategory for the specific family type parameter in the
        /// specific family document.  Returns -1 when there is no category information to be obtained.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BuiltInCategory GetFamilyTypeParameterCategoryID(Document openedFamilyDocument, FamilyParameter familyTypeParameter)
        {
            BuiltInCategory categoryID = BuiltInCategory.INVALID;

            if (familyTypeParameter == null)
            {
                throw new ArgumentNullException(EncodedStrings.LookupStrings.Get(19004));
            }

            // Only FamilyType parameters name an element whose category can be looked up. Any
            // other type is rejected with an exception rather than answered with INVALID.
            if (familyTypeParameter.Definition.ParameterType != ParameterType.FamilyType)
            {
                throw new Exception(String.Format(EncodedStrings.LookupStrings.Get(19046), familyTypeParameter.Definition.Name));
            }

            // Get the ID of the element the parameter value represents
            ElementId id = GetFamilyParameterValueAsElementID(openedFamilyDocument, familyTypeParameter);

            // Get the actual element this represents
            Element element = Common.GetElementFunctions().GetFamilyDocumentElement(openedFamilyDocument, id);

            // Get the category the element is associated with
            if (element != null && element.Category != null)
            {
                // We can directly cast theID value to System.BuiltInCategory
                // type:  http://thebuildingcoder.typepad.com/blog/2008/10/tagging-and-type-comments-for-view-instances.html
                categoryID = (BuiltInCategory)(element.Category.Id.IntegerValue);
            }

            // INVALID is returned when the element cannot be found or has no category.
            return categoryID;
        }

        /// <summary>
        /// Get the ParameterType for a shared parameter definition, given the 
        /// provided shared param file and shared param dataset row.  Thie function
        /// is version agnostic, and works for all versions of Revit.  
        /// The Revit Document provided must be an open, active, family document.
        /// </summary>
        /// <param name="openedFamilyDocument">An open, active, Revit Family Document.</param>
        /// <param name="sharedParamsFileName">The file path and filename.</param>
        /// <param name="sharedParamRow">The individual row in the dataset for the parameter 
        /// you need info from.</param>
        /// <returns>The int representing the ParameterType value in the Revit API.  
        /// Thsi function is the newer method - will return different values based on the releaase of
        /// Revit being looked at.  For backwards Compatibility with Revit 2021 and before, see the
        /// related method:
        /// <see cref="GetLegacyParameterTypeEnumValueForSharedParamDefinition" /> </returns>
        /// <remarks>
        /// Uses Shared Params Namespace, which requires a reference
        /// to the SharedParamsFileLib.DLL.
        /// </remarks>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ParameterType GetParameterTypeForSharedParamDefinition(
                         Document openedFamilyDocument,
                         string sharedParamsFileName,
                         SharedParametersFileDS.ParameterRow sharedParamRow)
        {
            // The shared parameters file name is only checked for being non-empty. The result
            // comes from the row's DataType text alone.
            Common.GetFamilyFunctions().ValidateFamilyDocument(openedFamilyDocument);

            if (String.IsNullOrEmpty(sharedParamsFileName))
            {
                throw new ArgumentNullException(EncodedStrings.LookupStrings.Get(19164));
            }
            if (sharedParamRow == null)
            {
                throw new ArgumentNullException(EncodedStrings.LookupStrings.Get(19208));
            }

            // The result is the current ParameterType looked up from the row's data type name.
            return Common.GetParameterTypeFunctions().GetParameterTypeByName(sharedParamRow.DataType);
        }

        /// <summary>
        /// Get the ParameterType for a shared parameter definition, given the 
        /// provided shared param file and shared param dataset row.  Thie function
        /// is version agnostic, and works for all versions of Revit.  
        /// The Revit Document provided must be an open, active, family document.
        /// </summary>
        /// <param name="openedFamilyDocument">An open, active, Revit Family Document.</param>
        /// <param name="sharedParamsFileName">The file path and filename.</param>
        /// <param name="sharedParamRow">The individual row in the dataset for the parameter 
        /// you need info from.</param>
        /// <returns>The int representing the ParameterType value in the Revit API.  Can be
        /// used for reverification of param types if you can't work directly with the enumeration
        /// in the API.  
        /// This function is the older function that is meant to be version agnostic.  
        /// <see cref="GetParameterTypeForSharedParamDefinition" /> </returns>
        /// <remarks>
        /// Uses Shared Params Namespace, which requires a reference
        /// to the SharedParamsFileLib.DLL.
        /// </remarks>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetLegacyParameterTypeEnumValueForSharedParamDefinition(
                                                            Document openedFamilyDocument,
                                                            string sharedParamsFileName,
                                                            SharedParametersFileDS.ParameterRow sharedParamRow)
        {
            Common.GetFamilyFunctions().ValidateFamilyDocument(openedFamilyDocument);

            if (String.IsNullOrEmpty(sharedParamsFileName))
            {
                throw new ArgumentNullException(EncodedStrings.LookupStrings.Get(19164));
            }
            if (sharedParamRow == null)
            {
                throw new ArgumentNullException(EncodedStrings.LookupStrings.Get(19208));
            }

            // The legacy enum value is returned as an int taken from the same data type name, so
            // it can be compared where the enumeration cannot be used directly.
            return Common.GetParameterTypeFunctions().GetLegacyParameterTypeValueByName(sharedParamRow.DataType);
        }
        #endregion
    }
}
