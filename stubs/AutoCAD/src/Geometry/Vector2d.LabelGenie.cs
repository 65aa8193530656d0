// Stand-in for Autodesk.AutoCAD.Geometry.Vector2d: the unit vector and the perpendicular (LabelGenie).
namespace Autodesk.AutoCAD.Geometry
{
    public partial struct Vector2d
    {
        public Vector2d GetNormal() => Length == 0 ? this : new Vector2d(X / Length, Y / Length);

        /// <summary>The vector turned a quarter turn anticlockwise.</summary>
        public Vector2d GetPerpendicularVector() => new Vector2d(-Y, X);
    }
}
