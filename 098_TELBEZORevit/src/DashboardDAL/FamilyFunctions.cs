using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using TELBEZO.Revit.DashboardData;

namespace TELBEZO.Revit.DashboardDAL
{
    /// <summary>
    /// A partial class that provides Revit family processing functionality for the Revit Element Monitor.
    /// </summary>
    public class FamilyFunctions
    {
        #region Family functions

        /// <summary>
        /// Constant used to extract a profile property from a loadable family (instead of from a System family).
        /// </summary>
        private readonly Guid PROFILE_PROPERTY_GUID;

        /// <summary>
        /// Default, parameterless constructor.  Not required, but defaults the PROFILE_PROPERTY_GUID constant and validates the library is authorized for use.
        /// </summary>
        public FamilyFunctions()
            : base()
        {
            // The GUID is set before the authorization check.
            PROFILE_PROPERTY_GUID = new Guid("e2dfc56e-4cf2-47f5-98dd-6a68bd9c34ba");
            Authorization.ValidateAuthorization();
        }

        /// <summary>
        /// Checks a Revit document to demonstrate a family document.
        /// </summary>
        /// <param name="familyDocument">A Revit family document.</param>
        /// <exception cref="System.ArgumentException">Thrown when the familyDocument argument is not a family instance.</exception>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ValidateFamilyDocument(Document familyDocument)
        {            
            if (familyDocument == null)
            {
                throw new ArgumentNullException("familyDocument");
            }

            // Project documents are rejected with the path in the message.
            if (familyDocument.IsFamilyDocument == false)
            {
                throw new ArgumentException(string.Format("The document \"{0}\" is not a family document.", familyDocument.PathName), "familyDocument");
            }
        }

        /// <summary>
        /// Gets family symbols associated with a specified Revit family.
        /// </summary>
        /// <param name="family">A Revit Family.</param>        
        /// <returns>Family symbols associated with a specified Revit family.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public List<Autodesk.Revit.DB.Element> GetFamilySymbols(Autodesk.Revit.DB.Family family)
        {
            if (family == null)
            {
                throw new ArgumentNullException("family");
            }

            List<Autodesk.Revit.DB.Element> familySymbols = new List<Autodesk.Revit.DB.Element>();
            foreach (ElementId familySymbolID in family.GetFamilySymbolIds())
            {
                // Symbol IDs are resolved against the family's own document; unresolved IDs are
                // skipped.
                Autodesk.Revit.DB.Element familySymbol = family.Document.GetElement(familySymbolID);
                if (familySymbol != null)
                {
                    familySymbols.Add(familySymbol);
                }
            }
            return familySymbols;
        }



        #endregion Family functions
    }
}
