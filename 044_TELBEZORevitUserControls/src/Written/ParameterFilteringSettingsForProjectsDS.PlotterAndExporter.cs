using System.Data;
using System.IO;
using System.Linq;

namespace TELBEZO.Revit.UserControls
{
    // Written from PlotterAndExporter's callers: the settings kept as an XML string in a wildcard search, and the test
    // whether two settings filter alike.
    public partial class ParameterFilteringSettingsForProjectsDS
    {
        public string SaveToXMLString()
        {
            using (StringWriter writer = new StringWriter())
            {
                WriteXml(writer, XmlWriteMode.IgnoreSchema);
                return writer.ToString();
            }
        }

        /// <summary>Replaces the settings with those of the XML string; an empty string leaves them as they are.</summary>
        public void LoadFromXMLString(string xml)
        {
            if (string.IsNullOrWhiteSpace(xml)) return;
            Clear();
            using (StringReader reader = new StringReader(xml))
            {
                ReadXml(reader, XmlReadMode.IgnoreSchema);
            }
        }

        /// <summary>True when both have the same application settings, categories and parameter criteria (in any order).</summary>
        public bool IsFunctionallyEquivalent(ParameterFilteringSettingsForProjectsDS other)
        {
            if (other == null) return false;
            string Rows(DataTable table) => string.Join("\n", table.Rows.Cast<DataRow>().Select(r => string.Join("\t", r.ItemArray)).OrderBy(s => s));
            return Rows(ApplicationLevel) == Rows(other.ApplicationLevel) && Rows(FilterForCategories) == Rows(other.FilterForCategories) && Rows(ParameterFilter) == Rows(other.ParameterFilter);
        }
    }
}
