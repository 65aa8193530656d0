// Stand-in for Revit's Autodesk.Revit.DB.GeomCombination (members InvisibilityAdvisor calls): the joined elements themselves.
using System.Linq;

namespace Autodesk.Revit.DB
{
    public partial class GeomCombination
    {
        public CombinableElementArray AllMembers
        {
            get
            {
                CombinableElementArray members = new CombinableElementArray();
                foreach (CombinableElement member in CombinedIds.Select(id => Document.GetElement(id)).OfType<CombinableElement>()) members.Append(member);
                return members;
            }
        }
    }
}
