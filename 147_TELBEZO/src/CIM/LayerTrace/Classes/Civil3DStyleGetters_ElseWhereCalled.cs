/*
 * Wraps a linetype, a detail view style and a dimension style as Civil3DStyle entries that keep
 * the record's Id, Name, a display TypeName and the text style names given by the caller. The two
 * swap methods reopen the record by the stored Id inside a locked document and a new transaction,
 * so an entry can be used after the transaction that read it has closed. A text style reference is
 * replaced only where the name of the style it points to matches the style being replaced.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.C3D.LayerStyles;
using TELBEZO.C3D.LayerStyles.Extensions;

namespace TELBEZO.CIM.LayerTrace.Classes
{
    internal class ComplexLineType : Civil3DStyle
    {
        internal string textStyle;
        public ComplexLineType(LinetypeTableRecord lineType, string textStyle, string typeName = null)
        {
            Id = lineType.Id;
            this.textStyle = textStyle;
            TypeName = typeName ?? GetDefaultACADTypeName(lineType);
            Name = lineType.Name;
        }
    }

    internal class DViewStyle : Civil3DStyle
    {
        /// <summary>
        /// Names of the text styles this detail view style uses, as supplied by the caller;
        /// SwapTextStyle does not change this list.
        /// </summary>
        internal List<string> textStyles;
        public DViewStyle(DetailViewStyle dvStyle, List<string> textStyles, string typeName = null)
        {
            Id = dvStyle.Id;
            this.textStyles = textStyles;
            // Without a typeName, the label is the text after the last dot of the style's
            // ToString(), passed through AddSpacesToName; for a string "A.B.DetailViewStyle" that
            // is AddSpacesToName applied to "DetailViewStyle".
            TypeName = typeName ?? dvStyle.ToString().Split('.').Last().AddSpacesToName();
            Name = dvStyle.Name;
        }
        #region Swap_Current_with_New_Layers
        internal void SwapTextStyle(Document m_ACADDocument, TextStyleTableRecord currentTextStyle,
            TextStyleTableRecord selectedReplacementStyle)
        {
            // A blank name on either style skips the whole swap, so no transaction is opened and
            // the drawing is untouched.
            if (!string.IsNullOrWhiteSpace(currentTextStyle.Name) && !string.IsNullOrWhiteSpace(selectedReplacementStyle.Name))
            {
                using (m_ACADDocument.LockDocument())
                using (var tr = m_ACADDocument.TransactionManager.StartTransaction())
                {
                    DetailViewStyle dViewStyleModify = tr.GetObject(Id, OpenMode.ForWrite) as DetailViewStyle;

                    // The identifier and view label references are checked separately, so one,
                    // both or neither may be switched; the name comparison is exact and
                    // case-sensitive.
                    if ((tr.GetObject(dViewStyleModify.IdentifierStyleId, OpenMode.ForRead) as TextStyleTableRecord).Name.Equals(currentTextStyle.Name))
                    {
                        dViewStyleModify.IdentifierStyleId = selectedReplacementStyle.Id;
                    }
                    if ((tr.GetObject(dViewStyleModify.ViewLabelTextStyleId, OpenMode.ForRead) as TextStyleTableRecord).Name.Equals(currentTextStyle.Name))
                    {
                        dViewStyleModify.ViewLabelTextStyleId = selectedReplacementStyle.Id;
                    }

                    // Leaving the block without reaching Commit, as after an exception, discards
                    // the writes made above.
                    tr.Commit();
                }
            }
        }
        #endregion
    }

    internal class DimensionStyle : Civil3DStyle
    {
        internal string textStyle;
        public DimensionStyle(DimStyleTableRecord tableStyle, string textstyle, string typeName = null)
        {
            Id = tableStyle.Id;
            textStyle = textstyle;
            TypeName = typeName ?? tableStyle.ToString().Split('.').Last().AddSpacesToName();
            Name = tableStyle.Name;
        }

        #region Swap_Current_with_New_Layers
        internal void SwapTextStyle(Document m_ACADDocument, TextStyleTableRecord currentTextStyle,
            TextStyleTableRecord selectedReplacementStyle)
        {
            if (!string.IsNullOrWhiteSpace(currentTextStyle.Name) && !string.IsNullOrWhiteSpace(selectedReplacementStyle.Name))
            {
                using (m_ACADDocument.LockDocument())
                using (var tr = m_ACADDocument.TransactionManager.StartTransaction())
                {
                    DimStyleTableRecord dvStyleModify = tr.GetObject(Id, OpenMode.ForWrite) as DimStyleTableRecord;

                    // Dimtxsty is the only text style reference examined for a dimension style.
                    if ((tr.GetObject(dvStyleModify.Dimtxsty, OpenMode.ForRead) as TextStyleTableRecord).Name.Equals(currentTextStyle.Name))
                    {
                        dvStyleModify.Dimtxsty = selectedReplacementStyle.Id;
                    }

                    tr.Commit();
                }
            }
        }
        #endregion
    }
}
