// Stand-in for Revit's Autodesk.Revit.DB.FormatValueOptions: the format options a value is formatted with.
namespace Autodesk.Revit.DB
{
    public class FormatValueOptions
    {
        private FormatOptions formatOptions;

        public FormatOptions GetFormatOptions() => formatOptions;

        public void SetFormatOptions(FormatOptions options) => formatOptions = options;
    }
}
