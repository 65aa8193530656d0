/*
 * Holds the settings of one point description key as plain values, so that a table row can be
 * turned into them and then copied onto a drawing's key. Code identifies the key. Style, label
 * style and layer are held as object ids. Each Apply flag sits beside the value it governs.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil;

namespace TELBEZO.CIM.SurveyTemplateManager.Classes
{
    class CustomizedPointDescriptionKey
    {
        public RotationDirType RotationDirection { get; set; }
        public ObjectId StyleId { get; set; }
        public bool ApplyLabelStyleId { get; set; }
        public ObjectId LabelStyleId { get; set; }
        public string Format { get; set; }
        public bool ApplyLayerId { get; set; }
        public ObjectId LayerId { get; set; }
        public bool ApplyScaleParameter { get; set; }
        public int ScaleParameter { get; set; }
        public bool ApplyFixedScaleFactor { get; set; }
        public double FixedScaleFactor { get; set; }
        public bool ApplyDrawingScale { get; set; }
        public bool ApplyScaleXY { get; set; }
        public bool ApplyScaleZ { get; set; }
        public bool ApplyMarkerRotationParameter { get; set; }
        public int MarkerRotationParameter { get; set; }
        public bool ApplyFixedMarkerRotation { get; set; }
        public double FixedMarkerRotation { get; set; }
        public bool ApplyLabelRotationParameter { get; set; }
        public int LabelRotationParameter { get; set; }
        public bool ApplyFixedLabelRotation { get; set; }
        public double FixedLabelRotation { get; set; }
        public bool ApplyStyleId { get; set; }
        /// <summary>
        /// Code is the match key: key-set lookups and additions go by it, so two entries with the
        /// same Code end up on one drawing key.
        /// </summary>
        public string Code { get; set; }
    }
}
