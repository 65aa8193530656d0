/*
 * Collects the tables in a drawing's model space and changes text styles inside one such table.
 * GetAllDrawingTables reads model space in a single read-only transaction and wraps each Table it
 * finds. SwapTextStyle later reopens the wrapped table by its Id in a new, locked transaction and
 * rewrites the style of matching cells.
 */
using Autodesk.AutoCAD.DatabaseServices;
using System.Collections.Generic;
using System.Linq;
using Civil3DStyle = TELBEZO.C3D.LayerStyles.Civil3DStyle;
using EntityOnLayer = TELBEZO.C3D.LayerStyles.EntityOnLayer;
using CivilDocument = Autodesk.Civil.ApplicationServices.CivilDocument;
using System.Diagnostics.CodeAnalysis;
using Document = Autodesk.AutoCAD.ApplicationServices.Document;
using System.Runtime.CompilerServices;

namespace TELBEZO.CIM.LayerTrace.Classes
{
    internal partial class DrawingTables : EntityOnLayer
    {
        internal List<string> TextStyles;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static List<DrawingTables> GetAllDrawingTables(Document acadDoc, CivilDocument civilDoc)
        {
            var tables = new List<DrawingTables>();
            // Nothing is written here, so the transaction is not committed and disposing it ends
            // the read. objId.GetObject below opens objects through this transaction because it is
            // the database's top transaction.
            using (var tr = acadDoc.Database.TransactionManager.StartTransaction())
            {
                var bt = (BlockTable)tr.GetObject(acadDoc.Database.BlockTableId, OpenMode.ForRead);
                var space = (BlockTableRecord)tr.GetObject((bt)[BlockTableRecord.ModelSpace], OpenMode.ForRead);
                // Only model space is scanned, so tables on layouts are not returned. The query
                // runs inside AddRange while the transaction is still open.
                tables.AddRange(from objId in space.Cast<ObjectId>()
                                let dt = objId.GetObject(OpenMode.ForRead)
                                where dt is Table
                                select new DrawingTables(dt as Table, null));
            }

            return tables;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SwapTextStyle(Document m_ACADDocument, TextStyleTableRecord currentTextStyle, TextStyleTableRecord selectedReplacementTextStyle)
        {
            if (!string.IsNullOrWhiteSpace(currentTextStyle.Name) && !string.IsNullOrWhiteSpace(selectedReplacementTextStyle.Name))
            {
                using (m_ACADDocument.LockDocument())
                using (var transaction = m_ACADDocument.TransactionManager.StartTransaction())
                {
                    Table table = transaction.GetObject(Id, OpenMode.ForWrite) as Table;
                    for (int row = 0; row < table.Rows.Count; row++)
                    {
                        for (int col = 0; col < table.Columns.Count; col++)
                        {
                            // A cell is changed only when its style is currentTextStyle's
                            // ObjectId. Cells with any other style, or with a null style, keep the
                            // style they have.
                            if (table.Cells[row, col].TextStyleId != ObjectId.Null && table.Cells[row, col].TextStyleId == currentTextStyle.ObjectId)
                            {
                                table.Cells[row, col].TextStyleId = selectedReplacementTextStyle.ObjectId;
                            }
                        }
                    }
                    transaction.Commit();
                }
            }
        }
    }
}
