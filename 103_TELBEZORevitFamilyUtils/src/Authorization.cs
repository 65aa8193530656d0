/*
 * Keeps one static flag recording whether an authorization key has been accepted. The
 * parameterless constructors of the function classes check it through VerifyAuthorized before they
 * can be used. Each Authorize overload clears the flag first and raises it only after every
 * validation call returns, so a validation that throws leaves it false.
 */
using Autodesk.Revit.DB;
using System;
using System.Runtime.CompilerServices;

namespace TELBEZO.Revit.FamilyUtils
{
    public static partial class Authorization
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Obsolete("This constructor is obsolete, and will be removed in a future version.  Please use another constructor.")]
        public static void Authorize(string authorizationKey)
        {
            isAuthorized = false;
            Common.ValidateLegacyAuthorizationKey(authorizationKey);
            isAuthorized = true;
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Authorize(string authorizationKey, Document document)
        {
            isAuthorized = false;
            Common.ValidateAuthorizationKey(authorizationKey);
            // The document overload also passes the document to AuthorizeDocument; if that call
            // throws, the flag stays false.
            Common.AuthorizeDocument(document);
            isAuthorized = true;
            return;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void VerifyAuthorized()
        {
            // Throws a plain Exception, with its message taken from a string lookup, until some
            // Authorize call has completed.
            if (!isAuthorized)
            {
                throw new Exception(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(0));
            }

            return;
        }

        internal static bool isAuthorized;

        public static bool IsAuthorized
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return isAuthorized;
            }
            internal set { isAuthorized = value; }
        }
    }
}
