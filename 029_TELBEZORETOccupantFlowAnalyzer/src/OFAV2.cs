/*
 * Writes the results of the occupant flow analysis back into the Revit model and draws them there.
 * SaveLoadResults puts per-element load values into a parameter chosen in the settings, and it
 * commits only if every element could take the value. One DrawPaths overload builds a temporary
 * adaptive family for each branched path, saves it to the temp folder, loads it into the project
 * and places it. The other overload draws each path as model lines directly in the project.
 * DrawTargetIndicators marks level points with circles, crosses or text notes, and elements
 * created while drawing paths are tagged in extensible storage through TagVisualizationElement.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;
using Autodesk.Revit.UI;
using TELBEZO.Authentication.Shared;
using TELBEZO.Licensing.Client;
using TELBEZO.RET.SuiteSettingsDAL;
using TELBEZO.Util.CommonDialogs;
using TELBEZO.Util.LoggingTools;
using SpreadsheetGear;
using TELBEZO.Util.DebugTools;
using TELBEZO.Client.Shared;

namespace TELBEZO.RET.OccupantFlowAnalyzer
{
    internal static partial class OFA
    {
        /// <summary>
        /// Writes each entry of loads into the element's load result parameter inside one
        /// transaction, and returns true only when the transaction commits. The parameter is looked
        /// up by the name in settings.LoadResultParameter and must store a double. If any element
        /// lacks a writable parameter, nothing is kept, because the whole transaction is rolled
        /// back rather than saving part of the results.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool SaveLoadResults(Document doc, OLCSettings settings, Dictionary<ElementId, double> loads)
        {
            bool success = false;

            // Collects the elements whose parameter was missing or read-only so they can be listed
            // to the user after the loop.
            List<SpatialElement> errorElements = new List<SpatialElement>();
            using (Transaction transaction = new Transaction(doc))
            {
                transaction.Start("Load Caclulation");


                foreach (ElementId elementId in loads.Keys)
                {
                    Element element = doc.GetElement(elementId);
                    Parameter parameter = GetParameter(element, settings.LoadResultParameter, false, true, StorageType.Double);
                    // A missing parameter and a read-only one are treated alike: neither gets a
                    // value and both are recorded as errors.
                    if ((parameter != null)&&(!parameter.IsReadOnly))
                    {
                        parameter.Set(loads[elementId]);
                    }
                    else
                    {
                        errorElements.Add(element as SpatialElement);
                    }
                }
                // Rolling back here also undoes the values already set on the other elements, so
                // the model is either fully updated or left unchanged.
                if (errorElements.Count > 0)
                {
                    transaction.RollBack();
                    // The dialog lists the failing spaces, and only the first command link leads
                    // to selecting them in the model; in this branch the method still returns
                    // false.
                    if (ShowSelectionDialog("Occupant Flow Analyzer", "Save Load Calculation back to OLC Locations?", "Unable to save Load Caclulation back to these locations because the load result parameter is not writeable.  Would you like to select these spaces in the Revit model to investigate?", errorElements.Select(x => new RevitSpatialElement(x)), true) == TaskDialogResult.CommandLink1)
                    {
                        ElementSelection.SelectElements(errorElements.Select(x => x.Id).ToList());
                    }
                }
                else
                {
                    // Only reached when every element accepted its value.
                    transaction.Commit();
                    success = true;
                }
            }
            return success;
        }

        /// <summary>
        /// Deletes the given elements in a transaction of their own. Any exception is logged and
        /// not rethrown, so callers get no signal that the deletion failed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void DeleteElements(Document doc, List<ElementId> elementIds)
        {
            try
            {
                using (Transaction transaction2 = new Transaction(doc))
                {
                    transaction2.Start("Remove old visualization");
                    doc.Delete(elementIds.ToList());
                    transaction2.Commit();
                }
            }
            catch (Exception e)
            {
                Common.LogError(e, "Error on remove old links", null);
             
            }
        }

        /// <summary>
        /// Draws each branched path as an instance of a family built for that path. Pass one
        /// creates and saves all the families to the temp folder; pass two loads them into the
        /// project in a single transaction. The family documents must be saved and closed before
        /// pass two, because LoadFamily reads the saved file.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void DrawPaths(Document doc, List<BranchedPath> paths, double olcHeight)
        {
            try
            {
                ReportProgress("0%", -1);
                int num = 0;
                SaveAsOptions options = new SaveAsOptions() { OverwriteExistingFile = true };

                /// create temporary occupant path family
                foreach (BranchedPath path in paths)
                {
                    List<ReferencePoint> locations = new List<ReferencePoint>();
                    // The family name gets a running number and is made unique against the names
                    // of the families already in the project, so loading it cannot clash with an
                    // existing family.
                    path.PathTempFileName = Path.Combine(Path.GetTempPath(), GetUniqueName("occupantpath" + (++num).ToString(), new FilteredElementCollector(doc).OfClass(typeof(Family)).Cast<Family>().Select(x => x.Name).ToList()) + ".rfa");

                    Document document = doc.Application.NewFamilyDocument(GetAdaptiveFamilyTemplate());
                    using (Transaction transaction3 = new Transaction(document))
                    {
                        SetFailureHandling(transaction3, true, false);
                        transaction3.Start("Create profile(s)");
                        // The label of placement point 1 carries the summed load of every link
                        // that touches the path's start point, for example 12 + 8 = 20 when two
                        // links meet there.
                        double occupantLoad = 0;
                        foreach (LoadedPointLink pl in path.AllLinks)
                        {
                            if (pl.GetPointLink().ContainsPoint(path.StartPoint))
                                occupantLoad += pl.Load;
                        }
                        // The start point is always created first, so it gets placement number 1;
                        // pass two relies on this when it reads the first placement point.
                        locations.Add(CreateAdaptivePoint(document, 1, path.StartPoint.GetLocation(), GetPointName(1, occupantLoad)));

                        foreach (LoadedPointLink pl in path.AllLinks)
                        {
                            List<ReferencePoint> points2 = new List<ReferencePoint>();
                            // Points shared between links resolve to the same reference point
                            // through GetOrCreatePoint, so the curves of adjoining links join up
                            // instead of leaving duplicate points.
                            foreach (XYZ ln in pl.GetPointLink().GetPoints(false))
                            {
                                points2.Add(GetOrCreatePoint(document, locations, ln, pl.Load));
                            }
                            // Each pair of consecutive points becomes one curve, so a link with n
                            // points gives n - 1 curves and a single point gives none.
                            for (int i = 1; i < points2.Count; i++)
                            {
                                ReferencePointArray a = new ReferencePointArray();
                                a.Append(points2[i - 1]);
                                a.Append(points2[i]);
                                document.FamilyCreate.NewCurveByPoints(a);
                            }
                        }
                        transaction3.Commit();
                    }
                    document.SaveAs(path.PathTempFileName, options);
                    // Closing without saving is fine here because the family was already written
                    // to the temp file on the line before.
                    document.Close(false);
                }

                using (Transaction transaction3 = new Transaction(doc))
                {
                    SetFailureHandling(transaction3, true, false);
                    transaction3.Start("Draw profile(s)");
                    foreach (BranchedPath path in paths)
                    {
                        Family loadedFamily;
                        // The temp file is deleted straight after loading, since the project now
                        // holds its own copy of the family.
                        doc.LoadFamily(path.PathTempFileName, out loadedFamily);
                        File.Delete(path.PathTempFileName);

                        // The family built above has a single type, so the first symbol id is the
                        // one to place.
                        FamilyInstance line = AdaptiveComponentInstanceUtils.CreateAdaptiveComponentInstance(doc,
                            doc.GetElement(loadedFamily.GetFamilySymbolIds().First()) as FamilySymbol);

                        TagVisualizationElement(line);
                        // The loop breaks after the first reference, so bottom is the Z of
                        // placement point 1, which is the path's start point.
                        double bottom = 0;
                        foreach (ElementId eid in AdaptiveComponentInstanceUtils.GetInstancePlacementPointElementRefIds(line))
                        {
                            var z = (doc.GetElement(eid) as ReferencePoint).Position.Z;
                            bottom = z;
                            break;
                        }
                        // Moves the instance so that its start point ends up olcHeight above the
                        // start elevation. For example, with elevation 10, olcHeight 3 and bottom
                        // 10, the move is 3 + 10 - 10 = 3 upward.
                        ElementTransformUtils.MoveElement(doc, line.Id, XYZ.BasisZ.Multiply(olcHeight + path.StartPoint.Elevation - bottom));
                    }
                    transaction3.Commit();
                }
            }
            catch (Exception e)
            {
                // Any failure in either pass is logged and swallowed, and the project keeps
                // whatever was committed before it.
                Common.LogError(e, "Drawing Path", null);
      
            }
        }


        /// <summary>
        /// Returns the reference point already in points at position p, within Revit's almost-equal
        /// tolerance, or creates a new one. A new point gets placement number points.Count + 1,
        /// which keeps the numbers consecutive from 1; load is used only in the new point's name.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static ReferencePoint GetOrCreatePoint(Document doc, List<ReferencePoint> points, XYZ p, double load)
        {
            ReferencePoint point = null;
            foreach (ReferencePoint rp in points)
            {
                if (rp.Position.IsAlmostEqualTo(p))
                {
                    point = rp;
                    break;
                }
            }
            if (point == null)
            {
                point = CreateAdaptivePoint(doc, points.Count + 1, p, GetPointName(points.Count + 1, load));
                points.Add(point);
            }
            return point;
        }


        /// <summary>
        /// Creates a reference point in a family document, makes it an adaptive placement point
        /// with number i, and names it. Placement numbers set this way fix the order of the
        /// instance's placement points.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static ReferencePoint CreateAdaptivePoint(Document doc, int i, XYZ xyz, string name)
        {
            ReferencePoint point = doc.FamilyCreate.NewReferencePoint(xyz);
            AdaptiveComponentFamilyUtils.MakeAdaptivePoint(doc, point.Id, AdaptivePointType.PlacementPoint);
            AdaptiveComponentFamilyUtils.SetPlacementNumber(doc, point.Id, i);
            point.Name = name;
            return point;
        }

        /// <summary>
        /// Draws occupant paths as model lines in the project, all inside one transaction. Each
        /// path is walked link by link from its first point. A link's DrawStatus is set to 1 once
        /// it is drawn, so a link shared by several paths is drawn only once.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void DrawPaths(Document doc, IEnumerable<OccupantPath> paths, double olcHeight)
        {
            try
            {
                ReportProgress("0%", -1);
                using (Transaction transaction3 = new Transaction(doc))
                {
                    SetFailureHandling(transaction3, true, false);
                    transaction3.Start("Draw profile(s)");
                    foreach (OccupantPath path in paths)
                    {
                        LevelPoint currentPoint = path.GetFirstPoint();
                        foreach (PointLink l in path.AllLinks)
                        {
                            // Moves the walk to the far end of the current link; the direction
                            // flag passed to GetPoints below depends on whether that far end is
                            // the link's EndPoint.
                            currentPoint = l.GetOtherPoint(currentPoint);
                            if (l.DrawStatus == 0)
                            {
                                List<XYZ> xyzs = l.GetPoints(currentPoint == l.EndPoint);
                                for (int i = 1; i < xyzs.Count; i++)
                                {
                                    // Both ends are raised by olcHeight, so the lines float above
                                    // the level points rather than lying on them.
                                    XYZ p1 = xyzs[i - 1].Add(XYZ.BasisZ.Multiply(olcHeight));
                                    XYZ p2 = xyzs[i].Add(XYZ.BasisZ.Multiply(olcHeight));

                                    XYZ normalv = p2 - p1;
                                    // Segments shorter than 1e-6 are skipped, because a
                                    // zero-length line and a plane normal derived from it could
                                    // not be built.
                                    if (normalv.GetLength() > 0.000001)
                                    {
                                        double sum = Math.Abs(normalv.X) + Math.Abs(normalv.Y);
                                        // The normal is the segment direction crossed with Z,
                                        // which gives a vertical plane containing the segment. For
                                        // a vertical segment, whose X and Y are both near zero,
                                        // crossing with Z would give a zero vector, so Y is used
                                        // instead.
                                        XYZ cross = normalv.CrossProduct(sum > 0.000001 ? XYZ.BasisZ : XYZ.BasisY);
                                        Plane plane = CreatePlane(doc.Application, cross, p1);
                                        SketchPlane sp = SketchPlane.Create(doc, plane);
                                        ModelCurve curve = doc.Create.NewModelCurve(Autodesk.Revit.DB.Line.CreateBound(p1, p2), sp);
                                        l.DrawStatus = 1;
                                        TagVisualizationElement(curve);

                                    }
                                }
                            }
                        }
                    }
                    transaction3.Commit();
                }
            }
            catch (Exception e)
            {
                Common.LogError(e, "Drawing Path", null);
            }
        }

        /// <summary>
        /// Builds a plane from a normal and an origin; app is not used.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static Plane CreatePlane(Autodesk.Revit.ApplicationServices.Application app, XYZ normal, XYZ origin)
        {

            return Plane.CreateByNormalAndOrigin(normal, origin);
        }

        /// <summary>
        /// Rebuilds the target indicators: existing ones are cleared first, then new marks are
        /// created in one transaction. Each level point gets a circle of radius 0.2 in internal
        /// length units, plus one of 0.25 if it has a linked element. A point with negative chamber
        /// height gets an X; otherwise the point is labelled in a plan view at its level.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void DrawTargetIndicators(Document doc, RevitPhase unit, List<LevelPoint> levelPoints, List<TargetElement> targets)
        {
            ReportProgress("0%", -1);
            List<ElementPolygon> polyline = new List<ElementPolygon>();

            ClearIndicators(doc);

            // Only plan views that have an associated level can host the text notes, so views
            // without one are left out.
            List<ViewPlan> levels = new FilteredElementCollector(doc).OfClass(typeof(ViewPlan)).Cast<ViewPlan>().Where(x => x.GenLevel != null).ToList();

            using (Transaction t = new Transaction(doc))
            {
                var collector = new FilteredElementCollector(doc);
                // The first text note type found is used for every label; First throws if the
                // project has none.
                TextNoteType noteType = collector.OfClass(typeof(TextNoteType)).First() as TextNoteType;

                t.Start("Create Target Indicators");
                foreach (LevelPoint levelPoint in levelPoints)
                {
                    XYZ location = levelPoint.GetLocation();
                    Plane plane = CreatePlane(doc.Application, XYZ.BasisZ, location);
                    SketchPlane sketchPlane = SketchPlane.Create(doc, plane);

                    Autodesk.Revit.DB.Arc arc = Arc.Create(location, 0.2, 0, 2 * Math.PI, XYZ.BasisX, XYZ.BasisY);
                    ModelCurve modelCurve = doc.Create.NewModelCurve(arc, sketchPlane);
                    if (levelPoint.LinkedElement != null)
                    {
                        arc = Autodesk.Revit.DB.Arc.Create(location, 0.25, 0, 2 * Math.PI, XYZ.BasisX, XYZ.BasisY);
                        modelCurve = doc.Create.NewModelCurve(arc, sketchPlane);
                    }

                    if (levelPoint.GetChamberHeight() < 0)
                    {
                        // The two diagonals of the X each run from one corner to the opposite
                        // corner of a 2 x 2 square centred on the point.
                        doc.Create.NewModelCurve(Autodesk.Revit.DB.Line.CreateBound(location.Add(XYZ.BasisX).Add(XYZ.BasisY), location.Subtract(XYZ.BasisX).Subtract(XYZ.BasisY)), sketchPlane);
                        doc.Create.NewModelCurve(Autodesk.Revit.DB.Line.CreateBound(location.Subtract(XYZ.BasisX).Add(XYZ.BasisY), location.Add(XYZ.BasisX).Subtract(XYZ.BasisY)), sketchPlane);
                    }
                    else
                    {
                        // Elevations are compared after rounding the difference to 8 decimals, so
                        // tiny floating-point differences still match; only the first matching
                        // view gets the note.
                        ViewPlan viewPlan = levels.FirstOrDefault(x => Math.Round(x.GenLevel.Elevation - levelPoint.Elevation, 8) == 0);
                        if (viewPlan != null)
                        {
                            if (levelPoint.IsSewerInvert)
                            {
                                // If no target has a matching TargetId, the label shows 0.
                                TextNote.Create(doc, viewPlan.Id, new XYZ(location.X, location.Y, viewPlan.GenLevel.ProjectElevation), "Sewer Invert " + (targets.FirstOrDefault(x => x.TargetId == levelPoint.TargetId)?.GetInvertElevation() ?? 0.0).ToString(), noteType.Id);
                            }
                            else

                            {
                                // The chamber height is formatted with the project's length units.
                                TextNote.Create(doc, viewPlan.Id, new XYZ(location.X, location.Y, viewPlan.GenLevel.ProjectElevation), "HC: " + UnitFormatUtils.Format(doc.GetUnits(), SpecTypeId.Length, levelPoint.GetChamberHeight(), false), noteType.Id);
                            }
                        }
                    }
                }

                // Each polygon is drawn on a horizontal plane at its elevation by joining
                // consecutive vertices; no segment is added from the last vertex back to the
                // first.
                foreach (ElementPolygon el in polyline)
                {
                    XYZ v = new XYZ(el.Vertices.First().U, el.Vertices.First().V, el.Elevation);
                    Plane plane = CreatePlane(doc.Application, XYZ.BasisZ, v);
                    SketchPlane sketchPlane = SketchPlane.Create(doc, plane);
                    for (int i = 1; i < el.Vertices.Count; i++)
                    {
                        Autodesk.Revit.DB.Line line = Autodesk.Revit.DB.Line.CreateBound(
                            new XYZ(el.Vertices[i - 1].U, el.Vertices[i - 1].V, el.Elevation),
                            new XYZ(el.Vertices[i].U, el.Vertices[i].V, el.Elevation));
                        doc.Create.NewModelCurve(line, sketchPlane);

                    }
                }
                t.Commit();
            }
        }

        /// <summary>
        /// Marks an element as visualization output by storing the element's own id in the field
        /// named by Strings.OFA_DataName. If the element has no usable entity for the schema, a new
        /// entity is created, so tagging can be repeated on the same element.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void TagVisualizationElement(Autodesk.Revit.DB.Element el)
        {
            Schema schema = GetSchema();

            Entity entity = el.GetEntity(schema);
            if (entity == null || entity.SchemaGUID == new Guid("00000000-0000-0000-0000-000000000000"))
            {
                entity = new Entity(schema);
            }
            entity.Set(schema.GetField(Strings.OFA_DataName), el.Id);
            el.SetEntity(entity);
        }
    }
}
