using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil;

namespace TELBEZO.CIM.FeatureLine2Alignment.Helpers
{
    internal partial class FillAlignmentHelper
    {
        /// <summary>
        /// The feature line's vertices, in order and without repeats (written from its caller, Vertices): along a 2D
        /// base curve each vertex, and for an arc segment its points at twelfths of the arc (AddArcPoint); otherwise
        /// every point of the feature line, PIs and elevation points alike.
        /// </summary>
        private FLVertexList GetFLVertexList()
        {
            FLVertexList list = new FLVertexList();
            if (MFeatureLine_i == null)
            {
                return list;
            }

            if (MFeatureLine_i.BaseCurve is Polyline pLine)
            {
                for (int i = 0; i < pLine.NumberOfVertices; i++)
                {
                    if (pLine.GetSegmentType(i) == SegmentType.Arc)
                    {
                        AddArcPoint(pLine.GetArcSegmentAt(i), list);
                    }
                    else
                    {
                        list.AddUniq(pLine.GetPoint3dAt(i));
                    }
                }
                return list;
            }

            foreach (Point3d point in MFeatureLine_i.GetPoints(FeatureLinePointType.AllPoints))
            {
                list.AddUniq(point);
            }
            return list;
        }
    }
}
