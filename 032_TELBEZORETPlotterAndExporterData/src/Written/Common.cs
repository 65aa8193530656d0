using System;

namespace TELBEZO.RET.PlotterAndExporterDataFactory
{
    // Written from the factory's call: the language its StringTable texts are read in.
    internal static class Common
    {
        internal static String LanguageResource { get; private set; }

        internal static void SetResourceLoader(String languageResource)
        {
            LanguageResource = languageResource;
        }
    }

    // The default of the date formats the suite's user controls offer (044 DateFormats), which the factory names.
    internal static class DateFormats
    {
        internal static String GetDefaultDateFormat()
        {
            return "11-Oct-07";
        }
    }
}
