using Autodesk.Revit.DB;
using TELBEZO.Revit.SharedParametersFileTools;
using System;
using System.Collections.Generic;
using System.IO;

namespace TELBEZO.Revit.FamilyUtils
{
    /// <summary>
    /// Creates shared parameters files and keeps a stack of the shared parameters files that were current.
    /// </summary>
    public class SharedParametersFunctions
    {

        #region Attributes
        private SharedParametersFileFunctions sharedParametersFileFunctions;

        private Stack<string> currentFilenameStack;
        #endregion Attributes

        /// <summary>
        /// Constructs a new SharedParametersFunctions object.  Note: this version of the constructor is obsolete; please use one of the other constructors.
        /// </summary>
        /// <param name="authorizationKey">The authorization key to use to set the current authorization key.</param>
        [Obsolete("This constructor is obsolete, and will be removed in a future version.  Please use another constructor.")]
        public SharedParametersFunctions(string authorizationKey)
        {
            // This obsolete path uses the legacy key setter and sets no data access layer context.
            // CreateTemporarySharedParametersFile needs that context, so it may fail after this
            // constructor.
            Common.SetLegacyAuthorizationKey(authorizationKey);
            sharedParametersFileFunctions = new SharedParametersFileFunctions("SHARED_PARAMETERS_KEY_PLACEHOLDER");
            currentFilenameStack = new Stack<string>();
        }


        /// <summary>
        /// Constructs a new SharedParametersFunctions object.
        /// </summary>
        /// <param name="authorizationKey">The authorization key to use to set the current authorization key.</param>
        /// <param name="document">A document to use, preferably when setting the current TELBEZO Family Type Catalog server context.</param>
        public SharedParametersFunctions(string authorizationKey, Document document)
        {
            Common.SetAuthorizationKey(authorizationKey);
            // Sets the context that CreateTemporarySharedParametersFile later reads parameter
            // types from.
            Common.SetCurrentDataAccessLayerContext(document);
            sharedParametersFileFunctions = new SharedParametersFileFunctions("SHARED_PARAMETERS_KEY_PLACEHOLDER");
            currentFilenameStack = new Stack<string>();
        }


        /// <summary>
        /// Constructs a new SharedParametersFunctions object.  This version of the constructor sets the authorization key
        /// after checking the environment.
        /// </summary>
        public SharedParametersFunctions()
        {
            Authorization.SetAuthorizationKeyCheckingEnvironment();
            sharedParametersFileFunctions = new SharedParametersFileFunctions("SHARED_PARAMETERS_KEY_PLACEHOLDER");
            currentFilenameStack = new Stack<string>();
        }


        /// <summary>
        /// Creates a shared parameters file holding a single parameter.
        /// </summary>
        public void CreateTemporarySharedParametersFile(string parameterName, string GUID, ParameterType parameterType, string dataCategory, string fullFileName)
        {
            SharedParametersFileDS sharedParametersDataDS = sharedParametersFileFunctions.CreateAndPrePopulateSharedParametersFileDS();
            SharedParametersFileDS.GroupRow group = sharedParametersDataDS.Group.AddGroupRow("TemporaryParameters", 1, "Parameters defined by TELBEZOFamilyCreateTools");

            string visibleValue = "1";
            // Maps the Revit parameter type to the text the shared parameters file uses, via the
            // current data access layer context. One of the constructors must have set up that
            // context first.
            string sharedParametersFileParameterType = Common.GetCurrentDataAccessLayerContext().ParameterType.FindByID((int)parameterType).SharedParametersFileString;
            // A type with no mapping string would write an unreadable parameter row, so it is
            // rejected before anything is added.
            if (String.IsNullOrWhiteSpace(sharedParametersFileParameterType))
            {
                throw new Exception(String.Format("Parameter type {0} not supported; internal error.", parameterType.ToString()));
            }
            string userModifiable = "1";
            string description = String.Empty;
            // The parameter is always visible and user modifiable, with an empty description, and
            // is placed in the single group created above.
            sharedParametersDataDS.Parameter.AddParameterRow(visibleValue, GUID, parameterName, sharedParametersFileParameterType, dataCategory, group, 1, description, Convert.ToInt32(userModifiable));
            // Commits the added rows so the dataset holds no pending changes when it is saved.
            sharedParametersDataDS.AcceptChanges();

            sharedParametersFileFunctions.Save(sharedParametersDataDS, fullFileName, false);
        }


        /// <summary>
        /// Makes the given shared parameters file current, remembering the previously current one.
        /// </summary>
        public DefinitionFile PushSharedParametersFile(string sharedParametersFileName, Autodesk.Revit.ApplicationServices.Application revitApplication)
        {
            if (String.IsNullOrWhiteSpace(sharedParametersFileName))
            {
                throw new ArgumentNullException("sharedParametersFileName");
            }

            if (revitApplication == null)
            {
                throw new ArgumentNullException("revitApplication");
            }

            // Checked before the application state is touched, so a missing file leaves both the
            // stack and the current filename unchanged.
            if (!File.Exists(sharedParametersFileName))
            {
                throw new FileNotFoundException(string.Format("The shared parameters file {0} was not found.", sharedParametersFileName));
            }

            string currentFilename = revitApplication.SharedParametersFilename;

            if (String.IsNullOrWhiteSpace(currentFilename))
            {
                currentFilename = String.Empty;
            }

            // Empty string is pushed instead of null, so a later pop can tell "nothing was
            // current" apart from a real filename.
            currentFilenameStack.Push(currentFilename);
            // Order matters: the old filename is saved on the stack before it is overwritten here,
            // so it can be restored in last-in, first-out order.
            revitApplication.SharedParametersFilename = sharedParametersFileName;

            return revitApplication.OpenSharedParameterFile();
        }


        /// <summary>
        /// Shared parameter file stack.
        /// </summary>
        public DefinitionFile PopSharedParametersFile(out string newCurrentSharedParametersFileName, Autodesk.Revit.ApplicationServices.Application revitApplication)
        {
            if (revitApplication == null)
            {
                throw new ArgumentNullException("revitApplication");
            }

            DefinitionFile previousSharedParametersFile = null;

            // Throws InvalidOperationException when no push is outstanding, so every pop must
            // follow a matching push on this same instance.
            newCurrentSharedParametersFileName = currentFilenameStack.Pop();

            // An empty entry means no shared parameters file was current before the push. In that
            // case the application filename stays on the pushed file and null is returned, not a
            // definition file.
            if (!String.IsNullOrWhiteSpace(newCurrentSharedParametersFileName))
            {
                revitApplication.SharedParametersFilename = newCurrentSharedParametersFileName;
                previousSharedParametersFile = revitApplication.OpenSharedParameterFile();
            }

            return previousSharedParametersFile;
        }


        /// <summary>
        /// Gets the external definition corresponding to the given parameter name from the given definition file.
        /// </summary>
        public ExternalDefinition GetExternalDefinition(DefinitionFile definitionFile, string parameterName)
        {
            ExternalDefinition externalDefinition = null;

            foreach (DefinitionGroup definitionGroup in definitionFile.Groups)
            {
                foreach (ExternalDefinition definition in definitionGroup.Definitions)
                {
                    // The match is case sensitive and uses the current culture. The first match in
                    // group order wins, and null is returned when there is none.
                    if (definition.Name.Equals(parameterName, StringComparison.CurrentCulture))
                    {
                        externalDefinition = definition;
                        break;
                    }
                }
                // Stops the outer loop too, because the break above only leaves the inner loop.
                if (externalDefinition != null)
                {
                    break;
                }
            }

            return externalDefinition;
        }

    }
}
