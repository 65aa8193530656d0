/*
 * Picks the background brush for a WPF DataGrid cell from three bound values: the cell, its
 * DataRow and a network part id. The id is matched against Common.FromCadFeatures, and then the
 * column header is matched against that part's attribute record in
 * PressureNetworkAttributeUtility. Read-only and downstream-invert cells get the non-editable
 * color, and an unparsable id or unknown part gets the read-only color. Edited cells are marked
 * through Common.HighlightCellAsModified as a side effect while white is returned. Every other
 * case falls back to white, including any exception.
 */
#region Using Directives

using System;
using System.Windows.Data;
using System.Data;
using System.Windows.Controls;
using System.Windows.Media;
using System.Linq;
using System.Globalization;
using TELBEZO.CIM.PipePlanner.Enums;
using TELBEZO.CIM.PipePlanner.Classes;

#endregion
namespace TELBEZO.CIM.PipePlanner.Converters
{
    public class PressureNetworkCellColorConverter : IMultiValueConverter
    {
        #region Public Methods

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // The binding must supply the values in order: cell, DataRow, id. If the first is not
            // a DataGridCell, the cell is plain white.
            if (values[0] is DataGridCell)
            {
                DataRow row = values[1] as DataRow;

                if (row != null && values[2] != null)
                {
                    try
                    {
                        double id;
                        // An id that is not numeric, such as "abc", means the row is not a network
                        // part and is shown as read-only.
                        if (!double.TryParse(values[2].ToString(), out id))
                        {
                            return new SolidColorBrush(Common.ReadOnlyBrush);
                        }

                        // If several parts share the id, only the first is used.
                        var pipeNetworkPart = Common.FromCadFeatures.Where(x => x.NetworkPartId == id).FirstOrDefault();

                        if(pipeNetworkPart == null)
                        {
                            return new SolidColorBrush(Common.ReadOnlyBrush);
                        }

                        var dataGridCell = values[0] as DataGridCell;
                        // The header text serves as both the DataRow column name and the attribute
                        // name. A non-string header throws here, and the catch block turns that
                        // into white.
                        var columnName = (string)dataGridCell.Column.Header;

                        // A header that is not a column of the row throws, which is also caught
                        // and yields white.
                        var dataValue = row.Field<object>(columnName);

                        //Downstream Invert can never be changed
                        if (columnName.ToLower().Trim() == PressureNetworkAttributes.DownstreamNodeInvert.ToLower().Trim())
                        {
                            // This check runs before the attribute lookup, so the column gets this
                            // color even when no attribute record exists.
                            return new SolidColorBrush(Common.NonEditableFeatureColor);
                        }

                        // Unlike the downstream-invert check, this name match is exact and
                        // case-sensitive.
                        var att = PressureNetworkAttributeUtility.PressureNetworkAttributesLookUp.Where(a => a.PartId == pipeNetworkPart.NetworkPartId && a.AttributeName == columnName).FirstOrDefault();

                        if(att == null)
                        {
                            return new SolidColorBrush(Colors.White);
                        }

                        // A missing cell value or stored value skips both the read-only check and
                        // the highlighting.
                        if (att.AttributeName != null && dataValue != null && att.Value != null)
                        {
                            // Cell with ReadOnly value
                            if (att.IsReadOnly)
                            {
                                return new SolidColorBrush(Common.NonEditableFeatureColor);
                            }

                            if (att.DataType == AttributeDataType.StringAttribute)
                            {
                                // Both sides are XML-decoded first, so the encoded and plain forms
                                // of the same text count as unchanged.
                                if (dataValue.ToString().DecodeXMLString() != att.Value.DecodeXMLString())
                                {
                                    //Highlight Cell as Modified.
                                    Common.HighlightCellAsModified(dataGridCell);
                                }
                            }
                            else if (att.DataType == AttributeDataType.DoubleAttribute || att.DataType == AttributeDataType.IntegerAttribute)
                            {
                                // Numeric attributes are compared against the attribute table's
                                // row for this part, not against the displayed cell value.
                                DataRow pipeRow = PressureNetworkAttributeUtility.PressureNetworkAttributeTable.Rows.GetRowByNetworkPartId(pipeNetworkPart.NetworkPartId);

                                if (pipeRow != null)
                                {
                                    // Either side that fails to parse stays 0.0. For example,
                                    // "1.50" against "1.5" parses equal, and "abc" against "0"
                                    // also counts as unchanged.
                                    var tableValue = 0.0;
                                    var attributeValue = 0.0;
                                    
                                    if(pipeRow[columnName] != null)
                                    {
                                        double.TryParse(pipeRow[columnName].ToString(), out tableValue);
                                    }

                                    if(!string.IsNullOrEmpty(att.Value))
                                    {
                                        double.TryParse(att.Value, out attributeValue);
                                    }

                                    if (tableValue != attributeValue)
                                    {
                                        //Highlight Cell as Modified.
                                        Common.HighlightCellAsModified(dataGridCell);
                                    }
                                }
                            }

                            // Any highlight was applied directly to the cell, so white is returned
                            // either way.
                            return new SolidColorBrush(Colors.White);
                        }
                        else
                        {
                            return new SolidColorBrush(Colors.White);
                        }
                    }
                    catch(Exception)
                    {
                        // Lookup or cast failures must not break grid rendering, so they end as
                        // white.
                        return new SolidColorBrush(Colors.White);
                    }
                }
            }

            return new SolidColorBrush(Colors.White);
        }

        public object[] ConvertBack(object value, Type[] targetType, object parameter, CultureInfo culture)
        {
            // The converter is one-way, so cell colors are never written back to the source.
            throw new NotSupportedException();
        }

        #endregion
    }
}
