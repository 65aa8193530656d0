// Stand-in for Autodesk.AECC.Interop.Survey.AeccSurveyDocument.
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.AECC.Interop.Survey
{
    public class AeccSurveyDocument
    {
        internal AeccSurveyDocument(Database db) { Database = new AeccSurveyDatabase(db); }

        public object Database { get; }
    }
}
