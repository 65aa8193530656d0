// Stand-in for Revit's Autodesk.Revit.DB.RelinquishOptions: what a synchronization gives back to central.
namespace Autodesk.Revit.DB
{
    public class RelinquishOptions
    {
        public RelinquishOptions(bool relinquishEverything)
        {
            StandardWorksets = ViewWorksets = FamilyWorksets = UserWorksets = CheckedOutElements = relinquishEverything;
        }

        public bool StandardWorksets { get; set; }
        public bool ViewWorksets { get; set; }
        public bool FamilyWorksets { get; set; }
        public bool UserWorksets { get; set; }
        public bool CheckedOutElements { get; set; }
    }
}
