// Stand-in for Revit's Autodesk.Revit.DB.WorksetConfiguration: the worksets to open with a workshared model.
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public class WorksetConfiguration
    {
        private readonly HashSet<WorksetId> opened = new HashSet<WorksetId>();

        public WorksetConfiguration() : this(WorksetConfigurationOption.OpenAllWorksets) { }

        public WorksetConfiguration(WorksetConfigurationOption option) { Option = option; }

        internal WorksetConfigurationOption Option { get; }

        public void Open(IList<WorksetId> worksetIds)
        {
            foreach (WorksetId id in worksetIds) opened.Add(id);
        }

        /// <summary>Whether the workset opens: all, none, or the last viewed (all, here) plus those named by Open.</summary>
        internal bool Opens(WorksetId id) => Option != WorksetConfigurationOption.CloseAllWorksets || opened.Contains(id);
    }
}
