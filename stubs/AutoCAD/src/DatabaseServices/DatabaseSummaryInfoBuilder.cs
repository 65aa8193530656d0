// Stand-in for Autodesk.AutoCAD.DatabaseServices.DatabaseSummaryInfoBuilder: edits a copy of a
// drawing's properties, to be set back on the database.
using System.Collections;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class DatabaseSummaryInfoBuilder
    {
        private readonly DatabaseSummaryInfo _info;

        public DatabaseSummaryInfoBuilder() : this(new DatabaseSummaryInfo()) { }

        public DatabaseSummaryInfoBuilder(DatabaseSummaryInfo info)
        {
            _info = info.Clone();
            CustomPropertyTable = new Hashtable(_info.Custom);
        }

        public IDictionary CustomPropertyTable { get; }

        public DatabaseSummaryInfo ToDatabaseSummaryInfo()
        {
            var result = _info.Clone();
            result.Custom.Clear();
            foreach (DictionaryEntry e in CustomPropertyTable) result.Custom[(string)e.Key] = e.Value?.ToString();
            return result;
        }
    }
}
