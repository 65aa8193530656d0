/*
 * Collects the Civil 3D table styles in a drawing into Civil3DTableStyle entries and lets callers
 * repoint their text styles. The static factory walks each table style collection of the
 * CivilDocument in one read transaction and tags each entry with a fixed label for its collection.
 * At that moment it copies the data, header and title text style names. SwapTextStyle later
 * reopens the style by its Id in a new transaction and rewrites any of those three names that
 * equal the one being replaced. It copies each change into the matching property, so the entry
 * keeps matching the drawing.
 */
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using TELBEZO.C3D.LayerStyles;
using TELBEZO.C3D.LayerStyles.Extensions;
using TableStyle = Autodesk.Civil.DatabaseServices.Styles.TableStyle;

namespace TELBEZO.CIM.LayerTrace.Classes
{
    internal class Civil3DTableStyle : Civil3DStyle
    {
        /// <summary>
        /// These three hold text style names, not ObjectIds, and after construction they change
        /// only through SwapTextStyle.
        /// </summary>
        public string DataTextStyle { get; private set; }
        public string HeaderTextStyle { get; private set; }
        public string TitleTextStyle { get; private set; }

        /// <summary>
        /// Private, so entries come only from GetAllCivil3DTableStyles; the base constructor
        /// receives the style and its label.
        /// </summary>
        private Civil3DTableStyle(TableStyle tableStyle, string typeName = null) : base(tableStyle, typeName)
        {
            DataTextStyle = tableStyle.DataTextStyle;
            HeaderTextStyle = tableStyle.HeaderTextStyle;
            TitleTextStyle = tableStyle.TitleTextStyle;
        }

        /// <summary>
        /// The returned styles are grouped in the fixed order of the loops below, and a drawing
        /// with no table styles yields an empty list. The Ids come from civilDoc but are opened
        /// through acadDoc's transaction, so both must describe the same drawing, and the document
        /// lock is held for the whole read.
        /// </summary>
        internal static List<Civil3DTableStyle> GetAllCivil3DTableStyles(Document acadDoc,
            CivilDocument civilDoc)
        {
            var tableStyles = new List<Civil3DTableStyle>();

            using (acadDoc.LockDocument())
            using (var transaction = acadDoc.TransactionManager.StartTransaction())
            {
                // Each loop opens its ids read-only and tags them with a literal label. The label,
                // not the collection, is what later tells the kinds apart, so another collection
                // needs its own loop and label.
                foreach (ObjectId id in civilDoc.Styles.TableStyles.AlignmentCurveTableStyles)
                    tableStyles.Add(new Civil3DTableStyle(transaction.GetObject(id, OpenMode.ForRead) as TableStyle, "Alignment Curve Table"));

                foreach (ObjectId id in civilDoc.Styles.TableStyles.AlignmentLineTableStyles)
                    tableStyles.Add(new Civil3DTableStyle(transaction.GetObject(id, OpenMode.ForRead) as TableStyle, "Alignment Line Table"));

                foreach (ObjectId id in civilDoc.Styles.TableStyles.AlignmentSegmentTableStyles)
                    tableStyles.Add(new Civil3DTableStyle(transaction.GetObject(id, OpenMode.ForRead) as TableStyle, "Alignment Segment Table"));

                foreach (ObjectId id in civilDoc.Styles.TableStyles.AlignmentSpiralTableStyles)
                    tableStyles.Add(new Civil3DTableStyle(transaction.GetObject(id, OpenMode.ForRead) as TableStyle, "Alignment Spiral Table"));

                foreach (ObjectId id in civilDoc.Styles.TableStyles.ParcelAreaTableStyles)
                    tableStyles.Add(new Civil3DTableStyle(transaction.GetObject(id, OpenMode.ForRead) as TableStyle,"Parcel Area Table"));

                foreach (ObjectId id in civilDoc.Styles.TableStyles.ParcelCurveTableStyles)
                    tableStyles.Add(new Civil3DTableStyle(transaction.GetObject(id, OpenMode.ForRead) as TableStyle, "Parcel Curve Table"));

                foreach (ObjectId id in civilDoc.Styles.TableStyles.ParcelLineTableStyles)
                    tableStyles.Add(new Civil3DTableStyle(transaction.GetObject(id, OpenMode.ForRead) as TableStyle, "Parcel Line Table"));

                foreach (ObjectId id in civilDoc.Styles.TableStyles.ParcelSegmentTableStyles)
                    tableStyles.Add(new Civil3DTableStyle(transaction.GetObject(id, OpenMode.ForRead) as TableStyle, "Parcel Segment Table"));

                foreach (ObjectId id in civilDoc.Styles.TableStyles.PipeTableStyles)
                    tableStyles.Add(new Civil3DTableStyle(transaction.GetObject(id, OpenMode.ForRead) as TableStyle, "Pipe Table"));

                foreach (ObjectId id in civilDoc.Styles.TableStyles.PointTableStyles)
                    tableStyles.Add(new Civil3DTableStyle(transaction.GetObject(id, OpenMode.ForRead) as TableStyle, "Survey Point Table"));

                foreach (ObjectId id in civilDoc.Styles.TableStyles.QuantityTakeoffMaterialTableStyles)
                    tableStyles.Add(new Civil3DTableStyle(transaction.GetObject(id, OpenMode.ForRead) as TableStyle, "Quantity Takeoff Material Table"));

                foreach (ObjectId id in civilDoc.Styles.TableStyles.QuantityTakeoffTotalVolumeTableStyles)
                    tableStyles.Add(new Civil3DTableStyle(transaction.GetObject(id, OpenMode.ForRead) as TableStyle, "Quantity Takeoff Volume Table"));

                foreach (ObjectId id in civilDoc.Styles.TableStyles.SectionViewMaterialTableStyles)
                    tableStyles.Add(new Civil3DTableStyle(transaction.GetObject(id, OpenMode.ForRead) as TableStyle, "Plan Material Table"));

                foreach (ObjectId id in civilDoc.Styles.TableStyles.SectionViewTotalVolumeTableStyles)
                    tableStyles.Add(new Civil3DTableStyle(transaction.GetObject(id, OpenMode.ForRead) as TableStyle, "Plan Total Volume Table"));

                foreach (ObjectId id in civilDoc.Styles.TableStyles.StructureTableStyles)
                    tableStyles.Add(new Civil3DTableStyle(transaction.GetObject(id, OpenMode.ForRead) as TableStyle, "Structure Table"));

                foreach (ObjectId id in civilDoc.Styles.TableStyles.SurfaceContourTableStyles)
                    tableStyles.Add(new Civil3DTableStyle(transaction.GetObject(id, OpenMode.ForRead) as TableStyle, "Surface Contour Table"));

                foreach (ObjectId id in civilDoc.Styles.TableStyles.SurfaceDirectionTableStyles)
                    tableStyles.Add(new Civil3DTableStyle(transaction.GetObject(id, OpenMode.ForRead) as TableStyle, "Surface Direction Table"));

                foreach (ObjectId id in civilDoc.Styles.TableStyles.SurfaceElevationTableStyles)
                    tableStyles.Add(new Civil3DTableStyle(transaction.GetObject(id, OpenMode.ForRead) as TableStyle, "Surface Elevation Table"));

                foreach (ObjectId id in civilDoc.Styles.TableStyles.SurfaceSlopeArrowContourTableStyles)
                    tableStyles.Add(new Civil3DTableStyle(transaction.GetObject(id, OpenMode.ForRead) as TableStyle, "Surface Slope Arrow Contour Table"));

                foreach (ObjectId id in civilDoc.Styles.TableStyles.SurfaceSlopeTableStyles)
                    tableStyles.Add(new Civil3DTableStyle(transaction.GetObject(id, OpenMode.ForRead) as TableStyle, "Surface Slope Table"));

                foreach (ObjectId id in civilDoc.Styles.TableStyles.SurfaceUserDefinedContourTableStyles)
                    tableStyles.Add(new Civil3DTableStyle(transaction.GetObject(id, OpenMode.ForRead) as TableStyle, "Surface User Defined Contour Table"));

                foreach (ObjectId id in civilDoc.Styles.TableStyles.SurfaceWatershedTableStyles)
                    tableStyles.Add(new Civil3DTableStyle(transaction.GetObject(id, OpenMode.ForRead) as TableStyle, "Surface Watershed Table"));
            }
            // The transaction is never committed. Only reads happened, so disposing it loses
            // nothing, and the list outlives it because each entry has already copied its names.
            return tableStyles;
        }
        #region Swap_Current_with_New_Layers
        /// <summary>
        /// Replaces the references to currentTextStyle in this table style with selectedReplacementLayer
        /// </summary>
        internal void SwapTextStyle(Document m_ACADDocument, TextStyleTableRecord currentTextStyle, 
            TextStyleTableRecord selectedReplacementLayer)
        {
            // A blank name on either side returns without opening a transaction, so neither the
            // drawing nor the cached properties change.
            if (!string.IsNullOrWhiteSpace(currentTextStyle.Name) && !string.IsNullOrWhiteSpace(selectedReplacementLayer.Name))
            {
                using (m_ACADDocument.LockDocument())
                using (var tr = m_ACADDocument.TransactionManager.StartTransaction())
                {
                    // The style is reopened by the Id kept from construction, because the objects
                    // the factory read belonged to a transaction that has already ended.
                    TableStyle tableStyleModify = tr.GetObject(Id, OpenMode.ForWrite) as TableStyle;

                    // The three slots are tested separately with exact, case-sensitive matching.
                    // For example, with data and title set to "Standard", a header set to
                    // "standard" and currentTextStyle named "Standard", data and title are
                    // switched while the header stays.
                    if (tableStyleModify.DataTextStyle.Equals(currentTextStyle.Name))
                    {
                        tableStyleModify.DataTextStyle = selectedReplacementLayer.Name;
                        // Updating the property along with the database object keeps later reads
                        // of this entry consistent with the drawing without running the factory
                        // again.
                        DataTextStyle = selectedReplacementLayer.Name;
                    }
                    if (tableStyleModify.HeaderTextStyle.Equals(currentTextStyle.Name))
                    {
                        tableStyleModify.HeaderTextStyle = selectedReplacementLayer.Name;
                        HeaderTextStyle = selectedReplacementLayer.Name;
                    }
                    if (tableStyleModify.TitleTextStyle.Equals(currentTextStyle.Name))
                    {
                        tableStyleModify.TitleTextStyle = selectedReplacementLayer.Name;
                        TitleTextStyle = selectedReplacementLayer.Name;
                    }

                    // Until Commit runs, the database edits are pending, and disposing the
                    // transaction without it rolls them back.
                    tr.Commit();
                }
            }
        }
        #endregion
    }
}
