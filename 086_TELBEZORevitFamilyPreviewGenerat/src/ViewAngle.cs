/*
 * Fourteen view angles plus None at zero: eight 3D corner views, four elevations, and floor and
 * ceiling plan views.
 */
namespace TELBEZO.Revit.FamilyPreviewGeneratorData {
    public enum ViewAngle
    {
        None = 0,
        /// <summary>
        /// Corner values 1 to 8 vary left/right fastest, then front/back, then top/bottom; for
        /// example, 7 is left, back, bottom.
        /// </summary>
        ThreeD_LeftFrontTop = 1,
        ThreeD_RightFrontTop = 2,
        ThreeD_LeftBackTop = 3,
        ThreeD_RightBackTop = 4,
        ThreeD_LeftFrontBottom = 5,
        ThreeD_RightFrontBottom = 6,
        ThreeD_LeftBackBottom = 7,
        ThreeD_RightBackBottom = 8,
        Elevation_Left = 9,
        Elevation_Right = 10,
        Elevation_Front = 11,
        Elevation_Back = 12,
        PlanViewFloor = 13,
        PlanViewCeiling = 14,
    }
}
