/*
 * Creates and inspects Revit project parameters that come from a shared parameter file, working on
 * the one project document given at construction. The bulk entry point points the application at
 * the chosen shared parameter file and looks up each requested definition by GUID. It hands each
 * definition to the single-parameter creator, which builds a category set, inserts or reinserts an
 * instance or type binding, and can turn on vary-by-group. To learn which bound parameters are
 * shared and with what GUID, the lookup methods widen bindings so a parameter shows up on a known
 * element, read it there, and roll the change back. Each binding change runs either in a
 * transaction the method opens itself or in a subtransaction nested in a transaction the caller
 * passes in.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using Autodesk.Revit.DB;

using TELBEZO.Util.LoggingTools;

namespace TELBEZO.Revit.ProjectUtils
{
    /// <summary>
    /// Holds a project document, its application and a shared parameter file path. Its public
    /// methods create shared project parameters, read back the project's parameter bindings with
    /// their shared status and GUID, and set vary-by-group on instance parameters.
    /// </summary>
    public class ProjectSharedParameterFunctions
    {
        #region Private Members

        /// <summary>
        /// The document every lookup and binding change works on. It is set only by the
        /// constructor, and each public method checks again that it is a non-null project document.
        /// </summary>
        private readonly Document m_currentDocument = null;
        /// <summary>
        /// Path of the shared parameter file that is switched in for the length of a bulk creation
        /// call. It is checked to exist at construction and checked again when used, because the
        /// file can disappear in between.
        /// </summary>
        private readonly string m_sharedParametersFilePath = null;
        /// <summary>
        /// Taken from the document, so binding, category set and shared parameter file operations
        /// all use the same Revit session as the document.
        /// </summary>
        private readonly Autodesk.Revit.ApplicationServices.Application m_application = null;

        #endregion

        #region Constructors

        /// <summary>
        /// Validation happens in order: authorization, then the document, then the file path. Any
        /// failure throws before a field is assigned, so a constructed instance always holds a
        /// project document and a path to a file that existed at that moment.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0060:Remove unused parameter", Justification = "<Pending>")]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ProjectSharedParameterFunctions(string authorizationKey, Document document, string sharedParametersFilePath)
        {
            // Check authorization.
            Common.CheckProjectUtilsAuthorization(authorizationKey);

            // Check document argument.
            Common.CheckRevitDocumentArgument(document);
            // Family documents are rejected here and again in every public method, because the
            // code relies on the project's ParameterBindings map.
            if (document.IsFamilyDocument == true)
            {
                throw new ArgumentException("This class only works with project documents.");
            }

            // Check shared parameters file path.
            if (string.IsNullOrWhiteSpace(sharedParametersFilePath) == true)
            {
                throw new ArgumentNullException("The shared parameter file path is null, empty, or whitespace.");
            }

            // Only existence is checked. Whether the file is a readable shared parameter file is
            // found out later, when OpenSharedParameterFile is called during creation.
            if (File.Exists(sharedParametersFilePath) == false)
            {
                throw new FileNotFoundException("The shared parameter file could not be found.", sharedParametersFilePath);
            }

            // Cache variables.
            m_currentDocument = document;
            // The application is cached from the document rather than passed in, so the two cannot
            // belong to different sessions.
            m_application = document.Application;
            m_sharedParametersFilePath = sharedParametersFilePath;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// This method creates project parameters from the project's active shared parameter file.  
        /// After the parameters are created, they will show up in the Project Parameters dialog 
        /// box as a Shared Parameter.  Shared parameters are the most flexible Revit parameter type 
        /// that has a persisting GUID that is independent of the parameter name.
        /// </summary>
        /// <param name="parametersToCreate">The parameters that you want created.  The parameter name and GUID are critical properties that must to be correctly defined in the settings object.</param>
        /// <param name="log">The logging diagnostic for the method.</param>
        /// <param name="existingTransaction">An existing transaction that is already opened.</param>
        /// <returns>The project parameters that were created.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0060:Remove unused parameter", Justification = "<Pending>")]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ICollection<ProjectParameter> CreateProjectSharedParametersFromSharedParametersFile(
            ICollection<NewSharedProjectParameterSettings> parametersToCreate,
            out EventLoggingDS log,
            Transaction existingTransaction = null)
        {
            // The logging object is created first and handed to the out parameter right away. This
            // way the caller gets a log even when the method returns early for empty input.
            EventLoggingDSFunctions e = new EventLoggingDSFunctions(Common.ConsolidatedCurrentMethodName(), true, true, true);
            log = e.EventLoggingDS;


            // Only parameters whose creation call finished without an exception are added to this
            // list. Definitions that cannot be found, and creation failures, are logged instead.
            List<ProjectParameter> results = new List<ProjectParameter>();

            // Null or empty input is not an error. An empty list comes back, and no application
            // state or document is touched.
            if (parametersToCreate == null || parametersToCreate.Any() == false)
            {
                return results;
            }

            // These guards repeat the constructor's checks, because the method reads all three
            // fields before it changes anything.
            if (m_application == null)
            {
                throw new InvalidOperationException("The member variable for the Revit Application is null.");
            }

            if (m_currentDocument == null)
            {
                throw new InvalidOperationException("The member variable for the Revit Document is null.");
            }

            if (m_currentDocument.IsFamilyDocument == true)
            {
                throw new InvalidOperationException("This class only works with project documents.");
            }

            if (m_sharedParametersFilePath == null)
            {
                throw new InvalidOperationException("The member variable for the shared parameter file path is null.");
            }

            // The file is checked again because it could have been moved or deleted after the
            // object was built.
            if (File.Exists(m_sharedParametersFilePath) == false)
            {
                throw new FileNotFoundException("The shared parameter file could not be found.", m_sharedParametersFilePath);
            }

            // Reused for every log message built in the loop below.
            string entry = string.Empty;

            // The application-wide shared parameter file setting is saved here. It is swapped for
            // this class's file only long enough to open it, and the finally block puts the
            // original back even if opening or creation throws.
            string originalSharedParameterFilePath = m_application.SharedParametersFilename;
            try
            {
                // OpenSharedParameterFile reads whichever file the application currently names, so
                // the path has to be assigned before the open call.
                m_application.SharedParametersFilename = m_sharedParametersFilePath;

                // A null result means the file could not be opened as a definition file. That case
                // is logged in the else branch, and no parameters are created.
                DefinitionFile defFile = m_application.OpenSharedParameterFile();
                if (defFile != null)
                {
                    // Each parameter has its own try block, so one failure is logged and the loop
                    // moves on to the next one. For example, with three settings where the second
                    // GUID is missing from the file, the first and third are still created and two
                    // objects are returned.
                    foreach (NewSharedProjectParameterSettings param in parametersToCreate)
                    {
                        try
                        {
                            // The match is made only by GUID, so a definition whose name differs
                            // from settings.Options.Name still matches. The name is used only in
                            // log text.
                            ExternalDefinition externalDefinition = GetExternalDefinitionBasedOnGUID(defFile, param.Options.GUID);
                            if (externalDefinition == null)
                            {
                                // The message mentions the name even though the search used the
                                // GUID, so a maintainer reading the log should check both values
                                // in the file.
                                entry = string.Format(@"A definition within the shared parameter file could not be found with the name: {0}.", param.Options.Name);
                                e.AddEventForCurrentUserAndComputer(SeverityLevel.Error, entry, param.Options.Name);
                                continue;
                            }

                            // The caller's transaction, if any, is passed on, so each parameter is
                            // committed as a subtransaction inside it. Without one, each parameter
                            // gets its own committed transaction.
                            ProjectParameter projectParameter = CreateProjectSharedParameter(param, externalDefinition, existingTransaction);
                            results.Add(projectParameter);

                            entry = string.Format(@"Added a project shared parameter based on the parameter named {0} within the shared parameter file.", param.Options.Name);
                            e.AddEvent(SeverityLevel.Info, entry, param.Options.Name);
                        }
                        catch (Exception exception)
                        {
                            // Exceptions from binding or lookup end up here. They are logged with
                            // the parameter name and never reach the caller.
                            entry = string.Format(@"An error occurred when adding a project shared parameter based on the parameter named {0} within the shared parameter file.  The exception message is: {1}", param.Options.Name, exception.Message);
                            e.AddEventForCurrentUserAndComputer(SeverityLevel.Error, entry, param.Options.Name);
                        }
                    }
                }
                else
                {
                    e.AddEventForCurrentUserAndComputer(SeverityLevel.Error, @"The shared parameter file could not be opened.", m_sharedParametersFilePath);
                }
            }
            catch (Exception exception)
            {
                // This catches failures from setting the filename or opening the file, which
                // happen outside the per-parameter handler. Parameters already created before such
                // a failure stay in the results.
                e.AddEventForCurrentUserAndComputer(SeverityLevel.Error, @"There was an error opening the shared parameter file.  The exception message is: " + exception.Message, m_sharedParametersFilePath);
            }
            finally
            {
                // Restoring the application setting matters because it is session-wide, and other
                // tools would otherwise keep seeing this class's file.
                m_application.SharedParametersFilename = originalSharedParameterFilePath;
            }

            return results;
        }

        /// <summary>
        /// This method creates a project parameter that is savable to a project.  Along with creating the basic parameter, 
        /// binding due to either Category Based Parameters or Parameter Groups is also done.
        /// </summary>
        /// <param name="settings">The settings needed to successfully add a project parameter and to bind it.</param>
        /// <param name="externalDefinition">The external definition that is used to create a project parameter.  Typically, this is a shared parameter but not required.</param>
        /// <param name="existingTransaction">An existing transaction that may already be open.</param>
        /// <returns>A ProjectParameter object that serves as a way to retain your Project Parameter data.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0060:Remove unused parameter", Justification = "<Pending>")]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ProjectParameter CreateProjectSharedParameter(NewSharedProjectParameterSettings settings,
            ExternalDefinition externalDefinition, Transaction existingTransaction = null)
        {
            // Validation covers the object's state first and then the settings. At least one
            // built-in category is required, because Revit will not bind a parameter to an empty
            // category set.
            if (m_application == null)
            {
                throw new InvalidOperationException("The member variable for the Revit Application is null.");
            }

            if (m_currentDocument == null)
            {
                throw new InvalidOperationException("The member variable for the Revit Document is null.");
            }

            if (m_currentDocument.IsFamilyDocument == true)
            {
                throw new InvalidOperationException("This class only works with project documents.");
            }

            if (settings == null)
            {
                throw new ArgumentNullException("The settings object is null.");
            }

            if (settings.BuiltInCategories == null || settings.BuiltInCategories.Count == 0)
            {
                throw new ArgumentException("The list of the built-in categories is null or empty.  "
                   + "You must add at least one built in category for the project parameter to be bound and added to a project.");
            }

            // Without a caller transaction, a new Transaction is started and later committed here.
            // With one, a SubTransaction is opened inside it, so a failure can be undone without
            // ending the caller's transaction. The caller's transaction must already be started
            // for the SubTransaction to start.
            SubTransaction activeSubTransaction = null;
            if (existingTransaction == null)
            {
                existingTransaction = new Transaction(m_currentDocument, "CreateProjectSharedParameters");
                existingTransaction.Start();
            }
            else
            {
                activeSubTransaction = new SubTransaction(m_currentDocument);
                activeSubTransaction.Start();
            }

            try
            {
            // The binding type follows settings.IsInstance. Instance bindings put the parameter on
            // elements, and type bindings put it on element types of the same categories.
            Binding b = null;

            // Categories that cannot be resolved in the document are skipped silently by the
            // helper, so the binding can cover fewer categories than were requested.
            CategorySet categorySet = CreateCategorySetForBuiltInCategories(m_application, m_currentDocument, settings.BuiltInCategories);
            if (settings.IsInstance == true)
            {
                b = m_application.Create.NewInstanceBinding(categorySet);
            }
            else
            {
                b = m_application.Create.NewTypeBinding(categorySet);
            }

            BindingMap bindingMap = m_currentDocument.ParameterBindings;
            // The indexer returns null when the definition has no binding yet. In that case Insert
            // adds one. Otherwise ReInsert replaces the existing binding, so calling the method
            // twice updates the categories and group instead of failing.
            if (bindingMap[externalDefinition] == null)
            {
                // Inserts a binding for the parameter
                bindingMap.Insert(externalDefinition, b, settings.GroupTypeId);
            }
            else
            {
                // ReInserts a binding for the parameter
                bindingMap.ReInsert(externalDefinition, b, settings.GroupTypeId);
            }

            // Only the scope opened by this method is committed. A caller-supplied transaction is
            // never committed here. A transaction created here is set to null after commit, so the
            // later calls start their own transactions.
            if (activeSubTransaction != null)
            {
                activeSubTransaction.Commit();
                activeSubTransaction.Dispose();
                activeSubTransaction = null;
            }
            else if (existingTransaction != null)
            {
                existingTransaction.Commit();
                existingTransaction.Dispose();
                existingTransaction = null;
            }
            }
            catch
            {
                // On any failure, the scope opened here is rolled back, so a half-applied binding
                // is not left behind. The exception is then rethrown for the caller or the bulk
                // loop to handle.
                if (activeSubTransaction != null)
                {
                    activeSubTransaction.RollBack();
                    activeSubTransaction.Dispose();
                }
                else if (existingTransaction != null)
                {
                    existingTransaction.RollBack();
                    existingTransaction.Dispose();
                }

                throw;
            }

            // The new parameter is found again by matching the definition's GUID against the
            // project's bindings. That lookup makes and rolls back its own temporary binding
            // changes, using the transaction state left over from the steps above.
            ProjectParameter projectParameter = GetProjectParameterData(externalDefinition, existingTransaction);
            if (projectParameter != null)
            {
                ForgeTypeId spec = null;
                bool builtInCategory = false;
                try
                {
                    // Errors while reading the data type are ignored. spec then stays null, which
                    // only skips the vary-by-group step below.
                    spec = externalDefinition.GetDataType();
                    // This is true when the data type names a built-in category rather than a
                    // value spec. Such parameters are excluded from vary-by-group.
                    if (Category.IsBuiltInCategory(spec) == true)
                    {
                        builtInCategory = true;
                    }
                }
                catch (Exception)
                {
                    // do nothing regarding reporting an error here.
                }

                // Vary-by-group is applied only when every condition holds. For example, an
                // instance Text parameter with AllowVaryBetweenGroups set gets it, but a Length
                // parameter or any type parameter is left as is without an error, unlike the
                // direct setter, which throws.
                if (settings.IsInstance == true &&
                    settings.AllowVaryBetweenGroups == true &&
                    spec != null &&
                    GetUnSupportedParameterTypesForVaryingParameterValueByGroup().Contains(spec) == false &&
                    builtInCategory == false)
                {
                    // The caller's transaction is passed on here. When this method created and
                    // committed its own transaction, that variable is null by now, so the setter
                    // opens a fresh one.
                    SetAllowParameterValueVaryByGroupInstance(projectParameter, settings.AllowVaryBetweenGroups, existingTransaction);
                }

                return projectParameter;
            }

            // Null means the binding was written but no shared parameter with this definition's
            // GUID was found in the project afterwards.
            return null;
        }

        /// <summary>
        /// Sets a parameter value to vary by group.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0060:Remove unused parameter", Justification = "<Pending>")]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetAllowParameterValueVaryByGroupInstance(ProjectParameter projectParameterData, bool allowVaryBetweenGroups, Transaction existingTransaction = null)
        {
            // These checks run before any transaction is opened. An unbound, type or unsupported
            // parameter therefore throws without touching the document.
            if (m_currentDocument == null)
            {
                throw new InvalidOperationException("The member variable for the Revit Document is null.");
            }

            if (m_currentDocument.IsFamilyDocument == true)
            {
                throw new InvalidOperationException("This class only works with project documents.");
            }

            if (projectParameterData == null)
            {
                throw new ArgumentNullException("projectParameterData is null.");
            }

            if (projectParameterData.IsInstance == false)
            {
                throw new InvalidOperationException(@"The project parameter data is not associated with unbound instance parameter.");
            }

            ForgeTypeId paramType = null;
            try
            {
                // The data type is read from the stored definition. A failure is wrapped in an
                // InvalidOperationException that includes the parameter name.
                paramType = projectParameterData.Definition.GetDataType();
            }
            catch (Exception e)
            {
                throw new InvalidOperationException(string.Format(@"Unable to get the data type for the instance parameter with the name {0}.  Exception message: {1}",
                    projectParameterData.Definition.Name, e.Message));
            }

            bool isBuiltInType = false;
            if (Category.IsBuiltInCategory(paramType) == true)
            {
                isBuiltInType = true;
            }

            // This rejects the four specs in the unsupported list, as well as category-typed
            // parameters. For example, a Yes/No parameter throws here, while a Text or Integer
            // parameter goes on.
            if (GetUnSupportedParameterTypesForVaryingParameterValueByGroup().Contains(paramType) || isBuiltInType == true)
            {
                throw new InvalidOperationException(string.Format(
                    @"The {0} specification type is not supported.  Instance parameters must have a string, integer, or double specification.  Parameters bound to built-in categories are not supported.",
                    LabelUtils.GetLabelForSpec(paramType)));
            }

            // The same pattern as creation: either an owned transaction or a subtransaction inside
            // the caller's. Unlike creation, this method has no rollback path if the setter
            // throws.
            SubTransaction activeSubTransaction = null;
            if (existingTransaction == null)
            {
                existingTransaction = new Transaction(m_currentDocument, "SetAllowParameterValueVaryByGroup");
                existingTransaction.Start();
            }
            else
            {
                activeSubTransaction = new SubTransaction(m_currentDocument);
                activeSubTransaction.Start();
            }

            // Only an InternalDefinition exposes SetAllowVaryBetweenGroups. For any other
            // definition type, the transaction is still committed, but nothing changes.
            InternalDefinition intDef = projectParameterData.Definition as InternalDefinition;
            if (intDef != null)
            {
                intDef.SetAllowVaryBetweenGroups(m_currentDocument, allowVaryBetweenGroups);
            }

            // Returning right after committing the subtransaction keeps the caller's outer
            // transaction from being committed here.
            if (activeSubTransaction != null)
            {
                activeSubTransaction.Commit();
                activeSubTransaction.Dispose();
                activeSubTransaction = null;
                return;
            }

            // This branch is reached only when the method opened its own transaction above.
            if (existingTransaction != null)
            {
                existingTransaction.Commit();
                existingTransaction.Dispose();
                existingTransaction = null;
                return;
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0060:Remove unused parameter", Justification = "<Pending>")]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ICollection<ForgeTypeId> GetUnSupportedParameterTypesForVaryingParameterValueByGroup()
        {
            // A new list is built on each call, so callers can change it without affecting later
            // calls. These are the specs that both the creation path and the direct setter exclude
            // from vary-by-group.
            return new List<ForgeTypeId>()
            {
                SpecTypeId.Length,
                SpecTypeId.Angle,
                SpecTypeId.Slope,
                SpecTypeId.Boolean.YesNo
            };
        }

        /// <summary>
        /// This method gets the assigned project parameter based on the external defintion.
        /// </summary>
        /// <param name="parameterDefinition">The external definition.</param>
        /// <param name="existingTransaction">An existing transaction that may already be open.</param>
        /// <returns>The assigned project parameter.  Null if there is no match (this is not an error).</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0060:Remove unused parameter", Justification = "<Pending>")]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ProjectParameter GetProjectParameterData(ExternalDefinition parameterDefinition, Transaction existingTransaction = null)
        {
            // Returns the first project parameter whose recorded GUID matches the definition.
            // Parameters whose shared status could not be worked out, or that are not shared,
            // never match.
            if (m_currentDocument == null)
            {
                throw new InvalidOperationException("The member variable for the Revit Document is null.");
            }

            if (m_currentDocument.IsFamilyDocument == true)
            {
                throw new InvalidOperationException("This class only works with project documents.");
            }

            if (parameterDefinition == null)
            {
                throw new ArgumentNullException("parameterDefinition is null.");
            }

            // All parameters in the project are read, along with their shared status. This
            // includes the temporary rebinding and rollback done by the overload below.
            ICollection<ProjectParameter> allParametersInProject = GetProjectParameterData(existingTransaction);
            ProjectParameter existingProjectParameter = null;
            foreach (ProjectParameter param in allParametersInProject)
            {
                if (param.IsSharedStatusKnown == true && param.IsShared == true && string.IsNullOrWhiteSpace(param.GUID) == false)
                {
                    // The definition GUID is turned into text with Guid.ToString(), which is the
                    // same format used when the GUID was recorded. For example, a GUID read from a
                    // parameter and a definition with the same GUID give identical strings, so
                    // plain string equality works.
                    if (param.GUID == parameterDefinition.GUID.ToString())
                    {
                        existingProjectParameter = param;
                        break;
                    }
                }
            }

            return existingProjectParameter;
        }

        /// <summary>
        /// This method gets all of the assigned parameters within the document.
        /// </summary>
        /// <param name="existingTransaction">An existing transaction that may already be open.</param>
        /// <returns>The project parameter data.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0060:Remove unused parameter", Justification = "<Pending>")]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ICollection<ProjectParameter> GetProjectParameterData(Transaction existingTransaction = null)
        {
            if (m_currentDocument == null)
            {
                throw new InvalidOperationException("The member variable for the Revit Document is null.");
            }

            if (m_currentDocument.IsFamilyDocument == true)
            {
                throw new InvalidOperationException("This class only works with project documents.");
            }

            // The project information element is the main probe. A parameter bound to its category
            // can be read directly from this one element.
            Element firstMatch = new FilteredElementCollector(m_currentDocument)
            .OfCategory(BuiltInCategory.OST_ProjectInformation)
            .FirstElement();

            // The first wall type element is the fallback probe. It is used when the project
            // information element does not expose the parameter.
            Element eid = new FilteredElementCollector(m_currentDocument)
            .OfCategory(BuiltInCategory.OST_Walls)
            .WhereElementIsElementType()
            .FirstElement();

            // Each entry carries a definition, a category set and an instance or type flag. The
            // shared status and GUID fields are filled in by the loop below.
            List<ProjectParameter> parameters = ProjectParameterFunctions.ReadProjectParameters(m_currentDocument);
            foreach (ProjectParameter param in parameters)
            {
                if (param.Definition != null)
                {
                    // If the parameter is not bound to the project information category, that
                    // category is added to its binding inside a temporary scope. The parameter is
                    // read, and the scope is rolled back.
                    if (param.CategorySet.Contains(firstMatch.Category) == false)
                    {
                        SubTransaction activeSubTransaction = null;
                        if (existingTransaction == null)
                        {
                            existingTransaction = new Transaction(m_currentDocument, "ReInsertTemporaryBindings");
                            existingTransaction.Start();
                        }
                        else
                        {
                            activeSubTransaction = new SubTransaction(m_currentDocument);
                            activeSubTransaction.Start();
                        }

                        try
                        {
                            // The result is not used here. The helper writes IsShared,
                            // IsSharedStatusKnown and GUID straight onto param, and those plain
                            // fields survive the rollback.
                            Parameter instanceParameter = ReInsertTemporaryBindings(firstMatch, eid, param);
                        }
                        catch
                        {
                            // Any failure during the temporary rebinding, such as a missing wall
                            // type, leaves the parameter marked as having an unknown shared
                            // status.
                            param.IsShared = false;
                            param.IsSharedStatusKnown = false;
                        }

                        // The scope is always rolled back, even on success, so the widened
                        // bindings are never saved. A transaction opened here is set to null, so
                        // the next parameter that needs rebinding opens a fresh one.
                        if (activeSubTransaction != null)
                        {
                            activeSubTransaction.RollBack();
                            activeSubTransaction.Dispose();
                            activeSubTransaction = null;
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
                        // A parameter already bound to the project information category is read
                        // directly, without changing any binding.
                        Parameter instanceParameter = firstMatch.get_Parameter(param.Definition);
                        if (instanceParameter != null)
                        {
                            RetrieveSharedParameterInformation(instanceParameter, param);
                        }
                        else
                        {
                            param.IsSharedStatusKnown = false;
                        }
                    }
                }
            }

            // Revert back the exisitng project bindings that changed based on the above ReInsertTemporaryBindings() calls.
            List<ProjectParameter> parametersInDoc = ProjectParameterFunctions.ReadProjectParameters(m_currentDocument);
            // After the rollbacks, the Definition objects captured before them are replaced with
            // those from a fresh read. The copy is done by index, so it relies on both reads
            // returning the same parameters in the same order.
            for (int i = 0; i < parameters.Count; i++)
            {
                parameters[i].Definition = parametersInDoc[i].Definition;
            }

            return parameters;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// This method creates a CategorySet depending upon the built-ins categories.  A binding cannot exist without a CategorySet.
        /// </summary>
        /// <param name="application2">The Revit application.</param>
        /// <param name="document">The Revit document.</param>
        /// <param name="builtInCats">A list of built-in categories to be used for instance binding.</param>
        /// <exception cref="ArgumentNullException"></exception>
        /// <exception cref="ArgumentException"></exception>
        /// <returns>The category set that was used to create the instance binding.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0060:Remove unused parameter", Justification = "<Pending>")]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private CategorySet CreateCategorySetForBuiltInCategories(Autodesk.Revit.ApplicationServices.Application application2,
            Document document, ICollection<BuiltInCategory> builtInCats)
        {
            // All three checks throw before any category set is created.
            if (application2 == null)
            {
                throw new ArgumentNullException("application2");
            }

            if (document == null)
            {
                throw new ArgumentNullException("document");
            }

            if (document.IsFamilyDocument == true)
            {
                throw new ArgumentException("This class only works with project documents.");
            }

            // An empty set is returned for null or empty input. The only caller in this class
            // rules that out beforehand, but the helper itself allows it.
            CategorySet categorySet = application2.Create.NewCategorySet();
            if (builtInCats == null || builtInCats.Count == 0)
            {
                return categorySet;
            }

            foreach (BuiltInCategory builtInCat in builtInCats)
            {
                try
                {
                    // A category that the document's settings resolve to null is skipped, and the
                    // set simply ends up smaller.
                    Category tempBuiltInCat = document.Settings.Categories.get_Item(builtInCat);
                    if (tempBuiltInCat != null)
                    {
                        categorySet.Insert(tempBuiltInCat);
                    }
                }
                catch
                {
                    // do nothing - shortcut for exception catching due to already inserted duplicate category
                }
            }

            return categorySet;
        }

        /// <summary>
        /// This method gets an ExternalDefintion from within a DefinitionFile object based on the GUID of the definition.
        /// </summary>
        /// <param name="sourceDefFile">The DefinitionFile to search.</param>
        /// <param name="guid">The GUID of the definition to find.</param>
        /// <exception cref="ArgumentNullException"></exception>
        /// <returns>An ExternalDefinition within the source definition file.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0060:Remove unused parameter", Justification = "<Pending>")]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private ExternalDefinition GetExternalDefinitionBasedOnGUID(DefinitionFile sourceDefFile, Guid guid)
        {
            // A null file throws. A GUID that is not found returns null, and the bulk caller logs
            // that as a missing definition.
            if (sourceDefFile == null)
            {
                throw new ArgumentNullException("defFileFrom");
            }

            ExternalDefinition extDefCopied = null;
            // Every definition in every group is compared by GUID. Group names and definition
            // names play no part in the match.
            foreach (DefinitionGroup defGroup in sourceDefFile.Groups)
            {
                foreach (ExternalDefinition extDef in defGroup.Definitions)
                {
                    // The break leaves only the inner loop over definitions. The remaining groups
                    // are still scanned.
                    if (guid.Equals(extDef.GUID))
                    {
                        extDefCopied = extDef;
                        break;
                    }
                }
            }

            return extDefCopied;
        }

        /// <summary>
        /// This method creates a temporary binding against an element in order to retrieve the GUID.
        /// </summary>
        /// <param name="projectInformation">The element to create a temporary binding against.</param>
        /// <param name="eid">The element used as a fallback to retrieve the appropriate element level category.</param>
        /// <param name="param">The project parameter to query.</param>
        /// <exception cref="ArgumentNullException"></exception>
        /// <returns>The instance parameter.  Null if the parameter can't be found.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0060:Remove unused parameter", Justification = "<Pending>")]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private Parameter ReInsertTemporaryBindings(Element projectInformation, Element eid, ProjectParameter param)
        {
            // The parameter is made readable on the project information element, or failing that
            // on the wall type element, and its shared status is copied onto param. The document
            // must be inside an open transaction, because the category check can rebind the
            // parameter.
            if (projectInformation == null)
            {
                throw new ArgumentNullException("projectInformation is null.");
            }

            if (param == null)
            {
                throw new ArgumentNullException("param is null.");
            }

            Parameter instanceParameter = null;
            // This adds the element's category to the parameter's binding if it is missing. A
            // false result means the rebinding failed, and the parameter is then recorded as known
            // to be not shared.
            if (CheckForCorrectCatBindingParameterInternal(projectInformation.Document, param, projectInformation.Category))
            {
                instanceParameter = projectInformation.get_Parameter(param.Definition);
                // The binding is in place, but the element still does not expose the parameter, so
                // the wall type element is tried next.
                if (instanceParameter == null)
                {
                    if (eid == null)
                    {
                        throw new ArgumentNullException("eid is null.");
                    }

                    // The Walls category is added to the binding only when it is not already
                    // there. Otherwise the wall type is read directly.
                    if (param.CategorySet.Contains(eid.Category) == false)
                    {
                        if (CheckForCorrectCatBindingParameterInternal(eid.Document, param, eid.Category))
                        {
                            instanceParameter = eid.get_Parameter(param.Definition);
                        }
                    }
                    else
                    {
                        instanceParameter = eid.get_Parameter(param.Definition);
                    }

                    if (instanceParameter != null)
                    {
                        RetrieveSharedParameterInformation(instanceParameter, param);
                    }
                    else
                    {
                        // Neither probe element exposes the parameter, so its shared status is
                        // left unknown, and null is returned.
                        param.IsSharedStatusKnown = false;
                    }
                }
                else
                {
                    RetrieveSharedParameterInformation(instanceParameter, param);
                }
            }
            else
            {
                // Reached when ReInsert returns false. The parameter is then marked as known to be
                // not shared.
                param.IsShared = false;
                param.IsSharedStatusKnown = true;
            }

            return instanceParameter;
        }


        /// <summary>
        /// This method checks that the project parameter has a binding against a specific category.
        /// </summary>
        /// <param name="document">The Revit document.</param>
        /// <param name="param">The project parameter.</param>
        /// <param name="category">The category to check for the binding.</param>
        /// <exception cref="ArgumentNullException"></exception>
        /// <exception cref="ArgumentException"></exception>
        /// <returns>True if the project parameter has the appropriate binding.  False if it does not.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0060:Remove unused parameter", Justification = "<Pending>")]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool CheckForCorrectCatBindingParameterInternal(Document document, ProjectParameter param, Category category)
        {
            // Returns true at once when the category is already bound. Otherwise the category is
            // added and the binding replaced, and the result of ReInsert is returned. The guards
            // throw before any binding is changed.
            if (document == null)
            {
                throw new ArgumentNullException("document");
            }

            if (document.IsFamilyDocument == true)
            {
                throw new ArgumentException("This class only works with project documents.");
            }

            if (param == null)
            {
                throw new ArgumentNullException("d");
            }

            if (category == null)
            {
                throw new ArgumentNullException("category");
            }

            bool result = false;
            // A fresh set is filled with the parameter's categories, so adding the probe category
            // below does not change param.CategorySet.
            CategorySet catSet = document.Application.Create.NewCategorySet();
            foreach (Category boundCategory in param.CategorySet)
            {
                catSet.Insert(boundCategory);
            }
            // When the category is already bound, nothing is written to the document.
            if (catSet.Contains(category))
            {
                return true;
            }

            // This inserts into a copy of the parameter's CategorySet. The matching instance or type
            // binding is then rebuilt from it with ReInsert, keeping the parameter's original
            // binding kind.
            catSet.Insert(category);
            // The replacement binding keeps the parameter's instance or type kind. ReInsert is
            // called without a group, unlike in CreateProjectSharedParameter.
            if (param.IsInstance == true)
            {
                InstanceBinding insBinding = document.Application.Create.NewInstanceBinding(catSet);
                result = document.ParameterBindings.ReInsert(param.Definition, insBinding);
            }
            else
            {
                TypeBinding typBinding = document.Application.Create.NewTypeBinding(catSet);
                result = document.ParameterBindings.ReInsert(param.Definition, typBinding);
            }

            return result;
        }

        /// <summary>
        /// This method retrieves the shared parameter information from the passed in instance parameter so that the ProjectParameter can be updated accordingly.
        /// </summary>
        /// <param name="instanceParameter">A Revit Parameter object.</param>
        /// <param name="param">A ProjectParameter object.</param>
        /// <exception cref="ArgumentNullException"></exception>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0060:Remove unused parameter", Justification = "<Pending>")]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void RetrieveSharedParameterInformation(Parameter instanceParameter, ProjectParameter param)
        {
            // Copies shared status from a live Revit parameter onto the ProjectParameter. For
            // example, a shared parameter sets IsShared to true and fills GUID, while a non-shared
            // one sets IsShared to false and leaves GUID unchanged.
            if (instanceParameter == null)
            {
                throw new ArgumentNullException("instanceParameter is null.");
            }

            if (param == null)
            {
                throw new ArgumentNullException("param is null.");
            }

            // The status is marked known before the flag is copied, so the GUID-lookup overload
            // can trust IsShared once this has run.
            param.IsSharedStatusKnown = true;
            param.IsShared = instanceParameter.IsShared;
            if (instanceParameter.IsShared == true)
            {
                Guid? validGUID = instanceParameter.GUID;
                // Guid.ToString() gives the lowercase, hyphenated format, and the GUID-lookup
                // overload compares against this string exactly.
                param.GUID = instanceParameter.GUID.ToString();
            }
        }

        #endregion
    }
}
