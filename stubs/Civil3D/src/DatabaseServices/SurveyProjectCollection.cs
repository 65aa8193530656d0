// Stand-in for Autodesk.Civil.DatabaseServices.SurveyProjectCollection: the survey projects of the active drawing.
using System.Collections;
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices
{
    public class SurveyProjectCollection : IEnumerable<SurveyProject>
    {
        private readonly Database _db;

        internal SurveyProjectCollection(Database db) { _db = db; }

        public IEnumerator<SurveyProject> GetEnumerator() =>
            (_db == null ? new List<SurveyProject>() : CivilData.Objects<SurveyProject>(_db)).GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
