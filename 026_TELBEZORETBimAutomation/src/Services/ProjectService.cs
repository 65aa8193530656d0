/*
 * Opens, saves, synchronizes and describes Revit documents through the add-in's UI application,
 * turning each document into a RevitProjectDto via Map. The listing and open methods return mapped
 * DTOs. The save, sync and worksharing methods act on the document from GetOrThrowActiveDocument
 * and raise the API exception for states they reject. Local and server opens attach the base
 * class's dialog handler for the length of the open and always detach it afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using TELBEZO.RET.BIMAutomation.Shared.Exceptions;
using TELBEZO.RET.BIMAutomation.Shared.Projects;

namespace TELBEZO.RET.BIMAutomation.Services
{
    internal class ProjectService : ServiceBase
    {
        internal ProjectService(TELBEZO.Revit.Shared.RevitAddIn revitAddIn) : base(revitAddIn)
        {
        }

        /// <summary>
        /// Maps every document in the application's Documents collection, in its enumeration order.
        /// </summary>
        internal IReadOnlyCollection<RevitProjectDto> GetDocuments()
        {
            return RevitAddIn.RevitEnvironment
                        .UiApplication
                        .Application
                        .Documents.Cast<Document>()
                        .Select(Map)
                        .ToList();
        }

        /// <summary>
        /// Unlike GetOrThrowActiveDocument this does not throw; when the call yields no document,
        /// Map turns the null into a null result.
        /// </summary>
        internal RevitProjectDto GetActive()
        {
            Document doc = RevitAddIn.RevitEnvironment.GetActiveDocument(showDialogIfNoActiveDocumentFound: false);
            return Map(doc);
        }

        internal RevitProjectDto OpenLocalOrServerModel(OpenLocalOrServerProjectRequest request)
        {
            if (request == null) throw new ArgumentNullException(nameof(request));

            try
            {
                // The handler is attached before the open starts so that any listed dialog raised
                // during it is answered automatically; the finally block detaches it even when
                // opening throws.
                SubscribeToApplicationDialogBoxShowingEvent();
                var modelPath = ModelPathUtils.ConvertUserVisiblePathToModelPath(request.FilePath);
                var openOptions = new OpenOptions
                {
                    Audit = request.Audit,
                    DetachFromCentralOption = request.DetachFromCentralOpenOption
                };

                // All worksets are opened, whatever the model's saved workset settings.
                openOptions.SetOpenWorksetsConfiguration(new WorksetConfiguration(WorksetConfigurationOption.OpenAllWorksets));

                // The opened document is also activated in the UI, so later calls that use the
                // active document work on it.
                var openedDoc = RevitAddIn.RevitEnvironment.UiApplication.OpenAndActivateDocument(modelPath, openOptions, false);

                return Map(openedDoc.Document);
            }
            finally
            {
                UnSubscribeToApplicationDialogBoxShowingEvent();
            }
        }

        internal RevitProjectDto OpenCloudModel(OpenCloudProjectRequest request)
        {
            if (request == null) throw new ArgumentNullException(nameof(request));

            // The cloud path is built from the region, project and model ids; no dialog handler is
            // attached for this open, and the default cloud callback is passed to the open call.
            ModelPath modelPath = ModelPathUtils.ConvertCloudGUIDsToCloudPath(request.Region, request.ProjectId, request.ModelId);
            var openOptions = new OpenOptions
            {
                Audit = request.Audit,
                DetachFromCentralOption = request.DetachFromCentralOpenOption
            };

            openOptions.SetOpenWorksetsConfiguration(new WorksetConfiguration(WorksetConfigurationOption.OpenAllWorksets));

            var openedDoc = RevitAddIn.RevitEnvironment.UiApplication.OpenAndActivateDocument(modelPath, openOptions, false, new DefaultOpenFromCloudCallback());

            return Map(openedDoc.Document);
        }

        internal void SyncWithCentral(SyncWithCentralRequest request)
        {
            Document doc = GetOrThrowActiveDocument();

            var syncOptions = new SynchronizeWithCentralOptions();
            syncOptions.Compact = request.Compact;
            syncOptions.Comment = request.Comment;

            // The false constructor argument starts every relinquish flag off, and each flag is
            // then set from the request, so only the chosen worksets and elements are given back.
            var relinquishOptions = new RelinquishOptions(false)
            {
                FamilyWorksets = request.RelinquishFamilyWorksets,
                StandardWorksets = request.RelinquishStandardWorksets,
                UserWorksets = request.RelinquishUserWorksets,
                ViewWorksets = request.RelinquishViewWorksets,
                CheckedOutElements = request.RelinquishCheckedOutElements
            };

            syncOptions.SetRelinquishOptions(relinquishOptions);
            // Synchronizes with default TransactWithCentralOptions.
            doc.SynchronizeWithCentral(new TransactWithCentralOptions(), syncOptions);
        }

        internal void Save()
        {
            Document doc = GetOrThrowActiveDocument();
            // Cloud models are saved with SaveCloudModel; all other documents use Save.
            if (doc.IsModelInCloud)
            {
                doc.SaveCloudModel();
            }
            else
            {
                doc.Save();
            }
        }

        internal void SaveAsLocalOrServerProject(SaveAsLocalOrServerProjectRequest request)
        {
            if (request == null) throw new ArgumentNullException(nameof(request));

            Document doc = GetOrThrowActiveDocument();

            // Saving as a new central needs a workshared document; this check runs before any
            // options are built.
            if (!doc.IsWorkshared && request.SaveAsNewCentral)
            {
                throw new BIMAutomationApiException($"Non-workshared project cannot be saved as new central project.");
            }

            ModelPath modelPath = ModelPathUtils.ConvertUserVisiblePathToModelPath(request.FilePath);
            var saveOptions = new SaveAsOptions
            {
                Compact = request.Compact,
                MaximumBackups = request.MaximumBackups,
                OverwriteExistingFile = request.OverwriteExistingFile
            };
            if (doc.IsWorkshared)
            {
                // Worksharing options are set only for workshared documents that are either being
                // made a new central or live in the cloud; for example, a workshared local model
                // with SaveAsNewCentral false is saved with no worksharing options.
                if (request.SaveAsNewCentral || doc.IsModelInCloud)
                {
                    var workSharingOptions = new WorksharingSaveAsOptions();
                    workSharingOptions.SaveAsCentral = true;
                    workSharingOptions.OpenWorksetsDefault = request.OpenWorksetsDefault;
                    saveOptions.SetWorksharingOptions(workSharingOptions);
                }
            }

            // A preview view is set only when an id is given; otherwise the SaveAsOptions default
            // stays.
            if (request.PreviewViewId.HasValue)
            {
                saveOptions.PreviewViewId = new ElementId(request.PreviewViewId.Value);
            }

            doc.SaveAs(modelPath, saveOptions);
        }

        internal void SaveAsCloudProject(SaveAsCloudProjectRequest request)
        {
            if (request == null) throw new ArgumentNullException(nameof(request));

            Document doc = GetOrThrowActiveDocument();
            // Only non-workshared documents are accepted for cloud upload.
            if (doc.IsWorkshared)
            {
                throw new BIMAutomationApiException("Only non-workshared model can be saved to the cloud.");
            }

            doc.SaveAsCloudModel(request.AccountId, request.ProjectId, request.FolderId, request.ModelName);
        }

        internal void EnableWorksharing()
        {
            Document doc = GetOrThrowActiveDocument();
            if (doc.IsWorkshared)
            {
                throw new BIMAutomationApiException("The project is already a worksharing model.");
            }

            // Worksharing is enabled with fixed names for the shared levels and grids workset and
            // the default workset.
            doc.EnableWorksharing("Shared Levels and Grids", "Workset 1");
        }

        /// <summary>
        /// Builds the DTO one group of fields at a time, each group in its own try block with an
        /// empty catch. A property that throws for a given document leaves only its group at
        /// default values, and the other groups are still filled.
        /// </summary>
        internal RevitProjectDto Map(Document revitDocument)
        {
            if (revitDocument == null) return null;

            var project = new RevitProjectDto
            {
                IsFamily = revitDocument.IsFamilyDocument
            };

            try
            {
                project.LocalPath = revitDocument.PathName;
            }
            catch { }

            try
            {
                project.Title = revitDocument.Title;
                project.IsDetached = revitDocument.IsDetached;
                project.IsCloudModel = revitDocument.IsModelInCloud;
                project.IsLinked = revitDocument.IsLinked;
                project.IsModifiable = revitDocument.IsModifiable;
                project.IsModified = revitDocument.IsModified;
                project.IsWorkshared = revitDocument.IsWorkshared;
                project.IsReadOnly = revitDocument.IsReadOnly;
            }
            catch { }

            try
            {
                if (revitDocument.IsModelInCloud)
                {
                    ModelPath cloudModelPath = revitDocument.GetCloudModelPath();
                    project.CloudCentralServerPath = cloudModelPath.CentralServerPath;
                    project.CloudProjectGuid = cloudModelPath.GetModelGUID();
                    project.CloudRegion = cloudModelPath.Region;
                }
            }
            catch { }

            try
            {
                // For a workshared document, these central-model values replace any values set
                // from the cloud path in the block above.
                if (revitDocument.IsWorkshared)
                {
                    ModelPath worksharingCentralModelPath = revitDocument.GetWorksharingCentralModelPath();
                    project.CloudCentralServerPath = worksharingCentralModelPath.CentralServerPath;
                    project.CloudProjectGuid = worksharingCentralModelPath.GetModelGUID();
                    project.CloudRegion = worksharingCentralModelPath.Region;
                }
            }
            catch
            { }

            // IsFamily is written again at the end, repeating the value set when the DTO was
            // created.
            project.IsFamily = revitDocument.IsFamilyDocument;
            return project;
        }
    }
}
