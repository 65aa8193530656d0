/*
 * Provides WPF and geometry helpers: an attached property that mirrors an observable column
 * collection into a DataGrid's Columns, conversions between AutoCAD 2D and 3D points, and a
 * winding-number test for whether a point lies inside a closed polygon. The column mirror copies
 * the collection once when the property is set, then replays each later add, move, remove, replace
 * or reset onto the grid. The polygon test walks every edge and sums the quarter turns of the
 * vertex quadrants around the test point. A line-intersection helper settles edges that jump to
 * the opposite quadrant.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Autodesk.AutoCAD.Geometry;

namespace TELBEZO.CIM.DataWizard
{
    public class DataGridColumnsBehavior
    {
        public static readonly DependencyProperty BindableColumnsProperty =
            DependencyProperty.RegisterAttached("BindableColumns", typeof(ObservableCollection<DataGridColumn>), typeof(DataGridColumnsBehavior), new UIPropertyMetadata(null, (sender, e) =>
            {
                DataGrid dataGrid = sender as DataGrid;
                ObservableCollection<DataGridColumn> columns = e.NewValue as ObservableCollection<DataGridColumn>;
                // Existing grid columns are dropped before copying, so the grid shows exactly the
                // bound collection; a null value leaves the grid empty.
                dataGrid.Columns.Clear();
                if (columns == null)
                    return;
                foreach (DataGridColumn column in columns)
                    dataGrid.Columns.Add(column);
                columns.CollectionChanged += (sender2, e2) =>
                {
                    // ObservableCollection.Clear raises Reset without NewItems, so in that case
                    // the grid simply ends up empty.
                    if (e2.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Reset)
                    {
                        dataGrid.Columns.Clear();
                        if (e2.NewItems != null)
                            foreach (DataGridColumn column in e2.NewItems)
                                dataGrid.Columns.Add(column);
                    }
                    else if (e2.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
                    {
                        // New columns are appended to the end of the grid's column list.
                        foreach (DataGridColumn column in e2.NewItems)
                            dataGrid.Columns.Add(column);
                    }
                    else if (e2.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Move)
                    {
                        dataGrid.Columns.Move(e2.OldStartingIndex, e2.NewStartingIndex);
                    }
                    else if (e2.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Remove)
                    {
                        foreach (DataGridColumn column in e2.OldItems)
                            dataGrid.Columns.Remove(column);
                    }
                    else if (e2.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Replace)
                    {
                        // Only the first new item is used, written at the changed index.
                        dataGrid.Columns[e2.NewStartingIndex] = e2.NewItems[0] as DataGridColumn;
                    }
                };
            }));
        public static void SetBindableColumns(DependencyObject element, ObservableCollection<DataGridColumn> value)
        {
            element.SetValue(BindableColumnsProperty, value);
        }

        public static ObservableCollection<DataGridColumn> GetBindableColumns(DependencyObject element)
        {
            return (ObservableCollection<DataGridColumn>)element.GetValue(BindableColumnsProperty);
        }
    }

    internal static class PointExtensions
    {
        /// <summary>
        /// Drops Z; ToPoint3d below places the point at Z = 0.
        /// </summary>
        internal static Point2d ToPoint2d(this Point3d p1)
        {
            return new Point2d(p1.X, p1.Y);
        }
        internal static Point3d ToPoint3d(this Point2d p1)
        {
            return new Point3d(p1.X, p1.Y, 0.0);
        }
    }

    internal static class PolygonFunctions
    {
        //This uses the Winding Number method to determine if the passed in point is inside of the polygon.
        //The polygon is made up of a Point2d list where each point is joined to the next one.
        //As it loops through it's points it will use the first point after arriving at the last one,
        //i.e.  Closing the polygon.
        internal static bool PointInPolygon(List<Point2d> polygon, Point2d checkPoint)
        {
            // Example: the square (0,0),(2,0),(2,2),(0,2) with check point (1,1) has quadrants
            // 2,3,0,1. The edge steps are +1, then -3 corrected to +1, then +1 and +1, so the
            // total is 4 and the point is inside. First throws on an empty list, so at least one
            // vertex is required.
            int quadrant = GetQuadrant(polygon.First(), checkPoint);
            int quadNext;
            int windingNumber = 0;
            {
                int quadDiff;
                int xyCount = polygon.Count();
                int loopCount = 0;
                while (loopCount < xyCount)
                {
                    Point2d point1 = polygon[loopCount];
                    // Wraps to index 0 on the last vertex so the closing edge is counted.
                    Point2d point2 = polygon[loopCount + 1 < xyCount ? loopCount + 1 : 0];
                    quadNext = GetQuadrant(point2, checkPoint);
                    quadDiff = quadNext - quadrant;
                    PointInPolygonWindowAdjustment(ref quadDiff, point1, point2, checkPoint);

                    windingNumber += quadDiff;
                    quadrant = quadNext;
                    loopCount += 1;
                }
            }
            // True only for exactly one full turn in either direction; a point outside the polygon
            // nets 0.
            return windingNumber == 4 || windingNumber == -4;
        }

        //See in which of the four quadrants around the check point a given point has landed.
        //The quadrants are numbered counter clockwise, starting with 0 at the upper right.
		private static int GetQuadrant(Point2d pointToCheck, Point2d checkPoint)
        {
            // Strict comparisons put points level with the check point's X into the left
            // quadrants, and points level with its Y into the lower ones.
            if (pointToCheck.X > checkPoint.X)
                return pointToCheck.Y > checkPoint.Y ? 0 : 3;
            else
                return pointToCheck.Y > checkPoint.Y ? 1 : 2;
        }

        /// <summary>
        /// Returns the X where the line through the two points crosses height y1; for (0,2),(2,0)
        /// and y1 = 1 it gives 2 - (-1)(-1) = 1. It is called only for opposite-quadrant edges,
        /// where one Y is above y1 and the other is not, so the divisor is never zero.
        /// </summary>
        private static double PointInPolygonXIntersectByY(Point2d point1, Point2d point2, double y1)
        {
            return point2.X - ((point2.Y - y1) *
                     ((point1.X - point2.X) / (point1.Y - point2.Y)));

        }
        private static void PointInPolygonWindowAdjustment(ref int quadDiff, Point2d point1, Point2d point2, Point2d checkPoint)
        {
            // A step of ±3 is a single quarter turn the other way across the 3/0 boundary, so it
            // becomes ∓1. A step of ±2 crosses diagonally and is negated when the edge meets the
            // check point's horizontal line to its right.
            switch (quadDiff)
            {
                case 3:
                    quadDiff = -1;
                    break;
                case -3:
                    quadDiff = 1;
                    break;
                default:
                    if (quadDiff == 2 || quadDiff == -2)
                    {
                        if (PointInPolygonXIntersectByY(point1, point2, checkPoint.Y) > checkPoint.X)
                            quadDiff = -quadDiff;
                    }
                    break;
            }
        }
    }
}
