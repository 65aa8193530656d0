/*
 * Picks a background brush for a data grid cell that shows a pipe network part attribute. It
 * compares the cell's value with the attribute stored in AttributeUtility for that part and
 * column. Read-only attributes and one fixed column get the read-only color. Unparseable part ids
 * and unknown parts get the default color. Other cells return white, and changed values are marked
 * through Common.HighlightModifiedCell as a side effect. The values array is expected as cell, row
 * and part id, in that order.
 */
using TELBEZO.CIM.PipePlanner.Classes;
using System;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

namespace TELBEZO.CIM.PipePlanner.Converters
{
    public class CellColorConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // If the cell, the row or the part id is missing, the cell falls back to white.
            if (!(values[0] is DataGridCell selectedCell))
                return new SolidColorBrush(Colors.White);
            if (!(values[1] is DataRow selectedRow) || values[2] == null)
                return new SolidColorBrush(Colors.White);
            try
            {
                // The part id is read from its text as a double, so the string "12" and the
                // integer 12 both match part 12.
                if (!double.TryParse(values[2].ToString(), out double partId))
                    return new SolidColorBrush(Common.GetDefaultCellColor());
                var pipeNetworkPart = Common.PipeNetworkParts.Where(x => x.PipeNetworkPartId == partId).FirstOrDefault();
                if (pipeNetworkPart == null)
                    return new SolidColorBrush(Common.GetDefaultCellColor());
                // The header text serves as both the DataRow column name and the attribute name,
                // so headers must match those names exactly.
                string dataGridColumnName = (string)selectedCell.Column.Header;
                var dataGridRowValue = selectedRow.Field<object>(dataGridColumnName);
                // The header is lower-cased and trimmed, then compared with a fixed name; that
                // column is always colored read-only, whatever its attributes.
                if (dataGridColumnName.ToLower().Trim() == fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2878))
                    return new SolidColorBrush(Common.GetReadOnlyCellColor());
                var attribute = AttributeUtility.lstDwgAttributeValues.FirstOrDefault(a => a.PartId == pipeNetworkPart.PipeNetworkPartId && a.AttributeName == dataGridColumnName);
                if (attribute == null)
                    return new SolidColorBrush(Colors.White);
                if (attribute.AttributeName != null && dataGridRowValue != null && attribute.Value != null)
                {
                    if (attribute.IsReadOnly)
                    {
                        return new SolidColorBrush(Common.GetReadOnlyCellColor());
                    }
                    else if (attribute.DataType == Enums.AttributeDataType.StringAttribute)
                    {
                        // Both sides are normalized by GetForMatchValue before comparing; a
                        // mismatch highlights the cell, but the brush returned is still white.
                        if (dataGridRowValue.ToString().GetForMatchValue() != attribute.Value.GetForMatchValue())
                        {
                            Common.HighlightModifiedCell(selectedCell);
                        }
                    }
                    else if (attribute.DataType == Enums.AttributeDataType.DoubleAttribute || attribute.DataType == Enums.AttributeDataType.IntegerAttribute)
                    {
                        // Numeric attributes compare the Excel import row for this part, not the
                        // grid value, with the stored attribute value.
                        DataRow dr = AttributeUtility.dtExcelImportValues.Rows.FindRow(pipeNetworkPart.PipeNetworkPartId);
                        if (dr != null)
                        {
                            double excelDoubleValue = 0;
                            double attributeDoubleValue = 0;
                            if (dr[dataGridColumnName] != null)
                            {
                                // Values that fail to parse stay 0, so an empty Excel cell (DBNull
                                // gives empty text) and an attribute value of "0" count as equal
                                // and are not highlighted.
                                double.TryParse(dr[dataGridColumnName].ToString(), out excelDoubleValue);
                            }
                            if (!string.IsNullOrEmpty(attribute.Value))
                            {
                                double.TryParse(attribute.Value, out attributeDoubleValue);
                            }
                            if (excelDoubleValue != attributeDoubleValue)
                            {
                                Common.HighlightModifiedCell(selectedCell);
                            }
                        }
                    }
                    return new SolidColorBrush(Colors.White);
                }
                return new SolidColorBrush(Colors.White);
            }
            catch (Exception)
            {
                return new SolidColorBrush(Colors.White);
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
