// Stand-in for Autodesk.AutoCAD.DatabaseServices.Database: an in-memory drawing of objects keyed by
// handle, with its symbol tables and named objects dictionary; ReadDwgFile and SaveAs read and write
// it as plain JSON (see StandIn.DrawingFile).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.StandIn;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class Database : DisposableWrapper
    {
        internal readonly Dictionary<long, DBObject> Objects = new Dictionary<long, DBObject>();
        internal long NextHandle = 1;

        public Database() : this(true, false) { }

        public Database(bool buildDefaultDrawing, bool noDocument)
        {
            TransactionManager = new TransactionManager(this);
            if (buildDefaultDrawing) BuildDefaults();
        }

        public TransactionManager TransactionManager { get; }
        public string Filename { get; internal set; } = string.Empty;
        public ObjectId BlockTableId { get; internal set; }
        public ObjectId LayerTableId { get; internal set; }
        public ObjectId TextStyleTableId { get; internal set; }
        public ObjectId LinetypeTableId { get; internal set; }
        public ObjectId RegAppTableId { get; internal set; }
        public ObjectId NamedObjectsDictionaryId { get; internal set; }
        public ObjectId Clayer { get; set; }
        public ObjectId Textstyle { get; set; }
        public ObjectId Celtype { get; set; }
        public ObjectId CurrentSpaceId => ((BlockTable)Lookup(BlockTableId.Handle.Value))[BlockTableRecord.ModelSpace];
        public DatabaseSummaryInfo SummaryInfo { get; set; } = new DatabaseSummaryInfo();
        public double Insunits { get; set; }
        public bool TileMode { get; set; } = true;

        /// <summary>Extents of model space (from its entities).</summary>
        public Point3d Extmin => SpaceExtents(BlockTableRecord.ModelSpace).MinPoint;
        public Point3d Extmax => SpaceExtents(BlockTableRecord.ModelSpace).MaxPoint;
        public Point3d Pextmin => SpaceExtents(BlockTableRecord.PaperSpace).MinPoint;
        public Point3d Pextmax => SpaceExtents(BlockTableRecord.PaperSpace).MaxPoint;

        private Extents3d SpaceExtents(string space)
        {
            var btr = (BlockTableRecord)Lookup(((BlockTable)Lookup(BlockTableId.Handle.Value))[space].Handle.Value);
            Extents3d? e = null;
            foreach (var id in btr)
            {
                var b = (Lookup(id.Handle.Value) as Entity)?.Bounds;
                if (b == null) continue;
                if (e == null) e = b; else { var x = e.Value; x.AddExtents(b.Value); e = x; }
            }
            return e ?? new Extents3d(Point3d.Origin, Point3d.Origin);
        }
        public int Measurement { get; set; }

        /// <summary>Reads a drawing file written by SaveAs (or made by hand) into this database.</summary>
        public void ReadDwgFile(string fileName, FileShare fileSharing, bool allowCPConversion, string password)
        {
            DrawingFile.Read(this, fileName);
            Filename = fileName;
        }

        public void ReadDwgFile(string fileName, FileOpenMode mode, bool allowCPConversion, string password)
            => ReadDwgFile(fileName, FileShare.Read, allowCPConversion, password);

        public void SaveAs(string fileName, DwgVersion version)
        {
            DrawingFile.Write(this, fileName);
            Filename = fileName;
        }

        public void SaveAs(string fileName, bool bBakAndRename, DwgVersion version, object security) => SaveAs(fileName, version);

        public ObjectId GetObjectId(bool createIfNotFound, Handle objHandle, int identifier)
        {
            if (Lookup(objHandle.Value) == null) throw new Runtime.Exception(ErrorStatus.KeyNotFound, "Unknown handle " + objHandle);
            return new ObjectId(this, objHandle.Value);
        }

        public bool TryGetObjectId(Handle handle, out ObjectId id)
        {
            id = Lookup(handle.Value) == null ? ObjectId.Null : new ObjectId(this, handle.Value);
            return !id.IsNull;
        }

        /// <summary>Every live object of the drawing (stand-in helper for selections).</summary>
        internal IEnumerable<DBObject> AllObjects => Objects.Values.Where(o => !o.IsErased);

        internal DBObject Lookup(long handle) => Objects.TryGetValue(handle, out var o) ? o : null;

        /// <summary>Adds an object to the drawing under a new handle (or its own, when it brings one).</summary>
        internal ObjectId AddObject(DBObject obj, ObjectId owner)
        {
            if (obj.Db == this && Objects.ContainsKey(obj.HandleValue)) return obj.ObjectId;
            if (obj.HandleValue == 0 || Objects.ContainsKey(obj.HandleValue)) obj.HandleValue = NextHandle;
            NextHandle = Math.Max(NextHandle, obj.HandleValue + 1);
            obj.Db = this;
            obj.OwnerId = owner;
            Objects[obj.HandleValue] = obj;
            TransactionManager.TopTransaction?.Added(obj);
            return obj.ObjectId;
        }

        internal void RemoveObject(DBObject obj)
        {
            Objects.Remove(obj.HandleValue);
        }

        /// <summary>Records the object's state in the running transaction before it changes.</summary>
        internal void Touch(DBObject obj) => TransactionManager.TopTransaction?.Snapshot(obj);

        internal void BuildDefaults()
        {
            var bt = new BlockTable();
            BlockTableId = AddObject(bt, ObjectId.Null);
            bt.Add(new BlockTableRecord { Name = BlockTableRecord.ModelSpace });
            bt.Add(new BlockTableRecord { Name = BlockTableRecord.PaperSpace });

            var lt = new LayerTable();
            LayerTableId = AddObject(lt, ObjectId.Null);
            Clayer = lt.Add(new LayerTableRecord { Name = "0" });

            var ts = new TextStyleTable();
            TextStyleTableId = AddObject(ts, ObjectId.Null);
            Textstyle = ts.Add(new TextStyleTableRecord { Name = "Standard" });

            var ltt = new LinetypeTable();
            LinetypeTableId = AddObject(ltt, ObjectId.Null);
            ltt.Add(new LinetypeTableRecord { Name = "ByBlock" });
            Celtype = ltt.Add(new LinetypeTableRecord { Name = "ByLayer" });
            ltt.Add(new LinetypeTableRecord { Name = "Continuous" });

            var rat = new RegAppTable();
            RegAppTableId = AddObject(rat, ObjectId.Null);
            rat.Add(new RegAppTableRecord { Name = "ACAD" });

            NamedObjectsDictionaryId = AddObject(new DBDictionary(), ObjectId.Null);
        }
    }
}
