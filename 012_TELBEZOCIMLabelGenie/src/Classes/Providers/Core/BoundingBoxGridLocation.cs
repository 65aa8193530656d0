/*
 * Describes a label placement anchored to an object's bounding box, adding a grid size to the
 * point, elevation and export data that Location holds. The grid size is fixed at construction and
 * passed into every label marker this location builds.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using TELBEZO.CIM.LabelGenie.Classes.Providers.DataFormat;
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.CIM.LabelGenie.Enums;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.Core
{
    internal class BoundingBoxGridLocation : Location
    {
        private readonly double gridSize;

        public double GetGridSize() { return gridSize;  }

        /// <summary>
        /// The anchor point is always BoundingBox for this type, and elevation defaults to 0.0 when
        /// omitted.
        /// </summary>
        public BoundingBoxGridLocation(ObjectId objectId, 
            Point3d originalPoint, long originalTransactionId, 
            double gridSize, double elevation = 0.0) : 
            base(objectId, originalPoint, 
                originalTransactionId, AnchorPoint.BoundingBox, elevation)
        {
            this.gridSize = gridSize;
        }

        /// <summary>
        /// Builds the marker from the base class's point, elevation and export data, plus this
        /// instance's grid size.
        /// </summary>
        public override LabelMarker GetLabelMarker(ObjectId labelMarkerId, string trimmedCommandString)
        {
            return new LabelMarker(labelMarkerId, GetPoint(),
                GetGridSize(), GetElevation(), GetExportData(), trimmedCommandString);
        }
    }
}
