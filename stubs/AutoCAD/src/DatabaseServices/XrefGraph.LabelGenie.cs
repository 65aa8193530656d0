// Stand-in for Autodesk.AutoCAD.DatabaseServices.XrefGraph: its nodes by index, the host drawing first (LabelGenie).
using System.Collections.Generic;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class XrefGraph
    {
        private List<XrefGraphNode> Nodes()
        {
            var nodes = new List<XrefGraphNode>();
            void Walk(XrefGraphNode node)
            {
                if (nodes.Contains(node)) return;
                nodes.Add(node);
                for (int i = 0; i < node.NumOut; i++) Walk((XrefGraphNode)node.Out(i));
            }
            Walk(RootNode);
            return nodes;
        }

        public int NumNodes => Nodes().Count;
        public XrefGraphNode GetXrefNode(int index) => Nodes()[index];
    }
}
