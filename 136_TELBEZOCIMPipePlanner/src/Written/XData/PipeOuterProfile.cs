using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.DatabaseServices;

namespace TELBEZO.CIM.PipePlanner.Classes
{
    /// <summary>
    /// The outside of a pipe: the line along its outside top from end to end, and its extents in plan.
    /// </summary>
    public class PipeOuterProfile
    {
        private readonly Pipe pipe;

        internal PipeOuterProfile(Pipe pipe) { this.pipe = pipe; }

        /// <summary>The 3D length of the pipe's outside top.</summary>
        public double GetOuterProfileLength(Transaction transaction) => pipe.StartPoint.DistanceTo(pipe.EndPoint);

        /// <summary>The plan extents of the pipe's outside (its ends widened by half its outer width).</summary>
        public Extents3d? GetExtentsXY(Transaction transaction)
        {
            double half = pipe.InnerDiameterOrWidth / 2.0 + pipe.WallThickness;
            var min = new Point3d(System.Math.Min(pipe.StartPoint.X, pipe.EndPoint.X) - half, System.Math.Min(pipe.StartPoint.Y, pipe.EndPoint.Y) - half, 0);
            var max = new Point3d(System.Math.Max(pipe.StartPoint.X, pipe.EndPoint.X) + half, System.Math.Max(pipe.StartPoint.Y, pipe.EndPoint.Y) + half, 0);
            return new Extents3d(min, max);
        }
    }
}
