// Stand-in for Revit's Autodesk.Revit.DB.Document (members the file opener uses): the worksets of a workshared model.
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Autodesk.Revit.DB
{
    public partial class Document
    {
        /// <summary>(Stand-in) the worksets of the model, as written in the document file.</summary>
        public List<WorksetPreview> Worksets { get; set; } = new List<WorksetPreview>();

        public bool ShouldSerializeWorksets() => Worksets.Count > 0;

        [JsonIgnore]
        internal HashSet<int> ClosedWorksetIds { get; } = new HashSet<int>();

        public WorksetTable GetWorksetTable() => new WorksetTable(this);

        /// <summary>Reads a model file with the given options: worksets the configuration leaves closed stay closed; detaching and discarding drops them.</summary>
        internal static Document Open(ModelPath path, OpenOptions options, ApplicationServices.Application application)
        {
            Document document = Open(ModelPathUtils.ConvertModelPathToUserVisiblePath(path), application);
            document.IsDetached = document.IsWorkshared && options.DetachFromCentralOption != DetachFromCentralOption.DoNotDetach;
            if (options.DetachFromCentralOption == DetachFromCentralOption.DetachAndDiscardWorksets) document.Worksets.Clear();
            foreach (WorksetPreview workset in document.Worksets)
            {
                if (!options.GetOpenWorksetsConfiguration().Opens(workset.Id)) document.ClosedWorksetIds.Add(workset.Id.IntegerValue);
            }
            return document;
        }
    }
}
