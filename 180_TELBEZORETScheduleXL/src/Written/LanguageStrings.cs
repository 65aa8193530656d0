// The segment and image-file texts (LanguageStrings.resx), read by name; LanguageStrings is in no folder, so it is written here.
using System.Resources;

namespace TELBEZO.RET.ScheduleXL
{
    internal static partial class LanguageStrings
    {
        internal static readonly ResourceManager ResourceManager = new ResourceManager("TELBEZO.RET.ScheduleXL.LanguageStrings", typeof(LanguageStrings).Assembly);

        internal static string ChartsSegType => ResourceManager.GetString(nameof(ChartsSegType));
        internal static string WorksheetsSegType => ResourceManager.GetString(nameof(WorksheetsSegType));
        internal static string SheetImageFileFormat => ResourceManager.GetString(nameof(SheetImageFileFormat));
    }
}
