// Stand-in for Autodesk.Civil.DatabaseServices.Pipe (members PipeDesigner calls): a straight pipe between two centreline
// points, its section, the structures at its ends, and its slope, length and cover (ground of its reference surface
// above the outside top of the pipe).
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Newtonsoft.Json;

namespace Autodesk.Civil.DatabaseServices
{
    public partial class Pipe
    {
        public Point3d StartPoint { get; set; }
        public Point3d EndPoint { get; set; }
        public double InnerHeight { get; set; }
        public double InnerDiameterOrWidth { get; set; }
        public double WallThickness { get; set; }
        public ObjectId StartStructureId { get; set; }
        public ObjectId EndStructureId { get; set; }

        [JsonIgnore] public PipeSubEntityType SubEntityType => PipeSubEntityType.Straight;

        [JsonIgnore] public Curve2d Curve2d => new Curve2d(new Point2d(StartPoint.X, StartPoint.Y), new Point2d(EndPoint.X, EndPoint.Y));

        [JsonIgnore] public double Length2DCenterToCenter => Curve2d.GetLength(0, Curve2d.EndParameter);

        /// <summary>Rise over run between the centreline ends.</summary>
        [JsonIgnore] public double Slope => Length2DCenterToCenter == 0 ? 0 : (EndPoint.Z - StartPoint.Z) / Length2DCenterToCenter;

        [JsonIgnore] public double MinimumCover => Covers().DefaultIfEmpty(0).Min();
        [JsonIgnore] public double MaximumCover => Covers().DefaultIfEmpty(0).Max();

        /// <summary>Cover at eleven points from start to end where the reference surface has ground.</summary>
        private IEnumerable<double> Covers()
        {
            if (!RefSurfaceId.IsValid || !(RefSurfaceId.GetObject(OpenMode.ForRead) is Surface surface)) yield break;
            for (int i = 0; i <= 10; i++)
            {
                Point3d p = StartPoint + (EndPoint - StartPoint) * (i / 10.0);
                double ground;
                try { ground = surface.FindElevationAtXY(p.X, p.Y); }
                catch (Exception) { continue; }
                yield return ground - (p.Z + InnerHeight / 2 + WallThickness);
            }
        }

        protected internal override IEnumerable<Point3d> ExtentsPoints() => new[] { StartPoint, EndPoint };
    }
}
