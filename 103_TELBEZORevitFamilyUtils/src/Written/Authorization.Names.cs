// The names the function classes call the authorization check by: each hands on to Authorization's own.
namespace TELBEZO.Revit.FamilyUtils
{
    public static partial class Authorization
    {
        internal static void CheckAndThrow() => VerifyAuthorized();
        internal static void CheckClientAuthorization() => VerifyAuthorized();
        internal static void CheckForDefaultAuthorization() => VerifyAuthorized();
        internal static void AuthorizeUnLocked() => VerifyAuthorized();
        internal static void InitializeWithoutAuthorization() => VerifyAuthorized();
        internal static void GetDecodedAuthorizationKeyAndUseFileAsNeeded() => VerifyAuthorized();
        internal static void AuthorizationChecking() => VerifyAuthorized();
        internal static void AuthorizationChecking(string authorizationKey) => Common.ValidateAuthorizationKey(authorizationKey);
        internal static void CheckAuthorization(string dllPath) => VerifyAuthorized();

        /// <summary>A constructor without a key records who uses which component; the library must be authorized.</summary>
        internal static void LogAccess(string user, string componentName)
        {
            VerifyAuthorized();
            System.Diagnostics.Trace.WriteLine(componentName + " used by " + user);
        }

        /// <summary>The key that last passed the check; none is built in.</summary>
        internal static string DefaultAuthorizationKey => Common.AcceptedAuthorizationKey;

        /// <summary>Setting the key checks it.</summary>
        internal static string TheAuthorizationKey
        {
            get => Common.AcceptedAuthorizationKey;
            set => Common.ValidateAuthorizationKey(value);
        }
    }
}
