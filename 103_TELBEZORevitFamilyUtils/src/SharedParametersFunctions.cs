using System;
using System.Collections.Generic;
using System.IO;

using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;

using TELBEZO.Revit.DashboardData;
using TELBEZO.Revit.SharedParametersFileTools;

namespace TELBEZO.Revit.FamilyUtils
{
	/// <summary>
	/// Builds single-parameter shared parameters files and temporarily swaps the application's
	/// active shared parameters file. Each instance keeps its own push/pop stack.
	/// </summary>
	public class SharedParametersFunctions
	{
		#region Fields (2)

		private SharedParametersFileFunctions SharedParametersFileFuncs_m;
		/// <summary>
		/// Holds the shared parameters filenames that were active before each push, most recent on
		/// top. An empty string marks "no file was set".
		/// </summary>
		private Stack<string> SharedParametersFileFilenames_m;

		#endregion Fields

		#region Constructors (3)

		/// <summary>
		/// Initializes a new instance of the <see cref="SharedParametersFunctions"/> class.
		/// Use this constructor to avoid database access.
		/// This constructor should be used in a Cloud environment or when database access IT permissions are not possible.
		/// </summary>
		/// <param name="authorizationKey">The authorization key, supplied by TELBEZO.<br />
		/// <b>Do not hard-code this.  Use a SecureString or an Environment variable.</b></param>
		/// <exception cref="System.ArgumentNullException">
		/// Parameter must have a value. - authorizationKey
		/// </exception>
		/// <exception cref="System.ArgumentOutOfRangeException">
		/// Parameter must have a non-empty value. - authorizationKey
		/// </exception>
		/// <exception cref="System.ArgumentException">
		/// Parameter is not valid. - authorizationKey
		/// </exception>
		/// <exception cref="System.UnauthorizedAccessException">
		/// Parameter is not authorized. - authorizationKey
		/// </exception>
		[Obsolete("This constructor is obsolete, and will be removed in a future version.  Please use another constructor.")]
		public SharedParametersFunctions(string authorizationKey)
		{
			// The authorization check runs before any field is set, so a rejected key leaves no
			// usable instance.
			Common.CheckAuthorization(authorizationKey);
			this.SharedParametersFileFuncs_m = new SharedParametersFileFunctions(Common.OBSOLETE_CONSTR_MESG);
			this.SharedParametersFileFilenames_m = new Stack<string>();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SharedParametersFunctions"/> class.
		/// </summary>
		/// <param name="authorizationKey">The authorization key, supplied by TELBEZO.<br />
		/// <b>Do not hard-code this.  Use a SecureString or an Environment variable.</b></param>
		/// <param name="document">The document to get the Local File Path.  This must be a Family document.</param>
		/// <exception cref="System.ArgumentNullException">
		/// Parameter must have a value. - authorizationKey
		/// or
		/// Parameter must have a value. - document
		/// </exception>
		/// <exception cref="System.ArgumentOutOfRangeException">
		/// Parameter must have a non-empty value. - authorizationKey
		/// </exception>
		/// <exception cref="System.ArgumentException">
		/// Parameter is not valid. - authorizationKey
		/// </exception>
		/// <exception cref="System.UnauthorizedAccessException">
		/// Parameter is not authorized. - authorizationKey
		/// </exception>
		public SharedParametersFunctions(string authorizationKey, Document document)
		{
			Common.CheckAuthorization(authorizationKey);
			Common.CheckDocument(document);
			this.SharedParametersFileFuncs_m = new SharedParametersFileFunctions(Common.OBSOLETE_CONSTR_MESG);
			this.SharedParametersFileFilenames_m = new Stack<string>();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SharedParametersFunctions"/> class.
		/// This constructor should be used in a Cloud environment or when database access IT permissions are not possible.
		/// </summary>
		public SharedParametersFunctions()
		{
			Authorization.CheckAndThrow();
			this.SharedParametersFileFuncs_m = new SharedParametersFileFunctions(Common.OBSOLETE_CONSTR_MESG);
			this.SharedParametersFileFilenames_m = new Stack<string>();
		}

		#endregion Constructors

		#region Methods (4)

		// Public Methods (4) 

		/// <summary>
		/// Creates a temporary Shared Parameters File (SpFile) that contains a single parameter.
		/// </summary>
		/// <param name="parameterName">Name of the parameter.</param>
		/// <param name="GUID">The parameter GUID as a string.</param>
		/// <param name="specTypeId">The unit-type specification typeId.
		/// This value is typically a <see cref="SpecTypeId"/>, which maps to a SDK specTypeId.</param>
        /// <param name="dataCategory">The data category.
        /// Cannot be null or empty.  This value must be one of the following (defined by TELBEZO).
        /// Each represents a different tab in the Shared Parameters File Editor.
        /// Use the static TELBEZO.Revit.SharedParametersFileTools.Constants class values for this parameter.</param>
		/// <param name="fullFileName">The full path of the file being saved, e.g., "\\fileserver.example\Common\SpFile\temporary.txt".</param>
		/// <exception cref="System.ArgumentException">This specTypeId is not valid.</exception>
		public void CreateTemporarySharedParametersFile(string parameterName, string GUID, ForgeTypeId specTypeId, string dataCategory, string fullFileName)
		{
			// Precondition check
			if (specTypeId == null || String.IsNullOrWhiteSpace(specTypeId.TypeId))
			{
				throw new System.ArgumentException("This specTypeId is not valid.");
			}

			// Use this dataset type object to create
			SharedParametersFileDS spFileDS = this.SharedParametersFileFuncs_m.CreateAndPrePopulateSharedParametersFileDS();

			// Use this dataset type object to create
			SharedParametersFileDS.GroupRow groupRow = spFileDS.Group.AddGroupRow(Constants.TELBEZO_SHARED_PARAMETERS_FILE_GROUP_NAME, 1, Constants.TELBEZO_SHARED_PARAMETERS_FILE_GROUP_DESCRIPTION);

			string value = Constants.TELBEZO_SHARED_PARAMETERS_FILE_DEFAULT_VALUE;

			// Map the TypeId (without version number) to the SharedParametersFileString.
			string forgeTypeIdWithoutVersionNumber = ForgeUtils.GetForgeTypeIDWithoutVersionNumber(specTypeId.TypeId);

			// The lookup uses the TypeId with its version suffix removed, so every version of one
			// spec maps to the same database row.
			DashboardDS.SpecTypeIdRow specTypeIdRow = Common.DashboardData.SpecTypeId.FindByTypeId(forgeTypeIdWithoutVersionNumber);
			string sharedParametersFileString = string.Empty;
			if (specTypeIdRow != null && !specTypeIdRow.IsSharedParametersFileStringNull())
			{
				sharedParametersFileString = specTypeIdRow.SharedParametersFileString;
			}

			// A row that is missing, a null column, and a blank value are all rejected here. A
			// parameter without a data-type string cannot be written to the file, so nothing is
			// saved in that case.
			if (string.IsNullOrWhiteSpace(sharedParametersFileString))
			{
				throw new System.Exception(string.Format("This Spec:TypeId '{0}' is not in the Revit API or the database.", forgeTypeIdWithoutVersionNumber));
			}

			spFileDS.Parameter.AddParameterRow(
				value, GUID, parameterName, sharedParametersFileString, dataCategory, groupRow, 1, string.Empty, 1);

			// Accepting changes before saving marks the new group and parameter rows as unchanged.
			// The saved dataset then holds them as current data rather than pending additions.
			spFileDS.AcceptChanges();

			this.SharedParametersFileFuncs_m.Save(spFileDS, fullFileName, false);
		}

		/// <summary>
		/// Pushes (saves) the shared parameters filename which will later be used to replace source file.
		/// </summary>
		/// <param name="sharedParametersFileName">Name of the shared parameters file.</param>
		/// <param name="revitApplication">Revit Application object used to save current Shared Params File location.</param>
		/// <exception cref="System.ArgumentNullException">
		/// Parameter must have a value. - sharedParametersFileName
		/// or
		/// Parameter must have a value. - revitApplication
		/// </exception>
		/// <exception cref="System.IO.FileNotFoundException">Could not find the file ' + sharedParametersFileName</exception>
		public DefinitionFile PushSharedParametersFile(string sharedParametersFileName, Autodesk.Revit.ApplicationServices.Application revitApplication)
		{
			if (string.IsNullOrWhiteSpace(sharedParametersFileName))
			{
				throw new ArgumentNullException("sharedParametersFileName");
			}

			if (revitApplication == null)
			{
				throw new ArgumentNullException("revitApplication");
			}

			// The file is checked before the application's setting is touched, so a bad path
			// leaves the current shared parameters file in place and the stack unchanged.
			if (!File.Exists(sharedParametersFileName))
			{
				throw new FileNotFoundException(String.Format("Could not find the file '{0}'", sharedParametersFileName));
			}

			// Save the current location for later use (replacement)
			string oldSharedParametersFilename = revitApplication.SharedParametersFilename;
			if (string.IsNullOrWhiteSpace(oldSharedParametersFilename))
			{
				// A missing or blank filename is stored as an empty string so that Pop can
				// recognise "nothing was set" and skip the restore.
				oldSharedParametersFilename = string.Empty;
			}

			// The old filename is saved before the application is switched to the new file. If the
			// switch or the open throws, the entry is already on the stack, and a matching Pop
			// still restores the earlier state.
			this.SharedParametersFileFilenames_m.Push(oldSharedParametersFilename);

			// Set the Revit Application object to the new Shared Params File
			revitApplication.SharedParametersFilename = sharedParametersFileName;

			// Open the new file
			return revitApplication.OpenSharedParameterFile();
		}

		/// <summary>
		/// Pop (re-set) the shared parameters file last pushed and replaces all instances in the family.
		/// </summary>
		/// <param name="newCurrentSharedParametersFileName">The file name of the Shared Parameters File formally in effect.</param>
		/// <param name="revitApplication">Revit Application object used to set current Shared Params File location.</param>
		/// <returns>Revit <see cref="DefinitionFile"/> object.</returns>
		/// <exception cref="System.ArgumentNullException">Parameter must have a value. - revitApplication</exception>
		public DefinitionFile PopSharedParametersFile(out string newCurrentSharedParametersFileName, Autodesk.Revit.ApplicationServices.Application revitApplication)
		{
			if (revitApplication == null)
			{
				throw new ArgumentNullException("revitApplication");
			}

			DefinitionFile definitionFile = null;

			// Pop throws InvalidOperationException when nothing was pushed, so every call must
			// pair with an earlier PushSharedParametersFile on this same instance. Calls nest: the
			// last file pushed is the first one restored.
			newCurrentSharedParametersFileName = this.SharedParametersFileFilenames_m.Pop();
			// An empty entry means no shared parameters file was set when the push happened. The
			// application's filename is then left pointing at the pushed file, and the method
			// returns null instead of a DefinitionFile.
			if (!string.IsNullOrWhiteSpace(newCurrentSharedParametersFileName))
			{
				// Set the Revit Application object to the Shared Params File that was loaded when this command was invoked.
				revitApplication.SharedParametersFilename = newCurrentSharedParametersFileName;

				// Open the file
				definitionFile = revitApplication.OpenSharedParameterFile();
			}

			return definitionFile;
		}

		/// <summary>
		/// Searches every group of the definition file for a parameter with exactly this name.
		/// </summary>
		public ExternalDefinition GetExternalDefinition(DefinitionFile definitionFile, string parameterName)
		{
			ExternalDefinition externalDefinition = null;

			// definitionFile must not be null, because its Groups are read with no check. A null
			// argument fails here with a NullReferenceException.
			foreach (DefinitionGroup definitionGroup in definitionFile.Groups)
			{
				foreach (ExternalDefinition extDef in definitionGroup.Definitions)
				{
					// The comparison is case-sensitive and uses the current culture. The first
					// match in group order wins, so a name that appears in more than one group
					// returns the definition from the earliest group.
					if (extDef.Name.Equals(parameterName, StringComparison.CurrentCulture))
					{
						externalDefinition = extDef;
						break;
					}
				}

				// Breaking out of the inner loop only leaves that group; this check stops the
				// outer loop once a match is found. If no group holds the name, the result is
				// null.
				if (externalDefinition != null)
				{
					break;
				}
			}

			return externalDefinition;
		}

		#endregion Methods
	}
}
