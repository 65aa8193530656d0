/*
 * Adapts a Civil 3D survey figure to the Region model so it can be named, filtered, labelled and
 * have its elevations overridden. The transaction constructor opens the figure and, only when the
 * figure is closed, fills in identity, layer, style, elevation points, subgrade depth, area and
 * centroid. The opened figure is kept in _surveyFigure for OverrideSubgradeDepth,
 * GetFilterCriteria, GetBulgeAt and GetPointOnSideOfLine. Those methods therefore need an instance
 * built from a transaction, not one from Clone or the empty constructor.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using TELBEZO.CIM.EarthworkProcessor.Enums;
using TELBEZO.CIM.EarthworkProcessor.Extensions;

namespace TELBEZO.CIM.EarthworkProcessor.Models
{
    /// <summary>
    ///     Survey Figure will be treated as Region.
    /// </summary>
    internal class SurveyFiguresRegion : Region
    {
        /// <summary>
        /// Opened for read by the transaction constructor, and null in instances made by Clone or
        /// the empty constructor.
        /// </summary>
        private SurveyFigure _surveyFigure;
        public SurveyFiguresRegion()
        {
        }

        public SurveyFiguresRegion(Transaction transaction, ObjectId objectId)
        {
            _surveyFigure = transaction.GetObject<SurveyFigure>(objectId, OpenMode.ForRead);
            // An open figure returns at once, leaving Handle, names, points and area unset.
            if (!_surveyFigure.Closed)
            {
                IsClosed = false;
                return;
            }

            Handle = objectId.Handle;
            IsClosed = true;

            try
            {
                // The setting is compared as text with the enum name. UseObjectLayer takes the
                // layer name, and anything else takes the figure name, with a blank value becoming
                // empty.
                var regionNamingType = UserSettings.GetInstance().EarthworkProcessorSettings.RegionNaming;
                if (regionNamingType.Equals(RegionNaming.UseObjectLayer.ToString()))
                    Name = DisplayName = string.IsNullOrWhiteSpace(_surveyFigure.Layer) ? "" : _surveyFigure.Layer;
                else
                    Name = DisplayName = string.IsNullOrWhiteSpace(_surveyFigure.Name) ? "" : _surveyFigure.Name;
            }
            catch
            {
                // Ignored, because user can close the Document While Processing
            }

            // Null layer or style ids skip their lookups and leave those properties unset.
            if (_surveyFigure.LayerId != ObjectId.Null)
            {
                var layerTableRecord = transaction.GetObject<LayerTableRecord>(_surveyFigure.LayerId, OpenMode.ForRead); 
                LayerName = layerTableRecord.Name;
                LayerDescription = layerTableRecord.Description;
            }

            if (_surveyFigure.StyleId != ObjectId.Null)
            {
                var styleBase = transaction.GetObject<StyleBase>(_surveyFigure.StyleId, OpenMode.ForRead);
                StyleName = styleBase.Name;
                StyleDescription = styleBase.Description;
            }

            Point3DCollection = GetSurveyPoly3DCollection();
            // Depth is computed from the points just read, so Point3DCollection must be assigned
            // first.
            SubgradeDepth = GetRegionSubgradeDepth(Point3DCollection);
            Area = _surveyFigure.Area;
            // This is the centre of the bounding box, not the area centroid. For an L-shaped
            // figure it can fall outside the shape.
            Centroid = _surveyFigure.GeometricExtents.GetMidPoint();
        }

        /// <summary>
        /// When delimited is true, the Cut, Fill, Net and StrippingVolume texts are blanked while
        /// factors and depths are kept. The clone shares the same Point3DCollection object and has
        /// no _surveyFigure.
        /// </summary>
        internal override Region Clone(bool delimited)
        {
            return new SurveyFiguresRegion
            {
                Handle = Handle,
                Name = Name,
                DisplayName = DisplayName,
                LayerName = LayerName,
                LayerDescription = LayerDescription,
                StyleName = StyleName,
                StyleDescription = StyleDescription,
                SubgradeDepth = SubgradeDepth,
                CutFactor = CutFactor,
                FillFactor = FillFactor,
                Cut = delimited ? "" : Cut,
                Fill = delimited ? "" : Fill,
                Net = delimited ? "" : Net,
                StrippingDepth = StrippingDepth,
                StrippingVolume = delimited ? "" : StrippingVolume,
                IncludeLabel = IncludeLabel,
                IncludeShade = IncludeShade,
                Area = Area,
                Centroid = Centroid,
                Points = this.Points,
                Point3DCollection = Point3DCollection
            };
        }

        internal override void OverrideSubgradeDepth(double value)
        {
            // Indices run from 0 to Count−2. For example, five collected points set elevations at
            // indices 0 to 3. The collection is re-read afterwards so it reflects the new
            // elevations.
            for (var i = 0; i < Point3DCollection.Count - 1; i++)
                _surveyFigure.SetPointElevation(i, value);
            Point3DCollection = GetSurveyPoly3DCollection();
        }

        internal override FilterCriteria GetFilterCriteria(Transaction transaction, ObjectId objectId)
        {
            // Criteria combine the layer record with the figure's name, its style name and its
            // site name. The site name stays null when the figure has no site.
            using (var layouTableRecord = transaction.GetObject<LayerTableRecord>(_surveyFigure.LayerId, OpenMode.ForRead))
            {
                string siteName = null;
                if (!_surveyFigure.SiteId.IsNull)
                {
                    using (var site = transaction.GetObject<Site>(_surveyFigure.SiteId, OpenMode.ForRead))
                        siteName = site.Name;
                }

                return new FilterCriteria(layouTableRecord)
                {
                    ObjectName = _surveyFigure.Name,
                    ObjectStyle = _surveyFigure.StyleName,
                    Site = siteName
                };
            }
        }

        private Point3dCollection GetSurveyPoly3DCollection()
        {
            // Only elevation points are collected, so Point3DCollection indices follow those
            // points.
            return _surveyFigure.GetPoints(FeatureLinePointType.ElevationPoint);
        }

        internal override double GetBulgeAt(int index)
        {
            return _surveyFigure.GetBulge(index);
        }

        /// <summary>
        /// Walks from the first segment, trying each vertex parameter i and then the segment
        /// midpoint i+0.5, and stops at the first point FindPointToSide accepts. With four points
        /// it tries parameters 0, 0.5, 1, 1.5, 2 and 2.5. If none is accepted, the method returns
        /// false and offsetPt stays at the origin.
        /// </summary>
        internal override bool GetPointOnSideOfLine(OffsetDirection side, out Point3d offsetPt)
        {
            bool done = false;
            offsetPt = Point3d.Origin;
            // The polygon used for the side tests is disposed once the search ends.
            using (MPolygon mPoly = CreateMPolygon())
            {
                for (int i = 0; i <= Point3DCollection.Count - 2 && !done; i++)
                {
                    Point3d pt = _surveyFigure.GetPointAtParameter(i);
                    done = FindPointToSide(mPoly, pt, _surveyFigure.GetFirstDerivative(pt), side, out offsetPt);
                    if (!done)
                    {
                        Point3d halfPt = _surveyFigure.GetPointAtParameter(i + 0.5);
                        done = FindPointToSide(mPoly, halfPt, _surveyFigure.GetFirstDerivative(halfPt), side, out offsetPt);
                    }
                }
            }
            return done;
        }
    }
}
