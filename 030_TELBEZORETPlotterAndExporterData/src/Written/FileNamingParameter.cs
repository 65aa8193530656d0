using System;

namespace TELBEZO.RET.PlotterAndExporterData
{
    /// <summary>
    /// One part of an exported file's name, as the file name parameter rows keep it; lists of them sort by SortOrder.
    /// </summary>
    public class FileNamingParameter : IComparable<FileNamingParameter>
    {
        public string Name { get; set; }
        public bool IsProjectInformationParameter { get; set; }
        public bool IsCustomText1 { get; set; }
        public bool IsCustomText2 { get; set; }
        public int SortOrder { get; set; }
        /// <summary>The text this part puts into a file name, once read from the document or the custom texts.</summary>
        public string Value { get; set; }

        public int CompareTo(FileNamingParameter other)
        {
            return other == null ? 1 : SortOrder.CompareTo(other.SortOrder);
        }
    }
}
