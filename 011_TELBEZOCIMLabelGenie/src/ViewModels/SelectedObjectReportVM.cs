/*
 * Builds short summaries of drawing objects for a bound view, and zooms the AutoCAD editor onto
 * the one a user picks. SelectedObjectReportVM holds the list of reports and the current choice,
 * raising change notices so bound views refresh. CreateReport turns a database handle into an
 * ObjectReport by testing the object's runtime class against a fixed list of types and calling the
 * matching builder, falling back to a generic entity builder. Each report owns a zoom command that
 * passes its handle and bounding box to ZoomToObject, which selects the object, fits the current
 * view around it with a margin and regenerates.
 */
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.Wpf.Shared.Commands;
using TELBEZO.Wpf.Shared.ViewModels;
using System;
using System.Collections.ObjectModel;
using System.Windows.Input;

namespace TELBEZO.CIM.LabelGenie.ViewModels
{
    class SelectedObjectReportVM : CivilViewModelBase
    {
        /// <summary>
        /// Backing field for SelectedObjects; the setter swaps the whole collection, so items added
        /// or removed later are signalled by the ObservableCollection itself, not by this class.
        /// </summary>
        private ObservableCollection<ObjectReport> _selectedObjectReports;
        private ObjectReport _selectedObjectReport;
        public ObservableCollection<ObjectReport> SelectedObjects 
        { 
            get { return _selectedObjectReports; } 
            set 
            { 
                _selectedObjectReports = value; 
                // The event name matches the property name SelectedObjects, so bindings to
                // SelectedObjects are told of a change.
                RaisePropertyChanged("SelectedObjects");
            }
        }
        /// <summary>
        /// Holds the report currently chosen in the view; setting it only stores the value and
        /// notifies, it does not zoom.
        /// </summary>
        public ObjectReport SelectedObjectReport
        {
            get { return _selectedObjectReport; }
            set
            {
                _selectedObjectReport = value;
                RaisePropertyChanged("SelectedObjectReport");
            }
        }

        /// <summary>
        /// One row of the report: the object's handle, a label, its layer and its world bounding
        /// box, plus a command that zooms to it. Instances are filled in by the static
        /// Create*Report builders below.
        /// </summary>
        public class ObjectReport
        {
            private Handle _objectHandle;
            private string _displayName;
            private string _layerName;
            private Extents3d _boundingBox;
            private ICommand _zoomToObjectCommand;

            /// <summary>
            /// Handle and bounding box are exposed through methods rather than properties, so WPF
            /// bindings cannot read them; the zoom command reads them through these methods.
            /// </summary>
            public Handle GetObjectHandle() => _objectHandle;

            public void SetObjectHandle(Handle value) => _objectHandle = value;

            public string DisplayName
            {
                get { return _displayName; }
                set { _displayName = value; }
            }
            public string LayerName
            {
                get { return _layerName; }
                set { _layerName = value; }
            }

            public Extents3d GetBoundingBox() => _boundingBox;

            public void SetBoundingBox(Extents3d value) => _boundingBox = value;

            public ICommand ZoomToObjectCommand
            {
                get
                {
                    return _zoomToObjectCommand;
                }
                private set
                {
                    _zoomToObjectCommand = value;
                }
            }

            /// <summary>
            /// Each report gets its own command bound to this instance, so running it from a row
            /// zooms to that row's object; the command parameter is ignored.
            /// </summary>
            public ObjectReport()
            {
                ZoomToObjectCommand = new AddInRelayCommand(ExecuteZoomToObject, null, null, "ZoomToObject", false, false);
            }

            private void ExecuteZoomToObject(object parameter)
            {
                // Passing the origin as center makes ZoomToObject fit the view to the stored
                // extents, and 1.75 sets the view to 1.75 times the fitted size, leaving a margin
                // around the object.
                ZoomToObject(this.GetObjectHandle(), this.GetBoundingBox().MinPoint, 
                    this.GetBoundingBox().MaxPoint, new Point3d(), 1.75);
            }

            /// <summary>
            /// Resolves the handle in the given database without creating an entry, then tests the
            /// object's runtime class in the order below; the first type it derives from picks the
            /// builder. The builders open objects through ObjectId.GetObject, which needs a
            /// transaction already started on the database.
            /// </summary>
            public static ObjectReport CreateReport(Transaction currentTransaction, Database currentDatabase, Handle currentReportHandle)
            {
                ObjectId entityId = currentDatabase.GetObjectId(false, currentReportHandle, 0);

                if (entityId.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Arc))))
                {
                    return CreateArcReport(entityId);
                }
                if (entityId.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(BlockReference))))
                {
                    return CreateBlockReferenceReport(entityId);
                }
                if (entityId.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(CogoPoint))))
                {
                    return CreateCogoPointReport(entityId);
                }
                if (entityId.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Hatch))))
                {
                    return CreateHatchReport(entityId);
                }
                if (entityId.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Line))))
                {
                    return CreateLineReport(entityId);
                }
                if (entityId.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Polyline3d))))
                {
                    return CreatePolyline3dReport(entityId);
                }
                if (entityId.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Polyline))))
                {
                    return CreatePolylineReport(entityId);
                }
                if (entityId.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(FeatureLine))))
                {
                    return CreateFeatureLineReport(entityId);
                }

                // Less specific checks will go last
                return CreateEntityReport(entityId);
            }
            /// <summary>
            /// Opens the arc for read and copies its handle, layer and geometric extents, using the
            /// fixed label "Arc".
            /// </summary>
            public static ObjectReport CreateArcReport(ObjectId objectId)
            {
                var newReport = new ObjectReport();

                using (Arc objArc = objectId.GetObject(OpenMode.ForRead)
                    as Arc)
                {
                    // If the object is not of the expected type, the report comes back unfilled:
                    // default handle, null label and layer, and default extents.
                    if (objArc != null)
                    {
                        newReport.SetObjectHandle(objArc.Handle);
                        newReport.DisplayName = "Arc";
                        newReport.LayerName = objArc.Layer;
                        newReport.SetBoundingBox(objArc.GeometricExtents);
                    }
                }
                return newReport;
            }
            /// <summary>
            /// Block references are labelled with their Name, falling back to "Block" when that is
            /// empty.
            /// </summary>
            public static ObjectReport CreateBlockReferenceReport(ObjectId objectId)
            {
                var newReport = new ObjectReport();

                using (BlockReference objBlockReference = objectId.GetObject(OpenMode.ForRead)
                    as BlockReference)
                {
                    if (objBlockReference != null)
                    {
                        // Retrieve Handle
                        newReport.SetObjectHandle(objBlockReference.Handle);
                        // Retrieve Displayname
                        if (!string.IsNullOrEmpty(objBlockReference.Name))
                        {
                            newReport.DisplayName = objBlockReference.Name;
                        }
                        else
                        {
                            newReport.DisplayName = "Block";
                        }
                        // Retrieve Layer Name
                        newReport.LayerName = objBlockReference.Layer;
                        // Retrieve Bounding Box
                        newReport.SetBoundingBox(objBlockReference.GeometricExtents);
                    }
                }
                return newReport;
            }
            /// <summary>
            /// COGO points are labelled with their PointName, falling back to "CogoPoint" when it
            /// is empty.
            /// </summary>
            public static ObjectReport CreateCogoPointReport(ObjectId objectId)
            {
                var newReport = new ObjectReport();

                using (CogoPoint objCogoPoint = objectId.GetObject(OpenMode.ForRead)
                    as CogoPoint)
                {
                    if (objCogoPoint != null)
                    {
                        // Retrieve Handle
                        newReport.SetObjectHandle(objCogoPoint.Handle);
                        // Retrieve DisplayName
                        if (!string.IsNullOrEmpty(objCogoPoint.PointName))
                        {
                            newReport.DisplayName = objCogoPoint.PointName;
                        }
                        else
                        {
                            newReport.DisplayName = "CogoPoint";
                        }
                        // Retrieve Layer Name
                        newReport.LayerName = objCogoPoint.Layer;
                        // Retrieve Bounding Box
                        newReport.SetBoundingBox(objCogoPoint.GeometricExtents);
                    }
                }
                return newReport;
            }

            /// <summary>
            /// Hatches are labelled with their pattern name, falling back to "Hatch" when it is
            /// empty.
            /// </summary>
            public static ObjectReport CreateHatchReport(ObjectId objectId)
            {
                var newReport = new ObjectReport();

                using (Hatch objHatch = objectId.GetObject(OpenMode.ForRead)
                    as Hatch)
                {
                    if (objHatch != null)
                    {
                        // Retrieve Handle
                        newReport.SetObjectHandle(objHatch.Handle);
                        // Retrieve DisplayName
                        if (!string.IsNullOrEmpty(objHatch.PatternName))
                        {
                            newReport.DisplayName = objHatch.PatternName;
                        }
                        else
                        {
                            newReport.DisplayName = "Hatch";
                        }
                        // Retrieve Layer Name
                        newReport.LayerName = objHatch.Layer;
                        // Retrieve Bounding Box
                        newReport.SetBoundingBox(objHatch.GeometricExtents);
                    }
                }
                return newReport;
            }
            /// <summary>
            /// Lines get the fixed label "Line" and are otherwise filled like the arc report.
            /// </summary>
            public static ObjectReport CreateLineReport(ObjectId objectId)
            {
                var newReport = new ObjectReport();

                using (Line objLine = objectId.GetObject(OpenMode.ForRead)
                    as Line)
                {
                    if (objLine != null)
                    {
                        // Retrieve Handle
                        newReport.SetObjectHandle(objLine.Handle);
                        // Retrieve DisplayName
                        newReport.DisplayName = "Line";
                        // Retrieve Layer Name
                        newReport.LayerName = objLine.Layer;
                        // Retrieve Bounding Box
                        newReport.SetBoundingBox(objLine.GeometricExtents);
                    }
                }
                return newReport;
            }

            /// <summary>
            /// 3D polylines get the fixed label "Polyline3d".
            /// </summary>
            public static ObjectReport CreatePolyline3dReport(ObjectId objectId)
            {
                var newReport = new ObjectReport();

                using (Polyline3d objPolyline3d = objectId.GetObject(OpenMode.ForRead)
                    as Polyline3d)
                {
                    if (objPolyline3d != null)
                    {
                        // Retrieve Handle
                        newReport.SetObjectHandle(objPolyline3d.Handle);
                        // Retrieve DisplayName
                        newReport.DisplayName = "Polyline3d";
                        // Retrieve Layer Name
                        newReport.LayerName = objPolyline3d.Layer;
                        // Retrieve Bounding Box
                        newReport.SetBoundingBox(objPolyline3d.GeometricExtents);
                    }
                }
                return newReport;
            }
            /// <summary>
            /// Lightweight polylines get the fixed label "Polyline".
            /// </summary>
            public static ObjectReport CreatePolylineReport(ObjectId objectId)
            {
                var newReport = new ObjectReport();

                using (Polyline objPolyline = objectId.GetObject(OpenMode.ForRead)
                    as Polyline)
                {
                    if (objPolyline != null)
                    {
                        // Retrieve Handle
                        newReport.SetObjectHandle(objPolyline.Handle);
                        // Retrieve Displayname
                        newReport.DisplayName = "Polyline";
                        // Retrieve Layer Name
                        newReport.LayerName = objPolyline.Layer;
                        // Retrieve Bounding Box
                        newReport.SetBoundingBox(objPolyline.GeometricExtents);
                    }
                }
                return newReport;
            }

            /// <summary>
            /// Feature lines are labelled with their Name, falling back to "Feature Line" when it
            /// is empty.
            /// </summary>
            public static ObjectReport CreateFeatureLineReport(ObjectId objectId)
            {
                var newReport = new ObjectReport();

                using (FeatureLine objFeatureLine = objectId.GetObject(OpenMode.ForRead)
                    as FeatureLine)
                {
                    if (objFeatureLine != null)
                    {
                        // Retrieve Handle
                        newReport.SetObjectHandle(objFeatureLine.Handle);
                        // Retrieve DisplayName
                        if (!string.IsNullOrEmpty(objFeatureLine.Name))
                        {
                            newReport.DisplayName = objFeatureLine.Name;
                        }
                        else
                        {
                            newReport.DisplayName = "Feature Line";
                        }
                        // Retrieve Layer Name
                        newReport.LayerName = objFeatureLine.Layer;
                        // Retrieve Bounding Box
                        newReport.SetBoundingBox(objFeatureLine.GeometricExtents);
                    }
                }
                return newReport;
            }
            
            /// <summary>
            /// Fallback builder for objects that match none of the specific types. It opens the
            /// object as a drawing entity and uses the Aec display name when one is available.
            /// </summary>
            public static ObjectReport CreateEntityReport(ObjectId objectId)
            {
                var newReport = new ObjectReport();

                using (Autodesk.AutoCAD.DatabaseServices.Entity objEntity = objectId.GetObject(OpenMode.ForRead)
                    as Autodesk.AutoCAD.DatabaseServices.Entity)
                {
                    if (objEntity != null)
                    {
                        //Retrieve Handle
                        newReport.SetObjectHandle(objEntity.Handle);
                        // Retrieve Displayname
                        var aecEntity = objEntity as Autodesk.Aec.DatabaseServices.Entity;
                        // An entity that is not an Aec entity, or whose display name is null or
                        // empty, gets the label "Entity".
                        if (aecEntity != null && !string.IsNullOrEmpty(aecEntity.DisplayName))
                        {
                            newReport.DisplayName = aecEntity.DisplayName;
                        }
                        else
                        {
                            newReport.DisplayName = "Entity";
                        }
                        // Retrieve Layer Name
                        newReport.LayerName = objEntity.Layer;
                        // Retrieve Bounding Box
                        newReport.SetBoundingBox(objEntity.GeometricExtents);
                    }
                }
                return newReport;
            }

            /// <summary>
            /// Selects the object by handle and resets the current view. When center is the origin,
            /// the view is fitted to the box between min and max; otherwise it is centred on center
            /// at the current view size. ratio scales the resulting view size, and zero leaves the
            /// size unchanged.
            /// </summary>
            internal static void ZoomToObject(Handle handle, Point3d min, Point3d max, Point3d center, double ratio)
            {
                var doc = Application.DocumentManager.CurrentDocument;
                Database db = doc.Database;

                Editor ed = Application.DocumentManager.MdiActiveDocument.Editor;
                // CVPORT gives the active viewport number; in a layout, 1 means the paper space
                // viewport itself rather than a floating model viewport.
                int num = Convert.ToInt32(Application.GetSystemVariable("CVPORT"));

                // Both corners at the origin mean no box was given, so drawing extents stand in:
                // model extents on the Model tab or in a floating viewport, paper extents when
                // paper space itself is active. A real box from (0,0,0) to (0,0,0) is read the
                // same way.
                if (db.TileMode)
                {
                    if (min.Equals(new Point3d()) && max.Equals(new Point3d()))
                    {
                        min = db.Extmin;
                        max = db.Extmax;
                    }
                }
                else if (num == 1)
                {
                    if (min.Equals(new Point3d()) && max.Equals(new Point3d()))
                    {
                        min = db.Pextmin;
                        max = db.Pextmax;
                    }
                }
                else if (min.Equals(new Point3d()) && max.Equals(new Point3d()))
                {
                    min = db.Extmin;
                    max = db.Extmax;
                }

                using (Transaction tr = db.TransactionManager.StartTransaction())
                {
                    // The empty call clears any existing pickfirst set, then the target object
                    // alone is made the implied selection.
                    ed.SetImpliedSelection(new ObjectId[] { });
                    ed.SetImpliedSelection(new ObjectId[]
                    {
                        db.GetObjectId(false, handle,0)
                    });
                    // The view record is a copy; none of the changes below take effect until
                    // SetCurrentView is called with it.
                    using (ViewTableRecord view = ed.GetCurrentView())
                    {

                        Extents3d selectedExtents;
                        // These three steps build the display-to-world matrix: orient a plane to
                        // the view direction, move it to the view target, then rotate by the
                        // negative view twist about the target. Each step multiplies on the left,
                        // so it applies after the ones before it.
                        var currDirMatrix = Matrix3d.PlaneToWorld(view.ViewDirection);

                        currDirMatrix = Matrix3d.Displacement(view.Target - Point3d.Origin) * currDirMatrix;

                        currDirMatrix = Matrix3d.Rotation(-view.ViewTwist, view.ViewDirection, view.Target) * currDirMatrix;

                        // With a given center, min and max are replaced by a box of the current
                        // view's width and height around it, and the stored extents are not used.
                        if (center.DistanceTo(Point3d.Origin) != 0)
                        {
                            min = new Point3d(center.X - view.Width / 2, center.Y - view.Height / 2, 0);
                            max = new Point3d((view.Width / 2) + center.X, (view.Height / 2) + center.Y, 0);
                        }
                        // A temporary Line from min to max yields bounds with componentwise
                        // minimum and maximum, so corners in any order form a valid box; for
                        // example (5,10,0) and (2,3,0) become (2,3,0) to (5,10,0).
                        using (Line l = new Line(min, max))
                        {
                            selectedExtents = new Extents3d(l.Bounds.Value.MinPoint, l.Bounds.Value.MaxPoint);
                        }

                        // Calculate the ratio between width and height of the current view
                        double viewRatio = (view.Width / view.Height);

                        // Tranform the extents of the view
                        currDirMatrix = currDirMatrix.Inverse();
                        // After inversion the matrix maps world to display coordinates, so the
                        // box's X and Y spans below are measured across the screen rather than
                        // along world axes.
                        selectedExtents.TransformBy(currDirMatrix);

                        if (center.DistanceTo(Point3d.Origin) != 0)
                        {
                            var viewSizeMultiplier = ratio;

                            double width = view.Width;
                            double height = view.Height;

                            // Only when no scaling is requested is center converted into display
                            // coordinates; otherwise it is used as given.
                            if (viewSizeMultiplier == 0)
                            {
                                center = center.TransformBy(currDirMatrix);
                            }

                            Point2d centerPoint = new Point2d(center.X, center.Y);

                            if (width > (height * viewRatio)) height = width / viewRatio;

                            if (viewSizeMultiplier != 0)
                            {
                                view.Height = height * viewSizeMultiplier;
                                view.Width = width * viewSizeMultiplier;
                            }
                            // CenterPoint is set whether or not the size changed, so the view
                            // always moves to centerPoint.
                            view.CenterPoint = centerPoint;
                        }
                        else
                        {
                            // Fits the view to the transformed box: its X and Y spans become width
                            // and height, and its midpoint becomes the new center.
                            double width = (selectedExtents.MaxPoint.X) - (selectedExtents.MinPoint.X);
                            double height = (selectedExtents.MaxPoint.Y) - (selectedExtents.MinPoint.Y);
                            Point2d centerPoint = new Point2d((selectedExtents.MaxPoint.X + selectedExtents.MinPoint.X) * 0.5, (selectedExtents.MaxPoint.Y + selectedExtents.MinPoint.Y) * 0.5);

                            // Height grows to match the view's shape when the box is wider than
                            // that shape. Example: a view 200 by 100 gives viewRatio 2; a box 50
                            // wide and 10 tall has 50 > 20, so height becomes 25, and with ratio
                            // 1.75 the view is set to 87.5 wide and 43.75 tall. A box 10 by 40
                            // keeps height 40 and becomes 17.5 by 70.
                            if (width > (height * viewRatio)) height = width / viewRatio;

                            // With ratio zero the view keeps its size and only recentres on the
                            // box.
                            if (ratio != 0)
                            {
                                view.Height = height * ratio;
                                view.Width = width * ratio;
                            }
                            view.CenterPoint = centerPoint;
                        }
                        // Applies the edited view record to the editor; the selection set earlier
                        // stays in place while the view changes.
                        ed.SetCurrentView(view);
                    }
                    tr.Commit();
                }
                ed.Regen();
            }
        }
    }
}
