// Stand-in for Revit's Autodesk.Revit.DB.Reference (members the dashboard DAL calls): the point and kind of a reference.
namespace Autodesk.Revit.DB
{
    public partial class Reference
    {
        public XYZ GlobalPoint { get; internal set; }

        public UV UVPoint { get; internal set; }

        public ElementReferenceType ElementReferenceType { get; internal set; } = ElementReferenceType.REFERENCE_TYPE_NONE;
    }
}
