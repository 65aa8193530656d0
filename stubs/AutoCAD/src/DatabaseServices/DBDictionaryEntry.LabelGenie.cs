// Stand-in for Autodesk.AutoCAD.DatabaseServices.DBDictionaryEntry: the entry as a key and value pair (LabelGenie).
namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial struct DBDictionaryEntry
    {
        public static explicit operator System.Collections.DictionaryEntry(DBDictionaryEntry entry) =>
            new System.Collections.DictionaryEntry(entry.Key, entry.Value);
    }
}
