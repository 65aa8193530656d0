/*
 * Maps a family type element to its owning family. A FamilySymbol yields its Family property
 * directly. Any other element is resolved through the family id held in its
 * SYMBOL_FAMILY_NAME_PARAM parameter, looked up in the element's own document. A null argument
 * throws, and a failed resolution is logged and returns null.
 */
using System;
using Autodesk.Revit.DB;
namespace TELBEZO.Revit.DashboardDAL
{
    public class ProjectFamilySymbolFunctions
    {
        /// <summary>
        /// Gets the family associated with the symbol.
        /// </summary>
        /// <param name="familySymbol">Family symbol.</param>
        /// <returns>The family associated with the symbol</returns>
        public Element GetFamily(Element familySymbol)
        {
            if (familySymbol == null)
            {
                throw new ArgumentNullException("familySymbol");
            }
            Element family = null;

            FamilySymbol fs = familySymbol as FamilySymbol;
            if (fs != null)
            {
                family = fs.Family;
           }
            else
            {
                try
                {
                    ElementId elemId = null;
                    // Any exception from reading the parameter or from the lookup is caught and
                    // logged, leaving family null. An id of -1 is not looked up.
                    elemId = familySymbol.get_Parameter(BuiltInParameter.SYMBOL_FAMILY_NAME_PARAM).AsElementId();
                    if (elemId != null && Common.LongFromElementId(elemId) != -1)
                    {
                        family = Common.Security().GetElementByID(familySymbol.Document, elemId);
                    }
                }
                catch (Exception e)
                {
                    Common.LogError(string.Format(@"ProjectFamilySymbolFunctions::GetFamily, Family symbol: {0}, Error: {1}", familySymbol.Name, e.Message));
                }
            }

            if (family == null)
            {
                Common.LogError(string.Format(@"ProjectFamilySymbolFunctions::GetFamily, family is null for family symbol: {0}", familySymbol.Name));
            }
            return family;
        }
    }
}
