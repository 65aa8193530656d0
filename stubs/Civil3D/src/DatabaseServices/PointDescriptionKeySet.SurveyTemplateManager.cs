// Stand-in for Autodesk.Civil.DatabaseServices.PointDescriptionKeySet: a named set of description keys (the keys are objects it owns).
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices
{
    public partial class PointDescriptionKeySet : Autodesk.AutoCAD.DatabaseServices.DBObject
    {
        public string Name { get; set; } = string.Empty;
        public string Description { get; set; } = string.Empty;

        private System.Collections.Generic.IEnumerable<PointDescriptionKey> Keys =>
            CivilData.Objects<PointDescriptionKey>(Database).Where(k => k.OwnerId == ObjectId);

        public ObjectIdCollection GetPointDescriptionKeyIds() => new ObjectIdCollection(Keys.Select(k => k.ObjectId).ToArray());

        public bool Contains(string code) => Keys.Any(k => k.Code == code);

        public bool Contains(ObjectId keyId) => Keys.Any(k => k.ObjectId == keyId);

        public ObjectId this[string code] =>
            Keys.FirstOrDefault(k => k.Code == code)?.ObjectId ?? throw new System.ArgumentException("No description key " + code);

        public ObjectId Add(string code)
        {
            if (Contains(code)) throw new System.ArgumentException("Description key " + code + " already exists.");
            return Database.AddObject(new PointDescriptionKey { Code = code }, ObjectId);
        }

        public void Remove(ObjectId keyId)
        {
            var key = Keys.FirstOrDefault(k => k.ObjectId == keyId) ?? throw new System.ArgumentException("Not a key of this set.");
            key.Erase();
        }
    }
}
