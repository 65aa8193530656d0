/*
 * Wraps a closed feature line as an earthwork region. The selecting constructor reads the line
 * through the caller's transaction and, only when it is closed, fills the shared Region
 * properties: a name chosen by the user setting, layer and style text, points, subgrade depth,
 * area and centroid. It also keeps a copy of the line and that copy's points.
 * OverrideSubgradeDepth rewrites elevations on the live line and re-reads its points, while
 * GetBulgeAt finds arcs in the copy by plan position, so bulges can still be found after
 * elevations change. Clone moves the computed values into a new instance built with the
 * parameterless constructor.
 */
using System;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using TELBEZO.CIM.EarthworkProcessor.Enums;
using TELBEZO.CIM.EarthworkProcessor.Extensions;

namespace TELBEZO.CIM.EarthworkProcessor.Models
{
    class FeatureLineRegion : Region
    {
        #region Persist

        /// <summary>
        /// Live line that OverrideSubgradeDepth edits and GetPoint3ds reads; only the selecting
        /// constructor sets it, so it is null in instances made by Clone.
        /// </summary>
        private FeatureLine _featureLine;
        /// <summary>
        /// Copy taken at construction, before any elevation change, from which GetBulgeAt reads arc
        /// bulges by index.
        /// </summary>
        private FeatureLine _originalFeatureLine;
        /// <summary>
        /// Points of the copy, read once at construction; GetBulgeAt searches them by X and Y.
        /// </summary>
        private Point3dCollection _originalPoints;

        #endregion
        #region Constructors

        public FeatureLineRegion() { }

        public FeatureLineRegion(Transaction transaction, ObjectId selectedObject)
        {
            #region Get feature line and check if it is closed

            _featureLine = transaction.GetEntity<FeatureLine>(selectedObject);
            // An open line ends construction here with only IsClosed set, so Handle, names, points
            // and area keep their defaults.
            if (!_featureLine.Closed)
            {
                IsClosed = false;
                return;
            }

            #endregion

            Handle = selectedObject.Handle;
            IsClosed = true;

            #region Determine name of region
            // Any exception while reading the settings or the line is swallowed, which leaves Name
            // and DisplayName unassigned.
            try
            {
                var settings = UserSettings.GetFromUserConfig();
                // The stored setting is compared with the enum member's name as text; any other
                // value falls back to the object name, and a blank layer or name becomes
                // "Unknown".
                if (settings.EarthworkProcessorSettings.RegionNaming.Equals(RegionNaming.UseObjectLayer.ToString()))
                    Name = DisplayName = string.IsNullOrWhiteSpace(_featureLine.Layer) ? "Unknown" : _featureLine.Layer;
                else
                    Name = DisplayName = string.IsNullOrWhiteSpace(_featureLine.Name) ? "Unknown" : _featureLine.Name;
            }
            catch { }
            #endregion

            #region Initialize layer-related properties
            if (_featureLine.LayerId != ObjectId.Null)
            {
                var layer = transaction.GetEntity<LayerTableRecord>(_featureLine.LayerId);
                LayerName = layer.Name;
                LayerDescription = layer.Description;
            }

            #endregion
            #region Initialize style-related properties
            if (_featureLine.StyleId != ObjectId.Null)
            {
                var style = transaction.GetEntity<StyleBase>(_featureLine.StyleId);
                StyleName = style.Name;
                StyleDescription = style.Description;
            }

            #endregion
            #region Set initial properties

            // The copy is taken before any elevation change, so GetBulgeAt can look up bulges in
            // geometry that OverrideSubgradeDepth never edits.
            _originalFeatureLine = _featureLine.Clone() as FeatureLine;
            _originalPoints = _originalFeatureLine.GetPoints(FeatureLinePointType.AllPoints);
            Point3DCollection = GetPoint3ds();
            // Computed from the points just read, so it has to follow the Point3DCollection
            // assignment.
            SubgradeDepth = GetRegionSubgradeDepth(Point3DCollection);
            Area = _featureLine.Area;
            Centroid = _featureLine.GeometricExtents.CenterPoint();

            #endregion
        }
        #endregion
        #region Implemented Abstract Methods

        /// <summary>
        /// With zeroPrism, Cut, Fill, Net and StrippingVolume become zero while factors, depths and
        /// geometry are kept; IsClosed and the private line fields are not carried over.
        /// </summary>
        internal override Models.Region Clone(bool zeroPrism)
        {
            return new FeatureLineRegion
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
                Cut = zeroPrism ? 0.0 : Cut,
                Fill = zeroPrism ? 0.0 : Fill,
                Net = zeroPrism ? 0.0 : Net,
                StrippingDepth = StrippingDepth,
                StrippingVolume = zeroPrism ? 0.0 : StrippingVolume,
                IncludeLabel = IncludeLabel,
                IncludeShade = IncludeShade,
                Area = Area,
                Centroid = Centroid,
                Points = Points,
                Point3DCollection = Point3DCollection,
            };
        }

        internal override void OverrideSubgradeDepth(double newSubgradeDepth)
        {
            // The bound is Count - 1 of the collection read before this call: with five points,
            // indices 0 to 3 receive the new elevation.
            for (var i = 0; i < Point3DCollection.Count - 1; i++)
            {
                _featureLine.SetPointElevation(i, newSubgradeDepth);
            }
            // The points are read again so that Point3DCollection carries the new elevations.
            Point3DCollection = GetPoint3ds();
        }

        internal override FilterCriteria GetFilterCriteria(Transaction transaction, ObjectId ObjectID)
        {
            using (var layer = transaction.GetEntity<LayerTableRecord>(_featureLine.LayerId))
            {
                string site = null;
                // A line that is not on a site leaves Site null.
                if (!_featureLine.SiteId.IsNull)
                {
                    using (var s = transaction.GetEntity<Site>(_featureLine.SiteId))
                    {
                        site = s.Name;
                    }
                }

                return new FilterCriteria(layer)
                {
                    ObjectName = _featureLine.Name,
                    ObjectStyle = _featureLine.StyleName,
                    Site = site,
                };
            }
        }
        #endregion

        #region Class Methods
        internal Point3dCollection GetPoint3ds()
        {
            return _featureLine.GetPoints(FeatureLinePointType.AllPoints);
        }
        /// <summary>
        /// Matches the current point to the original geometry by exact plan (X, Y) coordinates; NaN
        /// when no match is found or the lookup throws.
        /// </summary>
        internal override double GetBulgeAt(int ptIndex)
        {
            try
            {
                var pt = Point3DCollection[ptIndex];
                var i = -1;
                for (var j = 0; j < _originalPoints.Count; j++)
                {
                    // Only X and Y are compared, so a point lowered from (10, 20, 3) to (10, 20,
                    // 1) still matches its original. The loop stops at the first match, so a
                    // repeated plan position resolves to the lower index.
                    if (_originalPoints[j].X == pt.X && _originalPoints[j].Y == pt.Y)
                    {
                        i = j;
                        break;
                    }
                }
                if (i != -1)
                {
                    // The index found in the copy's points selects the bulge in the copy, not in
                    // the edited line.
                    return _originalFeatureLine.GetBulge(i);
                }
            }
            catch { return Double.NaN; }

            return Double.NaN;
        }
        #endregion
    }
}
