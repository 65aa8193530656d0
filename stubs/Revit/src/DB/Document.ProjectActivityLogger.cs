// Stand-in for Revit's Autodesk.Revit.DB.Document: warnings, worksets of elements, the central model and the active project location.
// A document is workshared in the stand-in when its file lists worksets; its central model is "CentralModelPath", or itself.
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace Autodesk.Revit.DB
{
    public partial class Document
    {
        public List<FailureMessage> Warnings { get; set; } = new List<FailureMessage>();

        public bool ShouldSerializeWarnings() => Warnings.Count > 0;

        public string CentralModelPath { get; set; }

        [JsonIgnore]
        public ProjectLocation ActiveProjectLocation => Elements.OfType<ProjectLocation>().FirstOrDefault();

        public IList<FailureMessage> GetWarnings() => Warnings.ToList();

        public WorksetId GetWorksetId(ElementId id) => GetElement(id)?.WorksetId ?? WorksetId.InvalidWorksetId;

        public ModelPath GetWorksharingCentralModelPath()
        {
            if (Worksets.Count == 0) throw new Exceptions.InvalidOperationException("The document is not workshared.");
            return new ModelPath(string.IsNullOrEmpty(CentralModelPath) ? PathName : CentralModelPath);
        }
    }
}
