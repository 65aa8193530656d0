// Stand-in for Autodesk.AutoCAD.DatabaseServices.GraphNode: a node of a graph and the nodes it leads to.
using System.Collections.Generic;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class GraphNode
    {
        internal readonly List<GraphNode> Outgoing = new List<GraphNode>();

        public int NumOut => Outgoing.Count;

        public GraphNode Out(int index) => Outgoing[index];
    }
}
