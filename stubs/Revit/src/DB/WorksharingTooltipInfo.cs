// Stand-in for Revit's Autodesk.Revit.DB.WorksharingTooltipInfo: who created, owns and last changed an element of a workshared model.
namespace Autodesk.Revit.DB
{
    public class WorksharingTooltipInfo
    {
        internal WorksharingTooltipInfo(string creator, string owner, string lastChangedBy) { Creator = creator; Owner = owner; LastChangedBy = lastChangedBy; }

        public string Creator { get; }

        public string Owner { get; }

        public string LastChangedBy { get; }
    }
}
