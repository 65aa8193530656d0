// Stand-in for Autodesk.AutoCAD.DatabaseServices.XrefGraphNode: one drawing of an xref graph, the block that
// references it in its host and whether its file was found.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public class XrefGraphNode : GraphNode
    {
        public string Name { get; internal set; }
        public ObjectId BlockTableRecordId { get; internal set; }
        public XrefStatus XrefStatus { get; internal set; }
        public Database Database { get; internal set; }
    }
}
