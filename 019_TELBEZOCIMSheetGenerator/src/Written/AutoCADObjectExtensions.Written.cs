// AutoCADObjectExtensions (140): the profile view's elevation range ProfileViewProperties reads, as the view holds it
// now (GetAutomaticElevationRange beside it gives the automatic one).
using Autodesk.Civil.DatabaseServices;

namespace TELBEZO.CIM.SheetGenerator
{
    internal static partial class AutoCADObjectExtensions
    {
        internal static ClosedRange GetElevationRange(this ProfileView profileView) =>
            new ClosedRange(profileView.ElevationMin, profileView.ElevationMax);
    }
}
