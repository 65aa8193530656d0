using System;
using Autodesk.Revit.DB;

namespace TELBEZO.RET.BIMAutomation.Shared.Projects
{
    public class RevitProjectDto
    {
        public string Title { get; set; }

        public string LocalPath { get; set; }

        public bool IsFamily { get; set; }

        public bool IsDetached { get; set; }

        public bool IsCloudModel { get; set; }

        public bool IsLinked { get; set; }

        public bool IsModifiable { get; set; }

        public bool IsModified { get; set; }

        public bool IsWorkshared { get; set; }

        public bool IsReadOnly { get; set; }

        public string CloudCentralServerPath { get; set; }

        public Guid CloudProjectGuid { get; set; }

        public string CloudRegion { get; set; }
    }

    public class OpenLocalOrServerProjectRequest
    {
        public string FilePath { get; set; }

        public bool Audit { get; set; }

        public DetachFromCentralOption DetachFromCentralOpenOption { get; set; }
    }

    public class OpenCloudProjectRequest
    {
        public string Region { get; set; }

        public Guid ProjectId { get; set; }

        public Guid ModelId { get; set; }

        public bool Audit { get; set; }

        public DetachFromCentralOption DetachFromCentralOpenOption { get; set; }
    }

    public class SyncWithCentralRequest
    {
        public bool Compact { get; set; }

        public string Comment { get; set; }

        public bool RelinquishFamilyWorksets { get; set; }

        public bool RelinquishStandardWorksets { get; set; }

        public bool RelinquishUserWorksets { get; set; }

        public bool RelinquishViewWorksets { get; set; }

        public bool RelinquishCheckedOutElements { get; set; }
    }

    public class SaveAsLocalOrServerProjectRequest
    {
        public string FilePath { get; set; }

        public bool SaveAsNewCentral { get; set; }

        public bool Compact { get; set; }

        public int MaximumBackups { get; set; }

        public bool OverwriteExistingFile { get; set; }

        public SimpleWorksetConfiguration OpenWorksetsDefault { get; set; }

        public long? PreviewViewId { get; set; }
    }

    public class SaveAsCloudProjectRequest
    {
        public Guid AccountId { get; set; }

        public Guid ProjectId { get; set; }

        public string FolderId { get; set; }

        public string ModelName { get; set; }
    }
}
