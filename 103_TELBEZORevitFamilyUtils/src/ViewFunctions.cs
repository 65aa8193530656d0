/*
 * Collects every View element in a family document into a plain list. The constructors either pass
 * the key and document to Common for checking, or set the shared static authorization key to its
 * default.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.Exceptions;
using Autodesk.Revit.DB.Events;
using Autodesk.Revit.ApplicationServices;
using System.Runtime.CompilerServices;

namespace TELBEZO.Revit.FamilyUtils
{
    public class ViewFunctions
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Obsolete("This constructor is obsolete, and will be removed in a future version.  Please use another constructor.")]
        public ViewFunctions(string authorizationKey)
        {
            Common.BarfAtBadAuthorizationKey(authorizationKey);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ViewFunctions(string authorizationKey, Document document)
        {
            Common.BarfAtBadAuthorizationKey(authorizationKey);
            Common.ValidateDocument(document);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ViewFunctions()
        {
            Authorization.TheAuthorizationKey = Authorization.DefaultAuthorizationKey;
        }

        /// <summary>
        /// This method returns a list of the Revit Views in a Family Document.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<View> GetAllViews(Document openedFamilyDocument)
        {
            // The document is handed to Common.ValidateFamilyDocument before any collector is
            // built on it.
            Common.ValidateFamilyDocument(openedFamilyDocument);

            List<View> allViews = new List<View>();
            FilteredElementCollector collector = new FilteredElementCollector(openedFamilyDocument);
            // OfClass narrows this same collector in place, so the returned reference can be
            // discarded and the loop below still sees only View elements.
            _ = collector.OfClass(typeof(View));
            // Each element is cast to View as it is enumerated, which the OfClass filter above
            // allows.
            foreach (View oneView in collector)
            {
                allViews.Add(oneView);
            }

            // A document with no views gives an empty list, not null.
            return allViews;
        }
    }
}
