// Part of the stand-in for Autodesk.AutoCAD.DatabaseServices.Database: its external references, each a block
// whose PathName (absolute, or beside the host drawing) names another drawing file of the stand-in; its plot style
// mode and plot style names; loading a linetype from a .lin file; the lineweight nearest a width.
using System;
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

        /// <summary>True when the drawing's plot styles go by colour (a .ctb), false when layers name their plot styles.</summary>
        public bool PlotStyleMode { get; set; } = true;

        /// <summary>The plot style names dictionary (ACAD_PLOTSTYLENAME), made with its "Normal" entry when missing.</summary>
        public ObjectId PlotStyleNameDictionaryId
        {
            get
            {
                var named = (DBDictionary)Lookup(NamedObjectsDictionaryId.Handle.Value);
                if (named.Contains("ACAD_PLOTSTYLENAME")) return named.GetAt("ACAD_PLOTSTYLENAME");
                var id = named.SetAt("ACAD_PLOTSTYLENAME", new DictionaryWithDefaultDictionary());
                ((DBDictionary)Lookup(id.Handle.Value)).SetAt("Normal", new PlaceHolder());
                return id;
            }
        }

        /// <summary>
        /// Adds the linetype of that name from a .lin file ("*NAME,description" followed by its pattern line, whose
        /// dashes, texts and shapes the record takes).
        /// </summary>
        public void LoadLineTypeFile(string ltypeName, string filename)
        {
            var lines = File.ReadAllLines(filename).Select(l => l.Trim()).ToList();
            var at = lines.FindIndex(l => l.StartsWith("*") && string.Equals(l.Substring(1).Split(',')[0].Trim(), ltypeName, StringComparison.OrdinalIgnoreCase));
            if (at < 0) throw new Runtime.Exception(Runtime.ErrorStatus.KeyNotFound, ltypeName + " is not in " + filename);
            var header = lines[at];
            var comma = header.IndexOf(',');
            var description = comma < 0 ? string.Empty : header.Substring(comma + 1).Trim();
            var table = (LinetypeTable)Lookup(LinetypeTableId.Handle.Value);
            if (!table.Has(ltypeName))
            {
                var record = new LinetypeTableRecord { Name = header.Substring(1, (comma < 0 ? header.Length : comma) - 1).Trim(), AsciiDescription = description, Comments = description };
                if (at + 1 < lines.Count) AddDashes(record, lines[at + 1], filename);
                table.Add(record);
            }
        }

        /// <summary>The lineweight closest to a width in hundredths of a millimetre (the thinner one of two as close).</summary>
        public LineWeight GetNearestLineWeight(int weight) =>
            Enum.GetValues(typeof(LineWeight)).Cast<LineWeight>().Where(w => (int)w >= 0)
                .OrderBy(w => Math.Abs((int)w - weight)).ThenBy(w => (int)w).First();
    }
}
