// Part of the stand-in for Autodesk.Civil.DatabaseServices.TinSurface: its definition. The surface's own points and
// its operations in order (breakline groups, boundaries, pasted surfaces, raised vertices) make its points when it is
// rebuilt.
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Newtonsoft.Json;

namespace Autodesk.Civil.DatabaseServices
{
    public partial class TinSurface
    {
        /// <summary>The points the surface had of its own before its first breakline or operation.</summary>
        [JsonProperty] internal List<Point3d> OwnPoints;

        public SurfaceOperationCollection Operations { get; set; } = new SurfaceOperationCollection();

        [JsonIgnore] public TinSurfaceVertexCollection Vertices => new TinSurfaceVertexCollection(Points.Select(p => new TinSurfaceVertex(p)));

        /// <summary>Adds an empty TIN surface with that style to the working drawing's model space.</summary>
        public static ObjectId Create(string surfaceName, ObjectId styleId)
        {
            var id = Create(HostApplicationServices.WorkingDatabase, surfaceName);
            ((TinSurface)id.GetObject(OpenMode.ForWrite)).StyleId = styleId;
            return id;
        }

        /// <summary>Moves the given vertices up by the amount (down when it is negative).</summary>
        public void RaiseVertices(IEnumerable<TinSurfaceVertex> vertices, double amount)
        {
            Database?.Touch(this);
            Operations.Add(new SurfaceOperation { Kind = SurfaceOperation.Raise, Points = vertices.Select(v => v.Location).ToList(), Amount = amount });
            Rebuild();
        }

        public override void Rebuild()
        {
            Database?.Touch(this);
            KeepOwnPoints();
            var points = new List<Point3d>(OwnPoints);
            var clips = new List<SurfaceOperationAddBoundary>();
            void Add(IEnumerable<Point3d> added) => points.AddRange(added.Where(p => clips.All(c => SurfaceDefinitionBoundaries.Inside(c.Points, p))));
            foreach (var operation in Operations.Items)
            {
                if (operation is SurfaceOperationAddBreakline)
                    Add(operation.Points);
                else if (operation is SurfaceOperationAddBoundary boundary)
                    clips.Add(boundary);
                else if (operation.Kind == SurfaceOperation.Paste && operation.SurfaceId.IsValid && !operation.SurfaceId.IsErased)
                    Add(((Surface)operation.SurfaceId.GetObject(OpenMode.ForRead)).Points);
                else if (operation.Kind == SurfaceOperation.Raise)
                    points = points.Select(p => operation.Points.Any(q => q.Convert2d().IsEqualTo(p.Convert2d())) ? new Point3d(p.X, p.Y, p.Z + operation.Amount) : p).ToList();
            }
            Points = points;
        }

        /// <summary>The first change to the definition keeps the surface's own points apart from what the definition adds.</summary>
        internal void KeepOwnPoints()
        {
            if (OwnPoints == null) OwnPoints = new List<Point3d>(Points);
        }
    }
}
