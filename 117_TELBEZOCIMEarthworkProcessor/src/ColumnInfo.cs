/*
 * Captures a data grid column's display position, width value and width unit as a
 * JSON-serializable value, and can write the stored width back onto a column. Because
 * serialization is opt-in, only the three marked fields take part.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace TELBEZO.CIM.EarthworkProcessor
{
    [Newtonsoft.Json.JsonObject(Newtonsoft.Json.MemberSerialization.OptIn)]
    public struct ColumnInfo
    {
        public ColumnInfo(DataGridColumn column)
        {
            DisplayIndex = column.DisplayIndex;
            WidthValue = column.Width.DisplayValue;
            WidthType = column.Width.UnitType;
        }

        [Newtonsoft.Json.JsonProperty]
        public int DisplayIndex;
        [Newtonsoft.Json.JsonProperty]
        public double WidthValue;
        [Newtonsoft.Json.JsonProperty]
        public DataGridLengthUnitType WidthType;

        public void Apply(DataGridColumn column, SortDescriptionCollection sortDescriptions)
        {
            // The width is rebuilt from the stored number and unit type together.
            column.Width = new DataGridLength(WidthValue, WidthType);
        }
    }
}
