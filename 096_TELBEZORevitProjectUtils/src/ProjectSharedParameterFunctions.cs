/*
 * Binds shared parameters read from a shared parameters file into a Revit project document, and
 * reports which project parameters are shared. The batch method swaps the application's shared
 * parameters file for the one given to the constructor and finds each requested definition by
 * GUID. It hands each definition to the single-parameter method, which builds a category set and
 * inserts or re-inserts an instance or type binding. That method then looks the result up again by
 * GUID and may allow values to vary by group. Shared status is found by temporarily binding each
 * parameter to the project information category, reading its Parameter object, and rolling the
 * change back. Each document-changing method either opens and commits its own transaction or, when
 * given one, works inside a sub-transaction of it.
 */
using TELBEZO.Util.LoggingTools;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using Autodesk.Revit.DB;

using ApplicationServices = Autodesk.Revit.ApplicationServices;

namespace TELBEZO.Revit.ProjectUtils
{
    /// <summary>
    /// Holds one project document, its application and a shared parameters file path, all set once
    /// in the constructor and read by the public methods.
    /// </summary>
    public class ProjectSharedParameterFunctions
    {
        #region Fields

        /// <summary>
        /// Taken from the document, so it is the application whose SharedParametersFilename is
        /// swapped and restored during a batch.
        /// </summary>
        private ApplicationServices.Application _application;
        private Document _document;
        /// <summary>
        /// Checked to exist here and again in the batch method, since the file can disappear
        /// between construction and use.
        /// </summary>
        private string _sharedParametersFilePath;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes an instance of the <see cref="ProjectSharedParameterFunctions">ProjectSharedParameterFunctions</see>
        /// class.
        /// </summary>
        /// <param name="authorizationKey"><see cref="String"/> Authorization key.</param>
        /// <param name="document"><see cref="Document"/> Project document.</param>
        /// <param name="sharedParametersFilePath"><see cref="String"/> Shared parameters file path.</param>
        public ProjectSharedParameterFunctions(string authorizationKey, Document document, string sharedParametersFilePath)
        {
            Common.ValidateSecondIdentifier(authorizationKey);
            Common.RequireSupportedVersion(document);

            // Project parameter bindings belong to project documents, so family documents are
            // refused up front; the public methods check this again.
            if (document.IsFamilyDocument)
            {
                throw new ArgumentException(@"The parameter must not be a Family Document.");
            }

            if (string.IsNullOrWhiteSpace(sharedParametersFilePath))
            {
                throw new ArgumentNullException(@"sharedParametersFilePath is null, empty, or consists of nothing but white space.");
            }

            if (!File.Exists(sharedParametersFilePath))
            {
                throw new FileNotFoundException(@"The specified sharedParametersFilePath was not found.", sharedParametersFilePath);
            }

            _document = document;
            _application = document.Application;            
            _sharedParametersFilePath = sharedParametersFilePath;
        }

        /// <summary>
        /// Returns the project parameters created, in request order, and always hands back a log,
        /// even on the early empty-input return. Failures for a single parameter are logged as
        /// warnings rather than thrown, so one bad definition does not stop the rest; only the
        /// state checks below throw. Pass existingTransaction to have each binding made in a
        /// sub-transaction of it.
        /// </summary>
        public ICollection<ProjectParameter> CreateProjectSharedParametersFromSharedParametersFile(ICollection<NewSharedProjectParameterSettings> parametersToCreate, out EventLoggingDS log, Transaction existingTransaction = null)
        {
            EventLoggingDSFunctions logging = new EventLoggingDSFunctions(Common.GetSettingsKey(), true, true, true);

            // The log is assigned before any return, so the out parameter is set on every path
            // that does not throw.
            log = logging.EventLoggingDS;

            List<ProjectParameter> newParams = new List<ProjectParameter>();

            // Null or empty input returns an empty list with nothing logged and without touching
            // the application's shared parameters file setting.
            if (parametersToCreate == null || !parametersToCreate.Any())
            {
                return newParams;
            }

            if (_application == null)
            {
                throw new InvalidOperationException("_application is null.");
            }

            if (_document == null)
            {
                throw new InvalidOperationException("_document is null.");
            }

            if (_document.IsFamilyDocument)
            {
                throw new InvalidOperationException(@"The parameter must not be a Family Document.");
            }

            if (_sharedParametersFilePath == null)
            {
                throw new InvalidOperationException("_sharedParametersFilePath is null.");
            }

            if (!File.Exists(_sharedParametersFilePath))
            {
                throw new FileNotFoundException(@"The shared parameters file could not be located in the current Revit user Options.", _sharedParametersFilePath);
            }

            string eventDesc = string.Empty;
            // Saved so the finally block can put the user's own setting back whatever happens.
            string originalSharedParametersFilePath = _application.SharedParametersFilename;
            try
            {
                // OpenSharedParameterFile reads the file named by this application setting, so
                // pointing the setting at this class's file is what makes the lookup below use it.
                _application.SharedParametersFilename = _sharedParametersFilePath;

                DefinitionFile sharedParamFile = _application.OpenSharedParameterFile();

                if (sharedParamFile != null)
                {
                    // Each request is matched by GUID, so Options.Name is used only in log text.
                    foreach (var param in parametersToCreate)
                    {
                        try
                        {
                            // A GUID missing from every group yields null and a warning, and that
                            // parameter is skipped.
                            var externalDef = GetSharedParameterDefinition(sharedParamFile, param.Options.GUID);
                            if (externalDef == null)
                            {
                                eventDesc = $"Warning: External Definition {param.Options.Name} GUID was not found.";
                                logging.AddEventForCurrentUserAndComputer(TELBEZO.Util.LoggingTools.SeverityLevel.Warning, eventDesc, param.Options.Name);
                            }
                            else
                            {
                                // The result is added even if it is null, which happens when the
                                // binding succeeded but no shared project parameter with that GUID
                                // was found afterwards.
                                ProjectParameter newParam = CreateProjectSharedParameter(param, externalDef, existingTransaction);
                                newParams.Add(newParam);
                                eventDesc = $"Adding shared parameter {param.Options.Name} succeeded.";
                                logging.AddEvent(TELBEZO.Util.LoggingTools.SeverityLevel.Information, eventDesc, param.Options.Name);
                            }
                        }
                        catch (Exception ex)
                        {
                            // An exception from one parameter, such as an empty category list, is
                            // logged, and the loop moves on to the next request.
                            eventDesc = $"Adding shared parameter {param.Options.Name} failed with the following error: {ex.Message}";
                            logging.AddEventForCurrentUserAndComputer(TELBEZO.Util.LoggingTools.SeverityLevel.Warning, eventDesc, param.Options.Name);
                        }
                    }
                }
                else
                {
                    // OpenSharedParameterFile returned null, so nothing is created and the empty
                    // list is returned.
                    logging.AddEventForCurrentUserAndComputer(TELBEZO.Util.LoggingTools.SeverityLevel.Warning, "Shared Parameters file could not be found.", _sharedParametersFilePath);
                }
            }
            catch (Exception ex)
            {
                // Catches failures outside the per-parameter loop, such as opening the file, and
                // turns them into a warning.
                logging.AddEventForCurrentUserAndComputer(TELBEZO.Util.LoggingTools.SeverityLevel.Warning, @"An exception was encountered: " + ex.Message, _sharedParametersFilePath);
            }
            finally
            {
                // Restores the application's setting on success and on failure alike.
                _application.SharedParametersFilename = originalSharedParametersFilePath;
            }

            return newParams;
        }

        /// <summary>
        /// Binds one external definition to the categories in settings as an instance or type
        /// parameter, then returns the matching ProjectParameter, or null if none with that GUID is
        /// found. It throws on empty categories and rethrows binding failures after rolling back
        /// its own transaction.
        /// </summary>
        public ProjectParameter CreateProjectSharedParameter(NewSharedProjectParameterSettings settings, ExternalDefinition externalDefinition, Transaction existingTransaction = null)
        {
            if (_application == null)
            {
                throw new InvalidOperationException("_application is null.");
            }

            if (_document == null)
            {
                throw new InvalidOperationException("_document is null.");
            }

            if (_document.IsFamilyDocument)
            {
                throw new InvalidOperationException(@"The parameter must not be a Family Document.");
            }

            if (settings == null)
            {
                throw new ArgumentNullException("settings");
            }

            // At least one category is required; categories unknown to the document are dropped
            // later by CreateCategorySet, so the set actually bound can still be smaller.
            if (settings.BuiltInCategories == null || settings.BuiltInCategories.Count == 0)
            {
                throw new ArgumentException("Your parameter needs to be assigned to one or more categories. parameter.Categories is null or empty.");
            }

            SubTransaction subTransaction = null;
            // With no transaction supplied, this method owns a new one and commits it; with one
            // supplied, it opens a SubTransaction, which Revit allows only while the supplied
            // transaction is started.
            if (existingTransaction == null)
            {
                existingTransaction = new Transaction(_document, @"Save SharedParameter");
                existingTransaction.Start();
            }
            else
            {
                subTransaction = new SubTransaction(_document);
                subTransaction.Start();
            }

            Binding binding = null;            
            CategorySet catSet = this.CreateCategorySet(_application, _document, settings.BuiltInCategories);            
            try
            {
                if (settings.IsInstance)
                {
                    binding = _application.Create.NewInstanceBinding(catSet);
                }
                else
                {
                    binding = _application.Create.NewTypeBinding(catSet);
                }

                BindingMap bindingMap = _document.ParameterBindings;

                // The indexer returns null when the definition has no binding yet; an existing
                // binding is replaced through ReInsert with the one built here, so its categories
                // become those of catSet.
                if (bindingMap[externalDefinition] == null)
                {
                    bindingMap.Insert(externalDefinition, binding, settings.ParameterGroup);
                }
                else
                {
                    bindingMap.ReInsert(externalDefinition, binding, settings.ParameterGroup);
                }
            }
            catch
            {
                // Only a transaction this method started is rolled back and disposed; the caller's
                // transaction is left for the caller to end.
                if (subTransaction == null)
                {
                    existingTransaction.RollBack();
                    existingTransaction.Dispose();
                }
                throw;
            }

            if (subTransaction != null)
            {
                subTransaction.Commit();
                subTransaction.Dispose();
                subTransaction = null;
            }
            else if (existingTransaction != null)
            {
                // The own transaction must be finished here, because when existingTransaction
                // becomes null, GetProjectParameterData starts transactions of its own, and Revit
                // allows one open transaction per document.
                existingTransaction.Commit();
                existingTransaction.Dispose();
                existingTransaction = null;
            }

            // existingTransaction is null here if this method made its own; otherwise it is still
            // the caller's, and the lookup nests sub-transactions in it.
            ProjectParameter paramDat = GetProjectParameterData(externalDefinition, existingTransaction);

            if (paramDat != null)
            {
                // Varying by group is set only for instance parameters whose type is not in the
                // unsupported list; other requests are skipped silently instead of raising the
                // error SetAllowParameterValueVaryByGroupInstance would throw.
                if (settings.IsInstance && settings.AllowVaryBetweenGroups && !GetUnSupportedParameterTypesForVaryingParameterValueByGroup().Contains(externalDefinition.ParameterType))
                {
                    SetAllowParameterValueVaryByGroupInstance(paramDat, settings.AllowVaryBetweenGroups, existingTransaction);
                }

                return paramDat;
            }

            return null;
        }

        /// <summary>
        /// Sets whether an instance project parameter may hold different values in different group
        /// instances. It throws for type parameters and for the types listed by
        /// GetUnSupportedParameterTypesForVaryingParameterValueByGroup, and follows the same
        /// transaction rule as CreateProjectSharedParameter.
        /// </summary>
        public void SetAllowParameterValueVaryByGroupInstance(ProjectParameter projectParameterData, bool allowVaryBetweenGroups, Transaction existingTransaction = null)
        {
            if (_document == null)
            {
                throw new InvalidOperationException("_document is null.");
            }

            if (_document.IsFamilyDocument)
            {
                throw new InvalidOperationException(@"The parameter must not be a Family Document.");
            }

            if (projectParameterData == null)
            {                
                throw new ArgumentNullException(@"projectParameterData is null");
            }

            if (!projectParameterData.IsInstance)
            {
                throw new InvalidOperationException("Parameter is not an instance parameter.");
            }

            if (GetUnSupportedParameterTypesForVaryingParameterValueByGroup().Contains(projectParameterData.Definition.ParameterType))
            {
                throw new InvalidOperationException($"Parameter data type {projectParameterData.Definition.ParameterType} does not support setting allow varying values by group.");
            }

            SubTransaction subTransaction = null;
            if (existingTransaction == null)
            {
                existingTransaction = new Transaction(_document, @"SetAllowVaryBetweenGroups");
                existingTransaction.Start();
            }
            else
            {
                subTransaction = new SubTransaction(_document);
                subTransaction.Start();
            }

            InternalDefinition definition = projectParameterData.Definition;

            // With a null definition nothing is changed, but the transaction or sub-transaction is
            // still committed.
            if (definition != null)
            {
                definition.SetAllowVaryBetweenGroups(_document, allowVaryBetweenGroups);
            }

            if (subTransaction != null)
            {
                subTransaction.Commit();
                subTransaction.Dispose();
                subTransaction = null;
            }
            else if (existingTransaction != null)
            {
                existingTransaction.Commit();
                existingTransaction.Dispose();
                existingTransaction = null;
            }
        }

        /// <summary>
        /// Returns a fresh list on each call, so callers may change it without affecting later
        /// checks; it holds length, angle, slope, yes/no and family type.
        /// </summary>
        public ICollection<ParameterType> GetUnSupportedParameterTypesForVaryingParameterValueByGroup()
        {
            return new List<ParameterType>() {
                ParameterType.Length,
                ParameterType.Angle,
                ParameterType.Slope,
                ParameterType.YesNo,
                ParameterType.FamilyType
            };
        }

        /// <summary>
        /// Finds the project parameter whose shared GUID equals the definition's, scanning the full
        /// list from the other overload. Returns null when none matches, including when shared
        /// status could not be determined.
        /// </summary>
        public ProjectParameter GetProjectParameterData(ExternalDefinition parameterDefinition, Transaction existingTransaction = null)
        {
            if (_document == null)
            {
                throw new InvalidOperationException("_document is null.");
            }

            if (_document.IsFamilyDocument)
            {
                throw new InvalidOperationException(@"The parameter must not be a Family Document.");
            }

            if (parameterDefinition == null)
            {
                throw new ArgumentNullException(@"parameterDefinition is null");
            }

            ProjectParameter projParamDat = null;
            IEnumerable<ProjectParameter> projParamDatCol = GetProjectParameterData(existingTransaction);
            foreach (ProjectParameter projParamDatBase in projParamDatCol) {
                // Only entries whose status was determined as shared carry a GUID, so others are
                // skipped before comparing.
                if (projParamDatBase.IsSharedStatusKnown && projParamDatBase.IsShared && !string.IsNullOrWhiteSpace(projParamDatBase.GUID))
                {
                    // Both sides come from Guid.ToString() with the default format, so equal GUIDs
                    // give equal strings.
                    if (projParamDatBase.GUID == parameterDefinition.GUID.ToString())
                    {
                        projParamDat = projParamDatBase;
                        break;
                    }
                }
            }            

            return projParamDat;
        }

        /// <summary>
        /// Reads every project parameter and fills in IsShared, IsSharedStatusKnown and GUID for
        /// each. Binding changes made to find this are rolled back, so the document's bindings are
        /// left as they were. Example: a parameter bound only to Walls is briefly rebound to Walls
        /// plus Project Information, its Parameter on the project information element is read, and
        /// the rebinding is undone.
        /// </summary>
        public ICollection<ProjectParameter> GetProjectParameterData(Transaction existingTransaction = null)
        {
            if (_document == null)
            {
                throw new InvalidOperationException("_document is null.");
            }

            if (_document.IsFamilyDocument)
            {
                throw new InvalidOperationException(@"The parameter must not be a Family Document.");
            }

            // The project information element is the probe: a project parameter's value object
            // appears on it only when the parameter is bound to its category.
            Element projectInfoElement = new FilteredElementCollector(_document).OfCategory(BuiltInCategory.OST_ProjectInformation).FirstElement();
            // The first element type in the OST_VitalSigns category, used by RetrieveParameter as
            // a second probe when the project information element does not expose the parameter.
            Element documentTypeElement = new FilteredElementCollector(_document).OfCategory(BuiltInCategory.OST_VitalSigns).WhereElementIsElementType().FirstElement();
            List<ProjectParameter> paramDataCol = ProjectParameterFunctions.ReadProjectParameters(_document);
            foreach (ProjectParameter paramData in paramDataCol)
            {
                // Entries without a definition keep whatever status ReadProjectParameters gave
                // them.
                if (paramData.Definition != null)
                {
                    // The parameter is not bound to project information yet, so it is bound there
                    // temporarily inside a transaction that is always rolled back.
                    if (!paramData.CategorySet.Contains(projectInfoElement.Category))
                    {
                        SubTransaction subTransaction = null;
                        // Each parameter gets its own transaction or sub-transaction, because the
                        // one opened here is rolled back and set to null at the end of this
                        // iteration.
                        if (existingTransaction == null)
                        {
                            existingTransaction = new Transaction(_document, @"RetrieveParameterData");
                            existingTransaction.Start();
                        }
                        else
                        {
                            subTransaction = new SubTransaction(_document);
                            subTransaction.Start();
                        }

                        try
                        {
                            this.RetrieveParameter(projectInfoElement, documentTypeElement, paramData);
                        }
                        catch
                        {
                            // Any failure during probing leaves the status unknown instead of
                            // stopping the scan.
                            paramData.IsShared = false;
                            paramData.IsSharedStatusKnown = false;
                        }

                        // Rolling back discards the temporary binding whether or not
                        // RetrieveParameter succeeded, while the status values read into paramData
                        // are kept for the return value.
                        if (subTransaction != null)
                        {
                            subTransaction.RollBack();
                            subTransaction.Dispose();
                            subTransaction = null;
                        }
                        else if (existingTransaction != null)
                        {
                            existingTransaction.RollBack();
                            existingTransaction.Dispose();
                            existingTransaction = null;
                        }
                    }
                    else
                    {
                        // Already bound to project information, so the Parameter is read directly
                        // without any transaction.
                        Parameter param = projectInfoElement.get_Parameter(paramData.Definition);
                        if (param != null)
                        {
                            this.SetSharedStatus(param, paramData);
                        }
                        else
                        {
                            // Bound to the category but not found on the element, so the status is
                            // marked unknown.
                            paramData.IsSharedStatusKnown = false;
                        }
                    }
                }
            }

            //Resetting to get a clean copy
            var rawParamDataCol = ProjectParameterFunctions.ReadProjectParameters(_document);

            //Resetting the definition for each parameterDat so as to have a list of parameters that do not have a reference to a category
            for (int paramIndex = 0; paramIndex < paramDataCol.Count; paramIndex++)
            {
                // Pairs entries by index, so both reads must list the same parameters in the same
                // order. Each entry keeps the status found above but takes its Definition from a
                // read made after every temporary binding was rolled back.
                paramDataCol[paramIndex].Definition = rawParamDataCol[paramIndex].Definition;
            }

            return paramDataCol;
        }

        #endregion

        /// <summary>
        /// Turns built-in categories into a CategorySet for this document. Null or empty input
        /// gives an empty set; categories the document lacks, or whose lookup throws, are skipped,
        /// so the result may have fewer entries than requested.
        /// </summary>
        private CategorySet CreateCategorySet(ApplicationServices.Application app, Document doc, ICollection<BuiltInCategory> builtInCategories)
        {
            if (app == null)
            {
                throw new ArgumentNullException("app");
            }

            if (doc == null)
            {
                throw new ArgumentNullException("doc");
            }

            if (doc.IsFamilyDocument)
            {
                throw new ArgumentException(@"The parameter must not be a Family Document.");
            }

            CategorySet cats = app.Create.NewCategorySet();

            if (builtInCategories == null || builtInCategories.Count == 0)
            {
                return cats;
            }

            foreach (BuiltInCategory builtInCategory in builtInCategories)
            {
                try
                {                   
                    Category cat = doc.Settings.Categories[builtInCategory];
                    if (cat != null)
                    {
                        cats.Insert(cat);
                    }
                }
                catch
                {
                    continue;
                }
            }

            return cats;
        }

        /// <summary>
        /// Scans every group of the definition file for a definition with the given GUID and
        /// returns it, or null. The break leaves only the inner loop, so later groups are still
        /// scanned, and a later match would replace an earlier one.
        /// </summary>
        private ExternalDefinition GetSharedParameterDefinition(DefinitionFile defFile, Guid guid)
        {
            if (defFile == null)
            {
                throw new ArgumentNullException("defFile");
            }

            ExternalDefinition paramDef = null;

            foreach (DefinitionGroup group in defFile.Groups)
            {
                foreach (ExternalDefinition def in group.Definitions)
                {
                    if (guid.Equals(def.GUID))
                    {
                        paramDef = def;
                        break;
                    }
                }
            }

            return paramDef;
        }

        /// <summary>
        /// Makes the parameter appear on a probe element and records its shared status from the
        /// Parameter found. It first binds the parameter to the project information category; if
        /// that element then has no such Parameter, it tries the document type element, binding to
        /// its category when needed. If the first binding fails, the parameter is marked known and
        /// not shared. The caller must roll back the bindings made here.
        /// </summary>
        private Parameter RetrieveParameter(Element projectInfoElem, Element documentTypeElem, ProjectParameter paramDat)
        {
            if (projectInfoElem == null)
            {
                throw new ArgumentNullException("projectInfoElem");
            }

            if (paramDat == null)
            {
                throw new ArgumentNullException(@"projectParameterData is null");
            }

            Parameter param = null;

            // BindParameterToCategory returns true at once when the category is already in the
            // set, so no ReInsert happens in that case.
            if (this.BindParameterToCategory(projectInfoElem.Document, paramDat, projectInfoElem.Category))
            {
                param = projectInfoElem.get_Parameter(paramDat.Definition);
                if (param == null)
                {
                    if (documentTypeElem == null)
                    {
                        throw new ArgumentNullException(@"documentTypeElem is null");
                    }

                    if (!paramDat.CategorySet.Contains(documentTypeElem.Category))
                    {
                        if (this.BindParameterToCategory(documentTypeElem.Document, paramDat, documentTypeElem.Category))
                        {
                            param = documentTypeElem.get_Parameter(paramDat.Definition);
                        }
                    }
                    else
                    {
                        param = documentTypeElem.get_Parameter(paramDat.Definition);
                    }

                    if (param != null)
                    {
                        //Everything looks good, should have the parameter object and be shared
                        this.SetSharedStatus(param, paramDat);
                    }
                    else
                    {
                        // Neither probe element exposed the parameter, so its status stays
                        // unknown.
                        paramDat.IsSharedStatusKnown = false;
                    }
                }
                else
                {
                    //Everything looks good, should have the parameter object and be shared
                    this.SetSharedStatus(param, paramDat);
                }
            }
            else
            {
                // ReInsert reported failure; this is recorded as a known non-shared status, unlike
                // the unknown status set when an exception is thrown.
                paramDat.IsShared = false;
                paramDat.IsSharedStatusKnown = true;
            }

            return param;
        }

        /// <summary>
        /// Adds one category to a parameter's bindings, keeping its instance or type kind. Returns
        /// true if the category was already bound or if ReInsert succeeds.
        /// </summary>
        private bool BindParameterToCategory(Document doc, ProjectParameter paramDat, Category bic)
        {
            if (doc == null)
            {
                throw new ArgumentNullException("doc");
            }

            if (doc.IsFamilyDocument)
            {
                throw new ArgumentException(@"The parameter must not be a Family Document.");
            }

            if (paramDat == null)
            {
                throw new ArgumentNullException(@"projectParameterData is null");
            }

            if (bic == null)
            {
                throw new ArgumentNullException("bic");
            }

            bool success = false;

            // A copy of the parameter's category set is changed, so the rebinding covers all its
            // existing categories plus the new one and the parameter keeps its own set.
            CategorySet catSet = doc.Application.Create.NewCategorySet();
            foreach (Category boundCategory in paramDat.CategorySet)
            {
                catSet.Insert(boundCategory);
            }

            // Nothing to rebind, so returning true avoids an unneeded ReInsert.
            if (catSet.Contains(bic))
            {
                return true;
            }

            catSet.Insert(bic);

            //Binding the definition and categories properly according to instance or type properties
            if (paramDat.IsInstance)
            {
                InstanceBinding binding = doc.Application.Create.NewInstanceBinding(catSet);
                // ReInsert replaces the definition's current binding with one covering the old
                // categories plus bic.
                success = doc.ParameterBindings.ReInsert(paramDat.Definition, binding);
            }
            else
            {
                TypeBinding binding = doc.Application.Create.NewTypeBinding(catSet);
                success = doc.ParameterBindings.ReInsert(paramDat.Definition, binding);
            }

            return success;
        }

        /// <summary>
        /// Copies the shared flag from the Revit Parameter and, only when it is shared, its GUID as
        /// a string; for non-shared parameters any GUID already on paramDat is left as it was.
        /// </summary>
        private void SetSharedStatus(Parameter param, ProjectParameter paramDat)
        {
            if (param == null)
            {
                throw new ArgumentNullException("parameter");
            }

            if (paramDat == null)
            {
                throw new ArgumentNullException("parameterDat");
            }

            paramDat.IsSharedStatusKnown = true;
            paramDat.IsShared = param.IsShared;

            if (param.IsShared)
            {
                Guid GUID = param.GUID;
                paramDat.GUID = GUID.ToString();
            }
        }
    }
}
