// The names the function classes call Common's members by (one thing, several names): each hands on to Common's own.
using Autodesk.Revit.DB;
using TELBEZO.Revit.DashboardData;
using TELBEZO.Revit.FileReader;
using TELBEZO.Revit.TypeCatalogDAL;

namespace TELBEZO.Revit.FamilyUtils
{
	internal partial class Common
	{
		/// <summary>The last key that passed the check (none until one has).</summary>
		internal static string AcceptedAuthorizationKey;

		/// <summary>The document the function classes were last handed.</summary>
		internal static Document CurrentDocument;

		internal static void ValidateAuthorizationKey(string authorizationKey)
		{
			Authorize(authorizationKey);
			AcceptedAuthorizationKey = authorizationKey;
		}

		internal static void ValidateLegacyAuthorizationKey(string authorizationKey) => ValidateAuthorizationKey(authorizationKey);
		internal static void ValidateAuthorizationKeyLegacy(string authorizationKey) => ValidateAuthorizationKey(authorizationKey);
		internal static void AuthorizeUsingLegacyKey(string authorizationKey) => ValidateAuthorizationKey(authorizationKey);
		internal static void AuthorizeUsingKey(string authorizationKey) => ValidateAuthorizationKey(authorizationKey);
		internal static void CheckForValidAuthorizationKey(string authorizationKey) => ValidateAuthorizationKey(authorizationKey);
		internal static void CheckAuthorizationKeyForRevitAuthorizations(string authorizationKey) => ValidateAuthorizationKey(authorizationKey);
		internal static void CheckAuthorization(string authorizationKey) => ValidateAuthorizationKey(authorizationKey);
		internal static void BarfAtBadAuthorizationKey(string authorizationKey) => ValidateAuthorizationKey(authorizationKey);
		internal static void SetAuthorizationKey(string authorizationKey) => ValidateAuthorizationKey(authorizationKey);
		internal static void SetAuthorizationKeyProvided(string authorizationKey) => ValidateAuthorizationKey(authorizationKey);
		internal static void SetupWorkAroundForMachineIDChange(string authorizationKey) => ValidateAuthorizationKey(authorizationKey);
		internal static void SetupWorkAroundForMachineIDChangeUnderVM(string authorizationKey) => ValidateAuthorizationKey(authorizationKey);
		internal static void SetDBSchemaForLocation(string authorizationKey, string dllPath) => ValidateAuthorizationKey(authorizationKey);

		internal static void SetDocument(Document document) { CurrentDocument = document; }
		internal static void SetMainDocument(Document document) => SetDocument(document);
		internal static void SetFamilyDocument(Document document) => SetDocument(document);
		internal static void SetDocumentForAddInLifetime(Document document) => SetDocument(document);
		internal static void PrepareCurrentRevitDocument(Document document) => SetDocument(document);
		internal static void SetupLocalizationVariables(Document document) => SetDocument(document);
		internal static void CheckDocument(Document document) { ValidateDocument(document); SetDocument(document); }
		internal static void AuthorizeDocument(Document document) { ValidateDocument(document); SetDocument(document); }

		/// <summary>The application name the event logs of this library are recorded under.</summary>
		internal static string GetLoggingApplicationName() => "TELBEZO.Revit.FamilyUtils";
		internal static string GetConnectionString() => GetLoggingApplicationName();
		internal static string GetUserNationalIdForLogging() => GetLoggingApplicationName();
		internal static string DumpLoggerWithFile() => GetLoggingApplicationName();
		internal static string GetApplicationNameForExceptions() => GetLoggingApplicationName();
		internal static string GetEventLoggingConnectionString() => GetLoggingApplicationName();

		/// <summary>The key the shared parameters file tools are opened with.</summary>
		internal static string OBSOLETE_CONSTR_MESG => GetSharedSetting();

		/// <summary>The library calls its own SharedParametersFunctions with the key its caller passed.</summary>
		internal static string GetSharedParametersApplicationName() => AcceptedAuthorizationKey;

		/// <summary>Not before the library is authorized: building FamilyFunctions would otherwise set the flag.</summary>
		internal static FamilyFunctions CheckAssemblyVersionAndInitialize() => Authorization.IsAuthorized ? GetFamilyFunctions() : null;

		internal static FamilyFunctions GetFamilyManagementInstance() => GetFamilyFunctions();
		internal static FamilyFunctions GetHelperFunctions() => GetFamilyFunctions();
		internal static FamilyFunctions GetDocumentValidator() => GetFamilyFunctions();
		internal static FamilyFunctions GetCommonFunctions() => GetFamilyFunctions();
		internal static FamilyFunctions GetFamilyClassInstance() => GetFamilyFunctions();
		internal static FamilyFunctions GetValidationFunctions() => GetFamilyFunctions();
		internal static FamilyFunctions GetDocumentFunctions() => GetFamilyFunctions();
		internal static FamilyFunctions FamilyDocumentFunctions() => GetFamilyFunctions();
		internal static FamilyFunctions StaticFamilyFunctions => GetFamilyFunctions();
		internal static ElementFunctions GetCommonClassInstance() => GetElementFunctions();
		internal static ElementFunctions Get_Element_Helper_2() => GetElementFunctions();
		internal static ViewFunctions Get_Structures_Helper() => GetViewFunctions();
		internal static MaterialFunctions GetMaterialClassInstance() => GetMaterialFunctions();
		internal static StringFunctions StringFunctions() => GetStringFunctions();
		internal static StringFunctions GetArrayUtilsClassInstance() => GetStringFunctions();
		internal static StringFunctions GetInternalFunctions() => GetStringFunctions();
		internal static ParameterFunctions MiscRevitFunctions() => GetParameterFunctions();
		internal static ParameterFunctions StaticFormFunctions => GetParameterFunctions();
		internal static ParameterFunctions GetInstance() => GetParameterFunctions();
		internal static RevitApplicationFunctions GetApplicationFunctions() => GetRevitApplicationFunctions();
		internal static RevitFileReadingFunctions GetFileReader() => GetFileReadingFunctions();
		internal static TypeCatalogDALFunctions GetTypeCatalogDAL(Autodesk.Revit.ApplicationServices.Application app, Document doc) => GetTypeCatalogDALFunctions(app, doc);

		internal static DashboardDS GetInitialDashboardDS() => GetDashboardDS();
		internal static DashboardDS StaticDashboardDS => GetDashboardDS();
		internal static DashboardDS DashboardData => GetDashboardDS();
		internal static DashboardDS GetDashboardAccessLayer(int revitVersion) => GetDashboardDS(revitVersion);
		internal static DashboardDS GetDashboardData(int revitVersion) => GetDashboardDS(revitVersion);

		internal static readonly CommonInstance Instance = new CommonInstance();

		/// <summary>Common's helpers reached through Common.Instance.</summary>
		internal class CommonInstance
		{
			internal string OwnerApplicationName => GetLoggingApplicationName();
			internal MaterialFunctions GetMaterialUtilsInstance() => GetMaterialFunctions();
			internal NestedFamilyFunctions GetFamiliesUtilsInstance() => GetNestedFamilyFunctions();
		}
	}
}
