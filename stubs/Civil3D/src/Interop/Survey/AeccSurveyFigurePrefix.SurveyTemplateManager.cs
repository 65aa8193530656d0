// Stand-in for Autodesk.AECC.Interop.Survey.AeccSurveyFigurePrefix: a figure prefix; changes are kept when Save is called.
namespace Autodesk.AECC.Interop.Survey
{
    public partial class AeccSurveyFigurePrefix
    {
        private readonly SurveyFigurePrefixDatabaseData _database;

        internal AeccSurveyFigurePrefix(SurveyFigurePrefixDatabaseData database, SurveyFigurePrefixData data)
        {
            _database = database;
            ID = data.ID;
            Name = data.Name;
            IsBreakline = data.IsBreakline;
            IsLotLine = data.IsLotLine;
            Layer = data.Layer;
            Style = data.Style;
            Site = data.Site;
        }

        public int ID { get; }
        public string Name { get; set; }
        public bool IsBreakline { get; set; }
        public bool IsLotLine { get; set; }
        public string Layer { get; set; }
        public string Style { get; set; }
        public string Site { get; set; }

        public void Save()
        {
            var data = _database.Prefixes.Find(p => p.ID == ID) ?? throw new System.Runtime.InteropServices.COMException("Figure prefix was removed.");
            _database.Touch();
            data.Name = Name;
            data.IsBreakline = IsBreakline;
            data.IsLotLine = IsLotLine;
            data.Layer = Layer;
            data.Style = Style;
            data.Site = Site;
        }
    }
}
