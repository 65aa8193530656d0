// Stand-in for Revit's Autodesk.Revit.DB.Element (members the dashboard DAL calls): the demolished phase, the
// phase checks and the types an element may take.
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace Autodesk.Revit.DB
{
    public partial class Element
    {
        /// <summary>The phase the element is demolished in (InvalidElementId for none), as written in the document file.</summary>
        public ElementId DemolishedPhaseId { get; set; } = ElementId.InvalidElementId;

        /// <summary>Whether the element has phase properties: it is created in a phase.</summary>
        public bool HasPhases() => CreatedPhaseId != null && CreatedPhaseId != ElementId.InvalidElementId;

        public bool IsPhaseCreatedValid(ElementId createdPhaseId) => Document?.GetElement(createdPhaseId) is Phase;

        public bool IsPhaseDemolishedValid(ElementId demolishedPhaseId) => Document?.GetElement(demolishedPhaseId) is Phase;

        /// <summary>The types this element may take: a family's types, or the types of the element's category.</summary>
        public ICollection<ElementId> GetValidTypes()
        {
            if (Document == null) return new List<ElementId>();
            if (this is Family) return Document.Elements.OfType<FamilySymbol>().Where(s => s.FamilyId == Id).Select(s => s.Id).ToList();
            return Document.Elements.OfType<ElementType>().Where(t => t.BuiltInCategory == BuiltInCategory).Select(t => t.Id).ToList();
        }
    }
}
