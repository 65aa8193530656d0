/*
 * Holds point description key settings as plain mutable properties with no logic: style, label
 * style and layer object IDs, scale, rotation and elevation values, a format and a code, most of
 * them beside a boolean Apply flag.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil;

namespace TELBEZO.CIM.SurveyTemplateManager.Classes
{
    internal class CustomizedPointDescriptionKey
    {
        public RotationDirType RotationDirection { get; set; }

        public ObjectId StyleId { get; set; }

        public bool ApplyStyleId { get; set; }

        public ObjectId LabelStyleId { get; set; }

        public string Format { get; set; }

        public bool ApplyLabelStyleId { get; set; }

        public ObjectId LayerId { get; set; }

        public bool ApplyScaleParameter { get; set; }

        public int ScaleParameter { get; set; }

        public bool ApplyFixedScale { get; set; }

        public double FixedScale { get; set; }

        /// <summary>
        /// ApplyScaleXY and ApplyScaleZ are flags with no value property of their own.
        /// </summary>
        public bool ApplyScaleXY { get; set; }

        public bool ApplyScaleZ { get; set; }

        public bool ApplyRotationParameter { get; set; }

        public int RotationParameter { get; set; }

        public bool ApplyFixedRotation { get; set; }

        public double FixedRotation { get; set; }

        public bool ApplyElevationParameter { get; set; }

        public int ElevationParameter { get; set; }

        public bool ApplyFixedElevation { get; set; }

        public double FixedElevation { get; set; }

        public bool ApplyLayerId { get; set; }

        /// <summary>
        /// Code has no Apply flag.
        /// </summary>
        public string Code { get; set; }
    }
}
