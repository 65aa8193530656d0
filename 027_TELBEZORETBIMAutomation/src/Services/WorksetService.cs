/*
 * Lists and changes the user worksets of the active Revit document for the API. Every operation
 * first fetches the active document and rejects it unless it is workshared. Each change runs in
 * its own Revit transaction, which is rolled back if anything throws; the exception is then
 * rethrown to the caller. Update reuses Get to confirm that the id exists before it renames the
 * workset and sets its default visibility. Ids arrive as long and are cast to int to build a
 * WorksetId.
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
        internal WorksetService(RevitAddIn revitAddIn)
            : base(revitAddIn)
        {
        }

        internal IReadOnlyCollection<WorksetDto> Get()
        {
            Document document = GetOrThrowActiveDocument();

            if (document.IsWorkshared == false)
            {
                throw new BIMAutomationApiException("The active project is not workshared.");
            }

            // Only user worksets are collected, so worksets of other kinds never appear in the
            // result and Update reports them as not found.
            return new FilteredWorksetCollector(document)
                .OfKind(WorksetKind.UserWorkset)
                .ToWorksets()
                .Select(Map)
                .ToList();
        }

        internal WorksetDto Create(CreateWorksetRequest request)
        {
            Document document = GetOrThrowActiveDocument();

            if (document.IsWorkshared == false)
            {
                throw new BIMAutomationApiException("The active project is not workshared.");
            }

            WorksetDto createdWorkset;
            using (Transaction transaction = new Transaction(document, "Update workset"))
            {
                try
                {
                    transaction.Start();

                    // Workset.Create assigns the new workset its id; the DTO is built from that
                    // Workset, so its Id can be passed to later Update, Delete or SetActive calls.
                    createdWorkset = Map(Workset.Create(document, request.Name));

                    transaction.Commit();
                }
                catch
                {
                    // HasStarted guards the rollback because the exception may come from Start
                    // itself, before the transaction is open.
                    if (transaction.HasStarted())
                    {
                        transaction.RollBack();
                    }

                    throw;
                }
            }

            return createdWorkset;
        }

        internal void Update(long id, UpdateWorksetRequest request)
        {
            Document document = GetOrThrowActiveDocument();

            if (document.IsWorkshared == false)
            {
                throw new BIMAutomationApiException("The active project is not workshared.");
            }

            // Get repeats the workshared check and returns only user worksets; for example, an id
            // of 12 matches the WorksetDto whose Id is 12.
            WorksetDto foundWorkset = Get()
                .FirstOrDefault(w => w.Id == id);

            if (foundWorkset is null)
            {
                throw new BIMAutomationApiNotFoundException($"The workset is not found with id '{id}'");
            }

            // This check runs after the workset is looked up, so a request that keeps the current
            // name of the same workset is not rejected here and reaches the rename branch below.
            if (foundWorkset.Name.Equals(request.Name) == false && WorksetTable.IsWorksetNameUnique(document, request.Name) == false)
            {
                throw new BIMAutomationApiException("The workset name must be unique.");
            }

            using (Transaction transaction = new Transaction(document, "Update workset"))
            {
                try
                {
                    transaction.Start();

                    // The lookup above has already matched this id to a user workset, so the int
                    // built here names that workset.
                    WorksetId worksetToChangeId = new WorksetId((int)id);

                    // A blank name or the current name skips the rename, so a request can change
                    // visibility alone.
                    if (string.IsNullOrWhiteSpace(request.Name) == false && foundWorkset.Name.Equals(request.Name) == false)
                    {
                        WorksetTable.RenameWorkset(document, worksetToChangeId, request.Name);
                    }

                    WorksetDefaultVisibilitySettings worksetDefaultVisibilitySettings = WorksetDefaultVisibilitySettings.GetWorksetDefaultVisibilitySettings(document);
                    // Visibility is set on every update, so request.IsVisible overwrites the
                    // default visibility even when the request is meant only to rename.
                    worksetDefaultVisibilitySettings.SetWorksetVisibility(worksetToChangeId, request.IsVisible);

                    transaction.Commit();
                }
                catch
                {
                    if (transaction.HasStarted())
                    {
                        transaction.RollBack();
                    }

                    throw;
                }
            }
        }

        internal void Delete(long id)
        {
            Document document = GetOrThrowActiveDocument();

            if (document.IsWorkshared == false)
            {
                throw new BIMAutomationApiException("The active project is not workshared.");
            }

            using (Transaction transaction = new Transaction(document, "Delete workset"))
            {
                try
                {
                    transaction.Start();

                    // No lookup comes before this call, so an unknown id goes straight to
                    // WorksetTable.DeleteWorkset; any exception it raises rolls back the
                    // transaction and propagates.
                    WorksetTable.DeleteWorkset(document, new WorksetId((int)id), new DeleteWorksetSettings());

                    transaction.Commit();
                }
                catch
                {
                    if (transaction.HasStarted())
                    {
                        transaction.RollBack();
                    }

                    throw;
                }
            }
        }

        internal void SetActive(long id)
        {
            Document document = GetOrThrowActiveDocument();

            if (document.IsWorkshared == false)
            {
                throw new BIMAutomationApiException("The active project is not workshared.");
            }

            using (Transaction transaction = new Transaction(document, "Delete workset"))
            {
                try
                {
                    transaction.Start();

                    // As in Delete, the id is not looked up first; the active workset is changed
                    // inside a transaction and committed.
                    document.GetWorksetTable().SetActiveWorksetId(new WorksetId((int)id));

                    transaction.Commit();
                }
                catch
                {
                    if (transaction.HasStarted())
                    {
                        transaction.RollBack();
                    }

                    throw;
                }
            }
        }

        /// <summary>
        /// Returns null for null input and fills only Id, Name and IsDefaultWorkset, leaving the
        /// other WorksetDto properties at their defaults.
        /// </summary>
        private WorksetDto Map(WorksetPreview workset)
        {
            if (workset is null)
            {
                return null;
            }

            return new WorksetDto
            {
                Id = workset.Id.IntegerValue,
                Name = workset.Name,
                IsDefaultWorkset = workset.IsDefaultWorkset
            };
        }

        /// <summary>
        /// Used by Get and Create to fill every WorksetDto property from a full Workset; a null
        /// workset maps to null.
        /// </summary>
        private WorksetDto Map(Workset workset)
        {
            if (workset is null)
            {
                return null;
            }

            return new WorksetDto
            {
                Id = workset.Id.IntegerValue,
                Name = workset.Name,
                IsDefaultWorkset = workset.IsDefaultWorkset,
                IsVisibleByDefault = workset.IsVisibleByDefault,
                IsEditable = workset.IsEditable,
                IsOpen = workset.IsOpen
            };
        }
    }
}
