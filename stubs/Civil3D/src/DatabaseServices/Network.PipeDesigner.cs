// Stand-in for Autodesk.Civil.DatabaseServices.Network (members PipeDesigner calls): the shortest way between two parts.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices
{
    public partial class Network
    {
        /// <summary>The parts strictly between two parts along the pipes that join them, by the shortest total pipe length
        /// (which goes into distance, the two end parts' pipes included). Throws when no pipes join them.</summary>
        public static ObjectIdCollection FindShortestNetworkPath(ObjectId startPartId, ObjectId endPartId, ref double distance)
        {
            Database db = startPartId.Database;
            var pipes = CivilData.Objects<Pipe>(db).Where(p => !p.IsErased).ToList();
            IEnumerable<ObjectId> Neighbours(ObjectId id)
            {
                var obj = id.GetObject(OpenMode.ForRead);
                if (obj is Pipe pipe) return new[] { pipe.StartStructureId, pipe.EndStructureId }.Where(s => s.IsValid);
                return pipes.Where(p => p.StartStructureId == id || p.EndStructureId == id).Select(p => p.ObjectId);
            }
            double Weight(ObjectId id) => id.GetObject(OpenMode.ForRead) is Pipe p ? p.Length2DCenterToCenter : 0;

            var cost = new Dictionary<ObjectId, double> { [startPartId] = Weight(startPartId) };
            var previous = new Dictionary<ObjectId, ObjectId>();
            var open = new List<ObjectId> { startPartId };
            while (open.Count > 0)
            {
                ObjectId current = open.OrderBy(id => cost[id]).First();
                open.Remove(current);
                if (current == endPartId) break;
                foreach (ObjectId next in Neighbours(current))
                {
                    double c = cost[current] + Weight(next);
                    if (cost.TryGetValue(next, out double known) && known <= c) continue;
                    cost[next] = c;
                    previous[next] = current;
                    open.Add(next);
                }
            }
            if (!cost.ContainsKey(endPartId)) throw new InvalidOperationException("The parts are not joined.");
            distance = cost[endPartId];
            var path = new List<ObjectId>();
            for (ObjectId id = previous.TryGetValue(endPartId, out ObjectId p0) ? p0 : ObjectId.Null; id != startPartId && !id.IsNull; id = previous[id]) path.Insert(0, id);
            return new ObjectIdCollection(path.ToArray());
        }
    }
}
