// Stand-in for Autodesk.AECC.Interop.Survey.AeccSurveyFigurePrefixDatabase: a named list of figure prefixes.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.AECC.Interop.Survey
{
    public partial class AeccSurveyFigurePrefixDatabase : IEnumerable<AeccSurveyFigurePrefix>
    {
        private readonly SurveyFigurePrefixDatabaseData _data;

        internal AeccSurveyFigurePrefixDatabase(SurveyFigurePrefixDatabaseData data) { _data = data; }

        public string Name => _data.Name;

        public int Count => _data.Prefixes.Count;

        public AeccSurveyFigurePrefix Create(string name)
        {
            if (_data.Prefixes.Any(p => p.Name == name)) throw new System.Runtime.InteropServices.COMException("Figure prefix already exists: " + name);
            _data.Touch();
            var prefix = new SurveyFigurePrefixData { ID = _data.NextId++, Name = name };
            _data.Prefixes.Add(prefix);
            return new AeccSurveyFigurePrefix(_data, prefix);
        }

        /// <summary>The prefix a figure name matches: the same name, else the longest prefix the name starts with (case ignored).</summary>
        public AeccSurveyFigurePrefix GetMatchedFigurePrefix(string figureName)
        {
            var match = _data.Prefixes.FirstOrDefault(p => p.Name == figureName)
                        ?? _data.Prefixes.Where(p => figureName.StartsWith(p.Name, System.StringComparison.OrdinalIgnoreCase))
                                         .OrderByDescending(p => p.Name.Length).FirstOrDefault();
            return match == null ? null : new AeccSurveyFigurePrefix(_data, match);
        }

        public void Remove(int id)
        {
            _data.Touch();
            _data.Prefixes.RemoveAll(p => p.ID == id);
        }

        public IEnumerator<AeccSurveyFigurePrefix> GetEnumerator() =>
            _data.Prefixes.Select(p => new AeccSurveyFigurePrefix(_data, p)).ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
