// Stand-in for Autodesk.Civil.DatabaseServices.Structure (members PipeDesigner calls): its place, rim and sump, the pipes
// whose ends meet it, and its station on its reference alignment. The sump depth is measured from the lowest invert of
// the connected pipes.
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Newtonsoft.Json;

namespace Autodesk.Civil.DatabaseServices
{
    public partial class Structure
    {
        private double sumpElevation;

        public Point3d Location { get; set; }
        public double RimElevation { get; set; }

        /// <summary>Setting it keeps the sump depth matching it.</summary>
        public double SumpElevation
        {
            get => sumpElevation;
            set
            {
                sumpElevation = value;
                double? lowest = LowestInvert();
                if (lowest.HasValue) SumpDepth = lowest.Value - value;
            }
        }

        [JsonIgnore] public double Easting => Location.X;
        [JsonIgnore] public double Northing => Location.Y;
        [JsonIgnore] public double Height => RimElevation - SumpElevation;
        [JsonIgnore] public double Station => StationAndOffset()[0];
        [JsonIgnore] public double Offset => StationAndOffset()[1];

        [JsonIgnore] public int ConnectedPipesCount => ConnectedPipes().Count;
        [JsonIgnore] public int ConnectedPartCount => ConnectedPipesCount;

        public ObjectId get_ConnectedPipe(int index) => ConnectedPipes()[index].ObjectId;

        public string[] GetConnectedPipeNames() => ConnectedPipes().Select(p => p.Name).ToArray();

        /// <summary>Puts the sump below the lowest connected invert: at the sump depth when the sump is controlled by
        /// depth, otherwise the depth follows the sump elevation.</summary>
        public void ResizeByPipeDepths()
        {
            double? lowest = LowestInvert();
            if (!lowest.HasValue) return;
            if (ControlSumpBy == StructureControlSumpType.ByDepth) sumpElevation = lowest.Value - SumpDepth;
            else SumpDepth = lowest.Value - sumpElevation;
        }

        private List<Pipe> ConnectedPipes() =>
            Database == null ? new List<Pipe>()
                : CivilData.Objects<Pipe>(Database).Where(p => !p.IsErased && (p.StartStructureId == ObjectId || p.EndStructureId == ObjectId)).ToList();

        private double? LowestInvert()
        {
            var inverts = ConnectedPipes().Select(p => (p.StartStructureId == ObjectId ? p.StartPoint.Z : p.EndPoint.Z) - p.InnerHeight / 2).ToList();
            return inverts.Count == 0 ? (double?)null : inverts.Min();
        }

        private double[] StationAndOffset()
        {
            var alignment = (Alignment)RefAlignmentId.GetObject(OpenMode.ForRead);
            double station = 0, offset = 0;
            alignment.StationOffset(Location.X, Location.Y, ref station, ref offset);
            return new[] { station, offset };
        }

        protected internal override IEnumerable<Point3d> ExtentsPoints() => new[] { Location };
    }
}
