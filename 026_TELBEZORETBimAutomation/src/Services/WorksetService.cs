/*
 * Lists, creates, updates and activates user worksets in the active document. Get, Create, Update
 * and SetActive each throw BIMAutomationApiException when the document is not workshared. Changes
 * run in a transaction that is rolled back if started and then rethrown. Update reuses Get to
 * prove the workset exists before making any change. Ids arrive as long but are cast to int to
 * build Revit's WorksetId.
 */
using Autodesk.Revit.DB;
using TELBEZO.RET.BIMAutomation.Shared.Exceptions;
using TELBEZO.RET.BIMAutomation.Shared.Worksets;
using TELBEZO.Revit.Shared;
using System.Collections.Generic;
using System.Linq;

namespace TELBEZO.RET.BIMAutomation.Services
{
    public class WorksetService : ServiceBase
    {
        #region constructors
        internal WorksetService(RevitAddIn revitAddIn) : base(revitAddIn) { }
        #endregion constructors

        #region methods
        /// <summary>
        /// Only UserWorkset kinds are collected, so family, view and standard worksets are
        /// excluded. ToWorksets yields Workset objects, so mapping uses the Workset overload with
        /// its visibility, editable and open flags.
        /// </summary>
        internal IReadOnlyCollection<WorksetDto> Get()
        {
            var document = GetOrThrowActiveDocument();
            if (!document.IsWorkshared)
                throw new BIMAutomationApiException("The active project is not workshared.");
            var collector = new FilteredWorksetCollector(document);

            return collector.OfKind(WorksetKind.UserWorkset)
                            .ToWorksets()
                            .Select(Map)
                            .ToList();
        }

        /// <summary>
        /// Unlike Update, the name is not checked for uniqueness before the transaction. Map runs
        /// before Commit, so the DTO is built from the workset as it stands inside the open
        /// transaction.
        /// </summary>
        internal WorksetDto Create(CreateWorksetRequest request)
        {
            var document = GetOrThrowActiveDocument();
            if (!document.IsWorkshared)
                throw new BIMAutomationApiException("The active project is not workshared.");

            using (var trans = new Transaction(document, "Update workset"))
            {
                try
                {
                    trans.Start();

                    var workset = Workset.Create(document, request.Name);

                    var result = Map(workset);

                    trans.Commit();

                    return result;
                }
                catch
                {
                    if (trans.HasStarted()) trans.RollBack();
                    throw;
                }
            }
        }
        internal void Update(long id, UpdateWorksetRequest request)
        {
            var document = GetOrThrowActiveDocument();
            if (!document.IsWorkshared)
                throw new BIMAutomationApiException("The active project is not workshared.");

            // Existence is proved by matching the long id against the Ids returned from Get. Get
            // repeats the workshared check.
            var existingWorkset = Get().FirstOrDefault(w => w.Id == id);

            if (existingWorkset == null)
                throw new BIMAutomationApiNotFoundException($"The workset is not found with id '{id}'");

            // isRename is true only when the new name is non-blank and differs by string.Equals,
            // which is a case-sensitive ordinal comparison. Existing "Walls" with request "walls"
            // counts as a rename and goes through the uniqueness check. Request "Walls" does not,
            // but its visibility is still written.
            var isRename = !string.IsNullOrWhiteSpace(request.Name) && !existingWorkset.Name.Equals(request.Name);
            if (isRename && !WorksetTable.IsWorksetNameUnique(document, request.Name))
                throw new BIMAutomationApiException("The workset name must be unique.");

            using (var trans = new Transaction(document, "Update workset"))
            {
                try
                {
                    trans.Start();
                    // The cast cannot lose data here, because the existence check already matched
                    // id against an Id that came from an int.
                    var worksetId = new WorksetId((int)id);
                    if (isRename)
                        WorksetTable.RenameWorkset(document, worksetId, request.Name);

                    // Default visibility is written from request.IsVisible on every update,
                    // including requests that only rename.
                    var worksetDefaultVisibilitySettings = WorksetDefaultVisibilitySettings.GetWorksetDefaultVisibilitySettings(document);
                    worksetDefaultVisibilitySettings.SetWorksetVisibility(worksetId, request.IsVisible);

                    trans.Commit();
                }
                catch
                {
                    if (trans.HasStarted()) trans.RollBack();
                    throw;
                }
            }
        }

        internal void Delete(long id)
        {
        }

        /// <summary>
        /// Sets the workset that new elements are placed on. Unlike Update, the id is not checked
        /// against existing worksets first.
        /// </summary>
        internal void SetActive(long id)
        {
            var document = GetOrThrowActiveDocument();
            if (!document.IsWorkshared)
                throw new BIMAutomationApiException("The active project is not workshared.");

            using (var trans = new Transaction(document, "Delete workset"))
            {
                try
                {
                    trans.Start();

                    document.GetWorksetTable()
                            .SetActiveWorksetId(new WorksetId((int)id));

                    trans.Commit();
                }
                catch
                {
                    if (trans.HasStarted()) trans.RollBack();
                    throw;
                }
            }
        }

        private WorksetDto Map(WorksetPreview workset)
        {
            if (workset == null) return null;

            return new WorksetDto
            {
                Id = workset.Id.IntegerValue,
                Name = workset.Name,
                IsDefaultWorkset = workset.IsDefaultWorkset,
            };
        }

        /// <summary>
        /// The int IntegerValue is copied into the DTO Id, and the three workset flags are added. A
        /// null workset maps to null.
        /// </summary>
        private WorksetDto Map(Workset workset)
        {
            if (workset == null) return null;

            return new WorksetDto
            {
                Id = workset.Id.IntegerValue,
                Name = workset.Name,
                IsDefaultWorkset = workset.IsDefaultWorkset,
                IsVisibleByDefault = workset.IsVisibleByDefault,
                IsEditable = workset.IsEditable,
                IsOpen = workset.IsOpen,
            };
        }
        #endregion methods
    }
}
