using Autodesk.Aec.DatabaseServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.Wpf.Shared.Commands;
using TELBEZO.Wpf.Shared.Handles;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Input;

namespace TELBEZO.CIM.LabelGenie.ViewModels
{
    internal class SelectedObjectReportVM : CivilViewModelBase
    {
        #region private vars
        /// <summary>
        /// Backing store for SelectedObjects, filled once in the constructor with one report per
        /// handle, in the order the handles were enumerated.
        /// </summary>
        private ObservableCollection<ObjectReport> _SelectedObjects { get; set; } = new ObservableCollection<ObjectReport>();
        private ObjectReport? _SelectedObjectReport = null;
        #endregion private vars

        #region public props
        /// <summary>
        /// The setter raises change notification, so bound views also update when the whole
        /// collection is replaced and not just when items are added.
        /// </summary>
        public ObservableCollection<ObjectReport> SelectedObjects
        {
            get { return _SelectedObjects; }
            set
            {
                _SelectedObjects = value;
                RaisePropertyChanged(nameof(SelectedObjects));
            }
        }
        /// <summary>
        /// Raises change notification on every set, even when the same report is assigned again.
        /// </summary>
        public ObjectReport? SelectedObjectReport
        {
            get { return _SelectedObjectReport; }
            set
            {
                _SelectedObjectReport = value;
                RaisePropertyChanged(nameof(SelectedObjectReport));
            }
        }
        #endregion public props

        #region init
        /// <summary>
        /// One report is added for every handle given, duplicates included; an empty sequence
        /// leaves the collection empty.
        /// </summary>
        public SelectedObjectReportVM(IEnumerable<Handle> selectedObjects) : base(Commands.CivilAddIn, "Selected Object Report", new Win32WinFormWrapper(MainWindow.Instance))
        {
            // Builders call ObjectId.GetObject, which opens through the database's top
            // transaction, so this transaction must stay open for the whole loop. Objects are only
            // opened for read, so it is disposed without a commit.
            using (Transaction tr = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                Database db = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.CurrentDocument.Database;
                foreach (Handle handle in selectedObjects)
                {
                    SelectedObjects.Add(ObjectReport.Create(tr, db, handle));
                }
            }
        }
        #endregion init

        /// <summary>
        /// A snapshot of one drawing object taken when the report was built. Later edits to the
        /// object are not reflected in the report.
        /// </summary>
        public class ObjectReport
        {
            #region public props
            public Handle Handle { get; set; }
            public string DisplayName { get; set; }
            public string LayerName { get; set; }
            public Extents3d Extents { get; set; }
            /// <summary>
            /// Created once per instance, so every report, including those built by the static
            /// builders, carries its own zoom command bound to its own Handle and Extents.
            /// </summary>
            public ICommand ZoomToObjectCommand { get; private set; }
            #endregion public props

            #region init
            public ObjectReport()
            {
                ZoomToObjectCommand = new AddInRelayCommand(OnZoomToObjectExecute);
            }
            #endregion init

            #region commands
            private void OnZoomToObjectExecute(object obj)
            {
                // Passing the origin as the centre selects the fit-to-extents path in
                // ZoomToObject. The factor 1.75 makes the final view 1.75 times the fitted window,
                // leaving a margin around the object.
                ZoomToObject(Handle, Extents.MinPoint, Extents.MaxPoint, new Point3d(), 1.75);
            }
            #endregion commands

            #region public methods
            /// <summary>
            /// Checks run top to bottom and the first class match wins, so subclasses of a listed
            /// type use that type's builder. The transaction and database are only used here to
            /// resolve the handle.
            /// </summary>
            public static ObjectReport Create(Transaction transaction, Database db, Handle handle)
            {
                ObjectId objId = db.GetObjectId(false, handle, 0);
                
                if (objId.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Autodesk.AutoCAD.DatabaseServices.Arc))))
                {
                    return CreateArcObjectReport(objId);
                }
                else if (objId.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(BlockReference))))
                {
                    return CreateBlockObjectReport(objId);
                }
                else if (objId.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(CogoPoint))))
                {
                    return CreateCogoObjectReport(objId);
                }
                else if (objId.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Hatch))))
                {
                    return CreateHatchObjectReport(objId);
                }
                else if (objId.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Autodesk.AutoCAD.DatabaseServices.Line))))
                {
                    return CreateLineObjectReport(objId);
                }
                else if (objId.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Polyline3d))))
                {
                    return CreatePolyline3dObjectReport(objId);
                }
                else if (objId.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Polyline))))
                {
                    return CreatePolylineObjectReport(objId);
                }
                else if (objId.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(FeatureLine))))
                {
                    return CreateFeatureLineObjectReport(objId);
                }
                else
                {
                    // Any other drawing entity is read here; the Aec display name is used when
                    // the entity has one.
                    return CreateEntityObjectReport(objId);
                }
            }

            public static ObjectReport CreateArcObjectReport(ObjectId objId)
            {
                ObjectReport report = new ObjectReport();

                using (Autodesk.AutoCAD.DatabaseServices.Arc? arc = objId.GetObject(OpenMode.ForRead) as Autodesk.AutoCAD.DatabaseServices.Arc)
                {
                    if (arc != null)
                    {
                        report.Handle = arc.Handle;
                        report.DisplayName = "<none>";
                        report.LayerName = arc.Layer;
                        report.Extents = arc.GeometricExtents;
                    }
                }
                return report;
            }

            public static ObjectReport CreateBlockObjectReport(ObjectId objId)
            {
                ObjectReport report = new ObjectReport();

                using (BlockReference? block = objId.GetObject(OpenMode.ForRead) as BlockReference)
                {
                    if (block != null)
                    {
                        report.Handle = block.Handle;
                        if (!string.IsNullOrEmpty(block.Name))
                        {
                            report.DisplayName = block.Name;
                        }
                        else
                        {
                            report.DisplayName = "<none>";
                        }
                        report.LayerName = block.Layer;
                        report.Extents = block.GeometricExtents;
                    }
                }
                return report;
            }

            public static ObjectReport CreateCogoObjectReport(ObjectId objId)
            {
                ObjectReport report = new ObjectReport();

                using (CogoPoint? cogoPoint = objId.GetObject(OpenMode.ForRead) as CogoPoint)
                {
                    if (cogoPoint != null)
                    {
                        report.Handle = cogoPoint.Handle;
                        if (!string.IsNullOrEmpty(cogoPoint.PointName))
                        {
                            report.DisplayName = cogoPoint.PointName;
                        }
                        else
                        {
                            report.DisplayName = "<none>";
                        }
                        report.LayerName = cogoPoint.Layer;
                        report.Extents = cogoPoint.GeometricExtents;
                    }
                }

                return report;
            }

            public static ObjectReport CreateHatchObjectReport(ObjectId objId)
            {
                ObjectReport report = new ObjectReport();

                using (Hatch? hatch = objId.GetObject(OpenMode.ForRead) as Hatch)
                {
                    if (hatch != null)
                    {
                        report.Handle = hatch.Handle;
                        if (!string.IsNullOrEmpty(hatch.PatternName))
                        {
                            report.DisplayName = hatch.PatternName;
                        }
                        else
                        {
                            report.DisplayName = "<none>";
                        }
                        report.LayerName = hatch.Layer;
                        report.Extents = hatch.GeometricExtents;
                    }
                }
                return report;
            }

            public static ObjectReport CreateLineObjectReport(ObjectId objId)
            {
                ObjectReport report = new ObjectReport();

                using (Autodesk.AutoCAD.DatabaseServices.Line? line = objId.GetObject(OpenMode.ForRead) as Autodesk.AutoCAD.DatabaseServices.Line)
                {
                    if (line != null)
                    {
                        report.Handle = line.Handle;
                        report.DisplayName = "<none>";
                        report.LayerName = line.Layer;
                        report.Extents = line.GeometricExtents;
                    }
                }
                return report;
            }

            public static ObjectReport CreatePolyline3dObjectReport(ObjectId objId)
            {
                ObjectReport report = new ObjectReport();

                using (Polyline3d? polyline3d = objId.GetObject(OpenMode.ForRead) as Polyline3d)
                {
                    if (polyline3d != null)
                    {
                        report.Handle = polyline3d.Handle;
                        report.DisplayName = "<none>";
                        report.LayerName = polyline3d.Layer;
                        report.Extents = polyline3d.GeometricExtents;
                    }
                }
                return report;
            }

            public static ObjectReport CreatePolylineObjectReport(ObjectId objId)
            {
                ObjectReport report = new ObjectReport();

                using (Polyline? polyline = objId.GetObject(OpenMode.ForRead) as Polyline)
                {
                    if (polyline != null)
                    {
                        report.Handle = polyline.Handle;
                        report.DisplayName = "<none>";
                        report.LayerName = polyline.Layer;
                        report.Extents = polyline.GeometricExtents;
                    }
                }
                return report;
            }

            public static ObjectReport CreateFeatureLineObjectReport(ObjectId objId)
            {
                ObjectReport report = new ObjectReport();

                using (FeatureLine? featureLine = objId.GetObject(OpenMode.ForRead) as FeatureLine)
                {
                    if (featureLine != null)
                    {
                        report.Handle = featureLine.Handle;
                        if (!string.IsNullOrEmpty(featureLine.Name))
                        {
                            report.DisplayName = featureLine.Name;
                        }
                        else
                        {
                            report.DisplayName = "<none>";
                        }
                        report.LayerName = featureLine.Layer;
                        report.Extents = featureLine.GeometricExtents;
                    }
                }
                return report;
            }

            /// <summary>
            /// Catch-all for any entity type not matched in Create. Non-entity objects fail the
            /// cast and come back as a report with default values.
            /// </summary>
            public static ObjectReport CreateEntityObjectReport(ObjectId objId)
            {
                ObjectReport report = new ObjectReport();

                using (Autodesk.AutoCAD.DatabaseServices.Entity? entity = objId.GetObject(OpenMode.ForRead) as Autodesk.AutoCAD.DatabaseServices.Entity)
                {
                    if (entity != null)
                    {
                        report.Handle = entity.Handle;
                        var aecEntity = entity as Autodesk.Aec.DatabaseServices.Entity;
                        if (aecEntity != null && !string.IsNullOrEmpty(aecEntity.DisplayName))
                        {
                            report.DisplayName = aecEntity.DisplayName;
                        }
                        else
                        {
                            report.DisplayName = "<none>";
                        }
                        report.LayerName = entity.Layer;
                        report.Extents = entity.GeometricExtents;
                    }
                }
                return report;
            }

            /// <summary>
            /// When pMin and pMax are both the origin, the drawing's own extents are used instead.
            /// A non-origin pCenter replaces the extents with a window of the current view's size
            /// around that point. A dFactor of 0 keeps the current view size and only recenters.
            /// </summary>
            internal static void ZoomToObject(Handle handle, Point3d pMin, Point3d pMax, Point3d pCenter, double dFactor)
            {
                Database db = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.CurrentDocument.Database;
                Editor ed = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;

                // CVPORT is 1 when the paper space layout itself is active, and another number
                // when a viewport on the layout is active. The branches below use this to pick
                // between paper and model extents.
                int viewporters = Convert.ToInt32(Autodesk.AutoCAD.ApplicationServices.Core.Application.GetSystemVariable("CVPORT"));
                // TileMode true means model space is active, so the fallback extents are the model
                // extents.
                if (db.TileMode)
                {
                    // we are in model space
                    if (pMin.Equals(new Point3d()))
                    {
                        if (pMax.Equals(new Point3d()))
                        {
                            // Fallback applies only when both corners are the origin; a single
                            // origin corner is treated as a real point.
                            pMin = db.Extmin;
                            pMax = db.Extmax;
                        }
                    }
                }
                else if (viewporters == 1)
                {
                    // we are in paperspace, but not a viewport
                    if (pMin.Equals(new Point3d()))
                    {
                        if (pMax.Equals(new Point3d()))
                        {
                            // On the layout itself, the paper space extents are the visible area.
                            pMin = db.Pextmin;
                            pMax = db.Pextmax;
                        }
                    }
                }
                else
                {
                    // we are in a paperspace viewport
                    if (pMin.Equals(new Point3d()))
                    {
                        if (pMax.Equals(new Point3d()))
                        {
                            // Inside a viewport the view shows model space, so the fallback uses
                            // the model extents.
                            pMin = db.Extmin;
                            pMax = db.Extmax;
                        }
                    }
                }
                using (Transaction tr = db.TransactionManager.StartTransaction())
                {
                    // Clearing the selection before setting the new one keeps only this object
                    // selected.
                    ed.SetImpliedSelection(new ObjectId[] { });
                    ed.SetImpliedSelection(new ObjectId[] { db.GetObjectId(false, handle, 0) });
                    using (ViewTableRecord view = ed.GetCurrentView())
                    {
                        Extents3d ext;
                        double ViewWinX;
                        double ViewWinY;
                        Matrix3d matWCS2DCS;
                        Point2d ptCentre;
                        double ViewRatio;

                        matWCS2DCS = Matrix3d.PlaneToWorld(view.ViewDirection);

                        matWCS2DCS = Matrix3d.Displacement(view.Target - Point3d.Origin) * matWCS2DCS;

                        matWCS2DCS = Matrix3d.Rotation(-view.ViewTwist, view.ViewDirection, view.Target) * matWCS2DCS;
                        if (pCenter.DistanceTo(Point3d.Origin) != 0)
                        {
                            //use center point
                            pMin = new Point3d(pCenter.X - (view.Width / 2.0), pCenter.Y - (view.Height / 2.0), 0.0);
                            pMax = new Point3d((view.Width / 2.0) + pCenter.X, (view.Height / 2.0) + pCenter.Y, 0.0);
                        }
                        // A temporary line between the two corners is used for its Bounds, which
                        // gives a proper min/max box even when pMin is not the lower-left corner.
                        using (Autodesk.AutoCAD.DatabaseServices.Line line = new Autodesk.AutoCAD.DatabaseServices.Line(pMin, pMax))
                        {
                            ext = new Extents3d(line.Bounds.Value.MinPoint, line.Bounds.Value.MaxPoint);
                        }
                        // Width over height of the current view. The window computed below is
                        // widened to match this ratio so the new view keeps the screen's
                        // proportions.
                        ViewRatio = view.Width / view.Height;
                        matWCS2DCS = matWCS2DCS.Inverse();
                        ext.TransformBy(matWCS2DCS);

                        if (pCenter.DistanceTo(Point3d.Origin) != 0)
                        {
                            ViewWinX = view.Width;
                            ViewWinY = view.Height;
                            // The centre is converted to view coordinates only when dFactor is 0;
                            // otherwise it is used as given in world X and Y.
                            if (dFactor == 0)
                            {
                                pCenter = pCenter.TransformBy(matWCS2DCS);
                            }
                            ptCentre = new Point2d(pCenter.X, pCenter.Y);
                        }
                        else
                        {
                            // Size and centre of the box in view coordinates. For example, DCS
                            // extents (0,0) to (100,20) give a window of 100 by 20 centred at
                            // (50,10).
                            ViewWinX = ext.MaxPoint.X - ext.MinPoint.X;
                            ViewWinY = ext.MaxPoint.Y - ext.MinPoint.Y;
                            ptCentre = new Point2d((ext.MaxPoint.X + ext.MinPoint.X) * 0.5, (ext.MaxPoint.Y + ext.MinPoint.Y) * 0.5);
                        }

                        // The height grows to fit a wide window to the view ratio. With a ratio of
                        // 1.5, a 100 by 20 window fails 100 > 30 no, it passes, so the height
                        // becomes 100 / 1.5, about 66.67.
                        if (ViewWinX > (ViewWinY * ViewRatio))
                        {
                            ViewWinY = ViewWinX / ViewRatio;
                        }

                        // Continuing that example with dFactor 1.75, the view becomes 116.67 high
                        // and 175 wide, centred at (50,10).
                        if (dFactor != 0)
                        {
                            //zoom to the exact entity
                            view.Height = (ViewWinY * dFactor);
                            view.Width = (ViewWinX * dFactor);
                        }
                        view.CenterPoint = ptCentre;
                        // The edited ViewTableRecord only takes effect once it is passed back to
                        // the editor.
                        ed.SetCurrentView(view);
                    }
                    tr.Commit();
                }
                // Regenerates the display so it is redrawn for the new view.
                ed.Regen();
            }
            #endregion public methods
        }
    }
}
