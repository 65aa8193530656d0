/*
 * Wraps a closed lightweight polyline as an earthwork region. The selecting constructor reads it
 * through the caller's transaction and, only when it is closed, sets the handle, a layer-based
 * name if the user setting asks for one, layer text, the vertex list, subgrade depth, area and
 * centroid; it fills no style properties. OverrideSubgradeDepth writes a new elevation in its own
 * transaction on the active document and then reads the vertices again. Bulges are read directly
 * from the polyline.
 */
using System;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using TELBEZO.CIM.EarthworkProcessor.Enums;
using TELBEZO.CIM.EarthworkProcessor.Extensions;

namespace TELBEZO.CIM.EarthworkProcessor.Models
{
    class PolylineRegion : Region
    {
        #region Persist

        /// <summary>
        /// Polyline read by the selecting constructor; it is null in instances made by Clone, so
        /// methods that use it need a constructed region.
        /// </summary>
        private Polyline _polyline;

        #endregion

        #region Constructors

        public PolylineRegion() { }

        public PolylineRegion(Transaction transaction, ObjectId selectedObject)
        {
            _polyline = transaction.GetEntity<Polyline>(selectedObject);
            // An open polyline returns here with only IsClosed set.
            if (!_polyline.Closed)
            {
                IsClosed = false;
                return;
            }
            Handle = selectedObject.Handle;
            IsClosed = true;
            #region Determine name of region

            try
            {
                var settings = UserSettings.GetFromUserConfig();
                // Only the layer option assigns Name and DisplayName; under any other setting, or
                // if reading fails, this constructor does not set them.
                if (settings.EarthworkProcessorSettings.RegionNaming.Equals(RegionNaming.UseObjectLayer.ToString()))
                    Name = DisplayName = string.IsNullOrWhiteSpace(_polyline.Layer) ? "Unknown" : _polyline.Layer;
            }
            catch { }

            #endregion

            #region Initialize layer-related properties


            if (_polyline.LayerId != ObjectId.Null)
            {
                var layer = transaction.GetEntity<LayerTableRecord>(_polyline.LayerId);
                LayerName = layer.Name;
                LayerDescription = layer.Description;
            }

            #endregion

            #region Set initial properties

            Point3DCollection = GetPoint3ds();
            SubgradeDepth = GetRegionSubgradeDepth(Point3DCollection);
            Area = _polyline.Area;
            Centroid = _polyline.GeometricExtents.CenterPoint();

            #endregion

        }
        #endregion

        #region Implemented Abstract Methods

        internal override Models.Region Clone(bool zeroPrism)
        {
            return new PolylineRegion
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
            // The separate transaction on the active document commits the write on its own, apart
            // from the transaction that built this region.
            using (var transaction = EarthworkProcessor.GetActiveDocument().Database.TransactionManager.StartTransaction())
            {
                var polyline = transaction.GetEntity<Polyline>(_polyline.ObjectId, OpenMode.ForWrite);
                // A lightweight polyline has a single elevation for all its vertices, so this one
                // assignment moves the whole outline to the new depth.
                polyline.Elevation = newSubgradeDepth;
                transaction.Commit();
            }
            // The vertices are read after the commit so that Point3DCollection carries the new Z.
            Point3DCollection = GetPoint3ds();
        }

        internal override FilterCriteria GetFilterCriteria(Transaction transaction, ObjectId ObjectID)
        {
            // The criteria carry only layer data.
            using (var layer = transaction.GetEntity<LayerTableRecord>(_polyline.LayerId))
            {
                return new FilterCriteria(layer);
            }
        }

        #endregion

        #region Class Methods
        internal Point3dCollection GetPoint3ds()
        {
            var points = new Point3dCollection();
            for (var i = 0; i < _polyline.NumberOfVertices; i++)
            {
                points.Add(_polyline.GetPoint3dAt(i));

            }
            // The start point is repeated to close the ring: four vertices give five points, and
            // the last one equals the first.
            points.Add(_polyline.StartPoint);
            return points;
        }
        internal override double GetBulgeAt(int ptIndex)
        {
            // The index goes straight to the polyline, so it counts vertices in the same order
            // that GetPoint3ds lists them.
            return _polyline.GetBulgeAt(ptIndex);
        }
        #endregion
    }
}
