/*
 * Builds a snapshot of a Revit document's external file references and of the placed imports and
 * links that use them, writing the results into the typed DashboardDS dataset that owns the given
 * snapshot row. FillAll runs in fixed phases: it records references reported by ExternalFileUtils
 * and linked image types, then placed import and link elements, then gives every reference with no
 * placed element its own import-and-link row, and finally attaches all import-and-link rows to two
 * virtual families with their own family types, instances and virtual parameter values. Rows are
 * looked up before they are added, so existing rows are kept rather than duplicated.
 * GetFileSizeInBytes and GetRevitLinkTypeFromRevitLinkInstance are small helpers, and
 * FillVirtualParametersForImportAndLinkRow turns one import-and-link row field into a parameter
 * definition row and a value row.
 */
namespace TELBEZO.Revit.DashboardDAL {
    using TELBEZO.Revit.DashboardData;
    using TELBEZO.Revit.FileReader;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using Autodesk.Revit.DB;

    /// <summary>
    /// Stateless helpers that share only the NoHostViewText value; each call works entirely through
    /// the dataset reached from the snapshot row it is given.
    /// </summary>
    internal static class ProjectLinkTableFunctions {
        /// <summary>
        /// Text used as the host view name when an element has no owner view, and also as both
        /// sheet name and sheet number in that case. It is a mutable static field, so a change here
        /// affects every later fill.
        /// </summary>
        internal static string NoHostViewText = "<View Group/Assembly/Link/etc>";

        /// <summary>
        /// Fills the import, link and external reference tables for one snapshot, and optionally
        /// clears them first. Every lookup and every add is scoped to projectFileSnapshotRow.ID, so
        /// rows already present for that snapshot are kept and not overwritten. The later phases
        /// read rows added by the earlier ones, so the phase order matters: import-and-link rows
        /// need their reference rows to exist, and the family phase needs the import-and-link rows.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void FillAll(Autodesk.Revit.DB.Document doc, TELBEZO.Revit.DashboardData.DashboardDS.ProjectFileSnapshotRow projectFileSnapshotRow, GetProjectDataFilters getProjectDataFilters, bool deleteExistingRows) {
            // The document is checked before the arguments, so a rejected document stops the call
            // before any table is touched.
            Common.GetConstructionGraphLogWriterCollection().ValidateProjectDocument(doc);
            if (projectFileSnapshotRow == null) {
                throw new ArgumentNullException("projectFileSnapshotRow");
            }
            if (getProjectDataFilters == null) {
                throw new ArgumentNullException("getProjectDataFilters");
            }
            // All tables are reached through the snapshot row's own DataSet, so the new rows land
            // in the same dataset as that snapshot row.
            TELBEZO.Revit.DashboardData.DashboardDS dashboardDS = projectFileSnapshotRow.Table.DataSet as TELBEZO.Revit.DashboardData.DashboardDS;
            // Clearing happens before the filter check, so with imports and links excluded the
            // caller still gets empty tables when asked to delete.
            if (deleteExistingRows) {
                // The second argument is passed as true for both tables. Rows of both tables go,
                // not only the rows of this snapshot.
                Common.GetAdjusterDataTableFunctions().DeleteAllRowsAndChildTableRows(dashboardDS.ProjectImportAndLink, true);
                Common.GetAdjusterDataTableFunctions().DeleteAllRowsAndChildTableRows(dashboardDS.ProjectExternalFileReference, true);
            }
            // With imports and links excluded, the method ends here with no rows added.
            if (!getProjectDataFilters.IncludeProjectImportsAndLinks) {
                return;
            }
            // The file reader is created lazily, at most once per call, and only if some reference
            // points to a rooted .rvt path.
            RevitFileReadingFunctions revitFileReadingFunctions = null;
            // These lookup rows and flags are reused across all phases. Each phase reassigns the
            // rows it needs before using them. The three family flags keep their starting values
            // and are only passed on as constants to the family and family type rows near the end.
            TELBEZO.Revit.DashboardData.DashboardDS.PathTypeRow pathTypeRow_20 = null;
            TELBEZO.Revit.DashboardData.DashboardDS.LinkedFileStatusRow linkedFileStatusRow_ = null;
            TELBEZO.Revit.DashboardData.DashboardDS.ExternalFileReferenceTypeRow externalFileReferenceTypeRow_ = null;
            TELBEZO.Revit.DashboardData.DashboardDS.AttachmentTypeRow attachmentTypeRow_ = null;
            TELBEZO.Revit.DashboardData.DashboardDS.CategoryRow categoryRow_ = null;
            TELBEZO.Revit.DashboardData.DashboardDS.ProjectFamilyRow projectFamilyRow_0 = null;
            TELBEZO.Revit.DashboardData.DashboardDS.ProjectFamilyTypeRow projectFamilyTypeRow_0 = null;
            TELBEZO.Revit.DashboardData.DashboardDS.ProjectFamilyInstanceRow projectFamilyInstanceRow_ = null;
            bool projectFamilyIsAComponent_0 = true;
            bool projectFamilyHostFlippedX = false;
            bool projectFamilyHostFlippedZ = true;
            bool projectFamilyWorkplanFlippedY = false;
            // Holds an absolute path only when the reader reports that the linked .rvt is a local
            // file of a central project file; otherwise it stays empty.
            string revitLinkIsRootedFilePath = string.Empty;
            // DateTime.MinValue means no time was found. After the row is added, the
            // LastModifiedTime column is set to null for that case.
            DateTime absolutePathLastModifiedTimeUtc = DateTime.MinValue;
            // Phase one: each external file reference known to Revit, keyed by the ID of the
            // element that owns it.
            foreach (ElementId v_ in Autodesk.Revit.DB.ExternalFileUtils.GetAllExternalFileReferences(doc)) {
                Autodesk.Revit.DB.ExternalFileReference externalFileReference_0 = ExternalFileUtils.GetExternalFileReference(doc, v_);
                string referenceName_0 = string.Empty;
                // The referencing element's name is preferred. If that element cannot be found,
                // the file name part of the absolute path is used instead.
                ElementId v__ = externalFileReference_0.GetReferencingId();
                Element v___ = doc.GetElement(v__);
                if (v___ != null) {
                    referenceName_0 = v___.Name;
                }
                else {
                    // Example: an absolute path of C:\Links\Site.dwg gives the name Site.dwg.
                    referenceName_0 = Path.GetFileName(ModelPathUtils.ConvertModelPathToUserVisiblePath(externalFileReference_0.GetAbsolutePath()));
                }
                // References are unique by name within a snapshot. A second reference with a name
                // already recorded is skipped, even if its paths differ.
                if (dashboardDS.ProjectExternalFileReference.FindByName(referenceName_0, projectFileSnapshotRow) == null) {
                    // The absolute path and the stored path are both turned into user-visible
                    // strings. For a relative reference the two can differ, and GetFileSizeInBytes
                    // uses that difference.
                    string absolutePath_0 = ModelPathUtils.ConvertModelPathToUserVisiblePath(externalFileReference_0.GetAbsolutePath());
                    string relativePath_0 = ModelPathUtils.ConvertModelPathToUserVisiblePath(externalFileReference_0.GetPath());
                    // Revit enum values are cast to int and used as lookup row IDs. A missing
                    // lookup row gives null, which is passed on as is.
                    pathTypeRow_20 = dashboardDS.PathType.FindByID((int)externalFileReference_0.PathType);
                    linkedFileStatusRow_ = dashboardDS.LinkedFileStatus.FindByID((int)externalFileReference_0.GetLinkedFileStatus());
                    externalFileReferenceTypeRow_ = dashboardDS.ExternalFileReferenceType.FindByID((int)externalFileReference_0.ExternalFileReferenceType);
                    // Reset for each reference, so a value found for an earlier link is not
                    // carried over to this one.
                    revitLinkIsRootedFilePath = string.Empty;
                    // Example: D:\Models\Arch.RVT qualifies, because the extension check ignores
                    // case. The relative path Arch.rvt does not qualify, because it is not rooted.
                    if (absolutePath_0.ToUpperInvariant().EndsWith(".RVT") && Path.IsPathRooted(absolutePath_0)) {
                        if (revitFileReadingFunctions == null) {
                            revitFileReadingFunctions = new RevitFileReadingFunctions(Common.GetRevitProductVersion());
                        }
                        // Any exception from reading the file is swallowed, which leaves the path
                        // empty.
                        try {
                            if (revitFileReadingFunctions.IsLocalFileFromACentralProjectFile(absolutePath_0)) {
                                revitLinkIsRootedFilePath = absolutePath_0;
                            }
                        }
                        catch {
                        }
                    }
                    // The last write time is read only when the file exists at the absolute path.
                    // Failures are swallowed and leave MinValue in place.
                    absolutePathLastModifiedTimeUtc = DateTime.MinValue;
                    if (File.Exists(absolutePath_0)) {
                        try {
                            System.IO.FileInfo fileInfo_ = new System.IO.FileInfo(absolutePath_0);
                            absolutePathLastModifiedTimeUtc = fileInfo_.LastWriteTime;
                        }
                        catch {
                        }
                    }
                    // The row key is the referencing element's ID plus the snapshot ID. The add
                    // below runs only when that key is not taken yet.
                    var projectExternalFileReferenceRow_ = dashboardDS.ProjectExternalFileReference.FindByElementIDProjectFileSnapshotID(Common.GetElementIDFromElementId(v__), projectFileSnapshotRow.ID);
                    if (projectExternalFileReferenceRow_ == null) {
                        // The file size comes from GetFileSizeInBytes, which falls back to the
                        // stored path resolved against the host document's folder. It gives -1
                        // when no file is found.
                        projectExternalFileReferenceRow_ = dashboardDS.ProjectExternalFileReference.AddProjectExternalFileReferenceRow(
                            Common.GetElementIDFromElementId(v__),
                            projectFileSnapshotRow,
                            referenceName_0,
                            absolutePath_0,
                            relativePath_0,
                            pathTypeRow_20,
                            GetFileSizeInBytes(absolutePath_0, relativePath_0, doc.PathName),
                            linkedFileStatusRow_,
                            externalFileReferenceTypeRow_,
                            revitLinkIsRootedFilePath,
                            absolutePathLastModifiedTimeUtc);
                        // Stores a null column instead of the MinValue sentinel when no
                        // modification time was read.
                        if (absolutePathLastModifiedTimeUtc == DateTime.MinValue) {
                            projectExternalFileReferenceRow_.SetLastModifiedTimeNull();
                        }
                    }
                }
            }
            // Phase two: image types whose source is a linked file. They become reference rows
            // keyed by the image type's own element ID.
            FilteredElementCollector filteredElementCollector_1 = new FilteredElementCollector(doc);
            List<ImageType> imageTypeClasses = filteredElementCollector_1.OfClass(typeof(ImageType)).Cast<ImageType>().ToList();
            // Image references never carry a local-file path.
            revitLinkIsRootedFilePath = string.Empty;
            foreach (ImageType imageType_ in imageTypeClasses) {
                // The nullable flag is true only for linked images, so the block below runs just
                // when Source is Link.
                bool? v_2 = null;
                if (imageType_.Source == ImageTypeSource.Link) {
                    v_2 = true;
                }
                if (v_2.HasValue && v_2.Value) {
                    // Images are also deduplicated by name within the snapshot, just like the
                    // references from phase one.
                    if (dashboardDS.ProjectExternalFileReference.FindByName(imageType_.Name, projectFileSnapshotRow) == null) {
                        // Image references use fixed lookup row IDs for path type, status and
                        // reference type, not values read from Revit.
                        pathTypeRow_20 = dashboardDS.PathType.FindByID(1);
                        linkedFileStatusRow_ = dashboardDS.LinkedFileStatus.FindByID(2);
                        externalFileReferenceTypeRow_ = dashboardDS.ExternalFileReferenceType.FindByID(0);
                        absolutePathLastModifiedTimeUtc = DateTime.MinValue;
                        // Path is used both as the file-existence check and as the absolute and
                        // relative path, so the size lookup and the time lookup both test the same
                        // string.
                        if (File.Exists(imageType_.Path)) {
                            try {
                                System.IO.FileInfo fileInfo_ = new System.IO.FileInfo(imageType_.Path);
                                absolutePathLastModifiedTimeUtc = fileInfo_.LastWriteTime;
                            }
                            catch {
                            }
                        }
                        var projectExternalFileReferenceRow_ = dashboardDS.ProjectExternalFileReference.FindByElementIDProjectFileSnapshotID(Common.GetElementIDFromElementId(imageType_.Id), projectFileSnapshotRow.ID);
                        if (projectExternalFileReferenceRow_ == null) {
                            // Absolute and relative path both take imageType_.Path, so
                            // GetFileSizeInBytes tries that path first and then the same path
                            // resolved against the document's folder.
                            projectExternalFileReferenceRow_ = dashboardDS.ProjectExternalFileReference.AddProjectExternalFileReferenceRow(
                                Common.GetElementIDFromElementId(imageType_.Id),
                                projectFileSnapshotRow,
                                imageType_.Name,
                                imageType_.Path,
                                imageType_.Path,
                                pathTypeRow_20,
                                GetFileSizeInBytes(imageType_.Path, imageType_.Path, doc.PathName),
                                linkedFileStatusRow_,
                                externalFileReferenceTypeRow_,
                                revitLinkIsRootedFilePath,
                                absolutePathLastModifiedTimeUtc);
                            if (absolutePathLastModifiedTimeUtc == DateTime.MinValue) {
                                projectExternalFileReferenceRow_.SetLastModifiedTimeNull();
                            }
                        }
                    }
                }
            }
            // Phase three: collects every viewport so that a view can later be traced to the sheet
            // it is placed on. A new collector is made for each query, because a
            // FilteredElementCollector keeps the filters already applied to it.
            FilteredElementCollector filteredElementCollector = new FilteredElementCollector(doc);
            // Get all viewports in the document
            List<Viewport> viewports = filteredElementCollector.OfClass(typeof(Viewport)).Cast<Viewport>().ToList();
            filteredElementCollector = new FilteredElementCollector(doc);
            IList<Element> importInstances = filteredElementCollector.OfClass(typeof(ImportInstance)).ToElements();
            filteredElementCollector = new FilteredElementCollector(doc);
            // Union merges the element lists and drops entries that are equal under default
            // equality. The merged sequence is only evaluated when the loop below enumerates it.
            IEnumerable<Element> imports = importInstances
                .Union(filteredElementCollector.OfClass(typeof(RevitLinkInstance)).ToElements());
            filteredElementCollector = new FilteredElementCollector(doc);
            // IFC link elements come from a category query that excludes element types, so only
            // placed elements are added.
            var ifcLinks = imports.Union(filteredElementCollector.OfCategory(BuiltInCategory.OST_IFCLinks).WhereElementIsNotElementType().ToElements());

            IEnumerable<Element> CostElems = null;
            filteredElementCollector = new FilteredElementCollector(doc);
            CostElems = filteredElementCollector.OfCategory(BuiltInCategory.OST_CostGroups).WhereElementIsNotElementType().ToElements();
            // Cost group and NW import elements are added in the same way, so all five kinds of
            // element go through one loop.
            var cost = ifcLinks.Union(CostElems);
            filteredElementCollector = new FilteredElementCollector(doc);
            IEnumerable<Element> NwImports = filteredElementCollector.OfCategory(BuiltInCategory.OST_NWImports).WhereElementIsNotElementType().ToElements();
            var imports2 = cost.Union(NwImports);
            // Iterate through the placed instances
            bool includeInViews = true;
            // These values are reset per element at the top of the loop before use; they are
            // declared outside so their last values remain visible afterwards.
            string hostViewName = string.Empty;
            long viewElementId = -1;
            string referencingSheetName = "";
            string referencingSheetNumber = "";
            // Holds the workset row ID for the current element, or -1 when no workset row exists
            // for it.
            int singleHostViewElementID = -1;
            // Each placed element gets one import-and-link row, keyed by its element ID and the
            // snapshot ID.
            foreach (Element perspective in imports2) {
                if (perspective != null) {
                    referencingSheetName = "";
                    referencingSheetNumber = "";
                    // Starts from the no-host text. This value stays only when the element has an
                    // owner view but that view cannot be read.
                    hostViewName = NoHostViewText;

                    Autodesk.Revit.DB.Category category = perspective.Category;
                    string name = string.Empty;
                    long categoryElementId = -1L;
                    // -1 means the element has no owner view, as is the case for model elements.
                    // The category ID stays -1 when the element has no category.
                    viewElementId = -1;
                    string viewType_ = string.Empty;
                    if (category != null) {
                        name = category.Name;
                        categoryElementId = Common.GetElementIDFromElementId(category.Id);
                    }

                    // The display type name is the Type Mark parameter when it is present and not
                    // blank, otherwise the element name.
                    var typeName__ = "";
                    var mark__ = Common.LookupParameter(perspective, "Type Mark");
                    if (mark__ != null) {
                        if (string.IsNullOrWhiteSpace(mark__.AsString())) {
                            typeName__ = perspective.Name;
                        }
                        else
                            typeName__ = mark__.AsString();
                    }
                    else
                        typeName__ = perspective.Name;
                    // ImportInstances take their IsLinked value and IFC links are set to false.
                    // Every other element keeps true.
                    includeInViews = true;
                    if (perspective is ImportInstance) {
                        includeInViews = ((ImportInstance)perspective).IsLinked;
                    }
                    else if (categoryElementId.Equals((long)BuiltInCategory.OST_IFCLinks))
                    {
                        includeInViews = false;
                        // For IFC links the lookup name becomes the type name, so a matching
                        // reference is searched by Type Mark or element name.
                        name = typeName__;
                    }
                    else {
                        // Other elements keep the text before the first colon, trimmed. Example:
                        // the name "Site.rvt : 2 : Position 1" gives "Site.rvt", which can then
                        // match a reference name recorded in phase one.
                        name = perspective.Name.Split(':')[0].Trim();
                    }

                    // The owner view ID decides whether the element is view-specific host data or
                    // model-wide data.
                    viewElementId = Common.GetElementIDFromElementId(perspective.OwnerViewId);
                    if (viewElementId != -1) {
                        View ownerView = doc.GetElement(perspective.OwnerViewId) as View;
                        if (ownerView != null) {
                            hostViewName = ownerView.Name;
                            // When the view type has a lookup row, its display name becomes a
                            // prefix. Example: a view type shown as "Floor Plan" and a view named
                            // Level 1 give "Floor Plan : Level 1".
                            TELBEZO.Revit.DashboardData.DashboardDS.ViewTypeRow viewTypeRow_ = dashboardDS.ViewType.FindByID((int)ownerView.ViewType);
                            if (viewTypeRow_ != null) {
                                viewType_ = viewTypeRow_.DisplayName;
                                hostViewName = viewType_ + " : " + ownerView.Name;
                            }
                        }
                        // An element drawn directly on a sheet uses that sheet. Example: sheet
                        // A101 named Plans gives "A101 - Plans", with the view type prefix added
                        // in front when there is one.
                        if (ownerView is ViewSheet) {
                            ViewSheet theView = (ViewSheet)ownerView;
                            referencingSheetName = theView.Name;
                            referencingSheetNumber = theView.SheetNumber;
                            hostViewName = theView.SheetNumber + " - " + theView.Name;
                            if (!string.IsNullOrWhiteSpace(viewType_)) {
                                hostViewName = viewType_ + " : " + hostViewName;
                            }
                        }
                        else {
                            // For an element that belongs to an ordinary view, the first viewport
                            // that shows the view supplies the sheet. The prefix is still the
                            // owner view's type, so the result reads like "Floor Plan : A101 -
                            // Plans". A view that is on no sheet keeps its own host name and empty
                            // sheet fields.
                            Viewport viewport = viewports.FirstOrDefault(v => Common.GetElementIDFromElementId(v.ViewId) == viewElementId);
                            if (viewport != null) {
                                ViewSheet viewSheet = doc.GetElement(viewport.SheetId) as ViewSheet;
                                if (viewSheet != null) {
                                    referencingSheetName = viewSheet.Name;
                                    referencingSheetNumber = viewSheet.SheetNumber;
                                    hostViewName = viewSheet.SheetNumber + " - " + viewSheet.Name;
                                    if (!string.IsNullOrWhiteSpace(viewType_)) {
                                        hostViewName = viewType_ + " : " + hostViewName;
                                    }
                                }
                            }
                        }
                    }
                    else {
                        // Elements with no owner view get the no-host text in all three fields.
                        hostViewName = NoHostViewText;
                        referencingSheetName = NoHostViewText;
                        referencingSheetNumber = NoHostViewText;
                    }

                    // In a workshared document the element's workset row is looked up first. In
                    // every other case, and whenever that lookup fails, the row with ID -1 for the
                    // snapshot is used.
                    TELBEZO.Revit.DashboardData.DashboardDS.ProjectWorksetRow projectWorksetRow_ = null;
                    if (doc.IsWorkshared) {
                        projectWorksetRow_ = dashboardDS.ProjectWorkset.FindByIDProjectFileSnapshotID(perspective.WorksetId.IntegerValue, projectFileSnapshotRow.ID);
                    }
                    if (projectWorksetRow_ == null) {
                        projectWorksetRow_ = dashboardDS.ProjectWorkset.FindByIDProjectFileSnapshotID(-1, projectFileSnapshotRow.ID);
                    }

                    // The reference row is matched by the lookup name first and then by the type
                    // name.
                    TELBEZO.Revit.DashboardData.DashboardDS.ProjectExternalFileReferenceRow projectExternalFileReferenceRow_ = null;
                    projectExternalFileReferenceRow_ = dashboardDS.ProjectExternalFileReference.FindByName(name, projectFileSnapshotRow);
                    if (projectExternalFileReferenceRow_ == null) {
                        projectExternalFileReferenceRow_ = dashboardDS.ProjectExternalFileReference.FindByName(typeName__, projectFileSnapshotRow);
                    }
                    // When no reference matches, a reference row is made from the name alone, with
                    // empty paths and a file size of -1.
                    if (projectExternalFileReferenceRow_ == null) {
                        // Fixed lookup row IDs are used for the path type and the status of these
                        // name-only references.
                        pathTypeRow_20 = dashboardDS.PathType.FindByID(3);
                        linkedFileStatusRow_ = dashboardDS.LinkedFileStatus.FindByID(2);
                        // Cost groups start with one reference type and all other elements with
                        // another. The extension checks below can override either of them.
                        if (perspective.Category != null && Common.GetElementIDFromElementId(perspective.Category.Id) == (long)BuiltInCategory.OST_CostGroups) {
                            externalFileReferenceTypeRow_ = dashboardDS.ExternalFileReferenceType.FindByID(101);
                        }
                        else {
                            externalFileReferenceTypeRow_ = dashboardDS.ExternalFileReferenceType.FindByID(0);
                        }
                        revitLinkIsRootedFilePath = string.Empty;
                        // The extension test ignores case. Example: "site.dwg" becomes "SITE.DWG"
                        // and takes the reference type chosen by the first list. A name that
                        // matches neither list keeps the type chosen above.
                        String ext = name.ToUpperInvariant();
                        if (ext.EndsWith(".DGN") || ext.EndsWith(".DWG") || ext.EndsWith(".IFC") || ext.EndsWith(".SKP") || ext.EndsWith(".OBJ") || ext.EndsWith(".FBX") ||
                            ext.EndsWith(".3DM") || ext.EndsWith(".3DS") || ext.EndsWith(".MAX") || ext.EndsWith(".DAE") || ext.EndsWith(".RFA") || ext.EndsWith(".SAT") ||
                            ext.EndsWith(".DWF") || ext.EndsWith(".DWFX") || ext.EndsWith(".IGES") || ext.EndsWith(".NWD") || ext.EndsWith(".NWC") || ext.EndsWith(".STL") ||
                            ext.EndsWith(".STP") || ext.EndsWith(".RVT") || ext.EndsWith(".DXF") || ext.EndsWith(".DDF")) {
                            externalFileReferenceTypeRow_ = dashboardDS.ExternalFileReferenceType.FindByID(100);
                        }
                        // This check comes after the first list, so when a name matches both
                        // lists, the second list decides the type.
                        if (ext.EndsWith(".IRD") || ext.EndsWith(".IRL") || ext.EndsWith(".IRM") || ext.EndsWith(".IRO") || ext.EndsWith(".RTC") || ext.EndsWith(".RTE") || ext.EndsWith(".RTF")) {
                            externalFileReferenceTypeRow_ = dashboardDS.ExternalFileReferenceType.FindByID(102);
                        }
                        absolutePathLastModifiedTimeUtc = DateTime.MinValue;
                        // The name is tested as a path exactly as it is, so a bare file name is
                        // resolved against the process's current directory.
                        if (File.Exists(name)) {
                            try {
                                FileInfo fileInfo_ = new FileInfo(name);
                                absolutePathLastModifiedTimeUtc = fileInfo_.LastWriteTime;
                            }
                            catch {
                            }
                        }
                        // The key for a name-only reference is the name's hash code, widened to
                        // long. Elements with the same name in one run therefore share a single
                        // reference row.
                        projectExternalFileReferenceRow_ = dashboardDS.ProjectExternalFileReference.FindByElementIDProjectFileSnapshotID(
                            (long)name.GetHashCode(),
                            projectFileSnapshotRow.ID);
                        if (projectExternalFileReferenceRow_ == null) {
                            // After this branch the reference row is never null, because it is
                            // either found or added, so its ElementID can be read safely when the
                            // import-and-link row is added below.
                            projectExternalFileReferenceRow_ = dashboardDS.ProjectExternalFileReference.AddProjectExternalFileReferenceRow(
                                (long)name.GetHashCode(),
                                projectFileSnapshotRow,
                                name,
                                string.Empty,
                                string.Empty,
                                pathTypeRow_20,
                                -1L,
                                linkedFileStatusRow_,
                                externalFileReferenceTypeRow_,
                                revitLinkIsRootedFilePath,
                                absolutePathLastModifiedTimeUtc);
                            if (absolutePathLastModifiedTimeUtc == DateTime.MinValue) {
                                projectExternalFileReferenceRow_.SetLastModifiedTimeNull();
                            }
                        }
                    }

                    // A fixed attachment type ID is the default. Only a RevitLinkInstance takes
                    // the attachment type of its link type, cast to int.
                    int attachmentType_01 = 3;
                    if (perspective is RevitLinkInstance) {
                        attachmentType_01 = (int)GetRevitLinkTypeFromRevitLinkInstance((RevitLinkInstance)perspective).AttachmentType;
                    }
                    attachmentTypeRow_ = dashboardDS.AttachmentType.FindByID(attachmentType_01);
                    // Takes the workset row's ID when a workset row was found, and -1 otherwise.
                    singleHostViewElementID = -1;
                    if (projectWorksetRow_ != null) {
                        singleHostViewElementID = projectWorksetRow_.ID;
                    }

                    TELBEZO.Revit.DashboardData.DashboardDS.ProjectImportAndLinkRow projectImportAndLinkRow_ = dashboardDS.ProjectImportAndLink.FindByElementIDProjectFileSnapshotID(
                        Common.GetElementIDFromElementId(perspective.Id),
                        projectFileSnapshotRow.ID);
                    // A row that already has this element ID and snapshot is left as it is, so a
                    // repeated fill does not refresh its values.
                    if (projectImportAndLinkRow_ == null) {
                        projectImportAndLinkRow_ = dashboardDS.ProjectImportAndLink.AddProjectImportAndLinkRow(
                            Common.GetElementIDFromElementId(perspective.Id),
                            projectFileSnapshotRow.ID,
                            projectExternalFileReferenceRow_.ElementID,
                            typeName__,
                            includeInViews,
                            attachmentTypeRow_,
                            perspective.ViewSpecific,
                            hostViewName,
                            viewElementId,
                            referencingSheetName,
                            referencingSheetNumber,
                            singleHostViewElementID,
                            perspective.Pinned);
                        // Elements with no owner view store null in the SingleHostViewElementID
                        // column instead of the workset ID passed above.
                        if (viewElementId == -1) {
                            projectImportAndLinkRow_.SetSingleHostViewElementIDNull();
                        }
                    }
                }
            }

            // Phase four: each reference row of this snapshot that no import-and-link row points
            // to gets one of its own, so every reference appears in the families built below.
            bool isReferencedByAnImportOrLink = false;
            includeInViews = false;
            projectFamilyHostFlippedX = false;
            // These rows all share the same constant values: a fixed attachment type, false flags,
            // no host view or sheet, and no pin.
            attachmentTypeRow_ = dashboardDS.AttachmentType.FindByID(3);
            hostViewName = string.Empty;
            viewElementId = -1L;
            referencingSheetName = "";
            referencingSheetNumber = "";
            singleHostViewElementID = -1;
            // Loops over all reference rows and skips those that belong to other snapshots.
            foreach (TELBEZO.Revit.DashboardData.DashboardDS.ProjectExternalFileReferenceRow projectExternalFileReferenceRow_ in (System.Data.TypedTableBase<TELBEZO.Revit.DashboardData.DashboardDS.ProjectExternalFileReferenceRow>)dashboardDS.ProjectExternalFileReference) {
                isReferencedByAnImportOrLink = false;
                if (projectExternalFileReferenceRow_.ProjectFileSnapshotID != projectFileSnapshotRow.ID) {
                    continue;
                }
                foreach (TELBEZO.Revit.DashboardData.DashboardDS.ProjectImportAndLinkRow projectImportAndLinkRow_ in (System.Data.TypedTableBase<TELBEZO.Revit.DashboardData.DashboardDS.ProjectImportAndLinkRow>)dashboardDS.ProjectImportAndLink) {
                    // This is a linear scan over all import/link rows for each reference, so the
                    // cost grows with references times placements; only rows of the current
                    // snapshot count as a match.
                    if (projectImportAndLinkRow_.ProjectExternalFileReferenceElementID == projectExternalFileReferenceRow_.ElementID
                        && projectImportAndLinkRow_.ProjectFileSnapshotID == projectFileSnapshotRow.ID) {
                        isReferencedByAnImportOrLink = true;
                        break;
                    }
                }
                // The new row uses the reference's ElementID both as its own key and as its link
                // to the reference, so a later lookup by element ID can find it.
                if (!isReferencedByAnImportOrLink) {
                    var projectImportAndLinkRow_ = dashboardDS.ProjectImportAndLink.FindByElementIDProjectFileSnapshotID(
                        projectExternalFileReferenceRow_.ElementID,
                        projectFileSnapshotRow.ID);
                    if (projectImportAndLinkRow_ == null) {
                        projectImportAndLinkRow_ = dashboardDS.ProjectImportAndLink.AddProjectImportAndLinkRow(
                            projectExternalFileReferenceRow_.ElementID,
                            projectFileSnapshotRow.ID,
                            projectExternalFileReferenceRow_.ElementID,
                            projectExternalFileReferenceRow_.Name,
                            includeInViews,
                            attachmentTypeRow_,
                            projectFamilyHostFlippedX,
                            hostViewName,
                            viewElementId,
                            referencingSheetName,
                            referencingSheetNumber,
                            singleHostViewElementID,
                            false);
                        // Always set to null, because these rows have no host view.
                        projectImportAndLinkRow_.SetSingleHostViewElementIDNull();
                    }
                }
            }

            // Phase five: categoryRow_ is still null here, since nothing earlier assigns it, so
            // the category is always looked up by a fixed ID. If that category row is missing, the
            // method returns without building families, types or parameter values.
            if (categoryRow_ == null) {
                categoryRow_ = dashboardDS.Category.FindByID(2147483645);
            }
            if (categoryRow_ == null) {
                return;
            }
            // These maps link an external reference's ElementID to the first import-and-link row
            // that created a family type for it. One map is for linked rows and one is for import
            // rows, so each reference gets at most one type per virtual family.
            Dictionary<long, DashboardDS.ProjectImportAndLinkRow> dictionary07 = new Dictionary<long, DashboardDS.ProjectImportAndLinkRow>();
            Dictionary<long, DashboardDS.ProjectImportAndLinkRow> dictionary06 = new Dictionary<long, DashboardDS.ProjectImportAndLinkRow>();
            // Loops over every row in the import-and-link table without a snapshot filter, while
            // the families, types and values it adds are scoped to this snapshot.
            foreach (TELBEZO.Revit.DashboardData.DashboardDS.ProjectImportAndLinkRow projectImportAndLinkRow_ in (System.Data.TypedTableBase<TELBEZO.Revit.DashboardData.DashboardDS.ProjectImportAndLinkRow>)dashboardDS.ProjectImportAndLink) {
                string uniqueId_03 = string.Empty;
                // Convert.ToInt32 throws OverflowException when an element ID is outside the int
                // range. An ID that maps to no element leaves elem null and the UniqueId empty.
                var elem = doc.GetElement(new ElementId(Convert.ToInt32(projectImportAndLinkRow_.ElementID)));
                if (elem != null) {
                    uniqueId_03 = elem.UniqueId;
                }
                TELBEZO.Revit.DashboardData.DashboardDS.ProjectImportAndLinkRow v_0 = null;
                // Linked rows go under one virtual family and all other rows under a second one.
                // Each family is created once per snapshot, at its fixed element ID.
                if (projectImportAndLinkRow_.IsLinked) {
                    projectFamilyRow_0 = dashboardDS.ProjectFamily.FindByElementIDProjectFileSnapshotID(
                        -2147473647,
                        projectFileSnapshotRow.ID);
                    if (projectFamilyRow_0 == null) {
                        projectFamilyRow_0 = dashboardDS.ProjectFamily.AddProjectFamilyRow(
                            -2147473647,
                            projectFileSnapshotRow,
                            categoryRow_,
                            projectFamilyHostFlippedX,
                            "Imports and Links (RevitLinks)",
                            projectFamilyIsAComponent_0,
                            "A virtual family to represent all Imports and Links (RevitLinks).");
                    }
                    // Example: link instances 501, 502 and 503 all refer to reference 900. Row 501
                    // adds a family type keyed 501 and records it in the map. Rows 502 and 503
                    // find 501 in the map and reuse type 501.
                    if (dictionary07.ContainsKey(projectImportAndLinkRow_.ProjectExternalFileReferenceElementID)) {
                        v_0 = dictionary07[projectImportAndLinkRow_.ProjectExternalFileReferenceElementID];
                    }
                    // The type row is named after the parent reference. The map entry is added
                    // only after the add succeeds.
                    if (v_0 == null) {
                        try {
                            projectFamilyTypeRow_0 = dashboardDS.ProjectFamilyType.AddProjectFamilyTypeRow(
                                projectImportAndLinkRow_.ElementID,
                                projectFileSnapshotRow.ID,
                                projectFamilyRow_0.ElementID,
                                projectFamilyWorkplanFlippedY,
                                projectImportAndLinkRow_.ProjectExternalFileReferenceRowParent.Name,
                                projectFamilyHostFlippedZ,
                                uniqueId_03);
                            dictionary07.Add(projectImportAndLinkRow_.ProjectExternalFileReferenceElementID, projectImportAndLinkRow_);
                        }
                        catch {
                            // If the add throws, for example because the key is already taken, the
                            // existing type with this row's element ID is looked up. In that case
                            // no map entry is made, so the next row for the same reference tries
                            // to add its own type.
                            projectFamilyTypeRow_0 = dashboardDS.ProjectFamilyType.FindByElementIDProjectFileSnapshotID(
                                projectImportAndLinkRow_.ElementID,
                                projectFileSnapshotRow.ID);
                        }
                    }
                    else {
                        // Later rows for the same reference reuse the first row's family type.
                        projectFamilyTypeRow_0 = dashboardDS.ProjectFamilyType.FindByElementIDProjectFileSnapshotID(
                            v_0.ElementID,
                            projectFileSnapshotRow.ID);
                    }
                }
                else {
                    // Same steps as the linked branch, but for the import-instance family and its
                    // own map.
                    projectFamilyRow_0 = dashboardDS.ProjectFamily.FindByElementIDProjectFileSnapshotID(
                        -2147473648,
                        projectFileSnapshotRow.ID);
                    if (projectFamilyRow_0 == null) {
                        projectFamilyRow_0 = dashboardDS.ProjectFamily.AddProjectFamilyRow(
                            -2147473648,
                            projectFileSnapshotRow,
                            categoryRow_,
                            projectFamilyHostFlippedX,
                            "Imports and Links (ImportInstances)",
                            projectFamilyIsAComponent_0,
                            "A virtual family to represent all Imports and Links (ImportInstances)");
                    }
                    // Uses its own map, so a reference with both linked and unlinked rows gets a
                    // separate family type in each virtual family.
                    if (dictionary06.ContainsKey(projectImportAndLinkRow_.ProjectExternalFileReferenceElementID)) {
                        v_0 = dictionary06[projectImportAndLinkRow_.ProjectExternalFileReferenceElementID];
                    }
                    if (v_0 == null) {
                        try {
                            projectFamilyTypeRow_0 = dashboardDS.ProjectFamilyType.AddProjectFamilyTypeRow(
                                projectImportAndLinkRow_.ElementID,
                                projectFileSnapshotRow.ID,
                                projectFamilyRow_0.ElementID,
                                projectFamilyWorkplanFlippedY,
                                projectImportAndLinkRow_.ProjectExternalFileReferenceRowParent.Name,
                                projectFamilyHostFlippedZ,
                                uniqueId_03);
                            dictionary06.Add(projectImportAndLinkRow_.ProjectExternalFileReferenceElementID, projectImportAndLinkRow_);
                        }
                        catch {
                            projectFamilyTypeRow_0 = dashboardDS.ProjectFamilyType.FindByElementIDProjectFileSnapshotID(
                                projectImportAndLinkRow_.ElementID,
                                projectFileSnapshotRow.ID);
                        }
                    }
                    else {
                        projectFamilyTypeRow_0 = dashboardDS.ProjectFamilyType.FindByElementIDProjectFileSnapshotID(
                            v_0.ElementID,
                            projectFileSnapshotRow.ID);
                    }
                }

                // Instances and parameter values are made only for rows whose element exists in
                // the document. Rows created in phase four for a reference get values only when
                // their ElementID resolves to an element.
                if (elem != null) {
                    // The instance row has to be created first, because every virtual parameter
                    // call reads its family type and family to key the definitions.
                    projectFamilyInstanceRow_ = ProjectFamilyInstanceTableFunctions.Fill_ProjectFamilyInstanceTable(elem, projectFamilyTypeRow_0, getProjectDataFilters);
                    // Writes the eighteen virtual parameters one by one, each call building one
                    // definition row and one value row for this instance. Calls that need a
                    // reference row return null when the import-and-link row has no parent
                    // reference.
                    ProjectLinkTableFunctions.FillVirtualParametersForImportAndLinkRow(
                        projectImportAndLinkRow_,
                        dashboardDS,
                        ProjectVirtualParameter.ImportAndLink_Absolute_Path,
                        projectFileSnapshotRow,
                        projectFamilyInstanceRow_);
                    ProjectLinkTableFunctions.FillVirtualParametersForImportAndLinkRow(
                        projectImportAndLinkRow_,
                        dashboardDS,
                        ProjectVirtualParameter.ImportAndLink_Relative_Path,
                        projectFileSnapshotRow,
                        projectFamilyInstanceRow_);
                    ProjectLinkTableFunctions.FillVirtualParametersForImportAndLinkRow(
                        projectImportAndLinkRow_,
                        dashboardDS,
                        ProjectVirtualParameter.ImportAndLink_Path_Type,
                        projectFileSnapshotRow,
                        projectFamilyInstanceRow_);
                    ProjectLinkTableFunctions.FillVirtualParametersForImportAndLinkRow(
                        projectImportAndLinkRow_,
                        dashboardDS,
                        ProjectVirtualParameter.ImportAndLink_File_Size_in_Bytes,
                        projectFileSnapshotRow,
                        projectFamilyInstanceRow_);
                    ProjectLinkTableFunctions.FillVirtualParametersForImportAndLinkRow(
                        projectImportAndLinkRow_,
                        dashboardDS,
                        ProjectVirtualParameter.ImportAndLink_Linked_File_Status,
                        projectFileSnapshotRow,
                        projectFamilyInstanceRow_);
                    ProjectLinkTableFunctions.FillVirtualParametersForImportAndLinkRow(
                        projectImportAndLinkRow_,
                        dashboardDS,
                        ProjectVirtualParameter.ImportAndLink_External_File_Reference_Type,
                        projectFileSnapshotRow,
                        projectFamilyInstanceRow_);
                    ProjectLinkTableFunctions.FillVirtualParametersForImportAndLinkRow(
                        projectImportAndLinkRow_,
                        dashboardDS,
                        ProjectVirtualParameter.ImportAndLink_Local_Alias,
                        projectFileSnapshotRow,
                        projectFamilyInstanceRow_);
                    ProjectLinkTableFunctions.FillVirtualParametersForImportAndLinkRow(
                        projectImportAndLinkRow_,
                        dashboardDS,
                        ProjectVirtualParameter.ImportAndLink_External_File_Last_Modified_Time,
                        projectFileSnapshotRow,
                        projectFamilyInstanceRow_);
                    ProjectLinkTableFunctions.FillVirtualParametersForImportAndLinkRow(
                        projectImportAndLinkRow_,
                        dashboardDS,
                        ProjectVirtualParameter.ImportAndLink_Is_Linked,
                        projectFileSnapshotRow,
                        projectFamilyInstanceRow_);
                    ProjectLinkTableFunctions.FillVirtualParametersForImportAndLinkRow(
                        projectImportAndLinkRow_,
                        dashboardDS,
                        ProjectVirtualParameter.ImportAndLink_Is_Import_Instance,
                        projectFileSnapshotRow,
                        projectFamilyInstanceRow_);
                    ProjectLinkTableFunctions.FillVirtualParametersForImportAndLinkRow(
                        projectImportAndLinkRow_,
                        dashboardDS,
                        ProjectVirtualParameter.ImportAndLink_Attachment_Type,
                        projectFileSnapshotRow,
                        projectFamilyInstanceRow_);
                    ProjectLinkTableFunctions.FillVirtualParametersForImportAndLinkRow(
                        projectImportAndLinkRow_,
                        dashboardDS,
                        ProjectVirtualParameter.ImportAndLink_Is_View_Specific,
                        projectFileSnapshotRow,
                        projectFamilyInstanceRow_);
                    ProjectLinkTableFunctions.FillVirtualParametersForImportAndLinkRow(
                        projectImportAndLinkRow_,
                        dashboardDS,
                        ProjectVirtualParameter.ImportAndLink_Host_View_Name,
                        projectFileSnapshotRow,
                        projectFamilyInstanceRow_);
                    ProjectLinkTableFunctions.FillVirtualParametersForImportAndLinkRow(
                        projectImportAndLinkRow_,
                        dashboardDS,
                        ProjectVirtualParameter.ImportAndLink_Single_Host_View_ElementID,
                        projectFileSnapshotRow,
                        projectFamilyInstanceRow_);
                    ProjectLinkTableFunctions.FillVirtualParametersForImportAndLinkRow(
                        projectImportAndLinkRow_,
                        dashboardDS,
                        ProjectVirtualParameter.ImportAndLink_Referencing_Sheet_Name,
                        projectFileSnapshotRow,
                        projectFamilyInstanceRow_);
                    ProjectLinkTableFunctions.FillVirtualParametersForImportAndLinkRow(
                        projectImportAndLinkRow_,
                        dashboardDS,
                        ProjectVirtualParameter.ImportAndLink_Referencing_Sheet_Number,
                        projectFileSnapshotRow,
                        projectFamilyInstanceRow_);
                    ProjectLinkTableFunctions.FillVirtualParametersForImportAndLinkRow(
                        projectImportAndLinkRow_,
                        dashboardDS,
                        ProjectVirtualParameter.ImportAndLink_Workset_Name,
                        projectFileSnapshotRow,
                        projectFamilyInstanceRow_);
                    ProjectLinkTableFunctions.FillVirtualParametersForImportAndLinkRow(
                        projectImportAndLinkRow_,
                        dashboardDS,
                        ProjectVirtualParameter.ImportAndLink_Is_Pinned,
                        projectFileSnapshotRow,
                        projectFamilyInstanceRow_);
                    // The element's real Revit parameters are added after its virtual ones.
                    ProjectFamilyInstanceParameterValueTableFunctions.AddParameterValueRows(elem, projectFileSnapshotRow, getProjectDataFilters);
                }
            }
        }

        /// <summary>
        /// Turns one field of an import-and-link row into a parameter definition and a value row
        /// for the given family instance. It returns the value row, either found or newly added, or
        /// null when a reference-based parameter has no parent reference row. An unknown enum value
        /// throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static TELBEZO.Revit.DashboardData.DashboardDS.ProjectFamilyInstanceParameterValueRow FillVirtualParametersForImportAndLinkRow(
            TELBEZO.Revit.DashboardData.DashboardDS.ProjectImportAndLinkRow projectImportAndLinkRow,
            TELBEZO.Revit.DashboardData.DashboardDS dashboardDS,
            TELBEZO.Revit.DashboardData.ProjectVirtualParameter projectVirtualParameter,
            TELBEZO.Revit.DashboardData.DashboardDS.ProjectFileSnapshotRow projectFileSnapshotRow,
            TELBEZO.Revit.DashboardData.DashboardDS.ProjectFamilyInstanceRow projectFamilyInstanceRow) {
            // The switch below fills in the value text, the numbers, and the spec and storage
            // rows. Everything else has a fixed default.
            string parameterName_0 = ProjectVirtualParameterFunctions.getVirtualProjectParameterName(projectVirtualParameter);
            // All virtual parameters share one fixed parameter group ID, the Revit Data group, and
            // the shared-parameters category row.
            TELBEZO.Revit.DashboardData.DashboardDS.ParameterGroupRow parameterGroupRow_0 = dashboardDS.ParameterGroup.FindByID(-5000100);
            TELBEZO.Revit.DashboardData.DashboardDS.GroupTypeIdRow groupTypeIdRow_07 = dashboardDS.GroupTypeId.FindByTypeId(GroupTypeId.Data.TypeId);
            TELBEZO.Revit.DashboardData.DashboardDS.SpecTypeIdRow specTypeIdRow_ = null;
            TELBEZO.Revit.DashboardData.DashboardDS.ParameterTypeRow parameterTypeRow_21 = null;
            TELBEZO.Revit.DashboardData.DashboardDS.StorageTypeRow storageTypeRow_ = null;
            bool isInstance_0 = true;
            bool visible_0 = false;
            bool userModifiable_ = false;
            bool sharedParameter_ = false;
            bool userDefined_ = false;
            bool isPropertyDataType_0 = true;
            bool forUseInsideGroups_ = false;
            string category__ = string.Empty;
            int categoryIndex_ = -1;
            TELBEZO.Revit.DashboardData.DashboardDS.CategoryRow categoryRow_01 = dashboardDS.Category.FindByBuiltInCategory(BuiltInCategory.OST_SharedParameters);
            string displayForGanttKeyField_ = string.Empty;
            bool controlled_0 = true;
            bool hasRowValue_ = true;
            // int.MinValue and double.MinValue act as "no value" sentinels and become null columns
            // when the value row is added. No case sets an element ID, so ValueAsElementID is null
            // in every value row.
            long valueAsElementID_0 = int.MinValue;
            string valueAsRevitSpecDataTypeID_0 =  string.Empty;
            double valueInSystemUnits_0 = double.MinValue;
            double valueInDisplayUnits_0 = double.MinValue;
            // The empty symbol type is used for all virtual values. If its row is missing, the
            // value row gets a null symbol, prefix flag false, and a null prefix column.
            TELBEZO.Revit.DashboardData.DashboardDS.SymbolTypeIdRow symbolTypeIdRow_90 = dashboardDS.SymbolTypeId.FindByTypeId(SymbolTypeId.Empty.TypeId);
            // Each case sets the value text and the matching spec and storage rows. Only numeric
            // or Yes/No cases also set the two numeric values.
            switch (projectVirtualParameter) {
                case ProjectVirtualParameter.ImportAndLink_Absolute_Path: {
                    // The path, status, type and alias cases all read the parent reference row,
                    // and they return null when that row is missing, before any definition is
                    // created.
                    if (projectImportAndLinkRow.ProjectExternalFileReferenceRowParent == null) {
                        return null;
                    }
                    valueAsRevitSpecDataTypeID_0 = projectImportAndLinkRow.ProjectExternalFileReferenceRowParent.AbsolutePath;
                    specTypeIdRow_ = TELBEZO.Revit.DashboardData.SpecTypeIdTableExtensions.FindBySpecTypeId(dashboardDS.SpecTypeId, SpecTypeId.String.Text);
                    storageTypeRow_ = TELBEZO.Revit.DashboardData.StorageTypeTableExtensions.FindByStorageType(dashboardDS.StorageType, StorageType.String);
                    break;
                }
                case ProjectVirtualParameter.ImportAndLink_Relative_Path: {
                    if (projectImportAndLinkRow.ProjectExternalFileReferenceRowParent == null) {
                        return null;
                    }
                    valueAsRevitSpecDataTypeID_0 = projectImportAndLinkRow.ProjectExternalFileReferenceRowParent.RelativePath;
                    specTypeIdRow_ = TELBEZO.Revit.DashboardData.SpecTypeIdTableExtensions.FindBySpecTypeId(dashboardDS.SpecTypeId, SpecTypeId.String.Text);
                    storageTypeRow_ = TELBEZO.Revit.DashboardData.StorageTypeTableExtensions.FindByStorageType(dashboardDS.StorageType, StorageType.String);
                    break;
                }
                case ProjectVirtualParameter.ImportAndLink_Path_Type: {
                    if (projectImportAndLinkRow.ProjectExternalFileReferenceRowParent == null) {
                        return null;
                    }
                    valueAsRevitSpecDataTypeID_0 = projectImportAndLinkRow.ProjectExternalFileReferenceRowParent.PathTypeRow.DisplayName;
                    specTypeIdRow_ = TELBEZO.Revit.DashboardData.SpecTypeIdTableExtensions.FindBySpecTypeId(dashboardDS.SpecTypeId, SpecTypeId.String.Text);
                    storageTypeRow_ = TELBEZO.Revit.DashboardData.StorageTypeTableExtensions.FindByStorageType(dashboardDS.StorageType, StorageType.String);
                    break;
                }
                case ProjectVirtualParameter.ImportAndLink_File_Size_in_Bytes: {
                    if (projectImportAndLinkRow.ProjectExternalFileReferenceRowParent == null) {
                        return null;
                    }
                    // File size is kept as text and as a number in both unit fields. A missing
                    // file gives -1.
                    valueAsRevitSpecDataTypeID_0 = projectImportAndLinkRow.ProjectExternalFileReferenceRowParent.FileSizeInBytes.ToString();
                    specTypeIdRow_ = TELBEZO.Revit.DashboardData.SpecTypeIdTableExtensions.FindBySpecTypeId(dashboardDS.SpecTypeId, SpecTypeId.Number);
                    storageTypeRow_ = TELBEZO.Revit.DashboardData.StorageTypeTableExtensions.FindByStorageType(dashboardDS.StorageType, StorageType.Double);
                    valueInSystemUnits_0 = projectImportAndLinkRow.ProjectExternalFileReferenceRowParent.FileSizeInBytes;
                    valueInDisplayUnits_0 = projectImportAndLinkRow.ProjectExternalFileReferenceRowParent.FileSizeInBytes;
                    break;
                }
                case ProjectVirtualParameter.ImportAndLink_Linked_File_Status: {
                    if (projectImportAndLinkRow.ProjectExternalFileReferenceRowParent == null) {
                        return null;
                    }
                    valueAsRevitSpecDataTypeID_0 = projectImportAndLinkRow.ProjectExternalFileReferenceRowParent.LinkedFileStatusRow.DisplayName;
                    specTypeIdRow_ = TELBEZO.Revit.DashboardData.SpecTypeIdTableExtensions.FindBySpecTypeId(dashboardDS.SpecTypeId, SpecTypeId.String.Text);
                    storageTypeRow_ = TELBEZO.Revit.DashboardData.StorageTypeTableExtensions.FindByStorageType(dashboardDS.StorageType, StorageType.String);
                    break;
                }
                case ProjectVirtualParameter.ImportAndLink_External_File_Reference_Type: {
                    if (projectImportAndLinkRow.ProjectExternalFileReferenceRowParent == null) {
                        return null;
                    }
                    valueAsRevitSpecDataTypeID_0 = projectImportAndLinkRow.ProjectExternalFileReferenceRowParent.ExternalFileReferenceTypeRow.DisplayName;
                    specTypeIdRow_ = TELBEZO.Revit.DashboardData.SpecTypeIdTableExtensions.FindBySpecTypeId(dashboardDS.SpecTypeId, SpecTypeId.String.Text);
                    storageTypeRow_ = TELBEZO.Revit.DashboardData.StorageTypeTableExtensions.FindByStorageType(dashboardDS.StorageType, StorageType.String);
                    break;
                }
                case ProjectVirtualParameter.ImportAndLink_Local_Alias: {
                    if (projectImportAndLinkRow.ProjectExternalFileReferenceRowParent == null) {
                        return null;
                    }
                    valueAsRevitSpecDataTypeID_0 = projectImportAndLinkRow.ProjectExternalFileReferenceRowParent.LocalAlias;
                    specTypeIdRow_ = TELBEZO.Revit.DashboardData.SpecTypeIdTableExtensions.FindBySpecTypeId(dashboardDS.SpecTypeId, SpecTypeId.String.Text);
                    storageTypeRow_ = TELBEZO.Revit.DashboardData.StorageTypeTableExtensions.FindByStorageType(dashboardDS.StorageType, StorageType.String);
                    break;
                }
                case ProjectVirtualParameter.ImportAndLink_External_File_Last_Modified_Time: {
                    if (projectImportAndLinkRow.ProjectExternalFileReferenceRowParent == null) {
                        return null;
                    }
                    // A null modification time keeps the row but marks it as having no value.
                    if (projectImportAndLinkRow.ProjectExternalFileReferenceRowParent.IsLastModifiedTimeNull()) {
                        hasRowValue_ = false;
                    }
                    else {
                        // Formatted with a 12-hour clock and AM/PM designator, using the current
                        // culture.
                        valueAsRevitSpecDataTypeID_0 = projectImportAndLinkRow.ProjectExternalFileReferenceRowParent.LastModifiedTime.ToString("yyyy/MM/dd hh:mm tt");
                    }
                    specTypeIdRow_ = TELBEZO.Revit.DashboardData.SpecTypeIdTableExtensions.FindBySpecTypeId(dashboardDS.SpecTypeId, SpecTypeId.String.Text);
                    storageTypeRow_ = TELBEZO.Revit.DashboardData.StorageTypeTableExtensions.FindByStorageType(dashboardDS.StorageType, StorageType.String);
                    break;
                }
                case ProjectVirtualParameter.ImportAndLink_Is_Linked: {
                    if (projectImportAndLinkRow.IsLinked) {
                        valueAsRevitSpecDataTypeID_0 = "Yes";
                        valueInSystemUnits_0 = 1;
                        valueInDisplayUnits_0 = 1;
                    }
                    else {
                        valueAsRevitSpecDataTypeID_0 = "No";
                        valueInSystemUnits_0 = 0;
                        valueInDisplayUnits_0 = 0;
                    }
                    specTypeIdRow_ = TELBEZO.Revit.DashboardData.SpecTypeIdTableExtensions.FindBySpecTypeId(dashboardDS.SpecTypeId, SpecTypeId.Boolean.YesNo);
                    storageTypeRow_ = TELBEZO.Revit.DashboardData.StorageTypeTableExtensions.FindByStorageType(dashboardDS.StorageType, StorageType.Integer);
                    break;
                }
                // Unlike Is_Linked, this parameter is text only. Its numeric fields stay at the
                // sentinel and end up null.
                case ProjectVirtualParameter.ImportAndLink_Is_Import_Instance: {
                    if (projectImportAndLinkRow.IsLinked) {
                        valueAsRevitSpecDataTypeID_0 = "No";
                        valueInSystemUnits_0 = Double.MinValue;
                        valueInDisplayUnits_0 = Double.MinValue;
                    }
                    else {
                        valueAsRevitSpecDataTypeID_0 = "Yes";
                        valueInSystemUnits_0 = Double.MinValue;
                        valueInDisplayUnits_0 = Double.MinValue;
                    }
                    specTypeIdRow_ = TELBEZO.Revit.DashboardData.SpecTypeIdTableExtensions.FindBySpecTypeId(dashboardDS.SpecTypeId, SpecTypeId.String.Text);
                    storageTypeRow_ = TELBEZO.Revit.DashboardData.StorageTypeTableExtensions.FindByStorageType(dashboardDS.StorageType, StorageType.String);
                    break;
                }
                case ProjectVirtualParameter.ImportAndLink_Attachment_Type: {
                    valueAsRevitSpecDataTypeID_0 = projectImportAndLinkRow.AttachmentTypeRow.DisplayName;
                    specTypeIdRow_ = TELBEZO.Revit.DashboardData.SpecTypeIdTableExtensions.FindBySpecTypeId(dashboardDS.SpecTypeId, SpecTypeId.String.Text);
                    storageTypeRow_ = TELBEZO.Revit.DashboardData.StorageTypeTableExtensions.FindByStorageType(dashboardDS.StorageType, StorageType.String);
                    break;
                }
                case ProjectVirtualParameter.ImportAndLink_Is_View_Specific: {
                    if (projectImportAndLinkRow.IsViewSpecific) {
                        valueAsRevitSpecDataTypeID_0 = "Yes";
                        valueInSystemUnits_0 = 1;
                        valueInDisplayUnits_0 = 1;
                    }
                    else {
                        valueAsRevitSpecDataTypeID_0 = "No";
                        valueInSystemUnits_0 = 0;
                        valueInDisplayUnits_0 = 0;
                    }
                    specTypeIdRow_ = TELBEZO.Revit.DashboardData.SpecTypeIdTableExtensions.FindBySpecTypeId(dashboardDS.SpecTypeId, SpecTypeId.Boolean.YesNo);
                    storageTypeRow_ = TELBEZO.Revit.DashboardData.StorageTypeTableExtensions.FindByStorageType(dashboardDS.StorageType, StorageType.Integer);
                    break;
                }
                case ProjectVirtualParameter.ImportAndLink_Host_View_Name: {
                    valueAsRevitSpecDataTypeID_0 = projectImportAndLinkRow.HostViewName;
                    specTypeIdRow_ = TELBEZO.Revit.DashboardData.SpecTypeIdTableExtensions.FindBySpecTypeId(dashboardDS.SpecTypeId, SpecTypeId.String.Text);
                    storageTypeRow_ = TELBEZO.Revit.DashboardData.StorageTypeTableExtensions.FindByStorageType(dashboardDS.StorageType, StorageType.String);
                    break;
                }
                // Uses SingleHostViewElementID and reports no value when that column is null.
                case ProjectVirtualParameter.ImportAndLink_Single_Host_View_ElementID: {
                    if (projectImportAndLinkRow.IsSingleHostViewElementIDNull()) {
                        hasRowValue_ = false;
                    }
                    else {
                        valueAsRevitSpecDataTypeID_0 = projectImportAndLinkRow.SingleHostViewElementID.ToString();
                        valueInSystemUnits_0 = projectImportAndLinkRow.SingleHostViewElementID;
                        valueInDisplayUnits_0 = projectImportAndLinkRow.SingleHostViewElementID;
                    }
                    specTypeIdRow_ = TELBEZO.Revit.DashboardData.SpecTypeIdTableExtensions.FindBySpecTypeId(dashboardDS.SpecTypeId, SpecTypeId.Int.Integer);
                    storageTypeRow_ = TELBEZO.Revit.DashboardData.StorageTypeTableExtensions.FindByStorageType(dashboardDS.StorageType, StorageType.Integer);
                    break;
                }
                case ProjectVirtualParameter.ImportAndLink_Referencing_Sheet_Name: {
                    valueAsRevitSpecDataTypeID_0 = projectImportAndLinkRow.ReferencingSheetName;
                    specTypeIdRow_ = TELBEZO.Revit.DashboardData.SpecTypeIdTableExtensions.FindBySpecTypeId(dashboardDS.SpecTypeId, SpecTypeId.String.Text);
                    storageTypeRow_ = TELBEZO.Revit.DashboardData.StorageTypeTableExtensions.FindByStorageType(dashboardDS.StorageType, StorageType.String);
                    break;
                }
                case ProjectVirtualParameter.ImportAndLink_Referencing_Sheet_Number: {
                    valueAsRevitSpecDataTypeID_0 = projectImportAndLinkRow.ReferencingSheetNumber;
                    specTypeIdRow_ = TELBEZO.Revit.DashboardData.SpecTypeIdTableExtensions.FindBySpecTypeId(dashboardDS.SpecTypeId, SpecTypeId.String.Text);
                    storageTypeRow_ = TELBEZO.Revit.DashboardData.StorageTypeTableExtensions.FindByStorageType(dashboardDS.StorageType, StorageType.String);
                    break;
                }
                // With no parent workset row, the value is marked missing and the text stays
                // empty.
                case ProjectVirtualParameter.ImportAndLink_Workset_Name: {
                    if (projectImportAndLinkRow.ProjectWorksetRowParent == null) {
                        hasRowValue_ = false;
                    }
                    else {
                        valueAsRevitSpecDataTypeID_0 = projectImportAndLinkRow.ProjectWorksetRowParent.Name;
                    }
                    specTypeIdRow_ = TELBEZO.Revit.DashboardData.SpecTypeIdTableExtensions.FindBySpecTypeId(dashboardDS.SpecTypeId, SpecTypeId.String.Text);
                    storageTypeRow_ = TELBEZO.Revit.DashboardData.StorageTypeTableExtensions.FindByStorageType(dashboardDS.StorageType, StorageType.String);
                    break;
                }
                case ProjectVirtualParameter.ImportAndLink_Is_Pinned: {
                    if (projectImportAndLinkRow.Pinned) {
                        valueAsRevitSpecDataTypeID_0 = "Yes";
                        valueInSystemUnits_0 = 1;
                        valueInDisplayUnits_0 = 1;
                    }
                    else {
                        valueAsRevitSpecDataTypeID_0 = "No";
                        valueInSystemUnits_0 = 0;
                        valueInDisplayUnits_0 = 0;
                    }
                    specTypeIdRow_ = TELBEZO.Revit.DashboardData.SpecTypeIdTableExtensions.FindBySpecTypeId(dashboardDS.SpecTypeId, SpecTypeId.Boolean.YesNo);
                    storageTypeRow_ = TELBEZO.Revit.DashboardData.StorageTypeTableExtensions.FindByStorageType(dashboardDS.StorageType, StorageType.Integer);
                    break;
                }
                // Any enum value not handled above throws, so a new ProjectVirtualParameter member
                // needs its own case here.
                default: {
                    throw new Exception(string.Format("Unknown ProjectVirtualParameterEnumValue {0}", projectVirtualParameter.ToString()));
                }
            }
            // The definition key is the enum value, the snapshot, and the virtual family of the
            // instance, so a definition is created once per family per snapshot and shared by all
            // its instances.
            TELBEZO.Revit.DashboardData.DashboardDS.ProjectFamilyParameterDefinitionRow projectFamilyParameterDefinitionRow_ =
                dashboardDS.ProjectFamilyParameterDefinition.FindByElementIDProjectFileSnapshotIDProjectFamilyElementID(
                (int)projectVirtualParameter,
                projectFileSnapshotRow.ID,
                projectFamilyInstanceRow.ProjectFamilyTypeRowParent.ProjectFamilyRowParent.ElementID);
            // A definition created for a parameter whose first use had no value still takes the
            // spec and storage from the case that ran, because the switch always runs before this
            // point.
            if (projectFamilyParameterDefinitionRow_ == null) {
                if (specTypeIdRow_ != null) {
                    if (!specTypeIdRow_.IsLegacyParameterTypeEnumValueNull()) {
                        parameterTypeRow_21 = dashboardDS.ParameterType.FindByID(specTypeIdRow_.LegacyParameterTypeEnumValue);
                    }
                }
                // The parameter type comes from the spec's legacy enum value when one is stored,
                // and otherwise from row ID 0.
                if (parameterTypeRow_21 == null) {
                    parameterTypeRow_21 = dashboardDS.ParameterType.FindByID(0);
                }
                // The enum value serves both as the definition's element ID and as a second
                // integer field of the definition. The row is instance-level, hidden and not
                // user-modifiable.
                projectFamilyParameterDefinitionRow_ = dashboardDS.ProjectFamilyParameterDefinition.AddProjectFamilyParameterDefinitionRow(
                    (int)projectVirtualParameter,
                    projectFileSnapshotRow.ID,
                    projectFamilyInstanceRow.ProjectFamilyTypeRowParent.ProjectFamilyRowParent.ElementID,
                    parameterName_0,
                    parameterGroupRow_0,
                    parameterTypeRow_21,
                    storageTypeRow_,
                    isInstance_0,
                    visible_0,
                    userModifiable_,
                    sharedParameter_,
                    userDefined_,
                    isPropertyDataType_0,
                    forUseInsideGroups_,
                    category__,
                    categoryIndex_,
                    (int)projectVirtualParameter,
                    categoryRow_01,
                    displayForGanttKeyField_,
                    controlled_0,
                    specTypeIdRow_,
                    groupTypeIdRow_07,
                    (string)null);
                // Virtual definitions have no built-in parameter, parameter type ID, family-type
                // category, or shared GUID, so these columns are set to null.
                projectFamilyParameterDefinitionRow_.SetBuiltInParameterIDNull();
                projectFamilyParameterDefinitionRow_.SetParameterTypeIdTypeIDNull();
                projectFamilyParameterDefinitionRow_.SetFamilyTypeParameterCategoryIDNull();
                projectFamilyParameterDefinitionRow_.SetSharedParameterGUIDNull(); 
            }
            // The value row key is definition, snapshot and instance. An existing value row is
            // returned unchanged, so values are written only on first fill.
            TELBEZO.Revit.DashboardData.DashboardDS.ProjectFamilyInstanceParameterValueRow projectFamilyInstanceParameterValueRow_0 =
                dashboardDS.ProjectFamilyInstanceParameterValue.FindByProjectFamilyParameterDefinitionElementIDProjectFileSnapshotIDProjectFamilyInstanceElementID(
                    projectFamilyParameterDefinitionRow_.ElementID,
                    projectFileSnapshotRow.ID,
                    projectFamilyInstanceRow.ElementID);
            // The value row also carries the family element ID, read through the instance's type.
            if (projectFamilyInstanceParameterValueRow_0 == null) {
                projectFamilyInstanceParameterValueRow_0 = dashboardDS.ProjectFamilyInstanceParameterValue.AddProjectFamilyInstanceParameterValueRow(
                    projectFamilyParameterDefinitionRow_.ElementID,
                    projectFileSnapshotRow.ID,
                    projectFamilyInstanceRow.ElementID,
                    projectFamilyInstanceRow.ProjectFamilyTypeRowParent.ProjectFamilyRowParent.ElementID,
                    hasRowValue_,
                    userModifiable_,
                    valueAsElementID_0,
                    valueAsRevitSpecDataTypeID_0,
                    valueInSystemUnits_0,
                    valueInDisplayUnits_0,
                    (TELBEZO.Revit.DashboardData.DashboardDS.UnitSymbolRow)null,
                    (symbolTypeIdRow_90 != null) ? symbolTypeIdRow_90.Symbol : null,
                    (symbolTypeIdRow_90 != null) ? symbolTypeIdRow_90.IsPrefixed : false);
                if (symbolTypeIdRow_90 == null) {
                    projectFamilyInstanceParameterValueRow_0.SetDisplayUnitsSymbolIsPrefixedNull();
                }
                // Sentinels become nulls. Example: Is_Import_Instance leaves both doubles at
                // MinValue, so both numeric columns are null, while a Yes/No parameter keeps 1 or
                // 0.
                if (valueInSystemUnits_0 == double.MinValue) {
                    projectFamilyInstanceParameterValueRow_0.SetValueInSystemUnitsNull();
                }
                if (valueInDisplayUnits_0 == double.MinValue) {
                    projectFamilyInstanceParameterValueRow_0.SetValueInDisplayUnitsNull();
                }
                if (valueAsElementID_0 == int.MinValue) {
                    projectFamilyInstanceParameterValueRow_0.SetValueAsElementIDNull();
                }
                // Virtual values never have a display unit symbol row.
                projectFamilyInstanceParameterValueRow_0.SetDisplayUnitsSymbolIDNull();
            }
            // Null is returned only through the early exits in the switch. This path returns the
            // found or added row.
            return projectFamilyInstanceParameterValueRow_0;
        }

        /// <summary>
        /// Returns the file length in bytes, or -1 when no file is found or any exception occurs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static long GetFileSizeInBytes(string absolutePath, string relativePath, string pathName) {
            try {
                FileInfo fileInfo_ = null;
                // The absolute path is tried first.
                if (File.Exists(absolutePath)) {
                    fileInfo_ = new System.IO.FileInfo(absolutePath);
                }
                else {
                    // Without a document path, the relative path is tested as it is, against the
                    // current directory.
                    string fullyQualifiedName_1 = relativePath;
                    // Example: document C:\P\A.rvt and relative path Links\B.rvt give
                    // C:\P\Links\B.rvt. A rooted relative path replaces the directory when passed
                    // to Path.Combine.
                    if (!string.IsNullOrWhiteSpace(pathName)) {
                        fullyQualifiedName_1 = Path.Combine(Path.GetDirectoryName(pathName), relativePath);
                    }
                    if (File.Exists(fullyQualifiedName_1)) {
                        fileInfo_ = new FileInfo(fullyQualifiedName_1);
                    }
                }
                if (fileInfo_ != null) {
                    return fileInfo_.Length;
                }
            }
            catch {
            }
            // Reached when neither candidate exists or something in the try block threw.
            return -1L;
        }

        
        /// <summary>
        /// Gets the link type of a link instance by its type ID, looked up in the document that
        /// owns the instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static RevitLinkType GetRevitLinkTypeFromRevitLinkInstance(Autodesk.Revit.DB.RevitLinkInstance revitLinkInstance) {
            Autodesk.Revit.DB.ElementId typeId = revitLinkInstance.GetTypeId();
            // The as cast gives null when the element is missing or is not a RevitLinkType.
            return revitLinkInstance.Document.GetElement(typeId) as Autodesk.Revit.DB.RevitLinkType;
        }
        
    }
}
