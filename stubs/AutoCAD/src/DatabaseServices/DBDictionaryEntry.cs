// Stand-in for Autodesk.AutoCAD.DatabaseServices.DBDictionaryEntry.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial struct DBDictionaryEntry
    {
        public DBDictionaryEntry(string key, ObjectId value) { Key = key; Value = value; }
        public string Key { get; set; }
        public ObjectId Value { get; set; }
    }
}
