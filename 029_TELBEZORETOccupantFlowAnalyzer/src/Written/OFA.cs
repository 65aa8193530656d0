using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using View = Autodesk.Revit.DB.View;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.DB.ExtensibleStorage;
using Autodesk.Revit.UI;
using TELBEZO.Util.LoggingTools;

namespace TELBEZO.RET.OccupantFlowAnalyzer
{
    // OFA's members that the pieces call and no piece declares. Most are other names the pieces give the members the
    // other pieces hold (each points at it); the rest are written from their callers.
    internal static partial class OFA
    {
        #region Progress and results

        /// <summary>The last progress value and text UpdateProgressBar reported, and its listeners.</summary>
        private static int lastProgressValue;
        private static string lastProgressText = string.Empty;
        private static ProgressEventHandler progressChangedHandlers;

        internal static string ProgressText { get => lastProgressText; set => lastProgressText = value ?? string.Empty; }

        internal static int ProgressValue { get => lastProgressValue; set => lastProgressValue = value; }

        internal static void ReportProgress(string label, int value) => UpdateProgressBar(label, value);

        internal static void EchoProgressUpdate(string label, int value = -1) => UpdateProgressBar(label, value);

        internal static void PopulateCurrentZone(string label, int value) => UpdateProgressBar(label, value);

        internal static void PopulateCurrentZoneDetails(string label, string value, string details, IEnumerable<INamedElement> elements, bool show)
            => UpdateProgressBar(label, int.TryParse(value, out int number) ? number : -1);

        /// <summary>The log of the run's messages (errors, warnings, questions), begun afresh by ResetResults.</summary>
        internal static EventLoggingDSFunctions EventLogFunctions;

        /// <summary>The spatial elements no path leaves (unreachable) and those flagged during the run.</summary>
        internal static readonly List<RevitSpatialElement> UnreachableRooms = new List<RevitSpatialElement>();

        internal static readonly List<RevitSpatialElement> FlaggedRooms = new List<RevitSpatialElement>();

        internal static void ResetResults()
        {
            lock (UnreachableRooms) UnreachableRooms.Clear();
            lock (FlaggedRooms) FlaggedRooms.Clear();
            BeginningEventLogging();
        }

        internal static int GetUnreachableRoomCount() { lock (UnreachableRooms) return UnreachableRooms.Count; }

        internal static int GetFlaggedRoomCount() { lock (FlaggedRooms) return FlaggedRooms.Count; }

        internal static int GetErrorCount() => CountEvents(SeverityLevel.Error) + CountEvents(SeverityLevel.Critical);

        internal static int GetWarningCount() => CountEvents(SeverityLevel.Warning);

        private static int CountEvents(SeverityLevel severity) => EventLogFunctions?.FindEventRowsBySeverity(severity).Count ?? 0;

        internal static void ShowIssues(Form owner) => DisplayEventLog(owner);

        /// <summary>Selects the unreachable and flagged spatial elements in the model and lists them.</summary>
        internal static void ShowRooms(IWin32Window owner)
        {
            List<RevitSpatialElement> rooms;
            lock (UnreachableRooms) lock (FlaggedRooms) rooms = UnreachableRooms.Concat(FlaggedRooms).Distinct().ToList();
            List<ElementId> ids = rooms.Where(room => room.Id != ElementId.InvalidElementId).Select(room => room.Id).ToList();
            if (ids.Count > 0) ElementSelection.SelectElementsByElementIds(ids);
            TaskDialog.Show(Common.GetAssemblyName(), string.Join(Environment.NewLine, rooms.Select(room => room.Name)));
        }

        #endregion

        #region Messages

        internal static TaskDialogResult ShowMessage(SeverityLevel severity, string title, string instruction, string details, IEnumerable<INamedElement> namedElements, bool surroundWithSpacers)
            => ShowTaskDialog(severity, title, instruction, details, namedElements, surroundWithSpacers);

        internal static TaskDialogResult LogMessage(SeverityLevel severity, string title, string instruction, string details, IEnumerable<INamedElement> namedElements, bool surroundWithSpacers)
            => ShowTaskDialog(severity, title, instruction, details, namedElements, surroundWithSpacers);

        internal static TaskDialogResult Log(SeverityLevel severity, string title, string instruction, string details, IEnumerable<INamedElement> namedElements, bool surroundWithSpacers)
            => ShowTaskDialogWithoutInstruction(severity, title, instruction, details, namedElements, surroundWithSpacers);

        internal static TaskDialogResult ShowMessageInTaskDialog(SeverityLevel severity, string title, string instruction, string details, IEnumerable<INamedElement> namedElements, bool surroundWithSpacers)
            => ShowTaskDialog(severity, title, instruction, details, namedElements, surroundWithSpacers);

        internal static TaskDialogResult ShowMessageInTaskDialog(string title, string instruction, string details, IEnumerable<INamedElement> namedElements, bool surroundWithSpacers)
            => ShowTaskDialogWithoutLogging(title, instruction, details, namedElements, surroundWithSpacers);

        internal static TaskDialogResult ShowErrorMessage(string title, string instruction, string details, IEnumerable<INamedElement> namedElements, bool surroundWithSpacers)
            => ShowTaskDialogWithoutLogging(title, instruction, details, namedElements, surroundWithSpacers);

        internal static TaskDialogResult ShowError(string instruction, string title, string details, IEnumerable<INamedElement> namedElements, bool surroundWithSpacers)
            => ShowTaskDialogWithoutLogging(title, instruction, details, namedElements, surroundWithSpacers);

        internal static TaskDialogResult ShowSelectionDialog(string title, string instruction, string details, IEnumerable<INamedElement> namedElements, bool surroundWithSpacers)
            => ShowTaskDialog(SeverityLevel.Warning, title, instruction, details, namedElements, surroundWithSpacers);

        #endregion

        #region Numbers and geometry

        internal const string LEVEL_PARAM = "Level";

        /// <summary>The file name of the add-in's helper program, by Revit version.</summary>
        internal const string ExecutableName = "OccupantFlowAnalyzer{0}.exe";

        internal static bool AreAlmostEqual(double a, double b, double tolerance = 1E-06) => Math.Abs(a - b) <= tolerance;

        internal static bool AreOnSameLevel(double elevation1, double elevation2) => AreAlmostEqual(elevation1, elevation2);

        internal static double RoundToTolerance(double value, double tolerance) => tolerance <= 0 ? value : Math.Round(value / tolerance) * tolerance;

        internal static Transform GetInstanceTransform(Transform transform) => transform;

        internal static GeometryElement GetInstanceTransform(GeometryInstance instance) => instance.GetInstanceGeometry();

        internal static XYZ ApplyTransform(Transform transform, XYZ point) => transform.OfPoint(point);

        internal static GeometryElement ApplyTransform(GeometryElement geometry) => geometry;

        /// <summary>Points of the geometry's faces, at most the mesh size apart.</summary>
        internal static List<XYZ> SampleGeometryPoints(GeometryElement geometry, double meshSize)
            => geometry == null ? new List<XYZ>() : GetTriangulatedPoints(geometry.OfType<Solid>().SelectMany(solid => solid.Faces.Cast<Face>()), meshSize);

        internal static List<XYZ> GetElementPoints(Element element, double meshSize, Options options) => GetVertices(element, meshSize, options);

        internal static List<UV> GetRectanglePoints(double minX, double maxX, double minY, double maxY, double angle, double offset, double distance, bool midPoints)
            => CreateContour(minX, maxX, minY, maxY, angle, offset, distance, midPoints);

        internal static void GetRotatedBounds(List<UV> points, double angle, out double minX, out double maxX, out double minY, out double maxY)
            => GetBounds(points, angle, out minX, out maxX, out minY, out maxY);

        internal static void GetRotatedBounds(List<XYZ> points, double angle, out double minX, out double maxX, out double minY, out double maxY)
            => GetBounds(points.Select(ToUV).ToList(), angle, out minX, out maxX, out minY, out maxY);

        internal static double GetPrincipalAngle(List<UV> points) => GetOptimalRotation(points);

        internal static double GetPrincipalAngle(List<XYZ> points) => GetOptimalRotation(points.Select(ToUV).ToList());

        internal static List<UV> GetWallSectionPoints(Curve curve, double parameter, double width, double offset) => GetCrossSectionPoints(curve, parameter, width, offset);

        internal static void SubdivideParameters(Curve curve, List<double> parameters, double distance) => DivideCurve(curve, parameters, distance);

        internal static List<RevitLevel> GetLevelsFromMinMax(List<RevitLevel> levels, double min, double max, bool allowOffsetLevels)
            => GetLevelsFromRange(levels, min, max, allowOffsetLevels);

        /// <summary>The farthest any point lies from the points' mean.</summary>
        internal static double GetMaxPoint(List<UV> points)
        {
            UV center = new UV(points.Average(p => p.U), points.Average(p => p.V));
            return points.Max(p => p.DistanceTo(center));
        }

        internal static void ExtrudePoints(List<UV> points, double offset, out double minX, out double maxX, out double minY, out double maxY)
        {
            minX = points.Min(p => p.U) - offset;
            maxX = points.Max(p => p.U) + offset;
            minY = points.Min(p => p.V) - offset;
            maxY = points.Max(p => p.V) + offset;
        }

        internal static List<UV> GetExtrudedPoints(double minX, double maxX, double minY, double maxY, double offset, double grow)
            => CreateRectangle(minX, maxX, maxY, minY, 0.0, offset + grow);

        internal static List<UV> GetExtrudedPoints(double minX, double maxX, double minY, double maxY, double offset, double left, double right, double top, double bottom)
            => CreateRectangle(minX, maxX, maxY, minY, 0.0, offset + left, offset + right, offset + top, offset + bottom);

        /// <summary>The clearances on each side of the point before the box around the points stops holding it.</summary>
        internal static double[] BinarySearchForConvexHull(LevelPoint point, double offset, double minX, double maxX, double minY, double maxY, double start, double step)
            => GetClearances(point, 0.0, minX, maxX, maxY, minY, Math.Abs(start), Math.Max(step, 1E-03));

        internal static List<UV> DrawOffsetPoints(double minX, double maxX, double minY, double maxY, double offset, double distance, double meshSize, bool midPoints)
            => CreateContour(minX, maxX, maxY, minY, 0.0, offset + distance, meshSize, midPoints);

        /// <summary>The landing of a stair end: the box around its points grown by the margin, and the box's corners as access points.</summary>
        internal static void CreateLandingPolygon(List<UV> points, double elevation, double margin, out ElementPolygon polygon, out List<UV> landingPoints)
        {
            landingPoints = CreateRectangle(points.Min(p => p.U), points.Max(p => p.U), points.Max(p => p.V), points.Min(p => p.V), 0.0, margin);
            polygon = new ElementPolygon(elevation, new List<UV>(landingPoints));
        }

        internal static List<UV> DoorShrink(List<UV> path, double shrink, bool close)
        {
            if (path.Count < 2) return path;
            UV along = (path[1] - path[0]).Normalize().Multiply(shrink);
            path[0] += along;
            path[path.Count - 1] -= along;
            return path;
        }

        internal static bool IsInsideAnyPolygon(LevelPoint point, IEnumerable<ElementPolygon> polygons) => polygons.Any(polygon => polygon.Contains(point));

        internal static bool IsLevelPointWithinFloorHoledPolygons(LevelPoint point, List<List<ElementPolygon>> polygons) => IsPointInPolygon_UnderNewArch(point, polygons);

        internal static bool IsUnassignedPoint(LevelPoint point) => !point.IsInSpatialElement;

        #endregion

        #region Document

        internal static Options GetGeometryOptions(Document document) => NewGeometryOptions(document);

        internal static Plane NewGeometryPlane(Autodesk.Revit.ApplicationServices.Application application, XYZ normal, XYZ origin) => CreatePlane(application, normal, origin);

        internal static RevitPhase GetPhase(Document document, string name) => document.GetPhaseFromName(name);

        internal static RevitPhase GetPhaseByName(Document document, string name) => document.GetPhaseFromName(name);

        internal static RevitPhase GetPhaseAndPhaseIndex(Document document, string name) => document.GetPhaseFromName(name);

        internal static List<RevitLevel> GetAllLevels(Document document) => GetLevelsWithExtendedBase(document);

        internal static IEnumerable<SpatialElement> CollectSpatialElements(Document document, View view) => GetPlacedSpatialElements(document, view);

        internal static IEnumerable<Element> GetElements(Document document, View view)
            => (view == null ? new FilteredElementCollector(document) : new FilteredElementCollector(document, view.Id)).WhereElementIsNotElementType();

        internal static List<List<ElementPolygon>> GetRevitElementPolygons(Document document, RevitPhase phase) => GetFloorPolygons(document, phase);

        internal static List<ElementPolygon> GetFacePolygons(PlanarFace face) => GetPointsFromPlanarFace(face);

        internal static IEnumerable<Element> GetRamps(Document document, RevitPhase phase)
            => new FilteredElementCollector(document).OfCategory(BuiltInCategory.OST_Ramps).WhereElementIsNotElementType().Where(ramp => phase.ContainsElementInPhase(ramp));

        internal static bool IsAEElement(Element element) => element.Category != null;

        internal static string GetUniqueName(string name, List<string> names) => GetUniqueElementName(name, names);

        internal static string GetPointName(int number, double load) => string.Format("{0} ({1})", number, Math.Round(load, 2));

        /// <summary>The family template adaptive paths are made from, in the application's family template folder.</summary>
        internal static string GetAdaptiveFamilyTemplate() => System.IO.Path.Combine(Common.GetAssemblyDir(), "Generic Model Adaptive.rft");

        internal static Parameter GetParameter(Element element, string name, bool mustHaveValue, bool mustBeWritable, StorageType storageType)
            => GetFirstParameter(element, name, mustHaveValue, mustBeWritable, storageType);

        internal static double GetParameterAsDouble(Element element, string name, bool instanceOnly, bool engineering)
            => string.IsNullOrEmpty(name) ? 0.0 : element.GetDoubleValueFromParameter(name, instanceOnly, engineering);

        internal static double ParamAsDouble(Element element, string name, bool instanceOnly, bool engineering) => GetParameterAsDouble(element, name, instanceOnly, engineering);

        internal static string ParamAsString(Element element, string name) => element.GetValueAsDisplayString(name);

        internal static IEnumerable<Parameter> GetParameterBindings(Document document) => AllSharedParameters(document);

        internal static IEnumerable<Definition> GetParameterDefinitions(Document document, StorageType storageType, ForgeTypeId specTypeId, bool allowReadOnly)
            => EnumerateParameters(document, storageType, specTypeId, allowReadOnly);

        internal static IEnumerable<Parameter> GetParameters(IEnumerable<Element> elements) => GetUsedParamters(elements);

        /// <summary>The parameters the model's rooms use.</summary>
        internal static IEnumerable<Definition> GetRoomParameterDefinitions(Document document)
            => GetUsedParamters(new FilteredElementCollector(document).OfClass(typeof(SpatialElement)).ToElements()).Select(parameter => parameter.Definition).Distinct();

        /// <summary>How a definition's values are kept, from its spec (text, whole numbers, else numbers).</summary>
        internal static StorageType GetStorageType(Definition definition)
        {
            string spec = definition.GetDataType()?.TypeId ?? string.Empty;
            if (spec.Length == 0 || spec.Contains("string") || spec.Contains("text")) return StorageType.String;
            if (spec.Contains("int") || spec.Contains("bool") || spec.Contains("yesno")) return StorageType.Integer;
            return StorageType.Double;
        }

        internal static Definition AddParameter(Document document) => GetSharedParameter(document);

        internal static void SetFailureHandling(Transaction transaction, bool allowAutoCreateRooms, bool hasError) => GetSuccessfulUndoableTransaction(transaction, allowAutoCreateRooms, hasError);

        internal static void DeleteTransaction(Document document, List<ElementId> ids) => DeleteElements(document, ids);

        internal static void DeletePaths(Document document, View view) => DeleteElements(document, view);

        internal static void ClearIndicators(Document document) => DeleteElements(document, (View)null);

        /// <summary>The elements the add-in drew (tagged with its schema), in the view or the whole document.</summary>
        internal static IEnumerable<Element> GetConIds(Document document, View view)
        {
            Schema schema = GetSchemaByName(Strings.OFA_SchemaName);
            if (schema == null) return new List<Element>();
            return GetElements(document, view).Where(element => element.GetEntity(GetSchemaByName(Strings.OFA_SchemaName, element)).IsValid()).ToList();
        }

        #endregion

        #region Jobs

        /// <summary>The paths from the spatial elements to the exits (target elements).</summary>
        internal static IEnumerable<OccupantPath> FindPaths(Document document, OFASettings settings, bool avoidSprinklers, out List<TargetElement> targetElements)
        {
            ResetResults();
            return GetOccupantPaths(document, settings, false, out targetElements);
        }

        /// <summary>The paths to draw: all of them, or the longest only.</summary>
        internal static IEnumerable<OccupantPath> GetPathCurves(IEnumerable<OccupantPath> paths, bool all)
            => all ? paths.ToList() : paths.OrderByDescending(path => path.GetLength()).Take(1).ToList();

        /// <summary>The target elements of the settings in their phase.</summary>
        internal static List<RevitElement> GetExits(Document document, OFASettings settings)
            => settings.TargetElementCollection.GetElements(document, GetPhase(document, settings.CurrentPhase)).ToList();

        /// <summary>The doors of the phase that lead out of the building: a room on one side and none on the other.</summary>
        internal static List<RevitElement> FindExitElements(Document document, string phaseName)
        {
            RevitPhase phase = GetPhase(document, phaseName);
            List<RevitSpatialElement> rooms = CollectSpatialElements(document, null).Select(SelectionHelpers.ConvertSpatialElement).Where(room => room != null).ToList();
            List<RevitElement> exits = new List<RevitElement>();
            foreach (FamilyInstance door in new FilteredElementCollector(document).OfCategory(BuiltInCategory.OST_Doors).OfClass(typeof(FamilyInstance)).Cast<FamilyInstance>())
            {
                if (!phase.ContainsElementInPhase(door) || !(door.Location is LocationPoint location)) continue;
                XYZ facing = door.FacingOrientation ?? XYZ.BasisY;
                UV front = ToUV(location.Point.Add(facing.Multiply(1.0))), back = ToUV(location.Point.Subtract(facing.Multiply(1.0)));
                bool inFront = rooms.Any(room => room.ContainsPoint(front)), behind = rooms.Any(room => room.ContainsPoint(back));
                if (inFront != behind) exits.Add(new RevitElement(door));
            }
            return exits;
        }

        /// <summary>The path from a point the user picks to the nearest exit point.</summary>
        internal static OccupantPath FindPathFromClick(Document document, double nonContiguousDistance, double roundUpDistance, OFASettings settings, bool avoidSprinklers)
        {
            UIDocument uiDocument = Common.GetRevitUIApplication()?.ActiveUIDocument;
            if (uiDocument == null) return null;
            XYZ picked = uiDocument.Selection.PickPoint("Pick the start of the path");
            LevelPoint passagePoint = new LevelPoint(picked);
            RevitElement exit = GetExits(document, settings).OrderBy(element => (element.Element.get_BoundingBox(null)?.Min ?? XYZ.Zero).DistanceTo(picked)).FirstOrDefault();
            BoundingBoxXYZ box = exit?.Element.get_BoundingBox(null);
            if (box == null) return null;
            LevelPoint targetPoint = new LevelPoint(new XYZ((box.Min.X + box.Max.X) / 2, (box.Min.Y + box.Max.Y) / 2, picked.Z)) { IsTargetPoint = true };
            return GetBestOccupantPath(document, targetPoint, passagePoint, settings, false);
        }

        /// <summary>The occupant load of each spatial element, by its factor.</summary>
        internal static Dictionary<ElementId, double> CalculateOccupantLoads(Document document, OLCSettings settings) => CalculateFactor_UnderNewArch(document, settings);

        internal static void WriteOccupantLoads(Document document, OLCSettings settings, Dictionary<ElementId, double> loads) => SaveLoadResults(document, settings, loads);

        internal static bool CreatePath(Document document, RevitPhase phase, List<RevitElement> impassableElements, List<List<ElementPolygon>> floorPolygons,
            List<LevelPoint> planPoints, List<RevitSpatialElement> spatialElements, List<WallOpening> wallOpenings, bool observingFireDoors)
            => RemoveInvalidStartPoints(document, phase, impassableElements, floorPolygons, planPoints, spatialElements, wallOpenings, observingFireDoors);

        internal static List<TargetElement> CreateTargetPoints(Document document, OFASettings settings, List<List<ElementPolygon>> floorPolygons, List<RevitElement> impassableElements)
            => GetTargetElements(document, settings, floorPolygons, impassableElements);

        internal static List<OccupantPath> CreateOccupantPathList(OFASettings settings, List<LevelPoint> planPoints, List<RevitSpatialElement> spatialElements, List<TargetElement> targetElements)
        {
            List<OccupantPath> paths = FindCriticalPaths(settings, planPoints, spatialElements, targetElements);
            foreach (OccupantPath path in paths)
                targetElements.FirstOrDefault(target => target.LevelPoints.Contains(path.ExitPoint()))?.AddPath(path);
            return paths;
        }

        internal static OccupantPath CreateOccupantPath(LoadedLevelPoint start, LevelPoint target) => BuildPath(start, target);

        internal static OccupantPath GetOccupantPathObject(LoadedLevelPoint start, LevelPoint target) => BuildPath(start, target);

        internal static void LogAlgorithm(Document document, RevitPhase phase, List<LevelPoint> points, List<TargetElement> targets) => DrawTargetIndicators(document, phase, points, targets);

        internal static void PopulateImpassablePolygons(Document document, RevitPhase phase, List<RevitElement> impassableElements, List<LevelPoint> accessPoints,
            List<ElementPolygon> polygons, Options geometryOptions, string progressTaskId, out List<INamedElement> failedElements)
            => GetLevelLinks(document, phase, impassableElements, accessPoints, polygons, geometryOptions, progressTaskId, out failedElements);

        internal static void PopulateVisibilityMap(List<LevelPoint> points, List<LevelPoint> targets, List<ElementPolygon> polygons, string status)
            => ConnectPoints(points, targets, polygons, status);

        internal static void PopulateDistancesToTargets(List<LevelPoint> points, List<RevitSpatialElement> spatialElements, bool addInteriorPoints, List<ElementPolygon> polygons, string status)
            => AssignPointsToSpatialElements(points, spatialElements, addInteriorPoints, polygons, status);

        /// <summary>Points linked to a fire door (a door with one of the named parameters set) can't be passed.</summary>
        internal static List<LevelPoint> ApplyFireDoorProperties(List<LevelPoint> points, List<string> fireDoorProperties)
        {
            if (fireDoorProperties == null || fireDoorProperties.Count == 0) return points;
            return points.Where(point => point.LinkedElement == null
                || !fireDoorProperties.Any(name => point.LinkedElement.LookupParameter(name)?.AsInteger() == 1)).ToList();
        }

        /// <summary>Spreads the route values to the target over the network, nearest points first (each point handled once).</summary>
        internal static void UpdateNetwork(LevelPoint target, List<LevelPoint> points)
        {
            while (true)
            {
                LevelPoint next = null;
                double best = double.MaxValue;
                foreach (LevelPoint point in points)
                {
                    if (!point.Penalties.TryGetValue(target, out PointPenaltyValue value) || !value.IsReachable) continue;
                    if (point.IsProceed.TryGetValue(target, out bool done) && done) continue;
                    if (value.GetValue() < best) { best = value.GetValue(); next = point; }
                }
                if (next == null) return;
                foreach (PointLink link in next.Links)
                {
                    LevelPoint other = link.GetOtherPoint(next);
                    if (other != null && !other.Penalties.ContainsKey(target)) other.Penalties[target] = new PointPenaltyValue(UserSettings.GetCurrent().NumberOfSegmentsWeight);
                }
                UpdateNetwork(target, next);
            }
        }

        #endregion
    }
}
