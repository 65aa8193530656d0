// Stand-in for Autodesk.Civil.Settings.SettingsObjectLayerType: the kinds of Civil object with an object layer.
namespace Autodesk.Civil.Settings
{
    public enum SettingsObjectLayerType
    {
        Alignment = 0,
        AlignmentLabeling = 1,
        Annotation = 2,
        Breaklines = 3,
        ElevationLabel = 4,
        Feature = 5,
        FeatureGradingLines = 6,
        FeatureLine = 7,
        FeatureLines = 8,
        GenericNote = 9,
        Grading = 10,
        GradingLine = 11,
        LABEL = 12,
        LabelAlignment = 13,
        LabelGeneralSegment = 14,
        NoteLabel = 15,
        PipeLabelLayer = 16,
        Pipes = 17,
        Polyline = 18,
        Profile = 19,
        ProfileDepthLabel = 20,
        ProfileViews = 21,
        Roadway = 22,
        SectionViewGrading = 23,
        SectionViewLabel = 24,
        SectionViewLabeling = 25,
        SectionViewOffsetElevationLabel = 26,
        SpotElevation = 27,
        StructureLabelLayer = 28,
        Structures = 29,
        Surface = 30,
        SurfaceBoundary = 31,
        SurfaceContourLabel = 32,
        SurfaceLabeling = 33,
        TinSurfaceBreakline = 34,
        LABEL_FEATURE_SURF_SPOTELEV = 35
    }
}
