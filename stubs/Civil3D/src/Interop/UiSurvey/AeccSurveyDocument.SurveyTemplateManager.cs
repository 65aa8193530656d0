// Stand-in for Autodesk.AECC.Interop.UiSurvey.AeccSurveyDocument: the survey document of a drawing as the survey application gives it.
using System.IO;
using Autodesk.AECC.Interop.Survey;

namespace Autodesk.AECC.Interop.UiSurvey
{
    public partial class AeccSurveyDocument : Autodesk.AECC.Interop.Survey.AeccSurveyDocument
    {
        private readonly Autodesk.AutoCAD.DatabaseServices.Database _db;

        internal AeccSurveyDocument(Autodesk.AutoCAD.DatabaseServices.Database db) : base(db) { _db = db; }

        public AeccSurveyFigurePrefixDatabases FigurePrefixDatabases => ((AeccSurveyDatabase)Database).FigurePrefixDatabases;

        /// <summary>The figure prefix databases sit beside the drawing.</summary>
        public AeccSurveyUserSettings GetUserSettings() =>
            new AeccSurveyUserSettings { FigurePrefixDatabasePath = string.IsNullOrEmpty(_db.Filename) ? string.Empty : Path.GetDirectoryName(_db.Filename) };
    }
}
