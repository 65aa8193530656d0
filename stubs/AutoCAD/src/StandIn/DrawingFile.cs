// Part of the AutoCAD stand-in (no AutoCAD counterpart): reads and writes a Database as plain JSON.
// A drawing made by hand may list only its objects: missing tables are built, layers, linetypes, text styles and
// block definitions without an owner join their tables, entities without an owner go to model space and layers they name are added.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Newtonsoft.Json;

namespace Autodesk.AutoCAD.StandIn
{
    public class DrawingFile
    {
        public long NextHandle { get; set; }
        public ObjectId BlockTable { get; set; }
        public ObjectId LayerTable { get; set; }
        public ObjectId TextStyleTable { get; set; }
        public ObjectId LinetypeTable { get; set; }
        public ObjectId RegAppTable { get; set; }
        public ObjectId NamedObjects { get; set; }
        public ObjectId CurrentLayer { get; set; }
        public DatabaseSummaryInfo SummaryInfo { get; set; }
        public bool? PlotStyleMode { get; set; }
        public LayerManager.LayerFilterTree LayerFilters { get; set; }
        public List<DBObject> Objects { get; set; } = new List<DBObject>();

        public static void Write(Database db, string path)
        {
            var file = new DrawingFile
            {
                NextHandle = db.NextHandle,
                BlockTable = db.BlockTableId,
                LayerTable = db.LayerTableId,
                TextStyleTable = db.TextStyleTableId,
                LinetypeTable = db.LinetypeTableId,
                RegAppTable = db.RegAppTableId,
                NamedObjects = db.NamedObjectsDictionaryId,
                CurrentLayer = db.Clayer,
                SummaryInfo = db.SummaryInfo,
                PlotStyleMode = db.PlotStyleMode,
                LayerFilters = db.LayerFilters,
                Objects = db.Objects.Values.Where(o => !o.IsErased).OrderBy(o => o.HandleValue).ToList()
            };
            File.WriteAllText(path, JsonConvert.SerializeObject(file, DrawingJson.Settings));
        }

        public static void Read(Database db, string path)
        {
            DrawingFile file;
            DrawingJson.ReadingDatabase = db;
            try { file = JsonConvert.DeserializeObject<DrawingFile>(File.ReadAllText(path), DrawingJson.Settings); }
            finally { DrawingJson.ReadingDatabase = null; }

            db.Objects.Clear();
            db.NextHandle = System.Math.Max(file.NextHandle, file.Objects.Select(o => o.HandleValue).DefaultIfEmpty(0).Max() + 1);
            foreach (var obj in file.Objects)
            {
                if (obj.HandleValue == 0) obj.HandleValue = db.NextHandle++;
                obj.Db = db;
                db.Objects[obj.HandleValue] = obj;
            }

            db.SummaryInfo = file.SummaryInfo ?? new DatabaseSummaryInfo();
            db.PlotStyleMode = file.PlotStyleMode ?? true;
            db.LayerFilters = file.LayerFilters ?? new LayerManager.LayerFilterTree();
            if (file.BlockTable.IsNull) db.BuildDefaults();
            else
            {
                db.BlockTableId = file.BlockTable;
                db.LayerTableId = file.LayerTable;
                db.TextStyleTableId = file.TextStyleTable;
                db.LinetypeTableId = file.LinetypeTable;
                db.RegAppTableId = file.RegAppTable;
                db.NamedObjectsDictionaryId = file.NamedObjects;
                db.Clayer = file.CurrentLayer;
            }

            var blockTable = (BlockTable)db.Lookup(db.BlockTableId.Handle.Value);
            var modelSpace = (BlockTableRecord)db.Lookup(blockTable[BlockTableRecord.ModelSpace].Handle.Value);
            var layers = (LayerTable)db.Lookup(db.LayerTableId.Handle.Value);
            var linetypes = (LinetypeTable)db.Lookup(db.LinetypeTableId.Handle.Value);
            foreach (var record in file.Objects.OfType<SymbolTableRecord>().Where(r => r.OwnerId.IsNull))
            {
                SymbolTable table = record is LayerTableRecord ? layers : record is LinetypeTableRecord ? (SymbolTable)linetypes
                    : record is TextStyleTableRecord ? (SymbolTable)db.Lookup(db.TextStyleTableId.Handle.Value)
                    : record is BlockTableRecord ? blockTable : null;
                if (table == null || table.Has(record.Name)) continue;
                record.OwnerId = table.ObjectId;
                table.Records.Add(record.ObjectId);
            }
            foreach (var entity in file.Objects.OfType<Entity>())
            {
                if (entity.OwnerId.IsNull)
                {
                    entity.OwnerId = modelSpace.ObjectId;
                    modelSpace.Entities.Add(entity.ObjectId);
                }
                if (!layers.Has(entity.Layer)) layers.Add(new LayerTableRecord { Name = entity.Layer });
            }
        }

        /// <summary>The object's stored state, as Transaction keeps it before a change.</summary>
        internal static string Capture(DBObject obj) => JsonConvert.SerializeObject(obj, DrawingJson.Settings);

        internal static void Restore(DBObject obj, string state)
        {
            DrawingJson.ReadingDatabase = obj.Db;
            try { JsonConvert.PopulateObject(state, obj, DrawingJson.Settings); }
            finally { DrawingJson.ReadingDatabase = null; }
        }
    }
}
