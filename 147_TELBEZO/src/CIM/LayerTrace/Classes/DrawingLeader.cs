/*
 * Gathers the classic Leader entities from a drawing's model space and paper space block, records
 * each leader's text style name, and lets each wrapper change its leader's text style or dimension
 * style. The collector picks leaders by runtime class before opening them. It then resolves each
 * text style through the same read transaction and passes the name to the wrapper's constructor.
 * The two swap methods work apart from that transaction: each reopens the leader by Id for write
 * under a document lock and commits.
 */
#region usings

using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using TELBEZO.C3D.LayerStyles;

#endregion usings

namespace TELBEZO.CIM.LayerTrace.Classes
{
    internal partial class DrawingLeader : EntityOnLayer
    {
        #region private fields

        /// <summary>
        /// These fields are readonly, so they are fixed once construction ends; the properties
        /// below only expose them.
        /// </summary>
        private readonly string m_TextStyle;
        private readonly string m_DimStyle;

        #endregion private fields

        #region internal properties

        internal string TextStyle
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get { return m_TextStyle; }
        }

        public string DimStyle
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get { return m_DimStyle; }
        }

        #endregion internal properties

        #region internal methods

        /// <summary>
        /// Returns one wrapper per leader, with model space leaders before paper space ones. The
        /// list is returned from inside the using blocks, so the transaction ends on return without
        /// a commit, which suits its read-only use.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<DrawingLeader> GetAllLeaders(Document document)
        {
            // Start a transaction in the drawing
            using (Transaction currentTransaction = document.Database.TransactionManager.StartTransaction())
            {
                // Open up the drawing's block table for read
                using (BlockTable currentBlockTable = currentTransaction.GetObject(document.Database.BlockTableId, OpenMode.ForRead) as BlockTable)
                {
                    // Get the model space and paper space block table records for read
                    using (BlockTableRecord msblockTableRecord = currentTransaction.GetObject(currentBlockTable[BlockTableRecord.ModelSpace], OpenMode.ForRead) as BlockTableRecord)
                    using (BlockTableRecord psblockTableRecord = currentTransaction.GetObject(currentBlockTable[BlockTableRecord.PaperSpace], OpenMode.ForRead) as BlockTableRecord)
                    {
                        // We want to get all the drawing's leader ObjectIds
                        List<ObjectId> leaders = new List<ObjectId>();
                        // ObjectClass is read from the ObjectId without opening the object, so
                        // only leaders are opened later. Equals matches the exact Leader class, so
                        // entities of any other class, multileaders included, are left out.
                        leaders.AddRange(msblockTableRecord.Cast<ObjectId>().Where(leaderId => leaderId.ObjectClass.Equals(RXObject.GetClass(typeof(Autodesk.AutoCAD.DatabaseServices.Leader)))));
                        leaders.AddRange(psblockTableRecord.Cast<ObjectId>().Where(leaderId => leaderId.ObjectClass.Equals(RXObject.GetClass(typeof(Autodesk.AutoCAD.DatabaseServices.Leader)))));
                        List<DrawingLeader> finalOutput = new List<DrawingLeader>();
                        foreach (ObjectId leaderId in leaders)
                        {
                            // Iterate through all the leaders and appends text style to a list to be referenced later.
                            using (Autodesk.AutoCAD.DatabaseServices.Leader leader = currentTransaction.GetObject(leaderId, OpenMode.ForRead) as Autodesk.AutoCAD.DatabaseServices.Leader)
                            {
                                // The name stays null when the leader has no text style: a
                                // TextStyleId equal to ObjectId.Null skips the lookup, and the
                                // wrapper is built with a null text style.
                                string textStyle = null;
                                if (leader.TextStyleId != ObjectId.Null)
                                {
                                    // The record is opened through the same read transaction, so
                                    // its Name can be read without starting another.
                                    using (TextStyleTableRecord tstr = currentTransaction.GetObject(leader.TextStyleId, OpenMode.ForRead) as TextStyleTableRecord)
                                    {
                                        textStyle = tstr.Name;
                                    }
                                }
                                finalOutput.Add(new DrawingLeader(leader, textStyle, null));
                            }
                        }

                        return finalOutput;
                    }
                }
            }
        }

        /// <summary>
        /// Sets the TextStyleId of the leader named by Id to the replacement. The current style is
        /// used only in the name check.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SwapTextStyle(
                Document m_ACADDocument,
                TextStyleTableRecord currentTextStyle,
                TextStyleTableRecord selectedReplacementTextStyle)
        {
            // An empty or whitespace name on either style returns early, before any lock or
            // transaction is taken.
            if (string.IsNullOrWhiteSpace(currentTextStyle.Name) || string.IsNullOrWhiteSpace(selectedReplacementTextStyle.Name))
                return;

            using (m_ACADDocument.LockDocument())
            {
                Autodesk.AutoCAD.DatabaseServices.TransactionManager tm = m_ACADDocument.TransactionManager;

                using (Transaction myT = tm.StartTransaction())
                {
                    Autodesk.AutoCAD.DatabaseServices.Leader l = myT.GetObject(Id, OpenMode.ForWrite) as Autodesk.AutoCAD.DatabaseServices.Leader;
                    l.TextStyleId = selectedReplacementTextStyle.ObjectId;

                    // Committing keeps the change; disposing the transaction without it would
                    // discard the change.
                    myT.Commit();
                }
            }
        }

        /// <summary>
        /// Follows the same flow as the text style swap, but assigns the leader's DimensionStyle
        /// instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SwapDimensionStyle(
                Document m_ACADDocument,
                DimStyleTableRecord currentDimStyle,
                DimStyleTableRecord selectedReplacementDimStyle)
        {
            if (string.IsNullOrWhiteSpace(currentDimStyle.Name) || string.IsNullOrWhiteSpace(selectedReplacementDimStyle.Name))
                return;

            using (m_ACADDocument.LockDocument())
            {
                Autodesk.AutoCAD.DatabaseServices.TransactionManager tm = m_ACADDocument.TransactionManager;

                using (Transaction myT = tm.StartTransaction())
                {
                    Autodesk.AutoCAD.DatabaseServices.Leader l = myT.GetObject(Id, OpenMode.ForWrite) as Autodesk.AutoCAD.DatabaseServices.Leader;
                    l.DimensionStyle = selectedReplacementDimStyle.ObjectId;

                    myT.Commit();
                }
            }
        }

        #endregion internal methods
    }
}
