using System;
using TELBEZO.Revit.DashboardData;
using System.Management;
using TELBEZO.Revit.FileReader;
using System.Data.Sql;
using System.Data.SqlClient;
using Autodesk.Revit.DB;

namespace TELBEZO.Revit.DashboardDAL
{
    /// <summary>
    /// Provides authorization services for this library.
    /// </summary>
    public static class Authorization
    {
        #region Authorization public members

        /// <summary>
        /// Gets whether the library is authorized for use or not.
        /// </summary>
        public static bool IsAuthorized
        {
            // Reports only the static flag; nothing here rechecks the key.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return (isAuthorized);
            }
        }

        /// <summary>
        /// Authorizes the library for use.
        /// </summary>
        /// <param name="authorizationKey">A valid TELBEZO authorization key that allows this library to be used.</param>
        /// <exception cref="TELBEZO.Revit.DashboardData.DashboardDALException">Thrown when the library cannot be authorized to be used.</exception>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [Obsolete("This method is obsolete, and will be removed in a future version.  Please use another constructor.")]
        public static void Authorize(string authorizationKey)
        {
            // The flag is cleared first so a key check that throws leaves the library
            // unauthorized, even if it was authorized before.
            isAuthorized = false;
            Common.VerifyLegacyAuthorizationKey(authorizationKey);
            isAuthorized = true;
        }

        /// <summary>
        /// Authorizes the library for use.
        /// </summary>
        /// <param name="authorizationKey">A valid TELBEZO authorization key that allows this library to be used.</param>
        /// <param name="document">A document that is being used to establish database connection information.</param>
        /// <exception cref="TELBEZO.Revit.DashboardData.DashboardDALException">Thrown when the library cannot be authorized to be used.</exception>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void Authorize(string authorizationKey, Document document)
        {
            isAuthorized = false;
            // The document is set before the key check, so it is recorded even when verification
            // later fails.
            Common.SetProjectDocument(document);
            Common.VerifyAuthorizationKey(authorizationKey);
            isAuthorized = true;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ValidateAuthorization()
        {
            // Called by the public function classes' constructors, so none can be created before a
            // successful Authorize.
            if (isAuthorized != true)
            {
                throw new Exception("Dashboard DAL is not authorized for use.  Call TELBEZO.Revit.DashboardDAL.Authorization.Authorize() and pass in a valid authorization key.");
            }
        }


        #endregion Authorization public members

        #region Misc members

        /// <summary>
        /// A process-wide static flag shared by all callers and documents.
        /// </summary>
        internal static bool isAuthorized = false;

        #endregion Misc members
    }
}
