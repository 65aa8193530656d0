// Stand-in for Autodesk.AutoCAD.Geometry.Vector2d: the unit vector, the perpendicular and scaling (LabelGenie).
namespace Autodesk.AutoCAD.Geometry
{
    public partial struct Vector2d
    {
        public Vector2d GetNormal() => Length == 0 ? this : new Vector2d(X / Length, Y / Length);

        /// <summary>The vector turned a quarter turn anticlockwise.</summary>
        public Vector2d GetPerpendicularVector() => new Vector2d(-Y, X);

        public static Vector2d operator *(Vector2d v, double factor) => new Vector2d(v.X * factor, v.Y * factor);
        public static Vector2d operator /(Vector2d v, double divisor) => new Vector2d(v.X / divisor, v.Y / divisor);
    }
}
