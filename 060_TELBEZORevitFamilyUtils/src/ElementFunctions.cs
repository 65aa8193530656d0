/*
 * Looks up elements in Revit documents. Each constructor sets static state on Common or
 * Authorization, so creating any instance changes that state for all code that reads it.
 * GetFamilyDocumentElement does not use that state and queries only the document it is given.
 */
using System;
using System.Linq;
using Autodesk.Revit.DB;
using TELBEZO.Revit.DashboardData;
using TELBEZO.Revit.DashboardDataFactory;
using TELBEZO.Util.LoggingTools;

namespace TELBEZO.Revit.FamilyUtils
{
    public class ElementFunctions
    {

        /* 
         * Constructor *with* authorizationKey and *without* a Document
         * 
         * This constructor is used when you are working in a Revit "Family" document,
         * instead of a project document.
         */
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [Obsolete("This constructor is obsolete, and will be removed in a future version.  Please use another constructor.")]
        public ElementFunctions(string authorizationKey)
        {
            // This constructor assigns the key straight to Common.Authorization instead of passing
            // it through Common.Authorize, and leaves Common.Document as it was.
            Common.Authorization = authorizationKey;
        }



        /* 
         * Constructor *with* authorizationKey and *with* a Document
         */
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ElementFunctions(string authorizationKey, Document document)
        {
            Common.Authorize(authorizationKey);
            // The document is stored only after the key has been passed to Common.Authorize.
            Common.Document = document;
        }



        /* 
         * Constructor *without* Document* and *without* authorizationKey
         * 
         * This constructor exists for convenience.  It can be used when the consumer does not
         * wish to include their API key.  In this case, the authorization
         * is assumed true.
         */
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ElementFunctions()
        {
            // No key is supplied, so authorization is set directly rather than checked.
            Authorization.SetAuthorized();
        }







        /* 
         * Utilty function, which applies only to a Family Document (i.e. not a Project Document).
         * 
         * Returns the element with the given id from the open family document.
         */
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Element GetFamilyDocumentElement(Document openedFamilyDocument, ElementId elementID)
        {
            // Revit's GetElement returns null when the id is not in this document.
            return openedFamilyDocument.GetElement(elementID);
        }
    }
}
