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
}

namespace TELBEZO.RET.PlotterAndExporterData
{
    // The date formats the factory and PlotterAndExporter name here: the suite's user controls hold them (044 DateFormats).
    public class DateFormats : TELBEZO.Revit.UserControls.DateFormats
    {
    }
}
