// Part of the Civil 3D stand-in (no Civil 3D counterpart): a survey figure prefix database, kept in the drawing as plain data.
using System.Collections.Generic;

namespace Autodesk.AECC.Interop.Survey
{
    public partial class SurveyFigurePrefixDatabaseData : Autodesk.AutoCAD.DatabaseServices.DBObject
    {
        public string Name { get; set; } = string.Empty;
        public int NextId { get; set; } = 1;
        public List<SurveyFigurePrefixData> Prefixes { get; set; } = new List<SurveyFigurePrefixData>();

        internal void Touch() => Database?.Touch(this);
    }

    public partial class SurveyFigurePrefixData
    {
        public int ID { get; set; }
        public string Name { get; set; } = string.Empty;
        public bool IsBreakline { get; set; }
        public bool IsLotLine { get; set; }
        public string Layer { get; set; } = "0";
        public string Style { get; set; } = "Standard";
        public string Site { get; set; } = string.Empty;
    }
}
