// Part of the stand-in for Autodesk.AutoCAD.DatabaseServices.Database (members AutoGrader calls): the render material
// dictionary, kept in the named objects dictionary (made empty on first use).
namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class Database
    {
        public ObjectId MaterialDictionaryId => NamedDictionary("ACAD_MATERIAL", null);
    }
}
