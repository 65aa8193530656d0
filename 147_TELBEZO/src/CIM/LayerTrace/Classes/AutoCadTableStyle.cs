/*
 * Wraps an AutoCAD table style for listing alongside other styles, and swaps one text style for
 * another on its title, header and data rows. The constructor records the style's object id, its
 * name, a display type name and three text style names from the caller. SwapTextStyle reopens the
 * style by that stored id in its own locked transaction, so it can be called at any time after
 * construction.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.GraphicsInterface;
using TELBEZO.C3D.LayerStyles;
using TELBEZO.C3D.LayerStyles.Extensions;
using System;
using System.Linq;
using System.Windows.Forms;

namespace TELBEZO.CIM.LayerTrace.Classes
{
    class AutoCadTableStyle : Civil3DStyle
    {
        /// <summary>
        /// Text style names handed in by the caller for the title, header and data rows;
        /// SwapTextStyle reads the live styles from the drawing rather than these fields.
        /// </summary>
        internal string TitleTextStyle = null;
        internal string HeaderTextStyle = null;
        internal string DataTextStyle = null;
        public AutoCadTableStyle(TableStyle tablestyle, string title, string header, string data, string typeName = null)
        {
            this.Id = tablestyle.Id;
            TitleTextStyle = title;
            HeaderTextStyle = header;
            DataTextStyle = data;
            // If ToString yields a dotted type name such as
            // Autodesk.AutoCAD.DatabaseServices.TableStyle, only the segment after the last dot
            // ("TableStyle") is kept and passed to AddSpacesToName; an explicit typeName skips
            // this.
            this.TypeName = typeName ?? tablestyle.ToString().Split('.').Last().AddSpacesToName();
            this.Name = tablestyle.Name;
        }
        internal void SwapTextStyle(Autodesk.AutoCAD.ApplicationServices.Document m_ACADDocument, TextStyleTableRecord currentTextStyle, TextStyleTableRecord selectedReplacementLayer)
        {
            // Nothing is opened or changed unless both style names are non-blank.
            if (!(string.IsNullOrWhiteSpace(currentTextStyle.Name) || string.IsNullOrWhiteSpace(selectedReplacementLayer.Name)))
            { //no blanks
                // The document lock is taken before the transaction so the database can be written
                // from outside a command context.
                using (m_ACADDocument.LockDocument())
                {
                    using (Transaction t = m_ACADDocument.TransactionManager.StartTransaction())
                    { //replace text styles on autocad table styles
                        TableStyle tableStyle = t.GetObject(this.Id, OpenMode.ForWrite) as TableStyle;
                        // The text style currently assigned to each row type is resolved to its
                        // record so it can be compared by name.
                        var styleid = tableStyle.TextStyle(Autodesk.AutoCAD.DatabaseServices.RowType.DataRow);
                        var style = t.GetObject(styleid, OpenMode.ForRead) as TextStyleTableRecord;
                        styleid = tableStyle.TextStyle(Autodesk.AutoCAD.DatabaseServices.RowType.HeaderRow);
                        var subStyle = t.GetObject(styleid, OpenMode.ForRead) as TextStyleTableRecord;
                        styleid = tableStyle.TextStyle(Autodesk.AutoCAD.DatabaseServices.RowType.TitleRow);
                        var HeadStyle = t.GetObject(styleid, OpenMode.ForRead) as TextStyleTableRecord;
                        // Rows are checked independently and by exact, case-sensitive name, so if
                        // the current style is on all three rows, all three are switched to the
                        // replacement.
                        if (style.Name.Equals(currentTextStyle.Name))
                        {
                            tableStyle.SetTextStyle(selectedReplacementLayer.Id, (int)Autodesk.AutoCAD.DatabaseServices.RowType.DataRow);
                        }
                        if (subStyle.Name.Equals(currentTextStyle.Name))
                        {
                            tableStyle.SetTextStyle(selectedReplacementLayer.Id, (int)Autodesk.AutoCAD.DatabaseServices.RowType.HeaderRow);
                        }
                        if (HeadStyle.Name.Equals(currentTextStyle.Name))
                        {
                            tableStyle.SetTextStyle(selectedReplacementLayer.Id, (int)Autodesk.AutoCAD.DatabaseServices.RowType.TitleRow);
                        }
                        // Without this commit the row changes are rolled back when the transaction
                        // is disposed.
                        t.Commit();
                    }
                }
            }
        }
    }
}
