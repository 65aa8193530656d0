// Stand-in for Revit's Autodesk.Revit.DB.FilledRegion: a filled region drawn in a view: its boundary loops of lines.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public partial class FilledRegion : Element
    {
        /// <summary>Each boundary loop as its corner points, as written in the document file.</summary>
        public List<List<XYZ>> BoundaryPoints { get; set; } = new List<List<XYZ>>();

        public IList<CurveLoop> GetBoundaries()
        {
            List<CurveLoop> loops = new List<CurveLoop>();
            foreach (List<XYZ> points in BoundaryPoints)
            {
                CurveLoop loop = new CurveLoop();
                for (int i = 0; i < points.Count; i++) loop.Append(Line.CreateBound(points[i], points[(i + 1) % points.Count]));
                loops.Add(loop);
            }
            return loops;
        }
    }
}
