/*
 * Collects every dimension entity in a drawing's model space and paper space block into wrapper
 * objects, and lets each wrapper change the dimension style or text style of its own dimension.
 * The static collector opens entities through one read transaction. Each swap method later reopens
 * the dimension by Id in its own locked, committed write transaction, so collecting and changing
 * are separate steps.
 */
#region usings

using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.ApplicationServices;
using TELBEZO.C3D.LayerStyles;

#endregion usings

namespace TELBEZO.CIM.LayerTrace.Classes
{
    internal partial class DrawingDimensions : EntityOnLayer
    {
        #region internal fields

        internal string TextStyles;
        internal string DimStyle;

        #endregion internal fields

        #region internal methods

        /// <summary>
        /// Walks the model space record and then the paper space record, opening every entity for
        /// read and keeping only Dimension objects, so model space entries come first in the list.
        /// id.GetObject opens through the database's top transaction, which is the one started
        /// here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static List<DrawingDimensions> GetAllDrawingDimensions(
                Document acadDoc,
                CivilDocument civilDoc)
        {
            List<DrawingDimensions> finalOutput = new List<DrawingDimensions>();

            // This transaction is never committed; disposing it ends it, which is enough because
            // nothing is opened for write.
            using (Transaction acTrans = acadDoc.Database.TransactionManager.StartTransaction())
            {
                BlockTable acBlkTbl = acTrans.GetObject(acadDoc.Database.BlockTableId, OpenMode.ForRead) as BlockTable;

                BlockTableRecord ms = acTrans.GetObject(acBlkTbl[BlockTableRecord.ModelSpace], OpenMode.ForRead) as BlockTableRecord;

                // The filter opens every entity in the space, not only dimensions, so the cost
                // grows with the total entity count.
                finalOutput.AddRange(
                    ms.Cast<ObjectId>().Select(id => id.GetObject(OpenMode.ForRead)).OfType<Dimension>()
                        .Select(dim => new DrawingDimensions(dim, null)));

                BlockTableRecord ps = acTrans.GetObject(acBlkTbl[BlockTableRecord.PaperSpace], OpenMode.ForRead) as BlockTableRecord;
                finalOutput.AddRange(
                    ps.Cast<ObjectId>().Select(id => id.GetObject(OpenMode.ForRead)).OfType<Dimension>()
                        .Select(dim => new DrawingDimensions(dim, null)));
            }

            return finalOutput;
        }

        /// <summary>
        /// Points the dimension named by Id at the replacement style. The current style only feeds
        /// the name check and is never compared with the dimension's present style.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SwapDimensionStyle(
                Document m_ACADDocument,
                DimStyleTableRecord currentDimStyle,
                DimStyleTableRecord selectedReplacementDimStyle)
        {
            // If either style has an empty or whitespace name, the method stops before the
            // document is locked, so nothing is written.
            if (string.IsNullOrWhiteSpace(currentDimStyle.Name) || string.IsNullOrWhiteSpace(selectedReplacementDimStyle.Name))
                return;

            // Locking the document lets the write go through when the call comes from outside a
            // command context, such as a modeless dialog.
            using (m_ACADDocument.LockDocument())
            {
                Autodesk.AutoCAD.DatabaseServices.TransactionManager tm = m_ACADDocument.TransactionManager;

                using (Transaction myT = tm.StartTransaction())
                {
                    Dimension dim = myT.GetObject(Id, OpenMode.ForWrite) as Dimension;
                    dim.DimensionStyle = selectedReplacementDimStyle.ObjectId;

                    // Without Commit, disposing the transaction would roll the new style back.
                    myT.Commit();
                }
            }
        }

        /// <summary>
        /// Follows the same locked write as the dimension style swap, but sets TextStyleId instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SwapTextStyle(
                Document m_ACADDocument,
                TextStyleTableRecord currentTextStyle,
                TextStyleTableRecord selectedReplacementTextStyle)
        {
            if (string.IsNullOrWhiteSpace(currentTextStyle.Name) || string.IsNullOrWhiteSpace(selectedReplacementTextStyle.Name))
                return;

            using (m_ACADDocument.LockDocument())
            {
                Autodesk.AutoCAD.DatabaseServices.TransactionManager tm = m_ACADDocument.TransactionManager;

                using (Transaction myT = tm.StartTransaction())
                {
                    Dimension dim = myT.GetObject(Id, OpenMode.ForWrite) as Dimension;
                    dim.TextStyleId = selectedReplacementTextStyle.ObjectId;

                    myT.Commit();
                }
            }
        }

        #endregion internal methods
    }
}
