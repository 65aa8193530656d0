// Stand-in for Revit's Autodesk.Revit.DB.HostObjAttributes: a type of host element (walls, floors, ceilings, roofs,
// pads) with its compound structure, as written in the document file.
namespace Autodesk.Revit.DB
{
    public class HostObjAttributes : ElementType
    {
        public CompoundStructure CompoundStructure { get; set; }

        public CompoundStructure GetCompoundStructure() => CompoundStructure;
    }
}
