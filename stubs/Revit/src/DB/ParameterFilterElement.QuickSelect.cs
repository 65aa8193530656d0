// Stand-in for Revit's Autodesk.Revit.DB.ParameterFilterElement (members QuickSelect calls): the categories the filter applies to.
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public partial class ParameterFilterElement
    {
        public ICollection<ElementId> GetCategories() => new List<ElementId>(CategoryIds);
    }
}
