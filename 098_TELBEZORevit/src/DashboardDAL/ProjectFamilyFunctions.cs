using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using TELBEZO.Revit.DashboardData;

namespace TELBEZO.Revit.DashboardDAL
{
    /// <summary>
    /// A partial class that provides Revit family processing functionality for the Revit Element Monitor.
    /// </summary>
    public class ProjectFamilyFunctions
    {
        #region Family functions

        /// <summary>
        /// Default, parameterless constructor.  Not required, but validates the library is authorized for use.
        /// </summary>
        public ProjectFamilyFunctions()
            : base()
        {
            Authorization.ValidateAuthorization();
        }

        /// <summary>
        /// Gets family symbols associated with a specified Revit family.
        /// </summary>
        /// <param name="family">A Revit Family.</param>        
        /// <returns>Family symbols associated with a specified Revit family.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public List<Autodesk.Revit.DB.Element> GetFamilySymbols(Autodesk.Revit.DB.Element family)
        {
            if (family == null)
            {
                throw new ArgumentNullException("family");
            }

            List<Autodesk.Revit.DB.Element> familySymbols = new List<Autodesk.Revit.DB.Element>();

            // A Family is read through its symbol IDs; any other element is read through its valid
            // types.
            Autodesk.Revit.DB.Family familyFile = family as Autodesk.Revit.DB.Family;
            if (familyFile != null)
            {
                foreach (Autodesk.Revit.DB.Element item in Common.FamilyFunctions().GetFamilySymbols(familyFile))
                {
                    familySymbols.Add(item);
                }
            }
            else
            {
                // Type IDs that do not resolve are logged as a warning and skipped rather than
                // failing the call.
                foreach (ElementId familySymbolID in family.GetValidTypes())
                {
                    Autodesk.Revit.DB.Element familySymbol = Common.ElementFunctions().GetElementByID(family.Document, familySymbolID);
                    if (familySymbol != null)
                    {
                        familySymbols.Add(familySymbol);
                    }
                    else
                    {
                        // These should be hosted or constraining families 
                        Common.WriteWarning(string.Format("A family symbol with type id {0} which is associated with family \"{1}\" was not found in the Revit document.", Common.getIDFromElementId(familySymbolID), family.Name));
                    }
                }
            }
            return familySymbols;
        }

        /// <summary>
        /// Gets all Loadable families associated with a Revit project.
        /// </summary>
        /// <param name="projectDocument">A Revit project document.</param>        
        /// <returns>All Loadable families associated with a Revit project.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public List<Autodesk.Revit.DB.Element> GetAllFamilyElements(Document projectDocument)
        {
            if (projectDocument == null)
            {
                throw new ArgumentNullException("projectDocument");
            }

            FilteredElementCollector collector = new FilteredElementCollector(projectDocument);
            // Returns every Family element in the document; the loadable-only filtering said in
            // the summary is not done here.
            return (collector.OfClass(typeof(Autodesk.Revit.DB.Family)).ToElements().ToList());
        }


        #endregion Family functions
    }
}
