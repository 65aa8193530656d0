/*
 * Serves as the shared entry point of the family utilities. It checks keys and Revit documents,
 * and hands out one lazily created instance of each helper class. Each instance is held in a
 * static field for the life of the process. Each getter builds its helper on the first call and
 * returns that same object afterwards, and most of them set Authorization.IsAuthorized to true
 * just before construction. Dashboard data sets come from DashboardDSFactory, built either once
 * for the fixed year from GetRevitVersionYear or once per requested year in a dictionary.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using Autodesk.Revit.DB;
using TELBEZO.Revit.DashboardData;
using TELBEZO.Revit.DashboardDataFactory;
using TELBEZO.Revit.FileReader;
using TELBEZO.Revit.TypeCatalogDAL;
namespace TELBEZO.Revit.FamilyUtils
{
	internal partial class Common
	{
		/// <summary>
		/// Holds the data set for the fixed year returned by GetRevitVersionYear. It is kept apart
		/// from dashboardDSByYear, so calling GetDashboardDS(2024) builds and stores a second,
		/// separate instance.
		/// </summary>
		private static DashboardDS dashboardDS;

		private static FamilyFunctions familyFunctions;

		private static FamilyTypeFunctions familyTypeFunctions;

		private static RevitApplicationFunctions revitApplicationFunctions;

		private static RevitFileReadingFunctions fileReadingFunctions;

		private static TypeCatalogDALFunctions typeCatalogDALFunctions;

		private static TypeCatalogFunctions typeCatalogFunctions;

		private static NestedFamilyFunctions nestedFamilyFunctions;

		private static ElectricalFunctions electricalFunctions;

		private static ViewFunctions viewFunctions;

		private static ParameterFunctions parameterFunctions;

		private static MaterialFunctions materialFunctions;

		private static StringFunctions stringFunctions;

		private static ElementFunctions elementFunctions;

		private static RevitEnumFunctions revitEnumFunctions;

		/// <summary>
		/// Caches one data set per requested year. Entries are only added and are never removed or
		/// replaced.
		/// </summary>
		private static Dictionary<int, DashboardDS> dashboardDSByYear = new Dictionary<int, DashboardDS>();

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ValidatePrimaryKey(string key)
		{
			// Null, empty or whitespace keys fail before any comparison. Otherwise the key must
			// match the fetched string, ignoring case under the current culture.
			if (string.IsNullOrWhiteSpace(key) || !key.Equals(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3360), StringComparison.CurrentCultureIgnoreCase))
			{
				throw new Exception(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3436));
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ValidateSecondaryKey(string key)
		{
			if (string.IsNullOrWhiteSpace(key) || !key.Equals(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3492), StringComparison.CurrentCultureIgnoreCase))
			{
				// Uses the same error text as the primary key check, so the message does not show
				// which check failed.
				throw new Exception(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3436));
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetRevitVersionYear()
		{
			// Fixed value used as the year for the default dashboard data set; it is not read from
			// the running Revit application.
			return 2024;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ValidateFamilyDocument(Document doc)
		{
			// Runs the general document checks first, so a null document raises
			// ArgumentNullException instead of failing when IsFamilyDocument is read.
			ValidateDocument(doc);
			if (!doc.IsFamilyDocument)
			{
				throw new Exception(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(706));
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ValidateDocument(Document doc)
		{
			if (doc == null)
			{
				throw new ArgumentNullException(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(578));
			}
			if (doc.Application == null)
			{
				throw new ArgumentNullException(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3568));
			}
			// Upper-casing with the invariant culture makes the exact comparison below ignore
			// letter case in the version string.
			string versionNumber = doc.Application.VersionNumber.ToUpperInvariant();
			if (!(versionNumber == fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3612)))
			{
				// The assembly's file name without extension and the upper-cased version become
				// the first and second format arguments of the error text.
				string assemblyName = Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().Location);
				throw new Exception(string.Format(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3624), assemblyName, versionNumber));
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void Authorize(string key)
		{
			// Accepts a key equal to either the primary or the secondary string, ignoring case.
			// The shared flag is set only after this check passes, so a failing key throws and
			// leaves Authorization.IsAuthorized unchanged.
			if (string.IsNullOrWhiteSpace(key) || (!key.Equals(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3360), StringComparison.CurrentCultureIgnoreCase) && !key.Equals(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3492), StringComparison.CurrentCultureIgnoreCase)))
			{
				throw new Exception(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3436));
			}
			Authorization.IsAuthorized = true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static string GetTypeCatalogSetting()
		{
			return fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3740);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static string GetFileReaderSetting()
		{
			return fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3816);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static string GetSharedSetting()
		{
			return fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3892);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DashboardDS GetDashboardDS()
		{
			if (dashboardDS == null)
			{
				// The factory gets the same fixed settings string that the per-year overload
				// passes.
				DashboardDSFactory dashboardDSFactory = new DashboardDSFactory(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3968));
				int num = GetRevitVersionYear();
				dashboardDS = dashboardDSFactory.CreateAndPrePopulateDashboardDS(num);
			}
			return dashboardDS;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DashboardDS GetDashboardDS(int excelYear)
		{
			// Example: a first call with 2023 builds and stores a data set, and a second call with
			// 2023 returns that same object without touching the factory.
			if (dashboardDSByYear.ContainsKey(excelYear))
			{
				return dashboardDSByYear[excelYear];
			}
			DashboardDSFactory dashboardDSFactory = new DashboardDSFactory(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3968));
			dashboardDSByYear.Add(excelYear, dashboardDSFactory.CreateAndPrePopulateDashboardDS(excelYear));
			return dashboardDSByYear[excelYear];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static FamilyFunctions GetFamilyFunctions()
		{
			if (familyFunctions == null)
			{
				// The flag is set when the helper is first created, before its constructor runs,
				// whether or not Authorize was called earlier.
				Authorization.IsAuthorized = true;
				familyFunctions = new FamilyFunctions();
			}
			return familyFunctions;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static FamilyTypeFunctions GetFamilyTypeFunctions()
		{
			if (familyTypeFunctions == null)
			{
				Authorization.IsAuthorized = true;
				familyTypeFunctions = new FamilyTypeFunctions();
			}
			return familyTypeFunctions;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static RevitApplicationFunctions GetRevitApplicationFunctions()
		{
			if (revitApplicationFunctions == null)
			{
				Authorization.IsAuthorized = true;
				familyTypeFunctions = new FamilyTypeFunctions();
				revitApplicationFunctions = new RevitApplicationFunctions();
			}
			return revitApplicationFunctions;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static RevitFileReadingFunctions GetFileReadingFunctions()
		{
			if (fileReadingFunctions == null)
			{
				// The file-reader settings string is read only when the instance is first created,
				// and later calls reuse that instance unchanged.
				fileReadingFunctions = new RevitFileReadingFunctions(GetFileReaderSetting());
			}
			return fileReadingFunctions;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static TypeCatalogDALFunctions GetTypeCatalogDALFunctions(Autodesk.Revit.ApplicationServices.Application app, Document doc)
		{
			if (typeCatalogDALFunctions == null)
			{
				// The doc and app from the first call are kept by the instance. Arguments passed
				// on later calls are ignored, even if they refer to another document or
				// application.
				typeCatalogDALFunctions = new TypeCatalogDALFunctions(GetTypeCatalogSetting(), doc, app);
			}
			return typeCatalogDALFunctions;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static TypeCatalogFunctions GetTypeCatalogFunctions()
		{
			if (typeCatalogFunctions == null)
			{
				// Follows the same pattern as the other helpers: the field stays null until the
				// first call, and that call's instance is returned from then on.
				Authorization.IsAuthorized = true;
				typeCatalogFunctions = new TypeCatalogFunctions();
			}
			return typeCatalogFunctions;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static NestedFamilyFunctions GetNestedFamilyFunctions()
		{
			if (nestedFamilyFunctions == null)
			{
				Authorization.IsAuthorized = true;
				nestedFamilyFunctions = new NestedFamilyFunctions();
			}
			return nestedFamilyFunctions;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static ElectricalFunctions GetElectricalFunctions()
		{
			if (electricalFunctions == null)
			{
				Authorization.IsAuthorized = true;
				electricalFunctions = new ElectricalFunctions();
			}
			return electricalFunctions;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static ViewFunctions GetViewFunctions()
		{
			if (viewFunctions == null)
			{
				Authorization.IsAuthorized = true;
				viewFunctions = new ViewFunctions();
			}
			return viewFunctions;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static ParameterFunctions GetParameterFunctions()
		{
			if (parameterFunctions == null)
			{
				Authorization.IsAuthorized = true;
				parameterFunctions = new ParameterFunctions();
			}
			return parameterFunctions;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static MaterialFunctions GetMaterialFunctions()
		{
			if (materialFunctions == null)
			{
				Authorization.IsAuthorized = true;
				materialFunctions = new MaterialFunctions();
			}
			return materialFunctions;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static StringFunctions GetStringFunctions()
		{
			if (stringFunctions == null)
			{
				Authorization.IsAuthorized = true;
				stringFunctions = new StringFunctions();
			}
			return stringFunctions;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static ElementFunctions GetElementFunctions()
		{
			if (elementFunctions == null)
			{
				Authorization.IsAuthorized = true;
				elementFunctions = new ElementFunctions();
			}
			return elementFunctions;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static RevitEnumFunctions GetRevitEnumFunctions()
		{
			// The check and the assignment on the static field happen without a lock, like every
			// other getter in this class.
			if (revitEnumFunctions == null)
			{
				Authorization.IsAuthorized = true;
				revitEnumFunctions = new RevitEnumFunctions();
			}
			return revitEnumFunctions;
		}
	}
}
