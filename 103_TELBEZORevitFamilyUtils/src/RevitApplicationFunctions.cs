/*
 * Looks up a family document that is already open in a Revit session by its file name. The
 * constructors first pass the authorization key to Common, and the two-argument form also passes
 * the document to Common for checking. The parameterless form sets the shared static
 * Authorization.TheAuthorizationKey to the default key instead, so it affects every later caller.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.ApplicationServices;

namespace TELBEZO.Revit.FamilyUtils
{
    public class RevitApplicationFunctions
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Obsolete("This constructor is obsolete, and will be removed in a future version.  Please use another constructor.")]
        public RevitApplicationFunctions(string authorizationKey)
        {
            Common.BarfAtBadAuthorizationKey(authorizationKey);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RevitApplicationFunctions(string authorizationKey, Document document)
        {
            Common.BarfAtBadAuthorizationKey(authorizationKey);
            Common.ValidateDocument(document);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RevitApplicationFunctions()
        {
            Authorization.TheAuthorizationKey = Authorization.DefaultAuthorizationKey;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Document GetAlreadyLoadedFamilyDocument(Autodesk.Revit.ApplicationServices.Application revitApplication, string shortFamilyFileName)
        {
            // Both arguments are rejected with ArgumentNullException, including a name that is
            // only whitespace.
            if (revitApplication == null)
            {
                throw new ArgumentNullException(Constants.StandardParameterNames.ApplicationParameter);
            }

            if (string.IsNullOrWhiteSpace(shortFamilyFileName))
            {
                throw new ArgumentNullException(Constants.Errors.BadFamilyShortName);
            }

            if (Path.IsPathRooted(shortFamilyFileName))
            {
                // For example, a rooted "C:\Families\Door.rfa" becomes "Door.rfa", because only
                // file names are compared below.
                shortFamilyFileName = Path.GetFileName(shortFamilyFileName);
            }

            // The name is upper-cased before the check, so "door.RFA" and "Door.rfa" are treated
            // the same.
            if (!shortFamilyFileName.ToUpperInvariant().EndsWith(Constants.General.RFAExtension))
            {
                throw new Exception(string.Format(Constants.Errors.BadFamilyFileNameRootOnly, shortFamilyFileName));
            }

            string longFamilyName = string.Empty;

            foreach (Autodesk.Revit.DB.Document familyDocument in revitApplication.Documents)
            {
                // Matching uses only the file-name part of each open document's PathName, compared
                // without case. The document must also be a family document, so a project file
                // with the same name is skipped.
                if (Path.GetFileName(familyDocument.PathName).Equals(shortFamilyFileName, StringComparison.InvariantCultureIgnoreCase)
                      && familyDocument.IsFamilyDocument)
                {
                    // The first match in the order of revitApplication.Documents wins.
                    return familyDocument;
                }
            }

            // Null means no open family document has that file name; the caller has to handle it.
            return null;
        }
    }
}
