// Stand-in for Revit's Autodesk.Revit.DB.RevitLinkType (members the BIM Automation API calls): how the link is
// attached and whether the user unloaded it (as written in the document file), the path type of its file, and
// reloading it from its file or from another one: a link whose file exists is loaded, else it is not found.
using System.IO;
using Newtonsoft.Json;

namespace Autodesk.Revit.DB
{
    public partial class RevitLinkType
    {
        public AttachmentType AttachmentType { get; set; }

        public bool LocallyUnloaded { get; set; }

        [JsonIgnore]
        public PathType PathType => GetExternalFileReference()?.PathType ?? PathType.Absolute;

        public LinkLoadResult Reload() => LoadFrom(GetExternalFileReference()?.GetPath(), null);

        /// <summary>Loads the link from the file; when the file exists, the link refers to it from now on.</summary>
        public LinkLoadResult LoadFrom(ModelPath path, WorksetConfiguration worksetConfig)
        {
            ExternalFileReference reference = GetExternalFileReference() ?? throw new Exceptions.InvalidOperationException("The link refers to no file.");
            string file = ModelPathUtils.ConvertModelPathToUserVisiblePath(path);
            if (string.IsNullOrEmpty(file) || !File.Exists(file))
            {
                reference.Status = LinkedFileStatus.NotFound;
                return new LinkLoadResult(LinkLoadResultType.LinkNotFound);
            }
            reference.Path = file;
            reference.Status = LinkedFileStatus.Loaded;
            LocallyUnloaded = false;
            return new LinkLoadResult(LinkLoadResultType.LinkLoaded);
        }
    }
}
