// Stand-in for Autodesk.AECC.Interop.Survey.AeccSurveyFigurePrefixDatabases: the figure prefix databases of the survey database.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices;

namespace Autodesk.AECC.Interop.Survey
{
    public partial class AeccSurveyFigurePrefixDatabases : IEnumerable<AeccSurveyFigurePrefixDatabase>
    {
        private readonly Database _db;

        internal AeccSurveyFigurePrefixDatabases(Database db) { _db = db; }

        private IEnumerable<SurveyFigurePrefixDatabaseData> Data => CivilData.Objects<SurveyFigurePrefixDatabaseData>(_db);

        public int Count => Data.Count();

        public AeccSurveyFigurePrefixDatabase Create(string name)
        {
            if (Data.Any(d => d.Name == name)) throw new System.Runtime.InteropServices.COMException("Figure prefix database already exists: " + name);
            var data = new SurveyFigurePrefixDatabaseData { Name = name };
            _db.AddObject(data, ObjectId.Null);
            return new AeccSurveyFigurePrefixDatabase(data);
        }

        public IEnumerator<AeccSurveyFigurePrefixDatabase> GetEnumerator() =>
            Data.Select(d => new AeccSurveyFigurePrefixDatabase(d)).ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
