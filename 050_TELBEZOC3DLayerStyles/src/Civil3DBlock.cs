/*
 * Keeps the names of the styles, layers, linetypes and plot styles found in one block definition,
 * and rewrites the entities inside that definition so that those using one style use a chosen
 * replacement. The constructor stores only the record's ObjectId and Name. Each swap method later
 * reopens the definition by that Id inside its own locked transaction, walks the entity ids it
 * contains, reassigns the matching references and commits. The text style and linetype swaps also
 * walk every reference to the definition and its attribute references. Every swap returns without
 * touching the drawing when either argument name is null or whitespace.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace TELBEZO.C3D.LayerStyles
{
    /// <summary>
    /// Represents a LayerStyle component that is based on a Civil 3D AutoCAD Block
    /// </summary>
    public partial class Civil3DBlock : LayerResidentObject
    {
        /// <summary>
        /// List of <see cref="DimStyle"/>(s) that are in the Civil 3D <see cref="Block"/>(s)
        /// </summary>
        public List<string> DimensionStyles
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;

            [MethodImpl(MethodImplOptions.NoInlining)]
            private set;
        }

        /// <summary>
        /// List of <see cref="Layer"/>(s) that are in the Civil 3D <see cref="Block"/>(s)
        /// </summary>
        public List<string> LayerNames
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;

            [MethodImpl(MethodImplOptions.NoInlining)]
            private set;
        }

        /// <summary>
        /// List of <see cref="MLeaderStyle"/>(s) that are in the Civil 3D <see cref="Block"/>(s)
        /// </summary>
        public List<string> MLeaders
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;

            [MethodImpl(MethodImplOptions.NoInlining)]
            private set;
        }

        /// <summary>
        /// List of table styles that are in the Civil 3D <see cref="Block"/>(s)
        /// </summary>
        public List<string> TableStyles
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;

            [MethodImpl(MethodImplOptions.NoInlining)]
            private set;
        }

        /// <summary>
        /// List of <see cref="TextStyle"/>(s) that are in the Civil 3D <see cref="Block"/>(s)
        /// </summary>
        public List<string> TextStyles
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;

            [MethodImpl(MethodImplOptions.NoInlining)]
            private set;
        }

        /// <summary>
        /// List of <see cref="LineType"/>(s) that are in the Civil 3D <see cref="Block"/>(s)
        /// </summary>
        public List<string> LineStyles
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;

            [MethodImpl(MethodImplOptions.NoInlining)]
            private set;
        }

        /// <summary>
        /// List of names of the plot styles for the Civil 3D <see cref="Block"/>(s)
        /// </summary>
        public List<Tuple<string, int>> PlotStyles
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;

            [MethodImpl(MethodImplOptions.NoInlining)]
            private set;
        }

        /// <summary>
        /// Returns the same constant for every instance, whatever block it wraps.
        /// </summary>
        protected override string ReferenceName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return "TELBEZO_LAYERSTYLE_NAME"; }
        }

        /// <summary>
        /// Keeps the record's Id and Name instead of the record itself, so later swaps can reopen
        /// it in a fresh transaction after the one that produced the record has ended. The lists
        /// are stored as the caller's references. TypeName falls back to "Block" when null is
        /// passed, while lineStyles and plotStyles stay null when omitted.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Civil3DBlock(
            BlockTableRecord record,
            List<string> textStyles,
            List<string> mLeaders,
            List<string> dimensionStyles,
            List<string> tableStyles,
            List<string> layers,
            string typeName = null,
            List<string> lineStyles = null,
            List<Tuple<string, int>> plotStyles = null
            )
        {
            this.Id = record.Id;
            this.TextStyles = textStyles;
            this.MLeaders = mLeaders;
            this.DimensionStyles = dimensionStyles;
            this.TableStyles = tableStyles;
            this.LayerNames = layers;
            this.TypeName = typeName ?? "Block";
            this.Name = record.Name;
            this.LineStyles = lineStyles;
            this.PlotStyles = plotStyles;
        }

        /// <summary>
        /// Swaps the Civil 3D <see cref="Block"/>(s) in this Layer Style with the selected replacement for <see cref="DimStyle"/>(s)
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SwapDimensionStyle(Document acadDocument, DimStyleTableRecord currentDimStyle, DimStyleTableRecord selectedReplacementDimStyle)
        {

            // Only the names are checked here, but matching below compares ObjectIds. If either
            // name is blank, nothing is locked or opened.
            if ((!string.IsNullOrWhiteSpace(currentDimStyle.Name)) && (!string.IsNullOrWhiteSpace(selectedReplacementDimStyle.Name)))
            {
                // The lock encloses the whole transaction, so the transaction is committed and
                // disposed before the lock is released.
                using (acadDocument.LockDocument())
                {
                    using (Transaction tr = acadDocument.TransactionManager.StartTransaction())
                    {
                        // Enumerating a BlockTableRecord yields the ObjectIds of the entities it
                        // contains. Each id is opened only if its class passes the checks below.
                        var blk = tr.GetObject(Id, OpenMode.ForWrite) as BlockTableRecord;
                        // Reading the DXF class name from the ObjectId lets the loop skip
                        // non-matching entities without opening them. Only leaders and dimensions
                        // are checked for a dimension style.
                        foreach (var id in blk)
                        {
                            //Check to see if the object is one of the following types that we will look for a Dimension Style ID
                            if (id.ObjectClass.DxfName == "LEADER")
                            {
                                var leader = (tr.GetObject(id, OpenMode.ForWrite)) as Leader;
                                // Compares style ObjectIds, not names, so a style with the same
                                // name in another database will not match.
                                if (leader.DimensionStyle == currentDimStyle.ObjectId)
                                {
                                    leader.DimensionStyle = selectedReplacementDimStyle.ObjectId;
                                }

                            }
                            else if (id.ObjectClass.DxfName == "DIMENSION")
                            {
                                var dimension = (tr.GetObject(id, OpenMode.ForWrite)) as Dimension;
                                if (dimension.DimensionStyle == currentDimStyle.ObjectId)
                                {
                                    dimension.DimensionStyle = selectedReplacementDimStyle.ObjectId;
                                }
                            }
                        }
                        // Without Commit, disposing the transaction would discard every
                        // reassignment made in the loop.
                        tr.Commit();
                    }
                }
            }
        }

        /// <summary>
        /// Swaps the Civil 3D <see cref="Block"/>(s) in this Layer Style with the selected replacement for <see cref="Layer"/>(s)
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void SwapLayer(Document acadDocument, string currentLayer, string replacementLayer)
        {
            // Layer names are compared with ordinary string equality below, which is
            // case-sensitive: "C-ROAD" will not match an entity on "c-road".
            if ((!string.IsNullOrWhiteSpace(currentLayer)) && (!string.IsNullOrWhiteSpace(replacementLayer)))
            {
                using (acadDocument.LockDocument())
                {
                    using (Transaction tr = acadDocument.Database.TransactionManager.StartTransaction())
                    {
                        var blk = tr.GetObject(Id, OpenMode.ForWrite) as BlockTableRecord;
                        foreach (var id in blk)
                        {
                            // Every entity in the definition is opened for write and treated as an
                            // Entity, whatever its type.
                            var obj = tr.GetObject(id, OpenMode.ForWrite);
                            if (((Entity)obj).Layer == currentLayer)
                            {
                                ((Entity)obj).Layer = replacementLayer;
                            }
                        }
                        // Commits every layer change made in the loop together.
                        tr.Commit();
                    }
                }
            }
        }

        /// <summary>
        /// Swaps the Civil 3D <see cref="Block"/>(s) in this Layer Style with the selected replacement for <see cref="MLeaderStyle"/>(s)
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SwapMultiLeaderStyle(Document acadDocument, MLeaderStyle currentMLStyle, MLeaderStyle selectedReplacementMLStyle)
        {
            // Same guard as the other swaps: a blank name on either side skips all work.
            if ((!string.IsNullOrWhiteSpace(currentMLStyle.Name)) && (!string.IsNullOrWhiteSpace(selectedReplacementMLStyle.Name)))
            {
                using (acadDocument.LockDocument())
                {
                    using (Transaction tr = acadDocument.TransactionManager.StartTransaction())
                    {
                        var blk = tr.GetObject(Id, OpenMode.ForWrite) as BlockTableRecord;
                        foreach (var id in blk)
                        {
                            // Only MLEADER entities are opened. Their style reference is compared
                            // by ObjectId, so only multileaders pointing at exactly currentMLStyle
                            // are changed.
                            if (id.ObjectClass.DxfName == "MLEADER")
                            {
                                var mleader = (tr.GetObject(id, OpenMode.ForWrite)) as MLeader;
                                if (mleader.MLeaderStyle == currentMLStyle.ObjectId)
                                {
                                    mleader.MLeaderStyle = selectedReplacementMLStyle.ObjectId;
                                }
                            }
                        }
                        // Commits the multileader style changes together.
                        tr.Commit();
                    }
                }
            }
        }

        /// <summary>
        /// Swaps the Civil 3D <see cref="Block"/>(s) in this Layer Style with the selected replacement for <see cref="TextStyle"/>(s)
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SwapTextStyle(Document acadDocument, TextStyleTableRecord currentTextStyle, TextStyleTableRecord selectedReplacementTextStyle)
        {

            // Text style swaps run in two passes. The first covers entities stored in the
            // definition. The second covers attribute references, which live on each block
            // reference rather than in the definition.
            if ((!string.IsNullOrWhiteSpace(currentTextStyle.Name)) && (!string.IsNullOrWhiteSpace(selectedReplacementTextStyle.Name)))
            {
                using (acadDocument.LockDocument())
                {
                    using (Transaction tr = acadDocument.TransactionManager.StartTransaction())
                    {
                        var blk = tr.GetObject(Id, OpenMode.ForWrite) as BlockTableRecord;
                        foreach (var id in blk)
                        {
                            var obj = tr.GetObject(id, OpenMode.ForWrite);
                            // Case order matters: the specific types must precede the Entity case,
                            // because Entity would otherwise match every entity and the specific
                            // handlers would never run.
                            switch (obj)
                            {
                                case DBText t:
                                    // Single-line text swaps its style only when its TextStyleId
                                    // equals the current style's Id exactly.
                                    if (t.TextStyleId == (currentTextStyle.Id))
                                    {
                                        t.TextStyleId = selectedReplacementTextStyle.Id;
                                    }
                                    break;

                                case MText mtext:
                                    if (mtext.TextStyleId == (currentTextStyle.Id))
                                    {
                                        mtext.TextStyleId = selectedReplacementTextStyle.Id;
                                    }
                                    break;

                                // For multileaders only the TextStyleId is changed here; the
                                // multileader style itself is handled by SwapMultiLeaderStyle.
                                case MLeader mleader:
                                    if (mleader.TextStyleId == (currentTextStyle.Id))
                                    {
                                        mleader.TextStyleId = selectedReplacementTextStyle.Id;
                                    }
                                    break;

                                // A dimension's own text style is switched here; its dimension
                                // style is left unchanged.
                                case Dimension dimension:
                                    if (dimension.TextStyleId == (currentTextStyle.Id))
                                    {
                                        dimension.TextStyleId = selectedReplacementTextStyle.Id;
                                    }
                                    break;

                                // Walks each cell by row and column index, so a 3-row by 2-column
                                // table checks 6 cells, each tested and replaced on its own.
                                case Table table:
                                    for (int i = 0; i < table.Rows.Count; i++)
                                    {
                                        for (int j = 0; j < table.Columns.Count; j++)
                                        {
                                            // A cell is compared only if it has its own text style
                                            // id that is not ObjectId.Null and that opens to a
                                            // text style record with a name. Cells without their
                                            // own text style are left unchanged.
                                            if (table.Cells[i, j].TextStyleId != null)
                                            {
                                                if (table.Cells[i, j].TextStyleId != ObjectId.Null)
                                                {
                                                    if (((TextStyleTableRecord)tr.GetObject(table.Cells[i, j].TextStyleId ?? ObjectId.Null, OpenMode.ForRead)).Name != null)
                                                    {
                                                        if (table.Cells[i, j].TextStyleId == currentTextStyle.Id)
                                                        {
                                                            table.Cells[i, j].TextStyleId = selectedReplacementTextStyle.Id;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    break;

                                // Reached only by entities that none of the earlier cases matched.
                                // Of these, only those whose DXF class is LAYOUT are touched.
                                case Entity entity:
                                    if (obj.GetRXClass().DxfName == "LAYOUT")
                                    {
                                        // The layout is reached through its COM object with late
                                        // binding. Its StyleSheet property is resolved at run time
                                        // and holds a name, not an ObjectId.
                                        dynamic layout = entity.AcadObject;
                                        var tstyletable = tr.GetObject(acadDocument.Database.TextStyleTableId, OpenMode.ForRead) as TextStyleTable;
                                        // The StyleSheet name is looked up in the drawing's text
                                        // style table, so it can be compared with the current
                                        // style's Id. The replacement is then written back as the
                                        // replacement style's name.
                                        if (tstyletable[layout.StyleSheet] == currentTextStyle.Id)
                                        {
                                            layout.StyleSheet = ((TextStyleTableRecord)tr.GetObject(selectedReplacementTextStyle.Id, OpenMode.ForRead)).Name;
                                        }
                                    }
                                    break;

                                default:
                                    break;
                            }
                        }

                        // Second pass: visits the references returned by GetBlockReferenceIds with
                        // both flags set. Attribute references belong to those references, not to
                        // the definition walked above.
                        if (blk != null)
                        {
                            foreach (var id in blk.GetBlockReferenceIds(true, true))
                            {
                                var bref = tr.GetObject(id, OpenMode.ForRead) as BlockReference;
                                var bt = bref.Database.Textstyle;
                                tr.GetObject(bt, OpenMode.ForRead);
                                var attRefs = bref.AttributeCollection;
                                if (attRefs != null)
                                {
                                    foreach (ObjectId vid in attRefs)
                                    {
                                        // Each attribute reference is opened for write and
                                        // switched only when its TextStyleId equals the current
                                        // style's Id.
                                        var attRef = tr.GetObject(vid, OpenMode.ForWrite) as AttributeReference;
                                        if (attRef.TextStyleId == currentTextStyle.Id)
                                        {
                                            attRef.TextStyleId = selectedReplacementTextStyle.Id;
                                        }
                                    }
                                }
                            }
                        }

                        // A single commit covers both passes, so definition entities and attribute
                        // references change together.
                        tr.Commit();
                    }
                }
            }
        }

        /// <summary>
        /// Swaps the Civil 3D <see cref="Block"/>(s) in this Layer Style with the selected replacement for <see cref="Linetype"/>(s)
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void SwapLineType(Document acadDocument, string currentLineType, string selectedReplacementLineType)
        {
            // Linetypes are matched by name, using case-sensitive string equality, rather than by
            // ObjectId.
            if ((!string.IsNullOrWhiteSpace(currentLineType)) && (!string.IsNullOrWhiteSpace(selectedReplacementLineType)))
            {
                using (acadDocument.LockDocument())
                {
                    using (Transaction tr = acadDocument.TransactionManager.StartTransaction())
                    {
                        var blk = tr.GetObject(Id, OpenMode.ForWrite) as BlockTableRecord;

                        // Every entity is opened for write whether or not its linetype matches.
                        foreach (ObjectId id in blk)
                        {
                            var obj = tr.GetObject(id, OpenMode.ForWrite);
                            // Every case does the same name comparison and assignment. Entities
                            // that are not DBText, MText, MLeader, Dimension or Table, including
                            // LAYOUT ones, fall through to the Entity cases and are handled the
                            // same way.
                            switch (obj)
                            {
                                case DBText t:
                                    if (t.Linetype == currentLineType)
                                    {
                                        t.Linetype = selectedReplacementLineType;
                                    }
                                    break;

                                case MText t:
                                    if (t.Linetype == currentLineType)
                                    {
                                        t.Linetype = selectedReplacementLineType;
                                    }
                                    break;

                                case MLeader t:
                                    if (t.Linetype == currentLineType)
                                    {
                                        t.Linetype = selectedReplacementLineType;
                                    }
                                    break;

                                case Dimension t:
                                    if (t.Linetype == currentLineType)
                                    {
                                        t.Linetype = selectedReplacementLineType;
                                    }
                                    break;

                                case Table t:
                                    if (t.Linetype == currentLineType)
                                    {
                                        t.Linetype = selectedReplacementLineType;
                                    }
                                    break;

                                // The LAYOUT case must precede the general Entity case, or the
                                // general case would always catch it first.
                                case Entity t when obj.GetRXClass().DxfName == "LAYOUT":
                                    if (t.Linetype == currentLineType)
                                    {
                                        t.Linetype = selectedReplacementLineType;
                                    }
                                    break;

                                case Entity t:
                                    if (t.Linetype == currentLineType)
                                    {
                                        t.Linetype = selectedReplacementLineType;
                                    }
                                    break;

                                default:
                                    break;
                            }
                        }

                        // Unlike the text style swap, this pass also changes the linetype of each
                        // block reference itself, not only its attributes.
                        if (blk != null)
                        {
                            // Each reference is opened for write because its own Linetype may be
                            // reassigned.
                            foreach (var id in blk.GetBlockReferenceIds(true, true))
                            {
                                var bref = tr.GetObject(id, OpenMode.ForWrite) as BlockReference;
                                if (bref.Linetype == currentLineType)
                                {
                                    bref.Linetype = selectedReplacementLineType;
                                }
                                var attRefs = bref.AttributeCollection;
                                if (attRefs != null)
                                {
                                    // Attribute references get the same name comparison as the
                                    // entities in the definition.
                                    foreach (ObjectId vid in attRefs)
                                    {
                                        var attRef = tr.GetObject(vid, OpenMode.ForWrite) as AttributeReference;
                                        if (attRef.Linetype == currentLineType)
                                        {
                                            attRef.Linetype = selectedReplacementLineType;
                                        }
                                    }
                                }
                            }
                        }
                        // One commit applies the definition, reference and attribute changes
                        // together.
                        tr.Commit();
                    }
                }
            }
        }

        /// <summary>
        /// Swaps the Civil 3D <see cref="Block"/>(s) in this Layer Style with the selected replacement for <see cref="PlotStyle"/>(s)
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void SwapPlotStyle(Document acadDocument, string currentPlotStyle, string replacementPlotStyle, bool isNamedBasedPlotStyle = true)
        {
            // Plot styles work in two modes. When isNamedBasedPlotStyle is true, entities are
            // matched and set by plot style name. When it is false, the argument strings are
            // treated as colour labels and mapped onto ColorIndex.
            if ((!string.IsNullOrWhiteSpace(currentPlotStyle)) && (!string.IsNullOrWhiteSpace(replacementPlotStyle)))
            {
                // Identical current and replacement values return before any lock or transaction
                // is taken, since no entity would change.
                if (currentPlotStyle.Equals(replacementPlotStyle))
                {
                    return;
                }
                using (acadDocument.LockDocument())
                {
                    using (Transaction tr = acadDocument.Database.TransactionManager.StartTransaction())
                    {
                        using (acadDocument.LockDocument())
                        {
                            // Every entity in the definition is opened for write and cast to
                            // Entity for both comparison and assignment.
                            var blk = tr.GetObject(Id, OpenMode.ForWrite) as BlockTableRecord;
                            foreach (ObjectId id in blk)
                            {
                                var obj = tr.GetObject(id, OpenMode.ForWrite);
                                // In colour mode the "ACI Color " prefix is stripped and the
                                // remainder is compared with the entity's ColorIndex as text. "ACI
                                // Color 7" becomes "7" and matches an entity whose ColorIndex is
                                // 7. "7" with no prefix matches the same way.
                                if (isNamedBasedPlotStyle ? ((Entity)obj).PlotStyleName == currentPlotStyle : currentPlotStyle.Replace("ACI Color ", "") == ((Entity)obj).ColorIndex.ToString())
                                {
                                    if (isNamedBasedPlotStyle)
                                    {
                                        ((Entity)obj).PlotStyleName = replacementPlotStyle;
                                    }
                                    else
                                    {
                                        // The replacement is parsed the same way: "ACI Color 3"
                                        // gives 3, so ColorIndex becomes 3. If parsing fails, as
                                        // for "Red", the matching entity is left unchanged and no
                                        // error is raised.
                                        var result = 0;
                                        if (Int32.TryParse(replacementPlotStyle.Replace("ACI Color ", ""), out result))
                                        {
                                            ((Entity)obj).ColorIndex = result;
                                        }
                                    }
                                }
                            }
                            // Commits all plot style or colour changes in one step.
                            tr.Commit();
                        }
                    }
                }
            }
        }
    }
}
