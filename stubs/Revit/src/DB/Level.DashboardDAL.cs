// Stand-in for Revit's Autodesk.Revit.DB.Level (members the dashboard DAL calls): the reference to the level's plane.
namespace Autodesk.Revit.DB
{
    public partial class Level
    {
        /// <summary>A surface reference to the level's plane, at the project origin and the level's elevation.</summary>
        public Reference GetPlaneReference() => new Reference(this) { GlobalPoint = new XYZ(0, 0, Elevation), ElementReferenceType = ElementReferenceType.REFERENCE_TYPE_SURFACE };
    }
}
