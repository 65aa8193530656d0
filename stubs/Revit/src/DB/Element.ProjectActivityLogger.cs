// Stand-in for Revit's Autodesk.Revit.DB.Element: the workset of an element (as written in the document file) and the file an element refers to.
using System.Linq;
using Newtonsoft.Json;

namespace Autodesk.Revit.DB
{
    public partial class Element
    {
        [JsonProperty(ObjectCreationHandling = ObjectCreationHandling.Replace)]
        public WorksetId WorksetId { get; set; } = WorksetId.InvalidWorksetId;

        public bool ShouldSerializeWorksetId() => WorksetId != WorksetId.InvalidWorksetId;

        /// <summary>The document's external file reference of this element, or null.</summary>
        public ExternalFileReference GetExternalFileReference() => Document?.ExternalFileReferences.FirstOrDefault(r => r.ElementId == Id);
    }
}
