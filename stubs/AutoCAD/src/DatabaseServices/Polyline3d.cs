// Stand-in for Autodesk.AutoCAD.DatabaseServices.Polyline3d: its vertices are PolylineVertex3d
// objects owned by it (enumerating the polyline gives their ids).
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Newtonsoft.Json;

namespace Autodesk.AutoCAD.DatabaseServices
{
    [DxfName("POLYLINE")]
    [JsonObject]
    public partial class Polyline3d : Curve, IEnumerable<ObjectId>
    {
        private List<Point3d> _pending = new List<Point3d>();

        public Polyline3d() { }

        /// <summary>The vertices become objects once the polyline is added to a drawing.</summary>
        public Polyline3d(Poly3dType type, Point3dCollection vertices, bool closed)
        {
            _pending = vertices.ToList();
            IsClosed = closed;
        }

        [JsonProperty] internal List<ObjectId> VertexIds = new List<ObjectId>();
        [JsonProperty("Closed")] internal bool IsClosed;

        public override bool Closed { get => IsClosed; set => IsClosed = value; }
        public override Point3d StartPoint => Positions().FirstOrDefault();
        public override Point3d EndPoint => IsClosed ? Positions().FirstOrDefault() : Positions().LastOrDefault();

        public override double Length
        {
            get
            {
                var v = Positions();
                double l = 0;
                for (int i = 1; i < v.Count; i++) l += v[i - 1].DistanceTo(v[i]);
                if (IsClosed && v.Count > 2) l += v[v.Count - 1].DistanceTo(v[0]);
                return l;
            }
        }

        public ObjectId AppendVertex(PolylineVertex3d vertex)
        {
            if (Db == null) throw new Runtime.Exception(ErrorStatus.NotApplicable, "Polyline is not in a database.");
            Db.Touch(this);
            var id = Db.AddObject(vertex, ObjectId);
            VertexIds.Add(id);
            return id;
        }

        internal List<Point3d> Positions()
        {
            if (Db != null && _pending.Count > 0)
            {
                var pending = _pending;
                _pending = new List<Point3d>();
                foreach (var p in pending) AppendVertex(new PolylineVertex3d(p));
            }
            return Db == null ? _pending : VertexIds.Select(id => Db.Lookup(id.Handle.Value)).OfType<PolylineVertex3d>().Select(v => v.Position).ToList();
        }

        public IEnumerator<ObjectId> GetEnumerator()
        {
            Positions();
            return VertexIds.Where(id => id.IsValid && !id.IsErased).ToList().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        protected internal override IEnumerable<Point3d> ExtentsPoints() => Positions();
    }
}
