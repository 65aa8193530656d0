using Autodesk.Revit.DB;
using TELBEZO.Revit.DashboardData;
using TELBEZO.Revit.DashboardData.DashboardDSTableAdapters;

namespace TELBEZO.Revit.DashboardDAL
{
    /// <summary>
    /// A partial class that provides Revit elements processing functionality for the Revit Element Monitor.
    /// </summary>
    public class ElementFunctions
    {
        #region Element functions

        /// <summary>
        /// Default, parameterless constructor.  Not required, but validates the library is authorized for use.
        /// </summary>
        public ElementFunctions()
            : base()
        {
            // Throws unless Authorize has already succeeded, so this type cannot be created
            // without authorization.
            Authorization.ValidateAuthorization();
        }

        /// <summary>
        /// Finds and returns an element given an element ID.
        /// </summary>
        /// <param name="elementID">An element ID.</param>
        /// <returns>The element associated with an element id.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Autodesk.Revit.DB.Element GetElementByID(Autodesk.Revit.DB.Document projectDocument, ElementId elementID)
        {
            Common.Factory().ValidateProjectDocument(projectDocument);

            // A null ID returns null rather than throwing, although a bad document still throws
            // above.
            if (elementID == null)
            {
                return null;
            }

            // Also returns null when the ID has no element in this document.
            return projectDocument.GetElement(elementID);

        }

        /// <summary>
        /// Returns the Revit API UniqueId property as a string.
        /// </summary>
        /// <param name="element">A Revit element to filter on.</param>
        /// <returns>The Revit API UniqueId property as a string.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetUniqueID(Autodesk.Revit.DB.Element element)
        {
            string uniqueID = string.Empty;

            // Any exception from UniqueId is swallowed, and the empty string is returned, as it is
            // for a null element.
            try
            {
                // Some elements cannot have this called when using a evaluation copy (see IsAuthorized)
                if (element != null)
                {
                    uniqueID = element.UniqueId;
                }
            }
            catch
            {   // ignore any exceptions
            }
            return uniqueID;
        }

        #endregion
    }
}
