// The product's resources (Resources.resx), read by name; Properties.Resources is in no folder, so it is written here.
using System.Resources;

namespace TELBEZO.RET.ScheduleXL.Properties
{
    internal static partial class Resources
    {
        internal static readonly ResourceManager ResourceManager = new ResourceManager("TELBEZO.RET.ScheduleXL.Properties.Resources", typeof(Resources).Assembly);

        internal static string Cancel => ResourceManager.GetString(nameof(Cancel));
        internal static string ConstructingViews => ResourceManager.GetString(nameof(ConstructingViews));
        internal static string CreateSchedules => ResourceManager.GetString(nameof(CreateSchedules));
        internal static string CreateViews => ResourceManager.GetString(nameof(CreateViews));
        internal static string CreatingViews => ResourceManager.GetString(nameof(CreatingViews));
        internal static string Failure => ResourceManager.GetString(nameof(Failure));
        internal static string Reactivate => ResourceManager.GetString(nameof(Reactivate));
        internal static string TellUsIfYouSeeThisError => ResourceManager.GetString(nameof(TellUsIfYouSeeThisError));
        internal static string DRAFTING_LINE_CUT => ResourceManager.GetString(nameof(DRAFTING_LINE_CUT));
        internal static string DRAFTING_LINE_PROJECT => ResourceManager.GetString(nameof(DRAFTING_LINE_PROJECT));
        internal static string DRAFTING_LINE_THIN => ResourceManager.GetString(nameof(DRAFTING_LINE_THIN));
        internal static string DRAFTING_LINE_WIDE => ResourceManager.GetString(nameof(DRAFTING_LINE_WIDE));
        internal static string DRAFTING_LINE_EXTRA_WIDE => ResourceManager.GetString(nameof(DRAFTING_LINE_EXTRA_WIDE));
        internal static string DRAFTING_LINE_BROKEN => ResourceManager.GetString(nameof(DRAFTING_LINE_BROKEN));
        internal static string DRAFTING_LINE_DASHED => ResourceManager.GetString(nameof(DRAFTING_LINE_DASHED));
    }
}
