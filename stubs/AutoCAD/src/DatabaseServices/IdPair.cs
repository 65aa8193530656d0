// Stand-in for Autodesk.AutoCAD.DatabaseServices.IdPair: an object copied (Key) and its copy (Value).
namespace Autodesk.AutoCAD.DatabaseServices
{
    public struct IdPair
    {
        public IdPair(ObjectId key, ObjectId value, bool isCloned) { Key = key; Value = value; IsCloned = isCloned; }

        public ObjectId Key { get; }
        public ObjectId Value { get; }
        public bool IsCloned { get; }
    }
}
