// Stand-in for Autodesk.Civil.DatabaseServices.SurveyProject: a survey project of the survey
// database. The stand-in keeps it in the drawing as data: its points (by number) and its figures
// (by the drawing id of each figure); "ReadOnly" makes the project refuse changes.
using System.Collections.Generic;

namespace Autodesk.Civil.DatabaseServices
{
    public class SurveyProject : Autodesk.AutoCAD.DatabaseServices.DBObject
    {
        public string ProjectName { get; set; } = string.Empty;
        public bool Open { get; set; }
        public bool ReadOnly { get; set; }
        public List<int> PointNumbers { get; set; } = new List<int>();
        public List<long> FigureIds { get; set; } = new List<long>();

        public bool IsOpen() => Open;
    }
}
