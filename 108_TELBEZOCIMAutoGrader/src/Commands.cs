/*
 * Adds an AutoCAD / Civil 3D command, AUTOGRADER, plus a set of feature-line routines that work on
 * the user's selection. The command checks the environment, then runs a probe that builds a
 * throwaway 3D polyline, turns it into a feature line and erases both. Only if the probe succeeds
 * does it open the main window and commit its transaction. The other public methods each prompt
 * for a selection and open their own transaction: drawing perpendicular ticks and offsets,
 * projecting slopes to elevation 100, marking the centroid of a line's plan outline, and running
 * OFFSET. The only state shared across calls is the window reference, which the command sets and
 * Terminate clears.
 */
using System;
using System.CodeDom;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices.Core;
using System.Windows.Forms;
using Transaction = Autodesk.AutoCAD.DatabaseServices.Transaction;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using Exception = System.Exception;

using Acap = Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Internal;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.ApplicationServices;

using System.Drawing;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Polyline3d = Autodesk.AutoCAD.DatabaseServices.Polyline3d;
using Surface = Autodesk.Civil.DatabaseServices.Surface;
using System.Collections.Generic;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.Colors;
using AcRx = Autodesk.AutoCAD.Runtime;

namespace TELBEZO.CIM.AutoGrader
{
    /// <summary>
    /// AutoCAD calls Initialize when the assembly loads and Terminate when it unloads. The command
    /// methods below are registered through CommandMethod attributes.
    /// </summary>
    public class Commands : IExtensionApplication
    {
        #region Private Fields
        /// <summary>
        /// Set from Common.ShowMainWindow by AUTOGRADER and cleared in Terminate through
        /// ReleaseMainWindow.
        /// </summary>
        private MainWindow _mainWindow;
	    #endregion //Private Fields 

	    #region Public Commands

	    /// <summary>
	    /// Main command to be executed.
	    /// </summary>
	    [CommandMethod("AUTOGRADER", CommandFlags.UsePickSet | CommandFlags.Redraw)]
	    public void AutoGrader()
		{
			// Validation runs before any transaction exists, so a mismatch returns with nothing to
			// roll back.
			try
			{
				Common.ValidateEnvironment();
			}
			catch (Exception ex)
			{
				Common.ShowException(ex,
				                     Strings.ERROR_AUTOCAD_DWG_ENV_MISMATCH_MESSAGE,
				                     null);
				return;
			}

			// This outer transaction is committed only when both the probe and the window succeed.
			// On any other path it is aborted, or disposed without commit, which rolls it back.
			using (var trans = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
			{
				var success = true;
				// PerpTest opens its own nested transaction. Any exception it throws only flips
				// the flag, and its details are dropped.
				try
				{
					PerpTest();
				}
				catch (Exception ex)
				{
					success = false;
				}

				if (success)
				{
					try
					{
						// The window is reached only after the probe has shown that feature lines
						// can be created from this drawing.
						_mainWindow = Common.ShowMainWindow();
					}
					catch (Exception ex)
					{
						MessageBox.Show(
							string.Format(Strings.ERROR_OPEN_EXTERNAL_APPLICATION_WINDOW, Common.GetApplicationDisplayName(),
							              ex.Message), Strings.ERROR_OPEN_EXTERNAL_APPLICATION_WINDOW_NAME, MessageBoxButtons.OK,
							MessageBoxIcon.Error);

						// Aborting here discards the outer transaction before the early return, so
						// a failed window leaves the drawing untouched.
						trans.Abort();
						return;
					}

					trans.Commit();
				}
				else
				{
					// Failed probe: a plain message box is shown, and the outer transaction ends
					// by disposal without commit.
					MessageBox.Show("The drawing could not be prepared for grading.");
				}
			}
		}
	    #endregion //Public Commands

	    #region Private Methods

	    /// <summary>
	    /// Only drops the reference. No method is called on the window itself.
	    /// </summary>
	    private void ReleaseMainWindow()
	    {
		    _mainWindow = null;
	    }

	    /// <summary>
	    /// A null argument string becomes empty, so the separating space always remains. For
	    /// example, ("ZOOM", "E", "\n") gives "ZOOM E\n", and ("ZOOM", null, "\n") gives "ZOOM \n".
	    /// </summary>
	    private string FormatCommand(string command, string arguments, string terminator)
	    {
		    string args = arguments == null ? "" : arguments;
		    return string.Format("{0} {1}{2}", command, args, terminator);
	    }

	    /// <summary>
	    /// The trailing newline submits the command. SendStringToExecute queues the text, so it
	    /// runs only after the current command returns, with the document activated and no echo.
	    /// </summary>
	    private void SendCommand(string command, string arguments = null)
	    {
		    Document doc = Application.DocumentManager.MdiActiveDocument;
		    string commandText = FormatCommand(command, arguments, "\n");
		    doc.SendStringToExecute(commandText, true, false, false);
	    }

		#endregion //Private Methods 

	    /// <summary>
	    /// Called when the application is loaded.
	    /// </summary>
	    public void Initialize()
	    {
	    }

		/// <summary>
		/// Called when the application is unloaded; releases the main window.
		/// </summary>
		public void Terminate()
        {
	        // Clears the window reference on unload.
	        ReleaseMainWindow();
        }

	    /// <summary>
	    /// Probe for AUTOGRADER. It appends a two-point 3D polyline from the origin to (1,1,1) to
	    /// model space, converts it to a feature line, then erases both. The nested transaction is
	    /// disposed without Commit, so its changes roll back. What matters to the caller is only
	    /// whether these steps throw.
	    /// </summary>
	    private void PerpTest()
	    {
		    Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
		    Database acCurDb = doc.Database;
			using (var trans = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
			{
				using (BlockTable blockTable = trans.GetObject(acCurDb.BlockTableId, OpenMode.ForRead) as BlockTable)
				{
					using (BlockTableRecord bt = trans.GetObject(blockTable[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord)
					{
						Point3dCollection pts = new Point3dCollection();
						Point3d start = new Point3d(0,0,0);
						Point3d end = new Point3d(1,1,1);
						pts.Add(start);
						pts.Add(end);

						Polyline3d test = new Polyline3d(Poly3dType.SimplePoly, pts, false);
						bt.AppendEntity(test);
						trans.AddNewlyCreatedDBObject(test, true);
						// Snapshot of the model-space feature-line ids taken before creation, so
						// the new one can be picked out afterwards.
						List<ObjectId> bick = bt.Cast<ObjectId>().Where(id => id.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(FeatureLine)))).ToList();
						// Creates an unnamed feature line from the polyline just added to the
						// database; the polyline must already have an ObjectId for this.
						Autodesk.Civil.DatabaseServices.FeatureLine.Create("", test.ObjectId);

						test.Erase();
						// Except(bick) leaves only the ids added since the snapshot, and [0] takes
						// the first. If none appeared, indexing throws, and AUTOGRADER treats that
						// as a failed probe.
						ObjectId test2 = bt.Cast<ObjectId>().Where(id => id.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(FeatureLine)))).ToList().Except(bick).ToList()[0];

						using (FeatureLine temp = test2.GetObject(OpenMode.ForWrite) as FeatureLine)
						{
							temp.Erase();
						}
					}
				}
			}
	    }

	    /// <summary>
	    /// Collects every surface of the civil document, each opened for write. When GetSurfaceIds
	    /// returns none, the list stays empty.
	    /// </summary>
	    void ElevateAlignments(CivilDocument CivilDoc, Editor Editor)
	    {
		    List<Surface> surfaces = new List<Surface>();
		    // Gather data from file
		    using (Transaction trans = Editor.Document.TransactionManager.StartTransaction())
		    {
			    ObjectIdCollection ids = CivilDoc.GetSurfaceIds();
			    if (ids.Count > 0)
			    {
				    foreach (ObjectId id in ids)
				    {
					    using (Surface surface = trans.GetObject(id, OpenMode.ForWrite) as Surface)
					    {
						    surfaces.Add(surface);
					    }
				    }
			    }
		    }
	    }

	    /// <summary>
	    /// For each selected feature line, draws a 10-unit tick perpendicular in plan at every
	    /// vertex except the last. It then runs OFFSET twice, once toward each side of the start
	    /// point.
	    /// </summary>
	    public void PerpLineTest(CivilDocument activeDoc, Editor activeEditor)
		{
			Document doc = Application.DocumentManager.MdiActiveDocument;

			Database acCurDb = doc.Database;

			using (var trans = acCurDb.TransactionManager.StartTransaction())
			{
				PromptSelectionResult PSR = doc.Editor.GetSelection();
			    BlockTable BT = trans.GetObject(acCurDb.BlockTableId, OpenMode.ForRead) as BlockTable;
			    BlockTableRecord BTR = trans.GetObject(BT[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord;


                // The selection is prompted before this check. If it is cancelled, the transaction
                // still commits at the end with no changes.
                if (PSR.Status == PromptStatus.OK)
				{
					
				    foreach (SelectedObject item in PSR.Value)
				    {
				        if (item != null)
				        {
				            FeatureLine line = trans.GetObject(item.ObjectId, OpenMode.ForWrite) as FeatureLine;
				            // Selected objects that are not feature lines are skipped.
				            if (line == null) continue;
                            Point3dCollection test = line.GetPoints(FeatureLinePointType.AllPoints);
						    Point3d startPt = line.StartPoint;
						    Vector3d move = new Vector3d();
						    foreach (Point3d item2 in test)
						    {
							    // Points equal to the final point are excluded, so the end vertex
							    // gets no tick.
							    if (item2 != test[test.Count-1])
							    {
								    Vector3d perp = line.GetFirstDerivative(line.GetParameterAtPoint(item2));
								    perp = perp.GetNormal() * 5.0;
								    // Worked example: a tangent along +X becomes (5,0,0) after
								    // scaling. Crossing it with Z gives (0,-5,0), so the tick runs
								    // from item2+(0,5,0) to item2+(0,-5,0), 10 units along Y.
								    perp = perp.CrossProduct(Vector3d.ZAxis);
								    move = perp;
								    Line tester = new Line(item2 - perp, item2 + perp);
								    BTR.AppendEntity(tester);
								    trans.AddNewlyCreatedDBObject(tester, true);
							    }
						    }
						    // move keeps the perpendicular from the last vertex that got a tick.
						    // If the line has only one point, move stays zero and both side points
						    // equal the start point.
						    Point3d pt = startPt + move;
							    // Side points are built in world coordinates and converted with
							    // the inverse UCS matrix, because Editor.Command takes point input
							    // in UCS.
							    pt = pt.TransformBy(activeEditor.CurrentUserCoordinateSystem.Inverse());
							    activeEditor.Command("OFFSET", 10, line.ObjectId, pt, -5);
						    Point3d pt2 = startPt - move;
							    pt2 = pt2.TransformBy(activeEditor.CurrentUserCoordinateSystem.Inverse());
							    activeEditor.Command("OFFSET", 10, line.ObjectId, pt2, -5);
					    }

				    }
                }

			    trans.Commit();
			}
		}

		/// <summary>
		/// For each selected feature line, casts a 2:1 ray sideways and up from every vertex and
		/// finds where it reaches elevation 100 by bisection. It then builds a new feature line
		/// through those points, with the source's style and layer.
		/// </summary>
		public void ProjectionTest(CivilDocument activeDoc, Editor activeEditor)
		{
			Document doc = Application.DocumentManager.MdiActiveDocument;

			Database acCurDb = doc.Database;

			using (var trans = acCurDb.TransactionManager.StartTransaction())
			{
				PromptSelectionResult PSR = doc.Editor.GetSelection();
				if (PSR.Status == PromptStatus.OK)
				{
					SelectionSet vSelectionSet = PSR.Value;
					Point3dCollection newPts = new Point3dCollection();
					
					foreach (SelectedObject item in vSelectionSet)
					{
						if (item != null)
						{
							FeatureLine objLine = trans.GetObject(item.ObjectId, OpenMode.ForWrite) as FeatureLine;
							if (objLine == null) continue;
							newPts.Clear();
							BlockTable BT = trans.GetObject(acCurDb.BlockTableId, OpenMode.ForRead) as BlockTable;
							BlockTableRecord BTR = trans.GetObject(BT[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord;
							Point3d startPt = objLine.StartPoint;
							Point3dCollection point = objLine.GetPoints(FeatureLinePointType.AllPoints);
							foreach (Point3d pt in point)
							{
								Point3dCollection pts = new Point3dCollection();
								Vector3d move;
							    // The end vertex has no forward tangent, so its derivative is
							    // taken at the point 0.001 short of the Length2D distance.
							    if (pt == point[point.Count-1])
							    {
								    Point3d who = objLine.GetPointAtDist(objLine.Length2D - 0.001);
								    move = objLine.GetFirstDerivative(who);
								    move = move.GetNormal() * 1d;
								    move = move.CrossProduct(Vector3d.ZAxis);
								    // Crossing with Z and then rotating by pi about Z gives the
								    // plan perpendicular on the other side. A tangent along +X
								    // yields (0,-1,0) from the cross product and (0,1,0) after the
								    // rotation.
								    move = move.TransformBy(Matrix3d.Rotation(Math.PI, Vector3d.ZAxis, Point3d.Origin));
                                }
							    else
							    {
								    move = objLine.GetFirstDerivative(pt);
								    move = move.GetNormal() * 1d;
								    move = move.CrossProduct(Vector3d.ZAxis);
								    move = move.TransformBy(Matrix3d.Rotation(Math.PI, Vector3d.ZAxis, Point3d.Origin));
							    }

							    Point3d formed = pt.Add(move);
							    Point3d other = new Point3d(formed.X, formed.Y, formed.Z + 0.5);
							    // The vector from pt to other is 1 unit across and 0.5 up. Scaled
							    // by 200, it puts other 201 units out and 100.5 units higher. For
							    // pt.Z = 98, that gives other.Z = 198.5.
							    Vector3d extend = pt.GetVectorTo(other);
							    extend *= 200;
							    other += extend;
							    // Keeps only rays that cross elevation 100. The vertex must be at
							    // or below 100 and the far end at or above it, both compared after
							    // rounding to two decimals.
							    if (Math.Round(pt.Z, 2) > 100 || Math.Round(other.Z, 2) < 100) continue;
							    pts.Add(pt);
							    pts.Add(other);
							    
							    // This polyline is never added to the database; it only supplies
							    // geometry for the search.
							    Polyline3d test = new Polyline3d(Poly3dType.SimplePoly, pts, false);
                                Point3d average = test.GetPointAtDist(test.Length / 2);
							    double avgElev = average.Z;
							    double distance = test.Length / 2;
							    // right always spans the lower bound to the current midpoint, and
							    // left spans the midpoint to the upper bound, since the ray rises
							    // from pt.
							    Line right = new Line(test.StartPoint, average);
							    Line left = new Line(average, test.EndPoint);
							    // Bisection toward elevation 100 along the projected segment; exit
							    // relies on the rounded elevation hitting exactly 100; segments
							    // whose elevations never reach 100 are skipped before the loop.
							    while(avgElev != 100)
							    {
								    // Midpoint too high means the target is in the lower half. For
								    // pt.Z 98, the first midpoint is 148.25, and the next is taken
								    // on right at 123.125.
								    if(avgElev > 100)
								    {
									    average = right.GetPointAtDist(right.Length/2);
									    right = new Line(right.StartPoint, average);
									    left = new Line(average, left.StartPoint);
								    }
								    else
								    {
									    // Midpoint too low means the search moves to the middle of
									    // left. right is rebuilt from its old end, the previous
									    // midpoint and new lower bound, to the new midpoint.
									    average = left.GetPointAtDist(left.Length / 2);
									    left = new Line(average, left.EndPoint);
									    right = new Line(right.EndPoint, average);
								    }
								    avgElev = average.Z;
								    // Only elevations after the first step are rounded; the
								    // initial midpoint is compared unrounded.
								    avgElev = Math.Round(avgElev, 2);
							    }
							    // One point per vertex that passed the elevation filter, at
							    // elevation 100 to two decimals.
							    newPts.Add(average);
							}
							// newPts is cleared for each selected line, so each polyline holds
							// only the points of its own source line.
							if (newPts.Count < 2) continue;
							// The polyline exists only to feed FeatureLine.Create and is erased
							// right after.
							Polyline3d perpen = new Polyline3d(Poly3dType.SimplePoly, newPts, false);
							BTR.AppendEntity(perpen);
							trans.AddNewlyCreatedDBObject(perpen, true);
                            Autodesk.Civil.DatabaseServices.FeatureLine.Create("", perpen.ObjectId);
							perpen.Erase();
							// EntLast returns the most recently appended entity, which is taken as
							// the feature line that Create just produced.
							ObjectId line = Autodesk.AutoCAD.Internal.Utils.EntLast();
						    FeatureLine pan = line.GetObject(OpenMode.ForWrite) as FeatureLine;
						    pan.StyleId = objLine.StyleId;
						    pan.Layer = objLine.Layer;
						}
					}
					// Commit happens only inside the OK branch. A cancelled selection leaves the
					// transaction to be disposed uncommitted.
					trans.Commit();
				}
			}
		}

	    /// <summary>
	    /// For each selected feature line, works on a clone with 14 extra elevation points,
	    /// flattens its points to Z = 0 as a closed outline, and builds a region. It places a
	    /// radius-5 circle at the region's centroid.
	    /// </summary>
	    public void FindCentroidTest(CivilDocument activeDoc, Editor activeEditor)
	    {
		    Document doc = Application.DocumentManager.MdiActiveDocument;

		    Database acCurDb = doc.Database;

		    using (var trans = acCurDb.TransactionManager.StartTransaction())
		    {
			    BlockTable BT = trans.GetObject(acCurDb.BlockTableId, OpenMode.ForRead) as BlockTable;
			    BlockTableRecord BTR = trans.GetObject(BT[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord;
                PromptSelectionResult PSR = doc.Editor.GetSelection();
                if (PSR.Status == PromptStatus.OK)
			    {
				    foreach (SelectedObject item in PSR.Value)
				    {
					    if (item != null)
					    {
						    // Only AEC entities go further, and of those only ones that also cast
						    // to FeatureLine.
						    Autodesk.Aec.DatabaseServices.Entity aecLine = trans.GetObject(item.ObjectId, OpenMode.ForWrite) as Autodesk.Aec.DatabaseServices.Entity;

						    if (aecLine != null)
						    {
							    FeatureLine objLine;
							    ObjectId obj = (item.ObjectId);
							    Autodesk.Civil.DatabaseServices.FeatureLine line = obj.GetObject(Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.FeatureLine;
							    if (line == null) continue;
								objLine = line.Clone() as FeatureLine;
							    // Worked example: Length2D 150 gives a step of 10, so points are
							    // inserted at distances 10 through 140, splitting the line into 15
							    // equal plan spans.
							    double iter = (objLine.Length2D /15);
							    double current = iter;
							    for (int i = 0; i < 14; i++)
							    {
								    Point3d pt = objLine.GetPointAtDist(current);
								    objLine.InsertElevationPoint(pt);
								    current += iter;
							    }
							    Point3dCollection points = objLine.GetPoints(FeatureLinePointType.AllPoints);
							    Point3dCollection pointsToProject = new Point3dCollection();
							    foreach (Point3d pt in points)
							    {
								    Point3d projectedPt = new Point3d(pt.X, pt.Y, 0.0);
								    pointsToProject.Add(projectedPt);
							    }
							    // The closed flag makes the outline return to its first point,
							    // which CreateFromCurves needs to form a region.
							    Polyline3d projectedPoly = new Polyline3d(Poly3dType.SimplePoly, pointsToProject, true);
							    BTR.AppendEntity(projectedPoly);
							    trans.AddNewlyCreatedDBObject(projectedPoly, true);

								Curve closed = trans.GetObject(projectedPoly.ObjectId, OpenMode.ForRead) as Curve;
							    DBObjectCollection curves = new DBObjectCollection();
							    curves.Add(closed);
							    // The first region built from the outline is used.
							    Autodesk.AutoCAD.DatabaseServices.Region areaProperties = Autodesk.AutoCAD.DatabaseServices.Region.CreateFromCurves(curves)[0] as Autodesk.AutoCAD.DatabaseServices.Region;

							    CoordinateSystem3d cs3d = closed.GetPlane().GetCoordinateSystem();
							    Point3d origin = cs3d.Origin;
							    Vector3d xaxis = cs3d.Xaxis;
							    Vector3d yaxis = cs3d.Yaxis;
							    // Area properties are measured in the outline's own plane axes, so
							    // the centroid comes back as a 2D point in that plane.
							    RegionAreaProperties prop = areaProperties.AreaProperties(ref origin, ref xaxis,
								    ref yaxis);
							    // EvaluatePoint turns the 2D centroid back into a world point on
							    // the outline's plane.
							    Point3d projected = new Plane(origin,
								    xaxis,
								    yaxis).EvaluatePoint(prop.Centroid);
							    Circle c = new Circle();
							    c.SetDatabaseDefaults();
							    c.Center = projected;
							    c.Radius = 5.0;

							    Point3d vOriginPt = (Point3d) Autodesk.AutoCAD.ApplicationServices.Core.Application
								    .GetSystemVariable(
									    "UCSORG");
                                // The centroid is converted by the UCS matrix before the side
                                // test, which uses the UCS Z axis as its projection direction.
                                Point3d centroidCoord = projected.TransformBy(activeEditor.CurrentUserCoordinateSystem);

							    // Side test of the centroid against the flattened outline, using
							    // the UCS Z axis as the projection direction.
							    DetermineCentroidSide(closed, centroidCoord, activeEditor.CurrentUserCoordinateSystem.CoordinateSystem3d.Zaxis);
							    BTR.AppendEntity(c);
							    trans.AddNewlyCreatedDBObject(c, true);
                            }
					    }
				    }

				    trans.Commit();
				}
		    }
	    }

		/// <summary>
		/// Determines if the input point is "above" or "below" the first derivative of the input curve, using a particular
		/// user direction to project upon if necessary.
		/// </summary>
		/// <param name="pCurv">Curve to test input point against.</param>
		/// <param name="pntCheck">Input point to test against the first derivative of the curve.</param>
		/// <param name="vDir">A vector indicating what the user considers to be 'up'.</param>
		public static bool DetermineCentroidSide(Curve pCurv, Point3d pntCheck, Vector3d vDir)
		{
			//Set our initial direction vector to the Z axis.
			Vector3d normal = Vector3d.ZAxis;
			//Determine the polyline's normal and project our point upon it using 
			//the input viewing direction.
			if(pCurv.IsPlanar)
			{
				Autodesk.AutoCAD.Geometry.Plane plane = pCurv.GetPlane();
				normal = plane.Normal;
				pntCheck = pntCheck.Project(plane, vDir);
			}

			//Determine the closest point on the curve to our projected input point.
			//We will use this to calculate a direction vector.
			var pntCurv = pCurv.GetClosestPointTo(pntCheck, false);

			//Use the projected input point and our closest point on the curve to determine a vector
			//that points to our check point from the curve.
			var vCheck = pntCheck - pntCurv;

			//Get the first derivative at the closest point on the curve.
			var firstDerivativeAtClosestPt = pCurv.GetFirstDerivative(pntCurv);
			//Take the cross product of the normal and the first derivative. This will give us a
			//vector that indicates whether the check point is to the 'left' or 'right' of the curve.
			var vCurveRight = normal.CrossProduct(firstDerivativeAtClosestPt);

			//Take the dot product of the vector we just determined and the check vector determined above.
			//A negative value means the 2 vectors face opposite directions, while a positive vector
			//means the 2 vectors face similar directions. A zero dot product means the 2 vectors are perpendicular.
			if (vCurveRight.DotProduct(vCheck) < 0)
				return true;

			// Also reached when the dot product is zero, for example when the point lies on the
			// curve. Worked example: a curve along +X with normal +Z gives vCurveRight (0,1,0). A
			// point 1 unit toward -Y gives a dot product of -1, so the method returns true.
			return false;
		}

		/// <summary>
		/// Runs OFFSET on each selected AEC entity, then lists the feature-line ids in model space
		/// that were not there before the loop.
		/// </summary>
		public void SteppedOffsetCommand(CivilDocument activeDoc, Editor activeEditor)
	    {
		    Document doc = Application.DocumentManager.MdiActiveDocument;

		    Database acCurDb = doc.Database;
		    using (var trans = acCurDb.TransactionManager.StartTransaction())
		    {
			    PromptSelectionResult PSR = doc.Editor.GetSelection();
			    if (PSR.Status == PromptStatus.OK)
			    {
                    SelectionSet vSelectionSet = PSR.Value;

				    BlockTable BT = trans.GetObject(acCurDb.BlockTableId, OpenMode.ForRead) as BlockTable;
				    // Model space is opened for read only, because the offsets are made by the
				    // OFFSET command rather than by appending here.
				    BlockTableRecord BTR = trans.GetObject(BT[BlockTableRecord.ModelSpace], OpenMode.ForRead) as BlockTableRecord;
				    // Snapshot taken once before the loop. For the second and later items, the
				    // difference therefore also includes offsets made for earlier items.
				    List<ObjectId> beforeCount = BTR.Cast<ObjectId>().Where(id => id.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof (FeatureLine)))).ToList();

				    foreach (SelectedObject item in vSelectionSet)
					{
						if (item != null)
						{
							Autodesk.Aec.DatabaseServices.Entity aecLine = trans.GetObject(item.ObjectId, OpenMode.ForWrite) as Autodesk.Aec.DatabaseServices.Entity;

							if (aecLine != null)
							{
							    // Editor.Command runs synchronously, so the created objects are
							    // already in model space when the next line lists them.
							    activeEditor.Command("OFFSET", 2, aecLine.ObjectId, 0, 0);
							    var newObj = BTR.Cast<ObjectId>().Where(id => id.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(FeatureLine)))).ToList().Except(beforeCount).ToList();

							}
					    }
                    }

		        }
			    // Commit happens whether or not the selection succeeded.
			    trans.Commit();
		    }
	    }
	    
	}
}
