// Stand-in for Autodesk.Civil.DatabaseServices.PointDescriptionKey: one description key code and what it applies to matching points.
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices
{
    public partial class PointDescriptionKey : Autodesk.AutoCAD.DatabaseServices.DBObject
    {
        public string Code { get; set; } = string.Empty;
        public ObjectId StyleId { get; set; }
        public bool ApplyStyleId { get; set; }
        public ObjectId LabelStyleId { get; set; }
        public bool ApplyLabelStyleId { get; set; }
        public string Format { get; set; } = "$*";
        public ObjectId LayerId { get; set; }
        public bool ApplyLayerId { get; set; }
        public int ScaleParameter { get; set; }
        public bool ApplyScaleParameter { get; set; }
        public double FixedScaleFactor { get; set; } = 1.0;
        public bool ApplyFixedScaleFactor { get; set; }
        public bool ApplyDrawingScale { get; set; }
        public bool ApplyScaleXY { get; set; }
        public bool ApplyScaleZ { get; set; }
        public int MarkerRotationParameter { get; set; }
        public bool ApplyMarkerRotationParameter { get; set; }
        public double FixedMarkerRotation { get; set; }
        public bool ApplyFixedMarkerRotation { get; set; }
        public int LabelRotationParameter { get; set; }
        public bool ApplyLabelRotationParameter { get; set; }
        public double FixedLabelRotation { get; set; }
        public bool ApplyFixedLabelRotation { get; set; }
        public RotationDirType RotationDirection { get; set; }
    }
}
