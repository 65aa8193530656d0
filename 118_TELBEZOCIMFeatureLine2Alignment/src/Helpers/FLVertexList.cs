using System.Collections.Generic;

using Autodesk.AutoCAD.Geometry;

namespace TELBEZO.CIM.FeatureLine2Alignment.Helpers
{
	/// <summary>
	/// The FL vertex list class.
	/// </summary>
    public class FLVertexList : List<Point3d>
    {
		/// <summary>
		/// Adds the uniq.
		/// </summary>
		/// <param name="item">The item.</param>
		public void AddUniq(Point3d item)
        {
            // A point is dropped only when it lies within EqualPoint of the last stored point, so
            // equal points that are not adjacent are both kept.
            if (Count == 0 || item.DistanceTo(this[Count - 1]) > Tolerance.Global.EqualPoint)
            {
                Add(item);
            }
        }
    }
}
