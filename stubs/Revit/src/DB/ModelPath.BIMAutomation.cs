// Stand-in for Revit's Autodesk.Revit.DB.ModelPath (members the BIM Automation API calls): a cloud model's region,
// project and model; a file's are empty.
using System;

namespace Autodesk.Revit.DB
{
    public partial class ModelPath
    {
        internal ModelPath(string path, string region, Guid projectGuid, Guid modelGuid) : this(path)
        {
            Region = region;
            ProjectGuid = projectGuid;
            ModelGuid = modelGuid;
        }

        public string Region { get; } = string.Empty;

        internal Guid ProjectGuid { get; }

        internal Guid ModelGuid { get; }

        /// <summary>The server a cloud model's central lives on: the stand-in's one cloud, named by its region.</summary>
        public string CentralServerPath => ModelGuid == Guid.Empty ? string.Empty : "Autodesk Docs://" + Region;

        public Guid GetModelGUID() => ModelGuid;
    }
}
