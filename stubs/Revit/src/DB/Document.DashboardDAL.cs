// Stand-in for Revit's Autodesk.Revit.DB.Document (members the dashboard DAL calls): the project information element and
// the line weights of categories, as written in the document file (a document without a project information element
// gets an empty one, as every Revit project has one).
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace Autodesk.Revit.DB
{
    public partial class Document
    {
        public Dictionary<long, int> CategoryLineWeights { get; set; } = new Dictionary<long, int>();

        public bool ShouldSerializeCategoryLineWeights() => CategoryLineWeights.Count > 0;

        [JsonIgnore]
        public ProjectInfo ProjectInformation => Elements.OfType<ProjectInfo>().FirstOrDefault() ?? new ProjectInfo { Document = this };
    }
}
