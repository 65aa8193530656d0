// Stand-in for Autodesk.Gis.Map.ObjectData.Table: its field definitions (LabelGenie).
namespace Autodesk.Gis.Map.ObjectData
{
    public partial class Table
    {
        public FieldDefinitions FieldDefinitions => new FieldDefinitions(FieldNames);
    }
}
