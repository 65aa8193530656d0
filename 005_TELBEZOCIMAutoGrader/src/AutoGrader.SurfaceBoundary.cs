/*
 * Builds a plan-view boundary around a Civil 3D TIN surface from the surface's own triangle
 * vertices, then attaches it to the surface as a data-clip boundary. AddSurfaceBoundary collects
 * the unique vertex positions and walks a concave hull around them, choosing among the k nearest
 * candidates at each step. It then uses IsPointInPoly and an on-curve test to check that every
 * remaining point lies inside or on the hull; if any does not, k grows by 3 and the walk repeats.
 * The accepted polyline is placed in model space on a layer chosen from the settings. If attaching
 * it to the surface throws, the polyline is erased and the walk restarts with a larger k.
 */
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using Autodesk.Civil.Settings;
using TELBEZO;
using TELBEZO.AutoCAD.Storage.Models;
using TELBEZO.C3D.Shared;
using TELBEZO.Products.Data;
using TELBEZO.Wpf.Shared;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TELBEZO.CIM.AutoGrader
{
  partial class AutoGrader : ProgressReporter
  {
    /// <summary>
    /// All work runs in one transaction on the active document, committed at the end. If the handle
    /// does not resolve to a valid object, the transaction commits with no changes.
    /// </summary>
    private static void AddSurfaceBoundary(SurfaceManagementSettingsWrapper surfaceSettings)
    {
      Database db = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Database;
      // Start a transaction
      using Transaction acTrans = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction();
      // Open the Block table for read
      Editor ed = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Editor;
      using BlockTable acBlkTbl = acTrans.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable;

      // Open the Block table record Model space for write
      using BlockTableRecord acBlkTblRec = acTrans.GetObject(acBlkTbl[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord;
      // Stays default until a hull polyline has been appended; the layer and attach step below
      // runs only when it is set.
      ObjectId plineId = default(ObjectId);
      ObjectId surfaceId = db.GetObjectId(false, surfaceSettings.SurfaceHandle, 0);
      if (IsObjectIdValid(surfaceId))
      {

        using TinSurface altogethertin = surfaceId.GetObject(OpenMode.ForWrite) as TinSurface;
        TinSurfaceTriangleCollection collectedtriangles = altogethertin.Triangles;
      // Vertices are shared by neighbouring triangles, so each location is kept once;
      // List.Contains makes this quadratic in the vertex count.
      var pvlist = new List<Point3d>();
      foreach (TinSurfaceTriangle triangle in collectedtriangles)
      {
          if (!pvlist.Contains(triangle.Vertex1.Location))
          {
              pvlist.Add(triangle.Vertex1.Location);
          }
          if (!pvlist.Contains(triangle.Vertex2.Location))
          {
              pvlist.Add(triangle.Vertex2.Location);
          }
          if (!pvlist.Contains(triangle.Vertex3.Location))
          {
              pvlist.Add(triangle.Vertex3.Location);
          }
      }
      // Elevations are dropped because the hull is traced in plan only.
      var pointsList2d = pvlist.ConvertAll(p => new Point2d(p.X, p.Y));

      // -1 marks the first attempt; after a failed attach it holds the k that was used, so the
      // next attempt starts at that k + 3.
      int offset = -1;
      bool boundaryFound = false;
      while (!boundaryFound)
      {
        // The lowest point, with ties broken by lowest X, is always on the outer hull, so the walk
        // starts there.
        var lowestPoint = pointsList2d.OrderBy(p => p.Y).ThenBy(p => p.X).FirstOrDefault();
        int numberOfPoints = 6;
        if (offset != -1)
        {
          numberOfPoints = offset + 3;
        }
        else
        {
          numberOfPoints = 6;
        }

        bool boundaryCompletion = false;
        while (!boundaryCompletion)
        {
          int pointsOrderCount = 0;
          var startingPoint = lowestPoint;
          var minYPoint = lowestPoint;
          // Only used from the second step on; the first step measures absolute angles instead.
          Vector3d previousLine = Vector3d.YAxis;
          List<LineSegment2d> listOfStoredBoundaryLines = new List<LineSegment2d>();
          // A fresh copy is taken so each retry with a larger k starts from the full point set.
          List<Point2d> orderedPoints = new List<Point2d>(pointsList2d);
          Point2dCollection newBoundaryVerticies = new Point2dCollection();

          orderedPoints.Remove(minYPoint);
          newBoundaryVerticies.Add(minYPoint);

          bool completionOfConcave = false;
          while (!completionOfConcave)
          {
            // The candidates for the next vertex are the k points nearest the current vertex.
            var nearestPoints = orderedPoints.OrderBy(p => minYPoint.GetDistanceTo(p)).Take(numberOfPoints).ToList();

            double smallestAngle = 0;
            Point2d nextPoint = Point2d.Origin;
            if (pointsOrderCount == 0)
            {
              foreach (var p in nearestPoints)
              {
                Vector2d p_position = minYPoint.GetVectorTo(p);
                // Vector2d.Angle is measured from +X, and no candidate lies below the start, so
                // angles fall in 0–180°. For example, (1,0) gives 0° and (1,1) gives 45°, so the
                // walk leaves eastward.
                double angle = p_position.Angle * 180 / Math.PI;
                if (p == nearestPoints[0])
                {
                  smallestAngle = angle;
                  nextPoint = p;
                }
                else
                {
                  if (angle < smallestAngle)
                  {
                    smallestAngle = angle;
                    nextPoint = p;
                  }
                }

              }
              // Stored so that later edges can be tested against it for crossings.
              LineSegment2d startingLine = new LineSegment2d(minYPoint, nextPoint);
              listOfStoredBoundaryLines.Add(startingLine);

            }
            else
            {
              List<Tuple<Point2d, double, double>> anglesToNearestPoints = new List<Tuple<Point2d, double, double>>();
              foreach (var p in nearestPoints)
              {
                Vector2d p_position = minYPoint.GetVectorTo(p);
                Vector3d point_to_previous_boundary_pt = new Vector3d(p_position.X, p_position.Y, 0);
                var dist = minYPoint.GetDistanceTo(p);
                // This is the counterclockwise angle about Z from the back direction (toward the
                // previous vertex) to the candidate. Heading east with the back vector at 180°, a
                // candidate due south gives 90° and one due north gives 270°, so the smallest
                // angle is the sharpest right turn, which keeps the walk on the outside.
                double angle = previousLine.GetAngleTo(point_to_previous_boundary_pt.ProjectTo(Vector3d.ZAxis, Vector3d.ZAxis), Vector3d.ZAxis) * 180 / Math.PI;
                anglesToNearestPoints.Add(new Tuple<Point2d, double, double>(p, angle, dist));
              }
              // Ties at the same angle prefer the farther point.
              anglesToNearestPoints = anglesToNearestPoints.OrderBy(t => t.Item2).ThenByDescending(t => t.Item3).ToList();
              for (int a = 0; a < anglesToNearestPoints.Count; a++)
              {
                Point2d p = anglesToNearestPoints[a].Item1;

                if (p == startingPoint)
                {
                  // An angle of 0 lies straight back along the edge just walked, so it is skipped.
                  if (anglesToNearestPoints[a].Item2 != 0)
                  {
                    // Breaking leaves nextPoint at Origin, so the branch below closes the ring by
                    // appending the start.
                    completionOfConcave = true;
                    break;
                  }
                  else
                  {
                    continue;
                  }
                }
                else
                {
                  if (anglesToNearestPoints[a].Item2 != 0)
                  {
                    LineSegment2d nextLine = new LineSegment2d(minYPoint, p);
                    bool lineOverlap = false;
                    for (int l = 0; l < listOfStoredBoundaryLines.Count; l++)
                    {
                      LineSegment2d storedLine = listOfStoredBoundaryLines[l];
                      // Touching at the current vertex is allowed, since the new edge starts there
                      // and shares it with the previous edge; any other first intersection counts
                      // as a crossing.
                      var intersectionPoints = nextLine.IntersectWith(storedLine);
                      if (intersectionPoints != null)
                      {
                        nextLine.Overlap(storedLine);
                        if (intersectionPoints.Length != 0 && intersectionPoints[0] != minYPoint)
                        {
                          lineOverlap = true;
                          break;
                        }
                      }

                    }
                    // The first non-crossing candidate in angle order becomes the next vertex.
                    if (!lineOverlap)
                    {
                      nextPoint = p;
                      listOfStoredBoundaryLines.Add(nextLine);
                      break;
                    }
                  }
                  else
                  {
                    continue;
                  }
                }

              }

            }
            // Point2d.Origin stands for "no vertex chosen". This covers both a return to the start
            // and the case where every candidate was rejected; in either case the ring is closed
            // with the start.
            if (nextPoint != Point2d.Origin)
            {
              // The back vector points from the new vertex to the one just left, and it is the
              // reference for the next angle.
              Vector2d minyPT_position = nextPoint.GetVectorTo(minYPoint);
              previousLine = new Vector3d(minyPT_position.X, minyPT_position.Y, 0);
              newBoundaryVerticies.Add(nextPoint);
              orderedPoints.Remove(nextPoint);
              minYPoint = nextPoint;

              if (minYPoint == startingPoint)
              {
                completionOfConcave = true;
              }
            }
            else
            {
              newBoundaryVerticies.Add(startingPoint);
              completionOfConcave = true;
            }
            // The start is put back among the candidates only after the third step, so the first
            // steps cannot close the ring immediately.
            if (pointsOrderCount > 1 && !orderedPoints.Contains(startingPoint))
            {
              orderedPoints.Add(startingPoint);
            }
            pointsOrderCount += 1;
          }
          //Convert a list of points into Point3dCollection to use the Polyline3d
          Point3dCollection newVertexList = new Point3dCollection();
          foreach (Point2d vertex in newBoundaryVerticies)
          {
            newVertexList.Add(new Point3d(vertex.X, vertex.Y, 0));
          }
          // This closed 3D polyline is used only for the on-curve test below and is never added to
          // the database.
          Polyline3d newverts = new Polyline3d(Poly3dType.SimplePoly, newVertexList, true);

          Polyline concavePolyline = new Polyline();

          // Every branch adds vertex i with zero bulge and widths. The ring closes because the
          // start point is repeated as the last vertex, not through the Closed flag.
          for (int i = 0; i < newVertexList.Count; i++)
          {
            Point3d p = newVertexList[i];
            if (newverts.Closed)
            {
              if (i == newVertexList.Count - 1)
              {
                concavePolyline.AddVertexAt(i, new Point2d(p.X, p.Y), 0, 0, 0);
              }
              else
              {
                concavePolyline.AddVertexAt(i, new Point2d(p.X, p.Y), 0, 0, 0);
              }
            }
            else
            {
              if (i == newVertexList.Count - 1)
              {
                concavePolyline.AddVertexAt(i, new Point2d(p.X, p.Y), 0, 0, 0);
              }
              else
              {
                concavePolyline.AddVertexAt(i, new Point2d(p.X, p.Y), 0, 0, 0);
              }
            }

          }
          bool polylineContainsAllVertices = true;
          // Loop through the complete list of points to determine that they are either on the polyline or inside
          foreach (Point2d p in orderedPoints)
          {
            // Points not strictly inside by ray casting may still lie on an edge.
            if (p != startingPoint && !IsPointInPoly(p, newBoundaryVerticies))
            {
              try
              {
                // GetDistAtPoint throws for a point that is not on the curve, so an exception here
                // means the point is outside the hull.
                double dist = newverts.GetDistAtPoint(new Point3d(p.X, p.Y, 0));
                continue;
              }
              catch
              {
                polylineContainsAllVertices = false;
                break;
              }

            }

          }
          if (polylineContainsAllVertices && concavePolyline != null)
          {
            boundaryCompletion = true;
            plineId = acBlkTblRec.AppendEntity(concavePolyline);
            acTrans.AddNewlyCreatedDBObject(concavePolyline, true);
          }
          else
          {
            // A larger neighbourhood lets the walk skip over the gap that left a point outside.
            numberOfPoints += 3;
          }
          //Set the boundary to allow concave curve to fit to its verticies
          if (!boundaryCompletion && numberOfPoints > 500) 
          {
            // Once k passes 500, the search stops and the user is told. plineId is still default,
            // so no boundary is attached.
            concavePolyline.Dispose(); 
            boundaryCompletion = true;
            System.Windows.MessageBox.Show("Unable to create a dynamic surface boundary");
            boundaryFound = true;
          }
        }   
        if (plineId != default(ObjectId))
          {
              // Opened inside the same transaction, which is still active.
              Polyline boundaryPl = plineId.GetObject(OpenMode.ForWrite) as Polyline;
              //creating a new layer to put the polyline into (-layer)
              if (surfaceSettings.LayerName == "Current")
              {
                  LayerTableRecord lyrTblRecBoundary = acTrans.GetObject(db.Clayer, OpenMode.ForRead) as LayerTableRecord;
                  boundaryPl.Layer = lyrTblRecBoundary.Name;
              }
              else if (surfaceSettings.LayerName == "Drawing Settings")
              {
                  // Here the layer comes from the Civil 3D surface-boundary object-layer setting.
                  // The "*" in the modifier value is replaced by the surface name; for example,
                  // modifier "BND-*", surface "EG" and base layer "C-TOPO" give "BND-EGC-TOPO" for
                  // Prefix, with no separator inserted.
                  string finalLayerName = _CivilDoc.Settings.DrawingSettings.ObjectLayerSettings.GetObjectLayerSetting(SettingsObjectLayerType.SurfaceBoundary).LayerName;
                  string saveLayerName = _CivilDoc.Settings.DrawingSettings.ObjectLayerSettings.GetObjectLayerSetting(SettingsObjectLayerType.SurfaceBoundary).ModifierValue.Replace("*", altogethertin.Name);
                  string format = "{0}{1}";
                  if (_CivilDoc.Settings.DrawingSettings.ObjectLayerSettings.GetObjectLayerSetting(SettingsObjectLayerType.SurfaceBoundary).Modifier == ObjectLayerModifierType.Prefix)
                  {
                      finalLayerName = String.Format(format, saveLayerName, finalLayerName);
                  }
                  else if (_CivilDoc.Settings.DrawingSettings.ObjectLayerSettings.GetObjectLayerSetting(SettingsObjectLayerType.SurfaceBoundary).Modifier == ObjectLayerModifierType.Suffix)
                  {
                      finalLayerName = String.Format(format, finalLayerName, saveLayerName);
                  }
                  // The layer is assigned only when CreateNewLayer reports success; otherwise it
                  // is left unchanged.
                  if (CreateNewLayer(finalLayerName)) { boundaryPl.Layer = finalLayerName; }
              }
              else
              {
                  // Any other value is used directly as a layer name.
                  boundaryPl.Layer = surfaceSettings.LayerName;
              }
              try
              {
                  // XData links the surface and boundary handles.
                  AddXDataToSurfaceBoundary(altogethertin.Handle, boundaryPl.Handle);

                  SurfaceDefinitionBoundaries boundaryDefinitions = altogethertin.BoundariesDefinition;
                  ObjectIdCollection bcol = new ObjectIdCollection();
                  bcol.Add(plineId);
                  // The polyline is added as a data-clip boundary with a mid-ordinate distance of
                  // 1 and without non-destructive breaklines.
                  boundaryDefinitions.AddBoundaries(bcol, 1, SurfaceBoundaryType.DataClip, false);
                  // The boundary just added is the last one in the collection.
                  altogethertin.BoundariesDefinition[altogethertin.BoundariesDefinition.Count - 1].Name = "Auto Grader Generated Boundary";
                  boundaryFound = true;
              }
              catch (Exception)
              {
                  // The polyline is removed and the outer loop retries, starting with k = offset +
                  // 3.
                  boundaryPl.Erase();
                  plineId = default(ObjectId);
                  offset = numberOfPoints;
              }

          }
      }
      
      }
      // The commit runs even when no boundary was created.
      acTrans.Commit();
    }
    /// <summary>
    /// Determine if a provided point is inside a polyline
    /// </summary>
    /// <param name="p">2D point</param>
    /// <param name="verts">PolyLine coordinates</param>
    static private bool IsPointInPoly(Point2d p, Point2dCollection verts)
    {
      // This is ray casting toward +X: an odd number of edge crossings means the point is inside.
      int total = 0;
      int i = 0;
      double x_intersect = 0;
      Point2d cur = new Point2d();
      Point2d prev = new Point2d();
      int pointTotal = verts.Count;
      // verts must be non-empty, and the loop wraps with i % count so the last edge joins back to
      // the first vertex.
      prev = verts[0];
      // start / end point for the current polygon segment.
        for (i = 1; i <= pointTotal; i++)
      {
        // Define endpoints
        cur = verts[i % pointTotal];
        // The half-open Y range (above the min, at or below the max) keeps a ray through a shared
        // vertex from being counted twice, and horizontal edges are skipped. For the square
        // (0,0),(2,0),(2,2),(0,2) and the point (1,1), only the right edge is counted, so the
        // point is inside.
        if (p.Y > Math.Min(prev.Y, cur.Y) && p.Y <= Math.Max(prev.Y, cur.Y) && p.X <= Math.Max(prev.X, cur.X) && prev.Y != cur.Y)
          {
            // Find x-coordinate of end of the polyline line segment
            x_intersect
                = (p.Y - prev.Y) * ((cur.X - prev.X) / (cur.Y - prev.Y)) + prev.X;
            // A vertical edge has a single X at or beyond p.X, so it counts without using the
            // interpolated value.
            if (prev.X == cur.X || p.X <= x_intersect)
            {

              total += 1;
            }
        }
        prev = cur;
      }

      if (total % 2 == 0)
      {
        return false;
      }
      else
      {
        return true;
      }
    }
    /// <summary>
    /// These static lists are shared by every part of this partial class and start empty.
    /// </summary>
    public static List<ObjectId> _AllFeatureLines { get; set; } = new List<ObjectId>();
    public static List<string> _AllSiteNames { get; set; } = new List<string>();
    #region AutoCAD Storage Bag
    /// <summary>
    /// Starts null, so it must be assigned before use.
    /// </summary>
    internal static StorageBag AGAutoCadStorageBag = null;
    #endregion
  }
  /// <summary>
  /// Pairs a surface's display name with its drawing handle.
  /// </summary>
  public class ComboBoxItemSurface
  {
    public string SurfaceName { get; set; }
    public Handle SurfaceHandle { get; set; }
  } 

}
