// Stand-in for Revit's Autodesk.Revit.DB.GeometryInstance: a family's geometry placed by a transform.
namespace Autodesk.Revit.DB
{
    public class GeometryInstance : GeometryObject
    {
        internal GeometryInstance(GeometryElement symbolGeometry, Transform transform) { SymbolGeometry = symbolGeometry; Transform = transform; }

        internal GeometryElement SymbolGeometry { get; }

        public Transform Transform { get; }

        public GeometryElement GetSymbolGeometry() => SymbolGeometry;

        public GeometryElement GetInstanceGeometry() => SymbolGeometry;
    }
}
