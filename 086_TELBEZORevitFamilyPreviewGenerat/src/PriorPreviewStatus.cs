/*
 * States a prior preview can be in; None is zero, so it is the enum's default value.
 */
namespace TELBEZO.Revit.FamilyPreviewGeneratorData {
    public enum PriorPreviewStatus
    {
        None = 0,
        NotFound = 1,
        Exists = 2,
        Active = 3,
    }
}
