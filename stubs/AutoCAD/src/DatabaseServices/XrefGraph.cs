// Stand-in for Autodesk.AutoCAD.DatabaseServices.XrefGraph: a drawing and the drawings it references.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class XrefGraph
    {
        internal XrefGraph(XrefGraphNode root) { RootNode = root; }

        public XrefGraphNode RootNode { get; }
    }
}
