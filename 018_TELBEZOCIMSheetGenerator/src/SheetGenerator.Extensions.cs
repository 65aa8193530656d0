/*
 * Extension methods on the AutoCAD and Civil 3D APIs for drawing-sheet generation. Block
 * references are queried from model space and filtered by block display name and layer. Geometry
 * is measured against curves and alignments as stations, offsets, directions and ranges, and
 * rectangle outlines are built. Unique file paths and keys are produced, and attribute references
 * are attached to a new block reference. Several helpers build on each other: station lookups go
 * through DistanceAtPoint, which falls back to a numeric nearest-parameter search when AutoCAD
 * cannot place the point on the curve.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;

using Autodesk.Civil.DatabaseServices;

using TELBEZO.C3D;
using Entity = Autodesk.AutoCAD.DatabaseServices.Entity;
using Line = Autodesk.AutoCAD.DatabaseServices.Line;

namespace TELBEZO.CIM.SheetGenerator
{
    internal static partial class SheetGenerator
    {
        /// <summary>
        /// Builds a filter over the unfiltered block-reference query. The block's display name must
        /// match exactly, and the layer must match only when layerDisplayName is not blank or
        /// whitespace. The result is a deferred LINQ query, so filtering and casting happen only
        /// when it is enumerated.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static IEnumerable<SheetGeneratorBlockReference> ModelSpaceBlockReferences(this Database database, SheetGeneratorEntityType entityType, ObjectHostStatus status, string blockDefinitionDisplayName, string layerDisplayName = "")
        {
            return database.ModelSpaceBlockReferences(entityType, status).Where(x => x.BlockDefinition.DisplayName() == blockDefinitionDisplayName && (string.IsNullOrWhiteSpace(layerDisplayName) || x.Layer == layerDisplayName));
        }

        /// <summary>
        /// Same name and layer filtering as the overload above, but over site block references
        /// restricted to the given plan group.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static IEnumerable<SheetGeneratorSiteBlockReference> ModelSpaceSiteBlockReferences(this Database database, SheetGeneratorEntityType entityType, ObjectHostStatus status, string blockDefinitionDisplayName, PlanGroup planGroup, string layerDisplayName = "")
        {
            return database.ModelSpaceSiteBlockReferences(entityType, status, planGroup).Where(x => x.BlockDefinition.DisplayName() == blockDefinitionDisplayName && (string.IsNullOrWhiteSpace(layerDisplayName) || x.Layer == layerDisplayName));
        }

        /// <summary>
        /// The type check runs at call time, but the cast happens lazily, so an element that is not
        /// a SheetGeneratorBlockReference only throws once the sequence is enumerated.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static IEnumerable<SheetGeneratorBlockReference> ModelSpaceBlockReferences(this Database database, SheetGeneratorEntityType entityType, ObjectHostStatus status)
        {
            if (entityType.IsBlockReference()) return database.ModelSpaceSheetGeneratorEntities(entityType, status).Cast<SheetGeneratorBlockReference>();
            else throw new InvalidOperationException("Invalid entity type");
        }

        [MethodImpl(MethodImplOptions.NoInlining)] internal static IEnumerable<SheetGeneratorSiteBlockReference> ModelSpaceSiteBlockReferences(this Database database, SheetGeneratorEntityType entityType, ObjectHostStatus status, PlanGroup planGroup)
        {
            if (entityType.IsBlockReference()) return database.ModelSpaceSheetGeneratorSiteEntities(entityType, status, planGroup).Cast<SheetGeneratorSiteBlockReference>();
            else throw new InvalidOperationException("Invalid entity type");
        }

        /// <summary>
        /// Materialises the query with ToList, so any cast failure surfaces here rather than later
        /// in the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static List<SheetGeneratorBlockReference> ModelSpaceBlockReferenceList(this Database database, SheetGeneratorEntityType entityType, ObjectHostStatus status)
        {
            if (entityType.IsBlockReference()) return database.ModelSpaceSheetGeneratorEntities(entityType, status).Cast<SheetGeneratorBlockReference>().ToList();
            else throw new InvalidOperationException("Invalid entity type");
        }

        [MethodImpl(MethodImplOptions.NoInlining)] internal static List<SheetGeneratorSiteBlockReference> ModelSpaceSiteBlockReferenceList(this Database database, SheetGeneratorEntityType entityType, ObjectHostStatus status, PlanGroup planGroup)
        {
            if (entityType.IsBlockReference()) return database.ModelSpaceSheetGeneratorSiteEntities(entityType, status, planGroup).Cast<SheetGeneratorSiteBlockReference>().ToList();
            else throw new InvalidOperationException("Invalid entity type");
        }

        [MethodImpl(MethodImplOptions.NoInlining)] internal static List<ObjectId> ModelSpaceProfileViewPartIds(this Database database)
        {
            // Passing true selects model space in ObjectIdsOfClass.
            return database.ObjectIdsOfClass(RXObject.GetClass(typeof(ProfileViewPart)), true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)] internal static List<ObjectId> ModelSpaceProfileViewPressurePartIds(this Database database)
        {
            return database.ObjectIdsOfClass(RXObject.GetClass(typeof(ProfileViewPressurePart)), true);
        }

        /// <summary>
        /// Opens model space or paper space read-only in its own transaction and collects the ids
        /// whose runtime class derives from classObject. The check uses ObjectId.ObjectClass, so no
        /// entity is opened. The returned ids remain valid after the transaction ends.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static List<ObjectId> ObjectIdsOfClass(this Database database, RXClass classObject, bool fromModelSpace = true)
        {
            List<ObjectId> result = new List<ObjectId>();
            using (var transaction = database.TransactionManager.StartTransaction())
            {
                BlockTableRecord space = fromModelSpace ? transaction.ModelSpace(database, OpenMode.ForRead) : transaction.PaperSpace(database, OpenMode.ForRead);
                if (!space.IsErased)
                {
                    foreach (ObjectId entityId in space)
                    {
                        if (entityId.ObjectClass.IsDerivedFrom(classObject))
                        {
                            result.Add(entityId);
                        }
                    }
                }
                transaction.Commit();
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)] internal static BlockTableRecord ModelSpace(this Autodesk.AutoCAD.DatabaseServices.Transaction context, Database database, OpenMode openMode)
        {
            // Returns null when the block table cannot be read or is erased, and model space is
            // opened in the requested mode.
            BlockTable blockTable = context.GetObject(database.BlockTableId, OpenMode.ForRead) as BlockTable;
            if (blockTable != null && !blockTable.IsErased)
            {
                return context.GetObject(blockTable[BlockTableRecord.ModelSpace], openMode) as BlockTableRecord;
            }
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)] internal static BlockTableRecord PaperSpace(this Autodesk.AutoCAD.DatabaseServices.Transaction context, Database database, OpenMode openMode)
        {
            BlockTable blockTable = context.GetObject(database.BlockTableId, OpenMode.ForRead) as BlockTable;
            return context.GetObject(blockTable[BlockTableRecord.PaperSpace], openMode) as BlockTableRecord;
        }

        /// <summary>
        /// Returns the distance along the curve to a point. GetDistAtPoint throws when the point
        /// does not lie on the curve. In that case the nearest parameter is found by a numeric
        /// search instead. When extend is set and that parameter is within 0.0001 of an end, the
        /// straight-line distance from the end point is subtracted at the start or added at the
        /// end. For example, a point 3 units before the start gives 0 - 3 = -3. That straight-line
        /// distance also includes any sideways offset of the point.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static double DistanceAtPoint(this Curve curve, Point3d point, bool extend)
        {
			try
			{
				return curve.GetDistAtPoint(point);
			}
			catch
			{
				double param = curve.ParameterNearestTo(point);
				double result = curve.GetDistanceAtParameter(param);
				if (extend && param - curve.StartParam < 0.0001)
				{
					return result - point.DistanceTo(curve.StartPoint);
				}
				if (extend && curve.EndParam - param < 0.0001)
				{
					return result + point.DistanceTo(curve.EndPoint);
				}
				return result;
			}
        }

        /// <summary>
        /// Coarse-to-fine grid search for the parameter closest to a point. The range is inset by
        /// 1E-07 at both ends. The first step is the parameter midpoint divided by 500: for
        /// parameters 0 to 10 the midpoint is 5 and the step 0.01, about 1000 samples. After each
        /// pass the window narrows to one step either side of the best sample and the step shrinks
        /// tenfold, stopping once it reaches 1E-08. If the midpoint is zero or negative, no pass
        /// runs and the midpoint is returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] static double ParameterNearestTo(this Curve curve, Point3d point)
		{
			double startParam = curve.StartParam + 1E-07;
			double endParam = curve.EndParam - 1E-07;
			double paramAtPoint = (startParam + endParam) / 2;
			for (double resolution = paramAtPoint / 500; resolution > 1E-08; resolution *= 0.1)
			{
				double minDistance = double.MaxValue;
				for (double param = startParam; param <= endParam; param += resolution)
				{
					double distance = curve.GetPointAtParameter(param).DistanceTo(point);
					if (distance < minDistance)
					{
						minDistance = distance;
						paramAtPoint = param;
					}
				}
				startParam = Math.Max(startParam, paramAtPoint - resolution);
				endParam = Math.Min(endParam, paramAtPoint + resolution);
			}
			return paramAtPoint;
		}

        /// <summary>
        /// normal is the distance from the point to its closest point on the curve, which is
        /// extended when extend is set. The returned station comes from DistanceAtPoint with the
        /// same flag.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static double StationAtPoint(this Curve curve, Point3d point, bool extend, out double normal)
        {
            Point3d closestPoint = curve.GetClosestPointTo(point, extend);
            normal = closestPoint.DistanceTo(point);
            return curve.DistanceAtPoint(point, extend);
        }

        /// <summary>
        /// Maps the point back through the inverse of transform before measuring, and always
        /// measures with extension. The offset is discarded.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] static double StationAtPoint(this Curve curve, Matrix3d transform, Point3d point)
        {
            double _;
            return curve.StationAtPoint(point.TransformBy(transform.Inverse()), true, out _);
        }

        /// <summary>
        /// Inside the alignment, uses GetPointAtDist directly. Outside it, extrapolates along the
        /// first derivative at the nearer end. For station -5, the result is the start point plus
        /// the derivative times -5, which is 5 units back when the derivative has unit length.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static Point3d PointAtStation(this Alignment alignment, double station)
		{
			Point3d point2;
			if (station < 0.0)
			{
				point2 = alignment.StartPoint;
				return point2.Add(alignment.GetFirstDerivative(alignment.StartPoint).MultiplyBy(station));
			}
			if (station > alignment.Length)
			{
				point2 = alignment.EndPoint;
				return point2.Add(alignment.GetFirstDerivative(alignment.EndPoint).MultiplyBy(station - alignment.Length));
			}
			return alignment.GetPointAtDist(station);
		}

        /// <summary>
        /// Clamps to the end directions outside the alignment. Inside, it evaluates the derivative
        /// at the point found by PointAtStation.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static Vector3d DirectionAtStation(this Alignment alignment, double station)
        {
            if (station < 0.0)
            {
                return alignment.GetFirstDerivative(alignment.StartPoint);
            }
            if (station > alignment.Length)
            {
                return alignment.GetFirstDerivative(alignment.EndPoint);
            }
            return alignment.GetFirstDerivative(alignment.PointAtStation(station));
        }

        /// <summary>
        /// Builds a throwaway two-vertex polyline in the XY plane and takes its derivative at
        /// point1. This gives a vector along the segment toward point2, with Z ignored. The
        /// polyline is never added to a database, so the using block disposes it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static Vector3d DirectionTo(this Point3d point1, Point3d point2)
        {
            using (var polyline = new Polyline())
            {
                var points = new List<Point2d>() { new Point2d(point1.X, point1.Y), new Point2d(point2.X, point2.Y) };

                foreach (var point in points)
                {
                    polyline.AddVertexAt(points.IndexOf(point), point, 0, 0, 0);
                }

                return polyline.GetFirstDerivative(point1);
            }
        }

        /// <summary>
        /// perp is u rotated a quarter turn counter-clockwise, since -(u x Z) for u = (1,0,0) is
        /// (0,1,0). The first corner is shifted back by half the width, so origin sits at the
        /// middle of the first side. For origin (0,0), u along X and r = (10,4), the corners are
        /// (0,-2), (0,2), (10,2), (10,-2). The side lengths scale with the length of u, because u
        /// is not normalised. The outline is not closed by repeating the first corner.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static List<Point2d> CenteredRectangle(this Point3d origin, Vector3d u, Point2d r)
        {
            var dir = u.ToVector2d();
            var perp = u.CrossProduct(Vector3d.ZAxis).Negate().ToVector2d();
            var points = new List<Point2d>() { origin.ToPoint2d().Add(perp * (-r.Y / 2)) };
            points.Add(points.Last().Add(perp * r.Y));
            points.Add(points.Last().Add(dir * r.X));
            points.Add(points.Last().Add(perp * -r.Y));
            return points;
        }

        /// <summary>
        /// Same corner order as CenteredRectangle, but origin is the first corner: (0,0), (0,4),
        /// (10,4), (10,0) for the same inputs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static List<Point2d> Rectangle(this Point3d origin, Vector3d u, Point2d r)
        {
            var dir = u.ToVector2d();
            var perp = u.CrossProduct(Vector3d.ZAxis).Negate().ToVector2d();
            var points = new List<Point2d>() { origin.ToPoint2d() };
            points.Add(points.Last().Add(perp * r.Y));
            points.Add(points.Last().Add(dir * r.X));
            points.Add(points.Last().Add(perp * -r.Y));
            return points;
        }

        /// <summary>
        /// Measures the station span an entity occupies along the curve. It uses representative
        /// points flattened to Z = 0: gravity pipe and pressure pipe end points, a structure's
        /// start point only, or the four XY corners of the geometric extents for anything else.
        /// tangent starts at double.MaxValue and records the smallest sideways offset among the
        /// points. It is set to 0 when any line between two test points crosses the curve extended
        /// beyond its ends.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static ClosedRange StationRange(this Curve curve, Entity entity, out double tangent)
		{
			ClosedRange range = new ClosedRange();
            tangent = double.MaxValue;
			Extents3d extents = entity.GeometricExtents;
			var testPoints = new List<Point3d>();
            var pipe = entity as Pipe;
            if (pipe != null)
            {
                testPoints.Add(new Point3d(pipe.StartPoint.X, pipe.StartPoint.Y, 0));
                testPoints.Add(new Point3d(pipe.EndPoint.X, pipe.EndPoint.Y, 0));
            }
            else
            {
                var structure = entity as Structure;
                if (structure != null)
                {
                    testPoints.Add(new Point3d(structure.StartPoint.X, structure.StartPoint.Y, 0));
                }
                else
                {
                    var pressurePipe = entity as PressurePipe;
                    if (pressurePipe != null)
                    {
                        testPoints.Add(new Point3d(pressurePipe.StartPoint.X, pressurePipe.StartPoint.Y, 0));
                        testPoints.Add(new Point3d(pressurePipe.EndPoint.X, pressurePipe.EndPoint.Y, 0));
                    }
                    else
                    {
                        testPoints.Add(new Point3d(extents.MinPoint.X, extents.MinPoint.Y, 0));
                        testPoints.Add(new Point3d(extents.MinPoint.X, extents.MaxPoint.Y, 0));
                        testPoints.Add(new Point3d(extents.MaxPoint.X, extents.MaxPoint.Y, 0));
                        testPoints.Add(new Point3d(extents.MaxPoint.X, extents.MinPoint.Y, 0));
                    }
                }
            }
            int i = 0;
			foreach (Point3d point in testPoints)
			{
				double normal;
				// Stations are measured without extension, so points beyond the curve's ends fall
				// back to the nearest-parameter distance.
				double station = curve.StationAtPoint(point, false, out normal);
				if (station > range.Max)
				{
					range.Max = station;
				}
				if (station < range.Min)
				{
					range.Min = station;
				}
				// Once a crossing has set tangent to 0, both the offset and intersection checks
				// are skipped for the remaining points, and i stops advancing.
				if (tangent > 0)
				{
					if (normal < tangent)
					{
						tangent = normal;
					}
					// Pairs each point only with later ones, so each segment is tested once. A
					// single structure point forms no pairs.
					for (int j = i + 1; j < testPoints.Count; j++)
					{
                        using (var line = new Line(point, testPoints[j]))
                        {
                            Point3dCollection points = new Point3dCollection();
                            curve.IntersectWith(line, Intersect.ExtendThis, points, IntPtr.Zero, IntPtr.Zero);
                            if (points.Count > 0)
                            {
                                tangent = 0;
                                break;
                            }
                        }
					}
					i++;
				}
			}
			return range;
		}

        /// <summary>
        /// Pipes and pressure pipes use the lower and higher of their end-point elevations. All
        /// other entities, structures included, use the Z span of their geometric extents.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static ClosedRange ElevationRange(this Entity entity)
        {
            ClosedRange range = new ClosedRange();
            var pipe = entity as Pipe;
            if (pipe != null)
            {
                range = new ClosedRange(Math.Min(pipe.StartPoint.Z, pipe.EndPoint.Z), Math.Max(pipe.StartPoint.Z, pipe.EndPoint.Z));
            }
            else
            {
                var pressurePipe = entity as PressurePipe;
                if (pressurePipe != null)
                {
                    range = new ClosedRange(Math.Min(pressurePipe.StartPoint.Z, pressurePipe.EndPoint.Z), Math.Max(pressurePipe.StartPoint.Z, pressurePipe.EndPoint.Z));
                }
                else
                {
                    Extents3d extents = entity.GeometricExtents;
                    range = new ClosedRange(extents.MinPoint.Z, extents.MaxPoint.Z);
                }
            }
            return range;
        }

		/// <summary>
		/// Tries baseFileName plus extension first, then appends (1), (2) and so on. It stops at
		/// the first path that neither exists on disk nor appears in filePaths, compared
		/// case-insensitively. extension is concatenated as given, so it must carry its own dot.
		/// The chosen path is not added to filePaths.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)] internal static string UniqueFilePath(this string directory, List<string> filePaths, string baseFileName, string extension)
		{
			string result = FilePath(directory, baseFileName, string.Empty, extension);
			int overIndex = 0;
			while
			(
				File.Exists(result)
				||
                filePaths.Contains(result, StringComparer.InvariantCultureIgnoreCase)
			)
			{
				result = FilePath(directory, baseFileName, $"({++overIndex})", extension);
			}
			return result;
		}

		/// <summary>
		/// Appends (1), (2) and so on to key until no case-insensitive match remains. For key "A"
		/// with keys "a" and "A(1)", the result is "A(2)". With add set, the result is recorded, so
		/// repeated calls keep producing distinct keys.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)] internal static string UniqueKey(this string key, List<string> keys, bool add)
		{
			string result = key;
			int count = 0;
			while (keys.Contains(result, StringComparer.InvariantCultureIgnoreCase))
			{
				result = $"{key}({++count})";
			}
			if (add) keys.Add(result);
			return result;
		}

        /// <summary>
        /// overIndexCounter is empty for the first candidate and "(n)" for later ones.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] static string FilePath(string directory, string baseFileName, string overIndexCounter, string extension)
        {
            return Path.Combine(directory, $"{baseFileName}{overIndexCounter}{extension}");
        }

        /// <summary>
        /// Creates one attribute reference per attribute definition of the block. Each is placed
        /// with the reference's BlockTransform, carrying the definition's position and default
        /// text, and is registered with the transaction. The block reference must already be
        /// database-resident and open for write for AppendAttribute to succeed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void AppendAttributes(this Autodesk.AutoCAD.DatabaseServices.Transaction transaction, ObjectId blockId, BlockReference blockReference)
        {
            foreach (ObjectId attributeId in transaction.AttributeDefinitionIds(blockId))
            {
                using (AttributeDefinition attributeDefinition = transaction.GetObject(attributeId, OpenMode.ForRead) as AttributeDefinition)
                {
                    using (AttributeReference attributeReference = new AttributeReference())
                    {
                        attributeReference.SetAttributeFromBlock(attributeDefinition, blockReference.BlockTransform);
                        blockReference.AttributeCollection.AppendAttribute(attributeReference);
                        transaction.AddNewlyCreatedDBObject(attributeReference, true);
                    }
                }
            }
        }
    }
}
