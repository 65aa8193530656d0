/*
 * Collects label styles from a Civil 3D drawing and can repoint one style's label text at a
 * different text style. GetAllLabelStyles walks a fixed list of label-style collections from
 * GetAllLabelStylesPvt inside one read transaction. It wraps each style, and GetAllLabelSubStyles
 * recurses into every nested child style, producing one flat list. Each wrapper records the
 * style's text style name when it is built. SwapTextStyle later reopens that style by the base Id
 * for write and keeps the recorded name in step with the drawing.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using TELBEZO.C3D.LayerStyles;
using System;
using System.Collections.Generic;

namespace TELBEZO.CIM.LayerTrace.Classes
{
    /// <summary>
    /// Wraps one LabelStyle. The constructor is private, so instances come only from
    /// GetAllLabelStyles and its recursion. The base class receives the style and its category name
    /// and supplies the Id used by SwapTextStyle.
    /// </summary>
    internal class Civil3DLabelStyle : Civil3DStyle
    {
        /// <summary>
        /// Text style name copied from the drawing when the wrapper was built, or the last name
        /// written by SwapTextStyle. It is not re-read afterwards, so edits made outside this class
        /// are not reflected.
        /// </summary>
        private string _textStyle;

        /// <summary>
        /// Read-only to callers. Only the constructor and SwapTextStyle assign it.
        /// </summary>
        public string TextStyle
        {
            get { return _textStyle; }
            private set { _textStyle = value; }
        }

        /// <summary>
        /// Must be called while the style is open in a live transaction, because it reads the
        /// label's text style value immediately. The name is captured as a string, so it stays
        /// usable after the transaction ends.
        /// </summary>
        private Civil3DLabelStyle(LabelStyle labelStyle, string typeName = null)
            : base(labelStyle, typeName)
        {
            this.TextStyle = labelStyle.Properties.Label.TextStyle.Value;
        }

        /// <summary>
        /// Points the stored label style's text at the record passed as selectedReplacementLayer,
        /// which is a text style record despite its name. currentTextStyle takes part only in the
        /// empty-name check; the drawing's existing value is not compared against it.
        /// </summary>
        internal void SwapTextStyle(Document m_ACADDocument, TextStyleTableRecord currentTextStyle, TextStyleTableRecord selectedReplacementLayer)
        {
            // A blank name on either record ends the call with nothing changed: no lock is taken,
            // nothing is written and TextStyle keeps its old value.
            if (string.IsNullOrWhiteSpace(currentTextStyle.Name) ||
                string.IsNullOrWhiteSpace(selectedReplacementLayer.Name))
                return;

            // Writing to the database needs the document lock. The lock is released only after the
            // inner transaction has been disposed, because the using blocks are nested.
            using (m_ACADDocument.LockDocument())
            {
                using (var t = m_ACADDocument.TransactionManager.StartTransaction())
                {
                    // The `as` cast yields null if the Id no longer opens as a LabelStyle, and the
                    // next line would then throw.
                    var editLabelStyle = t.GetObject(base.Id, OpenMode.ForWrite) as LabelStyle;

                    // The style stores the text style by name. The replacement's Name property is
                    // written, not its ObjectId.
                    editLabelStyle.Properties.Label.TextStyle.Value = selectedReplacementLayer.Name;

                    // The cached name is updated inside the transaction, before Commit. If Commit
                    // throws, TextStyle already holds the new name while the drawing keeps the old
                    // one.
                    TextStyle = selectedReplacementLayer.Name;

                    // Without Commit, disposing the transaction aborts it and the assignment above
                    // is discarded.
                    t.Commit();
                }
            }
        }

        /// <summary>
        /// Returns styles in category order, each parent followed at once by its descendants, depth
        /// first. The transaction is never committed; it is only read from, and every wrapper
        /// copies its values before disposal aborts it. Empty collections simply add nothing.
        /// </summary>
        internal static List<Civil3DLabelStyle> GetAllLabelStyles(Document acadDoc, CivilDocument civilDoc)
        {
            var civil3DLabelStyles = new List<Civil3DLabelStyle>();

            using (acadDoc.LockDocument())
            {
                using (var t = acadDoc.TransactionManager.StartTransaction())
                {
                    // Each tuple pairs a collection of style ObjectIds (Item1) with the category
                    // string (Item2) given to every wrapper made from it.
                    foreach (var tuple in GetAllLabelStylesPvt(civilDoc))
                    {

                        foreach (var labelStyle in tuple.Item1)
                        {
                            // Builds and records the top-level wrapper before its children, which
                            // keeps the parent-then-children order.
                            civil3DLabelStyles.Add(new Civil3DLabelStyle(t.GetObject(labelStyle, OpenMode.ForRead) as LabelStyle, tuple.Item2));

                            // Opens the same Id again in the same transaction to check for
                            // children. The constructor call above does not keep the opened
                            // object.
                            var ls = t.GetObject(labelStyle, OpenMode.ForRead) as LabelStyle;

                            // Descends only when children exist. Childless styles add just their
                            // own entry.
                            if (ls.ChildrenCount > 0)
                                GetAllLabelSubStyles(t, civil3DLabelStyles, ls, tuple.Item2);
                        }
                    }
                }
            }

            return civil3DLabelStyles;
        }

        /// <summary>
        /// A lazy iterator, so civilDoc.Styles is read only as the caller enumerates it, inside the
        /// caller's lock and transaction. Several sub-collections share one category string. For
        /// example, the fourteen alignment collections below are all tagged "AlignmentLabelStyles",
        /// so the category alone does not tell which sub-collection a style came from.
        /// </summary>
        private static IEnumerable<Tuple<IEnumerable<ObjectId>, string>> GetAllLabelStylesPvt(CivilDocument civilDoc)
        {
            // The order of these yields sets the order of categories in the list returned by
            // GetAllLabelStyles.
            yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.AlignmentLabelStyles.CantCriticalPointsLabelStyles, "AlignmentLabelStyles");
            yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.AlignmentLabelStyles.CurveLabelStyles, "AlignmentLabelStyles");
            yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.AlignmentLabelStyles.DesignSpeedLabelStyles, "AlignmentLabelStyles");
            yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.AlignmentLabelStyles.GeometryPointLabelStyles, "AlignmentLabelStyles");
            yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.AlignmentLabelStyles.LineLabelStyles, "AlignmentLabelStyles");
            yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.AlignmentLabelStyles.MajorStationLabelStyles, "AlignmentLabelStyles");
            yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.AlignmentLabelStyles.MinorStationLabelStyles, "AlignmentLabelStyles");
            yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.AlignmentLabelStyles.PointOfIntersectionLabelStyles, "AlignmentLabelStyles");
            yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.AlignmentLabelStyles.SpiralLabelStyles, "AlignmentLabelStyles");
            yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.AlignmentLabelStyles.StationEquationLabelStyles, "AlignmentLabelStyles");
            yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.AlignmentLabelStyles.StationOffsetLabelStyles, "AlignmentLabelStyles");
            yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.AlignmentLabelStyles.SuperelevationCriticalPointsLabelStyles, "AlignmentLabelStyles");
            yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.AlignmentLabelStyles.TangentIntersectionLabelStyles, "AlignmentLabelStyles");
            yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.AlignmentLabelStyles.VerticalGeometryPointLabelStyles, "AlignmentLabelStyles");
            yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.CatchmentLabelStyles.AreaLabelStyles, "CatchmentLabelStyles");
            yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.CatchmentLabelStyles.FlowSegmentLabelStyles, "CatchmentLabelStyles");
            yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.GeneralCurveLabelStyles, "GeneralCurveLabelStyles");
            yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.GeneralLineLabelStyles, "GeneralLineLabelStyles");
            yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.GeneralLinkLabelStyles, "GeneralLinkLabelStyles");
            yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.GeneralMarkerLabelStyles, "GeneralMarkerLabelStyles");
            yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.GeneralNoteLabelStyles, "GeneralNoteLabelStyles");
            yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.GeneralShapeLabelStyles, "GeneralShapeLabelStyles");
            yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.IntersectionLabelStyles.LocationLabelStyles, "IntersectionLabelStyles");
            yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.MatchLineLabelStyles.LeftLabelStyles, "MatchLineLabelStyles");
            yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.MatchLineLabelStyles.RightLabelStyles, "MatchLineLabelStyles");
            yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.ParcelLabelStyles.AreaLabelStyles, "ParcelLabelStyles");
            yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.ParcelLabelStyles.CurveLabelStyles, "ParcelLabelStyles");
            yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.ParcelLabelStyles.LineLabelStyles, "ParcelLabelStyles");
            yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.PipeLabelStyles.CrossSectionLabelStyles, "PipeLabelStyles");
            yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.PipeLabelStyles.PlanProfileLabelStyles, "PipeLabelStyles");
            yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.PointLabelStyles.LabelStyles, "PointLabelStyles");
            yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.ProfileLabelStyles.CurveLabelStyles, "ProfileLabelStyles");
            yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.ProfileLabelStyles.GradeBreakLabelStyles, "ProfileLabelStyles");
            yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.ProfileLabelStyles.HorizontalGeometryPointLabelStyles, "ProfileLabelStyles");
            yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.ProfileLabelStyles.LineLabelStyles, "ProfileLabelStyles");
            yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.ProfileLabelStyles.MajorStationLabelStyles, "ProfileLabelStyles");
            yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.ProfileLabelStyles.MinorStationLabelStyles, "ProfileLabelStyles");
            yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.ProfileViewLabelStyles.DepthLabelStyles, "ProfileViewLabelStyles");
            yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.ProfileViewLabelStyles.StationElevationLabelStyles, "ProfileViewLabelStyles");
            yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.ProjectionLabelStyles.ProfileViewProjectionLabelStyles, "ProjectionLabelStyles");
            yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.ProjectionLabelStyles.SectionViewProjectionLabelStyles, "ProjectionLabelStyles");
            yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.SampleLineLabelStyles.LabelStyles, "SampleLineLabelStyles");
            yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.SectionLabelStyles.GradeBreakLabelStyles, "SectionLabelStyles");
            yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.SectionLabelStyles.MajorOffsetLabelStyles, "SectionLabelStyles");
            yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.SectionLabelStyles.MinorOffsetLabelStyles, "SectionLabelStyles");
            yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.SectionLabelStyles.SegmentLabelStyles, "SectionLabelStyles");
            yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.SectionViewLabelStyles.GradeLabelStyles, "SectionViewLabelStyles");
            yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.SectionViewLabelStyles.OffsetElevationLabelStyles, "SectionViewLabelStyles");
            yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.StructureLabelStyles.LabelStyles, "StructureLabelStyles");
            yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.SurfaceLabelStyles.ContourLabelStyles, "SurfaceLabelStyles");
            yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.SurfaceLabelStyles.SlopeLabelStyles, "SurfaceLabelStyles");
            yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.SurfaceLabelStyles.SpotElevationLabelStyles, "SurfaceLabelStyles");
            yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.SurfaceLabelStyles.WatershedLabelStyles, "SurfaceLabelStyles");
            yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.ViewFrameLabelStyles.LabelStyles, "ViewFrameLabelStyles");

            // Survey label styles come from a method call rather than a property chain. The method
            // runs once, when enumeration reaches this point, and its result feeds the three
            // yields that follow.
            var surveyStyles = civilDoc.Styles.LabelStyles.GetSurveyLabelStyles();

            yield return new Tuple<IEnumerable<ObjectId>, string>(surveyStyles.LineLabelStyles, "SurveyLabelStyles");
            yield return new Tuple<IEnumerable<ObjectId>, string>(surveyStyles.FigureLabelStyles, "SurveyLabelStyles");
            yield return new Tuple<IEnumerable<ObjectId>, string>(surveyStyles.CurveLabelStyles, "SurveyLabelStyles");
        }

        /// <summary>
        /// Adds every descendant of lb to the shared list in depth-first order, passing the
        /// parent's category string down so children share it. The list parameter is the same list
        /// GetAllLabelStyles fills, despite its different name.
        /// </summary>
        private static void GetAllLabelSubStyles(Transaction t, List<Civil3DLabelStyle> civil2DLabelStyles, LabelStyle lb, string typeName = null)
        {
            // Stops at once for a leaf, so direct calls on childless styles are harmless, even
            // though the caller already checks.
            if (lb.ChildrenCount < 1)
                return;

            // ChildrenCount is read on every pass, and lb[i] gives the ObjectId of the i-th child
            // style.
            for (int i = 0; i < lb.ChildrenCount; i++)
            {
                // If a parent has children A and B, and A has child A1, this loop appends A, then
                // recurses to append A1, then appends B.
                var tmpLbl = t.GetObject(lb[i], OpenMode.ForRead) as LabelStyle;

                civil2DLabelStyles.Add(new Civil3DLabelStyle(tmpLbl, typeName));

                // The recursion ends at styles with no children, so its depth equals the depth of
                // the style tree.
                if (tmpLbl.ChildrenCount > 0)
                    GetAllLabelSubStyles(t, civil2DLabelStyles, tmpLbl, typeName);
            }
        }
    }
}
