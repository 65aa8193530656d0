// Part of the stand-in for Autodesk.AutoCAD.DatabaseServices.Database: its external references, each a block
// whose PathName (absolute, or beside the host drawing) names another drawing file of the stand-in.
using System.IO;
using System.Linq;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class Database
    {
        /// <summary>The referenced drawings are read when the graph is made; there is nothing to resolve before.</summary>
        public void ResolveXrefs(bool useThreadEngine, bool doNewOnly) { }

        /// <summary>This drawing and, below it, the drawings its xref blocks reference (and theirs, in turn).</summary>
        public XrefGraph GetHostDwgXrefGraph(bool includeGhosts) => new XrefGraph(Node(this, ObjectId.Null, Filename, 0));

        private static XrefGraphNode Node(Database db, ObjectId blockId, string name, int depth)
        {
            var node = new XrefGraphNode { Name = name, BlockTableRecordId = blockId, Database = db, XrefStatus = blockId.IsNull ? XrefStatus.NotAnXref : XrefStatus.Resolved };
            if (db == null || depth > 16) return node;
            var blocks = db.AllObjects.OfType<BlockTableRecord>().Where(b => b.IsFromExternalReference).ToList();
            foreach (var block in blocks)
            {
                var path = Path.IsPathRooted(block.PathName) ? block.PathName : Path.Combine(Path.GetDirectoryName(db.Filename) ?? string.Empty, block.PathName);
                Database xref = null;
                if (File.Exists(path))
                {
                    xref = new Database(false, true);
                    xref.ReadDwgFile(path, FileShare.Read, true, null);
                }
                var child = xref == null
                    ? new XrefGraphNode { Name = block.Name, BlockTableRecordId = block.ObjectId, XrefStatus = XrefStatus.FileNotFound }
                    : Node(xref, block.ObjectId, block.Name, depth + 1);
                node.Outgoing.Add(child);
            }
            return node;
        }
    }
}
