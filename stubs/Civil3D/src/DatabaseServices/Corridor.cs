// Stand-in for Autodesk.Civil.DatabaseServices.Corridor: kept as its baselines (each with its regions
// and their subassembly targets) and the names of its corridor surfaces. Read as a curve it runs along
// its first baseline's alignment. The corridor's 3D model is not built: Rebuild changes nothing.
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Newtonsoft.Json;

namespace Autodesk.Civil.DatabaseServices
{
    [Autodesk.AutoCAD.Runtime.DxfName("AECC_CORRIDOR")]
    public class Corridor : Entity
    {
        private BaselineCollection _baselines = new BaselineCollection();

        [JsonProperty]
        public BaselineCollection Baselines
        {
            get { foreach (var b in _baselines) b.Link(this); return _baselines; }
            private set => _baselines = value ?? new BaselineCollection();
        }

        [JsonProperty] public List<CorridorSurface> CorridorSurfaces { get; private set; } = new List<CorridorSurface>();

        /// <summary>The targets of every region of every baseline, in that order.</summary>
        public SubassemblyTargetInfoCollection GetTargets() =>
            new SubassemblyTargetInfoCollection(Baselines.SelectMany(b => b.GetTargets()));

        /// <summary>Sets back the target objects of a collection that GetTargets gave.</summary>
        public void SetTargets(SubassemblyTargetInfoCollection targets)
        {
            int start = 0;
            foreach (var b in Baselines)
            {
                int count = b.CountTargets();
                b.SetTargets(SubassemblyTargetInfoCollection.Slice(targets, start, count, GetTargets().Count));
                start += count;
            }
        }

        public void Rebuild() { }

        protected internal override IList<Point3d> PathPoints()
        {
            var alignmentId = Baselines.Select(b => b.AlignmentId).FirstOrDefault();
            return alignmentId.IsValid ? ((Alignment)alignmentId.GetObject(OpenMode.ForRead)).Vertices : new List<Point3d>();
        }

        [JsonIgnore] public override Point3d StartPoint => PathPoints().FirstOrDefault();
        [JsonIgnore] public override Point3d EndPoint => PathPoints().LastOrDefault();

        [JsonIgnore]
        public override double Length
        {
            get
            {
                var p = PathPoints();
                double length = 0;
                for (int i = 1; i < p.Count; i++) length += p[i - 1].DistanceTo(p[i]);
                return length;
            }
        }
    }
}
