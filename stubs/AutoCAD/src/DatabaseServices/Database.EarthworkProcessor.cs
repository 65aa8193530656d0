// Part of the stand-in for Autodesk.AutoCAD.DatabaseServices.Database: the layout and table style dictionaries, kept
// in the named objects dictionary as AutoCAD keeps them (made on first use, the table styles with "Standard").
namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class Database
    {
        public ObjectId LayoutDictionaryId => NamedDictionary("ACAD_LAYOUT", null);

        public ObjectId TableStyleDictionaryId => NamedDictionary("ACAD_TABLESTYLE", "Standard");

        private ObjectId NamedDictionary(string key, string firstEntry)
        {
            var nod = (DBDictionary)Lookup(NamedObjectsDictionaryId.Handle.Value);
            if (nod.Contains(key)) return nod.GetAt(key);
            var id = nod.SetAt(key, new DBDictionary());
            if (firstEntry != null) ((DBDictionary)Lookup(id.Handle.Value)).SetAt(firstEntry, new TableStyle { Name = firstEntry });
            return id;
        }
    }
}
