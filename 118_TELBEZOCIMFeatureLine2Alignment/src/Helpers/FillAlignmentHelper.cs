/*
 * Turns a Civil 3D feature line into alignment geometry and, optionally, a layout profile on that
 * alignment. AddEntitiesFromFeatureLine reads the feature line's base curve. A 2D polyline is
 * copied segment by segment. A 3D polyline's PI points are joined by lines or three-point curves,
 * whose middle point FindCurveMidpoint picks from the cached vertex list. BuildProfileFromVertices
 * walks the same vertex list, turning plan distances into stations and Z values into grade points,
 * while CreateProfile supplies the profile on a layer resolved by GetLayerId and
 * GetOrCreateLayerId. The form's auto-save check reverses the walk in both builders, so the
 * alignment and profile run the same way.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.ApplicationServices.Core;

using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.Settings;


namespace TELBEZO.CIM.FeatureLine2Alignment.Helpers
{
	/// <summary>
	/// The Fill alignment helper class.
	/// </summary>
	internal partial class FillAlignmentHelper
	{
		/// <summary>
		/// The MAlign_i
		/// </summary>
		private Alignment MAlign_i;

		/// <summary>
		/// The MFeatureLine_i
		/// </summary>
		private FeatureLine MFeatureLine_i;

		/// <summary>
		/// The MCivilDocument_i
		/// </summary>
		private CivilDocument MCivilDocument_i;

        /// <summary>
        /// The member vertex list.
        /// </summary>
        private FLVertexList MFLC;

        /// <summary>
        /// Gets the feature line vertices.
        /// </summary>
        /// <value>The vertices.</value>
        public FLVertexList Vertices
        {
            get
            {
                // The list is built only on first read and then kept; a null result is not stored,
                // so the build is tried again on the next read.
                if (MFLC == null)
                {
                    MFLC = GetFLVertexList();
                }
                return MFLC;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FillAlignmentHelper" /> class.
        /// </summary>
        /// <param name="civilDocument">The civil document.</param>
        /// <param name="inAlign">The in align.</param>
        /// <param name="inFeatureLine">The in feature line.</param>
        public FillAlignmentHelper(CivilDocument civilDocument, Alignment inAlign, FeatureLine inFeatureLine)
        {
            // No argument is checked here; the public methods test the alignment and feature line
            // for null before using them.
            this.MCivilDocument_i = civilDocument;
            this.MAlign_i = inAlign;
            this.MFeatureLine_i = inFeatureLine;
        }

        /// <summary>
        /// Addes the arc point.
        /// </summary>
        /// <param name="inArc">The in arc.</param>
        /// <param name="inFLList">The in fl list.</param>
        private void AddArcPoint(CircularArc3d inArc, FLVertexList inFLList)
        {
            // A null arc or list makes the call do nothing.
            if((object)inArc == null || inFLList == null) {
                return;
            }

            int arcDivisions = 12; // circle angle divisions
            // The step is one twelfth of the sweep; for a 90-degree arc each step is 7.5 degrees,
            // giving points at 0, 7.5 and so on up to 82.5 degrees.
            double angle = (inArc.EndAngle - inArc.StartAngle) / arcDivisions;

            // Only steps 0 to 11 are visited, so the arc's end point itself is not added by this
            // method.
            for (int i = 0; i < arcDivisions; i++)
            {
                // Each point is the arc start rotated by the step offset.
                // The start point already lies at the start angle.
                Point3d point = inArc.StartPoint.RotateBy(angle * i, inArc.Normal, inArc.Center);
                // AddUniq drops a point lying within the global equal-point tolerance of the
                // list's last point, so a start point shared with the previous segment is stored
                // once.
                inFLList.AddUniq(point);
            }
        }

        /// <summary>
        /// Adds the alignment entities from the feature line.
        /// </summary>
        /// <param name="form">The form.</param>
        public void AddEntitiesFromFeatureLine(FL2AlignmentForm form)
        {
            // Nothing is added without an alignment and at least one vertex; reading Vertices here
            // also triggers the lazy build.
            if ((object)MAlign_i == null || this.Vertices == null || this.Vertices.Count < 1)
            {
                return;
            }

            if (this.MFeatureLine_i != null)
            {
                Autodesk.AutoCAD.DatabaseServices.Curve entity = this.MFeatureLine_i.BaseCurve;

                // A 2D polyline is copied from its own line and arc segments; base curves that are
                // neither Polyline nor Polyline3d add nothing.
                if (entity is Polyline)
                {
                    Polyline pLine = entity as Polyline;
                    int nVer = pLine.NumberOfVertices;

                    if (nVer > 1)
                    {
                        int entId = 0;

                        // Without auto-save the segments go from first to last vertex; with it
                        // they are walked backwards with each segment's ends swapped, so the
                        // alignment runs the other way.
                        if (!form.IsAutoSaveChecked())
                        {
                            for (int i = 0; i < nVer - 1; i++)
                            {
                                // Lines use the overload without a previous entity id, while arcs
                                // pass entId, the id of the last entity added, or 0 before any.
                                switch (pLine.GetSegmentType(i))
                                {
                                    case SegmentType.Line:

                                        // Add line 
                                        entId = MAlign_i.Entities.AddFixedLine(pLine.GetPoint3dAt(i), pLine.GetPoint3dAt(i + 1)).EntityId;
                                        break;

                                    case SegmentType.Arc:

                                        CircularArc3d arc = pLine.GetArcSegmentAt(i);

                                        // Add arc
                                        double spAt = arc.GetParameterOf(arc.StartPoint);
                                        double epAt = arc.GetParameterOf(arc.EndPoint);
                                        // The point at the mean of the start and end parameters
                                        // lies halfway along the arc and serves as the third point
                                        // of the fixed curve; parameters 0 and pi/2 give pi/4.
                                        Point3d pointAt = arc.EvaluatePoint((spAt + epAt) / 2);
                                        entId = MAlign_i.Entities.AddFixedCurve(entId, arc.StartPoint, pointAt, arc.EndPoint).EntityId;
                                        break;
                                }
                            }
                        }
                        else
                        {
                            // Segment nVer-2 is the last one, so with 4 vertices the segments are
                            // added in the order 2, 1, 0.
                            for (int i = nVer - 2; i >= 0; i--)
                            {
                                switch (pLine.GetSegmentType(i))
                                {
                                    case SegmentType.Line:

                                        // Add line 
                                        entId = MAlign_i.Entities.AddFixedLine(pLine.GetPoint3dAt(i + 1), pLine.GetPoint3dAt(i)).EntityId;
                                        break;

                                    case SegmentType.Arc:

                                        CircularArc3d arc = pLine.GetArcSegmentAt(i);

                                        // Add arc
                                        double spAt = arc.GetParameterOf(arc.StartPoint);
                                        double epAt = arc.GetParameterOf(arc.EndPoint);
                                        Point3d pointAt = arc.EvaluatePoint((spAt + epAt) / 2);
                                        // Passing end, middle, start flips the arc so it follows
                                        // the reversed direction.
                                        entId = MAlign_i.Entities.AddFixedCurve(entId, arc.EndPoint, pointAt, arc.StartPoint).EntityId;
                                        break;
                                }
                            }
                        }
                    }
                }
                else if (entity is Polyline3d)
                {
                    // Convert and get vertices.
                    dynamic lDbObj = this.MFeatureLine_i.AcadObject;

                    // The COM feature line returns its PI points as one flat array of x, y, z
                    // triples; a 12-value array holds 4 points.
                    double[] vertices = lDbObj.Points(Autodesk.AECC.Interop.Land.AeccLandFeatureLinePointType.aeccLandFeatureLinePointPI) as double[];
                    var pointCount = (int)(vertices.Count() / 3);//count

                    // Convert 
                    var points = new Point3d[pointCount];
                    for (int i = 0; i < pointCount; i++)
                    {
                        points[i] = new Point3d(vertices[i * 3 + 0], vertices[i * 3 + 1], vertices[i * 3 + 2]);
                    }

                    // entId carries the id of the last entity added, so each new line or curve is
                    // attached after it; 0 is used before the first.
                    int entId, nIndex;
                    entId = 0;

                    if (!form.IsAutoSaveChecked())
                    {
                        // nIndex tracks where the previous PI was found in the vertex list, and
                        // the search for the next PI starts one slot past it.
                        nIndex = 0;

                        for (int i = 1; i < points.Count(); i++)
                        {
                            Point3d spPoint = points[i - 1];
                            Point3d epPoint = points[i];

                            int lastIndex = nIndex;
                            nIndex = lastIndex + 1;
                            // A null result means the PIs are adjacent in the vertex list, the end
                            // PI was not found, or the three points are collinear in plan; in each
                            // case a straight line is added.
                            Point3d? mPoint = FindCurveMidpoint(spPoint, epPoint, this.Vertices, lastIndex, form.IsAutoSaveChecked(), ref nIndex);

                            if (!mPoint.HasValue)
                            {
                                AlignmentEntity alignmentEntity = MAlign_i.Entities.AddFixedLine(entId, spPoint, epPoint);
                                entId = alignmentEntity.EntityId;
                            }
                            else
                            {
                                // If the curve cannot be built from the three points, the pair is
                                // joined by a line instead.
                                try
                                {
                                    AlignmentEntity alignmentEntity = MAlign_i.Entities.AddFixedCurve(entId, spPoint, mPoint.Value, epPoint);
                                    entId = alignmentEntity.EntityId;
                                }
                                catch
                                {
                                    AlignmentEntity alignmentEntity = MAlign_i.Entities.AddFixedLine(entId, spPoint, epPoint);
                                    entId = alignmentEntity.EntityId;
                                }
                            }
                        }
                    }
                    else
                    {
                        // The reverse walk starts at the last vertex and searches downwards,
                        // mirroring the forward loop.
                        nIndex = this.Vertices.Count - 1;

                        for (int i = points.Count() - 1; i > 0; i--)
                        {
                            Point3d spPoint = points[i];
                            Point3d epPoint = points[i - 1];

                            int lastIndex = nIndex;
                            nIndex = lastIndex - 1;
                            Point3d? mPoint = FindCurveMidpoint(spPoint, epPoint, this.Vertices, lastIndex, form.IsAutoSaveChecked(), ref nIndex);

                            if (!mPoint.HasValue)
                            {
                                AlignmentEntity alignmentEntity = MAlign_i.Entities.AddFixedLine(entId, spPoint, epPoint);
                                entId = alignmentEntity.EntityId;
                            }
                            else
                            {
                                AlignmentEntity alignmentEntity = MAlign_i.Entities.AddFixedCurve(entId, spPoint, mPoint.Value, epPoint);
                                entId = alignmentEntity.EntityId;
                            }
                        }
                    }
                }
           }
        }

        /// <summary>
        /// Finds the middle point of a curve between two line points.
        /// </summary>
        /// <param name="spPoint">The sp point.</param>
        /// <param name="epPoint">The ep point.</param>
        /// <param name="flc">The flc.</param>
        /// <param name="mIndex">Index of the m.</param>
        /// <param name="isReverse">if set to <c>true</c> [is reverse].</param>
        /// <param name="index">The index.</param>
        /// <returns>Point3d?.</returns>
        protected Point3d? FindCurveMidpoint(Point3d spPoint, Point3d epPoint, FLVertexList flc, int mIndex, bool isReverse, ref int index)
        {
            Point3d? result = null;

            // startIndex records where the search began, so a match at that slot can be told apart
            // from a match further on.
            int startIndex = index;

            if (isReverse)
            {
                // Searching down from index, the first vertex within equal-point tolerance of
                // epPoint becomes the new index; if none matches, index keeps its value.
                for (int i = index; i >= 0; i--)
                {
                    if (epPoint.DistanceTo(flc[i]) <= Tolerance.Global.EqualPoint)
                    {
                        index = i;
                        break;
                    }
                }

                // A match at the starting slot means no vertex lies between the two ends, so no
                // curve point is returned.
                if (startIndex != index) // new point.
                {
                    // The middle vertex by index becomes the curve's third point; a previous end
                    // at 9 and a match at 3 give vertex 6.
                    int mIdx = (mIndex + index) / 2;
                    result = flc[mIdx];
                }
            }
            else
            {
                for (int i = index; i < flc.Count; i++)
                {
                    if (epPoint.DistanceTo(flc[i]) <= Tolerance.Global.EqualPoint)
                    {
                        index = i;
                        break;
                    }
                }
                if (startIndex != index) // new point.
                {
                    // A previous end at 3 and a match at 9 give vertex 6; integer division rounds
                    // down, so 3 and 8 give 5.
                    int mIdx = (mIndex + index) / 2;
                    result = flc[mIdx];
                }
            }

            if (result.HasValue)
            {
                // All three points are flattened to Z = 0 so the collinear test works in plan
                // only; the returned point also carries Z = 0.
                Point3d fSpPoint = new Point3d(spPoint.X, spPoint.Y, 0);
                Point3d fEpPoint = new Point3d(epPoint.X, epPoint.Y, 0);

                result = new Point3d(result.Value.X, result.Value.Y, 0);
                // A chord parallel to the start-to-middle vector means the three points lie on one
                // line in plan, so null is returned and the caller adds a line.
                if ((fEpPoint - fSpPoint).IsParallelTo(result.Value - fSpPoint, Tolerance.Global)) result = null;
            }

            return result;
        }

        /// <summary>
        /// Computes the circle center through three points.
        /// </summary>
        /// <param name="p1">The first.</param>
        /// <param name="p2">The second.</param>
        /// <param name="p3">The third.</param>
        /// <returns>Point3d.</returns>
        protected Point3d ComputeCircumcenter(Point3d p1, Point3d p2, Point3d p3)
        {
            double k, area, a, b, c, x, y, z;
            Vector3d vector;

            // Half the cross product's length is the triangle's area, and k = 8 * area^2 is the
            // common denominator that makes the three weights sum to 1.
            vector = (p2 - p1);
            vector = vector.CrossProduct(p3 - p1);
            // Collinear or coincident points give area 0 and k 0, so the divisions below yield
            // infinite or NaN coordinates rather than an exception.
            area = vector.Length / 2.0;

            ///  a = |P1-P2|, b = |P2-P3|, c = |P3-P1| 
            ///  
            ///  Alpa = b*b(a*a + c*c - b*b) 
            ///  beta = c*c(a*a + b*b - c*c) 
            ///  gamma = a*a(b*b + c*c -a*a) 
            ///  
            ///  center = (P1 * Alpa + P2 * beta + P3 * gamma) / (Alpa+beta+gamma) 

            k = 8 * area * area;

            vector = (p2 - p1);
            a = vector.Length;

            vector = (p3 - p2);
            b = vector.Length;

            vector = (p1 - p3);
            c = vector.Length;

            double A = b * b;

            vector = p1 - p2;
            // Each weight is the squared length of the side opposite its point, times the dot
            // product of the two edges leaving that point, divided by k.
            x = A * vector.DotProduct(p1 - p3) / k;

            double B = c * c;

            vector = p2 - p1;
            y = B * vector.DotProduct(p2 - p3) / k;

            double C = a * a;
            vector = p3 - p1;
            z = C * vector.DotProduct(p3 - p2) / k;

            // Because the weights sum to 1, the weighted position vectors add up to the
            // circumcenter; (0,0), (2,0), (0,2) give k = 32, weights 0, 0.5, 0.5 and center (1,1).
            Vector3d result = (p1 * x).GetAsVector() + (p2 * y).GetAsVector() + (p3 * z).GetAsVector();
            return new Point3d(result.X, result.Y, result.Z);
        }

        /// <summary>
        /// Builds the profile from the vertices.
        /// </summary>
        /// <param name="profile">The profile.</param>
        /// <param name="form">The form.</param>
        public void BuildProfileFromVertices(Profile profile, FL2AlignmentForm form)
        {
            // A profile, an alignment and at least one vertex are required; with exactly one
            // vertex both loops are skipped and no tangent is added.
            if ((object)profile == null || (object)MAlign_i == null || this.Vertices == null || this.Vertices.Count < 1)
            {
                return;
            }

            List<Point2d> pviList = new List<Point2d>();
            List<Point2d> fList = new List<Point2d>();
            // Stations start at the alignment's starting station and grow by the plan (XY)
            // distance between consecutive vertices, while each vertex's Z becomes the elevation.
            double sta = MAlign_i.StartingStation;

            // With auto-save checked the vertices are walked from last to first, matching the
            // reversed alignment.
            if (form.IsAutoSaveChecked())
            {
                for (int i = this.Vertices.Count - 1; i > 0; i--)
                {
                    Point3d spPoint = this.Vertices[i];
                    Point3d epPoint = this.Vertices[i - 1];

                    Point2d sp2dPoint = new Point2d(spPoint.X, spPoint.Y);
                    Point2d ep2dPoint = new Point2d(epPoint.X, epPoint.Y);

                    double dist = sp2dPoint.GetDistanceTo(ep2dPoint);
                    Point2d pviPoint = new Point2d(sta, this.Vertices[i].Z);

                    // The starting point is added only on the first pass; every pass then adds the
                    // end point of its step.
                    if (i == this.Vertices.Count - 1) pviList.Add(pviPoint);

                    sta += dist;

                    // Stations are clamped to the ending station; starting at 100 with steps of 10
                    // and 20 and an end of 120 gives 100, 110, 120, so later steps can share a
                    // station.
                    if (sta > MAlign_i.EndingStation) sta = MAlign_i.EndingStation;

                    Point2d p2dp = new Point2d(sta, this.Vertices[i-1].Z);
                    pviList.Add(p2dp);
                }
            }
            else
            {
                for (int i = 1; i < this.Vertices.Count; i++)
                {
                    Point3d spPoint = this.Vertices[i - 1];
                    Point3d epPoint = this.Vertices[i];

                    Point2d sp2dPoint = new Point2d(spPoint.X, spPoint.Y);
                    Point2d ep2dPoint = new Point2d(epPoint.X, epPoint.Y);

                    double dist = sp2dPoint.GetDistanceTo(ep2dPoint);
                    Point2d pviPoint = new Point2d(sta, this.Vertices[i - 1].Z);
                    if (i == 1) pviList.Add(pviPoint);

                    sta += dist;

                    if (sta > MAlign_i.EndingStation) sta = MAlign_i.EndingStation;

                    Point2d p2dp = new Point2d(sta, this.Vertices[i].Z);
                    pviList.Add(p2dp);
                }
            }

            // Each point is appended; once three are present, the middle one is dropped when the
            // last two grade vectors are parallel, so a run of constant grade collapses to one
            // tangent.
            foreach (Point2d p2 in pviList)
            {
                fList.Insert(fList.Count, p2);

                // skip vertexs.
                if (fList.Count > 2)
                {
                    // gradient
                    Vector2d v1 = fList[fList.Count - 1] - fList[fList.Count - 2];
                    Vector2d v2 = fList[fList.Count - 2] - fList[fList.Count - 3];
                    // parallel
                    if (v1.IsParallelTo(v2, Tolerance.Global))
                        fList.RemoveAt(fList.Count - 2);
                }
            }

            // add PVIs
            for (int i = 0; i < fList.Count - 1; i++)
            {
                // Consecutive points become fixed tangents, and their shared ends form the
                // profile's PVIs.
                profile.Entities.AddFixedTangent(fList[i], fList[i + 1]);
            }

            // remove PVI equal slop.
            for (int i = profile.PVIs.Count - 2; i >= 1; i--)
            {
                // The loop walks backwards over interior PVIs only, skipping the first and last,
                // so a removal never shifts an index still to be visited.
                ProfilePVI PVI = profile.PVIs[i];

                // Grades differing by less than 0.000015 count as equal, and such a PVI is removed
                // because it adds no grade break.
                if (Math.Abs(PVI.GradeIn - PVI.GradeOut) < 0.000015) // equals 
                {
                    // remove PVI
                    profile.PVIs.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// Creates the new profile.
        /// </summary>
        /// <param name="form">The form.</param>
        /// <returns>Profile.</returns>
        public Profile CreateProfile(FL2AlignmentForm form)
        {
            // Returns null unless there is an alignment and a form, and the form's second option
            // is checked.
            if ((object)MAlign_i == null || form == null || !form.IsSecondOptionChecked())
            {
                return null;
            }

            // A transaction must already be open on the active document; the new profile is opened
            // for write inside it.
            var trans = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.TopTransaction;

            // The layer comes from the drawing's profile object layer setting, with the prefix
            // text as modifier; the same prefix text names the profile.
            var layerId = GetLayerId(CivilApplication.ActiveDocument.Settings.DrawingSettings.ObjectLayerSettings.GetObjectLayerSetting(SettingsObjectLayerType.Profile), form.GetPrefixText());
            var profileId = Profile.CreateByLayout(form.GetPrefixText(), MAlign_i.ObjectId, layerId, form.GetProfileStyleId(), form.GetProfileLabelSetStyleId());

            return trans.GetObject(profileId, OpenMode.ForWrite) as Profile;
        }

        /// <summary>
        /// Gets the civil layer identifier.
        /// </summary>
        /// <param name="setting">The setting.</param>
        /// <param name="modifier">The modifier.</param>
        /// <returns>ObjectId.</returns>
        public static ObjectId GetLayerId(SettingsObjectLayer setting, string modifier)
        {
            // With no modifier the setting's base layer is returned unchanged.
            if (setting.Modifier == ObjectLayerModifierType.None)
            {
                return setting.LayerId;
            }

            string layerName = setting.LayerName;
            // The modifier text replaces the "<Layer Modifier>" token; base layer C-PROF, value
            // "<Layer Modifier>" and modifier P1 give P1-C-PROF as a prefix or C-PROF-P1 as a
            // suffix.
            string modValue = setting.ModifierValue.Replace("<Layer Modifier>", modifier);
            string format = "{0}-{1}";

            // Modifier types other than Prefix and Suffix leave the base layer name unchanged.
            switch (setting.Modifier)
            {
                case ObjectLayerModifierType.Prefix:
                    layerName = string.Format(format, modValue, layerName);
                    break;
                case ObjectLayerModifierType.Suffix:
                    layerName = string.Format(format, layerName, modValue);
                    break;
            }

            return GetOrCreateLayerId(layerName, setting.LayerId);
        }

        /// <summary>
        /// Gets the layer identifier, creating the layer from a template when missing.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="objectId">The object identifier.</param>
        /// <returns>ObjectId.</returns>
        private static ObjectId GetOrCreateLayerId(string name, ObjectId objectId)
        {
            Database db = Application.DocumentManager.MdiActiveDocument.Database;

            // This starts its own transaction; under an outer transaction it nests, so the new
            // layer is kept only when the outer one also commits.
            using (Transaction trans = db.TransactionManager.StartTransaction())
            {
                var lt = trans.GetObject(db.LayerTableId, OpenMode.ForRead) as LayerTable;

                // An existing layer of that name is returned at once; leaving early disposes the
                // transaction without commit, which only discards the read.
                if (lt.Has(name)) return lt[name];

                lt.UpgradeOpen();

                // The template layer record is cloned, so the new layer copies its properties
                // under the new name; objectId must refer to a LayerTableRecord, or the cast
                // throws.
                var lData = ((LayerTableRecord)objectId.GetObject(OpenMode.ForRead)).Clone() as LayerTableRecord;
                lData.Name = name;
                // The clone must be both added to the table and registered with the transaction to
                // be saved on commit.
                lt.Add(lData);
                trans.AddNewlyCreatedDBObject(lData, true);

                trans.Commit();

                return lData.ObjectId;
            }
        }
    }
}
