/*
 * Reads a Revit family's type catalog, the '_rfp.csv' file kept beside an '.rfa' file, into a
 * TypeCatalogDS dataset, and writes such a dataset back out as a CSV. The public
 * LoadTypeCatalogData overloads validate their arguments and create the single FamilyFile row.
 * They then hand it to a private LoadTypeCatalogData, which opens a cleaned temporary copy of the
 * CSV as a SpreadsheetGear workbook. That loader parses the header row into ParameterDefinition
 * rows, column 0 into FamilyType rows, and the cells into ParameterValue rows, in that order. Spec
 * and unit strings are mapped to versionless identifiers through DashboardDS lookups built for one
 * Revit version, and a load may be re-parsed once with the other unit scheme (2020 or 2021). Most
 * data problems become TypeCatalogError rows rather than exceptions, and the reading options
 * object is changed in place during a load but put back before the private loader returns.
 */
using System;
using System.Linq;
using System.IO;
using System.Text;
using System.Data;
using System.Collections.Generic;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using SpreadsheetGear;
using TELBEZO.Revit.FileReader;
using TELBEZO.Revit.DashboardData;
using TELBEZO.Revit.DashboardDataFactory;
using TELBEZO.Revit.TypeCatalogData;
using TELBEZO.Util.LoggingTools;

namespace TELBEZO.Revit.TypeCatalogDAL
{

	/// <summary>
	/// Keeps no per-load state beyond the three fields below, so one instance can serve several
	/// loads; everything a load produces lives in the TypeCatalogDS that the call returns.
	/// </summary>
	public class TypeCatalogDALFunctions
	{
		/// <summary>
		/// Revit session used to list the open documents, to open hidden family documents, and to
		/// read the running version number; either constructor sets it.
		/// </summary>
		private Application MyRevitApplication;
		/// <summary>
		/// Reads the Revit version an '.rfa' file was saved with; used to choose the load version
		/// and, in the obsolete save overload, the target version.
		/// </summary>
		private RevitFileReadingFunctions MyRevitFileReadingFunctions;
		/// <summary>
		/// Builds a DashboardDS holding spec, unit and symbol lookups for a given Revit version;
		/// each load, save and conversion builds fresh ones through it.
		/// </summary>
		private DashboardDSFactory MyDashboardDSFactory;

		///<summary>Deprecated 11 September 2019.</summary>
		[Obsolete("This constructor is obsolete, and will be removed in a future version.  Please use another constructor.")]
		public TypeCatalogDALFunctions(string authorizationKey, Application application)
		{
			// The key must pass the Pro access check. A wrong edition and a missing license each
			// throw with the message Common builds, and any other result lets construction go on.
			Common.AccessResult accessResult = Common.CheckTypeCatalogDALProAccess(authorizationKey);
			if (accessResult == Common.AccessResult.NotAllowedWrongEdition)
			{
				throw new Exception(Common.GetAccessErrorMessage(accessResult));
			}
			else if (accessResult == Common.AccessResult.NotAllowedNoLicense)
			{
				throw new Exception(Common.GetAccessErrorMessage(accessResult));
			}

			if (application == null)
			{
				throw new ArgumentNullException("application");
			}
			Common.RubyTransactionForRevitApplication(application);

			MyRevitApplication = application;
			// Both helpers get Common's trace switch, so their tracing follows one shared setting.
			MyRevitFileReadingFunctions = new RevitFileReadingFunctions(Common.MyTraceSwitch);
			MyDashboardDSFactory = new DashboardDSFactory(Common.MyTraceSwitch);
		}

		/// <summary>
		/// Performs the same access check and helper setup as the obsolete constructor and stores
		/// only the application.
		/// </summary>
		public TypeCatalogDALFunctions(string authorizationKey, Document document, Application application)
		{
			Common.AccessResult accessResult = Common.CheckTypeCatalogDALProAccess(authorizationKey);
			if (accessResult == Common.AccessResult.NotAllowedWrongEdition)
			{
				throw new Exception(Common.GetAccessErrorMessage(accessResult));
			}
			else if (accessResult == Common.AccessResult.NotAllowedNoLicense)
			{
				throw new Exception(Common.GetAccessErrorMessage(accessResult));
			}
			Common.RubyTransactionForRevitApplication(application);
			if (application == null)
			{
				throw new ArgumentNullException("application");
			}

			MyRevitApplication = application;
			MyRevitFileReadingFunctions = new RevitFileReadingFunctions(Common.MyTraceSwitch);
			MyDashboardDSFactory = new DashboardDSFactory(Common.MyTraceSwitch);
		}

		/// <summary>
		/// Same load without event logging; every logging step in the loaders is skipped when the
		/// logger is null.
		/// </summary>
		public TypeCatalogDS LoadTypeCatalogData(string fullFamilyFileName, TypeCatalogReadingOptions typeCatalogReadingOptions)
		{
			return LoadTypeCatalogData(fullFamilyFileName, typeCatalogReadingOptions, null);
		}

		/// <summary>
		/// Loads the catalog for the '.rfa' at the given path. A returned dataset always holds
		/// exactly one FamilyFile row, and file-level problems are stored as fatal TypeCatalogError
		/// rows with ErrorsExist set, followed by an early return. Null or blank arguments, and
		/// version failures when the options allow it, throw instead.
		/// </summary>
		public TypeCatalogDS LoadTypeCatalogData(string fullFamilyFileName, TypeCatalogReadingOptions typeCatalogReadingOptions, EventLoggingDSFunctions eventLogger)
		{
			string sourceIdentifier = "LoadTypeCatalogData";
			string msg = string.Empty;

			// Argument errors are logged as fatal before the throw, so the log records them even
			// when the caller catches the exception.
			if (string.IsNullOrWhiteSpace(fullFamilyFileName))
			{
				if (eventLogger != null)
				{
					eventLogger.AddEvent(SeverityLevel.kFatal, "The 'fullFamilyFileName' parameter cannot be null, empty, or consist only of white space characters.", sourceIdentifier);
				}
				throw new ArgumentNullException("fullFamilyFileName");
			}

			if (typeCatalogReadingOptions == null)
			{
				if (eventLogger != null)
				{
					eventLogger.AddEvent(SeverityLevel.kFatal, "The 'typeCatalogReadingOptions' parameter cannot be null.", sourceIdentifier);
				}
				throw new ArgumentNullException("typeCatalogReadingOptions");
			}

			// Version used to tag the FamilyFile row and to choose lookup tables. An explicit
			// override wins. Otherwise the version is read from the file, and 9999 stays in place
			// when the file is missing or unreadable and throwing is not allowed.
			int revitVersionForLoadingData = 9999;
			if (typeCatalogReadingOptions.OverrideLoadingForRevitVersion != null)
			{
				revitVersionForLoadingData = typeCatalogReadingOptions.OverrideLoadingForRevitVersion.Value;
			}
			else
			{
				msg = string.Empty;
				if (System.IO.File.Exists(fullFamilyFileName))
				{
					try
					{
						// GetRevitVersion returns a decimal; the cast drops any fraction, giving
						// the whole version number used everywhere else in this class.
						revitVersionForLoadingData = (int)MyRevitFileReadingFunctions.GetRevitVersion(fullFamilyFileName);

						if (eventLogger != null)
						{
							msg = string.Format("Attempting to load data from the version of the file named '{0}' that corresponds to this version of Revit ({1}).", fullFamilyFileName, revitVersionForLoadingData.ToString());
							eventLogger.AddEvent(SeverityLevel.kInformation, msg, sourceIdentifier);
						}
					}
					catch (Exception exc)
					{
						msg = string.Format("Failed to determine the Revit version of the file named '{0}'.  The exception message says '{1}'.", fullFamilyFileName, exc.Message);

						if (eventLogger != null)
						{
							eventLogger.AddEvent(SeverityLevel.kFatal, msg, sourceIdentifier);
						}

						// When throwing is not allowed, the load continues with the default
						// version and the later steps record their own errors.
						if (typeCatalogReadingOptions.AllowThrowingIndeterminateRevitVersionExceptions == true)
						{
							if (eventLogger != null)
							{
								eventLogger.AddEvent(SeverityLevel.kFatal, msg, sourceIdentifier);
							}
							throw new IndeterminateRevitVersionException(msg);
						}
						else
						{
							if (eventLogger != null)
							{
								msg += "  An attempt will still be made to proceed and load the data, but this might end in failure.";
								eventLogger.AddEvent(SeverityLevel.kWarning, msg, sourceIdentifier);
							}
						}
					}
				}
				else
				{
					// A missing file matters here only for the version choice; the existence check
					// after the dataset is built stores it as a fatal error row.
					msg = string.Format("The file named '{0}' does not exist.", fullFamilyFileName);

					if (typeCatalogReadingOptions.AllowThrowingIndeterminateRevitVersionExceptions == true)
					{
						if (eventLogger != null)
						{
							eventLogger.AddEvent(SeverityLevel.kFatal, msg, sourceIdentifier);
						}
						throw new IndeterminateRevitVersionException(msg);
					}
					else
					{
						if (eventLogger != null)
						{
							msg += "  An attempt will still be made to proceed and load the data, but this might end in failure.";
							eventLogger.AddEvent(SeverityLevel.kWarning, msg, sourceIdentifier);
						}
					}
				}
			}

			TypeCatalogDS typeCatalogData = new TypeCatalogDS();
			// Adds the unique constraints on file name, type name per file, parameter name per
			// file, and value per type and definition pair; rows added by the later steps are
			// checked against them.
			BuildConstraints(typeCatalogData);
			bool errorsExist = false;
			// The flag starts false and is set on the row itself whenever a fatal problem is found
			// later.
			TypeCatalogDS.FamilyFileRow familyFileRow = typeCatalogData.FamilyFile.AddFamilyFileRow(Guid.NewGuid(), fullFamilyFileName, errorsExist, revitVersionForLoadingData);

			// Checked again because the version step may only have logged a warning about the
			// missing file and gone on.
			if (System.IO.File.Exists(fullFamilyFileName) == false)
			{
				msg = string.Format("The specified Revit Family data file '{0}' does not exist.", fullFamilyFileName);
				typeCatalogData.TypeCatalogError.AddTypeCatalogErrorRow(familyFileRow, null, null, null, (int)TypeCatalogErrorType.IsFatalError, msg);
				if (eventLogger != null)
				{
					eventLogger.AddEvent(SeverityLevel.kFatal, msg, sourceIdentifier);
				}
				familyFileRow.ErrorsExist = true;
				// AcceptChanges marks all added rows as unchanged, so callers get a dataset with
				// no pending edits on early returns as well as on the normal one.
				typeCatalogData.AcceptChanges();
				return typeCatalogData;
			}

			string typeCatalogFullFileName = string.Empty;
			try
			{
				// Produces the path with '.rfa' replaced by '_rfp.csv'. A name without the '.rfa'
				// extension makes it throw, and that exception becomes a fatal error row here.
				typeCatalogFullFileName = GetTypeCatalogFullFileName(fullFamilyFileName);
			}
			catch (Exception exc)
			{
				msg = string.Format("Failed to determine the name of the CSV file which contains the Family Type Catalog data.  The exception message says '{0}'.", exc.Message);
				typeCatalogData.TypeCatalogError.AddTypeCatalogErrorRow(familyFileRow, null, null, null, (int)TypeCatalogErrorType.IsFatalError, msg);
				if (eventLogger != null)
				{
					eventLogger.AddEvent(SeverityLevel.kFatal, msg, sourceIdentifier);
				}
				familyFileRow.ErrorsExist = true;
				typeCatalogData.AcceptChanges();
				return typeCatalogData;
			}

			Autodesk.Revit.DB.Document familyDocument = null;
			bool didFamilyFileAlreadyExist = false;
			string fileNameWithoutPath = System.IO.Path.GetFileName(fullFamilyFileName);

			//====  Need to check to see if this fileNameWithoutPath is already opened.  ====//
			if (typeCatalogReadingOptions.ValidateAgainstFamilyFile == true)
			{
				// A document is needed only when validating. An open document with the same file
				// name is reused if its full path also matches, and the same name at a different
				// path ends the load. The file-name test is case-sensitive, while the full-path
				// test ignores case.
				foreach (Autodesk.Revit.DB.Document doc in MyRevitApplication.Documents)
				{
					//this is not deterministic if there are two files with identical names which are opened simultaneously

					if (System.IO.Path.GetFileName(doc.PathName).Equals(fileNameWithoutPath, StringComparison.InvariantCulture))
					{
						//names are the same, now check the full names
						if (fullFamilyFileName.Equals(doc.PathName, StringComparison.InvariantCultureIgnoreCase) == false)
						{
							msg = string.Format("A file is already opened in Revit which has the same name as '{0}', but with a different path.  The file to be opened is '{0}'.  The file that is already opened is '{1}'.", fullFamilyFileName, fileNameWithoutPath);
							typeCatalogData.TypeCatalogError.AddTypeCatalogErrorRow(familyFileRow, null, null, null, (int)TypeCatalogErrorType.IsFatalError, msg);
							if (eventLogger != null)
							{
								eventLogger.AddEvent(SeverityLevel.kFatal, msg, sourceIdentifier);
							}
							familyFileRow.ErrorsExist = true;
							typeCatalogData.AcceptChanges();
							return typeCatalogData;
						}
						else
						{
							// Marks the document as belonging to the Revit session, so the finally
							// block below leaves it open.
							familyDocument = doc;
							didFamilyFileAlreadyExist = true;
						}
					}
				}

				if (familyDocument == null)
				{
					//it must be opened
					decimal currentRevitApplicationVersionNumber = -1;
					// If VersionNumber does not parse, TryParse writes zero, so any positive file
					// version then counts as newer than the running Revit and no open is
					// attempted.
					decimal.TryParse(MyRevitApplication.VersionNumber, out currentRevitApplicationVersionNumber);
					string errorMessage = string.Empty;
					// Revit cannot open a family saved by a newer release, so that case is
					// reported instead of tried. For example, a file tagged 2021 while Revit
					// reports 2020 stops here.
					if (revitVersionForLoadingData > currentRevitApplicationVersionNumber)
					{
						errorMessage = string.Format("The Revit Family data file named '{0}' was created in version '{1}' of Revit, which is a greater version number than the version of Revit currently in use.  Please close this version of Revit, open Revit '{1}', open the Revit Family file '{0}', save the file, close out of Revit '{1}', re-open this version of Revit, and try again.", fullFamilyFileName, revitVersionForLoadingData.ToString());
					}
					else
					{
						try
						{
							if (eventLogger != null)
							{
								msg = string.Format("Attempting to open a hidden instance of the Revit Family 'rfa' file to retrieve schema information from it.  The file is '{0}'.", fullFamilyFileName);
								eventLogger.AddEvent(SeverityLevel.kInformation, msg, sourceIdentifier);
							}
							// Opens the family without showing it; the finally block closes it
							// again after the load.
							familyDocument = MyRevitApplication.OpenDocumentFile(fullFamilyFileName);
						}
						catch (Exception exc)
						{
							errorMessage = string.Format("Unable to open the file '{0}'  The exception message says '{1}'.", fullFamilyFileName, exc.Message);
						}
					}
					// errorMessage stays empty only when the document was opened, so any text in
					// it means the load cannot go on.
					if (string.IsNullOrWhiteSpace(errorMessage) == false)
					{
						typeCatalogData.TypeCatalogError.AddTypeCatalogErrorRow(familyFileRow, null, null, null, (int)TypeCatalogErrorType.IsFatalError, errorMessage);
						if (eventLogger != null)
						{
							eventLogger.AddEvent(SeverityLevel.kFatal, errorMessage, sourceIdentifier);
						}
						familyFileRow.ErrorsExist = true;
						typeCatalogData.AcceptChanges();
						return typeCatalogData;
					}
				}
			}
			// familyDocument is null here whenever validation is off; the private loader requires
			// a document only when ValidateAgainstFamilyFile is true.
			try
			{
				LoadTypeCatalogData(familyDocument, typeCatalogFullFileName, familyFileRow, typeCatalogReadingOptions, eventLogger);
			}
			finally
			{
				// Only a document opened by this method is closed, without saving, and documents
				// the user already had open stay open. A failure to close is ignored, so an
				// exception thrown in this finally block cannot replace one coming from the
				// loader.
				if (typeCatalogReadingOptions.ValidateAgainstFamilyFile == true)
				{
					if (familyDocument != null)
					{
						if (didFamilyFileAlreadyExist == false)
						{
							try
							{
								familyDocument.Close(false);
								familyDocument = null;
							}
							catch
							{
							}
						}
					}
				}
			}

			typeCatalogData.AcceptChanges();
			return typeCatalogData;
		}

		/// <summary>
		/// Same load for an already open family, without event logging.
		/// </summary>
		public TypeCatalogDS LoadTypeCatalogData(Autodesk.Revit.DB.Document openedFamilyDocument, TypeCatalogReadingOptions typeCatalogReadingOptions)
		{
			return LoadTypeCatalogData(openedFamilyDocument, typeCatalogReadingOptions, null);
		}

		/// <summary>
		/// Loads the catalog of a family document already open in Revit, finding the CSV through
		/// the document's PathName. The document is neither opened nor closed here, and it is
		/// checked against the CSV only when the options ask for validation.
		/// </summary>
		public TypeCatalogDS LoadTypeCatalogData(Autodesk.Revit.DB.Document openedFamilyDocument, TypeCatalogReadingOptions typeCatalogReadingOptions, EventLoggingDSFunctions eventLogger)
		{
			string sourceIdentifier = "LoadTypeCatalogData";
			string msg = string.Empty;

			if (openedFamilyDocument == null)
			{
				if (eventLogger != null)
				{
					eventLogger.AddEvent(SeverityLevel.kFatal, "The 'openedFamilyDocument' parameter cannot be null.", sourceIdentifier);
				}
				throw new ArgumentNullException("openedFamilyDocument");
			}

			if (typeCatalogReadingOptions == null)
			{
				if (eventLogger != null)
				{
					eventLogger.AddEvent(SeverityLevel.kFatal, "The 'typeCatalogReadingOptions' parameter cannot be null.", sourceIdentifier);
				}
				throw new ArgumentNullException("typeCatalogReadingOptions");
			}

			TypeCatalogDS typeCatalogData = new TypeCatalogDS();
			BuildConstraints(typeCatalogData);
			// Stays zero when the path does not exist on disk or its version cannot be read, and
			// that zero is stored on the FamilyFile row. The override option does not change this
			// tag, although the parsing step still uses the override.
			decimal lastSavedWithVersionNumber = 0;
			string fullFamilyFileName = openedFamilyDocument.PathName;
			// A document that was never saved has an empty PathName, so this check fails and the
			// version stays zero.
			if (System.IO.File.Exists(fullFamilyFileName) == true)
			{
				try
				{
					lastSavedWithVersionNumber = MyRevitFileReadingFunctions.GetRevitVersion(fullFamilyFileName);

					if (eventLogger != null)
					{
						msg = string.Format("Attempting to load data which corresponds to this open document, created in version '{0}' of Revit.", (int)lastSavedWithVersionNumber);
						eventLogger.AddEvent(SeverityLevel.kInformation, msg, sourceIdentifier);
					}
				}
				catch
				{
				}
			}

			bool errorsExist = false;
			TypeCatalogDS.FamilyFileRow familyFileRow = typeCatalogData.FamilyFile.AddFamilyFileRow(Guid.NewGuid(), openedFamilyDocument.PathName, errorsExist, (int)lastSavedWithVersionNumber);

			string typeCatalogFullFileName = string.Empty;
			try
			{
				// An empty PathName or one without the '.rfa' extension makes this throw, and the
				// exception becomes a fatal error row instead of propagating.
				typeCatalogFullFileName = GetTypeCatalogFullFileName(openedFamilyDocument.PathName);
			}
			catch (Exception exc)
			{
				msg = string.Format("Failed to determine the name of the CSV file which contains the Family Type Catalog data.  The exception message says '{0}'.", exc.Message);
				typeCatalogData.TypeCatalogError.AddTypeCatalogErrorRow(familyFileRow, null, null, null, (int)TypeCatalogErrorType.IsFatalError, msg);
				if (eventLogger != null)
				{
					eventLogger.AddEvent(SeverityLevel.kFatal, msg, sourceIdentifier);
				}
				familyFileRow.ErrorsExist = true;
				typeCatalogData.AcceptChanges();
				return typeCatalogData;
			}

			// Unlike the path overload, exceptions from the private loader reach the caller here;
			// the loader has already put the options back by then.
			LoadTypeCatalogData(openedFamilyDocument, typeCatalogFullFileName, familyFileRow, typeCatalogReadingOptions, eventLogger);
			typeCatalogData.AcceptChanges();
			return typeCatalogData;
		}

		///<summary>Deprecated July 2019.</summary>
		[Obsolete("This method is obsolete.  Please call the overload which takes a saveForRevitVersion argument.")]
		public void SaveTypeCatalogData(TypeCatalogDS typeCatalogData, string fullFileName)
		{
			// -1 means not yet known. For example, saving 'Door.csv' looks for 'Door.rfa' in the
			// same folder, and if that file reads as 2020 the CSV is written for 2020; otherwise
			// the running Revit's version is used.
			int savingForRevitVersion = -1;

			try
			{
				///<summary>
				///	First check to see if an 'rfa' Family File with the same name exists.
				///	if so, default to saving for this version of the 'rfa' Family File.
				///</summary>
				string fullCorrespondingRevitFamilyFileName = System.IO.Path.Combine(
					System.IO.Path.GetDirectoryName(fullFileName),
					System.IO.Path.GetFileNameWithoutExtension(fullFileName) + ".rfa");
				if (System.IO.File.Exists(fullCorrespondingRevitFamilyFileName))
				{
					decimal revitVersionNumber = decimal.MinusOne;
					try
					{
						revitVersionNumber = MyRevitFileReadingFunctions.GetRevitVersion(fullCorrespondingRevitFamilyFileName);
					}
					catch
					{
						///<summary>Don't care.  At this point, set to the current version of Revit.  Don't want to bother with throwing here.</summary>
					}

					// A failed GetRevitVersion leaves -1, which this test rejects, so only a
					// version that was actually read replaces the default.
					if (revitVersionNumber > decimal.MinusOne)
					{
						savingForRevitVersion = (int)revitVersionNumber;
					}
				}
			}
			catch
			{
				///<summary>Don't care.  At this point, set to the current version of Revit.  Don't want to bother with throwing here.</summary>
			}

			///<summary>
			///	If the saving version number is still undetermined (-1),
			///	it means that an 'rfa' Family File with the same name was not found,
			///	so default to saving for the current version of Revit.
			///</summary>
			if ((savingForRevitVersion == -1) &&
				(MyRevitApplication != null) && (string.IsNullOrEmpty(MyRevitApplication.VersionNumber) == false))
			{
				// If VersionNumber does not parse, TryParse writes zero, and the save goes on with
				// zero as the target version.
				int.TryParse(MyRevitApplication.VersionNumber, out savingForRevitVersion);
			}

			SaveTypeCatalogData(typeCatalogData, fullFileName, savingForRevitVersion);
		}

		/// <summary>
		/// Writes the dataset as a type catalog CSV. Row 0 holds 'Name|Spec|Unit' cells from column
		/// 1 on, and each later row holds one family type: its name in column 0 and one value per
		/// definition in column order. Spec and unit strings are translated to those of
		/// savingForRevitVersion when a mapping exists, and the stored text is kept when none does.
		/// </summary>
		public void SaveTypeCatalogData(TypeCatalogDS typeCatalogData, string fullFileName, int savingForRevitVersion)
		{
			if (typeCatalogData == null)
			{
				throw new ArgumentNullException("typeCatalogData");
			}
			else if (string.IsNullOrWhiteSpace(fullFileName))
			{
				throw new ArgumentNullException("fullFileName");
			}
			else if (typeCatalogData.ParameterDefinition.Count == 0)
			{
				// Both checks run before any workbook is made, so no file is written for a catalog
				// with no definitions or no types.
				throw new Exception("Cannot save the Type Catalog CSV since there are no Family Parameter Definitions.  One would assume than when this occurs, the Type Catalog would also be empty.");
			}
			else if (typeCatalogData.FamilyType.Count == 0)
			{
				throw new Exception("Cannot save the Type Catalog CSV since there are no Family Types.  One would assume than when this occurs, the Type Catalog would also be empty.");
			}
			IWorkbook workbook = null;
			try
			{
				// Creates an empty in-memory workbook whose active sheet receives every cell
				// below; nothing reaches the disk until SaveAs at the end.
				workbook = Factory.GetWorkbook();
			}
			catch (Exception exc)
			{
				throw new Exception(string.Format("An exception occurred while trying to instantiate the SpreadsheetGear workbook.  The exception message says '{0}'", exc.Message), exc);
			}

			int columnIndex = 0;
			int rowIndex = 0;

			// The lookups are built for the target version, not the version the data was loaded
			// for. This is how a catalog loaded from one version is written with another version's
			// strings.
			DashboardDS dashboardData = MyDashboardDSFactory.CreateAndPrePopulateDashboardDS(savingForRevitVersion);

			// Header cells follow sorted ColumnIndex order, and columnIndex is incremented before
			// each write, so the cells land in columns 1, 2, 3 and so on even if the stored
			// ColumnIndex values have gaps.
			foreach (TypeCatalogDS.ParameterDefinitionRow row in typeCatalogData.ParameterDefinition.GetRowsSortedByColumnIndex())
			{
				// Starts from the stored spec text and switches to the target version's catalog
				// string when the versionless id maps to one.
				string dataForTab = row.SpecTypeIdText;
				if (row.IsSpecTypeIdVersionlessNull() == false)
				{
					///<summary>
					///	Look up the text that is used in the Family Type Catalog
					///	text file for the target version of Revit.
					///</summary>
					DashboardDS.SpecTypeIdRow specTypeIdRow = dashboardData.SpecTypeId.FindByTypeId(row.SpecTypeIdVersionless);
					if ((specTypeIdRow != null) && (specTypeIdRow.IsTypeCatalogStringNull() == false))
					{
						dataForTab = specTypeIdRow.TypeCatalogString;
					}
				}

				///<summary>
				///	This prevents nulls from being written to the text file,
				///	since nulls become the string "null" instead of empty.
				///</summary>
				if (string.IsNullOrWhiteSpace(dataForTab) == true)
				{
					dataForTab = "NONE";
				}

				// The unit token stays empty when there is neither stored text nor a
				// target-version mapping, and the header cell then ends with a bare '|'.
				string tmpUnitTypeIdToWriteToTextFile = string.Empty;
				if (row.IsUnitTypeIdTextNull() == false)
				{
					tmpUnitTypeIdToWriteToTextFile = row.UnitTypeIdText;
				}

				if (row.IsUnitTypeIdVersionlessNull() == false)
				{
					DashboardDS.UnitTypeIdRow unitTypeIdRow = dashboardData.UnitTypeId.FindByTypeId(row.UnitTypeIdVersionless);
					if ((unitTypeIdRow != null) && (unitTypeIdRow.IsTypeCatalogStringNull() == false))
					{
						tmpUnitTypeIdToWriteToTextFile = unitTypeIdRow.TypeCatalogString;
					}
				}

				columnIndex += 1;
				// For targets before 2018, the angle spec loses its unit token and the
				// element-reference spec is written as 'ElementReferenceType' with no unit. These
				// tests run after the lookups, so they take precedence over them.
				if ((row.IsSpecTypeIdVersionlessNull() == false) && (row.SpecTypeIdVersionless == "autodesk.spec.aec:angleVariable-1.0.0") && (savingForRevitVersion < 2018))
				{
					tmpUnitTypeIdToWriteToTextFile = string.Empty;
				}
				if ((row.IsSpecTypeIdVersionlessNull() == false) && (row.SpecTypeIdVersionless == "autodesk.spec.aec:ref.element") && (savingForRevitVersion < 2018))
				{
					///<summary>Revit 2018 takes, but Revit 2017 and below do not support this.</summary>
					dataForTab = "ElementReferenceType";
					tmpUnitTypeIdToWriteToTextFile = string.Empty;
				}
				// Example: a definition named Width with spec string S and unit string U gives the
				// cell 'Width|S|U', and with no unit it gives 'Width|S|'.
				workbook.ActiveWorksheet.Cells[0, columnIndex].Value = row.Name + "|" + dataForTab + "|" + tmpUnitTypeIdToWriteToTextFile;
			}

			///<summary>Start at 1 to account for the header row.</summary>
			rowIndex = 0;

			// Types are written in sorted RowIndex order on sheet rows 1, 2, 3 and so on, so a
			// stored RowIndex is not itself used as a sheet position.
			foreach (TypeCatalogDS.FamilyTypeRow row in typeCatalogData.FamilyType.GetRowsSortedByRowIndex())
			{
				rowIndex += 1;
				columnIndex = 0;
				workbook.ActiveWorksheet.Cells[rowIndex, columnIndex].Value = row.TypeName;
				columnIndex += 1;
				// Uses the same sorted column order as the header, so each value lands under its
				// own parameter's header.
				foreach (TypeCatalogDS.ParameterDefinitionRow parameterDefinitionRow in typeCatalogData.ParameterDefinition.GetRowsSortedByColumnIndex())
				{
					// A missing value, or a value with neither a number nor text, aborts the whole
					// save with an exception. Because SaveAs has not run yet, no file is written.
					TypeCatalogDS.ParameterValueRow parameterValueRow = typeCatalogData.ParameterValue.FindByFamilyTypeIDParameterDefinitionID(row.ID, parameterDefinitionRow.ID);
					if (parameterValueRow == null)
					{
						throw new Exception(string.Format("Cannot save the CSV file, because the value for the Family Type named '{0}' and the Family Parameter Definition named '{1}' was not found.  This should not have happened.", row.TypeName, parameterDefinitionRow.Name));
					}

					if ((parameterValueRow.IsAsDoubleNull()) && (parameterValueRow.IsAsValueStringNull()))
					{
						throw new Exception(string.Format("Cannot save the CSV file, because both the AsDouble and the AsValueString member variables of the data for Family Type named '{0}' and the Family Parameter Definition named '{1}' are null.", row.TypeName, parameterDefinitionRow.Name));
					}

					// A numeric value takes precedence over text. ToString() with no format uses
					// the current culture, so the decimal separator written follows the machine's
					// settings.
					if (parameterValueRow.IsAsDoubleNull() == false)
					{
						workbook.ActiveWorksheet.Cells[rowIndex, columnIndex].Value = parameterValueRow.AsDouble.ToString();
					}
					else if (parameterValueRow.IsAsValueStringNull() == false)
					{
						workbook.ActiveWorksheet.Cells[rowIndex, columnIndex].Value = parameterValueRow.AsValueString;
					}
					columnIndex += 1;
				}
			}

			///<summary>Saving the workbook one time keeps success/failure 'all-or-nothing'.</summary>
			workbook.SaveAs(fullFileName, FileFormat.CSV);
		}

		/// <summary>
		/// Throws a descriptive message when the document has no path, such as a family never
		/// saved, and otherwise delegates to the string overload.
		/// </summary>
		public string GetTypeCatalogFullFileName(Autodesk.Revit.DB.Document familyDocument)
		{
			if (string.IsNullOrWhiteSpace(familyDocument.PathName))
			{
				throw new Exception("The null, empty, or whitespace string value obtained from the Path Name Property of the Family Document was passed as an argument, which is not allowed.");
			}
			return GetTypeCatalogFullFileName(familyDocument.PathName);
		}

		/// <summary>
		/// Example: 'Door.rfa' becomes 'Door_rfp.csv'. The last four characters are cut off, and
		/// because the extension test ignores case, 'Door.RFA' also gives 'Door_rfp.csv'.
		/// </summary>
		public string GetTypeCatalogFullFileName(string familyFullFileName)
		{
			if (string.IsNullOrWhiteSpace(familyFullFileName))
			{
				throw new ArgumentNullException("familyFullFileName");
			}

			if (familyFullFileName.EndsWith(".rfa", StringComparison.InvariantCultureIgnoreCase) == false)
			{
				throw new Exception(string.Format("The file name '{0}' does not end with the extension 'rfa'.", familyFullFileName));
			}
			return familyFullFileName.Substring(0, familyFullFileName.Length - 4) + "_rfp.csv";
		}

		/// <summary>
		/// Fills the dataset that owns familyFileRow from the CSV. The steps run in a fixed order:
		/// definitions from the header, types from column 0, values, then quote clean-up of type
		/// names. The values step needs both earlier steps, because it reads each cell at a type's
		/// RowIndex and a definition's ColumnIndex.
		/// </summary>
		private void LoadTypeCatalogData(Autodesk.Revit.DB.Document openedFamilyDocument, string fullTypeCatalogFileName, TypeCatalogDS.FamilyFileRow familyFileRow, TypeCatalogReadingOptions typeCatalogReadingOptions, EventLoggingDSFunctions eventLogger)
		{
			string sourceIdentifier = "LoadTypeCatalogDataFromFile";

			if (typeCatalogReadingOptions == null)
			{
				string strError = "The 'typeCatalogReadingOptions' parameter is null.";
				if (eventLogger != null)
				{
					eventLogger.AddEvent(SeverityLevel.kFatal, strError, sourceIdentifier);
				}
				throw new ArgumentNullException("typeCatalogReadingOptions");
			}

			if (string.IsNullOrWhiteSpace(fullTypeCatalogFileName))
			{
				string strError = "The input string full file name of the type catalog file was null, empty, or consisted only of white space characters.";
				if (eventLogger != null)
				{
					eventLogger.AddEvent(SeverityLevel.kFatal, strError, sourceIdentifier);
				}
				throw new ArgumentNullException("fullTypeCatalogFileName");
			}

			if (familyFileRow == null)
			{
				string strError = "The DataRow argument was null.";
				if (eventLogger != null)
				{
					eventLogger.AddEvent(SeverityLevel.kFatal, strError, sourceIdentifier);
				}
				throw new ArgumentNullException("familyFileRow");
			}

			// The document may be null when validation is off; when validation is on, a null
			// document throws.
			if (typeCatalogReadingOptions.ValidateAgainstFamilyFile == true)
			{
				if (openedFamilyDocument == null)
				{
					string strError = "The document argument could not be null, since the caller specified to validate the data against the Family File loaded on-disk.";
					if (eventLogger != null)
					{
						eventLogger.AddEvent(SeverityLevel.kFatal, strError, sourceIdentifier);
					}
					throw new Exception(strError);
				}
			}

			// The row already belongs to a TypeCatalogDS, and every helper gets the dataset back
			// this way instead of taking it as an argument.
			TypeCatalogDS typeCatalogData = (TypeCatalogDS)familyFileRow.Table.DataSet;
			// A missing CSV is stored as a fatal error row and the method returns normally,
			// leaving the caller's dataset with just the file row.
			if (System.IO.File.Exists(fullTypeCatalogFileName) == false)
			{
				string msg = string.Format("The type catalog file named '{0}' does not exist.", fullTypeCatalogFileName);
				typeCatalogData.TypeCatalogError.AddTypeCatalogErrorRow(familyFileRow, null, null, null, (int)TypeCatalogErrorType.IsFatalError, msg);
				if (eventLogger != null)
				{
					eventLogger.AddEvent(SeverityLevel.kFatal, msg, sourceIdentifier);
				}
				return;
			}

			///<summary>Protect against reading "Smart Quotes" or "Curly Quotation Marks" by removing them from a temporary copy of the 'csv' file.</summary>
			string myTypeCatalogAsString = System.IO.File.ReadAllText(fullTypeCatalogFileName);
			// The closing curly quote character is removed from the text read into memory; only
			// the temporary copy receives the edited text, so the original CSV on disk is left as
			// it was.
			myTypeCatalogAsString = myTypeCatalogAsString.Replace("”", string.Empty);
			// This path is written next, opened as the workbook, and deleted either in the catch
			// below or in the finally block.
			string tempCSVFile = System.IO.Path.GetTempFileName() + ".csv";
			System.IO.File.WriteAllText(tempCSVFile, myTypeCatalogAsString);

			IWorkbook workbook = null;
			try
			{
				// If the open fails, a fatal error row is added, the temporary copy is deleted,
				// and the method returns without throwing.
				workbook = Factory.GetWorkbook(tempCSVFile);
			}
			catch (Exception exc)
			{
				string msg = string.Format("Failed to open the family type catalog CSV file '{0}' on disk.  The exception says '{1}'.", fullTypeCatalogFileName, exc.Message);
				typeCatalogData.TypeCatalogError.AddTypeCatalogErrorRow(familyFileRow, null, null, null, (int)TypeCatalogErrorType.IsFatalError, msg);
				if (eventLogger != null)
				{
					eventLogger.AddEvent(SeverityLevel.kFatal, msg, sourceIdentifier);
				}
				try
				{
					File.Delete(tempCSVFile);
				}
				catch { }
				return;
			}

			// Saved so the finally block can undo the override that the auto-upgrade retry sets,
			// leaving the caller's options as they were.
			var originalOverrideLoadingForRevitVersion = typeCatalogReadingOptions.OverrideLoadingForRevitVersion;
			try
			{
				if (eventLogger != null)
				{
					string msg = string.Format("Attempting to load the CSV file named '{0}'.", fullTypeCatalogFileName);
					eventLogger.AddEvent(SeverityLevel.kInformation, msg, sourceIdentifier);
				}

				///<summary>
				///	Keep a copy of the events logged so far, so that the events of a failed
				///	first attempt can be discarded when the data is re-parsed for another
				///	version of Revit.
				///</summary>
				EventLoggingDS originalEvents = null;
				if (eventLogger != null)
				{
					// Copy() duplicates the schema and rows, so events added to the live logger
					// afterward do not reach this snapshot.
					originalEvents = (EventLoggingDS)eventLogger.EventLoggingDS.Copy();
				}

				bool originalRuleToAllowThrowingIncompatibleRevitVersionExceptions = typeCatalogReadingOptions.AllowThrowingIncompatibleRevitVersionExceptions;

				// Throwing is forced on only when no override is set, so the first pass can signal
				// a unit string from the other scheme by throwing, and the catch below turns that
				// into a single retry.
				if (typeCatalogReadingOptions.AttemptAutoUpgradeOrDowngrade == true)
				{
					if (typeCatalogReadingOptions.OverrideLoadingForRevitVersion == null)
					{
						typeCatalogReadingOptions.AllowThrowingIncompatibleRevitVersionExceptions = true;
					}
				}

				try
				{
					if (typeCatalogReadingOptions.ValidateAgainstFamilyFile)
					{
						ProcessWorkbookAndFamilyDocument(workbook, familyFileRow, openedFamilyDocument, eventLogger, typeCatalogReadingOptions);
					}
					else
					{
						ProcessWorkbookAndFamilyDocument(workbook, familyFileRow, null, eventLogger, typeCatalogReadingOptions);
					}
				}
				catch (IncompatibleRevitVersionException exc)
				{
					// The retry happens at most once, because it sets an override and turns
					// throwing off, so the second pass records errors instead of throwing again.
					// Example: a file tagged 2021 whose unit strings use the legacy scheme fails
					// the first pass and is re-parsed with the 2020 lookups.
					if ((typeCatalogReadingOptions.AttemptAutoUpgradeOrDowngrade == true) && (typeCatalogReadingOptions.OverrideLoadingForRevitVersion == null))
					{
						if (eventLogger != null)
						{
							if (originalEvents != null)
							{
								// Events logged by the failed first pass are discarded by
								// replacing the log with the snapshot taken before it.
								eventLogger.EventLoggingDS.Clear();
								eventLogger.EventLoggingDS.Merge(originalEvents);
							}
							string strWarning = string.Format("Attempting to re-parse and auto-upgrade or auto-downgrade units from the disk file created-with Revit Version '{0}' to the Revit Version in use.", familyFileRow.LoadedForRevitVersion);
							eventLogger.AddEvent(SeverityLevel.kWarning, strWarning, sourceIdentifier);
						}

						if (familyFileRow.LoadedForRevitVersion >= 2021)
						{
							typeCatalogReadingOptions.OverrideLoadingForRevitVersion = 2020;
						}
						else
						{
							typeCatalogReadingOptions.OverrideLoadingForRevitVersion = 2021;
						}

						typeCatalogReadingOptions.AllowThrowingIncompatibleRevitVersionExceptions = false;

						if (typeCatalogReadingOptions.ValidateAgainstFamilyFile)
						{
							// The second pass begins by deleting the definitions the first pass
							// added, so definitions are not added twice.
							ProcessWorkbookAndFamilyDocument(workbook, familyFileRow, openedFamilyDocument, eventLogger, typeCatalogReadingOptions);
						}
						else
						{
							ProcessWorkbookAndFamilyDocument(workbook, familyFileRow, null, eventLogger, typeCatalogReadingOptions);
						}
					}
					else
					{
						// The caller's setting is put back on every exit path. The options object
						// is shared and changed in place, so leaving it altered would change later
						// loads. OverrideLoadingForRevitVersion set by the retry is put back in the
						// finally block below.
						typeCatalogReadingOptions.AllowThrowingIncompatibleRevitVersionExceptions = originalRuleToAllowThrowingIncompatibleRevitVersionExceptions;
						throw exc;
					}
				}
				catch
				{
					// Handles exceptions other than IncompatibleRevitVersionException from the
					// first pass. An exception thrown inside the catch block above, including one
					// from the retry, is not caught here and goes straight to the outer catch.
					typeCatalogReadingOptions.AllowThrowingIncompatibleRevitVersionExceptions = originalRuleToAllowThrowingIncompatibleRevitVersionExceptions;
					throw;
				}

				// From here on the caller's throwing option is back in force; only the override
				// may still hold the retry's version until the finally block runs.
				typeCatalogReadingOptions.AllowThrowingIncompatibleRevitVersionExceptions = originalRuleToAllowThrowingIncompatibleRevitVersionExceptions;

				// Types must be read before values, since values are created only for the type
				// rows this step adds.
				ProcessFamilyTypesInWorkbook(workbook, familyFileRow, typeCatalogReadingOptions, eventLogger);

				ProcessFamilyTypeValuesInWorkbook(workbook, familyFileRow, typeCatalogReadingOptions, openedFamilyDocument, eventLogger);

				// Runs after the values are read, so renaming a type here does not change which
				// sheet row its values came from.
				ProcessDoubleQuotesInFamilyTypeNames(familyFileRow, typeCatalogReadingOptions, tempCSVFile, eventLogger);

				if (eventLogger != null)
				{
					string msg = string.Format("Successfully loaded the CSV file named '{0}'.", fullTypeCatalogFileName);
					eventLogger.AddEvent(SeverityLevel.kInformation, msg, sourceIdentifier);
				}
			}
			catch (Exception ex)
			{
				// Each exception that reaches here is logged as fatal and rethrown unchanged; the
				// finally block then restores the override and deletes the temporary file.
				if (eventLogger != null)
				{
					eventLogger.AddEvent(SeverityLevel.kFatal, ex.Message, sourceIdentifier);
				}
				throw;
			}
			finally
			{
				typeCatalogReadingOptions.OverrideLoadingForRevitVersion = originalOverrideLoadingForRevitVersion;
				try
				{
					File.Delete(tempCSVFile);
				}
				catch { }
			}
		}

		/// <summary>
		/// Rebuilds the file line by line with each comma-separated field trimmed of surrounding
		/// white space, and ends every line with a line break. Splitting is done on every comma,
		/// whether or not it sits inside quotes. Example: 'A , B,C' becomes 'A,B,C'.
		/// </summary>
		private string GetSimpleCSVContentFromRevitCSVFormat(string fullTypeCatalogFileName)
		{
			if (string.IsNullOrWhiteSpace(fullTypeCatalogFileName))
			{
				throw new ArgumentNullException("fullTypeCatalogFileName");
			}
			else if (System.IO.File.Exists(fullTypeCatalogFileName) == false)
			{
				throw new System.IO.FileNotFoundException(string.Format("The file {0} was not found.", fullTypeCatalogFileName));
			}

			string[] rows = File.ReadAllLines(fullTypeCatalogFileName);
			StringBuilder resultString = new StringBuilder();
			foreach (string row in rows)
			{
				string[] columns = row.Split(',');
				for (int idxColumn = 0; idxColumn < columns.Length; idxColumn++)
				{
					string rawColumnString = columns[idxColumn].Trim();
					resultString.Append(rawColumnString);
					if (idxColumn < columns.Length - 1)
					{
						resultString.Append(',');
					}
				}
				resultString.AppendLine();
			}
			return resultString.ToString();
		}

		///<summary>
		///	Collapses runs of double quotes in the Family Type names, and re-applies the
		///	duplicate type name handling to the names which result.
		///</summary>
		private void ProcessDoubleQuotesInFamilyTypeNames(TypeCatalogDS.FamilyFileRow familyFileRow, TypeCatalogReadingOptions typeCatalogReadingOptions, string typeCatalogFullFileName, EventLoggingDSFunctions eventLogger)
		{
			string sourceIdentifier = "ProcessDoubleQuotesInFamilyTypeNames";

			if (eventLogger != null)
			{
				string msg = string.Format("Processing double quotes in the Family Type names of the family data file named '{0}'.", familyFileRow.FullFileName);
				eventLogger.AddEvent(SeverityLevel.kInformation, msg, sourceIdentifier);
			}

			// Holds the upper-cased names already kept, so duplicate tests ignore letter case.
			List<string> encounteredFamilyTypeNames = new List<string>();
			string trimmedTypeName = null;
			string correctedTypeName = null;

			foreach (TypeCatalogDS.FamilyTypeRow familyTypeRow in familyFileRow.GetFamilyTypeRows())
			{
				// Names are trimmed before the quotes are collapsed, so the comparisons below
				// always work on trimmed text.
				trimmedTypeName = familyTypeRow.TypeName.Trim();
				correctedTypeName = string.Empty;
				int consecutiveDoubleQuoteCount = 0;

				if ((trimmedTypeName.ToCharArray().Where(character => character.Equals('"')).Count() == 1) && trimmedTypeName.EndsWith("\""))
				{
					///<summary>A single trailing double quote (e.g. inches) is kept as it is.</summary>
					correctedTypeName = trimmedTypeName;
				}
				else
				{
					// Example: 'A""B' becomes 'A"B', '""x""' becomes '"x"', and a lone inner quote
					// as in 'A"B' is dropped, giving 'AB'.
					foreach (char character in trimmedTypeName)
					{
						if (character == '"')
						{
							consecutiveDoubleQuoteCount++;
						}
						else
						{
							AppendCollapsedDoubleQuotes(consecutiveDoubleQuoteCount, ref correctedTypeName);
							correctedTypeName += character.ToString();
							consecutiveDoubleQuoteCount = 0;
						}
					}
					AppendCollapsedDoubleQuotes(consecutiveDoubleQuoteCount, ref correctedTypeName);
				}

				bool processTheTypeName = true;
				// When a collapsed name clashes with an earlier one, it is renumbered or left
				// unchanged according to the options; with neither option set, the collapsed name
				// is still applied.
				if (encounteredFamilyTypeNames.Contains(correctedTypeName.Trim().ToUpperInvariant()))
				{
					if (typeCatalogReadingOptions.AutoIncrementDuplicateTypeNames == true)
					{
						correctedTypeName = ProcessDuplicateFamilyTypeName(correctedTypeName, encounteredFamilyTypeNames);
					}
					else if (typeCatalogReadingOptions.SkipDuplicateTypeNamesThatAreNotAutoincremented == true)
					{
						processTheTypeName = false;
					}
				}

				// When skipping, the row keeps its uncollapsed name, and that name is the one
				// recorded as seen below.
				if ((processTheTypeName == true) && (familyTypeRow.TypeName != correctedTypeName))
				{
					familyTypeRow.TypeName = correctedTypeName;
				}
				// Records the name the row ends up with, so later rows are compared against final
				// names rather than raw ones.
				encounteredFamilyTypeNames.Add(familyTypeRow.TypeName.ToUpperInvariant());
			}

			if (eventLogger != null)
			{
				string msg = "Finished processing double quotes in the Family Type names.";
				eventLogger.AddEvent(SeverityLevel.kInformation, msg, sourceIdentifier);
			}
		}

		///<summary>Every pair of consecutive double quotes becomes a single double quote; a lone double quote is dropped.</summary>
		private void AppendCollapsedDoubleQuotes(int consecutiveDoubleQuoteCount, ref string text)
		{
			// Odd runs longer than one lose their extra quote through integer division: three
			// quotes give one and five give two.
			if ((consecutiveDoubleQuoteCount > 0) && (consecutiveDoubleQuoteCount != 1))
			{
				int numberOfDoubleQuotesToAppend = consecutiveDoubleQuoteCount / 2;
				for (int idxDoubleQuote = 0; idxDoubleQuote < numberOfDoubleQuotesToAppend; idxDoubleQuote++)
				{
					text = text + "\"";
				}
			}
		}

		/// <summary>
		/// Creates one FamilyType row for each non-empty cell in column 0 below the header and
		/// stores the sheet row as RowIndex, so the values step reads the same row. Duplicate
		/// names, compared trimmed and ignoring case, are renumbered, skipped, or flagged on the
		/// earlier row, depending on the options.
		/// </summary>
		private void ProcessFamilyTypesInWorkbook(IWorkbook workbook, TypeCatalogDS.FamilyFileRow familyFileRow, TypeCatalogReadingOptions typeCatalogReadingOptions, EventLoggingDSFunctions eventLogger)
		{
			string sourceIdentifier = "ProcessFamilyTypesInWorkbook";

			if (eventLogger != null)
			{
				string msg = string.Format("Processing Family Type data from the CSV file named '{0}'.", familyFileRow.FullFileName);
				eventLogger.AddEvent(SeverityLevel.kInformation, msg, sourceIdentifier);
			}

			if (workbook == null)
			{
				if (eventLogger != null)
				{
					eventLogger.AddEvent(SeverityLevel.kFatal, "The workbook could not be null.", sourceIdentifier);
				}
				throw new ArgumentNullException("workbook");
			}
			else if (familyFileRow == null)
			{
				if (eventLogger != null)
				{
					eventLogger.AddEvent(SeverityLevel.kFatal, "The TypeCatalogDS.FamilyFileRow argument could not be null.", sourceIdentifier);
				}
				throw new ArgumentNullException("familyFileRow");
			}
			else if (typeCatalogReadingOptions == null)
			{
				if (eventLogger != null)
				{
					eventLogger.AddEvent(SeverityLevel.kFatal, "The 'typeCatalogReadingOptions' parameter cannot be null.", sourceIdentifier);
				}
				throw new ArgumentNullException("typeCatalogReadingOptions");
			}

			TypeCatalogDS typeCatalogData = (TypeCatalogDS)familyFileRow.Table.DataSet;

			List<string> encounteredValidFamilyTypeNames = new List<string>();
			string typeNameFromFile = string.Empty;
			string correctedTypeName = string.Empty;
			bool processTheTypeName = true;
			string tmpMessage = string.Empty;
			TypeCatalogDS.FamilyTypeRow rowToAdd = null;
			bool isDeletedInFile = false;

			//We start at 1, because the first row is the header.
			for (int idxRow = 1; idxRow < workbook.ActiveWorksheet.UsedRange.RowCount; idxRow++)
			{
				IRange dataCell = workbook.ActiveWorksheet.Cells[idxRow, 0];
				// Blank cells in column 0 produce no type and no error.
				if (dataCell.Value != null)
				{
					typeNameFromFile = dataCell.Value.ToString();
					typeNameFromFile = typeNameFromFile.Trim();
					correctedTypeName = typeNameFromFile;
					processTheTypeName = true;
					rowToAdd = null;
					tmpMessage = string.Empty;

					// Only names that were actually added are in the list, so a name skipped
					// earlier does not count as seen.
					if (encounteredValidFamilyTypeNames.Contains(typeNameFromFile.Trim().ToUpperInvariant()))
					{
						tmpMessage = string.Format("The family type name '{0}' was encountered more than once in the Type Catalog (CSV file) at line number {1}.", typeNameFromFile, idxRow);
						if (typeCatalogReadingOptions.AutoIncrementDuplicateTypeNames == true)
						{
							// Example: with 'Door' already seen, a second 'Door' becomes 'Door-1',
							// and a third becomes 'Door-2', because by then the list holds
							// 'DOOR-1'.
							correctedTypeName = ProcessDuplicateFamilyTypeName(typeNameFromFile, encounteredValidFamilyTypeNames);
							tmpMessage += string.Format("  Since the caller enabled automatically incrementing duplicate type names, the user interface will incrementally modify this type name to '{0}' in the type catalog in unmanaged memory of the application.", correctedTypeName);
						}
						else if (typeCatalogReadingOptions.SkipDuplicateTypeNamesThatAreNotAutoincremented == true)
						{
							// In this case rowToAdd stays null, so the message built here is
							// neither stored nor logged.
							processTheTypeName = false;
							tmpMessage += "  Since the caller enabled skipping non-autoincremented duplicate type names, this type name will be effectively ignored (skipped).";
						}
						else
						{
							processTheTypeName = false;
							// No row is added; the warning is attached to the first row with this
							// name, and that row is marked as having errors.
							rowToAdd = familyFileRow.GetFamilyTypeRows().FirstOrDefault(existingRow => existingRow.TypeName.Trim().ToUpperInvariant() == typeNameFromFile.Trim().ToUpperInvariant());
							tmpMessage += "  Since the caller either did not specify to ignore or to autoincrement duplicate family type names, the user interface will, after completing loading, highlight this type name in the Generate Tab in a red background to indicate this problem.";
						}
					}

					if (processTheTypeName == true)
					{
						encounteredValidFamilyTypeNames.Add(correctedTypeName.Trim().ToUpperInvariant());
						// The type's sheet row is stored as its RowIndex, and isDeletedInFile is
						// always false for rows added here.
						rowToAdd = typeCatalogData.FamilyType.AddFamilyTypeRow(Guid.NewGuid(), familyFileRow, correctedTypeName, idxRow, isDeletedInFile);
					}

					if ((string.IsNullOrWhiteSpace(tmpMessage) == false) && (rowToAdd != null))
					{
						typeCatalogData.TypeCatalogError.AddTypeCatalogErrorRow(familyFileRow, rowToAdd, null, null, (int)TypeCatalogErrorType.IsNonFatal, tmpMessage);
						if (eventLogger != null)
						{
							eventLogger.AddEvent(SeverityLevel.kWarning, tmpMessage, sourceIdentifier);
						}
						rowToAdd.ErrorsExist = true;
					}
				}
			}

			if (eventLogger != null)
			{
				string msg = string.Format("Added {0} Family Type rows to the DataSet from the CSV file.", typeCatalogData.FamilyType.Count);
				eventLogger.AddEvent(SeverityLevel.kInformation, msg, sourceIdentifier);
			}
		}

		/// <summary>
		/// Returns a replacement name for a duplicate type name. The list holds upper-cased names,
		/// so each candidate is upper-cased before the lookup, while the returned name keeps the
		/// original letter case and is trimmed.
		/// </summary>
		private string ProcessDuplicateFamilyTypeName(string originalTypeName, List<string> encounteredValidFamilyTypeNames)
		{
			if (string.IsNullOrWhiteSpace(originalTypeName))
			{
				throw new ArgumentNullException("originalTypeName");
			}

			if (encounteredValidFamilyTypeNames == null)
			{
				throw new ArgumentNullException("encounteredValidFamilyTypeNames");
			}

			// The "-n" suffix is used only when no earlier name has the form "Name (n)".
			int dashSuffix = 1;
			// Example: with 'DOOR-1' seen, 'Door' tries 'DOOR-1', then 'DOOR-2', and settles on
			// 'Door-2'.
			while (encounteredValidFamilyTypeNames.Contains((originalTypeName.Trim() + "-" + dashSuffix.ToString()).ToUpperInvariant()))
			{
				dashSuffix++;
			}
			string theNewNoConflictingName = originalTypeName.Trim() + "-" + dashSuffix.ToString();
			int? encounteredMaxExistingNumberWhereRevitUsesParenthesesToIndicateInsertNumber = null;
			// Prefix to look for, upper-cased to match the stored names and including the space
			// and opening parenthesis.
			string originalTypeNameUpperCase = originalTypeName.ToUpperInvariant() + " (";
			int numberInParenthesesFromEntryInFamilyTable = 0;
			int currentIncrementationValue = 1;
			foreach (string typeName in encounteredValidFamilyTypeNames)
			{
				//if part of the type name is the original name + (<number>);
				//Where Revit has done this, we need to detect it:
				if (typeName.ToUpperInvariant().StartsWith(originalTypeNameUpperCase) && (int.TryParse(typeName.Substring(originalTypeNameUpperCase.Length).TrimEnd(')'), out numberInParenthesesFromEntryInFamilyTable) == true))
				{
					if (encounteredMaxExistingNumberWhereRevitUsesParenthesesToIndicateInsertNumber != null)
					{
						///<summary>Take the greater of the two.</summary>
						if (numberInParenthesesFromEntryInFamilyTable > encounteredMaxExistingNumberWhereRevitUsesParenthesesToIndicateInsertNumber)
						{
							encounteredMaxExistingNumberWhereRevitUsesParenthesesToIndicateInsertNumber = numberInParenthesesFromEntryInFamilyTable;
						}
					}
					else
					{
						encounteredMaxExistingNumberWhereRevitUsesParenthesesToIndicateInsertNumber = numberInParenthesesFromEntryInFamilyTable;
					}
				}
			}

			if (encounteredMaxExistingNumberWhereRevitUsesParenthesesToIndicateInsertNumber != null)
			{
				// Example: a largest number of 5 gives 'Wall (6)', and the dash candidate built
				// above is then discarded.
				currentIncrementationValue = encounteredMaxExistingNumberWhereRevitUsesParenthesesToIndicateInsertNumber.Value + 1;
				theNewNoConflictingName = originalTypeName.Trim() + " (" + currentIncrementationValue.ToString() + ")";
			}

			return theNewNoConflictingName;
		}

		/// <summary>
		/// Rebuilds the ParameterDefinition rows from the header row. Each header from column 1 on
		/// is split into a name, a spec string and a unit string, and those strings are mapped to
		/// versionless ids through the lookups for the chosen version. When a document is given,
		/// each definition is then checked against the family's own parameter. Most problems become
		/// error rows, but an empty header cell throws, and a unit string known only to the other
		/// scheme throws IncompatibleRevitVersionException when the options allow it.
		/// </summary>
		private void ProcessWorkbookAndFamilyDocument(IWorkbook workbook, TypeCatalogDS.FamilyFileRow familyFileRow, Autodesk.Revit.DB.Document openedFamilyDocument, EventLoggingDSFunctions eventLogger, TypeCatalogReadingOptions typeCatalogReadingOptions)
		{
			string sourceIdentifier = "ProcessWorkbookAndFamilyDocument";
			string messageToDisplay = string.Empty;
			string parameterNameRaw = string.Empty;
			string specTypeIdTextRaw = string.Empty;
			string unitTypeIdTextRaw = string.Empty;
			int headerErrorCount = 0;
			bool errorsExist = false;
			TypeCatalogDS.ParameterDefinitionRow row1 = null;
			DashboardDS.SpecTypeIdRow specTypeIdRow = null;
			DashboardDS.UnitTypeIdRow unitTypeIdRow = null;
			string symbolTypeIdSymbol = string.Empty;
			bool symbolTypeIdSymbolIsPrefixed = false;
			List<DashboardDS.SymbolTypeIdRow> symbolTypeIdListing = null;
			DashboardDS.SymbolTypeIdRow symbolTypeIdListingRow = null;
			bool parameterDataTypeNotCorrespondingProperly = false;

			TypeCatalogDS typeCatalogData = (TypeCatalogDS)familyFileRow.Table.DataSet;
			// Existing definitions are removed first so a retry starts from an empty table. Going
			// backwards keeps the indexes valid while rows are deleted, and AcceptChanges then
			// drops any rows still marked as deleted.
			for (int idxFamilyParameterDefinitions = typeCatalogData.ParameterDefinition.Count - 1; idxFamilyParameterDefinitions >= 0; idxFamilyParameterDefinitions--)
			{
				row1 = typeCatalogData.ParameterDefinition[idxFamilyParameterDefinitions];
				row1.Delete();
			}
			typeCatalogData.ParameterDefinition.AcceptChanges();
			row1 = null;

			int revitVersionToUseForDataLookups = -1;

			// The override, whether set by the caller or by the retry, decides which version's
			// strings are recognized; otherwise the version tagged on the FamilyFile row is used.
			if (typeCatalogReadingOptions.OverrideLoadingForRevitVersion != null)
			{
				revitVersionToUseForDataLookups = typeCatalogReadingOptions.OverrideLoadingForRevitVersion.Value;
			}
			else
			{
				revitVersionToUseForDataLookups = familyFileRow.LoadedForRevitVersion;
			}

			#region Choose dashboardData to pre-populate mappings to spec and unit type ids based on the version to load as

			// Two lookups are built per parse: one for the chosen version, and one for the other
			// unit scheme that is used only to tell whether an unrecognized unit string belongs to
			// that scheme.
			DashboardDS dashboardData = MyDashboardDSFactory.CreateAndPrePopulateDashboardDS(revitVersionToUseForDataLookups);

			///<summary>
			///	This other version is used to recognize unit identifiers of the other
			///	units scheme.  Revit 2020 and below used the legacy unit identifiers,
			///	whereas Revit 2021 and above use the new unit identifiers.  So, if the
			///	Revit version for which the Type Catalog will be loaded is 2021 or above,
			///	2020 is used here, and if it is 2020 or below, 2021 is used here.
			///</summary>
			DashboardDS dashboardDataWithLegacyIdentifiersIfRevit2021OrAbove = null;
			if (revitVersionToUseForDataLookups >= 2021)
			{
				dashboardDataWithLegacyIdentifiersIfRevit2021OrAbove = MyDashboardDSFactory.CreateAndPrePopulateDashboardDS(2020);
			}
			else
			{
				dashboardDataWithLegacyIdentifiersIfRevit2021OrAbove = MyDashboardDSFactory.CreateAndPrePopulateDashboardDS(2021);
			}

			#endregion

			string dataRawAboutParameter = string.Empty;

			if (eventLogger != null)
			{
				string msg = string.Format("Processing Family Parameter Definitions from the family data file named '{0}'.", familyFileRow.FullFileName);
				eventLogger.AddEvent(SeverityLevel.kInformation, msg, sourceIdentifier);
			}

			//We start at 1 because the first column holds the Family Type names
			for (int idxColumn = 1; idxColumn < workbook.ActiveWorksheet.UsedRange.ColumnCount; idxColumn++)
			{
				// All per-column state is reset so nothing found for the previous column carries
				// over to this one.
				headerErrorCount = 0;
				row1 = null;
				specTypeIdRow = null;
				unitTypeIdRow = null;
				messageToDisplay = string.Empty;
				parameterNameRaw = string.Empty;
				specTypeIdTextRaw = string.Empty;
				unitTypeIdTextRaw = string.Empty;
				symbolTypeIdSymbol = string.Empty;
				symbolTypeIdSymbolIsPrefixed = false;
				symbolTypeIdListing = null;
				symbolTypeIdListingRow = null;
				parameterDataTypeNotCorrespondingProperly = false;

				///<summary>
				///	The headers for all columns come from the first (index zero) row.
				///</summary>
				dataRawAboutParameter = (string)workbook.ActiveWorksheet.Cells[0, idxColumn].Value;
				// An empty header aborts the whole parse with an exception, unlike other header
				// problems, which become error rows.
				if (dataRawAboutParameter == null)
				{
					string strError = "The header cell of a column in the Type Catalog was empty.";
					if (eventLogger != null)
					{
						eventLogger.AddEvent(SeverityLevel.kFatal, strError, sourceIdentifier);
					}
					throw new Exception(strError);
				}
				dataRawAboutParameter = dataRawAboutParameter.Trim();

				// On a malformed header the parser stores its own error row and leaves the missing
				// tokens empty, and the checks below then report those tokens again at the
				// definition level.
				ParseParameterDefinitionHeader(familyFileRow, dataRawAboutParameter, idxColumn, eventLogger, out parameterNameRaw, out specTypeIdTextRaw, out unitTypeIdTextRaw, out headerErrorCount);

				// Without a name no definition row is created, so this column's values are never
				// read.
				if (string.IsNullOrWhiteSpace(parameterNameRaw))
				{
					messageToDisplay = string.Format("The Family Parameter Definition name could not be determined for column number {0} with the header '{1}'.", idxColumn.ToString(), dataRawAboutParameter);
					typeCatalogData.TypeCatalogError.AddTypeCatalogErrorRow(familyFileRow, null, null, null, (int)TypeCatalogErrorType.IsFatalError, messageToDisplay);
					if (eventLogger != null)
					{
						eventLogger.AddEvent(SeverityLevel.kFatal, messageToDisplay, sourceIdentifier);
					}
				}
				else
				{
					errorsExist = false;
					// The ColumnIndex stored here is the sheet column that
					// ProcessFamilyTypeValuesInWorkbook later uses to read this parameter's cells.
					row1 = typeCatalogData.ParameterDefinition.AddParameterDefinitionRow(Guid.NewGuid(), familyFileRow, dataRawAboutParameter, parameterNameRaw, idxColumn, int.MinValue, null, int.MinValue, null, null, false, errorsExist, null, specTypeIdTextRaw, null, unitTypeIdTextRaw, null, symbolTypeIdSymbol, symbolTypeIdSymbolIsPrefixed);

					if (string.IsNullOrWhiteSpace(specTypeIdTextRaw))
					{
						messageToDisplay = string.Format("The Family Type Catalog Spec Type String (which is the second token after '|' in the header where the first token is the Family Parameter Definition name) was empty for column number {0} with the header '{1}'.", idxColumn.ToString(), dataRawAboutParameter);
						typeCatalogData.TypeCatalogError.AddTypeCatalogErrorRow(familyFileRow, null, row1, null, (int)TypeCatalogErrorType.IsFatalError, messageToDisplay);
						if (eventLogger != null)
						{
							eventLogger.AddEvent(SeverityLevel.kFatal, messageToDisplay, sourceIdentifier);
						}
						row1.ErrorsExist = true;
					}
					else
					{
						// Looks up the catalog string for the version in use; a miss leaves
						// specTypeIdRow null, which the next block handles.
						specTypeIdRow = dashboardData.SpecTypeId.FindByTypeCatalogString(specTypeIdTextRaw);
					}

					if (specTypeIdRow == null)
					{
						row1.SetSpecTypeIdVersionlessNull();
						// 'NONE', in any letter case, is accepted without an error; it is what the
						// save writes when a definition has no spec string.
						if (specTypeIdTextRaw.ToUpperInvariant() != "NONE")
						{
							messageToDisplay = string.Format("The Family Type Catalog Spec Type String (which is the second token after '|' in the header where the first token is the Family Parameter Definition name) in column number {0} with the header '{1}' was not recognized by the current version of this Tool at runtime.", idxColumn.ToString(), dataRawAboutParameter);
							typeCatalogData.TypeCatalogError.AddTypeCatalogErrorRow(familyFileRow, null, row1, null, (int)TypeCatalogErrorType.IsFatalError, messageToDisplay);
							if (eventLogger != null)
							{
								eventLogger.AddEvent(SeverityLevel.kFatal, messageToDisplay, sourceIdentifier);
							}
							row1.ErrorsExist = true;
						}
					}
					else
					{
						row1.SpecTypeIdVersionless = specTypeIdRow.TypeId;
					}

					// The symbol fields start null and are filled only when the unit maps to a row
					// with at least one symbol.
					row1.SetSymbolTypeIdSymbolNull();
					row1.SetSymbolTypeIdSymbolIsPrefixedNull();

					if (string.IsNullOrWhiteSpace(unitTypeIdTextRaw))
					{
						row1.SetUnitTypeIdVersionlessNull();
						row1.SetUnitTypeIdTextNull();
					}
					else
					{
						unitTypeIdRow = dashboardData.UnitTypeId.FindByTypeCatalogString(unitTypeIdTextRaw);
						if (unitTypeIdRow == null)
						{
							row1.SetUnitTypeIdVersionlessNull();
							messageToDisplay = string.Format("The Family Type Catalog Unit Type String (which is the third token after '|' in the header where the first token is the Family Parameter Definition name) in column number {0} with the header '{1}' was not recognized by the current version of this Tool at runtime.", idxColumn.ToString(), dataRawAboutParameter);

							///<summary>
							///	The Unit Type String might belong to the other units scheme of Revit
							///	(before or after the unit changes of Revit 2021).
							///</summary>
							DashboardDS.DisplayUnitTypeRow legacyDisplayUnitTypeRow = dashboardDataWithLegacyIdentifiersIfRevit2021OrAbove.DisplayUnitType.FindByTypeCatalogString(unitTypeIdTextRaw);
							// Being found in the other scheme only adds a note to the message; the
							// fatal error row is still recorded below.
							if (legacyDisplayUnitTypeRow != null)
							{
								messageToDisplay += string.Format(" However, it was recognized by Revit version {0} Family files.", familyFileRow.LoadedForRevitVersion);
							}

							typeCatalogData.TypeCatalogError.AddTypeCatalogErrorRow(familyFileRow, null, row1, null, (int)TypeCatalogErrorType.IsFatalError, messageToDisplay);
							if (eventLogger != null)
							{
								eventLogger.AddEvent(SeverityLevel.kFatal, messageToDisplay, sourceIdentifier);
							}
							row1.ErrorsExist = true;

							// Throwing needs all three: a match in the other scheme, throwing
							// enabled, and no override. The private loader enables throwing for
							// the first pass of an auto upgrade, so this throw is what starts the
							// retry.
							if ((legacyDisplayUnitTypeRow != null) && (typeCatalogReadingOptions.AllowThrowingIncompatibleRevitVersionExceptions == true))
							{
								if (typeCatalogReadingOptions.OverrideLoadingForRevitVersion == null)
								{
									throw new IncompatibleRevitVersionException(messageToDisplay, familyFileRow.LoadedForRevitVersion);
								}
							}
						}
						else
						{
							row1.UnitTypeIdVersionless = unitTypeIdRow.TypeId;

							///<summary>Only the first (topmost) Symbol Type Id of the Unit Type is used.</summary>
							symbolTypeIdListing = unitTypeIdRow.GetSymbolTypeIdRows();
							if ((symbolTypeIdListing != null) && (symbolTypeIdListing.Count > 0))
							{
								symbolTypeIdListingRow = symbolTypeIdListing[0];
								row1.SymbolTypeIdVersionless = symbolTypeIdListingRow.TypeId;
								row1.SymbolTypeIdSymbol = symbolTypeIdListingRow.Symbol;
								row1.SymbolTypeIdSymbolIsPrefixed = symbolTypeIdListingRow.IsPrefixed;
							}
						}
					}

					#region Perform per-parameter validation of data types against the Family Document

					if (openedFamilyDocument != null)
					{
						// Validation can only add errors: a failed check sets ErrorsExist, but a
						// passing check never clears errors found above.
						parameterDataTypeNotCorrespondingProperly = !PerformPerParameterValidationAgainstFamilyFileDocument(row1, dashboardData, openedFamilyDocument);
						if (row1.ErrorsExist == false)
						{
							row1.ErrorsExist = parameterDataTypeNotCorrespondingProperly;
						}
					}

					#endregion
				}
			}

			if (eventLogger != null)
			{
				string msg = string.Format("Added {0} Family Parameter Definition rows to the DataSet from the family data file.", typeCatalogData.ParameterDefinition.Count);
				eventLogger.AddEvent(SeverityLevel.kInformation, msg, sourceIdentifier);
			}
		}

		/// <summary>
		/// Returns true when the definition agrees with the family's own parameter, or when nothing
		/// can be compared, and false when the parameter is missing or its data type or unit
		/// disagrees. Each false result stores a fatal error row, except the missing-parameter
		/// case, which stores a non-fatal one.
		/// </summary>
		private bool PerformPerParameterValidationAgainstFamilyFileDocument(TypeCatalogDS.ParameterDefinitionRow rowFamilyParameterDefinition, DashboardDS dashboardData, Autodesk.Revit.DB.Document openedFamilyDocument)
		{
			if (rowFamilyParameterDefinition == null)
			{
				throw new ArgumentNullException("rowFamilyParameterDefinition");
			}
			else if (dashboardData == null)
			{
				throw new ArgumentNullException("dashboardData");
			}
			else if (openedFamilyDocument == null)
			{
				throw new ArgumentNullException("openedFamilyDocument");
			}
			else if (openedFamilyDocument.IsFamilyDocument == false)
			{
				throw new Exception("The document passed is not a family document");
			}

			TypeCatalogDS typeCatalogData = (TypeCatalogDS)rowFamilyParameterDefinition.Table.DataSet;

			bool doNotSkipInSubsequentLogic = true;
			string messageToDisplay = string.Empty;
			DashboardDS.SpecTypeIdRow matchingSpecTypeIdRow = null;
			DashboardDS.UnitTypeIdRow matchingUnitTypeIdRow = null;

			Autodesk.Revit.DB.FamilyParameter parameterFromProject = null;

			try
			{
				// Looks the parameter up by name; any exception is treated the same as not found.
				parameterFromProject = openedFamilyDocument.FamilyManager.get_Parameter(rowFamilyParameterDefinition.Name);
			}
			catch
			{
			}

			if (parameterFromProject == null)
			{
				messageToDisplay = string.Format("The input Comma Separated Values (CSV) file contained a family parameter definition column {0}, which was not recognized by the current version of Autodesk Revit at runtime in the input Family File (RFA).", rowFamilyParameterDefinition.Name);
				typeCatalogData.TypeCatalogError.AddTypeCatalogErrorRow(rowFamilyParameterDefinition.FamilyFileRow, null, rowFamilyParameterDefinition, null, (int)TypeCatalogErrorType.IsNonFatal, messageToDisplay);
				return false;
			}

			// A definition whose spec string was 'NONE' or was not recognized has no versionless
			// spec, so there is nothing to compare and it passes.
			if (rowFamilyParameterDefinition.IsSpecTypeIdVersionlessNull() == true)
			{
				return doNotSkipInSubsequentLogic;
			}

			Autodesk.Revit.DB.ForgeTypeId foundSpecTypeIdForceType = null;
			try
			{
				foundSpecTypeIdForceType = parameterFromProject.Definition.GetDataType();
			}
			catch (Exception exc)
			{
				messageToDisplay = string.Format("The input Comma Separated Values (CSV) file contained a family parameter definition column {0}, which was recognized by the current version of Autodesk Revit at runtime in the input Family File (RFA), but its data type could not be determined.  The exception message says '{1}'.", rowFamilyParameterDefinition.Name, exc.Message);
				typeCatalogData.TypeCatalogError.AddTypeCatalogErrorRow(rowFamilyParameterDefinition.FamilyFileRow, null, rowFamilyParameterDefinition, null, (int)TypeCatalogErrorType.IsFatalError, messageToDisplay);
				doNotSkipInSubsequentLogic = false;
			}

			if (foundSpecTypeIdForceType == null)
			{
				return doNotSkipInSubsequentLogic;
			}

			// The data type's id carries a version suffix, and removing it lets the id match the
			// versionless TypeId keys of the lookup table.
			string typeWithoutVersionNumber = ForgeUtils.GetForgeTypeIDWithoutVersionNumber(foundSpecTypeIdForceType.TypeId);
			DashboardDS.SpecTypeIdRow determinedRowSpecTypeId = dashboardData.SpecTypeId.FindByTypeId(typeWithoutVersionNumber);

			if (determinedRowSpecTypeId == null)
			{
				messageToDisplay = string.Format("The input Comma Separated Values (CSV) file contained a family parameter definition column {0}, which was recognized by the current version of Autodesk Revit at runtime in the input Family File (RFA), but the Revit unique reference identifier in the corresponding 'rfa' file, '{1}', was not found in the data type lookup.", rowFamilyParameterDefinition.Name, typeWithoutVersionNumber);
				typeCatalogData.TypeCatalogError.AddTypeCatalogErrorRow(rowFamilyParameterDefinition.FamilyFileRow, null, rowFamilyParameterDefinition, null, (int)TypeCatalogErrorType.IsFatalError, messageToDisplay);
				doNotSkipInSubsequentLogic = false;
				return doNotSkipInSubsequentLogic;
			}

			// The ids are compared ignoring letter case.
			if (determinedRowSpecTypeId.TypeId.Equals(rowFamilyParameterDefinition.SpecTypeIdVersionless, StringComparison.InvariantCultureIgnoreCase))
			{
				matchingSpecTypeIdRow = determinedRowSpecTypeId;
			}

			if (matchingSpecTypeIdRow == null)
			{
				messageToDisplay = string.Format("The input Comma Separated Values (CSV) file declared the Unit Type String '{0}' for the Family Parameter Definition '{2}', but the data type of this Family Parameter Definition in the 'rfa' Family File is '{1}', which does not match the Spec Type String declared in the CSV file.  Either the CSV input file must be changed, or the Family Parameter Definition in the 'rfa' Family File must be changed.", rowFamilyParameterDefinition.UnitTypeText, determinedRowSpecTypeId.DisplayName, rowFamilyParameterDefinition.Name);
				typeCatalogData.TypeCatalogError.AddTypeCatalogErrorRow(rowFamilyParameterDefinition.FamilyFileRow, null, rowFamilyParameterDefinition, null, (int)TypeCatalogErrorType.IsFatalError, messageToDisplay);
				doNotSkipInSubsequentLogic = false;
			}
			else if (rowFamilyParameterDefinition.IsUnitTypeIdVersionlessNull() == false)
			{
				// The unit must be one of those the lookup lists for this spec; a definition with
				// no unit skips this check.
				foreach (DashboardDS.UnitTypeIdRow row2 in matchingSpecTypeIdRow.GetUnitTypeIdRows())
				{
					if (row2.TypeId == rowFamilyParameterDefinition.UnitTypeIdVersionless)
					{
						matchingUnitTypeIdRow = row2;
						break;
					}
				}

				if (matchingUnitTypeIdRow == null)
				{
					string strUnitTypeString = "null";
					if (rowFamilyParameterDefinition.IsUnitTypeIdVersionlessNull() == false)
					{
						strUnitTypeString = rowFamilyParameterDefinition.UnitTypeIdVersionless;
					}
					messageToDisplay = string.Format("The input Comma Separated Values (CSV) file declared the Unit Type String '{0}' for the Family Parameter Definition '{1}', but this Unit Type is not one of the Unit Types allowed for the Spec Type '{2}'.  Either the CSV input file must be changed, or the Family Parameter Definition in the 'rfa' Family File must be changed.", strUnitTypeString, rowFamilyParameterDefinition.Name, rowFamilyParameterDefinition.SpecTypeIdVersionless);
					typeCatalogData.TypeCatalogError.AddTypeCatalogErrorRow(rowFamilyParameterDefinition.FamilyFileRow, null, rowFamilyParameterDefinition, null, (int)TypeCatalogErrorType.IsFatalError, messageToDisplay);
					doNotSkipInSubsequentLogic = false;
				}
			}
			return doNotSkipInSubsequentLogic;
		}

		///<summary>
		///	Splits a column header of the form 'Name|SpecTypeString|UnitTypeString' into its three tokens.
		///</summary>
		private void ParseParameterDefinitionHeader(TypeCatalogDS.FamilyFileRow familyFileRow, string headerText, int columnIndex, EventLoggingDSFunctions eventLogger, out string parameterName, out string specTypeIdText, out string unitTypeIdText, out int errorCount)
		{
			string sourceIdentifier = "ParseParameterDefinitionHeader";
			parameterName = string.Empty;
			specTypeIdText = string.Empty;
			unitTypeIdText = string.Empty;
			errorCount = 0;
			string msg = string.Empty;
			TypeCatalogDS typeCatalogData = (TypeCatalogDS)familyFileRow.Table.DataSet;

			if (string.IsNullOrWhiteSpace(headerText))
			{
				msg = string.Format("The header of column number {0} in the Type Catalog was null, empty, or consisted only of white space characters.", columnIndex.ToString());
				if (eventLogger != null)
				{
					eventLogger.AddEvent(SeverityLevel.kFatal, msg, sourceIdentifier);
				}
				typeCatalogData.TypeCatalogError.AddTypeCatalogErrorRow(familyFileRow, null, null, null, (int)TypeCatalogErrorType.IsFatalError, msg);
				errorCount = errorCount + 1;
				return;
			}

			try
			{
				// Example: 'Width|S|U' gives the name 'Width', the spec 'S' and the unit 'U', and
				// 'Width|S|' gives an empty unit. Everything after the second separator becomes
				// the unit, so 'A|B|C|D' gives 'C|D', but a header ending in '|' always gets an
				// empty unit.
				int separatorIndex = headerText.IndexOf("|");
				string remainder = string.Empty;
				if (separatorIndex >= 0)
				{
					parameterName = headerText.Substring(0, separatorIndex);
					remainder = headerText.Substring(separatorIndex + "|".Length);
					separatorIndex = remainder.IndexOf("|");
					if (separatorIndex >= 0)
					{
						specTypeIdText = remainder.Substring(0, separatorIndex);
						if (headerText.EndsWith("|"))
						{
							remainder = string.Empty;
						}
						else
						{
							remainder = remainder.Substring(separatorIndex + "|".Length);
						}
						unitTypeIdText = remainder;
					}
					else
					{
						// Only a name and a spec were found. The name is still returned, so the
						// caller creates a definition and then reports its empty spec string.
						msg = string.Format("The second '{0}' separator between the Spec Type String and the Unit Type String was not found in the header '{1}' of column number {2}.", "|", headerText, columnIndex.ToString());
						if (eventLogger != null)
						{
							eventLogger.AddEvent(SeverityLevel.kFatal, msg, sourceIdentifier);
						}
						typeCatalogData.TypeCatalogError.AddTypeCatalogErrorRow(familyFileRow, null, null, null, (int)TypeCatalogErrorType.IsFatalError, msg);
						errorCount = errorCount + 1;
					}
				}
				else
				{
					// With no separator at all the name stays empty, and the caller then skips
					// this column with its own fatal error.
					msg = string.Format("The '{0}' separator after the Family Parameter Definition name was not found in the header '{1}' of column number {2}.", "|", headerText, columnIndex.ToString());
					if (eventLogger != null)
					{
						eventLogger.AddEvent(SeverityLevel.kFatal, msg, sourceIdentifier);
					}
					typeCatalogData.TypeCatalogError.AddTypeCatalogErrorRow(familyFileRow, null, null, null, (int)TypeCatalogErrorType.IsFatalError, msg);
					errorCount = errorCount + 1;
				}
			}
			catch (Exception exc)
			{
				msg = string.Format("Failed to parse the header '{0}' of column number {1}.  The exception message says '{2}'.", headerText, columnIndex.ToString(), exc.Message);
				if (eventLogger != null)
				{
					eventLogger.AddEvent(SeverityLevel.kFatal, msg, sourceIdentifier);
				}
				typeCatalogData.TypeCatalogError.AddTypeCatalogErrorRow(familyFileRow, null, null, null, (int)TypeCatalogErrorType.IsFatalError, msg);
				errorCount = errorCount + 1;
			}
		}

		/// <summary>
		/// Creates one ParameterValue row for every pair of a type returned by GetValidRows and a
		/// definition, reading the cell at the type's RowIndex and the definition's ColumnIndex.
		/// Text that parses as a double is kept as a number and as a display string with the unit
		/// symbol attached. Other text is kept only as text, and a blank cell leaves both fields
		/// null.
		/// </summary>
		private void ProcessFamilyTypeValuesInWorkbook(IWorkbook workbook, TypeCatalogDS.FamilyFileRow familyFileRow, TypeCatalogReadingOptions typeCatalogReadingOptions, Autodesk.Revit.DB.Document openedFamilyDocument, EventLoggingDSFunctions eventLogger)
		{
			string sourceIdentifier = "ProcessFamilyTypeValuesInWorkbook";
			TypeCatalogDS typeCatalogData = (TypeCatalogDS)familyFileRow.Table.DataSet;
			int rowIndex = int.MinValue;
			int columnIndex = int.MinValue;
			string rawValue = string.Empty;
			double parsedValue = double.MinValue;

			if (eventLogger != null)
			{
				string msg = string.Format("Processing Family Parameter values from the CSV file named '{0}'.", familyFileRow.FullFileName);
				eventLogger.AddEvent(SeverityLevel.kInformation, msg, sourceIdentifier);
			}

			foreach (TypeCatalogDS.FamilyTypeRow familyTypeRow in typeCatalogData.FamilyType.GetValidRows())
			{
				rowIndex = familyTypeRow.RowIndex;
				foreach (TypeCatalogDS.ParameterDefinitionRow parameterDefinitionRow in typeCatalogData.ParameterDefinition)
				{
					// Both typed fields are set to null right after the row is created, so a blank
					// cell ends up with no value at all.
					TypeCatalogDS.ParameterValueRow parameterValueRow = typeCatalogData.ParameterValue.AddParameterValueRow(Guid.NewGuid(), familyTypeRow, parameterDefinitionRow, string.Empty, double.MinValue, string.Empty, false);
					parameterValueRow.SetAsDoubleNull();
					parameterValueRow.SetAsValueStringNull();
					columnIndex = parameterDefinitionRow.ColumnIndex;
					rawValue = Convert.ToString(workbook.ActiveWorksheet.Cells[rowIndex, columnIndex].Value);
					parameterValueRow.RawValueAsString = rawValue;

					if (string.IsNullOrWhiteSpace(rawValue) == false)
					{
						parsedValue = double.MinValue;
						// TryParse with no culture argument uses the current culture, so which
						// decimal separator is accepted depends on the machine.
						if (double.TryParse(rawValue, out parsedValue))
						{
							parameterValueRow.AsDouble = parsedValue;
							if (parameterDefinitionRow.IsUnitSymbolNull() == false)
							{
								if ((parameterDefinitionRow.IsUnitSymbolIsPrefixedNull() == false) && (parameterDefinitionRow.UnitSymbolIsPrefixed == true))
								{
									// Example: 3.5 with a prefixed symbol '$' gives '$3.5', and
									// with a suffix symbol 'mm' gives '3.5mm'.
									parameterValueRow.AsValueString = parameterDefinitionRow.UnitSymbol + parsedValue.ToString();
								}
								else
								{
									parameterValueRow.AsValueString = parsedValue.ToString() + parameterDefinitionRow.UnitSymbol;
								}
							}
							else
							{
								parameterValueRow.AsValueString = parsedValue.ToString();
							}
						}
						else
						{
							parameterValueRow.AsValueString = rawValue;
						}
					}
				}
			}

			if (eventLogger != null)
			{
				string msg = string.Format("Added {0} Family Parameter value rows to the DataSet from the CSV file.", typeCatalogData.ParameterValue.Count);
				eventLogger.AddEvent(SeverityLevel.kInformation, msg, sourceIdentifier);
			}
		}

		/// <summary>
		/// Adds four unique constraints, none of them a primary key: one FamilyFile row per full
		/// file name, one type name per file, one parameter name per file, and one value per type
		/// and definition pair. With constraints enforced, adding a row that breaks one of them
		/// throws ConstraintException.
		/// </summary>
		private void BuildConstraints(TypeCatalogDS typeCatalogData)
		{
			DataColumn[] parent1 = new DataColumn[1];
			parent1[0] = typeCatalogData.FamilyFile.FullFileNameColumn;
			typeCatalogData.FamilyFile.Constraints.Add(new UniqueConstraint("RawExpressionUNIQUE", parent1, false));

			DataColumn[] parent2 = new DataColumn[2];
			parent2[0] = typeCatalogData.FamilyType.FamilyFileIDColumn;
			parent2[1] = typeCatalogData.FamilyType.TypeNameColumn;
			typeCatalogData.FamilyType.Constraints.Add(new UniqueConstraint("TypeNameWithinFamilyFileUNIQUE", parent2, false));

			DataColumn[] parent3 = new DataColumn[2];
			parent3[0] = typeCatalogData.ParameterDefinition.FamilyFileIDColumn;
			parent3[1] = typeCatalogData.ParameterDefinition.NameColumn;
			typeCatalogData.ParameterDefinition.Constraints.Add(new UniqueConstraint("ComboofPNandTypeNameUNIQUE", parent3, false));

			DataColumn[] parent4 = new DataColumn[2];
			parent4[0] = typeCatalogData.ParameterValue.FamilyTypeIDColumn;
			parent4[1] = typeCatalogData.ParameterValue.ParameterDefinitionIDColumn;
			typeCatalogData.ParameterValue.Constraints.Add(new UniqueConstraint("FamilyTypeIDandParameterDefinitionIDUNIQUE", parent4, false));
		}

		///<summary>
		///	Returns a copy of the data in which the Type Catalog strings of the Unit Types
		///	and Spec Types are those of the given Revit version.
		///</summary>
		public TypeCatalogDS ConvertToRevitVersion(TypeCatalogDS dataToConvert, int toRevitVersion, EventLoggingDSFunctions eventLogger)
		{
			// The version is read from the first FamilyFile row, so the input is expected to hold
			// one family file, as every load here produces; an empty FamilyFile table throws at
			// this point.
			int fromRevitVersion = dataToConvert.FamilyFile[0].LoadedForRevitVersion;
			string sourceIdentifier = "ConvertToRevitVersion";
			string msg = string.Empty;

			if (eventLogger != null)
			{
				msg = string.Format("Loaded Revit version number = {0}.", fromRevitVersion);
				eventLogger.AddEvent(SeverityLevel.kInformation, msg, sourceIdentifier);
				msg = string.Format("Save For Revit version number = {0}.", toRevitVersion);
				eventLogger.AddEvent(SeverityLevel.kInformation, msg, sourceIdentifier);
			}

			// Copy duplicates the schema, constraints and rows, so the caller's dataset is never
			// changed, and even the case that needs no conversion returns this copy.
			TypeCatalogDS convertedData = (TypeCatalogDS)dataToConvert.Copy();

			if (fromRevitVersion == toRevitVersion)
			{
				if (eventLogger != null)
				{
					msg = string.Format("By definition, there is no conversion necessary when the Load Revit Version is identical to the Save Revit Version.");
					eventLogger.AddEvent(SeverityLevel.kInformation, msg, sourceIdentifier);
				}
				return convertedData;
			}

			DashboardDS loadedFromDashboardData = MyDashboardDSFactory.CreateAndPrePopulateDashboardDS(fromRevitVersion);
			DashboardDS saveToDashboardData = MyDashboardDSFactory.CreateAndPrePopulateDashboardDS(toRevitVersion);

			DashboardDS.UnitTypeIdRow saveToRow = null;
			DashboardDS.UnitTypeIdRow loadedFromRow = null;

			string loadedFromString = null;
			string saveToString = null;
			DashboardDS.SpecTypeIdRow loadedFromSpecTypeIdRow = null;
			DashboardDS.SpecTypeIdRow saveToSpecTypeIdRow = null;
			string loadedFromSpecString = null;
			string saveToSpecString = null;

			foreach (TypeCatalogDS.ParameterDefinitionRow rowFamilyParameterDefinition in convertedData.ParameterDefinition)
			{
				loadedFromString = null;
				saveToString = null;
				loadedFromSpecString = null;
				saveToSpecString = null;

				// A unit's text is rewritten only when its catalog string exists in both versions
				// and differs between them; a unit unknown to either version keeps its text.
				if (rowFamilyParameterDefinition.IsUnitTypeIdVersionlessNull() == false)
				{
					loadedFromRow = loadedFromDashboardData.UnitTypeId.FindByTypeId(rowFamilyParameterDefinition.UnitTypeIdVersionless);
					saveToRow = saveToDashboardData.UnitTypeId.FindByTypeId(rowFamilyParameterDefinition.UnitTypeIdVersionless);
					if ((loadedFromRow != null) && (saveToRow != null))
					{
						if (loadedFromRow.IsTypeCatalogStringNull() == false)
						{
							loadedFromString = loadedFromRow.TypeCatalogString;
						}
						if (saveToRow.IsTypeCatalogStringNull() == false)
						{
							saveToString = saveToRow.TypeCatalogString;
						}

						if ((loadedFromString != null) && (saveToString != null))
						{
							if (loadedFromString.Trim().Equals(saveToString.Trim(), StringComparison.InvariantCultureIgnoreCase) == false)
							{
								if (eventLogger != null)
								{
									msg = string.Format("The Unit Type '{0}' of the family type parameter '{2}' was changed to the Unit Type '{1}' for the Save For Revit version.", loadedFromString, saveToString, rowFamilyParameterDefinition.Name);
									eventLogger.AddEvent(SeverityLevel.kInformation, msg, sourceIdentifier);
								}

								rowFamilyParameterDefinition.UnitTypeIdText = saveToString;
								// The raw header is updated by a plain text replace. Example:
								// 'W|S|OLD' with the unit strings OLD for the loaded version and
								// NEW for the target becomes 'W|S|NEW'.
								rowFamilyParameterDefinition.RawDefinitionString = rowFamilyParameterDefinition.RawDefinitionString.Replace(loadedFromString.Trim(), saveToString.Trim());
							}
						}
					}
				}

				// Spec strings are converted the same way as unit strings, using the same two
				// lookup tables.
				if (rowFamilyParameterDefinition.IsSpecTypeIdVersionlessNull() == false)
				{
					loadedFromSpecTypeIdRow = loadedFromDashboardData.SpecTypeId.FindByTypeId(rowFamilyParameterDefinition.SpecTypeIdVersionless);
					saveToSpecTypeIdRow = saveToDashboardData.SpecTypeId.FindByTypeId(rowFamilyParameterDefinition.SpecTypeIdVersionless);
					if ((loadedFromSpecTypeIdRow != null) && (saveToSpecTypeIdRow != null))
					{
						if (loadedFromSpecTypeIdRow.IsTypeCatalogStringNull() == false)
						{
							loadedFromSpecString = loadedFromSpecTypeIdRow.TypeCatalogString;
						}
						if (saveToSpecTypeIdRow.IsTypeCatalogStringNull() == false)
						{
							saveToSpecString = saveToSpecTypeIdRow.TypeCatalogString;
						}

						if ((loadedFromSpecString != null) && (saveToSpecString != null))
						{
							if (loadedFromSpecString.Trim().Equals(saveToSpecString.Trim(), StringComparison.InvariantCultureIgnoreCase) == false)
							{
								if (eventLogger != null)
								{
									msg = string.Format("The Spec Type '{0}' of the family type parameter '{2}' was changed to the Spec Type '{1}' for the Save For Revit version.", loadedFromSpecString, saveToSpecString, rowFamilyParameterDefinition.Name);
									eventLogger.AddEvent(SeverityLevel.kInformation, msg, sourceIdentifier);
								}
								rowFamilyParameterDefinition.SpecTypeIdText = saveToSpecString;
								rowFamilyParameterDefinition.RawDefinitionString = rowFamilyParameterDefinition.RawDefinitionString.Replace(loadedFromSpecString.Trim(), saveToSpecString.Trim());
							}
						}
					}
				}

				if (rowFamilyParameterDefinition.IsSpecTypeIdVersionlessNull() == false)
				{
					loadedFromSpecTypeIdRow = loadedFromDashboardData.SpecTypeId.FindByTypeId(rowFamilyParameterDefinition.SpecTypeIdVersionless);
				}
			}
			// The copy is tagged with the target version, so converting it again to that version
			// returns an unchanged copy.
			convertedData.FamilyFile[0].LoadedForRevitVersion = toRevitVersion;
			return convertedData;
		}
	}
}
