// Stand-in for Autodesk.AutoCAD.DatabaseServices.BlockTableRecord: its draw order table (made when first asked, kept in
// its extension dictionary) and whether it defines attributes (LabelGenie).
using System.Linq;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class BlockTableRecord
    {
        public ObjectId DrawOrderTableId
        {
            get
            {
                if (ExtensionDictionary.IsNull) CreateExtensionDictionary();
                var dictionary = (DBDictionary)Db.Lookup(ExtensionDictionary.Handle.Value);
                return dictionary.Contains("ACAD_SORTENTS") ? dictionary.GetAt("ACAD_SORTENTS") : dictionary.SetAt("ACAD_SORTENTS", new DrawOrderTable());
            }
        }

        public bool HasAttributeDefinitions => this.Any(id => Db.Lookup(id.Handle.Value) is AttributeDefinition);
    }
}
