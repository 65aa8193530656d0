// Stand-in for Autodesk.Civil.DatabaseServices.Styles.BaseLabelSetItem: one label of a label set, its label style,
// the kind of label that style makes (from the label style collection the style is in) and, for point labels, which
// points are labeled (by the point type's value).
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Newtonsoft.Json;

namespace Autodesk.Civil.DatabaseServices.Styles
{
    public abstract class BaseLabelSetItem
    {
        private static readonly Dictionary<string, LabelStyleType> KindOfCollection = new Dictionary<string, LabelStyleType>
        {
            { "AlignmentLabelStyles.MajorStationLabelStyles", LabelStyleType.AlignmentMajorStation },
            { "AlignmentLabelStyles.MinorStationLabelStyles", LabelStyleType.AlignmentMinorStation },
            { "AlignmentLabelStyles.GeometryPointLabelStyles", LabelStyleType.AlignmentGeometryPoint },
            { "AlignmentLabelStyles.StationEquationLabelStyles", LabelStyleType.AlignmentStationEquation },
            { "AlignmentLabelStyles.DesignSpeedLabelStyles", LabelStyleType.AlignmentDesignSpeed },
            { "AlignmentLabelStyles.CantCriticalPointsLabelStyles", LabelStyleType.AlignmentCantCriticalPoint },
            { "AlignmentLabelStyles.SuperelevationCriticalPointsLabelStyles", LabelStyleType.AlignmentSuperelevationCriticalPoint },
            { "AlignmentLabelStyles.VerticalGeometryPointLabelStyles", LabelStyleType.AlignmentProfileGeometryPoint },
            { "AlignmentLabelStyles.LineLabelStyles", LabelStyleType.AlignmentLine },
            { "AlignmentLabelStyles.CurveLabelStyles", LabelStyleType.AlignmentCurve },
            { "ProfileLabelStyles.LineLabelStyles", LabelStyleType.ProfileLine },
            { "ProfileLabelStyles.CurveLabelStyles", LabelStyleType.ProfileCurve },
            { "ProfileLabelStyles.HorizontalGeometryPointLabelStyles", LabelStyleType.ProfileHorizontalGeometryPoint },
            { "ProfileLabelStyles.MajorStationLabelStyles", LabelStyleType.ProfileMajorStation },
            { "ProfileLabelStyles.MinorStationLabelStyles", LabelStyleType.ProfileMinorStation },
            { "ProfileLabelStyles.GradeBreakLabelStyles", LabelStyleType.ProfileGradeBreak }
        };

        public LabelStyleType LabelStyleType { get; set; }
        public ObjectId LabelStyleId { get; set; }

        [JsonProperty] internal Dictionary<int, bool> LabeledPoints = new Dictionary<int, bool>();

        /// <summary>The kind of label a style of this collection makes; a style in no label style collection makes none.</summary>
        internal static LabelStyleType KindOf(ObjectId labelStyleId)
        {
            var style = labelStyleId.GetObject(OpenMode.ForRead) as StyleBase;
            string key = style == null ? null : KindOfCollection.Keys.FirstOrDefault(k => style.Collection.EndsWith(k, StringComparison.Ordinal));
            if (key == null) throw new ArgumentException("The style is no label style of an alignment or profile label set.");
            return KindOfCollection[key];
        }

        private Dictionary<T, bool> Points<T>() => LabeledPoints.ToDictionary(p => (T)Enum.ToObject(typeof(T), p.Key), p => p.Value);

        private void SetPoints<T>(Dictionary<T, bool> points) => LabeledPoints = points.ToDictionary(p => Convert.ToInt32(p.Key), p => p.Value);

        public Dictionary<AlignmentPointType, bool> GetLabeledAlignmentGeometryPoints() => Points<AlignmentPointType>();
        public void SetLabeledAlignmentGeometryPoints(Dictionary<AlignmentPointType, bool> points) => SetPoints(points);
        public Dictionary<ProfilePointType, bool> GetLabeledProfileGeometryPoints() => Points<ProfilePointType>();
        public void SetLabeledProfileGeometryPoints(Dictionary<ProfilePointType, bool> points) => SetPoints(points);
        public Dictionary<SuperelevationPointType, bool> GetLabeledSuperelevationCriticalPoints() => Points<SuperelevationPointType>();
        public void SetLabeledSuperelevationCriticalPoints(Dictionary<SuperelevationPointType, bool> points) => SetPoints(points);
    }
}
