/*
 * Wraps element lookup in an opened family document behind the same key or authorization checks
 * used by the other function classes. The key-and-document constructor validates the key and
 * passes the document to AuthorizeDocument. The parameterless constructor needs an earlier
 * successful Authorize call.
 */
using Autodesk.Revit.DB;
using System;
using System.Runtime.CompilerServices;

namespace TELBEZO.Revit.FamilyUtils
{
    public class ElementFunctions
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Obsolete("This constructor is obsolete, and will be removed in a future version.  Please use another constructor.")]
        public ElementFunctions(string authorizationKey)
        {
            Common.ValidateLegacyAuthorizationKey(authorizationKey);

            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ElementFunctions(string authorizationKey, Document document)
        {
            Common.ValidateAuthorizationKey(authorizationKey);
            Common.AuthorizeDocument(document);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ElementFunctions()
        {
            Authorization.VerifyAuthorized();
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Element GetFamilyDocumentElement(Document openedFamilyDocument, ElementId elementID)
        {
            // Neither argument is validated; the lookup goes straight to Document.GetElement,
            // which returns null for an id with no element.
            return openedFamilyDocument.GetElement(elementID);
        }
    }
}
