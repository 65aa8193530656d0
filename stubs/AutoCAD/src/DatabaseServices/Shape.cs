// Stand-in for Autodesk.AutoCAD.DatabaseServices.Shape: a shape of a shape-file text style, by number; its name is
// the style's name for that number.
using Autodesk.AutoCAD.Runtime;
using Newtonsoft.Json;

namespace Autodesk.AutoCAD.DatabaseServices
{
    [DxfName("SHAPE")]
    public class Shape : Entity
    {
        public string StyleName { get; set; } = string.Empty;
        public short ShapeNumber { get; set; }

        [JsonIgnore]
        public ObjectId StyleId
        {
            get
            {
                var styles = (TextStyleTable)Db.Lookup(Db.TextStyleTableId.Handle.Value);
                return styles.Has(StyleName) ? styles[StyleName] : ObjectId.Null;
            }
            set => StyleName = ((SymbolTableRecord)value.GetObject(OpenMode.ForRead)).Name;
        }

        [JsonIgnore]
        public string Name
        {
            get
            {
                var style = (TextStyleTableRecord)StyleId.GetObject(OpenMode.ForRead);
                return ShapeNumber > 0 && ShapeNumber <= style.ShapeNames.Count ? style.ShapeNames[ShapeNumber - 1] : string.Empty;
            }
        }
    }
}
