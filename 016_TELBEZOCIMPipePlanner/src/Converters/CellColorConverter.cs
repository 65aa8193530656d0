/*
 * Picks the background brush for a DataGrid cell from three bound values: the cell, its DataRow
 * and a part id. The id is matched against Common.PipeNetworkParts, then the column header selects
 * that part's entry in AttributeUtility.AttributeValueCollection. Read-only attributes and one
 * fixed column get light gray. When the stored attribute differs from the shown value,
 * Common.DisplayYellowColor marks the cell directly as a side effect, while the returned brush
 * stays white. Any missing input or exception also yields white.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using TELBEZO.CIM.PipePlanner.Classes;
using TELBEZO.CIM.PipePlanner.Enums;
using System.Runtime.CompilerServices;

namespace TELBEZO.CIM.PipePlanner.Converters
{
    public class CellColorConverter : IMultiValueConverter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public object Convert(object[] values, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            if (values[0] is DataGridCell cell && values[1] is DataRow dr &&
                values[2] != null)
                try
                {
                    // The id arrives as an object: "17" parses to 17.0 and is then compared with
                    // NetworkPartId, while a non-numeric id gives white at once.
                    if (!double.TryParse(values[2].ToString(), out var id)) return new SolidColorBrush(Common.White);
                    var pipeNetworkPart = Common.PipeNetworkParts.Where(x => x.NetworkPartId == id)
                        .FirstOrDefault();
                    if (pipeNetworkPart == null) return new SolidColorBrush(Common.White);

                    // A header that is not a string throws here and is caught below, giving white.
                    var columnName = (string)cell.Column.Header;
                    var rowValue = dr.Field<object>(columnName);

                    if (columnName.ToLower().Trim() == fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3598))
                        return new SolidColorBrush(Common.LightGray);

                    var attr = AttributeUtility.AttributeValueCollection.Where(a =>
                        a.PartId == pipeNetworkPart.NetworkPartId && a.AttributeName == columnName).FirstOrDefault();
                    if (attr == null) return new SolidColorBrush(Colors.White);

                    if (attr.AttributeName != null && rowValue != null && attr.Value != null)
                    {
                        if (attr.IsReadOnly) return new SolidColorBrush(Common.LightGray);

                        if (attr.DataType == AttributeDataType.StringAttribute)
                        {
                            // Strings are compared after whitespace is removed from both, so
                            // spacing differences alone do not mark the cell.
                            if (attr.Value.RemoveWhiteSpace() != rowValue.ToString().RemoveWhiteSpace())
                                Common.DisplayYellowColor(cell);
                        }
                        else if (attr.DataType == AttributeDataType.DoubleAttribute ||
                                 attr.DataType == AttributeDataType.IntegerAttribute)
                        {
                            var drAttrProps = AttributeUtility.AttributeProperties.Rows
                                .GetDataRow(pipeNetworkPart.NetworkPartId);
                            if (drAttrProps != null)
                            {
                                var rowVal = 0d;
                                var attrVal = 0d;
                                // Numbers are compared as doubles, and the shown value is read
                                // from AttributeProperties for the part, not from the bound row. A
                                // failed parse leaves 0, so two unparsable values compare equal;
                                // "5" and "5.0" also match.
                                if (drAttrProps[columnName] != null) double.TryParse(drAttrProps[columnName].ToString(), out rowVal);

                                if (!string.IsNullOrEmpty(attr.Value)) double.TryParse(attr.Value, out attrVal);

                                if (rowVal != attrVal) Common.DisplayYellowColor(cell);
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

            return new SolidColorBrush(Colors.White);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public object[] ConvertBack(object value, Type[] targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
