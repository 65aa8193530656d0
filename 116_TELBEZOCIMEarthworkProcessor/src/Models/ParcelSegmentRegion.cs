/*
 * Wraps a closed parcel segment as an earthwork region. The selecting constructor reads the
 * segment through the caller's transaction and, only when it is closed, fills the shared Region
 * properties: a name chosen by the user setting, layer and style text, sampled points, subgrade
 * depth, area and centroid. Points come from stepping the segment's curve parameter in whole
 * units, and a bulge of zero is reported for every point. Clone copies the computed values into a
 * parameterless instance.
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
    class ParcelSegmentRegion : Region
    {
        #region Persist

        /// <summary>
        /// Segment read by the selecting constructor; it is null in instances made by Clone or by
        /// the parameterless constructor.
        /// </summary>
        private ParcelSegment _parcelSegment;

        #endregion
        #region Constructors

        public ParcelSegmentRegion() { }

        public ParcelSegmentRegion(Transaction transaction, ObjectId selectedObject)
        {

            _parcelSegment = transaction.GetEntity<ParcelSegment>(selectedObject);
            // An open segment returns here with only IsClosed set; the other properties keep their
            // defaults.
            if (!_parcelSegment.Closed)
            {
                IsClosed = false;
                return;
            }
            Handle = selectedObject.Handle;
            IsClosed = true;

            #region Determine name of region

            // Any exception while reading the settings or the segment is swallowed, which leaves
            // Name and DisplayName unassigned; a blank layer or name becomes "Unknown".
            try
            {
                var settings = UserSettings.GetFromUserConfig();
                if (settings.EarthworkProcessorSettings.RegionNaming.Equals(RegionNaming.UseObjectLayer.ToString()))
                    Name = DisplayName = string.IsNullOrWhiteSpace(_parcelSegment.Layer) ? "Unknown" : _parcelSegment.Layer;
                else
                    Name = DisplayName = string.IsNullOrWhiteSpace(_parcelSegment.Name) ? "Unknown" : _parcelSegment.Name;
            }
            catch { }

            #endregion

            #region Initialize layer-related properties


            if (_parcelSegment.LayerId != ObjectId.Null)
            {
                var layer = transaction.GetEntity<LayerTableRecord>(_parcelSegment.LayerId);
                LayerName = layer.Name;
                LayerDescription = layer.Description;
            }

            #endregion

            #region Initialize style-related properties
            // Style text is filled only when the segment has a style id; otherwise StyleName and
            // StyleDescription stay unset.
            if (_parcelSegment.StyleId != ObjectId.Null)
            {
                var style = transaction.GetEntity<StyleBase>(_parcelSegment.StyleId);
                StyleName = style.Name;
                StyleDescription = style.Description;
            }
            #endregion

            #region Set initial properties

            Point3DCollection = GetPoint3ds();
            // Computed from the points sampled on the line above, so the order of these two lines
            // matters.
            SubgradeDepth = GetRegionSubgradeDepth(Point3DCollection);
            Area = _parcelSegment.Area;
            Centroid = _parcelSegment.GeometricExtents.CenterPoint();

            #endregion

        }
        #endregion
        #region Implemented Abstract Methods

        /// <summary>
        /// With zeroPrism, the volume values Cut, Fill, Net and StrippingVolume become zero;
        /// IsClosed and the segment field are not copied.
        /// </summary>
        internal override Models.Region Clone(bool zeroPrism)
        {
            return new ParcelSegmentRegion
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

        /// <summary>
        /// Both the segment and Point3DCollection stay as they are.
        /// </summary>
        internal override void OverrideSubgradeDepth(double newSubgradeDepth)
        {
        }

        internal override FilterCriteria GetFilterCriteria(Transaction transaction, ObjectId ObjectID)
        {
            // The criteria carry only layer data; no object name, style or site is set here.
            using (var layer = transaction.GetEntity<LayerTableRecord>(_parcelSegment.LayerId))
            {
                return new FilterCriteria(layer);
            }
        }
        #endregion

        #region Class Methods
        internal Point3dCollection GetPoint3ds()
        {
            var points = new Point3dCollection();
            // Samples StartParam, StartParam + 1 and so on up to EndParam inclusive: parameters 0
            // to 4 give five points, and with a fractional end the sampling stops at the last
            // whole step at or below it.
            for (double i = _parcelSegment.StartParam; i <= _parcelSegment.EndParam; i++)
            {
                points.Add(_parcelSegment.GetPointAtParameter(i));

            }
            return points;
        }
        internal override double GetBulgeAt(int ptIndex)
        {
            // Every index reports zero, so no arc is given for any sampled point.
            return 0.00;
        }
        #endregion
    }
}
