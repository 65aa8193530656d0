/*
 * Wraps a Civil 3D section view style and swaps one text style for another on its identifier and
 * view label text settings. The constructor records the style's object id, name, a display type
 * name and a caller-supplied list of text style names. SwapTextStyle reopens the style by its
 * stored id inside a locked document transaction and replaces only the settings whose current
 * style name matches.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.GraphicsInterface;
using TELBEZO.C3D.LayerStyles;
using TELBEZO.C3D.LayerStyles.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace TELBEZO.CIM.LayerTrace.Classes
{
    class SecViewStyle : Civil3DStyle
    {
        /// <summary>
        /// Holds the caller's list by reference, so later changes to that list are visible here.
        /// </summary>
        internal List<string> textStyles;
        public SecViewStyle(SectionViewStyle sectionViewStyle, List<string> textStyles, string typeName = null)
        {
            this.Id = sectionViewStyle.Id;
            this.textStyles = textStyles;
            this.TypeName = typeName ?? sectionViewStyle.ToString().Split('.').Last().AddSpacesToName();
            this.Name = sectionViewStyle.Name;
        }
        internal void SwapTextStyle(Autodesk.AutoCAD.ApplicationServices.Document m_ACADDocument, TextStyleTableRecord currentTextStyle, TextStyleTableRecord selectedReplacementStyle)
        {
            // Both names must be non-blank before the drawing is locked or opened.
            if (!(string.IsNullOrWhiteSpace(currentTextStyle.Name) || string.IsNullOrWhiteSpace(selectedReplacementStyle.Name)))
            { //no blanks
                using (m_ACADDocument.LockDocument())
                {
                    using (Transaction t = m_ACADDocument.TransactionManager.StartTransaction())
                    {
                        SectionViewStyle sectionViewStyle = t.GetObject(this.Id, OpenMode.ForWrite) as SectionViewStyle;
                        // Each setting is compared by exact, case-sensitive name, so either, both
                        // or neither setting may be switched to the replacement's id.
                        if ((t.GetObject(sectionViewStyle.IdentifierStyleId, OpenMode.ForRead) as TextStyleTableRecord).Name.Equals(currentTextStyle.Name))
                        {
                            sectionViewStyle.IdentifierStyleId = selectedReplacementStyle.Id;
                        }
                        if ((t.GetObject(sectionViewStyle.ViewLabelTextStyleId, OpenMode.ForRead) as TextStyleTableRecord).Name.Equals(currentTextStyle.Name))
                        {
                            sectionViewStyle.ViewLabelTextStyleId = selectedReplacementStyle.Id;
                        }
                        // Committing keeps the reassignments; leaving the using block without it
                        // discards them.
                        t.Commit();
                    }
                }
            }
        }
    }
}
