// Stand-in for Autodesk.AutoCAD.DatabaseServices.LayerTableRecord: taking another layer's properties (LabelGenie).
namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class LayerTableRecord
    {
        /// <summary>Copies the other layer's stored properties (its name too, as AutoCAD does).</summary>
        public void CopyFrom(LayerTableRecord other)
        {
            var copy = (LayerTableRecord)other.Clone();
            foreach (var property in typeof(LayerTableRecord).GetProperties())
                if (property.CanRead && property.CanWrite && property.GetIndexParameters().Length == 0
                    && property.GetCustomAttributes(typeof(Newtonsoft.Json.JsonIgnoreAttribute), true).Length == 0
                    && property.DeclaringType != typeof(DBObject))
                    property.SetValue(this, property.GetValue(copy));
        }
    }
}
