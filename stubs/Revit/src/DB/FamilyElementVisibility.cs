// Stand-in for Revit's Autodesk.Revit.DB.FamilyElementVisibility: in which views and detail levels a family element shows.
namespace Autodesk.Revit.DB
{
    public class FamilyElementVisibility
    {
        public FamilyElementVisibility(FamilyElementVisibilityType type) { VisibilityType = type; }

        public FamilyElementVisibilityType VisibilityType { get; }

        public bool IsShownInCoarse { get; set; } = true;

        public bool IsShownInMedium { get; set; } = true;

        public bool IsShownInFine { get; set; } = true;

        public bool IsShownInFrontBack { get; set; } = true;

        public bool IsShownInLeftRight { get; set; } = true;

        public bool IsShownInPlanRCPCut { get; set; } = true;

        public bool IsShownInTopBottom { get; set; } = true;

        public bool IsShownOnlyWhenCut { get; set; }
    }
}
