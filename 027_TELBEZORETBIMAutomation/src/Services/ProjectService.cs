using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using TELBEZO.RET.BIMAutomation.Shared.Exceptions;
using TELBEZO.RET.BIMAutomation.Shared.Projects;
using TELBEZO.RET.BimAutomation.Extensions;
using TELBEZO.Revit.Shared;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TELBEZO.RET.BIMAutomation.Services
{
  /// <summary>
  /// Handles Revit API calls for operations like <br/>
  /// - Get current or opened Documents (Revit Projects) <br/>
  /// - Open From local or Server, Open From BIM360 Cloud <br/>
  /// - Save Projects
  /// </summary>
  internal class ProjectService : ServiceBase
  {
    /// <summary>
    /// Document-level operations: listing, opening, syncing, saving and worksharing.
    /// </summary>
    internal ProjectService(RevitAddIn revitAddIn) : base(revitAddIn)
    {
    }

    /// <summary>
    /// Retrieves List of Opened Documents inside Revit session.
    /// </summary>
    internal IReadOnlyCollection<RevitProjectDto> GetDocuments()
    {
      return RevitAddIn.RevitEnvironment.UiApplication.Application.Documents
        .Cast<Document>()
        .Select(Map)
        .ToList();
    }

    /// <summary>
    /// Retrieves the active document in Revit session
    /// </summary>
    internal RevitProjectDto GetActive()
    {
      // Can return null when no document is active, which Map passes through as null.
      Document document = RevitAddIn.RevitEnvironment.GetActiveDocument(false);
      return Map(document);
    }

    /// <summary>
    /// Opens a project from local machine or model server.<br/>
    /// Example path(Windows): @"C:\Users\username\RevitAPIOverview(2023).rvt"<br/>
    /// Example path(Server): @"Autodesk_Collab:\\server.example\Collab\Fake_file.rvt"<br/>
    /// </summary>
    /// <param name="request"></param>
    /// <exception cref="ArgumentNullException">When request is null</exception>
    internal RevitProjectDto OpenLocalOrServerModel(OpenLocalOrServerProjectRequest request)
    {
      if (request == null)
      {
        throw new ArgumentNullException(nameof(request));
      }

      try
      {
        //for non family documents we need to subscribe to any dialog box showing event so we can close it.
        //specifically for WorksharingConflictDialog.
        SubscribeToApplicationDialogBoxShowingEvent();

        ModelPath modelPath = ModelPathUtils.ConvertUserVisiblePathToModelPath(request.FilePath);

        OpenOptions openOptions = new OpenOptions
        {
          Audit = request.Audit,
          DetachFromCentralOption = request.DetachFromCentralOpenOption,
        };
        // All worksets open closed, so large workshared models open without loading their content.
        openOptions.SetOpenWorksetsConfiguration(new WorksetConfiguration(WorksetConfigurationOption.CloseAllWorksets));

        // The document opens and becomes active, so later calls through GetOrThrowActiveDocument
        // act on it.
        UIDocument uiDocument = RevitAddIn.RevitEnvironment.UiApplication.OpenAndActivateDocument(modelPath, openOptions, false);
        return Map(uiDocument.Document);
      }
      finally
      {
        //don't forget to unsubscribe here!
        UnSubscribeToApplicationDialogBoxShowingEvent();
      }
    }

    /// <summary>
    /// Opens a cloud project (online) given it's project id and model id
    /// </summary>
    /// <param name="request"></param>
    /// <exception cref="ArgumentNullException">When request is null</exception>
    internal RevitProjectDto OpenCloudModel(OpenCloudProjectRequest request)
    {
      if (request == null)
      {
        throw new ArgumentNullException(nameof(request));
      }

      // Region, project and model identifiers together select the cloud model; no dialog
      // suppression is set up on this path.
      ModelPath modelPath = ModelPathUtils.ConvertCloudGUIDsToCloudPath(request.Region, request.ProjectId, request.ModelId);
      OpenOptions openOptions = new OpenOptions
      {
        Audit = request.Audit,
        DetachFromCentralOption = request.DetachFromCentralOpenOption,
      };
      openOptions.SetOpenWorksetsConfiguration(new WorksetConfiguration(WorksetConfigurationOption.CloseAllWorksets));

      UIDocument uiDocument = RevitAddIn.RevitEnvironment.UiApplication.OpenAndActivateDocument(modelPath, openOptions, false, new DefaultOpenFromCloudCallback());
      return Map(uiDocument.Document);
    }

    /// <summary>
    /// Synchronizes the cloud and local copy
    /// </summary>
    /// <param name="request"></param>
    /// <exception cref="BIMAutomationApiBadRequestException"></exception>
    internal void SyncWithCentral(SyncWithCentralRequest request)
    {
      Document document = GetOrThrowActiveDocument();

      SynchronizeWithCentralOptions options = new SynchronizeWithCentralOptions()
      {
        Compact = request.Compact,
        Comment = request.Comment,
      };
      // The false argument starts with nothing relinquished; only the flags set from the request
      // release anything.
      RelinquishOptions relinquishOptions = new RelinquishOptions(false)
      {
        FamilyWorksets = request.RelinquishFamilyWorksets,
        StandardWorksets = request.RelinquishStandardWorksets,
        UserWorksets = request.RelinquishUserWorksets,
        ViewWorksets = request.RelinquishViewWorksets,
        CheckedOutElements = request.RelinquishCheckedOutElements
      };
      options.SetRelinquishOptions(relinquishOptions);
      document.SynchronizeWithCentral(new TransactWithCentralOptions(), options);
    }

    /// <summary>
    /// Saves the current project
    /// </summary>
    /// <exception cref="BIMAutomationApiBadRequestException"></exception>
    internal void Save()
    {
      Document document = GetOrThrowActiveDocument();

      // Cloud models are saved through their own call rather than the plain local save.
      if (document.IsModelInCloud)
      {
        document.SaveCloudModel();
        return;
      }

      document.Save();
    }

    /// <summary>
    /// Saves the current project as local or server.
    /// </summary>
    /// <param name="request">
    /// The request object containing all the necessary info to save
    /// </param>
    /// <exception cref="BIMAutomationApiBadRequestException">Exception for bad request</exception>
    /// <exception cref="BIMAutomationApiException">Exception for a specific scenario like overwriting a cloud file</exception>
    internal void SaveAsLocalOrServerProject(SaveAsLocalOrServerProjectRequest request)
    {
      if (request == null)
      {
        throw new ArgumentNullException(nameof(request));
      }

      Document document = GetOrThrowActiveDocument();
      // Saving as a new central is rejected for non-workshared documents before any path is
      // converted.
      if (!document.IsWorkshared && request.SaveAsNewCentral)
      {
        throw new BIMAutomationApiException("Non-workshared project cannot be saved as new central project.");
      }

      //will throw System.ArgumentException if the file path has already existed.
      ModelPath modelPath = ModelPathUtils.ConvertUserVisiblePathToModelPath(request.FilePath);

      SaveAsOptions saveAsOptions = new SaveAsOptions()
      {
        Compact = request.Compact,
        MaximumBackups = request.MaximumBackups,
        OverwriteExistingFile = request.OverwriteExistingFile,
      };

      if (document.IsWorkshared)
      {
        // Cloud workshared models always take the central save options here, even when
        // SaveAsNewCentral is false.
        if (request.SaveAsNewCentral || document.IsModelInCloud)
        {
          WorksharingSaveAsOptions worksharingSaveAsOptions = new WorksharingSaveAsOptions();
          // This is a hack since SaveAs api cannot save a local file as new central
          worksharingSaveAsOptions.SaveAsCentral = true;
          worksharingSaveAsOptions.OpenWorksetsDefault = request.OpenWorksetsDefault;
          saveAsOptions.SetWorksharingOptions(worksharingSaveAsOptions);
        }
      }

      // Only set when given, leaving the default preview view otherwise.
      if (request.PreviewViewId.HasValue)
      {
        saveAsOptions.PreviewViewId = new ElementId(request.PreviewViewId.Value);
      }

      document.SaveAs(modelPath, saveAsOptions);
    }

    /// <summary>
    /// Saves the current project as a cloud project
    /// </summary>
    /// <param name="request">
    /// The request object containing all the necessary info to save
    /// </param>
    /// <exception cref="ArgumentNullException">Exception when request param is null</exception>
    /// <exception cref="BIMAutomationApiBadRequestException">Exception for bad request</exception>
    /// <exception cref="BIMAutomationApiException">Exception for a specific scenario like overwriting a cloud file</exception>
    internal void SaveAsCloudProject(SaveAsCloudProjectRequest request)
    {
      if (request == null)
      {
        throw new ArgumentNullException(nameof(request));
      }

      Document document = GetOrThrowActiveDocument();

      // Only non-workshared documents may be uploaded; workshared ones must be saved another way.
      if (document.IsWorkshared)
      {
        throw new BIMAutomationApiException("Only non-workshared model can be saved to the cloud.");
      }

      document.SaveAsCloudModel(request.AccountId, request.ProjectId, request.FolderId, request.ModelName);
    }

    internal void EnableWorksharing()
    {
      Document document = GetOrThrowActiveDocument();

      if (document.IsWorkshared)
      {
        throw new BIMAutomationApiException("The project is already a worksharing model.");
      }

      // The two names are the initial workset names given to the newly workshared model.
      document.EnableWorksharing("Shared Levels and Grids", "Workset 1");
    }

    /// <summary>
    /// Internal function to map Document to DTO for serialization 
    /// </summary>
    /// <param name="revitDocument"></param>
    internal RevitProjectDto Map(Document revitDocument)
    {
      if (revitDocument == null)
      {
        return null;
      }

      RevitProjectDto result = new RevitProjectDto()
      {
        IsFamily = revitDocument.IsFamilyDocument,
      };

      // Each property group sits in its own try, so one failing read still leaves the other fields
      // filled.
      try
      {
        result.LocalPath = revitDocument.PathName;
      }
      catch
      {
        //PathName may throw an exception for cloud documents
      }

      try
      {
        result.Title = revitDocument.Title;
        result.IsDetached = revitDocument.IsDetached;
        result.IsCloudModel = revitDocument.IsModelInCloud;
        result.IsLinked = revitDocument.IsLinked;
        result.IsModifiable = revitDocument.IsModifiable;
        result.IsModified = revitDocument.IsModified;
        result.IsWorkshared = revitDocument.IsWorkshared;
        result.IsReadOnly = revitDocument.IsReadOnly;
      }
      catch
      {
        //InvalidOperationException - "ModelPath is reserved for document with PathName only.", this
        //can happen for cloud models and newly created projects
      }

      try
      {
        // Read in its own try: an exception here leaves the cloud fields empty without losing the
        // basic fields above.
        if (revitDocument.IsModelInCloud)
        {
          ModelPath cloudModelPath = revitDocument.GetCloudModelPath();
          result.CloudCentralServerPath = cloudModelPath.CentralServerPath;
          result.CloudProjectGuid = cloudModelPath.GetModelGUID();
          result.CloudRegion = cloudModelPath.Region;
        }
      }
      catch
      {
        //InvalidOperationException - "IsModelInCloud must be true."
      }

      try
      {
        if (revitDocument.IsWorkshared)
        {
          ModelPath wsModelPath = revitDocument.GetWorksharingCentralModelPath();
          // For a workshared cloud model this overwrites the values taken from the cloud model
          // path above.
          result.CloudCentralServerPath = wsModelPath.CentralServerPath;
          result.CloudProjectGuid = wsModelPath.GetModelGUID();
          result.CloudRegion = wsModelPath.Region;
        }
      }
      catch
      {
        //InvalidOperationException - "Not a workshared document."
      }

      // Already set in the initializer; the value is read and assigned a second time here.
      result.IsFamily = revitDocument.IsFamilyDocument;
      return result;
    }
  }
}
