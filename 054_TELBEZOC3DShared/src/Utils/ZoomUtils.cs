/*
 * Zooms the current document's editor view onto a drawing object found by its handle, or onto a
 * given pair of corner points, by way of two public entry points. Both run getDefaultExtents,
 * which swaps an all-origin box for the drawing extents, and then zoomExtents, which maps the box
 * into display coordinates and sets the view. ZoomObject also makes the object the pickfirst
 * selection before it zooms. All state is read through Common.m_oDoc and Common.m_oEditor.
 */
using System;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.ApplicationServices.Core;
using DbApp = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;

using TELBEZO.C3D.Shared;

namespace TELBEZO.C3D.Shared.Utils
{
    public class ZoomUtils
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ZoomObject(Handle handle, double dFactor = 1.75, Point3d pCenter = default)
        {
            // The handle is looked up with createIfMissing false, so an unknown handle yields
            // ObjectId.Null, which is rejected below.
            ObjectId objectId = Common.m_oDoc.Database.GetObjectId(false, handle, 0);
            if (objectId == ObjectId.Null || objectId.IsEffectivelyErased || objectId.IsErased || !objectId.IsValid)
            {
                throw new Exception("Handle corresponds to an invalid object");
            }

            Point3d min = Point3d.Origin;
            Point3d max = Point3d.Origin;
            // If the object can't be opened as an Entity or has no extents, the exception is
            // swallowed and min and max stay at the origin. getDefaultExtents then replaces them
            // with the drawing extents.
            try
            {
                using (Transaction tr = Common.m_oDoc.Database.TransactionManager.StartTransaction())
                {
                    Entity entity = tr.GetObject(objectId, OpenMode.ForRead) as Entity;
                    min = entity.GeometricExtents.MinPoint;
                    max = entity.GeometricExtents.MaxPoint;
                    tr.Commit();
                }
            }
            catch { }
            getDefaultExtents(ref min, ref max);
            changeImpliedSelection(objectId);
            zoomExtents(min, max, dFactor, pCenter);
        }

        /// <summary>
        /// Execute a zoom extents to the given points
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ZoomExtents(Point3d pMin, Point3d pMax, double dFactor = 1.75, Point3d pCenter = default)
        {
            getDefaultExtents(ref pMin, ref pMax);
            zoomExtents(pMin, pMax, dFactor, pCenter);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void getDefaultExtents(ref Point3d min, ref Point3d max)
        {
            // CVPORT 1 is the paper space viewport of a layout, so that branch uses paper space
            // extents. Model space and a floating viewport both use Extmin and Extmax.
            int cVar = Convert.ToInt32(DbApp.GetSystemVariable("CVPORT"));
            if (Common.m_oDoc.Database.TileMode)
            {
                // Only a box with both corners exactly at the origin counts as unset; a box with
                // just one corner at the origin is kept as given.
                if (min.Equals(new Point3d()) && max.Equals(new Point3d()))
                {
                    min = Common.m_oDoc.Database.Extmin;
                    max = Common.m_oDoc.Database.Extmax;
                }
            }
            else if (cVar == 1)
            {
                if (min.Equals(new Point3d()) && max.Equals(new Point3d()))
                {
                    min = Common.m_oDoc.Database.Pextmin;
                    max = Common.m_oDoc.Database.Pextmax;
                }
            }
            else
            {
                if (min.Equals(new Point3d()) && max.Equals(new Point3d()))
                {
                    min = Common.m_oDoc.Database.Extmin;
                    max = Common.m_oDoc.Database.Extmax;
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void zoomExtents(Point3d min, Point3d max, double dFactor = 1.75, Point3d pCenter = default)
        {
            // A zero or negative factor becomes 1, so the view then fits the box with no extra
            // margin.
            if (dFactor <= 0)
                dFactor = 1;

            using (Transaction tr = Common.m_oDoc.Database.TransactionManager.StartTransaction())
            {
                using (ViewTableRecord curView = Common.m_oEditor.GetCurrentView())
                {
                    Extents3d extents;

                    // Transform the extents of the targeted objects to the current view
                    // This involves figuring out the bounding box of the targeted objects in the current view
                    Matrix3d matWCS2DCS;
                    // These three steps build the display-to-world transform from the view
                    // direction, target and twist. It is inverted further down so the box can be
                    // moved into display coordinates.
                    matWCS2DCS = Matrix3d.PlaneToWorld(curView.ViewDirection);
                    matWCS2DCS = Matrix3d.Displacement(curView.Target - Point3d.Origin) * matWCS2DCS;
                    matWCS2DCS = Matrix3d.Rotation(-curView.ViewTwist, curView.ViewDirection, curView.Target) * matWCS2DCS;

                    // A pCenter at the origin means no center was given; otherwise the box becomes
                    // one current-view-sized rectangle around pCenter.
                    if (pCenter.DistanceTo(Point3d.Origin) != 0)
                    {
                        min = new Point3d(pCenter.X - curView.Width / 2, pCenter.Y - curView.Height / 2, 0);
                        max = new Point3d(curView.Width / 2 + pCenter.X, curView.Height / 2 + pCenter.Y, 0);
                    }

                    // The line's bounds give a box whose corners are sorted per axis. For example,
                    // corners (10,0) and (0,5) become the box (0,0) to (10,5).
                    using (Line tmpline = new Line(min, max))
                    {
                        extents = new Extents3d(tmpline.Bounds.Value.MinPoint, tmpline.Bounds.Value.MaxPoint);
                    }

                    double viewRatio;
                    viewRatio = curView.Width / curView.Height;

                    matWCS2DCS = matWCS2DCS.Inverse();
                    extents.TransformBy(matWCS2DCS);

                    double width;
                    double height;
                    Point2d newCenter;

                    // With a center given, the view keeps its current size before the factor is
                    // applied, and pCenter's X and Y become the new center as given.
                    if (pCenter.DistanceTo(Point3d.Origin) != 0)
                    {
                        width = curView.Width;
                        height = curView.Height;

                        if (dFactor == 0)
                            pCenter = pCenter.TransformBy(matWCS2DCS);

                        newCenter = new Point2d(pCenter.X, pCenter.Y);
                    }
                    else
                    {
                        // The view size and center come from the box after it is moved into
                        // display coordinates.
                        width = extents.MaxPoint.X - extents.MinPoint.X;
                        height = extents.MaxPoint.Y - extents.MinPoint.Y;
                        newCenter = new Point2d((extents.MaxPoint.X + extents.MinPoint.X) * 0.5,
                                                      (extents.MaxPoint.Y + extents.MinPoint.Y) * 0.5);
                    }
                    // Check to see if the new width fits in current window
                    if (width > (height * viewRatio))
                        height = width / viewRatio;
                    if (dFactor != 0)
                    {
                        curView.Height = height * dFactor;
                        curView.Width = width * dFactor;
                    }
                    curView.CenterPoint = newCenter;

                    // Set the current view
                    Common.m_oEditor.SetCurrentView(curView);
                }
                tr.Commit();
            }
        }
    
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void changeImpliedSelection(ObjectId objectId)
        {
            // The pickfirst set is emptied first and then set to just this object.
            Common.m_oEditor.SetImpliedSelection(new ObjectId[0]);
            Common.m_oEditor.SetImpliedSelection(new ObjectId[] { objectId });
        }
    }
}
