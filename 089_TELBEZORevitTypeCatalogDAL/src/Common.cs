using System;
using Autodesk.Revit.ApplicationServices;
using fSxStKlmqHyEdGRUYu;

namespace TELBEZO.Revit.TypeCatalogDAL
{
    /// <summary>
    /// The checks and keys TypeCatalogDALFunctions uses (no file in the tree holds this class; written from its calls).
    /// </summary>
    internal static class Common
    {
        internal enum AccessResult
        {
            Allowed,
            NotAllowedWrongEdition,
            NotAllowedNoLicense
        }

        /// <summary>The key the family utilities hand this library (their hidden string 3740).</summary>
        private static string GetRequiredAuthorizationKey()
        {
            return m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3740);
        }

        /// <summary>Only the required key opens the library; any other key, blank included, is refused.</summary>
        internal static AccessResult CheckTypeCatalogDALProAccess(string authorizationKey)
        {
            if (string.IsNullOrWhiteSpace(authorizationKey) || authorizationKey != GetRequiredAuthorizationKey())
            {
                return AccessResult.NotAllowedNoLicense;
            }
            return AccessResult.Allowed;
        }

        internal static string GetAccessErrorMessage(AccessResult accessResult)
        {
            switch (accessResult)
            {
                case AccessResult.NotAllowedWrongEdition:
                    return "The Type Catalog functions are not available in this edition.";
                case AccessResult.NotAllowedNoLicense:
                    return "The Type Catalog functions are not authorized for this caller.";
                default:
                    return string.Empty;
            }
        }

        /// <summary>The Revit application the library was last set up with.</summary>
        internal static Application RevitApplication { get; private set; }

        internal static void RubyTransactionForRevitApplication(Application application)
        {
            RevitApplication = application;
        }

        /// <summary>The key handed to the file reader (its hidden string 0) and the dashboard factory.</summary>
        internal static string MyTraceSwitch
        {
            get { return m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(0); }
        }
    }
}
