// Stand-in for Autodesk.AutoCAD.DatabaseServices.BlockTableRecord: a block definition or a space,
// holding the ids of its entities in drawing order.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Newtonsoft.Json;

namespace Autodesk.AutoCAD.DatabaseServices
{
    [JsonObject]
    public partial class BlockTableRecord : SymbolTableRecord, IEnumerable<ObjectId>
    {
        public const string ModelSpace = "*Model_Space";
        public const string PaperSpace = "*Paper_Space";

        [JsonProperty] internal List<ObjectId> Entities = new List<ObjectId>();

        public Point3d Origin { get; set; }
        public string Comments { get; set; } = string.Empty;
        public bool IsFromExternalReference { get; set; }
        public bool IsDynamicBlock { get; set; }
        public bool IsLayout => Name.StartsWith("*Model_Space", System.StringComparison.OrdinalIgnoreCase) || Name.StartsWith("*Paper_Space", System.StringComparison.OrdinalIgnoreCase);
        public bool IsAnonymous => Name.StartsWith("*") && !IsLayout;

        public ObjectId AppendEntity(Entity entity)
        {
            if (Db == null) throw new Runtime.Exception(ErrorStatus.NotApplicable, "Block is not in a database.");
            Db.Touch(this);
            var id = Db.AddObject(entity, ObjectId);
            Entities.Add(id);
            return id;
        }

        public ObjectIdCollection GetBlockReferenceIds(bool directOnly, bool forceValidity) =>
            new ObjectIdCollection(Db.AllObjects.OfType<BlockReference>().Where(r => r.BlockTableRecord == ObjectId).Select(r => r.ObjectId).ToArray());

        public IEnumerator<ObjectId> GetEnumerator() => Entities.Where(id => id.IsValid && !id.IsErased).ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
