/*
 * Collects the external files a Revit document uses into DashboardDS tables for one project
 * snapshot. ReadRevitGeometryAndLinksData works in stages. It can first clear the import/link and
 * external reference tables. It then adds a ProjectExternalFileReference row for each external
 * file reference and for each image type loaded from a file. Next it adds a ProjectImportAndLink
 * row for each collected import, link, raster image, point cloud and similar instance, and gives
 * any reference row still without an instance a placeholder instance. Finally it attaches family,
 * family type and virtual parameter values to the instance rows through
 * CreateProjectImportAndLinkParameterValueRow, with GetFileSizeInBytes and GetRevitLinkType
 * supplying file sizes and link attachment types.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;

using Autodesk.Revit.DB;

using TELBEZO.Revit.DashboardData;
using TELBEZO.Revit.FileReader;

#endregion

namespace TELBEZO.Revit.DashboardDAL
{
  #region Revit Dashboard database

  /// <summary>
  /// Internal class. Functions used to read in data related to
  /// linked files, images, and import objects.
  /// </summary>
  internal static class ProjectLinkTableFunctions
  {
    #region Internal member data


    /// <summary>
    /// Stands in for the host view name, and for the sheet name and number, of any element whose
    /// owner view ID is -1; it is loaded once from the resource strings.
    /// </summary>
    internal static readonly string readableNoElementName =
      DashboardResourceStrings.ReadableNoElementName;

    #endregion Internal member data

    #region Public member functions

    /// <summary>
    /// Read the data related to linked files, images, and import objects.
    /// </summary>
    /// <param name="revitDocument">Revit document</param>
    /// <param name="projectFileSnapshotRow">Snapshot of the project file for 
    /// collected data</param>
    /// <param name="getProjectDataFilter">collected data filter</param>
    /// <param name="refreshProject">if true, delete all existing data before reading</param>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void ReadRevitGeometryAndLinksData(Document revitDocument,
      DashboardDS.ProjectFileSnapshotRow projectFileSnapshotRow,
      GetProjectDataFilters getProjectDataFilter,
      bool refreshProject)
    {
      // The document and both row arguments are checked before any table is touched, so the
      // null-argument exceptions below leave the data set unchanged.
      Common.ValidateProjectDocument(revitDocument);

      if (projectFileSnapshotRow == null)
      {
        throw new System.ArgumentNullException(
          DashboardResourceStrings.ArgumentError_ProjectFileSnapshotRowNull);
      }

      if (getProjectDataFilter == null)
      {
        throw new System.ArgumentNullException(
          DashboardResourceStrings.ArgumentError_GetProjectDataFiltersNull);
      }

      // The data set is reached through the snapshot row's own table, so every row written here
      // lands in the same DashboardDS that owns the snapshot.
      DashboardDS projectDashboardDS = (DashboardDS)projectFileSnapshotRow.Table.DataSet;

      // Remove the old rows.
      if (refreshProject)
      {
        // The refresh happens before the include-filter check. A refresh with imports and links
        // excluded therefore leaves these tables and their descendant rows empty.
        Common.DeleteAllRowsAndChildTableRows(projectDashboardDS.ProjectImportAndLink,
          true); // Delete all descendant child table rows
        Common.DeleteAllRowsAndChildTableRows(projectDashboardDS.ProjectExternalFileReference,
          true); // Delete all descendant child table rows
      }

      #region If Project Import and Link not included

      // Past this point nothing is read from the document; with imports and links excluded, the
      // only effect of the call is the optional refresh above.
      if (!getProjectDataFilter.IncludeProjectImportsAndLinks)
      {
        // Do not include any data from Project Imports and Links
        return;
      }

      #endregion

      #region Variable definitions and declarations

      // Use in our search for CAD files that are in the central file
      RevitFileReadingFunctions revitFileReadingFunctions = null;

      // Lookups
      DashboardDS.PathTypeRow pathTypeRow = null;
      // Lookup rows are shared by the three collection stages below and reassigned for each
      // record, so each stage must set all of them before adding a row.
      DashboardDS.LinkedFileStatusRow linkedFileStatusRow = null;
      DashboardDS.ExternalFileReferenceTypeRow externalFileReferenceTypeRow = null;
      DashboardDS.AttachmentTypeRow attachmentTypeRow = null;

      // External file reference records
      DashboardDS.ProjectExternalFileReferenceRow projectExternalFileReferenceRow;

      // Created family data rows
      DashboardDS.CategoryRow createdProjectFamilyCategoryRow = null;
      // Set in the last stage to the imports-and-links family or the data-links family, depending
      // on whether the instance row is linked.
      DashboardDS.ProjectFamilyRow createdProjectFamilyRow = null;

      // Set for each instance row that still has a document element, and passed to every virtual
      // parameter value created for that instance.
      DashboardDS.ProjectFamilyInstanceRow createdProjectFamilyInstanceRow = null;

      // Used when filling in Project Family and Project Family Type data. These are all
      // part of a concealed UI that the user will never see
      bool isShared = true;
      // Passed to every family and family type row created in the last stage; isShared is reset to
      // false before that stage runs.
      bool isVaryByGroupInstance = true;
      bool isUserCreated = false;

      // Used to add missing data to ProjectImportAndLink table
      bool viewSpecific = false;
      // -1 marks "no host view"; wherever a row is added with -1, the host view ID column is
      // afterwards set to null.
      long viewElementId = -1;

      string localFilePath = string.Empty;

      // DateTime.MinValue marks an unknown time; each reference row added while it still holds
      // MinValue has its LastModifiedTime column set to null.
      DateTime externalFileReferenceLastModifiedTime = DateTime.MinValue;

      #endregion

      #region Add all paths to linked files, CAD files, images, and attached Revit files

      // First stage: one reference row per external file reference known to the document, unless a
      // row with the same name already exists for this snapshot.
      foreach (ElementId externalFileReferenceElementId in
        ExternalFileUtils.GetAllExternalFileReferences(revitDocument))
      {
        // The full reference object is fetched once per ID and supplies the referencing element,
        // both paths, the path type, the link status and the reference type below.
        ExternalFileReference externalFileReference =
          ExternalFileUtils.GetExternalFileReference(revitDocument, externalFileReferenceElementId);

        #region Determine referencing element name
        // The name is the key used to detect duplicates and to match instances to references
        // later, so both branches below must yield a non-empty, stable value.
        string referencingElementName = string.Empty;
        ElementId referencingElementId = externalFileReference.GetReferencingId();

        // If referencingElementId = ElementId.InvalidElementId, we are dealing with an 
        // external CAD file reference
        Element referencingElement = revitDocument.GetElement(referencingElementId);
        if (referencingElement != null)
        {
          referencingElementName = referencingElement.Name;
        }
        else
        {
          // With no referencing element, the file name of the user-visible absolute path is used
          // instead; for example C:\Plans\Site.dwg gives Site.dwg.
          referencingElementName =
            System.IO.Path.GetFileName(
              ModelPathUtils.ConvertModelPathToUserVisiblePath(externalFileReference.GetAbsolutePath()));
        }
        #endregion Determine referencing element name

        // Name is the de-duplication key, so two references with the same name for the same
        // snapshot produce only one row.
        if (projectDashboardDS.ProjectExternalFileReference.FindByName(referencingElementName,
          projectFileSnapshotRow) == null)
        {
          string absolutePath = ModelPathUtils.ConvertModelPathToUserVisiblePath(
            externalFileReference.GetAbsolutePath());

          string relativePath = ModelPathUtils.ConvertModelPathToUserVisiblePath(
            externalFileReference.GetPath());

          // Revit enum values are cast to int and used directly as IDs of the lookup tables; a
          // missing ID gives a null lookup row.
          pathTypeRow = projectDashboardDS.PathType.FindByID(
            (int)externalFileReference.PathType);

          linkedFileStatusRow = projectDashboardDS.LinkedFileStatus.FindByID(
            (int)externalFileReference.GetLinkedFileStatus());

          externalFileReferenceTypeRow =
            projectDashboardDS.ExternalFileReferenceType.FindByID(
            (int)externalFileReference.ExternalFileReferenceType);

          // Cleared for every reference so a local path found for an earlier DWG does not carry
          // over to this one.
          localFilePath = string.Empty;

          #region Determine if absolute path represents a locally created CAD file

          // Only rooted paths ending in the DWG extension are tested; the path is upper-cased
          // before the EndsWith test.
          if (absolutePath.ToUpperInvariant().EndsWith(
            DashboardResourceStrings.FileExtensionDotDWG) &&
            Path.IsPathRooted(absolutePath))
          {
            // The reader is created at most once per call, on the first rooted DWG path, and
            // reused for every later one.
            if (revitFileReadingFunctions == null)
            {
              revitFileReadingFunctions =
                new RevitFileReadingFunctions(Common.RevitDashboardFileReaderApplication);
            }
            // Any failure in the check leaves localFilePath empty, and the reference is still
            // recorded.
            try
            {
              if (revitFileReadingFunctions.IsLocalFileFromACentralProjectFile(
                      absolutePath))
              {
                localFilePath = absolutePath;
              }
            }
            catch
            {
              // Ignore
            }
          }

          #endregion

          #region Try to get last modified time

          // Reset for each reference so that a time read for the previous file cannot leak into
          // this row.
          externalFileReferenceLastModifiedTime = DateTime.MinValue;
          if (File.Exists(absolutePath))
          {
            try
            {
              FileInfo absolutePathFileInfo = new FileInfo(absolutePath);
              externalFileReferenceLastModifiedTime = absolutePathFileInfo.LastWriteTime;
            }
            catch { }
          }

          #endregion

          // A second check by element ID and snapshot stops a row from being added when a row with
          // this element ID exists under a different name.
          projectExternalFileReferenceRow = projectDashboardDS.ProjectExternalFileReference.FindByElementIDProjectFileSnapshotID(
            Common.RevitElementId(referencingElementId), projectFileSnapshotRow.ID);

          if (projectExternalFileReferenceRow == null)
          {
            // The document's own path is passed as the parent path, so a relative reference can be
            // sized against the folder of the project file.
            projectExternalFileReferenceRow = projectDashboardDS.ProjectExternalFileReference.AddProjectExternalFileReferenceRow(
              Common.RevitElementId(referencingElementId),
              projectFileSnapshotRow,
              referencingElementName,
              absolutePath,
              relativePath,
              pathTypeRow,
              GetFileSizeInBytes(absolutePath, relativePath, revitDocument.PathName),
              linkedFileStatusRow,
              externalFileReferenceTypeRow,
              localFilePath,
              externalFileReferenceLastModifiedTime);

            // The generated add method takes a DateTime, so the unknown marker is written first
            // and then replaced by a null column.
            if (externalFileReferenceLastModifiedTime == DateTime.MinValue)
            {
              projectExternalFileReferenceRow.SetLastModifiedTimeNull();
            }
          }
        }
      } // loop on external file reference id
      #endregion Add all paths to linked files

      #region Add all paths to CAD files, images, and attached Revit files loaded as images

      // Second stage: image types that come from files on disk, recorded with the image path as
      // both the absolute and the relative path.
      FilteredElementCollector filteredElementCollector = new FilteredElementCollector(revitDocument);
      List<ImageType> imageTypeList =
        filteredElementCollector.OfClass(typeof(ImageType)).Cast<ImageType>().ToList();

      // We will record items with file names but no file paths as such (this is 
      // for the case when people move their Dashboards and/or Dashboard Reports to a 
      // different machine)
      localFilePath = string.Empty;

      foreach (ImageType imageType in imageTypeList)
      {
        // Image types not loaded from a file have no path to record and are skipped.
        if (imageType.IsLoadedFromFile())
        {
          // An image whose name already matches a reference row from the first stage is not added
          // again.
          if (projectDashboardDS.ProjectExternalFileReference.FindByName(imageType.Name, projectFileSnapshotRow) == null)
          {
            // Image rows use fixed lookups: the Absolute path type, link status 2 and reference
            // type 0.
            pathTypeRow = projectDashboardDS.PathType.FindByID(
              (int)PathType.Absolute);

            linkedFileStatusRow = projectDashboardDS.LinkedFileStatus.FindByID(2);

            externalFileReferenceTypeRow =
              projectDashboardDS.ExternalFileReferenceType.FindByID(0);

            #region Try to get last modified time

            // Reset for each image type so a previous image's time is not reused.
            externalFileReferenceLastModifiedTime = DateTime.MinValue;
            if (File.Exists(imageType.Path))
            {
              try
              {
                FileInfo absolutePathFileInfo = new FileInfo(imageType.Path);
                externalFileReferenceLastModifiedTime = absolutePathFileInfo.LastWriteTime;
              }
              catch { }
            }

            #endregion

            // The image type's element ID keys the row, so the same image type is never recorded
            // twice for one snapshot.
            projectExternalFileReferenceRow = projectDashboardDS.ProjectExternalFileReference.FindByElementIDProjectFileSnapshotID(
              Common.RevitElementId(imageType.Id), projectFileSnapshotRow.ID);

            if (projectExternalFileReferenceRow == null)
            {
              projectExternalFileReferenceRow = projectDashboardDS.ProjectExternalFileReference.AddProjectExternalFileReferenceRow(
                Common.RevitElementId(imageType.Id),
                projectFileSnapshotRow,
                imageType.Name,
                imageType.Path,
                imageType.Path,
                pathTypeRow,
                GetFileSizeInBytes(imageType.Path, imageType.Path, revitDocument.PathName),
                linkedFileStatusRow,
                externalFileReferenceTypeRow,
                localFilePath,
                externalFileReferenceLastModifiedTime);

              // An image whose file is missing or unreadable keeps the MinValue marker and ends
              // with a null time column.
              if (externalFileReferenceLastModifiedTime == DateTime.MinValue)
              {
                projectExternalFileReferenceRow.SetLastModifiedTimeNull();
              }
            }
          }
        }
      } // next image type
      #endregion

      #region Add project imports and links

      // Viewports are collected once so that a view's sheet can be found below without a new
      // collector for each element.
      filteredElementCollector = new FilteredElementCollector(revitDocument);
      List<Viewport> viewportList = filteredElementCollector.OfClass(typeof(Viewport)).Cast<Viewport>().ToList();

      filteredElementCollector = new FilteredElementCollector(revitDocument);
      // Each FilteredElementCollector can be used for a single query only, so a new one is created
      // before every OfClass or OfCategory call.
      IList<Element> importInstanceElementList =
        filteredElementCollector.OfClass(typeof(ImportInstance)).ToElements();
      filteredElementCollector = new FilteredElementCollector(revitDocument);

      // The chained Union calls below build one lazily evaluated sequence over the import
      // instances, Revit link instances, raster images, elements of category -2000982 and point
      // clouds.
      IEnumerable<Element> importInstanceUnionRevitLinkInstanceEnumerable = importInstanceElementList.Union(
          filteredElementCollector.OfClass(typeof(RevitLinkInstance)).ToElements());

      filteredElementCollector = new FilteredElementCollector(revitDocument);
      IEnumerable<Element> importInstanceUnionRevitLinkInstanceUnionModelInPlaceEnumerable =
        importInstanceUnionRevitLinkInstanceEnumerable.Union(
          filteredElementCollector.OfCategory(BuiltInCategory.OST_RasterImages).
          WhereElementIsNotElementType().ToElements());

      IEnumerable<Element> modelLinesInLineStylesIEnumerable = null;
      filteredElementCollector = new FilteredElementCollector(revitDocument);
      // Elements of this category are later given reference type 101 when no reference row matches
      // them by name.
      modelLinesInLineStylesIEnumerable = filteredElementCollector.OfCategory(
        (BuiltInCategory)(-2000982)).WhereElementIsNotElementType().ToElements();

      IEnumerable<Element> inImportInstanceModelLinesForMassesIEnumerable =
        importInstanceUnionRevitLinkInstanceUnionModelInPlaceEnumerable.Union(
        modelLinesInLineStylesIEnumerable);

      filteredElementCollector = new FilteredElementCollector(revitDocument);
      // Despite the variable name, this query returns the non-type elements of the point cloud
      // category.
      IEnumerable<Element> referencePlaneIEnumerable = filteredElementCollector.OfCategory(
        BuiltInCategory.OST_PointClouds).WhereElementIsNotElementType().ToElements();

      IEnumerable<Element> allPotentialImportAndLinkedElementsIEnumerable =
        inImportInstanceModelLinesForMassesIEnumerable.Union(referencePlaneIEnumerable);

      // These defaults are overwritten for each element inside the loop; the assignments just
      // below them set the starting sheet texts.
      bool isLinked = true;
      string hostViewName = string.Empty;
      string referencingSheetName = string.Empty;
      string referencingSheetNumber = string.Empty;
      DashboardDS.ProjectWorksetRow projectWorksetRow;
      viewElementId = -1;
      referencingSheetName = DashboardResourceStrings.NotSpecifiedOrNA;
      referencingSheetNumber = DashboardResourceStrings.NotSpecifiedOrNA;
      int worksetId = -1;

      // Third stage: one ProjectImportAndLink row per collected element, each pointing at an
      // existing or newly synthesized reference row.
      foreach (Element element in allPotentialImportAndLinkedElementsIEnumerable)
      {
        if (element != null)
        {
          // Host view and sheet texts are reset for every element so values from the previous
          // element are never carried over.
          hostViewName = readableNoElementName;
          referencingSheetName = DashboardResourceStrings.NotSpecifiedOrNA;
          referencingSheetNumber = DashboardResourceStrings.NotSpecifiedOrNA;

          Category cadCategory = element.Category;

          string cadCategoryName = string.Empty;
          long cadCategoryElementId = -1;
          // viewElementId stays -1 unless the element has an owner view, which later makes the
          // host view ID column null.
          viewElementId = -1;
          string viewTypeDisplayName = string.Empty;

          // Elements without a category keep an empty category name and category ID -1.
          if (cadCategory != null)
          {
            cadCategoryName = cadCategory.Name;
            cadCategoryElementId = Common.RevitElementId(cadCategory.Id);
          }

          string revitLinkInstanceRepresentativeName = string.Empty;
          // The representative name is the parameter's value when present and non-blank, otherwise
          // the element's own name.
          Parameter revitLinkInstanceRepresentativeNameParameter =
            Common.GetParameterByName(element, DashboardResourceStrings.RevitLinkInstanceRepresentativeNameParameter);

          if (revitLinkInstanceRepresentativeNameParameter != null)
          {
            if (string.IsNullOrWhiteSpace(revitLinkInstanceRepresentativeNameParameter.AsString()))
            {
              revitLinkInstanceRepresentativeName = element.Name;
            }
            else
            {
              revitLinkInstanceRepresentativeName =
                revitLinkInstanceRepresentativeNameParameter.AsString();
            }
          }
          else
          {
            revitLinkInstanceRepresentativeName = element.Name;
          }

          // Every element counts as linked unless it is an import instance that reports otherwise
          // or a raster image.
          isLinked = true;

          // Import instances report directly whether they are linked or imported.
          if (element is ImportInstance)
          {
            isLinked = ((ImportInstance)element).IsLinked;
          }
          else
          {
            // Raster images are marked as not linked, and their representative name replaces the
            // category name so the lookup by name below can find the image type's reference row.
            if (cadCategoryElementId.Equals((long)BuiltInCategory.OST_RasterImages))
            {
              isLinked = false;
              cadCategoryName = revitLinkInstanceRepresentativeName;
            }
            else
            {
              // For other non-import elements only the text before the first colon, trimmed, is
              // used; for example "Tower.rvt : 2 : Shared" gives "Tower.rvt".
              cadCategoryName = element.Name.Split(':')[0].Trim();
            }
          }

          {
            // An owner view ID of -1 means the element is not drawn in a single view, and the else
            // branch below applies.
            long ownerViewElementId = Common.RevitElementId(element.OwnerViewId);

            if (ownerViewElementId != -1)
            {
              viewElementId = ownerViewElementId;

              Element ownerViewIdElement = revitDocument.GetElement(element.OwnerViewId);
              // Host view name becomes the view type display name plus separator plus view name
              // when the view type is known, otherwise just the view name.
              if (ownerViewIdElement is View)
              {
                View view = (View)ownerViewIdElement;
                hostViewName = view.Name;
                DashboardDS.ViewTypeRow viewTypeRow =
                  projectDashboardDS.ViewType.FindByID((int)view.ViewType);
                if (viewTypeRow != null)
                {
                  viewTypeDisplayName = viewTypeRow.DisplayName;
                  hostViewName = viewTypeDisplayName + DashboardResourceStrings.NameSeparator + view.Name;
                }
              }

              // A sheet is also a View, so the branch above has already run; here the host name is
              // rebuilt as sheet number, separator, sheet name, with the view type prefix added
              // back when one was found.
              if (ownerViewIdElement is ViewSheet)
              {
                ViewSheet viewSheet = (ViewSheet)ownerViewIdElement;
                referencingSheetName = viewSheet.Name;
                referencingSheetNumber = viewSheet.SheetNumber;
                hostViewName = viewSheet.SheetNumber + DashboardResourceStrings.DrawingTitleSeparator + viewSheet.Name;

                if (!string.IsNullOrWhiteSpace(viewTypeDisplayName))
                {
                  hostViewName = viewTypeDisplayName + DashboardResourceStrings.NameSeparator + hostViewName;
                }
              }
              else
              {
                // For a view that is not a sheet, the first viewport showing that view gives the
                // sheet it is placed on; a view on no sheet keeps the sheet defaults.
                Viewport viewport = viewportList.FirstOrDefault(v =>
            Common.RevitElementId(v.ViewId) == ownerViewElementId);

                if (viewport != null)
                {
                  ownerViewIdElement = revitDocument.GetElement(viewport.SheetId);
                  if (ownerViewIdElement is ViewSheet)
                  {
                    ViewSheet viewSheet = (ViewSheet)ownerViewIdElement;
                    referencingSheetName = viewSheet.Name;
                    referencingSheetNumber = viewSheet.SheetNumber;
                    hostViewName = viewSheet.SheetNumber + DashboardResourceStrings.DrawingTitleSeparator + viewSheet.Name;

                    if (!string.IsNullOrWhiteSpace(viewTypeDisplayName))
                    {
                      hostViewName = viewTypeDisplayName + DashboardResourceStrings.NameSeparator + hostViewName;
                    }
                  }
                }
              }
            }
            else
            {
              // Model elements with no owner view get the readable no-element text for the host
              // view and for both sheet fields.
              hostViewName = readableNoElementName;
              referencingSheetName = readableNoElementName;
              referencingSheetNumber = readableNoElementName;
            }

            projectWorksetRow = null;
            // Only workshared documents have worksets to look up; otherwise the fallback row below
            // is used.
            if (revitDocument.IsWorkshared)
            {
              projectWorksetRow =
                projectDashboardDS.ProjectWorkset.FindByIDProjectFileSnapshotID(
                element.WorksetId.IntegerValue, projectFileSnapshotRow.ID);
            }

            // The fallback is the snapshot's workset row with ID -1; if that row is missing too,
            // worksetId stays -1.
            if (projectWorksetRow == null)
            {
              // Could be a project link, which we have no way to assign to a workset
              projectWorksetRow =
                projectDashboardDS.ProjectWorkset.FindByIDProjectFileSnapshotID(
                -1, projectFileSnapshotRow.ID);
            }

            #region Initialize the data we need for ProjectExternalFileReference

            // The reference row is matched first by category name and then by representative name,
            // both against this snapshot's rows.
            projectExternalFileReferenceRow =
              projectDashboardDS.ProjectExternalFileReference.FindByName(cadCategoryName,
              projectFileSnapshotRow);
            if (projectExternalFileReferenceRow == null)
            {
              projectExternalFileReferenceRow =
                projectDashboardDS.ProjectExternalFileReference.FindByName(
                revitLinkInstanceRepresentativeName, projectFileSnapshotRow);
            }

            // Without a match, a path-less reference row is synthesized: path type 3 and link
            // status 2, with reference type 101 for category -2000982 and 0 otherwise.
            if (projectExternalFileReferenceRow == null)
            {
              // Glitch. Neither project links nor project imports have a path, we will 
              // only verify that the file name and its parent are being stored in the same 
              // data row
              pathTypeRow = projectDashboardDS.PathType.FindByID(3);
              linkedFileStatusRow = projectDashboardDS.LinkedFileStatus.FindByID(2);

              if ((element.Category != null) &&
                (Common.RevitElementId(element.Category.Id) ==
                ((long)(BuiltInCategory)(-2000982))))
              {
                externalFileReferenceTypeRow =
                  projectDashboardDS.ExternalFileReferenceType.FindByID(101);
              }
              else
              {
                externalFileReferenceTypeRow =
                  projectDashboardDS.ExternalFileReferenceType.FindByID(0);
              }

              // Synthesized references never carry a local path.
              localFilePath = string.Empty;

              // This is a block of code that is included only in Project Link table 
              // functions

              #region Special code for Project Links

              string categoryNameInUpperCase = cadCategoryName.ToUpperInvariant();
              // A name ending in one of these model, document or image extensions overrides the
              // type with 100; the test runs on the upper-cased name.
              if (
                categoryNameInUpperCase.EndsWith(
                DashboardResourceStrings.FileExtensionDotRVT) ||
                categoryNameInUpperCase.EndsWith(
                DashboardResourceStrings.FileExtensionDotRFA) ||
                categoryNameInUpperCase.EndsWith(
                DashboardResourceStrings.FileExtensionDotSAT) ||
                categoryNameInUpperCase.EndsWith(
                DashboardResourceStrings.FileExtensionDotDGN) ||
                categoryNameInUpperCase.EndsWith(
                DashboardResourceStrings.FileExtensionDotSKP) ||
                categoryNameInUpperCase.EndsWith(
                DashboardResourceStrings.FileExtensionDotIFC) ||
                categoryNameInUpperCase.EndsWith(
                DashboardResourceStrings.FileExtensionDotSTP) ||
                categoryNameInUpperCase.EndsWith(
                DashboardResourceStrings.FileExtensionDotSTEP) ||
                categoryNameInUpperCase.EndsWith(
                DashboardResourceStrings.FileExtensionDotDXF) ||
                categoryNameInUpperCase.EndsWith(
                DashboardResourceStrings.FileExtensionDotDWF) ||
                categoryNameInUpperCase.EndsWith(
                DashboardResourceStrings.FileExtensionDotDWFX) ||
                categoryNameInUpperCase.EndsWith(
                DashboardResourceStrings.FileExtensionDotNWD) ||
                categoryNameInUpperCase.EndsWith(
                DashboardResourceStrings.FileExtensionDotNWC) ||
                categoryNameInUpperCase.EndsWith(
                DashboardResourceStrings.FileExtensionDotNWF) ||
                categoryNameInUpperCase.EndsWith(
                DashboardResourceStrings.FileExtensionDotPDF) ||
                categoryNameInUpperCase.EndsWith(
                DashboardResourceStrings.FileExtensionDotPNG) ||
                categoryNameInUpperCase.EndsWith(
                DashboardResourceStrings.FileExtensionDotJPG) ||
                categoryNameInUpperCase.EndsWith(
                DashboardResourceStrings.FileExtensionDotJPEG) ||
                categoryNameInUpperCase.EndsWith(
                DashboardResourceStrings.FileExtensionDotBMP) ||
                categoryNameInUpperCase.EndsWith(
                DashboardResourceStrings.FileExtensionDotTIF) ||
                categoryNameInUpperCase.EndsWith(
                DashboardResourceStrings.FileExtensionDotTIFF) ||
                categoryNameInUpperCase.EndsWith(
                DashboardResourceStrings.FileExtensionDotOBJ) ||
                categoryNameInUpperCase.EndsWith(
                DashboardResourceStrings.FileExtensionDotSTL))
              {
                externalFileReferenceTypeRow =
                  projectDashboardDS.ExternalFileReferenceType.FindByID(100);
              }

              // This test runs after the one above, so a point-cloud extension such as .RCP sets
              // type 102 whatever was chosen before.
              if (
                categoryNameInUpperCase.EndsWith(
                DashboardResourceStrings.FileExtensionDotRCP) ||
                categoryNameInUpperCase.EndsWith(
                DashboardResourceStrings.FileExtensionDotRCS) ||
                categoryNameInUpperCase.EndsWith(
                DashboardResourceStrings.FileExtensionDotPCG) ||
                categoryNameInUpperCase.EndsWith(
                DashboardResourceStrings.FileExtensionDotPTS) ||
                categoryNameInUpperCase.EndsWith(
                DashboardResourceStrings.FileExtensionDotXYZ) ||
                categoryNameInUpperCase.EndsWith(
                DashboardResourceStrings.FileExtensionDotLAS) ||
                categoryNameInUpperCase.EndsWith(
                DashboardResourceStrings.FileExtensionDotLAS))
              {
                externalFileReferenceTypeRow =
                  projectDashboardDS.ExternalFileReferenceType.FindByID(102);
              }

              #endregion

              // The category name is tried as a file path; this only succeeds when the name is
              // itself a path that exists, otherwise the time stays unknown and becomes null.
              externalFileReferenceLastModifiedTime = DateTime.MinValue;
              if (File.Exists(cadCategoryName))
              {
                try
                {
                  FileInfo absolutePathFileInfo = new FileInfo(cadCategoryName);
                  externalFileReferenceLastModifiedTime = absolutePathFileInfo.LastWriteTime;
                }
                catch { }
              }

              // Synthesized rows use the name's hash code as their element ID, and the instance
              // row below links to the reference through that same value.
              projectExternalFileReferenceRow = projectDashboardDS.ProjectExternalFileReference.FindByElementIDProjectFileSnapshotID(
              cadCategoryName.GetHashCode(), projectFileSnapshotRow.ID);

              if (projectExternalFileReferenceRow == null)
              {
                projectExternalFileReferenceRow = projectDashboardDS.ProjectExternalFileReference.AddProjectExternalFileReferenceRow(
                  cadCategoryName.GetHashCode(),
                  projectFileSnapshotRow,
                  cadCategoryName,
                  string.Empty, // No absolute path
                  string.Empty, // No relative path
                  pathTypeRow,
                  -1, // We have no clue on file size
                  linkedFileStatusRow,
                  externalFileReferenceTypeRow,
                  localFilePath,
                  externalFileReferenceLastModifiedTime);

                if (externalFileReferenceLastModifiedTime == DateTime.MinValue)
                {
                  projectExternalFileReferenceRow.SetLastModifiedTimeNull();
                }
              }
            }

            #endregion

            // Attachment type 3 is used for anything that is not a Revit link; links take the
            // AttachmentType of their RevitLinkType cast to int.
            int attachmentTypeId = 3;
            if (element is RevitLinkInstance)
            {
              attachmentTypeId = (int)GetRevitLinkType((RevitLinkInstance)element).AttachmentType;
            }
            attachmentTypeRow = projectDashboardDS.AttachmentType.FindByID(attachmentTypeId);

            // An instance without a workset row is stored with workset ID -1.
            worksetId = -1;
            if (projectWorksetRow != null)
            {
              worksetId = projectWorksetRow.ID;
            }

            // Instance rows are keyed by element ID and snapshot; an existing row is left
            // unchanged rather than updated.
            DashboardDS.ProjectImportAndLinkRow projectImportAndLinkRow =
              projectDashboardDS.ProjectImportAndLink.FindByElementIDProjectFileSnapshotID(
              Common.RevitElementId(element.Id), projectFileSnapshotRow.ID);

            if (projectImportAndLinkRow == null)
            {
              // projectExternalFileReferenceRow cannot be null here: it was either found by name,
              // found by hash, or added just above.
              projectImportAndLinkRow =
                projectDashboardDS.ProjectImportAndLink.AddProjectImportAndLinkRow(
                Common.RevitElementId(element.Id),
                projectFileSnapshotRow.ID,
                projectExternalFileReferenceRow.ElementID,
                revitLinkInstanceRepresentativeName,
                isLinked,
                attachmentTypeRow,
                element.ViewSpecific,
                hostViewName,
                viewElementId,
                referencingSheetName,
                referencingSheetNumber,
                worksetId,
                element.Pinned);

              // The generated add method needs a number, so -1 is written first and then replaced
              // by a null host view ID.
              if (viewElementId == -1)
              {
                projectImportAndLinkRow.SetSingleHostViewElementIDNull();
              }
            }
          }
        }
      }
      #endregion Add project imports and links

      // Find external file references that are not linked to project import and link and 
      // cannot really be found, remedy this (e.g. some parameters). Add them now. 
      bool found = false;

      // Placeholder instances built below are recorded as not linked, with attachment type 3, no
      // host view, no sheet and workset -1.
      isLinked = false;
      // Turned off here so the placeholder rows and the family rows created in the last stage are
      // all stored as not shared.
      isShared = false;

      attachmentTypeRow = projectDashboardDS.AttachmentType.FindByID(3);
      hostViewName = string.Empty;
      viewElementId = -1;
      referencingSheetName = DashboardResourceStrings.NotSpecifiedOrNA;
      referencingSheetNumber = DashboardResourceStrings.NotSpecifiedOrNA;
      worksetId = -1;

      // Fourth stage: any reference row of this snapshot that no instance row points to gets a
      // placeholder instance row.
      foreach (DashboardDS.ProjectExternalFileReferenceRow ccWithoutFamily in
        projectDashboardDS.ProjectExternalFileReference)
      {
        found = false;

        // Reference rows of other snapshots in the same data set are ignored.
        if (ccWithoutFamily.ProjectFileSnapshotID != projectFileSnapshotRow.ID)
        {
          continue;
        }

        // This scan is linear over all instance rows for each reference, and only rows of the
        // current snapshot count as a match.
        foreach (DashboardDS.ProjectImportAndLinkRow projectImportAndLinkRow in
          projectDashboardDS.ProjectImportAndLink)
        {
          // A reference counts as used only when an instance row of this snapshot points at its
          // element ID.
          if (projectImportAndLinkRow.ProjectExternalFileReferenceElementID ==
            ccWithoutFamily.ElementID &&
            projectImportAndLinkRow.ProjectFileSnapshotID == projectFileSnapshotRow.ID)
          {
            found = true;
            break;
          }
        }

        if (!found)
        {
          // The placeholder reuses the reference's element ID as its own element ID, so it is
          // skipped when an instance row with that ID already exists.
          if (projectDashboardDS.ProjectImportAndLink.FindByElementIDProjectFileSnapshotID(
            ccWithoutFamily.ElementID, projectFileSnapshotRow.ID) == null)
          {
            // The row is given empty host view text and a host view ID of -1, which is set to null
            // immediately after the add.
            projectDashboardDS.ProjectImportAndLink.AddProjectImportAndLinkRow(
              ccWithoutFamily.ElementID,
              projectFileSnapshotRow.ID,
              ccWithoutFamily.ElementID,
              ccWithoutFamily.Name,
              isLinked,
              attachmentTypeRow,
              viewSpecific,
              hostViewName,
              viewElementId,
              referencingSheetName,
              referencingSheetNumber,
              worksetId,
              false).SetSingleHostViewElementIDNull();
          }
        }
      } // next ccWithoutFamily

      // It is not an error at this point to have no category row in the database, most
      // certainly not when you are refreshing a poorly registered instance (perhaps you 
      // became a second observer?). You can survive here
      if (createdProjectFamilyCategoryRow == null)
      {
        // With no category row, the fixed category ID is tried; if that also fails, the method
        // returns before any family data is written.
        createdProjectFamilyCategoryRow =
          projectDashboardDS.Category.FindByID(2147483645);
      }

      if (createdProjectFamilyCategoryRow == null)
      {
        // No category, no registration of a built-in family whose 
        // parameters can be modeled
        return;
      }

      // Each dictionary maps a reference element ID to the first instance row that got a family
      // type for it: one for non-linked rows, one for linked rows.
      Dictionary<long, DashboardDS.ProjectImportAndLinkRow>
        builtInFamilyRegistrationDictionary =
        new Dictionary<long, DashboardDS.ProjectImportAndLinkRow>();

      Dictionary<long, DashboardDS.ProjectImportAndLinkRow>
       builtInFamilyInstanceRegistrationDictionary =
       new Dictionary<long, DashboardDS.ProjectImportAndLinkRow>();

      // Last stage: every instance row in the table receives a family, a family type and, when its
      // element still exists, parameter values.
      foreach (DashboardDS.ProjectImportAndLinkRow projectImportAndLinkRow in
        projectDashboardDS.ProjectImportAndLink)
      {
        string elementUniqueId = string.Empty;

        // The row's element ID is converted to int to look up the document element; placeholder
        // and synthesized IDs that match no element give null.
        Element element = revitDocument.GetElement(new ElementId(
          Convert.ToInt32(projectImportAndLinkRow.ElementID)));
        if (element != null)
        {
          // The unique ID stays empty when no element is found and is stored that way on the
          // family type row.
          elementUniqueId = element.UniqueId;
        }

        DashboardDS.ProjectFamilyTypeRow projectFamilyTypeRow = null;
        DashboardDS.ProjectImportAndLinkRow projectImportAndLinkRow2 = null;

        // Linked rows go under the family with ID -2147473647 and all other rows under
        // -2147473648; each family is added once per snapshot and then found again.
        if (projectImportAndLinkRow.IsLinked)
        {
          createdProjectFamilyRow =
                projectDashboardDS.ProjectFamily.FindByElementIDProjectFileSnapshotID(
                -2147473647L,
                projectFileSnapshotRow.ID);

          if (createdProjectFamilyRow == null)
          {
            createdProjectFamilyRow = projectDashboardDS.ProjectFamily.
              AddProjectFamilyRow(
              -2147473647L,
              projectFileSnapshotRow,
              createdProjectFamilyCategoryRow,
              isShared,
              DashboardResourceStrings.ProjectFamilyImportsAndLinksFamilyName,
              isVaryByGroupInstance,
              DashboardResourceStrings.ProjectFamilyImportsAndLinksTypeName);
          }

          // Later instances of the same reference reuse the family type of the first one; for
          // example, two instances of one link both use the type whose ID is the first instance's
          // element ID.
          if (builtInFamilyInstanceRegistrationDictionary.ContainsKey(
            projectImportAndLinkRow.ProjectExternalFileReferenceElementID))
          {
            projectImportAndLinkRow2 =
              builtInFamilyInstanceRegistrationDictionary[
              projectImportAndLinkRow.ProjectExternalFileReferenceElementID];
          }

          if (projectImportAndLinkRow2 == null)
          {
            // Every Project Import and Link row will have its own family type
            try
            {
              // The new family type takes the instance row's element ID as its own ID and the
              // parent reference row's name as its name.
              projectFamilyTypeRow = projectDashboardDS.ProjectFamilyType.
              AddProjectFamilyTypeRow(
              projectImportAndLinkRow.ElementID,
              projectFileSnapshotRow.ID,
              createdProjectFamilyRow.ElementID,
              isUserCreated,
              projectImportAndLinkRow.ProjectExternalFileReferenceRowParent.Name,
              isVaryByGroupInstance,
              elementUniqueId);

              // The reference is registered only after the add succeeds, so a failed add leaves
              // the next instance to try adding a type again.
              builtInFamilyInstanceRegistrationDictionary.Add(
                projectImportAndLinkRow.ProjectExternalFileReferenceElementID,
                projectImportAndLinkRow);
            }
            catch
            {
              // Glitch. Perhaps we asked for the same ProjectFamilyType to be added in a second 
              // instance in time
              projectFamilyTypeRow = projectDashboardDS.ProjectFamilyType.
                FindByElementIDProjectFileSnapshotID(projectImportAndLinkRow.ElementID,
                projectFileSnapshotRow.ID);
            }
          }
          else
          {
            // Save some database storage
            projectFamilyTypeRow = projectDashboardDS.ProjectFamilyType.
              FindByElementIDProjectFileSnapshotID(
                projectImportAndLinkRow2.ElementID,
                projectFileSnapshotRow.ID);
          }
        }
        else
        {
          // Non-linked rows share the data-links family, created with the same flags as the linked
          // family but different names.
          createdProjectFamilyRow =
            projectDashboardDS.ProjectFamily.FindByElementIDProjectFileSnapshotID(
              -2147473648L,
              projectFileSnapshotRow.ID);

          if (createdProjectFamilyRow == null)
          {
            createdProjectFamilyRow = projectDashboardDS.ProjectFamily.
              AddProjectFamilyRow(
              -2147473648L,
              projectFileSnapshotRow,
              createdProjectFamilyCategoryRow,
              isShared,
              DashboardResourceStrings.ProjectFamilyDataLinksFamilyName,
              isVaryByGroupInstance,
              DashboardResourceStrings.ProjectFamilyDataLinksTypeName);
          }

          if (builtInFamilyRegistrationDictionary.ContainsKey(
            projectImportAndLinkRow.ProjectExternalFileReferenceElementID))
          {
            projectImportAndLinkRow2 =
              builtInFamilyRegistrationDictionary[
              projectImportAndLinkRow.ProjectExternalFileReferenceElementID];
          }

          if (projectImportAndLinkRow2 == null)
          {
            // Every Project Attachment row will have its own family type
            try
            {
              projectFamilyTypeRow = projectDashboardDS.ProjectFamilyType.
              AddProjectFamilyTypeRow(
              projectImportAndLinkRow.ElementID,
              projectFileSnapshotRow.ID,
              createdProjectFamilyRow.ElementID,
              isUserCreated,
              projectImportAndLinkRow.ProjectExternalFileReferenceRowParent.Name,
              isVaryByGroupInstance,
              elementUniqueId);

              // Registration follows the same rule as the linked branch: only a successful add
              // makes later instances of this reference reuse the type.
              builtInFamilyRegistrationDictionary.Add(
                projectImportAndLinkRow.ProjectExternalFileReferenceElementID,
                projectImportAndLinkRow);
            }
            catch
            {
              // Glitch. Perhaps we asked for the same ProjectFamilyType to be added in a second 
              // instance in time
              projectFamilyTypeRow = projectDashboardDS.ProjectFamilyType.
                FindByElementIDProjectFileSnapshotID(projectImportAndLinkRow.ElementID,
                projectFileSnapshotRow.ID);
            }
          }
          else
          {
            // Save some database storage
            projectFamilyTypeRow = projectDashboardDS.ProjectFamilyType.
              FindByElementIDProjectFileSnapshotID(
                projectImportAndLinkRow2.ElementID,
                projectFileSnapshotRow.ID);
          }
        }

        if (element != null)
        {
          // The family instance row built here is the owner of every virtual parameter value added
          // in the calls that follow.
          createdProjectFamilyInstanceRow = ProjectFamilyInstanceTableFunctions.ReadProjectImportAndLinkProjectFamilyInstanceData(
           element, projectFamilyTypeRow, getProjectDataFilter);

          // Each call below adds one value row for this instance, drawn from the instance row or
          // its parent reference row; reference-based values are skipped when the instance has no
          // parent reference.
          CreateProjectImportAndLinkParameterValueRow(projectImportAndLinkRow, projectDashboardDS,
            ProjectVirtualParameter.ProjectBuiltInParameterIDExternalFileReferenceAbsolutePath, projectFileSnapshotRow,
            createdProjectFamilyInstanceRow);

          CreateProjectImportAndLinkParameterValueRow(projectImportAndLinkRow, projectDashboardDS,
            ProjectVirtualParameter.ProjectBuiltInParameterIDExternalFileReferenceRelativePath, projectFileSnapshotRow,
            createdProjectFamilyInstanceRow);

          CreateProjectImportAndLinkParameterValueRow(projectImportAndLinkRow, projectDashboardDS,
            ProjectVirtualParameter.ProjectBuiltInParameterIDExternalFileReferencePathType, projectFileSnapshotRow,
            createdProjectFamilyInstanceRow);

          CreateProjectImportAndLinkParameterValueRow(projectImportAndLinkRow, projectDashboardDS,
            ProjectVirtualParameter.ProjectBuiltInParameterIDExternalFileReferenceSize, projectFileSnapshotRow,
            createdProjectFamilyInstanceRow);

          CreateProjectImportAndLinkParameterValueRow(projectImportAndLinkRow, projectDashboardDS,
            ProjectVirtualParameter.ProjectBuiltInParameterIDExternalFileReferenceLinkStatus, projectFileSnapshotRow,
            createdProjectFamilyInstanceRow);

          CreateProjectImportAndLinkParameterValueRow(projectImportAndLinkRow, projectDashboardDS,
            ProjectVirtualParameter.ProjectBuiltInParameterIDExternalFileReferenceElementType, projectFileSnapshotRow,
            createdProjectFamilyInstanceRow);

          CreateProjectImportAndLinkParameterValueRow(projectImportAndLinkRow, projectDashboardDS,
            ProjectVirtualParameter.ProjectBuiltInParameterIDExternalFileReferenceLocalName, projectFileSnapshotRow,
            createdProjectFamilyInstanceRow);

          CreateProjectImportAndLinkParameterValueRow(projectImportAndLinkRow, projectDashboardDS,
            ProjectVirtualParameter.ProjectBuiltInParameterIDExternalFileReferenceLastModifiedTime, projectFileSnapshotRow,
            createdProjectFamilyInstanceRow);

          CreateProjectImportAndLinkParameterValueRow(projectImportAndLinkRow, projectDashboardDS,
            ProjectVirtualParameter.ProjectBuiltInParameterIDIsProjectLink, projectFileSnapshotRow,
            createdProjectFamilyInstanceRow);

          CreateProjectImportAndLinkParameterValueRow(projectImportAndLinkRow, projectDashboardDS,
            ProjectVirtualParameter.ProjectBuiltInParameterIDImportOrLink, projectFileSnapshotRow,
            createdProjectFamilyInstanceRow);

          CreateProjectImportAndLinkParameterValueRow(projectImportAndLinkRow, projectDashboardDS,
            ProjectVirtualParameter.ProjectBuiltInParameterIDExternalFileReferenceAttachmentType, projectFileSnapshotRow,
            createdProjectFamilyInstanceRow);

          CreateProjectImportAndLinkParameterValueRow(projectImportAndLinkRow, projectDashboardDS,
            ProjectVirtualParameter.ProjectBuiltInParameterIDIsViewSpecific, projectFileSnapshotRow,
            createdProjectFamilyInstanceRow);

          CreateProjectImportAndLinkParameterValueRow(projectImportAndLinkRow, projectDashboardDS,
            ProjectVirtualParameter.ProjectBuiltInParameterIDHostViewName, projectFileSnapshotRow,
            createdProjectFamilyInstanceRow);

          CreateProjectImportAndLinkParameterValueRow(projectImportAndLinkRow, projectDashboardDS,
            ProjectVirtualParameter.ProjectBuiltInParameterIDHostViewElementID, projectFileSnapshotRow,
            createdProjectFamilyInstanceRow);

          CreateProjectImportAndLinkParameterValueRow(projectImportAndLinkRow, projectDashboardDS,
            ProjectVirtualParameter.ProjectBuiltInParameterIDReferencingSheetName, projectFileSnapshotRow,
            createdProjectFamilyInstanceRow);

          CreateProjectImportAndLinkParameterValueRow(projectImportAndLinkRow, projectDashboardDS,
            ProjectVirtualParameter.ProjectBuiltInParameterIDReferencingSheetNumber, projectFileSnapshotRow,
            createdProjectFamilyInstanceRow);

          CreateProjectImportAndLinkParameterValueRow(projectImportAndLinkRow, projectDashboardDS,
            ProjectVirtualParameter.ProjectBuiltInParameterIDWorksetName, projectFileSnapshotRow,
            createdProjectFamilyInstanceRow);

          CreateProjectImportAndLinkParameterValueRow(projectImportAndLinkRow, projectDashboardDS,
            ProjectVirtualParameter.ProjectBuiltInParameterIDIsPinned, projectFileSnapshotRow,
            createdProjectFamilyInstanceRow);

          // After the virtual values, the element's own Revit parameters are read for the same
          // snapshot.
          ProjectFamilyInstanceParameterValueTableFunctions.ReadProjectFamilyInstanceParameterValueData(
            element, projectFileSnapshotRow, getProjectDataFilter);
        }
      } // loop on ProjectImportAndLink row entries
    }
    #endregion Public member functions

    /// <summary>
    /// Creation of a ProjectFamilyInstanceParameterValueRow for a ProjectImportAndLinkRow
    /// object
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static DashboardDS.ProjectFamilyInstanceParameterValueRow CreateProjectImportAndLinkParameterValueRow(
      DashboardDS.ProjectImportAndLinkRow projectImportAndLinkRow,
      DashboardDS projectDashboardDS,
      ProjectVirtualParameter projectVirtualParameterId, DashboardDS.ProjectFileSnapshotRow projectFileSnapshotRow,
      DashboardDS.ProjectFamilyInstanceRow createdProjectFamilyInstanceRow)
    {
      // The virtual parameter's display name comes from its ID and is used only when a new
      // definition row has to be created.
      string virtualParameterName = ProjectVirtualParameterFunctions.
        GetProjectVirtualParameterName(projectVirtualParameterId);

      // All virtual parameters are filed under the Data parameter group and its group type ID row.
      DashboardDS.ParameterGroupRow parameterGroupRow =
      projectDashboardDS.ParameterGroup.FindByParameterGroup(
      BuiltInParameterGroup.PG_DATA);

      DashboardDS.GroupTypeIdRow groupTypeIdRow =
        projectDashboardDS.GroupTypeId.FindByTypeId(
        DashboardResourceStrings.GroupTypeIdDataName);

      // Left null until the switch picks the parameter and storage types for the requested
      // parameter.
      DashboardDS.ParameterTypeRow parameterTypeRow = null; // Process for each case

      DashboardDS.StorageTypeRow storageTypeRow = null; // Process for each case
      bool isVaryByGroupInstance = true;
      bool isInstance = false;
      bool isShared = false;
      bool isReadOnly = false;
      bool isHideWhenNoValue = false;
      bool hasValue = true;
      bool isReporting = false;
      string sharedParameterGUID = string.Empty;
      int hashCode = -1;
      DashboardDS.CategoryRow projectFamilyInstanceDefinitionsParameterCategoryRow =
      projectDashboardDS.Category.FindByBuiltInCategory(
      BuiltInCategory.OST_PropertySetTags);

      string userModifiableNameForParameter = string.Empty;
      bool hideInUI = true;

      // The MinValue sentinels mark values that are absent; after a value row is added they are
      // turned into null columns.
      bool valueHasValue = true;
      long valueAsElementID = long.MinValue;
      string valueAsString = string.Empty;
      double valueAsValueInSystemUnits = double.MinValue;
      double valueAsValueInDisplayUnits = double.MinValue;
      // Every value is stored with the "no unit symbol" row, so no unit symbol is shown.
      DashboardDS.UnitSymbolRow unitSymbolRow =
        projectDashboardDS.UnitSymbol.FindByUnitSymbolType(
        DashboardDS.UnitSymbolDataTable.UnitSymbol_UnitSYMBOL_NONETypeUnitSymbol);

      // Each case fills the value and chooses the parameter and storage types; reference-based
      // cases return null, adding nothing, when the instance row has no parent reference.
      switch ((int)projectVirtualParameterId)
      {
        case ((int)ProjectVirtualParameter.ProjectBuiltInParameterIDExternalFileReferenceAbsolutePath):
          if (projectImportAndLinkRow.ProjectExternalFileReferenceRowParent == null)
          {
            return null;
          }

          valueAsString = projectImportAndLinkRow.
            ProjectExternalFileReferenceRowParent.AbsolutePath;
          parameterTypeRow = projectDashboardDS.ParameterType.FindByParameterType(
            ParameterType.Text);

          storageTypeRow = projectDashboardDS.StorageType.FindByStorageType(
            StorageType.String);
          break;

        case ((int)ProjectVirtualParameter.ProjectBuiltInParameterIDExternalFileReferenceRelativePath):
          if (projectImportAndLinkRow.ProjectExternalFileReferenceRowParent == null)
          {
            return null;
          }

          valueAsString = projectImportAndLinkRow.
            ProjectExternalFileReferenceRowParent.RelativePath;
          parameterTypeRow = projectDashboardDS.ParameterType.FindByParameterType(
            ParameterType.Text);

          storageTypeRow = projectDashboardDS.StorageType.FindByStorageType(
            StorageType.String);
          break;

        case ((int)ProjectVirtualParameter.ProjectBuiltInParameterIDExternalFileReferencePathType):
          if (projectImportAndLinkRow.ProjectExternalFileReferenceRowParent == null)
          {
            return null;
          }

          valueAsString = projectImportAndLinkRow.
            ProjectExternalFileReferenceRowParent.PathTypeRow.DisplayName;
          parameterTypeRow = projectDashboardDS.ParameterType.FindByParameterType(
            ParameterType.Text);

          storageTypeRow = projectDashboardDS.StorageType.FindByStorageType(
            StorageType.String);
          break;

        case ((int)ProjectVirtualParameter.ProjectBuiltInParameterIDExternalFileReferenceSize):
          if (projectImportAndLinkRow.ProjectExternalFileReferenceRowParent == null)
          {
            return null;
          }

          // File size is stored both as text and as a number; unknown sizes appear as -1.
          valueAsString = projectImportAndLinkRow.
            ProjectExternalFileReferenceRowParent.FileSizeInBytes.ToString();
          parameterTypeRow = projectDashboardDS.ParameterType.FindByParameterType(
            ParameterType.Number);

          storageTypeRow = projectDashboardDS.StorageType.FindByStorageType(
            StorageType.Double);
          valueAsValueInSystemUnits = (double)projectImportAndLinkRow.
            ProjectExternalFileReferenceRowParent.FileSizeInBytes;
          valueAsValueInDisplayUnits = (double)projectImportAndLinkRow.
            ProjectExternalFileReferenceRowParent.FileSizeInBytes;

          break;

        case ((int)ProjectVirtualParameter.ProjectBuiltInParameterIDExternalFileReferenceLinkStatus):
          if (projectImportAndLinkRow.ProjectExternalFileReferenceRowParent == null)
          {
            return null;
          }

          valueAsString = projectImportAndLinkRow.
            ProjectExternalFileReferenceRowParent.LinkedFileStatusRow.DisplayName;
          parameterTypeRow = projectDashboardDS.ParameterType.FindByParameterType(
            ParameterType.Text);

          storageTypeRow = projectDashboardDS.StorageType.FindByStorageType(
            StorageType.String);
          break;

        case ((int)ProjectVirtualParameter.ProjectBuiltInParameterIDExternalFileReferenceElementType):
          if (projectImportAndLinkRow.ProjectExternalFileReferenceRowParent == null)
          {
            return null;
          }

          valueAsString = projectImportAndLinkRow.
            ProjectExternalFileReferenceRowParent.ExternalFileReferenceTypeRow.DisplayName;
          parameterTypeRow = projectDashboardDS.ParameterType.FindByParameterType(
            ParameterType.Text);

          storageTypeRow = projectDashboardDS.StorageType.FindByStorageType(
          StorageType.String);
          break;

        case ((int)ProjectVirtualParameter.ProjectBuiltInParameterIDExternalFileReferenceLocalName):
          if (projectImportAndLinkRow.ProjectExternalFileReferenceRowParent == null)
          {
            return null;
          }

          valueAsString = projectImportAndLinkRow.
            ProjectExternalFileReferenceRowParent.LocalAlias;
          parameterTypeRow = projectDashboardDS.ParameterType.FindByParameterType(
            ParameterType.Text);

          storageTypeRow = projectDashboardDS.StorageType.FindByStorageType(
            StorageType.String);
          break;

        case ((int)ProjectVirtualParameter.ProjectBuiltInParameterIDExternalFileReferenceLastModifiedTime):
          if (projectImportAndLinkRow.ProjectExternalFileReferenceRowParent == null)
          {
            return null;
          }

          // A null modified time produces a value row marked as having no value, with empty text.
          if (projectImportAndLinkRow.ProjectExternalFileReferenceRowParent.IsLastModifiedTimeNull())
          {
            valueHasValue = false;
          }
          else
          {
            // Times are formatted with a fixed custom pattern, so the text does not depend on the
            // current culture's date settings.
            valueAsString = projectImportAndLinkRow.
              ProjectExternalFileReferenceRowParent.LastModifiedTime.ToString(
              "yyyy/MM/dd '-' hh:mm:ss");
          }

          parameterTypeRow = projectDashboardDS.ParameterType.FindByParameterType(
            ParameterType.Text);

          storageTypeRow = projectDashboardDS.StorageType.FindByStorageType(
            StorageType.String);
          break;

        case ((int)ProjectVirtualParameter.ProjectBuiltInParameterIDIsProjectLink):
          // Yes/No parameters store 1.0 or 0.0 as their number, with integer storage and the
          // shared Yes/No texts.
          if (projectImportAndLinkRow.IsLinked)
          {
            valueAsString = Common.ValueAsStringForYes;
            valueAsValueInSystemUnits = 1.0;
            valueAsValueInDisplayUnits = 1.0;
          }
          else
          {
            valueAsString = Common.ValueAsStringForNo;
            valueAsValueInSystemUnits = 0.0;
            valueAsValueInDisplayUnits = 0.0;
          }

          parameterTypeRow = projectDashboardDS.ParameterType.FindByParameterType(
            ParameterType.YesNo);
          storageTypeRow = projectDashboardDS.StorageType.FindByStorageType(
            StorageType.Integer);
          break;

        case ((int)ProjectVirtualParameter.ProjectBuiltInParameterIDImportOrLink):
          // Import-or-link is text only; its numbers stay at MinValue and end up as null columns.
          if (projectImportAndLinkRow.IsLinked)
          {
            valueAsString = DashboardResourceStrings.ValueAsStringForLink;
            valueAsValueInSystemUnits = double.MinValue;
            valueAsValueInDisplayUnits = double.MinValue;
          }
          else
          {
            valueAsString = DashboardResourceStrings.ValueAsStringForImport;
            valueAsValueInSystemUnits = double.MinValue;
            valueAsValueInDisplayUnits = double.MinValue;
          }

          parameterTypeRow = projectDashboardDS.ParameterType.FindByParameterType(
            ParameterType.Text);
          storageTypeRow = projectDashboardDS.StorageType.FindByStorageType(
            StorageType.String);
          break;

        case ((int)ProjectVirtualParameter.ProjectBuiltInParameterIDExternalFileReferenceAttachmentType):
          valueAsString = projectImportAndLinkRow.AttachmentTypeRow.DisplayName;

          parameterTypeRow = projectDashboardDS.ParameterType.FindByParameterType(
            ParameterType.Text);
          storageTypeRow = projectDashboardDS.StorageType.FindByStorageType(
            StorageType.String);
          break;

        case ((int)ProjectVirtualParameter.ProjectBuiltInParameterIDIsViewSpecific):
          if (projectImportAndLinkRow.IsViewSpecific)
          {
            valueAsString = Common.ValueAsStringForYes;
            valueAsValueInSystemUnits = 1.0;
            valueAsValueInDisplayUnits = 1.0;
          }
          else
          {
            valueAsString = Common.ValueAsStringForNo;
            valueAsValueInSystemUnits = 0.0;
            valueAsValueInDisplayUnits = 0.0;
          }

          parameterTypeRow = projectDashboardDS.ParameterType.FindByParameterType(
            ParameterType.YesNo);
          storageTypeRow = projectDashboardDS.StorageType.FindByStorageType(
            StorageType.Integer);
          break;

        case ((int)ProjectVirtualParameter.ProjectBuiltInParameterIDHostViewName):
          valueAsString = projectImportAndLinkRow.HostViewName;
          parameterTypeRow = projectDashboardDS.ParameterType.FindByParameterType(
            ParameterType.Text);
          storageTypeRow = projectDashboardDS.StorageType.FindByStorageType(
            StorageType.String);

          break;

        case ((int)ProjectVirtualParameter.ProjectBuiltInParameterIDHostViewElementID):
          // A null host view ID gives a value row without a value; otherwise the ID is stored as
          // text and as a number.
          if (projectImportAndLinkRow.IsSingleHostViewElementIDNull())
          {
            valueHasValue = false;
          }
          else
          {
            valueAsString = projectImportAndLinkRow.SingleHostViewElementID.ToString();
            valueAsValueInSystemUnits = (double)projectImportAndLinkRow.SingleHostViewElementID;
            valueAsValueInDisplayUnits = (double)projectImportAndLinkRow.SingleHostViewElementID;
          }

          parameterTypeRow = projectDashboardDS.ParameterType.FindByParameterType(
            ParameterType.Integer);
          storageTypeRow = projectDashboardDS.StorageType.FindByStorageType(
            StorageType.Integer);
          break;

        case ((int)ProjectVirtualParameter.ProjectBuiltInParameterIDReferencingSheetName):
          valueAsString = projectImportAndLinkRow.ReferencingSheetName;
          parameterTypeRow = projectDashboardDS.ParameterType.FindByParameterType(
            ParameterType.Text);
          storageTypeRow = projectDashboardDS.StorageType.FindByStorageType(
            StorageType.String);
          break;

        case ((int)ProjectVirtualParameter.ProjectBuiltInParameterIDReferencingSheetNumber):
          valueAsString = projectImportAndLinkRow.ReferencingSheetNumber;
          parameterTypeRow = projectDashboardDS.ParameterType.FindByParameterType(
            ParameterType.Text);
          storageTypeRow = projectDashboardDS.StorageType.FindByStorageType(
            StorageType.String);
          break;

        case ((int)ProjectVirtualParameter.ProjectBuiltInParameterIDWorksetName):
          // Instances with no workset row get a value row marked as having no value.
          if (projectImportAndLinkRow.ProjectWorksetRowParent == null)
          {
            valueHasValue = false;
          }
          else
          {
            valueAsString = projectImportAndLinkRow.ProjectWorksetRowParent.Name;
          }

          parameterTypeRow = projectDashboardDS.ParameterType.FindByParameterType(
            ParameterType.Text);

          storageTypeRow = projectDashboardDS.StorageType.FindByStorageType(
            StorageType.String);
          break;

        case ((int)ProjectVirtualParameter.ProjectBuiltInParameterIDIsPinned):
          if (projectImportAndLinkRow.Pinned)
          {
            valueAsString = Common.ValueAsStringForYes;
            valueAsValueInSystemUnits = 1.0;
            valueAsValueInDisplayUnits = 1.0;
          }
          else
          {
            valueAsString = Common.ValueAsStringForNo;
            valueAsValueInSystemUnits = 0.0;
            valueAsValueInDisplayUnits = 0.0;
          }

          parameterTypeRow = projectDashboardDS.ParameterType.FindByParameterType(
            ParameterType.YesNo);
          storageTypeRow = projectDashboardDS.StorageType.FindByStorageType(
            StorageType.Integer);
          break;

        default:
          // Any parameter ID not handled above is rejected with an exception naming that ID.
          throw new Exception(string.Format(
            DashboardResourceStrings.UnhandledProjectVirtualParameterID,
            projectVirtualParameterId.ToString()));
      }
      // Definitions are keyed by parameter ID, snapshot and family, so every instance of one
      // family shares a single definition row per virtual parameter.
      DashboardDS.ProjectFamilyParameterDefinitionRow projectFamilyParameterDefinitionRow =
        projectDashboardDS.ProjectFamilyParameterDefinition.
          FindByElementIDProjectFileSnapshotIDProjectFamilyElementID(
            (long)projectVirtualParameterId, projectFileSnapshotRow.ID,
            createdProjectFamilyInstanceRow.ProjectFamilyTypeRowParent.ProjectFamilyRowParent.ElementID);

      if (projectFamilyParameterDefinitionRow == null)
      {
        DashboardDS.SpecTypeIdRow specTypeIdRow = null;
        // The spec type row is derived from the parameter type row when the switch found one.
        if (parameterTypeRow != null)
        {
          specTypeIdRow =
            parameterTypeRow.GetSpecTypeIdRow();
        }

        // The parameter ID itself is used both as the definition's element ID and as its integer
        // ID column.
        projectFamilyParameterDefinitionRow =
          projectDashboardDS.ProjectFamilyParameterDefinition.
          AddProjectFamilyParameterDefinitionRow(
          (long)projectVirtualParameterId,
          projectFileSnapshotRow.ID,
          createdProjectFamilyInstanceRow.ProjectFamilyTypeRowParent.ProjectFamilyRowParent.ElementID,
          virtualParameterName,
          parameterGroupRow,
          parameterTypeRow,
          storageTypeRow,
          isVaryByGroupInstance,
          isInstance,
          isShared,
          isReadOnly,
          isHideWhenNoValue,
          hasValue,
          isReporting,
          sharedParameterGUID,
          hashCode,
          (int)projectVirtualParameterId,
          projectFamilyInstanceDefinitionsParameterCategoryRow,
          userModifiableNameForParameter,
          hideInUI,
          specTypeIdRow,
          groupTypeIdRow,
          (string)null);

        // These columns are nulled straight after the add because the virtual parameters have no
        // built-in ID, parameter type ID, family type category or shared GUID.
        projectFamilyParameterDefinitionRow.SetBuiltInParameterIDNull();
        projectFamilyParameterDefinitionRow.SetParameterTypeIdTypeIDNull();
        projectFamilyParameterDefinitionRow.SetFamilyTypeParameterCategoryIDNull();
        projectFamilyParameterDefinitionRow.SetSharedParameterGUIDNull();
      }

      // Value rows are keyed by definition, snapshot and family instance; an existing value row is
      // returned unchanged, so repeated reads do not update it.
      DashboardDS.ProjectFamilyInstanceParameterValueRow
        projectFamilyInstanceParameterValueRow =
          projectDashboardDS.ProjectFamilyInstanceParameterValue.
          FindByProjectFamilyParameterDefinitionElementIDProjectFileSnapshotIDProjectFamilyInstanceElementID(
            projectFamilyParameterDefinitionRow.ElementID, projectFileSnapshotRow.ID,
            createdProjectFamilyInstanceRow.ElementID);

      if (projectFamilyInstanceParameterValueRow == null)
      {
        projectFamilyInstanceParameterValueRow =
          projectDashboardDS.ProjectFamilyInstanceParameterValue.
          AddProjectFamilyInstanceParameterValueRow(
            projectFamilyParameterDefinitionRow.ElementID, projectFileSnapshotRow.ID,
            createdProjectFamilyInstanceRow.ElementID,
            createdProjectFamilyInstanceRow.ProjectFamilyTypeRowParent.ProjectFamilyRowParent.ElementID,
            valueHasValue,
            isShared,
            valueAsElementID,
            valueAsString,
            valueAsValueInSystemUnits,
            valueAsValueInDisplayUnits,
            unitSymbolRow,
            unitSymbolRow == null ? null : unitSymbolRow.Symbol,
            unitSymbolRow == null ? false : unitSymbolRow.IsPrefixed);

        // The prefix flag is cleared to null only when there is no unit symbol row at all.
        if (unitSymbolRow == null)
        {
          projectFamilyInstanceParameterValueRow.
            SetDisplayUnitsSymbolIsPrefixedNull();
        }

        // Sentinels become nulls here; because no case sets valueAsElementID, that column always
        // ends null.
        if (valueAsValueInSystemUnits == double.MinValue)
        {
          projectFamilyInstanceParameterValueRow.
            SetValueInSystemUnitsNull();
        }

        if (valueAsValueInDisplayUnits == double.MinValue)
        {
          projectFamilyInstanceParameterValueRow.
            SetValueInDisplayUnitsNull();
        }

        if (valueAsElementID == long.MinValue)
        {
          projectFamilyInstanceParameterValueRow.
            SetValueAsElementIDNull();
        }

        // The display-unit symbol ID is always nulled on new value rows.
        projectFamilyInstanceParameterValueRow.SetDisplayUnitsSymbolIDNull();
      }
      // Returns the existing or new value row; the callers in this file ignore the result.
      return projectFamilyInstanceParameterValueRow;
    }

    /// <summary>
    /// Get the size of a file in bytes
    /// </summary>
    /// <param name="absolutePath">Absolute path to the file</param>
    /// <param name="relativePath">External file reference relative path</param>
    /// <param name="parentPath">Path of parent file, if any</param>
    /// <returns>
    /// length of file in bytes; length of file with same name as file at <paramref name="relativePath"/>
    /// in path of <paramref name="parentPath"/>; -1 if no such file is found
    /// </returns>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static long GetFileSizeInBytes(string absolutePath,
      string relativePath,
      string parentPath)
    {
      // The absolute path is tried first; only if no file is there is the relative path resolved
      // against the parent's folder.
      try
      {
        FileInfo fileInfo = null;

        if (File.Exists(absolutePath))
        {
          fileInfo = new FileInfo(absolutePath);
        }
        else
        {
          string linkOrImportPath = relativePath;
          // With a parent path, the relative path is joined to the parent's folder, e.g.
          // C:\Proj\A.rvt and Links\B.dwg give C:\Proj\Links\B.dwg; without one, the relative path
          // is checked as given.
          if (!string.IsNullOrWhiteSpace(parentPath))
          {
            linkOrImportPath = Path.Combine(
              Path.GetDirectoryName(parentPath),
              relativePath);
          }

          if (File.Exists(linkOrImportPath))
          {
            fileInfo = new FileInfo(linkOrImportPath);
          }
        }

        if (fileInfo != null)
        {
          // The length is read from the first existing candidate file.
          return fileInfo.Length;
        }
      }
      catch
      {
      }

      // Any exception while probing the paths, or no file at either path, gives -1, which callers
      // store as an unknown size.
      return -1;
    }

    /// <summary>
    /// Get RevitLinkType for a RevitLinkInstance
    /// </summary>
    /// <param name="revitLinkInstance">imported RevitLinkInstance</param>
    /// <returns>Matching RevitLinkType</returns>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static RevitLinkType GetRevitLinkType(RevitLinkInstance revitLinkInstance)
    {
      // The type is looked up in the instance's own document; the as-cast yields null when that
      // element is not a RevitLinkType.
      ElementId elementTypeId = revitLinkInstance.GetTypeId();
      return revitLinkInstance.Document.GetElement(elementTypeId) as RevitLinkType;
    }
  }
  #endregion Revit Dashboard database
}
