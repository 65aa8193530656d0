// Stand-in for Autodesk.AutoCAD.DatabaseServices.DatabaseSummaryInfo: a drawing's properties,
// including its custom property table (text values by name).
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class DatabaseSummaryInfo
    {
        public string Title { get; set; } = string.Empty;
        public string Subject { get; set; } = string.Empty;
        public string Author { get; set; } = string.Empty;
        public string Comments { get; set; } = string.Empty;
        public Dictionary<string, string> Custom { get; set; } = new Dictionary<string, string>();

        public IDictionaryEnumerator CustomProperties => new Hashtable(Custom).GetEnumerator();

        public DatabaseSummaryInfo Clone() => new DatabaseSummaryInfo
        {
            Title = Title, Subject = Subject, Author = Author, Comments = Comments,
            Custom = new Dictionary<string, string>(Custom)
        };
    }
}
