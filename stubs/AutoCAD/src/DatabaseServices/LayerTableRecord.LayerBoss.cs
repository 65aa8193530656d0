// Part of the stand-in for Autodesk.AutoCAD.DatabaseServices.LayerTableRecord: transparency, freezing in new viewports,
// and the plot style, an entry of the drawing's plot style names dictionary ("Normal" unless set; setting a name the
// dictionary lacks fails).
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class LayerTableRecord
    {
        public Transparency Transparency { get; set; } = new Transparency(TransparencyMethod.ByLayer);
        public bool ViewportVisibilityDefault { get; set; }
        public ObjectId PlotStyleNameId { get; set; }

        [Newtonsoft.Json.JsonIgnore]
        public string PlotStyleName
        {
            get => Db == null || PlotStyleNameId.IsNull ? "Normal" : PlotStyles().NameAt(PlotStyleNameId) ?? "Normal";
            set
            {
                if (Db == null) throw new Exception(ErrorStatus.NotApplicable, "Layer is not in a database.");
                var styles = PlotStyles();
                if (!styles.Contains(value)) throw new Exception(ErrorStatus.KeyNotFound, "No plot style named " + value);
                PlotStyleNameId = styles.GetAt(value);
            }
        }

        private DBDictionary PlotStyles() => (DBDictionary)Db.Lookup(Db.PlotStyleNameDictionaryId.Handle.Value);

        private ObjectId Continuous()
        {
            var table = Db.Lookup(Db.LinetypeTableId.Handle.Value) as LinetypeTable;
            return table != null && table.Has("Continuous") ? table["Continuous"] : ObjectId.Null;
        }
    }
}
