// Stand-in for Autodesk.Civil.DatabaseServices.Styles.LabelStyleType: the kinds of label a label set holds.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public enum LabelStyleType
    {
        AlignmentMajorStation,
        AlignmentMinorStation,
        AlignmentGeometryPoint,
        AlignmentStationEquation,
        AlignmentDesignSpeed,
        AlignmentCantCriticalPoint,
        AlignmentSuperelevationCriticalPoint,
        AlignmentProfileGeometryPoint,
        AlignmentLine,
        AlignmentCurve,
        ProfileLine,
        ProfileCurve,
        ProfileSagCurve,
        ProfileCrestCurve,
        ProfileHorizontalGeometryPoint,
        ProfileMajorStation,
        ProfileMinorStation,
        ProfileGradeBreak
    }
}
