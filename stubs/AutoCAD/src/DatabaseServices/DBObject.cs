// Stand-in for Autodesk.AutoCAD.DatabaseServices.DBObject: a drawing object with its handle, owner,
// erased flag, extension dictionary and xdata; written to the drawing file with its stored properties.
using System.Linq;
using Autodesk.AutoCAD.GraphicsInterface;
using Autodesk.AutoCAD.Runtime;
using Newtonsoft.Json;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public abstract partial class DBObject : Drawable
    {
        [JsonProperty("Handle", Order = -10)]
        internal long HandleValue;

        [JsonIgnore] internal Database Db;

        [JsonIgnore] public ObjectId ObjectId => new ObjectId(Db, HandleValue);
        [JsonIgnore] public ObjectId Id => ObjectId;
        [JsonIgnore] public Handle Handle => new Handle(HandleValue);
        [JsonIgnore] public Database Database => Db;
        [JsonIgnore] public bool IsNewObject => Db == null;
        [JsonIgnore] public bool IsWriteEnabled { get; internal set; } = true;
        [JsonIgnore] public bool IsReadEnabled => true;

        public ObjectId OwnerId { get; set; }
        public bool IsErased { get; set; }
        public ObjectId ExtensionDictionary { get; set; }
        public ResultBuffer XData { get; set; }

        /// <summary>The id behind an object's COM counterpart.</summary>
        public static ObjectId FromAcadObject(object acadObject) =>
            acadObject is Interop.Common.AcadObject a ? a.Id : throw new Runtime.Exception(ErrorStatus.InvalidInput, "Not a drawing object.");

        /// <summary>A copy of the object that belongs to no drawing yet.</summary>
        public virtual object Clone()
        {
            StandIn.DrawingJson.ReadingDatabase = Db;
            DBObject copy;
            try { copy = (DBObject)Newtonsoft.Json.JsonConvert.DeserializeObject(StandIn.DrawingFile.Capture(this), GetType(), StandIn.DrawingJson.Settings); }
            finally { StandIn.DrawingJson.ReadingDatabase = null; }
            copy.HandleValue = 0;
            copy.Db = null;
            return copy;
        }

        public void Erase() => Erase(true);

        public void Erase(bool erasing)
        {
            Db?.Touch(this);
            IsErased = erasing;
        }

        public void UpgradeOpen()
        {
            Db?.Touch(this);
            IsWriteEnabled = true;
        }

        public void DowngradeOpen() => IsWriteEnabled = false;

        public void CreateExtensionDictionary()
        {
            if (!ExtensionDictionary.IsNull) return;
            if (Db == null) throw new Runtime.Exception(ErrorStatus.NotApplicable, "Object is not in a database.");
            Db.Touch(this);
            ExtensionDictionary = Db.AddObject(new DBDictionary(), ObjectId);
        }

        public ResultBuffer GetXDataForApplication(string applicationName)
        {
            if (XData == null) return null;
            var values = XData.AsArray();
            var list = new System.Collections.Generic.List<TypedValue>();
            for (int i = 0; i < values.Length; i++)
            {
                if (values[i].TypeCode != (short)DxfCode.ExtendedDataRegAppName ||
                    !string.Equals(values[i].Value as string, applicationName, System.StringComparison.OrdinalIgnoreCase)) continue;
                list.Add(values[i]);
                for (i++; i < values.Length && values[i].TypeCode != (short)DxfCode.ExtendedDataRegAppName; i++) list.Add(values[i]);
                i--;
            }
            return list.Count == 0 ? null : new ResultBuffer(list.ToArray());
        }
    }
}
