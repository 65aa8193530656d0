// Stand-in for Autodesk.AutoCAD.DatabaseServices.Database: its dimension styles, multileader styles, fingerprint,
// UCS and file version (LabelGenie).
using System;
using Autodesk.AutoCAD.Geometry;
using Newtonsoft.Json;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class Database
    {
        private ObjectId _dimStyleTableId;
        private ObjectId _mleaderStyleDictionaryId;

        /// <summary>The drawing's own id: kept with the drawing (StandIn.DrawingFingerprint), made when first asked.</summary>
        public string FingerprintGuid
        {
            get
            {
                var stored = (StandIn.DrawingFingerprint)AllObjectsOf<StandIn.DrawingFingerprint>();
                if (stored == null) AddObject(stored = new StandIn.DrawingFingerprint { Guid = System.Guid.NewGuid().ToString("B").ToUpperInvariant() }, ObjectId.Null);
                return stored.Guid;
            }
        }

        public ObjectId DimStyleTableId
        {
            get
            {
                if (_dimStyleTableId.IsNull || !_dimStyleTableId.IsValid)
                {
                    var table = (DimStyleTable)AllObjectsOf<DimStyleTable>() ?? new DimStyleTable();
                    _dimStyleTableId = table.Db == this ? table.ObjectId : AddObject(table, ObjectId.Null);
                    if (!table.Has("Standard")) Dimstyle = table.Add(new DimStyleTableRecord { Name = "Standard" });
                }
                return _dimStyleTableId;
            }
        }

        public ObjectId Dimstyle { get; set; }

        public ObjectId MLeaderStyleDictionaryId
        {
            get
            {
                if (_mleaderStyleDictionaryId.IsNull || !_mleaderStyleDictionaryId.IsValid)
                {
                    var nod = (DBDictionary)Lookup(NamedObjectsDictionaryId.Handle.Value);
                    _mleaderStyleDictionaryId = nod.Contains("ACAD_MLEADERSTYLE")
                        ? nod.GetAt("ACAD_MLEADERSTYLE")
                        : nod.SetAt("ACAD_MLEADERSTYLE", new DBDictionary());
                    var styles = (DBDictionary)Lookup(_mleaderStyleDictionaryId.Handle.Value);
                    if (!styles.Contains("Standard")) MLeaderstyle = styles.SetAt("Standard", new MLeaderStyle { Name = "Standard" });
                }
                return _mleaderStyleDictionaryId;
            }
        }

        public ObjectId MLeaderstyle { get; set; }

        public Vector3d Ucsxdir { get; set; } = Vector3d.XAxis;
        public DwgVersion OriginalFileVersion => DwgVersion.Current;
        [JsonIgnore] public object SecurityParameters => null;

        private DBObject AllObjectsOf<T>() where T : DBObject
        {
            foreach (var o in AllObjects) if (o is T) return o;
            return null;
        }
    }
}
